/*
 * Runs a modal wizard that imports a budget export into a new or existing job; the export is a set
 * of Visual FoxPro tables that share one file-name prefix. Choosing the file copies the export
 * into a fresh temp folder, renames its .dn? tables to .dbf and checks their format; every later
 * query goes through the VFP OLE DB provider against that folder. Next on the first page builds
 * the object and addendum tree. Next on the second page writes the chosen rows into _TEMP and
 * _TEMPd tables, configures the import and looks for conflicting addendum items, which an optional
 * page resolves by rewriting the "v" table. Finish settles the calculation formula, runs the
 * import on a background thread while a progress window polls it, and then shows the import log.
 * The nested ImportVzorceZakazky turns the export's formula tables into a formula dataset with
 * temporary negative keys, which is shown for editing and saved in one transaction on demand.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using Crownwood.Magic.Controls;
using C1.Win.C1FlexGrid;
using C1.Win.C1Command;

using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.ImportExport;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulAspe.HromadneAkce
{
    /// <summary>
    /// Summary description for frmImportRozp3.
    /// </summary>
    public class frmImportRozp3 : Tools.AspeBaseForm
    {
        /// <summary>
        /// Pages are added in the order wizardPage1, wizardPage2, wizardPage4, wizardPage21,
        /// wizardPage3, so the raw indexes are 0 to 4 while wizardPage4 is present and 0 to 3 after
        /// it is removed.
        /// </summary>
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelImpStavba;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private Crownwood.Magic.Controls.WizardPage wizardPage21;
        private ucZameny ucZameny1;

        private Panel panel1;
        private ucVolbyImportuv7 ucVolbyImportuv71;
        private RichTextBox richTextBox1;
        /// <summary>
        /// Tree of budgets (level 1) and their addenda (level 2) on the object selection page; each
        /// row's UserData is the DataRow behind it in dvVyberObjektuDodatku.
        /// </summary>
        private C1FlexGrid _flex;
        private OpenFileDialog openFileDialogImp7;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Used by both owner-draw handlers to draw a line along the top edge of level-0 node rows.
        /// </summary>
        private Pen _bdrPen = new Pen(Color.Brown);

        private Crownwood.Magic.Controls.WizardPage wizardPage4;
        /// <summary>
        /// Tree of objects, budgets and conflicting items on the conflict page; it is rebuilt from
        /// dsPR by NaplnFlexKonfliktnichPR every time the selection page is left.
        /// </summary>
        private C1FlexGrid _flexDod;
        /// <summary>
        /// Index of the job combo captured in ShowDialog and put back after a file is loaded; -1
        /// means no job was selected.
        /// </summary>
        int vybranaVar = -1;
        /// <summary>
        /// Cleared by SelectOleDbSrvRows when a connection cannot be opened, and read by
        /// PoVyberuSouboruDNR after its first query to abandon the wizard.
        /// </summary>
        bool ovladacOleDB = false;
        /// <summary>
        /// Holds the node icons for _flexDod; NaplnImageList replaces this instance with a newly
        /// built list.
        /// </summary>
        ImageList imageList2;
        public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSoubor;

        public frmImportRozp3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used when the target variant is already known. Outside the designer it hooks the
        /// base-only option to rdbChecked_Change and starts without the conflict page.
        /// </summary>
        public frmImportRozp3(IVarianta _iVar, object _nejnizsiHier)
        {
            InitializeComponent();
            this._iVar = _iVar;
            this._nejnizsiHier = _nejnizsiHier;
            ucZameny1.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // GetService returns a designer host only when the form is open in the designer, so
            // the page removal and event wiring run only at run time.
            if (this.GetService(typeof(IDesignerHost)) == null)
            {
                ucVolbyImportuv71.radioButtonZaklRozp.CheckedChanged +=
                    new EventHandler(this.rdbChecked_Change);
                // The conflict page is put back by rdbChecked_Change, or by Next on the selection
                // page when KonfliktniPR finds conflicts.
                wizardControl1.WizardPages.Remove(wizardPage4);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Result of KonfliktniPR, holding the tables "Dodatky" and "Polozky", or null when nothing
        /// conflicts; it feeds both _flexDod and the conflict resolution in NextClick.
        /// </summary>
        DataSet dsPR = null;
        /// <summary>
        /// Import configuration, created anew each time the selection page is left and completed in
        /// FinishClick.
        /// </summary>
        KonfImportu2 kf_iv7 = null;
        /// <summary>
        /// Target variant. It comes from the constructor, or NextClick opens it from the job combo
        /// when the data is added to an existing job.
        /// </summary>
        IVarianta _iVar = null;
        object _nejnizsiHier = null;

        #region "Volba importu"
        bool bezVolbyStruktura = false;
        /// <summary>
        /// When non-empty, the file is loaded as soon as the form becomes visible, without the file
        /// dialog.
        /// </summary>
        string predvolena_cesta = "";
        /// <summary>
        /// Full path of the chosen export file; _orig_cesta is its folder and _prefix its name
        /// without extension, which begins the name of every export table, for example "ABC" for
        /// "ABCv.dbf".
        /// </summary>
        string _dnr_file;
        string _orig_cesta;
        /// <summary>
        /// Working folder whose path ends in a backslash; it is deleted together with _temp_file
        /// once the import finishes.
        /// </summary>
        string _temp_folder;
        string _temp_file;
        /// <summary>
        /// Job mark read from the "z" table by PojmenovaniZakazky; an empty value blocks the first
        /// Next and is passed to imp.Start.
        /// </summary>
        string _stavba;
        string _prefix;
        /// <summary>
        /// Import engine, created in ShowDialog and set to null after its log has been shown.
        /// </summary>
        ImportR7 imp;
        /// <summary>
        /// Set only at the end of ProvedImport; DoSomeWork polls it to end its progress loop.
        /// </summary>
        bool hotovo;
        /// <summary>
        /// Value reported by the import thread when it finishes, exposed through VytvorenaVarianta.
        /// </summary>
        object _vytvorenaVarianta;
        /// <summary>
        /// Result of AkceClick. SelectionChanged reads it to choose between showing the log and
        /// going back to the selection page.
        /// </summary>
        bool _vysledek_akce;
        /// <summary>
        /// Formula builder, created only for price variant imports when the selection page is left;
        /// FinishClick and btnEdit_Click use it to save the formula.
        /// </summary>
        ImportVzorceZakazky ivz;
        /// <summary>
        /// View over every budget and addendum row shown in _flex. NextClick changes its RowFilter
        /// twice, so its filter is left set to addenda after the selection page.
        /// </summary>
        DataView dvVyberObjektuDodatku;
        /// <summary>
        /// Set by ts_OnOperaceHotova; NaplnRichTextbox waits on it before retrying the log.
        /// </summary>
        bool konecOP;

        /// <summary>
        /// imp is created only here, and the options control is initialised with its helper, so
        /// members that use imp, such as ProvedImport and KontrolaStrukturyFirmy, expect the form
        /// to be shown through this overload.
        /// </summary>
        public DialogResult ShowDialog(TYP_UZLU volanoOdkud, object kodZakazky, object kodUtvaru,
            string predvolena_cesta)
        {
            imp = new ImportR7();
            ucVolbyImportuv71.Init(volanoOdkud, kodZakazky, kodUtvaru, imp.impR7Common.impHelper);
            ucVolbyImportuv71.rbZakZalozit.CheckedChanged +=
                new System.EventHandler(this.rbZakZalozit_CheckedChanged);
            this.predvolena_cesta = predvolena_cesta;
            vybranaVar = ucVolbyImportuv71.cmbVyberZak.SelectedIndex;

            return base.ShowDialog();
        }
        private void frmImportRozp3_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && predvolena_cesta.Length > 0)
            {
                // Writing the path into the lookup box and calling PoVyberuSouboruDNR repeats what
                // a confirmed file dialog does.
                ucAutoLookSoubor.likeTextBox.Text = predvolena_cesta;
                PoVyberuSouboruDNR();
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportRozp3));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucVolbyImportuv71 = new AspeClient.modulAspe.HromadneAkce.ucVolbyImportuv7();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this._flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button2 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.labelImpStavba = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this._flexDod = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage21 = new Crownwood.Magic.Controls.WizardPage();
            this.ucZameny1 = new AspeClient.modulAspe.HromadneAkce.ucZameny();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialogImp7 = new System.Windows.Forms.OpenFileDialog();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flex)).BeginInit();
            this.wizardPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flexDod)).BeginInit();
            this.wizardPage21.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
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
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.wizardControl1.ShowCloseButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.ShowFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage4,
            this.wizardPage21,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.CloseClick += new System.EventHandler(this.wizardControl1_CloseClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.ucAutoLookSoubor);
            this.wizardPage1.Controls.Add(this.panel1);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookSoubor.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.ucAutoLookSoubor.ReadOnly = false;
            this.ucAutoLookSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookSoubor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Soubor;
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSR_Dodavatel_OnThreeDotButtonClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ucVolbyImportuv71);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // ucVolbyImportuv71
            // 
            resources.ApplyResources(this.ucVolbyImportuv71, "ucVolbyImportuv71");
            this.ucVolbyImportuv71.Name = "ucVolbyImportuv71";
            this.helpProvider.SetShowHelp(this.ucVolbyImportuv71, ((bool)(resources.GetObject("ucVolbyImportuv71.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucVolbyImportuv71, resources.GetString("ucVolbyImportuv71.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this._flex);
            this.wizardPage2.Controls.Add(this.button2);
            this.wizardPage2.Controls.Add(this.label5);
            this.wizardPage2.Controls.Add(this.labelImpStavba);
            this.wizardPage2.Controls.Add(this.button3);
            this.wizardPage2.Controls.Add(this.button4);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // _flex
            // 
            this._flex.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this._flex, "_flex");
            this._flex.BackColor = System.Drawing.SystemColors.Window;
            this._flex.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this._flex.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this._flex.Name = "_flex";
            this._flex.Rows.Count = 1;
            this._flex.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this._flex.ShowCursor = true;
            this._flex.ShowErrors = true;
            this.helpProvider.SetShowHelp(this._flex, ((bool)(resources.GetObject("_flex.ShowHelp"))));
            this._flex.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("_flex.Styles"));
            this.toolTip.SetToolTipTitle(this._flex, resources.GetString("_flex.ToolTipTitle"));
            this._flex.Tree.Column = 0;
            this._flex.Tree.Indent = 15;
            this._flex.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Lines;
            this._flex.AfterEdit += new RowColEventHandler(this._flex_AfterEdit);
            this._flex.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this._flex_OwnerDrawCell);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.button2.Tag = "1";
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // labelImpStavba
            // 
            resources.ApplyResources(this.labelImpStavba, "labelImpStavba");
            this.labelImpStavba.Name = "labelImpStavba";
            this.helpProvider.SetShowHelp(this.labelImpStavba, ((bool)(resources.GetObject("labelImpStavba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelImpStavba, resources.GetString("labelImpStavba.ToolTipTitle"));
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.button3.Tag = "0";
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.Click += new System.EventHandler(this.button2_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.button4.Tag = "-1";
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button2_Click);
            // 
            // wizardPage4
            // 
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            this.wizardPage4.Controls.Add(this._flexDod);
            this.wizardPage4.FullPage = false;
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage4, ((bool)(resources.GetObject("wizardPage4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
            // 
            // _flexDod
            // 
            this._flexDod.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this._flexDod, "_flexDod");
            this._flexDod.BackColor = System.Drawing.SystemColors.Window;
            this._flexDod.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this._flexDod.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Inset;
            this._flexDod.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this._flexDod.Name = "_flexDod";
            this._flexDod.Rows.Count = 1;
            this._flexDod.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this._flexDod.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this._flexDod.ShowErrors = true;
            this.helpProvider.SetShowHelp(this._flexDod, ((bool)(resources.GetObject("_flexDod.ShowHelp"))));
            this._flexDod.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("_flexDod.Styles"));
            this.toolTip.SetToolTipTitle(this._flexDod, resources.GetString("_flexDod.ToolTipTitle"));
            this._flexDod.Tree.Column = 0;
            this._flexDod.Tree.Indent = 15;
            this._flexDod.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Lines;
            this._flexDod.BeforeEdit += new RowColEventHandler(this._flexDod_BeforeEdit);
            this._flexDod.AfterEdit += new RowColEventHandler(this._flexDod_AfterEdit);
            this._flexDod.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this._flexDod_OwnerDrawCell);
            // 
            // wizardPage21
            // 
            resources.ApplyResources(this.wizardPage21, "wizardPage21");
            this.wizardPage21.Controls.Add(this.ucZameny1);
            this.wizardPage21.FullPage = false;
            this.wizardPage21.Name = "wizardPage21";
            this.wizardPage21.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage21, ((bool)(resources.GetObject("wizardPage21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage21, resources.GetString("wizardPage21.ToolTipTitle"));
            // 
            // ucZameny1
            // 
            resources.ApplyResources(this.ucZameny1, "ucZameny1");
            this.ucZameny1.Name = "ucZameny1";
            this.helpProvider.SetShowHelp(this.ucZameny1, ((bool)(resources.GetObject("ucZameny1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucZameny1, resources.GetString("ucZameny1.ToolTipTitle"));
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.richTextBox1);
            this.wizardPage3.Controls.Add(this.label3);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.ImageList = this.imageList1;
            this.c1CommandHolder1.Owner = this;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            // 
            // openFileDialogImp7
            // 
            this.openFileDialogImp7.DefaultExt = "dnr";
            resources.ApplyResources(this.openFileDialogImp7, "openFileDialogImp7");
            this.openFileDialogImp7.FilterIndex = 2;
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList2, "imageList2");
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmImportRozp3
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportRozp3";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.VisibleChanged += new System.EventHandler(this.frmImportRozp3_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flex)).EndInit();
            this.wizardPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flexDod)).EndInit();
            this.wizardPage21.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Null until the import thread reports a non-null status through ts_OnOperaceHotova.
		/// </summary>
		public object VytvorenaVarianta
		{ get { return _vytvorenaVarianta; } }

		/// <summary>
		/// Shows a localized yes, no or cancel question and returns the button the user pressed.
		/// </summary>
		private DialogResult FixCenyUpozorneni()
		{
			return System.Windows.Forms.MessageBox.Show(StringResource.GetString("STR_ZkresleniOdbytoveCeny"), StringResource.GetString("STR_Upozorneni"),
				System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
		}

		/// <summary>
		/// Sets the buttons for the logical page. Example: without wizardPage4, raw index 2 is the
		/// formula page; it becomes 3, so Next is disabled and Finish is shown.
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
		{
			int idx = wizardControl1.SelectedIndex;
			// When wizardPage4 has been removed, later pages shift down by one; the index is
			// bumped so that 1..4 always mean the same logical page whether or not the
			// addendum-conflict page is present.
			if (idx > 0 && !wizardControl1.Contains(wizardPage4))
				idx++;
			// First page: there is nothing to go back to, and Finish stays hidden until the
			// formula page.
			if (idx == 0)
			{
                wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
                wizardControl1.EnableNextButton = WizardControl.Status.Yes;
                wizardControl1.EnableBackButton = WizardControl.Status.No;
                wizardControl1.EnableFinishButton = WizardControl.Status.No;
                wizardControl1.ShowFinishButton = WizardControl.Status.No;
            }
            // Selection page and conflict page: every move is allowed except Finish.
            if (idx == 1 || idx == 2)
            {
                wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
                wizardControl1.EnableNextButton = WizardControl.Status.Yes;
                wizardControl1.EnableBackButton = WizardControl.Status.Yes;
                wizardControl1.EnableFinishButton = WizardControl.Status.No;
                wizardControl1.ShowFinishButton = WizardControl.Status.No;
            }
            // Formula and replacement page: Finish replaces Next.
            if (idx == 3)
            {
                wizardControl1.EnableBackButton = WizardControl.Status.Yes;
                wizardControl1.EnableNextButton = WizardControl.Status.No;
                wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
                wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
                wizardControl1.ShowFinishButton = WizardControl.Status.Yes;
            }
            if (idx == 4)
            {
                // Only Finish stays enabled, because the import has already run and cannot be
                // undone from the wizard.
                if (_vysledek_akce)
                {
                    wizardControl1.EnableNextButton = WizardControl.Status.No;
                    wizardControl1.EnableBackButton = WizardControl.Status.No;
                    wizardControl1.EnableCancelButton = WizardControl.Status.No;
                    wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
                    NaplnRichTextbox();
                }
                else
                {
                    // Finish landed on the log page but the import reported failure, so the wizard
                    // is sent back to the object selection page.
                    wizardControl1.SelectedIndex = 1;
                }
            }
		}

		/// <summary>
		/// Writes the rows left visible by the view's RowFilter into a new free table
		/// &lt;prefix&gt;_TEMP.dbf in the temp folder, one row per budget, with object and budget
		/// numbers in 15-character fields.
		/// </summary>
		private void VytvorTabulkuZvolenejchObjektu(DataView dv1)
		{

		  string sConnection = string.Format("Provider=VFPOLEDB.1; Data Source={0};", _temp_folder);
		  string adr_temp = _temp_folder + "\\";
		  string sTempFX7 = _prefix + "_TEMP.dbf";
		  // Removing the old table first lets CREATE TABLE run again each time Next is pressed;
		  // File.Delete does nothing when the file does not exist.
		  System.IO.File.Delete(string.Format("{1}{0}", sTempFX7, adr_temp));

		  OleDbConnection oConn = new OleDbConnection(sConnection); 

		 // Open is outside the try block, so a connection failure propagates to the caller instead
		 // of only being traced.
		 oConn.Open();
		  try
		  {
		    // FREE makes a standalone table outside any database container, so it can later be
		    // queried by name alone through the folder connection.
		    string sSQLC = string.Format("CREATE TABLE '{1}{0}' FREE (CObjektu c(15), cis_rozp c(15))", sTempFX7, adr_temp);
      
		    OleDbCommand ocomand = new OleDbCommand(sSQLC, oConn);
      
		    ocomand.ExecuteNonQuery();
		    foreach (DataRowView drv in dv1)
		    {
		      DataRow dr = drv.Row;
		      // The provider binds "?" placeholders by position, so parameters must be added in
		      // the column order of the INSERT; they are cleared for every row because the command
		      // object is reused.
		      sSQLC = string.Format("INSERT INTO '{0}' (CObjektu, cis_rozp) VALUES(?, ?)", sTempFX7);
		      ocomand.CommandText = sSQLC;
		      ocomand.Parameters.Clear();
		      ocomand.Parameters.AddWithValue("CObjektu", dr["CObjektu"].ToString());
		      ocomand.Parameters.AddWithValue("cis_rozp", dr["cis_rozp"].ToString());
		      ocomand.ExecuteNonQuery();
		    }
		  }
		  catch (Exception _e)
		  {
		    // Failures are only traced, so the table can be missing or hold only part of the rows;
		    // KonfliktniPR and the import then read what exists.
		    Trace.WriteLine(_e.Message);
		  }finally{
		    oConn.Close();
		  }
		}
			/// <summary>
			/// Same as the _TEMP table but for addendum rows, with an extra 10-character addendum
			/// number, written to &lt;prefix&gt;_TEMPd.dbf.
			/// </summary>
			private void VytvorTabulkuZvolenejchDodatku(DataView dv1)
		{

		  string sConnection = string.Format("Provider=VFPOLEDB.1; Data Source={0};", _temp_folder);
		  string adr_temp = _temp_folder + "\\";
		  string sTempFX7 = _prefix + "_TEMPd.dbf";
		  System.IO.File.Delete(string.Format("{1}{0}", sTempFX7, adr_temp));

		  OleDbConnection oConn = new OleDbConnection(sConnection); 

		  oConn.Open();
		  try
		  {
		    string sSQLC = string.Format("CREATE TABLE '{1}{0}' FREE (CObjektu c(15), cis_rozp c(15), c_dodatku c(10))", sTempFX7, adr_temp);
      
		    OleDbCommand ocomand = new OleDbCommand(sSQLC, oConn);
      
		    ocomand.ExecuteNonQuery();
		    foreach (DataRowView drv in dv1)
		    {
		      DataRow dr = drv.Row;

		      sSQLC = string.Format("INSERT INTO '{0}' (CObjektu, cis_rozp, c_dodatku) VALUES(?, ?, ?)", 
		        sTempFX7);
		      ocomand.CommandText = sSQLC;
		      ocomand.Parameters.Clear();
		      ocomand.Parameters.AddWithValue("CObjektu", dr["CObjektu"].ToString());
		      ocomand.Parameters.AddWithValue("cis_rozp", dr["cis_rozp"].ToString());
		      ocomand.Parameters.AddWithValue("c_dodatku", dr["c_dodatku"].ToString());
		      ocomand.ExecuteNonQuery();
		    }
		  }
		  catch (Exception _e)
		  {
		    Trace.WriteLine(_e.Message);
		  }finally	{
		    oConn.Close();
		  }

		}
		/// <summary>
		/// Starts ImportV7Thread on a new thread, which calls ProvedImport and then
		/// ts_OnOperaceHotova, and shows a modal progress window that DoSomeWork updates from the
		/// thread pool. It returns true whatever the import result; ProvedImport reports import
		/// errors itself.
		/// </summary>
		private bool AkceClick()
		{
			// The context is read on the UI thread and handed to ImportV7Thread, because the
			// worker thread starts with an empty call context.
			object _context = CallContext.GetData("ALDEMEX");

			ImportV7Thread ts = new ImportV7Thread(_context);
			ts.OnOperace += new ImportV7Thread.OperaceCallBack(this.ProvedImport);
			ts.OnOperaceHotova += new ImportV7Thread.OperaceHotovaCallBack(this.ts_OnOperaceHotova);
			Thread thr_server = new Thread(new ThreadStart(ts.Starter));
			// Lowest priority keeps the UI thread, which drives the progress window, responsive
			// while the import runs.
			thr_server.Priority = ThreadPriority.Lowest;
			thr_server.Start();

			ProgressWindow pw = new ProgressWindow();
			pw.InfiniteMode = false;
			pw.ControlBox = false;
			pw.CantClose = true;
			// The progress window is passed as the work item state and used by DoSomeWork as its
			// IProgressCallback.
			ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWork), pw);

			pw.ShowDialog();
			return true;
		}

		/// <summary>
		/// Shows a waiting text every 350 ms until hotovo is set or the user aborts, then ends the
		/// progress callback.
		/// </summary>
		private void DoSomeWork_Preread(object status)
		{
			IProgressCallback cb = status as IProgressCallback;
			try
			{
				cb.Begin();
				cb.SetText("");
				while (true)
				{
					if (cb.IsAborting || hotovo)
						break;
					cb.SetText(StringResource.GetString("strInportWait"));

					Thread.Sleep(350);
				}
			}
			catch (ThreadAbortException)
			{
			}
			catch (ThreadInterruptedException)
			{
			}
			finally
			{
				if (cb != null)
					cb.End();
			}
		}

		/// <summary>
		/// Checks the organisation path stored in the utvary column of the "z" table against the
		/// database. The value is split at carriage returns and the first part is skipped; each
		/// later part is "mark~name", and its position is its level. Returns true only when every
		/// level matches and the number of parts minus one equals the deepest unit level; with
		/// DozalozitNeex, missing units are allowed from the user's own level down.
		/// </summary>
		private bool KontrolaStrukturyFirmy(bool DozalozitNeex)
		{
			int cnt = -1;
			bool ret = false;

 			string query = _prefix + "z.dbf";
			string s = string.Format("SELECT utvary FROM '{0}' ", query);
			DataTable dtt = SelectOleDbSrvRows(_temp_folder, s, true);
			if (dtt != null && dtt.Rows.Count != 0 && dtt.Rows[0]["utvary"] != System.DBNull.Value)
			{
				string utvary = (string)dtt.Rows[0]["utvary"];
				// A user without a unit (code 0) is treated as belonging to the root unit, the one
				// whose k_predch is null.
				int kod_utv = SdileneObjekty.ModulASPESpravce.KodUtvaruAktualnihoUzivatele;
				int kod_utv_import = 1;
				if (kod_utv == 0)
				{
					kod_utv = (int)imp.impR7Common.impHelper.VratHodnotu("kod", "c_utvary", "k_predch is null");
					kod_utv_import = 1;
				}
				string where1 = string.Format("kod = {0}", kod_utv);

				// Every later lookup is restricted to the rows returned by this function for
				// kod_utv, so only units within that result count as existing.
				string tbq_utvary = string.Format("dbo.uf_Vrat_Utvary_Vetev({0}) T1", kod_utv); 
				// The level of the user's own unit becomes the lowest level at which missing units
				// are tolerated.
				kod_utv_import = (int)imp.impR7Common.impHelper.VratHodnotu("uroven", tbq_utvary, where1);

				string[] utvary2 = utvary.Split(new char[] { '\r' });
				foreach (string utv in utvary2)
				{

					cnt++;
					if (cnt != 0)
					{

						string[] utv2 = utv.Split(new char[] { '~' });
						// A part that is not exactly "mark~name", including an empty part after a
						// trailing carriage return, ends the walk and leaves ret as it was.
						if (utv2.Length != 2)
							break;
						string zn_utv = utv2[0].Trim();
						string nazev_utv = utv2[1].Trim();
						// The walk stops at the first level that has no unit type.
						if (imp.impR7Common.impHelper.VratHodnotu("kod", "c_typy_utvaru", "uroven = " + cnt.ToString()) == null)
							break;
                        // Doubling single quotes keeps a mark such as O'B a valid SQL string
                        // literal.
                        where1 = string.Format("uroven = {0} AND znacka = '{1}'", cnt, zn_utv.Replace("'", "''"));
						if (imp.impR7Common.impHelper.VratHodnotu("kod", tbq_utvary, where1) == null)
						{
							// Example with the user's unit at level 2: a missing unit at level 3
							// is accepted when DozalozitNeex is true, while a missing unit at
							// level 1 always fails the check.
							if ((cnt >= kod_utv_import) && (cnt != 1) && DozalozitNeex)
							{ ret = true; continue; }
							ret = false;
							break;
						}
						else
							ret = true;
					}

				}
				// Example: a value with a header and three unit parts has four parts, so it passes
				// only when the deepest unit level is 3.
				if (utvary2.Length - 1 != MaxUrovenUtvaruV8())
					ret = false;
			}
			return ret;
  		}
  	/// <summary>
  	/// The lookup result is unboxed as a byte, so the max(uroven) value must come back as exactly
  	/// that type.
  	/// </summary>
  	private int MaxUrovenUtvaruV8()
		{
			return (byte)imp.impR7Common.impHelper.VratHodnotu("max(uroven)", "c_typy_utvaru", "kod>0");
 		}
  	/// <summary>
  	/// The cursor is set on the outermost parent, normally the form, so it shows over every child
  	/// control.
  	/// </summary>
  	private void WaitingCursor(Control c,bool Waiting)
		{
			while (c.Parent != null)
				c = c.Parent;
			if (c != null)
				c.Cursor = Waiting ? Cursors.WaitCursor : Cursors.Default;
		}
		/// <summary>
		/// Warns that marked budgets will be deleted when data is added to an existing job and not
		/// only addenda are imported. The message appears if any row's prepis differs from "*".
		/// </summary>
		private void UpozorneniNaPrepisRozp()
		{
			if (ucVolbyImportuv71.rbZakPridat.Checked && !ucVolbyImportuv71.radioButtonJenDodatky.Checked)
				{
					bool aa = false;
					foreach (DataRowView drv in dvVyberObjektuDodatku)
					{
						if (!object.Equals(drv.Row["prepis"],"*"))
							aa = true;
					}
					if (aa)
						MessageBox.Show(StringResource.GetString("strOznaceneRozpoctySmazany"),
							"");
				}
		}
		/// <summary>
		/// Asks the variant for duplicate elements without removing them (argument false); when
		/// some exist, the duplicate form decides, and only OK allows the wizard to go on.
		/// </summary>
		private bool KontrolaExistujiciVariantyNaDuplicity()
		{
			if (_iVar != null)
			{
				DataTable dt_DUP = _iVar.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);
				if (dt_DUP != null && dt_DUP.Rows.Count > 0)
				{
					frmKontrolaDuplicitPrvku frm_kdp = new frmKontrolaDuplicitPrvku();
					frm_kdp.dt_DUP = dt_DUP; frm_kdp.var = _iVar;
					if (frm_kdp.ShowDialog() == DialogResult.OK)
						return true;
					return false;
				}
			}
			return true;
		}

 		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{



      // Cases use the raw SelectedIndex, not the adjusted one in SelectionChanged. Case 2 is only
      // the conflict page when wizardPage4 is present, which is why it checks Contains again.
      switch (wizardControl1.SelectedIndex)
			{
				// The first page needs a loaded file with a job mark and, when data is added to an
				// existing job, a job picked in the combo.
				case 0:
					//cesta a prefix nesmi být prázdny

					if (_orig_cesta == string.Empty || _stavba == string.Empty || (ucVolbyImportuv71.rbZakPridat.Checked && ucVolbyImportuv71.cmbVyberZak.VybranaHodnota == -1))
					{
						e.Cancel = true;
						return;
					}
					else
					{
						if (ucVolbyImportuv71.rbZakPridat.Checked)
						{
							// Replaces any variant given to the constructor with the job chosen in
							// the combo.
							_iVar = GlobalObj.modulAspeI.OtevriVariantu(ucVolbyImportuv71.cmbVyberZak.VybranaHodnota);
							if (!KontrolaExistujiciVariantyNaDuplicity())					
							{
								// Cancel is set without returning, so the selection grid is still
								// built and the later checks still run.
								e.Cancel = true;
							}
						}
						// Builds the budget and addendum tree, which also fills
						// dvVyberObjektuDodatku; false means there is nothing to import.
						if (!NaplnCheckListBoxObjektyImportu())
						{
							e.Cancel = true;
							return;
						}
						// When a new job is created and the duplicate check is on, an existing job
						// with the same mark stops the wizard on this page.
						if (ucVolbyImportuv71.rbZakZalozit.Checked && GlobalObj.modulAspeI.KontrolovatDuplicituStaveb() &&
							GlobalObj.modulAspeI.ExistujeStavbaSeZnackou(ucVolbyImportuv71.txtZnackaNoveZak.Text.Trim(), -1))
						{
							MessageBox.Show(StringResource.GetString("strKontrDuplicitStaveb"), StringResource.GetString("strALDEMEX"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
							return;
						}
						UpozorneniNaPrepisRozp();
					}
					break;
				case 1:
					WaitingCursor(this,true);
					// A new configuration each time means pressing Back and Next again discards
					// replacement choices made earlier.
					imp.impR7Common.KonfigIv7 = new KonfImportu2();
					kf_iv7 = imp.impR7Common.KonfigIv7; 
					kf_iv7.varianta = _iVar;
					if (kf_iv7.varianta != null)
					{
						// An existing variant supplies its own formula and price matrix as the
						// starting k_kv and k_sr.
						kf_iv7.k_kv = (int)kf_iv7.varianta.KalkVzorec.k_kv;
						kf_iv7.k_sr = (int)kf_iv7.varianta.KodMatriceSR;
					}
					kf_iv7.KodUtvaruNejnizsiUrovne = _nejnizsiHier;
          kf_iv7.prefixFXPfiles = _prefix;
          kf_iv7.DataSourceDirectory = _temp_folder;
					// Copies the options chosen on the first page into the configuration, which
					// Init and ucZameny1 rely on.
					ucVolbyImportuv71.NaplnKonfImportu(kf_iv7);

						// The same view is filtered twice: first rows without an addendum number
						// become the _TEMP table of selected objects, then rows with one become
						// the _TEMPd table. KonfliktniPR and the import read these tables, so both
						// must exist before they run.
						dvVyberObjektuDodatku.RowFilter = "c_dodatku is null and vyber = 1";
						VytvorTabulkuZvolenejchObjektu(dvVyberObjektuDodatku);
						dvVyberObjektuDodatku.RowFilter = "c_dodatku is not null and vyber = 1";
						VytvorTabulkuZvolenejchDodatku(dvVyberObjektuDodatku);
					// Runs only after the configuration and both temp tables are in place.
					imp.impR7Common.Init();
					ucZameny1.Init(kf_iv7, imp.impR7Common.impHelper);
					// Only price variant imports build a formula from the export for display.
					if (kf_iv7.typ_var == TypCeny_Varianta.Variantni)
					{
						DataSet ds = null;
						ivz = new ImportVzorceZakazky(imp.impR7Common);
						try
						{
							ds = ivz.SestavVzorecProZobrazeni();
						}
						catch(AspeException _ae)		
						{
							AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(_ae));
						}
            // Without a built formula the import-formula option is disabled and the user must pick
            // an existing formula.
            if (ds != null)
						ucZameny1.ucFlexSeVzorcem2.UkazDetaily(-1,ds);
            else
            {
                ucZameny1.rbVzZImportu.Enabled = false;
                ucZameny1.rbVzZvoleny.Checked = true;
            }
					}

					// With base budgets only there are no addenda, so no conflicts are looked for
					// and the page stays as left by rdbChecked_Change.
					if (!ucVolbyImportuv71.radioButtonZaklRozp.Checked)
					{
						// Conflicts are looked for again on every pass, so a changed selection can
						// add or remove the conflict page.
						dsPR = KonfliktniPR();
						// This condition is never true inside the enclosing block, which already
						// requires radioButtonZaklRozp to be unchecked.
						if ((ucVolbyImportuv71.radioButtonZaklRozp.Checked) &&
							wizardControl1.WizardPages.Contains(wizardPage4))
							wizardControl1.WizardPages.Remove(wizardPage4);
						if (dsPR == null)
						{
							if (wizardControl1.WizardPages.Contains(wizardPage4))
								wizardControl1.WizardPages.Remove(wizardPage4);
						}
						else
						{
							// Position 2 puts the conflict page between the object selection and
							// the formula pages.
							if (!wizardControl1.WizardPages.Contains(wizardPage4))
								wizardControl1.WizardPages.Insert(2, wizardPage4);
							NaplnFlexKonfliktnichPR();
						}
					}
					WaitingCursor(this,false);
					break;
				// Leaving the conflict page applies each item's choice to <prefix>v.dbf. Without
				// wizardPage4, raw index 2 is the formula page and nothing is done.
				case 2:
					WaitingCursor(this,true);
					if (wizardControl1.WizardPages.Contains(wizardPage4))
					{
						string cnty = string.Empty;
						// Row 0 is the header. Only level-3 rows have polozka set to true, so
						// object and budget rows are skipped.
						for (int i = 1; i < _flexDod.Rows.Count; i++)
						{
							if ((bool)_flexDod[i, "polozka"])
							{
								//odstrani(delete) pripadne vymezeni z konfliktnich(v temo adresari pr) tabulek (_prefix)v.dbf
								DataRow dr = (DataRow)_flexDod.Rows[i].UserData;
								ListDictionary ld = (ListDictionary) _flexDod.Rows[i].DataMap;
								string prikaz = null;
								// The cell holds the byte key into the row DataMap built by
								// VytvorListDod; the key is mapped back to its text to tell the
								// two fixed choices from a real addendum.
								string polozka = ld[_flexDod[i, "dodatek"]].ToString();
								if (polozka.Equals(StringResource.GetString("strZakladni")))
								{
									// "Base" keeps the item in the base budget but clears its
									// addendum flag.
									prikaz = string.Format("UPDATE '{0}v.dbf' SET pol_dod = .F. WHERE kod = ? ", _prefix);
									ProvedPrikazTemp(prikaz, dr["kod"].ToString());
								}
								else if (polozka.Equals(StringResource.GetString("strNezakladat")))
								{
									// "Do not create" deletes the item row from the "v" table.
									prikaz = string.Format("DELETE FROM '{0}v.dbf' WHERE kod = ? ", _prefix);
									ProvedPrikazTemp(prikaz, dr["kod"].ToString());
								}
								else
								{
									// Filtering the shared default view of "Dodatky" changes its
									// RowFilter for every other user of that view.
									DataView dv = dsPR.Tables["Dodatky"].DefaultView;
									dv.RowFilter = string.Format("cobjektu = '{0}' and cis_rozp = '{1}'",
										dr["etapa"], dr["c_rozpoctu"]);
									dv.Sort = "c_dodatku";

									// The key is also the position in the same filter and sort
									// order VytvorListDod used, so the view here must be filtered
									// and sorted identically or the wrong addendum is picked.
									string s = dv[Convert.ToInt32(_flexDod[i, "dodatek"])]["c_dodatku"].ToString().Trim();
									// The column list is read once per pass and reused for every
									// moved item.
									if (cnty.Equals(string.Empty))
									{
										cnty = ZjistiSloupecky();
									}
									//vytvoreni nove zaznamu v tabulce s nove priraezenym symulovanyn dodatkem
									string pole2 = cnty.Replace("kod", string.Format("'{0}d'", dr["kod"].ToString().Trim()));
									pole2 = pole2.Replace("k_polozka", "''");
									pole2 = pole2.Replace("rozp_dod", "2");
									pole2 = pole2.Replace("c_dodatku", string.Format("'{0}'",s));
									pole2 = pole2.Replace("pol_dod", ".T.");
									prikaz = string.Format("INSERT INTO '{0}v.dbf' ({1}) SELECT {2} FROM '{0}v.dbf' WHERE kod = ?", _prefix, cnty, pole2);
									ProvedPrikazTemp(prikaz, dr["kod"].ToString());
								}
							}
						}
					}
					WaitingCursor(this,false);
					break;
			}
		}
 		/// <summary>
 		/// Returns the column names of &lt;prefix&gt;v.dbf as a list in table order, used by the
 		/// conflict resolution to build an INSERT ... SELECT.
 		/// </summary>
 		private string ZjistiSloupecky()
		{
			string s = string.Empty;
			string sConnection = string.Format("Provider=VFPOLEDB.1; Data Source={0};", _temp_folder);
			string adr_temp = _temp_folder + "\\";

			OleDbConnection con = new OleDbConnection(sConnection); 


			con.Open();


			try
			{


				OleDbDataAdapter ad = new OleDbDataAdapter();
				DataSet ds = new DataSet();
				// Only the schema is needed, so FillSchema reads column names without loading the
				// rows.
				OleDbCommand cm = new OleDbCommand(string.Format("SELECT TOP 1 PERCENT * FROM '{0}v.dbf'  order by 1",_prefix), con);
				ad.SelectCommand = cm;
				ad.FillSchema(ds, SchemaType.Source);
				foreach (DataColumn dc in ds.Tables[0].Columns)
				{
					s = string.Format("{0}, {1}", s, dc.ColumnName);
				}

			}	
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}	
			finally
			{
				con.Close();
			}
			// Each name is prefixed with ", ", so Substring(1) drops the leading comma, leaving a
			// leading space, for example " kod, etapa". If the schema read fails, s stays empty
			// and Substring(1) throws.
			return s.Substring(1);
		}
		/// <summary>
		/// Runs one non-query command on the temp folder, binding the parameters by position in the
		/// order given. Failures are only traced, so callers cannot tell whether the change was
		/// made.
		/// </summary>
		private void ProvedPrikazTemp(string prikaz, params object[] parametry)
		{
			string sConnection = string.Format("Provider=VFPOLEDB.1; Data Source={0};", _temp_folder);


			OleDbConnection con = new OleDbConnection(sConnection); 


			con.Open();


			try
			{


				OleDbCommand _odcreatecommand = new OleDbCommand(prikaz, con);
				foreach (object parametr in parametry)
					_odcreatecommand.Parameters.AddWithValue("?", parametr);
				_odcreatecommand.ExecuteNonQuery();

			}	
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}	
			finally
			{
				con.Close();
			}
		}
		/// <summary>
		/// Rebuilds _flexDod as a three-level tree: objects that have conflicts (level 1), their
		/// budgets that have conflicts (level 2) and the conflicting items (level 3), each row
		/// carrying its source DataRow in UserData.
		/// </summary>
		private void NaplnFlexKonfliktnichPR()
		{
			// Keeping one row keeps the header row and drops all data rows from the previous pass.
			_flexDod.Rows.Count = 1;
			// All columns are removed and added again, so repeated passes do not stack duplicate
			// columns.
			_flexDod.Cols.RemoveRange(0,_flexDod.Cols.Count);
			CellStyle csFlexKonflikt = _flexDod.Styles.Add("Needitovatelne");

			csFlexKonflikt.ForeColor = System.Drawing.Color.Black;
			csFlexKonflikt.BackColor = System.Drawing.Color.FloralWhite;

				Column ccol = _flexDod.Cols.Add();
				ccol.DataType = System.Type.GetType("System.String");
				ccol.Name = "cis_obj";
				ccol.Width = 200;
				ccol.AllowEditing = false;
				ccol.Style = _flexDod.Styles["Needitovatelne"];
				ccol = _flexDod.Cols.Add();
				ccol.DataType = System.Type.GetType("System.String");
				ccol.Name = "objekt";
				ccol.Width = 130;
				ccol.AllowEditing = false;
				ccol.Style = _flexDod.Styles["Needitovatelne"];
				ccol = _flexDod.Cols.Add();
				// Byte type matches the ListDictionary keys from VytvorListDod, so the row DataMap
				// can show their texts.
				ccol.DataType = System.Type.GetType("System.Byte");
				ccol.Name = "dodatek";
				ccol.TextAlign = TextAlignEnum.LeftCenter ;
				ccol.Width = 200;
				ccol = _flexDod.Cols.Add();
				ccol.DataType = System.Type.GetType("System.Boolean");
				ccol.Name = "polozka";
				ccol.TextAlign = TextAlignEnum.LeftCenter ;
				ccol.Width = 60;
				// Hidden flag that marks item rows; only rows where it is true are processed when
				// the conflict page is left.
				ccol.Visible = false;
				// Must run before the rows are added, because the node icons are taken from
				// imageList2.
				NaplnImageList();

				// Distinct objects that were chosen for import, with their names from the main
				// export table.
				string sprQueryRozp = string.Format("SELECT distinct T1.cobjektu, T2.nazevo FROM '{0}_TEMP.dbf' T1 JOIN '{0}.dbf' T2 ON T1.cobjektu = T2.cobjektu", this._prefix);

				DataTable dtRozpocty = SelectOleDbSrvRows(_temp_folder, sprQueryRozp);


				// The same join, with one row per budget of each chosen object.
				sprQueryRozp = string.Format("SELECT distinct T1.cobjektu, T2.nazevo, T2.cis_rozp, T2.rozpocet_i, T2.text FROM '{0}_TEMP.dbf' T1 JOIN '{0}.dbf' T2 ON T1.cobjektu = T2.cobjektu", this._prefix);

				DataView dvRozpTemp = new DataView(SelectOleDbSrvRows(_temp_folder, sprQueryRozp));

				DataView dvPR = new DataView(dsPR.Tables["Polozky"]);

				foreach (DataRow dr in dtRozpocty.Rows)
				{
					// An object gets a node only if at least one conflicting item belongs to it.
					if (dsPR.Tables["Polozky"].Select(string.Format("etapa = '{0}'", dr["cobjektu"])).Length >= 1)
					{
						Row rw = _flexDod.Rows.Add();
						rw.IsNode = true;
						rw.Node.Level = 1;
						if (this.imageList2.Images.Count > 0)
							rw.Node.Image =  this.imageList2.Images[0];

						rw.StyleDisplay.Font = new System.Drawing.Font(rw.StyleDisplay.Font, System.Drawing.FontStyle.Bold);
						_flexDod[rw.SafeIndex, "cis_obj"] = dr["cobjektu"];
						_flexDod[rw.SafeIndex, "objekt"] = dr["nazevo"];
						_flexDod[rw.SafeIndex, "polozka"] = false;
						rw.UserData = dr;
						dvRozpTemp.RowFilter = string.Format("cobjektu = '{0}'", dr["cobjektu"]);
						// Narrows the budget view to this object before its budget rows are added
						// under it.
						_VytvorPodvetveRozp(dvRozpTemp, dvPR);
					}
				}
		}

		private void _VytvorPodvetveRozp(DataView dvRozp, DataView dvPR)
		{
			foreach (DataRowView drv in dvRozp)
			{
				// The check matches the budget number alone, across all objects; the item filter
				// below uses both the object and the budget.
				if (dsPR.Tables["Polozky"].Select(string.Format("c_rozpoctu = '{0}'",
					drv["cis_rozp"])).Length >= 1)
				{
					DataRow dr = drv.Row;
					Row rw = _flexDod.Rows.Add();
					rw.IsNode = true;
					rw.Node.Level = 2;
					if (imageList2.Images.Count > 0)
						rw.Node.Image =  imageList2.Images[0];
					_flexDod[rw.SafeIndex, "cis_obj"] = dr["cis_rozp"];
					_flexDod[rw.SafeIndex, "objekt"] = dr["text"];
					_flexDod[rw.SafeIndex, "polozka"] = false;
					rw.UserData = dr;
					// The shared item view is narrowed to this object and budget, and
					// _VytvorPodvetve walks the rows it leaves.
					dvPR.RowFilter = string.Format("etapa = '{0}' and c_rozpoctu = '{1}'",
						dr["cobjektu"], dr["cis_rozp"]);

					// Each budget gets its own choice list, because the available addenda differ
					// per object and budget.
					ListDictionary ld = VytvorListDod(dr["cobjektu"], dr["cis_rozp"]);
					_VytvorPodvetve(dvPR, ld);

				}
			}
		}
		private void _VytvorPodvetve(DataView dv, ListDictionary dm)
		{
			foreach (DataRowView drv in dv)
			{
				DataRow dr = drv.Row;
				// Adds one item row per conflicting item and attaches the budget's choice list, so
				// the "dodatek" cell shows text for the stored byte key.
				Row rw = _flexDod.Rows.Add();
				rw.IsNode = true;
				rw.Node.Level = 3;
				rw.DataMap = dm;
				rw.StyleDisplay.Font = new System.Drawing.Font(rw.StyleDisplay.Font, System.Drawing.FontStyle.Regular);
				if (imageList2.Images.Count > 0)
					rw.Node.Image =  imageList2.Images[1];
				_flexDod[rw.SafeIndex, "cis_obj"] = dr["polozka"];
				_flexDod[rw.SafeIndex, "objekt"] = dr["popis"];
				// Defaults to the last entry, which is "strZakladni" when included and
				// "strNezakladat" otherwise.
				_flexDod[rw.SafeIndex, "dodatek"] = dm.Count - 1;
				_flexDod[rw.SafeIndex, "polozka"] = true;
				rw.UserData = dr;
			}

		}
		/// <summary>
		/// Builds the choice list for one object and budget: keys 0..n-1 are its addenda in
		/// c_dodatku order, then "strNezakladat", then "strZakladni" only when importing base
		/// budgets with addenda. Example: two addenda give keys 0 and 1 for them, 2 for do not
		/// create, 3 for base.
		/// </summary>
		private ListDictionary VytvorListDod(object obj, object rozp)
		{
			DataView dv = new DataView(dsPR.Tables["Dodatky"]);
			dv.RowFilter = string.Format("cobjektu = '{0}' and cis_rozp = '{1}'",
			obj, rozp);
			dv.Sort = "c_dodatku";
			ListDictionary ldm = new ListDictionary();
			// Keys are bytes to match the System.Byte type of the "dodatek" column; more than 255
			// entries would overflow.
			byte i = 0;
			foreach (DataRowView drv in dv)
			{
				ldm.Add(Convert.ToByte(i++), string.Format("{0} - {1}",	drv["c_dodatku"], drv["text"]));
			}
			ldm.Add(Convert.ToByte(i++), StringResource.GetString("strNezakladat"));

			if (ucVolbyImportuv71.radioButtonZRVcetneDod.Checked)
				ldm.Add(Convert.ToByte(i++), StringResource.GetString("strZakladni"));
			return ldm;
		}
		private void NaplnImageList()
		{
			System.Windows.Forms.ImageList _imageList = new System.Windows.Forms.ImageList();
			// Two images: index 0 for object and budget nodes, index 1 for item nodes. If the
			// lookup throws, fixed icon ids are used instead.
			for (int i = 0; i < 2; i++ )
			{
				int icon_id;
				try
				{
					// The two node type codes are looked up in c_typy_uzlu to find their icon ids.
					if (i == 0)
						icon_id = Convert.ToInt32(GlobalObj.modulAspeI.VratHodnotu("k_ikona", "c_typy_uzlu", string.Format("kod = {0}", 12)));
					else
						icon_id = Convert.ToInt32(GlobalObj.modulAspeI.VratHodnotu("k_ikona", "c_typy_uzlu", string.Format("kod = {0}", 15)));

				}
				catch
				{
					// Fixed icon ids used when the lookup throws.
					if (i == 0)
						icon_id = 15;
					else
						icon_id = 39;

				}

				System.Drawing.Bitmap bmp_tmp = (System.Drawing.Bitmap)SdileneObjekty.VratImage(icon_id);
				
				// A missing bitmap is skipped, so the list can end up with fewer than two images.
				if (bmp_tmp != null)
				{
					_imageList.Images.Add(bmp_tmp);
				}
			}
			// The field is replaced, not filled in, so the designer-created list is dropped here.
			imageList2 = _imageList;
		}
		private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		/// <summary>
		/// Checks the replacement page, settles the formula key k_kv and price matrix k_sr, builds
		/// the replacement data, validates the formula, runs the import and moves to the log page.
		/// Each failed check returns with the wizard left on the formula page.
		/// </summary>
		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			string warningMessage;
			bool _chyba = false;
			if (!ucZameny1.KontrolaVyplnenychUdaju(out warningMessage))
			{
				MessageBox.Show(warningMessage,StringResource.GetString("STR_ChybejiciUdaje"));
				_chyba = true;
				return;
			}
			if (!_chyba)
			{
				// Chosen formula: the key comes from the lookup box; an empty (DBNull) choice
				// stops Finish without a message.
				if (ucZameny1.rbVzZvoleny.Checked)
				{
					if (ucZameny1.ucAutoLookUp_MatriceKV.likeTextBox.KodX != DBNull.Value)
					{
						// A null key leaves k_kv as it was, but the formula still counts as not
						// built by the import.
						if (ucZameny1.ucAutoLookUp_MatriceKV.likeTextBox.KodX != null)
						kf_iv7.k_kv = (int)ucZameny1.ucAutoLookUp_MatriceKV.likeTextBox.KodX ;
						kf_iv7.k_kv_vytvoren = false;
                        // ivz exists whenever the import is a price variant, because the selection
                        // page creates it in that case.
                        if (kf_iv7.typ_var == TypCeny_Varianta.Variantni)
						kf_iv7.k_sr = ivz.Kod_SR;
                        else
                        kf_iv7.k_sr = -1;
					}
					else
					{
						_chyba = true;
						return;
					}
				} else
				{
					// The imported formula is saved only once; k_kv_vytvoren stops a second save
					// when Finish is pressed again or the edit button has already saved it.
					if (ucZameny1.rbVzZImportu.Checked && ivz != null && !kf_iv7.k_kv_vytvoren)
					{
						kf_iv7.k_kv = ivz.UlozVzorec();
						kf_iv7.k_sr = ivz.Kod_SR;
						kf_iv7.k_kv_vytvoren = true;
					}
				}
				// Replacement data is built for the final formula key, so this must follow the
				// formula choice above.
				kf_iv7.DataZamen = ucZameny1.VratDataSetZamen(kf_iv7.k_kv);
				string s;
				
				// The chosen formula must pass the quick check on the server before the import
				// starts.
				if (!AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZbeznaKontrolaKV(kf_iv7.k_kv, out s))
				{
					MessageBox.Show(StringResource.GetString("strVybranaMatriceKVChybna"),string.Empty,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					_chyba = true;
					return;
				}
				
				// Blocks until the progress window closes.
				_vysledek_akce =	this.AkceClick();
				// The log page index depends on whether wizardPage4 is present; selecting it
				// raises SelectionChanged, which fills the log when _vysledek_akce is true.
				if (this.wizardControl1.Contains(this.wizardPage4))
					wizardControl1.SelectedIndex = 4;
				else
					wizardControl1.SelectedIndex = 3;
				wizardControl1.ShowFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
				wizardControl1.ShowCloseButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
	
			}
		}

		/// <summary>
		/// Fills a table from a query on the temp folder. The table is removed from its DataSet
		/// before it is returned, so the caller can add it to another DataSet. Returns null when
		/// Fill created no table.
		/// </summary>
		private DataTable ProvedSelectPrikazTemp(string prikaz)
		{
			string sConnection = string.Format("Provider=VFPOLEDB.1; Data Source={0};", _temp_folder);


			OleDbConnection con = new OleDbConnection(sConnection); 


			con.Open();


			OleDbDataAdapter ad = new OleDbDataAdapter();
			DataSet ds = new DataSet();


			ad.SelectCommand = new OleDbCommand(
				 prikaz, con);
			try
			{
				ad.Fill(ds);

			}	
			catch (Exception e)
			{
				Trace.WriteLine(e.Message + "\r\n" + e.StackTrace);
			}	
			finally
			{
				con.Close();
			}
			if (ds.Tables.Count > 0)
			{
				DataTable dt = ds.Tables[0];
				ds.Tables.Remove(dt);
				return dt;

			}
			return null;

		}


		/// <summary>
		/// Close also appears after Finish, so the result is OK only from the log page.
		/// </summary>
		private void wizardControl1_CloseClick(object sender, System.EventArgs e)
		{
			// Index of the log page: 3 without wizardPage4, 4 with it. OK is only returned when
			// Close is pressed on that page.
			int idx = 3;
			if (wizardControl1.Contains(this.wizardPage4))
				idx++;
			if (wizardControl1.SelectedIndex == idx)
				DialogResult = DialogResult.OK;

		}

		/// <summary>
		/// Cancel ends the dialog at any page; the temp folder is not removed here.
		/// </summary>
		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}



		/// <summary>
		/// Applies the button states for the current page again.
		/// </summary>
		private void c1Reload_Click(object sender, ClickEventArgs e)
		{
			wizardControl1_SelectionChanged(null, null);
		}

		/// <summary>
		/// Next and Finish stay disabled until a file is loaded. The wizard closes when the default
		/// formulas are not configured, and otherwise opens the file dialog at once.
		/// </summary>
		private void wizardControl1_Load(object sender, System.EventArgs e)
		{
			wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			if (KontrolaNeprDefaultnihoVzorce())
			{
				System.Windows.Forms.MessageBox.Show(StringResource.GetString("strKontrolaNeprDefVzorce"),
					StringResource.GetString("strImportNemuzePokracovat"),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
				Close();

			}
			this.ucAutoLookSR_Dodavatel_OnThreeDotButtonClick(null);
		}

		/// <summary>
		/// True when any of the three default keys in g_param is DBNull; SestavVzorec falls back to
		/// these keys, so the import cannot go on without them.
		/// </summary>
		private bool KontrolaNeprDefaultnihoVzorce()
		{
			object kSrRozvinuty = GlobalObj.modulAspeI.VratHodnotu("k_sr_rozvinuty", "g_param");
			object kKvNerozvinuty = GlobalObj.modulAspeI.VratHodnotu("k_kv_nerozvinuty", "g_param");
			object kKvRozvinuty = GlobalObj.modulAspeI.VratHodnotu("k_kv_rozvinuty", "g_param");

			return ((kSrRozvinuty == DBNull.Value) || (kKvNerozvinuty == DBNull.Value) || (kKvRozvinuty == DBNull.Value));
		}

		/// <summary>
		/// Loads the export named in the lookup box. It sets the paths, rejects the wrong file
		/// kind, copies the files into a new temp folder, checks their format, reads the job name
		/// and enables the options. The unit structure check runs at the end in every case.
		/// </summary>
		public void PoVyberuSouboruDNR()
		{
			// Set first so that SelectOleDbSrvRows can clear it when the OLE DB provider cannot
			// open a connection; it is tested after the first query.
			ovladacOleDB = true;
			_stavba = string.Empty;
			// Every load creates a new temp folder; a folder from an earlier load is not removed
			// here.
			_temp_folder = VytvorTempFolder();
			// _orig_cesta and _prefix are both derived from this path, for example
			// "C:\data\ABC.dnr" gives "C:\data" and "ABC".
			_dnr_file = ucAutoLookSoubor.likeTextBox.Text;
			_orig_cesta = Path.GetDirectoryName(_dnr_file);
			_prefix = Path.GetFileNameWithoutExtension(_dnr_file);
			// Remembers the folder so that the next file dialog opens there.
			WriteSettingsToDB(_orig_cesta);
			// The check looks for a "n.dnn" file in the original folder. When the query succeeds
			// the selection is rejected.
			if (!KontrolaJestliToNeniNabidka())
			{
				DialogResult = DialogResult.Ignore;
				return;
			}
			if (!ovladacOleDB)
			{
				Close();
				DialogResult = DialogResult.Cancel;
				return;
			}
			string warn;
			// Checks the twelve export files in the original folder before anything is copied.
			if (ProvedKontroluPritomnostiSouboruDN(_orig_cesta + "\\" + _prefix, out warn))
			{
				// Copies the export and renames its tables to .dbf, so the queries below can open
				// them in the temp folder.
				if (VytvorKopieSouboruDN())
				{
					WaitingCursor(this, false);
					// Close is called here but the method continues and still runs the following
					// checks.
					if (!KontrolaFormatuVerzi7())
					{
						MessageBox.Show(StringResource.GetString("STR_DataPochazejiZNizsichVerziProgramuALDEMEX"), StringResource.GetString("STR_ChybnaDataV"),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
						Close();
					}
					// Without calculation columns only direct prices can be imported, so the
					// calculated option is disabled.
					if (!KontrolaFormatuSKalkulacema())
					{
						MessageBox.Show(StringResource.GetString("STR_DataVerzeNejsouVPotrebnémFormatuNapExportDrivVerzi"), StringResource.GetString("STR_ChybnaDataV"),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
						ucVolbyImportuv71.radioButtonPrima.Checked = true;
						ucVolbyImportuv71.radioButtonKalkulovana.Enabled = false;
					}
					else
						ucVolbyImportuv71.radioButtonKalkulovana.Enabled = true;
					// Next is enabled only when the export names a job.
					if (PojmenovaniZakazky())
						wizardControl1.EnableNextButton = WizardControl.Status.Yes;
					else
						wizardControl1.EnableNextButton = WizardControl.Status.No;
					ucVolbyImportuv71.Enabled = true;
					panel1.Show();
					// Restores the job chosen before the file was loaded.
					ucVolbyImportuv71.cmbVyberZak.SelectedIndex = vybranaVar;
				}
				else
				{
					WaitingCursor(this, false);
					MessageBox.Show(StringResource.GetString("STR_DataNelzeZkopirovatDoPracovnihoAdresare"), StringResource.GetString("STR_PřipravaDatImportu"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			else
			{
				WaitingCursor(this, false);
				MessageBox.Show(warn, StringResource.GetString("STR_PřipravaDatImportu"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Runs even after a failed copy or missing files, using whatever _temp_folder holds.
			ProvedKontroluVUtv();
		}

		/// <summary>
		/// Finds, for every chosen budget, items flagged as addendum items that no addendum
		/// contains, and returns them with the addenda chosen for import.
		/// </summary>
		private DataSet KonfliktniPR()
		{
			DataSet ds = null;
			// The _TEMP table lists the budgets chosen on the selection page.
			string sObjekty = string.Format("SELECT * FROM '{0}_TEMP.dbf'", _prefix);
			DataTable dtObjekty = SelectOleDbSrvRows(_temp_folder, sObjekty);
			// Every addendum chosen in _TEMPd is joined to the "d" table to get its text, which
			// fills the choice lists.
			string sDodatky = string.Format("SELECT DISTINCT T2.cobjektu, T2.cis_rozp, T2.c_dodatku, T2.text FROM '{0}_TEMPd.dbf' T1 LEFT JOIN  '{0}d.dbf' T2 ON T1.cis_rozp = T2.cis_rozp AND T1.cobjektu = T2.cobjektu ORDER BY T2.CObjektu", _prefix);
			DataTable dtDodatky = SelectOleDbSrvRows(_temp_folder, sDodatky);
			dtDodatky.TableName = "Dodatky";
			DataTable dtPolozky = null;
			foreach (DataRow dr in dtObjekty.Rows)
			{
				// Items flagged as addendum items in base budgets (rozp_dod 1) that have no copy
				// in any addendum (rozp_dod 2). Those are the conflicts the user must resolve.
				// Each "?" is bound by position, so the parameters are passed twice in the same
				// order.
				string sPolozky = string.Format("SELECT * FROM '{0}v.dbf' where c_rozpoctu = ? and etapa = ? and pol_dod = 1 and rozp_dod = 1 and polozka not in (SELECT polozka from '{0}v.dbf' where c_rozpoctu = ? and etapa = ? and pol_dod = 1 and rozp_dod = 2)", _prefix);
				string cis_rozp = dr["cis_rozp"].ToString();
				string cobjektu = dr["cobjektu"].ToString();
				// Passed twice because the inner and outer queries each have a budget and an
				// object placeholder.
				DataTable dt = SelectOleDbSrvRows(_temp_folder, sPolozky, false, cis_rozp, cobjektu, cis_rozp, cobjektu);
				if (dt != null && dt.Rows.Count > 0)
				{
					if (dtPolozky == null)
					{
						// Clone copies only the schema, so the first result serves as the template
						// and every result, the first included, is added by Merge.
						dtPolozky = dt.Clone();
						dtPolozky.TableName = "Polozky";
					}
					dtPolozky.Merge(dt);
				}
			}
			// Returns null when no item conflicts, which makes the caller drop the conflict page.
			if (dtPolozky != null)
			{
				ds = new DataSet();
				// The addenda table still belongs to the DataSet that SelectOleDbSrvRows filled,
				// so a copy is added; the items table is a clone that belongs to no DataSet and is
				// added directly.
				ds.Tables.Add(dtDodatky.Copy());
				ds.Tables.Add(dtPolozky);
			}
			return ds;
		}

		/// <summary>
		/// Same as the three-dot button of the file box, except that cancelling the dialog keeps
		/// the wizard open.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			WaitingCursor(this, true);
			object adresar = ReadSettingsFromDB();
			if (adresar != null)
				openFileDialogImp7.InitialDirectory = (string)adresar;
			openFileDialogImp7.RestoreDirectory = true;
			DialogResult dr = openFileDialogImp7.ShowDialog();
			WaitingCursor(this, true);
			if (dr == DialogResult.OK)
			{
				ucAutoLookSoubor.likeTextBox.Text = openFileDialogImp7.FileName;
				PoVyberuSouboruDNR();
				return;
			}
			WaitingCursor(this, false);
		}

		private void ProvedKontroluVUtv()
		{
			// The strict check enables unit placement by import data; the relaxed check also
			// accepts units that can be created, and enables the option that depends on that.
			bool strukturaOk = KontrolaStrukturyFirmy(false);
			bool strukturaDozalozit = KontrolaStrukturyFirmy(true);
			// Unit options matter only when a new job is created; when a check fails, the choice
			// falls back to picking a unit by hand.
			if (ucVolbyImportuv71.rbZakZalozit.Checked)
			{
				if (strukturaOk)
					ucVolbyImportuv71.rbUtvarPodleImportu.Enabled = true;
				else
				{
					ucVolbyImportuv71.rbUtvarPodleImportu.Enabled = false;
					ucVolbyImportuv71.rbUtvarVybrat.Checked = true;
				}
				if (strukturaDozalozit)
					ucVolbyImportuv71.rbUtvarZarZak2.Enabled = true;
				else
				{
					ucVolbyImportuv71.rbUtvarZarZak2.Enabled = false;
					ucVolbyImportuv71.rbUtvarVybrat.Checked = true;
				}
				ucVolbyImportuv71.rbUtvarVybrat.Enabled = true;
			}
			// A variant in the realization state can only receive addenda, so the other import
			// kinds and creating a new job are disabled.
			if (_iVar != null && _iVar.TypStav == Zakazky_VAR_typ_stav.Realizace)
			{
				ucVolbyImportuv71.radioButtonZaklRozp.Enabled = false;
				ucVolbyImportuv71.radioButtonZRVcetneDod.Enabled = false;
				ucVolbyImportuv71.radioButtonJenDodatky.Checked = true;
				ucVolbyImportuv71.rbZakZalozit.Enabled = false;
			}
			else
			{
				ucVolbyImportuv71.radioButtonZaklRozp.Enabled = true;
				ucVolbyImportuv71.radioButtonZRVcetneDod.Enabled = true;
				ucVolbyImportuv71.rbZakZalozit.Enabled = true;
			}
			// New job and existing job exclude each other: the mark, name, unit and price type
			// fields serve a new job, the combo and addenda-only option an existing one.
			if (ucVolbyImportuv71.rbZakZalozit.Checked)
			{
				ucVolbyImportuv71.txtZnackaNoveZak.Enabled = true;
				ucVolbyImportuv71.txtNazevNoveZak.Enabled = true;
				ucVolbyImportuv71.asPanelUtvary.Enabled = true;
				ucVolbyImportuv71.asPanelTypCeny2.Enabled = true;
				ucVolbyImportuv71.cmbVyberZak.Enabled = false;
				ucVolbyImportuv71.radioButtonJenDodatky.Enabled = false;
			}
			else
			{
				ucVolbyImportuv71.txtZnackaNoveZak.Enabled = false;
				ucVolbyImportuv71.txtNazevNoveZak.Enabled = false;
				ucVolbyImportuv71.asPanelUtvary.Enabled = false;
				ucVolbyImportuv71.cmbVyberZak.Enabled = true;
				ucVolbyImportuv71.asPanelTypCeny2.Enabled = false;
				ucVolbyImportuv71.radioButtonJenDodatky.Enabled = true;
			}
		}

		private bool KontrolaFormatuSKalkulacema()
		{
			// Checks whether the "k" table has the calculation columns. The count query also
			// detects a missing or unreadable table (null result).
			string s = string.Format("SELECT  count(*) as count FROM '{0}k.dbf'", _prefix);
			DataTable dt = SelectOleDbSrvRows(_temp_folder, s);
			if (dt == null)
				return false;
			// The VFP count comes back as a decimal, so it is compared to 0.0m; an empty table
			// needs no column check. Otherwise the columns k_r_pol and k_a_pol must exist, and a
			// failing select means an older format.
			if (object.Equals(dt.Rows[0]["count"], 0.0m))
				return true;
			s = string.Format("SELECT  k_r_pol, k_a_pol FROM '{0}k.dbf'", _prefix);
			dt = SelectOleDbSrvRows(_temp_folder, s, true);
			if (dt == null)
				return false;
			return true;
		}

		private bool KontrolaFormatuVerzi7()
		{
			string s = string.Format("SELECT  count(*) as count FROM '{0}v.dbf'", _prefix);
			DataTable dt = SelectOleDbSrvRows(_temp_folder, s);
			if (dt == null)
				return false;
			if (object.Equals(dt.Rows[0]["count"], 0.0m))
				return true;
			// An export lacking column pkv in the "v" table comes from an older version.
			s = string.Format("SELECT  pkv FROM '{0}v.dbf'", _prefix);
			dt = SelectOleDbSrvRows(_temp_folder, s, true);
			if (dt == null)
				return false;
			return true;
		}

		private bool KontrolaJestliToNeniNabidka()
		{
			// A silent query, so a missing "n.dnn" file only gives null, which means the file is
			// accepted.
			string s = string.Format("SELECT  count(*) as count FROM '{0}n.dnn'", _prefix);
			if (SelectOleDbSrvRows(_orig_cesta, s, true) == null)
				return true;
			return false;
		}

		private bool PojmenovaniZakazky()
		{
			bool pojmenovano = false;
			string s = string.Format("SELECT  zakazka, nazev FROM '{0}z.dbf'", _prefix);
			DataTable dt = SelectOleDbSrvRows(_temp_folder, s);
			if (dt != null && dt.Rows.Count > 0)
			{
				// The untrimmed mark is kept for the import, while the text boxes get trimmed
				// copies as defaults for a new job.
				_stavba = dt.Rows[0]["zakazka"].ToString();
				labelImpStavba.Text = string.Format("{0} - {1}", dt.Rows[0]["zakazka"].ToString().Trim(), dt.Rows[0]["nazev"]);
				ucVolbyImportuv71.txtZnackaNoveZak.Text = dt.Rows[0]["zakazka"].ToString().Trim();
				ucVolbyImportuv71.txtNazevNoveZak.Text = dt.Rows[0]["nazev"].ToString().Trim();
				pojmenovano = true;
			}
			if (_stavba == string.Empty)
				MessageBox.Show(StringResource.GetString("STR_VybranáDataNemajPojmenovanouZakazkuNelzeImportovat"), StringResource.GetString("STR_ChybaVDatechV"));
			return pojmenovano;
		}

		/// <summary>
		/// Builds the selection view and _flex tree from the export's budgets and addenda. Returns
		/// false when the export has no budgets.
		/// </summary>
		private bool NaplnCheckListBoxObjektyImportu()
		{
			// (1=1) makes every budget start selected, and the empty prepis gives a column for the
			// overwrite mark.
			string s = string.Format("SELECT (1=1) AS vyber, '' as prepis, T1.CStavby, T1.CObjektu, T1.nazevo, T1.cis_rozp, T1.text, T1.vypracoval,  T1.dat_zad FROM '{0}.dbf' T1 order by T1.CObjektu ", _prefix);
			DataTable dtObjekty = SelectOleDbSrvRows(_temp_folder, s);
			DataTable dtVse;
			if (ucVolbyImportuv71.rbZakPridat.Checked)
			{
				// Budgets already present in the target job are marked "!", which the narrow "!"
				// column shows.
				DataTable dtExistujici = _iVar.VratSeznamObjektuNaNejnizsichUrovnich();
				foreach (DataRow dr in dtObjekty.Rows)
				{
					// "!" marks budgets whose number already exists in the target job, so the
					// import will overwrite them.
					if (dtExistujici.Select("znacka = '" + dr["cis_rozp"].ToString().TrimEnd() + "'").Length != 0)
						dr["prepis"] = "!";
					else
						dr["prepis"] = "";
				}
			}
			// Budgets joined to their addenda, keeping only rows that have an addendum. The
			// addenda-free rows from dtObjekty are appended below, so every budget appears once
			// without an addendum and once per addendum.
			s = string.Format("SELECT  (1=1) AS vyber, '' AS prepis, T1.CStavby, T1.CObjektu, T1.nazevo, T1.cis_rozp, T1.text, T1.vypracoval, T1.dat_zad, t2.c_dodatku, t2.text as text2 FROM  '{0}.dbf' T1 LEFT JOIN  '{0}d.dbf' T2 ON T1.cis_rozp = T2.cis_rozp AND T1.cobjektu = T2.cobjektu\tORDER BY T1.CObjektu WHERE c_dodatku IS NOT NULL", _prefix);
			// Only the rows imported below get the "!" marks; addendum rows keep an empty prepis.
			dtVse = SelectOleDbSrvRows(_temp_folder, s);
			foreach (DataRow dr in dtObjekty.Rows)
				dtVse.ImportRow(dr);
			dvVyberObjektuDodatku = new DataView(dtVse);
			// Sorting puts each budget row before its addenda. DataView sorts nulls first, which
			// the tree relies on because level-2 rows must follow their level-1 parent.
			dvVyberObjektuDodatku.Sort = "CStavby, CObjektu, cis_rozp, c_dodatku";

			_flex.Rows.Count = 1;
			_flex.Cols.RemoveRange(0, _flex.Cols.Count);
			Column ccol = _flex.Cols.Add();
			ccol.DataType = System.Type.GetType("System.Boolean");
			ccol.Name = "vyber";
			ccol.Caption = "";
			ccol.Width = 90;
			ccol = _flex.Cols.Add();
			ccol.DataType = System.Type.GetType("System.String");
			ccol.Name = "CObjektu";
			ccol.Caption = StringResource.GetString("STR_Objekt");
			ccol.Width = 60;
			ccol = _flex.Cols.Add();
			ccol.DataType = System.Type.GetType("System.String");
			ccol.Name = "nazevo";
			ccol.Caption = "";
			ccol.Width = 130;
			ccol = _flex.Cols.Add();
			ccol.DataType = System.Type.GetType("System.String");
			ccol.Name = "prepis";
			ccol.Caption = "!";
			ccol.Width = 18;
			ccol = _flex.Cols.Add();
			ccol.DataType = System.Type.GetType("System.String");
			ccol.Name = "cis_rozp";
			ccol.Caption = StringResource.GetString("strRozpocet");
			ccol.Width = 60;
			ccol = _flex.Cols.Add();
			ccol.DataType = System.Type.GetType("System.String");
			ccol.Name = "text";
			ccol.Caption = "";
			ccol.Width = 130;
			ccol = _flex.Cols.Add();
			ccol.DataType = System.Type.GetType("System.String");
			ccol.Name = "vypracoval";
			ccol.Caption = StringResource.GetString("strVypracoval");
			ccol.Width = 80;
			// Addendum columns appear only when addenda are imported.
			if (!ucVolbyImportuv71.radioButtonZaklRozp.Checked)
			{
				ccol = _flex.Cols.Add();
				ccol.DataType = System.Type.GetType("System.String");
				ccol.Name = "c_dodatku";
				ccol.Caption = StringResource.GetString("strDodatekLog");
				ccol.Width = 50;
				ccol = _flex.Cols.Add();
				ccol.DataType = System.Type.GetType("System.String");
				ccol.Name = "text2";
				ccol.Caption = "";
				ccol.Width = 70;
			}
			// Checked after the columns are built, so an empty export still shows the empty grid
			// behind the message.
			if (dvVyberObjektuDodatku.Count == 0)
			{
				MessageBox.Show(StringResource.GetString("STR_DataNemajiPodZakazkouZadneObjektyrozpoctyNeniCoImportovat"));
				return false;
			}
			foreach (DataRowView drv in dvVyberObjektuDodatku)
			{
				// Budget rows become level-1 nodes. Addendum rows become level-2 nodes only when
				// addenda are imported, and they follow their budget because of the sort.
				if (object.Equals(drv["c_dodatku"], DBNull.Value))
				{
					Row rw = _flex.Rows.Add();
					rw.IsNode = true;
					rw.Node.Level = 1;
					_PlnNovyRow(rw, drv.Row, true);
				}
				else if (!ucVolbyImportuv71.radioButtonZaklRozp.Checked)
				{
					// Each addendum row follows its budget, so the tree makes it a child of the
					// previous level-1 row.
					Row rw = _flex.Rows.Add();
					rw.IsNode = true;
					rw.Node.Level = 2;
					_PlnNovyRow(rw, drv.Row, false);
				}
			}
			return true;
		}

		private void _PlnNovyRow(Row row, DataRow data, bool prebrat)
		{
			int idx = row.SafeIndex;
			foreach (Column col in _flex.Cols)
			{
				// Addendum rows show only their own columns and the checkbox, so repeated object
				// and budget columns stay blank.
				if (prebrat || col.Name == "c_dodatku" || col.Name == "text2" || col.Name == "vyber")
					_flex[idx, col.Name] = data[col.Name];
			}
			// UserData links the grid row to its DataRow, so checkbox edits and the select buttons
			// can write back into the view.
			row.UserData = data;
		}

		private void ZrusTempFolder()
		{
			try
			{
				// Any failure is ignored, so files can remain in the temp path.
				if (Directory.Exists(_temp_folder))
					Directory.Delete(_temp_folder, true);
				File.Delete(_temp_file);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Creates a temp folder named after a new temp file and returns its path with a trailing
		/// backslash, or an empty string when creation fails. A folder that already exists is
		/// reported but still returned.
		/// </summary>
		private string VytvorTempFolder()
		{
			// GetTempFileName creates an empty file; its name is reused for the folder, and the
			// file is deleted later by ZrusTempFolder.
			_temp_file = Path.GetTempFileName();
			string nazev = Path.GetFileNameWithoutExtension(_temp_file);
			string adresar = Path.GetTempPath() + nazev + "\\";
			try
			{
				if (Directory.Exists(adresar))
					MessageBox.Show(StringResource.GetString("STR_SouborSeStejnymJmenemUzVDocAdrExistuje"), StringResource.GetString("STR_KopirovaniDocasnychSouboru"));
				else
					Directory.CreateDirectory(adresar);
			}
			catch (Exception e)
			{
				adresar = string.Empty;
				Trace.WriteLine(StringResource.GetString("strDocasnyAdresarNelzeVytvorit") + e.Message);
			}
			return adresar;
		}

		/// <summary>
		/// The parameter hides the _prefix field and holds the full path plus prefix. Each export
		/// file must exist and open for reading. A file that exists but cannot be opened stops the
		/// check at once.
		/// </summary>
		private bool ProvedKontroluPritomnostiSouboruDN(string _prefix, out string Warn)
		{
			// Twelve names: six tables and their .fpt memo files. Example: prefix "C:\data\ABC"
			// checks "C:\data\ABCd.dnd", "C:\data\ABCd.fpt" and so on.
			string[] pripony = new string[] { "d.dnd", "d.fpt", "e.dne", "e.fpt", "k.dnk", "k.fpt", ".dnr", ".fpt", "v.dnv", "v.fpt", "z.dnz", "z.fpt" };
			bool vsechnyExistuji = true;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(StringResource.GetString("strVadresariChybiSoubory"));
			foreach (string pripona in pripony)
			{
				string soubor = _prefix + pripona;
				bool existuje = File.Exists(soubor);
				try
				{
					// Opening and closing the file at once tests that it can be read.
					using (File.OpenRead(soubor))
					{
					}
				}
				catch (IOException)
				{
					// File.OpenRead throws FileNotFoundException or DirectoryNotFoundException for
					// a missing path, and both derive from IOException, so a missing file also
					// ends the loop here and the warning names only that file.
					vsechnyExistuji = false;
					sb.AppendFormat(" {0} \n", soubor);
					break;
				}
				vsechnyExistuji &= existuje;
				if (!existuje)
					sb.AppendFormat(" {0} \n", soubor);
			}
			sb.Append(StringResource.GetString("strVadresariChybiSouboryNelzePokracovat"));
			Warn = sb.ToString();
			return vsechnyExistuji;
		}

		/// <summary>
		/// Everything except .dbf is copied, then the copied .dn? files are renamed to .dbf so VFP
		/// OLE DB can open them as tables. Example: "X.dnr" becomes "X.dbf", "Xv.dnv" becomes
		/// "Xv.dbf". The .fpt memo files keep their names.
		/// </summary>
		private bool VytvorKopieSouboruDN()
		{
			bool ok = false;
			// The pattern matches every file whose name starts with the prefix, so another export
			// such as "ABC2.dnr" next to "ABC.dnr" is copied too.
			string[] soubory = Directory.GetFiles(_orig_cesta, _prefix + "*.*");
			if (soubory.Length != 0)
			{
				ok = true;
				foreach (string soubor in soubory)
				{
					// .dbf files from the original folder are not copied, so the only tables in
					// the temp folder are the renamed .dn? files.
					if (Path.GetExtension(soubor) != ".dbf")
					{
						// _temp_folder ends with a backslash, so plain concatenation gives a valid
						// path.
						string cil = _temp_folder + Path.GetFileName(soubor);
						try
						{
							File.Copy(soubor, cil, true);
						}
						catch
						{
							ok = false;
						}
					}
				}
			}
			// The second pass resets ok to true when it finds files, so copy failures from the
			// first pass are lost.
			soubory = Directory.GetFiles(_temp_folder, "*.dn?");
			if (soubory.Length != 0)
			{
				ok = true;
				foreach (string soubor in soubory)
				{
					string cil = Path.ChangeExtension(soubor, ".dbf");
					try
					{
						// File.Move throws if a file with the target name exists; such a failure
						// only clears ok.
						File.Move(soubor, cil);
					}
					catch (Exception)
					{
						ok = false;
					}
				}
			}
			else
				ok = false;
			return ok;
		}

		/// <summary>
		/// Reports query errors to the user; use the silent overload when a failing query is an
		/// expected outcome.
		/// </summary>
		public DataTable SelectOleDbSrvRows(string DataSourceDirectory, string query)
		{
			return SelectOleDbSrvRows(DataSourceDirectory, query, false);
		}

		public DataTable SelectOleDbSrvRows(string DataSourceDirectory, string query, bool silent)
		{
			return SelectOleDbSrvRows(DataSourceDirectory, query, silent, new object[0]);
		}

		/// <summary>
		/// Returns null when the connection cannot be opened (and clears ovladacOleDB) or when the
		/// query fails. With silent true, failures go only to Trace, so callers use null as a
		/// "column or table missing" test.
		/// </summary>
		private DataTable SelectOleDbSrvRows(string DataSourceDirectory, string query, bool silent, params object[] parametry)
		{
			// A new connection per call, closed in finally, so no connection is held open between
			// queries.
			OleDbConnection con = new OleDbConnection(string.Format("Provider=VFPOLEDB.1; Data Source={0};", DataSourceDirectory));
			try
			{
				con.Open();
			}
			catch (InvalidOperationException)
			{
				// The provider raises InvalidOperationException, among others, when it is not
				// registered, which is why the message and the ovladacOleDB flag are tied to it.
				MessageBox.Show(StringResource.GetString("strOleDBError"), StringResource.GetString("strError"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ovladacOleDB = false;
				return null;
			}
			OleDbDataAdapter ad = new OleDbDataAdapter();
			DataSet ds = new DataSet();
			ad.SelectCommand = new OleDbCommand(query, con);
			// Placeholders are bound by position, so the values must come in the order of the "?"
			// marks in the query.
			foreach (object parametr in parametry)
				ad.SelectCommand.Parameters.AddWithValue("?", parametr);
			try
			{
				// When Fill throws before creating a table, the method returns null.
				ad.Fill(ds);
			}
			catch (Exception e)
			{
				if (!silent)
					AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(e));
				else
					Trace.WriteLine(e.Message + "\r\n" + e.StackTrace);
			}
			finally
			{
				con.Close();
			}
			// The returned table still belongs to ds; callers that add it to another DataSet must
			// copy it first.
			if (ds.Tables.Count > 0)
				return ds.Tables[0];
			return null;
		}

		public DataTable SelectTemplOleDbSrvRows(string DataSourceDirectory, string query)
		{
			string sConnection = string.Format("Provider=VFPOLEDB.1; Data Source={0};", DataSourceDirectory);
			OleDbConnection con = new OleDbConnection(sConnection);
			con.Open();
			OleDbDataAdapter ad = new OleDbDataAdapter();
			DataSet ds = new DataSet();
			string klic = "template_";
			// The schema stored under "template_" is read before the fill, so the rows land in its
			// typed columns.
			TextReader tr = new StringReader((string)SdileneObjekty.ModulASPESpravce.VratVychoziKonfiguraci(klic));
			ds.ReadXmlSchema(tr);
			ad.SelectCommand = new OleDbCommand(query, con);
			try
			{
				ad.Fill(ds);
			}
			catch (AspeException ae)
			{
				AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(ae));
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message + "\r\n" + e.StackTrace);
			}
			finally
			{
				con.Close();
			}
			if (ds.Tables.Count > 0)
				return ds.Tables[0];
			return null;
		}

		private bool NejenVybrane()
		{
			// Row 0 is the header; only level-1 rows, the budgets, decide the result.
			for (int i = 1; i != _flex.Rows.Count; i++)
			{
				// True only when every level-1 row is selected, meaning the whole export is
				// imported.
				if (_flex.Rows[i].Node.Level == 1 && object.Equals(_flex[i, "vyber"], false))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Runs on the worker thread through ImportV7Thread.OnOperace. It imports the data for job
		/// mark _stavba and returns the new job code through out_value, which stays null on
		/// failure.
		/// </summary>
		private void ProvedImport(object _context, object status, out object out_value)
		{
			// hotovo ends the polling loop in DoSomeWork, so it is set in finally even when the
			// import throws.
			hotovo = false;
			out_value = null;
			konecOP = false;
			IProgressCallback cb = status as IProgressCallback;
			// This runs on the worker thread, where CallContext is empty; the context captured on
			// the UI thread in AkceClick is restored here.
			CallContext.SetData("ALDEMEX", _context);
			try
			{
				// The second argument tells the import whether every budget was selected.
				imp.Start(_stavba, NejenVybrane());
				out_value = imp.kod__zak;
			}
			catch (Exception ex)
			{
				// Errors are reported here and not rethrown, so the worker thread ends normally
				// and hotovo is still set.
				AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
			}
			finally
			{
				imp.End();
				if (cb != null)
					cb.End();
				hotovo = true;
			}
		}

		/// <summary>
		/// Stores the export folder under "ImportV7Directory"; any failure is ignored and returns
		/// false.
		/// </summary>
		public bool WriteSettingsToDB(object hodnota)
		{
			bool ok = false;
			try
			{
				Konfigurace.ZapisKonfiguraci("ImportV7Directory", hodnota, false);
				ok = true;
			}
			catch (Exception)
			{
			}
			return ok;
		}

		public object ReadSettingsFromDB()
		{
			object hodnota = null;
			try
			{
				// Only InvalidCastException is caught; other failures reach the caller.
				hodnota = Konfigurace.VratKonfiguraci("ImportV7Directory");
			}
			catch (InvalidCastException)
			{
			}
			return hodnota;
		}

		/// <summary>
		/// Runs on a pool thread and drives the progress window from imp every 250 ms. An abort
		/// request only sets imp.Interupt; the loop ends when imp reports Done or ProvedImport sets
		/// hotovo.
		/// </summary>
		private void DoSomeWork(object status)
		{
			IProgressCallback cb = status as IProgressCallback;
			try
			{
				// A 0 to 100 range, matching the Percent value passed to StepTo.
				cb.Begin(0, 100);
				do
				{
					Thread.Sleep(250);
					if (imp != null)
					{
						// Polls every 250 ms; Percent, State and DetailedState are read from
						// another thread while the import runs.
						if (imp.Done)
							break;
						if (cb.IsAborting)
							imp.Interupt = true;
						else
						{
							cb.StepTo((int)imp.Percent);
							cb.SetText(imp.State);
							cb.SetText2(imp.DetailedState);
						}
					}
				} while (!hotovo);
			}
			catch (ThreadAbortException)
			{
			}
			catch (ThreadInterruptedException)
			{
			}
			finally
			{
				if (cb != null)
					cb.End();
			}
		}

		private void ts_OnOperaceHotova(object status)
		{
			// The temp folder is removed as soon as the import ends, so later queries on it are no
			// longer possible.
			ZrusTempFolder();
			// A null status keeps any earlier value.
			if (status != null)
				_vytvorenaVarianta = status;
			konecOP = true;
		}

		/// <summary>
		/// Tag "1" selects every budget with its addenda, "0" clears all, and "-1" inverts each
		/// budget's own selection and clears its addenda. Only level-1 rows are visited directly.
		/// </summary>
		private void CheckByButton(string opt)
		{
			for (int i = 1; i != _flex.Rows.Count; i++)
			{
				if (_flex.Rows[i].Node.Level == 1)
				{
					DataRow dr = _flex.Rows[i].UserData as DataRow;
					switch (opt)
					{
						case "0":
							_flex[i, "vyber"] = false;
							dr["vyber"] = false;
							_AktualizujThrough(_flex.Rows[i].Node, false);
							break;
						case "1":
							_flex[i, "vyber"] = true;
							dr["vyber"] = true;
							_AktualizujThrough(_flex.Rows[i].Node, true);
							break;
						case "-1":
							// Inverts the budget row but clears all its addenda.
							bool vyber = !(bool)dr["vyber"];
							_flex[i, "vyber"] = vyber;
							dr["vyber"] = vyber;
							_AktualizujThrough(_flex.Rows[i].Node, false);
							break;
					}
				}
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// The three select buttons share this handler and differ only in their Tag.
			string opt = (string)(sender as Button).Tag;
			CheckByButton(opt);
		}

		/// <summary>
		/// Works only when the formula comes from the import. The formula is saved first to get a
		/// real key, then the formula editor opens on that single record, and ucZameny1 is
		/// refreshed with the result.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			if (ucZameny1.rbVzZImportu.Checked)
			{
				if (ivz != null && !kf_iv7.k_kv_vytvoren)
				{
					kf_iv7.k_kv = ivz.UlozVzorec();
					kf_iv7.k_sr = ivz.Kod_SR;
					kf_iv7.k_kv_vytvoren = true;
				}
			}
			else
				return;
			// The editor form is disposed when the using block ends, after ucZameny1 has been
			// updated.
			using (frmCisPKV frm = new frmCisPKV())
			{
				frm.pgsCisPKV1.KodVety = kf_iv7.k_kv;
				frm.pgsCisPKV1.MinimalUI = true;
				frm.pgsCisPKV1.GridWhere = "kod = " + kf_iv7.k_kv;
				frm.ShowDialog();
				ucZameny1.PoEditaciCCiselnikuVzorcu(kf_iv7.k_kv);
			}
		}

		private void _flex_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
		{
			// Draws the cell normally, then adds a line across its top.
			if (_flex.Rows[e.Row].IsNode && _flex.Rows[e.Row].Node.Level == 0)
			{
				e.DrawCell();
				Graphics g = e.Graphics;
				Rectangle rc = e.Bounds;
				g.DrawLine(_bdrPen, rc.X, rc.Y, rc.X + rc.Width, rc.Y);
			}
		}

		private void _flex_AfterEdit(object sender, RowColEventArgs e)
		{
			// Only the checkbox column is handled; the other columns are not written back to the
			// DataRow.
			if (_flex.Cols[e.Col].Name == "vyber")
			{
				DataRow dr = _flex.Rows[e.Row].UserData as DataRow;
				try
				{
					// A cleared cell is stored as DBNull in the DataRow.
					if (_flex[e.Row, e.Col] == null)
						dr[_flex.Cols[e.Col].Name] = DBNull.Value;
					else
					{
						// Clearing a budget clears its addenda; ticking an addendum ticks its
						// budget, so no addendum is imported without its budget.
						if (!(bool)_flex[e.Row, e.Col])
							_AktualizujThrough(_flex.Rows[e.Row].Node, (bool)_flex[e.Row, e.Col]);
						if ((bool)_flex[e.Row, e.Col])
							_DejIDoPredchudcu(_flex.Rows[e.Row].Node, true);
						// The DataRow is updated after the children or parents, so it always
						// matches the edited cell.
						dr[_flex.Cols[e.Col].Name] = _flex[e.Row, e.Col];
					}
				}
				catch (Exception)
				{
				}
			}
		}

		private void _DejIDoPredchudcu(Node itNode, bool chk)
		{
			Node nd = itNode;
			// Every ancestor up to the root is set to true in both the DataRow and the grid,
			// whatever the value of chk.
			while ((nd = nd.GetNode(NodeTypeEnum.Parent)) != null)
			{
				(nd.Row.UserData as DataRow)["vyber"] = true;
				_flex[nd.Row.SafeIndex, "vyber"] = true;
			}
		}

		private void _AktualizujThrough(Node itNode, bool chk)
		{
			// Walks every descendant depth first, setting chk in both the DataRow and the grid
			// cell.
			itNode = itNode.GetNode(NodeTypeEnum.FirstChild);
			while (itNode != null)
			{
				(itNode.Row.UserData as DataRow)["vyber"] = chk;
				_flex[itNode.Row.SafeIndex, "vyber"] = chk;
				_AktualizujThrough(itNode, chk);
				itNode = itNode.GetNode(NodeTypeEnum.NextSibling);
			}
		}

		private void rbZakZalozit_CheckedChanged(object sender, System.EventArgs e)
		{
			ProvedKontroluVUtv();
		}

		private void NaplnRichTextbox()
		{
			richTextBox1.Clear();
			richTextBox1.ReadOnly = true;
			try
			{
				// The log path is a static member of ImportR7, shared by every import.
				richTextBox1.LoadFile(ImportR7.logCesta, RichTextBoxStreamType.PlainText);
			}
			catch (Exception)
			{
				// The log can still be held open by the import; this waits in 5 s steps for
				// OnOperaceHotova, then closes the log and retries. It blocks the UI thread while
				// waiting.
				while (!konecOP)
					Thread.Sleep(5000);
				// Once the log file is closed the method calls itself to try loading again.
				if (imp.CloseLogFile())
					NaplnRichTextbox();
				else
					MessageBox.Show(StringResource.GetString("strNepovedloSeZavritLogFile"), StringResource.GetString("strALDEMEX"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// imp is dropped after the log is shown, so a new import needs the form to be shown
			// again through ShowDialog.
			if (imp != null)
				imp = null;
		}

		private void _flexDod_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
		{
			if (_flexDod.Rows[e.Row].IsNode && _flexDod.Rows[e.Row].Node.Level == 0)
			{
				e.DrawCell();
				Graphics g = e.Graphics;
				Rectangle rc = e.Bounds;
				g.DrawLine(_bdrPen, rc.X, rc.Y, rc.X + rc.Width, rc.Y);
			}
		}

		private void _flexDod_BeforeEdit(object sender, RowColEventArgs e)
		{
			// Only the addendum choice can be edited on the conflict page.
			if (_flexDod.Cols[e.Col].Name != "dodatek")
				e.Cancel = true;
		}

		private void _flexDod_AfterEdit(object sender, RowColEventArgs e)
		{
		}

		private void rdbChecked_Change(object sender, System.EventArgs e)
		{
			// Base budgets only need no conflict page; otherwise it goes back at position 2, after
			// the selection page.
			if (((RadioButton)sender).Checked)
			{
				if (wizardControl1.WizardPages.Contains(wizardPage4))
					wizardControl1.WizardPages.Remove(wizardPage4);
			}
			else if (!wizardControl1.WizardPages.Contains(wizardPage4))
				wizardControl1.WizardPages.Insert(2, wizardPage4);
		}

		private void ucAutoLookSR_Dodavatel_OnThreeDotButtonClick(object sender)
		{
			WaitingCursor(this, true);
			object adresar = ReadSettingsFromDB();
			if (adresar != null)
				openFileDialogImp7.InitialDirectory = (string)adresar;
			openFileDialogImp7.RestoreDirectory = true;
			DialogResult dr = openFileDialogImp7.ShowDialog();
			WaitingCursor(this, true);
			if (dr == DialogResult.OK)
			{
				// A confirmed choice goes through the same loading path as a preset path.
				ucAutoLookSoubor.likeTextBox.Text = openFileDialogImp7.FileName;
				PoVyberuSouboruDNR();
				return;
			}
			WaitingCursor(this, false);
			// Cancelling the first file dialog closes the whole wizard, including the one shown
			// from Load.
			Close();
		}

		/// <summary>
		/// Builds a calculation formula from the export tables &lt;prefix&gt;1, 2 and 3 into the
		/// dataset ds_kv, keyed with temporary negative numbers. Call SestavVzorecProZobrazeni
		/// first; UlozVzorec then saves the dataset and swaps the cached type keys for the saved
		/// ones.
		/// </summary>
		public class ImportVzorceZakazky
		{
            /// <summary>
            /// Replaces every decimal literal in a formula with a symbolic constant {K1}, {K2}, ...
            /// and adds a c_kv_koef row with its value. Example: " A*1.05+B*0.5" becomes
            /// "A*{K1}+B*{K2}" with K1=1.05 and K2=0.5.
            /// </summary>
            private class CisSymbKonstantaReplaceovac
            {
                /// <summary>
                /// Formula dataset shared with the outer class; the constants are added to its
                /// c_kv_koef table.
                /// </summary>
                private DataSet ds_kv;

                /// <summary>
                /// Key of the c_kv_pkv row whose formula is being rewritten, written into each
                /// constant row.
                /// </summary>
                private int k_pkv;
                private System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();


                private System.Text.RegularExpressions.Regex r = null;
                private System.Text.RegularExpressions.MatchEvaluator myEvaluator = null;

                /// <summary>
                /// Constant counter; Replacovac resets it for each formula.
                /// </summary>
                private int i = 0;
                public CisSymbKonstantaReplaceovac(DataSet _ds_kv)
                {
                    ds_kv = _ds_kv;

                    // Fixed "." separator so parsing does not depend on the culture of the
                    // machine.
                    provider.NumberDecimalSeparator = ".";
                    provider.NumberGroupSeparator = "";

                    // Only numbers with a decimal point match, so "A*2" is left as it is while
                    // "A*2.5" becomes "A*{K1}".
                    r = new System.Text.RegularExpressions.Regex(@"([0-9]+\.[0-9]+)",
                        System.Text.RegularExpressions.RegexOptions.Singleline);


                    myEvaluator = new System.Text.RegularExpressions.MatchEvaluator(ReplaceDelegate);
                }
                public string ReplaceDelegate(System.Text.RegularExpressions.Match m)
                {
                    i++;
                    // Doubled braces give literal braces, so the first match becomes "{K1}".
                    string s = string.Format("{{K{0}}}",i);
                    // Default is 0.1 (scale 1); it is used only if parsing fails, and that value
                    // is never stored.
                    decimal d = new decimal(0, 0, 0, false, 1);
                    try
                    {
                        // A value that does not parse still gets a placeholder, but no c_kv_koef
                        // row.
                        d = Convert.ToDecimal(m.Value, provider);
                        DataRow dr = ds_kv.Tables["c_kv_koef"].NewRow();
                        dr["k_pkv"] = k_pkv;
                        dr["znacka"] = string.Format("K{0}", i);
                        dr["koef"] = d;
                        ds_kv.Tables["c_kv_koef"].Rows.Add(dr);

                    }
                    catch (Exception _e)
                    {
                        Trace.WriteLine(string.Format("Chyba: {0} {1}", m.Value, _e.Message));
                    }
                    return s;
                }

                /// <summary>
                /// Replaces the decimal literals of one formula and trims the result, so the
                /// leading space added by the caller is removed.
                /// </summary>
                public string Replacovac(string sInput, int _k_pkv)
                {
                    // Numbering restarts for every formula, so K1 is unique only within one k_pkv.
                    i = 0;
                    k_pkv = _k_pkv;
                    return r.Replace(sInput, myEvaluator).Trim();
                }
            }
			/// <summary>
			/// Source rows currently walked: first the "1" table header, then the "3" rows joined
			/// to their "2" formulas.
			/// </summary>
			System.Data.DataTable fxp_dt;
			
			System.Data.DataSet ds_kv;

			int k_kv;
			int k_sr;
			/// <summary>
			/// New rows get descending negative keys starting at -31, below the fixed keys -1..-11
			/// set in SestavVzorec, so temporary keys never collide before saving.
			/// </summary>
			private int i = -30;
			/// <summary>
			/// Next calculation order numbers for directly entered values, calculated type-1 rows
			/// and type-2 rows; they keep counting across both _VytvoreniPKVRekurzi passes.
			/// </summary>
			private int poradi_vypoctu0 = 10;
			private int poradi_vypoctu1 = 60;
			private int poradi_vypoctu2 = 30;
			private int poradi_vypoctu = 0;
			/// <summary>
			/// Set to false before the tree walk; true after the first type-2 row, then null after
			/// the second.
			/// </summary>
			private object jiz_pouzito;
			private ImportR7Common impR7Common;
			private CisSymbKonstantaReplaceovac cSKR;

			public ImportVzorceZakazky(ImportR7Common impR7Common)
			{
				this.impR7Common = impR7Common;
			}
			public int Kod_SR
			{ get { return k_sr; } }
			public int Kod_KV
			{ get { return k_kv; } }

			/// <summary>
			/// Returns the setrid of the first row with the given pkv, or defaultValue. The pkv
			/// values in the export are padded to 10 characters, so callers pass padded text, and
			/// setrid is unboxed as decimal.
			/// </summary>
			private int VratSetridPKVv7(DataTable dt, string pkv, int defaultValue)
			{
				DataRow[] rows = dt.Select(string.Format("pkv = '{0}'", pkv));
				if (rows.Length != 0)
					return (int)(decimal)rows[0]["setrid"];
				return defaultValue;
			}

			/// <summary>
			/// Builds ds_kv with four tables: a default c_kv_seznam record, a copy of the existing
			/// formula types, and empty c_kv_pkv and c_kv_koef tables with the default schemas.
			/// </summary>
			private void VytvorDSKV()
			{
				ds_kv = impR7Common.impHelper.VytvorDefaultniVetu("c_kv_seznam");

				DataSet ds3 = impR7Common.impHelper.VratDataTabulky("c_kv_typy", new string[]{"*"}, "kod>0");

				// Existing types are copied with their data so that the relations can resolve rows
				// that use types already in the database.
				ds_kv.Tables.Add(ds3.Tables[0].Copy());	
				ds_kv.Tables[1].TableName = "c_kv_typy";

				DataSet ds = impR7Common.impHelper.VytvorDefaultniVetu("c_kv_pkv");
				ds_kv.Tables.Add(ds.Tables[0].Clone());	
				ds_kv.Tables[2].TableName = "c_kv_pkv";


				DataSet ds2 = impR7Common.impHelper.VytvorDefaultniVetu("c_kv_koef");
				ds_kv.Tables.Add(ds2.Tables[0].Clone());						
				ds_kv.Tables[3].TableName = "c_kv_koef";
				// These relations are created with foreign key constraints, so every c_kv_pkv row
				// needs an existing formula key and type key, and every constant needs an existing
				// c_kv_pkv key.
				ds_kv.Relations.Add("Rel_c_kv_seznam__c_kv_pkv", ds_kv.Tables["c_kv_seznam"].Columns["kod"], ds_kv.Tables["c_kv_pkv"].Columns["k_kv"]);
				ds_kv.Relations.Add("Rel_c_kv_pkv__c_kv_typy", ds_kv.Tables["c_kv_typy"].Columns["kod"], ds_kv.Tables["c_kv_pkv"].Columns["k_typ_pkv"]);
				ds_kv.Relations.Add("Rel_c_kv_pkv__c_kv_koef", ds_kv.Tables["c_kv_pkv"].Columns["kod"], ds_kv.Tables["c_kv_koef"].Columns["k_pkv"]);
				// Resets all row states to Unchanged before the import rows are added.
				ds_kv.AcceptChanges();
			}

			/// <summary>
			/// Lets the formula lookup module add its display columns to ds_kv, then copies type
			/// data into the rows of types created by this import. The module is released even if
			/// DoplnDataSet fails.
			/// </summary>
			public DataSet DataSetProZobrazeni()
			{
				ImodulCiselnikKVSeznam iMCKVS = SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVSeznam();

				try
				{
					iMCKVS.DoplnDataSet(ref ds_kv);
				}
				finally
				{
					if (iMCKVS != null)
						SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVSeznam();
				}

				foreach (DataRow dr in ds_kv.Tables["c_kv_pkv"].Rows)
				{
					// Negative type keys are types created in this import, not yet in the lookup
					// data, so their display columns are copied from the local c_kv_typy row.
					if ((int)dr["k_typ_pkv"] < 0)
					{
						DataRow dr2 = dr.GetParentRow("Rel_c_kv_pkv__c_kv_typy");
						dr["k_typ_pkv-c_kv_typy-znacka"] = dr2["znacka"];
						dr["k_typ_pkv-c_kv_typy-nazev"] = dr2["nazev"];
						dr["k_typ_pkv-c_kv_typy-typ_pkv"] = dr2["typ_pkv"];
						dr["k_typ_pkv-c_kv_typy-k_ikona"] = dr2["k_ikona"];
					}
				}
				return ds_kv;
			}

		/// <summary>
		/// Returns the display dataset only when a formula was built from the export; otherwise
		/// null, which makes the caller disable the import-formula option.
		/// </summary>
		public DataSet SestavVzorecProZobrazeni()
		{
			if (this.SestavVzorec())
				return this.DataSetProZobrazeni();
			return null;
		}
		/// <summary>
		/// Tests whether the current user's role contains the right s in the mode read from the
		/// "rezim" app setting.
		/// </summary>
		private bool PU(string s)
		{
			return (AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje(s, System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
		}
	/// <summary>
	/// Builds the formula into ds_kv. It returns true only when the "1", "2" and "3" tables yield a
	/// formula; every fallback sets k_kv from g_param and returns false.
	/// </summary>
	public bool SestavVzorec()
	{
		bool kv_create = false;

		string znacka = impR7Common.KonfigIv7.znacka;

		// Only price variant imports build a formula; otherwise the default formula and price
		// matrix from g_param are used and false is returned.
		if (impR7Common.KonfigIv7.typ_var == TypCeny_Varianta.Variantni)
			k_sr = (int)impR7Common.impHelper.VratHodnotu("k_sr_rozvinuty", "g_param",
				"kod>0");
		else
		{
			impR7Common.TraceOut(StringResource.GetString("strImport7BudePouzitDefaultKV"));
			k_sr = (int)impR7Common.impHelper.VratHodnotu("k_sr_rozvinuty", "g_param",
				"kod>0");
			k_kv = (int)impR7Common.impHelper.VratHodnotu("k_kv_nerozvinuty", "g_param",
				"kod>0");

			return false;
		}

		// Without the right to create formulas, or without the "2" table, false is returned and
		// k_kv is not set.
		if (!PU("CIS_KV_new"))
          return kv_create;

		// The "2" table holds the formula texts; without it nothing is built.
		string query = impR7Common.KonfigIv7.prefixFXPfiles + "2.dbf";
		if (!impR7Common.KontrolaOdbcSrvTable(query))
			return kv_create;
                impR7Common.TraceOut(StringResource.GetString("strImport7ImportKV"));

                int sr_setrid = 0;
		int kv_setrid = 0;

                // The tables must exist before types are added, and types must be in the cache
                // before any row refers to them.
                VytvorDSKV();

                PridejKVTypyDoDSKV();
				
				query = impR7Common.KonfigIv7.prefixFXPfiles + "1.dbf";
                // The "1" table supplies the formula header; only its first row is used.
                fxp_dt = impR7Common.SelectTemplOdbcSrvRows(string.Format("SELECT * FROM '{0}'", query), "kv_seznam", "1");
                if (fxp_dt != null && fxp_dt.Rows.Count > 0)
                {
					// The formula mark is limited to 10 characters.
					if (znacka.Length > 10)
						ds_kv.Tables["c_kv_seznam"].Rows[0]["znacka"] = znacka.Substring(0, 10);
					else
						ds_kv.Tables["c_kv_seznam"].Rows[0]["znacka"] = znacka;
					// Key -1 is a placeholder; the rows below refer to it through k_kv until
					// UlozVzorec saves and gets the real key.
					ds_kv.Tables["c_kv_seznam"].Rows[0]["kod"] = -1;
					k_kv = -1;
					ds_kv.Tables["c_kv_seznam"].Rows[0]["nazev"] = fxp_dt.Rows[0]["popis"].ToString().Trim();
					ds_kv.Tables["c_kv_seznam"].Rows[0]["typ_kv"] = 0;
                }
                else
                {
                    Trace.WriteLine(StringResource.GetString("strImportDataBezKV"));
                    k_kv = (int)impR7Common.impHelper.VratHodnotu("k_kv_rozvinuty", "g_param",
                        "kod>0");
                    return false;
                }

					query = impR7Common.KonfigIv7.prefixFXPfiles + "3.dbf";
					string query2 = impR7Common.KonfigIv7.prefixFXPfiles + "2.dbf";
					// Every row of the "3" table, with its formula text from "2" when there is
					// one.
					string s = string.Format("SELECT  T1.*, T2.vzorec,T2.k_pkv FROM '{0}' T1 LEFT OUTER JOIN '{1}' T2 ON T1.kod = T2.k_pkv", query, query2);
					fxp_dt = impR7Common.SelectOdbcSrvRows(s, "kv_vzorce");
					if (fxp_dt != null && fxp_dt.Rows.Count > 0)
					{
						// The setrid values of NC and OC split the exported rows into two bands:
						// rows below NC go under node -2, rows between NC and OC under node -10.
						// The MA lookup result is discarded.
						sr_setrid = VratSetridPKVv7(fxp_dt, "NC        ", -1);
						VratSetridPKVv7(fxp_dt, "MA        ", -1);
						kv_setrid = VratSetridPKVv7(fxp_dt, "OC        ", -1);
						// Fixed tree: OC(-1) has children MA(-10) and NC(-2); MA has Z(-11); NC
						// has N(-3) and C(-4); C has Ci(-5) and Ce(-6). Exported rows found by
						// VratJizZalozenej update these rows instead of adding new ones.
						DataRow dr = ds_kv.Tables["c_kv_pkv"].NewRow();
						dr["kod"] = -1;
						dr["k_predch"] = System.DBNull.Value;
						dr["k_kv"] = k_kv;
						dr["k_typ_pkv"] = impR7Common.PreCachedSLists.sl_kv_typy["OC"];
						dr["vzorec"] = System.DBNull.Value;
						dr["setrid"] = kv_setrid;
						dr["poradi_vypoctu"] = 100;
						dr["typ_vypoctu"] = 2;
						ds_kv.Tables["c_kv_pkv"].Rows.Add(dr);
						dr = ds_kv.Tables["c_kv_pkv"].NewRow();
						dr["kod"] = -10;
						dr["k_predch"] = -1;
						dr["k_kv"] = k_kv;
                        dr["k_typ_pkv"] = impR7Common.PreCachedSLists.sl_kv_typy["MA"];
						dr["vzorec"] = System.DBNull.Value;
                        dr["setrid"] = 1;
						dr["poradi_vypoctu"] = 99;
						dr["typ_vypoctu"] = 2;
						ds_kv.Tables["c_kv_pkv"].Rows.Add(dr);
						dr = ds_kv.Tables["c_kv_pkv"].NewRow();
						dr["kod"] = -11;
						dr["k_predch"] = -10;
						dr["k_kv"] = k_kv;
                        dr["k_typ_pkv"] = impR7Common.PreCachedSLists.sl_kv_typy["Z"];
						dr["vzorec"] = System.DBNull.Value;
						dr["setrid"] = VratSetridPKVv7(fxp_dt, "Z         ", 1);
						dr["poradi_vypoctu"] = 98;
						dr["typ_vypoctu"] = 0;
						ds_kv.Tables["c_kv_pkv"].Rows.Add(dr);
						dr = ds_kv.Tables["c_kv_pkv"].NewRow();
						dr["kod"] = -2;
						dr["k_predch"] = -1;
						dr["k_kv"] = k_kv;
                        dr["k_typ_pkv"] = impR7Common.PreCachedSLists.sl_kv_typy["NC"];
						dr["vzorec"] = System.DBNull.Value;
						dr["setrid"] = 2;
						dr["poradi_vypoctu"] = 98;
						dr["typ_vypoctu"] = 2;
						ds_kv.Tables["c_kv_pkv"].Rows.Add(dr);
                        dr = ds_kv.Tables["c_kv_pkv"].NewRow();
						dr["kod"] = -3;
						dr["k_predch"] = -2;
						dr["k_kv"] = k_kv;
                        dr["k_typ_pkv"] = impR7Common.PreCachedSLists.sl_kv_typy["N"];
						dr["vzorec"] = System.DBNull.Value;
						dr["setrid"] = 100;
						dr["poradi_vypoctu"] = 7;
						dr["typ_vypoctu"] = 0;
						ds_kv.Tables["c_kv_pkv"].Rows.Add(dr);
						dr = ds_kv.Tables["c_kv_pkv"].NewRow();
						dr["kod"] = -4;
						dr["k_predch"] = -2;
						dr["k_kv"] = k_kv;
                        dr["k_typ_pkv"] = impR7Common.PreCachedSLists.sl_kv_typy["C"];
						dr["vzorec"] = System.DBNull.Value;
						dr["setrid"] = 78;
						dr["poradi_vypoctu"] = 100;
						dr["typ_vypoctu"] = 2;
						ds_kv.Tables["c_kv_pkv"].Rows.Add(dr);
						dr = ds_kv.Tables["c_kv_pkv"].NewRow();
						dr["kod"] = -5;
						dr["k_predch"] = -4;
						dr["k_kv"] = k_kv;
                        dr["k_typ_pkv"] = impR7Common.PreCachedSLists.sl_kv_typy["Ci"];
						dr["vzorec"] = System.DBNull.Value;
						dr["setrid"] = 2;
						dr["poradi_vypoctu"] = 5;
						dr["typ_vypoctu"] = 0;
						ds_kv.Tables["c_kv_pkv"].Rows.Add(dr);
						dr = ds_kv.Tables["c_kv_pkv"].NewRow();
						dr["kod"] = -6;
						dr["k_predch"] = -4;
						dr["k_kv"] = k_kv;
                        dr["k_typ_pkv"] = impR7Common.PreCachedSLists.sl_kv_typy["Ce"];
						dr["vzorec"] = System.DBNull.Value;
						dr["setrid"] = 2;
						dr["poradi_vypoctu"] = 6;
						dr["typ_vypoctu"] = 0;
						ds_kv.Tables["c_kv_pkv"].Rows.Add(dr);
						// false lets the second type-2 row reset the type-2 calculation order to
						// 80; after that jiz_pouzito is null and nothing more happens.
						jiz_pouzito = false;
						cSKR = new CisSymbKonstantaReplaceovac(ds_kv);
						// The rows whose parent is marked "*****" are the top-level rows; rows
						// below the NC setrid go under node -2.
						string filter1 = "setrid < " + sr_setrid.ToString();
						string filter2 = "kod_predch= '*****'";
						_VytvoreniPKVRekurzi(filter1, filter2, -2);
						filter1 = string.Format("setrid >{0} AND setrid <{1}", sr_setrid, kv_setrid);
						filter2 = "kod_predch= '*****'";

						// Second pass for the band between NC and OC, attached under node -10.
						_VytvoreniPKVRekurzi(filter1, filter2, -10);

						// Runs after both passes, so every type-2 row added or updated gets its
						// constants.
						ZamenaCisZaSymbKonstanty();
						kv_create = true;
					}
                else
                {
                    k_kv = (int)impR7Common.impHelper.VratHodnotu("k_kv_rozvinuty", "g_param",
                        "kod>0");
                }
                return kv_create;
	}
	/// <summary>
	/// True when the row is type 1 and has no children in the "3" table, meaning its value is
	/// entered directly instead of calculated.
	/// </summary>
	private bool BudePrimoZadanaTyp0(object obj_pkv)
	{
		// Runs the query on every call; the result lists the type-1 rows that no row in the "3"
		// table names as parent.
		bool vratka = false;
		if (obj_pkv != null)
		{
			string pkv = (string)obj_pkv;
			string dotaz =
				string.Format("select pkv, RTRIM(pkv) from '{0}' T1 WHERE (typ_vypoct = 1) AND NOT exist (SELECT kod  FROM '{0}' T2 WHERE T2.kod_PREDCH = T1.kod) ",
				impR7Common.KonfigIv7.prefixFXPfiles + "3.dbf");
			DataTable local_dt = impR7Common.SelectOdbcSrvRows(dotaz, "");
			string filter = string.Format(" pkv = '{0}'",pkv);
			if (local_dt.Select(filter).Length != 0)
				vratka = true;
		}
		return vratka;
	}
	/// <summary>
	/// Returns the first c_kv_pkv row that already uses the cached type key for this mark, or null
	/// when the mark is not cached or not used yet.
	/// </summary>
	private DataRow VratJizZalozenej(string znacka)
	{
		DataRow vratka = null;
			object obj_znacka =	impR7Common.PreCachedSLists.sl_kv_typy[znacka];
			if (obj_znacka != null)
            {
                string filter = string.Format("k_typ_pkv = {0}",obj_znacka.ToString());
				DataRow[] dr = ds_kv.Tables["c_kv_pkv"].Select(filter);
				if (dr.Length != 0)
					vratka = dr[0];
			}
		return vratka;
	}
	/// <summary>
	/// Adds the export rows that match filter1 and filter2 under parent obj_k_predch, then recurses
	/// into each row's children with the same setrid filter.
	/// </summary>
	private void _VytvoreniPKVRekurzi(string filter1, string filter2, object obj_k_predch)
	{
		DataRow[] x = fxp_dt.Select(filter1 + " AND " + filter2);
		// Declared per call, so a row whose typ_vypoct is neither 1 nor 2 reuses the type of the
		// previous row in this call (0 for the first), and poradi_vypoctu keeps its last value.
		byte typ_vypoctu = 0;
		foreach (DataRow dr in x)
		{
			// Each visited row takes the next lower key even when no row is added, so keys have
			// gaps but stay unique.
			i--;
			string pkv = dr["pkv"].ToString().Trim();
			string filter3 = string.Format("kod_predch='{0}'", dr["kod"]);
			int typ_vypoct = (int)dr["typ_vypoct"];

			switch (typ_vypoct)
			{
				case 1:
					if (BudePrimoZadanaTyp0(pkv))
					{
						typ_vypoctu = 0;
						// Calculation order bands: directly entered values from 10, calculated
						// type-1 rows from 60, type-2 rows from 30 (then 80).
						poradi_vypoctu = poradi_vypoctu0++;
					}
					else
					{
						typ_vypoctu = 2;
						poradi_vypoctu = poradi_vypoctu1++;
					}
					break;
				case 2:
					// Example: the first type-2 row gets order 30 and sets jiz_pouzito to true;
					// the second gets 80; later ones get 81, 82 and so on.
					typ_vypoctu = 1;
					if (jiz_pouzito != null)
					{
						if (object.Equals(jiz_pouzito, true))
						{
							poradi_vypoctu = 80;
							poradi_vypoctu2 = 80;
							jiz_pouzito = null;
						}
						else
							jiz_pouzito = true;
					}
					poradi_vypoctu = poradi_vypoctu2++;
					break;
			}

			DataRow nr;
			// A type that already has a row, such as a fixed OC or NC node, updates that row
			// instead of adding another.
			if ((nr = VratJizZalozenej(pkv)) == null)
			{
				nr = ds_kv.Tables["c_kv_pkv"].NewRow();

				// Uses the counter just decremented for this row, which is also the parent key
				// passed to the recursion below.
				nr["kod"] = i;
				nr["k_predch"] = obj_k_predch;
				nr["k_kv"] = k_kv;

				// Types missing from the cache, such as those skipped by _TYP_PKV, are left out
				// together with all their children.
				if (impR7Common.PreCachedSLists.sl_kv_typy[pkv] != null)
				{
                    nr["k_typ_pkv"] = impR7Common.PreCachedSLists.sl_kv_typy[pkv];
					if(dr["vzorec"] != System.DBNull.Value)
					{
						// The leading space matches the form that ZamenaCisZaSymbKonstanty expects
						// before it replaces numbers.
						string am = " " + dr["vzorec"].ToString().Trim();
						nr["vzorec"] = am;
					}
					else
					{
						nr["vzorec"] = System.DBNull.Value;
					}
                    nr["setrid"] = dr["setrid"];
                    nr["poradi_vypoctu"] = poradi_vypoctu;
                    nr["typ_vypoctu"] = typ_vypoctu;
                    ds_kv.Tables["c_kv_pkv"].Rows.Add(nr);

					// Recursing with filter3 walks the children of this row inside the same setrid
					// band.
					_VytvoreniPKVRekurzi(filter1, filter3, i);
				}
			}
			else
			{
				// An updated row takes the formula without a leading space and keeps its original
				// parent; its children are attached under its existing key.
				nr["vzorec"] = dr["vzorec"];
				nr["setrid"] = dr["setrid"];
				nr["typ_vypoctu"] = typ_vypoctu;
				nr["poradi_vypoctu"] = poradi_vypoctu;
				_VytvoreniPKVRekurzi(filter1, filter3, nr["kod"]);
			}
		}
	}
						/// <summary>
						/// Saves ds_kv and its related rows in one transaction and returns the new
						/// formula key. An AspeException rolls the transaction back and is
						/// rethrown.
						/// </summary>
						public int UlozVzorec()
		{
            int k_kvpom = -1;
            int[][] neco;
            try
            {
                impR7Common.impHelper.ZacniTransakci();
                // Returns one array of new keys per table, in table order.
                neco = impR7Common.impHelper.ZalozNoveVetySRelaci(ds_kv, false);
                // The first value of the first table is the saved key of c_kv_seznam. The
                // remaining tables return new keys in row order.
                k_kv = k_kvpom = neco[0][0];
                impR7Common.impHelper.PotvrdTransakci();
            }
            catch (AspeSdilene.AspeException _e)
            {
                impR7Common.impHelper.ZrusTransakci();
                System.Diagnostics.Trace.WriteLine(_e.Message);
                throw;
            }
            // The cached type keys are swapped from the temporary negative ones to the saved ones;
            // this relies on the returned keys being in the same order as the c_kv_typy rows.
            int j = ds_kv.Tables.IndexOf("c_kv_typy");
            // Assumes the saved type keys come back in the same row order as the c_kv_typy table.
            for (int i = 0; i != neco[j].Length; i++)
            {
                string ka = ds_kv.Tables["c_kv_typy"].Rows[i]["znacka"].ToString().Trim();
                impR7Common.PreCachedSLists.sl_kv_typy[ka] = neco[j][i];
            }
            return k_kvpom;
        }

			/// <summary>
			/// Rewrites the formulas of type-2 rows so that their decimal literals become numbered
			/// constants stored in c_kv_koef.
			/// </summary>
			private void ZamenaCisZaSymbKonstanty()
            {
                string sPKV;
                // Only type-2 rows (typ_vypoctu 1) get their numbers turned into constants.
                foreach (DataRow dr in ds_kv.Tables["c_kv_pkv"].Select("typ_vypoctu = 1"))
                {
                    if (dr["vzorec"] != System.DBNull.Value)
                    {
                        // A leading space is added to every formula before replacement; Replacovac
                        // trims the result.
                        sPKV = " " + (string)dr["vzorec"];
						dr["vzorec"] = cSKR.Replacovac(sPKV,(int)dr["kod"]);
					}
                }
                
            }


        /// <summary>
        /// Adds every export formula type whose mark is not in the database yet, with negative keys
        /// -1, -2 and so on, and registers each in the cache.
        /// </summary>
        private void PridejKVTypyDoDSKV()
        {
            string query = impR7Common.KonfigIv7.prefixFXPfiles + "3.dbf";
            // Rows with an empty pkv are skipped.
            string s = string.Format("SELECT pkv, popis, typ_ciseln, k_mj, typ_pkv FROM '{0}' where pkv <> ''", query);
            DataTable dt = null;
            dt = impR7Common.SelectOdbcSrvRows(s, "kv_typy");
            if (dt != null && dt.Rows.Count > 0)
            {
				int cnt = 0;
                foreach (DataRow dr in dt.Rows)
                {
						// Only types not already in the database are added, with negative
						// temporary keys that are also put into the cache so later rows can use
						// them.
						if (!impR7Common.ExistenceUdaju("c_kv_typy", "znacka", dr["pkv"]))
						{
							DataRow n = ds_kv.Tables["c_kv_typy"].NewRow();

							n["znacka"] = dr["pkv"].ToString().Trim();
							n["nazev"] = dr["popis"].ToString().Trim();
                            // Export list types are mapped to this application's codes by
                            // _TYP_CIS.
                            n["typ_ciselniku"] = _TYP_CIS((int)dr["typ_ciseln"]);
							int typ_pkv = _TYP_PKV((int)dr["typ_pkv"]);

                        // Export types that map to -1 are not created.
                        if (typ_pkv != -1)
                        {
							// The key is decremented only for rows that are added, so the keys
							// stay consecutive.
							cnt--;
							n["kod"] = cnt;
                            n["typ_pkv"] = typ_pkv;
                            n["k_ikona"] = 1;
                            n["pouzivat"] = true;
                            ds_kv.Tables["c_kv_typy"].Rows.Add(n);
							// The cache gets the temporary key, which UlozVzorec later replaces
							// with the saved one.
							impR7Common.PreCachedSLists.sl_kv_typy.Add(n["znacka"].ToString(),cnt);
                        }
						}
				}
            }
        }

			/// <summary>
			/// Maps the export list type: 1 to 4 become 2 to 5, and 5 or any other value becomes 1.
			/// Example: 3 gives 4.
			/// </summary>
			private int _TYP_CIS(int old_one)
			{
				switch (old_one)
				{

					case 1:
						return 2;
					case 2:
						return 3;
					case 3:
						return 4;
					case 4:
						return 5;
					case 5:
						return 1;
					default:
						return 1;
				}
			}
			/// <summary>
			/// Maps the export formula row type: 3 and 4 give 4, 5 and 6 give 3, 8 gives 6, and
			/// unknown values give 0. 7 and 9 give -1, which means the type is not created.
			/// </summary>
			private int _TYP_PKV(int old_one)
			{
				switch (old_one)
				{
					case 1:
						return 1;
					case 2:
						return 2;
					case 3:
						return 4;
					case 4:
						return 4;
					case 5:
						return 3;
					case 6:
						return 3;
					case 8:
						return 6;
					case 7:
						return -1;
					case 9:
						return -1;
					default:
						return 0;
				}
			}
		}
	}
}
