/*
 * Handles the AdoMath ribbon in Word and keeps the state its buttons share. Load creates xe, xp
 * and xo. Reset lists the active document's sections. Choosing a section sets Sec, aDoc, aSec and
 * swr, fills the table, bookmark, chart, sketch, canvas and property boxes from that section, then
 * loads and evaluates via xo.LoadPartWord. Most later handlers read the fields set there
 * (ResultTable, ResultChart, ResultSketch, ResultCanvas, ResultShape, BookName, bmr, Sec) and pass
 * them to xo together with xe. Handlers that touch aDoc, aSec or swr therefore need a section
 * chosen, or Load File run, beforehand.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Tools.Ribbon;

using System.Threading;

using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using System.Windows.Forms;

using SellaRix;

namespace WordAddInAdo
{
    public partial class RibbonWordAdo
    {
        /// <summary>
        /// Adds the two ints and returns the sum, e.g. 2 and 3 give 5; in the default unchecked
        /// context a sum past int range wraps around.
        /// </summary>
        public int EasySum(int number1, int number2)
        {
            return number1 + number2;
        }

        /// <summary>
        /// Reset passes this field to the Load handler as its event argument; the Load handler does
        /// not read that argument.
        /// </summary>
        private RibbonUIEventArgs re;
        /// <summary>
        /// Parsed from the Section box and used as a 1-based index into aDoc.Sections; it is also
        /// passed to xo for loading, saving and export, and CopyPars uses Sec - 1.
        /// </summary>
        int Sec; // Section number of document

        /// <summary>
        /// Cleared on section change and set by choosing a bookmark or by typing in the Copy box;
        /// it is copied into xe.BookPrefix before loading, saving or exporting, and the exports
        /// stop when it is empty.
        /// </summary>
        string BookName;
        string BookNameCopy;

        /// <summary>
        /// Assigned by Reset, by section change and by Load File from Word's active document; the
        /// bookmark, table and selection handlers read it.
        /// </summary>
        Document aDoc;
        Document bDoc;
        Section aSec;
        /// <summary>
        /// Bookmark chosen in the Book box and reset to null on section change; the exports use its
        /// range as their target.
        /// </summary>
        Bookmark bmr;

        /// <summary>
        /// Set to the current section's range on section change and Load File, and replaced by the
        /// bookmark range in the exports; the section's table, bookmark and shape lists are built
        /// from it.
        /// </summary>
        Range swr; // Shared Word object location of last Table found

        Microsoft.Office.Interop.Word.Application oWord;
        /// <summary>
        /// Taken from the first chart found on section change or from the Chart box choice, and
        /// handed to all three exports.
        /// </summary>
        string ChartName;   // Chart and OLE Object Name for Excel proced
        /// <summary>
        /// The section change picks the section's first table, chart, sketch chart and canvas as
        /// these targets, and the combo boxes let another be chosen; the handlers that print, chart
        /// or apply use them.
        /// </summary>
        public Table ResultTable;
        public Chart ResultChart;
        public Chart ResultSketch;
        public Microsoft.Office.Interop.Word.Shape ResultCanvas;
        /// <summary>
        /// Shape inside the sketch chart chosen through the Shape box; the Name, AltText and ZOrder
        /// boxes act on it.
        /// </summary>
        public Microsoft.Office.Core.Shape ResultShape;
        string docPath;
        /// <summary>
        /// xe is passed to xo by almost every handler here; xp is loaded only as a source for
        /// xe.KeepParsFrom and xe.CopyParsFrom.
        /// </summary>
        public OMathExp xe;
        public OMathExp xp;
        public OMathOffice xo;

        /// <summary>
        /// Runs when the ribbon loads and again from Reset. It builds new xe, xp and xo, so
        /// anything they held is dropped. It then gives both expressions the Word application,
        /// hides the Chart, Sketch and Export groups and empties the lists.
        /// </summary>
        private void RibbonWordAdo_Load(object sender, RibbonUIEventArgs e)
        {
            xe = new OMathExp();
            xp = new OMathExp();
            xo = new OMathOffice();
            oWord = Globals.ThisAddIn.Application;
            xe.oWord = oWord;
            xp.oWord = oWord;
            groupChart.Visible = false;
            groupSketch.Visible = false;
            groupExport.Visible = false;
            comboBoxBook.Items.Clear();
            comboBoxCanvasName.Items.Clear();
            comboBoxChartName.Items.Clear();
            comboBoxSketchName.Items.Clear();
            comboBoxParts.Items.Clear();
            comboBoxPar.Items.Clear();
            comboBoxList.Items.Clear();
            // Each box shows "-" until a section change fills it; any failure while setting these
            // texts is ignored.
            try

            {
                comboBoxPar.Text = "-";
                comboBoxSketchName.Text = "-";
                comboBoxChartName.Text = "-";
                comboBoxCanvasName.Text = "-";
                comboBoxBook.Text = "-";
                comboBoxList.Text = "-";

            }
            catch { }

        }

        /// <summary>
        /// Starts over on the active document. The Load handler rebuilds xe, xp and xo, the chart
        /// and table targets are cleared, and the document is bound to both expressions. The
        /// Section box then gets one entry per section, labelled by its 1-based Index.
        /// </summary>
        private void buttonReset_Click(object sender, RibbonControlEventArgs e)
        {
            RibbonWordAdo_Load(this, re);
            labelSheet.Label = "unselected";
            ResultTable = null;
            ResultChart = null;
            ResultSketch = null;
            aDoc = Globals.ThisAddIn.Application.ActiveDocument;
            // Word collections are 1-based, so this takes the document's first section.
            aSec = aDoc.Sections[1];
            aDoc.Activate();
            xe.aDoc = aDoc;
            xp.aDoc = aDoc;

            MessageBox.Show("Reset:" + aDoc.Name);
            docPath = aDoc.Path;
            comboBoxSection.Items.Clear();
            foreach (Section sec in aDoc.Sections)
            {
                aDoc.Application.StatusBar = "add:" + aDoc.Name + " section:" + sec.Index.ToString();
                RibbonDropDownItem itemS = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();

                itemS.Label = sec.Index.ToString();
                comboBoxSection.Items.Add(itemS);
            }
            // Shows the first section number in the box; with an empty list, Items[0] throws and
            // the message is shown instead.
            try { comboBoxSection.Text = comboBoxSection.Items[0].Label; }
            catch { MessageBox.Show("Init section failed: "); }

        }

        /// <summary>
        /// Evaluates xe first so the printed values are current, then writes them into ResultTable
        /// in the layout chosen by xe.Trans; with no table chosen it stops after evaluating.
        /// </summary>
        private void buttonPrintTable_Click(object sender, RibbonControlEventArgs e)
        {
            xe.Evaluate();

            if (ResultTable == null)
            {
                MessageBox.Show("result Table missing:");
                return;
            }
            if (xe.Trans) 
                xo.PrintParsWordTrans(ResultTable, xe);  // Column B
            else
                xo.PrintParsWord(ResultTable,xe); // column B
        }

        /// <summary>
        /// Takes one of two paths. When xe.xyAxis is set, the chart's embedded workbook is opened,
        /// trimmed and filled by xo.FillChartXY. Otherwise xo.ChartParsWord fills the chart and its
        /// type is set to smoothed XY scatter.
        /// </summary>
        private void buttonChart_Click(object sender, RibbonControlEventArgs e)
        {
            if (ResultChart == null)
            {
                MessageBox.Show("result Chart missing:");
                return;
            }

            bool Log = checkBoxLog.Checked;
            bool Cumul = checkBoxCumulative.Checked;
            if (xe.xyAxis)
            {
                if (ResultChart.HasTitle)
                    ResultChart.ChartTitle.Text = "AdoMath:" + xe.ArgName + "(" + xe.xName + "," + xe.yName + ")";

                // A linked chart is detached from its source before its data workbook is activated
                // and read through ChartData.Workbook.
                if (ResultChart.ChartData.IsLinked)
                    ResultChart.ChartData.BreakLink();
                ResultChart.ChartData.Activate();
                Excel.Workbook exBook = ResultChart.ChartData.Workbook;
                Excel.Worksheet exSheet = (Excel.Worksheet)exBook.Worksheets[1];
                dynamic sc = ResultChart.SeriesCollection();
                // With Cumulative checked every existing series is kept. Otherwise series are
                // deleted from the end until at most xe.Ny remain; for example, 5 series with Ny 3
                // deletes series 5, then 4.
                if (Cumul)
                {
                    MessageBox.Show("Old Series keeped:"); ;
                }
                else
                {
                    while (sc.Count > xe.Ny)
                        sc[sc.Count].Delete();
                }

                // After filling, the link is broken, the data workbook is closed and its Excel
                // application is quit, which closes the window that ChartData.Activate opened.
                xo.FillChartXY(exSheet, Log, Cumul, xe);
                ResultChart.ChartData.BreakLink();
                exBook.Close();
                ((Microsoft.Office.Interop.Excel.Application)exBook.Application).Quit();
            }
            else
            {
                xo.ChartParsWord(ResultChart, Log, Cumul, xe);
                ResultChart.Refresh();
                ResultChart.ChartType = Microsoft.Office.Core.XlChartType.xlXYScatterSmooth;
            }
        }
        /// <summary>
        /// Fills the sketch chart through the same xo.ChartParsWord call as the non-XY chart path,
        /// but leaves its chart type as it is.
        /// </summary>
        private void buttonSketch_Click(object sender, RibbonControlEventArgs e)
        {
            if (ResultSketch == null)
            {
                MessageBox.Show("result Chart missing:");
                return;
            }

            bool Log = checkBoxLog.Checked;
            bool Cumul = checkBoxCumulative.Checked;
            xo.ChartParsWord(ResultSketch, Log, Cumul, xe);
            ResultSketch.Refresh();
        }

        /// <summary>
        /// Applies xe to the sketch chart in two calls: first ShapeApplySketch, then
        /// ShapeConnWordSketch.
        /// </summary>
        private void buttonApplySketch_Click(object sender, RibbonControlEventArgs e)
        {
            if (ResultSketch == null)
            {
                MessageBox.Show("Result Sketch Chart missing:");
                return;
            }

            bool Log = checkBoxLog.Checked;
            bool Cumul = checkBoxCumulative.Checked;


            xo.ShapeApplySketch(xe, ResultSketch, 72f);
            xo.ShapeConnWordSketch(xe, ResultSketch);

        }

        /// <summary>
        /// The same two-step order for the Word canvas: ShapeApplyWordCanvas first, then
        /// ShapeConnWord, both on ResultCanvas.
        /// </summary>
        private void buttonApplyCart_Click(object sender, RibbonControlEventArgs e)
        {

            xo.ShapeApplyWordCanvas(xe, ResultCanvas);
            xo.ShapeConnWord(xe, ResultCanvas);
        }

        /// <summary>
        /// Order matters here. Init clears xe, and the prefix is set before LoadPartWord so the
        /// part for this section and bookmark is the one read. Evaluate runs before the bookmark
        /// buttons and the Par list are refreshed from xe.
        /// </summary>
        private void buttonLoadParts_Click(object sender, RibbonControlEventArgs e)  // Load(Book('Base' name))  to XE workspace.
        {
           
            xe.Init();  //will leave Initial Parameters
            xe.BookPrefix = BookName; // read paramete book with this prefix (A Word book name)
            xo.LoadPartWord(Sec, xe); // import parameters from Word Bookmarks
            xe.Evaluate(); // update Tokens
            buttonPrintBookmarks.Visible = xe.Bookmarks;
            buttonReadBookmarks.Visible = xe.Bookmarks; // only on request
            DisplaParsList();
            MessageBox.Show("XML Loaded");

        }

        /// <summary>
        /// Saves only when Evaluate returns a positive count. Otherwise xe is cleared, and that
        /// cleared state is saved for the same section in its place.
        /// </summary>
        private void buttonSaveParts_Click(object sender, RibbonControlEventArgs e) // Save Workspace to Custom XML Parts
        {
            int r = xe.Evaluate();
            xe.BookPrefix = BookName;
            if (r > 0)
            {
                xo.SavePartWord(Sec, xe);
                MessageBox.Show("XML Saved.");
            }
            else
            {
                MessageBox.Show("XML Parts empty, failed.");
                xe.Init();
                xo.SavePartWord(Sec, xe);
            }
        }


        private void groupParams_DialogLauncherClick(object sender, RibbonControlEventArgs e) // Display Dialog for Prefix each to set 'Base'
        {
            xe.BookPrefix = BookName;
            xe.DisplayPars();
            xe.Evaluate();
        }
        /// <summary>
        /// After the modal choices are shown, the Print Book and Read Book buttons are made visible
        /// only when xe.Bookmarks is set.
        /// </summary>
        private void groupModals_DialogLauncherClick(object sender, RibbonControlEventArgs e) // Display modal choices
        {
            xe.DisplayModals();
            buttonPrintBookmarks.Visible = xe.Bookmarks;
            buttonReadBookmarks.Visible = xe.Bookmarks;
        }
        

        /// <summary>
        /// Appends xe.ErrLog to the about box text; once the modal dialog closes, the log is
        /// replaced by a "Cleared:" marker, so each entry is shown only once.
        /// </summary>
        private void buttonAbout_Click(object sender, RibbonControlEventArgs e)
        {
            AboutBoxAdoMath a = new AboutBoxAdoMath();
            a.textBoxDescription.Text += xe.ErrLog;
            a.ShowDialog();
            xe.ErrLog = "Cleared:";
        }

        /// <summary>
        /// Loads an expression file chosen by the user into xe. The section fields are first
        /// refreshed from the active document using the current Sec.
        /// </summary>
        private void buttonLoadXML_Click(object sender, RibbonControlEventArgs e)
        {
            oWord = Globals.ThisAddIn.Application;
            aDoc = Globals.ThisAddIn.Application.ActiveDocument;
            aDoc.Activate();
            // Sec must already hold a valid section number, because this lookup sits outside any
            // try.
            aSec = aDoc.Sections[Sec];
            swr = aSec.Range;
            docPath = aDoc.Path;

            OpenFileDialog Dlg = new OpenFileDialog();
            Dlg.Multiselect = false;
            Dlg.DefaultExt = "XML";
            Dlg.ValidateNames = true;
            // Only files whose name contains AdoMath and ends in .xml are offered.
            Dlg.Filter = "AdoMath Compiled OMath - XML | *AdoMath*.xml";
            ;
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                // With KeepInit checked, the section's stored part is first loaded and evaluated
                // into xp. The file then replaces xe, and xe.KeepParsFrom(xp) is called. Without
                // KeepInit, xe simply takes the file.
                if (checkBoxKeep.Checked)
                {
                    xp.Init();
                    xo.LoadPartWord(Sec, xp);

                    xp.Evaluate();
                    xe.Init();

                    xe.LoadFile(Dlg.FileName);
                    int ne = xe.Evaluate();
                    xe.GetParameters();
                    MessageBox.Show("ne:" + ne.ToString());
                    xe.KeepParsFrom(xp);
                }
                else
                {
                    xe.Init();
                    xe.LoadFile(Dlg.FileName);
                }
                // Reads the Para elements under a Parameters element at any depth of the loaded
                // XML, and shows how many were found.
                xe.xmlPars = xe.xmlDoc.SelectNodes("//Parameters/Para");
                xe.xmlPar = xe.xmlDoc.SelectSingleNode("//Parameters");
                if (xe.xmlPars != null) MessageBox.Show("Tokens: " + xe.xmlPars.Count.ToString());
            }
            // The decimal separator is shown because the TryParse calls in this class use the
            // current culture; for example, "1,5" parses as 1.5 only where the comma is the
            // decimal separator.
            System.Globalization.CultureInfo mCurrentCulture = Thread.CurrentThread.CurrentCulture;
            string DecimalSeperator = mCurrentCulture.NumberFormat.NumberDecimalSeparator;
            MessageBox.Show("CurrentCulture: " + mCurrentCulture.Name
                                 + " decimal:" + DecimalSeperator);
            // Runs even when the dialog was cancelled, so xe is re-evaluated and the Par list
            // rebuilt from whatever it holds.
            xe.Evaluate();
            DisplaParsList();
        }

        /// <summary>
        /// Wordproc RibbonWord
        /// </summary>
        private void buttonClearTable_Click(object sender, RibbonControlEventArgs e)
        {
            // Shrinks ResultTable to 2 rows and 3 columns by deleting the last row or column until
            // those counts are reached, then blanks the bottom-right cell. For example, a 5x4
            // table loses rows 5, 4 and 3 and then column 4; a smaller table keeps its size.
            if (ResultTable == null)
            {
                MessageBox.Show("result Table missing:");
                return;
            }

            while (ResultTable.Rows.Count > 2)
                ResultTable.Rows[ResultTable.Rows.Count].Delete();

            while (ResultTable.Columns.Count > 3)
                ResultTable.Columns[ResultTable.Columns.Count].Delete();
            ResultTable.Rows[ResultTable.Rows.Count].Cells[ResultTable.Columns.Count].Range.Text = "";
        }

        /// <summary>
        /// Wordproc RibbonWord
        /// </summary>
        private void comboBoxList_TextChanged(object sender, RibbonControlEventArgs e)
        {
            // The box text is a 1-based table number within swr. Text that does not parse, such as
            // "-", leaves j at 0 because TryParse sets its out value to 0; Tables[0] then throws
            // into the catch.
            try
            {
                string text = comboBoxList.Text;
                int j = 1; Int32.TryParse(comboBoxList.Text, out j);

                ResultTable = swr.Tables[j];

                MessageBox.Show("Table found: " + text);

                ResultTable.Select();
            }
            catch
            {
                if (xe.Prompt)
                    MessageBox.Show("Table aborted");
            }
        }

        /// <summary>
        /// Wordproc RibbonWord
        /// </summary>
        private void buttonSelectTable_Click(object sender, RibbonControlEventArgs e)
        {
            // Tables[Count] is the last table touched by the selection; when no table is selected,
            // Count is 0 and the lookup throws into the catch.
            try
            {
                int j = aDoc.Application.Selection.Range.Tables.Count;
                ResultTable = aDoc.Application.Selection.Range.Tables[j];
            }
            catch
            {
                if (xe.Prompt)
                    MessageBox.Show("Select Table failed:");
            }
        }

        /// <summary>
        /// The Extra check box shows or hides the Load File, Save File, Get Sec and PTC buttons and
        /// the AltText box together.
        /// </summary>
        private void checkBoxExternal_Click(object sender, RibbonControlEventArgs e)
        {
            buttonLoadXML.Visible = checkBoxExternal.Checked;
            buttonPTC.Visible = checkBoxExternal.Checked;
            buttonSaveXML.Visible = checkBoxExternal.Checked;
            buttonGetSec.Visible = checkBoxExternal.Checked;
            editBoxAltText.Visible = checkBoxExternal.Checked;
        }


        private void buttonReadTable_Click(object sender, RibbonControlEventArgs e) // comboBoxList
        {
            double x = 0;
            string t = "0", tok = "";
            if (ResultTable == null)
            {
                MessageBox.Show("result list Table missing:");
                return;
            }
            // Only the untransposed layout is read; when xe.Trans is set, the handler does nothing
            // after the null check.
            if (xe.Trans == false)
            {
                // Rows 2 through Count are read, as PrintParsWord writes them. Column 2 holds the
                // token name and the last column its value. Rows whose value is not a number are
                // skipped.
                for (int k = 2; k <= ResultTable.Rows.Count; k++)
                {
                    try
                    {
                        // Word cell text ends with a two-character end-of-cell mark (carriage
                        // return and bell), so it is cut off before parsing or using the name.
                        t = ResultTable.Cell(k, ResultTable.Columns.Count).Range.Text;
                        t = t.Substring(0, t.Length - 2);
                        if (Double.TryParse(t, out x)) // Number Found
                        {
                            tok = ResultTable.Cell(k, 2).Range.Text;
                            tok = tok.Substring(0, tok.Length - 2);
                            xe.SetParamValueInit(tok, t);
                        }


                    }
                    catch { }
                }
                // Evaluation runs once, after every row has been read, rather than once per row.
                xe.Evaluate();
            }
        }



        /// <summary>
        /// Each export evaluates xe, requires a non-empty bookmark prefix and uses the chosen
        /// bookmark's range as swr. bmr is set only by the Book box, since typing in the Copy box
        /// changes just BookName.
        /// </summary>
        private void buttonExportWord_Click(object sender, RibbonControlEventArgs e)
        {
            xe.Evaluate();
            if (BookName == "")
            {
                MessageBox.Show("Bookmark name missing:");
                return;
            }
            xe.BookPrefix = BookName;
            swr = bmr.Range;
            xo.ExportWordBookmark(xe, swr, Sec, ResultCanvas, ResultChart, ChartName, BookName);
        }

        private void buttonExportExcel_Click(object sender, RibbonControlEventArgs e)
        {
            xe.Evaluate();
            if (BookName == "")
            {
                MessageBox.Show("Bookmark name missing:");
                return;
            }
            MessageBox.Show("Bookmark name Export Excel:" + BookName);
            xe.BookPrefix = BookName;
            swr = bmr.Range;
            // The Excel and PowerPoint exports also receive the table and sketch targets, which
            // the Word export is not given.
            xo.ExportExcel(xe, swr, Sec, ResultCanvas, ResultChart, ChartName, BookName, ResultTable, ResultSketch);
        }

        private void buttonExportPPT_Click(object sender, RibbonControlEventArgs e)
        {
            xe.Evaluate();
            if (BookName == "")
            {
                MessageBox.Show("Bookmark name missing:");
                return;
            }
            xe.BookPrefix = BookName;
            swr = bmr.Range;
            xo.ExportPowerPoint(xe, swr, Sec, ResultCanvas, ResultChart, ChartName, BookName, ResultTable, ResultSketch);
        }

        /// <summary>
        /// Rebuilds the Par box from xe. GetParameters gives the count r, and PIDs 1 to r are
        /// fetched in turn; entries whose current PID is 0 are left out. It returns r.
        /// </summary>
        private int DisplaParsList()
        {
            int r;
            RibbonDropDownItem item;
            r = xe.GetParameters();
            comboBoxPar.Items.Clear();
            comboBoxPar.Text = "-";
            for (int j = 0; j < r; j++)
            {
                xe.GetParameterByPID(j + 1);
                try
                {
                    if (xe.currPar.PID != 0)
                    {
                        item = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                        item.Label = xe.currPar.Name;
                        comboBoxPar.Items.Add(item);
                    }
                }
                catch { MessageBox.Show("faled to Add:"); }
                // After each pass, the box text is reset to the first listed name, once there is one.
                if (comboBoxPar.Items.Count > 0) comboBoxPar.Text = comboBoxPar.Items[0].Label;
            }
            return r;
        }

        /// <summary>
        /// Lists parameters that are assigned, or every parameter when xe.Hide is set, in PID
        /// order. Each name is stored at index PID in a 100-slot array, then slots 1 to the highest
        /// PID are listed with empty ones skipped; for example, PIDs 3 and 1 list the names for 1,
        /// then 3.
        /// </summary>
        private int DisplaParsByName()
        {
            int r;
            RibbonDropDownItem item;
            r = xe.GetParameters();

            string[] names = new string[100];
            int pid; int npid = 0;

            comboBoxPar.Items.Clear();
            comboBoxPar.Text = "-";
            for (int j = 0; j < r; j++)
            {
                xe.GetParameterByIndex(j + 1);
                pid = xe.currPar.PID;
                if ((xe.currPar.Assign) || (xe.Hide))
                {
                    if (pid > npid) npid = pid; names[pid] = xe.currPar.Name;
                }

            }
            for (int j = 1; j <= npid; j++)
            {
                if (!string.IsNullOrEmpty(names[j]))
                {
                    try
                    {
                        item = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                        item.Label = names[j];
                        comboBoxPar.Items.Add(item);
                    }
                    catch { MessageBox.Show("faled to Add:" + j.ToString()); }
                }
                if (comboBoxPar.Items.Count > 0) comboBoxPar.Text = comboBoxPar.Items[0].Label;
            }
            return r;
        }

        /// <summary>
        /// Shows the chosen parameter's value and flags. The value box is locked when Calc is
        /// checked, and the parameter name is copied to the clipboard.
        /// </summary>
        private void comboBoxPar_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                int j = xe.GetParameters();
                j = xe.GetParameterByName(comboBoxPar.Text);
                editBoxVal.Text = xe.currPar.Val.ToString();
                checkBoxCalc.Checked = xe.currPar.Calc;
                checkBoxPrn.Checked = xe.currPar.Prn;
                checkBoxGraph.Checked = xe.currPar.Graph;
                if (xe.currPar.Calc) editBoxVal.Enabled = false; else editBoxVal.Enabled = true;
                Clipboard.Clear();
                Clipboard.SetText(comboBoxPar.Text); //
            }
            catch { MessageBox.Show("Bookmark name missing:"); }
        }

        /// <summary>
        /// Writes the boxes back only when the name lookup returns a positive index; a value that
        /// does not parse is stored as 0.0, since TryParse sets its out value to 0. Evaluation runs
        /// either way.
        /// </summary>
        private void buttonSet_Click(object sender, RibbonControlEventArgs e) //Set Parameters from GUI -parameters group, evaluate
        {
            string s = comboBoxPar.Text;
            int j = xe.GetParameterByName(s);
            if (j > 0)
            {
                double v = 0.0; double.TryParse(editBoxVal.Text, out v);
                xe.currPar.Val = v;
                xe.currPar.Calc = checkBoxCalc.Checked;
                xe.currPar.Prn = checkBoxPrn.Checked;
                xe.currPar.Graph = checkBoxGraph.Checked;

                s = xe.SetParameterByIndex(j);

            }
            xe.Evaluate();
        }

        /// <summary>
        /// Evaluates first, then prints into bookmarks only when xe.Bookmarks is set.
        /// </summary>
        private void buttonPrintBookmarks_Click(object sender, RibbonControlEventArgs e)
        {
            xe.Evaluate(); //reset tokens
            if (xe.Bookmarks)
                xe.PrintParsBook();
            else
                
                    MessageBox.Show("Check Bookmarks");
        }

        private void buttonReadBookmarks_Click(object sender, RibbonControlEventArgs e)
        {
            double v = 0;
            string t, b;
            // The counterpart of Print Book: each printed parameter's value is read back from the
            // bookmark named BookPrefix + its name (or its BookName). Bookmarks whose text is not a
            // number are skipped.
            if (!xe.Bookmarks)
            {
                MessageBox.Show("Check Bookmarks");
                return;
            }
            int r = xe.GetParameters();
            for (int j = 0; j < r; j++)
            {
                xe.GetParameterByIndex(j + 1);
                // Parameters that are not marked both Prn and Assign are skipped.
                if (!xe.currPar.Prn || !xe.currPar.Assign) continue;
                b = xe.BookPrefix + xe.currPar.Name;
                // The prefixed name is tried first, then the parameter's own BookName; for
                // example, prefix B1 and name x look for bookmark B1x, then for BookName.
                if (!aDoc.Bookmarks.Exists(b)) b = xe.currPar.BookName;
                if (b == "" || !aDoc.Bookmarks.Exists(b)) continue;
                t = aDoc.Bookmarks[b].Range.Text;
                if (double.TryParse(t, out v))
                    xe.SetParamValueInit(xe.currPar.Name, t);
            }
            xe.Evaluate();
            DisplaParsList();
        }

        /// <summary>
        /// Switching sections resets xe, rebuilds every section-dependent list, then loads and
        /// evaluates that section's stored expression. Sections is 1-based.
        /// </summary>
        private void comboBoxSection_TextChanged(object sender, RibbonControlEventArgs e)
        {
            xe.Init();
            // Text that is not a number gives Sec 0; Sections[0] then throws below and the handler
            // ends with a message.
            int.TryParse(comboBoxSection.Text, out Sec);
            oWord = Globals.ThisAddIn.Application;
            aDoc = oWord.ActiveDocument;
            xe.aDoc = aDoc;
            xp.aDoc = aDoc;
            docPath = aDoc.Path;
            try
            {
                aSec = aDoc.Sections[Sec];
            }
            catch
            {
                MessageBox.Show("Section missing: " + comboBoxSection.Text);
                return;
            }
            swr = aSec.Range;
            // Selecting the section range brings it into view in Word.
            swr.Select();
            labelSheet.Label = "Section " + Sec.ToString();
            // A new section starts with no bookmark chosen, so its own part is loaded.
            BookName = "";
            bmr = null;
            editBoxNameCopy.Text = "";
            comboBoxPar.Items.Clear();
            editBoxVal.Text = "";
            try
            {
                comboBoxList.Items.Clear(); comboBoxList.Text = "-";
                // Table numbers 1 to Count are listed as text, and the Table box handler turns
                // them back into indexes into swr.Tables.
                for (int j = 1; j <= swr.Tables.Count; j++)
                {
                    RibbonDropDownItem item = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                    item.Label = j.ToString();
                    comboBoxList.Items.Add(item);
                }
                // Items[0] throws when the section has no tables; the catch below handles that case.
                comboBoxList.Text = comboBoxList.Items[0].Label;
                ResultTable = swr.Tables[1];
            }
            catch
            {
                ResultTable = null;
                if (xe.Prompt)
                    MessageBox.Show("Tables failed.");
            }
            try
            {
                comboBoxBook.Items.Clear(); comboBoxBook.Text = "-";
                foreach (Bookmark aBook in swr.Bookmarks)
                {
                    oWord.StatusBar = "Bookmark:" + aBook.Name;
                    RibbonDropDownItem item = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                    item.Label = aBook.Name;
                    comboBoxBook.Items.Add(item);
                }
            }
            catch
            {
                if (xe.Prompt)
                    MessageBox.Show("Bookmarks failed.");
            }
            try
            {
                comboBoxChartName.Items.Clear(); comboBoxChartName.Text = "-";
                ResultChart = null;
                // Every shape that holds a chart is listed, sketch charts included, and the first
                // one becomes ResultChart; when the section has no chart, Items[0] throws and
                // ResultChart stays null.
                foreach (Microsoft.Office.Interop.Word.Shape aShape in swr.ShapeRange)
                {
                    oWord.StatusBar = "Shape:" + aShape.Name;
                    if (aShape.HasChart == MsoTriState.msoTrue)
                    {
                        RibbonDropDownItem item = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                        item.Label = aShape.Name;
                        comboBoxChartName.Items.Add(item);
                    }
                }
                comboBoxChartName.Text = comboBoxChartName.Items[0].Label;
                ChartName = comboBoxChartName.Text;
                // ShapeRange is indexed by shape name, so the chart is found again by the name
                // shown in the box.
                ResultChart = swr.ShapeRange[ChartName].Chart;
            }
            catch
            {
                if (xe.Prompt)
                    MessageBox.Show("Filling Chart failed.");
            }
            try
            {
                comboBoxSketchName.Items.Clear(); comboBoxSketchName.Text = "-";
                ResultSketch = null;
                foreach (Microsoft.Office.Interop.Word.Shape aShape in swr.ShapeRange)
                {
                    // Only charts whose shape name starts with "Sketch" count as sketches.
                    if (aShape.HasChart == MsoTriState.msoTrue && aShape.Name.StartsWith("Sketch"))
                    {
                        RibbonDropDownItem item = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                        item.Label = aShape.Name;
                        comboBoxSketchName.Items.Add(item);
                    }
                }
                comboBoxSketchName.Text = comboBoxSketchName.Items[0].Label;
                ResultSketch = swr.ShapeRange[comboBoxSketchName.Text].Chart;
            }
            catch
            {
                if (xe.Prompt)
                    MessageBox.Show("Filling Sketch failed.");
            }
            try
            {
                comboBoxCanvasName.Items.Clear(); comboBoxCanvasName.Text = "-";
                ResultCanvas = null;
                foreach (Microsoft.Office.Interop.Word.Shape aShape in swr.ShapeRange)
                {
                    // Only drawing canvases are listed here; the first becomes ResultCanvas, or it
                    // stays null when there is none.
                    if (aShape.Type == MsoShapeType.msoCanvas)
                    {
                        RibbonDropDownItem item = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                        item.Label = aShape.Name;
                        comboBoxCanvasName.Items.Add(item);
                    }
                }
                comboBoxCanvasName.Text = comboBoxCanvasName.Items[0].Label;
                ResultCanvas = swr.ShapeRange[comboBoxCanvasName.Text];
            }
            catch
            {
                if (xe.Prompt)
                    MessageBox.Show("Filling Canvas failed.");
            }
            try
            {
                comboBoxParts.Items.Clear(); comboBoxParts.Text = "-";
                // Lists the document's custom properties as "name: value"; no handler is attached
                // to this box.
                foreach (DocumentProperty xPart in (DocumentProperties)aDoc.CustomDocumentProperties)
                {
                    oWord.StatusBar = "Property:" + xPart.Name;
                    RibbonDropDownItem item = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                    item.Label = xPart.Name + ": " + xPart.Value;
                    comboBoxParts.Items.Add(item);
                }
                comboBoxParts.Text = comboBoxParts.Items[0].Label;
            }
            catch
            {
                if (xe.Prompt)
                    MessageBox.Show("Custom XML failed.");
            }
            // Each list is filled in its own try, so loading and evaluation still run when one of
            // the lists failed.
            xe.BookPrefix = BookName;
            xo.LoadPartWord(Sec, xe);
            xe.Evaluate();
            DisplaParsList();
        }

        /// <summary>
        /// Choosing a bookmark makes its name the prefix (BookName) and loads the expression stored
        /// for it, when there is one; otherwise the section's expression stays.
        /// </summary>
        private void comboBoxBook_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string text = comboBoxBook.Text;
                // Looking up a name that is not a bookmark, such as "-", throws into the catch,
                // and BookName stays as it was because it is set only after the lookup.
                bmr = aDoc.Bookmarks[text];
                BookName = text;
                bmr.Range.Select();
                labelSheet.Label = BookName;
                xe.BookPrefix = BookName;
                xo.LoadPartWord(Sec, xe);
                xe.Evaluate();
                DisplaParsList();
            }
            catch
            {
                if (xe.Prompt)
                    MessageBox.Show("Bookmark aborted");
            }
        }

        /// <summary>
        /// Looks up the chart by shape name within the current section aSec; ChartName changes only
        /// after the lookup succeeds.
        /// </summary>
        private void comboBoxChartName_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string n = comboBoxChartName.Text;
                ResultChart = aSec.Range.ShapeRange[n].Chart;
                ChartName = n;
                ResultChart.Select();
                MessageBox.Show("Result Chart found: " + n);
            }
            catch
            {
                if (xe.Prompt)
                    MessageBox.Show("chart aborted");
            }
        }

        private void comboBoxCanvasName_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string n = comboBoxCanvasName.Text;
                Microsoft.Office.Interop.Word.Shape c = aSec.Range.ShapeRange[n];
                // Only a drawing canvas has canvas items to read and apply.
                if (c.Type != MsoShapeType.msoCanvas)
                {
                    MessageBox.Show("No canvas: " + n);
                    return;
                }
                ResultCanvas = c;
                // Type.Missing fills the optional Replace argument of the COM Shape.Select call.
                object fD = Type.Missing;
                ResultCanvas.Select(ref fD);
                MessageBox.Show("Result Canvas found: " + n);
            }
            catch
            {
                if (xe.Prompt)
                    MessageBox.Show("canvas aborted");
            }
        }

        /// <summary>
        /// Picks the sketch chart, then relists the named shapes inside it. A failure in the inner
        /// listing leaves the chosen sketch in place, while a failed chart lookup ends in the outer
        /// catch.
        /// </summary>
        private void comboBoxSketchName_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string n = comboBoxSketchName.Text;
                ResultSketch = aSec.Range.ShapeRange[n].Chart;
                ResultSketch.Select();
                MessageBox.Show("Result Sketch found: " + n);
                try
                {
                    comboBoxShapeName.Items.Clear(); comboBoxShapeName.Text = "-";
                    editBoxAltText.Text = "";
                    editBoxShapeName.Text = "";
                    // Lists the named shapes drawn inside the sketch chart so one can be renamed,
                    // given alt text or moved in z-order.
                    foreach (Microsoft.Office.Interop.Word.Shape aShape in ResultSketch.Shapes)
                    {
                        if (aShape.Name.Length > 0)
                        {
                            oWord.StatusBar = "Sketch List:" + aShape.Name;
                            RibbonDropDownItem item = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
                            item.Label = aShape.Name;
                            comboBoxShapeName.Items.Add(item);
                        }
                    }
                    // The first listed shape is shown in the Shape box; with no named shapes,
                    // Items[0] throws into the inner catch.
                    comboBoxShapeName.Text = comboBoxShapeName.Items[0].Label;
                }
                catch
                {
                    if (xe.Prompt)
                        MessageBox.Show("Sketch Shapes failed.");
                }
            }
            catch
            {
                MessageBox.Show("sketch aborted");
            }
        }

        /// <summary>
        /// Reports the index of the first section the current selection touches, which is the
        /// number to enter in the Section box.
        /// </summary>
        private void buttonGetSec_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                Range r = aDoc.ActiveWindow.ActivePane.Selection.Range;
                MessageBox.Show("Selection Section Index: " + r.Sections[1].Index.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// Each toggle shows its ribbon group only while it is checked.
        /// </summary>
        private void toggleButtonSketch_Click(object sender, RibbonControlEventArgs e)
        {
            groupSketch.Visible = toggleButtonSketch.Checked;
        }
        private void toggleButtonChart_Click(object sender, RibbonControlEventArgs e)
        {
            groupChart.Visible = toggleButtonChart.Checked;
        }
        private void toggleButtonExport_Click(object sender, RibbonControlEventArgs e)
        {
            groupExport.Visible = toggleButtonExport.Checked;
        }
        private void toggleButtonParts_Click(object sender, RibbonControlEventArgs e)
        {
            groupParts.Visible = toggleButtonParts.Checked;
        }

        private void buttonPTC_Click(object sender, RibbonControlEventArgs e)
        {
          // Shown only while Extra is checked; the conversion itself is left to xe.CopyPars_PTC.
          xe.CopyPars_PTC();
       }
    /// <summary>
    /// Write XML expression tree to file. 
    /// </summary>
    private void buttonSaveXML_Click(object sender, RibbonControlEventArgs e)
        {
            string s = aDoc.FullName;
            // The file name is built from the full name cut at the first dot of the document's
            // name, plus the section. For example, C:\m\calc.docx with Sec 2 gives C:\m\calc_Sec2.xml.
            string fp = Path.Combine(aDoc.Path, aDoc.Name + "_Sec" + this.Sec.ToString() + ".xml");
            // This fallback is used only when the document's name has no dot.
            int j = s.IndexOf(".", s.Length - aDoc.Name.Length); if (j > 0)
               fp = s.Substring(0,j) + "_Sec" + Sec.ToString() + ".xml";
            xe.SaveFile(fp);
        }

        /// <summary>
        /// Copy Parameter values  from source Section Par List, Update Command.
        /// evaluate first.
        /// </summary>
        private void buttonCopyPars_Click(object sender, RibbonControlEventArgs e)
        {
            // The source is the section before the current one, read under the prefix typed in the
            // Copy box; for example, with Sec 3 the part of section 2 is loaded into xp and
            // evaluated before copying.
            xp.Init();
            xp.BookPrefix = editBoxNameCopy.Text;
            xo.LoadPartWord(Sec - 1, xp);
            int ne = xp.Evaluate();
            if (xe.Prompt) { MessageBox.Show("Evaluated:" + ne.ToString()); }
            try
            {
                xe.CopyParsFrom(xp);
            }
            catch { MessageBox.Show("Copy Parameters failed."); }
        }

        /// <summary>
        /// Prints xp instead of xe into ResultTable, choosing the layout by xp.Trans just as Print
        /// Table does for xe.
        /// </summary>
        private void buttonPrintC_Click(object sender, RibbonControlEventArgs e)
        {
            xp.Evaluate();
            if (ResultTable == null)
            {
                MessageBox.Show("result Table missing:");
                return;
            }
            if (xp.Trans) { 
            xo.PrintParsWordTrans(ResultTable, xp); }
            else
                xo.PrintParsWord(ResultTable, xp);
        }

        /// <summary>
        /// The Copy box names the copy source that CopyPars reads, and, as BookName, the bookmark
        /// that the exports write to and that Load/Save Parts use.
        /// </summary>
        private void editBoxNameCopy_TextChanged(object sender, RibbonControlEventArgs e)
        {
            BookName = editBoxNameCopy.Text;
        }

        /// <summary>
        /// Attaches to running Word, PowerPoint and Excel instances through Marshal.GetActiveObject
        /// and shows the names of their active document, presentation and workbook. The lookup
        /// throws when an application is not running, and the PowerPoint and Excel lookups each
        /// catch that case.
        /// </summary>
        private void button1_Click(object sender, RibbonControlEventArgs e)
        {
            MessageBox.Show("Start");
            var wordApp = (Microsoft.Office.Interop.Word.Application)Marshal.GetActiveObject("word.Application");
            MessageBox.Show(wordApp.ActiveDocument.Name);

            try
            {
                var Ppt = (Microsoft.Office.Interop.PowerPoint.Application)Marshal.GetActiveObject("PowerPoint.Application");
                MessageBox.Show(Ppt.ActivePresentation.Name);
            }
            catch
            {
                MessageBox.Show("ne ide PPT");
            }
            try
            {
                var app = ((Microsoft.Office.Interop.Excel.Application)Marshal.GetActiveObject("Excel.Application"));
                app.Visible = true;
                MessageBox.Show(app.ActiveWorkbook.Name);
            }
            catch
            {
                MessageBox.Show("ne ide Excel");
            }
        }

        /// <summary>
        /// Runs the same three checks with each application in its own try, so a missing one only
        /// shows a message and the rest still run.
        /// </summary>
        private void button2_Click(object sender, RibbonControlEventArgs e)
        {
            MessageBox.Show("Test PPTX, XLSX, DOCX");
            try
            {
                MessageBox.Show("Running PowerPoint");
                var Pptx = (Microsoft.Office.Interop.PowerPoint.Application)Marshal.GetActiveObject("PowerPoint.Application");
                MessageBox.Show(Pptx.ActivePresentation.Name);
            }
            catch
            {
                MessageBox.Show("ne ide PowerPoint");
            }

            Excel.Application app = null;
            try
            {
                MessageBox.Show("Running Excel");
                app = ((Excel.Application)Marshal.GetActiveObject("Excel.Application"));
                MessageBox.Show(app.ActiveWorkbook.Name);
            }
            catch
            {
                MessageBox.Show("ne ide Excel");
            }

            try
            {
                MessageBox.Show("Running Word");
                var wordApp = (Microsoft.Office.Interop.Word.Application)Marshal.GetActiveObject("Word.Application");
                MessageBox.Show(wordApp.ActiveDocument.Name);
            }
            catch
            {
                MessageBox.Show("ne ide Word");
            }
            MessageBox.Show("OK sve");
        }

        /// <summary>
        /// Finds the sketch shape whose name equals the box text, loads its name, alt text and
        /// z-order position into the edit boxes, and makes it ResultShape.
        /// </summary>
        private void comboBoxShapeName_TextChanged(object sender, RibbonControlEventArgs e)
        {

            try
            {
                string text = comboBoxShapeName.Text;
                MessageBox.Show("sn:" + text);
                foreach (dynamic sym in ResultSketch.Shapes)
                {
                    // The as-cast gives null for an item that is not an Office Core shape, and
                    // reading Name then throws into the catch.
                    Microsoft.Office.Core.Shape sh = sym as Microsoft.Office.Core.Shape;
                    if (sh.Name == text)
                    {
                        editBoxShapeName.Text = sh.Name;
                        editBoxAltText.Text = sh.AlternativeText;
                        editBoxZOrder.Text = sh.ZOrderPosition.ToString(); ;
                        ResultShape = sh;
                        sh.Select();
                    }
                }
            }
            catch
            {
                MessageBox.Show("Shape rename aborted");
            }
        }

        private void editBoxAltText_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                ResultShape.AlternativeText = editBoxAltText.Text;
            }
            catch
            {
                if (xe.Prompt)
                    MessageBox.Show("Shape AltText aborted");
            }
        }

        /// <summary>
        /// Renames ResultShape on every text change; before a shape has been chosen, ResultShape is
        /// null and the catch shows its message.
        /// </summary>
        private void editBoxShapeName_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                ResultShape.Name = editBoxShapeName.Text;
            }
            catch
            {
                MessageBox.Show("Shape rename aborted");
            }
        }

        /// <summary>
        /// This is the handler attached to the AltText box; it copies the box text into
        /// ResultShape's alternative text.
        /// </summary>
        private void editBoxAltText_TextChanged_1(object sender, RibbonControlEventArgs e)
        {
            try
            {
                ResultShape.AlternativeText = editBoxAltText.Text;
            }
            catch
            {
                MessageBox.Show("Shape AltText aborted");
            }
        }

        private void button1_Click_1(object sender, RibbonControlEventArgs e)
        {

        }

        private void button3_Click(object sender, RibbonControlEventArgs e)
        { }

        /// <summary>
        /// Reads from ResultCanvas into xe through xo, then evaluates.
        /// </summary>
        private void buttonReadChart_Click(object sender, RibbonControlEventArgs e)
        {
            xo.ShapeReadWordCanvas(xe, ResultCanvas);
            xe.Evaluate();
        }

        /// <summary>
        /// Reads from the sketch chart into xe through xo, then evaluates.
        /// </summary>
        private void buttonReadSketch_Click(object sender, RibbonControlEventArgs e)
        {
            xo.ShapeReadWordSketch(xe, ResultSketch);
            xe.Evaluate();
        }

        /// <summary>
        /// Finds the shape again by the Shape box name rather than by ResultShape, refreshes the
        /// name and alt text boxes, and then moves the shape toward the entered position.
        /// </summary>
        private void editBoxZOrder_TextChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string text = comboBoxShapeName.Text;
                MessageBox.Show("sn:" + text);
                foreach (dynamic sym in ResultSketch.Shapes)
                {
                    Microsoft.Office.Core.Shape sh = sym as Microsoft.Office.Core.Shape;
                    if (sh.Name == text)
                    {
                        editBoxShapeName.Text = sh.Name;
                        editBoxAltText.Text = sh.AlternativeText;

                        ResultShape = sh;
                        sh.Select();
                        // An entry that does not parse gives k 0, so the shape is sent backward
                        // until it stops moving. For example, position 2 with entry 4 is brought
                        // forward twice, reaching 3 and then 4.
                        int k = 1, p = 0;
                        Int32.TryParse(editBoxZOrder.Text, out k);
                        // The shape is moved one step at a time until its z-order position equals
                        // the entered number, or until a step no longer moves it (front or back).
                        while (sh.ZOrderPosition < k && sh.ZOrderPosition != p)
                        {
                            p = sh.ZOrderPosition;
                            sh.ZOrder(MsoZOrderCmd.msoBringForward);
                        }
                        p = 0;
                        while (sh.ZOrderPosition > k && sh.ZOrderPosition != p)
                        {
                            p = sh.ZOrderPosition;
                            sh.ZOrder(MsoZOrderCmd.msoSendBackward);
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("Shape move aborted");
            }
        }
    }
}
