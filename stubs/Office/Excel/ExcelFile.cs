// Stands in for Office's Excel interop assembly (Microsoft.Office.Interop.Excel): plain in-memory classes, see README.md.
// The stand-in's workbook file (not .xlsx): a small XML of its own, read by Workbooks.Open and
// written by Workbook.Save:
// <Workbook>
//   <CustomDocumentProperties>..</CustomDocumentProperties> <CustomXMLParts>..</CustomXMLParts>   (Core's format)
//   <Worksheet Name="Sheet1">
//     <Cell Ref="A1">text or number</Cell>                     (T="s" keeps a number-like text a text)
//     <ListObject Name="Table1" Ref="D2:F5" ShowHeaders="true"/> (header row + body rows)
//     <Shape Name="Oval 1" Type="msoAutoShape" Left="" Top="" Width="" Height="" Rotation="" AltText="LEFT=a"
//            Adjustments="0 360" Text=""/>                      (Connector="true" Begin="Oval 1" End="Oval 2" for a connector,
//                                                               <Node X="" Y=""/> children for a line)
//     <Shape Name="Chart 1" Type="msoChart" ...><Chart Title="" ChartType="xlXYScatterSmooth">
//        <Series Name="y" XValues="0 1 2" Values="0 1 4"/> <Shape .../> (shapes drawn in the chart)</Chart></Shape>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Core = Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    internal static class ExcelFile
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal static Workbook Read(Application app, string path)
        {
            XElement root = XDocument.Load(path).Root;
            Workbook wb = new Workbook(app, Path.GetFileName(path), Path.GetDirectoryName(path));
            wb.CustomDocumentProperties = Core.DocumentProperties.FromXElement(root.Element("CustomDocumentProperties"));
            wb.CustomXMLParts = Core.CustomXMLParts.FromXElement(root.Element("CustomXMLParts"));
            foreach (XElement e in root.Elements("Worksheet"))
            {
                Worksheet ws = new Worksheet(wb, (string)e.Attribute("Name"));
                wb.Worksheets.List.Add(ws);
                foreach (XElement c in e.Elements("Cell"))
                {
                    Range r = ws.Cells.ParseAddress((string)c.Attribute("Ref"));
                    string t = (string)c.Attribute("T"), v = c.Value;
                    double d;
                    ws.SetCell(r.Row1, r.Col1, t == "s" ? v : t == "b" ? (object)(v == "TRUE")
                        : double.TryParse(v, NumberStyles.Float, Inv, out d) ? (object)d : v);
                }
                foreach (XElement l in e.Elements("ListObject"))
                {
                    Range r = ws.Cells.ParseAddress((string)l.Attribute("Ref"));
                    bool headers = (bool?)l.Attribute("ShowHeaders") ?? true;
                    ws.ListObjects.List.Add(new ListObject(ws, (string)l.Attribute("Name"), r.Row1, r.Col1,
                        r.Row2 - r.Row1 + 1 - (headers ? 1 : 0), r.Col2 - r.Col1 + 1, headers));
                }
                ReadShapes(e, ws.Shapes, ws);
            }
            // Opening always makes the first sheet active here, whereas Excel reopens a workbook
            // with the sheet that was active when it was saved.
            if (wb.Worksheets.Count > 0) wb.ActiveSheet = wb.Worksheets.List[0];
            wb.Saved = true;
            return wb;
        }

        private static void ReadShapes(XElement parent, Shapes shapes, Worksheet ws)
        {
            List<KeyValuePair<Shape, XElement>> connectors = new List<KeyValuePair<Shape, XElement>>();
            foreach (XElement e in parent.Elements("Shape"))
            {
                Shape s = new Shape
                {
                    Name = (string)e.Attribute("Name") ?? shapes.NewName("Shape"),
                    Type = (Core.MsoShapeType)Enum.Parse(typeof(Core.MsoShapeType), (string)e.Attribute("Type") ?? "msoAutoShape"),
                    Left = F(e, "Left"), Top = F(e, "Top"), Width = F(e, "Width"), Height = F(e, "Height"), Rotation = F(e, "Rotation"),
                    AlternativeText = (string)e.Attribute("AltText") ?? "",
                    Adjustments = new Core.Adjustments(Floats((string)e.Attribute("Adjustments")))
                };
                s.TextFrame2.TextRange.Text = (string)e.Attribute("Text") ?? "";
                foreach (XElement n in e.Elements("Node")) s.Nodes.Points.Add(new System.Drawing.PointF(F(n, "X"), F(n, "Y")));
                shapes.Add(s);
                if ((bool?)e.Attribute("Connector") ?? false)
                {
                    s.IsConnector = true;
                    connectors.Add(new KeyValuePair<Shape, XElement>(s, e));
                }
                XElement ch = e.Element("Chart");
                if (ch != null)
                {
                    Chart c = new Chart(s, ws);
                    s.Chart = c;
                    if (ch.Attribute("Title") != null) { c.ChartTitle.Text = (string)ch.Attribute("Title"); c.HasTitle = true; }
                    if (ch.Attribute("ChartType") != null) c.ChartType = (XlChartType)Enum.Parse(typeof(XlChartType), (string)ch.Attribute("ChartType"));
                    foreach (XElement se in ch.Elements("Series"))
                    {
                        Series sr = c.SeriesCollection().NewSeries();
                        sr.Name = (string)se.Attribute("Name") ?? sr.Name;
                        sr.Values = Doubles((string)se.Attribute("Values"));
                        sr.XValues = Doubles((string)se.Attribute("XValues"));
                        if (se.Attribute("AxisGroup") != null) sr.AxisGroup = (XlAxisGroup)Enum.Parse(typeof(XlAxisGroup), (string)se.Attribute("AxisGroup"));
                        if (se.Attribute("LineWeight") != null) sr.Format.Line.Weight = F(se, "LineWeight");
                    }
                    ReadShapes(ch, c.Shapes, ws);
                }
            }
            foreach (KeyValuePair<Shape, XElement> kv in connectors)
            {
                string b = (string)kv.Value.Attribute("Begin"), en = (string)kv.Value.Attribute("End");
                if (b != null) kv.Key.ConnectorFormat.BeginConnect(shapes.Item(b), (int?)kv.Value.Attribute("BeginSite") ?? 1);
                if (en != null) kv.Key.ConnectorFormat.EndConnect(shapes.Item(en), (int?)kv.Value.Attribute("EndSite") ?? 1);
            }
        }

        internal static void Write(Workbook wb, string path)
        {
            XElement root = new XElement("Workbook",
                ((Core.DocumentProperties)wb.CustomDocumentProperties).ToXElement(),
                wb.CustomXMLParts.ToXElement());
            foreach (Worksheet ws in wb.Worksheets)
            {
                XElement e = new XElement("Worksheet", new XAttribute("Name", ws.Name));
                foreach (KeyValuePair<long, object> kv in ws.cells.OrderBy(k => k.Key))
                {
                    Range r = new Range(ws, (int)(kv.Key >> 20), (int)(kv.Key & 0xFFFFF), 0, 0);
                    XElement c = new XElement("Cell", new XAttribute("Ref", Range.ColumnName(r.Col1) + r.Row1));
                    double d;
                    if (kv.Value is double) c.Value = ((double)kv.Value).ToString("R", Inv);
                    else if (kv.Value is bool) { c.Value = (bool)kv.Value ? "TRUE" : "FALSE"; c.SetAttributeValue("T", "b"); }
                    else
                    {
                        c.Value = kv.Value.ToString();
                        if (double.TryParse(c.Value, NumberStyles.Float, Inv, out d) || c.Value == "TRUE" || c.Value == "FALSE") c.SetAttributeValue("T", "s");
                    }
                    e.Add(c);
                }
                foreach (ListObject l in ws.ListObjects)
                    e.Add(new XElement("ListObject", new XAttribute("Name", l.Name), new XAttribute("Ref", l.Range.Address),
                        new XAttribute("ShowHeaders", l.ShowHeaders)));
                WriteShapes(e, ws.Shapes);
                root.Add(e);
            }
            new XDocument(root).Save(path);
        }

        private static void WriteShapes(XElement parent, Shapes shapes)
        {
            foreach (Shape s in shapes)
            {
                XElement e = new XElement("Shape", new XAttribute("Name", s.Name), new XAttribute("Type", s.Type.ToString()),
                    new XAttribute("Left", N(s.Left)), new XAttribute("Top", N(s.Top)),
                    new XAttribute("Width", N(s.Width)), new XAttribute("Height", N(s.Height)));
                if (s.Rotation != 0) e.SetAttributeValue("Rotation", N(s.Rotation));
                if (s.AlternativeText != "") e.SetAttributeValue("AltText", s.AlternativeText);
                if (s.Adjustments.Count > 0)
                    e.SetAttributeValue("Adjustments", string.Join(" ", Enumerable.Range(1, s.Adjustments.Count).Select(i => N(s.Adjustments[i]))));
                if (s.TextFrame2.TextRange.Text != "") e.SetAttributeValue("Text", s.TextFrame2.TextRange.Text);
                if (s.IsConnector)
                {
                    e.SetAttributeValue("Connector", true);
                    if (s.ConnectorFormat.BeginConnected == Core.MsoTriState.msoTrue)
                    {
                        e.SetAttributeValue("Begin", s.ConnectorFormat.BeginConnectedShape.Name);
                        e.SetAttributeValue("BeginSite", s.ConnectorFormat.BeginConnectionSite);
                    }
                    if (s.ConnectorFormat.EndConnected == Core.MsoTriState.msoTrue)
                    {
                        e.SetAttributeValue("End", s.ConnectorFormat.EndConnectedShape.Name);
                        e.SetAttributeValue("EndSite", s.ConnectorFormat.EndConnectionSite);
                    }
                }
                foreach (System.Drawing.PointF p in s.Nodes.Points)
                    e.Add(new XElement("Node", new XAttribute("X", N(p.X)), new XAttribute("Y", N(p.Y))));
                if (s.Chart != null)
                {
                    Chart c = s.Chart;
                    XElement ch = new XElement("Chart", new XAttribute("ChartType", c.ChartType.ToString()));
                    if (c.HasTitle) ch.SetAttributeValue("Title", c.ChartTitle.Text);
                    foreach (Series sr in c.SeriesCollection())
                    {
                        XElement se = new XElement("Series", new XAttribute("Name", sr.Name ?? ""),
                            new XAttribute("XValues", string.Join(" ", ((double[])sr.XValues).Select(v => v.ToString("R", Inv)))),
                            new XAttribute("Values", string.Join(" ", ((double[])sr.Values).Select(v => v.ToString("R", Inv)))));
                        if (sr.AxisGroup != XlAxisGroup.xlPrimary) se.SetAttributeValue("AxisGroup", sr.AxisGroup.ToString());
                        se.SetAttributeValue("LineWeight", N(sr.Format.Line.Weight));
                        ch.Add(se);
                    }
                    WriteShapes(ch, c.Shapes);
                    e.Add(ch);
                }
                parent.Add(e);
            }
        }

        private static float F(XElement e, string name)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? 0f : float.Parse(a.Value, NumberStyles.Float, Inv);
        }

        private static string N(float f) { return f.ToString("R", Inv); }

        private static float[] Floats(string s)
        {
            return (s ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, NumberStyles.Float, Inv)).ToArray();
        }

        private static double[] Doubles(string s)
        {
            return (s ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, NumberStyles.Float, Inv)).ToArray();
        }
    }
}
