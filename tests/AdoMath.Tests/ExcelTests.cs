/*
 * Tests for the Excel add-in. Each test drives the add-in through its ribbon controls, reached by
 * reflection on RibbonExcelAdo, on a workbook that the constructor writes and opens. Every test
 * runs its own constructor, so it gets a fresh temporary folder, a fresh application and a fresh
 * ribbon. Parameter values are read back from the ribbon's expression object `r.xe` through `V`.
 * Most expected numbers follow from y = 2x + b: Sheet1 has x = 1 and b = 3, so y = 5, and Sheet2
 * has x = 2 and b = 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ExcelAddInAdo;
using Microsoft.Office.Tools.Ribbon;
using OMathCompXML;
using SellaRix;
using Xunit;
using Core = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

/// <summary>
/// The Excel add-in (002): each job raised from its ribbon control, on a workbook the test builds,
/// started as OfficeHost starts it (ThisAddIn, Startup, the ribbon, Load); and OMathOffice's Excel
/// part where the ribbon does not reach it.
/// </summary>
public class ExcelTests
{
    /// <summary>
    /// Maps 'a' to code point 0x1D44E and each later letter to the next code point. For 'x' that is
    /// 0x1D44E + 23. The code points lie above 0xFFFF, so each name is a two-char surrogate pair
    /// and never equals the plain ASCII letter.
    /// </summary>
    static string I(char c) => char.ConvertFromUtf32(0x1D44E + c - 'a');
    static readonly string X = I('x'), Y = I('y'), B = I('b');
    /// <summary>
    /// Two fixed part ids. They are written into the workbook's custom properties so that each
    /// sheet can find its part, and the tests later check that a save replaces them.
    /// </summary>
    const string Id1 = "{11111111-1111-1111-1111-111111111111}", Id2 = "{22222222-2222-2222-2222-222222222222}";

    /// <summary>
    /// A unique folder per test instance, so compiled files and saved XML from different tests
    /// never collide.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "excel" + Guid.NewGuid().ToString("N"));
    readonly Excel.Application app = new Excel.Application();
    readonly Excel.Workbook book;
    readonly RibbonExcelAdo r;

    /// <summary>"y = 2x + b" compiled by OMathComp, with inputs x and b, y drawn against x from 0 to 4 in 5 steps.</summary>
    string Expression(string x, string b)
    {
        // The WordprocessingML and OfficeMath namespace declarations that the `w:` and `m:`
        // prefixes in the document string below rely on.
        const string NS = "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"";
        // Each call compiles into a subfolder named after the x value, so the Sheet1 call ("1")
        // and the Sheet2 call ("2") do not overwrite each other's Section1AdoMath.xml.
        string d = Path.Combine(dir, x);
        Directory.CreateDirectory(d);
        // Compiles the single equation into that subfolder. The file Section1AdoMath.xml, which is
        // loaded next, is taken as its output.
        new OMathComp { sectionName = "", Condense = true, SubPrefix = "_", DefaultFormat = "G4" }.CompileWordXML(Path.Combine(d, "doc.xml"),
            "<w:document " + NS + "><w:body><w:p><m:oMath><m:r><m:t>y=2x+b</m:t></m:r></m:oMath></w:p><w:sectPr/></w:body></w:document>", 1);
        var e = new OMathExp();
        Assert.True(e.LoadFile(Path.Combine(d, "Section1AdoMath.xml")));
        // Sets the starting inputs before the sweep settings and attributes are changed. With x =
        // 1 and b = 3 the sheet later shows y = 5.
        e.SetParamValueInit(X, x);
        e.SetParamValueInit(B, b);
        // The sweep runs from X1 = 0 to X2 = 4 in Nx = 5 points. The step is therefore (4 − 0) /
        // (5 − 1) = 1, giving x = 0, 1, 2, 3, 4.
        e.ArgName = X; e.xName = X; e.X1 = 0; e.X2 = 4; e.Nx = 5;
        ((XmlElement)e.xmlDoc.SelectSingleNode("//Para[@Name='" + Y + "']")).SetAttribute("Graph", "Yes");
        // Marks x and b as inputs with Calc="No", so the add-in keeps them as typed and only y is
        // computed from them.
        foreach (string input in new[] { X, B }) ((XmlElement)e.xmlDoc.SelectSingleNode("//Para[@Name='" + input + "']")).SetAttribute("Calc", "No");
        // The checksum is recomputed after every edit above. The part then passes the GetCRC check
        // made after the saved workbook is reopened.
        e.SetCRC();
        return e.xmlDoc.DocumentElement.OuterXml;
    }

    /// <summary>Builds Book.xml (Sheet1: table, chart, sketch, shapes; Sheet2; a part each) and starts the add-in on it as OfficeHost does.</summary>
    public ExcelTests()
    {
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "Book.xml");
        // Each CustomPartID_SheetN property holds the id of one `Part` element. Sheet1 carries the
        // `Params` list object, an empty chart, and a chart holding an arc and a line. It also has
        // two ovals joined by a connector and a text box tied to that connector. Alt texts such as
        // LEFT=x and TOP=y tie a shape's position to a parameter.
        File.WriteAllText(path, "<Workbook><CustomDocumentProperties>" +
            "<Property Name='CustomPartID_Sheet1' Type='msoPropertyTypeString'>" + Id1 + "</Property>" +
            "<Property Name='CustomPartID_Sheet2' Type='msoPropertyTypeString'>" + Id2 + "</Property></CustomDocumentProperties>" +
            "<CustomXMLParts><Part Id='" + Id1 + "'>" + Expression("1", "3") + "</Part><Part Id='" + Id2 + "'>" + Expression("2", "1") + "</Part></CustomXMLParts>" +
            "<Worksheet Name='Sheet1'><Cell Ref='D2'>No</Cell><Cell Ref='E2'>Name</Cell><Cell Ref='F2'>Value</Cell><ListObject Name='Params' Ref='D2:F3'/>" +
            "<Shape Name='Chart 1' Type='msoChart' Width='300' Height='200'><Chart/></Shape>" +
            "<Shape Name='Sketch 1' Type='msoChart' Width='300' Height='200'><Chart>" +
            "<Shape Name='Arc 1' Adjustments='0 90' Width='20' Height='20' AltText='LEFT=" + X + "'/>" +
            "<Shape Name='Line 2' Type='msoLine' AltText='POINT1=Arc 1'><Node X='0' Y='0'/><Node X='100' Y='100'/></Shape></Chart></Shape>" +
            "<Shape Name='Oval 1' Width='20' Height='20' AltText='LEFT=" + X + "|TOP=" + Y + "'/>" +
            "<Shape Name='Oval 2' Left='300' Top='100' Width='20' Height='20'/>" +
            "<Shape Name='Connector 3' Type='msoLine' Connector='true' Begin='Oval 1' End='Oval 2'/>" +
            "<Shape Name='TextBox 4' Type='msoTextBox' AltText='TEXTN=" + Y + "|TEXTCONN=Connector 3'/>" +
            "</Worksheet><Worksheet Name='Sheet2'/></Workbook>");
        book = app.Workbooks.Open(path);
        // Starts the add-in as the host would: ThisAddIn first, then the ribbon's OnLoad. The
        // ribbon's handlers work through Globals.ThisAddIn, which is checked later in
        // LoadPartsLists….
        new ThisAddIn(app).OnStartup();
        r = new RibbonExcelAdo();
        r.OnLoad();
        // Reset runs inside a DialogAnswer so that any message box it raises is answered and the
        // constructor does not block.
        using (new DialogAnswer()) C<RibbonButton>("buttonReset").PerformClick();
        Box("comboBoxSection").SelectItemByUser(1);   // the user picks Sheet2, then Sheet1
        Box("comboBoxSection").SelectItemByUser(0);
    }

    /// <summary>
    /// Reads a ribbon control by its field name through reflection, covering both public and
    /// private instance fields. A misspelt name makes GetField return null, and the GetValue call
    /// then throws NullReferenceException.
    /// </summary>
    T C<T>(string name) => (T)typeof(RibbonExcelAdo).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(r);
    RibbonComboBox Box(string name) => C<RibbonComboBox>(name);
    Excel.Worksheet Sheet1 => book.Worksheets[1];
    Excel.Shape Shape(string name) => Sheet1.Shapes.Item(name);
    static string[] Labels(RibbonComboBox b) => b.Items.Select(i => i.Label).ToArray();

    /// <summary>
    /// `GetParameterByName` selects the parameter into `currPar`, so it must run before
    /// `currPar.Val` is read.
    /// </summary>
    double V(string name)
    {
        r.xe.GetParameterByName(name);
        return r.xe.currPar.Val;
    }

    /// <summary>A user's click on a button, its message boxes and dialogs answered; gives their texts.</summary>
    DialogAnswer Click(string button, string file = null, Action<Form> edit = null)
    {
        // The answers are set up before the click so that dialogs raised during PerformClick see
        // them. The texts collected during the click are read from the returned object after it
        // has been disposed.
        var a = new DialogAnswer { FileName = file, Edit = edit };
        using (a) C<RibbonButton>(button).PerformClick();
        return a;
    }

    void Show(string toggle) => C<RibbonToggleButton>(toggle).PerformClick();

    void Extra()
    {
        C<RibbonCheckBox>("checkBoxExternal").PerformClick();   // starts checked: off, then on shows the extra controls
        C<RibbonCheckBox>("checkBoxExternal").PerformClick();
    }

    [Fact]
    public void ChoosingTheSheetFillsTheListsAndLoadsItsPart()
    {
        Assert.Equal(new[] { "1", "2" }, Labels(Box("comboBoxSection")));
        Assert.Equal("Sheet1", C<RibbonLabel>("labelSheet").Label);
        Assert.Equal(new[] { "Params" }, Labels(Box("comboBoxList")));
        // Both charts are listed, but only the chart that contains shapes appears in the sketch
        // box.
        Assert.Equal(new[] { "Chart 1", "Sketch 1" }, Labels(Box("comboBoxChartName")));
        Assert.Equal(new[] { "Sketch 1" }, Labels(Box("comboBoxSketchName")));
        Assert.Equal(new[] { "CustomPartID_Sheet1: " + Id1, "CustomPartID_Sheet2: " + Id2 }, Labels(Box("comboBoxParts")));
        Assert.Contains(Y, Labels(Box("comboBoxPar")));
        // 2·1 + 3 = 5.
        Assert.Equal(5, V(Y));
        Assert.Same(Shape("Chart 1").Chart, r.ResultChart);   // the chart the box shows, not the last one
        // Adds a second list object and then reselects Sheet1. ResultTable must still be Params,
        // not the table added last.
        Sheet1.ListObjects.Add(Excel.XlListObjectSourceType.xlSrcRange, Sheet1.Range["H2:I3"]);
        Box("comboBoxSection").SelectItemByUser(1);
        Box("comboBoxSection").SelectItemByUser(0);
        Assert.Same(Sheet1.ListObjects["Params"], r.ResultTable);
    }

    [Fact]
    public void LoadPartsListsTheParametersAndHandsTheExpressionToTheAddIn()
    {
        // Init empties the expression and the parameter box is cleared, so both the list and the
        // value of 5 can only come back from the loaded part.
        r.xe.Init();
        Box("comboBoxPar").Items.Clear();
        Assert.Contains("XML Loaded", Click("buttonLoadParts").Texts);
        // Parameters are listed in part order: the result y first, then the inputs x and b.
        Assert.Equal(new[] { Y, X, B }, Labels(Box("comboBoxPar")));
        Assert.Equal(5, V(Y));
        Assert.Same(r.xe, Globals.ThisAddIn.x);
        Assert.Same(r, Globals.ThisAddIn.r);
    }

    [Fact]
    public void SetValueEvaluatesAgainAndTextThatIsNoNumberGivesZero()
    {
        Box("comboBoxPar").SetTextByUser(X);
        // Choosing x in the parameter box fills the value box with its current value.
        Assert.Equal("1", C<RibbonEditBox>("editBoxVal").Text);
        C<RibbonEditBox>("editBoxVal").SetTextByUser("4");
        Click("buttonSet");
        // x = 4 gives 2·4 + 3 = 11.
        Assert.Equal(11, V(Y));
        C<RibbonEditBox>("editBoxVal").SetTextByUser("four");
        Click("buttonSet");
        // Text that is not a number sets x to 0, and y recomputes to 2·0 + 3 = 3.
        Assert.Equal(0, V(X));
        Assert.Equal(3, V(Y));
    }

    [Fact]
    public void ParamsAndModalsDialogsChangeTheExpression()
    {
        // The Edit callback fills the modal settings form's Nx field with 7 before the dialog is
        // answered.
        using (new DialogAnswer { Edit = f => f.Controls.Find("Nx", true)[0].Text = "7" })
            C<RibbonGroup>("groupModals").PerformDialogLauncherClick();
        Assert.Equal(7, r.xe.Nx);
        using (new DialogAnswer
        {
            Edit = f =>
            {
                var g = f.Controls.OfType<DataGridView>().Single();
                // Finds the grid row whose Name cell is x and sets its Value cell to 10. Then y =
                // 2·10 + 3 = 23.
                g.Rows.Cast<DataGridViewRow>().First(w => (string)w.Cells["Name"].Value == X).Cells["Value"].Value = "10";
            }
        })
            C<RibbonGroup>("groupParams").PerformDialogLauncherClick();
        Assert.Equal(23, V(Y));
    }

    [Fact]
    public void PrintReadAndClearTable()
    {
        // Printing adds a fourth column to the three-column Params table, and the values go into
        // that column.
        Click("buttonPrintTable");
        Excel.ListObject t = Sheet1.ListObjects["Params"];
        Assert.Equal(4, t.ListColumns.Count);
        // Starts from body row 2 and covers rows 2 to ListRows.Count, so the one body row the
        // table started with is left out. Column 2 holds the name and column 4 the printed value.
        var printed = Enumerable.Range(2, t.ListRows.Count - 1).ToDictionary(i => (string)t.DataBodyRange.Cells[i, 2].Text, i => (string)t.DataBodyRange.Cells[i, 4].Text);
        Assert.Equal("5", printed[Y]);
        Assert.Equal("1", printed[X]);
        // the user types a new value into the table and reads it back
        int row = Enumerable.Range(2, t.ListRows.Count - 1).First(i => (string)t.DataBodyRange.Cells[i, 2].Text == X);
        // A value typed into the table: x = 6. Reading the table then gives y = 2·6 + 3 = 15.
        t.DataBodyRange.Cells[row, 4] = 6;
        Click("buttonReadTable");
        Assert.Equal(6, V(X));
        Assert.Equal(15, V(Y));
        Click("buttonClearTable");
        // Clearing the table leaves one body row and drops the added fourth column, which restores
        // the table's first shape.
        Assert.Equal(1, t.ListRows.Count);
        Assert.Equal(3, t.ListColumns.Count);
        // transposed, the names built up as equations in a Word document and laid over their cells
        File.WriteAllText(Path.Combine(dir, "w.xml"), "<Document><Section><Paragraph>?</Paragraph></Section></Document>");
        r.xe.aDoc = new Microsoft.Office.Interop.Word.Application().Documents.Open(Path.Combine(dir, "w.xml"));
        // With Trans and SubPrefix on, printing builds each name in the Word document `aDoc`. The
        // test then expects a sheet shape named after y whose text starts with that name.
        r.xe.Trans = r.xe.SubPrefix = true;
        Assert.DoesNotContain("table aborted", Click("buttonPrintTable").Texts);
        Assert.StartsWith(Y, Shape(Y).TextFrame2.TextRange.Text);
    }

    [Fact]
    public void ChartSeriesSweepsTheArgument()
    {
        Show("toggleButtonChart");
        using (new DialogAnswer())
        {
            // The add-in reacts to a change of the box text, so another chart is picked first to
            // make picking "Chart 1" register as a change.
            Box("comboBoxChartName").SetTextByUser("Sketch 1");   // the box shows "Chart 1" already: the user picks it again
            Box("comboBoxChartName").SetTextByUser("Chart 1");
        }
        Assert.Contains("Adding Series finished.", Click("buttonChart").Texts);
        Excel.SeriesCollection sc = Shape("Chart 1").Chart.SeriesCollection();
        Assert.Equal(1, sc.Count);
        // The series is named result(argument), with the x values from the sweep and the y values
        // 2x + 3.
        Assert.Equal(Y + "(" + X + ")", sc.Item(1).Name);
        Assert.Equal(new double[] { 0, 1, 2, 3, 4 }, (double[])sc.Item(1).XValues);
        Assert.Equal(new double[] { 3, 5, 7, 9, 11 }, (double[])sc.Item(1).Values);
        Assert.Equal(1, V(X));   // the argument is restored
        // xyAxis: the grid goes into the sheet Sheet1XY, filled again by a second click; Excel's state comes back
        r.xe.xyAxis = true; r.xe.ArgName = Y; r.xe.yName = B; r.xe.Y1 = 1; r.xe.Y2 = 2; r.xe.Ny = 2;
        Click("buttonChart");
        Click("buttonChart");
        // Sheet1XY is inserted before Sheet1.
        Assert.Equal(new[] { "Sheet1XY", "Sheet1", "Sheet2" }, book.Worksheets.Cast<Excel.Worksheet>().Select(s => s.Name));
        // Calculation mode, events, the status bar and screen updating must all be back on after
        // the fill.
        Assert.Equal(Excel.XlCalculation.xlCalculationAutomatic, app.Calculation);
        Assert.True(app.EnableEvents && app.DisplayStatusBar && app.ScreenUpdating);
    }

    [Fact]
    public void ApplyMovesShapesByTheirTagsAndReadTakesThemBack()
    {
        Show("toggleButtonChart");
        Click("buttonApplyCart");
        // Oval 1 is placed at 72 points per unit: x = 1 gives Left = 72.
        Assert.Equal(72f, Shape("Oval 1").Left);      // LEFT=x, 72 points a unit
        // y = 5 gives 5·72 = 360, and because up is negative, Top = −360.
        Assert.Equal(-360f, Shape("Oval 1").Top);     // TOP=y: up is minus
        Assert.Equal(Y + "=5", Shape("TextBox 4").TextFrame2.TextRange.Text);
        // TextBox 4 is tied by TEXTCONN to Connector 3, which joins Oval 1 (Left 72) and Oval 2
        // (Left 300), so its Left is (72 + 300) / 2 = 186.
        Assert.Equal((72f + 300f) / 2, Shape("TextBox 4").Left);   // TEXTCONN: between the joined shapes
        // Moving the oval to 144 points and reading the positions back gives x = 144 / 72 = 2 and
        // y = 2·2 + 3 = 7.
        Shape("Oval 1").Left = 144f;
        Click("buttonReadChart");
        Assert.Equal(2, V(X));
        Assert.Equal(7, V(Y));
    }

    [Fact]
    public void SketchSeriesApplyReadAndShapeRenaming()
    {
        Show("toggleButtonSketch");
        Extra();
        using (new DialogAnswer())
        {
            Box("comboBoxSketchName").SetTextByUser("-");   // the box shows "Sketch 1" already: the user picks it again
            Box("comboBoxSketchName").SetTextByUser("Sketch 1");
        }
        // The shape box lists the shapes inside the chosen sketch chart.
        Assert.Equal(new[] { "Arc 1", "Line 2" }, Labels(Box("comboBoxShapeName")));
        Click("buttonSketch");
        Excel.Chart sketch = Shape("Sketch 1").Chart;
        Assert.Equal(new double[] { 3, 5, 7, 9, 11 }, (double[])sketch.SeriesCollection().Item(1).Values);
        Click("buttonApplySketch");
        Assert.Equal(72f, sketch.Shapes.Item("Arc 1").Left);
        Assert.Equal(72f, sketch.Shapes.Item("Line 2").Left);   // POINT1: node 1 at the arc's left edge
        // 216 / 72 gives x = 3 once the sketch is read back.
        sketch.Shapes.Item("Arc 1").Left = 216f;
        Assert.Contains("Read Excel Sketch Chart: Arc 1", Click("buttonReadSketch").Texts);
        Assert.Equal(3, V(X));
        Box("comboBoxShapeName").SetTextByUser("Line 2");
        // Choosing a shape in the shape box fills the alt-text box with that shape's
        // AlternativeText.
        Assert.Equal("POINT1=Arc 1", C<RibbonEditBox>("editBoxAltText").Text);
        // Typing a new name renames the chosen shape, so the following alt-text edit must find it
        // under "Line B".
        C<RibbonEditBox>("editBoxShapeName").SetTextByUser("Line B");
        C<RibbonEditBox>("editBoxAltText").SetTextByUser("POINT2=Arc 1");
        Assert.Equal("POINT2=Arc 1", sketch.Shapes.Item("Line B").AlternativeText);
    }

    [Fact]
    public void CopyParsTakesTheInputsOfTheOtherSheet()
    {
        Extra();
        // Copy reads the inputs of the part belonging to the sheet named here. Sheet2 has x = 2
        // and b = 1, so y = 2·2 + 1 = 5.
        C<RibbonEditBox>("editBoxNameCopy").SetTextByUser("Sheet2");
        Click("buttonCopyPars");
        Assert.Equal(2, V(X));
        Assert.Equal(5, V(Y));
    }

    [Fact]
    public void PointToCommaChangesTheDecimalSeparator()
    {
        Extra();
        // Uses the current culture's formatting of 2.5, and buttonPTC then has to turn a point
        // into "2,5".
        r.xe.SetParamValueInit(B, (2.5).ToString());
        Click("buttonPTC");
        Assert.Contains(r.xe.xmlDoc.SelectNodes("//Para").Cast<XmlNode>(), p => p.InnerText == "2,5");
    }

    [Fact]
    public void SaveFileThenLoadFileBringsTheValuesBack()
    {
        Extra();
        Click("buttonSaveXML");
        // Saving writes workbook name + "_" + sheet name + ".xml" into the workbook's folder.
        string file = Path.Combine(dir, "Book_Sheet1.xml");
        Assert.True(File.Exists(file));
        string adoMath = Path.Combine(dir, "BookAdoMath.xml");
        File.Move(file, adoMath);
        // Changed after the save, so that loading the file must bring x back to 1.
        r.xe.SetParamValueInit(X, "9");
        Click("buttonLoadXML", adoMath);
        Assert.Equal(1, V(X));
        Assert.Equal(5, V(Y));
    }

    [Fact]
    public void SavePartsThenLoadPartsAndListParts()
    {
        // x = 5 is set before the save, so the reloaded part must give y = 2·5 + 3 = 13.
        r.xe.SetParamValueInit(X, "5");
        Extra();
        Assert.Contains("XML Saved", Click("buttonSaveParts").Texts);
        // The new part id is expected in cell A1 of the sheet, and the same id in the
        // CustomPartID_Sheet1 property.
        string id = (string)Sheet1.Cells[1, 1].Value;
        Assert.NotEqual(Id1, id);
        Assert.Equal(id, ((Core.DocumentProperties)book.CustomDocumentProperties)["CustomPartID_Sheet1"].Value);
        book.Save();
        // Reopening the saved file in a second application proves the part was stored in the file
        // itself. Its checksum must still match.
        Excel.Workbook again = new Excel.Application().Workbooks.Open(book.FullName);
        var x = new OMathExp();
        new OMathOffice().LoadPartExcel(1, again.Worksheets[1], x);
        Assert.True(x.GetCRC());
        // Clears the expression so that the later values can only come from the reloaded part.
        r.xe.Init();
        Click("buttonLoadParts");
        Assert.Equal(5, V(X));
        Assert.Equal(13, V(Y));
        string list = Click("buttonListPArts").Texts.Single();
        // Parts are listed as "id <- sheet". The old id of Sheet1 must no longer appear.
        Assert.Contains(id + " <- Sheet1", list);
        Assert.DoesNotContain(Id1, list);
    }

    [Fact]
    public void AnimateStepsTheArgumentAndPrevNextPickOneStep()
    {
        Extra();
        // A delay of 0 lets the animation run without waiting between frames.
        C<RibbonEditBox>("editBoxDelay").SetTextByUser("0");
        Assert.Equal(0, r.xe.CDelay);
        Assert.Contains(" done ", Click("buttonAnimateChart").Texts);
        // The last frame leaves x = X2 = 4, so Oval 1 sits at 4·72 = 288.
        Assert.Equal(4 * 72f, Shape("Oval 1").Left);   // the last frame: x = X2
        Assert.Equal(1, V(X));                          // the argument is restored
        // The index box holds one entry per sweep step, 0 to 4.
        Assert.Equal(new[] { "0", "1", "2", "3", "4" }, Labels(Box("comboBoxIndex")));
        Click("buttonUp");
        Assert.Equal("1", Box("comboBoxIndex").Text);
        Assert.Equal(72f, Shape("Oval 1").Left);
        // Up then Down returns to step 1, so Oval 1 is back at x = 1, Left 72.
        Click("buttonUp");
        Click("buttonDown");
        Assert.Equal(72f, Shape("Oval 1").Left);
    }

    [Fact]
    public void TogglesShowTheirGroupsAndAboutShowsTheErrorLog()
    {
        Assert.False(C<RibbonGroup>("groupChart").Visible);
        Show("toggleButtonChart");
        Assert.True(C<RibbonGroup>("groupChart").Visible);
        Show("toggleButtonSketch");
        Assert.True(C<RibbonGroup>("groupSketch").Visible);
        r.xe.Nx = 0;   // a freshly compiled part sweeps nothing: the No box stays "-"
        Extra();
        Assert.True(C<RibbonButton>("buttonLoadXML").Visible);
        Assert.Equal("-", Box("comboBoxIndex").Text);
        r.xe.ErrLog = "log: unknown construct";
        string shown = null;
        Click("buttonAbout", edit: f => shown = ((AboutBoxAdoMath)f).textBoxDescription.Text);
        Assert.Contains("log: unknown construct", shown);
        // After the About box shows the log, the log is reset to "Cleared:".
        Assert.Equal("Cleared:", r.xe.ErrLog);
    }

    /// <summary>FillChartXY (the xyAxis chart): the argument's values over an x by y grid, written from A2 and into the sheet's table.</summary>
    [Fact]
    public void FillChartXYWritesTheGridOfResults()
    {
        var x = new OMathExp();
        var xo = new OMathOffice();
        // A separate expression and OMathOffice load Sheet1's part directly, without the ribbon.
        xo.LoadPartExcel(1, Sheet1, x);
        x.ArgName = Y; x.xName = X; x.yName = B;
        // y is filled over x = 0, 1, 2 (Nx = 3) and b = 1, 2 (Ny = 2).
        x.X1 = 0; x.X2 = 2; x.Nx = 3; x.Y1 = 1; x.Y2 = 2; x.Ny = 2;
        using (new DialogAnswer()) xo.FillChartXY(Sheet1, false, false, x);
        // Row 1 is the header: B1 and C1 hold the b values 1 and 2.
        Assert.Equal(new object[] { 1.0, 2.0 }, new[] { Sheet1.Cells[1, 2].Value, Sheet1.Cells[1, 3].Value });
        // Row 3 is x = 1. The results are y = 2·1 + 1 = 3 and 2·1 + 2 = 4.
        Assert.Equal(new object[] { 1.0, 3.0, 4.0 }, new[] { Sheet1.Cells[3, 1].Value, Sheet1.Cells[3, 2].Value, Sheet1.Cells[3, 3].Value });
        Assert.Equal("A1:C4", Sheet1.ListObjects[1].Range.Address);   // the header row and the grid
    }
}
