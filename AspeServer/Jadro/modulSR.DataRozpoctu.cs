/*
 * Computes budget values for reports and recalculates them, using stored-procedure results and a
 * calculation dataset. The calculation dataset is loaded by SR_NactiStrukturu_PolozkyAVzorce and
 * then SR_NactiVsechnyKoeficienty, in that order. Each step writes input values into a calculation
 * dataset's oc and zaklad1 pair, runs Prepocet_KVSR, and copies the resulting oc values into an
 * output table keyed by k_psr. When objects are included (objekty < 1), the VratDataRozpoctu
 * overloads first recalculate each lowest-level object and sum the nonzero results per item code
 * into an accumulator. That accumulator then overrides the leaf rows of the final whole-variant
 * calculation. The remaining methods fetch or delete actual ("skutecnost") data through stored
 * procedures, and remove item rows that must not be edited here.
 */
#region

using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.SR;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace AspeServer.Jadro
{
    public partial class modulSR : Modul, ImodulSR
    {
        /// <summary>
        ///     vrací data o rozpočtu stavby pro sestavy
        /// </summary>
        /// <param name="k_varianta">varianta rozpočtu</param>
        /// <param name="inv_rozpocet">1-levy rozpocet/2 prav rozpocet/3 oba rozpocty</param>
        /// <param name="investor">investor =0-vse, >0 jen vybrany</param>
        /// <param name="objekty">0-vcetne objektu,1-bez objektu</param>
        /// <returns></returns>
        public DataSet VratDataRozpoctu(int k_varianta,
            int inv_rozpocet,
            ArrayList investori,
            ArrayList years,
            int objekty)
        {
            //připravíme si parametry
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDataRozpoctu_2");
            // Parameters are filled by position, so the stored procedure's parameter order must
            // stay: variant, budget side, investor list, period list, object code.
            parametry[0].Value = k_varianta;
            parametry[1].Value = inv_rozpocet;
            // One builder collects the investor IDs; a fresh one is created further down for the
            // periods, so investor values never end up in the period list.
            SQLIntListCreator dynamicke_id_vypoctu = new SQLIntListCreator();
            DataSet vraceny_ds = new DataSet();
            // This single calculator instance serves every recalculation in the method, both the
            // per-object ones and the final ones.
            CVypocet_KVSR vypoctar = new CVypocet_KVSR();

            // uloží seznam investorů, např. # 1 # 2 # 4 
            if (parametry[2] != null)
            {
                // Zero entries are skipped, so investors [0, 3, 5] produce a list holding only 3
                // and 5; every entry must convert to an int or Convert throws.
                for (int i = 0; i < investori.Count; i++)
                {
                    if (Convert.ToInt32(investori[i]) != 0)
                    {
                        dynamicke_id_vypoctu.AddValue(Convert.ToInt32(investori[i]));
                    }
                }

                // The value stored is whatever GetList builds from the collected IDs, including
                // the case where every entry was zero and nothing was added.
                parametry[2].Value = dynamicke_id_vypoctu.GetList();
            }

            // The builder is replaced so the period list starts empty.
            dynamicke_id_vypoctu = new SQLIntListCreator();

            //uloží seznam období, např.  #2007#2008#2009#2010
            if (parametry[3] != null)
            {
                for (int i = 0; i < years.Count; i++)
                {
                    // Every entry other than the label must be a numeric string, otherwise
                    // Convert.ToInt32 throws a FormatException.
                    if (years[i].ToString() != "Obdobi") //nepřevádí výtaci,pokud na prvním indexu je popisek.
                    {
                        dynamicke_id_vypoctu.AddValue(Convert.ToInt32(years[i].ToString()));
                    }
                }

                parametry[3].Value = dynamicke_id_vypoctu.GetList();
            }

            DataSet vsechny_data = new DataSet();

            // Becomes 1 once the accumulator vraceny_ds has been seeded from the first object that
            // returned rows; later objects are added into it instead of replacing it.
            int prepocitany_ds_poprve = 0;

            //projede se to iterativne pro vice objektu
            if (objekty < 1)
            {
                // Each lowest-level object of the variant is recalculated on its own, so formulas
                // see only that object's values before the results are summed.
                DataSet dsObjekty = this.VratObjektyNejnizsiUrovniVarianty(k_varianta);
                if (dsObjekty != null && dsObjekty.Tables.Count > 0)
                {
                    VypocetniDataset_SR_INV vypoctovy_dataset;
                    // The structure is loaded once, outside the loop, and the same calculation
                    // dataset is reused for every object; only its coefficients are reloaded per
                    // object.
                    SR_NactiStrukturu_PolozkyAVzorce(out vypoctovy_dataset, inv_rozpocet, k_varianta);

                    foreach (DataRow objektRow in dsObjekty.Tables[0].Rows)
                    {
                        int objektValue = Convert.ToInt32(objektRow["kod"]);

                        //nastavi se ve stored proceduře uživatelem vybraný druh rozpočtu
                        parametry[4].Value = objektValue;
                        // Parameter 4 carries the current object code, so each call returns only
                        // that object's item values.
                        vsechny_data =
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(
                                "dbo.usp_VratDataRozpoctu_2",
                                parametry);

                        // Objects that return no rows are skipped entirely; they neither seed nor
                        // add to the accumulator.
                        if (vsechny_data != null && vsechny_data.Tables.Count > 0 &&
                            vsechny_data.Tables[0].Rows.Count > 0)
                        {
                            // Coefficients are reloaded for this object's code before the values
                            // are written, so each object is calculated with its own coefficients.
                            vypoctovy_dataset = SR_NactiVsechnyKoeficienty(vypoctovy_dataset, k_varianta, objektValue);


                            foreach (DataRow hodnota in vsechny_data.Tables[0].Rows)
                            {
                                // Select returns an empty array when no calculation row has this
                                // kod, so unknown item codes are silently ignored in this loop.
                                foreach (
                                    DataRow vypocitej in
                                        vypoctovy_dataset.Tables[0].Select("kod=" + hodnota["k_psr"].ToString().Trim()))
                                {
                                    // A null oc leaves the row as it is, which after the reset
                                    // below is zero for every object after the first.
                                    if (hodnota["oc"] != DBNull.Value)
                                    {
                                        // oc and zaklad1 always receive the same value; every
                                        // input step in this file writes them as a pair.
                                        vypocitej["oc"] = (decimal)hodnota["oc"];
                                        vypocitej["zaklad1"] = (decimal)hodnota["oc"];
                                    }
                                }
                            }

                            // The recalculation fills the computed rows from the item values just
                            // written.
                            vypoctar.Prepocet_KVSR(vypoctovy_dataset);


                            // The first object with data seeds the accumulator with a full copy of
                            // the calculated rows. The working rows are then zeroed so that the
                            // next object starts from nothing.
                            if (prepocitany_ds_poprve == 0)
                            {
                                vraceny_ds = vypoctovy_dataset.Copy();
                                // The formula and coefficient tables are dropped from the copy, so
                                // the accumulator keeps only the item table used for lookups by
                                // kod.
                                vraceny_ds.Tables.Remove("r_sr_vzorce");
                                vraceny_ds.Tables.Remove("r_sr_koef");
                                vraceny_ds.AcceptChanges();

                                // Zeroing every row, computed ones included, keeps one object's
                                // results from being counted again in the next object's
                                // recalculation.
                                foreach (DataRow y in vypoctovy_dataset.Tables[0].Rows)
                                {
                                    y["oc"] = 0;
                                    y["zaklad1"] = 0;
                                }

                                prepocitany_ds_poprve = 1;
                            }
                            else
                            {
                                // For later objects each nonzero result is added into the
                                // accumulator row with the same kod. For example, kod 10 with 100
                                // from the first object and 40 from the second ends at 140.
                                DataRow[] zmenene_ocenku = vypoctovy_dataset.Tables[0].Select("oc<>0");
                                foreach (DataRow re_row in zmenene_ocenku)
                                {
                                    // If the accumulator has no row with this kod, tmp[0] throws,
                                    // the exception is swallowed, and the working row keeps its
                                    // value into the next object's pass.
                                    try
                                    {
                                        DataRow[] tmp = vraceny_ds.Tables[0].Select("kod = " + re_row["kod"]);
                                        DataRow new_tmp = tmp[0];

                                        new_tmp["oc"] = Convert.ToDecimal(new_tmp["oc"]) + Convert.ToDecimal(re_row["oc"]);

                                        // The row is reset only after its value has been added, so
                                        // it is not summed twice.
                                        re_row["oc"] = 0;
                                        re_row["zaklad1"] = 0;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The last call passes objekty itself as parameter 4 and returns the whole-variant
            // values that feed the final calculation and the appended raw table.
            parametry[4].Value = objekty;
            vsechny_data =
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDataRozpoctu_2", parametry);
            VypocetniDataset_SR_INV vypocet_dataset;
            // A freshly loaded calculation dataset is used here, so nothing from the per-object
            // passes leaks in except through the accumulator.
            SR_NactiStrukturu_PolozkyAVzorce(out vypocet_dataset, inv_rozpocet, k_varianta);
            vypocet_dataset = SR_NactiVsechnyKoeficienty(vypocet_dataset, k_varianta, objekty);


            foreach (DataRow hodnota in vsechny_data.Tables[0].Rows)
            {
                // Every k_psr returned must exist in the structure; unlike the per-object loop, a
                // missing kod makes the indexer throw here.
                DataRow vypocitej = vypocet_dataset.Tables[0].Select("kod=" + hodnota["k_psr"].ToString().Trim())[0];
                if (hodnota["oc"] != DBNull.Value)
                {
                    vypocitej["oc"] = (decimal)hodnota["oc"];
                    vypocitej["zaklad1"] = (decimal)hodnota["oc"];
                }
            }


            // With objects included, the summed per-object results replace the whole-variant
            // values on leaf rows.
            if (objekty < 1)
            {
                // Only rows with typ_psr 0 and typ_vypoctu 0 or 1 are overridden; all other rows
                // keep their formulas and are recalculated from these sums.
                DataRow[] tsRows = vypocet_dataset.Tables[0].Select("typ_psr = 0 and ((typ_vypoctu = 1) or (typ_vypoctu = 0))");
                foreach (DataRow vakovec in tsRows)
                {
                    try
                    {
                        DataRow[] tmp = vraceny_ds.Tables[0].Select("kod = " + vakovec["kod"]);
                        // When no object returned data, vraceny_ds is still the empty DataSet, so
                        // Tables[0] throws and is caught. The row then keeps its whole-variant
                        // value but still loses its formula below.
                        vakovec["oc"] = tmp[0]["oc"];
                        vakovec["zaklad1"] = tmp[0]["oc"];
                    }
                    catch
                    {
                    }

                    // The formula is cleared and typ_vypoctu set to 1, the same form
                    // ProvedPrepocetSR gives every row it writes an input value into.
                    vakovec["vzorec"] = String.Empty;
                    vakovec["typ_vypoctu"] = 1;
                    vakovec["k_vzorec"] = DBNull.Value;
                }
            }

            // This recalculation produces the budget values that are returned in the output oc
            // column.
            vypoctar.Prepocet_KVSR(vypocet_dataset);


            // Clone copies only the schema of the procedure result, so the output has its columns
            // but just k_psr and oc are filled; the rest stay null.
            vraceny_ds = vsechny_data.Clone();

            // One output row is added per calculation row, computed rows included, so the output
            // can have more rows than the procedure returned.
            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                DataRow new_row = vraceny_ds.Tables[0].NewRow();
                new_row["k_psr"] = hodnota["kod"];
                new_row["oc"] = hodnota["oc"];
                vraceny_ds.Tables[0].Rows.Add(new_row);
            }


            if (objekty < 1)
            {
                // A third, fresh calculation dataset is used for the actual values, so the budget
                // values written above play no part in this calculation.
                vypocet_dataset = null;
                SR_NactiStrukturu_PolozkyAVzorce(out vypocet_dataset, inv_rozpocet, k_varianta);
                vypocet_dataset = SR_NactiVsechnyKoeficienty(vypocet_dataset, k_varianta, objekty);


                foreach (DataRow hodnota in vsechny_data.Tables[0].Rows)
                {
                    foreach (
                        DataRow vypocitej in
                            vypocet_dataset.Tables[0].Select("kod=" + hodnota["k_psr"].ToString().Trim()))
                    {
                        // The is-decimal test skips DBNull, and also any non-decimal value,
                        // leaving that row at its loaded value.
                        if (hodnota["oc_skutecnost"] is decimal)
                        {
                            vypocitej["oc"] = (decimal)hodnota["oc_skutecnost"];
                            vypocitej["zaklad1"] = (decimal)hodnota["oc_skutecnost"];
                        }
                    }
                }


                // Rows flagged nepocitat_skutecnost lose their formula link and get typ_vypoctu 1,
                // like the leaf rows above.
                foreach (DataRow nic in vypocet_dataset.Tables[0].Select("nepocitat_skutecnost = true"))
                {
                    nic["typ_vypoctu"] = (int)1;
                    nic["k_vzorec"] = DBNull.Value;
                }

                vypoctar.Prepocet_KVSR(vypocet_dataset);

                // Only nonzero results are copied, so an item whose actual recalculates to zero
                // keeps a null oc_skutecnost in the output.
                DataRow[] zmenene_oceneni = vypocet_dataset.Tables[0].Select("oc<>0");
                foreach (DataRow skutecnost_row in zmenene_oceneni)
                {
                    try
                    {
                        // A missing output row makes tmp[0] throw; the exception is swallowed and
                        // that value is dropped.
                        DataRow[] tmp = vraceny_ds.Tables[0].Select("k_psr = " + skutecnost_row["kod"]);
                        DataRow new_tmp = tmp[0];
                        new_tmp["oc_skutecnost"] = skutecnost_row["oc"];
                    }
                    catch
                    {
                    }
                }
            }

            // The result holds the recalculated table named tab2, followed by a copy of the raw
            // procedure table from the whole-variant call.
            vraceny_ds.Tables[0].TableName = "tab2";
            vraceny_ds.Tables.Add(vsechny_data.Tables[0].Copy());
            return vraceny_ds;
        }


        /// <summary>
        /// Recalculates every input column except k_psr one at a time on a single calculation
        /// dataset and collects the results column by column.
        /// </summary>
        private DataSet ProvedPrepocetSRJenJedenSloupec(int k_varianta,
            int inv_rozpocet,
            DataSet dsHodnoty,
            bool pocitame_skutecnost)
        {
            DataSet dsUser = dsHodnoty;

            // The output starts with the input's schema and no rows.
            DataSet dsOut = dsUser.Clone();

            VypocetniDataset_SR_INV vypocet_dataset;
            SR_NactiStrukturu_PolozkyAVzorce(out vypocet_dataset, inv_rozpocet, k_varianta);
            // This overload of SR_NactiVsechnyKoeficienty takes no object code, unlike the calls
            // in VratDataRozpoctu.
            vypocet_dataset = SR_NactiVsechnyKoeficienty(vypocet_dataset, k_varianta);

            CVypocet_KVSR vypocetTridy = new CVypocet_KVSR();

            foreach (DataColumn dc in dsHodnoty.Tables[0].Columns)
            {
                // The calculation dataset is not reloaded between columns. Every input row is
                // overwritten with a value or zero, but rows that have no input row keep their
                // state from the previous column.
                if (dc.ColumnName != "k_psr")
                {
                    foreach (DataRow nh in dsUser.Tables[0].Rows)
                    {
                        // An input k_psr missing from the structure makes the indexer throw.
                        DataRow vypocitej = vypocet_dataset.Tables[0].Select("kod=" + nh["k_psr"].ToString().Trim())[0];
                        if (nh[dc.ColumnName] != DBNull.Value)
                        {
                            vypocitej["oc"] = (decimal)nh[dc.ColumnName];
                            vypocitej["zaklad1"] = (decimal)nh[dc.ColumnName];
                        }
                        else
                        {
                            vypocitej["oc"] = 0;
                            vypocitej["zaklad1"] = 0;
                        }
                    }

                    vypocetTridy.Prepocet_KVSR(vypocet_dataset);

                    // The first processed column creates one output row per calculation row,
                    // computed rows included. Later columns only update rows whose k_psr is in the
                    // input, so other items are filled in the first column only.
                    if (dsOut.Tables[0].Rows.Count == 0)
                    {
                        foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
                        {
                            DataRow new_row = dsOut.Tables[0].NewRow();

                            new_row["k_psr"] = hodnota["kod"];

                            new_row[dc.ColumnName] = hodnota["oc"];
                            dsOut.Tables[0].Rows.Add(new_row);
                        }
                    }
                    else
                    {
                        foreach (DataRow nh in dsUser.Tables[0].Rows)
                        {
                            DataRow vypocitej =
                                vypocet_dataset.Tables[0].Select("kod=" + nh["k_psr"].ToString().Trim())[0];
                            // Each input k_psr must already have an output row from the first
                            // column, otherwise the indexer throws.
                            DataRow vystup = dsOut.Tables[0].Select("k_psr=" + nh["k_psr"].ToString().Trim())[0];
                            if (nh[dc.ColumnName] != DBNull.Value)
                            {
                                vystup[dc.ColumnName] = vypocitej["oc"];
                            }
                            else
                            {
                                // A null input cell yields 0 in the output whatever the
                                // calculation gave for that row.
                                vystup[dc.ColumnName] = 0;
                            }
                        }
                    }
                }
            }

            return dsOut;
        }

        /// <summary>
        /// Runs six recalculations in sequence: oc, oc_skutecnost, oc_inv, oc_inv_skutecnost,
        /// oc_celkem and oc_celkem_skutecnost. Each fills the matching output column for every
        /// calculation row. The input table must contain all six columns and k_psr.
        /// </summary>
        public DataSet ProvedPrepocetSR(int k_varianta, int inv_rozpocet, DataSet dsHodnoty)
        {
            DataSet dsUser = dsHodnoty;


            VypocetniDataset_SR_INV vypocet_dataset;
            SR_NactiStrukturu_PolozkyAVzorce(out vypocet_dataset, inv_rozpocet, k_varianta);
            vypocet_dataset = SR_NactiVsechnyKoeficienty(vypocet_dataset, k_varianta);


            foreach (DataRow nh in dsUser.Tables[0].Rows)
            {
                // Every input row is forced to typ_vypoctu 1 whether its oc is set or null; an
                // input k_psr missing from the structure throws.
                DataRow vypocitej = vypocet_dataset.Tables[0].Select("kod=" + nh["k_psr"].ToString().Trim())[0];
                if (nh["oc"] != DBNull.Value)
                {
                    vypocitej["typ_vypoctu"] = 1;
                    vypocitej["oc"] = (decimal)nh["oc"];
                    vypocitej["zaklad1"] = (decimal)nh["oc"];
                }
                else
                {
                    vypocitej["typ_vypoctu"] = 1;
                    vypocitej["oc"] = 0;
                    vypocitej["zaklad1"] = 0;
                }
            }


            CVypocet_KVSR vypocetTridy = new CVypocet_KVSR();
            vypocetTridy.Prepocet_KVSR(vypocet_dataset);

            // The output schema is cloned from the input, so it has exactly the input's columns.
            DataSet dsOut = dsUser.Clone();

            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                DataRow new_row = dsOut.Tables[0].NewRow();

                new_row["k_psr"] = hodnota["kod"];

                new_row["oc"] = hodnota["oc"];
                dsOut.Tables[0].Rows.Add(new_row);
            }


            // -------- vize
            SR_NactiStrukturu_PolozkyAVzorce(out vypocet_dataset, inv_rozpocet, k_varianta);
            // The structure was reloaded just above and the coefficients are reloaded here, so the
            // typ_vypoctu changes of the oc pass are gone. The remaining five passes share this
            // dataset, and changes from one pass, such as typ_vypoctu set to 1, stay for the next.
            vypocet_dataset = SR_NactiVsechnyKoeficienty(vypocet_dataset, k_varianta);

            // This loop walks every calculation row, not the input rows, so rows without a
            // matching input value are reset to zero before recalculation.
            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                DataRow[] vyhledane = dsUser.Tables[0].Select("k_psr=" + hodnota["kod"].ToString().Trim());
                if (vyhledane.Length > 0)
                {
                    if (vyhledane[0]["oc_skutecnost"] is decimal)
                    {
                        // Convert.ToBoolean throws on DBNull, so nepocitat_skutecnost must be set
                        // on any row whose input has a decimal actual value.
                        if (Convert.ToBoolean(hodnota["nepocitat_skutecnost"]))
                        {
                            hodnota["typ_vypoctu"] = (int)1;
                            hodnota["oc"] = (decimal)vyhledane[0]["oc_skutecnost"];
                            hodnota["zaklad1"] = (decimal)vyhledane[0]["oc_skutecnost"];
                        }
                        else
                        {
                            hodnota["oc"] = (decimal)vyhledane[0]["oc_skutecnost"];
                            hodnota["zaklad1"] = (decimal)vyhledane[0]["oc_skutecnost"];
                        }
                    }
                    else
                    {
                        hodnota["oc"] = 0;
                        hodnota["zaklad1"] = 0;
                    }
                }
                else
                {
                    hodnota["oc"] = 0;
                    hodnota["zaklad1"] = 0;
                }
            }
            // Recalculates the actual values for this pass.
            vypocetTridy.Prepocet_KVSR(vypocet_dataset);


            // Unlike VratDataRozpoctu, zero results are written too, so every output row matching
            // a calculation row gets an oc_skutecnost value.
            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                try
                {
                    DataRow[] tmp = dsOut.Tables[0].Select("k_psr = " + hodnota["kod"]);
                    DataRow new_tmp = tmp[0];
                    new_tmp["oc_skutecnost"] = hodnota["oc"];
                }
                catch
                {
                }
            }


            //-----investori
            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                // The investor pass writes oc_inv values without the nepocitat_skutecnost
                // handling. Rows set to typ_vypoctu 1 in the previous pass stay that way here.
                DataRow[] vyhledane = dsUser.Tables[0].Select("k_psr=" + hodnota["kod"].ToString().Trim());
                if (vyhledane.Length > 0)
                {
                    if (vyhledane[0]["oc_inv"] is decimal)
                    {
                        hodnota["oc"] = (decimal)vyhledane[0]["oc_inv"];
                        hodnota["zaklad1"] = (decimal)vyhledane[0]["oc_inv"];
                    }
                    else
                    {
                        hodnota["oc"] = 0;
                        hodnota["zaklad1"] = 0;
                    }
                }
                else
                {
                    hodnota["oc"] = 0;
                    hodnota["zaklad1"] = 0;
                }
            }

            // Recalculates the oc_inv values.
            vypocetTridy.Prepocet_KVSR(vypocet_dataset);
            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                try
                {
                    // A missing output row throws on tmp[0] and is swallowed, so that item gets no
                    // oc_inv.
                    DataRow[] tmp = dsOut.Tables[0].Select("k_psr = " + hodnota["kod"]);
                    DataRow new_tmp = tmp[0];
                    new_tmp["oc_inv"] = hodnota["oc"];
                }
                catch
                {
                }
            }
            //-------- konec vize


            //-------- vize
            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                // Same rule as the oc_skutecnost pass, applied to oc_inv_skutecnost; flagged rows
                // switch to typ_vypoctu 1.
                DataRow[] vyhledane = dsUser.Tables[0].Select("k_psr=" + hodnota["kod"].ToString().Trim());
                if (vyhledane.Length > 0)
                {
                    if (vyhledane[0]["oc_inv_skutecnost"] is decimal)
                    {
                        if (Convert.ToBoolean(hodnota["nepocitat_skutecnost"]))
                        {
                            hodnota["typ_vypoctu"] = (int)1;
                            hodnota["oc"] = (decimal)vyhledane[0]["oc_inv_skutecnost"];
                            hodnota["zaklad1"] = (decimal)vyhledane[0]["oc_inv_skutecnost"];
                        }
                        else
                        {
                            hodnota["oc"] = (decimal)vyhledane[0]["oc_inv_skutecnost"];
                            hodnota["zaklad1"] = (decimal)vyhledane[0]["oc_inv_skutecnost"];
                        }
                    }
                    else
                    {
                        hodnota["oc"] = 0;
                        hodnota["zaklad1"] = 0;
                    }
                }
                else
                {
                    hodnota["oc"] = 0;
                    hodnota["zaklad1"] = 0;
                }
            }
            // Recalculates the oc_inv_skutecnost values.
            vypocetTridy.Prepocet_KVSR(vypocet_dataset);


            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                try
                {
                    // The result goes into oc_inv_skutecnost, including zeros.
                    DataRow[] tmp = dsOut.Tables[0].Select("k_psr = " + hodnota["kod"]);
                    DataRow new_tmp = tmp[0];
                    new_tmp["oc_inv_skutecnost"] = hodnota["oc"];
                }
                catch
                {
                }
            }
            //-------- konec vize


            //-------- vize
            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                // Total pass: oc_celkem is written without special handling, as in the investor
                // pass.
                DataRow[] vyhledane = dsUser.Tables[0].Select("k_psr=" + hodnota["kod"].ToString().Trim());
                if (vyhledane.Length > 0)
                {
                    if (vyhledane[0]["oc_celkem"] is decimal)
                    {
                        hodnota["oc"] = (decimal)vyhledane[0]["oc_celkem"];
                        hodnota["zaklad1"] = (decimal)vyhledane[0]["oc_celkem"];
                    }
                    else
                    {
                        hodnota["oc"] = 0;
                        hodnota["zaklad1"] = 0;
                    }
                }
                else
                {
                    hodnota["oc"] = 0;
                    hodnota["zaklad1"] = 0;
                }
            }
            // Recalculates the oc_celkem values.
            vypocetTridy.Prepocet_KVSR(vypocet_dataset);

            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                try
                {
                    // The result goes into oc_celkem; an unmatched k_psr is skipped through the
                    // empty catch.
                    DataRow[] tmp = dsOut.Tables[0].Select("k_psr = " + hodnota["kod"]);
                    DataRow new_tmp = tmp[0];
                    new_tmp["oc_celkem"] = hodnota["oc"];
                }
                catch
                {
                }
            }
            //-------- konec vize

            //-------- vize
            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                // Last pass: oc_celkem_skutecnost, with the same nepocitat_skutecnost handling as
                // the other actual passes.
                DataRow[] vyhledane = dsUser.Tables[0].Select("k_psr=" + hodnota["kod"].ToString().Trim());
                if (vyhledane.Length > 0)
                {
                    if (vyhledane[0]["oc_celkem_skutecnost"] is decimal)
                    {
                        if (Convert.ToBoolean(hodnota["nepocitat_skutecnost"]))
                        {
                            hodnota["typ_vypoctu"] = (int)1;
                            hodnota["oc"] = (decimal)vyhledane[0]["oc_celkem_skutecnost"];
                            hodnota["zaklad1"] = (decimal)vyhledane[0]["oc_celkem_skutecnost"];
                        }
                        else
                        {
                            hodnota["oc"] = (decimal)vyhledane[0]["oc_celkem_skutecnost"];
                            hodnota["zaklad1"] = (decimal)vyhledane[0]["oc_celkem_skutecnost"];
                        }
                    }
                    else
                    {
                        hodnota["oc"] = 0;
                        hodnota["zaklad1"] = 0;
                    }
                }
                else
                {
                    hodnota["oc"] = 0;
                    hodnota["zaklad1"] = 0;
                }
            }
            // Recalculates the oc_celkem_skutecnost values.
            vypocetTridy.Prepocet_KVSR(vypocet_dataset);

            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                try
                {
                    // A missing output row throws on tmp[0] and is swallowed, so that item gets no
                    // oc_celkem_skutecnost.
                    DataRow[] tmp = dsOut.Tables[0].Select("k_psr = " + hodnota["kod"]);
                    DataRow new_tmp = tmp[0];
                    new_tmp["oc_celkem_skutecnost"] = hodnota["oc"];
                }
                catch
                {
                }
            }
            //-------- konec vize

            return dsOut;
        }

        /// <summary>
        ///     prozkoumá vrácené data....podívá se jestli nezkouší editovat třeba typ_polozky.....ten se musí editovat v sadě rozpočtových polože
        ///     s r_psr_hodnotyrozpis mohou editovat.ostatní NE.....nebezpečí zneužitá editace typu programátorem nebo při odladě běhu prog
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private DataSet Kontrola_A_OpravaDB(DataSet ds)
        {
            // Receives the table of GetChanges(Deleted) below; it stays null when no row was
            // marked.
            DataTable neaktualDT;
            // For rows that are unchanged or modified, Delete only marks the row, so the row count
            // and the index i stay valid inside this loop.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow dr = ds.Tables[0].Rows[i];

                // The item type is looked up per row through c_sr_pol and c_sr_typy, which means
                // one query for each row in the table.
                DataSet nahledne = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "select typ_psr from c_sr_typy where kod in (select k_typ_sr from c_sr_pol where kod=" +
                    Convert.ToInt32(dr["k_psr"]).ToString() + ")");
                // The lookup must return a row, otherwise Rows[0] throws. Rows whose type has
                // typ_psr 0 are marked for deletion unless their k_varianta is -1.
                if (Convert.ToInt32(nahledne.Tables[0].Rows[0]["typ_psr"]) == 0 &&
                    Convert.ToInt32(dr["k_varianta"]) != -1)
                {
                    ds.Tables[0].Rows[i].Delete();
                }
            }

            neaktualDT = new DataTable();
            // GetChanges returns null when no row was marked, so the delete step below runs only
            // when something was removed.
            neaktualDT = ds.Tables[0].GetChanges(DataRowState.Deleted);

            if (neaktualDT != null)
            {
                DataSet neaktualDS = new DataSet();
                // Rejecting the changes on the copy returns the marked rows to their original,
                // readable state, so SmazPolozky can read their values. The rows in ds itself stay
                // marked.
                neaktualDT.RejectChanges();
                neaktualDS.Tables.Add(neaktualDT);
                // The rejected rows are passed to SmazPolozky with the table name
                // r_sr_hodnoty_rozpis.
                SmazPolozky(neaktualDS, "r_sr_hodnoty_rozpis");
                // AcceptChanges drops the marked rows from ds, so the caller gets back only the
                // rows it may edit. When nothing was deleted, the pending changes in ds are left
                // as they were.
                ds.AcceptChanges();
            }
            return ds;
        }


        /// <summary>
        ///     vrací data o rozpočtu stavby pro sestavy z danného roku
        /// </summary>
        /// <param name="k_varianta">varianta rozpočtu</param>
        /// <param name="inv_rozpocet">1-levy rozpocet/2 prav rozpocet/3 oba rozpocty</param>
        /// <param name="investor">investor =0-vse, >0 jen vybrany</param>
        /// <param name="objekty">0-vcetne objektu,1-bez objektu</param>
        /// <returns></returns>
        public DataSet VratDataRozpoctu(int k_varianta, int inv_rozpocet, int investor, int year, int objekty)
        {
            //připravíme si parametry
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDataRozpoctuRok2");
            // This overload takes one investor and one year instead of lists, and passes them
            // straight to usp_VratDataRozpoctuRok2 by position.
            parametry[0].Value = k_varianta;
            parametry[1].Value = inv_rozpocet;
            parametry[2].Value = investor;
            parametry[3].Value = year;

            // This instance serves the per-object recalculations; it is replaced by a new one
            // before the final calculation.
            CVypocet_KVSR vypocetTridy = new CVypocet_KVSR();

            DataSet vsechny_data = new DataSet();
            VypocetniDataset_SR_INV vypocet_dataset;

            // Used first as the per-object accumulator and later replaced by the output built from
            // the final calculation.
            DataSet dsPrepocitany = new DataSet();

            // Becomes 1 once the accumulator has been seeded from the first object with rows.
            int prepocitany_ds_poprve = 0;

            // pokud je vraceny dataset obsazen lupenami (ty co jsou v r_sr_hodnoty_rozpis)
            if (objekty < 1)
            {
                DataSet dsObjekty = VratObjektyNejnizsiUrovniVarianty(k_varianta);
                if (dsObjekty != null && dsObjekty.Tables.Count > 0)
                {
                    // As in the list overload, the structure is loaded once and only the
                    // coefficients are reloaded per object.
                    SR_NactiStrukturu_PolozkyAVzorce(out vypocet_dataset, inv_rozpocet, k_varianta);
                    foreach (DataRow objektRow in dsObjekty.Tables[0].Rows)
                    {
                        int obekttValue = Convert.ToInt32(objektRow["kod"]);

                        //nastavi se ve stored proceduře uživatelem vybraný druh rozpočtu
                        parametry[4].Value = obekttValue;
                        // Parameter 4 carries the current object code, so each call returns only
                        // that object's values.
                        vsechny_data =
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(
                                "dbo.usp_VratDataRozpoctuRok2",
                                parametry);

                        if (vsechny_data != null && vsechny_data.Tables.Count > 0 &&
                            vsechny_data.Tables[0].Rows.Count > 0)
                        {
                            // This object's coefficients are loaded into the shared calculation
                            // dataset before its values are written.
                            vypocet_dataset = SR_NactiVsechnyKoeficienty(vypocet_dataset, k_varianta, obekttValue);

                            DataRow[] urovne1;
                            // Only nonzero values are taken; the filter matches neither zero nor
                            // null oc, so those rows keep their reset value.
                            urovne1 = vsechny_data.Tables[0].Select("oc<>0");
                            foreach (DataRow hodnota in urovne1)
                            {
                                foreach (
                                    DataRow vypocitej in
                                        vypocet_dataset.Tables[0].Select("kod=" + hodnota["k_psr"].ToString().Trim()))
                                {
                                    if (hodnota["oc"] != DBNull.Value)
                                    {
                                        vypocitej["oc"] = (decimal)hodnota["oc"];
                                        vypocitej["zaklad1"] = (decimal)hodnota["oc"];
                                    }
                                }
                            }

                            // Recalculates this object's values.
                            vypocetTridy.Prepocet_KVSR(vypocet_dataset);

                            if (prepocitany_ds_poprve == 0)
                            {
                                prepocitany_ds_poprve = 1;

                                // The first object's results seed the accumulator without the
                                // formula and coefficient tables. The working rows are then zeroed
                                // for the next object.
                                dsPrepocitany = vypocet_dataset.Copy();
                                dsPrepocitany.Tables.Remove("r_sr_vzorce");
                                dsPrepocitany.Tables.Remove("r_sr_koef");
                                dsPrepocitany.AcceptChanges();

                                foreach (DataRow y in vypocet_dataset.Tables[0].Rows)
                                {
                                    y["oc"] = 0;
                                    y["zaklad1"] = 0;
                                }
                            }
                            else
                            {
                                // Later objects add each nonzero result into the accumulator row
                                // with the same kod and then zero the working row. A missing kod
                                // is swallowed and the row keeps its value.
                                DataRow[] zmenene_ocenku = vypocet_dataset.Tables[0].Select("oc<>0");
                                foreach (DataRow hodnota in zmenene_ocenku)
                                {
                                    try
                                    {
                                        DataRow[] tmp = dsPrepocitany.Tables[0].Select("kod = " + hodnota["kod"]);
                                        DataRow new_tmp = tmp[0];

                                        new_tmp["oc"] = Convert.ToDecimal(new_tmp["oc"]) +
                                                        Convert.ToDecimal(hodnota["oc"]);

                                        hodnota["oc"] = 0;
                                        hodnota["zaklad1"] = 0;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }


            //toto se dela tehdy, když jsme opravdu chteli ocenit ceny
            SR_NactiStrukturu_PolozkyAVzorce(out vypocet_dataset, inv_rozpocet, k_varianta);
            // Structure and coefficients are loaded fresh for the whole-variant calculation, with
            // objekty as the object code.
            vypocet_dataset = SR_NactiVsechnyKoeficienty(vypocet_dataset, k_varianta, objekty);

            //nastavi se ve stored proceduře uživatelem vybraný druh rozpočtu
            //pokud  je objekty<1 tak se dela tohle to spolecne s objekty
            //pokazde se to smaze, je to na sobe zavisle, necte se to z datasetu,ale znova se to tahne z procedury
            parametry[4].Value = objekty;
            vsechny_data =
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDataRozpoctuRok2", parametry);


            //pokud je skutecnost smazana, nedojde k zpetnemu vypocetu.dataset se smazane udaje o skutecnosti nebude
            //obsahovat; proto se znova vytvori a je-li potreba, nastavi se v nem 0.
            if (!vsechny_data.Tables[0].Columns.Contains("k_varianta"))
            {
                // These three columns are added when the procedure omits them, so the cloned
                // output and the appended raw table always contain them, filled with null.
                vsechny_data.Tables[0].Columns.Add("k_varianta", typeof (int));
            }

            if (!vsechny_data.Tables[0].Columns.Contains("oc_provsoub"))
            {
                vsechny_data.Tables[0].Columns.Add("oc_provsoub", typeof (decimal));
            }

            if (!vsechny_data.Tables[0].Columns.Contains("oc_stavobj"))
            {
                vsechny_data.Tables[0].Columns.Add("oc_stavobj", typeof (decimal));
            }

            // a hodnoty radku, tu priradi do prepocteniho  
            foreach (DataRow hodnota in vsechny_data.Tables[0].Rows)
            {
                // Each returned k_psr must exist in the structure or the indexer throws; a null oc
                // leaves the loaded value in place.
                DataRow vypocitej = vypocet_dataset.Tables[0].Select("kod=" + hodnota["k_psr"].ToString().Trim())[0];
                if (hodnota["oc"] != DBNull.Value)
                {
                    vypocitej["oc"] = (decimal)hodnota["oc"];
                    vypocitej["zaklad1"] = (decimal)hodnota["oc"];
                }
            }

            if (objekty < 1)
            {
                // Here the formula is cleared before the lookup, so a leaf row loses its formula
                // even when the accumulator has no matching kod. In that case it keeps the
                // whole-variant value.
                DataRow[] tsR = vypocet_dataset.Tables[0].Select("typ_psr = 0 and ((typ_vypoctu = 0) or (typ_vypoctu = 1))");
                foreach (DataRow psr in tsR)
                {
                    psr["vzorec"] = String.Empty;
                    psr["typ_vypoctu"] = 1;
                    psr["k_vzorec"] = DBNull.Value;
                    try
                    {
                        // If no object returned data, dsPrepocitany is still an empty DataSet,
                        // Tables[0] throws and the exception is caught.
                        DataRow[] tmp = dsPrepocitany.Tables[0].Select("kod = " + psr["kod"]);
                        psr["oc"] = tmp[0]["oc"];
                        psr["zaklad1"] = tmp[0]["oc"];
                    }
                    catch
                    {
                    }
                }
            }

            vypocetTridy = new CVypocet_KVSR();
            // This recalculation produces the oc values of the output.
            vypocetTridy.Prepocet_KVSR(vypocet_dataset);

            // The clone is taken after the columns were added, so the output schema includes them.
            dsPrepocitany = vsechny_data.Clone();

            // One output row is added per calculation row, with only k_psr and oc set.
            foreach (DataRow hodnota in vypocet_dataset.Tables[0].Rows)
            {
                DataRow new_row = dsPrepocitany.Tables[0].NewRow();
                new_row["k_psr"] = hodnota["kod"];
                new_row["oc"] = hodnota["oc"];
                dsPrepocitany.Tables[0].Rows.Add(new_row);
            }


            if (objekty < 1)
            {
                // Clear empties the tables of the previous calculation dataset; a freshly loaded
                // one replaces it just after.
                vypocet_dataset.Clear();
                SR_NactiStrukturu_PolozkyAVzorce(out vypocet_dataset, inv_rozpocet, k_varianta);
                vypocet_dataset = SR_NactiVsechnyKoeficienty(vypocet_dataset, k_varianta, objekty);


                foreach (DataRow hodnota in vsechny_data.Tables[0].Rows)
                {
                    foreach (
                        DataRow vypocitej in
                            vypocet_dataset.Tables[0].Select("kod=" + hodnota["k_psr"].ToString().Trim()))
                    {
                        // Only decimal actual values are written; null ones leave the loaded
                        // value.
                        if (hodnota["oc_skutecnost"] is decimal)
                        {
                            vypocitej["oc"] = (decimal)hodnota["oc_skutecnost"];
                            vypocitej["zaklad1"] = (decimal)hodnota["oc_skutecnost"];
                        }
                    }
                }


                // Flagged rows lose their formula and get typ_vypoctu 1 before recalculation, as
                // in the list overload.
                foreach (DataRow nic in vypocet_dataset.Tables[0].Select("nepocitat_skutecnost = true"))
                {
                    nic["typ_vypoctu"] = (int)1;
                    nic["k_vzorec"] = DBNull.Value;
                }

                // Recalculates the actual values.
                vypocetTridy.Prepocet_KVSR(vypocet_dataset);

                DataRow[] zmenene_ocenku;
                // As in the list overload, only nonzero results fill oc_skutecnost; zero results
                // leave it null.
                zmenene_ocenku = vypocet_dataset.Tables[0].Select("oc<>0");
                foreach (DataRow hodnota in zmenene_ocenku)
                {
                    try
                    {
                        DataRow[] tmp = dsPrepocitany.Tables[0].Select("k_psr = " + hodnota["kod"]);
                        DataRow new_tmp = tmp[0];

                        new_tmp["oc_skutecnost"] = hodnota["oc"];
                    }
                    catch
                    {
                    }
                }
            }

            // The recalculated table is named tab2, and the raw procedure table with the added
            // columns follows as the second table.
            dsPrepocitany.Tables[0].TableName = "tab2";

            dsPrepocitany.Tables.Add(vsechny_data.Tables[0].Copy());

            return dsPrepocitany;
        }

        /// <summary>
        ///     vrací data o skutečnosti stavby
        /// </summary>
        /// <param name="k_varianta"></param>
        /// <param name="inv_rozpocet"></param>
        /// <param name="investori"></param>
        /// <returns></returns>
        public DataSet VratSkutecnost(int k_varianta, int inv_rozpocet, ArrayList investori, ArrayList years)
        {
            //připravíme si parametry
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratSkutecnost");
            // The investor and period lists are built the same way as in VratDataRozpoctu, with
            // zero investors and the label entry skipped.
            SQLIntListCreator dynamicke_id_vypoctu = new SQLIntListCreator();

            // uloží seznam investorů, např. # 1 # 2 # 4 
            if (parametry[2] != null)
            {
                for (int i = 0; i < investori.Count; i++)
                {
                    if (Convert.ToInt32(investori[i]) != 0)
                    {
                        dynamicke_id_vypoctu.AddValue(Convert.ToInt32(investori[i]));
                    }
                }

                // The value stored is whatever GetList returns, even when every investor entry was
                // zero.
                parametry[2].Value = dynamicke_id_vypoctu.GetList();
            }

            // A fresh builder keeps the investor IDs out of the period list.
            dynamicke_id_vypoctu = new SQLIntListCreator();

            //uloží seznam období, např.  #2007#2008#2009#2010
            if (parametry[3] != null)
            {
                for (int i = 0; i < years.Count; i++)
                {
                    // Any entry other than the label must be numeric, or Convert.ToInt32 throws.
                    if (years[i].ToString() != "Obdobi") //nepřevádí výtaci,pokud na prvním indexu je popisek.
                    {
                        dynamicke_id_vypoctu.AddValue(Convert.ToInt32(years[i].ToString()));
                    }
                }

                parametry[3].Value = dynamicke_id_vypoctu.GetList();
            }


            //Nastaví se parametry
            parametry[0].Value = k_varianta;
            parametry[1].Value = inv_rozpocet;
            // All four parameters are set before the call, so setting variant and budget side last
            // does not matter. The procedure result is returned without recalculation.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratSkutecnost", parametry);
        }

        /// <summary>
        ///     vrací data o skutečnosti stavby pro srovnani pri ukladani
        /// </summary>
        /// <param name="k_varianta"></param>
        /// <param name="inv_rozpocet"></param>
        /// <param name="investori"></param>
        /// <returns></returns>
        public DataSet VratSkutecnost1(int k_varianta, int inv_rozpocet, ArrayList investori, ArrayList years)
        {
            //připravíme si parametry
            SqlParameter[] parametry =
                modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratSkutecnostProUlozeniVDB");
            // Same list building as VratSkutecnost; only the stored procedure differs.
            SQLIntListCreator dynamicke_id_vypoctu = new SQLIntListCreator();

            if (parametry[2] != null)
            {
                for (int i = 0; i < investori.Count; i++)
                {
                    // Zero investor entries are left out of the list.
                    if (Convert.ToInt32(investori[i]) != 0)
                    {
                        dynamicke_id_vypoctu.AddValue(Convert.ToInt32(investori[i]));
                    }
                }

                parametry[2].Value = dynamicke_id_vypoctu.GetList();
            }

            // A fresh builder is used so the period list starts empty.
            dynamicke_id_vypoctu = new SQLIntListCreator();

            //uloží seznam období, např.  #2007#2008#2009#2010
            if (parametry[3] != null)
            {
                for (int i = 0; i < years.Count; i++)
                {
                    // Any entry other than the label must be numeric, or Convert.ToInt32 throws.
                    if (years[i].ToString() != "Obdobi") //nepřevádí výtaci,pokud na prvním indexu je popisek.
                    {
                        dynamicke_id_vypoctu.AddValue(Convert.ToInt32(years[i].ToString()));
                    }
                }

                parametry[3].Value = dynamicke_id_vypoctu.GetList();
            }

            //Nastaví se parametry
            parametry[0].Value = k_varianta;
            // Variant and budget side are set last, before the call.
            parametry[1].Value = inv_rozpocet;
            return
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratSkutecnostProUlozeniVDB", parametry);
        }

        /// <summary>
        ///     smaže všechny data o skutečnosti pro danou variantu
        /// </summary>
        /// <param name="k_varianta"></param>
        public void SmazSkutecnost(int k_varianta)
        {
            //připravíme si parametry
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazSkutecnost");
            // The only parameter is the variant; the procedure deletes for that variant alone.
            parametry[0].Value = k_varianta;
            // The data-returning call is used to run the procedure, and its result is discarded.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SmazSkutecnost", parametry);
        }
    }
}
