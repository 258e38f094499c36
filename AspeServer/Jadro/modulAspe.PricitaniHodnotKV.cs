/*
 * Adds cost values into the KV and SR calculation datasets for a node in a tree of etapa and
 * kriterialni polozka nodes, recursing down to the kriterialni polozka nodes that have no
 * kriterialni polozka children. At each such leaf, the node's coefficients are loaded into the
 * datasets and values are added to the POL rows. These values come from stored r_sr_hodnoty rows,
 * stored procedures and VyscitavaciFunkceVP, after which Prepocet_KVSR recomputes the datasets.
 * One pair of datasets is reused for every leaf, so the recursive methods save each leaf's results
 * in ArrayList lists and zero or restore the POL rows around the computation. The lists hold one
 * decimal per KV row and six per SR row, in row order, so the order and count of POL rows must not
 * change during a pass. The last two methods pack booleans into a bit mask and pass it on, and the
 * flag overload delegates to KV_PrictiHodnotyDoVypocetnihoDatasetuPodleCeny.
 */
using System;
using System.Security.Cryptography;
using System.Data;
using System.Collections;
using System.Data.SqlClient;



using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using Aldemex.Dms.Shared;
using AspeShared;

using System.Net.Mail;

using Aldemex.Dms.DataLayer;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;

namespace AspeServer.Jadro
{
    /// <summary>
    /// implementace rozhrani ImodulAspe
    /// </summary>
    public partial class modulAspe : AspeServer.Jadro.Modul, AspeServer.Interface.ImodulAspe
    {
        #region KV

