/*
 * Drives the Word add-in end to end through its ribbon. xUnit builds a fresh instance for each
 * test, and the constructor writes a two-section document with custom XML parts, opens it in a new
 * Word application, starts the add-in and ribbon, resets them and selects section 1. Tests raise
 * ribbon events through reflection on the ribbon's fields, while DialogAnswer answers message
 * boxes or forms and collects their texts. Results are checked in the document (tables, bookmarks,
 * charts, canvas items) or through the add-in's expression object r.xe. Section 1 holds y = 2x + b
 * with x = 1 and b = 3, so y starts at 5; section 2 holds w = 3y.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Office.Tools.Ribbon;
using OMathCompXML;
using SellaRix;
using WordAddInAdo;
using Xunit;
using Core = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

/// <summary>
/// The Word add-in (003): each job raised from its ribbon control, on a document the test builds,
/// started as OfficeHost starts it (ThisAddIn, Startup, the ribbon, Load, Reset, a section chosen).
/// </summary>
public class WordTests
{
    /// <summary>
    /// Maps a lowercase letter to one character offset from code point 0x1D44E, so 'a' gives
    /// 0x1D44E and 'x' gives 0x1D44E + 23. These lie above 0xFFFF, so ConvertFromUtf32 returns a
    /// two-char surrogate pair. The strings serve as the parameter and bookmark names throughout.
    /// </summary>
    static string I(char c) => char.ConvertFromUtf32(0x1D44E + c - 'a');
    static readonly string X = I('x'), Y = I('y'), B = I('b'), W = I('w');
    /// <summary>
    /// Fixed GUIDs for the two sections' custom XML parts; the CustomPartID_Sec1 and
    /// CustomPartID_Sec2 properties point at them, and saving parts is expected to replace Id1 with
    /// a new id.
    /// </summary>
    const string Id1 = "{11111111-1111-1111-1111-111111111111}", Id2 = "{22222222-2222-2222-2222-222222222222}";

    /// <summary>
    /// A new folder under the temp path for each test instance, so files written by one test
    /// (Doc.xml, Doc_Sec1.xml, compiled sections) never collide with another's.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "word" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// A new Word instance per test; doc and r are bound to it in the constructor and stay
    /// readonly.
    /// </summary>
    readonly Word.Application app = new Word.Application();
    readonly Word.Document doc;
    readonly RibbonWordAdo r;

    /// <summary>An equation compiled by OMathComp, its inputs set; x is swept from 0 to 4 in 5 steps and y drawn.</summary>
    string Expression(string equation, params string[] inputs)
    {
        // Namespace declarations for the w and m prefixes of the wrapper document below, so
        // OMathComp sees a WordprocessingML body with one Office Math run.
        const string NS = "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"";
        // Each compilation gets its own subfolder, because the section file is then loaded under
        // the fixed name Section1AdoMath.xml and two calls would otherwise share it.
        string d = Path.Combine(dir, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(d);
        new OMathComp { sectionName = "", Condense = true, SubPrefix = "_", DefaultFormat = "G4" }.CompileWordXML(Path.Combine(d, "doc.xml"),
            "<w:document " + NS + "><w:body><w:p><m:oMath><m:r><m:t>" + equation + "</m:t></m:r></m:oMath></w:p><w:sectPr/></w:body></w:document>", 1);
        var e = new OMathExp();
        // The section file must load; false here means the compile produced nothing usable.
        Assert.True(e.LoadFile(Path.Combine(d, "Section1AdoMath.xml")));
        // inputs holds name and value pairs: (X, "1", B, "3") sets x to 1 and b to 3. An odd count
        // would index past the end.
        for (int i = 0; i < inputs.Length; i += 2) e.SetParamValueInit(inputs[i], inputs[i + 1]);
        // X1 = 0, X2 = 4 and Nx = 5 give the sweep points 0, 1, 2, 3, 4, which
        // ChartSeriesSweepsTheArgument expects as the series' x values.
        e.ArgName = X; e.xName = X; e.X1 = 0; e.X2 = 4; e.Nx = 5;
        ((XmlElement)e.xmlDoc.SelectSingleNode("//Para[@Name='" + Y + "']")).SetAttribute("Graph", "Yes");
        // The CRC is set after every edit above, including the Graph attribute, so LoadPartWord
        // reports the part as OK; a later change to a value makes it report Corrupted.
        e.SetCRC();
        return e.xmlDoc.DocumentElement.OuterXml;
    }

    /// <summary>Builds Doc.xml (section 1: y = 2x + b, bookmarks, a table, a chart, a sketch, a canvas; section 2: w = 3y) and starts the add-in on it.</summary>
    public WordTests()
    {
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "Doc.xml");
        // Mixes math paragraphs, bookmarks named by the I() letters, a header-only table, a chart,
        // and a sketch chart with two tagged shapes. It also has a canvas whose AltText tags
        // (LEFT, TOP, TEXTN, TEXTCONN, POINT1) the apply and read buttons act on. Part ids are
        // tied to sections through custom document properties.
        File.WriteAllText(path, "<Document><Section><Paragraph Math='Yes'>y=2x+b</Paragraph>" +
            "<Bookmark Name='" + X + "'>0</Bookmark><Bookmark Name='" + Y + "'>0</Bookmark>" +
            "<Table><Row><Cell>No</Cell><Cell>Name</Cell></Row></Table>" +
            "<Chart Name='Chart 1' Title='t'/>" +
            "<Chart Name='Sketch 1'><Shape Name='Dot' AltText='LEFT=" + X + "'/><Shape Name='Line' Type='msoLine' AltText='POINT1=Dot'/></Chart>" +
            "<Canvas Name='Canvas 1'><Shape Name='BoxA' AltText='LEFT=" + X + "|TOP=" + Y + "'/><Shape Name='BoxB' Left='200'/>" +
            "<Shape Name='Link' Type='msoLine' Begin='BoxA' End='BoxB'/><Shape Name='Label' Type='msoTextBox' AltText='TEXTN=" + Y + "|TEXTCONN=Link'/></Canvas>" +
            "</Section><Section><Bookmark Name='Calc'><Paragraph Math='Yes'>w=3y</Paragraph></Bookmark></Section>" +
            "<CustomDocumentProperties><Property Name='CustomPartID_Sec1'>" + Id1 + "</Property><Property Name='CustomPartID_Sec2'>" + Id2 + "</Property></CustomDocumentProperties>" +
            "<CustomXMLParts><Part Id='" + Id1 + "'>" + Expression("y=2x+b", X, "1", B, "3") + "</Part><Part Id='" + Id2 + "'>" + Expression("w=3y", Y, "0") + "</Part></CustomXMLParts></Document>");
        doc = app.Documents.Open(path);
        new ThisAddIn(app).OnStartup();
        r = new RibbonWordAdo();
        r.OnLoad();
        // Reset may raise message boxes, so it runs inside a DialogAnswer that answers them; their
        // texts are not used.
        using (new DialogAnswer()) C<RibbonButton>("buttonReset").PerformClick();
        // Picking index 1 first makes the later pick of index 0 a real change, so section 1's part
        // loads even though the box may already show it.
        using (new DialogAnswer())
        {
            Box("comboBoxSection").SelectItemByUser(1);   // the user picks section 2, then section 1
            Box("comboBoxSection").SelectItemByUser(0);
        }
    }

    /// <summary>
    /// Reads a ribbon control from a field of r by name, public or not. A wrong name makes GetField
    /// return null and GetValue throw, and a wrong T fails the cast.
    /// </summary>
    T C<T>(string name) => (T)typeof(RibbonWordAdo).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(r);
    RibbonComboBox Box(string name) => C<RibbonComboBox>(name);
    static string[] Labels(RibbonComboBox b) => b.Items.Select(i => i.Label).ToArray();
    Word.Shape Canvas(string item) => doc.Shapes["Canvas 1"].CanvasItems.Item(item);
    Word.Chart Chart(string name) => doc.Shapes[name].Chart;
    /// <summary>
    /// Always the first table of section 1, the header-only table from Doc.xml that the print and
    /// clear buttons fill and empty.
    /// </summary>
    Word.Table Table => doc.Sections[1].Range.Tables[1];

    double V(string name)
    {
        // GetParameterByName sets currPar as a side effect, so it must run before currPar is read.
        r.xe.GetParameterByName(name);
        return r.xe.currPar.Val;
    }

    /// <summary>A user's click on a button, its message boxes and dialogs answered; gives their texts.</summary>
    DialogAnswer Click(string button, string file = null, Action<Form> edit = null)
    {
        // FileName answers a file dialog and Edit can change a form's controls before it is
        // accepted. The texts are read from the returned answer once the using block has disposed
        // it.
        var a = new DialogAnswer { FileName = file, Edit = edit };
        using (a) C<RibbonButton>(button).PerformClick();
        return a;
    }

    /// <summary>
    /// Like Click, but for a combo box whose text the user sets, which raises its change handlers.
    /// </summary>
    DialogAnswer Pick(string box, string text)
    {
        var a = new DialogAnswer();
        using (a) Box(box).SetTextByUser(text);
        return a;
    }

    /// <summary>
    /// Toggles checkBoxExternal; several tests click it once before buttons such as buttonGetSec,
    /// buttonSaveXML and buttonPTC.
    /// </summary>
    void Extra() => C<RibbonCheckBox>("checkBoxExternal").PerformClick();

    /// <summary>
    /// With section 1 chosen, every list reflects it: one list item, bookmarks x and y, both charts
    /// as chart names but only Sketch 1 as a sketch, the canvas, and both parts. Parameter labels
    /// are sorted ordinally so the check does not depend on their order in the box.
    /// </summary>
    [Fact]
    public void ChoosingTheSectionFillsTheListsAndLoadsItsPart()
    {
        Assert.Equal(new[] { "1", "2" }, Labels(Box("comboBoxSection")));
        Assert.Equal(new[] { "1" }, Labels(Box("comboBoxList")));
        Assert.Equal(new[] { X, Y }, Labels(Box("comboBoxBook")));
        Assert.Equal(new[] { "Chart 1", "Sketch 1" }, Labels(Box("comboBoxChartName")));
        Assert.Equal(new[] { "Sketch 1" }, Labels(Box("comboBoxSketchName")));
        Assert.Equal(new[] { "Canvas 1" }, Labels(Box("comboBoxCanvasName")));
        Assert.Equal(new[] { "CustomPartID_Sec1: " + Id1, "CustomPartID_Sec2: " + Id2 }, Labels(Box("comboBoxParts")));
        Assert.Equal(new[] { B, X, Y }, Labels(Box("comboBoxPar")).OrderBy(s => s, StringComparer.Ordinal).ToArray());
        Assert.Equal(5, V(Y));
        C<RibbonToggleButton>("toggleButtonChart").PerformClick();
        Assert.Equal(new[] { "Result Chart found: Sketch 1" }, Pick("comboBoxChartName", "Sketch 1").Texts);
        Assert.Same(Chart("Sketch 1"), r.ResultChart);
        Assert.Equal(new[] { "No canvas: Chart 1" }, Pick("comboBoxCanvasName", "Chart 1").Texts);   // a chart is no canvas
        Assert.Equal(new[] { "Result Canvas found: Canvas 1" }, Pick("comboBoxCanvasName", "Canvas 1").Texts);
    }

    /// <summary>
    /// Choosing x fills the value box with 1. Setting 4, flagging Graph and clicking Set evaluates
    /// y = 2·4 + 3 = 11 and leaves Graph true on the current parameter.
    /// </summary>
    [Fact]
    public void SetValueAndFlagsEvaluateAgain()
    {
        Box("comboBoxPar").SetTextByUser(X);
        Assert.Equal("1", C<RibbonEditBox>("editBoxVal").Text);
        C<RibbonEditBox>("editBoxVal").SetTextByUser("4");
        C<RibbonCheckBox>("checkBoxGraph").PerformClick();
        Click("buttonSet");
        Assert.Equal(11, V(Y));
        Assert.True(r.xe.currPar.Graph);
    }

    /// <summary>
    /// The modals dialog sets Nx to 7; the params dialog edits x's Value cell to 10, after which y
    /// = 2·10 + 3 = 23.
    /// </summary>
    [Fact]
    public void ParamsAndModalsDialogsChangeTheExpression()
    {
        using (new DialogAnswer { Edit = f => f.Controls.Find("Nx", true)[0].Text = "7" })
            C<RibbonGroup>("groupModals").PerformDialogLauncherClick();
        Assert.Equal(7, r.xe.Nx);
        using (new DialogAnswer
        {
            Edit = f => f.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                .First(w => (string)w.Cells["Name"].Value == X).Cells["Value"].Value = "10"
        })
            C<RibbonGroup>("groupParams").PerformDialogLauncherClick();
        Assert.Equal(23, V(Y));
    }

    /// <summary>
    /// Print writes three columns, one row per parameter after the header; typing 6 for x and
    /// reading back gives y = 2·6 + 3 = 15. Clear leaves the header and one empty row. Select table
    /// sets ResultTable only when the selection is in a table, so it stays null for section 2.
    /// </summary>
    [Fact]
    public void PrintReadClearAndSelectTable()
    {
        Click("buttonPrintTable");
        Assert.Equal(3, Table.Columns.Count);
        // Rows from 2 on are keyed by the name in column 2, with Word's end-of-cell marks \r\a
        // trimmed, so the checks do not depend on the order parameters are printed.
        var printed = Enumerable.Range(2, Table.Rows.Count - 1).ToDictionary(i => Table.Cell(i, 2).Range.Text.TrimEnd('\r', '\a'), i => i);
        Assert.Equal("5\r\a", Table.Cell(printed[Y], 3).Range.Text);
        Table.Cell(printed[X], 3).Range.Text = "6";   // the user types a new value into the table and reads it back
        Click("buttonReadTable");
        Assert.Equal(15, V(Y));
        Click("buttonClearTable");
        Assert.Equal(2, Table.Rows.Count);
        Assert.Equal("\r\a", Table.Cell(2, 3).Range.Text);
        r.ResultTable = null;
        doc.Sections[2].Range.Select();
        Click("buttonSelectTable");   // no table in the selection
        Assert.Null(r.ResultTable);
        Table.Select();
        Click("buttonSelectTable");
        Assert.Same(Table, r.ResultTable);
        Extra();
        Assert.Equal("Selection Section Index: 1", Click("buttonGetSec").Texts.Single());
    }

    /// <summary>
    /// With the bookmark option off the button shows only one message. Once it is on, it writes y =
    /// 5 and x = 1 into the bookmarks, and reading x = 2 back gives y = 2·2 + 3 = 7.
    /// </summary>
    [Fact]
    public void PrintBookAndReadBook()
    {
        Assert.Equal(new[] { "Check Bookmarks" }, Click("buttonPrintBookmarks").Texts);   // the option is off
        r.xe.Bookmarks = true;
        Click("buttonPrintBookmarks");
        Assert.Equal("5", doc.Bookmarks[Y].Range.Text);
        Assert.Equal("1", doc.Bookmarks[X].Range.Text);
        doc.Bookmarks[X].Range.Text = "2";
        Click("buttonReadBookmarks");
        Assert.Equal(2, V(X));
        Assert.Equal(7, V(Y));
    }

    /// <summary>
    /// One series named y(x) is added over the sweep 0..4, giving 3, 5, 7, 9, 11 with b = 3, and x
    /// returns to 1 afterwards. Two xyAxis clicks in a row check that the second fill also
    /// finishes.
    /// </summary>
    [Fact]
    public void ChartSeriesSweepsTheArgument()
    {
        C<RibbonToggleButton>("toggleButtonChart").PerformClick();
        Assert.Contains("Adding Series finished.", Click("buttonChart").Texts);
        Word.SeriesCollection sc = Chart("Chart 1").SeriesCollection();
        Assert.Equal(1, sc.Count);
        Assert.Equal(Y + "(" + X + ")", sc[1].Name);
        Assert.Equal(new double[] { 0, 1, 2, 3, 4 }, (double[])sc[1].XValues);
        Assert.Equal(new double[] { 3, 5, 7, 9, 11 }, (double[])sc[1].Values);
        Assert.Equal(1, V(X));   // the argument is restored
        r.xe.xyAxis = true;   // the grid goes through the chart's data workbook, opened anew each click
        Assert.Contains("fill Chart XY finished", Click("buttonChart").Texts);
        Assert.Contains("fill Chart XY finished", Click("buttonChart").Texts);
    }

    /// <summary>
    /// Items are placed at 3.6 points a unit: x = 1 gives Left 3.6 and y = 5 gives Top −18. The
    /// label shows y=5 centred between BoxA's left 3.6 and BoxB's left 200, at 101.8. Moving BoxA
    /// to 7.2 and reading gives x = 2 and y = 7.
    /// </summary>
    [Fact]
    public void ApplyCanvasMovesItemsByTheirTagsAndReadTakesThemBack()
    {
        C<RibbonToggleButton>("toggleButtonChart").PerformClick();
        Click("buttonApplyCart");
        Assert.Equal(3.6f, Canvas("BoxA").Left);     // LEFT=x: 3.6 points a unit on a canvas
        Assert.Equal(-18f, Canvas("BoxA").Top);      // TOP=y: up is minus
        Assert.Equal(Y + "=5", Canvas("Label").TextFrame.TextRange.Text);
        Assert.Equal((3.6f + 200f) / 2, Canvas("Label").Left);   // TEXTCONN: between the shapes the link joins
        Canvas("BoxA").Left = 2 * 3.6f;
        Click("buttonReadChart");
        Assert.Equal(2, V(X));
        Assert.Equal(7, V(Y));
        // HCENTER and VCENTER put an item's centre on the point (BoxB is 100 points square) and read it from there
        Canvas("BoxB").AlternativeText = "HCENTER=" + B + "|VCENTER=" + B + "|ANGLE1R=" + X;
        Canvas("BoxB").Adjustments = new Core.Adjustments(0, 90);
        Click("buttonApplyCart");
        // x is 2 after the read, so the angle is 360 − 2·180/π ≈ 245.408 degrees.
        Assert.Equal(360 - 2 * 180 / Math.PI, Canvas("BoxB").Adjustments[2], 3);   // ANGLE1R = x = 2 radians, mirrored, in degrees
        // b = 3 puts the centre at 10.8 points, less half of BoxB's 100-point side: 10.8 − 50 =
        // −39.2 for Left and −10.8 − 50 = −60.8 for Top.
        Assert.Equal(3 * 3.6f - 50, Canvas("BoxB").Left, 3);
        Assert.Equal(-3 * 3.6f - 50, Canvas("BoxB").Top, 3);
        Click("buttonReadChart");
        Assert.Equal(3, V(B), 4);
        // ShapeRead20 is called directly with the same 3.6 scale and must read the same b = 3 the
        // button read.
        r.xo.ShapeRead20(r.xe, Canvas("BoxB"), 3.6f);
        Assert.Equal(3, V(B), 4);
    }

    /// <summary>
    /// After both picks the shape list holds Dot and Line, and the sketch series holds y over the
    /// sweep. After apply, moving Dot to 36 points and reading gives x = 36 / 3.6 = 10. The
    /// AltText, z-order and name boxes then act on the chosen shape Line, which ends first in the
    /// list as Line B.
    /// </summary>
    [Fact]
    public void SketchSeriesApplyReadAndShapeNameAltTextZOrder()
    {
        C<RibbonToggleButton>("toggleButtonSketch").PerformClick();
        Pick("comboBoxSketchName", "-");   // the box shows "Sketch 1" already: the user picks it again
        Pick("comboBoxSketchName", "Sketch 1");
        Assert.Equal(new[] { "Dot", "Line" }, Labels(Box("comboBoxShapeName")));
        Click("buttonSketch");
        Word.Chart sketch = Chart("Sketch 1");
        Assert.Equal(new double[] { 3, 5, 7, 9, 11 }, (double[])sketch.SeriesCollection()[1].Values);
        Click("buttonApplySketch");
        Assert.Equal(72f, sketch.Shapes["Dot"].Left);
        Assert.Equal(72f, ((float[,])sketch.Shapes["Line"].Nodes.Item(1).Points)[0, 0]);   // POINT1: node 1 at the dot's left edge
        sketch.Shapes["Dot"].Left = 36f;
        Click("buttonReadSketch");
        Assert.Equal(10, V(X), 4);   // a Word sketch is read at 3.6 points a unit
        Extra();
        Pick("comboBoxShapeName", "Line");
        Assert.Equal("POINT1=Dot", C<RibbonEditBox>("editBoxAltText").Text);
        C<RibbonEditBox>("editBoxAltText").SetTextByUser("POINT2=Dot");
        using (new DialogAnswer()) C<RibbonEditBox>("editBoxZOrder").SetTextByUser("5");   // past the front: the move ends
        using (new DialogAnswer()) C<RibbonEditBox>("editBoxZOrder").SetTextByUser("x");   // no number: the move ends
        using (new DialogAnswer()) C<RibbonEditBox>("editBoxZOrder").SetTextByUser("1");
        C<RibbonEditBox>("editBoxShapeName").SetTextByUser("Line B");
        Assert.Equal(new[] { "Line B", "Dot" }, sketch.Shapes.Cast<Word.Shape>().Select(s => s.Name).ToArray());
        Assert.Equal("POINT2=Dot", sketch.Shapes["Line B"].AlternativeText);
    }

    /// <summary>
    /// With x set to 5, saving parts writes a new part and points the Sec1 property at its id, so
    /// loading gives y = 2·5 + 3 = 13. Renumbering the first parameter's PID to 9 and saving still
    /// lets the load finish.
    /// </summary>
    [Fact]
    public void SavePartsThenLoadPartsChecksTheCRC()
    {
        r.xe.SetParamValueInit(X, "5");
        Assert.Contains("XML Saved.", Click("buttonSaveParts").Texts);
        string id = (string)((Core.DocumentProperties)doc.CustomDocumentProperties)["CustomPartID_Sec1"].Value;
        Assert.NotEqual(Id1, id);
        doc.Save();
        // A separate application opens the saved file, and LoadPartWord checks its part there: OK
        // at first, Corrupted once 5 is replaced by 6 without a new CRC.
        Word.Document again = new Word.Application().Documents.Open(doc.FullName);
        var x = new OMathExp { aDoc = again };
        using (var a = new DialogAnswer()) { new OMathOffice().LoadPartWord(1, x); Assert.Equal(new[] { id + " OK" }, a.Texts); }
        r.xe.Init();
        Click("buttonLoadParts");
        Assert.Equal(13, V(Y));
        string part = again.CustomXMLParts.SelectByID(id).XML;
        again.CustomXMLParts.SelectByID(id).LoadXML(part.Replace(">5<", ">6<"));   // a value changed behind the CRC
        using (var a = new DialogAnswer()) { new OMathOffice().LoadPartWord(1, x); Assert.Equal(new[] { id + " Corrupted." }, a.Texts); }
        using (new DialogAnswer { Edit = f => f.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
            .First(w => (string)w.Cells["PID"].Value == "1").Cells["PID"].Value = "9" })
            C<RibbonGroup>("groupParams").PerformDialogLauncherClick();   // the user numbers the first parameter last
        Click("buttonSaveParts");
        Assert.Contains("XML Loaded", Click("buttonLoadParts").Texts);   // no parameter has PID 1
    }

    /// <summary>
    /// Saving writes Doc_Sec1.xml next to the document. Renamed to DocAdoMath.xml and given to the
    /// load dialog, it restores x = 1 and y = 5 over the x = 9 set meanwhile. The second save
    /// checks that the output name is built beside Doc.xml even when the folder name has a dot.
    /// </summary>
    [Fact]
    public void SaveFileThenLoadFileBringsTheValuesBack()
    {
        Extra();
        Click("buttonSaveXML");
        string file = Path.Combine(dir, "Doc_Sec1.xml");
        Assert.True(File.Exists(file));
        string adoMath = Path.Combine(dir, "DocAdoMath.xml");
        File.Move(file, adoMath);
        r.xe.SetParamValueInit(X, "9");
        Click("buttonLoadXML", adoMath);
        Assert.Equal(1, V(X));
        Assert.Equal(5, V(Y));
        Directory.CreateDirectory(Path.Combine(dir, "v1.2"));
        doc.SaveAs(Path.Combine(dir, "v1.2", "Doc.xml"));   // a folder whose name has a dot
        Click("buttonSaveXML");
        Assert.True(File.Exists(Path.Combine(dir, "v1.2", "Doc_Sec1.xml")));
    }

    /// <summary>
    /// Section 2 starts with y = 0, so w = 0; copying pars brings section 1's y = 5, and after
    /// Evaluate w = 3·5 = 15.
    /// </summary>
    [Fact]
    public void CopyParsTakesTheValuesOfThePreviousSection()
    {
        Pick("comboBoxSection", "2");
        Assert.Equal(0, V(W));
        Click("buttonCopyPars");
        r.xe.Evaluate();
        Assert.Equal(5, V(Y));
        Assert.Equal(15, V(W));
    }

    /// <summary>
    /// 2.5 is formatted with the current culture, and after the button some Para node's text must
    /// be exactly 2,5.
    /// </summary>
    [Fact]
    public void PointToCommaChangesTheDecimalSeparator()
    {
        Extra();
        r.xe.SetParamValueInit(B, (2.5).ToString());
        Click("buttonPTC");
        Assert.Contains(r.xe.xmlDoc.SelectNodes("//Para").Cast<XmlNode>(), p => p.InnerText == "2,5");
    }

    /// <summary>
    /// Exporting to bookmark Calc saves the document with a CustomPartID_Calc property. Choosing
    /// Calc later in section 2 loads that part, so y goes from 0 back to 5. The Excel and
    /// PowerPoint exports only report that the application is not running. Exporting to New2
    /// creates that bookmark with one equation in it.
    /// </summary>
    [Fact]
    public void ExportToABookmarkStoresTheExpressionThatChoosingTheBookmarkLoads()
    {
        C<RibbonToggleButton>("toggleButtonExport").PerformClick();
        Assert.True(C<RibbonGroup>("groupExport").Visible);
        Pick("comboBoxBook", "Calc");   // no expression stored for it yet: section 1's stays
        Assert.Equal(5, V(Y));
        Assert.Contains("Exported to Bookmark: Calc", Click("buttonExportWord").Texts);
        Assert.Contains("Excel Application not running", Click("buttonExportExcel").Texts);
        Assert.Contains("PowerPoint not running", Click("buttonExportPPT").Texts);
        Assert.Contains("CustomPartID_Calc", File.ReadAllText(doc.FullName));   // the export saved the document
        Pick("comboBoxSection", "2");
        Assert.Equal(0, V(Y));
        Pick("comboBoxBook", "Calc");
        Assert.Equal(5, V(Y));
        Assert.Equal(new[] { "Calc" }, Labels(Box("comboBoxBook")));
        C<RibbonEditBox>("editBoxNameCopy").SetTextByUser("New2");   // a bookmark the document lacks
        Assert.Contains("Exported to Bookmark: New2", Click("buttonExportWord").Texts);
        Assert.Equal(1, doc.Bookmarks["New2"].Range.OMaths.Count);
        Assert.Contains("CustomPartID_New2", File.ReadAllText(doc.FullName));
    }

    /// <summary>
    /// With no bookmark chosen, export shows only its missing-name message. About shows the current
    /// ErrLog in its description and leaves the log as "Cleared:".
    /// </summary>
    [Fact]
    public void ExportWithoutABookmarkSaysSoAndAboutShowsTheErrorLog()
    {
        C<RibbonToggleButton>("toggleButtonExport").PerformClick();
        Assert.Equal(new[] { "Bookmark name missing:" }, Click("buttonExportWord").Texts);
        r.xe.ErrLog = "log: unknown construct";
        string shown = null;
        Click("buttonAbout", edit: f => shown = ((AboutBoxAdoMath)f).textBoxDescription.Text);
        Assert.Contains("log: unknown construct", shown);
        Assert.Equal("Cleared:", r.xe.ErrLog);
    }
}
