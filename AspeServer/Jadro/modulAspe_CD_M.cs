using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeShared;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;

namespace AspeServer.Jadro
{
    public partial class modulAspe : Modul, ImodulAspe
    {
        /// <summary>
        /// Vypočte koeficienty a primé hodnoty KV
        /// </summary>
        /// <param name="datasetKV"></param>
        /// <param name="datasetSR"></param>
        /// <param name="vypoc"></param>
        /// <returns></returns>
        public DataSet KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny(VypocetniDataset_KV datasetKV, VypocetniDataset_SR datasetSR,
            CVypocet_KVSR vypoc, IPrvek prvekThis, Int32 Flags)
        {


            // Delegates with price type Bez017 and -1 as the last argument, so the summing is done
            // by KV_PrictiHodnotyDoVypocetnihoDatasetuPodleCeny and its result is returned
            // unchanged.
            return KV_PrictiHodnotyDoVypocetnihoDatasetuPodleCeny(datasetKV, datasetSR, vypoc, prvekThis, Flags, TypCeny_Varianta.Bez017, -1);
        }

      
        //Změna pokud tohe je SUB tak tu nechat jinak se musi nastavit na 0
        public void OsetriTypySubdVMezisouctech(DataSet dsMezivypocty)
        {
            // Only typ_subd values 0, 3 and 4 survive; any other value is reset to 0 so later
            // steps see only these three codes.
            for (Int32 iRadek = 0, iRadku = dsMezivypocty.Tables[0].Rows.Count; iRadek < iRadku; iRadek++)
            {
                // Convert.ToInt32 throws on DBNull, so every row must carry a typ_subd value.
                Int32 iTypSubd = Convert.ToInt32(dsMezivypocty.Tables[0].Rows[iRadek]["typ_subd"]);
                if (iTypSubd != 0 && 3 != iTypSubd && 4 != iTypSubd)
                {
                  iTypSubd=0;
                  dsMezivypocty.Tables[0].Rows[iRadek]["typ_subd"] = iTypSubd;
                }
            }
            // AcceptChanges marks the rewritten values as original, so they no longer count as
            // pending changes in the dataset.
            dsMezivypocty.AcceptChanges();
        }   /// <summary>
        /// Spočte primé ceny v dataset KV. V přednastavení je (mimo SR a KV) jednotková sazba
        /// </summary>
        /// <param name="datasetKV">Dataset, do kterého se zapisují výsledky</param>
        /// <param name="datasetSR">Dataset, z kterého se bere stanovení koeficientu (a mj. JC)</param>
        /// <param name="vypoc"></param>
        /// <param name="boolOverovatKoef">overovat že se nezmnily koeficienty????</param>
        public void KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny(VypocetniDataset_KV datasetKV, VypocetniDataset_SR datasetSR,
           CVypocet_KVSR vypoc, Boolean boolOverovatKoef, IPrvek prvekThis)
        {
            // Both trailing flags are passed as false, which gives the default behaviour described
            // in the summary.
            KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny(datasetKV, datasetSR, vypoc, boolOverovatKoef, prvekThis, false, false);
        }
        /// <summary>
        /// Spočte primé ceny v dataset KV. V přednastavení je (mimo SR a KV) celková cena prvku
        /// </summary>
        /// <param name="datasetKV">Dataset, do kterého se zapisují výsledky</param>
        /// <param name="datasetSR">Dataset, z kterého se bere stanovení koeficientu (a mj. JC)</param>
        /// <param name="vypoc"></param>
        /// <param name="boolOverovatKoef">overovat že se nezmnily koeficienty????</param>
        public void KV_PrictiAktHodnotyDoVypocetnihoDatasetu2PrimeCeny(VypocetniDataset_KV datasetKV, VypocetniDataset_SR datasetSR,
            CVypocet_KVSR vypoc, Boolean boolOverovatKoef, IPrvek prvekThis)
        {
            // Parameters are fetched before the type check, so they are read even when the method
            // returns straight away.
            SqlParameter[] ParametryDotazu = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenRstrom");
            // Only Trida and Kapradi nodes carry a tree code; for any other node type the datasets
            // are left untouched.
            if (prvekThis.TypPrvku != TYP_UZLU.Trida && prvekThis.TypPrvku != TYP_UZLU.Kapradi)
                return;
            ParametryDotazu[0].Value = ((Trida)prvekThis).KodRStrom;
            // The second procedure parameter is always 0 here.
            ParametryDotazu[1].Value = 0;
            DataSet dsCeny;
            try
            {
                dsCeny = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", ParametryDotazu);

            }
            catch (AspeException ex)
            {
                // A failing procedure leaves both datasets unchanged; the zeroing write-back below
                // never runs.
                return;
            }
            DataTable tableCeny = dsCeny.Tables[0];
            //zaloha dosavadniho
            ArrayList polePuvOCKV = new ArrayList();
            ArrayList polePuvOCSR = new ArrayList();
            //naplní mezipole
            var radkuKV = datasetKV.Tables["POL"].Rows.Count;
            for (Int32 iRadek = 0; iRadek < radkuKV; iRadek++)
            {
                polePuvOCKV.Add(0.0m);
            }
            var radkuSR = datasetSR.Tables["POL"].Rows.Count;
            for (Int32 iRadek = 0; iRadek < radkuSR; iRadek++)
            {
                polePuvOCSR.Add(0.0m); //oc
                polePuvOCSR.Add(0.0m); //nc
                polePuvOCSR.Add(0.0m); //OC CIZÍ MĚNA
                polePuvOCSR.Add(0.0m);//ZAKLADNI VARIANTA 1
                polePuvOCSR.Add(0.0m);//ZAKLADNI VARIANTA 2
                polePuvOCSR.Add(0.0m);//ZAKLADNI VARIANTA 3
            }

            // The recursive walk adds into these buffers; the rows are overwritten only
            // afterwards, so values the walk reads from the rows are not yet affected by this
            // pass.
            KV_PrictiAktHodnotyDoVypocetnihoDatasetu2PrimeCeny_Rekurz(datasetKV, datasetSR, vypoc, boolOverovatKoef, prvekThis, tableCeny, polePuvOCKV, polePuvOCSR);

            //zapis do dataset KV
            var iIndex = 0;
            foreach (DataRow radek_datasetKV in datasetKV.POL.Rows)
            {
                // The write-back assumes the row count has not changed since the buffers were
                // sized; an extra row would index past the end of the buffer.
                radek_datasetKV["cena"] = (decimal)polePuvOCKV[iIndex++];
            }

            //zapis do dataset SR
            iIndex = 0;
            foreach (DataRow radek_datasetSR in datasetSR.POL.Rows)
            {
                // The column order here must match the order in which the six values per row were
                // added to the buffer.
                radek_datasetSR["oc"] = (decimal)polePuvOCSR[iIndex++];
                radek_datasetSR["nc"] = (decimal)polePuvOCSR[iIndex++];
                radek_datasetSR["oc_mena"] = (decimal)polePuvOCSR[iIndex++];
                radek_datasetSR["zaklad1"] = (decimal)polePuvOCSR[iIndex++];
                radek_datasetSR["zaklad2"] = (decimal)polePuvOCSR[iIndex++];
                radek_datasetSR["zaklad3"] = (decimal)polePuvOCSR[iIndex++];
            }
            polePuvOCKV.Clear();
            polePuvOCSR.Clear();
        }
    }
}
