namespace ExcelAddInAdo
{
    public partial class ThisAddIn
    {
        /// <summary>The add-in's name, shown by the ribbon after Load Parts when prompting.</summary>
        public string Nick = "ExcelAddInAdo";
        /// <summary>The expression last loaded by the ribbon's Load Parts, and the ribbon itself.</summary>
        public SellaRix.OMathExp x;
        public RibbonExcelAdo r;

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
        }

        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        #endregion
    }
}
