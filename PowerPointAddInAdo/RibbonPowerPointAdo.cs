/*
 * Drives a PowerPoint ribbon that loads an expression model from XML stored with each slide, lets
 * the user view and edit its parameters, and writes the evaluated results into a slide's table,
 * charts, shapes and motion-path animations. Choosing a slide in comboBoxSection is the central
 * step: it sets Sec and aSlide, refills the chart, sketch, table, property and animation-path
 * lists, and loads and evaluates that slide's part into xe through xo. Most other handlers then
 * act on the shared state it leaves behind: aPPT, aSlide, the Result references and xe. aPPT is
 * assigned only by Reset and Load File, so one of them has to run before a slide is chosen, and
 * xo, xe, xp and xg are created once in the Load handler. xp and xg hold models read from other
 * slides so that parameters can be copied between them and xe.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using SellaRix;

namespace PowerPointAddInAdo
{
    public partial class RibbonPowerPointAdo
    {
        /// <summary>
        /// PowerPoint application handle, assigned only when Load File is clicked.
        /// </summary>
        private PowerPoint.Application oPowerPoint;
        /// <summary>
        /// Active presentation, captured by Reset or Load File; every slide lookup by index or by
        /// name goes through it.
        /// </summary>
        private PowerPoint.Presentation aPPT;
        /// <summary>
        /// aSlide is the slide the ribbon works on (index Sec); gSlide is read only by the Chart
        /// button, for slide No, when No differs from Sec.
        /// </summary>
        private PowerPoint.Slide aSlide, gSlide;

        /// <summary>
        /// Output targets picked from the current slide's shapes by the slide handler or by the
        /// matching list's TextChanged handler, and set back to null by Reset; the Table, Chart and
        /// Sketch buttons check them for null before use.
        /// </summary>
        public PowerPoint.Table ResultTable;
        public PowerPoint.Chart ResultChart;
        public PowerPoint.Chart ResultSketch;
        /// <summary>
        /// Shape inside the sketch chart chosen in comboBoxShapeName; the Name and AltText edit
        /// boxes write directly into it.
        /// </summary>
        public PowerPoint.Shape ResultShape;
        /// <summary>
        /// Folder of the active presentation, refreshed by Reset and Load File.
        /// </summary>
        private string docPath;

        /// <summary>
        /// 1-based slide index parsed from comboBoxSection; it is also passed to LoadPartPPT and
        /// SavePartPPT and used in the Save File name. A non-numeric entry makes TryParse leave it
        /// at 0.
        /// </summary>
        int Sec = 1; // Read/Write section
        /// <summary>
        /// Reset to Sec whenever the slide changes and overridden by comboBoxNo; when it differs
        /// from Sec, the Chart button charts the model loaded from slide No rather than xe.
        /// </summary>
        int No = 0; // aux

        /// <summary>
        /// xe is the model of the current slide; xp is scratch space for KeepInit and CopyPars; xg
        /// holds slide No's model for charting; xo moves data between these models and PowerPoint
        /// objects.
        /// </summary>
        public SellaRix.OMathExp xe, xp, xg;
        public SellaRix.OMathOffice xo;

        /// <summary>
        /// Plain integer addition; with default unchecked arithmetic a result beyond int.MaxValue
        /// wraps to a negative number.
        /// </summary>
        public int EasySum(int number1, int number2)
        {
            return number1 + number2;
        }

        /// <summary>
        /// Creates the four model objects before any other handler can run, since nearly every
        /// handler dereferences xe or xo, then blanks the lists and hides the Sketch, Chart and
        /// Animate groups.
        /// </summary>
        private void RibbonPowerPointAdo_Load(object sender, Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs e)
        {
            xo = new SellaRix.OMathOffice();
            xe = new SellaRix.OMathExp();
            xp = new SellaRix.OMathExp();
            xg = new SellaRix.OMathExp();
            comboBoxChartName.Items.Clear();
            comboBoxSketchName.Items.Clear();
            comboBoxParts.Items.Clear();
            comboBoxPar.Items.Clear();
            comboBoxList.Items.Clear();
            // The text assignments sit in their own try with an empty catch so that a failure
            // there still lets the group visibility lines run.
            try
            {
                comboBoxPar.Text = "-";
                comboBoxSketchName.Text = "-";
                comboBoxChartName.Text = "-";
                comboBoxPar.Text = "-";
                comboBoxList.Text = "-";
                editBoxVal.Text = "";
            }
            catch { }
            groupSketch.Visible = false;
            groupChart.Visible = false;
            groupAnimate.Visible = false;

        }
        /// <summary>
        /// Load File replaces xe's content with a compiled XML file chosen by the user. With
        /// KeepInit checked, the current slide's part is first loaded into xp and evaluated, and
        /// after the file is loaded KeepParsFrom carries xp's parameters into xe, so values stored
        /// on the slide carry over into the file's model.
        /// </summary>
        private void buttonLoadXML_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

            oPowerPoint = Globals.ThisAddIn.Application;
            aPPT = Globals.ThisAddIn.Application.ActivePresentation;
            // Sec starts at 1, so the first slide is used when no slide has been chosen yet.
            aSlide = aPPT.Slides[Sec];
            docPath = aPPT.Path;

            OpenFileDialog Dlg = new OpenFileDialog
            {
                Multiselect = false,
                DefaultExt = "XML",
                ValidateNames = true,
                Filter = "AdoMath Compiled OMath - XML | *AdoMath*.xml",
            };
            // When the dialog is cancelled, the culture message, the evaluation of xe and the
            // refresh of the parameter list below still run.
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                if (checkBoxKeep.Checked)
                {
                    xp.Init();
                    xo.LoadPartPPT(Sec, aSlide, xp);
                    xp.Evaluate();

                    xe.Init();
                    xe.LoadFile(Dlg.FileName);
                    int n = xe.Evaluate();
                    xe.GetParameters();
                    System.Windows.Forms.MessageBox.Show("ne:" + n.ToString());
                    xe.KeepParsFrom(xp);
                }
                else
                {
                    xe.Init();
                    xe.LoadFile(Dlg.FileName);
                }

                // Cached on xe: every Para node under Parameters, plus the Parameters node itself,
                // from the document just loaded.
                xe.xmlPars = xe.xmlDoc.SelectNodes("//Parameters/Para");
                xe.xmlPar = xe.xmlDoc.SelectSingleNode("//Parameters");

                if (xe.xmlPars != null)
                {
                    System.Windows.Forms.MessageBox.Show("Tokens: " + xe.xmlPars.Count.ToString());
                }
            }

            {
                // Shows the thread culture's decimal separator, which decides whether the
                // double.TryParse calls elsewhere in this ribbon read "1.5" or "1,5" as a number.
                CultureInfo LCul = Thread.CurrentThread.CurrentCulture;
                string dec = LCul.NumberFormat.CurrencyDecimalSeparator;
                System.Windows.Forms.MessageBox.Show("CurrentCulture: " + LCul.Name + " decimal:" + dec);
            }
            xe.Evaluate();
            DisplaParsList(comboBoxPar);
            // Enabling PTC does not show it; its visibility still follows the Extra check box.
            buttonPTC.Enabled = true;
        }

        /// <summary>
        /// Reset blanks every list, drops the three Result references, re-reads the active
        /// presentation and fills both slide lists with each slide's 1-based SlideIndex.
        /// </summary>
        private void buttonReset_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

            comboBoxChartName.Items.Clear();
            comboBoxSketchName.Items.Clear();
            comboBoxParts.Items.Clear();
            comboBoxPar.Items.Clear();
            comboBoxList.Items.Clear();
            try
            {
                comboBoxPar.Text = "-";
                comboBoxSketchName.Text = "-";
                comboBoxChartName.Text = "-";
                comboBoxPar.Text = "-";
                comboBoxList.Text = "-";
                editBoxVal.Text = "";
            }
            catch { }

            ResultTable = null;
            ResultChart = null;
            ResultSketch = null;

            aPPT = Globals.ThisAddIn.Application.ActivePresentation;
            // Uses the current Sec; with a presentation that has no slides this lookup throws
            // before the lists are filled.
            aSlide = aPPT.Slides[Sec];
            System.Windows.Forms.MessageBox.Show("Reset:" + aPPT.Name);
            docPath = aPPT.Path;

            comboBoxSection.Items.Clear();
            // The loop variable shadows the aSlide field, so the field keeps pointing at slide Sec
            // while the list is built.
            foreach (PowerPoint.Slide aSlide in aPPT.Slides)
            {
                // The window caption serves as a progress line during the scan.
                aPPT.Application.Caption = "add:" + aSlide.Name;
                Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item =
                    Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                item.Label = aSlide.SlideIndex.ToString();
                comboBoxSection.Items.Add(item);
            }
            comboBoxNo.Items.Clear();
            foreach (PowerPoint.Slide aSlide in aPPT.Slides)
            {
                aPPT.Application.Caption = "add:" + aSlide.Name;
                Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item =
                    Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                item.Label = aSlide.SlideIndex.ToString();
                comboBoxNo.Items.Add(item);
            }

            try
            {
                // Items[0] throws when no slides were listed, and the catch reports it.
                comboBoxSection.Text = comboBoxSection.Items[0].Label;
                comboBoxNo.Text = comboBoxNo.Items[0].Label;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Init Slides failed: ");
            }

        }

        /// <summary>
        /// Print params optionally re-evaluates xe first, then writes its parameters into
        /// ResultTable; xe.Trans selects the transposed layout, which Read Table does not read
        /// back.
        /// </summary>
        private void buttonPrintTable_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (checkBoxAutoEval.Checked) { xe.Evaluate(); }
            if (ResultTable == null)
            {
                System.Windows.Forms.MessageBox.Show("result Table missing:");
                return;
            }
            if (xe.Trans)
            {
                xo.PrintParsPPTTrans(ResultTable, xe);
            }
            else
            {
                xo.PrintParsPPT(ResultTable, xe);
            }
        }

        /// <summary>
        /// Switching slides rebuilds everything tied to the slide: it resets xe, updates Sec, No
        /// and the slide label, rescans the slide's shapes for charts, sketches and tables, lists
        /// the presentation's custom properties and animation effects, and finally loads and
        /// evaluates that slide's part.
        /// </summary>
        private void comboBoxSection_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

            // Clearing xe first keeps the previous slide's parameters out of the model; it is
            // filled again at the end of this handler.
            xe.Init();
            // A non-numeric entry sets Sec to 0, and the Slides lookup below then throws.
            int.TryParse(comboBoxSection.Text, out Sec);
            // No follows Sec, so the Chart button uses xe unless another slide is chosen in Aux
            // afterwards.
            No = Sec;
            comboBoxNo.Text = No.ToString();

            aSlide = aPPT.Slides[Sec];
            aSlide.Select();
            labelSheet.Label = aSlide.Name;
            editBoxNameCopy.Text = "";
            // The model's BookPrefix is the slide name, matching what Save Parts sets before
            // saving.
            xe.BookPrefix = aSlide.Name;

            comboBoxPar.Items.Clear();
            editBoxVal.Text = "";
            // Each scan has its own try so that a failure in one, such as Items[0] on an empty
            // list, leaves the others running; messages appear only when xe.Prompt is set.
            try
            {
                comboBoxChartName.Items.Clear(); comboBoxChartName.Text = "-";
                aPPT.Application.Caption = "Shapes count:" + aSlide.Shapes.Count.ToString();
                foreach (PowerPoint.Shape aShape in aSlide.Shapes)
                {
                    aPPT.Application.Caption = "Shape:" + aShape.Name;
                    if (aShape.HasChart == Office.MsoTriState.msoTrue)
                    {
                        Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item =
                            Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                        item.Label = aShape.Name;
                        comboBoxChartName.Items.Add(item);
                    }
                }
                // On a slide with no chart, Items[0] throws before ResultChart is assigned, so it
                // keeps the value it had before.
                comboBoxChartName.Text = comboBoxChartName.Items[0].Label;
                ResultChart = aSlide.Shapes[comboBoxChartName.Text].Chart;
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("Filling Sketch failed.");
                }
            }

            try
            {
                comboBoxSketchName.Items.Clear(); comboBoxSketchName.Text = "-";
                foreach (PowerPoint.Shape aShape in aSlide.Shapes)
                {
                    aPPT.Application.Caption = "Scatch:" + aShape.Name;

                    // Sketches are charts whose shape names start with "Sketch"; each of them also
                    // appears in the chart list above.
                    if (aShape.HasChart == Office.MsoTriState.msoTrue
                        && aShape.Name.StartsWith("Sketch"))
                    {
                        Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item =
                            Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                        item.Label = aShape.Name;
                        comboBoxSketchName.Items.Add(item);
                    }
                }

                comboBoxSketchName.Text = comboBoxSketchName.Items[0].Label;
                ResultSketch = aSlide.Shapes[comboBoxSketchName.Text].Chart;
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("Filling Sketch failed.");
                }
            }

            try
            {
                // Any shape that holds a table is listed, and the first one becomes ResultTable.
                comboBoxList.Items.Clear(); comboBoxList.Text = "-";
                foreach (PowerPoint.Shape aShape in aSlide.Shapes)
                {
                    if (aShape.HasTable == Office.MsoTriState.msoTrue)
                    {
                        aPPT.Application.Caption = "List:" + aShape.Name;
                        Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item =
                            Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                        item.Label = aShape.Name;
                        comboBoxList.Items.Add(item);
                    }
                }

                comboBoxList.Text = comboBoxList.Items[0].Label;
                ResultTable = aSlide.Shapes[comboBoxList.Text].Table;
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("Tables failed.");
                }
            }

            try
            {
                comboBoxParts.Items.Clear(); comboBoxParts.Text = "-";
                // Lists the presentation's custom document properties as "name: value"; they are
                // not tied to the slide.
                foreach (Office.DocumentProperty docprop in (Office.DocumentProperties)aPPT.CustomDocumentProperties)
                {
                    aPPT.Application.Caption = "Property:" + docprop.Name;
                    Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item =
                        Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                    item.Label = docprop.Name + ": " + docprop.Value;
                    comboBoxParts.Items.Add(item);
                }
                comboBoxParts.Text = comboBoxParts.Items[0].Label;
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("Custom XML failed.");
                };
            }
            try
            {
                comboBoxSeq.Items.Clear(); comboBoxSeq.Text = "-";
                buttonAnimateChart.Enabled = true;
                // One entry is added for each effect in the slide's main sequence, so a shape with
                // several effects appears several times.
                foreach (PowerPoint.Effect aEffect in aSlide.TimeLine.MainSequence)
                {
                    aPPT.Application.Caption = "Animation Path:" + aEffect.Shape.Name;
                    Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item =
                        Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                    item.Label = aEffect.Shape.Name;
                    comboBoxSeq.Items.Add(item);
                    buttonAnimateChart.Enabled = true;
                }
                comboBoxSeq.Text = comboBoxSeq.Items[0].Label;
                // The delay shown is xe.CDelay, the milliseconds that Animate sleeps between
                // points when Prompt is off.
                editBoxDelay.Text = xe.CDelay.ToString();
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("Animation Paths failed.");
                }
            }
            // The part is loaded after the lists are built, then evaluated and its parameters
            // listed in comboBoxPar.
            xo.LoadPartPPT(Sec, aSlide, xe);
            xe.Evaluate();
            DisplaParsList(comboBoxPar);
        }

        /// <summary>
        /// Chart has two modes. When xe.xyAxis is set, it fills the chart's embedded workbook
        /// through FillChartXY and closes it; otherwise ChartParsPPT fills the chart from xe, or
        /// from xg loaded from slide No when Aux names a different slide.
        /// </summary>
        private void buttonChart_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (ResultChart == null)
            {
                System.Windows.Forms.MessageBox.Show("result Chart missing:");
                return;
            }
            PowerPoint.SeriesCollection seriesCollection =
                (PowerPoint.SeriesCollection)ResultChart.SeriesCollection(Type.Missing);
            bool lg = checkBoxLog.Checked;
            bool cu = checkBoxCumulative.Checked;
            if (xe.xyAxis)
            {
                if (ResultChart.HasTitle) ResultChart.ChartTitle.Text =
                        "AdoMath:" + xe.ArgName + "(" + xe.xName + "," + xe.yName + ")";

                // Breaking the link makes the chart use its own embedded data before the workbook
                // is activated and written.
                if (ResultChart.ChartData.IsLinked == true)
                {
                    ResultChart.ChartData.BreakLink();
                }
                ResultChart.ChartData.Activate();
                Excel.Workbook workbook =
                    (Excel.Workbook)ResultChart.ChartData.Workbook;
                Excel.Worksheet dataSheet =
                    (Excel.Worksheet)workbook.Worksheets[1];
                if (cu)
                {
                    System.Windows.Forms.MessageBox.Show("Old Series keeped:");
                }
                else
                {
                    // Deletes from the end so the remaining indices stay valid; for example 5
                    // series with Ny = 3 deletes series 5 and then 4. Cumulative keeps them all.
                    while (seriesCollection.Count > xe.Ny)
                    {
                        seriesCollection.Item(seriesCollection.Count).Delete();
                    }
                }

                xo.FillChartXY(dataSheet, lg, cu, xe);
                ResultChart.ChartData.BreakLink();
                workbook.Close();
                workbook.Application.Quit();
                // The early return leaves the chart type as it is in XY mode; only the other
                // branch forces a smoothed scatter.
                return;
            }
            else
            {
                if (Sec == No)
                {
                    xo.ChartParsPPT(ResultChart, lg, cu, xe);
                }
                else
                {
                    // Slide No's part is loaded into xg and evaluated, then xe's parameters are
                    // copied over it and it is evaluated again, so the chart shows slide No's
                    // model run with the current slide's values.
                    gSlide = aPPT.Slides[No];
                    xg.Init();
                    xo.LoadPartPPT(No, gSlide, xg);
                    int n = xg.Evaluate();
                    System.Windows.Forms.MessageBox.Show("Evaluated: " + n.ToString() + "");
                    try
                    {
                        xg.CopyParsFrom(xe);
                        n = xg.Evaluate();
                    }
                    catch { System.Windows.Forms.MessageBox.Show("Copy Parameters failed."); }
                    xo.ChartParsPPT(ResultChart, lg, cu, xg);
                }
            }
            // After filling, non-XY charts are always switched to smoothed XY scatter.
            ResultChart.ChartType = Office.XlChartType.xlXYScatterSmooth;
        }

        /// <summary>
        /// Sketch fills ResultSketch from xe the same way as the non-XY chart path, but leaves its
        /// chart type unchanged.
        /// </summary>
        private void buttonSketch_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (ResultSketch == null)
            {
                System.Windows.Forms.MessageBox.Show("result Chart missing:");
                return;
            }
            bool lg = checkBoxLog.Checked;
            bool cu = checkBoxCumulative.Checked;
            xo.ChartParsPPT(ResultSketch, lg, cu, xe);
        }

        private void buttonApplyCart_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Writes xe's values to the shapes of the current slide, then to its connectors, in
            // that order.
            xo.ShapeApplyPowerPointSlide(xe, aSlide);
            xo.ShapeConnPowerPoint(xe, aSlide);
        }

        private void buttonApplySketch_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (ResultSketch == null)
            {
                System.Windows.Forms.MessageBox.Show("Result Sketch Chart missing:");
                return;
            }
            // Uses the same 72 factor that Animate passes to ShapeApply, applying first to the
            // shapes inside the sketch chart and then to its connectors.
            xo.ShapeApplySketch(xe, ResultSketch, 72f);
            xo.ShapeConnPowerPointSketch(xe, ResultSketch);
        }

        /// <summary>
        /// Reloads the current slide's part into xe and then publishes Nick, x and r on ThisAddIn
        /// so that add-in code outside the ribbon can reach this model and ribbon; the previous
        /// Nick is shown only when Prompt is set.
        /// </summary>
        private void buttonLoadParts_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            xe.Init();
            xo.LoadPartPPT(Sec, aSlide, xe);
            xe.Evaluate();
            DisplaParsList(comboBoxPar);
            System.Windows.Forms.MessageBox.Show("XML Loaded");
            string n = Globals.ThisAddIn.Nick;
            if (xe.Prompt) { System.Windows.Forms.MessageBox.Show(n); }
            Globals.ThisAddIn.Nick = aSlide.Name;
            Globals.ThisAddIn.x = xe;
            Globals.ThisAddIn.r = this;
        }

        private void buttonSaveParts_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Save Parts writes the part in both cases; an evaluation count of zero or less only
            // changes the message.
            int n = xe.Evaluate();
            xe.BookPrefix = aSlide.Name;
            if (n > 0)
            {
                xo.SavePartPPT(Sec, aSlide, xe);
                System.Windows.Forms.MessageBox.Show("XML Saved");
                Globals.ThisAddIn.Nick = aSlide.Name;
            }

            else
            {
                xo.SavePartPPT(Sec, aSlide, xe);
                System.Windows.Forms.MessageBox.Show("XML Parts empty, created blank.");
            }
        }

        private void groupModals_DialogLauncherClick(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Opens the model's own modal settings dialog.
            xe.DisplayModals();
        }

        private void groupParams_DialogLauncherClick(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // After the parameters dialog closes, xe is re-evaluated so the edits take effect.
            xe.DisplayPars();
            xe.Evaluate();
        }

        /// <summary>
        /// Looks up the chosen name among aSlide's shapes; a name that is not a table shape, such
        /// as the "-" placeholder, throws and ends in the catch.
        /// </summary>
        private void comboBoxList_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                string n = comboBoxList.Text;
                ResultTable = aSlide.Shapes[n].Table;
                aSlide.Shapes[n].Select(Office.MsoTriState.msoTrue);
                System.Windows.Forms.MessageBox.Show("Result Table found: " + n + "");
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("table aborted");
                }
            }

        }

        /// <summary>
        /// Same lookup as the table list, but for a chart shape, which then becomes the Chart
        /// button's target.
        /// </summary>
        private void comboBoxChartName_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                string n = comboBoxChartName.Text;
                ResultChart = aSlide.Shapes[n].Chart;
                ResultChart.Select(Type.Missing);
                System.Windows.Forms.MessageBox.Show("Result Chart found: " + n + "");
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("chart aborted");
                }
            }
        }

        /// <summary>
        /// Besides switching ResultSketch, it lists every named shape drawn inside that chart so a
        /// single one can be renamed or given alt text.
        /// </summary>
        private void comboBoxSketchName_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                string n = comboBoxSketchName.Text;
                ResultSketch = aSlide.Shapes[n].Chart;
                ResultSketch.Select(Type.Missing);
                System.Windows.Forms.MessageBox.Show("Result Sketch found: " + n + "");
                try
                {
                    comboBoxShapeName.Items.Clear(); comboBoxShapeName.Text = "-";
                    editBoxAltText.Text = "";
                    editBoxShapeName.Text = "";
                    foreach (PowerPoint.Shape aShape in ResultSketch.Shapes)
                    {
                        // Shapes with an empty name are left out of the list.
                        if (aShape.Name.Length > 0)
                        {
                            aPPT.Application.Caption = "Sketch List:" + aShape.Name;
                            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item =
                                Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                            item.Label = aShape.Name;
                            comboBoxShapeName.Items.Add(item);
                        }
                    }

                    comboBoxShapeName.Text = comboBoxShapeName.Items[0].Label;
                }
                catch
                {
                    if (xe.Prompt)
                    {
                        System.Windows.Forms.MessageBox.Show("Sketch Shapes failed.");
                    };
                }
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("sketch aborted: ");
                }
            }
        }

        private void buttonAbout_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            AboutBoxAdoMath abx = new AboutBoxAdoMath();
            // The model's error log is appended to the description, and after the dialog closes
            // the log restarts as "Cleared:" plus the machine name.
            abx.textBoxDescription.Text += xe.ErrLog;
            abx.ShowDialog();
            xe.ErrLog = "Cleared:" + System.Environment.MachineName + System.Environment.NewLine;
        }

        /// <summary>
        /// Shrinks the table from the end down to one row and three columns; for example a 6 by 5
        /// table loses rows 6 to 2 and then columns 5 and 4.
        /// </summary>
        private void buttonClearTable_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (ResultTable != null)
            {
                while (ResultTable.Rows.Count > 1)
                {
                    ResultTable.Rows[ResultTable.Rows.Count].Delete();
                }
                while (ResultTable.Columns.Count > 3)
                {
                    ResultTable.Columns[ResultTable.Columns.Count].Delete();
                }

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("result Table missing:");
            }
        }

        private void checkBoxExternal_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Extra shows or hides the animate group and the extra file, copy and Aux controls
            // together.
            groupAnimate.Visible = checkBoxExternal.Checked;

            buttonLoadXML.Visible = checkBoxExternal.Checked;
            buttonPTC.Visible = checkBoxExternal.Checked;
            buttonSaveXML.Visible = checkBoxExternal.Checked;
            buttonCopyPars.Visible = checkBoxExternal.Checked;
            buttonCopyName.Visible = checkBoxExternal.Checked;
            editBoxNameCopy.Visible = checkBoxExternal.Checked;
            editBoxAltText.Visible = checkBoxExternal.Checked;
            comboBoxNo.Visible = checkBoxExternal.Checked;

            // Rebuilds the sample index list as 0 to Nx - 1; with Nx of 0 it stays empty and shows
            // "-".
            comboBoxIndex.Items.Clear();
            comboBoxIndex.Text = "-";
            buttonAnimateChart.Enabled = true;
            for (int i = 0; i < xe.Nx; i++)
            {
                Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item =
                    Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                item.Label = i.ToString();
                comboBoxIndex.Items.Add(item);
            }
            if (comboBoxIndex.Items.Count > 0) comboBoxIndex.Text = comboBoxIndex.Items[0].Label;
        }

        /// <summary>
        /// Each row is handled alone, so a bad row is skipped without stopping the rest, and xe is
        /// evaluated once after every row has been written.
        /// </summary>
        private void buttonReadTable_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (ResultTable == null)
            {
                System.Windows.Forms.MessageBox.Show("result Table missing:");
                return;
            }
            if (!xe.Trans)
            {
                double dm;
                string valText, nam;
                // Reads rows 2 through Count, as PrintParsPPT writes them: column 2 holds the name
                // and the last column the value. Cells that are not numeric in the current culture
                // are skipped. Tables in Trans layout are not read back.
                for (int r = 2; r <= ResultTable.Rows.Count; r++)
                {
                    try
                    {
                        valText = ResultTable.Cell(r, ResultTable.Columns.Count).Shape.TextFrame.TextRange.Text;
                        if (double.TryParse(valText, out dm))
                        {
                            nam = ResultTable.Cell(r, 2).Shape.TextFrame.TextRange.Text;
                            // The cell text itself, not the parsed double, is passed, so
                            // SetParamValueInit does its own conversion.
                            xe.SetParamValueInit(nam, valText);
                        }
                    }
                    catch { }
                }
                xe.Evaluate();
            }
        }

        /// <summary>
        /// Refreshes the parameter list, looks up the chosen name and shows its value and flags;
        /// the value box is locked for calculated parameters, the Animate group appears only for
        /// the argument parameter, and the name is copied to the clipboard.
        /// </summary>
        private void comboBoxPar_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            xe.GetParameters();
            try
            {
                xe.GetParameterByName(comboBoxPar.Text);
                editBoxVal.Text = xe.currPar.Val.ToString();
                checkBoxCalc.Checked = xe.currPar.Calc;
                checkBoxPrn.Checked = xe.currPar.Prn;
                checkBoxGraph.Checked = xe.currPar.Graph;
                if (xe.currPar.Calc)
                {
                    editBoxVal.Enabled = false;
                }
                else
                {
                    editBoxVal.Enabled = true;
                }
                if (xe.currPar.Name == xe.ArgName)
                {
                    groupAnimate.Visible = true;
                }
                else
                {
                    groupAnimate.Visible = false;
                }
                System.Windows.Forms.Clipboard.Clear();
                System.Windows.Forms.Clipboard.SetText(comboBoxPar.Text);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Bookmark name missing:");
            }
        }

        /// <summary>
        /// Counts the model's parameters, fetches each one by PID from 1 to n, and lists the names
        /// of those whose PID is nonzero; it returns n.
        /// </summary>
        private int DisplaParsList(Microsoft.Office.Tools.Ribbon.RibbonComboBox cb)
        {
            int n = xe.GetParameters();
            comboBoxPar.Items.Clear();
            comboBoxPar.Text = "-";
            for (int i = 0; i < n; i++)
            {
                xe.GetParameterByPID(i + 1);
                try
                {
                    if (xe.currPar.PID != 0)
                    {
                        Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item =
                           Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                        item.Label = xe.currPar.Name;
                        comboBoxPar.Items.Add(item);
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("faled to Add:");
                }

                comboBoxPar.Text = comboBoxPar.Items[0].Label;
            }
            return n;
        }
        /// <summary>
        /// Collects the names of assigned parameters (or of every parameter when xe.Hide is set)
        /// into slots indexed by PID, then lists them in PID order up to the highest one; for
        /// example PIDs 3 and 1 fill list[1] and list[3] and give imx = 3. A PID of 100 or more
        /// falls outside the array.
        /// </summary>
        private int DisplaParsByName(Microsoft.Office.Tools.Ribbon.RibbonComboBox cb)
        {
            int n = xe.GetParameters();
            int k;
            string[] list = new string[100];
            int imx = 0;
            cb.Items.Clear();

            for (int i = 0; i < n; i++)
            {
                xe.GetParameterByIndex((i + 1));
                k = xe.currPar.PID;
                if (xe.currPar.Assign || xe.Hide)
                {
                    if (k > imx) imx = k;
                    list[k] = xe.currPar.Name;
                }

            }
            for (int i = 1; i <= imx; i++)
            {
                if (list[i] != "")
                {
                    Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item =
                        Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                    item.Label = list[i];
                    comboBoxPar.Items.Add(item);
                }
            }
            return n;
        }

        private void buttonSet_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            string s = comboBoxPar.Text;
            int i;
            // The returned index is positive only when the name is found; otherwise nothing is
            // written.
            i = xe.GetParameterByName(s);
            if (i > 0)
            {
                // A non-numeric entry makes TryParse store 0 in the parameter.
                double.TryParse(editBoxVal.Text, out xe.currPar.Val);
                xe.currPar.Calc = checkBoxCalc.Checked;
                xe.currPar.Prn = checkBoxPrn.Checked;
                xe.currPar.Graph = checkBoxGraph.Checked;
                // The edited currPar is written back at index i only after its value and all three
                // flags are set.
                s = xe.SetParameterByIndex(i);
            }
        }

        private void buttonReadChart_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Reads the current slide's shape values back into xe, the reverse of Apply, and
            // re-evaluates.
            xo.ShapeReadPowerPointSlide(xe, aSlide);
            xe.Evaluate();
        }

        private void toggleButtonSketch_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Each toggle only shows or hides its group; no data is loaded.
            groupSketch.Visible = toggleButtonSketch.Checked;
        }

        private void toggleButtonChart_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            groupChart.Visible = toggleButtonChart.Checked;
        }

        private void toggleButtonPrint_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            groupPrint.Visible = toggleButtonPrint.Checked;
        }

        private void toggleButtonParts_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            groupParts.Visible = toggleButtonParts.Checked;
        }

        /// <summary>
        /// Sweeps the argument parameter from X1 to X2 over Nx points, applies each result to every
        /// animated shape, and appends that shape's offset to its motion path. When the sweep ends,
        /// the argument's original value is restored, the slide is re-applied, and the presentation
        /// is saved.
        /// </summary>
        private void buttonAnimateChart_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Generate path animations
            int chainCount = aSlide.TimeLine.MainSequence.Count;
            // Indexed by effect position m, which starts at 1, so each array holds one extra slot.
            float[] orgLeft = new float[chainCount + 1];
            float[] orgTop = new float[chainCount + 1];
            double dx, x = xe.X1;
            string s;
            xe.GetParameters();
            xe.GetParameterByName(xe.ArgName);
            double v0 = xe.currPar.Val;
            if (checkBoxLog.Checked)
            {
                // Logarithmic steps multiply and linear steps add; X1 = 1, X2 = 100, Nx = 3 gives
                // dx = 10 and points 1, 10, 100, while X1 = 0, X2 = 10, Nx = 6 gives dx = 2 and
                // points 0, 2, 4, 6, 8, 10.
                dx = Math.Pow(xe.X2 / xe.X1, 1.0 / (xe.Nx - 1));
            }
            else
            {
                dx = (xe.X2 - xe.X1) / (xe.Nx - 1);
            }
            for (int i = 0; i < xe.Nx; i++)
            {
                // The value is set before x advances, so point i uses X1 stepped i times.
                s = xe.SetParamValueInit(xe.ArgName, x.ToString());
                if (checkBoxLog.Checked)
                {
                    x *= dx;
                }
                else
                {
                    x += dx;
                }
                xe.Evaluate();

                int m = 0;
                foreach (PowerPoint.Effect aEffect in aSlide.TimeLine.MainSequence)
                {
                    m += 1;
                    aPPT.Application.Caption = i.ToString() + " - Animation: " + aEffect.DisplayName;
                    foreach (PowerPoint.AnimationBehavior aBehav in aEffect.Behaviors)
                    {
                        try
                        {
                            PowerPoint.Shape aShape = aSlide.Shapes[aEffect.Shape.Name];
                            xo.ShapeApply(xe, aShape, 72.0f);
                            aShape.Select(Office.MsoTriState.msoTrue);
                            if (xe.Prompt)
                            {
                                System.Windows.Forms.MessageBox.Show("Next point: " + i.ToString() + " of " + xe.Nx.ToString() + "");
                            }
                            else
                            {
                                // With Prompt off, the pause between points is CDelay
                                // milliseconds; with Prompt on, a message box waits for the user
                                // instead.
                                System.Threading.Thread.Sleep(xe.CDelay);
                            }
                            aPPT.Application.Caption = i.ToString() + " - " + aShape.Name + " after.";
                            // The first point starts the path with "M " and records the shape's
                            // position as origin; later points add " L ", giving "M 0 0 L x1 y1
                            // ... Z" with the closing Z after the last point.
                            if (i == 0)
                            {
                                aBehav.MotionEffect.Path = "M ";
                                orgLeft[m] = aShape.Left;
                                orgTop[m] = aShape.Top;
                            }
                            else
                            {
                                aBehav.MotionEffect.Path += " L ";
                            }
                            float ldx, ldy;
                            string cur;
                            // Offsets are taken from the first point and divided by 960
                            // horizontally and 540 vertically; a shape moved 96 right and 54 down
                            // adds "0.1 0.1".
                            ldx = (aShape.Left - orgLeft[m]) / 960f;
                            ldy = (aShape.Top - orgTop[m]) / 540f;
                            cur = ldx.ToString("G3") + " " + ldy.ToString("G3");
                            aPPT.Application.Caption = i.ToString() + " - " + aShape.Name + "Left, Ttop : " + cur;
                            aBehav.MotionEffect.Path += cur;
                            if (i == xe.Nx - 1)
                            {
                                aBehav.MotionEffect.Path += " Z";
                            }
                            aPPT.Application.Caption = i.ToString() + " - Path: " + aBehav.MotionEffect.Path;
                        }
                        catch
                        {
                            System.Windows.Forms.MessageBox.Show("Path Aborted");
                        }
                    }
                }
            }
            // Restores the argument's value from before the sweep so the slide is left in its
            // starting state before the save.
            s = xe.SetParamValueInit(xe.ArgName, v0.ToString());
            xe.Evaluate();
            xo.ShapeApplyPowerPointSlide(xe, aSlide);
            xo.ShapeConnPowerPoint(xe, aSlide);
            aPPT.Save();
            aPPT.Application.Caption = "done";
            System.Windows.Forms.MessageBox.Show(" done ");
        }

        private void editBoxDelay_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // A non-numeric entry sets the delay to 0 milliseconds.
            int.TryParse(editBoxDelay.Text, out xe.CDelay);
        }

        private void buttonPTC_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            xe.CopyPars_PTC();
        }

        private void buttonSaveFile_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            string s = aPPT.FullName;
            // Fallback used when the full name has no dot: the folder and file name joined as they
            // are.
            string fn = aPPT.Path + aPPT.Name + "_Slide" + Sec.ToString() + ".xml";
            int i = s.LastIndexOf(".");
            if (i > 0)
            {
                // The extension is replaced by the slide suffix; for example talk.pptx with Sec 2
                // gives talk_Slide2.xml.
                fn = s.Substring(0, i) + "_Slide" + Sec.ToString() + ".xml";
            }
            xe.SaveFile(fn);
        }

        private void buttonCopyPars_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            xp.Init();
            xp.BookPrefix = editBoxNameCopy.Text;

            // The Copy box names the source slide; looking a slide up by a name that does not
            // exist throws here, outside the try.
            PowerPoint.Slide cSlide = aPPT.Slides[editBoxNameCopy.Text];
            xo.LoadPartPPT(Sec, cSlide, xp);
            int n = xp.Evaluate();
            System.Windows.Forms.MessageBox.Show("Evaluated: " + n.ToString());
            if (xe.Prompt)
            {
                System.Windows.Forms.MessageBox.Show("Evaluated:" + n.ToString());
            }

            try
            {
                // The values read from the named slide overwrite the matching parameters in xe.
                xe.CopyParsFrom(xp);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Copy Parameters failed.");
            };
        }


        private void comboBoxSeq_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

        }

        /// <summary>
        /// Jumps to sample n: it recomputes the same step as Animate, walks x from X1, and at i ==
        /// n sets the argument, evaluates, and applies the result to the slide's shapes and
        /// connectors; for example X1 = 0, X2 = 10, Nx = 6, n = 3 applies x = 6.
        /// </summary>
        private void comboBoxIndex_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            int n = 0;
            xe.GetParameters();
            xe.GetParameterByName(xe.ArgName);
            double dx, x = xe.X1;
            if (checkBoxLog.Checked)
            {
                dx = Math.Pow(xe.X2 / xe.X1, 1.0 / (xe.Nx - 1));
            }
            else
            {
                dx = (xe.X2 - xe.X1) / (xe.Nx - 1);
            }
            try
            {
                int.TryParse(comboBoxIndex.Text, out n);
                for (int i = 0; i <= xe.Nx; i++)
                {

                    if (i == n)
                    {
                        xe.SetParamValueInit(xe.ArgName, x.ToString());
                        xe.Evaluate();
                        xo.ShapeApplyPowerPointSlide(xe, aSlide);
                        xo.ShapeConnPowerPoint(xe, aSlide);
                    }
                    if (checkBoxLog.Checked)
                    {
                        x *= dx;
                    }
                    else
                    {
                        x += dx;
                    }
                }
            }
            catch { }

        }

        private void buttonDown_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            int kk = 0;

            try
            {
                int.TryParse(comboBoxIndex.Text, out kk);
                // Stops at index 0, then runs the index handler directly so the slide updates.
                if (kk > 0)
                {
                    comboBoxIndex.Text = (kk - 1).ToString();
                    comboBoxIndex_TextChanged(this, e);
                }
            }
            catch
            {

            }
        }

        private void buttonUp_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            int kk = 0;

            try
            {
                int.TryParse(comboBoxIndex.Text, out kk);
                // Stops at Nx - 1, the last sample listed by the Extra check box.
                if (kk < xe.Nx - 1)
                {
                    comboBoxIndex.Text = (kk + 1).ToString();
                    comboBoxIndex_TextChanged(this, e);
                }
            }
            catch
            {

            }
        }

        private void buttonCopyName_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                // Renames the current slide, which also changes the name CopyPars looks up.
                aSlide.Name = editBoxNameCopy.Text;
            }
            catch { System.Windows.Forms.MessageBox.Show("Rename unsucessfull"); }
        }

        /// <summary>
        /// Same sequence as Load Parts: reload, evaluate, list, and publish the model on ThisAddIn.
        /// </summary>
        private void buttonLoadxParts_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            xe.Init();
            xo.LoadPartPPT(Sec, aSlide, xe);
            xe.Evaluate();
            DisplaParsList(comboBoxPar);
            System.Windows.Forms.MessageBox.Show("XML Loaded");
            string n = Globals.ThisAddIn.Nick;
            if (xe.Prompt) { System.Windows.Forms.MessageBox.Show(n); }
            Globals.ThisAddIn.Nick = aSlide.Name;
            Globals.ThisAddIn.x = xe;
            Globals.ThisAddIn.r = this;

        }
        private void comboBoxShapeName_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                string n;
                n = comboBoxShapeName.Text;
                // Looks the name up among the sketch chart's own shapes and fills the Name and
                // AltText boxes from the shape it finds.
                ResultShape = ResultSketch.Shapes[n];
                ResultShape.Select(Office.MsoTriState.msoTrue);
                editBoxShapeName.Text = ResultShape.Name;
                editBoxAltText.Text = ResultShape.AlternativeText;
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("Shape rename aborted");
                }
            }
        }

        private void editBoxShapeName_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                // Each edit renames ResultShape at once; while none has been chosen, the call
                // fails into the catch.
                ResultShape.Name = editBoxShapeName.Text;
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("Shape rename aborted");
                }
            }
        }

        private void editBoxAltText_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                ResultShape.AlternativeText = editBoxAltText.Text;
            }
            catch
            {
                if (xe.Prompt)
                {
                    System.Windows.Forms.MessageBox.Show("Shape AltText aborted");
                }
            }
        }

        private void comboBoxParts_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

        }

        private void comboBoxNo_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // A non-numeric entry sets No to 0.
            int.TryParse(comboBoxNo.Text, out No);
        }

        private void buttonReadSketch_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Reads the shapes inside the sketch chart back into xe and re-evaluates, the reverse
            // of Sketch Apply.
            xo.ShapeReadPowerPointSketch(xe, ResultSketch);
            xe.Evaluate();
        }

        private void buttonMergeXML_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
        }

        private void checkBoxPrn_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

        }

        private void checkBoxCalc_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

        }
    }
}
