// Stands in for Office's PowerPoint interop assembly (Microsoft.Office.Interop.PowerPoint): plain in-memory classes, see README.md.
// Application, presentations, slides, selection and the animation time line; shapes in Shapes.cs,
// charts in Chart.cs, the presentation file (the stand-in's own XML format) in PresentationFile.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using Core = Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial class Application
    {
        public Presentations Presentations;
        public DocumentWindow ActiveWindow = new DocumentWindow();
        /// <summary>Window caption; the add-in writes its progress here.</summary>
        public string Caption = "PowerPoint";
        public Presentation ActivePresentation { get; internal set; }

        public Application()
        {
            Presentations = new Presentations(this);
        }
    }

    public class Presentations
    {
        private readonly Application app;
        private readonly List<Presentation> list = new List<Presentation>();
        internal Presentations(Application a) { app = a; }

        /// <summary>Reads a presentation file of the stand-in's XML format and makes it the active one.</summary>
        public Presentation Open(string FileName)
        {
            Presentation p = PresentationFile.Read(app, System.IO.Path.GetFullPath(FileName));
            list.Add(p);
            app.ActivePresentation = p;
            return p;
        }
    }

    public class Presentation
    {
        public Application Application { get; internal set; }
        public Slides Slides;
        /// <summary>Directory of the file, without a trailing separator (as PowerPoint gives it).</summary>
        public string Path { get; internal set; }
        public string Name { get; internal set; }
        public string FullName { get { return System.IO.Path.Combine(Path, Name); } }
        public object CustomDocumentProperties = new Core.DocumentProperties();
        public Core.CustomXMLParts CustomXMLParts = new Core.CustomXMLParts();

        internal Presentation(Application application)
        {
            Application = application;
            Slides = new Slides(this);
        }

        /// <summary>Writes the presentation back to its file.</summary>
        public void Save()
        {
            PresentationFile.Write(this, FullName);
        }

        /// <summary>Writes a copy to another file; the presentation keeps its own file.</summary>
        public void SaveCopyAs(string FileName)
        {
            PresentationFile.Write(this, FileName);
        }
    }

    public class Slides : IEnumerable
    {
        internal readonly List<Slide> list = new List<Slide>();
        private readonly Presentation parent;
        internal Slides(Presentation p) { parent = p; }

        public int Count { get { return list.Count; } }

        /// <summary>A slide by 1-based index or by name; an unknown one throws as COM does.</summary>
        public Slide this[object index]
        {
            get
            {
                if (index is string)
                {
                    foreach (Slide s in list)
                        if (s.Name == (string)index) return s;
                    throw new ArgumentException("Slides (unknown member): item " + index + " not found.");
                }
                int i = Convert.ToInt32(index);
                if (i < 1 || i > list.Count)
                    throw new ArgumentException("Slides.Item: integer out of range: " + i);
                return list[i - 1];
            }
        }

        internal Slide Add(string name)
        {
            Slide s = new Slide(parent, name);
            list.Add(s);
            return s;
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Slide
    {
        public Presentation Parent { get; private set; }
        public Shapes Shapes;
        public TimeLine TimeLine = new TimeLine();
        private string name;

        internal Slide(Presentation p, string n)
        {
            Parent = p;
            name = n;
            Shapes = new Shapes();
        }

        /// <summary>Slide names are unique within a presentation, as in PowerPoint.</summary>
        public string Name
        {
            get { return name; }
            set
            {
                foreach (Slide s in Parent.Slides)
                    if (s != this && s.Name == value)
                        throw new ArgumentException("Slide name already in use: " + value);
                name = value;
            }
        }

        public int SlideIndex { get { return Parent.Slides.list.IndexOf(this) + 1; } }

        /// <summary>Makes this slide the selection of the active window (plain state).</summary>
        public void Select()
        {
            Parent.Application.ActiveWindow.Selection.SlideRange = this;
        }
    }

    public class DocumentWindow
    {
        public Selection Selection = new Selection();
    }

    public class Selection
    {
        /// <summary>The selected slide; null when none is (then SlideRange.SlideIndex throws, as in PowerPoint).</summary>
        public Slide SlideRange;
    }

    public class TimeLine
    {
        public Sequence MainSequence = new Sequence();
    }

    public class Sequence : IEnumerable
    {
        internal readonly List<Effect> list = new List<Effect>();
        public int Count { get { return list.Count; } }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Effect
    {
        public Shape Shape { get; private set; }
        public string DisplayName { get; private set; }
        public AnimationBehaviors Behaviors = new AnimationBehaviors();

        internal Effect(Shape shape, string displayName)
        {
            Shape = shape;
            DisplayName = displayName;
        }
    }

    public class AnimationBehaviors : IEnumerable
    {
        internal readonly List<AnimationBehavior> list = new List<AnimationBehavior>();
        public int Count { get { return list.Count; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class AnimationBehavior
    {
        public MotionEffect MotionEffect = new MotionEffect();
    }

    /// <summary>Keeps the motion path (VML path text such as "M 0 0 L 0.1 0.05 Z").</summary>
    public class MotionEffect
    {
        public string Path = "";
    }
}
