/*
 * A three-page wizard imports Excel workbooks into a calculation variant. Page one collects the
 * files, a new or existing target, a calculation matrix and six category codes. Entering page two
 * reads the first sheet of each workbook into a typed row table, checks the row order and sends it
 * to the server, which returns units to pair in the grid. Entering page three stores the result
 * and shows the server log. Each server step runs on a worker thread while a progress window polls
 * the th_end flag, and the codes are saved on close and restored by Init.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using Crownwood.Magic.Controls;
using System.Runtime.Remoting.Messaging;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using GemBox.Spreadsheet;
using AspeClient.SdileneCtrls.Progress;
using AspeServer.Interface;
using System.Windows.Forms;
using AspeSdilene;
using AspeSdilene.Struct;
using AspeClient.SdileneCtrls.ImportExport;
using AspeClient.SdileneCtrls.PS;
using AspeClient.modulCiselniky;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.modulAspe.ImportRozpoctu
{
	/// <summary>
	/// Popis shrnutí pro frmImpXLSRozpad.
	/// </summary>
	public class frmImpXLSRozpad : AspeBaseForm
	{
        /// <summary>
        /// This is serializable because the list of these is stored in the isolated configuration
        /// store and read back with a cast.
        /// </summary>
        [Serializable]
        struct SloupecPKV
        {
            /// <summary>
            /// Tag of a saved entry: "KV" for the matrix, or "M", "P", "S", "T", "Subd" or "Rezie"
            /// for the six categories, as written by ZjistiAktualniKonfiguraciPKV and matched by
            /// NactiKonfig.
            /// </summary>
            public string nazev_pkv;
            /// <summary>
            /// Code saved under the tag; -1 is stored when that category was unset at the moment
            /// the form closed.
            /// </summary>
            public int kod;
        }

        /// <summary>
        /// -1 means no default matrix was given in the global parameters.
        /// </summary>
        private int g_param_kv = -1;
        /// <summary>
        /// Current calculation matrix code. It starts at 0 and is set from the global default, the
        /// saved configuration, the matrix lookup or the selected variant. The category drop-downs,
        /// both server calls and the saved "KV" entry all use it.
        /// </summary>
        private int k_kv;

        /// <summary>
        /// Read by the caller after the wizard closes. After a successful save it holds the code
        /// the server returned, so it names the variant that was created or filled.
        /// </summary>
        public int KodVarianty
        {
            get
            {
                return kodVar;
            }
        }

        /// <summary>
        /// In every kod field, -1 means nothing chosen. kodVar -1 means a new project and variant
        /// will be created.
        /// </summary>
        private int kodVar = -1, kodUtvar = -1;
        /// <summary>
        /// The six category codes map to the lookup boxes: materials to box 1, wages to box 2,
        /// machines to box 3, tariffs to box 4, subcontracts to box 5 and overhead to box 6. Next
        /// is enabled only when none of them is -1.
        /// </summary>
        private int kodMaterialy = -1;
        private int kodMzdy = -1;
        private int kodStroje = -1;
        private int kodTarify = -1;
        private int kodRezie = -1;
        private int kodSubd = -1;    

        /// <summary>
        /// Recreated on every three-dot click, so the Closing handlers always read the drop-down
        /// that was opened last.
        /// </summary>
        private DropDownKV_T0 dropDownKV_T0;

        /// <summary>
        /// Set only while nactiKonfiguraci runs. ulozKonfiguraci checks it and writes nothing
        /// during that time.
        /// </summary>
        private bool nacitaSeKonfigurace = false;
        /// <summary>
        /// Becomes true after the first read that yields a non-empty list, and stays true.
        /// </summary>
        bool confReadSucc = false;
        /// <summary>
        /// True only from the start of Init until its configuration load ends. NactiKonfig uses it
        /// to decide whether the saved matrix may replace the current one.
        /// </summary>
        bool probihaInit = false;

        /// <summary>
        /// Set only in Init, when the file dialog yields no file and the form is closed before it
        /// is shown.
        /// </summary>
        private bool frmClosed;
        public  bool _FrmClosed
        {
            get { return frmClosed; }
        }

        /// <summary>
        /// Raw object read from the configuration store, before it is cast to a list.
        /// </summary>
        object obj_konfig;

        #region Vytvoreni externich informaci

        /// <summary>
        /// Holds the parsed "import" table after NactiExcel and then the dataset returned by the
        /// server. That dataset is shown in the grid and later sent back with the temp table added.
        /// </summary>
        private System.Data.DataSet ds_imp;
        /// <summary>
        /// Shared completion flag. The UI and worker threads set it, and the pool thread in
        /// DoSomeWorkProXLS polls it to close the progress window.
        /// </summary>
        bool th_end=false;
        /// <summary>
        /// Sheet row number of the row the parser is at, updated on each loop pass.
        /// </summary>
        private int radek_imp=0;

        /// <summary>
        /// Saved category entries as SloupecPKV values. It stays null until nactiKonfiguraci reads
        /// a non-empty list, so NactiKonfig does nothing before that.
        /// </summary>
        ArrayList IsolateStoragePKV;
        /// <summary>
        /// Text for the progress window. It is set on the UI thread before the window opens and
        /// read by the polling thread every 500 ms.
        /// </summary>
        string hlaska_progressu;

        #endregion

        /// <summary>
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vytvoreni komponent a zdroju

        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;

        private AspeClient.SdileneCtrls.Expander.DropDownPanel dropDownKalk;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_MatriceKV;
        public AspeClient.SdileneCtrls.Expander.DropDownPanel dropDownZakazka;
        private System.Windows.Forms.Label label4;
        public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZakPridat;
        public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZakZalozit;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtZnackaNoveZak;
        public AspeClient.SdileneCtrls.ASPEdbCombo cmbVyberZak;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtNazevNoveZak;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtZnackaNoveVar;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtNazevNoveVar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox comboBox1;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox1;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox2;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox3;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox4;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox6;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private ucAutoLookUpTextBox ucAutoLookSoubor;
        #endregion

        /// <summary>
        /// kod_utvaru is kept in kodUtvar and sent to the server in the temp table when the import
        /// is stored. Init must run after construction, because it fills the target list, applies
        /// the rights and opens the file dialog.
        /// </summary>
        public frmImpXLSRozpad(int kod_utvaru)
		{
            this.kodUtvar = kod_utvaru;

			// InitializeComponent must come first, because every control touched below is created
			// there.
			InitializeComponent();
            // The file box is read-only, so a path reaches it only through the three-dot file
            // dialog.
            this.ucAutoLookSoubor.likeTextBox.ReadOnly = true;

            #region Preklady vraps
            // Button, page and label texts come from the string resources, so the wizard shows the
            // current language instead of the designer texts.
            wizardControl1.ButtonBackText = "< " + StringResource.GetString("strFrmXLSRozpadZpet");
            wizardControl1.ButtonCancelText = StringResource.GetString("strFrmXLSRozpadStorno");
            wizardControl1.ButtonFinishText = StringResource.GetString("strFrmXLSRozpadKonec");
            wizardControl1.ButtonNextText = StringResource.GetString("strFrmXLSRozpadDalsi") + " >";
            wizardPage1.SubTitle = StringResource.GetString("strFrmXLSRozpadZadejCestu");
            dropDownKalk.Text = StringResource.GetString("strFrmXLSRozpadKalkV");
            label7.Text = StringResource.GetString("strFrmXLSRozpadSubd");
            label6.Text = StringResource.GetString("strFrmXLSRozpadTarify");
            label5.Text = StringResource.GetString("strFrmXLSRozpadStroje");
            label3.Text = StringResource.GetString("strFrmXLSRozpadMzdy");
            label2.Text = StringResource.GetString("strFrmXLSRozpadMaterial");
            dropDownZakazka.Text = StringResource.GetString("strFrmXLSRozpadStavba");
            label4.Text = StringResource.GetString("strFrmXLSRozpadZnacka");
            rbZakPridat.Text = StringResource.GetString("strFrmXLSRozpadAddDoStavby");
            rbZakZalozit.Text = StringResource.GetString("strFrmXLSRozpadNewStavba");
            wizardPage2.SubTitle = StringResource.GetString("strFrmXLSRozpadParovaniMJ");
            wizardPage3.SubTitle = StringResource.GetString("strFrmXLSRozpadLog");
            this.Text = StringResource.GetString("strFrmXLSRozpadImpRozp");
            #endregion
        }

        /// <summary>
        /// Init prepares page one for the node the import was started from, given by kodUzlu and
        /// its type odkud. The order matters: target mode first, then the rights, then the default
        /// matrix, then the saved configuration, and last the file dialog, whose outcome can close
        /// the form.
        /// </summary>
        public void Init(int kodUzlu, AspeSdilene.Enums.TYP_UZLU odkud, bool zeStavby)
        {
            // probihaInit lets NactiKonfig take the saved matrix only during Init. Later changes
            // must not replace a matrix the user picked.
            this.probihaInit = true;

            // Vlozit kalkulaci a zarovnat volby zakazka/varianta
            DataTable dt_vars = GlobalObj.modulAspeI.VratStavbyProVariantuKalkMozne(kodUzlu, odkud);
            // The list holds the projects or variants allowed as targets for this node. Its
            // "hodnota" column carries their codes.
            cmbVyberZak.FillCombo(dt_vars);

            // Rozhodnout, zda budeme zakladat novou stavbu/variantu, ci prirazovat k jiz existujici
            if (dt_vars.Rows.Count > 0)
            {
                // With targets available, the user may choose either mode.
                cmbVyberZak.Enabled = true;

                // When started from a project or variant, the node itself is a candidate target.
                // From any other node type a new project is the default.
                if (odkud == AspeSdilene.Enums.TYP_UZLU.Stavba || odkud == AspeSdilene.Enums.TYP_UZLU.Varianta)
                {
                    // The node is preselected only if it is among the allowed targets. Otherwise a
                    // new project is offered.
                    if (dt_vars.Select("hodnota = " + kodUzlu.ToString()).Length > 0)
                    {
                        rbZakPridat.Checked = true;
                        cmbVyberZak.ZvolPodlePoleVTab("hodnota", kodUzlu);
                    }
                    else
                        rbZakZalozit.Checked = true;
                }
                else
                    rbZakZalozit.Checked = true;
            }
            else
            {
                // With no existing target, creating a new project is the only choice left.
                cmbVyberZak.Enabled = false;
                rbZakPridat.Enabled = false;
            }

            // Zohlednit absenci prav pro zalozeni stavby
            if (!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_new", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
            {
                // Without the ZAK_new role for the rezim read from the application settings,
                // creating is turned off. If adding is enabled it becomes the mode. If both are
                // disabled, Next is turned off and the wizard cannot leave page one.
                rbZakZalozit.Checked = false;
                rbZakZalozit.Enabled = false;
                if (rbZakPridat.Enabled)
                    rbZakPridat.Checked = true;

                if (!rbZakZalozit.Enabled && !rbZakPridat.Enabled)
                    wizardControl1.NextButton.Enabled = false;
            }

            // The matrix list is limited to typ_kv = 0.
            this.ucAutoLookUp_MatriceKV.ExpressionFilter = string.Format("typ_kv = {0}", 0);
            // The global parameters are read from the first row of the first table of the returned
            // dataset.
            DataSet ds_param = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();

            // Parametr pro kalk. matici (dle docasne kalk. parametrizace dle grantu)
            if (ds_param.Tables[0].Rows[0]["k_kv_rozvinuty"] != DBNull.Value)
                int.TryParse(ds_param.Tables[0].Rows[0]["k_kv_rozvinuty"].ToString(), out g_param_kv);

            // Dosadit default. kalk. matici
            if(rbZakZalozit.Checked == true)
                if (g_param_kv != -1)
                {
                    this.ucAutoLookUp_MatriceKV.likeTextBox.KodX = this.g_param_kv;
                    this.k_kv = this.g_param_kv;
                }
                else
                    this.ucAutoLookUp_MatriceKV.likeTextBox.KodX = DBNull.Value;


            // The configuration is loaded after the default matrix is set, so during Init the
            // saved matrix wins.
            this.nactiKonfiguraci();

            // From here on, NactiKonfig only compares the saved matrix with the current one and no
            // longer takes it over.
            this.probihaInit = false;

            // Ukazat okno vyberu souboru
            button1_Click(null, null);

            // With no file chosen the form closes before it is shown. The caller reads _FrmClosed
            // to tell this case apart.
            if (comboBox1.Items.Count == 0)
            {
                this.frmClosed = true;
                this.Close();
            }
            
        }

		/// <summary>
		/// Replaces the file list only when the dialog returns OK. A cancel keeps the list as it
		/// was, which during Init means empty.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
            System.Windows.Forms.OpenFileDialog fn = new OpenFileDialog();
            // Several workbooks can be chosen. All are imported into the same variant.
            fn.Multiselect = true;
            // The filter text comes from the resources and is the same one the three-dot handler
            // of the file box uses.
            fn.Filter = StringResource.GetString("strOpenFileDialogExcelFiltr");
            if (fn.ShowDialog() == DialogResult.OK)
            {
                // Clearing first makes a new choice replace the earlier files instead of adding to
                // them.
                comboBox1.Items.Clear();
                foreach(string s in fn.FileNames)
                {
                    comboBox1.Items.Add(s);
                    // The first file is selected and the two panels are shown as soon as any file
                    // is chosen.
                    comboBox1.SelectedIndex = 0;
                    this.dropDownZakazka.Visible = true;
                    this.dropDownKalk.Visible = true;
                }
            }
		}

		/// <summary>
		/// Closing still raises FormClosing, which saves the category codes.
		/// </summary>
		private void bStorno_Click(object sender, System.EventArgs e)
		{
            this.Close();
            
        }

        /// <summary>
        /// Raised when the user picks a matrix. The new code goes into k_kv, and NactiKonfig then
        /// re-applies the saved codes, but only if they were saved for this matrix.
        /// </summary>
        private void ucAutoLookUp_MatriceKV_OnMHDVyberUdaje(object zdroj, bool Changed)
        {
            // An empty choice changes nothing, so the previous matrix and codes stay.
            if (ucAutoLookUp_MatriceKV.likeTextBox.KodX == DBNull.Value)
                return;

            object kodKV = ucAutoLookUp_MatriceKV.likeTextBox.KodX;
            // If the value does not parse, TryParse writes 0 into k_kv.
            if (kodKV != DBNull.Value && kodKV != null)
                int.TryParse(kodKV.ToString(), out k_kv);

            NactiKonfig();
        }

        private void bMaterialy_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Closing handler of the materials drop-down. On OK it writes the node's code text into
        /// box 1 and its k_typ_pkv into kodMaterialy, then recomputes Next.
        /// </summary>
        private void dropDownKV_T0_ClosingMaterialy(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only OK applies the choice. Picking the dialog with nothing selected clears the
            // category to -1.
            if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                this.ucAutoLookUpTextBox1.likeTextBox.Text = "";
                kodMaterialy = -1;
                if (this.dropDownKV_T0.treeView1.SelectedNode != null)
                {
                    // Node tags are DataRow objects with "znacka" and "k_typ_pkv" columns. The
                    // (int) cast needs k_typ_pkv to hold a boxed int.
                    DataRow tag = (DataRow)this.dropDownKV_T0.treeView1.SelectedNode.Tag;
                    if (tag != null)
                    {
                        this.ucAutoLookUpTextBox1.likeTextBox.Text = tag["znacka"].ToString().Trim();
                        kodMaterialy = (int)tag["k_typ_pkv"];
                    }
                }
                // Runs after every OK, so Next reflects all six codes, including the one just
                // changed.
                povolImport();
            }
            // The handler unsubscribes itself because every three-dot click subscribes a fresh
            // handler to a new drop-down.
            this.dropDownKV_T0.Closing -= new System.ComponentModel.CancelEventHandler(dropDownKV_T0_ClosingMaterialy);
        }

        private void bMzdy_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Same flow as the materials handler, for the wages category with box 2 and kodMzdy.
        /// </summary>
        private void dropDownKV_T0_ClosingMzdy(object sender, CancelEventArgs e)
        {
            if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                this.ucAutoLookUpTextBox2.likeTextBox.Text = "";
                kodMzdy = -1;
                if (this.dropDownKV_T0.treeView1.SelectedNode != null)
                {
                    DataRow tag = (DataRow)this.dropDownKV_T0.treeView1.SelectedNode.Tag;
                    if (tag != null)
                    {
                        this.ucAutoLookUpTextBox2.likeTextBox.Text = tag["znacka"].ToString().Trim();
                        kodMzdy = (int)tag["k_typ_pkv"];
                    }
                }
                povolImport();
            }
            this.dropDownKV_T0.Closing -= new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_ClosingMzdy);
        }

        private void bStroje_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Same flow for machines, with box 3 and kodStroje.
        /// </summary>
        private void dropDownKV_T0_ClosingStroje(object sender, CancelEventArgs e)
        {
            if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                this.ucAutoLookUpTextBox3.likeTextBox.Text = "";
                kodStroje = -1;
                if (this.dropDownKV_T0.treeView1.SelectedNode != null)
                {
                    DataRow tag = (DataRow)this.dropDownKV_T0.treeView1.SelectedNode.Tag;
                    if (tag != null)
                    {
                        this.ucAutoLookUpTextBox3.likeTextBox.Text = tag["znacka"].ToString().Trim();
                        kodStroje = (int)tag["k_typ_pkv"];
                    }
                }
                povolImport();
            }
            this.dropDownKV_T0.Closing -= new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_ClosingStroje);
        }

        private void bTarify_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Same flow for tariffs, with box 4 and kodTarify.
        /// </summary>
        private void dropDownKV_T0_ClosingTarify(object sender, CancelEventArgs e)
        {
            if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                this.ucAutoLookUpTextBox4.likeTextBox.Text = "";
                kodTarify = -1;
                if (this.dropDownKV_T0.treeView1.SelectedNode != null)
                {
                    DataRow tag = (DataRow)this.dropDownKV_T0.treeView1.SelectedNode.Tag;
                    if (tag != null)
                    {
                        this.ucAutoLookUpTextBox4.likeTextBox.Text = tag["znacka"].ToString().Trim();
                        kodTarify = (int)tag["k_typ_pkv"];
                    }
                }
                povolImport();
            }
            this.dropDownKV_T0.Closing -= new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_ClosingTarify);
        }

        private void bSubd_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Same flow for subcontracts, with box 5 and kodSubd, filled from the subcontract tree
        /// view.
        /// </summary>
        private void dropDownKV_T0_ClosingSubd(object sender, CancelEventArgs e)
        {
            if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                this.ucAutoLookUpTextBox5.likeTextBox.Text = "";
                this.kodSubd = -1;
                if (this.dropDownKV_T0.treeView1.SelectedNode != null)
                {
                    DataRow tag = (DataRow)this.dropDownKV_T0.treeView1.SelectedNode.Tag;
                    if (tag != null)
                    {
                        this.ucAutoLookUpTextBox5.likeTextBox.Text = tag["znacka"].ToString().Trim();
                        this.kodSubd = (int)tag["k_typ_pkv"];
                    }
                }
                povolImport();
            }
            this.dropDownKV_T0.Closing -= new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_ClosingSubd);
        }

        /// <summary>
        /// Runs both when the create option is checked and when it is unchecked. Each branch sets
        /// kodVar and the matrix box, and NactiKonfig runs last so the saved codes are applied
        /// after the matrix is settled.
        /// </summary>
        private void rbZakZalozit_CheckedChanged(object sender, System.EventArgs e)
        {
            // Zalozeni nove stavby
            if (rbZakZalozit.Checked)
            {
                // A new project needs its code and name typed in. The variant uses the matrix
                // default, and the matrix can be changed.
                txtNazevNoveVar.Enabled = txtNazevNoveZak.Enabled = txtZnackaNoveVar.Enabled = txtZnackaNoveZak.Enabled = true;
                // kodVar -1 makes NactiExcel put the Z and V header rows first, and it is sent to
                // the server as the variant code.
                kodVar = -1;
                // Defaultni matice dle parametrizace strukt. grantu
                if (g_param_kv != -1)
                {
                    ucAutoLookUp_MatriceKV.likeTextBox.KodX = g_param_kv;
                    k_kv = g_param_kv;
                }
                else
                    this.ucAutoLookUp_MatriceKV.likeTextBox.KodX = DBNull.Value;
                // A new project may use any matrix of type 0, so the box stays editable.
                ucAutoLookUp_MatriceKV.ReadOnly = false;
            }
            else // Pridani do existujici
            {
                txtNazevNoveVar.Enabled = txtNazevNoveZak.Enabled = txtZnackaNoveVar.Enabled = txtZnackaNoveZak.Enabled = false;
                // Adding to an existing variant forces its own matrix and locks it, because the
                // items must use the same matrix as the variant.
                IVarianta v = (IVarianta)GlobalObj.modulAspeI.OtevriVariantu(cmbVyberZak.VybranaHodnota);
                // The selected value serves both as the variant to open and as the target code
                // sent to the server.
                kodVar = cmbVyberZak.VybranaHodnota;
                // Kalk. matice aktualni varianty
                int.TryParse(v.VratVlastnost("k_kv").ToString(), out k_kv);
                ucAutoLookUp_MatriceKV.likeTextBox.KodX = k_kv;
                // The read-only box keeps the user from picking a matrix different from the
                // variant's own.
                ucAutoLookUp_MatriceKV.ReadOnly = true;
            }
                NactiKonfig();
        }

        /// <summary>
        /// In adding mode, this keeps k_kv and kodVar in step with the chosen target. In create
        /// mode only the saved codes are re-applied.
        /// </summary>
        private void cmbVyberZak_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Pokud pridvavame do existujici stavby, musi byt kalk. matice stejna
            if (!rbZakZalozit.Checked)
            {
                IVarianta v = (IVarianta)GlobalObj.modulAspeI.OtevriVariantu(cmbVyberZak.VybranaHodnota);
                kodVar = cmbVyberZak.VybranaHodnota;
                // Kalk. matice aktualni varianty
                int.TryParse(v.VratVlastnost("k_kv").ToString(), out k_kv);
                ucAutoLookUp_MatriceKV.likeTextBox.KodX = k_kv;
                ucAutoLookUp_MatriceKV.ReadOnly = true;
            }

            // Runs in both modes, so a change of target re-applies the saved codes that match the
            // new matrix.
            NactiKonfig();
        }

        /// <summary>
        /// The category codes belong to one matrix, so changing the matrix clears all six and
        /// disables Next until they are chosen again.
        /// </summary>
        private void ucAutoLookUp_MatriceKV_OnKodXChanged(object zdroj)
        {
            // Pokud se zmeni kalk. matice, tak resetovat kody jdnotlivych kalk. udaju
            this.ucAutoLookUpTextBox1.likeTextBox.Text = "";
            this.ucAutoLookUpTextBox2.likeTextBox.Text = "";
            this.ucAutoLookUpTextBox3.likeTextBox.Text = "";
            this.ucAutoLookUpTextBox5.likeTextBox.Text = "";
            this.ucAutoLookUpTextBox4.likeTextBox.Text = "";
            this.ucAutoLookUpTextBox6.likeTextBox.Text = "";
            kodMaterialy = -1;
            kodMzdy = -1;
            kodStroje = -1;
            kodSubd = -1;
            kodTarify = -1;
            kodRezie = -1;
            // Next is turned off directly. povolImport would give the same result with all six
            // codes at -1.
            wizardControl1.NextButton.Enabled = false;
        }

        /// <summary>
        /// Metoda umoznuje/znemoznuje provest import, podle toho, zda je dostatek informaci pro provedeni prace
        /// </summary>
        private void povolImport()
        {
            // Finish belongs only to the last page. Next is enabled only when all six category
            // codes are set.
            wizardControl1.FinishButton.Enabled = false;

            // Example: five codes set and kodRezie still -1 leave Next off. Once the overhead
            // drop-down closes with OK on a node, all six are set and Next turns on.
            if (kodMaterialy != -1 && kodMzdy != -1 && kodStroje != -1 && kodSubd != -1
                && kodTarify != -1 && kodRezie != -1)
            {
                wizardControl1.NextButton.Enabled = true;
            }
            else
                wizardControl1.NextButton.Enabled = false;

        }        

        #region Praxe Exc

        /// <summary>
        /// Builds ds_imp from every chosen workbook with one Excel instance. A FormatException
        /// shows a message and leaves ds_imp null. Any other exception reaches the caller after
        /// finally has quit Excel. Rows come out in sheet order, with any header rows first.
        /// </summary>
        private void NactiExcel()
        {
            // A fresh dataset at entry means rows from an earlier attempt are never sent again.
            ds_imp = new DataSet();

            // Last sheet row to read, computed again for each workbook.
            int pocrad = 0;
            // Quantity of the last K row. It starts at 0, so resource rows before any K keep their
            // raw quantity.
            decimal quantity = 0;
            string znacka;

            DataRow row;
            // Declared outside the try so the catch and finally blocks can release them.
            Excel.Worksheet wsheet1=null;
            Excel.ApplicationClass exl=null;
   
                try
                {
                // One Excel instance serves all the files and is quit in finally.
                exl = new Excel.ApplicationClass();

                #region Vytvoreni sloupcu cilove tabulky

                // radek_excel keeps the sheet row for error messages, tv holds the row type,
                // por_cislo the order number, and tv_subd the resource type of a standalone item
                // that has no overhead.
                string[] columns = new string[]{"radek_excel","tv","por_cislo","znacka",
                                                "nazev","mj","mnozstvi","cena","cena_jc","poddodavky", "tv_subd"};
                // The types line up index by index with the names above, so both arrays must be
                // changed together.
                Type[] typeof_columns = new Type[]{typeof(int),typeof(string),typeof(int),typeof(string),
                                                   typeof(string),typeof(string),typeof(decimal),typeof(decimal),typeof(decimal),typeof(decimal), typeof(string)};

                ds_imp = new DataSet();
                System.Data.DataTable dt = new DataTable();

                for (int i = 0; i < columns.Length; i++)
                    dt.Columns.Add(columns[i], typeof_columns[i]);

                ds_imp.Tables.Add(dt);

                ds_imp.Tables[0].TableName = "import";
                ds_imp.AcceptChanges();
                // nazev defaults to an empty string, so rows that never set it, such as the O row,
                // carry "" instead of DBNull.
                ds_imp.Tables[0].Columns["nazev"].DefaultValue = "";

                #endregion

                // BeginLoadData suspends notifications and constraint checks while the many rows
                // are added. EndLoadData turns them back on.
                ds_imp.Tables[0].BeginLoadData();
                // When a new project is created, a Z row and a V row head the table so the server
                // creates the project and variant first. An empty variant code or name falls back
                // to "IV" and "Importovaná varianta".
                if (this.kodVar == -1)
                {
                    // Zakazka
                    row = ds_imp.Tables["import"].NewRow();
                    row["tv"] = "Z";
                    row["znacka"] = this.txtZnackaNoveZak.Text;
                    row["nazev"] = this.txtNazevNoveZak.Text;
                    ds_imp.Tables["import"].Rows.Add(row);

                    // Varinata
                    row = ds_imp.Tables["import"].NewRow();
                    row["tv"] = "V";
                    // A code made only of spaces counts as empty. A non-empty code is stored as
                    // typed, without trimming. The name below follows the same rule.
                    if (this.txtZnackaNoveVar.Text.Trim() != "")
                        row["znacka"] = this.txtZnackaNoveVar.Text;
                    else
                        row["znacka"] = "IV";
                    if (this.txtNazevNoveVar.Text.Trim() != "")
                        row["nazev"] = this.txtNazevNoveVar.Text;
                    else
                        row["nazev"] = "Importovaná varianta";
                    ds_imp.Tables["import"].Rows.Add(row);
                }
                // Every chosen file is read into the same table. Each file adds its own O row, so
                // one import can hold several objects.
                foreach (string s in comboBox1.Items)
                {
                    // Only the path is passed. Every other open option takes Excel's default
                    // through Type.Missing.
                    Excel.Workbook wb = (Excel.Workbook)exl.Workbooks.Open(s, Type.Missing, Type.Missing, Type.Missing,

                        Type.Missing, Type.Missing, Type.Missing, Type.Missing,

                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    // Only the first worksheet of each workbook is read.
                    wsheet1 = (Excel.Worksheet)wb.Worksheets[1];

                    // Zjisteni senzamu poctu radku Excelu
                    // V pripade spatnene default. formatace, by mohly nastat
                    // problemy s velkym poctem vygenerovanych radku
                    pocrad = this.ZjistiPocetRadkuExcelu(wsheet1) + 1;

                    // Each workbook adds one O row before its items, so ZkontrolujExcelPosloupnost
                    // accepts the D rows that follow it.
                    row = ds_imp.Tables["import"].NewRow();
                    row["tv"] = "O";
                    // The object code is the text of A3 after its first colon, trimmed. For
                    // example "Objekt: SO 01" gives "SO 01". With no colon, IndexOf returns -1, so
                    // the +1 makes Substring start at 0 and the whole text is kept.
                    row["znacka"] = ((Excel.Range)wsheet1.get_Range("A3", "A3")).Value.ToString().Trim().Substring(((Excel.Range)wsheet1.get_Range("A3", "A3")).Value.ToString().Trim().IndexOf(':') + 1).Trim();
                    ds_imp.Tables["import"].Rows.Add(row);

                    // Columns A to R give 18 columns. Index 1 is the order number, 2 the row type,
                    // 3 the code, 4 the name, 5 the unit, 7 the quantity, 8 the total price and 10
                    // the unit price. Index 12 holds material, 13 wages, 14 machines, 15 tariff,
                    // 17 subcontracts and 18 overhead. Index 8 and 9 filled together mark a
                    // P/S/T/M row that stands as its own item.
                    object[,] obExArr = (object[,])wsheet1.get_Range("A9", "R" + pocrad.ToString()).Value;

             

                    // Excel returns Range.Value as a 1-based array, so row 1 is sheet row 9, the
                    // first row of the range that starts at A9. The loop stops one row before the
                    // upper bound, which keeps the obExArr[i + 1, ...] look-ahead inside the
                    // array. The extra row added to pocrad is what lets the last real sheet row
                    // still be processed.
                    for (int i = 1; i != obExArr.GetUpperBound(0); i++)
                    {

                        // Sheet row number of the current row, equal to i + 8 because the read
                        // range starts at row 9. The same offset is stored in radek_excel for
                        // error messages.
                        radek_imp = i + 8;

                        // An empty type cell skips the row entirely, and quantity keeps the value
                        // of the last K row.
                        if (obExArr[i, 2] != null)
                            switch (obExArr[i, 2].ToString().Trim())
                            {
                                // DILCI UTVAR
                                case "D":
                                    // A D row is emitted only if the next row starts something
                                    // this parser turns into an item. That is either a K row, or a
                                    // P/S/T/M row with columns 8 and 9 filled, which is later
                                    // emitted as a K row. A D followed by anything else is dropped
                                    // silently.
                                    if (obExArr[i + 1, 2] != null)
                                    {
                                        // Looking ahead to the next row decides whether this D row
                                        // is kept.
                                        if (obExArr[i + 1, 2].ToString().Trim() == "K")
                                        {
                                            row = ds_imp.Tables["import"].NewRow();
                                            row["tv"] = "D";
                                            row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                            // Newlines become spaces. Then triple spaces and then
                                            // double spaces collapse, so "a\r\nb" becomes "a  b"
                                            // and then "a b". Longer runs of spaces are only
                                            // partly shortened.
                                            row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ") : null); // nazev
                                            row["radek_excel"] = i + 8;
                                            ds_imp.Tables["import"].Rows.Add(row);
                                        }
                                        // The next row has only one type, so this check and the K
                                        // check above cannot both match, and at most one D row is
                                        // added.
                                        if (obExArr[i + 1, 2].ToString().Trim() == "P" || obExArr[i + 1, 2].ToString().Trim() == "S" ||
                                            obExArr[i + 1, 2].ToString().Trim() == "T" || obExArr[i + 1, 2].ToString().Trim() == "M")
                                            if (obExArr[i + 1, 8] != null && obExArr[i + 1, 9] != null)
                                            {
                                                row = ds_imp.Tables["import"].NewRow();
                                                row["tv"] = "D";
                                                row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                                row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ") : null); // nazev
                                                row["radek_excel"] = i + 8;
                                                ds_imp.Tables["import"].Rows.Add(row);
                                            }
                                    }
                                    break;
                                // KOMPLETACNI VETA
                                case "K":
                                    // A K row becomes one K item, then an optional R overhead row,
                                    // then an optional N resource row, in that order.
                                    row = ds_imp.Tables["import"].NewRow();
                                    row["tv"] = "K";
                                    // A missing order number defaults to "1". The column is typed
                                    // int, so the string is converted by the DataRow.
                                    row["por_cislo"] = (obExArr[i, 1] != null ? obExArr[i, 1].ToString() : "1");
                                    row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                    row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ") : null); // nazev
                                    row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                    // Stored as the conversion returns it. The (decimal) cast
                                    // below needs that call to return a boxed decimal.
                                    row["mnozstvi"] = Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal));
                                    // quantity keeps its value across loop iterations and across
                                    // files. A later P/S/T/M row without columns 8 and 9 divides
                                    // its own quantity by it, so that row is measured per unit of
                                    // the last K item. For example, K quantity 4 and an M row
                                    // quantity 10 give an M quantity of 2.5.
                                    quantity = (decimal)Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal));
                                    // Total price and unit price are rounded to 2 decimals.
                                    // Quantity is taken as converted and is not rounded.
                                    row["cena"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 8], typeof(decimal)), 2);
                                    row["cena_jc"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 10], typeof(decimal)), 2);
                                    // An empty subcontract cell is stored as DBNull rather than 0,
                                    // so it can be told apart from an explicit zero.
                                    if (obExArr[i, 17] != null)
                                        row["poddodavky"] = Matika.ConvertujAUprav(obExArr[i, 17], typeof(decimal));
                                    else
                                        row["poddodavky"] = DBNull.Value;
                                    // Added before its R and N rows, so those follow their item in
                                    // the table.
                                    row["radek_excel"] = i + 8;
                                    ds_imp.Tables["import"].Rows.Add(row);
                                    // Overhead from column 18 is parsed with the current culture.
                                    // Text that does not parse gives 0, so no R row is made.
                                    if (obExArr[i, 18] != null)
                                    {
                                        decimal hodnota_rezie = default(decimal);

                                        Decimal.TryParse(obExArr[i, 18].ToString(), out hodnota_rezie);

                                        // Overhead becomes a separate R row after the item, priced
                                        // per unit of the item. For example, overhead 100 over
                                        // quantity 3 gives cena 33.33. With a quantity of zero or
                                        // unparsable, cena is left empty.
                                        if (hodnota_rezie != 0.0m)
                                        {
                                            row = ds_imp.Tables["import"].NewRow();
                                            row["tv"] = "R";
                                            row["znacka"] = "R";
                                            row["nazev"] = "Režie";
                                            row["mj"] = null;
                                            // With quantity 1 and cena per unit of the item, the
                                            // overhead scales with the item quantity.
                                            row["mnozstvi"] = 1;
                                            decimal qty = default(decimal);
                                            // The quantity is parsed again here from the cell
                                            // text, not through the conversion used for mnozstvi.
                                            Decimal.TryParse(obExArr[i, 7].ToString(), out qty);

                                            if (qty != 0)
                                            {
                                                row["cena"] = Matika.Round(hodnota_rezie / qty, 2);
                                            }
                                            row["radek_excel"] = i + 8;
                                            ds_imp.Tables["import"].Rows.Add(row);
                                        }
                                    }
                                    // A K row that has nothing under it, or whose next row is a
                                    // P/S/T/M item that stands alone, gets an N row: quantity 1,
                                    // priced with the K row's unit price from column 10. This
                                    // gives the item one resource of its own.
                                    if (obExArr[i + 1, 2] == null)
                                    {
                                        // On the last sheet row the look-ahead row is normally
                                        // empty, so a K item there still gets its N row.
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "N";
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        // Unlike the K row, the N row stores its name without the
                                        // newline and space cleanup.
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        row["mnozstvi"] = 1;
                                        row["cena"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 10], typeof(decimal)), 2);
                                        row["radek_excel"] = i + 8;
                                        ds_imp.Tables["import"].Rows.Add(row);
                                    }
                                    else if ((obExArr[i + 1, 2].ToString().Trim() == "P" && obExArr[i + 1, 8] != null && obExArr[i + 1, 9] != null
                                        ) || (obExArr[i + 1, 2].ToString().Trim() == "S" && obExArr[i + 1, 8] != null && obExArr[i + 1, 9] != null)
                                        ||
                                    (obExArr[i + 1, 2].ToString().Trim() == "T" && obExArr[i + 1, 8] != null && obExArr[i + 1, 9] != null)
                                        || (obExArr[i + 1, 2].ToString().Trim() == "M" && obExArr[i + 1, 8] != null && obExArr[i + 1, 9] != null
                                        ))
                                    {
                                        // The same N row as above, made when the next row is a
                                        // standalone item that will start its own K.
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "N";
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        row["mnozstvi"] = 1;
                                        row["cena"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 10], typeof(decimal)), 2);
                                        row["radek_excel"] = i + 8;
                                        ds_imp.Tables["import"].Rows.Add(row);
                                    }
                                    break;
                                // PRACE DODAVATELSKA
                                case "P":
                                    // Columns 8 and 9 both filled mean this P row is a standalone
                                    // item. It is emitted as a K item with its own optional
                                    // overhead row, followed by a P resource row with quantity 1.
                                    if (obExArr[i, 8] != null && obExArr[i, 9] != null)
                                    {
                                        // The standalone item takes the order number, code, name,
                                        // unit, quantity and prices from the P row itself.
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "K";
                                        row["por_cislo"] = (obExArr[i, 1] != null ? obExArr[i, 1].ToString() : "1");
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        row["mnozstvi"] = Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal));
                                        row["cena"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 8], typeof(decimal)), 2);
                                        row["cena_jc"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 10], typeof(decimal)), 2);
                                        if (obExArr[i, 17] != null)
                                            row["poddodavky"] = Matika.ConvertujAUprav(obExArr[i, 17], typeof(decimal));
                                        else
                                            row["poddodavky"] = DBNull.Value;
                                        row["radek_excel"] = i + 8;
                                        // tv_subd marks the item as a pure subcontract of this
                                        // type only when it carries no overhead, whether column 18
                                        // is empty or zero. Items with overhead get an R row
                                        // instead.
                                        if (obExArr[i, 18] != null)
                                        {
                                            decimal hodnota_rezie = default(decimal);

                                            Decimal.TryParse(obExArr[i, 18].ToString(), out hodnota_rezie);

                                            if (hodnota_rezie == 0.0m)
                                                row["tv_subd"] = "P";
                                        }
                                        else
                                            row["tv_subd"] = "P";

                                        // The K row goes in before its R and P rows.
                                        // ZkontrolujExcelPosloupnost accepts a P row after either
                                        // a K or an R row.
                                        ds_imp.Tables["import"].Rows.Add(row);

                                        if (obExArr[i, 18] != null)
                                        {
                                            decimal hodnota_rezie = default(decimal);

                                            Decimal.TryParse(obExArr[i, 18].ToString(), out hodnota_rezie);

                                            if (hodnota_rezie != 0.0m)
                                            {
                                                row = ds_imp.Tables["import"].NewRow();
                                                row["tv"] = "R";
                                                row["znacka"] = "R";
                                                row["nazev"] = "Režie";
                                                row["mj"] = null;
                                                row["mnozstvi"] = 1;
                                                decimal qty = default(decimal);
                                                Decimal.TryParse(obExArr[i, 7].ToString(), out qty);

                                                if (qty != 0)
                                                {
                                                    row["cena"] = Matika.Round(hodnota_rezie / qty, 2);
                                                }
                                                row["radek_excel"] = i + 8;
                                                ds_imp.Tables["import"].Rows.Add(row);
                                            }
                                        }

                                        // Resource row of the standalone item, with quantity 1 and
                                        // a unit cost taken from the wage column.
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "P";
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        row["mnozstvi"] = 1;
                                        decimal hodn_mzdy = default(decimal);
                                        decimal qty_mzdy = default(decimal);
                                        Decimal.TryParse(obExArr[i, 7].ToString(), out qty_mzdy);
                                        // The converted wage value is turned back into text and
                                        // parsed with the current culture. A failed parse leaves
                                        // 0, which gives cena 0.00. With quantity 0, cena stays
                                        // empty.
                                        Decimal.TryParse( Matika.ConvertujAUprav(obExArr[i, 13], typeof(decimal)).ToString(), out hodn_mzdy);
                                        // Unit wage cost equals the wage total in column 13
                                        // divided by the item quantity. For example, 1200 over 4
                                        // gives 300.00.
                                        if (qty_mzdy != 0)
                                            row["cena"] = Matika.Round(hodn_mzdy / qty_mzdy, 2);
                                        row["radek_excel"] = i + 8;
                                        ds_imp.Tables["import"].Rows.Add(row);

                                    }
                                    else
                                    {
                                        // A P row without columns 8 and 9 is a resource of the
                                        // last K item.
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "P";
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        if (quantity != 0)
                                        {
                                            // A dependent resource keeps 6 decimals of quantity,
                                            // because dividing by the item quantity often gives
                                            // long fractions such as 1/3.
                                            row["mnozstvi"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal)) / quantity, 6);
                                        }
                                        else
                                        {
                                            // With no preceding K quantity, or a zero one, the raw
                                            // quantity is kept instead of dividing by zero.
                                            row["mnozstvi"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal)), 6);
                                        }
                                        // The resource price is the unit price in column 10,
                                        // rounded to 2 decimals.
                                        row["cena"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 10], typeof(decimal)), 2);
                                        row["radek_excel"] = i + 8;
                                        ds_imp.Tables["import"].Rows.Add(row);
                                    }
                                    break;
                                // STROJ DODAVATELSKY
                                case "S":
                                    // Machine rows follow the P layout. A standalone item gets
                                    // tv_subd "S" and an S resource costed from column 14. Any
                                    // other S row becomes a resource of the last K item.
                                    if (obExArr[i, 8] != null && obExArr[i, 9] != null)
                                    {
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "K";
                                        row["por_cislo"] = (obExArr[i, 1] != null ? obExArr[i, 1].ToString() : "1");
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        row["mnozstvi"] = Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal));
                                        row["cena"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 8], typeof(decimal)), 2);
                                        row["cena_jc"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 10], typeof(decimal)), 2);
                                        if (obExArr[i, 17] != null)
                                            row["poddodavky"] = Matika.ConvertujAUprav(obExArr[i, 17], typeof(decimal));
                                        else
                                            row["poddodavky"] = DBNull.Value;
                                        row["radek_excel"] = i + 8;

                                        if (obExArr[i, 18] != null)
                                        {
                                            decimal hodnota_rezie = default(decimal);

                                            Decimal.TryParse(obExArr[i, 18].ToString(), out hodnota_rezie);

                                            if (hodnota_rezie == 0.0m)
                                                row["tv_subd"] = "S";
                                        }
                                        else
                                            row["tv_subd"] = "S";

                                        ds_imp.Tables["import"].Rows.Add(row);

                                        if (obExArr[i, 18] != null)
                                        {
                                            decimal hodnota_rezie = default(decimal);

                                            Decimal.TryParse(obExArr[i, 18].ToString(), out hodnota_rezie);

                                            if (hodnota_rezie != 0.0m)
                                            {
                                                row = ds_imp.Tables["import"].NewRow();
                                                row["tv"] = "R";
                                                row["znacka"] = "R";
                                                row["nazev"] = "Režie";
                                                row["mj"] = null;
                                                row["mnozstvi"] = 1;
                                                decimal qty = default(decimal);
                                                Decimal.TryParse(obExArr[i, 7].ToString(), out qty);

                                                if (qty != 0)
                                                {
                                                    row["cena"] = Matika.Round(hodnota_rezie / qty, 2);
                                                }
                                                row["radek_excel"] = i + 8;
                                                ds_imp.Tables["import"].Rows.Add(row);
                                            }
                                        }

                                        // S resource row of the standalone item, with quantity 1.
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "S";
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        row["mnozstvi"] = 1;
                                        decimal hodn_mzdy = default(decimal);
                                        decimal qty_mzdy = default(decimal);
                                        Decimal.TryParse(obExArr[i, 7].ToString(), out qty_mzdy);
                                        // Standalone machine items take their cost from column 14.
                                        // Otherwise this follows the same layout as the P branch.
                                        Decimal.TryParse(Matika.ConvertujAUprav(obExArr[i, 14], typeof(decimal)).ToString(), out hodn_mzdy);
                                        if (qty_mzdy != 0)
                                            row["cena"] = Matika.Round(hodn_mzdy / qty_mzdy, 2);
                                        row["radek_excel"] = i + 8;
                                        ds_imp.Tables["import"].Rows.Add(row);
                                    }
                                    else
                                    {
                                        // Dependent machine resource, scaled by the last K
                                        // quantity as in the P branch.
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "S";
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        if (quantity != 0)
                                        {
                                            row["mnozstvi"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal)) / quantity, 6);
                                        }
                                        else
                                        {
                                            row["mnozstvi"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal)), 6);
                                        }
                                        row["cena"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 10], typeof(decimal)), 2);
                                        row["radek_excel"] = i + 8;
                                        ds_imp.Tables["import"].Rows.Add(row);
                                    }
                                    break;
                                // TARIF
                                case "T":
                                    // Tariff rows follow the same layout, with tv_subd "T" and the
                                    // standalone resource costed from column 15.
                                    if (obExArr[i, 8] != null && obExArr[i, 9] != null)
                                    {
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "K";
                                        row["por_cislo"] = (obExArr[i, 1] != null ? obExArr[i, 1].ToString() : "1");
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        row["mnozstvi"] = Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal));
                                        row["cena"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 8], typeof(decimal)), 2);
                                        row["cena_jc"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 10], typeof(decimal)), 2);
                                        if (obExArr[i, 17] != null)
                                            row["poddodavky"] = Matika.ConvertujAUprav(obExArr[i, 17], typeof(decimal));
                                        else 
                                            row["poddodavky"] = DBNull.Value;
                                        row["radek_excel"] = i + 8;

                                        if (obExArr[i, 18] != null)
                                        {
                                            decimal hodnota_rezie = default(decimal);

                                            Decimal.TryParse(obExArr[i, 18].ToString(), out hodnota_rezie);

                                            if (hodnota_rezie == 0.0m)
                                                row["tv_subd"] = "T";
                                        }
                                        else
                                            row["tv_subd"] = "T";

                                        ds_imp.Tables["import"].Rows.Add(row);

                                        if (obExArr[i, 18] != null)
                                        {
                                            decimal hodnota_rezie = default(decimal);

                                            Decimal.TryParse(obExArr[i, 18].ToString(), out hodnota_rezie);

                                            if (hodnota_rezie != 0.0m)
                                            {
                                                row = ds_imp.Tables["import"].NewRow();
                                                row["tv"] = "R";
                                                row["znacka"] = "R";
                                                row["nazev"] = "Režie";
                                                row["mj"] = null;
                                                row["mnozstvi"] = 1;
                                                decimal qty = default(decimal);
                                                Decimal.TryParse(obExArr[i, 7].ToString(), out qty);

                                                if (qty != 0)
                                                {
                                                    row["cena"] = Matika.Round(hodnota_rezie / qty, 2);
                                                }
                                                row["radek_excel"] = i + 8;
                                                ds_imp.Tables["import"].Rows.Add(row);
                                            }
                                        }
                                        // T resource row of the standalone item.
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "T";
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        row["mnozstvi"] = 1;
                                        decimal hodn_mzdy = default(decimal);
                                        decimal qty_mzdy = default(decimal);
                                        Decimal.TryParse(obExArr[i, 7].ToString(), out qty_mzdy);
                                        // Standalone tariff items take their cost from column 15.
                                        Decimal.TryParse(Matika.ConvertujAUprav(obExArr[i, 15], typeof(decimal)).ToString(), out hodn_mzdy);
                                        if (qty_mzdy != 0)
                                            row["cena"] = Matika.Round(hodn_mzdy / qty_mzdy, 2);
                                        row["radek_excel"] = i + 8;
                                        ds_imp.Tables["import"].Rows.Add(row);
                                    }
                                    else
                                    {
                                        // Dependent tariff resource. Its quantity is divided by
                                        // the last K quantity when that is not 0.
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "T";
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        if (quantity != 0)
                                        {
                                            row["mnozstvi"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal)) / quantity, 6);
                                        }
                                        else
                                        {                                          
                                            row["mnozstvi"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal)), 6);
                                        }
                                        row["cena"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 10], typeof(decimal)), 2);
                                        row["radek_excel"] = i + 8;
                                        ds_imp.Tables["import"].Rows.Add(row);
                                    }
                                    break;
                                // MATERIAL
                                case "M":
                                    // Material rows follow the same layout, with tv_subd "M" and
                                    // the standalone resource costed from column 12.
                                    if (obExArr[i, 8] != null && obExArr[i, 9] != null)
                                    {
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "K";
                                        row["por_cislo"] = (obExArr[i, 1] != null ? obExArr[i, 1].ToString() : "1");
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        row["mnozstvi"] = Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal));
                                        row["cena"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 8], typeof(decimal)), 2);
                                        row["cena_jc"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 10], typeof(decimal)), 2);
                                        if (obExArr[i, 17] != null)
                                            row["poddodavky"] = Matika.ConvertujAUprav(obExArr[i, 17], typeof(decimal));
                                        else
                                            row["poddodavky"] = DBNull.Value;
                                        row["radek_excel"] = i + 8;

                                        if (obExArr[i, 18] != null)
                                        {
                                            decimal hodnota_rezie = default(decimal);

                                            Decimal.TryParse(obExArr[i, 18].ToString(), out hodnota_rezie);

                                            if (hodnota_rezie == 0.0m)
                                                row["tv_subd"] = "M";
                                        }
                                        else
                                            row["tv_subd"] = "M";


                                        ds_imp.Tables["import"].Rows.Add(row);

                                        if (obExArr[i, 18] != null)
                                        {
                                            decimal hodnota_rezie = default(decimal);

                                            Decimal.TryParse(obExArr[i, 18].ToString(), out hodnota_rezie);

                                            if (hodnota_rezie != 0.0m)
                                            {
                                                row = ds_imp.Tables["import"].NewRow();
                                                row["tv"] = "R";
                                                row["znacka"] = "R";
                                                row["nazev"] = "Režie";
                                                row["mj"] = null;
                                                row["mnozstvi"] = 1;
                                                decimal qty = default(decimal);
                                                Decimal.TryParse(obExArr[i, 7].ToString(), out qty);

                                                if (qty != 0)
                                                {
                                                    row["cena"] = Matika.Round(hodnota_rezie / qty, 2);
                                                }
                                                row["radek_excel"] = i + 8;
                                                ds_imp.Tables["import"].Rows.Add(row);
                                            }
                                        }

                                        // M resource of the standalone item. For example, 600 in
                                        // column 12 over a quantity of 8 gives cena 75.00.
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "M";
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        row["mnozstvi"] = 1;
                                        decimal hodn_mzdy = default(decimal);
                                        decimal qty_mzdy = default(decimal);
                                        Decimal.TryParse(obExArr[i, 7].ToString(), out qty_mzdy);
                                        // Standalone material items take their cost from column
                                        // 12.
                                        Decimal.TryParse(Matika.ConvertujAUprav(obExArr[i, 12], typeof(decimal)).ToString(), out hodn_mzdy);
                                        if (qty_mzdy != 0)
                                            row["cena"] = Matika.Round(hodn_mzdy / qty_mzdy, 2);
                                        row["radek_excel"] = i + 8;
                                        ds_imp.Tables["import"].Rows.Add(row);
                                    }
                                    else
                                    {
                                        // Dependent material resource. For example, K quantity 3
                                        // and an M quantity of 1 give 0.333333 at 6 decimals.
                                        row = ds_imp.Tables["import"].NewRow();
                                        row["tv"] = "M";
                                        row["znacka"] = (obExArr[i, 3] != null ? obExArr[i, 3].ToString() : null); // znacka
                                        row["nazev"] = (obExArr[i, 4] != null ? obExArr[i, 4].ToString() : null); // nazev
                                        row["mj"] = (obExArr[i, 5] != null ? obExArr[i, 5].ToString() : null);
                                        if (quantity != 0)
                                        {
                                            row["mnozstvi"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal)) / quantity, 6);
                                        }
                                        else
                                        {
                                            row["mnozstvi"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 7], typeof(decimal)), 6);
                                        }
                                        row["cena"] = Matika.Round((decimal)Matika.ConvertujAUprav(obExArr[i, 10], typeof(decimal)), 2);
                                        row["radek_excel"] = i + 8;
                                        ds_imp.Tables["import"].Rows.Add(row);
                                    }
                                    break;
                                // Rows whose type is none of D, K, P, S, T or M, including empty
                                // ones, add nothing to the import.
                                default:
                                    break;          
                            }//konec switchu
                    }// for row
                }
                // Reached only after every workbook has been read without an exception. It turns
                // notifications and constraint checks back on.
                ds_imp.Tables[0].EndLoadData();
                }
                catch (FormatException)
                {
                // On a format error Excel is closed, the error is shown and ds_imp is cleared, so
                // the caller sends nothing to the server.
                ds_imp = null;
                // The message uses the same resource text as a server rejection in NacteniXLS.
                MessageBox.Show(StringResource.GetString("strImportExcelError"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (exl != null)
                    {
					// Excel is quit here and again in the finally block, which runs after this
					// catch.
					exl.DisplayAlerts = false;
					exl.Quit();
                    }
                    wsheet1 = null;
                }
                finally
                {
                    // finally closes Excel on every path. DisplayAlerts is set to false first so
                    // Quit does not stop on a save prompt for the opened workbooks.
                    if (exl != null)
                    {
					exl.DisplayAlerts = false;
					exl.Quit();
                    }
                    wsheet1 = null;
                }          
            }     

        /// <summary>
        /// Returns the number of rows in the sheet's used range. NactiExcel adds 1 to it and reads
        /// from A9 down to that row.
        /// </summary>
        private int ZjistiPocetRadkuExcelu(Excel.Worksheet ws)
        {
            // UsedRange also counts cells that only carry formatting, so the row count can exceed
            // the rows with data.
            ws.UsedRange.Select();
            return ws.UsedRange.Rows.Count;
        }
        #endregion
        #region Praxe exc_excel

        /// <summary>
        /// Keeps the create flag consistent with kod_nova when the user edits the checkbox column.
        /// </summary>
        private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only the create checkbox column is handled here.
            if (this.c1FlexGrid1.Cols[e.Col].Name != "vytvorit") return;

            // The cell value is unboxed as bool, so the cast needs a bool in the cell.
            if ((bool)this.c1FlexGrid1[e.Row, e.Col] == true)
                this.c1FlexGrid1[e.Row, "kod_nova"] = DBNull.Value;
            
            // The checkbox cannot be cleared by editing. It is cleared only by picking an existing
            // unit through the cell button. Checking it drops any chosen unit.
            if ((bool)this.c1FlexGrid1[e.Row, e.Col] == false)
                this.c1FlexGrid1[e.Row, e.Col] = true;
        }

        /// <summary>
        /// Handles the "..." button of kod_nova. It opens the unit list with the current unit
        /// preselected and stores the code of the unit chosen.
        /// </summary>
        private void c1FlexGrid1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // pgsCisMJ1.KodVety both takes the preselected code and returns the chosen one.
            frmCisMJ f = new frmCisMJ();
            try
            {
                // The try absorbs a cell value that is not an int. The unit list then opens with
                // no preselection.
                if (this.c1FlexGrid1[e.Row, "kod_nova"] != null && this.c1FlexGrid1[e.Row, "kod_nova"] != DBNull.Value)
                    f.pgsCisMJ1.KodVety = (int)this.c1FlexGrid1[e.Row, "kod_nova"];
            }
            catch { }
            // Modal. Execution waits here until the list closes.
            f.ShowDialog();
            if (f.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // The DataMap then shows the stored code as "code - name".
                this.c1FlexGrid1[e.Row, "kod_nova"] = f.pgsCisMJ1.KodVety;
            }

            // vytvorit always mirrors whether a unit is chosen. A cancelled list keeps the
            // previous choice.
            if (this.c1FlexGrid1[e.Row, "kod_nova"] == null || this.c1FlexGrid1[e.Row, "kod_nova"] == DBNull.Value)
                this.c1FlexGrid1[e.Row, "vytvorit"] = true;
            else this.c1FlexGrid1[e.Row, "vytvorit"] = false;

        }

        /// <summary>
        /// Three columns are added to the server's unit table. znacka_nova and kod_nova hold the
        /// matched unit, and vytvorit says whether a new unit must be created. Units whose code
        /// exactly matches, after trimming, one in c_mj are paired automatically.
        /// </summary>
        private void MerneJednotky(DataSet ds_orig)
        {
            // The server's result holds merne_jednotky with the units found in the import and c_mj
            // with the existing units. Both are read here.
            System.Data.DataTable dt = ds_orig.Tables["merne_jednotky"];
            dt.Columns.Add("znacka_nova", typeof(string));
            dt.Columns.Add("kod_nova", typeof(int));
            dt.Columns.Add("vytvorit", typeof(bool));

            // The grid is bound to this view, so edits land in the merne_jednotky rows of ds_imp
            // and travel to the server in UkladaniXLS.
            System.Data.DataView matice = new DataView(dt);
            foreach (DataRowView rowView in matice)
            {
                DataRow row = rowView.Row;
                // Rows with no code get none of the three new values, which stay DBNull.
                if (row["znacka"] != null && row["znacka"] != DBNull.Value)
                {
                    // Single quotes are doubled because DataTable.Select takes a filter expression
                    // string.
                    DataRow[] rows = ds_orig.Tables["c_mj"].Select(String.Format("znacka='{0}'",
                                                           row["znacka"].ToString().Trim().Replace("'", "''")));
                    // When several c_mj rows match, the first is taken. Example: the import unit
                    // "m2 " trims to "m2", and a c_mj row "m2" with kod 5 sets kod_nova to 5 and
                    // vytvorit to false.
                    if (rows.Length > 0)
                    {
                        row["znacka_nova"] = rows[0]["znacka"];
                        row["kod_nova"] = rows[0]["kod"];
                        row["vytvorit"] = false;
                    }
                    else
                    {
                        // With no match, the unit is marked to be created.
                        row["kod_nova"] = DBNull.Value;
                        row["vytvorit"] = true;
                    }
                }
            }
            // Bound after the new columns are filled, so the grid shows them at once.
            c1FlexGrid1.DataSource = matice;

            // combo box
            Hashtable h = new Hashtable(ds_orig.Tables["c_mj"].Rows.Count);
            foreach (DataRow row in ds_orig.Tables["c_mj"].Rows)
            {
                // Hashtable.Add throws on a repeated kod, so c_mj codes must be unique. The map
                // makes the grid show "code - name" instead of the number.
                h.Add(row["kod"], String.Format("{0} - {1}", row["znacka"].ToString().Trim(), row["nazev"]));
            }
            // The DataMap turns the int in kod_nova into the display text built above.
            this.c1FlexGrid1.Cols["kod_nova"].DataMap = h;
            // "..." gives the cell an ellipsis button that opens the unit list, handled in
            // CellButtonClick.
            this.c1FlexGrid1.Cols["kod_nova"].ComboList = "...";

            // Only the old code, the chosen unit and the create flag stay visible. The helper
            // column and the server's kod and nazev columns are hidden.
            c1FlexGrid1.Cols["znacka_nova"].Visible = false;
            c1FlexGrid1.Cols["znacka"].Caption = StringResource.GetString("strOld");
            c1FlexGrid1.Cols["kod_nova"].Caption = StringResource.GetString("strNova");
            c1FlexGrid1.Cols["kod_nova"].Width = 150;
            c1FlexGrid1.Cols["kod_nova"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            c1FlexGrid1.Cols["vytvorit"].Caption = StringResource.GetString("strVytvorit");
            c1FlexGrid1.Cols["vytvorit"].AllowEditing = true;
            c1FlexGrid1.Cols["vytvorit"].AllowResizing = false;
            c1FlexGrid1.Cols["vytvorit"].AllowDragging = false;
            c1FlexGrid1.Cols["kod"].Visible = false;
            c1FlexGrid1.Cols["nazev"].Visible = false;
            // Column 0 is the grid's fixed header column and is kept narrow.
            this.c1FlexGrid1.Cols[0].Width = 20;
        }

        /// <summary>
        /// The unit code travels to the server as a one-row table named "temp" inside the dataset.
        /// AcceptChanges marks it as unchanged like the rest.
        /// </summary>
        private void pridej_tabulku_temp(DataSet ds)
        {
            // A second call on the same dataset throws, because a table named temp already exists.
            ds.Tables.Add("temp");
            ds.Tables["temp"].Columns.Add("kod_utvaru", typeof(int));

            DataRow row = ds.Tables["temp"].NewRow();
            // kodUtvar is the code that was passed to the constructor.
            row["kod_utvaru"] = this.kodUtvar;
            ds.Tables["temp"].Rows.Add(row);

            // AcceptChanges on the whole dataset also commits the grid edits in merne_jednotky
            // before sending.
            ds.AcceptChanges();
        }

        /// <summary>
        /// Thread pro vytvoreni progressbaru
        /// </summary>
        /// <param name="status">IProgressCallback</param>     
        void DoSomeWorkProXLS(object status)
        {
            // This runs on a pool thread and only keeps the progress window alive. It refreshes
            // the text every 500 ms until the worker sets th_end or the user aborts, and End
            // closes the window.
            IProgressCallback pcb = status as IProgressCallback;

            // Any exception from the callback ends the loop quietly, and finally still closes the
            // window.
            try
            {
                // Begin prepares the progress window before the first text update.
                pcb.Begin();

                while (true)
                {
                    pcb.SetText(hlaska_progressu);
                   
                    if (pcb.IsAborting)
                        return;

                    if (th_end == true) return;

                    // The window therefore closes up to 500 ms after th_end is set.
                    Thread.Sleep(500);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (pcb != null)
                    pcb.End();
            }
        }

        /// <summary>
        /// Metoda - ospravedlneni behu
        /// </summary>
        /// <param name="status"></param>
        private void NacteniXLSHotovo(object status)
        {
            // The worker thread calls this when it finishes. It ends the polling loop, and with it
            // the modal progress window.
            this.th_end = true;
        }

        /// <summary>
        /// Metoda - hlavni tridici metoda
        /// </summary>
        /// <param name="context"></param>
        /// <param name="status"></param>
        private void ProvedNacteniXLS(object context, object status)
        {
            // th_end is reset before the work starts so a value left from the previous step does
            // not close the new progress window at once.
            this.th_end = false;

            //Sdileni parametru ASPE
            CallContext.SetData("ASPE", context);

            // Invoke runs NacteniXLS on the UI thread and waits for it to finish. At that moment
            // the UI thread is inside the progress window's ShowDialog, whose modal message loop
            // processes the call.
            this.Invoke(new MethodInvoker(this.NacteniXLS));
            
        }

        private void NacteniXLS()
        {
            // Reading Excel, the order check and the server call all run on the UI thread through
            // Invoke.
            NactiExcel();

            // On a bad order the wizard returns to the first page and nothing is sent to the
            // server.
            if (ds_imp == null || !ZkontrolujExcelPosloupnost())
            {
                // The wizard goes back to page one so the user can fix the workbook or the
                // choices.
                wizardControl1.SelectedIndex = 0;
                return;
            }

            // The server reads these codes by position. The order is materials, wages, machines,
            // tariffs, subcontracts, overhead, then the calculation matrix.
            int[] otec = new int[7] { kodMaterialy, kodMzdy, kodStroje, kodTarify, kodSubd, kodRezie,k_kv };

            // The parsed rows, the seven codes and the target variant go to the server in one
            // call. It returns the data to continue with, or null.
            DataSetSurrogate vysledek = GlobalObj.modulAspeI.DokonciImpXLSRozpad(this.ds_imp, otec, this.kodVar);

            // A null result means the server rejected the import. The form then closes without
            // going on.
            if (vysledek == null)
            {
                MessageBox.Show(StringResource.GetString("strImportExcelError"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Closing raises FormClosing, which saves the codes.
                this.Close();
                return;
            }

            // From here on, ds_imp is the server's dataset and no longer the parsed table.
            this.ds_imp = vysledek.ConvertToDataSet();
            vysledek = null;

            if (ds_imp != null)
            {
                // With no units to match, the matching page is skipped. Otherwise the grid is
                // filled for the user.
                if (ds_imp.Tables["merne_jednotky"].Rows.Count == 0)
                {
                    // With no units to pair, the wizard moves on to the log page.
                    wizardControl1.SelectedIndex++;
                }
                else
                {
                    MerneJednotky(ds_imp);
                    // The grid was hidden on entering this page and is shown only once its data is
                    // bound.
                    c1FlexGrid1.Visible = true;
                }
            }
        }

        /// <summary>
        /// Unlike ProvedNacteniXLS, this runs the save on the worker thread itself without Invoke.
        /// UkladaniXLS touches no controls.
        /// </summary>
        private void UkladaniNactenehoXLS(object context, object status)
        {
            // Reset before the work starts, as in ProvedNacteniXLS.
            this.th_end = false;

            //Sdileni parametru ASPE
            CallContext.SetData("ASPE", context);

            this.UkladaniXLS();
        }

        /// <summary>
        /// Sends the paired data back to the server for storage, together with the matrix and
        /// subcontract codes, and keeps the returned log text.
        /// </summary>
        private void UkladaniXLS()
        {
            // The temp table is added only on saving, so the matching grid never shows it.
            this.pridej_tabulku_temp(ds_imp);
            // The surrogate wraps the dataset for the server call, the reverse of ConvertToDataSet
            // in NacteniXLS.
            AspeSdilene.Struct.DataSetSurrogate ds = new DataSetSurrogate(this.ds_imp);
            // The server returns the variant code. For a new variant this replaces -1, which lets
            // the duplicate check at the end open the right variant.
            this.kodVar = GlobalObj.modulAspeI.DokonciImpXLSRozpad2(ds, this.kodVar, this.k_kv, this.kodSubd, out log_server2);
        }

        /// <summary>
        /// Log text from the save call. Page three shows it and writes it to importXLS.log.
        /// </summary>
        private string log_server2;

        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            // Finish stays disabled on every page change. Only the last page re-enables it through
            // the button layout set below.
            wizardControl1.FinishButton.Enabled = false;
            
            // Read on the UI thread and handed to each ObecnyThread, whose handlers set it again
            // with CallContext.SetData.
            object context = CallContext.GetData("ASPE");

            switch (wizardControl1.SelectedIndex)
            {
                // Entering page 2 reads the workbooks and sends them to the server; a separate
                // thread hands this work to the UI thread. ShowDialog blocks here until that work
                // sets th_end, so the page shows its result only afterwards.
                case 1:
                    // Hidden until NacteniXLS binds new data, so old grid contents never show
                    // while the work runs.
                    c1FlexGrid1.Visible = false;

                    // Reset before the thread starts, because the pool thread polls it as soon as
                    // it is queued.
                    this.th_end = false;

                    ObecnyThread pst = new ObecnyThread(context);
                    pst.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.ProvedNacteniXLS);
                    pst.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.NacteniXLSHotovo);
                    // ProvedNacteniXLS and NacteniXLSHotovo are attached to the ObecnyThread
                    // before its Starter runs on the new thread.
                    Thread thread = new Thread(new ThreadStart(pst.Starter));
                    thread.Start();

                    ProgressWindow pw = new ProgressWindow();
                    this.hlaska_progressu = StringResource.GetString("strFrmXLSRozpadCteniXLS");
                    pw.InfiniteMode = true;
                    // The poller receives the window as its IProgressCallback argument.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWorkProXLS), pw);
                    // Modal and owned by this form. It returns once the poller calls End.
                    pw.ShowDialog(this);

                    break;

                // Entering page 3 saves the import. Then only Finish stays visible, so the stored
                // import cannot be run again or undone from the wizard.
                case 2:
                    // Page three repeats the page-two pattern, this time with the save handler.
                    this.th_end = false;

                    ObecnyThread pst2 = new ObecnyThread(context);
                    pst2.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.UkladaniNactenehoXLS);
                    pst2.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.NacteniXLSHotovo);
                    Thread thread2 = new Thread(new ThreadStart(pst2.Starter));
                    thread2.Start();

                    ProgressWindow pw2 = new ProgressWindow();
                    this.hlaska_progressu = StringResource.GetString("strFrmXLSRozpadPrenosDat");
                    pw2.InfiniteMode = true;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWorkProXLS), pw2);
                    pw2.ShowDialog(this);

                    wizardControl1.ShowBackButton = WizardControl.Status.No;
                    wizardControl1.ShowNextButton = WizardControl.Status.No;
                    wizardControl1.ShowFinishButton = WizardControl.Status.Yes;
                    wizardControl1.ShowCancelButton = WizardControl.Status.No;
                    wizardControl1.ShowCloseButton = WizardControl.Status.No;
                    wizardControl1.Invalidate();
                    // DoEvents lets the changed button bar repaint before the log is filled in.
                    Application.DoEvents();
                    wizardControl1.Refresh();
                    Application.DoEvents();
                    // The log box is shown only after the save, filled with the server's text.
                    richTextBox1.Visible = true;
                    richTextBox1.Focus();
                    this.richTextBox1.Text = log_server2;
                    // Ulozeni logu
                    try
                    {
                        string cesta = "";
                        // The log is written to importXLS.log and overwrites the previous one.
                        // Failures to write are ignored so the import result is still shown.
                        cesta = AspeSdilene.Tools.CestaProUkladaniLogu + "\\" + "importXLS.log";    
                        this.richTextBox1.SaveFile( cesta,RichTextBoxStreamType.PlainText);
                    }
                    catch { }
                    break;
            }
        }
               
        /// <summary>
        /// Cancel returns Abort to the caller. FormClosing still runs and saves the codes.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.Close();
        }

        /// <summary>
        /// For a form shown modally, setting DialogResult closes it, which runs FormClosing. On
        /// this page that runs the duplicate check a second time, and its dialog opens only if
        /// duplicates remain.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
            // Finish runs the duplicate check before setting OK. Closing on the last page in any
            // other way does the same in FormClosing.
            this.KontrolaDuplicityPolozek();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// This repeats as long as the variant reports duplicate items, and shows the dialog each
        /// time. It ends only when the check returns none or null. A kodVar with no variant skips
        /// the check.
        /// </summary>
        public void KontrolaDuplicityPolozek()
        {
            // The variant is looked up by kodVar, which after a save holds the code the server
            // returned.
            IVarianta var = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratVariantu(this.kodVar);
            if (var != null)
            {
                System.Data.DataTable dt_dup = null;
                do
                {
                    dt_dup = var.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);

                    if (dt_dup != null && dt_dup.Rows.Count > 0)
                    {
                        // The dialog gets the duplicate table and the variant through an object
                        // initializer before it is shown.
                        frmKontrolaDuplicitPrvku frm = new frmKontrolaDuplicitPrvku(false) { dt_DUP = dt_dup, var = var };
                        frm.ShowDialog();
                    }
                } while (dt_dup != null && dt_dup.Rows.Count > 0);
            }
        }
        #endregion

        /// <summary>
        /// Runs on every close, whether through Finish, Cancel, the storno handler or a server
        /// rejection.
        /// </summary>
        private void frmImpXLSRozpad_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Page index 2 means the data is already stored, so closing here still runs the
            // duplicate check and returns OK.
            if (wizardControl1.SelectedIndex == 2)
            {
                KontrolaDuplicityPolozek();
                DialogResult = DialogResult.OK;
            }

            // The category codes are saved on every close, including a cancel, so the next import
            // starts with them.
            ulozKonfiguraci();
        }
        #region Kontrola správnosti posloupnosti

        /// <summary>
        /// This checks that rows come in an order the server accepts. There must be no D before the
        /// first O. Every K/P/S/T/M row must follow a D, K, P, S, T, M, R or N row, so an item
        /// directly after a header row (Z, V or O) is rejected. The first fault is shown and stops
        /// the check.
        /// </summary>
        private bool ZkontrolujExcelPosloupnost()
        {
            bool vysledek = true;

            string vr;
            // Starts empty, so an item as the very first row is rejected.
            string znacka_predchoziho = "";

            // Set by the first O row and never cleared.
            bool je_ve_vykazu = false;

            for (int i = 0; i < ds_imp.Tables["import"].Rows.Count; i++)
            {
                // The type is compared trimmed and in upper case. DBNull counts as empty, and an
                // empty type then fails as the predecessor of an item.
                if (ds_imp.Tables["import"].Rows[i]["tv"] != DBNull.Value)
                    vr = ds_imp.Tables["import"].Rows[i]["tv"].ToString().ToUpper().Trim();
                else
                    vr = "";

                // Once an O row has appeared, D rows are allowed for the rest of the table,
                // including later files.
                if (vr == "O") je_ve_vykazu = true;

                if (vr == "D" && je_ve_vykazu == false)
                {

                    // The parser sets radek_excel on every D, K, P, S, T and M row it makes, so a
                    // rejected row always carries a sheet number.
                    this.ZobrazChybuPosloupnost(Convert.ToInt32(ds_imp.Tables["import"].Rows[i]["radek_excel"]));
                    vysledek = false;
                    break;

                }

                
                    // Example: sheet rows D at 10, K at 11 and M at 12 give O, D, K, M, which
                    // passes. A K at row 9 with no D before it gives O, K, and the message names
                    // row 9.
                    if (vr == "K" || vr == "P" || vr == "S" || vr == "T" || vr == "M")
                    {
                        if (!(znacka_predchoziho == "D" || znacka_predchoziho == "K"
                            || znacka_predchoziho == "P" || znacka_predchoziho == "S"
                            || znacka_predchoziho == "T" || znacka_predchoziho == "M"
                            || znacka_predchoziho == "R" || znacka_predchoziho == "N"))
                        {
                            this.ZobrazChybuPosloupnost(Convert.ToInt32(ds_imp.Tables["import"].Rows[i]["radek_excel"]));
                            vysledek = false;
                            break;
                        }
                    }

                // Every row, including header, R and N rows, becomes the predecessor of the next
                // one.
                znacka_predchoziho = vr;
            }
            return vysledek;
        }

        /// <summary>
        /// Row 0 is reported as a workbook without an object. Any other number is reported as the
        /// sheet row where the order breaks.
        /// </summary>
        private void ZobrazChybuPosloupnost(int radek)
        {
            if (radek == 0)
            {
                MessageBox.Show(StringResource.GetString("strExcelNotContainsBuilding"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The row number is appended directly after the resource text.
                MessageBox.Show(StringResource.GetString("strFoundBadSequenceOnRow") + radek.ToString(), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Ukladani a nacitani konfigurace parametru
        /// <summary>
        /// Metoda uloží konfigurační kódy PKV do isolovaného prostoru
        /// </summary>
        private void ulozKonfiguraci()
        {
            // While the configuration is loading, nothing is written back, so a half-loaded state
            // does not overwrite the stored one.
            if (this.nacitaSeKonfigurace == true) return;

            // The list always holds seven entries, so the check below always passes and every
            // close writes the configuration.
            ArrayList al = ZjistiAktualniKonfiguraciPKV();

            // uloží aktuální konfiguraci
            if (al.Count > 0)
                AspeClient.Tools.Konfigurace.ZapisKonfiguraci("frmImpXLSRozpadStorage", al, true);

        }

        /// <summary>
        /// Metoda obnoví konfigurační kódy PKV z isolovaného prostoru
        /// </summary>
        private void nactiKonfiguraci()
        {
            nacitaSeKonfigurace = true;
            // The empty list is the fallback, so a failed cast leaves Count at 0.
            ArrayList al = new ArrayList();

            try
            {
                // Any error while reading counts as having no saved configuration.
                obj_konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("frmImpXLSRozpadStorage", false);
            }
            catch (Exception)
            {
                obj_konfig = null;
            }

            if (obj_konfig != null)
            {
                // validace hodnot
                try
                {
                    // A stored object of another type fails the cast, and al then stays empty.
                    al = (System.Collections.ArrayList)obj_konfig;
                }
                catch (Exception)
                {
                    obj_konfig = null;
                }

                // confReadSucc is never reset, so one successful read stays true for the life of
                // the form.
                if (al.Count > 0) confReadSucc = true;

            }

            if (confReadSucc == true)
            {
                // IsolateStoragePKV is set only here, so later NactiKonfig calls from the handlers
                // use what Init read.
                this.IsolateStoragePKV = al;
                this.NactiKonfig();
            }
            nacitaSeKonfigurace = false;
        }

        /// <summary>
        /// This applies saved category codes. The KV entry comes first in the saved list, so a
        /// matrix mismatch returns before any code is applied; codes belong to one matrix. During
        /// Init the saved matrix is taken over for a new project. Afterwards it only has to match.
        /// </summary>
        private void NactiKonfig()
        {
            if (this.IsolateStoragePKV == null) return;

            // foreach casts each element to SloupecPKV, so a list with any other element type
            // throws here.
            foreach (SloupecPKV k in this.IsolateStoragePKV)
            {
                // For an existing variant the matrix is fixed by the variant, so saved codes apply
                // only if they were saved for that same matrix.
                if (k.nazev_pkv == "KV")
                {
                    if (rbZakZalozit.Checked)
                    {
                        if (this.probihaInit)
                        {
                            this.k_kv = k.kod;
                            // Setting KodX shows the saved matrix in the lookup box.
                            ucAutoLookUp_MatriceKV.likeTextBox.KodX = this.k_kv;
                        }
                        else if (this.k_kv != k.kod) return;
                    }
                    else if (this.k_kv != k.kod) return;
                    
                }

                if (k.nazev_pkv == "M")
                {
                    this.kodMaterialy = k.kod;
                    // The code's znacka is looked up in c_kv_typy to show in box 1. With no match
                    // the code is kept but the box stays empty. A saved -1 sets the category back
                    // to unset.
                    System.Data.DataSet ds = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", new string[] { "znacka" }, "kod = " + this.kodMaterialy);
                    if (ds.Tables[0].Rows.Count != 0)
                        this.ucAutoLookUpTextBox1.likeTextBox.Text = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                }

                if (k.nazev_pkv == "P")
                {
                    this.kodMzdy = k.kod;
                    // The same lookup for wages, shown in box 2.
                    System.Data.DataSet ds = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", new string[] { "znacka" }, "kod = " + this.kodMzdy);
                    if (ds.Tables[0].Rows.Count != 0)
                        this.ucAutoLookUpTextBox2.likeTextBox.Text = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                }

                if (k.nazev_pkv == "S")
                {
                    this.kodStroje = k.kod;
                    // The same lookup for machines, shown in box 3.
                    System.Data.DataSet ds = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", new string[] { "znacka" }, "kod = " + this.kodStroje);
                    if (ds.Tables[0].Rows.Count != 0)
                        this.ucAutoLookUpTextBox3.likeTextBox.Text = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                }

                if (k.nazev_pkv == "T")
                {
                    this.kodTarify = k.kod;
                    // The same lookup for tariffs, shown in box 4.
                    System.Data.DataSet ds = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", new string[] { "znacka" }, "kod = " + this.kodTarify);
                    if (ds.Tables[0].Rows.Count != 0)
                        this.ucAutoLookUpTextBox4.likeTextBox.Text = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                }

                if (k.nazev_pkv == "Rezie")
                {
                    this.kodRezie = k.kod;
                    // The same lookup for overhead, shown in box 6.
                    System.Data.DataSet ds = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", new string[] { "znacka" }, "kod = " + this.kodRezie);
                    if (ds.Tables[0].Rows.Count != 0)
                        this.ucAutoLookUpTextBox6.likeTextBox.Text = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                }


                if (k.nazev_pkv == "Subd")
                {
                    this.kodSubd = k.kod;
                    // The same lookup for subcontracts, shown in box 5.
                    System.Data.DataSet ds = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", new string[] { "znacka" }, "kod = " + this.kodSubd);
                    if (ds.Tables[0].Rows.Count != 0)
                        this.ucAutoLookUpTextBox5.likeTextBox.Text = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                }
            }

            // Reached only when no matrix mismatch returned early, so Next then reflects the
            // applied codes.
            povolImport();
        }

        /// <summary>
        /// Metoda vrátí pole se skutečnou konfigurací
        /// </summary>
        /// <returns>Konfigurační pole</returns>
        private System.Collections.ArrayList ZjistiAktualniKonfiguraciPKV()
        {
            // KV comes first so that NactiKonfig checks the matrix before it applies any category
            // code.
            return new ArrayList()
            {
                 new SloupecPKV(){ nazev_pkv = "KV", kod = this.k_kv }
                ,new SloupecPKV(){ nazev_pkv = "M", kod = this.kodMaterialy }
                ,new SloupecPKV(){ nazev_pkv = "P", kod = this.kodMzdy }
                , new SloupecPKV(){ nazev_pkv = "S", kod = this.kodStroje }
                , new SloupecPKV(){ nazev_pkv = "T", kod = this.kodTarify }
                , new SloupecPKV(){ nazev_pkv = "Subd", kod = this.kodSubd }
                , new SloupecPKV(){ nazev_pkv = "Rezie", kod = this.kodRezie }
            
            
            };
        }
        #endregion

        private void bRezie_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same flow for overhead, with box 6 and kodRezie.
        /// </summary>
        private void dropDownKV_T0_ClosingRezie(object sender, CancelEventArgs e)
        {
            if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                this.ucAutoLookUpTextBox6.likeTextBox.Text = "";
                kodRezie = -1;
                if (this.dropDownKV_T0.treeView1.SelectedNode != null)
                {
                    DataRow tag = (DataRow)this.dropDownKV_T0.treeView1.SelectedNode.Tag;
                    if (tag != null)
                    {
                        this.ucAutoLookUpTextBox6.likeTextBox.Text = tag["znacka"].ToString().Trim();
                        kodRezie = (int)tag["k_typ_pkv"];
                    }
                }
                povolImport();
            }
            this.dropDownKV_T0.Closing -= new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_ClosingRezie);
        }

        /// <summary>
        /// Three-dot handler of the file box. It shows the first selected path and fills the file
        /// list the same way button1_Click does. A cancel changes nothing.
        /// </summary>
        private void ucAutoLookSR_Dodavatel_OnThreeDotButtonClick(object sender)
        {
            System.Windows.Forms.OpenFileDialog fn = new OpenFileDialog();
            fn.Multiselect = true;
            fn.Filter = StringResource.GetString("strOpenFileDialogExcelFiltr");
            if (fn.ShowDialog() == DialogResult.OK)
            {
                // With several files chosen, FileName gives only the first one.
                this.ucAutoLookSoubor.likeTextBox.Text = fn.FileName;
                comboBox1.Items.Clear();
                foreach (string s in fn.FileNames)
                {
                    comboBox1.Items.Add(s);
                    comboBox1.SelectedIndex = 0;
                    this.dropDownZakazka.Visible = true;
                    this.dropDownKalk.Visible = true;
                }
            }
        }

        /// <summary>
        /// Opens the category tree for materials under box 1 and routes its Closing event to the
        /// materials handler.
        /// </summary>
        private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
        {
            // A new drop-down is made on each click with the current matrix, so it lists that
            // matrix's categories.
            dropDownKV_T0 = new DropDownKV_T0(k_kv);
            dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler(dropDownKV_T0_ClosingMaterialy);
            dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.StomPKV;
            // The lookup boxes are children of dropDownKalk, so their Location is converted to
            // screen coordinates through that panel.
            Point pt = this.dropDownKalk.PointToScreen(this.ucAutoLookUpTextBox1.Location);
            // The drop-down opens under the right end of the lookup box, below its three-dot
            // button.
            pt.X += this.ucAutoLookUpTextBox1.Size.Width - this.ucAutoLookUpTextBox1.buttonVyber.Width;
            // Example: a box 300 wide with a button 20 wide and 21 high gets an offset of (280,
            // 21) from the box's screen corner.
            pt.Y += this.ucAutoLookUpTextBox1.buttonVyber.Size.Height;
            this.dropDownKV_T0.ShowFromPoint(pt);
        }

        /// <summary>
        /// Same placement and tree as for materials, routed to the wages handler for box 2.
        /// </summary>
        private void ucAutoLookUpTextBox2_OnThreeDotButtonClick(object sender)
        {
            dropDownKV_T0 = new DropDownKV_T0(k_kv);
            dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler(dropDownKV_T0_ClosingMzdy);
            dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.StomPKV;
            Point pt = this.dropDownKalk.PointToScreen(this.ucAutoLookUpTextBox2.Location);
            pt.X += this.ucAutoLookUpTextBox2.Size.Width - this.ucAutoLookUpTextBox2.buttonVyber.Width;
            pt.Y += this.ucAutoLookUpTextBox2.buttonVyber.Size.Height;
            this.dropDownKV_T0.ShowFromPoint(pt);
        }

        /// <summary>
        /// Same pattern for machines, box 3.
        /// </summary>
        private void ucAutoLookUpTextBox3_OnThreeDotButtonClick(object sender)
        {
            dropDownKV_T0 = new DropDownKV_T0(k_kv);
            dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_ClosingStroje);
            dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.StomPKV;
            Point pt = this.dropDownKalk.PointToScreen(this.ucAutoLookUpTextBox3.Location);
            pt.X += this.ucAutoLookUpTextBox3.Size.Width - this.ucAutoLookUpTextBox3.buttonVyber.Width;
            pt.Y += this.ucAutoLookUpTextBox3.buttonVyber.Size.Height;
            this.dropDownKV_T0.ShowFromPoint(pt);
        }

        /// <summary>
        /// Same pattern for tariffs, box 4.
        /// </summary>
        private void ucAutoLookUpTextBox4_OnThreeDotButtonClick(object sender)
        {
            dropDownKV_T0 = new DropDownKV_T0(k_kv);
            dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_ClosingTarify);
            dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.StomPKV;
            Point pt = this.dropDownKalk.PointToScreen(this.ucAutoLookUpTextBox4.Location);
            pt.X += this.ucAutoLookUpTextBox4.Size.Width - this.ucAutoLookUpTextBox4.buttonVyber.Width;
            pt.Y += this.ucAutoLookUpTextBox4.buttonVyber.Size.Height;
            this.dropDownKV_T0.ShowFromPoint(pt);
        }

        /// <summary>
        /// Same pattern for subcontracts, box 5, but with the subcontract tree.
        /// </summary>
        private void ucAutoLookUpTextBox5_OnThreeDotButtonClick(object sender)
        {
            dropDownKV_T0 = new DropDownKV_T0(k_kv);
            dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_ClosingSubd);
            // Subcontracts use their own tree view, unlike the other five categories.
            dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.StomPKV_Subd;
            Point pt = this.dropDownKalk.PointToScreen(this.ucAutoLookUpTextBox5.Location);
            pt.X += this.ucAutoLookUpTextBox5.Size.Width - this.ucAutoLookUpTextBox5.buttonVyber.Width;
            pt.Y += this.ucAutoLookUpTextBox5.buttonVyber.Size.Height;
            this.dropDownKV_T0.ShowFromPoint(pt);
        }

        /// <summary>
        /// Same pattern for overhead, box 6.
        /// </summary>
        private void ucAutoLookUpTextBox6_OnThreeDotButtonClick(object sender)
        {
            dropDownKV_T0 = new DropDownKV_T0(k_kv);
            dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_ClosingRezie);
            dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.StomPKV;
            Point pt = this.dropDownKalk.PointToScreen(this.ucAutoLookUpTextBox6.Location);
            pt.X += this.ucAutoLookUpTextBox6.Size.Width - this.ucAutoLookUpTextBox6.buttonVyber.Width;
            pt.Y += this.ucAutoLookUpTextBox6.buttonVyber.Size.Height;
            this.dropDownKV_T0.ShowFromPoint(pt);
        }


        #region Nerucne generovany kod

		/// <summary>
		/// Uvolněte všechny používané prostředky.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only when disposing is true, that is when called from Dispose
			// and not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					// Releases the components container created in InitializeComponent.
					components.Dispose();
				}
			}
			// The base form releases its own resources in both cases.
			base.Dispose( disposing );
		}

		#region Kód generovaný pomocí Návrháře Windows Form
		/// <summary>
		/// Metoda vyžadovaná pro podporu Návrháře - neupravovat
		/// obsah této metody v editoru kódu.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpXLSRozpad));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.dropDownKalk = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.ucAutoLookUpTextBox6 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox5 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox4 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox3 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox2 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ucAutoLookUp_MatriceKV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.dropDownZakazka = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.cmbVyberZak = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.rbZakPridat = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZakZalozit = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.txtZnackaNoveZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.txtNazevNoveZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.txtZnackaNoveVar = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.txtNazevNoveVar = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.dropDownKalk.SuspendLayout();
            this.dropDownZakazka.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.wizardPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.wizardControl1.ShowFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.tableLayoutPanel1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownKalk, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.dropDownZakazka, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.ucAutoLookSoubor);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookSoubor.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookSoubor.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.ucAutoLookSoubor.ReadOnly = false;
            this.ucAutoLookSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookSoubor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Utvar;
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSR_Dodavatel_OnThreeDotButtonClick);
            // 
            // dropDownKalk
            // 
            this.dropDownKalk.Akce = false;
            this.dropDownKalk.AutoCollapseDelay = -1;
            this.dropDownKalk.BackColor = System.Drawing.Color.White;
            this.dropDownKalk.Controls.Add(this.ucAutoLookUpTextBox6);
            this.dropDownKalk.Controls.Add(this.ucAutoLookUpTextBox5);
            this.dropDownKalk.Controls.Add(this.ucAutoLookUpTextBox4);
            this.dropDownKalk.Controls.Add(this.ucAutoLookUpTextBox3);
            this.dropDownKalk.Controls.Add(this.ucAutoLookUpTextBox2);
            this.dropDownKalk.Controls.Add(this.ucAutoLookUpTextBox1);
            this.dropDownKalk.Controls.Add(this.label8);
            this.dropDownKalk.Controls.Add(this.label7);
            this.dropDownKalk.Controls.Add(this.label6);
            this.dropDownKalk.Controls.Add(this.label5);
            this.dropDownKalk.Controls.Add(this.label3);
            this.dropDownKalk.Controls.Add(this.label2);
            this.dropDownKalk.Controls.Add(this.ucAutoLookUp_MatriceKV);
            this.dropDownKalk.EnableHeaderMenu = false;
            this.dropDownKalk.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Medium;
            this.dropDownKalk.Expanded = true;
            this.dropDownKalk.HeaderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dropDownKalk.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownKalk.HeaderHeight = 24;
            this.dropDownKalk.HeaderIconNormal = null;
            this.dropDownKalk.HeaderIconOver = null;
            resources.ApplyResources(this.dropDownKalk, "dropDownKalk");
            this.dropDownKalk.HomeLocation = new System.Drawing.Point(16, 208);
            this.dropDownKalk.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.LinearColour;
            this.dropDownKalk.ManageControls = false;
            this.dropDownKalk.Moveable = false;
            this.dropDownKalk.Name = "dropDownKalk";
            this.dropDownKalk.RoundedCorners = false;
            this.toolTip.SetToolTipTitle(this.dropDownKalk, resources.GetString("dropDownKalk.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox6
            // 
            this.ucAutoLookUpTextBox6.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUpTextBox6.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookUpTextBox6.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUpTextBox6, "ucAutoLookUpTextBox6");
            this.ucAutoLookUpTextBox6.Name = "ucAutoLookUpTextBox6";
            this.ucAutoLookUpTextBox6.ReadOnly = false;
            this.ucAutoLookUpTextBox6.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox6.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox6, ((bool)(resources.GetObject("ucAutoLookUpTextBox6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox6, resources.GetString("ucAutoLookUpTextBox6.ToolTipTitle"));
            this.ucAutoLookUpTextBox6.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Utvar;
            this.ucAutoLookUpTextBox6.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox6_OnThreeDotButtonClick);
            // 
            // ucAutoLookUpTextBox5
            // 
            this.ucAutoLookUpTextBox5.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUpTextBox5.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookUpTextBox5.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUpTextBox5, "ucAutoLookUpTextBox5");
            this.ucAutoLookUpTextBox5.Name = "ucAutoLookUpTextBox5";
            this.ucAutoLookUpTextBox5.ReadOnly = false;
            this.ucAutoLookUpTextBox5.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox5.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox5, ((bool)(resources.GetObject("ucAutoLookUpTextBox5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox5, resources.GetString("ucAutoLookUpTextBox5.ToolTipTitle"));
            this.ucAutoLookUpTextBox5.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Utvar;
            this.ucAutoLookUpTextBox5.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox5_OnThreeDotButtonClick);
            // 
            // ucAutoLookUpTextBox4
            // 
            this.ucAutoLookUpTextBox4.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUpTextBox4.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookUpTextBox4.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUpTextBox4, "ucAutoLookUpTextBox4");
            this.ucAutoLookUpTextBox4.Name = "ucAutoLookUpTextBox4";
            this.ucAutoLookUpTextBox4.ReadOnly = false;
            this.ucAutoLookUpTextBox4.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox4.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox4, ((bool)(resources.GetObject("ucAutoLookUpTextBox4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox4, resources.GetString("ucAutoLookUpTextBox4.ToolTipTitle"));
            this.ucAutoLookUpTextBox4.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Utvar;
            this.ucAutoLookUpTextBox4.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox4_OnThreeDotButtonClick);
            // 
            // ucAutoLookUpTextBox3
            // 
            this.ucAutoLookUpTextBox3.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUpTextBox3.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookUpTextBox3.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUpTextBox3, "ucAutoLookUpTextBox3");
            this.ucAutoLookUpTextBox3.Name = "ucAutoLookUpTextBox3";
            this.ucAutoLookUpTextBox3.ReadOnly = false;
            this.ucAutoLookUpTextBox3.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox3.SecondTextExpression = "nazev";
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox3, resources.GetString("ucAutoLookUpTextBox3.ToolTipTitle"));
            this.ucAutoLookUpTextBox3.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Utvar;
            this.ucAutoLookUpTextBox3.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox3_OnThreeDotButtonClick);
            // 
            // ucAutoLookUpTextBox2
            // 
            this.ucAutoLookUpTextBox2.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUpTextBox2.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookUpTextBox2.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUpTextBox2, "ucAutoLookUpTextBox2");
            this.ucAutoLookUpTextBox2.Name = "ucAutoLookUpTextBox2";
            this.ucAutoLookUpTextBox2.ReadOnly = false;
            this.ucAutoLookUpTextBox2.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox2.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox2, ((bool)(resources.GetObject("ucAutoLookUpTextBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox2, resources.GetString("ucAutoLookUpTextBox2.ToolTipTitle"));
            this.ucAutoLookUpTextBox2.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Utvar;
            this.ucAutoLookUpTextBox2.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox2_OnThreeDotButtonClick);
            // 
            // ucAutoLookUpTextBox1
            // 
            this.ucAutoLookUpTextBox1.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUpTextBox1.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookUpTextBox1.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
            this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
            this.ucAutoLookUpTextBox1.ReadOnly = false;
            this.ucAutoLookUpTextBox1.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox1.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, ((bool)(resources.GetObject("ucAutoLookUpTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTipTitle"));
            this.ucAutoLookUpTextBox1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Utvar;
            this.ucAutoLookUpTextBox1.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // ucAutoLookUp_MatriceKV
            // 
            resources.ApplyResources(this.ucAutoLookUp_MatriceKV, "ucAutoLookUp_MatriceKV");
            this.ucAutoLookUp_MatriceKV.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUp_MatriceKV.ExpressionFilter = "";
            this.ucAutoLookUp_MatriceKV.FirstBoxWidth = 120;
            this.ucAutoLookUp_MatriceKV.Name = "ucAutoLookUp_MatriceKV";
            this.ucAutoLookUp_MatriceKV.ReadOnly = false;
            this.ucAutoLookUp_MatriceKV.SecondTextBoxVisible = true;
            this.ucAutoLookUp_MatriceKV.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_MatriceKV, ((bool)(resources.GetObject("ucAutoLookUp_MatriceKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_MatriceKV, resources.GetString("ucAutoLookUp_MatriceKV.ToolTipTitle"));
            this.ucAutoLookUp_MatriceKV.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.KalkulMatice;
            this.ucAutoLookUp_MatriceKV.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUp_MatriceKV_OnKodXChanged);
            this.ucAutoLookUp_MatriceKV.OnMHDVyberUdaje += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnMHDVyberUdajeCallBack(this.ucAutoLookUp_MatriceKV_OnMHDVyberUdaje);
            // 
            // dropDownZakazka
            // 
            this.dropDownZakazka.Akce = false;
            this.dropDownZakazka.AutoCollapseDelay = -1;
            this.dropDownZakazka.BackColor = System.Drawing.Color.White;
            this.dropDownZakazka.Controls.Add(this.cmbVyberZak);
            this.dropDownZakazka.Controls.Add(this.label4);
            this.dropDownZakazka.Controls.Add(this.rbZakPridat);
            this.dropDownZakazka.Controls.Add(this.rbZakZalozit);
            this.dropDownZakazka.Controls.Add(this.txtZnackaNoveZak);
            this.dropDownZakazka.Controls.Add(this.txtNazevNoveZak);
            this.dropDownZakazka.Controls.Add(this.txtZnackaNoveVar);
            this.dropDownZakazka.Controls.Add(this.txtNazevNoveVar);
            this.dropDownZakazka.EnableHeaderMenu = false;
            this.dropDownZakazka.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Medium;
            this.dropDownZakazka.Expanded = true;
            resources.ApplyResources(this.dropDownZakazka, "dropDownZakazka");
            this.dropDownZakazka.HeaderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dropDownZakazka.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownZakazka.HeaderHeight = 24;
            this.dropDownZakazka.HeaderIconNormal = null;
            this.dropDownZakazka.HeaderIconOver = null;
            this.dropDownZakazka.HomeLocation = new System.Drawing.Point(16, 59);
            this.dropDownZakazka.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.LinearColour;
            this.dropDownZakazka.ManageControls = false;
            this.dropDownZakazka.Moveable = false;
            this.dropDownZakazka.Name = "dropDownZakazka";
            this.dropDownZakazka.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownZakazka, ((bool)(resources.GetObject("dropDownZakazka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownZakazka, resources.GetString("dropDownZakazka.ToolTipTitle"));
            // 
            // cmbVyberZak
            // 
            this.cmbVyberZak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbVyberZak, "cmbVyberZak");
            this.cmbVyberZak.Name = "cmbVyberZak";
            this.helpProvider.SetShowHelp(this.cmbVyberZak, ((bool)(resources.GetObject("cmbVyberZak.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbVyberZak, resources.GetString("cmbVyberZak.ToolTipTitle"));
            this.cmbVyberZak.SelectedIndexChanged += new System.EventHandler(this.cmbVyberZak_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // rbZakPridat
            // 
            this.rbZakPridat.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.rbZakPridat, "rbZakPridat");
            this.rbZakPridat.Name = "rbZakPridat";
            this.helpProvider.SetShowHelp(this.rbZakPridat, ((bool)(resources.GetObject("rbZakPridat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbZakPridat, resources.GetString("rbZakPridat.ToolTipTitle"));
            this.rbZakPridat.UseVisualStyleBackColor = false;
            // 
            // rbZakZalozit
            // 
            this.rbZakZalozit.Checked = true;
            resources.ApplyResources(this.rbZakZalozit, "rbZakZalozit");
            this.rbZakZalozit.Name = "rbZakZalozit";
            this.helpProvider.SetShowHelp(this.rbZakZalozit, ((bool)(resources.GetObject("rbZakZalozit.ShowHelp"))));
            this.rbZakZalozit.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbZakZalozit, resources.GetString("rbZakZalozit.ToolTipTitle"));
            this.rbZakZalozit.CheckedChanged += new System.EventHandler(this.rbZakZalozit_CheckedChanged);
            // 
            // txtZnackaNoveZak
            // 
            this.txtZnackaNoveZak.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtZnackaNoveZak.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtZnackaNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtZnackaNoveZak.EmptyORFull = true;
            resources.ApplyResources(this.txtZnackaNoveZak, "txtZnackaNoveZak");
            this.txtZnackaNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZnackaNoveZak.MaxLength = 15;
            this.txtZnackaNoveZak.Multiline = false;
            this.txtZnackaNoveZak.Name = "txtZnackaNoveZak";
            this.txtZnackaNoveZak.PasswordChar = '\0';
            this.txtZnackaNoveZak.PovinnePole = false;
            this.txtZnackaNoveZak.ReadOnly = false;
            this.txtZnackaNoveZak.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtZnackaNoveZak, ((bool)(resources.GetObject("txtZnackaNoveZak.ShowHelp"))));
            this.txtZnackaNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtZnackaNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtZnackaNoveZak, resources.GetString("txtZnackaNoveZak.ToolTipTitle"));
            // 
            // txtNazevNoveZak
            // 
            this.txtNazevNoveZak.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtNazevNoveZak.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtNazevNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNazevNoveZak.EmptyORFull = true;
            resources.ApplyResources(this.txtNazevNoveZak, "txtNazevNoveZak");
            this.txtNazevNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNazevNoveZak.MaxLength = 60;
            this.txtNazevNoveZak.Multiline = false;
            this.txtNazevNoveZak.Name = "txtNazevNoveZak";
            this.txtNazevNoveZak.PasswordChar = '\0';
            this.txtNazevNoveZak.PovinnePole = false;
            this.txtNazevNoveZak.ReadOnly = false;
            this.txtNazevNoveZak.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtNazevNoveZak, ((bool)(resources.GetObject("txtNazevNoveZak.ShowHelp"))));
            this.txtNazevNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNazevNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtNazevNoveZak, resources.GetString("txtNazevNoveZak.ToolTipTitle"));
            // 
            // txtZnackaNoveVar
            // 
            this.txtZnackaNoveVar.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtZnackaNoveVar.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtZnackaNoveVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtZnackaNoveVar.EmptyORFull = true;
            resources.ApplyResources(this.txtZnackaNoveVar, "txtZnackaNoveVar");
            this.txtZnackaNoveVar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZnackaNoveVar.MaxLength = 15;
            this.txtZnackaNoveVar.Multiline = false;
            this.txtZnackaNoveVar.Name = "txtZnackaNoveVar";
            this.txtZnackaNoveVar.PasswordChar = '\0';
            this.txtZnackaNoveVar.PovinnePole = false;
            this.txtZnackaNoveVar.ReadOnly = false;
            this.txtZnackaNoveVar.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtZnackaNoveVar, ((bool)(resources.GetObject("txtZnackaNoveVar.ShowHelp"))));
            this.txtZnackaNoveVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtZnackaNoveVar.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtZnackaNoveVar, resources.GetString("txtZnackaNoveVar.ToolTipTitle"));
            // 
            // txtNazevNoveVar
            // 
            this.txtNazevNoveVar.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtNazevNoveVar.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtNazevNoveVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNazevNoveVar.EmptyORFull = true;
            resources.ApplyResources(this.txtNazevNoveVar, "txtNazevNoveVar");
            this.txtNazevNoveVar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNazevNoveVar.MaxLength = 60;
            this.txtNazevNoveVar.Multiline = false;
            this.txtNazevNoveVar.Name = "txtNazevNoveVar";
            this.txtNazevNoveVar.PasswordChar = '\0';
            this.txtNazevNoveVar.PovinnePole = false;
            this.txtNazevNoveVar.ReadOnly = false;
            this.txtNazevNoveVar.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtNazevNoveVar, ((bool)(resources.GetObject("txtNazevNoveVar.ShowHelp"))));
            this.txtNazevNoveVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNazevNoveVar.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtNazevNoveVar, resources.GetString("txtNazevNoveVar.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.c1FlexGrid1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterEdit);
            this.c1FlexGrid1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_CellButtonClick);
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.richTextBox1);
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
            this.richTextBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // frmImpXLSRozpad
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmImpXLSRozpad";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImpXLSRozpad_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.dropDownKalk.ResumeLayout(false);
            this.dropDownZakazka.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #endregion
    }
}