        /// <summary>
        /// Loads into datasetKV.r_kv_koef the coefficient rows that apply to prvekThis, for every
        /// POL row computed by formula (typ_vypoctu kVypoctuKV with a k_vzorec). For each formula
        /// it walks from the node's Struktura row up through k_predch_strom and stops at the etapa.
        /// A kriterialni polozka level matches AllKoef rows whose k_etapa is that level's kod. The
        /// etapa level matches the general rows with no k_etapa, k_partner or k_utvar. Example: if
        /// znacka X is defined both for the leaf and for its etapa, the leaf's value is kept.
        /// </summary>
        public void KV_NaplnVypocetniDatasetyKoeficienty_Objektova(VypocetniDataset_KV datasetKV, IPrvek prvekThis)
        {

            DataTable tablaStruktura;
            // Struktura and AllKoef are read from the dataset's own tables when present; otherwise
            // they come from ExtendedProperties, where AllKoef is the first table of a stored
            // DataSet. One of the two sources must hold each table.
            if (datasetKV.Tables.Contains("Struktura"))
            {
                tablaStruktura = datasetKV.Tables["Struktura"];
            }
            else
            {
                tablaStruktura = datasetKV.ExtendedProperties["Struktura"] as DataTable;
            }
            DataTable tablaKoef;
            if (datasetKV.Tables.Contains("AllKoef"))
            {
                tablaKoef = datasetKV.Tables["AllKoef"];
            }
            else
            {
                tablaKoef = (datasetKV.ExtendedProperties["AllKoef"] as DataSet).Tables[0];
            }


            DataRow[] dRows = null;
            DataRow drPrvek = null;
            DataRow drCurrent = null;

            // prvekThis must be a Trida whose KodRStrom has a row in Struktura; dRows[0] throws
            // IndexOutOfRangeException when the Select finds none.
            int kod = (prvekThis as Trida).KodRStrom;
            dRows = tablaStruktura.Select(String.Format("k_strom = {0}", kod.ToString()));
            drPrvek = dRows[0];
            TYP_UZLU typUzlu = (TYP_UZLU)drPrvek["typ_uzlu"];

            // vyprazdnit tabulku s koeficienty
            datasetKV.r_kv_koef.Clear();

            // pocitat koeficienty jenom pro uzly KRITERIALNI POLOZKA A DRUH PRACE
            string filter;

            int iKodVzorce;
            DataRow[] dRowsKoef = null;
            int nJump; // pojistka do cyklu
            // r_kv_koef was just emptied, so the duplicate check below sees only rows imported
            // during this call, and coefficients of a previously processed node are not carried
            // over.
            foreach (DataRow drPol in datasetKV.POL.Rows)
            {
                // Only formula-driven rows pick up coefficients; a kVypoctuKV row whose k_vzorec
                // is null is skipped.
                if (Convert.ToInt32(drPol["typ_vypoctu"]) == (int)ZpusobVypoctu.kVypoctuKV
                    && drPol["k_vzorec"] != DBNull.Value)
                {

                    iKodVzorce = (int)drPol["k_vzorec"];


                    // nJump counts imports for this POL row. When it reaches exactly zero, the
                    // loop over the current level's matches stops, and the walk goes on to the
                    // next level.
                    nJump = 10;
                    drCurrent = drPrvek;
                    typUzlu = (TYP_UZLU)drPrvek["typ_uzlu"];
                    filter = "";
                    if (nJump > 0)
                    {
                        drCurrent = drPrvek;
                        typUzlu = (TYP_UZLU)drCurrent["typ_uzlu"];
                        // Each pass handles one ancestor level, starting with the node itself.
                        while (typUzlu != TYP_UZLU.nejvyssi)
                        {

                            if (typUzlu == TYP_UZLU.etapa)
                            {
                                // Etapa level: the formula's general coefficients. IsNull makes a
                                // null key compare like 0, so null and 0 both count as unset.
                                filter = String.Format("k_vzorec = {0} AND "
                                    + "IsNull(k_etapa, 0)=0 AND IsNull(k_partner, 0)=0 AND isnull(k_utvar,0)=0",
                                    iKodVzorce);// 1-objekt, 2-etapa 3-kraj 4-okres 5-obec 6-ckerk 11-subdodavatel
                            }
                            else if (typUzlu == TYP_UZLU.kriterialnipolozka)
                            {
                                // Kriterialni polozka level: coefficients tied to this level's kod
                                // through k_etapa, still with no partner or utvar.
                                filter = String.Format("k_vzorec = {0} AND k_etapa = {1} "
                                    + "AND IsNull(k_partner, 0)=0 AND IsNull(k_utvar,0)=0",
                                    iKodVzorce, drCurrent["kod"]);
                            }

                            dRowsKoef = tablaKoef.Select(filter);
                            if (dRowsKoef != null && dRowsKoef.Length > 0)
                            {
                                // The check on k_vzorec plus znacka makes a coefficient found at a
                                // lower level shadow the same znacka at higher levels. ImportRow
                                // copies the matching row into r_kv_koef.
                                for (int i = 0; i < dRowsKoef.Length; i++)
                                {
                                    // pouze, kdyz neexistuje v tabule (pouziti prednosti za druh prace = 
                                    // kriterialni polozka apod.) - pouze v objektove prepocitavani
                                    if (datasetKV.r_kv_koef.Select(String.Format("k_vzorec = {0} AND znacka = '{1}'",
                                        dRowsKoef[i]["k_vzorec"].ToString(), (string)dRowsKoef[i]["znacka"])).Length == 0)
                                    {
                                        datasetKV.r_kv_koef.ImportRow(dRowsKoef[i]);
                                        nJump--;
                                        // to netreba dodelal v 2.9.2.0 - delal to dvakrat se SQL (select)
                                        // pro objekt, podle vsech druhu prace
                                        if (nJump == 0)
                                            break;
                                    }
                                }
                            }

                            // The etapa level is the last one searched, even when Struktura holds
                            // further ancestors above it.
                            if (typUzlu == TYP_UZLU.etapa)
                            {
                                typUzlu = TYP_UZLU.nejvyssi;
                                break;
                            }
                            else
                            {
                                // Moves to the parent through k_predch_strom; if no parent row is
                                // found, the walk ends without reaching an etapa.
                                dRows = tablaStruktura.Select(String.Format("k_strom = {0}",
                                                (int)drCurrent["k_predch_strom"]));
                                if (dRows.Length == 0)
                                    break;
                                drCurrent = dRows[0];
                                typUzlu = (TYP_UZLU)drCurrent["typ_uzlu"];
                            }
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Runs the full recursion over prvekThis without intermediate sums or saving, then reloads
        /// the KV and SR coefficients of prvekThis itself. The reload is needed because every
        /// processed leaf loaded its own coefficients into the shared datasets. Child nodes are
        /// recursed through this overload too, so each child's coefficients are reloaded once its
        /// subtree is done.
        /// </summary>
        public void KV_PrictiAktHodnotyDoVypocetnihoDatasetu2ObjektovaRekurz(VypocetniDataset_KV datasetKV,
            VypocetniDataset_SR datasetSR, CVypocet_KVSR vypoc,
            bool boolOverovatKoef, IPrvek prvekThis)
        {
            KV_PrictiAktHodnotyDoVypocetnihoDatasetu2ObjektovaRekurz(datasetKV, datasetSR, vypoc, boolOverovatKoef, prvekThis,
                false, false);

            KV_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetKV, prvekThis);
            SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, prvekThis);

        }

        /// <summary>
        /// Rekurzivne prida akt. hodnoty do datasetu pro KV
        /// </summary>
        /// <param name="datasetKV"></param>
        /// <param name="datasetSR"></param>
        /// <param name="vypoc"></param>
        /// <param name="boolOverovatKoef">Zda aktualizovat data v r_koeficienty z variant pro VP</param>
        /// <param name="prvekThis"></param>
        public DataSet KV_PrictiAktHodnotyDoVypocetnihoDatasetu2ObjektovaRekurz(VypocetniDataset_KV datasetKV,
            VypocetniDataset_SR datasetSR, CVypocet_KVSR vypoc,
            bool boolOverovatKoef, IPrvek prvekThis,
            bool boolPoPrepoctuSejvovatVysledkySR,
            bool boolTvoritAPosilatMezisoucty)
        {
            // Only etapa and kriterialni polozka nodes take part; for any other type nothing is
            // added and null is returned. Children are handled through the five-argument overload,
            // so their returned data sets are not collected. The caller gets only the set built
            // here: null, or the empty tableMezivypocty schema when boolTvoritAPosilatMezisoucty
            // is true.
            DataSet dsMezivypocty = null;
            DataSet tableIf = null;
            DataSet tablaVysledkyZaEtapu = null;
            if (prvekThis.TypPrvku != TYP_UZLU.kriterialnipolozka
                && prvekThis.TypPrvku != TYP_UZLU.etapa)
            {
                return dsMezivypocty;
            }

            if (boolTvoritAPosilatMezisoucty == true)
            {

                // The table only gets its columns here; this method adds no rows to it.
                dsMezivypocty = new DataSet();
                DataTable tableMezivypocty;
                tableMezivypocty = new DataTable("tableMezivypocty");
                tableMezivypocty.Columns.Add("k_objekt", typeof(int));
                tableMezivypocty.Columns.Add("k_dodavatel", typeof(int));
                tableMezivypocty.Columns.Add("typ_subd", typeof(int));
                tableMezivypocty.Columns.Add("k_typ_pkv", typeof(int));
                tableMezivypocty.Columns.Add("cena", typeof(decimal));
                tableMezivypocty.Columns.Add("isFix", typeof(int));
                tableMezivypocty.Columns.Add("cena_fix", typeof(decimal));
                tableMezivypocty.Columns.Add("k_strom", typeof(int));
                tableMezivypocty.Clone();
                dsMezivypocty.Tables.Add(tableMezivypocty);

                DataTable tableZaObjekt = new DataTable("tableFixZaObjekt");
            }
            IIterator iteratorRodicovsky = prvekThis.CreateChildIterator(TYP_UZLU.kriterialnipolozka);
            int pocetChildPrvku = iteratorRodicovsky.Count;
            if (pocetChildPrvku == 0)
            {
                // Both branches return the same value, so an etapa without child kriterialni
                // polozka nodes adds nothing here. Only a kriterialni polozka leaf goes on to be
                // computed.
                if (prvekThis.TypPrvku == TYP_UZLU.etapa)
                {
                    if (boolTvoritAPosilatMezisoucty)
                    {
                        // filtrovat jenom za objekty je blbost !? O 2012-01-30 prepsano na i etapy

                        // 2012-02-07 proc to van filtruju pro etapy, kdyz je krit. pol. musi patrit 
                        // do nejake etapy, nebo do objektu
                        // 2013-08-19 vyrazeni kline polozky - to se pocita az v Formu !

                        return dsMezivypocty;
                    }
                    else
                    {
                        // teoreticky to muze byt v pohode na posilani tel.
                        return dsMezivypocty;
                    }
                }

                // reprogram
                modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetKV, prvekThis);
                modulAspeServer.modulAspeSpravce.AspeAspe.SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, prvekThis);

                // This leaf's coefficients were just loaded. The current POL sums are now saved
                // and zeroed so that Prepocet_KVSR computes only this leaf's values; the saved
                // sums are added back afterwards.
                ArrayList zalohaScitaniKV = new ArrayList();
                ArrayList zalohaScitaniSR = new ArrayList();

                // Saves one decimal per KV POL row, in row order. CENA must hold a decimal,
                // because a DBNull would make the unboxing cast throw.
                foreach (DataRow drKV in datasetKV.Tables["POL"].Rows)
                {
                    zalohaScitaniKV.Add((decimal)drKV["CENA"]);

                    drKV["CENA"] = decimal.Zero;
                }

                // Saves six decimals per SR POL row in the fixed order oc, nc, oc_mena, zaklad1,
                // zaklad2, zaklad3; the restore loop reads them back in the same order.
                foreach (DataRow drSR in datasetSR.Tables["POL"].Rows)
                {
                    zalohaScitaniSR.Add((decimal)drSR["oc"]);
                    zalohaScitaniSR.Add((decimal)drSR["nc"]);
                    zalohaScitaniSR.Add((decimal)drSR["oc_mena"]);
                    zalohaScitaniSR.Add((decimal)drSR["zaklad1"]);
                    zalohaScitaniSR.Add((decimal)drSR["zaklad2"]);
                    zalohaScitaniSR.Add((decimal)drSR["zaklad3"]);

                    drSR["oc"] = decimal.Zero;
                    drSR["nc"] = decimal.Zero;
                    drSR["oc_mena"] = decimal.Zero;
                    drSR["zaklad1"] = decimal.Zero;
                    drSR["zaklad2"] = decimal.Zero;
                    drSR["zaklad3"] = decimal.Zero;

                }

                tableIf = null;
                // r_sr_hodnoty is filtered on k_etapa by the node's KodVety, while Struktura and
                // VyscitavaciFunkceVP use KodRStrom. The node's stored SR values are added into
                // the zeroed SR rows.
                string filter = string.Format("k_etapa = {0}", (prvekThis as Trida).KodVety);

                tablaVysledkyZaEtapu = VratVlastnostiZTabulky("r_sr_hodnoty", new string[]{"k_typ_sr", 
                    "nc", "oc", "oc_mena", "zaklad1", "zaklad2", "zaklad3"}, filter);
                DataRow drVyslednySR2 = null;
                if ((tablaVysledkyZaEtapu != null)
                    && tablaVysledkyZaEtapu.Tables.Count > 0 && tablaVysledkyZaEtapu.Tables[0].Rows.Count > 0)
                {
                    // Each stored row is added through SR_PricistCenuDoDatasetuVypocetSR; a null
                    // or empty result adds nothing.
                    for (int i2 = tablaVysledkyZaEtapu.Tables[0].Rows.Count, k = 0; k < i2; k++)
                    {
                        drVyslednySR2 = tablaVysledkyZaEtapu.Tables[0].Rows[k];
                        SR_PricistCenuDoDatasetuVypocetSR(datasetSR, drVyslednySR2);
                    }
                }

                // Only rows of the VyscitavaciFunkceVP result that have no k_predch are added to
                // KV; nested rows are skipped.
                tableIf = VyscitavaciFunkceVP((prvekThis as Trida).KodRStrom, null);
                if (tableIf != null && tableIf.Tables.Count > 0
                && tableIf.Tables[0].Rows.Count > 0)
                {
                    DataRow drVysledekVP;
                    for (int i4 = tableIf.Tables[0].Rows.Count, i3 = 0; i3 < i4; i3++)
                    {
                        drVysledekVP = tableIf.Tables[0].Rows[i3];
                        if (drVysledekVP["k_predch"] == DBNull.Value)
                        {
                            KV_PricistCenuDoDatasetuVypocetKV_jc(datasetKV, drVysledekVP);
                        }
                    }
                }

                // A
                vypoc.Prepocet_KVSR(datasetKV, datasetSR, vypoc._preferZpusobVypoctuKV, vypoc._preferZpusobVypoctuSR);
                // Restores the saved sums, so each row now holds its earlier total plus this
                // leaf's result. Example: CENA 100 before and 40 computed gives 140. Pairing rows
                // with saved values by position assumes Prepocet_KVSR neither adds, removes nor
                // reorders POL rows.
                int gIterKV = 0;
                foreach (DataRow drKV in datasetKV.Tables["POL"].Rows)
                {
                    drKV["CENA"] = (decimal)drKV["CENA"] + (decimal)zalohaScitaniKV[gIterKV];
                    gIterKV++;
                }

                zalohaScitaniKV.Clear();

                gIterKV = 0;
                // The gIterKV++ in each of the six lines walks through this row's six saved values
                // in the order they were stored.
                foreach (DataRow drSR in datasetSR.Tables["POL"].Rows)
                {
                    drSR["oc"] = (decimal)drSR["oc"] + (decimal)zalohaScitaniSR[gIterKV++];
                    drSR["nc"] = (decimal)drSR["nc"] + (decimal)zalohaScitaniSR[gIterKV++];
                    drSR["oc_mena"] = (decimal)drSR["oc_mena"] + (decimal)zalohaScitaniSR[gIterKV++];
                    drSR["zaklad1"] = (decimal)drSR["zaklad1"] + (decimal)zalohaScitaniSR[gIterKV++];
                    drSR["zaklad2"] = (decimal)drSR["zaklad2"] + (decimal)zalohaScitaniSR[gIterKV++];
                    drSR["zaklad3"] = (decimal)drSR["zaklad3"] + (decimal)zalohaScitaniSR[gIterKV++];
                }

                zalohaScitaniSR.Clear();

            }
            else
            {
                IPrvek potomekHlavni = null;
                // Non-leaf node: each child is processed in iterator order, and the running sums
                // stay in the POL rows from one child to the next.
                for (int i = 0; i < pocetChildPrvku; i++)
                {
                    potomekHlavni = iteratorRodicovsky[i];
                    KV_PrictiAktHodnotyDoVypocetnihoDatasetu2ObjektovaRekurz(datasetKV, datasetSR, vypoc,
                        boolOverovatKoef, potomekHlavni);


                }

            }

            return dsMezivypocty;
        }

        /// <summary>
        /// Sucet pro typ subdodavatele
        /// </summary>
        /// <param name="datasetSR"></param>
        /// <param name="vypoc"></param>
        /// <param name="boolOverovatKoef"></param>
        /// <param name="prvekThis"></param>
        public void KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny_Rekurz(
            VypocetniDataset_SR datasetSR, CVypocet_KVSR vypoc,
            bool boolOverovatKoef, IPrvek prvekThis, ArrayList poleZalohaScitaniSR)
        {
            // Sums SR values for the subtree of prvekThis; non-leaf nodes only recurse. At each
            // leaf, monthly sums from usp_SoucPRTypSR and the node's stored r_sr_hodnoty are added
            // to SR POL. Prepocet_KVSR then runs without a KV dataset, with the KV method forced
            // to kVypoctuKoef. Each SR row's six values are then added to poleZalohaScitaniSR and
            // zeroed. The caller must first fill the list with six boxed decimals per SR POL row,
            // in row order; too few entries throw ArgumentOutOfRangeException.
            if (prvekThis.TypPrvku != TYP_UZLU.kriterialnipolozka
                && prvekThis.TypPrvku != TYP_UZLU.etapa)
            {
                return;
            }

            IIterator iteratorRodicovsky = prvekThis.CreateChildIterator(TYP_UZLU.kriterialnipolozka);
            int pocetChildPrvku = iteratorRodicovsky.Count;
            if (pocetChildPrvku == 0)
            {
                // The procedure's first parameter is the node's KodRStrom. An AspeException from
                // the call is treated as no rows, so the leaf still gets its stored values and the
                // recomputation.
                SqlParameter[] spstored = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucPRTypSR");
                // SP usp_SoucPRTypSR lze pouzit jenom pro kriterialni polozky
                // zajistuje se v FormCommon.cs pocitani z nejvyssiho typu sub. k libovolnemu uzlu
                spstored[0].Value = (prvekThis as Trida).KodRStrom;
                // pripadne pos. (kod) 2. stor. procedury
                // volani sp
                DataSet dsSubdTyp_MesicniSoucty = null;
                try
                {
                    dsSubdTyp_MesicniSoucty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucPRTypSR", spstored);
                }
                catch (AspeException)
                {
                    dsSubdTyp_MesicniSoucty = null;
                }

                DataRow dr3 = null;
                if (dsSubdTyp_MesicniSoucty != null && dsSubdTyp_MesicniSoucty.Tables.Count > 0 && dsSubdTyp_MesicniSoucty.Tables[0].Rows.Count > 0)
                {
                    int nKodTypSRkPop = 0;
                    foreach (DataRow drMesicnyNaklad in dsSubdTyp_MesicniSoucty.Tables[0].Rows) // mesicni naklady
                    {
                        // A row without k_typ_sr is booked to the first SR POL row computed by
                        // coefficient (kVypoctuKoef). That row is found depth first from
                        // POL.Rows[0], once per leaf, and cached in dr3; if none exists, such rows
                        // are skipped. POL.Rows[0] requires SR POL to be non-empty on this path.
                        if (drMesicnyNaklad["k_typ_sr"] == DBNull.Value)
                        {
                            if (dr3 == null)
                            {
                                dr3 = NajdiRekurznePrniTypVypoctu(datasetSR.POL, (int)ZpusobVypoctu.kVypoctuKoef, datasetSR.POL.Rows[0]);
                            }
                            if (dr3 == null)
                            {
                                continue;
                            }

                            nKodTypSRkPop = Convert.ToInt32(dr3["k_typ_sr"]);
                        }
                        else
                        {
                            nKodTypSRkPop = Convert.ToInt32(drMesicnyNaklad["k_typ_sr"]);
                        }
                        // The amounts go only to the first POL row with the matching k_typ_sr; a
                        // type with no POL row is dropped.
                        foreach (DataRow drVysDataset in datasetSR.POL.Rows) // mesicni naklady
                        {
                            if (Convert.ToInt32(drVysDataset["k_typ_sr"]) == nKodTypSRkPop)
                            {
                                drVysDataset["oc"] = (decimal)drVysDataset["oc"] + (decimal)drMesicnyNaklad["oc"];
                                drVysDataset["nc"] = (decimal)drVysDataset["nc"] + (decimal)drMesicnyNaklad["nc"];
                                drVysDataset["oc_mena"] = (decimal)drVysDataset["oc_mena"] + (decimal)drMesicnyNaklad["oc_mena"];
                                drVysDataset["zaklad1"] = (decimal)drVysDataset["zaklad1"] + (decimal)drMesicnyNaklad["zaklad1"];
                                drVysDataset["zaklad2"] = (decimal)drVysDataset["zaklad2"] + (decimal)drMesicnyNaklad["zaklad2"];
                                drVysDataset["zaklad3"] = (decimal)drVysDataset["zaklad3"] + (decimal)drMesicnyNaklad["zaklad3"];
                                break;
                            }
                        }
                    }
                }

                // hodnoty z SR
                SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, prvekThis);

                DataSet tableIf = null;
                // The node's stored SR values, filtered by KodVety as k_etapa, are added before
                // the recomputation.
                string filter = string.Format("k_etapa = {0}", (prvekThis as Trida).KodVety);

                tableIf = VratVlastnostiZTabulky("r_sr_hodnoty", new string[]{"k_typ_sr", 
                    "nc", "oc", "oc_mena", "zaklad1", "zaklad2", "zaklad3"}, filter);
                DataRow drVyslednySR2 = null;
                if ((tableIf != null)
                    && tableIf.Tables.Count > 0 && tableIf.Tables[0].Rows.Count > 0)
                {
                    for (int i2 = tableIf.Tables[0].Rows.Count, k = 0; k < i2; k++)
                    {
                        drVyslednySR2 = tableIf.Tables[0].Rows[k];
                        SR_PricistCenuDoDatasetuVypocetSR(datasetSR, drVyslednySR2);
                    }
                }

                tableIf = VyscitavaciFunkceVP((prvekThis as Trida).KodRStrom, null);

               // A
                vypoc.Prepocet_KVSR((VypocetniDataset_KV)null, datasetSR,
                                ZpusobVypoctu.kVypoctuKoef, vypoc._preferZpusobVypoctuSR);

                // Moves this leaf's result into the list and zeroes the row, so the next leaf
                // starts from zero apart from the amounts it adds itself. Example: 0 in the list
                // and oc 250 computed gives 250 in the list and 0 in the row; a later leaf
                // computing 100 raises the list entry to 350.
                int gIterSR = 0;
                foreach (DataRow drSR in datasetSR.Tables["POL"].Rows)
                {
                    poleZalohaScitaniSR[gIterSR] = (decimal)poleZalohaScitaniSR[gIterSR] + (decimal)drSR["oc"];
                    drSR["oc"] = decimal.Zero;
                    gIterSR++;
                    poleZalohaScitaniSR[gIterSR] = (decimal)poleZalohaScitaniSR[gIterSR] + (decimal)drSR["nc"];
                    drSR["nc"] = decimal.Zero;
                    gIterSR++;
                    poleZalohaScitaniSR[gIterSR] = (decimal)poleZalohaScitaniSR[gIterSR] + (decimal)drSR["oc_mena"];
                    drSR["oc_mena"] = decimal.Zero;
                    gIterSR++;
                    poleZalohaScitaniSR[gIterSR] = (decimal)poleZalohaScitaniSR[gIterSR] + (decimal)drSR["zaklad1"];
                    drSR["zaklad1"] = decimal.Zero;
                    gIterSR++;
                    poleZalohaScitaniSR[gIterSR] = (decimal)poleZalohaScitaniSR[gIterSR] + (decimal)drSR["zaklad2"];
                    drSR["zaklad2"] = decimal.Zero;
                    gIterSR++;
                    poleZalohaScitaniSR[gIterSR] = (decimal)poleZalohaScitaniSR[gIterSR] + (decimal)drSR["zaklad3"];
                    drSR["zaklad3"] = decimal.Zero;
                    gIterSR++;
                }
            }
            else
            {
                IPrvek potomekHlavni = null;
                for (int i = 0; i < pocetChildPrvku; i++)
                {
                    potomekHlavni = iteratorRodicovsky[i];
                    KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny_Rekurz(datasetSR, vypoc,
                        boolOverovatKoef, potomekHlavni, poleZalohaScitaniSR);

                }
            }
        }

