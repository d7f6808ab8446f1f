// The part of ThisAddIn and Globals that VSTO generates, for the VSTO stand-in in stubs/Office/Tools.
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace PowerPointAddInAdo
{
    public partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        public PowerPoint.Application Application;

        /// <summary>Office creates the add-in with its application (here: OfficeHost or a test).</summary>
        public ThisAddIn(PowerPoint.Application application)
        {
            Application = application;
            Globals.Factory = new Microsoft.Office.Tools.Factory();
            Globals.ThisAddIn = this;
            InternalStartup();
        }
    }

    public sealed partial class Globals
    {
        private Globals() { }

        public static ThisAddIn ThisAddIn;

        public static Microsoft.Office.Tools.Factory Factory;

        internal static ThisRibbonCollection Ribbons
        {
            get { return new ThisRibbonCollection(Factory.GetRibbonFactory()); }
        }
    }

    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }
    }
}
