// Stands in for Office's Excel interop assembly (Microsoft.Office.Interop.Excel): plain in-memory classes, see README.md.
// Shapes (text boxes, autoshapes, lines, connectors and chart frames) on a sheet or inside a chart,
// and charts with their series. Nothing is drawn: a chart keeps its series' names and values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Core = Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlChartType
    {
        xlColumnClustered = 51, xlLine = 4, xlXYScatter = -4169, xlXYScatterSmooth = 72,
        xlXYScatterSmoothNoMarkers = 73, xlXYScatterLines = 74, xlXYScatterLinesNoMarkers = 75
    }

    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }

    /// <summary>
    /// A shape on a sheet or in a chart: name, position, size, rotation, adjustments, text and
    /// alternative text (from Core.Shape), z-order (its place in Parent), a chart when it is a
    /// chart frame, the shapes it joins when it is a connector, and its nodes when it is a line or freeform.
    /// </summary>
    public class Shape : Core.Shape
    {
        internal Shapes Owner;

        public Shape()
        {
            ConnectorFormat = new ConnectorFormat();
            Nodes = new ShapeNodes(this);
        }

        public Chart Chart { get; internal set; }

        public Core.MsoTriState HasChart { get { return Chart != null ? Core.MsoTriState.msoTrue : Core.MsoTriState.msoFalse; } }

        internal bool IsConnector;

        public Core.MsoTriState Connector { get { return IsConnector ? Core.MsoTriState.msoTrue : Core.MsoTriState.msoFalse; } }

        public ConnectorFormat ConnectorFormat { get; private set; }

        public ShapeNodes Nodes { get; private set; }

        /// <summary>
        /// Replace is ignored, so the shape always becomes the whole selection; in Excel, passing
        /// false for Replace adds the shape to the current selection instead.
        /// </summary>
        public override void Select(object Replace = null)
        {
            if (Owner != null && Owner.Sheet != null) Owner.Sheet.Application.Selection = this;
        }

        public void Delete()
        {
            if (Owner != null) Owner.List.Remove(this);
        }
    }

    public class ConnectorFormat
    {
        private Shape begin, end;

        public int BeginConnectionSite { get; private set; }
        public int EndConnectionSite { get; private set; }

        public Core.MsoTriState BeginConnected { get { return begin != null ? Core.MsoTriState.msoTrue : Core.MsoTriState.msoFalse; } }
        public Core.MsoTriState EndConnected { get { return end != null ? Core.MsoTriState.msoTrue : Core.MsoTriState.msoFalse; } }

        /// <summary>The shape the connector's start is joined to; an unjoined end throws, as in Excel.</summary>
        public Shape BeginConnectedShape { get { return begin ?? throw new COMException("The connector's begin is not connected."); } }
        public Shape EndConnectedShape { get { return end ?? throw new COMException("The connector's end is not connected."); } }

        public void BeginConnect(Shape ConnectedShape, int ConnectionSite) { begin = ConnectedShape; BeginConnectionSite = ConnectionSite; }
        public void EndConnect(Shape ConnectedShape, int ConnectionSite) { end = ConnectedShape; EndConnectionSite = ConnectionSite; }
        public void BeginDisconnect() { begin = null; }
        public void EndDisconnect() { end = null; }
    }

    /// <summary>The points of a line or freeform (1-based). Moving one moves the shape's bounds with it.</summary>
    public class ShapeNodes
    {
        private readonly Shape shape;
        internal readonly List<PointF> Points = new List<PointF>();

        internal ShapeNodes(Shape shape) { this.shape = shape; }

        public int Count { get { return Points.Count; } }

        public void SetPosition(int Index, float X1, float Y1)
        {
            if (Index < 1 || Index > Points.Count) throw new COMException("No node " + Index);
            Points[Index - 1] = new PointF(X1, Y1);
            float l = float.MaxValue, t = float.MaxValue, r = float.MinValue, b = float.MinValue;
            foreach (PointF p in Points) { l = Math.Min(l, p.X); t = Math.Min(t, p.Y); r = Math.Max(r, p.X); b = Math.Max(b, p.Y); }
            shape.Left = l; shape.Top = t; shape.Width = r - l; shape.Height = b - t;
        }
    }

    public class Shapes : IEnumerable
    {
        internal readonly List<Shape> List = new List<Shape>();
        internal readonly Worksheet Sheet;

        internal Shapes(Worksheet sheet) { Sheet = sheet; }

        public int Count { get { return List.Count; } }

        public Shape Item(object Index)
        {
            if (Index is string) return List.Find(s => s.Name == (string)Index) ?? throw new COMException("The item with the specified name wasn't found: " + Index);
            int i = Convert.ToInt32(Index);
            if (i < 1 || i > List.Count) throw new COMException("The index into the specified collection is out of bounds.");
            return List[i - 1];
        }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Shape this[object Index] { get { return Item(Index); } }

        internal Shape Add(Shape s)
        {
            s.Owner = this;
            s.Parent = List;   // Core.Shape's z-order works on its place in this list
            List.Add(s);
            return s;
        }

        internal string NewName(string kind)
        {
            int n = List.Count + 1;
            while (List.Exists(s => s.Name == kind + " " + n)) n++;
            return kind + " " + n;
        }

        /// <summary>
        /// Orientation is ignored and kept nowhere; in Excel it sets the direction of the text
        /// box's text.
        /// </summary>
        public Shape AddTextbox(Core.MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            Shape s = new Shape { Name = NewName("TextBox"), Type = Core.MsoShapeType.msoTextBox, Left = Left, Top = Top, Width = Width, Height = Height };
            return Add(s);
        }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    public interface _Chart
    {
        SeriesCollection SeriesCollection(object Index = null);
    }

    /// <summary>A chart: title, type, its series (name, XValues, Values) and the shapes drawn in it (a sketch).</summary>
    public class Chart : _Chart
    {
        private readonly SeriesCollection series;
        private bool hasTitle;

        internal Chart(Shape frame, Worksheet sheet)
        {
            Frame = frame;
            series = new SeriesCollection(this);
            Shapes = new Shapes(sheet);
            ChartTitle = new ChartTitle();
            ChartArea = new ChartArea();
        }

        internal readonly Shape Frame;

        public string Name { get { return Frame.Name; } }
        public Shape Parent { get { return Frame; } }
        public Shapes Shapes { get; private set; }
        public ChartTitle ChartTitle { get; private set; }
        public ChartArea ChartArea { get; private set; }
        /// <summary>
        /// A new chart here starts as a smoothed scatter chart, whereas Excel's own default chart
        /// type is the clustered column.
        /// </summary>
        public XlChartType ChartType { get; set; } = XlChartType.xlXYScatterSmooth;

        /// <summary>Turning the title on gives it Excel's default text.</summary>
        public bool HasTitle
        {
            get { return hasTitle; }
            set
            {
                if (value && !hasTitle && ChartTitle.Text == "") ChartTitle.Text = "Chart Title";
                hasTitle = value;
            }
        }

        /// <summary>
        /// Index is ignored and the whole collection always comes back; in Excel, passing an index
        /// returns that one Series instead of the collection.
        /// </summary>
        public SeriesCollection SeriesCollection(object Index = null) { return series; }

        /// <summary>Rebuilds the series from the block: one series a column, its values the column's numbers.</summary>
        public void SetSourceData(Range Source, object PlotBy = null)
        {
            // PlotBy is ignored, so each column always becomes one series; in Excel, passing
            // xlRows makes one series per row instead.
            series.List.Clear();
            for (int c = Source.Col1; c <= Source.Col2; c++)
            {
                Series s = series.NewSeries();
                List<double> x = new List<double>(), y = new List<double>();
                for (int r = Source.Row1; r <= Source.Row2; r++)
                {
                    object v = Source.Sheet.GetCell(r, c);
                    x.Add(r - Source.Row1 + 1);
                    y.Add(v is double ? (double)v : 0);
                }
                s.XValues = x.ToArray();
                s.Values = y.ToArray();
            }
        }

        /// <summary>
        /// The body is empty; in Excel, Refresh redraws the chart at once.
        /// </summary>
        public void Refresh() { }

        public void Select(object Replace = null)
        {
            if (Frame.Owner != null && Frame.Owner.Sheet != null) Frame.Owner.Sheet.Application.Selection = this;
        }
    }

    public class ChartTitle { public string Text { get; set; } = ""; }

    public class ChartArea { }

    public class SeriesCollection : IEnumerable
    {
        internal readonly List<Series> List = new List<Series>();
        private readonly Chart chart;

        internal SeriesCollection(Chart chart) { this.chart = chart; }

        public int Count { get { return List.Count; } }

        public Series Item(object Index)
        {
            if (Index is string) return List.Find(s => s.Name == (string)Index) ?? throw new COMException("No series " + Index);
            int i = Convert.ToInt32(Index);
            if (i < 1 || i > List.Count) throw new COMException("No series " + Index);
            return List[i - 1];
        }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Series this[object Index] { get { return Item(Index); } }

        public Series NewSeries()
        {
            Series s = new Series(this) { Name = "Series" + (List.Count + 1) };
            List.Add(s);
            return s;
        }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    public class Series
    {
        private readonly SeriesCollection owner;
        private double[] xValues = new double[0], values = new double[0];

        internal Series(SeriesCollection owner) { this.owner = owner; Format = new ChartFormat(); }

        public string Name { get; set; }

        /// <summary>The x values (numbers; an array or list given is kept as double[]).</summary>
        public object XValues { get { return xValues; } set { xValues = Numbers(value); } }

        public object Values { get { return values; } set { values = Numbers(value); } }

        public XlAxisGroup AxisGroup { get; set; } = XlAxisGroup.xlPrimary;

        public ChartFormat Format { get; private set; }

        public void Delete() { owner.List.Remove(this); }

        private static double[] Numbers(object v)
        {
            List<double> l = new List<double>();
            IEnumerable e = v as IEnumerable;
            if (e == null || v is string) { if (v != null) l.Add(Convert.ToDouble(v)); }
            else foreach (object o in e) l.Add(o == null ? 0 : Convert.ToDouble(o));
            return l.ToArray();
        }
    }

    public class ChartFormat
    {
        public ChartFormat() { Line = new LineFormat(); }

        public LineFormat Line { get; private set; }
    }

    public class LineFormat
    {
        public float Weight { get; set; } = 0.75f;
    }
}
