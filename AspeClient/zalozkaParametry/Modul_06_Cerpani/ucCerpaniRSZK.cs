/*
 * A WinForms user control collects the parameters for a report: a from and a to period (month and
 * year), an object-composition level, how the contractor appears in the header, whether date and
 * time go in the header, and an export option. The constructor runs the designer setup first. Only
 * when no designer host is present does it fill the month and level lists, default both periods to
 * the current month and year, and pick the header panel caption by company role. DejParametry
 * later reads the controls and packs them into a one-row DataTable. The level combo and the
 * Kod_OBJ_OS list are filled side by side, so a selected index maps to a numeric code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Expander;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry.Modul_06_Cerpani
{
    public class ucCerpaniRSZK : UserControl, SdileneCtrls.IParametrySestavy
    {
        private AspePanel groupObdobiOd;
        private NumericUpDown nudRokOd;
        private Label labelMesicOd;
        private Label labelRokOd;
        private AspePanel groupObdobiDo;
        private NumericUpDown nudRokDo;
        private Label labelMesicDo;
        private Label labelRokDo;
        private AspePanel groupTypSestavy;
        private System.ComponentModel.Container components;
        private SdileneCtrls.TextBoxs.AspeCheckBox cb_DatumCasVZahlavi;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Mesic_Od;
        private System.Windows.Forms.ComboBox Mesic_Do;
        private SdileneCtrls.Expander.AspePanel GB_obj_skladba;
        private System.Windows.Forms.ComboBox CB_OBJ;
        private int typSestavy;
        private SdileneCtrls.Expander.AspePanel gb_Zhotovitel_v_zahlavi;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBExportXLS;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox tBSoupis;
        private System.Windows.Forms.Label cislo_sestavy;
        private IPrvek prvek;

        public Control GetOptionalTab()
        {
            // This control offers no optional tab, so null is returned on every call.
            return null;
        }

        //ArrayList promennych pro kody OBJ_OS
        System.Collections.ArrayList Kod_OBJ_OS = new System.Collections.ArrayList();

        #region konstruktor, metoda Dispose, podpora pro designer, OnPaint

        public ucCerpaniRSZK()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Jinak bude pod designerem generovat chybovou hlasku
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MojeInitialize();
            }

        }

        /// <summary>
        ///  Vrací prvek (hlava/polozka), pro ktere jsou nastavovany parametry temto modulem
        /// </summary>
        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        /// <summary>
        ///  Zde by se melo provest inicializace, ale nesmi do ní zasahovat Designer VS.NETu (tj. je nutno ji provest po InitializeComponent()
        /// </summary>
        private void MojeInitialize()
        {
            NaplnMesice(Mesic_Od);
            NaplnMesice(Mesic_Do);
            Napln_CB_Objektova_Skladba();
            DateTime d = DateTime.Today;
            // Month indexes work because NaplnMesice added twelve names with January first. In
            // March, Month 3 gives index 2. These lines must run after the lists are filled, or
            // the index is out of range.
            Mesic_Od.SelectedIndex = d.Month - 1;
            Mesic_Do.SelectedIndex = d.Month - 1;

            // The designer limits both year fields to 1900–2100. NumericUpDown throws
            // ArgumentOutOfRangeException if today's year falls outside that range.
            nudRokOd.Value = d.Year;
            nudRokDo.Value = d.Year;
            // Investor companies get one header caption; every other company role gets the other.
            if (Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.firmaInvestorska)
            {
                (gb_Zhotovitel_v_zahlavi as AspePanel).Text = StringResource.GetString("strZahlaviInv");
            }
            else
            {
                (gb_Zhotovitel_v_zahlavi as AspePanel).Text = StringResource.GetString("strZahlaviDod");
            }
        }

        /// <summary>
        /// Item order is significant: index i stands for month i+1, and both MojeInitialize and
        /// DejParametry rely on that mapping.
        /// </summary>
        private void NaplnMesice(ComboBox combo)
        {
            combo.Items.Add(StringResource.GetString("strLeden"));
            combo.Items.Add(StringResource.GetString("strUnor"));
            combo.Items.Add(StringResource.GetString("strBrezen"));
            combo.Items.Add(StringResource.GetString("strDuben"));
            combo.Items.Add(StringResource.GetString("strKveten"));
            combo.Items.Add(StringResource.GetString("strCerven"));
            combo.Items.Add(StringResource.GetString("strCervenec"));
            combo.Items.Add(StringResource.GetString("strSrpen"));
            combo.Items.Add(StringResource.GetString("strZari"));
            combo.Items.Add(StringResource.GetString("strRijen"));
            combo.Items.Add(StringResource.GetString("strListopad"));
            combo.Items.Add(StringResource.GetString("strProsinec"));

        }

        /// <summary>
        ///  najde parametry a vrací je v DataTable, původně v DataSetu
        /// </summary>
        public System.Data.DataTable DejParametry()
        {

            // Each call builds a fresh table with one row. Columns that no branch below assigns
            // stay DBNull.
            DataTable t = new DataTable("Parametry");
            t.Columns.Add("Typ_sestavy", typeof(int));
            t.Columns.Add("Datum_Cas_zahlavi", typeof(string));
            t.Columns.Add("Soupis_cislo", typeof(string));
            t.Columns.Add("Obd_do", typeof(string));
            t.Columns.Add("Obd_od", typeof(string));
            t.Columns.Add("ObjektSkladba", typeof(int));
            t.Columns.Add("ZhotovitelVZahlavi", typeof(int));
            t.Columns.Add("DateOd", typeof(DateTime));
            t.Columns.Add("DateDo", typeof(DateTime));

            DataRow r = t.NewRow();
            // Typ_sestavy is set to 1 only when the export radio button is checked; otherwise it
            // is left DBNull.
            if (rBExportXLS.Checked)
                r["Typ_sestavy"] = 1;

            r["Datum_Cas_zahlavi"] = cb_DatumCasVZahlavi.Checked ? "true" : "false";
            // The period is encoded as a yyyyMM string. Year 2024 with Mesic_Do index 2 gives
            // "2024" + "03" = "202403".
            r["Obd_do"] = nudRokDo.Value.ToString().PadLeft(4, '0') + (this.Mesic_Do.SelectedIndex + 1).ToString().ToString().PadLeft(2, '0');
            r["Obd_od"] = nudRokOd.Value.ToString().PadLeft(4, '0') + (this.Mesic_Od.SelectedIndex + 1).ToString().ToString().PadLeft(2, '0');

            // Passing false for useUserOverride makes the separator and the day-month-year order
            // come from the culture's defaults, not from user settings. The two strings below are
            // assembled in that order.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("cs-CZ", false);
            // DateOd is the first day of the from month. Index 2 with year 2024 builds "01",
            // separator, "03", separator, "2024", which parses to 1 March 2024.
            r["DateOd"] = DateTime.Parse("01" + culture.DateTimeFormat.DateSeparator + (this.Mesic_Od.SelectedIndex + 1).ToString().ToString().PadLeft(2, '0') + culture.DateTimeFormat.DateSeparator + nudRokOd.Value.ToString().PadLeft(4, '0'), culture.DateTimeFormat);
            // DateDo is the last day of the to month, found with DaysInMonth. February 2024 yields
            // 29, so the string parses to 29 February 2024, and leap years are handled.
            r["DateDo"] = DateTime.Parse(DateTime.DaysInMonth((int)nudRokDo.Value, (this.Mesic_Do.SelectedIndex + 1)).ToString() + culture.DateTimeFormat.DateSeparator + (this.Mesic_Do.SelectedIndex + 1).ToString().ToString().PadLeft(2, '0') + culture.DateTimeFormat.DateSeparator + nudRokDo.Value.ToString().PadLeft(4, '0'), culture.DateTimeFormat);

            // Napln_CB_Objektova_Skladba adds a code for each combo item at the matching index.
            // Selecting the fourth item (index 3) stores 99, not 4.
            r["ObjektSkladba"] = Kod_OBJ_OS[CB_OBJ.SelectedIndex];

            // The three radio buttons map to 0, 1 and 2. The designer checks rBZKoreneZ initially,
            // so the default value is 1.
            if (rbNetiknoutZ.Checked == true)
            {
                r["ZhotovitelVZahlavi"] = 0;
            }
            if (rBZKoreneZ.Checked == true)
            {
                r["ZhotovitelVZahlavi"] = 1;
            }

            if (rBZeStavbyZ.Checked == true)
            {
                r["ZhotovitelVZahlavi"] = 2;
            }

            t.Rows.Add(r);
            return t;

        }

        #endregion konstruktor

        #region Kód vygenerovaný v Návrháři ovládacích prvků vizuálních komponent

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and is disposed only on an explicit
            // Dispose, not during finalization.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCerpaniRSZK));
            this.groupObdobiOd = new SdileneCtrls.Expander.AspePanel();
            this.nudRokOd = new System.Windows.Forms.NumericUpDown();
            this.Mesic_Od = new System.Windows.Forms.ComboBox();
            this.labelMesicOd = new System.Windows.Forms.Label();
            this.labelRokOd = new System.Windows.Forms.Label();
            this.groupObdobiDo = new SdileneCtrls.Expander.AspePanel();
            this.Mesic_Do = new System.Windows.Forms.ComboBox();
            this.nudRokDo = new System.Windows.Forms.NumericUpDown();
            this.labelMesicDo = new System.Windows.Forms.Label();
            this.labelRokDo = new System.Windows.Forms.Label();
            this.groupTypSestavy = new SdileneCtrls.Expander.AspePanel();
            this.rBExportXLS = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cb_DatumCasVZahlavi = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.GB_obj_skladba = new SdileneCtrls.Expander.AspePanel();
            this.CB_OBJ = new System.Windows.Forms.ComboBox();
            this.gb_Zhotovitel_v_zahlavi = new SdileneCtrls.Expander.AspePanel();
            this.rBZeStavbyZ = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneZ = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknoutZ = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.tBSoupis = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.groupObdobiOd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRokOd)).BeginInit();
            this.groupObdobiDo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRokDo)).BeginInit();
            this.groupTypSestavy.SuspendLayout();
            this.GB_obj_skladba.SuspendLayout();
            this.gb_Zhotovitel_v_zahlavi.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupObdobiOd
            // 
            resources.ApplyResources(this.groupObdobiOd, "groupObdobiOd");
            this.groupObdobiOd.BackColor = System.Drawing.Color.White;
            this.groupObdobiOd.Controls.Add(this.nudRokOd);
            this.groupObdobiOd.Controls.Add(this.Mesic_Od);
            this.groupObdobiOd.Controls.Add(this.labelMesicOd);
            this.groupObdobiOd.Controls.Add(this.labelRokOd);
            this.groupObdobiOd.HeaderHeight = 24;
            this.groupObdobiOd.HomeLocation = new System.Drawing.Point(0, 0);
            this.groupObdobiOd.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupObdobiOd.Name = "groupObdobiOd";
            // 
            // nudRokOd
            // 
            resources.ApplyResources(this.nudRokOd, "nudRokOd");
            this.nudRokOd.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.nudRokOd.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.nudRokOd.Name = "nudRokOd";
            this.nudRokOd.Value = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            // 
            // Mesic_Od
            // 
            resources.ApplyResources(this.Mesic_Od, "Mesic_Od");
            this.Mesic_Od.FormattingEnabled = true;
            this.Mesic_Od.Name = "Mesic_Od";
            // 
            // labelMesicOd
            // 
            resources.ApplyResources(this.labelMesicOd, "labelMesicOd");
            this.labelMesicOd.Name = "labelMesicOd";
            // 
            // labelRokOd
            // 
            resources.ApplyResources(this.labelRokOd, "labelRokOd");
            this.labelRokOd.Name = "labelRokOd";
            // 
            // groupObdobiDo
            // 
            resources.ApplyResources(this.groupObdobiDo, "groupObdobiDo");
            this.groupObdobiDo.BackColor = System.Drawing.Color.White;
            this.groupObdobiDo.Controls.Add(this.Mesic_Do);
            this.groupObdobiDo.Controls.Add(this.nudRokDo);
            this.groupObdobiDo.Controls.Add(this.labelMesicDo);
            this.groupObdobiDo.Controls.Add(this.labelRokDo);
            this.groupObdobiDo.HeaderHeight = 24;
            this.groupObdobiDo.HomeLocation = new System.Drawing.Point(0, 0);
            this.groupObdobiDo.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupObdobiDo.Name = "groupObdobiDo";
            // 
            // Mesic_Do
            // 
            resources.ApplyResources(this.Mesic_Do, "Mesic_Do");
            this.Mesic_Do.FormattingEnabled = true;
            this.Mesic_Do.Name = "Mesic_Do";
            // 
            // nudRokDo
            // 
            resources.ApplyResources(this.nudRokDo, "nudRokDo");
            this.nudRokDo.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.nudRokDo.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.nudRokDo.Name = "nudRokDo";
            this.nudRokDo.Value = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            // 
            // labelMesicDo
            // 
            resources.ApplyResources(this.labelMesicDo, "labelMesicDo");
            this.labelMesicDo.Name = "labelMesicDo";
            // 
            // labelRokDo
            // 
            resources.ApplyResources(this.labelRokDo, "labelRokDo");
            this.labelRokDo.Name = "labelRokDo";
            // 
            // groupTypSestavy
            // 
            resources.ApplyResources(this.groupTypSestavy, "groupTypSestavy");
            this.groupTypSestavy.BackColor = System.Drawing.Color.White;
            this.groupTypSestavy.Controls.Add(this.rBExportXLS);
            this.groupTypSestavy.HeaderHeight = 24;
            this.groupTypSestavy.HomeLocation = new System.Drawing.Point(0, 0);
            this.groupTypSestavy.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupTypSestavy.Name = "groupTypSestavy";
            this.groupTypSestavy.Enter += new System.EventHandler(this.groupTypSestavy_Enter);
            // 
            // rBExportXLS
            // 
            resources.ApplyResources(this.rBExportXLS, "rBExportXLS");
            this.rBExportXLS.Name = "rBExportXLS";
            this.rBExportXLS.TabStop = true;
            this.rBExportXLS.UseVisualStyleBackColor = true;
            // 
            // cb_DatumCasVZahlavi
            // 
            resources.ApplyResources(this.cb_DatumCasVZahlavi, "cb_DatumCasVZahlavi");
            this.cb_DatumCasVZahlavi.Name = "cb_DatumCasVZahlavi";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // GB_obj_skladba
            // 
            resources.ApplyResources(this.GB_obj_skladba, "GB_obj_skladba");
            this.GB_obj_skladba.BackColor = System.Drawing.Color.White;
            this.GB_obj_skladba.Controls.Add(this.CB_OBJ);
            this.GB_obj_skladba.HeaderHeight = 24;
            this.GB_obj_skladba.HomeLocation = new System.Drawing.Point(0, 0);
            this.GB_obj_skladba.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.GB_obj_skladba.Name = "GB_obj_skladba";
            // 
            // CB_OBJ
            // 
            resources.ApplyResources(this.CB_OBJ, "CB_OBJ");
            this.CB_OBJ.FormattingEnabled = true;
            this.CB_OBJ.Name = "CB_OBJ";
            // 
            // gb_Zhotovitel_v_zahlavi
            // 
            resources.ApplyResources(this.gb_Zhotovitel_v_zahlavi, "gb_Zhotovitel_v_zahlavi");
            this.gb_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
            this.gb_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
            this.gb_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
            this.gb_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);
            this.gb_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.gb_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(0, 0);
            this.gb_Zhotovitel_v_zahlavi.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.gb_Zhotovitel_v_zahlavi.Name = "gb_Zhotovitel_v_zahlavi";
            // 
            // rBZeStavbyZ
            // 
            resources.ApplyResources(this.rBZeStavbyZ, "rBZeStavbyZ");
            this.rBZeStavbyZ.Name = "rBZeStavbyZ";
            // 
            // rBZKoreneZ
            // 
            resources.ApplyResources(this.rBZKoreneZ, "rBZKoreneZ");
            this.rBZKoreneZ.Checked = true;
            this.rBZKoreneZ.Name = "rBZKoreneZ";
            this.rBZKoreneZ.TabStop = true;
            // 
            // rbNetiknoutZ
            // 
            resources.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
            this.rbNetiknoutZ.Name = "rbNetiknoutZ";
            // 
            // tBSoupis
            // 
            resources.ApplyResources(this.tBSoupis, "tBSoupis");
            this.tBSoupis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBSoupis.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBSoupis.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBSoupis.EmptyORFull = true;
            this.tBSoupis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBSoupis.MaxLength = 32767;
            this.tBSoupis.Multiline = false;
            this.tBSoupis.Name = "tBSoupis";
            this.tBSoupis.PasswordChar = '\0';
            this.tBSoupis.ReadOnly = false;
            this.tBSoupis.SelectionStart = 0;
            this.tBSoupis.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBSoupis.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucCerpaniRSZK
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.tBSoupis);
            this.Controls.Add(this.gb_Zhotovitel_v_zahlavi);
            this.Controls.Add(this.GB_obj_skladba);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_DatumCasVZahlavi);
            this.Controls.Add(this.groupTypSestavy);
            this.Controls.Add(this.groupObdobiOd);
            this.Controls.Add(this.groupObdobiDo);
            this.Name = "ucCerpaniRSZK";
            this.Load += new System.EventHandler(this.ucRekapitulacePrecerpani_Load);
            this.groupObdobiOd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudRokOd)).EndInit();
            this.groupObdobiDo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudRokDo)).EndInit();
            this.groupTypSestavy.ResumeLayout(false);
            this.GB_obj_skladba.ResumeLayout(false);
            this.gb_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion Kód vygenerovaný v Návrháři ovládacích prvků vizuálních komponent

        #region Non-designer methods, properties and event Handlers

        private void groupTypSestavy_Enter(object sender, EventArgs e)
        {
        }

        private void ucRekapitulacePrecerpani_Load(object sender, System.EventArgs e)
        {
        }
        #endregion

        //#############################################################################################################
        // implementace rozhrani IParametrySestavy
        //#############################################################################################################
        /// <summary>
        /// Vrátí TRUE pokud již může být spuštěn tisk (= pokud jsou vybrány všechny potřebné parametry a formulář tak může být vytisknut)
        /// </summary>
        /// <returns></returns>
        public bool PovolTisk()
        {
            // No validation is done, so printing is always allowed, whatever the controls hold.
            return true;
        }

        public string TextChyby
        {
            get
            {
                // The resource key itself is returned, not the text looked up through
                // StringResource.
                return "strNejsouParametry";
            }
        }

        /// <summary>
        /// Four display names and four codes are added in matching order: the first three levels
        /// get 1–3 and the last level gets 99. Selecting index 0 gives DejParametry a valid index
        /// even if the user never touches the combo.
        /// </summary>
        private void Napln_CB_Objektova_Skladba()
        {
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_TretiUroven"));
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));

            Kod_OBJ_OS.Add(1);
            Kod_OBJ_OS.Add(2);
            Kod_OBJ_OS.Add(3);
            Kod_OBJ_OS.Add(99);

            CB_OBJ.SelectedIndex = 0;
            GB_obj_skladba.Visible = true;
            CB_OBJ.Visible = true;
        }

        private void rbDodZaObd_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
