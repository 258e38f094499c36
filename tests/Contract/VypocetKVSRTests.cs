using System.Globalization;
using System.Threading;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;
using Xunit;

namespace AspeTests.Contract
{
    public class VypocetKVSRTests
    {
        // Kalkulacni vzorec jako ho server sestavi (KV_NactiStrukturu_PolozkyAVzorce) a prepocita
        // (Prepocet_KVSR podle poradi vypoctu): koeficientovy radek se pocita vzorcem z ceny
        // jineho radku, souctovy radek secte sve potomky.
        [Fact]
        public void PrepocetPodlePoradi_DosadiKoeficientADecteSoucet()
        {
            CultureInfo puvodni = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
            try
            {
                VypocetniDataset_KV kv = new VypocetniDataset_KV();
                PridejRadek(kv, 1, null, "CELK", 2, 3, null, 0m);
                PridejRadek(kv, 2, 1, "MAT", 0, 1, null, 100m);
                PridejRadek(kv, 3, 1, "REZ", 1, 2, 10, 0m);
                VzorceRow vzorec = kv.r_kv_vzorce.Newr_kv_vzorceRow();
                vzorec.kod = 10;
                vzorec.vzorec = "[MAT]*{K1}";
                kv.r_kv_vzorce.Addr_kv_vzorceRow(vzorec);
                KoeficientyRow koef = kv.r_kv_koef.Newr_kv_koefRow();
                koef.k_vzorec = 10;
                koef.znacka = "K1";
                koef.koef = 0.155m;
                kv.r_kv_koef.Addr_kv_koefRow(koef);

                Assert.True(new CVypocet_KVSR().Prepocet_KVSR(kv, null, ZpusobVypoctu.PodlePoradiVypoctu, ZpusobVypoctu.ZadnyVypocet));

                // 100 * 0,155 = 15,5 and the total is 115,5; rows end committed.
                Assert.Equal(15.5m, kv.POL.FindByznacka("REZ").CENA);
                Assert.Equal(115.5m, kv.POL.FindByznacka("CELK").CENA);
                Assert.Null(kv.GetChanges());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = puvodni;
            }
        }

        // Bez zpusobu vypoctu pro KV i SR se nic nepocita: vysledek false, radky zustanou jak byly
        // (i neulozene zmeny), server tak pozna, ze prepocet neprobehl.
        [Fact]
        public void PrepocetBezZpusobuVypoctu_VratiFalseANesahaNaData()
        {
            VypocetniDataset_KV kv = new VypocetniDataset_KV();
            PridejRadek(kv, 1, null, "CELK", 2, 2, null, 7m);
            PridejRadek(kv, 2, 1, "MAT", 0, 1, null, 100m);

            Assert.False(new CVypocet_KVSR().Prepocet_KVSR(kv, null, ZpusobVypoctu.ZadnyVypocet, ZpusobVypoctu.ZadnyVypocet));

            Assert.Equal(7m, kv.POL.FindByznacka("CELK").CENA);
            Assert.NotNull(kv.GetChanges());
        }

        // Vzorec, ktery parser odmitne (chybi cislo za posledni '*'), pri beznem prepoctu neshodi
        // prepocet: radek zustane s puvodni cenou ve stavu chyby a soucet pocita dal.
        [Fact]
        public void PrepocetSChybnymVzorcem_NespadneARadekNechaBezVysledku()
        {
            VypocetniDataset_KV kv = new VypocetniDataset_KV();
            PridejRadek(kv, 1, null, "CELK", 2, 3, null, 0m);
            PridejRadek(kv, 2, 1, "MAT", 0, 1, null, 100m);
            PridejRadek(kv, 3, 1, "REZ", 1, 2, 10, 0m);
            VzorceRow vzorec = kv.r_kv_vzorce.Newr_kv_vzorceRow();
            vzorec.kod = 10;
            vzorec.vzorec = "[MAT]*";
            kv.r_kv_vzorce.Addr_kv_vzorceRow(vzorec);

            Assert.True(new CVypocet_KVSR().Prepocet_KVSR(kv, null, ZpusobVypoctu.PodlePoradiVypoctu, ZpusobVypoctu.ZadnyVypocet));

            Assert.Equal(0m, kv.POL.FindByznacka("REZ").CENA);
            Assert.Equal(100m, kv.POL.FindByznacka("CELK").CENA);
        }

        private static void PridejRadek(VypocetniDataset_KV kv, int kod, int? predch, string znacka, int typVypoctu, int poradi, int? vzorec, decimal cena)
        {
            VypocetniDataset_KV.POLRow r = kv.POL.NewPOLRow();
            r.kod = kod;
            if (predch.HasValue)
                r.k_predch = predch.Value;
            r.znacka = znacka;
            r.typ_vypoctu = typVypoctu;
            r["poradi_vypoctu"] = poradi;
            if (vzorec.HasValue)
                r.k_vzorec = vzorec.Value;
            r.CENA = cena;
            kv.POL.AddPOLRow(r);
        }
    }
}
