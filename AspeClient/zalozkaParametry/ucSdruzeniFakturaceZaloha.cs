/*
 * A WinForms user control that collects print options for an advance-payment invoice report and
 * returns them as a one-row DataTable. The constructor fills the customer combo from the given
 * DataSet, sets the period, and sets the heading text and report-number label from the report
 * type. DejParametry reads each option group into the row. Combo items are added in the same order
 * as the rows of dsInv.Tables[0], so the selected index also picks the data row. PovolTisk blocks
 * printing until a customer is chosen, unless a positive invoice code was passed in.
 * GetOptionalTab hands panel1 to a separate Volitelne control.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer;
using AspeServer.Interface;
using AspeClient.ZalozkaVolitelne;

namespace AspeClient.zalozkaParametry {
    public class ucSdruzeniFakturaceZaloha : UserControl, IParametrySestavy, IParametrySestavyNastaveni {
        /// <summary>
        /// Stays -1 unless the constructor gets a positive code. A positive value hides the period
        /// and customer panel and lets PovolTisk return true without a selection.
        /// </summary>
        private int kod_fa_Sdruzeni = -1;
        private int typSdruzeni = -1;
        /// <summary>
        /// Replaced by the caller's DataSet in the constructor. DejParametry reads
        /// Rows[SelectedIndex] from it, so its row order must still match the combo items.
        /// </summary>
        private DataSet dsInv = new DataSet();
        private AspeCheckBox checkBox_datum;
        private AspeCheckBox checkBox_stranky;
        private AspePanel asPanelVlastnostiTisku;
        private AspePanel asPanel_zhotovitel_hlav;
        private AspeRadioButton rb_zhotovitel_ze_stavby_h;
        private AspeRadioButton rb_zhotovitel_z_utvaru_h;
        private AspeRadioButton rb_zhotovitel_netisknout_h;
        private AspePanel asPanel_zhot_zahlavi_fa;
        private AspeRadioButton rb_zahlavi_ze_stavby;
        private AspeRadioButton rb_zahlavi_z_utvaru;
        private AspeRadioButton rb_zahlavi_netisknout;
        private AspePanel asPanelJazyk;
        private AspeRadioButton rb_jazyk_B21;
        private AspeRadioButton rb_jazyk_A21;
        private AspeCheckBox chkTiskDPH;
        private System.ComponentModel.Container components = null;
        private AspePanel asPanelNadpisKRL;
        private AspeTextBox textBox1;
        private AspeRadioButton rBVolitelny;
        private AspeRadioButton rbKlasNapis;
        private Panel panel1;
        private Label cislo_sestavy;
        private AspePanel aspePanel1;
        private Label label2;
        private Label label1;
        private AspeDateTimePicker dtpObdobi;
        private ComboBox cbObjednatel;
        private AspeCheckBox chBTiskDanDokladu;
        private AspeCheckBox checkBox_VS;
        private AspeCheckBox checkBox_dd;
        private AspePanel aspePanel2;
        private AspeCheckBox tbDlohyNazev;
        private AspeTextBox tbVolitelnaSpol;
        private AspeRadioButton rbVolitSpolecn;
        private AspeRadioButton rbSpolecnost;
        /// <summary>
        /// Stored at construction and copied unchanged into the sdruzeni and typ_Sdruzeni columns.
        /// </summary>
        private Boolean sdruzeni = false;
        private AspeCheckBox chbObjednatele;
        private AspeCheckBox cbSpravce;
        private AspeCheckBox chBTiskVsechClenu;
        private AspeCheckBox chBBankSpoj;
        private bool ByloNastaveni = false;
        /// <summary>
        /// A value of 2 selects the "…2" heading resources and the first report-number label. Any
        /// other value selects the plain variants.
        /// </summary>
        private int typSestavy = -1;
        private IPrvek prvek = null;

        /// <summary>
        /// InitializeComponent must run first because every control used below is created there.
        /// Setting rb_jazyk_A21.Checked to true again does not raise CheckedChanged, since the
        /// designer already checked it. The heading text is therefore set here directly rather than
        /// by the language handlers.
        /// </summary>
        public ucSdruzeniFakturaceZaloha(DataSet dsPartnery, int investor, int rok, int mesic, int _kod_fa_Sdruzeni, bool _sdruzeni, int typ_sdruzeni, int typ_sestavy) {
            InitializeComponent();
            sdruzeni = _sdruzeni;
            typSdruzeni = typ_sdruzeni;
            typSestavy = typ_sestavy;
            asPanel_zhot_zahlavi_fa.Visible = true;
            asPanel_zhotovitel_hlav.Visible = true;
            asPanel_zhot_zahlavi_fa.Text = StringResource.GetString("strZhotovitelVZahlaviFA");
            if (_kod_fa_Sdruzeni > 0) {
                aspePanel1.Visible = false;
                kod_fa_Sdruzeni = _kod_fa_Sdruzeni;
            }
            else {
                aspePanel1.Visible = true;
            }
            asPanelJazyk.Enabled = true;
            rb_jazyk_A21.Checked = true;
            rb_jazyk_A21.Enabled = true;
            rb_jazyk_B21.Enabled = true;   
            if (typ_sestavy == 2) {
                if (rb_jazyk_A21.Checked) {
                    rbKlasNapis.Text = StringResource.GetString("strZalFA2");
                }
                else if (rb_jazyk_B21.Checked) {
                    rbKlasNapis.Text = StringResource.GetString("strENCZZalFA2");
                }
                else {
                    rbKlasNapis.Text = StringResource.GetString("strCZENZalFA2");
                }
            }
            else {
                // This literal heading lasts only until a language radio button is switched. The
                // handlers then replace it with a resource string.
                rbKlasNapis.Text = "DAŇOVÝ DOKLAD K PŘIJATÉ ZÁLOZE";
            }
            NastavCisloSestavy(typ_sestavy);
            dsInv = dsPartnery;
            cbObjednatel.Items.Clear();
            int i = -1;
            int vybrany = -1;
            // The row matching investor is selected, otherwise the last row. With an empty table,
            // i stays -1, which leaves nothing selected and blocks printing in PovolTisk.
            foreach (DataRow dr in dsInv.Tables[0].Rows) {
                i++;
                cbObjednatel.Items.Add(dr["znacka"].ToString().Trim() + "-" + dr["nazev"].ToString().Trim());
                long kod = investor;
                // Convert.ToUInt32 throws for DBNull, negative or non-numeric kod values. Such a
                // row stops the constructor.
                ulong radekKod = (ulong)Convert.ToUInt32(dr["kod"]);
                if ((long)radekKod == kod) vybrany = i;
            }
            // Example: with three rows and no kod equal to investor, i ends at 2 and the last
            // entry is selected.
            cbObjednatel.SelectedIndex = vybrany >= 0 ? vybrany : i;
            // The day is fixed to 1 because DejParametry reads back only the month and year. A
            // mesic outside 1–12 makes this constructor throw ArgumentOutOfRangeException.
            dtpObdobi.Value = new DateTime(rok, mesic, 1);
        }

        /// <summary>
        /// Each call builds a new Volitelne, passes panel1 to it at (16,16), and moves the
        /// Volitelne control's own label and combo to x = 498.
        /// </summary>
        public Control GetOptionalTab() {
            Volitelne vol = new Volitelne();
            vol.pridejControl(panel1, new Point(16, 16)); //přidání controlu do volitelných záložek
            vol.label1.Location = new Point(498, 16);
            vol.comboBox1.Location = new Point(498, 34);
            return vol;
        }

        /// <summary>
        /// Selects the "don't print" option in both header groups. DejParametry then writes 0 to
        /// typ_zahlavi_fa and typ_hlavicky.
        /// </summary>
        public void NastavDefaultTisk() {
            rb_zahlavi_netisknout.Checked = true;
            rb_zhotovitel_netisknout_h.Checked = true;
        }

        public IPrvek VratPrvek {
            get { return prvek; }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Defaults checked here are the classic heading, the z_utvaru
        /// header options, language A21, company name, and the date and page options. The event
        /// handlers are also wired here.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSdruzeniFakturaceZaloha));
            asPanelNadpisKRL = new AspePanel();
            textBox1 = new AspeTextBox();
            rBVolitelny = new AspeRadioButton();
            rbKlasNapis = new AspeRadioButton();
            asPanel_zhot_zahlavi_fa = new AspePanel();
            rb_zahlavi_ze_stavby = new AspeRadioButton();
            rb_zahlavi_z_utvaru = new AspeRadioButton();
            rb_zahlavi_netisknout = new AspeRadioButton();
            asPanelJazyk = new AspePanel();
            rb_jazyk_B21 = new AspeRadioButton();
            rb_jazyk_A21 = new AspeRadioButton();
            asPanelVlastnostiTisku = new AspePanel();
            chBTiskVsechClenu = new AspeCheckBox();
            chbObjednatele = new AspeCheckBox();
            cbSpravce = new AspeCheckBox();
            chBTiskDanDokladu = new AspeCheckBox();
            checkBox_VS = new AspeCheckBox();
            checkBox_dd = new AspeCheckBox();
            chkTiskDPH = new AspeCheckBox();
            checkBox_datum = new AspeCheckBox();
            checkBox_stranky = new AspeCheckBox();
            asPanel_zhotovitel_hlav = new AspePanel();
            rb_zhotovitel_ze_stavby_h = new AspeRadioButton();
            rb_zhotovitel_z_utvaru_h = new AspeRadioButton();
            rb_zhotovitel_netisknout_h = new AspeRadioButton();
            panel1 = new Panel();
            aspePanel2 = new AspePanel();
            tbDlohyNazev = new AspeCheckBox();
            tbVolitelnaSpol = new AspeTextBox();
            rbVolitSpolecn = new AspeRadioButton();
            rbSpolecnost = new AspeRadioButton();
            cislo_sestavy = new Label();
            aspePanel1 = new AspePanel();
            label2 = new Label();
            label1 = new Label();
            dtpObdobi = new AspeDateTimePicker();
            cbObjednatel = new ComboBox();
            chBBankSpoj = new AspeCheckBox();
            asPanelNadpisKRL.SuspendLayout();
            asPanel_zhot_zahlavi_fa.SuspendLayout();
            asPanelJazyk.SuspendLayout();
            asPanelVlastnostiTisku.SuspendLayout();
            asPanel_zhotovitel_hlav.SuspendLayout();
            panel1.SuspendLayout();
            aspePanel2.SuspendLayout();
            aspePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dtpObdobi).BeginInit();
            SuspendLayout();
            // 
            // asPanelNadpisKRL
            // 
            asPanelNadpisKRL.BackColor = System.Drawing.Color.White;
            asPanelNadpisKRL.Controls.Add(textBox1);
            asPanelNadpisKRL.Controls.Add(rBVolitelny);
            asPanelNadpisKRL.Controls.Add(rbKlasNapis);
            resources.ApplyResources(asPanelNadpisKRL, "asPanelNadpisKRL");
            asPanelNadpisKRL.HeaderHeight = 24;
            asPanelNadpisKRL.HomeLocation = new Point(0, 12);
            asPanelNadpisKRL.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            asPanelNadpisKRL.Name = "asPanelNadpisKRL";
            // 
            // textBox1
            // 
            textBox1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            textBox1.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            textBox1.CharacterCasing = CharacterCasing.Normal;
            textBox1.EmptyORFull = true;
            resources.ApplyResources(textBox1, "textBox1");
            textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            textBox1.MaxLength = 32767;
            textBox1.Multiline = false;
            textBox1.Name = "textBox1";
            textBox1.PasswordChar = '\0';
            textBox1.PovinnePole = false;
            textBox1.ReadOnly = false;
            textBox1.SelectionStart = 0;
            textBox1.TextAlign = HorizontalAlignment.Left;
            textBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // rBVolitelny
            // 
            resources.ApplyResources(rBVolitelny, "rBVolitelny");
            rBVolitelny.Name = "rBVolitelny";
            rBVolitelny.UseVisualStyleBackColor = true;
            // 
            // rbKlasNapis
            // 
            resources.ApplyResources(rbKlasNapis, "rbKlasNapis");
            rbKlasNapis.Checked = true;
            rbKlasNapis.Name = "rbKlasNapis";
            rbKlasNapis.TabStop = true;
            rbKlasNapis.UseVisualStyleBackColor = true;
            // 
            // asPanel_zhot_zahlavi_fa
            // 
            asPanel_zhot_zahlavi_fa.BackColor = System.Drawing.Color.White;
            asPanel_zhot_zahlavi_fa.Controls.Add(rb_zahlavi_ze_stavby);
            asPanel_zhot_zahlavi_fa.Controls.Add(rb_zahlavi_z_utvaru);
            asPanel_zhot_zahlavi_fa.Controls.Add(rb_zahlavi_netisknout);
            resources.ApplyResources(asPanel_zhot_zahlavi_fa, "asPanel_zhot_zahlavi_fa");
            asPanel_zhot_zahlavi_fa.HeaderHeight = 24;
            asPanel_zhot_zahlavi_fa.HomeLocation = new Point(243, 231);
            asPanel_zhot_zahlavi_fa.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            asPanel_zhot_zahlavi_fa.Name = "asPanel_zhot_zahlavi_fa";
            // 
            // rb_zahlavi_ze_stavby
            // 
            resources.ApplyResources(rb_zahlavi_ze_stavby, "rb_zahlavi_ze_stavby");
            rb_zahlavi_ze_stavby.Name = "rb_zahlavi_ze_stavby";
            rb_zahlavi_ze_stavby.Tag = "";
            // 
            // rb_zahlavi_z_utvaru
            // 
            resources.ApplyResources(rb_zahlavi_z_utvaru, "rb_zahlavi_z_utvaru");
            rb_zahlavi_z_utvaru.Checked = true;
            rb_zahlavi_z_utvaru.Name = "rb_zahlavi_z_utvaru";
            rb_zahlavi_z_utvaru.TabStop = true;
            rb_zahlavi_z_utvaru.Tag = "";
            // 
            // rb_zahlavi_netisknout
            // 
            resources.ApplyResources(rb_zahlavi_netisknout, "rb_zahlavi_netisknout");
            rb_zahlavi_netisknout.Name = "rb_zahlavi_netisknout";
            rb_zahlavi_netisknout.Tag = "";
            // 
            // asPanelJazyk
            // 
            asPanelJazyk.BackColor = System.Drawing.Color.White;
            asPanelJazyk.Controls.Add(rb_jazyk_B21);
            asPanelJazyk.Controls.Add(rb_jazyk_A21);
            resources.ApplyResources(asPanelJazyk, "asPanelJazyk");
            asPanelJazyk.HeaderHeight = 24;
            asPanelJazyk.HomeLocation = new Point(0, 352);
            asPanelJazyk.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            asPanelJazyk.Name = "asPanelJazyk";
            // 
            // rb_jazyk_B21
            // 
            resources.ApplyResources(rb_jazyk_B21, "rb_jazyk_B21");
            rb_jazyk_B21.Name = "rb_jazyk_B21";
            rb_jazyk_B21.CheckedChanged += new System.EventHandler(rb_jazyk_B_CheckedChanged);
            // 
            // rb_jazyk_A21
            // 
            resources.ApplyResources(rb_jazyk_A21, "rb_jazyk_A21");
            rb_jazyk_A21.Checked = true;
            rb_jazyk_A21.Name = "rb_jazyk_A21";
            rb_jazyk_A21.TabStop = true;
            rb_jazyk_A21.CheckedChanged += new System.EventHandler(rb_jazyk_A_CheckedChanged);
            // 
            // asPanelVlastnostiTisku
            // 
            asPanelVlastnostiTisku.BackColor = System.Drawing.Color.White;
            asPanelVlastnostiTisku.Controls.Add(chBBankSpoj);
            asPanelVlastnostiTisku.Controls.Add(chBTiskVsechClenu);
            asPanelVlastnostiTisku.Controls.Add(chbObjednatele);
            asPanelVlastnostiTisku.Controls.Add(cbSpravce);
            asPanelVlastnostiTisku.Controls.Add(chBTiskDanDokladu);
            asPanelVlastnostiTisku.Controls.Add(checkBox_VS);
            asPanelVlastnostiTisku.Controls.Add(checkBox_dd);
            asPanelVlastnostiTisku.Controls.Add(chkTiskDPH);
            asPanelVlastnostiTisku.Controls.Add(checkBox_datum);
            asPanelVlastnostiTisku.Controls.Add(checkBox_stranky);
            resources.ApplyResources(asPanelVlastnostiTisku, "asPanelVlastnostiTisku");
            asPanelVlastnostiTisku.HeaderHeight = 24;
            asPanelVlastnostiTisku.HomeLocation = new Point(16, 15);
            asPanelVlastnostiTisku.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            asPanelVlastnostiTisku.Name = "asPanelVlastnostiTisku";
            asPanelVlastnostiTisku.Enter += new System.EventHandler(groupBox1_Enter);
            // 
            // chBTiskVsechClenu
            // 
            resources.ApplyResources(chBTiskVsechClenu, "chBTiskVsechClenu");
            chBTiskVsechClenu.Name = "chBTiskVsechClenu";
            chBTiskVsechClenu.UseVisualStyleBackColor = true;
            // 
            // chbObjednatele
            // 
            resources.ApplyResources(chbObjednatele, "chbObjednatele");
            chbObjednatele.Name = "chbObjednatele";
            chbObjednatele.UseVisualStyleBackColor = true;
            // 
            // cbSpravce
            // 
            resources.ApplyResources(cbSpravce, "cbSpravce");
            cbSpravce.Name = "cbSpravce";
            cbSpravce.CheckedChanged += new System.EventHandler(cbSpravce_CheckedChanged);
            // 
            // chBTiskDanDokladu
            // 
            resources.ApplyResources(chBTiskDanDokladu, "chBTiskDanDokladu");
            chBTiskDanDokladu.Name = "chBTiskDanDokladu";
            chBTiskDanDokladu.UseVisualStyleBackColor = true;
            // 
            // checkBox_VS
            // 
            resources.ApplyResources(checkBox_VS, "checkBox_VS");
            checkBox_VS.Name = "checkBox_VS";
            // 
            // checkBox_dd
            // 
            resources.ApplyResources(checkBox_dd, "checkBox_dd");
            checkBox_dd.Name = "checkBox_dd";
            checkBox_dd.CheckedChanged += new System.EventHandler(checkBox_dd_CheckedChanged);
            // 
            // chkTiskDPH
            // 
            resources.ApplyResources(chkTiskDPH, "chkTiskDPH");
            chkTiskDPH.Name = "chkTiskDPH";
            // 
            // checkBox_datum
            // 
            resources.ApplyResources(checkBox_datum, "checkBox_datum");
            checkBox_datum.Checked = true;
            checkBox_datum.CheckState = CheckState.Checked;
            checkBox_datum.Name = "checkBox_datum";
            checkBox_datum.CheckedChanged += new System.EventHandler(checkBox_datum_CheckedChanged);
            // 
            // checkBox_stranky
            // 
            resources.ApplyResources(checkBox_stranky, "checkBox_stranky");
            checkBox_stranky.Checked = true;
            checkBox_stranky.CheckState = CheckState.Checked;
            checkBox_stranky.Name = "checkBox_stranky";
            // 
            // asPanel_zhotovitel_hlav
            // 
            asPanel_zhotovitel_hlav.BackColor = System.Drawing.Color.White;
            asPanel_zhotovitel_hlav.Controls.Add(rb_zhotovitel_ze_stavby_h);
            asPanel_zhotovitel_hlav.Controls.Add(rb_zhotovitel_z_utvaru_h);
            asPanel_zhotovitel_hlav.Controls.Add(rb_zhotovitel_netisknout_h);
            resources.ApplyResources(asPanel_zhotovitel_hlav, "asPanel_zhotovitel_hlav");
            asPanel_zhotovitel_hlav.HeaderHeight = 24;
            asPanel_zhotovitel_hlav.HomeLocation = new Point(0, 231);
            asPanel_zhotovitel_hlav.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            asPanel_zhotovitel_hlav.Name = "asPanel_zhotovitel_hlav";
            // 
            // rb_zhotovitel_ze_stavby_h
            // 
            resources.ApplyResources(rb_zhotovitel_ze_stavby_h, "rb_zhotovitel_ze_stavby_h");
            rb_zhotovitel_ze_stavby_h.Name = "rb_zhotovitel_ze_stavby_h";
            rb_zhotovitel_ze_stavby_h.Tag = "";
            // 
            // rb_zhotovitel_z_utvaru_h
            // 
            resources.ApplyResources(rb_zhotovitel_z_utvaru_h, "rb_zhotovitel_z_utvaru_h");
            rb_zhotovitel_z_utvaru_h.Checked = true;
            rb_zhotovitel_z_utvaru_h.Name = "rb_zhotovitel_z_utvaru_h";
            rb_zhotovitel_z_utvaru_h.TabStop = true;
            rb_zhotovitel_z_utvaru_h.Tag = "";
            // 
            // rb_zhotovitel_netisknout_h
            // 
            resources.ApplyResources(rb_zhotovitel_netisknout_h, "rb_zhotovitel_netisknout_h");
            rb_zhotovitel_netisknout_h.Name = "rb_zhotovitel_netisknout_h";
            rb_zhotovitel_netisknout_h.Tag = "";
            // 
            // panel1
            // 
            panel1.Controls.Add(aspePanel2);
            panel1.Controls.Add(asPanelNadpisKRL);
            panel1.Controls.Add(asPanelJazyk);
            panel1.Controls.Add(asPanel_zhot_zahlavi_fa);
            panel1.Controls.Add(asPanel_zhotovitel_hlav);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // aspePanel2
            // 
            aspePanel2.BackColor = System.Drawing.Color.White;
            aspePanel2.Controls.Add(tbDlohyNazev);
            aspePanel2.Controls.Add(tbVolitelnaSpol);
            aspePanel2.Controls.Add(rbVolitSpolecn);
            aspePanel2.Controls.Add(rbSpolecnost);
            resources.ApplyResources(aspePanel2, "aspePanel2");
            aspePanel2.HeaderHeight = 24;
            aspePanel2.HomeLocation = new Point(0, 110);
            aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            aspePanel2.Name = "aspePanel2";
            // 
            // tbDlohyNazev
            // 
            resources.ApplyResources(tbDlohyNazev, "tbDlohyNazev");
            tbDlohyNazev.Name = "tbDlohyNazev";
            // 
            // tbVolitelnaSpol
            // 
            tbVolitelnaSpol.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tbVolitelnaSpol.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            tbVolitelnaSpol.CharacterCasing = CharacterCasing.Normal;
            tbVolitelnaSpol.EmptyORFull = true;
            resources.ApplyResources(tbVolitelnaSpol, "tbVolitelnaSpol");
            tbVolitelnaSpol.ForeColor = System.Drawing.SystemColors.WindowText;
            tbVolitelnaSpol.MaxLength = 32767;
            tbVolitelnaSpol.Multiline = false;
            tbVolitelnaSpol.Name = "tbVolitelnaSpol";
            tbVolitelnaSpol.PasswordChar = '\0';
            tbVolitelnaSpol.PovinnePole = false;
            tbVolitelnaSpol.ReadOnly = false;
            tbVolitelnaSpol.SelectionStart = 0;
            tbVolitelnaSpol.TextAlign = HorizontalAlignment.Left;
            tbVolitelnaSpol.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // rbVolitSpolecn
            // 
            resources.ApplyResources(rbVolitSpolecn, "rbVolitSpolecn");
            rbVolitSpolecn.Name = "rbVolitSpolecn";
            rbVolitSpolecn.UseVisualStyleBackColor = true;
            // 
            // rbSpolecnost
            // 
            resources.ApplyResources(rbSpolecnost, "rbSpolecnost");
            rbSpolecnost.Checked = true;
            rbSpolecnost.Name = "rbSpolecnost";
            rbSpolecnost.TabStop = true;
            rbSpolecnost.UseVisualStyleBackColor = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(cislo_sestavy, "cislo_sestavy");
            cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            cislo_sestavy.Name = "cislo_sestavy";
            // 
            // aspePanel1
            // 
            aspePanel1.BackColor = System.Drawing.Color.White;
            aspePanel1.Controls.Add(label2);
            aspePanel1.Controls.Add(label1);
            aspePanel1.Controls.Add(dtpObdobi);
            aspePanel1.Controls.Add(cbObjednatel);
            resources.ApplyResources(aspePanel1, "aspePanel1");
            aspePanel1.HeaderHeight = 24;
            aspePanel1.HomeLocation = new Point(16, 187);
            aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            aspePanel1.Name = "aspePanel1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // dtpObdobi
            // 
            dtpObdobi.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dtpObdobi.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            dtpObdobi.Checked = true;
            dtpObdobi.CustomFormat = "MM.yyyy";
            resources.ApplyResources(dtpObdobi, "dtpObdobi");
            dtpObdobi.Format = DateTimePickerFormat.Custom;
            dtpObdobi.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            dtpObdobi.MinDate = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            dtpObdobi.Name = "dtpObdobi";
            dtpObdobi.NullValue = " ";
            dtpObdobi.PovinnePole = false;
            dtpObdobi.ReadOnly = false;
            dtpObdobi.Value = new DateTime(2014, 9, 25, 7, 48, 12, 440);
            // 
            // cbObjednatel
            // 
            cbObjednatel.FormattingEnabled = true;
            resources.ApplyResources(cbObjednatel, "cbObjednatel");
            cbObjednatel.Name = "cbObjednatel";
            // 
            // chBBankSpoj
            // 
            resources.ApplyResources(chBBankSpoj, "chBBankSpoj");
            chBBankSpoj.Name = "chBBankSpoj";
            chBBankSpoj.UseVisualStyleBackColor = true;
            // 
            // ucSdruzeniFakturaceZaloha
            // 
            Controls.Add(aspePanel1);
            Controls.Add(cislo_sestavy);
            Controls.Add(panel1);
            Controls.Add(asPanelVlastnostiTisku);
            Name = "ucSdruzeniFakturaceZaloha";
            resources.ApplyResources(this, "$this");
            Load += new System.EventHandler(ucSdruzeniFakturace_Load);
            asPanelNadpisKRL.ResumeLayout(false);
            asPanelNadpisKRL.PerformLayout();
            asPanel_zhot_zahlavi_fa.ResumeLayout(false);
            asPanel_zhot_zahlavi_fa.PerformLayout();
            asPanelJazyk.ResumeLayout(false);
            asPanelJazyk.PerformLayout();
            asPanelVlastnostiTisku.ResumeLayout(false);
            asPanelVlastnostiTisku.PerformLayout();
            asPanel_zhotovitel_hlav.ResumeLayout(false);
            asPanel_zhotovitel_hlav.PerformLayout();
            panel1.ResumeLayout(false);
            aspePanel2.ResumeLayout(false);
            aspePanel2.PerformLayout();
            aspePanel1.ResumeLayout(false);
            aspePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dtpObdobi).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Unchecking clears and disables chBTiskDanDokladu. The sub-option can only be set while
        /// checkBox_dd is on.
        /// </summary>
        private void checkBox_dd_CheckedChanged(object sender, EventArgs e) {
            if (checkBox_dd.Checked) {
                this.chBTiskDanDokladu.Enabled = true;
            }
            else {
                this.chBTiskDanDokladu.Checked = false;
                this.chBTiskDanDokladu.Enabled = false;
            }
        }

        /// <summary>
        /// Builds a fresh table on each call. Some columns stay DBNull: typ_hlavicky_obj is never
        /// assigned, tisk_objednatele is empty when cbSpravce is off, and nazev is empty while the
        /// classic heading is chosen.
        /// </summary>
        public DataTable DejParametry() {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("datum", typeof(String));
            dt.Columns.Add("stranky", typeof(String));
            dt.Columns.Add("Typ_sestavy", typeof(int));
            dt.Columns.Add("typ_zahlavi_fa", typeof(int));
            dt.Columns.Add("typ_hlavicky", typeof(int));
            dt.Columns.Add("typ_hlavicky_obj", typeof(int));
            dt.Columns.Add("Jazyk", typeof(int));
            dt.Columns.Add("tisk_dd", typeof(bool));
            dt.Columns.Add("tisk_VS", typeof(bool));
            dt.Columns.Add("nazev", typeof(string));
            dt.Columns.Add("volba_nazev", typeof(bool));
            dt.Columns.Add("tisk_spravce", typeof(bool));
            dt.Columns.Add("tisk_objednatele", typeof(bool));
            dt.Columns.Add("tisk_DDMistoCF", typeof(bool));
            dt.Columns.Add("investor", typeof(int));
            dt.Columns.Add("mesic", typeof(int));
            dt.Columns.Add("rok", typeof(int));
            dt.Columns.Add("typ_Sdruzeni", typeof(int));
            dt.Columns.Add("sdruzeni", typeof(bool));
            dt.Columns.Add("kod_fa_Sdruzeni", typeof(int));
            dt.Columns.Add("spolecnost", typeof(bool));
            dt.Columns.Add("spolecnost_nazev", typeof(string));
            dt.Columns.Add("dlouhy_nazev", typeof(bool));
            dt.Columns.Add("TiskVsechClenu", typeof(bool));
            dt.Columns.Add("BankovniSpojeni", typeof(bool));


            /*Přímo plněné tabulky*/

            DataRow dr = dt.NewRow();
            dr["spolecnost"] = rbSpolecnost.Checked;
            dr["TiskVsechClenu"] = chBTiskVsechClenu.Checked;
            dr["BankovniSpojeni"] = chBBankSpoj.Checked;
            dr["spolecnost_nazev"] = tbVolitelnaSpol.Text;
            dr["dlouhy_nazev"] = tbDlohyNazev.Checked;
            dr["sdruzeni"] = sdruzeni;
            dr["typ_Sdruzeni"] = typSdruzeni;
            // Only month and year are taken, so any day or time in the picker is ignored.
            dr["mesic"] = Convert.ToDateTime(dtpObdobi.Value).Month;
            dr["rok"] = Convert.ToDateTime(dtpObdobi.Value).Year;
            // This lowercase name resolves to the kod_fa_Sdruzeni column because DataRow name
            // lookup ignores case when there is no exact match.
            dr["kod_fa_sdruzeni"] = kod_fa_Sdruzeni;
            /*tisk údajů*/
            if (checkBox_datum.Checked) {
                dr["datum"] = "true";
            }
            else {
                dr["datum"] = "false";
            }
            if (checkBox_stranky.Checked) {
                dr["stranky"] = "true";
            }
            else {
                dr["stranky"] = "false";
            }
            dr["tisk_spravce"] = cbSpravce.Checked;
            if (cbSpravce.Checked)
                dr["tisk_objednatele"] = (chbObjednatele.Enabled && chbObjednatele.Checked);
            // Both header groups use the same encoding: netisknout gives 0, z_utvaru gives 1, and
            // ze_stavby gives 2. If no button in a group is checked, the value stays 0.
            int typ_zahlavi = 0;
            if (rb_zahlavi_netisknout.Checked) {
                typ_zahlavi = 0;
            }
            else if (rb_zahlavi_z_utvaru.Checked) {
                typ_zahlavi = 1;
            }
            else if (rb_zahlavi_ze_stavby.Checked) {
                typ_zahlavi = 2;
            }
            /* Ulozeni Ucastnika do parametru*/
            if (cbObjednatel.SelectedIndex >= 0)
                dr["investor"] = dsInv.Tables[0].Rows[cbObjednatel.SelectedIndex]["kod"];
            else
                dr["investor"] = -1;
            dr["typ_zahlavi_fa"] = typ_zahlavi;
            // hlavicka
            int typ_hlavicky = 0;
            if (rb_zhotovitel_netisknout_h.Checked) {
                typ_hlavicky = 0;
            }
            else if (rb_zhotovitel_z_utvaru_h.Checked) {
                typ_hlavicky = 1;
            }
            else if (rb_zhotovitel_ze_stavby_h.Checked) {
                typ_hlavicky = 2;
            }
            dr["typ_hlavicky"] = typ_hlavicky;
            // A21 gives 0 and B21 gives 1. If neither is checked, Jazyk stays DBNull.
            if (rb_jazyk_A21.Checked) {
                dr["Jazyk"] = 0;
            }
            else if (rb_jazyk_B21.Checked) {
                dr["Jazyk"] = 1;
            }
            /*tisk_dd*/
            dr["tisk_dd"] = checkBox_dd.Checked && !chBTiskDanDokladu.Checked;
            dr["tisk_DDMistoCF"] = checkBox_dd.Checked && chBTiskDanDokladu.Checked;
            /*tisk_vs*/
            dr["tisk_VS"] = checkBox_VS.Checked;
            /*nazev*/
            if (rbKlasNapis.Checked) {
                dr["volba_nazev"] = false;
            }
            else {
                dr["volba_nazev"] = true;
                dr["nazev"] = this.textBox1.Text;
            }
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// With a positive invoice code the customer panel is hidden, so no selection is needed.
        /// Otherwise an empty customer table leaves SelectedIndex at -1 and printing is refused.
        /// </summary>
        public bool PovolTisk() {
            if (kod_fa_Sdruzeni > 0) return true;
            if (cbObjednatel.SelectedIndex < 0) return false;
            return true;
        }

        private void checkBox_datum_CheckedChanged(object sender, EventArgs e) {
        }

        private void groupBox1_Enter(object sender, EventArgs e) {
        }

        /// <summary>
        /// Brings the enabled state of the customer-print option in line with cbSpravce once the
        /// control loads. cbSpravce_CheckedChanged keeps it in line after that.
        /// </summary>
        private void ucSdruzeniFakturace_Load(object sender, EventArgs e) {
            chbObjednatele.Enabled = cbSpravce.Checked;            
        }
        /// <summary>
        /// Returns a key in the same form as those passed to StringResource.GetString, not resolved
        /// message text.
        /// </summary>
        public string TextChyby {
            get { return "strNejsouParametry"; }
        }

        /// <summary>
        /// When A21 becomes checked, sets the heading from strZalFA2 if typSestavy is 2 and from
        /// strZalFA otherwise.
        /// </summary>
        private void rb_jazyk_A_CheckedChanged(object sender, EventArgs e) {
            if (rb_jazyk_A21.Checked) {
                rbKlasNapis.Text = StringResource.GetString(typSestavy == 2 ? "strZalFA2" : "strZalFA");
            }
        }

        /// <summary>
        /// When B21 becomes checked, picks the heading from the strENCZZalFA family in the same
        /// way.
        /// </summary>
        private void rb_jazyk_B_CheckedChanged(object sender, EventArgs e) {
            if (rb_jazyk_B21.Checked) {
                rbKlasNapis.Text = StringResource.GetString(typSestavy == 2 ? "strENCZZalFA2" : "strENCZZalFA");
            }
        }

        private void rb_jazyk_C_CheckedChanged(object sender, EventArgs e) {
            if (rb_jazyk_B21.Checked) {
                rbKlasNapis.Text = StringResource.GetString("strCZENZalFA");
            }
        }

        /// <summary>
        /// Fills the red label at the top of the control. Type 2 gets one value and every other
        /// type gets the other.
        /// </summary>
        private void NastavCisloSestavy(int typ_sestavy) {
            if (typ_sestavy == 2) {
                cislo_sestavy.Text = "7.9.2";
            }
            else {
                cislo_sestavy.Text = "7.9.3";
            }
        }

        /// <summary>
        /// Enables or disables chbObjednatele without clearing its tick. DejParametry's Enabled
        /// check keeps a disabled tick out of the output.
        /// </summary>
        private void cbSpravce_CheckedChanged(object sender, EventArgs e) {
            chbObjednatele.Enabled = cbSpravce.Checked;
        }
    }
}