        /// <summary>
        /// Computes KV and SR leaf by leaf with direct prices for the subtree of prvekThis. At a
        /// leaf, it sets the matpres price from tableSouc and adds subcontractor sums to KV and
        /// monthly plus stored sums to SR. It then loads the node's coefficients and recomputes.
        /// The gap between the computed matostat price and tableSouc's nc is shifted onto the two
        /// prace rows. KV is then completed from the matostat row. Results move into
        /// poleZalohaScitaniKV and poleZalohaScitaniSR, which the caller must size in POL row
        /// order. An etapa without children is computed as a leaf.
        /// </summary>
        public void KV_PrictiAktHodnotyDoVypocetnihoDatasetu2PrimeCeny_Rekurz(VypocetniDataset_KV datasetKV,
            VypocetniDataset_SR datasetSR, CVypocet_KVSR vypoc,
            bool boolOverovatKoef, IPrvek prvekThis, DataTable tableSouc,
            ArrayList poleZalohaScitaniKV, ArrayList poleZalohaScitaniSR)
        {
            if (prvekThis.TypPrvku != TYP_UZLU.kriterialnipolozka
                && prvekThis.TypPrvku != TYP_UZLU.etapa)
            {
                return;
            }

            IIterator iteratorRodicovsky = prvekThis.CreateChildIterator(TYP_UZLU.kriterialnipolozka);
            int pocetChildPrvku = iteratorRodicovsky.Count;
            if (pocetChildPrvku == 0)
            {
                DataRow[] drNajdene2 = null;
                // tableSouc is matched on kod against the node's KodRStrom. With no match, the
                // matpres row keeps its price and nc stays 0, so the whole matostat price later
                // counts as the difference.
                string sFilter2 = String.Format("kod = {0}", (prvekThis as Trida).KodRStrom);
                drNajdene2 = tableSouc.Select(sFilter2);
                decimal nc = 0;
                DataRow drSubdTypMatOstat = null; // mat. ostat = 1
                DataRow drSubdTypMatPres = null; // mat. pres = 2
                DataRow drSubdTypPracePres = null; // prace pres = 5
                DataRow drSubdTypPraceOstat = null; // prace ostat = 6

                // The typed rows are looked up for every leaf. If several POL rows share a type,
                // the last one wins.
                {
                    foreach (DataRow drPol in datasetKV.POL.Rows)
                    {
                        if (Convert.ToInt32(drPol["typ_pkv"]) == (int)TypSubd.matpres2)
                        {
                            drSubdTypMatPres = drPol;
                        }
                        if (Convert.ToInt32(drPol["typ_pkv"]) == (int)TypSubd.matostat1)
                        {
                            drSubdTypMatOstat = drPol;
                        }
                        if (Convert.ToInt32(drPol["typ_pkv"]) == (int)TypSubd.prpres5)
                        {
                            drSubdTypPracePres = drPol;
                        }
                        if (Convert.ToInt32(drPol["typ_pkv"]) == (int)TypSubd.prostat6)
                        {
                            drSubdTypPraceOstat = drPol;
                        }
                    }
                    // With a match, the matpres row takes cena_kc directly and nc is kept for the
                    // adjustment after recomputation; a matpres2 row must then exist in POL.
                    if (drNajdene2.Length != 0)
                    {
                        drSubdTypMatPres["cena"] = (decimal)drNajdene2[0]["cena_kc"];

                        nc = (decimal)drNajdene2[0]["nc"];
                    }
                }

                // SP pro hodnoty subdodavky
                SqlParameter[] spstored = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucSubdodavatelu");
                // SP usp_SoucPRTypSR lze pouzit jenom pro kriterialni polozky
                // zajistuje se v CRegere.cs pocitani z nejvyssiho typu sub. k libovolnemu uzlu
                spstored[0].Value = (prvekThis as Trida).KodRStrom;
                // pripadne pos. (kod) 2. stor. procedury
                // volani sp
                DataSet dsSubdTyp_MesicniSoucty = null;
                // The subcontractor procedure also receives KodRStrom, and an AspeException from
                // it counts as no rows.
                try
                {
                    dsSubdTyp_MesicniSoucty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucSubdodavatelu", spstored);
                }
                catch (AspeException)
                {
                    dsSubdTyp_MesicniSoucty = null;
                }

                if (dsSubdTyp_MesicniSoucty != null && dsSubdTyp_MesicniSoucty.Tables.Count > 0 && dsSubdTyp_MesicniSoucty.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drMesicnyNaklad in dsSubdTyp_MesicniSoucty.Tables[0].Rows) // mesicni naklady
                    {
                        // Only top-level subcontractor rows are added. Each row's jc goes to the
                        // first KV POL row whose k_typ_pkv matches, and a type with no row is
                        // dropped.
                        if (drMesicnyNaklad["k_predch"] == DBNull.Value)
                        {
                            int nKodTypPKVkPop = Convert.ToInt32(drMesicnyNaklad["k_typ_pkv"]);
                            foreach (DataRow drVysDatasetKV in datasetKV.POL.Rows) // mesicni naklady
                            {
                                if (Convert.ToInt32(drVysDatasetKV["k_typ_pkv"]) == nKodTypPKVkPop)
                                {
                                    drVysDatasetKV["cena"] = (decimal)drVysDatasetKV["cena"] + (decimal)drMesicnyNaklad["jc"];
                                    break;
                                }
                            }
                        }
                    }
                }

                // sp pro mesicni naklady
                spstored = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucPRTypSR");
                // SP usp_SoucPRTypSR lze pouzit jenom pro kriterialni polozky
                // zajistuje se v CRegere.cs pocitani z nejvyssiho typu sub. k libovolnemu uzlu
                spstored[0].Value = (prvekThis as Trida).KodRStrom;
                // pripadne pos. (kod) 2. stor. procedury
                // volani sp
                DataSet dsSubdTyp_MesicniSoucty2 = null;
                try
                {
                    dsSubdTyp_MesicniSoucty2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucPRTypSR", spstored);
                }
                catch (AspeException)
                {
                    dsSubdTyp_MesicniSoucty2 = null;
                }

                DataRow dr3 = null;

                if (dsSubdTyp_MesicniSoucty2 != null && dsSubdTyp_MesicniSoucty2.Tables.Count > 0 && dsSubdTyp_MesicniSoucty2.Tables[0].Rows.Count > 0)
                {
                    // -1 means no SR type has been resolved yet. The variable is declared outside
                    // the loop, so a row with no k_typ_sr and no fallback row is booked under the
                    // type resolved for an earlier row. Only while the variable is still -1 is
                    // such a row skipped.
                    int nKodTypSRkPop = -1;
                    DataTable tablaMesicnichSoucetu = dsSubdTyp_MesicniSoucty2.Tables[0];
                    foreach (DataRow drMesicnyNaklad in tablaMesicnichSoucetu.Rows) // mesicni naklady
                    {
                        if (drMesicnyNaklad["k_typ_sr"] == DBNull.Value)
                        {
                            if (dr3 == null)
                            {
                                dr3 = NajdiRekurznePrniTypVypoctu(datasetSR.POL, (int)ZpusobVypoctu.kVypoctuKoef, datasetSR.POL.Rows[0]);
                            }
                            if (dr3 != null)
                            {
                                nKodTypSRkPop = Convert.ToInt32(dr3["k_typ_sr"]);
                            }
                        }
                        else
                        {
                            nKodTypSRkPop = Convert.ToInt32(drMesicnyNaklad["k_typ_sr"]);
                        }
                        if (nKodTypSRkPop != -1)
                        {
                            foreach (DataRow drVysDatasetSR in datasetSR.POL.Rows) // mesicni naklady
                            {
                                if (Convert.ToInt32(drVysDatasetSR["k_typ_sr"]) == nKodTypSRkPop)
                                {
                                    drVysDatasetSR["oc"] = (decimal)drVysDatasetSR["oc"] + (decimal)drMesicnyNaklad["oc"];
                                    drVysDatasetSR["nc"] = (decimal)drVysDatasetSR["nc"] + (decimal)drMesicnyNaklad["nc"];
                                    drVysDatasetSR["oc_mena"] = (decimal)drVysDatasetSR["oc_mena"] + (decimal)drMesicnyNaklad["oc_mena"];
                                    drVysDatasetSR["zaklad1"] = (decimal)drVysDatasetSR["zaklad1"] + (decimal)drMesicnyNaklad["zaklad1"];
                                    drVysDatasetSR["zaklad2"] = (decimal)drVysDatasetSR["zaklad2"] + (decimal)drMesicnyNaklad["zaklad2"];
                                    drVysDatasetSR["zaklad3"] = (decimal)drVysDatasetSR["zaklad3"] + (decimal)drMesicnyNaklad["zaklad3"];
                                    break;
                                }
                            }
                        }
                    }
                }

                // reprogram
                KV_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetKV, prvekThis);

