/*
 * Shows the calculation of one budget item as a tree of the item and its calculation sub-items,
 * with two grids beside it: fMJ lists unit, quantity and prices for each visible tree node, and
 * c1fgKalkulace holds quantities per day. ZobrazPrvek loads the item into the shared
 * Kalkulace.Instance and builds the tree from the r_polozky and r_polozky_kalk tables. ZobrazGrid
 * then fills both grids row by row in the order in which nodes appear on screen, so grid rows stay
 * aligned with tree nodes. Tree selection, expansion and scrolling are mirrored into the grids and
 * back, and the flags _ignorujExpandCollapse and __blokuj_vyber stop these updates from feeding
 * back into each other. Create, copy and delete requests go out through AkceHandler, and the
 * control reloads the item when a handler sets PovedloSe. Splitter sizes, fMJ columns and tree
 * expansion are saved and restored through Konfigurace.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet{
    /// <summary>
    /// User control for the calculation of one budget item; all item data is read and written
    /// through Kalkulace.Instance, and the control holds only view state.
    /// </summary>
    public class ucKalkulace : AspeClient.Tools.AspeBaseControl {
        
        /// <summary>
        /// Width in pixels of each day column in c1fgKalkulace.
        /// </summary>
        private const int SIRKA_SLOUPCE = 60;
        /// <summary>
        /// Height of one grid row in pixels; the tree's ItemHeight is a multiple of it, so each
        /// tree node lines up with its grid rows.
        /// </summary>
        private const int VYSKA_RADKU = 16;
        /// <summary>
        /// Grid rows per tree node: 2 in the mode with dates and 1 in the BezDatumu mode. With
        /// dates the tree item height is 2 * 16 = 32 pixels, and each fMJ row also gets that
        /// height.
        /// </summary>
        private int RADKU_NA_POLOZKU = 2;
        /// <summary>
        /// Background of the budget item row and node; the constructor copies it into the PR and
        /// PRZamceno grid styles.
        /// </summary>
        private Color BARVA_PR = Color.LightGreen;
        /// <summary>
        /// Background of calculation items that have no k_typ_pkv; it is used for their tree nodes
        /// and the Potreba styles.
        /// </summary>
        private Color BARVA_Potreba = Color.NavajoWhite;
        /// <summary>
        /// Configuration key for the fMJ column layout, written by UlozKonfiguraci and read by
        /// NactiGridPodleUlozeneKonf.
        /// </summary>
        private static string config_fMJ = "Synchro_fMJ_220807";
        /// <summary>
        /// Base key for the panel sizes. ConfKalulace adds a suffix in the BezDatumu mode so that
        /// the two layouts are stored separately.
        /// </summary>
        private string _confKalkulace = "ParamKalkulace";
        /// <summary>
        /// Maps an icon code to its index in imageList1, so GetImageKode adds each icon bitmap only
        /// once.
        /// </summary>
        private Hashtable _ikony = new Hashtable();
        /// <summary>
        /// Code of the budget item last loaded into the tree, -1 before the first load; ZobrazPrvek
        /// compares it to the new item to decide whether to keep the tree state.
        /// </summary>
        private int _kod_posledni_polozky = -1;

        private System.Windows.Forms.Panel panel1;
        private AspeClient.Tools.mySplitter splitter1;
        private AspeClient.Tools.mySplitter splitter3;
        private C1.Win.C1FlexGrid.C1FlexGrid c1fgKalkulace;
        private System.Windows.Forms.Panel panelUdaju;
        private System.Windows.Forms.ImageList imageList1;
        private BaseTreeView tvKalkulace;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.ToolBarButton tbbMenu;
        private System.Windows.Forms.MenuItem miNew;
        private System.Windows.Forms.MenuItem miNewSub;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labZmenaDatumu;
        /// <summary>
        /// Set while code expands or collapses nodes in bulk, so the AfterExpand and AfterCollapse
        /// handlers do not redraw both grids for every node.
        /// </summary>
        private bool _ignorujExpandCollapse = false;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// When true, resizing panel1 redraws the grids, except for the resize that follows a
        /// resize of the whole control.
        /// </summary>
        private bool _RefreshPoZmeneVelikosti = false;
        /// <summary>
        /// Mode without dates: the day grid is shrunk away, each node takes one grid row, and the
        /// layout uses its own configuration key.
        /// </summary>
        private bool _BezDatumu = false;
        private System.Windows.Forms.ImageList imageList0;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton tbbDelete;
        private System.Windows.Forms.ImageList imageList2;
        private C1.Win.C1FlexGrid.C1FlexGrid fMJ;
        private System.Windows.Forms.Panel panel3;
        private AspeClient.Tools.mySplitter splitter2;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.Panel panelZobrazUDaje;
        private System.Windows.Forms.ToolBarButton tbbSobo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelVypoc;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolBarButton tbCopy;

        public bool RefreshPoZmeneVelikosti {
            get { return _RefreshPoZmeneVelikosti; }
            set { _RefreshPoZmeneVelikosti = value; }
        }

        public bool BezDatumu {
            get { return _BezDatumu; }
            set { _BezDatumu = value; }
        }

        /// <summary>
        /// While true, ZobrazGrid hides the day grid and shows labZmenaDatumu instead.
        /// </summary>
        private bool _NemenitRozpis = false;

        public bool NemenitRozpis {
            get { return _NemenitRozpis; }
            // Only a true value sets the label text; setting false leaves the previous text in
            // place.
            set { _NemenitRozpis = value;
            if (value) {
                labZmenaDatumu.Text = StringResource.GetString("strBeforeChangesSaveIsRequired");
            } }
        }

        /// <summary>
        /// Becomes true after the first NactiKonfiguraci, so the saved layout is applied only once
        /// per control instance.
        /// </summary>
        private bool _konf_rozlozeni = false;
        /// <summary>
        /// Last node handled by _tvKalkulace_AftSel.
        /// </summary>
        private TreeNode _aktualniUzel = null;
        public TreeNode AktualniUzel { get { return _aktualniUzel; } }
        /// <summary>
        /// Type of detail control now in panelUdaju; ZobrazUdajePR and ZobrazUdajePKV reuse that
        /// control while the type stays the same.
        /// </summary>
        private TYP_UZLU _zobrazeneUdaje;
        /// <summary>
        /// True when ZobrazPrvek reloads the item that was loaded last. NactiStrom then restores
        /// the saved expansion and selection instead of applying the expand-level buttons.
        /// </summary>
        private bool stejna_PR = false;
        /// <summary>
        /// Set by VyberVGridu while it moves the fMJ row, so fMJ_AfterRowColChange does not select
        /// the tree node again.
        /// </summary>
        private bool __blokuj_vyber = false;



        //konstuktor
        public ucKalkulace() {
            RefreshPoZmeneVelikosti = false;
            InitializeComponent();
            
            // The designer host service exists only at design time, so images, styles and button
            // wiring are set up only at run time.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) {
                //Desig time nechci inicializaci naplneni obrazku
                this.AutoScroll = true;
                //Paddding v controlu je vrchni  hodnota paddingu pro sousedni control (v nasem pripade splitter)
                panel2.DockPadding.Top = VYSKA_RADKU - 1; //2009-12-16 corekce aby byl scrollbar spravne zarovnan
                //naplneni obrazkuaz ppod nasimi sloupci
                imageList1.Images.Add((Image) AspeClient.Tools.Resource.VratBitmapu("modulAspe", "Novy"));
                imageList1.Images.Add((Image) AspeClient.Tools.Resource.VratBitmapu("modulAspe", "Odstranit"));
                imageList1.Images.Add((Image) AspeClient.Tools.Resource.VratBitmapu("modulAspe", "Odstranit"));

                //Protoze label nemlze byt v ramu (Nemuzu zde dat Docking.Fill)
                labZmenaDatumu.Visible = false;
                c1fgKalkulace.Visible = true;

                //Na buttony u ovladani co se smi zobrazovat a co ne
                tbb_array = new System.Windows.Forms.ToolBarButton[] {toolBarButton1, toolBarButton2, toolBarButton3, toolBarButton4};
                // Appends the fallback icon that AddImage(-1) also uses.
                AddImage("ag");
                // A chained assignment gives all three styles the same colour.
                c1fgKalkulace.Styles["Potreba"].BackColor = c1fgKalkulace.Styles["PotrebaZamceno"].BackColor = fMJ.Styles["Potreba"].BackColor = BARVA_Potreba;
                c1fgKalkulace.Styles["PRZamceno"].BackColor = c1fgKalkulace.Styles["PR"].BackColor = fMJ.Styles["PR"].BackColor = BARVA_PR;

                // The info panel starts collapsed to 1 pixel; tbbSobo toggles it between 1 and 68
                // pixels.
                panelZobrazUDaje.Height = 1;
            }
        }

        /// <summary>
        /// Disposes the designer container, and with it the image lists created on it.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKalkulace));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.c1fgKalkulace = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.labZmenaDatumu = new System.Windows.Forms.Label();
            this.splitter3 = new AspeClient.Tools.mySplitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.splitter2 = new AspeClient.Tools.mySplitter();
            this.fMJ = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tvKalkulace = new BaseTreeView();
            this.splitter1 = new AspeClient.Tools.mySplitter();
            this.panelUdaju = new System.Windows.Forms.Panel();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbbMenu = new System.Windows.Forms.ToolBarButton();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.miNew = new System.Windows.Forms.MenuItem();
            this.miNewSub = new System.Windows.Forms.MenuItem();
            this.tbCopy = new System.Windows.Forms.ToolBarButton();
            this.tbbDelete = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbbSobo = new System.Windows.Forms.ToolBarButton();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList0 = new System.Windows.Forms.ImageList(this.components);
            this.panelZobrazUDaje = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelVypoc = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1fgKalkulace)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fMJ)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelZobrazUDaje.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.c1fgKalkulace);
            this.panel1.Controls.Add(this.labZmenaDatumu);
            this.panel1.Controls.Add(this.splitter3);
            this.panel1.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // c1fgKalkulace
            // 
            this.c1fgKalkulace.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1fgKalkulace.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.c1fgKalkulace.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1fgKalkulace.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1fgKalkulace, "c1fgKalkulace");
            this.c1fgKalkulace.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1fgKalkulace.Name = "c1fgKalkulace";
            this.c1fgKalkulace.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.helpProvider.SetShowHelp(this.c1fgKalkulace, ((bool)(resources.GetObject("c1fgKalkulace.ShowHelp"))));
            this.c1fgKalkulace.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1fgKalkulace.Styles"));
            this.toolTip.SetToolTipTitle(this.c1fgKalkulace, resources.GetString("c1fgKalkulace.ToolTipTitle"));
            this.c1fgKalkulace.BeforeScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1fgKalkulace_BeforeScroll);
            this.c1fgKalkulace.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1fgKalkulace_AfterRowColChange);
            this.c1fgKalkulace.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1fgKalkulace_BeforeEdit);
            this.c1fgKalkulace.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1fgKalkulace_AfterEdit);
            this.c1fgKalkulace.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1fgKalkulace_KeyDown);
            // 
            // labZmenaDatumu
            // 
            this.labZmenaDatumu.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.labZmenaDatumu, "labZmenaDatumu");
            this.labZmenaDatumu.ForeColor = System.Drawing.Color.Red;
            this.labZmenaDatumu.Name = "labZmenaDatumu";
            this.helpProvider.SetShowHelp(this.labZmenaDatumu, ((bool)(resources.GetObject("labZmenaDatumu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labZmenaDatumu, resources.GetString("labZmenaDatumu.ToolTipTitle"));
            // 
            // splitter3
            // 
            resources.ApplyResources(this.splitter3, "splitter3");
            this.splitter3.Name = "splitter3";
            this.helpProvider.SetShowHelp(this.splitter3, ((bool)(resources.GetObject("splitter3.ShowHelp"))));
            this.splitter3.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter3, resources.GetString("splitter3.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.splitter2);
            this.panel3.Controls.Add(this.fMJ);
            this.panel3.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // splitter2
            // 
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.helpProvider.SetShowHelp(this.splitter2, ((bool)(resources.GetObject("splitter2.ShowHelp"))));
            this.splitter2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter2, resources.GetString("splitter2.ToolTipTitle"));
            // 
            // fMJ
            // 
            this.fMJ.AllowEditing = false;
            this.fMJ.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.fMJ.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.fMJ, "fMJ");
            this.fMJ.ForeColor = System.Drawing.SystemColors.WindowText;
            this.fMJ.Name = "fMJ";
            this.fMJ.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.fMJ.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.helpProvider.SetShowHelp(this.fMJ, ((bool)(resources.GetObject("fMJ.ShowHelp"))));
            this.fMJ.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fMJ.Styles"));
            this.toolTip.SetToolTipTitle(this.fMJ, resources.GetString("fMJ.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.tvKalkulace);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // tvKalkulace
            // 
            this.tvKalkulace.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.tvKalkulace, "tvKalkulace");
            this.tvKalkulace.DrawLine = true;
            this.tvKalkulace.FullRowSelect = true;
            this.tvKalkulace.HideSelection = false;
            this.tvKalkulace.ImageList = this.imageList1;
            this.tvKalkulace.ItemHeight = 34;
            this.tvKalkulace.Name = "tvKalkulace";
            this.tvKalkulace.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvKalkulace.Nodes")))});
            this.helpProvider.SetShowHelp(this.tvKalkulace, ((bool)(resources.GetObject("tvKalkulace.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tvKalkulace, resources.GetString("tvKalkulace.ToolTipTitle"));
            this.tvKalkulace.VScroll += new System.EventHandler(this.tvKalkulace_VScroll);
            this.tvKalkulace.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvKalkulace_AfterCollapse);
            this.tvKalkulace.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvKalkulace_AfterExpand);
            this.tvKalkulace.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvKalkulace_BeforeSelect);
            this.tvKalkulace.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvKalkulace_AfterSelect);
            this.tvKalkulace.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvKalkulace_MouseUp);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
            this.splitter1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            // 
            // panelUdaju
            // 
            resources.ApplyResources(this.panelUdaju, "panelUdaju");
            this.panelUdaju.Name = "panelUdaju";
            this.helpProvider.SetShowHelp(this.panelUdaju, ((bool)(resources.GetObject("panelUdaju.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelUdaju, resources.GetString("panelUdaju.ToolTipTitle"));
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbMenu,
            this.tbCopy,
            this.tbbDelete,
            this.toolBarButton5,
            this.toolBarButton1,
            this.toolBarButton2,
            this.toolBarButton3,
            this.toolBarButton4,
            this.toolBarButton6,
            this.tbbSobo});
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.ImageList = this.imageList2;
            this.toolBar1.Name = "toolBar1";
            this.helpProvider.SetShowHelp(this.toolBar1, ((bool)(resources.GetObject("toolBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.toolBar1, resources.GetString("toolBar1.ToolTipTitle"));
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            this.toolBar1.ButtonDropDown += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonDropDown);
            // 
            // tbbMenu
            // 
            this.tbbMenu.DropDownMenu = this.contextMenu1;
            resources.ApplyResources(this.tbbMenu, "tbbMenu");
            this.tbbMenu.Name = "tbbMenu";
            this.tbbMenu.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miNew,
            this.miNewSub});
            // 
            // miNew
            // 
            this.miNew.Index = 0;
            resources.ApplyResources(this.miNew, "miNew");
            this.miNew.Click += new System.EventHandler(this.miNew_Click);
            // 
            // miNewSub
            // 
            this.miNewSub.Index = 1;
            resources.ApplyResources(this.miNewSub, "miNewSub");
            this.miNewSub.Click += new System.EventHandler(this.miNewSub_Click);
            // 
            // tbCopy
            // 
            resources.ApplyResources(this.tbCopy, "tbCopy");
            this.tbCopy.Name = "tbCopy";
            this.tbCopy.Tag = "copy";
            // 
            // tbbDelete
            // 
            resources.ApplyResources(this.tbbDelete, "tbbDelete");
            this.tbbDelete.Name = "tbbDelete";
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Name = "toolBarButton5";
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton1
            // 
            resources.ApplyResources(this.toolBarButton1, "toolBarButton1");
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Pushed = true;
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButton1.Tag = "1";
            // 
            // toolBarButton2
            // 
            resources.ApplyResources(this.toolBarButton2, "toolBarButton2");
            this.toolBarButton2.Name = "toolBarButton2";
            this.toolBarButton2.Pushed = true;
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButton2.Tag = "2";
            // 
            // toolBarButton3
            // 
            resources.ApplyResources(this.toolBarButton3, "toolBarButton3");
            this.toolBarButton3.Name = "toolBarButton3";
            this.toolBarButton3.Pushed = true;
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButton3.Tag = "3";
            // 
            // toolBarButton4
            // 
            resources.ApplyResources(this.toolBarButton4, "toolBarButton4");
            this.toolBarButton4.Name = "toolBarButton4";
            this.toolBarButton4.Pushed = true;
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButton4.Tag = "4";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Name = "toolBarButton6";
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbSobo
            // 
            resources.ApplyResources(this.tbbSobo, "tbbSobo");
            this.tbbSobo.Name = "tbbSobo";
            this.tbbSobo.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.White;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            this.imageList2.Images.SetKeyName(4, "");
            this.imageList2.Images.SetKeyName(5, "");
            this.imageList2.Images.SetKeyName(6, "");
            this.imageList2.Images.SetKeyName(7, "");
            this.imageList2.Images.SetKeyName(8, "");
            this.imageList2.Images.SetKeyName(9, "");
            this.imageList2.Images.SetKeyName(10, "");
            this.imageList2.Images.SetKeyName(11, "");
            this.imageList2.Images.SetKeyName(12, "kopie.gif");
            // 
            // imageList0
            // 
            this.imageList0.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList0, "imageList0");
            this.imageList0.TransparentColor = System.Drawing.Color.White;
            // 
            // panelZobrazUDaje
            // 
            this.panelZobrazUDaje.Controls.Add(this.label2);
            this.panelZobrazUDaje.Controls.Add(this.textBox1);
            this.panelZobrazUDaje.Controls.Add(this.labelVypoc);
            this.panelZobrazUDaje.Controls.Add(this.label1);
            resources.ApplyResources(this.panelZobrazUDaje, "panelZobrazUDaje");
            this.panelZobrazUDaje.Name = "panelZobrazUDaje";
            this.helpProvider.SetShowHelp(this.panelZobrazUDaje, ((bool)(resources.GetObject("panelZobrazUDaje.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelZobrazUDaje, resources.GetString("panelZobrazUDaje.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            // 
            // labelVypoc
            // 
            resources.ApplyResources(this.labelVypoc, "labelVypoc");
            this.labelVypoc.Name = "labelVypoc";
            this.helpProvider.SetShowHelp(this.labelVypoc, ((bool)(resources.GetObject("labelVypoc.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelVypoc, resources.GetString("labelVypoc.ToolTipTitle"));
            this.labelVypoc.Click += new System.EventHandler(this.labelVypoc_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // ucKalkulace
            // 
            this.Controls.Add(this.panelUdaju);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelZobrazUDaje);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.panel4);
            this.Name = "ucKalkulace";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Resize += new System.EventHandler(this.ucKalkulace_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1fgKalkulace)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fMJ)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panelZobrazUDaje.ResumeLayout(false);
            this.panelZobrazUDaje.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region Vlastní zobrazení prvku a podprvků
		/// <summary>
		/// Loads the item and selects the tree root, because selection code 0 means the root in
		/// SelectujPrvekSKodem.
		/// </summary>
		public void ZobrazPrvek(AspeServer.Interface.IPrvek prvek){
			ZobrazPrvek(prvek,0);
		}
		/// <summary>
		/// Entry point for showing an item. It resets Kalkulace, clears the tree, and continues
		/// only for a budget item whose price type is PRKalkulace; any other input, including null,
		/// hides the control. The tree is rebuilt first, because ZobrazGrid reads the visible nodes
		/// from it. kodSelectu picks the node to select afterwards.
		/// </summary>
		public void ZobrazPrvek(AspeServer.Interface.IPrvek prvek,int kodSelectu){
            // The application toolbar allows Save only with write permission, and always turns off
            // Add and Delete while this view is shown.
            SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Save, modulAspe.GlobalObj.PravoZapisu);
            SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Add, false);
            SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Delete, false);
			//smazat drevo a posledni vybrane
			Kalkulace.Reset();

			// Any return path below must reach the last line, which puts the cursor back to the
			// default.
			this.Cursor = Cursors.WaitCursor;
			// When the same item is shown again, the current expansion and selection are recorded
			// before SmazStrom discards the nodes.
			if (prvek is AspeServer.Interface.IPolozkaRozpoctu && _kod_posledni_polozky==((AspeServer.Interface.IPolozkaRozpoctu) prvek).KodVety) {
				UlozCfgStromu();
				stejna_PR= true;
			} else {
				stejna_PR = false;
			}
			SmazStrom();
			SmazGrid();
			//kalkulace pouze pro polozky rozpoctu
			if (prvek!=null && prvek.TypPrvku == TYP_UZLU.polozka_rozpoctu && prvek is AspeServer.Interface.IPolozkaRozpoctu) {
				// Kalkulace keeps the server interface of the item; the Polozka built next reads
				// from it.
				Kalkulace.Instance.IPolozka = prvek as AspeServer.Interface.IPolozkaRozpoctu;
				//zkopirovat polozku
				Kalkulace.Instance.AktualniPolozka = new Polozka(!_BezDatumu);
				//datovy model
				if (Kalkulace.Instance.AktualniPolozka.TypCeny == TypCeny_PR.PRKalkulace) {
					Kalkulace.Instance.SetDataIndex();
					// Data changes redraw the grids, and a new selection swaps the detail panel.
					Kalkulace.Instance.DataChanged +=new EventHandler(Kalkulace_DataChanged);
					Kalkulace.Instance.VybranaPolozkaChanged +=new EventHandler(Kalkulace_VybranaPolozkaChanged);
					Visible = true;
			
					NactiStrom();
					// In the mode without dates, splitter3 is removed and the day grid shrunk to
					// zero, so that panel3 (tree and fMJ) fills panel1.
					if (_BezDatumu) {
						RADKU_NA_POLOZKU = 1;
						if (panel1.Controls.Contains(splitter3)) {
							panel1.Controls.Remove(splitter3);
							c1fgKalkulace.Dock = DockStyle.None;
							c1fgKalkulace.Size=new Size(0,0);
							panel3.Dock=DockStyle.Fill;
						}
						Kalkulace.Instance.praceSDatumy=false;
					} else {
						c1fgKalkulace.Rows.DefaultSize = VYSKA_RADKU;
						RADKU_NA_POLOZKU = 2;

						// Restores the docking that the mode without dates removed, then builds
						// one column per day with InitGrid.
						if (!panel1.Controls.Contains(splitter3)) {
							panel1.Controls.Add(splitter3);
							c1fgKalkulace.Dock = DockStyle.Fill;
							panel3.Dock=DockStyle.Left;
						}
						Kalkulace.Instance.praceSDatumy=true;
						InitGrid();
					}
					// Keeps tree nodes and grid row groups the same height; for example 1 * 16 =
					// 16 pixels without dates.
					tvKalkulace.ItemHeight = RADKU_NA_POLOZKU * VYSKA_RADKU ;
					ZobrazGrid();
					// For the same item, NactiStrom has already restored the earlier selection, so
					// kodSelectu is ignored.
					if (!stejna_PR) SelectujPrvekSKodem(kodSelectu);
				} else {
					Visible = false;
				}
			} else {
				Visible = false;
			}
			this.Cursor = Cursors.Default;
		}
		private void SmazGrid() {
		}
		/// <summary>
		/// Shows the detail control that matches the type of the selected item; other node types
		/// leave panelUdaju unchanged.
		/// </summary>
		private void Kalkulace_VybranaPolozkaChanged(object sender, System.EventArgs e) {
			switch (Kalkulace.Instance.VybranaPolozka.Typ) {
				case TYP_UZLU.polozka_rozpoctu:
					ZobrazUdajePR();
					break;
				case TYP_UZLU.polozka_kalkulace:
					ZobrazUdajePKV();
					break;
			}
		}
		/// <summary>
		/// Rebinds the budget item details. The handler is removed before it is added, so a reused
		/// control keeps exactly one PrenosFireProperty subscription.
		/// </summary>
		private void ZobrazUdajePR() {
			ucUdajePolozky udajePol;
			if (_zobrazeneUdaje!=TYP_UZLU.polozka_rozpoctu) {
				panelUdaju.Controls.Clear();
				udajePol = new ucUdajePolozky();
				panelUdaju.Controls.Add(udajePol);
				_zobrazeneUdaje=TYP_UZLU.polozka_rozpoctu;
			} else {
				udajePol = panelUdaju.Controls[0] as ucUdajePolozky;
			}			
			udajePol.DataBindings.Clear();
			udajePol.AkceHandler -= new System.EventHandler(PrenosFireProperty);
			udajePol.SetDataBinding();
			udajePol.AkceHandler += new System.EventHandler(PrenosFireProperty);
			udajePol.Enablovani();
		}
		/// <summary>
		/// Rebinds the calculation item details and passes _NemenitRozpis. The handler is removed
		/// only in the reuse branch, because a new control has nothing attached yet.
		/// </summary>
		private void ZobrazUdajePKV() {
			ucUdajePKV udajePKV;
			if (_zobrazeneUdaje!=TYP_UZLU.polozka_kalkulace) {
				panelUdaju.Controls.Clear();
				udajePKV = new ucUdajePKV();
				panelUdaju.Controls.Add(udajePKV);
				_zobrazeneUdaje=TYP_UZLU.polozka_kalkulace;
			} else {
				udajePKV = panelUdaju.Controls[0] as ucUdajePKV;
				udajePKV.AkceHandler -= new System.EventHandler(PrenosFireProperty);
			}
			udajePKV.SetDataBinding(_NemenitRozpis);
			udajePKV.AkceHandler += new System.EventHandler(PrenosFireProperty);
		}
		#endregion

		#region Nactení a ukládání konfigurace
		/// <summary>
		/// Configuration key for the panel sizes: the base key alone with dates, or the base key
		/// plus "_hgm" in the BezDatumu mode.
		/// </summary>
		private string ConfKalulace{
			get {return _BezDatumu?_confKalkulace+"_hgm":_confKalkulace;}
		}

		/// <summary>
		/// Saves the tree panel width, the fMJ width and the panel1 height, then saves the fMJ
		/// columns when there are any.
		/// </summary>
		public void UlozKonfiguraci(){
			ConfigKalkulace parametry;
			parametry.Sirka_stromu=panel2.Width;
			parametry.Sirka_udaju=fMJ.Width;
			parametry.Vyska_stromu=(panel1.Height);
			AspeClient.Tools.Konfigurace.ZapisKonfiguraci(ConfKalulace,parametry,false);

            //2007-08-21 pouziti konfigurace pro fMJ
            ArrayList aConfFMJ = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            if (aConfFMJ.Count > 0) {
                AspeClient.Tools.Konfigurace.ZapisKonfiguraci(config_fMJ, aConfFMJ, true);
            }
		}

        /// <summary>
        /// Takes one SloupecGridu snapshot per fMJ column, in display order, with alignment, type,
        /// format, name, caption and width.
        /// </summary>
        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu() {
            ArrayList conf = new ArrayList();
            Column c;

            foreach (Column col in fMJ.Cols) {
                c = col;
                SloupecGridu konfiguraceSloupecGridu;
                konfiguraceSloupecGridu.align = c.TextAlign; 
                konfiguraceSloupecGridu.DataType = c.DataType; 
                konfiguraceSloupecGridu.format = c.Format; 
                konfiguraceSloupecGridu.id = c.Name; 
                konfiguraceSloupecGridu.nazev_sloupce = c.Caption; 
                konfiguraceSloupecGridu.width = c.Width; 
                conf.Add(konfiguraceSloupecGridu);
            }
            return conf;
        }

        /// <summary>
        /// Nacte zapameovane uspořadání a styl gridu
        /// </summary>
        public void NactiGridPodleUlozeneKonf() {
            // Read errors count as no configuration, and the method then returns with the columns
            // unchanged.
            object conf = null;
            ArrayList aConf = null;
            try {
                conf = AspeClient.Tools.Konfigurace.VratKonfiguraci(config_fMJ, false);
            } catch (Exception) {
                conf = null;
            }
            if (conf != null) {
                try {
                    // If the stored object is not an ArrayList, a message with the stack trace is
                    // shown and aConf stays null, so the columns are not rebuilt.
                    aConf = (ArrayList) conf;
                } catch (Exception exNullConfig) {
                    MessageBox.Show(exNullConfig.StackTrace);
                    conf = null;
                }
            } else {
                return;
            }

            if (aConf != null) {
                // Detached while the columns are removed and re-added, so the rebuild cannot
                // select tree nodes; it is attached again at the end.
                fMJ.AfterRowColChange -= new RangeEventHandler(this.fMJ_AfterRowColChange );

                // Only named columns get an entry. A stored column whose id is missing here ends
                // up with an empty caption.
                Hashtable nazvySloupcu = new Hashtable();
                for (int i = 0; i < fMJ.Cols.Count; i++) {
                    if (fMJ.Cols[i].Name != null) nazvySloupcu[fMJ.Cols[i].Name] = fMJ.Cols[i].Caption;
                }

                // The columns are rebuilt from the stored layout. Captions are taken by column
                // name from the columns present before the rebuild.
                fMJ.Cols.RemoveRange(0, fMJ.Cols.Count);
                foreach (SloupecGridu sg in aConf) {
                    Column newCol = fMJ.Cols.Add();
                    newCol.DataType = sg.DataType;
                    newCol.Name = sg.id;
                    string nazevSloupce = sg.id != null ? nazvySloupcu[sg.id] as string : null;
                    if (nazevSloupce == null || nazevSloupce == "") {
                        newCol.Caption = "";
                    } else {
                        newCol.Caption = AspeClient
                            .SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(
                            nazevSloupce);
                    }
                    newCol.Width = sg.width;
                    newCol.Format = sg.format;
                    newCol.AllowResizing = true;
                    newCol.TextAlign = sg.align;
                    // The stored settings stay attached to the new column.
                    newCol.UserData = sg;
                }

                fMJ.AfterRowColChange += new RangeEventHandler(this.fMJ_AfterRowColChange );
            }
        }

		/// <summary>
		/// Applies the saved sizes and then the fMJ columns. A stored tree height of 0 sets panel1
		/// to half the control height, for example 300 pixels for a 600-pixel control.
		/// </summary>
		private void NactiKonfiguraci(){
			object conf =  AspeClient.Tools.Konfigurace.VratKonfiguraci(ConfKalulace,false);
			if (conf != null && conf is ConfigKalkulace) {
				ConfigKalkulace parametry = (ConfigKalkulace) conf;
				panel2.Width = parametry.Sirka_stromu;
				fMJ.Width = parametry.Sirka_udaju;
				if (parametry.Vyska_stromu == 0){
					int hAct = this.Size.Height;
					panel1.Size = new Size(panel1.Size.Width,  hAct/2);
				}else{
					panel1.Height = parametry.Vyska_stromu;
				}
			}
            NactiGridPodleUlozeneKonf();
		}
		#endregion

		#region Naplnìní stromu polobkami 
		/// <summary>
		/// Always appends one image, which is the picture for the mark or a blank 16x16 bitmap if
		/// none is found, and returns its index. It does no caching.
		/// </summary>
		private int AddImage(string znacka) {
			Image ikona = new Bitmap(VYSKA_RADKU,VYSKA_RADKU);
			Image img;
			img = AspeClient.Tools.SdileneObjekty.VratImage(znacka);
			if (img != null) {
				imageList1.Images.Add(img);
			} else {
				imageList1.Images.Add(ikona);
			}
			return imageList1.Images.Count-1;
		}
		/// <summary>
		/// Returns the cached imageList1 index for the icon code, and adds the image and caches its
		/// index on the first request.
		/// </summary>
		private int GetImageKode(int k_ikona) {
			if (_ikony.ContainsKey(k_ikona)) {
				return (int) _ikony[k_ikona];
			} else {
				int i = AddImage(k_ikona );
				_ikony.Add(k_ikona,i);
				return i;
			}
		}
		/// <summary>
		/// Code -1 falls back to the "ag" mark; any other code always appends a new image.
		/// </summary>
		private int AddImage(int kod) {
			if(kod == -1) return AddImage("ag");
			
			Image ikona = new Bitmap(VYSKA_RADKU,VYSKA_RADKU);
			Image img = AspeClient.Tools.SdileneObjekty.VratImage(kod);
			if (img != null) {
				imageList1.Images.Add(img);
			} else {
				imageList1.Images.Add(ikona);
			}
			return imageList1.Images.Count-1;
		}
		/// <summary>
		/// Creates a node tagged with NodeTag(kod, typ) and appends it to the parent, or to the
		/// tree root when parent is null. A null, DBNull or negative icon gives image index 0; any
		/// other k_ikona must be a boxed int for the cast to work.
		/// </summary>
		private TreeNode InsertNode(TreeNode parent,string text,TYP_UZLU typ,int kod,object k_ikona) {
			int iIkona;
			TreeNode node = new TreeNode();
			node.Text = text;
			node.Tag = new NodeTag(kod,typ);

			if (parent == null) {
				tvKalkulace.Nodes.Add(node);
			}else {
				parent.Nodes.Add(node);
			}

			if (k_ikona == null || k_ikona == DBNull.Value || (int) k_ikona <0) {
				iIkona = 0;
			} else {
				iIkona = GetImageKode( (int) k_ikona);
			}
			node.SelectedImageIndex = node.ImageIndex = iIkona;
			
			return node;
		}
		/// <summary>
		/// Builds the tree for the current item. The first row of r_polozky becomes the root, and
		/// the calculation rows are attached under it recursively. At the end the dataset has no
		/// pending changes unless it already had some on entry.
		/// </summary>
		private void NactiStrom() {
			bool mel_zmeny;
			mel_zmeny = SdileneObjekty.HasDSChanges(Kalkulace.Instance.Data);

			// The saved layout is applied only on the first load, so splitter moves made later are
			// not overwritten.
			if (!_konf_rozlozeni) {
				NactiKonfiguraci();
				_konf_rozlozeni=true;
			}
			
			// Requires r_polozky to contain at least one row; the budget item is always its first
			// row.
			DataRow dsPolozka = Kalkulace.Instance.Data.Tables["r_polozky"].Rows[0];
			tvKalkulace.BeginUpdate();
			TreeNode tn = InsertNode(null, Kalkulace.Instance.VratNazev(dsPolozka["znacka"],dsPolozka["nazev"]), TYP_UZLU.polozka_rozpoctu, (int) dsPolozka["kod"], AktualniV.Varianta.IVar.KodIkonyPodleTypuUzlu((int) TYP_UZLU.polozka_rozpoctu));
			label1.Text = Kalkulace.Instance.VratNazev(dsPolozka["znacka"],dsPolozka["nazev"]);
			textBox1.Text = dsPolozka ["popis"].ToString();
			tn.BackColor  = BARVA_PR;			
			NactiKalkulace(tn);

			// Expansion happens with the flag set, so the handlers skip their grid redraws;
			// ZobrazPrvek draws the grids once afterwards.
			_ignorujExpandCollapse = true;
			if (stejna_PR) {
				PrectiCfgStromu();
			} else {
				_UdelejSpravnejExpandUrovni(tvKalkulace.Nodes, 0);
				tvKalkulace.SelectedNode = tn;
				tn.EnsureVisible();
			}
			_ignorujExpandCollapse = false;

			tvKalkulace.EndUpdate();		
            if (!mel_zmeny) {
                Kalkulace.Instance.Data.AcceptChanges();
            }
			// Stored so that the next ZobrazPrvek can tell whether the same item is being
			// reloaded.
			_kod_posledni_polozky = (int) dsPolozka["kod"];
		}

		/// <summary>
		/// Adds the children of parent from r_polozky_kalk. Rows with a null k_predch are the top
		/// level under the budget item; deeper rows have k_predch equal to the parent's code. Rows
		/// are sorted by nonDB_setrid and then znacka.
		/// </summary>
		private void NactiKalkulace(TreeNode parent) {
			/*filtr 
			 * rodic: k_predch is null; 
			 * podrižená: k_predch = {rodic.Kod}

			 * Setøídìní 
            Mìlo by to dát seøazení:
			  - agregace
			  - polozka_kalkulace (cizí montáž)
			  - polozka_kalkulace (normální PKV)
			*/
			int i;
			DataRowView rv;
			TreeNode tn;
			DataTable dtKalkulace = Kalkulace.Instance.Data.Tables["r_polozky_kalk"];
			if (((NodeTag) parent.Tag).typ == TYP_UZLU.polozka_rozpoctu) {
				dtKalkulace.DefaultView.RowFilter = "k_predch is null";
			} else {
				dtKalkulace.DefaultView.RowFilter= string.Format( "k_predch = {0}",((NodeTag) parent.Tag).kod );
			}
			// The recursion reuses the table's single DefaultView, so each nested call replaces
			// this filter.
			dtKalkulace.DefaultView.Sort="nonDB_setrid, znacka";
			for (i=0;i < dtKalkulace.DefaultView.Count; i++  ) {
				rv = dtKalkulace.DefaultView[i];
				object k_ikona = null;
				// Rows without k_typ_pkv get no icon lookup, so they show image 0.
				if (rv["k_typ_pkv"] != DBNull.Value) {
					k_ikona = rv["k_typ_pkv-c_kv_typy-k_ikona"];
				}
				tn = InsertNode(parent,Kalkulace.Instance.VratNazev(rv["znacka"],rv["nazev"]), TYP_UZLU.polozka_kalkulace, (int) rv["kod"],k_ikona);
				//montaz
				if (rv["k_typ_pkv"] == DBNull.Value  ){
					tn.BackColor  = BARVA_Potreba;
				}
				// The parent's filter is saved before the recursive call and restored after it;
				// otherwise the loop would go on over the child's rows, and the index and Count
				// would no longer refer to the parent's rows.
				string filtr_puvod = dtKalkulace.DefaultView.RowFilter;
				NactiKalkulace(tn);
				dtKalkulace.DefaultView.RowFilter = filtr_puvod;
			}
		}
		private void SmazStrom() {
			tvKalkulace.Nodes.Clear();
		}
		#endregion

		/// <summary>
		/// Lists the tags of the nodes now on screen, from top to bottom. It samples the tree at x
		/// = 0 every ItemHeight pixels; for example, a height of 340 with an item height of 32
		/// probes y = 0, 32, ..., 320. Entry i belongs to fMJ row i + 1.
		/// </summary>
		private NodeTag[] SeznamViditelnych() {
			int x=0,y=0;
			System.Collections.ArrayList viditelne = new System.Collections.ArrayList(tvKalkulace.VisibleCount);
            while (y <= tvKalkulace.Height) {
				TreeNode tn = tvKalkulace.GetNodeAt(x,y);				
				if (tn != null && tn.Tag is NodeTag) {
					viditelne.Add((NodeTag) tn.Tag );
				}

                y += tvKalkulace.ItemHeight;
			}
			NodeTag[] ret = new NodeTag[viditelne.Count];
			viditelne.CopyTo(ret);
            viditelne.Clear();
			return ret;
		}
		/// <summary>
		/// Returns the position of the selected node among the visible nodes, counted from TopNode,
		/// or -1 when the selected node is not on screen.
		/// </summary>
		private int PoradiVybraneho() {
			int i=-1;
			TreeNode tn = tvKalkulace.TopNode;
            for (int j = 0; j != tvKalkulace.VisibleCount; j++) {
                if (tn.IsSelected) {
                    i = j;
                    break;
                }

                tn = tn.NextVisibleNode;
                if (tn == null) break;
            }

			return i;
		}
		/// <summary>
		/// Selection is set only when it changes, so AfterSelect does not run again for a node that
		/// is already selected.
		/// </summary>
		private void VyberPrvekVeStrome(NodeTag tag) {
			TreeNode tn = FindNode(null,tag);
			if (tn != null) {
				if (tvKalkulace.SelectedNode != tn) {
					tvKalkulace.SelectedNode = tn;
				}
			}
		}
		/// <summary>
		/// Depth-first search from parent, or from all roots when parent is null, comparing tags
		/// with NodeTag's == operator.
		/// </summary>
		private TreeNode FindNode(TreeNode parent,NodeTag tag) {
			TreeNode ret = null;
			if (parent != null && (NodeTag) parent.Tag == tag) {
				ret = parent;
			}
			if (ret == null) {
				foreach (TreeNode tn in parent == null ? tvKalkulace.Nodes : parent.Nodes) {
					ret = FindNode(tn,tag);
					if (ret != null) break;
				}
			}
			return ret;
		}
		/// <summary>
		/// Depth-first search by code below parent; the parent itself is never compared, so passing
		/// the root cannot match the root's own code.
		/// </summary>
		private TreeNode FindNode(TreeNode parent,int kod) {
			TreeNode ret = null;
			if (parent != null) {
				foreach (TreeNode tn in parent.Nodes) {
					if (((NodeTag) tn.Tag).kod == kod) {
						ret = tn;
						break;
					} else {
						ret = FindNode(tn,kod);
						if (ret != null) break;
					}
				}
			}
			return ret;
		}
		#region Práce s konfigurací stromu
		/// <summary>
		/// Holds the expanded node codes and the selection between two loads of the same item.
		/// </summary>
		StromKonfiguraceR konfigStrom = new StromKonfiguraceR();
		private void UlozCfgStromu() {
			konfigStrom.Sestav(tvKalkulace);
		}
		/// <summary>
		/// Expands the nodes that were recorded, then selects the recorded calculation node if its
		/// code is positive, and otherwise the budget item root.
		/// </summary>
		private void PrectiCfgStromu() {
			konfigStrom.ExpandujStrom(tvKalkulace);

			NodeTag nt = new NodeTag();
			if (konfigStrom.confg.KodVybraneKalkulace > 0) {
				nt.kod = konfigStrom.confg.KodVybraneKalkulace;
				nt.typ = TYP_UZLU.polozka_kalkulace;
			} else {
				nt.kod = konfigStrom.confg.KodVybranePR;
				nt.typ = TYP_UZLU.polozka_rozpoctu;
			}
			tvKalkulace.Focus();
			VyberPrvekVeStrome(nt);
		}
		#endregion

		#region Handery stromu
		/// <summary>
		/// Expanding by hand changes which nodes are visible, so both grids are refilled and the
		/// fMJ row follows the selection.
		/// </summary>
		private void tvKalkulace_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			if (!_ignorujExpandCollapse) {
				ZobrazGrid();
				VyberVGridu(true);
			}
		}
		private void tvKalkulace_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			if (!_ignorujExpandCollapse) {
				ZobrazGrid();
				VyberVGridu(true);
			}
		}
		/// <summary>
		/// Scrolling changes TopNode, so the grid rows are rebuilt for the new visible nodes.
		/// </summary>
		private void tvKalkulace_VScroll(object sender, System.EventArgs e) {
            ZobrazGrid();
			VyberVGridu(true);
		}
        private bool uzByloNastaveno = false;
        
        /// <summary>
        /// Moves the fMJ current row to the selected node; row 0 is the header, so the third
        /// visible node gives row 3. If the node is off screen, Row is set to -2.
        /// </summary>
        private void VyberVGridu(bool VolanoZExpandCollapse) {
            __blokuj_vyber = true;
            int iVybraneHore = PoradiVybraneho() + 1;
            if (iVybraneHore > 0) {
                if (iVybraneHore < fMJ.Rows.Count) {
                    fMJ.Row = iVybraneHore;
                }
            } else {
                fMJ.Row = -2;
            }

            __blokuj_vyber = false;
        }

		/// <summary>
		/// Makes the node's item the selected one in Kalkulace and subscribes to its change events.
		/// Delete is enabled only for calculation items. It then focuses the mark field and lines
		/// up the fMJ row.
		/// </summary>
		private void _tvKalkulace_AftSel(TreeNode tn) {
			NodeTag nt = (NodeTag) tn.Tag;
			Kalkulace.Instance.VybranaPolozka = Kalkulace.Instance.VratPrvek(nt);
			if (Kalkulace.Instance.VybranaPolozka is PolozkaKV) {
				RegistraceZmenDat(true);
				tbbDelete.Enabled=true;
			} else {
				RegistraceZmenDat(true);
				tbbDelete.Enabled=false;
			}
			NastavFocusNaZnacku();
			VyberVGridu(false);

			_aktualniUzel = tn;
		}
		private void tvKalkulace_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			_tvKalkulace_AftSel(e.Node);
		}
		/// <summary>
		/// Unsubscribes from the item that is about to lose the selection; _tvKalkulace_AftSel
		/// subscribes the new one.
		/// </summary>
		private void tvKalkulace_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {			
			RegistraceZmenDat(false);
		}
		/// <summary>
		/// Code 0 selects the root. Any other code is searched below the root, and an unknown code
		/// leaves the selection unchanged.
		/// </summary>
		private void SelectujPrvekSKodem(int kod) {
			if (tvKalkulace.Nodes.Count>0) {
				if (kod == 0 ) {
					if (tvKalkulace.Nodes[0] != tvKalkulace.SelectedNode) {
						tvKalkulace.SelectedNode = tvKalkulace.Nodes[0];
					}
				} else {
					TreeNode tn = FindNode(tvKalkulace.Nodes[0],kod);
					if (tn != null) {
						tvKalkulace.SelectedNode = tn;
					}
				}
			}
		}
		/// <summary>
		/// Registrace/deregistrace události zmìny hodnoty DateTimePickeru :-)
		/// </summary>
		private void RegistraceZmenDat(bool registrovat) {
			//aktualni polozka kalkulace
			if (Kalkulace.Instance.VybranaPolozka is PolozkaKV) {
				((PolozkaKV) Kalkulace.Instance.VybranaPolozka).ZnackaChanged -=new EventHandler(ucKalkulace_ZnackaChanged);
				((PolozkaKV) Kalkulace.Instance.VybranaPolozka).NazevChanged -=new EventHandler(ucKalkulace_NazevChanged);
                ((PolozkaKV) Kalkulace.Instance.VybranaPolozka).KodTypPKVChanged -=new EventHandler(ucKalkulace_KodTypPKVChanged); 
                ((PolozkaKV) Kalkulace.Instance.VybranaPolozka).AkceHandler -= new EventHandler(PrenosFireProperty);
				if (registrovat == true) {
					((PolozkaKV) Kalkulace.Instance.VybranaPolozka).ZnackaChanged +=new EventHandler(ucKalkulace_ZnackaChanged);
					((PolozkaKV) Kalkulace.Instance.VybranaPolozka).NazevChanged +=new EventHandler(ucKalkulace_NazevChanged);
                    ((PolozkaKV)Kalkulace.Instance.VybranaPolozka).KodTypPKVChanged += new EventHandler(ucKalkulace_KodTypPKVChanged); 
					((PolozkaKV) Kalkulace.Instance.VybranaPolozka).AkceHandler += new EventHandler(PrenosFireProperty);
				}
			} else if (Kalkulace.Instance.VybranaPolozka is Polozka) {
				((Polozka) Kalkulace.Instance.VybranaPolozka).DatumChanged -=new EventHandler(ucKalkulace_DatumChanged);
				((Polozka) Kalkulace.Instance.VybranaPolozka).AkceHandler -= new EventHandler(PrenosFireProperty);
				if (registrovat == true) {
					((Polozka) Kalkulace.Instance.VybranaPolozka).DatumChanged +=new EventHandler(ucKalkulace_DatumChanged);
					((Polozka) Kalkulace.Instance.VybranaPolozka).AkceHandler += new EventHandler(PrenosFireProperty);
				}
			}
		}
		#endregion

		#region Datumy
		/// <summary>
		/// Latest end date among the current item and its direct sub-items; deeper levels are not
		/// visited. Every sub-item must be a PolozkaKV for the cast.
		/// </summary>
		private DateTime VratMaxDokonceni() {
			PolozkaKV pkv;
			DateTime max = Kalkulace.Instance.AktualniPolozka.Dokonceni;
			int naKonci = Kalkulace.Instance.AktualniPolozka.PodrizenePolozky.Length;
			for (int i=0; i < naKonci; i++) {
				pkv =(PolozkaKV) Kalkulace.Instance.AktualniPolozka.PodrizenePolozky[i];
				if (pkv.Dokonceni > max) max=pkv.Dokonceni;
			}
			return max;
		}
		#endregion

		#region Grid
		/// <summary>
		/// Rebuilds the day columns from the item start up to the latest end date, inclusive; a
		/// start on day 1 and a latest end on day 10 give 9 + 1 = 10 columns. Header cells of free
		/// days get the VikendHlavicka style.
		/// </summary>
		public void InitGrid() {
			int i;
			CellRange crange;
			DateTime max = VratMaxDokonceni();
			DateTime  postup = Kalkulace.Instance.AktualniPolozka.Zahajeni;

			c1fgKalkulace.Cols.RemoveRange(0,c1fgKalkulace.Cols.Count);
			c1fgKalkulace.Cols.InsertRange(0,(max - postup).Days +1);
			for(i=0; i < c1fgKalkulace.Cols.Count  ;i++ ){
				C1.Win.C1FlexGrid.Column cl = c1fgKalkulace.Cols[i];
				cl.Caption = ((DateTime) postup).ToString("d.M.\"'\"yy");
				cl.WidthDisplay = SIRKA_SLOUPCE;
				cl.AllowSorting = false;
				cl.DataType = typeof(decimal);
				cl.Format = "n";
				if (AspeSdilene.Kalendar.Instance.JeVolnyDen(postup)) {
					crange = c1fgKalkulace.GetCellRange(0,i,0,i);
					crange.Style=c1fgKalkulace.Styles["VikendHlavicka"];
				}
				postup = postup.AddDays(1);
			}
			// Stores the dates the columns were built for; ZobrazGrid rebuilds them only when the
			// item's start or end has changed.
			gridZahajeni = Kalkulace.Instance.AktualniPolozka.Zahajeni;
			gridDokonceni = Kalkulace.Instance.AktualniPolozka.Dokonceni;
		}
        private DateTime gridZahajeni;
        private DateTime gridDokonceni;

        /// <summary>
        /// Refills both grids for the nodes now visible. fMJ keeps its header row and gets one row
        /// per node with unit, quantities, unit prices and totals. With dates and no save pending,
        /// the day grid is resized to RADKU_NA_POLOZKU rows per node, then cleared and redrawn.
        /// </summary>
        public void ZobrazGrid() {   
			NodeTag[] viditelne = SeznamViditelnych();
			// Detached while rows are rebuilt, so adding rows cannot change the tree selection.
			fMJ.AfterRowColChange -= new RangeEventHandler(this.fMJ_AfterRowColChange );

			if (fMJ.Rows.Count > 0) {
				fMJ.Rows.DefaultSize = VYSKA_RADKU;
			}
			
			if (fMJ.Rows.Count>1) {
				fMJ.Rows.RemoveRange(1,fMJ.Rows.Count-1);
			}
			for (int i=0; i <viditelne.Length; i++) {
				int fm_i = i+1; //protože na indexu nulu je hlavièka
				fMJ.Rows.Add();
				fMJ.Rows[fm_i].HeightDisplay = RADKU_NA_POLOZKU * VYSKA_RADKU;
				DataRow dr ;
				if ( viditelne[i].typ == TYP_UZLU.polozka_rozpoctu ) {
					dr = Kalkulace.Instance.Data.Tables["r_polozky"].Rows[0];					
					fMJ[fm_i,"mj"]= dr["k_mj-c_mj-znacka"];
					decimal nc, jnc, joc, mn;
					// Null values count as 0. Totals are quantity times unit price; for example, a
					// quantity of 2.5 at a jnc of 100 gives an NC of 250.
					mn = dr["mnozstvi"] ==DBNull.Value ? 0m : (decimal) dr["mnozstvi"];
					joc= dr["joc"]      ==DBNull.Value ? 0m : (decimal) dr["joc"];
					jnc= dr["jnc"]      ==DBNull.Value ? 0m : (decimal) dr["jnc"];
					fMJ[fm_i,"mnozstvi"]=mn;
					fMJ[fm_i,"joc"]     =joc;
					fMJ[fm_i,"jc"]      =mn*joc;
					fMJ[fm_i,"jnc"]     =jnc;
					fMJ[fm_i,"NC"]      =mn*jnc;
					fMJ.Rows[fm_i].Style = fMJ.Styles["PR"];
					// The summary label shows quantity, unit, unit price and the total rounded to
					// 2 decimals.
					string str_res = string.Format(
						"{0} {1} x {2:### ### ### ### ##0.00} = {3:### ### ### ### ##0.00}", 
						mn, 
						dr["k_mj-c_mj-znacka"].ToString().Trim(), 
						jnc,
						decimal.Round( mn * jnc, 2) );
					this.labelVypoc.Text = str_res;
				} else if (viditelne[i].typ == TYP_UZLU.polozka_kalkulace) {
					// A missing row leaves the fMJ row empty and skips setting its UserData, so
					// clicking it selects nothing.
					DataRow[] rows = Kalkulace.Instance.Data.Tables["r_polozky_kalk"].Select("kod = " + viditelne[i].kod);
					if (rows.Length==0) {
						continue;
					}
					dr = rows[0];
					fMJ[fm_i,"mj"]= dr["k_mj-c_mj-znacka"];
					decimal nc, jnc, joc, mn;
					// Calculation rows show nonDB_mn_na_j_agr as the quantity, jc as joc and pc as
					// jnc.
					mn = dr["nonDB_mn_na_j_agr"] ==DBNull.Value ? 0m : (decimal) dr["nonDB_mn_na_j_agr"];
					joc= dr["jc"]        ==DBNull.Value ? 0m : (decimal) dr["jc"];
					jnc= dr["pc"]        ==DBNull.Value ? 0m : (decimal) dr["pc"];
					fMJ[fm_i,"mnozstvi"]=mn;
					fMJ[fm_i,"joc"]     =joc;
					fMJ[fm_i,"jc"]      =mn*joc;
					// Rows without a type show pc in the jnc and NC columns with the Potreba
					// style. Typed rows repeat jc there instead.
					if (dr["k_typ_pkv"]==DBNull.Value) {
						fMJ[fm_i,"jnc"]     =jnc;
						fMJ[fm_i,"NC"]      =mn*jnc;
						fMJ.Rows[fm_i].Style = fMJ.Styles["Potreba"];
					} else {
						fMJ[fm_i,"jnc"]     =joc;
						fMJ[fm_i,"NC"]      =mn*joc;					
					}
				}
				fMJ.Rows[fm_i].UserData = viditelne[i];
			}
			
			fMJ.AfterRowColChange += new RangeEventHandler(this.fMJ_AfterRowColChange );

			if (!_BezDatumu) {
				// New calculation rows with negative codes set NemenitRozpis, which hides the day
				// grid below until the data is saved.
				JeNejakePKVNove();
				labZmenaDatumu.Visible = _NemenitRozpis;
				c1fgKalkulace.Visible= !_NemenitRozpis;
				if (_NemenitRozpis == false ) {
					this.Cursor=Cursors.WaitCursor;
                    if (gridZahajeni != Kalkulace.Instance.AktualniPolozka.Zahajeni || 
                        gridDokonceni!=Kalkulace.Instance.AktualniPolozka.Dokonceni)
                        InitGrid();
                    
					int i;
					CellRange crange;
					DateTime krok = Kalkulace.Instance.AktualniPolozka.Zahajeni, 
						max=Kalkulace.Instance.AktualniPolozka.Dokonceni;

					c1fgKalkulace.SuspendLayout();
					// Sizes the grid to one header row plus RADKU_NA_POLOZKU rows per visible
					// node; for example, 10 visible nodes need 1 + 20 rows.
					if (c1fgKalkulace.Rows.Count -1 < viditelne.Length * RADKU_NA_POLOZKU ) {
						c1fgKalkulace.Rows.InsertRange(c1fgKalkulace.Rows.Count,  viditelne.Length * RADKU_NA_POLOZKU - c1fgKalkulace.Rows.Count +1);
					}else if ((c1fgKalkulace.Rows.Count -1) * RADKU_NA_POLOZKU > viditelne.Length){
						c1fgKalkulace.Rows.RemoveRange(viditelne.Length * RADKU_NA_POLOZKU +1, c1fgKalkulace.Rows.Count -1 -(  viditelne.Length * RADKU_NA_POLOZKU));
					}
					// With only the header row left, there is nothing to draw.
					if (c1fgKalkulace.Rows.Count <= 1 ) return;

					// Clears all values and styles below the header; the free-day column styles,
					// row tags and item cells are then drawn again in that order.
					if (c1fgKalkulace.Cols.Count > 0 && c1fgKalkulace.Rows.Count > 0) {
						crange = c1fgKalkulace.GetCellRange(1,0,c1fgKalkulace.Rows.Count -1, c1fgKalkulace.Cols.Count -1 );
						crange.Clear(ClearFlags.All);						
					}
					
					for (i=0; i< c1fgKalkulace.Cols.Count; i++) {
						if (AspeSdilene.Kalendar.Instance.JeVolnyDen(krok)) {
							NastavStylSloupce(i,"Vikend");
						}
						krok = krok.AddDays(1);
					}
					// Row tags are reset so that only the first row of each item carries a NodeTag
					// after drawing.
					for (i = 0; i < c1fgKalkulace.Rows.Count; i++ ) {
						c1fgKalkulace.Rows[i].UserData = null;
					}

					for (i=0; i < viditelne.Length; i++) {
						ZobrazPrvekVGridu(i,viditelne[i]);
					}
					c1fgKalkulace.PerformLayout();
					this.Cursor=Cursors.Default;
				}
			}
		}
		/// <summary>
		/// Draws one item into its row. The span from start to end gets the item's style; days with
		/// a quantity show it, and those on or before the closing date use the locked style. Days
		/// with zero get the weekend style on free days and no style otherwise.
		/// </summary>
		private void ZobrazPrvekVGridu(int cisloPolozky,NodeTag prvek) {
			CellStyle styl, zamceno;
			CellRange crange;
			switch (prvek.typ) {
				case TYP_UZLU.polozka_rozpoctu:
					styl =c1fgKalkulace.Styles["PR"];
					zamceno=c1fgKalkulace.Styles["PRZamceno"];
					break;
				case TYP_UZLU.polozka_kalkulace:
					styl =c1fgKalkulace.Styles["Potreba"];
					zamceno=c1fgKalkulace.Styles["PotrebaZamceno"];
					break;
				default:
					styl = zamceno = c1fgKalkulace.Styles["Normal"];
					break;
			}

			IKalkulovanaPolozka polozka = Kalkulace.Instance.VratPrvek(prvek);
			int rr = RadekGridu(cisloPolozky);		
			c1fgKalkulace.Rows[rr].UserData = prvek;
			// If either date lies outside the grid, DatumNaSloupec returns -1 and the range check
			// below skips the styling.
			crange = c1fgKalkulace.GetCellRange(rr,DatumNaSloupec(polozka.Zahajeni),rr,DatumNaSloupec(polozka.Dokonceni));
			if (crange.IsValid)
				crange.Style=styl;

			DateTime dPosun ;
			for (dPosun =polozka.Zahajeni; 
				dPosun <= polozka.Dokonceni; 
				dPosun = dPosun.AddDays(1) ) {
				
				int slo = DatumNaSloupec(dPosun);
				// Stops at the first day that falls outside the grid's rows or columns.
				if (rr >= c1fgKalkulace.Rows.Count || slo == -1 || slo >= c1fgKalkulace.Cols.Count) break;
				decimal mn = polozka.VratMnozstviDne(dPosun);
				if (mn == 0m) {
					crange = c1fgKalkulace.GetCellRange(rr,slo,rr,slo);
					if (crange.IsValid) {
						if (AspeSdilene.Kalendar.Instance.JeVolnyDen(dPosun)) {
							crange.Style =c1fgKalkulace.Styles["Vikend"];
						} else {
                            crange.Style = null;
						}
					}
				} else {
					if(dPosun <= Kalkulace.Instance.DatumUzaverky) {
						crange = c1fgKalkulace.GetCellRange(rr,slo,rr,slo);						
						if (crange.IsValid) {
							crange.Style = zamceno;
						}
					}
					c1fgKalkulace.SetData(rr,slo,mn);
				}
			}			
		}
		/// <summary>
		/// First grid row of an item: item 0 is row 1 and item 3 is row 7. CisloPolozky maps rows 1
		/// and 2 back to item 0.
		/// </summary>
		private int RadekGridu(int cisloPolozky) {
			return cisloPolozky * 2 +1;
		}
		private int CisloPolozky(int radekGridu) {
			return (radekGridu -1 ) / 2 ;
		}
		/// <summary>
		/// Column for a date, or -1 outside the span from the item start to the latest end date; a
		/// date four days after the start gives column 4. Days counts whole days only, so a time of
		/// day is truncated.
		/// </summary>
		private int DatumNaSloupec(DateTime datum) {
			DateTime zahajeni=Kalkulace.Instance.AktualniPolozka.Zahajeni;
			DateTime dokonceni=VratMaxDokonceni();

			if (datum < zahajeni || datum > dokonceni)
				return -1;

			return (datum - zahajeni).Days;
		}
		private DateTime SloupecNaDatum(int sloupec) {
			return Kalkulace.Instance.AktualniPolozka.Zahajeni.AddDays((double) sloupec);
		}
		/// <summary>
		/// Styles every data row in the column and leaves the header untouched.
		/// </summary>
		private void NastavStylSloupce(int sloupec, string styl) {
			CellRange crange = c1fgKalkulace.GetCellRange(1,sloupec,c1fgKalkulace.Rows.Count-1,sloupec);
			crange.Style=c1fgKalkulace.Styles[styl];
		}
		#endregion

		#region Handlery 
		/// <summary>
		/// Only the first row of an item carries a NodeTag, so choosing it selects the tree node,
		/// while the second row does nothing.
		/// </summary>
		private void c1fgKalkulace_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e) {

			if (e.NewRange.TopRow >= 0 ) {
				if (c1fgKalkulace.Rows[e.NewRange.TopRow].UserData != null) {
					VyberPrvekVeStrome((NodeTag) (c1fgKalkulace.Rows[e.NewRange.TopRow].UserData ));
				}
			}
		}
		/// <summary>
		/// Cancels any scroll that changes the bottom row and puts the selection back on the old
		/// bottom row, so the day grid stays level with the tree; only the tree scrolls rows.
		/// </summary>
		private void c1fgKalkulace_BeforeScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e) {
			if (e.OldRange.BottomRow != e.NewRange.BottomRow) {
				e.Cancel=true;
				c1fgKalkulace.Select(e.OldRange.BottomRow,c1fgKalkulace.Selection.LeftCol);
			}
		}

		/// <summary>
		/// Drops the pending-save lock and, unless told not to, reloads the current item from
		/// Kalkulace.
		/// </summary>
		public void Refresovani(bool bezRefreseGridu) {
			NemenitRozpis=false;
            if (!bezRefreseGridu) {
                ZobrazPrvek(Kalkulace.Instance.IPolozka);
            }
		}
		private void Kalkulace_DataChanged(object sender, System.EventArgs e) {
			ZobrazGrid();
		}
		/// <summary>
		/// Allows editing only in cells not styled Vikend, in the row of a non-aggregated
		/// calculation item with a parent, and in columns inside the parent's date span. For
		/// example, a parent spanning columns 2 to 8 with the closing date in column 4 allows
		/// columns 5 to 8.
		/// </summary>
		private void c1fgKalkulace_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
			bool zrusit_editaci = true;
			
			//nejsou na montaznich botech
			if ( c1fgKalkulace.GetCellRange(e.Row, e.Col, e.Row, e.Col).Style == null
                || c1fgKalkulace.GetCellRange(e.Row, e.Col, e.Row, e.Col).Style != null
                    && c1fgKalkulace.GetCellRange(e.Row, e.Col, e.Row, e.Col).Style.Name != "Vikend"
                ){
				if (c1fgKalkulace.Rows[e.Row].UserData != null) {
					NodeTag node = (NodeTag) c1fgKalkulace.Rows[e.Row].UserData;
					IKalkulovanaPolozka ikp = Kalkulace.Instance.VratPrvek(node);
					if (ikp is PolozkaKV && (!((PolozkaKV) ikp).Agregovana) && ikp.NadrizenaPolozka != null) {
						int poc_i,kon_i, poc;
						DateTime uzv = Kalkulace.Instance.DatumUzaverky;
						poc_i = DatumNaSloupec(ikp.NadrizenaPolozka.Zahajeni);
						kon_i = DatumNaSloupec(ikp.NadrizenaPolozka.Dokonceni);

						if (e.Col >=poc_i && e.Col <=kon_i) {
							poc = DatumNaSloupec(uzv);
							// Editing is allowed after the closing-date column, or anywhere when
							// the closing date lies before the grid's first day.
							if (poc >= 0 && poc < e.Col) {
								zrusit_editaci = false;
							} else if (poc == -1 && uzv < Kalkulace.Instance.AktualniPolozka.Zahajeni) {
								zrusit_editaci = false;
							}
						}
					}
				}
			}

			e.Cancel = zrusit_editaci;
		}
		/// <summary>
		/// Writes the edited value into the selected item for the date of the column. This works
		/// because selecting a row in this grid also selects its node. Empty cells are ignored, and
		/// the value must be a decimal, which InitGrid sets as the column type.
		/// </summary>
		private void c1fgKalkulace_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
			if (c1fgKalkulace.Rows[e.Row].UserData != null) {
				IKalkulovanaPolozka ikp = Kalkulace.Instance.VybranaPolozka;
				if (ikp != null) {
					DateTime dtm = SloupecNaDatum(e.Col);
					object o = c1fgKalkulace.GetData(e.Row,e.Col);
					if (o != null) {
						decimal value = (decimal) o;
						ikp.NastavMnozstviDne(dtm,value);
						Kalkulace_VybranaPolozkaChanged(this, EventArgs.Empty);
					}
				}
			}
		}
		/// <summary>
		/// Delete zeroes the selected cells one at a time. Each cell is selected and receives "0"
		/// followed by Tab, so every change passes through BeforeEdit and AfterEdit like a typed
		/// value.
		/// </summary>
		private void c1fgKalkulace_KeyDown(object sender, KeyEventArgs e) {
			switch (e.KeyCode) {
				case Keys.Delete:
					if (c1fgKalkulace.Selection.IsValid) {
						CellRange vyber = c1fgKalkulace.Selection;
						for (int r = vyber.TopRow; r <= vyber.BottomRow; r++) {
							for (int c = vyber.LeftCol; c <= vyber.RightCol; c++) {
								c1fgKalkulace.Select(r,c);
								System.Windows.Forms.SendKeys.SendWait("0\t");
							}
						}
					}
					break;
			}
		}
		/// <summary>
		/// A right-click first selects the node under the cursor, so the menu acts on that node.
		/// </summary>
		private void tvKalkulace_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button == System.Windows.Forms.MouseButtons.Right) {
				TreeNode tn = tvKalkulace.GetNodeAt(e.X, e.Y);
				if (tn != null) {
					tvKalkulace.SelectedNode = tn;
					SetMenu();
					contextMenu1.Show(tvKalkulace ,new Point(e.X,e.Y));
				}
			}
		}
		/// <summary>
		/// After a date change, the day grid is locked until the data is saved, and the fMJ rows
		/// are redrawn.
		/// </summary>
		private void ucKalkulace_DatumChanged(object sender, System.EventArgs e) {
			NemenitRozpis = true;
			ZobrazGrid();
		}
		private void ucKalkulace_ZnackaChanged(object sender, System.EventArgs e) {
			AktualizujNazevVeStrome();
		}
		private void ucKalkulace_NazevChanged(object sender, System.EventArgs e) {
			AktualizujNazevVeStrome();
		}
        private void ucKalkulace_KodTypPKVChanged(object sender, System.EventArgs e) {
            AktualizujNazevVeStrome();
        }
        private void AktualizujNazevVeStrome() {
            AktualizujNazevVeStrome(Kalkulace.Instance.VybranaPolozka);
        }		
        /// <summary>
        /// Looks up the node by code and type and refreshes its text. For calculation items it also
        /// refreshes the icon, using index 0 when the icon code is negative.
        /// </summary>
        private void AktualizujNazevVeStrome(IKalkulovanaPolozka ikp) {
			NodeTag nt = new NodeTag(ikp.Kod, ikp.Typ);
			TreeNode tn = FindNode(null,nt);
			if (tn != null) {
                tn.Text = Kalkulace.Instance.VratNazev(ikp.Znacka , ikp.Nazev);
                if (ikp is PolozkaKV) {
                    int ikona = ((ikp as PolozkaKV).KodTypPKVIkona < 0) ? 0 : GetImageKode((ikp as PolozkaKV).KodTypPKVIkona);
					tn.ImageIndex = tn.SelectedImageIndex = ikona;
				}
			}
		}
		#endregion
		#region Menu
		/// <summary>
		/// On the root only "new sub-item" is allowed. On a calculation item "new" is enabled and
		/// becomes the default, and it creates a sibling under the same parent.
		/// </summary>
		private void SetMenu() {
			if (tvKalkulace.SelectedNode == null) return;
			if (((NodeTag) tvKalkulace.SelectedNode.Tag).typ == TYP_UZLU.polozka_rozpoctu) {
				miNew.Enabled=false;
				miNewSub.DefaultItem=true;
				miNew.DefaultItem=false;
			} else {
				miNew.Enabled=true;
				miNewSub.DefaultItem=false;
				miNew.DefaultItem=true;
			}
		}
		private void toolBar1_ButtonDropDown(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			SetMenu();
		}

		/// <summary>
		/// tbbSobo moves 67 pixels between panel1 and the info panel. The remaining buttons are
		/// checked separately, so a tbbSobo click falls through the chain without matching.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			if (e.Button == tbbSobo) {
				panel1.SuspendLayout();
				if(tbbSobo.Pushed==true){
					panel1.Height = panel1.Height - 67;
					panelZobrazUDaje.Height = 68;
				}else{
					panelZobrazUDaje.Height = 1;
					panel1.Height = panel1.Height + 67;
				}
				panel1.ResumeLayout();		
			}
			if (e.Button == tbbDelete) miDelete_Click(sender, EventArgs.Empty);
			else if (e.Button == tbbMenu) {
				if (tvKalkulace.SelectedNode == null) {
					MessageBox.Show(StringResource.GetString("strNeniVyberPolozky"));
					return;
				}
				if (((NodeTag) tvKalkulace.SelectedNode.Tag).typ == TYP_UZLU.polozka_rozpoctu) {
					miNewSub_Click(sender,EventArgs.Empty);
				} else {
					miNew_Click(sender,EventArgs.Empty);
				}
			} else if (e.Button == tbCopy) {
				miCopy_Click(sender,EventArgs.Empty);
			} else if (e.Button == tbb_array[0] || e.Button == tbb_array[1] || e.Button == tbb_array[2] || e.Button == tbb_array[3]) {
				UpravTlacitkaExpanduUrovni(e.Button);
			}
		}
		/// <summary>
		/// A handler of AkceHandler does the deletion and reports success through PovedloSe; only
		/// then is the item reloaded.
		/// </summary>
		private void miDelete_Click(object sender, System.EventArgs e) {
			if (tvKalkulace.SelectedNode == null) {
				MessageBox.Show(StringResource.GetString("strNeniVyberPolozky"));
				return;
			}
			NodeTag tag = (NodeTag) tvKalkulace.SelectedNode.Tag;
			AkceKalkulaciArg akc = new AkceKalkulaciArg(tag.kod,TypAkce.TREE_Smaz,tag.typ);
			FireProperty(AkceHandler,akc);
			if (akc.PovedloSe) {
				DataTable dtPKV = Kalkulace.Instance.Data.Tables["r_polozky_kalk"];
				ZobrazPrvek(Kalkulace.Instance.IPolozka);
			}
		}
		private void miNewSub_Click(object sender, System.EventArgs e) {
			if (tvKalkulace.SelectedNode == null) {
				MessageBox.Show(StringResource.GetString("strNeniVyberPolozky"));
				return;
			}
			NodeTag tag = (NodeTag) tvKalkulace.SelectedNode.Tag;
			AkceKalkulaciArg akc = new AkceKalkulaciArg(tag.kod,TypAkce.TREE_Zaloz,tag.typ);
			NewItem(akc);
		}
		/// <summary>
		/// Uses the parent's tag, so the new item is a sibling of the selection. On the root,
		/// Parent is null, which is why SetMenu disables this item there.
		/// </summary>
		private void miNew_Click(object sender, System.EventArgs e) {
			if (tvKalkulace.SelectedNode == null) {
				MessageBox.Show(StringResource.GetString("strNeniVyberPolozky"));
				return;
			}
			NodeTag tag = (NodeTag) tvKalkulace.SelectedNode.Parent.Tag;
			AkceKalkulaciArg akc = new AkceKalkulaciArg(tag.kod,TypAkce.TREE_Zaloz,tag.typ);
			NewItem(akc);
		}
		/// <summary>
		/// After a successful create, the item is reloaded and the node with the lowest code in
		/// r_polozky_kalk is selected. New rows have negative codes, as JeNejakePKVNove treats
		/// them, so this is the most negative one.
		/// </summary>
		private void NewItem(AkceKalkulaciArg akc) {
			FireProperty(AkceHandler,akc);
			if (akc.PovedloSe) {
				ZobrazPrvek(Kalkulace.Instance.IPolozka);
				object maxKod = Kalkulace.Instance.Data.Tables["r_polozky_kalk"].Compute("min(kod)", "");
				if (maxKod != DBNull.Value) {
					TreeNode tn =  FindNode(tvKalkulace.Nodes[0],(int) maxKod);
					if (tn != null) { 
						tvKalkulace.SelectedNode = tn;
						ZobrazGrid();
						VyberVGridu(false);
					}
				}
			}
		}
		/// <summary>
		/// Copy follows the same pattern as delete: the handler does the work, and the item is
		/// reloaded on success.
		/// </summary>
		private void miCopy_Click(object sender, System.EventArgs e) {
			if (tvKalkulace.SelectedNode == null) {
				MessageBox.Show(StringResource.GetString("strNeniVyberPolozky"));
				return;
			}
			NodeTag tag = (NodeTag) tvKalkulace.SelectedNode.Tag;
			AkceKalkulaciArg akc = new AkceKalkulaciArg(tag.kod,TypAkce.TREE_Copy,tag.typ);
			FireProperty(AkceHandler,akc);
			if (akc.PovedloSe) {
				ZobrazPrvek(Kalkulace.Instance.IPolozka);
			}
		}
		/// <summary>
		/// Creates a calculation item locally under parent. A typed parent is first turned into an
		/// aggregation; then the node is added and the grids redrawn before selecting it.
		/// </summary>
		private void InsertNewPKV(TreeNode parent) {
			PolozkaKV pkv ;
			NodeTag nt = (NodeTag) parent.Tag;
			if (nt.typ == TYP_UZLU.polozka_rozpoctu) {
				pkv = Kalkulace.Instance.NewPKV(null);
			} else {
				ZmenParentaNaAgregaci(parent);
				pkv = Kalkulace.Instance.NewPKV(new PolozkaKV(nt.kod,!_BezDatumu));
			}
			TreeNode node = InsertNode(parent,String.Empty, TYP_UZLU.polozka_kalkulace,pkv.Kod,pkv.KodTypPKVIkona);
			ZobrazGrid();
			tvKalkulace.SelectedNode = node;
		}
		#endregion
		
		#region Velikost
		/// <summary>
		/// Marks that the whole control has resized, so the panel1 resize that follows skips its
		/// own redraw.
		/// </summary>
		private void ucKalkulace_Resize(object sender, System.EventArgs e) {
			int hAct = this.Size.Height;
			uzByloNastaveno = true;
		}
		/// <summary>
		/// Redraws only for panel1 resizes that no control resize caused, such as a splitter move,
		/// and only when RefreshPoZmeneVelikosti is set. The flag is cleared after one use.
		/// </summary>
		private void panel1_Resize(object sender, System.EventArgs e) {
			if (_RefreshPoZmeneVelikosti && !uzByloNastaveno) {
				ZobrazGrid();
			}
			if (uzByloNastaveno) uzByloNastaveno = false;
		}
		#endregion

        /// <summary>
        /// Focuses the text box named tbZnacka in the first detail control found, and stops at that
        /// control even when it has no such box.
        /// </summary>
        private void NastavFocusNaZnacku() {
			foreach (Control con  in panelUdaju.Controls ) {
				if (con is ucUdajePKV || con is ucUdajePolozky) {
					foreach (Control cont1 in con.Controls) {
						if (cont1 is TextBox && cont1.Name == "tbZnacka") {
							(cont1 as TextBox).Focus();
							return;
						}
					}
					return;
				}
			}
		}

		/// <summary>
		/// A calculation item with a positive type code is turned into an aggregation once it gets
		/// a child, and its node text and icon are refreshed.
		/// </summary>
		private void ZmenParentaNaAgregaci(TreeNode parent) {
			if (parent.Tag != null) {
				NodeTag nt = (NodeTag) parent.Tag;
				NodeTag NodeParent = nt;
				if (nt.typ == TYP_UZLU.polozka_kalkulace) {
					PolozkaKV pkv = Kalkulace.Instance.VratPKVPodleKodu(NodeParent.kod);
                    if (pkv.KodTypPKV > 0) {
                        pkv.ZmenNaAgregaci();
                        AktualizujNazevVeStrome(pkv);
                    }
				}
			}
		}
		#region Akce kalkulace
		/// <summary>
		/// Raised for tree and detail actions; handlers carry them out and set PovedloSe on the
		/// AkceKalkulaciArg.
		/// </summary>
		public event System.EventHandler AkceHandler;

		private void FireProperty( System.EventHandler handler, System.EventArgs e) {
			FireProperty(this, handler, e);
		}

		/// <summary>
		/// Handlers always receive this control as the sender, whatever sender was given; null
		/// arguments become EventArgs.Empty.
		/// </summary>
		private void FireProperty( object sender, System.EventHandler handler, System.EventArgs e) {
			if (handler != null) {
				if ( e == null ) handler(this,System.EventArgs.Empty);
				else handler(this,e);
			}
		}
		/// <summary>
		/// Forwards actions from the detail controls and item events. GRID_Prekresli is handled
		/// here by redrawing. After a successful forwarded action, the view is refreshed according
		/// to the action type.
		/// </summary>
		private void PrenosFireProperty(object sender, System.EventArgs e) {
			if (e is AkceKalkulaciArg) {
				if ((e as AkceKalkulaciArg).Akce == TypAkce.GRID_Prekresli) {
					ZobrazGrid();
					return;
				}
			}

			FireProperty(sender,AkceHandler,e);
			if (e is AkceKalkulaciArg && (e as AkceKalkulaciArg).PovedloSe ) {
				TypAkce akc = (e as AkceKalkulaciArg).Akce;
				switch (akc ) {
					case TypAkce.PKV_Dotahnout_Z_Datovky :
					case TypAkce.PKV_Dotahnout_Z_Datovky_Automaticky:
						// The new item's code comes from the arguments; the item is reloaded and
						// that node is selected if it exists.
						int kodNovePolozky = (e as AkceKalkulaciArg).Kod;
						ZobrazPrvek(Kalkulace.Instance.IPolozka);
						TreeNode tnNova = FindNode(tvKalkulace.Nodes[0],kodNovePolozky);
						if (tnNova != null) {
							tvKalkulace.SelectedNode=tnNova;
						}
						break;
					case TypAkce.PR_Zmena_Mnozstvi:
					case TypAkce.PR_Zmena_Doby:
					case TypAkce.PR_Zmena_Vykonu:
						// A change to quantity, duration or output on the budget item is passed on
						// to its successors before the panel is rebound.
						Kalkulace.Instance.AktualniPolozka.AktualizujNasledniky(true);
						ZobrazUdajePR();
						break;
					case TypAkce.PKV_Vlozit_Dodavatele:
					case TypAkce.PKV_Znena_Norma_Vykon:
					case TypAkce.PKV_Zmena_Jhm:
						ZobrazUdajePKV();
						break;
					default:
						ZobrazUdajePR();
						break;
				}
			}
		}
		#endregion
		#region vypocty
		/// <summary>
		/// Rows with negative codes count as new. Finding any sets NemenitRozpis; the flag is never
		/// cleared here.
		/// </summary>
		private bool JeNejakePKVNove() {
			if (Kalkulace.Instance.Data != null && Kalkulace.Instance.Data.Tables.Contains("r_polozky_kalk") && Kalkulace.Instance.Data.Tables["r_polozky_kalk"].Select("kod < 0").Length > 0) {
			    NemenitRozpis = true;
			    return true;
			}

			return false;
		}
		/// <summary>
		/// Server values of start, end and productivity for the item with code Kod, kept across
		/// calls so they are read only once per item.
		/// </summary>
		private KontrolovanDatumy Zmeny = new KontrolovanDatumy();
		#endregion

		#region update kalkulace po zmene na PR
		/// <summary>
		/// Locks the day grid when the local start, end or productivity differs from the server
		/// values. It continues only when the item code is not positive and the dataset has pending
		/// changes. The first call for an item reads the server values, and missing ones become
		/// DateTime(1,1,1) or 0.
		/// </summary>
		public void AktualizujPriZmeneNaPR() {
            if (Kalkulace.Instance == null || Kalkulace.Instance.Data == null || Kalkulace.Instance.AktualniPolozka == null
                || Kalkulace.Instance.AktualniPolozka.Kod > 0) {
                return;
            }
            if (!AspeClient.Tools.SdileneObjekty.HasDSChanges(Kalkulace.Instance.Data)) {
                return;
            }
            DateTime zahRozp;
            DateTime zahKalk = Kalkulace.Instance.AktualniPolozka.Zahajeni;
            DateTime dokRozp;
            DateTime dokKalk = Kalkulace.Instance.AktualniPolozka.Dokonceni;
            decimal prodRozp;
            decimal prodKalk = Kalkulace.Instance.AktualniPolozka.NormaVykon;
			if(Kalkulace.Instance.AktualniPolozka.Kod == Zmeny.Kod){
				// Once locked for this item, no further comparison is made.
				if (_NemenitRozpis) return;
				zahRozp = Zmeny.Zahajeni;
				dokRozp = Zmeny.Dokonceni;
				prodRozp = Zmeny.Produktivita;
			}else {
					// Set through the field, so the label text is not touched.
					_NemenitRozpis = false;
				Zmeny = new KontrolovanDatumy();
                DataSet dsPR = ((AspeServer.Interface.IPrvek) (Kalkulace.Instance.IPolozka)).VratVlastnosti(new string[] { "zahajeni", "dokonceni", "produktivita" });
				Zmeny.Kod = Kalkulace.Instance.AktualniPolozka.Kod;
				Zmeny.Zahajeni = zahRozp = DBHelper.VratDateTime(dsPR.Tables[0].Rows[0],"zahajeni",new DateTime(1,1,1));
				Zmeny.Dokonceni = dokRozp = DBHelper.VratDateTime(dsPR.Tables[0].Rows[0],"dokonceni",new DateTime(1,1,1));
				Zmeny.Produktivita = prodRozp = DBHelper.VratDecimal(dsPR.Tables[0].Rows[0],"produktivita",0m);
			}
			// After a difference is found, the local values are stored, so the next call compares
			// against them.
			if (zahKalk != zahRozp || dokKalk != dokRozp || prodKalk != prodRozp ) {
				Zmeny.Zahajeni = zahKalk;
				Zmeny.Dokonceni = dokKalk;
				Zmeny.Produktivita = prodKalk;
				NemenitRozpis = true;
			}
		}
