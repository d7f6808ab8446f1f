// Stands in for the Office host programs (Excel, Word, PowerPoint) and for the Word macro that
// calls OMathComp: each mode does Office's part and no more.
using System;

namespace OfficeHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            switch (args.Length > 1 ? args[0] : "")
            {
                case "compile": Compile.Run(args); break;
                case "powerpoint": PowerPointMode.Run(args); break;
                case "excel": ExcelMode.Run(args); break;
                case "word": WordMode.Run(args); break;
                default:
                    Console.WriteLine("usage: OfficeHost compile FILE [Sec] [sectionName]");
                    Console.WriteLine("       OfficeHost excel|word|powerpoint DOCUMENT.xml");
                    Environment.ExitCode = 1;
                    break;
            }
        }
    }
}
