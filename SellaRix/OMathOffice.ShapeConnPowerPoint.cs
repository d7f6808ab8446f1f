/*
 * Lays out shapes on a PowerPoint slide by reading placement directives from each shape's
 * alternative text. Directives are TAG=value pairs separated by '|'. The value names another shape
 * on the same slide, or gives a number for LAMBDA. A shape is moved relative to its target's
 * bounding box or to the two shapes a named connector joins, and the POINTn tags move a node of
 * the shape's path instead. Shapes are handled in the slide's collection order, so a target moved
 * later in the loop is read at its old position.
 */
namespace SellaRix {
    public partial class OMathOffice {
        public int ShapeConnPowerPoint(OMathExp x, Microsoft.Office.Interop.PowerPoint.Slide s) {
            int idx;
            string tag, shapeName;
            Microsoft.Office.Interop.PowerPoint.Shape sh;
            // The lambda weight lives outside both loops, so a LAMBDA directive affects every
            // later ONCONN directive, including those on shapes further along in the collection,
            // until another LAMBDA replaces it.
            float lambda = 2;
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in s.Shapes) {
                string altText = item.AlternativeText;
                string[] parts = altText.Split('|');
                foreach (string part in parts) {
                    if (part.Contains("=")) {
                        // Splitting at the first '=' lets the value itself contain '='; tags are
                        // matched case-sensitively, and unknown tags fall through the switch
                        // untouched.
                        idx = part.IndexOf("=");
                        tag = part.Substring(0, idx);
                        shapeName = part.Substring(idx + 1);
                        // A failing directive, such as an unknown shape name, a target without
                        // connector ends or a missing node index, is swallowed here, so the
                        // remaining pairs and shapes are still processed.
                        try {
                            switch (tag) {
                                case "CENTER":
                                    sh = s.Shapes[shapeName];
                                    // The item is centred horizontally on the target's left edge
                                    // and vertically on the target's middle.
                                    item.Left = sh.Left - item.Width / 2;
                                    item.Top = sh.Top - item.Height / 2 + sh.Height / 2;
                                    break;
                                case "LAMBDA":
                                    // A value that does not parse leaves lambda at 0 through the
                                    // out parameter, which makes ONCONN place the shape at the
                                    // plain midpoint.
                                    float.TryParse(shapeName, out lambda);
                                    break;
                                case "ONCONN":
                                    sh = s.Shapes[shapeName];
                                    // Weighted point along the joined shapes' top-left corners:
                                    // with lambda 0 it is the midpoint, while the default 2 gives
                                    // (Begin*(-3)+End*5)/2, so Begin.Left 100 and End.Left 200
                                    // yield 350, beyond the end shape.
                                    item.Left = (sh.ConnectorFormat.BeginConnectedShape.Left * (1 - 2 * lambda) + sh.ConnectorFormat.EndConnectedShape.Left * (1 + 2 * lambda)) / 2;
                                    item.Top = (sh.ConnectorFormat.BeginConnectedShape.Top * (1 - 2 * lambda) + sh.ConnectorFormat.EndConnectedShape.Top * (1 + 2 * lambda)) / 2;
                                    break;
                                case "1CONN":
                                    sh = s.Shapes[shapeName];
                                    // This extends the line back past the begin shape by half the
                                    // gap, so Begin.Left 100 and End.Left 200 give 50.
                                    item.Left = sh.ConnectorFormat.BeginConnectedShape.Left - (sh.ConnectorFormat.EndConnectedShape.Left - sh.ConnectorFormat.BeginConnectedShape.Left) / 2;
                                    item.Top = sh.ConnectorFormat.BeginConnectedShape.Top - (sh.ConnectorFormat.EndConnectedShape.Top - sh.ConnectorFormat.BeginConnectedShape.Top) / 2;
                                    break;
                                case "2CONN":
                                    sh = s.Shapes[shapeName];
                                    // This mirrors 1CONN past the end shape, so the same values
                                    // give 200 + 50 = 250.
                                    item.Left = sh.ConnectorFormat.EndConnectedShape.Left + (sh.ConnectorFormat.EndConnectedShape.Left - sh.ConnectorFormat.BeginConnectedShape.Left) / 2;
                                    item.Top = sh.ConnectorFormat.EndConnectedShape.Top + (sh.ConnectorFormat.EndConnectedShape.Top - sh.ConnectorFormat.BeginConnectedShape.Top) / 2;
                                    break;
                                case "TEXTCONN":
                                    sh = s.Shapes[shapeName];
                                    item.Left = (sh.ConnectorFormat.BeginConnectedShape.Left + sh.ConnectorFormat.EndConnectedShape.Left) / 2;
                                    item.Top = (sh.ConnectorFormat.BeginConnectedShape.Top + sh.ConnectorFormat.EndConnectedShape.Top) / 2;
                                    break;
                                case "UNDER":
                                    sh = s.Shapes[shapeName];
                                    item.Left = sh.Left;
                                    item.Top = sh.Top + sh.Height;
                                    break;
                                case "OVER":
                                    sh = s.Shapes[shapeName];
                                    item.Left = sh.Left;
                                    item.Top = sh.Top - item.Height;
                                    break;
                                case "BEFORE":
                                    sh = s.Shapes[shapeName];
                                    item.Left = sh.Left - item.Width;
                                    item.Top = sh.Top;
                                    break;
                                case "AFTER":
                                    sh = s.Shapes[shapeName];
                                    item.Left = sh.Left + sh.Width;
                                    item.Top = sh.Top;
                                    break;
                                case "POINT1":
                                    sh = s.Shapes[shapeName];
                                    // The node is set at the target's left edge, halfway down its
                                    // height; POINT2 to POINT5 do the same for their own node
                                    // index.
                                    item.Nodes.SetPosition(1, sh.Left, sh.Top + sh.Height / 2);
                                    break;
                                case "POINT2":
                                    sh = s.Shapes[shapeName];
                                    item.Nodes.SetPosition(2, sh.Left, sh.Top + sh.Height / 2);
                                    break;
                                case "POINT3":
                                    sh = s.Shapes[shapeName];
                                    item.Nodes.SetPosition(3, sh.Left, sh.Top + sh.Height / 2);
                                    break;
                                case "POINT4":
                                    sh = s.Shapes[shapeName];
                                    item.Nodes.SetPosition(4, sh.Left, sh.Top + sh.Height / 2);
                                    break;
                                case "POINT5":
                                    sh = s.Shapes[shapeName];
                                    item.Nodes.SetPosition(5, sh.Left, sh.Top + sh.Height / 2);
                                    break;
                            }
                        } catch {
                        }
                    }
                }
            }
            // The return value comes from the expression argument and does not depend on the slide
            // or on any directive applied above.
            return x.NPar;
        }
    }
}
