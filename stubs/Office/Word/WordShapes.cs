// Stands in for Office's Word interop assembly (Microsoft.Office.Interop.Word): plain in-memory classes, see README.md.
// This file: floating shapes (a drawing canvas with its items, a chart), connectors and the shapes they
// join, and a chart's series. Position, size, text, alternative text and z-order come from Core.Shape.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }

    public class Shape : Core.Shape
    {
        internal Document Doc;
        internal Section AnchorSection;
        internal readonly List<Core.Shape> Items = new List<Core.Shape>(); // a canvas's items

        internal Shape(Document doc) { Doc = doc; ConnectorFormat = new ConnectorFormat(); Nodes = new ShapeNodes(); }

        /// <summary>Word's text frame: the same text as TextFrame2.</summary>
        public TextFrame TextFrame { get { return new TextFrame(TextFrame2); } }

        public Shapes CanvasItems { get { return new Shapes(Items, Doc); } }

        public Chart Chart { get; internal set; }

        public MsoTriState HasChart { get { return Chart != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }

        public MsoTriState Connector { get; internal set; } = MsoTriState.msoFalse;

        public ConnectorFormat ConnectorFormat { get; private set; }

        public ShapeNodes Nodes { get; private set; }

        public Range Anchor { get { return AnchorSection.Range; } }

        /// <summary>Selection is plain state: the shape becomes the application's selection.</summary>
        public void Select(ref object Replace)
        {
            Doc.Application.Selection.Set(AnchorSection.Range, this);
        }

        public void Delete()
        {
            IList l = Parent as IList;
            if (l != null) l.Remove(this);
            Doc.ShapeList.Remove(this);
        }
    }

    public class TextFrame
    {
        private readonly TextFrame2 frame;

        internal TextFrame(TextFrame2 frame) { this.frame = frame; }

        public TextRange2 TextRange { get { return frame.TextRange; } }

        public MsoTriState HasText { get { return frame.HasText; } }
    }

    /// <summary>The shapes a connector joins (kept as references) and their connection sites.</summary>
    public class ConnectorFormat
    {
        public Shape BeginConnectedShape { get; private set; }
        public Shape EndConnectedShape { get; private set; }
        public int BeginConnectionSite { get; private set; }
        public int EndConnectionSite { get; private set; }

        public MsoTriState BeginConnected { get { return BeginConnectedShape != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public MsoTriState EndConnected { get { return EndConnectedShape != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }

        public void BeginConnect(Shape ConnectedShape, int ConnectionSite) { BeginConnectedShape = ConnectedShape; BeginConnectionSite = ConnectionSite; }

        public void EndConnect(Shape ConnectedShape, int ConnectionSite) { EndConnectedShape = ConnectedShape; EndConnectionSite = ConnectionSite; }

        public void BeginDisconnect() { BeginConnectedShape = null; }

        public void EndDisconnect() { EndConnectedShape = null; }
    }

    /// <summary>The nodes (points) of a line or freeform; 1-based, a node past Count throws as in Office.</summary>
    public class ShapeNodes
    {
        internal readonly List<float[]> Points = new List<float[]>();

        public int Count { get { return Points.Count; } }

        public void SetPosition(int Index, float X1, float Y1)
        {
            if (Index < 1 || Index > Points.Count) throw new ArgumentException("The index into the specified collection is out of bounds.");
            Points[Index - 1] = new[] { X1, Y1 };
        }

        public ShapeNode Item(int Index) { return new ShapeNode(Points[Index - 1]); }

        public void Insert(int Index, object SegmentType, object EditingType, float X1, float Y1)
        {
            Points.Insert(Math.Min(Index, Points.Count), new[] { X1, Y1 });
        }
    }

    public class ShapeNode
    {
        private readonly float[] p;

        internal ShapeNode(float[] p) { this.p = p; }

        /// <summary>The node's position as Office gives it: a 1 x 2 array (x, y).</summary>
        public object Points { get { return new float[,] { { p[0], p[1] } }; } }
    }

    /// <summary>Shapes by name or 1-based index (a document's, a canvas's items or a chart's). Its list is the shapes' z-order.</summary>
    public class Shapes : IEnumerable
    {
        internal readonly List<Core.Shape> List;
        private readonly Document doc;

        internal Shapes(List<Core.Shape> list, Document doc) { List = list; this.doc = doc; }

        public int Count { get { return List.Count; } }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Shape this[object Index] { get { return Item(Index); } }

        public Shape Item(object Index)
        {
            if (Index is string)
            {
                Core.Shape s = List.FirstOrDefault(x => x.Name == (string)Index);
                if (s == null) throw new ArgumentException("The item with the specified name wasn't found: " + Index);
                return (Shape)s;
            }
            return (Shape)List[Convert.ToInt32(Index) - 1];
        }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    public class ShapeRange : Shapes
    {
        internal ShapeRange(List<Core.Shape> list, Document doc) : base(list, doc) { }
    }

    public class Chart
    {
        internal readonly List<Series> SeriesList = new List<Series>();
        internal readonly List<Core.Shape> ShapeItems = new List<Core.Shape>(); // shapes drawn in the chart (a sketch)
        internal Shape Holder;
        private bool hasTitle;

        internal Chart(Shape holder) { Holder = holder; ChartTitle = new ChartTitle(); ChartData = new ChartData(); }

        public string Name { get { return Holder.Name; } }

        public bool HasTitle { get { return hasTitle; } set { hasTitle = value; } }

        public ChartTitle ChartTitle { get; private set; }

        public ChartData ChartData { get; private set; }

        public XlChartType ChartType { get; set; } = XlChartType.xlXYScatterSmooth;

        public SeriesCollection SeriesCollection(object Index = null) { return new SeriesCollection(this); }

        public Shapes Shapes { get { return new Shapes(ShapeItems, Holder.Doc); } }

        /// <summary>Redraws the chart: nothing to draw in the stand-in.</summary>
        public void Refresh() { }

        public void Select(object Replace = null) { Holder.Doc.Application.Selection.Set(Holder.AnchorSection.Range, this); }
    }

    public class ChartTitle
    {
        public string Text { get; set; } = "";
    }

    /// <summary>The chart's data workbook (an Excel stand-in workbook, made when Activate opens it).</summary>
    public class ChartData
    {
        private Excel.Workbook workbook;

        public bool IsLinked { get; private set; }

        public void BreakLink() { IsLinked = false; }

        /// <summary>Opens the data workbook; once its Excel has quit, Workbook needs Activate again.</summary>
        public void Activate() { if (workbook == null || workbook.Application.HasQuit) workbook = Excel.Workbook.CreateEmbedded(); }

        public dynamic Workbook
        {
            get
            {
                if (workbook == null || workbook.Application.HasQuit) throw new System.Runtime.InteropServices.COMException("The chart data is not activated.");
                return workbook;
            }
        }
    }

    public class SeriesCollection : IEnumerable
    {
        private readonly Chart chart;

        internal SeriesCollection(Chart chart) { this.chart = chart; }

        public int Count { get { return chart.SeriesList.Count; } }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Series this[int Index] { get { return chart.SeriesList[Index - 1]; } }

        public Series Item(int Index) { return this[Index]; }

        public Series NewSeries()
        {
            Series s = new Series(chart) { Name = "Series" + (chart.SeriesList.Count + 1) };
            chart.SeriesList.Add(s);
            return s;
        }

        public IEnumerator GetEnumerator() { return chart.SeriesList.ToArray().GetEnumerator(); }
    }

    public class Series
    {
        private readonly Chart chart;

        internal Series(Chart chart) { this.chart = chart; }

        public string Name { get; set; } = "";

        public object XValues { get; set; } = new double[0];

        public object Values { get; set; } = new double[0];

        public XlAxisGroup AxisGroup { get; set; } = XlAxisGroup.xlPrimary;

        public ChartFormat Format { get; } = new ChartFormat();

        public void Delete() { chart.SeriesList.Remove(this); }
    }

    public class ChartFormat
    {
        public LineFormat Line { get; } = new LineFormat();
    }

    public class LineFormat
    {
        public float Weight { get; set; } = 0.75f;
    }
}
