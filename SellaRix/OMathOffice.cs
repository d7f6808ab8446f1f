/*
 * Loads a parameter set for an OMathExp from a custom XML part stored in a Word document, Excel
 * workbook or PowerPoint presentation, and fills a list control with that expression's parameter
 * names. Each loader first scans the custom document properties for one named "CustomPartID_" plus
 * a section, prefix, sheet or slide key; that property's value is the Id of the XML part to read.
 * The matching part is loaded into x.xmlDoc, its Para nodes and Parameters element are kept on x,
 * and the axis names, ranges and counts are parsed from the Parameters attributes. Each loader
 * then calls x.GetCRC, but only the Word loader reports its outcome.
 */
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;

namespace SellaRix {
   public partial class OMathOffice {

      /// <summary>
      /// Refreshes x.NPar, then rebuilds cb so it holds the names of assigned parameters, or of
      /// every parameter when x.Hide is set, in PID order rather than index order. Returns the
      /// parameter count, not the number of names added.
      /// </summary>
      public int DisplaParsList(dynamic cb, OMathExp x)
      {
         x.NPar = x.GetParameters();

         // Indexed by PID, so each PID must lie in 0..99; a PID seen twice keeps the later name,
         // and slot 0 is never listed because the output loop starts at 1.
         string[] astr = new string[100];
         int pid;
         int maxPID = 0;
         cb.Clear();

         for (int i = 0; i < x.NPar; i++)
         {
            // Index is 1-based and the call sets x.currPar, which the following lines read.
            x.GetParameterByIndex(i + 1);
            pid = x.currPar.PID;
            string pName = x.currPar.Name;
            if (x.currPar.Assign || x.Hide)
            {
               if (pid > maxPID)
                  maxPID = pid;
               astr[pid] = x.currPar.Name;
            }
         }
         // Example: assigned PIDs 3 and 1 give maxPID 3, so cb receives astr[1] then astr[3], and
         // the empty slot 2 is skipped.
         for (int i = 1; i <= maxPID; i++)
         {
            if (!string.IsNullOrEmpty(astr[i]))
               cb.AddItem(astr[i]);
         }
         return x.NPar;
      }   // end void DisplaParsList()



      /// <summary>
      /// The property key comes from BookPrefix when set, otherwise from the section number: Sec 2
      /// with an empty prefix gives "CustomPartID_Sec2", and prefix "Sheet1_" gives
      /// "CustomPartID_Sheet1_".
      /// </summary>
      public void LoadPartWord(int Sec, OMathExp x)
      {   // load part from active Word document
         Office.DocumentProperties p = (Office.DocumentProperties)x.aDoc.CustomDocumentProperties;
         string strPartID;

         if (x.BookPrefix == "")
            strPartID = "CustomPartID_Sec" + Sec.ToString();
         else
            strPartID = "CustomPartID_" + x.BookPrefix;

         string strPartXML = "";
         // Stays at this value when no property matches, and then no part is loaded unless its Id
         // equals it.
         string strXMLPostID = "missing";

         foreach (Office.DocumentProperty item in p)
         {     // scan xmlParts for one matching strPartID
            if (item.Name == strPartID)
            {
               strXMLPostID = item.Value.ToString();
               if (x.Prompt)
                  MessageBox.Show(item.Name + ": " + item.Value);
            }
         }
         foreach (Office.CustomXMLPart part in x.aDoc.CustomXMLParts)
         {
            if (part.Id == strXMLPostID)
            {
               if (x.Prompt)
                  MessageBox.Show("Found ID:" + strXMLPostID);
               strPartXML = part.XML;
               x.strXML = strPartXML;
               // The part must contain a Parameters element carrying all nine attributes read
               // below, because GetNamedItem gives null for an absent attribute and its Value is
               // then read.
               x.xmlDoc.LoadXml(strPartXML);
               x.xmlPars = x.xmlDoc.SelectNodes("//Parameters/Para");
               x.xmlPar = x.xmlDoc.SelectSingleNode("//Parameters");

               x.ArgName = x.xmlPar.Attributes.GetNamedItem("ArgName").Value;
               x.xName = x.xmlPar.Attributes.GetNamedItem("xName").Value;
               x.ConstName = x.xmlPar.Attributes.GetNamedItem("ConstName").Value;

               // TryParse uses the current culture and writes 0 into the field when the text does
               // not parse.
               double.TryParse(x.xmlPar.Attributes.GetNamedItem("X1").Value, out x.X1);
               double.TryParse(x.xmlPar.Attributes.GetNamedItem("X2").Value, out x.X2);
               int.TryParse(x.xmlPar.Attributes.GetNamedItem("Nx").Value, out x.Nx);

               x.yName = x.xmlPar.Attributes.GetNamedItem("yName").Value;
               double.TryParse(x.xmlPar.Attributes.GetNamedItem("Y1").Value, out x.Y1);
               double.TryParse(x.xmlPar.Attributes.GetNamedItem("Y2").Value, out x.Y2);
               int.TryParse(x.xmlPar.Attributes.GetNamedItem("Ny").Value, out x.Ny);

               // This is the only loader that reports the GetCRC result, once for each matching
               // part.
               if (x.GetCRC()) {
                  MessageBox.Show(strXMLPostID + " OK");
               } else {
                  MessageBox.Show(strXMLPostID + " Corrupted.");
               }
            }
         }
         // Runs whether or not a part was found.
         x.aDoc.Activate();
      }  // end void LoadPartWord()


