/*
 * Stores an expression's settings and XML as a custom XML part in a Word document, an Excel
 * workbook or a PowerPoint presentation, and prints its parameters into a Word or Excel table.
 * Each save method writes the expression's names and ranges as attributes on its parameter element
 * and keeps the serialized XML in x.strXML. It then replaces the custom XML part whose ID is
 * recorded in a custom document property, and stores the new part's ID back under the same key, so
 * the key keeps pointing at the current part. The key comes from a section number, bookmark
 * prefix, sheet name or slide name. The print methods walk parameters 1..NPar through
 * GetParameterByPID, which sets x.currPar, and write one numbered row for each parameter that is
 * both printable and assigned.
 */
using System.Windows.Forms;

using System.Xml;

using Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Excel = Microsoft.Office.Interop.Excel;

namespace SellaRix
{
    public partial class OMathOffice
    {
        /// <summary>
        /// Works on x.aDoc, returns the new part ID, and leaves saving the document to the caller.
        /// Example key: with an empty BookPrefix and Sec 3 the key is "CustomPartID_Sec3"; with
        /// BookPrefix "Eq1" it is "CustomPartID_Eq1".
        /// </summary>
        public string SavePartWord(int Sec, OMathExp x)
        {
            x.SetCRC();
            Microsoft.Office.Core.DocumentProperties propStore;
            Microsoft.Office.Core.CustomXMLPart xPart;
            string xID = "";
            string oldID = "";
            string partKey;
            if (x.BookPrefix == "")
                partKey = "CustomPartID_Sec" + Sec.ToString();
            else
                partKey = "CustomPartID_" + x.BookPrefix ;

            // The cast requires xmlPar to be an element, otherwise InvalidCastException is thrown.
            // SetAttribute overwrites an existing attribute of the same name, so repeated saves do
            // not duplicate attributes. Numbers are written with the current culture's ToString.
            XmlElement xe = (XmlElement)x.xmlPar;

            xe.SetAttribute("ArgName", x.ArgName);
            xe.SetAttribute("xName", x.xName);
            xe.SetAttribute("ConstName", x.ConstName);
            xe.SetAttribute("X1", x.X1.ToString());
            xe.SetAttribute("X2", x.X2.ToString());
            xe.SetAttribute("Nx", x.Nx.ToString());
            xe.SetAttribute("yName", x.yName);
            xe.SetAttribute("Y1", x.Y1.ToString());
            xe.SetAttribute("Y2", x.Y2.ToString());
            xe.SetAttribute("Ny", x.Ny.ToString());

            // xID briefly holds the XML text here and is later reused for the part ID.
            xID = x.xmlDoc.InnerXml;
            x.strXML = xID;
            propStore = (DocumentProperties)x.aDoc.CustomDocumentProperties;

            // If no property matches, oldID stays empty, and because Office part IDs are GUID
            // strings no part is deleted below.
            foreach (Microsoft.Office.Core.DocumentProperty prop in propStore)
            {
                if (prop.Name == partKey)
                {
                    oldID = prop.Value.ToString();
                    prop.Delete();
                    if (x.Prompt)
                        MessageBox.Show( partKey+": "+ oldID);
                }
            }
            // Deletes the part the old property pointed to, so repeated saves under one key do not
            // pile up parts.
            foreach (Microsoft.Office.Core.CustomXMLPart xp in x.aDoc.CustomXMLParts)
            {
                if (xp.Id == oldID)
                {
                    if( x.Prompt)
                        MessageBox.Show("Old Deleted ID:"+oldID);
                    xp.Delete();
                }
            }
            // Office generates a fresh ID for the new part. If Add throws on malformed XML, the
            // exception propagates after the old property and part are already gone.
            xPart = x.aDoc.CustomXMLParts.Add(x.xmlDoc.InnerXml);
            if(x.Prompt)
                MessageBox.Show("New Added ID:" + xPart.Id);
            // LinkToContent is false, so the property holds the ID string itself rather than a
            // link.
            propStore.Add(partKey, false,
                    Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString,
                    xPart.Id);

            xID = xPart.Id.ToString();

            return xID;
        }

