/*
 * Tests for client parts of the data-base module. They cover PKV pairing and swapping, the FormDZ
 * tree, occurrence history and taking an item into a budget. They also cover XGrid paging,
 * selection, search and filter reset, the rights dialog, ODIS and XML import, and editing of
 * aggregations, specifications and new bases. Private fields and handlers are reached through the
 * reflection helpers Pole, Nastav and Zavolej, so tests run handlers directly instead of clicking.
 * Server modules are recording proxies answering by method name. Every swap of
 * SdileneObjekty.ModulASPESpravce is undone in finally, and tests touching FormDZ modules call
 * ResetModulyDatoveZakladny on both sides of the swap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls.PS.Prava;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Datové základny (021) v tom, co z nich je v klientu: párování PKV (frmParovaniPKV s oknem
    /// stromu PKV fTreeListPKV) a aktualizace datové základny z rozpočtů (AktualizaceDZ).
    /// Server zastupuje modul, který odpovídá podle jména metody a zapisuje, co klient volal.
    /// </summary>
    public class Modul021Tests
    {
        /// <summary>Server, který zapisuje jen jména volaných metod.</summary>
        private class Modul<T> : Server<T> { public Modul() { JenJmena = true; } }

        /// <summary>
        /// Non-public instance members only. A misspelled name makes GetField or GetMethod return
        /// null, so the helpers fail with NullReferenceException.
        /// </summary>
        private const BindingFlags Vse = BindingFlags.NonPublic | BindingFlags.Instance;
        private static T Pole<T>(object o, string jmeno) => (T)o.GetType().GetField(jmeno, Vse).GetValue(o);
        private static void Nastav(object o, string jmeno, object hodnota) => o.GetType().GetField(jmeno, Vse).SetValue(o, hodnota);
        /// <summary>
        /// Exceptions thrown by the invoked method arrive wrapped in TargetInvocationException; the
        /// XML import test relies on that.
        /// </summary>
        private static object Zavolej(object o, string metoda, params object[] args) => o.GetType().GetMethod(metoda, Vse).Invoke(o, args);

        /// <summary>
        /// Adds the tables in the given order, so index 0 is the first argument. A DataTable can
        /// belong to only one DataSet, so callers pass fresh tables or copies.
        /// </summary>
        private static DataSet Tabulky(params DataTable[] tabulky)
        {
            DataSet ds = new DataSet();
            foreach (DataTable t in tabulky)
                ds.Tables.Add(t);
            return ds;
        }

        /// <summary>Položky bez páru, jak je vrací PKVVratNeparovePolozky (kod, popis, typ_ciselniku).</summary>
        private static DataSet Neparovane()
        {
            // Two unpaired items, codes 11 and 12. The pairing tests map them to 7 and 8.
            DataTable t = new DataTable("Table");
            t.Columns.Add("kod", typeof(int));
            t.Columns.Add("popis", typeof(string));
            t.Columns.Add("typ_ciselniku", typeof(int));
            t.Rows.Add(11, "Beton", 2);
            t.Rows.Add(12, "Zedník", 3);
            return Tabulky(t);
        }

        /// <summary>PKV a typy kalkulačního vzorce (odpověď na oba dotazy Init v jednom DataSetu).</summary>
        private static DataSet PkvVzorce()
        {
            // The names "table" and "table1" match how one DataSet answers both Init queries; the
            // first holds PKV rows and the second formula types.
            DataTable pkv = new DataTable("table");
            pkv.Columns.Add("kod", typeof(int));
            pkv.Columns.Add("k_typ_pkv", typeof(int));
            DataTable typy = new DataTable("table1");
            typy.Columns.Add("kod", typeof(int));
            typy.Columns.Add("znacka", typeof(string));
            typy.Columns.Add("nazev", typeof(string));
            // Code 7 appears twice and the first mark has trailing spaces. The expected offer "M1
            // - Materiál" shows that the first row wins and the mark is trimmed.
            typy.Rows.Add(7, "M1  ", "Materiál");
            typy.Rows.Add(7, "M1", "Druhý řádek téhož kódu");
            typy.Rows.Add(8, "P2", "Práce");
            return Tabulky(pkv, typy);
        }

        [Fact]
        public void ParovaniPKV_NactePKVVzorceANabidneJeKNahrazeni()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            string dotaz = null;
            // Records the SQL text so the test can check which KV the PKV were read for.
            dz.Odpovedi["SpustPrikaz"] = a => { dotaz = (string)a[0]; return PkvVzorce(); };
            DataSet polozky = Neparovane();
            using (frmParovaniPKV okno = new frmParovaniPKV())
            {
                // The last argument is the KV code, which must appear as "k_kv = 5" in the query.
                okno.Init(dz.Rozhrani, polozky, 5);

                Assert.Contains("from c_kv_pkv where k_kv = 5", dotaz);
                DataTable t = polozky.Tables[0];
                // Init adds "txt" and "nove" columns to the caller's own table.
                Assert.True(t.Columns.Contains("txt") && t.Columns.Contains("nove"));
                // Nabídka "nove": kód -> "znacka - nazev", u opakovaného kódu platí první řádek.
                C1.Win.C1FlexGrid.C1FlexGrid mrizka = (C1.Win.C1FlexGrid.C1FlexGrid)typeof(frmParovaniPKV)
                    .GetField("c1FlexGrid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
                // The "nove" column's DataMap turns a chosen code into "mark - name".
                Assert.Equal("M1 - Materiál", mrizka.Cols["nove"].DataMap[7]);
                Assert.Equal("P2 - Práce", mrizka.Cols["nove"].DataMap[8]);
                // Row 1 is the first data row below the header; its txt starts empty.
                Assert.Equal("", mrizka[1, "txt"]);
            }
        }

        [Fact]
        public void ParovaniPKV_OKVratiDvojiceStaryNovyKod()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            dz.Odpovedi["SpustPrikaz"] = a => PkvVzorce();
            DataSet polozky = Neparovane();
            using (frmParovaniPKV okno = new frmParovaniPKV())
            {
                okno.Init(dz.Rozhrani, polozky, 5);
                // Chooses replacements 7 and 8 as the user would in the "nove" column.
                polozky.Tables[0].Rows[0]["nove"] = 7;
                polozky.Tables[0].Rows[1]["nove"] = 8;

                // button1_Click is the OK handler, invoked with a null sender.
                typeof(frmParovaniPKV).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(okno, new object[] { null, EventArgs.Empty });

                // The pairs land in okno.ds as rows of old code then new code.
                DataTable dvojice = okno.ds.Tables[0];
                Assert.Equal(2, dvojice.Rows.Count);
                Assert.Equal(new object[] { 11, 7 }, dvojice.Rows[0].ItemArray);
                Assert.Equal(new object[] { 12, 8 }, dvojice.Rows[1].ItemArray);
                // Okno samo do databáze nic nezapíše: dvojice použije volající (AktualizaceDZ, přecenění rozpočtu).
                Assert.DoesNotContain("PKVVyparujPKV", dz.Volani);
            }
        }

        /// <summary>
        /// Otevření okna datových základen (FormDZ): strom nabídne základny, ke kterým má uživatel právo
        /// přidávat nebo mazat, s názvem v hlavním jazyce a s větvemi, které má základna zobrazovat; větev hmot
        /// se rozbalí do uzlů stromu hmot, uzel s podřízenými dostane zástupce "*".
        /// </summary>
        [Fact]
        public void OknoDZ_StromZakladenAProchazeniHmot()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            DataTable zakladny = new DataTable();
            // Mark, name and position are strings; all other columns are ints, and the nulls
            // become DBNull.
            foreach (string s in new[] { "kod", "znacka", "nazev", "index_pozice", "typ_dz", "lock_ssel", "vazba", "stavdata_syn", "lock_ss" })
                zakladny.Columns.Add(s, s == "znacka" || s == "nazev" || s == "index_pozice" ? typeof(string) : typeof(int));
            // Base 4 will only have Read rights and base 3 Add, so only base 3 is expected in the
            // tree.
            zakladny.Rows.Add(4, "VL", "Vlastní", "1", 0, null, null, null, null);
            zakladny.Rows.Add(3, "URS ", "Ceník", "2", 0, null, null, null, null);
            DataTable nazvy = new DataTable();
            nazvy.Columns.Add("k_str_dz", typeof(int));
            nazvy.Columns.Add("k_jazyk", typeof(int));
            nazvy.Columns.Add("nazev", typeof(string));
            // The language-1 name replaces the base's own name. Both the mark "URS " and the name
            // are expected trimmed in the node text.
            nazvy.Rows.Add(3, 1, "Ceník stavebních prací ");
            dz.Odpovedi["VratKorenoveZakladny"] = a => Tabulky(zakladny, nazvy);
            dz.Odpovedi["TestZobrazeniUzluVeStromu"] = a =>
            {
                DataTable t = new DataTable();
                // Only Hmoty is true, so exactly one branch is expected under the base.
                foreach (string s in new[] { "Agregace", "Hmoty", "Ostatni", "Stroje", "Profese" }) t.Columns.Add(s, typeof(bool));
                t.Rows.Add(false, true, false, false, false);
                return Tabulky(t);
            };
            dz.Odpovedi["VratVlastnostiZTabulky"] = a => Tabulky(Radek("kod", 1));
            // Only base 3 has material nodes; any other base gets null.
            dz.Odpovedi["VratUzlyStromuHmot"] = a =>
            {
                DataTable t = new DataTable();
                foreach (string s in new[] { "kod", "k_predch", "znacka", "nazev", "index_pozice" }) t.Columns.Add(s);
                t.Columns["kod"].DataType = typeof(int);
                t.Rows.Add(21, null, "H1  ", "Cement", "1");
                t.Rows.Add(22, null, "H2", "Písek", "2");
                return (int)a[0] == 3 ? Tabulky(t) : null;
            };
            // Node 21 reports two children and node 22 none. That is why the expected child counts
            // are 1 (one "*" placeholder) and 0.
            dz.Odpovedi["VratPocetPodUzluStromuHmot"] = a => Tabulky(Radek("pocet", (int)a[1] == 21 ? 2 : 0));
            Modul<ImodulSpravce> spravce = new Modul<ImodulSpravce>();
            spravce.Odpovedi["VratModulDatoveZakladny"] = a => dz.Rozhrani;
            // Rights depend on the first argument: Read and Add for base 3, Read only for anything
            // else.
            spravce.Odpovedi["VratPravaPracovnika"] = a => (int)a[0] == 3
                ? new[] { PRAVA_VARIANTY.Read, PRAVA_VARIANTY.Add } : new[] { PRAVA_VARIANTY.Read };
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            // Reset before and after, so modules fetched through the swapped administrator stay
            // within this test.
            AspeClient.DatoveZakladny.SharedObjectsDZ.ResetModulyDatoveZakladny();
            try
            {
                using (AspeClient.DatoveZakladny.FormDZ okno = new AspeClient.DatoveZakladny.FormDZ())
                {
                    // Given an empty Hashtable before loading the top level.
                    okno._hashDZ = new System.Collections.Hashtable();
                    typeof(AspeClient.DatoveZakladny.FormDZ).GetMethod("nactiVrcholAgregaci", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(okno, null);

                    TreeView strom = (TreeView)typeof(AspeClient.DatoveZakladny.FormDZ).GetField("treeView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
                    TreeNode zakladna = Assert.Single(strom.Nodes.Cast<TreeNode>());
                    Assert.Equal("URS - Ceník stavebních prací", zakladna.Text);
                    TreeNode hmoty = Assert.Single(zakladna.Nodes.Cast<TreeNode>());
                    Assert.Equal(AspeClient.DatoveZakladny._typUzlu.Hmoty, ((AspeClient.DatoveZakladny.stNodAgr)hmoty.Tag).typ);

                    // The BeforeExpand handler is called directly with an Expand action, as the
                    // TreeView would raise it.
                    typeof(AspeClient.DatoveZakladny.FormDZ).GetMethod("treeView1_BeforeExpand", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(okno, new object[] { strom, new TreeViewCancelEventArgs(hmoty, false, TreeViewAction.Expand) });

                    // Marks such as "H1  " are trimmed and joined to the name with " - ".
                    Assert.Equal(new[] { "H1 - Cement", "H2 - Písek" }, hmoty.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                    Assert.Equal(new[] { 1, 0 }, hmoty.Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count).ToArray());
                    // Child nodes carry the base code 3 of the base they were expanded from.
                    Assert.Equal(3, ((AspeClient.DatoveZakladny.stNodAgr)hmoty.Nodes[0].Tag).kodDz);
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
                AspeClient.DatoveZakladny.SharedObjectsDZ.ResetModulyDatoveZakladny();
            }
        }

        /// <summary>
        /// Historie výskytu položky (FormDZ, frmHistorieVyskytu): okno načte výskyty položky; OK na výskytu
        /// v jiné základně s pevnou cenou smaže položce kalkulaci a hodnoty PKV a převezme data výskytu.
        /// </summary>
        [Fact]
        public void HistorieVyskytu_OKPrevezmeDataVybranehoVyskytu()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            // The root bases list holds base 3 only.
            DataTable zakladny = new DataTable("d_str_dz");
            zakladny.Columns.Add("kod", typeof(int));
            zakladny.Columns.Add("znacka", typeof(string));
            zakladny.Rows.Add(3, "URS");
            dz.Odpovedi["VratKorenoveZakladny"] = a => Tabulky(zakladny);
            object[] hledano = null;
            // Captures the search arguments and returns two occurrences of H5, keys 5 and 9.
            dz.Odpovedi["HistorieVyskytu"] = a =>
            {
                hledano = a;
                DataTable t = new DataTable();
                t.Columns.Add("kod", typeof(int));
                t.Columns.Add("znacka", typeof(string));
                t.Rows.Add(5, "H5");
                t.Rows.Add(9, "H5");
                return Tabulky(t);
            };
            dz.Odpovedi["VratVlastnostiZTabulky"] = a =>
            {
                DataTable t = new DataTable();
                // Type values are typed exactly (byte and int) as the window reads them.
                t.Columns.Add("typ_ceny", typeof(byte));
                t.Columns.Add("k_typ_pkv", typeof(int));
                t.Rows.Add((byte)0, 7);
                return Tabulky(t);
            };
            string smazano = null;
            // Captures the SQL so the test can check that the delete targeted item 5.
            dz.Odpovedi["SpustPrikaz"] = a => { smazano = (string)a[0]; return null; };
            object[] prevzato = null;
            dz.Odpovedi["KopirujP_DoJinych"] = a => { prevzato = a; return true; };
            Modul<ImodulSpravce> spravce = new Modul<ImodulSpravce>();
            spravce.Odpovedi["VratModulDatoveZakladny"] = a => dz.Rozhrani;
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            AspeClient.DatoveZakladny.SharedObjectsDZ.ResetModulyDatoveZakladny();
            try
            {
                using (AspeClient.DatoveZakladny.HistorieVyskytu.frmHistorieVyskytu okno = new AspeClient.DatoveZakladny.HistorieVyskytu.frmHistorieVyskytu())
                {
                    Exception chyba = null;
                    // Runs once the modal dialog is up. It selects grid row 1, the occurrence with
                    // key 9, and confirms through OnOk, so ShowDialog returns without user input.
                    okno.Shown += delegate
                    {
                        // A failure here would end in the dialog's message box: it is kept for the test instead.
                        try
                        {
                            okno.kontrol.c1TrueDBGrid1.Row = 1;
                            ((AspeClient.DatoveZakladny.HistorieVyskytu.UserControl.dataHistorieVyskytu)okno.kontrol._data).OnOk();
                        }
                        catch (Exception e) { chyba = e; okno.Close(); }
                    };

                    // The arguments are the item key, its mark, the base and the type; they are
                    // expected to reach HistorieVyskytu unchanged.
                    bool zmeneno = okno.ShowDialog(5, "H5", 3, 7);

                    Assert.Null(chyba);
                    Assert.True(zmeneno);

                    Assert.Equal(new object[] { 5, "H5", 3, 7 }, new[] { hledano[0], hledano[1], hledano[2], hledano[3] });
                    Assert.Contains("delete from d_kv_hodnoty where k_agregace = 5", smazano);
                    // Data is copied from the chosen occurrence 9 into item 5.
                    Assert.Equal(new object[] { 9, 5 }, new[] { prevzato[0], prevzato[1] });
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
                AspeClient.DatoveZakladny.SharedObjectsDZ.ResetModulyDatoveZakladny();
            }
        }

        /// <summary>
        /// Převzetí položky do rozpočtu (FormDZ, místní nabídka gridu "převzít položku rozpočtu"): okno předá modulu Aspe
        /// (OnPrebirat, obslouží ho rozpočet PrebiraniZDZ) vybranou položku s cenovou úrovní jako převzetí jedné položky,
        /// pod akcí, kterou údaje položky rozpočtu (ucPRUdaje.PretahovaniZDZ) přebírají do položky.
        /// </summary>
        [Fact]
        public void PrevzetiPolozky_NabidkaPredaVybranouPolozkuKPrevzetiDoPolozky()
        {
            AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniArg predano = null;
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            ImodulAspe puvodniAspe = AspeClient.modulAspe.GlobalObj.modulAspeI;
            // Both the shared administrator and the global Aspe module become empty recording
            // proxies; both are restored in finally.
            SdileneObjekty.ModulASPESpravce = new Modul<ImodulSpravce>().Rozhrani;
            AspeClient.modulAspe.GlobalObj.modulAspeI = new Modul<ImodulAspe>().Rozhrani;
            try
            {
                using (AspeClient.modulAspe.modulAspeControl aspe = new AspeClient.modulAspe.modulAspeControl())
                using (AspeClient.DatoveZakladny.FormDZ okno = new AspeClient.DatoveZakladny.FormDZ())
                {
                    // Catches the argument the form passes when taking over an item.
                    aspe.OnPrebirat += e => predano = e;
                    okno._ModulAspeControl = aspe;
                    // the user stands on the second material of base 3 (price level 2)
                    Action<string, object> nastav = (pole, hodnota) => typeof(AspeClient.DatoveZakladny.FormDZ).GetField(pole, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(okno, hodnota);
                    XGrid seznam = (XGrid)typeof(AspeClient.DatoveZakladny.FormDZ).GetField("xGrid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
                    // A two-item list (keys 1 and 2). Selecting index 1 makes key 2 the item that
                    // is expected in the handover.
                    seznam.NastavArgumenty(new SeznamPolozek(2), "dz_hmoty23032011");
                    seznam.IndexVybranehoRadku = 1;
                    TreeView strom = (TreeView)typeof(AspeClient.DatoveZakladny.FormDZ).GetField("treeView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
                    TreeNode zakladna = strom.Nodes.Add("URS");
                    // The base node and its material branch both carry base code 3, which the
                    // handover reports as KodDZ.
                    zakladna.Tag = new AspeClient.DatoveZakladny.stNodAgr(3, 0, "URS", "", "1", AspeClient.DatoveZakladny._typUzlu.DatoveZakladny);
                    TreeNode hmoty = zakladna.Nodes.Add("Hmoty");
                    hmoty.Tag = new AspeClient.DatoveZakladny.stNodAgr(3, 3, "Hmoty", "", "1", AspeClient.DatoveZakladny._typUzlu.Hmoty);
                    // The node is selected while "reloading" is set, and the flag is cleared
                    // before the menu command runs.
                    nastav("reloading", true);
                    strom.SelectedNode = hmoty;
                    nastav("reloading", false);
                    // Price level 2 is expected to come back as CenovaUroven.
                    nastav("_cenovaUroven", 2);
                    // The menu item is identified by its Tag alone, so a bare item with that Tag
                    // is enough to take the take-over path.
                    typeof(AspeClient.DatoveZakladny.FormDZ).GetMethod("cn_ItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(okno, new object[] { new ContextMenuStrip(), new ToolStripItemClickedEventArgs(new ToolStripMenuItem { Tag = "c1CommandPrevzitPR" }) });
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
                AspeClient.modulAspe.GlobalObj.modulAspeI = puvodniAspe;
            }
            // Checked after the using block, on the argument captured from OnPrebirat.
            Assert.Equal(new object[] { 3, new[] { 2 }, TYP_UZLU.Hmoty_polozka, 2 }, new object[] { predano.KodDZ, predano.Kod, predano.Typ, predano.CenovaUroven });
            Assert.Equal(AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce.UdajeRozpad, predano.Akce);
        }

        /// <summary>
        /// One int column with a single row; used for single-value answers such as counts.
        /// </summary>
        private static DataTable Radek(string sloupec, int hodnota)
        {
            DataTable t = new DataTable();
            t.Columns.Add(sloupec, typeof(int));
            t.Rows.Add(hodnota);
            return t;
        }

        /// <summary>
        /// Záměna PKV v okně datových základen (FormDZ, c1ZamenaPKV): vybraná základna načte své položky,
        /// spárované samy se sebou jen ty, jejichž kód v KV základny je; OK pošle serveru dvojice starý/nový kód.
        /// </summary>
        [Fact]
        public void ZamenaPKV_ZakladnaNactePolozkyAOKZapiseDvojice()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            DataTable koreny = new DataTable();
            koreny.Columns.Add("kod", typeof(int));
            koreny.Columns.Add("znackanazev", typeof(string));
            // Two roots; the form is initialised for base 4.
            koreny.Rows.Add(3, "URS - Ceník");
            koreny.Rows.Add(4, "VL - Vlastní");
            dz.Odpovedi["VratKorenoveZakladny"] = a => Tabulky(koreny);
            string podminka = null;
            dz.Odpovedi["VratVlastnostiZTabulky"] = a =>
            {
                // Captures the where condition used to read the chosen base's properties.
                podminka = (string)a[2];
                DataTable t = new DataTable();
                t.Columns.Add("k_kv", typeof(int));
                // The base's KV is 5.
                t.Rows.Add(5);
                return Tabulky(t);
            };
            DataSet polozky = Neparovane();
            // Only base 4 has items; the form must ask for the base it was given.
            dz.Odpovedi["PKVVratPolozky"] = a => (int)a[0] == 4 ? polozky : null;
            dz.Odpovedi["SpustPrikaz"] = a => PkvVzorce();
            object[] zapsano = null;
            dz.Odpovedi["PKVVyparujPKV"] = a => { zapsano = a; return null; };
            using (AspeClient.DatoveZakladny.frmParovaniPKV okno = new AspeClient.DatoveZakladny.frmParovaniPKV())
            {
                // This overload takes a base code and a flag instead of a ready item set.
                okno.Init(dz.Rozhrani, 4, true);

                Assert.Equal("kod = 4", podminka);
                DataTable t = polozky.Tables[0];
                // Kód 11 v KV základny (7, 8) není: řádek zůstane nespárovaný, OK ho bez volby nepustí.
                Assert.Equal(DBNull.Value, t.Rows[0]["nove"]);
                t.Rows[0]["nove"] = 7;
                t.Rows[1]["nove"] = 8;
                typeof(AspeClient.DatoveZakladny.frmParovaniPKV).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(okno, new object[] { null, EventArgs.Empty });

                // PKVVyparujPKV receives the base code and a DataSet of old/new pairs.
                Assert.Equal(4, zapsano[0]);
                DataTable dvojice = ((DataSet)zapsano[1]).Tables[0];
                Assert.Equal(new object[] { 11, 7 }, dvojice.Rows[0].ItemArray);
                Assert.Equal(new object[] { 12, 8 }, dvojice.Rows[1].ItemArray);
            }
        }

        [Fact]
        public void AktualizaceDZ_NabidneZakladnySPravemUpravy()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            object pravo = null;
            dz.Odpovedi["VratKorenoveZakladny"] = a =>
            {
                // Captures the rights level asked for, which must be UPRAVA.
                pravo = a[0];
                DataTable t = new DataTable();
                t.Columns.Add("kod", typeof(int));
                t.Columns.Add("znacka", typeof(string));
                t.Columns.Add("nazev", typeof(string));
                // Mark and name carry surrounding spaces. The expected combo text "URS-Ceník URS"
                // shows both are trimmed and joined with "-" without spaces.
                t.Rows.Add(3, "URS ", " Ceník URS");
                t.Rows.Add(4, "VL", "Vlastní");
                return Tabulky(t);
            };
            Modul<ImodulSpravce> spravce = new Modul<ImodulSpravce>();
            spravce.Odpovedi["VratModulDatoveZakladny"] = a => dz.Rozhrani;
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                using (AktualizaceDZ okno = new AktualizaceDZ())
                {
                    Assert.Equal(PRAVA_VARIANTY.UPRAVA, pravo);
                    ComboBox zakladny = (ComboBox)typeof(AktualizaceDZ)
                        .GetField("comboBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
                    // ComboBox.ObjectCollection is turned into an array through the ToArray helper
                    // for comparison.
                    Assert.Equal(new object[] { "URS-Ceník URS", "VL-Vlastní" }, new List<object>(ToArray(zakladny.Items)).ToArray());
                    // Předvybere se první základna; její kód vezme AktualizujDZ z téhož řádku.
                    Assert.Equal(0, zakladny.SelectedIndex);
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
            }
        }

        /// <summary>Seznam položek datové základny (xgrid, kod 1…pocet, sloupec znacka), čtený po stránkách.</summary>
        private class SeznamPolozek : ICisXGrid
        {
            /// <summary>
            /// Number of items; keys run 1…pocet and marks are "H" plus the key.
            /// </summary>
            private readonly int pocet;

            public SeznamPolozek(int pocet) { this.pocet = pocet; }

            public string GridWhere { set { } }

            public string PrimaryKey { get { return "kod"; } }

            public VzhledGridu VratVzhled()
            {
                VzhledGridu vzhled = new VzhledGridu();
                VzhledGridu.NastaveniVzhleduRow r = vzhled.NastaveniVzhledu.NewNastaveniVzhleduRow();
                r.kod = 1; r.poradi = 0; r.nazev = "Značka"; r.typ = "varchar"; r.sirka = 100;
                r.sloupec = "d_hmoty.znacka"; r.skryt = false; r.uniJmeno = "znacka"; r.opkey = false;
                vzhled.NastaveniVzhledu.Rows.Add(r);
                return vzhled;
            }

            public DataSet VratData(NastaveniGridu nastaveni)
            {
                return VratData(0, 1, -1, nastaveni);
            }

            /// <summary>
            /// The second argument is the first key to return and count is the limit; a negative
            /// count means no limit, and start is ignored.
            /// </summary>
            public DataSet VratData(int start, int odRadku, int count, NastaveniGridu nastaveni)
            {
                DataSet ds = new DataSet();
                DataTable t = ds.Tables.Add();
                t.Columns.Add("kod", typeof(int));
                t.Columns.Add("znacka", typeof(string));
                // Example: odRadku 1 with count 20 of 30 gives keys 1…20, and odRadku 21 with
                // count -1 gives 21…30.
                for (int kod = odRadku; kod <= pocet && (count < 0 || kod < odRadku + count); kod++)
                    t.Rows.Add(kod, "H" + kod);
                return ds;
            }

            public int VratPoziciPolozkyVTabulce(string sloupec, string polozka, NastaveniGridu nastaveni)
            {
                return -1;
            }
        }

        private static XGrid SeznamVOkne(Form okno, int pocet)
        {
            // Paging with 20 prefetched lines, so a 30-item list first shows 20 rows.
            XGrid grid = new XGrid { Dock = DockStyle.Fill, ZobrazitCheckboxy = true, PagingEnabled = true, PrereadLines = 20 };
            okno.Controls.Add(grid);
            okno.Show();
            grid.NastavArgumenty(new SeznamPolozek(pocet), "dz_hmoty23032011");
            return grid;
        }

        /// <summary>
        /// Obnovení seznamu datové základny (FormDZ po uložení položky: vyberUloz, Obnov, vyberNacti)
        /// nechá zaškrtnuté tytéž položky; hledání dočte i dosud nenačtené stránky.
        /// </summary>
        [Fact]
        public void SeznamDZ_ObnoveniPodrziZaskrtnutePolozky()
        {
            using (Form okno = new Form())
            {
                XGrid grid = SeznamVOkne(okno, 30);
                Assert.Equal(20, grid.PocetRadku);
                DataTable t = grid.DataSet.Tables[0];
                // Marks rows 1 and 4, which hold keys 2 and 5.
                t.Rows[1]["xgrid_oznaceno"] = true;
                t.Rows[4]["xgrid_oznaceno"] = true;

                System.Collections.ArrayList oznacene = new System.Collections.ArrayList();
                // Stores the marked keys. Obnov clears the marks, and vyberNacti must restore them
                // by key.
                grid.vyberUloz(oznacene);
                grid.Obnov();
                Assert.Empty(grid.vyberVratOznacene());
                grid.vyberNacti(oznacene);

                Assert.Equal(new object[] { 2, 5 }, grid.vyberVratOznacene().ToArray());
                // Loading all remaining pages brings the count to 30.
                grid.doplnDataSetVsechny();
                Assert.Equal(30, grid.PocetRadku);
            }
        }

        /// <summary>
        /// Posun na nalezený řádek (hledání ve FormDZ, GenerateRowColChanged) ohlásí změnu řádku
        /// s klíčem položky, podle kterého FormDZ najde uzel a otevře editor.
        /// </summary>
        [Fact]
        public void SeznamDZ_PosunNaNalezenyRadekHlasiKlicPolozky()
        {
            using (Form okno = new Form())
            {
                XGrid grid = SeznamVOkne(okno, 30);
                object klic = null;
                grid.RowColChanged += delegate(object s, XGrid.SelectEventArgs e) { klic = e.klic; };

                // Row index 6 holds key 7, because keys start at 1.
                grid.GenerateRowColChanged(6);

                Assert.Equal(7, klic);
                Assert.Equal(7, grid.KodVybranehoRadku);
            }
        }

        /// <summary>
        /// Zrušení filtrů seznamu (FormDZ.zkusSmazatFiltry) vymaže texty filtrů; CiselnikDZ se to
        /// dozví jen jednou (pak smaže i svůj filtr PKV).
        /// </summary>
        [Fact]
        public void SeznamDZ_ZruseniFiltruSeOhlasiJednou()
        {
            using (Form okno = new Form())
            {
                // Five items are enough; the test concerns only the filter state.
                XGrid grid = SeznamVOkne(okno, 5);
                grid.NastavFiltr("znacka", "H3");
                Assert.True(grid.FiltryExistuji());

                grid.SmazFiltry();

                Assert.False(grid.FiltryExistuji());
                // The removal flag reads true once and then resets, so a second read gives false.
                Assert.True(grid.ButtonFilterRemoveBylStisknut());
                Assert.False(grid.ButtonFilterRemoveBylStisknut());
            }
        }

        private static DataSet Uzivatele()
        {
            DataTable t = new DataTable("Table");
            t.Columns.Add("kod", typeof(int));
            t.Columns.Add("jmeno", typeof(string));
            t.Columns.Add("cteni", typeof(bool));
            t.Columns.Add("zapis", typeof(bool));
            // User 21 reads only and user 22 reads and writes; the test gives 21 write rights.
            t.Rows.Add(21, "Novák", true, false);
            t.Rows.Add(22, "Svoboda", true, true);
            DataSet ds = Tabulky(t);
            // AcceptChanges makes the rows Unchanged, so only a later edit marks a row Modified.
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>
        /// Práva k datové základně (fDatovaZakladna, tlačítko práv): OK zapíše serveru jen
        /// uživatele, kterým se práva změnila; správce se nemění.
        /// </summary>
        [Fact]
        public void PravaDZ_OKZapiseJenZmenenaPrava()
        {
            Modul<ImodulSpravce> spravce = new Modul<ImodulSpravce>();
            DataSet uzivatele = Uzivatele();
            DataSet zapsano = null;
            // The same instance is returned on every call; the test edits it and expects that edit
            // in the write.
            spravce.Odpovedi["VratSeznamUzivatelu"] = a => uzivatele;
            spravce.Odpovedi["NastavPracovnikoviPrava"] = a => { zapsano = (DataSet)a[2]; return true; };
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                // 9 is the node code, which comes back in the handover arguments.
                using (UpravaPrav okno = new UpravaPrav(9, TYP_UZLU.SPOLECNADZ, null, false))
                {
                    okno.Show();
                    uzivatele.Tables[0].Rows[0]["zapis"] = true;

                    typeof(UpravaPrav).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(okno, new object[] { null, EventArgs.Empty });

                    // Only user 21 was edited, so the write holds one row, and no administrator
                    // change is made.
                    Assert.Single(zapsano.Tables[0].Rows);
                    Assert.Equal(21, zapsano.Tables[0].Rows[0]["kod"]);
                    Assert.Equal(true, zapsano.Tables[0].Rows[0]["zapis"]);
                    Assert.False(okno.NovySpravce);
                    Assert.DoesNotContain("NastavSpravce", spravce.Volani);
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
            }
        }

        /// <summary>Předání správy vybranému uživateli: server nastaví správce a volající se to dozví (NovySpravce).</summary>
        [Fact]
        public void PravaDZ_PredaniSpravyVybranemuUzivateli()
        {
            Modul<ImodulSpravce> spravce = new Modul<ImodulSpravce>();
            object[] predano = null;
            // A fresh set per call; this test changes no rights.
            spravce.Odpovedi["VratSeznamUzivatelu"] = a => Uzivatele();
            spravce.Odpovedi["NastavSpravce"] = a => { predano = a; return true; };
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                using (UpravaPrav okno = new UpravaPrav(9, TYP_UZLU.SPOLECNADZ, null, false))
                {
                    okno.Show();
                    DataGridView grid = (DataGridView)typeof(UpravaPrav)
                        .GetField("grid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
                    // Making row 1 current selects user 22 as the new administrator.
                    grid.CurrentCell = grid.Rows[1].Cells[1];

                    typeof(UpravaPrav).GetMethod("btnPredat_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(okno, new object[] { null, EventArgs.Empty });

                    // The handover carries node code, node type and user key, in that order.
                    Assert.Equal(new object[] { 9, TYP_UZLU.SPOLECNADZ, 22 }, predano);
                    Assert.True(okno.NovySpravce);
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
            }
        }

        /// <summary>
        /// Import ODIS (ImportODIS, přechod na druhou stránku načte složku): řádek položek prací bez ceny
        /// se ohlásí jako chyba řádku a načtení doběhne.
        /// </summary>
        [Fact]
        public void ImportODIS_RadekPraciBezCenyJeChybouRadku()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            // Every query returns one empty table.
            dz.Odpovedi["SpustPrikaz"] = a => Tabulky(new DataTable());
            // A unique temporary folder, so parallel or repeated runs do not share files.
            string slozka = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // The import is expected to find the work-items file by this name in the chosen
            // folder.
            string soubor = slozka + @"\Polozky prací.csv";
            // 25 tab-separated fields of "1"; emptying index 9 makes the row one without a price.
            string[] pole = Enumerable.Repeat("1", 25).ToArray();
            pole[9] = "";
            System.IO.Directory.CreateDirectory(slozka);
            System.IO.File.WriteAllText(soubor, "hlavička\r\n" + string.Join("\t", pole) + "\r\n", System.Text.Encoding.GetEncoding(1250));
            try
            {
                using (AspeClient.DatoveZakladny.ExportImport.ImportODIS okno = new AspeClient.DatoveZakladny.ExportImport.ImportODIS(dz.Rozhrani))
                {
                    // The folder is placed straight into the dialog's SelectedPath, so no dialog
                    // is shown.
                    Pole<FolderBrowserDialog>(okno, "folderBrowserDialog1").SelectedPath = slozka;

                    Zavolej(okno, "NactiData");

                    // The error must be recorded, and loading still returns.
                    Assert.True(Pole<bool>(okno, "nalezenyChyby"));
                    Assert.Contains("Chyba na řádku: 2", Pole<List<string>>(okno, "zprava"));
                }
            }
            finally
            {
                System.IO.File.Delete(soubor);
                // Recursive delete removes the folder together with anything the import left
                // there.
                System.IO.Directory.Delete(slozka, true);
            }
        }

        /// <summary>
        /// Nový uzel agregace (FormDZ, ZmenaAgregace.ZmenData bez dialogu): uložení založí uzel a jeho
        /// jazykový řádek se zadaným názvem.
        /// </summary>
        [Fact]
        public void ZmenaAgregace_NovyUzelZapiseZadanyNazev()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            // Builds a table with one empty row. Mark and name are strings and all other columns
            // ints.
            Func<string, DataTable> radek = jmeno =>
            {
                DataTable t = new DataTable(jmeno);
                foreach (string s in new[] { "kod", "k_predch", "k_jazyk", "k_str_dz", "znacka", "nazev", "k_kv" })
                    t.Columns.Add(s, s == "znacka" || s == "nazev" ? typeof(string) : typeof(int));
                t.Rows.Add(t.NewRow());
                return t;
            };
            // The empty record's table is named after the table asked for.
            dz.Odpovedi["VratPrazdnouVetu"] = a => Tabulky(radek((string)a[0]));
            dz.Odpovedi["ZalozAgregaci"] = a => 9;
            Modul<AspeServer.Interface.IDatoveZakladny> uzel = new Modul<AspeServer.Interface.IDatoveZakladny>();
            DataTable koren = radek("d_str_dz");
            koren.Rows[0]["kod"] = 3;
            // Without arguments it returns an empty node template plus a row-less language table.
            // With arguments it returns a copy of root 3; copying is needed because one DataTable
            // cannot sit in two DataSets.
            uzel.Odpovedi["VratVlastnosti"] = a => a.Length == 0
                ? Tabulky(radek("d_str_dz"), radek("d_str_dz_jazyk").Clone())
                : Tabulky(koren.Copy());
            dz.Odpovedi["VratDatovouZakladnu"] = a => uzel.Rozhrani;
            object zapsano = null;
            // Captures the name in the first table and echoes the DataSet back as the created
            // record.
            dz.Odpovedi["VytvorNovouVetu"] = a => { zapsano = ((DataSet)a[0]).Tables[0].Rows[0]["nazev"]; return a[0]; };
            Modul<ImodulSpravce> spravce = new Modul<ImodulSpravce>();
            spravce.Odpovedi["VratModulDatoveZakladny"] = a => dz.Rozhrani;
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            AspeClient.DatoveZakladny.SharedObjectsDZ.ResetModulyDatoveZakladny();
            try
            {
                using (AspeClient.DatoveZakladny.FormDZ formDZ = new AspeClient.DatoveZakladny.FormDZ())
                using (AspeClient.DatoveZakladny.ZmenaAgregace okno = new AspeClient.DatoveZakladny.ZmenaAgregace())
                {
                    // as ZmenData(-1, 3, 3, formDZ) does before it shows the dialog
                    Nastav(okno, "_formDZ", formDZ);
                    Nastav(okno, "kod", -1);
                    Nastav(okno, "_parent", 3);
                    Nastav(okno, "_kodDZ", 3);
                    // Loads the empty record before the name is set, so the typed name is what
                    // gets saved.
                    Zavolej(okno, "nactiData");
                    Pole<AspeClient.SdileneCtrls.C1Ex.C1ExTextBox>(okno, "cbNazev").Value = "Zemní práce";

                    // true asks ulozData to store the record; success is reported as true.
                    Assert.True((bool)Zavolej(okno, "ulozData", true));

                    Assert.Equal("Zemní práce", zapsano);
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
                AspeClient.DatoveZakladny.SharedObjectsDZ.ResetModulyDatoveZakladny();
            }
        }

        /// <summary>
        /// Hledání v seznamu okna datových základen (FormDZ, pole hledání nad gridem): text, který je jen
        /// v posledním textovém sloupci (tady jediném, znacka), se najde.
        /// </summary>
        [Fact]
        public void HledaniDZ_NajdeTextVPoslednimTextovemSloupci()
        {
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = new Modul<ImodulSpravce>().Rozhrani;
            try
            {
                using (AspeClient.DatoveZakladny.FormDZ okno = new AspeClient.DatoveZakladny.FormDZ())
                {
                    // Keys 1…30 give marks H1…H30, and "H7" is contained only in H7.
                    Pole<XGrid>(okno, "xGrid1").NastavArgumenty(new SeznamPolozek(30), "dz_hmoty23032011");
                    Pole<AspeClient.SdileneCtrls.MR.xgrid.Hledani>(okno, "vyhl").box.Text = "H7";

                    // Called with null sender and arguments, as an event with nothing attached
                    // would be; no messages may result.
                    Assert.Empty(Modul027Tests.Hlaseni(() => Zavolej(okno, "vyhl_Vyhledano", null, null)));

                    Assert.Equal(new[] { 7 }, Pole<List<int>>(okno, "indexyRadku"));
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
            }
        }

        /// <summary>
        /// Specifikace agregace (fAgregace, záložka specifikací s tlačítky Nová a Smazat nad gridem): po smazání načtené
        /// specifikace přidá Nová řádek s kódem pod nejnižším dosavadním, smazaný řádek zůstane k zápisu serveru.
        /// </summary>
        [Fact]
        public void SpecifikaceAgregace_PoSmazaniNacteneSpecifikacePridaNovou()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            // Writes 4 and 0 into argument slots 1 and 2. The 4 matches the row's k_specifikace.
            dz.Odpovedi["ParametrySpecifikace"] = a => { a[1] = 4; a[2] = 0; return null; };
            DataTable spec = new DataTable("d_vazby_spec_predpis");
            foreach (string s in new[] { "kod", "k_specifikace", "specifikace", "koeficient" })
                spec.Columns.Add(s, s == "specifikace" ? typeof(string) : s == "koeficient" ? typeof(decimal) : typeof(int));
            spec.Rows.Add(5, 4, "Beton C25", 1m);
            using (AspeClient.DatoveZakladny.fAgregace okno = new AspeClient.DatoveZakladny.fAgregace())
            {
                // as nactiData leaves the form for an item of base 3 whose record brings one specification
                Nastav(okno, "modulDZ", dz.Rozhrani);
                Nastav(okno, "kodDZ", 3);
                Nastav(okno, "ds", Tabulky(spec));
                // the breakdown grid's designer columns are not in the form's resources; tbChanged (nastavVykon) reads these
                foreach (string s in new[] { "typ_dodavatel", "dodavatel", "vymera-faktor", "faktor", "typ_ciselniku" })
                    Pole<C1.Win.C1FlexGrid.C1FlexGrid>(okno, "cfgStrukt").Cols.Add().Name = s;
                // true loads the specification grid from ds; the caption check follows.
                Zavolej(okno, "ZobrazGridSpecifikaci", true);
                C1.Win.C1FlexGrid.C1FlexGrid mrizka = Pole<C1.Win.C1FlexGrid.C1FlexGrid>(okno, "c1FlexGrid1");
                Assert.Equal("strSpecifikace", mrizka.Cols["specifikace"].Caption);
                // Row 1 is the loaded specification row under the header, and the delete acts on
                // it.
                mrizka.Row = 1;
                // Raises the toolbar handler with the form's own button object, as a click would.
                Action<string> klikni = tlacitko => Zavolej(okno, "toolBar1_ButtonClick", null, new ToolBarButtonClickEventArgs(Pole<System.Windows.Forms.ToolBarButton>(okno, tlacitko)));

                klikni("tbDelete");
                klikni("tbNew");

                DataTable t = Pole<DataTable>(okno, "dtSpecifikace");
                // The deleted row stays in the table in Deleted state.
                Assert.Equal(DataRowState.Deleted, t.Rows[0].RowState);
                // Select() with no arguments skips Deleted rows, so Single sees only the new row.
                DataRow nova = Assert.Single(t.Select());
                // The new row is expected with key -1, akce 2 and coefficient 1.
                Assert.Equal(new object[] { -1, 2, 1m }, new[] { nova["kod"], nova["akce"], nova["koeficient"] });
            }
        }

        /// <summary>
        /// Nová datová základna (FormDZ, editor fDatovaZakladna po výběru nového uzlu): záznam je od začátku
        /// změněný a lišta to ukáže, takže další "Nový" je vypnutý, dokud se neuloží.
        /// </summary>
        [Fact]
        public void NovaDatovaZakladna_ListaUkazeZmenenyZaznam()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            // Builds a one-row DataSet; mark, name and combined columns are strings, and the rest
            // ints.
            Func<string, string[], DataSet> radek = (jmeno, sloupce) =>
            {
                DataTable t = new DataTable(jmeno);
                foreach (string s in sloupce)
                    t.Columns.Add(s, s == "znacka" || s == "nazev" || s == "znackanazev" ? typeof(string) : typeof(int));
                t.Rows.Add(t.NewRow());
                return Tabulky(t);
            };
            dz.Odpovedi["VratKorenoveZakladny"] = a => radek("t", new[] { "kod", "znackanazev" });
            dz.Odpovedi["SpustPrikaz"] = a => radek("t", new[] { "kod", "znackanazev" });
            // Gives a different empty record for the base table and for its language table.
            dz.Odpovedi["VratPrazdnouVetu"] = a => (string)a[0] == "d_str_dz"
                ? radek("d_str_dz", new[] { "kod", "znacka", "nazev", "k_kv", "k_str_dz_specifikace", "k_specifikace" })
                : radek("d_str_dz_jazyk", new[] { "kod", "k_jazyk", "nazev" });
            Modul<ImodulSpravce> spravce = new Modul<ImodulSpravce>();
            spravce.Odpovedi["VratModulDatoveZakladny"] = a => dz.Rozhrani;
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            AspeClient.DatoveZakladny.SharedObjectsDZ.ResetModulyDatoveZakladny();
            try
            {
                using (AspeClient.DatoveZakladny.FormDZ okno = new AspeClient.DatoveZakladny.FormDZ())
                {
                    // The editor needs its owning FormDZ for the toolbar it updates.
                    AspeClient.DatoveZakladny.fDatovaZakladna editor = new AspeClient.DatoveZakladny.fDatovaZakladna { hlavni = okno };
                    okno.tabPage1.Controls.Add(editor);
                    // Codes -1 mark a base that does not exist yet.
                    TreeNode uzel = new TreeNode { Tag = new AspeClient.DatoveZakladny.stNodAgr(-1, -1, "", "", "", AspeClient.DatoveZakladny._typUzlu.DatovaZakladna) };
                    editor.Tag = uzel.Tag;

                    editor.forceNacti(uzel);

                    // The new record counts as changed straight away, so "New" must be disabled.
                    Assert.True(editor.ZMENENO);
                    Assert.False(Pole<ToolStripButton>(okno, "c1MenuNovy1").Enabled);
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
                AspeClient.DatoveZakladny.SharedObjectsDZ.ResetModulyDatoveZakladny();
            }
        }

        /// <summary>
        /// Specifikace agregace (fAgregace): opakované načtení, když data položky už tabulku specifikací
        /// nemají, nespadne a záložku specifikací skryje.
        /// </summary>
        [Fact]
        public void SpecifikaceAgregace_NacteniBezTabulkySpecifikaciSkryjeZalozku()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            dz.Odpovedi["ParametrySpecifikace"] = a => { a[1] = 4; a[2] = 0; return null; };
            DataTable spec = new DataTable("d_vazby_spec_predpis");
            // The specification table has only a key column.
            spec.Columns.Add("kod", typeof(int));
            using (AspeClient.DatoveZakladny.fAgregace okno = new AspeClient.DatoveZakladny.fAgregace())
            {
                Nastav(okno, "modulDZ", dz.Rozhrani);
                Nastav(okno, "kodDZ", 3);
                Nastav(okno, "ds", Tabulky(spec));
                Zavolej(okno, "ZobrazGridSpecifikaci", true);

                // The repeated load is the case under test; it must not throw.
                Zavolej(okno, "ZobrazGridSpecifikaci", true);

                // Afterwards no specification table is held and the tab is removed from the tab
                // control.
                Assert.Null(Pole<DataTable>(okno, "dtSpecifikace"));
                Assert.DoesNotContain(Pole<TabPage>(okno, "tabPage5"), Pole<TabControl>(okno, "tabControl1").TabPages.Cast<TabPage>());
            }
        }

        /// <summary>
        /// Aktualizace dle číselníků (FormDZ, nabídka Akce) na prázdném stromu, kde není vybraný uzel:
        /// otevře se dialog aktualizace bez označených řádků.
        /// </summary>
        [Fact]
        public void AktualizaceDleCiselniku_NaPrazdnemStromuOtevreDialog()
        {
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = new Modul<ImodulSpravce>().Rozhrani;
            List<string> okna = new List<string>();
            try
            {
                using (AspeClient.DatoveZakladny.FormDZ okno = new AspeClient.DatoveZakladny.FormDZ())
                using (Timer zavri = new Timer { Interval = 200 })
                {
                    zavri.Tick += delegate
                    {
                        // Copied with ToList first, because closing a form changes
                        // Application.OpenForms during the loop. Each closed modal form's type
                        // name is recorded.
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { okna.Add(f.GetType().Name); f.Close(); }
                    };
                    zavri.Start();

                    // Blocks until the timer closes the modal dialog it opens; the menu item is
                    // the sender.
                    Zavolej(okno, "c1CommandHolder1_CommandClick", Pole<ToolStripMenuItem>(okno, "c1AktualizaceDleCis1"), null);
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
            }
            // Exactly one modal window, the update dialog, must have opened.
            Assert.Equal(new[] { "fAktualizaceDleCis" }, okna);
        }

        private static IEnumerable<object> ToArray(ComboBox.ObjectCollection polozky)
        {
            // Yields the items lazily; the caller collects them into a list.
            foreach (object o in polozky)
                yield return o;
        }

        /// <summary>
        /// Import datové základny z XML: uživatel vybere soubor a klikne na Zkontrolovat. Kontroluje se
        /// vybraný soubor (správný projde, poškozený hlásí chybu XML), ne pevná cesta na disku C.
        /// </summary>
        [Fact]
        public void ImportXml_KontrolaCteVybranySoubor()
        {
            string spravny = System.IO.Path.GetTempFileName();
            string poskozeny = System.IO.Path.GetTempFileName();
            try
            {
                // One well-formed document and one cut off inside an element.
                System.IO.File.WriteAllText(spravny, "<Datovky><c_mj kod=\"1\"/></Datovky>");
                System.IO.File.WriteAllText(poskozeny, "<Datovky><c_mj>");
                using (AspeClient.DatoveZakladny.fXMLImport okno = new AspeClient.DatoveZakladny.fXMLImport(null))
                {
                    // This lookup box holds the chosen file's path.
                    AspeClient.modulCiselniky.ucAutoLookUpTextBox soubor = Pole<AspeClient.modulCiselniky.ucAutoLookUpTextBox>(okno, "uctbMJ");
                    soubor.likeTextBox.Text = spravny;
                    // The first check of the valid file must not throw.
                    Zavolej(okno, "button2_Click", okno, EventArgs.Empty);

                    soubor.likeTextBox.Text = poskozeny;
                    // The exception from the check arrives wrapped by reflection; its inner
                    // exception must be an XmlException.
                    TargetInvocationException chyba = Assert.Throws<TargetInvocationException>(() => Zavolej(okno, "button2_Click", okno, EventArgs.Empty));
                    Assert.IsAssignableFrom<System.Xml.XmlException>(chyba.InnerException);
                }
            }
            finally
            {
                System.IO.File.Delete(spravny);
                System.IO.File.Delete(poskozeny);
            }
        }
    }
}
