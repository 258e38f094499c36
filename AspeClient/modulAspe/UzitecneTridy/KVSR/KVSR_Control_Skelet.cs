/*
 * Shows a tree of items with their formulas in a C1FlexGrid and, below a splitter, a DataGrid
 * listing the coefficients (mark and value) of the formula on the current row. NactiStromFlexi is
 * the entry point. It reads the rights, takes the dataset from the IKVSR_Control_Data source, adds
 * one grid row per item depth-first and then styles the editable cells. Edits go through StartEdit
 * into one of two overlay editors, then through ValidateEdit and AfterEdit, which store the
 * formula text and report the new coefficients or prices back to the data source. dataGrid1.Tag
 * (the item row now shown in the coefficient grid), oldTable (the last coefficient snapshot) and
 * puvodniString (the text before an edit) carry state between these handlers. Column widths and
 * the splitter position are kept through Tools.Konfigurace.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele;
using AspeClient.modulAspe.Komponenty.UdajeZakazka;

namespace AspeClient.modulAspe.UzitecneTridy.KVSR
{
    /// <summary>
    /// errorProvider, helpProvider and toolTip are used in InitializeComponent but not declared
    /// here, so they come from Tools.AspeBaseControl.
    /// </summary>
    public class KVSR_Control_Skelet : Tools.AspeBaseControl, ISkeletAfter
    {
        private System.ComponentModel.IContainer components;
        protected internal System.Windows.Forms.DataGrid dataGrid1;
        protected internal System.Windows.Forms.Panel panel1;
        protected internal System.Windows.Forms.Panel panel2;
        protected internal Tools.mySplitter splitter1;
        /// <summary>
        /// Selects the formula mode: VzorecSCisly shows the formula with numbers filled in and
        /// edits it in _myEditor; VzorecSeZnackami shows the marks, edits them in _myCleanEditor
        /// and shows the coefficient grid.
        /// </summary>
        protected internal TypEdituVzorce __TypEditaceVzorce;
        private TypKVneboSR __TypKVneboSR;
        /// <summary>
        /// When false, nastavPrava leaves both rights below at true and skips the role checks.
        /// </summary>
        private bool _pouzit_prava = false;
        /// <summary>
        /// Reset by nastavPrava on every NactiStromFlexi; read by coloring, BeforeEdit and
        /// CellButtonClick.
        /// </summary>
        bool _pravo_edit = true;
        bool _pravo_koef = true;
        private System.Drawing.Color __barvaTextuEdit = System.Drawing.Color.Blue;
        private bool __boolPovolitDropDownForm = false;
        /// <summary>
        /// When set, the price column cannot back-calculate a coefficient, and FlexGrid1_AfterEdit
        /// returns at once.
        /// </summary>
        private bool __neprovadetPrepocetKoef = false;
        private bool __jeRekapitulace = false;
        protected internal System.Windows.Forms.ImageList imageListStrom;
        /// <summary>
        /// Set in NactiStromFlexi; answers JePovolenaEditace for each cell and receives every
        /// formula and price change.
        /// </summary>
        protected internal IKVSR_Control_Data _allData;
        protected internal ImageListIntelligent imageListMhd;
        protected internal KVSR_Dataset _kvsrDataset;
        protected internal System.Windows.Forms.ImageList imageListToolBarKoef;
        /// <summary>
        /// Built only in mark mode by PripravitVzorceAKoeficienty; EnterCell filters it to one
        /// formula and binds it to dataGrid1.
        /// </summary>
        protected internal System.Data.DataView koefDataView;
        /// <summary>
        /// Coefficients of the current formula as they were last seen or reported; a change is
        /// reported only when a fresh table differs from it.
        /// </summary>
        protected internal System.Collections.Hashtable oldTable;
        public QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport FlexGrid1;
        /// <summary>
        /// One saved column (index and width); UlozSirkySloupcu stores an ArrayList of these and
        /// ObnovSirkySloupcu reads them back.
        /// </summary>
        [Serializable]
        private struct SloupecKVSRControl
        {
            public int num;
            public int width;
            public SloupecKVSRControl(int num, int width)
            {
                this.num = num;
                this.width = width;
            }
        }
        /// <summary>
        /// zda se používají práva (nebo ne)
        /// </summary>
        public bool PouzivatPrava
        {
            get { return _pouzit_prava; }
            set { _pouzit_prava = value; }
        }
        /// <summary>
        /// Created on first use in VyvolejDropDownList and then reused; NactiStromFlexi sets its
        /// _boolTotalInit after each reload.
        /// </summary>
        public AspeClient.modulAspe.UzitecneTridy.DropDownFormInKV.DropDownFormInKV dropik;
        /// <summary>
        /// Overlay editor for number mode; it is bound to FlexGrid1 and to this control.
        /// </summary>
        protected internal EditKoefInVzorec2 _myEditor;
        /// <summary>
        /// Overlay text editor for mark mode; StartEdit switches it to left alignment for formulas.
        /// </summary>
        public CleanTextBoxForFlexiGrid _myCleanEditor;
        protected internal System.Windows.Forms.ToolBar toolBar2;
        private System.Windows.Forms.ToolBarButton toolBarButtonDelete;
        /// <summary>
        /// Sets the length of the strAddedValues array in VytvorPodvetveFlexi.
        /// </summary>
        public int _iPocetPridanychSloupcu;
        /// <summary>
        /// Formula cell text captured when an edit starts; AfterEdit handles a change only when the
        /// new text differs from it.
        /// </summary>
        protected string puvodniString;
        /// <summary>
        /// When true, both coloring methods return at once and BeforeEdit cancels every edit.
        /// </summary>
        bool _readOnly;

        /// <summary> 
        /// Constructor
        /// </summary>
        public KVSR_Control_Skelet()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // The editors are built after InitializeComponent because they need the FlexGrid1
            // instance it creates.
            _myEditor = new EditKoefInVzorec2((C1.Win.C1FlexGrid.C1FlexGrid)this.FlexGrid1 ,this);
            _myCleanEditor = new CleanTextBoxForFlexiGrid((C1.Win.C1FlexGrid.C1FlexGrid)this.FlexGrid1, this);
            // Runs only at run time: in the Visual Studio designer no images are loaded from
            // Tools.Resource and the editor keeps its default alignment.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Added in this order, so the two images take indices 0 and 1 in the list that
                // toolBar2 uses.
                imageListToolBarKoef.Images.Add((Image)Tools.Resource.VratBitmapu("modulAspe", "Novy"));
                imageListToolBarKoef.Images.Add((Image)Tools.Resource.VratBitmapu("modulAspe", "Odstranit"));
                _myCleanEditor.TextAlign = HorizontalAlignment.Right;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not from the finalizer
            // path; the base class still runs in both cases.
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KVSR_Control_Skelet));
            this.imageListToolBarKoef = new System.Windows.Forms.ImageList(this.components);
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.FlexGrid1 = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.toolBarButtonDelete = new System.Windows.Forms.ToolBarButton();
            this.splitter1 = new AspeClient.Tools.mySplitter();
            this.imageListStrom = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // imageListToolBarKoef
            // 
            this.imageListToolBarKoef.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListToolBarKoef, "imageListToolBarKoef");
            this.imageListToolBarKoef.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dataGrid1
            // 
            resources.ApplyResources(this.dataGrid1, "dataGrid1");
            this.dataGrid1.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dataGrid1.DataMember = "";
            this.errorProvider.SetError(this.dataGrid1, resources.GetString("dataGrid1.Error"));
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.helpProvider.SetHelpKeyword(this.dataGrid1, resources.GetString("dataGrid1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dataGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dataGrid1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dataGrid1, resources.GetString("dataGrid1.HelpString"));
            this.errorProvider.SetIconAlignment(this.dataGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dataGrid1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dataGrid1, ((int)(resources.GetObject("dataGrid1.IconPadding"))));
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.PreferredColumnWidth = 90;
            this.helpProvider.SetShowHelp(this.dataGrid1, ((bool)(resources.GetObject("dataGrid1.ShowHelp"))));
            this.toolTip.SetToolTip(this.dataGrid1, resources.GetString("dataGrid1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dataGrid1, resources.GetString("dataGrid1.ToolTipTitle"));
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            this.dataGrid1.Enter += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            this.dataGrid1.Leave += new System.EventHandler(this.dataGrid1_Leave);
            this.dataGrid1.Validating += new System.ComponentModel.CancelEventHandler(this.dataGrid1_Validating);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.FlexGrid1);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // FlexGrid1
            // 
            this.FlexGrid1._boolPiicaSupportEnabled = false;
            resources.ApplyResources(this.FlexGrid1, "FlexGrid1");
            this.FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.FlexGrid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.errorProvider.SetError(this.FlexGrid1, resources.GetString("FlexGrid1.Error"));
            this.FlexGrid1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.helpProvider.SetHelpKeyword(this.FlexGrid1, resources.GetString("FlexGrid1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.FlexGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("FlexGrid1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.FlexGrid1, resources.GetString("FlexGrid1.HelpString"));
            this.errorProvider.SetIconAlignment(this.FlexGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("FlexGrid1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.FlexGrid1, ((int)(resources.GetObject("FlexGrid1.IconPadding"))));
            this.FlexGrid1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.FlexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.FlexGrid1.Name = "FlexGrid1";
            this.FlexGrid1.Rows.Count = 1;
            this.FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.FlexGrid1, ((bool)(resources.GetObject("FlexGrid1.ShowHelp"))));
            this.FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("FlexGrid1.Styles"));
            this.toolTip.SetToolTip(this.FlexGrid1, resources.GetString("FlexGrid1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.FlexGrid1, resources.GetString("FlexGrid1.ToolTipTitle"));
            this.FlexGrid1.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.FlexGrid1_AfterDragColumn);
            this.FlexGrid1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_AfterResizeColumn);
            this.FlexGrid1.AfterScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.FlexGrid1_AfterScroll);
            this.FlexGrid1.EnterCell += new System.EventHandler(this.FlexGrid1_EnterCell);
            this.FlexGrid1.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_StartEdit);
            this.FlexGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_BeforeEdit);
            this.FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_AfterEdit);
            this.FlexGrid1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_CellButtonClick);
            this.FlexGrid1.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.FlexGrid1_ValidateEdit);
            this.FlexGrid1.Click += new System.EventHandler(this.FlexGrid1_Click);
            this.FlexGrid1.DoubleClick += new System.EventHandler(this.FlexGrid1_DoubleClick);
            this.FlexGrid1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FlexGrid1_KeyPress);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.toolBar2);
            this.panel2.Controls.Add(this.dataGrid1);
            this.errorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
            this.helpProvider.SetHelpKeyword(this.panel2, resources.GetString("panel2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel2, resources.GetString("panel2.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // toolBar2
            // 
            resources.ApplyResources(this.toolBar2, "toolBar2");
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonDelete});
            this.helpProvider.SetHelpKeyword(this.toolBar2, resources.GetString("toolBar2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.toolBar2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolBar2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.toolBar2, resources.GetString("toolBar2.HelpString"));
            this.toolBar2.ImageList = this.imageListToolBarKoef;
            this.toolBar2.Name = "toolBar2";
            this.helpProvider.SetShowHelp(this.toolBar2, ((bool)(resources.GetObject("toolBar2.ShowHelp"))));
            this.toolTip.SetToolTip(this.toolBar2, resources.GetString("toolBar2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.toolBar2, resources.GetString("toolBar2.ToolTipTitle"));
            this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // toolBarButtonDelete
            // 
            resources.ApplyResources(this.toolBarButtonDelete, "toolBarButtonDelete");
            this.toolBarButtonDelete.Name = "toolBarButtonDelete";
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider.SetError(this.splitter1, resources.GetString("splitter1.Error"));
            this.splitter1.Gradient = true;
            this.helpProvider.SetHelpKeyword(this.splitter1, resources.GetString("splitter1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.splitter1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitter1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.splitter1, resources.GetString("splitter1.HelpString"));
            this.errorProvider.SetIconAlignment(this.splitter1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitter1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.splitter1, ((int)(resources.GetObject("splitter1.IconPadding"))));
            this.splitter1.Name = "splitter1";
            this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
            this.splitter1.TabStop = false;
            this.toolTip.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // imageListStrom
            // 
            this.imageListStrom.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListStrom, "imageListStrom");
            this.imageListStrom.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // KVSR_Control_Skelet
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "KVSR_Control_Skelet";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.KVSR_Control_Skelet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region CommonProperties'n'Methods

        /// <summary>
        /// Typ zobrazení a editace vzorce. Přepsáno v podcomponentách. Zde se nedělá nic.
        /// </summary>
        [Category("KVSR"),
        Description("Typ zobrazení a editace vzorce"),
        DefaultValue(TypEdituVzorce.VzorecSeZnackami)]
        public TypEdituVzorce TypEditaceVzorce
        {
            // Only the visibility of the coefficient panel and the splitter changes here; the grid
            // contents follow the mode at the next NactiStromFlexi.
            set
            {
                __TypEditaceVzorce = value;

                // Number mode hides the coefficient grid, since coefficients are edited inside the
                // formula text.
                if (__TypEditaceVzorce == TypEdituVzorce.VzorecSCisly)
                {
                    panel2.Visible = false;
                    splitter1.Visible = false;
                }
                else if (__TypEditaceVzorce == TypEdituVzorce.VzorecSeZnackami)
                {
                    splitter1.Visible = true;
                    panel2.Visible = true;
                }
            }
            get
            {
                return __TypEditaceVzorce;
            }
        }

        /// <summary>
        /// Nastavení rozlišující module, zda se jedná o KV či SR. Podle toho je v metodě NactiStromFlexi upraven popis sloupců FlexGridu.
        /// </summary>
        [Category("KVSR"),
        Description("Nastavení komponenty pro KV nebo SR"),
        DefaultValue(TypKVneboSR.RezimKV)]
        public TypKVneboSR TypKVneboSR
        {
            // Besides storing the mode, the setter renames columns 0 and 1, so FlexGrid1 must
            // already have at least two columns.
            set
            {
                __TypKVneboSR = value;

                if (__TypKVneboSR == TypKVneboSR.RezimKV)
                {
                    FlexGrid1.Cols[0].Name = StringResource.GetString("strCFI");
                    FlexGrid1.Cols[1].Name = StringResource.GetString("strPV");
                }
                else if (__TypKVneboSR == TypKVneboSR.RezimSR)
                {
                    FlexGrid1.Cols[0].Name = StringResource.GetString("strGB");
                    FlexGrid1.Cols[1].Name = StringResource.GetString("strTV");
                }
            }
            get
            {
                return __TypKVneboSR;
            }
        }

        /// <summary>
        /// Na DropDownForm nejdou editovat vzorce s jejich číselným vyjádřením pokud je proměnná false, 
        /// pro true se DropDownForm vyvolá
        /// </summary>
        [Category("KVSR"),
        Description("Povoleni vyvolavani Dropdownformu"),
        DefaultValue(false)]
        public bool boolPovolitDropDownForm
        {
            // Read by FlexGrid1_DoubleClick and by ObarvitFlexiKV, which gives column 0 the
            // DropDown style when it is set.
            set
            {
                __boolPovolitDropDownForm = value;
            }
            get
            {
                return __boolPovolitDropDownForm;
            }
        }

        /// <summary>
        /// Write-only; BeforeEdit, StartEdit, ObarvitFlexiKV and FlexGrid1_AfterEdit read the
        /// field.
        /// </summary>
        public bool NeprovadetPrepocetKoef
        {
            set
            {
                __neprovadetPrepocetKoef = value;
            }
        }
        /// <summary>
        /// Write-only; when set, the price column does not count as editable for back-calculation.
        /// </summary>
        public bool JeRekapitulace
        {
            set
            {
                __jeRekapitulace = value;
            }
        }

        #endregion CommonProperties'n'Methods

        #region ObarveniFlexiVKV

        /// <summary>
        /// Metoda upravuje styl buněk na flexgridu v závislosti na nastavení, 
        /// první V v názvu značí, že metoda obarvuje špičený strom
        /// </summary>
        public void ObarvitFlexiKV()
        {
            // A read-only control keeps the default styles, so nothing appears editable.
            if (_readOnly) return;

            DataRow itemData = null;
            // Starts at 1 because row 0 is the header row; each later row has its DataRow in
            // UserData.
            for (int k = 1; k < FlexGrid1.Rows.Count; k++)
            {

                itemData = FlexGrid1.Rows[k].UserData as DataRow;
                // Without edit rights no cell is styled, and the else branch hides column 3 for
                // every row.
                if (_pravo_edit)
                {
                    // Columns 0 and 1 (description and info number) are never styled as editable
                    // here.
                    for (int j = 2; j < FlexGrid1.Cols.Count; j++)
                    {
                        if (_allData.JePovolenaEditace((int)itemData["kod"], j))
                        {
                            // When the formula column is editable and column 3 is named "EDIT",
                            // that column gets a "..." button cell, which FlexGrid1_Click reacts
                            // to.
                            if (j == 2)
                            {
                                if (FlexGrid1.Cols[3].Name == "EDIT")
                                {
                                    FlexGrid1[k, 3] = "...";
                                    FlexGrid1.SetCellStyle(k, 3, FlexGrid1.Styles["Tlacitko"]);
                                }
                            }

                            // The "EDIT" column keeps its button style and is never restyled.
                            if (FlexGrid1.Cols[j].Name != "EDIT")
                            {
                                FlexGrid1.SetCellStyle(k, j, FlexGrid1.Styles["Editovatelne"]);
                            }
                        }
                        else
                        {
                            if (FlexGrid1.Cols[j].Name != "EDIT")
                            {
                                FlexGrid1.SetCellStyle(k, j, FlexGrid1.Styles["Normalni"]);
                            }
                        }
                        // With five columns the price column is 4, otherwise 3. It is editable
                        // only when the item has a formula with exactly one coefficient row, which
                        // a price can then be divided into. BeforeEdit uses the same test, so
                        // change both together.
                        if (FlexGrid1.Cols.Count == 5)
                        {
                            if ((j == 4) && (itemData["k_vzorec"] != null) && (itemData["k_vzorec"] != DBNull.Value) && !(_allData is dataKV_dodavatel) && !__jeRekapitulace && !__neprovadetPrepocetKoef)
                                if (_kvsrDataset.Tables["Koeficienty"].Select("k_vzorec = " + ((int)itemData["k_vzorec"])).Length == 1)
                                {
                                    FlexGrid1.SetCellStyle(k, j, FlexGrid1.Styles["Editovatelne"]);
                                }
                        }
                        else
                        {
                            if ((j == 3) && (itemData["k_vzorec"] != null) && (itemData["k_vzorec"] != DBNull.Value) && !(_allData is dataKV_dodavatel) && !__jeRekapitulace && !__neprovadetPrepocetKoef)
                                if (_kvsrDataset.Tables["Koeficienty"].Select("k_vzorec = " + ((int)itemData["k_vzorec"])).Length == 1)
                                {
                                    FlexGrid1.SetCellStyle(k, j, FlexGrid1.Styles["Editovatelne"]);
                                }
                        }
                    }
                }
                else FlexGrid1.Cols[3].Visible = false;

                //Pouziti Dropdownformu
                if (TypEditaceVzorce == TypEdituVzorce.VzorecSCisly && boolPovolitDropDownForm && (itemData["k_vzorec"] != DBNull.Value))
                {
                    // Marks column 0 in blue where a double-click can open the drop-down form for
                    // the item's formula.
                    FlexGrid1.SetCellStyle(k, 0, FlexGrid1.Styles["DropDown"]);
                }
            }
        }

        /// <summary>
        /// Metoda upravuje barvu písma TreeListViewu v závislosti na nastavených parametrech, 
        /// 2-sloupcový strom - rekurzivně projde itemy TreeListView
        /// </summary>
        protected void ObarvitTreeListViewKV(TreeListViewItem item)
        {
            // Skipped for read-only controls; the recursion still reaches every child through the
            // loop below.
            if (_readOnly) return;

            DataRow itemData = item.Tag as DataRow;
            // Subitems from index 2 on are colored blue where editing is allowed; the rest keep
            // their color, because nothing here resets it.
            for (int j = 2; j < item.SubItems.Count; j++)
            {
                if (_pravo_edit)
                {
                    if (_allData.JePovolenaEditace((int)itemData["kod"], j))
                    {
                        item.SubItems[j].ForeColor = Color.Blue;
                    }
                }
            }
            // Depth-first: every child item and its whole subtree get the same treatment.
            for (int i = 0; i < item.Items.Count; i++)
            {
                ObarvitTreeListViewKV(item.Items[i]);
            }
        }
        #endregion ObarveniFlexiVKV

        #region ZobrazeniKoefecientuCastDataGrid

        /// <summary>
        /// Před zobrazením tabulky vzorců a kooeficientů vyčistí všechny tabulky jak v DataGridu, tak v DataSetu
        /// </summary>
        protected void PripravitVzorceAKoeficienty()
        {
            // Unbinding and clearing Tag makes EnterCell treat the next row as a fresh start, with
            // no previous item to save.
            dataGrid1.DataSource = null;
            dataGrid1.Tag = null;
            dataGrid1.TableStyles.Clear();
            // In number mode the coefficient grid stays empty and unstyled.
            if ((this.__TypEditaceVzorce == TypEdituVzorce.VzorecSeZnackami))
            {
                DataGridTableStyle ts = null;

                string columnName = "";
                string headerText = "";
                int width = 0;

                ts = new DataGridTableStyle();
                ts.MappingName = _kvsrDataset.Koeficienty.TableName;
                // Only the znacka column (80 wide) and the koef column (160 wide) are mapped; the
                // continue in the default case keeps every other Koeficienty column out of the
                // grid.
                for (int counter = 0; counter < _kvsrDataset.Koeficienty.Columns.Count; counter++)
                {
                    columnName = _kvsrDataset.Koeficienty.Columns[counter].ColumnName;
                    switch (columnName)
                    {
                        case "znacka":
                            headerText = StringResource.GetString("strName"); width = 80;
                            break;
                        case "koef":
                            headerText = StringResource.GetString("strValue"); width = 160;
                            break;
                        default:
                            continue;
                    }
                    DataGridTextBoxColumn col = new DataGridTextBoxColumn();
                    col.MappingName = columnName;
                    col.HeaderText = headerText;
                    col.Width = width;
                    col.Alignment = HorizontalAlignment.Center;
                    col.NullText = "";
                    ts.GridColumnStyles.Add(col);

                    // Sorting is off, so coefficients stay in table order.
                    ts.AllowSorting = false;

                    dataGrid1.TableStyles.Add(ts);
                }
                // A fresh view over all coefficients; it stays unbound until EnterCell filters it
                // to a formula.
                koefDataView = new DataView(_kvsrDataset.Koeficienty);
                dataGrid1.DataSource = null;
            }
        }
        #endregion

        #region VytvorenistromuFlexi

        /// <summary>
        /// Metoda zajišťující naplnění tabulky technickými informacemi 
        /// </summary>
        protected virtual void VytvorPodvetveFlexi(int iParent, int AktualniLevel)
        {
            // Adds one tree level: the rows whose k_predch equals iParent. Each row's children are
            // added directly after it, so the grid order is a pre-order walk of the tree.
            System.Data.DataView dw = new DataView(_kvsrDataset.PolozkyStromu);
            System.Data.DataView dwVzorce = new DataView(_kvsrDataset.Vzorce);
            // The root level is asked for with 0; IsNull makes a null k_predch count as 0, so
            // items without a parent are roots.
            if (iParent == 0)
            {
                dw.RowFilter = "IsNull(k_predch, 0) = 0";
            }
            else
            {
                dw.RowFilter = "[k_predch] = " + iParent;
            }

            string popisPolozky;
            int indexOfImage;
            string infoCislo;
            string textVzorce;
            // Array of empty strings, one per added column.
            string[] strAddedValues = new string[_iPocetPridanychSloupcu];
            for (int i = 0; i < _iPocetPridanychSloupcu; i++)
            {
                strAddedValues[i] = "";
            }
            foreach (DataRowView rowView in dw)
            {
                // Builds a label such as "[A1] - Earthworks" from znacka " A1 " and popis
                // "Earthworks", with both parts trimmed.
                popisPolozky = "[" + rowView["znacka"].ToString().Trim() + "] - " + rowView["popis"].ToString().Trim();

                C1.Win.C1FlexGrid.Row row = FlexGrid1.Rows.Add();

                textVzorce = "";
                // Items without k_vzorec, or whose formula row is missing, show an empty formula
                // cell.
                if (rowView["k_vzorec"] != DBNull.Value)
                {
                    dwVzorce.RowFilter = String.Format("kod = {0}", (int)rowView["k_vzorec"]);
                    if (dwVzorce.Count > 0)
                    {
                        textVzorce = dwVzorce[0]["vzorec"].ToString();
                        if (this.__TypEditaceVzorce == TypEdituVzorce.VzorecSCisly)
                        {
                            // In number mode the marks are replaced with values.
                            // PripravHashTableKoef can delete duplicate coefficient rows and show
                            // a message while this runs.
                            textVzorce = EditKoefInVzorec2.VlozKoefDoVzorce(textVzorce, PripravHashTableKoef((int)rowView["k_vzorec"]));
                        }
                    }
                }

                infoCislo = "";
                if (rowView["infocislo"] != DBNull.Value)
                {
                    infoCislo = ((int)rowView["infocislo"]).ToString();
                }

                // Index of the row that Rows.Add just appended.
                int posledni = FlexGrid1.Rows.Count - 1;
                FlexGrid1[posledni, 0] = popisPolozky;
                FlexGrid1[posledni, 1] = infoCislo;
                FlexGrid1[posledni, 2] = textVzorce;
                // Every handler finds the item's data through UserData, so each added row gets its
                // DataRow here.
                row.UserData = rowView.Row;
                row.IsNode = true;
                // The level follows the recursion depth: roots get 1, and their children 2.
                row.Node.Level = AktualniLevel;
                // VlozitIkonuSKodem gives the index of the icon for k_ikona in imageListMhd's
                // list.
                indexOfImage = imageListMhd.VlozitIkonuSKodem((int)rowView["k_ikona"]);
                row.Node.Image = imageListMhd.imikList.Images[indexOfImage];

                // Recurses with this item's kod, so its children come right after it.
                VytvorPodvetveFlexi(int.Parse(rowView["kod"].ToString()), AktualniLevel + 1);
            }
        }

        /// <summary>
        /// Sběrná metoda která načte kompletní strom a představující tabulky vzorců a koeficientů
        /// </summary>
        public void NactiStromFlexi(IKVSR_Control_Data allData)
        {
            // The rights are read first, because ObarvitFlexiKV below uses _pravo_edit.
            nastavPrava();

            // Removes every data row but keeps header row 0.
            if (FlexGrid1.Rows.Count > 1)
                FlexGrid1.Rows.RemoveRange(1, FlexGrid1.Rows.Count - 1);

            _allData = allData;
            dataGrid1.Tag = null;
            _kvsrDataset = null;
            // The dataset is replaced on every load; Tag was cleared just before, so no handler
            // keeps pointing at a row from the old data.
            _kvsrDataset = _allData.VratDataStromu();
            // A new icon wrapper over imageListStrom; its Clear below empties it before the icons
            // are added again.
            this.imageListMhd = new ImageListIntelligent(ref this.imageListStrom);

            PripravitVzorceAKoeficienty();

            // Reiinicializace popup okna pro vkládání vzorců
            if (dropik != null) dropik._boolTotalInit = true;

            imageListMhd.Clear();

            // BeginInit and EndInit enclose the whole rebuild.
            FlexGrid1.BeginInit();

            // The tree is drawn in column 0, with symbols, lines and leaf markers.
            FlexGrid1.Tree.Column = 0;
            FlexGrid1.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols | C1.Win.C1FlexGrid.TreeStyleFlags.Lines | C1.Win.C1FlexGrid.TreeStyleFlags.Leaf;

            C1.Win.C1FlexGrid.CellStyle sInfo = FlexGrid1.Styles.Normal;
            // Named styles used by ObarvitFlexiKV: Editovatelne, Normalni, DropDown and Tlacitko.
            C1.Win.C1FlexGrid.CellStyle sEdit = FlexGrid1.Styles.Add("Editovatelne");
            sEdit.ForeColor = Color.Blue;
            sEdit.BackColor = Color.LightYellow;
            C1.Win.C1FlexGrid.CellStyle sFull = FlexGrid1.Styles.Add("Normalni");
            sFull.ForeColor = Color.Black;
            C1.Win.C1FlexGrid.CellStyle sDropDown = FlexGrid1.Styles.Add("DropDown");
            sDropDown.ForeColor = Color.Blue;
            C1.Win.C1FlexGrid.CellStyle sButton = FlexGrid1.Styles.Add("Tlacitko");
            sButton.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.Raised;
            sButton.BackColor = Color.Silver;

            // A null dataset leaves only the header row.
            if (_kvsrDataset != null)
                VytvorPodvetveFlexi(0, 1);

            // Coloring runs only when at least one item row was added.
            if (FlexGrid1.Rows.Count > 1)
            {
                ObarvitFlexiKV();
            }

            FlexGrid1.EndInit();
        }
        #endregion VytvorenistromuFlexi

        #region VzorceAKoeficienty

        /// <summary>
        /// Připraví tabulku koeficientů (značka -> hodnota) daného vzorce,
        /// duplicitní značky odstraní z tabulky koeficientů
        /// </summary>
        protected Hashtable PripravHashTableKoef(int iKodVzorce)
        {
            // Maps each trimmed mark to its decimal value. The (decimal) cast needs a value in
            // koef; AktualizujVzorec sets missing values to zero before calling this.
            Hashtable tabkaKoef = new Hashtable();
            DataRow[] radkyKoef = _kvsrDataset.Koeficienty.Select(String.Format("k_vzorec = {0}", iKodVzorce));
            for (int i = 0; i < radkyKoef.Length; i++)
            {
                try
                {
                    // Hashtable.Add throws ArgumentException on a repeated key. For rows (a,2) and
                    // (a,5) the table becomes {a:2}, and the second row is deleted after a
                    // message.
                    tabkaKoef.Add(radkyKoef[i]["znacka"].ToString().Trim(), (decimal)radkyKoef[i]["koef"]);
                }
                catch (ArgumentException)
                {
                    MessageBox.Show(StringResource.GetString("strInsertingProhibited") + radkyKoef[i]["znacka"].ToString().Trim() + StringResource.GetString("strIsAlreadyInUse"));
                    // AcceptChanges commits the deletion, so the duplicate row leaves the table at
                    // once and is not kept as a pending change.
                    radkyKoef[i].Delete();
                    _kvsrDataset.Koeficienty.AcceptChanges();
                }
            }
            return tabkaKoef;
        }

        /// <summary>
        /// Uloží nový text vzorce do tabulky vzorců a vrátí aktuální koeficienty vzorce
        /// </summary>
        private string AktualizujVzorec(DataRow rowItemu, string novyTextVzorec, out Hashtable tabkaKoef)
        {
            // Works on the formula of one item row. Unlike the TreeListViewItem overload, it adds
            // no coefficients for new marks and only tidies the existing ones.
            tabkaKoef = null;
            novyTextVzorec = novyTextVzorec.Trim();
            DataView dvKoef = new DataView(_kvsrDataset.Koeficienty);
            // Filters the view to this formula's coefficients.
            if (rowItemu["k_vzorec"] != DBNull.Value)
            {
                dvKoef.RowFilter = String.Format("k_vzorec = {0}", (int)rowItemu["k_vzorec"]);
            }

            // Koeficienty bez hodnoty se vynuluji, bez znacky se odstrani
            for (int r = 0; r < dvKoef.Count; r++)
            {
                // A row with neither mark nor value is deleted; a row with a mark but no value
                // gets 0. For example (b, null) becomes (b, 0), so PripravHashTableKoef can cast
                // it.
                if (dvKoef[r]["koef"] == DBNull.Value)
                {
                    if (dvKoef[r]["znacka"] == DBNull.Value)
                    {
                        dvKoef[r].Delete();
                    }
                    else
                    {
                        dvKoef[r]["koef"] = decimal.Zero;
                    }
                }
            }

            // Stores the trimmed text in the Vzorce row whose kod is the item's k_vzorec, and
            // AcceptChanges leaves no pending change there.
            _kvsrDataset.Vzorce.Select(String.Format("kod = {0}", (int)rowItemu["k_vzorec"]))[0]["vzorec"] = novyTextVzorec;
            _kvsrDataset.Vzorce.AcceptChanges();
            // The returned table reflects the state after the cleanup.
            tabkaKoef = PripravHashTableKoef((int)rowItemu["k_vzorec"]);
            return novyTextVzorec;
        }

        /// <summary>
        /// Uloží nový text vzorce položky stromu, chybějící koeficienty ze vzorce doplní s nulovou hodnotou
        /// </summary>
        private string AktualizujVzorec(TreeListViewItem itemek, string novyTextVzorec, out Hashtable tabkaKoef)
        {
            // Like the DataRow overload, but it also scans the text for {mark} tokens and adds any
            // missing mark with value 0. For "{a}*{b}+2" with only a stored, a row (b, 0) is
            // added.
            tabkaKoef = null;
            DataRow rowItemu = itemek.Tag as DataRow;
            novyTextVzorec = novyTextVzorec.Trim();
            int konec = 0;
            int zacatek;
            string znacka;
            DataView dvKoef = new DataView(_kvsrDataset.Koeficienty);
            if (rowItemu["k_vzorec"] != DBNull.Value)
            {
                dvKoef.RowFilter = String.Format("k_vzorec = {0}", (int)rowItemu["k_vzorec"]);
            }

            // Koeficienty bez hodnoty se vynuluji, bez znacky se odstrani
            for (int r = 0; r < dvKoef.Count; r++)
            {
                // Same cleanup as the other overload: value-less rows become 0, and rows without a
                // mark are removed.
                if (dvKoef[r]["koef"] == DBNull.Value)
                {
                    if (dvKoef[r]["znacka"] == DBNull.Value)
                    {
                        dvKoef[r].Delete();
                    }
                    else
                    {
                        dvKoef[r]["koef"] = decimal.Zero;
                    }
                }
            }

            DataRow rKoef = null;
            // Each search starts from the last closing brace, so the tokens are read left to
            // right.
            while ((zacatek = novyTextVzorec.IndexOf("{", konec)) != -1)
            {
                rKoef = null;
                konec = novyTextVzorec.IndexOf("}", zacatek);
                // An opening brace with no closing brace after it ends the scan; the rest of the
                // text is ignored.
                if (konec < 0)
                {
                    break;
                }
                if (zacatek != konec)
                {
                    znacka = novyTextVzorec.Substring(zacatek + 1, konec - zacatek - 1);
                    for (int s = 0; s < dvKoef.Count; s++)
                    {
                        rKoef = dvKoef[s].Row;
                        // Stored marks are trimmed before they are compared with the token text.
                        if (rKoef["znacka"] != DBNull.Value && ((string)rKoef["znacka"]).Trim() == znacka)
                        {
                            break;
                        }
                        rKoef = null;
                    }
                    if (rKoef == null)
                    {
                        // New coefficient rows take this item's k_vzorec and are committed at
                        // once.
                        rKoef = dvKoef.Table.NewRow();
                        rKoef["znacka"] = znacka.Trim();
                        rKoef["koef"] = decimal.Zero;
                        rKoef["k_vzorec"] = (int)rowItemu["k_vzorec"];
                        dvKoef.Table.Rows.Add(rKoef);
                        dvKoef.Table.AcceptChanges();
                    }
                }
            }

            // Same storing step as the DataRow overload.
            _kvsrDataset.Vzorce.Select(String.Format("kod = {0}", (int)rowItemu["k_vzorec"]))[0]["vzorec"] = novyTextVzorec;
            _kvsrDataset.Vzorce.AcceptChanges();
            tabkaKoef = PripravHashTableKoef((int)rowItemu["k_vzorec"]);
            return novyTextVzorec;
        }

        /// <summary>
        /// Vynuluje všechny hodnotové sloupce (kromě prvního) první tabulky datasetu
        /// </summary>
        protected void VynulujObsahDecimalDataSetu(DataSet datasetDecimal)
        {
            // Only the first table is touched; in each row every column after index 0 is set to
            // decimal zero, so those columns must accept a decimal.
            DataTable tabulka = datasetDecimal.Tables[0];
            foreach (DataRow radek in tabulka.Rows)
            {
                for (int i = 1; i < tabulka.Columns.Count; i++)
                {
                    radek[i] = decimal.Zero;
                }
            }
        }

        /// <summary>
        /// Wired to both CurrentCellChanged and Enter of dataGrid1. A Tag of null means no item's
        /// coefficients are shown.
        /// </summary>
        private void dataGrid1_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dataGrid1.Tag == null)
            {
                return;
            }

            DataRow dr = (dataGrid1.Tag) as DataRow;
            // Tag holds the item row whose coefficients are shown; its formula is looked up by
            // k_vzorec.
            DataRow[] dataRowVzorce = _kvsrDataset.Tables["Vzorce"].Select(string.Format("kod = {0}", ((int)dr["k_vzorec"]).ToString()));
            if (dataRowVzorce == null || dataRowVzorce.Length == 0)
                return;
            string textVzorce = (string)dataRowVzorce[0]["vzorec"];
            Hashtable tabkaKoef = null;
            // In mark mode the formula is saved again, which zeroes empty values. The change is
            // reported only when the coefficients differ from oldTable, and oldTable then takes
            // the new snapshot.
            if (__TypEditaceVzorce == TypEdituVzorce.VzorecSeZnackami)
            {
                this.AktualizujVzorec(dr, textVzorce, out tabkaKoef);
                if (oldTable == null || !HashkyJsouStejne(oldTable, tabkaKoef))
                {
                    oldTable = tabkaKoef;
                    _allData.OsetritZmenuVzorce((int)dr["k_vzorec"], textVzorce, tabkaKoef);
                }
            }
        }

        /// <summary>
        /// Porovná dvě tabulky koeficientů (značka -> hodnota)
        /// </summary>
        private bool HashkyJsouStejne(Hashtable h1, Hashtable h2)
        {
            // A null table on either side counts as different, so callers treat a missing snapshot
            // as a change.
            if (h1 == null || h2 == null)
                return false;
            // Equal counts plus every key of h1 found in h2 with an equal value; {a:1,b:2} against
            // {a:1,b:3} gives false.
            if (h1.Count != h2.Count)
                return false;

            IDictionaryEnumerator en = h1.GetEnumerator();
            while (en.MoveNext())
            {
                if (!h2.ContainsKey(en.Key))
                    return false;
                if ((decimal)h2[en.Key] != (decimal)en.Value)
                    return false;
            }
            return true;
        }

        private void dataGrid1_Leave(object sender, EventArgs e)
        {
        }

        #endregion VzorceAKoeficienty

        /// <summary>
        /// Metoda která je volána vždy před tím než uživatel chce začít editovat buňku
        /// v tabulce vzorců. Na základě parametru _pouzit_prava zjistí jestli uživatel stojí o kontrolu práv,
        /// vždy vrátí to jestli daná položka je editovatelná.
        /// </summary>
        private void FlexGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Metoda BeforeEdit se nakonec neprovadi. V metode StartEdit se zkontroluje
            // jestli lze editovat a pak se zavola editace.
            e.Cancel = true;

            // The edit stays cancelled unless one of the two cases below allows it.
            if (ReadOnly)
            {
                e.Cancel = true;
                return;
            }

            // Without edit rights no cell opens.
            if (!_pravo_edit)
            {
                e.Cancel = true;
                return;
            }

            DataRow itemData = (DataRow)(FlexGrid1.Rows[e.Row]).UserData;

            // Same test as in ObarvitFlexiKV: the price column opens only for a formula with
            // exactly one coefficient.
            if (FlexGrid1.Cols.Count == 5)
            {
                if ((e.Col == 4) && (itemData["k_vzorec"] != null) && (itemData["k_vzorec"] != DBNull.Value) && !(_allData is dataKV_dodavatel) && !__jeRekapitulace && !__neprovadetPrepocetKoef)
                    if (_kvsrDataset.Tables["Koeficienty"].Select("k_vzorec = " + ((int)itemData["k_vzorec"])).Length == 1)
                    {
                        e.Cancel = false;
                        return;
                    }
            }
            else
            {
                if ((e.Col == 3) && (itemData["k_vzorec"] != null) && (itemData["k_vzorec"] != DBNull.Value) && !(_allData is dataKV_dodavatel) && !__jeRekapitulace && !__neprovadetPrepocetKoef)
                    if (_kvsrDataset.Tables["Koeficienty"].Select("k_vzorec = " + ((int)itemData["k_vzorec"])).Length == 1)
                    {
                        e.Cancel = false;
                        return;
                    }
            }

            // Other columns above 2 stay cancelled.
            if (e.Col > 2) return;

            // Only the formula column (2) can open, and only where JePovolenaEditace allows it;
            // puvodniString is then captured for AfterEdit.
            int _aktualniLevel = e.Col;
            switch (_aktualniLevel)
            {
                case 2: //Vzorec
                    if (_allData.JePovolenaEditace((int)itemData["kod"], e.Col))
                    {
                        e.Cancel = false;
                        puvodniString = FlexGrid1[e.Row, e.Col].ToString();
                    }
                    break;
                default:
                    e.Cancel = true;
                    return;
            }
        }

        /// <summary>
        /// Aktualizuje po min.změně vzorec a vyvolá na základě rozhraní IKV_Control_Data / ISR_control_Data metodu OsetritZmenuVzorce
        /// </summary>
        public bool AfterEdit(int row, int col, string novyText, out string opravenyText)
        {
            // The return value becomes e.Cancel in FlexGrid1_ValidateEdit; false lets the
            // corrected text replace the editor text. It returns true when the text is unchanged,
            // for columns 0 and 1, and for columns with no handling below.
            string noveVykreslovanyText = novyText;
            bool chcemoPriscisnoutEnter = true;
            string res = "";

            DataRow itemData = (DataRow)(FlexGrid1.Rows[row]).UserData;

            // Pokud opravdu doslo k nejake zmene, tak pustime jdeme dal.
            if (novyText != puvodniString)
            {
                // Dojde-li k nejaka zmene v policku vzorce, tak se proste chova normalne,
                // vzorec se cely precte, vyparsuje, prebere nove koeficienty z aktualizovaneho
                // vzorce. A vzorec se zmeni.
                if (col == 2)
                {
                    int?  kodVzorce = ((int)itemData["k_vzorec"]);
                    Hashtable tabkaKoef = null;
                    chcemoPriscisnoutEnter = false;
                    // Number mode takes the corrected display text from _myEditor, which also
                    // updates the coefficients. Mark mode saves the trimmed text itself, and that
                    // text is also what gets reported.
                    if (__TypEditaceVzorce == TypEdituVzorce.VzorecSCisly)
                    {
                        noveVykreslovanyText = _myEditor.ProvedKorekciVzorceAUpdateKoefTabulky(out tabkaKoef);
                    }
                    else if (__TypEditaceVzorce == TypEdituVzorce.VzorecSeZnackami)
                    {
                        noveVykreslovanyText = AktualizujVzorec(itemData, novyText, out tabkaKoef);
                        res = noveVykreslovanyText;
                    }
                    // In number mode the stored formula is read back, so the report carries the
                    // stored form rather than the displayed one.
                    if (__TypEditaceVzorce == TypEdituVzorce.VzorecSCisly)
                    {
                        // Vzorec mohl byt zmenen -> cele je ready k uploadu zpet do DB.
                        res = (string)_kvsrDataset.Vzorce.Select("kod = " + (int)kodVzorce)[0]["vzorec"];
                    }
                    // Reports the formula code, the stored text and the coefficients.
                    _allData.OsetritZmenuVzorce((int)kodVzorce, res, tabkaKoef);
                }
                else if (col > 2)
                {
                    chcemoPriscisnoutEnter = true;
                    // The listed SR price columns parse the text, hand the number over with its
                    // column, show it again with two decimals and refresh the prices. This needs
                    // the control to be an SR_Control.
                    if (TypKVneboSR == TypKVneboSR.RezimSR)
                    {
                        switch (col)
                        {
                            case (int)SloupceSR_Ext.CenaGB_ObecneCislo:
                            case (int)SloupceSR_Ext.CenaTV_ObecneCislo:
                            case (int)SloupceSR_Ext.ZanikloGB_ObecneCislo:
                            case (int)SloupceSR_Ext.ZanikloTV_ObecneCislo:
                            case (int)SloupceSR_Ext.MnClenDoSlozkyGBADoplTextZakazky_ObeceneCislo:
                            case (int)SloupceSR_Ext.MnClenDoSlozkyTVADoplTextZakazky_ObeceneCislo:
                                {
                                    chcemoPriscisnoutEnter = false;
                                    decimal noveCislo = (decimal)GlobalObj.FormatujTextNaDouble(novyText);
                                    ((ISR_Control_Data)_allData).OsetritZmenuCeny((int)itemData["kod"],
                                        noveCislo,
                                        (SloupceSR_Ext)col);
                                    noveVykreslovanyText = GlobalObj.FormatujCisloNaText((double)noveCislo,
                                        2,
                                        true);
                                    (this as SR_Control).AktualizujCeny(((ISR_Control_Data)_allData).VratAktualniCeny(), false);
                                    break;
                                }
                            // CenaGB_Editovatelne does nothing here and returns true.
                            case (int)SloupceSR_Ext.CenaGB_Editovatelne:
                                chcemoPriscisnoutEnter = true;
                                break;
                        }
                    }
                    else if(col == (int)SloupceKV_Ext._Editovatelne_ObecneCislo)
                    {
                        chcemoPriscisnoutEnter = false;

                        decimal noveCislo = (decimal)GlobalObj.FormatujTextNaDouble(novyText);
                        ((IKV_Control_Data)_allData).OsetritZmenuCeny((int)itemData["kod"],
                            noveCislo);
                        noveVykreslovanyText = GlobalObj.FormatujCisloNaText((double)noveCislo,
                            2,
                            true);
                        (this as KV_Control).AktualizujCeny(((IKV_Control_Data)_allData).VratAktualniCeny(), false);
                    }
                }
                else
                {
                    chcemoPriscisnoutEnter = true;
                }
            }
            // Pokud nedoslo k nejake zmene, tak nebudeme udavat.

            opravenyText = noveVykreslovanyText;
            return chcemoPriscisnoutEnter;
        }

        /// <summary>
        /// Metoda generuje událost po stisku Enter nebo přesunu myší do editovaného políčka
        /// </summary>
        private void FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            //Pokud nas vubec cena nepozaje, tak davame pryc
            if (__neprovadetPrepocetKoef)
                return;
            //Prepocet ceny KV

            if (FlexGrid1.Cols.Count == 5)
            {
                // Back-calculates the coefficient from an entered price. Grid row r maps to POL
                // row r-1, because grid row 0 is the header.
                if (e.Col == 4)
                {
                    string vzorec = ((dataKV)this._allData)._vypocetDataSetKV.Tables["POL"].Rows[e.Row - 1]["Vzorec"].ToString();
                    // Drops everything up to and including the first '*'; a formula without '*' is
                    // used whole. For example, "{k}*[A]*2" leaves "[A]*2".
                    vzorec = vzorec.Substring(vzorec.IndexOf('*') + 1, vzorec.Length - vzorec.IndexOf('*') - 1);
                    // A small parser: text between '[' and ']' is collected as a mark, and every
                    // other character is copied.
                    bool uvnitrZnacky = false;
                    string znacka = "";
                    string noveVykreslovanyText = "";
                    foreach (char c in vzorec.ToCharArray())
                    {
                        if (c == '[')
                        {
                            uvnitrZnacky = true;
                            znacka = "";
                        }
                        else if (c == ']')
                        {
                            // Each [mark] in the formula is replaced with the CENA of the POL row
                            // that has that mark. The first match is used, and a mark with no
                            // match ends the handler, so no back-calculation
                            // happens.
                            DataRow[] radkyCeny = ((dataKV)this._allData)._vypocetDataSetKV.Tables["POL"].Select("znacka = '" + znacka.Replace("'", "''") + "'");
                            if (radkyCeny.Length == 0) return;
                            string newCena = radkyCeny[0]["CENA"].ToString();
                            noveVykreslovanyText += newCena;
                            uvnitrZnacky = false;
                        }
                        else if (uvnitrZnacky)
                        {
                            znacka += c;
                        }
                        else noveVykreslovanyText += c;
                    }
                    try
                    {
                        MathExpr.Evaluator evaluator = new MathExpr.Evaluator(new MathExpr.SymbolTable());
                        MathExpr.Parser parser = new MathExpr.Parser();
                        double newCena = 0;
                        double.TryParse(FlexGrid1[e.Row, e.Col].ToString(), out newCena);
                        MathExpr.Node expr = parser.Parse(noveVykreslovanyText);
                        // Continuing the example: A with CENA 50 makes "50*2", which is 100, so an
                        // entered 300 gives the coefficient 3, rounded to 6 places. Any failure in
                        // parsing or storing is swallowed.
                        double newVal = Math.Round(newCena / evaluator.Evaluate(expr), 6);
                        int itemKod = (int)((dataKV)this._allData)._vypocetDataSetKV.Tables["POL"].Rows[e.Row - 1]["k_vzorec"];
                        // Stored in the first coefficient row of the formula; bylaZmenaCeny
                        // records that a price changed.
                        _kvsrDataset.Tables["Koeficienty"].Select("k_vzorec = " + itemKod)[0]["koef"] = newVal;
                        ((dataKV)this._allData).bylaZmenaCeny = true;
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            else if (e.Col == 3)
            {
                // Four-column layout: the item is PolozkyStromu row e.Row-1, so the table order
                // must match the grid row order.
                if ((_kvsrDataset.Tables["PolozkyStromu"].Rows[(e.Row - 1)]["k_vzorec"] != null)
                && (_kvsrDataset.Tables["PolozkyStromu"].Rows[(e.Row - 1)]["k_vzorec"] != DBNull.Value))
                {
                    string vzorec = _kvsrDataset.Tables["Vzorce"].Select("kod = " + (int)_kvsrDataset.Tables["PolozkyStromu"].Rows[(e.Row - 1)]["k_vzorec"])[0]["vzorec"].ToString();
                    vzorec = vzorec.Substring(vzorec.IndexOf('*') + 1, vzorec.Length - vzorec.IndexOf('*') - 1);
                    bool uvnitrZnacky = false;
                    string znacka = "";
                    string noveVykreslovanyText = "";
                    foreach (char c in vzorec.ToCharArray())
                    {
                        if (c == '[')
                        {
                            uvnitrZnacky = true;
                            znacka = "";
                        }
                        else if (c == ']')
                        {
                            string newCena = "";
                            // Each mark takes the price shown in column 3 of the grid row of the
                            // item with that mark; if several match, the last one wins, and a mark
                            // with no match adds nothing.
                            for (int i = 0; i < _kvsrDataset.Tables["PolozkyStromu"].Rows.Count; i++)
                            {
                                if (znacka.Trim() == _kvsrDataset.Tables["PolozkyStromu"].Rows[i]["znacka"].ToString().Trim())
                                {
                                    newCena = FlexGrid1[i + 1, 3].ToString().Trim();
                                }
                            }
                            noveVykreslovanyText += newCena;
                            uvnitrZnacky = false;
                        }
                        else if (uvnitrZnacky)
                        {
                            znacka += c;
                        }
                        else noveVykreslovanyText += c;
                    }
                    try
                    {
                        MathExpr.Evaluator evaluator = new MathExpr.Evaluator(new MathExpr.SymbolTable());
                        MathExpr.Parser parser = new MathExpr.Parser();

                        // Removes non-breaking and ordinary spaces, which formatted numbers can
                        // carry as group separators, before parsing.
                        noveVykreslovanyText = noveVykreslovanyText.Replace((char)160, ' ').Replace(" ", "");

                        double newCena = 0;
                        double.TryParse(FlexGrid1[e.Row, e.Col].ToString(), out newCena);
                        MathExpr.Node expr = parser.Parse(noveVykreslovanyText);
                        double hodnotaVzorce = evaluator.Evaluate(expr);
                        // A formula worth zero ends the handler, so no division by zero is tried.
                        if (hodnotaVzorce == 0) return;
                        double newVal = Math.Round(newCena / hodnotaVzorce, 6);
                        // The formula cell is rewritten as "{value}*rest", for example
                        // "{3}*[A]*2".
                        FlexGrid1[e.Row, e.Col - 1] = "{" + newVal.ToString() + "}*" + vzorec;

                        decimal hodnotaReal = 0;
                        // The value goes through text into a decimal with the same culture in both
                        // directions; a failed parse leaves 0.
                        decimal.TryParse(newVal.ToString(), out hodnotaReal);

                        int itemKod = (int)_kvsrDataset.Tables["PolozkyStromu"].Rows[(e.Row - 1)]["k_vzorec"];
                        DataRow rzorec = _kvsrDataset.Tables["Vzorce"]
                            .Select("kod = " + itemKod)[0];
                        // Reports only the first coefficient of the formula, with the new value
                        // and the stored formula text.
                        DataRow rKoef = _kvsrDataset.Tables["Koeficienty"].Select("k_vzorec = " + itemKod)[0];
                        Hashtable tabkaKoef = new Hashtable();
                        tabkaKoef.Add(rKoef["znacka"].ToString().Trim(), hodnotaReal);

                        _allData.OsetritZmenuVzorce(itemKod, rzorec["vzorec"].ToString().Trim(), tabkaKoef);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Metoda zjišťuje zda je aktuální buňka editovatelná, případně vyvolá editor buňky,
        /// používá se ve spolupráci s komponentou C1FlexGrid
        /// </summary>
        private void FlexGrid1_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Starts as allowed. For supplier data in column 4, for recap, or while recalculation
            // is blocked, JePovolenaEditace decides.
            e.Cancel = false;
            DataRow itemData = (DataRow)(FlexGrid1.Rows[e.Row]).UserData;
            if ((_allData is dataKV_dodavatel && e.Col == 4) || __jeRekapitulace || __neprovadetPrepocetKoef)
            {
                if (!_allData.JePovolenaEditace((int)itemData["kod"], e.Col)) e.Cancel = true;
            }

            // Columns above 2 keep the grid's own editor.
            if (e.Col > 2) return;

            int _aktualniLevel = e.Col;
            switch (_aktualniLevel)
            {
                case 2: //Vzorec
                    if (_allData.JePovolenaEditace((int)itemData["kod"], e.Col))
                    {
                        e.Cancel = false;

                        puvodniString = FlexGrid1.GetData(e.Row, e.Col).ToString();

                        // Pouziti editoru vzorcu
                        if (this.__TypEditaceVzorce == TypEdituVzorce.VzorecSCisly)
                        {
                            DataRow[] dataRowVzorce = null;
                            // An item without k_vzorec looks up kod 0.
                            int idKodVzorce = itemData["k_vzorec"] == DBNull.Value ? 0 : (int)itemData["k_vzorec"];
                            dataRowVzorce = _kvsrDataset.Vzorce.Select(String.Format("kod = {0}", idKodVzorce));
                            if (dataRowVzorce.Length != 0)
                            {
                                // The overlay editor gets the stored formula and its coefficients.
                                // The grid's own editor is always cancelled in number mode, even
                                // when no formula row is found.
                                _myEditor.Reinit(
                                    (string)dataRowVzorce[0]["vzorec"],
                                    PripravHashTableKoef(idKodVzorce));
                                _myEditor.StartEditing(e.Row, e.Col);
                            }

                            e.Cancel = true;
                        }

                        if (this.__TypEditaceVzorce == TypEdituVzorce.VzorecSeZnackami)
                        {
                            // The constructor set right alignment; formulas are edited
                            // left-aligned.
                            _myCleanEditor.TextAlign = HorizontalAlignment.Left;
                            _myCleanEditor.Reinit(puvodniString);
                            _myCleanEditor.StartEditing(e.Row, e.Col);
                            e.Cancel = true;
                        }
                    }
                    break;
                // Columns 0 and 1 never open an editor here.
                default:
                    e.Cancel = true;
                    return;
            }
        }

        /// <summary>
        /// Provádí korekci při posunu tabulky vzorců v situaci, kdy je spuštěna editoru v některé z buněk
        /// </summary>
        private void FlexGrid1_AfterScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // Keeps an open overlay editor over its cell after the grid scrolls.
            if (this._myEditor.Visible)
            {
                this._myEditor.UpdatePosition();
            }
            if (this._myCleanEditor.Visible)
            {
                this._myCleanEditor.UpdatePosition();
            }
        }

        /// <summary>
        /// Metoda vyvolává a nastavuje vlastnosti editačních polí pro tabulku vzorců
        /// </summary>
        private void FlexGrid1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Editor pro vzorce
            _myEditor.SetPendingKey(e.KeyChar);
        }

        /// <summary>
        /// Provádí se při vstupu na danou buňku v tabulce vzorců, zajišťuje vstup do příslušných tabulek 
        /// při přechodu do nové buňky je nezbytné, aby nějáké předtím zůstalo neodesláno 
        /// - odeslání se provádí metodou AktualizujVzorec
        /// </summary>
        private void FlexGrid1_EnterCell(System.Object sender, System.EventArgs e)
        {
            // Commits coefficient edits made in dataGrid1 before anything reads them.
            _kvsrDataset.Koeficienty.AcceptChanges();
            // With no data row current, the coefficient grid is emptied.
            if (FlexGrid1.Row < 1)
            {
                dataGrid1.DataSource = null;
                dataGrid1.Tag = null;
                dataGrid1.Refresh();
                return;
            }

            DataRow itemData;
            // A non-null Tag is the item being left; entering another cell of the same item
            // changes nothing.
            if (dataGrid1.Tag != null)
            {
                itemData = (DataRow)(FlexGrid1.Rows[FlexGrid1.Row]).UserData;
                Hashtable tabkaKoef = null;
                DataRow odcházejícíData = (dataGrid1.Tag) as DataRow;
                if (itemData == odcházejícíData)
                    return;

                DataRow[] dataRowVzorce = _kvsrDataset.Tables["Vzorce"].Select(String.Format("kod = {0}", ((int)odcházejícíData["k_vzorec"]).ToString()));
                if (dataRowVzorce == null || dataRowVzorce.Length == 0)
                    return;
                string textVzorce = (string)dataRowVzorce[0]["vzorec"];
                // The item being left is saved and reported, but only when a snapshot exists and
                // differs. For example, entering with {a:1}, changing a to 2 and moving on reports
                // {a:2}.
                if (__TypEditaceVzorce == TypEdituVzorce.VzorecSeZnackami)
                {
                    this.AktualizujVzorec(odcházejícíData, textVzorce, out tabkaKoef);
                    if (oldTable == null || !HashkyJsouStejne(oldTable, tabkaKoef))
                    {
                        if (oldTable != null)
                        {
                            oldTable = tabkaKoef;
                            _allData.OsetritZmenuVzorce((int)odcházejícíData["k_vzorec"], textVzorce, tabkaKoef);
                        }
                    }
                }
            }
            dataGrid1.DataSource = null;
            dataGrid1.Tag = null;

            // Binds the coefficients of the new item in mark mode; items without a formula leave
            // the grid empty.
            if (__TypEditaceVzorce == TypEdituVzorce.VzorecSeZnackami)
            {
                itemData = (DataRow)(FlexGrid1.Rows[FlexGrid1.Row]).UserData;
                if (itemData["k_vzorec"] != DBNull.Value)
                {
                    dataGrid1.Tag = itemData;

                    string aktualniFiltr = String.Format("k_vzorec = {0}", (int)itemData["k_vzorec"]);
                    // Koeficient dosud neexistuje v tabulce koeficienty, pak ho vytvorime
                    _kvsrDataset.Koeficienty.k_vzorecColumn.DefaultValue = (int)itemData["k_vzorec"];

                    koefDataView.RowFilter = aktualniFiltr;
                    dataGrid1.DataSource = koefDataView;
                    // Snapshot of this formula's coefficients that later changes are compared
                    // with.
                    oldTable = PripravHashTableKoef((int)itemData["k_vzorec"]);

                }
                dataGrid1.Refresh();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
            }
        }

        /// <summary>
        /// Metoda navazuje na metodu AfterEdit editní buňky a v případě rozdílnosti provede aktualizaci vzorce
        /// </summary>
        private void FlexGrid1_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
        {
            // AfterEdit decides Cancel; the corrected text is written to the editor only when the
            // edit goes through.
            e.Cancel = true;

            DataRow itemData = (DataRow)(FlexGrid1.Rows[e.Row]).UserData;
            string opravenyText;
            e.Cancel = this.AfterEdit(e.Row, e.Col, FlexGrid1.Editor.Text, out opravenyText);
            if (!e.Cancel)
            {
                FlexGrid1.Editor.Text = opravenyText;
            }
        }

        private void FlexGrid1_DoubleClick(object sender, EventArgs e)
        {
            // Uses the selected cell; VyvolejDropDownList returns at once unless it is in column 0
            // with a formula.
            int iRow = FlexGrid1.RowSel;
            int iCol = FlexGrid1.ColSel;

            if (boolPovolitDropDownForm == true)
            {
                VyvolejDropDownList(iRow, iCol);
                // Clears _boolTotalInit after opening; NactiStromFlexi sets it again on every
                // reload.
                if (dropik != null) dropik._boolTotalInit = false;
            }
        }

        public void VyvolejDropDownList(int irow, int icol)
        {
            C1.Win.C1FlexGrid.Row row = FlexGrid1.Rows[irow];
            DataRow itemData = (DataRow)(FlexGrid1.Rows[irow]).UserData;
            if (icol != 0 || itemData["k_vzorec"] == DBNull.Value) return;
            C1.Win.C1FlexGrid.Column col = FlexGrid1.Cols[icol];

            // One form is created once and reused for every later call.
            if (dropik == null) dropik = new DropDownFormInKV.DropDownFormInKV();

            dropik.StartPosition = FormStartPosition.Manual;
            // Places the form right under the cell, in screen coordinates.
            Rectangle rec = FlexGrid1.GetCellRect(irow, icol, true);
            rec = FlexGrid1.RectangleToScreen(rec);
            dropik.Location = new Point(rec.Left, rec.Bottom);

            int kodVzorceAktualniholItemu = (int)itemData["k_vzorec"];
            // The data source fills the form for this row, column and formula code.
            _allData.InicializujDropDownForm(irow, icol,
                dropik, kodVzorceAktualniholItemu);

            // Show is modeless, so the method returns while the form stays open.
            dropik.Show();

            bool boolBylaZmena = dropik._boolBylSaveZmenenychKoeficientu;
        }

        // Eventhandlery pro tlacitka v toolbaru vedle datagridu

        /// <summary>
        /// Mazání daného koeficientu ze seznamu použitých na daném vzorci
        /// určeného v gridu na řádku, kde je kurzor dataGrid1.CurrentRowIndex
        /// </summary>
        private void toolBar2_ButtonClick(System.Object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Deletes the coefficient on the current dataGrid1 row; an empty or unbound grid shows
            // a message.
            if (e.Button == this.toolBarButtonDelete)
            {
                DataView dv = (DataView)(dataGrid1.DataSource);
                if (dv == null || dv.Count == 0)
                {
                    MessageBox.Show(StringResource.GetString("strThereIsNoCoefficientToDelete"));
                    return;
                }

                DataRow dr = dv[dataGrid1.CurrentRowIndex].Row;
                dr.Delete();
                // AcceptChanges removes the deleted row at once, so the formula check below no
                // longer sees it.
                dv.Table.AcceptChanges();

                if (dataGrid1.Tag == null)
                {
                    return;
                }

                dr = (dataGrid1.Tag) as DataRow;
                DataRow[] dataRowVzorce = _kvsrDataset.Tables["Vzorce"].Select(string.Format("kod = {0}", ((int)dr["k_vzorec"]).ToString()));
                if (dataRowVzorce == null || dataRowVzorce.Length == 0)
                    return;
                string textVzorce = (string)dataRowVzorce[0]["vzorec"];
                Hashtable tabkaKoef = null;
                // With no snapshot the result is only stored; otherwise a changed table is
                // reported. For example, deleting b from {a:1,b:2} reports {a:1}.
                if (__TypEditaceVzorce == TypEdituVzorce.VzorecSeZnackami)
                {
                    this.AktualizujVzorec(dr, textVzorce, out tabkaKoef);
                    if (oldTable == null || !HashkyJsouStejne(oldTable, tabkaKoef))
                    {
                        if (oldTable == null)
                        {
                            oldTable = tabkaKoef; return;
                        }
                        oldTable = tabkaKoef;
                        _allData.OsetritZmenuVzorce((int)dr["k_vzorec"], textVzorce, tabkaKoef);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the grid layout after a column is moved.
        /// </summary>
        private void FlexGrid1_AfterDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
            FlexGrid1.UlozNastaveni();
        }

        private void FlexGrid1_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            FlexGrid1.UlozNastaveni();
        }

        private void FlexGrid1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Without edit rights the "..." button does nothing.
            if (!_pravo_edit)
            {
                return;
            }

            try
            {
                // Získání aktuální pozice
                int rowNo = FlexGrid1.RowSel;
                int colNo = FlexGrid1.ColSel;
                
                // Zjištění úplně původního textu ve vzorci
                string puvodniText = FlexGrid1[rowNo, 2].ToString().Trim();

                // Spuštění editace
                VyvolaniEditoru(rowNo, FlexGrid1[rowNo, 0].ToString().Trim());

                string opravenyText = "";
                if (puvodniText != FlexGrid1[rowNo,2].ToString().Trim())
                {
                    AfterEdit(rowNo, 2, FlexGrid1[rowNo, 2].ToString(), out opravenyText);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hook for the editor behind the "..." cells; it gets the row and the trimmed description,
        /// and does nothing here.
        /// </summary>
        protected virtual void VyvolaniEditoru(int r, string v)
        {
        }

        private void FlexGrid1_Click(object sender, EventArgs e)
        {
            try
            {
                // Získání aktuální pozice
                int rowNo = FlexGrid1.RowSel;
                int colNo = FlexGrid1.ColSel;

                // Zjištění úplně původního textu ve vzorci
                string puvodniText = FlexGrid1[rowNo, 2].ToString().Trim();

                // Only a "..." cell outside the header row opens the editor; afterwards the
                // formula cell of that row is selected.
                if (FlexGrid1[rowNo, colNo].ToString().Trim() == "..." && rowNo != 0)
                {
                    // Spuštění editace
                    VyvolaniEditoru(rowNo, FlexGrid1[rowNo, 0].ToString().Trim());

                    string opravenyText = "";
                    if (puvodniText != FlexGrid1[rowNo, 2].ToString().Trim())
                    {
                        AfterEdit(rowNo, 2, FlexGrid1[rowNo, 2].ToString(), out opravenyText);
                    }
                    
                    FlexGrid1.Select(rowNo, 2, false);
                }
            }
            catch
            {
            }
        }

        private void KVSR_Control_Skelet_Load(object sender, EventArgs e)
        {
            // Restores the coefficient panel from the saved splitter point: a height of 600 and a
            // saved Y of 400 give panel2 a height of 200.
            object ulozenaHodnota = Tools.Konfigurace.VratKonfiguraci("splitter_" + Tools.ControlPath.GetComponentID(splitter1), false);
            if (ulozenaHodnota != null)
            {
                Point poziceSplitteru = (Point)ulozenaHodnota;
                panel2.Height = this.Height - poziceSplitteru.Y;
            }
        }

        private void nastavPrava()
        {
            // Both rights default to true, and are checked against the user's roles only when
            // PouzivatPrava is set. The role names depend on the KV or SR mode, and the "rezim"
            // app setting is passed along.
            _pravo_edit = true;
            _pravo_koef = true;

            if (_pouzit_prava)
            {
                switch (__TypKVneboSR)
                {
                    case TypKVneboSR.RezimKV:
                        {
                            _pravo_edit =((AspeServer.Interface.ISecurity)(Tools.SdileneObjekty.ModulASPESpravce)).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_KV_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
                            _pravo_koef =((AspeServer.Interface.ISecurity)(Tools.SdileneObjekty.ModulASPESpravce)).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_KV_koef", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
                        }
                        break;
                    case TypKVneboSR.RezimSR:
                        {
                            _pravo_edit =((AspeServer.Interface.ISecurity)(Tools.SdileneObjekty.ModulASPESpravce)).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_SR_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
                            _pravo_koef =((AspeServer.Interface.ISecurity)(Tools.SdileneObjekty.ModulASPESpravce)).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_SR_koef", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
                        }
                        break;
                }
            }
            // Without the coefficient right the coefficient grid is read-only and the delete
            // toolbar is disabled.
            dataGrid1.ReadOnly = !_pravo_koef;
            toolBar2.Enabled = _pravo_koef;
        }

        public void UlozSirkySloupcu()
        {
            // Saves under the control's Name, which ObnovSirkySloupcu reads back; nothing is
            // written when there are no columns.
            ArrayList aa = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            if (aa.Count > 0)
            {
                Tools.Konfigurace.ZapisKonfiguraci(this.Name, aa, true);
            }
        }

        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            ArrayList pole = new ArrayList();

            foreach (C1.Win.C1FlexGrid.Column sloupec in FlexGrid1.Cols)
            {
                // Stores SafeIndex and width for each column, the header included.
                SloupecKVSRControl ss = new SloupecKVSRControl(sloupec.SafeIndex, sloupec.Width);
                pole.Add(ss);
            }
            
            return pole;
        }

        /// <summary>
        /// Metoda obnovoje šířku sloupců flexigridu na základě posledního
        /// nastavení z konfigurace.
        /// </summary>
        public void ObnovSirkySloupcu()
        {
            try
            {
                // Saved widths are applied by column index; any error, such as an index beyond the
                // current columns, shows the stack trace instead of failing.
                object ulozeneSloupce = Tools.Konfigurace.VratKonfiguraci(this.Name, false);
                if (ulozeneSloupce != null)
                {
                    foreach (SloupecKVSRControl poleA in (ArrayList)ulozeneSloupce)
                    {
                        FlexGrid1.Cols[poleA.num].Width = poleA.width;
                    }
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.StackTrace);
            }
        }

        private void FlexGrid1_Enter(object sender, EventArgs e)
        {
            // Selects the same cell again when it holds a "..." button.
            if (FlexGrid1[FlexGrid1.RowSel, FlexGrid1.ColSel].ToString().Trim() == "...")
            {
                FlexGrid1.Select(FlexGrid1.RowSel, FlexGrid1.ColSel, false);
            }
        }

        private void dataGrid1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Saves the splitter location under a key built from its component ID; the Load
            // handler reads it back.
            Tools.Konfigurace.ZapisKonfiguraci("splitter_" + Tools.ControlPath.GetComponentID(splitter1), splitter1.Location, false);
        }
    }
}
