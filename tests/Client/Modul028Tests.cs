using System.Collections;
using System.Data;
using AspeShared.Fakturace;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Modul realizace (028): výpočet faktury. Panel výpočtu faktury (VypocetFakturace.prepocti) i tvorba faktur ze
    /// zjišťovacích protokolů (frmTvorbaFaktur) počítají přes AspeShared.Fakturace (Vypocet, PrepocetFaktury);
    /// tyto testy je volají tak, jak to dělají ony (okno 1 = základní údaje faktury, 2 = položky).
    /// </summary>
    public class Modul028Tests
    {
        private static readonly Conf Sazby = new Conf(21m, 15m, 10m);

        private static readonly string[] Castky =
        {
            "cerpano_zaklad1", "cerpano_zaklad2", "cerpano_zaklad3", "cerpano_valor1", "cerpano_valor2", "cerpano_valor3",
            "zaklad1", "zaklad2", "zaklad3", "dph1", "dph2", "dph3", "valorizace_p", "valorizace", "sleva_p", "sleva",
            "pozastavka_p", "pozastavka", "zadrzne_p", "zadrzne", "subd_int", "subd_ext", "celkem", "zbyva", "eib", "sr",
        };

        /// <summary>
        /// Řádek faktury (hlavička nebo položka) s nulovými částkami a zadanými hodnotami (sloupec, hodnota, …)
        /// </summary>
        private static DataRow Radek(DataTable t, params object[] hodnoty)
        {
            if (t.Columns.Count == 0)
            {
                foreach (string c in Castky) t.Columns.Add(c, typeof(decimal));
                t.Columns.Add("typ_zadani", typeof(int));
            }
            DataRow r = t.NewRow();
            foreach (string c in Castky) r[c] = 0m;
            r["typ_zadani"] = 1;
            for (int i = 0; i < hodnoty.Length; i += 2) r[(string)hodnoty[i]] = hodnoty[i + 1];
            t.Rows.Add(r);
            return r;
        }

        /// <summary>
        /// Základní údaje faktury po zadání čerpání: valorizace 5 %, sleva 10 %, pozastávka 10 % (z částky s DPH);
        /// sleva se rozpadne do základů podle podílu sazeb, DPH se zaokrouhlí na celé koruny.
        /// </summary>
        [Fact]
        public void FakturaPrepocteValorizaciSlevuDphAPozastavku()
        {
            DataRow r = Radek(new DataTable(), "cerpano_zaklad1", 600m, "cerpano_zaklad2", 400m,
                "valorizace_p", 5m, "sleva_p", 10m, "pozastavka_p", 10m);

            new Vypocet("", Sazby, false, r, false, 2, 2, false, 0, false, 1).prepocti(1, 2, null);

            Assert.Equal(50m, (decimal)r["valorizace"]);
            Assert.Equal(105m, (decimal)r["sleva"]);
            Assert.Equal(567m, (decimal)r["zaklad1"]);  // 600 - 55 * 0,6
            Assert.Equal(378m, (decimal)r["zaklad2"]);
            Assert.Equal(119m, (decimal)r["dph1"]);     // 119,07
            Assert.Equal(57m, (decimal)r["dph2"]);      // 56,70
            Assert.Equal(112.10m, (decimal)r["pozastavka"]);
            Assert.Equal(1008.90m, (decimal)r["celkem"]);
            Assert.Equal(1008.90m, (decimal)r["zbyva"]);
            Assert.Equal(945m, (decimal)r["eib"]);
            Assert.Equal(176m, (decimal)r["sr"]);
        }

        /// <summary>
        /// Faktura ze zjišťovacích protokolů: položky (protokoly) se přepočtou a sečtou do hlavičky faktury.
        /// </summary>
        [Fact]
        public void FakturaZProtokoluSecteCerpaniPolozekDoHlavicky()
        {
            DataSet ds = new DataSet();
            DataRow hlavicka = Radek(ds.Tables.Add("faktura"));
            DataTable polozky = ds.Tables.Add("polozky");
            Radek(polozky, "cerpano_zaklad1", 600m, "zaklad1", 600m);
            Radek(polozky, "cerpano_zaklad1", 400m, "zaklad1", 400m, "cerpano_zaklad2", 200m, "zaklad2", 200m);

            new PrepocetFaktury().PrepocitejFakturu(null, false, true, false, false, 2, 2, ds, new Hashtable(), Sazby, false, 0, false);

            Assert.Equal(126m, (decimal)polozky.Rows[0]["dph1"]);
            Assert.Equal(714m, (decimal)polozky.Rows[1]["celkem"]);
            Assert.Equal(1000m, (decimal)hlavicka["cerpano_zaklad1"]);
            Assert.Equal(200m, (decimal)hlavicka["cerpano_zaklad2"]);
            Assert.Equal(210m, (decimal)hlavicka["dph1"]);
            Assert.Equal(30m, (decimal)hlavicka["dph2"]);
            Assert.Equal(1440m, (decimal)hlavicka["celkem"]);
            Assert.Equal(1440m, (decimal)hlavicka["zbyva"]);
        }

        /// <summary>
        /// Přenesená daňová povinnost (prenes_DPH = 1): faktura je bez DPH, pozastávka se počítá ze základu.
        /// </summary>
        [Fact]
        public void PrenesenaDanovaPovinnostNulujeDph()
        {
            DataRow r = Radek(new DataTable(), "cerpano_zaklad1", 600m, "cerpano_zaklad2", 400m,
                "valorizace_p", 5m, "sleva_p", 10m, "pozastavka_p", 10m);

            new Vypocet("", Sazby, false, r, false, 2, 2, false, 1, false, 1).prepocti(1, 2, null);

            Assert.Equal(0m, (decimal)r["dph1"] + (decimal)r["dph2"] + (decimal)r["dph3"]);
            Assert.Equal(94.50m, (decimal)r["pozastavka"]);
            Assert.Equal(850.50m, (decimal)r["celkem"]);
        }

        /// <summary>
        /// Pozastávka zadaná částkou (pole c1Pozastavka) dopočte procento z celkové částky s DPH.
        /// </summary>
        [Fact]
        public void PozastavkaZadanaCastkouDopocteProcento()
        {
            DataRow r = Radek(new DataTable(), "cerpano_zaklad1", 1000m, "zaklad1", 1000m, "dph1", 210m, "pozastavka", 121m);

            new Vypocet("c1Pozastavka", Sazby, false, r, false, 2, 2, false, 0, false, 1).prepocti(1, 0, null);

            Assert.Equal(10.000m, (decimal)r["pozastavka_p"]);
            Assert.Equal(1089m, (decimal)r["celkem"]);
        }

        /// <summary>
        /// Valorizační faktura fakturuje jen valorizaci valorizovaného čerpání, ne čerpání samotné.
        /// </summary>
        [Fact]
        public void ValorizacniFakturaFakturujeJenValorizaci()
        {
            DataRow r = Radek(new DataTable(), "cerpano_valor1", 1000m, "valorizace_p", 5m);

            new Vypocet("", Sazby, false, r, false, 2, 2, true, 0, false, 1).prepocti(1, 2, null);

            Assert.Equal(50m, (decimal)r["valorizace"]);
            Assert.Equal(50m, (decimal)r["zaklad1"]);
            Assert.Equal(11m, (decimal)r["dph1"]);      // 10,50 na celé koruny od nuly
            Assert.Equal(61m, (decimal)r["celkem"]);
        }

        /// <summary>
        /// Poznámka faktury (udajeFakturace.btnPoznamka_Click): dialog poznámky vrátí po zavření OK a upravený
        /// text v Text2, faktura si ho tak zapíše; jen ke čtení (technická specifikace položky ZP) OK nevrací.
        /// </summary>
        [Fact]
        public void PoznamkaFaktury_ZavreniPotvrdiUpravenyText()
        {
            using (AspeClient.modulCiselniky.ucCis.frmPoznamka frmP = new AspeClient.modulCiselniky.ucCis.frmPoznamka())
            {
                frmP.Text2 = "stará";
                frmP.Shown += delegate { frmP.textBox1.Text = "nová poznámka"; frmP.Close(); };
                Assert.Equal(System.Windows.Forms.DialogResult.OK, frmP.ShowDialog());
                Assert.Equal("nová poznámka", frmP.Text2);
            }
            using (AspeClient.modulCiselniky.ucCis.frmPoznamka frmP = new AspeClient.modulCiselniky.ucCis.frmPoznamka())
            {
                frmP.textBox1.ReadOnly = true;
                frmP.Shown += delegate { frmP.Close(); };
                Assert.NotEqual(System.Windows.Forms.DialogResult.OK, frmP.ShowDialog());
            }
        }
    }
}
