// Stands in for Office's PowerPoint interop assembly (Microsoft.Office.Interop.PowerPoint): plain in-memory classes, see README.md.
// Shapes keep name, position, size, rotation, adjustments, text, alternative text and, for
// connectors, the shapes they join; their order in Shapes is the z-order. Tables keep cell text.
using System;
using System.Collections;
using System.Collections.Generic;
using Core = Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Shapes : IEnumerable
    {
        internal readonly List<Shape> list = new List<Shape>();
        internal Shapes() { }

        public int Count { get { return list.Count; } }

        /// <summary>A shape by 1-based index or by name; an unknown one throws as COM does.</summary>
        public Shape this[object index]
        {
            get
            {
                if (index is string)
                {
                    foreach (Shape s in list)
                        if (s.Name == (string)index) return s;
                    throw new ArgumentException("The item with the specified name wasn't found: " + index);
                }
                int i = Convert.ToInt32(index);
                if (i < 1 || i > list.Count)
                    throw new ArgumentException("Shapes.Item: integer out of range: " + i);
                return list[i - 1];
            }
        }

        /// <summary>Pastes the clipboard: there is no clipboard between applications here, so nothing is added.</summary>
        public ShapeRange Paste()
        {
            return new ShapeRange();
        }

        internal Shape Add(Shape s)
        {
            s.Owner = this;
            list.Add(s);
            return s;
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class ShapeRange
    {
    }

    public class Shape
    {
        internal Shapes Owner;
        public string Name = "";
        public float Left, Top, Width, Height, Rotation;
        public string AlternativeText = "";
        public Adjustments Adjustments = new Adjustments();
        public TextFrame TextFrame = new TextFrame();
        /// <summary>The same text as TextFrame (Office's TextFrame2 adds formatting only).</summary>
        public TextFrame TextFrame2 { get { return TextFrame; } }
        public ShapeNodes Nodes = new ShapeNodes();
        internal Table table;
        internal Chart chart;
        internal ConnectorFormat connector;

        public Core.MsoTriState HasTable { get { return table != null ? Core.MsoTriState.msoTrue : Core.MsoTriState.msoFalse; } }
        public Core.MsoTriState HasChart { get { return chart != null ? Core.MsoTriState.msoTrue : Core.MsoTriState.msoFalse; } }

        public Table Table
        {
            get
            {
                if (table == null) throw new InvalidOperationException("This shape does not have a table.");
                return table;
            }
        }

        public Chart Chart
        {
            get
            {
                if (chart == null) throw new InvalidOperationException("This shape does not have a chart.");
                return chart;
            }
        }

        public ConnectorFormat ConnectorFormat
        {
            get
            {
                if (connector == null) throw new InvalidOperationException("This member can only be accessed for a connector shape.");
                return connector;
            }
        }

        /// <summary>Selecting keeps no state here (nothing visible).</summary>
        public void Select(Core.MsoTriState Replace = Core.MsoTriState.msoTrue) { }
    }

    /// <summary>Shape adjustment values, 1-based, as PowerPoint gives them (e.g. an arc's two angles).</summary>
    public class Adjustments
    {
        internal readonly List<float> list = new List<float>();
        public int Count { get { return list.Count; } }

        public float this[int index]
        {
            get { return list[index - 1]; }
            set { list[index - 1] = value; }
        }
    }

    /// <summary>The points of a freeform or line, 1-based.</summary>
    public class ShapeNodes
    {
        internal readonly List<float[]> list = new List<float[]>();
        public int Count { get { return list.Count; } }

        public void SetPosition(int Index, float X1, float Y1)
        {
            // Only the stored point changes here, and Left, Top, Width and Height stay as they
            // were; in PowerPoint, the shape's bounds follow its nodes when one is moved.
            list[Index - 1] = new float[] { X1, Y1 };
        }
    }

    public class ConnectorFormat
    {
        internal Shape begin, end;
        internal int beginSite, endSite;

        public Shape BeginConnectedShape
        {
            get
            {
                if (begin == null) throw new InvalidOperationException("The connector's begin is not connected.");
                return begin;
            }
        }

        public Shape EndConnectedShape
        {
            get
            {
                if (end == null) throw new InvalidOperationException("The connector's end is not connected.");
                return end;
            }
        }

        /// <summary>
        /// The site numbers are only stored. They are not checked against the shape's connection
        /// sites, and the connector's ends do not move; PowerPoint attaches the end to that site.
        /// </summary>
        public void BeginConnect(Shape ConnectedShape, int ConnectionSite) { begin = ConnectedShape; beginSite = ConnectionSite; }
        public void EndConnect(Shape ConnectedShape, int ConnectionSite) { end = ConnectedShape; endSite = ConnectionSite; }
    }

    public class TextFrame
    {
        internal string text = "";
        public TextRange TextRange { get { return new TextRange(this, 1, -1); } }
    }

    /// <summary>
    /// A run of whole paragraphs (lines) of a text frame: Start is 1-based, Length -1 means to the end.
    /// </summary>
    public class TextRange
    {
        private readonly TextFrame frame;
        private readonly int start, length;
        internal TextRange(TextFrame f, int s, int l) { frame = f; start = s; length = l; }

        private static readonly string[] breaks = { "\r\n", "\r", "\n" };

        public string Text
        {
            get
            {
                if (start == 1 && length < 0) return frame.text;
                string[] p = frame.text.Split(breaks, StringSplitOptions.None);
                int n = length < 0 ? p.Length - start + 1 : Math.Min(length, p.Length - start + 1);
                return n <= 0 ? "" : string.Join("\r", p, start - 1, n);
            }
            set
            {
                if (start == 1 && length < 0) { frame.text = value; return; }
                List<string> p = new List<string>(frame.text.Split(breaks, StringSplitOptions.None));
                int n = length < 0 ? p.Count - start + 1 : Math.Min(length, p.Count - start + 1);
                if (n > 0) p.RemoveRange(start - 1, n);
                p.Insert(Math.Min(start - 1, p.Count), value);
                frame.text = string.Join("\r", p);
            }
        }

        public TextRange InsertAfter(string NewText = "")
        {
            // The whole range always comes back, old text included; PowerPoint's InsertAfter
            // returns a range covering only the appended text.
            Text = Text + NewText;
            return this;
        }

        public TextRange Paragraphs(int Start = -1, int Length = -1)
        {
            if (Start < 0) return this;
            return new TextRange(frame, start + Start - 1, Length);
        }

        /// <summary>Pastes the clipboard: there is no clipboard between applications here, so the text stays.</summary>
        public TextRange Paste()
        {
            return this;
        }
    }

    /// <summary>A table keeping each cell's text; rows and columns are 1-based.</summary>
    public class Table
    {
        internal readonly List<List<Cell>> rows = new List<List<Cell>>();
        internal readonly List<Column> cols = new List<Column>();
        public Rows Rows;
        public Columns Columns;

        internal Table(int numRows, int numColumns)
        {
            Rows = new Rows(this);
            Columns = new Columns(this);
            for (int c = 0; c < numColumns; c++) cols.Add(new Column(this));
            for (int r = 0; r < numRows; r++) AddRow();
        }

        internal void AddRow()
        {
            List<Cell> row = new List<Cell>();
            for (int c = 0; c < cols.Count; c++) row.Add(new Cell());
            rows.Add(row);
        }

        public Cell Cell(int Row, int Column)
        {
            if (Row < 1 || Row > rows.Count || Column < 1 || Column > cols.Count)
                throw new ArgumentException("Table.Cell: the index is out of range: " + Row + "," + Column);
            return rows[Row - 1][Column - 1];
        }
    }

    public class Cell
    {
        public Shape Shape = new Shape();
    }

    public class Rows
    {
        private readonly Table t;
        internal Rows(Table table) { t = table; }
        public int Count { get { return t.rows.Count; } }
        public Row this[int index] { get { return new Row(t, t.rows[index - 1]); } }
        /// <summary>
        /// BeforeRow is ignored, so the new row is always added after the last one; PowerPoint
        /// inserts it before the row given.
        /// </summary>
        public Row Add(int BeforeRow = -1)
        {
            t.AddRow();
            return this[Count];
        }
    }

    public class Row
    {
        private readonly Table t;
        private readonly List<Cell> cells;
        internal Row(Table table, List<Cell> c) { t = table; cells = c; }
        public void Delete() { t.rows.Remove(cells); }
    }

    public class Columns
    {
        private readonly Table t;
        internal Columns(Table table) { t = table; }
        public int Count { get { return t.cols.Count; } }
        public Column this[int index] { get { return t.cols[index - 1]; } }
        /// <summary>
        /// BeforeColumn is ignored, so the new column is always added after the last one;
        /// PowerPoint inserts it before the column given.
        /// </summary>
        public Column Add(int BeforeColumn = -1)
        {
            Column c = new Column(t);
            t.cols.Add(c);
            foreach (List<Cell> row in t.rows) row.Add(new Cell());
            return c;
        }
    }

    public class Column
    {
        private readonly Table t;
        public float Width = 100f;
        internal Column(Table table) { t = table; }
        public void Delete()
        {
            int i = t.cols.IndexOf(this);
            t.cols.RemoveAt(i);
            foreach (List<Cell> row in t.rows) row.RemoveAt(i);
        }
    }
}
