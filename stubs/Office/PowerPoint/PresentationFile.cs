// Stands in for Office's PowerPoint interop assembly (Microsoft.Office.Interop.PowerPoint): plain in-memory classes, see README.md.
// The presentation file of the stand-in (not .pptx): a small XML format, read by
// Presentations.Open and written by Presentation.Save. Numbers are written in invariant culture.
//
// <Presentation>
//   <CustomDocumentProperties><Property Name="CustomPartID_Slide1" Type="msoPropertyTypeString">{...}</Property></CustomDocumentProperties>
//   <CustomXMLParts><Part Id="{...}"><XMLOMaths>...</XMLOMaths></Part></CustomXMLParts>
//   <Slide Name="Slide1">
//     <Shape Name="Ball" Left="100" Top="80" Width="40" Height="40" Rotation="0"
//            AlternativeText="LEFT=x|TOP=y" Text="" Adjustments="0 360" Nodes="10,20 30,40" />
//     <Shape Name="Link" Begin="Ball" End="Box" />                      a connector and the shapes it joins
//     <Shape Name="Table 1"><Table><Row><Cell>1.</Cell>...</Row></Table></Shape>
//     <Shape Name="Chart 1"><Chart HasTitle="true" Title="..." ChartType="xlXYScatterSmooth">
//         <Series Name="y" XValues="0 1 2" Values="0 1 4" AxisGroup="xlPrimary" Weight="0.75" />
//         <Shape ... />                                                 shapes drawn in the chart
//     </Chart></Shape>
//     <Effect Shape="Ball" DisplayName="Custom Path"><Behavior Path="M 0 0 L 0.1 0 Z" /></Effect>
//   </Slide>
// </Presentation>
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Core = Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    internal static class PresentationFile
    {
        private static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        internal static Presentation Read(Application app, string path)
        {
            XElement root = XDocument.Load(path).Root;
            Presentation p = new Presentation(app);
            p.Path = System.IO.Path.GetDirectoryName(path);
            p.Name = System.IO.Path.GetFileName(path);
            p.CustomDocumentProperties = Core.DocumentProperties.FromXElement(root.Element("CustomDocumentProperties"));
            p.CustomXMLParts = Core.CustomXMLParts.FromXElement(root.Element("CustomXMLParts"));
            foreach (XElement e in root.Elements("Slide"))
            {
                Slide s = p.Slides.Add((string)e.Attribute("Name") ?? "Slide" + (p.Slides.Count + 1));
                ReadShapes(e, s.Shapes);
                foreach (XElement f in e.Elements("Effect"))
                {
                    Effect eff = new Effect(s.Shapes[(string)f.Attribute("Shape")], (string)f.Attribute("DisplayName") ?? "Custom Path");
                    foreach (XElement b in f.Elements("Behavior"))
                    {
                        AnimationBehavior ab = new AnimationBehavior();
                        ab.MotionEffect.Path = (string)b.Attribute("Path") ?? "";
                        eff.Behaviors.list.Add(ab);
                    }
                    s.TimeLine.MainSequence.list.Add(eff);
                }
            }
            return p;
        }

        private static string A(XElement e, string name)
        {
            return (string)e.Attribute(name) ?? "";
        }

        private static float F(XElement e, string name)
        {
            string v = A(e, name);
            return v == "" ? 0f : float.Parse(v, inv);
        }

        private static double[] Numbers(string v)
        {
            return v.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(t => double.Parse(t, inv)).ToArray();
        }

        private static bool IsConnector(XElement e)
        {
            return e.Attribute("Begin") != null || e.Attribute("End") != null;
        }

        private static void ReadShapes(XElement parent, Shapes shapes)
        {
            foreach (XElement e in parent.Elements("Shape"))
            {
                Shape s = new Shape();
                s.Name = A(e, "Name");
                s.Left = F(e, "Left"); s.Top = F(e, "Top"); s.Width = F(e, "Width"); s.Height = F(e, "Height");
                s.Rotation = F(e, "Rotation");
                s.AlternativeText = A(e, "AlternativeText");
                s.TextFrame.text = A(e, "Text");
                foreach (double a in Numbers(A(e, "Adjustments"))) s.Adjustments.list.Add((float)a);
                foreach (string n in A(e, "Nodes").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] xy = n.Split(',');
                    s.Nodes.list.Add(new float[] { float.Parse(xy[0], inv), float.Parse(xy[1], inv) });
                }
                if (IsConnector(e)) s.connector = new ConnectorFormat();
                if (e.Element("Table") != null) s.table = ReadTable(e.Element("Table"));
                if (e.Element("Chart") != null) s.chart = ReadChart(e.Element("Chart"));
                shapes.Add(s);
            }
            // Connectors join shapes of the same collection, found by name once all are read.
            foreach (XElement e in parent.Elements("Shape").Where(IsConnector))
            {
                ConnectorFormat cf = shapes[A(e, "Name")].connector;
                if (A(e, "Begin") != "") cf.begin = shapes[A(e, "Begin")];
                if (A(e, "End") != "") cf.end = shapes[A(e, "End")];
            }
        }

        private static Table ReadTable(XElement e)
        {
            List<List<string>> rows = e.Elements("Row").Select(r => r.Elements("Cell").Select(c => c.Value).ToList()).ToList();
            int nc = rows.Count == 0 ? 0 : rows.Max(r => r.Count);
            Table t = new Table(rows.Count, nc);
            for (int i = 0; i < rows.Count; i++)
                for (int j = 0; j < rows[i].Count; j++)
                    t.Cell(i + 1, j + 1).Shape.TextFrame.text = rows[i][j];
            return t;
        }

        private static Chart ReadChart(XElement e)
        {
            Chart ch = new Chart();
            ch.HasTitle = A(e, "HasTitle") == "true";
            ch.ChartTitle.Text = A(e, "Title");
            if (A(e, "ChartType") != "")
                ch.ChartType = (Core.XlChartType)Enum.Parse(typeof(Core.XlChartType), A(e, "ChartType"));
            ch.ChartData.IsLinked = A(e, "IsLinked") == "true";
            foreach (XElement c in e.Elements("Series"))
            {
                Series s = ch.series.NewSeries();
                s.Name = A(c, "Name");
                s.XValues = Numbers(A(c, "XValues"));
                s.Values = Numbers(A(c, "Values"));
                if (A(c, "AxisGroup") != "") s.AxisGroup = (XlAxisGroup)Enum.Parse(typeof(XlAxisGroup), A(c, "AxisGroup"));
                if (A(c, "Weight") != "") s.Format.Line.Weight = F(c, "Weight");
            }
            ReadShapes(e, ch.Shapes);
            return ch;
        }

        internal static void Write(Presentation p, string path)
        {
            XElement root = new XElement("Presentation",
                ((Core.DocumentProperties)p.CustomDocumentProperties).ToXElement(),
                p.CustomXMLParts.ToXElement());
            foreach (Slide s in p.Slides)
            {
                XElement e = new XElement("Slide", new XAttribute("Name", s.Name), WriteShapes(s.Shapes));
                foreach (Effect f in s.TimeLine.MainSequence)
                    e.Add(new XElement("Effect", new XAttribute("Shape", f.Shape.Name), new XAttribute("DisplayName", f.DisplayName),
                        f.Behaviors.list.Select(b => new XElement("Behavior", new XAttribute("Path", b.MotionEffect.Path)))));
                root.Add(e);
            }
            new XDocument(root).Save(path);
        }

        private static string Join(IEnumerable values)
        {
            List<string> l = new List<string>();
            if (values != null)
                foreach (object v in values)
                    l.Add(v is float ? ((float)v).ToString("R", inv) : Convert.ToDouble(v).ToString("R", inv));
            return string.Join(" ", l);
        }

        /// <summary>An attribute only when its value is not the default one (null is left out by XElement).</summary>
        private static XAttribute Opt(string name, string value, string def = "")
        {
            return value == def ? null : new XAttribute(name, value);
        }

        private static IEnumerable<XElement> WriteShapes(Shapes shapes)
        {
            foreach (Shape s in shapes)
            {
                XElement e = new XElement("Shape", new XAttribute("Name", s.Name),
                    new XAttribute("Left", s.Left.ToString("R", inv)), new XAttribute("Top", s.Top.ToString("R", inv)),
                    new XAttribute("Width", s.Width.ToString("R", inv)), new XAttribute("Height", s.Height.ToString("R", inv)),
                    Opt("Rotation", s.Rotation.ToString("R", inv), "0"),
                    Opt("AlternativeText", s.AlternativeText), Opt("Text", s.TextFrame.text),
                    Opt("Adjustments", Join(s.Adjustments.list)),
                    Opt("Nodes", string.Join(" ", s.Nodes.list.Select(xy => xy[0].ToString("R", inv) + "," + xy[1].ToString("R", inv)))));
                if (s.connector != null)
                    e.Add(new XAttribute("Begin", s.connector.begin == null ? "" : s.connector.begin.Name),
                          new XAttribute("End", s.connector.end == null ? "" : s.connector.end.Name));
                if (s.table != null)
                    e.Add(new XElement("Table", s.table.rows.Select(r =>
                        new XElement("Row", r.Select(c => new XElement("Cell", c.Shape.TextFrame.text))))));
                if (s.chart != null)
                {
                    Chart ch = s.chart;
                    e.Add(new XElement("Chart", new XAttribute("HasTitle", ch.HasTitle ? "true" : "false"),
                        new XAttribute("Title", ch.ChartTitle.Text), new XAttribute("ChartType", ch.ChartType.ToString()),
                        Opt("IsLinked", ch.ChartData.IsLinked ? "true" : ""),
                        ch.series.list.Select(sr => new XElement("Series", new XAttribute("Name", sr.Name),
                            new XAttribute("XValues", Join(sr.XValues as IEnumerable)), new XAttribute("Values", Join(sr.Values as IEnumerable)),
                            new XAttribute("AxisGroup", sr.AxisGroup.ToString()),
                            new XAttribute("Weight", sr.Format.Line.Weight.ToString("R", inv)))),
                        WriteShapes(ch.Shapes)));
                }
                yield return e;
            }
        }
    }
}
