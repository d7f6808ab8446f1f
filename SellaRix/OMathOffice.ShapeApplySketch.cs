/*
 * Passes x and dpu to ShapeApply for each shape in c.Shapes, showing a message box if any step
 * fails.
 */
using System.Windows.Forms;

namespace SellaRix
{
    public partial class OMathOffice
    {
        public void ShapeApplySketch(OMathExp x, dynamic c, float dpu)
        {
            try
            {
                // One failing shape ends the loop, so earlier shapes keep their changes and later
                // ones are skipped.
                foreach (dynamic shape in c.Shapes)
                    ShapeApply(x, shape, dpu);
            }
            catch { MessageBox.Show("Skatch apply failed."); }
        }
    }
}
