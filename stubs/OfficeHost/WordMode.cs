// Stands in for Word loading the AdoMath add-in: `OfficeHost word DOC.xml` opens the document
// (the stand-in's XML file) in the stand-in application, creates the add-in with it and runs its
// startup, creates the ribbon and raises Load, then shows the window. Closing saves the document.
using Word = Microsoft.Office.Interop.Word;

namespace OfficeHost
{
    static class WordMode
    {
        public static void Run(string[] args)
        {
            Word.Application app = new Word.Application();
            Word.Document doc = app.Documents.Open(args[1]);
            WordAddInAdo.ThisAddIn addIn = new WordAddInAdo.ThisAddIn(app);
            addIn.OnStartup();
            WordAddInAdo.RibbonWordAdo ribbon = new WordAddInAdo.RibbonWordAdo();
            ribbon.OnLoad();
            HostWindow.Run(addIn, ribbon, () => doc.WordOpenXML, doc.Save);
        }
    }
}
