/*
 * A Windows Forms panel that turns a report's print options into a single parameter row. The
 * constructor moves the given tree node to a STAV or VARIANTA and reads typ_fidic from the
 * VARIANTA above it. MyInit then reads pouzivat_jrbu, builds an ucObecnyGridDodatky2 into panel1,
 * and the caller's DataSet is bound to dataGrid1. The CheckedChanged handlers of the chBcislo
 * boxes and aChBDleSOD switch dependent panels on and off, and GetOptionalTab moves the header
 * panels and the date box onto a separate tab. DejParametry merges control states, the table
 * returned by gridDod and the ticked DataSet rows; PovolTisk asks gridDod only when appendices 8
 * and 9 are not both ticked.
 */
namespace AspeClient.zalozkaParametry.Modul_03_Stavba {
	using dodavatel = AspeSdilene.Enums.Zhotovitel;
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using AspeSdilene.Enums;
    using AspeServer.Interface;
    using AspeClient.SdileneCtrls;
    using static AspeClient.Tools.SdileneObjekty;
    using AspeClient.Tools;

    /// <summary>
    /// The panel collects report options and hands them over as one parameter row from
    /// DejParametry. Print permission is decided by PovolTisk.
    /// </summary>
    public class ucZBV_dle_SGR_18_2018_TORLADOR : System.Windows.Forms.UserControl, IParametrySestavy, IParametrySestavyDod {

        /// <summary>
        /// Created in MyInit and docked into panel1. Its DejParametry table supplies chci_dodatky
        /// and akt_dodatek to DejParametry, and akt_dodatek alone to PovolTisk.
        /// </summary>
        ucObecnyGridDodatky2 gridDod;

        /// <summary>
        /// Read once in the constructor and never changed afterwards. The constructor,
        /// GetOptionalTab, DejParametry and the chBcislo3 to chBcislo6 handlers all branch on
        /// whether it equals 2.
        /// </summary>
        private int typFidic;

        /// <summary>
        /// Stays false unless the VARIANTA's pouzivat_jrbu is a bool. It is passed into the gridDod
        /// constructor and sent as JRBU_Stavba.
        /// </summary>
        private bool PouzivatJRBU;

        /// <summary>
        /// After the constructor this holds the resolved STAV or VARIANTA node, not necessarily the
        /// node passed in, and VratPrvek returns it.
        /// </summary>
        private AspeServer.Interface.IPrvek prvek;
        /// <summary>
        /// Overwritten by every DejParametry call and by PovolTisk when it queries the grid, so it
        /// only holds the most recent table from gridDod.
        /// </summary>
        private System.Data.DataTable dtVraceny;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label cislo_sestavy;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZhotovitelvZahlavi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZhotVHl;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutH;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyH;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneH;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo5;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox3;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_vyjadr_zmen;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox5;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTisknoutNa;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton6;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbJenaktZBV;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_vyj_proc_zmen;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo6;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo7;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo8;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
        /// <summary>
        /// button3 inverts vyber on every row, while button1 sets it on all rows and button2 clears
        /// it on all rows. All three act on the bound table, not on the grid cells.
        /// </summary>
        public System.Windows.Forms.Button button3;
        /// <summary>
        /// Bound to the first table of the caller's DataSet. Ticks made here land in the vyber
        /// column that DejParametry reads.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid dataGrid1;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Button button1;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel2;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbObjednatel;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZhotovitel;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZmena132;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo9;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox aChBDleSOD;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBrazeniZBV;
        /// <summary>
        /// Sent as TiskDatumACas. It starts inside panel1, but MyInit clears panel1 and
        /// GetOptionalTab places the box on the optional tab.
        /// </summary>
        internal AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTiskDatumu;
        private AspeClient.SdileneCtrls.Expander.AspePanel pPoverenaOsoba;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbPoverOsobaVolit;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbPoverOsobaStand;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbxVolitelnaPoverenaOsoba;

        /// <summary>
        /// This empty DataSet is replaced by the caller's in the constructor, so it is never the
        /// one read.
        /// </summary>
        DataSet dsDodatky = new DataSet();


        /// <summary>
        /// The order matters. InitializeComponent creates the controls used below, and the node is
        /// resolved before typFidic is read and before MyInit runs. The grid is bound only after
        /// MyInit has rebuilt panel1.
        /// </summary>
        public ucZBV_dle_SGR_18_2018_TORLADOR(AspeServer.Interface.IPrvek _prvek, DataSet _ds, string cisloSestavy) {
            InitializeComponent();
            prvek = _prvek ;
            // A STAV or VARIANTA element is kept; anything else is replaced by its nearest STAV
            // ancestor. Either way a VARIANTA must exist at or above it, because the next loop
            // climbs to one.
            if (prvek.TypPrvku != TYP_UZLU.STAV && prvek.TypPrvku != TYP_UZLU.VARIANTA) {
                while (prvek.TypPrvku != TYP_UZLU.STAV) {
                    prvek = prvek.Parent;
                }
            }
            // If prvek is already a VARIANTA the loop below does not run. For a node under a STAV
            // under a VARIANTA, the first loop stops at the STAV and this one at the VARIANTA.
            IPrvek s = (prvek);
            while (s.TypPrvku != TYP_UZLU.VARIANTA) {
                s = s.Parent;
            }
            // isnull(...,0) makes a missing value read as 0. Only the value 2 changes behaviour in
            // this control.
            typFidic = Convert.ToInt32(((IVarianta)s).VratVlastnost("isnull(typ_fidic,0)"));
            // For typFidic 2, chBZmena132 is forced off and locked, so Par132 is then always
            // false.
            if (typFidic == 2)
            {
                chBZmena132.Checked = false;
                chBZmena132.Enabled = false;
            }
            else
            {
                // This branch re-enables the box and restores the checked state the designer gives
                // it.
                chBZmena132.Enabled = true;
                chBZmena132.Checked = true;
            }
            // The field, not the constructor parameter, is passed here, so MyInit starts from the
            // resolved STAV or VARIANTA.
            MyInit(prvek);
            // Shows the report number given by the caller in the cislo_sestavy label.
            Zobrazeni_cisla_Sestavy(cisloSestavy);
            // The caller's DataSet is kept by reference, so ticks in the grid and the select
            // buttons change the caller's table directly. Its first table needs vyber and kod
            // columns.
            dsDodatky = _ds;
            // Binding needs at least one table in the DataSet; Tables[0] is the table the select
            // buttons and DejParametry use.
            dataGrid1.DataSource = dsDodatky.Tables[0];

            // Column 0 is the grid's fixed header column.
            this.dataGrid1.Cols[0].Visible = false;


            // Only the selection, mark and path columns stay visible, and vyber alone remains
            // editable. kod is hidden but still read in DejParametry.
            foreach (C1.Win.C1FlexGrid.Column col in this.dataGrid1.Cols) {
                // Names are compared exactly and case-sensitively. A column named differently, for
                // example "Vyber", would be hidden.
                if (col.Name.ToString() == "vyber" || col.Name.ToString() == "znacka" || col.Name.ToString() == "cesta") {
                    if (col.Name.ToString() == "vyber") {
                        col.Caption = "Vybráno";
                        col.Width = 50;
                    }
                    if (col.Name.ToString() == "znacka") {
                        col.Caption = "Značka ZBV";
                        col.AllowEditing = false;
                        col.Width = 120;
                    }
                    if (col.Name.ToString() == "cesta") {
                        col.Caption = "Objekt ZBV";
                        col.AllowEditing = false;
                        col.Width = 160;

                    }

             

                }
                else
                    col.Visible = false;
            }
            // The grid panel and aspePanel2 start disabled; the appendix checkbox handlers enable
            // them.
            this.aspePanel1.Enabled = false;
            // The designer leaves chBcislo9 clear, so chBrazeniZBV also starts disabled. No
            // chBcislo handler has fired yet, because no box has changed state.
            this.aspePanel2.Enabled = false;
            this.chBrazeniZBV.Enabled = chBcislo9.Checked;
            
        }

        


