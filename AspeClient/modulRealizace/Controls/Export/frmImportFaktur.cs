/*
 * Runs a two-page wizard that imports invoices from a folder of exported table files into the
 * current variant. Choosing a file copies its folder to a temp directory and reads four tables
 * through OLE DB: an invoice preview, the full invoices, the items and the subdeliveries. Items
 * are then matched to the variant's stages, and orderers and suppliers to partners and units by
 * their code text. The main grid lists invoices with a tick box. Ticking or moving to a ticked
 * invoice fills the items and subdeliveries grids for it, and picker dialogs there write fixes
 * back into the shared datasets. Next checks every ticked invoice, hands the datasets to the
 * module's import call and shows the returned log on the second page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using AspeServer.Interface;
using AspeClient.modulCiselniky.pgs;
using AspeClient.modulCiselniky;
using System.Data.OleDb;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.GALVOTO;
using AspeSdilene.Enums;

namespace AspeClient.modulRealizace.Controls.Export
{
    /// <summary>
    /// Only the constructor that takes a variant and a realisation module sets the fields the
    /// loading, picker and import code reads; the parameterless one builds the controls only.
    /// </summary>
    public class frmImportFaktur : AspeBaseForm
    {
        #region variables
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Panel groupBox1;
        private Label label1;
        private OpenFileDialog openFileDialog1;
        private C1.Win.C1FlexGrid.C1FlexGrid fg;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private System.Windows.Forms.RichTextBox richTextBox1;
        /// <summary>
        /// Folder of the chosen file, always ending with a backslash so that folder plus name plus
        /// suffix forms a path.
        /// </summary>
        private string cesta;
        /// <summary>
        /// File name without extension; it is the prefix of every table file read, e.g. "fak" gives
        /// fak1.dff, fak2.dfp and fak3.dfs.
        /// </summary>
        private string jmeno;       

        private IVarianta varianta;
        private ImodulRealizace modulRealizace;   

      

        /// <summary>
        /// Six columns of the invoice table plus the added vyber, ok and k_objednatel columns.
        /// NextClick pairs its rows with dsFaktury by index, so both must keep the row order of the
        /// same file.
        /// </summary>
        private DataSet dsFakNahled;
        private DataSet dsFaktury;
        /// <summary>
        /// Subdelivery rows, extended with a negative key kod and the matched supplier columns; the
        /// picker dialogs update them in place.
        /// </summary>
        private DataSet dsSub;
        /// <summary>
        /// Invoice items; k_etapa holds the matched stage code and kod is made the primary key.
        /// </summary>
        private DataSet dsPolozky;
        /// <summary>
        /// Partners with kod above zero; znackanazev is "znacka - nazev" for display.
        /// </summary>
        private DataSet dsPartneri;
        private DataSet dsUtvary;

        /// <summary>
        /// Holds only the current invoice's subdeliveries; FillFlex rebuilds it and selection
        /// changes clear it.
        /// </summary>
        private DataTable dtSubNahled;
        /// <summary>
        /// Holds only the current invoice's items; k_etapa is a string column so FillFlex can put a
        /// stage description where the code was.
        /// </summary>
        private DataTable dtPolNahled;
        private C1.Win.C1FlexGrid.C1FlexGrid fg_polozky;
        private C1.Win.C1FlexGrid.C1FlexGrid fg_sub;

        /// <summary>
        /// Set as soon as an import is attempted, whether or not it succeeds.
        /// </summary>
        private bool _provedRefreshStromu = false;
        public bool _ProvedRefreshStromu
        {
            get { return _provedRefreshStromu; }
        }

        public ArrayList _KodyObjektu = new ArrayList(); 

        int kod_etapy = 0;
        /// <summary>
        /// Display texts for the orderer and supplier columns: partners under their kod and units
        /// under the negated kod. A partner and a unit with kod 12 therefore land under 12 and -12
        /// without clashing.
        /// </summary>
        Hashtable htObj = new Hashtable();

        /// <summary>
        /// Maps each item kod to the list of dsSub kod values that share its invoice and stage; it
        /// is passed to the import call.
        /// </summary>
        Hashtable htPolSub = new Hashtable();

        /// <summary>
        /// Keys of the external and internal subdelivery types found in the variant's calculation
        /// formula; they stay 0 when the formula has none.
        /// </summary>
        int kod_externi = 0;
        int kod_interni = 0;
        /// <summary>
        /// Temp folder holding the copied files, ending with a backslash; the queries read tables
        /// from here.
        /// </summary>
        string basePath = string.Empty;
        /// <summary>
        /// True while the main grid is being bound, so fg_AfterRowColChange ignores the cursor
        /// moves that binding causes.
        /// </summary>
        private bool nacitase = false;

        private Panel panel1;
        private Button btInverze;
        private Button btNic;
        private Button btVse;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSoubor;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        /// <summary>
        /// Makes the first two wizard pages fill their tab and adds padding. It must run after
        /// InitializeComponent, which creates and adds those two pages.
        /// </summary>
        private void vyhodilDesigner()
        {
            this.wizardControl1.TabControl.TabPages[0].Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[0].Padding =new  System.Windows.Forms.Padding(16);

            this.wizardControl1.TabControl.TabPages[1].Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[1].Padding = new System.Windows.Forms.Padding(16);            
        }
    
        public frmImportFaktur()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            vyhodilDesigner();
            
        }

        public frmImportFaktur( IVarianta varianta, ImodulRealizace modulRealizace)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
             vyhodilDesigner();
            // Finish stays disabled until an import succeeds in wizardControl1_NextClick.
            wizardControl1.FinishButton.Enabled = false;
            this.varianta = varianta;
            this.modulRealizace = modulRealizace;

            wizardPage1.SubTitle = StringResource.GetString("strOption") + ": " + this.varianta.VratPopisDoStromu();            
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportFaktur));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btInverze = new System.Windows.Forms.Button();
            this.btNic = new System.Windows.Forms.Button();
            this.btVse = new System.Windows.Forms.Button();
            this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.fg_sub = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.fg_polozky = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fg_sub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fg_polozky)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2});
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.panel1);
            this.wizardPage1.Controls.Add(this.fg_sub);
            this.wizardPage1.Controls.Add(this.fg_polozky);
            this.wizardPage1.Controls.Add(this.groupBox1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btInverze);
            this.panel1.Controls.Add(this.btNic);
            this.panel1.Controls.Add(this.btVse);
            this.panel1.Controls.Add(this.fg);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // btInverze
            // 
            resources.ApplyResources(this.btInverze, "btInverze");
            this.btInverze.Name = "btInverze";
            this.helpProvider.SetShowHelp(this.btInverze, ((bool)(resources.GetObject("btInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btInverze, resources.GetString("btInverze.ToolTipTitle"));
            this.btInverze.UseVisualStyleBackColor = true;
            this.btInverze.Click += new System.EventHandler(this.btInverze_Click);
            // 
            // btNic
            // 
            resources.ApplyResources(this.btNic, "btNic");
            this.btNic.Name = "btNic";
            this.helpProvider.SetShowHelp(this.btNic, ((bool)(resources.GetObject("btNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btNic, resources.GetString("btNic.ToolTipTitle"));
            this.btNic.UseVisualStyleBackColor = true;
            this.btNic.Click += new System.EventHandler(this.btnic_Click);
            // 
            // btVse
            // 
            resources.ApplyResources(this.btVse, "btVse");
            this.btVse.Name = "btVse";
            this.helpProvider.SetShowHelp(this.btVse, ((bool)(resources.GetObject("btVse.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btVse, resources.GetString("btVse.ToolTipTitle"));
            this.btVse.UseVisualStyleBackColor = true;
            this.btVse.Click += new System.EventHandler(this.btVSe_Click);
            // 
            // fg
            // 
            this.fg.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.fg, "fg");
            this.fg.ExtendLastCol = true;
            this.fg.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.fg.Name = "fg";
            this.fg.Rows.Count = 1;
            this.fg.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.fg.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.fg, ((bool)(resources.GetObject("fg.ShowHelp"))));
            this.fg.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.fg, resources.GetString("fg.ToolTipTitle"));
            this.fg.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fg_AfterRowColChange);
            this.fg.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_AfterEdit);
            this.fg.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_CellButtonClick);
            // 
            // fg_sub
            // 
            resources.ApplyResources(this.fg_sub, "fg_sub");
            this.fg_sub.BackColor = System.Drawing.SystemColors.Window;
            this.fg_sub.ExtendLastCol = true;
            this.fg_sub.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.fg_sub.Name = "fg_sub";
            this.fg_sub.Rows.Count = 1;
            this.fg_sub.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.fg_sub.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.fg_sub, ((bool)(resources.GetObject("fg_sub.ShowHelp"))));
            this.fg_sub.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.fg_sub, resources.GetString("fg_sub.ToolTipTitle"));
            this.fg_sub.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_sub_CellButtonClick);
            // 
            // fg_polozky
            // 
            resources.ApplyResources(this.fg_polozky, "fg_polozky");
            this.fg_polozky.BackColor = System.Drawing.SystemColors.Window;
            this.fg_polozky.ExtendLastCol = true;
            this.fg_polozky.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.fg_polozky.Name = "fg_polozky";
            this.fg_polozky.Rows.Count = 1;
            this.fg_polozky.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.fg_polozky.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.fg_polozky, ((bool)(resources.GetObject("fg_polozky.ShowHelp"))));
            this.fg_polozky.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.fg_polozky, resources.GetString("fg_polozky.ToolTipTitle"));
            this.fg_polozky.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_polozky_CellButtonClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucAutoLookSoubor);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ExpressionFilter = null;
            this.ucAutoLookSoubor.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.ucAutoLookSoubor.ReadOnly = false;
            this.ucAutoLookSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookSoubor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.RVTY;
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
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
            this.wizardPage2.Controls.Add(this.richTextBox1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // frmImportFaktur
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportFaktur";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fg_sub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fg_polozky)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion       


        /// <summary>
        /// Accepts the chosen file only when a .dbc or .df7 file with the same base name sits
        /// beside it, then loads the preview. For C:\data\fak.dbc, cesta becomes "C:\data\" and
        /// jmeno "fak".
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {            
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

            this.cesta = Path.GetDirectoryName(openFileDialog1.FileName);
            this.jmeno = Path.GetFileNameWithoutExtension(openFileDialog1.FileName);

            // Path.GetDirectoryName leaves a drive root such as "C:\" with its backslash and other
            // folders without one, so the slash is added only when missing.
            if (this.cesta.Substring(cesta.Length - 1, 1) != @"\") this.cesta += @"\";

            bool nalezenDbc = File.Exists(this.cesta + this.jmeno + ".dbc") && File.Exists(this.cesta + this.jmeno + ".dbc");
            bool nalezenDf7 = File.Exists(this.cesta + this.jmeno + ".df7") && File.Exists(this.cesta + this.jmeno + ".df7");
            if (nalezenDbc || nalezenDf7)
            {
                this.ucAutoLookSoubor.likeTextBox.Text = openFileDialog1.FileName;
                nactiDataProZobrazeni();
            }
        }         

        /// <summary>
        /// Removes the temp copy with all its contents; a failure is shown in a message box, not
        /// thrown.
        /// </summary>
        private void SmazSouboryZTempu()
        {            
            try
            {
                if (System.IO.Directory.Exists(basePath))
                System.IO.Directory.Delete(basePath, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, StringResource.GetString("strASPE"));
            }
        }

        /// <summary>
        /// TempFileCollection yields a fresh base path, which is used here as a new directory name.
        /// Every file of the source folder is copied there with an upper-cased name, and any .df7
        /// file is copied as jmeno.DBC.
        /// </summary>
        private void ZkopirujSouboryDoTempu()
        {
            System.CodeDom.Compiler.TempFileCollection tmpColl = new System.CodeDom.Compiler.TempFileCollection();
            this.basePath = tmpColl.BasePath + @"\";            

            
            System.IO.Directory.CreateDirectory(this.basePath);
            if (System.IO.Directory.Exists(this.basePath))
            {
                string[] files =  System.IO.Directory.GetFiles(this.cesta);
                for (int i = 0; i < files.Length; i++)
                {
                    System.IO.FileInfo fInfo = new System.IO.FileInfo(files[i]);                    
                    string extention = fInfo.Extension;
                    switch (extention.ToLower())
                    {
                        case ".df7":                            
                            // This copy overwrites an existing target; the default branch does
                            // not, so a second file that maps to the same name raises an
                            // IOException.
                            System.IO.File.Copy(files[i], this.basePath + this.jmeno.ToUpper() + ".DBC", true);
                            break;
                        default:
                            System.IO.File.Copy(files[i], this.basePath + fInfo.Name.ToUpper());
                            break;
                    }
                }
            }
            else
            {
                this.ZkopirujSouboryDoTempu();
            }
        }

        private void nactiDataProZobrazeni()
        {
            // Each load rebuilds the map, and Hashtable.Add would throw on item codes left from a
            // previous file.
            htPolSub.Clear();
            this.ZkopirujSouboryDoTempu();

            // When the formula has several keys of one type, the last one in the sorted list wins.
            SortedList sl = varianta.KalkVzorec.KodySubdodavek();

            for (int i = 0; i < sl.Count; i++)
            {
                if (varianta.KalkVzorec.VratTypPKV(sl.GetKey(i)) == TypPKV_C_KV_TYPY.KV_SUBD_EXT) kod_externi = Convert.ToInt32(sl.GetKey(i));
                if (varianta.KalkVzorec.VratTypPKV(sl.GetKey(i)) == TypPKV_C_KV_TYPY.SubdodavkaInterni) kod_interni = Convert.ToInt32(sl.GetKey(i));
            }

            // New datasets on every load, because Fill appends rows to an existing table and a
            // second file would mix with the first.
            dsFakNahled = new DataSet();
            dsFaktury = new DataSet();
            dsSub = new DataSet();
            dsPolozky = new DataSet();
          
            // The data source is the original folder, but every query names its table by full path
            // in the temp copy, so the copied files are the ones read.
            string connectionString = String.Format("Provider=VFPOLEDB.1; Data Source={0};", this.cesta);

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception ex)
                {
                    // On a failed open the method returns early; the datasets stay new and empty
                    // and the grids keep their old binding.
                    Vyjimky.ZobrazVyjimku(ex, StringResource.GetString("strImportFakConnError"));
                    return;
                }

                OleDbCommand command = new OleDbCommand("", connection);
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter(command);

                try
                {
                    // The invoice file is read twice: six columns for the preview grid and all
                    // columns for the import.
                    command.CommandText = "SELECT ZAKAZKA, FA_CISLO, OBJEDNATEL, SMLOUVA, MESIC, ROK FROM \"" + this.basePath + this.jmeno + "1.dff\"";
                    dataAdapter.Fill(dsFakNahled);

                    command.CommandText = "SELECT * FROM \"" + this.basePath + this.jmeno + "1.dff\"";
                    dataAdapter.Fill(dsFaktury);

                    command.CommandText = "SELECT * FROM \"" + this.basePath + this.jmeno + "2.dfp\"";
                    dataAdapter.Fill(dsPolozky);
                  
                    command.CommandText = "SELECT * FROM \"" + this.basePath + this.jmeno + "3.dfs\"";
                    dataAdapter.Fill(dsSub);

                    dataAdapter.Dispose();                    
                    command.Cancel();
                    command.Connection.Close();
                    connection.Dispose();
                    connection.Close();
                }
                catch (Exception)
                {      
                    // Any read failure shows a message and closes the whole form.
                    MessageBox.Show(this, StringResource.GetString("strImportFakDataError"), StringResource.GetString("strASPE"));

                    dataAdapter.Dispose();
                    command.Cancel();
                    command.Connection.Close();
                    connection.Dispose();
                    connection.Close();

                    this.Close();

                    return;
                }
            }

            // Columns for the matched values; the file does not carry them.
            DataColumn dc = new DataColumn("kod", typeof(int));
            dsSub.Tables[0].Columns.Add(dc);

            dc = new DataColumn("k_dodavatel", typeof(int));
            dsSub.Tables[0].Columns.Add(dc);

            dc = new DataColumn("subdodavatel2", typeof(string));
            dsSub.Tables[0].Columns.Add(dc);            

            dc = new DataColumn("k_faktura_polozka", typeof(string));
            dsSub.Tables[0].Columns.Add(dc);

            dc = new DataColumn("k_typ_pkv", typeof(int));
            dsSub.Tables[0].Columns.Add(dc);
                                    
            // Gives every subdelivery a unique negative key (-1, -2, -3 and so on). It becomes the
            // primary key used by Rows.Find when a supplier is picked in fg_sub_CellButtonClick.
            int dummy = -1;
            foreach (DataRow row in dsSub.Tables[0].Rows)
            {
                row["kod"] = dummy--;
            }

            dsSub.Tables[0].PrimaryKey =  new DataColumn[]{dsSub.Tables[0].Columns["kod"]};

            // vyber starts as DBNull, which every tick check treats the same as false.
            dsFakNahled.Tables[0].Columns.Add("vyber", typeof(Boolean));
            dsFakNahled.Tables[0].Columns.Add("ok", typeof(Boolean));
            dsFakNahled.Tables[0].Columns.Add("k_objednatel", typeof(Int32));

            dsPartneri = varianta.VratVlastnostiZTabulky("c_partneri", new string[] { "kod", "znacka", "rtrim(isnull(znacka,'')) + ' - ' + isnull(nazev,'') as znackanazev" }, "kod > 0");
            dsUtvary = varianta.VratVlastnostiZTabulky("c_utvary", new string[] { "kod", "znacka", "nazev" }, "kod > 0");

            // Hashtable.Add throws on a duplicate key, so partner codes must be unique among
            // themselves, and unit codes likewise.
            htObj.Clear();

            foreach (DataRow row in dsPartneri.Tables[0].Rows)
            {
                htObj.Add(Convert.ToInt32(row["kod"]), row["znackanazev"]);
            }

            foreach (DataRow row in dsUtvary.Tables[0].Rows)
            {
                htObj.Add( -Convert.ToInt32(row["kod"]), row["znacka"].ToString().Trim()+ " - " + row["nazev"].ToString().Trim());
            }

            // The orderer is matched to a partner by znacka. Apostrophes are doubled for
            // DataTable.Select syntax, the first match wins, and an unmatched row keeps
            // k_objednatel null.
            foreach (DataRow row in dsFakNahled.Tables[0].Rows)
            {
                if (row["objednatel"].ToString() != "")
                {
                    DataRow[] nalezene = dsPartneri.Tables[0].Select("znacka = '" + row["objednatel"].ToString().Trim().Replace("'", "''") + "'");
                    if (nalezene.Length > 0)
                    {
                        row["k_objednatel"] = nalezene[0]["kod"];
                    }
                }
            }

            // Reads the stages placed directly under the variant's tree node, by code and znacka.
            DataSet ds = varianta.ProvedPrikazVracejiciData("select r_etapy_var.kod, r_etapy_var.znacka from r_strom inner join r_etapy_var on r_strom.k_vety = r_etapy_var.kod where r_strom.k_predch =" + ((IRstrom)varianta).KodRStrom);

            // Every k_etapa is reset first, so only the stage matching below decides which rows
            // end up with a stage.
            foreach (DataRow row in dsPolozky.Tables[0].Rows)
            {
                row["k_etapa"] = DBNull.Value;
            }
            foreach (DataRow row in dsSub.Tables[0].Rows)
            {
                row["k_etapa"] = DBNull.Value;
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataRow[] nalezene;

                // A stage without znacka takes the rows whose etapa is null. When two stages share
                // a znacka, the later one overwrites the earlier.
                if (row["znacka"] == DBNull.Value)
                {
                    nalezene = dsPolozky.Tables[0].Select("etapa is null");
                }
                else
                {
                    nalezene = dsPolozky.Tables[0].Select("etapa ='" + row["znacka"].ToString().Trim().Replace("'", "''") + "'");
                }
                foreach (DataRow poz in nalezene)
                {
                    poz["k_etapa"] = row["kod"];
                }

                if (row["znacka"] == DBNull.Value)
                {
                    nalezene = dsSub.Tables[0].Select("etapa is null");
                }
                else
                {
                    nalezene = dsSub.Tables[0].Select("etapa ='" + row["znacka"].ToString().Trim().Replace("'", "''") + "'");
                }
                foreach (DataRow poz in nalezene)
                {
                    poz["k_etapa"] = row["kod"];
                }
            }

            // An item's subdeliveries are the dsSub rows with the same stage and invoice.
            // htPolSub.Add throws if two items share a kod.
            foreach (DataRow poz in dsPolozky.Tables[0].Rows)
            {
                string filtr = "k_etapa = '" + poz["k_etapa"].ToString() + "' and k_faktura = '" + poz["k_faktura"].ToString() + "'";
                DataRow[] subdod = dsSub.Tables[0].Select(filtr);

                ArrayList alSubids = new ArrayList();
                for (int r = 0; r < subdod.Length; r++)                    
                    alSubids.Add(subdod[r]["kod"]);

                htPolSub.Add(poz["kod"], alSubids);
            }

            // Detail table for the items grid of the current invoice; FillFlex fills it.
            dtPolNahled = new DataTable();
            dc = new DataColumn("kod", typeof(string));
            dtPolNahled.Columns.Add(dc);

            dc = new DataColumn("fa_cislo", typeof(string));
            dtPolNahled.Columns.Add(dc);
            dc = new DataColumn("cerpano", typeof(decimal));
            dtPolNahled.Columns.Add(dc);
            dc = new DataColumn("old_etapa", typeof(string));
            dtPolNahled.Columns.Add(dc);
            dc = new DataColumn("k_etapa", typeof(string));
            dtPolNahled.Columns.Add(dc);            

            // Detail table for the subdeliveries grid; k_dodavatel holds a unit or partner code
            // depending on typ_dodavatele.
            dtSubNahled = new DataTable();
            dc = new DataColumn("kod", typeof(int));
            dtSubNahled.Columns.Add(dc);

            dc = new DataColumn("fa_cislo", typeof(string));
            dtSubNahled.Columns.Add(dc);
            dc = new DataColumn("etapa", typeof(string));
            dtSubNahled.Columns.Add(dc);
            dc = new DataColumn("subd", typeof(decimal));
            dtSubNahled.Columns.Add(dc);
            dc = new DataColumn("k_typ_pkv", typeof(string));
            dtSubNahled.Columns.Add(dc);

            dc = new DataColumn("typ_dodavatele", typeof(string));
            dtSubNahled.Columns.Add(dc);

            dc = new DataColumn("old_dodavatel", typeof(string));
            dtSubNahled.Columns.Add(dc);
            dc = new DataColumn("k_dodavatel", typeof(int));
            dtSubNahled.Columns.Add(dc);
            dc = new DataColumn("new_dodavatel", typeof(string));
            dtSubNahled.Columns.Add(dc);            

            foreach (DataRow row in dsSub.Tables[0].Rows)
            {
                // Supplier types are shifted down by one: 2 and 3 become 1 and 2, and 4 and 5
                // become 3 and 4. Rows without a supplier get the same shift, so the later
                // switches see one numbering.
                int typSub = GlobalObj.VratJakoIntIDBnull(row["typ_dodavatele"]);
                // Example: a row of type 4 is stored as 3, but the switch below still uses 4, the
                // value read before the shift, and looks it up among partners.
                if (typSub >= 2 && typSub <= 5)
                    row["typ_dodavatele"] = typSub - 1;
                if (row["subdodavatel"] != DBNull.Value)
                {
                    switch (typSub)
	                {
                        case 2:
                        case 3:
                                // Types 2 and 3 are looked up among units and 4 and 5 among
                                // partners. Rows with any other type keep their values.
                                row["k_typ_pkv"] = kod_interni;

                                DataRow[] uNalzene = dsUtvary.Tables[0].Select("znacka = '" + row["subdodavatel"].ToString().Trim().Replace("'", "''") + "'");
                                if (uNalzene.Length > 0)
                                {
                                    row["k_provadi"] = uNalzene[0]["kod"];
                                    row["subdodavatel2"] = row["subdodavatel"].ToString().Trim();
                                }
                                else
                                {
                                    row["k_provadi"] = DBNull.Value;
                                    row["subdodavatel2"] = DBNull.Value;
                                }
                        break;
                        case 4:
                        case 5:
                                row["k_typ_pkv"] = kod_externi;

                                DataRow[] pNalzene = dsPartneri.Tables[0].Select("znacka = '" + row["subdodavatel"].ToString().Trim().Replace("'", "''") + "'");
                                if (pNalzene.Length > 0)
                                {
                                    row["k_dodavatel"] = pNalzene[0]["kod"];
                                    row["subdodavatel2"] = row["subdodavatel"].ToString().Trim();
                                }
                                else
                                {
                                    row["k_dodavatel"] = DBNull.Value;
                                    row["subdodavatel2"] = DBNull.Value;
                                }
                                break;
	                }
                }
            }

            // Makes the items findable by kod in fg_polozky_CellButtonClick; a duplicate kod
            // throws here.
            dsPolozky.Tables[0].PrimaryKey = new DataColumn[] { dsPolozky.Tables[0].Columns["kod"] };
            
            nacitase = true;
            // Binding moves the grid cursor, which would run fg_AfterRowColChange on a
            // half-configured grid without the flag.
            fg.SetDataBinding(dsFakNahled.Tables[0], "");
            nacitase = false;

            // Moves are positional: index 0 is the grid's fixed column, and the added columns
            // follow the six queried ones. Changing the SELECT column list changes which columns
            // move.
            fg.Cols.Move(7, 1);
            fg.Cols.Move(8, 5);


            fg.Cols["vyber"].Caption = "";

            fg.Cols["ok"].Visible = false;
            fg.Cols["zakazka"].Caption = StringResource.GetString("strStavbaCe");
            fg.Cols["fa_cislo"].Caption = StringResource.GetString("strInvoice");
            fg.Cols["mesic"].Caption = StringResource.GetString("strmesicVelk");
            fg.Cols["rok"].Caption = StringResource.GetString("strRokVelk");
            fg.Cols["objednatel"].Caption = StringResource.GetString("strPuvObj");

            fg.Cols["k_objednatel"].Caption = StringResource.GetString("strObjd");
            // The ellipsis button opens the partner picker in fg_CellButtonClick, and the DataMap
            // shows the htObj text for the stored code.
            fg.Cols["k_objednatel"].ComboList = "...";
            fg.Cols["k_objednatel"].DataMap = htObj;
            fg.Cols["k_objednatel"].Width = 120;
            fg.Cols["k_objednatel"].TextAlign = TextAlignEnum.LeftCenter;
            fg.Cols["smlouva"].Caption = StringResource.GetString("strSML");

            return;
            
        }

        /// <summary>
        /// Returns false with an empty log when the import throws; the error has then already been
        /// shown to the user.
        /// </summary>
        private bool importuj(out string log)
        {
            this._provedRefreshStromu = true;
            string l = "";
            try
            {
                // The full datasets go to the import, including rows of unticked invoices; the
                // vyber column copied in NextClick travels with dsFaktury.
                l = modulRealizace.ImportFaktur(dsFaktury, dsPolozky, dsSub,varianta, htPolSub);
                
            }
            catch (Exception ex)
            {
                Vyjimky.ZobrazVyjimku(ex,StringResource.GetString("strErrorOccurredDuringImport"));

                log = l;
                return false;
            }

            log = l;
            return true;
        }
             


        /// <summary>
        /// Finds the invoice by its number (searching from row 1, past the header), refills the
        /// detail grids for it and puts the cursor on the cell that still needs a value. Items are
        /// found by kod as text; subdeliveries need an int because their kod column is typed int.
        /// </summary>
        private void NastavSelectNaChybu(string znacka_fak, string kod_pol, bool polozky)
        {
            int row;

            int nalRow = fg.FindRow(znacka_fak, 1, fg.Cols["fa_cislo"].Index, true);
            FillFlex(nalRow);
            
            if (polozky)
            {
                row = fg_polozky.FindRow(kod_pol, 1, fg_polozky.Cols["kod"].Index, true);
                fg_polozky.Select(row, fg_polozky.Cols["k_etapa"].Index, true);
            }
            else
            {
                row = fg_sub.FindRow(Convert.ToInt32(kod_pol), 1, fg_sub.Cols["kod"].Index, true);
                fg_sub.Select(row, fg_sub.Cols["k_dodavatel"].Index, true);
            }

            return;
        }

        
        #region events

        /// <summary>
        /// Rebuilds both detail grids for main-grid row erow. The invoice is found by fa_cislo
        /// through a primary key set on each call, which throws if two invoices share a number.
        /// Items and subdeliveries are then picked by the invoice's kod.
        /// </summary>
        private void FillFlex(int erow)
        {

            dtPolNahled.Rows.Clear();
            dtSubNahled.Rows.Clear();

            dsFaktury.Tables[0].PrimaryKey = new DataColumn[] { dsFaktury.Tables[0].Columns["fa_cislo"] };
            DataRow row = dsFaktury.Tables[0].Rows.Find(fg[erow, "fa_cislo"]);
            string k_faktury = row["kod"].ToString();


            string filtr = "k_faktura = '" + k_faktury + "'";
            DataRow[] nalezene = dsPolozky.Tables[0].Select(filtr);
            foreach (DataRow row2 in nalezene)
            {
                DataRow newrow = dtPolNahled.NewRow();
                newrow["kod"] = row2["kod"];
                newrow["fa_cislo"] = fg[erow, "fa_cislo"];
                newrow["k_etapa"] = row2["k_etapa"];
                newrow["cerpano"] = row2["cerpano"];
                newrow["old_etapa"] = row2["etapa"];
                dtPolNahled.Rows.Add(newrow);
            }

            filtr = "k_faktura = '" + k_faktury + "'";
            nalezene = dsSub.Tables[0].Select(filtr);
            foreach (DataRow row2 in nalezene)
            {
                DataRow newrow = dtSubNahled.NewRow();
                newrow["kod"] = Convert.ToInt32(row2["kod"]);
                newrow["fa_cislo"] = fg[erow, "fa_cislo"];
                newrow["typ_dodavatele"] = row2["typ_dodavatele"];

                newrow["k_typ_pkv"] = row2["k_typ_pkv"].ToString();
                newrow["etapa"] = row2["etapa"];
                newrow["subd"] = row2["subd"];
                newrow["old_dodavatel"] = row2["subdodavatel"];
                // The shifted type selects where the supplier code comes from: 1 and 2 read the
                // unit in k_provadi, 3 and 4 the partner in k_dodavatel. A file type 5 becomes 4
                // and reads k_dodavatel.
                switch (GlobalObj.VratJakoIntIDBnull(row2["typ_dodavatele"]))
                {
                    case 1:
                    case 2:
                        if (row2["k_provadi"] != DBNull.Value)
                        {
                            newrow["k_dodavatel"] = row2["k_provadi"];
                        }

                        break;
                    case 3:
                    case 4:
                        if (row2["k_dodavatel"] != DBNull.Value)
                        {
                        newrow["k_dodavatel"] = row2["k_dodavatel"];
                    }

                    break;
                }

                if (row2["subdodavatel2"] != DBNull.Value)
                {
                    newrow["new_dodavatel"] = row2["subdodavatel2"];
                }
                dtSubNahled.Rows.Add(newrow);                
            }
            //sloupce polzozek
            fg_polozky.SetDataBinding(dtPolNahled, "");

            fg_polozky.Cols["kod"].Caption = StringResource.GetString("strPOlozka");
            fg_polozky.Cols["kod"].Visible = false;
            fg_polozky.Cols["fa_cislo"].Caption = StringResource.GetString("strInvoice");
            fg_polozky.Cols["cerpano"].Caption = StringResource.GetString("strUsed");
            fg_polozky.Cols["old_etapa"].Caption = StringResource.GetString("strPuvEt");
            fg_polozky.Cols["old_etapa"].Width = 120;
            fg_polozky.Cols["k_etapa"].Caption = StringResource.GetString("strEtVelk");
            fg_polozky.Cols["k_etapa"].ComboList = "...";
            fg_polozky.Cols["k_etapa"].Width = 120;


            // Each stage code is replaced by its "znacka-nazev" text, one query per row, and the
            // code itself is kept in Row.UserData. vsechnyPolozkyOK only tests for null, so the
            // text still counts as filled.
            for (int ii = 1; ii < fg_polozky.Rows.Count; ii++)
            {
                if (fg_polozky[ii, "k_etapa"] != null && fg_polozky[ii, "k_etapa"] != System.DBNull.Value)
                {
                    string popis = this.varianta.VratVlastnostiZTabulky("r_etapy_var", new String[] { "isnull(znacka,'') + '-' + nazev" }, "kod = " + fg_polozky[ii, "k_etapa"]).Tables[0].Rows[0][0].ToString().Trim();

                   fg_polozky.Rows[ii].UserData = fg_polozky[ii, "k_etapa"];
                   fg_polozky[ii, "k_etapa"]= popis;
                }
            }
            //sloupce subdodavek                                    
            fg_sub.SetDataBinding(dtSubNahled, "");
            fg_sub.Cols["fa_cislo"].Caption = StringResource.GetString("strInvoice");

            fg_sub.Cols["old_dodavatel"].Caption = StringResource.GetString("strPuvDOD");
            fg_sub.Cols["old_dodavatel"].Width = 120;
            fg_sub.Cols["new_dodavatel"].Caption = StringResource.GetString("Dodavatel");
            // Hidden, but vsechnyPolozkyOK reads it to decide whether the invoice is complete.
            fg_sub.Cols["k_dodavatel"].Visible = false;
            fg_sub.Cols["subd"].Caption = StringResource.GetString("strPrice");
            fg_sub.Cols["subd"].Format = "### ### ##0.00";
            fg_sub.Cols["etapa"].Caption = StringResource.GetString("strEtVelk");

            fg_sub.Cols["new_dodavatel"].TextAlign = TextAlignEnum.LeftCenter;
            fg_sub.Cols["new_dodavatel"].ComboList = "...";
            fg_sub.Cols["new_dodavatel"].DataMap = htObj;
            fg_sub.Cols["new_dodavatel"].Width = 120;
            fg_sub.Cols["k_typ_pkv"].Visible = false;
            fg_sub.Cols["kod"].Visible = false;
            fg_sub.Cols["typ_dodavatele"].Visible = false;
        }
        #endregion

        #region wizardControl events

        /// <summary>
        /// Requires a chosen file. The tick state of every preview row is then copied into
        /// dsFaktury by index. For each ticked invoice the chosen orderer is copied too, and every
        /// item must have a stage and every subdelivery a unit or partner. The first gap shows a
        /// message, selects the cell and cancels the step. Otherwise the import runs; on success
        /// the log is shown and Back and Cancel are disabled.
        /// </summary>
        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.ucAutoLookSoubor.likeTextBox.Text.Equals(string.Empty))
            {
                MessageBox.Show(StringResource.GetString("strNeniZadanaCestaExportu"), StringResource.GetString("strASPE"));
                e.Cancel = true;
                return;
            }
            wizardControl1.FinishButton.Enabled = false;

            // The column is added only once, so pressing Next again after a cancelled step reuses
            // it.
            if (!dsFaktury.Tables[0].Columns.Contains("vyber")) dsFaktury.Tables[0].Columns.Add("vyber", typeof(bool));

            for (int i = 0; i < dsFaktury.Tables[0].Rows.Count; i++)
            {
                dsFaktury.Tables[0].Rows[i]["vyber"] = dsFakNahled.Tables[0].Rows[i]["vyber"];

                if (dsFakNahled.Tables[0].Rows[i]["vyber"] is bool && (bool)dsFakNahled.Tables[0].Rows[i]["vyber"])
                {
                    dsFaktury.Tables[0].Rows[i]["k_objednatel"] = dsFakNahled.Tables[0].Rows[i]["k_objednatel"];

                    string strFilter = "k_faktura = '" + dsFaktury.Tables[0].Rows[i]["kod"].ToString() + "'";

                    DataRow[] nalezene = dsPolozky.Tables[0].Select(strFilter);
                    foreach (DataRow poz in nalezene)
                    {
                        if (poz["k_etapa"] == DBNull.Value)
                        {
                            MessageBox.Show(this, StringResource.GetString("strImportFakNotMatched"), StringResource.GetString("strASPE"));

                            this.NastavSelectNaChybu(dsFaktury.Tables[0].Rows[i]["fa_cislo"].ToString(), poz["kod"].ToString(), true);
                            e.Cancel = true;
                            return;
                        }
                    }

                    nalezene = dsSub.Tables[0].Select(strFilter);
                    foreach (DataRow poz in nalezene)
                    {
                        // A subdelivery counts as matched when either the partner or the unit
                        // field is set.
                        if (poz["k_dodavatel"] == DBNull.Value && poz["k_provadi"] == DBNull.Value)
                        {
                            MessageBox.Show(this, StringResource.GetString("strImportFakNotMatched_s"), StringResource.GetString("strASPE"));

                            this.NastavSelectNaChybu(dsFaktury.Tables[0].Rows[i]["fa_cislo"].ToString(), poz["kod"].ToString(), false);

                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
            string log;
            if (this.importuj(out log))
            {
                richTextBox1.Text = log;
                wizardControl1.SelectedIndex = 1;
                wizardControl1.FinishButton.Enabled = true;
                wizardControl1.CancelButton.Enabled = false;
                wizardControl1.BackButton.Enabled = false;
            }
          

        }

        private void wizardControl1_CancelClick(object sender, System.EventArgs e)
        {
            // Asks for confirmation before closing; answering No keeps the wizard open.
            if (MessageBox.Show(this, StringResource.GetString("strImportFakCancel"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                this.Close();
        }

        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Only the tick column matters: ticking loads the invoice's details, unticking empties
        /// them, and in both cases the row's colour is re-evaluated.
        /// </summary>
        private void fg_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (fg.Cols[e.Col].Name == "vyber")
            {
                this.wizardControl1.FinishButton.Enabled = false;
                wizardControl1.NextButton.Enabled = true;
                if (fg[e.Row, "vyber"] is bool && (bool)fg[e.Row, "vyber"])
                {                    
                    this.FillFlex(e.Row);
                }
                else
                {
                    dtPolNahled.Rows.Clear();
                    dtSubNahled.Rows.Clear();
                }
                this.vsechnyPolozkyOK();
            }            
        }

        private void fg_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            frmCisPartneri frm = new frmCisPartneri();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The grid is bound to the preview table, so the picked partner code goes straight
                // into dsFakNahled, from which NextClick copies it.
                fg[e.Row, "k_objednatel"] = frm.pgsCisPartneri1.KodVety;
            }
        }

   

        /// <summary>
        /// Only a picked stage with a code above zero is kept. Its znacka is shown in the grid, its
        /// code goes to UserData and to the dsPolozky row found by the item's kod.
        /// </summary>
        private void fg_polozky_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            frmVyberEtapy frm = new frmVyberEtapy(this.varianta);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.KodObjektu > 0)
                {
                    fg_polozky[e.Row, "k_etapa"] = frm.ZnackaObjektu;
                    fg_polozky.Rows[e.Row].UserData = frm.KodObjektu;
                    DataRow row = dsPolozky.Tables[0].Rows.Find(fg_polozky[e.Row, "kod"]);
                    row["k_etapa"] = frm.KodObjektu;
                }
            }
            this.vsechnyPolozkyOK();
        }

        private void fg_sub_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            #region
            // Uses the shifted type: 1 and 2 pick a unit, 3 and 4 a partner. Any other value opens
            // no dialog.
            switch (fg_sub[e.Row, "typ_dodavatele"].ToString())
            {
                case "1":
                case "2":
                    frmCisUtvary frmU = new frmCisUtvary();
                    // The unit picker is opened for the unit type with the highest level; the
                    // query must return a row, or Rows[0] throws.
                    DataSet dsn = varianta.ProvedPrikazVracejiciData("SELECT kod from c_typy_utvaru WHERE uroven = (SELECT max(uroven) from c_typy_utvaru)");
                    int kod_dodavatel = Convert.ToInt32(dsn.Tables[0].Rows[0]["kod"]);

                    if (frmU.ShowDialog(kod_dodavatel) == DialogResult.OK)
                    {
                        fg_sub[e.Row, "k_dodavatel"] = Convert.ToInt32(frmU.pgsCisUtvary1.KodVety);
                        fg_sub[e.Row, "new_dodavatel"] = frmU.pgsCisUtvary1.Veta["znacka"].ToString().Trim();

                        // The grid row's negative kod finds the matching dsSub row, and the pick
                        // is written both to the grid and to the data used by the import.
                        DataRow rowU = dsSub.Tables[0].Rows.Find(fg_sub[e.Row, "kod"]);
                        rowU["k_provadi"] = Convert.ToInt32(frmU.pgsCisUtvary1.KodVety);
                        rowU["k_typ_pkv"] = kod_interni;
                        try
                        {
                            // Links the subdelivery to the first item shown in the items grid; the
                            // empty catch leaves the field unchanged when that lookup throws, as
                            // when the grid has no item rows.
                            rowU["k_faktura_polozka"] = fg_polozky[1, "kod"];

                        }
                        catch { }
                        rowU["subdodavatel"] = fg_sub[e.Row, "new_dodavatel"];
                    }
                    break;
                case "3":
                case "4":
                    frmCisPartneri frmP = new frmCisPartneri();
                    if (frmP.ShowDialog() == DialogResult.OK)
                    {
                        fg_sub[e.Row, "k_dodavatel"] = Convert.ToInt32(frmP.pgsCisPartneri1.KodVety);
                        fg_sub[e.Row, "new_dodavatel"] = frmP.pgsCisPartneri1.Veta["znacka"].ToString().Trim();

                        DataRow rowP = dsSub.Tables[0].Rows.Find(fg_sub[e.Row, "kod"]);
                        rowP["k_dodavatel"] = frmP.pgsCisPartneri1.KodVety;
                        rowP["k_typ_pkv"] = kod_externi;
                        try
                        {
                            rowP["k_faktura_polozka"] = fg_polozky[1, "kod"];

                        }
                        catch { }
                        rowP["subdodavatel"] = fg_sub[e.Row, "new_dodavatel"];
                    }
                    break;
                default:
                    break;
            }
            #endregion                
            this.vsechnyPolozkyOK();
        }

        /// <summary>
        /// Decides the state of the current main-grid row only, since the detail grids hold just
        /// that invoice. It is complete when ticked and every stage and supplier cell is filled.
        /// Unticked or complete rows get the window colour; a ticked row with a gap, or a row whose
        /// tick is still DBNull, turns light coral.
        /// </summary>
        private void vsechnyPolozkyOK()
        {
            bool vse = false;
            if (fg[fg.Row, "vyber"] is bool) vse = (bool)fg[fg.Row, "vyber"];

            for (int i = 1; i < fg_polozky.Rows.Count; i++)
            {
                if (fg_polozky[i, "k_etapa"] == null) vse = false;
                if (fg_polozky[i, "k_etapa"] == DBNull.Value) vse = false;
            }
            

            for (int i = 1; i < fg_sub.Rows.Count; i++)
            {
                if (fg_sub[i, "k_dodavatel"] == null) vse = false;
                if (fg_sub[i, "k_dodavatel"] == DBNull.Value) vse = false;
            }

            fg[fg.Row, "ok"] = vse;
            if ((fg[fg.Row, "vyber"] is bool && !(bool)fg[fg.Row, "vyber"]) | vse) fg.Rows[fg.Row].StyleNew.BackColor = Color.FromKnownColor(KnownColor.Window); else fg.Rows[fg.Row].StyleNew.BackColor = Color.LightCoral;
        }

        /// <summary>
        /// The details are always cleared, and reloaded only when the cursor moves to another row
        /// whose invoice is ticked.
        /// </summary>
        private void fg_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            if (nacitase) return;
            dtPolNahled.Rows.Clear();
            dtSubNahled.Rows.Clear();
            
            if (e.NewRange.TopRow != e.OldRange.TopRow)
            {
                if (fg[e.NewRange.TopRow, "vyber"] is bool && (bool)fg[e.NewRange.TopRow, "vyber"])
                {
                    FillFlex(e.NewRange.TopRow);
                }                
            }            
        }

        /// <summary>
        /// Ticks every invoice. Moving the cursor to the header and back to row 1 raises
        /// fg_AfterRowColChange, which loads the first invoice's details; the header cell holds no
        /// bool, so the first move loads nothing.
        /// </summary>
        private void btVSe_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in this.dsFakNahled.Tables[0].Rows)
            {
                row["vyber"] = true;
            }
            if (dsFakNahled.Tables[0].Rows.Count>0)
            {
                fg.Select(0, 1);
                fg.Select(1, 1);
            }
            
        }

      

        /// <summary>
        /// Unticks every invoice; the same cursor moves clear the detail grids.
        /// </summary>
        private void btnic_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in this.dsFakNahled.Tables[0].Rows)
            {
                row["vyber"] = false;
            }
            if (dsFakNahled.Tables[0].Rows.Count > 0)
            {
                fg.Select(0, 1);
                fg.Select(1, 1);
            }
        }

        /// <summary>
        /// Flips every tick, counting DBNull as unticked, so untouched rows become ticked.
        /// </summary>
        private void btInverze_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in this.dsFakNahled.Tables[0].Rows)
            {
                row["vyber"] = !(row["vyber"] is bool && (bool)row["vyber"]);
            }
            if (dsFakNahled.Tables[0].Rows.Count > 0)
            {
                fg.Select(0, 1);
                fg.Select(1, 1);
            }
        }

     

        /// <summary>
        /// Same file check as button1_Click, with the .dbc file tried before the .df7 one; any
        /// other choice leaves the text box and the data as they were.
        /// </summary>
        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {
            #region widnows explorer
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.cesta = Path.GetDirectoryName(openFileDialog1.FileName);
                this.jmeno = Path.GetFileNameWithoutExtension(openFileDialog1.FileName);

                if (this.cesta.Substring(cesta.Length - 1, 1) != @"\") { this.cesta += @"\"; };

                if (File.Exists(this.cesta + this.jmeno + ".dbc") && File.Exists(this.cesta + this.jmeno + ".dbc"))
                {
                    this.ucAutoLookSoubor.likeTextBox.Text = openFileDialog1.FileName;
                    nactiDataProZobrazeni();
                }
                else if (File.Exists(this.cesta + this.jmeno + ".df7") && File.Exists(this.cesta + this.jmeno + ".df7"))
                {
                    this.ucAutoLookSoubor.likeTextBox.Text = openFileDialog1.FileName;
                    nactiDataProZobrazeni();
                }
                else
                {
                }
            }
            #endregion
        }

        private void wizardControl1_Load(object sender, EventArgs e)
        {

        }
    }
}
