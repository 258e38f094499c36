using System.Data;
using AspeSdilene;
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

        [Fact]
        public void VyhodnoceniStaveb_NovyModulOtevreVariantuZKodu()
        {
            // Controling_VyhodnoceniStaveb asks a fresh controlling module for the report of a
            // variant; the variant is opened from its code and the job goes on to the database.
            using (new AspeTests.Client.Modul019Tests.FirmaBezDatabaze())
            {
                AspeException e = Assert.Throws<AspeException>(() => new modulControling().TiskVratVyhodnoceniStaveb(12, 3));
                Assert.Equal(ErrorID.NepripojenoKSQLDB, e.ID);
            }
        }

        [Fact]
        public void UlozNoveZnackyDuplicitnichPrvku_ZnackaPolozkyBezTeckySeUkladaCela()
        {
            // frmKontrolaDuplicitPrvku sends the grid table; an item mark without a dot is the whole
            // mark, so the save goes on to the database instead of failing on the mark.
            DataTable dt = new DataTable();
            dt.Columns.Add("k_typ_uzlu", typeof(int));
            dt.Columns.Add("k_vety", typeof(int));
            dt.Columns.Add("nova_znacka", typeof(string));
            dt.Rows.Add((int)TYP_UZLU.Polozka, 42, "A12");
            using (new AspeTests.Client.Modul019Tests.FirmaBezDatabaze())
            {
                Varianta varianta = (Varianta)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Varianta));
                AspeException e = Assert.Throws<AspeException>(() => varianta.UlozNoveZnackyDuplicitnichPrvku(dt));
                Assert.Equal(ErrorID.NepripojenoKSQLDB, e.ID);
            }
        }
    }
}