                // hodnoty z SR
                SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, prvekThis);

                // Coefficients are loaded after the procedure sums and before the stored SR
                // values, so Prepocet_KVSR works with this leaf's coefficients.
                DataSet tableIf = null;
                string filter = string.Format("k_etapa = {0}", (prvekThis as Trida).KodVety);

                tableIf = VratVlastnostiZTabulky("r_sr_hodnoty", new string[]{"k_typ_sr", 
                    "nc", "oc", "oc_mena", "zaklad1", "zaklad2", "zaklad3"}, filter);
                if ((tableIf != null)
                    && tableIf.Tables.Count > 0 && tableIf.Tables[0].Rows.Count > 0)
                {
                    for (int i2 = tableIf.Tables[0].Rows.Count, k = 0; k < i2; k++)
                    {
                        DataRow drVyslednySR2 = null;
                        drVyslednySR2 = tableIf.Tables[0].Rows[k];
                        SR_PricistCenuDoDatasetuVypocetSR(datasetSR, drVyslednySR2);
                    }
                }

                // zbyle stupne od 2.6.2.0
                tableIf = VyscitavaciFunkceVP((prvekThis as Trida).KodRStrom, null);

                // A
                vypoc.Prepocet_KVSR(datasetKV, datasetSR, vypoc._preferZpusobVypoctuKV, vypoc._preferZpusobVypoctuSR);

