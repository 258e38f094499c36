/*
 * A two-page wizard form that imports an offer file into the current variant. On page 0 the user
 * picks a file, whose folder is remembered in the configuration, and a supplier. The check button
 * reads the file, wraps it in an in-memory zip archive when it is not already one, initialises the
 * importer and runs its check, listing the log in listBoxKontrola. Finish then runs the import and
 * shows the outcome on page 1. The flags _vstupniKontrolaOK and _vyssiAgregaceOK decide through
 * nastavButtony whether Finish is enabled, and the two option checkboxes are loaded from the
 * configuration at construction and saved on closing.
 */
#region Using Generic

using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

#endregion

#region Using Aspe

using AspeServer.Interface;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;
using AspeClient.modulCiselniky;
using AspeClient.modulAspe;

#endregion

namespace AspeClient.modulNabidky.ImportNabidek
{
    /// <summary>
    /// One instance keeps the importer created by the last successful check, and the import step
    /// reuses it, so the check must run before Finish on page 0 can do anything.
    /// </summary>
    public class frmImportNabidek8 : AspeBaseForm
    {
		//Další controly, definované v designeru
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private System.Windows.Forms.ImageList imageList1;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ListBox listBox1;
		/// <summary>
		/// Full path of the chosen file. An empty string means no file has been chosen yet, and the
		/// supplier handlers test for that before enabling the check button.
		/// </summary>
		private String XC4File = string.Empty;
        /// <summary>
        /// Folder of the chosen file, written to the configuration so the next open dialog starts
        /// there.
        /// </summary>
        private string XC4Path = string.Empty;
		private OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonKontrolaNabidek;
		private System.Windows.Forms.Button button2;
		private ucAutoLookUpTextBox ucAutoLookUp_Dodavatel;
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox listBoxKontrola;
        /// <summary>
        /// Result of the last check. It must be true, together with _vyssiAgregaceOK, for Finish on
        /// page 0 to be enabled. Choosing a file, resolving a supplier code, toggling an option and
        /// finishing an import all set it back to false.
        /// </summary>
        private bool _vstupniKontrolaOK = false;
        /// <summary>
        /// Starts true and is set to false only by the check, when higher aggregation is allowed
        /// for the variant but the file's items do not contain it.
        /// </summary>
        private bool _vyssiAgregaceOK = true;
        /// <summary>
        /// Passed to the importer's Init. Only the parameterised constructor sets it; the
        /// parameterless one leaves it false.
        /// </summary>
        private bool TELDAREL;
        /// <summary>
        /// Passed to the importer's Init and used by the constructor to pick the window title.
        /// </summary>
        private AspeSdilene.Enums.Transformace transformace = AspeSdilene.Enums.Transformace.TELDAREL;
        /// <summary>
        /// Current variant. It is cast to IRstrom for KodVety and to IPrvek whose Parent is read as
        /// IZakazka. The parameterless constructor leaves it null, so the check and the report need
        /// the other constructor.
        /// </summary>
        private AspeServer.Interface.IVarianta iVar;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxNekontrolovatKL;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxNekontrolovatNazev;

        /// <summary>
        /// List of SloupecCheckbox values read from the configuration, which NactiKonfig applies to
        /// the checkboxes.
        /// </summary>
        private ArrayList IsolateStorageStavy;
        /// <summary>
        /// True only while nactiKonfiguraci runs; the FormClosing handler skips saving while it is
        /// set.
        /// </summary>
        private bool nacitaSeKonfigurace = false;
        private object obj_konfig = null;
        /// <summary>
        /// Set only when the stored configuration cast to a non-empty ArrayList.
        /// </summary>
        private bool confReadSucc = false;
        private SdileneCtrls.TextBoxs.AspeButtonTextbox aspeButtonTextboxFilePath;
        /// <summary>
        /// Stays null until inicImportovac reads a file. button2 and the page-0 Finish button
        /// become usable only after a successful check, and both dereference this field.
        /// </summary>
        private AspeServer.Interface.IImportovacNabA8 importovac = null;

        /// <summary>
        /// Generovaný kód pro constructor
        /// </summary>
        public frmImportNabidek8()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.wizardControl1.TabControl.Dock = DockStyle.Fill;

            // Runs after InitializeComponent because it writes to the checkboxes. Their
            // CheckedChanged handlers then reset _vstupniKontrolaOK, which is still false at that
            // point.
            nactiKonfiguraci();
        }

        /// <summary>
        /// Kontruktor včetně potřebných inicializačních hodnot
        /// </summary>
        /// <param name="_iVar">Aktuální varianta</param>
        /// <param name="teldarel">když se importuje ndska tak true</param>
        public frmImportNabidek8(AspeServer.Interface.IVarianta _iVar, bool teldarel, AspeSdilene.Enums.Transformace transf)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.wizardControl1.TabControl.Dock = DockStyle.Fill;

