/*
 * Produces the data set for one of five SELDARO print options chosen by param[14]. Each option
 * packs selected inputs into a new argument array, runs one stored procedure through VratDataSet
 * and, when the first returned table has rows, passes the result through pridejFirmu. The owning
 * partner code is looked up in r_strom from param[3] before branching, and option 5 may use a
 * second partner resolved from param[4]. Option 2 either calls a procedure once per owner and
 * assembles the results into a new data set, or reads a single paper-form result. A null param, or
 * one with 12 or fewer elements, raises AspeException; an option outside 1 to 5 returns null.
 */
using System;
using AspeServer.Interface;
using AspeSdilene;
using System.Data;
using System.Collections;
using AspeSdilene.Enums;
using System.Windows.Forms;
using AspeShared;
using ADHelper;

namespace AspeServer.Jadro
{
    /// <summary>
    /// třída pro tisk protokolu stavby + dat pro SELDARO - tísk fakturačního listu
    /// </summary>
    class ses052S:JednoduchaTrida,ITisk
    {
        /// <summary>
        /// Vygeneruje data.
        /// v konstruktoru je uveden identifikátor protokolu.
        /// bool UvadejPozSoupisky bool PrilohaJen bool UvadejObjektOrig bool UvadejObjektFak bool PouzeZaMesic int16 Objekty int16 FAObjekty, int16 FAZProvadi string FA_DatumOd string FA_DatumDo string Sloupce bool SoucetPoPolozkach bool sumaObj bool sumaObjNesoucich bool sumObjMajitele Kalendar 16 12 RekFormC dataset s tiskem
        /// </summary>
        /// <param name="param">paramerty isou následující:bool UvadejPozSoupisky bool PrilohaJen bool UvadejObjektOrig bool UvadejObjektFak bool PouzeZaMesic int16 Objekty int16 FAObjekty, int16 FAZProvadi string FA_DatumOd string FA_DatumDo string Sloupce bool SoucetPoPolozkach bool sumaObj bool sumaObjNesoucich bool sumObjMajitele Kalendar 16 12 RekFormC</param>
        /// <returns></returns>
        public System.Data.DataSet GenerujData(object[] param)
        {
            // Callers must supply the full array: the reads below go up to index 18, and option 5
            // also reads index 19.
            if (param != null && param.Length > 12)
            {
                DataSet ds=new DataSet();
                bool bUvadejPozSoupisky = (bool)param[1];
                bool bPrilohaJen = (bool)param[2];
                // param[3] is cast directly to int, so it must be a boxed Int32; the same value
                // keys the r_strom lookup for vlastPartner.
                int iFAObj=(int)param[3];
                int iFAObjZProv;
                // When param[4] is DBNull, the object code from param[3] is used in its place, so
                // iFAObjZProv always holds a value.
                if(param[4]!=DBNull.Value)
                    iFAObjZProv=(int)param[4];
                else
                    iFAObjZProv=(int)param[3];
                // Both dates are passed on as their ToString text. Option 3 and the NovySELDARO
                // path of option 2 use only the end date; the other paths send both.
                string dStringOd1 = param[5].ToString();
                string dStringDo1 = param[6].ToString();
                string sZdrojBUPriprav = param[7].ToString();
                // This constant, not param[7], is sent as the last procedure argument in options 1
                // and 5.
                const char cZdrojBUPriprav = 'N';
                bool UvadejObjektOrig = (bool)param[8];
                bool UvadejObjektFak = (bool)param[9];
                bool PouzeZaMesicPuvodni = (bool)param[10];
                bool UvadejObjektFak2 = (bool)param[9];
                bool PouzeZaMesic = (bool)param[12];
                int iFAObjekty = (int)param[13];
                int iVolba = (int)param[14];
                bool NovySELDARO = (bool)param[15];
                // Finds the r_strom node of type 11 whose k_vety is the param[3] code and takes
                // its kod. Every option except 3 sends this partner code to its procedure.
                int vlastPartner = (int)(modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=11 and k_vety = "+(int)param[3]));
                int fakZProvPartner=0;
                // The type-12 lookup runs only when param[4] is set; otherwise fakZProvPartner
                // stays 0, which option 5 treats as absent.
                if(param[4] != DBNull.Value)
                    fakZProvPartner=(int)(modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=12 and k_vety = " + (int)param[4]));
                // Convert is used for these three values, so any convertible boxed number or
                // boolean is accepted, unlike the direct casts above.
                int sloupce = System.Convert.ToInt32(param[16]);
                bool SoucetPoPolocach = System.Convert.ToBoolean(param[17]);
                int SoucetRaw = System.Convert.ToInt32(param[18]);
                //RekFormC,14,04 - Tisk 652
                if (iVolba == 1)
                {
                    // Position listing and attachment-only cannot both apply: when both arrive
                    // true, both are cleared.
                    if (bUvadejPozSoupisky && bPrilohaJen)
                    {
                        bUvadejPozSoupisky = false;
                        bPrilohaJen = false;
                    }
                        
                    // The | binds tighter than &&, so this reads PouzeZaMesic &&
                    // (bUvadejPozSoupisky | bPrilohaJen). Month-only output is therefore dropped
                    // whenever one of the two flags survived the step above; for example, inputs
                    // true, false, true give PouzeZaMesic false.
                    if (PouzeZaMesic && bUvadejPozSoupisky | bPrilohaJen)
                        PouzeZaMesic = false;

                    object[] param2 = new object[8];
                    param2[0] = vlastPartner;
                    param2[1] = UvadejObjektOrig;
                    param2[2] = bUvadejPozSoupisky;
                    param2[3] = bPrilohaJen;
                    param2[4] = dStringOd1;
                    param2[5] = dStringDo1;
                    param2[6] = iFAObjekty;
                    param2[7] = cZdrojBUPriprav;
                    // The three result sets are named, in order, Zakazka, Varianta and Objekty.
                    // pridejFirmu runs only when Zakazka has rows; an empty result is still
                    // returned as it is.
                    string spName = "usp__SES_Rekap_Cerpani_SELDARO";
                    string[] tableNames = new string[3] { "Zakazka", "Varianta", "Objekty" };
                    ds = VratDataSet(spName, param2, tableNames);
                    if (ds != null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count!=0)
                        ds = pridejFirmu(ds);
                    return ds;
                }
                else if (iVolba == 2)
                {
                    // ds2 collects this option's output; in the NovySELDARO path it is built table
                    // by table from several procedure calls.
                    DataSet ds2 = new DataSet();
                    if (NovySELDARO)
                    {
                        object[] param2 = new object[2];
                        param2[0] = vlastPartner;
                        param2[1] = iFAObjekty;
                        string spName = "usp_VratMajiteleDolniUrovne";
                        string[] tableNames = new string[2] { "Majitele", "Zakazka" };
                        ds = VratDataSet(spName, param2, tableNames);
                        // Owner rows whose znacka is 'SZ' or 'SŽ' are searched so that the first
                        // of them can be placed ahead of the rest.
                        DataRow[] foundRows = ds.Tables["Majitele"].Select("znacka = 'SZ' or znacka = 'SŽ'");
                        DataTable dt=ds.Tables["Majitele"].Clone();
                        ArrayList list = new ArrayList();
                        // A value of -1 means no such owner was found; the loop below then copies
                        // every row whose kod differs from -1.
                        int tempKod = -1;
                        if (foundRows.Length != 0)
                        {
                            dt.ImportRow(foundRows[0]);
                            tempKod= Convert.ToInt32(foundRows[0]["kod"]);
                            list.Add(tempKod);
                        }
                        // Copies the remaining owners in their original order, skipping every row
                        // that shares the kod of the row moved to the front, so that code appears
                        // once. list receives the same kods in the same order as dt.
                        foreach (DataRow row in ds.Tables["Majitele"].Rows)
                        {
                            if (tempKod != Convert.ToInt32(row["kod"]))
                            {
                                dt.ImportRow(row);
                                list.Add(row["kod"]);
                            }
                                
                        }
                        // ds2 now starts with the reordered owner table, still named Majitele by
                        // the clone, followed by a copy of Zakazka; Tables[0] below is therefore
                        // the owner table.
                        ds2.Tables.Add(dt);
                        ds2.Tables.Add(ds.Tables["Zakazka"].Copy());                       
                        // One procedure call is made per owner. For example, for list [7, 3], ds2
                        // gains tables named "7" and "3", and "prehled" holds the whole prehled
                        // table from the call for 7 plus row 0 from the call for 3.
                        foreach (Object obj in list)
                        {
                            param2 = new object[4];
                            param2[0] = dStringDo1;
                            param2[1] = vlastPartner;
                            param2[2] = (int)obj;
                            param2[3] = iFAObjekty;
                            spName = "usp__SES_SELDARO_652";
                            // The first result table is named after the owner kod, so each call
                            // adds a distinct table to ds2. Copy is needed because a DataTable
                            // cannot belong to two data sets.
                            tableNames = new string[2] { obj.ToString(), "prehled" };
                            ds = VratDataSet(spName, param2, tableNames, 1200);
                            ds2.Tables.Add(ds.Tables[0].Copy());
                            // Only the first call contributes the prehled schema; later calls add
                            // just their first prehled row.
                            if (!ds2.Tables.Contains("prehled"))
                                ds2.Tables.Add(ds.Tables["prehled"].Copy());
                            else
                                ds2.Tables["prehled"].ImportRow(ds.Tables["prehled"].Rows[0]);
                        }
                        // Tables[0] is the owner table here, so pridejFirmu runs only when at
                        // least one owner was found.
                        if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count != 0)
                            ds2 = pridejFirmu(ds2);
                    }
                    else
                    {
                        object[] param2 = new object[4];
                        param2[0] = dStringOd1;
                        param2[1] = dStringDo1;
                        param2[2] = vlastPartner;
                        param2[3] = iFAObjekty;
                        // The paper variant returns Zakazka, Objekty and Prehled in a single call,
                        // with the same extra argument 1200 as the per-owner calls.
                        string spName = "usp__SES_SELDARO_652_Papir";
                        string[] tableNames = new string[3] { "Zakazka", "Objekty", "Prehled" };
                        ds2 = VratDataSet(spName, param2, tableNames, 1200);
                        // The extra seldaro table is created only when Zakazka has rows; otherwise
                        // ds2 is returned without it.
                        if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count != 0)
                        {
                            ds2 = pridejFirmu(ds2);
                            DataTable tempDT=ds2.Tables["Prehled"].Clone();
                            tempDT.TableName="seldaro";
                            ds2.Tables.Add(tempDT);
                            // Rows with a single-space znacka_por are copied into the extra
                            // "seldaro" table, which keeps the Prehled schema.
                            foreach (DataRow row in ds2.Tables["Prehled"].Select("znacka_por = ' '"))
                                ds2.Tables["seldaro"].ImportRow(row);
                        }
                    }
                    return ds2;
                }
                else if (iVolba == 3)
                {
                    // Option 3 is the only one keyed by the raw object code iFAObj instead of the
                    // r_strom partner code.
                    object[] param2 = new object[6];
                    param2[0] = iFAObj;
                    // The procedure receives the negation of UvadejObjektOrig, whereas options 1
                    // and 5 pass it as given.
                    param2[1] = !UvadejObjektOrig;
                    param2[2] = sloupce;
                    param2[3] = SoucetPoPolocach;
                    param2[4] = dStringDo1;
                    param2[5] = SoucetRaw;
                    string spName = "usp__SES_653SoupisCerpaniSELDARO";
                    string[] tableNames = new string[3] { "Zakazka", "Fakturovane_obj", "FakturovanoVar" };
                    ds = VratDataSet(spName, param2, tableNames);
                    // An empty Fakturovane_obj table turns the whole result into null, so the
                    // caller gets null rather than empty tables; an empty Zakazka alone does not
                    // do this.
                    if (ds.Tables["Fakturovane_obj"].Rows.Count == 0)
                        ds = null;
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count != 0)
                        ds = pridejFirmu(ds);
                    return ds;
                }
                else if (iVolba == 4)
                {
                    object[] param2 = new object[4];
                    param2[0] = dStringOd1;
                    param2[1] = dStringDo1;
                    param2[2] = vlastPartner;
                    param2[3] = iFAObjekty;
                    string spName = "usp__SES_SELDARO_RekapitulaceAktivit";
                    string[] tableNames = new string[3] { "Zakazka", "Fakturovane_obj", "Fakturovane_celkem" };
                    ds = VratDataSet(spName, param2, tableNames);
                    // The same rule as in option 3 applies: with no invoiced objects, null is
                    // returned.
                    if (ds.Tables["Fakturovane_obj"].Rows.Count == 0)
                        ds = null;
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count != 0)
                        ds = pridejFirmu(ds);
                    return ds;
                }
                else if (iVolba == 5)
                {

                    object[] param2 = new object[13];
                    // The partner from param[4] is used when its lookup ran and gave a positive
                    // code; otherwise the own partner is used.
                    if (fakZProvPartner > 0)
                        param2[0] = fakZProvPartner;
                    else
                        param2[0] = vlastPartner;
                    // param[19] is read only in this option and is turned into the integer 1 or 0
                    // sent to the procedure; UvadejObjektOrig below is converted the same way.
                    if (System.Convert.ToBoolean(param[19]))
                        param2[1] = 1;//umozni vredit slevu pred generalni sumou * -1
                    else
                        param2[1] = 0;
                    if (UvadejObjektOrig)
                        param2[2] = 1;
                    else
                        param2[2] = 0;
                    // Slots 3 and 7 to 11 are fixed values in this option and do not follow any
                    // input parameter.
                    param2[3] = 0;
                    param2[4] = iFAObjekty;
                    param2[5] = dStringOd1;
                    param2[6] = dStringDo1;
                    param2[7] = 0;
                    param2[8] = 1;
                    param2[9] = 0;
                    param2[10] = null;
                    param2[11] = 1;
                    param2[12] = cZdrojBUPriprav;

                    // The list has ten entries, the last of them null, and is handed to
                    // VratDataSet as it is.
                    string[] tableNames = new string[10] { "Zakazka", "Varianta", "Objekty", "Stav_dily", 
                        "Polozky", "Dodatky", "SUM_za_celou_sestavu", "pod_polozky", "faze_ZP" , null};
                    string spName = "usp__SES_Rekap_Cerpani_Pol_Rozpoctu";
                    ds = VratDataSet(spName, param2, tableNames);
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count != 0)
                    {
                        ds = pridejFirmu(ds);
                        // AcceptChanges after pridejFirmu marks every row as unchanged before the
                        // data set is returned.
                        ds.AcceptChanges();
                        return ds;
                    }
                    else
                    {
                        // A missing or empty Zakazka table yields null here, unlike option 1,
                        // which returns the empty data set.
                        ds = null;
                        return ds;
                    }
                }
                // Any option value other than 1 to 5 gets null.
                return null;
            }
            else
                throw new AspeException(ErrorID.CHYBA_PARAM_GENEROVANI_DAT_PRO_TISK, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_PARAM_GENEROVANI_DAT_PRO_TISK));
        }
    }
}
