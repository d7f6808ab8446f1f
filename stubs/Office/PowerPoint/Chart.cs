// Stands in for Office's PowerPoint interop assembly (Microsoft.Office.Interop.PowerPoint): plain in-memory classes, see README.md.
// A chart keeps its title, type, series (name, XValues, Values, axis group, line weight), the
// shapes drawn in it (a "sketch") and its data workbook; it is not rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using Core = Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Chart
    {
        internal readonly SeriesCollection series;
        public bool HasTitle;
        public ChartTitle ChartTitle = new ChartTitle();
        public ChartArea ChartArea = new ChartArea();
        public Core.XlChartType ChartType = Core.XlChartType.xlXYScatterSmooth;
        public Shapes Shapes;
        public ChartData ChartData = new ChartData();

        internal Chart()
        {
            series = new SeriesCollection();
            Shapes = new Shapes();
        }

        public SeriesCollection SeriesCollection(object Index = null)
        {
            return series;
        }

        /// <summary>Selecting keeps no state here (nothing visible).</summary>
        public void Select(object Replace = null) { }
    }

    public class ChartTitle
    {
        public string Text = "";
    }

    public class ChartArea
    {
    }

    public class SeriesCollection : IEnumerable
    {
        internal readonly List<Series> list = new List<Series>();
        public int Count { get { return list.Count; } }

        public Series Item(int Index)
        {
            return list[Index - 1];
        }

        /// <summary>Adds an empty series named "Series" and its number, as PowerPoint names a new one.</summary>
        public Series NewSeries()
        {
            Series s = new Series(this);
            s.Name = "Series" + (list.Count + 1);
            list.Add(s);
            return s;
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }

    public class Series
    {
        private readonly SeriesCollection owner;
        public string Name = "";
        /// <summary>The X values as given (the add-in gives double[]).</summary>
        public object XValues = new double[0];
        public object Values = new double[0];
        public XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary;
        public ChartFormat Format = new ChartFormat();

        internal Series(SeriesCollection o) { owner = o; }

        public void Delete() { owner.list.Remove(this); }
    }

    public class ChartFormat
    {
        public LineFormat Line = new LineFormat();
    }

    public class LineFormat
    {
        public float Weight = 0.75f;
    }

    /// <summary>
    /// The chart's data sheet. A chart linked to an outside workbook keeps IsLinked until BreakLink.
    /// Its workbook can be had only once Activate has opened it.
    /// </summary>
    public class ChartData
    {
        public bool IsLinked;
        internal object workbook;

        public void BreakLink() { IsLinked = false; }

        public void Activate() { if (workbook == null) workbook = Excel.Workbook.CreateEmbedded(); }

        /// <summary>The embedded data workbook (an Excel stand-in workbook with one sheet).</summary>
        public object Workbook
        {
            get
            {
                if (workbook == null) throw new System.Runtime.InteropServices.COMException("The chart data is not activated.");
                return workbook;
            }
        }
    }
}
