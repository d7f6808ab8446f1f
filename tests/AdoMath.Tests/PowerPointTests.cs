/*
 * Tests for the PowerPoint add-in. `Start` writes a three-slide deck, opens it, starts the add-in
 * and presses Reset, and `Slide` chooses which slide's part is loaded. `Do` wraps every user
 * action so that its dialogs are answered and their texts returned. Slide 1's part has x = 1 + 8t
 * and y = t·x, with t swept from 0 to 1 in 5 steps. Slide 2's part has x = 2 + 6t and y = x − t,
 * with t = 0.25 and 3 steps. Shapes are placed at 72 points per unit, and their alternative text
 * ties them to parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Office.Tools.Ribbon;
using OMathCompXML;
using PowerPointAddInAdo;
using Xunit;
using Core = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

/// <summary>
/// The PowerPoint add-in (005) on a presentation each test builds, started as OfficeHost starts it;
/// every job is raised through the ribbon's controls as a user raises it.
/// </summary>
public class PowerPointTests : IDisposable
{
    /// <summary>
    /// Maps each letter to a code point counted from 0x1D44E, giving a two-char surrogate pair that
    /// never equals the ASCII letter.
    /// </summary>
    static string I(char c) => char.ConvertFromUtf32(0x1D44E + c - 'a'); // a name as BuildXML gives it
    static readonly string X = I('x'), T = I('t'), Y = I('y');
    /// <summary>
    /// A unique folder per test instance, removed by Dispose.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "ppt" + Guid.NewGuid().ToString("N"));
    PowerPoint.Presentation deck;
    RibbonPowerPointAdo r;

    public void Dispose()
    {
        // Deletes the folder with all compiled files, the deck and any saved XML. A test that
        // never called Start has no folder, hence the check.
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    /// <summary>An expression compiled by OMathComp, sweeping t from 0 to 1 in Nx steps, y drawn against x.</summary>
    string Part(int nx, string t, params string[] eqs)
    {
        // The folder name counts the existing subfolders, so each call compiles into a new folder:
        // c0, c1 and so on.
        string d = Path.Combine(dir, "c" + Directory.GetDirectories(dir).Length);
        Directory.CreateDirectory(d);
        string doc = "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"><w:body>"
            + string.Concat(eqs.Select(e => "<w:p><m:oMath><m:r><m:t>" + e + "</m:t></m:r></m:oMath></w:p>")) + "<w:sectPr/></w:body></w:document>";
        new OMathComp { sectionName = "", Condense = true, SubPrefix = "_", DefaultFormat = "G4" }.CompileWordXML(Path.Combine(d, "d.xml"), doc, 1);
        var x = new XmlDocument();
        x.Load(Path.Combine(d, "Section1AdoMath.xml"));
        var p = (XmlElement)x.SelectSingleNode("//Parameters");
        // Overrides the sweep: t is the argument, x is drawn on the axis, and t runs from 0 to 1
        // in nx points. For nx = 5 that gives t = 0, 0.25, 0.5, 0.75, 1.
        p.SetAttribute("ArgName", T); p.SetAttribute("xName", X); p.SetAttribute("X1", "0"); p.SetAttribute("X2", "1"); p.SetAttribute("Nx", nx.ToString());
        foreach (XmlElement e in p.SelectNodes("Para"))
        {
            if (e.GetAttribute("Name") == Y) e.SetAttribute("Graph", "Yes");
            // The initial value of t is written as the element's text.
            if (e.GetAttribute("Name") == T) e.InnerText = t;
        }
        return x.DocumentElement.OuterXml;
    }

    /// <summary>Writes a three-slide deck (parts on slides 1 and 2), opens it as OfficeHost does, presses Reset.</summary>
    void Start()
    {
        Directory.CreateDirectory(dir);
        string a = "{00000000-0000-0000-0000-00000000000A}", b = "{00000000-0000-0000-0000-00000000000B}";
        // Ties a shape's horizontal centre to x and its vertical centre to y.
        string ball = "HCENTER=" + X + "|VCENTER=" + Y;
        File.WriteAllText(Path.Combine(dir, "Deck.xml"), "<Presentation><CustomDocumentProperties>"
            + "<Property Name=\"CustomPartID_Slide1\">" + a + "</Property><Property Name=\"CustomPartID_Slide2\">" + b + "</Property></CustomDocumentProperties>"
            + "<CustomXMLParts><Part Id=\"" + a + "\">" + Part(5, "0", "x=1+8t", "y=t·x") + "</Part><Part Id=\"" + b + "\">" + Part(3, "0.25", "x=2+6t", "y=x−t") + "</Part></CustomXMLParts>"
            + "<Slide Name=\"Slide1\"><Shape Name=\"Table 1\"><Table><Row><Cell>No.</Cell><Cell>Name</Cell><Cell>Book</Cell></Row></Table></Shape>"
            + "<Shape Name=\"Chart 1\"><Chart HasTitle=\"true\"><Series Name=\"old\" XValues=\"0\" Values=\"0\" /></Chart></Shape>"
            + "<Shape Name=\"Sketch 1\"><Chart><Shape Name=\"Origin\" Width=\"10\" Height=\"10\" /><Shape Name=\"Dot\" Width=\"12\" Height=\"12\" AlternativeText=\"" + ball + "\" />"
            + "<Shape Name=\"Ray\" Begin=\"Origin\" End=\"Dot\" /><Shape Name=\"RayName\" AlternativeText=\"TEXTCONN=Ray\" /></Chart></Shape>"
            + "<Shape Name=\"Ball\" Width=\"36\" Height=\"36\" AlternativeText=\"" + ball + "\" /><Shape Name=\"Knob\" Left=\"0\" AlternativeText=\"LEFT=" + T + "\" />"
            + "<Shape Name=\"Anchor\" Left=\"300\" Top=\"300\" /><Shape Name=\"Rope\" Begin=\"Anchor\" End=\"Ball\" /><Shape Name=\"RopeName\" AlternativeText=\"TEXTCONN=Rope\" />"
            + "<Effect Shape=\"Ball\"><Behavior Path=\"\" /></Effect></Slide>"
            + "<Slide Name=\"Slide2\" /><Slide Name=\"Slide3\" /></Presentation>");
        var app = new PowerPoint.Application();
        deck = app.Presentations.Open(Path.Combine(dir, "Deck.xml"));
        // Starts the add-in as the host would: ThisAddIn first, then the ribbon's OnLoad, then
        // Reset with its dialogs answered.
        new ThisAddIn(app).OnStartup();
        r = new RibbonPowerPointAdo();
        r.OnLoad();
        Do(r.buttonReset.PerformClick);
    }

    /// <summary>Runs a user's action, answering its message boxes and dialogs; gives their texts.</summary>
    static List<string> Do(Action act, Action<Form> edit = null, string file = null)
    {
        using (var a = new DialogAnswer { Edit = edit, FileName = file })
        {
            // The action runs while the answers are in place, and the texts are taken before
            // disposal.
            act();
            return a.Texts;
        }
    }

    /// <summary>Chooses a slide in comboBoxSection (through slide 3 when the box already shows it).</summary>
    void Slide(int n)
    {
        // A change of the box text is what triggers loading, so when the box already shows slide n
        // it is moved to slide 3 first.
        if (r.comboBoxSection.Text == n.ToString()) Do(() => r.comboBoxSection.SetTextByUser("3"));
        Do(() => r.comboBoxSection.SetTextByUser(n.ToString()));
    }

    double V(string name)
    {
        // GetParameterByName returns a positive value when the name is found and selects that
        // parameter into currPar, so the assertion fails clearly for an unknown name.
        Assert.True(r.xe.GetParameterByName(name) > 0, "no parameter " + name);
        return r.xe.currPar.Val;
    }

    void Set(string name, string value)
    {
        // Picks the parameter, types its value and clicks Set, each step with its own dialog
        // answers.
        Do(() => r.comboBoxPar.SetTextByUser(name));
        Do(() => r.editBoxVal.SetTextByUser(value));
        Do(r.buttonSet.PerformClick);
    }

    PowerPoint.Shape Shape(string name) => deck.Slides[1].Shapes[name];
    /// <summary>
    /// Text of a cell in Table 1 on slide 1; rows and columns count from 1.
    /// </summary>
    string Cell(int row, int col) => deck.Slides[1].Shapes["Table 1"].Table.Cell(row, col).Shape.TextFrame.TextRange.Text;

    [Fact]
    public void Start_ChoosingSlide_ListsItsObjectsAndLoadsItsPart()
    {
        Start();
        Assert.Equal(new[] { "1", "2", "3" }, r.comboBoxSection.Items.Select(i => i.Label));
        Slide(1);
        Assert.Equal("Slide1", r.labelSheet.Label);
        Assert.Equal("Table 1", r.comboBoxList.Text);
        Assert.Equal("Chart 1", r.comboBoxChartName.Text);
        Assert.Equal("Sketch 1", r.comboBoxSketchName.Text);
        Assert.Equal("Ball", r.comboBoxSeq.Text);
        Assert.StartsWith("CustomPartID_Slide1: {", r.comboBoxParts.Items[0].Label);
        // The parameters appear in part order: x, t, y.
        Assert.Equal(new[] { X, T, Y }, r.comboBoxPar.Items.Select(i => i.Label));
        Assert.Equal(1, V(X));
    }

    [Fact]
    public void Set_ValuePrnAndCalc_PrintTableEvaluatesAndPrints()
    {
        Start();
        Slide(1);
        // t = 0.5 gives x = 1 + 8·0.5 = 5.
        Set(T, "0.5");
        Do(() => r.comboBoxPar.SetTextByUser(Y));
        Do(r.checkBoxPrn.PerformClick);
        Do(r.buttonSet.PerformClick);
        Do(r.toggleButtonPrint.PerformClick);
        Do(r.buttonPrintTable.PerformClick); // AutoEval is checked
        // Row 2 holds x with its number "1.", an empty third column and the value 5 in the fourth.
        Assert.Equal(new[] { "1.", X, "", "5" }, new[] { Cell(2, 1), Cell(2, 2), Cell(2, 3), Cell(2, 4) });
        Assert.Equal("0.5", Cell(3, 4));
        Assert.Equal(3, deck.Slides[1].Shapes["Table 1"].Table.Rows.Count); // y is not printed
        Do(() => r.comboBoxPar.SetTextByUser(X));
        // Toggling Calc on x turns it into an input. Setting t = 0 afterwards leaves x at 5, and
        // the second print adds a fifth column.
        Do(r.checkBoxCalc.PerformClick);
        Do(r.buttonSet.PerformClick);
        Set(T, "0");
        Do(r.buttonPrintTable.PerformClick);
        Assert.Equal("5", Cell(2, 5)); // x is an input now
        Assert.Equal("0", Cell(3, 5));
    }

    [Fact]
    public void ReadTable_TakesEditedValues_ClearTableKeepsHeader()
    {
        Start();
        Slide(1);
        Do(r.toggleButtonPrint.PerformClick);
        Do(r.buttonPrintTable.PerformClick);
        // Writes 0.25 in the current culture's format so that reading the table parses it the same
        // way. Then t = 0.25 and x = 1 + 8·0.25 = 3.
        deck.Slides[1].Shapes["Table 1"].Table.Cell(3, 4).Shape.TextFrame.TextRange.Text = (0.25).ToString();
        Do(r.buttonReadTable.PerformClick);
        Assert.Equal(0.25, V(T));
        Assert.Equal(3, V(X));
        Do(r.buttonClearTable.PerformClick);
        var t = deck.Slides[1].Shapes["Table 1"].Table;
        Assert.Equal(1, t.Rows.Count);
        // Clearing keeps only the header row and the three header columns.
        Assert.Equal(3, t.Columns.Count);
    }

    [Fact]
    public void ChartSeries_SweepsTheArgument()
    {
        Start();
        Slide(1);
        Do(r.toggleButtonChart.PerformClick);
        var ch = Shape("Chart 1").Chart;
        // Set to a line chart first, so the test can see the chart switched to smooth scatter by
        // the series job.
        ch.ChartType = Core.XlChartType.xlLine;
        Assert.Contains("Adding Series finished.", Do(r.buttonChart.PerformClick));
        Assert.Equal(Core.XlChartType.xlXYScatterSmooth, ch.ChartType); // the result chart, not the sketch, becomes smooth xy
        Assert.Equal(1, ch.SeriesCollection().Count);
        var s = ch.SeriesCollection().Item(1);
        Assert.Equal(Y + "(" + X + ")", s.Name);
        Assert.Equal(new[] { 1, 3, 5, 7, 9.0 }, (double[])s.XValues);
        // With t = 0, 0.25, 0.5, 0.75, 1: x = 1, 3, 5, 7, 9 and y = t·x = 0, 0.75, 2.5, 5.25, 9.
        Assert.Equal(new[] { 0, 0.75, 2.5, 5.25, 9.0 }, (double[])s.Values);
        Assert.Equal("PPT AdoMath: arg(" + T + ")", ch.ChartTitle.Text);
        Assert.Equal(1, V(X)); // the argument is restored
        r.xe.xyAxis = true; // the grid goes into the chart's data sheet, x down column A
        Do(r.buttonChart.PerformClick);
        // The chart's data workbook is activated before it is read.
        ch.ChartData.Activate();
        // Cell A3 of the data sheet holds the sweep's second value, 0.25, after the header in row
        // 1 and the first value in row 2.
        Assert.Equal(0.25, ((Excel.Workbook)ch.ChartData.Workbook).Worksheets[1].Cells[3, 1].Value);
    }

    [Fact]
    public void AuxSlide_ChartDrawsTheAuxSlidesExpression()
    {
        Start();
        Slide(1);
        Do(r.toggleButtonParts.PerformClick);
        Do(r.checkBoxExternal.PerformClick);
        // Choosing 2 in the number box draws slide 2's expression into slide 1's chart.
        Do(() => r.comboBoxNo.SetTextByUser("2"));
        Do(r.toggleButtonChart.PerformClick);
        Do(r.buttonChart.PerformClick);
        var s = Shape("Chart 1").Chart.SeriesCollection().Item(1);
        Assert.Equal(new[] { 2, 5, 8.0 }, (double[])s.XValues); // x = 2 + 6t, Nx = 3
        // With t = 0, 0.5, 1: y = x − t = 2, 4.5, 7.
        Assert.Equal(new[] { 2, 4.5, 7.0 }, (double[])s.Values);
    }

    [Fact]
    public void SaveParts_ThenLoadPartsFromTheSavedFile_ChecksCrc()
    {
        Start();
        Slide(1);
        Set(T, "0.5");
        Do(r.toggleButtonParts.PerformClick);
        Assert.Contains("XML Saved", Do(r.buttonSaveParts.PerformClick));
        // After the save, the property holds a new part id, and the deck still has two custom XML
        // parts.
        string id = ((Core.DocumentProperties)deck.CustomDocumentProperties)["CustomPartID_Slide1"].Value.ToString();
        Assert.NotEqual("{00000000-0000-0000-0000-00000000000A}", id);
        Assert.Equal(2, deck.CustomXMLParts.Count);
        deck.Save();
        // The saved deck is opened again in a new application, so the loaded values must come from
        // the file.
        Start2();
        Slide(1);
        Do(r.toggleButtonParts.PerformClick);
        Assert.Contains("XML Loaded", Do(r.buttonLoadParts.PerformClick));
        Assert.Equal(0.5, V(T));
        Assert.Equal(5, V(X));
        Assert.True(r.xe.GetCRC());
    }

    /// <summary>Opens the deck's file again in a new application, as a second OfficeHost run.</summary>
    void Start2()
    {
        var app = new PowerPoint.Application();
        deck = app.Presentations.Open(Path.Combine(dir, "Deck.xml"));
        new ThisAddIn(app).OnStartup();
        r = new RibbonPowerPointAdo();
        r.OnLoad();
        Do(r.buttonReset.PerformClick);
    }

    [Fact]
    public void LoadFile_KeepsTheSlidesInputsWhenKeepInit_SaveFile()
    {
        Start();
        Slide(1);
        Do(r.toggleButtonParts.PerformClick);
        Do(r.checkBoxExternal.PerformClick);
        Set(T, "0.75");
        // Saving the file writes t = 0.75 to "Deck_" + slide name + ".xml". The part saved next
        // gets t = 0.25.
        Do(r.buttonSaveXML.PerformClick);
        string file = Path.Combine(dir, "Deck_Slide1.xml");
        Assert.True(File.Exists(file));
        Set(T, "0.25");
        Do(r.buttonSaveParts.PerformClick);
        // With this option on, loading the file keeps the slide part's inputs, so t = 0.25 gives x
        // = 3. With it off, the file's t = 0.75 gives x = 1 + 6 = 7.
        Do(r.checkBoxKeep.PerformClick);
        Do(r.buttonLoadXML.PerformClick, file: file);
        Assert.Equal(3, V(X)); // t of the slide's part
        Do(r.checkBoxKeep.PerformClick);
        Assert.Contains(Do(r.buttonLoadXML.PerformClick, file: file), m => m.StartsWith("Tokens: "));
        Assert.Equal(7, V(X)); // t of the file
    }

    [Fact]
    public void ParamsDialog_EditsValues_ModalsDialog_EditsSettings()
    {
        Start();
        Slide(1);
        Do(r.groupParams.PerformDialogLauncherClick, f =>
        {
            var g = (DataGridView)f.Controls.OfType<DataGridView>().First();
            // t = 0.5 typed into the grid gives x = 5.
            g.Rows.Cast<DataGridViewRow>().First(w => (string)w.Cells["Name"].Value == T).Cells["Value"].Value = "0.5";
        });
        Assert.Equal(5, V(X));
        Do(r.groupModals.PerformDialogLauncherClick, f => f.Controls.Find("Nx", true)[0].Text = "3");
        Assert.Equal(3, r.xe.Nx);
        // The new Nx is written both to the property and to the Nx attribute of the parameters
        // element.
        Assert.Equal("3", ((XmlElement)r.xe.xmlPar).GetAttribute("Nx"));
    }

    [Fact]
    public void ApplyShapes_ByAlternativeText_ReadShapes_IntoParameters()
    {
        Start();
        Slide(1);
        // Knob at 36 points reads as t = 36 / 72 = 0.5, so x = 5 and y = 2.5.
        Shape("Knob").Left = 36;
        Do(r.toggleButtonChart.PerformClick);
        Do(r.buttonReadChart.PerformClick); // t = 0.5 inch
        Do(r.buttonApplyCart.PerformClick);
        // Ball is 36 wide, so centring it on x = 5 gives Left = 360 − 18 = 342.
        Assert.Equal(5 * 72 - 18, Shape("Ball").Left); // HCENTER = x = 5 inches
        Assert.Equal(-2.5f * 72 - 18, Shape("Ball").Top); // VCENTER = y = 2.5 up from Y0 = 0
        Assert.Equal(36, Shape("Knob").Left);
        // RopeName sits halfway between Anchor at 300 and Ball at 342, giving 321.
        Assert.Equal((300 + Shape("Ball").Left) / 2, Shape("RopeName").Left); // TEXTCONN=Rope
        // 18 points give t = 0.25, so x = 3.
        Shape("Knob").Left = 18;
        Do(r.buttonReadChart.PerformClick);
        Assert.Equal(0.25, V(T));
        Assert.Equal(3, V(X));
    }

    [Fact]
    public void Sketch_SeriesApplyAndRead_OnTheSketchChart()
    {
        Start();
        Slide(1);
        Do(r.toggleButtonSketch.PerformClick);
        Do(r.buttonSketch.PerformClick);
        var sk = Shape("Sketch 1").Chart;
        Assert.Equal(new[] { 1, 3, 5, 7, 9.0 }, (double[])sk.SeriesCollection().Item(1).XValues);
        Shape("Knob").Left = 36;
        Do(r.toggleButtonChart.PerformClick);
        Do(r.buttonReadChart.PerformClick); // t = 0.5 inch
        Do(r.buttonApplySketch.PerformClick);
        // Dot is 12 wide, so centring it on x = 5 gives Left = 360 − 6 = 354. RayName then sits at
        // 354 / 2 = 177.
        Assert.Equal(5 * 72 - 6, sk.Shapes["Dot"].Left);
        Assert.Equal(sk.Shapes["Dot"].Left / 2, sk.Shapes["RayName"].Left); // TEXTCONN between Origin (0) and Dot
        // With Dot tied to t by its left edge, reading the sketch gives t = 354 / 72, about 4.917.
        sk.Shapes["Dot"].AlternativeText = "LEFT=" + T;
        Do(r.buttonReadSketch.PerformClick);
        Assert.Equal(354 / 72.0, V(T), 5);
    }

    [Fact]
    public void SketchShape_RenamedAndGivenAlternativeText()
    {
        Start();
        Slide(1);
        Do(r.toggleButtonSketch.PerformClick);
        Do(r.toggleButtonParts.PerformClick);
        Do(r.checkBoxExternal.PerformClick);
        Do(() => r.comboBoxShapeName.SetTextByUser("Dot"));
        Assert.Equal("HCENTER=" + X + "|VCENTER=" + Y, r.editBoxAltText.Text);
        // The rename has to happen before the alt-text edit, which is then expected on the shape
        // named "Dot2".
        Do(() => r.editBoxShapeName.SetTextByUser("Dot2"));
        Do(() => r.editBoxAltText.SetTextByUser("LEFT=" + T));
        var dot = Shape("Sketch 1").Chart.Shapes["Dot2"];
        Assert.Equal("LEFT=" + T, dot.AlternativeText);
    }

    [Fact]
    public void CopyPars_FromTheNamedSlide_CopyName_RenamesTheSlide_PTC()
    {
        Start();
        Slide(1);
        Do(r.toggleButtonParts.PerformClick);
        Do(r.checkBoxExternal.PerformClick);
        Do(() => r.editBoxNameCopy.SetTextByUser("Slide2"));
        // Slide 2's inputs are copied, so t becomes 0.25.
        Do(r.buttonCopyPars.PerformClick);
        Assert.Equal(0.25, V(T));
        Do(() => r.editBoxNameCopy.SetTextByUser("Intro"));
        // The same name box renames the current slide.
        Do(r.buttonCopyName.PerformClick);
        Assert.Equal("Intro", deck.Slides[1].Name);
        Do(r.buttonPTC.PerformClick);
        // Point to comma turns t's stored text into "0,25".
        Assert.Equal("0,25", r.xe.xmlDoc.SelectNodes("//Para").Cast<XmlElement>().First(e => e.GetAttribute("Name") == T).InnerText);
    }

    [Fact]
    public void Animate_WritesTheMotionPath_IndexStepsThroughTheSweep()
    {
        Start();
        Slide(1);
        Do(r.toggleButtonParts.PerformClick);
        Do(r.checkBoxExternal.PerformClick);
        Do(() => r.editBoxDelay.SetTextByUser("0"));
        Assert.Equal(0, r.xe.CDelay);
        Assert.Contains(" done ", Do(r.buttonAnimateChart.PerformClick));
        // The motion path of the first behaviour of the first effect in the main sequence, which
        // is Ball's effect.
        string path = deck.Slides[1].TimeLine.MainSequence.Cast<PowerPoint.Effect>().First().Behaviors.Cast<PowerPoint.AnimationBehavior>().First().MotionEffect.Path;
        // x = 1 + 8t steps 2 inches (144 of 960 points), y = t·x rises 0.75, 2.5, 5.25, 9 inches (of 540 points)
        Assert.Equal("M 0 0 L 0.15 -0.1 L 0.3 -0.333 L 0.45 -0.7 L 0.6 -1.2 Z", path);
        // Animate saves the deck, so the new path is in the file on disk.
        Assert.Contains("Path=\"M 0 0", File.ReadAllText(Path.Combine(dir, "Deck.xml"))); // saved
        // Index 2 is t = 0.5, which puts Ball's centre at x = 5, so Left = 342. Down and Up step
        // the index by one, to t = 0.25 and back to 0.5.
        Do(() => r.comboBoxIndex.SetTextByUser("2"));
        Assert.Equal(0.5, V(T));
        Assert.Equal(5 * 72 - 18, Shape("Ball").Left);
        Do(r.buttonDown.PerformClick);
        Assert.Equal(0.25, V(T));
        Do(r.buttonUp.PerformClick);
        Assert.Equal(0.5, V(T));
    }

    [Fact]
    public void Toggles_ShowTheirGroups_About_ShowsAndClearsTheLog()
    {
        Start();
        Slide(1);
        Do(r.toggleButtonChart.PerformClick);
        Do(r.toggleButtonPrint.PerformClick);
        Do(r.toggleButtonSketch.PerformClick);
        Do(r.toggleButtonParts.PerformClick);
        Assert.True(r.groupChart.Visible && r.groupPrint.Visible && r.groupSketch.Visible && r.groupParts.Visible);
        r.xe.Nx = 0;   // a freshly compiled part sweeps nothing: the No box stays "-"
        Do(r.checkBoxExternal.PerformClick);
        Assert.True(r.buttonLoadXML.Visible && r.groupAnimate.Visible && r.comboBoxNo.Visible);
        Assert.Equal("-", r.comboBoxIndex.Text);
        // A second click on a toggle hides its group again.
        Do(r.toggleButtonChart.PerformClick);
        Assert.False(r.groupChart.Visible);
        r.xe.ErrLog = "remembered";
        // About shows the log in a dialog and then resets it to start with "Cleared:".
        Assert.NotEmpty(Do(r.buttonAbout.PerformClick));
        Assert.StartsWith("Cleared:", r.xe.ErrLog);
    }

    [Fact]
    public void PrintTable_OnASlideWithoutTable_SaysItIsMissing()
    {
        Start();
        // Slide 3 has no table and no part, so printing reports the missing result table.
        Slide(3);
        Do(r.toggleButtonPrint.PerformClick);
        Assert.Contains("result Table missing:", Do(r.buttonPrintTable.PerformClick));
    }
}
