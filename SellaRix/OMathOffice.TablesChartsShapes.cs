/*
 * Writes the parameters of an OMathExp into PowerPoint, Word and Excel tables, sweeps them into
 * chart series or an Excel value grid, and hands the shapes of slides, sheets, canvases and charts
 * to ShapeApply, ShapeApply20 or ShapeRead. Every parameter lookup (GetParameterByPID,
 * GetParameterByIndex, GetParameterByName) loads x.currPar, so each value is read straight after
 * its lookup and before the next one. The table writers keep only parameters flagged Prn and
 * Assign and give each one a row or a column. The chart methods set the argument parameter to a
 * run of values from X1 to X2, call Evaluate at each point, read results back through currPar, and
 * finally restore the argument and evaluate once more.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Word = Microsoft.Office.Interop.Word;
using Core = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Excel = Microsoft.Office.Interop.Excel;

namespace SellaRix
{
    public partial class OMathOffice
    {
        #region PrnPar-OMathPars-Table
        /// <summary>
        /// Writes one row per printed, assigned parameter: row number, name, bookmark name and
        /// formatted value. Row 1 is left as the header, so k starts at 1 and is raised before each
        /// write. The return value is the last row written, or 1 when nothing qualified.
        /// </summary>
        public int PrintParsPPT(PowerPoint.Table t, OMathExp x)
        {
            int k = 1;
            int icol = 3;
            string xnam = "?";
            try
            {
                // A column is appended and the value goes into the last one. For example, 2
                // columns become 3 and icol = 3; 1 column becomes 2 and then 3 through the second
                // Add; 4 columns become 5 and icol = 5.
                t.Columns.Add();
                icol = t.Columns.Count;
                if (t.Columns.Count < 3)
                {
                    t.Columns.Add();
                    icol = t.Columns.Count;
                }
                for (int i = 0; i < x.NPar; ++i)
                {
                    // PIDs are 1-based, so index i maps to PID i + 1.
                    xnam = x.GetParameterByPID(i + 1); // loads x.currPar
                    if (x.currPar.Prn)
                    {
                        if (x.currPar.Assign)
                        {
                            k++;
                            // Existing rows are reused. A row is appended only when the table has
                            // fewer rows than the one about to be written.
                            if (t.Rows.Count < k) t.Rows.Add();
                            t.Cell(k, 1).Shape.TextFrame.TextRange.Text = (k - 1).ToString() + ".";
                            t.Cell(k, 2).Shape.TextFrame.TextRange.Text = x.currPar.Name;
                            // Without x.Bookmarks the third cell is blanked, so text left there
                            // from an earlier run is removed.
                            if (x.Bookmarks)
                                t.Cell(k, 3).Shape.TextFrame.TextRange.Text = x.currPar.BookName;
                            else
                                t.Cell(k, 3).Shape.TextFrame.TextRange.Text = "";
                            if (x.SubPrefix)
                                t.Cell(k, 2).Shape.TextFrame.TextRange.Text = x.currPar.Name;
                            else
                                t.Cell(k, 2).Shape.TextFrame.TextRange.Text = x.currPar.Name;
                            // The value is formatted with the parameter's own Format string.
                            // Columns 4 up to icol - 1 are left untouched when the table started
                            // with more than 2 columns.
                            t.Cell(k, icol).Shape.TextFrame.TextRange.Text = x.currPar.Val.ToString(x.currPar.Format);
                        }
                    }
                }
            }
            catch
            {
                // Any COM failure ends the writing. k still counts the rows written before the
                // failure and is returned.
                MessageBox.Show("table aborted");
            }
            return k;
        }

        // transposed table
        public int PrintParsWordTrans(Word.Table t, OMathExp x)
        {
            // Transposed layout: row 1 holds names, row 2 holds bookmark names, and the last row
            // holds values, one parameter per column from column 3 on.
            int k = 2; // line 2 first col
            int icol = 2; // first free cell right to C1
            string xnam = "?";
            try
            {
                // One row is always appended for the values, and at least 2 rows are ensured. k is
                // then the new last row; for example, a 2-row table becomes 3 rows and k = 3.
                t.Rows.Add();
                if (t.Rows.Count < 2) t.Rows.Add();
                k = t.Rows.Count;
                for (int i = 0; i < x.NPar; ++i)
                {
                    xnam = x.GetParameterByPID(i + 1); // loads x.currPar
                    if (x.currPar.Prn)
                    {
                        if (x.currPar.Assign)
                        {
                            // icol starts at 2, so the first printed parameter lands in column 3.
                            icol++;
                            // Word's status bar shows which column is being written while the
                            // table grows.
                            t.Application.StatusBar = "printing col: " + icol.ToString();
                            if (t.Columns.Count < icol) t.Columns.Add();
                            // Column 1 of the value row gets the same text (k - 1) for every
                            // parameter, for example "2." when k = 3.
                            t.Cell(k, 1).Range.Text = (k - 1).ToString() + ".";        // no of par
                            t.Cell(1, icol).Range.Text = x.currPar.Name;  // Reihe 1 Name
                            // With SubPrefix the name cell becomes an Office Math zone. BuildUp
                            // turns the linear text of the name into built-up (professional) form.
                            // Select makes the cell's range active first.
                            if (x.SubPrefix)
                            {
                                Word.Range wRng = t.Cell(1, icol).Range;
                                wRng.Select();                             // activate
                                wRng = wRng.OMaths.Add(wRng);
                                Word.OMath omx = wRng.OMaths[1];
                                omx.BuildUp();
                            }
                            // This writer checks x.BookmarkName, while the PowerPoint and Excel
                            // writers check x.Bookmarks. Row 2 receives the bookmark name.
                            if (x.BookmarkName)
                                t.Cell(2, icol).Range.Text = x.currPar.BookName; // Reihe 1 Bookmark
                            // The value is written as formatted text into the value row k, which
                            // stays fixed for the whole loop.
                            t.Cell(k, icol).Range.Text = x.currPar.Val.ToString(x.currPar.Format);
                            // cell (line, icol) line is const
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("table aborted");
            }
            // Returns the index of the value row, or 2 if adding rows failed.
            return k;
        }

        // transposed table
        public int PrintParsPPTTrans(PowerPoint.Table t, OMathExp x)
        {
            // Same transposed layout as PrintParsWordTrans, written to PowerPoint cell shapes.
            int k = 2; // line 2 first col
            int icol = 2; // first free cell right to C1
            string xnam = "?";
            try
            {
                // Appends one row and ensures at least 2; k becomes the last row. For example, 1
                // row grows to 2 and k = 2.
                t.Rows.Add();
                if (t.Rows.Count < 2) t.Rows.Add();
                k = t.Rows.Count;
                for (int i = 0; i < x.NPar; ++i)
                {
                    xnam = x.GetParameterByPID(i + 1); // loads x.currPar
                    if (x.currPar.Prn)
                    {
                        if (x.currPar.Assign)
                        {
                            icol++;
                            if (t.Columns.Count < icol) t.Columns.Add();
                            // Cell (k, 2) is rewritten for every parameter, so after the loop it
                            // holds the name of the last printed parameter.
                            t.Cell(k, 2).Shape.TextFrame.TextRange.Text = x.currPar.Name; // Symbol-Name
                            // The number in column 1 here is k - 2, where the Word version writes
                            // k - 1.
                            t.Cell(k, 1).Shape.TextFrame.TextRange.Text = (k - 2).ToString() + ".";
                            t.Cell(1, icol).Shape.TextFrame.TextRange.Text = x.currPar.Name;
                            if (x.Bookmarks)
                                t.Cell(2, icol).Shape.TextFrame.TextRange.Text = x.currPar.BookName;
                            // Formatted value into the value row, in the parameter's column.
                            t.Cell(k, icol).Shape.TextFrame.TextRange.Text = x.currPar.Val.ToString(x.currPar.Format);
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("table aborted");
            }
            return k;
        }

        // transposed table
        public int PrintParsExcelTrans(Excel.ListObject t, OMathExp x)
        {
            // Cells are addressed relative to DataBodyRange, so row 1 is the first data row below
            // the table header, not the sheet row.
            int k = 2; // line 2 first col
            int icol = 2; // first free cell right to C1
            string xnam = "?";
            try
            {
                // Appends a list row and ensures at least 2 data rows. k = ListRows.Count is the
                // row that receives the values.
                t.ListRows.Add(); // 1st row exists, so we add 2nd & 3rd
                if (t.ListRows.Count < 2) t.ListRows.Add();
                k = t.ListRows.Count;
                for (int i = 0; i < x.NPar; ++i)
                {
                    xnam = x.GetParameterByPID(i + 1); // loads x.currPar
                    if (x.currPar.Prn)
                    {
                        if (x.currPar.Assign)
                        {
                            icol++;
                            t.Application.StatusBar = "printing col: " + icol.ToString();
                            // Column 1 of the value row is written once before and once after a
                            // column is added. Both writes put the same number there.
                            t.DataBodyRange.Cells[k, 1] = (k - 1).ToString() + ".";
                            // ListColumns grow one at a time, so icol never gets more than one
                            // column ahead of the table.
                            if (t.ListColumns.Count < icol) t.ListColumns.Add();
                            t.DataBodyRange.Cells[k, 1] = (k - 1).ToString() + ".";   // no of par
                            t.DataBodyRange.Cells[1, icol] = x.currPar.Name;  // Reihe 1 Name
                            if (x.SubPrefix)
                            {
                                // An Excel cell cannot hold a Word equation: as in PrintParsExcel the
                                // name cell is cleared and covered by a text box, and the name is
                                // built up in the first paragraph of x.aDoc and pasted into it.
                                Word.Range wRng = x.aDoc.Paragraphs.First.Range;
                                Excel.Range rCell = t.DataBodyRange.Cells[1, icol];
                                rCell.Clear();
                                // The text box takes the cell's Left, Top, Width and Height, so it
                                // lies exactly over the cleared name cell. It is named after the
                                // parameter.
                                Excel.Shape h1 = ((Excel.Worksheet)t.Parent).Shapes.AddTextbox(Core.MsoTextOrientation.msoTextOrientationHorizontal, rCell.Left, rCell.Top, rCell.Width, rCell.Height);
                                h1.Name = x.currPar.Name;
                                // This overwrites the text of the first paragraph of x.aDoc, so
                                // that document is changed by every SubPrefix parameter.
                                wRng.Text = x.currPar.Name;
                                wRng.Select();                             // activate
                                wRng = wRng.OMaths.Add(wRng);
                                Word.OMath omx = wRng.OMaths[1];
                                omx.BuildUp();
                                // The built-up equation goes through the clipboard. Whatever the
                                // clipboard held before is replaced.
                                omx.Range.Copy();
                                h1.TextFrame2.TextRange.Paste();
                            }
                            if (x.Bookmarks)
                                t.DataBodyRange.Cells[2, icol] = x.currPar.BookName; // Reihe 1 Bookmark
                            // The raw double is stored instead of a formatted string, so Excel
                            // keeps it as a number and applies its own cell format.
                            t.DataBodyRange.Cells[k, icol] = x.currPar.Val;
                            // cell (line, icol) line is const
                        }
                    }
                }
            }
            catch
            {
                // A failure anywhere, including inside the Word equation steps, stops the loop.
                // Columns written so far stay in the table.
                MessageBox.Show("table aborted");
            }
            return k;
        }
        #endregion

        #region ChartParsWord
        /// <summary>
        /// Adds one Word chart series per parameter with the Graph flag. Each series plots the
        /// value of that parameter against its Aux parameter (or xName) while ArgName runs through
        /// Nx points. It returns x.NPar, the parameter count reloaded by GetParameters.
        /// </summary>
        public int ChartParsWord(Word.Chart ch, bool Log, bool Cumulative, OMathExp x)
        {
            string svar = x.xName; // auto try
            Word.SeriesCollection sc = ch.SeriesCollection();
            // Both branches end with a title present, so the assignment that follows always finds
            // a ChartTitle to write.
            if (ch.HasTitle)
                ch.ChartTitle.Text = "AdoMath:";
            else
                ch.HasTitle = true;
            ch.ChartTitle.Text = "Word - AdoMath: arg(" + x.ArgName + ")";
            string cnam = "";
            string svarname;
            // This initial svarname is replaced for every series at the svarname assignment inside
            // the loop.
            if (x.ArgName == x.xName)
                svarname = "";
            else
                svarname = "(" + x.xName + ")";
            double[] ax, ay;
            List<double> lx = new List<double>();
            List<double> ly = new List<double>();
            // Without Cumulative all existing series are deleted. Deleting from the last index
            // keeps the index valid as Count shrinks.
            if (Cumulative)
                MessageBox.Show("Old Series keeped:");
            else
                while (sc.Count > 0) sc[sc.Count].Delete();
            int w; int p = 0;
            double stp;
            // Log uses a constant ratio; linear uses a constant difference. Log example: X1 = 1,
            // X2 = 100, Nx = 3 gives stp = 10 and points 1, 10, 100. Linear example: X1 = 0, X2 =
            // 10, Nx = 6 gives stp = 2. With Nx = 1 only X1 is evaluated, because the step is
            // applied after the value is set. In Log mode, a negative X2/X1 makes Math.Pow return
            // NaN.
            if (Log)
                stp = Math.Pow(x.X2 / x.X1, 1.0 / (x.Nx - 1));
            else
                stp = (x.X2 - x.X1) / (x.Nx - 1);
            // The argument's current value is saved in argz, so the sweep below can be undone by
            // the restore that follows it.
            x.NPar = x.GetParameters();
            x.GetParameterByName(x.ArgName);  // -> currPar
            double argz = x.currPar.Val;
            for (int j = 0; j < x.NPar; ++j)
            {
                // Index-based lookup is 1-based, like the PID lookup in the table writers.
                x.GetParameterByIndex(j + 1);
                string nam = x.currPar.Name;
                // cnam, for example "c=2", only has a value once the loop has reached the
                // ConstName parameter. A cumulative series built before that point gets an empty
                // suffix after "/".
                if (x.currPar.Name == x.ConstName)
                {
                    cnam = x.currPar.Name + "=" + x.currPar.Val.ToString(x.currPar.Format);
                }
                if (x.currPar.Graph) // Auto selection?
                {
                    sc.NewSeries();
                    w = sc.Count;
                    // Aux names the parameter used for the x values of this series. When Aux is
                    // empty, xName is used. A typical series name is "y(t)" or, when Cumulative,
                    // "y(t)/c=2".
                    if (x.currPar.Aux == "") svar = x.xName; else svar = x.currPar.Aux;
                    svarname = "(" + svar + ")";
                    if (Cumulative)
                        sc[w].Name = x.currPar.Name + svarname + "/" + cnam;
                    else
                        sc[w].Name = x.currPar.Name + svarname;
                    sc[w].Format.Line.Weight = x.LineWeight;
                    // x.yName is changed on the expression and stays set to the last graphed
                    // parameter after the method returns.
                    x.yName = x.currPar.Name;
                    double xvar = x.X1;    // set loop var to x1  
                    lx.Clear();
                    ly.Clear();
                    for (int i = 0; i < x.Nx; ++i) // loop
                    {
                        // set xname var
                        x.SetParamValueInit(x.ArgName, xvar.ToString()); // set the loop var = xname
                        // The argument is set before xvar advances, so step i evaluates at X1 +
                        // i·stp (linear) or X1·stp^i (Log).
                        if (Log) xvar *= stp; else xvar += stp; // compute loop var
                        p = x.Evaluate();
                        x.GetParameterByName(svar); // get xvar - z
                        lx.Add(x.currPar.Val);
                        // Both values come from the same Evaluate call. Reading svar first and
                        // then yName leaves currPar on the series parameter after the loop.
                        x.GetParameterByName(x.yName); // get y-yvar - z
                        ly.Add(x.currPar.Val);
                    }
                    ax = lx.ToArray();
                    ay = ly.ToArray();
                    sc[w].XValues = ax;
                    sc[w].Values = ay;
                    // currPar is the series parameter here, so parameters without Prn are drawn on
                    // the secondary axis.
                    if (x.currPar.Prn)
                    {
                    }
                    else
                    {
                        sc[w].AxisGroup = Microsoft.Office.Interop.Word.XlAxisGroup.xlSecondary;
                    }
                }
            }
            // The saved argument is restored and evaluated again, so every parameter shows its
            // pre-sweep value afterwards.
            x.SetParamValueInit(x.ArgName, argz.ToString()); // restore arg
            p = x.Evaluate();
            MessageBox.Show("Adding Series finished.");
            return x.NPar;
        }
        #endregion

        #region ChartParsExcel
        // Arg, Formel ausgeben
        public int ChartParsExcel(Excel.Chart ch, bool Log, bool Cumulative, OMathExp x)
        {
            // The cast to Excel._Chart reaches the SeriesCollection method on the underlying chart
            // interface.
            Excel.SeriesCollection sc = ((Excel._Chart)ch).SeriesCollection();
            // When the chart has no title, this only switches the title on and leaves its text
            // unset.
            if (ch.HasTitle)
                ch.ChartTitle.Text = "Excel - AdoMath: arg(" + x.ArgName + ")";
            else
                ch.HasTitle = true;
            Excel.ChartArea carea = ch.ChartArea; //  exist, no title
            string cnam = "";
            string svarname;
            string svar = x.xName;
            if (x.ArgName == x.xName)
                svarname = "";
            else
                svarname = "(" + x.xName + ")";
            double[] ax, ay;
            List<double> lx = new List<double>();
            List<double> ly = new List<double>();
            if (Cumulative)
                MessageBox.Show("Old Series keeped:");
            else
                while (sc.Count > 0) sc.Item(sc.Count).Delete();
            int w; int p = 0;
            double stp;
            // Step rules are as in ChartParsWord: a constant ratio for Log, a constant difference
            // otherwise, and X1 alone when Nx = 1.
            if (Log)
                stp = Math.Pow(x.X2 / x.X1, 1.0 / (x.Nx - 1));
            else
                stp = (x.X2 - x.X1) / (x.Nx - 1);
            x.NPar = x.GetParameters();
            // look for const set value small
            x.GetParameterByName(x.ArgName);     // set x-Var value Start
            double argz = x.currPar.Val;         // recover x-var Value
            for (int j = 0; j < x.NPar; ++j)
            {
                x.GetParameterByIndex(j + 1);       // get data of variable no. j
                string nam = x.currPar.Name;        // get name of variable no. j
                // As in ChartParsWord, cnam only holds the constant once the loop has reached it
                // in index order.
                if (x.currPar.Name == x.ConstName)    // is this parameter = const?
                    cnam = x.currPar.Name + "=" + x.currPar.Val.ToString(x.currPar.Format); // ok
                if (x.currPar.Graph)                  // User or automata selection?
                {
                    sc.NewSeries();                     // add new series, not necessary for xyfelder
                    w = sc.Count;                       // get chart number w
                    if (x.currPar.Aux == "") svar = x.xName; else svar = x.currPar.Aux;
                    svarname = "(" + svar + ")";
                    if (Cumulative)
                        sc.Item(w).Name = x.currPar.Name + svarname + "/" + cnam;
                    else
                        sc.Item(w).Name = x.currPar.Name + svarname;
                    sc.Item(w).Format.Line.Weight = x.LineWeight;
                    x.yName = x.currPar.Name;
                    double xvar = x.X1;    // set loop var to x1
                    lx.Clear();
                    ly.Clear();
                    // The same sweep as the Word chart: set the argument, advance, evaluate, then
                    // read the x parameter before the y parameter.
                    for (int i = 0; i < x.Nx; ++i) // loop
                    {
                        // set xname var
                        x.SetParamValueInit(x.ArgName, xvar.ToString()); // set the loop var = xname
                        if (Log) xvar *= stp; else xvar += stp; // compute loop var
                        p = x.Evaluate();
                        x.GetParameterByName(svar); // get xvar - z
                        lx.Add(x.currPar.Val);
                        x.GetParameterByName(x.yName); // get y-yvar - z
                        ly.Add(x.currPar.Val);
                    }
                    ax = lx.ToArray();
                    ay = ly.ToArray();
                    sc.Item(w).XValues = ax;
                    sc.Item(w).Values = ay;
                    // Parameters without Prn go to the secondary value axis of the Excel chart.
                    if (x.currPar.Prn)
                    {
                    }
                    else
                    {
                        sc.Item(w).AxisGroup = Microsoft.Office.Interop.Excel.XlAxisGroup.xlSecondary;
                    }
                }
            }
            x.SetParamValueInit(x.ArgName, argz.ToString()); // restore arg
            p = x.Evaluate();
            MessageBox.Show("Adding Series finished.");
            // Assigning ChartType its own value re-applies the current type to the replaced
            // series. Refresh then redraws the chart.
            ch.ChartType = ch.ChartType; // invokes fancy graphics
            ch.Refresh();
            return x.NPar;
        }

        // PowerPointChart
        public int ChartParsPPT(PowerPoint.Chart ch, bool Log, bool Cumulative, OMathExp x)
        {
            // PowerPoint counterpart of ChartParsExcel, with the same title, deletion, step and
            // series rules.
            PowerPoint.SeriesCollection sc = ch.SeriesCollection();
            if (ch.HasTitle)
                ch.ChartTitle.Text = "PPT AdoMath: arg(" + x.ArgName + ")";
            else
                ch.HasTitle = true;
            PowerPoint.ChartArea carea = ch.ChartArea; //  exist, no title
            string cnam = "";
            string svarname;
            string svar = x.xName;
            if (x.ArgName == x.xName)
                svarname = "";
            else
                svarname = "(" + x.xName + ")";
            double[] ax, ay;
            List<double> lx = new List<double>();
            List<double> ly = new List<double>();
            if (Cumulative)
                MessageBox.Show("Old Series keeped:");
            else
                while (sc.Count > 0) sc.Item(sc.Count).Delete();
            int w; int p = 0;
            double stp;
            if (Log)
                stp = Math.Pow(x.X2 / x.X1, 1.0 / (x.Nx - 1));
            else
                stp = (x.X2 - x.X1) / (x.Nx - 1);
            x.NPar = x.GetParameters();
            // look for const set value small
            x.GetParameterByName(x.ArgName);     // set x-Var value Start
            double argz = x.currPar.Val;         // recover x-var Value
            // cnam follows the same index-order rule as in the Word and Excel chart methods.
            for (int j = 0; j < x.NPar; ++j)
            {
                x.GetParameterByIndex(j + 1);       // get data of variable no. j
                string nam = x.currPar.Name;        // get name of variable no. j
                if (x.currPar.Name == x.ConstName)    // is this parameter = const?
                    cnam = x.currPar.Name + "=" + x.currPar.Val.ToString(x.currPar.Format); // ok
                if (x.currPar.Graph)                  // User or automata selection?
                {
                    sc.NewSeries();                     // add new series, not necessary for xyfelder
                    w = sc.Count;                       // get chart number w
                    if (x.currPar.Aux == "") svar = x.xName; else svar = x.currPar.Aux;
                    svarname = "(" + svar + ")";
                    if (Cumulative)
                        sc.Item(w).Name = x.currPar.Name + svarname + "/" + cnam;
                    else
                        sc.Item(w).Name = x.currPar.Name + svarname;
                    sc.Item(w).Format.Line.Weight = x.LineWeight;
                    x.yName = x.currPar.Name;
                    double xvar = x.X1;    // set loop var to x1
                    lx.Clear();
                    ly.Clear();
                    // Nx evaluations per graphed parameter; the total work is Nx times the number
                    // of Graph parameters.
                    for (int i = 0; i < x.Nx; ++i) // loop
                    {
                        // set xname var
                        x.SetParamValueInit(x.ArgName, xvar.ToString()); // set the loop var = xname
                        if (Log) xvar *= stp; else xvar += stp; // compute loop var
                        p = x.Evaluate();
                        x.GetParameterByName(svar); // get xvar - z
                        lx.Add(x.currPar.Val);
                        x.GetParameterByName(x.yName); // get y-yvar - z
                        ly.Add(x.currPar.Val);
                    }
                    ax = lx.ToArray();
                    ay = ly.ToArray();
                    sc.Item(w).XValues = ax;
                    sc.Item(w).Values = ay;
                    if (x.currPar.Prn)
                    {
                    }
                    else
                    {
                        // Parameters without Prn are placed on the secondary axis.
                        sc.Item(w).AxisGroup = Microsoft.Office.Interop.PowerPoint.XlAxisGroup.xlSecondary;
                    }
                }
            }
            // The saved argument is restored and evaluated again, so the deck shows the original
            // state.
            x.SetParamValueInit(x.ArgName, argz.ToString()); // restore arg
            p = x.Evaluate();
            MessageBox.Show("Adding Series finished.");
            return x.NPar;
        }

        // PowerPointChart
        public int ChartSetUpPPT(PowerPoint.Chart ch, OMathExp x)
        {
            PowerPoint.SeriesCollection sc = ch.SeriesCollection();
            if (ch.HasTitle)
                ch.ChartTitle.Text = "PPT AdoMath: arg(" + x.ArgName + ")";
            else
                ch.HasTitle = true;
            PowerPoint.ChartArea carea = ch.ChartArea; //  exist, no title
            x.NPar = x.GetParameters();
            x.GetParameterByName(x.ArgName);     // set x-Var value Start
            return x.NPar;
        }

        // fill Output of Chart
        public int FillChartXY(Excel.Worksheet eSheet, bool Log, bool Cumulative, OMathExp x)
        {
            int w = 0;
            double stp;
            // The x step follows the same rules as the chart methods. The y step is always linear,
            // so Log affects only the x axis.
            if (Log)
                stp = Math.Pow(x.X2 / x.X1, 1.0 / (x.Nx - 1));
            else
                stp = (x.X2 - x.X1) / (x.Nx - 1);       // x->step
            // With Ny = 1 only Y1 is used, because ystp is added after the value is set.
            double ystp = (x.Y2 - x.Y1) / (x.Ny - 1);  // y->step
            if (Cumulative)
            {
                // key the old labels
            }
            else
            {
                try
                {
                    // ClearContents removes values and keeps formatting. If it fails, a message is
                    // shown and filling continues on top of the old cells.
                    eSheet.UsedRange.ClearContents();      // clear Table
                }
                catch
                {
                    MessageBox.Show("User Range cleared.");
                }
            }
            double xval;
            double yvar;
            double[] ax = new double[x.Ny];
            double[] az = new double[x.Nx];
            // One row per x value. Column 0 holds x and columns 1 to Ny hold results, so the block
            // is Nx × (Ny + 1).
            double[,] aE = new double[x.Nx, x.Ny + 1];
            try
            {
                x.NPar = x.GetParameters();    // read current Parameter List
                // set start values
                xval = x.X1;
                for (int i = 0; i < x.Nx; ++i)    // x-loop
                {
                    // Beeps once per x row.
                    Console.Beep();   // just for attention
                    aE[i, 0] = xval;                                            // Matrix-Format
                    // xName is set before xval advances, so row i uses X1 + i·stp, or X1·stp^i in
                    // Log mode.
                    x.SetParamValueInit(x.xName, xval.ToString());
                    if (Log) xval *= stp; else xval += stp;   // end x-Loop
                    yvar = x.Y1;
                    for (int j = 0; j < x.Ny; ++j)             // y-loop
                    {
                        // The y header row is written only during the first x pass: Y1 goes to
                        // cell B1, the next value to C1, and so on.
                        if (i == 0)                               // just once
                        {
                            eSheet.Cells[1, j + 2] = yvar;                     // t2
                        }
                        x.SetParamValueInit(x.yName, yvar.ToString());
                        yvar += ystp;                                   // end y-Loop
                        // Each grid cell costs one Evaluate. For example, Nx = 3 and Ny = 2 give 6
                        // evaluations.
                        w = x.Evaluate();                                         // computation of variables
                        x.GetParameterByName(x.ArgName);                          // lookup of arg-result
                        aE[i, j + 1] = x.currPar.Val;
                    }
                }
                // Nun die z-Werte ausgeben
                try
                {
                    // The whole block is written in one set_Value call rather than cell by cell.
                    // For example, Nx = 3 and Ny = 2 give A2:C4.
                    Excel.Range cstart = eSheet.get_Range("A2", "A2");         // get cell range
                    cstart.get_Resize(x.Nx, x.Ny + 1).set_Value(Type.Missing, aE);

                    MessageBox.Show("Filling Chart Data comleted: ");
                    if (Cumulative)
                    {
                        // key the old labels
                    }
                    else
                    {
                        if (eSheet.ListObjects.Count < 1)
                        {
                            MessageBox.Show("Chart has not ListObjects.");
                        }
                        else
                        {
                            Excel.ListObject lo = eSheet.ListObjects[1];
                            MessageBox.Show("to do Resizing: " + lo.Name);
                            // The first ListObject is resized to cover the header row and the
                            // block, from A1 to row Nx + 1 and column Ny + 1. In the example above
                            // that is A1:C4.
                            lo.Resize(eSheet.Range[eSheet.Cells[1, 1], eSheet.Cells[x.Nx + 1, x.Ny + 1]]);
                        }
                    }

                }
                catch
                {
                    // The inner catch covers only writing and resizing. A failure during
                    // evaluation is caught by the outer catch instead, and nothing is written.
                    MessageBox.Show("Chart Data failed");
                }
            }
            catch
            {
                MessageBox.Show("Chart XY failed");
            }
            // Cell A1 is written even after a failure. xName and yName keep their last grid
            // values, because nothing restores them here.
            eSheet.Cells[1, 1] = "TorvoNix";    // Start
            MessageBox.Show("fill Chart XY finished");
            return x.NPar;
        }

        #endregion

        #region Shapes
        /// <summary>
        /// Every item on the Word drawing canvas goes to ShapeApply20 with 72.
        /// </summary>
        public void ShapeApplyWordCanvas(OMathExp x, Word.Shape s)
        {
            foreach (Word.Shape sti in s.CanvasItems)
            {
                ShapeApply20(x, sti, 72f);
            }
        }

        /// <summary>
        /// Every shape on the sheet goes to ShapeApply with 72.
        /// </summary>
        public void ShapeApplyExcelWorksheet(OMathExp x, Excel.Worksheet s) // used for Labels
        {
            foreach (Excel.Shape sh in s.Shapes)
            {
                ShapeApply(x, sh, 72.0f);
            }
        }

        /// <summary>
        /// Every shape on the slide goes to ShapeApply with 72.
        /// </summary>
        public void ShapeApplyPowerPointSlide(OMathExp x, PowerPoint.Slide s)
        {
            foreach (PowerPoint.Shape sh in s.Shapes)
            {
                ShapeApply(x, sh, 72.0f);
            }
        }

        /// <summary>
        /// Every slide shape is passed to ShapeRead with 72.
        /// </summary>
        public void ShapeReadPowerPointSlide(OMathExp x, PowerPoint.Slide s)
        {
            foreach (PowerPoint.Shape sh in s.Shapes)
            {
                ShapeRead(x, sh, 72.0f);
            }
        }

        /// <summary>
        /// Reads the shapes placed on a PowerPoint chart with the same factor as slides.
        /// </summary>
        public void ShapeReadPowerPointSketch(OMathExp x, PowerPoint.Chart ch)
        {
            foreach (PowerPoint.Shape sc in ch.Shapes)
            {
                ShapeRead(x, sc, 72.0f);
            }
        }

        /// <summary>
        /// Every worksheet shape is passed to ShapeRead with 72.
        /// </summary>
        public void ShapeReadExcelWorksheet(OMathExp x, Excel.Worksheet s)
        {
            foreach (Excel.Shape sh in s.Shapes)
            {
                ShapeRead(x, sh, 72.0f);
            }
        }

        /// <summary>
        /// A message box appears for each chart shape before it is read, so a chart with many
        /// shapes needs one click per shape.
        /// </summary>
        public void ShapeReadExcelSketch(OMathExp x, Excel.Chart ch)
        {
            foreach (Excel.Shape sh in ch.Shapes)
            {
                MessageBox.Show("Read Excel Sketch Chart: " + sh.Name);
                ShapeRead(x, sh, 72.0f);
            }
        }

        public void ShapeReadWordCanvas(OMathExp x, Word.Shape s)
        { 
            // The Word readers pass 3.6 to ShapeRead, where the PowerPoint and Excel readers pass
            // 72.
            float ptin = 3.6F;
            foreach (Word.Shape sca in s.CanvasItems)
            {
                ShapeRead(x, sca, ptin);
            }
        }

        public void ShapeReadWordSketch(OMathExp x, Word.Chart ch)
        {
            float ptin = 3.6F;

            // Only text boxes, auto shapes, freeforms and lines are read; other shape types on the
            // chart are skipped. Any exception stops the loop, and shapes after it are not read.
            try
            {
                foreach (Core.Shape sh in ch.Shapes)
                {
                    // The status bar names each shape and its type, so it shows which shape was
                    // being read when an abort happened.
                    x.aDoc.Application.StatusBar = "Reading: " + sh.Name + ":" + sh.Type.ToString();
                    if (((sh.Type == Core.MsoShapeType.msoTextBox) || (sh.Type == Core.MsoShapeType.msoAutoShape) || (sh.Type == Core.MsoShapeType.msoFreeform)) || (sh.Type == Core.MsoShapeType.msoLine)) 
                    {
                        ShapeRead(x, sh, ptin);
                    }
                }
            }
            catch
            {
                MessageBox.Show("Read aborted");
            }
        }
        #endregion
    }
}
