/*
 * Writes the construction ("Stavba") element of an XML budget export. ExportStavba reads the first
 * row of r_zakazky and of r_zakazky_var from the supplied DataSet. It writes one child element per
 * column, formatted by the kString, kDecimal, kDateTime, kInteger and kBool helpers, with foreign
 * keys turned into identifiers by prevedID or prevedID_Ex. Instance state steers the output:
 * KodClenaSdruzeni equal to -1 adds the association, JRBU, version, financial-plan and HGM
 * sections, and ImportRealizace together with that value also builds the period table and lets ds
 * be altered before objects are written. The smaller methods write optional repeated lists and
 * open their wrapper element only when at least one row exists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Runtime.Remoting;
using System.Data;
using System.Globalization;
using System.Xml;
using System.Runtime.Remoting.Messaging;
using AspeSdilene.Enums;
using AspeSdilene;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.Sql;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public partial class ExportRozpoctuV8_v2
    {

        /// <summary>
        /// Requires r_zakazky, r_zakazky_var and r_strom to hold at least one row each, because
        /// every value is read from Rows[0]. It also requires the r_zakazky_clenove_sdruzeni and
        /// r_zakazky_var_ucet_investor tables to exist, since the DataTableCollection indexer
        /// returns null for a missing name. Elements are written strictly in code order, so moving
        /// a line changes the element order in the XML.
        /// </summary>
        private void ExportStavba(XmlTextWriter xWrite, DataSet ds)
        {

            #region Parametry stavby
            // This element stays open until the final WriteEndElement at the end of the method, so
            // every section written below, including Objekty, nests inside it.
            xWrite.WriteStartElement("Stavba");

            // The currency is written as its short mark, not its key. It stays empty when k_mena
            // is DBNull or any non-int value, because the "is int" test then fails.
            string zkratka_meny = "";
            if (ds.Tables["r_zakazky_var"].Rows[0]["k_mena"] is int)
            {
                // The filter is built from the key, so key 3 gives "kod = 3". The code takes the
                // first cell of the first returned row, so a key with no matching c_meny row
                // throws instead of writing an empty value.
                zkratka_meny = varianta.VratVlastnostiZTabulky("c_meny", new string[] { "znacka" }, string.Format("kod = {0}", ds.Tables["r_zakazky_var"].Rows[0]["k_mena"])).Tables[0].Rows[0][0].ToString();
            }
            string zkratka_cu = "";
            // Same pattern as the currency: the price level mark comes from d_cu and is written
            // much later as cen_uroven. A non-int key leaves it empty.
            if (ds.Tables["r_zakazky_var"].Rows[0]["k_cen_uroven"] is int)
            {
                zkratka_cu = varianta.VratVlastnostiZTabulky("d_cu", new string[] { "znacka" }, string.Format("kod = {0}", ds.Tables["r_zakazky_var"].Rows[0]["k_cen_uroven"])).Tables[0].Rows[0][0].ToString();
            }

            xWrite.WriteElementString("id_Stavba", kString(ds.Tables["r_zakazky"].Rows[0]["znacka"]));
            xWrite.WriteElementString("evid_cis", kString(ds.Tables["r_zakazky"].Rows[0]["evid_cis"]));
            xWrite.WriteElementString("nazev", kString(ds.Tables["r_zakazky"].Rows[0]["nazev"]));
            xWrite.WriteElementString("nazev_jazyk", kString(ds.Tables["r_zakazky"].Rows[0]["nazev_jazyk"]));
            xWrite.WriteElementString("mena", kString(zkratka_meny));
            xWrite.WriteElementString("kurz", kDecimal(ds.Tables["r_zakazky_var"].Rows[0]["kurz"]));

            xWrite.WriteElementString("popis", kString(ds.Tables["r_zakazky"].Rows[0]["popis"]));
            xWrite.WriteElementString("popis_jazyk", kString(ds.Tables["r_zakazky"].Rows[0]["popis_jazyk"]));
            xWrite.WriteElementString("zahajeni", kDateTime(ds.Tables["r_zakazky_var"].Rows[0]["zahajeni"]));
            xWrite.WriteElementString("zahajeni_plan", kDateTime(ds.Tables["r_zakazky_var"].Rows[0]["zahajeni_plan"]));
            xWrite.WriteElementString("dokonceni", kDateTime(ds.Tables["r_zakazky_var"].Rows[0]["dokonceni"]));

            xWrite.WriteElementString("dokonceni_plan", kDateTime(ds.Tables["r_zakazky_var"].Rows[0]["dokonceni_plan"]));
            // For an association member export (KodClenaSdruzeni not -1), the varianta element
            // carries the construction's znacka instead of the variant's own znacka.
            if (this.KodClenaSdruzeni != -1)
            {
                xWrite.WriteElementString("varianta", kString(ds.Tables["r_zakazky"].Rows[0]["znacka"]));
            }
            else
            {
                xWrite.WriteElementString("varianta", kString(ds.Tables["r_zakazky_var"].Rows[0]["znacka"]));
            }
            xWrite.WriteElementString("varianta_nazev", kString(ds.Tables["r_zakazky_var"].Rows[0]["nazev"]));
            xWrite.WriteElementString("varianta_nazev_jaz", kString(ds.Tables["r_zakazky_var"].Rows[0]["nazev_jazyk"]));
            xWrite.WriteElementString("typ_stav", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_stav"]));
            xWrite.WriteElementString("typ_ceny", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_ceny"]));

            // prevedID translates a stored key into the identifier from the named code table, so
            // the XML carries identifiers instead of database keys.
            xWrite.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_partneri", ds.Tables["r_zakazky"].Rows[0]["k_dodavatel"])));
            xWrite.WriteElementString("id_zast_dod", kString(prevedID(ds, "c_pracovnici", ds.Tables["r_zakazky"].Rows[0]["k_zast_dod"])));
            xWrite.WriteElementString("id_investor", kString(prevedID(ds, "c_partneri", ds.Tables["r_zakazky"].Rows[0]["k_investor"])));
            // The contact person lookup is narrowed by a filter built from the raw investor value.
            // An investor key of 15 gives "k_partner=15", so only that investor's contact persons
            // match by prijmeni.
            xWrite.WriteElementString("id_zast_inv", kString(prevedID_Ex(ds, "c_kont_osoby", "prijmeni", ds.Tables["r_zakazky"].Rows[0]["k_zast_inv"], "k_partner=" + ds.Tables["r_zakazky"].Rows[0]["k_investor"])));

            xWrite.WriteElementString("spp", kBool(ds.Tables["r_zakazky"].Rows[0]["spp"]));
            xWrite.WriteElementString("nezaokrouhlovat_dph", kBool(ds.Tables["r_zakazky"].Rows[0]["fa_nezaokrouhlovat_dph"]));
            xWrite.WriteElementString("teldarel_natura2000", kBool(ds.Tables["r_zakazky"].Rows[0]["teldarel_natura2000"]));
            xWrite.WriteElementString("teldarel_ppp", kBool(ds.Tables["r_zakazky"].Rows[0]["teldarel_ppp"]));

            xWrite.WriteElementString("teldarel_komentar", kString(ds.Tables["r_zakazky"].Rows[0]["teldarel_komentar"]));
            xWrite.WriteElementString("teldarel_tah", kString(ds.Tables["r_zakazky"].Rows[0]["teldarel_tah"]));
            xWrite.WriteElementString("teldarel_c_stavby_ris", kString(ds.Tables["r_zakazky"].Rows[0]["teldarel_c_stavby_ris"]));
            xWrite.WriteElementString("teldarel_usneseni", kString(ds.Tables["r_zakazky"].Rows[0]["teldarel_usneseni"]));
            xWrite.WriteElementString("teldarel_HIS", kString(ds.Tables["r_zakazky"].Rows[0]["teldarel_HIS"]));

            xWrite.WriteElementString("teldarel_HIP", kString(ds.Tables["r_zakazky"].Rows[0]["teldarel_HIP"]));
            xWrite.WriteElementString("teldarel_ISP", kString(ds.Tables["r_zakazky"].Rows[0]["teldarel_ISP"]));

            xWrite.WriteElementString("spravce_fa_torlador", kString(ds.Tables["r_zakazky"].Rows[0]["spravce_fa_torlador"]));

            xWrite.WriteElementString("teldarel_valorizace_proc", kDecimal(ds.Tables["r_zakazky"].Rows[0]["teldarel_valorizace_proc"]));
            xWrite.WriteElementString("teldarel_tah_poradi", kInteger(ds.Tables["r_zakazky"].Rows[0]["teldarel_tah_poradi"]));
            xWrite.WriteElementString("teldarel_priorita", kInteger(ds.Tables["r_zakazky"].Rows[0]["teldarel_priorita"]));
            xWrite.WriteElementString("teldarel_valorizace_rok", kInteger(ds.Tables["r_zakazky"].Rows[0]["teldarel_valorizace_rok"]));

            xWrite.WriteElementString("pouzivat_jrbu", kBool(ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_jrbu"]));
            xWrite.WriteElementString("pouzivat_zmeny_stavby", kBool(ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_zmeny_stavby"]));
            xWrite.WriteElementString("rozlisovat_stornoZP", kBool(ds.Tables["r_zakazky_var"].Rows[0]["rozlisovat_stornoZP"]));

            xWrite.WriteElementString("procento_rezervy", kDecimal(ds.Tables["r_zakazky_var"].Rows[0]["procento_rezervy"]));
            xWrite.WriteElementString("rezerva", kDecimal(ds.Tables["r_zakazky_var"].Rows[0]["rezerva"]));

            #endregion

            // The organizational unit references are written through the enumerator before
            // id_provadi itself, so a reader meets the referenced units first.
            IEnumerator enmrProvadi = VratEnumeratorProUtvary(ds, ds.Tables["r_zakazky"].Rows[0]["k_provadi"]);

            ExportOdkazuUtvaru(xWrite, enmrProvadi);
            xWrite.WriteElementString("id_provadi", kString(prevedID(ds, "c_utvary", ds.Tables["r_zakazky"].Rows[0]["k_provadi"])));

            xWrite.WriteElementString("id_projektant", kString(prevedID(ds, "c_partneri", ds.Tables["r_zakazky"].Rows[0]["k_projektant"])));
            // Same narrowing as for the investor's representative, but keyed by the designer's
            // partner value.
            xWrite.WriteElementString("id_zast_projektant", kString(prevedID_Ex(ds, "c_kont_osoby", "prijmeni", ds.Tables["r_zakazky"].Rows[0]["k_zast_projektant"], "k_partner=" + ds.Tables["r_zakazky"].Rows[0]["k_projektant"])));

            xWrite.WriteElementString("id_mj", kString(prevedID(ds, "c_mj", ds.Tables["r_zakazky"].Rows[0]["k_mj"])));

            xWrite.WriteElementString("mnozstvi", kDecimal(ds.Tables["r_zakazky"].Rows[0]["mnozstvi"]));
            xWrite.WriteElementString("zah_smlouva", kDateTime(ds.Tables["r_zakazky_var"].Rows[0]["zah_smlouva"]));
            xWrite.WriteElementString("dok_smlouva", kDateTime(ds.Tables["r_zakazky_var"].Rows[0]["dok_smlouva"]));
            xWrite.WriteElementString("predani", kDateTime(ds.Tables["r_zakazky"].Rows[0]["predani"]));
            xWrite.WriteElementString("doba_zaruky", kDateTime(ds.Tables["r_zakazky"].Rows[0]["doba_zaruky"]));
            xWrite.WriteElementString("konec_zaruky", kDateTime(ds.Tables["r_zakazky"].Rows[0]["konec_zaruky"]));
            xWrite.WriteElementString("dat_ziskani", kDateTime(ds.Tables["r_zakazky"].Rows[0]["dat_ziskani"]));
            xWrite.WriteElementString("dat_odstr_zavad", kDateTime(ds.Tables["r_zakazky"].Rows[0]["dat_odstr_zavad"]));
            xWrite.WriteElementString("dat_smlouvy", kDateTime(ds.Tables["r_zakazky"].Rows[0]["dat_smlouvy"]));
            xWrite.WriteElementString("datum_smlouvy", kDateTime(ds.Tables["r_zakazky"].Rows[0]["datum_smlouvy"]));
            xWrite.WriteElementString("datum_smlouvy_obj", kDateTime(ds.Tables["r_zakazky"].Rows[0]["datum_smlouvy_obj"]));
            xWrite.WriteElementString("poznamka", kString(ds.Tables["r_zakazky"].Rows[0]["poznamka"]));

            xWrite.WriteElementString("sazba1", kDecimal(ds.Tables["r_zakazky"].Rows[0]["sazba1"]));
            xWrite.WriteElementString("sazba2", kDecimal(ds.Tables["r_zakazky"].Rows[0]["sazba2"]));
            xWrite.WriteElementString("sazba3", kDecimal(ds.Tables["r_zakazky"].Rows[0]["sazba3"]));
            xWrite.WriteElementString("uhrazeno", kDecimal(ds.Tables["r_zakazky"].Rows[0]["uhrazeno"]));
            xWrite.WriteElementString("za_zhotov", kString(ds.Tables["r_zakazky"].Rows[0]["za_zhotov"]));
            xWrite.WriteElementString("za_objedn", kString(ds.Tables["r_zakazky"].Rows[0]["za_objedn"]));
            xWrite.WriteElementString("za_zhot_f", kString(ds.Tables["r_zakazky"].Rows[0]["za_zhot_f"]));
            xWrite.WriteElementString("za_obje_f", kString(ds.Tables["r_zakazky"].Rows[0]["za_obje_f"]));

            xWrite.WriteElementString("za_zhotov2", kString(ds.Tables["r_zakazky"].Rows[0]["za_zhotov2"]));
            xWrite.WriteElementString("za_objedn2", kString(ds.Tables["r_zakazky"].Rows[0]["za_objedn2"]));
            xWrite.WriteElementString("za_zhot_f2", kString(ds.Tables["r_zakazky"].Rows[0]["za_zhot_f2"]));
            xWrite.WriteElementString("za_obje_f2", kString(ds.Tables["r_zakazky"].Rows[0]["za_obje_f2"]));

            xWrite.WriteElementString("ing_popis_f", kString(ds.Tables["r_zakazky"].Rows[0]["ing_popis_f"]));
            xWrite.WriteElementString("ing_stavby", kString(ds.Tables["r_zakazky"].Rows[0]["ing_stavby"]));
            xWrite.WriteElementString("ing_funkce", kString(ds.Tables["r_zakazky"].Rows[0]["ing_funkce"]));
            xWrite.WriteElementString("id_ing_st", kString(prevedID(ds, "c_partneri", ds.Tables["r_zakazky"].Rows[0]["k_ing_st"])));
            xWrite.WriteElementString("kde", kString(ds.Tables["r_zakazky"].Rows[0]["kde"]));
            // Rounding and decimal-place settings are exported as integers through kInteger,
            // together with the later pocet_des_* values.
            xWrite.WriteElementString("zaokrou_jc", kInteger(ds.Tables["r_zakazky"].Rows[0]["zaokrou_jc"]));
            xWrite.WriteElementString("pocet_des_mnoz_pr", kInteger(ds.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"]));
            xWrite.WriteElementString("pocet_des_mnoz_pr_cerp", kInteger(ds.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr_cerp"]));

            //teldarel pro stavbu
            xWrite.WriteElementString("smlouva", kString(ds.Tables["r_zakazky"].Rows[0]["smlouva"]));
            xWrite.WriteElementString("misto_stavby", kString(ds.Tables["r_zakazky"].Rows[0]["misto_stavby"]));
            xWrite.WriteElementString("okres", kString(ds.Tables["r_zakazky"].Rows[0]["okres"]));

            // These two closing-period settings go through kString rather than kInteger, so they
            // are written in whatever text form kString gives the stored value.
            xWrite.WriteElementString("pocet_dni_uzaverky", kString(ds.Tables["r_zakazky"].Rows[0]["pocet_dni_uzaverky"]));
            xWrite.WriteElementString("typ_krok_uzaverky", kString(ds.Tables["r_zakazky"].Rows[0]["typ_krok_uzaverky"]));

            // cenova uroven je stringova hodnota!
            xWrite.WriteElementString("cen_uroven", kString(zkratka_cu));

            xWrite.WriteElementString("smlouva_objednatel", kString(ds.Tables["r_zakazky"].Rows[0]["smlouva_objednatel"]));
            xWrite.WriteElementString("hodnota_smlouvy", kDecimal(ds.Tables["r_zakazky"].Rows[0]["hodnota_smlouvy"]));

            xWrite.WriteElementString("cerpani_dodatku", kBool(ds.Tables["r_zakazky"].Rows[0]["cerpani_dodatku"]));

            xWrite.WriteElementString("shodna_mj_na_stavbe", kBool(ds.Tables["r_zakazky_var"].Rows[0]["shodna_mj_na_stavbe"]));
            xWrite.WriteElementString("kontrola_duplicit_pr_vSD", kBool(ds.Tables["r_zakazky_var"].Rows[0]["kontrola_duplicit_pr_vSD"]));
            xWrite.WriteElementString("skupina_polozek", kBool(ds.Tables["r_zakazky_var"].Rows[0]["skupina_polozek"]));
            xWrite.WriteElementString("SK_SD_je_DZ", kBool(ds.Tables["r_zakazky_var"].Rows[0]["SK_SD_je_DZ"]));
            // A DBNull rozdelit_aut_PS_SO is replaced by 1 before kBool, so a missing value
            // exports as a set flag rather than through kBool's handling of DBNull.
            xWrite.WriteElementString("rozdelit_aut_PS_SO", kBool(ds.Tables["r_zakazky_var"].Rows[0]["rozdelit_aut_PS_SO"] == DBNull.Value ? 1 : ds.Tables["r_zakazky_var"].Rows[0]["rozdelit_aut_PS_SO"]));
            xWrite.WriteElementString("sledovat_HGM_v_mene", kBool(ds.Tables["r_zakazky_var"].Rows[0]["sledovat_HGM_v_mene"]));
            xWrite.WriteElementString("typ_struktury_obj", kInteger(ds.Tables["r_zakazky"].Rows[0]["typ_struktury_obj"]));
            xWrite.WriteElementString("priraz_pr_sd", kBool(ds.Tables["r_zakazky_var"].Rows[0]["priraz_pr_sd"]));
            xWrite.WriteElementString("priraz_pr_sd_max", kBool(ds.Tables["r_zakazky_var"].Rows[0]["priraz_pr_sd_max"]));
            xWrite.WriteElementString("termin_cerpani", kDateTime(ds.Tables["r_zakazky_var"].Rows[0]["termin_cerpani"]));
            xWrite.WriteElementString("typ_hgm_uroven", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_hgm_uroven"]));

            xWrite.WriteElementString("dat_uzaverky", kDateTime(ds.Tables["r_zakazky_var"].Rows[0]["dat_uzaverky"]));
            xWrite.WriteElementString("uzavirat_cerpani", kBool(ds.Tables["r_zakazky_var"].Rows[0]["uzavirat_cerpani"]));
            // dat_uzaverky_fa is written only when importing realization for the whole
            // construction. In every other case the element is absent, not empty.
            if (this.ImportRealizace && this.KodClenaSdruzeni == -1)
                xWrite.WriteElementString("dat_uzaverky_fa", kDateTime(ds.Tables["r_zakazky_var"].Rows[0]["dat_uzaverky_fa"]));
            // typ_obdobi_cerpani is read here from the r_zakazky row, while the period table
            // further down reads its own copy from the variant's parent.
            xWrite.WriteElementString("typ_obdobi_cerpani", kInteger(ds.Tables["r_zakazky"].Rows[0]["typ_obdobi_cerpani"]));
            xWrite.WriteElementString("typ_skupina_pr_def", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_skupina_pr_def"]));
            xWrite.WriteElementString("typ_setrideni_rozpocty", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_setrideni_rozpocty"]));
            xWrite.WriteElementString("typ_setrideni_cerpani", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_setrideni_cerpani"]));
            xWrite.WriteElementString("typ_varianty", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_varianty"]));
            xWrite.WriteElementString("typ_hgm", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_hgm"]));

            xWrite.WriteElementString("typ_valorizace", kInteger(ds.Tables["r_zakazky"].Rows[0]["typ_valorizace"]));
            xWrite.WriteElementString("typ_obdobi_valorizace", kInteger(ds.Tables["r_zakazky"].Rows[0]["typ_obdobi_valorizace"]));
            xWrite.WriteElementString("typ_pozastavka", kInteger(ds.Tables["r_zakazky"].Rows[0]["typ_pozastavka"]));
            // Any exception while reading or formatting cerp_zapocitatelne, for example a DataRow
            // indexer error when the column is missing, is swallowed and the literal "0" is
            // written instead.
            try
            {
                xWrite.WriteElementString("cerp_zapocitatelne", kBool(ds.Tables["r_zakazky_var"].Rows[0]["cerp_zapocitatelne"]));
            }
            catch
            {
                xWrite.WriteElementString("cerp_zapocitatelne", "0");
            }

            xWrite.WriteElementString("pocet_des_jedn_oc_pr", kInteger(ds.Tables["r_zakazky"].Rows[0]["pocet_des_jedn_oc_pr"]));
            xWrite.WriteElementString("pocet_des_celk_oc_pr", kInteger(ds.Tables["r_zakazky"].Rows[0]["pocet_des_celk_oc_pr"]));
            xWrite.WriteElementString("pocet_des_celk_oc_pr_cerp", kInteger(ds.Tables["r_zakazky"].Rows[0]["pocet_des_celk_oc_pr_cerp"]));

            xWrite.WriteElementString("typ_pcis", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_pcis"]));
            xWrite.WriteElementString("typ_udrpc", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_udrpc"]));
            xWrite.WriteElementString("typ_setrpc", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_setrpc"]));

            xWrite.WriteElementString("prozatimni_ceny", kBool(ds.Tables["r_zakazky_var"].Rows[0]["prozatimni_ceny"]));
            xWrite.WriteElementString("sledovat_stav_zp", kBool(ds.Tables["r_zakazky_var"].Rows[0]["sledovat_stav_zp"]));

            xWrite.WriteElementString("sledovat_stav_dodatku", kBool(ds.Tables["r_zakazky_var"].Rows[0]["sledovat_stav_dodatku"]));
            xWrite.WriteElementString("vyssi_agregace", kBool(ds.Tables["r_zakazky_var"].Rows[0]["vyssi_agregace"]));
            xWrite.WriteElementString("sleva_bez_valor", kBool(ds.Tables["r_zakazky_var"].Rows[0]["sleva_bez_valor"]));

            // BezKategDod2 overrides the stored value and forces pouzivat_kateg_dod to false.
            if (this.BezKategDod2)
            {
                xWrite.WriteElementString("pouzivat_kateg_dod", kBool(false));
            }
            else
            {
                xWrite.WriteElementString("pouzivat_kateg_dod", kBool(ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"]));
            }

            // BezSkupiny forces all three supplier-group flags to false together, so the group
            // settings never disagree with each other in the output.
            if (this.BezSkupiny)
            {
                xWrite.WriteElementString("pouzivat_skupiny_dod", kBool(false));
                xWrite.WriteElementString("kontrola_pravidel_skupin_ZBV", kBool(false));
                xWrite.WriteElementString("SZ_pouzivat_skupiny_dod", kBool(false));
            }
            else
            {
                xWrite.WriteElementString("pouzivat_skupiny_dod", kBool(ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"]));
                xWrite.WriteElementString("kontrola_pravidel_skupin_ZBV", kBool(ds.Tables["r_zakazky_var"].Rows[0]["kontrola_pravidel_skupin_ZBV"]));
                xWrite.WriteElementString("SZ_pouzivat_skupiny_dod", kBool(ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]));
            }


            xWrite.WriteElementString("isprofin", kString(ds.Tables["r_zakazky_var"].Rows[0]["isprofin"]));
            xWrite.WriteElementString("MS2014", kString(ds.Tables["r_zakazky_var"].Rows[0]["MS2014"]));
            xWrite.WriteElementString("zp_prohlaseni", kString(ds.Tables["r_zakazky_var"].Rows[0]["zp_prohlaseni"]));
            xWrite.WriteElementString("fa_prohlaseni", kString(ds.Tables["r_zakazky_var"].Rows[0]["fa_prohlaseni"]));

            // Both values come from instance properties, not from ds. A TELDAREL_Faze of 2 writes
            // "2", while -1 or lower writes an empty element.
            xWrite.WriteElementString("teldarel_EUfondy", kBool(this.TELDAREL_EU_fondy));
            xWrite.WriteElementString("typ_teldarel_faze", this.TELDAREL_Faze > -1 ? this.TELDAREL_Faze.ToString() : string.Empty);

            xWrite.WriteElementString("nazev_dle_SOD", kString(ds.Tables["r_zakazky_var"].Rows[0]["nazev_dle_SOD"]));

            xWrite.WriteElementString("zaokrouhlit_docerpane", kBool(ds.Tables["r_zakazky_var"].Rows[0]["zaokrouhlit_docerpane"]));

            // The country is exported as its znacka from c_zeme, looked up through the IRstrom
            // view of varianta. A DBNull or non-int key writes an empty element.
            if (ds.Tables["r_zakazky_var"].Rows[0]["k_zeme"] is int)
            {
                xWrite.WriteElementString("zeme_DPH", kString(((IRstrom)varianta).VratHodnotuZJineTabulky(Convert.ToInt32(ds.Tables["r_zakazky_var"].Rows[0]["k_zeme"]), "c_zeme", "znacka")));
            }
            else
            {
                xWrite.WriteElementString("zeme_DPH", string.Empty);
            }

            xWrite.WriteElementString("povolit_precerpani_fakt", kBool(ds.Tables["r_zakazky_var"].Rows[0]["povolit_precerpani_fakt"]));

            xWrite.WriteElementString("povolit_precerpani_prov", kBool(ds.Tables["r_zakazky_var"].Rows[0]["povolit_precerpani_prov"]));

            xWrite.WriteElementString("financovani_cef", kBool(ds.Tables["r_zakazky_var"].Rows[0]["financovani_cef"]));
            xWrite.WriteElementString("pocet_aktivit", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["pocet_aktivit"]));

            // A member export always writes sdruzeni as "0", so the exported member construction
            // is not itself marked as an association even when the source is one.
            if (KodClenaSdruzeni != -1)
                xWrite.WriteElementString("sdruzeni", "0");
            else
                xWrite.WriteElementString("sdruzeni", kBool(ds.Tables["r_zakazky"].Rows[0]["sdruzeni"]));

            xWrite.WriteElementString("hmg_data", kBool(ds.Tables["r_zakazky_var"].Rows[0]["hmg_data"]));
            xWrite.WriteElementString("typ_stav_hgm", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_stav_hgm"]));
            xWrite.WriteElementString("typ_fidic", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["typ_fidic"]));
            xWrite.WriteElementString("fa_sleva_p", kDecimal(ds.Tables["r_zakazky_var"].Rows[0]["fa_sleva_p"]));

            // A DBNull splatnost is written explicitly as an empty string instead of being passed
            // to kInteger.
            if (ds.Tables["r_zakazky_var"].Rows[0]["splatnost"] == DBNull.Value)
            {
                xWrite.WriteElementString("splatnost", string.Empty);
            }
            else
            {
                xWrite.WriteElementString("splatnost", kInteger(ds.Tables["r_zakazky_var"].Rows[0]["splatnost"]));
            }

            xWrite.WriteElementString("cena_odpady", kDecimal(ds.Tables["r_zakazky_var"].Rows[0]["cena_odpady"]));

            // ExportujVZP runs only for a whole-construction realization import, while ExportNO
            // runs in every case and follows it.
            if (ImportRealizace && this.KodClenaSdruzeni == -1)
                ExportujVZP(xWrite, ds);
            ExportNO(xWrite, ds);

            if (ImportRealizace && this.KodClenaSdruzeni == -1)
            {
                // Nacteni nastaveni o obdobi zabezpeceni je nutne provsechny obsahy stromu, tzn. jakmile uz je
                // nactena nejaka vetev je pozde!
                typ_obdobi_cerpani = Convert.ToInt32(((IPrvek)varianta).Parent.VratVlastnosti(new string[] { "typ_obdobi_cerpani" }).Tables[0].Rows[0]["typ_obdobi_cerpani"]);
                // The period type comes from the parent of varianta, not from ds. Both the type
                // and the built period table go into instance fields, so they remain available to
                // later calls on this instance, including the object export below.
                dsObdobi = VytvorTabulkuObdobi(ds, typ_obdobi_cerpani);
            }

            // These sections are written only for the whole construction, never for an association
            // member. Their call order fixes the order of their elements inside Stavba.
            if (this.KodClenaSdruzeni == -1)
            {
                ExportSdruzeni(xWrite, ds);
                ExportJRBU(xWrite, ds);
                ExportZmenStavby(xWrite, ds);

                ExportJRBUKateg(xWrite, ds);

                ExportujSeznamVerzi(xWrite, ds);

                // The financial plan is tied to the variant's tree key, read through the IRstrom
                // view of varianta.
                ExportujFinPlan(xWrite, ds, ((IRstrom)varianta).KodRStrom);

                // Both calls receive null as the third argument.
                ExportPreruseni(xWrite, ds, null);
                ExportVerzeFPData(xWrite, ds, null);
            }


            //r_zakazky_var_ucet_investor
            ExportBankovniSpoje(xWrite, ds);

            // ds is passed to this call only after all construction-level elements are written and
            // just before the objects. Whatever it changes in ds can therefore affect only the
            // Objekty part and anything written after it.
            if (ImportRealizace && this.KodClenaSdruzeni == -1)
                promazatCastiZPaFANeimportovat(ds);

            xWrite.WriteStartElement("Objekty");
            // The tree walk starts at the construction node type with the variant's kod. The (int)
            // unboxing throws if that column holds DBNull or a non-int value.
            ExportObjekty(xWrite, ds, TYP_UZLU.ZAKAZKA, (int)ds.Tables["r_zakazky_var"].Rows[0]["kod"]);
            xWrite.WriteEndElement();


            if (this.KodClenaSdruzeni == -1)
            {
                // The HGM elements and the classification both start from the first r_strom row.
                // The classification is written only when the optional table c_zatrideni_Ex0 is
                // present in ds.
                ExportElementuHGM(xWrite, ds, ds.Tables["r_strom"].Rows[0]);
                if (ds.Tables.Contains("c_zatrideni_Ex0"))
                    ExportZatrideni(xWrite, ds, ds.Tables["r_strom"].Rows[0]["k_vety"], "r_zakazky_var");
            }

            // Closes the Stavba element opened at the start of the method.
            xWrite.WriteEndElement();

        }

        /// <summary>
        /// Selects history rows with a DataTable filter, so kod 42 gives "k_polozka = 42". The
        /// HistorieCEF wrapper is written only when at least one row matches, so an item with no
        /// history produces no element at all.
        /// </summary>
        private void ExportujHistoriiCEF(XmlTextWriter xWrite, DataSet ds, int kod)
        {
            DataRow[] drHistorieCef = ds.Tables["r_polozky_historie_cef"].Select("k_polozka = " + kod);
            if (drHistorieCef.Length > 0)
            {
                xWrite.WriteStartElement("HistorieCEF");

                foreach (DataRow dr in drHistorieCef)
                {
                    xWrite.WriteStartElement("ZapisCEF");
                    xWrite.WriteElementString("datum_platnost_od", kDateTime(dr["datum_platnost_od"]));
                    // The change date uses kDateTime2, while the validity date above uses
                    // kDateTime, so the two dates may be formatted differently.
                    xWrite.WriteElementString("datum_zmeny", kDateTime2(dr["datum_zmeny"]));
                    // The text columns skip kString and use ToString().TrimEnd(). A DBNull
                    // therefore becomes an empty string, and trailing padding from fixed-width
                    // columns is removed.
                    xWrite.WriteElementString("vypracoval", dr["vypracoval"].ToString().TrimEnd());
                    xWrite.WriteElementString("typ_zmena_z", dr["typ_zmena_z"].ToString().TrimEnd());
                    xWrite.WriteElementString("typ_zmena_na", dr["typ_zmena_na"].ToString().TrimEnd());
                    xWrite.WriteElementString("zduvodneni", dr["zduvodneni"].ToString().TrimEnd());
                    xWrite.WriteEndElement();
                }
                xWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes one ClenSdruzeni per association member row, in table row order. The wrapper is
        /// omitted when the table is empty. It is called only for a whole-construction export.
        /// </summary>
        private void ExportSdruzeni(XmlTextWriter xWrite, DataSet ds)
        {
            if (ds.Tables["r_zakazky_clenove_sdruzeni"].Rows.Count > 0)
            {
                xWrite.WriteStartElement("ClenoveSdruzeni");
                foreach (DataRow dr in ds.Tables["r_zakazky_clenove_sdruzeni"].Rows)
                {
                    xWrite.WriteStartElement("ClenSdruzeni");
                    // The member's partner key is translated to its identifier in the same way as
                    // the construction's supplier and investor.
                    xWrite.WriteElementString("id_partner", kString(prevedID(ds, "c_partneri", dr["k_partner"])));
                    xWrite.WriteElementString("procento", kDecimal(dr["procento"]));
                    xWrite.WriteElementString("poradi", kInteger(dr["poradi"]));
                    xWrite.WriteEndElement();
                }
                xWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the investor bank connections of the variant, one BankSpoj per row. The wrapper
        /// is written only when rows exist, and it is written for member exports too.
        /// </summary>
        private void ExportBankovniSpoje(XmlTextWriter xWrite, DataSet ds)
        {
            if (ds.Tables["r_zakazky_var_ucet_investor"].Rows.Count > 0)
            {
                xWrite.WriteStartElement("BankSpoje");
                foreach (DataRow dr in ds.Tables["r_zakazky_var_ucet_investor"].Rows)
                {
                    xWrite.WriteStartElement("BankSpoj");
                    xWrite.WriteElementString("id_investor", kString(prevedID(ds, "c_partneri", dr["k_investor"])));
                    xWrite.WriteElementString("cis_uctu", kString(dr["cis_uctu"]));
                    xWrite.WriteElementString("kont_osoba", kString(dr["kont_osoba"]));

                    // Ziskani kodu banky
                    int kodBanky;
                    // k_banka is trimmed and parsed with the invariant culture, so " 7 " yields 7.
                    // A DBNull becomes an empty string, fails the parse, and the bank lookup is
                    // skipped.
                    if (int.TryParse(dr["k_banka"].ToString().Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out kodBanky))
                    {
                        // This issues one database query per bank connection row. When no c_banky
                        // row has that kod, id_banka is left out entirely, and when a row is found
                        // its kod_banky column is written, not the key.
                        DataSet dsExportBanka = varianta.ProvedPrikazVracejiciData("select * from c_banky where kod = " + kodBanky.ToString(CultureInfo.InvariantCulture));
                        if (dsExportBanka.Tables[0].Rows.Count > 0)
                            xWrite.WriteElementString("id_banka", kString(dsExportBanka.Tables[0].Rows[0]["kod_banky"]));
                    }

                    xWrite.WriteEndElement();
                }
                xWrite.WriteEndElement();
            }
        }

    }
}
