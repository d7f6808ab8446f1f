/*
 * Reads a shape's AlternativeText as '|'-separated "PROP=name" entries and writes values taken
 * from the shape into the parameters of x. For each entry the parameter is looked up by name, a
 * value is built from either the shape's text or its position, stored in x.currPar.Val, and
 * committed with SetParameterByIndex using the looked-up index. Position values are divided by
 * dpu, shifted by the X0 or Y0 origin of x and multiplied by ScaleM. A failing entry shows a
 * message and the loop moves on to the next one.
 */
using System;
using System.Windows.Forms;

namespace SellaRix
{
    public partial class OMathOffice
    {
        /// <summary>
        /// Shape coordinates are divided by dpu before X0, Y0 and ScaleM from x are applied; the
        /// returned value is x.NPar, not a count of the entries that were assigned.
        /// </summary>
        public int ShapeRead(OMathExp x, dynamic sh, float dpu)
        {
            float vala, val, valraw;
            int i, j;
            String prop, nam;
            String[] sa;
            // An AlternativeText of "TEXT=a|LEFT=b" yields two entries; a null AlternativeText
            // throws here, outside every try block.
            sa = ((string)sh.AlternativeText).Split('|');
            //All commands are read
            foreach (string s in sa)
            {
                // Entries without '=' are ignored silently.
                if (s.Contains("="))
                {
                    // The split happens at the first '=', so "TEXT=w=1" gives prop "TEXT" and nam
                    // "w=1".
                    j = s.IndexOf("=");
                    prop = s.Substring(0, j);
                    nam = s.Substring(j + 1);
                    // i is kept for SetParameterByIndex in every case that assigns a value.
                    i = x.GetParameterByName(nam);
                    try
                    {
                        // valraw starts from the current value and falls back to 0 if that read throws.
                        valraw = (float)x.currPar.Val;
                    }
                    catch
                    {
                        valraw = 0.0f;
                    }
                    if (x.Prompt) MessageBox.Show("Read: " + nam + " prop:" + prop);
                    // Any exception inside the switch, such as a shape lacking a text frame, is
                    // reported with the shape name and property, and the loop continues.
                    try
                    {
                        switch (prop)
                        {
                            case "TEXT":
                                // TryParse writes 0 to valraw when the text is not a number, so
                                // that 0 is still stored.
                                Single.TryParse(sh.TextFrame2.TextRange.Text, out valraw);
                                x.currPar.Val = valraw;
                                x.SetParameterByIndex(i);
                                if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            // The shape text must look like "w=2.5": the part after its first '='
                            // is parsed, so that text stores 2.5. Text without '=' makes Substring
                            // throw, and the empty catch then leaves the parameter unchanged with
                            // no message.
                            case "TEXTN":
                                try
                                {
                                    string ss = sh.TextFrame2.TextRange.Text;
                                    int kk = ss.IndexOf("=");
                                    String snam = ss.Substring(0, kk);
                                    String sval = ss.Substring(kk+1);
                                    Single.TryParse(sval, out valraw);
                                    x.currPar.Val = valraw;
                                    x.SetParameterByIndex(i);
                                    if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                }
                                catch
                                {

                                }
                                break;
                            // These property names and the others with an empty body are accepted
                            // but change nothing, just like an unknown name reaching default.
                            case "TRAD":
                                break;
                            case "TRADN":
                                break;
                            case "TDEG":
                                break;
                            case "TDEGN":
                                break;
                            case "LEFT":
                                // LEFT with Left 144, dpu 72, X0 0.5 and ScaleM 2 gives vala 2 and
                                // valraw (2 - 0.5) * 2 = 3.
                                vala = (float)(sh.Left / dpu);
                                valraw = (vala - x.X0) * x.ScaleM;
                                x.currPar.Val = valraw;
                                x.SetParameterByIndex(i);
                                if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            case "HCENTER":
                                // The added term is half the width in points, so Left 100 and
                                // Width 44 give vala = 122/dpu.
                                vala = (float)((sh.Left + sh.Width / 2) / dpu);
                                valraw = (vala - x.X0) * x.ScaleM;
                                x.currPar.Val = valraw;
                                x.SetParameterByIndex(i);
                                if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            case "VCENTER":
                                val = (float)((sh.Top + sh.Height / 2) / dpu);
                                // Y0 - val flips the axis because Top grows downward: Top 144, dpu
                                // 72, Y0 5, ScaleM 1 gives 3.
                                valraw = (x.Y0 - val) * x.ScaleM;
                                x.currPar.Val = valraw;
                                x.SetParameterByIndex(i);
                                if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            case "TOP":
                                // TOP uses the top edge only, so Top 72, dpu 72, Y0 5 and ScaleM 1
                                // give 5 - 1 = 4.
                                val = (float)(sh.Top / dpu);
                                valraw = (x.Y0 - val) * x.ScaleM;
                                x.currPar.Val = valraw;
                                x.SetParameterByIndex(i);
                                if (x.Prompt) MessageBox.Show("Set:" + x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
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
                            default:
                                break;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Assign failed:" + sh.Name + " / " + prop);
                    }
                }
            }
            // NPar is read from x after all entries are processed, so it reflects any changes
            // SetParameterByIndex made.
            return x.NPar;
        }
    }
}
