/*
 * Collects the print options for a joint invoicing report and returns them as a one-row parameter
 * table. The constructor stores the invoice code and joint settings, fills the client combo from
 * the first table of the partner DataSet, preselects a client and sets the month picker. The host
 * then asks PovolTisk whether printing may start and calls DejParametry, which reads every control
 * into named columns as bools, "true"/"false" strings or small integer codes. The CheckedChanged
 * and Load handlers keep dependent boxes and the title text consistent. GetOptionalTab moves
 * panel1 onto a separate optional tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Apart from the constructor arguments, the control keeps no data of its own. Every report
    /// parameter is read from the controls at the moment DejParametry runs.
    /// </summary>
    public class ucSdruzeniFakturace : UserControl, SdileneCtrls.IParametrySestavy, SdileneCtrls.IParametrySestavyNastaveni
    {
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox_datum;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox_stranky;
        private SdileneCtrls.Expander.AspePanel asPanelVlastnostiTisku;
        private SdileneCtrls.TextBoxs.AspeCheckBox chkTiskDPH;
        private System.ComponentModel.IContainer components;
        private Label cislo_sestavy;
        private SdileneCtrls.Expander.AspePanel aspePanel1;
        private Label label2;
        private Label label1;
        private SdileneCtrls.TextBoxs.AspeDateTimePicker dtpObdobi;
        private ComboBox cbObjednatel;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskDanDokladu;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox_VS;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox_dd;
        private Panel panel1;
        private SdileneCtrls.Expander.AspePanel aspePanel2;
        private SdileneCtrls.TextBoxs.AspeCheckBox tbDlohyNazev1;
        private SdileneCtrls.TextBoxs.AspeTextBox tbVolitelnaSpol2;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbVolitSpolecn1;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbSpolecnost2;
        private SdileneCtrls.Expander.AspePanel asPanelNadpisKRL;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox1;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBVolitelny;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbKlasNapis;
        private SdileneCtrls.Expander.AspePanel asPanelJazyk;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_jazyk_B1;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_jazyk_A1;
        private SdileneCtrls.Expander.AspePanel asPanel_zhot_zahlavi_fa;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zahlavi_ze_stavby;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zahlavi_z_utvaru;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zahlavi_netisknout;
        private SdileneCtrls.Expander.AspePanel asPanel_zhotovitel_hlav;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zhotovitel_ze_stavby_h;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zhotovitel_z_utvaru_h;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zhotovitel_netisknout_h;
        /// <summary>
        /// -1 means no invoice code was given. The constructor replaces it only with a positive
        /// value, and PovolTisk and DejParametry both read it.
        /// </summary>
        private int kod_fa_Sdruzeni=-1;
        /// <summary>
        /// This value and typSdruzeni are stored by the constructor and copied unchanged into the
        /// parameter row.
        /// </summary>
        private bool sdruzeni;
        private int typSdruzeni=-1;

        /// <summary>
        /// The constructor replaces this with the partner DataSet. Its first table needs kod,
        /// znacka and nazev columns, and its row order must match the combo items.
        /// </summary>
        private DataSet dsInv = new DataSet();
        /// <summary>
        /// A null partner DataSet, or one with no tables, makes the loop below throw. A month
        /// outside 1 to 12, or a year outside 1 to 9999, makes the DateTime constructor throw.
        /// </summary>
        public ucSdruzeniFakturace(DataSet dsPartnery, int investor, int rok, int mesic, int _kod_fa_Sdruzeni, bool _sdruzeni, int typ_sdruzeni, int typ_sestavy)
        {
            InitializeComponent();

            // Both contractor panels are always shown for this report.
            asPanel_zhot_zahlavi_fa.Visible = true;
            asPanel_zhotovitel_hlav.Visible = true;
            
            // The designer's heading text is replaced with text from the string resources.
            asPanel_zhot_zahlavi_fa.Text = StringResource.GetString("strZhotovitelVZahlaviFA"); 

            sdruzeni = _sdruzeni;
            typSdruzeni = typ_sdruzeni;

            // A positive invoice code means the client and month are already fixed, so the panel
            // for choosing them is hidden. PovolTisk then allows printing without a selected
            // client.
            if (_kod_fa_Sdruzeni > 0)
            {
                aspePanel1.Visible = false;
                kod_fa_Sdruzeni = _kod_fa_Sdruzeni;
            }
            else
                aspePanel1.Visible = true;
            


            // The control starts with language A1 selected and both language buttons usable.
            asPanelJazyk.Enabled = true;
            

                rb_jazyk_A1.Checked = true;
                rb_jazyk_A1.Enabled = true;
                rb_jazyk_B1.Enabled = true;



            dsInv = dsPartnery;
            // The combo items must keep the same order as the rows of dsInv.Tables[0].
            // DejParametry reads the client code back by SelectedIndex, so sorting or filtering
            // the items would pick the wrong row.
            cbObjednatel.Items.Clear();

            // j counts rows and vybrany remembers the match. With kod values 5, 9 and 12, investor
            // 9 selects index 1, while investor 7 leaves vybrany at -1 and selects the last index,
            // 2.
            int j = -1;
            int vybrany = -1;
            foreach (DataRow d in dsInv.Tables[0].Rows)
            {
                j++;
                // The item text joins the trimmed znacka and nazev with a hyphen, so " AB " and
                // "Firma " show as "AB-Firma".
                cbObjednatel.Items.Add(d["znacka"].ToString().Trim() + "-" + d["nazev"].ToString().Trim());
                // A null, negative or non-numeric kod makes the conversion throw. The comparison
                // with the int investor is done on widened values, so a negative investor never
                // matches.
                uint _kod = Convert.ToUInt32(d["kod"]);
                if (_kod == investor)
                    vybrany = j;
            }
            // The partner whose code equals investor is preselected, otherwise the last partner row.
            // With an empty table j stays -1 and nothing is selected, so PovolTisk refuses printing
            // unless an invoice code was passed in.
            cbObjednatel.SelectedIndex = vybrany >= 0 ? vybrany : j;
            // The day is fixed to 1 so any valid month can be shown. Only month and year are read
            // back; for example, rok 2015 and mesic 3 give 1.3.2015, shown as "03.2015".
            dtpObdobi.Value = new DateTime(rok, mesic, 1);

            // The report number label is set last, after all the data-driven setup.
            NastavCisloSestavy();
        }

        /// <summary>
        /// dodá vlastní kontrola pro záložku volitelné
        /// </summary>
        /// <returns></returns>
        public Control GetOptionalTab()
        {
            // The shared panel1 is moved onto the optional tab. The tab's own label and combo are
            // placed at x 498, to the right of it.
            ZalozkaVolitelne.Volitelne vol = new ZalozkaVolitelne.Volitelne();
            // Each call builds a new Volitelne tab, so the host is expected to request it once.
            vol.pridejControl(this.panel1, new Point(16, 16));
            vol.label1.Location = new Point(498,16);
            vol.comboBox1.Location = new Point(498, 34);
            return vol;
        }


        /// <summary>
        /// Resets header, contractor heading and language to their default print choices.
        /// </summary>
        public void NastavDefaultTisk()
        {
            // Checking one radio button unchecks the others in its panel, so each panel keeps a
            // single choice. After this, DejParametry gives 0 for typ_zahlavi_fa, typ_hlavicky and
            // Jazyk. These defaults differ from the designer, which checks the "from unit"
            // buttons.
            rb_zahlavi_netisknout.Checked = true;
            rb_zhotovitel_netisknout_h.Checked = true;
            rb_jazyk_A1.Checked = true;
        }

        /// <summary>
        /// Instance prvku, pro zjisteni, o jaky prvek se jedna (při manažerském pohledu)
        /// </summary>
        public IPrvek VratPrvek
        { get { return prvek; } }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check keeps Dispose from
            // dereferencing it.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSdruzeniFakturace));
            this.asPanelVlastnostiTisku = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chBTiskSPozastavkou = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBTiskVsechClenu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbObjednatele = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbSpravce = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBTiskDanDokladu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox_VS = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox_dd = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chkTiskDPH = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox_datum = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox_stranky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpObdobi = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.cbObjednatel = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.aspePanel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chBNetiskDIC = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tbDlohyNazev1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tbVolitelnaSpol2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.rbVolitSpolecn1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSpolecnost2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelNadpisKRL = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.rBVolitelny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbKlasNapis = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelJazyk = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rb_jazyk_B1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_jazyk_A1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanel_zhot_zahlavi_fa = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rb_zahlavi_ze_stavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zahlavi_z_utvaru = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zahlavi_netisknout = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanel_zhotovitel_hlav = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rb_zhotovitel_ze_stavby_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zhotovitel_z_utvaru_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zhotovitel_netisknout_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBBankSpoj = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelVlastnostiTisku.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpObdobi)).BeginInit();
            this.panel1.SuspendLayout();
            this.aspePanel2.SuspendLayout();
            this.asPanelNadpisKRL.SuspendLayout();
            this.asPanelJazyk.SuspendLayout();
            this.asPanel_zhot_zahlavi_fa.SuspendLayout();
            this.asPanel_zhotovitel_hlav.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelVlastnostiTisku
            // 
            this.asPanelVlastnostiTisku.BackColor = System.Drawing.Color.White;
            this.asPanelVlastnostiTisku.Controls.Add(this.chBBankSpoj);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBTiskSPozastavkou);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBTiskVsechClenu);
            this.asPanelVlastnostiTisku.Controls.Add(this.chbObjednatele);
            this.asPanelVlastnostiTisku.Controls.Add(this.cbSpravce);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBTiskDanDokladu);
            this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_VS);
            this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_dd);
            this.asPanelVlastnostiTisku.Controls.Add(this.chkTiskDPH);
            this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_datum);
            this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_stranky);
            resources.ApplyResources(this.asPanelVlastnostiTisku, "asPanelVlastnostiTisku");
            this.asPanelVlastnostiTisku.HeaderHeight = 24;
            this.asPanelVlastnostiTisku.HomeLocation = new System.Drawing.Point(16, 15);
            this.asPanelVlastnostiTisku.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ClickForColor;
            this.asPanelVlastnostiTisku.Name = "asPanelVlastnostiTisku";
            this.asPanelVlastnostiTisku.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // chBTiskSPozastavkou
            // 
            resources.ApplyResources(this.chBTiskSPozastavkou, "chBTiskSPozastavkou");
            this.chBTiskSPozastavkou.Name = "chBTiskSPozastavkou";
            this.chBTiskSPozastavkou.UseVisualStyleBackColor = true;
            // 
            // chBTiskVsechClenu
            // 
            resources.ApplyResources(this.chBTiskVsechClenu, "chBTiskVsechClenu");
            this.chBTiskVsechClenu.Name = "chBTiskVsechClenu";
            this.chBTiskVsechClenu.UseVisualStyleBackColor = true;
            // 
            // chbObjednatele
            // 
            resources.ApplyResources(this.chbObjednatele, "chbObjednatele");
            this.chbObjednatele.Name = "chbObjednatele";
            this.chbObjednatele.UseVisualStyleBackColor = true;
            // 
            // cbSpravce
            // 
            resources.ApplyResources(this.cbSpravce, "cbSpravce");
            this.cbSpravce.Name = "cbSpravce";
            this.cbSpravce.CheckedChanged += new System.EventHandler(this.cbSpravce_CheckedChanged);
            // 
            // chBTiskDanDokladu
            // 
            resources.ApplyResources(this.chBTiskDanDokladu, "chBTiskDanDokladu");
            this.chBTiskDanDokladu.Name = "chBTiskDanDokladu";
            this.chBTiskDanDokladu.UseVisualStyleBackColor = true;
            // 
            // checkBox_VS
            // 
            resources.ApplyResources(this.checkBox_VS, "checkBox_VS");
            this.checkBox_VS.Name = "checkBox_VS";
            // 
            // checkBox_dd
            // 
            resources.ApplyResources(this.checkBox_dd, "checkBox_dd");
            this.checkBox_dd.Name = "checkBox_dd";
            this.checkBox_dd.CheckedChanged += new System.EventHandler(this.checkBox_dd_CheckedChanged);
            // 
            // chkTiskDPH
            // 
            resources.ApplyResources(this.chkTiskDPH, "chkTiskDPH");
            this.chkTiskDPH.Name = "chkTiskDPH";
            // 
            // checkBox_datum
            // 
            resources.ApplyResources(this.checkBox_datum, "checkBox_datum");
            this.checkBox_datum.Checked = true;
            this.checkBox_datum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_datum.Name = "checkBox_datum";
            this.checkBox_datum.CheckedChanged += new System.EventHandler(this.checkBox_datum_CheckedChanged);
            // 
            // checkBox_stranky
            // 
            resources.ApplyResources(this.checkBox_stranky, "checkBox_stranky");
            this.checkBox_stranky.Checked = true;
            this.checkBox_stranky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_stranky.Name = "checkBox_stranky";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.label2);
            this.aspePanel1.Controls.Add(this.label1);
            this.aspePanel1.Controls.Add(this.dtpObdobi);
            this.aspePanel1.Controls.Add(this.cbObjednatel);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(16, 178);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ClickForColor;
            this.aspePanel1.Name = "aspePanel1";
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
            // dtpObdobi
            // 
            this.dtpObdobi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpObdobi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpObdobi.Checked = true;
            this.dtpObdobi.CustomFormat = "MM.yyyy";
            resources.ApplyResources(this.dtpObdobi, "dtpObdobi");
            this.dtpObdobi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpObdobi.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpObdobi.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpObdobi.Name = "dtpObdobi";
            this.dtpObdobi.NullValue = " ";
            this.dtpObdobi.PovinnePole = false;
            this.dtpObdobi.ReadOnly = false;
            this.dtpObdobi.Value = new System.DateTime(2014, 9, 25, 7, 48, 12, 440);
            // 
            // cbObjednatel
            // 
            this.cbObjednatel.FormattingEnabled = true;
            resources.ApplyResources(this.cbObjednatel, "cbObjednatel");
            this.cbObjednatel.Name = "cbObjednatel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.aspePanel2);
            this.panel1.Controls.Add(this.asPanelNadpisKRL);
            this.panel1.Controls.Add(this.asPanelJazyk);
            this.panel1.Controls.Add(this.asPanel_zhot_zahlavi_fa);
            this.panel1.Controls.Add(this.asPanel_zhotovitel_hlav);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // aspePanel2
            // 
            this.aspePanel2.BackColor = System.Drawing.Color.White;
            this.aspePanel2.Controls.Add(this.chBNetiskDIC);
            this.aspePanel2.Controls.Add(this.tbDlohyNazev1);
            this.aspePanel2.Controls.Add(this.tbVolitelnaSpol2);
            this.aspePanel2.Controls.Add(this.rbVolitSpolecn1);
            this.aspePanel2.Controls.Add(this.rbSpolecnost2);
            resources.ApplyResources(this.aspePanel2, "aspePanel2");
            this.aspePanel2.HeaderHeight = 24;
            this.aspePanel2.HomeLocation = new System.Drawing.Point(0, 110);
            this.aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ClickForColor;
            this.aspePanel2.Name = "aspePanel2";
            // 
            // chBNetiskDIC
            // 
            resources.ApplyResources(this.chBNetiskDIC, "chBNetiskDIC");
            this.chBNetiskDIC.Name = "chBNetiskDIC";
            // 
            // tbDlohyNazev1
            // 
            resources.ApplyResources(this.tbDlohyNazev1, "tbDlohyNazev1");
            this.tbDlohyNazev1.Name = "tbDlohyNazev1";
            // 
            // tbVolitelnaSpol2
            // 
            this.tbVolitelnaSpol2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbVolitelnaSpol2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbVolitelnaSpol2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbVolitelnaSpol2.EmptyORFull = true;
            resources.ApplyResources(this.tbVolitelnaSpol2, "tbVolitelnaSpol2");
            this.tbVolitelnaSpol2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbVolitelnaSpol2.MaxLength = 32767;
            this.tbVolitelnaSpol2.Multiline = false;
            this.tbVolitelnaSpol2.Name = "tbVolitelnaSpol2";
            this.tbVolitelnaSpol2.PasswordChar = '\0';
            this.tbVolitelnaSpol2.PovinnePole = false;
            this.tbVolitelnaSpol2.ReadOnly = false;
            this.tbVolitelnaSpol2.SelectionStart = 0;
            this.tbVolitelnaSpol2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbVolitelnaSpol2.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // rbVolitSpolecn1
            // 
            resources.ApplyResources(this.rbVolitSpolecn1, "rbVolitSpolecn1");
            this.rbVolitSpolecn1.Name = "rbVolitSpolecn1";
            this.rbVolitSpolecn1.UseVisualStyleBackColor = true;
            // 
            // rbSpolecnost2
            // 
            resources.ApplyResources(this.rbSpolecnost2, "rbSpolecnost2");
            this.rbSpolecnost2.Checked = true;
            this.rbSpolecnost2.Name = "rbSpolecnost2";
            this.rbSpolecnost2.TabStop = true;
            this.rbSpolecnost2.UseVisualStyleBackColor = true;
            // 
            // asPanelNadpisKRL
            // 
            this.asPanelNadpisKRL.BackColor = System.Drawing.Color.White;
            this.asPanelNadpisKRL.Controls.Add(this.textBox1);
            this.asPanelNadpisKRL.Controls.Add(this.rBVolitelny);
            this.asPanelNadpisKRL.Controls.Add(this.rbKlasNapis);
            resources.ApplyResources(this.asPanelNadpisKRL, "asPanelNadpisKRL");
            this.asPanelNadpisKRL.HeaderHeight = 24;
            this.asPanelNadpisKRL.HomeLocation = new System.Drawing.Point(0, 12);
            this.asPanelNadpisKRL.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ClickForColor;
            this.asPanelNadpisKRL.Name = "asPanelNadpisKRL";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.PovinnePole = false;
            this.textBox1.ReadOnly = false;
            this.textBox1.SelectionStart = 0;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // rBVolitelny
            // 
            resources.ApplyResources(this.rBVolitelny, "rBVolitelny");
            this.rBVolitelny.Name = "rBVolitelny";
            this.rBVolitelny.UseVisualStyleBackColor = true;
            // 
            // rbKlasNapis
            // 
            resources.ApplyResources(this.rbKlasNapis, "rbKlasNapis");
            this.rbKlasNapis.Checked = true;
            this.rbKlasNapis.Name = "rbKlasNapis";
            this.rbKlasNapis.TabStop = true;
            this.rbKlasNapis.UseVisualStyleBackColor = true;
            // 
            // asPanelJazyk
            // 
            this.asPanelJazyk.BackColor = System.Drawing.Color.White;
            this.asPanelJazyk.Controls.Add(this.rb_jazyk_B1);
            this.asPanelJazyk.Controls.Add(this.rb_jazyk_A1);
            resources.ApplyResources(this.asPanelJazyk, "asPanelJazyk");
            this.asPanelJazyk.HeaderHeight = 24;
            this.asPanelJazyk.HomeLocation = new System.Drawing.Point(0, 352);
            this.asPanelJazyk.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ClickForColor;
            this.asPanelJazyk.Name = "asPanelJazyk";
            // 
            // rb_jazyk_B1
            // 
            resources.ApplyResources(this.rb_jazyk_B1, "rb_jazyk_B1");
            this.rb_jazyk_B1.Name = "rb_jazyk_B1";
            // 
            // rb_jazyk_A1
            // 
            resources.ApplyResources(this.rb_jazyk_A1, "rb_jazyk_A1");
            this.rb_jazyk_A1.Checked = true;
            this.rb_jazyk_A1.Name = "rb_jazyk_A1";
            this.rb_jazyk_A1.TabStop = true;
            // 
            // asPanel_zhot_zahlavi_fa
            // 
            this.asPanel_zhot_zahlavi_fa.BackColor = System.Drawing.Color.White;
            this.asPanel_zhot_zahlavi_fa.Controls.Add(this.rb_zahlavi_ze_stavby);
            this.asPanel_zhot_zahlavi_fa.Controls.Add(this.rb_zahlavi_z_utvaru);
            this.asPanel_zhot_zahlavi_fa.Controls.Add(this.rb_zahlavi_netisknout);
            resources.ApplyResources(this.asPanel_zhot_zahlavi_fa, "asPanel_zhot_zahlavi_fa");
            this.asPanel_zhot_zahlavi_fa.HeaderHeight = 24;
            this.asPanel_zhot_zahlavi_fa.HomeLocation = new System.Drawing.Point(243, 231);
            this.asPanel_zhot_zahlavi_fa.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ClickForColor;
            this.asPanel_zhot_zahlavi_fa.Name = "asPanel_zhot_zahlavi_fa";
            // 
            // rb_zahlavi_ze_stavby
            // 
            resources.ApplyResources(this.rb_zahlavi_ze_stavby, "rb_zahlavi_ze_stavby");
            this.rb_zahlavi_ze_stavby.Name = "rb_zahlavi_ze_stavby";
            this.rb_zahlavi_ze_stavby.Tag = "";
            // 
            // rb_zahlavi_z_utvaru
            // 
            resources.ApplyResources(this.rb_zahlavi_z_utvaru, "rb_zahlavi_z_utvaru");
            this.rb_zahlavi_z_utvaru.Checked = true;
            this.rb_zahlavi_z_utvaru.Name = "rb_zahlavi_z_utvaru";
            this.rb_zahlavi_z_utvaru.TabStop = true;
            this.rb_zahlavi_z_utvaru.Tag = "";
            // 
            // rb_zahlavi_netisknout
            // 
            resources.ApplyResources(this.rb_zahlavi_netisknout, "rb_zahlavi_netisknout");
            this.rb_zahlavi_netisknout.Name = "rb_zahlavi_netisknout";
            this.rb_zahlavi_netisknout.Tag = "";
            // 
            // asPanel_zhotovitel_hlav
            // 
            this.asPanel_zhotovitel_hlav.BackColor = System.Drawing.Color.White;
            this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_ze_stavby_h);
            this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_z_utvaru_h);
            this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_netisknout_h);
            resources.ApplyResources(this.asPanel_zhotovitel_hlav, "asPanel_zhotovitel_hlav");
            this.asPanel_zhotovitel_hlav.HeaderHeight = 24;
            this.asPanel_zhotovitel_hlav.HomeLocation = new System.Drawing.Point(0, 231);
            this.asPanel_zhotovitel_hlav.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ClickForColor;
            this.asPanel_zhotovitel_hlav.Name = "asPanel_zhotovitel_hlav";
            // 
            // rb_zhotovitel_ze_stavby_h
            // 
            resources.ApplyResources(this.rb_zhotovitel_ze_stavby_h, "rb_zhotovitel_ze_stavby_h");
            this.rb_zhotovitel_ze_stavby_h.Name = "rb_zhotovitel_ze_stavby_h";
            this.rb_zhotovitel_ze_stavby_h.Tag = "";
            // 
            // rb_zhotovitel_z_utvaru_h
            // 
            resources.ApplyResources(this.rb_zhotovitel_z_utvaru_h, "rb_zhotovitel_z_utvaru_h");
            this.rb_zhotovitel_z_utvaru_h.Checked = true;
            this.rb_zhotovitel_z_utvaru_h.Name = "rb_zhotovitel_z_utvaru_h";
            this.rb_zhotovitel_z_utvaru_h.TabStop = true;
            this.rb_zhotovitel_z_utvaru_h.Tag = "";
            // 
            // rb_zhotovitel_netisknout_h
            // 
            resources.ApplyResources(this.rb_zhotovitel_netisknout_h, "rb_zhotovitel_netisknout_h");
            this.rb_zhotovitel_netisknout_h.Name = "rb_zhotovitel_netisknout_h";
            this.rb_zhotovitel_netisknout_h.Tag = "";
            // 
            // chBBankSpoj
            // 
            resources.ApplyResources(this.chBBankSpoj, "chBBankSpoj");
            this.chBBankSpoj.Name = "chBBankSpoj";
            this.chBBankSpoj.UseVisualStyleBackColor = true;
            // 
            // ucSdruzeniFakturace
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.aspePanel1);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelVlastnostiTisku);
            this.Name = "ucSdruzeniFakturace";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ucSdruzeniFakturace_Load);
            this.asPanelVlastnostiTisku.ResumeLayout(false);
            this.asPanelVlastnostiTisku.PerformLayout();
            this.aspePanel1.ResumeLayout(false);
            this.aspePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpObdobi)).EndInit();
            this.panel1.ResumeLayout(false);
            this.aspePanel2.ResumeLayout(false);
            this.aspePanel2.PerformLayout();
            this.asPanelNadpisKRL.ResumeLayout(false);
            this.asPanelNadpisKRL.PerformLayout();
            this.asPanelJazyk.ResumeLayout(false);
            this.asPanelJazyk.PerformLayout();
            this.asPanel_zhot_zahlavi_fa.ResumeLayout(false);
            this.asPanel_zhot_zahlavi_fa.PerformLayout();
            this.asPanel_zhotovitel_hlav.ResumeLayout(false);
            this.asPanel_zhotovitel_hlav.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion



        /// <summary>
        /// A new table is built on every call, and no control is changed. The result always
        /// reflects the current screen state, and the method can be called more than once.
        /// </summary>
        public DataTable DejParametry()
        {
            // The column names and types form the contract with the report and must match what it
            // reads.
            DataTable parametry = new DataTable("Parametry");
            parametry.Columns.AddRange(new DataColumn[]{ 
                         new DataColumn("datum", typeof(string)), 
                        new DataColumn("stranky", typeof(string)),
                        new DataColumn("Typ_sestavy", typeof(int)), 
                        new DataColumn("typ_zahlavi_fa", typeof(int)),
                        new DataColumn("typ_hlavicky", typeof(int)),
                        new DataColumn("typ_hlavicky_obj", typeof(int)),
                        new DataColumn("Jazyk", typeof(int)), 
                        new DataColumn("tisk_dd", typeof(bool)),     
                        new DataColumn("tisk_VS", typeof(bool)),
                        new DataColumn("nazev", typeof(string)), 
                        new DataColumn("volba_nazev", typeof(bool)), 
                        new DataColumn("tisk_spravce", typeof(bool)), 
                        new DataColumn("tisk_objednatele", typeof(bool)), 
                        new DataColumn("tisk_DDMistoCF", typeof(bool)),
                        new DataColumn("investor", typeof(int)), 
                        new DataColumn("mesic", typeof(int)),
                        new DataColumn("rok", typeof(int)),
                        new DataColumn("typ_Sdruzeni", typeof(int)),
                        new DataColumn("sdruzeni", typeof(bool)),
                        new DataColumn("kod_fa_Sdruzeni", typeof(int)),
                        new DataColumn("spolecnost", typeof(bool)),
                        new DataColumn("spolecnost_nazev", typeof(string)),
                        new DataColumn("dlouhy_nazev", typeof(bool)),
                        new DataColumn("TiskVsechClenu", typeof(bool)),
                        new DataColumn("TiskSPozastavkou", typeof(bool)),
                        new DataColumn("NetiskICODIC", typeof(bool)),
                        new DataColumn("BankovniSpojeni", typeof(bool))
                        });
            
            // Exactly one row is returned. Columns not assigned below keep DBNull, including
            // Typ_sestavy and typ_hlavicky_obj.
            DataRow row = parametry.NewRow();

            row["TiskVsechClenu"] = chBTiskVsechClenu.Checked;
            row["TiskSPozastavkou"] = chBTiskSPozastavkou.Checked;
            row["spolecnost"] = rbSpolecnost2.Checked;
            row["spolecnost_nazev"] = tbVolitelnaSpol2.Text;
            row["dlouhy_nazev"] = tbDlohyNazev1.Checked;
            // These three values come straight from the constructor. kod_fa_Sdruzeni is -1 when no
            // invoice code was passed in.
            row["typ_Sdruzeni"] = typSdruzeni;
            row["sdruzeni"] = sdruzeni;
            row["kod_fa_Sdruzeni"]=kod_fa_Sdruzeni;
            // Only the month and year of the picker are used. The day and time part is dropped.
            row["mesic"] = Convert.ToDateTime(dtpObdobi.Value).Month;
            row["rok"] = Convert.ToDateTime(dtpObdobi.Value).Year;
            // tisk_spravce is always written, unlike tisk_objednatele below, which depends on it.
            row["tisk_spravce"] = cbSpravce.Checked;
            row["NetiskICODIC"] = chBNetiskDIC.Checked;
            row["BankovniSpojeni"] = chBBankSpoj.Checked;

            // tisk_objednatele is written only when the manager box is checked, otherwise the
            // column stays DBNull. A disabled customer box counts as false even if it is still
            // ticked.
            if (cbSpravce.Checked == true)
                row["tisk_objednatele"] = chbObjednatele.Enabled && chbObjednatele.Checked;


            // The report gets these flags as the strings "true" and "false", because the columns
            // are typed as string.
            if (checkBox_datum.Checked == true)
                row["datum"] = "true";
            else
                row["datum"] = "false";

            if (checkBox_stranky.Checked == true)
                row["stranky"] = "true";
            else
                row["stranky"] = "false";

            // The codes are 0 = do not print, 1 = from the unit, 2 = from the construction. The
            // first checked button wins, and 0 is kept if none is checked.
            int Typ_zahlavi_fa = 0;

            // The buttons share one panel, so at most one of them is checked. For example, with
            // rb_zahlavi_z_utvaru checked the result is 1.
            if (rb_zahlavi_netisknout.Checked == true)
                Typ_zahlavi_fa = 0;
            else if (rb_zahlavi_z_utvaru.Checked == true)
                Typ_zahlavi_fa = 1;
            else if (rb_zahlavi_ze_stavby.Checked == true)
                Typ_zahlavi_fa = 2;

            // This lookup relies on the combo order matching the table rows. With no selection the
            // parameter becomes -1 instead of a client code.
            if (cbObjednatel.SelectedIndex >= 0)
                row["investor"] = dsInv.Tables[0].Rows[cbObjednatel.SelectedIndex]["kod"];
            else
                row["investor"] = -1;
            row["typ_zahlavi_fa"] = Typ_zahlavi_fa;

            // This uses the same coding as typ_zahlavi_fa: 0 none, 1 unit, 2 construction.
            int TypHlavicky = 0;
            // For example, with rb_zhotovitel_ze_stavby_h checked the result is 2. With
            // rb_zhotovitel_netisknout_h checked it stays 0.
            if (rb_zhotovitel_netisknout_h.Checked == true)
                TypHlavicky = 0;
            else if (rb_zhotovitel_z_utvaru_h.Checked == true)
                TypHlavicky = 1;
            else if (rb_zhotovitel_ze_stavby_h.Checked == true)
                TypHlavicky = 2;

            row["typ_hlavicky"] = TypHlavicky;

            // Jazyk is 0 for A1 and 1 for B1. If neither is checked the column stays DBNull.
            if (rb_jazyk_A1.Checked == true)
                row["Jazyk"] = 0;
            else if (rb_jazyk_B1.Checked == true)
                row["Jazyk"] = 1;

            // The flag is true only when checkBox_dd is ticked and chBTiskDanDokladu is not. With
            // both ticked it is false.
            row["tisk_dd"] = checkBox_dd.Checked && !chBTiskDanDokladu.Checked;
            // This is the complement of tisk_dd. With both boxes ticked, tisk_dd is false and
            // tisk_DDMistoCF is true. With checkBox_dd unticked, both are false, so at most one of
            // them is ever true.
            row["tisk_DDMistoCF"] = checkBox_dd.Checked && chBTiskDanDokladu.Checked;
            row["tisk_VS"] = checkBox_VS.Checked;
           
            // nazev is filled only for a custom title. With the standard title it stays DBNull and
            // volba_nazev is false.
            if (rbKlasNapis.Checked == true)
            {
                row["volba_nazev"] = false;
            }
            else
            {
                row["volba_nazev"] = true;
                row["nazev"] = textBox1.Text;
            }

            // NewRow only creates a detached row, so the row joins the table here, after every
            // field has been set.
            parametry.Rows.Add(row);

            return parametry;

        }

        /// <summary>
        /// For example, an invoice code of 0 with an empty partner table returns false, while code
        /// 15 returns true whatever the combo shows.
        /// </summary>
        public bool PovolTisk()
        {            
            // A known invoice code is enough on its own. The client selection is only checked when
            // no code was given.
            if (kod_fa_Sdruzeni > 0)
                return true;
            if (cbObjednatel.SelectedIndex < 0)
            {
                return false;
            }
            else
                return true;
        }

        
        /// <summary>
        /// This returns a resource key, not the message text.
        /// </summary>
        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }

        private void checkBox_datum_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The initial title text follows the language that is checked once the designer and
        /// constructor have run.
        /// </summary>
        private void ucSdruzeniFakturace_Load(object sender, EventArgs e)
        {
            // This repeats the dependency once on load, because the designer sets the initial
            // check state without raising the handler.
            chbObjednatele.Enabled = cbSpravce.Checked;

            if (rb_jazyk_A1.Checked)
            {
                // The A1 title is set as literal text, while B1 takes its title from the string
                // resources.
                rbKlasNapis.Text = "FAKTURA - DAŇOVÝ DOKLAD";
              
            }
            else if (rb_jazyk_B1.Checked)
            {
                    rbKlasNapis.Text = StringResource.GetString("strENCZFA");
            }


        }

        private void rb_jazyk_A_CheckedChanged(object sender, EventArgs e)
        {
            // When A1 becomes checked, the standard title switches to the resource text for that
            // language.
            if (rb_jazyk_A1.Checked)
            {
                    rbKlasNapis.Text = StringResource.GetString("strFAKdycList");
            }
        }

        private void rb_jazyk_B_CheckedChanged(object sender, EventArgs e)
        {
            // When B1 becomes checked, the standard title switches to the same resource text that
            // Load uses for B1.
            if (rb_jazyk_B1.Checked)
            {
                    rbKlasNapis.Text = StringResource.GetString("strENCZFA");
            }

        }

        private bool ByloNastaveni =false;

        /// <summary>
        /// This handler sets the short titles, "FAKTURA" for A1 and "INVOICE" for B1. Nothing
        /// changes if neither button is checked.
        /// </summary>
        private void rb_jazyk_C_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_jazyk_A1.Checked)
            {
                rbKlasNapis.Text = "FAKTURA";
            }
            else if(rb_jazyk_B1.Checked)
            {
                rbKlasNapis.Text = "INVOICE";
            }
        }

       
        private void NastavCisloSestavy()
        {
            // This is the report number shown to the user.
            cislo_sestavy.Text = "7.9.1";
        }


        /// <summary>
        /// Unticking checkBox_dd also clears and disables the dependent box, so a hidden tick
        /// cannot affect tisk_dd.
        /// </summary>
        private void checkBox_dd_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_dd.Checked == true)
                chBTiskDanDokladu.Enabled = true;
            else
            {
                // The box is cleared before it is disabled, so re-enabling it later starts
                // unticked.
                chBTiskDanDokladu.Checked = false;
                chBTiskDanDokladu.Enabled = false;
            }
        }


        /// <summary>
        /// The designer's InitializeComponent creates these check boxes, along with the ones
        /// declared at the top of the class.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox chbObjednatele;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBNetiskDIC;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbSpravce;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskVsechClenu;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskSPozastavkou;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBBankSpoj;
        private AspeServer.Interface.IPrvek prvek;

        /// <summary>
        /// The customer option is usable only while the manager option is ticked. DejParametry also
        /// checks Enabled.
        /// </summary>
        private void cbSpravce_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike checkBox_dd, this handler does not clear chbObjednatele. Its tick survives
            // while the box is disabled and returns when it is enabled again, which is why
            // DejParametry masks it with Enabled.
            chbObjednatele.Enabled = cbSpravce.Checked;
        }


    }
}
