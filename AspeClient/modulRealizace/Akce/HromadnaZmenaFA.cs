/*
 * Lets the user set chosen invoice fields to one value across many invoices of a variant, either
 * all of the variant's invoices or the marked list passed in. Each field has a checkbox that
 * unlocks its input, and only ticked fields carry a value. The change button checks that something
 * is ticked, then ZmenFaktury starts ProvedHromadnouZmenuFA on its own thread through ThreadAkce.
 * That method builds one Hashtable of values and sends it with each invoice code to the variant,
 * while DoSomeWork on a pool thread copies the shared procento and popisAkce into a modal progress
 * window until hotovo is set. In an association project the supplier lookup is limited to
 * association members.
 */
using System;
using System.Windows.Forms;
using AspeServer.Interface;
using System.Collections;
using System.Data;

namespace AspeClient.modulRealizace.Akce
{
    /// <summary>
    /// Derives from AspeBaseForm, which supplies the errorProvider, helpProvider and toolTip that
    /// InitializeComponent uses but this class does not declare.
    /// </summary>
    public class HromadnaZmenaFA : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// vari is the variant whose invoices change; seznam holds the codes of the marked
        /// invoices, may be null, and is kept for the "marked" choice in ZmenFaktury.
        /// </summary>
        public HromadnaZmenaFA(AspeServer.Interface.IVarianta vari, System.Collections.ArrayList seznam)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The designer stores a fixed date, so both pickers are reset to today on open.
            c1DateDatumSmlouvy.Value = System.DateTime.Now;
            c1DateDatumSmlouvyObj.Value = System.DateTime.Now;

            var = vari;
            seznamFaktur = seznam;

            // The association flag may be missing or DBNull; only an explicit true switches on the
            // member-limited supplier lookup.
            object obj = ((IZakazka)var.Parent).VratVlastnost("sdruzeni");
            if (obj != null && obj != DBNull.Value && (bool)obj == true)
            {
                // The members must be loaded before NastavDodavatele runs, because it builds the
                // partner filter from dsClenoveSdruzeni.
                dsClenoveSdruzeni = var.VratClenoveSdruzeni(var.KodVety);
                NastavDodavatele();
                // This flag is read later by button1_Click, ProvedHromadnouZmenuFA and the
                // supplier picker, so it fixes the association behaviour for the life of the form.
                sdruzeni = true;
            }
            else if (Tools.SdileneObjekty.ModulASPESpravce.TypFirmy != AspeSdilene.Enums.TYP_FIRMY.SPRAVCE)
            {
                // Outside an association, a firm that is not an administrator cannot change the
                // supplier. Its checkbox stays unticked, so the "dodavatel" key is always null,
                // and the partner section is cut to 69 pixels high, which leaves out the supplier
                // row at y 62.
                chbDodavatel.Visible = false;
                tbk_investorPravy.Visible = false;
                aspeExpander1.Size = new System.Drawing.Size(904, 69);
            }

