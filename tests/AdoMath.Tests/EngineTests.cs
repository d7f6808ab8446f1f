/*
 * Compiles Word equations, written as Office Math strings, with OMathComp.CompileWordXML and loads
 * the AdoMath file into OMathExp. The tests then check evaluation, edited values, saving with the
 * checksum, copying between engines, bookmark output and the parameter dialog. Each Compile call
 * uses a new numbered folder, so engines in one test never share files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OMathCompXML;
using SellaRix;
using Xunit;

/// <summary>OMathExp (part 001) on AdoMath files compiled by OMathComp from Word equations, as the add-ins load them.</summary>
public class EngineTests
{
    const string NS = "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"";
    static string R(string t) => "<m:r><m:t>" + t + "</m:t></m:r>";
    static string Frac(string n, string d) => "<m:f><m:num>" + n + "</m:num><m:den>" + d + "</m:den></m:f>";
    static string Rad(string deg, string e) => "<m:rad><m:deg>" + deg + "</m:deg><m:e>" + e + "</m:e></m:rad>";
    static string Sup(string e, string s) => "<m:sSup><m:e>" + e + "</m:e><m:sup>" + s + "</m:sup></m:sSup>";
    static string Sub(string e, string s) => "<m:sSub><m:e>" + e + "</m:e><m:sub>" + s + "</m:sub></m:sSub>";
    /// <summary>
    /// A plain name becomes an upright run. Markup starting with &lt; is used as the name itself,
    /// so sin² or log₂ can be built from Sup or Sub.
    /// </summary>
    static string Func(string name, string e) => "<m:func><m:fName>" + (name.StartsWith("<") ? name : "<m:r><m:rPr><m:sty m:val=\"p\"/></m:rPr><m:t>" + name + "</m:t></m:r>") + "</m:fName><m:e>" + e + "</m:e></m:func>";
    static string Nary(string chr, string sub, string sup, string e) => "<m:nary><m:naryPr><m:chr m:val=\"" + chr + "\"/></m:naryPr><m:sub>" + sub + "</m:sub><m:sup>" + sup + "</m:sup><m:e>" + e + "</m:e></m:nary>";
    static string EqArr(params string[] rows) => "<m:eqArr>" + string.Concat(rows.Select(r => "<m:e>" + r + "</m:e>")) + "</m:eqArr>";
    // a letter as BuildXML names it (math italic)
    static string I(char c) => char.ConvertFromUtf32(0x1D44E + c - 'a');

    readonly string dir = Path.Combine(Path.GetTempPath(), "engine" + Guid.NewGuid().ToString("N"));
    int files;

    /// <summary>One Word paragraph an equation, compiled with OMathComp and loaded with LoadFile.</summary>
    OMathExp Compile(params string[] eqs)
    {
        // The sectPr at the end of the body puts every paragraph in section 1, which is why
        // Section1AdoMath.xml is the file loaded.
        string doc = "<w:document " + NS + "><w:body>" + string.Concat(eqs.Select(e => "<w:p><m:oMath>" + e + "</m:oMath></w:p>")) + "<w:sectPr/></w:body></w:document>";
        string d = Path.Combine(dir, (++files).ToString());
        Directory.CreateDirectory(d);
        var c = new OMathComp { sectionName = "", Condense = true, SubPrefix = "_", DefaultFormat = "G4" };
        c.CompileWordXML(Path.Combine(d, "doc.xml"), doc, 1);
        var x = new OMathExp();
        Assert.True(x.LoadFile(Path.Combine(d, "Section1AdoMath.xml")));
        return x;
    }

    /// <summary>
    /// GetParameterByName sets currPar and returns a 1-based index, which KeepCopyAndPointToComma
    /// lowers by 1 to index xmlPars. A result of 0 or less means the name is missing.
    /// </summary>
    static double V(OMathExp x, string name)
    {
        Assert.True(x.GetParameterByName(name) > 0, "no parameter " + name);
        return x.currPar.Val;
    }

    [Fact]
    public void WordEquations_EvaluateChangeSaveAndReload()
    {
        // a=2 and b=3 give c=2·3+1=7, d=7/2=3.5 and e_1=√3.5. Evaluate returns 5, one for each
        // equation.
        var x = Compile(R("a=2"), R("b=3"), R("c=a·b+1"), R("d=") + Frac(R("c"), R("2")), Sub(R("e"), R("1")) + R("=") + Rad("", R("d")));
        Assert.Equal(5, x.Evaluate());
        Assert.Equal(7, V(x, I('c')));
        Assert.Equal(3.5, V(x, I('d')));
        Assert.Equal(Math.Sqrt(3.5), V(x, I('e') + "_1"), 12);

        // After a is set to 4, a new Evaluate gives c=4·3+1=13, d=6.5 and e_1=√6.5.
        x.SetParamValueInit(I('a'), "4");
        x.Evaluate();
        Assert.Equal(13, V(x, I('c')));
        Assert.Equal(Math.Sqrt(6.5), V(x, I('e') + "_1"), 12);

        string f = Path.Combine(dir, "saved.xml");
        Assert.True(x.SaveFile(f));
        var y = new OMathExp();
        Assert.True(y.LoadFile(f));
        Assert.True(y.GetCRC());
        Assert.Equal(13, V(y, I('c')));
        y.SetParamValueInit(I('b'), "9");
        // The reloaded values match their checksum until b is changed without saving, at which
        // point GetCRC turns false.
        Assert.False(y.GetCRC());
    }

    [Fact]
    public void Rules_PrecedenceFunctionsFractionsRootsPowersSums()
    {
        // p=2+12−3−1=10 mixes U+2212 and the ASCII minus; q=−6+(2)(3)=0 multiplies adjacent
        // brackets; r=2·3²=18; s=∛27+1/4=3.25; t=cos 0+ln 1=1; u=(1+2+3+4)+(1·2·3)=16.
        var x = Compile(
            R("p=2+3·4−6/2-1"),
            R("q=−2·3+(1+1)(2+1)"),
            R("r=2") + Sup(R("3"), R("2")),
            R("s=") + Rad(R("3"), R("27")) + R("+") + Frac(R("1"), R("4")),
            R("t=") + Func("cos", R("0")) + R("+") + Func("ln", R("1")),
            R("u=") + Nary("∑", R("i=1"), R("4"), R("i")) + R("+") + Nary("∏", R("j=1"), R("3"), R("j")),
            R("v=") + Func(Sup(R("sin"), R("2")), R("0")) + R("+") + Func(Sup(R("cos"), R("2")), R("0")),
            R("w=") + Func(Sub(R("log"), R("2")), R("8")));
        Assert.Equal(8, x.Evaluate());
        Assert.Equal(10, V(x, I('p')));
        Assert.Equal(0, V(x, I('q')));
        Assert.Equal(18, V(x, I('r')));
        Assert.Equal(3.25, V(x, I('s')), 12);
        Assert.Equal(1, V(x, I('t')));
        Assert.Equal(16, V(x, I('u')));
        Assert.Equal(1, V(x, I('v')), 12);   // the power of sin² applies to the result
        Assert.Equal(3, V(x, I('w')), 12);   // the subscript of log₂ is its base
    }

    [Fact]
    public void Equations_DependencyOrderArraysAndErrors()
    {
        // z and y come before x in the document, yet z=8 follows from x=3 and y=4, so equations
        // run in dependency order. Both k and m take g+1=7. The groupChr and ∫ equations are
        // logged and not counted, so Evaluate returns 5 of 7.
        var x = Compile(R("z=2y"), R("y=x+1"), R("x=3"),
            EqArr(R("g=2x"), R("k,m=g+1")),
            R("w=") + "<m:groupChr><m:e>" + R("x") + "</m:e></m:groupChr>",
            R("v=") + Nary("∫", R("0"), R("1"), R("x")));
        Assert.Equal(5, x.Evaluate());
        Assert.Equal(8, V(x, I('z')));
        Assert.Equal(7, V(x, I('m')));
        Assert.Contains("groupChr", x.ErrLog);
        Assert.Contains("∫", x.ErrLog);

        // With x=1 the chain gives y=2, z=4, g=2 and k=3.
        x.SetParamValueInit(I('x'), "1");
        x.Evaluate();
        Assert.Equal(4, V(x, I('z')));
        Assert.Equal(3, V(x, I('k')));
    }

    [Fact]
    public void KeepCopyAndPointToComma()
    {
        var a = Compile(R("a=2"), R("c=a+1"));
        var b = Compile(R("a=5"), R("c=10a"));
        a.Evaluate();
        b.Evaluate();
        // KeepParsFrom takes a=5 from b but leaves c at 3. CopyParsFrom then brings over b's
        // computed c=10·5=50.
        a.KeepParsFrom(b);
        Assert.Equal(5, V(a, I('a')));
        Assert.Equal(3, V(a, I('c')));
        a.CopyParsFrom(b);
        Assert.Equal(50, V(a, I('c')));

        // ToString uses the current culture. CopyPars_PTC then writes the value with a comma into
        // the node found in xmlPars.
        a.SetParamValueInit(I('a'), (2.5).ToString());
        a.CopyPars_PTC();
        Assert.Equal("2,5", a.xmlPars[a.GetParameterByName(I('a')) - 1].InnerText);
    }

    [Fact]
    public void PrintParsBook_WritesFormattedValueAtPrefixedBookmark()
    {
        var x = Compile(R("a=2"), R("c=a/3"));
        x.Evaluate();
        string doc = Path.Combine(dir, "book.xml");
        File.WriteAllText(doc, "<Document><Section><Bookmark Name=\"S1_" + I('c') + "\"><Paragraph>?</Paragraph></Bookmark></Section></Document>");
        x.aDoc = new Microsoft.Office.Interop.Word.Application().Documents.Open(doc);
        x.BookPrefix = "S1_";
        // The bookmark is found under BookPrefix plus the parameter name. c=2/3 printed in the G4
        // default format reads 0.6667, and PrintParsBook returns 1, once for this bookmark.
        Assert.Equal(1, x.PrintParsBook());
        Assert.StartsWith("0.6667", x.aDoc.Bookmarks["S1_" + I('c')].Range.Text);
    }

    [Fact]
    public void DisplayPars_OkWritesValueAndEvaluates()
    {
        var x = Compile(R("a=2"), R("c=a+1"));
        x.Evaluate();
        // Edit puts 10 in the Value cell of the row for a in the form's only grid. DisplayPars
        // returning true then re-evaluates, giving c=11.
        using (new DialogAnswer { Edit = f => {
            var g = f.Controls.OfType<DataGridView>().Single();
            g.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == I('a')).Cells["Value"].Value = "10"; } })
            Assert.True(x.DisplayPars());
        Assert.Equal(11, V(x, I('c')));
        // the parameter list skips a PID that is not listed
        ((System.Xml.XmlElement)x.xmlDoc.SelectSingleNode("//Para[@PID='1']")).SetAttribute("Assign", "No");
        var list = new ListItems();
        new OMathOffice().DisplaParsList(list, x);
        // The list then holds c alone, with no operator or number names in it.
        Assert.Equal(new[] { I('c') }, list);
    }

    /// <summary>A list control as DisplaParsList fills it: Clear and AddItem.</summary>
    public class ListItems : System.Collections.Generic.List<string> { public void AddItem(string s) => Add(s); }
}
