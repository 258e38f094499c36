/*
 * Shows the rows of a caller-supplied grid of aggregation calculations as a tree and edits the
 * current row's cells through a panel of fields. Init binds that grid, the parent form and three
 * combo tables, and sets the labels from the grid's column captions. SetBasics then builds the
 * tree, where tree row n+1 mirrors grid row n because tree row 0 is the header and tree row 1 is a
 * fixed root. Moving in the tree sets the grid's current row and refills the panel. Edits write
 * straight into grid cells and ask the parent form to act through PerformAgrCommand strings such
 * as "change", "new" or "delete". A changingRow flag keeps the combo handlers from writing back
 * while the panel is being filled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.modulCiselniky;
using AspeShared.Dodatky;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Control provádějící agregaci kalkulací.
    /// </summary>
    public class fAgregaceKalk : AspeBaseControl
    {
        /// <summary>
        /// Tree grid showing one node per calculation row. Its row 0 is the header and row 1 the
        /// root caption, so grid row r appears at tree row r + 1.
        /// </summary>
        private AspeClient.DatoveZakladny.fTreeListPKV _fPkv = new AspeClient.DatoveZakladny.fTreeListPKV();
        private System.Windows.Forms.ImageList imageList1;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private C1.Win.C1Command.C1Command c1Nova;
        private C1.Win.C1Command.C1Command c1Odstran;
        private C1.Win.C1Command.C1ContextMenu c1ContextMenu1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink6;
        private C1.Win.C1Command.C1Command c1NovaPoduroven;
        private C1.Win.C1Command.C1CommandLink c1CommandLink3;
        private C1.Win.C1Command.C1CommandMenu c1CommandMenu1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        private C1.Win.C1Command.C1CommandLink c1CommandLink4;
        private C1.Win.C1Command.C1CommandLink c1CommandLink5;
        private C1.Win.C1Command.C1CommandLink ctOdstran;
        private C1.Win.C1Command.C1ToolBar c1ToolBar1;
        private System.Windows.Forms.Panel panelEdits;
        private System.Windows.Forms.ComboBox comboTypDodavatel;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbHM2;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbHM1;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbJHM2;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbJHM1;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbCena;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbCelkMnozstvi;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbJCena;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbJC;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbMnozstvi;
        private System.Windows.Forms.Label labelDodavatel;
        private System.Windows.Forms.Label labelTypDodavatel;
        private System.Windows.Forms.Label labelHM2;
        private System.Windows.Forms.Label labelHM1;
        private System.Windows.Forms.ComboBox comboTyp;
        private System.Windows.Forms.Label labelJHM2;
        private System.Windows.Forms.Label labelJHM1;
        private System.Windows.Forms.Label labelCena;
        private System.Windows.Forms.Label labelCelkMnozstvi;
        private System.Windows.Forms.Label labelJCena;
        private System.Windows.Forms.Label labelJC;
        private System.Windows.Forms.Label labelMnozstvi;
        private System.Windows.Forms.Label labelNorma;
        private System.Windows.Forms.Label labelFaktor;
        private System.Windows.Forms.Label labelTyp;
        private System.Windows.Forms.ComboBox comboDZ;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbNazev;
        private System.Windows.Forms.Label labelMJ;
        private System.Windows.Forms.Label labelNazev;
        private System.Windows.Forms.Label labelZnacka;
        private System.Windows.Forms.Label labelDZ;
        private System.Windows.Forms.Label labelPKV;
        private C1.Win.C1FlexGrid.C1FlexGrid cfgStruktTree;
        private System.ComponentModel.IContainer components;

        private const int multipl = 100000000;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox uAuLoPPKV;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox uAuLoPZnacka;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox uAuLoPMJ;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox uAuLoPFaktor;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox uAuLoPNorma;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox uAuLoPDodavatel;
        /// <summary>
        /// When true, fillCalculationData and NastavReadOnly keep the edit panel disabled. Changing
        /// it has no effect until one of those methods runs again.
        /// </summary>
        public bool IsReadOnly=false;

        /// <summary>
        /// Text written into the root node at tree row 1 whenever vytvorStrom rebuilds the tree.
        /// </summary>
        private string rootNodeCaption = "";
        /// <summary>
        /// Set by SetBasics. It only affects setEditColors: when false, the norma field is always
        /// shown white unless a vymera record exists.
        /// </summary>
        private bool prebirat = false;
        private DataSet dsDZCombo;
        private DataSet dsTypCombo;
        private DataSet dsTypDodavCombo;
        /// <summary>
        /// Grid owned by the caller and handed in through Init. This control reads and writes its
        /// cells for the current row and moves its Row in step with the tree.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid cfgStrukt;
        /// <summary>
        /// Starts true, so the combo SelectedIndexChanged handlers stay inert while Init binds data
        /// sources; binding can fire those events before any data has been filled.
        /// fillCalculationData sets it true while it loads values and false when it finishes.
        /// </summary>
        private bool changingRow = true;

        private FormDZ frmDZ;

        /// <summary>
        /// Konstruktor třídy <c>fAgregaceKalk</c>.
        /// </summary>
        public fAgregaceKalk()
        {
            // The designer wires only the lookup controls' own events. Validation and the Enter
            // key for faktor and norma are handled on their inner likeTextBox, so those handlers
            // are attached here after the components exist.
            InitializeComponent();
            uAuLoPFaktor.likeTextBox.Validated += new System.EventHandler(this.uAuLoPFaktorlikeTextBox_Validated);
            uAuLoPFaktor.likeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uAuLoPFaktorlikeTextBox_KeyPress);
            uAuLoPNorma.likeTextBox.Validated += new System.EventHandler(this.uAuLoPNormaLikeTextBox_Validated);
            uAuLoPNorma.likeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uAuLoPNormaLikeTextBox_KeyPress);
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fAgregaceKalk));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1Nova = new C1.Win.C1Command.C1Command();
            this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
            this.c1NovaPoduroven = new C1.Win.C1Command.C1Command();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.c1Odstran = new C1.Win.C1Command.C1Command();
            this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMenu1 = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.ctOdstran = new C1.Win.C1Command.C1CommandLink();
            this.c1ContextMenu1 = new C1.Win.C1Command.C1ContextMenu();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.cfgStruktTree = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1ToolBar1 = new C1.Win.C1Command.C1ToolBar();
            this.panelEdits = new System.Windows.Forms.Panel();
            this.uAuLoPDodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.uAuLoPNorma = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.uAuLoPFaktor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.uAuLoPMJ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.uAuLoPZnacka = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.uAuLoPPKV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.comboTypDodavatel = new System.Windows.Forms.ComboBox();
            this.tbHM2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tbHM1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tbJHM2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tbJHM1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tbCena = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tbCelkMnozstvi = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tbJCena = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tbJC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tbMnozstvi = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.labelDodavatel = new System.Windows.Forms.Label();
            this.labelTypDodavatel = new System.Windows.Forms.Label();
            this.labelHM2 = new System.Windows.Forms.Label();
            this.labelHM1 = new System.Windows.Forms.Label();
            this.comboTyp = new System.Windows.Forms.ComboBox();
            this.labelJHM2 = new System.Windows.Forms.Label();
            this.labelJHM1 = new System.Windows.Forms.Label();
            this.labelCena = new System.Windows.Forms.Label();
            this.labelCelkMnozstvi = new System.Windows.Forms.Label();
            this.labelJCena = new System.Windows.Forms.Label();
            this.labelJC = new System.Windows.Forms.Label();
            this.labelMnozstvi = new System.Windows.Forms.Label();
            this.labelNorma = new System.Windows.Forms.Label();
            this.labelFaktor = new System.Windows.Forms.Label();
            this.labelTyp = new System.Windows.Forms.Label();
            this.comboDZ = new System.Windows.Forms.ComboBox();
            this.tbNazev = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.labelMJ = new System.Windows.Forms.Label();
            this.labelNazev = new System.Windows.Forms.Label();
            this.labelZnacka = new System.Windows.Forms.Label();
            this.labelDZ = new System.Windows.Forms.Label();
            this.labelPKV = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cfgStruktTree)).BeginInit();
            this.panelEdits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbHM2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbHM1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbJHM2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbJHM1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCelkMnozstvi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbJCena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbJC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMnozstvi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNazev)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.SystemColors.Control;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.Command = this.c1Nova;
            resources.ApplyResources(this.c1CommandLink1, "c1CommandLink1");
            // 
            // c1Nova
            // 
            this.c1Nova.ImageIndex = 0;
            this.c1Nova.Name = "c1Nova";
            resources.ApplyResources(this.c1Nova, "c1Nova");
            // 
            // c1CommandLink6
            // 
            this.c1CommandLink6.Command = this.c1NovaPoduroven;
            resources.ApplyResources(this.c1CommandLink6, "c1CommandLink6");
            // 
            // c1NovaPoduroven
            // 
            this.c1NovaPoduroven.ImageIndex = 0;
            this.c1NovaPoduroven.Name = "c1NovaPoduroven";
            resources.ApplyResources(this.c1NovaPoduroven, "c1NovaPoduroven");
            // 
            // c1CommandLink3
            // 
            this.c1CommandLink3.Command = this.c1Odstran;
            resources.ApplyResources(this.c1CommandLink3, "c1CommandLink3");
            // 
            // c1Odstran
            // 
            this.c1Odstran.Image = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_ikony_13;
            this.c1Odstran.Name = "c1Odstran";
            resources.ApplyResources(this.c1Odstran, "c1Odstran");
            // 
            // c1CommandLink5
            // 
            this.c1CommandLink5.Command = this.c1CommandMenu1;
            // 
            // c1CommandMenu1
            // 
            this.c1CommandMenu1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink2,
            this.c1CommandLink4});
            this.c1CommandMenu1.Image = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_ikony_11;
            this.c1CommandMenu1.Name = "c1CommandMenu1";
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.Command = this.c1Nova;
            resources.ApplyResources(this.c1CommandLink2, "c1CommandLink2");
            // 
            // c1CommandLink4
            // 
            this.c1CommandLink4.Command = this.c1NovaPoduroven;
            resources.ApplyResources(this.c1CommandLink4, "c1CommandLink4");
            // 
            // ctOdstran
            // 
            this.ctOdstran.Command = this.c1Odstran;
            resources.ApplyResources(this.ctOdstran, "ctOdstran");
            // 
            // c1ContextMenu1
            // 
            this.c1ContextMenu1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1,
            this.c1CommandLink6,
            this.c1CommandLink3});
            this.c1ContextMenu1.Name = "c1ContextMenu1";
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.AddRange(new C1.Win.C1Command.C1Command[] {
            this.c1Nova,
            this.c1Odstran,
            this.c1ContextMenu1,
            this.c1NovaPoduroven,
            this.c1CommandMenu1});
            this.c1CommandHolder1.ImageList = this.imageList1;
            this.c1CommandHolder1.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.c1CommandHolder1.Owner = this;
            this.c1CommandHolder1.CommandClick += new C1.Win.C1Command.CommandClickEventHandler(this.c1CommandHolder1_CommandClick);
            // 
            // cfgStruktTree
            // 
            this.cfgStruktTree.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.cfgStruktTree.AllowEditing = false;
            this.cfgStruktTree.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.cfgStruktTree.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.cfgStruktTree.BackColor = System.Drawing.SystemColors.Window;
            this.c1CommandHolder1.SetC1ContextMenu(this.cfgStruktTree, this.c1ContextMenu1);
            resources.ApplyResources(this.cfgStruktTree, "cfgStruktTree");
            this.cfgStruktTree.ExtendLastCol = true;
            this.cfgStruktTree.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.cfgStruktTree.Name = "cfgStruktTree";
            this.cfgStruktTree.Rows.Count = 1;
            this.cfgStruktTree.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.cfgStruktTree.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenEditing;
            this.cfgStruktTree.ShowCursor = true;
            this.cfgStruktTree.ShowErrors = true;
            this.helpProvider.SetShowHelp(this.cfgStruktTree, ((bool)(resources.GetObject("cfgStruktTree.ShowHelp"))));
            this.cfgStruktTree.ShowSort = false;
            this.cfgStruktTree.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("cfgStruktTree.Styles"));
            this.toolTip.SetToolTipTitle(this.cfgStruktTree, resources.GetString("cfgStruktTree.ToolTipTitle"));
            this.cfgStruktTree.Tree.Column = 1;
            this.cfgStruktTree.Tree.Indent = 9;
            this.cfgStruktTree.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.cfgStruktTree_BeforeRowColChange);
            this.cfgStruktTree.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.cfgStruktTree_AfterRowColChange);
            this.cfgStruktTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cfgStruktTree_MouseDown);
            // 
            // c1ToolBar1
            // 
            this.c1ToolBar1.CommandHolder = this.c1CommandHolder1;
            this.c1ToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink5,
            this.ctOdstran});
            resources.ApplyResources(this.c1ToolBar1, "c1ToolBar1");
            this.c1ToolBar1.Name = "c1ToolBar1";
            this.helpProvider.SetShowHelp(this.c1ToolBar1, ((bool)(resources.GetObject("c1ToolBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1ToolBar1, resources.GetString("c1ToolBar1.ToolTipTitle"));
            // 
            // panelEdits
            // 
            this.panelEdits.Controls.Add(this.uAuLoPDodavatel);
            this.panelEdits.Controls.Add(this.uAuLoPNorma);
            this.panelEdits.Controls.Add(this.uAuLoPFaktor);
            this.panelEdits.Controls.Add(this.uAuLoPMJ);
            this.panelEdits.Controls.Add(this.uAuLoPZnacka);
            this.panelEdits.Controls.Add(this.uAuLoPPKV);
            this.panelEdits.Controls.Add(this.comboTypDodavatel);
            this.panelEdits.Controls.Add(this.tbHM2);
            this.panelEdits.Controls.Add(this.tbHM1);
            this.panelEdits.Controls.Add(this.tbJHM2);
            this.panelEdits.Controls.Add(this.tbJHM1);
            this.panelEdits.Controls.Add(this.tbCena);
            this.panelEdits.Controls.Add(this.tbCelkMnozstvi);
            this.panelEdits.Controls.Add(this.tbJCena);
            this.panelEdits.Controls.Add(this.tbJC);
            this.panelEdits.Controls.Add(this.tbMnozstvi);
            this.panelEdits.Controls.Add(this.labelDodavatel);
            this.panelEdits.Controls.Add(this.labelTypDodavatel);
            this.panelEdits.Controls.Add(this.labelHM2);
            this.panelEdits.Controls.Add(this.labelHM1);
            this.panelEdits.Controls.Add(this.comboTyp);
            this.panelEdits.Controls.Add(this.labelJHM2);
            this.panelEdits.Controls.Add(this.labelJHM1);
            this.panelEdits.Controls.Add(this.labelCena);
            this.panelEdits.Controls.Add(this.labelCelkMnozstvi);
            this.panelEdits.Controls.Add(this.labelJCena);
            this.panelEdits.Controls.Add(this.labelJC);
            this.panelEdits.Controls.Add(this.labelMnozstvi);
            this.panelEdits.Controls.Add(this.labelNorma);
            this.panelEdits.Controls.Add(this.labelFaktor);
            this.panelEdits.Controls.Add(this.labelTyp);
            this.panelEdits.Controls.Add(this.comboDZ);
            this.panelEdits.Controls.Add(this.tbNazev);
            this.panelEdits.Controls.Add(this.labelMJ);
            this.panelEdits.Controls.Add(this.labelNazev);
            this.panelEdits.Controls.Add(this.labelZnacka);
            this.panelEdits.Controls.Add(this.labelDZ);
            this.panelEdits.Controls.Add(this.labelPKV);
            resources.ApplyResources(this.panelEdits, "panelEdits");
            this.panelEdits.Name = "panelEdits";
            this.helpProvider.SetShowHelp(this.panelEdits, ((bool)(resources.GetObject("panelEdits.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelEdits, resources.GetString("panelEdits.ToolTipTitle"));
            // 
            // uAuLoPDodavatel
            // 
            this.uAuLoPDodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.uAuLoPDodavatel.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.uAuLoPDodavatel.FirstBoxWidth = 112;
            resources.ApplyResources(this.uAuLoPDodavatel, "uAuLoPDodavatel");
            this.uAuLoPDodavatel.Name = "uAuLoPDodavatel";
            this.uAuLoPDodavatel.ReadOnly = false;
            this.uAuLoPDodavatel.SecondTextBoxVisible = true;
            this.uAuLoPDodavatel.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uAuLoPDodavatel, ((bool)(resources.GetObject("uAuLoPDodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.uAuLoPDodavatel, resources.GetString("uAuLoPDodavatel.ToolTipTitle"));
            this.uAuLoPDodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.cisZam;
            this.uAuLoPDodavatel.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick);
            // 
            // uAuLoPNorma
            // 
            this.uAuLoPNorma.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.uAuLoPNorma.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.uAuLoPNorma.FirstBoxWidth = 112;
            resources.ApplyResources(this.uAuLoPNorma, "uAuLoPNorma");
            this.uAuLoPNorma.Name = "uAuLoPNorma";
            this.uAuLoPNorma.ReadOnly = false;
            this.uAuLoPNorma.SecondTextBoxVisible = true;
            this.uAuLoPNorma.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uAuLoPNorma, ((bool)(resources.GetObject("uAuLoPNorma.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.uAuLoPNorma, resources.GetString("uAuLoPNorma.ToolTipTitle"));
            this.uAuLoPNorma.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.cisZam;
            this.uAuLoPNorma.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.uAuLoPNorma_OnThreeDotButtonClick);
            // 
            // uAuLoPFaktor
            // 
            this.uAuLoPFaktor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.uAuLoPFaktor.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.uAuLoPFaktor.FirstBoxWidth = 112;
            resources.ApplyResources(this.uAuLoPFaktor, "uAuLoPFaktor");
            this.uAuLoPFaktor.Name = "uAuLoPFaktor";
            this.uAuLoPFaktor.ReadOnly = false;
            this.uAuLoPFaktor.SecondTextBoxVisible = true;
            this.uAuLoPFaktor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uAuLoPFaktor, ((bool)(resources.GetObject("uAuLoPFaktor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.uAuLoPFaktor, resources.GetString("uAuLoPFaktor.ToolTipTitle"));
            this.uAuLoPFaktor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.cisZam;
            this.uAuLoPFaktor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.uAuLoPFaktor_OnThreeDotButtonClick);
            // 
            // uAuLoPMJ
            // 
            this.uAuLoPMJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.uAuLoPMJ.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.uAuLoPMJ.FirstBoxWidth = 112;
            resources.ApplyResources(this.uAuLoPMJ, "uAuLoPMJ");
            this.uAuLoPMJ.Name = "uAuLoPMJ";
            this.uAuLoPMJ.ReadOnly = false;
            this.uAuLoPMJ.SecondTextBoxVisible = true;
            this.uAuLoPMJ.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uAuLoPMJ, ((bool)(resources.GetObject("uAuLoPMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.uAuLoPMJ, resources.GetString("uAuLoPMJ.ToolTipTitle"));
            this.uAuLoPMJ.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.cisZam;
            this.uAuLoPMJ.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.uAuLoPMJ_OnThreeDotButtonClick);
            // 
            // uAuLoPZnacka
            // 
            this.uAuLoPZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.uAuLoPZnacka.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.uAuLoPZnacka.FirstBoxWidth = 112;
            resources.ApplyResources(this.uAuLoPZnacka, "uAuLoPZnacka");
            this.uAuLoPZnacka.Name = "uAuLoPZnacka";
            this.uAuLoPZnacka.ReadOnly = false;
            this.uAuLoPZnacka.SecondTextBoxVisible = true;
            this.uAuLoPZnacka.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uAuLoPZnacka, ((bool)(resources.GetObject("uAuLoPZnacka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.uAuLoPZnacka, resources.GetString("uAuLoPZnacka.ToolTipTitle"));
            this.uAuLoPZnacka.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.cisZam;
            this.uAuLoPZnacka.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.uAuLoPZnacka_OnThreeDotButtonClick);
            this.uAuLoPZnacka.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uAuLoPZnacka_KeyPress);
            // 
            // uAuLoPPKV
            // 
            this.uAuLoPPKV.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.uAuLoPPKV.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.uAuLoPPKV.FirstBoxWidth = 112;
            resources.ApplyResources(this.uAuLoPPKV, "uAuLoPPKV");
            this.uAuLoPPKV.Name = "uAuLoPPKV";
            this.uAuLoPPKV.ReadOnly = false;
            this.uAuLoPPKV.SecondTextBoxVisible = true;
            this.uAuLoPPKV.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uAuLoPPKV, ((bool)(resources.GetObject("uAuLoPPKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.uAuLoPPKV, resources.GetString("uAuLoPPKV.ToolTipTitle"));
            this.uAuLoPPKV.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.cisZam;
            this.uAuLoPPKV.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSR_Dodavatel_OnThreeDotButtonClick);
            // 
            // comboTypDodavatel
            // 
            this.comboTypDodavatel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboTypDodavatel, "comboTypDodavatel");
            this.comboTypDodavatel.Name = "comboTypDodavatel";
            this.helpProvider.SetShowHelp(this.comboTypDodavatel, ((bool)(resources.GetObject("comboTypDodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboTypDodavatel, resources.GetString("comboTypDodavatel.ToolTipTitle"));
            this.comboTypDodavatel.SelectedIndexChanged += new System.EventHandler(this.comboTypDodavatel_SelectedIndexChanged);
            // 
            // tbHM2
            // 
            this.tbHM2.AcceptsTab = false;
            this.tbHM2.AllowDbNull = true;
            this.tbHM2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbHM2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbHM2.CaseSensitive = false;
            this.tbHM2.CopyWithLiterals = true;
            this.tbHM2.Culture = 0;
            this.tbHM2.CurrentTimeZone = true;
            this.tbHM2.CustomFormat = "";
            this.tbHM2.DataSource = null;
            this.tbHM2.DataType = typeof(string);
            this.tbHM2.DateTimeInput = true;
            this.tbHM2.EditMask = null;
            this.tbHM2.EmptyAsNull = false;
            resources.ApplyResources(this.tbHM2, "tbHM2");
            this.tbHM2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbHM2.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbHM2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbHM2.MaxLength = 32767;
            this.tbHM2.Multiline = false;
            this.tbHM2.Name = "tbHM2";
            this.tbHM2.NullText = "";
            this.tbHM2.PasswordChar = '\0';
            this.tbHM2.ReadOnly = true;
            this.tbHM2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbHM2, ((bool)(resources.GetObject("tbHM2.ShowHelp"))));
            this.tbHM2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbHM2, resources.GetString("tbHM2.ToolTipTitle"));
            this.tbHM2.TrimEnd = true;
            this.tbHM2.TrimStart = false;
            this.tbHM2.UserCultureOverride = true;
            this.tbHM2.Value = resources.GetObject("tbHM2.Value");
            this.tbHM2.WordWrap = true;
            // 
            // tbHM1
            // 
            this.tbHM1.AcceptsTab = false;
            this.tbHM1.AllowDbNull = true;
            this.tbHM1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbHM1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbHM1.CaseSensitive = false;
            this.tbHM1.CopyWithLiterals = true;
            this.tbHM1.Culture = 0;
            this.tbHM1.CurrentTimeZone = true;
            this.tbHM1.CustomFormat = "";
            this.tbHM1.DataSource = null;
            this.tbHM1.DataType = typeof(string);
            this.tbHM1.DateTimeInput = true;
            this.tbHM1.EditMask = null;
            this.tbHM1.EmptyAsNull = false;
            resources.ApplyResources(this.tbHM1, "tbHM1");
            this.tbHM1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbHM1.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbHM1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbHM1.MaxLength = 32767;
            this.tbHM1.Multiline = false;
            this.tbHM1.Name = "tbHM1";
            this.tbHM1.NullText = "";
            this.tbHM1.PasswordChar = '\0';
            this.tbHM1.ReadOnly = true;
            this.tbHM1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbHM1, ((bool)(resources.GetObject("tbHM1.ShowHelp"))));
            this.tbHM1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbHM1, resources.GetString("tbHM1.ToolTipTitle"));
            this.tbHM1.TrimEnd = true;
            this.tbHM1.TrimStart = false;
            this.tbHM1.UserCultureOverride = true;
            this.tbHM1.Value = resources.GetObject("tbHM1.Value");
            this.tbHM1.WordWrap = true;
            // 
            // tbJHM2
            // 
            this.tbJHM2.AcceptsTab = false;
            this.tbJHM2.AllowDbNull = true;
            this.tbJHM2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJHM2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJHM2.CaseSensitive = false;
            this.tbJHM2.CopyWithLiterals = true;
            this.tbJHM2.Culture = 0;
            this.tbJHM2.CurrentTimeZone = true;
            this.tbJHM2.CustomFormat = "";
            this.tbJHM2.DataSource = null;
            this.tbJHM2.DataType = typeof(string);
            this.tbJHM2.DateTimeInput = true;
            this.tbJHM2.EditMask = null;
            this.tbJHM2.EmptyAsNull = false;
            resources.ApplyResources(this.tbJHM2, "tbJHM2");
            this.tbJHM2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbJHM2.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbJHM2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbJHM2.MaxLength = 32767;
            this.tbJHM2.Multiline = false;
            this.tbJHM2.Name = "tbJHM2";
            this.tbJHM2.NullText = "";
            this.tbJHM2.PasswordChar = '\0';
            this.tbJHM2.ReadOnly = true;
            this.tbJHM2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbJHM2, ((bool)(resources.GetObject("tbJHM2.ShowHelp"))));
            this.tbJHM2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbJHM2, resources.GetString("tbJHM2.ToolTipTitle"));
            this.tbJHM2.TrimEnd = true;
            this.tbJHM2.TrimStart = false;
            this.tbJHM2.UserCultureOverride = true;
            this.tbJHM2.Value = resources.GetObject("tbJHM2.Value");
            this.tbJHM2.WordWrap = true;
            // 
            // tbJHM1
            // 
            this.tbJHM1.AcceptsTab = false;
            this.tbJHM1.AllowDbNull = true;
            this.tbJHM1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJHM1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJHM1.CaseSensitive = false;
            this.tbJHM1.CopyWithLiterals = true;
            this.tbJHM1.Culture = 0;
            this.tbJHM1.CurrentTimeZone = true;
            this.tbJHM1.CustomFormat = "";
            this.tbJHM1.DataSource = null;
            this.tbJHM1.DataType = typeof(string);
            this.tbJHM1.DateTimeInput = true;
            this.tbJHM1.EditMask = null;
            this.tbJHM1.EmptyAsNull = false;
            resources.ApplyResources(this.tbJHM1, "tbJHM1");
            this.tbJHM1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbJHM1.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbJHM1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbJHM1.MaxLength = 32767;
            this.tbJHM1.Multiline = false;
            this.tbJHM1.Name = "tbJHM1";
            this.tbJHM1.NullText = "";
            this.tbJHM1.PasswordChar = '\0';
            this.tbJHM1.ReadOnly = true;
            this.tbJHM1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbJHM1, ((bool)(resources.GetObject("tbJHM1.ShowHelp"))));
            this.tbJHM1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbJHM1, resources.GetString("tbJHM1.ToolTipTitle"));
            this.tbJHM1.TrimEnd = true;
            this.tbJHM1.TrimStart = false;
            this.tbJHM1.UserCultureOverride = true;
            this.tbJHM1.Value = resources.GetObject("tbJHM1.Value");
            this.tbJHM1.WordWrap = true;
            // 
            // tbCena
            // 
            this.tbCena.AcceptsTab = false;
            this.tbCena.AllowDbNull = true;
            this.tbCena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbCena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbCena.CaseSensitive = false;
            this.tbCena.CopyWithLiterals = true;
            this.tbCena.Culture = 0;
            this.tbCena.CurrentTimeZone = true;
            this.tbCena.CustomFormat = "";
            this.tbCena.DataSource = null;
            this.tbCena.DataType = typeof(string);
            this.tbCena.DateTimeInput = true;
            this.tbCena.EditMask = null;
            this.tbCena.EmptyAsNull = false;
            resources.ApplyResources(this.tbCena, "tbCena");
            this.tbCena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCena.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbCena.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbCena.MaxLength = 32767;
            this.tbCena.Multiline = false;
            this.tbCena.Name = "tbCena";
            this.tbCena.NullText = "";
            this.tbCena.PasswordChar = '\0';
            this.tbCena.ReadOnly = true;
            this.tbCena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbCena, ((bool)(resources.GetObject("tbCena.ShowHelp"))));
            this.tbCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbCena, resources.GetString("tbCena.ToolTipTitle"));
            this.tbCena.TrimEnd = true;
            this.tbCena.TrimStart = false;
            this.tbCena.UserCultureOverride = true;
            this.tbCena.Value = resources.GetObject("tbCena.Value");
            this.tbCena.WordWrap = true;
            // 
            // tbCelkMnozstvi
            // 
            this.tbCelkMnozstvi.AcceptsTab = false;
            this.tbCelkMnozstvi.AllowDbNull = true;
            this.tbCelkMnozstvi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbCelkMnozstvi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbCelkMnozstvi.CaseSensitive = false;
            this.tbCelkMnozstvi.CopyWithLiterals = true;
            this.tbCelkMnozstvi.Culture = 0;
            this.tbCelkMnozstvi.CurrentTimeZone = true;
            this.tbCelkMnozstvi.CustomFormat = "";
            this.tbCelkMnozstvi.DataSource = null;
            this.tbCelkMnozstvi.DataType = typeof(string);
            this.tbCelkMnozstvi.DateTimeInput = true;
            this.tbCelkMnozstvi.EditMask = null;
            this.tbCelkMnozstvi.EmptyAsNull = false;
            resources.ApplyResources(this.tbCelkMnozstvi, "tbCelkMnozstvi");
            this.tbCelkMnozstvi.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCelkMnozstvi.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbCelkMnozstvi.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbCelkMnozstvi.MaxLength = 32767;
            this.tbCelkMnozstvi.Multiline = false;
            this.tbCelkMnozstvi.Name = "tbCelkMnozstvi";
            this.tbCelkMnozstvi.NullText = "";
            this.tbCelkMnozstvi.PasswordChar = '\0';
            this.tbCelkMnozstvi.ReadOnly = true;
            this.tbCelkMnozstvi.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbCelkMnozstvi, ((bool)(resources.GetObject("tbCelkMnozstvi.ShowHelp"))));
            this.tbCelkMnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbCelkMnozstvi, resources.GetString("tbCelkMnozstvi.ToolTipTitle"));
            this.tbCelkMnozstvi.TrimEnd = true;
            this.tbCelkMnozstvi.TrimStart = false;
            this.tbCelkMnozstvi.UserCultureOverride = true;
            this.tbCelkMnozstvi.Value = resources.GetObject("tbCelkMnozstvi.Value");
            this.tbCelkMnozstvi.WordWrap = true;
            // 
            // tbJCena
            // 
            this.tbJCena.AcceptsTab = false;
            this.tbJCena.AllowDbNull = true;
            this.tbJCena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJCena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJCena.CaseSensitive = false;
            this.tbJCena.CopyWithLiterals = true;
            this.tbJCena.Culture = 0;
            this.tbJCena.CurrentTimeZone = true;
            this.tbJCena.CustomFormat = "";
            this.tbJCena.DataSource = null;
            this.tbJCena.DataType = typeof(string);
            this.tbJCena.DateTimeInput = true;
            this.tbJCena.EditMask = null;
            this.tbJCena.EmptyAsNull = false;
            resources.ApplyResources(this.tbJCena, "tbJCena");
            this.tbJCena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbJCena.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbJCena.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbJCena.MaxLength = 32767;
            this.tbJCena.Multiline = false;
            this.tbJCena.Name = "tbJCena";
            this.tbJCena.NullText = "";
            this.tbJCena.PasswordChar = '\0';
            this.tbJCena.ReadOnly = true;
            this.tbJCena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbJCena, ((bool)(resources.GetObject("tbJCena.ShowHelp"))));
            this.tbJCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbJCena, resources.GetString("tbJCena.ToolTipTitle"));
            this.tbJCena.TrimEnd = true;
            this.tbJCena.TrimStart = false;
            this.tbJCena.UserCultureOverride = true;
            this.tbJCena.Value = resources.GetObject("tbJCena.Value");
            this.tbJCena.WordWrap = true;
            // 
            // tbJC
            // 
            this.tbJC.AcceptsTab = false;
            this.tbJC.AllowDbNull = true;
            this.tbJC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJC.CaseSensitive = false;
            this.tbJC.CopyWithLiterals = true;
            this.tbJC.Culture = 0;
            this.tbJC.CurrentTimeZone = true;
            this.tbJC.CustomFormat = "";
            this.tbJC.DataSource = null;
            this.tbJC.DataType = typeof(string);
            this.tbJC.DateTimeInput = true;
            this.tbJC.EditMask = null;
            this.tbJC.EmptyAsNull = false;
            resources.ApplyResources(this.tbJC, "tbJC");
            this.tbJC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbJC.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbJC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbJC.MaxLength = 32767;
            this.tbJC.Multiline = false;
            this.tbJC.Name = "tbJC";
            this.tbJC.NullText = "";
            this.tbJC.PasswordChar = '\0';
            this.tbJC.ReadOnly = false;
            this.tbJC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbJC, ((bool)(resources.GetObject("tbJC.ShowHelp"))));
            this.tbJC.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbJC, resources.GetString("tbJC.ToolTipTitle"));
            this.tbJC.TrimEnd = true;
            this.tbJC.TrimStart = false;
            this.tbJC.UserCultureOverride = true;
            this.tbJC.Value = resources.GetObject("tbJC.Value");
            this.tbJC.WordWrap = true;
            this.tbJC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbJC_KeyPress);
            this.tbJC.Validated += new System.EventHandler(this.tbJC_Validated);
            // 
            // tbMnozstvi
            // 
            this.tbMnozstvi.AcceptsTab = false;
            this.tbMnozstvi.AllowDbNull = true;
            this.tbMnozstvi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMnozstvi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMnozstvi.CaseSensitive = false;
            this.tbMnozstvi.CopyWithLiterals = true;
            this.tbMnozstvi.Culture = 0;
            this.tbMnozstvi.CurrentTimeZone = true;
            this.tbMnozstvi.CustomFormat = "";
            this.tbMnozstvi.DataSource = null;
            this.tbMnozstvi.DataType = typeof(string);
            this.tbMnozstvi.DateTimeInput = true;
            this.tbMnozstvi.EditMask = null;
            this.tbMnozstvi.EmptyAsNull = false;
            resources.ApplyResources(this.tbMnozstvi, "tbMnozstvi");
            this.tbMnozstvi.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbMnozstvi.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbMnozstvi.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbMnozstvi.MaxLength = 32767;
            this.tbMnozstvi.Multiline = false;
            this.tbMnozstvi.Name = "tbMnozstvi";
            this.tbMnozstvi.NullText = "";
            this.tbMnozstvi.PasswordChar = '\0';
            this.tbMnozstvi.ReadOnly = true;
            this.tbMnozstvi.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbMnozstvi, ((bool)(resources.GetObject("tbMnozstvi.ShowHelp"))));
            this.tbMnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbMnozstvi, resources.GetString("tbMnozstvi.ToolTipTitle"));
            this.tbMnozstvi.TrimEnd = true;
            this.tbMnozstvi.TrimStart = false;
            this.tbMnozstvi.UserCultureOverride = true;
            this.tbMnozstvi.Value = resources.GetObject("tbMnozstvi.Value");
            this.tbMnozstvi.WordWrap = true;
            // 
            // labelDodavatel
            // 
            resources.ApplyResources(this.labelDodavatel, "labelDodavatel");
            this.labelDodavatel.Name = "labelDodavatel";
            this.helpProvider.SetShowHelp(this.labelDodavatel, ((bool)(resources.GetObject("labelDodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelDodavatel, resources.GetString("labelDodavatel.ToolTipTitle"));
            // 
            // labelTypDodavatel
            // 
            resources.ApplyResources(this.labelTypDodavatel, "labelTypDodavatel");
            this.labelTypDodavatel.Name = "labelTypDodavatel";
            this.helpProvider.SetShowHelp(this.labelTypDodavatel, ((bool)(resources.GetObject("labelTypDodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelTypDodavatel, resources.GetString("labelTypDodavatel.ToolTipTitle"));
            // 
            // labelHM2
            // 
            resources.ApplyResources(this.labelHM2, "labelHM2");
            this.labelHM2.Name = "labelHM2";
            this.helpProvider.SetShowHelp(this.labelHM2, ((bool)(resources.GetObject("labelHM2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelHM2, resources.GetString("labelHM2.ToolTipTitle"));
            // 
            // labelHM1
            // 
            resources.ApplyResources(this.labelHM1, "labelHM1");
            this.labelHM1.Name = "labelHM1";
            this.helpProvider.SetShowHelp(this.labelHM1, ((bool)(resources.GetObject("labelHM1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelHM1, resources.GetString("labelHM1.ToolTipTitle"));
            // 
            // comboTyp
            // 
            this.comboTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboTyp, "comboTyp");
            this.comboTyp.Name = "comboTyp";
            this.helpProvider.SetShowHelp(this.comboTyp, ((bool)(resources.GetObject("comboTyp.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboTyp, resources.GetString("comboTyp.ToolTipTitle"));
            this.comboTyp.SelectedIndexChanged += new System.EventHandler(this.comboTyp_SelectedIndexChanged);
            // 
            // labelJHM2
            // 
            resources.ApplyResources(this.labelJHM2, "labelJHM2");
            this.labelJHM2.Name = "labelJHM2";
            this.helpProvider.SetShowHelp(this.labelJHM2, ((bool)(resources.GetObject("labelJHM2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelJHM2, resources.GetString("labelJHM2.ToolTipTitle"));
            // 
            // labelJHM1
            // 
            resources.ApplyResources(this.labelJHM1, "labelJHM1");
            this.labelJHM1.Name = "labelJHM1";
            this.helpProvider.SetShowHelp(this.labelJHM1, ((bool)(resources.GetObject("labelJHM1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelJHM1, resources.GetString("labelJHM1.ToolTipTitle"));
            // 
            // labelCena
            // 
            resources.ApplyResources(this.labelCena, "labelCena");
            this.labelCena.Name = "labelCena";
            this.helpProvider.SetShowHelp(this.labelCena, ((bool)(resources.GetObject("labelCena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelCena, resources.GetString("labelCena.ToolTipTitle"));
            // 
            // labelCelkMnozstvi
            // 
            resources.ApplyResources(this.labelCelkMnozstvi, "labelCelkMnozstvi");
            this.labelCelkMnozstvi.Name = "labelCelkMnozstvi";
            this.helpProvider.SetShowHelp(this.labelCelkMnozstvi, ((bool)(resources.GetObject("labelCelkMnozstvi.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelCelkMnozstvi, resources.GetString("labelCelkMnozstvi.ToolTipTitle"));
            // 
            // labelJCena
            // 
            resources.ApplyResources(this.labelJCena, "labelJCena");
            this.labelJCena.Name = "labelJCena";
            this.helpProvider.SetShowHelp(this.labelJCena, ((bool)(resources.GetObject("labelJCena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelJCena, resources.GetString("labelJCena.ToolTipTitle"));
            // 
            // labelJC
            // 
            resources.ApplyResources(this.labelJC, "labelJC");
            this.labelJC.Name = "labelJC";
            this.helpProvider.SetShowHelp(this.labelJC, ((bool)(resources.GetObject("labelJC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelJC, resources.GetString("labelJC.ToolTipTitle"));
            // 
            // labelMnozstvi
            // 
            resources.ApplyResources(this.labelMnozstvi, "labelMnozstvi");
            this.labelMnozstvi.Name = "labelMnozstvi";
            this.helpProvider.SetShowHelp(this.labelMnozstvi, ((bool)(resources.GetObject("labelMnozstvi.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelMnozstvi, resources.GetString("labelMnozstvi.ToolTipTitle"));
            // 
            // labelNorma
            // 
            resources.ApplyResources(this.labelNorma, "labelNorma");
            this.labelNorma.Name = "labelNorma";
            this.helpProvider.SetShowHelp(this.labelNorma, ((bool)(resources.GetObject("labelNorma.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelNorma, resources.GetString("labelNorma.ToolTipTitle"));
            // 
            // labelFaktor
            // 
            resources.ApplyResources(this.labelFaktor, "labelFaktor");
            this.labelFaktor.Name = "labelFaktor";
            this.helpProvider.SetShowHelp(this.labelFaktor, ((bool)(resources.GetObject("labelFaktor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelFaktor, resources.GetString("labelFaktor.ToolTipTitle"));
            // 
            // labelTyp
            // 
            resources.ApplyResources(this.labelTyp, "labelTyp");
            this.labelTyp.Name = "labelTyp";
            this.helpProvider.SetShowHelp(this.labelTyp, ((bool)(resources.GetObject("labelTyp.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelTyp, resources.GetString("labelTyp.ToolTipTitle"));
            // 
            // comboDZ
            // 
            this.comboDZ.BackColor = System.Drawing.Color.Beige;
            this.comboDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboDZ, "comboDZ");
            this.comboDZ.Name = "comboDZ";
            this.helpProvider.SetShowHelp(this.comboDZ, ((bool)(resources.GetObject("comboDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboDZ, resources.GetString("comboDZ.ToolTipTitle"));
            this.comboDZ.SelectedIndexChanged += new System.EventHandler(this.comboDZ_SelectedIndexChanged);
            // 
            // tbNazev
            // 
            this.tbNazev.AcceptsTab = false;
            this.tbNazev.AllowDbNull = true;
            this.tbNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazev.CaseSensitive = false;
            this.tbNazev.CopyWithLiterals = true;
            this.tbNazev.Culture = 0;
            this.tbNazev.CurrentTimeZone = true;
            this.tbNazev.CustomFormat = "";
            this.tbNazev.DataSource = null;
            this.tbNazev.DataType = typeof(string);
            this.tbNazev.DateTimeInput = true;
            this.tbNazev.EditMask = null;
            this.tbNazev.EmptyAsNull = false;
            resources.ApplyResources(this.tbNazev, "tbNazev");
            this.tbNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbNazev.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbNazev.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbNazev.MaxLength = 32767;
            this.tbNazev.Multiline = false;
            this.tbNazev.Name = "tbNazev";
            this.tbNazev.NullText = "";
            this.tbNazev.PasswordChar = '\0';
            this.tbNazev.ReadOnly = true;
            this.tbNazev.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbNazev, ((bool)(resources.GetObject("tbNazev.ShowHelp"))));
            this.tbNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbNazev, resources.GetString("tbNazev.ToolTipTitle"));
            this.tbNazev.TrimEnd = true;
            this.tbNazev.TrimStart = false;
            this.tbNazev.UserCultureOverride = true;
            this.tbNazev.Value = resources.GetObject("tbNazev.Value");
            this.tbNazev.WordWrap = true;
            // 
            // labelMJ
            // 
            resources.ApplyResources(this.labelMJ, "labelMJ");
            this.labelMJ.Name = "labelMJ";
            this.helpProvider.SetShowHelp(this.labelMJ, ((bool)(resources.GetObject("labelMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelMJ, resources.GetString("labelMJ.ToolTipTitle"));
            // 
            // labelNazev
            // 
            resources.ApplyResources(this.labelNazev, "labelNazev");
            this.labelNazev.Name = "labelNazev";
            this.helpProvider.SetShowHelp(this.labelNazev, ((bool)(resources.GetObject("labelNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelNazev, resources.GetString("labelNazev.ToolTipTitle"));
            // 
            // labelZnacka
            // 
            resources.ApplyResources(this.labelZnacka, "labelZnacka");
            this.labelZnacka.Name = "labelZnacka";
            this.helpProvider.SetShowHelp(this.labelZnacka, ((bool)(resources.GetObject("labelZnacka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelZnacka, resources.GetString("labelZnacka.ToolTipTitle"));
            // 
            // labelDZ
            // 
            resources.ApplyResources(this.labelDZ, "labelDZ");
            this.labelDZ.Name = "labelDZ";
            this.helpProvider.SetShowHelp(this.labelDZ, ((bool)(resources.GetObject("labelDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelDZ, resources.GetString("labelDZ.ToolTipTitle"));
            // 
            // labelPKV
            // 
            resources.ApplyResources(this.labelPKV, "labelPKV");
            this.labelPKV.Name = "labelPKV";
            this.helpProvider.SetShowHelp(this.labelPKV, ((bool)(resources.GetObject("labelPKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelPKV, resources.GetString("labelPKV.ToolTipTitle"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cfgStruktTree);
            this.Controls.Add(this.panelEdits);
            this.Controls.Add(this.c1ToolBar1);
            this.Name = "fAgregaceKalk";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cfgStruktTree)).EndInit();
            this.panelEdits.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbHM2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbHM1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbJHM2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbJHM1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCelkMnozstvi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbJCena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbJC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMnozstvi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNazev)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Metoda provedla inicializaci dat pro konkrétní kalkulaci.
        /// </summary>
        /// <param name="dsDZ">DataSet převzatý z definice stavebního dílu.</param>
        /// <param name="dsTyp">DataSet převzatý z definice stavebního dílu.</param>
        /// <param name="dsTypDodav">DataSet převzatý z definice stavebního dílu.</param>
        /// <param name="cfgStrukt">Struktura agregačních kalkulací.</param>
        /// <param name="formDZ">Nadřazený formulář, kterému se předávají příkazy.</param>
        public void Init(DataSet dsDZ, DataSet dsTyp, DataSet dsTypDodav, C1.Win.C1FlexGrid.C1FlexGrid cfgStrukt, FormDZ formDZ)
        {
        
            // Must run before SetBasics and fillCalculationData, because both read cfgStrukt and
            // frmDZ. setCalculationLabels at the end indexes columns 4 to 25 of the grid, so the
            // grid needs at least 26 columns.
            this.dsDZCombo = dsDZ;
            this.dsTypCombo = dsTyp;
            this.dsTypDodavCombo = dsTypDodav;
            this.cfgStrukt = cfgStrukt;
            frmDZ = formDZ;

            // Načtení comboboxů.
            if (dsDZCombo != null && comboDZ.DataSource != dsDZCombo.Tables[0])
            {
                // A table is rebound only when it differs from the current DataSource. Rebinding
                // the same table would reset the selection and fire SelectedIndexChanged again.
                // Each table must have the columns "kod" for the value and "text" for the display.
                comboDZ.DataSource = dsDZCombo.Tables[0];
                comboDZ.ValueMember = "kod";
                comboDZ.DisplayMember = "text";
                comboDZ.DropDownWidth = 250;
            }

            if (dsTypCombo != null && comboTyp.DataSource != dsTypCombo.Tables[0])
            {
                comboTyp.DataSource = dsTypCombo.Tables[0];
                comboTyp.ValueMember = "kod";
                comboTyp.DisplayMember = "text";
                comboTyp.DropDownWidth = 250;
            }

            if (dsTypDodavCombo != null && comboTypDodavatel.DataSource != dsTypDodavCombo.Tables[0])
            {
                comboTypDodavatel.DataSource = dsTypDodavCombo.Tables[0];
                comboTypDodavatel.ValueMember = "kod";
                comboTypDodavatel.DisplayMember = "text";
                comboTypDodavatel.DropDownWidth = 250;
            }

            // Labels take the captions of the grid columns at fixed positions, so the panel always
            // matches the grid's headers. If the grid's column order changes, these indexes must
            // change with it.
            this.setCalculationLabels();
        }

        /// <summary>
        /// Metoda nastavující základní vlastnosti.
        /// </summary>
        public void SetBasics(bool prebirat, string rootNodeCaption)
        {
            // Rebuilds the tree straight away, so Init must already have supplied cfgStrukt and
            // the root caption must be set before the call.
            this.prebirat = prebirat;
            this.rootNodeCaption = rootNodeCaption;
            this.vytvorStrom();
        }

        /// <summary>
        /// Metoda načte aktuální data agregačních kalkulací.
        /// </summary>
        public void fillCalculationData()
        {
            // Raised for the whole fill so that setting comboDZ, comboTyp and comboTypDodavatel
            // does not run their change handlers and write the loaded values back as edits. The
            // finally block clears it even if a cell cast throws.
            changingRow = true;
            try
            {
                // Rows.Count > 1 means the grid holds at least one data row beyond its header.
                // With only the header, every field is cleared and the panel is disabled.
                if (cfgStrukt.Rows.Count > 1)
                {
                    this.panelEdits.Enabled = true && !this.IsReadOnly;
                    // Each column name is passed to the per-column overload. Names without a
                    // matching branch there are ignored, so the grid may carry extra columns.
                    for (int i = 0; i < this.cfgStrukt.Cols.Count; i++)
                    {
                        this.fillCalculationData(this.cfgStrukt.Cols[i].Name);
                    }

                    this.setEditColors();
                }
                else
                {
                    uAuLoPPKV.likeTextBox.Text = "";
                    comboDZ.SelectedIndex = -1;
                    uAuLoPZnacka.likeTextBox.Text = "";
                    this.tbNazev.Value = "";
                    uAuLoPMJ.likeTextBox.Text = "";
                    comboTyp.SelectedIndex = -1;
                    uAuLoPFaktor.likeTextBox.Text = "";
                    uAuLoPNorma.likeTextBox.Text = "";
                    this.tbMnozstvi.Value = "";
                    this.tbJC.Value = "";
                    this.tbJCena.Value = "";
                    this.tbCelkMnozstvi.Value = "";
                    this.tbCena.Value = "";
                    this.tbJHM1.Value = "";
                    this.tbJHM2.Value = "";
                    this.tbHM1.Value = "";
                    this.tbHM2.Value = "";
                    comboTypDodavatel.SelectedIndex = -1;
                    uAuLoPDodavatel.likeTextBox.Text = "";

                    this.panelEdits.Enabled = false;
                }
            }
            finally
            {
                changingRow = false;
            }
        }

        /// <summary>
        /// Copies the captions of grid columns 4 to 25 into the panel labels. Columns 7, 12 and 14
        /// have no label here.
        /// </summary>
        private void setCalculationLabels()
        {
            this.labelPKV.Text = this.cfgStrukt.Cols[4].Caption;
            this.labelDZ.Text = this.cfgStrukt.Cols[5].Caption;
            this.labelZnacka.Text = this.cfgStrukt.Cols[6].Caption;
            this.labelNazev.Text = this.cfgStrukt.Cols[8].Caption;
            this.labelMJ.Text = this.cfgStrukt.Cols[9].Caption;
            this.labelTyp.Text = this.cfgStrukt.Cols[10].Caption;
            this.labelFaktor.Text = this.cfgStrukt.Cols[11].Caption;
            this.labelNorma.Text = this.cfgStrukt.Cols[13].Caption;
            this.labelMnozstvi.Text = this.cfgStrukt.Cols[15].Caption;
            this.labelJC.Text = this.cfgStrukt.Cols[16].Caption;
            this.labelJCena.Text = this.cfgStrukt.Cols[17].Caption;
            this.labelCelkMnozstvi.Text = this.cfgStrukt.Cols[18].Caption;
            this.labelCena.Text = this.cfgStrukt.Cols[19].Caption;
            this.labelJHM1.Text = this.cfgStrukt.Cols[20].Caption;
            this.labelJHM2.Text = this.cfgStrukt.Cols[21].Caption;
            this.labelHM1.Text = this.cfgStrukt.Cols[22].Caption;
            this.labelHM2.Text = this.cfgStrukt.Cols[23].Caption;
            this.labelTypDodavatel.Text = this.cfgStrukt.Cols[24].Caption;
            this.labelDodavatel.Text = this.cfgStrukt.Cols[25].Caption;
        }

        /// <summary>
        /// Loads the current grid row's value for a single column into its panel field, choosing
        /// the branch by column name. Key columns (k_pkv, k_pol_dz, mj, dodavatel) are turned into
        /// display text through the column's DataMap. Quantities are shown with six decimals, for
        /// example 1.5 becomes "1.500000", and prices with two, for example 12.3 becomes "12.30". A
        /// null or DBNull cell gives an empty field or an unselected combo.
        /// </summary>
        private void fillCalculationData(string colName)
        {
            // Row is negative when the grid has no current row, and then there is nothing to read.
            if (this.cfgStrukt.Row < 0)
            {
                return;
            }

            string cas = "";

            // PKV_struktura
            if (colName.Equals("k_pkv"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "k_pkv"] != null && this.cfgStrukt[this.cfgStrukt.Row, "k_pkv"] != DBNull.Value)
                    cas = this.cfgStrukt.Cols["k_pkv"].DataMap[(int)this.cfgStrukt[this.cfgStrukt.Row, "k_pkv"]].ToString();
                uAuLoPPKV.likeTextBox.Text = cas;
            }

            // dz_struktura
            else if (colName.Equals("dz"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "dz"] != null && this.cfgStrukt[this.cfgStrukt.Row, "dz"] != DBNull.Value)
                    this.comboDZ.SelectedValue = (int)this.cfgStrukt[this.cfgStrukt.Row, "dz"];
                else
                    this.comboDZ.SelectedIndex = -1;
            }

            // znacka
            else if (colName.Equals("znacka"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "znacka"] != null && this.cfgStrukt[this.cfgStrukt.Row, "znacka"] != DBNull.Value)
                    cas = this.cfgStrukt[this.cfgStrukt.Row, "znacka"].ToString();
                this.uAuLoPZnacka.likeTextBox.Text = cas;
                // A change of znacka also renames the tree node one row below the grid row,
                // keeping the caption "znacka - name" current.
                cfgStruktTree[this.cfgStrukt.Row + 1, "caption"] = getNodeCaption(this.cfgStrukt[this.cfgStrukt.Row, "znacka"], this.cfgStrukt[this.cfgStrukt.Row, "k_pol_dz"]);
            }

            // k_pol_dz
            else if (colName.Equals("k_pol_dz"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "k_pol_dz"] != null && this.cfgStrukt[this.cfgStrukt.Row, "k_pol_dz"] != DBNull.Value)
                    cas = this.cfgStrukt.Cols["k_pol_dz"].DataMap[(int)this.cfgStrukt[this.cfgStrukt.Row, "k_pol_dz"]].ToString();
                this.tbNazev.Value = cas;
                // Same caption refresh as for znacka, because the caption combines both columns.
                cfgStruktTree[this.cfgStrukt.Row + 1, "caption"] = getNodeCaption(this.cfgStrukt[this.cfgStrukt.Row, "znacka"], this.cfgStrukt[this.cfgStrukt.Row, "k_pol_dz"]);
            }

            // mj
            else if (colName.Equals("mj"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "mj"] != null && this.cfgStrukt[this.cfgStrukt.Row, "mj"] != DBNull.Value)
                    cas = this.cfgStrukt.Cols["mj"].DataMap[(int)this.cfgStrukt[this.cfgStrukt.Row, "mj"]].ToString();
                this.uAuLoPMJ.likeTextBox.Text = cas;
            }

            // typ_vykon
            else if (colName.Equals("typ_vykon"))
            {
                // typ_vykon is stored as a byte and must be assigned as one, so that SelectedValue
                // matches the combo's "kod" values.
                if (this.cfgStrukt[this.cfgStrukt.Row, "typ_vykon"] != null && this.cfgStrukt[this.cfgStrukt.Row, "typ_vykon"] != DBNull.Value)
                    this.comboTyp.SelectedValue = (byte)this.cfgStrukt[this.cfgStrukt.Row, "typ_vykon"];
                else
                    this.comboTyp.SelectedIndex = -1;
            }

            // faktor
            else if (colName.Equals("faktor"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "faktor"] != null && this.cfgStrukt[this.cfgStrukt.Row, "faktor"] != DBNull.Value)
                    cas = String.Format("{0:F6}", this.cfgStrukt[this.cfgStrukt.Row, "faktor"]);
                this.uAuLoPFaktor.likeTextBox.Text = cas;
            }

            // norma
            else if (colName.Equals("norma"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "norma"] != null && this.cfgStrukt[this.cfgStrukt.Row, "norma"] != DBNull.Value)
                    cas = String.Format("{0:F6}", this.cfgStrukt[this.cfgStrukt.Row, "norma"]);
                uAuLoPNorma.likeTextBox.Text = cas;
            }

            // mnozstvi
            else if (colName.Equals("mnozstvi"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "mnozstvi"] != null && this.cfgStrukt[this.cfgStrukt.Row, "mnozstvi"] != DBNull.Value)
                    cas = String.Format("{0:F6}", this.cfgStrukt[this.cfgStrukt.Row, "mnozstvi"]);
                this.tbMnozstvi.Value = cas;
            }

            // jc
            else if (colName.Equals("jc"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "jc"] != null && this.cfgStrukt[this.cfgStrukt.Row, "jc"] != DBNull.Value)
                    cas = String.Format("{0:F2}", this.cfgStrukt[this.cfgStrukt.Row, "jc"]);
                this.tbJC.Value = cas;
            }

            // jcena
            else if (colName.Equals("jcena"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "jcena"] != null && this.cfgStrukt[this.cfgStrukt.Row, "jcena"] != DBNull.Value)
                    cas = String.Format("{0:F2}", this.cfgStrukt[this.cfgStrukt.Row, "jcena"]);
                this.tbJCena.Value = cas;
            }

            // celk_mnozstvi
            else if (colName.Equals("celk_mnozstvi"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "celk_mnozstvi"] != null && this.cfgStrukt[this.cfgStrukt.Row, "celk_mnozstvi"] != DBNull.Value)
                    cas = String.Format("{0:F6}", this.cfgStrukt[this.cfgStrukt.Row, "celk_mnozstvi"]);
                this.tbCelkMnozstvi.Value = cas;
            }

            // celk_cena
            else if (colName.Equals("cena"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "cena"] != null && this.cfgStrukt[this.cfgStrukt.Row, "cena"] != DBNull.Value)
                    cas = String.Format("{0:F2}", this.cfgStrukt[this.cfgStrukt.Row, "cena"]);
                this.tbCena.Value = cas;
            }

            // jhm1
            else if (colName.Equals("jhm1"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "jhm1"] != null && this.cfgStrukt[this.cfgStrukt.Row, "jhm1"] != DBNull.Value)
                    cas = String.Format("{0:F6}", this.cfgStrukt[this.cfgStrukt.Row, "jhm1"]);
                this.tbJHM1.Value = cas;
            }

            // jhm2
            else if (colName.Equals("jhm2"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "jhm2"] != null && this.cfgStrukt[this.cfgStrukt.Row, "jhm2"] != DBNull.Value)
                    cas = String.Format("{0:F6}", this.cfgStrukt[this.cfgStrukt.Row, "jhm2"]);
                this.tbJHM2.Value = cas;
            }

            // hm1
            else if (colName.Equals("hm1"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "hm1"] != null && this.cfgStrukt[this.cfgStrukt.Row, "hm1"] != DBNull.Value)
                    cas = String.Format("{0:F6}", this.cfgStrukt[this.cfgStrukt.Row, "hm1"]);
                this.tbHM1.Value = cas;
            }

            // hm2
            else if (colName.Equals("hm2"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "hm2"] != null && this.cfgStrukt[this.cfgStrukt.Row, "hm2"] != DBNull.Value)
                    cas = String.Format("{0:F6}", this.cfgStrukt[this.cfgStrukt.Row, "hm2"]);
                this.tbHM2.Value = cas;
            }

            // typ_dodavatel
            else if (colName.Equals("typ_dodavatel"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "typ_dodavatel"] != null && this.cfgStrukt[this.cfgStrukt.Row, "typ_dodavatel"] != DBNull.Value)
                    this.comboTypDodavatel.SelectedValue = (byte)this.cfgStrukt[this.cfgStrukt.Row, "typ_dodavatel"];
                else
                    this.comboTypDodavatel.SelectedIndex = -1;
            }

            // dodavatel
            else if (colName.Equals("dodavatel"))
            {
                if (this.cfgStrukt[this.cfgStrukt.Row, "dodavatel"] != null && this.cfgStrukt[this.cfgStrukt.Row, "dodavatel"] != DBNull.Value)
                    cas = this.cfgStrukt.Cols["dodavatel"].DataMap[(int)this.cfgStrukt[this.cfgStrukt.Row, "dodavatel"]].ToString();
                uAuLoPDodavatel.likeTextBox.Text = cas;
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch: header only, then the root node, then one node per grid
        /// data row in the same order. Each node sits one level deeper than its grid row, so that
        /// every grid node nests under the root. For example, a grid row at level 0 becomes tree
        /// level 1.
        /// </summary>
        private void vytvorStrom()
        {
            // Detached while rows are added, because adding rows can move the tree's cursor, and
            // the handler would push each move into cfgStrukt.Row and refill the panel.
            cfgStruktTree.BeforeRowColChange -= new C1.Win.C1FlexGrid.RangeEventHandler(this.cfgStruktTree_BeforeRowColChange);
            try
            {
                // Kmen stromu
                cfgStruktTree.Rows.Count = 1;
                // Rows.Count is reset to 1 first, so the root always lands at tree row 1.
                Row kmen = cfgStruktTree.Rows.Add();
                cfgStruktTree[this.cfgStruktTree.Rows.Count - 1, "caption"] = rootNodeCaption;
                kmen.IsNode = true;

                // Větve a listy stromu
                for (int i = 1; i < this.cfgStrukt.Rows.Count; i++)
                {
                    Row row = cfgStruktTree.Rows.Add();
                    row.IsNode = true;
                    row.Node.Level = this.cfgStrukt.Rows[i].Node.Level + 1;
                    cfgStruktTree[this.cfgStruktTree.Rows.Count - 1, "caption"] = getNodeCaption(this.cfgStrukt[i, "znacka"], this.cfgStrukt[i, "k_pol_dz"]);
                }

            }
            finally
            {
                // Reattached before the final positioning below, so that selecting the row also
                // syncs the grid and refills the panel through the handler.
                cfgStruktTree.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.cfgStruktTree_BeforeRowColChange);
            }
            // Nastavení počáteční pozice ve stromu.
            this.cfgStruktTree.Row = this.cfgStrukt.Row + 1;
        }

        /// <summary>
        /// Colours the editable fields by the state of the current row. Row &gt; 0 skips the grid
        /// header row.
        /// </summary>
        private void setEditColors()
        {
            if (this.cfgStrukt.Rows.Count > 0 && this.cfgStrukt.Row > 0)
            {
                // Supplier field turns grey when typ_dodavatel is 0.
                if (this.cfgStrukt[this.cfgStrukt.Row, "typ_dodavatel"] is byte && (byte)this.cfgStrukt[this.cfgStrukt.Row, "typ_dodavatel"] == 0)
                    this.uAuLoPDodavatel.likeTextBox.BackColor = System.Drawing.Color.LightGray;
                else
                    this.uAuLoPDodavatel.likeTextBox.BackColor = System.Drawing.Color.White;

                // Faktor turns grey when the row holds a vymera-faktor string longer than
                // Znacky.XMLEmpty.
                if (this.cfgStrukt[this.cfgStrukt.Row, "vymera-faktor"] is string && ((string)this.cfgStrukt[this.cfgStrukt.Row, "vymera-faktor"]).Length > Znacky.XMLEmpty.Length)
                    this.uAuLoPFaktor.likeTextBox.BackColor = System.Drawing.Color.LightGray;
                else
                    this.uAuLoPFaktor.likeTextBox.BackColor = System.Drawing.Color.White;

                // Only leaf rows (no child nodes) get white or yellow on jc. White means jc still
                // equals puvodni_jc; yellow means it differs or one of them is not a decimal. Rows
                // with children get grey.
                if (this.cfgStrukt.Rows[this.cfgStrukt.Row].Node != null && this.cfgStrukt.Rows[this.cfgStrukt.Row].Node.Children == 0)
                {
                    if (this.cfgStrukt[this.cfgStrukt.Row, "jc"] is decimal && this.cfgStrukt[this.cfgStrukt.Row, "puvodni_jc"] is decimal && (decimal)this.cfgStrukt[this.cfgStrukt.Row, "jc"] == (decimal)this.cfgStrukt[this.cfgStrukt.Row, "puvodni_jc"])
                        this.tbJC.BackColor = System.Drawing.Color.White;
                    else
                        this.tbJC.BackColor = System.Drawing.Color.LightYellow;
                }
                else
                    this.tbJC.BackColor = System.Drawing.Color.LightGray;

                // Norma is grey when a vymera string longer than Znacky.XMLEmpty exists. Otherwise
                // it is white if typ_vykon is 0 or prebirat is false, and grey in every other
                // case.
                if (this.cfgStrukt[this.cfgStrukt.Row, "vymera"] is string && ((string)this.cfgStrukt[this.cfgStrukt.Row, "vymera"]).Length > Znacky.XMLEmpty.Length)
                    this.uAuLoPNorma.likeTextBox.BackColor = System.Drawing.Color.LightGray;
                else if ((this.cfgStrukt[this.cfgStrukt.Row, "typ_vykon"] is byte && (byte)this.cfgStrukt[this.cfgStrukt.Row, "typ_vykon"] == 0) || !this.prebirat)
                    this.uAuLoPNorma.likeTextBox.BackColor = System.Drawing.Color.White;
                else
                    this.uAuLoPNorma.likeTextBox.BackColor = System.Drawing.Color.LightGray;
            }
        }

        /// <summary>
        /// Builds a node caption as "znacka - name", where the name comes from the k_pol_dz
        /// DataMap. For example, znacka "A1" with key 7 mapped to "Beton" gives "A1 - Beton". A
        /// DBNull znacka gives " - Beton", and a non-int key leaves the name part empty, as in "A1
        /// - ".
        /// </summary>
        private string getNodeCaption(object znacka, object nazev)
        {
            string s1 = znacka != DBNull.Value ? znacka.ToString() : "";
            string s2 = "";
            if (nazev is int)
            {
                s2 = this.cfgStrukt.Cols["k_pol_dz"].DataMap[(int)nazev].ToString();
            }
            return s1 + " - " + s2;
        }

        /// <summary>
        /// Routes toolbar and context-menu commands to the parent form. Clicking the toolbar
        /// drop-down itself (c1CommandMenu1) counts as "new".
        /// </summary>
        private void c1CommandHolder1_CommandClick(object sender, C1.Win.C1Command.CommandClickEventArgs e)
        {
            Boolean change = true;

            switch (e.Command.Name)
            {
                #region Menu KS
                case "c1Odstran":
                    this.frmDZ.PerformAgrCommand("delete");
                    break;

                case "c1CommandMenu1":
                case "c1Nova":
                    this.frmDZ.PerformAgrCommand("new");
                    break;

                case "c1NovaPoduroven":
                    this.frmDZ.PerformAgrCommand("newAsChild");
                    break;
                default:
                    change = false;
                    break;
                #endregion Menu KS
            }

            // The parent's commands can add or remove rows in cfgStrukt, so the tree is rebuilt
            // and the panel refilled from the resulting current row. Unknown commands leave both
            // as they are.
            if (change == true)
            {
                this.vytvorStrom();
                this.fillCalculationData();
            }
        }

        /// <summary>
        /// Keeps the grid's current row in step with the tree before the tree moves.
        /// </summary>
        private void cfgStruktTree_BeforeRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // Tree row 1 is the root and has no grid row, so it cannot be selected.
            if (e.NewRange.r1 == 1)
                e.Cancel = true;
            else
            {
                // Tree row r maps to grid row r - 1. For example, tree row 4 selects grid row 3,
                // and the panel is refilled for that row.
                this.cfgStrukt.Row = e.NewRange.r1 - 1;
                this.fillCalculationData();
            }
        }

        private void cfgStruktTree_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // The event can fire before Init has supplied a grid.
            if (this.cfgStrukt == null)
                return;
            try
            {
                if (this.cfgStrukt.Row > 0 && this.cfgStrukt.Row < this.cfgStrukt.Rows.Count && cfgStrukt[cfgStrukt.Row, "typ_ciselniku"] is byte && (byte)cfgStrukt[cfgStrukt.Row, "typ_ciselniku"] == 1)
                    this.c1NovaPoduroven.Enabled = true;
                else
                    this.c1NovaPoduroven.Enabled = false;
            }
            finally
            {
                this.c1NovaPoduroven.Enabled = false;
            }
        }

        private void cfgStruktTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // A right click first moves the current row to the row under the mouse, so the
                // context menu commands act on the row that was clicked.
                this.cfgStruktTree.Row = this.cfgStruktTree.MouseRow;
            }
        }

        private void buttonPKV_Click(object sender, System.EventArgs e)
        {

        }

        private void buttonZnacka_Click(object sender, System.EventArgs e)
        {

        }

        private void buttonMJ_Click(object sender, System.EventArgs e)
        {

        }

        private void buttonFaktor_Click(object sender, System.EventArgs e)
        {

        }

        private void buttonNorma_Click(object sender, System.EventArgs e)
        {

        }

        private void buttonDodavatel_Click(object sender, System.EventArgs e)
        {

        }

        private void comboDZ_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignores events raised while the panel is being filled, or when there is no data row.
            // A user change is written into the dz cell before the parent is told.
            if (!changingRow && cfgStrukt.Rows.Count > 1)
            {
                this.cfgStrukt[this.cfgStrukt.Row, "dz"] = (int)this.comboDZ.SelectedValue;

                FormDZ f = this.ParentForm as FormDZ;

                // When the parent form uses insertion saving, the chosen value is also stored in
                // the configuration under "dz_agregace_rozpad_dz".
                if (f.useInsertionSaving && this.cfgStrukt[this.cfgStrukt.Row, "dz"] != null)
                    Tools.Konfigurace.ZapisKonfiguraci("dz_agregace_rozpad_dz", this.cfgStrukt[this.cfgStrukt.Row, "dz"], false);

                frmDZ.PerformAgrCommand("change");
            }
        }

        private void comboTyp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!changingRow && this.cfgStrukt.Rows.Count > 1)
            {
                // The combo values are bytes, so the cell keeps the same byte type that
                // fillCalculationData casts back when reading.
                this.cfgStrukt[this.cfgStrukt.Row, "typ_vykon"] = (byte)this.comboTyp.SelectedValue;
                frmDZ.PerformAgrCommand("change");
            }
        }

        private void comboTypDodavatel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!changingRow && this.cfgStrukt.Rows.Count > 1)
            {
                // Same write-back as comboTyp, for the supplier type. setEditColors reads this
                // byte to decide the supplier field's colour.
                this.cfgStrukt[this.cfgStrukt.Row, "typ_dodavatel"] = (byte)this.comboTypDodavatel.SelectedValue;
                frmDZ.PerformAgrCommand("change");
            }
        }

        private void tbZnacka_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Commits a typed faktor. The handler unhooks itself while it runs, because rewriting the
        /// text and calling the parent can validate the box again. It is also reached from Enter
        /// with a null EventArgs.
        /// </summary>
        private void uAuLoPFaktorlikeTextBox_Validated(object sender, System.EventArgs e)
        {
            uAuLoPFaktor.likeTextBox.Validated -= new System.EventHandler(this.uAuLoPFaktorlikeTextBox_Validated);
            try
            {
                Boolean stejneHodnoty = true;
                if (!this.uAuLoPFaktor.likeTextBox.Text.Equals(string.Empty))
                {
                    try
                    {
                        // Parsed with the current culture. Text that does not parse is swallowed
                        // by the empty catch, which leaves stejneHodnoty true.
                        decimal zadanaHodnota = Convert.ToDecimal(this.uAuLoPFaktor.likeTextBox.Text);
                        // The cell is written only if it was DBNull or held a different decimal.
                        // For example, a cell of 2.5 with input "3" stores 3 and shows "3.000000".
                        if (this.cfgStrukt[this.cfgStrukt.Row, "faktor"] == DBNull.Value || (this.cfgStrukt[this.cfgStrukt.Row, "faktor"] is decimal && (decimal)this.cfgStrukt[this.cfgStrukt.Row, "faktor"] != zadanaHodnota))
                        {
                            this.cfgStrukt[this.cfgStrukt.Row, "faktor"] = zadanaHodnota;
                            this.uAuLoPFaktor.likeTextBox.Text = String.Format("{0:F6}", zadanaHodnota);
                            stejneHodnoty = false;
                        }
                    }
                    catch { }
                }
                // When nothing was written (same value, empty text or text that did not parse),
                // the field is reloaded from the cell, which reverts the typed text. Otherwise the
                // parent is told of the change.
                if (stejneHodnoty)
                    this.fillCalculationData("faktor");
                else
                    this.frmDZ.PerformAgrCommand("change");
            }
            finally
            {
                uAuLoPFaktor.likeTextBox.Validated += new System.EventHandler(this.uAuLoPFaktorlikeTextBox_Validated);
            }        	
        }

        private void uAuLoPFaktorlikeTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter (character 13) commits at once, without waiting for focus to leave the box.
            if (e.KeyChar == 13)
                this.uAuLoPFaktorlikeTextBox_Validated(sender, null);
        }

        private void uAuLoPFaktorlikeTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.changingRow && this.cfgStrukt.Rows.Count > 1)
            {
                this.frmDZ.PerformAgrCommand("change");
            }        	
        }

        /// <summary>
        /// Same commit rules as for faktor, applied to the norma cell. For example, norma 0.25
        /// typed as "0,25" under a comma-decimal culture equals the cell, so the field is just
        /// reformatted to six decimals.
        /// </summary>
        private void uAuLoPNormaLikeTextBox_Validated(object sender, System.EventArgs e)
        {
            uAuLoPNorma.likeTextBox.Validated -= new System.EventHandler(this.uAuLoPNormaLikeTextBox_Validated);
            try
            {
                Boolean stejneHodnoty = true;
                if (!this.uAuLoPNorma.likeTextBox.Text.Equals(string.Empty))
                {
                    try
                    {
                        // Culture-dependent parse. Failures fall through to the reload below.
                        decimal zadanaHodnota = Convert.ToDecimal(this.uAuLoPNorma.likeTextBox.Text);
                        if (this.cfgStrukt[this.cfgStrukt.Row, "norma"] == DBNull.Value || (this.cfgStrukt[this.cfgStrukt.Row, "norma"] is decimal && (decimal)this.cfgStrukt[this.cfgStrukt.Row, "norma"] != zadanaHodnota))
                        {
                            this.cfgStrukt[this.cfgStrukt.Row, "norma"] = zadanaHodnota;
                            this.uAuLoPNorma.likeTextBox.Text = String.Format("{0:F6}", zadanaHodnota);
                            stejneHodnoty = false;
                        }
                    }
                    catch { }
                }
                if (stejneHodnoty)
                    this.fillCalculationData("norma");
                else
                    this.frmDZ.PerformAgrCommand("change");
            }
            finally
            {
                uAuLoPNorma.likeTextBox.Validated += new System.EventHandler(this.uAuLoPNormaLikeTextBox_Validated);
            } 
        }

        private void tbNorma_Validated(object sender, System.EventArgs e)
        {
        }

        private void uAuLoPNormaLikeTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                this.uAuLoPNormaLikeTextBox_Validated(sender, null);
        }

        private void tbNorma_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                this.tbNorma_Validated(sender, null);
        }

        /// <summary>
        /// Commits a typed unit price (jc). The comparison and revert rules are the same as for
        /// faktor, but the value is shown with two decimals.
        /// </summary>
        private void tbJC_Validated(object sender, System.EventArgs e)
        {
            tbJC.Validated -= new System.EventHandler(this.tbJC_Validated);
            try
            {
                Boolean stejneHodnoty = true;
                // tbJC.Value is compared with an empty string; an empty box skips parsing and
                // reloads the stored price.
                if (!this.tbJC.Value.Equals(string.Empty))
                {
                    try
                    {
                        decimal zadanaHodnota = Convert.ToDecimal(this.tbJC.Value);
                        if (this.cfgStrukt[this.cfgStrukt.Row, "jc"] == DBNull.Value || (this.cfgStrukt[this.cfgStrukt.Row, "jc"] is decimal && (decimal)this.cfgStrukt[this.cfgStrukt.Row, "jc"] != zadanaHodnota))
                        {
                            this.cfgStrukt[this.cfgStrukt.Row, "jc"] = zadanaHodnota;
                            this.tbJC.Value = String.Format("{0:F2}", zadanaHodnota);
                            stejneHodnoty = false;
                        }
                    }
                    catch { }
                }
                if (stejneHodnoty)
                    this.fillCalculationData("jc");
                else
                {
                    // After a changed price the parent receives "sumKV" and then "change". Every
                    // field is refilled, not just jc, so any cell those commands changed is shown.
                    this.frmDZ.PerformAgrCommand("sumKV");
                    this.frmDZ.PerformAgrCommand("change");
                    this.fillCalculationData();
                }
            }
            finally
            {
                tbJC.Validated += new System.EventHandler(this.tbJC_Validated);
            } 
        }

        private void tbJC_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter (character 13) commits the price without leaving the box.
            if (e.KeyChar == 13)
                this.tbJC_Validated(sender, null);
        }

        private void ucAutoLookSR_Dodavatel_OnThreeDotButtonClick(object sender)
        {
            // Acts only when there is a current data row (Row > 0 excludes the header).
            if (this.cfgStrukt.Rows.Count > 0 && this.cfgStrukt.Row > 0)
            {
                // Passes a screen position just below the PKV text box, encoded into the command
                // as "changePKV;x;y". For example, a point (10, 40) on a panel whose origin is at
                // (200, 300) on screen gives "changePKV;210;340".
                Point p = this.panelEdits.PointToScreen(new Point(this.uAuLoPPKV.likeTextBox.Left, this.uAuLoPPKV.likeTextBox.Bottom));
                frmDZ.PerformAgrCommand("changePKV;" + p.X.ToString() + ";" + p.Y.ToString());
            }
        }

        private void uAuLoPZnacka_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter asks the parent to load an item. Only a true result is followed by "change".
            if (e.KeyChar == 13 && frmDZ.PerformAgrCommand("loadItem"))
                frmDZ.PerformAgrCommand("change");
        }

        private void uAuLoPZnacka_OnThreeDotButtonClick(object sender)
        {
             if (this.cfgStrukt.Rows.Count > 0 && this.cfgStrukt.Row > 0)
            {
                // Loading an item can change several cells of the row, so the whole panel is
                // refilled after the change.
                if (this.frmDZ.PerformAgrCommand("loadItem"))
                {
                     this.frmDZ.PerformAgrCommand("change");
                     this.fillCalculationData();
                }
            }
        }

        private void uAuLoPMJ_OnThreeDotButtonClick(object sender)
        {
            if (this.cfgStrukt.Rows.Count > 0 && this.cfgStrukt.Row > 0)
            {
                // The unit dialog opens on the row's current unit when the cell holds an int. On
                // OK, its selected code replaces the cell.
                frmCisMJ frm = new frmCisMJ();
                if (this.cfgStrukt[this.cfgStrukt.Row, "mj"] is int)
                    frm.pgsCisMJ1.KodVety = (int)this.cfgStrukt[this.cfgStrukt.Row, "mj"];

                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    this.cfgStrukt[this.cfgStrukt.Row, "mj"] = frm.pgsCisMJ1.KodVety;
                    this.frmDZ.PerformAgrCommand("change");
                    this.fillCalculationData("mj");
                }
            }
        }

        private void uAuLoPFaktor_OnThreeDotButtonClick(object sender)
        {
            if (this.cfgStrukt.Rows.Count > 0 && this.cfgStrukt.Row > 0)
            {
                // Opens the measurement editor on the row's vymera-faktor XML. If loading the XML
                // fails, its message is shown and the dialog opens anyway.
                fVykazVymer frm = new fVykazVymer();
                if (this.cfgStrukt[this.cfgStrukt.Row, "vymera-faktor"] != null)
                {
                    try
                    {
                        frm.vykazVymer1.Xml = this.cfgStrukt[this.cfgStrukt.Row, "vymera-faktor"].ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }

                frm.Width = 760;
                frm.ShowInTaskbar = false;
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    // On OK, both the XML and its last computed result are stored, so the faktor
                    // cell always comes from the saved record.
                    this.cfgStrukt[this.cfgStrukt.Row, "vymera-faktor"] = frm.vykazVymer1.Xml;
                    this.cfgStrukt[this.cfgStrukt.Row, "faktor"] = frm.vykazVymer1.PosledniVysledek;
                    this.frmDZ.PerformAgrCommand("change");
                    this.fillCalculationData("faktor");
                }
            }
        }

        private void uAuLoPFaktor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        private void uAuLoPNorma_OnThreeDotButtonClick(object sender)
        {
  			if (this.cfgStrukt.Rows.Count > 0 && this.cfgStrukt.Row > 0)
            {
                // Same dialog flow as for faktor, but on the vymera and norma cells. Load failures
                // are ignored without a message.
                fVykazVymer frm = new fVykazVymer();
                if (this.cfgStrukt[this.cfgStrukt.Row, "vymera"] != null)
                {
                    try
                    {
                        frm.vykazVymer1.Xml = this.cfgStrukt[this.cfgStrukt.Row, "vymera"].ToString();
                    }
                    catch { }
                }

                frm.Width = 760;
                frm.ShowInTaskbar = false;
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    this.cfgStrukt[this.cfgStrukt.Row, "vymera"] = frm.vykazVymer1.Xml;
                    this.cfgStrukt[this.cfgStrukt.Row, "norma"] = frm.vykazVymer1.PosledniVysledek;
                    this.frmDZ.PerformAgrCommand("change");
                    this.fillCalculationData("norma");
                }
            }
        }

        /// <summary>
        /// Picks the supplier dialog by typ_dodavatel: 1 opens the units list, 2 opens the partners
        /// list, and other values do nothing. The row must already have a type.
        /// </summary>
        private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
        {
            if (this.cfgStrukt.Rows.Count > 0 && this.cfgStrukt.Row > 0 && this.cfgStrukt[this.cfgStrukt.Row, "typ_dodavatel"] != null && this.cfgStrukt[this.cfgStrukt.Row, "typ_dodavatel"] != DBNull.Value)
            {
                byte type = (byte)this.cfgStrukt[this.cfgStrukt.Row, "typ_dodavatel"];
                switch (type)
                {
                    case 1:
                        {
                            frmCisUtvary frm = new frmCisUtvary();
                            try
                            {
                                if (this.cfgStrukt[this.cfgStrukt.Row, "dodavatel"] != null)
                                    frm.pgsCisUtvary1.KodVety = 0 - (int)this.cfgStrukt[this.cfgStrukt.Row, "dodavatel"];
                            }
                            catch { }
                            frm.ShowDialog();
                            if (frm.DialogResult == DialogResult.OK)
                            {
                                // The chosen unit code is saved negated. For example, picking unit
                                // 42 stores -42.
                                this.cfgStrukt[this.cfgStrukt.Row, "dodavatel"] = 0 - frm.pgsCisUtvary1.KodVety;
                                this.frmDZ.PerformAgrCommand("change");
                                this.fillCalculationData("dodavatel");
                            }
                            break;
                        }
                    case 2:
                        {
                            frmCisPartneri frm = new frmCisPartneri();
                            try
                            {
                                if (this.cfgStrukt[this.cfgStrukt.Row, "dodavatel"] != null)
                                    frm.pgsCisPartneri1.KodVety = (int)this.cfgStrukt[this.cfgStrukt.Row, "dodavatel"];
                            }
                            catch { }
                            frm.ShowDialog();
                            if (frm.DialogResult == DialogResult.OK)
                            {
                                // Partner codes are stored unchanged, as positive values.
                                this.cfgStrukt[this.cfgStrukt.Row, "dodavatel"] = frm.pgsCisPartneri1.KodVety;
                                this.frmDZ.PerformAgrCommand("change");
                                this.fillCalculationData("dodavatel");
                            }
                            break;
                        }
                }
            }
        }

        ///<summary>
        /// Metoda nastaví editační políčka na read only či je povolí podle nastavení parametru IsReadOnly
        ///</summary>
        public void NastavReadOnly()
        {
            // Disables the new-item menu, delete and the edit panel together when IsReadOnly is
            // true. Call it again after changing IsReadOnly.
            this.c1CommandMenu1.Enabled = !this.IsReadOnly;
            this.c1Odstran.Enabled = !this.IsReadOnly;
            this.panelEdits.Enabled = !this.IsReadOnly;
        }
    }
}
