/*
 * Totals, per target item, what copying the ZP rows listed in ZPKOpirovani would add to that
 * item's cerpano and provedeno, and reports the items whose totals would pass their mnozstvi or
 * mnozstvi_prov. Each ZP row and its z_polozky lines are loaded from the database. Each line is
 * mapped through the d_U rows of dsPrirazeni and the key tables of dsPolozkyKlice to the target
 * item with the same klic. Its amounts are added to a running row in the local Polozky table,
 * which VratMnozstviRozpoctuACerpaniPolozky seeds once per item. When cerp_dod_akt is set, a ZP
 * with an addendum takes a separate path that must first find that addendum under kamRStrom. The
 * result holds the Polozky data set under dsProTisk and the overdraw messages under Vratim.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using AspeServer;
using System.Collections;

namespace AspeServer.Jadro
{
    public partial class modulRealizace : Modul, AspeServer.Interface.ImodulRealizace
    {
        /// <summary>
        /// dsPolozkyKlice must hold the tables PolozkyZP (items found by the line's k_polozka),
        /// PolozkyIn (items found under a mapped parent by klic) and ObjektyIn (parent objects).
        /// The first table of dsPrirazeni maps a k_kod parent to k_kod_IN and kod_IN, with d_U = 1
        /// marking the rows used. Each row of ZPKOpirovani must carry the ZP kod.
        /// </summary>
        public Hashtable LogKopirovaniZP(DataSet dsPrirazeni, DataSet dsPolozkyKlice, DataTable ZPKOpirovani, Hashtable param)
        {
            #region prirazeni parametru
            // A key missing from param reads as null, which Convert turns into false for the flags
            // and 0 for the integers, so an omitted option counts as off.
            bool cerp_dod_akt = Convert.ToBoolean(param["cerp_dod_akt"]);
            string znackaNoveZP = Convert.ToString(param["NovaZnackaZP"]);
            bool Cerp_zapocitatelne_kam = Convert.ToBoolean(param["Cerp_zapocitatelne_kam"]);
            bool Cerp_zapocitatelne_akt = Convert.ToBoolean(param["Cerp_zapocitatelne_akt"]);
            bool PovolitPrecerpaniFakt = Convert.ToBoolean(param["PovolitPrecerpaniFakt"]);
            bool PovolitPrecerpaniProv = Convert.ToBoolean(param["PovolitPrecerpaniProv"]);
            int odkudRStrom = Convert.ToInt32(param["odkudRStrom"]);
            int kamRStrom = Convert.ToInt32(param["kamRStrom"]);
            int k_varianta_kam = Convert.ToInt32(param["k_varianta_kam"]);
            int k_varianta_odkud = Convert.ToInt32(param["k_varianta_odkud"]);
            #endregion

            #region priprava tabulky ke zpracovani
            // Holds one row per target item and addendum mark. The seed call sets mnozstvi and
            // mnozstvi_prov once, while cerpano and provedeno keep growing as further ZP lines hit
            // the same row.
            DataSet ds = new DataSet();
            ds.Tables.Add("Polozky");
            ds.Tables["Polozky"].Columns.Add("kod", typeof(int));
            ds.Tables["Polozky"].Columns.Add("id_dod", typeof(string));
            ds.Tables["Polozky"].Columns.Add("klic", typeof(string));
            ds.Tables["Polozky"].Columns.Add("nazev", typeof(string));
            ds.Tables["Polozky"].Columns.Add("mnozstvi", typeof(decimal));
            ds.Tables["Polozky"].Columns.Add("mnozstvi_prov", typeof(decimal));
            ds.Tables["Polozky"].Columns.Add("cerpano", typeof(decimal));
            ds.Tables["Polozky"].Columns.Add("provedeno", typeof(decimal));
            ds.Tables["Polozky"].Columns.Add("jeDod", typeof(bool));
            #endregion

            ArrayList Vratim = new ArrayList();
            bool jedniZa = false;
            int k_varianta = Convert.ToInt32(AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_vety from r_strom where kod = " + kamRStrom));
            // With exactly one ZP row, messages cite the new mark znackaNoveZP; with several, each
            // message cites the ZP's own mark so the rows can be told apart.
            if (ZPKOpirovani.Rows.Count == 1)
            {
                jedniZa = true;
            }

            DataTable dtChyby = ZPKOpirovani.Clone();

            foreach (DataRow drZPKoDatace in ZPKOpirovani.Rows)
            {
                // The left join supplies the addendum mark as zn_dod, which stays DBNull for a ZP
                // without an addendum. Rows[0] assumes the kod exists.
                DataSet dsZP = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select z.*, d.znacka as zn_dod from z_zjist_prot z left join r_dodatky d on z.k_dodatek=d.kod where z.kod =  " + Convert.ToInt32(drZPKoDatace["kod"]));

                ////Kontrola, zda se nejedna o jednu variantu a ZP obsahuje vazbu na FV
                if (k_varianta_kam == k_varianta_odkud && dsZP.Tables[0].Rows[0]["k_faktura"] is int)
                {
                    // Reached when source and target variants match and the ZP has a k_faktura.
                    // The `is int` test is false for DBNull, so a ZP without that link is not
                    // stopped here. A ZP that is stopped gets a message and is skipped whole.
                    Vratim.Add("ZP [" + dsZP.Tables[0].Rows[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strKopirovaniZPH1"));
                    continue;
                }

                //nastaveni a predani nazvu tabulky
                dsZP.Tables[0].TableName = "z_zjist_prot";
                DataSet ha = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_zjist_prot");

                DataRow _zp = ha.Tables[0].Rows[0];
                DataRow zp = dsZP.Tables[0].Rows[0];

                // The addendum path runs only when cerp_dod_akt is on and k_dodatek is set; in
                // every other case the else branch counts the lines without any addendum lookup.
                if (cerp_dod_akt && zp["k_dodatek"] is int)
                {
                    // usp_VratDodatky is called for the target node kamRStrom. Its second result
                    // table is searched for an addendum with the same mark as the ZP's, and
                    // without a match the whole ZP is skipped with a message.
                    SqlParameter[] storedParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDodatky");
                    storedParams[0].Value = kamRStrom;
                    DataSet dsDod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDodatky", storedParams);
                    DataRow[] drTmp = dsDod.Tables[1].Select("znacka ='" + zp["zn_dod"] + "'");
                    if (drTmp.Length == 0)
                    {
                        if (jedniZa)
                            Vratim.Add(StringResource.LoadStringCLI("strZP") + " [" + zp["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strKopirovaniZPH4") + " [" + znackaNoveZP + "]");
                        else
                            Vratim.Add(StringResource.LoadStringCLI("strZP") + " [" + zp["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strKopirovaniZPH4") + " [" + zp["zn_dod"].ToString().Trim() + "]");
                        continue;
                    }
                    // The addendum's object must also have an active (d_U = 1) assignment row. The
                    // first match supplies the znacka handed to the seed call and stored as
                    // id_dod.
                    DataRow[] drPrirTmp = dsPrirazeni.Tables[0].Select("kod_IN=" + drTmp[0]["k_objektu"] + " and d_U = 1");
                    if (drPrirTmp.Length == 0)
                    {
                        if (jedniZa)
                            Vratim.Add(StringResource.LoadStringCLI("strZP") + " [" + zp["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strKopirovaniZPH4") + " [" + znackaNoveZP + "]");
                        else
                            Vratim.Add(StringResource.LoadStringCLI("strZP") + " [" + zp["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strKopirovaniZPH4") + " [" + zp["zn_dod"].ToString().Trim() + "]");
                        continue;
                    }
                
                    // isnull turns a missing zapocitatelne into 1, so every row has a value for
                    // the flag filter further down.
                    string strSelVyplneno = "select k_polozka, isnull(zapocitatelne,1) as zapocitatelne, mnozstvi, mnozstvi_prov from r_polozky_dod where k_dodatek = " + drTmp[0]["kod"];
                    DataSet dsVyplneno = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSelVyplneno);
                    // Holds the distinct item codes of the target addendum; only lines whose
                    // target item is among them are counted.
                    ArrayList alVyplneno = new ArrayList();
                    foreach (DataRow dr in dsVyplneno.Tables[0].Rows)
                    {
                        if (!alVyplneno.Contains((int)dr["k_polozka"]))
                            alVyplneno.Add((int)dr["k_polozka"]);
                    }

                    DataSet dsZP_pol = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select z.* from z_polozky z where z.k_zjist_protokol = " + Convert.ToInt32(drZPKoDatace["kod"]));

                    foreach (DataRow dr in dsZP_pol.Tables[0].Rows)
                    {
                        // Select(...)[0] expects every ZP line's item to be present in PolozkyZP.
                        // The item's parent is then mapped through its active assignment row; a
                        // line whose parent has no such row, or whose kod_IN is null, is skipped
                        // without a message.
                        DataRow drOr = dsPolozkyKlice.Tables["PolozkyZP"].Select("kod=" + dr["k_polozka"])[0];
                        DataRow[] drRozp = dsPrirazeni.Tables[0].Select("k_kod=" + drOr["k_predch"] + " and d_U=1");
                        if (drRozp.Length == 0 || !(drRozp[0]["kod_IN"] is int))
                            continue;

                        // The target item is the one under the mapped parent k_kod_IN with the
                        // same klic. With no match the line gets a message and is skipped.
                        DataRow[] drKli = dsPolozkyKlice.Tables["PolozkyIn"].Select("k_predch=" + drRozp[0]["k_kod_IN"] + " and klic = '" + drOr["klic"] + "'");
                        if (drKli.Length == 0)
                        {
                            if (jedniZa)
                                Vratim.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drOr["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + znackaNoveZP + "]");
                            else
                                Vratim.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drOr["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + zp["znacka"].ToString().Trim() + "]");
                            continue;
                        }

                        if (alVyplneno.Contains((int)drKli[0]["kod"]))
                        {
                            if (Cerp_zapocitatelne_kam & Cerp_zapocitatelne_akt)
                            {
                                // With both flags on, the line counts only if the addendum has a
                                // row for this item whose zapocitatelne matches the target item's
                                // value; otherwise it gets a message and is skipped.
                                if (dsVyplneno.Tables[0].Select("k_polozka = " + drKli[0]["kod"] + " and zapocitatelne = '" + drKli[0]["zapocitatelne"] + "'").Length == 0)
                                {
                                    if (jedniZa)
                                        Vratim.Add(StringResource.LoadStringCLI("strPolozka") + " [" + drKli[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strImportZP8H1") + " [" + znackaNoveZP + "]. " + StringResource.LoadStringCLI("strKopirovaniZPH3"));
                                    else
                                        Vratim.Add(StringResource.LoadStringCLI("strPolozka") + " [" + drKli[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strImportZP8H1") + " [" + zp["znacka"].ToString().Trim() + "]. " + StringResource.LoadStringCLI("strKopirovaniZPH3"));
                                    continue;
                                }
                            }

                            // Rows are keyed by item kod plus the ZP's addendum mark with trailing
                            // spaces trimmed, so the same item reached through different addenda
                            // is totalled separately. A ZP without an addendum matches id_dod is
                            // null.
                            if (zp["zn_dod"] == DBNull.Value)
                                drTmp = ds.Tables["Polozky"].Select("kod = " + drKli[0]["kod"] + " and id_dod is null");
                            else
                                drTmp = ds.Tables["Polozky"].Select("kod = " + drKli[0]["kod"] + " and id_dod='" + zp["zn_dod"].ToString().TrimEnd() + "'");
                            if (drTmp.Length == 0)
                            {
                                // On the first hit for this key, the seed call's first row
                                // supplies the item's current mnozstvi, mnozstvi_prov, cerpano and
                                // provedeno, and this line's amounts are added on top.
                                DataSet dsTmp = VratMnozstviRozpoctuACerpaniPolozky(cerp_dod_akt ? 1 : 0, (int)drKli[0]["kod"], drPrirTmp[0]["znacka"], new Hashtable(), false);
                                DataRow drNew = ds.Tables["Polozky"].NewRow();
                                drNew["kod"] = drKli[0]["kod"];
                                // klic is taken from the item's parent object in ObjektyIn and is
                                // printed in the overdraw messages as the object the item belongs
                                // to.
                                drNew["klic"] = dsPolozkyKlice.Tables["ObjektyIn"].Select("k_kod=" + drKli[0]["k_predch"])[0]["klic"];
                                drNew["nazev"] = "[" + drKli[0]["znacka"].ToString().TrimEnd()
                                    + "]-" + drKli[0]["nazev"].ToString().TrimEnd();
                                if (drPrirTmp[0]["znacka"] == null)
                                {
                                    drNew["id_dod"] = null;
                                    drNew["jeDod"] = false;
                                }
                                else
                                {
                                    drNew["id_dod"] = drPrirTmp[0]["znacka"];
                                    drNew["jeDod"] = true;
                                }
                                drNew["mnozstvi"] = dsTmp.Tables[0].Rows[0]["mnozstvi"];
                                drNew["mnozstvi_prov"] = dsTmp.Tables[0].Rows[0]["mnozstvi_prov"];
                                // The first report adds its "mnozstvi" to cerpano, and a repeat
                                // below adds the report's "mnozstvi" column as well.
                                drNew["cerpano"] = Convert.ToDecimal(dsTmp.Tables[0].Rows[0]["cerpano"]) + Convert.ToDecimal(dr["mnozstvi"]);
                                // For example, a seeded provedeno of 4 plus a line provedeno of
                                // 1.5 gives 5.5, and a later line for the same key with 2 makes it
                                // 7.5.
                                drNew["provedeno"] = Convert.ToDecimal(dsTmp.Tables[0].Rows[0]["provedeno"]) + Convert.ToDecimal(dr["provedeno"]);
                                ds.Tables[0].Rows.Add(drNew);
                            }
                            else
                            {
                                // Later lines for the same key only add their amounts; mnozstvi
                                // and mnozstvi_prov keep their seeded values.
                                drTmp[0]["cerpano"] = Convert.ToDecimal(drTmp[0]["cerpano"]) + Convert.ToDecimal(dr["mnozstvi"]);
                                drTmp[0]["provedeno"] = Convert.ToDecimal(drTmp[0]["provedeno"]) + Convert.ToDecimal(dr["provedeno"]);
                            }
                        }
                        else
                        {
                            // The target item exists but is not in the addendum, so the line is
                            // left out with a message.
                            if (jedniZa)
                                Vratim.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drKli[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + znackaNoveZP + "]");
                            else
                                Vratim.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drKli[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + zp["znacka"].ToString().Trim() + "]");
                        }
                    }
                }
                else
                {
                    // Without the addendum path, every mapped line is totalled and the seed call
                    // gets DBNull as the addendum. The mapping and klic lookup steps are the same
                    // as in the branch above.
                    DataSet dsZP_pol = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select z.* from z_polozky z where z.k_zjist_protokol = " + Convert.ToInt32(drZPKoDatace["kod"]));
                    DataRow[] drTmp;

                    foreach (DataRow dr in dsZP_pol.Tables[0].Rows)
                    {
                        DataRow drOr = dsPolozkyKlice.Tables["PolozkyZP"].Select("kod=" + dr["k_polozka"])[0];
                        DataRow[] drRozp = dsPrirazeni.Tables[0].Select("k_kod=" + drOr["k_predch"] + " and d_U=1");
                        if (drRozp.Length == 0 || !(drRozp[0]["kod_IN"] is int))
                            continue;
                        DataRow[] drKli = dsPolozkyKlice.Tables["PolozkyIn"].Select("k_predch=" + drRozp[0]["k_kod_IN"] + " and klic = '" + drOr["klic"] + "'");
                        if (drKli.Length == 0)
                        {
                            if (jedniZa)
                                Vratim.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drOr["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + znackaNoveZP + "]");
                            else
                                Vratim.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drOr["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + zp["znacka"].ToString().Trim() + "]");
                            continue;
                        }
                        if (Cerp_zapocitatelne_akt && Cerp_zapocitatelne_kam)
                        {
                            // Here the target item's zapocitatelne is compared with the ZP row's
                            // own flag rather than with an addendum row; a mismatch gives a
                            // message and skips the line.
                            if (Convert.ToBoolean(drKli[0]["zapocitatelne"]) != Convert.ToBoolean(dsZP.Tables[0].Rows[0]["zapocitatelne"]))
                            {
                                if (jedniZa)
                                    Vratim.Add(StringResource.LoadStringCLI("strPolozka") + " [" + drKli[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strImportZP8H1") + " [" + znackaNoveZP + "]. " + StringResource.LoadStringCLI("strKopirovaniZPH3"));
                                else
                                    Vratim.Add(StringResource.LoadStringCLI("strPolozka") + " [" + drKli[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strImportZP8H1") + " [" + zp["znacka"].ToString().Trim() + "]. " + StringResource.LoadStringCLI("strKopirovaniZPH3"));
                                continue;
                            }
                        }
                        if (zp["zn_dod"] == DBNull.Value)
                            drTmp = ds.Tables["Polozky"].Select("kod = " + drKli[0]["kod"] + " and id_dod is null");
                        else
                            drTmp = ds.Tables["Polozky"].Select("kod = " + drKli[0]["kod"] + " and id_dod='" + zp["zn_dod"].ToString().TrimEnd() + "'");
                        if (drTmp.Length == 0)
                        {
                            DataSet dsTmp = VratMnozstviRozpoctuACerpaniPolozky(cerp_dod_akt ? 1 : 0, (int)drKli[0]["kod"], DBNull.Value, new Hashtable(), false);
                            DataRow drNew = ds.Tables["Polozky"].NewRow();
                            drNew["kod"] = drKli[0]["kod"];
                            drNew["klic"] = dsPolozkyKlice.Tables["ObjektyIn"].Select("k_kod=" + drKli[0]["k_predch"])[0]["klic"];
                            drNew["nazev"] = "[" + drKli[0]["znacka"].ToString().TrimEnd()
                                + "]-" + drKli[0]["nazev"].ToString().TrimEnd();
                            // When the ZP has no addendum, id_dod stays DBNull, which is what the
                            // id_dod is null lookup finds for later lines.
                            if (dsZP.Tables[0].Rows[0]["zn_dod"] == DBNull.Value)
                                drNew["jeDod"] = false;
                            else
                            {
                                drNew["id_dod"] = dsZP.Tables[0].Rows[0]["zn_dod"];
                                drNew["jeDod"] = true;
                            }
                            drNew["mnozstvi"] = dsTmp.Tables[0].Rows[0]["mnozstvi"];
                            drNew["mnozstvi_prov"] = dsTmp.Tables[0].Rows[0]["mnozstvi_prov"];
                            drNew["cerpano"] = Convert.ToDecimal(dsTmp.Tables[0].Rows[0]["cerpano"]) + Convert.ToDecimal(dr["mnozstvi"]);
                            drNew["provedeno"] = Convert.ToDecimal(dsTmp.Tables[0].Rows[0]["provedeno"]) + Convert.ToDecimal(dr["provedeno"]);
                            ds.Tables[0].Rows.Add(drNew);
                        }
                        else
                        {
                            drTmp[0]["cerpano"] = Convert.ToDecimal(drTmp[0]["cerpano"]) + Convert.ToDecimal(dr["mnozstvi"]);
                            drTmp[0]["provedeno"] = Convert.ToDecimal(drTmp[0]["provedeno"]) + Convert.ToDecimal(dr["provedeno"]);
                        }
                        // This message is added for every counted item without an addendum, though
                        // the reset of Vratim below drops it with the rest.
                        if (jedniZa)
                            Vratim.Add(StringResource.LoadStringCLI("strKopirovaniZPH5") + " [" + drOr["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + znackaNoveZP + "]");
                        else
                            Vratim.Add(StringResource.LoadStringCLI("strKopirovaniZPH5") + " [" + drOr["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + zp["znacka"].ToString().Trim() + "]");
                    }
                }
            }

            // dsProTisk holds the full per-item totals, whether or not any item is reported as
            // overdrawn.
            Hashtable HRez = new Hashtable(2);
            HRez.Add("dsProTisk", ds);

            Vratim = new ArrayList();

            // An item is overdrawn when cerpano goes past mnozstvi away from zero. With mnozstvi
            // 10 and cerpano 12, 10 - 12 = -2 < 0, so it is selected; with mnozstvi -5 and cerpano
            // -7, -5 - (-7) = 2 > 0, so it is selected too.
            DataRow[] drPoz = ds.Tables[0].Select("((mnozstvi-cerpano<0) and (mnozstvi>=0)) or ((mnozstvi<=0)and(mnozstvi-cerpano>0))");
            // The same test is applied to provedeno against mnozstvi_prov, except that the second
            // part needs mnozstvi_prov strictly below 0. So mnozstvi_prov 0 with provedeno -1 is
            // not selected, while mnozstvi 0 with cerpano -1 is selected by the line above.
            DataRow[] drProv = ds.Tables[0].Select("((mnozstvi_prov-provedeno<0) and (mnozstvi_prov>=0)) or ((mnozstvi_prov<0)and(mnozstvi_prov-provedeno>0))");
            // Each list is reported only when its kind of overdraw is not allowed. A header line
            // comes first, then one line per item giving its name, its addendum mark when id_dod
            // is set, and its object klic.
            if (!PovolitPrecerpaniFakt && drPoz.Length != 0)
            {

                Vratim.Add(StringResource.LoadStringCLI("strKopirovaniZPH6") + ":\n");

                foreach (DataRow dr in drPoz)
                {
                    Vratim.Add(StringResource.LoadStringCLI("strPolozka") + " " + dr["nazev"].ToString()
                        + (dr["id_dod"] == DBNull.Value ? "" : " " + StringResource.LoadStringCLI("strZBV") + " [" + dr["id_dod"] + "]")
                        + " " + StringResource.LoadStringCLI("strNaObjektu") + " " + dr["klic"]);
                }
            }
            if (!PovolitPrecerpaniProv && drProv.Length != 0)
            {

                Vratim.Add(StringResource.LoadStringCLI("strKopirovaniZPH7") + ":\n");

                foreach (DataRow dr in drProv)
                {
                    Vratim.Add(StringResource.LoadStringCLI("strPolozka") + " " + dr["nazev"].ToString()
                        + (dr["id_dod"] == DBNull.Value ? "" : " " + StringResource.LoadStringCLI("strZBV") + " [" + dr["id_dod"] + "]")
                        + " " + StringResource.LoadStringCLI("strNaObjektu") + " " + dr["klic"]);
                }
            }
            // An empty Vratim means no disallowed overdraw was found, for either cerpano or
            // provedeno.
            HRez.Add("Vratim", Vratim);
            return HRez;
        }
    }
}