        /// <summary>
        /// Each call builds a fresh Volitelne and places the same control instances on it. Those
        /// controls were already taken off panel1 in MyInit.
        /// </summary>
        public System.Windows.Forms.Control GetOptionalTab() {

            ZalozkaVolitelne.Volitelne vol = new ZalozkaVolitelne.Volitelne();
            // Positions are in pixels on the tab. The zhotovitel-in-header panel sits to the right
            // of the zahlavi panel.
            vol.pridejControl(asPanelZhotovitelvZahlavi, new System.Drawing.Point(16, 16));
            vol.pridejControl(asPanelZhotVHl, new System.Drawing.Point(190, 16));

           
            // The panel is added in both branches; only its visibility depends on typFidic.
            if (typFidic == 2)
            {
                pPoverenaOsoba.Visible = true;
                vol.pridejControl(pPoverenaOsoba, new System.Drawing.Point(16, 125));
            }
            else
            {
                pPoverenaOsoba.Visible = false;
                vol.pridejControl(pPoverenaOsoba, new System.Drawing.Point(16, 125));
            }

            // The tab's own label and combo move to the column right of the two header panels
            // placed at x 16 and 190.
            vol.label1.Location = new System.Drawing.Point(360, 16);
            vol.comboBox1.Location = new System.Drawing.Point(360, 33);

            vol.pridejControl(chBTiskDatumu, new System.Drawing.Point(360, 63));
            return vol;
        }

        /// <summary>
        /// Both boxes always end unchecked, and they are enabled only when Nastav is true.
        /// Unchecking raises their CheckedChanged handlers, which recompute the dependent panels.
        /// </summary>
        public void FeedbackAppendix2(bool Nastav) {
            // Enabling comes first and the final Enabled value is applied only after both boxes
            // are unchecked, so the boxes end disabled when Nastav is false.
            this.chBcislo2.Enabled = true;
            this.chBcislo4.Enabled = true;

            this.chBcislo2.Checked = false;
            this.chBcislo4.Checked = false;

            chBcislo2.Enabled = Nastav;
            chBcislo4.Enabled = Nastav;
        }
        public void ZPetnaVazba(bool Nastav) {

        }
        /// <summary>
        /// Prida komponenty na zaklade prvku ktery je typu stavba.
        /// </summary>
        private void MyInit(AspeServer.Interface.IPrvek prvek) {//Nacteni pokud je prvek stavba
            // The climb to the VARIANTA is repeated here because the constructor's variable s is
            // local to the constructor.
            IPrvek objekt = prvek;
            while ((objekt.TypPrvku != TYP_UZLU.VARIANTA)) {
                objekt = objekt.Parent;
            }
            // A DBNull or non-bool pouzivat_jrbu leaves PouzivatJRBU at false.
            object osobniUzel = objekt.VratVlastnosti(new string[] { "pouzivat_jrbu" }).Tables[0].Rows[0][0];
            if (osobniUzel is bool) {
                this.PouzivatJRBU = (bool)osobniUzel;
            }

            // The header captions depend on the firm role. Lines further down set Text for the
            // same panels from string resources.
            if (RoleFirmy.TypFirmy() == TYP_FIRMY.INVESTOR) {
                this.asPanelZhotVHl.HeaderText = "Objednatel v hlavičce";
                this.asPanelZhotovitelvZahlavi.HeaderText = "Objednatel z záhlaví";
            }
            else {
                this.asPanelZhotVHl.HeaderText = "Zhotovitel v hlavičce";
                this.asPanelZhotovitelvZahlavi.HeaderText = "Zhotovitel v záhlaví";
            }



            // The designer leaves chBcislo2 to chBcislo5 clear, so at construction this always
            // yields false.
            if (chBcislo2.Checked == true || chBcislo3.Checked == true || chBcislo4.Checked == true || chBcislo5.Checked == true)
                asPanelZhotVHl.Enabled = true;
            else
                asPanelZhotVHl.Enabled = false;
            // gridDod must exist before DejParametry or PovolTisk run, since both call it.
            this.gridDod = new ucObecnyGridDodatky2(prvek, true, this.PouzivatJRBU, this);
           this.checkBox4.Text=AspeClient.StringResource.GetString("strJenZmPOl");
            //Prida vytvoreny komponent na panel.
            var c1 = this.gridDod as Control;
            // Clearing panel1 takes the designer-placed date checkbox and both header panels off
            // it without disposing them. They stay in their fields and GetOptionalTab places them
            // again, so panel1 ends up holding only the grid.
            this.panel1.Controls.Clear();
            if (c1 != null) {
                this.panel1.Controls.Add(c1);
                c1.Location = new System.Drawing.Point(0, 0);
                // With Dock set to Fill the grid takes the whole of panel1, so the Location set
                // just before has no visible effect.
                c1.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            gridDod.Podleselect = false;
            // panel2 takes chBcislo5's state only here, and chBcislo5 is clear, so panel2 starts
            // disabled. Afterwards only chBcislo7_CheckedChanged changes panel2.
            this.panel2.Enabled = this.chBcislo5.Checked;
            this.rbJenaktZBV.Text = AspeClient.StringResource.GetString("strAktZBV");
            this.radioButton6.Text = AspeClient.StringResource.GetString("strpredchZBV");
            // && binds tighter than ||. For an investor firm only chBcislo2 enables the header
            // panel; for other firms any of chBcislo2 to chBcislo5 does. This result replaces the
            // one set a few lines above.
            this.asPanelZhotVHl.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked) && RoleFirmy.TypFirmy() != TYP_FIRMY.INVESTOR || this.chBcislo2.Checked;
            if (RoleFirmy.TypFirmy() == TYP_FIRMY.INVESTOR) {
                this.asPanelZhotovitelvZahlavi.Text = AspeClient.StringResource.GetString("strZahlaviInv");
                this.asPanelZhotVHl.Text = AspeClient.StringResource.GetString("strFirmaVHlavicce");
            }
            else {
                this.asPanelZhotovitelvZahlavi.Text = AspeClient.StringResource.GetString("strZahlaviDod");
                this.asPanelZhotVHl.Text = AspeClient.StringResource.GetString("strZhotovitelVHlavicce");

            }

        }