            iVar = _iVar;
            TELDAREL = teldarel;
            transformace = transf;
            // The title tests run in order and the last match wins. For example, teldarel true
            // with transf MMR ends with the strImportMMR title.
            if (TELDAREL)
            {
                this.Text = StringResource.GetString("strImportTELDAREL");
            }
            if (transformace == AspeSdilene.Enums.Transformace.MMR)
            {
                this.Text = StringResource.GetString("strImportMMR");
            }
            if (transformace == AspeSdilene.Enums.Transformace.XDC)
            {
                this.Text = StringResource.GetString("strImportXDC");
            }

            nactiKonfiguraci();
        }

        /// <summary>
        /// Stays -1 until Import returns a code, so a failed or skipped import leaves KodNabidka at
        /// -1 for the caller.
        /// </summary>
        int kodNab = -1;
        public int KodNabidka
        {
            get { return kodNab; }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportNabidek8));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.aspeButtonTextboxFilePath = new AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox();
            this.checkBoxNekontrolovatKL = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxNekontrolovatNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonKontrolaNabidek = new System.Windows.Forms.Button();
            this.ucAutoLookUp_Dodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.listBoxKontrola = new System.Windows.Forms.ListBox();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = ((System.Drawing.Image)(global::AspeClient.modulNabidky.Properties.Resources.aspe_logo_66x66_1));
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.aspeButtonTextboxFilePath);
            this.wizardPage1.Controls.Add(this.checkBoxNekontrolovatKL);
            this.wizardPage1.Controls.Add(this.checkBoxNekontrolovatNazev);
            this.wizardPage1.Controls.Add(this.label2);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.buttonKontrolaNabidek);
            this.wizardPage1.Controls.Add(this.ucAutoLookUp_Dodavatel);
            this.wizardPage1.Controls.Add(this.groupBox1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // aspeButtonTextboxFilePath
            // 
            this.aspeButtonTextboxFilePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.aspeButtonTextboxFilePath.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.aspeButtonTextboxFilePath.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("aspeButtonTextboxFilePath.ButtonIcon")));
            resources.ApplyResources(this.aspeButtonTextboxFilePath, "aspeButtonTextboxFilePath");
            this.aspeButtonTextboxFilePath.Name = "aspeButtonTextboxFilePath";
            this.toolTip.SetToolTipTitle(this.aspeButtonTextboxFilePath, resources.GetString("aspeButtonTextboxFilePath.ToolTipTitle"));
            this.aspeButtonTextboxFilePath.ButtonClick += new System.EventHandler(this.aspeButtonTextboxFilePath_ButtonClick);
            // 
            // checkBoxNekontrolovatKL
            // 
            resources.ApplyResources(this.checkBoxNekontrolovatKL, "checkBoxNekontrolovatKL");
            this.checkBoxNekontrolovatKL.Name = "checkBoxNekontrolovatKL";
            this.helpProvider.SetShowHelp(this.checkBoxNekontrolovatKL, ((bool)(resources.GetObject("checkBoxNekontrolovatKL.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxNekontrolovatKL, resources.GetString("checkBoxNekontrolovatKL.ToolTipTitle"));
            this.checkBoxNekontrolovatKL.UseVisualStyleBackColor = true;
            this.checkBoxNekontrolovatKL.CheckedChanged += new System.EventHandler(this.checkBoxNekontrolovatKL_CheckedChanged);
            // 
            // checkBoxNekontrolovatNazev
            // 
            resources.ApplyResources(this.checkBoxNekontrolovatNazev, "checkBoxNekontrolovatNazev");
            this.checkBoxNekontrolovatNazev.Name = "checkBoxNekontrolovatNazev";
            this.helpProvider.SetShowHelp(this.checkBoxNekontrolovatNazev, ((bool)(resources.GetObject("checkBoxNekontrolovatNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxNekontrolovatNazev, resources.GetString("checkBoxNekontrolovatNazev.ToolTipTitle"));
            this.checkBoxNekontrolovatNazev.UseVisualStyleBackColor = true;
            this.checkBoxNekontrolovatNazev.CheckedChanged += new System.EventHandler(this.checkBoxNekontrolovatNazev_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // buttonKontrolaNabidek
            // 
            resources.ApplyResources(this.buttonKontrolaNabidek, "buttonKontrolaNabidek");
            this.buttonKontrolaNabidek.Name = "buttonKontrolaNabidek";
            this.helpProvider.SetShowHelp(this.buttonKontrolaNabidek, ((bool)(resources.GetObject("buttonKontrolaNabidek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonKontrolaNabidek, resources.GetString("buttonKontrolaNabidek.ToolTipTitle"));
            this.buttonKontrolaNabidek.Click += new System.EventHandler(this.buttonKontrolaNabidek_Click);
            // 
            // ucAutoLookUp_Dodavatel
            // 
            this.ucAutoLookUp_Dodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_Dodavatel.ExpressionFilter = "";
            this.ucAutoLookUp_Dodavatel.FirstBoxWidth = 96;
            this.ucAutoLookUp_Dodavatel.FirstTextBoxVisible = false;
            resources.ApplyResources(this.ucAutoLookUp_Dodavatel, "ucAutoLookUp_Dodavatel");
            this.ucAutoLookUp_Dodavatel.Name = "ucAutoLookUp_Dodavatel";
            this.ucAutoLookUp_Dodavatel.ReadOnly = false;
            this.ucAutoLookUp_Dodavatel.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Dodavatel.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_Dodavatel, ((bool)(resources.GetObject("ucAutoLookUp_Dodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Dodavatel, resources.GetString("ucAutoLookUp_Dodavatel.ToolTipTitle"));
            this.ucAutoLookUp_Dodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.DODAVATEL;
            this.ucAutoLookUp_Dodavatel.OnMHDVyberUdaje += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnMHDVyberUdajeCallBack(this.ucAutoLookUp_Investor_OnMHDVyberUdaje);
            this.ucAutoLookUp_Dodavatel.Leave += new System.EventHandler(this.ucAutoLookUp_Dodavatel_Leave);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.listBoxKontrola);
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // listBoxKontrola
            // 
            resources.ApplyResources(this.listBoxKontrola, "listBoxKontrola");
            this.listBoxKontrola.Name = "listBoxKontrola";
            this.helpProvider.SetShowHelp(this.listBoxKontrola, ((bool)(resources.GetObject("listBoxKontrola.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.listBoxKontrola, resources.GetString("listBoxKontrola.ToolTipTitle"));
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.listBox1);
            this.wizardPage3.Controls.Add(this.label3);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.Name = "listBox1";
            this.helpProvider.SetShowHelp(this.listBox1, ((bool)(resources.GetObject("listBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.listBox1, resources.GetString("listBox1.ToolTipTitle"));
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
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "dnr";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            this.openFileDialog1.FilterIndex = 2;
            // 
            // frmImportNabidek8
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmImportNabidek8";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportNabidek8_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Sets the wizard buttons for the current page index. On page 0 Finish reads as import and
        /// is enabled only when both check flags are true, while Next and Back are always off. On
        /// page 1 Finish reads as close and Back is on. Any other index leaves the buttons as they
        /// are.
        /// </summary>
        private void nastavButtony()
        {
            switch (wizardControl1.SelectedIndex)
            {
                case 0: // 0. krok
                    {
                        wizardControl1.FinishButton.Text = StringResource.GetString("strImportovat");
                        if (_vstupniKontrolaOK && _vyssiAgregaceOK)
                            wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                        else
                            wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                        wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                        wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                        break;
                    }
                case 1: // 1. krok
                    {
                        wizardControl1.FinishButton.Text = StringResource.GetString("strZavrit");
                        wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                        wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                        wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                        break;
                    }
            }
        }

        #region UdalostiControlu

        #region Textbox
        /// <summary>
        /// Picks the file to import, starting in the stored folder. On OK it records the file and
        /// its folder and invalidates any earlier check. The check button is enabled only when the
        /// supplier lookup already holds an int code.
        /// </summary>
        private void aspeButtonTextboxFilePath_ButtonClick(object sender, EventArgs e)
        {
            // A null result, including the case where readSettingsFromDB swallows an
            // InvalidCastException, leaves the dialog's own initial directory in place.
            object vysl = readSettingsFromDB();
            if (vysl != null)
                openFileDialog1.InitialDirectory = vysl.ToString();
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //přidělení textu a cesty do globálních proměnných
                XC4File = aspeButtonTextboxFilePath.Text = openFileDialog1.FileName;
                XC4Path = Path.GetDirectoryName(XC4File);
                //přetrvání cesty k poslednímu otevřenému souboru v databázi
                writeSettingsToDB(XC4Path);

                // A new file makes the previous check log and its report meaningless, so both are
                // cleared.
                _vstupniKontrolaOK = false;
                listBoxKontrola.Items.Clear();
                button2.Enabled = false;

                // The check button needs a resolved supplier, meaning KodX holds a boxed int. A
                // null or non-int value fails this test.
                if (this.ucAutoLookUp_Dodavatel.likeTextBox.KodX is int)
                {
                    buttonKontrolaNabidek.Enabled = true;
                    wizardPage1.SubTitle = StringResource.GetString("strProvedteKontroluImportu");
                }
                else
                {
                    buttonKontrolaNabidek.Enabled = false;
                    wizardPage1.SubTitle = StringResource.GetString("strVyberteDodavatele");
                }
                nastavButtony();
            }
        }
        #endregion

        #region Button
        /// <summary>
        /// Builds the printable check report from the table returned by LogKontroly. It inserts a
        /// header row at the top holding the parent job's znacka and nazev plus the supplier text,
        /// appends a verdict row at the end, and prints the table.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DataTable kontrola = importovac.LogKontroly;
            bool vyssi_agregace = importovac.VyssiAgregace;

            //přidání informací o atributu "dodavatel"
            bool povolVyssiAgregace = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(((AspeServer.Interface.IRstrom)iVar).KodVety);
            DataRow novyRadekDodavatel = kontrola.NewRow();

            #region Info o nabídce do reportu
            string hlavicka_nabidky = string.Empty;
            DataSet nad_zakazka = ((AspeServer.Interface.IPrvek)(((AspeServer.Interface.IPrvek)iVar).Parent as AspeServer.Interface.IZakazka)).VratVlastnosti("znacka", "nazev");
            // Example: znacka "Z1 " and nazev " Most" give "Z1 - Most". A non-string value such as
            // DBNull drops that part but keeps the separator, so a missing znacka gives " - Most".
            // With no rows the header stays empty.
            if (nad_zakazka != null && nad_zakazka.Tables.Count > 0 && nad_zakazka.Tables[0].Rows.Count > 0)
            {
                if (nad_zakazka.Tables[0].Rows[0]["znacka"] is string)
                {
                    hlavicka_nabidky = nad_zakazka.Tables[0].Rows[0]["znacka"].ToString().Trim();
                }
                hlavicka_nabidky += " - ";
                if (nad_zakazka.Tables[0].Rows[0]["nazev"] is string)
                {
                    hlavicka_nabidky += nad_zakazka.Tables[0].Rows[0]["nazev"].ToString().Trim();
                }
            }

            novyRadekDodavatel["kontrola_typ"] = hlavicka_nabidky;
            #endregion

            novyRadekDodavatel["vysledek"] = this.ucAutoLookUp_Dodavatel.likeTextBox.Text;
            // Inserting at index 0 puts the job header and supplier ahead of the check rows in the
            // printout.
            kontrola.Rows.InsertAt(novyRadekDodavatel, 0);

            DataRow novyRadek = kontrola.NewRow();

            // When aggregation is allowed but the file lacks it, the *2 valid or invalid string is
            // followed by the strPolozkyNabNeobsahujiVyssiAgr2 note. In every other case the plain
            // strDataValid or strDataInvalid string is used.
            if (povolVyssiAgregace)
            {
                if (vyssi_agregace)
                {
                    novyRadek["kontrola_typ"] = _vstupniKontrolaOK ? StringResource.GetString("strDataValid") : StringResource.GetString("strDataInvalid");
                }
                else
                {
                    novyRadek["kontrola_typ"] = _vstupniKontrolaOK ? StringResource.GetString("strDataValid2") + StringResource.GetString("strPolozkyNabNeobsahujiVyssiAgr2") : StringResource.GetString("strDataInvalid2") + StringResource.GetString("strPolozkyNabNeobsahujiVyssiAgr2");
                }
            }
            else
            {
                novyRadek["kontrola_typ"] = _vstupniKontrolaOK ? StringResource.GetString("strDataValid") : StringResource.GetString("strDataInvalid");
            }
            kontrola.Rows.Add(novyRadek);

            AspeClient.Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.ImportNabidkyA8, kontrola);
        }
        #endregion

        #region ucAutoLookUp_Dodavatel
        /// <summary>
        /// Runs when a supplier is chosen in the lookup. It clears the old log and disables the
        /// report. An empty text disables checking and Finish and shows an error, without touching
        /// the check flag. A resolved int code resets the check and enables the check button only
        /// if a file is already chosen.
        /// </summary>
        private void ucAutoLookUp_Investor_OnMHDVyberUdaje(object zdroj, bool Changed)
        {
            listBoxKontrola.Items.Clear();
            button2.Enabled = false;
            if (this.ucAutoLookUp_Dodavatel.likeTextBox.Text == "")
            {
                this.buttonKontrolaNabidek.Enabled = false;
                // This sets the button's Enabled property directly instead of going through
                // nastavButtony.
                wizardControl1.FinishButton.Enabled = false;
                MessageBox.Show(StringResource.GetString("strZnackaDodavatelNesmiBytPrazdna"), StringResource.GetString("strError"), MessageBoxButtons.OK);
                return;
            }

            if (this.ucAutoLookUp_Dodavatel.likeTextBox.KodX is int)
            {
                _vstupniKontrolaOK = false;

                if (XC4File.Equals(string.Empty))
                {
                    buttonKontrolaNabidek.Enabled = false;
                    wizardPage1.SubTitle = StringResource.GetString("strVyberteDataKImportu");
                }
                else
                {
                    buttonKontrolaNabidek.Enabled = true;
                    wizardPage1.SubTitle = StringResource.GetString("strProvedteKontroluImportu");
                }
                nastavButtony();
            }
        }
        #endregion

        #region buttonKontrolaNabidek
        /// <summary>
        /// Resets both flags and reads the file through inicImportovac. It runs the importer's
        /// check for the variant's KodVety and renders each log row into listBoxKontrola and into
        /// the text _zaloha, then appends the verdict lines. If initialisation fails it shows a
        /// message, and the flags stay in a state that keeps Finish disabled.
        /// </summary>
        private void buttonKontrolaNabidek_Click(object sender, EventArgs e)
        {
            _vstupniKontrolaOK = false;
            _vyssiAgregaceOK = true;
            if (inicImportovac())
            {
                _vstupniKontrolaOK = importovac.KontrolaXMLSouboru(((AspeServer.Interface.IRstrom)iVar).KodVety, true);

                DataTable kontrola = importovac.LogKontroly;
                bool vyssi_agregace = importovac.VyssiAgregace;

                this.listBoxKontrola.Items.Clear();
                // BeginUpdate suspends redrawing while many lines are added; the finally block
                // always calls EndUpdate.
                this.listBoxKontrola.BeginUpdate();
                string _zaloha = "";
                try
                {
                    this.listBoxKontrola.Items.Add(StringResource.GetString("strProtokolOKontroleDat"));
                    this.listBoxKontrola.Items.Add("");
                    // _zaloha mirrors each listbox line, with \n separators, so the same protocol
                    // text can be handed to the importer.
                    _zaloha += StringResource.GetString("strProtokolOKontroleDat") + "\n\n";

                    //chyby a upozornění
                    foreach (DataRow dr in kontrola.Rows)
                    {
                        // Example row: kontrola_typ "Cena", vysledek "chyba", veta "12", chybna h.
                        // "5" gives "Cena - chyba - 12 - <strChybnaHodnota>: 5". vysledek is added
                        // only when kontrola_typ is present; without kontrola_typ a line with veta
                        // starts with " - ". The columns veta, chybna h. and spravna h. must exist
                        // in the table.
                        string temp = string.Empty;
                        if (dr["kontrola_typ"] != System.DBNull.Value)
                        {
                            temp += dr["kontrola_typ"].ToString();

                            if (dr["vysledek"] != System.DBNull.Value)
                            {
                                temp += " - " + dr["vysledek"].ToString();
                            }

                        }
                        if (dr["veta"] != System.DBNull.Value)
                        {
                            temp += " - " + dr["veta"].ToString();
                        }
                        if (dr["chybna h."] != System.DBNull.Value)
                        {
                            temp += " - " + StringResource.GetString("strChybnaHodnota") + ": " + dr["chybna h."].ToString();
                        }
                        if (dr["spravna h."] != System.DBNull.Value)
                        {
                            temp += " - " + StringResource.GetString("strSpravnaHodnota") + ": " + dr["spravna h."].ToString();
                        }
                        this.listBoxKontrola.Items.Add(temp);
                        _zaloha += temp + "\n";
                    }

                    //výsledky kontrol
                    if (ModulASPESpravce.povolVyssiAgregace(((AspeServer.Interface.IRstrom)iVar).KodVety))
                    {
                        if (vyssi_agregace)
                        {
                            if (_vstupniKontrolaOK)
                            {
                                this.listBoxKontrola.Items.Add("=============================================================");
                                this.listBoxKontrola.Items.Add(StringResource.GetString("strKontrolaDatVPoradku"));
                                _zaloha += "=============================================================\n";
                                _zaloha += StringResource.GetString("strKontrolaDatVPoradku") + "\n";
                            }
                        }

                        else
                        {
                            if (_vstupniKontrolaOK)
                            {
                                this.listBoxKontrola.Items.Add("=============================================================");
                                this.listBoxKontrola.Items.Add(StringResource.GetString("strKontrolaDatVPoradku2"));
                                _zaloha += "=============================================================\n";
                                _zaloha += StringResource.GetString("strKontrolaDatVPoradku2") + "\n";
                            }
                            this.listBoxKontrola.Items.Add("=============================================================");
                            this.listBoxKontrola.Items.Add(StringResource.GetString("strPolozkyNabNeobsahujiVyssiAgr"));
                            _zaloha += "=============================================================\n";
                            _zaloha += StringResource.GetString("strPolozkyNabNeobsahujiVyssiAgr") + "\n";
                            _vyssiAgregaceOK = false;
                        }
                    }
                    else
                    {
                        if (_vstupniKontrolaOK)
                        {
                            this.listBoxKontrola.Items.Add("=============================================================");
                            this.listBoxKontrola.Items.Add(StringResource.GetString("strKontrolaDatVPoradku"));
                            _zaloha += "=============================================================\n";
                            _zaloha += StringResource.GetString("strKontrolaDatVPoradku") + "\n";
                        }
                    }


                    // The failure line is appended when either the data check or the aggregation
                    // condition fails.
                    if (!_vstupniKontrolaOK || !_vyssiAgregaceOK)
                    {
                        this.listBoxKontrola.Items.Add("=============================================================");
                        this.listBoxKontrola.Items.Add(StringResource.GetString("strKontrolaDatFail"));
                        _zaloha += "=============================================================\n";
                        _zaloha += StringResource.GetString("strKontrolaDatFail") + "\n";
                    }
                }
                finally
                {
                    // In finally, so the importer receives the protocol gathered so far even if
                    // rendering a row throws.
                    importovac.PoznamkaVar = _zaloha;

                    this.listBoxKontrola.EndUpdate();
                }
                // The report button is enabled only on the branch where the importer was
                // initialised, since button2_Click reads from it.
                button2.Enabled = true;
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strInicializaceSelhala"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            if (_vstupniKontrolaOK && _vyssiAgregaceOK)
            {
                wizardPage1.SubTitle = StringResource.GetString("strStiskneteDokoncit");
            }
            else
            {
                wizardPage1.SubTitle = StringResource.GetString("strVyberteDataKImportu");
            }

            nastavButtony();
        }
        #endregion

        /// <summary>
        /// Initial state: Finish is disabled until a check has passed.
        /// </summary>
        private void wizardControl1_Load(object sender, EventArgs e)
        {
            wizardControl1.FinishButton.Text = StringResource.GetString("strImportovat");
            wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;

        }

        #region Události z wizzarda
        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            nastavButtony();
        }

        /// <summary>
        /// Going back from the result page sets index 0 explicitly.
        /// </summary>
        private void wizardControl1_BackClick(object sender, CancelEventArgs e)
        {
            switch (wizardControl1.SelectedIndex)
            {
                case 1:
                    {
                        wizardControl1.SelectedIndex = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// On page 0 Finish runs the import and moves to the result page whether or not the import
        /// succeeded, because failures are listed there. On page 1 Finish closes the form.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            switch (wizardControl1.SelectedIndex)
            {
                case 0: // 0. krok
                    provedImportNabidek();
                    wizardControl1.SelectedIndex = 1;
                    break;
                case 1: // 1. krok
                    Close();
                    break;
            }
        }

        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #endregion

        //metody - XC4Parser
        private bool testZip(System.IO.FileStream fs)
        {
            // Compares the first five bytes with a fixed signature. A file shorter than five bytes
            // fails the count test. The stream is rewound both before and after, so the caller
            // reads from the start either way.
            bool ret = false;

            byte[] hlavicka = new byte[5];
            fs.Seek(0, SeekOrigin.Begin);
            //HEX 50 4B 03 04 14
            if (5 == fs.Read(hlavicka, 0, 5) &&
                hlavicka[0] == 0x50 &&
                hlavicka[1] == 0x4B &&
                hlavicka[2] == 0x03 &&
                hlavicka[3] == 0x04 &&
                hlavicka[4] == 0x14)
            {
                ret = true;
            }
            fs.Seek(0, SeekOrigin.Begin);

            return ret;
        }

        /// <summary>
        /// Wraps the whole input stream into a new in-memory zip archive with a single entry. With
        /// nazev "tmpXML" the entry is "tmpXML.xml". The caller owns the returned stream, whose
        /// position is left at its end.
        /// </summary>
        private System.IO.MemoryStream zazipuj(System.IO.Stream ms1, string nazev)
        {
            string _nazev = "file1.xml";

            if (nazev != null || nazev != "")
            {
                _nazev = nazev + ".xml";
            }

            // cteno first sizes the 2048-byte buffer and is then reused as the count of bytes each
            // Read returned.
            int cteno = 2048;
            byte[] data = new byte[cteno];


            ms1.Seek(0, SeekOrigin.Begin);


            MemoryStream msout = new MemoryStream();
            ICSharpCode.SharpZipLib.Zip.ZipOutputStream outStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(msout);
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(_nazev);
            outStream.PutNextEntry(entry);
            outStream.SetLevel(5); // 0 - store only to 9 - means best compression
            while (true)
            {
                cteno = ms1.Read(data, 0, data.Length);
                // Read returns 0 at the end of the input, which ends the copy loop.
                if (cteno <= 0) break;
                outStream.Write(data, 0, cteno);
            }
            // Finish completes the archive without closing msout, so the caller can still seek and
            // read it.
            outStream.Finish();

            return msout;
        }

        /// <summary>
        /// Načte zadaný soubor (případně jej zabalí do zipu) a inicializuje importovač
        /// </summary>
        /// <returns></returns>
        private bool inicImportovac()
        {
            // Returns true only when the file was read into soubor. An IOException on opening, or
            // a file of 100 bytes or fewer, returns false and leaves the importer unchanged. On
            // success the importer is taken, initialised with the bytes, then given the supplier
            // code and the two options, in that order.
            byte[] soubor = null;
            bool konecNacitani = false;
            try
            {
            // FileShare.None makes the open fail with an IOException when another process holds
            // the file, and the catch below turns that into false.
            using (System.IO.FileStream fs = new System.IO.FileStream(XC4File, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None))
            {
                System.IO.FileInfo adresar = new System.IO.FileInfo(XC4File);

                // Files at or below 100 bytes leave konecNacitani false, so no importer is created
                // for them.
                if (adresar.Length > 100) // zde je to pouite jen pro zamezeni chybe u nejakych mlich souboru
                {
                    if (testZip(fs)) // archiv?
                    {
                        soubor = new byte[adresar.Length];
                        fs.Seek(0, SeekOrigin.Begin);
                        fs.Read(soubor, 0, soubor.Length);

                        fs.Close();
                        konecNacitani = true;
                    }
                    else
                    {
                        // Content that is not an archive is wrapped, so Init gets either the
                        // original archive bytes or the wrapped ones.
                        using (MemoryStream ms = zazipuj(fs, "tmpXML"))
                        {
                            soubor = new byte[ms.Length];
                            ms.Seek(0, SeekOrigin.Begin);
                            ms.Read(soubor, 0, soubor.Length);

                            fs.Close();
                            ms.Close();
                            konecNacitani = true;
                        }
                    }
                }
            }
            }
            catch (System.IO.IOException)
            {
                return false;
            }

            // On success the importer is taken from VratImportovacNabA8 again, so options changed
            // since the last check take effect.
            if (konecNacitani && soubor != null)
            {
                //inicializace parseru
                importovac = GlobalObj.modulAspeI.VratImportovacNabA8;

                importovac.Init(soubor, TELDAREL, transformace);

                // The direct cast relies on KodX being an int, which the handlers ensure before
                // enabling the check button.
                importovac.KodDodavatele = (int)this.ucAutoLookUp_Dodavatel.likeTextBox.KodX;
                importovac.NekontrolovatNazev = checkBoxNekontrolovatNazev.Checked;
                importovac.NekontrolovatKL = checkBoxNekontrolovatKL.Checked;
            }

            return konecNacitani;
        }

        /// <summary>
        /// Stores the folder under the key "ImportNabidekV7Directory". Any exception is swallowed
        /// and reported as false.
        /// </summary>
        private bool writeSettingsToDB(object hodnota)
        {
            bool vysledek = false;
            try
            {
                Konfigurace.ZapisKonfiguraci("ImportNabidekV7Directory", hodnota, false);
                vysledek = true;
            }
            catch (Exception)
            {
            }

            return vysledek;
        }

        /// <summary>
        /// Reads the same key as writeSettingsToDB. Only an InvalidCastException is caught here;
        /// other exceptions reach the caller.
        /// </summary>
        private object readSettingsFromDB()
        {
            object nazev = null;
            try
            {
                nazev = Konfigurace.VratKonfiguraci("ImportNabidekV7Directory");
            }
            catch (InvalidCastException)
            {
            }

            return nazev;
        }

        /// <summary>
        /// Skutečně uloží a odtranslátuje soubor
        /// </summary>
        /// <returns></returns>
        private bool provedImportNabidek()
        {
            // Runs the import prepared by the last check and stores the returned code in kodNab.
            // Any exception is caught and its message listed in listBox1 under the failure text.
            // The check flag is then cleared, so page 0 stays blocked until a new check.
            this.listBox1.Items.Clear();
            bool uspech = false;
            string vysledek = string.Empty;
            try
            {
                kodNab = importovac.Import();
                uspech = true;
                
            }
            catch (Exception exc)
            {
                vysledek = exc.Message;
            }

            this.listBox1.BeginUpdate();
            try
            {
                if (uspech)
                {
                    this.listBox1.Items.Add(StringResource.GetString("strImportUspesny"));
                }
                else
                {
                    this.listBox1.Items.Add(StringResource.GetString("strImportNeprobehl"));
                    this.listBox1.Items.Add("");
                    this.listBox1.Items.Add(vysledek);
                }
            }
            finally
            {
                this.listBox1.EndUpdate();
            }
            _vstupniKontrolaOK = false;

            return true;
        }

        #region CheckBoxy
        private void checkBoxNekontrolovatKL_CheckedChanged(object sender, EventArgs e)
        {
            // The option is handed to the importer in inicImportovac, so changing it voids the
            // current check until it is run again.
            this._vstupniKontrolaOK = false;
            nastavButtony();
        }

        private void checkBoxNekontrolovatNazev_CheckedChanged(object sender, EventArgs e)
        {
            // Same reason as for the other option: the importer gets this value only at the next
            // check.
            this._vstupniKontrolaOK = false;
            nastavButtony();
        }
        #endregion

        #region IsolateStorage
        private ArrayList ZjistiAktualniKonfiguraci()
        {
            // One SloupecCheckbox variable is filled twice. Adding a struct to the ArrayList boxes
            // a copy, so both entries keep their own values.
            ArrayList seznam_checkboxu = new ArrayList();
            SloupecCheckbox sc;

            sc.nazev_checkboxu = "NekontrolovatKL";
            sc.stav = checkBoxNekontrolovatKL.Checked;
            seznam_checkboxu.Add(sc);

            sc.nazev_checkboxu = "NekontrolovatNazev";
            sc.stav = checkBoxNekontrolovatNazev.Checked;
            seznam_checkboxu.Add(sc);

            return seznam_checkboxu;
        }

        /// <summary>
        /// Serializable so the ArrayList of these entries can be stored as a configuration value.
        /// stav holds a boxed bool.
        /// </summary>
        [Serializable()]
        private struct SloupecCheckbox
        {
            public string nazev_checkboxu;
            public object stav;
        }

        /// <summary>
        /// Načte uloženou konfiguraci a nanese ji do formuláře
        /// </summary>
        private void nactiKonfiguraci()
        {
            // Reads the value stored under "ImpNabidek8" and applies it only when it is a
            // non-empty ArrayList. A missing value, a read error or a failed cast leaves the
            // checkboxes at their designer defaults.
            nacitaSeKonfigurace = true;
            ArrayList seznam_checkboxu = new ArrayList();

            try
            {
                obj_konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("ImpNabidek8", false);
            }
            catch (Exception)
            {
                obj_konfig = null;
            }

            if (obj_konfig != null)
            {
                try
                {
                    // A stored value of another type throws InvalidCastException here. The catch
                    // leaves seznam_checkboxu as the empty list, so nothing is applied.
                    seznam_checkboxu = (ArrayList)obj_konfig;
                }
                catch (Exception)
                {
                    obj_konfig = null;
                }

                if (seznam_checkboxu.Count > 0)
                    confReadSucc = true;
            }

            if (confReadSucc)
            {
                IsolateStorageStavy = seznam_checkboxu;
                NactiKonfig();
            }

            nacitaSeKonfigurace = false;
        }

        /// <summary>
        /// Nanese načtené hodnoty do formuláře
        /// </summary>
        private void NactiKonfig()
        {
            if (IsolateStorageStavy == null)
                return;

            // Each element is unboxed to SloupecCheckbox, and stav must hold a bool. Entries with
            // other names are ignored.
            foreach (SloupecCheckbox sc in IsolateStorageStavy)
            {
                if (sc.nazev_checkboxu == "NekontrolovatKL")
                {
                    checkBoxNekontrolovatKL.Checked = (bool)sc.stav;
                }
                else if (sc.nazev_checkboxu == "NekontrolovatNazev")
                {
                    checkBoxNekontrolovatNazev.Checked = (bool)sc.stav;
                }
            }
        }

        /// <summary>
        /// Uloží hodnoty formuláře do Config
        /// </summary>
        private void frmImportNabidek8_FormClosing(object sender, FormClosingEventArgs e)
        {
            // No saving happens while nactiKonfiguraci is still running.
            if (nacitaSeKonfigurace)
                return;

            // The list always has the two entries, so the Count test passes and both states are
            // written under "ImpNabidek8".
            ArrayList zjistitStavy = ZjistiAktualniKonfiguraci();

            if (zjistitStavy.Count > 0)
                AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ImpNabidek8", zjistitStavy, true);
        }

        #endregion

        /// <summary>
        /// When focus leaves the supplier lookup, this repeats the selection handler's logic
        /// without the error box. It first clears the text when KodX prints as empty. A null KodX
        /// makes ToString throw, and the catch below ends the handler with no further changes.
        /// </summary>
        private void ucAutoLookUp_Dodavatel_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(((ucAutoLookUpTextBox)sender).likeTextBox.KodX.ToString()))
                    ((ucAutoLookUpTextBox)sender).likeTextBox.Text = "";

                if (this.ucAutoLookUp_Dodavatel.likeTextBox.Text == "")
                {
                    this.buttonKontrolaNabidek.Enabled = false;
                    wizardControl1.FinishButton.Enabled = false;
                    return;
                }

                if (this.ucAutoLookUp_Dodavatel.likeTextBox.KodX is int)
                {
                    _vstupniKontrolaOK = false;

                    if (XC4File.Equals(string.Empty))
                    {
                        buttonKontrolaNabidek.Enabled = false;
                        wizardPage1.SubTitle = StringResource.GetString("strVyberteDataKImportu");
                    }
                    else
                    {
                        buttonKontrolaNabidek.Enabled = true;
                        wizardPage1.SubTitle = StringResource.GetString("strProvedteKontroluImportu");
                    }
                    nastavButtony();
                }
            }
            catch (NullReferenceException)
            {
                return;
            }
        }

    }
}
