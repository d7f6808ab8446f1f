// Stands in for Office's shared library (office.dll, Microsoft.Office.Core): the enums, the shape
// (as a chart's shapes give it), its TextFrame2 and the ribbon control size the project uses.
// Plain in-memory classes, see README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1, msoTriStateMixed = -2, msoTriStateToggle = -3 }

    public enum MsoShapeType
    {
        msoShapeTypeMixed = -2, msoAutoShape = 1, msoCallout = 2, msoChart = 3, msoComment = 4, msoFreeform = 5,
        msoGroup = 6, msoEmbeddedOLEObject = 7, msoFormControl = 8, msoLine = 9, msoLinkedOLEObject = 10,
        msoLinkedPicture = 11, msoOLEControlObject = 12, msoPicture = 13, msoPlaceholder = 14, msoTextEffect = 15,
        msoMedia = 16, msoTextBox = 17, msoTable = 19, msoCanvas = 20
    }

    public enum MsoTextOrientation
    {
        msoTextOrientationHorizontal = 1, msoTextOrientationUpward = 2, msoTextOrientationDownward = 3,
        msoTextOrientationVerticalFarEast = 4, msoTextOrientationVertical = 5
    }

    public enum MsoZOrderCmd
    {
        msoBringToFront = 0, msoSendToBack = 1, msoBringForward = 2, msoSendBackward = 3,
        msoBringInFrontOfText = 4, msoSendBehindText = 5
    }

    public enum XlChartType
    {
        xlXYScatter = -4169, xlLine = 4, xlXYScatterSmooth = 72, xlXYScatterSmoothNoMarkers = 73,
        xlXYScatterLines = 74, xlXYScatterLinesNoMarkers = 75
    }

    public enum RibbonControlSize { RibbonControlSizeRegular = 0, RibbonControlSizeLarge = 1 }

    /// <summary>
    /// The stand-in's clipboard between applications: a Copy() of the stand-in (e.g. a Word range)
    /// puts its text here, and TextRange2.Paste() inserts it. Not a member of real Office.
    /// </summary>
    public static class OfficeClipboard
    {
        public static string Text;
    }

    /// <summary>A shape's adjustment values (1-based), e.g. an arc's start and end angles.</summary>
    public class Adjustments
    {
        private readonly List<float> values;

        public Adjustments(params float[] values) { this.values = new List<float>(values); }

        public int Count { get { return values.Count; } }

        public float this[int Index]
        {
            get { return values[Index - 1]; } // a shape without that adjustment throws, as in Office
            set
            {
                while (values.Count < Index) values.Add(0f);
                values[Index - 1] = value;
            }
        }
    }

    /// <summary>A shape's text frame: the text held by the shape.</summary>
    public class TextFrame2
    {
        internal string text = "";

        public MsoTriState HasText { get { return text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }

        public TextRange2 TextRange { get { return new TextRange2(this, 0, -1, false); } }
    }

    /// <summary>Gives the lines of a range: Lines[Start, Length] (1-based; Start below 1 gives all lines).</summary>
    public class TextRange2Lines
    {
        private readonly TextRange2 range;

        internal TextRange2Lines(TextRange2 range) { this.range = range; }

        public TextRange2 this[int Start, int Length = -1]
        {
            get
            {
                if (Start < 1) return new TextRange2(range.frame, range.Offset, range.Length, true);
                List<int[]> lines = range.LineSpans();
                if (Start > lines.Count) return new TextRange2(range.frame, range.Offset + range.Length, 0, true);
                int last = Length < 1 ? lines.Count : Math.Min(lines.Count, Start + Length - 1);
                int from = lines[Start - 1][0];
                return new TextRange2(range.frame, from, lines[last - 1][0] + lines[last - 1][1] - from, true);
            }
        }
    }

    /// <summary>A range of a shape's text (a character span of its TextFrame2).</summary>
    public class TextRange2
    {
        internal readonly TextFrame2 frame;
        internal readonly int Offset;
        private readonly int length; // -1: to the end of the text
        private readonly bool lines;

        internal TextRange2(TextFrame2 frame, int offset, int length, bool lines)
        {
            this.frame = frame; Offset = offset; this.length = length; this.lines = lines;
        }

        public int Start { get { return Offset + 1; } }

        public int Length { get { return length < 0 ? frame.text.Length - Offset : length; } }

        public string Text
        {
            get { return frame.text.Substring(Offset, Length); }
            set { frame.text = frame.text.Substring(0, Offset) + (value ?? "") + frame.text.Substring(Offset + Length); }
        }

        /// <summary>The number of lines of a Lines range, else of characters.</summary>
        public int Count { get { return lines ? LineSpans().Count : Length; } }

        /// <summary>Characters[Start, Length] (1-based; Start below 1 gives the whole range).</summary>
        public TextRange2 this[int Start, int Length = -1]
        {
            get
            {
                if (Start < 1) return this;
                int from = Math.Min(Offset + Start - 1, Offset + this.Length);
                int len = Length < 0 ? Offset + this.Length - from : Math.Min(Length, Offset + this.Length - from);
                return new TextRange2(frame, from, len, false);
            }
        }

        public TextRange2Lines Lines { get { return new TextRange2Lines(this); } }

        public TextRange2 InsertAfter(string NewText = "")
        {
            int at = Offset + Length;
            frame.text = frame.text.Insert(at, NewText ?? "");
            return new TextRange2(frame, at, (NewText ?? "").Length, false);
        }

        public TextRange2 InsertBefore(string NewText = "")
        {
            frame.text = frame.text.Insert(Offset, NewText ?? "");
            return new TextRange2(frame, Offset, (NewText ?? "").Length, false);
        }

        /// <summary>Replaces the range with the text on the stand-in's clipboard (OfficeClipboard).</summary>
        public TextRange2 Paste()
        {
            string s = OfficeClipboard.Text ?? "";
            Text = s;
            return new TextRange2(frame, Offset, s.Length, false);
        }

        // Start offset and length of each line of the range; "\r\n", "\r", "\n" and "\v" end a line.
        internal List<int[]> LineSpans()
        {
            List<int[]> spans = new List<int[]>();
            string t = Text;
            int s = 0;
            for (int i = 0; i < t.Length; i++)
            {
                if (t[i] != '\r' && t[i] != '\n' && t[i] != '\v') continue;
                if (t[i] == '\r' && i + 1 < t.Length && t[i + 1] == '\n') i++;
                spans.Add(new[] { Offset + s, i + 1 - s });
                s = i + 1;
            }
            if (s < t.Length || spans.Count == 0) spans.Add(new[] { Offset + s, t.Length - s });
            return spans;
        }
    }

    /// <summary>
    /// A shape as Office's shared library gives it (e.g. a Word chart's shapes): name, type,
    /// position, size, rotation, adjustments, text and alternative text. ZOrder moves the shape
    /// within its Parent when the parent is a list of shapes.
    /// </summary>
    public class Shape
    {
        public string Name { get; set; } = "";
        public MsoShapeType Type { get; set; } = MsoShapeType.msoAutoShape;
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Rotation { get; set; }
        public string AlternativeText { get; set; } = "";
        public Adjustments Adjustments { get; set; } = new Adjustments();
        public TextFrame2 TextFrame2 { get; } = new TextFrame2();
        public object Parent { get; set; }

        public int ZOrderPosition
        {
            get { IList l = Parent as IList; return l == null ? 0 : l.IndexOf(this) + 1; }
        }

        // Selection belongs to the application; a shape alone keeps no state for it.
        public virtual void Select(object Replace = null) { }

        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            IList l = Parent as IList;
            if (l == null || !l.Contains(this)) return;
            int i = l.IndexOf(this), j = i;
            switch (ZOrderCmd)
            {
                case MsoZOrderCmd.msoBringToFront: case MsoZOrderCmd.msoBringInFrontOfText: j = l.Count - 1; break;
                case MsoZOrderCmd.msoSendToBack: case MsoZOrderCmd.msoSendBehindText: j = 0; break;
                case MsoZOrderCmd.msoBringForward: j = Math.Min(i + 1, l.Count - 1); break;
                case MsoZOrderCmd.msoSendBackward: j = Math.Max(i - 1, 0); break;
            }
            l.RemoveAt(i);
            l.Insert(j, this);
        }
    }
}
