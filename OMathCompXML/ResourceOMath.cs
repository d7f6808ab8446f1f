using System.IO;

namespace OMathCompXML
{
    /// <summary>
    /// Hands out the text of the XSLT 1.0 stylesheets built into this assembly (folder xslt/).
    /// Word, PowerPoint and Excel hold the same Office Math (m: namespace), so they share one.
    /// </summary>
    public static class ResourceOMath
    {
        public static string Word_oMath { get { return Read("OfficeMath.xslt"); } }
        public static string PowerPoint_oMath { get { return Read("OfficeMath.xslt"); } }
        public static string Excel_oMath { get { return Read("OfficeMath.xslt"); } }
        public static string MathML_oMath { get { return Read("MathML.xslt"); } }

        private static string Read(string name)
        {
            using (Stream s = typeof(ResourceOMath).Assembly.GetManifestResourceStream("OMathCompXML.xslt." + name))
            using (StreamReader r = new StreamReader(s))
            {
                return r.ReadToEnd();
            }
        }
    }
}
