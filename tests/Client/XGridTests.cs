/*
 * Exercises the paged client grid XGrid, the server-side xgrid configuration and the red frame
 * drawn for a highlighted flex grid cell. The nested Ciselnik serves codes 1 to 120 and records
 * each paged VratData call, so the first test can check which reads the grid made before and after
 * selecting a code by value. The other two tests build their inputs by hand: one calls the
 * server's private configuration step through reflection, and the other answers the grid extension
 * through a Server proxy before drawing the control into a bitmap.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.MR;
using AspeServer.Interface;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// XGrid čte data xgridu po stránkách (VratData od řádku 1, PrereadLines řádků); vybraný kód
    /// na dosud nenačtené stránce grid dočte od serveru a vybere, aniž by to hlásil jako změnu
    /// řádku uživatelem.
    /// </summary>
    public class XGridTests
    {
        /// <summary>Číselník se 120 větami (kod 1…120), který zapisuje volání VratData.</summary>
        private class Ciselnik : ICisXGrid
        {
            /// <summary>
            /// Each entry is the second and third VratData arguments as "first/count", in call
            /// order, which the first test compares as the exact read sequence.
            /// </summary>
            public readonly List<string> Cteni = new List<string>();

            public string GridWhere { set { } }

            public string PrimaryKey { get { return "kod"; } }

            public VzhledGridu VratVzhled()
            {
                VzhledGridu vzhled = new VzhledGridu();
                VzhledGridu.NastaveniVzhleduRow r = vzhled.NastaveniVzhledu.NewNastaveniVzhleduRow();
                r.kod = 1; r.poradi = 0; r.nazev = "Značka"; r.typ = "varchar"; r.sirka = 100;
                r.sloupec = "c_vzorce.znacka"; r.skryt = false; r.uniJmeno = "c_vzorce_znacka"; r.opkey = false;
                vzhled.NastaveniVzhledu.Rows.Add(r);
                return vzhled;
            }

            public DataSet VratData(NastaveniGridu nastaveni)
            {
                // The unpaged read goes through the paged one with first kod 1 and count -1, so it
                // returns all 120 rows.
                return VratData(0, 1, -1, nastaveni);
            }

            public DataSet VratData(int start, int page_count, int count, NastaveniGridu nastaveni)
            {
                Cteni.Add(page_count + "/" + count);
                DataSet ds = new DataSet();
                DataTable t = ds.Tables.Add();
                t.Columns.Add("kod", typeof(int));
                t.Columns.Add("c_vzorce_znacka", typeof(string));
                // Rows start at the second argument and end at 120, or after count rows when count
                // is not negative: (1, 50) gives 1 to 50, and (51, -1) gives 51 to 120.
                for (int kod = page_count; kod <= 120 && (count < 0 || kod < page_count + count); kod++)
                    t.Rows.Add(kod, "V" + kod);
                return ds;
            }

            public int VratPoziciPolozkyVTabulce(string sloupec, string polozka, NastaveniGridu nastaveni)
            {
                // Every item is reported as not found.
                return -1;
            }
        }

        [Fact]
        public void KodNaDalsiStranceSeDoctePoVyberu()
        {
            Ciselnik ciselnik = new Ciselnik();
            using (Form okno = new Form())
            {
                // With PrereadLines 50 the first page holds codes 1 to 50, so code 100 is not
                // loaded yet when it is selected.
                XGrid grid = new XGrid { Dock = DockStyle.Fill, PagingEnabled = true, PrereadLines = 50 };
                okno.Controls.Add(grid);
                okno.Show();
                grid.NastavArgumenty(ciselnik, "CiselnikVzorceXGrid");
                int zmeny = 0;
                // This counts RowChanged events, which selecting a code from code must not raise.
                grid.RowChanged += delegate { zmeny++; };

                grid.KodVybranehoRadku = 100;

                // The first read is the initial page, and the second loads everything from 51 on,
                // which gives the 120 rows checked below.
                Assert.Equal(new[] { "1/50", "51/-1" }, ciselnik.Cteni);
                Assert.Equal(100, grid.KodVybranehoRadku);
                Assert.Equal(120, grid.DataSet.Tables[0].Rows.Count);
                Assert.Equal(0, zmeny);
            }
        }

        [Fact]
        public void KonfiguraceNaServeru_OpkeyMaJenSloupecSAtributem()
        {
            // Server side of the grid: in the XML configuration only the column marked
            // opkey="true" is a key column (cast in the column list), not every column.
            DataSet d = new DataSet();
            // The configuration dataset mirrors the XML: a "dataset" table naming the main table
            // and a "sloupec" table with one row per column.
            d.Tables.Add("dataset").Columns.Add("maintable");
            d.Tables["dataset"].Rows.Add("c_vzorce");
            DataTable sloupce = d.Tables.Add("sloupec");
            foreach (string c in new[] { "typ", "col", "nazev", "sirka", "pkey", "opkey" })
                sloupce.Columns.Add(c);
            sloupce.Rows.Add("int", "c_vzorce.kod", "Kód", "50", "true", "true");
            // The second column has no pkey or opkey value, so it must come out as a non-key
            // column.
            sloupce.Rows.Add("varchar", "c_vzorce.znacka", "Značka", "100", null, null);

            AspeServer.Jadro.xgrid server = new AspeServer.Jadro.xgrid("CiselnikVzorceXGrid");
            // ZpracujKonfiguraci is private, so it is called through reflection on an xgrid built
            // for the same grid name.
            VzhledGridu vzhled = (VzhledGridu)typeof(AspeServer.Jadro.xgrid)
                .GetMethod("ZpracujKonfiguraci", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(server, new object[] { d });

            Assert.True((bool)vzhled.NastaveniVzhledu.Rows[0]["opkey"]);
            Assert.False((bool)vzhled.NastaveniVzhledu.Rows[1]["opkey"]);
        }

        [Fact]
        public void ZvyraznenaBunka_RamecekZustaneVidet()
        {
            // A grid with highlighting on (the calculation and budget grids of a variant): the cell the
            // extension marks keeps its red frame, as the background is drawn first and no longer over it.
            Server<AspeClient.SdileneCtrls.IDalsiFceFlexu> rozsireni = new Server<AspeClient.SdileneCtrls.IDalsiFceFlexu>();
            // The extension marks only cell (1, 1) for highlighting, and all other calls get the
            // proxy's default false.
            rozsireni.Odpovedi["ZvyraznitCell"] = a => (int)a[0] == 1 && (int)a[1] == 1;
            using (Form okno = new Form { ClientSize = new System.Drawing.Size(300, 200) })
            {
                QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport grid = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport { Dock = DockStyle.Fill };
                okno.Controls.Add(grid);
                grid.Rows.Count = 3;
                grid.Cols.Count = 3;
                grid[1, 1] = "Cena";
                grid.InitRozsireneFceFlexu(rozsireni.Rozhrani);
                // This switches on the highlighting path that asks the extension about each cell.
                grid._boolPiicaSupportEnabled = true;
                okno.Show();
                System.Drawing.Rectangle bunka = grid.GetCellRect(1, 1, true);
                using (System.Drawing.Bitmap obraz = new System.Drawing.Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(obraz, new System.Drawing.Rectangle(0, 0, grid.Width, grid.Height));
                    // The sampled pixel lies 3 pixels inside the cell's right edge at half its
                    // height, where the red frame must remain after the background is drawn.
                    Assert.Equal(System.Drawing.Color.Red.ToArgb(), obraz.GetPixel(bunka.Right - 3, bunka.Top + bunka.Height / 2).ToArgb());
                }
            }
        }
    }
}
