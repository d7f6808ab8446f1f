// Stands in for Office's Excel interop assembly (Microsoft.Office.Interop.Excel): plain in-memory classes, see README.md.
// A range of cells and the list objects (tables) laid over them; the values live in the sheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        internal const int MaxRows = 1048576, MaxColumns = 16384;
        // default cell size in points, as a new Excel sheet has
        internal const float CellWidth = 48f, CellHeight = 15f;

        internal readonly Worksheet Sheet;
        internal readonly int Row1, Col1, Row2, Col2;

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
        {
            Sheet = sheet; Row1 = row1; Col1 = col1; Row2 = row2; Col2 = col2;
        }

        public Worksheet Worksheet { get { return Sheet; } }
        public Worksheet Parent { get { return Sheet; } }
        public Application Application { get { return Sheet.Application; } }
        public int Row { get { return Row1; } }
        public int Column { get { return Col1; } }
        public Range Cells { get { return this; } }

        /// <summary>
        /// Cells[row, column] (1-based, relative to this range), Cells[n] (n-th cell row by row),
        /// Range["A1"] or ["A1:C3"] (addresses), Range[cell1, cell2] (the block the two span).
        /// Setting one sets its value.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                if (RowIndex is string || RowIndex is Range)
                {
                    Range a = RowIndex is Range ? (Range)RowIndex : ParseAddress((string)RowIndex);
                    Range b = ColumnIndex is Range ? (Range)ColumnIndex : ColumnIndex is string ? ParseAddress((string)ColumnIndex) : a;
                    return new Range(Sheet, Math.Min(a.Row1, b.Row1), Math.Min(a.Col1, b.Col1), Math.Max(a.Row2, b.Row2), Math.Max(a.Col2, b.Col2));
                }
                int r = Convert.ToInt32(RowIndex), c;
                if (ColumnIndex == null || ColumnIndex == Type.Missing)
                {
                    int w = Col2 - Col1 + 1;
                    c = (r - 1) % w + 1;
                    r = (r - 1) / w + 1;
                }
                else c = ColumnIndex is string ? ColumnNumber((string)ColumnIndex) : Convert.ToInt32(ColumnIndex);
                return new Range(Sheet, Row1 + r - 1, Col1 + c - 1, Row1 + r - 1, Col1 + c - 1);
            }
            set { ((Range)this[RowIndex, ColumnIndex]).Value = value is Range ? ((Range)value).Value : value; }
        }

        /// <summary>The value of a single cell, or a 1-based [rows, columns] array for a block. Numbers are kept as double.</summary>
        public object Value
        {
            get
            {
                if (Row1 == Row2 && Col1 == Col2) return Sheet.GetCell(Row1, Col1);
                object[,] a = (object[,])Array.CreateInstance(typeof(object), new[] { Row2 - Row1 + 1, Col2 - Col1 + 1 }, new[] { 1, 1 });
                for (int r = Row1; r <= Row2; r++)
                    for (int c = Col1; c <= Col2; c++)
                        a[r - Row1 + 1, c - Col1 + 1] = Sheet.GetCell(r, c);
                return a;
            }
            set
            {
                Array arr = value as Array;
                if (arr != null && arr.Rank == 2)
                {
                    int lr = arr.GetLowerBound(0), lc = arr.GetLowerBound(1);
                    // An array smaller than the range fills only its own part and leaves the other
                    // cells as they were. Excel fills the extra cells with #N/A.
                    for (int r = 0; r < arr.GetLength(0) && Row1 + r <= Row2; r++)
                        for (int c = 0; c < arr.GetLength(1) && Col1 + c <= Col2; c++)
                            Sheet.SetCell(Row1 + r, Col1 + c, Normal(arr.GetValue(lr + r, lc + c)));
                    return;
                }
                object v = Normal(value);
                for (int r = Row1; r <= Row2; r++)
                    for (int c = Col1; c <= Col2; c++)
                        Sheet.SetCell(r, c, v);
            }
        }

        /// <summary>
        /// Here Value2 is the same as Value, so a date set through Normal comes back as its OLE
        /// Automation double from both. In Excel, Value gives a DateTime for a date cell and only
        /// Value2 gives the double.
        /// </summary>
        public object Value2 { get { return Value; } set { Value = value; } }

        public object get_Value(object RangeValueDataType = null) { return Value; }

        public void set_Value(object RangeValueDataType, object value) { Value = value; }

        /// <summary>The text the cell shows: a number in the General format of the current culture.</summary>
        public string Text
        {
            get
            {
                // Only the first cell is read, even for a block. Excel's Text gives null for a
                // block whose cells show different text. Doubles use .NET's default formatting
                // rather than Excel's General format with the column width. For example, 1/3 shows
                // "0.333333333333333" here, where Excel shows fewer digits.
                object v = Sheet.GetCell(Row1, Col1);
                if (v == null) return "";
                if (v is bool) return (bool)v ? "TRUE" : "FALSE";
                if (v is double) return ((double)v).ToString(CultureInfo.CurrentCulture);
                return v.ToString();
            }
        }

        /// <summary>
        /// Every column is always 48 points wide and every row 15 points high. Excel's Left, Top,
        /// Width and Height follow the actual column widths and row heights.
        /// </summary>
        public float Left { get { return (Col1 - 1) * CellWidth; } }
        public float Top { get { return (Row1 - 1) * CellHeight; } }
        public float Width { get { return (Col2 - Col1 + 1) * CellWidth; } }
        public float Height { get { return (Row2 - Row1 + 1) * CellHeight; } }

        public int Count { get { return (Row2 - Row1 + 1) * (Col2 - Col1 + 1); } }

        /// <summary>
        /// The address is relative, as "A1" or "B2:C3". Excel's Address with no arguments gives the
        /// absolute form, "$A$1" or "$B$2:$C$3".
        /// </summary>
        public string Address { get { return ColumnName(Col1) + Row1 + (Count > 1 ? ":" + ColumnName(Col2) + Row2 : ""); } }

        public Range get_Resize(object RowSize = null, object ColumnSize = null)
        {
            int rows = RowSize == null || RowSize == Type.Missing ? Row2 - Row1 + 1 : Convert.ToInt32(RowSize);
            int cols = ColumnSize == null || ColumnSize == Type.Missing ? Col2 - Col1 + 1 : Convert.ToInt32(ColumnSize);
            return new Range(Sheet, Row1, Col1, Row1 + rows - 1, Col1 + cols - 1);
        }

        /// <summary>
        /// Clear removes only values here, like ClearContents. In Excel, Clear also removes
        /// formats.
        /// </summary>
        public object Clear() { return ClearContents(); }

        public object ClearContents()
        {
            List<long> keys = new List<long>(Sheet.cells.Keys);
            foreach (long k in keys)
            {
                int r = (int)(k >> 20), c = (int)(k & 0xFFFFF);
                if (r >= Row1 && r <= Row2 && c >= Col1 && c <= Col2) Sheet.cells.Remove(k);
            }
            return true;
        }

        public object Select()
        {
            Sheet.Activate();
            Sheet.Application.Selection = this;
            return true;
        }

        internal static object Normal(object v)
        {
            // Strings are stored exactly as given. Excel parses a string set through Value the way
            // it parses typed input, so "12" becomes the number 12 there but stays text here.
            if (v == null || v is string || v is bool) return v;
            if (v is DateTime) return ((DateTime)v).ToOADate();
            try { return Convert.ToDouble(v, CultureInfo.InvariantCulture); } catch { return v.ToString(); }
        }

        internal Range ParseAddress(string address)
        {
            string[] p = address.Replace("$", "").Split(':');
            int r1, c1, r2, c2;
            Cell(p[0], out r1, out c1);
            if (p.Length > 1) Cell(p[1], out r2, out c2); else { r2 = r1; c2 = c1; }
            return new Range(Sheet, Row1 + r1 - 1, Col1 + c1 - 1, Row1 + r2 - 1, Col1 + c2 - 1);
        }

        private static void Cell(string a, out int row, out int col)
        {
            int i = 0;
            while (i < a.Length && char.IsLetter(a[i])) i++;
            if (i == 0 || i == a.Length) throw new COMException("Bad address: " + a);
            col = ColumnNumber(a.Substring(0, i));
            row = int.Parse(a.Substring(i), CultureInfo.InvariantCulture);
        }

        internal static int ColumnNumber(string letters)
        {
            int n = 0;
            foreach (char ch in letters.ToUpperInvariant()) n = n * 26 + (ch - 'A' + 1);
            return n;
        }

        internal static string ColumnName(int col)
        {
            string s = "";
            for (; col > 0; col = (col - 1) / 26) s = (char)('A' + (col - 1) % 26) + s;
            return s;
        }
    }

    /// <summary>
    /// A table on the sheet: an optional header row, then body rows, over a block of columns. The
    /// cells stay in the sheet; adding or deleting rows and columns moves the cells as Excel does.
    /// </summary>
    public class ListObject
    {
        internal int TopRow, LeftCol, BodyRows, Cols;
        private bool showHeaders = true;

        internal ListObject(Worksheet sheet, string name, int topRow, int leftCol, int bodyRows, int cols, bool headers)
        {
            Parent = sheet; Name = name; TopRow = topRow; LeftCol = leftCol;
            BodyRows = Math.Max(bodyRows, 1); Cols = Math.Max(cols, 1); showHeaders = headers;
            ListRows = new ListRows(this);
            ListColumns = new ListColumns(this);
        }

        public string Name { get; set; }
        public Worksheet Parent { get; private set; }
        public Application Application { get { return Parent.Application; } }
        public ListRows ListRows { get; private set; }
        public ListColumns ListColumns { get; private set; }

        internal int BodyTop { get { return TopRow + (showHeaders ? 1 : 0); } }

        /// <summary>Hiding the header row leaves the body where it is.</summary>
        public bool ShowHeaders
        {
            get { return showHeaders; }
            set
            {
                if (value == showHeaders) return;
                TopRow += value ? -1 : 1;
                showHeaders = value;
            }
        }

        public Range Range { get { return new Range(Parent, TopRow, LeftCol, BodyTop + BodyRows - 1, LeftCol + Cols - 1); } }
        public Range DataBodyRange { get { return new Range(Parent, BodyTop, LeftCol, BodyTop + BodyRows - 1, LeftCol + Cols - 1); } }
        public Range HeaderRowRange { get { return showHeaders ? new Range(Parent, TopRow, LeftCol, TopRow, LeftCol + Cols - 1) : null; } }

        /// <summary>The table takes the given block: its first row the header (when shown), the rest the body.</summary>
        public void Resize(Range Range)
        {
            TopRow = Range.Row1;
            LeftCol = Range.Col1;
            Cols = Range.Col2 - Range.Col1 + 1;
            BodyRows = Math.Max(Range.Row2 - Range.Row1 + 1 - (showHeaders ? 1 : 0), 1);
        }

        internal string UniqueHeader()
        {
            int n = Cols + 1;
            List<string> names = new List<string>();
            for (int c = 1; c <= Cols; c++) names.Add(ListColumns[c].Name);
            while (names.Contains("Column" + n)) n++;
            return "Column" + n;
        }
    }

    public class ListObjects : IEnumerable
    {
        internal readonly List<ListObject> List = new List<ListObject>();
        private readonly Worksheet sheet;

        internal ListObjects(Worksheet sheet) { this.sheet = sheet; }

        public int Count { get { return List.Count; } }

        public ListObject this[object Index]
        {
            get
            {
                if (Index is string) return List.Find(l => l.Name == (string)Index) ?? throw new COMException("No table " + Index);
                return List[Convert.ToInt32(Index) - 1];
            }
        }

        /// <summary>A new table over Source (a range), or over the selected range when Source is missing.</summary>
        public ListObject Add(XlListObjectSourceType SourceType = XlListObjectSourceType.xlSrcRange, object Source = null,
                              object LinkSource = null, XlYesNoGuess XlListObjectHasHeaders = XlYesNoGuess.xlGuess, object Destination = null)
        {
            Range r = Source as Range ?? sheet.Application.Selection as Range;
            if (r == null || r.Sheet != sheet) r = new Range(sheet, 1, 1, 1, 1);
            // The Table-n name is checked only against this sheet's tables, while Excel keeps
            // table names unique across the whole workbook.
            int n = List.Count + 1;
            while (List.Exists(l => l.Name == "Table" + n)) n++;
            // XlListObjectHasHeaders, LinkSource and Destination are ignored, and the first row of
            // the block is always taken as the header. Excel honours the headers argument and
            // guesses under xlGuess.
            ListObject lo = new ListObject(sheet, "Table" + n, r.Row1, r.Col1, r.Row2 - r.Row1, r.Col2 - r.Col1 + 1, true);
            for (int c = 1; c <= lo.Cols; c++)
                if (sheet.GetCell(lo.TopRow, lo.LeftCol + c - 1) == null) sheet.SetCell(lo.TopRow, lo.LeftCol + c - 1, "Column" + c);
            List.Add(lo);
            return lo;
        }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    public class ListRow
    {
        private readonly ListObject table;
        internal ListRow(ListObject table, int index) { this.table = table; Index = index; }

        public int Index { get; private set; }
        public Range Range { get { return table.DataBodyRange.Cells[Index, 1].get_Resize(1, table.Cols); } }

        /// <summary>Removes the row; the cells below move up. The last row left is only cleared.</summary>
        public void Delete()
        {
            if (table.BodyRows == 1) { Range.ClearContents(); return; }
            table.Parent.ShiftRows(table.BodyTop + Index - 1, table.LeftCol, table.LeftCol + table.Cols - 1, -1);
            table.BodyRows--;
        }
    }

    public class ListRows : IEnumerable
    {
        private readonly ListObject table;
        internal ListRows(ListObject table) { this.table = table; }

        public int Count { get { return table.BodyRows; } }

        public ListRow this[int Index]
        {
            get
            {
                if (Index < 1 || Index > table.BodyRows) throw new COMException("No row " + Index);
                return new ListRow(table, Index);
            }
        }

        /// <summary>Inserts an empty row at Position (default: at the end); the cells below move down.</summary>
        public ListRow Add(object Position = null, object AlwaysInsert = null)
        {
            int at = Position == null || Position == Type.Missing ? table.BodyRows + 1 : Convert.ToInt32(Position);
            // AlwaysInsert is ignored and the cells below always move down. In Excel, AlwaysInsert
            // set to false moves them only when the row under the table holds data.
            table.Parent.ShiftRows(table.BodyTop + at - 1, table.LeftCol, table.LeftCol + table.Cols - 1, 1);
            table.BodyRows++;
            return new ListRow(table, at);
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 1; i <= table.BodyRows; i++) yield return new ListRow(table, i);
        }
    }

    public class ListColumn
    {
        private readonly ListObject table;
        internal ListColumn(ListObject table, int index) { this.table = table; Index = index; }

        public int Index { get; private set; }

        /// <summary>The header cell's text.</summary>
        public string Name
        {
            // While the header row is hidden, this gives "Column" plus the index. Excel keeps each
            // column's own name even when its headers are hidden.
            get { object v = table.Parent.GetCell(table.TopRow, table.LeftCol + Index - 1); return table.ShowHeaders && v != null ? Convert.ToString(v, CultureInfo.CurrentCulture) : "Column" + Index; }
            // While headers are hidden, setting the name does nothing here, whereas Excel still
            // renames the column.
            set { if (table.ShowHeaders) table.Parent.SetCell(table.TopRow, table.LeftCol + Index - 1, value); }
        }

        public Range Range { get { return new Range(table.Parent, table.TopRow, table.LeftCol + Index - 1, table.BodyTop + table.BodyRows - 1, table.LeftCol + Index - 1); } }
        public Range DataBodyRange { get { return new Range(table.Parent, table.BodyTop, table.LeftCol + Index - 1, table.BodyTop + table.BodyRows - 1, table.LeftCol + Index - 1); } }

        /// <summary>Removes the column; the cells to its right move left.</summary>
        public void Delete()
        {
            if (table.Cols == 1) { Range.ClearContents(); return; }
            table.Parent.ShiftColumns(table.LeftCol + Index - 1, table.TopRow, table.BodyTop + table.BodyRows - 1, -1);
            table.Cols--;
        }
    }

    public class ListColumns : IEnumerable
    {
        private readonly ListObject table;
        internal ListColumns(ListObject table) { this.table = table; }

        public int Count { get { return table.Cols; } }

        public ListColumn this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    for (int c = 1; c <= table.Cols; c++)
                        if (new ListColumn(table, c).Name == (string)Index) return new ListColumn(table, c);
                    throw new COMException("No column " + Index);
                }
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > table.Cols) throw new COMException("No column " + Index);
                return new ListColumn(table, i);
            }
        }

        /// <summary>Inserts an empty column at Position (default: at the right end) with a new header; the cells to the right move right.</summary>
        public ListColumn Add(object Position = null)
        {
            int at = Position == null || Position == Type.Missing ? table.Cols + 1 : Convert.ToInt32(Position);
            string header = table.UniqueHeader();
            table.Parent.ShiftColumns(table.LeftCol + at - 1, table.TopRow, table.BodyTop + table.BodyRows - 1, 1);
            table.Cols++;
            ListColumn col = new ListColumn(table, at);
            col.Name = header;
            return col;
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 1; i <= table.Cols; i++) yield return new ListColumn(table, i);
        }
    }
}
