// Stands in for Word loading the AdoMath add-in: `OfficeHost word DOC.xml` opens the document
// (the stand-in's XML file) in the stand-in application, creates the add-in with it and runs its
// startup, creates the ribbon and raises Load, then shows the window. Closing saves the document.
using System;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeHost
{
    static class WordMode
    {
        public static void Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: OfficeHost word DOC.xml");
                Environment.ExitCode = 1;
                return;
            }
            Word.Application app = new Word.Application();
            Word.Document doc = app.Documents.Open(args[1]);
            WordAddInAdo.ThisAddIn addIn = new WordAddInAdo.ThisAddIn(app);
            addIn.OnStartup();
            WordAddInAdo.RibbonWordAdo ribbon = new WordAddInAdo.RibbonWordAdo();
            ribbon.OnLoad();
            Application.EnableVisualStyles();
            Application.Run(new HostWindow(ribbon, () => doc.WordOpenXML, doc.Save));
            addIn.OnShutdown();
        }
    }
}
