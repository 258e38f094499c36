/*
 * Loads SR matrix definitions (items, their formulas and coefficients) from the database into
 * calculation datasets, fills them with per-year budget amounts, and runs the SR recalculation; it
 * also rebuilds a variant's investment formulas and coefficients from KL data and fetches KL and
 * HGM data through stored procedures. For the investment path, the item structure is loaded first,
 * then the coefficients, then the amounts (NaplnDSData), and only then CVypocet_KVSR.Prepocet_KVSR
 * runs on the filled dataset. Years are split at Akt_rok: earlier years are read as they are,
 * while Akt_rok and later years are read one at a time and raised by inflation coefficients before
 * being summed into each item's oc and zaklad1. Rows are matched between result tables by item
 * code, with kod on the item side and k_psr on the data side. Most database calls go through
 * modulAspeServer.modulAspeSpravce, either as table queries with a filter string or as stored
 * procedures whose parameters are filled by position.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AspeShared;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.SR;

namespace AspeServer.Jadro {
    public partial class modulSR : AspeServer.Jadro.Modul, AspeServer.Interface.ImodulSR {
        #region Nová pro výpočet B2 a B3

        /// <summary>
        /// Builds an uncalculated SR dataset for one object: item structure and formulas first,
        /// then the coefficients for that object. The structure must be loaded first, because the
        /// coefficient query walks its POL rows to find which formulas to read.
        /// </summary>
        protected VypocetniDataset_SR NactiMatriciSROBJEKT(int iKodMatriceSR,
            int iKodVarianty, int OBJEKT)
        {
            VypocetniDataset_SR datasetSR;

            // Fills POL and r_sr_vzorce; the out parameter creates a new dataset, so nothing from
            // an earlier call is kept.
            SR_NactiStrukturu_PolozkyAVzorceOBJekt(out datasetSR, iKodMatriceSR,
                iKodVarianty);

            DataSet ds = SR_NactiVsechnyKoeficientyObjekt(datasetSR, iKodVarianty, OBJEKT);

            // ImportRow copies each coefficient row, with its values and row state, into the
            // dataset's own r_sr_koef table; the source DataSet is discarded afterwards.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                datasetSR.Tables["r_sr_koef"].ImportRow(dr);
            }

            return datasetSR;
        }

        /// <summary>
        /// SR_NactiStrukturu_PolozkyAVzorce
        /// </summary>
        protected void SR_NactiStrukturu_PolozkyAVzorceOBJekt(
            out VypocetniDataset_SR datasetSR, int iKodMatriceSR,
            int iKodVarianty)
        {
            datasetSR = new VypocetniDataset_SR();

            String[] pole_p = { "kod", "k_predch", "k_typ_sr", "setrid", "typ_vypoctu" };
            // Items are read in setrid order, so POL rows keep that order and later code that
            // walks POL by index sees them sorted.
            String dotaz_p = String.Format("k_sr={0} ORDER by setrid", iKodMatriceSR);

            String[] pole_typ = { "znacka" };

            DataSet dsPolozky = modulAspeServer.modulAspeSpravce.AspeAspe.
                VratVlastnostiZTabulky("c_sr_pol", pole_p, dotaz_p);

            // Formulas are read for the whole variant and matched to items in memory by k_psr,
            // rather than being queried once per item.
            String[] pole_p_vzorce = { "kod", "vzorec", "razitko", "k_psr" };
            dotaz_p = String.Format("k_varianta = {0}", iKodVarianty);
            DataSet dsVzorce = modulAspeServer.modulAspeSpravce.
                AspeAspe.VratVlastnostiZTabulky("r_sr_vzorce", pole_p_vzorce,
                dotaz_p);

            // Each matrix item becomes one POL row; only kod, k_predch, typ_vypoctu, k_vzorec,
            // znacka and k_typ_sr are set here, and vzorec is filled later.
            foreach (DataRow dr in dsPolozky.Tables[0].Rows)
            {
                DataRow drDataset_p = datasetSR.POL.NewPOLRow();

                drDataset_p["kod"] = (int)dr["kod"];
                drDataset_p["k_predch"] = dr["k_predch"];
                drDataset_p["typ_vypoctu"] = Convert.ToInt32(dr["typ_vypoctu"]);
                // Finds the formulas whose k_psr is this item's code. Only the first match is
                // linked, so an item with two formulas gets the first one returned; with none,
                // k_vzorec stays DBNull.
                DataRow[] rows = dsVzorce.Tables[0].Select(String.Format(
                    "k_psr = {0}", (int)dr["kod"]));
                if (rows != null && rows.Length > 0)
                {
                    drDataset_p["k_vzorec"] = (int)rows[0]["kod"];
                }

                // The type sign comes from a separate c_sr_typy query for each item; Rows[0]
                // throws when the type code has no row, so every item needs an existing type.
                DataRow drk = modulAspeServer.modulAspeSpravce.AspeAspe.
                    VratVlastnostiZTabulky("c_sr_typy", (int)dr["k_typ_sr"],
                    pole_typ).Tables[0].Rows[0];
                drDataset_p["znacka"] = (string)drk["znacka"];

                drDataset_p["k_typ_sr"] = (int)dr["k_typ_sr"];
                // A failed Add, for example a constraint violation in POL, is rethrown with the
                // localized strChybaKVSR message and the original exception as inner exception.
                try
                {
                    datasetSR.Tables["POL"].Rows.Add(drDataset_p);
                }
                catch (Exception ex)
                {
                    throw new Exception(StringResource.LoadStringCLI("strChybaKVSR"), ex);                    
                }
            }

            // Copies every formula of the variant into r_sr_vzorce. A DBNull text is first
            // replaced by an empty string on the source row, so the string cast on the next line
            // cannot fail.
            foreach (DataRow dr in dsVzorce.Tables["r_sr_vzorce"].Rows)
            {
                DataRow drDataset_V = datasetSR.r_sr_vzorce.Newr_sr_vzorceRow();

                drDataset_V["kod"] = (int)dr["kod"];
                if (dr["vzorec"] == System.DBNull.Value) dr["vzorec"] = "";
                drDataset_V["vzorec"] = (string)dr["vzorec"];
                datasetSR.Tables["r_sr_vzorce"].Rows.Add(drDataset_V);
            }

            // Copies each formula's text into the POL row that points to it. The break stops at
            // the first item with that k_vzorec, so when two items share one formula, only the
            // first in setrid order gets the text.
            int iPocetP = datasetSR.POL.Rows.Count;
            foreach (DataRow drVzorce in datasetSR.r_sr_vzorce.Rows)
            {
                for (int i = 0; i < iPocetP; i++)
                {
                    DataRow drPolozka = datasetSR.POL.Rows[i];
                    if (drPolozka["k_vzorec"] != System.DBNull.Value)
                    {
                        if ((int)drPolozka["k_vzorec"] == (int)drVzorce["kod"])
                        {
                            drPolozka["vzorec"] = drVzorce["vzorec"];
                            break;
                        }
                    }
                }   //i
            }   //foreach
        }   //SR_NactiStrukturu_PolozkyAVzorceOBJekt

        /// <summary>
        /// SR_NactiVsechnyKoeficienty
        /// </summary>
        protected DataSet SR_NactiVsechnyKoeficientyObjekt(VypocetniDataset_SR datasetSR,
            int iKodVarianty, int objekt)
        {
            // VytvorDefaultniVetu is used here only for the r_sr_koef column layout; its rows are
            // cleared so the result holds just the imported coefficients.
            DataSet dsAllVety = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_koef");
            dsAllVety.Tables[0].Rows.Clear();
            DataSet dsKoef = null;
            string[] polePoli = { "k_vzorec", "znacka", "koef" };

            int k_psr;
            string whereP = "";
            foreach (DataRow drPol in datasetSR.POL.Rows)
            {
                // Only items with typ_vypoctu 0 that have a linked formula get coefficients; items
                // with any other calculation type, or with no formula, add nothing.
                if (Convert.ToInt32(drPol["typ_vypoctu"]) == 0)
                {
                    if (drPol["k_vzorec"] != DBNull.Value)
                    {
                        k_psr = (int)drPol["k_vzorec"];
                        // For formula 15 and object 7 the filter reads "k_vzorec =15 and
                        // typ_vety=1 and k_vety=7", so one query is run for each qualifying item.
                        whereP = "k_vzorec =" + k_psr.ToString().Trim()
                        +  " and typ_vety=" + "1"
                        + " and k_vety=" + objekt.ToString().Trim();

                        // The object-filtered query returns the coefficients of the formula for the
                        // given object; these rows are imported.
                        dsKoef = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("r_sr_koef",
                            polePoli, whereP);

                        // An empty result, with no table or no rows, is skipped, so an item
                        // without coefficients for this object leaves no trace in the result.
                        if (dsKoef.Tables.Count > 0)
                        {
                            if (dsKoef.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow drKoef in dsKoef.Tables[0].Rows)
                                {
                                    dsAllVety.Tables[0].ImportRow(drKoef);
                                }
                            }
                        }
                    }
                }
            }
            return dsAllVety;
        }


        /// <summary>
        /// NactiASpocitejMatriciSR_Inv - vrací spočítaná data
        /// </summary>
        protected VypocetniDataset_SR_INV NactiASpocitejMatriciSR_Inv(int iKodMatriceSR,
            int iKodVarianty, ArrayList Inv, ArrayList Roky, int  Akt_rok, int OBJEKT)
        {
            // Full investment calculation: structure, all coefficients, amounts for the chosen
            // years, then the recalculation. Each step works on the dataset returned by the step
            // before it.
            VypocetniDataset_SR_INV datasetSR;

            SR_NactiStrukturu_PolozkyAVzorce(out datasetSR, iKodMatriceSR, 
                iKodVarianty);

            // Uses the two-argument overload, which passes 0 as the object to usp_VratKoefProINV,
            // so the coefficients are not filtered by OBJEKT even though the amounts below are.
            datasetSR = SR_NactiVsechnyKoeficienty(datasetSR, iKodVarianty);
            
            // Fills oc and zaklad1 of the POL items from budget data; this must happen before
            // Prepocet_KVSR, which calculates from those values.
            datasetSR = NaplnDSData(iKodMatriceSR, datasetSR, iKodVarianty,
                Inv, Roky, Akt_rok, OBJEKT);

            // Prepocet_KVSR works on datasetSR in place, and the same instance is returned.
            new CVypocet_KVSR().Prepocet_KVSR(datasetSR);

            return datasetSR;
        }

        /// <summary>
        /// NactiASpocitejMatriciSR_Inv - vrací spočítaná data
        /// </summary>
        protected DataSet NactiASpocitejMatriciSR_Inv_Nova(int iKodMatriceSR,
            int iKodVarianty, ArrayList Inv, ArrayList Roky, int Akt_rok, int OBJEKT)
        {
            // Runs the single-column recalculation separately for actual years and for forecast
            // years, then adds the forecast oc onto the actual result item by item.
            DataSet skut = null;
            DataSet pred = null;
            ArrayList RokSkut = new ArrayList();
            ArrayList RokPred = new ArrayList();

            if (Roky.Count > 0)
            {
                // Every year from the first to the last entry of Roky is taken, even years not
                // listed. For Roky {2018, 2022} and Akt_rok 2020: RokSkut = 2018, 2019 and RokPred
                // = 2020, 2021, 2022. If Roky is empty, both lists stay empty and the two
                // calculations still run.
                for (int i = (int)Roky[0]; i <= (int)Roky[Roky.Count - 1]; i++)
                {
                    if (i < Akt_rok)
                        RokSkut.Add(i);
                    else
                        RokPred.Add(i);
                }
            }

            // The third argument tells the two calls apart (true for the actual years, false for
            // the forecast years); both use the same variant, matrix, Inv and Akt_rok.
            skut = ProvedPrepocetSRJenJedenSloupec(iKodVarianty, iKodMatriceSR, true, RokSkut, Inv, Akt_rok, true);
            pred = ProvedPrepocetSRJenJedenSloupec(iKodVarianty, iKodMatriceSR, false, RokPred, Inv, Akt_rok, true);

            // Merges by kod: each actual-year row gets the oc of the forecast row with the same
            // code added to it, for example 100 + 40 = 140. Forecast rows with no actual
            // counterpart do not reach the result, and actual rows with no forecast counterpart
            // keep their value.
            foreach (DataRow drSkut in skut.Tables[0].Rows)
            {
                DataRow[] drPred = pred.Tables[0].Select("kod = " + drSkut["kod"]);
                if (drPred.Length > 0)
                {
                    drSkut["oc"] = ((decimal)Convert.ToDecimal(drSkut["oc"]) + (decimal)Convert.ToDecimal(drPred[0]["oc"]));
                }
            }

            return skut;
        }



        /// <summary>
        /// SR_NactiStrukturu_PolozkyAVzorce
        /// </summary>
        protected void SR_NactiStrukturu_PolozkyAVzorce(
            out VypocetniDataset_SR_INV datasetSR, int iKodMatriceSR,
            int iKodVarianty)
        {
            // Same loading as the object variant, but for VypocetniDataset_SR_INV: it also carries
            // nepocitat_skutecnost and typ_psr, and reads formulas from r_sr_vzorce_inv.
            datasetSR = new VypocetniDataset_SR_INV();

            String[] pole_p = { "kod", "k_predch", "k_typ_sr", "setrid", 
            "typ_vypoctu", "nepocitat_skutecnost" };
            String dotaz_p = String.Format("k_sr={0} ORDER by setrid", iKodMatriceSR);

            String[] pole_typ = { "znacka", "nazev", "typ_psr" };

            DataSet dsPolozky = modulAspeServer.modulAspeSpravce.AspeAspe.
                VratVlastnostiZTabulky("c_sr_pol", pole_p, dotaz_p);

            String[] pole_p_vzorce = { "kod", "vzorec", "k_psr" };
            dotaz_p = String.Format("k_varianta = {0}", iKodVarianty);
            DataSet dsVzorce = modulAspeServer.modulAspeSpravce.
                AspeAspe.VratVlastnostiZTabulky("r_sr_vzorce_inv", pole_p_vzorce,
                dotaz_p);

            foreach (DataRow dr in dsPolozky.Tables[0].Rows)
            {
                DataRow drDataset_p = datasetSR.POL.NewPOLRow();

                drDataset_p["kod"] = (int)dr["kod"];
                drDataset_p["k_predch"] = dr["k_predch"];
                drDataset_p["typ_vypoctu"] = Convert.ToInt32(dr["typ_vypoctu"]);
                DataRow[] rows = dsVzorce.Tables[0].Select(String.Format(
                    "k_psr = {0}", (int)dr["kod"]));
                // Every formula with this item's k_psr is assigned in turn, so when there are
                // several, the last one returned stays in k_vzorec.
                foreach (DataRow drVzorce in rows)
                {
                    drDataset_p["k_vzorec"] = (int)drVzorce["kod"];
                }
                drDataset_p["nepocitat_skutecnost"] = dr["nepocitat_skutecnost"];
                DataRow drk = modulAspeServer.modulAspeSpravce.AspeAspe.
                    VratVlastnostiZTabulky("c_sr_typy", (int)dr["k_typ_sr"],
                    pole_typ).Tables[0].Rows[0];
                // Convert.ToString turns a DBNull sign into an empty string instead of throwing as
                // a direct cast would.
                drDataset_p["znacka"] = Convert.ToString(drk["znacka"]);

                drDataset_p["k_typ_sr"] = (int)dr["k_typ_sr"];
                // typ_psr is copied as read from c_sr_typy, so it may be DBNull.
                drDataset_p["typ_psr"] = drk["typ_psr"];

                try
                {
                    datasetSR.Tables["POL"].Rows.Add(drDataset_p);
                }
                catch (Exception ex)
                {
                    throw new Exception(StringResource.LoadStringCLI("strChybaKVSR"), ex);
                }
            }

            // k_psr is dropped only after the item loop, whose Select on k_psr needs the column;
            // moving this earlier would break that lookup.
            dsVzorce.Tables["r_sr_vzorce_inv"].Columns.Remove("k_psr");
            foreach (DataRow dtbr in dsVzorce.Tables["r_sr_vzorce_inv"].Rows)
            {
                datasetSR.Tables["r_sr_vzorce"].ImportRow(dtbr);                
            }

            foreach (DataRow drVzorce in datasetSR.r_sr_vzorce.Rows)
            {
                // Unlike the object variant, every POL row linked to the formula gets its text,
                // not only the first one.
                foreach (DataRow drPolozka in datasetSR.POL.Select("k_vzorec = " + drVzorce["kod"].ToString()))
                {
                    drPolozka["vzorec"] = drVzorce["vzorec"];
                }
            }   //foreach
        }   //SR_NactiStrukturu_PolozkyAVzorce

        /// <summary>
        /// SR_NactiVsechnyKoeficienty
        /// </summary>
        protected VypocetniDataset_SR_INV SR_NactiVsechnyKoeficienty(
            VypocetniDataset_SR_INV datasetSR, int iKodVarianty)
        {
            // Parameters are set by position, so the order returned by VratStoredParams must match
            // the procedure: variant first, object second.
            System.Data.SqlClient.SqlParameter[] rParams;
            rParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratKoefProINV");
            rParams[0].Value = iKodVarianty;
            // Object 0 is passed here; the overload below is identical except that it passes the
            // given object.
            rParams[1].Value = 0;
            DataSet rDataSet = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(
                "dbo.usp_VratKoefProINV", rParams);


            // Existing coefficients are cleared first, so calling this again on the same dataset
            // replaces them rather than adding duplicates.
            datasetSR.Tables["r_sr_koef"].Rows.Clear();
            foreach (DataRow dr in rDataSet.Tables[0].Rows)
            {
                datasetSR.Tables["r_sr_koef"].ImportRow(dr);
            }

            return datasetSR;
        }

        /// <summary>
        /// SR_NactiVsechnyKoeficienty
        /// </summary>
        protected VypocetniDataset_SR_INV SR_NactiVsechnyKoeficienty(
            VypocetniDataset_SR_INV datasetSR, int iKodVarianty, int objekt)
        {
            System.Data.SqlClient.SqlParameter[] rParams;
            rParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratKoefProINV");
            rParams[0].Value = iKodVarianty;
            // Passes the object code as the second procedure parameter; this is the only
            // difference from the overload above.
            rParams[1].Value = objekt;
            DataSet rDataSet = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(
                "dbo.usp_VratKoefProINV", rParams);


            datasetSR.Tables["r_sr_koef"].Rows.Clear();
            foreach (DataRow dr in rDataSet.Tables[0].Rows)
            {
                datasetSR.Tables["r_sr_koef"].ImportRow(dr);
            }

            return datasetSR;
        }


        /// <summary>
        /// NaplnDSData
        /// </summary>
        protected VypocetniDataset_SR_INV NaplnDSData(int iKodMatrice, 
            VypocetniDataset_SR_INV datasetSR, int iKodVarianty,
            ArrayList Inv, ArrayList Year, int Akt_rok, int OBJEKT)
        {
            // Writes the amounts into the first table of datasetSR, matching rows by kod = k_psr.
            // Actual years are loaded in one request and set as they are; each forecast year is
            // loaded on its own, raised by its inflation coefficients and added. If Year is empty,
            // nothing is changed.
            DataSet dsRok = new DataSet();
            DataSet dsVratRok = new DataSet();

            // rozdělím do dvou skupin objektů podle roku
            ArrayList rokSkut = new ArrayList();
            ArrayList rokPred = new ArrayList();

            if (Year.Count > 0)
            {
                // The split matches NactiASpocitejMatriciSR_Inv_Nova: for Year {2019, 2023} and
                // Akt_rok 2021, rokSkut = 2019, 2020 and rokPred = 2021, 2022, 2023, so the
                // current year counts as a forecast year.
                for (int i = (int)Year[0]; i <= (int)Year[Year.Count - 1]; i++)
                {
                    if (i < Akt_rok)
                        rokSkut.Add(i);
                    else
                        rokPred.Add(i);
                }

                // All actual years go into one request, so each row of ds1 already stands for the
                // combined actual amount of one item.
                DataSet ds1 = VratDataRozpoctu(iKodVarianty, iKodMatrice, Inv, rokSkut, OBJEKT);

                ds1.Tables[0].Columns.Add("zaklad1", typeof(decimal));

                foreach (DataRow dr in ds1.Tables[0].Rows)
                {
                    // Select(...)[0] throws IndexOutOfRangeException when a k_psr has no matching
                    // item, so every returned row must belong to an item of the loaded matrix.
                    DataRow drData = datasetSR.Tables[0].Select("kod=" + dr["k_psr"].ToString().Trim())[0];
                    if (dr["oc"] != DBNull.Value)
                    {
                        // Assigns rather than adds, so this sets the starting value of oc and
                        // zaklad1 for the item. A null amount gives 0, so the forecast additions
                        // below have a number to add to.
                        drData["oc"] = (decimal)dr["oc"];
                        drData["zaklad1"] = (decimal)dr["oc"];
                    }
                    else
                    {
                        drData["oc"] = 0;
                        drData["zaklad1"] = 0;
                    }
                }

                try
                {
                    if (rokPred.Count > 0)
                    {
                        // Each forecast year is loaded and inflated separately, because the
                        // inflation coefficients depend on how far the year is from Akt_rok.
                        for (int i = (int)rokPred[0]; i <= (int)rokPred[rokPred.Count - 1]; i++)
                        {
                            ArrayList roky = new ArrayList();
                            roky.Clear();
                            roky.Add(i);

                            // The list from Spocitej_Koef_Inflace holds percentage rates, applied
                            // below one after another; a null list leaves the year's amount as it
                            // is.
                            ArrayList koef_inflace = Spocitej_Koef_Inflace(Akt_rok, i);

                            ArrayList rok_pro_vypocet = new ArrayList();
                            rok_pro_vypocet.Add(i);

                            DataSet dsVypocet = VratDataRozpoctu(iKodVarianty, iKodMatrice, Inv, rok_pro_vypocet, OBJEKT);

                            // The column is added because the inflation step writes zaklad1 on the
                            // rows of dsVypocet.
                            dsVypocet.Tables[0].Columns.Add("zaklad1", typeof(decimal));

                            foreach (DataRow dr in dsVypocet.Tables[0].Rows)
                            {
                                DataRow drData = datasetSR.Tables[0].Select("kod=" + dr["k_psr"].ToString().Trim())[0];
                                if (dr["oc"] != DBNull.Value)
                                {
                                    if (koef_inflace != null && (decimal)dr["oc"] != 0)
                                    {
                                        // Rates compound: an oc of 1000 with rates [2, 3] becomes
                                        // 1000 × 1.02 = 1020, then 1020 × 1.03 = 1050.6. A zero
                                        // amount skips the loop, since it would stay zero anyway.
                                        for (int j = 0; j <= koef_inflace.Count - 1; j++)
                                        {
                                            dr["oc"] = (decimal)dr["oc"] * (new decimal(100) + (decimal)koef_inflace[j]) / new decimal(100);
                                            dr["zaklad1"] = (decimal)dr["oc"] * (new decimal(100) + (decimal)koef_inflace[j]) / new decimal(100);
                                        }
                                    }

                                    // Both sums grow by the inflated oc of this year. The cast of
                                    // the current sum needs oc and zaklad1 to be set already,
                                    // either by the actual-year pass or by an earlier forecast
                                    // year.
                                    drData["oc"] = ((decimal)drData["oc"] + (decimal)dr["oc"]);
                                    drData["zaklad1"] = ((decimal)drData["zaklad1"] + (decimal)dr["oc"]);
                                }
                                else
                                {
                                    // A null planned value adds nothing; a sum that is still
                                    // empty is set to zero.
                                    if (drData["oc"] == DBNull.Value) drData["oc"] = 0;
                                    if (drData["zaklad1"] == DBNull.Value) drData["zaklad1"] = 0;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                { throw; }
            }

            return datasetSR;
        }

        /// <summary>
        /// Runs the same steps as NaplnDSData on the given datasetSR and returns that same filled
        /// instance, typed as DataSet.
        /// </summary>
        protected DataSet VratSpocitanyDataSet(int iKodMatrice,
            VypocetniDataset_SR_INV datasetSR, int iKodVarianty,
            ArrayList Inv, ArrayList Year, int Akt_rok, int OBJEKT)
        {
            DataSet dsRok = new DataSet();
            DataSet dsVratRok = new DataSet();

            // rozdělím do dvou skupin objektů podle roku
            ArrayList rokSkut = new ArrayList();
            ArrayList rokPred = new ArrayList();

            if (Year.Count > 0)
            {
                for (int i = (int)Year[0]; i <= (int)Year[Year.Count - 1]; i++)
                {
                    if (i < Akt_rok)
                        rokSkut.Add(i);
                    else
                        rokPred.Add(i);
                }

                DataSet ds1 = VratDataRozpoctu(iKodVarianty, iKodMatrice, Inv, rokSkut, OBJEKT);

                ds1.Tables[0].Columns.Add("zaklad1", typeof(decimal));

                foreach (DataRow dr in ds1.Tables[0].Rows)
                {
                    DataRow drData = datasetSR.Tables[0].Select("kod=" + dr["k_psr"].ToString().Trim())[0];
                    if (dr["oc"] != DBNull.Value)
                    {
                        drData["oc"] = (decimal)dr["oc"];
                        drData["zaklad1"] = (decimal)dr["oc"];
                    }
                    else
                    {
                        drData["oc"] = 0;
                        drData["zaklad1"] = 0;
                    }
                }

                try
                {
                    if (rokPred.Count > 0)
                    {
                        for (int i = (int)rokPred[0]; i <= (int)rokPred[rokPred.Count - 1]; i++)
                        {
                            ArrayList roky = new ArrayList();
                            roky.Clear();
                            roky.Add(i);

                            ArrayList koef_inflace = Spocitej_Koef_Inflace(Akt_rok, i);

                            ArrayList rok_pro_vypocet = new ArrayList();
                            rok_pro_vypocet.Add(i);

                            DataSet dsVypocet = VratDataRozpoctu(iKodVarianty, iKodMatrice, Inv, rok_pro_vypocet, OBJEKT);

                            dsVypocet.Tables[0].Columns.Add("zaklad1", typeof(decimal));

                            foreach (DataRow dr in dsVypocet.Tables[0].Rows)
                            {
                                DataRow drData = datasetSR.Tables[0].Select("kod=" + dr["k_psr"].ToString().Trim())[0];
                                if (dr["oc"] != DBNull.Value)
                                {
                                    if (koef_inflace != null && (decimal)dr["oc"] != 0)
                                    {
                                        for (int j = 0; j <= koef_inflace.Count - 1; j++)
                                        {
                                            dr["oc"] = (decimal)dr["oc"] * (new decimal(100) + (decimal)koef_inflace[j]) / new decimal(100);
                                            dr["zaklad1"] = (decimal)dr["oc"] * (new decimal(100) + (decimal)koef_inflace[j]) / new decimal(100);
                                        }
                                    }

                                    drData["oc"] = ((decimal)drData["oc"] + (decimal)dr["oc"]);
                                    drData["zaklad1"] = ((decimal)drData["zaklad1"] + (decimal)dr["oc"]);
                                }
                                else
                                {
                                    if (drData["oc"] == DBNull.Value) drData["oc"] = 0;
                                    if (drData["zaklad1"] == DBNull.Value) drData["zaklad1"] = 0;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                { throw; }
            }

            return datasetSR;
        }

        /// <summary>
        /// náhradí položky z výkazu výměr tím co je v r_sr_psrkl a r_sr_vzorce_inv a přeposítá SR položky
        /// </summary>
        public string NahradVzorceAKoeficientyZKL(int k_varianta)
        {
            string strError = string.Empty;

            // smazání původních záznamů
            SqlParameter[] rParamsD;
            // Deletes the variant's existing SR formulas and coefficients before the new ones are
            // built, so the save below does not add to old records.
            rParamsD = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazVzorceAKoeficientySRinv");
            rParamsD[0].Value = k_varianta;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_SmazVzorceAKoeficientySRinv", rParamsD);

            // vzorce a koeficienty z KL
            SqlParameter[] rParams;
            // The procedure returns two tables: formulas, with znacka and k_typ_sr, and
            // coefficients, with k_typ_sr. Both are used for matching below.
            rParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratKoeficientyVzorceKL");
            rParams[0].Value = k_varianta;
            DataSet rDataSet = 
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(
                "usp_VratKoeficientyVzorceKL", rParams);

            // položky sčítané vzorcem
            rParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratKamenyVyscitaneVzorcemSRInv");
            // Loads the items of the variant that are summed by a formula; each of them gets
            // exactly one new formula row below.
            rParams[0].Value = k_varianta;
            DataSet rDataSet1;
            rDataSet1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(
                "usp_VratKamenyVyscitaneVzorcemSRInv", rParams);

            DataSet data = new DataSet();
            DataTable datatable = new DataTable();
            DataTable datatable1 = new DataTable();

            // tabulka vzorce
            datatable = rDataSet.Tables[0].Clone();
            datatable.Columns.Remove("k_typ_sr");
            datatable.Columns.Remove("znacka");
            datatable.TableName = "r_sr_vzorce_inv";

            // tabulka koeficientů
            datatable1 = rDataSet.Tables[1].Clone();
            datatable1.TableName = "r_sr_koef_inv";
            datatable1.Columns.Remove("k_typ_sr");

            data.Tables.Add(datatable);
            data.Tables.Add(datatable1);

            // The relation links each coefficient's k_vzorec to its formula's kod, so the saved
            // data keeps that parent–child link.
            data.Relations.Add("relvz_koef",
                data.Tables["r_sr_vzorce_inv"].Columns["kod"],
                data.Tables["r_sr_koef_inv"].Columns["k_vzorec"]);
            
            // Temporary codes count down from -1 (first item -1, second -2, and so on), so each
            // new formula has its own key and its coefficients point to it before the records are
            // saved.
            int kod = -1;
            foreach (DataRow dr in rDataSet1.Tables[0].Rows)
            {
                DataRow drVzorec = data.Tables[0].NewRow();
                data.Tables[0].Rows.Add(drVzorec);
                drVzorec["kod"] = kod;

                // je záznam v KL
                DataRow[] rows = rDataSet.Tables[0].Select("znacka = '" + dr["znacka"].ToString().Trim() + "'");
                
                // Items are matched to KL formulas by the trimmed sign, and the first match wins.
                // An item with no KL formula still gets a formula row, with empty text and no
                // coefficients.
                if (rows.Length == 0)
                {
                    // není záznam v KL
                    drVzorec["k_psr"] = dr["kod"];
                    drVzorec["k_varianta"] = k_varianta;
                    drVzorec["vzorec"] = string.Empty;
                }
                else
                {
                    // je záznam v KL
                    drVzorec["k_psr"] = dr["kod"];
                    drVzorec["vzorec"] = rows[0]["vzorec"];
                    drVzorec["k_varianta"] = k_varianta;

                    // Coefficients are picked by the item's k_typ_sr, not by the matched formula,
                    // so every KL coefficient row of that type is copied under this item's
                    // temporary code.
                    foreach (DataRow k_row in rDataSet.Tables[1].Select("k_typ_sr = " + dr["k_typ_sr"]))
                    {
                        DataRow drKoef = data.Tables[1].NewRow();
                        data.Tables[1].Rows.Add(drKoef);

                        drKoef["k_vzorec"] = kod;

                        drKoef["k_vety"] = k_row["k_vety"];
                        drKoef["typ_vety"] = k_row["typ_vety"];
                        drKoef["znacka"] = k_row["znacka"];
                        drKoef["koef"] = k_row["koef"];                        
                    }
                }

                kod--;
            }            

            // Saves the formula and coefficient tables together through ZalozNoveVetySRelaci with
            // the relation defined above.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(data, true);

            // strError is never changed in this method, so the caller always gets an empty string;
            // failures come back as exceptions.
            return strError;
        }
        /// <summary>
        /// vrací hodnoty bez rozpisu
        /// </summary>
        public DataSet VratDataKLbezRozpisu(int k_varianta)
        {
            DataSet ds = new DataSet();

            try
            {
                // Finds the r_strom node of type 11 for the variant; its kod, not the variant
                // code, is the procedure parameter. Rows[0] throws when no such node exists, and
                // that exception is caught below.
                int kod = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
               "select * from r_strom where k_vety="+k_varianta.ToString() +
                    " AND k_typ_uzlu=11 ").Tables[0].Rows[0]["kod"]);

                SqlParameter[] rParams;
                rParams = modulAspeServer.modulAspeSpravce.AspeTabulky.
                   VratStoredParams("usp_HodnotyPSRBezRozpisu");
                rParams[0].Value = kod;
                // The longer timeout covers only this procedure and is reset afterwards. Any
                // exception leaves ds as it stands, which can be an empty DataSet with no tables,
                // so callers must check Tables.Count.
                modulAspeServer.modulAspeSpravce.TimeOutNastav(7200);
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.
                        ProvedProceduruVracejiciData("usp_HodnotyPSRBezRozpisu", rParams);
                modulAspeServer.modulAspeSpravce.TimeOutReset();
            }
            catch
            { }

            return ds;
        }

        /// <summary>
        /// Same pattern as VratDataKLbezRozpisu, but the procedure takes the variant code directly,
        /// with no r_strom lookup.
        /// </summary>
        public DataSet VratDataKLbezRozpisuHGM(int k_varianta)
        {
            DataSet ds = new DataSet();

            try
            {
                SqlParameter[] rParams;
                rParams = modulAspeServer.modulAspeSpravce.AspeTabulky.
                   VratStoredParams("usp_VratDataImportHGMZPolozek_bez_Rozpisu");
                rParams[0].Value = k_varianta;
                modulAspeServer.modulAspeSpravce.TimeOutNastav(7200);
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.
                        ProvedProceduruVracejiciData("usp_VratDataImportHGMZPolozek_bez_Rozpisu", rParams);
                modulAspeServer.modulAspeSpravce.TimeOutReset();
            }
            catch
            { }

            return ds;
        }

        /// <summary>
        /// Unlike the two methods above, there is no try block and no timeout change, so procedure
        /// errors reach the caller.
        /// </summary>
        public DataSet VratDataKLHGM(int k_varianta)
        {
            DataSet ds = new DataSet();

               SqlParameter[] rParams;
                rParams = modulAspeServer.modulAspeSpravce.AspeTabulky.
                   VratStoredParams("usp_VratDataImportHGMZPolozek");
                rParams[0].Value = k_varianta;

                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.
                        ProvedProceduruVracejiciData("usp_VratDataImportHGMZPolozek", rParams);
            
            return ds;
        }


        /// <summary>
        /// vrací hodnoty z výkazu výměr
        /// </summary>
        public DataSet VratDataKL(int k_varianta)
        {
            DataSet ds = new DataSet();
            DataSet ds1= new DataSet();
            try
            {
                // Resolves the variant's type-11 tree node, whose kod is passed to
                // usp_HodnotyPSRPodleInv.
                int kod = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
               "select * from r_strom where k_vety="+k_varianta.ToString() +
                    " AND k_typ_uzlu=11 ").Tables[0].Rows[0]["kod"]);

                SqlParameter[] rParams;
                rParams = modulAspeServer.modulAspeSpravce.AspeTabulky.
                   VratStoredParams("usp_HodnotyPSRPodleInv");
                rParams[0].Value = kod;
                modulAspeServer.modulAspeSpravce.TimeOutNastav(7200);
                ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.
                        ProvedProceduruVracejiciData("usp_HodnotyPSRPodleInv", rParams);
                modulAspeServer.modulAspeSpravce.TimeOutReset();

                // With an empty result, ds gets no tables; the Select below then throws, the catch
                // swallows it, and finally returns a copy of the empty procedure result.
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    modulAspeServer.modulAspeSpravce.VratVariantu(k_varianta);

                    DataTable dt = new DataTable();
                    dt.Columns.Add("k_etapa", typeof(int));
                    dt.Columns.Add("rok", typeof(int));
                    dt.Columns.Add("k_typ_sr", typeof(int));
                    dt.Columns.Add("k_investor", typeof(int));

                    // Rows lacking a stage or SR type are only marked Deleted, and marked rows
                    // stay in the collection, so indexing by i remains valid. AcceptChanges then
                    // removes them before the loop below.
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        DataRow drData = ds1.Tables[0].Rows[i];

                        if (drData["k_etapa"] == DBNull.Value || drData["k_typ_sr"] == DBNull.Value)
                        {
                            ds1.Tables[0].Rows[i].Delete();
                        }
                    }
                    ds1.AcceptChanges();

                    // Collects each distinct combination of stage, year, SR type and investor
                    // once, and only when oc or oc_mena is non-zero. A null investor is matched
                    // with "is null", because "=" never matches DBNull in a DataTable filter.
                    foreach (DataRow dr in ds1.Tables[0].Rows)
                    {
                        string where = string.Empty;
                        if (dr["k_investor"] != DBNull.Value)
                        {
                            where =
                            "k_etapa=" + dr["k_etapa"] +
                            " and rok=" + dr["rok"] +
                            " and k_typ_sr=" + dr["k_typ_sr"] +
                            " and k_investor=" + dr["k_investor"];
                        }
                        else
                        {
                            where =
                            "k_etapa=" + dr["k_etapa"] +
                            " and rok=" + dr["rok"] +
                            " and k_typ_sr=" + dr["k_typ_sr"] +
                            " and k_investor is null";
                        }

                        if (dt.Select(where).Length == 0)
                        {
                            if (Convert.ToDecimal(dr["oc"]) != 0 ||
                                Convert.ToDecimal(dr["oc_mena"]) != 0)
                            {
                                DataRow drn = dt.NewRow();
                                drn["k_etapa"] = dr["k_etapa"];
                                drn["rok"] = dr["rok"];
                                drn["k_typ_sr"] = dr["k_typ_sr"];
                                drn["k_investor"] = dr["k_investor"];
                                dt.Rows.Add(drn);
                            }
                        }
                    }

                    DataSet dataSet = new DataSet();
                    dataSet.Tables.Add(dt);
                    // The result is a copy of the cleaned procedure rows; the investor filling
                    // below changes this copy, not ds1.
                    ds = ds1.Copy();
                }                

                // Rows without an investor take it from the variant object with the same stage.
                // Select(...)[0] throws when no object has that stage, and the outer catch then
                // ends the filling for the remaining rows.
                DataRow[] drs = ds.Tables[0].Select("k_investor is null");
                if (drs.Length > 0)
                {
                    DataSet dsObjektyVarianty = VratInvestoryPodleObjektuVarianty(k_varianta);
                    foreach (DataRow dr in drs)
                    {
                        DataRow drObj = dsObjektyVarianty.Tables[0].Select("k_etapa = " + dr["k_etapa"])[0];
                        if (drObj["k_investor"] != DBNull.Value)
                        {
                            dr["k_investor"] = drObj["k_investor"];
                        }
                    }
                }
            }
            catch (Exception)
            { }
            finally
            {
                // When no result was prepared, the finally block returns a copy of the procedure
                // result, which after a failure holds what was loaded before the failure.
                if (ds.Tables.Count == 0) ds = ds1.Copy();
            }

            return ds;
        }


        /// <summary>
        /// Returns the variant's lowest-level objects: those whose k_kod appears as no row's
        /// k_predch, keeping only kod, znacka and nazev.
        /// </summary>
        public DataSet VratObjektyNejnizsiUrovniVarianty(int k_varianta)
        {
            DataSet ds = VratObjektyVarianty(k_varianta);

            DataSet dsNejnizsi = new DataSet();
            dsNejnizsi.Tables.Add();
            // Columns added without a type are string columns, so values copied in are stored as
            // text.
            dsNejnizsi.Tables[0].Columns.Add("kod");
            dsNejnizsi.Tables[0].Columns.Add("znacka");
            dsNejnizsi.Tables[0].Columns.Add("nazev");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // One Select over all objects is run for each object, so the check looks at the
                // whole table every time.
                if (ds.Tables[0].Select("k_predch=" + dr["k_kod"]).Length == 0)
                {
                    DataRow drn = dsNejnizsi.Tables[0].NewRow();
                    drn["kod"] = dr["kod"];
                    drn["nazev"] = dr["nazev"];
                    drn["znacka"] = dr["znacka"];
                    dsNejnizsi.Tables[0].Rows.Add(drn);                    
                }
            }

            return dsNejnizsi;
        }


        #endregion


    }   //class modulSR

}   //namespace
