/*
 * Builds the DataSet for a family of reports chosen through a positional object array. GenerujData
 * requires param[0] to be an IPrvek tree node. It then recognises one of two argument layouts by
 * array length and by whether param[10] or param[15] holds an int, and for most report numbers it
 * calls one stored procedure through VratDataSet. Report numbers a layout does not handle continue
 * to a shared path. That path collects the z_zjist_prot rows under the node (through ZPnaVariante
 * for variants and phases), filters them by period and by k_investor or k_dodavatel, runs
 * usp_Mesicni_Cerpani once per row and merges the results. Most paths attach firm data through
 * pridejFirmu and pridejZavod before returning, and an empty first result table yields null
 * instead of a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using AspeServer;
using AspeSdilene.Enums;
using AspeSdilene;
using AspeServer.Interface;
using System.Data.SqlClient;
using NLog;

namespace AspeServer.Jadro
{
    ///<summary>
    /// server - Mesicni cerpani
    ///</summary>
    [Modify("AB", "1.12.2004", TypUpravy.Zmena, Popis = "server - Mesicni cerpani")]
    [Modify("AB", "10.12.2004", TypUpravy.Uprava, Popis = "uprava ziskaneho datasetu aby se nevyskytovali stejne radky")]
    [Modify("AB", "3.1.2005", TypUpravy.Uprava, Popis = "vytvareni struktury kalkulacniho vzorce")]

    internal class ses016S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        /// <summary>
        /// Returns the report DataSet, or null when the chosen query yields no rows in its first
        /// table. The first layout needs more than 40 items and an int report number in param[10];
        /// the second needs 9 to 37 items and an int in param[15]. Their length ranges do not
        /// overlap, so at most one layout branch runs. Calls matching neither layout, and report
        /// numbers a layout's switch does not handle, continue to the shared usp_Mesicni_Cerpani
        /// path. A null param array or a param[0] that is not an IPrvek throws AspeException.
        /// </summary>
        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {

                // The as-cast turns any non-IPrvek object in param[0] into null, which leads to
                // the AspeException in the else branch at the end instead of an
                // InvalidCastException.
                IPrvek prvek = param[0] as IPrvek;
                if (prvek != null)
                {
                    DataSet spolecne = new DataSet();
                    // typ_sestavy is shared with the code after both layout branches and stays -1
                    // when neither layout matches. jenOvereneSoubory starts as true and is
                    // overwritten only from param[28] in the first layout, so the shared path
                    // passes true for every other call.
                    bool vystaveni = false;
                    int typ_sestavy = -1;
                    bool jenOvereneSoubory = true;
                    // Every fixed index below is unboxed directly, so each slot must hold the
                    // expected boxed type or the cast throws InvalidCastException. Slots 12, 13,
                    // 15, 16, 18, 20, 21, 22, 26 and 28 must be bools, and slots 11, 19 and 29
                    // must be ints; param[8] only needs a ToString.
                    if (param != null && param.Length > 40 && param[10] is int)
                    {
                        spolecne = new DataSet();
                        typ_sestavy = (int)param[10];
                        // tisk_obch_udaju keeps param[8] as text. Later cases turn the option on
                        // only when this text equals the exact lowercase string "true".
                        string tisk_obch_udaju = param[8].ToString();
                        bool nadpis_TORTENIX = (bool)param[12];
                        bool uc_sml = (bool)param[20];
                        bool vypis_ZP = (bool)param[13];
                        bool vypis_VP = (bool)param[15];
                        bool vypis_uzivatelskeparams = (bool)param[16];
                        bool zapornyRozdilDPH = (bool)param[18];
                        int dphSouhrn = (int)param[19];
                        bool souhrn = (bool)param[21];
                        // datum is today's date as an eight-character yyyyMMdd string built from
                        // zero-padded parts; reports 8, 15 and 11 of this layout pass it to their
                        // procedures.
                        string rok = DateTime.Today.Year.ToString().PadLeft(4, '0');
                        string mesic = DateTime.Today.Month.ToString().PadLeft(2, '0');
                        string den = DateTime.Today.Day.ToString().PadLeft(2, '0');
                        string datum = rok + mesic + den;
                        bool obnova = (bool)param[26];

                        bool zdedovano_vystaveni = (bool)param[22];
                        jenOvereneSoubory = (bool)param[28];
                        int subtype = (int)param[29];
                        // csv falls back to an empty string and schvaleno to false when their
                        // slots are null, so these two positions may be left unset.
                        // Convert.ToBoolean also accepts text such as "True" here.
                        string csv = param[30] != null ? param[30].ToString() : string.Empty;
                        bool schvaleno = param[31] != null ? Convert.ToBoolean(param[31]) : false;
                        int tisk = 0;
                        // k_investor is the r_strom kod of the first node with k_typ_uzlu 11 whose
                        // k_vety equals param[11]. It is fetched before the switch, so every
                        // report number of this layout runs this query. The unboxing cast requires
                        // the returned value to be a boxed int.
                        int k_investor = (int)modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=11 and k_vety = " + (int)param[11]);
                        // k_varianta stays 0 unless reports 12 or 13 replace the first argument
                        // with the kod of a k_typ_uzlu 12 node.
                        int k_varianta = 0;
                        // Each case builds the argument array for one stored procedure, lists the
                        // result table names and returns directly. No handled report number of
                        // this layout reaches the code after the switch.
                        switch (typ_sestavy)
                        {
                            #region Mesicni Souhrn
                            case 1:
                                // The first argument is the r_strom kod looked up above, not
                                // param[11] itself. param[2] is passed as text, and the char 'N'
                                // is a fixed last argument, as in several other procedures below.
                                object[] parametry_mesicni_souhrn = new object[] { k_investor, dphSouhrn, nadpis_TORTENIX, param[2].ToString(), jenOvereneSoubory, 'N' };
                                string[] nazvy_mesicni_souhrn = new string[] { "Zakazka", "Varianta", "Leva_Hlavicka", "Prava_Hlavicka", "Objekty" };
                                string proc_mesicni_souhrn = "usp__SES_Rekap_Fakturace_za_obdobi_po_Objektech";
                                spolecne = VratDataSet(proc_mesicni_souhrn, parametry_mesicni_souhrn, nazvy_mesicni_souhrn);

                                // A null DataSet, a DataSet without tables and an empty first
                                // table are all returned as null. Only when rows exist are
                                // pridejFirmu and pridejZavod applied and the row states committed
                                // with AcceptChanges, so the returned DataSet carries no pending
                                // changes. The same guard recurs in every case of both layouts.
                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne = pridejZavod(spolecne, prvek);
                                    spolecne.AcceptChanges();
                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region Rekapitulace ZP
                            case 2:

                                // When schvaleno is set, a different procedure is called with only
                                // the first six characters of both period strings, so param[2] and
                                // param[3] must then hold at least six characters or Substring
                                // throws. param[32] and param[33] are passed through unchanged,
                                // and the last slot stays null.
                                if (schvaleno)
                                {
                                    object[] parametry_RekapitulaceVsechnyUrovne = new object[] { (int)param[11], param[2].ToString().Substring(0, 6), param[3].ToString().Substring(0, 6), param[32], param[33], null };
                                    string[] nazvy_RekapitulaceVsechnyUrovne = new string[] { "Zakazka", "Varianta", "Objekty_a_ZP" };
                                    string proc_RekapitulaceVsechnyUrovne = "usp__SES_RekapitulaceVsechnyUrovne";
                                    spolecne = VratDataSet(proc_RekapitulaceVsechnyUrovne, parametry_RekapitulaceVsechnyUrovne, nazvy_RekapitulaceVsechnyUrovne);
                                }
                                else
                                {
                                    // The other procedure takes twelve arguments in this fixed
                                    // order. param[23] becomes 1 or 0, the tisk_obch_udaju flag is
                                    // true only for the exact text "true", the period strings are
                                    // passed whole, and subtype and the trailing 'N' close the
                                    // list.
                                    object[] parametry_Rekap_Cerpani = new object[] { (int)param[11], vypis_ZP, (tisk_obch_udaju == "true" ? true : false), nadpis_TORTENIX, zapornyRozdilDPH, dphSouhrn, param[2].ToString(), param[3].ToString(), (Convert.ToBoolean(param[23]) ? 1 : 0), jenOvereneSoubory, subtype, 'N' };

                                    string[] nazvy_Rekap_Cerpani = new string[] { "Zakazka", "Varianta", "Objekty_a_ZP", "Dodatky_a_ZP", "SUM_Dodatky_a_ZP", "faze_ZP" };
                                    string proc_Rekap_Cerpani = "usp__SES_Rekap_Cerpani_za_obdobi_po_Objektech";
                                    spolecne = VratDataSet(proc_Rekap_Cerpani, parametry_Rekap_Cerpani, nazvy_Rekap_Cerpani);
                                }

                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne = pridejZavod(spolecne, prvek);
                                    spolecne.AcceptChanges();
                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region Rekapitulace ZP Suma
                            case 3:
                                // Only three arguments are passed here, with the two period bounds
                                // first and param[11] last.
                                object[] parametry_RekapitulaceSumaCerpani = new object[3];
                                parametry_RekapitulaceSumaCerpani[2] = (int)param[11];
                                // A missing start or the literal "000000" is replaced by "190001",
                                // and a missing end or "000000" by "204012", so the procedure
                                // always gets both bounds. Any other value is trimmed and passed
                                // as is. Reports 10, 6, 7, 18 and 19 use the same substitution.
                                parametry_RekapitulaceSumaCerpani[0] = !(param[2] == null || param[2].ToString().Trim() == "000000") ? param[2].ToString().Trim() : "190001";
                                parametry_RekapitulaceSumaCerpani[1] = !(param[3] == null || param[3].ToString().Trim() == "000000") ? param[3].ToString().Trim() : "204012";
                                string[] nazvy_RekapitulaceSumaCerpani = new string[] { "Zakazka", "Varianta", "sum_ZP_objekt" };
                                string proc_RekapitulaceSumaCerpani = "usp_SES_RekapitulaceSumaCerpani";
                                spolecne = VratDataSet(proc_RekapitulaceSumaCerpani, parametry_RekapitulaceSumaCerpani, nazvy_RekapitulaceSumaCerpani);

                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne = pridejZavod(spolecne, prvek);
                                    spolecne.AcceptChanges();
                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region Rekapitulace Cerpani za obdobi ZP a suma PRUVODKA KV

                            case 10:
                                object[] parametry_6210RekapitulaceCerpaniObjektu = new object[7];

                                // The key comes from KodRStrom. Only VARIANTA is tested
                                // explicitly, so every other node type is cast to IEtapa, and a
                                // node that implements neither interface makes that cast throw.
                                int k_stromVar210 = -1;
                                if (prvek.TypPrvku == TYP_UZLU.VARIANTA)
                                    k_stromVar210 = ((IVarianta)param[0]).KodRStrom;
                                else
                                    k_stromVar210 = ((IEtapa)param[0]).KodRStrom;

                                parametry_6210RekapitulaceCerpaniObjektu[0] = k_stromVar210;
                                parametry_6210RekapitulaceCerpaniObjektu[1] = (int)param[11];
                                parametry_6210RekapitulaceCerpaniObjektu[2] = !(param[2] == null || param[2].ToString().Trim() == "000000") ? param[2].ToString().Trim() : "190001";
                                parametry_6210RekapitulaceCerpaniObjektu[3] = !(param[3] == null || param[3].ToString().Trim() == "000000") ? param[3].ToString().Trim() : "204012";
                                // Slots 4 and 5 are never assigned and go to the procedure as
                                // null. Slot 6 repeats param[28], the same value held in
                                // jenOvereneSoubory.
                                parametry_6210RekapitulaceCerpaniObjektu[6] = (bool)param[28];

                                string[] nazvy_6210RekapitulaceCerpaniObjektu = new string[7];
                                nazvy_6210RekapitulaceCerpaniObjektu[0] = "Zakazka";
                                nazvy_6210RekapitulaceCerpaniObjektu[1] = "Varianta";
                                nazvy_6210RekapitulaceCerpaniObjektu[2] = "Objekty";
                                nazvy_6210RekapitulaceCerpaniObjektu[3] = "KryciListy";
                                nazvy_6210RekapitulaceCerpaniObjektu[4] = "StavebniDily";
                                nazvy_6210RekapitulaceCerpaniObjektu[5] = "Polozky";
                                nazvy_6210RekapitulaceCerpaniObjektu[6] = "polozkyZP";

                                string proc_6210RekapitulaceCerpaniObjektu = "usp_SES_6210RekapitulaceCerpaniObjektu";
                                spolecne = VratDataSet(proc_6210RekapitulaceCerpaniObjektu, parametry_6210RekapitulaceCerpaniObjektu, nazvy_6210RekapitulaceCerpaniObjektu);

                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne = pridejZavod(spolecne, prvek);

                                    spolecne.AcceptChanges();
                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region Rekapitulace poslozkove bez DPH
                            case 5:
                                // Ten arguments: the looked-up kod, dphSouhrn read again from
                                // param[19], the nadpis_TORTENIX and uc_sml flags, the
                                // tisk_obch_udaju flag, both period strings, souhrn as 1 or 0,
                                // param[34] unchanged, and the trailing 'N'.
                                object[] parametry_Rekap_Cerpani_po_Objektech = new object[10];
                                parametry_Rekap_Cerpani_po_Objektech[0] = k_investor;
                                parametry_Rekap_Cerpani_po_Objektech[1] = (int)param[19];
                                parametry_Rekap_Cerpani_po_Objektech[2] = nadpis_TORTENIX;
                                parametry_Rekap_Cerpani_po_Objektech[3] = uc_sml;
                                parametry_Rekap_Cerpani_po_Objektech[4] = (tisk_obch_udaju == "true" ? true : false);
                                parametry_Rekap_Cerpani_po_Objektech[5] = param[2].ToString();
                                parametry_Rekap_Cerpani_po_Objektech[6] = param[3].ToString();
                                parametry_Rekap_Cerpani_po_Objektech[7] = (souhrn ? 1 : 0);
                                parametry_Rekap_Cerpani_po_Objektech[8] = param[34];
                                parametry_Rekap_Cerpani_po_Objektech[9] = 'N';

                                string[] nazvy_Rekap_Cerpani_po_Objektech = new string[] { "Zakazka", "Varianta", "sum_ZP_objekt", "Rady" };
                                string proc_Rekap_Cerpani_po_Objektech = "usp__SES_Rekap_Cerpani_po_Objektech";

                                spolecne = VratDataSet(proc_Rekap_Cerpani_po_Objektech, parametry_Rekap_Cerpani_po_Objektech, nazvy_Rekap_Cerpani_po_Objektech);
                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    // The valorization data hangs off the VARIANTA at or above the
                                    // node. The loop climbs Parent links without a null check, so
                                    // prvek must be a VARIANTA or have one on its path to the
                                    // root. typ_valorizace is then read from that variant's
                                    // parent, cast to IZakazka.
                                    IPrvek maPrvek = prvek;
                                    while (maPrvek.TypPrvku != TYP_UZLU.VARIANTA)
                                    {
                                        maPrvek = maPrvek.Parent;
                                    }

                                    int typValorizace = 0;
                                    // Any failure while reading typ_valorizace leaves
                                    // typValorizace at 0, which skips the valorization queries
                                    // below. This covers a parent that is not an IZakazka and a
                                    // value Convert cannot turn into an int.
                                    try
                                    {
                                        typValorizace = Convert.ToInt32(((IZakazka)maPrvek.Parent).VratVlastnost("typ_valorizace"));
                                    }
                                    catch { }

                                    // Only row 0 of Zakazka receives the value; any further rows
                                    // keep null in the new column.
                                    spolecne.Tables["Zakazka"].Columns.Add("typ_valorizace", typeof(int));
                                    spolecne.Tables["Zakazka"].Rows[0]["typ_valorizace"] = typValorizace;


                                    // Tables["varianta"] finds the table named "Varianta" because
                                    // the DataTableCollection lookup ignores case when only one
                                    // table matches. All eight val_ columns are created and set to
                                    // 0 before the optional calculation, so they exist with zero
                                    // even when valorization is skipped or a sum fails.
                                    spolecne.Tables["varianta"].Columns.Add("val_zaklad", typeof(decimal));
                                    spolecne.Tables["varianta"].Columns.Add("val_dph", typeof(decimal));
                                    spolecne.Tables["varianta"].Columns.Add("val_zaklad_mena", typeof(decimal));
                                    spolecne.Tables["varianta"].Columns.Add("val_dph_mena", typeof(decimal));
                                    spolecne.Tables["varianta"].Rows[0]["val_zaklad"] = 0;
                                    spolecne.Tables["varianta"].Rows[0]["val_dph"] = 0;
                                    spolecne.Tables["varianta"].Rows[0]["val_zaklad_mena"] = 0;
                                    spolecne.Tables["varianta"].Rows[0]["val_dph_mena"] = 0;

                                    spolecne.Tables["varianta"].Columns.Add("val_zaklad_celkem", typeof(decimal));
                                    spolecne.Tables["varianta"].Columns.Add("val_dph_celkem", typeof(decimal));
                                    spolecne.Tables["varianta"].Columns.Add("val_zaklad_celkem_mena", typeof(decimal));
                                    spolecne.Tables["varianta"].Columns.Add("val_dph_celkem_mena", typeof(decimal));
                                    spolecne.Tables["varianta"].Rows[0]["val_zaklad_celkem"] = 0;
                                    spolecne.Tables["varianta"].Rows[0]["val_dph_celkem"] = 0;
                                    spolecne.Tables["varianta"].Rows[0]["val_zaklad_celkem_mena"] = 0;
                                    spolecne.Tables["varianta"].Rows[0]["val_dph_celkem_mena"] = 0;
                                    // Valorization runs only when the nadpis_TORTENIX flag is off
                                    // and typ_valorizace is 1.
                                    if (!nadpis_TORTENIX && typValorizace == 1)
                                    {
                                        // The period strings are read as yyyyMM: characters 0 to 3
                                        // give the year and characters 4 and 5 the month. Both
                                        // strings must therefore hold at least six digits here.
                                        int mesicOd = Convert.ToInt32(param[2].ToString().Substring(4, 2));
                                        int rokOd = Convert.ToInt32(param[2].ToString().Substring(0, 4));

                                        int mesicDo = Convert.ToInt32(param[3].ToString().Substring(4, 2));
                                        int rokDo = Convert.ToInt32(param[3].ToString().Substring(0, 4));

                                        int typObdobi = 0;
                                        try
                                        {
                                            typObdobi = Convert.ToInt32(((IZakazka)maPrvek.Parent).VratVlastnost("typ_obdobi_valorizace"));
                                        }
                                        catch { }

                                        // typObdobi widens the months to whole blocks. 1 moves
                                        // mesicOd back to the start of its quarter and mesicDo
                                        // forward to the quarter end, 2 does the same with
                                        // half-years, and 3 with the whole year; 0 or any other
                                        // value keeps the months. For 1, a start month 5 becomes 4
                                        // and an end month 8 becomes 9. Months already on a block
                                        // edge, such as 4 as a start or 9 as an end, match no test
                                        // and stay.
                                        switch (typObdobi)
                                        {
                                            case 1:
                                                if (mesicOd > 1 && mesicOd < 4)
                                                    mesicOd = 1;
                                                if (mesicOd > 4 && mesicOd < 7)
                                                    mesicOd = 4;
                                                if (mesicOd > 7 && mesicOd < 10)
                                                    mesicOd = 7;
                                                if (mesicOd > 10 && mesicOd <= 12)
                                                    mesicOd = 10;

                                                if (mesicDo >= 1 && mesicDo < 3)
                                                    mesicDo = 3;
                                                if (mesicDo >= 4 && mesicDo < 6)
                                                    mesicDo = 6;
                                                if (mesicDo >= 7 && mesicDo < 9)
                                                    mesicDo = 9;
                                                if (mesicDo >= 10 && mesicDo < 12)
                                                    mesicDo = 12;
                                                break;
                                            // Half-years: a start month 2 to 6 becomes 1 and 8 to
                                            // 12 becomes 7. An end month 1 to 5 becomes 6 and 7 to
                                            // 11 becomes 12, so a start of 7 and an end of 6 or 12
                                            // are kept.
                                            case 2:
                                                if (mesicOd > 1 && mesicOd < 7)
                                                    mesicOd = 1;
                                                if (mesicOd > 7 && mesicOd <= 12)
                                                    mesicOd = 7;

                                                if (mesicDo >= 1 && mesicDo < 6)
                                                    mesicDo = 6;
                                                if (mesicDo > 6 && mesicDo < 12)
                                                    mesicDo = 12;
                                                break;
                                            // Whole year: any end month below 12 becomes 12 and
                                            // any start month above 1 becomes 1, so the range runs
                                            // from month 1 of rokOd to month 12 of rokDo.
                                            case 3:
                                                if (mesicDo >= 1 && mesicDo < 12)
                                                    mesicDo = 12;

                                                if (mesicOd > 1 && mesicOd <= 12)
                                                    mesicOd = 1;
                                                break;
                                            case 0:
                                                break;
                                        }

                                        // The valorization procedure's single result table is
                                        // named castka; the other three name slots are left null.
                                        nazvy_Rekap_Cerpani_po_Objektech = new string[] { "castka", null, null, null };

                                        parametry_Rekap_Cerpani_po_Objektech = new object[4];
                                        // This call takes the variant's KodVety, not its
                                        // KodRStrom. The argument array is replaced by four slots,
                                        // and the fourth stays null.
                                        parametry_Rekap_Cerpani_po_Objektech[0] = ((IVarianta)maPrvek).KodVety;
                                        // The bounds are yyyyMMdd integers. The start is always
                                        // day 1 of mesicOd, and the end is the last day of mesicDo
                                        // taken from DateTime.DaysInMonth. A widened end month 9
                                        // therefore gives a bound ending in 0930, and an end month
                                        // 2 in a leap year gives one ending in 0229.
                                        parametry_Rekap_Cerpani_po_Objektech[1] = rokOd * 10000 + mesicOd * 100 + 1;
                                        parametry_Rekap_Cerpani_po_Objektech[2] = rokDo * 10000 + mesicDo * 100 + DateTime.DaysInMonth(rokDo, mesicDo);

                                        proc_Rekap_Cerpani_po_Objektech = "usp_PocitamValorizaciZaObdobi";

                                        DataSet ds_nacteny = VratDataSet(proc_Rekap_Cerpani_po_Objektech, parametry_Rekap_Cerpani_po_Objektech, nazvy_Rekap_Cerpani_po_Objektech);

                                        // Each total adds the three numbered columns of the first
                                        // result row. The try/catch turns a missing table, row or
                                        // column, a DBNull value or a failed conversion into 0 for
                                        // that one total, so one bad value does not block the
                                        // other three.
                                        try
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_zaklad"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad1"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad2"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad3"]);
                                        }
                                        catch
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_zaklad"] = 0;
                                        }

                                        try
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_dph"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph1"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph2"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph3"]);
                                        }
                                        catch
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_dph"] = 0;
                                        }

                                        // The _mena totals repeat the same three-part sum over the
                                        // columns that carry the _mena suffix.
                                        try
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_zaklad_mena"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad1_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad2_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad3_mena"]);
                                        }
                                        catch
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_zaklad_mena"] = 0;
                                        }

                                        try
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_dph_mena"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph1_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph2_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph3_mena"]);
                                        }
                                        catch
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_dph_mena"] = 0;
                                        }


                                        // The second call keeps the variant key and replaces only
                                        // the two bounds with the fixed values 18000101 and
                                        // 90001231. Its sums fill the _celkem columns, while the
                                        // first call's sums over the widened period filled the
                                        // plain ones.
                                        parametry_Rekap_Cerpani_po_Objektech[1] = 18000101;
                                        parametry_Rekap_Cerpani_po_Objektech[2] = 90001231;

                                        proc_Rekap_Cerpani_po_Objektech = "usp_PocitamValorizaciZaObdobi";

                                        ds_nacteny = VratDataSet(proc_Rekap_Cerpani_po_Objektech, parametry_Rekap_Cerpani_po_Objektech, nazvy_Rekap_Cerpani_po_Objektech);

                                        try
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_zaklad_celkem"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad1"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad2"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad3"]);
                                        }
                                        catch
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_zaklad_celkem"] = 0;
                                        }

                                        try
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_dph_celkem"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph1"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph2"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph3"]);
                                        }
                                        catch
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_dph_celkem"] = 0;
                                        }

                                        try
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_zaklad_celkem_mena"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad1_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad2_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad3_mena"]);
                                        }
                                        catch
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_zaklad_celkem_mena"] = 0;
                                        }

                                        try
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_dph_celkem_mena"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph1_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph2_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph3_mena"]);
                                        }
                                        catch
                                        {
                                            spolecne.Tables["varianta"].Rows[0]["val_dph_celkem_mena"] = 0;
                                        }

                                    }



                                    spolecne = pridejFirmu(spolecne);
                                    spolecne = pridejZavod(spolecne, prvek);
                                    spolecne.AcceptChanges();
                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region Kontrola hlaseni pozastavek
                            case 8:
                            case 15:
                                // Reports 8 and 15 share one procedure. Two flags are inverted
                                // compared with the other reports: the tisk_obch_udaju text "true"
                                // gives 0, and souhrn true gives 0. The date slot gets today's
                                // yyyyMMdd only when zdedovano_vystaveni is set and "00000000"
                                // otherwise, and subtype goes last.
                                object[] parametry_Rekap_Pozastavek = new object[8];
                                parametry_Rekap_Pozastavek[0] = (int)param[11];
                                parametry_Rekap_Pozastavek[1] = (tisk_obch_udaju == "true" ? 0 : 1);
                                parametry_Rekap_Pozastavek[2] = dphSouhrn;
                                parametry_Rekap_Pozastavek[3] = (souhrn ? 0 : 1);
                                parametry_Rekap_Pozastavek[4] = param[2].ToString();
                                parametry_Rekap_Pozastavek[5] = param[3].ToString();
                                if (zdedovano_vystaveni)
                                    parametry_Rekap_Pozastavek[6] = datum;
                                else
                                    parametry_Rekap_Pozastavek[6] = "00000000";
                                parametry_Rekap_Pozastavek[7] = subtype;

                                string[] nazvy_Rekap_Pozastavek = new string[4] { "Zakazka", "Varianta", "Objektova_Skladba", "faze_ZP" };
                                string proc_Rekap_Pozastavek = "usp__SES_Rekap_Pozastavek";

                                spolecne = VratDataSet(proc_Rekap_Pozastavek, parametry_Rekap_Pozastavek, nazvy_Rekap_Pozastavek);

                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    // Unlike most reports, this one attaches only the firm data
                                    // and skips pridejZavod.
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne.AcceptChanges();
                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region pisemna zprava o zmene dph
                            case 11:
                                // Seven arguments, with today's date in slot 3, a fixed 0 in slot
                                // 4 and souhrn as 1 or 0 in slot 5.
                                object[] parametry_ZmenaDPH = new object[7];
                                parametry_ZmenaDPH[0] = k_investor;
                                parametry_ZmenaDPH[1] = param[2].ToString();
                                parametry_ZmenaDPH[2] = param[3].ToString();
                                parametry_ZmenaDPH[3] = datum;
                                parametry_ZmenaDPH[4] = 0;
                                parametry_ZmenaDPH[5] = (souhrn ? 1 : 0);
                                parametry_ZmenaDPH[6] = 'N';
                                string[] nazvy_ZmenaDPH = new string[] { "XLS" };
                                string proc_ZmenaDPH = "usp__SES_Rekap_Cerpani_Stavby_zmena_DPH";

                                spolecne = VratDataSet(proc_ZmenaDPH, parametry_ZmenaDPH, nazvy_ZmenaDPH);

                                // The single XLS table is returned after AcceptChanges, without
                                // pridejFirmu or pridejZavod.
                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    spolecne.AcceptChanges();
                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region Rekapitulace zmen prace
                            case 12:
                                object[] parametry_Rekap_ZP = new object[4];
                                // When param[14] holds a value and vypis_VP is set, the first
                                // argument becomes the r_strom kod of the k_typ_uzlu 12 node whose
                                // k_vety is param[14]. In that case param[14] must be a boxed int
                                // for the cast inside the query text. Otherwise the kod looked up
                                // from param[11] is used.
                                if (param != null && param.Length > 14 && param[14] != DBNull.Value & vypis_VP)
                                {
                                    k_varianta = (int)modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=12 and k_vety = " + (int)param[14]);
                                    parametry_Rekap_ZP[0] = k_varianta;
                                }
                                else
                                    parametry_Rekap_ZP[0] = k_investor;

                                // param[4] must be a boxed int here. Only the start string
                                // param[2] is passed; there is no end bound.
                                parametry_Rekap_ZP[1] = (int)param[4];
                                parametry_Rekap_ZP[2] = param[2].ToString();
                                parametry_Rekap_ZP[3] = 'N';



                                string[] nazvy_Rekap_ZP = new string[] { "Zakazka", "Varianta", "ZP_a_Objekty", "Podpisy_Zhotovitel", "Podpisy_Objednatel" };
                                string proc_Rekap_ZP = "usp__SES_Rekap_ZP";

                                spolecne = VratDataSet(proc_Rekap_ZP, parametry_Rekap_ZP, nazvy_Rekap_ZP);

                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne = pridejZavod(spolecne, prvek);
                                    spolecne.AcceptChanges();
                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region Rekap Pol ROzpoctu
                            case 13:

                                object[] parametry_Rekap_Cerpani_Pol_Rozpoctu = new object[13];
                                // tisk is 1 or 0 from vypis_ZP. The choice of the first argument
                                // follows the same rule as report 12.
                                if (vypis_ZP) tisk = 1; else tisk = 0;
                                if (param != null && param.Length > 14 && param[14] != DBNull.Value & vypis_VP)
                                {
                                    k_varianta = (int)modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=12 and k_vety = " + (int)param[14]);
                                    parametry_Rekap_Cerpani_Pol_Rozpoctu[0] = k_varianta;
                                }
                                else
                                    parametry_Rekap_Cerpani_Pol_Rozpoctu[0] = k_investor;

                                parametry_Rekap_Cerpani_Pol_Rozpoctu[1] = tisk;
                                parametry_Rekap_Cerpani_Pol_Rozpoctu[2] = (tisk_obch_udaju == "true" ? 1 : 0);
                                parametry_Rekap_Cerpani_Pol_Rozpoctu[3] = uc_sml;
                                parametry_Rekap_Cerpani_Pol_Rozpoctu[4] = dphSouhrn;
                                parametry_Rekap_Cerpani_Pol_Rozpoctu[5] = param[2].ToString();
                                parametry_Rekap_Cerpani_Pol_Rozpoctu[6] = param[3].ToString();
                                parametry_Rekap_Cerpani_Pol_Rozpoctu[7] = obnova;
                                parametry_Rekap_Cerpani_Pol_Rozpoctu[8] = jenOvereneSoubory;
                                parametry_Rekap_Cerpani_Pol_Rozpoctu[9] = subtype;
                                // csv is the text from param[30] or an empty string, followed by a
                                // fixed 0 and the trailing 'N'.
                                parametry_Rekap_Cerpani_Pol_Rozpoctu[10] = csv;
                                parametry_Rekap_Cerpani_Pol_Rozpoctu[11] = 0;
                                parametry_Rekap_Cerpani_Pol_Rozpoctu[12] = 'N';
                                string[] nazvy_Rekap_Cerpani_Pol_Rozpoctu = new string[] { "Zakazka", "Varianta", "Objekty", "Stav_dily", "Polozky", "Dodatky", "SUM_za_celou_sestavu", "pod_polozky", "faze_ZP", null };
                                string proc_Rekap_Cerpani_Pol_Rozpoctu = "usp__SES_Rekap_Cerpani_Pol_Rozpoctu";

                                spolecne = VratDataSet(proc_Rekap_Cerpani_Pol_Rozpoctu, parametry_Rekap_Cerpani_Pol_Rozpoctu, nazvy_Rekap_Cerpani_Pol_Rozpoctu);

                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne.AcceptChanges();
                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region Pruvodka ZP
                            case 17:
                                object[] parametry_PruvodkaRekapZp = new object[9];
                                // In this report param[2] and param[3] must be DateTime values,
                                // not period strings. Only their month and year are passed, in the
                                // order start month, start year, end month, end year.
                                parametry_PruvodkaRekapZp[0] = Convert.ToInt32(((DateTime)param[2]).Month);
                                parametry_PruvodkaRekapZp[1] = Convert.ToInt32(((DateTime)param[2]).Year);
                                parametry_PruvodkaRekapZp[2] = Convert.ToInt32(((DateTime)param[3]).Month);
                                parametry_PruvodkaRekapZp[3] = Convert.ToInt32(((DateTime)param[3]).Year);
                                // A VARIANTA_DILCI_FAZE node supplies IEtapa.KodRStrom; every
                                // other node type is cast to IVarianta.
                                if (((IPrvek)param[0]).TypPrvku == AspeSdilene.Enums.TYP_UZLU.VARIANTA_DILCI_FAZE)
                                    parametry_PruvodkaRekapZp[4] = ((IEtapa)param[0]).KodRStrom;
                                else
                                    parametry_PruvodkaRekapZp[4] = ((IVarianta)param[0]).KodRStrom;
                                parametry_PruvodkaRekapZp[5] = (int)param[4];
                                // param[25] is passed negated and param[24] unchanged, followed by
                                // dphSouhrn. Both must be bools, and param[4] must be an int.
                                parametry_PruvodkaRekapZp[6] = !((bool)param[25]);
                                parametry_PruvodkaRekapZp[7] = (bool)param[24];
                                parametry_PruvodkaRekapZp[8] = dphSouhrn;

                                string[] nazvy_PruvodkaRekapZp = new string[4] { "Polozky", "Objekty", "Zakazka", "Partner" };
                                string proc_PruvodkaRekapZp = "dbo.usp__SES_6217";

                                spolecne = VratDataSet(proc_PruvodkaRekapZp, parametry_PruvodkaRekapZp, nazvy_PruvodkaRekapZp, 1200);

                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne = pridejZavod(spolecne, prvek);
                                    spolecne.AcceptChanges();

                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region  TORTENIX - dodatky a podrizene

                            case 16:
                                object[] parametry_Rekap_Cerpani_tortenix = new object[5];
                                // param[0] must be an IVarianta because its KodVety fills slot 3.
                                // param[2] and param[3] are passed unchanged, whatever their type,
                                // and Convert.ToInt32 turns a null param[4] into 0.
                                parametry_Rekap_Cerpani_tortenix[0] = Convert.ToInt32(param[4]); // od ktere varianty
                                parametry_Rekap_Cerpani_tortenix[1] = param[2]; //od kdy
                                parametry_Rekap_Cerpani_tortenix[2] = param[3]; //do kdy
                                parametry_Rekap_Cerpani_tortenix[3] = ((IVarianta)param[0]).KodVety; //cislo NP
                                parametry_Rekap_Cerpani_tortenix[4] = subtype;//dodatek nebo podrizeny


                                string[] nazvy_Rekap_Cerpani_tortenix = new string[5] { "Zakazka", "Varianta", "investor", "prohlaseni", "faze_ZP" };
                                string proc_Rekap_Cerpani_tortenix = "dbo.usp_SES_Cerpani_TORTENIX";


                                spolecne = VratDataSet(proc_Rekap_Cerpani_tortenix, parametry_Rekap_Cerpani_tortenix, nazvy_Rekap_Cerpani_tortenix, 1200);

                                parametry_Rekap_Cerpani_tortenix[0] = 0; //od ktere varianty (dodatek)
                                VratDataSet(proc_Rekap_Cerpani_tortenix, parametry_Rekap_Cerpani_tortenix, nazvy_Rekap_Cerpani_tortenix, 1200);

                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne = pridejZavod(spolecne, prvek);
                                    spolecne.AcceptChanges();

                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region  DPH - dodatky a podrizene
                            case 6:
                            case 7:
                                // Reports 6 and 7 share one procedure. param[0] must be an
                                // IVarianta, and Convert.ToInt32 turns a null param[4] into 0 in
                                // slot 2.
                                object[] parametry_Tisk_DPH_za_etapy = new object[6];
                                parametry_Tisk_DPH_za_etapy[0] = ((IVarianta)param[0]).KodVety;
                                parametry_Tisk_DPH_za_etapy[1] = dphSouhrn;
                                parametry_Tisk_DPH_za_etapy[2] = Convert.ToInt32(param[4]);
                                parametry_Tisk_DPH_za_etapy[3] = !(param[2] == null || param[2].ToString().Trim() == "000000") ? param[2].ToString().Trim() : "190001";
                                parametry_Tisk_DPH_za_etapy[4] = !(param[3] == null || param[3].ToString().Trim() == "000000") ? param[3].ToString().Trim() : "204012";
                                // Slot 5 is 1 only when the tisk_obch_udaju text is exactly
                                // "true".
                                if (tisk_obch_udaju == "true")
                                    parametry_Tisk_DPH_za_etapy[5] = 1;
                                else
                                    parametry_Tisk_DPH_za_etapy[5] = 0;

                                string[] nazvy_Tisk_DPH_za_etapy = new string[4];
                                nazvy_Tisk_DPH_za_etapy[0] = "Objekty";
                                nazvy_Tisk_DPH_za_etapy[1] = "ZP";
                                nazvy_Tisk_DPH_za_etapy[2] = "Zakazka";
                                nazvy_Tisk_DPH_za_etapy[3] = "Varianta";
                                string proc_Tisk_DPH_za_etapy = "usp__SES_Rekap_ZP_za_Objednatele";


                                spolecne = VratDataSet(proc_Tisk_DPH_za_etapy, parametry_Tisk_DPH_za_etapy, nazvy_Tisk_DPH_za_etapy, 1200);

                                // Here the row check looks at the fourth result table, Varianta,
                                // rather than the first.
                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[3].Rows.Count != 0)
                                {
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne = pridejZavod(spolecne, prvek);
                                    spolecne.AcceptChanges();

                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion

                            #region Rekap TDI

                            case 18:
                                // Three arguments: param[11] and both period bounds with the same
                                // "190001" and "204012" defaults. In the name list, Zakazka comes
                                // last.
                                object[] parametry_Rekap_TDI = new object[3];
                                parametry_Rekap_TDI[0] = (int)param[11];

                                parametry_Rekap_TDI[1] = !(param[2] == null || param[2].ToString().Trim() == "000000") ? param[2].ToString().Trim() : "190001";
                                parametry_Rekap_TDI[2] = !(param[3] == null || param[3].ToString().Trim() == "000000") ? param[3].ToString().Trim() : "204012";

                                string[] nazvy_Rekap_TDI = new string[5] { "Objekty", "StavDily", "Polozky", "Cerpani", "Zakazka" };
                                string proc_Rekap_TDI = "usp__SES_Rekap_TDI";

                                spolecne = VratDataSet(proc_Rekap_TDI, parametry_Rekap_TDI, nazvy_Rekap_TDI);

                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne = pridejZavod(spolecne, prvek);
                                    spolecne.AcceptChanges();
                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion


                            #region Cerpani za dohody
                            case 19:
                                object[] parametry_CerpaniZaDohody = new object[4];

                                // Uses the looked-up kod rather than param[11], with dphSouhrn
                                // second and the defaulted period bounds after it.
                                parametry_CerpaniZaDohody[0] = k_investor;
                                parametry_CerpaniZaDohody[1] = dphSouhrn;
                                parametry_CerpaniZaDohody[2] = !(param[2] == null || param[2].ToString().Trim() == "000000") ? param[2].ToString().Trim() : "190001";
                                parametry_CerpaniZaDohody[3] = !(param[3] == null || param[3].ToString().Trim() == "000000") ? param[3].ToString().Trim() : "204012";

                                string[] nazvy_CerpaniZaDohody = new string[3] { "Objekty", "Cerpani", "Zakazka" };
                                string proc_CerpaniZaDohody = "usp__SES_6219";

                                spolecne = VratDataSet(proc_CerpaniZaDohody, parametry_CerpaniZaDohody, nazvy_CerpaniZaDohody);

                                if (spolecne != null && spolecne.Tables.Count > 0 && spolecne.Tables[0].Rows.Count != 0)
                                {
                                    spolecne = pridejFirmu(spolecne);
                                    spolecne = pridejZavod(spolecne, prvek);
                                    spolecne.AcceptChanges();
                                    return spolecne;
                                }
                                spolecne = null;
                                return spolecne;
                            #endregion
                            // Other report numbers leave the switch and continue with the shared
                            // path; typ_sestavy keeps the number read from param[10].
                            default:
                                break;
                        }

                    }
                    // Second layout: 9 to 37 items with an int in param[15]. As in the first
                    // layout, the fixed slots are unboxed directly and must hold the expected
                    // types, while param[22], param[32] and param[35] go through Convert, which is
                    // more lenient.
                    if (param != null && param.Length > 8 && param.Length < 38 && param[15] is int)
                    {
                        DataSet spolecne2 = new DataSet();
                        // In this layout the report number sits in param[9], and param[10] is a
                        // bool.
                        typ_sestavy = (int)param[9];
                        bool prijeti = (bool)param[10];
                        int k_etapa = (int)param[12];
                        string r_smvar = param[13].ToString();
                        bool smlouva_neni = (bool)param[14];
                        int k_varianta = (int)param[15];
                        bool zdedovano_vystaveni = (bool)param[17];
                        int tisk_obch = (int)param[18];
                        int tisk_zp = (int)param[19];
                        int tisk_pol = (int)param[20];
                        bool souhrn = (bool)param[21];
                        byte druh_rozpisu = Convert.ToByte(param[22]);
                        string rok = DateTime.Today.Year.ToString().PadLeft(4, '0');
                        string mesic = DateTime.Today.Month.ToString().PadLeft(2, '0');
                        string den = DateTime.Today.Day.ToString().PadLeft(2, '0');
                        string datum = rok + mesic + den;
                        bool danovyDokladON = (bool)param[23];
                        bool chngDPH = (bool)param[24];
                        bool autoDPH = (bool)param[25];
                        bool gtz = (bool)param[26];
                        bool restart = (bool)param[27];
                        bool bcp = (bool)param[29];
                        bool schvaleno = (bool)param[31];
                        int subtype = Convert.ToInt32(param[32]);
                        // param[35] is read for every call in this layout, so the array needs at
                        // least 36 items even though the layout test accepts 9.
                        bool aktVykazCerpaniNewVarCalc = Convert.ToBoolean(param[35]);
                        // k_stromVarNeboEtapa is the r_strom key of the node. Variants and phases
                        // supply it directly, a DOKLAD_DODAVATELA node gets the key of the
                        // k_typ_uzlu 11 node whose k_vety is param[15], and any other node type
                        // leaves it at -1.
                        int k_stromVarNeboEtapa = -1;
                        switch (prvek.TypPrvku)
                        {
                            case TYP_UZLU.VARIANTA:
                                k_stromVarNeboEtapa = ((IVarianta)prvek).KodRStrom;
                                break;
                            case TYP_UZLU.VARIANTA_DILCI_FAZE:
                                k_stromVarNeboEtapa = ((IEtapa)prvek).KodRStrom;
                                break;
                            case TYP_UZLU.DOKLAD_DODAVATELA:
                                k_stromVarNeboEtapa = (int)modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=11 and k_vety = " + (int)param[15]);
                                break;
                        }


                        // Reports 1, 2 and 3 share one procedure, which receives typ_sestavy
                        // itself in slot 11. Report 13 uses another procedure. Any other number
                        // resets typ_sestavy to -1 and continues to the shared path.
                        switch (typ_sestavy)
                        {
                            #region Mesicni ZP a DPH + souhrny
                            //Mesicni ZP
                            //Mesicni DPH
                            //Mesicni Souhrn ZP a DPH

                            case 1:
                            case 2:
                            case 3:
                                // Twenty arguments in a fixed order. Most second-layout flags go
                                // in unchanged; zdedovano_vystaveni and souhrn are converted to 1
                                // or 0, and the trailing 'N' closes the list.
                                object[] parametry_MesicniZP_DPH = new object[20];
                                parametry_MesicniZP_DPH[0] = k_stromVarNeboEtapa;
                                // A DBNull in param[16] is sent as 0, and any other value goes
                                // through Convert.ToInt32.
                                if (param[16] == DBNull.Value)
                                    parametry_MesicniZP_DPH[1] = 0;
                                else
                                    parametry_MesicniZP_DPH[1] = Convert.ToInt32(param[16]);
                                parametry_MesicniZP_DPH[2] = r_smvar;
                                parametry_MesicniZP_DPH[3] = (zdedovano_vystaveni ? 1 : 0);
                                parametry_MesicniZP_DPH[4] = tisk_obch;
                                parametry_MesicniZP_DPH[5] = gtz;
                                parametry_MesicniZP_DPH[6] = tisk_zp;
                                parametry_MesicniZP_DPH[7] = tisk_pol;
                                parametry_MesicniZP_DPH[8] = k_etapa;
                                parametry_MesicniZP_DPH[9] = (souhrn ? 1 : 0);
                                parametry_MesicniZP_DPH[10] = druh_rozpisu;

                                parametry_MesicniZP_DPH[11] = typ_sestavy;
                                parametry_MesicniZP_DPH[12] = danovyDokladON;
                                parametry_MesicniZP_DPH[13] = restart;
                                parametry_MesicniZP_DPH[14] = autoDPH;
                                parametry_MesicniZP_DPH[15] = bcp;
                                parametry_MesicniZP_DPH[16] = schvaleno;
                                parametry_MesicniZP_DPH[17] = subtype;
                                parametry_MesicniZP_DPH[18] = aktVykazCerpaniNewVarCalc;
                                parametry_MesicniZP_DPH[19] = 'N';


                                string[] nazvy_MesicniZP_DPH = new string[4];
                                nazvy_MesicniZP_DPH[0] = "Hlavicka_ZP";
                                nazvy_MesicniZP_DPH[1] = "Hlavicka_DPH";
                                nazvy_MesicniZP_DPH[2] = "Polozky";
                                nazvy_MesicniZP_DPH[3] = "Podpisy";



                                string proc_MesicniZP_DPH = "usp__SES_MesCerp_ZP_o_provedenych_pracich";
                                // The alternative procedure is chosen when
                                // aktVykazCerpaniNewVarCalc or param[36] is true. Because of
                                // short-circuit evaluation, param[36] is read only when the flag
                                // is false, and then the array must hold at least 37 items.
                                if (aktVykazCerpaniNewVarCalc || Convert.ToBoolean(param[36]))
                                    proc_MesicniZP_DPH = "usp__SES_MesCerp_ZP_o_provedenych_pracichDortevio";

                                spolecne2 = VratDataSet(proc_MesicniZP_DPH, parametry_MesicniZP_DPH, nazvy_MesicniZP_DPH);

                                if (spolecne2 != null && spolecne2.Tables.Count > 0 && spolecne2.Tables[0].Rows.Count != 0)
                                {
                                    spolecne2 = pridejFirmu(spolecne2);
                                    spolecne2 = pridejZavod(spolecne2, prvek);
                                    spolecne2.AcceptChanges();
                                    return spolecne2;
                                }
                                spolecne2 = null;
                                return spolecne2;
                            #endregion



                            #region RekapitulaceCerpani
                            case 13:
                                object[] parametry_Rekap = new object[4];
                                // For a DOKLAD_DODAVATELA node the keys come from the node's own
                                // properties. k_investor replaces k_etapa, or -1 when it is not an
                                // int. The vystaveni date gives the same yyyyMM string for both
                                // period bounds, and k_varianta fills slot 3.
                                if (prvek.TypPrvku == TYP_UZLU.DOKLAD_DODAVATELA)
                                {
                                    DataSet dsInvest = prvek.VratVlastnosti("vystaveni", "k_investor", "k_varianta");

                                    k_etapa = dsInvest.Tables[0].Rows[0]["k_investor"] is int ? (int)dsInvest.Tables[0].Rows[0]["k_investor"] : -1;
                                    parametry_Rekap[1] = Convert.ToDateTime(dsInvest.Tables[0].Rows[0]["vystaveni"]).Year.ToString().PadLeft(4, '0') + Convert.ToDateTime(dsInvest.Tables[0].Rows[0]["vystaveni"]).Month.ToString().PadLeft(2, '0');
                                    parametry_Rekap[2] = Convert.ToDateTime(dsInvest.Tables[0].Rows[0]["vystaveni"]).Year.ToString().PadLeft(4, '0') + Convert.ToDateTime(dsInvest.Tables[0].Rows[0]["vystaveni"]).Month.ToString().PadLeft(2, '0');
                                    parametry_Rekap[3] = Convert.ToInt32(dsInvest.Tables[0].Rows[0]["k_varianta"]);
                                }
                                else if (prvek.TypPrvku == TYP_UZLU.VARIANTA)
                                {
                                    // A VARIANTA node uses r_smvar for both bounds and its own
                                    // KodVety.
                                    parametry_Rekap[1] = r_smvar;
                                    parametry_Rekap[2] = r_smvar;
                                    parametry_Rekap[3] = ((IVarianta)prvek).KodVety;
                                }
                                else
                                {
                                    // Any other node climbs Parent links until it reaches a
                                    // VARIANTA or the root. If no VARIANTA is found above it, the
                                    // report returns null.
                                    IPrvek maPrvek = prvek;

                                    while (maPrvek.Parent != null && maPrvek.TypPrvku != TYP_UZLU.VARIANTA) maPrvek = maPrvek.Parent;

                                    if (maPrvek.TypPrvku != TYP_UZLU.VARIANTA) return null;
                                    parametry_Rekap[1] = r_smvar;
                                    parametry_Rekap[2] = r_smvar;
                                    parametry_Rekap[3] = ((IVarianta)maPrvek).KodVety;
                                }
                                parametry_Rekap[0] = k_etapa;
                                string[] nazvy_Rekap = new string[4] { "Zakazka", "Varianta", "investor", "prohlaseni" };
                                string proc_Rekap = "dbo.usp_SES_Cerpani_TORTENIX";

                                // The first call uses k_etapa in slot 0. An empty result ends the
                                // report with null before the second call is made.
                                spolecne2 = VratDataSet(proc_Rekap, parametry_Rekap, nazvy_Rekap, 1200);
                                if (spolecne2 == null || spolecne2.Tables.Count == 0 || spolecne2.Tables[0].Rows.Count == 0)
                                    return null;

                                parametry_Rekap[0] = 0; //od ktere varianty (dodatek)
                                // The second call repeats the same arguments with slot 0 set to 0.
                                // The first Varianta row of its result supplies the values copied
                                // into the new All columns.
                                DataSet ds_dod2 = VratDataSet(proc_Rekap, parametry_Rekap, nazvy_Rekap, 1200);

                                // Twelve All columns are added to Varianta of the first result,
                                // and each is filled from the same-named column without the All
                                // suffix in the second result. The decimal unboxing requires that
                                // result to have a Varianta table with at least one row and
                                // non-null decimal values in all twelve source columns.
                                spolecne2.Tables["Varianta"].Columns.Add("stav_prace_celkemAll", typeof(decimal));
                                spolecne2.Tables["Varianta"].Columns.Add("DPH_celkemAll", typeof(decimal));
                                spolecne2.Tables["Varianta"].Columns.Add("zadrzne_celkemAll", typeof(decimal));
                                spolecne2.Tables["Varianta"].Columns.Add("stav_prace_zaobdobiAll", typeof(decimal));
                                spolecne2.Tables["Varianta"].Columns.Add("DPH_zaObdobiAll", typeof(decimal));
                                spolecne2.Tables["Varianta"].Columns.Add("zadrzneAll", typeof(decimal));

                                spolecne2.Tables["Varianta"].Columns.Add("stav_prace_celkem_menaAll", typeof(decimal));
                                spolecne2.Tables["Varianta"].Columns.Add("DPH_celkem_menaAll", typeof(decimal));
                                spolecne2.Tables["Varianta"].Columns.Add("zadrzne_celkem_menaAll", typeof(decimal));
                                spolecne2.Tables["Varianta"].Columns.Add("stav_prace_zaobdobi_menaAll", typeof(decimal));
                                spolecne2.Tables["Varianta"].Columns.Add("DPH_zaObdobi_menaAll", typeof(decimal));
                                spolecne2.Tables["Varianta"].Columns.Add("zadrzne_menaAll", typeof(decimal));

                                spolecne2.Tables["Varianta"].Rows[0]["stav_prace_celkemAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["stav_prace_celkem"];
                                spolecne2.Tables["Varianta"].Rows[0]["DPH_celkemAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["DPH_celkem"];
                                spolecne2.Tables["Varianta"].Rows[0]["zadrzne_celkemAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["zadrzne_celkem"];
                                spolecne2.Tables["Varianta"].Rows[0]["stav_prace_zaobdobiAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["stav_prace_zaobdobi"];
                                spolecne2.Tables["Varianta"].Rows[0]["DPH_zaObdobiAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["DPH_zaObdobi"]; ;
                                spolecne2.Tables["Varianta"].Rows[0]["zadrzneAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["zadrzne"];

                                spolecne2.Tables["Varianta"].Rows[0]["stav_prace_celkem_menaAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["stav_prace_celkem_mena"];
                                spolecne2.Tables["Varianta"].Rows[0]["DPH_celkem_menaAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["DPH_celkem_mena"];
                                spolecne2.Tables["Varianta"].Rows[0]["zadrzne_celkem_menaAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["zadrzne_celkem_mena"];
                                spolecne2.Tables["Varianta"].Rows[0]["stav_prace_zaobdobi_menaAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["stav_prace_zaobdobi_mena"];
                                spolecne2.Tables["Varianta"].Rows[0]["DPH_zaObdobi_menaAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["DPH_zaObdobi_mena"]; ;
                                spolecne2.Tables["Varianta"].Rows[0]["zadrzne_menaAll"] = (decimal)ds_dod2.Tables["Varianta"].Rows[0]["zadrzne_mena"];

                                if (spolecne2 != null && spolecne2.Tables.Count > 0 && spolecne2.Tables[0].Rows.Count != 0)
                                {
                                    spolecne2 = pridejFirmu(spolecne2);
                                    spolecne2 = pridejZavod(spolecne2, prvek);
                                    spolecne2.AcceptChanges();
                                    return spolecne2;
                                }
                                spolecne2 = null;
                                return spolecne2;
                            #endregion

                            #region SouboryCDODvypis
                            default:
                                typ_sestavy = -1;
                                break;
                        }
                    }
                    #endregion

                    //Jenom kontrola
                    bool kontrola = true;
                    // kontrola decides how rows outside the filters below are handled. When it is
                    // true they are removed from zp_dt; when it is false they stay and their kod
                    // is collected. Only the exact text "false" in param[8] turns it off.
                    if (param != null && param.Length > 8 && param[8] != null && param[8].ToString() == "false")
                        kontrola = false;


                    // kodyMimoFiltr collects the kod of each z_zjist_prot row that fails a filter
                    // while kontrola is off, so a row failing both the period and the
                    // k_investor/k_dodavatel filter is added twice. Near the end these codes zero
                    // the _akt columns of the matching ZP rows.
                    ArrayList kodyMimoFiltr = new ArrayList();

                    // zp_dt lists the z_zjist_prot rows the report covers. Its columns match both
                    // the properties read from a DOKLAD_DODAVATELA node and ZPnaVariante's query,
                    // so the filters find kod, mesic, rok, k_investor and k_dodavatel either way.
                    // Any other node type leaves the table empty.
                    DataTable zp_dt = new DataTable("ZP");
                    zp_dt.Columns.Add("kod", typeof(int));
                    zp_dt.Columns.Add("k_etapa", typeof(int));
                    zp_dt.Columns.Add("mesic", typeof(string));
                    zp_dt.Columns.Add("rok", typeof(string));
                    zp_dt.Columns.Add("k_provadi", typeof(int));
                    zp_dt.Columns.Add("k_investor", typeof(int));
                    zp_dt.Columns.Add("k_dodavatel", typeof(int));

                    if (prvek.TypPrvku == TYP_UZLU.DOKLAD_DODAVATELA)
                    {
                        DataSet dsKV = prvek.VratVlastnosti("kod", "k_etapa", "rok", "mesic", "k_provadi", "k_investor", "k_dodavatel");

                        // Only the first row of the node's properties is imported, so a
                        // DOKLAD_DODAVATELA node contributes a single row.
                        zp_dt.ImportRow(dsKV.Tables[0].Rows[0]);
                    }
                    else if (prvek.TypPrvku == TYP_UZLU.VARIANTA || prvek.TypPrvku == TYP_UZLU.VARIANTA_DILCI_FAZE)
                    {
                        // ZPnaVariante returns a new table, and that table replaces the empty one
                        // built above.
                        zp_dt = ZPnaVariante(prvek, zp_dt);
                    }

                    if (param != null && param.Length > 40 && param[10] is int)
                        vystaveni = Convert.ToBoolean(param[26]);
                    int isEtapa = -1;

                    // isEtapa repeats the second layout's report number from param[9]. That lets
                    // numbers the layout did not handle choose a variant here: 5 runs
                    // usp__SES_Cerpani615, and 4 adds the cis_str_MTS and cis_obj_MTS columns.
                    if (param != null && param.Length > 8 && param.Length < 38 && param[15] is int)
                        isEtapa = (int)param[9];

                    if (typ_sestavy == 1)
                        kontrola = true;
                    if (typ_sestavy == 3)
                        kontrola = true;
                    if (typ_sestavy == 6)
                    {
                        kontrola = true;
                        param[4] = null;
                    }
                    if (typ_sestavy == 10)
                        kontrola = true;

                    // With only a start given, a row is kept only when the first day of its month
                    // equals d1 exactly, so d1 must be the first of a month for any row to
                    // survive. Rows with a null mesic or rok are never filtered, and param[2] must
                    // be a DateTime or the unboxing throws.
                    if (param[2] != null && param[3] == null)
                    {
                        bool smazanRadek = true;
                        DateTime d1 = (DateTime)param[2];
                        // After each Delete the foreach is left at once, because changing the row
                        // collection during enumeration makes the enumerator throw. The outer
                        // while restarts the scan until a pass deletes nothing. When kontrola is
                        // off nothing is deleted, so a single pass collects every failing kod.
                        while (smazanRadek)
                        {
                            smazanRadek = false;
                            foreach (DataRow r in zp_dt.Rows)
                                if (r["mesic"] != DBNull.Value && r["rok"] != DBNull.Value && new DateTime(int.Parse(r["rok"].ToString()), int.Parse(r["mesic"].ToString()), 1) != d1)
                                {
                                    if (kontrola)
                                    {
                                        r.Delete();
                                        zp_dt.AcceptChanges();
                                        smazanRadek = true;
                                        break;
                                    }
                                    else
                                        kodyMimoFiltr.Add((int)r["kod"]);
                                }
                        }
                    }

                    // With both bounds given, a row stays when the first day of its month lies
                    // between d1 and d2 inclusive. Because only that first day is compared, a d1
                    // on the 15th of March drops the March rows, while a d2 on the 15th of June
                    // keeps the June rows.
                    if (param[2] != null && param[3] != null)
                    {
                        bool smazanRadek = true;
                        DateTime d1 = (DateTime)param[2];
                        DateTime d2 = (DateTime)param[3];
                        while (smazanRadek)
                        {
                            smazanRadek = false;
                            foreach (DataRow r in zp_dt.Rows)
                                if (r["mesic"] != DBNull.Value && r["rok"] != DBNull.Value)
                                {
                                    DateTime strr = new DateTime(int.Parse(r["rok"].ToString()), int.Parse(r["mesic"].ToString()), 1);
                                    if (strr < d1 || strr > d2)
                                    {
                                        if (kontrola)
                                        {
                                            r.Delete();
                                            zp_dt.AcceptChanges();
                                            smazanRadek = true;
                                            break;
                                        }
                                        else
                                            kodyMimoFiltr.Add((int)r["kod"]);
                                    }
                                }
                        }
                    }

                    // This filter applies to every report number except 1, and only when param[4]
                    // is a non-zero int. The compared column is k_dodavatel when
                    // modulAspeSpravce.TypFirmy prints as "1" and k_investor otherwise. A row
                    // fails when its value is null or differs from param[4].
                    if (typ_sestavy != 1)
                        if (((param[4]) != null) && ((int)param[4] != 0))
                        {
                            string investdodav;
                            if (modulAspeSpravce.TypFirmy.ToString() == "1")
                                investdodav = "k_dodavatel";
                            else
                                investdodav = "k_investor";
                            bool smazanRadek = false;
                            // Same restart-after-delete pattern as the period filters, written
                            // with an explicit flag reset at the end of each pass.
                            while (true)
                            {
                                foreach (DataRow r in zp_dt.Rows)
                                    if (r[investdodav] == DBNull.Value || (int)r[investdodav] != (int)param[4])
                                    {
                                        if (kontrola)
                                        {
                                            r.Delete();
                                            zp_dt.AcceptChanges();
                                            smazanRadek = true;
                                            break;
                                        }
                                        else
                                            kodyMimoFiltr.Add((int)r["kod"]);
                                    }
                                if (!smazanRadek)
                                    break;
                                else
                                    smazanRadek = false;
                            }
                        }
                    // Variant 5 bypasses usp_Mesicni_Cerpani. SQLIntListCreator packs every
                    // remaining kod into one list argument, and the single result is returned
                    // after pridejFirmu and pridejZavod. Slots 12, 15, 17, 33 and 34 must hold the
                    // cast types, and param[30] falls back to false when it is not a bool.
                    if (isEtapa == 5 && zp_dt.Rows.Count != 0)
                    {
                        string proc3 = "usp__SES_Cerpani615";
                        string[] nazvy_skupiny3 = new string[7];
                        nazvy_skupiny3[0] = "Zakazka";
                        nazvy_skupiny3[1] = "Varianta";
                        nazvy_skupiny3[2] = "Objekty";
                        nazvy_skupiny3[3] = "StavebniDily";
                        nazvy_skupiny3[4] = "Polozky";
                        nazvy_skupiny3[5] = "ZP";
                        nazvy_skupiny3[6] = "polozkyZP";
                        SQLIntListCreator intl = new SQLIntListCreator();
                        object[] param3 = new object[8];
                        foreach (DataRow r in zp_dt.Rows)
                            intl.AddValue(Convert.ToInt32(r["kod"]));
                        param3[0] = intl.GetList(); ;
                        if (param.Length > 30 && param[30] is bool)
                            param3[1] = (bool)param[30];
                        else
                            param3[1] = false;
                        param3[2] = jenOvereneSoubory;
                        param3[3] = (bool)param[17];
                        param3[4] = (bool)param[33];
                        param3[5] = (int)param[15];
                        param3[6] = (int)param[12];
                        param3[7] = (bool)param[34];
                        spolecne = VratDataSet(proc3, param3, nazvy_skupiny3);
                        pridejFirmu(spolecne);
                        spolecne = pridejZavod(spolecne, prvek);
                        return spolecne;
                    }



                    // With kontrola on, an empty table after filtering means nothing to report, so
                    // null is returned. With kontrola off, an empty table still reaches a single
                    // call with a null kod further down.
                    if (zp_dt.Rows.Count == 0 && kontrola)
                        return null;

                    object[] param2 = new object[5];

                    // The report variant goes into param2 as a byte in slot 2 or as an int in slot
                    // 1, depending on the boxed type of param[9], and the other slot stays null. A
                    // param[9] that is neither a byte nor an int makes the int cast throw.
                    if (param.Length > 9 && param[9] is byte)
                        param2[2] = (byte)param[9];
                    else
                        param2[1] = (int)param[9];


                    if (param.Length > 30 && param[30] is bool)
                        param2[3] = param[30];
                    else
                        param2[3] = false;

                    // jenOvereneSoubory is true here unless the first layout read it from
                    // param[28].
                    param2[4] = jenOvereneSoubory;


                    string proc2 = "usp_Mesicni_Cerpani";
                    string[] nazvy_skupiny2 = new string[8];
                    nazvy_skupiny2[0] = "Zakazka";
                    nazvy_skupiny2[1] = "Varianta";
                    nazvy_skupiny2[2] = "Objekty";
                    nazvy_skupiny2[3] = "KryciListy";
                    nazvy_skupiny2[4] = "StavebniDily";
                    nazvy_skupiny2[5] = "Polozky";
                    nazvy_skupiny2[6] = "ZP";
                    nazvy_skupiny2[7] = "polozkyZP";

                    DataSet ds = new DataSet();


                    // usp_Mesicni_Cerpani is called once per remaining row. The first result is
                    // copied, and its first six tables get a primary key on kod, so DataSet.Merge
                    // of later results updates rows with an existing kod instead of adding
                    // duplicates. polozkyZP has no key, so its rows from every call are appended.
                    // Two results that both contain Zakazka kod 7 leave one such row.
                    if (zp_dt.Rows.Count != 0)
                    {
                        foreach (DataRow r in zp_dt.Rows)
                        {
                            param2[0] = r["kod"];
                            spolecne = VratDataSet(proc2, param2, nazvy_skupiny2);

                            if (ds.Tables.Count == 0)
                            {
                                ds = spolecne.Copy();
                                ds.Tables[nazvy_skupiny2[0]].PrimaryKey = new DataColumn[] { ds.Tables[nazvy_skupiny2[0]].Columns["kod"] };
                                ds.Tables[nazvy_skupiny2[1]].PrimaryKey = new DataColumn[] { ds.Tables[nazvy_skupiny2[1]].Columns["kod"] };
                                ds.Tables[nazvy_skupiny2[2]].PrimaryKey = new DataColumn[] { ds.Tables[nazvy_skupiny2[2]].Columns["kod"] };
                                ds.Tables[nazvy_skupiny2[3]].PrimaryKey = new DataColumn[] { ds.Tables[nazvy_skupiny2[3]].Columns["kod"] };
                                ds.Tables[nazvy_skupiny2[4]].PrimaryKey = new DataColumn[] { ds.Tables[nazvy_skupiny2[4]].Columns["kod"] };
                                ds.Tables[nazvy_skupiny2[5]].PrimaryKey = new DataColumn[] { ds.Tables[nazvy_skupiny2[5]].Columns["kod"] };

                            }
                            else
                                ds.Merge(spolecne);
                        }
                    }
                    else
                    {
                        // With no rows, which can happen only when kontrola is off, the procedure
                        // runs once with a null kod.
                        param2[0] = null;
                        ds = VratDataSet(proc2, param2, nazvy_skupiny2);
                    }


                    // Everything below runs only when the first table holds rows; otherwise the
                    // method returns null.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        if (isEtapa == 4) //4 = Vypis z jadra - Obj, SD, Poloz, ZP
                        {
                            // The two columns are always added for variant 4. They are filled only
                            // when param[8] converts to true and the first Objekty row has a kod.
                            ds.Tables["Objekty"].Columns.Add("cis_str_MTS", typeof(string));
                            ds.Tables["Objekty"].Columns.Add("cis_obj_MTS", typeof(string));
                            if (Convert.ToBoolean(param[8]) && ds.Tables["Objekty"].Rows[0]["kod"] != DBNull.Value)
                            {
                                int id_obj;
                                string sql_str = null;
                                string sql_obj = null;
                                DataSet valuesObj = null;
                                DataSet valuesStr = null;
                                // For each Objekty row, two queries read a znacka from c_kategorie
                                // through c_zatrideni, both restricted to the row's kod. The first
                                // uses typ_zatrideni 19 and joins on r_etapy_var.k_investor; the
                                // second uses 20 and joins on r_etapy_var.kod. Only the first
                                // returned row is used, and a missing row or a DBNull leaves the
                                // column null.
                                for (int i = 0; i < ds.Tables["Objekty"].Rows.Count; i++)
                                {
                                    id_obj = Convert.ToInt32(ds.Tables["Objekty"].Rows[i]["kod"]);
                                    sql_str = "\tSELECT\tdistinct\tc_typy_zatrideni.typ_zatrideni,\tc_typy_zatrideni.znacka\t\tas zatrideni_znacka,\tc_typy_zatrideni.nazev\t\t\tas zatrideni_nazev,\tr_etapy_var.kod\t\t\t\tas r_etapy_var_kod,\tc_kategorie.znacka,\tc_kategorie.nazev\tFROM\tc_zatrideni\tINNER\tJOIN c_typy_zatrideni\tON ( c_zatrideni.k_typ_zatrideni\t= c_typy_zatrideni.kod\t)\tINNER\tJOIN r_etapy_var\t\tON ( c_zatrideni.k_veta1\t\t\t= r_etapy_var.k_investor )\tINNER\tJOIN  c_kategorie\t\tON ( c_zatrideni.k_veta2\t\t\t= c_kategorie.kod )\tWHERE\tc_typy_zatrideni.typ_zatrideni = 19\t  AND\tr_etapy_var.kod = " + id_obj.ToString();
                                    valuesStr = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql_str);
                                    if (valuesStr != null && valuesStr.Tables[0].Rows.Count > 0 && !(valuesStr.Tables[0].Rows[0]["znacka"] is DBNull))
                                    {
                                        ds.Tables["Objekty"].Rows[i]["cis_str_MTS"] = valuesStr.Tables[0].Rows[0]["znacka"];
                                    }

                                    sql_obj = "\tSELECT\tdistinct\tc_typy_zatrideni.typ_zatrideni,\tc_typy_zatrideni.znacka\t\tas zatrideni_znacka,\tc_typy_zatrideni.nazev\t\t\tas zatrideni_nazev,\tr_etapy_var.kod\t\t\t\tas r_etapy_var_kod,\tc_kategorie.znacka,\tc_kategorie.nazev\tFROM\tc_zatrideni\tINNER\tJOIN c_typy_zatrideni\tON ( c_zatrideni.k_typ_zatrideni\t= c_typy_zatrideni.kod\t)\tINNER\tJOIN r_etapy_var\t\tON ( c_zatrideni.k_veta1\t\t\t= r_etapy_var.kod )\tINNER\tJOIN  c_kategorie\t\tON ( c_zatrideni.k_veta2\t\t\t= c_kategorie.kod )\tWHERE\tc_typy_zatrideni.typ_zatrideni = 20\t  AND\tr_etapy_var.kod = " + id_obj.ToString();

                                    valuesObj = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql_obj);
                                    if (valuesObj != null && valuesObj.Tables[0].Rows.Count != 0 && !(valuesObj.Tables[0].Rows[0]["znacka"] is DBNull))
                                    {
                                        ds.Tables["Objekty"].Rows[i]["cis_obj_MTS"] = valuesObj.Tables[0].Rows[0]["znacka"];
                                    }
                                }

                            }


                        }
                        // Objekty, KryciListy, StavebniDily and ZP are reordered by znacka. Select
                        // runs on a copy because the returned rows must survive Clear of the
                        // original. ImportRow then adds them back in sorted order, keeping their
                        // values and row states.
                        DataRow[] sorted = ds.Tables["Objekty"].Copy().Select("", "znacka");
                        ds.Tables["Objekty"].Rows.Clear();
                        foreach (DataRow r in sorted) ds.Tables["Objekty"].ImportRow(r);

                        DataRow[] sorted2 = ds.Tables["KryciListy"].Copy().Select("", "znacka");
                        ds.Tables["KryciListy"].Rows.Clear();
                        foreach (DataRow r in sorted2) ds.Tables["KryciListy"].ImportRow(r);

                        DataRow[] sorted3 = ds.Tables["StavebniDily"].Copy().Select("", "znacka");
                        ds.Tables["StavebniDily"].Rows.Clear();
                        foreach (DataRow r in sorted3) ds.Tables["StavebniDily"].ImportRow(r);

                        DataRow[] sorted4 = ds.Tables["ZP"].Copy().Select("", "znacka");
                        ds.Tables["ZP"].Rows.Clear();
                        foreach (DataRow r in sorted4) ds.Tables["ZP"].ImportRow(r);



                        // Firm data is attached before the _zhotovitel columns are added and
                        // before pridejZhotovitele and ZmenFirmu run.
                        ds = pridejFirmu(ds);


                        // The twelve _zhotovitel columns are created empty on ZP whether or not
                        // param[6] is given, so every returned report carries them.
                        ds.Tables["ZP"].Columns.Add("zn_zhotovitel", typeof(string));
                        ds.Tables["ZP"].Columns.Add("naz_zhotovitel", typeof(string));
                        ds.Tables["ZP"].Columns.Add("naz2_zhotovitel", typeof(string));
                        ds.Tables["ZP"].Columns.Add("ico_zhotovitel", typeof(string));
                        ds.Tables["ZP"].Columns.Add("dic_zhotovitel", typeof(string));
                        ds.Tables["ZP"].Columns.Add("ulice_zhotovitel", typeof(string));
                        ds.Tables["ZP"].Columns.Add("mesto_zhotovitel", typeof(string));
                        ds.Tables["ZP"].Columns.Add("psc_zhotovitel", typeof(string));
                        ds.Tables["ZP"].Columns.Add("jmeno_zhotovitel", typeof(string));
                        ds.Tables["ZP"].Columns.Add("prijmeni_zhotovitel", typeof(string));
                        ds.Tables["ZP"].Columns.Add("titul_pred_zhotovitel", typeof(string));
                        ds.Tables["ZP"].Columns.Add("titul_za_zhotovitel", typeof(string));
                        // When param[6] and param[7] are set, they must be boxed ints. param[6]
                        // goes to pridejZhotovitele and param[7] to ZmenFirmu, and each call
                        // returns the DataSet used from then on.
                        if (param.Length > 6)
                        {
                            if (param[6] != null)
                            {
                                int zhotovitel = (int)param[6];
                                ds = pridejZhotovitele(ds, zhotovitel);
                            }
                            if (param[7] != null)
                            {
                                int investor = (int)param[7];
                                ds = ZmenFirmu(ds, investor);
                            }
                        }
                        ds = pridejZavod(ds, prvek);
                        // When param[5] is set it must be an int[]. The item totals are computed
                        // first, and zjistiPolKV's result is merged into ds afterwards.
                        if (param[5] != null)
                        {
                            ds.Tables["Polozky"].Columns.Add("Celkem", typeof(decimal));
                            ds.Tables["Polozky"].Columns.Add("Za_obdobi", typeof(decimal));
                            ds.Tables["Polozky"].Columns.Add("Od_pocatku", typeof(decimal));

                            // For each Polozky row, the polozkyZP rows with the same kod set
                            // Celkem to the largest celkem and Od_pocatku to the smallest celkem
                            // minus mnozstvi, counting nulls as 0. Za_obdobi is their difference.
                            // Matches (celkem 100, mnozstvi 30) and (celkem 150, mnozstvi 50) give
                            // Celkem 150, Od_pocatku 70 and Za_obdobi 80.
                            foreach (DataRow r in ds.Tables["Polozky"].Rows)
                            {
                                foreach (DataRow r2 in ds.Tables["polozkyZP"].Rows)
                                {
                                    if ((int)r2["kod"] == (int)r["kod"])
                                    {
                                        // Nulls are replaced in polozkyZP itself, so the returned
                                        // polozkyZP table shows 0 where the query gave null, and
                                        // AcceptChanges leaves each row unmodified.
                                        r2["celkem"] = r2["celkem"] != DBNull.Value ? r2["celkem"] : 0;
                                        r2["mnozstvi"] = r2["mnozstvi"] != DBNull.Value ? r2["mnozstvi"] : 0;
                                        r2.AcceptChanges();
                                        if (r["Celkem"] != DBNull.Value)
                                        {
                                            if ((decimal)r["Celkem"] < (decimal)r2["celkem"])
                                            {
                                                r["Celkem"] = (decimal)r2["celkem"];
                                                r.AcceptChanges();
                                            }
                                        }
                                        else
                                        {
                                            r["Celkem"] = (decimal)r2["celkem"];
                                            r.AcceptChanges();
                                        }

                                        if (r["Od_pocatku"] != DBNull.Value)
                                        {
                                            if ((decimal)r["Od_pocatku"] > (decimal)r2["celkem"] - (decimal)r2["mnozstvi"])
                                            {
                                                r["Od_pocatku"] = (decimal)r2["celkem"] - (decimal)r2["mnozstvi"];
                                                r.AcceptChanges();
                                            }
                                        }
                                        else
                                        {
                                            r["Od_pocatku"] = (decimal)r2["celkem"] - (decimal)r2["mnozstvi"];
                                            r.AcceptChanges();
                                        }
                                    }
                                }
                                // Za_obdobi is set only when both values exist, which happens
                                // exactly when at least one polozkyZP row matched. Items without
                                // matches keep all three columns null.
                                if (r["Od_pocatku"] != DBNull.Value && r["Celkem"] != DBNull.Value)
                                {
                                    r["Za_obdobi"] = (decimal)r["Celkem"] - (decimal)r["Od_pocatku"];
                                    r.AcceptChanges();
                                }
                            }
                            DataSet skv = zjistiPolKV(ds.Tables["Polozky"], (int[])param[5]);
                            ds.Merge(skv);
                        }


                        int rok;
                        int mesic;
                        DataSet dss;

                        // zadrzne_pred sums zadrzne over the z_zjist_prot rows whose k_etapa
                        // equals the ZP row's k_kr_list and whose rok and mesic are not later than
                        // the row's own, including the same month. For a ZP row in month 3 of year
                        // R, amounts 10 (month 11 of R-1), 5 (month 2), 7 (month 3) and 9 (month
                        // 4) give 22. Null zadrzne values are skipped.
                        if (ds != null && ds.Tables.Contains("ZP"))
                        {
                            ds.Tables["ZP"].Columns.Add("zadrzne_pred", typeof(decimal));
                            for (int i = 0; i < ds.Tables["ZP"].Rows.Count; i++)
                            {
                                decimal dd = 0;
                                rok = Convert.ToInt32(ds.Tables["ZP"].Rows[i]["rok"].ToString().Trim());
                                mesic = Convert.ToInt32(ds.Tables["ZP"].Rows[i]["mesic"].ToString().Trim());

                                dss = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select * from z_zjist_prot where k_etapa = {0}", ds.Tables["ZP"].Rows[i]["k_kr_list"]));

                                if (dss != null)
                                {
                                    for (int j = 0; j < dss.Tables[0].Rows.Count; j++)
                                    {
                                        if (Convert.ToInt32(dss.Tables[0].Rows[j]["rok"].ToString().Trim()) < rok)
                                        {
                                            if (dss.Tables[0].Rows[j]["zadrzne"] != DBNull.Value)
                                                dd += (decimal)dss.Tables[0].Rows[j]["zadrzne"];
                                        }
                                        else
                                        {
                                            if (Convert.ToInt32(dss.Tables[0].Rows[j]["rok"].ToString().Trim()) == rok)
                                            {
                                                if (Convert.ToInt32(dss.Tables[0].Rows[j]["mesic"].ToString().Trim()) <= mesic)
                                                {
                                                    if (dss.Tables[0].Rows[j]["zadrzne"] != DBNull.Value)
                                                        dd += (decimal)dss.Tables[0].Rows[j]["zadrzne"];
                                                }
                                            }
                                        }
                                    }
                                    ds.Tables["ZP"].Rows[i]["zadrzne_pred"] = dd;
                                }
                            }
                        }
                        switch (typ_sestavy)
                        {
                            case 2: break;
                            case 16: break;
                            #region DT KV patchovane podle rady
                            // Variant reports run with kontrola off get extra Objekty and ZP rows
                            // for chains of successors that have no z_zjist_prot rows, and the
                            // amounts of rows that failed a filter are zeroed.
                            default: if (prvek.TypPrvku == TYP_UZLU.VARIANTA && !kontrola)
                                {

                                    // The query returns the successors of the variant's r_strom
                                    // node, with 12 as the second argument, that are no other
                                    // successor's k_predch; these are the last nodes of each
                                    // chain.
                                    string proc_nasl = string.Format("select * from dbo.uf_nasledniky({0},{1}) where kod not in (select k_predch from dbo.uf_nasledniky({0},{1}) where k_predch is not null )", ((IVarianta)prvek).KodRStrom, 12);
                                    DataSet ds_nasl = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(proc_nasl);
                                    foreach (DataRow r in ds_nasl.Tables[0].Rows)
                                    {
                                        // For each last node, z_zjist_prot is searched across all
                                        // its predecessors. Only nodes whose whole chain has no
                                        // such rows are handled further.
                                        string proc2_nasl = string.Format("select * from z_zjist_prot where k_etapa in (select k_vety from dbo.uf_Predchudci({0}))", r["kod"]);
                                        DataSet ds2_nasl = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(proc2_nasl);

                                        if (ds2_nasl == null || ds2_nasl.Tables.Count == 0 || ds2_nasl.Tables[0].Rows.Count == 0)
                                        {
                                            DataSet pred = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select * from dbo.uf_Predchudci({0})", r["kod"]));
                                            int k_pred = (int)r["kod"];
                                            if (pred != null && pred.Tables.Count != 0 && pred.Tables[0].Rows.Count != 0)
                                            {
                                                DataRow[] rows = pred.Tables[0].Select(string.Format("kod = {0}", r["kod"]));

                                                string proc3_nasl = "SELECT dbo.uf_NajdiZP(@k_strom,@k_predch)";
                                                SqlParameter[] param3_nasl = new SqlParameter[2];
                                                param3_nasl[0] = new SqlParameter("@k_strom", r["kod"]);
                                                param3_nasl[1] = new SqlParameter("@k_predch", null);
                                                object o2 = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(proc3_nasl, param3_nasl);

                                                // The chain is walked backwards while the current
                                                // node has a non-zero k_predch and uf_NajdiZP
                                                // returns false; a DBNull result, or a node missing
                                                // from the uf_Predchudci result, stops the walk.
                                                // k_pred and k_vety follow the node last walked away
                                                // from. For chain A, B, C with uf_NajdiZP false for
                                                // A and B and true for C, r ends on B.
                                                while (rows.Length != 0 && (int)rows[0]["k_predch"] != 0 && (!(o2 is DBNull) && !(bool)o2))
                                                {
                                                    k_pred = (int)r["kod"];
                                                    r["kod"] = rows[0]["k_predch"];
                                                    r["k_vety"] = rows[0]["k_vety"];
                                                    param3_nasl[0] = new SqlParameter("@k_strom", r["kod"]);
                                                    o2 = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(proc3_nasl, param3_nasl);
                                                    rows = pred.Tables[0].Select(string.Format("kod = {0}", r["kod"]));
                                                }
                                            }
                                            r["kod"] = k_pred;

                                            // If Objekty has no row for that k_vety, one is built.
                                            // r_etapy_var supplies kod, znacka and nazev, and
                                            // usp_SoucetCenRstrom supplies the sums, whose suma
                                            // column is renamed cena_mena.
                                            if (ds.Tables[nazvy_skupiny2[2]].Select(string.Format("kod = {0}", r["k_vety"])).Length == 0)
                                            {

                                                DataSet etapaSpecNaz = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select kod,znacka,nazev from r_etapy_var where kod = {0}", r["k_vety"]));
                                                SqlParameter[] paramy = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenRstrom");
                                                paramy[0].Value = r["kod"];
                                                paramy[1].Value = 1; //bazova
                                                DataSet ds_sumy_etap = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", paramy);

                                                // Only the first row of usp_SoucetCenRstrom's result
                                                // is used. Its kod is overwritten with the
                                                // r_etapy_var kod, and k_var, znacka and nazev are
                                                // added, so the imported row carries the node's
                                                // labels and the variant's KodVety.
                                                ds_sumy_etap.Tables[0].Columns["suma"].ColumnName = "cena_mena";
                                                ds_sumy_etap.Tables[0].Rows[0]["kod"] = etapaSpecNaz.Tables[0].Rows[0]["kod"];
                                                ds_sumy_etap.Tables[0].Columns.Add("k_var", typeof(int));
                                                ds_sumy_etap.Tables[0].Rows[0]["k_var"] = ((IVarianta)prvek).KodVety;
                                                ds_sumy_etap.Tables[0].Columns.Add("znacka", typeof(string));
                                                ds_sumy_etap.Tables[0].Rows[0]["znacka"] = etapaSpecNaz.Tables[0].Rows[0]["znacka"];
                                                ds_sumy_etap.Tables[0].Columns.Add("nazev", typeof(string));
                                                ds_sumy_etap.Tables[0].Rows[0]["nazev"] = etapaSpecNaz.Tables[0].Rows[0]["nazev"];
                                                ds.Tables[nazvy_skupiny2[2]].ImportRow(ds_sumy_etap.Tables[0].Rows[0]);

                                                // A matching ZP row uses the k_vety as k_etapa and
                                                // carries the node's prices as rpol_cena_mena and
                                                // rpol_cena, with zeros in every cena and valorizace
                                                // column, so the chain appears in the report with
                                                // nothing entered for it.
                                                DataRow newRow = ds.Tables["ZP"].NewRow();
                                                newRow["k_etapa"] = r["k_vety"];
                                                newRow["rpol_cena_mena"] = ds_sumy_etap.Tables[0].Rows[0]["cena_mena"];
                                                newRow["rpol_cena"] = ds_sumy_etap.Tables[0].Rows[0]["cena_kc"];
                                                newRow["cena_mena"] = 0;
                                                newRow["valorizace_mena"] = 0;
                                                newRow["cena"] = 0;
                                                newRow["valorizace"] = 0;
                                                newRow["cena_mena_akt"] = 0;
                                                newRow["valorizace_mena_akt"] = 0;
                                                newRow["cena_akt"] = 0;
                                                newRow["valorizace_akt"] = 0;
                                                ds.Tables[nazvy_skupiny2[6]].Rows.Add(newRow);

                                            }
                                            ds.Tables[nazvy_skupiny2[2]].Select("");
                                        }
                                    }
                                    // ZP rows whose kod failed a filter while kontrola was off
                                    // stay in the report with zero _akt amounts. A kod collected
                                    // twice is simply zeroed twice.
                                    foreach (int kod in kodyMimoFiltr)
                                    {
                                        foreach (DataRow r in ds.Tables["ZP"].Select(string.Format("kod={0}", kod)))
                                        {
                                            r["valorizace_mena_akt"] = 0;
                                            r["valorizace_akt"] = 0;
                                            r["cena_mena_akt"] = 0;
                                            r["cena_akt"] = 0;
                                        }
                                    }
                                }
                                break;
                            #endregion
                        }

                        if (typ_sestavy == 6)
                        {
                            DataTable objekty_dt = ds.Tables[nazvy_skupiny2[2]].Clone();

                            foreach (DataRow r in ds.Tables[nazvy_skupiny2[2]].Select("", "znacka asc"))
                            {
                                objekty_dt.Rows.Add(r.ItemArray);
                            }

                            ds.Tables.Remove(nazvy_skupiny2[2]);

                            objekty_dt.TableName = nazvy_skupiny2[2];
                            ds.Tables.Add(objekty_dt);

                            {
                                DataTable cerpani_dt = ds.Tables[nazvy_skupiny2[6]].Clone();

                                foreach (DataRow r in ds.Tables[nazvy_skupiny2[6]].Select("", "rok asc, mesic asc"))
                                {
                                    cerpani_dt.Rows.Add(r.ItemArray);
                                }

                                ds.Tables.Remove(nazvy_skupiny2[6]);

                                cerpani_dt.TableName = nazvy_skupiny2[6];
                                ds.Tables.Add(cerpani_dt);
                            }
                        }

                        {
                            //Dopocitani valorizace 
                            int typ_sestavy_tmp = 0;
                            // param[10] is read inside try, so a missing slot or a non-int value,
                            // such as the bool of the second layout, leaves 0 and skips
                            // valorization.
                            try
                            {
                                typ_sestavy_tmp = (int)param[10];
                            }
                            catch { }
                            if (typ_sestavy_tmp == 2)
                            {
                                // This repeats report 5's valorization with three differences: the
                                // four val_ columns get no default and stay null unless
                                // typ_valorizace is 1, the period comes from DateTime values in
                                // param[2] and param[3], and there is no second call over the
                                // fixed range.
                                ds.Tables["varianta"].Columns.Add("val_zaklad", typeof(decimal));
                                ds.Tables["varianta"].Columns.Add("val_dph", typeof(decimal));
                                ds.Tables["varianta"].Columns.Add("val_zaklad_mena", typeof(decimal));
                                ds.Tables["varianta"].Columns.Add("val_dph_mena", typeof(decimal));



                                IPrvek maPrvek = prvek;

                                // As in report 5, prvek must be a VARIANTA or have one above it,
                                // because Parent is dereferenced without a null check.
                                while (maPrvek.TypPrvku != TYP_UZLU.VARIANTA)
                                {
                                    maPrvek = maPrvek.Parent;
                                }

                                int typValorizace = 0;
                                try
                                {
                                    typValorizace = Convert.ToInt32(((IZakazka)maPrvek.Parent).VratVlastnost("typ_valorizace"));
                                }
                                catch { }

                                ds.Tables["Zakazka"].Columns.Add("typ_valorizace", typeof(int));
                                ds.Tables["Zakazka"].Rows[0]["typ_valorizace"] = typValorizace;

                                if (typValorizace == 1)
                                {
                                    int mesicOd = ((DateTime)param[2]).Month;
                                    int rokOd = ((DateTime)param[2]).Year;
                                    int mesicDo = ((DateTime)param[3]).Month;
                                    int rokDo = ((DateTime)param[3]).Year;

                                    int typObdobi = 0;
                                    try
                                    {
                                        typObdobi = Convert.ToInt32(((IZakazka)maPrvek.Parent).VratVlastnost("typ_obdobi_valorizace"));
                                    }
                                    catch { }

                                    switch (typObdobi)
                                    {
                                        case 1:
                                            if (mesicOd > 1 && mesicOd < 4)
                                                mesicOd = 1;
                                            if (mesicOd > 4 && mesicOd < 7)
                                                mesicOd = 4;
                                            if (mesicOd > 7 && mesicOd < 10)
                                                mesicOd = 7;
                                            if (mesicOd > 10 && mesicOd <= 12)
                                                mesicOd = 10;

                                            if (mesicDo >= 1 && mesicDo < 3)
                                                mesicDo = 3;
                                            if (mesicDo >= 4 && mesicDo < 6)
                                                mesicDo = 6;
                                            if (mesicDo >= 7 && mesicDo < 9)
                                                mesicDo = 9;
                                            if (mesicDo >= 10 && mesicDo < 12)
                                                mesicDo = 12;
                                            break;
                                        case 2:
                                            if (mesicOd > 1 && mesicOd < 7)
                                                mesicOd = 1;
                                            if (mesicOd > 7 && mesicOd <= 12)
                                                mesicOd = 7;

                                            if (mesicDo >= 1 && mesicDo < 6)
                                                mesicDo = 6;
                                            if (mesicDo > 6 && mesicDo < 12)
                                                mesicDo = 12;
                                            break;
                                        case 3:
                                            if (mesicDo >= 1 && mesicDo < 12)
                                                mesicDo = 12;

                                            if (mesicOd > 1 && mesicOd <= 12)
                                                mesicOd = 1;
                                            break;
                                        case 0:
                                            break;
                                    }

                                    // The yyyyMMdd bounds are built exactly as in report 5. param2
                                    // and nazvy_skupiny2 can be reused here because the merged
                                    // report is already complete.
                                    nazvy_skupiny2 = new string[4] { "castka", null, null, null };

                                    param2 = new object[4];
                                    param2[0] = ((IVarianta)maPrvek).KodVety;
                                    param2[1] = rokOd * 10000 + mesicOd * 100 + 1;
                                    param2[2] = rokDo * 10000 + mesicDo * 100 + DateTime.DaysInMonth(rokDo, mesicDo);

                                    proc2 = "usp_PocitamValorizaciZaObdobi";

                                    DataSet ds_nacteny = VratDataSet(proc2, param2, nazvy_skupiny2);

                                    try
                                    {
                                        ds.Tables["varianta"].Rows[0]["val_zaklad"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad1"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad2"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad3"]);
                                    }
                                    catch
                                    {
                                        ds.Tables["varianta"].Rows[0]["val_zaklad"] = 0;
                                    }
                                    try
                                    {
                                        ds.Tables["varianta"].Rows[0]["val_dph"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph1"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph2"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph3"]);
                                    }
                                    catch
                                    {
                                        ds.Tables["varianta"].Rows[0]["val_dph"] = 0;
                                    }
                                    try
                                    {
                                        ds.Tables["varianta"].Rows[0]["val_zaklad_mena"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad1_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad2_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["zaklad3_mena"]);
                                    }
                                    catch
                                    {
                                        ds.Tables["varianta"].Rows[0]["val_zaklad_mena"] = 0;
                                    }
                                    try
                                    {
                                        ds.Tables["varianta"].Rows[0]["val_dph_mena"] = Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph1_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph2_mena"]) + Convert.ToDecimal(ds_nacteny.Tables[0].Rows[0]["dph3_mena"]);
                                    }
                                    catch
                                    {
                                        ds.Tables["varianta"].Rows[0]["val_dph_mena"] = 0;
                                    }
                                }
                            }
                        }




                        return ds;
                    }
                    // Reached when usp_Mesicni_Cerpani produced no rows in the first table.
                    return null;
                }
                else throw new AspeException(ErrorID.ChybnePouziteTridy, AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.ChybnePouziteTridy));
            }
            // Reached when the param array itself is null.
            throw new AspeException(ErrorID.ChybnePouziteTridy, AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.ChybnePouziteTridy));
        }
        #endregion

        /// <summary>
        /// Returns the z_zjist_prot rows whose k_etapa is the k_vety of a node returned by
        /// uf_Nasledniky for the node's r_strom key with 12 as the second argument. A VARIANTA
        /// supplies IVarianta.KodRStrom, and every other node is cast to IEtapa. The dt argument is
        /// not read; the caller gets a copy of the first result table, so GenerujData's deletions
        /// affect only that copy.
        /// </summary>
        private DataTable ZPnaVariante(IPrvek prvek, DataTable dt)
        {
            int k_strom = -1;
            if (prvek.TypPrvku == TYP_UZLU.VARIANTA)
            {
                k_strom = ((IVarianta)prvek).KodRStrom;
            }
            else
            {
                k_strom = ((IEtapa)prvek).KodRStrom;
            }
            dt = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select Z.kod, Z.k_etapa, Z.rok, Z.mesic, Z.k_provadi, Z.k_investor, Z.k_dodavatel from uf_Nasledniky({0},12) N inner join z_zjist_prot Z on N.k_vety = Z.k_etapa", k_strom)).Tables[0].Copy();
            return dt;
        }
    }
}
