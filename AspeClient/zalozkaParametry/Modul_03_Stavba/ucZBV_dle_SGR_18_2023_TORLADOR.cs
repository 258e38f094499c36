/*
 * Collects print parameters for a report on a chosen node's ZBV records and turns them into one
 * row of named values for the report. The constructor normalises the given node, reads the
 * contract's typ_fidic and pouzivat_jrbu values through MyInit, and binds the record table to
 * dataGrid1 so the user can tick records. The CheckedChanged handlers enable or disable the option
 * panels as the appendix checkboxes change. Before printing, the host can call PovolTisk to check
 * that a print may start; DejParametry then reads every control, plus the embedded
 * ucObecnyGridDodatky2, into the result row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    public class ucZBV_dle_SGR_18_2023_TORLADOR : System.Windows.Forms.UserControl, AspeClient.SdileneCtrls.IParametrySestavy, AspeClient.SdileneCtrls.IParametrySestavyDod
    {
        #region Composite Controls
        /// <summary>
        /// Grid created in MyInit and docked into panel1; DejParametry and PovolTisk both read its
        /// first returned row for chci_dodatky and akt_dodatek.
        /// </summary>
        private ucObecnyGridDodatky2 gridDod;

        /// <summary>
        /// Set in the constructor to 2 when the report number is "3.6.22" and to 1 otherwise;
        /// DejParametry turns it into TiskIniciator, which is true only for 1.
        /// </summary>
        private int x_cislo_sestavy = 1;
        /// <summary>
        /// Read from the contract node with isnull(...,0), so a missing value gives 0; the value 2
        /// switches on the pPoverenaOsoba options and disables chBZmena132.
        /// </summary>
        private int typFidic;
        /// <summary>
        /// Stays false unless the contract's pouzivat_jrbu value comes back as a real bool, so a
        /// DBNull leaves it false.
        /// </summary>
        private bool PouzivatJRBU;
        /// <summary>
        /// Contract-level ancestor found by MyInit; DejParametry passes it on as PrvekVar, next to
        /// the normalised node as PrvekAkt.
        /// </summary>
        private AspeServer.Interface.IPrvek ItempPrvek;
        #endregion

        #region Priznaky
        #region Priznaky_startovaci_stavy
        #endregion
        #endregion

        #region Controls in .NET
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Replaced in the constructor by the caller's DataSet; its first table is both the grid
        /// source and the list DejParametry scans for rows ticked in the vyber column.
        /// </summary>
        private System.Data.DataSet dsDodatky = new DataSet();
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
        public System.Windows.Forms.Button button3;
        private C1.Win.C1FlexGrid.C1FlexGrid dataGrid1;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Button button1;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZmena132;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo9;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox aChBDleSOD;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBrazeniZBV;
        internal AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTiskDatumu;
        private AspeClient.SdileneCtrls.Expander.AspePanel pPoverenaOsoba;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbPoverOsobaVolit;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbPoverOsobaStand;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbxVolitelnaPoverenaOsoba;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBDAtumSChvaleni;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBJenSChvalene;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbTridDatumSchvaleni;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBPril11;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBCislo1;
        private int FirmaDodavatel = 1;
        #endregion

        /// <summary>
        /// After the constructor this is the given node itself when it is a Rozsah or Zakazka node,
        /// and otherwise its nearest Rozsah ancestor.
        /// </summary>
        private AspeServer.Interface.IPrvek prvek;
        /// <summary>
        /// Holds the last table returned by the embedded grid; both PovolTisk and DejParametry
        /// refill it before reading row 0.
        /// </summary>
        private DataTable dtVraceny;

        public ucZBV_dle_SGR_18_2023_TORLADOR(AspeServer.Interface.IPrvek _prvek, DataSet _ds, string cisloSestavy)
        {
            // Must run first, because every line below reads or sets controls that the designer
            // code creates.
            InitializeComponent();

            prvek = _prvek;
            // A node that is neither Rozsah nor Zakazka is replaced by its nearest Rozsah
            // ancestor, so a Zakazka node is kept as it is.
            if ((prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Rozsah) && (prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Zakazka))
            {
                while (prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Rozsah)
                {
                    prvek = prvek.Parent;
                }
            }
            // A separate variable keeps prvek pointing at the normalised node while this walk
            // climbs up to the contract.
            AspeServer.Interface.IPrvek tempPrvek = prvek;
            while (tempPrvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Zakazka)
            {
                tempPrvek = tempPrvek.Parent;
            }

            typFidic = Convert.ToInt32(((AspeServer.Interface.IVarianta)tempPrvek).VratVlastnost("isnull(typ_fidic,0)"));

            // With typFidic 2 the item sent as Par132 is forced to false and locked; for any other
            // value it starts checked and stays editable.
            if (typFidic == 2)
            {
                chBZmena132.Checked = false;
                chBZmena132.Enabled = false;
            }
            else
            {
                chBZmena132.Enabled = true;
                chBZmena132.Checked = true;
            }

            // Receives the normalised node, so gridDod is built for the same node that VratPrvek
            // returns.
            MyInit(prvek);

            x_cislo_sestavy = cisloSestavy == "3.6.22" ? 2 : 1;
            Zobrazeni_cisla_Sestavy(cisloSestavy);

            dsDodatky = _ds;
            // The grid edits this table directly, so the button handlers and DejParametry all see
            // the same vyber values.
            this.dataGrid1.DataSource = dsDodatky.Tables[0];
            this.dataGrid1.Cols[0].Visible = false;
           
            string[] s = { "vyber", "znacka", "cesta","" };
            foreach (C1.Win.C1FlexGrid.Column col in dataGrid1.Cols)
            {
                // Only vyber, znacka and cesta stay visible; vyber is the one column left
                // editable, and it serves as the tick box for each record.
                if ((col.Name.ToString() != "vyber") && (col.Name.ToString() != "znacka") && (col.Name.ToString() != "cesta"))
                {
                    col.Visible = false;
                }
                else
                {
                    if (col.Name.ToString() == "vyber")
                    {
                        col.Caption = "Vybráno";
                        col.Width = 50;
                    }
                    if (col.Name.ToString() == "znacka")
                    {
                        col.Caption = "Značka ZBV";
                        col.AllowEditing = false;
                        col.Width = 120;
                    }
                    if (col.Name.ToString() == "cesta")
                    {
                        col.Caption = "Objekt ZBV";
                        col.AllowEditing = false;
                        col.Width = 160;
                    }
                }
            }
            // Both panels start disabled; aspeCheckBox1/2_CheckedChanged enable aspePanel1, and
            // the chBcislo3/4/5 handlers enable aspePanel2.
            aspePanel1.Enabled = false;
            aspePanel2.Enabled = false;

            chBrazeniZBV.Enabled = chBcislo9.Checked;
        }

        /// <summary>
        /// Builds the optional tab from the header-option panels and the print-date checkbox;
        /// MyInit cleared these controls out of panel1.
        /// </summary>
        public Control GetOptionalTab()
        {
            AspeClient.ZalozkaVolitelne.Volitelne vol = new AspeClient.ZalozkaVolitelne.Volitelne();
            vol.pridejControl(asPanelZhotovitelvZahlavi, new Point(16, 16));
            vol.pridejControl(asPanelZhotVHl, new Point(190, 16));
            // The panel is added in both branches, and only its visibility depends on typFidic;
            // for example, typFidic 0 adds it hidden at (16,125).
            if (typFidic == 2)
            { 
                pPoverenaOsoba.Visible = true;
                vol.pridejControl(pPoverenaOsoba, new Point(16, 125)); 
            }
            else
            {
                pPoverenaOsoba.Visible = false;
                vol.pridejControl(pPoverenaOsoba, new Point(16, 125));
            }
            vol.label1.Location = new Point(360, 16);
            vol.comboBox1.Location = new Point(360, 33);
            vol.pridejControl(chBTiskDatumu, new Point(360, 63));
            return vol;
        }



        /// <summary>
        /// Resets both controls to unchecked while they are enabled and only then applies Nastav;
        /// unchecking them fires their CheckedChanged handlers, which recompute the dependent
        /// panels.
        /// </summary>
        public void FeedbackAppendix2(bool Nastav)
        {
            chBPril11.Enabled = true;
            chBcislo4.Enabled = true;

            chBPril11.Checked = false;
            chBcislo4.Checked = false;

            chBPril11.Enabled = Nastav;
            chBcislo4.Enabled = Nastav;
        }

        public void ZPetnaVazba(bool Nastav)
        {
        }

        /// <summary>
        /// Walks from the given node up to the contract node, reads pouzivat_jrbu, sets header
        /// texts by company role, and embeds a fresh ucObecnyGridDodatky2 in panel1.
        /// </summary>
        private void MyInit(AspeServer.Interface.IPrvek prvek)
        {
            ItempPrvek = prvek;

            while (ItempPrvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Zakazka)
            {
                ItempPrvek = ItempPrvek.Parent;
            }

            // Reads the first cell of the first table; any non-bool result, such as DBNull, leaves
            // PouzivatJRBU unchanged.
            object o = ItempPrvek.VratVlastnosti("pouzivat_jrbu").Tables[0].Rows[0][0];

            if (o is bool)
            {
                PouzivatJRBU = (bool)o;
            }

            if (AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.FirmaObjednatele)
            {
                asPanelZhotVHl.HeaderText = "Objednatel v hlavičce";
                asPanelZhotovitelvZahlavi.HeaderText = "Objednatel z záhlaví";
            }
            else
            {
                asPanelZhotVHl.HeaderText = "Zhotovitel v hlavičce";
                asPanelZhotovitelvZahlavi.HeaderText = "Zhotovitel v záhlaví";
            }

            if (this.chBPril11.Checked == true || this.chBcislo3.Checked == true || this.chBcislo4.Checked == true || this.chBcislo5.Checked == true || this.chBCislo1.Checked == true)
            {
                this.asPanelZhotVHl.Enabled = true;
            }
            else
            {
                this.asPanelZhotVHl.Enabled = false;
            }

            gridDod = new ucObecnyGridDodatky2(prvek, true, PouzivatJRBU, this);

            checkBox4.Text = StringResource.GetString("strJenZmPOl");
            Control outData = gridDod;
            // Clearing panel1 removes the designer-placed header panels and chBTiskDatumu, so the
            // grid fills the panel on its own; GetOptionalTab hands those same controls to the
            // optional tab.
            this.panel1.Controls.Clear();
            if (outData != null)
            {
                this.panel1.Controls.Add(outData);
                outData.Location = new System.Drawing.Point(0, 0);
                outData.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            gridDod.Podleselect = false;
            this.panel2.Enabled = this.chBcislo5.Checked;

            this.rbJenaktZBV.Text = StringResource.GetString("strAktZBV");
            this.radioButton6.Text = StringResource.GetString("strpredchZBV");

            // This is the enabled state that holds after MyInit. Appendices 3/4/5 count only for a
            // non-client company, while chBPril11 and chBCislo1 count for any role; for example, a
            // client company with only chBcislo3 ticked gets a disabled panel.
            this.asPanelZhotVHl.Enabled = ((chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != AspeSdilene.Enums.TYP_FIRMY.FirmaObjednatele) || chBPril11.Checked || chBCislo1.Checked;

            if (AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.FirmaObjednatele)
            {
                this.asPanelZhotovitelvZahlavi.Text = StringResource.GetString("strZahlaviInv");
                this.asPanelZhotVHl.Text = StringResource.GetString("strFirmaVHlavicce");
            }
            else
            {
                this.asPanelZhotovitelvZahlavi.Text = StringResource.GetString("strZahlaviDod");
                this.asPanelZhotVHl.Text = StringResource.GetString("strZhotovitelVHlavicce");
            }
        }
        #region IParametrySestavy Members

        /// <summary>
        /// Returns the node after the constructor's normalisation, not necessarily the node the
        /// caller passed in.
        /// </summary>
        public AspeServer.Interface.IPrvek VratPrvek
        {
            get
            {
                return prvek;
            }
        }

        #endregion

        /// <summary>
        /// Metoda vrací pole objektů, které jsou vybrány pro tisk
        /// </summary>
        /// <returns></returns>
        public System.Collections.ArrayList GetCheckedObjects()
        {
            // Maps checkBox1, checkBox3 and checkBox4 to the codes 2, 4 and 5 in that order; with
            // nothing ticked the list is empty.
            System.Collections.ArrayList pole = new System.Collections.ArrayList();
            if (checkBox1.Checked) pole.Add(2);
            if (checkBox3.Checked) pole.Add(4);
            if (checkBox4.Checked) pole.Add(5);
            return pole;
        }

        /// <summary>
        /// Metoda vrací DataTable naplněnou parametry pro tento list
        /// </summary>
        /// <returns></returns>

        public DataTable DejParametry()
        {
            // Builds a one-row table whose columns the report reads by name; any column not set
            // below stays DBNull.
            System.Data.DataTable dtParametry = new System.Data.DataTable("Parametry");
            dtParametry.Columns.Add("Typ_sestavy", typeof(int));
            dtParametry.Columns.Add("chci_dodatky", typeof(int[]));
            dtParametry.Columns.Add("Zmena", typeof(string));
            dtParametry.Columns.Add("Zmena_pr", typeof(string));
            dtParametry.Columns.Add("Por_cislo", typeof(string));
            dtParametry.Columns.Add("Tisk_v_mene", typeof(string));
            dtParametry.Columns.Add("Tisk_ceny", typeof(string));
            dtParametry.Columns.Add("Jen_zmenene", typeof(string));
            dtParametry.Columns.Add("Priloha1", typeof(int));
            dtParametry.Columns.Add("Priloha3", typeof(int));
            dtParametry.Columns.Add("Priloha5", typeof(int));
            dtParametry.Columns.Add("Priloha6", typeof(int));
            dtParametry.Columns.Add("Priloha7", typeof(int));
            dtParametry.Columns.Add("Priloha8", typeof(int));
            dtParametry.Columns.Add("Priloha9", typeof(int));
            dtParametry.Columns.Add("Priloha10", typeof(int));
            dtParametry.Columns.Add("Priloha11", typeof(int));
            dtParametry.Columns.Add("akt_dod", typeof(int));
            dtParametry.Columns.Add("tisk_akt", typeof(bool));
            dtParametry.Columns.Add("tisk_vsechny_zmeny", typeof(bool));
            dtParametry.Columns.Add("JRBU_Firma", typeof(bool));
            dtParametry.Columns.Add("JRBU_Stavba", typeof(bool));
            dtParametry.Columns.Add("zarad_neschvalene", typeof(bool));
            dtParametry.Columns.Add("zhotovitel_typ", typeof(int));
            dtParametry.Columns.Add("ZhotovitelVZahlavi", typeof(int));
            dtParametry.Columns.Add("TiskPOl", typeof(bool));
            dtParametry.Columns.Add("Dodatky", typeof(object));
            dtParametry.Columns.Add("Iniciator", typeof(bool));
            dtParametry.Columns.Add("Par132", typeof(bool));
            dtParametry.Columns.Add("Priloha11c2", typeof(int));
            dtParametry.Columns.Add("Typ_firmy", typeof(int));
            dtParametry.Columns.Add("DleSOD", typeof(bool));
            dtParametry.Columns.Add("TridDleZBV", typeof(bool));
            dtParametry.Columns.Add("TiskDatumACas", typeof(bool));
            dtParametry.Columns.Add("fidic", typeof(int));
            dtParametry.Columns.Add("fidic_volba", typeof(bool));
            dtParametry.Columns.Add("fidic_nahrada", typeof(string));
            dtParametry.Columns.Add("TiskDatumSchvaleni", typeof(bool));
            dtParametry.Columns.Add("TridDatumSchvaleni", typeof(bool));
            dtParametry.Columns.Add("JenSchvalene", typeof(bool));
            dtParametry.Columns.Add("PrvekVar", typeof(object));
            dtParametry.Columns.Add("PrvekAkt", typeof(object));
            dtParametry.Columns.Add("TiskIniciator", typeof(bool));

            System.Data.DataRow dr = dtParametry.NewRow();
            dr["PrvekVar"] = ItempPrvek;
            dr["PrvekAkt"] = this.prvek;
            dr["TiskDatumSchvaleni"] = chBDAtumSChvaleni.Checked;
            dr["JenSchvalene"] = chBJenSChvalene.Checked;
            dr["TiskIniciator"] = (x_cislo_sestavy == 1);
            // Sorting by approval date is sent as true only when the approval date is printed as
            // well; otherwise it is forced to false.
            if (chBDAtumSChvaleni.Checked == true )
            {
                dr["TridDatumSchvaleni"] = chbTridDatumSchvaleni.Checked == true ? true : false;
            }
            else
            {
                dr["TridDatumSchvaleni"] = false;
            }
            dr["fidic"] = typFidic;
            // For typFidic 2 a substitute name is sent only when the optional-person radio is
            // chosen, with trailing spaces trimmed; with the standard radio fidic_nahrada stays
            // DBNull.
            if (typFidic == 2)
            {
                dr["fidic_volba"] = rbPoverOsobaVolit.Checked ? true : false;
                if (rbPoverOsobaVolit.Checked)
                {
                    dr["fidic_nahrada"] = tbxVolitelnaPoverenaOsoba.Text.ToString().TrimEnd();
                }
            }
            else
            {
                dr["fidic_volba"] = false;
                dr["fidic_nahrada"] = string.Empty; 
            }

            // Sorting by ZBV applies only while appendix chBcislo9 is also ticked, the same
            // condition that enables chBrazeniZBV.
            dr["TridDleZBV"] = this.chBcislo9.Checked && this.chBrazeniZBV.Checked;
            // Refreshes dtVraceny from the grid, so chci_dodatky and akt_dod reflect its state at
            // the moment of the call.
            dtVraceny = gridDod.DejParametry();

            dr["TiskDatumACas"] = chBTiskDatumu.Checked ? true : false;
            dr["chci_dodatky"] = dtVraceny.Rows[0]["chci_dodatky"];

            if (AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.FirmaObjednatele)
            {
                dr["Typ_firmy"] = 1;
            }
            else
            {
                dr["Typ_firmy"] = 0;
            }

            dr["akt_dod"] = dtVraceny.Rows[0]["akt_dodatek"];
            // These flags are the strings "true" and "false" rather than bools, to match the
            // string-typed columns above.
            dr["Zmena"] = this.radioButton1.Checked ? "true" : "false";
            dr["Zmena_pr"] = this.radioButton3.Checked ? "true" : "false";
            dr["Por_cislo"] = this.checkBox3.Checked ? "true" : "false";
            dr["Tisk_v_mene"] = "false";
            // Inverted: ticking checkBox1 sends Tisk_ceny as "false".
            dr["Tisk_ceny"] = this.checkBox1.Checked ? "false" : "true";
            dr["Jen_zmenene"] = this.checkBox4.Checked ? "true" : "false";
            dr["Priloha3"] = false;
            // Each appendix column takes the matching checkbox state; Priloha3 is always false.
            dr["Priloha11c2"] = chBPril11.Checked;
            dr["Priloha1"] = chBCislo1.Checked;
            dr["Priloha5"] = chBcislo3.Checked;
            dr["Priloha6"] = chBcislo4.Checked;
            dr["Priloha7"] = chBcislo5.Checked;
            dr["Priloha8"] = chBcislo6.Checked;
            dr["Priloha9"] = chBcislo7.Checked;
            dr["Priloha10"] = chBcislo8.Checked;
            dr["Priloha11"] = chBcislo9.Checked;
            dr["tisk_akt"] = this.rbJenaktZBV.Checked;

            System.Collections.ArrayList b = new System.Collections.ArrayList();

            // Collects the kod of every row ticked in vyber; kod must hold a boxed int for the
            // cast, and vyber must convert to a bool.
            foreach (DataRow row in this.dsDodatky.Tables[0].Rows)
            {
                if (Convert.ToBoolean(row["vyber"]))
                {
                    b.Add((int)row["kod"]);
                }
            }

            dr["Dodatky"] = b;

            dr["tisk_vsechny_zmeny"] = this.checkBox5.Checked;
            dr["JRBU_Firma"] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JRBU;
            dr["JRBU_Stavba"] = PouzivatJRBU;

            // A disabled header panel always gives 0. Otherwise the checked radio gives 2
            // (rBZeStavbyH), 0 (rbNetiknoutH) or 1 (rBZKoreneH, the designer default); the radios
            // share one panel, so only one branch applies.
            if (this.asPanelZhotVHl.Enabled == false)
            {
                dr["zhotovitel_typ"] = 0;
            }
            else
            {
                if (rBZeStavbyH.Checked)
                {
                    dr["zhotovitel_typ"] = 2;
                }
                if (rbNetiknoutH.Checked)
                {
                    dr["zhotovitel_typ"] = 0;
                }
                if (rBZKoreneH.Checked)
                {
                    dr["zhotovitel_typ"] = 1;
                }
            }

            // Same 0/1/2 coding for the page-header radios, but read whether or not their panel is
            // enabled.
            if (rbNetiknoutZ.Checked)
            {
                dr["ZhotovitelVZahlavi"] = 0;
            }
            if (rBZKoreneZ.Checked)
            {
                dr["ZhotovitelVZahlavi"] = 1;
            }
            if (rBZeStavbyZ.Checked)
            {
                dr["ZhotovitelVZahlavi"] = 2;
            }
            dr["Par132"] = this.chBZmena132.Checked;
            dr["DleSOD"] = this.aChBDleSOD.Checked;
            // The row is added only after every field is set, so the caller always receives
            // exactly one row.
            dtParametry.Rows.Add(dr);

            return dtParametry;
        }

        /// <summary>
        /// Metoda vyhodnotí zda je možné tisk spustit a pokud ne vrátí false
        /// </summary>
        /// <returns>bool true-je možné spustit tisk, false-není možné tisk spustit</returns>
        public bool PovolTisk()
        {
            // Refuses to print unless at least one appendix checkbox is ticked. When chBcislo8 and
            // chBcislo9 are both ticked it allows printing without asking the grid; otherwise it
            // needs a nonzero akt_dodatek. For example, only chBcislo3 ticked with akt_dodatek 0
            // shows the message and returns false.
            if (chBCislo1.Checked || chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked || chBcislo6.Checked || chBcislo7.Checked || chBcislo8.Checked || chBcislo9.Checked || chBPril11.Checked)
            {
                if (chBcislo8.Checked && chBcislo9.Checked)
                {
                    return true;
                }
                else
                {
                    dtVraceny = gridDod.DejParametry();
                    if (Convert.ToInt32(dtVraceny.Rows[0]["akt_dodatek"]) == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Aktuální objekt neobsahuje žádné ZBV", "Aspe", System.Windows.Forms.MessageBoxButtons.OK);
                        return false;
                    }
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a resource key, not message text, so the caller has to resolve it.
        /// </summary>
        public string TextChyby
        {
            get
            {
                return "strNejsouParametry";
            }
        }

        #region chov kontrol
        private void Zobrazeni_cisla_Sestavy(string cislo)
        {
            this.cislo_sestavy.Text = cislo;
        }

        /// <summary>
        /// Wired to chBcislo5; the same logic as the chBcislo3 and chBcislo4 handlers, so the panel
        /// state does not depend on which of the three changed last.
        /// </summary>
        private void chBcislo5_CheckedChanged(object sender, EventArgs e)
        {
            this.aspePanel2.Enabled = this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked;
            if ((((chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != AspeSdilene.Enums.TYP_FIRMY.FirmaObjednatele) || chBPril11.Checked || chBCislo1.Checked) == true)
            {
                this.asPanelZhotVHl.Enabled = true;
            }
            else
            {
                this.asPanelZhotVHl.Enabled = false;
            }
            // The person-in-charge panel is active only for typFidic 2 and when at least one of
            // appendices 3, 4, 5, 6 or chBPril11 is ticked.
            if (typFidic == 2)
            {
                this.pPoverenaOsoba.Enabled = (chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked || chBcislo6.Checked || chBPril11.Checked);
            }
            else
            {
                this.pPoverenaOsoba.Enabled = false;
            }
        }

        /// <summary>
        /// Wired to chBPril11 in the designer code. Both branches below give the same
        /// pPoverenaOsoba state, so only typFidic and the ticked appendices decide it.
        /// </summary>
        private void chBcislo2_CheckedChanged(object sender, EventArgs e)
        {
            if ((((chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != AspeSdilene.Enums.TYP_FIRMY.FirmaObjednatele) || chBPril11.Checked || chBCislo1.Checked) == true)
            {
                this.asPanelZhotVHl.Enabled = true;
            }
            else
            {
                this.asPanelZhotVHl.Enabled = false;
            }
            if (this.chBPril11.Checked == true)
            {
                if (typFidic == 2)
                {
                    this.pPoverenaOsoba.Enabled = (chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked || chBcislo6.Checked || chBPril11.Checked);
                }
                else
                {
                    this.pPoverenaOsoba.Enabled = false;
                }
            }
            else
            {
                if (typFidic == 2)
                {
                    this.pPoverenaOsoba.Enabled = (chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked || chBcislo6.Checked || chBPril11.Checked);
                }
                else
                {
                    this.pPoverenaOsoba.Enabled = false;
                }
            }
        }

        private void chBcislo3_CheckedChanged(object sender, EventArgs e)
        {
            this.aspePanel2.Enabled = this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked;
            if ((((chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != AspeSdilene.Enums.TYP_FIRMY.FirmaObjednatele) || chBPril11.Checked || chBCislo1.Checked) == true)
            {
                this.asPanelZhotVHl.Enabled = true;
            }
            else
            {
                this.asPanelZhotVHl.Enabled = false;
            }
            if (typFidic == 2)
            {
                this.pPoverenaOsoba.Enabled = (chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked || chBcislo6.Checked || chBPril11.Checked);
            }
            else
            {
                this.pPoverenaOsoba.Enabled = false;
            }
        }

        private void chBNeschvalZmeny_CheckedChanged(object sender, System.EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Wired to chBcislo8; the record grid panel is active while either chBcislo8 or chBcislo9
        /// is ticked.
        /// </summary>
        private void aspeCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            this.aspePanel1.Enabled = chBcislo8.Checked || chBcislo9.Checked;
        }

        /// <summary>
        /// Ticks every record; because the table is the grid's data source, the grid shows the
        /// change and DejParametry picks it up.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DataRow dr;

            for (int i = 0; i < this.dsDodatky.Tables[0].Rows.Count; i++)
            {
                dr = this.dsDodatky.Tables[0].Rows[i];
                dr["vyber"] = true;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DataRow dr;

            for (int i = 0; i < this.dsDodatky.Tables[0].Rows.Count; i++)
            {
                dr = this.dsDodatky.Tables[0].Rows[i];
                dr["vyber"] = false;
            }
        }

        /// <summary>
        /// Flips each vyber value; every row must already hold a value that converts to a bool.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            DataRow dr;

            for (int i = 0; i < this.dsDodatky.Tables[0].Rows.Count; i++)
            {
                dr = this.dsDodatky.Tables[0].Rows[i];
                dr["vyber"] = !Convert.ToBoolean(dr["vyber"]);
            }
        }

        private void chBcislo4_CheckedChanged(object sender, EventArgs e)
        {
            this.aspePanel2.Enabled = this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked;
            if ((((chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != AspeSdilene.Enums.TYP_FIRMY.FirmaObjednatele) || chBPril11.Checked || chBCislo1.Checked) == true)
            {
                this.asPanelZhotVHl.Enabled = true;
            }
            else
            {
                this.asPanelZhotVHl.Enabled = false;
            }
            if (typFidic == 2)
            {
                this.pPoverenaOsoba.Enabled = (chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked || chBcislo6.Checked || chBPril11.Checked);
            }
            else
            {
                this.pPoverenaOsoba.Enabled = false;
            }

        }

        /// <summary>
        /// Wired to chBcislo9. The sort, approval-date and approved-only options depend on it, and
        /// date sorting also needs chBDAtumSChvaleni ticked; for example, chBcislo9 ticked without
        /// the date option leaves chbTridDatumSchvaleni disabled.
        /// </summary>
        private void aspeCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.aspePanel1.Enabled = chBcislo8.Checked || chBcislo9.Checked;
            chBrazeniZBV.Enabled = chBDAtumSChvaleni.Enabled = chBJenSChvalene.Enabled = chBcislo9.Checked;
            chbTridDatumSchvaleni.Enabled = chBDAtumSChvaleni.Checked && chBcislo9.Checked;

        }

        /// <summary>
        /// Ticking it disables the grid host panel1, the print-scope and change-display panels, and
        /// checkBox4/checkBox5; unticking it enables them again.
        /// </summary>
        private void aChBDleSOD_CheckedChanged(object sender, EventArgs e)
        {
            panel1.Enabled = asPanelTisknoutNa.Enabled = asPanel_vyjadr_zmen.Enabled = asPanel_vyj_proc_zmen.Enabled = !aChBDleSOD.Checked;
            checkBox4.Enabled = checkBox5.Enabled = !aChBDleSOD.Checked;
        }

        /// <summary>
        /// Enabling the change panels is followed by re-applying the aChBDleSOD rule, so a ticked
        /// aChBDleSOD still disables its subset. Without that call, re-ticking chBcislo7 would
        /// re-enable panels that aChBDleSOD keeps off.
        /// </summary>
        private void chBcislo7_CheckedChanged(object sender, EventArgs e)
        {
            if (chBcislo7.Checked)
            {
                asPanel_vyjadr_zmen.Enabled = true;
                asPanel_vyj_proc_zmen.Enabled = true;
                panel2.Enabled = true;
                groupBox3.Enabled = true;
                aChBDleSOD_CheckedChanged(null, null);
            }
            else
            {
                asPanel_vyjadr_zmen.Enabled = false;
                asPanel_vyj_proc_zmen.Enabled = false;
                panel2.Enabled = false;
                groupBox3.Enabled = false;
            }
        }

        private void chBcislo6_CheckedChanged(object sender, EventArgs e)
        {
            if (typFidic == 2)
            {
                this.pPoverenaOsoba.Enabled = (chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked || chBcislo6.Checked || chBPril11.Checked);
            }
            else
            {
                this.pPoverenaOsoba.Enabled = false;
            }

        }

        /// <summary>
        /// Unlike aspeCheckBox1_CheckedChanged, this handler does not also require chBcislo9, so
        /// ticking the date option always enables date sorting.
        /// </summary>
        private void chBDAtumSChvaleni_CheckedChanged(object sender, EventArgs e)
        {
            chbTridDatumSchvaleni.Enabled = chBDAtumSChvaleni.Checked;
        }


        /// <summary>
        /// Repeats the header-panel rule from the other appendix handlers; chBCislo1 enables the
        /// panel for any company role.
        /// </summary>
        private void chBCislo1_CheckedChanged(object sender, EventArgs e)
        {
            if ((((chBcislo3.Checked || chBcislo4.Checked || chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != AspeSdilene.Enums.TYP_FIRMY.FirmaObjednatele) || (chBCislo1.Checked || chBPril11.Checked)) == true)
            {
                this.asPanelZhotVHl.Enabled = true;
            }
            else
            {
                this.asPanelZhotVHl.Enabled = false;
            }
        }

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base control
        /// dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: texts and positions come from the resource file. Handler wiring to
        /// note: chBPril11 uses chBcislo2_CheckedChanged, chBcislo8 uses
        /// aspeCheckBox2_CheckedChanged, and chBcislo9 uses aspeCheckBox1_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucZBV_dle_SGR_18_2023_TORLADOR));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chBCislo1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBPril11 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbTridDatumSchvaleni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBJenSChvalene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBDAtumSChvaleni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBrazeniZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo9 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aspePanel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chBZmena132 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.button3 = new System.Windows.Forms.Button();
            this.dataGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.chBTiskDatumu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelZhotVHl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbNetiknoutH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZeStavbyH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelZhotovitelvZahlavi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBZeStavbyZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknoutZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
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
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.chBcislo5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo6 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo7 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo8 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.aspePanel2.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.asPanelZhotVHl.SuspendLayout();
            this.asPanelZhotovitelvZahlavi.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pPoverenaOsoba.SuspendLayout();
            this.asPanel_vyjadr_zmen.SuspendLayout();
            this.asPanelTisknoutNa.SuspendLayout();
            this.asPanel_vyj_proc_zmen.SuspendLayout();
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
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Maroon;
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Name = "panel2";
            // 
            // chBCislo1
            // 
            resources.ApplyResources(this.chBCislo1, "chBCislo1");
            this.chBCislo1.Name = "chBCislo1";
            this.chBCislo1.Tag = "X";
            this.chBCislo1.CheckedChanged += new System.EventHandler(this.chBCislo1_CheckedChanged);
            // 
            // chBPril11
            // 
            resources.ApplyResources(this.chBPril11, "chBPril11");
            this.chBPril11.Name = "chBPril11";
            this.chBPril11.Tag = "X";
            this.chBPril11.UseVisualStyleBackColor = true;
            this.chBPril11.CheckedChanged += new System.EventHandler(this.chBcislo2_CheckedChanged);
            // 
            // chbTridDatumSchvaleni
            // 
            resources.ApplyResources(this.chbTridDatumSchvaleni, "chbTridDatumSchvaleni");
            this.chbTridDatumSchvaleni.Name = "chbTridDatumSchvaleni";
            this.chbTridDatumSchvaleni.Tag = "X";
            this.chbTridDatumSchvaleni.UseVisualStyleBackColor = true;
            // 
            // chBJenSChvalene
            // 
            resources.ApplyResources(this.chBJenSChvalene, "chBJenSChvalene");
            this.chBJenSChvalene.Name = "chBJenSChvalene";
            this.chBJenSChvalene.Tag = "X";
            this.chBJenSChvalene.UseVisualStyleBackColor = true;
            // 
            // chBDAtumSChvaleni
            // 
            resources.ApplyResources(this.chBDAtumSChvaleni, "chBDAtumSChvaleni");
            this.chBDAtumSChvaleni.Name = "chBDAtumSChvaleni";
            this.chBDAtumSChvaleni.Tag = "X";
            this.chBDAtumSChvaleni.UseVisualStyleBackColor = true;
            this.chBDAtumSChvaleni.CheckedChanged += new System.EventHandler(this.chBDAtumSChvaleni_CheckedChanged);
            // 
            // chBrazeniZBV
            // 
            resources.ApplyResources(this.chBrazeniZBV, "chBrazeniZBV");
            this.chBrazeniZBV.Name = "chBrazeniZBV";
            this.chBrazeniZBV.Tag = "X";
            this.chBrazeniZBV.UseVisualStyleBackColor = true;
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
            this.aspePanel2.Controls.Add(this.chBZmena132);
            this.aspePanel2.HeaderHeight = 24;
            this.aspePanel2.HomeLocation = new System.Drawing.Point(362, 422);
            this.aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel2.Name = "aspePanel2";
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
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 422);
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
            // ucZBV_dle_SGR_18_2023_TORLADOR
            // 
            this.Controls.Add(this.chBCislo1);
            this.Controls.Add(this.chBPril11);
            this.Controls.Add(this.chbTridDatumSchvaleni);
            this.Controls.Add(this.chBJenSChvalene);
            this.Controls.Add(this.chBDAtumSChvaleni);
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
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.Name = "ucZBV_dle_SGR_18_2023_TORLADOR";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.aspePanel2.ResumeLayout(false);
            this.aspePanel2.PerformLayout();
            this.aspePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.asPanelZhotVHl.ResumeLayout(false);
            this.asPanelZhotVHl.PerformLayout();
            this.asPanelZhotovitelvZahlavi.ResumeLayout(false);
            this.asPanelZhotovitelvZahlavi.PerformLayout();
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
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
