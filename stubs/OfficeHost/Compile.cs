// Stands in for the Word macro that calls OMathComp (COM): it sets the fields the macro sets,
// calls the compile job for the file's kind and prints where the AdoMath file went.
using System;
using System.IO;
using System.Linq;
using System.Xml;
using OMathCompXML;

namespace OfficeHost
{
    static class Compile
    {
        // OfficeHost compile FILE [Sec] [sectionName]
        public static void Run(string[] args)
        {
            string file = Path.GetFullPath(args[1]);
            int Sec = args.Length > 2 ? int.Parse(args[2]) : 1;
            OMathComp comp = new OMathComp();
            comp.sectionName = args.Length > 3 ? args[3] : "";
            comp.Condense = true;
            comp.SubPrefix = "_";
            comp.DefaultFormat = "G4";
            // the AdoMath files go into a folder beside the file, named after it
            string extractPath = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));
            Directory.CreateDirectory(extractPath);
            var before = Directory.GetFiles(extractPath, "*AdoMath.xml").ToDictionary(f => f, f => File.GetLastWriteTimeUtc(f));
            string ext = Path.GetExtension(file).ToLowerInvariant();
            try
            {
                switch (ext)
                {
                    case ".docx": comp.CompileWord(file, extractPath, Sec); break;
                    case ".pptx": comp.CompilePPT(file, extractPath, Sec); break;
                    case ".xlsx": comp.CompileExcel(file, extractPath, Sec); break;
                    case ".vsdx": comp.CompileVisio(file, extractPath, Sec); break;
                    case ".xml": comp.CompileWordXML(Path.Combine(extractPath, Path.GetFileName(file)), File.ReadAllText(file), Sec); break;
                    case ".mml": comp.CompileMathML(Path.Combine(extractPath, Path.GetFileName(file)), File.ReadAllText(file), Sec); break;
                    default:
                        Console.WriteLine("unknown file kind: " + ext);
                        Environment.ExitCode = 1;
                        return;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("OMathComp gave " + e.GetType().Name + ": " + e.Message);
                Environment.ExitCode = 2;
            }
            string[] outs = Directory.GetFiles(extractPath, "*AdoMath.xml").Where(f => !before.ContainsKey(f) || before[f] != File.GetLastWriteTimeUtc(f)).ToArray();
            if (outs.Length == 0) Console.WriteLine("no AdoMath file written in " + extractPath);
            foreach (string f in outs)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(f);
                Console.WriteLine("AdoMath file: " + f);
                foreach (XmlElement eq in doc.SelectNodes("/XMLOMaths/EQ"))
                    Console.WriteLine("  EQ Sec=" + eq.GetAttribute("Sec") + " EID=" + eq.GetAttribute("EID") + " Text=" + eq.GetAttribute("Text"));
                XmlElement par = (XmlElement)doc.SelectSingleNode("//Parameters");
                if (par == null) continue;
                Console.WriteLine("  Parameters Eps=" + par.GetAttribute("Eps") + ": " +
                    string.Join(" ", par.SelectNodes("Para").Cast<XmlElement>().Select(p => p.GetAttribute("Name") + (p.GetAttribute("Calc") == "Yes" ? "*" : ""))));
            }
            if (comp.partName != null && Environment.ExitCode == 0)
                Console.WriteLine("custom part: property " + comp.partName + " = '" + comp.partKey + "', " +
                    (string.IsNullOrEmpty(comp.itemName) ? "no matching itemProps: nothing written back" : comp.itemName.Replace("Props", "") + " rewritten"));
        }
    }
}
