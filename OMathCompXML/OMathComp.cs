/*
 * Turns the equations in an Office package, or in a given XML or MathML string, into an XML tree
 * rooted at XMLOMaths whose Parameters element lists each distinct name once. The package methods
 * open the file as a zip in update mode, copy each matching part to a work folder, run an XSLT
 * held in ResourceOMath over it and reload the result into OutXML. BuildXML then splits each m_t
 * text into f elements of Type 20, names the accent, subscript and array templates, and registers
 * every name through AddParam, which reads the shared xmlRoot and creates Para nodes in OutXML, so
 * both must point at the same output first. The result is saved as an AdoMath.xml file and, for
 * PowerPoint, Excel and Word, also written into the custom XML item whose ID is stored under the
 * custom property partName. Fields such as SeqPar, tokens, strXML, partKey and itemName carry
 * state between these steps.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Xml.Xsl;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;

namespace OMathCompXML
{
    /// <summary>
    /// COM-visible with an AutoDual interface, so a COM client such as the calling VBA can create
    /// it, set the public fields below and call the public methods; private members stay out of
    /// that interface.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class OMathComp
    {

        // global flags from calling VBA

        /// <summary> 
        /// Word VBA set property sectionname, called reassembles target 
        /// </summary> 
        public string sectionName = "";
        /// <summary>
        /// When true, the file holding the raw XSLT output (the ...In.xml or ...Document.xml file)
        /// is deleted once it is loaded into OutXML. CompileVisio deletes its file whatever this
        /// flag holds, and CompileMathML keeps its AdoMathML.xml file.
        /// </summary>
        public bool RemoveTemp = true;
        /// <summary>
        /// When true, CompactXML joins adjacent number pieces before BuildXML splits the text;
        /// CompileMathML does not read this flag.
        /// </summary>
        public bool Condense = false;
        /// <summary>
        /// Put between base text and subscript text when a Type 17 or 18 template is named, so base
        /// "x" and subscript "1" give the parameter name "x_1" with the default value.
        /// </summary>
        public string SubPrefix = "_";
        /// <summary>
        /// Copied into the Format attribute of every Para that AddParam creates.
        /// </summary>
        public string DefaultFormat = "G4";
        /// <summary>
        /// Recreated by each Compile method and loaded with a stylesheet from ResourceOMath before
        /// each Transform call.
        /// </summary>
        private System.Xml.Xsl.XslCompiledTransform transform;
        /// <summary>
        /// Parameters element found by the most recent AddParam call; new Para nodes are appended
        /// to it.
        /// </summary>
        XmlNode xmlPar;
        /// <summary>
        /// XMLOMaths root of the current output. AddParam searches from it, and TrimSection and
        /// TrimBookmark move it to the w:body of the input, so each Compile method sets it again
        /// from OutXML after the transform and before BuildXML.
        /// </summary>
        XmlNode xmlRoot;
        /// <summary>
        /// Part or string being converted; TrimSection and TrimBookmark cut it down in place before
        /// the transform.
        /// </summary>
        XmlDocument InXML;
        /// <summary>
        /// Converted tree. AddParam creates its Para nodes with OutXML as owner document, so OutXML
        /// must be the document that BuildXML or BuildMathML is working on.
        /// </summary>
        public XmlDocument OutXML;
        /// <summary>
        /// Writer settings for the intermediate transform file, recreated in each Compile method.
        /// </summary>
        private XmlWriterSettings settings = new XmlWriterSettings();
        /// <summary>
        /// Shared buffer filled by SplitUnicode and SplitUnicodeW and read by BuildXML right after
        /// each call. Their working arrays also hold 128 entries, so a text run whose pieces,
        /// counting the appended sentinel, exceed 128 throws an IndexOutOfRangeException out of
        /// BuildXML.
        /// </summary>
        private string[] tokens = new string[128];
        /// <summary>
        /// Seq number of the last Para created; BuildXML resets it to 0 and AddParam increments it
        /// once per new name, so names get 1, 2, 3 in order of first appearance.
        /// </summary>
        public int SeqPar = 0;
        /// <summary>
        /// Custom document property to look up, set by CompilePPT, CompileExcel and CompileWord
        /// before GetCustomPartID reads it, e.g. "CustomPartID_Slide3".
        /// </summary>
        public string partName;
        /// <summary>
        /// Text value of that property, which GetCustomPartName matches against the itemID of a
        /// datastoreItem.
        /// </summary>
        public string partKey;
        /// <summary>
        /// Full entry name of the itemProps part whose itemID matched, e.g.
        /// "customXml/itemProps1.xml"; dropping "Props" from it gives the item that is overwritten.
        /// </summary>
        public string itemName;
        /// <summary>
        /// OuterXml of the last output saved, which is what gets written into the custom item; it
        /// keeps its earlier value when no part was converted during the call.
        /// </summary>
        public string strXML = "Empty";
        /// <summary>
        /// Determine PPT presentation [Visio drawing/ Excel worksheet] 
        /// From user choice of [Slide/ vsd shape/ Sheet],
        /// extracted PresentationXML is converted into AdoMathXML,
        /// then temp AdoMath.xml
        /// </summary>
        public void CompilePPT(string pathFilePPT, string extractPath, int Sec)
        {
            // An empty sectionName gives a name from the slide number, e.g. Sec 3 gives
            // "CustomPartID_Slide3"; sectionName "Intro" gives "CustomPartID_Intro" whatever Sec
            // is. It must be set before GetCustomPartID runs below.
            if (sectionName == "") partName = "CustomPartID_Slide" + Sec.ToString(); else partName = "CustomPartID_" + sectionName;
            // Fresh documents per call, so the output holds nothing from a previous call.
            InXML = new XmlDocument();
            OutXML = new XmlDocument();
            // The true argument enables XSLT debugging; the stylesheet itself is loaded again for
            // each slide inside the loop.
            transform = new XslCompiledTransform(true);
            settings = new XmlWriterSettings();
            if (!Directory.Exists(extractPath))
            {
                Directory.CreateDirectory(extractPath);
            }
            // FileMode.Open throws if the package does not exist; Update mode is needed because
            // the custom XML item is rewritten inside this same archive before it closes.
            using (FileStream zipToOpen = new FileStream(pathFilePPT, FileMode.Open))
            {
                using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(zipToOpen, System.IO.Compression.ZipArchiveMode.Update))
                {
                    foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
                    {
                        string fileName = entry.Name;
                        string entryName = "slide" + Sec.ToString() + ".";
                        // Sec 0 selects every slide. The name is matched by prefix, and the "."
                        // keeps slide30.xml to slide39.xml out of Sec 3.
                        if (Sec == 0) entryName = "slide";
                        // Only entries ending in .xml pass, so relationship entries such as
                        // ppt/slides/_rels/slide1.xml.rels are skipped even though their names
                        // start with "slide1.".
                        if (entry.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                        {
                            if (entry.Name.StartsWith(entryName, StringComparison.OrdinalIgnoreCase))
                            {
                                // The folder test keeps only slide parts: with Sec 0,
                                // slideLayout1.xml also starts with "slide", but its path under
                                // ppt/slideLayouts does not contain "slides".
                                if (entry.FullName.Contains("slides"))
                                {
                                    // ExtractToFile throws if the target file exists, hence the
                                    // delete first; the copy is removed again as soon as InXML has
                                    // loaded it.
                                    string outXML = extractPath + Path.DirectorySeparatorChar + entry.Name;
                                    if (File.Exists(outXML)) File.Delete(outXML);
                                    entry.ExtractToFile(outXML);
                                    InXML.Load(outXML);
                                    File.Delete(outXML);
                                    // Holds the transform output, e.g. slide2PPTIn.xml for
                                    // ppt/slides/slide2.xml.
                                    outXML = extractPath + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileName) + "PPTIn.xml";
                                    if (File.Exists(outXML)) File.Delete(outXML);
                                    XmlWriter writer = XmlWriter.Create(outXML, settings);
                                    string MathFile = ResourceOMath.PowerPoint_oMath;
                                    XmlDocument xmlXslDoc = new XmlDocument();
                                    xmlXslDoc.LoadXml(MathFile);
                                    transform.Load(xmlXslDoc);
                                    transform.Transform(InXML, writer);
                                    writer.Flush();
                                    // The writer has to be flushed and disposed before
                                    // OutXML.Load, which would otherwise read an incomplete or
                                    // still open file.
                                    writer.Dispose();
                                    OutXML.Load(outXML);
                                    if (RemoveTemp) File.Delete(outXML);
                                    // Must be reset here because AddParam, called throughout
                                    // BuildXML, searches from xmlRoot.
                                    xmlRoot = OutXML.SelectSingleNode("//XMLOMaths");
                                    // Runs before BuildXML because BuildXML consumes and removes
                                    // the m_t elements that CompactXML merges; the returned value
                                    // is not used.
                                    if (Condense) { int condense = CompactXML(OutXML); }
                                    int iEqCount = BuildXML(OutXML);
                                    // One file per matching slide, e.g. slide2AdoMath.xml. With
                                    // Sec 0 several slides are converted in turn, each loaded
                                    // fresh into OutXML, but strXML and the custom item end up
                                    // holding only the last one.
                                    outXML = extractPath + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileName) + "AdoMath.xml";
                                    using (XmlTextWriter XMLwriter = new XmlTextWriter(outXML, System.Text.Encoding.UTF8))
                                    {
                                        XMLwriter.Formatting = Formatting.None;
                                        OutXML.Save(XMLwriter);
                                        strXML = OutXML.OuterXml;
                                    }
                                }
                            }
                        }
                    }
                    // The custom part lookup runs once, after all slides. GetCustomPartName
                    // filters on partKey, so partKey has to be found first.
                    partKey = GetCustomPartID(archive, extractPath);
                    itemName = GetCustomPartName(archive, extractPath);
                    foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
                    {
                        // E.g. "customXml/itemProps1.xml" becomes "customXml/item1.xml", the item
                        // whose content is replaced. If no itemProps entry matched, no entry name
                        // equals the result and nothing is rewritten.
                        string propsItem = itemName.Replace("Props", "");
                        if (entry.FullName == propsItem)
                        {
                            using (StreamWriter writer = new StreamWriter(entry.Open()))
                            {
                                // Truncating the entry stream first means a shorter strXML leaves
                                // none of the old content behind; the archive is written back when
                                // the using blocks close.
                                writer.BaseStream.SetLength(0);
                                writer.Write(strXML);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the drawingN.xml parts of a package with the same extract, transform, build and
        /// save steps as CompilePPT, but updates neither strXML nor any custom XML item.
        /// </summary>
        public void CompileVisio(string pathFile, string extractPath, int Sec)
        {
            InXML = new XmlDocument();
            OutXML = new XmlDocument();
            transform = new XslCompiledTransform(true);
            settings = new XmlWriterSettings();

            // The work folder is derived from pathFile, replacing the extractPath argument: it
            // sits next to the file and is named after it, so folder/plan.vsdx uses folder/plan.
            extractPath = Path.GetDirectoryName(pathFile) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(pathFile);
            if (!Directory.Exists(extractPath))
            {
                Directory.CreateDirectory(extractPath);
            }
            using (FileStream zipToOpen = new FileStream(pathFile, FileMode.Open))
            {
                using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(zipToOpen, System.IO.Compression.ZipArchiveMode.Update))
                {
                    foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
                    {
                        string fileName = entry.Name;
                        // Matches entries such as drawing2.xml under a path containing "drawings";
                        // Sec 0 takes every drawing, with the same "." rule as in CompilePPT.
                        string entryName = "drawing" + Sec.ToString() + ".";
                        if (Sec == 0) entryName = "drawing";
                        if (entry.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                        {
                            if (entry.Name.StartsWith(entryName, StringComparison.OrdinalIgnoreCase))
                            {
                                if (entry.FullName.Contains("drawings"))
                                {
                                    string outXML = extractPath + Path.DirectorySeparatorChar + entry.Name;
                                    if (File.Exists(outXML)) File.Delete(outXML);
                                    entry.ExtractToFile(outXML);
                                    InXML.Load(outXML);
                                    File.Delete(outXML);
                                    outXML = extractPath + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileName) + "PPTIn.xml";
                                    if (File.Exists(outXML)) File.Delete(outXML);
                                    XmlWriter writer = XmlWriter.Create(outXML, settings);
                                    string MathFile = ResourceOMath.Excel_oMath;
                                    XmlDocument xmlXslDoc = new XmlDocument();
                                    xmlXslDoc.LoadXml(MathFile);
                                    transform.Load(xmlXslDoc);
                                    transform.Transform(InXML, writer);
                                    writer.Flush();
                                    writer.Dispose();
                                    if (File.Exists(outXML)) File.Delete(outXML);
                                    writer = XmlWriter.Create(outXML, settings);
                                    MathFile = ResourceOMath.Excel_oMath;
                                    xmlXslDoc = new XmlDocument();
                                    xmlXslDoc.LoadXml(MathFile);
                                    transform.Load(xmlXslDoc);
                                    transform.Transform(InXML, writer);
                                    writer.Flush();
                                    writer.Dispose();
                                    OutXML = new XmlDocument();
                                    OutXML.Load(outXML);
                                    File.Delete(outXML);
                                    xmlRoot = OutXML.SelectSingleNode("//XMLOMaths");
                                    if (Condense) { int condense = CompactXML(OutXML); }
                                    int iEqCount = BuildXML(OutXML);
                                    // E.g. drawing1AdoMath.xml inside the folder computed above.
                                    outXML = extractPath + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileName) + "AdoMath.xml";
                                    using (XmlTextWriter XMLwriter = new XmlTextWriter(outXML, System.Text.Encoding.UTF8))
                                    {
                                        XMLwriter.Formatting = Formatting.None;
                                        OutXML.Save(XMLwriter);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same pipeline as CompilePPT for the drawingN.xml parts of a workbook package, with the
        /// property name "CustomPartID_Sheet" plus Sec (or the sectionName form) and an
        /// intermediate file named like drawing1XLSIn.xml.
        /// </summary>
        public void CompileExcel(string pathFileExcel, string extractPath, int Sec)
        {
            if (sectionName == "") partName = "CustomPartID_Sheet" + Sec.ToString(); else partName = "CustomPartID_" + sectionName;
            InXML = new XmlDocument();
            OutXML = new XmlDocument();
            transform = new XslCompiledTransform(true);
            settings = new XmlWriterSettings();
            if (!Directory.Exists(extractPath))
            {
                Directory.CreateDirectory(extractPath);
            }
            using (FileStream zipToOpen = new FileStream(pathFileExcel, FileMode.Open))
            {
                using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(zipToOpen, System.IO.Compression.ZipArchiveMode.Update))
                {
                    foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
                    {
                        string fileName = entry.Name;
                        string entryName = "drawing" + Sec.ToString() + ".";
                        if (Sec == 0) entryName = "drawing";
                        if (entry.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                        {
                            if (entry.Name.StartsWith(entryName, StringComparison.OrdinalIgnoreCase))
                            {
                                if (entry.FullName.Contains("drawings"))
                                {
                                    string outXML = extractPath + Path.DirectorySeparatorChar + entry.Name;
                                    if (File.Exists(outXML)) File.Delete(outXML);
                                    entry.ExtractToFile(outXML);
                                    InXML.Load(outXML);
                                    File.Delete(outXML);
                                    outXML = extractPath + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileName) + "XLSIn.xml";
                                    if (File.Exists(outXML)) File.Delete(outXML);
                                    XmlWriter writer = XmlWriter.Create(outXML, settings);
                                    string MathFile = ResourceOMath.Excel_oMath;
                                    XmlDocument xmlXslDoc = new XmlDocument();
                                    xmlXslDoc.LoadXml(MathFile);
                                    transform.Load(xmlXslDoc);
                                    transform.Transform(InXML, writer);
                                    writer.Flush();
                                    writer.Dispose();
                                    OutXML = new XmlDocument();
                                    OutXML.Load(outXML);
                                    if (RemoveTemp) File.Delete(outXML);
                                    xmlRoot = OutXML.SelectSingleNode("//XMLOMaths");
                                    if (Condense) { int condense = CompactXML(OutXML); }
                                    int iEqCount = BuildXML(OutXML);
                                    outXML = extractPath + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileName) + "AdoMath.xml";
                                    using (XmlTextWriter XMLwriter = new XmlTextWriter(outXML, System.Text.Encoding.UTF8))
                                    {
                                        XMLwriter.Formatting = Formatting.None;
                                        OutXML.Save(XMLwriter);
                                        strXML = OutXML.OuterXml;
                                    }
                                }
                            }
                        }
                    }
                    partKey = GetCustomPartID(archive, extractPath);
                    itemName = GetCustomPartName(archive, extractPath);
                    foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
                    {
                        string propsItem = itemName.Replace("Props", "");
                        if (entry.FullName == propsItem)
                        {
                            using (StreamWriter writer = new StreamWriter(entry.Open()))
                            {
                                writer.BaseStream.SetLength(0);
                                writer.Write(strXML);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts the main Word document part for one section (Sec, counted from 1) or for the
        /// bookmark named sectionName. The part is cut down in InXML before the transform, the
        /// stylesheet receives Sec and sectionName as parameters, and the result goes to a named
        /// AdoMath.xml file and into the custom XML item as in CompilePPT.
        /// </summary>
        public void CompileWord(string pathFileWord, string extractPath, int Sec)
        {
            if (sectionName == "") partName = "CustomPartID_Sec" + Sec.ToString(); else partName = "CustomPartID_" + sectionName;
            InXML = new XmlDocument();
            OutXML = new XmlDocument();
            XmlDocument MathMLDoc = new XmlDocument();
            transform = new XslCompiledTransform(true);
            settings = new XmlWriterSettings();
            if (!Directory.Exists(extractPath))
            {
                Directory.CreateDirectory(extractPath);
            }
            using (FileStream zipToOpen = new FileStream(pathFileWord, FileMode.Open))
            {
                using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(zipToOpen, System.IO.Compression.ZipArchiveMode.Update))
                {
                    foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
                    {
                        string fileName = entry.Name;
                        string entryName = Path.GetFileNameWithoutExtension(fileName) + Sec.ToString() + ".";
                        if (entry.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                        {
                            // Every .xml entry whose name starts with "document" is processed,
                            // such as word/document.xml.
                            if (entry.Name.StartsWith("document", StringComparison.OrdinalIgnoreCase))
                            {
                                string outXML = extractPath + Path.DirectorySeparatorChar + entry.Name;
                                if (File.Exists(outXML)) File.Delete(outXML);
                                entry.ExtractToFile(outXML);
                                InXML.Load(outXML);
                                // An empty sectionName selects content by section number;
                                // otherwise the bookmark of that name delimits it. Both change
                                // InXML in place and move xmlRoot to its body.
                                if (sectionName == "")
                                {
                                    TrimSection(InXML, Sec);
                                }
                                else
                                {
                                    TrimBookmark(InXML);
                                }
                                outXML = extractPath + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileName) + "WordIn.xml";
                                if (File.Exists(outXML)) File.Delete(outXML);
                                XmlWriter writer = XmlWriter.Create(outXML, settings);
                                string MathFile = ResourceOMath.Word_oMath;
                                XmlDocument xmlXslDoc = new XmlDocument();
                                xmlXslDoc.LoadXml(MathFile);
                                transform.Load(xmlXslDoc);
                                XsltArgumentList args = new XsltArgumentList();
                                // XsltArgumentList.AddParam takes name, namespace URI and value;
                                // the empty namespace makes these plain stylesheet parameters
                                // named Sec and Book.
                                args.AddParam("Sec", "", Sec.ToString());
                                args.AddParam("Book", "", sectionName);
                                transform.Transform(InXML, args, writer);
                                writer.Flush();
                                writer.Dispose();
                                OutXML = new XmlDocument();
                                OutXML.Load(outXML);
                                if (RemoveTemp) File.Delete(outXML);
                                // Reset from the new output, since TrimSection or TrimBookmark
                                // left it on the input body.
                                xmlRoot = OutXML.SelectSingleNode("//XMLOMaths");

                                string query = "EQ[@Sec!='" + Sec.ToString() + "']";
                                XmlNodeList removeSeq = xmlRoot.SelectNodes(query);
                                foreach (System.Xml.XmlNode removeChild in removeSeq)
                                {
                                }
                                if (Condense) { int condense = CompactXML(OutXML); }
                                int iEqCount = BuildXML(OutXML);
                                if (sectionName == "")
                                {
                                    // E.g. Sec 2 gives Section2AdoMath.xml, and a bookmark named
                                    // Intro gives IntroAdoMath.xml.
                                    outXML = extractPath + Path.DirectorySeparatorChar + "Section" + Sec.ToString() + "AdoMath.xml";
                                }
                                else
                                {
                                    outXML = extractPath + Path.DirectorySeparatorChar + sectionName + "AdoMath.xml";
                                }
                                if (File.Exists(outXML)) File.Delete(outXML);
                                using (XmlTextWriter XMLwriter = new XmlTextWriter(outXML, System.Text.Encoding.UTF8))
                                {
                                    XMLwriter.Formatting = Formatting.None;
                                    OutXML.Save(XMLwriter);
                                    strXML = OutXML.OuterXml;
                                }
                            }
                        }
                    }
                    partKey = GetCustomPartID(archive, extractPath);
                    itemName = GetCustomPartName(archive, extractPath);
                    foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
                    {
                        string propsItem = itemName.Replace("Props", "");
                        if (entry.FullName == propsItem)
                        {
                            using (StreamWriter writer = new StreamWriter(entry.Open()))
                            {
                                writer.BaseStream.SetLength(0);
                                writer.Write(strXML);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts Word document XML passed as a string, with no package: the stylesheet gets no
        /// parameters, equations of other sections are dropped after the transform instead of
        /// trimming the input, outputs go to the folder of pathFileWord and no custom item is
        /// written.
        /// </summary>
        public void CompileWordXML(string pathFileWord, string strInXML, int Sec)
        {
            InXML = new XmlDocument();
            OutXML = new XmlDocument();
            XmlDocument MathMLDoc = new XmlDocument();
            InXML.LoadXml(strInXML);
            transform = new XslCompiledTransform(true);
            settings = new XmlWriterSettings();

            string outFolder = Path.GetDirectoryName(pathFileWord);
            // E.g. a path ending in report.docx gives reportDocument.xml beside it for the raw
            // transform output.
            string outXML = outFolder+ Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(pathFileWord) + "Document.xml";
            if (File.Exists(outXML)) File.Delete(outXML);
            XmlWriter writer = XmlWriter.Create(outXML, settings);
            string MathFile = ResourceOMath.Word_oMath;
            XmlDocument xmlXslDoc = new XmlDocument();
            xmlXslDoc.LoadXml(MathFile);
            transform.Load(xmlXslDoc);
            transform.Transform(InXML, writer);
            writer.Flush();
            writer.Dispose();
            OutXML = new XmlDocument();
            OutXML.Load(outXML);
            if (RemoveTemp) File.Delete(outXML);
            xmlRoot = OutXML.SelectSingleNode("//XMLOMaths");

            xmlRoot = OutXML.SelectSingleNode("//XMLOMaths");
            // Drops each EQ directly under XMLOMaths whose Sec attribute differs from Sec: with
            // Sec 2, an EQ with Sec="1" goes and one with Sec="2" stays. An EQ without a Sec
            // attribute fails the != test in XPath and is kept.
            string query = "EQ[@Sec!='" + Sec.ToString() + "']";
            XmlNodeList removeSeq = xmlRoot.SelectNodes(query);
            foreach (System.Xml.XmlNode removeChild in removeSeq)
            {
                removeChild.ParentNode.RemoveChild(removeChild);
            }
            if (Condense) { int condense = CompactXML(OutXML); }
            int iEqCount = BuildXML(OutXML);
            
            // The output name depends only on Sec, e.g. Section2AdoMath.xml.
            outXML = outFolder + Path.DirectorySeparatorChar + "Section" + Sec.ToString() + "AdoMath.xml";
            if (File.Exists(outXML)) File.Delete(outXML);
            using (XmlTextWriter XMLwriter = new XmlTextWriter(outXML, System.Text.Encoding.UTF8))
            {
                XMLwriter.Formatting = Formatting.None;
                OutXML.Save(XMLwriter);
                strXML = OutXML.OuterXml;
            }
        }
        /// <summary>
        /// Converts a MathML string: MoveFunctionRoot first marks or wraps multi-letter function
        /// names in the input, the MathML stylesheet produces the output, and BuildMathML names the
        /// tokens and templates instead of BuildXML.
        /// </summary>
        public void CompileMathML(string pathFileWord, string strInXML, int Sec)
        {
            InXML = new XmlDocument();
            OutXML = new XmlDocument();
            XmlDocument MathMLDoc = new XmlDocument();
            InXML.LoadXml(strInXML);
            MoveFunctionRoot(InXML);
            // The regrouped input is kept beside the output files.
            InXML.Save(Path.Combine(Path.GetDirectoryName(pathFileWord), "InXML.xml"));
            transform = new XslCompiledTransform(true);
            settings = new XmlWriterSettings();

            string outFolder = Path.GetDirectoryName(pathFileWord);
            // The raw transform output, e.g. reportAdoMathML.xml, is kept whatever RemoveTemp
            // holds.
            string outXML = outFolder + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(pathFileWord) + "AdoMathML.xml";
            if (File.Exists(outXML)) File.Delete(outXML);
            XmlWriter writer = XmlWriter.Create(outXML, settings);
            string MathFile = ResourceOMath.MathML_oMath;
            XmlDocument xmlXslDoc = new XmlDocument();
            xmlXslDoc.LoadXml(MathFile);
            transform.Load(xmlXslDoc);
            transform.Transform(InXML, writer);
            writer.Flush();
            writer.Dispose();
            OutXML = new XmlDocument();
            OutXML.Load(outXML);
            xmlRoot = OutXML.SelectSingleNode("//XMLOMaths");
            int iEqCount;
            // Errors from BuildMathML are swallowed, so OutAdoMath.xml is still written with
            // whatever changes were made before the failure.
            try
            {
                iEqCount = BuildMathML(OutXML);
            }
            catch { }

            // Fixed name in the folder of pathFileWord, so each call replaces the previous result.
            outXML = outFolder + Path.DirectorySeparatorChar + "OutAdoMath.xml";
            if (File.Exists(outXML)) File.Delete(outXML);
            using (XmlTextWriter XMLwriter = new XmlTextWriter(outXML, System.Text.Encoding.UTF8))
            {
                XMLwriter.Formatting = Formatting.None;
                OutXML.Save(XMLwriter);
                strXML = OutXML.OuterXml;
            }
        }
        /// <summary>
        /// Looks in every entry whose file name starts with "custom", such as docProps/custom.xml,
        /// for a custom property named partName and returns the text of its vt:lpwstr value. When
        /// several match, the last one read wins; an entry that fails to extract, load or query
        /// sets the fixed abort text, which a later entry can still replace; with no match the
        /// result stays empty.
        /// </summary>
        public string GetCustomPartID(System.IO.Compression.ZipArchive archive, string extractPath)
        {
            string partID = "";
            foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
            {
                if (entry.Name.StartsWith("custom", StringComparison.OrdinalIgnoreCase))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    try
                    {
                        string outXML = extractPath + Path.DirectorySeparatorChar + entry.Name;
                        if (File.Exists(outXML)) File.Delete(outXML);
                        entry.ExtractToFile(outXML);
                        xmlDoc.Load(outXML);
                        xmlDoc.Load(outXML);
                        XmlNamespaceManager xmlns = new XmlNamespaceManager(xmlDoc.NameTable);
                        // Prefixes bound to the Open XML custom property namespaces so the XPath
                        // below can address cp:property and vt:lpwstr.
                        xmlns.AddNamespace("cp", "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties");
                        xmlns.AddNamespace("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
                        // E.g. partName CustomPartID_Slide3 gives
                        // //cp:property[@name='CustomPartID_Slide3']/vt:lpwstr.
                        string customPart = "//cp:property[@name='" + partName + "']/vt:lpwstr";
                        XmlNodeList partNames = xmlDoc.SelectNodes(customPart, xmlns);
                        foreach (XmlNode partname in partNames) { partID = partname.InnerText; }
                    }
                    catch { partID = "CustomPart ID aborted"; }
                }
            }
            return partID;
        }
        /// <summary>
        /// Returns the full entry name of the itemProps part whose ds:datastoreItem has a ds:itemID
        /// equal to partKey, e.g. "customXml/itemProps1.xml". The last match wins, an exception
        /// sets the fixed abort text, and no match leaves it empty. The local partName here is
        /// separate from the field of that name, which stays untouched.
        /// </summary>
        public string GetCustomPartName(System.IO.Compression.ZipArchive archive, string extractPath)
        {
            string partName = "";
            foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
            {
                if (entry.Name.StartsWith("itemProps", StringComparison.OrdinalIgnoreCase))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    try
                    {
                        string outXML = extractPath + Path.DirectorySeparatorChar + entry.Name;
                        if (File.Exists(outXML)) File.Delete(outXML);
                        entry.ExtractToFile(outXML);
                        xmlDoc.Load(outXML);
                        if (File.Exists(outXML)) File.Delete(outXML);
                        XmlNamespaceManager xmlns = new XmlNamespaceManager(xmlDoc.NameTable);
                        xmlns.AddNamespace("ds", "http://schemas.openxmlformats.org/officeDocument/2006/customXml");
                        string customPart = "//ds:datastoreItem[@ds:itemID='" + partKey + "']";
                        XmlNodeList itemNames = xmlDoc.SelectNodes(customPart, xmlns);
                        if (itemNames.Count > 0) { partName = entry.FullName; }
                    }
                    catch { partName = "find CustomXML ZIP entry aborted "; }
                }
            }
            return partName;
        }
        private int CompactXML2(XmlDocument AdoMathXML)
        {
            XmlNodeList mtNodes;
            XmlNode collectnode;
            double rangeNumber;
            int SeqNode = 0;
            // <f Type = "20" RangeText="x" ArgsCount="0" FSeq="0"/>
            mtNodes = AdoMathXML.SelectNodes("//m_t[@p='']");
            collectnode = mtNodes.Item(0);
            SeqNode = 0;
            foreach (System.Xml.XmlNode mtNode in mtNodes)
            {
                try
                {
                    if (Double.TryParse(mtNode.Attributes["RangeText"].Value, out rangeNumber))
                    {
                        if (mtNode.ParentNode == mtNode.PreviousSibling.ParentNode)
                        {
                            SeqNode++;
                            if (SeqNode == 1)
                            {
                                collectnode = mtNode.PreviousSibling;
                            }
                            collectnode.Attributes["RangeText"].Value += mtNode.Attributes["RangeText"].Value;
                            mtNode.Attributes["RangeText"].Value = "1";
                        }
                        else
                        {
                            SeqNode = 0;
                            collectnode = mtNode.PreviousSibling;
                        }
                    }
                    else
                    {
                        if (mtNode.Attributes["RangeText"].Value == ".")
                        {
                            collectnode.Attributes["RangeText"].Value += mtNode.Attributes["RangeText"].Value;
                            mtNode.Attributes["RangeText"].Value = "1";
                        }
                        else
                        {
                            SeqNode = 0;
                            collectnode = mtNode.PreviousSibling;
                        }
                    }
                }
                catch { }
            }
            return SeqNode;
        }
        /// <summary>
        /// Joins runs of adjacent m_t siblings with an empty p attribute that hold numbers or "."
        /// into one m_t, so BuildXML later sees them as one piece. With siblings "1", "2", ".",
        /// "5", "x", the first m_t collects "2", "." and "5", each of which is removed, leaving
        /// "12.5" and "x". The return value is the run state of the last node, not a count of
        /// merges.
        /// </summary>
        private int CompactXML(XmlDocument AdoMathXML)
        {
            XmlNodeList mtNodes;
            XmlNode collectnode;
            double rangeNumber;
            int SeqNode = 0;
            // <f Type = "20" RangeText="x" ArgsCount="0" FSeq="0"/>
            mtNodes = AdoMathXML.SelectNodes("//m_t[@p='']");
            // The first node is not its own previous sibling, so the first number opens a run
            // through one branch or the other with SeqNode 1.
            collectnode = mtNodes.Item(0);
            SeqNode = 0;
            foreach (System.Xml.XmlNode mtNode in mtNodes)
            {
                try
                {
                    // Double.TryParse(string, out double) reads with the current culture's number
                    // format; a lone "." is accepted separately so decimal points join the run.
                    if (Double.TryParse(mtNode.Attributes["RangeText"].Value, out rangeNumber) || mtNode.Attributes["RangeText"].Value == ".")
                    {
                        // The run goes on only right after the m_t before it (the collector, or
                        // the text m_t that ended the last run); anything else starts a new run.
                        if (mtNode.PreviousSibling == collectnode)
                        {
                            SeqNode++;
                            // SeqNode is 0 only after a text m_t, so the first number following it
                            // becomes the collector; later numbers (SeqNode 2 and up) are appended
                            // to it and removed. Removing each merged node makes the next node's
                            // previous sibling the collector again, which keeps the run going.
                            if (SeqNode == 1)
                            {
                                collectnode = mtNode;
                            }
                            else
                            {
                                collectnode.Attributes["RangeText"].Value += mtNode.Attributes["RangeText"].Value;
                                mtNode.Attributes["RangeText"].Value = "1";
                                mtNode.ParentNode.RemoveChild(mtNode);
                            }

                        }
                        else
                        {
                            SeqNode = 1;
                            collectnode = mtNode;
                        }
                    }
                    else
                    {
                        // Any other text ends the run and becomes the node the next number's
                        // previous sibling is compared with; a node lacking RangeText throws and
                        // is skipped by the catch.
                        SeqNode = 0;
                        collectnode = mtNode;
                    }

                }
                catch { }
            }
            return SeqNode;
        }
        private int StripBook(XmlDocument AdoMathXML)
        {
            XmlNodeList mtNodes;
            XmlNode returnNode;
            double rangeNumber;
            int EqCount = 0;
            int bStart = 0;
            int bEnd = 0;
            int bID = 1;

            XmlNamespaceManager manager;
            manager = new XmlNamespaceManager(AdoMathXML.NameTable);
            manager.AddNamespace("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            string xpath = "/w:document/w:body";
            mtNodes = AdoMathXML.SelectNodes(xpath, manager);
            EqCount = 0;
            foreach (System.Xml.XmlNode mtNode in mtNodes)
            {
                EqCount++;
                try
                {
                    if (mtNode.Name == "w:bookmarkStart")
                    {
                        if (mtNode.Attributes["w:name"].Value == sectionName)
                        {
                            bStart = EqCount;
                            Int32.TryParse(mtNode.Attributes["w:id"].Value, out bID);
                        }
                    }
                    if (mtNode.Name == "w:bookmarkEnd")
                    {
                        if (mtNode.Attributes["w:id"].Value == bID.ToString())
                        {
                            bEnd = EqCount;
                        }
                    }
                }
                catch { }
            }
            EqCount = 0;
            foreach (System.Xml.XmlNode mtNode in mtNodes)
            {
                EqCount++;
                try
                {
                    if ((EqCount < bStart) || (EqCount > bEnd))
                    {
                        mtNode.ParentNode.RemoveChild(mtNode);
                    }

                }
                catch { }
            }
            return EqCount;
        }
        private int StripBookmark(XmlDocument AdoMathXML)
        {
            XmlNodeList mtNodes;
            XmlNode returnNode;
            double rangeNumber;
            int EqCount = 0;
            int bStart = 0;
            int bEnd = 0;
            int bID = 1;

            xmlRoot = AdoMathXML.SelectSingleNode("//XMLOMaths");
            string xpath = "//EQ";
            mtNodes = xmlRoot.SelectNodes(xpath);
            EqCount = 0;
            foreach (System.Xml.XmlNode mtNode in xmlRoot.ChildNodes)
            {
                EqCount++;
                try
                {
                    if (mtNode.Name == "bookStart")
                    {
                        if (mtNode.Attributes["bookName"].Value == sectionName)
                        {
                            bStart = EqCount;
                            Int32.TryParse(mtNode.Attributes["bookID"].Value, out bID);
                        }
                    }
                    if (mtNode.Name == "bookEnd")
                    {
                        if (mtNode.Attributes["bookID"].Value == bID.ToString())
                        {
                            bEnd = EqCount;
                        }
                    }
                }
                catch { }
            }
            EqCount = 0;
            XmlNode removeNode = null;
            try
            {
                for (int i = xmlRoot.ChildNodes.Count; i > bEnd - 1; i--)
                {
                    removeNode = xmlRoot.ChildNodes[i - 1];
                    xmlRoot.RemoveChild(removeNode);
                }
                for (int i = bStart; i > 1; i--)
                {
                    removeNode = xmlRoot.ChildNodes[i - 1];
                    xmlRoot.RemoveChild(removeNode);
                }

            }
            catch { MessageBox.Show(sectionName + " error xd:"); }
            return EqCount;
        }
        /// <summary>
        /// Keeps the body children between the bookmark named sectionName and the bookmarkEnd with
        /// its w:id. The start is found as a body child or one level inside one; the end only as a
        /// direct body child. bID starts at -1, so no end matches before the start. Example: [p1,
        /// p2 holding the start, p3, p4, end, sectPr] removes 6 and 5, then 1, leaving p2, p3, p4.
        /// If the end is not found, bEnd stays 0 and the first loop removes every child.
        /// </summary>
        private int TrimBookmark(XmlDocument AdoMathXML)
        {
            int EqCount = 0;
            int bStart = 0;
            int bEnd = 0;
            int bID = -1;
            XmlNamespaceManager manager;
            manager = new XmlNamespaceManager(AdoMathXML.NameTable);
            manager.AddNamespace("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            // Works on the w:body of the given document and leaves xmlRoot pointing at it.
            xmlRoot = AdoMathXML.SelectSingleNode("//w:body", manager);
            EqCount = 0;
            foreach (System.Xml.XmlNode mtNode in xmlRoot.ChildNodes)
            {
                EqCount++;
                try
                {
                    if (mtNode.Name == "w:bookmarkStart")
                    {
                        if (mtNode.Attributes["w:name"].Value == sectionName)
                        {
                            bStart = EqCount;
                            Int32.TryParse(mtNode.Attributes["w:id"].Value, out bID);
                        }
                    }
                    else
                    {
                        // If several starts carry sectionName, the last one found sets both bStart
                        // and bID.
                        foreach (System.Xml.XmlNode anode in mtNode.ChildNodes)
                        {
                            if (anode.Name == "w:bookmarkStart")
                            {
                                if (anode.Attributes["w:name"].Value == sectionName)
                                {
                                    bStart = EqCount;
                                    Int32.TryParse(anode.Attributes["w:id"].Value, out bID);
                                }
                            }
                        }
                    }
                    // The end is matched by comparing the w:id text with bID.ToString(), so "5"
                    // matches id 5 but "05" does not; a later end with the same id moves bEnd
                    // further on.
                    if (mtNode.Name == "w:bookmarkEnd")
                    {
                        if (mtNode.Attributes["w:id"].Value == bID.ToString())
                        {
                            bEnd = EqCount;
                        }
                    }
                }
                catch { }
            }
            EqCount = 0;
            XmlNode removeNode = null;
            try
            {
                // Trailing children go first, from the highest index down, so the positions
                // counted above still hold for the leading children removed next.
                for (int i = xmlRoot.ChildNodes.Count; i > bEnd - 1; i--)
                {
                    removeNode = xmlRoot.ChildNodes[i - 1];
                    xmlRoot.RemoveChild(removeNode);
                }
                // Any failure in either loop stops removal where it is and is swallowed; the
                // method returns 0.
                for (int i = bStart - 1; i > 0; i--)
                {
                    removeNode = xmlRoot.ChildNodes[i - 1];
                    xmlRoot.RemoveChild(removeNode);
                }
            }
            catch { }
            return EqCount;
        }
        /// <summary>
        /// Keeps the body children of section Sec (1-based). A child ends a section when it is a
        /// w:sectPr or contains one at any depth. secStart is the position of end Sec-1 and secEnd
        /// that of end Sec. Example: Sec 2 with ends at positions 3 and 7 of 9 children removes 9
        /// and 8, then 3, 2 and 1, leaving 4, 5, 6, 7. For Sec 1 nothing is removed at the front.
        /// If end Sec is not found, secEnd stays 0 and no child remains.
        /// </summary>
        private int TrimSection(XmlDocument AdoMathXML, int Sec)
        {
            XmlNodeList nodeList;
            int EqCount = 0;
            int secStart = 0;
            int secEnd = 0;
            int SecCount = 0;
            // <w:sectPr> </ w:sectPr > in //w:body

            XmlNamespaceManager manager;
            manager = new XmlNamespaceManager(AdoMathXML.NameTable);
            manager.AddNamespace("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            // Leaves xmlRoot on the w:body of the input document.
            xmlRoot = AdoMathXML.SelectSingleNode("//w:body", manager);
            EqCount = 0;
            foreach (System.Xml.XmlNode mtNode in xmlRoot.ChildNodes)
            {
                EqCount++;
                try
                {
                    if (mtNode.Name == "w:sectPr")
                    {
                        SecCount++;
                        if (SecCount == Sec - 1) secStart = EqCount;
                        if (SecCount == Sec) secEnd = EqCount;
                    }
                    else
                    {
                        // A section break nested in a child, as in w:p/w:pPr/w:sectPr, counts for
                        // that child; a child with several nested breaks counts once, and
                        // nodeList[0] is null when there is none.
                        nodeList = mtNode.SelectNodes(".//w:sectPr", manager);
                        System.Xml.XmlNode x = nodeList[0];
                        if (x != null)
                        {
                            SecCount++;
                            if (SecCount == Sec - 1) secStart = EqCount;
                            if (SecCount == Sec) secEnd = EqCount;
                        }
                    }
                }
                catch { }
            }
            EqCount = 0;
            XmlNode removeNode = null;
            try
            {
                // Children after secEnd go first, highest index first, so positions 1 to secStart
                // are unchanged when the second loop removes them.
                for (int i = xmlRoot.ChildNodes.Count; i > secEnd; i--)
                {
                    removeNode = xmlRoot.ChildNodes[i - 1];
                    xmlRoot.RemoveChild(removeNode);
                }
                for (int i = secStart; i > 0; i--)
                {
                    removeNode = xmlRoot.ChildNodes[i - 1];
                    xmlRoot.RemoveChild(removeNode);

                }

            }
            catch { }
            return EqCount;
        }

        private int MoveFunctionArg(XmlDocument AdoMathXML) //function before fences
        {
            XmlNodeList fNodes = AdoMathXML.SelectNodes("//f[@Type = '8']");
            XmlNode arg;
            int nest = 0;
            foreach (System.Xml.XmlNode fNode in fNodes)
            {
                try
                {
                    arg = fNode.NextSibling;
                    fNode.FirstChild.AppendChild(arg);
                }
                catch { }
            }
            return nest;
        }
        /// <summary>
        /// Marks multi-letter identifiers as functions before the MathML transform. For each mi
        /// whose text is longer than one character, such as sin, it walks the ancestors up to math
        /// looking for a group: the first ancestor with exactly three children, replaced by any
        /// higher mrow with three children. A found group gets the attribute function="sin";
        /// otherwise a new mrow carrying it wraps the name, its next sibling and, after an
        /// application mark, the argument. The return value sums the ancestor steps walked.
        /// </summary>
        private int MoveFunctionRoot(XmlDocument AdoMathXML) //function with argument
        {
            XmlNodeList miNodes = AdoMathXML.SelectNodes("//mi");
            XmlNode group, mnode;
            int nest = 0;
            foreach (System.Xml.XmlNode miNode in miNodes)
            {
                if (miNode.InnerText.Length > 1)
                {
                    try
                    {
                        group = null;
                        mnode = miNode.ParentNode;
                        // An mi whose parent is math walks no step, leaves group null and takes
                        // the wrapping branch.
                        while (mnode.Name != "math")
                        {
                            nest++;
                            if (mnode.Name == "mrow" || group == null)
                            {
                                if (mnode.ChildNodes.Count == 3) group = mnode;
                            }
                            mnode = mnode.ParentNode;
                        }
                        if (group != null)
                        {
                            XmlAttribute atFunction = AdoMathXML.CreateAttribute("function");
                            atFunction.Value = miNode.InnerText;
                            // Appending an attribute named function again replaces the existing
                            // one, so when several names reach the same group the last mi
                            // processed sets it.
                            group.Attributes.Append(atFunction);
                        }
                        else
                        {
                            // group the function
                            XmlElement functions = AdoMathXML.CreateElement("mrow");
                            XmlAttribute atFunction = AdoMathXML.CreateAttribute("function");
                            atFunction.Value = miNode.InnerText;
                            functions.Attributes.Append(atFunction);
                            // For a power such as sin², the msup holding the name is wrapped, so
                            // the exponent moves together with the name.
                            if (miNode.ParentNode.Name == "msup")
                            {
                                mnode = miNode.ParentNode;
                            }
                            else
                            {
                                mnode = miNode;
                            }
                            // E.g. math children [mi sin, mo U+2061, mi x] become one mrow
                            // function="sin" holding all three; without the mark only the name and
                            // its next sibling are moved.
                            XmlNode args = mnode.NextSibling;
                            // the function application U+2061 stands between the name and its argument
                            XmlNode applied = args != null && args.InnerText.Trim() == "\u2061" ? args.NextSibling : null;
                            mnode.ParentNode.InsertBefore(functions, mnode);
                            functions.AppendChild(mnode);
                            functions.AppendChild(args);
                            if (applied != null) functions.AppendChild(applied);
                        }
                    }
                    catch { }
                }
            }
            return nest;
        }
        private int MoveFunctionRootOld(XmlDocument AdoMathXML) //function with argument
        {
            XmlNodeList miNodes = AdoMathXML.SelectNodes("//mi");
            XmlNode group, mnode;
            int nest = 0;
            foreach (System.Xml.XmlNode miNode in miNodes)
            {
                if (miNode.InnerText.Length > 1)
                {
                    MessageBox.Show("parent:" + miNode.ParentNode.Name);
                    try
                    {
                        group = null;
                        mnode = miNode.ParentNode;
                        while (mnode.Name != "math")
                        {
                            nest++;
                            if (mnode.Name == "mrow" || group == null)
                            {
                                if (mnode.ChildNodes.Count > 2) group = mnode;
                            }
                            mnode = mnode.ParentNode;
                        }
                        if (group != null)
                        {
                            XmlElement function = AdoMathXML.CreateElement("mfunc");
                            foreach (System.Xml.XmlNode funcNode in group.ChildNodes)
                            {
                                function.AppendChild(funcNode);
                            }
                            mnode = group.AppendChild(function);
                            foreach (System.Xml.XmlNode funcNode in mnode.ParentNode.ChildNodes)
                            {
                                if (funcNode.Name != "mfunc") mnode.AppendChild(funcNode);
                            }
                        }
                    }
                    catch { }
                }
            }
            return nest;
        }
        private int MoveFunctionRoot2(XmlDocument AdoMathXML) //function with argument
        {
            XmlNodeList miNodes = AdoMathXML.SelectNodes("//mi");
            XmlNode group, mnode;
            int nest = 0;
            foreach (System.Xml.XmlNode miNode in miNodes)
            {
                if (miNode.InnerText.Length > 1)
                {
                    try
                    {
                        group = null;
                        mnode = miNode.ParentNode;
                        while (mnode.Name != "math")
                        {
                            nest++;
                            if (mnode.Name == "mrow" || group == null)
                            {
                                if (mnode.ChildNodes.Count == 3) group = mnode;
                            }
                            mnode = mnode.ParentNode;
                        }
                        if (group != null)
                        {
                            XmlAttribute atFunction = AdoMathXML.CreateAttribute("function");
                            atFunction.Value = miNode.InnerText;
                            group.Attributes.Append(atFunction);
                        }
                        else
                        {
                            // group the function
                            XmlElement functions = AdoMathXML.CreateElement("mrow");
                            XmlAttribute atFunction = AdoMathXML.CreateAttribute("function");
                            atFunction.Value = miNode.InnerText;
                            functions.Attributes.Append(atFunction);
                            if (miNode.ParentNode.Name == "msup")
                            {
                                mnode = miNode.ParentNode;
                            }
                            else
                            {
                                mnode = miNode;
                            }
                            XmlNode args = mnode.NextSibling;
                            mnode.ParentNode.InsertBefore(functions, mnode);
                            functions.AppendChild(mnode);
                            functions.AppendChild(args);
                        }
                    }
                    catch { }
                }
            }
            return nest;
        }
        /// <summary>
        /// Names the tokens of an output from the MathML stylesheet, where they already arrive as f
        /// elements of Type 20: each token's RangeText is appended to its parent's Text and
        /// registered, then Type 18, Type 17 and Type 1 templates are named as in BuildXML and the
        /// Eps checksum of Parameters is refreshed. It neither splits text nor resets SeqPar, and
        /// returns the number of Type 20 nodes.
        /// </summary>
        private int BuildMathML(XmlDocument AdoMathXML)
        {
            string sText;
            XmlNode eqNode, subNode, sNode, blockNode;
            XmlNodeList Frames = AdoMathXML.SelectNodes("//f[@Type='20']");
            XmlNodeList fNodes;
            XmlElement subElement;
            string xmlFormula;
            byte[] myData;
            uint crcValue;
            string crcOld, crcNew;


            foreach (System.Xml.XmlNode refNode in Frames)
            {
                try
                {
                    (refNode.ParentNode as XmlElement).Attributes["Text"].Value += refNode.Attributes["RangeText"].Value;
                }
                catch { }
                // Reading RangeText here is outside the try, so a token without it throws out of
                // the method, which CompileMathML catches. The parent's Text grows by each token
                // in document order, e.g. tokens x, +, 1 append "x+1".
                string adds = refNode.Attributes["RangeText"].Value.ToString();
                AddParam(adds);
            }
            // MSUP maps to E_sub A_sub//A_superscript
            fNodes = AdoMathXML.SelectNodes("//f[@Type='18']");

            foreach (System.Xml.XmlNode refNode in fNodes)
            {
                try
                {
                    eqNode = refNode.SelectSingleNode("EQ[@FT='m_e']");
                    subNode = refNode.SelectSingleNode("EQ[@FT='m_sub']");
                    // E.g. base Text "x" and subscript Text "1" give "x_1" with the default
                    // SubPrefix; both the f's RangeText and the parent EQ's Text take the name, so
                    // an enclosing template reading that EQ sees it.
                    sText = eqNode.Attributes["Text"].Value + SubPrefix + subNode.Attributes["Text"].Value;
                    refNode.Attributes["RangeText"].Value = sText;
                    AddParam(sText);
                    XmlNode rootNode = refNode.ParentNode;
                    rootNode.Attributes["Text"].Value = sText;
                }
                catch { }
            }
            // template sub 18
            fNodes = AdoMathXML.SelectNodes("//f[@Type='17']");

            foreach (System.Xml.XmlNode refNode in fNodes)
            {
                try
                {
                    eqNode = refNode.SelectSingleNode("EQ[@FT='m_e']");
                    subNode = refNode.SelectSingleNode("EQ[@FT='m_sub']");
                    sText = eqNode.Attributes["Text"].Value + SubPrefix + subNode.Attributes["Text"].Value;
                    refNode.Attributes["RangeText"].Value = sText;
                    AddParam(sText);
                    XmlNode rootNode = refNode.ParentNode;
                    rootNode.Attributes["Text"].Value = sText;
                }
                catch { }
            }
            fNodes = AdoMathXML.SelectNodes("//f[@Type='17']");
            foreach (System.Xml.XmlNode refNode in fNodes)
            {
                try
                {
                    eqNode = refNode.SelectSingleNode("EQ[@FT='m_e']");
                    subNode = refNode.SelectSingleNode("EQ[@FT='m_sub']");
                    sText = eqNode.Attributes["Text"].Value + SubPrefix + subNode.Attributes["Text"].Value;
                    refNode.Attributes["RangeText"].Value = sText;
                    AddParam(sText);
                    XmlNode rootNode = refNode.ParentNode;
                    rootNode.Attributes["Text"].Value = sText;
                }
                catch { }
            }
            // template accent 1
            fNodes = AdoMathXML.SelectNodes("//f[@Type='1']");
            foreach (System.Xml.XmlNode refNode in fNodes)
            {
                try
                {
                    eqNode = refNode.SelectSingleNode("EQ[@FT='m_e']");
                    subNode = refNode.SelectSingleNode("EQ[@FT='m_acc']");
                    sText = eqNode.Attributes["Text"].Value + subNode.Attributes["Text"].Value;
                    refNode.Attributes["RangeText"].Value = sText;
                    AddParam(sText);
                    XmlNode rootNode = refNode.ParentNode;
                    rootNode.Attributes["Text"].Value = sText;
                }
                catch { }
            }
            // Update masterCRC in Parameters element
            blockNode = AdoMathXML.SelectSingleNode("//Parameters");
            subElement = (XmlElement)blockNode;
            xmlFormula = blockNode.InnerText;
            myData = System.Text.Encoding.UTF8.GetBytes(xmlFormula);
            crcValue = CRC32.GetCRC32(myData);
            crcNew = crcValue.ToString();
            // Parameters and its Eps attribute must exist; a missing one throws here, after the
            // names are already registered.
            crcOld = blockNode.Attributes.GetNamedItem("Eps").Value;
            subElement.SetAttribute("Eps", crcNew);
            string x = AdoMathXML.InnerXml;

            return Frames.Count;
        }
        /// <summary>
        /// Turns the transform output into named tokens. Each m_t's RangeText is split into pieces,
        /// each piece inserted before the m_t as an f of Type 20 and registered with AddParam, the
        /// parent EQ's Text set to the joined pieces, and the m_t removed. Accent (Type 1) and
        /// subscript (Types 18 and 17) templates are then named from their parts, equation arrays
        /// rebuilt and the Eps checksum of Parameters refreshed. Returns the number of m_t
        /// elements.
        /// </summary>
        private int BuildXML(XmlDocument AdoMathXML)
        {
            XmlNode eqNode, subNode, sNode, blockNode;
            XmlElement newChild;
            XmlNodeList mtNodes = AdoMathXML.SelectNodes("//m_t");
            SeqPar = 0;
            string mtext, fit, sub, rangeText, WText;
            int tCount;
            double rangeNumber;
            // <f Type = "20" RangeText="x" ArgsCount="0" FSeq="0"/>
            foreach (System.Xml.XmlNode mtNode in mtNodes)
            {
                // Each m_t must carry RangeText and p; a missing one throws out of BuildXML, as
                // this loop has no catch.
                mtext = mtNode.Attributes["RangeText"].Value;
                fit = mtNode.Attributes["p"].Value;
                // An empty p selects SplitUnicodeW, which also replaces letter tokens in four code
                // ranges with other code points; any other p uses SplitUnicode, which keeps the
                // characters.
                if (fit == "") tCount = SplitUnicodeW(mtext, tokens);
                else tCount = SplitUnicode(mtext, tokens);
                rangeText = "";
                // E.g. "12x" splits into "12" and "x", giving f elements with FSeq 0 and 1 placed
                // before the m_t, and "12x" as the parent's Text.
                for (int i = 0; i < tCount; i++)
                {
                    sub = tokens[i];
                    newChild = AdoMathXML.CreateElement("f");
                    XmlAttribute attrib = AdoMathXML.CreateAttribute("RangeText");
                    attrib.Value = tokens[i];
                    newChild.SetAttributeNode(attrib);

                    attrib = AdoMathXML.CreateAttribute("ArgsCount");
                    attrib.Value = "0";
                    newChild.SetAttributeNode(attrib);

                    attrib = AdoMathXML.CreateAttribute("nfind");
                    attrib.Value = "0";
                    newChild.SetAttributeNode(attrib);

                    attrib = AdoMathXML.CreateAttribute("Type");
                    attrib.Value = "20";
                    newChild.SetAttributeNode(attrib);

                    attrib = AdoMathXML.CreateAttribute("FSeq");
                    attrib.Value = i.ToString();
                    newChild.SetAttributeNode(attrib);

                    // Inserting before the m_t keeps the pieces in reading order at its place,
                    // which the removal below then frees.
                    mtNode.ParentNode.InsertBefore(newChild, mtNode);
                    AddParam(sub);
                    rangeText += sub;
                }
                // A parent without a Text attribute throws here and is skipped, leaving the
                // inserted pieces in place.
                try
                {
                    (mtNode.ParentNode as XmlElement).Attributes["Text"].Value = rangeText;
                }
                catch { }
                mtNode.ParentNode.RemoveChild(mtNode);
            };
            // template accent 1
            XmlNodeList fNodes = AdoMathXML.SelectNodes("//f[@Type='1']");
            // The accent name is base Text directly followed by accent Text, with no prefix. This
            // pass runs before the subscript passes, so a subscript whose base EQ holds an accent
            // reads the accent's new name.
            foreach (System.Xml.XmlNode refNode in fNodes)
            {
                try
                {
                    eqNode = refNode.SelectSingleNode("EQ[@FT='m_e']");
                    subNode = refNode.SelectSingleNode("EQ[@FT='m_acc']");
                    sub = eqNode.Attributes["Text"].Value + subNode.Attributes["Text"].Value;
                    refNode.Attributes["RangeText"].Value = sub;
                    AddParam(sub);
                    XmlNode rootNode = refNode.ParentNode;
                    rootNode.Attributes["Text"].Value = sub;
                }
                catch { }
            }
            // MSUP maps to E_sub A_sub//A_superscript
            fNodes = AdoMathXML.SelectNodes("//f[@Type='18']");

            foreach (System.Xml.XmlNode refNode in fNodes)
            {
                try
                {
                    eqNode = refNode.SelectSingleNode("EQ[@FT='m_e']");
                    subNode = refNode.SelectSingleNode("EQ[@FT='m_sub']");
                    sub = eqNode.Attributes["Text"].Value + SubPrefix + subNode.Attributes["Text"].Value;
                    refNode.Attributes["RangeText"].Value = sub;
                    AddParam(sub);
                    XmlNode rootNode = refNode.ParentNode;
                    rootNode.Attributes["Text"].Value = sub;
                }
                catch { }
            }
            // template sub 18
            fNodes = AdoMathXML.SelectNodes("//f[@Type='17']");

            foreach (System.Xml.XmlNode refNode in fNodes)
            {
                try
                {
                    eqNode = refNode.SelectSingleNode("EQ[@FT='m_e']");
                    subNode = refNode.SelectSingleNode("EQ[@FT='m_sub']");
                    sub = eqNode.Attributes["Text"].Value + SubPrefix + subNode.Attributes["Text"].Value;
                    refNode.Attributes["RangeText"].Value = sub;
                    AddParam(sub);
                    XmlNode rootNode = refNode.ParentNode;
                    rootNode.Attributes["Text"].Value = sub;
                }
                catch { }
            }
            // The Type 17 pass runs a second time: the list is in document order, so an outer
            // template is visited before one nested in its parts, and only the repeat sees the
            // inner names. AddParam ignores names already registered, so repeats add no duplicate
            // Para.
            fNodes = AdoMathXML.SelectNodes("//f[@Type='17']");
            foreach (System.Xml.XmlNode refNode in fNodes)
            {
                try
                {
                    eqNode = refNode.SelectSingleNode("EQ[@FT='m_e']");
                    subNode = refNode.SelectSingleNode("EQ[@FT='m_sub']");
                    sub = eqNode.Attributes["Text"].Value + SubPrefix + subNode.Attributes["Text"].Value;
                    refNode.Attributes["RangeText"].Value = sub;
                    AddParam(sub);
                    XmlNode rootNode = refNode.ParentNode;
                    rootNode.Attributes["Text"].Value = sub;
                }
                catch { }
            }
            // EqArr element 6
            BuildEqArrXML(AdoMathXML);

            // Update masterCRC in Parameters element
            blockNode = AdoMathXML.SelectSingleNode("//Parameters");
            XmlElement subElement = (XmlElement)blockNode;
            // Parameters InnerText joins the text of every Para, i.e. their values without names,
            // e.g. values 0, 2.5 and 0 give "02.50"; the CRC32.GetCRC32 value of its UTF-8 bytes
            // becomes Eps.
            string xmlFormula = blockNode.InnerText;
            byte[] myData = System.Text.Encoding.UTF8.GetBytes(xmlFormula);
            uint crcValue = CRC32.GetCRC32(myData);
            string crcNew = crcValue.ToString();
            string crcOld = blockNode.Attributes.GetNamedItem("Eps").Value;
            subElement.SetAttribute("Eps", crcNew);
            string x = AdoMathXML.InnerXml;

            return mtNodes.Count;
        }
        /// <summary>
        /// Rebuilds each equation array (f of Type 6): every row EQ with FT m_e gets a Type 31 f
        /// holding three EQs with FT m_e, m_Left and m_Right, and the row's own tokens are sorted
        /// into them. Rows are numbered in EID from 1 within each array. Returns the number of
        /// arrays.
        /// </summary>
        private int BuildEqArrXML(XmlDocument AdoMathXML)
        {
            // Type 6 EqArr build
            XmlElement newChild;
            XmlNodeList mtNodes = AdoMathXML.SelectNodes("//f[@Type='6']");

            foreach (System.Xml.XmlNode aNode in mtNodes)
            {
                int iEqCount = 0;
                XmlNodeList bNodes = aNode.SelectNodes("EQ[@FT='m_e']");
                foreach (System.Xml.XmlNode eqNode in bNodes)
                {
                    iEqCount++;
                    // The row must already have an EID attribute; without one this throws out of
                    // BuildXML.
                    eqNode.Attributes["EID"].Value = iEqCount.ToString();
                    newChild = AdoMathXML.CreateElement("f");
                    XmlAttribute attrib = AdoMathXML.CreateAttribute("RangeText");
                    attrib.Value = "";
                    newChild.SetAttributeNode(attrib);

                    attrib = AdoMathXML.CreateAttribute("ArgsCount");
                    attrib.Value = "3";
                    newChild.SetAttributeNode(attrib);

                    attrib = AdoMathXML.CreateAttribute("nfind");
                    attrib.Value = "0";
                    newChild.SetAttributeNode(attrib);

                    attrib = AdoMathXML.CreateAttribute("Type");
                    attrib.Value = "31";
                    newChild.SetAttributeNode(attrib);

                    attrib = AdoMathXML.CreateAttribute("FSeq");
                    attrib.Value = "1";
                    newChild.SetAttributeNode(attrib);

                    XmlNode newChildEq = eqNode.AppendChild(newChild);
                    // Eqn
                    newChild = AdoMathXML.CreateElement("EQ");
                    attrib = AdoMathXML.CreateAttribute("Type");
                    attrib.Value = "1";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("Text");
                    attrib.Value = "3";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("NestingLevel");
                    attrib.Value = "0";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("FT");
                    attrib.Value = "m_e";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("Book");
                    attrib.Value = "BN";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("EID");
                    attrib.Value = "0";
                    newChild.SetAttributeNode(attrib);
                    XmlNode padding0 = newChildEq.AppendChild(newChild);
                    // E padding0
                    newChild = AdoMathXML.CreateElement("EQ");
                    attrib = AdoMathXML.CreateAttribute("Type");
                    attrib.Value = "1";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("Text");
                    attrib.Value = "3";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("NestingLevel");
                    attrib.Value = "0";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("FT");
                    attrib.Value = "m_Left";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("Book");
                    attrib.Value = "BN";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("EID");
                    attrib.Value = "0";
                    newChild.SetAttributeNode(attrib);
                    XmlNode paddingL = newChildEq.AppendChild(newChild);
                    // E paddingL
                    newChild = AdoMathXML.CreateElement("EQ");
                    attrib = AdoMathXML.CreateAttribute("Type");
                    attrib.Value = "1";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("Text");
                    attrib.Value = "3";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("NestingLevel");
                    attrib.Value = "0";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("FT");
                    attrib.Value = "m_Right";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("Book");
                    attrib.Value = "BN";
                    newChild.SetAttributeNode(attrib);
                    attrib = AdoMathXML.CreateAttribute("EID");
                    attrib.Value = "0";
                    newChild.SetAttributeNode(attrib);
                    XmlNode paddingR = newChildEq.AppendChild(newChild);
                    //E paddingR
                    // comma delimit, c, E paddingL/R, newChild

                    XmlNodeList eqNodes = eqNode.SelectNodes(@"f[@Type!='31']");
                    // iNode picks the target: 1 (m_e) until a comma, 2 (m_Left) after a comma, 3
                    // (m_Right) after a relation sign. E.g. tokens x , y = 3 put x in m_e, y in
                    // m_Left and 3 in m_Right, while the comma and "=" are removed.
                    int iNode = 1;
                    foreach (System.Xml.XmlNode fNode in eqNodes)
                    {
                        string textOp = fNode.Attributes.GetNamedItem("RangeText").Value;
                        char[] textChar = textOp.ToCharArray();
                        char textChar0;
                        if (textChar.Length > 0)
                        {
                            textChar0 = textChar[0];
                        }
                        else
                        {
                            textChar0 = ' ';
                        }
                        if (textOp == ",") iNode = 2;
                        if ((textOp == "<") | (textOp == ">") | (textOp == "=") | (textOp == "≤") | (textOp == "≥")) iNode = 3;
                        if ((textOp == " ") | (textOp == " ") | (textOp == ",") | (textOp == "<") | (textOp == ">") | (textOp == "=") | (textOp == "≤") | (textOp == "≥"))
                        {
                            // Separator tokens are dropped, and the row's Text is overwritten with
                            // each one, so it ends as the last separator seen, "=" in the example
                            // above.
                            newChild = (XmlElement)eqNode;
                            newChild.SetAttribute("Text", textOp);
                            eqNode.RemoveChild(fNode); //line break or extra space
                        }
                        else
                        {
                            if (iNode == 1)
                            {
                                XmlNode paddingX = padding0.AppendChild(fNode);
                            }
                            if (iNode == 2)
                            {
                                XmlNode paddingX = paddingL.AppendChild(fNode);
                            }
                            if (iNode == 3)
                            {
                                XmlNode paddingX = paddingR.AppendChild(fNode);
                            }
                        }

                    }
                }
            }
            return mtNodes.Count;
        }
        private void AccSub(XmlNode xmlNode)
        {
            XmlNodeList subNodes = xmlNode.SelectNodes("//f[@Type='17']");
        }
        /// <summary>
        /// Registers a name once in Parameters as a Para element. A name already present is left as
        /// it is, so a repeated token keeps its first Seq. A new Para gets a value, Print and Calc
        /// flags, fixed defaults and the next Seq; e.g. tokens x, 2, x create Para x (Seq 1, value
        /// 0, Print Yes) and Para 2 (Seq 2, value 2, Print No).
        /// </summary>
        private void AddParam(string token)
        {
            // The // search covers the whole document xmlRoot belongs to, and new Para nodes come
            // from OutXML, so xmlRoot must lie in OutXML or the append below throws.
            xmlPar = xmlRoot.SelectSingleNode("//Parameters");
            // concat holds each apostrophe of the name in a literal of its own.
            string query = "Para[@Name=concat('" + token.Replace("'", "', \"'\", '") + "', '')]";
            // E.g. the name f' gives Para[@Name=concat('f', "'", '', '')].
            XmlNodeList found = xmlPar.SelectNodes(query);
            double value = 0;
            if (found.Count > 0)
            {
            }
            else
            {
                // NumberStyles.Any with the invariant culture accepts forms such as "2.5", "-3" or
                // "1e3"; value stays 0 for names that neither parse nor match the checks below.
                bool isNumber = double.TryParse(token, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value);
                if (token == "π") value = Math.PI;
                if (token == "\u00A0") value = 1;
                if (token == " ") value = 1;
                // token[0] needs at least one character; an empty name throws here.
                int token0 = token[0];

                // Two-unit names, such as the surrogate pairs SplitUnicodeW produces, are also
                // checked by their second UTF-16 unit: 57099 sets the value to Math.PI and 56402
                // to Math.E.
                if (token.Length > 1)
                {
                    int token1 = token[1];
                    if (token1 == 57099) value = Math.PI;
                    if (token1 == 56402) value = Math.E;
                }

                XmlElement newChild = OutXML.CreateElement("Para");
                XmlAttribute attrib = OutXML.CreateAttribute("Name");
                attrib.Value = token;
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("Print");
                // Print and Calc are "Yes" only for names that do not parse as numbers and whose
                // first unit is at least 65 and not 8722; e.g. "x" gives Yes, while "2", "+" and
                // "(" give No.
                if (isNumber) attrib.Value = "No"; else attrib.Value = "Yes";
                if (token0 == 8722) attrib.Value = "No";
                if (token0 < 65) attrib.Value = "No"; // not text
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("Calc");
                if (isNumber) attrib.Value = "No"; else attrib.Value = "Yes";
                if (token0 == 8722) attrib.Value = "No";
                if (token0 < 65) attrib.Value = "No";
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("Graph");
                attrib.Value = "No";
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("BookName");
                attrib.Value = "Sec_";
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("ShName");
                attrib.Value = "";
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("ShProperty");
                attrib.Value = "";
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("Format");
                attrib.Value = DefaultFormat;
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("Hide");
                attrib.Value = "No";
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("Assign");
                attrib.Value = "No";
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("Seq");
                SeqPar++;
                attrib.Value = SeqPar.ToString();
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("PID");
                attrib.Value = "0";
                newChild.SetAttributeNode(attrib);

                attrib = OutXML.CreateAttribute("Aux");
                attrib.Value = "";
                newChild.SetAttributeNode(attrib);

                // The Para text holds the value: the parsed number, Math.PI or Math.E, 1 for the
                // two space names, otherwise 0.
                newChild.InnerText = value.ToString();
                XmlNode refChild = xmlPar.AppendChild(newChild);
                attrib = null;
            }
        }
        /// <summary>
        /// Splits a text into pieces stored in the shared tokens array and returns their count.
        /// Each StringInfo text element is read in turn: one of more than one UTF-16 unit is a
        /// piece of its own, a space (32) ends the current number and yields nothing, a character
        /// from 46 to 57 ('.', '/' and the digits) extends the current number, and anything else is
        /// a one-character piece. E.g. "2 3" gives "2" and "3", and "1/2" stays one piece.
        /// </summary>
        private int SplitUnicode(string sIn, string[] sOut)
        {
            int textIndex, textLength;
            string fits = "";
            int glyphNo;
            string[] sHold = new string[128];
            int endhold = -1;
            bool isreal = false;
            // The added "x" becomes the last piece, at index endhold, and the copy below stops
            // before that index, so it does not reach tokens. E.g. "12x" gives pieces "12", "x",
            // "x", endhold 2, tokens "12" and "x".
            sIn += "x"; //recognise last char of expression
            int[] cChar = StringInfo.ParseCombiningCharacters(sIn);
            for (int i = cChar.Length, j = 0; j < i; j++)
            {
                textIndex = cChar[j];
                // The length of element j is the gap to the next element's start, or to the end of
                // sIn for the last one.
                if (j < i - 1) textLength = cChar[j + 1] - cChar[j];
                else textLength = sIn.Length - cChar[j];
                glyphNo = (int)sIn[textIndex];
                // j is a string item
                if (textLength > 1)
                {
                    endhold++;
                    sHold[endhold] = sIn.Substring(textIndex, textLength);
                }
                else if (glyphNo == 32)
                {
                    fits = "";
                    isreal = false;
                }
                else if (glyphNo > 45 && glyphNo < 58)
                {
                    fits += sIn.Substring(textIndex, textLength);
                    // isreal means the previous piece is a number still growing, so endhold steps
                    // back and the longer text overwrites it, e.g. "1" then "12" in the same slot.
                    if (isreal == true) endhold--;
                    endhold++;
                    isreal = true;
                    sHold[endhold] = fits;
                }
                else
                {
                    fits = "";
                    endhold++;
                    isreal = false;
                    sHold[endhold] = sIn.Substring(textIndex, textLength);
                }
            }
            // getting rid of surrogates goto sOut
            sOut = new string[endhold];
            for (int w = 0; w < endhold; w++)
            {
                sOut[w] = sHold[w];
                tokens[w] = sHold[w];

            }
            return endhold;
        }
        /// <summary>
        /// Splits text exactly as SplitUnicode does, then replaces each piece whose first UTF-16
        /// unit lies in one of four ranges with a single code point above 0xFFFF, which the string
        /// stores as a surrogate pair.
        /// </summary>
        private int SplitUnicodeW(string sIn, string[] sOut)
            {
            int textIndex, textLength;
            string fits = "";
            int glyphNo;
            string[] sHold = new string[128];
            int endhold = -1;
            bool isreal = false;
            sIn += "x"; //recognise last char of expression
            int[] cChar = StringInfo.ParseCombiningCharacters(sIn);
            for (int i = cChar.Length, j = 0; j < i; j++)
            {
                textIndex = cChar[j];
                if (j < i - 1) textLength = cChar[j + 1] - cChar[j];
                else textLength = sIn.Length - cChar[j];
                glyphNo = (int)sIn[textIndex];
                // j is a string item
                if (textLength > 1)
                {
                    endhold++;
                    sHold[endhold] = sIn.Substring(textIndex, textLength);
                }
                else if (glyphNo == 32)
                {
                    fits = "";
                    isreal = false;
                }
                else if (glyphNo > 45 && glyphNo < 58)
                {
                    fits += sIn.Substring(textIndex, textLength);
                    if (isreal == true) endhold--;
                    endhold++;
                    isreal = true;
                    sHold[endhold] = fits;
                }
                else
                {
                    fits = "";
                    endhold++;
                    isreal = false;
                    sHold[endhold] = sIn.Substring(textIndex, textLength);
                }
            }
            // getting rid of surrogates goto sOut
            sOut = new string[endhold];
            for (int w = 0; w < endhold; w++)
            {
                int glyph = (int)sHold[w][0];
                int offset = 0;
                // Ranges and results: 97–122 give 119886 + (unit − 97), 65–90 give 119860 + (unit
                // − 65), 945–969 give 120572 + (unit − 945), 913–937 give 120604 + (unit − 913).
                // E.g. "b" (98) becomes code point 119887. The ranges do not overlap, so at most
                // one offset applies, and the whole piece becomes that one code point.
                if (glyph > 96 && glyph < 123) offset = 119886;
                if (glyph > 64 && glyph < 91) offset = 119860;
                if (glyph > 944 && glyph < 970) offset = 120572;
                if (glyph > 912 && glyph < 938) offset = 120604;

                // Pieces outside the ranges, such as numbers, keep their text.
                switch (offset)
                {
                    case 119886:
                        sHold[w] = char.ConvertFromUtf32(offset + glyph - 97);
                        break;
                    case 119860:
                        sHold[w] = char.ConvertFromUtf32(offset + glyph - 65);
                        break;
                    case 120572:
                        sHold[w] = char.ConvertFromUtf32(offset + glyph - 945);
                        break;
                    case 120604:
                        sHold[w] = char.ConvertFromUtf32(offset + glyph - 913);
                        break;
                    default:
                        break;

                }
                sOut[w] = sHold[w];
                tokens[w] = sHold[w];

            }
            return endhold;
        }
    }
}