        /// <summary>
        /// Returns the resolved STAV or VARIANTA. A caller that passed a deeper node gets its
        /// ancestor back.
        /// </summary>
        public IPrvek VratPrvek {
            get { return prvek; }
        }

        /// <summary>
        /// Codes 2, 4 and 5 stand for checkBox1, checkBox3 and checkBox4. The list is empty when
        /// none is ticked.
        /// </summary>
        public ArrayList GetCheckedObjects() {
            // Codes are added in the fixed order 2, 4, 5. For example, with only checkBox1 and
            // checkBox4 ticked the list is [2, 5].
            ArrayList ret = new ArrayList();
            if (this.checkBox1.Checked)
                ret.Add(2);
            if (this.checkBox3.Checked)
                ret.Add(4);
            if (this.checkBox4.Checked)
                ret.Add(5);
            return ret;
        }

        /// <summary>
        /// Each call builds a new table and queries gridDod again, so two calls with unchanged
        /// controls still fetch the grid's data twice.
        /// </summary>
        public DataTable DejParametry() {
            // The returned table always holds exactly one row.
            DataTable parametry = new DataTable("Parametry");

            // Columns added without a type are strings. That is why Zmena, Zmena_pr, Por_cislo,
            // Tisk_v_mene, Tisk_ceny and Jen_zmenene receive "true" or "false" text.
            parametry.Columns.Add("Typ_sestavy", typeof(int));
            // This column is typed int[], so the chci_dodatky value copied from gridDod's table
            // has to be an int[] or DBNull for the assignment to succeed.
            parametry.Columns.Add("chci_dodatky", typeof(int[]));
            parametry.Columns.Add("Zmena");
            parametry.Columns.Add("Zmena_pr");
            parametry.Columns.Add("Por_cislo");
            parametry.Columns.Add("Tisk_v_mene");
            parametry.Columns.Add("Tisk_ceny");
            parametry.Columns.Add("Jen_zmenene");
            // The Priloha columns are Int32 but receive checkbox bools further down. These are
            // stored as 1 for ticked and 0 for clear.
            parametry.Columns.Add("Priloha3", typeof(int));
            parametry.Columns.Add("Priloha5", typeof(int));
            parametry.Columns.Add("Priloha6", typeof(int));
            parametry.Columns.Add("Priloha7", typeof(int));
            parametry.Columns.Add("Priloha8", typeof(int));
            parametry.Columns.Add("Priloha9", typeof(int));
            parametry.Columns.Add("Priloha10", typeof(int));
            parametry.Columns.Add("akt_dod", typeof(int));
            parametry.Columns.Add("tisk_akt", typeof(bool));
            parametry.Columns.Add("tisk_vsechny_zmeny", typeof(bool));
            parametry.Columns.Add("JRBU_Firma", typeof(bool));
            parametry.Columns.Add("JRBU_Stavba", typeof(bool));
            parametry.Columns.Add("zarad_neschvalene", typeof(bool));
            parametry.Columns.Add("zhotovitel_typ", typeof(int));
            parametry.Columns.Add("ZhotovitelVZahlavi", typeof(int));
            parametry.Columns.Add("TiskPOl", typeof(bool));
            // Typed object so that it can hold the ArrayList of ticked kod values built below.
            parametry.Columns.Add("Dodatky", typeof(object));
            parametry.Columns.Add("Iniciator", typeof(bool));
            parametry.Columns.Add("Par132", typeof(bool));
            parametry.Columns.Add("Priloha11", typeof(int));
            parametry.Columns.Add("Typ_firmy", typeof(int));
            parametry.Columns.Add("DleSOD", typeof(bool));
            parametry.Columns.Add("TridDleZBV", typeof(bool));
            parametry.Columns.Add("TiskDatumACas", typeof(bool));
            parametry.Columns.Add("fidic", typeof(int));
            parametry.Columns.Add("fidic_volba", typeof(bool));
            parametry.Columns.Add("fidic_nahrada", typeof(string));

            // Any column not assigned before the row is added stays DBNull, for example
            // fidic_nahrada in the case noted below.
            DataRow r = parametry.NewRow();

            // The raw variant value is sent as read, so values other than 0 and 2 pass through
            // unchanged.
            r["fidic"] = this.typFidic;
            // For typFidic 2, fidic_volba reflects the radio choice. Any other value always sends
            // false and an empty substitute.
            if (this.typFidic == 2)
            {
                r["fidic_volba"] = rbPoverOsobaVolit.Checked;
                if (rbPoverOsobaVolit.Checked)
                {
                    // The value is filled only for the optional authorised person. When typFidic
                    // is 2 and the standard person is chosen, fidic_nahrada stays DBNull rather
                    // than an empty string.
                    r["fidic_nahrada"] = tbxVolitelnaPoverenaOsoba.Text.ToString().TrimEnd();
                }
            }
            else
            {
                r["fidic_volba"] = false;
                r["fidic_nahrada"] = string.Empty;
            }
            // Sorting by change order is sent only when chBcislo9 is also ticked.
            r["TridDleZBV"] = chBcislo9.Checked && this.chBrazeniZBV.Checked;

            // gridDod must return at least one row; row 0 supplies chci_dodatky and akt_dodatek.
            dtVraceny = gridDod.DejParametry();


            r["TiskDatumACas"] = this.chBTiskDatumu.Checked;
            // Both values are taken from row 0 only; any further rows in dtVraceny are ignored.
            r["chci_dodatky"] = dtVraceny.Rows[0]["chci_dodatky"];
            // Investor firms send 1 and all other firm types send 0.
            if (RoleFirmy.TypFirmy() == TYP_FIRMY.INVESTOR)
                r["Typ_firmy"] = 1;
            else
                r["Typ_firmy"] = 0;
            r["akt_dod"] = dtVraceny.Rows[0]["akt_dodatek"];
            r["Zmena"] = radioButton1.Checked ? "true" : "false";
            r["Zmena_pr"] = radioButton3.Checked ? "true" : "false";
            r["Por_cislo"] = checkBox3.Checked ? "true" : "false";
            // Always "false", whatever the controls show.
            r["Tisk_v_mene"] = "false";
            // This is inverted: a checked checkBox1 sends "false", so prices are requested only
            // while the box is clear.
            r["Tisk_ceny"] = (checkBox1.Checked ? "false" : "true");
            r["Jen_zmenene"] = checkBox4.Checked ? "true" : "false";
            // The mapping is offset: chBcislo2 feeds Priloha3, and chBcislo3 to chBcislo9 feed
            // Priloha5 to Priloha11 in order.
            r["Priloha3"] = this.chBcislo2.Checked;
            r["Priloha5"] = this.chBcislo3.Checked;
            r["Priloha6"] = this.chBcislo4.Checked;
            r["Priloha7"] = this.chBcislo5.Checked;
            r["Priloha8"] = this.chBcislo6.Checked;
            r["Priloha9"] = this.chBcislo7.Checked;
            r["Priloha10"] = this.chBcislo8.Checked;
            r["Priloha11"] = this.chBcislo9.Checked;
            // False whenever rbJenaktZBV is clear; the other radio in its panel, radioButton6, is
            // not read directly.
            r["tisk_akt"] = this.rbJenaktZBV.Checked;

            // Example: rows with kod 7, 3 and 9 and vyber true, false, true give the list [7, 9].
            ArrayList oznacene = new ArrayList();
            foreach (DataRow row in this.dsDodatky.Tables[0].Rows) {
                // vyber must convert to bool, and kod must be a boxed Int32 because it is unboxed
                // with a cast, not converted. The list keeps the table's row order. No ticked rows
                // gives an empty list.
                if (Convert.ToBoolean(row["vyber"])) {
                    oznacene.Add((int)row["kod"]);
                }
            }
            r["Dodatky"] = oznacene;
            // Disabled boxes are still read. A tick left on checkBox4 or checkBox5 while
            // aChBDleSOD has disabled them is still sent.
            r["tisk_vsechny_zmeny"] = this.checkBox5.Checked;
            // JRBU_Firma comes from the global setting, and JRBU_Stavba from the variant read in
            // MyInit.
            r["JRBU_Firma"] = ModulASPESpravce.JRBU;
            r["JRBU_Stavba"] = this.PouzivatJRBU;
            
            // With the header panel disabled, the radio choice is ignored and NEUVADET is sent.
            if (asPanelZhotVHl.Enabled == false)
                r["zhotovitel_typ"] = (int)dodavatel.NEUVADET;
            else {
                // The three radios share asPanelZhotVHl, so at most one is checked, and the
                // designer checks rBZKoreneH. The ifs therefore never overwrite each other.
                if (rBZeStavbyH.Checked == true)
                    r["zhotovitel_typ"] = (int)dodavatel.VYHOST;
                if (rbNetiknoutH.Checked == true)
                    r["zhotovitel_typ"] = (int)dodavatel.NEUVADET;
                if (rBZKoreneH.Checked == true)
                    r["zhotovitel_typ"] = (int)dodavatel.KOREN;
            }

            // Unlike zhotovitel_typ, this choice is sent whatever the enabled state of its panel.
            if (rbNetiknoutZ.Checked == true)
                r["ZhotovitelVZahlavi"] = (int)dodavatel.NEUVADET;
            if (rBZKoreneZ.Checked == true)
                r["ZhotovitelVZahlavi"] = (int)dodavatel.KOREN;
            if (rBZeStavbyZ.Checked == true)
                r["ZhotovitelVZahlavi"] = (int)dodavatel.VYHOST;

            // rbZhotovitel and rbObjednatel sit in aspePanel3, which only chBcislo5 enables. Their
            // current choice is sent even while the panel is disabled.
            r["Iniciator"] = this.rbZhotovitel.Checked;
            r["Par132"] = chBZmena132.Checked;
            r["DleSOD"] = this.aChBDleSOD.Checked;
            // The row is added only after every column has been filled, so the returned table
            // always holds exactly this one row.
            parametry.Rows.Add(r);

            return parametry;
        }

