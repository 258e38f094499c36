using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using AspeSdilene.Enums;
using AspeServer.Interface.SharedDTO;
using AspeServer.Jadro;
using Xunit;

namespace AspeTests.Server
{
    public class HarmonogramTests
    {
        /// <summary>Sady tak, jak je vrací dotaz Get_HGM_Data (uzly, vazby, rozpis, vazby přerušení, přerušení, varianta).</summary>
        private static DataSet DataHGM()
        {
            DataSet ds = new DataSet();
            DataTable uzly = ds.Tables.Add();
            foreach (string s in new[] { "kod", "k_predch", "k_typ_uzlu", "k_vety", "typ_pozice", "typ_cinnosti" })
                uzly.Columns.Add(s, typeof(int));
            foreach (string s in new[] { "znacka", "nazev", "index_pozice", "wbs" })
                uzly.Columns.Add(s, typeof(string));
            foreach (string s in new[] { "zahajeni", "dokonceni", "zahajeni_plan", "dokonceni_plan" })
                uzly.Columns.Add(s, typeof(DateTime));
            uzly.Columns.Add("hotovo", typeof(decimal));
            uzly.Columns.Add("cena", typeof(decimal));
            uzly.Columns.Add("razitko", typeof(byte[]));
            // Činnost je v sadě před svým objektem: výsledek musí jít od varianty dolů.
            uzly.Rows.Add(300, 200, 43, 7, 0, 2, "C1", "Výkop", "1", "1.1", new DateTime(2024, 3, 4), new DateTime(2024, 3, 8), null, null, 50m, 1200m, new byte[] { 3 });
            uzly.Rows.Add(200, 100, 12, 5, 1, null, "SO01", "Objekt", "1", "1", null, null, null, null, null, null, new byte[] { 2 });
            uzly.Rows.Add(100, null, 11, 9, null, null, "V1", "Varianta", null, null, new DateTime(2024, 3, 1), new DateTime(2024, 6, 30), new DateTime(2024, 2, 1), null, null, null, new byte[] { 1 });

            DataTable vazby = ds.Tables.Add();
            vazby.Columns.Add("kod", typeof(int)); vazby.Columns.Add("k_strom_od", typeof(int)); vazby.Columns.Add("k_strom_do", typeof(int));
            vazby.Columns.Add("odstup", typeof(int)); vazby.Columns.Add("typ_vazby", typeof(byte)); vazby.Columns.Add("razitko", typeof(byte[]));
            vazby.Rows.Add(1, 200, 300, 2, (byte)3, null);

            DataTable rozpis = ds.Tables.Add();
            rozpis.Columns.Add("kod", typeof(int)); rozpis.Columns.Add("k_rstrom", typeof(int)); rozpis.Columns.Add("rok", typeof(int));
            rozpis.Columns.Add("mesic", typeof(int)); rozpis.Columns.Add("cena_plan", typeof(decimal)); rozpis.Columns.Add("cena_skut", typeof(decimal));
            rozpis.Rows.Add(11, 300, 2024, 3, 1200m, null);

            DataTable vazbyPreruseni = ds.Tables.Add();
            vazbyPreruseni.Columns.Add("kod", typeof(int)); vazbyPreruseni.Columns.Add("k_preruseni", typeof(int));
            vazbyPreruseni.Columns.Add("k_rstrom", typeof(int)); vazbyPreruseni.Columns.Add("k_varianta", typeof(int)); vazbyPreruseni.Columns.Add("razitko", typeof(byte[]));
            vazbyPreruseni.Rows.Add(21, 31, 300, null, null);
            vazbyPreruseni.Rows.Add(22, 32, null, 9, null);

            DataTable preruseni = ds.Tables.Add();
            preruseni.Columns.Add("kod", typeof(int)); preruseni.Columns.Add("znacka", typeof(string)); preruseni.Columns.Add("nazev", typeof(string));
            preruseni.Columns.Add("typ_preruseni", typeof(byte)); preruseni.Columns.Add("den", typeof(int)); preruseni.Columns.Add("mesic", typeof(int));
            preruseni.Columns.Add("rok", typeof(int)); preruseni.Columns.Add("weekday", typeof(int)); preruseni.Columns.Add("delka", typeof(int));
            preruseni.Columns.Add("zakladni", typeof(bool)); preruseni.Columns.Add("jednoraz", typeof(bool)); preruseni.Columns.Add("razitko", typeof(byte[]));
            preruseni.Rows.Add(31, "P1 ", "Odstávka", (byte)1, 5, 3, 2024, null, 2, false, true, null);
            preruseni.Rows.Add(32, "SV", "Svátek", (byte)0, 1, 5, null, null, 1, true, false, null);

            DataTable var = ds.Tables.Add();
            foreach (string s in new[] { "k_varianta", "typ_stav_hgm", "typ_hgm_uroven", "zaokrouhleni", "k_zakazka" })
                var.Columns.Add(s, typeof(int));
            foreach (string s in new[] { "znacka_var", "nazev_var", "znacka", "nazev" })
                var.Columns.Add(s, typeof(string));
            foreach (string s in new[] { "datum_aktualizace", "zahajeni", "dokonceni" })
                var.Columns.Add(s, typeof(DateTime));
            var.Rows.Add(9, 1, 2, 3, 4, "V1", "Varianta", "S1", "Stavba", new DateTime(2024, 4, 1), new DateTime(2024, 3, 1), new DateTime(2024, 6, 30));
            return ds;
        }