        /// <summary>
        /// Same steps as SavePartWord, but on the document that owns bookmark b instead of x.aDoc.
        /// A failed property add is reported in a message box instead of thrown, and the document
        /// is saved at the end.
        /// </summary>
        public string SavePartWordb(int Sec, Word.Bookmark b, OMathExp x)
        {
            // Parent is late-bound and is expected to be the Word document holding the bookmark.
            Word.Document aDoc = b.Parent;
            x.SetCRC();
            Microsoft.Office.Core.DocumentProperties propStore;
            Microsoft.Office.Core.CustomXMLPart xPart;
            string xID = "";
            string oldID = "";
            string partKey;
            if (x.BookPrefix == "")
                partKey = "CustomPartID_Sec" + Sec.ToString();
            else
                partKey = "CustomPartID_" + x.BookPrefix;

            XmlElement xe = (XmlElement)x.xmlPar;

            xe.SetAttribute("ArgName", x.ArgName);
            xe.SetAttribute("xName", x.xName);
            xe.SetAttribute("ConstName", x.ConstName);
            xe.SetAttribute("X1", x.X1.ToString());
            xe.SetAttribute("X2", x.X2.ToString());
            xe.SetAttribute("Nx", x.Nx.ToString());
            xe.SetAttribute("yName", x.yName);
            xe.SetAttribute("Y1", x.Y1.ToString());
            xe.SetAttribute("Y2", x.Y2.ToString());
            xe.SetAttribute("Ny", x.Ny.ToString());

            xID = x.xmlDoc.InnerXml;
            x.strXML = xID;
            propStore = (DocumentProperties)aDoc.CustomDocumentProperties;

            foreach (Microsoft.Office.Core.DocumentProperty prop in propStore)
            {
                if (prop.Name == partKey)
                {
                    oldID = prop.Value.ToString();
                    prop.Delete();
                    if(x.Prompt)
                        MessageBox.Show(partKey+": "+ oldID);
                }
            }
            foreach (Microsoft.Office.Core.CustomXMLPart xp in aDoc.CustomXMLParts)
            {
                if (xp.Id == oldID)
                {
                    if(x.Prompt)
                        MessageBox.Show("Old Deleted ID:"+oldID);
                    xp.Delete();
                }
            }
            xPart = aDoc.CustomXMLParts.Add(x.xmlDoc.InnerXml);
            
            // oldID is reused to hold the new part ID, which is also the return value.
            oldID = xPart.Id.ToString();
            if (x.Prompt)
                MessageBox.Show("New to Add ID:" + oldID);
            try 
            {
                propStore.Add(partKey, false,
                    Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString,oldID);
            }
            catch
            {
                MessageBox.Show("Failed to Add ID:" + oldID);
            }
                      
            // Save runs even when the property add failed, so the new part is persisted with no
            // key pointing at it.
            aDoc.Save();
            return oldID;
            
        }

