/*
 * Applies the values of an OMathExp to a dynamically typed drawing shape. The shape's Alt Text
 * holds segments separated by '|', each written as PROP=name, and the segments are applied in
 * order. For each segment the named parameter is looked up, and its value is read from x.currPar.
 * The switch then writes text, position, size or arc angles, dividing model units by ScaleM and
 * multiplying by dpu. A failure is reported and the loop moves on to the next segment.
 */
using System;
using System.Windows.Forms;

namespace SellaRix
{
    public partial class OMathOffice
    {


        public int ShapeApply(OMathExp x, dynamic sh, float dpu)
        {

            string txt = sh.AlternativeText; // параметры задаются Alt Text фигуры
            // A null Alt Text throws here, before any segment is applied. Text without '|' gives a
            // single segment.
            string[] arraySt = txt.Split('|');

            foreach (string s in arraySt)
            {
                // Segments without '=' are skipped. Only the first '=' splits the segment, so
                // "TEXT=a=b" gives prop TEXT and name "a=b".
                if (s.Contains("="))
                {
                    int i = s.IndexOf("=");
                    string prop = s.Substring(0, i);
                    string nam = s.Substring(i + 1);
                    // The returned index overwrites i and is never read again. The values below
                    // come from x.currPar.
                    i = x.GetParameterByName(nam);
                    if (x.Prompt) MessageBox.Show("Apply: " + nam + " prop:" + prop);
                    float par;
                    // Any exception from reading Val or casting it to float leaves par at 0, and
                    // the segment is still applied using that 0.
                    try
                    {
                        par = (float)x.currPar.Val; // if var
                    }
                    catch // if formula
                    {
                        par = 0;
                    }

                    try
                    {
                        // par is divided by ScaleM and offset from the origin, and top subtracts
                        // it. Example: X0=10, Y0=10, ScaleM=2 and par=4 give left 12 and top 8.
                        float left = x.X0 + par / x.ScaleM;
                        float top = x.Y0 - par / x.ScaleM;
                        switch (prop)
                        {
                            case "TEXT": // one param
                                sh.TextFrame2.TextRange.Text = par.ToString(x.currPar.Format);
                                break;
                            case "TEXTN":// text = name + par
                                sh.TextFrame2.TextRange.Text = x.currPar.Name + "=" + par.ToString(x.currPar.Format);
                                break;
                            case "TRAD": // one param = angle radians
                                // Converts radians to degrees before formatting, so par = π gives
                                // 180.
                                sh.TextFrame2.TextRange.Text = Convert_Degree(180f * par / Math.PI);
                                break;
                            case "TRADN":// one param = angle radians with name
                                sh.TextFrame2.TextRange.Text = x.currPar.Name + "=" + Convert_Degree(180f * par / Math.PI);
                                break;
                            case "TDEG":// one param = angle degrrees
                                sh.TextFrame2.TextRange.Text = Convert_Degree(par);
                                break;
                            case "TDEGN":// one param = angle degrees with Name
                                sh.TextFrame2.TextRange.Text = x.currPar.Name + "=" + Convert_Degree(par);
                                break;
                            case "LEFT":
                                sh.Left = left * dpu;
                                break;
                            case "HCENTER":
                                // Shifts left by Width*dpu/144. With dpu = 72 that is half the
                                // width, which puts the shape's middle at left.
                                sh.Left = left * dpu - sh.Width * dpu / 144;
                                break;
                            case "VCENTER":
                                sh.Top = top * dpu - sh.Height * dpu / 144;
                                break;
                            case "TOP":
                                sh.Top = top * dpu;
                                break;
                            case "WIDTH":
                                // Sizes use only ScaleM and dpu, with no origin offset. WIDTH2 and
                                // HEIGHT2 double par.
                                sh.Width = par * dpu / x.ScaleM;
                                break;
                            case "WIDTH2":
                                sh.Width = 2 * par * dpu / x.ScaleM;
                                break;

                            case "HEIGHT":
                                sh.Height = par * dpu / x.ScaleM;
                                break;
                            case "HEIGHT2":
                                sh.Height = 2 * par * dpu / x.ScaleM;
                                break;
                            // RADIUS gives a square box of side 2·par and DIAM a square box of
                            // side par, both in scaled units.
                            case "RADIUS":
                                sh.Height = 2 * par * dpu / x.ScaleM;
                                sh.Width = 2 * par * dpu / x.ScaleM;
                                break;
                            case "DIAM":
                                sh.Height = par * dpu / x.ScaleM;
                                sh.Width = par * dpu / x.ScaleM;
                                break;

                            case "HARC": // регулировать положение дуги по горизонтали
                                // The two arc angles are saved, set to a full 0–360 sweep while
                                // Left is computed from Width, and then restored, so the arc keeps
                                // its angles after the move.
                                float angle1 = sh.Adjustments[1]; // угол первой точки
                                float angle2 = sh.Adjustments[2]; // угол второй точки
                                sh.Adjustments[1] = 0;
                                sh.Adjustments[2] = 360;
                                sh.Left = left * dpu - sh.Width * dpu / 144;
                                sh.Adjustments[1] = angle1;
                                sh.Adjustments[2] = angle2;
                                break;
                            case "VARC": // регулировать положение дуги по вертикали

                                // Same save, widen and restore as HARC, applied to Top and Height.
                                angle1 = sh.Adjustments[1]; // угол первой точки
                                angle2 = sh.Adjustments[2]; // угол второй точки
                                sh.Adjustments[1] = 0; sh.Adjustments[2] = 360;
                                sh.Top = top * dpu - sh.Height * dpu / 144;
                                sh.Adjustments[1] = angle1;
                                sh.Adjustments[2] = angle2;

                                break;
                            case "ANGLE1R":
                                angle1 = sh.Adjustments[1]; // угол первой точки
                                angle2 = sh.Adjustments[2]; // угол второй точки

                                sh.Adjustments[1] = 0; sh.Adjustments[2] = 360;
                                // par is read as radians and mirrored. For example, π/2 becomes
                                // 3π/2, which is written as 270 into Adjustments[2];
                                // Adjustments[1] gets its saved value back.
                                par = 2 * (float)Math.PI - par; // если по часовой дуга
                                sh.Adjustments[2] = (float)(180f * par / Math.PI);
                                sh.Adjustments[1] = angle1;

                                break;
                            case "ANGLE1":
                                angle1 = sh.Adjustments[1]; // угол первой точки
                                angle2 = sh.Adjustments[2]; // угол второй точки

                                sh.Adjustments[1] = 0; sh.Adjustments[2] = 360;
                                // Degrees counterpart of ANGLE1R: par = 90 is written as 270 into
                                // Adjustments[2].
                                par = 360 - par; // если против часовой
                                sh.Adjustments[2] = par;
                                sh.Adjustments[1] = angle1;

                                break;
                            case "ANGLE2R":
                                angle1 = sh.Adjustments[1]; // угол первой точки
                                angle2 = sh.Adjustments[2]; // угол второй точки

                                sh.Adjustments[1] = 0; sh.Adjustments[2] = 360;
                                // Mirrored as in ANGLE1R, but the converted angle goes into
                                // Adjustments[1], and Adjustments[2] gets its saved value back.
                                par = 2 * (float)Math.PI - par; // если по часовой дуга
                                sh.Adjustments[2] = angle2;
                                sh.Adjustments[1] = (float)(180f * par / Math.PI);

                                break;
                            case "ANGLE2":
                                angle1 = sh.Adjustments[1]; // угол первой точки
                                angle2 = sh.Adjustments[2]; // угол второй точки

                                sh.Adjustments[1] = 0; sh.Adjustments[2] = 360;
                                // Degrees counterpart of ANGLE2R: 360 - par goes into
                                // Adjustments[1].
                                par = 360 - par; // если против часовой дуга
                                sh.Adjustments[2] = angle2;
                                sh.Adjustments[1] = par;
                                break;
                        }
                    }
                    catch
                    {
                        // Names the shape and the parameter. The remaining segments are still
                        // applied.
                        MessageBox.Show("Assign failed:" + sh.Name + " / " + nam);
                    }
                }
            }



            // NPar is read after all segments have been applied, so the caller gets its value as
            // it stands then.
            return x.NPar; // вдруг изменилась переменная
        }
    }
}
