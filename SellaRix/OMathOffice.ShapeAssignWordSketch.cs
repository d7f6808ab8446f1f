/*
 * Pushes parameter values from an OMathExp onto named shapes of a Word chart, moving, sizing,
 * relabeling or re-angling each one. For each parameter index the method calls GetParameterByIndex
 * with a 1-based index and then reads x.currPar, so the property switch works on whatever that
 * field holds after the call. Grid values are turned into points through X0, Y0, ScaleM and the
 * fixed scale factors. A failure on one shape is swallowed so the loop moves on, and only an error
 * outside that inner block reaches the message box.
 */
using System;

using Word = Microsoft.Office.Interop.Word;

namespace SellaRix {
    public partial class OMathOffice { 
        private void ShapeAssignWordSketch (OMathExp x,Word.Chart ch) {

            Word.Shape  sh;
            string      prop;
            string      nam = "?";
            float       xyScale = 1f;     // Convert Word Page XYscale to Word Points
            float       gridScale = 3f;   // Convert Koo Grid to Word Points (72/24)
            try {
                 float left,top,angle1,angle2;
                 for (int s = 0; s < x.NPar; s++) {
                    nam = x.GetParameterByIndex (s+1);
                    // Only parameters with a non-empty shape name and Assign set are applied; the
                    // rest leave the chart untouched.
                    if (x.currPar.ShName != "" & x.currPar.Assign) {
                        try {
                            // A name the chart lacks makes this lookup throw, which the empty
                            // catch below absorbs, so that parameter is skipped silently.
                            sh = ch.Shapes[x.currPar.ShName];
                            prop = x.currPar.ShProperty;
                            // Both positions are computed for every property, used or not. Y is
                            // subtracted because page Top grows downward. With X0 = 10, Val = 6
                            // and ScaleM = 2, left = 3*(10 + 3) = 39 points.
                            left = gridScale*(x.X0 + (float)x.currPar.Val/x.ScaleM);
                            top = gridScale*(x.Y0 - (float)x.currPar.Val/x.ScaleM);
                            switch (prop) {
                                case "TEXT"     : sh.TextFrame.TextRange.Text = x.currPar.Val.ToString (x.currPar.Format);
                                    break;      
                                // TRAD treats Val as radians, so Val = π/2 becomes 90 before
                                // Convert_Degree formats it.
                                case "TRAD"     : sh.TextFrame.TextRange.Text = Convert_Degree (180*x.currPar.Val/Math.PI);
                                    break;
                                case "TDEG"     : sh.TextFrame.TextRange.Text = Convert_Degree (x.currPar.Val);
                                    break;
                                case "LEFT"     : sh.Left = left*xyScale;
                                    break;
                                // Centers the shape on the computed x: with left = 39 and Width =
                                // 20, Left becomes 29.
                                case "HCENTER"  : sh.Left = (left - sh.Width/2.0f)*xyScale;
                                    break;
                                case "VCENTER"  : sh.Top  = (top - sh.Height/2.0f)*xyScale;
                                    break;
                                case "TOP"      : sh.Top  = top*xyScale;
                                    break;
                                // Sizes use 72 points per unit divided by ScaleM, so Val = 4 with
                                // ScaleM = 2 gives 144 points.
                                case "WIDTH"    : sh.Width = (float)x.currPar.Val*72.0f/x.ScaleM;
                                    break;
                                case "HEIGHT"   : sh.Height = (float)x.currPar.Val*72.0f/x.ScaleM;
                                    break;
                                // The doubled factor makes the radius fill the full height and
                                // width: Val = 1 with ScaleM = 2 gives 72 points each.
                                case "RADIUS"   : sh.Height = (float)x.currPar.Val*144.0f/x.ScaleM;
                                                  sh.Width  = (float)x.currPar.Val*144.0f/x.ScaleM;
                                    break;
                                case "DIAM"     : sh.Height = (float)x.currPar.Val*72.0f/x.ScaleM;
                                                  sh.Width  = (float)x.currPar.Val*72.0f/x.ScaleM;
                                    break;
                                // Saves both arc angles and opens the arc to a full 0 to 360 sweep
                                // while repositioning, then writes the saved angles back.
                                case "HARC"     : angle1 = sh.Adjustments[1];
                                                  angle2 = sh.Adjustments[2];
                                                  sh.Adjustments[1] = 0.0f;
                                                  sh.Adjustments[2] = 360.0f;
                                                  sh.Left = (left - sh.Width/2.0f)*xyScale;
                                                  sh.Adjustments[1] = angle1;
                                                  sh.Adjustments[2] = angle2;
                                    break;
                                case "VARC"     : angle1 = sh.Adjustments[1];
                                                  angle2 = sh.Adjustments[2];
                                                  sh.Adjustments[1] = 0.0f;
                                                  sh.Adjustments[2] = 360.0f;
                                                  sh.Top  = (top - sh.Height/2.0f)*xyScale;
                                                  sh.Adjustments[1] = angle1;
                                                  sh.Adjustments[2] = angle2;
                                    break;
                                // ANGLE1 writes Val into Adjustments[2] and restores the saved
                                // Adjustments[1], while ANGLE2 below does the reverse and writes
                                // Val into Adjustments[1].
                                case "ANGLE1"   : angle1 = sh.Adjustments[1];
                                                  angle2 = sh.Adjustments[2];
                                                  sh.Adjustments[1] = 0.0f;
                                                  sh.Adjustments[2] = 360.0f;
                                                  sh.Adjustments[2] = (float)x.currPar.Val;
                                                  sh.Adjustments[1] = angle1;
                                    break;
                                case "ANGLE2"   : angle1 = sh.Adjustments[1];
                                                  angle2 = sh.Adjustments[2];
                                                  sh.Adjustments[1] = 0.0f;
                                                  sh.Adjustments[2] = 360.0f;
                                                  sh.Adjustments[2] = angle2;
                                                  sh.Adjustments[1] = (float)x.currPar.Val;
                                    break;
                                default:
                                    // An unknown property name is reported by appending a
                                    // paragraph with "Aborted:" and that name to x.aDoc instead of
                                    // throwing.
                                    object t = "Aborted:"+prop;
                                    x.aDoc.Paragraphs.Add (ref t);
                                    break;
                            }
                        } catch {}
                    }
                }
            } catch {
                // Reached only for errors outside the per-shape try, such as in the loop, the
                // parameter lookup or the condition check.
                System.Windows.Forms.MessageBox.Show("Assign Shape Aborted: ");
            }
        }
    }
}
