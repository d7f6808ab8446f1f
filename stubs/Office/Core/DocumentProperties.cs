// Stands in for Office's shared library (office.dll, Microsoft.Office.Core): a document's custom
// document properties kept in memory, and written to / read from the stand-in's own document file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Core
{
    public enum MsoDocProperties
    {
        msoPropertyTypeNumber = 1,
        msoPropertyTypeBoolean = 2,
        msoPropertyTypeDate = 3,
        msoPropertyTypeString = 4,
        msoPropertyTypeFloat = 5
    }

    public class DocumentProperty
    {
        internal DocumentProperties Owner;

        public string Name { get; set; }

        public object Value { get; set; }

        public MsoDocProperties Type { get; set; }

        public bool LinkToContent { get { return false; } }

        public void Delete()
        {
            if (Owner != null) Owner.Props.Remove(this);
            Owner = null;
        }
    }

    /// <summary>The custom document properties (CustomDocumentProperties) of a document.</summary>
    public class DocumentProperties : IEnumerable
    {
        internal readonly List<DocumentProperty> Props = new List<DocumentProperty>();

        public int Count { get { return Props.Count; } }

        /// <summary>By name, or by 1-based index, as in Office.</summary>
        public DocumentProperty this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    DocumentProperty p = Props.FirstOrDefault(d => d.Name == (string)Index);
                    if (p == null) throw new ArgumentException("Invalid procedure call or argument: no property " + Index);
                    return p;
                }
                return Props[Convert.ToInt32(Index) - 1];
            }
        }

        public DocumentProperty Add(string Name, bool LinkToContent, object Type = null, object Value = null, object LinkSource = null)
        {
            // Office refuses a second property of the same name.
            if (Props.Any(d => d.Name == Name))
                throw new ArgumentException("A document property named " + Name + " already exists.");
            DocumentProperty p = new DocumentProperty
            {
                Owner = this, Name = Name, Value = Value,
                Type = Type == null ? MsoDocProperties.msoPropertyTypeString : (MsoDocProperties)Type
            };
            Props.Add(p);
            return p;
        }

        public IEnumerator GetEnumerator()
        {
            // A copy, so a property may be deleted while the properties are enumerated.
            return Props.ToArray().GetEnumerator();
        }

        /// <summary>
        /// The properties as &lt;CustomDocumentProperties&gt;&lt;Property Name=".." Type="msoPropertyTypeString"&gt;value&lt;/Property&gt;...
        /// for the stand-in's document file.
        /// </summary>
        public XElement ToXElement()
        {
            return new XElement("CustomDocumentProperties", Props.Select(p =>
                new XElement("Property", new XAttribute("Name", p.Name), new XAttribute("Type", p.Type),
                    Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }

        /// <summary>Reads the properties written by <see cref="ToXElement"/> (null gives none).</summary>
        public static DocumentProperties FromXElement(XElement e)
        {
            DocumentProperties props = new DocumentProperties();
            if (e == null) return props;
            foreach (XElement p in e.Elements("Property"))
            {
                MsoDocProperties type = MsoDocProperties.msoPropertyTypeString;
                if (p.Attribute("Type") != null) Enum.TryParse((string)p.Attribute("Type"), out type);
                string v = p.Value;
                object value = v;
                switch (type)
                {
                    case MsoDocProperties.msoPropertyTypeNumber: value = int.Parse(v, CultureInfo.InvariantCulture); break;
                    case MsoDocProperties.msoPropertyTypeFloat: value = double.Parse(v, CultureInfo.InvariantCulture); break;
                    case MsoDocProperties.msoPropertyTypeBoolean: value = bool.Parse(v); break;
                    case MsoDocProperties.msoPropertyTypeDate: value = DateTime.Parse(v, CultureInfo.InvariantCulture); break;
                }
                props.Add((string)p.Attribute("Name"), false, type, value);
            }
            return props;
        }
    }
}
