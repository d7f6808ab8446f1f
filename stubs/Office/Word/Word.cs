// Stands in for Office's Word interop assembly (Microsoft.Office.Interop.Word): plain in-memory classes, see README.md.
// This file: the application, its documents, window and selection. Content: WordRange.cs; shapes and
// charts: WordShapes.cs; the stand-in's document file: WordFile.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>Gives Application.Application (a class can't have a member of its own name).</summary>
    public class _Application
    {
        public Application Application { get { return (Application)this; } }
    }

    public partial class Application : _Application
    {
        private Document active;

        public Application()
        {
            Documents = new Documents(this);
            Selection = new Selection(this);
        }

        public Documents Documents { get; private set; }

        public Document ActiveDocument
        {
            get
            {
                if (active == null || !Documents.List.Contains(active))
                    throw new InvalidOperationException("This command is not available because no document is open.");
                return active;
            }
            internal set { active = value; }
        }

        public Selection Selection { get; private set; }

        public string StatusBar { get; set; } = "";

        public string Caption { get; set; } = "Microsoft Word";

        public bool Visible { get; set; } = true;
    }

    public class Documents : IEnumerable
    {
        private readonly Application app;
        internal readonly List<Document> List = new List<Document>();

        internal Documents(Application app) { this.app = app; }

        public int Count { get { return List.Count; } }

        public Document this[object Index]
        {
            get
            {
                if (Index is string) return List.First(d => d.Name == (string)Index || d.FullName == (string)Index);
                return List[Convert.ToInt32(Index) - 1];
            }
        }

        /// <summary>Reads a document of the stand-in's own file format (see WordFile.cs) and makes it active.</summary>
        public Document Open(object FileName)
        {
            string path = Path.GetFullPath((string)FileName);
            Document d = WordFile.Read(app, path);
            List.Add(d);
            app.ActiveDocument = d;
            return d;
        }

        /// <summary>A new empty document (one section, one empty paragraph), not yet saved.</summary>
        public Document Add()
        {
            Document d = new Document(app, Path.Combine(Directory.GetCurrentDirectory(), "Document" + (List.Count + 1) + ".xml"));
            d.AddSection().Blocks.Add(new Paragraph(""));
            List.Add(d);
            app.ActiveDocument = d;
            return d;
        }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    public partial class Document
    {
        internal readonly List<Section> SectionList = new List<Section>();
        internal readonly List<Shape> ShapeList = new List<Shape>(); // floating shapes, each anchored in a section

        internal Document(Application app, string fullName)
        {
            Application = app;
            FullName = fullName;
            CustomDocumentProperties = new DocumentProperties();
            CustomXMLParts = new CustomXMLParts();
            ActiveWindow = new Window(app);
        }

        public Application Application { get; private set; }

        public string FullName { get; private set; }

        public string Name { get { return System.IO.Path.GetFileName(FullName); } }

        public string Path { get { return System.IO.Path.GetDirectoryName(FullName); } }

        /// <summary>A Microsoft.Office.Core.DocumentProperties.</summary>
        public object CustomDocumentProperties { get; internal set; }

        public CustomXMLParts CustomXMLParts { get; internal set; }

        public Window ActiveWindow { get; private set; }

        public Sections Sections { get { return new Sections(this); } }

        public Paragraphs Paragraphs { get { return Content.Paragraphs; } }

        public Tables Tables { get { return Content.Tables; } }

        public Bookmarks Bookmarks { get { return Content.Bookmarks; } }

        public Shapes Shapes { get { return new Shapes(ShapeList.Cast<Core.Shape>().ToList(), this); } }

        /// <summary>The whole document's text as one range.</summary>
        public Range Content { get { return new Range(this, null, null); } }

        public void Activate() { Application.ActiveDocument = this; }

        /// <summary>Writes the document to its file (the stand-in's format, see WordFile.cs).</summary>
        public void Save() { WordFile.Write(this, FullName); }

        /// <summary>The document as text: here the stand-in's own file format (see WordFile.cs), not Flat OPC.</summary>
        public string WordOpenXML { get { return WordFile.ToXml(this).ToString(); } }

        public void SaveAs(string FileName) { FullName = System.IO.Path.GetFullPath(FileName); Save(); }

        public void Close(object SaveChanges = null)
        {
            Application.Documents.List.Remove(this);
            if (Application.Documents.List.Count > 0) Application.ActiveDocument = Application.Documents.List.Last();
        }

        internal Section AddSection()
        {
            Section s = new Section(this);
            SectionList.Add(s);
            return s;
        }
    }

    public class Window
    {
        private readonly Application app;

        internal Window(Application app) { this.app = app; }

        public Pane ActivePane { get { return new Pane(app); } }

        public Selection Selection { get { return app.Selection; } }
    }

    public class Pane
    {
        private readonly Application app;

        internal Pane(Application app) { this.app = app; }

        public Selection Selection { get { return app.Selection; } }
    }

    /// <summary>
    /// What was selected last (a range, a table, a chart or a shape): plain state, nothing is shown.
    /// Copy() puts its text on the stand-in's clipboard.
    /// </summary>
    public class Selection
    {
        private readonly Application app;
        private Range range;
        internal object Selected;

        internal Selection(Application app) { this.app = app; }

        public Range Range
        {
            get
            {
                if (range == null || !app.Documents.List.Contains(range.Doc))
                    range = new Range(app.ActiveDocument, app.ActiveDocument.SectionList[0], null);
                return range;
            }
        }

        internal void Set(Range r, object selected)
        {
            range = r;
            Selected = selected;
        }

        public void Copy()
        {
            Core.Shape sh = Selected as Core.Shape;
            OfficeClipboard.Text = sh != null ? sh.TextFrame2.TextRange.Text : Range.Text;
        }
    }
}
