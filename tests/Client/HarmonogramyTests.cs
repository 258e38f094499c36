using System;
using System.Data;
using System.Drawing;
using System.Text;
using AspeClient.Harmonogram.Definice;
using AspeClient.Harmonogram.Helper;
using AspeClient.SdileneCtrls.Harmonogramy;
using AspeClient.SdileneCtrls.Harmonogramy.Prvky;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Řádek hlavičky časové osy harmonogramu (KonfiguraceRadku): podle časové jednotky vybere
    /// formátovač popisků a jeho druh formátování (Format).
    /// </summary>
    public class HarmonogramyTests
    {
        [Fact]
        public void CtvrtletiSRokemPiseRokAPoradiCtvrtleti()
        {
            KonfiguraceRadku radek = new KonfiguraceRadku();
            radek.JednotkaRadku = CasovaJednotka.Ctvrtleti;
            radek.Format = 3; // "2004/1, 2004/2, ..."

            StringBuilder sb = new StringBuilder();
            // 10 May falls in the second quarter (months 4 to 6) and 31 December in the fourth, so
            // the labels are 2004/2 and 2004/4. Both calls write into one builder, so the expected
            // text only holds if TimeToString appends rather than replaces.
            radek.Formatter.TimeToString(sb, new DateTime(2004, 5, 10));
            radek.Formatter.TimeToString(sb.Append(' '), new DateTime(2004, 12, 31));

            Assert.Equal("2004/2 2004/4", sb.ToString());
        }

        [Fact]
        public void FormatMimoDruhyJednotkyNeprojde()
        {
            KonfiguraceRadku radek = new KonfiguraceRadku();
            radek.JednotkaRadku = CasovaJednotka.Rok; // tri druhy: 2004, 04, '04

            // A year row has three formats, indexes 0 to 2, so index 3 must throw.
            Assert.Throws<IndexOutOfRangeException>(() => radek.Format = 3);
            // The rejected value must not be kept: Format stays at its default 0.
            Assert.Equal(0, radek.Format);
        }
            /// <summary>
        /// Vazba od konce k začátku, jejíž následník začíná dřív, než předchůdce končí: čára vyběhne
        /// z konce předchůdce, vrátí se po hranici řádků a vejde do začátku následníka.
        /// </summary>
        [Fact]
        public void VazbaKDrivZacinajicimuNaslednikoviVedeMeziRadkyZpet()
        {
            DateTime pocatek = new DateTime(2024, 1, 1);
            // 10 bodů na den, řádky po 20 bodech s mezerou 3 body nad i pod prvkem (jako CasovaOsa).
            VypocetSouradnic odkaz = (radek, zahajeni, dokonceni) => new RectangleF(
                (zahajeni - pocatek).Days * 10, radek * 20 + 3, ((dokonceni - zahajeni).Days + 1) * 10, 14);

            VazbyRozpocet vazba = new VazbyRozpocet();
            vazba.Od = new Objekt(Data(new DateTime(2024, 1, 10), new DateTime(2024, 1, 19)));
            vazba.Od_radek = 0;
            vazba.K = new Objekt(Data(new DateTime(2024, 1, 5), new DateTime(2024, 1, 8)));
            vazba.K_radek = 2;
            vazba.Typ = 1;

            using (Bitmap obraz = new Bitmap(300, 80))
            using (Graphics gr = Graphics.FromImage(obraz))
            {
                // The bitmap is only a surface to draw on. The test checks the route left in
                // vazba.Body, not the pixels.
                vazba.VykresliVazbu(gr, odkaz, 0);
            }

            // Predecessor 10–19 Jan in row 0 spans x 90 to 190 at mid-height y 10. Successor 5–8
            // Jan in row 2 starts at x 40, mid-height y 50. The line runs 6 points right to 196,
            // drops to y 40 (the top of row 2), goes back to 6 points before the successor (34),
            // then down to 50 and in.
            Assert.Equal(new PointF[] { new PointF(190, 10), new PointF(196, 10), new PointF(196, 40),
                                        new PointF(34, 40), new PointF(34, 50), new PointF(40, 50) }, vazba.Body);
        }

        /// <summary>
        /// Úprava vazby, kterou tažení na časové ose založilo od začátku předchůdce (CasovaOsa: TYP_VAZBY.ZACATEK):
        /// VazbyRozpocet.ZmenVazbu pošle řádek vazby serveru (ImodulRozpocet.UpravVazbu), který typ z řádku čte
        /// a vazbu od začátku do začátku (TYP_VAZBY.OdZacatkuDoZacatku) kontroluje zvlášť.
        /// </summary>
        [Fact]
        public void UpravaVazbyOdZacatku_ServerJiCteJakoVazbuOdZacatkuDoZacatku()
        {
            DataSet ds = Data(new DateTime(2024, 1, 10), new DateTime(2024, 1, 19));
            DataTable vazby = ds.Tables.Add("vazby");
            vazby.Columns.Add("kod", typeof(int));
            vazby.Columns.Add("typ_vazby", typeof(byte));
            vazby.Columns.Add("odstup", typeof(int));
            // The row starts with type 1 and gap 0, so the asserted type and gap in the sent row
            // can only come from the edited object.
            vazby.Rows.Add(5, (byte)1, 0);
            VazbyRozpocet vazba = new VazbyRozpocet { Od = new Objekt(ds), Kod = 5, Typ = (byte)AspeServer.Interface.TYP_VAZBY.ZACATEK, Odstup = 2 };
            AspeTests.Client.Server<AspeServer.Interface.ImodulRozpocet> rozpocet = new AspeTests.Client.Server<AspeServer.Interface.ImodulRozpocet>();
            DataSet poslano = null;
            rozpocet.Odpovedi["UpravVazbu"] = a => { poslano = (DataSet)a[0]; return AspeServer.Interface.TYP_VAZBY_CHYBY.Uspech; };
            AspeTests.Client.Server<AspeServer.Interface.ImodulSpravce> spravce = new AspeTests.Client.Server<AspeServer.Interface.ImodulSpravce>();
            spravce.Odpovedi["VratModulRozpocet"] = a => rozpocet.Rozhrani;
            // The shared manager is static, so the proxy is swapped in only for this call and put
            // back in finally, even when an assertion fails.
            AspeServer.Interface.ImodulSpravce puvodni = AspeClient.Tools.SdileneObjekty.ModulASPESpravce;
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                Assert.Equal(AspeServer.Interface.TYP_VAZBY_CHYBY.NIC, vazba.ZmenVazbu());
            }
            finally
            {
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce = puvodni;
            }
            // as the server's UpravVazbu reads the row
            AspeServer.Interface.TYP_VAZBY typVazby = (AspeServer.Interface.TYP_VAZBY)poslano.Tables[0].Rows[0]["typ_vazby"];
            Assert.Equal(AspeServer.Interface.TYP_VAZBY.OdZacatkuDoZacatku, typVazby);
            Assert.Equal(2, poslano.Tables[0].Rows[0]["odstup"]);
        }

        /// <summary>
        /// Potřeba kalkulace (PolozkaKalkulace) rozpočítá množství rovnoměrně do dnů; po změně faktoru se množství
        /// přepočte z činnosti (8 × 2 = 16) a denní hodnoty jdou z nového množství (16 / 4 dny = 4).
        /// </summary>
        [Fact]
        public void PolozkaKalkulace_ZmenaFaktoruPrepocteMnozstviNaDen()
        {
            // The server answers VratVlastnosti with one row of the asked fields.
            Func<object[], object> Vlastnosti(System.Collections.Generic.Dictionary<string, object> hodnoty) => a =>
            {
                DataSet ds = new DataSet();
                DataTable t = ds.Tables.Add();
                // DBNull gives no useful column type, so such a field gets an int column and the
                // row carries a null there.
                foreach (string pole in (string[])a[0]) t.Columns.Add(pole, hodnoty[pole] == DBNull.Value ? typeof(int) : hodnoty[pole].GetType());
                t.Rows.Add(Array.ConvertAll((string[])a[0], pole => hodnoty[pole]));
                return ds;
            };
            DateTime zahajeni = new DateTime(2024, 3, 1), dokonceni = new DateTime(2024, 3, 4);
            AspeTests.Client.Server<AspeServer.Interface.ICinnost> cinnost = new AspeTests.Client.Server<AspeServer.Interface.ICinnost>();
            cinnost.Odpovedi["VratVlastnosti"] = Vlastnosti(new System.Collections.Generic.Dictionary<string, object> {
                { "zahajeni", zahajeni }, { "dokonceni", dokonceni }, { "znacka", "C1" }, { "nazev", "Výkop" }, { "mnozstvi", 8m } });
            AspeTests.Client.Server<AspeServer.Interface.IPolozkaKalkulace> polozka = new AspeTests.Client.Server<AspeServer.Interface.IPolozkaKalkulace>();
            polozka.Odpovedi["VratVlastnosti"] = Vlastnosti(new System.Collections.Generic.Dictionary<string, object> {
                { "zahajeni", zahajeni }, { "dokonceni", dokonceni }, { "znacka", "P1" }, { "nazev", "Bagr" }, { "mnozstvi", 8m },
                { "typ_vykon", (byte)0 }, { "faktor", 1m }, { "norma", 1m }, { "k_predch", DBNull.Value }, { "k_cinnost", 5 } });
            AspeTests.Client.Server<AspeServer.Interface.IModulHarmonogram> hgm = new AspeTests.Client.Server<AspeServer.Interface.IModulHarmonogram>();
            hgm.Odpovedi["VratCinnost"] = a => cinnost.Rozhrani;
            hgm.Odpovedi["VratPolozku"] = a => polozka.Rozhrani;
            AspeTests.Client.Server<AspeServer.Interface.ImodulSpravce> spravce = new AspeTests.Client.Server<AspeServer.Interface.ImodulSpravce>();
            spravce.Odpovedi["VratModulHarmonogram"] = a => hgm.Rozhrani;
            AspeServer.Interface.ImodulSpravce puvodni = AspeClient.Tools.SdileneObjekty.ModulASPESpravce;
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                // StartModul must run before the item is built, and StopModul runs in finally so
                // the singleton is left stopped for other tests.
                AspeClient.Harmonogram.BO.HarmonogramSingleton.Instance.StartModul();
                AspeClient.Harmonogram.BO.PolozkaKalkulace pk = new AspeClient.Harmonogram.BO.PolozkaKalkulace(7);
                // 1 to 4 March counts as 4 days, so a quantity of 8 spread evenly gives 2 on 2
                // March.
                Assert.Equal(2m, pk.MnozstviNaDen(new DateTime(2024, 3, 2)));
                // Changing the factor recomputes the quantity from the activity's 8 (8 × 2 = 16),
                // not from the item's own 8.
                pk.Faktor = 2m;
                Assert.Equal(16m, pk.Mnozstvi);
                Assert.Equal(4m, pk.MnozstviNaDen(new DateTime(2024, 3, 2)));
            }
            finally
            {
                AspeClient.Harmonogram.BO.HarmonogramSingleton.Instance.StopModul();
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce = puvodni;
            }
        }

        /// <summary>
        /// One row with start and end columns, the table shape these tests give Objekt.
        /// </summary>
        private static DataSet Data(DateTime zahajeni, DateTime dokonceni)
        {
            DataSet ds = new DataSet();
            DataTable data = ds.Tables.Add("data");
            data.Columns.Add("zahajeni", typeof(DateTime));
            data.Columns.Add("dokonceni", typeof(DateTime));
            data.Rows.Add(zahajeni, dokonceni);
            return ds;
        }
    }
}