                // Example: after Prepocet_KVSR, matostat cena is 1000 and tableSouc gave nc 700,
                // so decVztazenoVP is 300. Matostat becomes 700, prpres 200 becomes 500 and
                // prostat 50 becomes 350, each rounded with RoundNorm. Both prace rows receive the
                // full difference, and all three typed rows must exist here.
                decimal decVztazenoVP = (decimal)drSubdTypMatOstat["cena"] - nc;

                // A
                drSubdTypMatOstat["cena"] = Roundy.RoundNorm(nc);
                drSubdTypPracePres["cena"] = Roundy.RoundNorm((decimal)drSubdTypPracePres["cena"] + decVztazenoVP);
                drSubdTypPraceOstat["cena"] = Roundy.RoundNorm((decimal)drSubdTypPraceOstat["cena"] + decVztazenoVP);

                // stavVypoctu is reset on every KV POL row before KV_DopocitejShoraDolu is given
                // the adjusted matostat row as its starting row.
                foreach (DataRow drKV2 in datasetKV.Tables["POL"].Rows)
                {
                    drKV2["stavVypoctu"] = 0;
                }

                vypoc.KV_DopocitejShoraDolu(drSubdTypMatOstat);

                // KV results move into poleZalohaScitaniKV, one entry per row by position, and the
                // rows are zeroed for the next leaf.
                int gIterKV = 0;
                foreach (DataRow drKV in datasetKV.Tables["POL"].Rows)
                {
                    poleZalohaScitaniKV[gIterKV] = (decimal)poleZalohaScitaniKV[gIterKV] + (decimal)drKV["CENA"];
                    drKV["CENA"] = decimal.Zero;
                    gIterKV++;
                }

