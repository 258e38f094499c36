/*
 * Recalculates the cost-calculation dataset for one object's subcontract from stored subtotals,
 * and builds the tables and rounding corrections used by that calculation. PricteniJednohoObjektu
 * saves and zeroes every POL row price, adds the matching subtotal rows from dsMezisoucet, fills
 * the coefficients and runs vypoc.Prepocet_KVSR. It then shifts a material correction between
 * fixed POL rows and finally adds the saved prices back. VytvorDataSetyProVypocty creates the
 * empty intermediate and detail tables that the other steps fill. Korekce derives a unit-price
 * rounding difference for one item and can subtract per-quantity corrections from the object-level
 * intermediate table.
 */
namespace AspeServer.Jadro {
    using AspeSdilene.Enums;
    using AspeServer.Interface;
    using AspeShared.Vypocet_KVSR;
    using AspeShared.Vypocet_KVSR.KV;
    using System;
    using System.Collections;
    using System.Data;

    public partial class modulAspe:Modul, ImodulAspe
    {
        /// <summary>
        /// Metoda propočítá ceny komplet v subdodávce.
        /// </summary>
        /// <param name="iTempKodStrom">Kod_stromu pro který se mají přepočítat ceny</param>
        /// <param name="iTempKodObjekt">Kod_objekt pro který se ceny přepočítávají</param>
        /// <param name="tableStruktura">Struktura subdodávek načtena z XZB</param>
        /// <param name="dsMezisoucet">Mezisoučty cen konectovaném</param>
        /// <param name="KodDodavatele">Kod dodavatele</param>
        /// <param name="KodPartnera">Kod partnera</param>
        /// <param name="datasetKV">Inicializovaný VypocetniDataset_KV - bez koeficientů</param>
        /// <param name="vypoc">CVypocet_KVSR</param>
        /// <param name="boolJenSoucetZDat">bool</param>
        public void PricteniJednohoObjektu(int iTempKodStrom, int iTempKodObjekt, DataTable tableStruktura, DataSet dsMezisoucet, object KodDodavatele, object KodPartnera, VypocetniDataset_KV datasetKV, CVypocet_KVSR vypoc, bool boolJenSoucetZDat)
        {
            // The subcontract type and the row filter are chosen together from the two codes; the
            // type is later used as typ_subd in the subtotal filter.
            TypPKV_C_KV_TYPY pTypPKV_C_KV = TypPKV_C_KV_TYPY.PKV_C_KV_TYPY_NeniNastaven;
            string condition = "";
            // Neither code is a boxed int, so only subtotal rows without a supplier are taken. If
            // at least one is an int, a non-null supplier code is used before the partner code.
            if (!(KodDodavatele is int) && !(KodPartnera is int))
            {
                pTypPKV_C_KV = TypPKV_C_KV_TYPY.PKV_C_KV_TYPY_PS;
                condition = "isnull(k_dodavatel,0)=0";
            }
            else if (KodDodavatele != null)
            {
                pTypPKV_C_KV = TypPKV_C_KV_TYPY.PKV_C_KV_TYPY_DODAVATEL;
                // A negative code selects rows without a supplier whose k_typ_pkv_puvodni equals
                // its absolute value. For example, -7 gives "isnull(k_dodavatel,0)=0 AND
                // k_typ_pkv_puvodni = 7".
                if (Convert.ToInt32(KodDodavatele) < 0)
                {
                    condition = "isnull(k_dodavatel,0)=0 AND k_typ_pkv_puvodni = " + Math.Abs(Convert.ToInt32(KodDodavatele));
                }
                else
                {
                    // The direct (int) cast needs the object to be a boxed int, unlike
                    // Convert.ToInt32 above.
                    condition = string.Format("k_dodavatel = {0}", ((int)KodDodavatele).ToString());
                }
            }
            else if (KodPartnera != null)
            {
                pTypPKV_C_KV = TypPKV_C_KV_TYPY.PKV_C_KV_TYPY_PS_KOM;
                if (Convert.ToInt32(KodPartnera) < 0)
                {
                    condition = "isnull(k_dodavatel,0)=0 AND k_typ_pkv_puvodni = " + Math.Abs(Convert.ToInt32(KodPartnera));
                }
                else
                {
                    condition = string.Format("k_dodavatel = {0}", ((int)KodPartnera).ToString());
                }
            }

            // ceny keeps each POL row's original price by row position, so it can be added back
            // after the calculation.
            ArrayList ceny = new ArrayList();
            int indexCastka = -1;
            int indexCastkaKorekce = -1;
            int indexCastkaKorekceNemat = -1;
            int indexCastkaKorekceMaterial = -1;
            int indexTypPkvTridaNemat = -1;
            int indexTypPkvTridaMaterial = -1;
            int indexTypPkvTridaNematDph = -1;
            // index is the row position in POL.Rows, so each stored index can be used directly
            // with Rows[...] later. Types that don't occur leave their index at -1.
            int index = 0;
            foreach (DataRow row in datasetKV.POL.Rows)
            {
                if (row["typ_pkv"] is int)
                {
                    switch (System.Convert.ToInt32(row["typ_pkv"]))
                    {
                        case (int)TypPKV_POL_TYPY.PKV_POL_TYPY_NEMAT_R:
                            indexTypPkvTridaNemat = index;
                            break;
                        case (int)TypPKV_POL_TYPY.PKV_POL_TYPY_CELKEM_BEZ_DPH:
                            indexCastkaKorekce = index;
                            break;
                        case (int)TypPKV_POL_TYPY.PKV_POL_TYPY_DPH_MAT:
                            indexCastkaKorekceMaterial = index;
                            break;
                        case (int)TypPKV_POL_TYPY.PKV_POL_TYPY_KOREKCE:
                            indexCastka = index;
                            break;
                        case (int)TypPKV_POL_TYPY.PKV_POL_TYPY_DPH_NEMAT:
                            indexTypPkvTridaMaterial = index;
                            break;
                        case (int)TypPKV_POL_TYPY.PKV_POL_TYPY_MAT_R:
                            indexCastkaKorekceNemat = index;
                            break;
                    }
                }
                // If several rows are marked "N", the last one wins.
                if (Convert.ToString(row["znacka"]).Trim() == "N")
                {
                    indexTypPkvTridaNematDph = index;
                }
                // Prices are zeroed so the calculation below works only with the subtotals added
                // for this object.
                ceny.Add((decimal)row["cena"]);
                row["cena"] = decimal.Zero;
                index++;
            }





            // Every selected subtotal row must match the object, the subcontract type and the
            // supplier or partner condition built above.
            string filter = "k_objekt = {0} AND typ_subd = {1} AND {2}";
            String where = String.Format(filter, iTempKodObjekt.ToString(),
                                                   ((int)pTypPKV_C_KV).ToString(),
                                                   condition);
            // Only the first table of dsMezisoucet is searched. Each matching row is added into
            // datasetKV before the coefficients are filled.
            DataRow[] castky = dsMezisoucet.Tables[0].Select(where);
            for (int i = 0; i < castky.Length; i++)
            {
                DataRow row = castky[i];
                KV_PricistCenuDoDatasetuVypocetKV_returnRow(datasetKV, row);
            }
            // koeficienty vypocteme
            KV_NaplnVypocetniDatasetKoeficienty(datasetKV, KodPartnera, KodDodavatele, iTempKodStrom);
            // With boolJenSoucetZDat set, the dataset keeps only the summed subtotals and
            // coefficients, with no recalculation or correction.
            if (!boolJenSoucetZDat)
            {
                // potrebujeme udelat iteraci pro subdodavky ve ktern je pouzita DPH
                for (int i = 0; i < 2; i++)
                {
                    decimal pomocnaCastka = new decimal();
                    // The second pass runs only when POL has both cena3 and cena4. It calculates
                    // on the cena3 values while keeping the first-pass results in cena2.
                    if (i == 1)
                    {
                        if (!datasetKV.POL.Columns.Contains("cena3") || !datasetKV.POL.Columns.Contains("cena4"))
                        {
                            // jiz ma zapocitano dph,a taky nema material jako ostatni god materialy. 
                            // neni treba provadet vypocet.
                            break;
                        }
                        // The cena3 value of the row at indexCastka is saved before the
                        // recalculation overwrites it, so it can be restored after the
                        // calculation.
                        pomocnaCastka = (decimal)datasetKV.POL.Rows[indexCastka]["cena3"];
                        foreach (DataRow dr in datasetKV.POL.Rows)
                        {
                            // The first-pass result moves to cena2 and the cena3 inputs become the
                            // working cena.
                            dr["cena2"] = (decimal)dr["cena"];
                            dr["cena"] = (decimal)(decimal)dr["cena3"];
                        }
                    }
                    // The recalculation works on the cena column of every POL row, so the swaps
                    // above decide which values it uses.
                    vypoc.Prepocet_KVSR(datasetKV, null, vypoc._preferZpusobVypoctuKV, vypoc._preferZpusobVypoctuSR);
                    // korekceMateriálu is the indexCastkaKorekce row minus the sum of the
                    // indexCastkaKorekceNemat and indexTypPkvTridaNemat rows, where a missing row
                    // counts as zero. For example, 1000 - (300 + 500) = 200.
                    decimal korekceMateriálu = new decimal();
                    // u sazeb se korekce materialu resi v argumentech.
                    if (vypoc._preferZpusobVypoctuKV != ZpusobVypoctu.ZpusobVypoctu_Sazby && pTypPKV_C_KV != TypPKV_C_KV_TYPY.PKV_C_KV_TYPY_NeniNastaven)
                    {
                        // POL_TYPY_MAT_R == 3
                        // POL_TYPY_NEMAT_R == 4
                        // POL_TYPY_DPH_NEMAT == 5
                        korekceMateriálu = (decimal)datasetKV.POL.Rows[indexCastkaKorekce]["cena"] -
                                        ((indexCastkaKorekceNemat > -1 ? (decimal)datasetKV.POL.Rows[indexCastkaKorekceNemat]["cena"] :
                                        decimal.Zero) +
                                        (indexTypPkvTridaNemat > -1 ? (decimal)datasetKV.POL.Rows[indexTypPkvTridaNemat]["cena"] : decimal.Zero));
                        // The correction is added to two rows and subtracted from two others, so
                        // their combined total does not change. These four rows must exist in POL,
                        // because an index left at -1 would make the row lookup fail.
                        datasetKV.POL.Rows[indexTypPkvTridaMaterial]["cena"] = (decimal)datasetKV.POL.Rows[indexTypPkvTridaMaterial]["cena"] + korekceMateriálu;
                        // POL_TYPY_DPH_MAT == 6
                        datasetKV.POL.Rows[indexCastkaKorekceMaterial]["cena"] = (decimal)datasetKV.POL.Rows[indexCastkaKorekceMaterial]["cena"] + korekceMateriálu;
                        // 1 CELKEM BEZ DPH 
                        datasetKV.POL.Rows[indexCastkaKorekce]["cena"] = (decimal)datasetKV.POL.Rows[indexCastkaKorekce]["cena"] - korekceMateriálu;
                        // The row marked "N" is reduced by the same amount as the total row. With
                        // the example above, both drop by 200.
                        datasetKV.POL.Rows[indexTypPkvTridaNematDph]["cena"] = (decimal)datasetKV.POL.Rows[indexTypPkvTridaNematDph]["cena"] - korekceMateriálu;
                    }
                    if (i == 1)
                    {
                        // The row at indexCastka is forced back to its saved cena3 value, and the
                        // difference is added to the two material rows. For example, saved 50 and
                        // recalculated 47 give +3 to each.
                        korekceMateriálu = pomocnaCastka - (decimal)datasetKV.POL.Rows[indexCastka]["cena"];
                        datasetKV.POL.Rows[indexCastka]["cena"] = pomocnaCastka;
                        datasetKV.POL.Rows[indexTypPkvTridaMaterial]["cena"] = (decimal)datasetKV.POL.Rows[indexTypPkvTridaMaterial]["cena"] + korekceMateriálu;
                        datasetKV.POL.Rows[indexCastkaKorekceMaterial]["cena"] = (decimal)datasetKV.POL.Rows[indexCastkaKorekceMaterial]["cena"] + korekceMateriálu;
                        // The second-pass result is stored in cena4, and cena gets back the
                        // first-pass result kept in cena2.
                        foreach (DataRow dr in datasetKV.POL.Rows)
                        {
                            dr["cena4"] = (decimal)dr["cena"];

                            dr["cena"] = (decimal)dr["cena2"];
                        }
                    }
                }
            }

            // Saved prices are added back by position, which relies on POL keeping the same rows
            // in the same order since the first loop.
            index = 0;
            foreach (DataRow dr in datasetKV.POL.Rows)
            {
                dr["cena"] = (decimal)dr["cena"] + (decimal)ceny[index++];
            }

        }