        /// <summary>
        /// Only the Checked states of chBcislo2 to chBcislo9 and, when needed, gridDod's
        /// akt_dodatek decide the result. The grid in dataGrid1 is not consulted.
        /// </summary>
        public bool PovolTisk() {
            // With no appendix ticked, false is returned and no message is shown here.
            if (chBcislo2.Checked == true || chBcislo3.Checked == true || chBcislo4.Checked == true || chBcislo5.Checked == true || chBcislo6.Checked == true || chBcislo7.Checked == true || chBcislo8.Checked == true || chBcislo9.Checked == true) {
                // With appendices 8 and 9 both ticked, printing is allowed without checking the
                // current object. Otherwise the grid must report a non-zero akt_dodatek. For
                // example, only chBcislo3 ticked with akt_dodatek 0 shows the message and returns
                // false.
                if ((chBcislo8.Checked == true && chBcislo9.Checked == true)) {
                    return true;
                }
                else {
                    // This refreshes dtVraceny, the same field that DejParametry fills, so after
                    // the call it holds this query's table.
                    dtVraceny = gridDod.DejParametry();
                    if (Convert.ToInt32(dtVraceny.Rows[0]["akt_dodatek"]) != 0) {
                        return true;
                    }
                    else {
                        MessageBox.Show("Aktuální objekt neobsahuje žádné ZBV", "Aspe", MessageBoxButtons.OK);
                        return false;

                    }
                }

            }
            else {
                return false;
            }
        }

