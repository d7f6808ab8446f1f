/*
 * Repositions shapes on an Excel worksheet from directives stored in each shape's alternative
 * text. Each pair in the text has the form TAG=value, and most tags name another shape on the same
 * sheet whose position or connector ends place this one. Shapes are handled in collection order,
 * so a shape placed relative to another reads that shape's position as it stands at that moment.
 * The argument x is only used for the returned NPar.
 */
using Microsoft.Office.Interop.Excel;

namespace SellaRix
{
    public partial class OMathOffice
    {
        public int ShapeConnExcel(OMathExp x, Worksheet s)
        {
            int j, i;
            string tag, shapeName;
            Microsoft.Office.Interop.Excel.Shape p1, p2;
            // Declared outside both loops, so a LAMBDA pair applies to every later ONCONN pair,
            // including those on later shapes, until another LAMBDA replaces it.
            float lambda = 2f;

            foreach (Microsoft.Office.Interop.Excel.Shape sp in s.Shapes)
            {
                // Pairs are separated by '|'. Parts without '=' and unknown tags are ignored.
                string[] arr1 = sp.AlternativeText.Split('|');
                foreach (string str in arr1)
                {
                    if (str.Contains("="))
                    {
                        // Only the first '=' splits the pair, so the value keeps any further '='
                        // characters.
                        i = str.IndexOf("=");
                        tag = str.Substring(0, i);
                        shapeName = str.Substring(i + 1);
                        // A lookup of an absent shape name, or a shape lacking connector or node
                        // data, throws here and skips only this pair.
                        try
                        {
                            switch (tag)
                            {
                                // Centres sp horizontally on p1's left edge and vertically on p1's
                                // middle.
                                case "CENTER":
                                    p1 = s.Shapes.Item(shapeName);
                                    sp.Left = p1.Left - sp.Width / 2;
                                    sp.Top = p1.Top - sp.Height / 2 + p1.Height / 2;
                                    break;

                                case "LAMBDA":
                                    // If parsing fails, TryParse sets lambda to 0, which makes
                                    // ONCONN give the midpoint, as TEXTCONN does.
                                    float.TryParse(shapeName, out lambda);
                                    break;

                                case "ONCONN":
                                    p1 = s.Shapes.Item(shapeName);
                                    // Equals the midpoint of the two connected shapes plus lambda
                                    // times their span. With begin at 100, end at 200 and lambda
                                    // 2, this gives (100*(-3) + 200*5)/2 = 350, which is 150 +
                                    // 2*100.
                                    sp.Left = (p1.ConnectorFormat.BeginConnectedShape.Left * (1f - 2 * lambda) + p1.ConnectorFormat.EndConnectedShape.Left * (1f + 2 * lambda)) / 2;
                                    sp.Top = (p1.ConnectorFormat.BeginConnectedShape.Top * (1f - 2 * lambda) + p1.ConnectorFormat.EndConnectedShape.Top * (1f + 2 * lambda)) / 2;
                                    break;

                                case "1CONN":
                                    p1 = s.Shapes.Item(shapeName);
                                    // Places sp beyond the begin shape, away from the end shape,
                                    // by half the span. With begin 100 and end 200 this gives 50.
                                    sp.Left = p1.ConnectorFormat.BeginConnectedShape.Left - (p1.ConnectorFormat.EndConnectedShape.Left - p1.ConnectorFormat.BeginConnectedShape.Left) / 2;
                                    sp.Top = p1.ConnectorFormat.BeginConnectedShape.Top - (p1.ConnectorFormat.EndConnectedShape.Top - p1.ConnectorFormat.BeginConnectedShape.Top) / 2;
                                    break;

                                case "2CONN":
                                    p1 = s.Shapes.Item(shapeName);
                                    // Mirrors 1CONN past the end shape. With begin 100 and end 200
                                    // this gives 250.
                                    sp.Left = p1.ConnectorFormat.EndConnectedShape.Left + (p1.ConnectorFormat.EndConnectedShape.Left - p1.ConnectorFormat.BeginConnectedShape.Left) / 2;
                                    sp.Top = p1.ConnectorFormat.EndConnectedShape.Top + (p1.ConnectorFormat.EndConnectedShape.Top - p1.ConnectorFormat.BeginConnectedShape.Top) / 2;
                                    break;

                                case "TEXTCONN":
                                    p1 = s.Shapes.Item(shapeName);
                                    // Uses the top-left corners of the connected shapes, not their
                                    // centres.
                                    sp.Left = (p1.ConnectorFormat.BeginConnectedShape.Left + p1.ConnectorFormat.EndConnectedShape.Left) / 2;
                                    sp.Top = (p1.ConnectorFormat.BeginConnectedShape.Top + p1.ConnectorFormat.EndConnectedShape.Top) / 2;
                                    break;

                                case "UNDER":
                                    p1 = s.Shapes.Item(shapeName);
                                    sp.Left = p1.Left;
                                    sp.Top = p1.Top + p1.Height;
                                    break;

                                case "OVER":
                                    p1 = s.Shapes.Item(shapeName);
                                    sp.Left = p1.Left;
                                    sp.Top = p1.Top - sp.Height;
                                    break;

                                case "POINT1":
                                    p2 = s.Shapes.Item(shapeName);
                                    // Moves node 1 of sp to the left edge and vertical middle of
                                    // p2. The POINT2 to POINT5 cases do the same for their own
                                    // node numbers.
                                    sp.Nodes.SetPosition(1, p2.Left, p2.Top + p2.Height / 2);
                                    break;

                                case "POINT2":
                                    p2 = s.Shapes.Item(shapeName);
                                    sp.Nodes.SetPosition(2, p2.Left, p2.Top + p2.Height / 2);
                                    break;

                                case "POINT3":
                                    p2 = s.Shapes.Item(shapeName);
                                    sp.Nodes.SetPosition(3, p2.Left, p2.Top + p2.Height / 2);
                                    break;

                                case "POINT4":
                                    p2 = s.Shapes.Item(shapeName);
                                    sp.Nodes.SetPosition(4, p2.Left, p2.Top + p2.Height / 2);
                                    break;

                                case "POINT5":
                                    p2 = s.Shapes.Item(shapeName);
                                    sp.Nodes.SetPosition(5, p2.Left, p2.Top + p2.Height / 2);
                                    break;

                                default:
                                    break;
                            }
                        }
                        catch { }
                    }
                }
            }

            // Placement has no effect on the result.
            return x.NPar;
        }
    }
}
