// Stands in for Office's shared library (office.dll, Microsoft.Office.Core): a document's custom XML
// parts kept in memory, and written to / read from the stand-in's own document file (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Core
{
    /// <summary>A custom XML part: its Id ("{GUID}") and its XML text.</summary>
    public class CustomXMLPart
    {
        internal CustomXMLParts Owner;

        public string Id { get; internal set; }

        public string XML { get; private set; }

        public bool BuiltIn { get { return false; } }

        public bool LoadXML(string bstrXML)
        {
            XDocument.Parse(bstrXML); // Office refuses text that is not well-formed XML
            XML = bstrXML;
            return true;
        }

        public void Delete()
        {
            if (Owner != null) Owner.Parts.Remove(this);
            Owner = null;
        }
    }

    /// <summary>The custom XML parts of a document, workbook or presentation.</summary>
    public class CustomXMLParts : IEnumerable
    {
        internal readonly List<CustomXMLPart> Parts = new List<CustomXMLPart>();

        public int Count { get { return Parts.Count; } }

        /// <summary>1-based, as in Office.</summary>
        public CustomXMLPart this[object Index]
        {
            get
            {
                if (Index is string) return SelectByID((string)Index);
                return Parts[Convert.ToInt32(Index) - 1];
            }
        }

        /// <summary>Adds a part holding <paramref name="XML"/>; the new part gets a new Id.</summary>
        public CustomXMLPart Add(string XML = "", object SchemaCollection = null)
        {
            CustomXMLPart part = new CustomXMLPart { Owner = this, Id = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}" };
            if (!string.IsNullOrEmpty(XML)) part.LoadXML(XML);
            Parts.Add(part);
            return part;
        }

        public CustomXMLPart SelectByID(string Id)
        {
            return Parts.FirstOrDefault(p => p.Id == Id);
        }

        public IEnumerator GetEnumerator()
        {
            // A copy, so a part may be deleted while the parts are enumerated (as Office allows).
            return Parts.ToArray().GetEnumerator();
        }

        /// <summary>
        /// The parts as &lt;CustomXMLParts&gt;&lt;Part Id="{...}"&gt;the part's XML&lt;/Part&gt;...
        /// for the stand-in's document file.
        /// </summary>
        public XElement ToXElement()
        {
            return new XElement("CustomXMLParts", Parts.Select(p =>
                new XElement("Part", new XAttribute("Id", p.Id), p.XML == null ? null : XElement.Parse(p.XML))));
        }

        /// <summary>Reads the parts written by <see cref="ToXElement"/> (null gives none).</summary>
        public static CustomXMLParts FromXElement(XElement e)
        {
            CustomXMLParts parts = new CustomXMLParts();
            if (e == null) return parts;
            foreach (XElement p in e.Elements("Part"))
            {
                XElement root = p.Elements().FirstOrDefault();
                CustomXMLPart part = parts.Add(root == null ? "" : root.ToString(SaveOptions.DisableFormatting));
                part.Id = (string)p.Attribute("Id") ?? part.Id;
            }
            return parts;
        }
    }
}
