using System;

using Word = Microsoft.Office.Interop.Word;

namespace SellaRix {
    public partial class OMathOffice { 
        /// <summary>
        /// Sets one shape property in the chart for each assigned parameter that names a shape; a
        /// failure on one parameter skips only that parameter.
        /// </summary>
        private void _ShapeReadWordSketchX (OMathExp x,Word.Chart ch) {

            Word.Shape  a;
            string      b;
            string      c = "?";
            float       e = 1f;   // Convert Word Page XYscale to Word Points
            float       f = 3f;   // Convert Koo Grid to Word Points (72/24)
            try {
                 float i,j,p,r;
                 for (int s = 0; s < x.NPar; s++) {
                    c = x.GetParameterByIndex (s+1);
                    if (x.currPar.ShName != "" & x.currPar.Assign) {
                        try {
                            // An unknown shape name throws here and is swallowed by the inner
                            // catch, so the loop goes on to the next parameter.
                            a = ch.Shapes[x.currPar.ShName];
                            b = x.currPar.ShProperty;
                            // Both positions are computed for every property, used or not. Y is
                            // subtracted because page Top grows downward. With X0 = 10, Val = 6
                            // and ScaleM = 2, i = 3*(10 + 3) = 39 points.
                            i = f*(x.X0 + (float)x.currPar.Val/x.ScaleM);
                            j = f*(x.Y0 - (float)x.currPar.Val/x.ScaleM);
                            switch (b) {
                                case "TEXT"     : a.TextFrame.TextRange.Text = x.currPar.Val.ToString (x.currPar.Format);
                                    break;      
                                // Radians to degrees, so Val = π/2 is shown as 90.
                                case "TRAD"     : a.TextFrame.TextRange.Text = Convert_Degree (180*x.currPar.Val/Math.PI);
                                    break;
                                case "TDEG"     : a.TextFrame.TextRange.Text = Convert_Degree (x.currPar.Val);
                                    break;
                                case "LEFT"     : a.Left = i*e;
                                    break;
                                case "HCENTER"  : a.Left = (i - a.Width/2.0f)*e;
                                    break;
                                case "VCENTER"  : a.Top  = (j - a.Height/2.0f)*e;
                                    break;
                                case "TOP"      : a.Top  = j*e;
                                    break;
                                case "WIDTH"    : a.Width = (float)x.currPar.Val*72.0f/x.ScaleM;
                                    break;
                                case "HEIGHT"   : a.Height = (float)x.currPar.Val*72.0f/x.ScaleM;
                                    break;
                                case "RADIUS"   : a.Height = (float)x.currPar.Val*144.0f/x.ScaleM;
                                                  a.Width  = (float)x.currPar.Val*144.0f/x.ScaleM;
                                    break;
                                // With Val = 2 and ScaleM = 1, both sides become 144 points.
                                case "DIAM"     : a.Height = (float)x.currPar.Val*72.0f/x.ScaleM;
                                                  a.Width  = (float)x.currPar.Val*72.0f/x.ScaleM;
                                    break;
                                // The arc angles are saved and opened to a full 0–360 sweep before
                                // moving, then restored, so positioning is done on the whole
                                // circle; the restore must come last.
                                case "HARC"     : p = a.Adjustments[1];
                                                  r = a.Adjustments[2];
                                                  a.Adjustments[1] = 0.0f;
                                                  a.Adjustments[2] = 360.0f;
                                                  a.Left = (i - a.Width/2.0f)*e;
                                                  a.Adjustments[1] = p;
                                                  a.Adjustments[2] = r;
                                    break;
                                case "VARC"     : p = a.Adjustments[1];
                                                  r = a.Adjustments[2];
                                                  a.Adjustments[1] = 0.0f;
                                                  a.Adjustments[2] = 360.0f;
                                                  a.Top  = (j - a.Height/2.0f)*e;
                                                  a.Adjustments[1] = p;
                                                  a.Adjustments[2] = r;
                                    break;
                                case "ANGLE1"   : p = a.Adjustments[1];
                                                  r = a.Adjustments[2];
                                                  a.Adjustments[1] = 0.0f;
                                                  a.Adjustments[2] = 360.0f;
                                                  a.Adjustments[2] = (float)x.currPar.Val;
                                                  a.Adjustments[1] = p;
                                    break;
                                case "ANGLE2"   : p = a.Adjustments[1];
                                                  r = a.Adjustments[2];
                                                  a.Adjustments[1] = 0.0f;
                                                  a.Adjustments[2] = 360.0f;
                                                  a.Adjustments[2] = r;
                                                  a.Adjustments[1] = (float)x.currPar.Val;
                                    break;
                                default:
                                    // Paragraphs.Add takes a ref object, so the note is boxed
                                    // first; the loop then continues.
                                    object t = "Aborted:"+b;
                                    x.aDoc.Paragraphs.Add (ref t);
                                    break;
                            }
                        } catch {}
                    }
                }
            } catch {
                // Reached only by failures outside the per-parameter try, such as reading the
                // parameters.
                System.Windows.Forms.MessageBox.Show("Assign Shape Aborted: ");
            }
        }
    }
}
