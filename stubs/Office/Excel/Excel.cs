// Stands in for Office's Excel interop assembly (Microsoft.Office.Interop.Excel): plain in-memory classes, see README.md.
// The application, its workbooks and sheets. A workbook is read from and saved to the stand-in's own
// XML file (ExcelFile.cs). Activation, selection, screen updating and the status bar keep plain state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Core = Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlCalculation { xlCalculationAutomatic = -4105, xlCalculationManual = -4135, xlCalculationSemiautomatic = 2 }

    public enum XlListObjectSourceType { xlSrcExternal = 0, xlSrcRange = 1, xlSrcXml = 2, xlSrcQuery = 3, xlSrcModel = 4 }

    public enum XlYesNoGuess { xlGuess = 0, xlYes = 1, xlNo = 2 }

    public partial class Application
    {
        public Application() { Workbooks = new Workbooks(this); }

        public Workbooks Workbooks { get; private set; }

        internal Workbook active;

        public Workbook ActiveWorkbook { get { return active; } }

        public Worksheet ActiveSheet { get { return active == null ? null : active.ActiveSheet; } }

        /// <summary>What Select() chose last (a range, shape or chart); nothing is drawn.</summary>
        public object Selection { get; internal set; }

        public object StatusBar { get; set; } = false;
        public string Caption { get; set; } = "Microsoft Excel";
        public bool ScreenUpdating { get; set; } = true;
        public XlCalculation Calculation { get; set; } = XlCalculation.xlCalculationAutomatic;
        public bool DisplayStatusBar { get; set; } = true;
        public bool EnableEvents { get; set; } = true;
        public bool Visible { get; set; }

        /// <summary>True once Quit() was called.</summary>
        public bool HasQuit { get; private set; }

        public void Quit() { HasQuit = true; }
    }

    public class Workbooks : IEnumerable
    {
        private readonly Application app;
        internal readonly List<Workbook> List = new List<Workbook>();

        internal Workbooks(Application app) { this.app = app; }

        public Application Application { get { return app; } }

        public int Count { get { return List.Count; } }

        public Workbook this[object Index]
        {
            get
            {
                if (Index is string) return List.Find(b => string.Equals(b.Name, (string)Index, StringComparison.OrdinalIgnoreCase)) ?? throw new COMException("Workbook not found: " + Index);
                return List[Convert.ToInt32(Index) - 1];
            }
        }

        /// <summary>Reads the workbook from the stand-in's XML file and makes it active.</summary>
        public Workbook Open(string Filename)
        {
            Workbook wb = ExcelFile.Read(app, Path.GetFullPath(Filename));
            List.Add(wb);
            wb.Activate();
            return wb;
        }

        /// <summary>A new workbook with one empty sheet, made active.</summary>
        public Workbook Add(object Template = null)
        {
            Workbook wb = new Workbook(app, "Book" + (List.Count + 1), "");
            wb.Worksheets.Add();
            List.Add(wb);
            wb.Activate();
            return wb;
        }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    public class Workbook
    {
        internal Workbook(Application app, string name, string path)
        {
            Application = app;
            Name = name;
            Path = path;
            Worksheets = new Sheets(this);
        }

        /// <summary>A workbook of its own Application with one empty sheet, as a chart's data workbook.</summary>
        internal static Workbook CreateEmbedded()
        {
            Workbook wb = new Workbook(new Application(), "Chart in Microsoft Office", "");
            wb.Worksheets.Add();
            wb.Application.Workbooks.List.Add(wb);
            wb.Application.active = wb;
            return wb;
        }

        public Application Application { get; private set; }
        public string Name { get; private set; }
        public string Path { get; private set; }
        public string FullName { get { return Path == "" ? Name : System.IO.Path.Combine(Path, Name); } }
        public Sheets Worksheets { get; private set; }
        public Sheets Sheets { get { return Worksheets; } }
        public Worksheet ActiveSheet { get; internal set; }
        public object CustomDocumentProperties { get; internal set; } = new Core.DocumentProperties();
        public Core.CustomXMLParts CustomXMLParts { get; internal set; } = new Core.CustomXMLParts();
        public bool Saved { get; set; }

        public void Activate() { Application.active = this; }

        /// <summary>Writes the workbook to its file (FullName) in the stand-in's XML format.</summary>
        public void Save()
        {
            if (Path == "") throw new COMException("Workbook " + Name + " has no file.");
            ExcelFile.Write(this, FullName);
            Saved = true;
        }

        /// <summary>Writes the workbook to another file; the workbook keeps its own name and file.</summary>
        public void SaveCopyAs(string Filename) { ExcelFile.Write(this, System.IO.Path.GetFullPath(Filename)); }

        public void SaveAs(string Filename)
        {
            string full = System.IO.Path.GetFullPath(Filename);
            Name = System.IO.Path.GetFileName(full);
            Path = System.IO.Path.GetDirectoryName(full);
            Save();
        }

        public void Close(object SaveChanges = null, object Filename = null)
        {
            if (SaveChanges is bool && (bool)SaveChanges) Save();
            Application.Workbooks.List.Remove(this);
            if (Application.active == this)
                Application.active = Application.Workbooks.List.Count > 0 ? Application.Workbooks.List[0] : null;
        }
    }

    /// <summary>The workbook's worksheets, 1-based by position, or by name.</summary>
    public class Sheets : IEnumerable
    {
        internal readonly List<Worksheet> List = new List<Worksheet>();
        private readonly Workbook book;

        internal Sheets(Workbook book) { this.book = book; }

        public int Count { get { return List.Count; } }

        public Worksheet this[object Index]
        {
            get
            {
                if (Index is string)
                    return List.Find(s => string.Equals(s.Name, (string)Index, StringComparison.OrdinalIgnoreCase)) ?? throw new COMException("Invalid index: " + Index);
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > List.Count) throw new COMException("Invalid index: " + Index);
                return List[i - 1];
            }
        }

        /// <summary>A new sheet "SheetN" before the active sheet (or before/after the given one); it becomes active.</summary>
        public Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            int n = List.Count + 1;
            while (List.Exists(s => s.Name == "Sheet" + n)) n++;
            Worksheet ws = new Worksheet(book, "Sheet" + n);
            int at = List.Count;
            if (Before is Worksheet) at = List.IndexOf((Worksheet)Before);
            else if (After is Worksheet) at = List.IndexOf((Worksheet)After) + 1;
            else if (book.ActiveSheet != null) at = List.IndexOf(book.ActiveSheet);
            List.Insert(Math.Max(at, 0), ws);
            book.ActiveSheet = ws;
            return ws;
        }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    /// <summary>The interface the interop casts a sheet to for Select, Paste and Range.</summary>
    public interface _Worksheet
    {
        Range Range { get; }
        object Select(object Replace = null);
        void Paste(object Destination = null, object Link = null);
    }

    public class Worksheet : _Worksheet
    {
        private string name;
        // cell values by (row, column); a value is a double, string or bool
        internal readonly Dictionary<long, object> cells = new Dictionary<long, object>();

        internal Worksheet(Workbook book, string name)
        {
            Parent = book;
            this.name = name;
            Shapes = new Shapes(this);
            ListObjects = new ListObjects(this);
        }

        public Workbook Parent { get; private set; }
        public Application Application { get { return Parent.Application; } }

        /// <summary>The sheet name; Excel refuses an empty one, one over 31 characters or one already used.</summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (string.IsNullOrEmpty(value) || value.Length > 31 || value.IndexOfAny("[]:*?/\\".ToCharArray()) >= 0
                    || Parent.Worksheets.List.Exists(s => s != this && string.Equals(s.Name, value, StringComparison.OrdinalIgnoreCase)))
                    throw new COMException("That name is already taken or not valid: " + value);
                name = value;
            }
        }

        public int Index { get { return Parent.Worksheets.List.IndexOf(this) + 1; } }

        public Shapes Shapes { get; private set; }
        public ListObjects ListObjects { get; private set; }

        /// <summary>All cells of the sheet; Cells[row, column] gives one.</summary>
        public Range Cells { get { return new Range(this, 1, 1, Range.MaxRows, Range.MaxColumns); } }

        /// <summary>Range["A1"], Range["A1:C3"], Range[cell1, cell2].</summary>
        public Range Range { get { return Cells; } }

        public Range get_Range(object Cell1, object Cell2 = null) { return Cells[Cell1, Cell2]; }

        /// <summary>The block from A1... to the last row and column that hold a value (A1 when empty).</summary>
        public Range UsedRange
        {
            get
            {
                if (cells.Count == 0) return new Range(this, 1, 1, 1, 1);
                int r1 = int.MaxValue, c1 = int.MaxValue, r2 = 0, c2 = 0;
                foreach (long k in cells.Keys)
                {
                    int r = (int)(k >> 20), c = (int)(k & 0xFFFFF);
                    r1 = Math.Min(r1, r); c1 = Math.Min(c1, c); r2 = Math.Max(r2, r); c2 = Math.Max(c2, c);
                }
                return new Range(this, r1, c1, r2, c2);
            }
        }

        public void Activate()
        {
            Parent.ActiveSheet = this;
            Parent.Activate();
        }

        public object Select(object Replace = null)
        {
            Activate();
            return true;
        }

        /// <summary>Pasting from the clipboard between applications: the stand-in has nothing to paste.</summary>
        public void Paste(object Destination = null, object Link = null) { }

        internal static long Key(int row, int col) { return ((long)row << 20) | (uint)col; }

        internal object GetCell(int row, int col)
        {
            object v;
            return cells.TryGetValue(Key(row, col), out v) ? v : null;
        }

        internal void SetCell(int row, int col, object value)
        {
            if (value == null || (value is string && (string)value == "")) cells.Remove(Key(row, col));
            else cells[Key(row, col)] = value;
        }

        /// <summary>Moves the cells of columns col1..col2 from row fromRow down by delta rows (up when negative), as inserting or deleting table rows does.</summary>
        internal void ShiftRows(int fromRow, int col1, int col2, int delta)
        {
            List<KeyValuePair<long, object>> moved = new List<KeyValuePair<long, object>>();
            foreach (KeyValuePair<long, object> kv in new List<KeyValuePair<long, object>>(cells))
            {
                int r = (int)(kv.Key >> 20), c = (int)(kv.Key & 0xFFFFF);
                if (r >= fromRow && c >= col1 && c <= col2)
                {
                    cells.Remove(kv.Key);
                    if (r + delta >= fromRow || delta > 0) moved.Add(new KeyValuePair<long, object>(Key(r + delta, c), kv.Value));
                }
            }
            foreach (KeyValuePair<long, object> kv in moved) cells[kv.Key] = kv.Value;
        }

        /// <summary>Moves the cells of rows row1..row2 from column fromCol right by delta columns (left when negative).</summary>
        internal void ShiftColumns(int fromCol, int row1, int row2, int delta)
        {
            List<KeyValuePair<long, object>> moved = new List<KeyValuePair<long, object>>();
            foreach (KeyValuePair<long, object> kv in new List<KeyValuePair<long, object>>(cells))
            {
                int r = (int)(kv.Key >> 20), c = (int)(kv.Key & 0xFFFFF);
                if (c >= fromCol && r >= row1 && r <= row2)
                {
                    cells.Remove(kv.Key);
                    if (c + delta >= fromCol || delta > 0) moved.Add(new KeyValuePair<long, object>(Key(r, c + delta), kv.Value));
                }
            }
            foreach (KeyValuePair<long, object> kv in moved) cells[kv.Key] = kv.Value;
        }
    }
}