        /// <summary>
        /// Each ref table is replaced only when its flag is set; otherwise the caller's references
        /// are left as they were.
        /// </summary>
        private void VytvorDataSetyProVypocty(bool boolUkladatAVracetMezivypocty, bool boolVracetDetailPolozek, ref DataTable dtMezi, ref DataTable dtMeziObjekt, ref DataTable dtDetailyPolozek, ref DataSet dsMezivypocty)
        {
            #region DataSet dsMezivypocty
            // použití mezivýpočtů
            // dsMezivypocty, který slouží jako mezivýpočet (případně nebude výstupem)
            if (boolUkladatAVracetMezivypocty)
            {
                //Dataset a datatable pro mezivýpočty
                dsMezivypocty = new DataSet();
                // The intermediate rows are keyed by object, supplier, subcontract type, item
                // type, original type and fix flag. Korekce filters on these same columns.
                dtMezi = new DataTable("tableMezivypocty");
                dtMezi.Columns.Add("k_objekt", typeof(int));
                dtMezi.Columns.Add("k_dodavatel", typeof(int));
                dtMezi.Columns.Add("typ_subd", typeof(int));
                dtMezi.Columns.Add("typ_pkv", typeof(int));
                dtMezi.Columns.Add("k_typ_pkv", typeof(int));
                dtMezi.Columns.Add("k_typ_pkv_puvodni", typeof(int));
                dtMezi.Columns.Add("cena", typeof(Decimal));
                dtMezi.Columns.Add("isFix", typeof(int));
                dtMezi.Columns.Add("cena_fix", typeof(Decimal));
                dtMezi.Columns.Add("k_strom", typeof(int));
                // dtMeziObjekt receives only the schema and is not added to dsMezivypocty, so it
                // holds per-object rows separately.
                dtMeziObjekt = dtMezi.Clone();
                dsMezivypocty.Tables.Add(dtMezi);
            }
            #endregion

            #region DataTable dtDetailyPolozek
            // detailní výpočty položek
            // dtDetailyPolozek, který slouží jako výstup
            if (boolVracetDetailPolozek)
            {
                dtDetailyPolozek = new DataTable("Detail");
                dtDetailyPolozek.Columns.Add("k_vety", typeof(int));
                dtDetailyPolozek.Columns.Add("k_typ_pkv", typeof(int));
                dtDetailyPolozek.Columns.Add("zahajeni", typeof(DateTime));
                dtDetailyPolozek.Columns.Add("dokonceni", typeof(DateTime));
                dtDetailyPolozek.Columns.Add("jc", typeof(decimal));
                dtDetailyPolozek.Columns.Add("mnozstvi", typeof(decimal));
                // The composite key makes the table reject a second row with the same k_vety and
                // k_typ_pkv pair.
                dtDetailyPolozek.PrimaryKey = new DataColumn[] { dtDetailyPolozek.Columns["k_vety"], dtDetailyPolozek.Columns["k_typ_pkv"] };
            }
            #endregion
        }

