/*
 * Moves helper shapes in a Word chart to line up with other shapes named in their alternative
 * text. Each shape's alternative text is split on '|', and every piece of the form tag=name picks
 * a target shape by name and an action. TEXTCONN puts the shape at the midpoint of the two shapes
 * joined by the named connector. POINT1 to POINT4 move that node of the shape to the named shape's
 * left edge at its vertical middle. A failed piece shows a message and the loop goes on.
 */
namespace SellaRix
{
    public partial class OMathOffice
    {
        //                   ShapeConnWordSketch(OMathExp x, Chart c)
        //    Размещает пояснительные фигуры диаграммы Word по соединительным линиям и фигурам, имена которых заданы в замещающем тексте
        public int ShapeConnWordSketch(OMathExp x, Microsoft.Office.Interop.Word.Chart c)
        {
            string tag, shapeName;
            int eqPos;
            dynamic tempShape;
            foreach (dynamic item in c.Shapes)
            {
                string altText = item.AlternativeText;
                string[] details = altText.Split('|');
                foreach (string det in details)
                    if (det.Contains("="))
                    {
                        // Only the first '=' splits the piece, so "A=B=C" gives tag "A" and name
                        // "B=C"; pieces with no '=' are skipped.
                        eqPos = det.IndexOf("=");
                        tag = det.Substring(0, eqPos);
                        shapeName = det.Substring(eqPos + 1);
                        try
                        {
                            x.aDoc.Application.StatusBar = "Conn" + item.Name + " / " + tag + ", " + shapeName;

                            switch  (tag)
                            {
                                case "TEXTCONN":
                                    tempShape = c.Shapes.Item(shapeName);
                                    // This uses the top-left corners of the joined shapes, not
                                    // their centres: with Left values of 100 and 300, the shape's
                                    // Left becomes 200.
                                    item.Left = (tempShape.ConnectorFormat.BeginConnectedShape.Left + tempShape.ConnectorFormat.EndConnectedShape.Left) / 2;
                                    item.Top = (tempShape.ConnectorFormat.BeginConnectedShape.Top + tempShape.ConnectorFormat.EndConnectedShape.Top) / 2;
                                    break;
                                case "POINT1":
                                    tempShape = c.Shapes.Item(shapeName);
                                    // The y value is the vertical middle of the target: Top 50 and
                                    // Height 20 give 60.
                                    item.Nodes.SetPosition(1, tempShape.Left, tempShape.Top + tempShape.Height / 2);
                                    break;
                                case "POINT2":
                                    tempShape = c.Shapes.Item(shapeName);
                                    item.Nodes.SetPosition(2, tempShape.Left, tempShape.Top + tempShape.Height / 2);
                                    break;
                                case "POINT3":
                                    tempShape = c.Shapes.Item(shapeName);
                                    item.Nodes.SetPosition(3, tempShape.Left, tempShape.Top + tempShape.Height / 2);
                                    break;
                                case "POINT4":
                                    tempShape = c.Shapes.Item(shapeName);
                                    item.Nodes.SetPosition(4, tempShape.Left, tempShape.Top + tempShape.Height / 2);
                                    break;
                                // Unknown tags do nothing.
                                default:
                                    break;

                            }

                        }
                        catch
                        {
                            // Any exception from the name lookup or the moves lands here, for
                            // example a name with no matching shape; later pieces and shapes are
                            // still processed.
                            System.Windows.Forms.MessageBox.Show("Assign failed:" + item.Name);

                        }


                    }
            }

            // NPar is passed back unchanged.
            return x.NPar;

        }
    }
}
