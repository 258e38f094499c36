/*
 * Recalculates a construction-work budget variant through CVypocet_KVSR, and stores formulas and
 * their coefficients for budget items. ProvedPrepocetSRJenJedenSloupec reads amounts from
 * dbo.usp_VratDataRozpoctu_2 and writes them into the oc and zaklad1 columns of the dataset that
 * SR_NactiStrukturu_PolozkyAVzorce loads, then runs Prepocet_KVSR. It either returns the
 * actual-cost result directly, or sums per-object results and feeds those sums into a second
 * whole-variant recalculation as fixed values. KontrolujVzorec checks a formula's tokens against
 * item tags in the database. The UlozVzorce overloads, UlozVzorce2 and UlozVzorceJenProStavbu
 * upsert a formula row in r_sr_vzorce_inv for each ht_vzorce entry and then replace its
 * coefficient rows, deleting before inserting.
 */
#pragma warning disable IDE1006
#pragma warning disable CS0219
#pragma warning disable CS0105
#pragma warning disable CS8602

using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Runtime.Remoting.Contexts;
using System.Linq;
using System.Data.SqlClient;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR;
using System.Runtime.Remoting.Services;



namespace AspeServer.Jadro
{
    /// <summary>
    /// Práce se soupisem stavebních prací.
    /// </summary>
    public partial class modulSR : Modul, ImodulSR
    {
        /// <summary>
        /// Builds the result in one of three ways chosen by the flags. With pocitame_skutecnost it
        /// computes from actual values for all years at once. Otherwise, with upravovat_plan it
        /// computes year by year with inflation applied, and without it all years are computed
        /// together, one pass per lowest-level object. Both non-actual paths run two passes. The
        /// first is a per-object pass whose item totals are summed. The second is a whole-variant
        /// pass (object 0) in which items of typ_psr 0 with typ_vypoctu 0 or 1 take those sums as
        /// fixed values instead of being evaluated by formula.
        /// </summary>
        private System.Data.DataSet ProvedPrepocetSRJenJedenSloupec(int k_varianta, int inv_rozpocet, bool pocitame_skutecnost, System.Collections.ArrayList roky, System.Collections.ArrayList investori, int akt_rok, bool upravovat_plan)
        {
            // Accumulator of the per-object pass: the first recalculated object is copied whole,
            // and later objects add their non-zero oc to it by kod.
            System.Data.DataSet ds_spravne = null;
            // Budget items of the variant; its oc column, added below, receives the summed
            // per-object totals, which the no-plan path reads back as fixed values in its second
            // pass.
            System.Data.DataSet pocatecni_stav = VratPolozkyRozpoctu_neXML(k_varianta, inv_rozpocet);
            pocatecni_stav.Tables[0].Columns.Add("oc", typeof(decimal));
            // Accumulator of the per-year second pass in the upravovat_plan path; it becomes the
            // returned dataset when at least one year was processed.
            System.Data.DataSet ds_spravne_skutecnost = null;


            
            // One calculator instance serves every Prepocet_KVSR call in this method.
            CVypocet_KVSR vypocet_sr = new CVypocet_KVSR();

            // Parameter slots used below: 0 variant, 1 budget, 2 investor list, 3 year list, 4
            // object code, which is set to 0 for the whole-variant queries.
            SqlParameter[] par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDataRozpoctu_2");
            par[0].Value = (int)k_varianta;
            par[1].Value = (int)inv_rozpocet;
            AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR_INV ds_sr;

            // Initial structure load. The actual-cost path and the second passes reload it, while
            // the per-object loops keep passing this instance through SR_NactiVsechnyKoeficienty.
            SR_NactiStrukturu_PolozkyAVzorce(out ds_sr, inv_rozpocet, k_varianta);

            // Zacina vypocet SR
            System.Data.DataSet ds_vys_local = null;
            SQLIntListCreator iList;
            // Actual-cost path: one whole-variant query over all requested years, and the
            // recalculated ds_sr itself is the result.
            if (pocitame_skutecnost)
            {
                SR_NactiStrukturu_PolozkyAVzorce(out ds_sr, inv_rozpocet, k_varianta);
                ds_sr = SR_NactiVsechnyKoeficienty(ds_sr, k_varianta, 0);
                iList = new SQLIntListCreator();

                // Investor codes of 0 are left out of the list, and par[2] is filled only when
                // that parameter slot is not null; the same rule is repeated in every query below.
                if (par[2] != null)
                {
                    for (int y = 0; y < investori.Count; y++)
                    {
                        if (System.Convert.ToInt32(investori[y]) != 0)
                        {
                            iList.AddValue(System.Convert.ToInt32(investori[y]));
                        }
                    }
                    par[2].Value = iList.GetList();
                }
                iList = new SQLIntListCreator();
                // Object code 0 asks for data of the whole variant rather than one object.
                par[4].Value = 0;
                if (par[3] != null)
                {
                    for (int y = 0; y < roky.Count; y++)
                    {
                        iList.AddValue(System.Convert.ToInt32(roky[y].ToString()));
                    }
                    par[3].Value = iList.GetList();
                }
                ds_vys_local = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDataRozpoctu_2", par);


                // Formula-driven budget items (typ_vypoctu 0) flagged nepocitat_skutecnost lose
                // their formula in ds_sr and become value items (typ_vypoctu 1). Prepocet_KVSR
                // then takes the actual amount written below instead of evaluating the formula.
                foreach (System.Data.DataRow row in pocatecni_stav.Tables[0].Select("typ_vypoctu = 0 and nepocitat_skutecnost = 1"))
                {

                    foreach (System.Data.DataRow row_ds_sr in ds_sr.Tables[0].Select("kod = " + row["kod"]))
                    {
                        row_ds_sr["k_vzorec"] = System.DBNull.Value;
                        row_ds_sr["vzorec"] = System.DBNull.Value;
                        row_ds_sr["typ_vypoctu"] = 1;

                    }
                    
                }
                    foreach (System.Data.DataRow row in ds_vys_local.Tables[0].Rows)
                {
                    // Assumes every k_psr the procedure returns has a row in ds_sr, because
                    // indexing [0] on an empty selection would throw. A missing actual value is
                    // written as 0 into both oc and zaklad1.
                    System.Data.DataRow row_ds_sr = ds_sr.Tables[0].Select("kod=" + row["k_psr"].ToString().Trim())[0];

                    if (row["oc_skutecnost"] != System.DBNull.Value)
                    {
                        row_ds_sr["oc"] = (decimal)row["oc_skutecnost"];
                        row_ds_sr["zaklad1"] = (decimal)row["oc_skutecnost"];
                    }
                    else
                    {
                        row_ds_sr["oc"] = 0;
                        row_ds_sr["zaklad1"] = 0;
                    }
                }
                // Evaluates the remaining formulas from the actual amounts just written.
                vypocet_sr.Prepocet_KVSR(ds_sr);
                // The recalculated dataset itself, not a copy, becomes the result.
                pocatecni_stav = ds_sr;

            }
            else
            {
                // Lowest-level objects of the variant; each is recalculated on its own and the
                // totals are summed.
                System.Data.DataSet ds_obj_nejnizsi_uroven = this.VratObjektyNejnizsiUrovniVarianty(k_varianta);
                // Special processing for rozpocet + planovani. (this option to do update from plans to actual )
                if (upravovat_plan)
                {
                    // Years are processed one at a time so each year's amounts can be inflated by
                    // its own coefficients. ds_spravne is not reset between years, so its rows
                    // keep accumulating across years except where the transfer to the second pass
                    // zeroes them.
                    for (int y = 0; y < roky.Count; y++)
                    {// Cyklus pres jednotlive roky

                        foreach (System.Data.DataRow row in ds_obj_nejnizsi_uroven.Tables[0].Rows)
                        {                            
                            int k_sr = System.Convert.ToInt32(row["kod"]);
                            // Loads this object's coefficients into ds_sr; the query below then
                            // asks for this object and only year y.
                            ds_sr = SR_NactiVsechnyKoeficienty(ds_sr, k_varianta, k_sr);
                            iList = new SQLIntListCreator();
                            if (par[2] != null)
                            {
                                for (int j = 0; j < investori.Count; j++)
                                {
                                    if (System.Convert.ToInt32(investori[j]) != 0)
                                    {
                                        iList.AddValue(System.Convert.ToInt32(investori[j]));
                                    }
                                }
                                par[2].Value = iList.GetList();
                            }
                            iList = new SQLIntListCreator();
                            par[4].Value = k_sr;
                            if (par[3] != null)
                            {
                                iList.AddValue(System.Convert.ToInt32(roky[y].ToString()));
                                par[3].Value = iList.GetList();
                            }
                            ds_vys_local = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDataRozpoctu_2", par);

                            ArrayList koeficienty_ch;
                            // Inflation percentages between akt_rok and the year being processed,
                            // applied one after another below.
                            koeficienty_ch = Spocitej_Koef_Inflace(akt_rok, (int)roky[y]);



                            foreach (System.Data.DataRow trow in ds_vys_local.Tables[0].Rows)
                            {
                                // Compounds each percentage onto a non-null oc. With percentages 2
                                // and 3, 1000 becomes 1000*102/100 = 1020, then 1020*103/100 =
                                // 1050.6. A null oc stops the loop at once and is later written as
                                // 0.
                                for (int j = 0; trow["oc"] != System.DBNull.Value && j < koeficienty_ch.Count; j++)
                                {
                                    trow["oc"] = (decimal)trow["oc"] * (100 + (decimal)koeficienty_ch[j]) / 100;                                                                                                    
                                }
                                
                            }


                            foreach (System.Data.DataRow row1 in ds_vys_local.Tables[0].Rows)
                            {
                                System.Data.DataRow row_ds_sr = ds_sr.Tables[0].Select("kod=" + row1["k_psr"].ToString().Trim())[0];

                                if (row1["oc"] != System.DBNull.Value)
                                {
                                    row_ds_sr["oc"] = (decimal)row1["oc"];
                                    row_ds_sr["zaklad1"] = (decimal)row1["oc"];
                                }
                                else
                                {
                                    row_ds_sr["oc"] = 0;
                                    row_ds_sr["zaklad1"] = 0;
                                }
                            }
                            // Evaluates the formulas in ds_sr from the oc and zaklad1 values just
                            // written for this object and year.
                            vypocet_sr.Prepocet_KVSR(ds_sr);

                            // zde dame do prvniho vzorce
                            if (ds_spravne == null)
                            {
                                // The first object's result is copied whole as the accumulator.
                                // Its non-zero oc, zaklad1 and oc_mena in ds_sr are then zeroed,
                                // so the next object starts from zero and Select("oc<>0") picks up
                                // only that object's own values.
                                ds_spravne = (System.Data.DataSet)ds_sr.Copy();
                                foreach (System.Data.DataRow prr in ds_sr.Tables[0].Select("oc<>0"))
                                {
                                    prr["oc"] = 0; // Zero totals.
                                    prr["zaklad1"] = 0;
                                    prr["oc_mena"] = 0;
                                }
                            }
                            else
                            {
                                foreach (System.Data.DataRow trr in ds_sr.Tables[0].Select("oc<>0"))
                                {
                                    // Adds this object's oc to the accumulator row with the same
                                    // kod, and a kod missing from ds_spravne would make [0] throw.
                                    // For example, 1200 already summed plus 300 gives 1500, and
                                    // the source row is then zeroed.
                                    System.Data.DataRow prztb = ds_spravne.Tables[0].Select("kod=" + trr["kod"])[0];
                                    prztb["oc"] = System.Convert.ToDecimal(prztb["oc"]) + System.Convert.ToDecimal(trr["oc"]);
                                    trr["oc_mena"] = 0;
                                    trr["oc"] = 0;
                                    trr["zaklad1"] = 0;
                                }
                            }
                        }
                        // Vysledky v jednotlivych rocnich prepisou puvodni rozpocet
                        foreach (System.Data.DataRow row in ds_spravne.Tables[0].Rows)
                        {
                            // Copies the accumulated oc into the budget items by kod; budget items
                            // without a matching kod keep their value.
                            foreach (System.Data.DataRow row1 in pocatecni_stav.Tables[0].Select("kod = " + row["kod"]))
                            {
                                row1["oc"] = row["oc"];
                            }
                        }

                        // Zde dame do druheho vzorce
                        SR_NactiStrukturu_PolozkyAVzorce(out ds_sr, inv_rozpocet, k_varianta);
                        // Second pass for year y: a fresh structure with whole-variant
                        // coefficients, queried with object code 0 and only year y, then inflated
                        // the same way as the per-object amounts.
                        ds_sr = SR_NactiVsechnyKoeficienty(ds_sr, k_varianta, 0);
                        iList = new SQLIntListCreator();
                        if (par[2] != null)
                        {
                            for (int j = 0; j < investori.Count; j++)
                            {
                                if (System.Convert.ToInt32(investori[j]) != 0)
                                {
                                    iList.AddValue(System.Convert.ToInt32(investori[j]));
                                }
                            }
                            par[2].Value = iList.GetList();
                        }
                        iList = new SQLIntListCreator();
                        par[4].Value = 0;
                        if (par[3] != null)
                        {
                            iList.AddValue(System.Convert.ToInt32(roky[y].ToString()));
                            par[3].Value = iList.GetList();
                        }
                        ds_vys_local = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDataRozpoctu_2", par);

                        ArrayList koeficienty_rok;
                        koeficienty_rok = Spocitej_Koef_Inflace(akt_rok, (int)roky[y]);



                        // Same compounding as in the per-object pass, now applied to the
                        // whole-variant amounts of year y.
                        foreach (System.Data.DataRow trow in ds_vys_local.Tables[0].Rows)
                        {
                            for (int j = 0; trow["oc"] != System.DBNull.Value && j < koeficienty_rok.Count; j++)
                            {
                                trow["oc"] = (decimal)trow["oc"] * (100 + (decimal)koeficienty_rok[j]) / 100;
                            }

                        }

                        foreach (System.Data.DataRow row1 in ds_vys_local.Tables[0].Rows)
                        {
                            System.Data.DataRow row_ds_sr = ds_sr.Tables[0].Select("kod=" + row1["k_psr"].ToString().Trim())[0];

                            if (row1["oc"] != System.DBNull.Value)
                            {
                                row_ds_sr["oc"] = (decimal)row1["oc"];
                                row_ds_sr["zaklad1"] = (decimal)row1["oc"];
                            }
                            else
                            {
                                row_ds_sr["oc"] = 0;
                                row_ds_sr["zaklad1"] = 0;
                            }
                        }

                        // zde opravit oceneni v polozkach ktere pozaduje i misto vypocet vzorcem, naplnit do vzorce hodnotu VC misto vzorce
                        foreach (System.Data.DataRow row in ds_spravne.Tables[0].Select("(typ_psr =0) and ((typ_vypoctu = 0) or (typ_vypoctu = 1))"))
                        {
                            // Items of typ_psr 0 with typ_vypoctu 0 or 1 take the accumulated
                            // per-object total as a fixed value with no formula. The accumulator
                            // row is zeroed after the transfer, so for the next year these items
                            // start summing from 0 again.
                            foreach (System.Data.DataRow row1 in ds_sr.Tables[0].Select("kod = " + row["kod"]))
                            {
                                row1["typ_vypoctu"] = 1;
                                row1["vzorec"] = System.DBNull.Value;  // Neparsovat.
                                row1["k_vzorec"] = System.DBNull.Value;  // Neparsovat.
                                row1["oc"] = row["oc"];
                                row1["zaklad1"] = row["oc"];

                                row["oc"] = 0;
                                row["zaklad1"] = 0;
                            }
                        }
                        // Recalculates with the fixed values in place, and items that still carry
                        // formulas are evaluated from them.
                        vypocet_sr.Prepocet_KVSR(ds_sr);
                        if (ds_spravne_skutecnost == null)
                        {
                            // The first year's result becomes the per-year accumulator, and the
                            // rows of ds_sr with a non-zero oc or zaklad1 are then zeroed.
                            ds_spravne_skutecnost = (System.Data.DataSet)ds_sr.Copy();
                            foreach (System.Data.DataRow trr in ds_sr.Tables[0].Select("oc<>0 or zaklad1<>0"))
                            {
                                trr["oc"] = 0; // zero totals.
                                trr["zaklad1"] = 0;
                            }

                        }
                        else
                        {
                            foreach (System.Data.DataRow trr in ds_sr.Tables[0].Select("oc<>0"))
                            {
                                // Later years add their oc to every accumulator row with the same
                                // kod. The direct (decimal) casts here expect both values to be
                                // non-null decimals.
                                foreach (System.Data.DataRow prztb in ds_spravne_skutecnost.Tables[0].Select("kod=" + trr["kod"]))
                                {
                                    prztb["oc"] = (decimal)prztb["oc"] + (decimal)trr["oc"];
                                }
                                trr["oc"] = 0;
                                trr["zaklad1"] = 0;


                            }
                        }


                    }
                    // When roky is empty the year loop never runs, and a copy of the structure
                    // from the initial load is returned.
                    if (ds_spravne_skutecnost != null)
                        pocatecni_stav = (System.Data.DataSet)ds_spravne_skutecnost.Copy();
                    else
                        pocatecni_stav = (System.Data.DataSet)ds_sr.Copy();
                }

                else
                {

                    // No-plan path: each lowest-level object is queried for all years together,
                    // with no inflation applied.
                    foreach (System.Data.DataRow row_var in ds_obj_nejnizsi_uroven.Tables[0].Rows)
                    {
                        int k_sr = System.Convert.ToInt32(((System.Data.DataRow)row_var)["kod"]);
                        // Nacti vypocetni data s danyma podminkama
                        ds_sr = SR_NactiVsechnyKoeficienty(ds_sr, k_varianta, k_sr); // nacitej soupis a koeficienty
                        par[0].Value = (int)k_varianta;
                        par[1].Value = (int)inv_rozpocet;
                        iList = new SQLIntListCreator();
                        ds_vys_local = new System.Data.DataSet();
                        if (par[2] != null)
                        {
                            for (int y = 0; y < investori.Count; y++)
                            {
                                if (System.Convert.ToInt32(investori[y]) != 0)
                                {
                                    iList.AddValue(System.Convert.ToInt32(investori[y]));
                                }
                            }
                            par[2].Value = iList.GetList();
                        }
                        iList = new SQLIntListCreator();
                        // Restricts the query to the current object; the year list below holds
                        // every requested year.
                        par[4].Value = k_sr;
                        if (par[3] != null)
                        {
                            for (int y = 0; y < roky.Count; y++)
                            {

                                iList.AddValue(System.Convert.ToInt32(roky[y].ToString()));
                            }
                            par[3].Value = iList.GetList();
                        }
                        ds_vys_local = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDataRozpoctu_2", par);
                        foreach (System.Data.DataRow row in ds_vys_local.Tables[0].Rows)
                        {
                            // Every returned row is written: a non-null oc goes into oc and
                            // zaklad1, and a null one sets both to 0.
                            System.Data.DataRow row_ds_sr = ds_sr.Tables[0].Select("kod=" + row["k_psr"].ToString().Trim())[0];
                            // uloz polozku jen pokud ma nejake hodnoty z VV
                            if (row["oc"] != System.DBNull.Value)
                            {
                                row_ds_sr["oc"] = (decimal)row["oc"];
                                row_ds_sr["zaklad1"] = (decimal)row["oc"];
                            }
                            else
                            {
                                row_ds_sr["oc"] = 0;
                                row_ds_sr["zaklad1"] = 0;
                            }

                        }
                       
                        // Evaluates this object's formulas before its totals are added to the
                        // accumulator.
                        vypocet_sr.Prepocet_KVSR(ds_sr);

                        // zde dame do prvniho vzorce
                        if (ds_spravne == null)
                        {
                            // Same accumulation as in the plan path: the first object is copied
                            // whole, and its non-zero amounts in ds_sr are cleared for the next
                            // object.
                            ds_spravne = (System.Data.DataSet)ds_sr.Copy();
                            foreach (System.Data.DataRow prr in ds_sr.Tables[0].Select("oc<>0"))
                            {
                                prr["oc"] = 0; // nuluj soucty
                                prr["zaklad1"] = 0;
                                prr["oc_mena"] = 0;
                            }

                        }
                        else
                        {
                            foreach (System.Data.DataRow trr in ds_sr.Tables[0].Select("oc<>0"))
                            {
                                // Adds the object's oc to the accumulator by kod and clears the
                                // source row, so the next object's Select("oc<>0") sees only its
                                // own values.
                                System.Data.DataRow prztb = ds_spravne.Tables[0].Select("kod=" + trr["kod"])[0];
                                prztb["oc"] = System.Convert.ToDecimal(prztb["oc"]) + System.Convert.ToDecimal(trr["oc"]);
                                trr["oc"] = 0; // v nasledujici smycce pujde pres nenulove hodnoty
                                trr["zaklad1"] = 0;
                                trr["oc_mena"] = 0; ;
                            }
                        }


                    }
                    // zde dame OC z prvniho vzorce do 2. VC stavebni prace + ostatni
                    foreach (System.Data.DataRow row in ds_spravne.Tables[0].Rows)
                    {
                        // Copies the per-object sums into the budget items by kod, and they are
                        // read back below as fixed values.
                        foreach (System.Data.DataRow row1 in pocatecni_stav.Tables[0].Select("kod = " + row["kod"]))
                        {
                            row1["oc"] = row["oc"];
                        }
                    }



                    // Second pass: the structure is reloaded with whole-variant coefficients
                    // (object 0), and all years are fetched in one query.
                    SR_NactiStrukturu_PolozkyAVzorce(out ds_sr, inv_rozpocet, k_varianta);
                    ds_sr = SR_NactiVsechnyKoeficienty(ds_sr, k_varianta, 0);
                    iList = new SQLIntListCreator();
                    if (par[2] != null)
                    {
                        for (int y = 0; y < investori.Count; y++)
                        {
                            if (System.Convert.ToInt32(investori[y]) != 0)
                            {
                                iList.AddValue(System.Convert.ToInt32(investori[y]));
                            }
                        }
                        par[2].Value = iList.GetList();
                    }
                    iList = new SQLIntListCreator();
                    par[4].Value = 0;
                    if (par[3] != null)
                    {
                        for (int y = 0; y < roky.Count; y++)
                        {
                            iList.AddValue(System.Convert.ToInt32(roky[y].ToString()));
                        }
                        par[3].Value = iList.GetList();
                    }
                    ds_vys_local = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDataRozpoctu_2", par);
                    foreach (System.Data.DataRow row in ds_vys_local.Tables[0].Rows)
                    {
                        // Unlike the per-object loop, oc is copied exactly as returned, so a null
                        // stays null, and every ds_sr row with that kod is updated.
                        foreach (System.Data.DataRow row1 in ds_sr.Tables[0].Select("kod = " + row["k_psr"]))
                        {
                            row1["oc"] = row["oc"];
                            row1["zaklad1"] = row["oc"];
                        }
                    }
                    // zde opravit oceneni v polozkach ktere pozaduje i misto vypocet vzorcem, naplnit do vzorce hodnotu VC misto vzorce
                    foreach (System.Data.DataRow row in pocatecni_stav.Tables[0].Select("(typ_psr = 0) and ((typ_vypoctu = 0) or(typ_vypoctu = 1))"))
                    {
                        // Budget items of typ_psr 0 with typ_vypoctu 0 or 1 take their summed
                        // per-object oc as a fixed value with no formula, which overrides the
                        // whole-variant amount just written.
                        foreach (System.Data.DataRow row1 in ds_sr.Tables[0].Select("kod = " + row["kod"]))
                        {
                            row1["typ_vypoctu"] = 1;
                            row1["vzorec"] = System.DBNull.Value;  // Neparsovat.
                            row1["k_vzorec"] = System.DBNull.Value;  // Neparsovat.
                            row1["oc"] = row["oc"];
                            row1["zaklad1"] = row["oc"];
                        }
                    }
                    // Final recalculation, in which formula items are evaluated on top of the
                    // fixed per-object sums.
                    vypocet_sr.Prepocet_KVSR(ds_sr);
                   
                    pocatecni_stav = (System.Data.DataSet)ds_sr.Copy();

                }

            }
            // Every path reassigns pocatecni_stav, so the result is a recalculated ds_sr or a copy
            // of one, never the initial budget items.
            return pocatecni_stav;
        }


