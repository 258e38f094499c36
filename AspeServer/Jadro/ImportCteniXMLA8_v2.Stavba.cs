/*
 * _importStavba walks the child elements of one XML element with an XmlTextReader and fills two
 * in-memory rows of A8_ds: dr_zakazky in table r_zakazky and dr_zakazky_var in table
 * r_zakazky_var, the second built from a default row when id_Stavba is met. Scalar elements are
 * parsed into columns, or into class fields such as sdruzeni, cerpatZApocitatelne,
 * PouzivatKategDodIM and pouzivatVyssiAgregace that later cases and other import methods read.
 * Nested lists are handed to dedicated _import methods together with k_ref and the tree key
 * rs_k_predch. The preRead flag switches between a run that adds helper columns, skips heavy
 * subtrees and raises the price-type event, and a run that logs, inserts missing currencies and
 * imports those subtrees. The result is whatever _importObjekty returned, null when no Objekty
 * element was read, or DBNull.Value once threadBezi turns false.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Data;
using System.Data.SqlClient;
using AspeSdilene;

namespace AspeServer.Jadro
{
    public partial class ImportCteniXMLA8_v2
    {
        /// <summary>
        /// Element order in the XML matters here. id_Stavba must come before any case that writes
        /// dr_zakazky or dr_zakazky_var, because only that case points those fields at the current
        /// rows. varianta must come before Objekty, VazbyHGM, PopisHGM, Milniky, HGM_cinnosti,
        /// FinPlan and verzeFPData, because it replaces the local rs_k_predch that those imports
        /// receive as their parent key.
        /// </summary>
        private object _importStavba(XmlTextReader xRead, string typ, int k_ref, int rs_k_predch)
        {
            // Outside preRead both flags start this call as false. Anything that sets them while
            // the children are read therefore starts from a known value before
            // UpravaZahajeniDokonceni runs at the end of the same non-preRead call.
            if (!preRead)
            {
                BylDatumZahajeniObj = false;
                BylDatumDokonceniObj = false;
            }
            // The value -1 means that no typ_sdruzeni element with a value of 1 or more was read
            // in this call. That case stores the value minus one here.
            staryImportSdruzeni = -1;
            // This is the depth of the element being imported. It is passed to _nactiDalsi on
            // every iteration as the bound that keeps the loop inside this element.
            int depth = xRead.Depth;
            // This stays null unless an Objekty element is imported. Each Objekty element
            // overwrites it, so only the last one's result is returned.
            object ret = null;
            // This one text buffer is shared by many cases below. Each case assigns it before
            // reading it, so no value leaks from one element to the next.
            string sVysl = null;

            // The isSkip field is cleared here and again after the loop. Only the cases that call
            // xRead.Skip set it to true.
            isSkip = false;
            while (_nactiDalsi(xRead, depth))
            {
                // Returning DBNull.Value rather than null lets a caller tell a stopped thread
                // apart from a normal run that met no Objekty element.
                if (!threadBezi)
                    return System.DBNull.Value;
                // The name is taken before any ReadString call. The cases still use xRead.Name
                // after ReadString, which on an element with text leaves the reader on the
                // matching end tag of the same name, so the column name equals the element name.
                string elementName = xRead.Name;

                switch (elementName)
                {
                    #region case Stavba

                    case "id_Stavba":
                        // The row is always the first row of r_zakazky, so the table must already
                        // hold a row when id_Stavba arrives.
                        dr_zakazky = A8_ds.Tables["r_zakazky"].Rows[0];

                        // The default row comes from a separate DataSet. ImportRow copies it into
                        // A8_ds, and dr_zakazky_var is then taken as Rows[0] of the A8_ds table.
                        DataSet dsRZVar = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky_var");

                        A8_ds.Tables["r_zakazky_var"].ImportRow(dsRZVar.Tables["r_zakazky_var"].Rows[0]);

                        dr_zakazky_var = A8_ds.Tables["r_zakazky_var"].Rows[0];

                        // These defaults are overwritten only when a matching element with content
                        // follows later in the same parent. For example, a later
                        // <sledovat_stav_zp>1</sledovat_stav_zp> turns that column true.
                        dr_zakazky_var["cerp_zapocitatelne"] = false;
                        dr_zakazky_var["sleva_bez_valor"] = false;
                        dr_zakazky_var["rozlisovat_stornoZP"] = false;
                        // The value written is the first column of the first row returned for the
                        // single requested parameter name.
                        dr_zakazky_var["k_dz_def"] = modulAspeSpravce.VratHodnotyZGparam(new string[] { "k_dz_def" }).Tables[0].Rows[0][0]; // 21.1.2013 doplneno zvlast pro sloupec k_dz_def
                        dr_zakazky_var["sledovat_stav_zp"] = false;
                        dr_zakazky_var["sledovat_stav_dodatku"] = false;

                        // Both overdraw options default to true, unlike the other flags set here,
                        // so a file without these elements allows overdrawing.
                        dr_zakazky_var["povolit_precerpani_fakt"] = true;
                        dr_zakazky_var["povolit_precerpani_prov"] = true;

                        dr_zakazky_var["financovani_cef"] = false;

                        // The element text becomes znacka unchanged, without trimming.
                        string ID = xRead.ReadString();

                        // kod -1 is written to the r_zakazky row, and the phase type, spp, EU
                        // funds and typ_sdruzeni columns are reset. This happens before any later
                        // element in the same parent can set them.
                        dr_zakazky["kod"] = -1;
                        dr_zakazky["znacka"] = ID.ToString();
                        dr_zakazky["spp"] = false;
                        dr_zakazky["teldarel_EUfondy"] = false;
                        dr_zakazky["typ_teldarel_faze"] = 0;
                        dr_zakazky["typ_sdruzeni"] = DBNull.Value;

                        // The association flag and the EU funds flag are reset here, so a later
                        // "sdruzeni", "typ_sdruzeni" or "teldarel_EUfondy" element can turn them on.
                        sdruzeni = false;
                        dr_zakazky["sdruzeni"] = 0;
                        TELDAREL_EU_fondy = false;
                        break;
                    // Stavba Nazev
                    case "nazev":
                        // Unlike the group below, there is no empty-element check here. An empty
                        // <nazev/> therefore writes whatever ReadString returns into the column.
                        sVysl = xRead.ReadString();
                        dr_zakazky[xRead.Name] = sVysl;
                        break;
                    // Stavba Nazev jaz.mutace
                    case "evid_cis":
                    case "nazev_jazyk":
                    case "popis":
                    case "popis_jazyk":
                    case "typ_obdobi_cerpani":
                    case "smlouva_objednatel":
                    case "typ_obdobi_valorizace":
                    case "teldarel_komentar":
                    case "teldarel_tah":
                    case "teldarel_c_stavby_ris":
                    case "teldarel_usneseni":
                    case "teldarel_HIS":
                    case "teldarel_HIP":
                    case "teldarel_ISP":
                    case "teldarel_tah_poradi":
                    case "teldarel_priorita":
                    case "teldarel_valorizace_rok":

                    case "spravce_fa_torlador":
                        // zapis disknaker
                        if (!xRead.IsEmptyElement)
                        {
                            // Every element in this group is written only when the element is not
                            // written as self-closing. An empty tag such as <popis/> leaves the
                            // column with its existing or default value.
                            sVysl = xRead.ReadString();
                            dr_zakazky[xRead.Name] = sVysl;
                        }
                        break;
                    // Stavba Vyslki double
                    case "mnozstvi":
                    // Both columns are parsed with Str2Decimal, and an empty element leaves the
                    // column untouched.
                    case "teldarel_valorizace_proc":
                        // zapis disknaker
                        if (!xRead.IsEmptyElement)
                            dr_zakazky[xRead.Name] = Str2Decimal(xRead.ReadString());
                        break;
                    // Stavba Vyslki int
                    case "typ_teldarel_faze":
                        // zapis disknaker
                        if (!xRead.IsEmptyElement)
                        {
                            sVysl = xRead.ReadString();
                            // Convert.ToInt32 throws on text that is not an integer, and nothing
                            // here catches it. An explicit EU funds value written earlier is
                            // overridden by this one.
                            dr_zakazky[xRead.Name] = Convert.ToInt32(sVysl);
                        }
                        break;
                    case "typ_sdruzeni":
                        if (!xRead.IsEmptyElement)
                        {
                            sVysl = xRead.ReadString();
                            // Values below 1 switch the association off. For example, "0" sets
                            // sdruzeni false, while "2" sets it true and stores 1 in
                            // staryImportSdruzeni. The typ_sdruzeni column itself stays as
                            // id_Stavba left it.
                            if (Convert.ToInt32(sVysl) < 1)
                            {
                                dr_zakazky["sdruzeni"] = false;
                                sdruzeni = false;
                            }
                            else
                            {
                                // The stored value is one lower than the XML value, so "3" becomes
                                // 2.
                                staryImportSdruzeni = Convert.ToInt32(sVysl) - 1;
                                dr_zakazky["sdruzeni"] = true;
                                sdruzeni = true;
                            }
                        }
                        break;

                    case "sdruzeni":
                        if (!xRead.IsEmptyElement)
                        {
                            sVysl = xRead.ReadString();
                            // Only the exact text "1" switches the association on. Any other text,
                            // including an empty string, switches it off; a self-closing element
                            // changes nothing.
                            if (sVysl != "")
                            {
                                if (sVysl == "1")
                                {
                                    dr_zakazky[xRead.Name] = true;
                                    sdruzeni = true;
                                }
                                else
                                {
                                    dr_zakazky[xRead.Name] = false;
                                    sdruzeni = false;
                                }
                            }
                            else
                            {
                                dr_zakazky[xRead.Name] = false;
                                sdruzeni = false;
                            }
                        }
                        break;
                    case "doba_zaruky":
                        string val = xRead.ReadString();
                        // Empty text leaves the column as it was, and otherwise the text goes
                        // through Str2Decimal.
                        if (val.Length > 0)
                            dr_zakazky[xRead.Name] = Str2Decimal(val);
                        break;

                    //Stavba 127 ID_invest
                    case "id_investor":
                        // zapis disknaker
                        sVysl = xRead.ReadString();
                        // The XML carries the partner's key, which is trimmed and looked up in the
                        // sls.sl_partneri table. The lookup result goes through _nullSafe before
                        // it is stored. The same pattern is used for projektant, dodavatel and
                        // id_ing_st.
                        if (sVysl.Length > 0)
                            dr_zakazky["k_investor"] = _nullSafe(sls.sl_partneri[sVysl.Trim()]);
                        break;
                    case "id_projektant":
                        // zapis disknaker
                        sVysl = xRead.ReadString();
                        if (sVysl.Length > 0)
                            dr_zakazky["k_projektant"] = _nullSafe(sls.sl_partneri[sVysl.Trim()]);
                        break;
                    //Stavba 127 ID_provadi
                    case "id_dodavatel":
                        // zapis disknaker
                        sVysl = xRead.ReadString();
                        if (sVysl.Length > 0)
                            dr_zakazky["k_dodavatel"] = _nullSafe(sls.sl_partneri[sVysl.Trim()]);
                        break;

                    //Stavba 127 ID_zast_dod
                    case "id_zast_dod":
                        // zapis disknaker
                        sVysl = xRead.ReadString();
                        if (sVysl.Length > 0)
                        {
                            // Single quotes are doubled so the value fits inside the quoted
                            // DataTable filter literal; for example O'Hara becomes 'O''Hara'. The
                            // kod of the matching c_pracovnici row is stored through _nullSafe.
                            string strFilter = String.Format("znacka = '{0}'", sVysl.Replace("'", "''"));
                            dr_zakazky["k_zast_dod"] = _nullSafe(modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_pracovnici", strFilter));

                        }
                        break;
                    //Stavba 127 ID_zast_inv 
                    case "id_zast_inv":
                        // zapis disknaker
                        sVysl = xRead.ReadString();
                        if (sVysl.Length > 0)
                        {
                            // Here the match is on the surname column prijmeni of c_kont_osoby,
                            // not on znacka. The same lookup is repeated for id_zast_projektant
                            // below.
                            string strFilter = String.Format("prijmeni = '{0}'", sVysl.Replace("'", "''"));
                            dr_zakazky["k_zast_inv"] = _nullSafe(modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_kont_osoby", strFilter));
                        }
                        break;
                    //Stavba 127 Zast_projektant (prijmeni zastupce)
                    case "id_zast_projektant":
                        // zapis disknaker
                        sVysl = xRead.ReadString();
                        if (sVysl.Length > 0)
                        {
                            string strFilter = String.Format("prijmeni = '{0}'", sVysl.Replace("'", "''"));
                            dr_zakazky["k_zast_projektant"] = _nullSafe(modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_kont_osoby", strFilter));
                        }
                        break;
                    //Stavba 130 ID_provadi
                    case "id_provadi":
                        sVysl = xRead.ReadString();
                        // The raw value is always kept in Provadi_v_XML. A row is looked up only
                        // while no path from a "provadi" element has been stored and k_provadi is
                        // still null. A "provadi" element read later still overwrites k_provadi,
                        // so the path-based result wins in either order.
                        Provadi_v_XML = sVysl;
                        if (Provadi_v_XML_cesta.Length == 0 && dr_zakazky["k_provadi"] == DBNull.Value)
                        {
                            string strFilter = String.Format("znacka = '{0}'", Provadi_v_XML.Replace("'", "''"));
                            DataRow[] drr = A8_ds.Tables["c_utvary"].Select(strFilter);
                            // When several c_utvary rows share the znacka, the last row returned
                            // by Select is used.
                            if (drr.Length > 0 && dr_zakazky["k_provadi"] == DBNull.Value)
                                dr_zakazky["k_provadi"] = (int)drr[drr.Length - 1]["kod"];
                        }
                        break;

                    case "provadi":
                        if (!xRead.IsEmptyElement)
                        {
                            // The counter is zeroed before the nested reader call. That call
                            // leaves the resulting path in cestaProvadi, which is read right after
                            // it.
                            provadipocet = 0;
                            _importOdkazProvadi(xRead);

                            // The path is stored in the field, which blocks the id_provadi lookup
                            // from then on, and in cesta_v_XML. k_provadi is then resolved through
                            // sls.sl_utvary_cesty.
                            Provadi_v_XML_cesta = cestaProvadi;

                            dr_zakazky["cesta_v_XML"] = Provadi_v_XML_cesta;
                            dr_zakazky["k_provadi"] = _nullSafe(sls.sl_utvary_cesty[cestaProvadi]);
                        }
                        break;

                    // 160 Jmena mer. jednotek
                    case "id_mj":
                        sVysl = xRead.ReadString();
                        if (sVysl.Length > 0)
                        {
                            // Unit keys are lowercased before the lookup, so "M3" and "m3" resolve
                            // to the same entry.
                            dr_zakazky["k_mj"] = _nullSafe(sls.sl_mj[sVysl.ToLower()]);
                        }
                        break;
                    //Stavba id_ing_st
                    case "id_ing_st":
                        sVysl = xRead.ReadString();

                        if (sVysl.Length > 0)
                            dr_zakazky["k_ing_st"] = _nullSafe(sls.sl_partneri[sVysl.Trim()]);
                        break;
                    #endregion

                    #region case Varianty
                    // Varianta - varianty
                    case "varianta":
                        sVysl = xRead.ReadString();
                        // The variant row gets kod and kod_novy -1 and k_zakazka -1. Its kv and sr
                        // keys come from the first row of kv_ds and sr_ds, so both tables must
                        // already hold a row.
                        dr_zakazky_var["kod"] = -1;
                        dr_zakazky_var["kod_novy"] = -1;
                        dr_zakazky_var["znacka"] = sVysl;
                        dr_zakazky_var["k_kv"] = (int)kv_ds.Tables["c_kv_seznam"].Rows[0]["kod"];
                        dr_zakazky_var["k_sr"] = (int)sr_ds.Tables["c_sr_seznam"].Rows[0]["kod"];

                        // k_sr_inv is copied only when the first srInv row has an int kod. A
                        // DBNull kod leaves the column as the default row set it.
                        if (srInv_ds.Tables["c_sr_seznam"].Rows[0]["kod"] is int)
                            dr_zakazky_var["k_sr_inv"] = (int)srInv_ds.Tables["c_sr_seznam"].Rows[0]["kod"];

                        dr_zakazky_var["k_zakazka"] = -1;

                        // A tree node of type R_ZAKAZKY_VAR is added under the incoming parent,
                        // and rs_k_predch is replaced by the returned key. Every later nested
                        // import in this call uses that new key as its parent.
                        rs_k_predch = _pridej_odkaz_r_strom(AspeSdilene.Enums.TYP_UZLU.R_ZAKAZKY_VAR, rs_k_predch, -1, sVysl, sVysl);
                        _r_zakazka_var_kv_sr_kopie();
                        _defaultyZakazkyVar();
                        break;
                    // 301 Varianta_nazev - nazev
                    case "varianta_nazev":
                        dr_zakazky_var["nazev"] = xRead.ReadString();
                        // In preRead only the name is stored. The log lines below are written in
                        // the non-preRead run only.
                        if (preRead)
                            break;
                        // Equals(value, false) is true only when "pridat" holds a boolean false. A
                        // DBNull or true value selects the second, "updating" form of the message.
                        // Both forms print the contract and variant codes and names from
                        // VolbyImportu.
                        if (Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["pridat"], false))
                            logWriter.WriteLine(string.Format(StringResource.LoadStringCLI("strStavba") + " [{0}] - {1} \n " + StringResource.LoadStringCLI("strVarianta") + " [{2}] {3}",
                                dsVoleb.Tables["VolbyImportu"].Rows[0]["znackaZ"].ToString().Trim(), dsVoleb.Tables["VolbyImportu"].Rows[0]["nazevZ"], dsVoleb.Tables["VolbyImportu"].Rows[0]["znackaV"].ToString().Trim(), dsVoleb.Tables["VolbyImportu"].Rows[0]["nazevV"]));
                        else
                            logWriter.WriteLine(string.Format(StringResource.LoadStringCLI("strAktualizuji") + " \n" + string.Format(StringResource.LoadStringCLI("strStavba")) + " [{0}] - {1} \n " + StringResource.LoadStringCLI("strVarianta") + " [{2}] {3}",
                            dsVoleb.Tables["VolbyImportu"].Rows[0]["znackaZ"].ToString().Trim(), dsVoleb.Tables["VolbyImportu"].Rows[0]["nazevZ"], dsVoleb.Tables["VolbyImportu"].Rows[0]["znackaV"].ToString().Trim(), dsVoleb.Tables["VolbyImportu"].Rows[0]["nazevV"]));
                        break;
                    // importovana varianta_nazev_jazyk             
                    case "varianta_nazev_jaz":
                        dr_zakazky_var["nazev_jazyk"] = xRead.ReadString();
                        break;
                    #endregion

                    #region case Varianty
                    case "typ_stav":
                        // Outside preRead, "2" maps to _zpracovavana on r_zakazky and _realizovana
                        // on the variant when ImportStavby is set, otherwise to _navrhove on the
                        // variant only. Every other value, and every value in preRead, is stored
                        // as read.
                        string sRet = xRead.ReadString();
                        if (!preRead)
                        {
                            if ((2.ToString() == sRet))
                                
                            {
                                if (ImportStavby)
                                {
                                    dr_zakazky[xRead.Name] = AspeSdilene.Enums.Zakazky_typ_stav._zpracovavana;
                                    dr_zakazky_var[xRead.Name] = AspeSdilene.Enums.Zakazky_VAR_typ_stav._realizovana;
                                }
                                else
                                    dr_zakazky_var[xRead.Name] = AspeSdilene.Enums.Zakazky_VAR_typ_stav._navrhove;
                            }
                            else
                                dr_zakazky_var[xRead.Name] = sRet;
                        }
                        else
                            dr_zakazky_var[xRead.Name] = sRet;
                        // Without ImportStavby, "1" is also turned into _navrhove. So in that mode
                        // both "1" and "2" end up as _navrhove on the variant.
                        if (!ImportStavby && !preRead)
                        {
                            if ((1.ToString() == sRet))
                                dr_zakazky_var[xRead.Name] = AspeSdilene.Enums.Zakazky_VAR_typ_stav._navrhove;
                        }

                        break;
                    // importuje ZakSoft: je to cerpani dodatku (true v Intense), ne VSD
                    case "cerpani_dodatku":
                        // "1" gives true. Any other non-empty text gives false, unless BylXC4 and
                        // cerpatZApocitatelne are both set, which forces true. Empty text inside a
                        // normal element changes nothing, while a self-closing element follows the
                        // same false-or-forced rule.
                        if (!xRead.IsEmptyElement)
                        {
                            sRet = xRead.ReadString();
                            if (sRet != "")
                                if (sRet == "1")
                                    dr_zakazky[xRead.Name] = true;
                                else
                                {
                                    dr_zakazky[xRead.Name] = false;
                                    // cerpatZApocitatelne is turned on by the cerp_zapocitatelne
                                    // case when BylXC4 is set. That element must come first in the
                                    // XML to affect this one.
                                    if (BylXC4 && cerpatZApocitatelne)
                                        dr_zakazky[xRead.Name] = true;
                                }

                        }
                        else
                        {
                            dr_zakazky[xRead.Name] = false;
                            if (BylXC4 && cerpatZApocitatelne)
                                dr_zakazky[xRead.Name] = true;
                        }
                        break;
                    // zapis disknaker
                    case "spp":
                    case "teldarel_natura2000":
                    case "teldarel_ppp":
                        // "1" gives true and other non-empty text gives false. Empty text leaves
                        // the column unchanged, while a self-closing element writes false.
                        if (!xRead.IsEmptyElement)
                        {
                            sRet = xRead.ReadString();
                            if (sRet != "")
                                if (sRet == "1")
                                    dr_zakazky[xRead.Name] = true;
                                else
                                    dr_zakazky[xRead.Name] = false;
                        }
                        else
                            dr_zakazky[xRead.Name] = false;
                        break;
                    case "teldarel_EUfondy":
                        // A self-closing element writes only false to the column.
                        // TELDAREL_EU_fondy and typ_teldarel_faze keep the values they already
                        // had.
                        if (xRead.IsEmptyElement == false)
                        {
                            sRet = xRead.ReadString();
                            if (sRet != "")
                                if (sRet == "1")
                                {
                                    TELDAREL_EU_fondy = true;
                                    dr_zakazky[xRead.Name] = true;
                                    // The EU funds flag also sets the phase type: "1" sets it to 1
                                    // and any other value sets it to 0. A later "typ_teldarel_faze"
                                    // element overrides this.
                                    dr_zakazky["typ_teldarel_faze"] = 1;
                                }
                                else
                                {
                                    TELDAREL_EU_fondy = false;
                                    dr_zakazky[xRead.Name] = false;
                                    dr_zakazky["typ_teldarel_faze"] = 0;
                                }
                        }
                        else
                            dr_zakazky[xRead.Name] = false;
                        break;
                    // The XML name differs from the column name, so the value goes to
                    // fa_nezaokrouhlovat_dph and not to a column named after the element.
                    case "nezaokrouhlovat_dph":
                        if (!xRead.IsEmptyElement)
                        {
                            sRet = xRead.ReadString();
                            if (sRet != "")
                                if (sRet == "1")
                                    dr_zakazky["fa_nezaokrouhlovat_dph"] = true;
                                else
                                    dr_zakazky["fa_nezaokrouhlovat_dph"] = false;
                        }
                        else
                            dr_zakazky["fa_nezaokrouhlovat_dph"] = false;
                        break;

                    case "typ_ceny":
                        // The text is assigned to the column and read back with a (byte) unbox.
                        // This works only because the DataRow converts the string to the column's
                        // byte type on assignment; text that does not convert makes the assignment
                        // throw.
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        _typ_ceny = (byte)dr_zakazky_var[xRead.Name];
                        // doplnKalkulaci forces price type 3 in both the row and _typ_ceny,
                        // whatever the XML said.
                        if (doplnKalkulaci)
                        {
                            dr_zakazky_var[xRead.Name] = (byte)3; _typ_ceny = 3;
                        }

                        // Only in preRead is the price type mirrored into the buffered kv row:
                        // type 3 gives typ_kv 0 and any other type gives 1. For example, "1" gives
                        // typ_kv 1. Handlers of OnAfterTypCenyStavbyRead are then called with this
                        // importer.
                        if (preRead)
                        {
                            //ulozit do buffer tabulky bude kv reference vytvarena 
                            if (_typ_ceny == 3)
                                kv_ds.Tables["c_kv_seznam"].Rows[0]["typ_kv"] = 0;
                            else
                                kv_ds.Tables["c_kv_seznam"].Rows[0]["typ_kv"] = 1;

                            if (OnAfterTypCenyStavbyRead != null)
                                OnAfterTypCenyStavbyRead(this);
                        }
                        break;
                    // Varianta typ_vazby_sr
                    case "typ_vazby_sr":
                        // These variant settings are copied as text, and the column's type does
                        // any conversion on assignment.
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;
                    case "typ_skupina_pr_def":
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;
                    case "typ_setrideni_rozpocty":
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;
                    case "typ_setrideni_cerpani":
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;
                    case "typ_varianty":
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;
                    case "typ_hgm":
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;
                    case "typ_pcis":
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;
                    case "typ_udrpc":
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;
                    case "typ_setrpc":
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;

                    case "typ_stav_hgm":
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;

                    case "kurz":
                    case "rezerva":
                    case "procento_rezervy":
                        // Str2Decimal parses these three values without any empty-element check.
                        dr_zakazky_var[xRead.Name] = Str2Decimal(xRead.ReadString());
                        break;

                    case "typ_hgm_uroven":
                        // Text that is not an integer, including an empty string, throws
                        // FormatException and stores DBNull. Text too large for Int32 throws
                        // OverflowException, which is not caught here.
                        sVysl = xRead.ReadString();
                        try
                        {
                            dr_zakazky_var[xRead.Name] = Convert.ToInt32(sVysl);
                        }
                        catch (FormatException)
                        {
                            dr_zakazky_var[xRead.Name] = System.DBNull.Value;
                        }
                        break;

                    // 304 Zahajeni - dat_akce_od
                    // 304 Dokonceni- dat_akce_do
                    case "zahajeni":
                    case "dokonceni":
                    case "zah_smlouva":
                    case "dok_smlouva":

                    case "zahajeni_plan":
                    case "dokonceni_plan":
                    case "termin_cerpani":
                    case "dat_uzaverky":
                    case "dat_uzaverky_fa":
                        // These dates are parsed with Str2DateTime into the variant row.
                        dr_zakazky_var[xRead.Name] = Str2DateTime(xRead.ReadString());
                        break;
                    // 304 Predani - dat_predani_kde
                    case "predani":
                    case "konec_zaruky":
                    case "dat_ziskani":
                    case "dat_odstr_zavad":
                    case "dat_smlouvy":
                    case "datum_smlouvy":
                    case "datum_smlouvy_obj":
                        // These dates go to the r_zakazky row instead of the variant row.
                        dr_zakazky[xRead.Name] = Str2DateTime(xRead.ReadString());
                        break;
                    //Varianta cen_uroven
                    case "cen_uroven":
                        // The kod of the d_cu row whose znacka equals the text is stored through
                        // _nullSafe. Empty text leaves k_cen_uroven unchanged.
                        sVysl = xRead.ReadString();
                        if (sVysl.Length > 0)
                        {
                            string strFilter = String.Format("znacka = '{0}'", sVysl.Replace("'", "''"));
                            dr_zakazky_var["k_cen_uroven"] = _nullSafe(modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "d_cu", strFilter));
                        }
                        break;
                    //Varianta mena
                    case "mena":
                        sVysl = xRead.ReadString();
                        // The block runs when the text is non-empty, or outside preRead when
                        // VolbyImportu holds an int k_mena_varianty. The c_meny lookup always runs
                        // first.
                        if (sVysl.Length > 0 || (!preRead && ((dsVoleb.Tables["VolbyImportu"].Rows[0]["k_mena_varianty"]) is int)))
                        {
                            string strFilter = String.Format("znacka = '{0}'", sVysl.Replace("'", "''"));
                            dr_zakazky_var["k_mena"] = _nullSafe(modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_meny", strFilter));
                            // Outside preRead, an int k_mena_varianty overrides the lookup. If
                            // k_mena then holds an int, the break leaves the switch. Otherwise a
                            // c_meny row is inserted with the text as both znacka and nazev, and
                            // IDENT_CURRENT supplies its new kod. In preRead only the raw text is
                            // kept in mena_var.
                            if (!preRead)
                            {
                                if ((dsVoleb.Tables["VolbyImportu"].Rows[0]["k_mena_varianty"]) is int)
                                    dr_zakazky_var["k_mena"] = dsVoleb.Tables["VolbyImportu"].Rows[0]["k_mena_varianty"];

                                if (dr_zakazky_var["k_mena"] is int)
                                    break;

                                string strPrikaz = string.Format("insert  c_meny(znacka,nazev) VALUES ('{0}','{0}'); SELECT IDENT_CURRENT('c_meny')", sVysl.Replace("'", "''"));
                                object Ret = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(strPrikaz);
                                dr_zakazky_var["k_mena"] = Convert.ToInt32(Ret);
                            }
                            else
                                dr_zakazky_var["mena_var"] = sVysl; // predavani do hashiovaci tabulky HtIDObjektu
                        }
                        break;
                    // Varianta sazby
                    case "sazba1":
                    case "sazba2":
                    case "sazba3":
                    case "uhrazeno":
                    case "hodnota_smlouvy":
                        // These amounts are parsed with Str2Decimal into the r_zakazky row.
                        dr_zakazky[xRead.Name] = Str2Decimal(xRead.ReadString());
                        break;
                    // Varianta poznamka
                    case "poznamka":
                    case "za_zhotov":
                    case "za_objedn":
                    case "za_zhot_f":
                    case "za_obje_f":
                    case "za_zhotov2":
                    case "za_objedn2":
                    case "za_zhot_f2":
                    case "za_obje_f2":
                    case "kde":
                    case "zaokrou_jc":
                    case "pocet_des_mnoz_pr":
                    case "pocet_des_mnoz_pr_cerp":
                    case "pocet_des_jedn_oc_pr":
                    case "pocet_des_celk_oc_pr":
                    case "pocet_des_celk_oc_pr_cerp":
                    case "smlouva":
                    case "misto_stavby":
                    case "okres":
                    case "typ_valorizace":
                    case "typ_pozastavka":
                    case "typ_struktury_obj":
                    case "pocet_dni_uzaverky":
                    case "typ_krok_uzaverky":
                    case "ing_popis_f":
                    case "ing_stavby":
                    case "ing_funkce":
                        // Every element of this group is written as text. There is no
                        // empty-element check, so an empty element writes the empty string
                        // ReadString returns.
                        sVysl = xRead.ReadString();
                        dr_zakazky[xRead.Name] = sVysl;
                        break;
                    case "cerp_zapocitatelne":
                        // "1" sets the column true and, when BylXC4 is set, also raises
                        // cerpatZApocitatelne, which this method never lowers. Empty text keeps
                        // the false default from id_Stavba.
                        sVysl = xRead.ReadString();
                        if (sVysl != "")
                        {
                            if (sVysl == "1")
                            {
                                dr_zakazky_var[xRead.Name] = true;
                                if (BylXC4)
                                    cerpatZApocitatelne = true;
                            }
                            else
                                dr_zakazky_var[xRead.Name] = false;
                        }
                        break;
                    case "zaokrouhlit_docerpane":
                        sVysl = xRead.ReadString();
                        if (sVysl != "")
                            if (sVysl == "1")
                                dr_zakazky_var[xRead.Name] = true;
                            else
                                dr_zakazky_var[xRead.Name] = false;
                        break;
                    case "priraz_pr_sd":
                    case "priraz_pr_sd_max":
                    case "shodna_mj_na_stavbe":
                    case "kontrola_duplicit_pr_vSD":
                    case "skupina_polozek":
                    case "SK_SD_je_DZ":
                    case "rozdelit_aut_PS_SO":
                    case "sledovat_HGM_v_mene":
                    case "rozlisovat_stornoZP":
                    case "pouzivat_jrbu":
                    case "pouzivat_zmeny_stavby":
                    case "prozatimni_ceny":
                    case "uzavirat_cerpani":
                    case "povolit_precerpani_fakt":
                    case "povolit_precerpani_prov":
                    case "hmg_data":
                    case "kontrola_pravidel_skupin_ZBV":
                        // This is the shared three-way boolean rule: "1" gives true, other
                        // non-empty text gives false, and empty text keeps the current value.
                        sVysl = xRead.ReadString();
                        if (sVysl != "")
                            if (sVysl == "1")
                                dr_zakazky_var[xRead.Name] = true;
                            else
                                dr_zakazky_var[xRead.Name] = false;
                        break;
                    case "financovani_cef":

                        // The same rule applies on top of the false default set when id_Stavba is
                        // read.
                        sVysl = xRead.ReadString();
                        if (sVysl != "")
                            if (sVysl == "1")
                                dr_zakazky_var[xRead.Name] = true;
                            else
                                dr_zakazky_var[xRead.Name] = false;
                        break;


                    case "sledovat_stav_zp":

                        sVysl = xRead.ReadString();
                        // The text is read first so the reader always consumes the element. When
                        // the global g_param flag is true, the XML value is ignored and the column
                        // is forced true. The (bool) cast requires VratHodnotu to return a
                        // boolean.
                        if ((bool)modulAspeSpravce.AspeTabulky.VratHodnotu("sledovat_stav_zp", "g_param", "kod>0") == true)
                            dr_zakazky_var[xRead.Name] = true;
                        else
                        {
                            if (sVysl != "")
                                if (sVysl == "1")
                                    dr_zakazky_var[xRead.Name] = true;
                                else
                                    dr_zakazky_var[xRead.Name] = false;
                        }
                        break;
                    case "sledovat_stav_dodatku":
                        sVysl = xRead.ReadString();
                        // This uses the same forcing rule as sledovat_stav_zp, driven by the
                        // g_param column sledovat_stav_dodatku.
                        if ((bool)modulAspeSpravce.AspeTabulky.VratHodnotu("sledovat_stav_dodatku", "g_param", "kod>0") == true)
                            dr_zakazky_var[xRead.Name] = true;
                        else
                        {
                            if (sVysl != "")
                                if (sVysl == "1")
                                    dr_zakazky_var[xRead.Name] = true;
                                else
                                    dr_zakazky_var[xRead.Name] = false;
                        }
                        break;

                    case "vyssi_agregace": // zakly se importujou podle vyssi agregace
                        // The parsed value is also kept in pouzivatVyssiAgregace for later steps
                        // of the import. Empty text changes neither the column nor the field.
                        sVysl = xRead.ReadString();
                        if (sVysl != "")
                        {
                            if (sVysl == "1")
                            {
                                dr_zakazky_var[xRead.Name] = true;
                                pouzivatVyssiAgregace = true;
                            }
                            else
                            {
                                dr_zakazky_var[xRead.Name] = false;
                                pouzivatVyssiAgregace = false;
                            }

                        }
                        break;
                    case "sleva_bez_valor":
                        // Unlike most flags here, empty text explicitly writes false.
                        sVysl = xRead.ReadString();
                        if (sVysl != "")
                        {
                            if (sVysl == "1")
                                dr_zakazky_var[xRead.Name] = true;
                            else
                                dr_zakazky_var[xRead.Name] = false;
                        }
                        else
                        {
                            dr_zakazky_var[xRead.Name] = false;
                        }
                        break;
                    case "pouzivat_kateg_dod":
                        // Besides the column, the value is mirrored into PouzivatKategDodIM. Empty
                        // text leaves both as they were.
                        sVysl = xRead.ReadString();
                        if (sVysl != "")
                        {
                            if (sVysl == "1")
                            {
                                dr_zakazky_var[xRead.Name] = true;
                                PouzivatKategDodIM = true;
                            }
                            else
                            {
                                dr_zakazky_var[xRead.Name] = false;
                                PouzivatKategDodIM = false;
                            }
                        }
                        break;
                    case "pouzivat_skupiny_dod":
                        // The value is mirrored into PouzivatSkupinyDodIM in the same way as the
                        // category flag above.
                        sVysl = xRead.ReadString();
                        if (sVysl != "")
                        {
                            if (sVysl == "1")
                            {
                                dr_zakazky_var[xRead.Name] = true;
                                PouzivatSkupinyDodIM = true;
                            }
                            else
                            {
                                dr_zakazky_var[xRead.Name] = false;
                                PouzivatSkupinyDodIM = false;
                            }
                        }
                        break;
                    case "SZ_pouzivat_skupiny_dod":
                        // This flag only sets the column; no field is mirrored.
                        sVysl = xRead.ReadString();
                        if (sVysl != "")
                        {
                            if (sVysl == "1")
                            {
                                dr_zakazky_var[xRead.Name] = true;
                            }
                            else
                            {
                                dr_zakazky_var[xRead.Name] = false;
                            }
                        }
                        break;
                    case "isprofin":
                        // Both values are copied as text.
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;
                    case "MS2014":
                        dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;
                    // varianta poznamka: fa_prohlaseni
                    case "fa_prohlaseni":
                    case "zp_prohlaseni":
                    case "nazev_dle_SOD":
                        // A self-closing element is skipped, so the column keeps its value.
                        if (!xRead.IsEmptyElement)
                            dr_zakazky_var[xRead.Name] = xRead.ReadString();
                        break;


                    //20-2-09 - k_zeme_dph
                    case "zeme_DPH":
                        if (!xRead.IsEmptyElement)
                        {
                            object sv = xRead.ReadString();
                            // Both the XML value and the stored znacka are trimmed before they are
                            // compared. k_zeme is set only when the query returns an int, so an
                            // unknown code leaves the column unchanged.
                            object Rv = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select kod from c_zeme where ltrim(rtrim(znacka))='" + sv.ToString().Trim().Replace("'", "''") + "'");
                            if (Rv is int)
                                dr_zakazky_var["k_zeme"] = Convert.ToInt32(Rv);
                        }
                        break;

                    case "pocet_aktivit":
                        // The condition reduces to (preRead or ImportAktivit) and not
                        // self-closing. In a non-preRead run without ImportAktivit, the element is
                        // not read here at all.
                        if ((preRead || (!preRead && ImportAktivit)) && !xRead.IsEmptyElement)
                        {
                            object nm = xRead.ReadString();
                            dr_zakazky_var["pocet_aktivit"] = Convert.ToInt32(nm);
                        }
                        break;

                    case "typ_fidic":
                        // Convert.ToInt32 is not guarded here, so non-numeric text throws.
                        if (!xRead.IsEmptyElement)
                            dr_zakazky_var["typ_fidic"] = Convert.ToInt32(xRead.ReadString());
                        break;

                    #endregion

                    #region definice subtagu typ

                    case "SeznamJRBU":
                        if (xRead.IsEmptyElement)
                            break;
                        // In preRead a boolean "vyber" column is added to r_dodatky_jrbu before
                        // the list is read. There is no Contains check here, unlike in the Objekty
                        // case.
                        if (preRead)
                        {
                            A8_ds.Tables["r_dodatky_jrbu"].Columns.Add("vyber", typeof(Boolean));  // kvuli preD....
                        }
                        _importJRBU(xRead);
                        break;

                    #region ClenoveSdruzeni

                    case "ClenoveSdruzeni":
                        // Association members are skipped when only addenda, only addendum
                        // categories or only addendum groups are being imported.
                        if ((!JenDodatky && !_JenKategDod && !_JenSkupinyDod) && !xRead.IsEmptyElement)
                            _importClenoveSdruzeni(xRead);
                        break;

                    #endregion


                    case "SeznamZmenStavby":
                        if (xRead.IsEmptyElement == false)
                        {
                            // In preRead, r_zmeny_stavby gets a boolean "vyber" column before the
                            // list is read.
                            if (preRead)
                                A8_ds.Tables["r_zmeny_stavby"].Columns.Add("vyber", typeof(Boolean)); // kvuli preD....

                            _importZmenStavby(xRead);
                        }
                        break;
                    case "SeznamJRBUKategorie":
                        if (xRead.IsEmptyElement)
                            break;
                        // Self-closing lists are skipped, and otherwise the whole element is
                        // passed to its import method. BankSpoje below works the same way.
                        _importJRBUKategorie(xRead);
                        break;
                    //k_bank_spojeni
                    case "BankSpoje":
                        if (xRead.IsEmptyElement)
                            break;
                        _importBankSpoje(xRead);
                        break;
                    //20-2-09
                    case "ValorizacniZjistovaciProtokoly":
                        // htFAV is replaced even when the element is empty. Entries from an
                        // earlier protocol list therefore never survive a new
                        // ValorizacniZjistovaciProtokoly element.
                        htFAV = new Hashtable();
                        if (xRead.IsEmptyElement)
                            break;
                        _importValorizacniZP(xRead);
                        break;
                    case "Nakladove_objekty":
                        // The cost objects and the HGM versions are read only when the element has
                        // content.
                        if (!xRead.IsEmptyElement)
                            NacistNO(xRead);
                        break;
                    case "VerzeHGM":
                        if (!xRead.IsEmptyElement)
                            _importVerzeHGM(xRead);
                        break;
                    case "Objekty":
                        // The event fires before the empty check, so it fires even for <Objekty/>.
                        // Handlers see every header field read before Objekty, but none that
                        // follow it.
                        if (OnAfterStavbaRead != null)
                            OnAfterStavbaRead(this);

                        if (xRead.IsEmptyElement)
                            break;
                        // In preRead, the tree-link, selection, overwrite, delete and sequence
                        // helper columns are added to r_etapy_var and r_dodatky. Each add is
                        // guarded by Contains, so a repeated preRead run on the same DataSet does
                        // not add a column twice.
                        if (preRead)
                        {
                            if (!A8_ds.Tables["r_etapy_var"].Columns.Contains("k_r_strom"))
                                A8_ds.Tables["r_etapy_var"].Columns.Add("k_r_strom", typeof(int));
                            if (!A8_ds.Tables["r_etapy_var"].Columns.Contains("k_predch_r_strom"))
                                A8_ds.Tables["r_etapy_var"].Columns.Add("k_predch_r_strom", typeof(int));
                            if (!A8_ds.Tables["r_etapy_var"].Columns.Contains("kod_r_strom_old"))
                                A8_ds.Tables["r_etapy_var"].Columns.Add("kod_r_strom_old", typeof(int));
                            if (!A8_ds.Tables["r_etapy_var"].Columns.Contains("k_predch_r_strom_old"))
                                A8_ds.Tables["r_etapy_var"].Columns.Add("k_predch_r_strom_old", typeof(int));
                            if (!A8_ds.Tables["r_etapy_var"].Columns.Contains("vyber"))
                                A8_ds.Tables["r_etapy_var"].Columns.Add("vyber", typeof(bool));
                            if (!A8_ds.Tables["r_etapy_var"].Columns.Contains("prepis"))
                                A8_ds.Tables["r_etapy_var"].Columns.Add("prepis", typeof(bool));
                            if (!A8_ds.Tables["r_etapy_var"].Columns.Contains("smaz"))
                                A8_ds.Tables["r_etapy_var"].Columns.Add("smaz", typeof(bool));
                            if (!A8_ds.Tables["r_etapy_var"].Columns.Contains("seq"))
                                A8_ds.Tables["r_etapy_var"].Columns.Add("seq", typeof(string));
                            if (!A8_ds.Tables["r_etapy_var"].Columns.Contains("seq_predch"))
                                A8_ds.Tables["r_etapy_var"].Columns.Add("seq_predch", typeof(string));
                            if (!A8_ds.Tables["r_dodatky"].Columns.Contains("k_r_strom"))
                                A8_ds.Tables["r_dodatky"].Columns.Add("k_r_strom", typeof(int));
                            if (!A8_ds.Tables["r_dodatky"].Columns.Contains("k_predch_r_strom"))
                                A8_ds.Tables["r_dodatky"].Columns.Add("k_predch_r_strom", typeof(int));
                            if (!A8_ds.Tables["r_dodatky"].Columns.Contains("kod_r_strom_old"))
                                A8_ds.Tables["r_dodatky"].Columns.Add("kod_r_strom_old", typeof(int));
                            if (!A8_ds.Tables["r_dodatky"].Columns.Contains("k_predch_r_strom_old"))
                                A8_ds.Tables["r_dodatky"].Columns.Add("k_predch_r_strom_old", typeof(int));
                            if (!A8_ds.Tables["r_dodatky"].Columns.Contains("vyber"))
                                A8_ds.Tables["r_dodatky"].Columns.Add("vyber", typeof(bool));
                            if (!A8_ds.Tables["r_dodatky"].Columns.Contains("prepis"))
                                A8_ds.Tables["r_dodatky"].Columns.Add("prepis", typeof(bool));
                            if (!A8_ds.Tables["r_dodatky"].Columns.Contains("smaz"))
                                A8_ds.Tables["r_dodatky"].Columns.Add("smaz", typeof(bool));
                            if (!A8_ds.Tables["r_dodatky"].Columns.Contains("seq"))
                                A8_ds.Tables["r_dodatky"].Columns.Add("seq", typeof(string));
                            if (!A8_ds.Tables["r_dodatky"].Columns.Contains("seq_predch"))
                                A8_ds.Tables["r_dodatky"].Columns.Add("seq_predch", typeof(string));



                        }
                        // The top-level object list and htFA are recreated here, so each Objekty
                        // element starts with empty collections.
                        objetyNejUrovni = new ArrayList();
                        // pole hashovaci tabulky - nekontrolovat duplicity
                        htFA = new Hashtable();
                        // The objects hang under rs_k_predch, which is the variant node when
                        // varianta came first. Their result becomes the method's return value.
                        ret = _importObjekty(xRead, xRead.Name, k_ref, rs_k_predch, true, "");
                        break;

                    #region definice Zatrideni
                    case "Zatrideni":
                        // An empty element or ImportBezZatrideni leaves the case without calling
                        // Skip.
                        if (xRead.IsEmptyElement || ImportBezZatrideni)
                            break;
                        if (preRead || !zvolObjekt || _JenKategDod)
                        {
                            // In preRead, without zvolObjekt, or in category-only mode, the whole
                            // subtree is passed over with Skip, and isSkip records that the reader
                            // has already moved.
                            xRead.Skip();
                            isSkip = true;
                            break;
                        }
                        ret = _importZatrideni(xRead, xRead.Name, -1);
                        break;
                    #endregion

                    #region definice VazbyHGM
                    case "VazbyHGM":
                        if (!xRead.IsEmptyElement)
                        {
                            // In preRead or category-only mode the HGM links are skipped the same
                            // way. Otherwise they are imported under the current rs_k_predch.
                            if (preRead || _JenKategDod)
                            {
                                xRead.Skip();
                                isSkip = true;
                                break;
                            }
                            _importVazbyHGM(xRead, xRead.Name, rs_k_predch, 0);
                        }
                        break;
                    #endregion

                    #region definice PopisHGM
                    case "PopisHGM":
                        if (!xRead.IsEmptyElement)
                        {
                            // PopisHGM follows the same skip rule as VazbyHGM, but also receives
                            // k_ref.
                            if (preRead ||  _JenKategDod)
                            {
                                xRead.Skip();
                                isSkip = true;
                                break;
                            }
                            _importPopisy(xRead, xRead.Name, k_ref, rs_k_predch, 0);
                        }
                        break;
                    #endregion

                    #region definice Milniky

                    case "Milniky":
                        if (!xRead.IsEmptyElement)
                        {
                            // Milestones are skipped under the same two conditions. Otherwise they
                            // get both k_ref and the tree parent.
                            if (preRead ||  _JenKategDod)
                            {
                                xRead.Skip();
                                isSkip = true;
                                break;
                            }
                            _importMilniky(xRead, xRead.Name, k_ref, rs_k_predch);
                        }
                        break;
                    #endregion

                    #region definice HGM_cinnosti

                    case "HGM_cinnosti":
                        if (!xRead.IsEmptyElement)
                        {
                            // Only preRead skips the activities; in category-only mode they are
                            // still imported.
                            if (preRead)
                            {
                                xRead.Skip();
                                isSkip = true;
                                break;
                            }
                            _importCinnosti(xRead, xRead.Name, k_ref, rs_k_predch);
                        }
                        break;
                    #endregion

                    #region definice FinPlan
                    case "FinPlan":
                        if (!xRead.IsEmptyElement)
                        {
                            // The financial plan is skipped in preRead and category-only mode, and
                            // otherwise imported under rs_k_predch.
                            if (preRead ||  _JenKategDod)
                            {
                                xRead.Skip();
                                isSkip = true;
                                break;
                            }
                            _importFinPlan(xRead, xRead.Name, rs_k_predch);
                        }
                        break;
                    #endregion

                    #region definice verzeFPData
                    case "verzeFPData":
                        if (!xRead.IsEmptyElement)
                        {
                            // Financial plan versions are imported in every run, preRead included,
                            // whenever the element has content.
                            _importFPVerze(xRead, xRead.Name, rs_k_predch);
                        }
                        break;
                    #endregion

                    #region  PreruseniVazby
                    case "PreruseniVazby":
                        // This case leaves without calling Skip in preRead or category-only mode.
                        // Otherwise the import runs with null as its second argument.
                        if (xRead.IsEmptyElement || preRead ||_JenKategDod)
                            break;

                        _importPreruseniVazby(xRead, null);
                        break;
                    #endregion

                    #endregion

                    #region zbytek
                    case "fa_sleva_p":
                        // Any exception from Str2Decimal, for example on unparsable text, stores 0
                        // instead.
                        var hodnota = xRead.ReadString();
                        try
                        {
                            dr_zakazky_var["fa_sleva_p"] = Str2Decimal(hodnota);
                        }
                        catch
                        {
                            dr_zakazky_var["fa_sleva_p"] = 0;
                        }
                        break;

                    case "splatnost":
                        var splatnost = xRead.ReadString();
                        try
                        {
                            // Any failure stores 15 instead. For example, both "" and "abc" end up
                            // as 15, while "30" is stored as 30.
                            dr_zakazky_var["splatnost"] = Convert.ToInt32(splatnost);
                        }
                        catch
                        {
                            dr_zakazky_var["splatnost"] = 15;
                        }

                        break;
                    
                    case "cena_odpady":
                        var cenaZaOdpadyString = xRead.ReadString();
                        try
                        {
                            // A parse failure falls back to 0, just as for fa_sleva_p.
                            dr_zakazky_var["cena_odpady"] = Str2Decimal(cenaZaOdpadyString);
                        }
                        catch
                        {
                            dr_zakazky_var["cena_odpady"] = 0;
                        }
                        break;
                    #endregion

                    default:
                        // The text of every unknown element is read and thrown away.
                        sVysl = xRead.ReadString();
                        break;
                }
            }
            // The field is cleared so a Skip in this element does not leave isSkip set for whoever
            // reads next.
            isSkip = false;

            #region nastaveni default dat pro zp

            // Start and end dates are adjusted only in the non-preRead run, after every child
            // element has been read.
            if (!preRead)
                UpravaZahajeniDokonceni();

            #endregion nastaveni default dat pro zp

            // ret is null when no Objekty element was met. Otherwise it is what the last
            // _importObjekty call returned.
            return ret;
        }
    }
}
