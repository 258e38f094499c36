/*
 * Imports a budget matrix and its values into a variant, either by creating a new matrix from the
 * imported DataSet or by writing the values against a matrix already stored. DokoncitImport first
 * deletes stored value rows for the variant and its lowest-level objects, then chooses a path by
 * the sign of k_sr_rozp; both paths return an ArrayList of progress messages and report exceptions
 * as messages instead of rethrowing. VratKodPodobneMatrice searches for a stored matrix with the
 * same code and the same item tree by building path keys in VytvorKlic and comparing them in
 * Proved_Kontrolu. It sets ret_rozp_db, which JenUlozDataImportu later compares with k_sr_rozp to
 * decide whether formulas are rewritten. The fields dt_Temp and dt_polozky are shared by
 * VratKodPodobneMatrice and the recursive VytvorKlic, so VytvorKlic must only run after both are
 * set.
 */
using AspeServer.Interface;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    public partial class modulSR : Modul, ImodulSR
    {
        /// <summary>
        /// Založí nový rozpočet a uloží běžná data k importu 
        /// </summary>
        /// <param name="vetaDS">typed DataSet s položkami rozpočtu</param>
        /// <param name="k_sr_rozp">kód přiřazeného rozpočtu - pokud je -1 bude se zakládat nový rozpočet</param>
        /// <param name="akt_var">kód neaktivní varianty</param>
        /// <param name="dsHodnoty">DataSet s hodnotami, které se mají uložit</param>
        /// <returns></returns>
        private ArrayList ZalozNovySRaUlozData(DataSet vetaDS, int k_sr_rozp, int akt_var, DataSet dsHodnoty)
        {
            // Every finished step appends a message here; on failure the messages gathered so far
            // are returned with the error text, so callers read the list rather than catch an
            // exception.
            ArrayList hlaseniProgressu = new ArrayList();

            try
            {
                #region zalozeni_sr
                // One-row DataSet describing the new matrix for c_sr_seznam; typ_inv_dod is set to
                // 1, the same value VratKodPodobneMatrice filters on, so a matrix created here can
                // be found by a later similarity search.
                DataSet ds_nova_sr = new DataSet();
                DataTable dt_sr_seznam = new DataTable("c_sr_seznam");
                dt_sr_seznam.Columns.Add("znacka", typeof(string));
                dt_sr_seznam.Columns.Add("nazev", typeof(string));
                dt_sr_seznam.Columns.Add("typ_sr", typeof(string));
                dt_sr_seznam.Columns.Add("sablona", typeof(int));
                dt_sr_seznam.Columns.Add("typ_inv_dod", typeof(int));

                ds_nova_sr.Tables.Add(dt_sr_seznam);

                DataSet ds_prirazeni = new DataSet();
                DataTable dt_prirazeni = new DataTable("c_sr_seznam");
                dt_prirazeni.Columns.Add("k_typ_zatrideni", typeof(int));
                dt_prirazeni.Columns.Add("k_veta1", typeof(int));
                dt_prirazeni.Columns.Add("k_veta2", typeof(int));

                ds_prirazeni.Tables.Add(dt_prirazeni);

                // The header comes from the fourth table, first row; an empty header table throws
                // here and the outer catch turns that into the error messages.
                string znacka = vetaDS.Tables[3].Rows[0]["kodrozpoctu"].ToString().Trim();
                string nazev = vetaDS.Tables[3].Rows[0]["nazevrozpoctu"].ToString().Trim();

                DataRow dr_sr_nova = ds_nova_sr.Tables[0].NewRow();
                dr_sr_nova["znacka"] = znacka;
                dr_sr_nova["nazev"] = nazev;
                dr_sr_nova["typ_sr"] = 1;
                dr_sr_nova["typ_inv_dod"] = 1;
                dr_sr_nova["sablona"] = 0;
                ds_nova_sr.Tables[0].Rows.Add(dr_sr_nova);

                // Later steps take retKody[0][0] as the code of the new matrix: items are pointed
                // at it, and the variant is bound to it by the stored procedure.
                int[][] retKody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_nova_sr, true);
                hlaseniProgressu.Add(StringResource.LoadStringCLI("strZalozenaZnackaMatriceSR"));

                #endregion

                #region přiřazení SR k okrajovým podmínkám
                // Failures while filling the assignment row are swallowed so the rest of the
                // import still runs.
                try
                {
                    dr_sr_nova = ds_prirazeni.Tables[0].NewRow();
                    string vf = "typ_zatrideni = 1";
                    dr_sr_nova["k_typ_zatrideni"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_typy_zatrideni", vf);
                    dr_sr_nova["k_veta1"] = this.ret_kod_db;
                    dr_sr_nova["k_veta2"] = retKody[0][0];
                    ds_prirazeni.Tables[0].Rows.Add(dr_sr_nova);
                    hlaseniProgressu.Add(StringResource.LoadStringCLI("strZalozenoZatrideni"));
                }
                catch { }
                #endregion

                #region ulozeni_polozek
                //kód nové matice SR
                foreach (DataRow dr_update in vetaDS.Tables[0].Rows)
                {
                    // Every imported item is pointed at the new matrix before any item is copied,
                    // so each inserted row already carries the new k_sr.
                    dr_update["k_sr"] = retKody[0][0];
                }

                DataSet ds_polozkySR_temp = new DataSet();
                // Clone copies only the schema of polozky_c_sr_pol, not its rows; the removed
                // columns below leave a row that carries only the structural fields copied in the
                // loop.
                ds_polozkySR_temp = polozky_c_sr_pol.Clone();
                ds_polozkySR_temp.Tables[0].Columns.Remove("typ_psr");
                ds_polozkySR_temp.Tables[0].Columns.Remove("znacka");
                ds_polozkySR_temp.Tables[0].Columns.Remove("nazev");
                ds_polozkySR_temp.Tables[0].Columns.Remove("cislo");
                ds_polozkySR_temp.Tables[0].Columns.Remove("inv_so");
                ds_polozkySR_temp.Tables[0].Columns.Remove("inv_ps");
                ds_polozkySR_temp.Tables[0].Columns.Remove("teldarel_priprava");

                // Each item is inserted alone, and its new code is then written into the k_predch
                // of its children still waiting in the loop; for example, parent kod 5 inserted as
                // 812 rewrites children with k_predch=5 to 812 before they are inserted. A child
                // met before its parent is inserted with the imported k_predch.
                foreach (DataRow drSR in vetaDS.Tables[0].Rows)
                {
                    // můžou se zakládat jen kopie sektorů 
                    // kopie ostatních info i je přidat
                    ds_polozkySR_temp.Tables[0].Rows.Clear();
                    // kod is set to -1 in the template row; the code assigned by ZalozNovouVetu is
                    // read back from the first element of its result.
                    DataRow dr_temp = ds_polozkySR_temp.Tables[0].NewRow();
                    dr_temp["kod"] = -1;
                    dr_temp["k_predch"] = drSR["k_predch"];
                    dr_temp["k_sr"] = drSR["k_sr"];
                    dr_temp["typ_vypoctu"] = drSR["typ_vypoctu"];
                    dr_temp["nepocitat_skutecnost"] = drSR["nepocitat_skutecnost"];
                    dr_temp["k_typ_sr"] = drSR["k_typ_sr"];
                    dr_temp["setrid"] = drSR["setrid"];
                    dr_temp["vzorec"] = drSR["vzorec"];
                    ds_polozkySR_temp.Tables[0].Rows.Add(dr_temp);
                    int[] noveKody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_polozkySR_temp, false)[0];
                    foreach (DataRow dr_update in vetaDS.Tables[0].Select("k_predch=" + drSR["kod"]))
                    {
                        dr_update["k_predch"] = noveKody[0];
                    }

                    // Only item-level coefficients (typ_vety null or 0) whose kod equals the
                    // item's imported kod are copied; formula coefficients are handled later in
                    // the formula section.
                    DataRow[] drsKoef_temp = vetaDS.Tables[1].Select("((typ_vety is null)or(typ_vety = 0)) and " + "kod=" + drSR["kod"]);

                    DataTable dt_sr_koef_temp = new DataTable("c_sr_koef");
                    dt_sr_koef_temp.Columns.Add("kod", typeof(int));
                    dt_sr_koef_temp.Columns.Add("k_psr", typeof(int));
                    dt_sr_koef_temp.Columns.Add("znacka", typeof(string));
                    dt_sr_koef_temp.Columns.Add("koef", typeof(Decimal));

                    // The copied coefficients reference the new item code through k_psr; their own
                    // kod column stays empty.
                    foreach (DataRow dr_temp2 in drsKoef_temp)
                    {
                        DataRow drNovyR = dt_sr_koef_temp.NewRow();
                        drNovyR["k_psr"] = noveKody[0];
                        drNovyR["znacka"] = dr_temp2["znacka"];
                        drNovyR["koef"] = dr_temp2["koef"];
                        dt_sr_koef_temp.Rows.Add(drNovyR);
                    }
                    // založí se nový koeficient
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt_sr_koef_temp, true);

                    // Formula rows matched by the imported item code get the new code in k_psr,
                    // which the formula section later copies into r_sr_vzorce_inv.
                    foreach (DataRow dr_update in vetaDS.Tables[2].Select("kod=" + drSR["kod"]))
                    {
                        dr_update["k_psr"] = noveKody[0];
                    }

                    // Value rows are remapped the same way so the saved values refer to the new
                    // items rather than the imported codes.
                    foreach (DataRow dr_update in dsHodnoty.Tables[0].Select("k_psr=" + drSR["kod"]))
                    {
                        dr_update["k_psr"] = noveKody[0];
                    }

                    // The item's own kod changes only after every lookup by the imported code
                    // above is done; changing it earlier would make those Select filters miss.
                    drSR["kod"] = noveKody[0];
                }

                hlaseniProgressu.Add(StringResource.LoadStringCLI("strVytvorenyPolozkySR"));
                #endregion

                #region ulozeni investoru
                // vyrenuje se seznam investorů, kteří budou importováni
                ArrayList arrIdentifikatoryInvestoru = new ArrayList();

                // Distinct investor codes from the second values table; ArrayList.Contains uses
                // Equals, so boxed codes of the same value and type count as one.
                foreach (DataRow dr_zpracHodn in dsHodnoty.Tables[1].Rows)
                {
                    if (!arrIdentifikatoryInvestoru.Contains(dr_zpracHodn["kod"]))
                    {
                        arrIdentifikatoryInvestoru.Add(dr_zpracHodn["kod"]);
                    }
                }

                // ZapisInvestoryZXml runs only when at least one investor code was found.
                if (arrIdentifikatoryInvestoru.Count != 0)
                {
                    this.ZapisInvestoryZXml(arrIdentifikatoryInvestoru, akt_var);
                    hlaseniProgressu.Add("Zapsane investori");
                }

                #endregion

                #region vybrat_matici

                SqlParameter[] parametry;
                // The parameter order from VratStoredParams is relied on: the first is set to the
                // variant, the second to the new matrix code.
                parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_Update_r_zakazky_var");
                parametry[0].Value = System.Convert.ToInt32(akt_var);
                parametry[1].Value = System.Convert.ToInt32(retKody[0][0]);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_Update_r_zakazky_var", parametry);
                hlaseniProgressu.Add(StringResource.LoadStringCLI("strVybranaMatriceSRproVar"));

                #endregion

                #region ulozeni vzorcu

                // Formulas and their coefficients go to r_sr_vzorce_inv and r_sr_koef_inv, linked
                // by the relation ProKoef from kod to k_vzorec, and are written together by
                // ZalozNoveVetySRelaci.
                DataTable dt_temp = new DataTable("r_sr_vzorce_inv");

                dt_temp.Columns.Add("kod", typeof(int));
                dt_temp.Columns.Add("k_varianta", typeof(int));
                dt_temp.Columns.Add("k_psr", typeof(int));
                dt_temp.Columns.Add("vzorec", typeof(string));

                DataTable dt_temp2 = new DataTable("r_sr_koef_inv");

                dt_temp2.Columns.Add("kod", typeof(int));
                dt_temp2.Columns.Add("k_vzorec", typeof(int));
                dt_temp2.Columns.Add("znacka", typeof(string));
                dt_temp2.Columns.Add("koef", typeof(Decimal));
                dt_temp2.Columns.Add("k_vety", typeof(int));
                dt_temp2.Columns.Add("typ_vety", typeof(int));

                // pomocné datové sady
                DataSet ds_temp = new DataSet();
                ds_temp.Tables.Add(dt_temp);
                ds_temp.Tables.Add(dt_temp2);

                // The relation is added before rows, so its constraints apply while filling: a
                // duplicate formula kod raises a ConstraintException, which the outer catch
                // reports.
                ds_temp.Relations.Add("ProKoef", ds_temp.Tables["r_sr_vzorce_inv"].Columns["kod"], ds_temp.Tables["r_sr_koef_inv"].Columns["k_vzorec"]);

                foreach (DataRow drVzor in vetaDS.Tables[2].Rows)
                {
                    DataRow drNovyInv = dt_temp.NewRow();
                    drNovyInv["kod"] = drVzor["kod"];
                    drNovyInv["k_varianta"] = akt_var;
                    drNovyInv["k_psr"] = drVzor["k_psr"];
                    drNovyInv["vzorec"] = drVzor["vzorec"];
                    dt_temp.Rows.Add(drNovyInv);

                    // Coefficients are found by k_vzorec equal to the formula code; their own kod
                    // column is left empty and only the link to the formula is set.
                    DataRow[] drsKoef_temp = vetaDS.Tables[1].Select("k_vzorec = " + drVzor["kod"]);

                    foreach (DataRow dr_temp2 in drsKoef_temp)
                    {
                        DataRow drNovyR = dt_temp2.NewRow();
                        drNovyR["k_vzorec"] = drVzor["kod"];
                        drNovyR["znacka"] = dr_temp2["znacka"];
                        drNovyR["koef"] = dr_temp2["koef"];
                        drNovyR["typ_vety"] = dr_temp2["typ_vety"];
                        drNovyR["k_vety"] = dr_temp2["k_vety"];
                        dt_temp2.Rows.Add(drNovyR);
                    }
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(ds_temp, true);
                #endregion

                #region založení období sr
                // The period is taken from the distinct years in first-seen order, not from
                // minimum and maximum: rows with years A, C, B in that order give od = A and do_ =
                // B. A DBNull year makes Convert.ToInt32 throw.
                if (dsHodnoty.Tables[0].Rows.Count != 0)
                {
                    ArrayList list_rok = new ArrayList();

                    foreach (DataRow dr_hodnoty in dsHodnoty.Tables[0].Rows)
                    {
                        if (!list_rok.Contains(dr_hodnoty["rok"]))
                        {
                            list_rok.Add(dr_hodnoty["rok"]);
                        }
                    }
                    int od = System.Convert.ToInt32(list_rok[0]);
                    int do_ = System.Convert.ToInt32(list_rok[list_rok.Count - 1]);

                    ZmenObdobi(akt_var, od, do_);

                    hlaseniProgressu.Add("Změněno období");
                }
                #endregion

                #region ulozeni_hodnot
                #region ulozeni celkove_sr
                // Rows with neither a stage nor a variant are given the variant; this changes the
                // caller's dsHodnoty in place.
                foreach (DataRow dr in dsHodnoty.Tables[0].Select("k_etapa is null and k_varianta is null"))
                {
                    dr["k_varianta"] = akt_var;
                }

                DataRow[] drsHodnoty_varianta = dsHodnoty.Tables[0].Select("k_varianta is not null");

                // Clone copies only the schema, so the selected rows are imported one by one;
                // k_etapa is dropped before writing to r_sr_hodnoty_rozpis.
                DataTable dt_hodnoty_varianta = dsHodnoty.Tables[0].Clone();
                foreach (DataRow dr_zkopirovat in drsHodnoty_varianta)
                {
                    dt_hodnoty_varianta.ImportRow(dr_zkopirovat);
                }
                DataSet ds_univerzalni = new DataSet();
                dt_hodnoty_varianta.Columns.Remove("k_etapa");
                ds_univerzalni.Tables.Add(dt_hodnoty_varianta);

                AktualizujDBSR(null, ds_univerzalni, "r_sr_hodnoty_rozpis");

                hlaseniProgressu.Add("Založeny hodnoty varianty");
                #endregion
                #region ulozeni sr_objekty
                // The table is removed from ds_univerzalni before a fresh clone with the same
                // table name is added, since a DataSet rejects two tables with one name.
                dt_hodnoty_varianta.Rows.Clear();
                ds_univerzalni.Tables.Clear();

                // Stage rows have no variant and a non-zero stage; rows with k_etapa 0 and no
                // variant fall into neither this selection nor the variant selection above.
                DataRow[] drsHodnoty_etapy = dsHodnoty.Tables[0].Select("k_varianta is null and " + " not k_etapa=0 and k_etapa is not null");
                dt_hodnoty_varianta = dsHodnoty.Tables[0].Clone();

                #region zkopirovani hodnot z DataSetu hodnoty do nove
                foreach (DataRow dr_zkopirovat in drsHodnoty_etapy)
                {
                    dt_hodnoty_varianta.ImportRow(dr_zkopirovat);
                }
                #endregion

                // k_varianta is dropped before writing to r_sr_hodnoty_rozpis_eta.
                dt_hodnoty_varianta.Columns.Remove("k_varianta");

                ds_univerzalni.Tables.Add(dt_hodnoty_varianta);

                AktualizujDBSR(null, ds_univerzalni, "r_sr_hodnoty_rozpis_eta");

                hlaseniProgressu.Add(StringResource.LoadStringCLI("strZalozenyHodnotyObj"));

                #endregion
                #endregion

                hlaseniProgressu.Add(StringResource.LoadStringCLI("strImportDokoncen1"));

            }
            catch (Exception exc)
            {
                // The exception is not rethrown; the caller gets the messages so far, then this
                // error text and the interruption message.
                hlaseniProgressu.Add("Při importu nastala chyba:" + exc.Message);
                hlaseniProgressu.Add(StringResource.LoadStringCLI("strImportPrerusen"));
            }

            return (hlaseniProgressu);
        }

        /// <summary>
        /// Metoda pro dokončení importu nové matice rozpočtu pro variantu
        /// </summary>
        /// <param name="vetaDS">typed DataSet s položkami rozpočtu</param>
        /// <param name="k_sr_rozp">kód přiřazeného rozpočtu - pokud je -1 bude se zakládat nový rozpočet</param>
        /// <param name="akt_var">kód neaktivní varianty</param>
        /// <param name="dsHodnoty">DataSet s hodnotami, které se mají uložit</param>
        /// <returns>seznam hlášení o průběhu importu</returns>
        public ArrayList DokoncitImport(DataSet vetaDS, int k_sr_rozp, int akt_var, DataSet dsHodnoty)
        {
            // The variant-level rows deleted here are selected by ret_kod_db, while the stage rows
            // are selected through the objects of akt_var. These deletes run outside any try
            // block, so their exceptions reach the caller and neither save path runs.
            string str_sql_delete = "delete from r_sr_hodnoty_rozpis where k_varianta = " + this.ret_kod_db;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(str_sql_delete);
            //kod objektu stavby
            foreach (DataRow dr_nej_urov in VratObjektyNejnizsiUrovniVarianty(akt_var).Tables[0].Rows)
            {
                str_sql_delete = "delete from r_sr_hodnoty_rozpis_eta where k_etapa = " + dr_nej_urov["kod"];
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(str_sql_delete);
            }

            ArrayList navratoveInformace = new ArrayList();

            // Any negative k_sr_rozp creates a new matrix; zero or positive writes into the
            // existing matrix with that code.
            if (k_sr_rozp < 0)
            {
                navratoveInformace = ZalozNovySRaUlozData(vetaDS, k_sr_rozp, akt_var, dsHodnoty);
            }
            else
            {
                navratoveInformace = JenUlozDataImportu(vetaDS, k_sr_rozp, akt_var, dsHodnoty);
            }

            return navratoveInformace;
        }


        /// <summary>
        /// Writes the imported values against the existing matrix k_sr_rozp. Here the k_psr values
        /// in dsHodnoty are matched to the k_typ_sr of stored items and replaced by the stored item
        /// kod, so values are summed per investor, year and item before saving.
        /// </summary>
        private ArrayList JenUlozDataImportu(DataSet vetaDS, int k_sr_rozp, int akt_var, DataSet dsHodnoty)
        {
            ArrayList hlaseniProgressu = new ArrayList();
            try
            {
                #region prirazeni SR k okrajovym podminkam
                DataSet ds_prirazeni = new DataSet();
                DataTable dt_prirazeni = new DataTable("c_sr_seznam");
                dt_prirazeni.Columns.Add("k_typ_zatrideni", typeof(int));
                dt_prirazeni.Columns.Add("k_veta1", typeof(int));
                dt_prirazeni.Columns.Add("k_veta2", typeof(int));

                ds_prirazeni.Tables.Add(dt_prirazeni);

                // Failures while filling the assignment row are swallowed, as in the new-matrix
                // path.
                try
                {
                    DataRow dr_prirazeni = ds_prirazeni.Tables[0].NewRow();
                    string vf = "typ_zatrideni = 1";
                    dr_prirazeni["k_typ_zatrideni"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_typy_zatrideni", vf);
                    dr_prirazeni["k_veta1"] = akt_var;
                    dr_prirazeni["k_veta2"] = k_sr_rozp;

                    ds_prirazeni.Tables[0].Rows.Add(dr_prirazeni);
                    hlaseniProgressu.Add(StringResource.LoadStringCLI("strVytvorenoZatrideni"));
                }
                catch { }
                #endregion

                #region vybrat_matici

                SqlParameter[] parametry;
                // Same parameter order as in the new-matrix path: variant first, then the existing
                // matrix code.
                parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_Update_r_zakazky_var");
                parametry[0].Value = System.Convert.ToInt32(akt_var);
                parametry[1].Value = System.Convert.ToInt32(k_sr_rozp);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_Update_r_zakazky_var", parametry);
                hlaseniProgressu.Add(StringResource.LoadStringCLI("strUlozenaMatriceObj"));

                #endregion

                #region ulozeni investoru
                // vyrenuje se seznam investorů, kteří budou importováni
                ArrayList arrIdentifikatoryInvestoru = new ArrayList();

                foreach (DataRow dr_zpracHodn in dsHodnoty.Tables[1].Rows)
                {
                    if (!arrIdentifikatoryInvestoru.Contains(dr_zpracHodn["kod"]))
                    {
                        arrIdentifikatoryInvestoru.Add(dr_zpracHodn["kod"]);
                    }
                }

                if (arrIdentifikatoryInvestoru.Count != 0)
                {
                    this.ZapisInvestoryZXml(arrIdentifikatoryInvestoru, akt_var);
                    hlaseniProgressu.Add(StringResource.LoadStringCLI("strZalozeneInvestori"));
                }
                #endregion

                #region založení období sr
                // Every later step, including the formula rewrite and the completion message, runs
                // only when there are value rows; with an empty first values table the method
                // returns only the messages added so far.
                if (dsHodnoty.Tables[0].Rows.Count != 0)
                {
                    ArrayList list_rok = new ArrayList();

                    // odchytá se od - do
                    foreach (DataRow dr_hodnoty in dsHodnoty.Tables[0].Rows)
                    {
                        if (!list_rok.Contains(dr_hodnoty["rok"]))
                        {
                            list_rok.Add(dr_hodnoty["rok"]);
                        }
                    }

                    int od = System.Convert.ToInt32(list_rok[0]);
                    int do_ = System.Convert.ToInt32(list_rok[list_rok.Count - 1]);

                    ZmenObdobi(akt_var, od, do_);
                    hlaseniProgressu.Add(StringResource.LoadStringCLI("strZalozenoObdobi"));
                    #endregion

                    ArrayList list_psr = new ArrayList();
                    ArrayList list_eta = new ArrayList();

                    // seznam etap a psr - bez rolovacího třídění investorů
                    foreach (DataRow dr_hodnoty in dsHodnoty.Tables[0].Rows)
                    {
                        // Stage list excludes DBNull; the item list keeps every distinct k_psr,
                        // including DBNull if present.
                        if (!list_eta.Contains(dr_hodnoty["k_etapa"]) && dr_hodnoty["k_etapa"] != System.DBNull.Value)
                        {
                            list_eta.Add(dr_hodnoty["k_etapa"]);
                        }
                        if (!list_psr.Contains(dr_hodnoty["k_psr"]))
                        {
                            list_psr.Add(dr_hodnoty["k_psr"]);
                        }
                    }

                    #region ulozeni celkove_sr
                    // Rows with neither stage nor variant are assigned to the variant, changing
                    // the caller's DataSet, before the variant rows are selected.
                    foreach (DataRow dr in dsHodnoty.Tables[0].Select("k_etapa is null and k_varianta is null"))
                    {
                        dr["k_varianta"] = akt_var;
                    }

                    DataRow[] drsHodnoty_varianta = dsHodnoty.Tables[0].Select("k_varianta is not null");

                    DataTable dt_hodnoty_varianta = dsHodnoty.Tables[0].Clone();
                    #region zkopirovani hodnot z DataSetu hodnoty do nove
                    foreach (DataRow dr_zkopirovat in drsHodnoty_varianta)
                    {
                        dt_hodnoty_varianta.ImportRow(dr_zkopirovat);
                    }
                    #endregion
                    dt_hodnoty_varianta.Columns.Remove("k_etapa");
                    #region sumarizace hodnot - přidaní roků
                    // Target table for the variant sums, schema only and without k_etapa; its name
                    // is the source table's name.
                    DataTable dt_sumarizace = dsHodnoty.Tables[0].Clone();
                    dt_sumarizace.Columns.Remove("k_etapa");

                    // All items of the target matrix, used below to turn an item type code into
                    // the stored item kod.
                    DataSet ds_polozky_sr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from c_sr_pol where k_sr = " + k_sr_rozp);

                    // Investor by year by item: each combination with at least one row produces
                    // one summed row. Rows whose k_partner is not among the investors from the
                    // second values table are never selected.
                    foreach (object investor in arrIdentifikatoryInvestoru)
                    {
                        foreach (object rok in list_rok)
                        {
                            foreach (object sr in list_psr)
                            {
                                string strSelWh = "rok =" + rok + " and k_partner =" + investor + " and k_psr =" + sr;
                                DataRow[] drsVyber = dt_hodnoty_varianta.Select(strSelWh);
                                if (drsVyber.Length != 0)
                                {
                                    DataRow drNova = dt_sumarizace.NewRow();
                                    // The first stored item whose k_typ_sr equals the imported
                                    // k_psr supplies the code; if none exists, indexing [0] throws
                                    // and the outer catch reports it.
                                    drNova["k_psr"] = ds_polozky_sr.Tables[0].Select("k_typ_sr=" + drsVyber[0]["k_psr"])[0]["kod"];
                                    drNova["k_partner"] = investor;
                                    drNova["k_varianta"] = akt_var;
                                    drNova["rok"] = rok;
                                    drNova["oc"] = 0;
                                    foreach (DataRow dr_vyber in drsVyber)
                                    {
                                        // Only values boxed as decimal are added; DBNull and any
                                        // other type are skipped. For example oc values 10, 5 and
                                        // DBNull sum to 15.
                                        if (dr_vyber["oc"] is decimal)
                                        {
                                            drNova["oc"] = System.Convert.ToDecimal(drNova["oc"]) + System.Convert.ToDecimal(dr_vyber["oc"]);
                                        }
                                    }
                                    drNova["oc_skutecnost"] = 0;
                                    foreach (DataRow dr_vyber in drsVyber)
                                    {
                                        if (dr_vyber["oc_skutecnost"] is decimal)
                                        {
                                            drNova["oc_skutecnost"] = System.Convert.ToDecimal(drNova["oc_skutecnost"]) + System.Convert.ToDecimal(dr_vyber["oc_skutecnost"]);
                                        }
                                    }
                                    dt_sumarizace.Rows.Add(drNova);
                                }
                            }
                        }
                    }
                    #endregion

                    DataSet ds_univerzalni = new DataSet();

                    ds_univerzalni.Tables.Add(dt_sumarizace);

                    this.AktualizujDBSR(null, ds_univerzalni, "r_sr_hodnoty_rozpis");

                    hlaseniProgressu.Add(StringResource.LoadStringCLI("strUlozenyHodnVar"));
                    #endregion
                    #region ulozeni sr_objekty
                    dt_hodnoty_varianta.Rows.Clear();

                    ds_univerzalni.Tables.Clear();

                    // Stage rows are selected with the same rule as in the new-matrix path: no
                    // variant and a non-zero, non-null stage.
                    DataRow[] drsHodnoty_etapy = dsHodnoty.Tables[0].Select("(k_varianta is null) and " + " ((k_etapa<>0) and (k_etapa is not null))");

                    dt_hodnoty_varianta = dsHodnoty.Tables[0].Clone();
                    #region zkopirovani hodnot z DataSetu hodnoty do nove
                    foreach (DataRow dr_zkopirovat in drsHodnoty_etapy)
                    {
                        dt_hodnoty_varianta.ImportRow(dr_zkopirovat);
                    }
                    #endregion

                    dt_hodnoty_varianta.Columns.Remove("k_varianta");
                    #region sumarizace hodnot - přidaní roků
                    // Target table for the stage sums, without k_varianta; only oc is summed here,
                    // and oc_skutecnost is left unset.
                    dt_sumarizace = dsHodnoty.Tables[0].Clone();
                    dt_sumarizace.Columns.Remove("k_varianta");

                    foreach (object investor in arrIdentifikatoryInvestoru)
                    {
                        foreach (object rok in list_rok)
                        {
                            foreach (object sr in list_psr)
                            {
                                // Adds a stage loop to the variant-level loops; each combination
                                // of investor, year, item and stage with rows produces one summed
                                // row.
                                foreach (object etapa in list_eta)
                                {
                                    string strSelWh = "k_etapa =" + etapa + " and rok =" + rok + " and k_partner =" + investor + " and k_psr =" + sr;
                                    DataRow[] drsVyber = dt_hodnoty_varianta.Select(strSelWh);
                                    if (drsVyber.Length != 0)
                                    {
                                        DataRow drNova = dt_sumarizace.NewRow();
                                        drNova["k_psr"] = ds_polozky_sr.Tables[0].Select("k_typ_sr=" + drsVyber[0]["k_psr"])[0]["kod"];
                                        drNova["k_partner"] = investor;
                                        drNova["k_etapa"] = etapa;
                                        drNova["rok"] = rok;

                                        drNova["oc"] = 0;
                                        foreach (DataRow dr_vyber in drsVyber)
                                        {
                                            // Unlike the variant sums there is no type check: a
                                            // DBNull oc makes Convert.ToDecimal throw, which the
                                            // outer catch reports.
                                            drNova["oc"] = System.Convert.ToDecimal(drNova["oc"]) + System.Convert.ToDecimal(dr_vyber["oc"]);
                                        }

                                        dt_sumarizace.Rows.Add(drNova);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    // The summed table replaces the copy and is renamed so its name matches the
                    // target table passed to AktualizujDBSR.
                    dt_hodnoty_varianta = dt_sumarizace;
                    dt_hodnoty_varianta.TableName = "r_sr_hodnoty_rozpis_eta";

                    ds_univerzalni.Tables.Add(dt_hodnoty_varianta);

                    this.AktualizujDBSR(null, ds_univerzalni, "r_sr_hodnoty_rozpis_eta");

                    hlaseniProgressu.Add(StringResource.LoadStringCLI("strUlozenyHodnObj"));

                    #endregion

                    #region ulozeni vzorcu
                    // Formulas are rewritten only when the target matrix is the one
                    // VratKodPodobneMatrice found, since that method sets ret_rozp_db to the
                    // matched code or -1000.
                    if (k_sr_rozp == this.ret_rozp_db)
                    {

                        // Current items of the matrix for this variant, used to map imported
                        // formulas to stored items by znacka.
                        parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyRozpoctu_neXML");
                        parametry[0].Value = System.Convert.ToInt32(k_sr_rozp);
                        parametry[1].Value = System.Convert.ToInt32(akt_var);
                        DataSet poloz_sr_db = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyRozpoctu_neXML", parametry);

                        DataTable dt_temp = new DataTable("r_sr_vzorce_inv");

                        dt_temp.Columns.Add("kod", typeof(int));
                        dt_temp.Columns.Add("k_varianta", typeof(int));
                        dt_temp.Columns.Add("k_psr", typeof(int));
                        dt_temp.Columns.Add("vzorec", typeof(string));

                        DataTable dt_temp2 = new DataTable("r_sr_koef_inv");

                        dt_temp2.Columns.Add("kod", typeof(int));
                        dt_temp2.Columns.Add("k_vzorec", typeof(int));
                        dt_temp2.Columns.Add("znacka", typeof(string));
                        dt_temp2.Columns.Add("koef", typeof(Decimal));
                        dt_temp2.Columns.Add("k_vety", typeof(int));
                        dt_temp2.Columns.Add("typ_vety", typeof(int));

                        // pomocné datové sady
                        DataSet ds_temp = new DataSet();
                        ds_temp.Tables.Add(dt_temp);
                        ds_temp.Tables.Add(dt_temp2);

                        // The variant's stored formulas are removed before the new ones are
                        // inserted.
                        parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_SmazVzorceSR");
                        parametry[0].Value = System.Convert.ToInt32(akt_var);
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("dbo.usp_SmazVzorceSR", parametry);

                        // Each formula's k_psr is remapped from formula code to imported item with
                        // that kod, then to the stored item with the same trimmed znacka; if
                        // several stored items match, the last one wins, and a formula with no
                        // match keeps its imported k_psr.
                        foreach (DataRow dr_vzorky1 in vetaDS.Tables[2].Rows)
                        {
                            foreach (DataRow dr_vzorky2 in vetaDS.Tables[0].Select("kod = " + dr_vzorky1["kod"]))
                            {
                                foreach (DataRow dr_vzorky3 in poloz_sr_db.Tables[0].Select("znacka = '" + dr_vzorky2["znacka"].ToString().Trim() + "'"))
                                {
                                    dr_vzorky1["k_psr"] = dr_vzorky3["kod"];
                                }
                            }
                        }

                        // The relation is added before any row, so a duplicate formula kod raises
                        // a ConstraintException here too.
                        ds_temp.Relations.Add("ProKoef", ds_temp.Tables["r_sr_vzorce_inv"].Columns["kod"], ds_temp.Tables["r_sr_koef_inv"].Columns["k_vzorec"]);


                        foreach (DataRow drVzor in vetaDS.Tables[2].Rows)
                        {
                            // Formulas whose k_psr is negative are left out together with their
                            // coefficients.
                            if (System.Convert.ToInt32(drVzor["k_psr"]) >= 0)
                            {
                                DataRow drNovyInv = dt_temp.NewRow();
                                drNovyInv["kod"] = drVzor["kod"];
                                drNovyInv["k_varianta"] = akt_var;
                                drNovyInv["vzorec"] = drVzor["vzorec"];
                                drNovyInv["k_psr"] = drVzor["k_psr"];
                                dt_temp.Rows.Add(drNovyInv);

                                foreach (DataRow dr_temp2 in vetaDS.Tables[1].Select("k_vzorec = " + drVzor["kod"].ToString().Trim()))
                                {
                                    DataRow drNovyR = dt_temp2.NewRow();
                                    // In this path the coefficient kod is set to the formula code,
                                    // unlike the new-matrix path, which leaves it empty.
                                    drNovyR["kod"] = drVzor["kod"];
                                    drNovyR["k_vzorec"] = drVzor["kod"];
                                    drNovyR["znacka"] = dr_temp2["znacka"];
                                    drNovyR["koef"] = dr_temp2["koef"];
                                    drNovyR["typ_vety"] = dr_temp2["typ_vety"];
                                    drNovyR["k_vety"] = dr_temp2["k_vety"];
                                    dt_temp2.Rows.Add(drNovyR);
                                }
                            }
                        }

                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(ds_temp, true);
                    }
                    #endregion

                    hlaseniProgressu.Add(StringResource.LoadStringCLI("strImportDokoncen1"));
                }

            }
            catch (Exception exc)
            {
                // As in the new-matrix path, the exception is turned into messages and not
                // rethrown.
                hlaseniProgressu.Add(StringResource.LoadStringCLI("strChybaImportu") + exc.Message);
                hlaseniProgressu.Add(StringResource.LoadStringCLI("strImportPrerusen"));
            }

            return (hlaseniProgressu);
        }


        /// <summary>
        /// Funkce na porovnání matic sr.
        /// </summary>
        /// <param name="ds_hledany">DataSet s nimportovanou SR</param>
        /// <returns>vratí buď kod rozpoctu na DB, nebo null</returns>

        public object VratKodPodobneMatrice(DataSet ds_hledany)
        {

            // Returns the kod of the first stored matrix matching the imported one, or null, and
            // also stores it in ret_rozp_db. ds_hledany must contain tables named "seznam" and
            // "c_sr_pol".
            object ret = null;
            DataRow dr_hlavicka = ds_hledany.Tables["seznam"].Rows[0];

            string str_SQL = string.Empty;
            string str_Tabulka = string.Empty;

            // Candidates are matrices with typ_inv_dod 1 and the same trimmed code; a null
            // imported code matches only matrices with a null znacka. Quotes in the code are
            // doubled for the SQL literal.
            str_SQL = "select * from c_sr_seznam where typ_inv_dod = 1";
            str_Tabulka = "c_sr_pol";
            if (dr_hlavicka["kodrozpoctu"] == System.DBNull.Value)
            {
                str_SQL += " and znacka is null";
            }
            else
            {
                str_SQL += string.Format(" and rtrim(znacka) = '{0}'", dr_hlavicka["kodrozpoctu"].ToString().Trim().Replace("'", "''"));
            }
            DataSet dsRozpocty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(str_SQL);
            // Copy keeps the added klic column out of the caller's table.
            this.dt_Temp = ds_hledany.Tables[str_Tabulka].Copy();

            // The item type catalogue is held in the field so VytvorKlic can look up type codes
            // during recursion.
            dt_polozky = (modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from c_sr_typy")).Tables[0];

            this.dt_Temp.Columns.Add("klic", typeof(string));

            // Root items get a key made of their type's znacka, typ_vypoctu and
            // nepocitat_skutecnost; VytvorKlic then builds the keys of all descendants. A missing
            // type code makes indexing [0] throw, and this method does not catch it.
            foreach (DataRow dr_update in dt_Temp.Select("k_predch is null"))
            {
                DataRow dr = null;
                dr = dt_polozky.Select("kod=" + dr_update["k_typ_sr"].ToString().Trim())[0];
                dr_update["klic"] = dr["znacka"].ToString().Trim() + "-" +
                    dr_update["typ_vypoctu"].ToString().Trim() + "-" +
                    dr_update["nepocitat_skutecnost"];

                this.VytvorKlic(dr_update);
            }

            // Snapshot of the imported keys, needed because dt_Temp is reassigned for each
            // candidate below.
            DataTable dt_prvni = this.dt_Temp.Copy();

            // prochází cykel v databázi
            foreach (DataRow dr in dsRozpocty.Tables[0].Rows)
            {
                str_SQL = "select * from c_sr_pol where k_sr = " + dr["kod"].ToString();
                DataSet dsNoveProjitePolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(str_SQL);

                // Only candidates with the same item count are compared; together with the one-way
                // check in Proved_Kontrolu, equal counts and every imported key found counts as a
                // match.
                if (ds_hledany.Tables[str_Tabulka].Rows.Count == dsNoveProjitePolozky.Tables[0].Rows.Count)
                {
                    // přepsání do globální proměnné
                    this.dt_Temp = dsNoveProjitePolozky.Tables[0];

                    // dt_Temp now holds the candidate's items, so VytvorKlic builds the
                    // candidate's keys in the same way as the imported ones.
                    this.dt_Temp.Columns.Add("klic", typeof(string));

                    foreach (DataRow dr_update in dt_Temp.Select("k_predch is null"))
                    {
                        DataRow drIteracni = null;
                        drIteracni = dt_polozky.Select("kod=" + dr_update["k_typ_sr"])[0];
                        dr_update["klic"] = drIteracni["znacka"].ToString().Trim() + "-" +
                            dr_update["typ_vypoctu"].ToString().Trim() + "-" +
                            dr_update["nepocitat_skutecnost"];
                        VytvorKlic(dr_update);
                    }

                    DataTable dt_druhy = this.dt_Temp.Copy();

                    // The first matching candidate wins and the search stops.
                    if (this.Proved_Kontrolu(dt_prvni, dt_druhy))
                    {
                        ret = dr["kod"];
                        break;
                    }
                }
            }

            // Only a boxed int is stored; otherwise ret_rozp_db becomes -1000, so the equality
            // test in JenUlozDataImportu cannot succeed for a matrix code that was not matched.
            if (ret is int)
            {
                ret_rozp_db = (int)ret;
            }
            else
                ret_rozp_db = -1000;

            return (ret);
        }

        /// <summary>
        /// Pomocná metoda na vytvoření klíče pro porovnávání
        /// </summary>
        /// <param name="dr">datový řádek pro který se metoda volala poprvé. Volá se rekurzivně, takže se zpracují cheidny.</param>
        private void VytvorKlic(DataRow dr)
        {
            // Children are found by k_predch equal to the parent's kod in dt_Temp; each child's
            // key is the parent's key, a semicolon and the child's own part. For example a root
            // "A-1-0" with a child of type B, typ_vypoctu 2 and nepocitat_skutecnost 1 gives
            // "A-1-0;B-2-1". Recursion depth equals tree depth.
            foreach (DataRow dr_update in this.dt_Temp.Select("k_predch = " + dr["kod"]))
            {
                DataRow drBb = null;
                drBb = dt_polozky.Select("kod=" + dr_update["k_typ_sr"])[0];
                dr_update["klic"] = dr["klic"].ToString().Trim() + ";" +
                    drBb["znacka"].ToString().Trim() + "-" +
                    dr_update["typ_vypoctu"].ToString().Trim() + "-" +
                    dr_update["nepocitat_skutecnost"];

                VytvorKlic(dr_update);
            }
        }

        /// <summary>
        /// Provede kontrolu na stejnost dvou datových tabulek s položkami SR
        /// </summary>
        /// <param name="dt_Hledana">tabulka s hledanou SR</param>
        /// <param name="dt_Najdena">tabulka s SR, která je kandidátem na stejnou SR</param>
        /// <returns>0/1 - buď jinou je stejná nebo ne.</returns>
        private bool Proved_Kontrolu(DataTable dt_Hledana, DataTable dt_Najdena)
        {
            // Returns true when every key of the imported table is found in the candidate; an
            // empty imported table gives true.
            bool jeZvoleneResiniDal = true;

            DataView dv_Hledana = new DataView(dt_Hledana);
            DataView dv_Najdena = new DataView(dt_Najdena);

            // Find on a DataView searches its Sort column, so both views are sorted by klic.
            dv_Hledana.Sort = "klic ASC";
            dv_Najdena.Sort = "klic ASC";

            for (int i = 0; i < dv_Hledana.Count; i++)
            {
                DataRowView drw = dv_Hledana[i];
                // Find only tests presence, so two imported items with the same key both match one
                // stored item with that key.
                if (dv_Najdena.Find(drw["klic"]) < 0)
                {
                    jeZvoleneResiniDal = false;
                    break;
                }
            }

            return (jeZvoleneResiniDal);
        }

        /// <summary>
        /// metoda, která slouží pro ruční úpravu hodnot v modulu ND - úprava už posunutého importu
        /// </summary>
        /// <param name="kod">kod rodiče, který bude aktualizován</param>
        public void AktualizujSR(int kod)
        {
            // The given kod is passed as the first parameter of usp_teldarel_copy_sr.
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_teldarel_copy_sr");
            parametry[0].Value = kod;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_teldarel_copy_sr", parametry);
        }

        /// <summary>
        /// Korigování záložního fondu v modulu ND.
        /// </summary>
        /// <param name="dsSmaz">dataSet s hodnotami, které se mají ze záložáku odstranit</param>
        /// <param name="dsZaloz">DataSet s hodnotami, které se mají do záložáku updatnout</param>
        public void AktualizujZF(DataSet dsSmaz, DataSet dsZaloz)
        {
            try
            {
                // Each row removes the stored entries for one variant, one item and one year; the
                // values pass through Convert.ToInt32, so only integers go into the SQL text.
                foreach (DataRow dr in dsSmaz.Tables[0].Rows)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                        "delete from r_teldarel_zf where k_varianta = " + System.Convert.ToInt32(dr["k_varianta"])
                        + " and k_sr_pol = " + System.Convert.ToInt32(dr["k_sr_pol"])
                        + " and rok=" + System.Convert.ToInt32(dr["rok"]));
                }

                // Exceptions from the deletes and the insert are passed on to the caller.
                // Deletes already done are not restored.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZaloz);
            }
            catch
            {
                throw;
            }
        }

    }
}
