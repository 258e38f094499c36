/*
 * A report-parameter panel for printing an addendum (or, under TORLADOR, a change) of a budget.
 * NaplnDodatky fills the budget combo from ds.Tables[0] of the element's data. Picking a budget
 * sets kod_rozpoctu and lists that budget's rows from ds.Tables[1] in the addendum combo. Picking
 * an addendum stores its code, type and dates. DejParametry then packs every option into a one-row
 * Parametry table, with PovolTisk gating printing on kod_dodatku. ds, kod_rozpoctu and kod_dodatku
 * are shared by these handlers, so a budget must be chosen before an addendum, and both before
 * DejParametry reads ds.Tables[1] and the addendum combo index.
 */
using System;
using System.Text;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using AspeServer;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.SdileneCtrls
{
    [Modify("AB", "3.11.2004", TypUpravy.DOPLNENI, Popis = "naplneni comboboxu dodatky a rozpocty")]
    public class ucDodatek : System.Windows.Forms.UserControl, IParametrySestavy
    {
        /// <summary>
        /// Addendum combo. Its items are only the ds.Tables[1] rows of the chosen budget, in table
        /// order.
        /// </summary>
        System.Windows.Forms.ComboBox comboBox1;
        System.Windows.Forms.Label label1;
        AspeCheckBox cbSVykazem;
        AspeCheckBox cbVMene;
        AspePanel asPanelTisknout;
        AspeCheckBox cbNakladova;
        AspeRadioButton radioButton1;
        AspeRadioButton radioButton2;
        AspeCheckBox cbCislaPartneru;
        System.ComponentModel.Container components;
        System.Windows.Forms.Label label2;
        /// <summary>
        /// Budget combo. Item i corresponds to row i of ds.Tables[0].
        /// </summary>
        System.Windows.Forms.ComboBox comboBox2;
        /// <summary>
        /// Tables[0] holds budgets (kod, znacka, nazev). Tables[1] holds addenda with kod,
        /// k_objektu, znacka, nazev, typ_dodatku, dat_vyprac and schvaleno. It is set only for an
        /// ETAPA element.
        /// </summary>
        System.Data.DataSet ds;
        AspeCheckBox cbAtribut;
        AspeCheckBox checkBoxPKV;
        AspeCheckBox chB4mista;
        AspePanel asPanelCenaCelkem;
        AspeCheckBox cbDleChvaleni;
        AspeCheckBox cbPosloupnost;
        private AspePanel asPanel_Zhotovitel_v_zahlavi;
        private AspeRadioButton rBZeStavbyZ;
        private AspeRadioButton rBZKoreneZ;
        private AspeRadioButton rbNetiknoutZ;
        private AspePanel asPanelZhotVHl;
        private AspeRadioButton rbNetiknoutH;
        private AspeRadioButton rBZeStavbyH;
        private AspeRadioButton rBZKoreneH;
        private Label cislo_sestavy;
        private AspeCheckBox chbCenSoustava;

        /// <summary>
        /// Stays -1 until a budget is picked. It is passed as kodRozpoctu and used to filter
        /// Tables[1] by k_objektu.
        /// </summary>
        private int kod_rozpoctu = -1;
        private byte typ_dodatku;
        /// <summary>
        /// -1 means no addendum chosen. It is reset on every budget change and tested by PovolTisk.
        /// </summary>
        private int kod_dodatku = -1;
        private IPrvek prvek;
        /// <summary>
        /// Both dates start at construction time and are overwritten only when an addendum row's
        /// date converts. On a failed conversion the earlier value stays, and vratDodatky compares
        /// against it.
        /// </summary>
        System.DateTime datum_vyst_dod = System.DateTime.Now;
        System.DateTime datum_schval_dod = System.DateTime.Now;

        /// <summary>
        /// The element decides which addenda can be listed and is returned unchanged by VratPrvek.
        /// </summary>
        public ucDodatek(IPrvek prvek)
        {
            InitializeComponent();
            this.prvek = prvek;
            //Pokud je instance vytvorena pro navrhare, parametry se nenastavuji
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // Fills the budget combo before the remaining setup.
                NaplnDodatky(prvek);

                //Pokud bude cislo v korunach
                if (this.cbNakladova.Checked == true)
                {
                    // Applies at start the same rule as cbNakladova_CheckedChanged, because that
                    // handler runs only when the box changes.
                    this.cbVMene.Checked = false;
                    this.cbVMene.Enabled = false;
                }
                else
                {
                    this.cbVMene.Enabled = true;
                }
                // TORLADOR swaps the wording from addenda to changes. Only the text differs, not
                // the behaviour.
                if (ModulASPESpravce.TORLADOR)
                {
                    this.label2.Text = StringResource.LoadString("ReportyStrings", "strZmenyZaRosp");
                    this.label1.Text = StringResource.LoadString("ReportyStrings", "strZobrazitZmenu");
                    this.cbPosloupnost.Text = StringResource.LoadString("ReportyStrings", "strZobrazitPosloupnost");
                }
                else
                {
                    this.label2.Text = StringResource.LoadString("ReportyStrings", "strDodatkyRozp");
                    this.label1.Text = StringResource.LoadString("ReportyStrings", "strZobrazitDod");
                    this.cbPosloupnost.Text = StringResource.LoadString("ReportyStrings", "strZobrazitPosloupnostDod");
                }

                // The checkbox is shown only under GARROLIX, matching DejParametry, which ignores
                // it otherwise.
                if (ModulASPESpravce.GARROLIX)
                    this.chB4mista.Visible = true;
                else
                    this.chB4mista.Visible = false;

                // The header panel's caption depends on whether the firm is an investor.
                if (AspeClient.Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.INVESTOR)
                    this.asPanel_Zhotovitel_v_zahlavi.Text = AspeClient.StringResource.GetString("strZahlaviInv");
                else
                    this.asPanel_Zhotovitel_v_zahlavi.Text = AspeClient.StringResource.GetString("strZahlaviDod");
            }
            // Called outside the designer check so the report number label is right even in the
            // designer.
            NastavCisloSestavy();
        }

        /// <summary>
        /// Moves the header panels and the currency checkbox onto the shared optional tab at fixed
        /// positions. From then on they are children of that tab, not of this control.
        /// </summary>
        public System.Windows.Forms.Control GetOptionalTab()
        {
            AspeClient.ZalozkaVolitelne.Volitelne d = new AspeClient.ZalozkaVolitelne.Volitelne();
            d.pridejControl(this.asPanel_Zhotovitel_v_zahlavi, new Point(16, 16));
            d.pridejControl(this.asPanelZhotVHl, new Point(182, 16));
            // label1 and comboBox1 here belong to the tab itself and are only repositioned beside
            // the moved panels.
            d.label1.Location = new Point(385, 16);
            d.comboBox1.Location = new Point(385, 33);
            d.pridejControl(this.cbVMene, new Point(28, 135));
            return d;
        }

        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return this.prvek; }
        }

        private void NaplnDodatky(IPrvek prvek)
        {
            // Addenda are loaded only for an ETAPA element. For any other element ds stays null
            // and the budget combo remains empty.
            if (prvek.TypPrvku == TYP_UZLU.ETAPA)
            {
                ds = ((IEtapa)prvek).VratDodatky();
            }
            if (ds != null)
            {
                // Items are added in row order with no filtering, which keeps the combo index
                // equal to the Tables[0] row index.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Object concatenation turns a DBNull field into an empty string, so a missing
                    // nazev gives "A1 - ".
                    string castNazvu = (row["znacka"] + " - " + row["nazev"]);
                    comboBox2.Items.Add(castNazvu);
                }
            }
        }

        /// <summary> 
        /// Vycistit vsechny pouzite zdroje.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region IParametrySestavy Members

        /// <summary>
        /// Returns one table with one row. Every column is filled except that the two header
        /// columns stay DBNull when none of their buttons is checked.
        /// </summary>
        public System.Data.DataTable DejParametry()
        {
            DataTable tabulka = new DataTable("Parametry");
            // The column holds a whole int array in a single cell: the chosen addendum alone, or
            // the dated chain from vratDodatky.
            tabulka.Columns.Add("chci_dodatek", typeof(int[]));
            tabulka.Columns.Add("TisknoutCeny", typeof(string));
            tabulka.Columns.Add("TiskMena", typeof(string));
            tabulka.Columns.Add("TiskNaklCena", typeof(string));
            tabulka.Columns.Add("TiskSVykazem", typeof(string));
            tabulka.Columns.Add("TiskCislaPartneru", typeof(string));
            tabulka.Columns.Add("kodRozpoctu", typeof(int));
            tabulka.Columns.Add("typ_dodatku", typeof(byte));
            tabulka.Columns.Add("TiskAtribPol", typeof(string));
            tabulka.Columns.Add("TiskPKV", typeof(bool));
            tabulka.Columns.Add("Tisk4mista", typeof(bool));
            tabulka.Columns.Add("Posloupnost", typeof(bool));
            tabulka.Columns.Add("TORLADOR", typeof(bool));
            tabulka.Columns.Add("Znacka", typeof(string));
            tabulka.Columns.Add("Nazev", typeof(string));
            tabulka.Columns.Add("KodVybrany", typeof(int));
            tabulka.Columns.Add("ZhotovitelVZahlavi", typeof(int));
            tabulka.Columns.Add("zhotovitel_typ", typeof(int));
            //doplnění pro nastavení sloupce na základě zobrazení státní cenové soustavy
            tabulka.Columns.Add("cenova_soustava", typeof(bool));
            DataRow row = tabulka.NewRow();
            row["cenova_soustava"] = chbCenSoustava.Checked;

            // The check below reads the highlighted text, so everything is selected first. An
            // empty combo yields no addenda and leaves chci_dodatek as an empty array.
            comboBox1.SelectAll();
            String comboSelected = comboBox1.SelectedText;
            int[] chci_dodatek = new int[0];
            if (comboSelected != "")
            {
                if (this.cbPosloupnost.Checked)
                    chci_dodatek = vratDodatky();
                else
                {
                    // Without the chain option only the selected addendum's code is sent.
                    chci_dodatek = new int[1];
                    chci_dodatek[0] = this.kod_dodatku;
                }
            }

            // -1 here means no budget was picked.
            row["kodRozpoctu"] = this.kod_rozpoctu;
            row["chci_dodatek"] = chci_dodatek;
            // The Posloupnost, TiskPKV, Tisk4mista, TORLADOR and cenova_soustava columns are bool,
            // while the Tisk* flags are the strings "true"/"false". The string values assigned to
            // bool columns rely on DataTable conversion from text.
            row["Posloupnost"] = this.cbPosloupnost.Checked == true ? "true" : "false";
            row["TisknoutCeny"] = this.radioButton1.Checked == true ? "true" : "false";
            row["TiskMena"] = this.cbVMene.Checked == true ? "true" : "false";
            row["TiskNaklCena"] = this.cbNakladova.Checked == true ? "true" : "false";
            row["TiskSVykazem"] = this.cbSVykazem.Checked == true ? "true" : "false";
            row["TiskCislaPartneru"] = this.cbCislaPartneru.Checked == true ? "true" : "false";
            row["TiskAtribPol"] = this.cbAtribut.Checked == true ? "true" : "false";
            row["TORLADOR"] = ModulASPESpravce.TORLADOR == true ? "true" : "false";
            row["typ_dodatku"] = this.typ_dodatku;
            // TiskPKV is assigned the bool directly, unlike the string-valued flags above.
            row["TiskPKV"] = this.checkBoxPKV.Checked;
            // The four-decimal flag is forced false outside the GARROLIX module, where its checkbox is
            // hidden.
            if (ModulASPESpravce.GARROLIX)
                row["Tisk4mista"] = this.chB4mista.Checked;
            else
                row["Tisk4mista"] = false;
            // Rows[comboBox1.SelectedIndex] is read before the search by kod_dodatku, so an index
            // of -1 or one past the table throws here. The SelectedIndex counts only addenda of
            // the chosen budget, while ds.Tables[1] holds every budget's addenda, so the indexed
            // row is used only when no row's kod equals kod_dodatku.
            DataRow vybranyDodatek = ds.Tables[1].Rows[comboBox1.SelectedIndex];
            foreach (DataRow radek in ds.Tables[1].Rows)
            {
                if ((int)radek["kod"] == kod_dodatku)
                {
                    vybranyDodatek = radek;
                    break;
                }
            }
            // DataTable resolves column names case-insensitively when unique, so "Znacka" reads
            // the lowercase znacka column.
            row["Znacka"] = vybranyDodatek["Znacka"];
            row["Nazev"] = vybranyDodatek["Nazev"];
            // KodVybrany repeats kod_dodatku. It is also -1 when no addendum was picked.
            row["KodVybrany"] = kod_dodatku;
            
            // The header options map to 0 = don't print, 1 = from the root, 2 = from the
            // construction. The same codes are used for zhotovitel_typ below. With no button
            // checked the column stays DBNull.
            if (this.rbNetiknoutZ.Checked)
                row["ZhotovitelVZahlavi"] = 0;
            if (this.rBZKoreneZ.Checked)
                row["ZhotovitelVZahlavi"] = 1;
            if (this.rBZeStavbyZ.Checked)
                row["ZhotovitelVZahlavi"] = 2;

            // These checks run in a different order from the ones above. If more than one button
            // were checked, the last assignment would win.
            if (rBZeStavbyH.Checked)
                row["zhotovitel_typ"] = 2;
            if (rbNetiknoutH.Checked)
                row["zhotovitel_typ"] = 0;
            if (rBZKoreneH.Checked)
                row["zhotovitel_typ"] = 1;

            tabulka.Rows.Add(row);
            return tabulka;
        }

        /// <summary>
        /// Printing is allowed only once an addendum has been picked. Otherwise the caller shows
        /// the TextChyby resource key.
        /// </summary>
        public bool PovolTisk()
        {
            return this.kod_dodatku != -1 ? true : false;
        }

        public string TextChyby
        {
            get
            {
                return "strZadnyDodatek";
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Metoda vyzadovana pro funkci Designeru - neupravujte
        /// obsah teto metody v editoru kodu.
        /// Obsah metody InitializeComponent se pouziva pro intializaci objektu ucDodatek v Designeru. 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDodatek));
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbSVykazem = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbVMene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbNakladova = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTisknout = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cbCislaPartneru = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.cbAtribut = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxPKV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chB4mista = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelCenaCelkem = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.cbDleChvaleni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbPosloupnost = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanel_Zhotovitel_v_zahlavi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBZeStavbyZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknoutZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelZhotVHl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbNetiknoutH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZeStavbyH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.chbCenSoustava = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTisknout.SuspendLayout();
            this.asPanelCenaCelkem.SuspendLayout();
            this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
            this.asPanelZhotVHl.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbSVykazem
            // 
            resources.ApplyResources(this.cbSVykazem, "cbSVykazem");
            this.cbSVykazem.Name = "cbSVykazem";
            this.cbSVykazem.CheckedChanged += new System.EventHandler(this.cbSVykazem_CheckedChanged);
            // 
            // cbVMene
            // 
            resources.ApplyResources(this.cbVMene, "cbVMene");
            this.cbVMene.Name = "cbVMene";
            // 
            // cbNakladova
            // 
            resources.ApplyResources(this.cbNakladova, "cbNakladova");
            this.cbNakladova.Name = "cbNakladova";
            this.cbNakladova.CheckedChanged += new System.EventHandler(this.cbNakladova_CheckedChanged);
            // 
            // asPanelTisknout
            // 
            this.asPanelTisknout.BackColor = System.Drawing.Color.White;
            this.asPanelTisknout.Controls.Add(this.radioButton2);
            this.asPanelTisknout.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.asPanelTisknout, "asPanelTisknout");
            this.asPanelTisknout.HeaderHeight = 24;
            this.asPanelTisknout.HomeLocation = new System.Drawing.Point(150, 74);
            this.asPanelTisknout.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.asPanelTisknout.Name = "asPanelTisknout";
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
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // cbCislaPartneru
            // 
            resources.ApplyResources(this.cbCislaPartneru, "cbCislaPartneru");
            this.cbCislaPartneru.Name = "cbCislaPartneru";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBox2
            // 
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // cbAtribut
            // 
            resources.ApplyResources(this.cbAtribut, "cbAtribut");
            this.cbAtribut.Name = "cbAtribut";
            // 
            // checkBoxPKV
            // 
            resources.ApplyResources(this.checkBoxPKV, "checkBoxPKV");
            this.checkBoxPKV.Name = "checkBoxPKV";
            this.checkBoxPKV.UseVisualStyleBackColor = true;
            // 
            // chB4mista
            // 
            resources.ApplyResources(this.chB4mista, "chB4mista");
            this.chB4mista.Name = "chB4mista";
            this.chB4mista.UseVisualStyleBackColor = true;
            // 
            // asPanelCenaCelkem
            // 
            this.asPanelCenaCelkem.BackColor = System.Drawing.Color.White;
            this.asPanelCenaCelkem.Controls.Add(this.cbDleChvaleni);
            this.asPanelCenaCelkem.Controls.Add(this.cbPosloupnost);
            resources.ApplyResources(this.asPanelCenaCelkem, "asPanelCenaCelkem");
            this.asPanelCenaCelkem.HeaderHeight = 24;
            this.asPanelCenaCelkem.HomeLocation = new System.Drawing.Point(320, 74);
            this.asPanelCenaCelkem.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.asPanelCenaCelkem.Name = "asPanelCenaCelkem";
            // 
            // cbDleChvaleni
            // 
            resources.ApplyResources(this.cbDleChvaleni, "cbDleChvaleni");
            this.cbDleChvaleni.BackColor = System.Drawing.Color.White;
            this.cbDleChvaleni.Name = "cbDleChvaleni";
            this.cbDleChvaleni.UseVisualStyleBackColor = false;
            // 
            // cbPosloupnost
            // 
            resources.ApplyResources(this.cbPosloupnost, "cbPosloupnost");
            this.cbPosloupnost.BackColor = System.Drawing.Color.White;
            this.cbPosloupnost.Name = "cbPosloupnost";
            this.cbPosloupnost.UseVisualStyleBackColor = false;
            this.cbPosloupnost.CheckedChanged += new System.EventHandler(this.cbPosloupnost_CheckedChanged);
            // 
            // asPanel_Zhotovitel_v_zahlavi
            // 
            this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);
            resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
            this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(150, 173);
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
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
            // asPanelZhotVHl
            // 
            this.asPanelZhotVHl.BackColor = System.Drawing.Color.White;
            this.asPanelZhotVHl.Controls.Add(this.rbNetiknoutH);
            this.asPanelZhotVHl.Controls.Add(this.rBZeStavbyH);
            this.asPanelZhotVHl.Controls.Add(this.rBZKoreneH);
            resources.ApplyResources(this.asPanelZhotVHl, "asPanelZhotVHl");
            this.asPanelZhotVHl.HeaderHeight = 24;
            this.asPanelZhotVHl.HomeLocation = new System.Drawing.Point(320, 173);
            this.asPanelZhotVHl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.asPanelZhotVHl.Name = "asPanelZhotVHl";
            // 
            // rbNetiknoutH
            // 
            resources.ApplyResources(this.rbNetiknoutH, "rbNetiknoutH");
            this.rbNetiknoutH.Name = "rbNetiknoutH";
            this.rbNetiknoutH.TabStop = true;
            this.rbNetiknoutH.UseVisualStyleBackColor = true;
            // 
            // rBZeStavbyH
            // 
            resources.ApplyResources(this.rBZeStavbyH, "rBZeStavbyH");
            this.rBZeStavbyH.Name = "rBZeStavbyH";
            // 
            // rBZKoreneH
            // 
            resources.ApplyResources(this.rBZKoreneH, "rBZKoreneH");
            this.rBZKoreneH.Checked = true;
            this.rBZKoreneH.Name = "rBZKoreneH";
            this.rBZKoreneH.TabStop = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // chbCenSoustava
            // 
            resources.ApplyResources(this.chbCenSoustava, "chbCenSoustava");
            this.chbCenSoustava.Name = "chbCenSoustava";
            this.chbCenSoustava.UseVisualStyleBackColor = true;
            // 
            // ucDodatek
            // 
            this.Controls.Add(this.chbCenSoustava);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelZhotVHl);
            this.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
            this.Controls.Add(this.asPanelCenaCelkem);
            this.Controls.Add(this.chB4mista);
            this.Controls.Add(this.checkBoxPKV);
            this.Controls.Add(this.cbAtribut);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbCislaPartneru);
            this.Controls.Add(this.asPanelTisknout);
            this.Controls.Add(this.cbNakladova);
            this.Controls.Add(this.cbVMene);
            this.Controls.Add(this.cbSVykazem);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Name = "ucDodatek";
            resources.ApplyResources(this, "$this");
            this.asPanelTisknout.ResumeLayout(false);
            this.asPanelTisknout.PerformLayout();
            this.asPanelCenaCelkem.ResumeLayout(false);
            this.asPanelCenaCelkem.PerformLayout();
            this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
            this.asPanelZhotVHl.ResumeLayout(false);
            this.asPanelZhotVHl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Picking a budget reloads its addenda and resets kod_dodatku to -1. This keeps printing
        /// blocked until an addendum of the new budget is chosen, and it assumes comboBox2's order
        /// matches ds.Tables[0].
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is used directly as a row number of Tables[0].
            int cisloZnacky = comboBox2.SelectedIndex;
            kod_rozpoctu = (int)ds.Tables[0].Rows[cisloZnacky]["kod"];
            // Old budget's addenda are removed before the filtered list is rebuilt.
            comboBox1.Items.Clear();
            // The previously chosen addendum belonged to the old budget, so it must not survive
            // the switch.
            kod_dodatku = -1;

            // Matching rows are added in table order. comboBox1_SelectedIndexChanged recounts rows
            // in the same order to map an index back to a row.
            foreach (System.Data.DataRow row in ds.Tables[1].Rows)
            {
                if ((int)row["k_objektu"] == kod_rozpoctu)
                {
                    string castNazvu = (row["znacka"] + " - " + row["nazev"]);
                    comboBox1.Items.Add(castNazvu);
                }
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both options are re-enabled first, so a restriction from a previously chosen row
            // does not carry over.
            cbPosloupnost.Enabled = true;
            cbDleChvaleni.Enabled = true;
            // With an index of -1 nothing matches, because cislo starts at 0 and only grows, so
            // the stored addendum stays as it was.
            int comboSelected = this.comboBox1.SelectedIndex;
            int cislo = 0;
            // The combo index counts only rows whose k_objektu matches kod_rozpoctu, so cislo
            // advances only on those rows. Example: rows for budgets 5,7,5 with budget 5 chosen
            // map combo index 1 to the third row.
            foreach (System.Data.DataRow row in ds.Tables[1].Rows)
            {
                if ((int)row["k_objektu"] == this.kod_rozpoctu)
                {
                    if (comboSelected == cislo)
                    {
                        kod_dodatku = (int)row["kod"];
                        // Unboxing requires the typ_dodatku column to hold byte values exactly.
                        typ_dodatku = (byte)row["typ_dodatku"];
                        // A row whose dat_vyprac cannot be converted disables both the chain
                        // option and the by-approval option, because the chain is cut off by that
                        // date.
                        try { datum_vyst_dod = Convert.ToDateTime(row["dat_vyprac"]); }
                        catch (Exception) { this.cbPosloupnost.Enabled = false; this.cbDleChvaleni.Enabled = false; }
                        // Without an approval date only the by-approval option is switched off.
                        // The issue-date chain stays usable.
                        try { datum_schval_dod = Convert.ToDateTime(row["schvaleno"]); }
                        catch (Exception) { this.cbDleChvaleni.Checked = false; this.cbDleChvaleni.Enabled = false; }
                        break;
                    }
                    cislo++;
                }
            }
        }

        /// <summary>
        /// Builds the addendum chain from every row of ds.Tables[1], not only the chosen budget's
        /// rows. It keeps each row whose date, as a calendar day, is on or before the chosen
        /// addendum's date. The issue date is used by default and the approval date when
        /// cbDleChvaleni is checked. Example: chosen on 10.3, rows dated 1.3, 10.3 and 11.3 give
        /// the first two codes, in table order.
        /// </summary>
        private int[] vratDodatky()
        {
            ArrayList PouzitelneDodatky = new ArrayList();

            // A row that fails conversion, such as one with a DBNull date because it was never
            // approved, throws inside the try and is skipped by the empty catch.
            foreach (System.Data.DataRow row in ds.Tables[1].Rows)
                try
                {
                    if (!this.cbDleChvaleni.Checked)
                    {
                        // Comparing the Date parts drops time of day, so two addenda from the same
                        // day both qualify.
                        if (Convert.ToDateTime(row["dat_vyprac"]).Date <= datum_vyst_dod.Date)
                        {
                            PouzitelneDodatky.Add(((int)row["kod"]));
                        }
                    }
                    else
                    {
                        if (Convert.ToDateTime(row["schvaleno"]).Date <= datum_schval_dod.Date)
                        {
                            PouzitelneDodatky.Add(((int)row["kod"]));
                        }

                    }
                }
                catch (Exception) { }
            // The ArrayList is copied into an int array because the chci_dodatek column is typed
            // int[].
            int[] VybranyDodatek = new int[PouzitelneDodatky.Count];
            for (int cislo = 0; cislo < PouzitelneDodatky.Count; cislo++)
                VybranyDodatek[cislo] = (int)PouzitelneDodatky[cislo];
            return VybranyDodatek;
        }

        /// <summary>
        /// Turning the chain on always resets the by-approval option to unchecked before showing
        /// it.
        /// </summary>
        private void cbPosloupnost_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbPosloupnost.Checked)
            {
                this.cbDleChvaleni.Checked = false;
                // When the chain is off the by-approval box is hidden but keeps its checked state.
                // vratDodatky only reads it when the chain is on.
                this.cbDleChvaleni.Visible = true;
            }
            else
                this.cbDleChvaleni.Visible = false;
        }

        /// <summary>
        /// The report number depends on two choices: price printing (radioButton1) and quantities
        /// (cbSVykazem). Exactly one of the four branches matches.
        /// </summary>
        private void NastavCisloSestavy()
        {
            // Example: prices printed and no quantities (radioButton1 on, cbSVykazem off) gives
            // 3.6.2.2.
            if (this.radioButton1.Checked == false && this.cbSVykazem.Checked == false)
                this.cislo_sestavy.Text = "3.6.2.1";
            if (this.radioButton1.Checked == true && this.cbSVykazem.Checked == false)
                this.cislo_sestavy.Text = "3.6.2.2";
            if (this.radioButton1.Checked == false && this.cbSVykazem.Checked == true)
                this.cislo_sestavy.Text = "3.6.2.3";
            if (this.radioButton1.Checked == true && this.cbSVykazem.Checked == true)
                this.cislo_sestavy.Text = "3.6.2.4";
        }

        /// <summary>
        /// Keeps the report number in step with the quantities option.
        /// </summary>
        private void cbSVykazem_CheckedChanged(object sender, EventArgs e)
        {
            NastavCisloSestavy();
        }

        /// <summary>
        /// The event also fires when radioButton1 is unchecked by choosing radioButton2, so both
        /// directions renumber.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            NastavCisloSestavy();
        }

        private void cbNakladova_CheckedChanged(object sender, EventArgs e)
        {
            // Cost-price printing turns off currency printing and locks it. Unchecking only
            // unlocks the box and does not restore its tick.
            if (this.cbNakladova.Checked == true)
            {
                this.cbVMene.Checked = false;
                this.cbVMene.Enabled = false;
            }
            else
                this.cbVMene.Enabled = true;
        }    

    }
}
