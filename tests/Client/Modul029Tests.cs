using System.Data;
using System.IO;
using AspeServer.Jadro;
using StaticFce = AspeClient.Rozpocet.StaticFce;
using Xunit;

namespace AspeTests.Client
{
    public class Modul029Tests
    {
        private static DataTable Limitka()
        {
            // the columns of usp_limitka_sap as frmExportSap shows them
            DataTable dt = new DataTable();
            foreach (string sloupec in new[] { "typ_sap", "znacka_potreby", "mj_angl", "znacka_sap", "mj_sap" })
                dt.Columns.Add(sloupec, typeof(string));
            dt.Columns.Add("mnozstvi", typeof(decimal));
            dt.Columns.Add("mnozstvi_zbyva", typeof(decimal));
            return dt;
        }

        [Fact]
        public void SapExport_ZapiseJenPotrebySPrevodemASouhlasnouMJ()
        {
            // SAP export (frmExportSap → Varianta.SapExport): a need without a SAP code (bit 2) or with
            // another unit than SAP's (bit 4) is logged, not written; the rest goes out one line each.
            DataTable dt = Limitka();
            dt.Rows.Add("M", "CEM1", "kg", "100200", "KG", 12.5m, 0m);
            dt.Rows.Add("M", "PIS2", "t", "", "", 3m, 3m);
            dt.Rows.Add("S", "ZED3", "m2", "300400", "m3", 8m, 8m);
            StringWriter sw = new StringWriter();
            string logLim = "", logMJ = "";

            int chyba = Varianta.SapZapisLimitku(sw, "NO1", dt, ref logLim, ref logMJ, false);

            Assert.Equal(2 | 4, chyba);
            Assert.Equal("NO1\tM\t100200\t12.5\tKG" + System.Environment.NewLine, sw.ToString());
            Assert.Contains("PIS2", logLim);
            Assert.Contains("ZED3", logMJ);
        }

        [Fact]
        public void SapExport_SeZbyvajicimMnozstvimVynechaVycerpanePotreby()
        {
            // "zbývající množství": the remaining quantity is exported, and a fully drawn need is left out.
            DataTable dt = Limitka();
            dt.Rows.Add("M", "CEM1", "kg", "100200", "KG", 12.5m, 0m);
            dt.Rows.Add("S", "ZED3", "m2", "300400", "M2", 8m, 2m);
            StringWriter sw = new StringWriter();
            string logLim = "", logMJ = "";

            Assert.Equal(0, Varianta.SapZapisLimitku(sw, "NO1", dt, ref logLim, ref logMJ, true));
            Assert.Equal("NO1\tS\t300400\t2\tM2" + System.Environment.NewLine, sw.ToString());
        }

        [Fact]
        public void CenaPolozky_ZaokrouhleniNaMistaJOCJakoServer()
        {
            // Editing an item (ucPRUdaje, ucPRTabCenX): the unit price in the variant's currency is
            // rounded to the variant's JOC places by the same rule as the server's recalculation
            // (Roundy.RoundNorm(d, places)): halves go up.
            foreach (decimal cena in new[] { 2.345m, 2.344m, 10.0005m, -2.345m, 0m })
                foreach (int mist in new[] { 0, 2, 3 })
                    Assert.Equal(Roundy.RoundNorm(cena, mist), StaticFce.RoundNorm1(cena, mist));
            Assert.Equal(2.35m, StaticFce.RoundNorm1(2.345m, 2));
            Assert.Equal(12.346m, StaticFce.RoundNorm1(12.3455m, 3));
        }

        [Fact]
        public void CenaPolozky_PrazdnaBunkaJeNula()
        {
            // Price and quantity cells of the item form and its breakdown tree may be empty (DBNull,
            // null): they count as 0; a boxed number keeps its value.
            Assert.Equal(0m, StaticFce.O2D(System.DBNull.Value));
            Assert.Equal(0m, StaticFce.O2D(null));
            Assert.Equal(12.5m, StaticFce.O2D(12.5m));
            Assert.Equal(3m, StaticFce.O2D(3));
            // two places, half away from zero (the shared RoundNorm the form also uses)
            Assert.Equal(-2.35m, StaticFce.RoundNorm(-2.345m));
        }
    }
}
