using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.MR;
using AspeServer.Interface;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Číselníky (020) a správce (031): seznam číselníku (XGrid) pošle filtr sloupce serveru
    /// a načte data znovu, jak to dělá seznam měrných jednotek (pgsCisMJ: NastavFiltr, PouzijFiltry).
    /// Stránky 020 a okno správce 031 zatím v sestavení nejsou (viz zpráva h18).
    /// </summary>
    public class Modul020Tests
    {
        /// <summary>Číselník značek V1…V30; filtr (arg1) omezí značky na začínající textem filtru.</summary>
        private class Ciselnik : ICisXGrid
        {
            public readonly List<string> Filtry = new List<string>();

            public string GridWhere { set { } }

            public string PrimaryKey { get { return "kod"; } }

            public VzhledGridu VratVzhled()
            {
                VzhledGridu vzhled = new VzhledGridu();
                VzhledGridu.NastaveniVzhleduRow r = vzhled.NastaveniVzhledu.NewNastaveniVzhleduRow();
                r.kod = 7; r.poradi = 0; r.nazev = "Značka"; r.typ = "varchar"; r.sirka = 100;
                r.sloupec = "c_mj.znacka"; r.skryt = false; r.uniJmeno = "znacka"; r.opkey = false;
                vzhled.NastaveniVzhledu.Rows.Add(r);
                return vzhled;
            }

            public DataSet VratData(NastaveniGridu nastaveni)
            {
                return VratData(0, 1, -1, nastaveni);
            }

            public DataSet VratData(int start, int page_count, int count, NastaveniGridu nastaveni)
            {
                string filtr = "";
                foreach (NastaveniGridu.NastaveniFiltrovaniRow f in nastaveni.NastaveniFiltrovani.Rows)
                {
                    Filtry.Add(f.kod + "=" + f.arg1);
                    filtr = f.arg1;
                }
                DataSet ds = new DataSet();
                DataTable t = ds.Tables.Add();
                t.Columns.Add("kod", typeof(int));
                t.Columns.Add("znacka", typeof(string));
                for (int kod = 1; kod <= 30; kod++)
                    if (("V" + kod).StartsWith(filtr))
                        t.Rows.Add(kod, "V" + kod);
                return ds;
            }

            public int VratPoziciPolozkyVTabulce(string sloupec, string polozka, NastaveniGridu nastaveni)
            {
                return -1;
            }
        }

        [Fact]
        public void SeznamCiselniku_FiltrSloupceJdeServeruADataSeNactouZnovu()
        {
            Ciselnik ciselnik = new Ciselnik();
            using (Form okno = new Form())
            {
                XGrid grid = new XGrid { Dock = DockStyle.Fill };
                okno.Controls.Add(grid);
                okno.Show();
                grid.NastavArgumenty(ciselnik, "CiselnikMJXGrid");
                int poFiltru = 0;
                grid.AfterFilter += delegate { poFiltru++; };
                Assert.Equal(30, grid.PocetRadku);

                grid.NastavFiltr("znacka", "V2");
                grid.PouzijFiltry();

                // Sloupec se serveru hlásí kódem svého vzhledu (7); V2 a V20…V29.
                Assert.Equal(new[] { "7=V2" }, ciselnik.Filtry);
                Assert.Equal(11, grid.PocetRadku);
                Assert.Equal(1, poFiltru);
            }
        }
    }
}
