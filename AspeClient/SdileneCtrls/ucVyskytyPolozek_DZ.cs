/*
 * Collects the parameters for an item-occurrence report and returns them to the host as a one-row
 * DataTable. The constructor decides whether a comparison database can be chosen, fills the
 * database list and then runs MyInit, which sets the numeric limits, places the node tree and
 * reads the variant's aggregation flag. The host must call PovolTisk before DejParametry, because
 * PovolTisk stores the tree's selection in parametryTab and DejParametry reads its first row.
 * DejParametry turns the item range boxes into a SQL condition through a chain of string helpers
 * that share the odDo field.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Prehled kde se uvedena položka vyskytuje
    /// </summary>
    public class ucVyskytyPolozek_DZ : UserControl, IParametrySestavy
    {
        /// <summary>
        /// Created in MyInit and docked into panel1; PovolTisk asks it for the selected node codes.
        /// </summary>
        private ucObecnyStromROZ strom;
        /// <summary>
        /// Set by RozdelitNaDve at the first '|' it meets; VytvorSQLprikaz resets it and then uses
        /// it to choose how the condition is built.
        /// </summary>
        private bool odDo;

        /// <summary>
        /// Stays null until PovolTisk runs; DejParametry takes the "Zvoleno" array from its first
        /// row.
        /// </summary>
        private DataTable parametryTab;
        /// <summary>
        /// Table 0 supplies the list texts from "znacka" and the codes from "kod"; the list
        /// position and the row position must match.
        /// </summary>
        private DataSet DS_dat_zakladna;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private AspePanel asPanelSetriditPodle;
        private AspeRadioButton rb_tridit_dle_stavba;
        private AspeRadioButton rb_tridit_dle_ceny;
        private AspePanel asPanel_ceny_v_intervalech;
        private AspeRadioButton rb_interval_jednot_cena;
        private AspeRadioButton rb_celk_cena_za_vyskyt;
        private AspeRadioButton rb_celk_cena_za_celk_vyskyt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private AspeTextBox tbx_polozky_OD_nazev;
        private AspeTextBox tbx_polozky_OD_znacka;
        private AspeTextBox tbx_polozky_DO_nazev;
        private AspeTextBox tbx_polozky_DO_znacka;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private AspePanel asPanelPolozky;
        private AspeCheckBox chB_tisk_cen_v_intervalu;
        private AspeCheckBox chB_kontrola_var_pol;
        private AspeCheckBox chB_tisk_dopln_popis;
        private AspePanel asPanel_kontrola_DZ;
        private AspeRadioButton rb_kontrola_u_polozek_DZ;
        private AspeRadioButton rb_kontrola_podle_DZ;
        private System.Windows.Forms.ComboBox cBox_seznam_DZ;
        private AspeCheckBox chB_kontrola_Popisu;
        private AspeCheckBox chB_kontrola_MJ;
        private AspeCheckBox chB_kontrola_chybejicich_polozek;
        private AspeCheckBox chB_tisk_cenu_z_DZ;
        private System.Windows.Forms.Label cislo_sestavy;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The node the control was opened for; it builds the tree, and MyInit walks up from it to
        /// the variant.
        /// </summary>
        private IPrvek prvek;
        /// <summary>
        /// True only when the variant's "vyssi_agregace" property is a bool set to true; it picks
        /// the label of the sort-by-structure button.
        /// </summary>
        private bool VyssiAgregace;

        /// <summary>
        /// Konstruktor pro uživ. ovladac "Vyskyt polozky"
        /// </summary>
        /// <param name="prvek"></param>
        /// <param name="x_DS_dat_zakladna">Dataset z Dat. zakladny</param>
        public ucVyskytyPolozek_DZ(IPrvek prvek, DataSet x_DS_dat_zakladna)
        {
            DS_dat_zakladna = x_DS_dat_zakladna;
            InitializeComponent();
            this.prvek = prvek;

            // The comparison against a reference database is offered only when the dataset has at
            // least one row; otherwise the panel falls back to checking the items' own database.
            if ((DS_dat_zakladna != null) && (DS_dat_zakladna.Tables.Count > 0) && (DS_dat_zakladna.Tables[0].Rows.Count > 0))
            {
                rb_kontrola_podle_DZ.Enabled = true;
                cBox_seznam_DZ.Visible = true;
            }
            else
            {
                // Clearing this button fires rb_kontrola_podle_DZ_CheckedChanged, so cBOX_DZ hides
                // the list; checking the other button then fires its own handler.
                rb_kontrola_podle_DZ.Checked = false;
                rb_kontrola_podle_DZ.Enabled = false;
                cBox_seznam_DZ.Visible = false;
                rb_kontrola_u_polozek_DZ.Checked = true;
            }

            // Fills the list after the radio states above are set, since cBOX_DZ reads
            // rb_kontrola_podle_DZ.Checked.
            cBOX_DZ();
            MyInit(prvek);
        }

      

        /// <summary>
        /// Vraci ovladaci prvek pro Dolni oddil
        /// </summary>
        /// <returns></returns>
        public Control GetOptionalTab()
        {
            // No control is supplied for the lower section, so null is returned.
            return null;
        }

        /// <summary>
        /// Vraci prvek tohoto ovladace
        /// </summary>
        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }

        /// <summary>
        /// Only the components container is disposed here; child controls in Controls are disposed
        /// by the base UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout, with positions and texts taken from the resources. Defaults set here:
        /// compare against a reference database, sort by structure, price intervals by unit price,
        /// and numericUpDown1 with a maximum of 0, which MyInit widens.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVyskytyPolozek_DZ));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.asPanelPolozky = new AspePanel();
            this.tbx_polozky_OD_nazev = new AspeTextBox();
            this.tbx_polozky_DO_znacka = new AspeTextBox();
            this.tbx_polozky_DO_nazev = new AspeTextBox();
            this.tbx_polozky_OD_znacka = new AspeTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chB_kontrola_Popisu = new AspeCheckBox();
            this.chB_kontrola_MJ = new AspeCheckBox();
            this.chB_tisk_cenu_z_DZ = new AspeCheckBox();
            this.chB_kontrola_chybejicich_polozek = new AspeCheckBox();
            this.asPanel_kontrola_DZ = new AspePanel();
            this.rb_kontrola_u_polozek_DZ = new AspeRadioButton();
            this.rb_kontrola_podle_DZ = new AspeRadioButton();
            this.cBox_seznam_DZ = new System.Windows.Forms.ComboBox();
            this.chB_tisk_cen_v_intervalu = new AspeCheckBox();
            this.chB_kontrola_var_pol = new AspeCheckBox();
            this.chB_tisk_dopln_popis = new AspeCheckBox();
            this.asPanel_ceny_v_intervalech = new AspePanel();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rb_celk_cena_za_vyskyt = new AspeRadioButton();
            this.rb_interval_jednot_cena = new AspeRadioButton();
            this.rb_celk_cena_za_celk_vyskyt = new AspeRadioButton();
            this.asPanelSetriditPodle = new AspePanel();
            this.rb_tridit_dle_ceny = new AspeRadioButton();
            this.rb_tridit_dle_stavba = new AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.asPanelPolozky.SuspendLayout();
            this.asPanel_kontrola_DZ.SuspendLayout();
            this.asPanel_ceny_v_intervalech.SuspendLayout();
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
            this.panel2.Controls.Add(this.asPanelPolozky);
            this.panel2.Controls.Add(this.chB_kontrola_Popisu);
            this.panel2.Controls.Add(this.chB_kontrola_MJ);
            this.panel2.Controls.Add(this.chB_tisk_cenu_z_DZ);
            this.panel2.Controls.Add(this.chB_kontrola_chybejicich_polozek);
            this.panel2.Controls.Add(this.asPanel_kontrola_DZ);
            this.panel2.Controls.Add(this.chB_tisk_cen_v_intervalu);
            this.panel2.Controls.Add(this.chB_kontrola_var_pol);
            this.panel2.Controls.Add(this.chB_tisk_dopln_popis);
            this.panel2.Controls.Add(this.asPanel_ceny_v_intervalech);
            this.panel2.Controls.Add(this.asPanelSetriditPodle);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // asPanelPolozky
            // 
            this.asPanelPolozky.BackColor = System.Drawing.Color.White;
            this.asPanelPolozky.Controls.Add(this.tbx_polozky_OD_nazev);
            this.asPanelPolozky.Controls.Add(this.tbx_polozky_DO_znacka);
            this.asPanelPolozky.Controls.Add(this.tbx_polozky_DO_nazev);
            this.asPanelPolozky.Controls.Add(this.tbx_polozky_OD_znacka);
            this.asPanelPolozky.Controls.Add(this.label4);
            this.asPanelPolozky.Controls.Add(this.label5);
            resources.ApplyResources(this.asPanelPolozky, "asPanelPolozky");
            this.asPanelPolozky.HeaderHeight = 24;
            this.asPanelPolozky.HomeLocation = new System.Drawing.Point(12, 0);
            this.asPanelPolozky.HotTrackStyle = HotTrackStyle.None;
            this.asPanelPolozky.Name = "asPanelPolozky";
            // 
            // tbx_polozky_OD_nazev
            // 
            this.tbx_polozky_OD_nazev.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbx_polozky_OD_nazev.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbx_polozky_OD_nazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbx_polozky_OD_nazev.EmptyORFull = true;
            resources.ApplyResources(this.tbx_polozky_OD_nazev, "tbx_polozky_OD_nazev");
            this.tbx_polozky_OD_nazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbx_polozky_OD_nazev.MaxLength = 32767;
            this.tbx_polozky_OD_nazev.Multiline = false;
            this.tbx_polozky_OD_nazev.Name = "tbx_polozky_OD_nazev";
            this.tbx_polozky_OD_nazev.PasswordChar = '\0';
            this.tbx_polozky_OD_nazev.PovinnePole = false;
            this.tbx_polozky_OD_nazev.ReadOnly = false;
            this.tbx_polozky_OD_nazev.SelectionStart = 0;
            this.tbx_polozky_OD_nazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbx_polozky_OD_nazev.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // tbx_polozky_DO_znacka
            // 
            this.tbx_polozky_DO_znacka.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbx_polozky_DO_znacka.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbx_polozky_DO_znacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbx_polozky_DO_znacka.EmptyORFull = true;
            resources.ApplyResources(this.tbx_polozky_DO_znacka, "tbx_polozky_DO_znacka");
            this.tbx_polozky_DO_znacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbx_polozky_DO_znacka.MaxLength = 32767;
            this.tbx_polozky_DO_znacka.Multiline = false;
            this.tbx_polozky_DO_znacka.Name = "tbx_polozky_DO_znacka";
            this.tbx_polozky_DO_znacka.PasswordChar = '\0';
            this.tbx_polozky_DO_znacka.PovinnePole = false;
            this.tbx_polozky_DO_znacka.ReadOnly = false;
            this.tbx_polozky_DO_znacka.SelectionStart = 0;
            this.tbx_polozky_DO_znacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbx_polozky_DO_znacka.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // tbx_polozky_DO_nazev
            // 
            this.tbx_polozky_DO_nazev.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbx_polozky_DO_nazev.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbx_polozky_DO_nazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbx_polozky_DO_nazev.EmptyORFull = true;
            resources.ApplyResources(this.tbx_polozky_DO_nazev, "tbx_polozky_DO_nazev");
            this.tbx_polozky_DO_nazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbx_polozky_DO_nazev.MaxLength = 32767;
            this.tbx_polozky_DO_nazev.Multiline = false;
            this.tbx_polozky_DO_nazev.Name = "tbx_polozky_DO_nazev";
            this.tbx_polozky_DO_nazev.PasswordChar = '\0';
            this.tbx_polozky_DO_nazev.PovinnePole = false;
            this.tbx_polozky_DO_nazev.ReadOnly = false;
            this.tbx_polozky_DO_nazev.SelectionStart = 0;
            this.tbx_polozky_DO_nazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbx_polozky_DO_nazev.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // tbx_polozky_OD_znacka
            // 
            this.tbx_polozky_OD_znacka.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbx_polozky_OD_znacka.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbx_polozky_OD_znacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbx_polozky_OD_znacka.EmptyORFull = true;
            resources.ApplyResources(this.tbx_polozky_OD_znacka, "tbx_polozky_OD_znacka");
            this.tbx_polozky_OD_znacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbx_polozky_OD_znacka.MaxLength = 32767;
            this.tbx_polozky_OD_znacka.Multiline = false;
            this.tbx_polozky_OD_znacka.Name = "tbx_polozky_OD_znacka";
            this.tbx_polozky_OD_znacka.PasswordChar = '\0';
            this.tbx_polozky_OD_znacka.PovinnePole = false;
            this.tbx_polozky_OD_znacka.ReadOnly = false;
            this.tbx_polozky_OD_znacka.SelectionStart = 0;
            this.tbx_polozky_OD_znacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbx_polozky_OD_znacka.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // chB_kontrola_Popisu
            // 
            resources.ApplyResources(this.chB_kontrola_Popisu, "chB_kontrola_Popisu");
            this.chB_kontrola_Popisu.Name = "chB_kontrola_Popisu";
            this.chB_kontrola_Popisu.UseVisualStyleBackColor = true;
            // 
            // chB_kontrola_MJ
            // 
            resources.ApplyResources(this.chB_kontrola_MJ, "chB_kontrola_MJ");
            this.chB_kontrola_MJ.Name = "chB_kontrola_MJ";
            this.chB_kontrola_MJ.UseVisualStyleBackColor = true;
            // 
            // chB_tisk_cenu_z_DZ
            // 
            resources.ApplyResources(this.chB_tisk_cenu_z_DZ, "chB_tisk_cenu_z_DZ");
            this.chB_tisk_cenu_z_DZ.Name = "chB_tisk_cenu_z_DZ";
            this.chB_tisk_cenu_z_DZ.UseVisualStyleBackColor = true;
            // 
            // chB_kontrola_chybejicich_polozek
            // 
            resources.ApplyResources(this.chB_kontrola_chybejicich_polozek, "chB_kontrola_chybejicich_polozek");
            this.chB_kontrola_chybejicich_polozek.Name = "chB_kontrola_chybejicich_polozek";
            this.chB_kontrola_chybejicich_polozek.UseVisualStyleBackColor = true;
            // 
            // asPanel_kontrola_DZ
            // 
            this.asPanel_kontrola_DZ.BackColor = System.Drawing.Color.White;
            this.asPanel_kontrola_DZ.Controls.Add(this.rb_kontrola_u_polozek_DZ);
            this.asPanel_kontrola_DZ.Controls.Add(this.rb_kontrola_podle_DZ);
            this.asPanel_kontrola_DZ.Controls.Add(this.cBox_seznam_DZ);
            resources.ApplyResources(this.asPanel_kontrola_DZ, "asPanel_kontrola_DZ");
            this.asPanel_kontrola_DZ.HeaderHeight = 24;
            this.asPanel_kontrola_DZ.HomeLocation = new System.Drawing.Point(12, 372);
            this.asPanel_kontrola_DZ.HotTrackStyle = HotTrackStyle.None;
            this.asPanel_kontrola_DZ.Name = "asPanel_kontrola_DZ";
            // 
            // rb_kontrola_u_polozek_DZ
            // 
            resources.ApplyResources(this.rb_kontrola_u_polozek_DZ, "rb_kontrola_u_polozek_DZ");
            this.rb_kontrola_u_polozek_DZ.Name = "rb_kontrola_u_polozek_DZ";
            this.rb_kontrola_u_polozek_DZ.UseVisualStyleBackColor = true;
            this.rb_kontrola_u_polozek_DZ.CheckedChanged += new System.EventHandler(this.rb_kontrola_u_polozek_DZ_CheckedChanged);
            // 
            // rb_kontrola_podle_DZ
            // 
            resources.ApplyResources(this.rb_kontrola_podle_DZ, "rb_kontrola_podle_DZ");
            this.rb_kontrola_podle_DZ.Checked = true;
            this.rb_kontrola_podle_DZ.Name = "rb_kontrola_podle_DZ";
            this.rb_kontrola_podle_DZ.TabStop = true;
            this.rb_kontrola_podle_DZ.UseVisualStyleBackColor = true;
            this.rb_kontrola_podle_DZ.CheckedChanged += new System.EventHandler(this.rb_kontrola_podle_DZ_CheckedChanged);
            // 
            // cBox_seznam_DZ
            // 
            this.cBox_seznam_DZ.FormattingEnabled = true;
            resources.ApplyResources(this.cBox_seznam_DZ, "cBox_seznam_DZ");
            this.cBox_seznam_DZ.Name = "cBox_seznam_DZ";
            // 
            // chB_tisk_cen_v_intervalu
            // 
            resources.ApplyResources(this.chB_tisk_cen_v_intervalu, "chB_tisk_cen_v_intervalu");
            this.chB_tisk_cen_v_intervalu.Name = "chB_tisk_cen_v_intervalu";
            this.chB_tisk_cen_v_intervalu.UseVisualStyleBackColor = true;
            this.chB_tisk_cen_v_intervalu.CheckedChanged += new System.EventHandler(this.chB_tisk_cen_v_intervalu_CheckedChanged);
            // 
            // chB_kontrola_var_pol
            // 
            resources.ApplyResources(this.chB_kontrola_var_pol, "chB_kontrola_var_pol");
            this.chB_kontrola_var_pol.Name = "chB_kontrola_var_pol";
            this.chB_kontrola_var_pol.UseVisualStyleBackColor = true;
            this.chB_kontrola_var_pol.CheckedChanged += new System.EventHandler(this.chB_kontrola_var_pol_CheckedChanged);
            // 
            // chB_tisk_dopln_popis
            // 
            resources.ApplyResources(this.chB_tisk_dopln_popis, "chB_tisk_dopln_popis");
            this.chB_tisk_dopln_popis.Name = "chB_tisk_dopln_popis";
            this.chB_tisk_dopln_popis.UseVisualStyleBackColor = true;
            // 
            // asPanel_ceny_v_intervalech
            // 
            this.asPanel_ceny_v_intervalech.BackColor = System.Drawing.Color.White;
            this.asPanel_ceny_v_intervalech.Controls.Add(this.numericUpDown2);
            this.asPanel_ceny_v_intervalech.Controls.Add(this.numericUpDown1);
            this.asPanel_ceny_v_intervalech.Controls.Add(this.label2);
            this.asPanel_ceny_v_intervalech.Controls.Add(this.label1);
            this.asPanel_ceny_v_intervalech.Controls.Add(this.rb_celk_cena_za_vyskyt);
            this.asPanel_ceny_v_intervalech.Controls.Add(this.rb_interval_jednot_cena);
            this.asPanel_ceny_v_intervalech.Controls.Add(this.rb_celk_cena_za_celk_vyskyt);
            resources.ApplyResources(this.asPanel_ceny_v_intervalech, "asPanel_ceny_v_intervalech");
            this.asPanel_ceny_v_intervalech.HeaderHeight = 24;
            this.asPanel_ceny_v_intervalech.HomeLocation = new System.Drawing.Point(12, 225);
            this.asPanel_ceny_v_intervalech.HotTrackStyle = HotTrackStyle.None;
            this.asPanel_ceny_v_intervalech.Name = "asPanel_ceny_v_intervalech";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
            this.numericUpDown2.Maximum = new decimal(new int[] { -469762049, -590869294, 5421010, 0 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Value = new decimal(new int[] { 1000000, 0, 0, 0 });
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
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
            // rb_celk_cena_za_vyskyt
            // 
            resources.ApplyResources(this.rb_celk_cena_za_vyskyt, "rb_celk_cena_za_vyskyt");
            this.rb_celk_cena_za_vyskyt.Name = "rb_celk_cena_za_vyskyt";
            // 
            // rb_interval_jednot_cena
            // 
            resources.ApplyResources(this.rb_interval_jednot_cena, "rb_interval_jednot_cena");
            this.rb_interval_jednot_cena.Checked = true;
            this.rb_interval_jednot_cena.Name = "rb_interval_jednot_cena";
            this.rb_interval_jednot_cena.TabStop = true;
            // 
            // rb_celk_cena_za_celk_vyskyt
            // 
            resources.ApplyResources(this.rb_celk_cena_za_celk_vyskyt, "rb_celk_cena_za_celk_vyskyt");
            this.rb_celk_cena_za_celk_vyskyt.Name = "rb_celk_cena_za_celk_vyskyt";
            // 
            // asPanelSetriditPodle
            // 
            this.asPanelSetriditPodle.BackColor = System.Drawing.Color.White;
            this.asPanelSetriditPodle.Controls.Add(this.rb_tridit_dle_ceny);
            this.asPanelSetriditPodle.Controls.Add(this.rb_tridit_dle_stavba);
            resources.ApplyResources(this.asPanelSetriditPodle, "asPanelSetriditPodle");
            this.asPanelSetriditPodle.HeaderHeight = 24;
            this.asPanelSetriditPodle.HomeLocation = new System.Drawing.Point(12, 80);
            this.asPanelSetriditPodle.HotTrackStyle = HotTrackStyle.None;
            this.asPanelSetriditPodle.Name = "asPanelSetriditPodle";
            // 
            // rb_tridit_dle_ceny
            // 
            resources.ApplyResources(this.rb_tridit_dle_ceny, "rb_tridit_dle_ceny");
            this.rb_tridit_dle_ceny.Name = "rb_tridit_dle_ceny";
            // 
            // rb_tridit_dle_stavba
            // 
            resources.ApplyResources(this.rb_tridit_dle_stavba, "rb_tridit_dle_stavba");
            this.rb_tridit_dle_stavba.Checked = true;
            this.rb_tridit_dle_stavba.Name = "rb_tridit_dle_stavba";
            this.rb_tridit_dle_stavba.TabStop = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucVyskytyPolozek_DZ
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ucVyskytyPolozek_DZ";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.asPanelPolozky.ResumeLayout(false);
            this.asPanel_kontrola_DZ.ResumeLayout(false);
            this.asPanel_kontrola_DZ.PerformLayout();
            this.asPanel_ceny_v_intervalech.ResumeLayout(false);
            this.asPanel_ceny_v_intervalech.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.asPanelSetriditPodle.ResumeLayout(false);
            this.asPanelSetriditPodle.PerformLayout();
            this.ResumeLayout(false);
        }

        private void MyInit(IPrvek prvek)
        {
            // Sets the limits here before the values, because a NumericUpDown rejects a Value
            // outside Minimum..Maximum, and the designer leaves numericUpDown1 with a maximum of
            // 0.
            this.numericUpDown1.Minimum = 0;
            this.numericUpDown2.Minimum = 0;

            // int.MaxValue converts to the decimal 2147483647, the highest value either box
            // accepts.
            this.numericUpDown1.Maximum = int.MaxValue;
            this.numericUpDown2.Maximum = int.MaxValue;

            this.numericUpDown1.Value = 0;
            this.numericUpDown2.Value = 1000000;

            // The tree fills panel1; PovolTisk later reads the chosen nodes from it.
            strom = new ucObecnyStromROZ(prvek, true);
            // The tree is cast to Control so it can be placed in panel1, filling it from the
            // top-left corner.
            Control c = strom;
            panel1.Controls.Clear();
            if (c != null)
            {
                panel1.Controls.Add(c);
                c.Location = new System.Drawing.Point(0, 0);
                c.Dock = DockStyle.Fill;
            }

            // The label then reads "3.6.13".
            Zobrazeni_cisla_Sestavy(13);

            // Walks up to the variant node to read its "vyssi_agregace" property. This loop
            // assumes a variant node lies above prvek.
            IPrvek p = prvek;
            while (p.TypPrvku != TYP_UZLU.eTU_varianta)
            {
                p = p.Parent;
            }
            // The cast assumes the variant node implements IVarianta.
            object o = ((IVarianta)p).VratVlastnost("vyssi_agregace");
            // Anything that is not a bool, including null, counts as false.
            VyssiAgregace = o is bool ? (bool)o : false;
            if (VyssiAgregace)
            {
                rb_tridit_dle_stavba.Text = AspeClient.StringResource.GetString("strStavObjRoz");
            }
            else
            {
                rb_tridit_dle_stavba.Text = AspeClient.StringResource.GetString("strStavObjRozStavDil");
            }


            // The variant boxes are editable only when the variant check is on; otherwise they are
            // forced to "*" so the filter matches any variant.
            this.tbx_polozky_OD_znacka.Enabled = chB_kontrola_var_pol.Checked;
            this.tbx_polozky_DO_znacka.Enabled = chB_kontrola_var_pol.Checked;

            if (!chB_kontrola_var_pol.Checked)
            {
                tbx_polozky_OD_znacka.Text = "*";
                tbx_polozky_DO_znacka.Text = "*";
            }
        }

        /// <summary>
        /// Vraci tabulku parametru.
        /// </summary>
        /// <returns></returns>
        public DataTable DejParametry()
        {

            // One row with 18 columns; each column name is the key the report reads.
            DataTable dtParametry = new DataTable("Parametry");
            // Holds the array of selected node codes copied from the tree's parameters.
            dtParametry.Columns.Add("Zvoleno_kodRstrom", typeof(int[]));
            dtParametry.Columns.Add("Zvoleno_polozky", typeof(string));
            dtParametry.Columns.Add("Tridit_podle", typeof(int));
            dtParametry.Columns.Add("Tisk_doplnujici_podpis", typeof(bool));
            dtParametry.Columns.Add("Tisk_kontrola_varianty", typeof(bool));
            dtParametry.Columns.Add("Tisk_ceny_v_intervalech", typeof(int));
            dtParametry.Columns.Add("kod_porovnavane_DZ", typeof(int));
            dtParametry.Columns.Add("Ceny_intervalu_OD", typeof(decimal));
            dtParametry.Columns.Add("Ceny_intervalu_DO", typeof(decimal));
            dtParametry.Columns.Add("Polozka_znacka_OD", typeof(string));
            dtParametry.Columns.Add("Polozka_varianta_OD", typeof(string));
            dtParametry.Columns.Add("Polozka_znacka_DO", typeof(string));
            dtParametry.Columns.Add("Polozka_varianta_DO", typeof(string));
            dtParametry.Columns.Add("Kontrola_chybejicich_pol", typeof(bool));
            dtParametry.Columns.Add("Kontrola_MJ", typeof(bool));
            dtParametry.Columns.Add("Kontrola_popisu",typeof(bool));
            dtParametry.Columns.Add("Tisknout_cenu_z_DZ", typeof(bool));
            dtParametry.Columns.Add("Kontrola_podle_DZ", typeof(int));
            DataRow p = dtParametry.NewRow();
            // Sort codes: 1 = by construction structure, 2 = by price, 0 = neither button is
            // checked.
            if (rb_tridit_dle_stavba.Checked)
            {
                p["Tridit_podle"] = 1;
            }
            else if (rb_tridit_dle_ceny.Checked)
            {
                p["Tridit_podle"] = 2;
            }
            else
            {
                p["Tridit_podle"] = 0;
            }

            p["Tisk_doplnujici_podpis"] = this.chB_tisk_dopln_popis.Checked;
            p["Tisk_kontrola_varianty"] = this.chB_kontrola_var_pol.Checked;

            // 0 means no price intervals. Unit price gives 1, total price per occurrence 2 and total
            // price per total occurrence 3.
            p["Tisk_ceny_v_intervalech"] = 0;
            if (this.chB_tisk_cen_v_intervalu.Checked)
            {
                if (rb_interval_jednot_cena.Checked)
                {
                    p["Tisk_ceny_v_intervalech"] = 1;
                }
                else if (rb_celk_cena_za_vyskyt.Checked)
                {
                    p["Tisk_ceny_v_intervalech"] = 2;
                }
                else if (rb_celk_cena_za_celk_vyskyt.Checked)
                {
                    p["Tisk_ceny_v_intervalech"] = 3;
                }
            }

            // Stays 0 when the comparison database is not chosen.
            p["kod_porovnavane_DZ"] = 0;
            if (this.rb_kontrola_podle_DZ.Checked == true)
            {
                // The list index is used as the row index into table 0, which holds because
                // cBOX_DZ adds the rows in table order. SelectedIndex is -1 when nothing is
                // selected.
                p["kod_porovnavane_DZ"] = DS_dat_zakladna.Tables[0].Rows[cBox_seznam_DZ.SelectedIndex]["kod"];
            }

            p["Kontrola_chybejicich_pol"] = this.chB_kontrola_chybejicich_polozek.Checked;
            p["Kontrola_MJ"] = this.chB_kontrola_MJ.Checked;
            p["Kontrola_popisu"] = this.chB_kontrola_Popisu.Checked;

            // Indexes follow VytvorSQLprikaz: [0] the condition, [1] to [4] the start and end code
            // and variant.
            string[] vratka = VytvorSQLprikaz();
            p["Zvoleno_polozky"] = vratka[0];
            p["Polozka_znacka_OD"] = vratka[1];
            p["Polozka_varianta_OD"] = vratka[2];
            p["Polozka_znacka_DO"] = vratka[3];
            p["Polozka_varianta_DO"] = vratka[4];

            // Both values keep the two decimal places set by the designer.
            p["Ceny_intervalu_OD"] = numericUpDown1.Value;
            p["Ceny_intervalu_DO"] = numericUpDown2.Value;

            // This relies on PovolTisk having filled parametryTab.
            p["Zvoleno_kodRstrom"] = parametryTab.Rows[0]["Zvoleno"];

            // 0 = compare against the chosen reference database, 1 = check against the items' own
            // database.
            int KontDZ = 0;
            if (this.rb_kontrola_podle_DZ.Checked == true)
            {
                KontDZ = 0;
            }

            else if (this.rb_kontrola_u_polozek_DZ.Checked == true)
            {
                // If neither button is checked, KontDZ keeps its initial 0.
                KontDZ = 1;
            }
            p["Kontrola_podle_DZ"] = KontDZ;

            p["Tisknout_cenu_z_DZ"] = this.chB_tisk_cenu_z_DZ.Checked;

            // The row is not in the table until this call, so every value is set before it is
            // added.
            dtParametry.Rows.Add(p);

            return dtParametry;
        }

        /// <summary>
        /// Builds the item-code filter from the range text boxes. Returns five strings: [0] a SQL
        /// condition on r_polozky, [1] and [2] the code and variant of the start item, [3] and [4]
        /// those of the end item, with "*" appended where a wildcard was typed. Example: start
        /// "12.A*" and end "15.B" give "r_polozky.znacka between '12' and '15'", "12", "A*", "15",
        /// "B".
        /// </summary>
        private string[] VytvorSQLprikaz()
        {
            // The range is packed as "code.variant|code.variant" and split again below, so a '|'
            // typed in any box shifts the split point.
            string polozka = tbx_polozky_OD_nazev.Text + "." + tbx_polozky_OD_znacka.Text  + "|" + tbx_polozky_DO_nazev.Text + "." + tbx_polozky_DO_znacka.Text;


            // Must be reset before RozdelitNaDve, which sets it when it meets the '|'; the branch
            // choice below depends on it.
            odDo = false;
            // Slot 0 is filled last, after the branch below has built the condition.
            string[] select = new string[5];
            string nalezeno = "";

            string[] pomocneOD = RozdelitNaDve(polozka);                    //rozdeleni na polozku od a do
            string[] polOD = NaZnackuAVariantu(pomocneOD[0]);            // prvni polozka - pol od
            string[] polDO = NaZnackuAVariantu(pomocneOD[1]);           // ,druha polozka - pol do

            // Runs before ZjistiHvezdicku so an empty code or variant becomes "*" and is read as a
            // wildcard, not as an exact match on an empty string.
            polOD = KontrolaNulovosti(polOD);
            polDO = KontrolaNulovosti(polDO);

            // After this the arrays have four slots: [0] code, [1] "true" if the code had a '*',
            // [2] variant, [3] "true" if the variant had a '*'. A slot without a '*' stays null,
            // so only the exact "true" test counts.
            polOD = ZjistiHvezdicku(polOD);
            polDO = ZjistiHvezdicku(polDO);

            // Adding the '*' back keeps the wildcard visible in the returned code and variant
            // after ZjistiHvezdicku removed it; text after the first '*' is lost, so "1*2" comes
            // back as "1*".
            if (polOD[1] == "true") //kontrola hvezdicky
            {
                select[1] = polOD[0] + "*";

            }
            else
            {
                select[1] = polOD[0];
            }
            if (polOD[3] == "true") //kontrola var hvezdicky
            {
                select[2] = polOD[2] + "*";
            }
            else
            {
                select[2] = polOD[2];
            }
            if (polDO[1] == "true") //kontrola hvezdicky
            {
                select[3] = polDO[0] + "*";
            }
            else
            {
                select[3] = polDO[0];
            }
            if (polDO[3] == "true") //kontrola var hvezdicky
            {
                select[4] = polDO[2] + "*";
            }
            else
            {
                select[4] = polDO[2];
            }
            // The packed text always holds the joining '|', so RozdelitNaDve normally leaves odDo
            // true and the later branches decide.
            if (!odDo)
            {
                nalezeno += VratText(polOD);

            }
            else if (polOD[0] == "")
            {

                // Reached when the start code was empty or began with '*', since both become an
                // empty code with the wildcard flag. Only the end item is used: start "" and end
                // "15.B" give "r_polozky.znacka = '15' and r_polozky.varianta = 'B' ".
                nalezeno += VratText(polDO);

            }
            else if (polDO[0] == "")
            {
                // Same case for an empty or wildcard end code; the condition comes from the start
                // item alone.
                nalezeno += VratText(polOD);

            }
            else if ((string.Compare(polOD[0], polDO[0])) < 0)
            {
                // Only the codes take part in the between; variants and wildcards of both ends are
                // left out of this condition.
                nalezeno += "r_polozky.znacka between '" + OsetriApostrofy(polOD[0]) + "' and '" + OsetriApostrofy(polDO[0]) + "'";
            }
            else
            {
                // string.Compare is culture-aware, so the smaller code by that order goes first:
                // start "15" and end "12" give "between '12' and '15'".
                nalezeno += "r_polozky.znacka between '" + OsetriApostrofy(polDO[0]) + "' and '" + OsetriApostrofy(polOD[0]) + "'";

            }

            select[0] = nalezeno;

            return select;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL literal. Null becomes an
        /// empty string.
        /// </summary>
        private static string OsetriApostrofy(string hodnota)
        {
            if (hodnota == null)
            {
                return "";
            }
            // Example: a'b becomes a''b, which SQL reads back as a'b inside quotes.
            return hodnota.Replace("'", "''");
        }

        /// <summary>
        /// Turns one [code, flag, variant, flag] array into a condition: a wildcard gives like
        /// 'prefix%', otherwise an exact '='. An empty variant adds no condition on the variant.
        /// </summary>
        private string VratText(string[] zCeho)
        {
            // Each part ends with a space, so the text can be appended to other condition text
            // without further separators.
            string textW = "";
            if (zCeho[1] == "true")
            {
                textW += "r_polozky.znacka like '" + OsetriApostrofy(zCeho[0]) + "%' ";
            }
            else
            {
                textW += "r_polozky.znacka = '" + OsetriApostrofy(zCeho[0]) + "' ";
            }

            if (zCeho[3] == "true")
            {
                // An empty variant with the wildcard flag comes from an empty or "*" variant box
                // and means any variant, so no clause is added.
                if (zCeho[2] != "")
                {
                    textW += "and r_polozky.varianta like '" + OsetriApostrofy(zCeho[2]) + "%' ";
                }
            }
            else
            {
                if (zCeho[2] != "")
                {
                    textW += "and r_polozky.varianta = '" + OsetriApostrofy(zCeho[2]) + "' ";
                }
            }
            

            return textW;
        }

        /// <summary>
        /// Only slots 0 and 1 are checked, so this expects the two-slot code/variant array from
        /// NaZnackuAVariantu.
        /// </summary>
        private string[] KontrolaNulovosti(string[] coKontrolovat)
        {
            // The array is changed in place and the same reference is returned.
            if (coKontrolovat[0] == "")
            {
                // The "*" turns into an empty value with the wildcard flag once ZjistiHvezdicku
                // removes it.
                coKontrolovat[0] = "*";
            }
            if (coKontrolovat[1] == "")
            {
                coKontrolovat[1] = "*";
            }


            return coKontrolovat;
        }

        /// <summary>
        /// Cuts each string at its first '*' and drops the rest, so "12*34" becomes "12" with the
        /// wildcard flag set. The output is twice the input length because each value gets a flag
        /// slot after it.
        /// </summary>
        private string[] ZjistiHvezdicku(string[] coUpravit)
        {
            // pomocne collects the characters before the first '*'; it is cleared after each
            // string.
            string pomocne = "";
            string[] vratka = new string[coUpravit.Length * 2];
            for (int j = 0; j < coUpravit.Length; j++)
            {
                string radek = coUpravit[j];
                // The strings come from NaZnackuAVariantu, whose slots are never null, so Length
                // is safe to read here.
                for (int i = 0; i < radek.Length; i++)
                {
                    char kontrola = radek[i];
                    if (kontrola == '*')
                    {
                        // The input array is also rewritten, so the caller's array holds the cut
                        // text after the call.
                        coUpravit[j] = pomocne;
                        vratka[(2 * j) + 1] = "true";

                        pomocne = "";
                        break;
                    }
                    else
                    {
                        pomocne += kontrola;
                    }

                }
                // Without a '*', the whole string is kept and its flag slot stays null.
                vratka[2 * j] = coUpravit[j];
                pomocne = "";

            }
            return vratka;
        }

        /// <summary>
        /// Splits at the first '|'. A second '|' replaces both halves with "*", so the whole range
        /// becomes a wildcard.
        /// </summary>
        private string[] RozdelitNaDve(string coDelit)
        {
            string[] SubList = new string[2];
            SubList[0] = "";
            SubList[1] = "";
            string rozdil = coDelit;
            for (int i = 0; i < rozdil.Length; i++)
            {
                char pismeno = rozdil[i];

                // Example: "12.A|15.B" gives "12.A" and "15.B".
                if (pismeno == '|')
                {
                    if (odDo)
                    {
                        SubList[0] = "*";
                        SubList[1] = "*";
                        break;
                    }
                    else
                    {
                        // odDo is the class field, so this state reaches VytvorSQLprikaz after the
                        // method returns.
                        odDo = true;
                    }
                }
                else
                {
                    if (!odDo)
                    {
                        SubList[0] += pismeno;
                    }
                    else
                    {
                        SubList[1] += pismeno;
                    }
                }
            }
            return SubList;
        }

        /// <summary>
        /// Only the last '.' separates the variant; earlier dots stay in the code. Example: "1.2.3"
        /// gives code "1.2" and variant "3". A text with no dot is taken as the variant with an
        /// empty code.
        /// </summary>
        private string[] NaZnackuAVariantu(string coDelit)
        {
            string[] vratka = new string[2];
            vratka[0] = "";
            vratka[1] = "";
            string pomocne = "";
            string rozdil = coDelit;
            for (int i = 0; i < rozdil.Length; i++)
            {
                char pismeno = rozdil[i];

                if (pismeno == '.')
                {
                    // An empty segment before the first dot leaves the code empty, so the next dot
                    // adds no leading '.': ".1.A" gives code "1" and variant "A".
                    if (vratka[0] == "")
                    {
                        vratka[0] += pomocne;
                    }
                    else
                    {
                        vratka[0] += '.' + pomocne;
                    }
                    pomocne = "";
                }
                else
                {
                    pomocne += pismeno;
                }
            }
            // Whatever follows the last dot, or the whole text when there is none, becomes the
            // variant.
            vratka[1] += pomocne;
            return vratka;
        }

        /// <summary>
        /// Metoda v pripade, ze je povoleno tisknout sestavu vraci true, jinak false.
        /// </summary>
        /// <returns>true nebo false</returns>
        public bool PovolTisk()
        {
            // Stores the tree's parameters for DejParametry; the report is allowed only when at
            // least one node is selected.
            parametryTab = strom.DejParametry();
            if (((int[])parametryTab.Rows[0]["Zvoleno"]).Length == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Metoda vraci text, ktery je zobrazen, kdyz je hlaska neplatnych parametru volána.
        /// </summary>
        public string TextChyby
        {
            // This is a resource key, not the message text itself.
            get { return "strNejsouParametry"; }
        }

        private void Zobrazeni_cisla_Sestavy(int cislo)
        {
            // Example: 13 gives "3.6.13".
            cislo_sestavy.Text = "3.6." + cislo.ToString();
        }

        /// <summary>
        /// Rebuilds the list from table 0 and selects the first entry, so a code is chosen whenever
        /// the list has items.
        /// </summary>
        private void cBOX_DZ()
        {
            // Cleared first so repeated calls from the radio handler do not add entries twice.
            cBox_seznam_DZ.Items.Clear();
            if (rb_kontrola_podle_DZ.Checked == true)
            {
                cBox_seznam_DZ.Visible = true;
                if ((DS_dat_zakladna != null) && (DS_dat_zakladna.Tables.Count > 0) && (DS_dat_zakladna.Tables[0].Rows.Count > 0))
                {
                    foreach (DataRow row in DS_dat_zakladna.Tables[0].Rows)
                    {
                        // Entries are added in row order, which DejParametry relies on when it
                        // maps SelectedIndex back to a row of table 0.
                        cBox_seznam_DZ.Items.Add(row["znacka"].ToString().Trim());
                    }
                }
                if (cBox_seznam_DZ.Items.Count > 0)
                {
                    // The first entry is selected so DejParametry has a row index whenever the
                    // list has items.
                    cBox_seznam_DZ.SelectedIndex = 0;
                }
            }
            else
            {
                cBox_seznam_DZ.Visible = false;
            }

        }

        /// <summary>
        /// The interval panel with its bounds and price mode can be used only while its checkbox is
        /// checked.
        /// </summary>
        private void chB_tisk_cen_v_intervalu_CheckedChanged(object sender, EventArgs e)
        {
            this.asPanel_ceny_v_intervalech.Enabled = this.chB_tisk_cen_v_intervalu.Checked;
        }

        /// <summary>
        /// Repeats the setup from MyInit each time the checkbox changes.
        /// </summary>
        private void chB_kontrola_var_pol_CheckedChanged(object sender, EventArgs e)
        {
            this.tbx_polozky_OD_znacka.Enabled = chB_kontrola_var_pol.Checked;
            this.tbx_polozky_DO_znacka.Enabled = chB_kontrola_var_pol.Checked;

            if (!chB_kontrola_var_pol.Checked)
            {
                // When the check is turned on again, the "*" stays in the boxes until the user
                // edits them.
                tbx_polozky_OD_znacka.Text = "*";
                tbx_polozky_DO_znacka.Text = "*";
            }
        }

        /// <summary>
        /// Fires on both check and uncheck; cBOX_DZ reads Checked to decide whether to fill or hide
        /// the list.
        /// </summary>
        private void rb_kontrola_podle_DZ_CheckedChanged(object sender, EventArgs e)
        {
            cBOX_DZ();
        }

        /// <summary>
        /// Hiding is enough here; rb_kontrola_podle_DZ_CheckedChanged also fires when the other
        /// button is cleared and rebuilds the list.
        /// </summary>
        private void rb_kontrola_u_polozek_DZ_CheckedChanged(object sender, EventArgs e)
        {
            cBox_seznam_DZ.Visible = false;
        }      

    }
}
