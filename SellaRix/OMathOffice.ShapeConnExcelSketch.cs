/*
 * Lays out the shapes of a chart sketch using link entries stored in each shape's AlternativeText,
 * as '|'-separated "TAG=shapeName" pairs. A TEXTCONN entry moves the shape to a point computed
 * from the shapes joined by the named connector. A POINT1 to POINT4 entry moves that node of the
 * shape to the named shape's left edge. Failed entries show a message naming the shape and are
 * skipped. The node x only supplies the returned value.
 */
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace SellaRix
{
    public partial class OMathOffice
    {
        /// <summary>
        /// Привязываем подписи и концы соединительных линий к фигурам (эскиз узла)
        /// </summary>
        /// <param name="x">Узел, для связей которого строим эскиз</param>
        /// <param name="c">Диаграмма с эскизом</param>
        public int ShapeConnExcelSketch(OMathExp x, Excel.Chart c)
        {
            dynamic cs;

            int eqPos;
            string tag, shapeName;

            // Entries are applied in shape order, then entry order, so a later entry can overwrite
            // a position set earlier.
            foreach (dynamic s in c.Shapes)
            {
                // An entry such as "TEXTCONN=Conn1|POINT1=Box2" yields two entries, each handled
                // on its own.
                string[] ss = ((string)s.AlternativeText).Split('|');

                foreach (string ws in ss)
                {
                    // Entries without '=' are ignored, and so are tags not matched below.
                    if (ws.Contains("="))
                    {
                        //Находим знак равенства
                        eqPos = ws.IndexOf("=");

                        //Отделяем слова
                        tag = ws.Substring(0, eqPos);
                        // The split is at the first '=', so "POINT1=a=b" looks up the shape named
                        // "a=b".
                        shapeName = ws.Substring(eqPos + 1);
                        #region switch/case
                        try
                        {
                            switch (tag)
                            {
                                case "TEXTCONN":
                                    cs = c.Shapes.Item(shapeName);
                                    // Averages the left edges of the connector's two end shapes,
                                    // e.g. 100 and 300 give 200.
                                    s.Left = (cs.ConnectorFormat.BeginConnectedShape.Left + cs.ConnectorFormat.EndConnectedShape.Left) / 2;
                                    s.Top = (cs.ConnectorFormat.BeginConnectedShape.Top + cs.ConnectorFormat.EndConnectedShape.Top) / 2;
                                    break;
                                case "POINT1":
                                    cs = c.Shapes.Item(shapeName);
                                    // The node goes to the left edge at mid-height, e.g. Top 50
                                    // and Height 20 give y 60.
                                    s.Nodes.SetPosition(1, cs.Left, cs.Top + cs.Height / 2);
                                    break;
                                case "POINT2":
                                    cs = c.Shapes.Item(shapeName);
                                    s.Nodes.SetPosition(2, cs.Left, cs.Top + cs.Height / 2);
                                    break;
                                case "POINT3":
                                    cs = c.Shapes.Item(shapeName);
                                    s.Nodes.SetPosition(3, cs.Left, cs.Top + cs.Height / 2);
                                    break;
                                case "POINT4":
                                    cs = c.Shapes.Item(shapeName);
                                    s.Nodes.SetPosition(4, cs.Left, cs.Top + cs.Height / 2);
                                    break;
                            }
                        }
                        catch
                        {
                            // A failure on one entry does not stop processing of the remaining
                            // entries and shapes.
                            MessageBox.Show("Assign failed:" + s.Name);
                        }
                        #endregion
                    }
                }

            }

            return x.NPar;
        }
    }
}