        /// <summary>
        /// Metoda pro určení hodnoty pro korektní zaokrouhlení v dané položce. Pokud se jedná o stejnou položku, která je definována na více místech
        /// v rozpočtu, počítá se ve více typech, korekce musí být pro všecyhny typy stejná.
        /// </summary>
        /// <param name="kPol">Kód položky</param>
        /// <param name="dsKorekce">Dataset s korekcemi</param>
        /// <param name="boolUkladatAVracetMezivypocty">bool</param>
        /// <param name="dtMeziObjekt">DataTable</param>
        /// <param name="pJOC">Přesnost jednotkové ceny</param>
        private decimal[] Korekce(int kPol, DataSet dsKorekce, bool boolUkladatAVracetMezivypocty, DataTable dtMeziObjekt, int pJOC)
        {
            // Both differences stay zero unless all matching correction rows agree on joc.
            decimal joc = 0;
            decimal jocMena = 0;

            DataTable dtKorekce = dsKorekce.Tables["tKorekce"];
            
            // Only rows of this item with typ_zadani -1 are compared. With no such rows the loop
            // does not run, so the -1 starting values reach the rounding below.
            DataRow[] rowsSource = dtKorekce.Select(string.Format("kod = {0} and typ_zadani = -1", kPol));
            bool sameJoc = true;
            decimal zjoc = -1;
            decimal zjocMena = -1;
            // The first row sets the reference joc and joc_mena; the loop stops at the first row
            // whose joc differs.
            foreach (DataRow row in rowsSource)
            {
                if (zjoc == -1)
                {
                    zjoc = (decimal)row["joc"];
                    zjocMena = (decimal)row["joc_mena"];
                }
                if (!zjoc.Equals((decimal)row["joc"]))
                {
                    sameJoc = false;
                    break;
                }
            }
            if (sameJoc)
            {
                // roundy
                zjoc = Roundy.RoundNorm(zjoc, pJOC);
                zjocMena = Roundy.RoundNorm(zjocMena, pJOC);

                // The difference is taken against the first row of the whole tKorekce table, not
                // against the filtered rows. For example, 12.35 after rounding minus a rounded
                // zjoc of 12.30 gives 0.05.
                joc = Roundy.RoundNorm((decimal)dtKorekce.Rows[0]["joc"], pJOC) - zjoc;
                jocMena = Roundy.RoundNorm((decimal)dtKorekce.Rows[0]["joc_mena"], pJOC) - zjocMena; ;
                if (boolUkladatAVracetMezivypocty)
                {
                    // Each correction row's quantity defines a group of POL rows that share one
                    // rounding correction.
                    DataRow[] rows = dsKorekce.Tables["POL"].Select("typ_pkv = " + (int)TypPKV_POL_TYPY.PKV_POL_TYPY_KOREKCE);
                    decimal KorekceIdCelkem = -1;
                    foreach (DataRow row in rows)
                    {
                        // Only a quantity equal to the one just handled is skipped, so equal
                        // quantities that are not adjacent are processed again.
                        if (KorekceIdCelkem != (decimal)row["mnozstvi_subd"])
                        {
                            KorekceIdCelkem = (decimal)row["mnozstvi_subd"];
                            // The correction is the row price minus quantity times the rounded
                            // unit price, then rounded. For example, 100 - 8 × 12.30 gives 1.60.
                            decimal korekce = Roundy.RoundNorm((decimal)row["cena"] - (((decimal)row["mnozstvi_subd"]) * zjoc), pJOC);
                            DataRow[] rows2 = dsKorekce.Tables["POL"].Select(string.Format("mnozstvi_subd = '{0}'", row["mnozstvi_subd"]));
                            foreach (DataRow row2 in rows2)
                            {
                                string sFilter = string.Format("k_typ_pkv = {0}", ((int)row2["k_typ_pkv"]).ToString());
                                // An original type of -1 means the intermediate row must have no
                                // original type.
                                if ((int)row2["k_typ_pkv_puv"] == -1)
                                {
                                    sFilter += " AND k_typ_pkv_puvodni is null";
                                }
                                else
                                {
                                    sFilter += " AND k_typ_pkv_puvodni = " + (int)row2["k_typ_pkv_puv"];
                                }
                                // A missing supplier matches rows with no supplier. Both branches
                                // also require the same subcontract type.
                                if (row2["kod_dodavatel"] == DBNull.Value)
                                {
                                    sFilter += " AND isnull(k_dodavatel,0)=0 AND typ_subd = " + row2["typ_subd"];
                                }
                                else
                                {
                                    sFilter += string.Format(" AND k_dodavatel={0} AND typ_subd={1}", row2["kod_dodavatel"].ToString().Trim(), row2["typ_subd"]);
                                }
                                // pocitane_fix decides whether the fixed or the non-fixed
                                // intermediate row is corrected.
                                if (Convert.ToBoolean(row2["pocitane_fix"]))
                                {
                                    sFilter += " AND isFix=1";
                                }
                                else
                                {
                                    sFilter += " AND isFix=0";
                                }
                                DataRow[] row3 = dtMeziObjekt.Select(sFilter);
                                // Only the first matching intermediate row is reduced; without a
                                // match nothing changes.
                                if (row3.Length > 0)
                                {
                                    row3[0]["cena"] = (decimal)row3[0]["cena"] - korekce;
                                }
                            }
                        }
                    }
                }
            }
            // Element 0 is the unit-price difference and element 1 is the currency difference.
            return new decimal[] { joc, jocMena };
        }
    }
}