                gIterKV = 0;
                // SR results move the same way, as six consecutive entries per row in the order
                // oc, nc, oc_mena, zaklad1, zaklad2, zaklad3. This is the layout
                // KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny_Rekurz uses.
                foreach (DataRow drSR in datasetSR.Tables["POL"].Rows)
                {
                    poleZalohaScitaniSR[gIterKV] = (decimal)poleZalohaScitaniSR[gIterKV] + (decimal)drSR["oc"];
                    drSR["oc"] = decimal.Zero;
                    gIterKV++;
                    poleZalohaScitaniSR[gIterKV] = (decimal)poleZalohaScitaniSR[gIterKV] + (decimal)drSR["nc"];
                    drSR["nc"] = decimal.Zero;
                    gIterKV++;
                    poleZalohaScitaniSR[gIterKV] = (decimal)poleZalohaScitaniSR[gIterKV] + (decimal)drSR["oc_mena"];
                    drSR["oc_mena"] = decimal.Zero;
                    gIterKV++;
                    poleZalohaScitaniSR[gIterKV] = (decimal)poleZalohaScitaniSR[gIterKV] + (decimal)drSR["zaklad1"];
                    drSR["zaklad1"] = decimal.Zero;
                    gIterKV++;
                    poleZalohaScitaniSR[gIterKV] = (decimal)poleZalohaScitaniSR[gIterKV] + (decimal)drSR["zaklad2"];
                    drSR["zaklad2"] = decimal.Zero;
                    gIterKV++;
                    poleZalohaScitaniSR[gIterKV] = (decimal)poleZalohaScitaniSR[gIterKV] + (decimal)drSR["zaklad3"];
                    drSR["zaklad3"] = decimal.Zero;
                    gIterKV++;
                }
            }
            else
            {
                // Non-leaf node: children are processed in iterator order with the same tableSouc
                // and lists, so all leaves add into one pair of lists.
                IPrvek potomekHlavni = null;
                for (int i = 0; i < pocetChildPrvku; i++)
                {
                    potomekHlavni = iteratorRodicovsky[i];
                    KV_PrictiAktHodnotyDoVypocetnihoDatasetu2PrimeCeny_Rekurz(datasetKV, datasetSR, vypoc,
                        boolOverovatKoef, potomekHlavni, tableSouc, poleZalohaScitaniKV, poleZalohaScitaniSR);
                }
            }
        }

        /// <summary>
        /// Hodnoty VP a/nebo variant SR, pravidla jsou definovana na FE; podle filtrace se FE
        /// provola vyse uvedena (aktualni) procedura.
        /// 
        /// Pozn. derivace od puvodni Spe od 2.10.0.0
        /// </summary>
        public void KV_PrictiAktHodnotyDoVypocetnihoDatasetu_Zakladni(VypocetniDataset_KV datasetKV,
            VypocetniDataset_SR datasetSR, CVypocet_KVSR vypoc,
            bool boolOverovatKoef, IPrvek prvekThis)
        {
            // Only an etapa node is handled; any other type adds nothing. The node must also be an
            // IVarianta, and its KodVety selects variant-level data. That data is the variant's
            // r_sr_hodnoty rows with no k_etapa, plus the subcontractor rows from
            // VratSubdodavkyVP. These are added on top of what the datasets already hold, with no
            // saving or zeroing, and then Prepocet_KVSR runs once.
            if (prvekThis.TypPrvku != TYP_UZLU.etapa)
            {
                return;
            }

            // id varianty
            int nKodVarianta = (prvekThis as IVarianta).KodVety;

            // SR
            string[] sNazvySloupcu = { "kod", "k_typ_sr", "k_varianta", "k_etapa", "nc", "oc", "oc_mena",
                                     "zaklad1", "zaklad2", "zaklad3", "razitko" };
            string sFilter = string.Format("k_varianta = {0} AND k_etapa IS NULL", nKodVarianta);
            DataSet dSSR = VratVlastnostiZTabulky("r_sr_hodnoty", sNazvySloupcu, sFilter);
            // A null result, or a data set without tables, adds nothing to SR.
            if (dSSR != null && dSSR.Tables.Count != 0)
            {
                foreach (DataRow dR in dSSR.Tables[0].Rows)
                {
                    SR_PricistCenuDoDatasetuVypocetSR(datasetSR, dR);
                }
            }

            // KV
            DataSet subdodavkyRadky = null;
            // The result must have a first table, because PrictiSubdDoVypoctDatasetuKV reads
            // Tables[0] without checks.
            subdodavkyRadky = modulAspeServer.modulAspeSpravce.AspeAspe.VratSubdodavkyVP(nKodVarianta, null, false);
            PrictiSubdDoVypoctDatasetuKV(subdodavkyRadky, datasetKV);

            // A
            vypoc.Prepocet_KVSR(datasetKV, datasetSR, vypoc._preferZpusobVypoctuKV, vypoc._preferZpusobVypoctuSR);
        }

        /// <summary>
        /// Adds each subcontractor row that has a k_typ_pkv and no k_predch to the KV dataset
        /// through KV_PricistCenuDoDatasetuVypocetKV_jc; rows without a type and nested rows are
        /// skipped. dsSubdodavatele must be non-null with at least one table. Example: rows A (type
        /// 3, no parent), B (type 3, parent A) and C (no type) add only A.
        /// </summary>
        public void PrictiSubdDoVypoctDatasetuKV(DataSet dsSubdodavatele, VypocetniDataset_KV dataSetKV)
        {
            foreach (DataRow drSubd in dsSubdodavatele.Tables[0].Rows)
            {
                if (drSubd["k_typ_pkv"] != DBNull.Value
                    && drSubd["k_predch"] == DBNull.Value)
                {
                    KV_PricistCenuDoDatasetuVypocetKV_jc(dataSetKV, drSubd);
                }
            }
        }

        /// <summary>
        /// Access k datasetu.tableStrom
        /// </summary>
        /// <param name="tabka">tabulka nebo MC1.Tables[0]</param>
        /// <param name="firstRow">vychozi row z grid. - drGarant</param>
        public DataRow NajdiRekurznePrniTypVypoctu(DataTable tabka, int typ_vypoctu, DataRow firstRow)
        {

            // Depth-first, pre-order search. It returns firstRow if its typ_vypoctu matches.
            // Otherwise it searches each child (rows whose k_predch equals firstRow's kod) in the
            // order Select returns them, and returns the first hit or null. Example: for root type
            // 1 with children A (type 1, child A1 type 2) and B (type 2), a search for 2 returns
            // A1 before B. The k_predch links must form a tree, because a cycle would recurse
            // without end.
            if (Convert.ToInt32(firstRow["typ_vypoctu"]) == typ_vypoctu)
            {
                return firstRow;
            }
            DataRow[] dr = tabka.Select(String.Format("k_predch = {0}",
                (int)firstRow["kod"]));
            if (dr.Length == 0)
                return null;
            for (int i = 0; i < dr.Length; i++)
            {
                firstRow = NajdiRekurznePrniTypVypoctu(tabka, typ_vypoctu, dr[i]);
                if (firstRow != null)
                {
                    return firstRow;
                }
            }
            return null;

        }


        /// <summary>
        /// Packs the three booleans into a bit mask: 8 for boolOverovatKoef, 1 for
        /// boolPoPrepoctuSejvovatPolozky and 2 for boolTvoritAPosilatMezisoucty. For example, true,
        /// false, true gives 10. The mask is passed on in place of the booleans, together with the
        /// other arguments.
        /// </summary>
        public DataSet KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny(VypocetniDataset_KV datasetKV,
            VypocetniDataset_SR datasetSR, CVypocet_KVSR vypoc,
            bool boolOverovatKoef, IPrvek prvekThis,
            bool boolPoPrepoctuSejvovatPolozky,
            bool boolTvoritAPosilatMezisoucty)
        {
            int iFlags = 0;
            if (boolOverovatKoef == true)
            {
                iFlags = iFlags | 8;
            }
            if (boolPoPrepoctuSejvovatPolozky == true)
            {
                iFlags = iFlags | 1;
            }
            if (boolTvoritAPosilatMezisoucty == true)
            {
                iFlags = iFlags | 2;
            }

            return KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny(datasetKV, datasetSR, vypoc, prvekThis, iFlags);
        }

        /// <summary>
        /// Delegates to KV_PrictiHodnotyDoVypocetnihoDatasetuPodleCeny with the price type fixed to
        /// TypCeny_Varianta.Nove_polozky, passing Flags and kodObjektuNO through and returning its
        /// data set as is.
        /// </summary>
        public DataSet KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny(VypocetniDataset_KV datasetKV,
            VypocetniDataset_SR datasetSR, CVypocet_KVSR vypoc,
            IPrvek prvekThis,
            int Flags,
            int kodObjektuNO)
        {
            DataSet dsMezivypocty = KV_PrictiHodnotyDoVypocetnihoDatasetuPodleCeny(datasetKV, datasetSR, vypoc,
                prvekThis,
                Flags,
                TypCeny_Varianta.Nove_polozky,
                kodObjektuNO);

            return dsMezivypocty;
        }

        #endregion
    }
}
