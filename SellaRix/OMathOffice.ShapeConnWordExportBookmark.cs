/*
 * Positions and reshapes the items of a Word drawing canvas using placement instructions stored in
 * each item's alternative text, and copies a range's equations into a named bookmark of the active
 * document. The two methods share no state. ShapeConnWord reads each item's text in canvas order
 * and moves it relative to another named item on the same canvas. ExportWordBookmark finds or
 * creates the bookmark, copies the formatted range into it, and reports on the canvas and chart
 * through the status bar. It then passes the bookmark to SavePartWordb.
 */
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace SellaRix
{
    public partial class OMathOffice
    {
        /// <summary>
        /// Places every item of the Word canvas by the "NAME=shape" instructions in its alternative
        /// text, then returns x.NPar without changing it.
        /// </summary>
        public int ShapeConnWord(OMathExp x, Microsoft.Office.Interop.Word.Shape c)
        {
            int i;
            string tag, shapeName;
            Microsoft.Office.Interop.Word.Shape p1;
            // Shared by all items in canvas order, so a LAMBDA instruction only affects ONCONN
            // instructions read after it.
            float lambda = 2f;

            // Items are placed one after another in canvas order. An item placed relative to a
            // target reads the target's position at that moment. If the target moves later in the
            // loop, the earlier item does not follow it.
            foreach (Microsoft.Office.Interop.Word.Shape sp in c.CanvasItems)
            {
                // One alternative text can hold several instructions, such as "CENTER=Oval
                // 1|LAMBDA=0.5". Parts without '=' are skipped, and unknown tags fall through to
                // the default case.
                string[] arr1 = sp.AlternativeText.Split('|');
                foreach (string str in arr1)
                {
                    if (str.Contains("="))
                    {
                        // The split is made at the first '=', so everything after it is the target
                        // name and may itself contain '='.
                        i = str.IndexOf("=");
                        tag = str.Substring(0, i);
                        shapeName = str.Substring(i + 1);
                        try
                        {
                            // Each case except LAMBDA looks up its target by name. A missing name
                            // throws, which the catch below turns into a message, and processing
                            // goes on with the next instruction.
                            switch (tag)
                            {
                                case "CENTER":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    // This centres the item horizontally on the target's left edge
                                    // and vertically on the target's middle. For example, target
                                    // Left 100, Top 50, Height 20 and item 40×10 give Left 80 and
                                    // Top 55.
                                    sp.Left = p1.Left - sp.Width / 2;
                                    sp.Top = p1.Top - sp.Height / 2 + p1.Height / 2;
                                    break;
                                case "LAMBDA":
                                    // If parsing fails, TryParse sets lambda to 0. ONCONN then
                                    // places the item at the midpoint of the connector's two
                                    // shapes, as TEXTCONN does.
                                    float.TryParse(shapeName, out lambda);
                                    break;
                                case "ONCONN":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    // The item is placed on the line through the begin and end
                                    // shapes of the connector. Lambda 0 gives the midpoint and 0.5
                                    // gives the end shape. With the default 2, begin 0 and end 10
                                    // give (0·(−3) + 10·5)/2 = 25, beyond the end shape.
                                    sp.Left = (p1.ConnectorFormat.BeginConnectedShape.Left * (1f - 2 * lambda) + p1.ConnectorFormat.EndConnectedShape.Left * (1f + 2 * lambda)) / 2;
                                    sp.Top = (p1.ConnectorFormat.BeginConnectedShape.Top * (1f - 2 * lambda) + p1.ConnectorFormat.EndConnectedShape.Top * (1f + 2 * lambda)) / 2;
                                    break;
                                case "1CONN":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    // This places the item half the begin-to-end distance before
                                    // the begin shape. For example, begin 10 and end 30 give 10 −
                                    // 10 = 0.
                                    sp.Left = p1.ConnectorFormat.BeginConnectedShape.Left - (p1.ConnectorFormat.EndConnectedShape.Left - p1.ConnectorFormat.BeginConnectedShape.Left) / 2;
                                    sp.Top = p1.ConnectorFormat.BeginConnectedShape.Top - (p1.ConnectorFormat.EndConnectedShape.Top - p1.ConnectorFormat.BeginConnectedShape.Top) / 2;
                                    break;
                                case "2CONN":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    // This mirrors 1CONN beyond the end shape. For example, begin
                                    // 10 and end 30 give 30 + 10 = 40.
                                    sp.Left = p1.ConnectorFormat.EndConnectedShape.Left + (p1.ConnectorFormat.EndConnectedShape.Left - p1.ConnectorFormat.BeginConnectedShape.Left) / 2;
                                    sp.Top = p1.ConnectorFormat.EndConnectedShape.Top + (p1.ConnectorFormat.EndConnectedShape.Top - p1.ConnectorFormat.BeginConnectedShape.Top) / 2;
                                    break;
                                case "TEXTCONN":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    sp.Left = (p1.ConnectorFormat.BeginConnectedShape.Left + p1.ConnectorFormat.EndConnectedShape.Left) / 2;
                                    sp.Top = (p1.ConnectorFormat.BeginConnectedShape.Top + p1.ConnectorFormat.EndConnectedShape.Top) / 2;
                                    break;
                                case "UNDER":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    sp.Left = p1.Left;
                                    sp.Top = p1.Top + p1.Height;
                                    break;
                                case "OVER":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    sp.Left = p1.Left;
                                    sp.Top = p1.Top - sp.Height;
                                    break;
                                case "BEFORE":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    sp.Left = p1.Left - sp.Width;
                                    sp.Top = p1.Top;
                                    break;
                                case "AFTER":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    sp.Left = p1.Left + p1.Width;
                                    sp.Top = p1.Top;
                                    break;
                                case "POINT1":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    // This moves node 1 of the item to the midpoint of the
                                    // target's left edge. POINT2 to POINT5 do the same for nodes 2
                                    // to 5.
                                    sp.Nodes.SetPosition(1, p1.Left, p1.Top + p1.Height / 2);
                                    break;
                                case "POINT2":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    sp.Nodes.SetPosition(2, p1.Left, p1.Top + p1.Height / 2);
                                    break;
                                case "POINT3":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    sp.Nodes.SetPosition(3, p1.Left, p1.Top + p1.Height / 2);
                                    break;
                                case "POINT4":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    sp.Nodes.SetPosition(4, p1.Left, p1.Top + p1.Height / 2);
                                    break;
                                case "POINT5":
                                    p1 = c.CanvasItems.Item(shapeName);
                                    sp.Nodes.SetPosition(5, p1.Left, p1.Top + p1.Height / 2);
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch
                        {
                            // Only the failing instruction is lost. The loop continues with the
                            // remaining parts and items.
                            MessageBox.Show("Assign failed:" + sp.Name);
                        }
                    }
                }
            }

            return x.NPar;
        }

        //=====================================
        // Word

        public Bookmark ExportWordBookmark(OMathExp x, Microsoft.Office.Interop.Word.Range wr,
                                                 int Sec,
                                                 Microsoft.Office.Interop.Word.Shape shCanvas,
                                                 Microsoft.Office.Interop.Word.Chart chWord,
                                                 string ChartName,
                                                 string BookName)
        {
            // Copies the equations of the Word range into the bookmark BookName of the active
            // document (added at its end when missing) and saves the expression there under that
            // bookmark. Returns the bookmark, or null if the export failed.
            int i = wr.OMaths.Count;
            // x.oWord is set here before any use below. The active document it provides may differ
            // from the document that owns wr.
            x.oWord = x.aDoc.Application;
            // If SavePartWordb throws, deb is never reassigned, so the message reads "unassigned
            // XML Parts failed.".
            string deb = "unassigned";
            Bookmark aBook = null;
            Document aWD;
            try
            {
                aWD = x.oWord.ActiveDocument;
                aWD.Activate();
                // x.Prompt controls only the diagnostic message boxes. The result and failure
                // messages further down always appear.
                if (x.Prompt) MessageBox.Show("Active:" + aWD.Name);
                if (aWD.Bookmarks.Exists(BookName))
                {
                    aBook = aWD.Bookmarks[BookName];
                }
                else
                {
                    // A missing bookmark is added on a new paragraph appended to the end of the
                    // active document. Bookmarks.Add takes its range as a ref object, which is why
                    // bRange is an object.
                    object bRange = aWD.Paragraphs.Add().Range;
                    aBook = aWD.Bookmarks.Add(BookName, ref bRange);
                }
                // The range is copied only when it is not the bookmark itself, so exporting a
                // bookmark onto its own place keeps its equations.
                x.oWord.StatusBar = "Word adding ... " + i + " equations to " + BookName;
                // Equal text is not enough to skip the copy. A range with the same text in another
                // document is still copied into the bookmark.
                if (aBook.Range.Text != wr.Text || aBook.Parent != wr.Document)
                    aBook.Range.FormattedText = wr.FormattedText;

                if (x.Prompt) MessageBox.Show("Inspecting Canvas .......");
                if (shCanvas == null)
                {
                    if (x.Prompt) MessageBox.Show("AdoMath Canvas missing..");
                }
                else
                {
                    // The canvas stays in its section; its items are listed for the export.
                    foreach (Microsoft.Office.Interop.Word.Shape aItem in shCanvas.CanvasItems)
                        x.oWord.StatusBar = "Canvas: " + aItem.Name + " Left: " + aItem.Left + " - Top: " + aItem.Top;
                }
                if (x.Prompt) MessageBox.Show("Inspecting Chart .......");
                if (chWord == null)
                {
                    if (x.Prompt) MessageBox.Show("AdoMath Chart missing...");
                }
                else
                {
                    // The chart only has its name shown. Nothing is read from chWord here.
                    x.oWord.StatusBar = "Chart: " + ChartName;
                }
                try
                {
                    // The bookmark is returned even when this call fails, because the inner catch
                    // only reports the failure.
                    deb = SavePartWordb(Sec, aBook, x);
                    MessageBox.Show("Exported to Bookmark: " + BookName);
                }
                catch
                {
                    MessageBox.Show(deb + " XML Parts failed.");
                }
            }
            catch
            {
                // Any failure before the inner try, such as no active document or a rejected
                // bookmark name, lands here. The method then returns null.
                MessageBox.Show("Word Bookmark Export failed: " + BookName);
                aBook = null;
            }
            return aBook;
        }
    }
}
