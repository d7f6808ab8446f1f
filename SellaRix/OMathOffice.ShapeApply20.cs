/*
 * Applies parameter values from an OMathExp to an Office shape reached through dynamic, driven by
 * directives stored in the shape's AlternativeText. ShapeApply20 splits that text into PROP=name
 * pairs, looks each name up on x, reads the value from x.currPar and writes it to the shape as
 * text, position, size or arc angles depending on PROP. Positions combine x.X0 or x.Y0 with the
 * value divided by x.ScaleM and then scale by dpu/20, while sizes scale by dpu/ScaleM. Pairs run
 * in text order, so a later pair overrides an earlier one, and centring uses whatever Width or
 * Height the shape has at that moment, e.g. "WIDTH=w|HCENTER=c" centres with the new width.
 */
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
            float left, top, angle1, angle2, par;
            int k, i;
            string prop, nam;
            // читаем описание и разбираем на пары 
            string AlternativeText = sh.AlternativeText;
            // Pairs are separated by '|', e.g. "WIDTH=R1|TEXT=R1"; an empty AlternativeText yields
            // one empty piece, which the '=' test skips, so nothing is applied.
            string[] Alt = AlternativeText.Split('|');
            foreach (string ss in Alt)
                if (ss.Contains("="))
                {
                    // Splits at the first '=' only, so "LEFT=a=b" gives prop "LEFT" and nam "a=b";
                    // prop is matched case-sensitively below and unknown props fall through the
                    // switch without effect.
                    k = ss.IndexOf("=");
                    prop = ss.Substring(0, k);
                    nam = ss.Substring(k + 1);

                    // The returned index is not used further; the value is taken from x.currPar on
                    // the next lines. An exception here or in the prompt is outside the per-pair
                    // try and leaves the method.
                    i = x.GetParameterByName(nam);
                    if (x.Prompt)
                        MessageBox.Show("Apply20: " + nam + " prop:" + prop);

                    // Any failure reading or casting the value makes par 0, so the directive is
                    // still applied with zero rather than skipped.
                    try { par = (float)x.currPar.Val; } catch { par = 0; }

                    try
                    {
                        // Computed for every prop, although only the position cases read them; top
                        // subtracts because it is measured downward from Y0.
                        left = x.X0 + par / x.ScaleM;
                        top = x.Y0 - par / x.ScaleM;
                        // Any exception from a shape assignment below is caught per pair, reported
                        // with the shape name, and the loop moves on to the next pair.
                        switch (prop)
                        {
                            //----------------------------------------
                            case "TEXT":
                                // Formats the float with the parameter's own format string; TEXTN
                                // prefixes it with the parameter name and '='.
                                sh.TextFrame.TextRange.Text = par.ToString(x.currPar.Format);
                                break;
                            //----------------------------------------
                            case "TEXTN":
                                sh.TextFrame.TextRange.Text = x.currPar.Name + "=" + par.ToString(x.currPar.Format);
                                break;
                            //----------------------------------------
                            case "TRAD":
                                // Treats par as radians: par = π gives Convert_Degree(180), the
                                // same input TDEG gets from par = 180.
                                sh.TextFrame.TextRange.Text = Convert_Degree((180 * par) / Math.PI);
                                break;
                            //----------------------------------------
                            case "TRADN":
                                sh.TextFrame.TextRange.Text = x.currPar.Name + "=" + Convert_Degree((180 * par) / Math.PI);
                                break;
                            //----------------------------------------
                            case "TDEG":
                                sh.TextFrame.TextRange.Text = Convert_Degree(par);
                                break;
                            //----------------------------------------
                            case "TDEGN":
                                sh.TextFrame.TextRange.Text = x.currPar.Name + "=" + Convert_Degree(par);
                                break;
                            //------------------ Место размещения объека относительно точки координат, скорректированное на продолжительность
                            case "LEFT":
                                // Positions divide by 20 and sizes divide by ScaleM. Example: left =
                                // 100, dpu = 2 gives Left = 10.
                                sh.Left = left * dpu / 20;
                                break;
                            //-----------------
                            case "HCENTER":
                                // Centres the shape horizontally on the point. Example: left =
                                // 100, dpu = 2 gives 10, and with Width 30 Left becomes -5.
                                sh.Left = (left * dpu / 20) - (sh.Width / 2);
                                break;
                            //------------------
                            case "VCENTER":
                                // Centres vertically: Y0 = 200, par = 50, ScaleM = 1 gives top
                                // 150, dpu = 2 gives 15, and Height 10 makes Top 10.
                                sh.Top = (top * dpu / 20) - (sh.Height / 2);
                                break;
                            //------------------
                            case "TOP":
                                sh.Top = top * dpu / 20;
                                break;
                            //------------------
                            case "WIDTH":
                                // Example: par = 10, dpu = 2, ScaleM = 4 gives Width 5; WIDTH2 and
                                // HEIGHT2 double this.
                                sh.Width = par * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "WIDTH2":
                                sh.Width = 2 * par * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "HEIGHT":
                                sh.Height = par * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "HEIGHT2":
                                sh.Height = 2 * par * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "RADIUS":
                                // par is a radius, so both sides get the diameter: par = 10, dpu =
                                // 2, ScaleM = 4 gives 10 each; DIAM below uses par directly as the
                                // side.
                                sh.Height = 2 * par * dpu / x.ScaleM;
                                sh.Width = 2 * par * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "DIAM":
                                sh.Height = par * dpu / x.ScaleM;
                                sh.Width = par * dpu / x.ScaleM;
                                break;
                            //------------------
                            case "HARC":
                                // Left is assigned while the arc's two angle adjustments are set
                                // to 0 and 360, so the full-circle form is in place during the
                                // move, and the saved angles are written back afterwards; VARC
                                // does the same for Top.
                                angle1 = sh.Adjustments[1];
                                angle2 = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                sh.Left = (left * dpu / 20) - (sh.Width / 2);         // по X 
                                sh.Adjustments[1] = angle1;
                                sh.Adjustments[2] = angle2;
                                break;
                            //--------------------------------------------------------------------------
                            case "VARC":
                                angle1 = sh.Adjustments[1];
                                angle2 = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                sh.Top = (top * dpu / 20) - (sh.Height / 2);           // по y - сверху 
                                sh.Adjustments[1] = angle1;
                                sh.Adjustments[2] = angle2;
                                break;
                            //--------------------------------------------------------------------------
                            case "ANGLE1R":
                                angle1 = sh.Adjustments[1];
                                angle2 = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                // par is in radians and is mirrored before conversion: par = π/2
                                // gives 3π/2, so Adjustments[2] becomes 270, and Adjustments[1] is
                                // restored to its saved value.
                                par = (float)Math.PI * 2 - par;
                                sh.Adjustments[2] = (float)((180 * par) / Math.PI);
                                sh.Adjustments[1] = angle1;
                                break;
                            //--------------------------------------------------------------
                            case "ANGLE1":
                                angle1 = sh.Adjustments[1];
                                angle2 = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                // Same mirroring in degrees: par = 90 sets Adjustments[2] to 270.
                                par = 360 - par;
                                sh.Adjustments[2] = par;
                                sh.Adjustments[1] = angle1;
                                break;
                            //----------------------------------------
                            case "ANGLE2R":
                                angle1 = sh.Adjustments[1];
                                angle2 = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                // Mirrors into Adjustments[1] instead while Adjustments[2] gets
                                // back its saved value: par = π/2 gives 270 for Adjustments[1].
                                par = (float)Math.PI * 2 - par;
                                sh.Adjustments[2] = angle2;
                                sh.Adjustments[1] = (float)((180 * par) / Math.PI);
                                break;
                            //----------------------------------------
                            case "ANGLE2":
                                angle1 = sh.Adjustments[1];
                                angle2 = sh.Adjustments[2];
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                // par = 90 sets Adjustments[1] to 270, and Adjustments[2] is
                                // restored to angle2.
                                par = 360 - par;
                                sh.Adjustments[2] = angle2;
                                sh.Adjustments[1] = par;
                                break;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Assign failed:" + sh.Name);
                    }
                }
            // Returns x.NPar as held by x, not a count of the pairs applied here.
            return x.NPar;
        }
    }

}