       /// <summary>
       /// Keys by worksheet name, for example sheet "Data" gives "CustomPartID_Data", and falls
       /// back to Sec only when reading Name throws. The new ID and key are also written into cells
       /// A1 and A2 of the sheet. The workbook is not saved here.
       /// </summary>
       public string SavePartExcel(int Sec, Excel.Worksheet w, OMathExp x)
        {
            Excel.Workbook aDoc = w.Parent;
            x.SetCRC();
            Microsoft.Office.Core.DocumentProperties propStore;
            Microsoft.Office.Core.CustomXMLPart xPart;
            string xID = "";
            string oldID = "";
            string partKey;
            
            try
            {
                partKey = "CustomPartID_" + w.Name;
            }
            catch
            {
                partKey = "CustomPartID_Sec" + Sec.ToString() ;
            }
            if (x.Prompt)
                MessageBox.Show("To save Property: " + partKey);
            XmlElement xe = (XmlElement)(x.xmlPar);
                
            xe.SetAttribute("ArgName", x.ArgName);
            xe.SetAttribute("xName", x.xName);
            xe.SetAttribute("ConstName", x.ConstName); 
            xe.SetAttribute("X1", x.X1.ToString());
            xe.SetAttribute("X2", x.X2.ToString());
            xe.SetAttribute("Nx", x.Nx.ToString());
            xe.SetAttribute("yName", x.yName);
            xe.SetAttribute("Y1", x.Y1.ToString());
            xe.SetAttribute("Y2", x.Y2.ToString());
            xe.SetAttribute("Ny", x.Ny.ToString());

            xID = x.xmlDoc.InnerXml;
            x.strXML = xID;
            // Any failure while looking up or deleting the old entry is swallowed, with a message
            // only when Prompt is set. The new part is still added, so the old part may stay in
            // the workbook next to it.
            try
            {
                propStore = (DocumentProperties)aDoc.CustomDocumentProperties;

                foreach (Microsoft.Office.Core.DocumentProperty prop in propStore)
                {
                    if (prop.Name == partKey)
                    {
                        oldID = prop.Value.ToString();
                        if (x.Prompt)
                            MessageBox.Show(partKey + " deleted: " + oldID);
                        prop.Delete();
                    }
                }
                foreach (Microsoft.Office.Core.CustomXMLPart xp in aDoc.CustomXMLParts)
                {
                    if (xp.Id == oldID)
                    {
                        if(x.Prompt)
                            MessageBox.Show("Old Custom Part deleted ID=" + oldID);
                        xp.Delete();
                    }
                }
            }
            catch
            {
                if(x.Prompt)
                MessageBox.Show("... krepao " + partKey + oldID);
            }
            xPart = aDoc.CustomXMLParts.Add(x.xmlDoc.InnerXml);
            oldID = xPart.Id.ToString();
            // Cells[row, column] is 1-based, so these are A1 and A2, overwriting whatever the
            // sheet holds there.
            w.Cells[1, 1] = oldID;
            w.Cells[2, 1] = partKey;
            if(x.Prompt)
                MessageBox.Show(aDoc.Name+ " Custom Part Added ID=" + xPart.Id);
            
            // On failure the note goes to cell A3 rather than a dialog, so it is recorded even
            // when Prompt is off.
            try
            {
                if(x.Prompt)
                MessageBox.Show("try to add: " + partKey);
                ((DocumentProperties)aDoc.CustomDocumentProperties).Add(partKey, false,
                        Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString,
                        xPart.Id.ToString());
            }
            catch
            {
                w.Cells[3, 1] = "Add key to Custm XML failed: " + partKey;
            }

            return oldID;
            
        }

