/*
 * Builds Office packages from XML written as strings in a temporary folder, runs each OMathComp
 * compile job on them, and reads back the AdoMath XML that the job writes. The string helpers
 * compose Office Math markup. Package zips the parts, optionally with a custom property and a
 * custom XML part. Names and Eqs flatten the output into arrays that the asserts compare in order.
 * xUnit makes a new instance for each test, so each test works in its own Guid-named folder and
 * can reuse output names such as drawing1AdoMath.xml.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using OMathCompXML;
using Xunit;

/// <summary>Compile jobs of OMathComp (part 004) on packages built here, as the Word macro calls them.</summary>
public class CompileTests
{
    const string NS = "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"";
    /// <summary>
    /// This value is both the custom property's value and the itemID of itemProps1.xml. It is what
    /// pairs the property with that item, and the asserts on itemName and on the rewritten
    /// item1.xml depend on that pairing.
    /// </summary>
    const string ItemID = "{11111111-2222-3333-4444-555555555555}";
    static string R(string t) => "<m:r><m:t>" + t + "</m:t></m:r>";
    static string Eq(params string[] runs) => "<m:oMath>" + string.Concat(runs) + "</m:oMath>";
    static string Sub(string e, string s) => "<m:sSub><m:e>" + R(e) + "</m:e><m:sub>" + R(s) + "</m:sub></m:sSub>";
    static string P(string eq, string inside = "") => "<w:p>" + inside + eq + "</w:p>";
    /// <summary>
    /// A sectPr in a paragraph's pPr ends a section with that paragraph, and the sectPr at the end
    /// of the body closes the last one. So Doc has exactly two sections, and a third section number
    /// finds nothing.
    /// </summary>
    const string SectPr = "<w:pPr><w:sectPr/></w:pPr>";
    // section 1: y=2x, z=1; section 2: bookmark B around w=3, then v=4
    static readonly string Body = P(Eq(R("y=2x"))) + P(Eq(R("z=1")), SectPr)
        + P(Eq(R("w=3")), "<w:bookmarkStart w:id=\"5\" w:name=\"B\"/>") + "<w:bookmarkEnd w:id=\"5\"/>" + P(Eq(R("v=4"))) + "<w:sectPr/>";
    static readonly string Doc = "<w:document " + NS + "><w:body>" + Body + "</w:body></w:document>";
    static string Drawing(params string[] eqs) => "<xdr:wsDr xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" xmlns:a14=\"http://schemas.microsoft.com/office/drawing/2010/main\" " + NS + ">"
        + string.Concat(eqs.Select(e => "<xdr:sp><a14:m><m:oMathPara>" + e + "</m:oMathPara></a14:m></xdr:sp>")) + "</xdr:wsDr>";

    readonly string dir = Path.Combine(Path.GetTempPath(), "compile" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// The parts come as alternating entry name and content. A non-null prop adds a property of
    /// that name holding ItemID, the matching itemProps1.xml, and an item1.xml of over 20000
    /// characters. Every compiled output here is shorter than that, so any tail of the old text
    /// left behind by a write-back would make the part fail to parse.
    /// </summary>
    string Package(string name, string prop, params string[] parts)
    {
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, name);
        using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
        {
            if (prop != null) parts = parts.Concat(new[] {
                "docProps/custom.xml", "<Properties xmlns=\"http://schemas.openxmlformats.org/officeDocument/2006/custom-properties\" xmlns:vt=\"http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes\"><property name=\"" + prop + "\"><vt:lpwstr>" + ItemID + "</vt:lpwstr></property></Properties>",
                "customXml/itemProps1.xml", "<ds:datastoreItem ds:itemID=\"" + ItemID + "\" xmlns:ds=\"http://schemas.openxmlformats.org/officeDocument/2006/customXml\"/>",
                "customXml/item1.xml", "<old>" + new string('x', 20000) + "</old>" }).ToArray();
            for (int i = 0; i < parts.Length; i += 2)
                using (var w = new StreamWriter(zip.CreateEntry(parts[i]).Open())) w.Write(parts[i + 1]);
        }
        return path;
    }

    static XmlDocument Load(string path) { var d = new XmlDocument(); d.Load(path); return d; }
    static string[] Names(XmlDocument d) => d.SelectNodes("//Para/@Name").Cast<XmlNode>().Select(n => n.Value).ToArray();
    static string[] Eqs(XmlDocument d) => d.SelectNodes("/XMLOMaths/EQ").Cast<XmlElement>().Select(e => e.GetAttribute("Sec") + ":" + e.GetAttribute("EID")).ToArray();
    const string y = "\U0001D466", z = "\U0001D467", w = "\U0001D464", v = "\U0001D463", x = "\U0001D465";

    /// <summary>
    /// Two compiles into one folder leave Section1AdoMath.xml and Section2AdoMath.xml side by side.
    /// EIDs restart at 1 in each section, and each file lists only its own section's symbols: y
    /// appears in section 1 only, and v in section 2.
    /// </summary>
    [Fact]
    public void CompileWord_KeepsOneSection()
    {
        string docx = Package("a.docx", null, "word/document.xml", Doc);
        new OMathComp().CompileWord(docx, dir, 1);
        new OMathComp().CompileWord(docx, dir, 2);
        var s1 = Load(Path.Combine(dir, "Section1AdoMath.xml"));
        var s2 = Load(Path.Combine(dir, "Section2AdoMath.xml"));
        Assert.Equal(new[] { "1:1", "1:2" }, Eqs(s1));
        Assert.Equal(new[] { "2:1", "2:2" }, Eqs(s2));
        Assert.Contains(y, Names(s1));
        Assert.DoesNotContain(y, Names(s2));
        Assert.Contains(v, Names(s2));
    }

    [Fact]
    public void CompileWord_KeepsTheBookmarkAndWritesThePartBack()
    {
        string docx = Package("b.docx", "CustomPartID_B", "word/document.xml", Doc);
        // With a section name, the bookmark is compiled instead of the whole section, and the
        // output is named after it. Sec 2 is the section that holds B, and the property name
        // CustomPartID_B follows the bookmark just as the PowerPoint test's property follows the
        // slide.
        new OMathComp { sectionName = "B" }.CompileWord(docx, dir, 2);
        var out1 = Load(Path.Combine(dir, "BAdoMath.xml"));
        // Only the bookmarked w=3 is read. Each of its symbols, the operator and the number
        // included, gets a Para in order.
        Assert.Equal(new[] { w, "=", "3" }, Names(out1));
        using (var zip = ZipFile.OpenRead(docx))
        using (var r = new StreamReader(zip.GetEntry("customXml/item1.xml").Open()))
        {
            var part = new XmlDocument();
            part.LoadXml(r.ReadToEnd()); // the old, longer text is gone
            Assert.Equal(out1.DocumentElement.OuterXml, part.DocumentElement.OuterXml);
        }
    }

    [Fact]
    public void CompileWord_MissingBookmarkOrEmptySectionWritesNoEquations()
    {
        string docx = Package("c.docx", null, "word/document.xml", Doc);
        // A bookmark that is not in Doc, and a section number past its two sections, both still
        // write an output file, just with no EQ and no Para. Load would throw if no file were
        // written.
        new OMathComp { sectionName = "None" }.CompileWord(docx, dir, 1);
        new OMathComp().CompileWord(docx, dir, 3);
        foreach (string f in new[] { "NoneAdoMath.xml", "Section3AdoMath.xml" })
        {
            Assert.Empty(Eqs(Load(Path.Combine(dir, f))));
            Assert.Empty(Names(Load(Path.Combine(dir, f))));
        }
    }

    [Fact]
    public void CompilePPT_SubscriptGivesName()
    {
        string pptx = Package("d.pptx", "CustomPartID_Slide1", "ppt/slides/slide1.xml", Drawing(Eq(Sub("x", "1"), R("=3y"))), "ppt/slideLayouts/slideLayout1.xml", Drawing(Eq(R("q=1"))), "ppt/slides/slide10.xml", Drawing(Eq(R("q=2"))));
        var comp = new OMathComp();
        comp.CompilePPT(pptx, dir, 1);
        var d = Load(Path.Combine(dir, "slide1AdoMath.xml"));
        // A subscript joins its base under the name x_1. As the left side of =, that Para is
        // marked Calc Yes, and its f element records Type 17.
        var para = (XmlElement)d.SelectSingleNode("//Para[@Name='" + x + "_1']");
        Assert.Equal("Yes", para.GetAttribute("Calc"));
        Assert.Equal("17", d.SelectSingleNode("//f[@RangeText='" + x + "_1']/@Type").Value);
        Assert.Equal("customXml/itemProps1.xml", comp.itemName);
        using (var zip = ZipFile.OpenRead(pptx)) // slide 1's part holds slide 1, not slide 10
        using (var r = new StreamReader(zip.GetEntry("customXml/item1.xml").Open())) Assert.Equal(d.OuterXml, r.ReadToEnd());
    }

    [Fact]
    public void CompileExcel_CondenseJoinsNumbers()
    {
        string xlsx = Package("e.xlsx", null, "xl/drawings/drawing1.xml", Drawing(Eq(R("y="), R("1"), R("."), R("5"), R("x"))));
        // With Condense, the separate runs 1, . and 5 join into the one number 1.5. Without it
        // they stay apart, so no Para is named 1.5.
        new OMathComp { Condense = true }.CompileExcel(xlsx, dir, 1);
        var names = Names(Load(Path.Combine(dir, "drawing1AdoMath.xml")));
        Assert.Equal(new[] { y, "=", "1.5", x }, names);
        new OMathComp().CompileExcel(xlsx, dir, 1);
        Assert.DoesNotContain("1.5", Names(Load(Path.Combine(dir, "drawing1AdoMath.xml"))));
        // numbers of two equations, or apart by a space, stay apart; a prime typed as ' is a name
        xlsx = Package("e2.xlsx", null, "xl/drawings/drawing1.xml", Drawing(Eq(R("y="), R("2")), Eq(R("1"), R("0"), R("=z'+2 3"))));
        new OMathComp { Condense = true }.CompileExcel(xlsx, dir, 1);
        // The expected names are y, = and 2 from the first equation, then 10, z, ', + and 3. The =
        // and the 2 of the second equation are not listed again, so each name gets one Para
        // however often it is used.
        Assert.Equal(new[] { y, "=", "2", "10", z, "'", "+", "3" }, Names(Load(Path.Combine(dir, "drawing1AdoMath.xml"))));
    }

    [Fact]
    public void CompileVisio_WritesBesideTheFile()
    {
        string vsdx = Package("plan.vsdx", null, "visio/drawings/drawing1.xml", Drawing(Eq(R("z=2")), Eq(R("v=z"))));
        // The output lands in a folder named plan beside the package, whatever extract path is
        // passed.
        new OMathComp().CompileVisio(vsdx, "ignored", 1);
        var d = Load(Path.Combine(dir, "plan", "drawing1AdoMath.xml"));
        Assert.Equal(new[] { "1:1", "1:2" }, Eqs(d));
    }

    [Fact]
    public void CompileWordXML_FlatPackageBySection()
    {
        Directory.CreateDirectory(dir);
        string flat = "<pkg:package xmlns:pkg=\"http://schemas.microsoft.com/office/2006/xmlPackage\"><pkg:part pkg:name=\"/word/document.xml\"><pkg:xmlData>" + Doc + "</pkg:xmlData></pkg:part></pkg:package>";
        // The first argument only places the output in dir. Unlike CompileWord, which restarts
        // EIDs in each section, this keeps the document-wide count, so section 2's equations are
        // the third and fourth.
        new OMathComp().CompileWordXML(Path.Combine(dir, "f.docx"), flat, 2);
        var d = Load(Path.Combine(dir, "Section2AdoMath.xml"));
        Assert.Equal(new[] { "2:3", "2:4" }, Eqs(d));
    }

    [Fact]
    public void CompileMathML_WritesChecksum()
    {
        Directory.CreateDirectory(dir);
        // a function applied by U+2061 at the top level of math, and inside a three-child mrow
        string cos = "<mi>cos</mi><mo>&#x2061;</mo><mrow><mo>(</mo><mn>0</mn><mo>)</mo></mrow>";
        string mml = "<e><math><mi>y</mi><mo>=</mo><mn>2</mn><msub><mi>x</mi><mn>1</mn></msub></math>"
            + "<math><mi>g</mi><mo>=</mo>" + cos + "</math><math><mi>k</mi><mo>=</mo><mrow>" + cos + "</mrow></math></e>";
        new OMathComp().CompileMathML(Path.Combine(dir, "m.docx"), mml, 1);
        var d = Load(Path.Combine(dir, "OutAdoMath.xml"));
        // The output is OutAdoMath.xml whatever name is passed, and MathML letters keep their
        // plain names. The msub gives x and 1 in place, and x_1 only at the end. cos and the
        // U+2061 mo get no Para.
        Assert.Equal(new[] { "y", "=", "2", "x", "1", "g", "(", "0", ")", "k", "x_1" }, Names(d));
        var par = d.SelectSingleNode("//Parameters");
        Assert.Equal(CRC32.GetCRC32(Encoding.UTF8.GetBytes(par.InnerText)).ToString(), par.Attributes["Eps"].Value);
        var e = new SellaRix.OMathExp();
        Assert.True(e.LoadFile(Path.Combine(dir, "OutAdoMath.xml")));
        // Evaluate returns 3, one for each math element. g and k both come out as cos(0) = 1, so
        // the function application is read both at the top level and inside the mrow.
        Assert.Equal(3, e.Evaluate());
        foreach (string name in new[] { "g", "k" })
        {
            e.GetParameterByName(name);
            Assert.Equal(1, e.currPar.Val);
        }
    }

    [Fact]
    public void EpsIsCrc32OfParameterValues()
    {
        // 0xCBF43926 is the well-known CRC-32 check value of the ASCII digits 1 to 9, so CRC32 is
        // the common CRC-32 variant. Eps is that checksum over the Parameters text as UTF-8,
        // written in decimal.
        Assert.Equal(0xCBF43926u, CRC32.GetCRC32(Encoding.ASCII.GetBytes("123456789")));
        string xlsx = Package("g.xlsx", null, "xl/drawings/drawing1.xml", Drawing(Eq(R("y=2"))));
        new OMathComp().CompileExcel(xlsx, dir, 1);
        var par = Load(Path.Combine(dir, "drawing1AdoMath.xml")).SelectSingleNode("//Parameters");
        // InnerText joins the texts of the Paras for y, = and 2 with no separator. This file has
        // not been evaluated, and the joined text is 002.
        Assert.Equal("002", par.InnerText);
        Assert.Equal(CRC32.GetCRC32(Encoding.UTF8.GetBytes("002")).ToString(), par.Attributes["Eps"].Value);
    }
}
