/*
 * Totals the SR direct prices and base values over a subtree. The public entry method seeds a list
 * with six decimals per SR "POL" row. The recursive method descends through Kapradi children. At
 * each node that has none, it loads that node's prices by stored procedure and from stored values,
 * recalculates the SR dataset, adds the six columns into the list and zeroes them. The entry
 * method then writes the sums back into the same rows. The list is positional, so the POL rows
 * must keep their count and order for the whole recursion.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeShared.Vypocet_KVSR;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    public partial class modulAspe : Modul, ImodulAspe
    {
        /// <summary>
        /// Recursive step sharing poleZalohaScitaniSR with its caller; the dataset is only a
        /// per-node workspace, and the running totals live in the list.
        /// </summary>
        public void SR_PrictiAktHodnotyDoVypocetnihoDatasetu_KalkulaceCeny_Rekurz(VypocetniDataset_SR datasetSR,
            CVypocet_KVSR vypoc, Boolean boolOverovatKoef, IPrvek prvekThis, ArrayList poleZalohaScitaniSR)
        {
            // Only Kapradi, Trida and Rada nodes take part; any other node adds nothing.
            if (prvekThis.TypPrvku != TYP_UZLU.Kapradi && prvekThis.TypPrvku != TYP_UZLU.Trida && prvekThis.TypPrvku != TYP_UZLU.Rada)
                return;

            IIterator iteratorTridy = prvekThis.CreateChildIterator(TYP_UZLU.Kapradi);
            Int32 iTridyCount = iteratorTridy.Count;
            
            // A node without Kapradi children is priced as a leaf; otherwise the else branch
            // recurses into each child.
            if (iTridyCount == 0)//kapradi
            {
                SqlParameter[] ParametryDotazu = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucPRTypSR");
                // The node is read as Trida to pass its tree code (KodRStrom) to the procedure.
                ParametryDotazu[0].Value = ((Trida)prvekThis).KodRStrom;

                DataSet dsPR_azaklady;
                try
                {
                    dsPR_azaklady = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucPRTypSR", ParametryDotazu);
                }
                catch (AspeException ex)
                {
                    // A failing procedure is passed on to the caller, so no totals are computed
                    // without the leaf's direct prices.
                    throw;
                }
                // Fallback row, looked up at most once per leaf on the first procedure row whose
                // k_typ_sr is null, then reused for later such rows.
                DataRow radek_TypPrirazeni_defNaStromu = null;

                if (dsPR_azaklady != null && dsPR_azaklady.Tables.Count > 0 && dsPR_azaklady.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow radek_TypPrirazeni_PR_PtakemNaStromu in dsPR_azaklady.Tables[0].Rows)
                    {
                        Int32 iKodTypSR = -1;
                        if (radek_TypPrirazeni_PR_PtakemNaStromu["k_typ_sr"] == DBNull.Value)
                        {
                            // The lookup starts from the first POL row with argument 2, so POL
                            // must have at least one row whenever a null type occurs.
                            if (radek_TypPrirazeni_defNaStromu == null)
                                radek_TypPrirazeni_defNaStromu = NajdiRekurznePrniTypVypoctu(datasetSR.POL, 2, datasetSR.POL.Rows[0]);

                            if (radek_TypPrirazeni_defNaStromu != null)
                                iKodTypSR = Convert.ToInt32(radek_TypPrirazeni_defNaStromu["k_typ_sr"]);
                        }
                        else
                        {
                            iKodTypSR = Convert.ToInt32(radek_TypPrirazeni_PR_PtakemNaStromu["k_typ_sr"]);
                        }

                        // A row whose type cannot be resolved, because no fallback row was found,
                        // contributes nothing.
                        if (iKodTypSR == -1)
                            continue;

                        // Only the first POL row with the matching k_typ_sr receives the amounts;
                        // the break stops the search there.
                        foreach (DataRow radek_v_datasetSR in datasetSR.POL.Rows)
                        {
                            if (Convert.ToInt32(radek_v_datasetSR["k_typ_sr"]) == iKodTypSR)
                            {
                                //nápočet přímé ceny
                                radek_v_datasetSR["oc"] = (Decimal)radek_v_datasetSR["oc"] + (Decimal)radek_TypPrirazeni_PR_PtakemNaStromu["oc"];
                                radek_v_datasetSR["nc"] = (Decimal)radek_v_datasetSR["nc"] + (Decimal)radek_TypPrirazeni_PR_PtakemNaStromu["nc"];
                                radek_v_datasetSR["oc_mena"] = (Decimal)radek_v_datasetSR["oc_mena"] + (Decimal)radek_TypPrirazeni_PR_PtakemNaStromu["oc_mena"];
                                radek_v_datasetSR["zaklad1"] = (Decimal)radek_v_datasetSR["zaklad1"] + (Decimal)radek_TypPrirazeni_PR_PtakemNaStromu["zaklad1"];
                                radek_v_datasetSR["zaklad2"] = (Decimal)radek_v_datasetSR["zaklad2"] + (Decimal)radek_TypPrirazeni_PR_PtakemNaStromu["zaklad2"];
                                radek_v_datasetSR["zaklad3"] = (Decimal)radek_v_datasetSR["zaklad3"] + (Decimal)radek_TypPrirazeni_PR_PtakemNaStromu["zaklad3"];
                                break;
                            }
                        }
                    }
                }

                // Coefficients are loaded into the SR dataset before the stored values are added
                // and before the recalculation below.
                SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, prvekThis);

                DataSet dsPR_tridaKoef = null;
                // Stored values are selected by the node's record code (KodVety) as k_etapa, while
                // the procedure above was given its tree code.
                String filtr = String.Format("k_etapa = {0}", ((Trida)prvekThis).KodVety);
                dsPR_tridaKoef = VratVlastnostiZTabulky("r_sr_hodnoty", new String[] { "k_typ_sr", "nc", "oc", "oc_mena", "zaklad1", "zaklad2", "zaklad3" }, filtr);

                

                DataRow radekPrimCeny = null;
                if (dsPR_tridaKoef != null && dsPR_tridaKoef.Tables.Count > 0 && dsPR_tridaKoef.Tables[0].Rows.Count > 0)
                {
                    for (Int32 iRadek = 0, iRadku = dsPR_tridaKoef.Tables[0].Rows.Count; iRadek < iRadku; iRadek++)
                    {
                        radekPrimCeny = dsPR_tridaKoef.Tables[0].Rows[iRadek];
                        SR_PricistCenuDoDatasetuVypocetSR(datasetSR, radekPrimCeny);
                    }
                }

                // Recalculates SR only (KV is null) from what has been gathered in the dataset for
                // this leaf.
                vypoc.Prepocet_KVSR(null, datasetSR, ZpusobVypoctu.Ze_shromazdeneho_datasetu, vypoc._preferZpusobVypoctuSR);
                Int32 iIndex = 0;
                // The list slot is row index × 6 + column offset; for example, zaklad1 of the
                // third row (index 2) is slot 2×6+3 = 15. Each column is zeroed after it is added,
                // so the next leaf starts from zero and no leaf's amounts are counted twice.
                foreach (DataRow radekSR in datasetSR.Tables["POL"].Rows)
                {
                    poleZalohaScitaniSR[iIndex] = (Decimal)poleZalohaScitaniSR[iIndex] + (Decimal)radekSR["oc"];
                    radekSR["oc"] = 0.0m;
                    iIndex++;

                    poleZalohaScitaniSR[iIndex] = (Decimal)poleZalohaScitaniSR[iIndex] + (Decimal)radekSR["nc"];
                    radekSR["nc"] = 0.0m;
                    iIndex++;

                    poleZalohaScitaniSR[iIndex] = (Decimal)poleZalohaScitaniSR[iIndex] + (Decimal)radekSR["oc_mena"];
                    radekSR["oc_mena"] = 0.0m;
                    iIndex++;

                    poleZalohaScitaniSR[iIndex] = (Decimal)poleZalohaScitaniSR[iIndex] + (Decimal)radekSR["zaklad1"];
                    radekSR["zaklad1"] = 0.0m;
                    iIndex++;

                    poleZalohaScitaniSR[iIndex] = (Decimal)poleZalohaScitaniSR[iIndex] + (Decimal)radekSR["zaklad2"];
                    radekSR["zaklad2"] = 0.0m;
                    iIndex++;

                    poleZalohaScitaniSR[iIndex] = (Decimal)poleZalohaScitaniSR[iIndex] + (Decimal)radekSR["zaklad3"];
                    radekSR["zaklad3"] = 0.0m;
                    iIndex++;
                }
            }
            else
            {
                IPrvek poduzelTridy = null;
                // Every child gets the same list, so the totals of siblings add up.
                for (Int32 iPodPrvek = 0; iPodPrvek < iTridyCount; iPodPrvek++)
                {
                    poduzelTridy = iteratorTridy[iPodPrvek];
                    SR_PrictiAktHodnotyDoVypocetnihoDatasetu_KalkulaceCeny_Rekurz(datasetSR, vypoc, boolOverovatKoef, poduzelTridy, poleZalohaScitaniSR);
                }
            }
        }

        /// <summary>
        /// Provádí výpočet celkových cen prvku (součtem). Prvek je buď třída nebo řada
        /// </summary>
        /// <param name="datasetSR">Dataset SR do kterého se procedurou usp_SoucPRTypSR primas a koeficenty sčítají tj. hodnota v datasetu je jiz upravena a započítána</param>
        /// <param name="vypoc"></param>
        /// <param name="boolOverovatKoef"></param>
        /// <param name="prvekThis"></param>
        public void SR_PrictiAktHodnotyDoVypocetnihoDatasetu_KalkulaceCeny(VypocetniDataset_SR datasetSR,
             CVypocet_KVSR vypoc, Boolean boolOverovatKoef, IPrvek prvekThis)
        {
            // Holds boxed decimals, six per POL row in the order oc, nc, oc_mena, zaklad1,
            // zaklad2, zaklad3; every read unboxes to Decimal, so only Decimal values may be
            // stored.
            ArrayList poleZalohaScitaniSR = new ArrayList();


            //naplním počáteční mezipole
            Int32 iPocetRadkuPOLSR = datasetSR.Tables["POL"].Rows.Count;
            for (Int32 iRadek = 0; iRadek < iPocetRadkuPOLSR; iRadek++)
            {
                poleZalohaScitaniSR.Add((Decimal)0.0); //oc
                poleZalohaScitaniSR.Add((Decimal)0.0); //nc
                poleZalohaScitaniSR.Add((Decimal)0.0); //OC CIZÍ MĚNA
                poleZalohaScitaniSR.Add((Decimal)0.0);//ZAKLADNI VARIANTA 1
                poleZalohaScitaniSR.Add((Decimal)0.0);//ZAKLADNI VARIANTA 2
                poleZalohaScitaniSR.Add((Decimal)0.0);//ZAKLADNI VARIANTA 3
            }

            //rekuzivně spočtu záložní položky v mezipoli
            SR_PrictiAktHodnotyDoVypocetnihoDatasetu_KalkulaceCeny_Rekurz(datasetSR, vypoc, boolOverovatKoef, prvekThis, poleZalohaScitaniSR);
            //zapis do datasetu

            Int32 iIndex = 0;
            // Overwrites the six columns with the totals in the order used by the recursion; if
            // prvekThis is none of the three accepted types, the list stays at zero and all six
            // columns end as 0.
            foreach (DataRow radekSR in datasetSR.POL.Rows)
            {
                radekSR["oc"] = (Decimal)poleZalohaScitaniSR[iIndex++];
                radekSR["nc"] = (Decimal)poleZalohaScitaniSR[iIndex++];
                radekSR["oc_mena"] = (Decimal)poleZalohaScitaniSR[iIndex++];
                radekSR["zaklad1"] = (Decimal)poleZalohaScitaniSR[iIndex++];
                radekSR["zaklad2"] = (Decimal)poleZalohaScitaniSR[iIndex++];
                radekSR["zaklad3"] = (Decimal)poleZalohaScitaniSR[iIndex++];
                
            }
            poleZalohaScitaniSR.Clear();
        }
    }
}
