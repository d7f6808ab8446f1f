// Stands in for Office's Word interop assembly (Microsoft.Office.Interop.Word): plain in-memory classes, see README.md.
// This file: the stand-in's own document file (not .docx), read by Documents.Open and written by Document.Save:
// <Document>
//   <Section>
//     <Paragraph>text</Paragraph>  <Paragraph Math="Yes">𝑦=𝑎+𝑏</Paragraph>
//     <Bookmark Name="b"><Paragraph>2</Paragraph></Bookmark>
//     <Table><Row><Cell>text</Cell>...</Row>...</Table>
//     <Chart Name="Chart1" Title="t"><Series Name="y" XValues="0 1" Values="1 2" AxisGroup="xlPrimary"/><Shape .../></Chart>
//     <Canvas Name="Canvas1" Left="0" Top="0" Width="300" Height="200"><Shape .../></Canvas>
//   </Section>
//   <CustomDocumentProperties>...</CustomDocumentProperties> <CustomXMLParts>...</CustomXMLParts>
// </Document>
// Shape: Name, Type (MsoShapeType name), Left, Top, Width, Height, Rotation, AltText, Text, Adjustments="a1 a2",
// Nodes="x y;x y", Begin/End (names of the shapes a connector joins); a shape's z-order is its place in the list.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    internal static class WordFile
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal static Document Read(Application app, string path)
        {
            // Only the XML layout described above can be read. A .docx or .doc file is not XML, so
            // XDocument.Load throws an XmlException here, where Word's Documents.Open would open
            // the file.
            XElement root = XDocument.Load(path).Root;
            Document d = new Document(app, path);
            foreach (XElement se in root.Elements("Section"))
            {
                Section s = d.AddSection();
                foreach (XElement b in se.Elements())
                {
                    switch (b.Name.LocalName)
                    {
                        case "Paragraph": s.Blocks.Add(ReadPara(b, s)); break;
                        case "Bookmark":
                            Bookmark bm = new Bookmark((string)b.Attribute("Name"), s);
                            if (b.Elements("Paragraph").Any())
                                bm.Paras.AddRange(b.Elements("Paragraph").Select(p => ReadPara(p, s)));
                            else
                                bm.Paras.Add(new Paragraph(b.Value) { Doc = d, Sec = s });
                            s.Blocks.Add(bm);
                            break;
                        case "Table":
                            Table t = new Table(s);
                            foreach (XElement r in b.Elements("Row"))
                                t.Cells.Add(r.Elements("Cell").Select(c => new Cell(t, c.Value)).ToList());
                            s.Blocks.Add(t);
                            break;
                        case "Chart":
                        case "Canvas":
                            Shape sh = ReadShape(b, d, d.ShapeList.Cast<Core.Shape>().ToList());
                            sh.AnchorSection = s;
                            sh.Parent = null;
                            d.ShapeList.Add(sh);
                            break;
                    }
                }
            }
            if (d.SectionList.Count == 0) d.AddSection().Blocks.Add(new Paragraph(""));
            foreach (Shape sh in d.ShapeList) sh.Parent = d.ShapeList;
            d.CustomDocumentProperties = DocumentProperties.FromXElement(root.Element("CustomDocumentProperties"));
            d.CustomXMLParts = CustomXMLParts.FromXElement(root.Element("CustomXMLParts"));
            return d;
        }

        private static Paragraph ReadPara(XElement p, Section s)
        {
            return new Paragraph(p.Value, (string)p.Attribute("Math") == "Yes") { BuiltUp = (string)p.Attribute("BuiltUp") == "Yes", Doc = s.Doc, Sec = s };
        }

        private static float F(XElement e, string name, float def = 0f)
        {
            string v = (string)e.Attribute(name);
            return v == null ? def : float.Parse(v, Inv);
        }

        private static double[] Nums(string v)
        {
            if (string.IsNullOrWhiteSpace(v)) return new double[0];
            return v.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => double.Parse(x, Inv)).ToArray();
        }

        private static Shape ReadShape(XElement e, Document d, List<Core.Shape> siblings)
        {
            Shape sh = new Shape(d)
            {
                Name = (string)e.Attribute("Name") ?? "",
                Left = F(e, "Left"), Top = F(e, "Top"), Width = F(e, "Width", 100f), Height = F(e, "Height", 100f),
                Rotation = F(e, "Rotation"),
                AlternativeText = (string)e.Attribute("AltText") ?? ""
            };
            sh.TextFrame2.TextRange.Text = (string)e.Attribute("Text") ?? "";
            MsoShapeType type = MsoShapeType.msoAutoShape;
            if (e.Attribute("Type") != null) Enum.TryParse((string)e.Attribute("Type"), out type);
            sh.Type = type;
            if (e.Attribute("Adjustments") != null)
                sh.Adjustments = new Adjustments(Nums((string)e.Attribute("Adjustments")).Select(x => (float)x).ToArray());
            if (e.Attribute("Nodes") != null)
                foreach (string pt in ((string)e.Attribute("Nodes")).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    sh.Nodes.Points.Add(Nums(pt).Select(x => (float)x).ToArray());
            else if (type == MsoShapeType.msoLine || type == MsoShapeType.msoFreeform)
            {
                sh.Nodes.Points.Add(new[] { sh.Left, sh.Top });
                sh.Nodes.Points.Add(new[] { sh.Left + sh.Width, sh.Top + sh.Height });
            }
            if (e.Name.LocalName == "Canvas")
            {
                sh.Type = MsoShapeType.msoCanvas;
                foreach (XElement c in e.Elements("Shape")) sh.Items.Add(ReadShape(c, d, sh.Items));
                Connect(e, sh.Items);
            }
            if (e.Name.LocalName == "Chart")
            {
                sh.Type = MsoShapeType.msoChart;
                Chart ch = new Chart(sh);
                sh.Chart = ch;
                ch.HasTitle = e.Attribute("Title") != null;
                ch.ChartTitle.Text = (string)e.Attribute("Title") ?? "";
                XlChartType ct;
                if (e.Attribute("ChartType") != null && Enum.TryParse((string)e.Attribute("ChartType"), out ct)) ch.ChartType = ct;
                // The file holds series values as plain numbers. A Word chart keeps its data in an
                // embedded workbook that the user can open and edit.
                foreach (XElement se in e.Elements("Series"))
                {
                    Series s = new SeriesCollection(ch).NewSeries();
                    s.Name = (string)se.Attribute("Name") ?? "";
                    s.XValues = Nums((string)se.Attribute("XValues"));
                    s.Values = Nums((string)se.Attribute("Values"));
                    XlAxisGroup g;
                    if (se.Attribute("AxisGroup") != null && Enum.TryParse((string)se.Attribute("AxisGroup"), out g)) s.AxisGroup = g;
                    s.Format.Line.Weight = F(se, "Weight", s.Format.Line.Weight);
                }
                foreach (XElement c in e.Elements("Shape")) ch.ShapeItems.Add(ReadShape(c, d, ch.ShapeItems));
                Connect(e, ch.ShapeItems);
            }
            sh.Parent = siblings;
            return sh;
        }

        private static void Connect(XElement e, List<Core.Shape> items)
        {
            foreach (XElement c in e.Elements("Shape"))
            {
                Shape sh = (Shape)items.First(x => x.Name == ((string)c.Attribute("Name") ?? ""));
                string b = (string)c.Attribute("Begin"), en = (string)c.Attribute("End");
                if (b == null && en == null) continue;
                sh.Connector = MsoTriState.msoTrue;
                // Connectors are always joined at connection site 1 because the file stores no
                // site number. In Word, a connector keeps the site it was attached to, as
                // ConnectorFormat.BeginConnectionSite and EndConnectionSite show.
                if (b != null) sh.ConnectorFormat.BeginConnect((Shape)items.First(x => x.Name == b), 1);
                if (en != null) sh.ConnectorFormat.EndConnect((Shape)items.First(x => x.Name == en), 1);
            }
        }

        internal static void Write(Document d, string path)
        {
            // This XML is written whatever the path's extension is, so a path ending in .docx gets
            // this layout rather than a Word package.
            ToXml(d).Save(path);
        }

        internal static XDocument ToXml(Document d)
        {
            XElement root = new XElement("Document");
            foreach (Section s in d.SectionList)
            {
                XElement se = new XElement("Section");
                foreach (Block b in s.Blocks)
                {
                    if (b is Paragraph) se.Add(WritePara((Paragraph)b));
                    else if (b is Bookmark)
                        se.Add(new XElement("Bookmark", new XAttribute("Name", ((Bookmark)b).Name), ((Bookmark)b).Paras.Select(WritePara)));
                    else
                        se.Add(new XElement("Table", ((Table)b).Cells.Select(r => new XElement("Row", r.Select(c => new XElement("Cell", c.Text))))));
                }
                foreach (Shape sh in d.ShapeList.Where(x => x.AnchorSection == s)) se.Add(WriteShape(sh));
                root.Add(se);
            }
            root.Add(((DocumentProperties)d.CustomDocumentProperties).ToXElement());
            root.Add(d.CustomXMLParts.ToXElement());
            return new XDocument(root);
        }

        private static XElement WritePara(Paragraph p)
        {
            return new XElement("Paragraph", p.Math ? new XAttribute("Math", "Yes") : null,
                p.BuiltUp ? new XAttribute("BuiltUp", "Yes") : null, p.Text);
        }

        private static string S(float f) { return f.ToString("R", Inv); }

        private static string Join(object values)
        {
            IEnumerable<double> v = (values as System.Collections.IEnumerable ?? new double[0]).Cast<object>().Select(x => Convert.ToDouble(x, Inv));
            return string.Join(" ", v.Select(x => x.ToString("R", Inv)));
        }

        private static XElement WriteShape(Shape sh)
        {
            string name = sh.Chart != null ? "Chart" : sh.Type == MsoShapeType.msoCanvas ? "Canvas" : "Shape";
            XElement e = new XElement(name, new XAttribute("Name", sh.Name));
            if (name == "Shape") e.Add(new XAttribute("Type", sh.Type.ToString()));
            e.Add(new XAttribute("Left", S(sh.Left)), new XAttribute("Top", S(sh.Top)),
                  new XAttribute("Width", S(sh.Width)), new XAttribute("Height", S(sh.Height)));
            if (sh.Rotation != 0) e.Add(new XAttribute("Rotation", S(sh.Rotation)));
            if (sh.AlternativeText != "") e.Add(new XAttribute("AltText", sh.AlternativeText));
            if (sh.TextFrame2.TextRange.Text != "") e.Add(new XAttribute("Text", sh.TextFrame2.TextRange.Text));
            if (sh.Adjustments.Count > 0)
                e.Add(new XAttribute("Adjustments", string.Join(" ", Enumerable.Range(1, sh.Adjustments.Count).Select(i => S(sh.Adjustments[i])))));
            if (sh.Nodes.Count > 0) e.Add(new XAttribute("Nodes", string.Join(";", sh.Nodes.Points.Select(p => S(p[0]) + " " + S(p[1])))));
            if (sh.ConnectorFormat.BeginConnectedShape != null) e.Add(new XAttribute("Begin", sh.ConnectorFormat.BeginConnectedShape.Name));
            if (sh.ConnectorFormat.EndConnectedShape != null) e.Add(new XAttribute("End", sh.ConnectorFormat.EndConnectedShape.Name));
            if (sh.Chart != null)
            {
                Chart ch = sh.Chart;
                if (ch.HasTitle) e.Add(new XAttribute("Title", ch.ChartTitle.Text));
                e.Add(new XAttribute("ChartType", ch.ChartType.ToString()));
                foreach (Series s in ch.SeriesList)
                    e.Add(new XElement("Series", new XAttribute("Name", s.Name), new XAttribute("XValues", Join(s.XValues)),
                        new XAttribute("Values", Join(s.Values)), new XAttribute("AxisGroup", s.AxisGroup.ToString()),
                        new XAttribute("Weight", S(s.Format.Line.Weight))));
                foreach (Shape c in ch.ShapeItems) e.Add(WriteShape(c));
            }
            foreach (Shape c in sh.Items) e.Add(WriteShape(c));
            return e;
        }
    }
}
