/*
 * Creates, changes and deletes schedule links in the budget tree through the server's budget
 * module. Each operation takes the module from SdileneObjekty.ModulASPESpravce and returns it in a
 * finally block. The two link ends are turned into pairs of tree node code and predecessor code,
 * taken either from the item itself or from one of its milestones. Creating and changing a link
 * keep the list returned by Vrat_retUpdateVazby for callers, and Preved maps the server's Uspech
 * to NIC.
 */
using System;
using System.Collections;
using System.Data;
using AspeClient.SdileneCtrls.Harmonogramy.Prvky;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Vazba harmonogramu ve stromu rozpočtu: zakládá, mění a ruší se přes modul rozpočtu serveru
    /// (ImodulRozpocet.ZalozVazbu, UpravVazbu, ZrusVazbu) mezi uzly r_strom prvků (UrceniProVazby: kod_r_strom,
    /// kod_predch_r_strom) nebo jejich milníků (rs_kod, rs_k_predch).
    /// </summary>
    public class VazbyRozpocet : BaseVazby
    {
        /// <summary>
        /// Holds the list the server returned after the last ZalozVazbu or ZmenVazbu call. It stays
        /// null until one of them runs, and ZrusVazbu leaves it unchanged.
        /// </summary>
        private ArrayList retUpdateVazby;

        public VazbyRozpocet()
        {
        }

        /// <summary>
        /// Both items are dereferenced right away, so neither may be null. Their Kod_R_Strom codes
        /// are stored as the end codes.
        /// </summary>
        public VazbyRozpocet(BaseItem od, BaseItem k)
        {
            Od = od;
            K = k;
            Od_kod = od.Kod_R_Strom;
            K_kod = k.Kod_R_Strom;
        }

        public override TYP_VAZBY_CHYBY ZalozVazbu()
        {
            // A milestone code of 0 on both ends links the items themselves, because UzelStromu
            // looks up a milestone only for codes above zero.
            return ZalozVazbu(0, 0);
        }

        public override TYP_VAZBY_CHYBY ZalozVazbu(int kodMilnikuOd, int kodMilnikuK)
        {
            // Each end becomes the pair [node code, predecessor code], and the pairs are passed to
            // the server in that order.
            int[] od = UzelStromu(Od, kodMilnikuOd);
            int[] k = UzelStromu(K, kodMilnikuK);
            ImodulRozpocet rozpocet = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
            try
            {
                TYP_VAZBY_CHYBY vysledek = rozpocet.ZalozVazbu(od[0], od[1], k[0], k[1], Typ, Odstup);
                // The returned list is read while the module is still held, before the finally
                // block releases it.
                retUpdateVazby = rozpocet.Vrat_retUpdateVazby();
                return Preved(vysledek);
            }
            finally
            {
                // The module is released even when the server call throws.
                SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
            }
        }

        /// <summary>
        /// Pošle serveru řádek vazby z dat prvku Od (nebo K) se změněným typem a odstupem.
        /// </summary>
        public override TYP_VAZBY_CHYBY ZmenVazbu()
        {
            // The link row is looked up by Kod, first in Od's data and then in K's.
            DataRow radek = NajdiRadek(Od) ?? NajdiRadek(K);
            if (radek == null)
                return TYP_VAZBY_CHYBY.Jiny_Problem;
            // Clone copies only the table structure and ImportRow copies the row into it, so the
            // type and offset edits change the copy sent to the server, not the item's own data.
            DataSet ds = new DataSet();
            ds.Tables.Add(radek.Table.Clone());
            ds.Tables[0].ImportRow(radek);
            ds.Tables[0].Rows[0]["typ_vazby"] = Typ;
            ds.Tables[0].Rows[0]["odstup"] = Odstup;

            ImodulRozpocet rozpocet = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
            try
            {
                TYP_VAZBY_CHYBY vysledek = rozpocet.UpravVazbu(ds);
                retUpdateVazby = rozpocet.Vrat_retUpdateVazby();
                return Preved(vysledek);
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
            }
        }

        public override void ZrusVazbu()
        {
            ImodulRozpocet rozpocet = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
            try
            {
                // Deletion is by link code only. No result is read, and retUpdateVazby keeps its
                // earlier value.
                rozpocet.ZrusVazbu(Kod);
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
            }
        }

        public override ArrayList Vrat_retUpdateVazby()
        {
            return retUpdateVazby;
        }

        /// <summary>
        /// Server hlásí zdar jako Uspech, volající harmonogramu čte zdar jako NIC (žádná chyba).
        /// </summary>
        private static TYP_VAZBY_CHYBY Preved(TYP_VAZBY_CHYBY vysledek)
        {
            // Uspech becomes NIC, and every other code passes through unchanged.
            return vysledek == TYP_VAZBY_CHYBY.Uspech ? TYP_VAZBY_CHYBY.NIC : vysledek;
        }

        /// <summary>Uzel r_strom (kod, k_predch) prvku, nebo jeho milníku s daným rs_kod.</summary>
        private static int[] UzelStromu(BaseItem prvek, int kodMilniku)
        {
            // The code falls back to the item's own node when kodMilniku is 0 or negative, or when
            // no milestone has that code. For example, kodMilniku 5 on an item without milestone 5
            // gives UrceniProVazby[2] and [3].
            if (kodMilniku > 0)
            {
                BaseMilnik milnik = prvek.NajdiMilnik(kodMilniku);
                if (milnik != null)
                    return new int[] { milnik.Rs_kod, milnik.Rs_k_predch };
            }
            object[] urceni = prvek.UrceniProVazby;
            // The casts unbox, so both elements must be boxed ints.
            return new int[] { (int)urceni[2], (int)urceni[3] };
        }

        private DataRow NajdiRadek(BaseItem prvek)
        {
            // Returns null when the item is missing, has no data set, or has no "vazby" table.
            if (prvek == null || prvek.dsData == null || !prvek.dsData.Tables.Contains("vazby"))
                return null;
            DataRow[] radky = prvek.dsData.Tables["vazby"].Select("kod = " + Kod);
            return radky.Length > 0 ? radky[0] : null;
        }
    }
}
