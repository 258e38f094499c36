/*
 * Tests for the client side of the code-list module. A list grid sends a column filter to its data
 * source and reloads the rows, and the code-list windows build from their designer resources.
 * Record panels load, save, create and delete records through a module proxy; the proxy answers
 * from its Odpovedi map by method name and records each call in Volani, which the assertions then
 * read. Every test that swaps the shared administrator module in SdileneObjekty.ModulASPESpravce
 * puts the saved one back in finally, so later tests see the original. The ARES reader is fed
 * hand-built DataSets directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.ucCis;
using AspeClient.SdileneCtrls.MR;
using AspeServer.Interface;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Číselníky (020): seznam číselníku (XGrid) pošle filtr sloupce serveru a načte data znovu,
    /// jak to dělá seznam měrných jednotek (pgsCisMJ: NastavFiltr, PouzijFiltry); panely vět
    /// číselníků načtou, uloží, založí a smažou větu přes modul číselníku serveru (ucCisBase),
    /// s kontrolami, na kterých stojí (povinná značka partnera, účet patří partnerovi, údaje z ARES).
    /// Modul serveru zastupuje proxy, která odpovídá podle jména metody a zapisuje volání.
    /// </summary>
    public class Modul020Tests
    {
        /// <summary>Číselník značek V1…V30; filtr (arg1) omezí značky na začínající textem filtru.</summary>
        private class Ciselnik : ICisXGrid
        {
            /// <summary>
            /// Holds one "code=argument" entry per filter row the grid sends. A test can then check
            /// both which column was addressed and what text reached the source.
            /// </summary>
            public readonly List<string> Filtry = new List<string>();

            /// <summary>
            /// The grid's where clause is accepted and dropped. Filtering in this source comes only
            /// from the NastaveniFiltrovani rows passed to VratData.
            /// </summary>
            public string GridWhere { set { } }

            /// <summary>
            /// Names the key column the grid identifies rows by. It must match the "kod" column
            /// that VratData builds.
            /// </summary>
            public string PrimaryKey { get { return "kod"; } }

            /// <summary>
            /// Describes a single visible varchar column. Its appearance kod 7 is the value that
            /// later comes back as f.kod in filter rows.
            /// </summary>
            public VzhledGridu VratVzhled()
            {
                VzhledGridu vzhled = new VzhledGridu();
                VzhledGridu.NastaveniVzhleduRow r = vzhled.NastaveniVzhledu.NewNastaveniVzhleduRow();
                // The kod set here is why the filter on "znacka" is expected to arrive as "7=V2".
                r.kod = 7; r.poradi = 0; r.nazev = "Značka"; r.typ = "varchar"; r.sirka = 100;
                r.sloupec = "c_mj.znacka"; r.skryt = false; r.uniJmeno = "znacka"; r.opkey = false;
                vzhled.NastaveniVzhledu.Rows.Add(r);
                return vzhled;
            }

            public DataSet VratData(NastaveniGridu nastaveni)
            {
                // The unpaged read goes through the paged overload with count -1. This source
                // ignores the paging arguments anyway.
                return VratData(0, 1, -1, nastaveni);
            }

            public DataSet VratData(int start, int page_count, int count, NastaveniGridu nastaveni)
            {
                // Starts empty, so with no filter rows every code passes StartsWith and all 30
                // rows return. With several filter rows each one is logged, but only the last
                // argument filters.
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
                // Builds V1…V30 and keeps those starting with the filter. Example: filter "V2"
                // keeps V2 and V20…V29, which gives 11 rows; no filter gives 30.
                for (int kod = 1; kod <= 30; kod++)
                    if (("V" + kod).StartsWith(filtr))
                        t.Rows.Add(kod, "V" + kod);
                return ds;
            }

            public int VratPoziciPolozkyVTabulce(string sloupec, string polozka, NastaveniGridu nastaveni)
            {
                // Reports no position for any lookup, so nothing in these tests depends on
                // positional search.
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
                // Connects the grid to the fake source under a layout name; the first read happens
                // here, which is why 30 rows are counted before any filter.
                grid.NastavArgumenty(ciselnik, "CiselnikMJXGrid");
                int poFiltru = 0;
                // Counts AfterFilter events so the test can require exactly one after applying the
                // filter.
                grid.AfterFilter += delegate { poFiltru++; };
                Assert.Equal(30, grid.PocetRadku);

                // NastavFiltr only records the text for the column; PouzijFiltry is what sends it
                // to the source and reloads.
                grid.NastavFiltr("znacka", "V2");
                grid.PouzijFiltry();

                // Sloupec se serveru hlásí kódem svého vzhledu (7); V2 a V20…V29.
                Assert.Equal(new[] { "7=V2" }, ciselnik.Filtry);
                // 11 rows follow from the "V2" prefix, as traced in VratData.
                Assert.Equal(11, grid.PocetRadku);
                Assert.Equal(1, poFiltru);
            }
        }

        [Fact]
        public void CiselnikyZMenuHlavnihoOkna_VytvoriSeSeZdrojiSvehoNavrhu()
        {
            // Seznamy SR a PKV plní v konstruktoru typy z výčtů a vzorce čtou práva k číselníku vzorců
            // od správce přihlášeného klienta; jeho místo drží proxy.
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // The formula window asks the administrator for its code-list module while being
            // built. A fresh, empty proxy is enough for construction here.
            spravce.Odpovedi["VratModulCiselnikVzorcu"] = a => new Server<ImodulCiselnik>().Rozhrani;
            // Saved so the finally block can restore the shared administrator for other tests.
            ImodulSpravce puvodni = AspeClient.Tools.SdileneObjekty.ModulASPESpravce;
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                // Jak je vytvoří obsluhy menu hlavního okna (AppForm: partnToolStripMenuItem_Click, SRmatrice,
                // seznamMatricToolStripMenuItem_Click, ikonyToolStripMenuItem_Click, typyZatToolStripMenuItem_Click,
                // vzorceToolStripMenuItem_Click) před ShowDialog; návrh čte seznamy položek a obrázků ze zdrojů.
                using (frmCisPartneri partneri = new frmCisPartneri { CloseOnClick = false })
                using (frmCisPracovnici pracovnici = new frmCisPracovnici())
                using (frmCisSR sr = new frmCisSR { CloseOnClick = false })
                using (frmCisPKV pkv = new frmCisPKV { CloseOnClick = false })
                using (frmCisIkony ikony = new frmCisIkony())
                using (frmCisTypyZatrideni typy = new frmCisTypyZatrideni { CloseOnClick = false })
                using (AspeClient.SdileneCtrls.PS.Vzorce.frmVzorce vzorce = new AspeClient.SdileneCtrls.PS.Vzorce.frmVzorce())
                {
                    partneri.pgsCisPartneri1.SetCheckableGrid = true;
                    sr.pgsCisSR1.SetCheckableGrid = true;
                    pkv.pgsCisPKV1.SetCheckableGrid = true;
                    typy.pgsCisTypyZatrideni1.SetCheckableGrid = true;

                    // Tituly před a za jménem partnera a pracovníka (Text se váže na titul_pred, titul_za).
                    foreach (Form okno in new Form[] { partneri, pracovnici })
                    {
                        // Both partner and worker windows are expected to carry the same title
                        // lists. Fixed counts confirm the designer lists were actually loaded.
                        Assert.Equal(19, ((ComboBox)okno.Controls.Find("cmbtitulpred", true)[0]).Items.Count);
                        Assert.Equal(14, ((ComboBox)okno.Controls.Find("cmbtitulza", true)[0]).Items.Count);
                    }
                    // Vybraná položka je jméno tabulky, na kterou typ zatřídění odkazuje (tabulka2).
                    ComboBox tabulky = (ComboBox)typy.Controls.Find("cmbTabulka2", true)[0];
                    // The table-name combo must hold seven names, including the partner table.
                    Assert.Equal(7, tabulky.Items.Count);
                    Assert.Contains("c_partneri", tabulky.Items.Cast<string>());
                }
            }
            finally
            {
                // Restored even when an assertion fails, because the field is shared by every
                // test.
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce = puvodni;
            }
        }

        [Fact]
        public void Vzorce_ZavreniBezVybraneVetyUvolniModul()
        {
            // Číselník vzorců z menu hlavního okna (vzorceToolStripMenuItem_Click); uživatel okno zavře bez výběru věty.
            Server<ImodulCiselnik> modul = new Server<ImodulCiselnik>();
            // Gives the formula window a grid source with data, so showing it reaches its normal
            // loaded state.
            modul.Odpovedi["VratICisXGrid"] = a => new Ciselnik();
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratModulCiselnikVzorcu"] = a => modul.Rozhrani;
            ImodulSpravce puvodni = AspeClient.Tools.SdileneObjekty.ModulASPESpravce;
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                using (AspeClient.SdileneCtrls.PS.Vzorce.frmVzorce vzorce = new AspeClient.SdileneCtrls.PS.Vzorce.frmVzorce())
                {
                    // Show and then Close with nothing selected: the path under test is leaving
                    // the window without choosing a record.
                    vzorce.Show();
                    vzorce.Close();
                }
            }
            finally
            {
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce = puvodni;
            }
            // Checked after the finally block; the proxy keeps its call log after the shared field
            // is restored. A plain Server logs the name with an argument list, hence the "()"
            // suffix.
            Assert.Contains("UvolniModulCiselnikVzorcu()", spravce.Volani);
        }

        /// <summary>Server, který zapisuje jen jména volaných metod.</summary>
        private class Modul<T> : Server<T> { public Modul() { JenJmena = true; } }

        /// <summary>Věta číselníku, jak ji vrací VratVetu: tabulka se sloupci a jedním řádkem.</summary>
        private static DataSet Veta(string tabulka, params object[] sloupceAHodnoty)
        {
            // Takes alternating column name and value. Each column's type comes from its value,
            // with string when the value is null, and null is stored as DBNull. Example: ("kod",
            // 5, "znacka", null) gives an int column kod = 5 and a string column znacka = DBNull.
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add(tabulka);
            DataRow r = t.NewRow();
            for (int i = 0; i < sloupceAHodnoty.Length; i += 2)
            {
                object hodnota = sloupceAHodnoty[i + 1];
                t.Columns.Add((string)sloupceAHodnoty[i], hodnota == null ? typeof(string) : hodnota.GetType());
                // Each pair adds one column, so pair i/2 lands in column i/2 of the single row.
                r[i / 2] = hodnota ?? (object)DBNull.Value;
            }
            // The row is added only after all columns exist and every value is set.
            t.Rows.Add(r);
            return ds;
        }

        [Fact]
        public void Partneri_VetaSeNacteUloziASmazePresModulCiselniku()
        {
            Modul<ImodulCiselnik> modul = new Modul<ImodulCiselnik>();
            // The same record comes back on each VratVetu call. Its razitko bytes are what the
            // delete is later expected to send.
            modul.Odpovedi["VratVetu"] = a => Veta("c_partneri", "kod", 5, "znacka", "ACME", "nazev", "Acme s.r.o.", "ico", "12345678", "razitko", new byte[] { 1, 2 });
            DataSet ulozena = null;
            // Copied at call time, so the assertion sees the data exactly as sent, whatever the
            // panel does to its DataSet afterwards.
            modul.Odpovedi["UpdateVety"] = a => { ulozena = ((DataSet)a[0]).Copy(); return null; };
            object[] smazana = null;
            // Keeps the raw arguments so the key and razitko passed to the delete can be checked.
            modul.Odpovedi["SmazVetu"] = a => { smazana = a; return null; };
            using (Form okno = new Form())
            {
                // The module is assigned before Show; the panel's loading calls need it.
                ucCisPartneri panel = new ucCisPartneri { Dock = DockStyle.Fill, modulCiselnik = modul.Rozhrani };
                okno.Controls.Add(panel);
                okno.Show();

                // Loads record 5 through VratVetu, and the edit fields are expected to show its
                // values.
                panel.ZobrazVetu(5, false);
                Assert.Equal("ACME", panel.editznacka.Text);
                Assert.Equal("Acme s.r.o.", panel.editnazev.Text);
                Assert.True(panel.jeVyplnenaZnacka());

                // Editing VetaDS directly stands in for a bound edit in the form.
                panel.VetaDS.Tables[0].Rows[0]["nazev"] = "Acme a.s.";
                panel.UpdateVety();
                Assert.Equal("Acme a.s.", ulozena.Tables[0].Rows[0]["nazev"]);
                // po uložení se věta načte ze serveru znovu
                Assert.Equal(2, modul.Volani.FindAll(m => m == "VratVetu").Count);

                panel.SmazVetu();
                // The delete must carry the record key followed by the razitko bytes that came
                // with the loaded record.
                Assert.Equal(5, smazana[0]);
                Assert.Equal(new byte[] { 1, 2 }, (byte[])smazana[1]);
                // After a delete the panel holds no record.
                Assert.Null(panel.VetaDS);
            }
        }

        [Fact]
        public void FazovaniOPD_VetaSeSvouZnackouZeSeznamuSeUlozi()
        {
            // Seznam fází obsahuje i zobrazenou větu F1; její uložení beze změny značky jde na server bez hlášení.
            Modul<ImodulCiselnik> modul = new Modul<ImodulCiselnik>();
            // Grants all four rights flags, so rights do not block the save.
            modul.Odpovedi["VratCisPrava"] = a => new global::AspeSdilene.Struct.CiselnikyUserPrava(true, true, true, true);
            Server<ICisXGrid> seznam = new Server<ICisXGrid>();
            seznam.Odpovedi["VratVzhled"] = a => new VzhledGridu();
            // The list contains F1, which is the record being shown. The save must accept a mark
            // that the list already holds for that same record.
            seznam.Odpovedi["VratData"] = a =>
            {
                DataSet ds = new DataSet();
                DataTable t = ds.Tables.Add();
                t.Columns.Add("kod", typeof(int));
                t.Columns.Add("c_faze_opd_znacka", typeof(string));
                t.Rows.Add(1, "F1");
                t.Rows.Add(2, "F2");
                return ds;
            };
            modul.Odpovedi["VratICisXGrid"] = a => seznam.Rozhrani;
            modul.Odpovedi["VratVetu"] = a => Veta("c_faze_opd", "kod", 1, "znacka", "F1", "nazev", "Příprava", "razitko", new byte[] { 1 });
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // The window gets its module from the administrator, not by assignment, so the
            // administrator proxy must hand it out.
            spravce.Odpovedi["VratModulCiselnikFazovaniOPD"] = a => modul.Rozhrani;
            ImodulSpravce puvodni = AspeClient.Tools.SdileneObjekty.ModulASPESpravce;
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                using (frmCisFazovaniOPD okno = new frmCisFazovaniOPD { CloseOnClick = false })
                {
                    okno.Show();
                    // The toolbar is found by control name and the save button by its Tag "uloz".
                    ToolBar lista = (ToolBar)okno.pgsCisFazovaniOPD1.Controls.Find("toolBarCisBs", true)[0];
                    ToolBarButton uloz = lista.Buttons.Cast<ToolBarButton>().Single(b => (string)b.Tag == "uloz");

                    // OnButtonClick is protected on ToolBar, so reflection is used to raise
                    // ButtonClick as a real click would. Hlaseni returns the messages raised
                    // during the call.
                    List<string> hlaseni = Modul027Tests.Hlaseni(() => typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(lista, new object[] { new ToolBarButtonClickEventArgs(uloz) }));

                    // No messages are expected, and the save must reach the server.
                    Assert.Empty(hlaseni);
                    Assert.Contains("UpdateVety", modul.Volani);
                }
            }
            finally
            {
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce = puvodni;
            }
        }

        [Fact]
        public void Partneri_ZnackaZMezerNeniVyplnena()
        {
            Modul<ImodulCiselnik> modul = new Modul<ImodulCiselnik>();
            // A mark made only of spaces must count as not filled.
            modul.Odpovedi["VratVetu"] = a => Veta("c_partneri", "kod", 6, "znacka", "   ", "nazev", "Bez značky");
            using (Form okno = new Form())
            {
                ucCisPartneri panel = new ucCisPartneri { modulCiselnik = modul.Rozhrani };
                okno.Controls.Add(panel);
                okno.Show();
                panel.ZobrazVetu(6, false);
                Assert.False(panel.jeVyplnenaZnacka());
            }
        }

        [Fact]
        public void UctyPartnera_NovyUcetPatriPartneroviAZalozISe()
        {
            Modul<ImodulCiselnik> modul = new Modul<ImodulCiselnik>();
            // The default record has kod -1 and k_partner 0, so any partner code in the created
            // record has to come from the panel.
            modul.Odpovedi["VytvorDefaultniVetu"] = a => Veta("c_partneri_bu", "kod", -1, "znacka", "", "k_banka", 0, "k_partner", 0);
            DataSet zalozena = null;
            // Returns 77 as the new key; the panel is then expected to reload record 77.
            modul.Odpovedi["ZalozNovouVetu"] = a => { zalozena = ((DataSet)a[0]).Copy(); return 77; };
            modul.Odpovedi["VratVetu"] = a => Veta("c_partneri_bu", "kod", 77, "znacka", "123/0100", "k_banka", 3, "k_partner", 42);
            using (Form okno = new Form())
            {
                // KodPartneraDefault 42 is the partner the new account must belong to.
                ucCisBUPartneri panel = new ucCisBUPartneri { modulCiselnik = modul.Rozhrani, KodPartneraDefault = 42 };
                okno.Controls.Add(panel);
                okno.Show();

                panel.NovaVeta();
                panel.VetaDS.Tables[0].Rows[0]["znacka"] = "123/0100";
                // Sends the new record to ZalozNovouVetu and returns the key the server gave.
                int kod = panel.ZapisNovouVetu();

                Assert.Equal(77, kod);
                // 42 instead of the default 0 shows the panel filled in the partner before
                // creating the record.
                Assert.Equal(42, zalozena.Tables[0].Rows[0]["k_partner"]);
                // The panel must switch to the created record as reloaded through VratVetu.
                Assert.Equal(77, panel.KodVety);
                Assert.Equal("123/0100", panel.editznacka.Text);
            }
        }

        /// <summary>Výpis ARES (darv_bas) jako DataSet: tabulky OF, DIC, AA, AD.</summary>
        private static DataSet VypisARES(string nmc, string nco, string pb)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add("OF").Columns.Add("OF_Text");
            ds.Tables["OF"].Rows.Add("Stavby Novák s.r.o.");
            ds.Tables.Add("DIC").Columns.Add("DIC_Text");
            ds.Tables["DIC"].Rows.Add("CZ12345678");
            DataTable aa = ds.Tables.Add("AA");
            if (nmc != null) aa.Columns.Add("NMC");
            if (nco != null) aa.Columns.Add("NCO");
            DataRow r = aa.NewRow();
            if (nmc != null) r["NMC"] = nmc;
            if (nco != null) r["NCO"] = nco;
            // The AA row is added even when it has no columns.
            aa.Rows.Add(r);
            DataTable ad = ds.Tables.Add("AD");
            ad.Columns.Add("UC");
            ad.Columns.Add("PB");
            // Street line and postal line; the postal line starts with the postal code.
            ad.Rows.Add("Dlouhá 5", pb);
            return ds;
        }

        [Fact]
        public void ARES_UdajeFirmyZVypisu()
        {
            // Town and district are expected joined with " - ", and the postal code "62800"
            // reformatted as "628 00".
            Hashtable udaje = frmAktualizaceARES.NactiUdaje(VypisARES("Brno", "Líšeň", "62800 Brno"));
            Assert.Equal("Stavby Novák s.r.o.", udaje["nazev"]);
            Assert.Equal("CZ12345678", udaje["DIC"]);
            Assert.Equal("Brno - Líšeň", udaje["mesto"]);
            Assert.Equal("Dlouhá 5", udaje["ulice"]);
            Assert.Equal("628 00", udaje["psc"]);
        }

        [Fact]
        public void ARES_BezNazvuObceVezmeObecZPostovniAdresy()
        {
            // With neither town column, the town is taken from the postal line after the code:
            // "11000 Praha 1" gives "Praha 1" and "110 00".
            Hashtable udaje = frmAktualizaceARES.NactiUdaje(VypisARES(null, null, "11000 Praha 1"));
            Assert.Equal("Praha 1", udaje["mesto"]);
            Assert.Equal("110 00", udaje["psc"]);
        }

        [Fact]
        public void ARES_ChybaVeVypisuNevratiNic()
        {
            DataSet chyba = VypisARES("Brno", null, "62800 Brno");
            // An extra table named E is enough for NactiUdaje to return null, even though the data
            // tables are complete.
            chyba.Tables.Add("E").Columns.Add("ET");
            Assert.Null(frmAktualizaceARES.NactiUdaje(chyba));
        }

        [Fact]
        public void ZmenaAktivity_PosledniZmenaZeDneVetySeZobrazi()
        {
            // Poslední změna aktivity položky má datum platnosti stejné jako zobrazovaná věta.
            DateTime den = new DateTime(2020, 3, 2);
            Modul<ImodulCiselnik> modul = new Modul<ImodulCiselnik>();
            modul.Odpovedi["VratVetu"] = a => Veta("r_zmeny_aktivit", "kod", 5, "typ_zmena_z", 0, "typ_zmena_na", 1,
                "datum_platnost_od", den, "datum_zmeny", den, "vypracoval", "Novák", "zduvodneni", "Posun");
            // The highest validity date returned equals the record's own date. That is the case in
            // which the record counts as the latest change.
            modul.Odpovedi["VratNejvyssiDatumPlatnostiZmenyAktivityPol"] = a => den;
            using (Form okno = new Form())
            {
                ucCisZmenAktivit panel = new ucCisZmenAktivit(8, 3) { modulCiselnik = modul.Rozhrani };
                okno.Controls.Add(panel);
                okno.Show();

                panel.ZobrazVetu(5, false);
                // The processing date picker must show the record's date.
                Assert.Equal(den, ((AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker)panel.Controls.Find("dateTimePickerDatumVypracovani", true)[0]).Value);
            }
        }

        [Fact]
        public void BankovniUcet_PrazdnaVetaVyprazdniNazevBanky()
        {
            // Věta účtu ukáže název své banky v (editovatelném) poli vyhledávání; kód 0 formulář vyprázdní.
            Modul<ImodulCiselnik> modul = new Modul<ImodulCiselnik>();
            // The account points to bank 3; the bank's name arrives separately via
            // VratDoplnujiciInformace.
            modul.Odpovedi["VratVetu"] = a => Veta("c_bu", "kod", 5, "ext_kod", "E5", "k_banka", 3, "znacka", "123/0100", "nazev", "Provozní");
            modul.Odpovedi["VratDoplnujiciInformace"] = a => Veta("c_banky", "kod", 3, "nazev", "Komerční banka", "kod_banky", "0100");
            using (Form okno = new Form())
            {
                ucCisBU panel = new ucCisBU { modulCiselnik = modul.Rozhrani };
                okno.Controls.Add(panel);
                okno.Show();
                // The lookup's inner text box is where the bank name is displayed.
                TextBox banka = ((ucAutoLookUpTextBox)panel.Controls.Find("ucAutoLookUpBanka", true)[0]).likeTextBox;

                panel.ZobrazVetu(5, false);
                Assert.Equal("Komerční banka", banka.Text);
                // Showing key 0 must clear the bank name left over from the previous record.
                panel.ZobrazVetu(0, false);
                Assert.Equal("", banka.Text);
            }
        }

        [Fact]
        public void KategorieDodavatelu_ExistujiciZnackaNemeniVychoziAkceJinychVet()
        {
            Modul<ImodulCiselnik> modul = new Modul<ImodulCiselnik>();
            // Default action 1 is set, which is the state in which other records' default actions
            // could be touched.
            modul.Odpovedi["VratVetu"] = a => Veta("c_kateg_dod", "kod", 5, "znacka", "K1", "nazev", "Stavby", "popis", "",
                "vychozi_akce1", true, "vychozi_akce2", false, "priorita_akce1", 0, "priorita_akce2", 0, "vzajemny_zapocet_meneprace", false, "meneprace", false);
            Modul<ImodulSpravce> spravce = new Modul<ImodulSpravce>();
            // Two priority tables with only a "priorita" column and no rows.
            spravce.Odpovedi["VratNabidkuPrioritKategDod"] = a =>
            {
                DataSet ds = new DataSet();
                ds.Tables.Add().Columns.Add("priorita");
                ds.Tables.Add().Columns.Add("priorita");
                return ds;
            };
            // Reports that the mark already exists, so the save is expected to be refused.
            spravce.Odpovedi["existujeZnackaNoveKategDod"] = a => true;
            ImodulSpravce puvodni = AspeClient.Tools.SdileneObjekty.ModulASPESpravce;
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                using (Form okno = new Form())
                {
                    ucCisKategDod panel = new ucCisKategDod { modulCiselnik = modul.Rozhrani };
                    okno.Controls.Add(panel);
                    okno.Show();
                    panel.ZobrazVetu(5, false);

                    // Výchozí akce 1 je zaškrtnutá, značka už patří jiné větě: uložení se odmítne.
                    Assert.Single(Modul027Tests.Hlaseni(panel.UpdateVety));
                    // Neither clearing other records' default actions nor the save may run once
                    // the mark is refused.
                    Assert.DoesNotContain("SmazVychoziAkceKategDod", spravce.Volani);
                    Assert.DoesNotContain("UpdateVety", modul.Volani);
                }
            }
            finally
            {
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce = puvodni;
            }
        }

        [Fact]
        public void MarzeRabat_ZavreniUvolniModulRabatovychSkupin()
        {
            Server<ICisXGrid> seznam = new Server<ICisXGrid>();
            seznam.Odpovedi["VratVzhled"] = a => new VzhledGridu();
            // Only columns, all untyped strings and no rows; this is enough for the window to open
            // with an empty list.
            seznam.Odpovedi["VratData"] = a =>
            {
                DataSet ds = new DataSet();
                DataTable t = ds.Tables.Add();
                foreach (string sloupec in new[] { "kod", "razitko", "znacka", "nazev", "rabat" })
                    t.Columns.Add(sloupec);
                return ds;
            };
            // A plain Server here, while the administrator is a Modul so that its log holds bare
            // names.
            Server<ImodulCiselnikRabatSkup> modul = new Server<ImodulCiselnikRabatSkup>();
            modul.Odpovedi["VratICisXGrid"] = a => seznam.Rozhrani;
            Modul<ImodulSpravce> spravce = new Modul<ImodulSpravce>();
            spravce.Odpovedi["VratModulCiselnikRabatSkup"] = a => modul.Rozhrani;
            ImodulSpravce puvodni = AspeClient.Tools.SdileneObjekty.ModulASPESpravce;
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                using (frmCisMarzeRabat okno = new frmCisMarzeRabat { CloseOnClick = false })
                {
                    okno.Show();
                    okno.Close();
                }
            }
            finally
            {
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce = puvodni;
            }
            // Closing must release the discount-group module and not the workers' module.
            Assert.Contains("UvolniModulCiselnikRabatSkup", spravce.Volani);
            Assert.DoesNotContain("UvolniModulCiselnikPracovnici", spravce.Volani);
        }

        [Fact]
        public void StromKalkulace_DeleteVPrazdnemStromuNicNeudela()
        {
            using (Form okno = new Form())
            {
                PKVStrom strom = new PKVStrom();
                okno.Controls.Add(strom);
                okno.Show();
                // Removing with no nodes and no selection must not throw and must leave the tree
                // empty.
                strom.RemoveSelected();
                Assert.Empty(strom.Nodes);
            }
        }
    }
}
