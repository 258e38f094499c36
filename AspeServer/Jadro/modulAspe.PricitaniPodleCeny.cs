/*
 * Computes price totals for a variant node by reading its item rows from the usp_SoucPKV
 * procedure, feeding each row through datasetKV and the CVypocet_KVSR calculator, and summing the
 * results back into the POL rows of datasetKV. Rows are handled as runs that share a k_vety.
 * Per-item unit values collect in parallel lists indexed by POL row position. Each time k_vety
 * changes, and once more after the loop, those values are closed off, passed with the item
 * quantity to KV_VynasobAllMnozstvimAZaokrouhli222 and added to overall totals. Bits of flags
 * optionally write per-item unit prices to r_polozky, build subtotals in the ceny and sumary
 * tables, and build a schedule table; rows marked with typ_zadani -1 are gathered separately and
 * their sum is subtracted at the end. When datasetSR is given, its POL rows are filled by a
 * recursive pass before coefficients are loaded into both datasets.
 */
namespace AspeServer.Jadro {
    using AspeSdilene;
    using AspeSdilene.Enums;
    using AspeServer;
    using AspeServer.Interface;
    using AspeShared;
    using AspeShared.Vypocet_KVSR;
    using AspeShared.Vypocet_KVSR.KV;
    using AspeShared.Vypocet_KVSR.SR;
    using NLog;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;

