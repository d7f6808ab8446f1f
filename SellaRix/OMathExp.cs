using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace SellaRix
{
    /// <summary>
    /// One AdoMath expression: the XML document compiled by OMathComp (XMLOMaths with its EQ/f
    /// trees and the Parameters element), its modal settings, and the evaluation of its
    /// equations. The add-ins and OMathOffice work through it.
    /// </summary>
    public partial class OMathExp
    {
        /// <summary>
        /// One parameter, as read from a Para element by the GetParameterBy... methods and
        /// written back by SetParameterByIndex.
        /// </summary>
        public class Par
        {
            public double Val = 0;
            public string Name = "";
            public string Format = "";
            public bool Prn = false;
            public bool Assign = false;
            public bool Calc = false;
            public bool Graph = false;
            public int PID = 0;
            public string BookName = "";
            public string Aux = "";
            public string ShName = "";
            public string ShProperty = "";
        }

        #region document
        public XmlDocument xmlDoc;
        public XmlNode xmlPar;          // the Parameters element
        public XmlNodeList xmlPars;     // its Para elements
        public string strXML = "";
        public string ErrLog = "";
        public bool Prompt = false;     // show message boxes while working
        #endregion

        #region parameters
        public Par currPar = new Par();
        public int NPar = 0;
        #endregion

        #region modal settings
        public string ArgName = "";
        public string xName = "";
        public string yName = "";
        public string ConstName = "";
        public float X0 = 0f;
        public float Y0 = 0f;
        public double X1 = 0;
        public double X2 = 0;
        public int Nx = 0;
        public double Y1 = 0;
        public double Y2 = 0;
        public int Ny = 0;
        public float ScaleM = 1f;
        public float LineWeight = 1.5f;
        public int CDelay = 100;
        public bool Hide = false;
        public bool Trans = false;
        public bool xyAxis = false;
        public bool SubPrefix = false;
        public string BookPrefix = "";
        public bool Bookmarks = false;
        public bool BookmarkName = false;
        #endregion

        #region Office objects handed in by the add-ins
        public Word.Document aDoc;
        public Word.Application oWord;
        public Excel.Application oExcel;
        public PowerPoint.Application oPowerPoint;
        #endregion

        public OMathExp()
        {
            Init();
        }

        /// <summary>
        /// Starts an empty expression: a document with an empty Parameters element. The modal
        /// settings and the Office objects stay as they are.
        /// </summary>
        public void Init()
        {
            xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<XMLOMaths><Parameters Eps=\"0\" ArgName=\"\" xName=\"\" ConstName=\"\" X1=\"0\" X2=\"0\" Nx=\"0\" yName=\"\" Y1=\"0\" Y2=\"0\" Ny=\"0\" /></XMLOMaths>");
            xmlPar = xmlDoc.SelectSingleNode("//Parameters");
            xmlPars = xmlDoc.SelectNodes("//Parameters/Para");
            strXML = xmlDoc.InnerXml;
            currPar = new Par();
            NPar = 0;
        }

        /// <summary>
        /// Loads an AdoMath file and reads the modal settings from its Parameters attributes
        /// (a missing attribute leaves the setting as it is). Returns false, with the reason in
        /// ErrLog, when the file can't be read.
        /// </summary>
        public bool LoadFile(string path)
        {
            try
            {
                XmlDocument d = new XmlDocument();
                d.Load(path);
                if (d.SelectSingleNode("//Parameters") == null)
                {
                    ErrLog += "\r\nLoadFile: no Parameters in " + path;
                    return false;
                }
                xmlDoc = d;
                xmlPar = xmlDoc.SelectSingleNode("//Parameters");
                xmlPars = xmlDoc.SelectNodes("//Parameters/Para");
                strXML = xmlDoc.InnerXml;
                ReadModals();
                GetParameters();
                if (Prompt && !GetCRC())
                    MessageBox.Show(path + " Corrupted.");
                return true;
            }
            catch (Exception ex)
            {
                ErrLog += "\r\nLoadFile: " + path + ": " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Writes the modal settings into the Parameters attributes, sets the checksum and saves
        /// the document to path.
        /// </summary>
        public bool SaveFile(string path)
        {
            try
            {
                SetCRC();
                xmlDoc.Save(path);
                strXML = xmlDoc.InnerXml;
                return true;
            }
            catch (Exception ex)
            {
                ErrLog += "\r\nSaveFile: " + path + ": " + ex.Message;
                if (Prompt) MessageBox.Show("Save failed: " + ex.Message);
                return false;
            }
        }

        private string Crc()
        {
            byte[] data = Encoding.UTF8.GetBytes(xmlPar.InnerText);
            return System.IO.Hashing.Crc32.HashToUInt32(data).ToString();
        }

        /// <summary>
        /// Before a save: writes the modal settings into the Parameters attributes and sets
        /// Parameters/@Eps to the CRC-32 of the Parameters inner text.
        /// </summary>
        public void SetCRC()
        {
            WriteModals();
            ((XmlElement)xmlPar).SetAttribute("Eps", Crc());
        }

        /// <summary>
        /// True when Parameters/@Eps is the CRC-32 of the Parameters inner text; a mismatch is
        /// noted in ErrLog.
        /// </summary>
        public bool GetCRC()
        {
            XmlAttribute a = xmlPar.Attributes["Eps"];
            bool ok = a != null && a.Value == Crc();
            if (!ok) Log("CRC mismatch: the parameters were changed after the last save");
            return ok;
        }

        private string Att(XmlNode n, string name, string def)
        {
            XmlAttribute a = n.Attributes[name];
            return a == null ? def : a.Value;
        }

        private static bool YesNo(string s) { return s == "Yes"; }
        private static string YesNo(bool b) { return b ? "Yes" : "No"; }

        private void ReadModals()
        {
            XmlNode p = xmlPar;
            ArgName = Att(p, "ArgName", ArgName);
            xName = Att(p, "xName", xName);
            yName = Att(p, "yName", yName);
            ConstName = Att(p, "ConstName", ConstName);
            double.TryParse(Att(p, "X1", X1.ToString()), out X1);
            double.TryParse(Att(p, "X2", X2.ToString()), out X2);
            int.TryParse(Att(p, "Nx", Nx.ToString()), out Nx);
            double.TryParse(Att(p, "Y1", Y1.ToString()), out Y1);
            double.TryParse(Att(p, "Y2", Y2.ToString()), out Y2);
            int.TryParse(Att(p, "Ny", Ny.ToString()), out Ny);
            float.TryParse(Att(p, "X0", X0.ToString()), out X0);
            float.TryParse(Att(p, "Y0", Y0.ToString()), out Y0);
            float.TryParse(Att(p, "ScaleM", ScaleM.ToString()), out ScaleM);
            float.TryParse(Att(p, "LineWeight", LineWeight.ToString()), out LineWeight);
            int.TryParse(Att(p, "CDelay", CDelay.ToString()), out CDelay);
            Hide = YesNo(Att(p, "Hide", YesNo(Hide)));
            Trans = YesNo(Att(p, "Trans", YesNo(Trans)));
            xyAxis = YesNo(Att(p, "xyAxis", YesNo(xyAxis)));
            SubPrefix = YesNo(Att(p, "SubPrefix", YesNo(SubPrefix)));
            BookPrefix = Att(p, "BookPrefix", BookPrefix);
            Bookmarks = YesNo(Att(p, "Bookmarks", YesNo(Bookmarks)));
            BookmarkName = YesNo(Att(p, "BookmarkName", YesNo(BookmarkName)));
        }

        private void WriteModals()
        {
            XmlElement p = (XmlElement)xmlPar;
            p.SetAttribute("ArgName", ArgName);
            p.SetAttribute("xName", xName);
            p.SetAttribute("yName", yName);
            p.SetAttribute("ConstName", ConstName);
            p.SetAttribute("X1", X1.ToString());
            p.SetAttribute("X2", X2.ToString());
            p.SetAttribute("Nx", Nx.ToString());
            p.SetAttribute("Y1", Y1.ToString());
            p.SetAttribute("Y2", Y2.ToString());
            p.SetAttribute("Ny", Ny.ToString());
            p.SetAttribute("X0", X0.ToString());
            p.SetAttribute("Y0", Y0.ToString());
            p.SetAttribute("ScaleM", ScaleM.ToString());
            p.SetAttribute("LineWeight", LineWeight.ToString());
            p.SetAttribute("CDelay", CDelay.ToString());
            p.SetAttribute("Hide", YesNo(Hide));
            p.SetAttribute("Trans", YesNo(Trans));
            p.SetAttribute("xyAxis", YesNo(xyAxis));
            p.SetAttribute("SubPrefix", YesNo(SubPrefix));
            p.SetAttribute("BookPrefix", BookPrefix);
            p.SetAttribute("Bookmarks", YesNo(Bookmarks));
            p.SetAttribute("BookmarkName", YesNo(BookmarkName));
        }

        #region parameters
        /// <summary>Reads the Para list again; returns and keeps its count in NPar.</summary>
        public int GetParameters()
        {
            xmlPar = xmlDoc.SelectSingleNode("//Parameters");
            xmlPars = xmlDoc.SelectNodes("//Parameters/Para");
            NPar = xmlPars.Count;
            return NPar;
        }

        private void LoadPar(XmlNode n)
        {
            Par p = new Par();
            p.Name = Att(n, "Name", "");
            p.Val = ParseVal(n.InnerText);
            p.Format = Att(n, "Format", "");
            p.Prn = YesNo(Att(n, "Print", "No"));
            p.Assign = YesNo(Att(n, "Assign", "No"));
            p.Calc = YesNo(Att(n, "Calc", "No"));
            p.Graph = YesNo(Att(n, "Graph", "No"));
            int.TryParse(Att(n, "PID", "0"), out p.PID);
            p.BookName = Att(n, "BookName", "");
            p.Aux = Att(n, "Aux", "");
            p.ShName = Att(n, "ShName", "");
            p.ShProperty = Att(n, "ShProperty", "");
            currPar = p;
        }

        /// <summary>A Para value: current culture first (as written), then invariant.</summary>
        internal static double ParseVal(string s)
        {
            double v;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out v)) return v;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return v;
            return 0;
        }

        /// <summary>Loads currPar from the Para called name; returns its 1-based index, 0 if none.</summary>
        public int GetParameterByName(string name)
        {
            GetParameters();
            for (int i = 0; i < xmlPars.Count; i++)
            {
                if (Att(xmlPars[i], "Name", "") == name)
                {
                    LoadPar(xmlPars[i]);
                    return i + 1;
                }
            }
            currPar = new Par();
            return 0;
        }

        /// <summary>Loads currPar from the Para at the 1-based index; returns its name, "?" if none.</summary>
        public string GetParameterByIndex(int index)
        {
            GetParameters();
            if (index < 1 || index > xmlPars.Count)
            {
                currPar = new Par();
                return "?";
            }
            LoadPar(xmlPars[index - 1]);
            return currPar.Name;
        }

        /// <summary>Loads currPar from the Para with that PID; returns its name, "?" if none.</summary>
        public string GetParameterByPID(int pid)
        {
            GetParameters();
            string s = pid.ToString();
            foreach (XmlNode n in xmlPars)
            {
                if (Att(n, "PID", "0") == s)
                {
                    LoadPar(n);
                    return currPar.Name;
                }
            }
            currPar = new Par();
            return "?";
        }

        /// <summary>Writes currPar back into the Para at the 1-based index; returns its name.</summary>
        public string SetParameterByIndex(int index)
        {
            GetParameters();
            if (index < 1 || index > xmlPars.Count) return "?";
            XmlElement e = (XmlElement)xmlPars[index - 1];
            e.InnerText = currPar.Val.ToString();
            e.SetAttribute("Format", currPar.Format);
            e.SetAttribute("Print", YesNo(currPar.Prn));
            e.SetAttribute("Assign", YesNo(currPar.Assign));
            e.SetAttribute("Calc", YesNo(currPar.Calc));
            e.SetAttribute("Graph", YesNo(currPar.Graph));
            e.SetAttribute("PID", currPar.PID.ToString());
            e.SetAttribute("BookName", currPar.BookName);
            e.SetAttribute("Aux", currPar.Aux);
            e.SetAttribute("ShName", currPar.ShName);
            e.SetAttribute("ShProperty", currPar.ShProperty);
            return e.GetAttribute("Name");
        }

        /// <summary>
        /// Sets the value text of the Para called name (an input; Evaluate keeps it when its Calc
        /// is "No"). Returns the name, or "?" when there is no such Para.
        /// </summary>
        public string SetParamValueInit(string name, string text)
        {
            XmlElement e = FindPara(name);
            if (e == null)
            {
                ErrLog += "\r\nSetParamValueInit: no parameter " + name;
                return "?";
            }
            e.InnerText = ParseVal(text).ToString();
            return name;
        }

        internal XmlElement FindPara(string name)
        {
            if (xmlPar == null || name == null) return null;
            foreach (XmlNode n in xmlPar.ChildNodes)
            {
                XmlElement e = n as XmlElement;
                if (e != null && e.Name == "Para" && e.GetAttribute("Name") == name) return e;
            }
            return null;
        }
        #endregion

        #region between expressions
        /// <summary>
        /// Keeps the inputs of another expression: every parameter here that is an input (Calc
        /// "No", a name used by the equations) takes the value of the parameter of the same name
        /// in other. Returns how many were taken.
        /// </summary>
        public int KeepParsFrom(OMathExp other)
        {
            int n = 0;
            if (other == null) return 0;
            foreach (XmlNode p in xmlDoc.SelectNodes("//Parameters/Para"))
            {
                XmlElement e = (XmlElement)p;
                if (e.GetAttribute("Calc") == "Yes" || e.GetAttribute("Assign") != "Yes") continue;
                XmlElement o = other.FindPara(e.GetAttribute("Name"));
                if (o == null) continue;
                e.InnerText = o.InnerText;
                n++;
            }
            return n;
        }

        /// <summary>
        /// Copies the values of every parameter of other into the parameter of the same name here
        /// (calculated ones are computed again by the next Evaluate). Returns how many were copied.
        /// </summary>
        public int CopyParsFrom(OMathExp other)
        {
            int n = 0;
            if (other == null) return 0;
            foreach (XmlNode p in xmlDoc.SelectNodes("//Parameters/Para"))
            {
                XmlElement e = (XmlElement)p;
                if (e.GetAttribute("Assign") != "Yes") continue;
                XmlElement o = other.FindPara(e.GetAttribute("Name"));
                if (o == null) continue;
                e.InnerText = o.InnerText;
                n++;
            }
            return n;
        }

        /// <summary>
        /// Point to comma: a file written where the decimal separator is a point, read where it is
        /// a comma, gets its values' text converted ("2.5" becomes "2,5"). Returns how many values
        /// changed.
        /// </summary>
        public int CopyPars_PTC()
        {
            int n = 0;
            foreach (XmlNode p in xmlDoc.SelectNodes("//Parameters/Para"))
            {
                string t = p.InnerText;
                if (t.IndexOf('.') >= 0)
                {
                    p.InnerText = t.Replace('.', ',');
                    n++;
                }
            }
            if (Prompt) MessageBox.Show("PTC: " + n.ToString());
            return n;
        }
        #endregion

        #region Word
        /// <summary>
        /// Writes each printed parameter's value, in its Format, at the bookmark of aDoc named
        /// BookPrefix + its name (or its BookName, when a bookmark of that name exists). Returns
        /// how many were written.
        /// </summary>
        public int PrintParsBook()
        {
            int n = 0;
            if (aDoc == null)
            {
                ErrLog += "\r\nPrintParsBook: no document";
                return 0;
            }
            int np = GetParameters();
            for (int i = 1; i <= np; i++)
            {
                GetParameterByIndex(i);
                if (!currPar.Prn || !currPar.Assign) continue;
                string b = BookPrefix + currPar.Name;
                if (!aDoc.Bookmarks.Exists(b))
                {
                    b = currPar.BookName;
                    if (b == "" || !aDoc.Bookmarks.Exists(b)) continue;
                }
                try
                {
                    aDoc.Bookmarks[b].Range.Text = currPar.Val.ToString(currPar.Format);
                    n++;
                }
                catch (Exception ex)
                {
                    ErrLog += "\r\nPrintParsBook: " + b + ": " + ex.Message;
                }
            }
            return n;
        }
        #endregion
    }
}
