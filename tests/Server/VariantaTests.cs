using System.Data;
using AspeSdilene.Enums;
using AspeServer.Jadro;
using AspeShared;
using Xunit;

namespace AspeTests.Server
{
    public class VariantaTests
    {
        [Fact]
        public void PreceneniPodleDZ_PolozkaSFixniCenouSeNeoceni()
        {
            // Repricing by the price database with "Neoceňovat" leaves a fixed-price item as it is:
            // the take-over reports it and reads nothing from the database.
            DataSet ds = new DataSet();
            DataTable polozky = ds.Tables.Add("r_polozky");
            polozky.Columns.Add("kod", typeof(int));
            polozky.Columns.Add("fix_cena", typeof(bool));
            polozky.Columns.Add("joc", typeof(decimal));
            polozky.Rows.Add(7, true, 125.5m);
            ds.Tables.Add("r_polozky_kalk").Columns.Add("kod", typeof(int));
            ds.AcceptChanges();

            PolozkaRozpoctu polozka = new PolozkaRozpoctu(7, 70, 60);
            bool vynutZmenuTypu;
            string log = polozka.PrevezmiPrislusneUdajeZDZ(ref ds, 5, 3, TYP_UZLU.DodavatelskeZadaniBudouci, -1,
                Common_enum.Prebirani_S_Kalkulacemi.Prebirat, Common_enum.Prebirani_Polozek_SFixCenou.Neoceňovat,
                true, true, false, false, out vynutZmenuTypu);

            Assert.Contains("fixní cenu", log);
            Assert.False(vynutZmenuTypu);
            Assert.Null(ds.GetChanges());
            Assert.Equal(125.5m, ds.Tables["r_polozky"].Rows[0]["joc"]);
        }
    }
}
