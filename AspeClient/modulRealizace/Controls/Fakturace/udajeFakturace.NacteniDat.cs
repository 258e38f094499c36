/*
 * Loads one invoice into the editing control and sets the control's state from project settings,
 * global parameters and the invoice row. The caller passes a DataSet: table 0 holds the header
 * row, table 1 the items and an optional table 2 the subcontracts. The tree object supplies the
 * variant, the configuration and shared lookup tables. The method first reads project and variant
 * properties, prepares both calculation helpers and the lookup filters, and shows or hides the
 * contract section. It then fills the header fields, binds the grids and finally decides whether
 * the form is locked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.modulCiselniky;
using AspeClient.modulDMS;
using AspeClient.Rozpocet;
using AspeClient.modulWorkflow;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeShared;
namespace AspeClient.modulRealizace.Controls.Fakturace
{
    public partial class udajeFakturace : ProVypocetFA
    {
        /// <summary>
        /// Preconditions: the tree's selected node must carry an IFakturace tag, and table 0 of _ds
        /// must have a row. The tag is used straight away for SetSumaZdroju, and the final lock
        /// check reads Rows[0] unconditionally. vypocetFakturace1 works on the whole invoice and
        /// gets the header row. vypocetFakturace2 works on the current item and gets the row found
        /// in table 1.
        /// </summary>
        public void _NastavData(DataSet _ds, StromFakturace fak, bool _pocitatZhora)
        {
            // Both flags stay raised while fields are filled. NacitamData is lowered briefly
            // around binding the item grid and for good at the end of the header block. If table 0
            // has no rows, that block is skipped, so neither flag is reset by this method.
            NacitamData = true;
            NePrepocitavejZalohu = true;

            // Both helpers are bound to the same variant before any rounding, discount or VAT mode
            // is pushed into them.
            vypocetFakturace1.Init(fak.hlavni.varianta);
            vypocetFakturace2.Init(fak.hlavni.varianta);

            vypocetFakturace1._modulRealizace = this.modulRealizace;

            // One call reads every project-level setting used below from the variant's parent, all
            // from a single row. The isnull(...,0) alias turns a missing association type into 0,
            // so the Convert.ToInt32 on typ_sdruzeni cannot meet DBNull.
            DataSet ds_pom = fak.hlavni.varianta.Parent.VratVlastnosti(new string[] { "pocet_des_celk_oc_pr_cerp", "typ_pozastavka", "typ_valorizace", "teldarel_EUfondy", "isnull(typ_sdruzeni,0) as typ_sdruzeni" });
            DataRow dr_row = ds_pom.Tables[0].Rows[0];
            // The result may be DBNull or a non-bool value. The EU-funds test below treats
            // anything that is not a bool as false.
            object oo = GlobalObj.modulAspeI.VratHodnotu("teldarel_parametry", "g_param", "kod>0");

            // EU-funds mode needs two things. The global switch must be on (TELDAREL, or a boolean
            // g_param), and the project's own teldarel_EUfondy flag must be true. A DBNull in
            // either counts as false.
            this.TELDAREL_EU_Fondy = (ModulASPESpravce.TELDAREL || (oo is bool ? Convert.ToBoolean(oo) : false)) && (dr_row["teldarel_EUfondy"] is bool ? Convert.ToBoolean(dr_row["teldarel_EUfondy"]) : false);
            // If the tag is not an IFakturace, the as-cast gives null, and the next call throws
            // NullReferenceException.
            modFakturace = fak.treeView1.SelectedNode.Tag as IFakturace;

            vypocetFakturace1.SetSumaZdroju(modFakturace.Kod);

            // A nonzero association type loads the association members for the variant's record
            // key before NastavDodavatele runs. With 0, dsClenoveSdruzeni is left as it was.
            typSdruzeni = Convert.ToInt32(dr_row["typ_sdruzeni"]);
            if (typSdruzeni != 0)
            {
                dsClenoveSdruzeni = fak.hlavni.varianta.VratClenoveSdruzeni(((IRstrom)fak.hlavni.varianta).KodVety);
                NastavDodavatele();
            }

            // Both phase controls are enabled on every load. Later, entry type 0 disables cBFaze
            // again, but only in EU-funds mode.
            FazeTELDAREL.Enabled = true;
            cBFaze.Enabled = true;
            if (TELDAREL_EU_Fondy)
            {
                FazeTELDAREL.Visible = true;
                cBFaze.Visible = true;
                // The stored phase is matched against dtVyctoveTypy in "poradi" order, and the
                // loop count becomes the combo index. This assumes the combo lists the same rows
                // in the same order. Example: sorted hodnota values 5, 7, 9 and a stored phase of
                // 7 give SelectedIndex 1. With no match or an empty table, the selection is left
                // unchanged.
                if (_ds.Tables[0].Rows[0]["typ_teldarel_faze_ZP"] is int)
                {
                    if ((dtVyctoveTypy != null) && (dtVyctoveTypy.Rows.Count > 0))
                    {
                        int i = 0;
                        foreach (DataRow dr in dtVyctoveTypy.Select("", "poradi"))
                        {
                            if ((int)dr["hodnota"] == (int)_ds.Tables[0].Rows[0]["typ_teldarel_faze_ZP"])
                            {
                                cBFaze.SelectedIndex = i;
                                break;
                            }
                            i++;
                        }
                    }
                }
                else
                {
                    // A non-int phase, such as DBNull on a new invoice, selects the second entry.
                    cBFaze.SelectedIndex = 1;
                }
            }
            else
            {
                // Outside EU-funds mode, the phase combo is cleared as well as hidden, so no stale
                // phase remains selected.
                FazeTELDAREL.Visible = false;
                cBFaze.SelectedIndex = -1;
                cBFaze.Visible = false;
            }

            // The second property read comes from the variant itself. It supplies the key, k_sr,
            // the TELDAREL type fields and the drawdown-closing settings.
            ds_pom = ((IPrvek)fak.hlavni.varianta).VratVlastnosti(new string[] { "kod", "k_sr", "typ_varianty", "typ_hgm", "k_varianta_matrice ", "uzavirat_cerpani", "dat_uzaverky_fa" });
            DataRow r= ds_pom.Tables[0].Rows[0];
            // DBNull in uzavirat_cerpani counts as false, and a missing closing date becomes
            // DateTime.MinValue. Each lock check also requires uzavirat_cerpani, so those defaults
            // never lock the form.
            typ_pozastavka = Convert.ToBoolean(dr_row["typ_pozastavka"]);
            ValorizaceZvlast = Convert.ToBoolean(dr_row["typ_valorizace"]);
            uzavirat_cerpani = r["uzavirat_cerpani"] is bool ? Convert.ToBoolean(r["uzavirat_cerpani"]) : false;
            dat_uzaverky = r["dat_uzaverky_fa"] is DateTime ? Convert.ToDateTime(r["dat_uzaverky_fa"]).Date : DateTime.MinValue.Date;
            // cBTypFa uses fixed positions: 0 is a regular invoice, 1 an advance invoice and 2 a
            // valorization invoice. The third item is removed when valorization is not billed
            // separately. It is added back only when exactly two items exist, so repeated loads
            // never add it twice.
            if (ValorizaceZvlast == false)
            {
                if (cBTypFa.Items.Count > 2)
                    cBTypFa.Items.RemoveAt(2); // smazat valorizační fa              
            }
            else
            {
                if (cBTypFa.Items.Count == 2)
                    cBTypFa.Items.Add("Valorizační faktura");
            }

            // ob (k_sr) drives the two type filters below. varianta_kod is used later to set up
            // the object selection.
            object ob = r["k_sr"];
            int varianta_kod = (int)r["kod"];
            // nastavit zaokrouhlení uživateli
            vypocetFakturace1.Zaokrouhli(2);
            ZaokrDesOcPrCerp = Convert.ToInt32(dr_row["pocet_des_celk_oc_pr_cerp"]);
            vypocetFakturace2.Zaokrouhli(Convert.ToInt32(dr_row["pocet_des_celk_oc_pr_cerp"]));
            _pocet = Convert.ToInt32(dr_row["pocet_des_celk_oc_pr_cerp"]);
            // k_sr is written straight into the filter text with string.Format. When k_sr is not
            // an int, as with DBNull, the lookup is restricted to kod = -1.
            if (ob is int)
            {
                bool pouzij_kod = false;
                if (ModulASPESpravce.TELDAREL)
                {
                    try
                    {
                        // The wider filter, which also allows typ_vypoctu 2, applies only to
                        // TELDAREL variants of type 1 and hgm 1 that are linked to a matrix. Any
                        // read or convert error keeps the narrower filter.
                        if (Convert.ToInt32(r["typ_varianty"]) == 1 && Convert.ToInt32(r["typ_hgm"]) == 1 && r["k_varianta_matrice"] != DBNull.Value)
                            pouzij_kod = true;
                    }
                    catch { }
                }
                if (pouzij_kod)
                    ucAutoLookUpTextBox2.ExpressionFilter = string.Format("kod = ANY(SELECT k_typ_sr from c_sr_pol where k_sr = {0} and ((typ_vypoctu = 0) or (typ_vypoctu = 1)  or (typ_vypoctu = 2))) AND pouzivat = 1", ob);
                else
                    ucAutoLookUpTextBox2.ExpressionFilter = string.Format("kod = ANY(SELECT k_typ_sr from c_sr_pol where k_sr = {0} and ((typ_vypoctu = 0) or (typ_vypoctu = 1))) AND pouzivat = 1", ob);
            }
             else
                ucAutoLookUpTextBox2.ExpressionFilter = "kod = -1";
            
            // This always uses the narrower filter, even when the lookup above was widened. It
            // also runs when k_sr is not an int, and then matches no types.
            ds_pom = fak.hlavni.varianta.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka" }, String.Format("kod = ANY(SELECT k_typ_sr from c_sr_pol where k_sr = {0} and ((typ_vypoctu = 0) or (typ_vypoctu = 1))) AND pouzivat = 1", ob is int ? ob : "NULL"));
            // htTypySR is reused across loads: it is cleared, or created with the row count as
            // capacity. Hashtable.Add throws ArgumentException on a duplicate key, so each kod in
            // the result must be distinct.
            if (htTypySR == null)
                htTypySR = new System.Collections.Hashtable(ds_pom.Tables[0].Rows.Count);
            else
                htTypySR.Clear();
            foreach (DataRow row in ds_pom.Tables[0].Rows)
            {
                htTypySR.Add(row["kod"], row["znacka"]);
            }
            // From here on, the control's fields refer to the caller's objects. ds is the same
            // DataSet as _ds, and the stage and PKV tables are shared with the tree object.
            // initHashTablePolozky runs only after they are assigned.
            ds = _ds;
            _conf = fak.conf;
            stromFakturace = fak;
            htEtapy = fak.htEtapy;
            htPKV = fak.htPKV;
            htPKVTyp = fak.htPKVTyp;
            initHashTablePolozky();
            modFakturace = fak.treeView1.SelectedNode.Tag as IFakturace;
            varianta = fak.hlavni.varianta;
            // zjisti, jestli bude smlouva se VELNEVIO viditelná
            DataSet dsGP = ModulASPESpravce.VratGParam();
            // A missing or DBNull "velnevio" parameter counts as off.
            if (!(dsGP.Tables[0].Rows[0]["velnevio"] is bool) || (bool)dsGP.Tables[0].Rows[0]["velnevio"] == false)
            {
                // vypnout viditelnost zálozky rozpis
                if (tabControl1.TabPages.Contains(this.tabRozpis))
                    tabControl1.TabPages.Remove(this.tabRozpis);
                ucLookUpSmlouvaVELNEVIO.Visible = false;
                label50.Visible = false;
                button13.Visible = false;
                label56.Visible = false;
                dt_zprava.Visible = false;

                // Without the contract row, the checkbox moves up from y 169 to y 144 and the
                // panel shrinks from 96 to 68. The description box then shows "poznamka". With the
                // section on, it shows "doplnujici_popis" under its own header.
                chBNEzaokrouhlovatDPH.Location = new Point(691,144);
                dropDownPanel1.Height = 68;
                aspeDescriptionDDP1.Text = ds.Tables[0].Rows[0]["poznamka"].ToString().Trim();
            }
            else
            {
                if (!tabControl1.TabPages.Contains(this.tabRozpis))
                    tabControl1.TabPages.Add(this.tabRozpis);
                ucLookUpSmlouvaVELNEVIO.Visible = true;
                label50.Visible = true;
                button13.Visible = true;
                chBNEzaokrouhlovatDPH.Location = new Point(691, 169);
                ucLookUpSmlouvaVELNEVIO.likeTextBox.ReadOnly = true;
                dropDownPanel1.Height = 96;
                // A saved invoice fetches its contract by invoice kod. Text and key come from row
                // 0 of the second result table, but only when it has a "smlouva" column. Otherwise
                // both are cleared. The Tag holds k_smlouva.
                if (ds.Tables[0].Rows[0]["kod"] != DBNull.Value)
                {
                    dsVELNEVIO = varianta.SmlouvaFakturaVELNEVIO((int)(ds.Tables[0].Rows[0]["kod"]));
                    if (dsVELNEVIO.Tables[1].Columns.Contains("smlouva"))
                    {
                        ucLookUpSmlouvaVELNEVIO.likeTextBox.Text = dsVELNEVIO.Tables[1].Rows[0]["smlouva"].ToString();
                        ucLookUpSmlouvaVELNEVIO.Tag = dsVELNEVIO.Tables[1].Rows[0]["k_smlouva"];
                    }
                    else
                    {
                        ucLookUpSmlouvaVELNEVIO.likeTextBox.Text = "";
                        ucLookUpSmlouvaVELNEVIO.Tag = null;
                    }
                }
                else
                {
                    // A new, unsaved invoice has no kod yet. Null is passed so dsVELNEVIO is still
                    // filled for later use.
                    dsVELNEVIO = varianta.SmlouvaFakturaVELNEVIO(null);
                    ucLookUpSmlouvaVELNEVIO.likeTextBox.Text = "";
                    ucLookUpSmlouvaVELNEVIO.Tag = null;
                }
                // SV-644
                if ((ds.Tables[0].Rows[0]["dat_platby"] == null) || (ds.Tables[0].Rows[0]["dat_platby"] == DBNull.Value))
                {
                    label56.Visible = dt_zprava.Visible = false;
                }
                else
                {
                    label56.Visible = dt_zprava.Visible = true;
                }

                aspeDescriptionDDP1.HeaderText = "Doplňující popis";
                aspeDescriptionDDP1.Text = ds.Tables[0].Rows[0]["doplnujici_popis"].ToString().Trim();
            }
            // The note button shows as filled only when "poznamka" has non-blank text. A DBNull
            // note gives empty text and so counts as empty.
            btnPoznamka.EmptyORFull = ((ds.Tables[0].Rows[0]["poznamka"].ToString().Trim() == String.Empty) || (ds.Tables[0].Rows[0]["poznamka"] == DBNull.Value)) ? false : true;

            // dsEtapy is rebuilt empty on every load, with one table of an int kod and a string
            // znacka.
            dsEtapy = new DataSet();
            dsEtapy.Tables.Add();
            dsEtapy.Tables[0].Columns.Add("kod", typeof(int));
            dsEtapy.Tables[0].Columns.Add("znacka", typeof(string));

            //nastavit datasource pro vyber objektu
            vyberObjektu1.InicializujVariantu(varianta_kod);

            nactiJmenaPolozekDoComboBoxu();
            // Everything down to the end of this block needs a header row. The inner test repeats
            // the outer one.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The type combo starts at 0 (regular). It moves to 2 when valorizacni_f is
                    // true, then to 1 when zalohova_f is true. The advance check runs last, so a
                    // row with both flags true ends at index 1 while ValorizacniFA stays true.
                    cBTypFa.SelectedIndex = 0;
                    ValorizacniFA = false;
                    // řadový faktura
                    if (ds.Tables[0].Rows[0]["valorizacni_f"] is bool)
                    {
                        if ((bool)ds.Tables[0].Rows[0]["valorizacni_f"] == true)
                        {
                            cBTypFa.Enabled = true;
                            cBTypFa.SelectedIndex = 2;
                            ValorizacniFA = true;
                        }
                    }
                    // DBNull in sleva_bez_valor is read as unchecked. The same discount mode is
                    // then pushed into both helpers.
                    if (ds.Tables[0].Rows[0]["sleva_bez_valor"] is bool)
                    {
                            SlevaBezValor = Convert.ToBoolean(ds.Tables[0].Rows[0]["sleva_bez_valor"]);
                    }
                    else
                    {
                        // hodnota není zaškrtnutá, protože tam je NULL
                        SlevaBezValor = false;
                    }
                    vypocetFakturace1.NastavVypocetSlevy(SlevaBezValor);
                    vypocetFakturace2.NastavVypocetSlevy(SlevaBezValor);
                    // The stored VAT mode is used directly as the combo index. The same value,
                    // cast to byte, is copied to both helpers and to this control's prenes_DPH.
                    cBTypDph.SelectedIndex = GlobalObj.VratJakoIntIDBnull(ds.Tables[0].Rows[0]["prenes_DPH"]);
                    vypocetFakturace1._prenes_DPH = vypocetFakturace2._prenes_DPH = prenes_DPH = (byte)cBTypDph.SelectedIndex;
                    if (ds.Tables[0].Rows[0]["zalohova_f"] is bool)
                    {
                        if ((bool)ds.Tables[0].Rows[0]["zalohova_f"] == true)
                        {
                            cBTypFa.SelectedIndex = 1;
                        }
                    }
                    tb_rok.Enabled = true;
                    tb_rok.Value = ds.Tables[0].Rows[0]["rok"].ToString();
                    NactiComboDPHObdobi(ds.Tables[0].Rows[0]);
                    tb_znacka.Value = ds.Tables[0].Rows[0]["znacka"];
                    tb_doklad.Value = ds.Tables[0].Rows[0]["uc_doklad"];
                    tb_fak_obd.Value = ds.Tables[0].Rows[0]["fa_obd"];
                    // rok and mesic must hold integers here, because no catch guards these
                    // conversions. With drawdown closing on, the picker shows the full "vystaveni"
                    // date. Otherwise it shows month and year, built as day 1 of that month; for
                    // example, mesic 4 gives the first day of the fourth month. oldVystaveni keeps
                    // the loaded value.
                    object oRok = Convert.ToInt32(ds.Tables[0].Rows[0]["rok"].ToString());
                    object oMesic = Convert.ToInt32(ds.Tables[0].Rows[0]["mesic"].ToString());
                    if (uzavirat_cerpani)
                    {
                        aspeDateTimePicker1.CustomFormat = "dd/MM/yyyy";
                        aspeDateTimePicker1.Value = ds.Tables[0].Rows[0]["vystaveni"];
                    }
                    else
                    {
                        aspeDateTimePicker1.CustomFormat = "MM/yyyy";
                        aspeDateTimePicker1.Value = new DateTime((int)oRok, (int)oMesic, 1);
                    }
                    oldVystaveni = Convert.ToDateTime(aspeDateTimePicker1.Value);
                    try
                    {
                        // The month combo is zero-based, so mesic 4 gives index 3. Blank,
                        // non-numeric or rejected values fall into the catch and clear the
                        // selection.
                        int mesic = Convert.ToInt32(ds.Tables[0].Rows[0]["mesic"].ToString().Trim());
                        cb_mesic.SelectedIndex = mesic - 1;
                    }
                    catch
                    {
                        cb_mesic.SelectedIndex = -1;
                    }
                    dt_vystaveni.Value = ds.Tables[0].Rows[0]["vystaveni_tisk"];
                    c1TextBox1.Value = ds.Tables[0].Rows[0]["por_cislo"];
                    c1TextBox1.ReadOnly = false;
                    dt_odeslani.Value = ds.Tables[0].Rows[0]["odeslani"];
                    dt_splatnost.Value = ds.Tables[0].Rows[0]["splatnost"];
                    dt_zaplaceno.Value = ds.Tables[0].Rows[0]["dat_platby"];
                    // The source-breakdown year is set only for a saved invoice that has a payment
                    // date and that the variant reports as broken down by source. It is the
                    // payment year, parsed from the picker's value text; otherwise it is null.
                    if (ds.Tables[0].Rows[0]["kod"] is int && ds.Tables[0].Rows[0]["dat_platby"] is DateTime && varianta.MaFakturaRozpisPodleZdrojuVELNEVIO((int)ds.Tables[0].Rows[0]["kod"]))
                        this.RokRozpisuZdrojuVELNEVIO = DateTime.Parse(dt_zaplaceno.Value.ToString()).Year;
                    else
                        this.RokRozpisuZdrojuVELNEVIO = null;
                    // dt_zpravaValue keeps the loaded message date alongside the picker.
                    dt_zprava.Value = dt_zpravaValue = ds.Tables[0].Rows[0]["zprava_velnevio"];
                    // dt_zaplacenoIsNull records whether the payment date was empty at load time.
                    if ((dt_zaplaceno.Value == null) || (dt_zaplaceno.Value == DBNull.Value))
                    {
                        dt_zaplacenoIsNull = true;
                    }
                    else
                    {
                        dt_zaplacenoIsNull = false;
                    }
                    //SV-644
                    if (ds.Tables[0].Rows[0]["ks"] != DBNull.Value)
                        aspeTextBox11.Text = ds.Tables[0].Rows[0]["ks"].ToString();
                    else
                        aspeTextBox11.Text =stromFakturace.hlavni.varianta.VratKonstantniSymbolIJakoDBNull().ToString();
                    aspeTextBox14.Text = ds.Tables[0].Rows[0]["ss"].ToString();
                    tb_isprofin.txtBox.Text = ds.Tables[0].Rows[0]["isprofin"].ToString();
                    dt_zdan_obd.Value = ds.Tables[0].Rows[0]["zdan_obd"];
                    tBVarSymbol1.Text = ds.Tables[0].Rows[0]["var_symbol"].ToString();
                    tBCZCPA.Text = ds.Tables[0].Rows[0]["czcpa"].ToString();
                    nastavTag(button4, ds.Tables[0].Rows[0]["k_ucet_obj2"]);
                    nastavTag(tb_k_zakazka, (ds.Tables[0].Rows[0]["k_varianta"]));
                    // The company role decides which party goes where. A contractor-side company
                    // shows the supplier on the left and the investor on the right. Otherwise the
                    // investor is on the left. For an association, the right box is relabelled and
                    // shows the member supplier who issues this invoice header.
                    if (RoleFirmy.TypFirmy() == TYP_FIRMY.Zhotovitelska)
                    {
                        nastavTag(tb_k_investor1.likeTextBox, (ds.Tables[0].Rows[0]["k_dodavatel"]));
                        nastavTag(tbk_investorPravy.likeTextBox, (ds.Tables[0].Rows[0]["k_investor"]));
                    }
                    else
                    {
                        // při sdružení hlavičku faktury vystavuje konkrétní člen sdružení
                        if (typSdruzeni != 0)
                        {
                            this.label21.Text = StringResource.GetString("strSupplier");
                            this.label21.Visible = true;
                            this.tbk_investorPravy.Visible = true;
                            nastavTag(tbk_investorPravy.likeTextBox, (ds.Tables[0].Rows[0]["k_dodavatel"]));
                        }
                        nastavTag(tb_k_investor1.likeTextBox, (ds.Tables[0].Rows[0]["k_investor"]));
                    }
                    tb_smlouva.Value = ds.Tables[0].Rows[0]["smlouva"];
                    tb_za_objednatele.Value = ds.Tables[0].Rows[0]["smlouva_objednatel"];
                    c1TextBox39.Value = ds.Tables[0].Rows[0]["fce_zhotovitel"];
                    c1TextBox40.Value = ds.Tables[0].Rows[0]["za_zhotovitele"];
                    c1TextBox38.Value = ds.Tables[0].Rows[0]["za_objednatele"];
                    c1TextBox37.Value = ds.Tables[0].Rows[0]["fce_objednatel"];
                    // Outside TELDAREL, the ID box gets DBNull's text, which is an empty string.
                    if (ModulASPESpravce.TELDAREL)
                        tbID.Text = ds.Tables[0].Rows[0]["ID"].ToString();
                    else
                        tbID.Text = DBNull.Value.ToString();
                    // These try blocks turn a DBNull cast failure into a default. No-rounding of
                    // VAT becomes checked, the final-invoice flag unchecked, and the entry type
                    // unselected (-1). The VAT choice is then mirrored into the header helper's
                    // own checkbox.
                    try
                    {
                        chBNEzaokrouhlovatDPH.Checked = (bool)ds.Tables[0].Rows[0]["nezaokrouhlovat_dph"];
                    }
                    catch
                    {
                        chBNEzaokrouhlovatDPH.Checked = true;
                    }
                    vypocetFakturace1.chBNEzaokrouhlovatDPH.Checked = chBNEzaokrouhlovatDPH.Checked;
                    try
                    {
                        checkBoxKonecnaFaktura.Checked = (bool)ds.Tables[0].Rows[0]["teldarel_final_fa"];
                    }
                    catch
                    {
                        checkBoxKonecnaFaktura.Checked = false;
                    }
                    try
                    {
                        cb_typ_zadani.SelectedIndex = (int)ds.Tables[0].Rows[0]["typ_zadani"];
                    }
                    catch
                    {
                        cb_typ_zadani.SelectedIndex = -1;
                    }
                    // Entry type 0 locks the phase combo in EU-funds mode. Otherwise it is
                    // re-enabled there. Outside that mode the combo stays enabled but hidden.
                    if (cb_typ_zadani.SelectedIndex == 0 && TELDAREL_EU_Fondy)
                    {
                        cBFaze.Enabled = false;
                    }
                    else
                    {
                        if (TELDAREL_EU_Fondy)
                            cBFaze.Enabled = true;
                    }
                    // A DBNull in "zapocitatelna" leaves the offsettable box checked by default.
                    try
                    {
                        chBZapocitatelna.Checked = (bool)ds.Tables[0].Rows[0]["zapocitatelna"];
                    }
                    catch
                    {
                        chBZapocitatelna.Checked = true;
                    }
                    chBZapocitatelna.Enabled = true;

                    // When the project does not track offsettable drawdown, the box is forced
                    // checked and hidden. Otherwise it is read from "zapocitatelne" (not
                    // "zapocitatelna" above). A DBNull there keeps the value read above.
                    if (GlobalObj.VratJakoIntIDBnull(varianta.VratVlastnost("cerp_zapocitatelne")) == 0)
                    {
                        chBZapocitatelna.Checked = true;
                        chBZapocitatelna.Visible = false;
                    }
                    else
                    {
                        chBZapocitatelna.Visible = true;
                        if (ds.Tables[0].Rows[0]["zapocitatelne"] is bool)
                            chBZapocitatelna.Checked = (bool)ds.Tables[0].Rows[0]["zapocitatelne"];
                        // With entry type 0, the offsettable box shows its value but cannot be
                        // changed.
                        if (GlobalObj.VratJakoIntIDBnull(ds.Tables[0].Rows[0]["typ_zadani"]) == 0)
                        {
                            chBZapocitatelna.Enabled = false;
                        }
                        else
                        {
                            chBZapocitatelna.Enabled = true;
                        }
                    }

                    //SV-802
                    c1DateDatumSmlouvy.Value = ds.Tables[0].Rows[0]["datum_smlouvy"];
                    c1DateDatumSmlouvyObj.Value = ds.Tables[0].Rows[0]["datum_smlouvy_obj"];

                    // The header helper receives the header row together with the retention,
                    // valorization and VAT settings. Its base amount is later passed to the CDS
                    // tab.
                    vypocetFakturace1.NactiData(ds.Tables[0].Rows[0], GlobalObj.VratJakoIntIDBnull(dr_row["typ_pozastavka"]) == 0 ? false : true, ValorizacniFA, prenes_DPH);
                    c1TextBox40.Value = ds.Tables[0].Rows[0]["za_zhotovitele"];
                    c1TextBox38.Value = ds.Tables[0].Rows[0]["za_objednatele"];
                    c1TextBox36.Value = ds.Tables[0].Rows[0]["kde"];
                    c1TBSpravceFa77.Value = ds.Tables[0].Rows[0]["spravce_fa_torlador"];
                    c1TextBox37.Value = ds.Tables[0].Rows[0]["fce_objednatel"];
                }
                // The items table is bound through a DataView of current rows. NacitamData is
                // lowered only while the grid gets its data source and the VRN object is cleared,
                // then raised again for nastavFlex. An empty view resets the item helper.
                if (ds != null && ds.Tables.Count > 1)
                {
                    dtPolozky = ds.Tables[1];
                    dvPolozky = new DataView(dtPolozky, "", "", DataViewRowState.CurrentRows);
                    NacitamData = false;
                    c1FlexGrid1.DataSource = dvPolozky;
                    if (dvPolozky.Count < 1)
                        vypocetFakturace2.VynulujData();

                    VycistiVRNObject();
                    NacitamData = true;
                    nastavFlex();

                    if (ds != null && ds.Tables.Count > 1)
                    {
                        // A third table, when present, holds the subcontracts. It is bound to the
                        // second grid and kept in dtSubdodavky.
                        if (ds.Tables.Count > 2)
                        {
                            dtSubdodavky = ds.Tables[2];
                            c1FlexGrid2.DataSource = ds.Tables[2];
                        }
                    }

                    // When the grid's current row has an int kod, the subcontract grid is set for
                    // that kod and the VRN object is filled from the first item row. Otherwise it
                    // gets -1, and the item helper and VRN object are reset.
                    if (c1FlexGrid1.Row > 0 && c1FlexGrid1[c1FlexGrid1.Row, "kod"] is int)
                    {
                        nastavFlexSubdodavek((int)c1FlexGrid1[c1FlexGrid1.Row, "kod"]);
                        NastavVRNObject(dtPolozky.Rows[0]);
                    }
                    else
                    {
                        nastavFlexSubdodavek(-1);
                        vypocetFakturace2.VynulujData();
                        VycistiVRNObject();
                    }
                }
                else
                {
                    vypocetFakturace2.VynulujData();
                    VycistiVRNObject();
                }
                // VAT display follows the configuration. zmeneno is reset to false only after
                // every field has been filled.
                zobrazDPHDleConf();
                zmeneno = false;
                this.PridejZalozku_Rozpis();
                // Only when the classification tab is the selected one does the code check for a
                // class of type 1 on the variant's record. With none found, rozpis_aktual is
                // false, a warning is shown and the first tab is selected.
                if (this.tabControl1.SelectedTab == this.tabControl1.TabPages["tabPage4"])
                {
                    DataSet tabZatrideni = varianta.ProvedPrikazVracejiciData("select top 1 1 from c_zatrideni where k_veta1=" + ((IRstrom)varianta).KodVety + " and k_typ_zatrideni in (select kod from c_typy_zatrideni where typ_zatrideni=1)");
                    if ((tabZatrideni != null) && (tabZatrideni.Tables.Count > 0) && (tabZatrideni.Tables[0].Rows.Count > 0))
                    {
                        rozpis_aktual = true;
                    }
                    else
                    {
                        rozpis_aktual = false;
                        MessageBox.Show(StringResource.GetString("strYadaniInvestora"), StringResource.GetString("strUpoyorneni"));
                        tabControl1.SelectedIndex = 0;
                    }
                }
                // If the CDS tab exists and is already set up, it receives the mark, month text,
                // year and header base amount. It is disabled when the closing date is on or after
                // the issue date, or when the invoice belongs to an association invoice
                // (k_fa_Sdruzeni > 0).
                if ((tabControl1.TabPages["tabTORLADOR_CDS"] != null) && (!btbCDS_Nastaveno))
                {
                    tabControl1.TabPages["tabTORLADOR_CDS"].Select();
                }
                if ((this.tabControl1.TabPages["tabTORLADOR_CDS"] != null) && (btbCDS_Nastaveno))
                {
                    this.ucUdajeTORLADOR_CDS.strZnacka = tb_znacka.Text;
                    this.ucUdajeTORLADOR_CDS.strMesic = (string)cb_mesic.SelectedItem;
                    this.ucUdajeTORLADOR_CDS.strRok = tb_rok.Text;
                    this.ucUdajeTORLADOR_CDS.dcCena = vypocetFakturace1.dcZaklad1;
                    if ((uzavirat_cerpani && dat_uzaverky.Date >= Convert.ToDateTime(ds.Tables[0].Rows[0]["vystaveni"]).Date) || GlobalObj.VratJakoIntIDBnull(ds.Tables[0].Rows[0]["k_fa_Sdruzeni"]) > 0)
                    {
                        ucUdajeTORLADOR_CDS.Enabled = false;
                    }
                }
                nastavEnabledProPolozky();
                
                // Buttons 5 to 7 follow the write right, and any exception here is ignored.
                try
                {
                    if (GlobalObj.PravoZapisu)
                    {
                        button5.Enabled = true;
                        if (button6.Enabled)
                            button6.Enabled = true;
                        button7.Enabled = true;
                    }
                    else
                    {
                        button5.Enabled = false;
                        button6.Enabled = false;
                        button7.Enabled = false;
                    }
                }
                catch { }

                // Lowering both flags before reloading the item helper lets its values be handled
                // as normal input.
                this.NacitamData = false; // už mám vstup
                NePrepocitavejZalohu = false;

                // The item helper reloads from the row that najdiRow returns for table 1 and 0,
                // using the project's retention flag read earlier.
                if (c1FlexGrid1.Row > 0 && c1FlexGrid1[c1FlexGrid1.Row, "kod"] is int)
                {
                    AktRow = this.najdiRow(ds.Tables[1], 0);
                    vypocetFakturace2.NactiData(AktRow, typ_pozastavka, ValorizacniFA, prenes_DPH);
                }

            }
            // Editing and these buttons are switched on for every load, including when a
            // write-right setting above turned them off. The lock decision below is then applied
            // through NastavReadOnly.
            tb_znacka.ReadOnly = false;
            c1FlexGrid1.AllowEditing = true;
            button6.Enabled = true;
            button7.Enabled = true;
            button5.Enabled = true;
            c1FlexGrid3.AllowEditing = true;
            button8.Enabled = true;
            button3.Enabled = true;
            // The form is locked when drawdown closing is on and the closing date is on or after
            // the picker's date, or when the invoice belongs to an association invoice. Example:
            // in month mode the picker holds day 1 of the month, so any closing date in that month
            // or later locks it.
            if ((uzavirat_cerpani && dat_uzaverky.Date >= Convert.ToDateTime(aspeDateTimePicker1.Value).Date) || GlobalObj.VratJakoIntIDBnull(ds.Tables[0].Rows[0]["k_fa_Sdruzeni"]) > 0)
            {
                NastavReadOnly(true);
            }
            else
            {
                NastavReadOnly(false);
            }
            // SV-990
            if ((dsGP.Tables[0].Rows[0]["velnevio"] is bool) && ((bool)dsGP.Tables[0].Rows[0]["velnevio"] == true)&& ((dsGP.Tables[0].Rows[0]["kontrolni_db"] != DBNull.Value)
                && (dsGP.Tables[0].Rows[0]["kontrolni_db"] != null) && (this.modFakturace.ExistujeFakturaVKontrolniDB())))
            {
                tb_znacka.ReadOnly = true;
            }
        }
    }
}
