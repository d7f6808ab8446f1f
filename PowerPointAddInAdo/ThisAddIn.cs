namespace PowerPointAddInAdo
{
    public partial class ThisAddIn
    {
        /// <summary>Name of the slide whose expression was last loaded or saved.</summary>
        public string Nick = "";
        /// <summary>The expression last loaded by the ribbon, and the ribbon itself.</summary>
        public SellaRix.OMathExp x;
        public RibbonPowerPointAdo r;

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