        /// <summary>
        /// Kontroluje syntaxi vzorce a vzájemnou existenci vlivem ukládání vzorců po stavbách.
        /// </summary>
        /// <param name="polozka">Položka stavebního reportu.</param>
        /// <param name="vzorec">Testovaný vzorec.</param>
        /// <param name="sr">Id stavebního reportu.</param>
        /// <param name="ht_vzorce">Hashtable s ještě neuloženýmy vzorci.</param>
        /// <returns>Důvod nesprávnosti vzorce.</returns>
        private string KontrolujVzorec(int polozka, string vzorec, int sr, System.Collections.Hashtable ht_vzorce)
        {
            // Returns an empty string when every token passes, or else the first error message
            // found. A token passes if it is empty, starts with '{', or converts to a decimal. Any
            // other token must match the tag (znacka) of an item in report sr, and must not be
            // among the tags usp_VratPredchudcePolozkySR returns for the checked item. For
            // example, "[A]+2*{x}" splits into "", "A", "", "2", "{x}", so only "A" reaches the
            // database.
            string chyba = string.Empty;
            // Braces are not separators, so a "{...}" token stays whole and is then skipped by the
            // StartsWith check.
            char[] oddelovace = { '+', '-', '/', '*', '[', ']', '(', ')' };
            string[] znacky_ve_vzorci = vzorec.Split(oddelovace);
            // Tag of the item being checked, found through its type in c_sr_typy; ToString is
            // called on the lookup result, so the item must exist.
            string sqlString = string.Format("select znacka from c_sr_typy where kod = (select k_typ_sr from c_sr_pol where kod = {0})", polozka);
            string znacka_polozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlString).ToString();
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPredchudcePolozkySR");
            parametry[0].Value = znacka_polozky;
            parametry[1].Value = sr;
            System.Data.DataSet dsPredchudci = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPredchudcePolozkySR", parametry);
            if (dsPredchudci.Tables[0].Rows.Count > 0) // pokud se najdou predchudci data se udeseti
                dsPredchudci.Tables[0].PrimaryKey = new System.Data.DataColumn[] { dsPredchudci.Tables[0].Columns["znacka"] }; // pro rychle hledani