        /// <summary>
        /// Same flow as SavePartExcel but keyed by slide name, for example "CustomPartID_Slide2".
        /// Nothing is written onto the slide, a failed property add is always shown in a message
        /// box, and the presentation is not saved.
        /// </summary>
        public string SavePartPPT(int Sec, PowerPoint.Slide a, OMathExp x)
        {
            PowerPoint.Presentation aDoc = a.Parent;
            x.SetCRC();
            Microsoft.Office.Core.DocumentProperties propStore;
            Microsoft.Office.Core.CustomXMLPart xPart;
            string xID = "";
            string oldID = "";
            string partKey;

            try
            {
                partKey = "CustomPartID_" + a.Name;
            }
            catch
            {
                partKey = "CustomPartID_Sec" + Sec.ToString() ;
            }
            if (x.Prompt)
                MessageBox.Show("To save Property: " + partKey ); 
            XmlElement xe = (XmlElement)x.xmlPar;

            xe.SetAttribute("ArgName", x.ArgName);
            xe.SetAttribute("xName", x.xName);
            xe.SetAttribute("ConstName", x.ConstName); 
            xe.SetAttribute("X1", x.X1.ToString());
            xe.SetAttribute("X2", x.X2.ToString());
            xe.SetAttribute("Nx", x.Nx.ToString());
            xe.SetAttribute("yName", x.yName);
            xe.SetAttribute("Y1", x.Y1.ToString());
            xe.SetAttribute("Y2", x.Y2.ToString());
            xe.SetAttribute("Ny", x.Ny.ToString());

            xID = x.xmlDoc.InnerXml;
            x.strXML = xID;
            try
            {
                propStore = (DocumentProperties)aDoc.CustomDocumentProperties;

                foreach (Microsoft.Office.Core.DocumentProperty prop in propStore)
                {
                    if (prop.Name == partKey)
                    {
                        oldID = prop.Value.ToString();
                        if (x.Prompt)
                            MessageBox.Show(partKey + " deleted: " + oldID);
                        prop.Delete();
                    }
                }
                foreach (Microsoft.Office.Core.CustomXMLPart xp in aDoc.CustomXMLParts)
                {
                    if (xp.Id == oldID)
                    {
                        if(x.Prompt)
                            MessageBox.Show("Old Custom Part deleted ID=" + oldID);
                        xp.Delete();
                    }
                }
            }
            catch
            {
                if(x.Prompt)
                MessageBox.Show("... krepao " + partKey + oldID);
            }
            xPart = aDoc.CustomXMLParts.Add(x.xmlDoc.InnerXml);
            oldID = xPart.Id.ToString();
            try
            {
                if(x.Prompt)
                MessageBox.Show("try to add: " + partKey);
                
                ((DocumentProperties)aDoc.CustomDocumentProperties).Add(partKey, false,
                        Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString,
                        xPart.Id.ToString());
            }
            catch
            {
                MessageBox.Show("Add key to Custm XML failed: " + partKey);
            }

            return oldID;
        }

        /// <summary>
        /// Returns n, which is one more than the number of rows written: with 4 parameters of which
        /// 2 are printable and assigned, it returns 3. Data starts at body row 2, labelled "1.", so
        /// body row 1 is left as it was.
        /// </summary>
        public int PrintParsExcel(Microsoft.Office.Interop.Excel.ListObject t, OMathExp x)
        {
            int n = 1;
            // nCol ends up as the last table column, which receives the values.
            int nCol = 3;
            string w = "?";
            Microsoft.Office.Interop.Excel.Worksheet wSheet;
            Microsoft.Office.Interop.Excel.Shape h1;
            Microsoft.Office.Interop.Excel.Range rCell;
            Microsoft.Office.Interop.Word.Range wRng = null;
            
            try
            {
                // The Word document is needed only to build names up as equations (SubPrefix).
                if (x.SubPrefix)
                    wRng = x.aDoc.Paragraphs.First.Range;
                wSheet = t.Parent;
                // A column is always added first. A 2-column table becomes 3, a 1-column table
                // becomes 2 and then 3 through the check below, and a 3-column table gets its
                // values in the new 4th column.
                t.ListColumns.Add();
                nCol = t.ListColumns.Count;

                if (t.ListColumns.Count < 3)
                {
                    t.ListColumns.Add();
                    nCol = t.ListColumns.Count;
                }

                for (var i = 0; i < x.NPar; i++)
                {
                    // PIDs are 1-based, hence i + 1. The call is what sets x.currPar, which the
                    // following checks read.
                    w = x.GetParameterByPID(i + 1);
                    if (x.currPar.Prn)
                    {
                        if (x.currPar.Assign)
                        {
                            n++;

                            // One added row is enough per parameter, because n grows by exactly
                            // one each time.
                            if (t.ListRows.Count < n)
                                t.ListRows.Add();
                            t.DataBodyRange.Cells[n, 1] = (n - 1).ToString() + ".";
                            t.DataBodyRange.Cells[n, 2] = x.currPar.Name;
                            if (x.Bookmarks)
                                t.DataBodyRange.Cells[n, 3] = x.currPar.BookName;
                            else
                                t.DataBodyRange.Cells[n, 3] = "";
                            // Places a text box over the cleared name cell. The name is built up
                            // as an equation in the first paragraph of x.aDoc, overwriting that
                            // paragraph's text, then copied through the clipboard into the text
                            // box. x.aDoc must therefore be open, and the clipboard content is
                            // replaced.
                            if (x.SubPrefix)
                            {
                                rCell = t.DataBodyRange.Cells[n, 2];
                                rCell.Clear();
                                h1 = wSheet.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, rCell.Left, rCell.Top, rCell.Width, rCell.Height);
                                h1.Name = x.currPar.Name;
                                h1.TextFrame2.TextRange.Text = x.currPar.Name;
                                wRng.Text = h1.TextFrame2.TextRange.Text;
                                wRng.Select();
                                // wRng is reassigned to the range returned by OMaths.Add, and
                                // later parameters start from this range.
                                wRng = wRng.OMaths.Add(wRng);
                                Microsoft.Office.Interop.Word.OMath wOM = wRng.OMaths[1];
                                wOM.BuildUp();
                                wOM.Range.Copy();
                                h1.TextFrame2.TextRange.Paste();
                            }
                            // The raw value is written so that Excel applies its own cell format,
                            // unlike the Word table, which formats it as text.
                            t.DataBodyRange.Cells[n, nCol] = x.currPar.Val;
                        }
                    }
                }
            }
            catch
            {
               // Any error stops the whole loop; the rows already written stay and n counts them.
               MessageBox.Show("table aborted");
            }
            return n;
        }

