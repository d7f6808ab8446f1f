// Stands in for Office's Word interop assembly (Microsoft.Office.Interop.Word): plain in-memory classes, see README.md.
// This file: a document's content. A section holds blocks: paragraphs (text, possibly an equation),
// tables (cells holding paragraphs) and bookmarks (a named run of paragraphs). A Range is the content
// of the document, of a section or of one block, cell or bookmark; it reads and writes their text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>Stand-in only: what a section holds (paragraph, table, bookmark).</summary>
    public abstract class Block { internal Block() { } }

    public class Paragraph : Block
    {
        internal string Text;
        internal bool Math;     // an Office Math zone (an equation in linear text)
        internal bool BuiltUp;  // its professional layout was built (plain state)
        internal Document Doc;
        internal Section Sec;

        internal Paragraph(string text, bool math = false) { Text = text ?? ""; Math = math; }

        public Range Range { get { return new Range(Doc, Sec, this); } }
    }

    public class Section
    {
        internal readonly Document Doc;
        internal readonly List<Block> Blocks = new List<Block>();

        internal Section(Document doc) { Doc = doc; }

        public int Index { get { return Doc.SectionList.IndexOf(this) + 1; } }

        public Range Range { get { return new Range(Doc, this, null); } }
    }

    public class Sections : IEnumerable
    {
        private readonly List<Section> list;

        internal Sections(Document doc) { list = doc.SectionList; }

        internal Sections(List<Section> list) { this.list = list; }

        public int Count { get { return list.Count; } }

        public Section this[int Index] { get { return list[Index - 1]; } }

        public Section First { get { return list[0]; } }

        public Section Last { get { return list[list.Count - 1]; } }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public class Paragraphs : IEnumerable
    {
        private readonly Range owner;

        internal Paragraphs(Range owner) { this.owner = owner; }

        private List<Paragraph> List { get { return owner.Paras().ToList(); } }

        public int Count { get { return List.Count; } }

        public Paragraph this[int Index] { get { return List[Index - 1]; } }

        public Paragraph First { get { return List.First(); } }

        public Paragraph Last { get { return List.Last(); } }

        /// <summary>A new empty paragraph before the paragraph of Range, else at the end of the range's section.</summary>
        public Paragraph Add(ref object Range)
        {
            Range r = Range as Range;
            Section s = (r != null && r.Sec != null) ? r.Sec : (owner.Sec ?? owner.Doc.SectionList.Last());
            Paragraph p = new Paragraph("") { Doc = s.Doc, Sec = s };
            int at = (r != null && r.Holder is Paragraph) ? s.Blocks.IndexOf((Paragraph)r.Holder) : -1;
            if (at >= 0) s.Blocks.Insert(at, p); else s.Blocks.Add(p);
            return p;
        }

        public Paragraph Add()
        {
            object none = null;
            return Add(ref none);
        }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    /// <summary>
    /// In Word, a range is a character span with Start and End. Here it is a whole document, a
    /// whole section or a single block, cell or bookmark, so it has no character offsets and cannot
    /// begin or end inside a paragraph.
    /// </summary>
    public class Range
    {
        internal readonly Document Doc;
        internal readonly Section Sec;   // null: the whole document
        internal readonly object Holder; // null: the whole section (or document); else a Paragraph, Cell, Bookmark or Table

        internal Range(Document doc, Section sec, object holder) { Doc = doc; Sec = sec; Holder = holder; }

        public Application Application { get { return Doc.Application; } }

        public Document Document { get { return Doc; } }

        private IEnumerable<Section> SecList { get { return Sec == null ? (IEnumerable<Section>)Doc.SectionList : new[] { Sec }; } }

        private IEnumerable<Block> TopBlocks
        {
            get
            {
                if (Holder == null) return SecList.SelectMany(s => s.Blocks);
                return new[] { Holder as Block }.Where(b => b != null);
            }
        }

        internal IEnumerable<Paragraph> Paras()
        {
            Cell c = Holder as Cell;
            if (c != null) return c.Paras;
            return TopBlocks.SelectMany(BlockParas);
        }

        private static IEnumerable<Paragraph> BlockParas(Block b)
        {
            if (b is Paragraph) return new[] { (Paragraph)b };
            if (b is Bookmark) return ((Bookmark)b).Paras;
            return ((Table)b).Cells.SelectMany(row => row).SelectMany(cell => cell.Paras);
        }

        private static string BlockText(Block b)
        {
            if (b is Paragraph) return ((Paragraph)b).Text + "\r";
            if (b is Bookmark) return string.Concat(((Bookmark)b).Paras.Select(p => p.Text + "\r"));
            return string.Concat(((Table)b).Cells.Select(row => string.Concat(row.Select(cell => cell.Text + "\r\a"))));
        }

        /// <summary>
        /// As Word gives it: a paragraph ends with "\r", a table cell with the end-of-cell mark "\r\a";
        /// a bookmark's range is its text alone.
        /// </summary>
        public string Text
        {
            get
            {
                if (Holder is Cell) return ((Cell)Holder).Text + "\r\a";
                if (Holder is Bookmark) return string.Join("\r", ((Bookmark)Holder).Paras.Select(p => p.Text));
                return string.Concat(TopBlocks.Select(BlockText));
            }
            set { SetParas(Split(value).Select(t => new Paragraph(t)).ToList()); }
        }

        private static IEnumerable<string> Split(string value)
        {
            string v = value ?? "";
            // The trailing mark is dropped and the paragraph is kept. Setting a paragraph's range
            // to "abc" therefore leaves it a separate paragraph. In Word, a paragraph's range
            // includes its mark, so text without a final "\r" joins the next paragraph.
            if (v.EndsWith("\r\a")) v = v.Substring(0, v.Length - 2);
            if (v.EndsWith("\r")) v = v.Substring(0, v.Length - 1);
            return v.Split('\r');
        }

        // Replaces the range's content by the paragraphs (their text and equations), as typing over it does.
        private void SetParas(List<Paragraph> paras)
        {
            Cell c = Holder as Cell;
            Bookmark b = Holder as Bookmark;
            Paragraph p = Holder as Paragraph;
            if (c != null) { c.Paras.Clear(); c.Paras.AddRange(Own(paras, c.Table.Sec)); }
            else if (b != null) { b.Paras.Clear(); b.Paras.AddRange(Own(paras, b.Sec)); }
            else if (p != null)
            {
                List<Paragraph> own = Own(paras, p.Sec).ToList();
                p.Text = own[0].Text; p.Math = own[0].Math; p.BuiltUp = own[0].BuiltUp;
                int i = p.Sec.Blocks.IndexOf(p); // a paragraph of a cell or bookmark keeps one paragraph
                if (i >= 0) p.Sec.Blocks.InsertRange(i + 1, own.Skip(1).Cast<Block>());
            }
            else if (Holder is Table) throw new InvalidOperationException("The stand-in sets a table's text cell by cell.");
            else
            {
                // The later sections stay in the document with no blocks. In Word, replacing the
                // whole content also deletes the section breaks inside it.
                Section first = SecList.First();
                foreach (Section s in SecList) s.Blocks.Clear();
                first.Blocks.AddRange(Own(paras, first).Cast<Block>());
            }
        }

        private static IEnumerable<Paragraph> Own(List<Paragraph> paras, Section s)
        {
            foreach (Paragraph p in paras) { p.Doc = s.Doc; p.Sec = s; }
            return paras;
        }

        /// <summary>The range itself; setting it copies another range's paragraphs (text and equations) here.</summary>
        public Range FormattedText
        {
            get { return this; }
            set { SetParas(value.Paras().Select(p => new Paragraph(p.Text, p.Math) { BuiltUp = p.BuiltUp }).ToList()); }
        }

        public Tables Tables
        {
            get
            {
                if (Holder is Table) return new Tables(new List<Table> { (Table)Holder });
                // A range inside a table, whether a cell or one of a cell's paragraphs, gets an
                // empty collection here. Word's Range.Tables gives the table that such a range
                // lies in.
                if (Holder != null) return new Tables(new List<Table>());
                return new Tables(TopBlocks.OfType<Table>().ToList());
            }
        }

        public Bookmarks Bookmarks
        {
            get
            {
                if (Holder is Bookmark) return new Bookmarks(this, new List<Bookmark> { (Bookmark)Holder });
                if (Holder != null) return new Bookmarks(this, new List<Bookmark>());
                return new Bookmarks(this, TopBlocks.OfType<Bookmark>().ToList());
            }
        }

        public Paragraphs Paragraphs { get { return new Paragraphs(this); } }

        public Sections Sections { get { return new Sections(SecList.ToList()); } }

        public OMaths OMaths { get { return new OMaths(this); } }

        /// <summary>The floating shapes (charts, canvases) anchored in the range's section(s).</summary>
        public ShapeRange ShapeRange
        {
            // A paragraph or cell range gets every shape anchored anywhere in its section, because
            // anchors here are per section. In Word, shapes are anchored to paragraphs.
            get { return new ShapeRange(Doc.ShapeList.Where(s => Sec == null || s.AnchorSection == Sec).Cast<Core.Shape>().ToList(), Doc); }
        }

        public void Select() { Doc.Application.Selection.Set(this, Holder); }

        /// <summary>Puts the range's text on the stand-in's clipboard (OfficeClipboard).</summary>
        public void Copy() { OfficeClipboard.Text = Text; }

        /// <summary>Replaces the range by the text on the stand-in's clipboard.</summary>
        public void Paste() { Text = OfficeClipboard.Text ?? ""; }

        public void InsertAfter(string Text)
        {
            List<Paragraph> ps = Paras().ToList();
            if (ps.Count == 0) { this.Text = Text; return; }
            // The text goes before the last paragraph's mark, and any "\r" in it stays inside that
            // paragraph. Word inserts after the range's end, so after a whole paragraph the text
            // starts the next paragraph, and an "\r" makes a new paragraph.
            ps.Last().Text += Text;
        }
    }

    public class OMath
    {
        private readonly Paragraph p;

        internal OMath(Paragraph p) { this.p = p; }

        public Range Range { get { return p.Range; } }

        /// <summary>Builds up the professional layout: plain state here (the text stays linear).</summary>
        public void BuildUp() { p.BuiltUp = true; }

        public void Linearize() { p.BuiltUp = false; }
    }

    public class OMaths : IEnumerable
    {
        private readonly Range owner;

        internal OMaths(Range owner) { this.owner = owner; }

        private List<OMath> List { get { return owner.Paras().Where(p => p.Math).Select(p => new OMath(p)).ToList(); } }

        public int Count { get { return List.Count; } }

        public OMath this[int Index] { get { return List[Index - 1]; } }

        /// <summary>Makes the range's paragraphs equations; returns the range.</summary>
        public Range Add(Range Range)
        {
            foreach (Paragraph p in Range.Paras()) p.Math = true;
            return Range;
        }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    public class Bookmark : Block
    {
        internal readonly List<Paragraph> Paras = new List<Paragraph>();
        internal Section Sec;

        internal Bookmark(string name, Section sec) { Name = name; Sec = sec; }

        public string Name { get; private set; }

        public Range Range { get { return new Range(Sec.Doc, Sec, this); } }

        public Document Parent { get { return Sec.Doc; } }

        /// <summary>Removes the bookmark; its text stays in the document.</summary>
        public void Delete()
        {
            int i = Sec.Blocks.IndexOf(this);
            if (i < 0) return;
            Sec.Blocks.RemoveAt(i);
            Sec.Blocks.InsertRange(i, Paras.Cast<Block>());
        }
    }

    public class Bookmarks : IEnumerable
    {
        private readonly Range owner;
        private readonly List<Bookmark> list;

        internal Bookmarks(Range owner, List<Bookmark> list) { this.owner = owner; this.list = list; }

        public int Count { get { return list.Count; } }

        public bool Exists(string Name) { return list.Any(b => b.Name == Name); }

        public Bookmark this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    Bookmark b = list.FirstOrDefault(x => x.Name == (string)Index);
                    // Word reports a missing member as a COMException. Here it is an
                    // ArgumentException, so a catch for COMException will not see it.
                    if (b == null) throw new ArgumentException("The requested member of the collection does not exist: " + Index);
                    return b;
                }
                return list[Convert.ToInt32(Index) - 1];
            }
        }

        /// <summary>
        /// Adds a bookmark over the paragraph of Range, or over a new empty paragraph at the end of
        /// Range's section (or of the document). An existing bookmark of that name moves here, as in Word.
        /// </summary>
        public Bookmark Add(string Name, ref object Range)
        {
            Range r = Range as Range ?? owner;
            Bookmark old = owner.Doc.Content.Bookmarks.list.FirstOrDefault(x => x.Name == Name);
            if (old != null) old.Delete();
            Section s = r.Sec ?? owner.Doc.SectionList.Last();
            Bookmark b = new Bookmark(Name, s);
            Paragraph p = r.Holder as Paragraph;
            // For a range that is not a top-level paragraph, such as a cell, a table or a section,
            // a new empty paragraph is bookmarked at the end of the section. Word would bookmark
            // the given range itself.
            int at = p == null ? -1 : s.Blocks.IndexOf(p);
            if (at >= 0) { s.Blocks[at] = b; b.Paras.Add(p); }
            else { b.Paras.Add(new Paragraph("") { Doc = s.Doc, Sec = s }); s.Blocks.Add(b); }
            list.Add(b);
            return b;
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public class Cell
    {
        internal readonly List<Paragraph> Paras = new List<Paragraph>();
        internal readonly Table Table;

        internal Cell(Table t, string text) { Table = t; Paras.Add(new Paragraph(text) { Doc = t.Doc, Sec = t.Sec }); }

        internal string Text { get { return string.Join("\r", Paras.Select(p => p.Text)); } }

        public Range Range { get { return new Range(Table.Doc, Table.Sec, this); } }

        public int RowIndex { get { return Table.Cells.FindIndex(r => r.Contains(this)) + 1; } }

        public int ColumnIndex { get { return Table.Cells[RowIndex - 1].IndexOf(this) + 1; } }
    }

    public class Table : Block
    {
        internal readonly List<List<Cell>> Cells = new List<List<Cell>>();
        internal Document Doc;
        internal Section Sec;

        internal Table(Section sec) { Sec = sec; Doc = sec.Doc; }

        internal int ColCount { get { return Cells.Count == 0 ? 0 : Cells.Max(r => r.Count); } }

        public Application Application { get { return Doc.Application; } }

        public Rows Rows { get { return new Rows(this); } }

        public Columns Columns { get { return new Columns(this); } }

        public Cell Cell(int Row, int Column) { return Cells[Row - 1][Column - 1]; }

        public Range Range { get { return new Range(Doc, Sec, this); } }

        public void Select() { Doc.Application.Selection.Set(Range, this); }

        public void Delete() { Sec.Blocks.Remove(this); }
    }

    public class Tables : IEnumerable
    {
        private readonly List<Table> list;

        internal Tables(List<Table> list) { this.list = list; }

        public int Count { get { return list.Count; } }

        public Table this[int Index] { get { return list[Index - 1]; } }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public class Row
    {
        private readonly Table t;
        private readonly List<Cell> cells;

        internal Row(Table t, List<Cell> cells) { this.t = t; this.cells = cells; }

        public int Index { get { return t.Cells.IndexOf(cells) + 1; } }

        public Cells Cells { get { return new Cells(cells); } }

        public void Delete() { t.Cells.Remove(cells); }
    }

    public class Cells : IEnumerable
    {
        private readonly List<Cell> list;

        internal Cells(List<Cell> list) { this.list = list; }

        public int Count { get { return list.Count; } }

        public Cell this[int Index] { get { return list[Index - 1]; } }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public class Rows : IEnumerable
    {
        private readonly Table t;

        internal Rows(Table t) { this.t = t; }

        public int Count { get { return t.Cells.Count; } }

        public Row this[int Index] { get { return new Row(t, t.Cells[Index - 1]); } }

        /// <summary>A new empty row at the end, or before BeforeRow.</summary>
        public Row Add(object BeforeRow = null)
        {
            List<Cell> r = new List<Cell>();
            for (int i = 0; i < Math.Max(1, t.ColCount); i++) r.Add(new Cell(t, ""));
            Row before = BeforeRow as Row;
            if (before != null) t.Cells.Insert(before.Index - 1, r); else t.Cells.Add(r);
            return new Row(t, r);
        }

        public IEnumerator GetEnumerator() { return t.Cells.Select(r => new Row(t, r)).ToArray().GetEnumerator(); }
    }

    public class Column
    {
        private readonly Table t;

        internal Column(Table t, int index) { this.t = t; Index = index; }

        public int Index { get; private set; }

        public Cells Cells { get { return new Cells(t.Cells.Where(r => r.Count >= Index).Select(r => r[Index - 1]).ToList()); } }

        public void Delete()
        {
            foreach (List<Cell> r in t.Cells)
                if (r.Count >= Index) r.RemoveAt(Index - 1);
        }
    }

    public class Columns : IEnumerable
    {
        private readonly Table t;

        internal Columns(Table t) { this.t = t; }

        public int Count { get { return t.ColCount; } }

        public Column this[int Index] { get { return new Column(t, Index); } }

        /// <summary>A new empty column at the right.</summary>
        public Column Add(object BeforeColumn = null)
        {
            // BeforeColumn is ignored, so the column is always added at the right. Word inserts
            // the new column before BeforeColumn.
            int n = t.ColCount;
            if (t.Cells.Count == 0) t.Cells.Add(new List<Cell>());
            foreach (List<Cell> r in t.Cells)
                while (r.Count <= n) r.Add(new Cell(t, ""));
            return new Column(t, n + 1);
        }

        public IEnumerator GetEnumerator() { return Enumerable.Range(1, Count).Select(i => new Column(t, i)).ToArray().GetEnumerator(); }
    }
}
