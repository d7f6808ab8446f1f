/*
 * Repositions shapes in a PowerPoint chart from directives stored in each shape's alternative
 * text. Each text is split on '|' into tag=name pairs. TEXTCONN moves the shape to the midpoint of
 * the top-left corners of the two shapes joined by the named connector. POINT1 to POINT4 move that
 * node of the shape to the named shape's left-middle point.
 */
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace SellaRix
{
    public partial class OMathOffice
    {
        public int ShapeConnPowerPointSketch(OMathExp x, PowerPoint.Chart c)
        {
            int eqPos;
            string tag, shapeName;
            dynamic tempShape;
            foreach (dynamic item in c.Shapes)
            {
                string[] Details;
                // Each '|' piece is one directive; pieces without '=' are skipped.
                Details = ((string)item.AlternativeText).Split('|');
                foreach (string det in Details)
                {
                    if (det.Contains("="))
                    {
                        // Splits at the first '=', so "POINT2=Oval 3" gives tag "POINT2" and name
                        // "Oval 3".
                        eqPos = det.IndexOf("=");
                        tag = det.Substring(0, eqPos);
                        shapeName = det.Substring(eqPos + 1);
                        try
                        {
                            // Tags match case-sensitively; unknown tags do nothing.
                            switch (tag)
                            {
                                case "TEXTCONN":
                                    tempShape = c.Shapes[shapeName];
                                    // The item's own size is ignored, so begin Left 100 and end
                                    // Left 300 give Left 200 for the item's corner.
                                    item.Left = (tempShape.ConnectorFormat.BeginConnectedShape.Left + tempShape.ConnectorFormat.EndConnectedShape.Left) / 2;
                                    item.Top = (tempShape.ConnectorFormat.BeginConnectedShape.Top + tempShape.ConnectorFormat.EndConnectedShape.Top) / 2;
                                    break;
                                case "POINT1":
                                    tempShape = c.Shapes[shapeName];
                                    // A named shape with Top 50 and Height 20 puts node 1 at y 60.
                                    item.Nodes.SetPosition(1, tempShape.Left, tempShape.Top + tempShape.Height / 2);
                                    break;
                                case "POINT2":
                                    tempShape = c.Shapes[shapeName];
                                    item.Nodes.SetPosition(2, tempShape.Left, tempShape.Top + tempShape.Height / 2);
                                    break;
                                case "POINT3":
                                    tempShape = c.Shapes[shapeName];
                                    item.Nodes.SetPosition(3, tempShape.Left, tempShape.Top + tempShape.Height / 2);
                                    break;
                                case "POINT4":
                                    tempShape = c.Shapes[shapeName];
                                    item.Nodes.SetPosition(4, tempShape.Left, tempShape.Top + tempShape.Height / 2);
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch
                        {
                            // A missing name or a shape without connector or nodes lands here; the
                            // loop goes on with the next directive.
                            MessageBox.Show("Assign failed:" + item.Name);
                        }
                    }
                }
            }
            // x is used only for this return value.
            return x.NPar;
        }
    }
}