      /// <summary>
      /// Keyed by sheet name. On success it also sets BookPrefix to the sheet name plus "_", so a
      /// later LoadPartWord call with the same x would look for "CustomPartID_" + sheet name + "_".
      /// </summary>
      public void LoadPartExcel(int Sec, Excel.Worksheet w,  OMathExp x)
      {   // load part from active Excel document
         // from active worksheet
         Excel.Workbook anyWorkbook = w.Parent;
         Office.DocumentProperties p =
                         (Office.DocumentProperties)anyWorkbook.CustomDocumentProperties;
         string strXML = "";
         string strPartID = "unassigned";

         string strCustomPart = "CustomPartID_" + w.Name;

         foreach (Office.DocumentProperty item in p)
         {     // scan xmlParts for one matching strPartID
            if (item.Name == strCustomPart)
            {
               strPartID = item.Value.ToString();
               if (x.Prompt)
                  MessageBox.Show(item.Name + ": " + item.Value);
            }
         }

         // With no matching property, cell A1 of the sheet must hold the part Id; an empty A1 has
         // a null Value, so ToString cannot be called on it.
         if (strPartID == "unassigned")
         {  // CustomPartID is in cell A1
            strPartID = w.Cells[1, 1].Value.ToString();
            if (x.Prompt)
               MessageBox.Show("post ID: "  + strPartID);
         }

         foreach (Office.CustomXMLPart part in anyWorkbook.CustomXMLParts)
         {
            if (part.Id == strPartID)
            {
               if (x.Prompt)
                  MessageBox.Show("Found ID:" + strPartID);
               strXML = part.XML;
               x.BookPrefix = w.Name + "_";
               x.strXML = strXML;
               x.xmlDoc.LoadXml(strXML);
               x.xmlPars = x.xmlDoc.SelectNodes("//Parameters/Para");
               x.xmlPar = x.xmlDoc.SelectSingleNode("//Parameters");

               x.ArgName = x.xmlPar.Attributes.GetNamedItem("ArgName").Value;
               x.xName = x.xmlPar.Attributes.GetNamedItem("xName").Value;
               x.ConstName = x.xmlPar.Attributes.GetNamedItem("ConstName").Value;

               double.TryParse(x.xmlPar.Attributes.GetNamedItem("X1").Value, out x.X1);
               double.TryParse(x.xmlPar.Attributes.GetNamedItem("X2").Value, out x.X2);
               int.TryParse(x.xmlPar.Attributes.GetNamedItem("Nx").Value, out x.Nx);

               x.yName = x.xmlPar.Attributes.GetNamedItem("yName").Value;
               double.TryParse(x.xmlPar.Attributes.GetNamedItem("Y1").Value, out x.Y1);
               double.TryParse(x.xmlPar.Attributes.GetNamedItem("Y2").Value, out x.Y2);
               int.TryParse(x.xmlPar.Attributes.GetNamedItem("Ny").Value, out x.Ny);
            }
         }
         // Called even when no part matched, in which case x keeps its earlier XML; the result is
         // discarded.
         x.GetCRC();
         anyWorkbook.Activate();
      }  // end void LoadPartExcel()