    public partial class modulAspe : Modul, ImodulAspe
    {
        /// <summary>
        /// Returns null when prvekThis is not a variant node; otherwise returns the dataset
        /// prepared by VytvorDataSetyProVypocty, possibly with nothing added to it when no item
        /// data is available. Bit 1 of flags stores item prices, bit 2 builds subtotals and bit 4
        /// builds the schedule; for example, flags = 6 builds subtotals and the schedule but writes
        /// nothing to r_polozky. On return the POL rows of datasetKV hold totals over every
        /// processed item, less any correction sum.
        /// </summary>
        private DataSet KV_PrictiHodnotyDoVypocetnihoDatasetuPodleCeny(VypocetniDataset_KV datasetKV, VypocetniDataset_SR datasetSR, CVypocet_KVSR vypoc, IPrvek prvekThis, int flags, TypCeny_Varianta typ_ceny, int KodObjektuNO)
        {
            // Each flag is an independent bit, so any combination of the three is accepted.
            bool ukladatPolozky = (flags & 1) > 0;
            bool pocitatMezisoucty = (flags & 2) > 0;
            bool pocitatHarmonogram = (flags & 4) > 0;
            DataSet vysledek = null;
            DataTable dst = null;
            DataTable sumary = null;
            DataTable ceny = null;
            decimal mnozstvi = 0M;
            decimal cenaCelkem = 0M;
            // Only the three variant node types are priced; any other type returns null before any
            // dataset is created.
            if ((prvekThis.TypPrvku != TYP_UZLU.KOMPLET_VARIANTA) && (prvekThis.TypPrvku != TYP_UZLU.OBJEKT_VARIANTA) && (prvekThis.TypPrvku != TYP_UZLU.ETAPA_VARIANTA))
            {
                return vysledek;
            }
            // Walks up through Parent to the nearest KOMPLET_VARIANTA and takes its decimal
            // counts, COC for totals and JOC for unit prices; if there is no such ancestor, both
            // stay at 2.
            IPrvek prvek = prvekThis;
            int pocetDesMistCOC = 2;
            int pocetDesMistJOC = 2;
            while (prvek != null)
            {
                if (prvek.TypPrvku == TYP_UZLU.KOMPLET_VARIANTA)
                {
                    pocetDesMistCOC = (prvek as IVarianta).VratPoctyDesMistCOC();
                    pocetDesMistJOC = (prvek as IVarianta).VratPoctyDesMistJOC();
                    break;
                }
                prvek = prvek.Parent;
            }
            // The result dataset and the helper tables are created through ref parameters; dst is
            // checked for null afterwards, so it can come back unset when no schedule is built.
            this.VytvorDataSetyProVypocty(pocitatMezisoucty, pocitatHarmonogram, ref sumary, ref ceny, ref dst, ref vysledek);
            if (dst != null)
            {
                // The schedule table is left without key columns; its rows are later looked up
                // with Rows.Find inside a try block, and any failure there counts as no match.
                dst.PrimaryKey = new DataColumn[0];
            }
            // Parameters are positional: 0 is the tree code of prvekThis, 1 and 2 are passed as
            // null, 3 is 20 when the schedule is wanted and 2 otherwise, and 4 is 1 when item
            // prices are stored and 0 otherwise.
            SqlParameter[] cmdParameters = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucPKV");
            cmdParameters[0].Value = (prvekThis as Trida).KodRStrom;
            cmdParameters[1].Value = null;
            cmdParameters[2].Value = null;
            if (pocitatHarmonogram)
            {
                cmdParameters[3].Value = 20;
            }
            else
            {
                cmdParameters[3].Value = 2;
            }
            if (ukladatPolozky)
            {
                cmdParameters[4].Value = 1;
            }
            else
            {
                cmdParameters[4].Value = 0;
            }
            decimal mnozstviPolozky = 1M;
            decimal jednotkovaCena = 0M;
            bool jeFixni = false;
            int kodVety = -1;
            int kodObjektuPredchozi = -1;
            int kodObjektu = -1;
            int kodObjektuKoeficienty = -1;
            int indexMaterial = -1;
            int indexSubdodavka = -1;
            int indexPrace = -1;
            int indexMechanizace = -1;
            int indexVrnNeuznatelne = -1;
            int indexVrnMale = -1;
            int indexOstatni = -1;
            string filtrCeny = "";
            DataSet dataPolozek = null;
            // An AspeException from the procedure is swallowed and leads to the early return
            // below, so a failing query yields the result dataset with nothing priced rather than
            // an error.
            try
            {
                dataPolozek = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucPKV", cmdParameters);
            }
            catch (AspeSdilene.AspeException)
            {
                dataPolozek = null;
            }
            // With a positive KodObjektuNO on an object variant, only item rows whose k_vety also
            // appears among the rows returned by usp_VratPolozkyNOPodleSO for that object are
            // kept; other node types ignore KodObjektuNO.
            if ((dataPolozek != null) && (KodObjektuNO > 0))
            {
                if (prvekThis.TypPrvku == TYP_UZLU.OBJEKT_VARIANTA)
                {
                    SqlParameter[] parametryNO = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyNOPodleSO");
                    parametryNO[0].Value = (prvekThis as IEtapa).KodRStrom;
                    parametryNO[1].Value = KodObjektuNO;
                    DataSet polozkyObjektu = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyNOPodleSO", parametryNO);
                    // Clone copies the schema only, so vybranePolozky starts empty and receives
                    // the matching rows through ImportRow.
                    DataSet vybranePolozky = dataPolozek.Clone();
                    foreach (DataRow radekPolozky in dataPolozek.Tables[0].Rows)
                    {
                        if (polozkyObjektu.Tables[0].Select("k_vety = " + radekPolozky["k_vety"]).Length > 0)
                        {
                            vybranePolozky.Tables[0].ImportRow(radekPolozky);
                        }
                    }
                    // The filtered rows are copied into a fresh dataset; if no row matched,
                    // dataPolozek becomes null and the method returns early below.
                    dataPolozek = new DataSet();
                    if (vybranePolozky.Tables[0].Rows.Count > 0)
                    {
                        dataPolozek.Tables.Add(vybranePolozky.Tables[0].Copy());
                        dataPolozek.AcceptChanges();
                    }
                    else
                    {
                        dataPolozek = null;
                    }
                }
            }
            if ((dataPolozek == null) || (dataPolozek.Tables.Count == 0))
            {
                return vysledek;
            }
            DataTable tabPolozek = dataPolozek.Tables[0];
            // radkyVypoctu and zdrojoveRadky collect the rows fed into datasetKV for the current
            // source row, and they are emptied when that row's processing loop ends.
            ArrayList radkyVypoctu = new ArrayList();
            ArrayList zdrojoveRadky = new ArrayList();
            // These four lists have one slot per POL row of datasetKV, in row order. soucetCena
            // and soucetCenaFix hold totals over all items, while cenaPolozky and cenaFixPolozky
            // hold the unit values of the item being read and are reset whenever k_vety changes.
            ArrayList soucetCena = new ArrayList();
            ArrayList soucetCenaFix = new ArrayList();
            ArrayList cenaPolozky = new ArrayList();
            ArrayList cenaFixPolozky = new ArrayList();
            DataSet dataReport = null;
            DataTable tabReport = null;
            DataRow polReport = null;
            // The r_polozky table holds one row per item with its unit values jnc, joc and
            // joc_mena and the razitko of its source row; it is saved with AktualizujVety near the
            // end.
            if (ukladatPolozky)
            {
                dataReport = new DataSet();
                tabReport = new DataTable("r_polozky");
                tabReport.Columns.Add("kod", typeof(int));
                tabReport.Columns.Add("jnc", typeof(decimal));
                tabReport.Columns.Add("joc", typeof(decimal));
                tabReport.Columns.Add("joc_mena", typeof(decimal));
                tabReport.Columns.Add("razitko", typeof(byte[]));
                dataReport.Tables.Add(tabReport);
            }
            DataRow radekCena = null;
            int poradi = 0;
            // Records the POL row position of each category so later steps can address those rows
            // directly. A category that is absent keeps index -1; because cenaPolozky is indexed
            // with indexMaterial as soon as any item row is read, a MATERIAL row is required.
            foreach (DataRow radekPol in datasetKV.Tables["POL"].Rows)
            {
                switch (((TypPKV_C_KV_TYPY)((int)radekPol["typ_pkv"])))
                {
                    case TypPKV_C_KV_TYPY.MATERIAL:
                        indexMaterial = poradi;
                        // radekCena is the MATERIAL row itself, which reference-price mode
                        // overwrites with a per-unit price before each calculation.
                        radekCena = radekPol;
                        break;

                    case TypPKV_C_KV_TYPY.SUBDODAVKA:
                        indexSubdodavka = poradi;
                        break;

                    case TypPKV_C_KV_TYPY.PRACE_SAMOSTATNE:
                        indexPrace = poradi;
                        break;

                    case TypPKV_C_KV_TYPY.MECHANIZACE:
                        indexMechanizace = poradi;
                        break;

                    case TypPKV_C_KV_TYPY.OSTATNI:
                        indexOstatni = poradi;
                        break;

                    case TypPKV_C_KV_TYPY.VRN_NEUZNATELNE:
                        indexVrnNeuznatelne = poradi;
                        break;

                    case TypPKV_C_KV_TYPY.VRN_MALE:
                        indexVrnMale = poradi;
                        break;
                }
                // Each POL row gets four zero slots, and its CENA and CENA_FIX are zeroed, so the
                // lists line up with POL by position.
                soucetCena.Add(0M);
                soucetCenaFix.Add(0M);
                cenaPolozky.Add(0M);
                cenaFixPolozky.Add(0M);
                radekPol["CENA"] = 0M;
                radekPol["CENA_FIX"] = 0M;
                poradi++;
            }
            // For subcontract rows, reference-price mode moves the OSTATNI value into other rows,
            // so it refuses to run without an OSTATNI row.
            if ((typ_ceny == TypCeny_Varianta.KE_VZOROVYM_CENOVYM_ULOHAM) && (indexOstatni == -1))
            {
                throw new AspeSdilene.AspeException(0, StringResource.LoadStringCLI("strKVChybiNeurceno"), 1);
            }
            bool zpracovanaPolozka = false;
            bool opakovani = false;
            int stavVypoctu = 1;
            int kodStavDilu = -1;
            int typSubd = -1;
            object kodDodavatel = null;
            object dodavatelTyp3 = null;
            object posledniDodavatelTyp3 = -1;
            object dodavatelTyp4 = null;
            object posledniDodavatelTyp4 = -1;
            DataRow zdroj = null;
            DataTable tabulkaRozpadu = null;
            decimal soucetCenyPolozky = 0M;
            decimal celkovyRozdil = 0M;
            string filter = "";
            // Items listed by uf_KodyPolozekKorekce get an extra row behind each of their type 3
            // or 4 subcontract rows that has no fixed price and a non-zero mnozstvi_subd. The
            // extra row carries jc_subd as its price, mnozstvi_subd 1 and typ_zadani -1, and the
            // main loop uses that marker to recognise correction rows.
            DataTable tabKorekce = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select * from uf_KodyPolozekKorekce({0})", (prvekThis as Trida).KodRStrom)).Tables[0];
            foreach (DataRow radekKorekce in tabKorekce.Rows)
            {
                // Select returns an array snapshot, so inserting rows into the same table inside
                // this loop does not disturb the enumeration.
                foreach (DataRow radekSubd in dataPolozek.Tables[0].Select(string.Format("k_vety = {0} and (typ_subd = 3 or typ_subd = 4)", radekKorekce["kod"])))
                {
                    if ((radekSubd["fix_cena"] == DBNull.Value) && (((decimal)radekSubd["mnozstvi_subd"]) != 0M))
                    {
                        DataRow novyRadek = dataPolozek.Tables[0].NewRow();
                        novyRadek["k_vety"] = radekKorekce["kod"];
                        novyRadek["k_stav_dil"] = radekSubd["k_stav_dil"];
                        novyRadek["k_typ_pkv"] = radekSubd["k_typ_pkv"];
                        novyRadek["cena"] = radekSubd["jc_subd"];
                        // Example: jc_subd 12.50 and mnozstvi 4 give celk_cena 50.00.
                        novyRadek["celk_cena"] = (decimal)novyRadek["cena"] * (decimal)radekSubd["mnozstvi"];
                        novyRadek["mnozstvi"] = radekSubd["mnozstvi"];
                        novyRadek["fix_cena"] = radekSubd["fix_cena"];
                        novyRadek["k_dodavatel"] = radekSubd["k_dodavatel"];
                        novyRadek["typ_subd"] = radekSubd["typ_subd"];
                        novyRadek["mnozstvi_subd"] = 1M;
                        novyRadek["typ_zadani"] = -1;
                        // InsertAt places the copy directly after its source row, so it stays
                        // inside the same run of k_vety rows; the main loop detects items only by
                        // k_vety changing from one row to the next.
                        dataPolozek.Tables[0].Rows.InsertAt(novyRadek, dataPolozek.Tables[0].Rows.IndexOf(radekSubd) + 1);
                    }
                }
            }
            // The variable now holds a new in-memory table, tKorekce. Row 0 holds the running sum
            // for the current corrected item, and further rows hold the values computed for its
            // typ_zadani -1 rows.
            tabKorekce = new DataTable();
            tabKorekce.Columns.Add("kod", typeof(int));
            tabKorekce.Columns.Add("jnc", typeof(decimal));
            tabKorekce.Columns.Add("joc", typeof(decimal));
            tabKorekce.Columns.Add("joc_mena", typeof(decimal));
            tabKorekce.Columns.Add("typ_zadani", typeof(int));
            tabKorekce.Columns.Add("mnozstvi", typeof(decimal));
            tabKorekce.TableName = "tKorekce";
            DataSet dataKorekce = new DataSet();
            dataKorekce.Tables.Add(tabKorekce);
            // The second table is a clone of POL with extra columns recording the source row of
            // each copy; constraints are dropped so that repeated copies of the same POL rows can
            // be loaded.
            dataKorekce.Tables.Add(datasetKV.Tables["POL"].Clone());
            dataKorekce.Tables["POL"].Columns.Add("mnozstvi_subd", typeof(decimal));
            dataKorekce.Tables["POL"].Columns.Add("k_typ_pkv_puv", typeof(int));
            dataKorekce.Tables["POL"].Columns.Add("kod_dodavatel", typeof(int));
            dataKorekce.Tables["POL"].Columns.Add("pocitane_fix", typeof(bool));
            dataKorekce.Tables["POL"].Columns.Add("typ_subd", typeof(int));
            dataKorekce.Tables["POL"].Constraints.Clear();
            bool maKorekci = false;
            // rowCount is read after the correction rows were inserted, so the loop also visits
            // them.
            int rowCount = tabPolozek.Rows.Count;
            decimal soucetKorekci = 0M;
            decimal[] korekce = null;
            // Rows are processed in table order. The first row of a k_vety run closes off the
            // previous item and starts a new one, and later rows of the run are either skipped or
            // added to the same item.
            for (int i = 0; i < rowCount; i++)
            {
                opakovani = false;
                DataRow radek = tabPolozek.Rows[i];
                // Rows whose mnozstvi is zero are skipped only in reference-price mode; the other
                // modes price them as well.
                if (!object.Equals(radek["mnozstvi"], 0M) || (typ_ceny != TypCeny_Varianta.KE_VZOROVYM_CENOVYM_ULOHAM))
                {
                    int kodTypPkvPuvodni;
                    if (radek["k_typ_pkv"] == DBNull.Value)
                    {
                        kodTypPkvPuvodni = -1;
                    }
                    else
                    {
                        kodTypPkvPuvodni = (int)radek["k_typ_pkv"];
                    }
                    typSubd = Convert.ToInt32(radek["typ_subd"]);
                    // A change of k_vety closes off the previous item. On the very first row
                    // kodVety is still -1 and every accumulator is zero, so these closing steps
                    // add nothing.
                    if (kodVety != ((int)radek["k_vety"]))
                    {
                        // Without a fixed price, the unit price is the MATERIAL unit value summed
                        // over the item, rounded to the JOC decimal count.
                        if (!jeFixni)
                        {
                            jednotkovaCena = Roundy.RoundNorm((decimal)cenaPolozky[indexMaterial], pocetDesMistJOC);
                        }
                        // In direct-price mode the rounded whole-item price is compared with the
                        // sum of its multiplied type 2 parts. Any difference is added to the
                        // matching subtotal rows of types 2, 5 and 6 and to celkovyRozdil.
                        // Example: a unit price of 10.33 and a quantity of 3 give 30.99; if the
                        // parts summed to 30.98, then 0.01 is added.
                        if ((typ_ceny == TypCeny_Varianta.PRIME_CENY) && (soucetCenyPolozky != Roundy.RoundNorm(jednotkovaCena * mnozstviPolozky, pocetDesMistCOC)))
                        {
                            if (pocitatMezisoucty)
                            {
                                // filter was built from the item's last type 2 row, so the
                                // difference lands in that row's subtotal group for subcontract
                                // type, fixed flag and supplier.
                                foreach (DataRow radekCeny in ceny.Select(filter))
                                {
                                    if ((((int)radekCeny["typ_pkv"]) == 2) || (((int)radekCeny["typ_pkv"]) == 5) || (((int)radekCeny["typ_pkv"]) == 6))
                                    {
                                        radekCeny["CENA"] = ((decimal)radekCeny["CENA"]) + (Roundy.RoundNorm(jednotkovaCena * mnozstviPolozky, pocetDesMistCOC) - soucetCenyPolozky);
                                    }
                                }
                            }
                            celkovyRozdil += Roundy.RoundNorm(jednotkovaCena * mnozstviPolozky, pocetDesMistCOC) - soucetCenyPolozky;
                        }
                        soucetCenyPolozky = 0M;
                        // For a fixed price the MATERIAL slot is replaced by the fixed unit price,
                        // and the gap is added to both the PRACE_SAMOSTATNE and SUBDODAVKA slots.
                        // Example: a fixed price of 100 against a computed 90 adds 10 to each of
                        // those two slots.
                        if (jeFixni && (typ_ceny == TypCeny_Varianta.PRIME_CENY))
                        {
                            decimal rozdil = jednotkovaCena - ((decimal)cenaPolozky[indexMaterial]);
                            cenaPolozky[indexPrace] = ((decimal)cenaPolozky[indexPrace]) + rozdil;
                            cenaPolozky[indexSubdodavka] = ((decimal)cenaPolozky[indexSubdodavka]) + rozdil;
                            cenaPolozky[indexMaterial] = jednotkovaCena;
                        }
                        poradi = 0;
                        // The item's unit values are copied into POL and the per-item slots are
                        // reset. KV_VynasobAllMnozstvimAZaokrouhli222 is then called with the item
                        // quantity and both decimal counts, and the resulting CENA values are
                        // added to the overall totals before POL is zeroed again.
                        foreach (DataRow radekPol in datasetKV.Tables["POL"].Rows)
                        {
                            radekPol["CENA"] = (decimal)cenaPolozky[poradi];
                            radekPol["CENA_FIX"] = (decimal)cenaFixPolozky[poradi];
                            cenaPolozky[poradi] = 0M;
                            cenaFixPolozky[poradi] = 0M;
                            poradi++;
                        }
                        this.KV_VynasobAllMnozstvimAZaokrouhli222(datasetKV, mnozstviPolozky, pocetDesMistJOC, pocetDesMistCOC);
                        poradi = 0;
                        foreach (DataRow radekPol in datasetKV.Tables["POL"].Rows)
                        {
                            soucetCena[poradi] = ((decimal)soucetCena[poradi]) + ((decimal)radekPol["CENA"]);
                            soucetCenaFix[poradi] = ((decimal)soucetCenaFix[poradi]) + ((decimal)radekPol["CENA_FIX"]);
                            radekPol["CENA"] = 0M;
                            radekPol["CENA_FIX"] = 0M;
                            poradi++;
                        }
                        korekce = null;
                        // Korekce works on the rows gathered for the item just closed. Its first
                        // element, multiplied by the quantity stored in tKorekce row 0, is added
                        // to soucetKorekci, which is subtracted from three POL totals at the end.
                        if (maKorekci)
                        {
                            korekce = this.Korekce(kodVety, dataKorekce, pocitatMezisoucty, ceny, pocetDesMistJOC);
                            soucetKorekci += korekce[0] * ((decimal)dataKorekce.Tables["tKorekce"].Rows[0]["mnozstvi"]);
                        }
                        if (ukladatPolozky)
                        {
                            // Finishes the report row of the previous item: joc is rounded,
                            // joc_mena is recomputed from it through the rate vypoc._decKurz, and
                            // both are reduced by the correction values when the item had
                            // correction rows.
                            if (kodVety != -1)
                            {
                                polReport["joc"] = Roundy.RoundNorm((decimal)polReport["joc"], pocetDesMistJOC);
                                polReport["joc_mena"] = Roundy.RoundNorm(((decimal)polReport["joc"]) / vypoc._decKurz, pocetDesMistJOC);
                                if (maKorekci && (korekce != null))
                                {
                                    polReport["joc"] = ((decimal)polReport["joc"]) - korekce[0];
                                    polReport["joc_mena"] = ((decimal)polReport["joc_mena"]) - korekce[1];
                                }
                            }
                            // A new report row is started for the item now beginning; its prices
                            // start at zero and grow as the item's rows are processed.
                            polReport = tabReport.NewRow();
                            polReport["kod"] = radek["k_vety"];
                            polReport["razitko"] = radek["razitko"];
                            polReport["jnc"] = 0M;
                            polReport["joc"] = 0M;
                            polReport["joc_mena"] = 0M;
                            tabReport.Rows.Add(polReport);
                        }
                        // ceny holds the subtotals of one object at a time. When the object above
                        // the item's stav_dil changes, the collected rows move into sumary and
                        // ceny is emptied.
                        if (pocitatMezisoucty)
                        {
                            kodObjektu = this.VratKodNadrazenehoObjektuKeStavebnimuDilu(datasetKV, (int)radek["k_stav_dil"]);
                            if ((kodObjektuPredchozi != -1) && (kodObjektuPredchozi != kodObjektu))
                            {
                                for (int j = 0; j < ceny.Rows.Count; j++)
                                {
                                    sumary.ImportRow(ceny.Rows[j]);
                                }
                                ceny.Clear();
                            }
                            kodObjektuPredchozi = kodObjektu;
                        }
                        // Quantity, code and stav_dil are read from the item's first row and apply
                        // to all of its rows.
                        mnozstviPolozky = (decimal)radek["mnozstvi"];
                        kodVety = (int)radek["k_vety"];
                        kodStavDilu = (int)radek["k_stav_dil"];
                        zpracovanaPolozka = false;
                        // An item counts as corrected when any of its rows has typ_zadani -1.
                        // tKorekce then starts with a summary row holding zeros and the item
                        // quantity, which later rows add into.
                        if (tabPolozek.Select(string.Format("k_vety = {0} and typ_zadani = -1", radek["k_vety"])).Length != 0)
                        {
                            maKorekci = true;
                            tabKorekce.Rows.Clear();
                            DataRow radekSouctu = tabKorekce.NewRow();
                            radekSouctu["kod"] = radek["k_vety"];
                            radekSouctu["jnc"] = 0;
                            radekSouctu["joc"] = 0;
                            radekSouctu["joc_mena"] = 0;
                            radekSouctu["typ_zadani"] = 0;
                            radekSouctu["mnozstvi"] = radek["mnozstvi"];
                            tabKorekce.Rows.Add(radekSouctu);
                        }
                        else
                        {
                            maKorekci = false;
                            if (tabKorekce.Rows.Count > 0)
                            {
                                tabKorekce.Rows.Clear();
                            }
                        }
                    }
                    else if (((typSubd != 3) && (typSubd != 4)) && zpracovanaPolozka)
                    {
                        // Within the same item, ordinary rows after the first are skipped, because
                        // direct-price mode has already fed all of them in one batch and
                        // reference-price mode uses only the first; each type 3 or 4 subcontract
                        // row is still processed.
                        continue;
                    }
                    // A fixed price on the row overrides the computed unit price; when storing,
                    // the report row takes it as joc, and its converted value is added to
                    // joc_mena.
                    if (radek["fix_cena"] == DBNull.Value)
                    {
                        jeFixni = false;
                        jednotkovaCena = 0M;
                    }
                    else
                    {
                        jeFixni = true;
                        jednotkovaCena = (decimal)radek["fix_cena"];
                        if (ukladatPolozky)
                        {
                            polReport["joc"] = jednotkovaCena;
                            polReport["joc_mena"] = Roundy.RoundNorm((jednotkovaCena / vypoc._decKurz) + ((decimal)polReport["joc_mena"]), pocetDesMistJOC);
                        }
                    }
                    // zdroj keeps the current source row for the schedule step, because radek may
                    // be reassigned in the direct-price batch below.
                    zdroj = radek;
                    if (radek["k_dodavatel"] == DBNull.Value)
                    {
                        kodDodavatel = null;
                    }
                    else
                    {
                        kodDodavatel = radek["k_dodavatel"];
                    }
                    // Only type 4 and type 3 subcontract rows pass their supplier to the
                    // coefficient load; other rows pass null for both.
                    dodavatelTyp3 = null;
                    dodavatelTyp4 = null;
                    if (typSubd == 4)
                    {
                        dodavatelTyp4 = kodDodavatel;
                    }
                    else if (typSubd == 3)
                    {
                        dodavatelTyp3 = kodDodavatel;
                    }
                    // Coefficients are reloaded when the object or either supplier differs from
                    // the last load; otherwise only the POL prices are zeroed. kodObjektu is
                    // updated only when subtotals are built, so without them kodObjektuKoeficienty
                    // stays -1 and every row reloads.
                    if (((datasetKV == null) || (kodObjektuKoeficienty == -1)) || ((kodObjektuKoeficienty != kodObjektu) || ((dodavatelTyp3 != posledniDodavatelTyp3) || (dodavatelTyp4 != posledniDodavatelTyp4))))
                    {
                        modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, dodavatelTyp3, dodavatelTyp4, kodStavDilu);
                        kodObjektuKoeficienty = kodObjektu;
                        posledniDodavatelTyp3 = dodavatelTyp3;
                        posledniDodavatelTyp4 = dodavatelTyp4;
                    }
                    else
                    {
                        foreach (DataRow radekPol in ((DataTable)datasetKV.POL).Rows)
                        {
                            radekPol["cena_fix"] = 0;
                            radekPol["cena"] = 0;
                        }
                    }
                    // cenaCelkem is the fixed unit price itself in reference-price mode and the
                    // fixed price times mnozstvi_subd otherwise; with no fixed price it is zero.
                    // Example: a fixed price of 40 and mnozstvi_subd 2.5 give 100 in direct-price
                    // mode.
                    mnozstvi = (decimal)radek["mnozstvi_subd"];
                    cenaCelkem = (typ_ceny == TypCeny_Varianta.KE_VZOROVYM_CENOVYM_ULOHAM) ? jednotkovaCena : (mnozstvi * jednotkovaCena);
                    if ((typSubd != 3) && (typSubd != 4))
                    {
                        if (typ_ceny == TypCeny_Varianta.PRIME_CENY)
                        {
                            // All non-subcontract rows of the item are added to datasetKV at once,
                            // leaving out rows without k_typ_pkv. radek ends as the last selected
                            // row, so the correction and subtotal steps below read that row's
                            // fields.
                            string filtrPolozek = " k_vety = " + radek["k_vety"].ToString() + " AND typ_subd <> 3 AND typ_subd <> 4 ";
                            DataRow[] vybraneRadky = tabPolozek.Select(filtrPolozek);
                            for (int k = 0; k < vybraneRadky.Length; k++)
                            {
                                radek = vybraneRadky[k];
                                if (radek["k_typ_pkv"] != DBNull.Value)
                                {
                                    zdrojoveRadky.Add(radek);
                                    radkyVypoctu.Add(this.KV_PricistCenuDoDatasetuVypocetKV_returnRow(datasetKV, radek));
                                }
                            }
                        }
                        else if (typ_ceny == TypCeny_Varianta.KE_VZOROVYM_CENOVYM_ULOHAM)
                        {
                            // The MATERIAL row receives cenaCelkem per unit of item quantity, or
                            // zero when mnozstvi_subd is zero. Example: a fixed price of 120 and
                            // an item quantity of 4 give 30.
                            zdrojoveRadky.Add(radek);
                            if (mnozstvi == 0M)
                            {
                                radekCena["cena"] = 0;
                            }
                            else
                            {
                                radekCena["cena"] = cenaCelkem / mnozstviPolozky;
                            }
                            radkyVypoctu.Add(radekCena);
                        }
                        zpracovanaPolozka = true;
                    }
                    else
                    {
                        // In reference-price mode a subcontract row first sets the MATERIAL row to
                        // the fixed price per unit of item quantity; in every mode the row itself
                        // is then added to datasetKV.
                        if (typ_ceny == TypCeny_Varianta.KE_VZOROVYM_CENOVYM_ULOHAM)
                        {
                            if (mnozstviPolozky == 0M)
                            {
                                radekCena["cena"] = 0;
                            }
                            else
                            {
                                radekCena["cena"] = jednotkovaCena / mnozstviPolozky;
                            }
                            radkyVypoctu.Add(radekCena);
                        }
                        zdrojoveRadky.Add(radek);
                        radkyVypoctu.Add(this.KV_PricistCenuDoDatasetuVypocetKV_returnRow(datasetKV, radek));
                    }
                    // The first calculation runs Prepocet_KVSR with a mode pair chosen by the
                    // price type. stavVypoctu then becomes 2 and is never reset, so all later
                    // rows, across items, use the summing methods instead.
                    if (stavVypoctu != 1)
                    {
                        if (typ_ceny == TypCeny_Varianta.KE_VZOROVYM_CENOVYM_ULOHAM)
                        {
                            vypoc.KV_VyscitavaciVypocetPrimeCeny(true);
                        }
                        else
                        {
                            vypoc.KV_VyscitavaciVypocet(true);
                        }
                    }
                    else
                    {
                        if (typ_ceny == TypCeny_Varianta.KE_VZOROVYM_CENOVYM_ULOHAM)
                        {
                            vypoc.Prepocet_KVSR(datasetKV, null, ZpusobVypoctu.NAKLADY_NA_POLOZKY, ZpusobVypoctu.CENY_VZOROVYCH_CENOVYCH_ULOH);
                        }
                        else
                        {
                            vypoc.Prepocet_KVSR(datasetKV, null, ZpusobVypoctu.PRIME_CENY, ZpusobVypoctu.CENY_VZOROVYCH_CENOVYCH_ULOH);
                        }
                        stavVypoctu = 2;
                    }
                    // For subcontract rows in reference-price mode, the OSTATNI value is taken out
                    // of MECHANIZACE, added to PRACE_SAMOSTATNE and SUBDODAVKA, and then cleared.
                    // Example: OSTATNI 50 with MECHANIZACE 200 leaves 150 there and adds 50 to
                    // each of the other two.
                    if (typ_ceny == TypCeny_Varianta.KE_VZOROVYM_CENOVYM_ULOHAM)
                    {
                        if ((typSubd == 3) || (typSubd == 4))
                        {
                            datasetKV.Tables["POL"].Rows[indexMechanizace]["cena"] = ((decimal)datasetKV.Tables["POL"].Rows[indexMechanizace]["cena"]) - ((decimal)datasetKV.Tables["POL"].Rows[indexOstatni]["cena"]);
                            datasetKV.Tables["POL"].Rows[indexPrace]["cena"] = ((decimal)datasetKV.Tables["POL"].Rows[indexPrace]["cena"]) + ((decimal)datasetKV.Tables["POL"].Rows[indexOstatni]["cena"]);
                            datasetKV.Tables["POL"].Rows[indexSubdodavka]["cena"] = ((decimal)datasetKV.Tables["POL"].Rows[indexSubdodavka]["cena"]) + ((decimal)datasetKV.Tables["POL"].Rows[indexOstatni]["cena"]);
                            datasetKV.Tables["POL"].Rows[indexOstatni]["cena"] = 0;
                        }
                    }
                    if (maKorekci)
                    {
                        // A correction row is recorded as its own tKorekce row, with MECHANIZACE
                        // as jnc, MATERIAL as joc and joc_mena rounded to 2 places. POL is then
                        // zeroed and the row skipped, so it adds nothing to the report, schedule,
                        // subtotals or item sums.
                        if ((int)radek["typ_zadani"] == -1)
                        {
                            DataRow radekKorekce = tabKorekce.NewRow();
                            radekKorekce["kod"] = radek["k_vety"];
                            radekKorekce["jnc"] = (decimal)datasetKV.Tables["POL"].Rows[indexMechanizace]["CENA"];
                            radekKorekce["joc"] = (decimal)datasetKV.Tables["POL"].Rows[indexMaterial]["CENA"];
                            radekKorekce["joc_mena"] = Roundy.RoundNorm(((decimal)datasetKV.Tables["POL"].Rows[indexMaterial]["CENA"]) / vypoc._decKurz, 2);
                            radekKorekce["typ_zadani"] = radek["typ_zadani"];
                            radekKorekce["mnozstvi"] = radek["mnozstvi"];
                            tabKorekce.Rows.Add(radekKorekce);
                            foreach (DataRow radekPol in datasetKV.Tables["POL"].Rows)
                            {
                                radekPol["CENA"] = 0M;
                                radekPol["CENA_FIX"] = 0M;
                            }
                            continue;
                        }
                        // Other rows of a corrected item add into summary row 0. Rows with a
                        // non-zero mnozstvi_subd also store copies of their POL rows of types 2, 5
                        // and 6, together with their source details, for Korekce.
                        DataRow radekSouctu = tabKorekce.Rows[0];
                        radekSouctu["jnc"] = ((decimal)datasetKV.Tables["POL"].Rows[indexMechanizace]["CENA"]) + ((decimal)radekSouctu["jnc"]);
                        radekSouctu["joc"] = ((decimal)datasetKV.Tables["POL"].Rows[indexMaterial]["CENA"]) + ((decimal)radekSouctu["joc"]);
                        radekSouctu["joc_mena"] = Roundy.RoundNorm(((decimal)datasetKV.Tables["POL"].Rows[indexMaterial]["CENA"]) / vypoc._decKurz, 2) + ((decimal)radekSouctu["joc_mena"]);
                        if (((decimal)radek["mnozstvi_subd"]) != 0M)
                        {
                            foreach (DataRow radekPol in datasetKV.Tables["POL"].Select("typ_pkv = 2 or typ_pkv = 5 or typ_pkv = 6"))
                            {
                                DataRow radekKopie = dataKorekce.Tables["POL"].LoadDataRow(radekPol.ItemArray, false);
                                radekKopie["mnozstvi_subd"] = radek["mnozstvi_subd"];
                                radekKopie["k_typ_pkv_puv"] = kodTypPkvPuvodni;
                                radekKopie["kod_dodavatel"] = (kodDodavatel == null) ? ((object)DBNull.Value) : kodDodavatel;
                                radekKopie["pocitane_fix"] = jeFixni;
                                radekKopie["typ_subd"] = radek["typ_subd"];
                            }
                        }
                    }
                    // Runs once with the current POL values and then once for each remaining
                    // column of tabulkaRozpadu. The loop ends, and the batch lists are cleared,
                    // when that table is null or has at most one column.
                    while (true)
                    {
                        if (opakovani)
                        {
                            if ((tabulkaRozpadu != null) && (tabulkaRozpadu.Columns.Count > 1))
                            {
                                // The last column supplies one price per POL row by position. Its
                                // name carries typSubd, supplier, quantity and original type
                                // separated by '/', and these replace the current values before
                                // the column is removed.
                                int index = tabulkaRozpadu.Columns.Count - 1;
                                for (int m = 0; m < tabulkaRozpadu.Rows.Count; m++)
                                {
                                    datasetKV.Tables["POL"].Rows[m]["cena"] = (decimal)tabulkaRozpadu.Rows[m][index];
                                }
                                string[] castiNazvu = tabulkaRozpadu.Columns[index].ColumnName.Split(new char[] { '/' }, 4);
                                typSubd = Convert.ToInt32(castiNazvu[0]);
                                kodDodavatel = Convert.ToInt32(castiNazvu[1]);
                                mnozstviPolozky = Convert.ToDecimal(castiNazvu[2]);
                                kodTypPkvPuvodni = Convert.ToInt32(castiNazvu[3]);
                                tabulkaRozpadu.Columns.RemoveAt(index);
                            }
                            else
                            {
                                radkyVypoctu.Clear();
                                zdrojoveRadky.Clear();
                                tabulkaRozpadu = null;
                                break;
                            }
                        }
                        // Report values are unit values taken before the quantity multiplication;
                        // joc is added only when there is no fixed price, because a fixed price
                        // was already written.
                        if (ukladatPolozky)
                        {
                            polReport["jnc"] = ((decimal)datasetKV.Tables["POL"].Rows[indexMechanizace]["CENA"]) + ((decimal)polReport["jnc"]);
                            if (!jeFixni)
                            {
                                polReport["joc"] = ((decimal)datasetKV.Tables["POL"].Rows[indexMaterial]["CENA"]) + ((decimal)polReport["joc"]);
                                polReport["joc_mena"] = Roundy.RoundNorm(((decimal)datasetKV.Tables["POL"].Rows[indexMaterial]["CENA"]) / vypoc._decKurz, 2) + ((decimal)polReport["joc_mena"]);
                            }
                        }
                        // For every non-zero POL price, the schedule gets a row keyed by item and
                        // k_typ_pkv, with dates from the source row; a row already found by Find
                        // has its jc increased instead.
                        if (pocitatHarmonogram)
                        {
                            DataRow radekHarmonogramu;
                            object[] keys = new object[2];
                            foreach (DataRow radekPol in datasetKV.Tables["POL"].Rows)
                            {
                                if (((decimal)radekPol["cena"]) != 0M)
                                {
                                    keys[0] = zdroj["k_vety"];
                                    keys[1] = radekPol["k_typ_pkv"];
                                    try
                                    {
                                        radekHarmonogramu = dst.Rows.Find(keys);
                                    }
                                    catch
                                    {
                                        radekHarmonogramu = null;
                                    }
                                    if (radekHarmonogramu == null)
                                    {
                                        radekHarmonogramu = dst.NewRow();
                                        radekHarmonogramu["k_vety"] = zdroj["k_vety"];
                                        radekHarmonogramu["k_typ_pkv"] = radekPol["k_typ_pkv"];
                                        radekHarmonogramu["zahajeni"] = zdroj["zahajeni"];
                                        radekHarmonogramu["dokonceni"] = zdroj["dokonceni"];
                                        radekHarmonogramu["jc"] = radekPol["cena"];
                                        radekHarmonogramu["mnozstvi"] = mnozstviPolozky;
                                        dst.Rows.Add(radekHarmonogramu);
                                    }
                                    else
                                    {
                                        radekHarmonogramu["jc"] = ((decimal)radekHarmonogramu["jc"]) + ((decimal)radekPol["cena"]);
                                    }
                                }
                            }
                        }
                        // Unit values are added to the per-item slots before
                        // KV_VynasobAllMnozstvimAZaokrouhli222 is called; the subtotal and
                        // rounding steps below read POL after that call.
                        poradi = 0;
                        foreach (DataRow radekPol in datasetKV.Tables["POL"].Rows)
                        {
                            cenaPolozky[poradi] = ((decimal)cenaPolozky[poradi]) + ((decimal)radekPol["CENA"]);
                            cenaFixPolozky[poradi] = ((decimal)cenaFixPolozky[poradi]) + ((decimal)radekPol["CENA_FIX"]);
                            poradi++;
                        }
                        this.KV_VynasobAllMnozstvimAZaokrouhli222(datasetKV, mnozstviPolozky, pocetDesMistJOC, pocetDesMistCOC);
                        poradi = 0;
                        foreach (DataRow radekPol in datasetKV.Tables["POL"].Rows)
                        {
                            // Each non-zero price goes into the subtotal row that matches its
                            // k_typ_pkv, original type, supplier, subcontract type and fixed flag;
                            // a null original type or supplier is matched through is null or
                            // isnull(...,0)=0.
                            if (pocitatMezisoucty && (((decimal)radekPol["CENA"]) != 0M))
                            {
                                string[] castiFiltru = new string[] { "k_typ_pkv = ", ((int)radekPol["k_typ_pkv"]).ToString() };
                                filtrCeny = string.Concat(castiFiltru);
                                if (kodTypPkvPuvodni == -1)
                                {
                                    filtrCeny = filtrCeny + " AND k_typ_pkv_puvodni is null";
                                }
                                else
                                {
                                    filtrCeny = filtrCeny + " AND k_typ_pkv_puvodni = " + kodTypPkvPuvodni;
                                }
                                if (kodDodavatel == null)
                                {
                                    filtrCeny = filtrCeny + " AND isnull(k_dodavatel,0)=0 AND typ_subd = " + typSubd;
                                }
                                else
                                {
                                    string[] castiDodavatele = new string[] { filtrCeny, " AND k_dodavatel=", ((int)kodDodavatel).ToString(), " AND typ_subd=", typSubd.ToString() };
                                    filtrCeny = string.Concat(castiDodavatele);
                                }
                                if (jeFixni)
                                {
                                    filtrCeny = filtrCeny + " AND isFix=1";
                                }
                                else
                                {
                                    filtrCeny = filtrCeny + " AND isFix=0";
                                }
                                DataRow[] nalezeneCeny = ceny.Select(filtrCeny);
                                // An existing match gets CENA added to cena and cenaCelkem added
                                // to cena_fix; a new row stores the object, stav_dil, types and
                                // cena, and, for fixed prices, the unit price as cena_fix.
                                if (nalezeneCeny.Length > 0)
                                {
                                    nalezeneCeny[0]["cena"] = ((decimal)nalezeneCeny[0]["cena"]) + ((decimal)radekPol["CENA"]);
                                    nalezeneCeny[0]["cena_fix"] = ((decimal)nalezeneCeny[0]["cena_fix"]) + cenaCelkem;
                                }
                                else
                                {
                                    DataRow novaCena = ceny.NewRow();
                                    ceny.BeginLoadData();
                                    novaCena["k_objekt"] = kodObjektu;
                                    if (kodDodavatel != null)
                                    {
                                        novaCena["k_dodavatel"] = (int)kodDodavatel;
                                    }
                                    novaCena["k_strom"] = kodStavDilu;
                                    novaCena["typ_subd"] = typSubd;
                                    novaCena["typ_pkv"] = radekPol["typ_pkv"];
                                    novaCena["k_typ_pkv"] = radekPol["k_typ_pkv"];
                                    // The original type is stored only when it is positive, so -1
                                    // leaves the column null, which the is null filter above then
                                    // matches.
                                    if (kodTypPkvPuvodni > 0)
                                    {
                                        novaCena["k_typ_pkv_puvodni"] = kodTypPkvPuvodni;
                                    }
                                    novaCena["cena"] = radekPol["cena"];
                                    if (jeFixni)
                                    {
                                        novaCena["isFix"] = 1;
                                        novaCena["cena_fix"] = jednotkovaCena;
                                    }
                                    else
                                    {
                                        novaCena["isFix"] = 0;
                                        novaCena["cena_fix"] = 0M;
                                    }
                                    ceny.EndLoadData();
                                    ceny.Rows.Add(novaCena);
                                }
                            }
                            // In direct-price mode type 2 prices are summed for the rounding check
                            // made when the item closes, and filter records the subtotal group
                            // they belong to.
                            if ((typ_ceny == TypCeny_Varianta.PRIME_CENY) && (((int)radekPol["typ_pkv"]) == 2))
                            {
                                soucetCenyPolozky += (decimal)radekPol["CENA"];
                                filter = "typ_pkv in (2,5,6) and typ_subd = " + typSubd + " and isFix = " + Convert.ToInt32(jeFixni);
                                if (kodDodavatel == null)
                                {
                                    filter = filter + " AND isnull(k_dodavatel,0)=0";
                                }
                                else
                                {
                                    filter = filter + " AND k_dodavatel=" + ((int)kodDodavatel);
                                }
                            }
                            // POL prices are cleared so that the next row or pass starts from
                            // zero.
                            radekPol["CENA"] = 0M;
                            radekPol["CENA_FIX"] = 0M;
                            poradi++;
                        }
                        // Later passes take their prices from tabulkaRozpadu instead of from the
                        // calculation.
                        opakovani = true;
                    }
                }
            }
            // The last item is closed off here with the same steps as on a k_vety change, because
            // no following row triggers them.
            if (!jeFixni)
            {
                jednotkovaCena = Roundy.RoundNorm((decimal)cenaPolozky[indexMaterial], pocetDesMistJOC);
            }
            if ((typ_ceny == TypCeny_Varianta.PRIME_CENY) && (soucetCenyPolozky != Roundy.RoundNorm(jednotkovaCena * mnozstviPolozky, pocetDesMistCOC)))
            {
                if (pocitatMezisoucty)
                {
                    foreach (DataRow radekCeny in ceny.Select(filter))
                    {
                        if ((((int)radekCeny["typ_pkv"]) == 2) || (((int)radekCeny["typ_pkv"]) == 5) || (((int)radekCeny["typ_pkv"]) == 6))
                        {
                            radekCeny["CENA"] = ((decimal)radekCeny["CENA"]) + (Roundy.RoundNorm(jednotkovaCena * mnozstviPolozky, pocetDesMistCOC) - soucetCenyPolozky);
                        }
                    }
                }
                celkovyRozdil += Roundy.RoundNorm(jednotkovaCena * mnozstviPolozky, pocetDesMistCOC) - soucetCenyPolozky;
            }
            if (jeFixni && (typ_ceny == TypCeny_Varianta.PRIME_CENY))
            {
                decimal rozdil = jednotkovaCena - ((decimal)cenaPolozky[indexMaterial]);
                cenaPolozky[indexPrace] = ((decimal)cenaPolozky[indexPrace]) + rozdil;
                cenaPolozky[indexSubdodavka] = ((decimal)cenaPolozky[indexSubdodavka]) + rozdil;
                cenaPolozky[indexMaterial] = jednotkovaCena;
            }
            poradi = 0;
            foreach (DataRow radekPol in datasetKV.Tables["POL"].Rows)
            {
                radekPol["CENA"] = (decimal)cenaPolozky[poradi];
                radekPol["CENA_FIX"] = (decimal)cenaFixPolozky[poradi];
                poradi++;
            }
            this.KV_VynasobAllMnozstvimAZaokrouhli222(datasetKV, mnozstviPolozky, pocetDesMistJOC, pocetDesMistCOC);
            poradi = 0;
            foreach (DataRow radekPol in datasetKV.Tables["POL"].Rows)
            {
                soucetCena[poradi] = ((decimal)soucetCena[poradi]) + ((decimal)radekPol["CENA"]);
                soucetCenaFix[poradi] = ((decimal)soucetCenaFix[poradi]) + ((decimal)radekPol["CENA_FIX"]);
                poradi++;
            }
            // POL now receives the totals over all items, which is the state datasetKV is left in;
            // the lists are then cleared.
            poradi = 0;
            foreach (DataRow radekPol in datasetKV.Tables["POL"].Rows)
            {
                radekPol["CENA"] = (decimal)soucetCena[poradi];
                radekPol["CENA_FIX"] = (decimal)soucetCenaFix[poradi];
                poradi++;
            }
            soucetCena.Clear();
            soucetCenaFix.Clear();
            korekce = null;
            // Applies the correction of the last item, if it had correction rows.
            if (maKorekci)
            {
                korekce = this.Korekce(kodVety, dataKorekce, pocitatMezisoucty, ceny, pocetDesMistJOC);
                soucetKorekci += korekce[0] * ((decimal)dataKorekce.Tables["tKorekce"].Rows[0]["mnozstvi"]);
            }
            if (ukladatPolozky)
            {
                try
                {
                    // In reference-price mode joc and joc_mena are removed from the report table
                    // before saving, so they are not part of the saved rows. The SQL update below
                    // then rounds joc and derives joc_mena for the items under the node.
                    if (polReport != null)
                    {
                        if (typ_ceny == TypCeny_Varianta.KE_VZOROVYM_CENOVYM_ULOHAM)
                        {
                            dataReport.Tables[0].Columns.Remove("joc");
                            dataReport.Tables[0].Columns.Remove("joc_mena");
                        }
                        else
                        {
                            polReport["joc"] = Roundy.RoundNorm((decimal)polReport["joc"], pocetDesMistJOC);
                            polReport["joc_mena"] = Roundy.RoundNorm(((decimal)polReport["joc"]) / vypoc._decKurz, pocetDesMistJOC);
                            if (maKorekci && (korekce != null))
                            {
                                polReport["joc"] = ((decimal)polReport["joc"]) - korekce[0];
                                polReport["joc_mena"] = ((decimal)polReport["joc_mena"]) - korekce[1];
                            }
                        }
                    }
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dataReport, true);
                    if (typ_ceny == TypCeny_Varianta.KE_VZOROVYM_CENOVYM_ULOHAM)
                    {
                        // The rate is formatted with a '.' decimal separator and no grouping, so
                        // that it reads as a numeric literal in the SQL text.
                        NumberFormatInfo info = new CultureInfo("cs-CZ", false).NumberFormat;
                        info.NumberDecimalSeparator = ".";
                        info.NumberGroupSeparator = "";
                        string[] castiPrikazu = new string[] { "update r_polozky set joc = round(joc, ", pocetDesMistJOC.ToString(), ") , joc_mena = round(joc / ", vypoc._decKurz.ToString(info), ", ", pocetDesMistJOC.ToString(), ")   from r_polozky   inner join dbo.uf_nasledniky( ", (prvekThis as Trida).KodRStrom.ToString(), ",15) rstr on rstr.k_vety = r_polozky.kod" };
                        string sqlcommand = string.Concat(castiPrikazu);
                        this.AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlcommand);
                    }
                    // For items under the node, sets jc of r_polozky_subd rows with procento 100
                    // to the item's jnc, except rows whose type is listed in c_kv_typy with
                    // typ_pkv 3 or 4.
                    string prikazSubd = string.Format("update r_polozky_subd set  r_polozky_subd.jc = r_polozky.jnc from uf_Nasledniky({0}, 15) N inner join r_polozky on N.k_vety = r_polozky.kod inner join r_polozky_subd on N.k_vety = r_polozky_subd.k_polozka where r_polozky_subd.procento = 100 and isnull(r_polozky_subd.k_typ_pkv,0) not in (select kod from c_kv_typy where typ_pkv=3 or typ_pkv=4)", (prvekThis as Trida).KodRStrom);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikazSubd);
                }
                catch (AspeSdilene.AspeException exception)
                {
                    // Save errors are rethrown as AspeException with a resource message, keeping
                    // the original ID and inner exception; the report dataset is disposed in
                    // either case.
                    throw new AspeSdilene.AspeException(exception.ID, StringResource.LoadStringCLI("strChybaUkldaniPolRozp"), exception.InnerException);
                }
                finally
                {
                    dataReport.Dispose();
                }
            }
            // Moves the subtotals of the last object into sumary.
            if (pocitatMezisoucty)
            {
                for (int n = 0; n < ceny.Rows.Count; n++)
                {
                    sumary.ImportRow(ceny.Rows[n]);
                }
                ceny.Clear();
            }
            // The summed corrections are subtracted from the PRACE_SAMOSTATNE, SUBDODAVKA and
            // MATERIAL totals.
            if (soucetKorekci != 0M)
            {
                datasetKV.Tables["POL"].Rows[indexPrace]["CENA"] = ((decimal)datasetKV.Tables["POL"].Rows[indexPrace]["CENA"]) - soucetKorekci;
                datasetKV.Tables["POL"].Rows[indexSubdodavka]["CENA"] = ((decimal)datasetKV.Tables["POL"].Rows[indexSubdodavka]["CENA"]) - soucetKorekci;
                datasetKV.Tables["POL"].Rows[indexMaterial]["CENA"] = ((decimal)datasetKV.Tables["POL"].Rows[indexMaterial]["CENA"]) - soucetKorekci;
            }
            // The schedule table is handed back by adding it to datasetKV.
            if (pocitatHarmonogram)
            {
                datasetKV.Tables.Add(dst);
            }
            if (datasetSR != null)
            {
                // hodnotySR holds six slots per SR POL row, in the order oc, nc, oc_mena, zaklad1,
                // zaklad2, zaklad3, so row r uses slots 6r to 6r+5. The recursive call fills the
                // slots, and the loop below copies them back in the same order.
                ArrayList hodnotySR = new ArrayList();
                rowCount = datasetSR.Tables["POL"].Rows.Count;
                for (int radekSR = 0; radekSR < rowCount; radekSR++)
                {
                    hodnotySR.Add(0M);
                    hodnotySR.Add(0M);
                    hodnotySR.Add(0M);
                    hodnotySR.Add(0M);
                    hodnotySR.Add(0M);
                    hodnotySR.Add(0M);
                }
                this.KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny_Rekurz(datasetSR, vypoc, false, prvekThis, hodnotySR);
                poradi = 0;
                foreach (DataRow radekPol in ((DataTable)datasetSR.POL).Rows)
                {
                    radekPol["oc"] = (decimal)hodnotySR[poradi++];
                    radekPol["nc"] = (decimal)hodnotySR[poradi++];
                    radekPol["oc_mena"] = (decimal)hodnotySR[poradi++];
                    radekPol["zaklad1"] = (decimal)hodnotySR[poradi++];
                    radekPol["zaklad2"] = (decimal)hodnotySR[poradi++];
                    radekPol["zaklad3"] = (decimal)hodnotySR[poradi++];
                }
                hodnotySR.Clear();
                this.SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, prvekThis);
            }
            // Coefficients are loaded once more using the suppliers of the last processed row and
            // the node's tree code.
            this.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, dodavatelTyp3, dodavatelTyp4, (prvekThis as Trida).KodRStrom);
            if (pocitatMezisoucty)
            {
                // OsetriTypySubdVMezisouctech runs on the result only after all subtotals have
                // been moved into sumary.
                this.OsetriTypySubdVMezisouctech(vysledek);
            }
            return vysledek;
        }
    }
}
