namespace SellaRix
{
    public partial class OMathOffice
    {
        //                   ShapeConnWordSketch(OMathExp x, Chart c)
        //    Размещает пояснительные фигуры диаграммы Word по соединительным линиям и фигурам, имена которых заданы в замещающем тексте
        public int ShapeConnWordSketch(OMathExp x, Microsoft.Office.Interop.Word.Chart c)
        {
            string Q, E;
            int P;
            dynamic F;
            foreach (dynamic Sh in c.Shapes)
            {
                string Pr = Sh.AlternativeText;
                string[] Sp = Pr.Split('|');
                foreach (string S in Sp)
                    if (S.Contains("="))
                    {
                        // The split is at the first '=', so the shape name may itself contain '='.
                        // Segments without '=' are skipped.
                        P = S.IndexOf("=");
                        Q = S.Substring(0, P);
                        E = S.Substring(P + 1);
                        try
                        {
                            x.aDoc.Application.StatusBar = "Conn" + Sh.Name + " / " + Q + ", " + E;

                            // Keys are case-sensitive, and unknown keys are ignored.
                            switch  (Q)
                            {
                                case "TEXTCONN":
                                    F = c.Shapes.Item(E);
                                    // Sets the label's left edge to the midpoint of the two
                                    // connected shapes' left edges, not their centres. Lefts 100
                                    // and 300 give 200. Tops are treated the same way.
                                    Sh.Left = (F.ConnectorFormat.BeginConnectedShape.Left + F.ConnectorFormat.EndConnectedShape.Left) / 2;
                                    Sh.Top = (F.ConnectorFormat.BeginConnectedShape.Top + F.ConnectorFormat.EndConnectedShape.Top) / 2;
                                    break;
                                case "POINT1":
                                    F = c.Shapes.Item(E);
                                    // The node goes to the named shape's left edge at half its
                                    // height. Top 50 and Height 20 give y = 60.
                                    Sh.Nodes.SetPosition(1, F.Left, F.Top + F.Height / 2);
                                    break;
                                case "POINT2":
                                    F = c.Shapes.Item(E);
                                    Sh.Nodes.SetPosition(2, F.Left, F.Top + F.Height / 2);
                                    break;
                                case "POINT3":
                                    F = c.Shapes.Item(E);
                                    Sh.Nodes.SetPosition(3, F.Left, F.Top + F.Height / 2);
                                    break;
                                case "POINT4":
                                    F = c.Shapes.Item(E);
                                    Sh.Nodes.SetPosition(4, F.Left, F.Top + F.Height / 2);
                                    break;
                                default:
                                    break;

                            }

                        }
                        catch
                        {
                            // A failure is reported for this segment only, and the remaining
                            // segments and shapes are still processed.
                            System.Windows.Forms.MessageBox.Show("Assign failed:" + Sh.Name);

                        }


                    }
            }

            return x.NPar;

        }
    }
}
