/*
 * Recomputes a variant's KV dataset for an object from supplied subtotals. Each overload builds or
 * reuses a KV dataset and attaches coefficients and the object's structure table. It sets up a
 * CVypocet_KVSR from the variant: exchange rate, preferred KV method, and SR forced to the
 * gathered-dataset mode. It then hands the object's tree code and record code to
 * RekurzPrepocetMezi. That method walks the structure table down through Kapradi levels and passes
 * a node whose children are of another type to PricteniJednohoObjektu. The first overload runs
 * twice when two coefficient sets differ and keeps both results side by side in cena1 to cena4.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;

namespace AspeServer.Jadro
{
    public partial class modulAspe : Modul, ImodulAspe
    {
        /// <summary>
        /// Převezme se akce. Podle vlastnosti verze se kontroluje z.o. a následně se akce vypočte z mezisoučtu
        /// </summary>
        /// <param name="prvekVarianta"></param>
        /// <param name="iKodMatriceKV"></param>
        /// <param name="thisPrvek"></param>
        /// <param name="KodDodavatele"></param>
        /// <param name="KodPartnera"></param>
        /// <param name="dsMezisoucet">Tady jsou ty upravené mezisoučty, nemusím nic upravovat</param>
        /// <param name="dsAllKoeficenty1"></param>
        /// <param name="dsAllKoeficenty2"></param>
        /// <returns></returns>
        public VypocetniDataset_KV PrepocitejObjektVarZMezisouctu(IPrvek prvekVarianta, Int32 iKodMatriceKV, IPrvek thisPrvek, Object KodDodavatele, Object KodPartnera,
            DataSet dsMezisoucet, DataSet dsAllKoeficenty1, DataSet dsAllKoeficenty2, Boolean boolJenSoucetZDat)
        {
            // A fresh dataset on each call; items and formulas are loaded for the matrix and the
            // variant's record code.
            VypocetniDataset_KV datasetKV = new VypocetniDataset_KV();
            Int32 iKodVety = ((Varianta)prvekVarianta).KodVety;

            KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVety);

            //tady se předpokládá že mi přišly mezisoučty ve stejné struktuře

            datasetKV.POL.Columns.Add(new DataColumn("cena1", typeof(decimal)));
            // With cena1 above: cena1 and cena2 hold the price from the first and second
            // coefficient set, cena3 and cena4 the matching fixed part; only this overload adds
            // these columns.
            datasetKV.POL.Columns.Add(new DataColumn("cena2", typeof(decimal)));
            datasetKV.POL.Columns.Add(new DataColumn("cena3", typeof(decimal)));
            datasetKV.POL.Columns.Add(new DataColumn("cena4", typeof(decimal)));

            // When the first set is null it is loaded for the variant, but the comparison below
            // still tests the parameter dsAllKoeficenty1 itself.
            DataSet dsAllKoeficenty = dsAllKoeficenty1;
            if (dsAllKoeficenty == null)
            {
                dsAllKoeficenty = KV_NactiVsechnyKoeficienty(datasetKV, iKodVety);
            }

            DataTable tableStruktura = KV_NactiStrukturuProPrvek(thisPrvek);
            // Coefficients and structure reach the recursion as extended properties of the
            // dataset.
            datasetKV.ExtendedProperties.Add("AllKoef", dsAllKoeficenty);
            datasetKV.ExtendedProperties.Add("Struktura", tableStruktura);

            CVypocet_KVSR vypoc = new CVypocet_KVSR();
            // Unboxing cast, so the variant's "kurz" property must be a boxed Decimal.
            vypoc._decKurz = (Decimal)((Varianta)prvekVarianta).VratVlastnost("kurz");
            modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(((Varianta)prvekVarianta).TypCeny, out vypoc._preferZpusobVypoctuKV, out vypoc._preferZpusobVypoctuSR);
            // Whatever the price type yields for SR is replaced: SR is computed from the gathered
            // dataset.
            vypoc._preferZpusobVypoctuSR = ZpusobVypoctu.Ze_shromazdeneho_datasetu;

            Int32 iTempKodStrom_thisTrida = ((Trida)thisPrvek).KodRStrom;
            Int32 iTempKodObjekt_thisTrida = ((Trida)thisPrvek).KodVety;
            // The first pass runs with boolJenSoucetZDat = true regardless of the caller's value;
            // the caller's flag is used only in a second pass.
            RekurzPrepocetMezi(iTempKodStrom_thisTrida, iTempKodObjekt_thisTrida, tableStruktura, dsMezisoucet, KodDodavatele, KodPartnera, datasetKV, vypoc, true);

            // Snapshot of the first pass: cena goes to cena1 and cena2, cena_fix (0 when null) to
            // cena3 and cena4, then cena and cena_fix are reset to 0 so a second pass starts from
            // zero.
            foreach (DataRow radekKV in datasetKV.POL.Rows)
            {
                radekKV["cena1"] = (Decimal)radekKV["cena"];
                radekKV["cena2"] = (Decimal)radekKV["cena"];
                Decimal fixx = 0m;
                if (radekKV["cena_fix"] != DBNull.Value)
                    fixx = (Decimal)radekKV["cena_fix"];
                radekKV["cena3"] = fixx;
                radekKV["cena4"] = fixx;
                radekKV["cena_fix"] = 0.0m;
                radekKV["cena"] = 0.0m;
            }

            // The second pass is skipped when no second set is given, or when both arguments are
            // the same object.
            Boolean boolMamDopocetAkciFix = false;
            if (dsAllKoeficenty2 == null || dsAllKoeficenty1 == dsAllKoeficenty2)
            {
                boolMamDopocetAkciFix = true;
            }
            else if (dsAllKoeficenty1 != null &&
                    dsAllKoeficenty1.Tables.Contains("r_kv_koef") &&
                    dsAllKoeficenty2.Tables.Contains("r_kv_koef") &&
                    dsAllKoeficenty1.Tables["r_kv_koef"].Rows.Count == dsAllKoeficenty2.Tables["r_kv_koef"].Rows.Count
                    )
            {
                boolMamDopocetAkciFix = true;
                // Sets are compared by row position. For example, koef 1.2 and 0.9 against 1.2 and
                // 1.0 differ at row 1, so the second pass runs. A null koef on either side also
                // forces it, as does a null first set, a missing r_kv_koef table or unequal row
                // counts, since the flag then stays false.
                for (Int32 i = 0; i < dsAllKoeficenty1.Tables["r_kv_koef"].Rows.Count; i++)
                {
                    Object ioKoef1 = dsAllKoeficenty1.Tables["r_kv_koef"].Rows[i]["koef"];
                    Object ioKoef2 = dsAllKoeficenty2.Tables["r_kv_koef"].Rows[i]["koef"];
                    if (ioKoef1 == DBNull.Value || ioKoef2 == DBNull.Value || (Decimal)ioKoef1 != (Decimal)ioKoef2)
                    {
                        boolMamDopocetAkciFix = false;//koef se v db změnil
                        break;
                    }
                }
            }


            if (!boolMamDopocetAkciFix)
            {
                // The second set replaces the AllKoef property before the rerun; only cena2 and
                // cena4 are rewritten, so cena1 and cena3 keep the first pass.
                dsAllKoeficenty = dsAllKoeficenty2;
                datasetKV.ExtendedProperties["AllKoef"] = dsAllKoeficenty;
                RekurzPrepocetMezi(iTempKodStrom_thisTrida, iTempKodObjekt_thisTrida, tableStruktura, dsMezisoucet, KodDodavatele, KodPartnera, datasetKV, vypoc, boolJenSoucetZDat);
                foreach (DataRow radekKV in datasetKV.POL.Rows)
                {
                    radekKV["cena2"] = (Decimal)radekKV["cena"];
                    radekKV["cena4"] = (Decimal)radekKV["cena_fix"];
                }
            }
            // When the second pass was skipped, cena and cena_fix are 0 here and the results are
            // only in cena1 to cena4.
            return datasetKV;
        }



        /// <summary>
        /// Převezme se akce. Vůbec se neřeší z.o. a následně se akce vypočte z mezisoučtu.
        /// </summary>
        public VypocetniDataset_KV PrepocitejObjektVarZMezisouctu(IPrvek prvekVarianta, Int32 iKodMatriceKV, IPrvek thisPrvek, Object KodDodavatele, Object KodPartnera,
            DataSet dsMezisoucet, DataSet dsAllKoeficenty, Boolean boolJenSoucetZDat)
        {
            // Same flow as the overload above but with one coefficient set and one pass using the
            // caller's flag; no cena1 to cena4 columns are added.
            VypocetniDataset_KV datasetKV = new VypocetniDataset_KV();
            Int32 iKodVety = ((Varianta)prvekVarianta).KodVety;

            KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVety);

            DataSet dsAllKoeficentyICV = dsAllKoeficenty;
            if (dsAllKoeficentyICV == null)
            {
                dsAllKoeficentyICV = KV_NactiVsechnyKoeficienty(datasetKV, iKodVety);
            }

            DataTable tableStruktura = KV_NactiStrukturuProPrvek(thisPrvek);
            datasetKV.ExtendedProperties.Add("AllKoef", dsAllKoeficentyICV); //pro každou variantu mám vlastní koeficienty
            datasetKV.ExtendedProperties.Add("Struktura", tableStruktura);

            CVypocet_KVSR vypoc = new CVypocet_KVSR();
            vypoc._decKurz = (Decimal)((Varianta)prvekVarianta).VratVlastnost("kurz");
            modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(((Varianta)prvekVarianta).TypCeny, out vypoc._preferZpusobVypoctuKV, out vypoc._preferZpusobVypoctuSR);
            vypoc._preferZpusobVypoctuSR = ZpusobVypoctu.Ze_shromazdeneho_datasetu;

            Int32 iTempKodStrom_thisTrida = ((Trida)thisPrvek).KodRStrom;
            Int32 iTempKodObjekt_thisTrida = ((Trida)thisPrvek).KodVety;
            RekurzPrepocetMezi(iTempKodStrom_thisTrida, iTempKodObjekt_thisTrida, tableStruktura, dsMezisoucet, KodDodavatele, KodPartnera, datasetKV, vypoc, boolJenSoucetZDat);
            return datasetKV;
        }

        /// <summary>
        /// Převezme se akce. Vůbec se neřeší z.o. a následně se akce vypočte z mezisoučtu.
        /// Místo datasetu je tady struktura,z které se dataset vygeneruje
        /// </summary>
        /// <param name="prvekVarianta"></param>
        /// <param name="iKodMatriceKV"></param>
        /// <param name="thisPrvek"></param>
        /// <param name="KodDodavatele"></param>
        /// <param name="KodPartnera"></param>
        /// <param name="dsMezisoucet"></param>
        /// <param name="dsAllKoeficenty"></param>
        /// <returns></returns>
        public VypocetniDataset_KV PrepocitejObjektVarZMezisouctu(VypocetniDataset_KV _datasetKV, IPrvek prvekVarianta, Int32 iKodMatriceKV, IPrvek thisPrvek, Object KodDodavatele, Object KodPartnera,
          DataSet dsMezisoucet, DataSet dsAllKoeficenty, Boolean boolJenSoucetZDat)
        {
            // A dataset from an earlier call can be passed in to reuse its structure table; only
            // when it is null is a new one created and loaded.
            var datasetKV = _datasetKV;
            Int32 iKodVety = ((Varianta)prvekVarianta).KodVety;
            if (datasetKV == null)
            {
                datasetKV = new VypocetniDataset_KV();
                KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVety);
            }

            //tady se předpokládá že mi přišly mezisoučty ve stejné struktuře

            DataSet dsAllKoeficentyICV = dsAllKoeficenty;
            if (dsAllKoeficentyICV == null)
            {
                dsAllKoeficentyICV = KV_NactiVsechnyKoeficienty(datasetKV, iKodVety);
            }

            // Here the coefficients are kept as a table named AllKoef inside the dataset, not as
            // an extended property as in the other overloads.
            if (!datasetKV.Tables.Contains("AllKoef"))
            {
                // The rename also changes the name of the caller's own table; the dataset receives
                // a copy, since a DataTable can belong to only one DataSet.
                dsAllKoeficentyICV.Tables[0].TableName = "AllKoef";
                datasetKV.Tables.Add(dsAllKoeficentyICV.Tables[0].Copy());
            }
            else
            {
                // An existing AllKoef table is replaced, so each call works with the coefficients
                // given this time.
                datasetKV.Tables.Remove("AllKoef");
                dsAllKoeficentyICV.Tables[0].TableName = "AllKoef";
                datasetKV.Tables.Add(dsAllKoeficentyICV.Tables[0].Copy());
                datasetKV.Tables[datasetKV.Tables.Count - 1].TableName = "AllKoef";
            }


            DataTable tableStruktura;
            // The structure is loaded once per dataset; a reused dataset keeps its Struktura table
            // even when thisPrvek differs.
            if (!datasetKV.Tables.Contains("Struktura"))
            {
                tableStruktura = KV_NactiStrukturuProPrvek(thisPrvek);
                tableStruktura.TableName = "Struktura";
                datasetKV.Tables.Add(tableStruktura);
            }
            else
            {
                tableStruktura = datasetKV.Tables["Struktura"];
            }

            CVypocet_KVSR vypoc = new CVypocet_KVSR();
            vypoc._decKurz = (Decimal)((Varianta)prvekVarianta).VratVlastnost("kurz");
            modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(((Varianta)prvekVarianta).TypCeny, out vypoc._preferZpusobVypoctuKV, out vypoc._preferZpusobVypoctuSR);
            vypoc._preferZpusobVypoctuSR = ZpusobVypoctu.Ze_shromazdeneho_datasetu;

            Int32 iTempKodStrom_thisTrida = ((Trida)thisPrvek).KodRStrom;
            Int32 iTempKodObjekt_thisTrida = ((Trida)thisPrvek).KodVety;
            // Unlike the first overload, the caller's flag is passed on unchanged.
            RekurzPrepocetMezi(iTempKodStrom_thisTrida, iTempKodObjekt_thisTrida, tableStruktura, dsMezisoucet, KodDodavatele, KodPartnera, datasetKV, vypoc, boolJenSoucetZDat);
            return datasetKV;
        }

        /// <summary>
        /// Provede rekurzivní procházení akcí
        /// </summary>
        /// <param name="iTempKodStrom"></param>
        /// <param name="iTempKodObjekt"></param>
        /// <param name="tableStruktura"></param>
        /// <param name="dsMezisoucet"></param>
        /// <param name="KodDodavatele"></param>
        /// <param name="KodPartnera"></param>
        /// <param name="datasetKV"></param>
        /// <param name="vypoc"></param>
        /// <param name="boolJenSoucetZDat"></param>
        public void RekurzPrepocetMezi(Int32 iTempKodStrom, Int32 iTempKodObjekt, DataTable tableStruktura, DataSet dsMezisoucet, Object KodDodavatele, Object KodPartnera,
            VypocetniDataset_KV datasetKV, CVypocet_KVSR vypoc, Boolean boolJenSoucetZDat)
        {
            // Children of the current tree node are the structure rows whose k_predch_strom equals
            // its tree code; a node with no such rows adds nothing.
            DataRow[] radkyStruktury = tableStruktura.Select(String.Format("k_predch_strom = {0}", iTempKodStrom));
            if (radkyStruktury.Length > 0)
            {
                // Only the first child's type decides: if it is not Kapradi, the current node
                // itself, not its children, is passed once to PricteniJednohoObjektu.
                if (Convert.ToInt32(radkyStruktury[0]["typ_uzlu"]) != (Int32)TYP_UZLU.Kapradi)
                {
                    DataRow[] arrRow_MezidKalk = dsMezisoucet.Tables[0].Select(String.Format("k_objekt = {0}", iTempKodObjekt));
                    PricteniJednohoObjektu(iTempKodStrom, iTempKodObjekt, tableStruktura, dsMezisoucet, KodDodavatele, KodPartnera, datasetKV, vypoc, boolJenSoucetZDat);
                }
                else
                {
                    // Otherwise each child is visited with its own tree code (k_strom) and object
                    // code (kod); both columns must hold Int32 values for the unboxing casts.
                    for (Int32 iPrvek = 0; iPrvek < radkyStruktury.Length; iPrvek++)
                    {
                        iTempKodStrom = (Int32)radkyStruktury[iPrvek]["k_strom"];
                        iTempKodObjekt = (Int32)radkyStruktury[iPrvek]["kod"];
                        RekurzPrepocetMezi(iTempKodStrom, iTempKodObjekt, tableStruktura, dsMezisoucet, KodDodavatele, KodPartnera, datasetKV, vypoc, boolJenSoucetZDat);
                    }
                }
            }
        }
    }
}
