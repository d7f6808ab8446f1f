// Stands in for Excel loading the AdoMath add-in: `OfficeHost excel BOOK.xml` opens the workbook
// (the stand-in's XML file) in the stand-in application, creates the add-in with it and runs its
// startup, creates the ribbon and raises Load, then shows the window. Closing saves the workbook.
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;

namespace OfficeHost
{
    static class ExcelMode
    {
        public static void Run(string[] args)
        {
            Excel.Application app = new Excel.Application();
            Excel.Workbook book = app.Workbooks.Open(args[1]);
            ExcelAddInAdo.ThisAddIn addIn = new ExcelAddInAdo.ThisAddIn(app);
            addIn.OnStartup();
            ExcelAddInAdo.RibbonExcelAdo ribbon = new ExcelAddInAdo.RibbonExcelAdo();
            ribbon.OnLoad();
            string shown = Path.GetTempFileName();
            HostWindow.Run(addIn, ribbon, () =>
            {
                book.SaveCopyAs(shown);
                return File.ReadAllText(shown);
            }, book.Save);
            File.Delete(shown);
        }
    }
}
