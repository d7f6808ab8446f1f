// The part of ThisAddIn and Globals that VSTO generates, for the VSTO stand-in in stubs/Office/Tools.
using Word = Microsoft.Office.Interop.Word;

namespace WordAddInAdo
{
    public partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        public Word.Application Application;

        /// <summary>Office creates the add-in with its application (here: OfficeHost or a test).</summary>
        public ThisAddIn(Word.Application application)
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
    }
}