        /// <summary>
        /// Same row layout as PrintParsExcel in a Word table. The name is turned into an equation
        /// in place without the clipboard, column 3 depends on x.BookmarkName rather than
        /// x.Bookmarks, and the value is written as formatted text.
        /// </summary>
        public int PrintParsWord(Word.Table t, OMathExp x)
        {
            int n = 1;
            int nCol = 3;
            string w = "?";

            try
            {
                // Column handling matches the Excel version: one column is always added, and a
                // second one if the table still has fewer than three.
                t.Columns.Add();

                
                nCol = t.Columns.Count;
                if (t.Columns.Count < 3)
                {
                    t.Columns.Add();
                    nCol = t.Columns.Count;
                }


                Microsoft.Office.Interop.Word.Range h1;

                for (int i = 0; i < x.NPar; i++)
                {
                    w = x.GetParameterByPID(i + 1);
                    if (x.currPar.Prn)
                    {
                        if (x.currPar.Assign)
                        {
                            n++;
                            // Shows progress in Word's status bar; the row number includes the
                            // first row.
                            t.Application.StatusBar = "printing row: " + n.ToString();
                            if (t.Rows.Count < n)
                                t.Rows.Add();
                            t.Cell(n, 1).Range.Text = (n - 1).ToString() + ".";
                            t.Cell(n, 2).Range.Text = x.currPar.Name;
                            if(x.SubPrefix)
                            {
                                // Selecting the cell and adding an OMath over its range turns the
                                // name just written into an equation, and BuildUp converts its
                                // linear text into professional form.
                                h1 = t.Cell(n, 2).Range;
                                h1.Select();
                                h1 = h1.OMaths.Add(h1);
                                Microsoft.Office.Interop.Word.OMath sm = h1.OMaths[1];
                                sm.BuildUp();
                            }
                            
                            if(x.BookmarkName)
                                t.Cell(n, 3).Range.Text = x.currPar.BookName;
                            else
                                t.Cell(n, 3).Range.Text = "";
                            // Format is passed to ToString, so for example a format of "F2" would
                            // print 3.14159 as "3.14" in the current culture.
                            t.Cell(n, nCol).Range.Text = x.currPar.Val.ToString(x.currPar.Format);
                        }
                    }
                }
            }
            catch
            {
                // As in the Excel version, an error stops the loop and the returned n counts only
                // the rows written before it.
                System.Windows.Forms.MessageBox.Show("table aborted");
            }

            return n;
        }
    }
}