        public string TextChyby {
            get {
                // This returns a resource key, not display text.
                return "strNejsouParametry";
            }
        }

        /// <summary>
        /// Called once from the constructor. The text is displayed as given.
        /// </summary>
        private void Zobrazeni_cisla_Sestavy(string cislo) {
            this.cislo_sestavy.Text = cislo;
        }

        /// <summary>
        /// Beyond the shared rules, this handler alone drives aspePanel3, the panel holding the
        /// Iniciator radios.
        /// </summary>
        private void chBcislo5_CheckedChanged(object sender, System.EventArgs e) {
                // aspePanel2 follows appendices 3 to 5, while aspePanel3 follows only chBcislo5.
                // The same expressions are repeated in the chBcislo3 and chBcislo4 handlers and
                // must change together.
                this.aspePanel2.Enabled = chBcislo3.Checked == true || chBcislo4.Checked == true || this.chBcislo5.Checked;
            if ((this.chBcislo3.Checked == true || this.chBcislo4.Checked == true || this.chBcislo5.Checked == true) && RoleFirmy.TypFirmy() != TYP_FIRMY.INVESTOR || this.chBcislo2.Checked == true)
                this.asPanelZhotVHl.Enabled = true;
            else
                this.asPanelZhotVHl.Enabled = false;

            // aspePanel3 sits inside aspePanel2. It is therefore effectively usable only when
            // aspePanel2 is also enabled, which chBcislo5 ensures.
            this.aspePanel3.Enabled = chBcislo5.Checked;

            // The authorised-person panel is usable only for typFidic 2, and only when any of
            // chBcislo3 to chBcislo6 is ticked.
            if (this.typFidic == 2)
            {
                this.pPoverenaOsoba.Enabled = chBcislo3.Checked || chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked;
            }
            else
            {
                this.pPoverenaOsoba.Enabled = false;
            }
        }

        /// <summary>
        /// chBcislo2 affects only the header panel. It does not take part in the aspePanel2 or
        /// pPoverenaOsoba rules.
        /// </summary>
        private void chBcislo2_CheckedChanged(object sender, System.EventArgs e) {
            if ((this.chBcislo3.Checked == true || this.chBcislo4.Checked == true || this.chBcislo5.Checked == true) && RoleFirmy.TypFirmy() != TYP_FIRMY.INVESTOR || this.chBcislo2.Checked == true)
                this.asPanelZhotVHl.Enabled = true;
            else
                this.asPanelZhotVHl.Enabled = false;
        }

        /// <summary>
        /// Apart from aspePanel3, this does the same as the chBcislo5 handler, so toggling
        /// chBcislo3 leaves aspePanel3 as it was.
        /// </summary>
        private void chBcislo3_CheckedChanged(object sender, System.EventArgs e) {
            this.aspePanel2.Enabled = chBcislo3.Checked == true || chBcislo4.Checked == true || this.chBcislo5.Checked;
            if ((this.chBcislo3.Checked == true || this.chBcislo4.Checked == true || this.chBcislo5.Checked == true) && RoleFirmy.TypFirmy() != TYP_FIRMY.INVESTOR || this.chBcislo2.Checked == true)
                this.asPanelZhotVHl.Enabled = true;
            else
                this.asPanelZhotVHl.Enabled = false;

            if (this.typFidic == 2)
            {
                this.pPoverenaOsoba.Enabled = chBcislo3.Checked || chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked;
            }
            else
            {
                this.pPoverenaOsoba.Enabled = false;
            }
        }


        private void chBNeschvalZmeny_CheckedChanged(object sender, System.EventArgs e) {

        }

        /// <summary>
        /// Wired to chBcislo8 in InitializeComponent, despite its name.
        /// </summary>
        private void aspeCheckBox2_CheckedChanged(object sender, System.EventArgs e) {
            // The change-order grid is usable when chBcislo8 or chBcislo9 is ticked; the chBcislo9
            // handler repeats this rule.
            this.aspePanel1.Enabled = this.chBcislo8.Checked || this.chBcislo9.Checked;
        }

        /// <summary>
        /// The table is bound to dataGrid1, so the grid shows the new ticks without further calls.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e) {
            foreach (DataRow r in dsDodatky.Tables[0].Rows) {
                r["vyber"] = true;
            }
        }

        private void button2_Click(object sender, System.EventArgs e) {
            foreach (DataRow r in dsDodatky.Tables[0].Rows) {
                r["vyber"] = false;
            }
        }

