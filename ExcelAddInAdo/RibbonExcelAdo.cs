/*
 * Links the sheets of the active Excel workbook to SellaRix expression objects through ribbon
 * controls. buttonReset_Click lists the workbook's sheets by index. Choosing an index in
 * comboBoxSection fills the chart, sketch, list-object and document-property lists, takes the
 * first entry of each as ResultChart, ResultSketch or ResultTable, and loads that sheet's part
 * into xe through xo.LoadPartExcel. Parameters are then listed in comboBoxPar and edited with the
 * value box and Set; the print, chart, sketch and animate handlers evaluate xe and write its
 * results into those targets. The fields aWB, aWS and Sec are shared by nearly every handler, so
 * Reset and a sheet choice need to come before most other buttons. xp is a second expression,
 * filled from a sheet and used as the source when parameters are kept or copied into xe.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using SellaRix;

namespace ExcelAddInAdo
{
  public partial class RibbonExcelAdo : RibbonBase
    {
        public string Parole = "";
        /// <summary>
        /// 1-based worksheet index chosen in comboBoxSection, also passed as the part index when
        /// loading and saving.
        /// </summary>
        int Sec;

        /* Reference to Excel Object Model */
        Excel.Workbook aWB  ;
        /// <summary>
        /// aWB is taken from the active workbook by buttonReset_Click and buttonLoadXML_Click. aWS
        /// is the sheet picked in comboBoxSection_TextChanged, or the active sheet after a file
        /// load, and it is what the chart, apply, read and save handlers act on.
        /// </summary>
        Excel.Worksheet aWS;
        /// <summary>
        /// Assigned in buttonLoadXML_Click from the add-in's Application.
        /// </summary>
        Excel.Application oExcel;
        /// <summary>
        /// Target of PrintTable, ClearTable and ReadTable. It is set to the first list object of
        /// the chosen sheet or by name in comboBoxList, and set to null by buttonReset_Click.
        /// </summary>
        public Excel.ListObject ResultTable ;
        /// <summary>
        /// Chart that buttonChart_Click fills. It is the first chart shape of the chosen sheet, or
        /// the one named in comboBoxChartName.
        /// </summary>
        public Excel.Chart ResultChart;
        /// <summary>
        /// Chart whose inner shapes form the sketch. It is the first chart shape named "Sketch..."
        /// on the sheet, or the one named in comboBoxSketchName, and it also supplies the shape
        /// list.
        /// </summary>
        public Excel.Chart ResultSketch;
        /// <summary>
        /// Shape inside ResultSketch chosen in comboBoxShapeName. Its name and alternative text are
        /// edited through editBoxShapeName and editBoxAltText.
        /// </summary>
        public Excel.Shape ResultShape;

        /// <summary>
        /// Folder of the workbook, set whenever aWB is taken.
        /// </summary>
        string docPath;
        /// <summary>
        /// Working expression: every parameter list, evaluation, print, chart and shape handler
        /// reads or changes it. It is created in RibbonExcelAdo_Load, so the handlers need Load to
        /// have run first.
        /// </summary>
        public SellaRix.OMathExp xe;
        /// <summary>
        /// Second expression, filled from a worksheet only to serve as a source for KeepParsFrom in
        /// buttonLoadXML_Click and CopyParsFrom in buttonCopyPars_Click.
        /// </summary>
        public SellaRix.OMathExp xp;

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The ribbon controls below are created, labelled, grouped and wired to their handlers in
        /// InitializeComponent.
        /// </summary>
        internal RibbonTab tabAdoMath;
        internal RibbonGroup groupAbout;
        internal RibbonGroup groupDocument;
        internal RibbonGroup groupParams;
        internal RibbonGroup groupModals;
        internal RibbonGroup groupChart;
        internal RibbonGroup groupSketch;
        internal RibbonGroup groupParts;
        /// <summary>
        /// Its items are sheet indexes, not names, and its text is parsed back to Sec.
        /// </summary>
        internal RibbonComboBox comboBoxSection;
        /// <summary>
        /// Shows one "name: value" entry per custom document property of the workbook.
        /// </summary>
        internal RibbonComboBox comboBoxParts;
        internal RibbonCheckBox checkBoxLog;
        internal RibbonCheckBox checkBoxCumulative;
        internal RibbonComboBox comboBoxChartName;
        internal RibbonComboBox comboBoxList;
        internal RibbonComboBox comboBoxSketchName;
        internal RibbonLabel labelSheet;
        internal RibbonGroup groupPrint;
        /// <summary>
        /// Holds parameter names from DisplaParsList. A change loads that parameter into editBoxVal
        /// and the three flag boxes.
        /// </summary>
        internal RibbonComboBox comboBoxPar;
        internal RibbonEditBox editBoxVal;
        internal RibbonCheckBox checkBoxCalc;
        internal RibbonCheckBox checkBoxPrn;
        internal RibbonCheckBox checkBoxGraph;
        /// <summary>
        /// The four toggle buttons below each show their group while pressed.
        /// </summary>
        internal RibbonToggleButton toggleButtonSketch;
        internal RibbonToggleButton toggleButtonChart;
        internal RibbonToggleButton toggleButtonPrint;
        internal RibbonToggleButton toggleButtonParts;
        /// <summary>
        /// Its text is parsed into xe.CDelay, the pause in milliseconds between animation frames.
        /// </summary>
        internal RibbonEditBox editBoxDelay;
        internal RibbonGroup groupAnimate;
        internal RibbonComboBox comboBoxSeq;
        /// <summary>
        /// Shows or hides the file, parts-list, copy and animate controls and rebuilds the index
        /// list.
        /// </summary>
        internal RibbonCheckBox checkBoxExternal;
        internal RibbonEditBox editBoxNameCopy;
        internal RibbonMenu menuXML;
        internal RibbonMenu menuPrint;
        internal RibbonMenu menuChart;
        internal RibbonMenu menuSketch;
        /// <summary>
        /// Sample index 0 to Nx - 1 of the argument sequence; the prev and next buttons step it by
        /// one.
        /// </summary>
        internal RibbonComboBox comboBoxIndex;
        internal RibbonComboBox comboBoxShapeName;
        internal RibbonEditBox editBoxShapeName;
        internal RibbonEditBox editBoxAltText;
        /// <summary>
        /// When checked, loading a file keeps parameter values from the current sheet.
        /// </summary>
        internal RibbonCheckBox checkBoxKeep;

        /// <summary>
        /// Returns number1 + number2. The sum is not range-checked, so in an unchecked context
        /// 2147483647 + 1 wraps to -2147483648.
        /// </summary>
        public int EasySum(int number1, int number2)
        {
            int result = number1 + number2;
            return result;
        }
        /// <summary>
        /// Runs when the ribbon loads. It creates xe, xp and xo, which every other handler uses,
        /// hides the chart and sketch groups, and empties the lists.
        /// </summary>
        private void RibbonExcelAdo_Load(object sender, RibbonUIEventArgs e)
        {
            xe = new SellaRix.OMathExp();
            xp = new SellaRix.OMathExp();
            xo = new SellaRix.OMathOffice();
            groupSketch.Visible = false;
            groupChart.Visible = false;
            comboBoxChartName.Items.Clear();
            comboBoxSketchName.Items.Clear();
            comboBoxParts.Items.Clear();
            comboBoxPar.Items.Clear();
            comboBoxList.Items.Clear();
            try
            {
                // The text assignments sit in a try with an empty catch, so a failing control
                // still lets Load finish.
                comboBoxPar.Text = "-";  // clear dummy
                comboBoxSketchName.Text = "-";  // clear dummy
                comboBoxChartName.Text = "-";  // clear dummy
                comboBoxPar.Text = "-";  // clear dummy
                comboBoxList.Text = "-";  // clear dummy
                editBoxVal.Text = "";    // clear dummy
            }
            catch
            {
            }
        }
        /// <summary>
        /// Loads an XML expression file into xe. The active workbook and sheet become aWB and aWS;
        /// after the dialog the parameter nodes are selected, counts and the culture are shown, xe
        /// is evaluated and comboBoxPar is rebuilt.
        /// </summary>
        void buttonLoadXML_Click(object sender, RibbonControlEventArgs e)
        {
            oExcel = Globals.ThisAddIn.Application;
            aWB = Globals.ThisAddIn.Application.ActiveWorkbook;
            aWB.Activate();
            aWS = aWB.ActiveSheet;
            docPath = aWB.Path;

            // Single-file dialog; names are validated before the dialog returns.
            OpenFileDialog xmlFile_dlg = new OpenFileDialog();
            xmlFile_dlg.Multiselect = false;
            xmlFile_dlg.DefaultExt = "XML";
            xmlFile_dlg.ValidateNames = true;
            // Only file names containing "AdoMath" and ending in .xml are offered.
            xmlFile_dlg.Filter = "AdoMath Compiled OMath - XML | *AdoMath*.xml";

            // The using disposes the dialog after the if. Any result other than OK leaves xe
            // untouched.
            using (xmlFile_dlg)
            if (xmlFile_dlg.ShowDialog() == DialogResult.OK)
            {
                if( checkBoxKeep.Checked )
                {
                    // With KeepInit, xp is filled from the current sheet before xe is replaced by
                    // the file, so KeepParsFrom still has the sheet's values.
                    xp.Init();
                    xo.LoadPartExcel(Sec, aWS, xp);
                    xp.Evaluate();

                    xe.Init();
                    xe.LoadFile(xmlFile_dlg.FileName);
                    // n is the result of evaluating the loaded file and is shown in the message
                    // below.
                    int n = xe.Evaluate();
                    xe.GetParameters();
                    MessageBox.Show("ne:" + n.ToString());
                    xe.KeepParsFrom(xp);

                }
                else
                {
                    // Without KeepInit, xe is reset and filled from the file alone, so values
                    // typed on the sheet are not carried over.
                    xe.Init();
                    xe.LoadFile(xmlFile_dlg.FileName);
                }
                // The XPath //Parameters/Para selects every Para element that sits directly under
                // any Parameters element of the loaded document. Its count is shown as Tokens.
                xe.xmlPars = xe.xmlDoc.SelectNodes("//Parameters/Para");
                xe.xmlPar = xe.xmlDoc.SelectSingleNode("//Parameters");
                if (xe.xmlPars != null)
                {
                    MessageBox.Show("Tokens: " + xe.xmlPars.Count.ToString());
                }
                // The culture decides which decimal separator number text is read and written
                // with.
                System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                // Both currency separators of the thread culture are read; only the decimal one
                // goes into the message.
                string ss = ci.NumberFormat.CurrencyDecimalSeparator;
                string ss1 = ci.NumberFormat.CurrencyGroupSeparator;
                MessageBox.Show("CurrentCulture: " + ci.Name + " decimal:" + ss);

                // Evaluated again after the parameter nodes are selected, then the parameter list
                // is rebuilt.
                xe.Evaluate();
                DisplaParsList(comboBoxPar);
            } // dlg
        } // buttonLoadXML_Click

        /// <summary>
        /// Starts over on the active workbook. It empties every list, drops the three result
        /// targets, rebuilds comboBoxSection with one index per worksheet and puts the first index
        /// into the box.
        /// </summary>
        private void buttonReset_Click(object sender, RibbonControlEventArgs e)
        {
            comboBoxChartName.Items.Clear();   // clear list first
            comboBoxSketchName.Items.Clear();   // clear list first
            comboBoxParts.Items.Clear();   // clear list first
            comboBoxPar.Items.Clear();   // clear list first
            comboBoxList.Items.Clear();   // clear list first
            try
            {
                comboBoxPar.Text = "-";  // clear dummy
                comboBoxSketchName.Text = "-";  // clear dummy
                comboBoxChartName.Text = "-";  // clear dummy
                comboBoxPar.Text = "-";  // clear dummy
                comboBoxList.Text = "-";  // clear dummy
                editBoxVal.Text = "";    // clear dummy
            }
            catch
            {
            }
            // Cleared so the print, chart and sketch buttons report a missing target until a sheet
            // is chosen again.
            ResultTable = null;
            ResultChart = null;
            ResultSketch = null;
            aWB = Globals.ThisAddIn.Application.ActiveWorkbook;
            aWB.Activate();
            MessageBox.Show("Reset:" + aWB.Name);
            docPath = aWB.Path;
            // Worksheets are walked in workbook order, so the labels read 1, 2, 3 and so on.
            comboBoxSection.Items.Clear();   // clear list first
            foreach (Excel.Worksheet ss in aWB.Worksheets)
            {
                // Each added sheet's name is shown in the status bar as progress.
                aWB.Application.StatusBar = "add:" + ss.Name;
                RibbonDropDownItem item = this.Factory.CreateRibbonDropDownItem();
                // The label is the sheet index, not its name, because comboBoxSection_TextChanged
                // parses it as an integer.
                item.Label = ss.Index.ToString();
                comboBoxSection.Items.Add(item);
            }
            // Items[0] throws when no sheet was listed. The catch reports this only when xe.Prompt
            // is set.
            try
            {
                comboBoxSection.Text = comboBoxSection.Items[0].Label;// take first from list
            }
            catch
            {
                if( xe.Prompt)
                {
                    MessageBox.Show("Init Worksheets failed: ");
                }
            }
        }

        /// <summary>
        /// Writes xe's parameters into ResultTable, using the transposed layout when xe.Trans is
        /// set.
        /// </summary>
        private void buttonPrintTable_Click(object sender, RibbonControlEventArgs e)
        {
            // Evaluates first so the table gets current values; Trans picks between the two print
            // layouts.
            xe.Evaluate();
            if (ResultTable != null)
            {
                if( xe.Trans )
                {
                    xo.PrintParsExcelTrans(ResultTable, xe);
                }
                else
                {
                    xo.PrintParsExcel(ResultTable, xe);
                }
            }
            else
            {
                MessageBox.Show("result Table missing:");
            }
        }
        /// <summary>
        /// Switches the ribbon to the sheet whose index was chosen. It rebuilds the chart, sketch,
        /// list and property lists and takes the first entry of each as the target, then reloads xe
        /// from that sheet and relists its parameters.
        /// </summary>
        private void comboBoxSection_TextChanged(object sender, RibbonControlEventArgs e)
        {
            // Text that is no sheet number changes nothing: the chosen sheet stays.
            int typed;
            if (!int.TryParse(comboBoxSection.Text, out typed)) return;
            // xe is reset first and reloaded from the selected sheet at the end of this handler.
            xe.Init();
            // The text is a 1-based sheet index, as filled in by buttonReset_Click.
            int.TryParse(comboBoxSection.Text, out Sec);
            // aWB must already be set by Reset or a file load. Worksheets[Sec] is 1-based, and an
            // index outside 1 to Count makes this lookup throw before any list is touched.
            aWS = aWB.Worksheets[Sec];  // jump to worksheet
            aWS.Activate();
            labelSheet.Label = aWS.Name;
            // Each list has its own try, so an empty kind of object does not stop the following
            // lists from filling.
            try
            {
                // A sheet with no chart leaves ResultChart at the chart chosen earlier, because it
                // is only assigned when a chart is found.
                comboBoxChartName.Items.Clear();   // clear list first
                foreach (Excel.Shape aShape in aWS.Shapes)
                {
                    aWB.Application.StatusBar = "Shape:" + aShape.Name;
                    // Only shapes that contain a chart are listed; pictures and drawings are
                    // passed over.
                    if (aShape.HasChart == Office.MsoTriState.msoTrue )
                    {
                        RibbonDropDownItem item1 = this.Factory.CreateRibbonDropDownItem();
                        item1.Label = aShape.Name;
                        comboBoxChartName.Items.Add(item1);
                        // ResultChart is the first chart shape found, the one the list shows.
                        if (comboBoxChartName.Items.Count == 1) ResultChart = aShape.Chart;
                    }
                }
                // Items[0] throws when the sheet has no chart, which lands in the catch below.
                comboBoxChartName.Text = comboBoxChartName.Items[0].Label;  // take first from list
            }
            catch
            {
                if(xe.Prompt)
                { 
                MessageBox.Show("Chart ComboBox - empty.");
                }
            }
            try
            {

                comboBoxSketchName.Items.Clear();   // clear list first
                foreach (Excel.Shape aShape in aWS.Shapes)
                {
                    aWB.Application.StatusBar = "Shape:" + aShape.Name;
                    // Sketches are chart shapes whose names begin with "Sketch"; they also appear
                    // in the chart list above.
                    if (aShape.HasChart == Office.MsoTriState.msoTrue && aShape.Name.StartsWith("Sketch"))
                    {
                        RibbonDropDownItem item1 = this.Factory.CreateRibbonDropDownItem();
                        item1.Label = aShape.Name;
                        comboBoxSketchName.Items.Add(item1);
                        // First match becomes ResultSketch; a sheet without sketches leaves the
                        // previous one in place.
                        if (comboBoxSketchName.Items.Count == 1) ResultSketch = aShape.Chart;
                    }
                }
                comboBoxSketchName.Text = comboBoxSketchName.Items[0].Label;  // take first from list
            }
            catch
            {
                if (xe.Prompt)
                {
                    MessageBox.Show("Sketch ComboBox - empty.");
                }
            }

            try
            {
                comboBoxList.Items.Clear();   // clear list first
                // Each list object of the sheet is listed by name. Its first entry is used by the
                // print, clear and read handlers.
                foreach (Excel.ListObject aList in aWS.ListObjects)
                {
                    aWB.Application.StatusBar = "List Object:" + aList.Name;
                    RibbonDropDownItem item1 = this.Factory.CreateRibbonDropDownItem();
                    item1.Label = aList.Name;
                    comboBoxList.Items.Add(item1);
                    // ResultTable likewise is the first list object on the sheet.
                    if (comboBoxList.Items.Count == 1) ResultTable = aList;
                }
                comboBoxList.Text = comboBoxList.Items[0].Label;  // take first from list
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("List Objects XML ComboBox - empty.");
                }
            }

            try
            {
                comboBoxParts.Items.Clear();   // clear list first
                // Custom document properties belong to the workbook, so this list is the same for
                // every sheet.
                foreach (Microsoft.Office.Core.DocumentProperty docprop in (Microsoft.Office.Core.DocumentProperties)aWB.CustomDocumentProperties)
                {
                    // Property name and value are shown in the status bar and as the item label,
                    // for example "Author: X".
                    aWB.Application.StatusBar = "Document Property:" + docprop.Name + ": " + docprop.Value;
                    RibbonDropDownItem item1 = this.Factory.CreateRibbonDropDownItem();
                    item1.Label = docprop.Name + ": " + docprop.Value;
                    comboBoxParts.Items.Add(item1);
                }
                comboBoxParts.Text = comboBoxParts.Items[0].Label;  // take first from list
            }
            catch
            {
                if (xe.Prompt)
                {
                    MessageBox.Show("Custom XML ComboBox - empty.");
                }
            }

            // Loads the selected sheet's data into xe with the same Sec index.
            xo.LoadPartExcel(Sec, aWS, xe);
            xe.Evaluate();
            // comboBoxPar is rebuilt only after the evaluation, so it lists the state just loaded.
            DisplaParsList(comboBoxPar);
        }  // comboBoxSection_TextChanged

        
        /// <summary>
        /// Writes xe's results into ResultChart and takes the Log and Cumulative boxes into
        /// account. For xyAxis results a companion sheet holds the grid; otherwise xo adds the
        /// series directly.
        /// </summary>
        private void buttonChart_Click(object sender, RibbonControlEventArgs e)
        {
            if (ResultChart != null)
            {
                bool Log = checkBoxLog.Checked;
                bool Cum = checkBoxCumulative.Checked;
                // xyAxis charts get a new worksheet holding the data grid; other charts get their
                // series written straight in.
                if( xe.xyAxis)
                {
                    // Only an existing title is rewritten. It names the argument and the x and y
                    // parameters of xe.
                    if (ResultChart.HasTitle)
                        ResultChart.ChartTitle.Text = "AdoMath:" + xe.ArgName + "(" + xe.xName + "," + xe.yName + ")";
                    Excel.Worksheet aWSnew;
                    // The sheet of an earlier click is filled again; only the first click adds one.
                    try { aWSnew = aWB.Worksheets[aWS.Name + "XY"]; }
                    catch { aWSnew = aWB.Worksheets.Add(); }
                    aWSnew.Application.ScreenUpdating = false;
                    // These switches act on the whole Excel application, not just the data sheet,
                    // and keep the fill from redrawing or recalculating per cell.
                    aWSnew.Application.Calculation = Excel.XlCalculation.xlCalculationManual;
                    aWSnew.Application.DisplayStatusBar = false;
                    aWSnew.Application.EnableEvents = false;

                    // The series collection is read before the data sheet is filled, so any
                    // trimming works on the series already present.
                    Excel.SeriesCollection seriesCollection = ResultChart.SeriesCollection();
                    if (Cum)
                    {
                        MessageBox.Show("Old Series keeped:");
                    }
                    else
                    {
                        // Without Cumulative the chart is cut to Ny + 1 series, deleting from the
                        // end so the remaining indexes stay valid.
                        while (seriesCollection.Count > xe.Ny + 1)
                        {
                            // Series indexes are 1-based, so Item(Count) is always the last
                            // series; Ny = 3 leaves at most 4 series.
                            seriesCollection.Item(seriesCollection.Count).Delete();
                        }
                    }
                    // The sheet is named after the current one plus "XY"; Excel rejects a sheet
                    // name already in use, so a second sheet of that name is never added.
                    aWSnew.Name = aWS.Name + "XY";
                    // Fills the data sheet from xe with the Log and Cumulative choices; the chart
                    // source set below reads this block.
                    xo.FillChartXY(aWSnew, Log, Cum, xe );
                    aWSnew.Activate();
                    // Screen updating, calculation, the status bar and events come back before
                    // the chart is rebound, so the new source shows.
                    aWSnew.Application.ScreenUpdating = true;
                    aWSnew.Application.Calculation = Excel.XlCalculation.xlCalculationAutomatic;
                    aWSnew.Application.DisplayStatusBar = true;
                    aWSnew.Application.EnableEvents = true;
                    // The source is the Nx by Ny block starting at B2; Nx = 10 and Ny = 3 gives
                    // B2:D11.
                    ResultChart.SetSourceData(aWSnew.Range[aWSnew.Cells[2, 2], aWSnew.Cells[xe.Nx+1, xe.Ny+1]]);
                }
                else
                {
                    // The non-grid path hands the chart, both boxes and xe to xo, which writes the
                    // series.
                    xo.ChartParsExcel(ResultChart, Log, Cum, xe);
                    // The chart type is reset only when old series were not kept, so a cumulative
                    // chart keeps its type.
                    if(!Cum) ResultChart.ChartType = Excel.XlChartType.xlXYScatterSmooth; 
                }
                if(xe.Prompt)
                    MessageBox.Show("Excel Chart finished.");
            }
            else
            {
                MessageBox.Show("result Chart missing:");
            }
        }  // button Chart
        /// <summary>
        /// Adds xe's results as series to ResultSketch, as the non-grid chart path does, and resets
        /// the chart type unless Cumulative is checked.
        /// </summary>
        private void buttonSketch_Click(object sender, RibbonControlEventArgs e)
        {
            if (ResultSketch != null)
            {
                bool Log = checkBoxLog.Checked;
                bool Cum = checkBoxCumulative.Checked;
                xo.ChartParsExcel(ResultSketch, Log, Cum, xe);
                if (!Cum) ResultSketch.ChartType = Excel.XlChartType.xlXYScatterSmooth;
            }
            else
            {
                MessageBox.Show("result Sketch missing:");
            }
        }
        /// <summary>
        /// Applies xe's values to the sketch's shapes, then connects them, in that order, both
        /// through xo.
        /// </summary>
        private void buttonApplySketch_Click(object sender, RibbonControlEventArgs e)
        {
            if (ResultSketch != null)
            {
                bool Log = checkBoxLog.Checked;
                bool Cum = checkBoxCumulative.Checked;
                xo.ShapeApplySketch(xe, ResultSketch, 72f);
                xo.ShapeConnExcelSketch(xe, ResultSketch);
            }
            else
            {
                MessageBox.Show("Result Sketch Chart missing:");
            }
        }

        /// <summary>
        /// Applies xe's values to the shapes on the current worksheet, then connects them; aWS must
        /// already be chosen.
        /// </summary>
        private void buttonApplyCart_Click(object sender, RibbonControlEventArgs e)
        {
            xo.ShapeApplyExcelWorksheet(xe, aWS);
            xo.ShapeConnExcel(xe, aWS);
        }
        /// <summary>
        /// Reloads the sheet part with index Sec into a reset xe, evaluates it and relists the
        /// parameters. It then stores xe and this ribbon in Globals.ThisAddIn.x and r.
        /// </summary>
        private void buttonLoadParts_Click(object sender, RibbonControlEventArgs e)
        {
            xe.Init();
            xo.LoadPartExcel(Sec, aWS, xe);
            xe.Evaluate();
            DisplaParsList(comboBoxPar);

            MessageBox.Show("XML Loaded");
            // Nick of ThisAddIn is shown only when xe.Prompt is set.
            string ss = Globals.ThisAddIn.Nick;

            if(xe.Prompt)
            {
                MessageBox.Show(ss);
            }
            Globals.ThisAddIn.x = xe;
            Globals.ThisAddIn.r = this; 
        }
        /// <summary>
        /// Writes xe to part Sec of the current sheet, naming the book prefix after the sheet.
        /// </summary>
        private void buttonSaveParts_Click(object sender, RibbonControlEventArgs e)
        {
            // n is the evaluation result; a value of 0 or below changes the message only.
            int n=xe.Evaluate();
            // BookPrefix takes the sheet name before saving.
            xe.BookPrefix = aWS.Name;
            // Saving happens either way; the count only changes the message.
            if (n > 0)
            {
                xo.SavePartExcel(Sec, aWS, xe);
                MessageBox.Show("XML Saved");
            }
            else
            {
                xo.SavePartExcel(Sec, aWS, xe);
                MessageBox.Show("XML Parts empty, failed.");
            }
        }

        /// <summary>
        /// Shows xe's parameter dialog and evaluates afterwards, so edits made there reach the
        /// results.
        /// </summary>
        private void groupParams_DialogLauncherClick(object sender, RibbonControlEventArgs e)
        {
            xe.DisplayPars();
            xe.Evaluate();
        }

        /// <summary>
        /// Shows xe's modal settings dialog; no evaluation follows.
        /// </summary>
        private void groupModals_DialogLauncherClick(object sender, RibbonControlEventArgs e)
        {
            xe.DisplayModals();
        }

        /// <summary>
        /// Makes the named list object of the current sheet the print target and selects its range.
        /// </summary>
        private void comboBoxList_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string ss = comboBoxList.Text;
                // Lookup by name on the current sheet; a missing name throws and leaves
                // ResultTable unchanged.
                ResultTable = aWS.ListObjects[ss];
                MessageBox.Show("ListObject found: " + ss);
                ResultTable.Range.Select();
            }
            catch
            {
                if (xe.Prompt)
                {
                    MessageBox.Show("table aborted");
                }
            }
        }

        /// <summary>
        /// Shows the about box with xe's error log appended to its description.
        /// </summary>
        private void buttonAbout_Click(object sender, RibbonControlEventArgs e)
        {
            AboutBoxAdoMath abmx = new AboutBoxAdoMath();
            abmx.textBoxDescription.Text += xe.ErrLog;
            using (abmx) abmx.ShowDialog();
            // Replaced after the dialog closes, so each log text is shown once.
            xe.ErrLog = "Cleared:";
        }

        /// <summary>
        /// Looks the chosen name up among the current sheet's shapes and takes its chart. Any
        /// failure in the lookup leaves ResultChart unchanged.
        /// </summary>
        private void comboBoxChartName_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string ss = comboBoxChartName.Text;
                ResultChart = aWS.Shapes.Item(ss).Chart;
                MessageBox.Show("Chart found: " + ResultChart.Name);
                // The chart is refreshed and then selected, so Excel shows the chart that is now
                // the target.
                ResultChart.Refresh();
                ResultChart.Select( Type.Missing );
            }
            catch
            {
                if (xe.Prompt)
                {
                    MessageBox.Show("Chart aborted");
                }
            }
        }
        /// <summary>
        /// Takes the named chart as ResultSketch and rebuilds comboBoxShapeName from the shapes
        /// drawn inside that chart. It clears the name and alt-text boxes first.
        /// </summary>
        private void comboBoxSketchName_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string ss = comboBoxSketchName.Text;
                ResultSketch = aWS.Shapes.Item(ss).Chart;
                MessageBox.Show("Sketch found OK: " + ResultSketch.Name);
                ResultSketch.Refresh();
                // Own try so a sketch whose shapes fail to list stays the current sketch.
                try
                {
                    comboBoxShapeName.Items.Clear();   // clear list first
                    comboBoxShapeName.Text = "-";  // clear dummy
                    editBoxAltText.Text = "";  // clear dummy
                    editBoxShapeName.Text = "";  // clear dummy
                    // These are the shapes placed inside the chart, not those on the worksheet.
                    foreach (Excel.Shape xx in ResultSketch.Shapes)
                    {
                        // Shapes with empty names are not listed.
                        if (xx.Name.Length > 0)
                        {
                            // Progress goes to the status bar, as in the sheet's lists.
                            aWB.Application.StatusBar = "Sketch Shape:" + xx.Name;
                            RibbonDropDownItem item1 = this.Factory.CreateRibbonDropDownItem();
                            item1.Label = xx.Name;
                            comboBoxShapeName.Items.Add(item1);
                        }
                    }
                    // The first listed shape is put in the box; an empty list throws here and
                    // lands in the inner catch.
                    comboBoxShapeName.Text = comboBoxShapeName.Items[0].Label;
                }
                catch
                {
                    if (xe.Prompt)
                    {
                        MessageBox.Show("Sketch Shapes failed.");
                    }
                }
            }
            catch
            {
                MessageBox.Show("sketch aborted");
            }
        }

        /// <summary>
        /// Cuts ResultTable back to one data row and three columns, for example before a new print.
        /// </summary>
        private void buttonClearTable_Click(object sender, RibbonControlEventArgs e)
        {
            if (ResultTable != null)
            {
                // Keeps the first data row and the first three columns. Deleting from the end
                // keeps the indexes of the rest from shifting.
                while( ResultTable.ListRows.Count > 1 )
                {
                    ResultTable.ListRows[ResultTable.ListRows.Count].Delete();
                }
                while (ResultTable.ListColumns.Count > 3)
                {
                    ResultTable.ListColumns[ResultTable.ListColumns.Count].Delete();
                }
            }
            else
            {
                MessageBox.Show("result Table missing:");
            }
        }

        /// <summary>
        /// The Extra box shows or hides the animate group and the load, save, list, PTC, copy and
        /// alt-text controls together. It then rebuilds the sample index list.
        /// </summary>
        private void checkBoxExternal_Click(object sender, RibbonControlEventArgs e)
        {
            groupAnimate.Visible = checkBoxExternal.Checked;
            buttonLoadXML.Visible = checkBoxExternal.Checked;
            buttonSaveXML.Visible = checkBoxExternal.Checked;
            buttonPTC.Visible = checkBoxExternal.Checked;
            buttonListPArts.Visible = checkBoxExternal.Checked;
            buttonCopyPars.Visible = checkBoxExternal.Checked;
            editBoxAltText.Visible = checkBoxExternal.Checked;
            comboBoxIndex.Items.Clear();   // clear list first
            comboBoxIndex.Text = "-";
            // Animation is re-enabled on every click of the box.
            buttonAnimateChart.Enabled = true;
            // One entry per sample, 0 to Nx - 1, matching the frames of buttonAnimateChart_Click.
            // Nx is read now, so the list does not follow a later change of Nx until the box is
            // clicked again.
            for (int idx = 0; idx < xe.Nx; idx++ )
            {
                RibbonDropDownItem item1 = this.Factory.CreateRibbonDropDownItem();
                item1.Label = idx.ToString();
                comboBoxIndex.Items.Add(item1);
            }
            // When Nx is 0 the list is empty and the box keeps "-".
            if (comboBoxIndex.Items.Count > 0) comboBoxIndex.Text = comboBoxIndex.Items[0].Label;
        }

        /// <summary>
        /// Passes the current worksheet to xo.ExcelParts.
        /// </summary>
        private void buttonListPArts_Click(object sender, RibbonControlEventArgs e)
        {
            xo.ExcelParts(aWS);
        }

        /// <summary>
        /// Rebuilds comboBoxPar from xe and returns the parameter count n from GetParameters. Each
        /// PID from 1 to n is looked up in turn; with n = 3 and PIDs 1, 2 and 3 present, three
        /// names are listed in PID order.
        /// </summary>
        private int DisplaParsList(RibbonComboBox cb )
        {
            int n = xe.GetParameters();
            comboBoxPar.Items.Clear();   // clear list first
            comboBoxPar.Text = "-";  // clear dummy

            // Parameters are fetched by PID 1..n; entries with PID 0 are left out. With no entry
            // listed the box keeps "-".
            for (int i = 0; i < n; i++)
            {
                // The lookup leaves its result in xe.currPar. A failure while adding one entry is
                // reported and the loop goes on with the next PID.
                xe.GetParameterByPID(i + 1);
                try
                {
                    if (xe.currPar.PID != 0)
                    {
                        RibbonDropDownItem item1 = this.Factory.CreateRibbonDropDownItem();
                        item1.Label = xe.currPar.Name;
                        comboBoxPar.Items.Add(item1);
                    }
                }
                catch
                {
                    MessageBox.Show("faled to Add:");
                }
            }
            if (comboBoxPar.Items.Count > 0) comboBoxPar.Text = comboBoxPar.Items[0].Label;
            return n;
        }

        /// <summary>
        /// Lists parameter names sorted by PID. It walks indexes 1 to n, stores each listed name in
        /// the slot of its PID, then reads the slots upward. With PIDs 5, 2 and 5 at indexes 1 to
        /// 3, all assigned, slot 2 holds the second name and slot 5 the third, so the list reads
        /// second, third.
        /// </summary>
        private int DisplaParsByName(RibbonComboBox cb)
        {
            int n = xe.GetParameters();
            // PIDs index this array directly, so they must stay below 100.
            string[] Parname = new string[100];
            int pid, maxID = 0;
            cb.Items.Clear();   // clear list first
            for (int i = 0; i < n; i++)
            {
                xe.GetParameterByIndex(i + 1);
                pid = xe.currPar.PID;         // index will give more 
                string pname = xe.currPar.Name;
                // Only assigned parameters are listed, or all of them when Hide is set.
                if ( xe.currPar.Assign || xe.Hide )
                {
                    if (pid > maxID)
                    {
                        maxID = pid;
                    }
                    // A later parameter with the same PID replaces the earlier name.
                    Parname[pid] = xe.currPar.Name;
                }
            } // for
            // Walking the slots gives names in PID order; empty slots are skipped.
            for (int i = 1; i <= maxID; i++)
            {
                if (!string.IsNullOrEmpty(Parname[i]))
                {
                    RibbonDropDownItem item1 = this.Factory.CreateRibbonDropDownItem();
                    item1.Label = Parname[i];
                    comboBoxPar.Items.Add(item1);
                }
            }
            return n;
        }

        /// <summary>
        /// Reads values from ResultTable back into xe's parameters and evaluates once. It acts only
        /// when a table is chosen and the layout is not transposed.
        /// </summary>
        private void buttonReadTable_Click(object sender, RibbonControlEventArgs e)
        {
            double val = 0;
            string aux = "0";
            string parname = "";
            if (ResultTable != null)
            {
                // Only the untransposed layout is read back.
                if ( xe.Trans == false )
                {
                    Excel.Range aRange = null;
                    string parvalue ;

                    // Rows index DataBodyRange; rows 2 to ListRows.Count are read, as PrintParsExcel
                    // writes them, so the first data row is not.
                    for (int row = 2; row <= ResultTable.ListRows.Count; row++)
                    {
                        try 
                        { 
                            // ListColumns.Count picks the last column: a three-column table is
                            // read from column 3.
                            aRange = (Excel.Range) ResultTable.DataBodyRange.Cells[row, ResultTable.ListColumns.Count];
                            // Text is the displayed cell text, so the number format and current
                            // culture decide whether TryParse accepts it. The text, not val, is
                            // handed on.
                            aux = aRange.Text;  // "3"
                            if (double.TryParse(aux, out val))
                            {
                                aRange = (Excel.Range)ResultTable.DataBodyRange.Cells[row, 2];
                                // Column 2 holds the parameter name and the last column its value;
                                // rows with non-numeric values are skipped.
                                parname = aRange.Text;  // "b"
                                xe.SetParamValueInit(parname, aux);
                            }
                        } catch {
                    MessageBox.Show("Failed Row: " + row.ToString() + " Val:" + aux);

                        }
                    }  // for
                    // One evaluation after all rows, so the read values take effect together.
                    xe.Evaluate();
                }
            }
            else
            {
                MessageBox.Show("result Table missing:");
            }
        }

        /// <summary>
        /// Loads the parameter named in comboBoxPar into editBoxVal and the Calc, Prn and Graph
        /// boxes, and shows the animate group only for the argument parameter.
        /// </summary>
        private void comboBoxPar_TextChanged(object sender, RibbonControlEventArgs e)
        {
            xe.GetParameters();
            try
            {
                xe.GetParameterByName(comboBoxPar.Text);
                editBoxVal.Text = xe.currPar.Val.ToString();
                checkBoxCalc.Checked = xe.currPar.Calc;
                checkBoxPrn.Checked = xe.currPar.Prn;
                checkBoxGraph.Checked = xe.currPar.Graph;
                if (xe.currPar.Calc)   // calculated can not be changed
                    editBoxVal.Enabled = false;
                else
                    editBoxVal.Enabled = true;

                // Only the argument of the expression can be stepped, so the animate controls
                // appear only while it is selected.
                if (xe.currPar.Name == xe.ArgName)
                    groupAnimate.Visible = true;
                else
                    groupAnimate.Visible = false;

                Clipboard.Clear(); // and place name to clipboard for easy write down
                Clipboard.SetText(comboBoxPar.Text);

            }
            catch
            {
                // Any failure, from the name lookup to the clipboard, ends here.
                MessageBox.Show("Bookmark name missing:");
            }
        }

        /// <summary>
        /// Writes the value box and three flags into the parameter named in comboBoxPar, then
        /// evaluates.
        /// </summary>
        private void buttonSet_Click(object sender, RibbonControlEventArgs e)
        {
            string parname = comboBoxPar.Text;
            int i = xe.GetParameterByName(parname);
            // A result above 0 means the name was found; otherwise nothing is written.
            if (i > 0)
            {
                // Parsed with the current culture; text that does not parse sets Val to 0.
                double.TryParse(editBoxVal.Text, out xe.currPar.Val);
                xe.currPar.Calc = checkBoxCalc.Checked;
                xe.currPar.Prn = checkBoxPrn.Checked;
                xe.currPar.Graph = checkBoxGraph.Checked;
                // The edited fields are written back at the index the name lookup returned.
                parname = xe.SetParameterByIndex(i);
            }
            // Evaluated again so the results follow the set value, as in the Word ribbon.
            xe.Evaluate();
        }

        /// <summary>
        /// Reads values from the current sheet's shapes into xe through xo, then evaluates so the
        /// results follow.
        /// </summary>
        private void buttonReadChart_Click(object sender, RibbonControlEventArgs e)
        {
            xo.ShapeReadExcelWorksheet(xe, aWS);
            xe.Evaluate();
        }

        /// <summary>
        /// Each toggle's pressed state sets the visibility of its group directly.
        /// </summary>
        private void toggleButtonSketch_Click(object sender, RibbonControlEventArgs e)
        {
            groupSketch.Visible = toggleButtonSketch.Checked;
        }

        private void toggleButtonChart_Click(object sender, RibbonControlEventArgs e)
        {
            groupChart.Visible = toggleButtonChart.Checked;
        }

        private void toggleButtonPrint_Click(object sender, RibbonControlEventArgs e)
        {
            groupPrint.Visible = toggleButtonPrint.Checked;
        }

        private void toggleButtonParts_Click(object sender, RibbonControlEventArgs e)
        {
            groupParts.Visible = toggleButtonParts.Checked;
        }

        /// <summary>
        /// Steps the argument parameter through Nx samples from X1 to X2. For each frame it
        /// evaluates and redraws the sheet's shapes, then restores the argument's earlier value.
        /// </summary>
        private void buttonAnimateChart_Click(object sender, RibbonControlEventArgs e)
        {

            double k;
            // The sequence starts at X1, whatever the argument's current value is.
            double val = xe.X1;
            int Npar = xe.GetParameters();
            // This leaves the argument parameter in xe.currPar, so its value can be saved.
            xe.GetParameterByName(xe.ArgName);
            // The argument's current value is kept so it can be put back after the last frame.
            double save = xe.currPar.Val;

            if (checkBoxLog.Checked)
            {
                // Log steps use a constant ratio, so Nx samples run from X1 to X2 inclusive. X1 =
                // 1, X2 = 100, Nx = 3 gives k = 10 and the values 1, 10, 100. Both ends must be
                // non-zero and of the same sign for the power to be real.
                k = Math.Pow(xe.X2 / xe.X1, 1.0 / (xe.Nx - 1));
            }
            else
            {
                // Linear steps split the range into Nx - 1 gaps. X1 = 0, X2 = 10, Nx = 3 gives k =
                // 5 and the values 0, 5, 10. With Nx of 1 the divisor is zero, but only X1 is used
                // because the loop runs once.
                k = (xe.X2 - xe.X1) / (xe.Nx-1);
            }
            for (int i = 0; i < xe.Nx; i++)
            {
                // With Prompt each frame waits for a click. Otherwise it pauses CDelay
                // milliseconds on the UI thread, and Excel does not respond meanwhile.
                if (xe.Prompt)
                {
                    MessageBox.Show("next:" + i.ToString() + " of " + xe.Nx.ToString());
                }
                else
                {
                    System.Threading.Thread.Sleep(xe.CDelay);
                }
                // The value is set before stepping, so frame i uses X1 * k^i or X1 + i * k. It is
                // passed as text in the current culture's number format.
                xe.SetParamValueInit(xe.ArgName, val.ToString());
                if (checkBoxLog.Checked)
                {
                    val *= k;
                }
                else
                {
                    val += k;
                }
                // Each frame is evaluated first and then applied to the shapes and their
                // connections on aWS.
                xe.Evaluate();
                xo.ShapeApplyExcelWorksheet(xe, aWS);
                xo.ShapeConnExcel(xe, aWS);
            } // for 
            // Restores the argument. The shapes keep showing the last frame until the next
            // evaluate and apply.
            xe.SetParamValueInit(xe.ArgName, save.ToString());

            MessageBox.Show(" done ");
        }

        private void editBoxDelay_TextChanged(object sender, RibbonControlEventArgs e)
        {
            // Text that is not an integer sets CDelay to 0, so animation frames follow without
            // pause.
            int.TryParse(editBoxDelay.Text, out xe.CDelay);

        }

        /// <summary>
        /// Runs xe.CopyPars_PTC on the current parameters; no evaluation follows.
        /// </summary>
        private void buttonPTC_Click(object sender, RibbonControlEventArgs e)
        {
            xe.CopyPars_PTC();
        }

        /// <summary>
        /// Writes xe as an XML file next to the workbook, named after the book and the sheet index
        /// Sec.
        /// </summary>
        private void buttonSaveFile_Click(object sender, RibbonControlEventArgs e)
        {
            string fullName = aWB.FullName;
            // Used only when the full name has no dot; Path and Name are joined with no separator.
            string fileName = aWB.Path + aWB.Name + "_Sheet" + Sec.ToString() + ".xml";
            int idx = fullName.LastIndexOf(".");
            if (idx > 0)
            {
                // Book.xlsx with Sec 2 gives Book_Sheet2.xml beside it. Only the last dot counts,
                // so dots earlier in the path stay.
                fileName = fullName.Substring(0, idx) + "_Sheet" + Sec.ToString() + ".xml";
            }

            // The file name built above is handed to xe as it stands.
            xe.SaveFile(fileName);
        }

        /// <summary>
        /// Copies parameters from another sheet, named in the Copy box, into xe through xp. xp is
        /// reset and loaded with part Sec of that sheet and evaluated first.
        /// </summary>
        private void buttonCopyPars_Click(object sender, RibbonControlEventArgs e)
        {
            xp.Init();
            xp.BookPrefix = editBoxNameCopy.Text;

            // The source sheet is found by the name typed in the Copy box and read with the
            // current Sec index.
            Excel.Worksheet axWS = aWB.Worksheets[editBoxNameCopy.Text];

            // A name that matches no sheet makes the lookup above throw before this load, so xe is
            // left as it was.
            xo.LoadPartExcel(Sec, axWS, xp);
            int nn = xp.Evaluate();
            if(xe.Prompt)
            {
                MessageBox.Show("Evaluated:" + nn.ToString());
            }
            try
            {
                // The copy runs after xp is evaluated; xe itself is not evaluated afterwards.
                xe.CopyParsFrom(xp);

            }
            catch
            {
                MessageBox.Show("Copy Parameters failed.");
            }
        }

        /// <summary>
        /// Applies only the sample named by comboBoxIndex: it sets the argument to that value,
        /// evaluates and redraws the sheet's shapes.
        /// </summary>
        private void comboBoxIndex_TextChanged(object sender, RibbonControlEventArgs e)
        {
            int idx = 0;
            double k;
            double val = xe.X1;

            int Npar = xe.GetParameters();
            xe.GetParameterByName(xe.ArgName);
            double save = xe.currPar.Val;
  
            // Same step rule as buttonAnimateChart_Click, so index i here names the same sample as
            // frame i there.
            if (checkBoxLog.Checked)
            {
                k = Math.Pow( xe.X2 / xe.X1, 1.0/(xe.Nx-1));
            }
            else
            {
                k = (xe.X2 - xe.X1)/(xe.Nx-1);
            }


            // Any failure from parsing through drawing is shown in a message.
            try
            {
                // Unparsable text leaves idx at 0, which applies the first sample.
                int.TryParse(comboBoxIndex.Text, out idx);
                // Walks the sequence from X1 and applies only the sample whose index matches;
                // other steps just advance val. An index outside 0..Nx leaves the drawing
                // unchanged.
                for (int i = 0; i <= xe.Nx; i++)
                {
                    // With idx 2, X1 0, X2 10 and Nx 3, k is 5 and val is 0, 5 and 10 at i = 0, 1
                    // and 2, so 10 is applied.
                    if (i == idx)
                    {
                        xe.SetParamValueInit(xe.ArgName, val.ToString());
                        xe.Evaluate();
                        xo.ShapeApplyExcelWorksheet(xe, aWS);
                        xo.ShapeConnExcel(xe, aWS);
                    }
                    if (checkBoxLog.Checked)
                    {
                        val *= k;
                    }
                    else
                    {
                        val += k;
                    }
                }
            }
            catch
            {
                MessageBox.Show("Index failed: " + comboBoxIndex.Text);
            }
        }

        /// <summary>
        /// Moves the sample index one step back and redraws through the index handler.
        /// </summary>
        private void buttonDown_Click(object sender, RibbonControlEventArgs e)
        {
            int idx = 0;
            try
            {
                int.TryParse(comboBoxIndex.Text, out idx);
                // Stops at 0, the first sample.
                if (idx > 0)
                {
                    comboBoxIndex.Text = (idx - 1).ToString();
                    // Calls the index handler directly so the drawing follows the new index.
                    comboBoxIndex_TextChanged(this, e);
                }
            }
            catch { }
        }
        /// <summary>
        /// Moves the sample index one step forward and redraws through the index handler.
        /// </summary>
        private void buttonUp_Click(object sender, RibbonControlEventArgs e)
        {
            int idx = 0;
            try
            {
                int.TryParse(comboBoxIndex.Text, out idx);
                // Stops at Nx - 1, the last entry of the index list built in
                // checkBoxExternal_Click.
                if (idx < (xe.Nx - 1))
                {
                    comboBoxIndex.Text = (idx + 1).ToString();
                    comboBoxIndex_TextChanged(this, e);
                }
            }
            catch { }
        }

        /// <summary>
        /// Makes the named shape inside ResultSketch the current shape, selects it and shows its
        /// name and alternative text in the edit boxes. A failed lookup leaves ResultShape
        /// unchanged.
        /// </summary>
        private void comboBoxShapeName_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string ss = comboBoxShapeName.Text;
                ResultShape = ResultSketch.Shapes.Item(ss);
                ResultShape.Select(Type.Missing); 
                editBoxShapeName.Text = ResultShape.Name;
                editBoxAltText.Text = ResultShape.AlternativeText;
            }
            catch
            {
                if (xe.Prompt)
                {
                    MessageBox.Show("Shape rename aborted");
                }
            }
        }
        private void editBoxShapeName_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // Renames on every text change; with no shape chosen ResultShape is null and the
                // catch takes it.
                ResultShape.Name = editBoxShapeName.Text;
            }
            catch
            {
                if (xe.Prompt)
                {
                    MessageBox.Show("Shape rename aborted");
                }
            }
        }
        /// <summary>
        /// Writes the alternative text on every change; with no shape chosen the catch takes the
        /// null ResultShape.
        /// </summary>
        private void editBoxAltText_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                ResultShape.AlternativeText = editBoxAltText.Text;
            }
            catch
            {
                if (xe.Prompt)
                {
                    MessageBox.Show("Shape AltText aborted");
                }
            }
        }

        /// <summary>
        /// Passes xe and ResultSketch to xo.ShapeReadExcelSketch and evaluates xe afterwards, the
        /// sketch counterpart of buttonReadChart_Click.
        /// </summary>
        private void buttonReadSketch_Click(object sender, RibbonControlEventArgs e)
        {
            xo.ShapeReadExcelSketch(xe, ResultSketch);
            xe.Evaluate();
        }

        /// <summary>
        /// Disposes the component container only on an explicit dispose; the base class then
        /// releases the ribbon.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon: it creates every control through Factory, sets labels, tips, sizes
        /// and images, adds the nine groups to the tab in display order and hooks up each handler.
        /// The chart, sketch and animate groups and the file, list and copy buttons start hidden.
        /// comboBoxSection starts with the text "1".
        /// </summary>
        private void InitializeComponent()
        {
            RibbonDialogLauncher launcherParams = this.Factory.CreateRibbonDialogLauncher();
            RibbonDialogLauncher launcherModals = this.Factory.CreateRibbonDialogLauncher();
            RibbonDialogLauncher launcherPrint = this.Factory.CreateRibbonDialogLauncher();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonExcelAdo));
            this.tabAdoMath = this.Factory.CreateRibbonTab();
            this.groupAbout = this.Factory.CreateRibbonGroup();
            this.buttonAbout = this.Factory.CreateRibbonButton();
            this.buttonReset = this.Factory.CreateRibbonButton();
            this.groupDocument = this.Factory.CreateRibbonGroup();
            this.comboBoxSection = this.Factory.CreateRibbonComboBox();
            this.labelSheet = this.Factory.CreateRibbonLabel();
            this.groupParams = this.Factory.CreateRibbonGroup();
            this.comboBoxPar = this.Factory.CreateRibbonComboBox();
            this.editBoxVal = this.Factory.CreateRibbonEditBox();
            this.buttonSet = this.Factory.CreateRibbonButton();
            this.checkBoxCalc = this.Factory.CreateRibbonCheckBox();
            this.checkBoxPrn = this.Factory.CreateRibbonCheckBox();
            this.checkBoxGraph = this.Factory.CreateRibbonCheckBox();
            this.groupModals = this.Factory.CreateRibbonGroup();
            this.toggleButtonSketch = this.Factory.CreateRibbonToggleButton();
            this.toggleButtonChart = this.Factory.CreateRibbonToggleButton();
            this.toggleButtonPrint = this.Factory.CreateRibbonToggleButton();
            this.checkBoxLog = this.Factory.CreateRibbonCheckBox();
            this.checkBoxCumulative = this.Factory.CreateRibbonCheckBox();
            this.toggleButtonParts = this.Factory.CreateRibbonToggleButton();
            this.groupPrint = this.Factory.CreateRibbonGroup();
            this.comboBoxList = this.Factory.CreateRibbonComboBox();
            this.menuPrint = this.Factory.CreateRibbonMenu();
            this.buttonPrintTable = this.Factory.CreateRibbonButton();
            this.buttonClearTable = this.Factory.CreateRibbonButton();
            this.buttonReadTable = this.Factory.CreateRibbonButton();
            this.groupChart = this.Factory.CreateRibbonGroup();
            this.comboBoxChartName = this.Factory.CreateRibbonComboBox();
            this.menuChart = this.Factory.CreateRibbonMenu();
            this.buttonChart = this.Factory.CreateRibbonButton();
            this.buttonReadChart = this.Factory.CreateRibbonButton();
            this.buttonApplyCart = this.Factory.CreateRibbonButton();
            this.groupSketch = this.Factory.CreateRibbonGroup();
            this.comboBoxSketchName = this.Factory.CreateRibbonComboBox();
            this.comboBoxShapeName = this.Factory.CreateRibbonComboBox();
            this.menuSketch = this.Factory.CreateRibbonMenu();
            this.buttonSketch = this.Factory.CreateRibbonButton();
            this.buttonReadSketch = this.Factory.CreateRibbonButton();
            this.buttonApplySketch = this.Factory.CreateRibbonButton();
            this.editBoxShapeName = this.Factory.CreateRibbonEditBox();
            this.editBoxAltText = this.Factory.CreateRibbonEditBox();
            this.groupParts = this.Factory.CreateRibbonGroup();
            this.checkBoxExternal = this.Factory.CreateRibbonCheckBox();
            this.checkBoxKeep = this.Factory.CreateRibbonCheckBox();
            this.comboBoxParts = this.Factory.CreateRibbonComboBox();
            this.editBoxNameCopy = this.Factory.CreateRibbonEditBox();
            this.menuXML = this.Factory.CreateRibbonMenu();
            this.buttonLoadParts = this.Factory.CreateRibbonButton();
            this.buttonSaveParts = this.Factory.CreateRibbonButton();
            this.buttonLoadXML = this.Factory.CreateRibbonButton();
            this.buttonSaveXML = this.Factory.CreateRibbonButton();
            this.buttonListPArts = this.Factory.CreateRibbonButton();
            this.buttonPTC = this.Factory.CreateRibbonButton();
            this.buttonCopyPars = this.Factory.CreateRibbonButton();
            this.groupAnimate = this.Factory.CreateRibbonGroup();
            this.buttonAnimateChart = this.Factory.CreateRibbonButton();
            this.comboBoxSeq = this.Factory.CreateRibbonComboBox();
            this.editBoxDelay = this.Factory.CreateRibbonEditBox();
            this.comboBoxIndex = this.Factory.CreateRibbonComboBox();
            this.buttonDown = this.Factory.CreateRibbonButton();
            this.buttonUp = this.Factory.CreateRibbonButton();
            this.tabAdoMath.SuspendLayout();
            this.groupAbout.SuspendLayout();
            this.groupDocument.SuspendLayout();
            this.groupParams.SuspendLayout();
            this.groupModals.SuspendLayout();
            this.groupPrint.SuspendLayout();
            this.groupChart.SuspendLayout();
            this.groupSketch.SuspendLayout();
            this.groupParts.SuspendLayout();
            this.groupAnimate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAdoMath
            // 
            this.tabAdoMath.ControlId.ControlIdType = RibbonControlIdType.Office;
            this.tabAdoMath.Groups.Add(this.groupAbout);
            this.tabAdoMath.Groups.Add(this.groupDocument);
            this.tabAdoMath.Groups.Add(this.groupParams);
            this.tabAdoMath.Groups.Add(this.groupModals);
            this.tabAdoMath.Groups.Add(this.groupPrint);
            this.tabAdoMath.Groups.Add(this.groupChart);
            this.tabAdoMath.Groups.Add(this.groupSketch);
            this.tabAdoMath.Groups.Add(this.groupParts);
            this.tabAdoMath.Groups.Add(this.groupAnimate);
            this.tabAdoMath.Label = "AdoMath";
            this.tabAdoMath.Name = "tabAdoMath";
            // 
            // groupAbout
            // 
            this.groupAbout.Items.Add(this.buttonAbout);
            this.groupAbout.Items.Add(this.buttonReset);
            this.groupAbout.Label = "About";
            this.groupAbout.Name = "groupAbout";
            // 
            // buttonAbout
            // 
            this.buttonAbout.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonAbout.Image = global::ExcelAddInAdo.Properties.Resources.Ada_About;
            this.buttonAbout.Label = "About";
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.ScreenTip = "About AdoMath";
            this.buttonAbout.ShowImage = true;
            this.buttonAbout.Click += new RibbonControlEventHandler(this.buttonAbout_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonReset.Image = global::ExcelAddInAdo.Properties.Resources.ReLoad;
            this.buttonReset.Label = "Reset";
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.ShowImage = true;
            this.buttonReset.Click += new RibbonControlEventHandler(this.buttonReset_Click);
            // 
            // groupDocument
            // 
            this.groupDocument.Items.Add(this.comboBoxSection);
            this.groupDocument.Items.Add(this.labelSheet);
            this.groupDocument.Label = "Document";
            this.groupDocument.Name = "groupDocument";
            // 
            // comboBoxSection
            // 
            this.comboBoxSection.Label = "Sheet";
            this.comboBoxSection.Name = "comboBoxSection";
            this.comboBoxSection.ScreenTip = "Word Section / PPT Slide index";
            this.comboBoxSection.SizeString = "xxxxxxxx";
            this.comboBoxSection.Text = "1";
            this.comboBoxSection.TextChanged += new RibbonControlEventHandler(this.comboBoxSection_TextChanged);
            // 
            // labelSheet
            // 
            this.labelSheet.Label = "Worksheet";
            this.labelSheet.Name = "labelSheet";
            // 
            // groupParams
            // 
            this.groupParams.DialogLauncher = launcherParams;
            this.groupParams.Items.Add(this.comboBoxPar);
            this.groupParams.Items.Add(this.editBoxVal);
            this.groupParams.Items.Add(this.buttonSet);
            this.groupParams.Items.Add(this.checkBoxCalc);
            this.groupParams.Items.Add(this.checkBoxPrn);
            this.groupParams.Items.Add(this.checkBoxGraph);
            this.groupParams.Label = "Params";
            this.groupParams.Name = "groupParams";
            this.groupParams.DialogLauncherClick += new RibbonControlEventHandler(this.groupParams_DialogLauncherClick);
            // 
            // comboBoxPar
            // 
            this.comboBoxPar.Label = "Par";
            this.comboBoxPar.Name = "comboBoxPar";
            this.comboBoxPar.ScreenTip = "Workspace parameter";
            this.comboBoxPar.SizeString = "xxxxxxxx";
            this.comboBoxPar.Text = "1";
            this.comboBoxPar.TextChanged += new RibbonControlEventHandler(this.comboBoxPar_TextChanged);
            // 
            // editBoxVal
            // 
            this.editBoxVal.Label = "Value";
            this.editBoxVal.Name = "editBoxVal";
            this.editBoxVal.Text = null;
            // 
            // buttonSet
            // 
            this.buttonSet.Label = "Set";
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Click += new RibbonControlEventHandler(this.buttonSet_Click);
            // 
            // checkBoxCalc
            // 
            this.checkBoxCalc.Label = "Calc";
            this.checkBoxCalc.Name = "checkBoxCalc";
            // 
            // checkBoxPrn
            // 
            this.checkBoxPrn.Label = "Prn";
            this.checkBoxPrn.Name = "checkBoxPrn";
            // 
            // checkBoxGraph
            // 
            this.checkBoxGraph.Label = "Graph";
            this.checkBoxGraph.Name = "checkBoxGraph";
            // 
            // groupModals
            // 
            this.groupModals.DialogLauncher = launcherModals;
            this.groupModals.Items.Add(this.toggleButtonSketch);
            this.groupModals.Items.Add(this.toggleButtonChart);
            this.groupModals.Items.Add(this.toggleButtonPrint);
            this.groupModals.Items.Add(this.checkBoxLog);
            this.groupModals.Items.Add(this.checkBoxCumulative);
            this.groupModals.Items.Add(this.toggleButtonParts);
            this.groupModals.Label = "Modals";
            this.groupModals.Name = "groupModals";
            this.groupModals.DialogLauncherClick += new RibbonControlEventHandler(this.groupModals_DialogLauncherClick);
            // 
            // toggleButtonSketch
            // 
            this.toggleButtonSketch.Label = "Sketch";
            this.toggleButtonSketch.Name = "toggleButtonSketch";
            this.toggleButtonSketch.Click += new RibbonControlEventHandler(this.toggleButtonSketch_Click);
            // 
            // toggleButtonChart
            // 
            this.toggleButtonChart.Label = "Chart";
            this.toggleButtonChart.Name = "toggleButtonChart";
            this.toggleButtonChart.Click += new RibbonControlEventHandler(this.toggleButtonChart_Click);
            // 
            // toggleButtonPrint
            // 
            this.toggleButtonPrint.Label = "Print";
            this.toggleButtonPrint.Name = "toggleButtonPrint";
            this.toggleButtonPrint.Click += new RibbonControlEventHandler(this.toggleButtonPrint_Click);
            // 
            // checkBoxLog
            // 
            this.checkBoxLog.Label = "LogScale";
            this.checkBoxLog.Name = "checkBoxLog";
            this.checkBoxLog.ScreenTip = "x-Axis in Logaritmic scale";
            // 
            // checkBoxCumulative
            // 
            this.checkBoxCumulative.Label = "Cumulative";
            this.checkBoxCumulative.Name = "checkBoxCumulative";
            this.checkBoxCumulative.ScreenTip = "keep previus series in Chart";
            // 
            // toggleButtonParts
            // 
            this.toggleButtonParts.Label = "XMLParts";
            this.toggleButtonParts.Name = "toggleButtonParts";
            this.toggleButtonParts.Click += new RibbonControlEventHandler(this.toggleButtonParts_Click);
            // 
            // groupPrint
            // 
            this.groupPrint.DialogLauncher = launcherPrint;
            this.groupPrint.Items.Add(this.comboBoxList);
            this.groupPrint.Items.Add(this.menuPrint);
            this.groupPrint.Label = "Print";
            this.groupPrint.Name = "groupPrint";
            // 
            // comboBoxList
            // 
            this.comboBoxList.Label = "List";
            this.comboBoxList.Name = "comboBoxList";
            this.comboBoxList.ScreenTip = "Excel List Object Name";
            this.comboBoxList.SizeString = "xxxxxxxxxxxxxxxx";
            this.comboBoxList.Text = "1";
            this.comboBoxList.TextChanged += new RibbonControlEventHandler(this.comboBoxList_TextChanged);
            // 
            // menuPrint
            // 
            this.menuPrint.Items.Add(this.buttonPrintTable);
            this.menuPrint.Items.Add(this.buttonClearTable);
            this.menuPrint.Items.Add(this.buttonReadTable);
            this.menuPrint.Label = "Print";
            this.menuPrint.Name = "menuPrint";
            // 
            // buttonPrintTable
            // 
            this.buttonPrintTable.Image = global::ExcelAddInAdo.Properties.Resources.OMath_Write;
            this.buttonPrintTable.Label = "PrintTable";
            this.buttonPrintTable.Name = "buttonPrintTable";
            this.buttonPrintTable.ScreenTip = "Print Result Table";
            this.buttonPrintTable.ShowImage = true;
            this.buttonPrintTable.Click += new RibbonControlEventHandler(this.buttonPrintTable_Click);
            // 
            // buttonClearTable
            // 
            this.buttonClearTable.Label = "Clear Table";
            this.buttonClearTable.Name = "buttonClearTable";
            this.buttonClearTable.ScreenTip = "Resize Print Table";
            this.buttonClearTable.ShowImage = true;
            this.buttonClearTable.Click += new RibbonControlEventHandler(this.buttonClearTable_Click);
            // 
            // buttonReadTable
            // 
            this.buttonReadTable.Label = "Read Table";
            this.buttonReadTable.Name = "buttonReadTable";
            this.buttonReadTable.ScreenTip = "Read Token values from Result table";
            this.buttonReadTable.ShowImage = true;
            this.buttonReadTable.Click += new RibbonControlEventHandler(this.buttonReadTable_Click);
            // 
            // groupChart
            // 
            this.groupChart.Items.Add(this.comboBoxChartName);
            this.groupChart.Items.Add(this.menuChart);
            this.groupChart.Label = "Chart";
            this.groupChart.Name = "groupChart";
            this.groupChart.Visible = false;
            // 
            // comboBoxChartName
            // 
            this.comboBoxChartName.Label = "Chart";
            this.comboBoxChartName.Name = "comboBoxChartName";
            this.comboBoxChartName.ScreenTip = "Word Chart Name";
            this.comboBoxChartName.SizeString = "xxxxxxxxxxxxxxxx";
            this.comboBoxChartName.Text = "1";
            this.comboBoxChartName.TextChanged += new RibbonControlEventHandler(this.comboBoxChartName_TextChanged);
            // 
            // menuChart
            // 
            this.menuChart.Items.Add(this.buttonChart);
            this.menuChart.Items.Add(this.buttonReadChart);
            this.menuChart.Items.Add(this.buttonApplyCart);
            this.menuChart.Label = "Chart";
            this.menuChart.Name = "menuChart";
            // 
            // buttonChart
            // 
            this.buttonChart.Image = global::ExcelAddInAdo.Properties.Resources.OMath_Graph;
            this.buttonChart.Label = "Chart Series";
            this.buttonChart.Name = "buttonChart";
            this.buttonChart.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonChart.ShowImage = true;
            this.buttonChart.Click += new RibbonControlEventHandler(this.buttonChart_Click);
            // 
            // buttonReadChart
            // 
            this.buttonReadChart.Image = ((System.Drawing.Image)(resources.GetObject("buttonReadChart.Image")));
            this.buttonReadChart.Label = "Read";
            this.buttonReadChart.Name = "buttonReadChart";
            this.buttonReadChart.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonReadChart.ShowImage = true;
            this.buttonReadChart.Click += new RibbonControlEventHandler(this.buttonReadChart_Click);
            // 
            // buttonApplyCart
            // 
            this.buttonApplyCart.Image = ((System.Drawing.Image)(resources.GetObject("buttonApplyCart.Image")));
            this.buttonApplyCart.Label = "Apply";
            this.buttonApplyCart.Name = "buttonApplyCart";
            this.buttonApplyCart.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonApplyCart.ShowImage = true;
            this.buttonApplyCart.Click += new RibbonControlEventHandler(this.buttonApplyCart_Click);
            // 
            // groupSketch
            // 
            this.groupSketch.Items.Add(this.comboBoxSketchName);
            this.groupSketch.Items.Add(this.comboBoxShapeName);
            this.groupSketch.Items.Add(this.menuSketch);
            this.groupSketch.Items.Add(this.editBoxShapeName);
            this.groupSketch.Items.Add(this.editBoxAltText);
            this.groupSketch.Label = "Sketch";
            this.groupSketch.Name = "groupSketch";
            this.groupSketch.Visible = false;
            // 
            // comboBoxSketchName
            // 
            this.comboBoxSketchName.Label = "Sketch";
            this.comboBoxSketchName.Name = "comboBoxSketchName";
            this.comboBoxSketchName.ScreenTip = "Word Chart Name";
            this.comboBoxSketchName.SizeString = "xxxxxxxxxxxxxxxx";
            this.comboBoxSketchName.Text = "1";
            this.comboBoxSketchName.TextChanged += new RibbonControlEventHandler(this.comboBoxSketchName_TextChanged);
            // 
            // comboBoxShapeName
            // 
            this.comboBoxShapeName.Label = "Shape";
            this.comboBoxShapeName.Name = "comboBoxShapeName";
            this.comboBoxShapeName.Text = null;
            this.comboBoxShapeName.TextChanged += new RibbonControlEventHandler(this.comboBoxShapeName_TextChanged);
            // 
            // menuSketch
            // 
            this.menuSketch.Items.Add(this.buttonSketch);
            this.menuSketch.Items.Add(this.buttonReadSketch);
            this.menuSketch.Items.Add(this.buttonApplySketch);
            this.menuSketch.Label = "Sketch";
            this.menuSketch.Name = "menuSketch";
            // 
            // buttonSketch
            // 
            this.buttonSketch.Image = global::ExcelAddInAdo.Properties.Resources.SellaRix;
            this.buttonSketch.Label = "Sketch Series";
            this.buttonSketch.Name = "buttonSketch";
            this.buttonSketch.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonSketch.ShowImage = true;
            this.buttonSketch.Click += new RibbonControlEventHandler(this.buttonSketch_Click);
            // 
            // buttonReadSketch
            // 
            this.buttonReadSketch.Image = ((System.Drawing.Image)(resources.GetObject("buttonReadSketch.Image")));
            this.buttonReadSketch.Label = "Read";
            this.buttonReadSketch.Name = "buttonReadSketch";
            this.buttonReadSketch.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonReadSketch.ShowImage = true;
            this.buttonReadSketch.Click += new RibbonControlEventHandler(this.buttonReadSketch_Click);
            // 
            // buttonApplySketch
            // 
            this.buttonApplySketch.Image = ((System.Drawing.Image)(resources.GetObject("buttonApplySketch.Image")));
            this.buttonApplySketch.Label = "Sketch Apply";
            this.buttonApplySketch.Name = "buttonApplySketch";
            this.buttonApplySketch.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonApplySketch.ShowImage = true;
            this.buttonApplySketch.Click += new RibbonControlEventHandler(this.buttonApplySketch_Click);
            // 
            // editBoxShapeName
            // 
            this.editBoxShapeName.Label = "Name";
            this.editBoxShapeName.Name = "editBoxShapeName";
            this.editBoxShapeName.Text = null;
            this.editBoxShapeName.TextChanged += new RibbonControlEventHandler(this.editBoxShapeName_TextChanged);
            // 
            // editBoxAltText
            // 
            this.editBoxAltText.Label = "AltText";
            this.editBoxAltText.Name = "editBoxAltText";
            this.editBoxAltText.Text = null;
            this.editBoxAltText.Visible = false;
            this.editBoxAltText.TextChanged += new RibbonControlEventHandler(this.editBoxAltText_TextChanged);
            // 
            // groupParts
            // 
            this.groupParts.Items.Add(this.checkBoxExternal);
            this.groupParts.Items.Add(this.checkBoxKeep);
            this.groupParts.Items.Add(this.comboBoxParts);
            this.groupParts.Items.Add(this.editBoxNameCopy);
            this.groupParts.Items.Add(this.menuXML);
            this.groupParts.Label = "XMLParts";
            this.groupParts.Name = "groupParts";
            // 
            // checkBoxExternal
            // 
            this.checkBoxExternal.Checked = true;
            this.checkBoxExternal.Label = "Extra";
            this.checkBoxExternal.Name = "checkBoxExternal";
            this.checkBoxExternal.ScreenTip = "Show / Hide LoadFile";
            this.checkBoxExternal.Click += new RibbonControlEventHandler(this.checkBoxExternal_Click);
            // 
            // checkBoxKeep
            // 
            this.checkBoxKeep.Label = "KeepInit";
            this.checkBoxKeep.Name = "checkBoxKeep";
            this.checkBoxKeep.ScreenTip = "Show / Hide LoadFile";
            // 
            // comboBoxParts
            // 
            this.comboBoxParts.Label = "XML Parts";
            this.comboBoxParts.Name = "comboBoxParts";
            this.comboBoxParts.ScreenTip = "Custom XML Parts";
            this.comboBoxParts.SizeString = "xxxxxxxxxxxxxxxx";
            this.comboBoxParts.Text = "1";
            // 
            // editBoxNameCopy
            // 
            this.editBoxNameCopy.Label = "Copy";
            this.editBoxNameCopy.Name = "editBoxNameCopy";
            this.editBoxNameCopy.Text = null;
            // 
            // menuXML
            // 
            this.menuXML.Items.Add(this.buttonLoadParts);
            this.menuXML.Items.Add(this.buttonSaveParts);
            this.menuXML.Items.Add(this.buttonLoadXML);
            this.menuXML.Items.Add(this.buttonSaveXML);
            this.menuXML.Items.Add(this.buttonListPArts);
            this.menuXML.Items.Add(this.buttonPTC);
            this.menuXML.Items.Add(this.buttonCopyPars);
            this.menuXML.Label = "XML Parts";
            this.menuXML.Name = "menuXML";
            // 
            // buttonLoadParts
            // 
            this.buttonLoadParts.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoadParts.Image")));
            this.buttonLoadParts.Label = "Load Parts";
            this.buttonLoadParts.Name = "buttonLoadParts";
            this.buttonLoadParts.ScreenTip = "Load Load file - OMath XML Expression tree";
            this.buttonLoadParts.ShowImage = true;
            this.buttonLoadParts.Click += new RibbonControlEventHandler(this.buttonLoadParts_Click);
            // 
            // buttonSaveParts
            // 
            this.buttonSaveParts.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveParts.Image")));
            this.buttonSaveParts.Label = "Save Parts";
            this.buttonSaveParts.Name = "buttonSaveParts";
            this.buttonSaveParts.ScreenTip = "Load Load file - OMath XML Expression tree";
            this.buttonSaveParts.ShowImage = true;
            this.buttonSaveParts.Click += new RibbonControlEventHandler(this.buttonSaveParts_Click);
            // 
            // buttonLoadXML
            // 
            this.buttonLoadXML.Label = "Load File";
            this.buttonLoadXML.Name = "buttonLoadXML";
            this.buttonLoadXML.ScreenTip = "Load Load file - OMath XML Expression tree";
            this.buttonLoadXML.ShowImage = true;
            this.buttonLoadXML.Visible = false;
            this.buttonLoadXML.Click += new RibbonControlEventHandler(this.buttonLoadXML_Click);
            // 
            // buttonSaveXML
            // 
            this.buttonSaveXML.Label = "Save File";
            this.buttonSaveXML.Name = "buttonSaveXML";
            this.buttonSaveXML.ScreenTip = "Load Load file - OMath XML Expression tree";
            this.buttonSaveXML.ShowImage = true;
            this.buttonSaveXML.Visible = false;
            this.buttonSaveXML.Click += new RibbonControlEventHandler(this.buttonSaveFile_Click);
            // 
            // buttonListPArts
            // 
            this.buttonListPArts.Label = "ListParts";
            this.buttonListPArts.Name = "buttonListPArts";
            this.buttonListPArts.ScreenTip = "Load Load file - OMath XML Expression tree";
            this.buttonListPArts.ShowImage = true;
            this.buttonListPArts.Visible = false;
            this.buttonListPArts.Click += new RibbonControlEventHandler(this.buttonListPArts_Click);
            // 
            // buttonPTC
            // 
            this.buttonPTC.Label = "PTC";
            this.buttonPTC.Name = "buttonPTC";
            this.buttonPTC.ScreenTip = "Convert Point to Coma Decimal Separator";
            this.buttonPTC.ShowImage = true;
            this.buttonPTC.Click += new RibbonControlEventHandler(this.buttonPTC_Click);
            // 
            // buttonCopyPars
            // 
            this.buttonCopyPars.Label = "CopyPars";
            this.buttonCopyPars.Name = "buttonCopyPars";
            this.buttonCopyPars.ScreenTip = "Get Section Index of Current Word Selection";
            this.buttonCopyPars.ShowImage = true;
            this.buttonCopyPars.Visible = false;
            this.buttonCopyPars.Click += new RibbonControlEventHandler(this.buttonCopyPars_Click);
            // 
            // groupAnimate
            // 
            this.groupAnimate.Items.Add(this.buttonAnimateChart);
            this.groupAnimate.Items.Add(this.comboBoxSeq);
            this.groupAnimate.Items.Add(this.editBoxDelay);
            this.groupAnimate.Items.Add(this.comboBoxIndex);
            this.groupAnimate.Items.Add(this.buttonDown);
            this.groupAnimate.Items.Add(this.buttonUp);
            this.groupAnimate.Label = "Animate";
            this.groupAnimate.Name = "groupAnimate";
            this.groupAnimate.Visible = false;
            // 
            // buttonAnimateChart
            // 
            this.buttonAnimateChart.Image = ((System.Drawing.Image)(resources.GetObject("buttonAnimateChart.Image")));
            this.buttonAnimateChart.Label = "Animate";
            this.buttonAnimateChart.Name = "buttonAnimateChart";
            this.buttonAnimateChart.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonAnimateChart.ShowImage = true;
            this.buttonAnimateChart.Click += new RibbonControlEventHandler(this.buttonAnimateChart_Click);
            // 
            // comboBoxSeq
            // 
            this.comboBoxSeq.Label = "Seq";
            this.comboBoxSeq.Name = "comboBoxSeq";
            this.comboBoxSeq.ScreenTip = "sequence numer of argument";
            this.comboBoxSeq.SizeString = "xxxxxxxx";
            this.comboBoxSeq.Text = "1";
            // 
            // editBoxDelay
            // 
            this.editBoxDelay.Label = "Delay";
            this.editBoxDelay.Name = "editBoxDelay";
            this.editBoxDelay.Text = null;
            this.editBoxDelay.TextChanged += new RibbonControlEventHandler(this.editBoxDelay_TextChanged);
            // 
            // comboBoxIndex
            // 
            this.comboBoxIndex.Label = "No";
            this.comboBoxIndex.Name = "comboBoxIndex";
            this.comboBoxIndex.ScreenTip = "sample index ";
            this.comboBoxIndex.SizeString = "xxxx";
            this.comboBoxIndex.Text = "1";
            this.comboBoxIndex.TextChanged += new RibbonControlEventHandler(this.comboBoxIndex_TextChanged);
            // 
            // buttonDown
            // 
            this.buttonDown.Label = "< prev";
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Click += new RibbonControlEventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Label = "> next";
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Click += new RibbonControlEventHandler(this.buttonUp_Click);
            // 
            // RibbonExcelAdo
            // 
            this.Name = "RibbonExcelAdo";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.tabAdoMath);
            this.Load += new RibbonUIEventHandler(this.RibbonExcelAdo_Load);
            this.tabAdoMath.ResumeLayout(false);
            this.tabAdoMath.PerformLayout();
            this.groupAbout.ResumeLayout(false);
            this.groupAbout.PerformLayout();
            this.groupDocument.ResumeLayout(false);
            this.groupDocument.PerformLayout();
            this.groupParams.ResumeLayout(false);
            this.groupParams.PerformLayout();
            this.groupModals.ResumeLayout(false);
            this.groupModals.PerformLayout();
            this.groupPrint.ResumeLayout(false);
            this.groupPrint.PerformLayout();
            this.groupChart.ResumeLayout(false);
            this.groupChart.PerformLayout();
            this.groupSketch.ResumeLayout(false);
            this.groupSketch.PerformLayout();
            this.groupParts.ResumeLayout(false);
            this.groupParts.PerformLayout();
            this.groupAnimate.ResumeLayout(false);
            this.groupAnimate.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
