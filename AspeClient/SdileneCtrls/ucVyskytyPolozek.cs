/*
 * A WinForms user control that gathers the options for an item report. The options are a tree
 * selection, sort order, price bounds, a code/variant range, unit filters and new or same-number
 * listing modes. The constructor builds the designer controls and then MyInit, which embeds a
 * ucObecnyStromROZ in panel1 and reads the enclosing variant's aggregation flag and unit list. A
 * caller first asks PovolTisk, which captures the tree selection into parametryTab and rejects an
 * empty one. DejParametry then turns every option into a single row of a "Parametry" table. The
 * range text boxes become a SQL condition through VytvorSQLprikaz and its small string helpers,
 * while the CheckedChanged handlers keep paired options and enabled states consistent.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Expander;

using AspeServer.Interface;

using AspeSdilene.Enums;
using AspeSdilene;

namespace AspeClient.SdileneCtrls
{
    [ModifyAttribute("XY", "21.10.2004", TypUpravy.Novy, Popis = "zalozky pro vyskyt polozek")]
    [ModifyAttribute("XY", "4.11.2004", TypUpravy.Uprava, Popis = "zmena prikazu pro vyber polozek sql")]
    public class ucVyskytyPolozek : System.Windows.Forms.UserControl, IParametrySestavy
    {
        /// <summary>
        /// Tree control placed in panel1 by MyInit; PovolTisk asks it for the selected node codes
        /// each time printing is checked.
        /// </summary>
        ucObecnyStromROZ strom = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private AspePanel asPanelSetriditPodle;
        private TextBoxs.AspeRadioButton radioButton1;
        private TextBoxs.AspeRadioButton radioButton2;
        private TextBoxs.AspeCheckBox checkBox1;
        private TextBoxs.AspeCheckBox checkBox2;
        private AspePanel groupBox2;
        private TextBoxs.AspeRadioButton radioButton3;
        private TextBoxs.AspeRadioButton radioButton4;
        private TextBoxs.AspeRadioButton radioButton5;
        private TextBoxs.AspeCheckBox checkBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.Label label3;
        private TextBoxs.AspeCheckBox checkBox4;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private TextBoxs.AspeCheckBox checkBox5;
        /// <summary>
        /// Filled by PovolTisk from the tree. Its first row's "Zvoleno" int[] serves both as the
        /// printing check and as the Zvoleno_kodRstrom output.
        /// </summary>
        private System.Data.DataTable parametryTab;
        private AspePanel aspePanel1;
        private TextBoxs.AspeCheckBox chbPolozkyMJ;
        private TextBoxs.AspeCheckBox chBExportExcel;
        private TextBoxs.AspeCheckBox chBTiskPOlozekStCisla;
        private TextBoxs.AspeCheckBox chBNovePolozky;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The node this panel was opened for, kept so VratPrvek can hand it back.
        /// </summary>
        IPrvek prvek = null;

        private System.Windows.Forms.Label cislo_sestavy = null;
        /// <summary>
        /// Set once in MyInit from the variant's "vyssi_agregace" property; here it only chooses
        /// radioButton1's caption.
        /// </summary>
        private bool VyssiAgregace = false;

        /// <summary>
        /// Shared between VytvorSQLprikaz and RozdelitNaDve: the split sets it when it meets a '|',
        /// and the builder reads it afterwards to choose between a single-code filter and a range.
        /// </summary>
        private bool odDo = false;

        /// <summary>
        /// Unit rows of the variant, replaced in MyInit. Its Tables[0] row order must stay aligned
        /// with the combo items, because DejParametry maps checked indices straight to row
        /// positions.
        /// </summary>
        private DataSet dsMJ = new DataSet();

        /// <summary>
        /// InitializeComponent has to run before MyInit, which sets values on the designer
        /// controls. The node must not be null, since MyInit dereferences it while walking up to
        /// the variant.
        /// </summary>
        public ucVyskytyPolozek(IPrvek prvek)
        {
            InitializeComponent();
            this.prvek = prvek;
            MyInit(prvek);
        }

        /// <summary>
        /// No extra tab is supplied for this report.
        /// </summary>
        public System.Windows.Forms.Control GetOptionalTab()
        {
            return null;
        }
        /// <summary>
        /// Returns the node passed to the constructor.
        /// </summary>
        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is disposed here; child controls are released
            // by base.Dispose as part of Control disposal.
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
        /// Designer layout. Texts and positions come from the resource file through ApplyResources.
        /// radioButton1, radioButton3 and checkBox5 start checked, so by default DejParametry
        /// yields Setridit_podle "true", Ceny_v_intervalech 0 and Tisk_cerpani "true". Radio
        /// buttons 1–2 and 3–5 sit in different containers, which makes them two independent choice
        /// groups.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVyskytyPolozek));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.aspePanel1 = new Expander.AspePanel();
            this.chbPolozkyMJ = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbMernaJednotka = new Ja.CheckedComboBox();
            this.checkBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelSetriditPodle = new Expander.AspePanel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.chBNovePolozky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBTiskPOlozekStCisla = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBExportExcel = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel2.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.asPanelSetriditPodle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chBExportExcel);
            this.panel2.Controls.Add(this.chBTiskPOlozekStCisla);
            this.panel2.Controls.Add(this.chBNovePolozky);
            this.panel2.Controls.Add(this.aspePanel1);
            this.panel2.Controls.Add(this.checkBox5);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.textBox5);
            this.panel2.Controls.Add(this.textBox4);
            this.panel2.Controls.Add(this.textBox3);
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.checkBox4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.checkBox3);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.checkBox2);
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Controls.Add(this.asPanelSetriditPodle);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.chbPolozkyMJ);
            this.aspePanel1.Controls.Add(this.cbMernaJednotka);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(14, 333);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            // 
            // chbPolozkyMJ
            // 
            resources.ApplyResources(this.chbPolozkyMJ, "chbPolozkyMJ");
            this.chbPolozkyMJ.Name = "chbPolozkyMJ";
            this.chbPolozkyMJ.CheckedChanged += new System.EventHandler(this.chbPolozkyMJ_CheckedChanged);
            // 
            // cbMernaJednotka
            // 
            this.cbMernaJednotka.CheckOnClick = true;
            this.cbMernaJednotka.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbMernaJednotka.DropDownHeight = 1;
            this.cbMernaJednotka.FormattingEnabled = true;
            resources.ApplyResources(this.cbMernaJednotka, "cbMernaJednotka");
            this.cbMernaJednotka.Name = "cbMernaJednotka";
            this.cbMernaJednotka.ValueSeparator = ", ";
            this.cbMernaJednotka.TextUpdate += new System.EventHandler(this.cbMernaJednotka_TextUpdate);
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Checked = true;
            this.checkBox5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox5.Name = "checkBox5";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBox5
            // 
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.Name = "textBox5";
            // 
            // textBox4
            // 
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.Name = "textBox4";
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.numericUpDown2);
            this.groupBox2.Controls.Add(this.numericUpDown1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.radioButton4);
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.Controls.Add(this.radioButton5);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.HeaderHeight = 24;
            this.groupBox2.HomeLocation = new System.Drawing.Point(14, 184);
            this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox2.Name = "groupBox2";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
            this.numericUpDown2.Maximum = new decimal(new int[] {
            -469762049,
            -590869294,
            5421010,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Value = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Checked = true;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.Name = "radioButton5";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // asPanelSetriditPodle
            // 
            this.asPanelSetriditPodle.BackColor = System.Drawing.Color.White;
            this.asPanelSetriditPodle.Controls.Add(this.radioButton2);
            this.asPanelSetriditPodle.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.asPanelSetriditPodle, "asPanelSetriditPodle");
            this.asPanelSetriditPodle.HeaderHeight = 24;
            this.asPanelSetriditPodle.HomeLocation = new System.Drawing.Point(14, 0);
            this.asPanelSetriditPodle.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelSetriditPodle.Name = "asPanelSetriditPodle";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // chBNovePolozky
            // 
            resources.ApplyResources(this.chBNovePolozky, "chBNovePolozky");
            this.chBNovePolozky.Name = "chBNovePolozky";
            this.chBNovePolozky.CheckedChanged += new System.EventHandler(this.chBNovePolozky_CheckedChanged);
            // 
            // chBTiskPOlozekStCisla
            // 
            resources.ApplyResources(this.chBTiskPOlozekStCisla, "chBTiskPOlozekStCisla");
            this.chBTiskPOlozekStCisla.Name = "chBTiskPOlozekStCisla";
            this.chBTiskPOlozekStCisla.CheckedChanged += new System.EventHandler(this.chBTiskPOlozekStCisla_CheckedChanged);
            // 
            // chBExportExcel
            // 
            resources.ApplyResources(this.chBExportExcel, "chBExportExcel");
            this.chBExportExcel.Name = "chBExportExcel";
            // 
            // ucVyskytyPolozek
            // 
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.Name = "ucVyskytyPolozek";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.aspePanel1.ResumeLayout(false);
            this.aspePanel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.asPanelSetriditPodle.ResumeLayout(false);
            this.asPanelSetriditPodle.PerformLayout();
            this.ResumeLayout(false);

        }

        void MyInit(IPrvek prvek)
        {
            // The designer sets numericUpDown1.Maximum to 0. The limits are reset here before
            // Value is assigned, because NumericUpDown rejects values outside Minimum..Maximum.
            numericUpDown1.Minimum = 0;
            numericUpDown2.Minimum = 0;
            numericUpDown1.Maximum = int.MaxValue;
            numericUpDown2.Maximum = int.MaxValue;
            numericUpDown1.Value = 0;
            numericUpDown2.Value = 1000000;

            strom = new ucObecnyStromROZ(prvek, true);

            System.Windows.Forms.Control con = strom;
            // Clearing first leaves panel1 holding only the tree, docked to fill it.
            panel1.Controls.Clear();
            if (con != null)
            {
                panel1.Controls.Add(con);
                con.Location = new System.Drawing.Point(0, 0);
                con.Dock = System.Windows.Forms.DockStyle.Fill;
            }

            // najit prvek variantu
            IPrvek p = prvek;
            // Walks up to the variant node. This assumes the node or one of its ancestors is a
            // variant; otherwise Parent eventually fails.
            while (p.TypPrvku != TYP_UZLU.Varianta)
                p = p.Parent;

            // zjistit, zda jsou aktivni vyssi agregace
            IVarianta varianta = (IVarianta)p;
            // The property comes back as object, so its type is checked on the next line rather
            // than cast blindly.
            Object odpoved = varianta.VratVlastnost("vyssi_agregace");
            // Anything other than a bool, including null, means higher aggregation is off.
            VyssiAgregace = odpoved is bool ? (bool)odpoved : false;

            if (VyssiAgregace)
                radioButton1.Text = AspeClient.StringResource.GetString("strStavObjRoz");
            else
                radioButton1.Text = AspeClient.StringResource.GetString("strStavObjRozStavDil");

            // Combo items follow the row order of Tables[0]. DejParametry relies on this when it
            // maps checked indices back to rows.
            dsMJ = varianta.VratMJVarianty();
            // Each row's "znacka" becomes the visible combo text, while DejParametry later sends
            // that row's "kod" column instead.
            foreach (DataRow r in dsMJ.Tables[0].Rows)
            {
                string kod = r["znacka"].ToString();
                cbMernaJednotka.Items.Add(kod);
            }

            // The designer leaves these boxes unchecked, so their CheckedChanged handlers never
            // ran; the dependent enabled states are set here to match.
            cbMernaJednotka.Enabled = chbPolozkyMJ.Checked;
            // Export can only be chosen when new items or same-number items are selected.
            chBExportExcel.Enabled = chBNovePolozky.Checked || chBTiskPOlozekStCisla.Checked;
        }

        /// <summary>
        /// Declared apart from the other designer fields but still created and configured in
        /// InitializeComponent.
        /// </summary>
        Ja.CheckedComboBox cbMernaJednotka;

        /// <summary>
        /// Returns a new one-row table on each call. The flags use mixed encodings: strings
        /// "true"/"false", int 0/1 for Tisk_jen_fixni, and bool for Nove, StejneCislo and
        /// exportXLS, so any reader must match each column's type.
        /// </summary>
        public DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("Zvoleno_kodRstrom", typeof(int[]));
            dt.Columns.Add("Zvoleno_polozky", typeof(string));
            dt.Columns.Add("Setridit_podle", typeof(string));
            dt.Columns.Add("Ceny_v_intervalech", typeof(int));
            dt.Columns.Add("Tisk_popis", typeof(string));
            dt.Columns.Add("Tisk_jen_fixni", typeof(int));
            dt.Columns.Add("Tisk_v_intervalech", typeof(string));
            dt.Columns.Add("Ceny_od", typeof(Decimal));
            dt.Columns.Add("Ceny_do", typeof(Decimal));
            dt.Columns.Add("znacka_od", typeof(string));
            dt.Columns.Add("varianta_od", typeof(string));
            dt.Columns.Add("znacka_do", typeof(string));
            dt.Columns.Add("varianta_do", typeof(string));
            dt.Columns.Add("Kontrola_varianty", typeof(string));
            dt.Columns.Add("Tisk_cerpani", typeof(string));
            dt.Columns.Add("MJ", typeof(object));
            dt.Columns.Add("SeznamMJ", typeof(string)); // pro hlavicku
            dt.Columns.Add("Nove", typeof(bool));
            dt.Columns.Add("StejneCislo", typeof(bool));
            dt.Columns.Add("exportXLS", typeof(bool));

            DataRow dr = dt.NewRow();
            dr["Nove"] = chBNovePolozky.Checked;
            dr["StejneCislo"] = chBTiskPOlozekStCisla.Checked;
            // Export only counts when one of the two listing modes is checked, matching the
            // Enabled state set by the handlers.
            dr["exportXLS"] = (chBNovePolozky.Checked || chBTiskPOlozekStCisla.Checked) && chBExportExcel.Checked;
            dr["Kontrola_varianty"] = checkBox4.Checked ? "true" : "false";
            // parametryTab is loaded by PovolTisk, so PovolTisk must run before DejParametry.
            dr["Zvoleno_kodRstrom"] = parametryTab.Rows[0]["Zvoleno"];
            dr["Setridit_podle"] = radioButton1.Checked ? "true" : "false";


            // 0, 1 and 2 stand for the three price-interval radio buttons in order. radioButton5
            // is the fallback.
            if (radioButton3.Checked)
                dr["Ceny_v_intervalech"] = 0;
            else if (radioButton4.Checked)
                dr["Ceny_v_intervalech"] = 1;
            else
                dr["Ceny_v_intervalech"] = 2;

            dr["Tisk_popis"] = checkBox1.Checked ? "true" : "false";
            dr["Tisk_jen_fixni"] = checkBox2.Checked ? 1 : 0;
            dr["Tisk_v_intervalech"] = checkBox3.Checked ? "true" : "false";

            dr["Tisk_cerpani"] = checkBox5.Checked ? "true" : "false";

            // Slot 0 is the SQL condition; slots 1–4 are the from-code, from-variant, to-code and
            // to-variant as shown in the header.
            string[] sqlPrikaz = VytvorSQLprikaz();
            dr["Zvoleno_polozky"] = sqlPrikaz[0];
            dr["znacka_od"] = sqlPrikaz[1];
            dr["varianta_od"] = sqlPrikaz[2];
            dr["znacka_do"] = sqlPrikaz[3];
            dr["varianta_do"] = sqlPrikaz[4];

            // Both bounds are written even when checkBox3 is off and groupBox2 is disabled;
            // Tisk_v_intervalech tells the reader whether they matter.
            dr["Ceny_od"] = numericUpDown1.Value;
            dr["Ceny_do"] = numericUpDown2.Value;
            dr["MJ"] = null;

            if (chbPolozkyMJ.Checked)
            {
                ArrayList alMJ = new ArrayList();

                System.Windows.Forms.CheckedListBox.CheckedIndexCollection alCMJ = cbMernaJednotka.CheckedIndices;

                // CheckedIndices are ascending and the combo items were added in the same order as
                // the dsMJ rows. That lets this single pass map each checked index to its row's
                // "kod".
                int j = 0;
                // Example: five unit rows with items 1 and 3 checked. i=1 matches alCMJ[0] and j
                // becomes 1, i=3 matches alCMJ[1] and j becomes 2, then the loop stops early. MJ
                // ends as the "kod" values of rows 1 and 3.
                if (alCMJ.Count > 0)
                {
                    for (int i = 0; i < dsMJ.Tables[0].Rows.Count; i++)
                    {
                        if (i == alCMJ[j])
                        {
                            alMJ.Add(Convert.ToInt32(dsMJ.Tables[0].Rows[i]["kod"]));
                            j++;
                            if (j > alCMJ.Count - 1) break;
                        }

                    }
                }

                // MJ stays null when no unit is checked, even if unit filtering is on.
                if (alMJ.Count > 0)
                    dr["MJ"] = alMJ;

            }
            // This is the displayed text of the checked units, joined with ", ", used in the
            // report header.
            dr["SeznamMJ"] = cbMernaJednotka.Text;

            dt.Rows.Add(dr);

            return dt;
        }
        /// <summary>
        /// Traced with all four boxes empty: s1 is ".|.", both halves become ["",""], then
        /// ["*","*"], then ["","true","","true"]. The "from" code is empty, so VratText(DO) gives
        /// "r_polozky.znacka like '%' ", with no variant clause because the variant is empty.
        /// psss[1..4] are all "*".
        /// </summary>
        private string[] VytvorSQLprikaz()
        {
            string s1;
            // Builds "code.variant|code.variant" from the four boxes, for example "123.1|456.2".
            // With the range boxes empty the string is ".|.".
            s1 = textBox2.Text + "." + textBox3.Text + "|" + textBox4.Text + "." + textBox5.Text;
            // RozdelitNaDve only ever sets odDo, never clears it. Without this reset, a second
            // call would find it already true and treat the first '|' as a second one, turning
            // both halves into "*".
            odDo = false;
            string[] psss = new string[5];
            string sql = "";

            string[] initVar = RozdelitNaDve(s1);
            string[] OD = NaZnackuAVariantu(initVar[0]);
            string[] DO = NaZnackuAVariantu(initVar[1]);

            // Order matters: empty parts become "*" first, so ZjistiHvezdicku then marks them with
            // a "true" flag and empty text, which means match everything.
            OD = KontrolaNulovosti(OD);
            DO = KontrolaNulovosti(DO);


            OD = ZjistiHvezdicku(OD);
            DO = ZjistiHvezdicku(DO);

            // psss[1..4] hold the unquoted values with the '*' put back, for display in the report
            // header.
            if (OD[1] == "true")
                psss[1] = OD[0] + "*";
            else
                psss[1] = OD[0];

            if (OD[3] == "true")
                psss[2] = OD[2] + "*";
            else
                psss[2] = OD[2];


            if (DO[1] == "true")
                psss[3] = DO[0] + "*";
            else
                psss[3] = DO[0];

            if (DO[3] == "true")
                psss[4] = DO[2] + "*";
            else
                psss[4] = DO[2];

            // Apostrophes are doubled only after psss is filled, so only the SQL text gets the
            // escaped form.
            OD = OsetriApostrofy(OD);
            DO = OsetriApostrofy(DO);

            // Without a '|' only the "from" side is used, as an equality or a prefix (LIKE)
            // filter.
            if (!odDo)
            {
                sql += VratText(OD);
            }
            else
            {
                // An empty code here means the "from" code box was empty or began with '*', so
                // only the "to" side filters.
                if (OD[0] == "")
                {
                    sql += VratText(DO);
                }
                else if (DO[0] == "")
                {
                    sql += VratText(OD);
                }
                else if (string.Compare(OD[0], DO[0]) < 0 || (OD[0] == DO[0] && string.Compare(OD[2], DO[2]) <= 0))
                {
                    // With variant checking on, the bounds are "code.variant" strings compared
                    // against the trimmed code and variant joined with '.'.
                    if (checkBox4.Checked)
                    {
                        sql = sql + "rtrim(r_polozky.znacka) +'.'+ rtrim(isnull(r_polozky.varianta,''))  between '" + OD[0] + "." + OD[2] + "' and '" + DO[0] + "." + DO[2] + "'";
                    }
                    else
                    {
                        sql = sql + "rtrim(r_polozky.znacka)   between '" + OD[0] + "' and '" + DO[0] + "'";
                    }
                }
                else
                {
                    if (checkBox4.Checked)
                    {
                        sql = sql + "rtrim(r_polozky.znacka) +'.'+ rtrim(isnull(r_polozky.varianta,'')) between '" + DO[0] + "." + DO[2] + "' and '" + OD[0] + "." + OD[2] + "'";
                    }
                    else
                    {
                        sql = sql + "r_polozky.znacka between '" + DO[0] + "' and '" + OD[0] + "'";
                    }
                }
            }
            // The new-items condition is appended to any code filter. When no code filter exists
            // it stands alone.
            if (chBNovePolozky.Checked)
            {
                if (sql == string.Empty) sql += "isnull(r_polozky.pol_dod,0) = 1";
                else
                    sql += "and isnull(r_polozky.pol_dod,0) = 1";
            }

            psss[0] = sql;

            return psss;

        }

        /// <summary>
        /// Returns a new array and leaves the input untouched; null flag slots stay null. Example:
        /// "O'Neil" becomes "O''Neil", so the value can sit inside single quotes in the SQL text.
        /// </summary>
        private string[] OsetriApostrofy(string[] coOsetrit)
        {
            string[] vysledek = new string[coOsetrit.Length];
            for (int i = 0; i < coOsetrit.Length; i++)
                vysledek[i] = coOsetrit[i] == null ? null : coOsetrit[i].Replace("'", "''");
            return vysledek;
        }

        /// <summary>
        /// A '*' flag gives LIKE 'prefix%'. Otherwise it uses equality. An empty variant adds no
        /// variant condition at all.
        /// </summary>
        private string VratText(string[] zCeho)
        {
            string pom = "";

            // Each clause ends with a space so a following "and" clause joins cleanly. Example:
            // ["12","true","3",null] gives "r_polozky.znacka like '12%' and r_polozky.varianta =
            // '3' ".
            if (zCeho[1] == "true")
                pom += "r_polozky.znacka like '" + zCeho[0] + "%' ";
            else
                pom += "r_polozky.znacka = '" + zCeho[0] + "' ";

            if (zCeho[3] == "true")
            {
                if (zCeho[2] != "")
                    pom += "and r_polozky.varianta like '" + zCeho[2] + "%' ";
            }
            else if (zCeho[2] != "")
                pom += "and r_polozky.varianta = '" + zCeho[2] + "' ";

            return pom;

        }

        /// <summary>
        /// An empty code or variant becomes "*", so an empty box matches everything. It changes the
        /// array in place as well as returning it.
        /// </summary>
        private string[] KontrolaNulovosti(string[] coKontrolovat)
        {
            // Only indexes 0 and 1 are read, matching the two-element arrays from
            // NaZnackuAVariantu.
            if (coKontrolovat[0] == "")
                coKontrolovat[0] = "*";
            if (coKontrolovat[1] == "")
                coKontrolovat[1] = "*";
            return coKontrolovat;

        }

        /// <summary>
        /// The output is twice as long: [code, codeHasStar, variant, variantHasStar]. Text before
        /// the first '*' is kept. A flag stays null when there is no star, and callers compare
        /// against "true" only. For example, ["12*", "*"] gives ["12", "true", "", "true"].
        /// </summary>
        private string[] ZjistiHvezdicku(string[] coUpravit)
        {
            string pom = "";
            string[] vratRetezec = new string[coUpravit.Length * 2];

            // pom gathers characters up to the first '*', and everything after the star is
            // dropped, so "1*2" becomes "1". Without a star the element is copied as it is.
            // Starred elements are also overwritten in the input array.
            for (int i = 0; i < coUpravit.Length; i++)
            {
                string radek = coUpravit[i];
                for (int j = 0; j < radek.Length; j++)
                {
                    char c = radek[j];
                    if (c == '*')
                    {
                        coUpravit[i] = pom;
                        vratRetezec[2 * i + 1] = "true";
                        pom = "";
                        break;
                    }
                    pom += c.ToString();
                }
                vratRetezec[2 * i] = coUpravit[i];
                pom = "";

            }
            return vratRetezec;
        }

        /// <summary>
        /// Splits at the first '|' and sets odDo, which later picks between a single-code filter
        /// and a range. A second '|' turns both halves into "*" (match everything). For example,
        /// "12.1|34.2" gives ["12.1", "34.2"].
        /// </summary>
        private string[] RozdelitNaDve(string coDelit)
        {
            string[] vratDvaRetezce = new string[2] { "", "" };
            string s;

            s = coDelit;
            // Characters after a second '|' are never read because of the break.
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '|')
                {
                    if (odDo)
                    {
                        vratDvaRetezce[0] = "*";
                        vratDvaRetezce[1] = "*";
                        break;
                    }
                    odDo = true;
                    continue;
                }
                if (!odDo)
                {
                    vratDvaRetezce[0] += c.ToString();
                    continue;
                }
                vratDvaRetezce[1] += c.ToString();
            }
            return vratDvaRetezce;
        }

        /// <summary>
        /// The last '.' separates the variant, and earlier dots stay in the code. "01.02.3" gives
        /// ["01.02", "3"]. Input with no dot gives an empty code and the whole text as the variant.
        /// </summary>
        private string[] NaZnackuAVariantu(string coDelit)
        {
            string[] vratZnackuAVariantu = new string[2] { "", "" };
            string s = "";
            string s2;

            s2 = coDelit;
            // Example "12.3": at the dot, code becomes "12" and s is cleared; the rest "3" ends in
            // the variant, giving ["12","3"]. Each further dot moves the pending text into the
            // code with a '.' in front.
            for (int i = 0; i < s2.Length; i++)
            {
                char c = s2[i];
                if (c == '.')
                {
                    if (vratZnackuAVariantu[0] == "")
                    {
                        vratZnackuAVariantu[0] += s;
                    }
                    else
                        vratZnackuAVariantu[0] += "." + s;
                    s = "";
                    continue;
                }
                s += c.ToString();
            }
            vratZnackuAVariantu[1] += s;
            return vratZnackuAVariantu;
        }


        public bool PovolTisk()
        {
            // The tree is queried on every call, so the check always uses the current selection,
            // and DejParametry reuses this result.
            parametryTab = strom.DejParametry();

            // An empty tree selection blocks printing. The caller then shows the resource key from
            // TextChyby.
            if (((int[])parametryTab.Rows[0]["Zvoleno"]).Length == 0)
                return false;

            return true;
        }

        private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
        {
            // The price limits apply only when interval printing is on.
            groupBox2.Enabled = checkBox3.Checked;
        }

        private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        public string TextChyby
        {
            // The same key is returned whatever the state, because PovolTisk fails for only one
            // reason.
            get { return "strNejsouParametry"; }
        }

        private void checkBox4_CheckedChanged(object sender, System.EventArgs e)
        {
            // With variant checking off, both variant boxes are disabled and forced to "*", so any
            // variant matches.
            textBox3.Enabled = textBox5.Enabled = checkBox4.Checked;
            // A "*" variant turns into an empty variant with a star flag, so no variant clause is
            // added and a range compares codes only. When the box is ticked again, the "*" stays
            // in the boxes until the user edits them.
            if (!checkBox4.Checked)
            {
                textBox3.Text = "*";
                textBox5.Text = "*";
            }
        }

        private void cbMernaJednotka_TextUpdate(object sender, EventArgs e)
        {

        }

        private void chbPolozkyMJ_CheckedChanged(object sender, EventArgs e)
        {
            cbMernaJednotka.Enabled = chbPolozkyMJ.Checked;
        }

        private void chBNovePolozky_CheckedChanged(object sender, EventArgs e)
        {
            // New items and same-number items are mutually exclusive. The other box is enabled
            // first so it can be unchecked, then disabled while this one is checked.
            chBExportExcel.Enabled = chBNovePolozky.Checked || chBTiskPOlozekStCisla.Checked;
            // Setting Checked to false raises no CheckedChanged when the other box is already
            // clear. That is the usual case, because a checked box keeps its partner disabled.
            chBTiskPOlozekStCisla.Enabled = true;
            chBTiskPOlozekStCisla.Checked = false;
            chBTiskPOlozekStCisla.Enabled = !chBNovePolozky.Checked;
        }

        private void chBTiskPOlozekStCisla_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors chBNovePolozky_CheckedChanged for the opposite box.
            chBExportExcel.Enabled = chBNovePolozky.Checked || chBTiskPOlozekStCisla.Checked;
            chBNovePolozky.Enabled = true;
            chBNovePolozky.Checked = false;
            chBNovePolozky.Enabled = !chBTiskPOlozekStCisla.Checked;
        }
    }
}
