/*
 * Copies content from a Word document into an Excel workbook or a PowerPoint presentation that is
 * already open, working through Office interop and the system clipboard. Each export method
 * attaches to the running application and works only when the active workbook or presentation name
 * contains a marker word. It then pastes the equations of the given Word range into a target shape
 * named AdoMathEq, pastes the chart, sketch and table, and rebuilds the canvas items with their
 * positions and connectors. Every transfer is a Word copy followed by a paste in the target
 * application, so each paste must run before the next copy replaces the clipboard. Errors are
 * mostly caught step by step and reported in message boxes or the Word status bar, and the Prompt
 * flag and CDelay on the passed export object decide whether the code pauses with a message box or
 * by sleeping.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using System;

namespace SellaRix
{
    public partial class OMathOffice
    {

        //=====================================
        // Excel

        public Worksheet ExportExcel(OMathExp x, Microsoft.Office.Interop.Word.Range wr,
                                                 int Sec,
                                                 Microsoft.Office.Interop.Word.Shape shCanvas,
                                                 Microsoft.Office.Interop.Word.Chart chWord,
                                                 string ChartName,
                                                 string BookName,
                                                 Microsoft.Office.Interop.Word.Table tWord,
                                                 Microsoft.Office.Interop.Word.Chart chSketch)
                {
            // Len holds the line count of the equation shape's text and picks the line that each
            // pasted equation replaces.
            int Len;
            // i holds the number of equations in the Word range and appears only in status bar
            // text.
            int i = wr.OMaths.Count;
            // The Word application is cached on the export object, because the status bar updates
            // and the clipboard copies below go through it.
            x.oWord = x.aDoc.Application;
            // If SavePartExcel throws, deb keeps this text, so the failure message then reads
            // "unassigned XML Parts failed."
            string deb = "unassigned";
            // Stays null unless a sheet is found, and is reset to null if the inner block fails,
            // so a null return means nothing was exported.
            Worksheet aWS = null;
            Workbook aWB;

            // Cleared first so that, if Excel is not running, the export object does not keep a
            // reference from an earlier call.
            x.oExcel = null;
            try
            {
                // GetActiveObject attaches to a running Excel instance and throws if there is
                // none, which lands in the outer catch that reports "Excel Application not
                // running".
                x.oExcel = (Microsoft.Office.Interop.Excel.Application)System.Runtime.InteropServices.Marshal.GetActiveObject("Excel.Application");
                // ActiveWorkbook is null when no workbook is open, so Activate then throws and
                // ends the export through the outer catch.
                aWB = x.oExcel.ActiveWorkbook;
                aWB.Activate();
                // This message box is shown whatever the Prompt setting is.
                System.Windows.Forms.MessageBox.Show("Active:" + aWB.Name);
                // The active workbook is read again after the message box, so the workbook that is
                // active once the box is dismissed is the one that gets used.
                aWB = x.oExcel.ActiveWorkbook;
                aWB.Activate();
                try
                {
                    // Only a workbook whose name contains "ExcelWork" is written to, and any other
                    // workbook gets a message and a null return.
                    if (aWB.Name.Contains("ExcelWork"))
                    {
                        // The target is whichever sheet is active in that workbook, not a sheet
                        // looked up by name.
                        aWS = aWB.ActiveSheet;
                        aWS.Activate();
                        ((_Worksheet)aWS).Select();
                        // Writes into cell A4 (row 4, column 1) and overwrites whatever that cell
                        // holds.
                        aWS.Cells[4, 1] = "Hallo BookPrefix: " + x.BookPrefix;
                        try
                        {
                            // Renaming throws if another sheet already has this name or if the
                            // name is not valid for a sheet, and the export then goes on under the
                            // old name.
                            aWS.Name = BookName;
                        }
                        catch
                        {
                            if (x.Prompt) System.Windows.Forms.MessageBox.Show(BookName + " exist or failed.");
                        }
                        try
                        {
                            // The sheet index and the sheet are passed on, and the workbook is
                            // saved only if SavePartExcel returns without throwing.
                            deb = SavePartExcel(aWS.Index, aWS, x);
                            aWB.Save();
                        }
                        catch
                        {
                            if (x.Prompt) System.Windows.Forms.MessageBox.Show(deb + " XML Parts failed.");
                        }

                        if (x.Prompt) System.Windows.Forms.MessageBox.Show("Searching AdoMathEq TextBox .... n = " + aWS.Shapes.Count);
                        int j = 0;
                        // Every shape on the sheet is visited, and each shape named AdoMathEq gets
                        // the full set of equations, so two such shapes would each get a copy.
                        foreach (Microsoft.Office.Interop.Excel.Shape aShape in aWS.Shapes)
                        {
                            if (aShape.Name == "AdoMathEq")
                            {
                                // A start marker is appended first and an end marker after the
                                // last equation, so the pasted block sits between "Export-Eqs" and
                                // "Finis-Eqs".
                                aShape.TextFrame2.TextRange[-1, -1].InsertAfter("Export-Eqs");
                                i = wr.OMaths.Count;
                                foreach (Microsoft.Office.Interop.Word.OMath aMath in wr.OMaths)
                                {
                                    // The equation goes onto the clipboard here and stays there
                                    // while the placeholder text is inserted, because text edits
                                    // do not touch the clipboard.
                                    aMath.Range.Copy(); 

                                    aShape.TextFrame2.TextRange.InsertAfter(System.Environment.NewLine);
                                    // The placeholder word gives the new last line some text, so
                                    // the paste below has a line to replace.
                                    aShape.TextFrame2.TextRange[-1, -1].InsertAfter("dummy");
                                    // The count read here decides which line is pasted over, so
                                    // each new equation lands on the line that was just added and
                                    // not over earlier equations.
                                    Len = aShape.TextFrame2.TextRange.Lines[-1, -1].Count; 
                                    x.aDoc.Application.StatusBar = "Excel adding ... " + Len + " of " + i;
                                    // Lines[Len, 1] selects the single line at position Len, and
                                    // Paste replaces its placeholder text with the copied
                                    // equation.
                                    Microsoft.Office.Core.TextRange2 p = aShape.TextFrame2.TextRange.Lines[Len, 1];
                                    p.Paste();
                                }
                                aShape.TextFrame2.TextRange.InsertAfter(System.Environment.NewLine);
                                aShape.TextFrame2.TextRange[-1, -1].InsertAfter("Finis-Eqs");

                            }
                            // j counts every shape inspected, not only the equation shapes, and is
                            // shown in the status bar as a progress counter.
                            j++;
                            x.aDoc.Application.StatusBar = "Inspect Shape: " + aShape.Name + " seq:" + j;
                        }


                        if (x.Prompt) System.Windows.Forms.MessageBox.Show("Inspecting Canvas .......");
                        // A missing canvas is reported only when Prompt is set, and the export
                        // continues with the chart.
                        if (shCanvas == null)
                        {
                            if (x.Prompt) System.Windows.Forms.MessageBox.Show("AdoMath Canvas missing..");
                        }
                        else
                        {
                            if (x.Prompt) System.Windows.Forms.MessageBox.Show("Canvas Items Count: " + shCanvas.CanvasItems.Count);
                            // First pass: each canvas item is copied from Word and pasted onto the
                            // sheet, one item at a time through the clipboard.
                            foreach (Microsoft.Office.Interop.Word.Shape aItem in shCanvas.CanvasItems)
                            {
                                try
                                {
                                    x.oWord.StatusBar = "Copy: " + aItem.Name + " Left: " + aItem.Left + " - Top: " + aItem.Top;
                                    // CC_Word selects the item in Word and copies it, so any
                                    // selection the user had in Word is replaced.
                                    CC_Word(aItem, x);
                                    // The pause between copy and paste is either a message box in
                                    // Prompt mode or a sleep of CDelay milliseconds otherwise.
                                    if (x.Prompt)
                                    {
                                        System.Windows.Forms.MessageBox.Show("Copy try: " + aItem.Name);
                                    }
                                    else
                                    {
                                        System.Threading.Thread.Sleep(x.CDelay);
                                    }
                                    // CP_Excel selects the sheet before pasting, so the item lands
                                    // on this sheet even if another sheet became active.
                                    CP_Excel(aWS);
                                    if (x.Prompt)
                                    {
                                        System.Windows.Forms.MessageBox.Show("Paste try: " + aItem.Name);
                                    }
                                    else
                                    {
                                        System.Threading.Thread.Sleep(x.CDelay);
                                    }
                                    x.oWord.StatusBar = "Paste: " + aItem.Name + " Left: " + aItem.Left + " - Top: " + aItem.Top;
                                }
                                catch
                                {
                                    // A failed item is reported and skipped, so later passes that
                                    // look it up by name also fail for it and show their own
                                    // messages.
                                    System.Windows.Forms.MessageBox.Show("Copy failed: " + aItem.Name);
                                }
                            }
                            // Second pass runs only after all items are pasted, because it finds
                            // each pasted shape on the sheet by the name of its Word item.
                            foreach (Microsoft.Office.Interop.Word.Shape aItem in shCanvas.CanvasItems)
                            {
                                try
                                {
                                    x.oWord.StatusBar = "Apply: " + aItem.Name + " Left: " + aItem.Left + " - Top: " + aItem.Top;
                                    // The lookup throws if the pasted shape did not keep the Word
                                    // item's name, and that is reported as "Apply failed".
                                    Microsoft.Office.Interop.Excel.Shape aSh = aWS.Shapes.Item(aItem.Name);
                                    // Word positions are scaled by 20 before being set on the
                                    // sheet, so an item at Top 3.5 and Left 12 in Word is placed
                                    // at Top 70 and Left 240.
                                    aSh.Top = aItem.Top * 20.0f;
                                    aSh.Left = aItem.Left * 20.0f;
                                }
                                catch
                                {
                                    System.Windows.Forms.MessageBox.Show("Apply failed: " + aItem.Name);
                                }
                            }
                            // Third pass rebuilds connectors, and it needs both end shapes to
                            // exist on the sheet, which only holds after the first pass has pasted
                            // them.
                            foreach (Microsoft.Office.Interop.Word.Shape aItem in shCanvas.CanvasItems)
                            {
                                // for Connections
                                int conn = 1;
                                // Only items that are connectors are handled here, and all other
                                // items are skipped.
                                if (aItem.Connector == MsoTriState.msoTrue)
                                {
                                    try
                                    {
                                        x.oWord.StatusBar = "reconnecting: " + aItem.Name + " / " + conn;
                                        // The ends are taken from the names of the Word shapes the
                                        // connector joins, and those same names are then looked up
                                        // on the sheet.
                                        string bBegCell = aItem.ConnectorFormat.BeginConnectedShape.Name; // for some unknown reason the indices do not transfer
                                        string bEndCell = aItem.ConnectorFormat.EndConnectedShape.Name;   // for some unknown reason the indices do not transfer
                                        x.oWord.StatusBar = aItem.Name + " Connector: " + bBegCell + " to:" + bEndCell;
                                        Microsoft.Office.Interop.Excel.Shape bBegSh = aWS.Shapes.Item(bBegCell);
                                        Microsoft.Office.Interop.Excel.Shape bEndSh = aWS.Shapes.Item(bEndCell);
                                        Microsoft.Office.Interop.Excel.Shape bShape = aWS.Shapes.Item(aItem.Name);
                                        // Both ends are attached at connection site 2 of their
                                        // shapes, whichever site they used in Word.
                                        bShape.ConnectorFormat.BeginConnect(bBegSh, 2);
                                        bShape.ConnectorFormat.EndConnect(bEndSh, 2);
                                        conn++;
                                    }
                                    catch
                                    {
                                        System.Windows.Forms.MessageBox.Show("connecting failed: " + aItem.Name);
                                    }
                                }
                            }
                        }

                        if (x.Prompt) System.Windows.Forms.MessageBox.Show("Inspecting Chart .......");
                        // Unlike the canvas case, a missing chart is reported even when Prompt is
                        // off.
                        if (chWord == null)
                        {
                            System.Windows.Forms.MessageBox.Show("AdoMath Chart missing...");
                        }
                        else
                        {
                            // Selecting A1 first makes A1 the paste position, because
                            // Worksheet.Paste with no destination pastes at the current selection.
                            x.aDoc.Application.StatusBar = "Copy Chart: " + ChartName;
                            ((_Worksheet)aWS).Range["A1"].Select();
                            // The chart is selected in Word and the Word selection is copied,
                            // which puts the chart on the clipboard for the paste below.
                            chWord.Select();
                            x.oWord.Selection.Copy();
                            if (x.Prompt)
                            {
                                System.Windows.Forms.MessageBox.Show("Paste Chart: " + ChartName);
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(x.CDelay);
                            }
                            ((_Worksheet)aWS).Paste();
                            x.aDoc.Application.StatusBar = "Copy Chart Finished: " + ChartName;
                        }

                        if (x.Prompt) System.Windows.Forms.MessageBox.Show("Inspecting Sketch .......");
                        // The sketch goes through the same A1 select, Word copy, pause and paste
                        // steps as the chart.
                        if (chSketch == null)
                        {
                            System.Windows.Forms.MessageBox.Show("AdoMath Chart missing...");
                        }
                        else
                        {
                            // The status text uses ChartName here as well, because the sketch has
                            // no name of its own among the parameters.
                            x.aDoc.Application.StatusBar = "Copy Sketch: " + ChartName;
                            ((_Worksheet)aWS).Range["A1"].Select();
                            chSketch.Select();
                            x.oWord.Selection.Copy();
                            if (x.Prompt)
                            {
                                System.Windows.Forms.MessageBox.Show("Paste Skatch: " + ChartName);
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(x.CDelay);
                            }
                            ((_Worksheet)aWS).Paste();
                            x.aDoc.Application.StatusBar = "Copy Sketch Finished: " + ChartName;
                        }

                        // Export Word-Table as List-Object
                        if (x.Prompt) System.Windows.Forms.MessageBox.Show("Inspecting Table .......");
                        // The Word table is rebuilt cell by cell as an Excel list object, not
                        // pasted through the clipboard.
                        if (tWord == null)
                        {
                            System.Windows.Forms.MessageBox.Show("AdoMath Table missing ...");
                        }
                        else
                        {
                            try
                            {
                                x.aDoc.Application.StatusBar = "Copy table: " + ChartName;
                                ((_Worksheet)aWS).Range["A1"].Select();
                                int lo_Rows = tWord.Rows.Count;
                                int lo_Cols = tWord.Columns.Count;
                                // The row and column count is always shown in a message box,
                                // whatever the Prompt setting is.
                                System.Windows.Forms.MessageBox.Show("List object Rows = " + lo_Rows + " Cols = " + lo_Cols);
                                ((_Worksheet)aWS).Range["R2"].Select();
                                // No source range is passed, so Excel builds the list around the
                                // selected cell R2, and the loops below grow it to the table's
                                // size.
                                ListObject aList = aWS.ListObjects.Add(XlListObjectSourceType.xlSrcRange, Type.Missing, Type.Missing, XlYesNoGuess.xlGuess, Type.Missing);
                                // The list name is "Table" followed by BookName, so a second
                                // export with the same BookName clashes with the existing name,
                                // and the catch below reports it.
                                aList.Name = "Table" + BookName;
                                aList.ShowHeaders = false;
                                for (int rows = 1; rows <= lo_Rows; rows++)
                                {
                                    // The list is grown one row and one column at a time before
                                    // each write, so DataBodyRange always covers the cell being
                                    // set; a 3 by 2 table grows the list to 3 rows and 2 columns.
                                    if (aList.ListRows.Count < rows) aList.ListRows.Add(Type.Missing);
                                    x.oWord.StatusBar = "Adding table row: " + rows;
                                    for (int cols = 1; cols <= lo_Cols; cols++)
                                    {
                                        if (aList.ListColumns.Count < cols) aList.ListColumns.Add(Type.Missing);
                                        // Word cell text ends with the two character end-of-cell
                                        // marker, and that marker is cut off before the value is
                                        // written.
                                        string cell = tWord.Cell(rows, cols).Range.Text;
                                        try
                                        {
                                            // Text shorter than two characters makes Substring
                                            // throw, and the catch then writes the text as it is.
                                            aList.DataBodyRange.Cells[rows, cols] = cell.Substring(0, cell.Length - 2);
                                        }
                                        catch
                                        {
                                            aList.DataBodyRange.Cells[rows, cols] = cell;
                                        }
                                    }
                                }
                                x.aDoc.Application.StatusBar = "Copy List Finished: " + aList.Name;
                            }
                            catch
                            {
                                // Any failure, including a name clash or a failing Add, stops the
                                // whole table copy, and the sheet is still returned.
                                System.Windows.Forms.MessageBox.Show("Copy Table aboted.");
                            }
                        }
                    }
                    else
                    {
                        // The method returns null from here because aWS was never assigned.
                        System.Windows.Forms.MessageBox.Show("no AdoMath prepared - ExcelWork document open");
                    }
                }
                catch
                {
                    // Any uncaught failure inside the workbook block comes here and clears the
                    // result, even if parts were already copied.
                    System.Windows.Forms.MessageBox.Show("no Workbook actve");
                    aWS = null;
                }

            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Excel Application not running");
            }
            return aWS;
        }
        //=====================================
        // PowerPoint

        public Slide ExportPowerPoint(OMathExp x, Microsoft.Office.Interop.Word.Range wr,
                                                  int Sec,
                                                  Microsoft.Office.Interop.Word.Shape shCanvas,
                                                  Microsoft.Office.Interop.Word.Chart chWord,
                                                  string ChartName,
                                                  string BookName,
                                                  Microsoft.Office.Interop.Word.Table tWord,
                                                  Microsoft.Office.Interop.Word.Chart chSketch)
        {
            // Len counts paragraphs in the equation shape, starting at 1 for its heading line.
            int Len;
            int i = wr.OMaths.Count;

            // Stays null when PowerPoint is not running, no matching presentation is active, or a
            // step outside the local catches throws.
            Slide aSlide = null;
            try
            {
                // GetActiveObject throws when no PowerPoint instance is running, and that leads to
                // the "PowerPoint not running" message.
                x.oPowerPoint = (Microsoft.Office.Interop.PowerPoint.Application)System.Runtime.InteropServices.Marshal.GetActiveObject("PowerPoint.Application");
                x.oWord = x.aDoc.Application;
                Presentation aPresent;
                aPresent = x.oPowerPoint.ActivePresentation;
                // Only a presentation whose name contains "PowerPointWork" is written to.
                if (aPresent.Name.Contains("PowerPointWork"))
                {
                    // The Sec argument is replaced by the index of the slide selected in the
                    // active window, so the slide the user is on is the one exported to.
                    Sec = aPresent.Application.ActiveWindow.Selection.SlideRange.SlideIndex;
                    aSlide = aPresent.Slides[Sec];

                    // An empty BookName names the slide from its index, so slide 3 becomes
                    // "Sec_3".
                    if (BookName == "") aSlide.Name = "Sec_" + Sec; else aSlide.Name = BookName;
                    // The return value of SavePartPPT is not used, and an exception from it is not
                    // caught locally, so it aborts the export through the outer catch.
                    string deb = SavePartPPT(aSlide.SlideIndex, aSlide, x);

                    x.oWord.Application.StatusBar = "Copy OMath objects: " + i;
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape aSh in aSlide.Shapes)
                    {
                        // The title shape shows the slide name, so it matches the name set just
                        // above.
                        if (aSh.Name == "AdoMathTitle") aSh.TextFrame.TextRange.Text = aSlide.Name;
                        if (aSh.Name == "AdoMathEq")
                        {
                            // Setting the text replaces all earlier content, so each export
                            // rewrites the equation list from scratch.
                            aSh.TextFrame.TextRange.Text = "OMathEquations";
                            i = wr.OMaths.Count;
                            Len = 1;
                            foreach (Microsoft.Office.Interop.Word.OMath aMath in wr.OMaths)
                            {
                                aMath.Range.Copy();
                                // A newline and the placeholder "end" are added for each equation,
                                // which makes the new placeholder paragraph number Len after the
                                // increment.
                                aSh.TextFrame.TextRange.InsertAfter(System.Environment.NewLine);
                                aSh.TextFrame.TextRange.InsertAfter("end");
                                Len++;
                                // Paragraphs(Len, -1) picks the paragraph just added; for the
                                // third equation Len is 4, after the heading and three
                                // placeholders, and the paste replaces that placeholder.
                                Microsoft.Office.Interop.PowerPoint.TextRange aRng = aSh.TextFrame.TextRange.Paragraphs(Len, -1);
                                aRng.Paste();
                                x.oWord.Application.StatusBar = "add Eq: " + Len + " of " + i;
                            }
                        }
                        x.oWord.Application.StatusBar = "Processing: " + aSh.Name;
                    }
                    // the Table
                    if (tWord == null)
                    {
                        System.Windows.Forms.MessageBox.Show("AdoMath Table missing.");
                    }
                    else
                    {
                        // The table is copied through the Word selection, not rebuilt cell by cell
                        // as in the Excel export.
                        tWord.Select();
                        x.oWord.Selection.Copy();
                        aSlide.Shapes.Paste();
                        // The pasted shape is taken to be the last one in the slide's Shapes
                        // collection.
                        Microsoft.Office.Interop.PowerPoint.Shape pSh = aSlide.Shapes[aSlide.Shapes.Count];
                        // The name and column widths are set only if the pasted shape really holds
                        // a table.
                        if (pSh.HasTable == MsoTriState.msoTrue)
                        {
                            pSh.Name = "Table" + BookName;
                            Microsoft.Office.Interop.PowerPoint.Table pTable = pSh.Table;
                            for (int cols = 1; cols <= pSh.Table.Columns.Count; cols++)
                            {
                                x.oWord.StatusBar = "Sizing Col:" + cols;
                                // Every column is set to 50 points wide, whatever its width was in
                                // Word.
                                pSh.Table.Columns[cols].Width = 50.0f;
                            }
                        }
                    }
                    // the Chart
                    if (chWord == null)
                    {
                        System.Windows.Forms.MessageBox.Show("AdoMath Chart missing..");
                    }
                    else
                    {
                        // The chart is pasted with no position given, so PowerPoint decides where
                        // it goes on the slide.
                        chWord.Select();
                        x.oWord.Selection.Copy();
                        if (x.Prompt)
                        {
                            System.Windows.Forms.MessageBox.Show("Paste Chart: " + ChartName);
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(x.CDelay);
                        }
                        aSlide.Shapes.Paste();
                    }
                    // the Sketch
                    if (chSketch == null)
                    {
                        System.Windows.Forms.MessageBox.Show("AdoMath Chart missing..");
                    }
                    else
                    {
                        // The sketch goes through the same copy, pause and paste steps as the
                        // chart.
                        chSketch.Select();
                        x.oWord.Selection.Copy();
                        if (x.Prompt)
                        {
                            System.Windows.Forms.MessageBox.Show("Paste Skatch: " + ChartName);
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(x.CDelay);
                        }
                        aSlide.Shapes.Paste();
                    }
                    // the Canvas
                    if (shCanvas == null)
                    {
                        System.Windows.Forms.MessageBox.Show("AdoMath Canvas missing..");
                    }
                    else
                    {
                        // This count message is shown whatever the Prompt setting is, unlike in
                        // the Excel export.
                        System.Windows.Forms.MessageBox.Show("Canvas Items Count: " + shCanvas.CanvasItems.Count);
                        // Same three passes as for Excel: paste every item, then place each one by
                        // name, then reconnect connectors once all end shapes exist.
                        foreach (Microsoft.Office.Interop.Word.Shape aItem in shCanvas.CanvasItems)
                        {
                            try
                            {
                                x.oWord.StatusBar = "Copy: " + aItem.Name + " Left: " + aItem.Left + " - Top: " + aItem.Top;
                                CC_Word(aItem, x);
                                if (x.Prompt)
                                {
                                    System.Windows.Forms.MessageBox.Show("Copy try: " + aItem.Name);
                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(x.CDelay);
                                }
                                // CP_PowerPoint selects the target slide and pastes into its
                                // Shapes collection.
                                CP_PowerPoint(aSlide);
                                if (x.Prompt)
                                {
                                    System.Windows.Forms.MessageBox.Show("Paste try: " + aItem.Name);
                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(x.CDelay);
                                }
                                x.oWord.StatusBar = "Paste: " + aItem.Name + " Left: " + aItem.Left + " - Top: " + aItem.Top;
                            }
                            catch
                            {
                                System.Windows.Forms.MessageBox.Show("Copy failed: " + aItem.Name);
                            }
                        }
                        foreach (Microsoft.Office.Interop.Word.Shape aItem in shCanvas.CanvasItems)
                        {
                            try
                            {
                                x.oWord.StatusBar = "Apply: " + aItem.Name + " Left: " + aItem.Left + " - Top: " + aItem.Top;
                                // Shapes[name] throws if the pasted shape did not keep the Word
                                // item's name, and that is reported as "Apply failed".
                                Microsoft.Office.Interop.PowerPoint.Shape aSh = aSlide.Shapes[aItem.Name];
                                // Positions are scaled by 20 as in the Excel export, so Word Top 2
                                // becomes slide Top 40.
                                aSh.Top = aItem.Top * 20.0f;
                                aSh.Left = aItem.Left * 20.0f;
                            }
                            catch
                            {
                                System.Windows.Forms.MessageBox.Show("Apply failed: " + aItem.Name);
                            }
                        }
                        foreach (Microsoft.Office.Interop.Word.Shape aItem in shCanvas.CanvasItems)
                        {
                            // for Connections
                            int conn = 1;
                            if (aItem.Connector == MsoTriState.msoTrue)
                            {
                                try
                                {
                                    x.oWord.StatusBar = "reconnecting: " + aItem.Name + " / " + conn;
                                    // Both end shapes are found by their Word names on the slide,
                                    // so a connector whose end item failed to paste lands in the
                                    // catch.
                                    string bBegCell = aItem.ConnectorFormat.BeginConnectedShape.Name; // for some unknown reason the indices do not transfer
                                    string bEndCell = aItem.ConnectorFormat.EndConnectedShape.Name;   // for some unknown reason the indices do not transfer
                                    x.oWord.StatusBar = aItem.Name + " Connector: " + bBegCell + " to:" + bEndCell;
                                    Microsoft.Office.Interop.PowerPoint.Shape bBegSh = aSlide.Shapes[bBegCell];
                                    Microsoft.Office.Interop.PowerPoint.Shape bEndSh = aSlide.Shapes[bEndCell];
                                    Microsoft.Office.Interop.PowerPoint.Shape bShape = aSlide.Shapes[aItem.Name];
                                    // Both ends are attached at connection site 2 of their shapes.
                                    bShape.ConnectorFormat.BeginConnect(bBegSh, 2);
                                    bShape.ConnectorFormat.EndConnect(bEndSh, 2);
                                    conn++;
                                }
                                catch
                                {
                                    System.Windows.Forms.MessageBox.Show("Connecting failed: " + aItem.Name);
                                }
                            }

                        }
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("AdoMath PowerPointWork not running");
                }

            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("PowerPoint not running");
            }
            // The slide is returned even if some steps were only reported as failed in message
            // boxes.
            return aSlide;
        }
        //----------------
        // Simple Copy paste via clipboard
        private void CC_Word(Microsoft.Office.Interop.Word.Shape sh, OMathExp x)
        {
            // Type.Missing stands in for the optional argument of Word's Shape.Select, which is
            // passed by reference and so needs a variable.
            object fD = Type.Missing;
            sh.Select(ref fD);
            // The copy goes through the Word selection, so the clipboard holds whatever Select
            // left selected.
            x.oWord.Selection.Copy();

        }
        /// <summary>
        /// The sheet is selected before pasting because Worksheet.Paste with no destination pastes
        /// at the current selection of the sheet.
        /// </summary>
        private void CP_Excel(Worksheet w)
        {
            ((_Worksheet)w).Select();
            ((_Worksheet)w).Paste();
        }
        private void CP_PowerPoint(Slide s)
        {
            // The slide is selected first, and the paste then adds the clipboard content as new
            // shapes on that slide.
            s.Select();
            s.Shapes.Paste();
        }

        //=====================================
        private string Convert_Degree(double Deg)
        {
            // The value is rounded to whole seconds, then split toward zero, so 12.2 gives
            // 12° 12' 0" and not 12° 11' 59". 12.5 gives 12° 30' 0", and -12.5 gives
            // -12° -30' 0", with the sign on every part.
            long secs = (long)Math.Round(Deg * 3600.0);
            // With 12.5125 degrees, secs is 45045, which gives 45045 / 3600 = 12 degrees, 45045 /
            // 60 % 60 = 30 minutes and 45045 % 60 = 45 seconds.
            long intDeg = secs / 3600;
            long minDeg = secs / 60 % 60;
            // Math.Round uses its default midpoint rule, so a value exactly halfway between two
            // seconds rounds to the even second.
            long secDeg = secs % 60;


            // The parts are joined with degree, minute and second marks, so the example above
            // returns 12° 30' 45".
            return intDeg.ToString() + "° " + minDeg.ToString() + "' " + secDeg.ToString() + "\"";
        }
    }
}
