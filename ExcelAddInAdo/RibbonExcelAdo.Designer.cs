using Microsoft.Office.Tools.Ribbon;

namespace ExcelAddInAdo
{
    public partial class RibbonExcelAdo
    {
        /// <summary>Office (here OfficeHost or a test) creates the ribbon once the add-in has started.</summary>
        public RibbonExcelAdo()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary>Writes the expression into the workbook's tables, charts, shapes and parts; created in Load.</summary>
        public SellaRix.OMathOffice xo;

        internal RibbonButton buttonAbout;
        internal RibbonButton buttonReset;
        internal RibbonButton buttonSet;
        internal RibbonButton buttonPrintTable;
        internal RibbonButton buttonClearTable;
        internal RibbonButton buttonReadTable;
        internal RibbonButton buttonChart;
        internal RibbonButton buttonReadChart;
        internal RibbonButton buttonApplyCart;
        internal RibbonButton buttonSketch;
        internal RibbonButton buttonReadSketch;
        internal RibbonButton buttonApplySketch;
        internal RibbonButton buttonLoadParts;
        internal RibbonButton buttonSaveParts;
        internal RibbonButton buttonLoadXML;
        internal RibbonButton buttonSaveXML;
        internal RibbonButton buttonListPArts;
        internal RibbonButton buttonPTC;
        internal RibbonButton buttonCopyPars;
        internal RibbonButton buttonAnimateChart;
        internal RibbonButton buttonDown;
        internal RibbonButton buttonUp;
    }
}