        [Fact]
        public void DataHGM_UzlyOdVariantyDolu_TerminyPreruseniAFaze()
        {
            HGMResult data = modulHarmonogram.SestavDataHGM(DataHGM());

            Assert.Equal(new[] { 100, 200, 300 }, data.Data.ConvertAll(u => u.KodRstrom));
            HGMData objekt = data.Data[1];
            // Objekt bez termínů přebírá termíny varianty.
            Assert.Equal(new DateTime(2024, 3, 1), objekt.Zahajeni);
            Assert.Equal(new DateTime(2024, 6, 30), objekt.Dokonceni);
            HGMData cinnost = data.Data[2];
            Assert.Equal((TYP_UZLU)43, cinnost.Typ);
            Assert.Equal(5, cinnost.Trvani);
            Assert.Equal(1200m, cinnost.CenaPlan);
            Assert.Equal(new DateTime(2024, 2, 1), data.Data[0].ZahajeniPuv);

            Assert.Equal(3, data.Vazby[0].TypVazby);
            Assert.Equal(1200m, data.Rozpis[0].CenaPlan);
            Assert.False(data.PreruseniVazby[0].Varianta);
            Assert.True(data.PreruseniVazby[1].Varianta);
            Assert.Equal(1, data.CiselnikPreruseni.Find(p => p.Kod == 31).TypPouziti);
            Assert.Equal(0, data.CiselnikPreruseni.Find(p => p.Kod == 32).TypPouziti);

            Assert.Equal(1, data.VarDetail[0].Varianta.Faze);
            Assert.Equal("Stavba", data.VarDetail[0].Stavba.Nazev);
            Assert.Equal(2, data.TypZobrazeni);
            Assert.Equal(3, data.FaktorZaokrouhleni);
            Assert.Equal(new DateTime(2024, 4, 1), data.DatumAktualizace);
        }

        [Fact]
        public void FinPlan_KorenJeAkce_MilnikyVynechany()
        {
            HGMResult hgm = modulHarmonogram.SestavDataHGM(DataHGM());
            hgm.Data.Add(new HGMData { Kod = 8, KodRstrom = 400, KodPredchudce = 200, KodTypuzlu = 26 });

            FinPlanData fp = modulHarmonogram.SestavFinPlan(hgm);

            Assert.Equal(3, fp.Radky.Count);
            Assert.Equal("AK", fp.Radky[0].STAV_AKCE);
            Assert.Null(fp.Radky[2].STAV_AKCE);
            Assert.Equal(200, fp.Radky[2].K_Rstrom);
            Assert.Equal(300, fp.Rozpis[0].K_Rstrom);
            Assert.Equal(new DateTime(2024, 3, 1), fp.Rozpis[0].Datum);
        }

        [Fact]
        public void KontrolaZmen_HlasiSmazaneAZmeneneUzly()
        {
            DataTable uzly = DataHGM().Tables[0];
            List<HGMErrWarnControlClass> razitka = new List<HGMErrWarnControlClass> {
                new HGMErrWarnControlClass { KodRStrom = 100, Razitko = new byte[] { 1 } },
                new HGMErrWarnControlClass { KodRStrom = 200, Razitko = new byte[] { 9 } },
                new HGMErrWarnControlClass { KodRStrom = 500, Razitko = new byte[] { 1 } },
                new HGMErrWarnControlClass { KodRStrom = -3, Razitko = null } };

            List<HGMErrWarnControlClass> chyby = modulHarmonogram.PorovnejRazitka(razitka, uzly);

            Assert.Equal(2, chyby.Count);
            Assert.Equal(modulHarmonogram.ChybaUzelZmenen, chyby.Find(c => c.KodRStrom == 200).ErrorType);
            Assert.Equal(modulHarmonogram.ChybaUzelSmazan, chyby.Find(c => c.KodRStrom == 500).ErrorType);
        }

        [Fact]
        public void Preruseni_RadekCiselniku_TypADelka_NulovyDenJakoNull()
        {
            DataRow dr = DataHGM().Tables[4].Rows[0];

            Ciselnik_Preruseni_Det_Dto p = modulHarmonogram.PreruseniZRadku(dr);

            Assert.True(p.Typ);
            Assert.Equal(2, p.Trvani);
            Assert.Equal("P1", p.Znacka);
            Assert.True(p.Jednoraz);
            Assert.Null(p.WeekDay);
            // Den 0 ukládá Varianta.11 jako NULL: hledá se tedy také NULL.
            Assert.Null(modulHarmonogram.NulaJakoNull(0));
            Assert.Equal(5, modulHarmonogram.NulaJakoNull(5));
        }

        [Fact]
        public void XC4_PoskozenyZip_VraciNullAChybu()
        {
            string chyba;
            byte[] xml = new modulHarmonogram().GetXMLFromXC4(new byte[] { 1, 2, 3 }, out chyba);

            Assert.Null(xml);
            Assert.False(string.IsNullOrEmpty(chyba));
        }
    }
}