            // projit vsechny slozky vzorce a najit pro ne odpovidajici sloupce v databazi
            for (int i = 0; i < znacky_ve_vzorci.Length; i++)
            {
                if (string.Compare(znacky_ve_vzorci[i], "") != 0)
                {
                    if (!znacky_ve_vzorci[i].StartsWith("{"))
                    {
                        try
                        {
                            // Convert.ToDecimal follows the current culture, so which number forms
                            // count as constants depends on it; a failure sends the token to the
                            // item lookup.
                            Convert.ToDecimal(znacky_ve_vzorci[i]);
                        }
                        catch
                        {
                            // Looks for an item of report sr whose type carries the token as its
                            // tag; single quotes in the token are doubled for the SQL literal.
                            sqlString = string.Format("select p.kod,p.typ_vypoctu from c_sr_pol p,c_sr_typy t where p.k_sr ={0} and p.k_typ_sr = t.kod and t.znacka = '{1}'", sr, znacky_ve_vzorci[i].Trim().Replace("'", "''"));
                            if (modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlString).Tables[0].Rows.Count <= 0)
                            {
                                // Unknown tag: the message joins three resource strings with the
                                // token, the whole formula and the checked item's tag.
                                chyba = StringResource.LoadStringCLI("strSRChybaVzorce1") + znacky_ve_vzorci[i].ToString().Trim() + StringResource.LoadStringCLI("strSRVzorec") + vzorec + StringResource.LoadStringCLI("strSRPolozka") + znacka_polozky;
                                return chyba;
                            }
                            else
                            {
                                // Rows.Find needs a primary key, which is set only when
                                // predecessors were returned, so the length check skips Find on an
                                // empty result without a key.
                                if (dsPredchudci.Tables[0].PrimaryKey.Length > 0 && dsPredchudci.Tables[0].Rows.Find(znacky_ve_vzorci[i].Trim()) != null)
                                {
                                    // A tag found among the predecessors is rejected with
                                    // strSRChybaVzorce2, in the same message layout.
                                    chyba = StringResource.LoadStringCLI("strSRChybaVzorce2") + znacky_ve_vzorci[i].ToString().Trim() + StringResource.LoadStringCLI("strSRVzorec") + vzorec + StringResource.LoadStringCLI("strSRPolozka") + znacka_polozky;
                                    return chyba;
                                }
                            }
                        }
                    }
                }
            }
            return chyba;
        }

        private void UlozVzorce(System.Data.DataSet ds, int var, int sr)
        {
            System.Data.DataTable tbl_vzorce = ds.Tables[2];
            System.Data.DataTable tbl_koef = ds.Tables[1];


        }

        /// <summary>
        /// With obj below 1 the work goes to the four-argument overload for the variant-wide
        /// coefficients. Otherwise, object-specific coefficients (typ_vety 1, k_vety obj) are added
        /// for formulas that already exist. Either way "" is returned. In this branch ht_koef maps
        /// item codes to DataTables with znacka and koef columns, and the formula text from
        /// ht_vzorce is not written.
        /// </summary>
        public string UlozVzorce(System.Collections.Hashtable ht_vzorce, System.Collections.Hashtable ht_koef, int var, int sr, int obj)
        {
            if (obj < 1)
            {
                UlozVzorce(ht_vzorce, ht_koef, var, sr);
            }
            else
            {
                System.Collections.IDictionaryEnumerator ide = ht_vzorce.GetEnumerator();
                string sql = string.Empty;
                while (ide.MoveNext())
                {
                    // jsou zde integery, proto jsou ulozeny ve stejne tabulce a jsou v povpadech jako prvni. - a SR vzorce v tabulce r_sr_vzorce_inv
                    int k_vzorce = -1;
                    // Existing formula row for this variant and item; k_vzorce stays -1 when there
                    // is none, and the item is then skipped.
                    string myString = string.Format("k_varianta = {0} AND k_psr = {1}", var, System.Convert.ToInt32(ide.Key));
                    System.Data.DataSet ds_temp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_sr_vzorce_inv", new string[] { "*" }, myString);
                    if (ds_temp.Tables.Count > 0 && ds_temp.Tables[0].Rows.Count > 0)
                    {
                        k_vzorce = System.Convert.ToInt32(ds_temp.Tables[0].Rows[0]["kod"]);

                    }


                    if (ht_koef.Contains(ide.Key) && k_vzorce != -1)
                    {                                                                   
                        
                        // Coefficients currently stored for the item in this variant and object,
                        // used to avoid inserting a tag and value pair that is already there.
                        SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratKoefProPolozku");
                        parametry[0].Value = var;
                        parametry[1].Value = ide.Key;
                        parametry[2].Value = obj;
                        ds_temp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratKoefProPolozku", parametry);
                        // stavajici data jiz mohou existovat

                        System.Data.DataTable tbl_data = (System.Data.DataTable)ht_koef[ide.Key];
                        if (tbl_data.Rows.Count > 0)
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
                            System.Data.DataSet ds_insert = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_koef_inv");
                            foreach (System.Data.DataRow row_data in tbl_data.Rows)
                            {
                                // Filter for an identical tag and value. The comma is replaced
                                // because DataTable expressions need '.' as the decimal point, so
                                // a culture that renders 1.5 as "1,5" still yields koef=1.5.
                                myString = "znacka ='" + row_data["znacka"].ToString().Trim() + "' and koef=" + Convert.ToDecimal(row_data["koef"]).ToString().Trim().Replace(",", ".");
                                // A tag with a new value first has its object-level rows (typ_vety
                                // 1) deleted, and then the new row is queued.
                                if (ds_temp.Tables[0].Select(myString).Length == 0)
                                {
                                    //Delete conflicting
                                    foreach(DataRow row in ds_temp.Tables[0].Select("typ_vety = 1 and znacka = '" + row_data["znacka"].ToString().Trim() + "'" ))
                                    {
                                        sql = String.Format("DELETE FROM r_sr_koef_inv WHERE kod = " + row["kod"], true);
                                    }      

                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
                                     
                                    
                                    
                                    System.Data.DataRow row_ins = ds_insert.Tables[0].NewRow();
                                    row_ins["k_vzorec"] = k_vzorce;
                                    row_ins["znacka"] = row_data["znacka"].ToString().Trim();
                                    row_ins["koef"] = System.Convert.ToDecimal(row_data["koef"]);
                                    // typ_vety 1 with k_vety set to the object marks the
                                    // coefficient as object-specific; the four-argument overload's
                                    // delete spares such rows.
                                    row_ins["typ_vety"] = 1; 
                                    row_ins["k_vety"] = obj;
                                    ds_insert.Tables[0].Rows.Add(row_ins);

                                }
                            }
                            // Drops row 0, the row VytvorDefaultniVetu supplied, so only the
                            // queued coefficients are inserted; nothing is inserted when none were
                            // queued.
                            ds_insert.Tables[0].Rows.RemoveAt(0);
                            if (ds_insert.Tables[0].Rows.Count != 0)
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_insert, true);
                            }


                        }
                    }
                }
            }


            return "";
        }



        /// <summary>
        /// Upserts each formula of ht_vzorce (key: item code, value: formula text) into
        /// r_sr_vzorce_inv for variant var, then replaces its variant-wide coefficients. Here
        /// ht_koef maps item codes to DataTables with znacka and koef columns. Only coefficients
        /// with a typ_vety of null or 0 are deleted, so object-specific rows written by the
        /// five-argument overload survive. Returns an empty string.
        /// </summary>
        public string UlozVzorce(System.Collections.Hashtable ht_vzorce, System.Collections.Hashtable ht_koef, int var, int sr)
        {
            int k_vzorce = -1;
            string sql;
            string vysledek = string.Empty;
            System.Collections.IDictionaryEnumerator ide = ht_vzorce.GetEnumerator();
            while (ide.MoveNext())
            {
                if (!vysledek.Equals(string.Empty))
                    return vysledek;
                // jsou zde integery, proto jsou ulozeny ve stejne tabulce a jsou v povpadech jako prvni. - a SR vzorce v tabulce r_sr_vzorce
                string myString = string.Format("k_varianta = {0} AND k_psr = {1}", var, System.Convert.ToInt32(ide.Key));
                System.Data.DataSet ds_temp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_sr_vzorce_inv", new string[] { "*" }, myString);
                if (ds_temp.Tables.Count > 0 && ds_temp.Tables[0].Rows.Count > 0)
                {
                    // Every matching row gets the new text, and k_vzorce ends as the kod of the
                    // last one.
                    foreach (System.Data.DataRow rr in ds_temp.Tables[0].Rows)
                    {
                        rr["vzorec"] = ide.Value;
                        k_vzorce = System.Convert.ToInt32(rr["kod"]);
                    }
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_temp, true);
                }
                else
                {
                    ds_temp = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_vzorce_inv");
                    System.Data.DataRow newRow = ds_temp.Tables[0].NewRow();
                    newRow["k_varianta"] = var;
                    newRow["k_psr"] = ide.Key;
                    newRow["vzorec"] = ide.Value;
                    ds_temp.Tables[0].Rows.Add(newRow);
                    // Removes the default row so only the new formula row is inserted; the value
                    // at [0][0] of the insert result is used as the new formula's kod.
                    ds_temp.Tables[0].Rows.RemoveAt(0);
                    k_vzorce = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_temp, true)[0][0];
                }

                // Both branches above set k_vzorce, so here it holds this item's formula key.
                if (ht_koef.Contains(ide.Key))
                {
                    System.Data.DataTable tbl_data = (System.Data.DataTable)ht_koef[ide.Key];
                    if (tbl_data.Rows.Count > 0 && k_vzorce != -1)
                    {
                        // Deletes only variant-wide coefficients (typ_vety null or 0) before the
                        // replacements are inserted; rows with typ_vety 1 stay.
                        sql = String.Format("DELETE FROM r_sr_koef_inv WHERE k_vzorec = {0} and ((typ_vety is null) or (typ_vety = 0))", k_vzorce);
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
                        System.Data.DataSet ds_insert = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_koef_inv");
                        foreach (System.Data.DataRow row_data in tbl_data.Rows)
                        {
                            System.Data.DataRow row_ins = ds_insert.Tables[0].NewRow();
                            row_ins["k_vzorec"] = k_vzorce;
                            row_ins["znacka"] = row_data["znacka"].ToString().Trim();
                            row_ins["koef"] = System.Convert.ToDecimal(row_data["koef"]);
                            ds_insert.Tables[0].Rows.Add(row_ins);
                        }
                        // Drops the default row; the Count check skips the insert when tbl_data
                        // produced no rows.
                        ds_insert.Tables[0].Rows.RemoveAt(0);
                        if (ds_insert.Tables[0].Rows.Count != 0)
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_insert, true);
                        }
                    }
                }

            }
            return vysledek;
        }

        /// <summary>
        /// The formula row is handled as in the four-argument overload, but ht_koef is a flat map
        /// of tag to coefficient. The same set replaces every coefficient of every formula in
        /// ht_vzorce, whatever its typ_vety. The formula is then also written to the c_sr_pol item
        /// itself when its typ_vypoctu is 0, and that item's c_sr_koef rows are replaced with the
        /// same set.
        /// </summary>
        public string UlozVzorce2(System.Collections.Hashtable ht_vzorce, System.Collections.Hashtable ht_koef, int var, int sr)
        {
            int k_vzorce = -1;
            string sql;
            string vysledek = string.Empty;
            System.Collections.IDictionaryEnumerator ide = ht_vzorce.GetEnumerator();
            while (ide.MoveNext())
            {
                // jsou zde integery, proto jsou ulozeny ve stejne tabulce a jsou v povpadech jako prvni. - a SR vzorce v tabulce r_sr_vzorce
                string myString = string.Format("k_varianta = {0} AND k_psr = {1}", var, System.Convert.ToInt32(ide.Key));
                System.Data.DataSet ds_temp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_sr_vzorce_inv", new string[] { "*" }, myString);
                if (ds_temp.Tables.Count > 0 && ds_temp.Tables[0].Rows.Count > 0)
                {
                    foreach (System.Data.DataRow rr in ds_temp.Tables[0].Rows)
                    {
                        rr["vzorec"] = ide.Value;
                        k_vzorce = System.Convert.ToInt32(rr["kod"]);
                    }
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_temp, true);
                }
                else
                {
                    ds_temp = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_vzorce_inv");
                    System.Data.DataRow newRow = ds_temp.Tables[0].NewRow();
                    newRow["k_varianta"] = var;
                    newRow["k_psr"] = ide.Key;
                    newRow["vzorec"] = ide.Value;
                    ds_temp.Tables[0].Rows.Add(newRow);
                    ds_temp.Tables[0].Rows.RemoveAt(0);
                    k_vzorce = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_temp, true)[0][0];
                }
                // An empty ht_koef leaves existing coefficients untouched. Otherwise every row of
                // the formula is deleted first, object-specific ones included.
                if (ht_koef.Count != 0 && k_vzorce != -1)
                {
                    sql = String.Format("DELETE FROM r_sr_koef_inv WHERE k_vzorec = {0}", k_vzorce);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
                    System.Data.DataSet ds_insert = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_koef_inv");
                    System.Collections.IDictionaryEnumerator ideKoef = ht_koef.GetEnumerator();
                    while (ideKoef.MoveNext())
                    {
                        System.Data.DataRow row_ins = ds_insert.Tables[0].NewRow();
                        row_ins["k_vzorec"] = k_vzorce;
                        row_ins["znacka"] = ideKoef.Key.ToString().Trim();
                        row_ins["koef"] = System.Convert.ToDecimal(ideKoef.Value);
                        ds_insert.Tables[0].Rows.Add(row_ins);
                    }
                    // ht_koef is non-empty here, so at least one row remains after the default row
                    // is dropped.
                    ds_insert.Tables[0].Rows.RemoveAt(0);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_insert, true);
                }


                // Reset so the item-level update below runs only when c_sr_pol has this item with
                // typ_vypoctu 0.
                k_vzorce = -1;
                myString = string.Format("kod = {0} AND typ_vypoctu = {1}", System.Convert.ToInt32(ide.Key), 0);
                ds_temp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_pol", new string[] { "kod,vzorec,razitko" }, myString);
                if (ds_temp.Tables.Count > 0 && ds_temp.Tables[0].Rows.Count > 0)
                {
                    foreach (System.Data.DataRow rr in ds_temp.Tables[0].Rows)
                    {
                        rr["vzorec"] = ide.Value;
                        k_vzorce = System.Convert.ToInt32(rr["kod"]);
                    }
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_temp, true);
                }
                if (ht_koef.Count != 0 && k_vzorce != -1)
                {
                    // Replaces the item's own coefficients in c_sr_koef, keyed by k_psr, with the
                    // same tag and value pairs.
                    sql = String.Format("DELETE FROM c_sr_koef WHERE k_psr = {0}", k_vzorce);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
                    System.Data.DataSet ds_insert = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_sr_koef");
                    System.Collections.IDictionaryEnumerator ideKoef = ht_koef.GetEnumerator();
                    while (ideKoef.MoveNext())
                    {
                        System.Data.DataRow row_ins = ds_insert.Tables[0].NewRow();
                        row_ins["k_psr"] = k_vzorce;
                        row_ins["znacka"] = ideKoef.Key.ToString().Trim();
                        row_ins["koef"] = System.Convert.ToDecimal(ideKoef.Value);
                        ds_insert.Tables[0].Rows.Add(row_ins);
                    }
                    ds_insert.Tables[0].Rows.RemoveAt(0);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_insert, true);
                }
            }
            return vysledek;
        }

        /// <summary>
        /// Handles formulas and coefficients the same way as the first half of UlozVzorce2. It
        /// upserts into r_sr_vzorce_inv, then, when ht_koef is non-empty, deletes all r_sr_koef_inv
        /// rows of the formula and inserts every tag and coefficient from ht_koef. The item's own
        /// rows in c_sr_pol and c_sr_koef are not touched. Returns an empty string.
        /// </summary>
        private string UlozVzorceJenProStavbu(System.Collections.Hashtable ht_vzorce, System.Collections.Hashtable ht_koef, int var, int sr)
        {
            int k_vzorce = -1;
            string sql;
            string vysledek = string.Empty;
            System.Collections.IDictionaryEnumerator ide = ht_vzorce.GetEnumerator();
            while (ide.MoveNext())
            {
                // jsou zde integery, proto jsou ulozeny ve stejne tabulce a jsou v povpadech jako prvni. - a SR vzorce v tabulce r_sr_vzorce
                string myString = string.Format("k_varianta = {0} AND k_psr = {1}", var, System.Convert.ToInt32(ide.Key));
                System.Data.DataSet ds_temp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_sr_vzorce_inv", new string[] { "*" }, myString);
                if (ds_temp.Tables.Count > 0 && ds_temp.Tables[0].Rows.Count > 0)
                {
                    foreach (System.Data.DataRow rr in ds_temp.Tables[0].Rows)
                    {
                        rr["vzorec"] = ide.Value;
                        k_vzorce = System.Convert.ToInt32(rr["kod"]);
                    }
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_temp, true);
                }
                else
                {
                    ds_temp = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_vzorce_inv");
                    System.Data.DataRow newRow = ds_temp.Tables[0].NewRow();
                    newRow["k_varianta"] = var;
                    newRow["k_psr"] = ide.Key;
                    newRow["vzorec"] = ide.Value;
                    ds_temp.Tables[0].Rows.Add(newRow);
                    ds_temp.Tables[0].Rows.RemoveAt(0);
                    k_vzorce = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_temp, true)[0][0];
                }
                if (ht_koef.Count != 0 && k_vzorce != -1)
                {
                    sql = String.Format("DELETE FROM r_sr_koef_inv WHERE k_vzorec = {0}", k_vzorce);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
                    System.Data.DataSet ds_insert = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_koef_inv");
                    System.Collections.IDictionaryEnumerator ideKoef = ht_koef.GetEnumerator();
                    while (ideKoef.MoveNext())
                    {
                        System.Data.DataRow row_ins = ds_insert.Tables[0].NewRow();
                        row_ins["k_vzorec"] = k_vzorce;
                        row_ins["znacka"] = ideKoef.Key.ToString().Trim();
                        row_ins["koef"] = System.Convert.ToDecimal(ideKoef.Value);
                        ds_insert.Tables[0].Rows.Add(row_ins);
                    }
                    ds_insert.Tables[0].Rows.RemoveAt(0);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_insert, true);
                }


            }
            return vysledek;
        }
    }
}
