namespace WordAddInAdo
{
    partial class RibbonWordAdo : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private System.ComponentModel.IContainer components = null;

        public RibbonWordAdo()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Microsoft.Office.Tools.Ribbon.RibbonGroup groupPrint;
            Microsoft.Office.Tools.Ribbon.RibbonDialogLauncher ribbonDialogLauncherImpl1 = this.Factory.CreateRibbonDialogLauncher();
            Microsoft.Office.Tools.Ribbon.RibbonDialogLauncher ribbonDialogLauncherImpl2 = this.Factory.CreateRibbonDialogLauncher();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonWordAdo));
            this.comboBoxList = this.Factory.CreateRibbonComboBox();
            this.menuPrint = this.Factory.CreateRibbonMenu();
            this.buttonPrintTable = this.Factory.CreateRibbonButton();
            this.buttonPrintBookmarks = this.Factory.CreateRibbonButton();
            this.buttonReadBookmarks = this.Factory.CreateRibbonButton();
            this.buttonClearTable = this.Factory.CreateRibbonButton();
            this.buttonReadTable = this.Factory.CreateRibbonButton();
            this.buttonSelectTable = this.Factory.CreateRibbonButton();
            this.tabAdoMath = this.Factory.CreateRibbonTab();
            this.groupAbout = this.Factory.CreateRibbonGroup();
            this.buttonAbout = this.Factory.CreateRibbonButton();
            this.buttonReset = this.Factory.CreateRibbonButton();
            this.groupDocument = this.Factory.CreateRibbonGroup();
            this.comboBoxSection = this.Factory.CreateRibbonComboBox();
            this.comboBoxBook = this.Factory.CreateRibbonComboBox();
            this.editBoxNameCopy = this.Factory.CreateRibbonEditBox();
            this.labelSheet = this.Factory.CreateRibbonLabel();
            this.groupParams = this.Factory.CreateRibbonGroup();
            this.comboBoxPar = this.Factory.CreateRibbonComboBox();
            this.editBoxVal = this.Factory.CreateRibbonEditBox();
            this.buttonSet = this.Factory.CreateRibbonButton();
            this.checkBoxCalc = this.Factory.CreateRibbonCheckBox();
            this.checkBoxPrn = this.Factory.CreateRibbonCheckBox();
            this.checkBoxGraph = this.Factory.CreateRibbonCheckBox();
            this.groupModals = this.Factory.CreateRibbonGroup();
            this.toggleButtonSketch = this.Factory.CreateRibbonToggleButton();
            this.toggleButtonChart = this.Factory.CreateRibbonToggleButton();
            this.toggleButtonExport = this.Factory.CreateRibbonToggleButton();
            this.checkBoxLog = this.Factory.CreateRibbonCheckBox();
            this.checkBoxCumulative = this.Factory.CreateRibbonCheckBox();
            this.toggleButtonParts = this.Factory.CreateRibbonToggleButton();
            this.groupChart = this.Factory.CreateRibbonGroup();
            this.comboBoxChartName = this.Factory.CreateRibbonComboBox();
            this.comboBoxCanvasName = this.Factory.CreateRibbonComboBox();
            this.menuChart = this.Factory.CreateRibbonMenu();
            this.buttonChart = this.Factory.CreateRibbonButton();
            this.buttonReadChart = this.Factory.CreateRibbonButton();
            this.buttonApplyCart = this.Factory.CreateRibbonButton();
            this.groupSketch = this.Factory.CreateRibbonGroup();
            this.comboBoxSketchName = this.Factory.CreateRibbonComboBox();
            this.comboBoxShapeName = this.Factory.CreateRibbonComboBox();
            this.menuSketch = this.Factory.CreateRibbonMenu();
            this.buttonSketch = this.Factory.CreateRibbonButton();
            this.buttonReadSketch = this.Factory.CreateRibbonButton();
            this.buttonApplySketch = this.Factory.CreateRibbonButton();
            this.editBoxShapeName = this.Factory.CreateRibbonEditBox();
            this.editBoxAltText = this.Factory.CreateRibbonEditBox();
            this.editBoxZOrder = this.Factory.CreateRibbonEditBox();
            this.groupParts = this.Factory.CreateRibbonGroup();
            this.checkBoxExternal = this.Factory.CreateRibbonCheckBox();
            this.checkBoxKeep = this.Factory.CreateRibbonCheckBox();
            this.comboBoxParts = this.Factory.CreateRibbonComboBox();
            this.menuXML = this.Factory.CreateRibbonMenu();
            this.buttonLoadParts = this.Factory.CreateRibbonButton();
            this.buttonSaveParts = this.Factory.CreateRibbonButton();
            this.buttonLoadXML = this.Factory.CreateRibbonButton();
            this.buttonSaveXML = this.Factory.CreateRibbonButton();
            this.buttonGetSec = this.Factory.CreateRibbonButton();
            this.buttonCopyPars = this.Factory.CreateRibbonButton();
            this.buttonPTC = this.Factory.CreateRibbonButton();
            this.groupExport = this.Factory.CreateRibbonGroup();
            this.buttonExportWord = this.Factory.CreateRibbonButton();
            this.buttonExportExcel = this.Factory.CreateRibbonButton();
            this.buttonExportPPT = this.Factory.CreateRibbonButton();
            groupPrint = this.Factory.CreateRibbonGroup();
            groupPrint.SuspendLayout();
            this.tabAdoMath.SuspendLayout();
            this.groupAbout.SuspendLayout();
            this.groupDocument.SuspendLayout();
            this.groupParams.SuspendLayout();
            this.groupModals.SuspendLayout();
            this.groupChart.SuspendLayout();
            this.groupSketch.SuspendLayout();
            this.groupParts.SuspendLayout();
            this.groupExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPrint
            // 
            groupPrint.Items.Add(this.comboBoxList);
            groupPrint.Items.Add(this.menuPrint);
            groupPrint.Label = "Print";
            groupPrint.Name = "groupPrint";
            // 
            // comboBoxList
            // 
            this.comboBoxList.Label = "Table";
            this.comboBoxList.Name = "comboBoxList";
            this.comboBoxList.ScreenTip = "Excel List Object Name";
            this.comboBoxList.SizeString = "xxxxxxxxxxxxxxxx";
            this.comboBoxList.Text = "1";
            this.comboBoxList.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxList_TextChanged);
            // 
            // menuPrint
            // 
            this.menuPrint.Items.Add(this.buttonPrintTable);
            this.menuPrint.Items.Add(this.buttonPrintBookmarks);
            this.menuPrint.Items.Add(this.buttonReadBookmarks);
            this.menuPrint.Items.Add(this.buttonClearTable);
            this.menuPrint.Items.Add(this.buttonReadTable);
            this.menuPrint.Items.Add(this.buttonSelectTable);
            this.menuPrint.Label = "Print";
            this.menuPrint.Name = "menuPrint";
            // 
            // buttonPrintTable
            // 
            this.buttonPrintTable.Image = global::WordAddInAdo.Properties.Resources.OMath_Write;
            this.buttonPrintTable.Label = "Print Table";
            this.buttonPrintTable.Name = "buttonPrintTable";
            this.buttonPrintTable.ScreenTip = "Print Result Table";
            this.buttonPrintTable.ShowImage = true;
            this.buttonPrintTable.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonPrintTable_Click);
            // 
            // buttonPrintBookmarks
            // 
            this.buttonPrintBookmarks.Image = global::WordAddInAdo.Properties.Resources.OMath_Write;
            this.buttonPrintBookmarks.Label = "Print Book";
            this.buttonPrintBookmarks.Name = "buttonPrintBookmarks";
            this.buttonPrintBookmarks.ScreenTip = "Print Result at Bookmark placeholders";
            this.buttonPrintBookmarks.ShowImage = true;
            this.buttonPrintBookmarks.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonPrintBookmarks_Click);
            // 
            // buttonReadBookmarks
            // 
            this.buttonReadBookmarks.Image = global::WordAddInAdo.Properties.Resources.OMath_Write;
            this.buttonReadBookmarks.Label = "Read Book";
            this.buttonReadBookmarks.Name = "buttonReadBookmarks";
            this.buttonReadBookmarks.ScreenTip = "Read Token values from Bookmarks";
            this.buttonReadBookmarks.ShowImage = true;
            this.buttonReadBookmarks.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonReadBookmarks_Click);
            // 
            // buttonClearTable
            // 
            this.buttonClearTable.Image = global::WordAddInAdo.Properties.Resources.OMath_Write;
            this.buttonClearTable.Label = "Clear Table";
            this.buttonClearTable.Name = "buttonClearTable";
            this.buttonClearTable.ScreenTip = "Resize table 3x2";
            this.buttonClearTable.ShowImage = true;
            this.buttonClearTable.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonClearTable_Click);
            // 
            // buttonReadTable
            // 
            this.buttonReadTable.Image = global::WordAddInAdo.Properties.Resources.OMath_Write;
            this.buttonReadTable.Label = "Read Table";
            this.buttonReadTable.Name = "buttonReadTable";
            this.buttonReadTable.ScreenTip = "Read Token values from Result table";
            this.buttonReadTable.ShowImage = true;
            this.buttonReadTable.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonReadTable_Click);
            // 
            // buttonSelectTable
            // 
            this.buttonSelectTable.Image = global::WordAddInAdo.Properties.Resources.OMath_Write;
            this.buttonSelectTable.Label = "Select Table";
            this.buttonSelectTable.Name = "buttonSelectTable";
            this.buttonSelectTable.ScreenTip = "Select Table Range";
            this.buttonSelectTable.ShowImage = true;
            this.buttonSelectTable.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSelectTable_Click);
            // 
            // tabAdoMath
            // 
            this.tabAdoMath.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tabAdoMath.Groups.Add(this.groupAbout);
            this.tabAdoMath.Groups.Add(this.groupDocument);
            this.tabAdoMath.Groups.Add(this.groupParams);
            this.tabAdoMath.Groups.Add(this.groupModals);
            this.tabAdoMath.Groups.Add(groupPrint);
            this.tabAdoMath.Groups.Add(this.groupChart);
            this.tabAdoMath.Groups.Add(this.groupSketch);
            this.tabAdoMath.Groups.Add(this.groupParts);
            this.tabAdoMath.Groups.Add(this.groupExport);
            this.tabAdoMath.Label = "AdoMath";
            this.tabAdoMath.Name = "tabAdoMath";
            // 
            // groupAbout
            // 
            this.groupAbout.Items.Add(this.buttonAbout);
            this.groupAbout.Items.Add(this.buttonReset);
            this.groupAbout.Label = "About";
            this.groupAbout.Name = "groupAbout";
            // 
            // buttonAbout
            // 
            this.buttonAbout.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonAbout.Image = global::WordAddInAdo.Properties.Resources.Ada_About;
            this.buttonAbout.Label = "About";
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.ScreenTip = "About AdoMath";
            this.buttonAbout.ShowImage = true;
            this.buttonAbout.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonAbout_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonReset.Image = global::WordAddInAdo.Properties.Resources.ReLoad;
            this.buttonReset.Label = "Reset";
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.ScreenTip = "Scan Document & Collect Document Objects to Use";
            this.buttonReset.ShowImage = true;
            this.buttonReset.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonReset_Click);
            // 
            // groupDocument
            // 
            this.groupDocument.Items.Add(this.comboBoxSection);
            this.groupDocument.Items.Add(this.comboBoxBook);
            this.groupDocument.Items.Add(this.editBoxNameCopy);
            this.groupDocument.Items.Add(this.labelSheet);
            this.groupDocument.Label = "Document";
            this.groupDocument.Name = "groupDocument";
            // 
            // comboBoxSection
            // 
            this.comboBoxSection.Label = "Section";
            this.comboBoxSection.Name = "comboBoxSection";
            this.comboBoxSection.ScreenTip = "Word Section (recommend new section for every  model";
            this.comboBoxSection.SizeString = "xxxxxxxx";
            this.comboBoxSection.Text = "1";
            this.comboBoxSection.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxSection_TextChanged);
            // 
            // comboBoxBook
            // 
            this.comboBoxBook.Label = "Book";
            this.comboBoxBook.Name = "comboBoxBook";
            this.comboBoxBook.ScreenTip = "BookPrefix used for Bookmarking (range for Tables collection)";
            this.comboBoxBook.SizeString = "xxxxxxxxxxxxxxxx";
            this.comboBoxBook.Text = "1";
            this.comboBoxBook.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxBook_TextChanged);
            // 
            // editBoxNameCopy
            // 
            this.editBoxNameCopy.Label = "Copy";
            this.editBoxNameCopy.Name = "editBoxNameCopy";
            this.editBoxNameCopy.Text = null;
            this.editBoxNameCopy.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.editBoxNameCopy_TextChanged);
            // 
            // labelSheet
            // 
            this.labelSheet.Label = "WordDoc";
            this.labelSheet.Name = "labelSheet";
            this.labelSheet.ScreenTip = "Document Name / Active Section";
            this.labelSheet.Visible = false;
            // 
            // groupParams
            // 
            this.groupParams.DialogLauncher = ribbonDialogLauncherImpl1;
            this.groupParams.Items.Add(this.comboBoxPar);
            this.groupParams.Items.Add(this.editBoxVal);
            this.groupParams.Items.Add(this.buttonSet);
            this.groupParams.Items.Add(this.checkBoxCalc);
            this.groupParams.Items.Add(this.checkBoxPrn);
            this.groupParams.Items.Add(this.checkBoxGraph);
            this.groupParams.Label = "Params";
            this.groupParams.Name = "groupParams";
            this.groupParams.DialogLauncherClick += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.groupParams_DialogLauncherClick);
            // 
            // comboBoxPar
            // 
            this.comboBoxPar.Label = "Par";
            this.comboBoxPar.Name = "comboBoxPar";
            this.comboBoxPar.ScreenTip = "Workspace Parameter";
            this.comboBoxPar.SizeString = "xxxxxxxx";
            this.comboBoxPar.Text = "1";
            this.comboBoxPar.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxPar_TextChanged);
            // 
            // editBoxVal
            // 
            this.editBoxVal.Label = "Value";
            this.editBoxVal.Name = "editBoxVal";
            this.editBoxVal.ScreenTip = "Parametar Value";
            this.editBoxVal.Text = null;
            // 
            // buttonSet
            // 
            this.buttonSet.Label = "Set";
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.ScreenTip = "Set Entered Value";
            this.buttonSet.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSet_Click);
            // 
            // checkBoxCalc
            // 
            this.checkBoxCalc.Label = "Calc";
            this.checkBoxCalc.Name = "checkBoxCalc";
            this.checkBoxCalc.ScreenTip = "Unchek for Input Parateters (skipped in evaluation)";
            // 
            // checkBoxPrn
            // 
            this.checkBoxPrn.Label = "Prn";
            this.checkBoxPrn.Name = "checkBoxPrn";
            this.checkBoxPrn.ScreenTip = "To be included Print Table";
            // 
            // checkBoxGraph
            // 
            this.checkBoxGraph.Label = "Graph";
            this.checkBoxGraph.Name = "checkBoxGraph";
            this.checkBoxGraph.ScreenTip = "To be Charted";
            // 
            // groupModals
            // 
            this.groupModals.DialogLauncher = ribbonDialogLauncherImpl2;
            this.groupModals.Items.Add(this.toggleButtonSketch);
            this.groupModals.Items.Add(this.toggleButtonChart);
            this.groupModals.Items.Add(this.toggleButtonExport);
            this.groupModals.Items.Add(this.checkBoxLog);
            this.groupModals.Items.Add(this.checkBoxCumulative);
            this.groupModals.Items.Add(this.toggleButtonParts);
            this.groupModals.Label = "Modals";
            this.groupModals.Name = "groupModals";
            this.groupModals.DialogLauncherClick += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.groupModals_DialogLauncherClick);
            // 
            // toggleButtonSketch
            // 
            this.toggleButtonSketch.Label = "Sketch";
            this.toggleButtonSketch.Name = "toggleButtonSketch";
            this.toggleButtonSketch.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.toggleButtonSketch_Click);
            // 
            // toggleButtonChart
            // 
            this.toggleButtonChart.Label = "Chart";
            this.toggleButtonChart.Name = "toggleButtonChart";
            this.toggleButtonChart.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.toggleButtonChart_Click);
            // 
            // toggleButtonExport
            // 
            this.toggleButtonExport.Label = "Export";
            this.toggleButtonExport.Name = "toggleButtonExport";
            this.toggleButtonExport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.toggleButtonExport_Click);
            // 
            // checkBoxLog
            // 
            this.checkBoxLog.Label = "LogScale";
            this.checkBoxLog.Name = "checkBoxLog";
            this.checkBoxLog.ScreenTip = "x-Axis in Logaritmic scale";
            // 
            // checkBoxCumulative
            // 
            this.checkBoxCumulative.Label = "Cumulative";
            this.checkBoxCumulative.Name = "checkBoxCumulative";
            this.checkBoxCumulative.ScreenTip = "keep previus series in Chart";
            // 
            // toggleButtonParts
            // 
            this.toggleButtonParts.Label = "XMLParts";
            this.toggleButtonParts.Name = "toggleButtonParts";
            this.toggleButtonParts.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.toggleButtonParts_Click);
            // 
            // groupChart
            // 
            this.groupChart.Items.Add(this.comboBoxChartName);
            this.groupChart.Items.Add(this.comboBoxCanvasName);
            this.groupChart.Items.Add(this.menuChart);
            this.groupChart.Label = "Chart";
            this.groupChart.Name = "groupChart";
            this.groupChart.Visible = false;
            // 
            // comboBoxChartName
            // 
            this.comboBoxChartName.Label = "Chart";
            this.comboBoxChartName.Name = "comboBoxChartName";
            this.comboBoxChartName.ScreenTip = "Word Chart Name";
            this.comboBoxChartName.SizeString = "xxxxxxxxxxxxxxxx";
            this.comboBoxChartName.Text = "1";
            this.comboBoxChartName.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxChartName_TextChanged);
            // 
            // comboBoxCanvasName
            // 
            this.comboBoxCanvasName.Label = "Canvas";
            this.comboBoxCanvasName.Name = "comboBoxCanvasName";
            this.comboBoxCanvasName.ScreenTip = "Word Canvas Name";
            this.comboBoxCanvasName.SizeString = "xxxxxxxxxxxxxxxx";
            this.comboBoxCanvasName.Text = "1";
            this.comboBoxCanvasName.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxCanvasName_TextChanged);
            // 
            // menuChart
            // 
            this.menuChart.Items.Add(this.buttonChart);
            this.menuChart.Items.Add(this.buttonReadChart);
            this.menuChart.Items.Add(this.buttonApplyCart);
            this.menuChart.Label = "Chart";
            this.menuChart.Name = "menuChart";
            // 
            // buttonChart
            // 
            this.buttonChart.Image = global::WordAddInAdo.Properties.Resources.OMath_Graph;
            this.buttonChart.Label = "Chart Series";
            this.buttonChart.Name = "buttonChart";
            this.buttonChart.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonChart.ShowImage = true;
            this.buttonChart.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonChart_Click);
            // 
            // buttonReadChart
            // 
            this.buttonReadChart.Image = ((System.Drawing.Image)(resources.GetObject("buttonReadChart.Image")));
            this.buttonReadChart.Label = "Read Canvas";
            this.buttonReadChart.Name = "buttonReadChart";
            this.buttonReadChart.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonReadChart.ShowImage = true;
            this.buttonReadChart.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonReadChart_Click);
            // 
            // buttonApplyCart
            // 
            this.buttonApplyCart.Image = ((System.Drawing.Image)(resources.GetObject("buttonApplyCart.Image")));
            this.buttonApplyCart.Label = "Apply Canvas";
            this.buttonApplyCart.Name = "buttonApplyCart";
            this.buttonApplyCart.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonApplyCart.ShowImage = true;
            this.buttonApplyCart.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonApplyCart_Click);
            // 
            // groupSketch
            // 
            this.groupSketch.Items.Add(this.comboBoxSketchName);
            this.groupSketch.Items.Add(this.comboBoxShapeName);
            this.groupSketch.Items.Add(this.menuSketch);
            this.groupSketch.Items.Add(this.editBoxShapeName);
            this.groupSketch.Items.Add(this.editBoxAltText);
            this.groupSketch.Items.Add(this.editBoxZOrder);
            this.groupSketch.Label = "Sketch";
            this.groupSketch.Name = "groupSketch";
            this.groupSketch.Visible = false;
            // 
            // comboBoxSketchName
            // 
            this.comboBoxSketchName.Label = "Sketch";
            this.comboBoxSketchName.Name = "comboBoxSketchName";
            this.comboBoxSketchName.ScreenTip = "Word Sketch Name";
            this.comboBoxSketchName.SizeString = "xxxxxxxxxxxxxxxx";
            this.comboBoxSketchName.Text = "1";
            this.comboBoxSketchName.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxSketchName_TextChanged);
            // 
            // comboBoxShapeName
            // 
            this.comboBoxShapeName.Label = "Shape";
            this.comboBoxShapeName.Name = "comboBoxShapeName";
            this.comboBoxShapeName.Text = null;
            this.comboBoxShapeName.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxShapeName_TextChanged);
            // 
            // menuSketch
            // 
            this.menuSketch.Items.Add(this.buttonSketch);
            this.menuSketch.Items.Add(this.buttonReadSketch);
            this.menuSketch.Items.Add(this.buttonApplySketch);
            this.menuSketch.Label = "Sketch";
            this.menuSketch.Name = "menuSketch";
            // 
            // buttonSketch
            // 
            this.buttonSketch.Image = global::WordAddInAdo.Properties.Resources.SellaRix;
            this.buttonSketch.Label = "Skatch Series";
            this.buttonSketch.Name = "buttonSketch";
            this.buttonSketch.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonSketch.ShowImage = true;
            this.buttonSketch.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSketch_Click);
            // 
            // buttonReadSketch
            // 
            this.buttonReadSketch.Image = ((System.Drawing.Image)(resources.GetObject("buttonReadSketch.Image")));
            this.buttonReadSketch.Label = "Read";
            this.buttonReadSketch.Name = "buttonReadSketch";
            this.buttonReadSketch.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonReadSketch.ShowImage = true;
            this.buttonReadSketch.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonReadSketch_Click);
            // 
            // buttonApplySketch
            // 
            this.buttonApplySketch.Image = ((System.Drawing.Image)(resources.GetObject("buttonApplySketch.Image")));
            this.buttonApplySketch.Label = "Apply";
            this.buttonApplySketch.Name = "buttonApplySketch";
            this.buttonApplySketch.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonApplySketch.ShowImage = true;
            this.buttonApplySketch.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonApplySketch_Click);
            // 
            // editBoxShapeName
            // 
            this.editBoxShapeName.Label = "Name";
            this.editBoxShapeName.Name = "editBoxShapeName";
            this.editBoxShapeName.Text = null;
            this.editBoxShapeName.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.editBoxShapeName_TextChanged);
            // 
            // editBoxAltText
            // 
            this.editBoxAltText.Label = "AltText";
            this.editBoxAltText.Name = "editBoxAltText";
            this.editBoxAltText.Text = null;
            this.editBoxAltText.Visible = false;
            this.editBoxAltText.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.editBoxAltText_TextChanged_1);
            // 
            // editBoxZOrder
            // 
            this.editBoxZOrder.Label = "ZOrder";
            this.editBoxZOrder.Name = "editBoxZOrder";
            this.editBoxZOrder.Text = null;
            this.editBoxZOrder.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.editBoxZOrder_TextChanged);
            // 
            // groupParts
            // 
            this.groupParts.Items.Add(this.checkBoxExternal);
            this.groupParts.Items.Add(this.checkBoxKeep);
            this.groupParts.Items.Add(this.comboBoxParts);
            this.groupParts.Items.Add(this.menuXML);
            this.groupParts.Label = "XMLParts";
            this.groupParts.Name = "groupParts";
            // 
            // checkBoxExternal
            // 
            this.checkBoxExternal.Label = "Extra";
            this.checkBoxExternal.Name = "checkBoxExternal";
            this.checkBoxExternal.ScreenTip = "Show / Hide LoadFile";
            this.checkBoxExternal.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.checkBoxExternal_Click);
            // 
            // checkBoxKeep
            // 
            this.checkBoxKeep.Label = "KeepInit";
            this.checkBoxKeep.Name = "checkBoxKeep";
            this.checkBoxKeep.ScreenTip = "Show / Hide LoadFile";
            // 
            // comboBoxParts
            // 
            this.comboBoxParts.Label = "XML Parts";
            this.comboBoxParts.Name = "comboBoxParts";
            this.comboBoxParts.ScreenTip = "Custom XML Parts";
            this.comboBoxParts.SizeString = "xxxxxxxxxxxxxxxx";
            this.comboBoxParts.Text = "1";
            // 
            // menuXML
            // 
            this.menuXML.Items.Add(this.buttonLoadParts);
            this.menuXML.Items.Add(this.buttonSaveParts);
            this.menuXML.Items.Add(this.buttonLoadXML);
            this.menuXML.Items.Add(this.buttonSaveXML);
            this.menuXML.Items.Add(this.buttonGetSec);
            this.menuXML.Items.Add(this.buttonCopyPars);
            this.menuXML.Items.Add(this.buttonPTC);
            this.menuXML.Label = "XML Parts";
            this.menuXML.Name = "menuXML";
            // 
            // buttonLoadParts
            // 
            this.buttonLoadParts.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoadParts.Image")));
            this.buttonLoadParts.Label = "Load";
            this.buttonLoadParts.Name = "buttonLoadParts";
            this.buttonLoadParts.ScreenTip = "Load XML Parts";
            this.buttonLoadParts.ShowImage = true;
            this.buttonLoadParts.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonLoadParts_Click);
            // 
            // buttonSaveParts
            // 
            this.buttonSaveParts.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveParts.Image")));
            this.buttonSaveParts.Label = "Save";
            this.buttonSaveParts.Name = "buttonSaveParts";
            this.buttonSaveParts.ScreenTip = "Save XML Parts";
            this.buttonSaveParts.ShowImage = true;
            this.buttonSaveParts.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSaveParts_Click);
            // 
            // buttonLoadXML
            // 
            this.buttonLoadXML.Label = "Load File";
            this.buttonLoadXML.Name = "buttonLoadXML";
            this.buttonLoadXML.ScreenTip = "Load Load file - OMath XML Expression tree";
            this.buttonLoadXML.ShowImage = true;
            this.buttonLoadXML.Visible = false;
            this.buttonLoadXML.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonLoadXML_Click);
            // 
            // buttonSaveXML
            // 
            this.buttonSaveXML.Label = "Save File";
            this.buttonSaveXML.Name = "buttonSaveXML";
            this.buttonSaveXML.ScreenTip = "Load Load file - OMath XML Expression tree";
            this.buttonSaveXML.ShowImage = true;
            this.buttonSaveXML.Visible = false;
            this.buttonSaveXML.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSaveXML_Click);
            // 
            // buttonGetSec
            // 
            this.buttonGetSec.Label = "Get Sec";
            this.buttonGetSec.Name = "buttonGetSec";
            this.buttonGetSec.ScreenTip = "Get Section Index of Current Word Selection";
            this.buttonGetSec.ShowImage = true;
            this.buttonGetSec.Visible = false;
            this.buttonGetSec.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonGetSec_Click);
            // 
            // buttonCopyPars
            // 
            this.buttonCopyPars.Label = "CopyPars";
            this.buttonCopyPars.Name = "buttonCopyPars";
            this.buttonCopyPars.ScreenTip = "Get Section Index of Current Word Selection";
            this.buttonCopyPars.ShowImage = true;
            this.buttonCopyPars.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonCopyPars_Click);
            // 
            // buttonPTC
            // 
            this.buttonPTC.Label = "PTC";
            this.buttonPTC.Name = "buttonPTC";
            this.buttonPTC.ScreenTip = "Convert Point to Coma Decimal Separator";
            this.buttonPTC.ShowImage = true;
            this.buttonPTC.Visible = false;
            this.buttonPTC.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonPTC_Click);
            // 
            // groupExport
            // 
            this.groupExport.Items.Add(this.buttonExportWord);
            this.groupExport.Items.Add(this.buttonExportExcel);
            this.groupExport.Items.Add(this.buttonExportPPT);
            this.groupExport.Label = "Export Section";
            this.groupExport.Name = "groupExport";
            this.groupExport.Visible = false;
            // 
            // buttonExportWord
            // 
            this.buttonExportWord.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportWord.Image")));
            this.buttonExportWord.Label = "Word";
            this.buttonExportWord.Name = "buttonExportWord";
            this.buttonExportWord.ScreenTip = "Export Current Section in Active WorkDocument";
            this.buttonExportWord.ShowImage = true;
            this.buttonExportWord.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonExportWord_Click);
            // 
            // buttonExportExcel
            // 
            this.buttonExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportExcel.Image")));
            this.buttonExportExcel.Label = "Excel";
            this.buttonExportExcel.Name = "buttonExportExcel";
            this.buttonExportExcel.ScreenTip = "Export Current Section in Active Excel Worksheet";
            this.buttonExportExcel.ShowImage = true;
            this.buttonExportExcel.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonExportExcel_Click);
            // 
            // buttonExportPPT
            // 
            this.buttonExportPPT.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportPPT.Image")));
            this.buttonExportPPT.Label = "PowerPoint";
            this.buttonExportPPT.Name = "buttonExportPPT";
            this.buttonExportPPT.ScreenTip = "Export Current Section in Active PowerPoint Slide";
            this.buttonExportPPT.ShowImage = true;
            this.buttonExportPPT.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonExportPPT_Click);
            // 
            // RibbonWordAdo
            // 
            this.Name = "RibbonWordAdo";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tabAdoMath);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.RibbonWordAdo_Load);
            groupPrint.ResumeLayout(false);
            groupPrint.PerformLayout();
            this.tabAdoMath.ResumeLayout(false);
            this.tabAdoMath.PerformLayout();
            this.groupAbout.ResumeLayout(false);
            this.groupAbout.PerformLayout();
            this.groupDocument.ResumeLayout(false);
            this.groupDocument.PerformLayout();
            this.groupParams.ResumeLayout(false);
            this.groupParams.PerformLayout();
            this.groupModals.ResumeLayout(false);
            this.groupModals.PerformLayout();
            this.groupChart.ResumeLayout(false);
            this.groupChart.PerformLayout();
            this.groupSketch.ResumeLayout(false);
            this.groupSketch.PerformLayout();
            this.groupParts.ResumeLayout(false);
            this.groupParts.PerformLayout();
            this.groupExport.ResumeLayout(false);
            this.groupExport.PerformLayout();
            this.ResumeLayout(false);

        }

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tabAdoMath;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupAbout;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupDocument;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxSection;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel labelSheet;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupParams;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxList;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupModals;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxLog;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxCumulative;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupChart;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxChartName;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupSketch;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxSketchName;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupParts;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxParts;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxBook;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxExternal;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxCanvasName;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupExport;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxPar;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxVal;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxCalc;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxPrn;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxGraph;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButtonSketch;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButtonChart;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButtonExport;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButtonParts;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxNameCopy;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menuXML;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menuPrint;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxShapeName;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxShapeName;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxAltText;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menuSketch;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menuChart;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxZOrder;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxKeep;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonAbout;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonApplyCart;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonApplySketch;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonChart;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonClearTable;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonCopyPars;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonExportExcel;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonExportPPT;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonExportWord;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonGetSec;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonLoadParts;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonLoadXML;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonPTC;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonPrintBookmarks;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonPrintTable;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonReadBookmarks;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonReadChart;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonReadSketch;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonReadTable;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonReset;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonSaveParts;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonSaveXML;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonSelectTable;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonSet;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonSketch;
    }
}
