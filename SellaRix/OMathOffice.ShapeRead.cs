using System;
using System.Windows.Forms;

namespace SellaRix
{
    public partial class OMathOffice
    {
        public int ShapeRead(OMathExp x, dynamic sh, float dpu)
        {
            float a, b, c;
            int I, IP;
            String varname, prop;
            String[] p;
            // Alternative text holds commands split on '|', each as KEY=parameter, for example
            // "LEFT=x|TOP=y"; a part with no '=' is skipped.
            p = ((string)sh.AlternativeText).Split('|');
            //All commands are read
            foreach (string C in p)
            {
                if (C.Contains("="))
                {
                    // The split is at the first '=', so the parameter name keeps any later '='.
                    IP = C.IndexOf("=");
                    varname = C.Substring(0, IP);
                    prop = C.Substring(IP + 1);
                    I = x.GetParameterByName(prop);
                    try
                    {
                        // c starts from the current value and falls back to 0 if that read throws.
                        c = (float)x.currPar.Val;
                    }
                    catch
                    {
                        c = 0.0f;
                    }
                    if (x.Prompt) MessageBox.Show("Read: " + prop + " prop:" + varname);
                    try
                    {
                        switch (varname)
                        {
                            case "TEXT":
                                // TryParse writes 0 to c when the text is not a number, so that 0
                                // is still stored.
                                Single.TryParse(sh.TextFrame2.TextRange.Text, out c);
                                x.currPar.Val = c;
                                x.SetParameterByIndex(I);
                                if (x.Prompt) MessageBox.Show("Set:" + (string)x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            case "TEXTN":
                                try
                                {
                                    string ss = sh.TextFrame2.TextRange.Text;
                                    // Only the text after the first '=' is parsed; with no '='
                                    // Substring throws, the empty catch swallows it, and the
                                    // parameter stays unchanged.
                                    int IP2 = ss.IndexOf("=");
                                    String varname2 = ss.Substring(0, IP2);
                                    String prop2 = ss.Substring(IP2+1);
                                    Single.TryParse(prop2, out c);
                                    x.currPar.Val = c;
                                    x.SetParameterByIndex(I);
                                    if (x.Prompt) MessageBox.Show("Set:" + (string)x.currPar.Name + "=" + x.currPar.Val.ToString());
                                }
                                catch
                                {

                                }
                                break;
                            // These keys and unknown ones set nothing.
                            case "TRAD":
                                break;
                            case "TRADN":
                                break;
                            case "TDEG":
                                break;
                            case "TDEGN":
                                break;
                            case "LEFT":
                                a = (float)(sh.Left / dpu);
                                // Slide points over dpu give drawing units, shifted by the origin
                                // and scaled: Left 144, dpu 72, X0 1, ScaleM 0.5 gives 0.5.
                                c = (a - x.X0) * x.ScaleM;
                                x.currPar.Val = c;
                                x.SetParameterByIndex(I);
                                if (x.Prompt) MessageBox.Show("Set:" + (string)x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            case "HCENTER":
                                // The added term is half the width in points, so Left 100 and
                                // Width 44 give a = 122/dpu.
                                a = (float)((sh.Left + sh.Width / 2) / dpu);
                                c = (a - x.X0) * x.ScaleM;
                                x.currPar.Val = c;
                                x.SetParameterByIndex(I);
                                if (x.Prompt) MessageBox.Show("Set:" + (string)x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            case "VCENTER":
                                b = (float)((sh.Top + sh.Height / 2) / dpu);
                                // Y0 - b flips the axis because Top grows downward: Top 144, dpu
                                // 72, Y0 5, ScaleM 1 gives 3.
                                c = (x.Y0 - b) * x.ScaleM;
                                x.currPar.Val = c;
                                x.SetParameterByIndex(I);
                                if (x.Prompt) MessageBox.Show("Set:" + (string)x.currPar.Name + "=" + x.currPar.Val.ToString());
                                break;
                            case "TOP":
                                b = (float)(sh.Top / dpu);
                                c = (x.Y0 - b) * x.ScaleM;
                                x.currPar.Val = c;
                                x.SetParameterByIndex(I);
                                if (x.Prompt) MessageBox.Show("Set:" + (string)x.currPar.Name + "=" + x.currPar.Val.ToString());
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
                        // A failed command is reported and the loop goes on to the next one.
                        MessageBox.Show("Assign failed:" + sh.Name + " / " + varname);
                    }
                }
            }
            return x.NPar;
        }
    }
}
