/*
 * Reads a shape's AlternativeText as '|'-separated "PROP=name" entries and, for each one, writes a
 * value taken from the shape into the named parameter of the OMathExp. The value comes from the
 * shape's text, or from its position converted from points with dpu, shifted by X0 or Y0 and
 * multiplied by ScaleM. For each entry, the code calls GetParameterByName, then reads and writes
 * x.currPar and passes the returned index to SetParameterByIndex. Entries without "=" are skipped,
 * and several keywords are matched but assign nothing. When Prompt is set, each assigned value is
 * shown in a message box.
 */
using System.Windows.Forms;

namespace SellaRix
{
    public partial class OMathOffice
    {
        /// <summary>
        /// Read View2.0 autoshape
        /// </summary>
        /// <param name="x">OMathExp object</param>
        /// <param name="sh">The autoshape object</param>
        /// <param name="dpu">Dots per unit</param>
        /// <returns>count of parameters</returns>
        public int ShapeRead20(OMathExp x, dynamic sh, float dpu)
        {
            string txt = sh.AlternativeText;
            // An empty AlternativeText gives one empty entry, which has no "=" and is skipped.
            string[] sa = txt.Split('|');
            float valraw;
            float vala;
            float val;
            int i;
            int j;
            string prop;
            string nam;
            foreach (string s in sa)
            {
                if (s.Contains("="))
                {
                    // The split is at the first "=", so "LEFT=a" gives prop "LEFT" and name "a".
                    j = s.IndexOf("=");
                    prop = s.Substring(0, j);
                    nam = s.Substring(j + 1);
                    i = x.GetParameterByName(nam);
                    // If reading the current value throws, valraw starts at 0 for this entry.
                    try { valraw = (float)x.currPar.Val; }
                    catch { valraw = 0; }
                    try
                    {
                        switch (prop)
                        {
                            case "TEXT":
                                // TryParse sets valraw to 0 when the text is not a number, so
                                // non-numeric text stores 0.
                                float.TryParse(sh.TextFrame2.TextRange.Text, out valraw);
                                x.currPar.Val = valraw;
                                x.SetParameterByIndex(i);
                                if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            case "TEXTN":
                                // The shape text is expected as "name=value", and only the part
                                // after its first "=" is parsed, so "k=3.5" stores 3.5. Text
                                // without "=" makes Substring throw, and the empty catch below
                                // leaves the parameter unchanged.
                                try
                                {
                                    string stxt = sh.TextFrame2.TextRange.Text;
                                    int kk = stxt.IndexOf("=");
                                    string snam = stxt.Substring(0, kk);
                                    string sval = stxt.Substring(kk + 1);
                                    float.TryParse(sval, out valraw);
                                    x.currPar.Val = valraw;
                                    x.SetParameterByIndex(i);
                                    if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                }
                                catch { }
                                break;
                            // These rotation keywords are matched but assign no value.
                            case "TRAD":
                                break;
                            case "TRADN":
                                break;
                            case "TDEG":
                                break;
                            case "TDEGN":
                                break;
                            case "LEFT":
                                vala = sh.Left / dpu;
                                // The shape's left edge in units is offset by X0 and scaled. For
                                // example, Left=144, dpu=72, X0=1 and ScaleM=10 give (2 - 1) * 10
                                // = 10.
                                valraw = (vala - x.X0) * x.ScaleM;
                                x.currPar.Val = valraw;
                                x.SetParameterByIndex(i);
                                if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            case "HCENTER":
                                // Left plus half the width, over dpu. For example, Left=144,
                                // Width=72 and dpu=72 give (144 + 36)/72 = 2.5.
                                vala = (sh.Left + sh.Width / 2) / dpu;
                                valraw = (vala - x.X0) * x.ScaleM;
                                x.currPar.Val = valraw;
                                x.SetParameterByIndex(i);
                                if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            case "VCENTER":
                                val = (sh.Top + sh.Height / 2) / dpu;
                                // The subtraction is reversed compared with the horizontal cases,
                                // because Top grows downward on the page. For example, Top=72,
                                // Height=72 and dpu=72 give val=1.5, and with Y0=4 and ScaleM=2
                                // the result is (4 - 1.5) * 2 = 5.
                                valraw = (x.Y0 - val) * x.ScaleM;
                                x.currPar.Val = valraw;
                                x.SetParameterByIndex(i);
                                if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            case "TOP":
                                val = sh.Top / dpu;
                                // The top edge uses the same reversed offset as VCENTER but
                                // without the half-height.
                                valraw = (x.Y0 - val) * x.ScaleM;
                                x.currPar.Val = valraw;
                                x.SetParameterByIndex(i);
                                if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            // The size, arc and angle keywords are matched but leave the parameter
                            // unchanged.
                            case "WIDTH":
                                break;
                            case "WIDTH2":
                                break;
                            case "HEIGHT":
                                break;
                            case "HEIGHT2":
                                break;
                            case "RADIUS":
                                break;
                            case "DIAM":
                                break;
                            case "HARC":
                                break;
                            case "VARC":
                                break;
                            case "ANGLE1R":
                                break;
                            case "ANGLE1":
                                break;
                            case "ANGLE2R":
                                break;
                            case "ANGLE2":
                                break;
                        }
                    }
                    catch
                    {
                        // Any exception while assigning shows the shape name and keyword, then the
                        // loop goes on to the next entry.
                        MessageBox.Show("Assign failed:" + sh.Name + " / " + prop);
                    }
                }
            }
            // Returns the expression's parameter count, whatever number of entries were assigned.
            return x.NPar;
        }
    }
}