        /// <summary>
        /// Example: rows with vyber true, false, true become false, true, false.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e) {
            foreach (DataRow r in dsDodatky.Tables[0].Rows) {
                // Every row's vyber must hold a bool-convertible value.
                r["vyber"] = !Convert.ToBoolean(r["vyber"]);
            }
        }

        /// <summary>
        /// Same body as the chBcislo3 handler; keep the two in step.
        /// </summary>
        private void chBcislo4_CheckedChanged(object sender, System.EventArgs e) {
                this.aspePanel2.Enabled = chBcislo3.Checked == true || chBcislo4.Checked == true || this.chBcislo5.Checked;

            if ((this.chBcislo3.Checked == true || this.chBcislo4.Checked == true || this.chBcislo5.Checked == true) && RoleFirmy.TypFirmy() != TYP_FIRMY.INVESTOR || this.chBcislo2.Checked == true)
                this.asPanelZhotVHl.Enabled = true;
            else
                this.asPanelZhotVHl.Enabled = false;

            if (this.typFidic == 2)
            {
                this.pPoverenaOsoba.Enabled = chBcislo3.Checked || chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked;
            }
            else
            {
                this.pPoverenaOsoba.Enabled = false;
            }
        }

        /// <summary>
        /// Wired to chBcislo9 in InitializeComponent, despite its name.
        /// </summary>
        private void aspeCheckBox1_CheckedChanged(object sender, System.EventArgs e) {
                this.aspePanel1.Enabled = this.chBcislo8.Checked || this.chBcislo9.Checked;
                // The sort option follows chBcislo9. DejParametry also requires chBcislo9 for
                // TridDleZBV, so a tick left on the disabled box has no effect.
                this.chBrazeniZBV.Enabled = chBcislo9.Checked;
        }

        /// <summary>
        /// aChBDleSOD lies in groupBox3 inside panel2, so it can only be toggled while chBcislo7
        /// has enabled those panels.
        /// </summary>
        private void aChBDleSOD_CheckedChanged(object sender, System.EventArgs e) {
            // The chained assignment disables the grid host panel and the three option panels
            // together while aChBDleSOD is checked.
            panel1.Enabled = this.asPanelTisknoutNa.Enabled = this.asPanel_vyjadr_zmen.Enabled = this.asPanel_vyj_proc_zmen.Enabled = !aChBDleSOD.Checked;
            // Only checkBox4 and checkBox5 are switched here; checkBox1 and checkBox3 in the same
            // group stay enabled.
            checkBox4.Enabled = this.checkBox5.Enabled = !aChBDleSOD.Checked;
        }

        /// <summary>
        /// Example: ticking chBcislo7 while aChBDleSOD is ticked leaves panel2 and groupBox3
        /// enabled, but panel1 and the three option panels disabled. Unticking chBcislo7 does not
        /// re-run that handler.
        /// </summary>
        private void chBcislo7_CheckedChanged(object sender, System.EventArgs e) {
            if (this.chBcislo7.Checked == true) {
                this.asPanel_vyjadr_zmen.Enabled = true;
                this.asPanel_vyj_proc_zmen.Enabled = true;
                this.panel2.Enabled = true;
                this.groupBox3.Enabled = true;
                // This runs after the blanket enable above so that, while aChBDleSOD is checked,
                // the panels it governs are switched off again. Reversing the order would leave
                // them enabled.
                this.aChBDleSOD_CheckedChanged(null, null);
            }
            else {
                this.asPanel_vyjadr_zmen.Enabled = false;
                this.asPanel_vyj_proc_zmen.Enabled = false;
                this.panel2.Enabled = false;
                this.groupBox3.Enabled = false;
            }
        }

        /// <summary>
        /// chBcislo6 affects only the authorised-person panel, using the same expression as the
        /// chBcislo3 to chBcislo5 handlers.
        /// </summary>
        private void chBcislo6_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.typFidic == 2)
            {
                this.pPoverenaOsoba.Enabled = chBcislo3.Checked || chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked;
            }
            else
            {
                this.pPoverenaOsoba.Enabled = false;
            }
        }

        /// <summary>
        /// Standard designer disposal. Child controls are disposed through the base call.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout with texts and positions from the resource file. It wires
        /// chBcislo2 to chBcislo7 and aChBDleSOD to their own handlers, chBcislo8 and chBcislo9 to
        /// the aspeCheckBox handlers, and the three buttons to their Click handlers. chBrazeniZBV
        /// gets no handler. Defaults: rBZKoreneH, rBZKoreneZ, rbPoverOsobaStand, radioButton1,
        /// radioButton3, rbJenaktZBV, rbZhotovitel and chBZmena132 start checked, and all chBcislo
        /// boxes start clear.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucZBV_dle_SGR_18_2018_TORLADOR));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chBTiskDatumu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelZhotVHl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbNetiknoutH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZeStavbyH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelZhotovitelvZahlavi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBZeStavbyZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknoutZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.pPoverenaOsoba = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.tbxVolitelnaPoverenaOsoba = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.rbPoverOsobaVolit = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbPoverOsobaStand = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.aChBDleSOD = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanel_vyjadr_zmen = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTisknoutNa = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbJenaktZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanel_vyj_proc_zmen = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo9 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aspePanel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.aspePanel3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbObjednatel = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZhotovitel = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBZmena132 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.button3 = new System.Windows.Forms.Button();
            this.dataGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.chBcislo5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo6 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo7 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo8 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBrazeniZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel1.SuspendLayout();
            this.asPanelZhotVHl.SuspendLayout();
            this.asPanelZhotovitelvZahlavi.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pPoverenaOsoba.SuspendLayout();
            this.asPanel_vyjadr_zmen.SuspendLayout();
            this.asPanelTisknoutNa.SuspendLayout();
            this.asPanel_vyj_proc_zmen.SuspendLayout();
            this.aspePanel2.SuspendLayout();
            this.aspePanel3.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.BackColor = System.Drawing.Color.Transparent;
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.chBTiskDatumu);
            this.panel1.Controls.Add(this.asPanelZhotVHl);
            this.panel1.Controls.Add(this.asPanelZhotovitelvZahlavi);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1.Name = "panel1";
            // 
            // chBTiskDatumu
            // 
            resources.ApplyResources(this.chBTiskDatumu, "chBTiskDatumu");
            this.chBTiskDatumu.Name = "chBTiskDatumu";
            // 
            // asPanelZhotVHl
            // 
            this.asPanelZhotVHl.BackColor = System.Drawing.Color.White;
            this.asPanelZhotVHl.Controls.Add(this.rbNetiknoutH);
            this.asPanelZhotVHl.Controls.Add(this.rBZeStavbyH);
            this.asPanelZhotVHl.Controls.Add(this.rBZKoreneH);
            resources.ApplyResources(this.asPanelZhotVHl, "asPanelZhotVHl");
            this.asPanelZhotVHl.HeaderHeight = 24;
            this.asPanelZhotVHl.HomeLocation = new System.Drawing.Point(147, 21);
            this.asPanelZhotVHl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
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
            // asPanelZhotovitelvZahlavi
            // 
            this.asPanelZhotovitelvZahlavi.BackColor = System.Drawing.Color.White;
            this.asPanelZhotovitelvZahlavi.Controls.Add(this.rBZeStavbyZ);
            this.asPanelZhotovitelvZahlavi.Controls.Add(this.rBZKoreneZ);
            this.asPanelZhotovitelvZahlavi.Controls.Add(this.rbNetiknoutZ);
            resources.ApplyResources(this.asPanelZhotovitelvZahlavi, "asPanelZhotovitelvZahlavi");
            this.asPanelZhotovitelvZahlavi.HeaderHeight = 24;
            this.asPanelZhotovitelvZahlavi.HomeLocation = new System.Drawing.Point(359, 21);
            this.asPanelZhotovitelvZahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZhotovitelvZahlavi.Name = "asPanelZhotovitelvZahlavi";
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
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Maroon;
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Name = "panel2";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.pPoverenaOsoba);
            this.groupBox3.Controls.Add(this.aChBDleSOD);
            this.groupBox3.Controls.Add(this.asPanel_vyjadr_zmen);
            this.groupBox3.Controls.Add(this.checkBox4);
            this.groupBox3.Controls.Add(this.checkBox5);
            this.groupBox3.Controls.Add(this.checkBox3);
            this.groupBox3.Controls.Add(this.asPanelTisknoutNa);
            this.groupBox3.Controls.Add(this.asPanel_vyj_proc_zmen);
            this.groupBox3.Controls.Add(this.checkBox1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.HeaderHeight = 24;
            this.groupBox3.HomeLocation = new System.Drawing.Point(0, 0);
            this.groupBox3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox3.Name = "groupBox3";
            // 
            // pPoverenaOsoba
            // 
            this.pPoverenaOsoba.BackColor = System.Drawing.Color.White;
            this.pPoverenaOsoba.Controls.Add(this.tbxVolitelnaPoverenaOsoba);
            this.pPoverenaOsoba.Controls.Add(this.rbPoverOsobaVolit);
            this.pPoverenaOsoba.Controls.Add(this.rbPoverOsobaStand);
            resources.ApplyResources(this.pPoverenaOsoba, "pPoverenaOsoba");
            this.pPoverenaOsoba.HeaderHeight = 24;
            this.pPoverenaOsoba.HomeLocation = new System.Drawing.Point(496, 111);
            this.pPoverenaOsoba.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.pPoverenaOsoba.Name = "pPoverenaOsoba";
            // 
            // tbxVolitelnaPoverenaOsoba
            // 
            this.tbxVolitelnaPoverenaOsoba.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbxVolitelnaPoverenaOsoba.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbxVolitelnaPoverenaOsoba.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbxVolitelnaPoverenaOsoba.EmptyORFull = true;
            resources.ApplyResources(this.tbxVolitelnaPoverenaOsoba, "tbxVolitelnaPoverenaOsoba");
            this.tbxVolitelnaPoverenaOsoba.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxVolitelnaPoverenaOsoba.MaxLength = 32767;
            this.tbxVolitelnaPoverenaOsoba.Multiline = false;
            this.tbxVolitelnaPoverenaOsoba.Name = "tbxVolitelnaPoverenaOsoba";
            this.tbxVolitelnaPoverenaOsoba.PasswordChar = '\0';
            this.tbxVolitelnaPoverenaOsoba.PovinnePole = false;
            this.tbxVolitelnaPoverenaOsoba.ReadOnly = false;
            this.tbxVolitelnaPoverenaOsoba.SelectionStart = 0;
            this.tbxVolitelnaPoverenaOsoba.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbxVolitelnaPoverenaOsoba.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // rbPoverOsobaVolit
            // 
            resources.ApplyResources(this.rbPoverOsobaVolit, "rbPoverOsobaVolit");
            this.rbPoverOsobaVolit.Name = "rbPoverOsobaVolit";
            // 
            // rbPoverOsobaStand
            // 
            resources.ApplyResources(this.rbPoverOsobaStand, "rbPoverOsobaStand");
            this.rbPoverOsobaStand.Checked = true;
            this.rbPoverOsobaStand.Name = "rbPoverOsobaStand";
            this.rbPoverOsobaStand.TabStop = true;
            // 
            // aChBDleSOD
            // 
            resources.ApplyResources(this.aChBDleSOD, "aChBDleSOD");
            this.aChBDleSOD.Name = "aChBDleSOD";
            this.aChBDleSOD.CheckedChanged += new System.EventHandler(this.aChBDleSOD_CheckedChanged);
            // 
            // asPanel_vyjadr_zmen
            // 
            this.asPanel_vyjadr_zmen.BackColor = System.Drawing.Color.White;
            this.asPanel_vyjadr_zmen.Controls.Add(this.radioButton2);
            this.asPanel_vyjadr_zmen.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.asPanel_vyjadr_zmen, "asPanel_vyjadr_zmen");
            this.asPanel_vyjadr_zmen.HeaderHeight = 24;
            this.asPanel_vyjadr_zmen.HomeLocation = new System.Drawing.Point(12, 31);
            this.asPanel_vyjadr_zmen.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_vyjadr_zmen.Name = "asPanel_vyjadr_zmen";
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
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            // 
            // asPanelTisknoutNa
            // 
            this.asPanelTisknoutNa.BackColor = System.Drawing.Color.White;
            this.asPanelTisknoutNa.Controls.Add(this.radioButton6);
            this.asPanelTisknoutNa.Controls.Add(this.rbJenaktZBV);
            resources.ApplyResources(this.asPanelTisknoutNa, "asPanelTisknoutNa");
            this.asPanelTisknoutNa.HeaderHeight = 24;
            this.asPanelTisknoutNa.HomeLocation = new System.Drawing.Point(12, 117);
            this.asPanelTisknoutNa.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTisknoutNa.Name = "asPanelTisknoutNa";
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.Name = "radioButton6";
            // 
            // rbJenaktZBV
            // 
            resources.ApplyResources(this.rbJenaktZBV, "rbJenaktZBV");
            this.rbJenaktZBV.Checked = true;
            this.rbJenaktZBV.Name = "rbJenaktZBV";
            this.rbJenaktZBV.TabStop = true;
            // 
            // asPanel_vyj_proc_zmen
            // 
            this.asPanel_vyj_proc_zmen.BackColor = System.Drawing.Color.White;
            this.asPanel_vyj_proc_zmen.Controls.Add(this.radioButton3);
            this.asPanel_vyj_proc_zmen.Controls.Add(this.radioButton4);
            resources.ApplyResources(this.asPanel_vyj_proc_zmen, "asPanel_vyj_proc_zmen");
            this.asPanel_vyj_proc_zmen.HeaderHeight = 24;
            this.asPanel_vyj_proc_zmen.HomeLocation = new System.Drawing.Point(164, 31);
            this.asPanel_vyj_proc_zmen.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_vyj_proc_zmen.Name = "asPanel_vyj_proc_zmen";
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Checked = true;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // chBcislo9
            // 
            resources.ApplyResources(this.chBcislo9, "chBcislo9");
            this.chBcislo9.Name = "chBcislo9";
            this.chBcislo9.Tag = "X";
            this.chBcislo9.UseVisualStyleBackColor = true;
            this.chBcislo9.CheckedChanged += new System.EventHandler(this.aspeCheckBox1_CheckedChanged);
            // 
            // aspePanel2
            // 
            resources.ApplyResources(this.aspePanel2, "aspePanel2");
            this.aspePanel2.BackColor = System.Drawing.Color.White;
            this.aspePanel2.Controls.Add(this.aspePanel3);
            this.aspePanel2.Controls.Add(this.chBZmena132);
            this.aspePanel2.HeaderHeight = 24;
            this.aspePanel2.HomeLocation = new System.Drawing.Point(362, 384);
            this.aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel2.Name = "aspePanel2";
            // 
            // aspePanel3
            // 
            this.aspePanel3.BackColor = System.Drawing.Color.White;
            this.aspePanel3.Controls.Add(this.rbObjednatel);
            this.aspePanel3.Controls.Add(this.rbZhotovitel);
            resources.ApplyResources(this.aspePanel3, "aspePanel3");
            this.aspePanel3.HeaderHeight = 24;
            this.aspePanel3.HomeLocation = new System.Drawing.Point(9, 65);
            this.aspePanel3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel3.Name = "aspePanel3";
            // 
            // rbObjednatel
            // 
            resources.ApplyResources(this.rbObjednatel, "rbObjednatel");
            this.rbObjednatel.Name = "rbObjednatel";
            // 
            // rbZhotovitel
            // 
            resources.ApplyResources(this.rbZhotovitel, "rbZhotovitel");
            this.rbZhotovitel.Checked = true;
            this.rbZhotovitel.Name = "rbZhotovitel";
            this.rbZhotovitel.TabStop = true;
            // 
            // chBZmena132
            // 
            resources.ApplyResources(this.chBZmena132, "chBZmena132");
            this.chBZmena132.Checked = true;
            this.chBZmena132.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBZmena132.Name = "chBZmena132";
            this.chBZmena132.Tag = "X";
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.button3);
            this.aspePanel1.Controls.Add(this.dataGrid1);
            this.aspePanel1.Controls.Add(this.button2);
            this.aspePanel1.Controls.Add(this.button1);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 384);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // dataGrid1
            // 
            resources.ApplyResources(this.dataGrid1, "dataGrid1");
            this.dataGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.dataGrid1.ExtendLastCol = true;
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dataGrid1.Styles"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // chBcislo5
            // 
            resources.ApplyResources(this.chBcislo5, "chBcislo5");
            this.chBcislo5.Name = "chBcislo5";
            this.chBcislo5.Tag = "X";
            this.chBcislo5.CheckedChanged += new System.EventHandler(this.chBcislo5_CheckedChanged);
            // 
            // chBcislo4
            // 
            resources.ApplyResources(this.chBcislo4, "chBcislo4");
            this.chBcislo4.Name = "chBcislo4";
            this.chBcislo4.Tag = "X";
            this.chBcislo4.CheckedChanged += new System.EventHandler(this.chBcislo4_CheckedChanged);
            // 
            // chBcislo3
            // 
            resources.ApplyResources(this.chBcislo3, "chBcislo3");
            this.chBcislo3.Name = "chBcislo3";
            this.chBcislo3.Tag = "X";
            this.chBcislo3.CheckedChanged += new System.EventHandler(this.chBcislo3_CheckedChanged);
            // 
            // chBcislo2
            // 
            resources.ApplyResources(this.chBcislo2, "chBcislo2");
            this.chBcislo2.Name = "chBcislo2";
            this.chBcislo2.Tag = "X";
            this.chBcislo2.CheckedChanged += new System.EventHandler(this.chBcislo2_CheckedChanged);
            // 
            // chBcislo6
            // 
            resources.ApplyResources(this.chBcislo6, "chBcislo6");
            this.chBcislo6.Name = "chBcislo6";
            this.chBcislo6.Tag = "X";
            this.chBcislo6.UseVisualStyleBackColor = true;
            this.chBcislo6.CheckedChanged += new System.EventHandler(this.chBcislo6_CheckedChanged);
            // 
            // chBcislo7
            // 
            resources.ApplyResources(this.chBcislo7, "chBcislo7");
            this.chBcislo7.Name = "chBcislo7";
            this.chBcislo7.Tag = "X";
            this.chBcislo7.UseVisualStyleBackColor = true;
            this.chBcislo7.CheckedChanged += new System.EventHandler(this.chBcislo7_CheckedChanged);
            // 
            // chBcislo8
            // 
            resources.ApplyResources(this.chBcislo8, "chBcislo8");
            this.chBcislo8.Name = "chBcislo8";
            this.chBcislo8.Tag = "X";
            this.chBcislo8.UseVisualStyleBackColor = true;
            this.chBcislo8.CheckedChanged += new System.EventHandler(this.aspeCheckBox2_CheckedChanged);
            // 
            // chBrazeniZBV
            // 
            resources.ApplyResources(this.chBrazeniZBV, "chBrazeniZBV");
            this.chBrazeniZBV.Name = "chBrazeniZBV";
            this.chBrazeniZBV.Tag = "X";
            this.chBrazeniZBV.UseVisualStyleBackColor = true;
            // 
            // ucZBV_dle_SGR_18_2018_TORLADOR
            // 
            this.Controls.Add(this.chBrazeniZBV);
            this.Controls.Add(this.chBcislo9);
            this.Controls.Add(this.aspePanel2);
            this.Controls.Add(this.aspePanel1);
            this.Controls.Add(this.chBcislo8);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.chBcislo7);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.chBcislo6);
            this.Controls.Add(this.chBcislo5);
            this.Controls.Add(this.chBcislo4);
            this.Controls.Add(this.chBcislo3);
            this.Controls.Add(this.chBcislo2);
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.Name = "ucZBV_dle_SGR_18_2018_TORLADOR";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.asPanelZhotVHl.ResumeLayout(false);
            this.asPanelZhotVHl.PerformLayout();
            this.asPanelZhotovitelvZahlavi.ResumeLayout(false);
            this.asPanelZhotovitelvZahlavi.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pPoverenaOsoba.ResumeLayout(false);
            this.pPoverenaOsoba.PerformLayout();
            this.asPanel_vyjadr_zmen.ResumeLayout(false);
            this.asPanel_vyjadr_zmen.PerformLayout();
            this.asPanelTisknoutNa.ResumeLayout(false);
            this.asPanelTisknoutNa.PerformLayout();
            this.asPanel_vyj_proc_zmen.ResumeLayout(false);
            this.asPanel_vyj_proc_zmen.PerformLayout();
            this.aspePanel2.ResumeLayout(false);
            this.aspePanel2.PerformLayout();
            this.aspePanel3.ResumeLayout(false);
            this.aspePanel3.PerformLayout();
            this.aspePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
