using System;
using System.Windows.Forms;

namespace SellaRix
{

    /// <summary>
    /// интерфейс с MS Office 
    /// </summary>
    public partial class OMathOffice
    {

        /// <summary>
        /// Apply parametrs to sheper from XML file
        /// </summary>
        /// <param name="x">open XML file</param>
        /// <param name="sh">Sheper</param>
        /// <param name="dpu">Units</param>
        public int ShapeApply20(OMathExp x, dynamic sh, float dpu)
        {
            float a, b, c, e, f;
            int k, i;
            string p, r;
            // читаем описание и разбираем на пары 
            string AlternativeText = sh.AlternativeText;
            // Pairs are separated by '|' and read as PROPERTY=parameter, split at the first '='.
            // Entries without '=' are skipped.
            string[] Alt = AlternativeText.Split('|');
            foreach (string ss in Alt)
                if (ss.Contains("="))
                {
                    k = ss.IndexOf("=");
                    p = ss.Substring(0, k);
                    r = ss.Substring(k + 1);

                    i = x.GetParameterByName(r);
                    if (x.Prompt)
                        MessageBox.Show("Apply20: " + r + " prop:" + p);

                    // If the current parameter value cannot be read as a number, the pair is still
                    // applied with zero.
                    try { f = (float)x.currPar.Val; } catch { f = 0; }

                    try
                    {
                        // Both positions are derived for every pair, whatever the property. Y is
                        // subtracted because the value grows upward while Top grows downward.
                        a = x.X0 + f / x.ScaleM;
                        b = x.Y0 - f / x.ScaleM;
                        switch (p)
                        {
                            //----------------------------------------
                            case "TEXT":
                                sh.TextFrame.TextRange.Text = f.ToString(x.currPar.Format);
                                break;
                            //----------------------------------------
                            case "TEXTN":
                                sh.TextFrame.TextRange.Text = x.currPar.Name + "=" + f.ToString(x.currPar.Format);
                                break;
                            //----------------------------------------
                            case "TRAD":
                                // The stored value is in radians and is shown in degrees. Example:
                                // π shows as 180.
                                sh.TextFrame.TextRange.Text = Convert_Degree((180 * f) / Math.PI);
                                break;
                            //----------------------------------------
                            case "TRADN":
                                sh.TextFrame.TextRange.Text = x.currPar.Name + "=" + Convert_Degree((180 * f) / Math.PI);
                                break;
                            //----------------------------------------
                            case "TDEG":
                                sh.TextFrame.TextRange.Text = Convert_Degree(f);
                                break;
                            //----------------------------------------
                            case "TDEGN":
                                sh.TextFrame.TextRange.Text = x.currPar.Name + "=" + Convert_Degree(f);
                                break;
                            //------------------ Место размещения объека относительно точки координат, скорректированное на продолжительность
                            case "LEFT":
                                // Positions divide by 20 and sizes divide by ScaleM. Example: a =
                                // 100, dpu = 2 gives Left = 10.
                                sh.Left = a * dpu / 20;
                                break;
                            //-----------------
                            case "HCENTER":
                                sh.Left = (a * dpu / 20) - (sh.Width / 2);
                                break;
                            //------------------
                            case "VCENTER":
                                sh.Top = (b * dpu / 20) - (sh.Height / 2);
                                break;
                            //------------------
                            case "TOP":
                                sh.Top = b * dpu / 20;
                                break;
                            //------------------
                            case "WIDTH":
                                sh.Width = f * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "WIDTH2":
                                sh.Width = 2 * f * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "HEIGHT":
                                sh.Height = f * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "HEIGHT2":
                                sh.Height = 2 * f * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "RADIUS":
                                // RADIUS sets both sides to twice the value; DIAM sets both sides
                                // to the value itself.
                                sh.Height = 2 * f * dpu / x.ScaleM;
                                sh.Width = 2 * f * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "DIAM":
                                sh.Height = f * dpu / x.ScaleM;
                                sh.Width = f * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "HARC":
                                // The start and end adjustments are saved, the arc is opened to a
                                // full 0–360 sweep while Left is set, and both are then restored,
                                // so the placement is computed with the arc drawn as a full
                                // ellipse.
                                c = sh.Adjustments[1];
                                e = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                sh.Left = (a * dpu / 20) - (sh.Width / 2);         // по X 
                                sh.Adjustments[1] = c;
                                sh.Adjustments[2] = e;
                                break;
                            //--------------------------------------------------------------------------
                            case "VARC":
                                // Same as HARC but for Top: the sweep is held at 0–360 only while
                                // the vertical position is written.
                                c = sh.Adjustments[1];
                                e = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                sh.Top = (b * dpu / 20) - (sh.Height / 2);           // по y - сверху 
                                sh.Adjustments[1] = c;
                                sh.Adjustments[2] = e;
                                break;
                            //--------------------------------------------------------------------------
                            case "ANGLE1R":
                                c = sh.Adjustments[1];
                                e = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                f = (float)Math.PI * 2 - f;
                                sh.Adjustments[2] = (float)((180 * f) / Math.PI);
                                sh.Adjustments[1] = c;
                                break;
                            //--------------------------------------------------------------
                            case "ANGLE1":
                                // The end adjustment becomes 360 minus the value, and the saved
                                // start is written back; the old end is dropped. Example: 90 gives
                                // an end of 270.
                                c = sh.Adjustments[1];
                                e = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                f = 360 - f;
                                sh.Adjustments[2] = (float)f;
                                sh.Adjustments[1] = c;
                                break;
                            //----------------------------------------
                            case "ANGLE2R":
                                // The value is taken as radians, mirrored against a full turn,
                                // then turned into degrees for the start. Example: π/2 gives 3π/2,
                                // so the start is 270.
                                c = sh.Adjustments[1];
                                e = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                f = 6.28318530f - f;
                                sh.Adjustments[2] = e;
                                sh.Adjustments[1] = (float)((180 * f) / Math.PI);
                                break;
                            //----------------------------------------
                            case "ANGLE2":
                                // Mirror of ANGLE1 for the start: the start becomes 360 minus the
                                // value, and the saved end is restored.
                                c = sh.Adjustments[1];
                                e = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                f = 360 - f;
                                sh.Adjustments[2] = e;
                                sh.Adjustments[1] = (float)f;
                                break;
                        }
                    }
                    catch
                    {
                        // A failed assignment only reports the shape, and the loop goes on to the
                        // next pair.
                        MessageBox.Show("Assign failed:" + sh.Name);
                    }
                }
            // NPar is returned however many pairs were applied.
            return x.NPar;
        }
    }

}
