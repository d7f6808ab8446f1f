// Stands in for PowerPoint loading the AdoMath add-in: `OfficeHost powerpoint DECK.xml` opens the
// presentation (the stand-in's XML file) in the stand-in application, creates the add-in with it and
// runs its startup, creates the ribbon and raises Load, then shows the window. Closing saves.
using System.IO;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace OfficeHost
{
    static class PowerPointMode
    {
        public static void Run(string[] args)
        {
            PowerPoint.Application app = new PowerPoint.Application();
            PowerPoint.Presentation deck = app.Presentations.Open(args[1]);
            PowerPointAddInAdo.ThisAddIn addIn = new PowerPointAddInAdo.ThisAddIn(app);
            addIn.OnStartup();
            PowerPointAddInAdo.RibbonPowerPointAdo ribbon = new PowerPointAddInAdo.RibbonPowerPointAdo();
            ribbon.OnLoad();
            string shown = Path.GetTempFileName();
            HostWindow.Run(addIn, ribbon, () =>
            {
                deck.SaveCopyAs(shown);
                return File.ReadAllText(shown);
            }, deck.Save);
            File.Delete(shown);
        }
    }
}