            // The marked-invoices option is enabled and preselected only when at least one invoice
            // is marked; otherwise the default "all invoices" choice stays.
            if (seznam == null)
            {
                radioButton2.Enabled = false;
                // The count shown is 0 because there is no list; string.Concat with a single
                // argument just returns the formatted text.
                radioButton2.Text = string.Concat(string.Format(AspeClient.modulRealizace.Controls.StringResource.GetString("strHromZmenaFASeznam"), 0));
            }
            else
            {
                radioButton2.Text = string.Concat(string.Format(AspeClient.modulRealizace.Controls.StringResource.GetString("strHromZmenaFASeznam"), seznam.Count));
                if (seznam.Count == 0)
                {
                    radioButton2.Enabled = false;
                }
                else
                {
                    radioButton2.Checked = true;
                }
            }
            

        }

        #region Deklarace
        /// <summary>
        /// Text shown in the progress window; the worker sets it to the zero-based index of the
        /// invoice being processed.
        /// </summary>
        private string popisAkce = "";
        /// <summary>
        /// Partner filter built by NastavDodavatele and applied to the supplier picker only in
        /// association mode; it stays empty otherwise.
        /// </summary>
        private string filtr = string.Empty;

        private AspeServer.Interface.IVarianta var;
        /// <summary>
        /// Set only by KontrolaNecehoZvoleneho, and reset by button1_Click before each scan.
        /// </summary>
        private bool _neco_je_zvoleno_kezmene = false;
        private System.Collections.ArrayList seznamFaktur;
        /// <summary>
        /// Progress percentage written by the worker loop and read by DoSomeWork.
        /// </summary>
        private int procento = 0;
        /// <summary>
        /// Exit flag for the polling loop in DoSomeWork, set by ts_OnOperaceHotova or on abort.
        /// </summary>
        private bool hotovo = false;
        /// <summary>
        /// Thread running ThreadAkce.Starter; DoSomeWork holds it so it can abort the run.
        /// </summary>
        private System.Threading.Thread threadZmena;
        private bool sdruzeni = false;
        /// <summary>
        /// Association members returned by the variant; NastavDodavatele reads the "kod" column of
        /// its first table.
        /// </summary>
        private System.Data.DataSet dsClenoveSdruzeni;
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel groupBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1DateDatumSmlouvy;
        private C1.Win.C1Input.C1TextBox tb_smlouva;
        private C1.Win.C1Input.C1TextBox tb_za_objednatele;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1DateDatumSmlouvyObj;
        private AspeClient.SdileneCtrls.Expander.AspeExpander aspeExpander1;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel5;
        private System.Windows.Forms.Panel panel6;
        private C1.Win.C1Input.C1TextBox c1TBSpravceFa77;
        private C1.Win.C1Input.C1TextBox c1TextBox40;
        private C1.Win.C1Input.C1TextBox c1TextBox39;
        private C1.Win.C1Input.C1TextBox c1TextBox38;
        private C1.Win.C1Input.C1TextBox c1TextBox37;
        private C1.Win.C1Input.C1TextBox c1TextBox36;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        protected internal AspeClient.modulCiselniky.ucAutoLookUpTextBox tbk_investorPravy;
        protected internal AspeClient.modulCiselniky.ucAutoLookUpTextBox tb_k_investor1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox chbKde;
        private System.Windows.Forms.CheckBox chbFA77;
        private System.Windows.Forms.CheckBox chbZaObjednateleFunkce;
        private System.Windows.Forms.CheckBox chbZaObjednatele;
        private System.Windows.Forms.CheckBox chbZaZhotoviteleFunkce;
        private System.Windows.Forms.CheckBox chbZaZhotovitele;
        private System.Windows.Forms.CheckBox chbSmlouvaDodDatum;
        private System.Windows.Forms.CheckBox chbSmlouvaDod;
        private System.Windows.Forms.CheckBox chbSmlouvaObjDatum;
        private System.Windows.Forms.CheckBox chbSmlouvaObj;
        private System.Windows.Forms.CheckBox chbDodavatel;
        private System.Windows.Forms.CheckBox chbSpravceInvestor;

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
        /// Builds the layout: the all/marked radio pair on top, three expanders in a one-column
        /// table (partners, contracts, signatures), and the buttons at the bottom. Every input
        /// starts read-only, and every field checkbox is wired to
        /// chbSpravceInvestor_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HromadnaZmenaFA));
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPanel5 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel6 = new System.Windows.Forms.Panel();
            this.chbKde = new System.Windows.Forms.CheckBox();
            this.chbFA77 = new System.Windows.Forms.CheckBox();
            this.chbZaObjednateleFunkce = new System.Windows.Forms.CheckBox();
            this.chbZaObjednatele = new System.Windows.Forms.CheckBox();
            this.chbZaZhotoviteleFunkce = new System.Windows.Forms.CheckBox();
            this.chbZaZhotovitele = new System.Windows.Forms.CheckBox();
            this.c1TBSpravceFa77 = new C1.Win.C1Input.C1TextBox();
            this.c1TextBox40 = new C1.Win.C1Input.C1TextBox();
            this.c1TextBox39 = new C1.Win.C1Input.C1TextBox();
            this.c1TextBox38 = new C1.Win.C1Input.C1TextBox();
            this.c1TextBox37 = new C1.Win.C1Input.C1TextBox();
            this.c1TextBox36 = new C1.Win.C1Input.C1TextBox();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.chbSmlouvaDodDatum = new System.Windows.Forms.CheckBox();
            this.chbSmlouvaDod = new System.Windows.Forms.CheckBox();
            this.chbSmlouvaObjDatum = new System.Windows.Forms.CheckBox();
            this.chbSmlouvaObj = new System.Windows.Forms.CheckBox();
            this.c1DateDatumSmlouvy = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tb_smlouva = new C1.Win.C1Input.C1TextBox();
            this.tb_za_objednatele = new C1.Win.C1Input.C1TextBox();
            this.c1DateDatumSmlouvyObj = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.aspeExpander1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.chbDodavatel = new System.Windows.Forms.CheckBox();
            this.chbSpravceInvestor = new System.Windows.Forms.CheckBox();
            this.tbk_investorPravy = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.tb_k_investor1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.dropDownPanel5.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBSpravceFa77)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox36)).BeginInit();
            this.dropDownPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateDatumSmlouvy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_smlouva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_za_objednatele)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateDatumSmlouvyObj)).BeginInit();
            this.aspeExpander1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, false);
            this.groupBox1.Size = new System.Drawing.Size(928, 69);
            this.groupBox1.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.groupBox1, "");
            // 
            // radioButton2
            // 
            this.radioButton2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton2.Location = new System.Drawing.Point(12, 39);
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, true);
            this.radioButton2.Size = new System.Drawing.Size(390, 20);
            this.radioButton2.TabIndex = 8;
            this.radioButton2.Text = "Použít označené na seznamu";
            this.toolTip.SetToolTipTitle(this.radioButton2, "");
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            this.radioButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton1.Location = new System.Drawing.Point(12, 9);
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, true);
            this.radioButton1.Size = new System.Drawing.Size(140, 24);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Použít všechny faktury";
            this.toolTip.SetToolTipTitle(this.radioButton1, "");
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel5, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.aspeExpander1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(928, 303);
            this.tableLayoutPanel1.TabIndex = 2;
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, "");
            // 
            // dropDownPanel5
            // 
            this.dropDownPanel5.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel5.ActionIcon")));
            this.dropDownPanel5.Controls.Add(this.panel6);
            this.dropDownPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.dropDownPanel5.ExpandedHeight = 97;
            this.dropDownPanel5.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel5.ExpandIcon")));
            this.dropDownPanel5.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPanel5.HeaderText = "Podpisy";
            this.dropDownPanel5.Location = new System.Drawing.Point(12, 200);
            this.dropDownPanel5.Margin = new System.Windows.Forms.Padding(12);
            this.dropDownPanel5.Name = "dropDownPanel5";
            this.helpProvider.SetShowHelp(this.dropDownPanel5, true);
            this.dropDownPanel5.Size = new System.Drawing.Size(904, 97);
            this.dropDownPanel5.TabIndex = 74;
            this.toolTip.SetToolTipTitle(this.dropDownPanel5, "");
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.chbKde);
            this.panel6.Controls.Add(this.chbFA77);
            this.panel6.Controls.Add(this.chbZaObjednateleFunkce);
            this.panel6.Controls.Add(this.chbZaObjednatele);
            this.panel6.Controls.Add(this.chbZaZhotoviteleFunkce);
            this.panel6.Controls.Add(this.chbZaZhotovitele);
            this.panel6.Controls.Add(this.c1TBSpravceFa77);
            this.panel6.Controls.Add(this.c1TextBox40);
            this.panel6.Controls.Add(this.c1TextBox39);
            this.panel6.Controls.Add(this.c1TextBox38);
            this.panel6.Controls.Add(this.c1TextBox37);
            this.panel6.Controls.Add(this.c1TextBox36);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, true);
            this.panel6.Size = new System.Drawing.Size(904, 97);
            this.panel6.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.panel6, "");
            // 
            // chbKde
            // 
            this.chbKde.AutoSize = true;
            this.chbKde.Location = new System.Drawing.Point(586, 67);
            this.chbKde.Name = "chbKde";
            this.chbKde.Size = new System.Drawing.Size(45, 17);
            this.chbKde.TabIndex = 85;
            this.chbKde.Text = "Kde";
            this.toolTip.SetToolTipTitle(this.chbKde, "");
            this.chbKde.UseVisualStyleBackColor = true;
            this.chbKde.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // chbFA77
            // 
            this.chbFA77.AutoSize = true;
            this.chbFA77.Location = new System.Drawing.Point(586, 39);
            this.chbFA77.Name = "chbFA77";
            this.chbFA77.Size = new System.Drawing.Size(57, 17);
            this.chbFA77.TabIndex = 84;
            this.chbFA77.Text = "FA 7.7";
            this.toolTip.SetToolTipTitle(this.chbFA77, "");
            this.chbFA77.UseVisualStyleBackColor = true;
            this.chbFA77.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // chbZaObjednateleFunkce
            // 
            this.chbZaObjednateleFunkce.AutoSize = true;
            this.chbZaObjednateleFunkce.Location = new System.Drawing.Point(297, 67);
            this.chbZaObjednateleFunkce.Name = "chbZaObjednateleFunkce";
            this.chbZaObjednateleFunkce.Size = new System.Drawing.Size(62, 17);
            this.chbZaObjednateleFunkce.TabIndex = 83;
            this.chbZaObjednateleFunkce.Text = "Funkce";
            this.toolTip.SetToolTipTitle(this.chbZaObjednateleFunkce, "");
            this.chbZaObjednateleFunkce.UseVisualStyleBackColor = true;
            this.chbZaObjednateleFunkce.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // chbZaObjednatele
            // 
            this.chbZaObjednatele.AutoSize = true;
            this.chbZaObjednatele.Location = new System.Drawing.Point(297, 39);
            this.chbZaObjednatele.Name = "chbZaObjednatele";
            this.chbZaObjednatele.Size = new System.Drawing.Size(97, 17);
            this.chbZaObjednatele.TabIndex = 82;
            this.chbZaObjednatele.Text = "Za objednatele";
            this.toolTip.SetToolTipTitle(this.chbZaObjednatele, "");
            this.chbZaObjednatele.UseVisualStyleBackColor = true;
            this.chbZaObjednatele.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // chbZaZhotoviteleFunkce
            // 
            this.chbZaZhotoviteleFunkce.AutoSize = true;
            this.chbZaZhotoviteleFunkce.Location = new System.Drawing.Point(12, 67);
            this.chbZaZhotoviteleFunkce.Name = "chbZaZhotoviteleFunkce";
            this.chbZaZhotoviteleFunkce.Size = new System.Drawing.Size(62, 17);
            this.chbZaZhotoviteleFunkce.TabIndex = 81;
            this.chbZaZhotoviteleFunkce.Text = "Funkce";
            this.toolTip.SetToolTipTitle(this.chbZaZhotoviteleFunkce, "");
            this.chbZaZhotoviteleFunkce.UseVisualStyleBackColor = true;
            this.chbZaZhotoviteleFunkce.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // chbZaZhotovitele
            // 
            this.chbZaZhotovitele.AutoSize = true;
            this.chbZaZhotovitele.Location = new System.Drawing.Point(12, 39);
            this.chbZaZhotovitele.Name = "chbZaZhotovitele";
            this.chbZaZhotovitele.Size = new System.Drawing.Size(93, 17);
            this.chbZaZhotovitele.TabIndex = 80;
            this.chbZaZhotovitele.Text = "Za zhotovitele";
            this.toolTip.SetToolTipTitle(this.chbZaZhotovitele, "");
            this.chbZaZhotovitele.UseVisualStyleBackColor = true;
            this.chbZaZhotovitele.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // c1TBSpravceFa77
            // 
            this.c1TBSpravceFa77.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1TBSpravceFa77.Location = new System.Drawing.Point(643, 36);
            this.c1TBSpravceFa77.MaxLength = 60;
            this.c1TBSpravceFa77.Name = "c1TBSpravceFa77";
            this.c1TBSpravceFa77.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.c1TBSpravceFa77, true);
            this.c1TBSpravceFa77.Size = new System.Drawing.Size(156, 20);
            this.c1TBSpravceFa77.TabIndex = 11;
            this.c1TBSpravceFa77.Tag = null;
            this.toolTip.SetToolTipTitle(this.c1TBSpravceFa77, "");
            this.c1TBSpravceFa77.Value = "";
            // 
            // c1TextBox40
            // 
            this.c1TextBox40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1TextBox40.Location = new System.Drawing.Point(105, 36);
            this.c1TextBox40.MaxLength = 60;
            this.c1TextBox40.Name = "c1TextBox40";
            this.c1TextBox40.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.c1TextBox40, true);
            this.c1TextBox40.Size = new System.Drawing.Size(156, 20);
            this.c1TextBox40.TabIndex = 1;
            this.c1TextBox40.Tag = null;
            this.toolTip.SetToolTipTitle(this.c1TextBox40, "");
            this.c1TextBox40.Value = "";
            // 
            // c1TextBox39
            // 
            this.c1TextBox39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1TextBox39.Location = new System.Drawing.Point(105, 64);
            this.c1TextBox39.MaxLength = 60;
            this.c1TextBox39.Name = "c1TextBox39";
            this.c1TextBox39.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.c1TextBox39, true);
            this.c1TextBox39.Size = new System.Drawing.Size(156, 20);
            this.c1TextBox39.TabIndex = 3;
            this.c1TextBox39.Tag = null;
            this.toolTip.SetToolTipTitle(this.c1TextBox39, "");
            this.c1TextBox39.Value = "";
            // 
            // c1TextBox38
            // 
            this.c1TextBox38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1TextBox38.Location = new System.Drawing.Point(394, 36);
            this.c1TextBox38.MaxLength = 60;
            this.c1TextBox38.Name = "c1TextBox38";
            this.c1TextBox38.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.c1TextBox38, true);
            this.c1TextBox38.Size = new System.Drawing.Size(156, 20);
            this.c1TextBox38.TabIndex = 5;
            this.c1TextBox38.Tag = null;
            this.toolTip.SetToolTipTitle(this.c1TextBox38, "");
            this.c1TextBox38.Value = "";
            // 
            // c1TextBox37
            // 
            this.c1TextBox37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1TextBox37.Location = new System.Drawing.Point(394, 64);
            this.c1TextBox37.MaxLength = 60;
            this.c1TextBox37.Name = "c1TextBox37";
            this.c1TextBox37.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.c1TextBox37, true);
            this.c1TextBox37.Size = new System.Drawing.Size(156, 20);
            this.c1TextBox37.TabIndex = 7;
            this.c1TextBox37.Tag = null;
            this.toolTip.SetToolTipTitle(this.c1TextBox37, "");
            this.c1TextBox37.Value = "";
            // 
            // c1TextBox36
            // 
            this.c1TextBox36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1TextBox36.Location = new System.Drawing.Point(643, 64);
            this.c1TextBox36.MaxLength = 60;
            this.c1TextBox36.Name = "c1TextBox36";
            this.c1TextBox36.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.c1TextBox36, true);
            this.c1TextBox36.Size = new System.Drawing.Size(156, 20);
            this.c1TextBox36.TabIndex = 9;
            this.c1TextBox36.Tag = null;
            this.toolTip.SetToolTipTitle(this.c1TextBox36, "");
            this.c1TextBox36.Value = "";
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            this.dropDownPanel1.Controls.Add(this.chbSmlouvaDodDatum);
            this.dropDownPanel1.Controls.Add(this.chbSmlouvaDod);
            this.dropDownPanel1.Controls.Add(this.chbSmlouvaObjDatum);
            this.dropDownPanel1.Controls.Add(this.chbSmlouvaObj);
            this.dropDownPanel1.Controls.Add(this.c1DateDatumSmlouvy);
            this.dropDownPanel1.Controls.Add(this.tb_smlouva);
            this.dropDownPanel1.Controls.Add(this.tb_za_objednatele);
            this.dropDownPanel1.Controls.Add(this.c1DateDatumSmlouvyObj);
            this.dropDownPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dropDownPanel1.ExpandedHeight = 69;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            this.dropDownPanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPanel1.HeaderText = "Smlouvy";
            this.dropDownPanel1.Location = new System.Drawing.Point(12, 119);
            this.dropDownPanel1.Margin = new System.Windows.Forms.Padding(12, 12, 12, 0);
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.helpProvider.SetShowHelp(this.dropDownPanel1, true);
            this.dropDownPanel1.Size = new System.Drawing.Size(904, 69);
            this.dropDownPanel1.TabIndex = 72;
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, "");
            // 
            // chbSmlouvaDodDatum
            // 
            this.chbSmlouvaDodDatum.AutoSize = true;
            this.chbSmlouvaDodDatum.Location = new System.Drawing.Point(763, 39);
            this.chbSmlouvaDodDatum.Name = "chbSmlouvaDodDatum";
            this.chbSmlouvaDodDatum.Size = new System.Drawing.Size(15, 14);
            this.chbSmlouvaDodDatum.TabIndex = 82;
            this.toolTip.SetToolTipTitle(this.chbSmlouvaDodDatum, "");
            this.chbSmlouvaDodDatum.UseVisualStyleBackColor = true;
            this.chbSmlouvaDodDatum.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // chbSmlouvaDod
            // 
            this.chbSmlouvaDod.AutoSize = true;
            this.chbSmlouvaDod.Location = new System.Drawing.Point(440, 38);
            this.chbSmlouvaDod.Name = "chbSmlouvaDod";
            this.chbSmlouvaDod.Size = new System.Drawing.Size(88, 17);
            this.chbSmlouvaDod.TabIndex = 81;
            this.chbSmlouvaDod.Text = "Smlouva dod";
            this.toolTip.SetToolTipTitle(this.chbSmlouvaDod, "");
            this.chbSmlouvaDod.UseVisualStyleBackColor = true;
            this.chbSmlouvaDod.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // chbSmlouvaObjDatum
            // 
            this.chbSmlouvaObjDatum.AutoSize = true;
            this.chbSmlouvaObjDatum.Location = new System.Drawing.Point(291, 39);
            this.chbSmlouvaObjDatum.Name = "chbSmlouvaObjDatum";
            this.chbSmlouvaObjDatum.Size = new System.Drawing.Size(15, 14);
            this.chbSmlouvaObjDatum.TabIndex = 80;
            this.toolTip.SetToolTipTitle(this.chbSmlouvaObjDatum, "");
            this.chbSmlouvaObjDatum.UseVisualStyleBackColor = true;
            this.chbSmlouvaObjDatum.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // chbSmlouvaObj
            // 
            this.chbSmlouvaObj.AutoSize = true;
            this.chbSmlouvaObj.Location = new System.Drawing.Point(12, 38);
            this.chbSmlouvaObj.Name = "chbSmlouvaObj";
            this.chbSmlouvaObj.Size = new System.Drawing.Size(84, 17);
            this.chbSmlouvaObj.TabIndex = 79;
            this.chbSmlouvaObj.Text = "Smlouva obj";
            this.toolTip.SetToolTipTitle(this.chbSmlouvaObj, "");
            this.chbSmlouvaObj.UseVisualStyleBackColor = true;
            this.chbSmlouvaObj.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // c1DateDatumSmlouvy
            // 
            this.c1DateDatumSmlouvy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateDatumSmlouvy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateDatumSmlouvy.Checked = true;
            this.c1DateDatumSmlouvy.CustomFormat = null;
            this.c1DateDatumSmlouvy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1DateDatumSmlouvy.Location = new System.Drawing.Point(784, 36);
            this.c1DateDatumSmlouvy.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateDatumSmlouvy.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateDatumSmlouvy.Name = "c1DateDatumSmlouvy";
            this.c1DateDatumSmlouvy.NullValue = " ";
            this.c1DateDatumSmlouvy.Padding = new System.Windows.Forms.Padding(1);
            this.c1DateDatumSmlouvy.PovinnePole = false;
            this.c1DateDatumSmlouvy.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.c1DateDatumSmlouvy, true);
            this.c1DateDatumSmlouvy.Size = new System.Drawing.Size(105, 20);
            this.c1DateDatumSmlouvy.TabIndex = 26;
            this.toolTip.SetToolTipTitle(this.c1DateDatumSmlouvy, "");
            this.c1DateDatumSmlouvy.Value = new System.DateTime(2018, 1, 24, 0, 0, 0, 0);
            // 
            // tb_smlouva
            // 
            this.tb_smlouva.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tb_smlouva.Location = new System.Drawing.Point(532, 36);
            this.tb_smlouva.Name = "tb_smlouva";
            this.tb_smlouva.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.tb_smlouva, true);
            this.tb_smlouva.Size = new System.Drawing.Size(216, 20);
            this.tb_smlouva.TabIndex = 25;
            this.tb_smlouva.Tag = null;
            this.toolTip.SetToolTipTitle(this.tb_smlouva, "");
            // 
            // tb_za_objednatele
            // 
            this.tb_za_objednatele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tb_za_objednatele.Location = new System.Drawing.Point(99, 36);
            this.tb_za_objednatele.Name = "tb_za_objednatele";
            this.tb_za_objednatele.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.tb_za_objednatele, true);
            this.tb_za_objednatele.Size = new System.Drawing.Size(177, 20);
            this.tb_za_objednatele.TabIndex = 22;
            this.tb_za_objednatele.Tag = null;
            this.toolTip.SetToolTipTitle(this.tb_za_objednatele, "");
            // 
            // c1DateDatumSmlouvyObj
            // 
            this.c1DateDatumSmlouvyObj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateDatumSmlouvyObj.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateDatumSmlouvyObj.Checked = true;
            this.c1DateDatumSmlouvyObj.CustomFormat = null;
            this.c1DateDatumSmlouvyObj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1DateDatumSmlouvyObj.Location = new System.Drawing.Point(312, 36);
            this.c1DateDatumSmlouvyObj.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateDatumSmlouvyObj.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateDatumSmlouvyObj.Name = "c1DateDatumSmlouvyObj";
            this.c1DateDatumSmlouvyObj.NullValue = " ";
            this.c1DateDatumSmlouvyObj.Padding = new System.Windows.Forms.Padding(1);
            this.c1DateDatumSmlouvyObj.PovinnePole = false;
            this.c1DateDatumSmlouvyObj.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.c1DateDatumSmlouvyObj, true);
            this.c1DateDatumSmlouvyObj.Size = new System.Drawing.Size(105, 20);
            this.c1DateDatumSmlouvyObj.TabIndex = 23;
            this.toolTip.SetToolTipTitle(this.c1DateDatumSmlouvyObj, "");
            this.c1DateDatumSmlouvyObj.Value = new System.DateTime(2018, 1, 24, 0, 0, 0, 0);
            // 
            // aspeExpander1
            // 
            this.aspeExpander1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ActionIcon")));
            this.aspeExpander1.Controls.Add(this.chbDodavatel);
            this.aspeExpander1.Controls.Add(this.chbSpravceInvestor);
            this.aspeExpander1.Controls.Add(this.tbk_investorPravy);
            this.aspeExpander1.Controls.Add(this.tb_k_investor1);
            this.aspeExpander1.Dock = System.Windows.Forms.DockStyle.Top;
            this.aspeExpander1.ExpandedHeight = 95;
            this.aspeExpander1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ExpandIcon")));
            this.aspeExpander1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspeExpander1.HeaderText = "Partneři";
            this.aspeExpander1.Location = new System.Drawing.Point(12, 12);
            this.aspeExpander1.Margin = new System.Windows.Forms.Padding(12, 12, 12, 0);
            this.aspeExpander1.Name = "aspeExpander1";
            this.helpProvider.SetShowHelp(this.aspeExpander1, true);
            this.aspeExpander1.Size = new System.Drawing.Size(904, 95);
            this.aspeExpander1.TabIndex = 73;
            this.toolTip.SetToolTipTitle(this.aspeExpander1, "");
            // 
            // chbDodavatel
            // 
            this.chbDodavatel.AutoSize = true;
            this.chbDodavatel.Location = new System.Drawing.Point(12, 65);
            this.chbDodavatel.Name = "chbDodavatel";
            this.chbDodavatel.Size = new System.Drawing.Size(75, 17);
            this.chbDodavatel.TabIndex = 78;
            this.chbDodavatel.Text = "Dodavatel";
            this.toolTip.SetToolTipTitle(this.chbDodavatel, "");
            this.chbDodavatel.UseVisualStyleBackColor = true;
            this.chbDodavatel.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // chbSpravceInvestor
            // 
            this.chbSpravceInvestor.AutoSize = true;
            this.chbSpravceInvestor.Location = new System.Drawing.Point(12, 39);
            this.chbSpravceInvestor.Name = "chbSpravceInvestor";
            this.chbSpravceInvestor.Size = new System.Drawing.Size(109, 17);
            this.chbSpravceInvestor.TabIndex = 77;
            this.chbSpravceInvestor.Text = "Správce/Investor";
            this.toolTip.SetToolTipTitle(this.chbSpravceInvestor, "");
            this.chbSpravceInvestor.UseVisualStyleBackColor = true;
            this.chbSpravceInvestor.CheckedChanged += new System.EventHandler(this.chbSpravceInvestor_CheckedChanged);
            // 
            // tbk_investorPravy
            // 
            this.tbk_investorPravy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbk_investorPravy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbk_investorPravy.ExpressionFilter = null;
            this.tbk_investorPravy.FirstBoxWidth = 0;
            this.tbk_investorPravy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbk_investorPravy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbk_investorPravy.Location = new System.Drawing.Point(127, 62);
            this.tbk_investorPravy.Name = "tbk_investorPravy";
            this.tbk_investorPravy.Padding = new System.Windows.Forms.Padding(1);
            this.tbk_investorPravy.ReadOnly = true;
            this.tbk_investorPravy.SecondTextBoxVisible = true;
            this.tbk_investorPravy.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.tbk_investorPravy, true);
            this.tbk_investorPravy.Size = new System.Drawing.Size(762, 20);
            this.tbk_investorPravy.TabIndex = 76;
            this.toolTip.SetToolTipTitle(this.tbk_investorPravy, "");
            this.tbk_investorPravy.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partneri;
            this.tbk_investorPravy.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.tbk_investorPravy_OnThreeDotButtonClick);
            // 
            // tb_k_investor1
            // 
            this.tb_k_investor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_k_investor1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tb_k_investor1.ExpressionFilter = null;
            this.tb_k_investor1.FirstBoxWidth = 0;
            this.tb_k_investor1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tb_k_investor1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tb_k_investor1.Location = new System.Drawing.Point(127, 36);
            this.tb_k_investor1.Name = "tb_k_investor1";
            this.tb_k_investor1.Padding = new System.Windows.Forms.Padding(1);
            this.tb_k_investor1.ReadOnly = true;
            this.tb_k_investor1.SecondTextBoxVisible = true;
            this.tb_k_investor1.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.tb_k_investor1, true);
            this.tb_k_investor1.Size = new System.Drawing.Size(762, 20);
            this.tb_k_investor1.TabIndex = 74;
            this.toolTip.SetToolTipTitle(this.tb_k_investor1, "");
            this.tb_k_investor1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partneri;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 372);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(928, 40);
            this.panel1.TabIndex = 3;
            this.toolTip.SetToolTipTitle(this.panel1, "");
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.button2);
            this.groupBox5.Controls.Add(this.button1);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox5.Location = new System.Drawing.Point(0, 0);
            this.groupBox5.Name = "groupBox5";
            this.helpProvider.SetShowHelp(this.groupBox5, false);
            this.groupBox5.Size = new System.Drawing.Size(928, 40);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox5, "");
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button2.Location = new System.Drawing.Point(467, 7);
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, false);
            this.button2.Size = new System.Drawing.Size(100, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Storno";
            this.toolTip.SetToolTipTitle(this.button2, "");
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button1.Location = new System.Drawing.Point(361, 7);
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, false);
            this.button1.Size = new System.Drawing.Size(100, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Změnit";
            this.toolTip.SetToolTipTitle(this.button1, "");
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 69);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(928, 303);
            this.panel2.TabIndex = 4;
            this.toolTip.SetToolTipTitle(this.panel2, "");
            // 
            // HromadnaZmenaFA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(928, 412);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(944, 451);
            this.Name = "HromadnaZmenaFA";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Hromadná změna faktur";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.dropDownPanel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBSpravceFa77)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox36)).EndInit();
            this.dropDownPanel1.ResumeLayout(false);
            this.dropDownPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateDatumSmlouvy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_smlouva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_za_objednatele)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateDatumSmlouvyObj)).EndInit();
            this.aspeExpander1.ResumeLayout(false);
            this.aspeExpander1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Button

        /// <summary>
        /// Also carries DialogResult.Cancel from the designer, so a modal caller sees Cancel.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The scan only ever sets the flag to true, so it must be cleared first or a tick from
            // an earlier run would still count.
            _neco_je_zvoleno_kezmene = false;
            KontrolaNecehoZvoleneho(this.Controls);

            // Blocks the run when no box is ticked at all, or, in an association project, when
            // only the supplier is ticked but no supplier was picked (KodX null or -1), since that
            // combination would write nothing.
            if (!_neco_je_zvoleno_kezmene || (sdruzeni && ZmenaPouzeDodavatel() && (tbk_investorPravy.likeTextBox.KodX == null || (int)tbk_investorPravy.likeTextBox.KodX == -1)))
            {
                MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strNebylaZvolenaAkceNeniCoMenit"),
                   "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Blocks until the progress window closes, so the count shown below is taken after the
            // background change has ended or been aborted.
            int pocetFakur = ZmenFaktury();

            // No is the default button and closes the form; Yes keeps it open with the same ticks
            // and values for another run.
            if (MessageBox.Show(string.Concat(AspeClient.modulRealizace.Controls.StringResource.GetString("strHromZmenaProbehlaOK"), pocetFakur.ToString(),
                AspeClient.modulRealizace.Controls.StringResource.GetString("strHromZmenaPokracovat")), "Aspe", MessageBoxButtons.YesNo,
                MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                this.Close();
            }
        }
        #endregion

        #region Funkce
        /// <summary>
        /// Picks the invoice list, runs the change on a worker thread behind a modal progress
        /// window, and returns the count reported to the user.
        /// </summary>
        private int ZmenFaktury()
        {
            ArrayList faktury = null;

            if (radioButton1.Checked)
            {
                // For "all invoices" the codes come from the "kod" column of the first returned
                // table, and each is cast to int.
                DataSet ds = var.VratKodyVsechFakturVar();
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    faktury = new ArrayList();
                    foreach (System.Data.DataRow r in ds.Tables[0].Rows)
                    {
                        faktury.Add((int)r["kod"]);
                    }

                }

            }
            else
                faktury = seznamFaktur;

            // ThreadAkce gets the list, which comes back as the context of ProvedHromadnouZmenuFA;
            // its completion callback sets hotovo.
            AspeClient.SdileneCtrls.GALVOTO.ThreadAkce ts = new AspeClient.SdileneCtrls.GALVOTO.ThreadAkce(faktury);
            ts.OnOperace += new AspeClient.SdileneCtrls.GALVOTO.ThreadAkce.OperaceCallBack(ProvedHromadnouZmenuFA);
            ts.OnOperaceHotova += new AspeClient.SdileneCtrls.GALVOTO.ThreadAkce.OperaceHotovaCallBack(ts_OnOperaceHotova);
            // Reset before the thread starts, so a true left by an earlier run cannot end the new
            // polling loop at once.
            hotovo = false;
            threadZmena = new System.Threading.Thread(ts.Starter);
            threadZmena.Start();
            // The progress window is also the IProgressCallback that DoSomeWork receives as its
            // state and drives.
            SdileneCtrls.Progress.ProgressWindow frm = new SdileneCtrls.Progress.ProgressWindow();
            frm.Text = "";
            frm.ShowInTaskbar = false;
            frm.InfiniteMode = false;

            // Polling starts before ShowDialog, because ShowDialog blocks this thread until the
            // callback's End closes the window.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoSomeWork), frm);
            frm.ShowDialog();
            // No invoices found for "all" (empty or missing result) or a null marked list leaves
            // faktury null, and the reported count is 0.
            if (faktury != null)
            {
                // When only the administrator/investor is changed, invoices counted by
                // VratPocetFASdruzeni are subtracted from the reported total; e.g. 20 invoices
                // with 5 of them counted gives 15.
                if (ZmenaPouzeInvestor())
                {
                    return faktury.Count - var.VratPocetFASdruzeni(faktury);
                }
                else
                    return faktury.Count;
            }
            else
                return 0;
        }

        /// <summary>
        /// True only when the administrator/investor box is ticked and all eleven other field boxes
        /// are not. A new field checkbox must be added here and in ZmenaPouzeDodavatel.
        /// </summary>
        private bool ZmenaPouzeInvestor()
        {
            if (chbSpravceInvestor.Checked && !chbDodavatel.Checked && !chbSmlouvaObj.Checked && !chbSmlouvaObjDatum.Checked &&
                !chbSmlouvaDod.Checked && !chbSmlouvaDodDatum.Checked && !chbZaZhotovitele.Checked && !chbZaZhotoviteleFunkce.Checked &&
                !chbZaObjednatele.Checked && !chbZaObjednateleFunkce.Checked && !chbFA77.Checked && !chbKde.Checked)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Mirror of ZmenaPouzeInvestor: true only when the supplier box alone is ticked among the
        /// twelve field boxes.
        /// </summary>
        private bool ZmenaPouzeDodavatel()
        {
            if (!chbSpravceInvestor.Checked && chbDodavatel.Checked && !chbSmlouvaObj.Checked && !chbSmlouvaObjDatum.Checked &&
                !chbSmlouvaDod.Checked && !chbSmlouvaDodDatum.Checked && !chbZaZhotovitele.Checked && !chbZaZhotoviteleFunkce.Checked &&
                !chbZaObjednatele.Checked && !chbZaObjednateleFunkce.Checked && !chbFA77.Checked && !chbKde.Checked)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Registered as ThreadAkce's OnOperace callback, so it runs on the thread started in
        /// ZmenFaktury.
        /// </summary>
        private void ProvedHromadnouZmenuFA(object _context, object status)
        {
            // The worker passes the invoice list as context; a null list means there is nothing to
            // change.
            if (_context == null)
                return;

            // The same twelve keys are always added, and one table is sent unchanged with every
            // invoice; the receiver tells changed fields apart by their non-null (or non-MinValue)
            // values.
            System.Collections.Hashtable hash = new System.Collections.Hashtable();

            // Runs before KodX is read, so an empty code is already turned into -1 here.
            OpravKodVAutoLookUpech(tb_k_investor1);
            // An unticked field adds null for its key; a ticked lookup with no selection sends -1
            // rather than null.
            hash.Add("investor", chbSpravceInvestor.Checked ? (tb_k_investor1.likeTextBox.KodX == null ? -1 : tb_k_investor1.likeTextBox.KodX) : null);

            OpravKodVAutoLookUpech(tbk_investorPravy);
            // In an association project a supplier is sent only when one is actually chosen, so a
            // ticked box with an empty lookup sends null instead of -1.
            if (sdruzeni)
                hash.Add("dodavatel", chbDodavatel.Checked && tbk_investorPravy.likeTextBox.KodX != null && (int)tbk_investorPravy.likeTextBox.KodX != -1 ? (tbk_investorPravy.likeTextBox.KodX == null ? -1 : tbk_investorPravy.likeTextBox.KodX) : null);
            else
                hash.Add("dodavatel", chbDodavatel.Checked ? (tbk_investorPravy.likeTextBox.KodX == null ? -1 : tbk_investorPravy.likeTextBox.KodX) : null);

            // A ticked but blank text box sends an empty string rather than null, so it differs
            // from an unticked field.
            hash.Add("smlouva_obj", chbSmlouvaObj.Checked ? tb_za_objednatele.Text : null);
            // Dates use DateTime.MinValue both when unticked and when the picker is empty, so
            // MinValue is the "leave unchanged" marker for the two date keys. Only the date part
            // is sent.
            if (c1DateDatumSmlouvyObj.Value != null)
                hash.Add("datum_smlouva_obj", chbSmlouvaObjDatum.Checked ? ((System.DateTime)c1DateDatumSmlouvyObj.Value).Date : System.DateTime.MinValue);
            else
                hash.Add("datum_smlouva_obj", System.DateTime.MinValue);
            hash.Add("smlouva_dod", chbSmlouvaDod.Checked ? tb_smlouva.Text : null);
            if (c1DateDatumSmlouvy.Value != null)
                hash.Add("datum_smlouva_dod", chbSmlouvaDodDatum.Checked ? ((System.DateTime)c1DateDatumSmlouvy.Value).Date : System.DateTime.MinValue);
            else
                hash.Add("datum_smlouva_dod", System.DateTime.MinValue);
            hash.Add("za_zhotovitele", chbZaZhotovitele.Checked ? c1TextBox40.Text : null);
            hash.Add("za_zhotovitele_funkce", chbZaZhotoviteleFunkce.Checked ? c1TextBox39.Text : null);

            hash.Add("za_objednatele", chbZaObjednatele.Checked ? c1TextBox38.Text : null);
            hash.Add("za_objednatele_funkce", chbZaObjednateleFunkce.Checked ? c1TextBox37.Text : null);
            hash.Add("fa_77", chbFA77.Checked ? c1TBSpravceFa77.Text : null);
            hash.Add("kde", chbKde.Checked ? c1TextBox36.Text : null);

            // The context must be an ArrayList of boxed ints, because each entry is unboxed with
            // (int) in the loop.
            System.Collections.ArrayList faktury = (System.Collections.ArrayList)_context;

            for (int i = 0; i < faktury.Count; i++)
            {
                // Integer math, so the multiply by 100 must come before the divide by the count;
                // for 7 invoices, i = 3 gives 300 / 7 = 42. The value reaches 100 only after the
                // loop, and it is read unsynchronised by the progress loop in DoSomeWork.
                procento = (int)100 * i / faktury.Count;
                popisAkce = i.ToString();
                // Invoices are changed one call at a time, in list order.
                var.HromadnaZmenaFak((int)faktury[i], hash);
            }
        }

        /// <summary>
        /// Called on each partner lookup just before its code is copied into the hash.
        /// </summary>
        private void OpravKodVAutoLookUpech(AspeClient.modulCiselniky.ucAutoLookUpTextBox autoLookUp)
        {
            try
            {
                // An empty code is normalised to -1 before the values are read; any exception,
                // such as a null KodX, is swallowed and the code stays as it is.
                if (string.IsNullOrEmpty(autoLookUp.likeTextBox.KodX.ToString()))
                {
                    autoLookUp.likeTextBox.KodX = -1;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Thread
        /// <summary>
        /// Runs on a thread-pool thread with the progress window as its state.
        /// </summary>
        private void DoSomeWork(Object status)
        {
            AspeClient.SdileneCtrls.Progress.IProgressCallback callback = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;
            try
            {
                // The 0–100 range matches the scale of procento.
                callback.Begin(0, 100);

                // Polls every 500 ms on a pool thread until either the worker reports completion
                // through ts_OnOperaceHotova or the user aborts in the progress window; both paths
                // set hotovo, the only exit.
                while (true)
                {
                    callback.StepTo(procento);
                    // Once the user is aborting, the window text is left as it is instead of being
                    // overwritten with the invoice index.
                    if (!callback.IsAborting)
                        callback.SetText(popisAkce);
                    System.Threading.Thread.Sleep(500);


                    if (callback.IsAborting)
                    {
                        // Aborting stops the worker part way, so invoices earlier in the list stay
                        // changed while the rest keep their old values.
                        threadZmena.Abort();
                        hotovo = true;
                    }

                    if (hotovo)
                        break;

                }
            }
            finally
            {
                // End is always called, even when Begin or StepTo throws, so the modal progress
                // window can close and ShowDialog in ZmenFaktury returns.
                if (callback != null)
                    callback.End();
            }
        }

        /// <summary>
        /// Completion callback from ThreadAkce; setting the flag lets DoSomeWork leave its loop
        /// within one 500 ms poll.
        /// </summary>
        private void ts_OnOperaceHotova(object status)
        {
            hotovo = true;
        }

        #endregion

        /// <summary>
        /// Shared by every field checkbox: a ticked box makes its paired input editable. Matching
        /// is by control Name, so renaming a checkbox silently breaks the pairing.
        /// </summary>
        private void chbSpravceInvestor_CheckedChanged(object sender, EventArgs e)
        {
            // Only checkboxes subscribe to this handler in InitializeComponent, so the cast never
            // yields null here.
            switch ((sender as System.Windows.Forms.CheckBox).Name)
            {
                case "chbSpravceInvestor":
                    tb_k_investor1.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                case "chbDodavatel":
                    tbk_investorPravy.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                case "chbSmlouvaObj":
                    tb_za_objednatele.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                case "chbSmlouvaObjDatum":
                    c1DateDatumSmlouvyObj.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                case "chbSmlouvaDod":
                    tb_smlouva.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                case "chbSmlouvaDodDatum":
                    c1DateDatumSmlouvy.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                case "chbZaZhotovitele":
                    c1TextBox40.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                case "chbZaZhotoviteleFunkce":
                    c1TextBox39.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                case "chbZaObjednatele":
                    c1TextBox38.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                case "chbZaObjednateleFunkce":
                    c1TextBox37.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                case "chbFA77":
                    c1TBSpravceFa77.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                case "chbKde":
                    c1TextBox36.ReadOnly = !(sender as System.Windows.Forms.CheckBox).Checked;
                    break;
                // Names not listed leave every input unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Walks the whole control tree recursively; any ticked checkbox anywhere on the form
        /// counts as a chosen change.
        /// </summary>
        private void KontrolaNecehoZvoleneho(Control.ControlCollection cc)
        {
            // The form's checkboxes sit inside panels and expanders, not directly on the form.
            foreach (Control control in cc)
            {
                if (control is CheckBox && (control as CheckBox).Checked == true)
                {
                    _neco_je_zvoleno_kezmene = true;
                }
                // Recursing into every child reaches the nested checkboxes. A hidden supplier
                // checkbox still counts if it is ticked.
                KontrolaNecehoZvoleneho(control.Controls);
            }
        }

        private void tbk_investorPravy_OnThreeDotButtonClick(object sender)
        {
            // Opens the partner list so a supplier can be picked for tbk_investorPravy.
            AspeClient.modulCiselniky.frmCisPartneri frm = new AspeClient.modulCiselniky.frmCisPartneri();

            // In an association project the partner picker is limited to association members by
            // the filter built in NastavDodavatele.
            if (sdruzeni)
            {
                frm.pgsCisPartneri1.GridWhere = filtr;
            }

            try
            {
                // A tag that cannot be converted leaves the picker without a preselected row.
                frm.pgsCisPartneri1.KodVety = Convert.ToInt32(tbk_investorPravy.likeTextBox.Tag);
            }
            catch
            {
            }
            // Only OK replaces the code; cancelling keeps the supplier chosen before.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                tbk_investorPravy.likeTextBox.KodX = frm.pgsCisPartneri1.KodVety;
            }
        }

        /// <summary>
        /// Sestaví filtr pro výběr dodavatele (jen členové sdružení)
        /// </summary>
        private void NastavDodavatele()
        {
            // Cleared first so that calling this again rebuilds the filter instead of appending to
            // the old one.
            filtr = string.Empty;
            if (dsClenoveSdruzeni != null)
            {
                // Builds an OR list of partner codes, e.g. codes 4 and 9 give "c_partneri.kod =4
                // or c_partneri.kod =9". With no members the filter stays empty.
                foreach (System.Data.DataRow item in dsClenoveSdruzeni.Tables[0].Rows)
                {
                    if (filtr == string.Empty)
                    {
                        filtr = "c_partneri.kod =" + item["kod"].ToString();
                    }
                    else
                    {
                        filtr = filtr + " or c_partneri.kod =" + item["kod"].ToString();
                    }
                }
            }

        }
    }
}