      /// <summary>
      /// Lists the custom XML parts of the sheet's workbook in one message, marking the part
      /// that the sheet's property "CustomPartID_" + w.Name names. Returns the part count.
      /// </summary>
      public int ExcelParts(Excel.Worksheet w)
      {   // list parts of active Excel document
         Excel.Workbook anyWorkbook = w.Parent;
         Office.DocumentProperties p =
                         (Office.DocumentProperties)anyWorkbook.CustomDocumentProperties;
         // Shown in the message heading line when the sheet has no matching property.
         string strPartID = "unassigned";
         string strCustomPart = "CustomPartID_" + w.Name;

         foreach (Office.DocumentProperty item in p)
         {     // scan properties for the one of this sheet
            if (item.Name == strCustomPart)
               strPartID = item.Value.ToString();
         }

         // Example message body: "CustomPartID_Sheet1: id" on the first line, then one numbered
         // line per part, with " <- Sheet1" appended to the part whose Id matches.
         string strList = strCustomPart + ": " + strPartID;
         int n = 0;
         foreach (Office.CustomXMLPart part in anyWorkbook.CustomXMLParts)
         {
            n++;
            strList += "\n" + n.ToString() + ". " + part.Id;
            if (part.Id == strPartID)
               strList += " <- " + w.Name;
         }
         MessageBox.Show(strList, anyWorkbook.Name + " Custom XML Parts: " + n.ToString());
         return n;
      }  // end int ExcelParts()


      /// <summary>
      /// Keyed by slide name. Unlike the Excel loader, there is no cell fallback, so with no
      /// matching property the sentinel Id normally matches nothing.
      /// </summary>
      public void LoadPartPPT(int Sec, PowerPoint.Slide w, OMathExp x)
      {   // load part from active PowerPoint document
         PowerPoint.Presentation anyPresntation = w.Parent;
         Office.DocumentProperties p =
                         (Office.DocumentProperties)anyPresntation.CustomDocumentProperties;
         string strXML = "";
         string strPartID = "unassigned";

         string strCustomPart = "CustomPartID_" + w.Name;

         foreach (Office.DocumentProperty item in p)
         {     // scan xmlParts for one matching strPartID
            if (item.Name == strCustomPart)
            {
               strPartID = item.Value.ToString();
               if (x.Prompt)
                  MessageBox.Show(item.Name + ": " + item.Value);
            }
         }

         foreach (Office.CustomXMLPart part in anyPresntation.CustomXMLParts)
         {
            if (part.Id == strPartID)
            {
               if (x.Prompt)
                  MessageBox.Show("Found ID:" + strPartID);
               strXML = part.XML;
               // Same prefix rule as the Excel loader, here using the slide name.
               x.BookPrefix = w.Name + "_";
               x.strXML = strXML;
               x.xmlDoc.LoadXml(strXML);
               x.xmlPars = x.xmlDoc.SelectNodes("//Parameters/Para");
               x.xmlPar = x.xmlDoc.SelectSingleNode("//Parameters");

               x.ArgName = x.xmlPar.Attributes.GetNamedItem("ArgName").Value;
               x.xName = x.xmlPar.Attributes.GetNamedItem("xName").Value;
               x.ConstName = x.xmlPar.Attributes.GetNamedItem("ConstName").Value;

               double.TryParse(x.xmlPar.Attributes.GetNamedItem("X1").Value, out x.X1);
               double.TryParse(x.xmlPar.Attributes.GetNamedItem("X2").Value, out x.X2);
               int.TryParse(x.xmlPar.Attributes.GetNamedItem("Nx").Value, out x.Nx);

               x.yName = x.xmlPar.Attributes.GetNamedItem("yName").Value;
               double.TryParse(x.xmlPar.Attributes.GetNamedItem("Y1").Value, out x.Y1);
               double.TryParse(x.xmlPar.Attributes.GetNamedItem("Y2").Value, out x.Y2);
               int.TryParse(x.xmlPar.Attributes.GetNamedItem("Ny").Value, out x.Ny);
            }
         }  // end scan Parts
         // Result discarded, and the presentation is not activated afterwards.
         x.GetCRC();
      }  // end void LoadPartPPT()


   }  // end OMathOffice

}