#endregion

		System.Windows.Forms.ToolBarButton[] tbb_array;
		/// <summary>
		/// obsluha zastawovacich tlacitek pro expandy uzlu
		/// </summary>
		/// <param name="tbb">Tlacitko toolbu ktere vyvolalo zmenu</param>
		private void UpravTlacitkaExpanduUrovni(System.Windows.Forms.ToolBarButton tbb) {
			int iLimit = 0;
			string obsah = tbb.Tag.ToString();
            if (obsah == "1" || obsah == "2" || obsah == "3" || obsah=="4") {
                iLimit = Convert.ToInt32(obsah);
			    if (tbb.Pushed == true) {
					for (int i=0; i != iLimit; i++) {
						tbb_array[i].Pushed = true;
					}
			    } else {
				    for (int i=iLimit; i != 4; i++) {
					    tbb_array[i].Pushed = false;
				    }
			    }
			}
			UdelejSpravnejExpandUrovni();
		}
		/// <summary>
		/// REAguje na ovladani expandu z ovladaci lisy a pomocci privatni metody _UdelejSpravnejExpandUrovni uvádí strom pohledu do stavu jaky má
		/// </summary>
		private void UdelejSpravnejExpandUrovni() {
			tvKalkulace.BeginUpdate();
			_ignorujExpandCollapse = true;
			_UdelejSpravnejExpandUrovni(tvKalkulace.Nodes, 0);
			_ignorujExpandCollapse = false;
			tvKalkulace.EndUpdate();
			if (tvKalkulace.SelectedNode != null) {
				_tvKalkulace_AftSel(tvKalkulace.SelectedNode);
			}

			ZobrazGrid();
		}

		/// <summary>
		/// Privatni(jeji volani jako jedine) metoda k metode UdelejSpravnejExpandUrovni viz metoda
		/// </summary>
		/// <param name="tnc">kolekce tag nodu aktualni vrstvy</param>
		/// <param name="level">aktualni uroven</param>
		private void _UdelejSpravnejExpandUrovni(TreeNodeCollection tnc, int level) {
			foreach (TreeNode tn in tnc) {
				int index = level > 3 ? 3 : level;
				if (tbb_array[index].Pushed == true) {
					tn.Expand();
				} else {
					tn.Collapse();
				}
				_UdelejSpravnejExpandUrovni(tn.Nodes, level + 1);
			}
		}

		/// <summary>
		/// Selecting an fMJ row selects its tree node, unless VyberVGridu is moving the row.
		/// </summary>
		private void fMJ_AfterRowColChange(object sender, RangeEventArgs e) {
            if (__blokuj_vyber == true) return;

			if (e.NewRange.TopRow >= 0 ) {
				if (fMJ.Rows[e.NewRange.TopRow].UserData != null) {
					VyberPrvekVeStrome((NodeTag) (fMJ.Rows[e.NewRange.TopRow].UserData ));

				}
			}
		}

        /// <summary>
        /// Moves the fMJ current row to row 3.
        /// </summary>
        private void label2_Click(object sender, EventArgs e) {
            fMJ.Row = 3;
        }

        /// <summary>
        /// Moves the fMJ current row to row 5.
        /// </summary>
        private void labelVypoc_Click(object sender, EventArgs e) {
            fMJ.Row = 5;
        }

        /// <summary>
        /// Saved panel sizes: the tree panel width, the fMJ width and the panel1 height.
        /// </summary>
        [Serializable]
        private struct ConfigKalkulace {
            public int Sirka_stromu;
            public int Sirka_udaju;
            public int Vyska_stromu;
        }

        /// <summary>
        /// konfigurace
        /// </summary>
        [Serializable]
        public struct KonfiguraceGridu {
            public System.Collections.ArrayList Sloupce;
        }

        /// <summary>
        /// Records which nodes are expanded and which node is selected, and applies that record to
        /// a rebuilt tree.
        /// </summary>
        public class StromKonfiguraceR {
            public KonfiguracePosledniVybranePR confg;
            public void Sestav(System.Windows.Forms.TreeView strom) {
                // The first call only creates the list, so the codes keep their default of 0
                // unless set below; later calls clear the list and reset both codes to -1.
                if (confg.ExpUzly == null) {
                    confg.ExpUzly = new ArrayList();
                } else {
                    confg.ExpUzly.Clear();
                    confg.KodVybranePR=-1;
                    confg.KodVybraneKalkulace=-1;
                }
                // The budget item code is always taken from the root; the calculation code is
                // stored only when a calculation node is selected.
                if (strom.SelectedNode != null) {
                    NodeTag nt = (NodeTag) strom.SelectedNode.Tag;
                    NodeTag ntRozp = ((NodeTag) strom.Nodes[0].Tag);
                    confg.KodVybranePR=ntRozp.kod;
                    if (nt.typ == TYP_UZLU.polozka_kalkulace) {
                        confg.KodVybraneKalkulace=nt.kod;
                    }
                }
                try {
                    if (strom.Nodes.Count > 0) {
                        PridejExpUzly(strom.Nodes[0]);
                    }
                } catch (AspeSdilene.AspeException ex) {
                    modulRozpocetControl.ZpracujChybu(this,new System.Threading.ThreadExceptionEventArgs(ex));
                }
            }
            public void ExpandujStrom(System.Windows.Forms.TreeView strom) {
                try {
                    TreeNode tn = strom.Nodes[0];
                    ExpandujUzel(tn);
                }
                catch(AspeSdilene.AspeException) {
                }
            }
            /// <summary>
            /// Expands recorded nodes and descends into them; any other node is collapsed and its
            /// subtree is left as it is.
            /// </summary>
            public void ExpandujUzel(TreeNode tn) {
                int kod = ((NodeTag) tn.Tag).kod;
                if (confg.ExpUzly.Contains(kod)) {
                    if (!tn.IsExpanded) {
                        tn.Expand();
                    }
                    foreach (TreeNode tnSub in tn.Nodes) {
                        ExpandujUzel(tnSub);
                    }
                } else {
                    tn.Collapse();
                }
            }
            /// <summary>
            /// Records a node only while it is expanded, and descends only through expanded nodes,
            /// so expanded nodes under a collapsed parent are not recorded.
            /// </summary>
            public void PridejExpUzly(TreeNode tn) {
                if (!tn.IsExpanded) {
                    return;
                }
                NodeTag nt = (NodeTag) tn.Tag;
                confg.ExpUzly.Add(nt.kod);
                foreach(TreeNode tnSub in tn.Nodes) {
                    PridejExpUzly(tnSub);
                }
           }
        }

        /// <summary>
        /// Codes of the selected budget item and calculation item, plus the codes of the expanded
        /// nodes.
        /// </summary>
        public struct KonfiguracePosledniVybranePR {
            public int KodVybranePR;
            public int KodVybraneKalkulace;
            public ArrayList ExpUzly;
        }

        /// <summary>
        /// Settings of one fMJ column as saved. nazev_sloupce is stored, but the rebuild takes
        /// captions from the existing columns.
        /// </summary>
        [Serializable]
        private struct SloupecGridu {
            public string nazev_sloupce;
            public string id;
            public Type DataType;
            public int width;
            public TextAlignEnum align;
            public string format;
        }

    }
}
