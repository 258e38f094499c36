/*
 * Walks a flat set of rozpad rows recursively and links each child to its parent through a new
 * d_agregace_kalk record, updating an item found by znacka and varianta or creating one when none
 * exists. The other methods wrap stored procedures and SQL commands for CU deletion and update,
 * updates driven by ciselniky, and the init data of ciselniky, where DZ rows the current worker
 * may not see are filtered out. The HromadnaZmena methods rewrite margin or rabat in d_hmoty in
 * batches of 100 codes per UPDATE. The nested types hold values for the XLS import, with codes
 * resolved against lookup tables. None of these methods share fields; each works only through
 * AspeSpravce, threadSpravce or modulAspeServer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AspeSdilene.Enums;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using System.Net.Mail;
using AspeServer.Interface;
using AspeShared;
using System.Linq;
using Aldemex.Dms.Shared;
using Aldemex.Dms.DataLayer;

namespace AspeServer.Jadro
{
    /// <summary>Obsluha datovych zakladen.</summary>
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        /// <summary>Aktualizuje hierarchii rozpadu dle hodnot z tabulky dtPolozky</summary>
        /// <param name="kodDZ">Aktualizovane datove zakladny</param>
        /// <param name="kodPolDZ">Kod nadrazene polozky</param>
        /// <param name="kodPredch">Kod predchozi polozky</param>
        /// <param name="rowPolozky">Vsechny platne polozky rozpadu, na ktere se zmena vztahuje</param>
        /// <param name="fields">Pole sloupcu, bez ktereho je zamezena aktualizace</param>
        /// <param name="langCode">Jazyk, ve kterem se budou aktualizovat popisy</param>
        private int aktualizujStromRozpadu(int kodDZ, int kodPolDZ, int kodPredch,
            bool aktualizovat, DataRow[] rowPolozky, int[] fields, int langCode)
        {
            // A fresh single-row dataset is built for each child row and finally inserted by
            // VytvorNoveVetyAVratKody as the link between kodPolDZ and that child.
            DataSet dsAgrKalk;
            // Sums the counts returned by vytvorPolozku and by the recursive calls; updating an
            // existing item through aktualizujPolozku adds nothing.
            int pocetZmen = 0;

            // Every call scans the whole rowPolozky array but keeps only direct children of
            // kodPredch; a row whose k_predch is not an int counts as a root and is taken only
            // when kodPredch is -1. Example: rows kod 10 (k_predch null) and kod 11 (k_predch 10):
            // the call with -1 handles 10, and its recursive call with kodPredch 10 handles 11.
            foreach (DataRow drPol in rowPolozky)
            {
                /* Jedna se o podrizenou polozku? */
                if ((drPol["k_predch"] is int && (int)drPol["k_predch"] != kodPredch) ||
                    (!(drPol["k_predch"] is int) && kodPredch != -1)) continue;

                dsAgrKalk = VratPrazdnouVetu("d_agregace_kalk");
                dsAgrKalk.Tables[0].Rows[0]["k_agregace"] = kodPolDZ;
                dsAgrKalk.Tables[0].Rows[0]["k_typ_pkv"] = drPol["k_typ_pkv"];
                dsAgrKalk.Tables[0].Rows[0]["k_dodavatel"] = drPol["k_dodavatel"];
                dsAgrKalk.Tables[0].Rows[0]["typ_vykon"] = drPol["typ_vykon"];
                dsAgrKalk.Tables[0].Rows[0]["faktor"] = drPol["faktor"];
                dsAgrKalk.Tables[0].Rows[0]["vymera_faktor"] = drPol["vymera_faktor"];
                dsAgrKalk.Tables[0].Rows[0]["vymera"] = drPol["vymera"];
                dsAgrKalk.Tables[0].Rows[0]["norma"] = drPol["norma"];
                dsAgrKalk.Tables[0].Rows[0]["typ_dodavatele"] = drPol["typ_dodavatele"];
                // Missing prices are filled from the whole rowPolozky set before jc is copied, so
                // this must stay ahead of the jc assignment.
                if (drPol["jc"] == DBNull.Value)
                    DoplnCenyVRozpadu(drPol, rowPolozky);
                dsAgrKalk.Tables[0].Rows[0]["jc"] = drPol["jc"];

                // Defaults to 1 and is overridden only when the PKV type record exists and has a
                // non-null, non-zero typ_ciselniku; the cast expects that column to hold a byte.
                byte typCis = 1;
                if (drPol["k_typ_pkv"] is int)
                {
                    // Only the typ_ciselniku column of the PKV type is requested.
                    DataSet dsTypPKV = modulAspeServer.modulAspeSpravce.VratModulCiselnikKVTypy().VratVetu((int)drPol["k_typ_pkv"], new string[] { "typ_ciselniku" });
                    if (dsTypPKV != null && dsTypPKV.Tables.Count > 0 && dsTypPKV.Tables[0].Rows.Count > 0 &&
                        dsTypPKV.Tables[0].Rows[0]["typ_ciselniku"] != DBNull.Value &&
                        (byte)dsTypPKV.Tables[0].Rows[0]["typ_ciselniku"] != 0)
                        typCis = (byte)dsTypPKV.Tables[0].Rows[0]["typ_ciselniku"];
                }
                dsAgrKalk.Tables[0].Rows[0]["typ_ciselniku"] = typCis;

                // Both branches look the item up in kodDZ by trimmed znacka, varianta and typCis
                // through usp_DZNajdiDleZnackyAVarianty; they differ in what happens when it is
                // found.
                if (aktualizovat)
                {
                    // varianta is passed as null when the column is absent or DBNull.
                    string variantaAgr = null;
                    if (drPol.Table.Columns.Contains("varianta") && drPol["varianta"] != DBNull.Value)
                        variantaAgr = drPol["varianta"].ToString().Trim();

                    SqlParameter[] parProcNajdi = new SqlParameter[5];
                    parProcNajdi[0] = new SqlParameter("@znacka", SqlDbType.VarChar);
                    parProcNajdi[0].Value = drPol["znacka"].ToString().Trim();
                    parProcNajdi[0].Direction = ParameterDirection.Input;

                    parProcNajdi[1] = new SqlParameter("@varianta", SqlDbType.VarChar);
                    parProcNajdi[1].Value = variantaAgr;
                    parProcNajdi[1].Direction = ParameterDirection.Input;

                    parProcNajdi[2] = new SqlParameter("@k_dz", SqlDbType.Int);
                    parProcNajdi[2].Value = kodDZ;
                    parProcNajdi[2].Direction = ParameterDirection.Input;

                    parProcNajdi[3] = new SqlParameter("@TYP_DZ", SqlDbType.Int);
                    parProcNajdi[3].Value = typCis;
                    parProcNajdi[3].Direction = ParameterDirection.Input;

                    parProcNajdi[4] = new SqlParameter("@k_pol_dz", SqlDbType.Int);
                    parProcNajdi[4].Value = DBNull.Value;
                    // The output parameter starts as DBNull and remains so when the procedure
                    // finds no item.
                    parProcNajdi[4].Direction = ParameterDirection.Output;

                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZNajdiDleZnackyAVarianty", parProcNajdi);
                    // Found: the aggregation row points to the existing item, which is then
                    // updated in place.
                    if (parProcNajdi[4].Value != DBNull.Value)
                    {
                        dsAgrKalk.Tables[0].Rows[0]["k_pol_dz"] = parProcNajdi[4].Value;
                        int kod = (int)parProcNajdi[4].Value;
                        // The source row gets typ_ciselniku only when the column is missing or the
                        // value is empty; an existing value is kept even if it differs from
                        // typCis.
                        if (!drPol.Table.Columns.Contains("typ_ciselniku"))
                        {
                            drPol.Table.Columns.Add("typ_ciselniku", typeof(byte));
                            drPol["typ_ciselniku"] = typCis;
                        }
                        else if (drPol["typ_ciselniku"] == DBNull.Value || drPol["typ_ciselniku"] == null)
                            drPol["typ_ciselniku"] = typCis;
                        
                        // Values 0 and 1 map to KALKULACNI_VZOREC, 2 to 5 to the PKN, PKT, PKO and
                        // PKM calculations; any other value keeps the KALKULACNI_VZOREC default.
                        TYP_UZLU typ = TYP_UZLU.KALKULACNI_VZOREC;
                        switch (typCis)
                        {
                            case 0:
                                typ = TYP_UZLU.KALKULACNI_VZOREC;
                                break;
                            case 1:
                                typ = TYP_UZLU.KALKULACNI_VZOREC;
                                break;
                            case 2:
                                typ = TYP_UZLU.KALKULACE_PKN;
                                break;
                            case 3:
                                typ = TYP_UZLU.KALKULACE_PKT;
                                break;
                            case 4:
                                typ = TYP_UZLU.KALKULACE_PKO;
                                break;
                            case 5:
                                typ = TYP_UZLU.KALKULACE_PKM;
                                break;
                        }

                        // For a calculation formula, the data under Cely_Rozpad_Kalkulace for this
                        // item is removed before aktualizujPolozku runs.
                        if (typ == TYP_UZLU.KALKULACNI_VZOREC)
                            OdstranData("Cely_Rozpad_Kalkulace", kod);

                        aktualizujPolozku(kod, typ, drPol, fields, langCode);
                    }
                    else
                    {
                        int result;

                        // Not found: a new item is created; result -1 means no code came back, so
                        // k_pol_dz stays empty and this child gets no recursion.
                        pocetZmen += vytvorPolozku(kodDZ, drPol, aktualizovat, out result, (byte)dsAgrKalk.Tables[0].Rows[0]["typ_ciselniku"], fields, langCode);
                        if (result != -1)
                            dsAgrKalk.Tables[0].Rows[0]["k_pol_dz"] = result;
                    }
                }
                else
                {
                    // Without aktualizovat, an item that already exists is skipped entirely: the
                    // continue below also skips the aggregation insert and the recursion into its
                    // subtree.
                    string variantaAgr = null;
                    if (drPol.Table.Columns.Contains("varianta") && drPol["varianta"] != DBNull.Value)
                        variantaAgr = drPol["varianta"].ToString().Trim();

                    SqlParameter[] parProcNajdi = new SqlParameter[5];
                    parProcNajdi[0] = new SqlParameter("@znacka", SqlDbType.VarChar);
                    parProcNajdi[0].Value = drPol["znacka"].ToString().Trim();
                    parProcNajdi[0].Direction = ParameterDirection.Input;

                    parProcNajdi[1] = new SqlParameter("@varianta", SqlDbType.VarChar);
                    parProcNajdi[1].Value = variantaAgr;
                    parProcNajdi[1].Direction = ParameterDirection.Input;

                    parProcNajdi[2] = new SqlParameter("@k_dz", SqlDbType.Int);
                    parProcNajdi[2].Value = kodDZ;
                    parProcNajdi[2].Direction = ParameterDirection.Input;

                    parProcNajdi[3] = new SqlParameter("@TYP_DZ", SqlDbType.Int);
                    parProcNajdi[3].Value = typCis;
                    parProcNajdi[3].Direction = ParameterDirection.Input;

                    parProcNajdi[4] = new SqlParameter("@k_pol_dz", SqlDbType.Int);
                    parProcNajdi[4].Value = DBNull.Value;
                    parProcNajdi[4].Direction = ParameterDirection.Output;

                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZNajdiDleZnackyAVarianty", parProcNajdi);

                    if (parProcNajdi[4].Value != DBNull.Value)
                        continue;

                    int result;

                    pocetZmen += vytvorPolozku(kodDZ, drPol, aktualizovat, out result, (byte)dsAgrKalk.Tables[0].Rows[0]["typ_ciselniku"], fields, langCode);
                    if (result != -1)
                        dsAgrKalk.Tables[0].Rows[0]["k_pol_dz"] = result;
                }

                // The aggregation row is inserted here even when k_pol_dz could not be set.
                int[][] dsVysledek = VytvorNoveVetyAVratKody(dsAgrKalk);

                // When the insert returned codes and the child is a formula (typCis 1), its
                // Cely_Rozpad_Kalkulace data is removed again after linking.
                if (dsVysledek.Length != 0 && dsVysledek[0].Length != 0)
                {
                    // rozpada se vzorec na vzorec nebo ciselnik
                    if ((dsAgrKalk.Tables[0].Rows[0]["k_pol_dz"] is int) && typCis == 1)
                        OdstranData("Cely_Rozpad_Kalkulace", (int)dsAgrKalk.Tables[0].Rows[0]["k_pol_dz"]);
                }

                // volani rekurze
                if (dsAgrKalk.Tables[0].Rows[0]["k_pol_dz"] is int)
                    pocetZmen += aktualizujStromRozpadu(kodDZ, (int)dsAgrKalk.Tables[0].Rows[0]["k_pol_dz"],
                    (int)drPol["kod"], aktualizovat, rowPolozky, fields, langCode);
            }
            // The total covers this level and all nested levels; each child with a known k_pol_dz
            // becomes kodPolDZ of the next call, and its kod becomes kodPredch.
            return pocetZmen;
        }

        /// <summary>Vrati data pro mazani CU</summary>
        public DataSet VratData_MazaniCU()
        {
            // The procedure is called without parameters; the caller receives the raw dataset.
            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZ_CU", null);
        }
        /// <summary>Provede smazání nepoužitých celních sazebníků
        /// </summary>
        public void SmazCU(DataSet ds)
        {
            // Each CU row in d_cu is first removed from the D_ tables for all DZ (null list); only
            // then are the dataset's own rows removed with OdstranData.
            foreach (DataRow dr in ds.Tables["d_cu"].Rows)
            {
                SmazCUzDZ(dr["kod"], null);
            }
            OdstranData(ds);
        }

        /// <summary>Provede smazání Celních sazebníků v D_ tabulkách bez kontroly pro seznam DZ
        /// </summary>
        /// <param name="k_cu">Kod CU</param>
        /// <param name="k_dz">Kody DZ; pokud je null, procedura se zavola bez kodu DZ</param>
        public void SmazCUzDZ(object k_cu, int[] k_dz)
        {
            // One parameter array is reused; in the loop parProc[1] is overwritten for each DZ
            // code, so the procedure runs once per code. An empty array means it never runs, and
            // with null parProc[1] keeps its default from VratStoredParams.
            SqlParameter[] parProc = threadSpravce.AspeTabulky.VratStoredParams("usp_DZ_mazaniCU");
            parProc[0].Value = k_cu;

            if (k_dz != null)
            {
                for (int i = 0; i < k_dz.Length; i++)
                {
                    parProc[1].Value = k_dz[i];
                    threadSpravce.AspeTabulky.ProvedProceduru("usp_DZ_mazaniCU", parProc);
                }
            }
            else
            {
                threadSpravce.AspeTabulky.ProvedProceduru("usp_DZ_mazaniCU", parProc);
            }
        }

        /// <summary>Aktualizuje kody aktualniho CU
        /// </summary>
        /// <param name="dt">table: d_dz_aktualni_cu s kolonami k_cu, kod, k_dz</param>
        public void AktualizujAktualniCU(DataTable dt)
        {
            // One UPDATE per row; Convert.ToInt64 turns each value into a number before
            // formatting. Example: k_cu 5, kod 12, k_dz 3 gives "update d_dz_aktualni_cu set k_cu
            // = 5 where kod = 12 and k_dz = 3".
            foreach (DataRow dr in dt.Rows)
            {
                string prikaz = string.Format("update d_dz_aktualni_cu set k_cu = {0} where kod = {1} and k_dz = {2}",
                    Convert.ToInt64(dr["k_cu"]), Convert.ToInt64(dr["kod"]), Convert.ToInt64(dr["k_dz"]));
                AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(prikaz, "d_dz_aktualni_cu");
            }
        }

        /// <summary>Metoda provede aktualizaci vybranych HM podle dat z ciselniků(N_tabulky). Aktualizace probìhne vsude, kde existuje HM se shodnou znackou
        /// v místních DZ pracovníka
        /// </summary>
        /// <param name="kodDZ">Kody místního a nadøízených DZ, u kterých se má provést aktualizace</param>
        /// <param name="listAgr">seznam výbìru</param>
        /// <param name="vyber">HM, TSPÈ, HSN, HZS</param>
        public void AktualizovatDleCis(object kodDZ, System.Collections.ArrayList listAgr, Boolean[] vyber)
        {
            // When kodDZ or listAgr is null, the matching parameter keeps its default from
            // VratStoredParams.
            SqlParameter[] parProc = AspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizaceDleCis");
            if (kodDZ != null)
            {
                parProc[0].Value = kodDZ;
            }
            if (listAgr != null)
            {
                // All listAgr items are packed by SQLIntListCreator into one list value passed as
                // a single parameter.
                SQLIntListCreator list = new SQLIntListCreator();

                for (int i = 0; i < listAgr.Count; i++)
                {
                    list.AddValue(listAgr[i]);

                }
                parProc[1].Value = list.GetList();
            }
            // vyber must hold at least four flags; a shorter array throws
            // IndexOutOfRangeException.
            parProc[2].Value = vyber[0];
            parProc[3].Value = vyber[1];
            parProc[4].Value = vyber[2];
            parProc[5].Value = vyber[3];

            AspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizaceDleCis", parProc);
        }

        /// <summary>
        /// Joins the trimmed ToString of every item with commas; an empty list yields an empty
        /// string.
        /// </summary>
        private string ListToString(ArrayList seznam)
        {
            string[] pole = new string[seznam.Count];
            for (int i = 0; i < seznam.Count; i++)
            {
                pole[i] = seznam[i].ToString().Trim();
            }

            return string.Join(",", pole);
        }
        /// <summary>
        /// stop is clamped to Count, so the last chunk may be shorter; start is not clamped and
        /// must not exceed the clamped stop. Example: Count 250, start 200, stop 300 gives 50
        /// items.
        /// </summary>
        private string ListToString(ArrayList seznam, int start, int stop)
        {
            if (seznam.Count < stop) stop = seznam.Count;
            string[] pole = new string[stop - start];
            int j = 0;
            for (int i = start; i < stop; i++)
            {
                pole[j] = seznam[i].ToString().Trim();
                j++;
            }

            return string.Join(",", pole);
        }

        /// <summary>Vstupem je pole hlavicekHM a mení se % marže</summary>
        public void HromadnaZmenaMarze(ArrayList seznam, object marze)
        {
            // Codes are collected into a 100-slot buffer and sent as one UPDATE each time the
            // buffer fills; the rest is sent after the loop.
            object[] seznamPole = seznam.ToArray();
            int i = 0;
            string[] hlavickaH = new string[100];
            ArrayList hlavicky = new ArrayList();
            foreach (object slcitem in seznamPole)
            {
                // Codes pass through Int64 and invariant formatting, so only plain integers reach
                // the IN list.
                hlavickaH[i] = Convert.ToInt64(slcitem).ToString(CultureInfo.InvariantCulture);
                i++;
                if (i == 100)
                {
                    i = 0;
                    hlavicky = new ArrayList(hlavickaH);
                    hlavickaH = new string[100];

                    // pc is kc reduced by pct_rabat and jc is that amount raised by the new
                    // margin; when kc is null both keep their old values. Example: kc 200,
                    // pct_rabat 10, marze 25 gives pc 180 and jc 225. A comma in marze becomes a
                    // dot before the invariant parse, so "12,5" reads as 12.5.
                    string prikaz = string.Format("UPDATE d_hmoty SET procento= {0}, " +
                                    "pc= isnull(kc * ((100.0 - isnull(pct_rabat, 0)) / 100.0),pc), " +
                                    "jc= isnull(kc * ((100.0 - isnull(pct_rabat, 0)) / 100.0) * ((100.0 + {0}) / 100.0),jc) " +
                                    "WHERE kod in ({1}) ",
                                    Convert.ToDecimal(marze.ToString().Trim().Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture),
                                    ListToString(hlavicky));
                    AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(prikaz, "d_hmoty");
                }

            }
            // The buffer is replaced after each full flush, so slot 0 is filled only when a
            // partial batch is pending; with exactly 200 codes no trailing UPDATE runs, and an
            // empty list runs none.
            if (hlavickaH[0] != null)
            {
                // Only the first i entries are copied, so no empty slots reach the IN list.
                string[] hlavickaP = new string[i];
                for (int j = 0; j < i; j++)
                {
                    hlavickaP[j] = hlavickaH[j];
                }
                hlavicky = new ArrayList(hlavickaP);
                string prikaz = string.Format("UPDATE d_hmoty SET procento= {0}, " +
                "pc= isnull(kc * ((100.0 - isnull(pct_rabat, 0)) / 100.0),pc), " +
                "jc= isnull(kc * ((100.0 - isnull(pct_rabat, 0)) / 100.0) * ((100.0 + {0}) / 100.0),jc) " +
                "WHERE kod in ({1}) ",
                Convert.ToDecimal(marze.ToString().Trim().Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture),
                ListToString(hlavicky));
                AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(prikaz, "d_hmoty");
            }
        }

        /// <summary>
        /// Sets rabat for the given d_hmoty codes in chunks of 100, recomputing pc from the new
        /// pct_rabat and jc from that plus the stored procento. Example: kc 100, pct_rabat 20,
        /// procento 10 gives pc 80 and jc 88. A null k_rabat writes SQL null; pct_rabat must not be
        /// null, because ToString is called on it. An empty list runs no UPDATE.
        /// </summary>
        public void HromadnaZmenaRabat(ArrayList seznam, object k_rabat, object pct_rabat)
        {
            // All codes are converted to Int64 first, so a bad value throws before any UPDATE
            // runs.
            ArrayList kody = new ArrayList();
            foreach (object kod in seznam)
                kody.Add(Convert.ToInt64(kod));

            for (int i = 0; i < kody.Count; i += 100)
            {
                string prikaz = string.Format("UPDATE d_hmoty SET k_rabat= {0}, pct_rabat= {1}," +
                                "pc= isnull(kc * ((100.0 - isnull({1}, 0)) / 100.0),pc), " +
                                "jc= isnull(kc * ((100.0 - isnull({1}, 0)) / 100.0) * ((100.0 + isnull(procento,0)) / 100.0),jc) " +
                                "WHERE kod in ({2}) ",
                                k_rabat == null ? "null" : Convert.ToInt64(k_rabat).ToString(CultureInfo.InvariantCulture),
                                Convert.ToDecimal(pct_rabat.ToString().Trim().Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture),
                                ListToString(kody, i, i + 100));
                AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(prikaz, "d_hmoty");
            }
        }

        /// <summary>Vrací dataset d_cu pro INIT ciselníku ceních úrovní</summary>
        /// <returns>0. - di_cu pro ciselníky, 1. - d_str_dz, 2. - d_str_dz_jazyk, 3. - d_filter </returns>
        public DataSet VratData_InitCiselnikDZ(TYP_UZLU _typ, string _like, int _kodDZ)
        {
            // When the type is NEDEFINOVANO, the like pattern and DZ code stay at their defaults,
            // and no fourth table is expected.
            SqlParameter[] parProc = AspeSpravce.AspeTabulky.VratStoredParams("usp_DZ_InitCis");
            parProc[0].Value = (int)_typ;

            if (_typ != TYP_UZLU.NEDEFINOVANO)
            {
                parProc[1].Value = _like;
                parProc[2].Value = _kodDZ;
            }
            DataSet result = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZ_InitCis", parProc);

            if (result != null && result.Tables.Count > 0)
            {
                // The tables are renamed by position, so the order in which the procedure returns
                // its result sets must match these names.
                result.Tables[0].TableName = "d_cu";
                result.Tables[1].TableName = "d_str_dz";
                result.Tables[2].TableName = "d_str_dz_jazyk";
                if (_typ != TYP_UZLU.NEDEFINOVANO)
                {
                    result.Tables[3].TableName = "d_filter";
                }

                // Iterates backwards because rows are removed during the loop. A DZ row is kept
                // only if the current worker has VIDET_POLOZKU on it. If typ_dz is also non-empty:
                // URS types need vazba equal to LicenseHash(), and any other type is kept only
                // when it is TSPSK or OTSKP69. Rows with empty typ_dz stay.
                for (int i = result.Tables["d_str_dz"].Rows.Count - 1; i >= 0; i--)
                {
                    DataRow dr = result.Tables["d_str_dz"].Rows[i];
                    if (Array.IndexOf(threadSpravce.VratPravaPracovnika((int)dr["kod"], TYP_UZLU.DZ, threadSpravce.KodAktualnihoUzivatele), PRAVA_VARIANTY.VIDET_POLOZKU) < 0)
                    {
                        result.Tables["d_str_dz"].Rows.Remove(dr);
                    }
                    else if (dr["typ_dz"] != null && dr["typ_dz"] != DBNull.Value && dr["typ_dz"].ToString().Trim() != string.Empty)
                    {
                        if (modulAspeServer.JeToURS(dr["typ_dz"].ToString().Trim()))
                        {
                            if (dr["vazba"] == null || dr["vazba"] == DBNull.Value || modulAspeServer.LicenseHash() != dr["vazba"].ToString().Trim())
                            {
                                result.Tables["d_str_dz"].Rows.Remove(dr);
                            }
                        }
                        else
                        {
                            if (!modulAspeServer.JeToTSPSK(dr["typ_dz"].ToString().Trim()) && !modulAspeServer.JeToOTSKP69(dr["typ_dz"].ToString().Trim()))
                                result.Tables["d_str_dz"].Rows.Remove(dr);
                        }
                    }
                }
                // The filter columns typ_dz and vazba are dropped after filtering, so callers
                // never see them.
                result.Tables["d_str_dz"].Columns.Remove("typ_dz");
                result.Tables["d_str_dz"].Columns.Remove("vazba");
            }
            return result;
        }

        public int VratKodDZStavData()
        {
            // Reads one scalar from g_param and casts it straight to int; a null or non-int value
            // throws.
            return (int)AspeSpravce.AspeTabulky.
                ProvedPrikazVracejiciHodnotu("SELECT k_dz_stavdata FROM g_param");
        }

        /// <summary>
        /// Holds a name, a description and their language as object, so DB values including DBNull
        /// are kept as they are.
        /// </summary>
        private class NazevPopis
        {
            public object Nazev;
            public object Popis;
            public object Jazyk;

            public NazevPopis(object nazev, object popis, object jazyk)
            {
                Nazev = nazev;
                Popis = popis;
                Jazyk = jazyk;
            }
        }

        /// <summary>
        /// One row of the XLS import; the code fields k_typ_pkv, k_mj and kod_dodavatele stay -1
        /// when no match is found in the lookup tables.
        /// </summary>
        private struct PrvekImpXLS
        {
            public int uroven;
            public string typ;
            public string typ_pkv;
            public int k_typ_pkv;
            public string znacka;
            public string varianta;
            public string nazev;
            public string popis;
            public string mj;
            public int k_mj;
            public string dodavatel_znacka;
            public string dodavatel_nazev;
            public string dodavatel_ico;
            public int kod_dodavatele;
            public object typ_dodavatele;
            public decimal jc;
            public decimal procento;
            public decimal pc;
            public byte typ_sazby;
            public int typ_vykon;
            public decimal faktor;
            public decimal norma;
            public decimal jhm1;
            public decimal jhm2;
            public string sklad_cislo;
            public byte typ_ceny;

            public PrvekImpXLS(DataRow dr, DataTable dtMJ, DataTable dtPartneri, DataTable dtUtvary, DataSet dsPKV, byte _typ_ceny = 0)
            {
                uroven = dr["uroven"] == DBNull.Value ? 0 : Convert.ToInt32(dr["uroven"]);
                typ = dr["typ"].ToString().Trim();
                znacka = dr["znacka"].ToString().Trim();
                varianta = dr["varianta"].ToString().Trim();
                nazev = dr["nazev"].ToString().Trim();
                popis = dr["popis"].ToString().Trim();
                typ_pkv = dr["typ_pkv"].ToString().Trim();

                // typ PKV se hleda podle nejdelsi shodne casti znacky
                k_typ_pkv = -1;
                DataRow[] nalezene;
                // Finds the PKV type by the longest prefix of typ_pkv that matches a znacka,
                // dropping one trailing character per pass. Example: "AB12" tries "AB12", "AB1",
                // "AB", "A" and stops at the first hit. An empty typ_pkv skips the loop. Quotes
                // are doubled for the DataTable.Select filter syntax.
                for (string hledana = typ_pkv; hledana != ""; hledana = hledana.Substring(0, hledana.Length - 1))
                {
                    nalezene = dsPKV.Tables[0].Select("znacka = '" + hledana.Replace("'", "''") + "'");
                    if (nalezene.Length != 0)
                    {
                        k_typ_pkv = (int)nalezene[0]["kod"];
                        break;
                    }
                }

                typ_ceny = _typ_ceny;
                mj = dr["mj"].ToString().Trim();
                k_mj = -1;
                if (mj != "")
                {
                    // The unit code comes from kod_nova of the first dtMJ row with the same mj
                    // text.
                    nalezene = dtMJ.Select("mj = '" + mj.Replace("'", "''") + "'");
                    if (nalezene.Length != 0)
                        k_mj = (int)nalezene[0]["kod_nova"];
                }

                kod_dodavatele = -1;
                typ_dodavatele = dr["dodavatel_typ"];
                dodavatel_znacka = dr["dodavatel_znacka"] == DBNull.Value ? "" : dr["dodavatel_znacka"].ToString().Trim();
                dodavatel_nazev = dr["dodavatel_nazev"] == DBNull.Value ? "" : dr["dodavatel_nazev"].ToString().Trim();
                dodavatel_ico = dr["dodavatel_ico"] == DBNull.Value ? "" : dr["dodavatel_ico"].ToString().Trim();
                // A supplier matches only when znacka, nazev and ico are all equal, with missing
                // values compared as empty strings; a type other than "1" or "2" leaves the code
                // at -1.
                if (typ_dodavatele != DBNull.Value && typ_dodavatele != null)
                {
                    // 1 - utvar, 2 - partner
                    DataTable dtDodavatele = null;
                    switch (typ_dodavatele.ToString().Trim())
                    {
                        case "1":
                            dtDodavatele = dtUtvary;
                            break;
                        case "2":
                            dtDodavatele = dtPartneri;
                            break;
                    }

                    if (dtDodavatele != null)
                    {
                        nalezene = dtDodavatele.Select(string.Format("znacka = '{0}' and nazev = '{1}' and ico = '{2}'",
                            dodavatel_znacka.Replace("'", "''"), dodavatel_nazev.Replace("'", "''"), dodavatel_ico.Replace("'", "''")));
                        if (nalezene.Length != 0)
                            kod_dodavatele = (int)nalezene[0]["kod_nova"];
                    }
                }

                // DBNull numbers become zero; typ_vykon is 0 for null or "N" and 1 for any other
                // value.
                jc = dr["jc"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["jc"]);
                procento = dr["procento"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["procento"]);
                pc = dr["pc"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["pc"]);
                typ_sazby = dr["typ_sazby"] == DBNull.Value ? (byte)0 : Convert.ToByte(dr["typ_sazby"]);
                faktor = dr["faktor"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["faktor"]);
                norma = dr["norma"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["norma"]);
                jhm1 = dr["jhm1"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["jhm1"]);
                jhm2 = dr["jhm2"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["jhm2"]);
                typ_vykon = dr["typ_vykon"] == DBNull.Value || dr["typ_vykon"].ToString().Trim() == "N" ? 0 : 1;
                sklad_cislo = dr["sklad_cislo"].ToString().Trim();
            }
        }

        /// <summary>
        /// Pairs a type string with an integer code.
        /// </summary>
        private struct stTYPaKOD
        {
            public string _typ;
            public int _kod;

            public stTYPaKOD(string typ, int kod)
            {
                _typ = typ;
                _kod = kod;
            }
        }
    }
}
