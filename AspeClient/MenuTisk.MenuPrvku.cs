/*
 * Builds the print-report menu for the selected tree element by filling the shared CurrentMenuArgs
 * from the static report list sestavy and the static submenu table. A report is kept only when it
 * suits the current module and the element's node types. Per-report rules then drop it, or set its
 * Enabled flag, from the element's variant, contract and invoice properties, licences and global
 * switches. Each kept report is added as a top-level command or grouped under a command of its
 * submenu row. In favourites mode only the user's favourite report versions are listed, flat,
 * followed by a settings entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AspeClient.modulAspe;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient
{
    public sealed partial class MenuTisk
    {
        /// <summary>
        /// Rebuilds the menu from scratch on every call. The result is left in CurrentMenuArgs,
        /// which each PridejCommand call replaces with its return value. The rules read element
        /// properties through VratVlastnost or VratVlastnosti, so one call can make many property
        /// reads. Act.Enabled is stored on the shared Sestava objects, so a value set here stays on
        /// that report until a later rule sets it again.
        /// </summary>
        [Modify("XY", "1.2.2005", TypUpravy.Zmena, Popis = "predelano vytvareni menu")]
        public static void GenerujMenu(ToolBarButtonMenuEventArgs _tbbc, IPrvek akt_prvek, TYP_MODULU akt_modul)
        {

            // CurrentMenuArgs is set before the early returns below, so when there is no usable
            // element the caller gets back its own args with nothing added.
            CurrentMenuArgs = _tbbc;

            // Clears the per-call state of the shared submenu table before any return. Without
            // this, commands built for the previous element would be reused and the used flags
            // would block submenus from being added again.
            foreach (DataRow radek in submenu.Tables[tab].Rows)
            {
                radek[CommandColumn] = DBNull.Value;
                radek[UsedColumn] = false;
            }

            // With no selected element the submenu table stays cleared and no report is added.
            if (akt_prvek == null)
                return;

            IPrvek prvek;
            // True for elements that lie under a variant; false for a contract or shared storage,
            // which are handled without a variant. An element of any other type without a parent
            // ends the call with an empty menu.
            bool jeDanyPrvek = true;
            if ((akt_prvek.TypPrvku == TYP_UZLU.tu_ZAKAZKA) || (akt_prvek.TypPrvku == TYP_UZLU.tu_SDILENY_ULOZISTE))
                jeDanyPrvek = false;
            else if (akt_prvek.Parent != null)
                for (prvek = akt_prvek; prvek.TypPrvku != TYP_UZLU.tu_VARIANTA; prvek = prvek.Parent) { }
            else return;

            // Favourites mode depends on which toolbar button raised the event.
            bool tiskOblibene = _tbbc.Button == ToolBarButton.TiskOblibenych;

            DataSet oblibeneSestavy = new DataSet();

            if (tiskOblibene)
            {
                // If the favourites come back null or without tables, the flag turns false and the
                // normal full menu is built instead.
                oblibeneSestavy = SdileneObjekty.ModulASPESpravce.VratTiskOblibeneUzivatele();
                tiskOblibene = oblibeneSestavy != null && oblibeneSestavy.Tables.Count > 0;
            }


            // Collects the node types from the element up to the root, for example [tu_VARIANTA,
            // tu_ZAKAZKA] for a variant whose parent is a contract. IsChildOrEqual matches each
            // report's node type against this list.
            List<TYP_UZLU> akt_typ_uzlu = new List<TYP_UZLU>();
            for (prvek = akt_prvek; prvek != null; prvek = prvek.Parent)
                akt_typ_uzlu.Add(prvek.TypPrvku);

            //zjisteni nastaveni pouzivat_kateg_dod
            prvek = akt_prvek;
            // The default is false, so a contract or shared storage, which has no variant, is
            // treated as not using supplier categories.
            object pouz_kat_dod = false;
            // Walks from the element up to its variant and reads the supplier-category setting
            // there.
            if (jeDanyPrvek)
            {
                while (prvek.TypPrvku != TYP_UZLU.tu_VARIANTA)
                {
                    prvek = prvek.Parent;
                }
                pouz_kat_dod = ((IVarianta)prvek).VratVlastnost("pouzivat_kateg_dod");
            }
            // Only a real boolean counts; DBNull or a value of another type gives false.
            bool pouz_kateg_dod = pouz_kat_dod is bool ? Convert.ToBoolean(pouz_kat_dod) : false;

            //vlastni cyklus
            foreach (Sestava act in sestavy)
            {
                //pokud je dana sestava v dane kategorii prvku a je pro dany modul
                if (SpravnyModul(act.TypModulu, akt_modul) && IsChildOrEqual(act.TypPrvku, akt_typ_uzlu))
                {
                    // In favourites mode a report is skipped unless the favourites table has a row
                    // whose report column equals the report's ID.
                    if (tiskOblibene && !(tiskOblibene && oblibeneSestavy.Tables[0].Select(String.Format("report = '{0}'", act.ID)).Length > 0))
                        continue;

                    //vytvoreni slovniku s ID a nazvem verze sestavy
                    Dictionary<int, string> slovnikVerzi = new Dictionary<int, string>();

                    // Outside favourites mode a single pseudo-version with key 0 makes the inner
                    // loop run exactly once per report.
                    if (!tiskOblibene)
                    {
                        slovnikVerzi.Add(0, "---");
                    }
                    else
                    {
                        // One entry per favourite version of this report, ordered by poradi. The
                        // kod values must be unique for a report, or Dictionary.Add throws.
                        foreach (DataRow verze in oblibeneSestavy.Tables[0].Select(String.Format("report = '{0}'", act.ID), "poradi ASC"))
                        {
                            slovnikVerzi.Add((int)verze["kod"], verze[ColumnName].ToString());
                        }
                    }

                    // All rules below run again for every version, so a report with three
                    // favourite versions is checked three times.
                    foreach (KeyValuePair<int, string> kvpVerze in slovnikVerzi)
                    {
                        //kontrola dodatecnych nastaveni
                        if (act.ID == TISK_TYP_SESTAVY.CR_3_4_TISK_NEDOKONCENE_CENY && !SdileneObjekty.ModulASPESpravce.TELDAREL) continue;
                        else if (act.ID == TISK_TYP_SESTAVY.FI_DOSLE_DOKLADY)
                        {
                            // Moves akt_prvek itself up to the variant, or to the root if there is
                            // none. Every later rule and version in this call then sees that node
                            // instead of the selected element.
                            for (; akt_prvek.TypPrvku != TYP_UZLU.tu_VARIANTA && akt_prvek.Parent != null; akt_prvek = akt_prvek.Parent) { }
                            DataSet ds = ((IPrvek)(IVarianta)akt_prvek).VratVlastnosti("isnull(cerp_zapocitatelne, 0) as cerp_zapocitatelne", "isnull(financovani_cef, 0) as financovani_cef");

                            // When the variant returns no row, the report is kept.
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                bool financovanoCEF = ds.Tables[0].Rows[0]["financovani_cef"] is bool ? Convert.ToBoolean(ds.Tables[0].Rows[0]["financovani_cef"]) : false;
                                bool cerpZapocit = ds.Tables[0].Rows[0]["cerp_zapocitatelne"] is bool ? Convert.ToBoolean(ds.Tables[0].Rows[0]["cerp_zapocitatelne"]) : false;

                                if (!(financovanoCEF && cerpZapocit))
                                    continue;
                            }
                        }
                        else if (act.ID == TISK_TYP_SESTAVY.ZBV_O_TISK_KONTROLY_PRAV)
                        {
                            for (; akt_prvek.TypPrvku != TYP_UZLU.tu_VARIANTA && akt_prvek.Parent != null; akt_prvek = akt_prvek.Parent) { }
                            object skupiny_dod = ((IVarianta)akt_prvek).VratVlastnost("SZ_pouzivat_skupiny_dod");

                            if (skupiny_dod == null || skupiny_dod == DBNull.Value || !Convert.ToBoolean(skupiny_dod))
                                continue;
                        }
                        else if (act.ID == TISK_TYP_SESTAVY.FI_J_SOUPIS_CERP_PROL_FIN)
                        {
                            for (; akt_prvek.TypPrvku != TYP_UZLU.tu_VARIANTA && akt_prvek.Parent != null; akt_prvek = akt_prvek.Parent) { }
                            DataSet ds = ((IPrvek)(IVarianta)akt_prvek).VratVlastnosti("isnull(cerp_zapocitatelne, 0) as cerp_zapocitatelne", "isnull(financovani_cef, 0) as financovani_cef");
                            // The contract status is read from the variant's parent.
                            DataSet zakazkaDS = ((IPrvek)(IZakazka)akt_prvek.Parent).VratVlastnosti("isnull(typ_stav, 0) as typ_stav");
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                bool financovanoCEF = ds.Tables[0].Rows[0]["financovani_cef"] is bool ? Convert.ToBoolean(ds.Tables[0].Rows[0]["financovani_cef"]) : false;
                                bool cerpZapocit = ds.Tables[0].Rows[0]["cerp_zapocitatelne"] is bool ? Convert.ToBoolean(ds.Tables[0].Rows[0]["cerp_zapocitatelne"]) : false;
                                int typStav = Convert.ToInt32(zakazkaDS.Tables[0].Rows[0]["typ_stav"]);

                                // Skipped only when the two financing flags are not both true and
                                // typ_stav is not 1. For example, CEF true, count flag false and
                                // typ_stav 1 keeps the report.
                                if (!(financovanoCEF && cerpZapocit) && typStav != 1)
                                    continue;
                            }
                        }
                        else if (act.ID == TISK_TYP_SESTAVY.RS_SEZNAM_AKTIVNICH_ETAP)
                        {
                            // A separate variable is used, so akt_prvek is not moved here.
                            IPrvek etapa = akt_prvek;
                            for (; etapa.TypPrvku != TYP_UZLU.tu_VARIANTA; etapa = etapa.Parent) { }
                            // Enabled only when the contract's cerpani_dodatku equals 1 and the
                            // variant is in ROZPRACOVANA state. The report stays in the menu
                            // either way.
                            if (modulAspe.GlobalObj.VratJakoIntIDBnull(((IZakazka)etapa.Parent).VratVlastnost("cerpani_dodatku")) != 1 || ((IVarianta)etapa).TypStav != Zakazky_VAR_typ_stav.ROZPRACOVANA)
                                act.Enabled = false;
                            else
                                act.Enabled = true;
                        }
                        else if (act.ID == TISK_TYP_SESTAVY.RS_26_SMLOUVA)
                        {
                            // Any exception in these lookups, including a parent that is not a
                            // variant, disables the report in the catch below.
                            try
                            {
                                // The element's parent is treated as the variant, so this rule
                                // expects the element to sit directly under a variant.
                                IVarianta var = akt_prvek.Parent as IVarianta;
                                if (modulAspe.GlobalObj.VratJakoIntIDBnull(var.VratVlastnost("cerp_zapocitatelne")) == 0)
                                {
                                    act.Enabled = false;
                                }

                                else if (akt_prvek.TypPrvku == TYP_UZLU.tu_FAKTURACE)
                                {
                                    DataSet faktDatovaBunka = ((IPrvek)(IFakturace)akt_prvek).VratVlastnosti("kod", "zalohova_f");
                                    // A row with zalohova_f equal to 1 disables the report.
                                    if (modulAspe.GlobalObj.VratJakoIntIDBnull(faktDatovaBunka.Tables[0].Rows[0]["zalohova_f"]) == 1)
                                        act.Enabled = false;
                                    else
                                    {
                                        int kInvestor = modulAspe.GlobalObj.VratJakoIntIDBnull(((IPrvek)(IFakturace)akt_prvek).VratVlastnosti("kod", "k_investor").Tables[0].Rows[0]["k_investor"]);
                                        // With no investor code (0 or less), or on an element
                                        // other than an invoice, Enabled keeps its previous value.
                                        if (kInvestor > 0)
                                        {
                                            DataSet ds = var.VratVlastnostiZTabulky("c_partneri", new string[] { "znacka" }, "kod = " + kInvestor);
                                            string investor = ds.Tables[0].Rows[0]["znacka"].ToString().Trim().ToUpper();
                                            // The investor's mark is trimmed and upper-cased and
                                            // compared with two fixed marks; only those two enable
                                            // the report.
                                            if (investor == "SŽDC" || investor == "ČD")
                                                act.Enabled = true;
                                            else
                                                act.Enabled = false;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // Any failure while evaluating this rule disables the report
                                // rather than breaking the menu.
                                act.Enabled = false;
                            }
                           
                        }
                        else if (act.ID == TISK_TYP_SESTAVY.RS_NAB_SROVNANI_POL_CIS_A_PRUM_CEN && !pouz_kateg_dod)
                            continue;
                        else if (act.ID == TISK_TYP_SESTAVY.RS_NAB_SROVNANI_POL_CIS_A_PRUM_CEN_KAT && (!SdileneObjekty.ModulASPESpravce.KATEGORIZACE || pouz_kateg_dod == false))
                            continue;
                        else if (act.ID == TISK_TYP_SESTAVY.RS_NAB_SROVNANI_POL_CIS_A_PRUM_CEN_KAT_DIFF && (!SdileneObjekty.ModulASPESpravce.KATEGORIZACE || pouz_kateg_dod == false))
                            continue;
                        else if (act.ID == TISK_TYP_SESTAVY.FIN_R_REKAPITULACE_MATERIAL_STAVBY && !SdileneObjekty.ModulASPESpravce.TORLADOR)
                            continue;
                        else if (act.ID == TISK_TYP_SESTAVY.RS_REKAPITULACE_STAVBY_DO_ZHOTO && !SdileneObjekty.ModulASPESpravce.TORLADOR)
                            continue;
                        else if (act.ID == TISK_TYP_SESTAVY.FIN_DR_SD_DO_FIN_DOD)
                        {
                            // The velnevio flag is read from the first row of the global parameters.
                            // The report is left out only when the flag is present and false.
                            object velnevio = SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["velnevio"];
                            // Same velnevio test is repeated for the material-and-work variant of
                            // this report below.
                            if (velnevio != null && !Convert.ToBoolean(velnevio)) continue;
                        }
                        else if (act.ID == TISK_TYP_SESTAVY.FIN_DR_SD_MAT_PRACE_DO_FIN_DOD)
                        {
                            object velnevio = SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["velnevio"];
                            if (velnevio != null && !Convert.ToBoolean(velnevio)) continue;
                        }
                        else if (act.ID == TISK_TYP_SESTAVY.PS_LIST_O_PRERUSENI && !SdileneObjekty.ModulASPESpravce.Sap) continue;
                        else if (act.ID == TISK_TYP_SESTAVY.PS_1_VYKLAD && !SdileneObjekty.ModulASPESpravce.GARROLIX) continue;
                        else if ((act.ID == TISK_TYP_SESTAVY.MAO_PREVOD_CISEL_RPO_DO_XML || act.ID == TISK_TYP_SESTAVY.MAO_PREVOD_CISEL_RPO_DO_XML2 ||
                            act.ID == TISK_TYP_SESTAVY.MAO_PREVOD_CISEL_RPO_DO_XML_SMLOUVY) && !SdileneObjekty.ModulASPESpravce.Renvevo)
                            continue;
                        else if (act.ID == TISK_TYP_SESTAVY.FI_RZ_KONTROLNI_REKAPITULACE && !SdileneObjekty.ModulASPESpravce.LANTABEX)
                            continue;
                        else if (act.ID == TISK_TYP_SESTAVY.FIN_REKAPITULACE_ZAKLAD_SD && !SdileneObjekty.ModulASPESpravce.TORLADOR)
                            continue;
                        else if (act.ID == TISK_TYP_SESTAVY.FIN_DISTRIBUCE_PP_PRIMA_ZAKAZKA && !SdileneObjekty.ModulASPESpravce.TORLADOR)
                            continue;
                        else if (act.ID == TISK_TYP_SESTAVY.PS_MEZIVYSLEDEK && !SdileneObjekty.ModulASPESpravce.GARROLIX)
                            continue;
                        else if (act.ID == TISK_TYP_SESTAVY.RS_KONTROLA_KATEGORII_POL_CO_ZBV &&
                            !Object.Equals(((IVarianta)prvek).VratVlastnost("isnull(kontrola_pravidel_skupin_ZBV,0)"), true))
                            continue;
                        else if ((act.ID == TISK_TYP_SESTAVY.FIN_SESTAVA_PAU || act.ID == TISK_TYP_SESTAVY.FIN_SESTAVA_FENMEREN) &&
                            !SdileneObjekty.ModulASPESpravce.FENMEREN && akt_modul != TYP_MODULU.tm_ASPE_FENMEREN)
                            continue;
                        else if (act.ID == TISK_TYP_SESTAVY.TV_VALORIZACE)
                        {
                            // Walks up to the contract; the report is listed only when its
                            // typ_valorizace equals 1.
                            IPrvek zakazka = akt_prvek;
                            for (; zakazka.TypPrvku != TYP_UZLU.tu_ZAKAZKA; zakazka = zakazka.Parent) { }
                            if (GlobalObj.VratJakoIntIDBnull(((IZakazka)zakazka).VratVlastnost("typ_valorizace")) != 1)
                                continue;
                        }
                        else if ((act.ID == TISK_TYP_SESTAVY.TV_SOUHRN_DO_CENIKU) || (act.ID == TISK_TYP_SESTAVY.TV_SOUHRN_DO_NABIDKY))
                            act.Enabled = !jeDanyPrvek;
                        else if (act.ID == TISK_TYP_SESTAVY.FI_SUM_CTVRTLETNICH_SOUPISCU)
                        {
                            // Enabled only when the variant's pouzivat_zmeny_stavby is a boolean
                            // true.
                            IPrvek varianta = akt_prvek;
                            for (; varianta.TypPrvku != TYP_UZLU.tu_VARIANTA; varianta = varianta.Parent) { }
                            DataSet ds = varianta.VratVlastnosti("pouzivat_zmeny_stavby");
                            act.Enabled = ds.Tables[0].Rows[0]["pouzivat_zmeny_stavby"] is bool && Convert.ToBoolean(ds.Tables[0].Rows[0]["pouzivat_zmeny_stavby"]);
                        }
                        else if (act.ID == TISK_TYP_SESTAVY.UR_UTVARY_CISELNIKY_ITEM || act.ID == TISK_TYP_SESTAVY.UR_UTVARY_ITEM || act.ID == TISK_TYP_SESTAVY.UR_UTVARY_TSM_ITEM)
                        {
                            // These reports need a free module licence first; each later test runs
                            // only if the earlier ones passed.
                            bool enbld = SdileneObjekty.ModulASPESpravce.JeVolnaLicenceModulu(ModulyHWKlice.PRC);

                            if (enbld)
                            {
                                // Only a variant element qualifies, and its parent is then read as
                                // the contract.
                                enbld = akt_prvek.TypPrvku == TYP_UZLU.tu_VARIANTA;
                                if (enbld)
                                {
                                    var zakazka = akt_prvek.Parent as IZakazka;

                                    // The contract must be in PRIPRAVOVANA or ROZPRACOVANA state.
                                    enbld = zakazka.TypStav == Zakazky_typ_stav.PRIPRAVOVANA || zakazka.TypStav == Zakazky_typ_stav.ROZPRACOVANA;

                                    if (enbld)
                                    {
                                        var obdobi = zakazka.VratVlastnost("typ_obdobi_cerpani");
                                        // The value must arrive boxed as a Byte equal to 2; an int
                                        // 2 or DBNull gives false.
                                        enbld = obdobi is Byte && (Byte)obdobi == 2;
                                    }
                                }
                            }

                            // Every path through this rule sets Enabled, so an earlier value on
                            // the report is always overwritten.
                            act.Enabled = enbld;
                        }
                        else if (act.ID == TISK_TYP_SESTAVY.ROS_POL_ZAKAZKA || act.ID == TISK_TYP_SESTAVY.ROS_POL_ZAKAZKA_PREDPISEM)
                        {
                            // A separate variable walks to the variant; a true vyssi_agregace
                            // disables both reports.
                            IPrvek prv = akt_prvek;
                            for (; prv.TypPrvku != TYP_UZLU.tu_VARIANTA; prv = prv.Parent) { }
                            object o = ((IVarianta)prv).VratVlastnost("vyssi_agregace");

                            if (o is bool ? Convert.ToBoolean(o) : false)
                                act.Enabled = false;
                            else
                                act.Enabled = true;

                        }
                        else if ((act.ID == TISK_TYP_SESTAVY.FI_J_FINANCNI_PRUVODKA_INV_SD) ||
                                (act.ID == TISK_TYP_SESTAVY.FI_J_FINANCNI_PRUVODKA_DIFF_INV_SD) ||
                                (act.ID == TISK_TYP_SESTAVY.FI_J_FINANCNI_PRUVODKA_DIFF_INV_SD_KEY_SUMS)
                                )
                        {
                            // Same chain as the rule above, but a data-cell element is accepted
                            // too, and the walk goes up to the contract itself rather than taking
                            // the variant's parent.
                            bool enbld = SdileneObjekty.ModulASPESpravce.JeVolnaLicenceModulu(ModulyHWKlice.PRC);

                            if (enbld)
                            {
                                enbld = (akt_prvek.TypPrvku == TYP_UZLU.tu_VARIANTA) ||
                                        (akt_prvek.TypPrvku == TYP_UZLU.tu_ASPE_DATOVA_BUNKA);

                                if (enbld)
                                {
                                    var zakazka = akt_prvek;
                                    for (; zakazka.TypPrvku != TYP_UZLU.tu_ZAKAZKA; zakazka = zakazka.Parent) { }

                                    var z = zakazka as IZakazka;

                                    enbld = z.TypStav == Zakazky_typ_stav.PRIPRAVOVANA || z.TypStav == Zakazky_typ_stav.ROZPRACOVANA;

                                    if (enbld)
                                    {
                                        var obdobi = z.VratVlastnost("typ_obdobi_cerpani");
                                        // Same typ_obdobi_cerpani test as above: a Byte equal to
                                        // 2.
                                        enbld = obdobi is Byte && (Byte)obdobi == 2;
                                    }
                                }
                            }

                            act.Enabled = enbld;
                        }
                        else if (act.ID == TISK_TYP_SESTAVY.TISK_JRBU_KATEGORIE) {
                            IPrvek varianta = akt_prvek;
                            for (; varianta.TypPrvku != TYP_UZLU.tu_VARIANTA; varianta = varianta.Parent) { }
                            // The variant alone decides whether this report is enabled.
                            act.Enabled = ((IVarianta)(varianta)).PovolTiskJRBUKategorie();
                        }
                        // Reset for every version. It is set only for submenus 62 and 72 and is
                        // read again by the grouping test further down. Right after this, a report
                        // of submenu 51 is dropped when the element's cerp_zapocitatelne is true.
                        bool zakazkaSdruzeni = false;
                        //Nastaveni sestav enabled
                        if (act.id_submenu == 51
                            && Convert.ToBoolean(((IVarianta)akt_prvek).VratVlastnost("isnull(cerp_zapocitatelne, 0) as cerp_zapocitatelne")) == true)
                            continue;
                        else if (act.id_submenu == 62 || act.id_submenu == 72)
                        {
                            // The walk reaches the variant, so the contract is its parent.
                            IPrvek zakazka = akt_prvek;
                            for (; zakazka.TypPrvku != TYP_UZLU.tu_VARIANTA; zakazka = zakazka.Parent) { }
                            zakazkaSdruzeni = Convert.ToBoolean(((IZakazka)zakazka.Parent).VratVlastnost("isnull(sdruzeni,0) as sdruzeni"));
                            // This report also needs cerpani_dodatku equal to 1 on that contract.
                            // For example, sdruzeni true with cerpani_dodatku 0 leaves it
                            // disabled.
                            if (act.ID == TISK_TYP_SESTAVY.RS_BUB_SANACE)
                            {
                                int dodatek = GlobalObj.VratJakoIntIDBnull(((IZakazka)zakazka.Parent).VratVlastnost("cerpani_dodatku"));
                                if (dodatek == 1 && zakazkaSdruzeni == true)
                                {
                                    act.Enabled = true;
                                }
                                else
                                    act.Enabled = false;
                            }
                            else
                            {
                                // The other reports of these submenus are enabled exactly when the
                                // contract's sdruzeni flag is true.
                                act.Enabled = zakazkaSdruzeni;
                            }
                        }
                        // These two rules need a variant, so they apply only to elements below
                        // one. Here prvek still holds the variant found for the supplier-category
                        // lookup.
                        if (jeDanyPrvek == true)
                        {
                            if (act.ID == TISK_TYP_SESTAVY.CR_7_CENOVE_POROVNANI)
                            {
                                // Enabled only for the TC_S_REZII_A_ZISKEM price type.
                                if (((IVarianta)prvek).TypCeny != TypCeny_Varianta.TC_S_REZII_A_ZISKEM)
                                    act.Enabled = false;
                                else
                                    act.Enabled = true;
                            }
                            // Outside the NABIDKY module these price-list reports keep their
                            // previous Enabled value.
                            if (act.ID == TISK_TYP_SESTAVY.NV_CENIK_CENNEHO_MAT_2 || act.ID == TISK_TYP_SESTAVY.NV_CENIK_CENNEHO_MAT)
                            {
                                if (akt_modul == TYP_MODULU.tm_ASPE_NABIDKY)
                                {
                                    // Object.Equals needs a boxed Byte 1; an int 1 would not
                                    // match.
                                    if (Object.Equals(((IVarianta)prvek).VratVlastnost("typ_hgm"), (Byte)1))
                                        act.Enabled = true;
                                    else
                                        act.Enabled = false;
                                }
                            }
                        }

                        //pokud mam dealsi submenu ma nastaveni (z tabulky sestav) a dana sestava ho nema nastavene, 
                        //tak se toto submenu vypne a nebudu se vytvaret jake podnabidky (napr. u sestav z menu Ciselniky)
                        if (act.id_submenu != 0 && !tiskOblibene && act.id_submenu != 60 && act.id_submenu != 50 && act.id_submenu != 70)
                        {
                            // The FENMEREN submenus 61 and 62 appear only in the FENMEREN module, and 61
                            // also needs the FENMEREN licence. Submenus 62 and 72 need an associated
                            // contract, and 72 is grouped here only outside GARROLIX.
                            if ((SdileneObjekty.BeziciModul != TYP_MODULU.tm_ASPE_FENMEREN && (act.id_submenu == 61 || act.id_submenu == 62))
                                || (act.id_submenu == 61 && !SdileneObjekty.ModulASPESpravce.FENMEREN)
                                || (act.id_submenu == 62 && !zakazkaSdruzeni)
                                || (act.id_submenu == 72 && !zakazkaSdruzeni)
                                || (SdileneObjekty.BeziciModul != TYP_MODULU.tm_ASPE_GARROLIX && (act.id_submenu == 72 && zakazkaSdruzeni))
                                )
                                continue;

                            //vytvoreni prikazu pro tlacitko
                            DataRow dr = submenu.Tables[tab].Rows.Find(act.id_submenu);
                            // Rows.Find searches by the table's primary key, so the table must be
                            // keyed on the submenu id. The submenu's own command is created once
                            // per call, on the first report that lands in it, and takes its
                            // enabled state from the row.
                            if (dr[CommandColumn] == DBNull.Value)
                            {
                                // Holds the command until the reset at the start of the next call.
                                dr[CommandColumn] = new ToolBarButtonCommand(dr[ColumnName].ToString());
                                ((ToolBarButtonCommand)dr[CommandColumn]).Enabled = (Boolean)dr[ColumnEnable];
                            }
                            // The label is the report number followed directly by its name, with
                            // no separator added.
                            ToolBarButtonCommand cmd = new ToolBarButtonCommand(act.Cislo + act.Nazev, act.ID);

                            // These three invoice reports can only be disabled here, based on the
                            // associated invoice data of the selected invoice. Their command is
                            // added below, after this check.
                            if ((act.ID == TISK_TYP_SESTAVY.FIN_FAKTURA_NA_ODPOCET_ZAL_FAKT || act.ID == TISK_TYP_SESTAVY.FIN_ZALOHOVA_FAKTURA || act.ID == TISK_TYP_SESTAVY.FIN_DOKLAD_O_VYSTAVENI_PRIJ_PLATBY) && akt_prvek.TypPrvku == TYP_UZLU.tu_FAKTURACE)
                            {
                                DataSet ds = ((IPrvek)(IFakturace)akt_prvek).VratVlastnosti("zalohova_f", "dat_platby");
                                ds = ((IFakturace)akt_prvek).VratUdajeSdruzeneFA();

                                // No associated invoice rows disables all three reports.
                                if(ds.Tables[0].Rows.Count == 0)
                                {
                                    act.Enabled = false;
                                } else
                                {
                                    // The deduction invoice is disabled for an advance invoice,
                                    // and the advance-invoice report is disabled for a non-advance
                                    // one.
                                    if (act.ID == TISK_TYP_SESTAVY.FIN_FAKTURA_NA_ODPOCET_ZAL_FAKT && Convert.ToBoolean(ds.Tables[0].Rows[0]["zalohova_f"]))
                                    {
                                        act.Enabled = false;
                                    }

                                    if (act.ID == TISK_TYP_SESTAVY.FIN_ZALOHOVA_FAKTURA && !Convert.ToBoolean(ds.Tables[0].Rows[0]["zalohova_f"]))
                                    {
                                        act.Enabled = false;
                                    }

                                    // The payment receipt document needs both an advance invoice
                                    // and a payment date.
                                    if (act.ID == TISK_TYP_SESTAVY.FIN_DOKLAD_O_VYSTAVENI_PRIJ_PLATBY)
                                    {
                                        if (!Convert.ToBoolean(ds.Tables[0].Rows[0]["zalohova_f"]) || ds.Tables[0].Rows[0]["dat_platby"] == DBNull.Value)
                                        {
                                            act.Enabled = false;
                                        }
                                    }
                                }
                            }

                            // On a stage element the stage's parent supplies typ_sdruzeni and the
                            // element supplies k_zp_sdruzeni, both read with isnull defaults of 0.
                            if (act.ID == TISK_TYP_SESTAVY.FIN_MATERIALOVA_FAKTURA && akt_prvek.TypPrvku == TYP_UZLU.tu_ETAPA)
                            {
                                int typSdruz = Convert.ToInt32(((IEtapa)akt_prvek.Parent).VratVlastnost("isnull(typ_sdruzeni,0) as typ_sdruzeni"));
                                int zp_sdruz = Convert.ToInt32(((IZjistovaciProtokol)akt_prvek).VratVlastnost("isnull(k_zp_sdruzeni,0) as k_zp_sdruzeni"));

                                // Disabled only when both values are 0; either one non-zero
                                // enables the report.
                                if (typSdruz == 0 && zp_sdruz == 0)
                                {
                                    act.Enabled = false;
                                }
                                else
                                    act.Enabled = true;
                            }

                            //zaradi sestavu file menu k parent
                            dr[CommandColumn] = PridejCommand(cmd, (ToolBarButtonCommand)dr[CommandColumn], act.Enabled, act.Cara);
                            //pokud existuje predek, tak ho zaradi do prislusneho submenu
                            if (dr[ColumnParentId] != DBNull.Value)
                                PredejNadrazenym((short)(dr[ColumnId]), (short)(dr[ColumnParentId]));
                            else if (!((Boolean)dr[UsedColumn]))
                            {
                                // UsedColumn makes sure a top-level submenu is added to the menu
                                // at most once per call, whichever of its reports comes first. A
                                // submenu with a parent is instead passed up through
                                // PredejNadrazenym. The row ids are unboxed straight to short, so
                                // those columns must hold Int16 values.
                                CurrentMenuArgs = PridejCommand((ToolBarButtonCommand)dr[CommandColumn], CurrentMenuArgs, (Boolean)dr[ColumnEnable], ((KamDatCaru)dr[ColumnAppearance]));
                                dr[UsedColumn] = true;
                            }
                        }
                        else
                        {
                            // Reaches here when the report has no submenu, when favourites mode is
                            // on, or when its submenu is 60, 50 or 70.
                            if (act.id_submenu != 0 && !tiskOblibene)
                            {
                                // Each of these submenus is listed only in the module that owns
                                // it, where its reports go straight to the top level: 60 in
                                // FENMEREN, 50 in RSO and 70 in GARROLIX. In any other module the
                                // report is left out of the menu.
                                if ((act.id_submenu == 60 || act.id_submenu == 50 || act.id_submenu == 70 || act.id_submenu == 71
                                                || act.id_submenu == 61 || act.id_submenu == 62  || act.id_submenu == 72)              
                                    )
                                {
                                    // Uses the same number-plus-name label as grouped reports.
                                    string text = act.Cislo + act.Nazev;

                                    if (SdileneObjekty.BeziciModul == TYP_MODULU.tm_ASPE_FENMEREN && (short)act.id_submenu == 60)
                                    {
                                        // In FENMEREN the reports of submenu 60 go straight to the top
                                        // level.
                                        CurrentMenuArgs = PridejCommand(new ToolBarButtonCommand(text, act.ID), CurrentMenuArgs, act.Enabled, act.Cara);
                                        continue;
                                    }
                                    else if (SdileneObjekty.BeziciModul == TYP_MODULU.tm_ASPE_FENMEREN && (short)act.id_submenu == 61)
                                    {
                                        DataRow drPAU = submenu.Tables[tab].Rows.Find(act.id_submenu);
                                        if (drPAU[CommandColumn] == DBNull.Value)
                                        {
                                            drPAU[CommandColumn] = new ToolBarButtonCommand(drPAU[ColumnName].ToString());
                                            ((ToolBarButtonCommand)drPAU[CommandColumn]).Enabled = (Boolean)drPAU[ColumnEnable];
                                        }
                                        ToolBarButtonCommand cmdPAU = new ToolBarButtonCommand(act.Cislo + act.Nazev, act.ID);
                                        drPAU[CommandColumn] = PridejCommand(cmdPAU, (ToolBarButtonCommand)drPAU[CommandColumn], act.Enabled, act.Cara);
                                        if (drPAU[ColumnParentId] != DBNull.Value)
                                            PredejNadrazenym((short)drPAU[ColumnId], (short)drPAU[ColumnParentId]);
                                        continue;
                                    }
                                    else if (SdileneObjekty.BeziciModul == TYP_MODULU.tm_ASPE_FENMEREN && (short)act.id_submenu == 62)
                                    {
                                        DataRow drPAU = submenu.Tables[tab].Rows.Find(act.id_submenu);
                                        if (drPAU[CommandColumn] == DBNull.Value)
                                        {
                                            drPAU[CommandColumn] = new ToolBarButtonCommand(drPAU[ColumnName].ToString());
                                            ((ToolBarButtonCommand)drPAU[CommandColumn]).Enabled = (Boolean)drPAU[ColumnEnable];
                                        }
                                        ToolBarButtonCommand cmdPAU = new ToolBarButtonCommand(act.Cislo + act.Nazev, act.ID);
                                        drPAU[CommandColumn] = PridejCommand(cmdPAU, (ToolBarButtonCommand)drPAU[CommandColumn], act.Enabled, act.Cara);
                                        if (drPAU[ColumnParentId] != DBNull.Value)
                                            PredejNadrazenym((short)drPAU[ColumnId], (short)drPAU[ColumnParentId]);
                                        continue;
                                    }
                                    else if (SdileneObjekty.BeziciModul == TYP_MODULU.tm_ASPE_RSO && (short)act.id_submenu == 50)
                                    {
                                        if ((short)act.id_submenu == 50)
                                        {
                                            CurrentMenuArgs = PridejCommand(new ToolBarButtonCommand(text, act.ID), CurrentMenuArgs, act.Enabled, act.Cara);
                                            continue;
                                        }
                                    }
                                    else if (SdileneObjekty.BeziciModul == TYP_MODULU.tm_ASPE_GARROLIX)
                                    {
                                        // Within GARROLIX only submenu 70 is added flat here; any
                                        // other submenu id ends in continue.
                                        if ((short)act.id_submenu == 70)
                                        {
                                            // In GARROLIX the reports of submenu 70 go straight to the
                                            // top level.
                                            CurrentMenuArgs = PridejCommand(new ToolBarButtonCommand(text, act.ID), CurrentMenuArgs, act.Enabled, act.Cara);
                                            continue;
                                        }
                                        else if ((short)act.id_submenu == 71)
                                        {
                                            DataRow drGARROLIX = submenu.Tables[tab].Rows.Find(act.id_submenu);
                                            if (drGARROLIX[CommandColumn] == DBNull.Value)
                                            {
                                                drGARROLIX[CommandColumn] = new ToolBarButtonCommand(drGARROLIX[ColumnName].ToString());
                                                ((ToolBarButtonCommand)drGARROLIX[CommandColumn]).Enabled = (Boolean)drGARROLIX[ColumnEnable];
                                            }
                                            ToolBarButtonCommand cmdGARROLIX = new ToolBarButtonCommand(act.Cislo + act.Nazev, act.ID);
                                            drGARROLIX[CommandColumn] = PridejCommand(cmdGARROLIX, (ToolBarButtonCommand)drGARROLIX[CommandColumn], act.Enabled, act.Cara);
                                            if (drGARROLIX[ColumnParentId] != DBNull.Value)
                                                PredejNadrazenym((short)drGARROLIX[ColumnId], (short)drGARROLIX[ColumnParentId]);

                                            continue;
                                        }
                                        else if ((short)act.id_submenu == 72)
                                        {
                                            DataRow drGARROLIX = submenu.Tables[tab].Rows.Find(act.id_submenu);
                                            if (drGARROLIX[CommandColumn] == DBNull.Value)
                                            {
                                                drGARROLIX[CommandColumn] = new ToolBarButtonCommand(drGARROLIX[ColumnName].ToString());
                                                ((ToolBarButtonCommand)drGARROLIX[CommandColumn]).Enabled = (Boolean)drGARROLIX[ColumnEnable];
                                            }
                                            ToolBarButtonCommand cmdGARROLIX = new ToolBarButtonCommand(act.Cislo + act.Nazev, act.ID);
                                            drGARROLIX[CommandColumn] = PridejCommand(cmdGARROLIX, (ToolBarButtonCommand)drGARROLIX[CommandColumn], act.Enabled, act.Cara);
                                            if (drGARROLIX[ColumnParentId] != DBNull.Value)
                                                PredejNadrazenym((short)drGARROLIX[ColumnId], 70);

                                            continue;
                                        }
                                        else
                                            continue;
                                    }
                                    else
                                        continue;
                                }
                            }
                            else
                            {
                                // Reports without a submenu, and every report in favourites mode,
                                // are added flat at the top level in loop order.
                                string text = act.Cislo + act.Nazev;
                                ToolBarButtonCommand cmd;
                                if (tiskOblibene)
                                {
                                    // For example, a favourite version named " Draft " becomes
                                    // "Draft (" + number and name + ")" after trimming.
                                    text = kvpVerze.Value.Trim() + " (" + text + ")";
                                    // In favourites mode the command carries the report ID
                                    // together with the version key, so the chosen version can be
                                    // printed.
                                    cmd = new ToolBarButtonCommand(text, new object[] { act.ID, kvpVerze.Key });
                                }
                                else
                                {
                                    // Otherwise the command carries only the report ID.
                                    cmd = new ToolBarButtonCommand(text, act.ID);
                                }


                                //zaradi sestavu bez file menu
                                CurrentMenuArgs = PridejCommand(cmd, CurrentMenuArgs, act.Enabled, act.Cara);
                            }
                        }
                    }
                }
            }

            // Added only when the favourites were actually loaded, since the flag is cleared when
            // the fetch returns nothing. The entry uses version key 0 and KamDatCaru.PRED
            // placement, and is always enabled.
            if (tiskOblibene)
                CurrentMenuArgs = PridejCommand(new ToolBarButtonCommand(StringResource.GetString("strNastaveniOblibenychSestav"),
                    new object[] { TISK_TYP_SESTAVY.CPR_X_1_NASTAVENI_SESTAV, 0 }),
                    CurrentMenuArgs, true, KamDatCaru.PRED);
        }


    }
}
