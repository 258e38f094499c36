/*
 * Imports a hierarchy of objects, SD rows and polozky, built from spreadsheet rows, into the
 * current variant. The work runs in one database transaction and creates records with their
 * r_strom tree nodes, attaching imported quantities to r_dodatky records. The caller links input
 * rows by key: an sd row points at an object row through KodObjekt = KodImp, and a polozky row at
 * an SD row through KodSD = KodImp. Each row either creates a new record (Zalozit) or reuses one
 * named by KodStavba, and local state such as the current tree node, current dodatek, reserve flag
 * and log depth flows from an object row down to its SD and polozky. A readable log goes to a
 * temporary file, then is zipped into a byte array returned alongside a DataSet of the keys of all
 * new objects, SD records and polozky.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        /// <summary>
        /// Returns a DataSet with tables Objekt, SD and Pol, or null if any step inside the try
        /// block threw. Each table has a single int column kod holding the keys this call inserted.
        /// buffLog receives the zipped log in both cases. mj must carry znacka, vytvorit and
        /// kod_nova, and rows flagged vytvorit get kod_nova written back. cerpani and dodatkyDupl
        /// may be null.
        /// </summary>
        public System.Data.DataSet ZalozZBVImportExcel(string znackaDOD, string nazevDOD, System.Data.DataTable objekty, System.Data.DataTable sd, System.Data.DataTable polozky, System.Data.DataTable mj, System.Data.DataTable dodatkyDupl, System.Data.DataTable cerpani, out byte[] buffLog)
        {
            // dsOut stays empty until the transaction commits; the three key tables are attached
            // to it only on that path.
            System.Data.DataSet dsOut = new System.Data.DataSet();
            // dtObjekt, dtSD and dtPol each receive one row per record inserted at their level, in
            // creation order.
            DataTable dtObjekt = new DataTable();
            dtObjekt.Columns.Add("kod", typeof(int));
            DataTable dtSD = new DataTable();
            dtSD.Columns.Add("kod", typeof(int));
            DataTable dtPol = new DataTable();
            dtPol.Columns.Add("kod", typeof(int));
            FileStream streamLog;
            // The log goes to a new temporary file, which is reopened, zipped and deleted after
            // the import whether or not it succeeded.
            string path = System.IO.Path.GetTempFileName();
            streamLog = new FileStream(path, FileMode.Create);
            // Encoding.Default writes the log in the system default code page, so whoever reads
            // the unzipped log must decode it the same way.
            StreamWriter wr = new StreamWriter(streamLog, System.Text.Encoding.Default);
            // Reads znacka and nazev of the r_zakazky record that owns this variant, joined
            // through r_zakazky_var by k_zakazka. This runs before the try block, so if no row
            // comes back, Rows[0] throws straight out of the method instead of being logged.
            System.Data.DataSet dsZakazka = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select rz.znacka, rz.nazev FROM r_zakazky rz INNER JOIN r_zakazky_var rzv ON (rz.kod = rzv.k_zakazka) WHERE rzv.kod = " + this._kod);
            // The header names the owning record and this variant, each as its trimmed znacka in
            // brackets followed by its trimmed name.
            wr.WriteLine(string.Format(StringResource.LoadStringCLI("strAktualizuji") + " \n" + (string)(string.Format(StringResource.LoadStringCLI("strStavba")) + " [{0}] - {1} \n" + StringResource.LoadStringCLI("strVarianta") + " [{2}] {3}"), dsZakazka.Tables[0].Rows[0][0].ToString().Trim(), dsZakazka.Tables[0].Rows[0][1].ToString().Trim(), this.Znacka.Trim(), this.Nazev.Trim()));

            try
            {
                // Numbers new polozky that arrive without por_cislo. It counts across the whole
                // import, so the third such row gets 3 even if it sits under a different SD than
                // the first two.
                int idOrderIndex = 1;
                // These live outside the object loop, so a row that does not assign them reuses
                // the value left by an earlier row. predchudci is the indentation depth passed to
                // DepthToTab for log lines.
                int idDod = -1, typSR = -1, predchudci = 1;
                // Set per existing object from the cerpani table, then used by every SD and
                // polozka under that object: it picks typ_dodatku for a new dodatek and holds back
                // quantity updates.
                bool cerpaniZRezervy = false;
                string znackaObj = "", nazevObj = "", znackaSD = "", nazevSD = "", znackaP = "", nazevP = "";
                // Holds k_vety keys of objects already written to the log, so each ancestor object
                // is listed once however many imported rows sit beneath it.
                ArrayList aObjects = new ArrayList();
                decimal mnozstvi;
                // This is the dodatek znacka printed beside each polozka quantity. It changes only
                // when a dodatek is inserted, so rows that reuse a cached dodatek print the znacka
                // of the most recently created one.
                string znackaPopis = znackaDOD;

                // Maps KodStavba to the r_dodatky key created for it, so all rows sharing a
                // KodStavba share one dodatek. Example: two object rows with KodStavba 7 create
                // one dodatek, and the second row finds the cached entry and reuses its kodDod.
                System.Data.DataTable idtObiektyPol = new System.Data.DataTable();
                idtObiektyPol.Columns.Add("kodStavba", typeof(int));
                idtObiektyPol.Columns.Add("kodDod", typeof(int));

                // Lists c_stav_dily rows whose k_typ_sr equals the variant's k_sr property. Their
                // znacka values are matched against imported SD znacka to choose k_typ_sr for new
                // SD records.
                DataSet dstyp_SR = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, znacka, k_typ_sr FROM c_stav_dily where k_typ_sr = " + ((int)this.VratVlastnost("k_sr")).ToString());
                // This is the fallback source: c_sr_typy rows with pouzivat = 1 whose kod appears
                // in c_sr_pol for this k_sr with typ_vypoctu = 2. Only its first row is ever read.
                DataSet dstyp_SR_aut = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from c_sr_typy where kod  = any (select k_typ_sr from c_sr_pol where k_sr = " + ((int)this.VratVlastnost("k_sr")).ToString() + " and typ_vypoctu = 2)  and pouzivat = 1");

                // Each mj row flagged vytvorit gets a new c_mj record, and its key is written into
                // kod_nova for the polozky pass to find by znacka. These inserts happen before
                // ZacniTransakci is called.
                foreach (System.Data.DataRow r in mj.Rows)
                {
                    if ((bool)r["vytvorit"])
                    {
                        DataSet idsMJ = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj");
                        idsMJ.Tables[0].Rows[0]["znacka"] = r["znacka"].ToString().Trim();
                        r["kod_nova"] = AspeSpravce.AspeTabulky.ZalozNovouVetu(idsMJ, false)[0][0];
                    }
                }
                // Every insert and update from here up to PotvrdTransakci runs inside this
                // transaction, and the catch block calls ZrusTransakci on any exception.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                // Only object rows with IsLast set are processed. SD and polozky rows are reached
                // solely through these rows, so sd or polozky rows whose keys lead to no processed
                // object row are not imported.
                foreach (System.Data.DataRow r in objekty.Rows)
                {
                    if ((bool)r["IsLast"])
                    {
                        // idObjAct is the r_strom node that the dodatek and new SD nodes hang
                        // under, and idSDAct is the node new polozky hang under. Both restart at
                        // -1 for each object row.
                        int idObjAct = -1, idSDAct = -1;
                        #region Varianta not new DOD
                        // Existing object: KodStavba names an r_etapy_var record already in the
                        // tree, so at most a dodatek is created. When KodStavba is -1 neither
                        // branch runs, and idDod and cerpaniZRezervy keep the previous object
                        // row's values.
                        if ((!(bool)r["Zalozit"]) && (int)r["KodStavba"] != -1)
                        {
                            cerpaniZRezervy = false;
                            // A cerpani row with prvek = 0 for this object acts as a switch.
                            // vybrano false skips the whole object row, including its SD and
                            // polozky, and vybrano true turns on cerpaniZRezervy. With no such
                            // row, or cerpani null, the object is imported normally.
                            if (cerpani != null && cerpani.Select("prvek = 0 and kodObj = " + (int)r["KodStavba"]).Length > 0 && !(bool)cerpani.Select("prvek = 0 and kodObj = " + (int)r["KodStavba"])[0]["vybrano"])
                                continue;
                            else if (cerpani != null && cerpani.Select("prvek = 0 and kodObj = " + (int)r["KodStavba"]).Length > 0 && (bool)cerpani.Select("prvek = 0 and kodObj = " + (int)r["KodStavba"])[0]["vybrano"])
                                cerpaniZRezervy = true;

                            // The dodatek and its tree node are created only for the first row
                            // carrying this KodStavba; later rows go to the else branch and reuse
                            // the cached key.
                            if (idtObiektyPol.Select("kodStavba = " + (int)r["KodStavba"]).Length == 0)
                            {
                                DataSet dsDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky");
                                // If dodatkyDupl has a prvek = 0 row for this object, its
                                // znacka_nova and nazev_nova name the dodatek; otherwise the
                                // caller's znackaDOD and nazevDOD are used.
                                if (dodatkyDupl != null && dodatkyDupl.Rows.Count > 0 && dodatkyDupl.Select("prvek = 0 and kodObj = " + (int)r["KodStavba"]).Length > 0)
                                {
                                    dsDod.Tables[0].Rows[0]["znacka"] = dodatkyDupl.Select("prvek = 0 and kodObj = " + (int)r["KodStavba"])[0]["znacka_nova"];
                                    dsDod.Tables[0].Rows[0]["nazev"] = dodatkyDupl.Select("prvek = 0 and kodObj = " + (int)r["KodStavba"])[0]["nazev_nova"];
                                }
                                else
                                {
                                    dsDod.Tables[0].Rows[0]["znacka"] = znackaDOD;
                                    dsDod.Tables[0].Rows[0]["nazev"] = nazevDOD;
                                }
                                dsDod.Tables[0].Rows[0]["popis"] = string.Empty; // imp popis
                                // Stamped with the local time at the moment of import.
                                dsDod.Tables[0].Rows[0]["dat_vyprac"] = DateTime.Now;

                                // typ_dodatku is 0 when the object draws from the reserve and 2
                                // otherwise, while cerpani_rezervy is stored as false in both
                                // cases.
                                if (cerpaniZRezervy)
                                    dsDod.Tables[0].Rows[0]["typ_dodatku"] = 0;
                                else
                                    dsDod.Tables[0].Rows[0]["typ_dodatku"] = 2;
                                dsDod.Tables[0].Rows[0]["uzavren"] = false;
                                dsDod.Tables[0].Rows[0]["cerpani_rezervy"] = false;

                                // Finds the existing object's r_strom node by k_vety. Rows[0]
                                // throws if the object has no such node, which sends control to
                                // the catch and rolls the import back.
                                idObjAct = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from r_strom where k_typ_uzlu = 12 and k_vety =" + (int)r["KodStavba"]).Tables[0].Rows[0]["kod"];

                                //  vytvoreni DOD
                                znackaPopis = dsDod.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                // ZalozNovouVetu returns the inserted key at [0][0]. The dodatek
                                // must exist before its r_strom node, which stores that key as
                                // k_vety.
                                idDod = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsDod, false)[0][0];
                                DataSet dsRStromDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                                // The tree key comes from NovyKod_RStrom and is set explicitly on
                                // the default row before the insert, rather than being produced by
                                // the insert.
                                int NewKodRStromDod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                                dsRStromDod.Tables[0].Rows[0]["kod"] = NewKodRStromDod;
                                // The dodatek node becomes a child of the object's node.
                                dsRStromDod.Tables[0].Rows[0]["k_predch"] = idObjAct;
                                dsRStromDod.Tables[0].Rows[0]["k_typ_uzlu"] = Enums.TYP_UZLU.URoznasDodatku;
                                dsRStromDod.Tables[0].Rows[0]["k_vety"] = idDod;
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStromDod, false);

                                //kody dodatku pro objekty
                                System.Data.DataRow newR = idtObiektyPol.NewRow();
                                newR["kodStavba"] = (int)r["KodStavba"];
                                newR["kodDod"] = idDod;
                                idtObiektyPol.Rows.Add(newR);

                                // zapis informaci o objektu
                                foreach (System.Data.DataRow row in modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * FROM uf__kVAR_obj_predchudci(" + (int)r["KodStavba"] + ", 12)").Tables[0].Rows)
                                {
                                    // A row with k_typ_uzlu 11 resets the depth to 1, and each row
                                    // with 12 adds one level after it is handled. Example: rows
                                    // 11, 12, 12 log two objects at depths 1 and 2 and leave
                                    // predchudci at 3.
                                    if ((int)row["k_typ_uzlu"] == 11)
                                        predchudci = 1;
                                    else if ((int)row["k_typ_uzlu"] == 12)
                                    {
                                        // Objects already in aObjects are not logged again, but
                                        // predchudci still advances below, so the depth stays
                                        // consistent for objects shared by several imported rows.
                                        if (!aObjects.Contains((int)row["k_vety"]))
                                        {
                                            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka, nazev FROM r_etapy_var where kod = " + ((int)row["k_vety"]));
                                            aObjects.Add((int)row["k_vety"]);

                                            // A NULL znacka or nazev is logged as an empty string.
                                            if (ds.Tables[0].Rows[0]["znacka"] != null && ds.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                                                znackaObj = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                            else
                                                znackaObj = "";

                                            if (ds.Tables[0].Rows[0]["nazev"] != null && ds.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                                                nazevObj = ds.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                            else
                                                nazevObj = "";

                                            wr.WriteLine(string.Format((string)(DepthToTab(predchudci) + StringResource.LoadStringCLI("strObjekt") + " [{0}] - {1} "), znackaObj, nazevObj));
                                        }
                                        predchudci++;
                                    }
                                }
                            }
                            else
                            {
                                // A repeat row for a KodStavba already handled looks the node up
                                // again and reuses the cached dodatek. No second dodatek is made,
                                // and znackaPopis is left unchanged.
                                idObjAct = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from r_strom where k_typ_uzlu = 12 and k_vety =" + (int)r["KodStavba"]).Tables[0].Rows[0]["kod"];
                                idDod = (int)idtObiektyPol.Select("kodStavba = " + (int)r["KodStavba"])[0]["kodDod"];
                            }
                        }
                        #endregion
                        #region Varianta new DOD
                        else if ((bool)r["Zalozit"] && (int)r["KodStavba"] != -1)
                        {
                            // New object: an r_etapy_var record is created from ZnackaImp and
                            // NazevImp under the existing parent named by KodStavba. cerpani is
                            // not consulted here, so such objects never draw from the reserve.
                            cerpaniZRezervy = false;
                            DataSet dsObj = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
                            dsObj.Tables[0].Rows[0]["znacka"] = r["ZnackaImp"];
                            dsObj.Tables[0].Rows[0]["nazev"] = r["NazevImp"];

                            // The parent node's type comes from the row's TypUzluStavba, whereas
                            // the existing-object branch always looks up node type 12.
                            int idRStromObj = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from r_strom where k_typ_uzlu = " + (int)r["TypUzluStavba"] + " and k_vety =" + (int)r["KodStavba"]).Tables[0].Rows[0]["kod"];
                            // The new object's key is recorded in dtObjekt for the result.
                            int idObj = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsObj, false)[0][0];
                            System.Data.DataRow newR = dtObjekt.NewRow();
                            newR["kod"] = idObj;
                            dtObjekt.Rows.Add(newR);
                            DataSet dsRStromObj = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                            // idObjAct now points at the new object's node, so the dodatek and any
                            // new SD records hang under it rather than under the parent.
                            idObjAct = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                            dsRStromObj.Tables[0].Rows[0]["kod"] = idObjAct;
                            dsRStromObj.Tables[0].Rows[0]["k_predch"] = idRStromObj;
                            dsRStromObj.Tables[0].Rows[0]["k_typ_uzlu"] = Enums.TYP_UZLU.UObjekt;
                            dsRStromObj.Tables[0].Rows[0]["k_vety"] = idObj;
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStromObj, false);

                            // The dodatek cache is keyed by the parent's KodStavba, not by the new
                            // object. Several new objects under one parent therefore share one
                            // dodatek, whose tree node sits under the first of them.
                            if (idtObiektyPol.Select("kodStavba = " + (int)r["KodStavba"]).Length == 0)
                            {
                                DataSet dsDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky");
                                if (dodatkyDupl != null && dodatkyDupl.Rows.Count > 0 && dodatkyDupl.Select("prvek = 0 and kodObj = " + (int)r["KodStavba"]).Length > 0)
                                {
                                    dsDod.Tables[0].Rows[0]["znacka"] = dodatkyDupl.Select("prvek = 0 and kodObj = " + (int)r["KodStavba"])[0]["znacka_nova"];
                                    dsDod.Tables[0].Rows[0]["nazev"] = dodatkyDupl.Select("prvek = 0 and kodObj = " + (int)r["KodStavba"])[0]["nazev_nova"];
                                }
                                else
                                {
                                    dsDod.Tables[0].Rows[0]["znacka"] = znackaDOD;
                                    dsDod.Tables[0].Rows[0]["nazev"] = nazevDOD;
                                }
                                dsDod.Tables[0].Rows[0]["popis"] = string.Empty; // imp popis
                                dsDod.Tables[0].Rows[0]["dat_vyprac"] = DateTime.Now;
                                // This is always 2 here, because cerpaniZRezervy was just reset to
                                // false for new objects.
                                dsDod.Tables[0].Rows[0]["typ_dodatku"] = 2;
                                dsDod.Tables[0].Rows[0]["uzavren"] = false;
                                dsDod.Tables[0].Rows[0]["cerpani_rezervy"] = false;

                                //  vytvoreni DOD
                                znackaPopis = dsDod.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                idDod = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsDod, false)[0][0];
                                DataSet dsRStromDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                                int NewKodRStromDod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                                dsRStromDod.Tables[0].Rows[0]["kod"] = NewKodRStromDod;
                                dsRStromDod.Tables[0].Rows[0]["k_predch"] = idObjAct;
                                dsRStromDod.Tables[0].Rows[0]["k_typ_uzlu"] = Enums.TYP_UZLU.URoznasDodatku;
                                dsRStromDod.Tables[0].Rows[0]["k_vety"] = idDod;
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStromDod, false);

                                //kody dodatku pro objekty
                                System.Data.DataRow newIdtObiektyPol = idtObiektyPol.NewRow();
                                newIdtObiektyPol["kodStavba"] = (int)r["KodStavba"];
                                newIdtObiektyPol["kodDod"] = idDod;
                                idtObiektyPol.Rows.Add(newIdtObiektyPol);
                            }
                            else
                            {
                                // For a reused dodatek, idDod comes from the cache and znackaPopis
                                // keeps the value of the last dodatek created.
                                idDod = (int)idtObiektyPol.Select("kodStavba = " + (int)r["KodStavba"])[0]["kodDod"];
                            }

                            // zapis informaci o objektu
                            foreach (System.Data.DataRow row in modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * FROM uf__kVAR_obj_predchudci(" + idObj + ", 12)").Tables[0].Rows)
                            {
                                if ((int)row["k_typ_uzlu"] == 11)
                                    predchudci = 1;
                                else if ((int)row["k_typ_uzlu"] == 12)
                                {
                                    if (!aObjects.Contains((int)row["k_vety"]))
                                    {
                                        DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka, nazev FROM r_etapy_var where kod = " + ((int)row["k_vety"]));
                                        aObjects.Add((int)row["k_vety"]);

                                        if (ds.Tables[0].Rows[0]["znacka"] != null && ds.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                                            znackaObj = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                        else
                                            znackaObj = "";

                                        if (ds.Tables[0].Rows[0]["nazev"] != null && ds.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                                            nazevObj = ds.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                        else
                                            nazevObj = "";

                                        wr.WriteLine(string.Format((string)(DepthToTab(predchudci) + StringResource.LoadStringCLI("strObjekt") + " [{0}] - {1} "), znackaObj, nazevObj));
                                    }
                                    predchudci++;
                                }
                            }
                        }
                        #endregion

                        #region SD
                        // An SD row belongs to this object row when its KodObjekt equals the
                        // object's KodImp. If nothing matches, the SD and polozky loops do nothing
                        // for this object.
                        foreach (System.Data.DataRow torlaDor in sd.Select("KodObjekt = " + r["KodImp"]))
                        {
                            // New SD: an r_stav_dily record gets k_typ_sr from dstyp_SR or the
                            // fallback, then a tree node under idObjAct.
                            if ((bool)torlaDor["Zalozit"])
                            {
                                DataSet dsSD = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_stav_dily");
                                dsSD.Tables[0].Rows[0]["znacka"] = torlaDor["ZnackaImp"];
                                dsSD.Tables[0].Rows[0]["nazev"] = torlaDor["NazevImp"];

                                for (int i = 0; i < dstyp_SR.Tables[0].Rows.Count;i++)
                                {
                                    // Znacka is compared case-insensitively after trimming, and
                                    // the last matching row with a non-null k_typ_sr wins.
                                    // Example: ZnackaImp ' ab ' matches a c_stav_dily znacka 'AB'.
                                    if (torlaDor["ZnackaImp"].ToString().ToLower().Trim() == dstyp_SR.Tables[0].Rows[i]["znacka"].ToString().ToLower().Trim() && dstyp_SR.Tables[0].Rows[i]["k_typ_sr"] != DBNull.Value)
                                    {
                                        dsSD.Tables[0].Rows[0]["k_typ_sr"] = dstyp_SR.Tables[0].Rows[i]["k_typ_sr"];
                                    }
                                }
                                // If nothing matched, the first row of dstyp_SR_aut supplies
                                // k_typ_sr.
                                if (dsSD.Tables[0].Rows[0]["k_typ_sr"] == null || dsSD.Tables[0].Rows[0]["k_typ_sr"] == DBNull.Value)
                                {
                                    if (dstyp_SR_aut.Tables[0].Rows.Count > 0 && dstyp_SR_aut.Tables[0].Rows[0]["kod"] != DBNull.Value)
                                    {
                                        dsSD.Tables[0].Rows[0]["k_typ_sr"] = dstyp_SR_aut.Tables[0].Rows[0]["kod"];
                                    }
                                }

                                // typSR is copied to every new polozka under this SD. If k_typ_sr
                                // is still DBNull, the cast throws and the whole import is rolled
                                // back through the catch.
                                typSR = (int)dsSD.Tables[0].Rows[0]["k_typ_sr"];

                                //stavba
                                int idSD = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsSD, false)[0][0];
                                System.Data.DataRow newR = dtSD.NewRow();
                                newR["kod"] = idSD;
                                dtSD.Rows.Add(newR);
                                DataSet dsRStromSD = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                                // idSDAct now addresses the new SD node, which becomes the parent
                                // of the polozka nodes created below.
                                idSDAct = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                                dsRStromSD.Tables[0].Rows[0]["kod"] = idSDAct;
                                dsRStromSD.Tables[0].Rows[0]["k_predch"] = idObjAct;
                                dsRStromSD.Tables[0].Rows[0]["k_typ_uzlu"] = Enums.TYP_UZLU.USD;
                                dsRStromSD.Tables[0].Rows[0]["k_vety"] = idSD;
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStromSD, false);

                                // The log shows znacka and nazev as read back from r_stav_dily
                                // after the insert, not the raw imported text.
                                DataSet dsVal = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka, nazev FROM r_stav_dily where kod = " + idSD);
                                if (dsVal.Tables[0].Rows[0]["znacka"] != null && dsVal.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                                    znackaSD = dsVal.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                else
                                    znackaSD = "";

                                if (dsVal.Tables[0].Rows[0]["nazev"] != null && dsVal.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                                    nazevSD = dsVal.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                else
                                    nazevSD = "";

                                wr.WriteLine(string.Format((string)(DepthToTab(predchudci) + StringResource.LoadStringCLI("strStavDil") + " [{0}] - {1}"), znackaSD, nazevSD));
                            }
                            else if ((int)torlaDor["KodStavba"] != -1)
                            {
                                idSDAct = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from r_strom where k_typ_uzlu = 14 and k_vety =" + (int)torlaDor["KodStavba"]).Tables[0].Rows[0]["kod"];
                                // For polozky under an existing SD, typSR comes from that SD's own
                                // k_typ_sr, not from the znacka matching used for new SD.
                                typSR = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select k_typ_sr from r_stav_dily where kod = " + (int)torlaDor["KodStavba"]).Tables[0].Rows[0]["k_typ_sr"];

                                DataSet dsVal = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka, nazev FROM r_stav_dily where kod = " + (int)torlaDor["KodStavba"]);
                                if (dsVal.Tables[0].Rows[0]["znacka"] != null && dsVal.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                                    znackaSD = dsVal.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                else
                                    znackaSD = "";

                                if (dsVal.Tables[0].Rows[0]["nazev"] != null && dsVal.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                                    nazevSD = dsVal.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                else
                                    nazevSD = "";

                                wr.WriteLine(string.Format((string)(DepthToTab(predchudci) + StringResource.LoadStringCLI("strStavDil") + " [{0}] - {1}"), znackaSD, nazevSD));
                            }
                            #endregion
                            #region Polozky
                            // A polozka belongs to this SD row when its KodSD equals the SD row's
                            // KodImp. Each is either inserted as new, or added to an existing
                            // polozka when KodStavba names one and the quantity is non-zero. Any
                            // other row is skipped.
                            foreach (System.Data.DataRow rPol in polozky.Select("KodSD = " + torlaDor["KodImp"]))
                            {
                                if ((bool)rPol["Zalozit"])
                                {
                                    DataSet dsPol = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky");
                                    // Columns that are DBNull in the import leave the defaults
                                    // from VytvorDefaultniVetu untouched.
                                    if (rPol["ZnackaImp"] != DBNull.Value)
                                        dsPol.Tables[0].Rows[0]["znacka"] = rPol["ZnackaImp"].ToString();
                                    if (rPol["NazevImp"] != DBNull.Value)
                                        dsPol.Tables[0].Rows[0]["nazev"] = rPol["NazevImp"].ToString();
                                    if (rPol["VariantaImp"] != DBNull.Value)
                                        dsPol.Tables[0].Rows[0]["varianta"] = rPol["VariantaImp"].ToString();
                                    // A por_cislo from the input is used when present; otherwise
                                    // the next value of idOrderIndex is taken and the counter
                                    // advances.
                                    if (rPol["por_cislo"] != DBNull.Value)
                                        dsPol.Tables[0].Rows[0]["por_cislo"] = rPol["por_cislo"];
                                    else
                                        dsPol.Tables[0].Rows[0]["por_cislo"] = idOrderIndex++;
                                    if (rPol["cenova_soustava"] != DBNull.Value)
                                        dsPol.Tables[0].Rows[0]["dz"] = rPol["cenova_soustava"].ToString().Trim();
                                    // r_polozky stores the imported quantity only when it is
                                    // non-zero and the object is not drawing from the reserve;
                                    // otherwise it stores 0.
                                    if (!cerpaniZRezervy && rPol["mnozstvi"] != DBNull.Value && rPol["mnozstvi"] != null && (decimal)rPol["mnozstvi"] != 0)
                                        dsPol.Tables[0].Rows[0]["mnozstvi"] = (decimal)rPol["mnozstvi"];
                                    else
                                        dsPol.Tables[0].Rows[0]["mnozstvi"] = 0;
                                    // mnozstvi_puv is 0 and pol_dod is 1 for every imported
                                    // polozka.
                                    dsPol.Tables[0].Rows[0]["mnozstvi_puv"] = 0;
                                    dsPol.Tables[0].Rows[0]["pol_dod"] = 1;
                                    if (rPol["jedn_cena"] != DBNull.Value)
                                    {
                                        // jedn_cena fills both joc and joc_mena.
                                        dsPol.Tables[0].Rows[0]["joc"] = rPol["jedn_cena"];
                                        dsPol.Tables[0].Rows[0]["joc_mena"] = rPol["jedn_cena"];
                                    }
                                    if (rPol["nakl_cena"] != DBNull.Value)
                                    {
                                        dsPol.Tables[0].Rows[0]["jnc"] = rPol["nakl_cena"];
                                    }
                                    if (rPol["jedn_hmot"] != DBNull.Value)
                                    {
                                        dsPol.Tables[0].Rows[0]["jhm1"] = rPol["jedn_hmot"];
                                    }
                                    if (rPol["jedn_hmot2"] != DBNull.Value)
                                    {
                                        dsPol.Tables[0].Rows[0]["jhm2"] = rPol["jedn_hmot2"];
                                    }
                                    if (rPol["popis_anglicky"] != DBNull.Value)
                                    {
                                        dsPol.Tables[0].Rows[0]["nazev_jazyk"] = rPol["popis_anglicky"];
                                    }
                                    if (rPol["doplnujici_popis"] != DBNull.Value)
                                    {
                                        dsPol.Tables[0].Rows[0]["popis"] = rPol["doplnujici_popis"];
                                    }
                                    if (rPol["doplnujici_popis_anglcky"] != DBNull.Value)
                                    {
                                        dsPol.Tables[0].Rows[0]["popis_jazyk"] = rPol["doplnujici_popis_anglcky"];
                                    }
                                    if (rPol["specifikace"] != DBNull.Value)
                                    {
                                        dsPol.Tables[0].Rows[0]["specifikace"] = rPol["specifikace"];
                                    }
                                    if (rPol["mj"] != DBNull.Value)
                                    {
                                        // The unit key is looked up in mj by trimmed znacka. A
                                        // value with no matching mj row gives an empty array, and
                                        // [0] throws. kod_nova holds the key from the first pass
                                        // for rows with vytvorit, and whatever the caller supplied
                                        // for other rows.
                                        dsPol.Tables[0].Rows[0]["k_mj"] = mj.Select("znacka = '" + rPol["mj"].ToString().Trim() + "'")[0]["kod_nova"];
                                    }
                                    // Every imported polozka gets fix_cena 1, typ_sazby 2, its
                                    // SD's typSR, the current dodatek and this variant's KodVety.
                                    dsPol.Tables[0].Rows[0]["fix_cena"] = 1;
                                    dsPol.Tables[0].Rows[0]["typ_sazby"] = 2;
                                    dsPol.Tables[0].Rows[0]["k_typ_sr"] = typSR;
                                    dsPol.Tables[0].Rows[0]["k_dodatek"] = idDod;
                                    dsPol.Tables[0].Rows[0]["k_varianta"] = this.KodVety;

                                    // The new key is recorded in dtPol and becomes k_vety of a
                                    // node under idSDAct, then k_polozka of the subd and dod rows.
                                    int idPol = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPol, false)[0][0];
                                    System.Data.DataRow newR = dtPol.NewRow();
                                    newR["kod"] = idPol;
                                    dtPol.Rows.Add(newR);
                                    DataSet dsRStromPol = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                                    int NewKodRStromPol = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                                    dsRStromPol.Tables[0].Rows[0]["kod"] = NewKodRStromPol;
                                    dsRStromPol.Tables[0].Rows[0]["k_predch"] = idSDAct;
                                    dsRStromPol.Tables[0].Rows[0]["k_typ_uzlu"] = Enums.TYP_UZLU.UPolozka;
                                    dsRStromPol.Tables[0].Rows[0]["k_vety"] = idPol;
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStromPol, false);

                                    // Each new polozka gets one r_polozky_subd row with procento
                                    // 100. Its jc and jc_puv come from jedn_cena.
                                    DataSet dsSubDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_subd");
                                    dsSubDod.Tables[0].Rows[0]["k_polozka"] = idPol;
                                    dsSubDod.Tables[0].Rows[0]["procento"] = 100;
                                    if (rPol["jedn_cena"] != DBNull.Value)
                                    {
                                        dsSubDod.Tables[0].Rows[0]["jc"] = rPol["jedn_cena"];
                                        dsSubDod.Tables[0].Rows[0]["jc_puv"] = rPol["jedn_cena"];
                                    }
                                    // The subd quantity is set from any non-zero imported
                                    // quantity, whatever cerpaniZRezervy says.
                                    if (rPol["mnozstvi"] != DBNull.Value && rPol["mnozstvi"] != null && (decimal)rPol["mnozstvi"] != 0)
                                    {
                                        dsSubDod.Tables[0].Rows[0]["mnozstvi"] = (decimal)rPol["mnozstvi"];
                                    }
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsSubDod, false);

                                    // An r_polozky_dod row linking polozka and dodatek is written
                                    // only for a non-zero quantity, and both mnozstvi and
                                    // mnozstvi_prov get the imported value.
                                    if (rPol["mnozstvi"] != DBNull.Value && rPol["mnozstvi"] != null && (decimal)rPol["mnozstvi"] != 0)
                                    {
                                        DataSet dsPolDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_dod");
                                        dsPolDod.Tables[0].Rows[0]["k_dodatek"] = idDod;
                                        dsPolDod.Tables[0].Rows[0]["k_polozka"] = idPol;
                                        dsPolDod.Tables[0].Rows[0]["mnozstvi"] = (decimal)rPol["mnozstvi"];
                                        dsPolDod.Tables[0].Rows[0]["mnozstvi_prov"] = (decimal)rPol["mnozstvi"];
                                        // vyraz, or vyraz2 when vyraz is NULL, becomes the vymera
                                        // XML with < and > replaced by entities. Example: 2*3<7 is
                                        // stored as <vv><r><t>2*3&lt;7</t></r></vv>. With both
                                        // NULL, vymera keeps its default.
                                        if (rPol["vyraz"] != DBNull.Value)
                                            dsPolDod.Tables[0].Rows[0]["vymera"] = "<vv><r><t>" + rPol["vyraz"].ToString().Replace("<", "&lt;").Replace(">", "&gt;") + "</t></r></vv>";
                                        else if (rPol["vyraz2"] != DBNull.Value)
                                            dsPolDod.Tables[0].Rows[0]["vymera"] = "<vv><r><t>" + rPol["vyraz2"].ToString().Replace("<", "&lt;").Replace(">", "&gt;") + "</t></r></vv>";
                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPolDod, false);
                                    }

                                    // znacka and nazev are read back from r_polozky for the log,
                                    // exactly as stored.
                                    DataSet dsP = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka, nazev FROM r_polozky where kod = " + idPol);
                                    if (dsP.Tables[0].Rows[0]["znacka"] != null && dsP.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                                        znackaP = dsP.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                    else
                                        znackaP = "";

                                    if (dsP.Tables[0].Rows[0]["nazev"] != null && dsP.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                                        nazevP = dsP.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                    else
                                        nazevP = "";

                                    // The logged quantity is the imported value or 0. A row under
                                    // reserve drawing therefore logs the imported figure even
                                    // though r_polozky stored 0.
                                    if (rPol["mnozstvi"] != DBNull.Value && rPol["mnozstvi"] != null && (decimal)rPol["mnozstvi"] != 0)
                                        mnozstvi = (decimal)rPol["mnozstvi"];
                                    else
                                        mnozstvi = 0;

                                    // Polozka lines are indented one level deeper than their SD
                                    // line.
                                    wr.WriteLine(string.Format((string)(DepthToTab(predchudci + 1) + "[{0}] - {1}"), znackaP, nazevP));
                                    wr.WriteLine(string.Format((string)(DepthToTab(predchudci + 1) + StringResource.LoadStringCLI("strDodatek") + "{0} " + StringResource.LoadStringCLI("strMnozstvi") + " {1}"), znackaPopis, mnozstvi));
                                }
                                else if ((int)rPol["KodStavba"] != -1 && rPol["mnozstvi"] != DBNull.Value && rPol["mnozstvi"] != null && (decimal)rPol["mnozstvi"] != 0)
                                {
                                    // Existing polozka: outside reserve drawing, the imported
                                    // quantity is added to both mnozstvi and mnozstvi_prov. During
                                    // reserve drawing those stay unchanged, and only the dodatek
                                    // row records the quantity.
                                    if (!cerpaniZRezervy)
                                    {
                                        // ISNULL(SUM(...), 0) over a single kod yields 0 when the
                                        // stored value is NULL or the row is missing, so the
                                        // addition below always has a number.
                                        DataSet dsMnozstvi = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT ISNULL(SUM(mnozstvi), 0) as mnozstvi FROM r_polozky WHERE kod = " + (int)rPol["KodStavba"]);
                                        decimal fnMnozstvi = new decimal();
                                        // TryParse reads the text in the current culture, which is
                                        // the culture that produced it. If parsing fails,
                                        // fnMnozstvi stays 0.
                                        decimal.TryParse(dsMnozstvi.Tables[0].Rows[0][0].ToString(), out fnMnozstvi);
                                        // The new total is printed in the current culture with
                                        // commas turned into dots, so SQL reads it as a decimal
                                        // literal. Example: stored 10.5 plus imported 2 gives
                                        // 12.5; a comma culture prints 12,5, which is sent as
                                        // 12.5.
                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky SET mnozstvi = " + (fnMnozstvi + (decimal)rPol["mnozstvi"]).ToString().Replace(',', '.') + " where kod=" + (int)rPol["KodStavba"], "r_polozky");

                                        DataSet dsMnozstviP = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT ISNULL(SUM(mnozstvi_prov), 0) as mnozstvi_prov FROM r_polozky WHERE kod = " + (int)rPol["KodStavba"]);
                                        decimal fnMnozstviP = new decimal();
                                        decimal.TryParse(dsMnozstviP.Tables[0].Rows[0][0].ToString(), out fnMnozstviP);
                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky SET mnozstvi_prov = " + (fnMnozstviP + (decimal)rPol["mnozstvi"]).ToString().Replace(',', '.') + " where kod=" + (int)rPol["KodStavba"], "r_polozky");
                                    }

                                    // fix_cena is set to 1 on every existing polozka reached here,
                                    // including during reserve drawing.
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky SET fix_cena = 1 where kod=" + (int)rPol["KodStavba"], "r_polozky");

                                    // The existing polozka is tied to the dodatek only through
                                    // this r_polozky_dod row; no subd row or tree node is added.
                                    DataSet dsPolDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_dod");
                                    dsPolDod.Tables[0].Rows[0]["k_dodatek"] = idDod;
                                    dsPolDod.Tables[0].Rows[0]["k_polozka"] = (int)rPol["KodStavba"];
                                    dsPolDod.Tables[0].Rows[0]["mnozstvi"] = (decimal)rPol["mnozstvi"];
                                    dsPolDod.Tables[0].Rows[0]["mnozstvi_prov"] = (decimal)rPol["mnozstvi"];
                                    if (rPol["vyraz"] != DBNull.Value)
                                        dsPolDod.Tables[0].Rows[0]["vymera"] = "<vv><r><t>" + rPol["vyraz"].ToString().Replace("<", "&lt;").Replace(">", "&gt;") + "</t></r></vv>";
                                    else if (rPol["vyraz2"] != DBNull.Value)
                                        dsPolDod.Tables[0].Rows[0]["vymera"] = "<vv><r><t>" + rPol["vyraz2"].ToString().Replace("<", "&lt;").Replace(">", "&gt;") + "</t></r></vv>";
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPolDod, false);

                                    DataSet dsP = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka, nazev FROM r_polozky where kod = " + (int)rPol["KodStavba"]);
                                    if (dsP.Tables[0].Rows[0]["znacka"] != null && dsP.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                                        znackaP = dsP.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                    else
                                        znackaP = "";

                                    if (dsP.Tables[0].Rows[0]["nazev"] != null && dsP.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                                        nazevP = dsP.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                    else
                                        nazevP = "";

                                    wr.WriteLine(string.Format((string)(DepthToTab(predchudci + 1) + "[{0}] - {1}"), znackaP, nazevP));
                                    // The logged quantity here is always the non-zero imported
                                    // value.
                                    wr.WriteLine(string.Format((string)(DepthToTab(predchudci + 1) + StringResource.LoadStringCLI("strDodatek") + "{0} " + StringResource.LoadStringCLI("strMnozstvi") + " {1}"), znackaPopis, (decimal)rPol["mnozstvi"]));
                                }
                            }
                            #endregion
                        }
                    }
                }
                // Reached only after every object row has been processed. An exception anywhere
                // earlier in the try block goes to the catch, which calls ZrusTransakci instead.
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

                wr.WriteLine(StringResource.LoadStringCLI("strImportDokoncen"));
                // The key tables are named Objekt, SD and Pol and attached to dsOut only here,
                // after the commit.
                dtObjekt.TableName = "Objekt";
                dtSD.TableName = "SD";
                dtPol.TableName = "Pol";
                dsOut.Tables.Add(dtObjekt);
                dsOut.Tables.Add(dtSD);
                dsOut.Tables.Add(dtPol);
            }
            catch (System.Exception ex)
            {
                // On failure the transaction is cancelled and the result becomes null. The
                // exception message is appended to the log, so the caller can still read the
                // reason in buffLog.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                dsOut = null;
                if (streamLog.CanWrite)
                    wr.WriteLine(string.Format(StringResource.LoadStringCLI("strChyba") + " {0}", ex.Message));
            }
            // The writer is flushed and closed before the file is reopened for reading, so the zip
            // step sees the complete log.
            wr.Flush();
            wr.Close();
            streamLog.Close();

            // The temporary file is reopened read-only and passed to ZipniStream, and the returned
            // stream is then copied into buffLog.
            streamLog = new FileStream(path, FileMode.Open, FileAccess.Read);
            var stream = ZipniStream(streamLog);
            streamLog.Close();

            buffLog = new byte[stream.Length];
            // Rewinds the zipped stream to its start before it is read into buffLog.
            stream.Seek(0, SeekOrigin.Begin);
            stream.Read(buffLog, 0, buffLog.Length);
            stream.Close();
            stream = null;

            // The temporary log file is deleted once its zipped bytes are in buffLog.
            System.IO.File.Delete(path);
            return dsOut;
        }
    }
}
