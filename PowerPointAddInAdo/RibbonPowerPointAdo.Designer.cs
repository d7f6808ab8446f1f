namespace PowerPointAddInAdo
{
    partial class RibbonPowerPointAdo : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RibbonPowerPointAdo()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.Office.Tools.Ribbon.RibbonDialogLauncher dialogLauncherImpl1 = this.Factory.CreateRibbonDialogLauncher();
            Microsoft.Office.Tools.Ribbon.RibbonDialogLauncher dialogLauncherImpl2 = this.Factory.CreateRibbonDialogLauncher();
            Microsoft.Office.Tools.Ribbon.RibbonDialogLauncher dialogLauncherImpl3 = this.Factory.CreateRibbonDialogLauncher();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonPowerPointAdo));
            this.tabAdoMath = this.Factory.CreateRibbonTab();
            this.groupAbout = this.Factory.CreateRibbonGroup();
            this.buttonAbout = this.Factory.CreateRibbonButton();
            this.buttonReset = this.Factory.CreateRibbonButton();
            this.groupDocument = this.Factory.CreateRibbonGroup();
            this.comboBoxSection = this.Factory.CreateRibbonComboBox();
            this.comboBoxNo = this.Factory.CreateRibbonComboBox();
            this.labelSheet = this.Factory.CreateRibbonLabel();
            this.groupParams = this.Factory.CreateRibbonGroup();
            this.comboBoxPar = this.Factory.CreateRibbonComboBox();
            this.editBoxVal = this.Factory.CreateRibbonEditBox();
            this.buttonSet = this.Factory.CreateRibbonButton();
            this.checkBoxPrn = this.Factory.CreateRibbonCheckBox();
            this.checkBoxGraph = this.Factory.CreateRibbonCheckBox();
            this.checkBoxCalc = this.Factory.CreateRibbonCheckBox();
            this.groupModals = this.Factory.CreateRibbonGroup();
            this.toggleButtonSketch = this.Factory.CreateRibbonToggleButton();
            this.toggleButtonChart = this.Factory.CreateRibbonToggleButton();
            this.toggleButtonPrint = this.Factory.CreateRibbonToggleButton();
            this.checkBoxLog = this.Factory.CreateRibbonCheckBox();
            this.checkBoxCumulative = this.Factory.CreateRibbonCheckBox();
            this.toggleButtonParts = this.Factory.CreateRibbonToggleButton();
            this.groupPrint = this.Factory.CreateRibbonGroup();
            this.comboBoxList = this.Factory.CreateRibbonComboBox();
            this.menuPrint1 = this.Factory.CreateRibbonMenu();
            this.buttonPrintTable = this.Factory.CreateRibbonButton();
            this.buttonReadTable = this.Factory.CreateRibbonButton();
            this.buttonClearTable = this.Factory.CreateRibbonButton();
            this.checkBoxAutoEval = this.Factory.CreateRibbonCheckBox();
            this.groupChart = this.Factory.CreateRibbonGroup();
            this.comboBoxChartName = this.Factory.CreateRibbonComboBox();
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
            this.groupParts = this.Factory.CreateRibbonGroup();
            this.checkBoxExternal = this.Factory.CreateRibbonCheckBox();
            this.checkBoxKeep = this.Factory.CreateRibbonCheckBox();
            this.comboBoxParts = this.Factory.CreateRibbonComboBox();
            this.editBoxNameCopy = this.Factory.CreateRibbonEditBox();
            this.menuXML = this.Factory.CreateRibbonMenu();
            this.buttonLoadParts = this.Factory.CreateRibbonButton();
            this.buttonSaveParts = this.Factory.CreateRibbonButton();
            this.buttonLoadXML = this.Factory.CreateRibbonButton();
            this.buttonSaveXML = this.Factory.CreateRibbonButton();
            this.buttonCopyPars = this.Factory.CreateRibbonButton();
            this.buttonPTC = this.Factory.CreateRibbonButton();
            this.buttonCopyName = this.Factory.CreateRibbonButton();
            this.groupAnimate = this.Factory.CreateRibbonGroup();
            this.buttonAnimateChart = this.Factory.CreateRibbonButton();
            this.editBoxDelay = this.Factory.CreateRibbonEditBox();
            this.comboBoxSeq = this.Factory.CreateRibbonComboBox();
            this.comboBoxIndex = this.Factory.CreateRibbonComboBox();
            this.buttonDown = this.Factory.CreateRibbonButton();
            this.buttonUp = this.Factory.CreateRibbonButton();
            this.tabAdoMath.SuspendLayout();
            this.groupAbout.SuspendLayout();
            this.groupDocument.SuspendLayout();
            this.groupParams.SuspendLayout();
            this.groupModals.SuspendLayout();
            this.groupPrint.SuspendLayout();
            this.groupChart.SuspendLayout();
            this.groupSketch.SuspendLayout();
            this.groupParts.SuspendLayout();
            this.groupAnimate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAdoMath
            // 
            this.tabAdoMath.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tabAdoMath.Groups.Add(this.groupAbout);
            this.tabAdoMath.Groups.Add(this.groupDocument);
            this.tabAdoMath.Groups.Add(this.groupParams);
            this.tabAdoMath.Groups.Add(this.groupModals);
            this.tabAdoMath.Groups.Add(this.groupPrint);
            this.tabAdoMath.Groups.Add(this.groupChart);
            this.tabAdoMath.Groups.Add(this.groupSketch);
            this.tabAdoMath.Groups.Add(this.groupParts);
            this.tabAdoMath.Groups.Add(this.groupAnimate);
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
            this.buttonAbout.Image = global::PowerPointAddInAdo.Properties.Resources.Ada_About;
            this.buttonAbout.Label = "About";
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.ScreenTip = "About AdoMath";
            this.buttonAbout.ShowImage = true;
            this.buttonAbout.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonAbout_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonReset.Image = global::PowerPointAddInAdo.Properties.Resources.ReLoad;
            this.buttonReset.Label = "Reset";
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.ShowImage = true;
            this.buttonReset.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonReset_Click);
            // 
            // groupDocument
            // 
            this.groupDocument.Items.Add(this.comboBoxSection);
            this.groupDocument.Items.Add(this.comboBoxNo);
            this.groupDocument.Items.Add(this.labelSheet);
            this.groupDocument.Label = "Document";
            this.groupDocument.Name = "groupDocument";
            // 
            // comboBoxSection
            // 
            this.comboBoxSection.Label = "Slide";
            this.comboBoxSection.Name = "comboBoxSection";
            this.comboBoxSection.ScreenTip = "Word Section / PPT Slide index";
            this.comboBoxSection.SizeString = "xxxxxxxx";
            this.comboBoxSection.Text = "1";
            this.comboBoxSection.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxSection_TextChanged);
            // 
            // comboBoxNo
            // 
            this.comboBoxNo.Label = "Aux";
            this.comboBoxNo.Name = "comboBoxNo";
            this.comboBoxNo.ScreenTip = "Word Section / PPT Slide index";
            this.comboBoxNo.SizeString = "xxxxxxxx";
            this.comboBoxNo.Text = "1";
            this.comboBoxNo.Visible = false;
            this.comboBoxNo.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxNo_TextChanged);
            // 
            // labelSheet
            // 
            this.labelSheet.Label = "Slide";
            this.labelSheet.Name = "labelSheet";
            // 
            // groupParams
            // 
            this.groupParams.DialogLauncher = dialogLauncherImpl1;
            this.groupParams.Items.Add(this.comboBoxPar);
            this.groupParams.Items.Add(this.editBoxVal);
            this.groupParams.Items.Add(this.buttonSet);
            this.groupParams.Items.Add(this.checkBoxPrn);
            this.groupParams.Items.Add(this.checkBoxGraph);
            this.groupParams.Items.Add(this.checkBoxCalc);
            this.groupParams.Label = "Params";
            this.groupParams.Name = "groupParams";
            this.groupParams.DialogLauncherClick += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.groupParams_DialogLauncherClick);
            // 
            // comboBoxPar
            // 
            this.comboBoxPar.Label = "Par";
            this.comboBoxPar.Name = "comboBoxPar";
            this.comboBoxPar.ScreenTip = "Workspace parameter";
            this.comboBoxPar.SizeString = "xxxxxxxx";
            this.comboBoxPar.Text = "1";
            this.comboBoxPar.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxPar_TextChanged);
            // 
            // editBoxVal
            // 
            this.editBoxVal.Label = "Value";
            this.editBoxVal.Name = "editBoxVal";
            this.editBoxVal.Text = null;
            // 
            // buttonSet
            // 
            this.buttonSet.Label = "Set";
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSet_Click);
            // 
            // checkBoxPrn
            // 
            this.checkBoxPrn.Label = "Prn";
            this.checkBoxPrn.Name = "checkBoxPrn";
            this.checkBoxPrn.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.checkBoxPrn_Click);
            // 
            // checkBoxGraph
            // 
            this.checkBoxGraph.Label = "Graph";
            this.checkBoxGraph.Name = "checkBoxGraph";
            // 
            // checkBoxCalc
            // 
            this.checkBoxCalc.Label = "Calc";
            this.checkBoxCalc.Name = "checkBoxCalc";
            this.checkBoxCalc.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.checkBoxCalc_Click);
            // 
            // groupModals
            // 
            this.groupModals.DialogLauncher = dialogLauncherImpl2;
            this.groupModals.Items.Add(this.toggleButtonSketch);
            this.groupModals.Items.Add(this.toggleButtonChart);
            this.groupModals.Items.Add(this.toggleButtonPrint);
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
            // toggleButtonPrint
            // 
            this.toggleButtonPrint.Label = "Print";
            this.toggleButtonPrint.Name = "toggleButtonPrint";
            this.toggleButtonPrint.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.toggleButtonPrint_Click);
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
            // groupPrint
            // 
            dialogLauncherImpl3.Enabled = false;
            this.groupPrint.DialogLauncher = dialogLauncherImpl3;
            this.groupPrint.Items.Add(this.comboBoxList);
            this.groupPrint.Items.Add(this.menuPrint1);
            this.groupPrint.Items.Add(this.checkBoxAutoEval);
            this.groupPrint.Label = "Print";
            this.groupPrint.Name = "groupPrint";
            this.groupPrint.Visible = false;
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
            // menuPrint1
            // 
            this.menuPrint1.Items.Add(this.buttonPrintTable);
            this.menuPrint1.Items.Add(this.buttonReadTable);
            this.menuPrint1.Items.Add(this.buttonClearTable);
            this.menuPrint1.Label = "Print";
            this.menuPrint1.Name = "menuPrint1";
            // 
            // buttonPrintTable
            // 
            this.buttonPrintTable.Image = global::PowerPointAddInAdo.Properties.Resources.OMath_Write;
            this.buttonPrintTable.Label = "Print params";
            this.buttonPrintTable.Name = "buttonPrintTable";
            this.buttonPrintTable.ScreenTip = "Print Result Table";
            this.buttonPrintTable.ShowImage = true;
            this.buttonPrintTable.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonPrintTable_Click);
            // 
            // buttonReadTable
            // 
            this.buttonReadTable.Label = "Read Table";
            this.buttonReadTable.Name = "buttonReadTable";
            this.buttonReadTable.ScreenTip = "Read Token values from Result table";
            this.buttonReadTable.ShowImage = true;
            this.buttonReadTable.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonReadTable_Click);
            // 
            // buttonClearTable
            // 
            this.buttonClearTable.Label = "Clear Table";
            this.buttonClearTable.Name = "buttonClearTable";
            this.buttonClearTable.ScreenTip = "Resize Print Table";
            this.buttonClearTable.ShowImage = true;
            this.buttonClearTable.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonClearTable_Click);
            // 
            // checkBoxAutoEval
            // 
            this.checkBoxAutoEval.Checked = true;
            this.checkBoxAutoEval.Label = "AutoEval";
            this.checkBoxAutoEval.Name = "checkBoxAutoEval";
            // 
            // groupChart
            // 
            this.groupChart.Items.Add(this.comboBoxChartName);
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
            this.buttonChart.Image = global::PowerPointAddInAdo.Properties.Resources.OMath_Graph;
            this.buttonChart.Label = "Chart Series";
            this.buttonChart.Name = "buttonChart";
            this.buttonChart.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonChart.ShowImage = true;
            this.buttonChart.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonChart_Click);
            // 
            // buttonReadChart
            // 
            this.buttonReadChart.Image = ((System.Drawing.Image)(resources.GetObject("buttonReadChart.Image")));
            this.buttonReadChart.Label = "Read";
            this.buttonReadChart.Name = "buttonReadChart";
            this.buttonReadChart.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonReadChart.ShowImage = true;
            this.buttonReadChart.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonReadChart_Click);
            // 
            // buttonApplyCart
            // 
            this.buttonApplyCart.Image = ((System.Drawing.Image)(resources.GetObject("buttonApplyCart.Image")));
            this.buttonApplyCart.Label = "Apply";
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
            this.groupSketch.Label = "Sketch";
            this.groupSketch.Name = "groupSketch";
            this.groupSketch.Visible = false;
            // 
            // comboBoxSketchName
            // 
            this.comboBoxSketchName.Label = "Sketch";
            this.comboBoxSketchName.Name = "comboBoxSketchName";
            this.comboBoxSketchName.ScreenTip = "Word Chart Name";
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
            this.buttonSketch.Image = global::PowerPointAddInAdo.Properties.Resources.SellaRix;
            this.buttonSketch.Label = "Sketch Series";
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
            this.buttonApplySketch.Label = "Sketch Apply";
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
            this.editBoxAltText.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.editBoxAltText_TextChanged);
            // 
            // groupParts
            // 
            this.groupParts.Items.Add(this.checkBoxExternal);
            this.groupParts.Items.Add(this.checkBoxKeep);
            this.groupParts.Items.Add(this.comboBoxParts);
            this.groupParts.Items.Add(this.editBoxNameCopy);
            this.groupParts.Items.Add(this.menuXML);
            this.groupParts.Label = "XMLParts";
            this.groupParts.Name = "groupParts";
            this.groupParts.Visible = false;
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
            this.comboBoxParts.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxParts_TextChanged);
            // 
            // editBoxNameCopy
            // 
            this.editBoxNameCopy.Label = "Copy";
            this.editBoxNameCopy.Name = "editBoxNameCopy";
            this.editBoxNameCopy.Text = null;
            this.editBoxNameCopy.Visible = false;
            // 
            // menuXML
            // 
            this.menuXML.Items.Add(this.buttonLoadParts);
            this.menuXML.Items.Add(this.buttonSaveParts);
            this.menuXML.Items.Add(this.buttonLoadXML);
            this.menuXML.Items.Add(this.buttonSaveXML);
            this.menuXML.Items.Add(this.buttonCopyPars);
            this.menuXML.Items.Add(this.buttonPTC);
            this.menuXML.Items.Add(this.buttonCopyName);
            this.menuXML.Label = "XML Parts";
            this.menuXML.Name = "menuXML";
            // 
            // buttonLoadParts
            // 
            this.buttonLoadParts.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoadParts.Image")));
            this.buttonLoadParts.Label = "Load Parts";
            this.buttonLoadParts.Name = "buttonLoadParts";
            this.buttonLoadParts.ScreenTip = "Load Load file - OMath XML Expression tree";
            this.buttonLoadParts.ShowImage = true;
            this.buttonLoadParts.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonLoadParts_Click);
            // 
            // buttonSaveParts
            // 
            this.buttonSaveParts.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveParts.Image")));
            this.buttonSaveParts.Label = "Save Parts";
            this.buttonSaveParts.Name = "buttonSaveParts";
            this.buttonSaveParts.ScreenTip = "Load Load file - OMath XML Expression tree";
            this.buttonSaveParts.ShowImage = true;
            this.buttonSaveParts.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSaveParts_Click);
            // 
            // buttonLoadXML
            // 
            this.buttonLoadXML.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoadXML.Image")));
            this.buttonLoadXML.Label = "Load File";
            this.buttonLoadXML.Name = "buttonLoadXML";
            this.buttonLoadXML.ScreenTip = "Load Load file - OMath XML Expression tree";
            this.buttonLoadXML.ShowImage = true;
            this.buttonLoadXML.Visible = false;
            this.buttonLoadXML.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonLoadXML_Click);
            // 
            // buttonSaveXML
            // 
            this.buttonSaveXML.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveXML.Image")));
            this.buttonSaveXML.Label = "Save File";
            this.buttonSaveXML.Name = "buttonSaveXML";
            this.buttonSaveXML.ScreenTip = "Load Load file - OMath XML Expression tree";
            this.buttonSaveXML.ShowImage = true;
            this.buttonSaveXML.Visible = false;
            this.buttonSaveXML.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSaveFile_Click);
            // 
            // buttonCopyPars
            // 
            this.buttonCopyPars.Label = "CopyPars";
            this.buttonCopyPars.Name = "buttonCopyPars";
            this.buttonCopyPars.ScreenTip = "Get Section Index of Current Word Selection";
            this.buttonCopyPars.ShowImage = true;
            this.buttonCopyPars.Visible = false;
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
            // buttonCopyName
            // 
            this.buttonCopyName.Label = "CopyName";
            this.buttonCopyName.Name = "buttonCopyName";
            this.buttonCopyName.ScreenTip = "Get Section Index of Current Word Selection";
            this.buttonCopyName.ShowImage = true;
            this.buttonCopyName.Visible = false;
            this.buttonCopyName.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonCopyName_Click);
            // 
            // groupAnimate
            // 
            this.groupAnimate.Items.Add(this.buttonAnimateChart);
            this.groupAnimate.Items.Add(this.editBoxDelay);
            this.groupAnimate.Items.Add(this.comboBoxSeq);
            this.groupAnimate.Items.Add(this.comboBoxIndex);
            this.groupAnimate.Items.Add(this.buttonDown);
            this.groupAnimate.Items.Add(this.buttonUp);
            this.groupAnimate.Label = "Animate";
            this.groupAnimate.Name = "groupAnimate";
            this.groupAnimate.Visible = false;
            // 
            // buttonAnimateChart
            // 
            this.buttonAnimateChart.Image = ((System.Drawing.Image)(resources.GetObject("buttonAnimateChart.Image")));
            this.buttonAnimateChart.Label = "Animate";
            this.buttonAnimateChart.Name = "buttonAnimateChart";
            this.buttonAnimateChart.ScreenTip = "Append selected tokens as Chart Series";
            this.buttonAnimateChart.ShowImage = true;
            this.buttonAnimateChart.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonAnimateChart_Click);
            // 
            // editBoxDelay
            // 
            this.editBoxDelay.Label = "Delay";
            this.editBoxDelay.Name = "editBoxDelay";
            this.editBoxDelay.Text = null;
            this.editBoxDelay.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.editBoxDelay_TextChanged);
            // 
            // comboBoxSeq
            // 
            this.comboBoxSeq.Label = "Path";
            this.comboBoxSeq.Name = "comboBoxSeq";
            this.comboBoxSeq.ScreenTip = "Animation Paths";
            this.comboBoxSeq.SizeString = "xxxxxxxx";
            this.comboBoxSeq.Text = "1";
            // 
            // comboBoxIndex
            // 
            this.comboBoxIndex.Label = "No";
            this.comboBoxIndex.Name = "comboBoxIndex";
            this.comboBoxIndex.ScreenTip = "sample index ";
            this.comboBoxIndex.SizeString = "xxxx";
            this.comboBoxIndex.Text = "1";
            this.comboBoxIndex.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxIndex_TextChanged);
            // 
            // buttonDown
            // 
            this.buttonDown.Label = "< prev";
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Label = "> next";
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonUp_Click);
            // 
            // RibbonPowerPointAdo
            // 
            this.Name = "RibbonPowerPointAdo";
            this.RibbonType = "Microsoft.PowerPoint.Presentation";
            this.Tabs.Add(this.tabAdoMath);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.RibbonPowerPointAdo_Load);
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
            this.groupPrint.ResumeLayout(false);
            this.groupPrint.PerformLayout();
            this.groupChart.ResumeLayout(false);
            this.groupChart.PerformLayout();
            this.groupSketch.ResumeLayout(false);
            this.groupSketch.PerformLayout();
            this.groupParts.ResumeLayout(false);
            this.groupParts.PerformLayout();
            this.groupAnimate.ResumeLayout(false);
            this.groupAnimate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tabAdoMath;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupAbout;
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
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupDocument;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxSection;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel labelSheet;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxPar;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxVal;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupPrint;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxGraph;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxCalc;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxPrn;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButtonSketch;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButtonChart;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButtonPrint;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButtonParts;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxDelay;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxIndex;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupAnimate;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxExternal;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menuXML;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menuPrint1;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menuChart;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menuSketch;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxSeq;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxShapeName;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxShapeName;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxAltText;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxNo;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxNameCopy;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxAutoEval;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxKeep;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonAbout;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonReset;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonSet;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonPrintTable;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonReadTable;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonClearTable;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonChart;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonReadChart;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonApplyCart;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonSketch;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonReadSketch;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonApplySketch;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonLoadParts;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonSaveParts;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonLoadXML;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonSaveXML;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonCopyPars;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonPTC;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonCopyName;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonAnimateChart;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonDown;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonUp;
    }

    partial class ThisRibbonCollection
    {
        internal RibbonPowerPointAdo RibbonPowerPointAdo
        {
            get { return this.GetRibbon<RibbonPowerPointAdo>(); }
        }
    }
}
