/*
 * Tests for the offer module that drive client controls and one server object mostly through
 * reflection. The static service references (modulNabidkyControl.modulNabidky,
 * SdileneObjekty.ModulASPESpravce and GlobalObj.modulAspeI) are swapped for Server<T> proxies,
 * which get answers per method name in Odpovedi, and are put back in finally blocks so later tests
 * see the originals. Soutez builds the shared tender data set. Radky turns table rows into sorted
 * pipe-joined strings, so assertions do not depend on row order. Hlaseni captures message boxes,
 * and the import tests write temporary files that are deleted in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AspeClient.modulNabidky;
using AspeClient.modulNabidky.ImportNabidek;
using AspeServer.Interface;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Nabídky (027): vyhodnocení soutěže nabídek podle kritérií, sehrání a porovnání nabídek
    /// (xgridy serveru) a import souboru nabídky (XC4/XML a SELDARO z Excelu). Server zastupuje
    /// proxy, která odpovídá podle jména metody a zapisuje volání.
    /// </summary>
    public class Modul027Tests
    {
        /// <summary>
        /// The flags cover public and private instance members but not static ones, which is why
        /// the static module references are assigned directly.
        /// </summary>
        private const BindingFlags Vse = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// The method is looked up by name alone, so it must not be overloaded; otherwise GetMethod
        /// throws AmbiguousMatchException before anything is invoked.
        /// </summary>
        private static object Zavolej(object o, string metoda, params object[] args) => o.GetType().GetMethod(metoda, Vse).Invoke(o, args);
        /// <summary>
        /// The value is cast to T, so a field of another type fails the test with
        /// InvalidCastException rather than returning a default.
        /// </summary>
        private static T Pole<T>(object o, string jmeno) => (T)o.GetType().GetField(jmeno, Vse).GetValue(o);
        /// <summary>
        /// Injects data straight into a field that the module would otherwise fill itself while
        /// loading.
        /// </summary>
        private static void Nastav(object o, string jmeno, object hodnota) => o.GetType().GetField(jmeno, Vse).SetValue(o, hodnota);

        /// <summary>Nabídky 1–3 v soutěži, 4 mimo ni, 5 bez příznaku; kritéria 10 (CENA) a 11 (LHUTA).</summary>
        private static DataSet Soutez()
        {
            DataSet ds = new DataSet();
            // kod is int, soutez is bool, and the remaining columns are strings; the column type
            // is picked per name in the loop below.
            DataTable n = ds.Tables.Add("n_zakazky_var");
            foreach (string s in "kod soutez znacka_var varianta znacka_dod dodavatel".Split(' ')) n.Columns.Add(s, s == "kod" ? typeof(int) : s == "soutez" ? typeof(bool) : typeof(string));
            // The trailing space in "N1 " is deliberate: the label expected for offer 1 is "N1 - A
            // - D1 - Alfa", so the parts are trimmed before joining.
            n.Rows.Add(1, true, "N1 ", "A", "D1", "Alfa"); n.Rows.Add(2, true, "N2", "B", "D2", "Beta"); n.Rows.Add(3, true, "N3", "C", "D3", "Gama");
            // Offer 4 has soutez false and offer 5 has DBNull; both must drop out of the ranking.
            n.Rows.Add(4, false, "N4", "D", "D4", "Delta"); n.Rows.Add(5, null, "N5", "E", "D5", "Epsilon");
            DataTable c = ds.Tables.Add("c_kriteria");
            c.Columns.Add("kod", typeof(int)); c.Columns.Add("znacka", typeof(string));
            // Criterion labels live in c_kriteria; the tender's own criteria 10 and 11 in
            // s_kriteria point to them through k_kriterium.
            c.Rows.Add(100, "CENA"); c.Rows.Add(101, "LHUTA");
            DataTable s_ = ds.Tables.Add("s_kriteria");
            s_.Columns.Add("kod", typeof(int)); s_.Columns.Add("k_kriterium", typeof(int));
            s_.Rows.Add(10, 100); s_.Rows.Add(11, 101);
            ds.Relations.Add("ckrit_skrit", c.Columns["kod"], s_.Columns["k_kriterium"]);
            DataTable b = ds.Tables.Add("s_kriteria_body");
            b.Columns.Add("k_s_kriterium", typeof(int)); b.Columns.Add("k_n_varianta", typeof(int)); b.Columns.Add("body", typeof(decimal));
            // Scores give offer 1 6 + 4 = 10, offer 2 6.4 + 4 = 10.4 and offer 3 only 8 with no
            // LHUTA row. Offers 4 and 5 get 20 each, which would top the ranking if they were not
            // excluded.
            foreach (object[] r in new[] { new object[] { 10, 1, 6m }, new object[] { 10, 2, 6.4m }, new object[] { 10, 3, 8m }, new object[] { 11, 1, 4m }, new object[] { 11, 2, 4m }, new object[] { 10, 4, 20m }, new object[] { 10, 5, 20m } })
                b.Rows.Add(r);
            return ds;
        }

        /// <summary>
        /// Convert.ToString turns DBNull into an empty string, so a missing value shows as an empty
        /// field between pipes, as in "CENA||7".
        /// </summary>
        private static string[] Radky(DataTable t, params string[] sloupce) =>
            t.Rows.Cast<DataRow>().Select(r => string.Join("|", sloupce.Select(s => Convert.ToString(r[s])))).OrderBy(x => x).ToArray();

        [Fact]
        public void VyhodnoceniSouteze_KonecnePoradiACeleBody_RemizaSdiliPoradi_PodleKriteriiHuste()
        {
            // Without data at hand the module reads the tender of its variant (3) from the server and hands it back.
            Server<ImodulNabidky> server = new Server<ImodulNabidky>();
            // Only variant 3 gets data; any other code returns null, and ds would then stay null
            // and fail the NotNull check.
            server.Odpovedi["VratDataSoutez"] = a => (int)a[0] == 3 ? Soutez() : null;
            Server<IVarianta> varianta = new Server<IVarianta>();
            // get_KodVety is the getter of the variant's code property, answered through the proxy
            // like any method.
            varianta.Odpovedi["get_KodVety"] = a => 3;
            // Created without its constructor, so no controls exist; only _var is set, which is
            // all this path needs.
            modulNabidkyControl modul = (modulNabidkyControl)FormatterServices.GetUninitializedObject(typeof(modulNabidkyControl));
            modul._var = varianta.Rozhrani;
            // The static reference is saved here and restored in finally, even when the call
            // throws.
            ImodulNabidky puvodni = modulNabidkyControl.modulNabidky;
            modulNabidkyControl.modulNabidky = server.Rozhrani;
            DataSet ds = null;
            DataTable konecne;
            try { modul.VratDataSoutezeAVyhodnoceni(ref ds, out konecne, true); }
            finally { modulNabidkyControl.modulNabidky = puvodni; }
            Assert.NotNull(ds);
            // 6 + 4 = 10 and 6.4 + 4 = 10.4 → 10 tie for 1st; the next takes 3rd. Offers 4 and 5 are not in the tender.
            Assert.Equal(new[] { "1|10|1", "2|10|1", "3|8|3" }, Radky(konecne, "kod", "body", "poradi"));
            // The offer label joins znacka_var, varianta, znacka_dod and dodavatel with " - ".
            Assert.Equal("N1 - A - D1 - Alfa", konecne.Select("kod = 1")[0]["nabidka"]);
            // The overview's second choice ranks per criterion (label from c_kriteria), densely: 8, 6, 6 → 1, 2, 2; each criterion starts at 1.
            DataTable podleKriterii;
            using (AspeClient.modulNabidky.Soutez.ucSoutezPrehled prehled = new AspeClient.modulNabidky.Soutez.ucSoutezPrehled { _hlavni = modul })
            {
                // Hands the overview the data set just loaded, instead of letting it load one
                // itself.
                prehled.GetType().GetField("_complete", Vse).SetValue(prehled, ds);
                // Setting the index is what fills the second grid, and its DataSource is read
                // right after.
                Pole<ComboBox>(prehled, "comboBox1").SelectedIndex = 1;
                podleKriterii = (DataTable)Pole<C1.Win.C1FlexGrid.C1FlexGrid>(prehled, "c1FlexGrid2").DataSource;
            }
            // LHUTA has no score for offer 3, which is counted as 0. The dense ranking of 4, 4, 0
            // is therefore 1, 1, 2, while CENA's 8, 6, 6 gives 1, 2, 2.
            Assert.Equal(new[] {
                "CENA|N1 - A - D1 - Alfa|6|2", "CENA|N2 - B - D2 - Beta|6|2", "CENA|N3 - C - D3 - Gama|8|1",
                "LHUTA|N1 - A - D1 - Alfa|4|1", "LHUTA|N2 - B - D2 - Beta|4|1", "LHUTA|N3 - C - D3 - Gama|0|2" }, Radky(podleKriterii, "kriterium", "nabidka", "body", "poradi"));
        }

        /// <summary>
        /// Přehled hodnocení nabídky (kritérium × hodnotitel): hodnotitel, který kritérium ještě nehodnotil, nechá svůj
        /// sloupec prázdný a body dalšího hodnotitele zůstanou v jeho sloupci.
        /// </summary>
        [Fact]
        public void PrehledHodnoceni_BodyKazdehoHodnotiteleVeJehoSloupci()
        {
            DataSet ds = Soutez();
            DataTable p = ds.Tables.Add("c_pracovnici");
            p.Columns.Add("kod", typeof(int));
            foreach (string s in "titul_pred jmeno prijmeni".Split(' ')) p.Columns.Add(s, typeof(string));
            // The title "Ing. " carries its own trailing space, and the expected column header
            // "Ing. Eva Malá-2" shows it is put in front of the first name unchanged.
            p.Rows.Add(1, "", "Jan", "Novák"); p.Rows.Add(2, "Ing. ", "Eva", "Malá");
            DataTable h = ds.Tables.Add("s_hodnotitele");
            h.Columns.Add("kod", typeof(int)); h.Columns.Add("k_pracovnik", typeof(int));
            h.Rows.Add(20, 1); h.Rows.Add(21, 2);
            // Relation from workers to evaluators; evaluator 20 is worker 1 and evaluator 21 is
            // worker 2.
            ds.Relations.Add("hodn_prac", p.Columns["kod"], h.Columns["k_pracovnik"]);
            DataTable b = ds.Tables["s_kriteria_body"];
            // These columns are added to the existing points table, so the rows from Soutez get
            // nulls in them.
            b.Columns.Add("k_hodnotitel", typeof(int)); b.Columns.Add("hodnoceni", typeof(int));
            // Offer 1: evaluator 20 has scored only LHUTA, evaluator 21 both criteria.
            b.Rows.Add(10, 1, 6m, 21, 7); b.Rows.Add(11, 1, 4m, 20, 3); b.Rows.Add(11, 1, 4m, 21, 5);
            ds.AcceptChanges();
            using (Form okno = new Form())
            using (AspeClient.modulNabidky.Soutez.ucSoutezPrehled prehled = new AspeClient.modulNabidky.Soutez.ucSoutezPrehled())
            {
                okno.Controls.Add(prehled);
                // Tag "1": the ranking grid is not rebuilt (it needs the module).
                C1.Win.C1FlexGrid.C1FlexGrid grid = Pole<C1.Win.C1FlexGrid.C1FlexGrid>(prehled, "c1FlexGrid1");
                grid.Tag = "1";
                prehled.NactiGridPrehled(21, ds, 1);
                // The values compared are the hodnoceni scores, not body. Evaluator 20 has no CENA
                // row, so its cell is empty while evaluator 21's 7 stays in its own column.
                Assert.Equal(new[] { "CENA||7", "LHUTA|3|5" }, Radky((DataTable)grid.DataSource, "kriterium", "Jan Novák-1", "Ing. Eva Malá-2"));
            }
        }

        /// <summary>
        /// Tlačítko filtru položek porovnání (menuButtonFiltrPol): nabídka při rozbalení nese rozdíly zaškrtnuté v nastavení
        /// porovnání (chybějící v dodavatelské variantě a jiná varianta); volba chybějících dojde do ProvedAkci, který filtr zapne.
        /// </summary>
        [Fact]
        public void FiltrPolozek_NabidkaZaskrtnutychRozdiluAVolbaZapneFiltr()
        {
            // Building the real control needs the administrator service, so a proxy is installed
            // first; the outer finally restores it.
            Server<AspeServer.Interface.ImodulSpravce> spravce = new Server<AspeServer.Interface.ImodulSpravce>();
            AspeServer.Interface.ImodulSpravce puvodni = AspeClient.Tools.SdileneObjekty.ModulASPESpravce;
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            ImodulNabidky puvodniNabidky = modulNabidkyControl.modulNabidky;
            try
            {
                // Unlike the first test, the constructor runs here, because the toolbar buttons
                // and checkboxes are needed.
                using (modulNabidkyControl modul = new modulNabidkyControl())
                {
                    // The "chybi" checkbox is the comparison setting for items missing in the
                    // supplier's variant.
                    Pole<CheckBox>(modul, "chybi").Checked = true;
                    // The comparison set up as StartModul sets it (no offers played yet, no objects), joining the toolbar handlers.
                    Server<ImodulNabidky> server = new Server<ImodulNabidky>();
                    // The played-offers data consist only of an empty "objekty" table, enough for
                    // NastavPorovnani to run without objects.
                    server.Odpovedi["VratDataSehrani"] = a => { DataSet ds = new DataSet(); ds.Tables.Add("objekty"); return ds; };
                    modulNabidkyControl.modulNabidky = server.Rozhrani;
                    modul.GetType().GetField("dataSehranychNabidek", Vse).SetValue(modul, new DataTable());
                    Zavolej(modul, "NastavPorovnani");
                    try
                    {
                        AspeClient.SdileneCtrls.MenuControl.MenuButton tlacitko = Pole<AspeClient.SdileneCtrls.MenuControl.MenuButton>(modul, "menuButtonFiltrPol");
                        // Builds the drop-down menu the way expanding the toolbar button would.
                        ContextMenuStrip nabidka = tlacitko.GenerujPopUpMenu((C1.Win.C1Command.C1CommandMenu)tlacitko.C1Command);
                        // Item texts are compared with the module's resource strings looked up by
                        // key, in this order.
                        Assert.Equal(new[] { "strModulNabMenuChybVDodVar", "strModulNabMenuSJinouVar" }.Select(AspeClient.modulNabidky.StringResource.GetString), nabidka.Items.Cast<ToolStripItem>().Select(i => i.Text));
                        // Clicking the first item reaches ProvedAkci through the toolbar click
                        // handler joined by NastavPorovnani.
                        nabidka.Items[0].PerformClick();
                    }
                    finally
                    {
                        // as StopModul unjoins them (its saving of the grids' layout needs grids StartModul set up)
                        AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= Pole<AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding>(modul, "eventToolBarButtonMenuExpandingEvent");
                        // Without this, handlers of a disposed module would stay on the shared
                        // toolbar and fire in later tests.
                        AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= Pole<AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked>(modul, "eventProToolBarButtonClicked");
                    }
                    Assert.True(Pole<AspeClient.SdileneCtrls.MenuControl.MenuButton>(modul, "menuButtonFiltrPol").Checked);
                    // Choosing the first menu item turns on only the second of the first three
                    // flags, so menu positions and flag indexes do not match one to one.
                    Assert.Equal(new[] { false, true, false }, Pole<bool[]>(modul, "nastaveniFiltrPol").Take(3));
                }
            }
            finally { AspeClient.Tools.SdileneObjekty.ModulASPESpravce = puvodni; modulNabidkyControl.modulNabidky = puvodniNabidky; }
        }

        /// <summary>
        /// Kontrola nabídek ve vyšší agregaci: řádek objektu nese součet všech jeho stavebních dílů, u investora
        /// (20 + 5) i u uchazeče (24 + 6), ne jen poslední díl.
        /// </summary>
        [Fact]
        public void KontrolaVyssiAgregace_RadekObjektuSecteVsechnyDily()
        {
            DataSet kontrola = new DataSet();
            // The bidder table is named "41", which matches the bidder's kod in the uchazeci table
            // below.
            foreach (string nazev in new[] { "investor", "41" })
            {
                DataTable t = kontrola.Tables.Add(nazev);
                foreach (string s in "oKod oZnacka oNazev oNazevPar sdKod sdZnacka sdNazev pZnacka pNazev pPorCislo pVarianta pMerna_jednotka pDoplnujiciPopis pTechSpecifikace pVykazVymer".Split(' '))
                    t.Columns.Add(s, typeof(string));
                t.Columns.Add("pMnozstvi", typeof(decimal)); t.Columns.Add("pCena", typeof(decimal)); t.Columns.Add("inv_pol", typeof(bool));
                // Object SO01 with parts 1 (2 × 10, bid 12) and 2 (1 × 5, bid 6).
                t.Rows.Add("1", "SO01", "Most", "", "11", "1", "Zemní práce", "111", "Výkop", "1", "", "m3", "", "", "", 2m, nazev == "41" ? 12m : 10m, true);
                t.Rows.Add("1", "SO01", "Most", "", "12", "2", "Základy", "222", "Beton", "2", "", "m3", "", "", "", 1m, nazev == "41" ? 6m : 5m, true);
            }
            DataTable uchazeci = new DataTable();
            foreach (string s in "kod znacka_uchazec nazev_uchazec".Split(' ')) uchazeci.Columns.Add(s, s == "kod" ? typeof(int) : typeof(string));
            uchazeci.Rows.Add(41, "U1", "Alfa");
            Server<IVarianta> varianta = new Server<IVarianta>();
            // Only the "vyssi_agregace" property answers true, which switches the check to the
            // higher aggregation; every other property answers null.
            varianta.Odpovedi["VratVlastnost"] = a => (string)a[0] == "vyssi_agregace" ? (object)true : null;
            Server<ImodulNabidky> server = new Server<ImodulNabidky>();
            // Rounding settings are two decimals for quantity, unit price and total price.
            server.Odpovedi["VratDataNaZaokrouhleni"] = a =>
            {
                DataSet ds = new DataSet();
                DataTable t = ds.Tables.Add();
                foreach (string s in "pocet_des_mnoz_pr pocet_des_jedn_oc_pr pocet_des_celk_oc_pr".Split(' ')) t.Columns.Add(s, typeof(int));
                t.Rows.Add(2, 2, 2);
                return ds;
            };
            Server<AspeServer.Interface.ImodulSpravce> spravce = new Server<AspeServer.Interface.ImodulSpravce>();
            AspeServer.Interface.ImodulSpravce puvodni = AspeClient.Tools.SdileneObjekty.ModulASPESpravce;
            ImodulNabidky puvodniNabidky = modulNabidkyControl.modulNabidky;
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            modulNabidkyControl.modulNabidky = server.Rozhrani;
            try
            {
                using (modulNabidkyControl modul = new modulNabidkyControl())
                {
                    modul._var = varianta.Rozhrani;
                    Nastav(modul, "nabidkyKontrola", kontrola);
                    // The played-offers field here holds the bidder list, whose kod 41 ties the
                    // bidder to table "41".
                    Nastav(modul, "dataSehranychNabidek", uchazeci);
                    // the output grid as NastavPorovnani creates it
                    Nastav(modul, "ucKontrolaVystup1", new AspeClient.modulNabidky.Sehrani.ucKontrolaVystup());
                    // Turning off these columns and leaving only the investor price on gives the
                    // output the layout whose indexes 7 and 9 are checked below.
                    foreach (string s in "checkBoxZobrazCenSoustavu checkBoxZobrazPrumCenuNab checkBoxZobrazMinCenuNab checkBoxZobrazitProcRozdilu".Split(' '))
                        Pole<CheckBox>(modul, s).Checked = false;
                    Pole<CheckBox>(modul, "checkBoxZobrazInvCenu").Checked = true;
                    // Called directly on the test thread through Invoke, so the output table is
                    // complete when the call returns.
                    Zavolej(modul, "HledejChybyVlakno");
                    // Row 0 is the construction, row 1 the object; column 7 the investor total, 9 the bidder's total.
                    DataTable vystup = Pole<DataTable>(modul, "vystup");
                    // Investor 2 × 10 + 1 × 5 = 25, and bidder 2 × 12 + 1 × 6 = 30; the last part
                    // alone would give only 5 and 6.
                    Assert.Equal(new object[] { 25m, 30m }, new[] { vystup.Rows[1][7], vystup.Rows[1][9] });
                    // With one object, the construction row totals equal the object row.
                    Assert.Equal(new object[] { 25m, 30m }, new[] { vystup.Rows[0][7], vystup.Rows[0][9] });
                }
            }
            finally { AspeClient.Tools.SdileneObjekty.ModulASPESpravce = puvodni; modulNabidkyControl.modulNabidky = puvodniNabidky; }
        }

        [Fact]
        public void SehraniAPorovnaniNabidek_ServerVydaGridyVariantySKonfiguraci()
        {
            // The server module is created without its constructor; the grid factory needs no
            // initialized state.
            AspeServer.Jadro.modulNabidky server = (AspeServer.Jadro.modulNabidky)FormatterServices.GetUninitializedObject(typeof(AspeServer.Jadro.modulNabidky));
            // The second argument picks the grid: true gives the playing grid, false the
            // comparison grid.
            var sehrani = server.VratIXGridSehraniNabidek(7, true);
            var porovnani = server.VratIXGridSehraniNabidek(7, false);
            Assert.Equal(new[] { "XGrid_ModulNabidky_Sehrani", "XGrid_ModulNabidky_Porovnani" }, new[] { Pole<string>(sehrani, "configName"), Pole<string>(porovnani, "configName") });
            // The grid's configuration text gets the variant's code in place of {0}.
            Assert.Equal("k_varianta = 7", Zavolej(porovnani, "DoplnXMLKonfiguraciParametry", "k_varianta = {0}"));
        }
            /// <summary>Zkusí kód a každé hlášení (MessageBox), které přitom otevře, zapíše a zavře.</summary>
        internal static List<string> Hlaseni(Action akce)
        {
            List<string> hlaseni = new List<string>();
            // This is the Windows Forms timer, so it ticks on the UI thread. A modal message box
            // keeps pumping messages, so ticks still arrive while the action is blocked inside it.
            using (Timer zavirac = new Timer { Interval = 100 })
            {
                zavirac.Tick += (s, e) =>
                {
                    // Message boxes are found by the form type's name, and the list is copied
                    // first because closing a form changes OpenForms during enumeration.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // If the text field is missing, ?. yields null and Convert.ToString makes
                        // it an empty string, so the box is still counted.
                        hlaseni.Add(Convert.ToString(f.GetType().GetField("msgbox_text", Vse)?.GetValue(f)));
                        f.Close();
                    }
                };
                zavirac.Start();
                // The action runs synchronously; the list is empty when it opened no message box.
                akce();
            }
            return hlaseni;
        }

        [Fact]
        public void ImportNabidkyXC4_SouborXmlJdeNaServerZabalenyZipJakJe()
        {
            Server<IImportovacNabA8> importovac = new Server<IImportovacNabA8>();
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            // The client reaches the importer only through this property of the main module, so
            // the main module proxy returns the importer proxy.
            aspe.Odpovedi["get_VratImportovacNabA8"] = a => importovac.Rozhrani;
            ImodulAspe puvodni = AspeClient.modulAspe.GlobalObj.modulAspeI;
            AspeClient.modulAspe.GlobalObj.modulAspeI = aspe.Rozhrani;
            string soubor = Path.GetTempFileName();
            // The XML is well over 100 bytes, so it is not rejected as too small; see the last
            // check of this test.
            byte[] xml = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><nabidka>" + new string('x', 200) + "</nabidka>");
            try
            {
                using (frmImportNabidek8 okno = new frmImportNabidek8(null, true, global::AspeSdilene.Enums.Transformace.TELDAREL))
                {
                    okno.GetType().GetField("XC4File", Vse).SetValue(okno, soubor);
                    object dodavatel = Pole<AspeClient.modulCiselniky.ucAutoLookUpTextBox>(okno, "ucAutoLookUp_Dodavatel").likeTextBox;
                    // Supplier code 5 is put straight into the lookup box, where the import reads
                    // it for set_KodDodavatele.
                    dodavatel.GetType().GetField("kodX", Vse).SetValue(dodavatel, 5);
                    Func<byte[]> importuj = () =>
                    {
                        // Recorded calls are cleared so that each run checks only its own Init.
                        // Single then fails if Init was called zero times or twice.
                        importovac.Argumenty.Clear();
                        Assert.True((bool)Zavolej(okno, "inicImportovac"));
                        object[] init = importovac.Argumenty.Single(a => (string)a[0] == "Init");
                        // The arguments after the data must be the flag and transformation given
                        // to the form's constructor.
                        Assert.Equal(new object[] { true, global::AspeSdilene.Enums.Transformace.TELDAREL }, init.Skip(2));
                        Assert.Contains(importovac.Argumenty, a => (string)a[0] == "set_KodDodavatele" && (int)a[1] == 5);
                        return (byte[])init[1];
                    };

                    File.WriteAllBytes(soubor, xml);
                    byte[] zip = importuj();
                    using (var z = new ZipInputStream(new MemoryStream(zip)))
                    {
                        // Plain XML is wrapped in a zip with exactly one entry named tmpXML.xml
                        // that holds the file's bytes unchanged.
                        Assert.Equal("tmpXML.xml", z.GetNextEntry().Name);
                        MemoryStream obsah = new MemoryStream();
                        z.CopyTo(obsah);
                        Assert.Equal(xml, obsah.ToArray());
                        Assert.Null(z.GetNextEntry());
                    }
                    // A file that already is a zip archive (PK 03 04, version 2.0) goes to the server as it is.
                    MemoryStream archiv = new MemoryStream();
                    using (var z = new ZipOutputStream(archiv) { UseZip64 = UseZip64.Off })
                    {
                        z.PutNextEntry(new ZipEntry("nabidka.xml"));
                        z.Write(xml, 0, xml.Length);
                    }
                    // Disposing ZipOutputStream writes the central directory and closes the
                    // MemoryStream; ToArray still works on a closed MemoryStream.
                    File.WriteAllBytes(soubor, archiv.ToArray());
                    // The archive comes back byte for byte, so it was not wrapped a second time.
                    Assert.Equal(archiv.ToArray(), importuj());
                    // A file of 100 bytes or less is no offer: nothing is imported.
                    File.WriteAllBytes(soubor, new byte[100]);
                    // Returns false before Init; a zeroed 100-byte file is at or under the size
                    // limit.
                    Assert.False((bool)Zavolej(okno, "inicImportovac"));
                }
            }
            finally
            {
                AspeClient.modulAspe.GlobalObj.modulAspeI = puvodni;
                File.Delete(soubor);
            }
        }

        /// <summary>Řádek listu nabídky SELDARO: typ v A, pak sloupce od C (značka, -, název).</summary>
        private static void Radek(Aspose.Cells.Worksheet list, int radek, params string[] bunky)
        {
            // Column index 0 is A; a null entry leaves its cell empty instead of writing an empty
            // string.
            for (int i = 0; i < bunky.Length; i++)
                if (bunky[i] != null) list.Cells[radek, i].PutValue(bunky[i]);
        }

        [Fact]
        public void ImportNabidkySELDARO_CestaObjektuPodleUrovniNaKazdemListuZnova()
        {
            Aspose.Cells.Workbook sesit = new Aspose.Cells.Workbook();
            // Row index 4 of the first sheet carries the offer's mark and name, which end up in
            // n_zakazky_var.
            Radek(sesit.Worksheets[0], 4, "N1", "Nabídka stavby");
            Aspose.Cells.Worksheet so01 = sesit.Worksheets[sesit.Worksheets.Add()], so02 = sesit.Worksheets[sesit.Worksheets.Add()];
            // Each object sheet has this mark in A1; the next test shows a different mark being
            // rejected.
            foreach (var list in new[] { so01, so02 }) Radek(list, 0, "SŽDC05");
            Radek(so01, 3, null, null, "SO01", null, "Most");
            // Sub-objects A1 (level 1), B (2), then CC at level 2 again: CC replaces B, the path is [SO01][A1][CC].
            Radek(so01, 7, "O1", null, "A1", null, "Opěra");
            Radek(so01, 8, "O2", null, "B", null, "Dřík");
            Radek(so01, 9, "O2", null, "CC", null, "Římsa");
            Radek(so01, 10, "SD", null, "1", null, "Zemní práce");
            // Column G (10) becomes mnozstvi, H (5) jhm1, L (100) joc and P (1) typ_sazby, as
            // checked at the end of the test.
            Radek(so01, 11, "P", "1", "111", "", "Výkop", "m3", "10", "5", "", "", "", "100", "", "", "", "1");
            // The text rows following an item, in column E, become its popis, vymera and
            // specifikace in this order.
            Radek(so01, 12, "", "", "", "", "popis");
            Radek(so01, 13, "", "", "", "", "výměra");
            Radek(so01, 14, "", "", "", "", "specifikace");
            // The next sheet's levels start again: O1 under SO02.
            Radek(so02, 3, null, null, "SO02", null, "Propustek");
            Radek(so02, 7, "O1", null, "D", null, "Čelo");
            Radek(so02, 8, "SD", null, "2", null, "Beton");
            // A unique file name per run keeps parallel or leftover files from clashing.
            string soubor = Path.Combine(Path.GetTempPath(), "t027_seldaro_" + Guid.NewGuid() + ".xlsx");
            sesit.Save(soubor);

            Server<IVarianta> varianta = new Server<IVarianta>();
            DataSet struktura = new DataSet();
            DataTable t = struktura.Tables.Add();
            t.Columns.Add("id", typeof(string)); t.Columns.Add("k_etapa", typeof(int));
            // The object structure maps each bracketed path to a stage code; the import looks up
            // k_etapa by the path it builds.
            t.Rows.Add("[SO01][A1]", 31); t.Rows.Add("[SO01][A1][B]", 32); t.Rows.Add("[SO01][A1][CC]", 33); t.Rows.Add("[SO02][D]", 41);
            varianta.Odpovedi["VratStrukturuObjektuVar"] = a => struktura;
            varianta.Odpovedi["get_KodVety"] = a => 3;
            DataSet poslano = null;
            // Captures the data set sent to the server instead of importing it.
            varianta.Odpovedi["ImportujNabidkuSELDARO"] = a => { poslano = (DataSet)a[0]; return null; };
            try
            {
                using (ImportNabidekSELDARO okno = new ImportNabidekSELDARO(varianta.Rozhrani, false))
                {
                    okno.ucAutoLookSoubor.likeTextBox.Text = soubor;
                    object dodavatel = Pole<AspeClient.modulCiselniky.ucAutoLookUpTextBox>(okno, "ucAutoLookUp_Dodavatel").likeTextBox;
                    dodavatel.GetType().GetField("kodX", Vse).SetValue(dodavatel, 5);
                    // A successful import opens no message box.
                    Assert.Empty(Hlaseni(() => Zavolej(okno, "Importuj")));
                }
            }
            finally { File.Delete(soubor); }
            // The variant 3 comes from get_KodVety and the supplier 5 from the lookup box.
            Assert.Equal(new[] { "3|5|N1|Nabídka stavby" }, Radky(poslano.Tables["n_zakazky_var"], "k_varianta", "k_dodavatel", "znacka", "nazev"));
            // Only the sub-objects that hold a part become rows. [SO01][A1][CC] resolves to 33 and
            // [SO02][D] to 41, so B's 32 is never used.
            Assert.Equal(new[] { "4|33|CC|Římsa", "6|41|D|Čelo" }, Radky(poslano.Tables["n_kr_listy"], "kod", "k_etapa", "znacka", "nazev"));
            // Parts point to those rows through k_kr_listy 4 and 6.
            Assert.Equal(new[] { "1|4|1|Zemní práce", "2|6|2|Beton" }, Radky(poslano.Tables["n_stav_dily"], "kod", "k_kr_listy", "znacka", "nazev"));
            // The single item belongs to part 1, with its three text rows attached.
            Assert.Equal(new[] { "1|111|Výkop|m3|10|100|5|1|popis|výměra|specifikace" }, Radky(poslano.Tables["n_polozky"], "k_n_stav_dil", "znacka", "nazev", "mj", "mnozstvi", "joc", "jhm1", "typ_sazby", "popis", "vymera", "specifikace"));
        }

        [Fact]
        public void ImportNabidkySELDARO_SesitJinehoFormatuSeNeimportuje()
        {
            // The second sheet's A1 marks a MIDELOR workbook: the SELDARO import reports the wrong format and sends nothing.
            Aspose.Cells.Workbook sesit = new Aspose.Cells.Workbook();
            Radek(sesit.Worksheets[0], 4, "N1", "Nabídka stavby");
            // A sheet after the first carries the MIDELOR mark in A1 in place of the SELDARO one.
            Radek(sesit.Worksheets[sesit.Worksheets.Add()], 0, "MIDELOR05");
            string soubor = Path.Combine(Path.GetTempPath(), "t027_seldaro_" + Guid.NewGuid() + ".xlsx");
            sesit.Save(soubor);
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["VratStrukturuObjektuVar"] = a => new DataSet();
            varianta.Odpovedi["get_KodVety"] = a => 3;
            DataSet poslano = null;
            varianta.Odpovedi["ImportujNabidkuSELDARO"] = a => { poslano = (DataSet)a[0]; return null; };
            try
            {
                using (ImportNabidekSELDARO okno = new ImportNabidekSELDARO(varianta.Rozhrani, false))
                {
                    okno.ucAutoLookSoubor.likeTextBox.Text = soubor;
                    object dodavatel = Pole<AspeClient.modulCiselniky.ucAutoLookUpTextBox>(okno, "ucAutoLookUp_Dodavatel").likeTextBox;
                    dodavatel.GetType().GetField("kodX", Vse).SetValue(dodavatel, 5);
                    // Exactly one message box is expected, for the wrong format.
                    Assert.Single(Hlaseni(() => Zavolej(okno, "Importuj")));
                }
            }
            finally { File.Delete(soubor); }
            // The server call was never made, so the captured data set stays null.
            Assert.Null(poslano);
        }
    }
}
