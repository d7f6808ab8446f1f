// Stands in for the add-in's generated resources (Resources.resx and its images are not in the
// project): each image the ribbon designer reads is a blank bitmap.
using System.Drawing;

namespace ExcelAddInAdo.Properties
{
    internal class Resources
    {
        internal static Bitmap Ada_About { get { return new Bitmap(32, 32); } }

        internal static Bitmap ReLoad { get { return new Bitmap(32, 32); } }

        internal static Bitmap OMath_Write { get { return new Bitmap(32, 32); } }

        internal static Bitmap OMath_Graph { get { return new Bitmap(32, 32); } }

        internal static Bitmap SellaRix { get { return new Bitmap(32, 32); } }
    }
}
