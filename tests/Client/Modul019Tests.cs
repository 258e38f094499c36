/*
 * Drives the client's Aspe tab (module 019) one task at a time: list filters, variant copy,
 * imports from XML and Excel, the bulk unit merge, contract detail tabs and the grid cell editors.
 * Most tests put Server<T> proxies into the static server references through SeServerem and then
 * check the calls each proxy recorded in Volani. Where a test targets a single handler, the form
 * is created without running its constructor, and the fields that handler needs are set through
 * the reflection helpers Pole, Nastav and Zavolej. FirmaBezDatabaze replaces the server's static
 * administrator with one whose database never answers, so any member that reaches SQL throws
 * NepripojenoKSQLDB. The static swaps are undone in finally blocks or in Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Akce;
using AspeClient.modulAspe.HromadneAkce;
using AspeClient.modulAspe.Komponenty.UdajeZakazka;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeServer.Jadro;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Modul 019 (záložka Aspe) úlohu po úloze: import rozpočtu, hromadná akce, údaje zakázky. Server
    /// zastupuje proxy, která odpovídá podle jména metody a zapisuje volání, nebo jeho třída v procesu.
    /// SQL Server tu neběží: firma, jejíž databáze neodpovídá (port 1), ukazuje, že člen jde do databáze.
    /// </summary>
    public class Modul019Tests
    {
        /// <summary>Kolekce v zapsaných voláních jako "a|b".</summary>
        private class Server<T> : global::AspeTests.Client.Server<T> { public Server() { OddelovacKolekce = "|"; ZavorkyKolekce = false; } }

        /// <summary>
        /// Covers public and non-public instance members, so the helpers can reach private controls
        /// and handlers. Static members are not found with these flags, and neither are private
        /// members declared on a base type of the runtime type.
        /// </summary>
        private const BindingFlags Vse = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Reads an instance field by name and casts it to T. GetField returns null for an unknown
        /// name, so a renamed field shows up here as a NullReferenceException and not as a failed
        /// assert.
        /// </summary>
        private static T Pole<T>(object o, string jmeno) => (T)o.GetType().GetField(jmeno, Vse).GetValue(o);
        /// <summary>
        /// Writes a private field by name. The value has to be assignable to the field's type, or
        /// FieldInfo.SetValue throws ArgumentException.
        /// </summary>
        private static void Nastav(object o, string jmeno, object hodnota) => o.GetType().GetField(jmeno, Vse).SetValue(o, hodnota);
        /// <summary>
        /// Calls a method by name with the given arguments. An overloaded name makes GetMethod
        /// throw AmbiguousMatchException. An exception thrown inside the target reaches the caller
        /// wrapped in TargetInvocationException, which is why the database-error tests call their
        /// members directly and not through this helper.
        /// </summary>
        private static object Zavolej(object o, string metoda, params object[] args) => o.GetType().GetMethod(metoda, Vse).Invoke(o, args);

        /// <summary>Spustí akci se správcem a modulem Aspe zastoupenými proxy.</summary>
        private static void SeServerem(Server<ImodulSpravce> spravce, Server<ImodulAspe> aspe, Action akce)
        {
            // The original references are captured before the swap so the finally block can put
            // them back.
            ImodulSpravce puvodniSpravce = SdileneObjekty.ModulASPESpravce;
            ImodulAspe puvodniAspe = GlobalObj.modulAspeI;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            GlobalObj.modulAspeI = aspe.Rozhrani;
            // If an assert inside the action fails, control still reaches finally, so the next
            // test sees the original administrator and Aspe module.
            try { akce(); }
            finally { SdileneObjekty.ModulASPESpravce = puvodniSpravce; GlobalObj.modulAspeI = puvodniAspe; }
        }

        /// <summary>Útvar 5, kořen stromu útvarů; jeho vlastnosti jsou prázdné tabulky se žádanými sloupci.</summary>
        private static Server<IUtvar> KorenovyUtvar()
        {
            // The proxy is keyed by method name, so a property is answered under its getter name,
            // here get_KodVety.
            Server<IUtvar> utvar = new Server<IUtvar>();
            // Gives the root unit code 5.
            utvar.Odpovedi["get_KodVety"] = a => 5;
            // VratVlastnosti receives the wanted column names as its first argument. The reply
            // contains exactly those columns and no rows: asking for {"znacka","nazev"} returns an
            // empty table with two string columns.
            utvar.Odpovedi["VratVlastnosti"] = a => { DataSet ds = new DataSet(); DataTable t = ds.Tables.Add(); foreach (string c in (string[])a[0]) t.Columns.Add(c); return ds; };
            return utvar;
        }

        /// <summary>Okno kopie varianty (KopirovaniVarianty) nad prvkem, otevřené ze záložky Aspe se stromem od útvaru utvar.</summary>
        private static void VOknuKopieVarianty(Server<IUtvar> utvar, Server<IVarianta> var, Server<ImodulSpravce> spravce, IPrvek prvek, NODEDATA uzel,
            Action<AspeClient.modulAspe.Komponenty.KopirovaniVarianty> akce)
        {
            // Every data command the variant runs gets back one empty table that has a single int
            // column kod.
            var.Odpovedi["ProvedPrikazVracejiciData"] = a => { DataSet ds = new DataSet(); ds.Tables.Add().Columns.Add("kod", typeof(int)); return ds; };
            // An empty settings element is returned as the default configuration.
            spravce.Odpovedi["VratVychoziKonfiguraci"] = a => "<AspeModulSettings/>";
            // The Aspe module proxy answers VratRootUtvar with the unit passed in, which becomes
            // the root of the tab's tree.
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            aspe.Odpovedi["VratRootUtvar"] = a => utvar.Rozhrani;
            // The static colour list is given a new, empty ArrayList before the tab control is
            // built.
            GlobalObj.BarvaUtvaruDleUrovne = new ArrayList();
            // The tab control and the dialog are created inside SeServerem so that their
            // constructors already see the proxies. Both are disposed before the original
            // references are restored.
            SeServerem(spravce, aspe, () =>
            {
                // The dialog is opened from the Aspe tab (its list grid gives the marked contracts).
                using (new modulAspeControl())
                using (AspeClient.modulAspe.Komponenty.KopirovaniVarianty okno = new AspeClient.modulAspe.Komponenty.KopirovaniVarianty(prvek, uzel))
                    akce(okno);
            });
        }

        /// <summary>
        /// Seznam staveb (modulAspeControl, záložka seznamu dle výběru): stavba ve stromu útvaru nechá server
        /// filtrovat seznam stavbami útvaru, zaškrtnutými stavy a uživatelem; vypnutý filtr "možné" jde jako 0.
        /// </summary>
        [Fact]
        public void SeznamStaveb_ServerDostaneUtvarStavyAUzivatele()
        {
            // The current user is 4, and 4 appears as the last value of the expected filter array.
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["get_KodAktualnihoUzivatele"] = a => 4;
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            // The list grid proxy gives the refresh an empty appearance and an empty data set with
            // a kod column, enough for the control to bind.
            Server<Ixgrid> seznam = new Server<Ixgrid>();
            seznam.Odpovedi["VratVzhled"] = a => new VzhledGridu();
            seznam.Odpovedi["VratData"] = a => { DataSet ds = new DataSet(); ds.Tables.Add().Columns.Add("kod", typeof(int)); return ds; };
            aspe.Odpovedi["VratIModifiedXGridModulAspe"] = a => seznam.Rozhrani;
            SeServerem(spravce, aspe, () =>
            {
                // A real modulAspeControl is built with the proxies in place.
                using (modulAspeControl modul = new modulAspeControl())
                {
                    // The parent node is of type PROVADENI with code 5. Its code is the unit value
                    // expected first in the filter.
                    TreeNode utvar = new TreeNode("U") { Tag = new NODEDATA(TYP_UZLU.PROVADENI, 5) };
                    TreeNode stavba = new TreeNode("S");
                    // The node data points back at its own tree node through uzel.
                    stavba.Tag = new NODEDATA(TYP_UZLU.ROZPOCET_V_ZAKAZCE, 7) { uzel = stavba };
                    utvar.Nodes.Add(stavba);
                    // The contract details object is created without its constructor. Only
                    // _iKodZakazky is set, to 7, the same code as the building node.
                    modul.udajeZakazka = (UdajeZakazka)FormatterServices.GetUninitializedObject(typeof(UdajeZakazka));
                    modul.udajeZakazka._iKodZakazky = 7;
                    // oldNode is set to the node being refreshed.
                    Nastav(modul, "oldNode", stavba);
                    // The "možné" command is unchecked, which should put 0 into the second slot of
                    // the filter.
                    Pole<C1.Win.C1Command.C1Command>(modul, "c1Command1_mozne").Checked = false;
                    // Calls the private refresh with the node's NODEDATA as its only argument.
                    Zavolej(modul, "RefreshXGridStavba", stavba.Tag);
                }
            });
            // Expected call: node type RATING, then the filter array joined by "|" (unit 5, 0 for
            // the unchecked "možné", three 1s for the ticked states, user 4), then an empty third
            // argument.
            Assert.Contains("NastavProFiltrovani(" + TYP_UZLU.RATING + ",5|0|1|1|1|4,)", aspe.Volani);
        }

        /// <summary>
        /// Smluvní vztahy VELNEVIO: uživatel změní šířku sloupce, ale rozvržení gridu uložené není a server žádné
        /// výchozí nevrátí; rozvržení se nezapíše a obsluha už nespadne na null.
        /// </summary>
        [Fact]
        public void SmluvniVztahy_ZmenaSirkySloupceBezUlozenehoRozvrzeniNespadne()
        {
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // The control is created without its constructor, so it has only the fields set below.
            AspeClient.modulAspe.Komponenty.ucVELNEVIO velnevio = (AspeClient.modulAspe.Komponenty.ucVELNEVIO)FormatterServices.GetUninitializedObject(typeof(AspeClient.modulAspe.Komponenty.ucVELNEVIO));
            // Stops the finalizer from running later on an object whose constructor never ran.
            GC.SuppressFinalize(velnevio);
            using (QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport grid = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport())
            {
                // An empty XmlDocument means there is no saved grid layout to find or update.
                Nastav(velnevio, "xmlDocConfig", new System.Xml.XmlDocument());
                // The handler gets this grid as its sender and as the control's grid field.
                Nastav(velnevio, "c1FGRMS_SmluvniVztahy", grid);
                // The administrator proxy has no answer for VratVychoziKonfiguraci, so the handler
                // gets no default layout from it. The test passes if the resize handler returns
                // without throwing.
                SeServerem(spravce, new Server<ImodulAspe>(), () =>
                    Zavolej(velnevio, "c1FGRMS_SmluvniVztahy_AfterResizeColumn", grid, new C1.Win.C1FlexGrid.RowColEventArgs(0, 1)));
            }
            // Shows that the handler still asked the server for the grid's default configuration,
            // under this name.
            Assert.Contains("VratVychoziKonfiguraci(ConfigSmluvniVztahyVELNEVIOGridFinRMS5)", spravce.Volani);
        }

        /// <summary>
        /// Seznamy podle uzlu stromu útvarů (RefreshXGridDleVyberu): útvar a varianta dostanou od serverového
        /// modulu Aspe (VratJmenoKonfigurace) svůj vzhled a od jeho gridu (modifiedXGridModulAspe) svůj filtr:
        /// útvary pod nadřízeným útvarem s uživatelem ve vzhledu, varianty zakázky.
        /// </summary>
        [Fact]
        public void SeznamyUtvaruAVariant_ServerDaVzhledAFiltr()
        {
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["get_KodAktualnihoUzivatele"] = a => 4;
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            Server<Ixgrid> seznam = new Server<Ixgrid>();
            seznam.Odpovedi["VratVzhled"] = a => new VzhledGridu();
            seznam.Odpovedi["VratData"] = a => { DataSet ds = new DataSet(); ds.Tables.Add().Columns.Add("kod", typeof(int)); return ds; };
            aspe.Odpovedi["VratIModifiedXGridModulAspe"] = a => seznam.Rozhrani;
            // The real server-side modulAspe is created without its constructor. Only
            // VratJmenoKonfigurace is called on it.
            global::AspeServer.Jadro.modulAspe server = (global::AspeServer.Jadro.modulAspe)FormatterServices.GetUninitializedObject(typeof(global::AspeServer.Jadro.modulAspe));
            List<string> vzhledy = new List<string>(), filtry = new List<string>();
            // The proxy hands the node type to the real server method, records the configuration
            // name it returns in vzhledy, and passes it back to the client.
            aspe.Odpovedi["VratJmenoKonfigurace"] = a => { string v = server.VratJmenoKonfigurace((TYP_UZLU)a[0]); vzhledy.Add(v); return v; };
            // The filter is worked out by a real modifiedXGridModulAspe, so the test checks the
            // grid's own filter text rather than just the arguments it received.
            aspe.Odpovedi["NastavProFiltrovani"] = a =>
            {
                // The grid is built with null as its constructor argument.
                modifiedXGridModulAspe grid = new modifiedXGridModulAspe(null);
                grid.NastavProFiltrovani((TYP_UZLU)a[0], (object[])a[1]);
                // Records the filter string and the XML configuration parameters, joined by ";".
                // The "{0}" template shows which values are inserted into the XML.
                filtry.Add(Zavolej(grid, "SestavRetezecFiltrovacichSloupcu", (NastaveniGridu)null) + ";" + Zavolej(grid, "DoplnXMLKonfiguraciParametry", "{0}"));
                return null;
            };
            // The using without braces covers the SeServerem statement, so the database-less
            // administrator is in place for the whole refresh and is removed afterwards.
            using (new FirmaBezDatabaze())
            SeServerem(spravce, aspe, () =>
            {
                using (modulAspeControl modul = new modulAspeControl())
                {
                    // The root unit has code 2. It is the predecessor of unit 5, and 2 is the
                    // value expected in the unit filter.
                    TreeNode koren = new TreeNode("U0") { Tag = new NODEDATA(TYP_UZLU.utvary, 2) };
                    TreeNode utvar = new TreeNode("U1");
                    // The chain is unit 5, then contract 7, then variant 9. Each node data points
                    // back at its node.
                    utvar.Tag = new NODEDATA(TYP_UZLU.utvary, 5) { uzel = utvar };
                    TreeNode zakazka = new TreeNode("Z");
                    zakazka.Tag = new NODEDATA(TYP_UZLU.zakazky, 7) { uzel = zakazka };
                    TreeNode varianta = new TreeNode("V");
                    varianta.Tag = new NODEDATA(TYP_UZLU.varianty, 9) { uzel = varianta };
                    koren.Nodes.Add(utvar);
                    utvar.Nodes.Add(zakazka);
                    zakazka.Nodes.Add(varianta);
                    // The nodes go into the tab's real unit tree, which RefreshXGridDleVyberu
                    // reads for the selected node.
                    AspeClient.modulAspe.Komponenty.TreeViewScroll strom = modul.stromUtvary1.treeUtvary;
                    strom.Nodes.Add(koren);
                    modul.udajeUtvar = (UdajeUtvar)FormatterServices.GetUninitializedObject(typeof(UdajeUtvar));
                    // The unit details carry code 5, the same as the selected unit node.
                    modul.udajeUtvar._iKodUtvaru = 5;
                    modul.udajeZakazka = (UdajeZakazka)FormatterServices.GetUninitializedObject(typeof(UdajeZakazka));
                    // The contract details carry code 7, which the variant filter expects as
                    // ".k_zakazka = 7".
                    modul.udajeZakazka._iKodZakazky = 7;
                    Nastav(modul, "block", true); // the refresh thread after the variant list stays out
                    // Refreshes for the unit node first and then for the variant node. The order
                    // matches the order of the expected names and filters.
                    foreach (TreeNode uzel in new[] { utvar, varianta })
                    {
                        // oldNode is reset to the contract on each pass, so each selection counts
                        // as a move away from the contract.
                        Nastav(modul, "oldNode", zakazka);
                        // The tree's after-select handling is blocked while SelectedNode is set,
                        // so the refresh runs exactly once, through the direct call below.
                        strom._blokAfterSelectu = true;
                        strom.SelectedNode = uzel;
                        strom._blokAfterSelectu = false;
                        modul.RefreshXGridDleVyberu();
                    }
                }
            });
            // One configuration name per refresh, in the order of the nodes: the unit's name, then
            // the variant's.
            Assert.Equal(new[] { "XGrid_ModulAspe_Utvar19082019", "XGrid_ModulAspe_Varianta2" }, vzhledy);
            // The unit list filters on the predecessor unit 2, and its XML parameters replace
            // "{0}" with user 4. The variant list filters on contract 7 and leaves the XML
            // template as it is.
            Assert.Equal(new[] { "k_predch = 2;4", ".k_zakazka = 7;{0}" }, filtry);
        }

        /// <summary>
        /// Kopie varianty (KopirovaniVarianty, akce Kopírovat uzel): tlačítko Kopírovat pošle modulu rozpočtu
        /// značku kopie, zaškrtnuté části a variantu stromu do její stavby; kopie se dělá ve vlákně.
        /// </summary>
        [Fact]
        public void KopieVarianty_ServerZkopirujeVariantuDoJejiStavby()
        {
            // The root unit (code 5) is the parent of contract 7, which is the parent of the
            // variant.
            Server<IUtvar> utvar = KorenovyUtvar();
            Server<IZakazka> zak = new Server<IZakazka>();
            zak.Odpovedi["get_KodVety"] = a => 7;
            zak.Odpovedi["get_Parent"] = a => utvar.Rozhrani;
            Server<IVarianta> var = new Server<IVarianta>();
            // The variant has tree code 77, and 77 is expected in the copy call.
            var.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.VARIANTA;
            var.Odpovedi["get_Parent"] = a => zak.Rozhrani;
            var.Odpovedi["get_KodRStrom"] = a => 77;
            // VratVlastnost returns the current variant mark "V1".
            var.Odpovedi["VratVlastnost"] = a => "V1";
            Server<ImodulRozpocet> rozpocet = new Server<ImodulRozpocet>();
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // The budget module proxy is reached through the administrator and records the Kopiruj
            // call.
            spravce.Odpovedi["VratModulRozpocet"] = a => rozpocet.Rozhrani;
            // The global parameters are one row with velnevio set to false.
            spravce.Odpovedi["VratGParam"] = a => { DataTable t = new DataTable(); t.Columns.Add("velnevio", typeof(bool)); t.Rows.Add(false); return new DataSet { Tables = { t } }; };
            // The dialog opens on the variant itself, with a NODEDATA of type VARIANTA and code 3.
            VOknuKopieVarianty(utvar, var, spravce, var.Rozhrani, new NODEDATA(TYP_UZLU.VARIANTA, 3), okno =>
            {
                // The form is shown so that its load logic runs before the fields are changed.
                okno.Show();
                // The new mark has a trailing space. The expected call starts "Kopiruj(V2,", so
                // the space does not reach the server.
                Pole<Control>(okno, "textBox2").Text = "V2 ";
                // Ticks the option to copy as the current contract.
                Pole<CheckBox>(okno, "chBKopieJakoAktZakazky").Checked = true;
                // Clicks Copy through its private handler, with a null sender.
                Zavolej(okno, "button2_Click", null, EventArgs.Empty);
            });
            // Find returns null if no Kopiruj call was recorded, and Assert.StartsWith then fails
            // on the null.
            string kopie = rozpocet.Volani.Find(v => v.StartsWith("Kopiruj("));
            // After the mark come the chosen parts, objekty and rozpocty, joined by "|".
            Assert.StartsWith("Kopiruj(V2," + KOPIE_CEHO.objekty + "|" + KOPIE_CEHO.rozpocty + "|", kopie);
            // The copied variant is given as tree code 77 of type VARIANTA, and its building as
            // contract 7 of type ZAKAZKA, without amendments.
            Assert.Contains(",77," + TYP_UZLU.VARIANTA + ",7," + TYP_UZLU.ZAKAZKA + "," + KOPIE_S_DODATKY.BEZ_DODATKU + ",", kopie);
        }

        /// <summary>
        /// Tlačítko Ostatní importy (menuButtonImpOstatni) na útvaru nejnižší úrovně s právem zápisu: nabídka při rozbalení
        /// nese 14 importů modulu, povolených; volba XDC dojde do StromUtvary.ProvedAkci, který otevře průvodce importem
        /// (frmImp_v8) jen pro stavby bez kalkulace: server vydá stavby útvaru bez kalkulace.
        /// </summary>
        [Fact]
        public void OstatniImporty_NabidkaImportuAVolbaXDCOtevreImportStavebBezKalkulace()
        {
            Server<IUtvar> utvar = new Server<IUtvar>();
            // Level 3 stands for the lowest unit level, and the write right is granted, so the
            // menu items should be enabled.
            utvar.Odpovedi["VratUroven"] = a => 3;
            utvar.Odpovedi["get_PravoAktualnihoUzivaka_Zapis"] = a => true;
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            // OtevriUtvar answers with this unit for any code.
            aspe.Odpovedi["OtevriUtvar"] = a => utvar.Rozhrani;
            // Every VratHodnotu query gets back the byte 3.
            aspe.Odpovedi["VratHodnotu"] = a => (byte)3;
            // The building list for the import wizard is an empty table.
            aspe.Odpovedi["VratStavbyProVariantuNekalkulovane"] = a => new DataTable();
            SeServerem(new Server<ImodulSpravce>(), aspe, () =>
            {
                using (modulAspeControl modul = new modulAspeControl())
                using (System.Windows.Forms.Timer zavri = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    TreeView strom = Pole<StromUtvary>(modul, "stromUtvary1").treeUtvary;
                    // A single node of type Typ_Utvaru with code 5. Both values are expected in
                    // the final server call.
                    strom.Nodes.Add(new TreeNode("U") { Tag = new NODEDATA(TYP_UZLU.Typ_Utvaru, 5) });
                    strom.SelectedNode = strom.Nodes[0];
                    // Rights and ordering are computed once the unit node is selected.
                    modul.PravoAPoradek();
                    // The tab control is assigned before UdalostiRegister.
                    modul.TabControlHlavni = new AspeBaseTabControl();
                    // Handlers registered here are removed in the finally block, so they do not
                    // outlive the test.
                    modul.UdalostiRegister();
                    try
                    {
                        AspeClient.SdileneCtrls.MenuControl.MenuButton tlacitko = Pole<AspeClient.SdileneCtrls.MenuControl.MenuButton>(modul, "menuButtonImpOstatni");
                        // Builds the context menu from the button's C1 command menu, which is the
                        // menu the user sees when the button is expanded.
                        ContextMenuStrip nabidka = tlacitko.GenerujPopUpMenu((C1.Win.C1Command.C1CommandMenu)tlacitko.C1Command);
                        // Expects 14 import entries.
                        Assert.Equal(14, nabidka.Items.Count);
                        Assert.All(nabidka.Items.Cast<ToolStripItem>(), i => Assert.True(i.Enabled));
                        // A modal dialog opened by the click runs its own message loop, and this
                        // WinForms timer still ticks inside that loop. Closing the modal forms
                        // lets PerformClick return.
                        zavri.Tick += delegate
                        {
                            // ToList copies the list of open forms before any is closed, because
                            // closing a form changes Application.OpenForms during enumeration.
                            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close();
                        };
                        zavri.Start();
                        // The XDC entry is found by its resource text. Single throws if no entry,
                        // or more than one, has that text.
                        nabidka.Items.Cast<ToolStripItem>().Single(i => i.Text == AspeClient.modulAspe.StringResource.GetString("strXDC")).PerformClick();
                    }
                    finally
                    {
                        modul.UdalostiUnRegister();
                    }
                }
            });
            // The wizard asked for the buildings without calculation of unit 5, with the unit's
            // node type.
            Assert.Contains("VratStavbyProVariantuNekalkulovane(5," + TYP_UZLU.Typ_Utvaru + ")", aspe.Volani);
        }

        /// <summary>
        /// Import rozpočtu v8 (frmImp_v8): čistý XML soubor klient zabalí do ZIPu a serverový importér
        /// (ImportovacRozpA8) z něj přečte verzi a zkontroluje, že soubor nese všechny oddíly stavby.
        /// </summary>
        [Fact]
        public void ImportV8_SouborJdeNaServerAServerZkontrolujeOddily()
        {
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            // Each call returns a new ImportovacRozpA8, and its count is checked at the end.
            aspe.Odpovedi["get_VratImportovacRozpA8"] = a => new ImportovacRozpA8();
            // The temporary file is deleted in the finally block whatever the asserts do.
            string soubor = Path.GetTempFileName();
            try
            {
                SeServerem(new Server<ImodulSpravce>(), aspe, () =>
                {
                    using (frmImp_v8 okno = new frmImp_v8())
                    {
                        // The dialog's file name is set to the temporary file, which
                        // InicImportovacRozpA8 reads.
                        Pole<OpenFileDialog>(okno, "openFileDialogImpv8").FileName = soubor;
                        // The seven sections the check looks for.
                        string[] oddily = { "KV", "SR", "SuperSR", "Partneri", "MerneJednotky", "Utvary", "Stavba" };
                        // The file is an XML declaration, the comment "export ASPE", then StavData
                        // with version 8.4 and each section holding one empty child. This makes it
                        // larger than 100 bytes.
                        File.WriteAllText(soubor, "<?xml version=\"1.0\"?><!--export ASPE--><StavData><verze>8.4</verze>" + string.Concat(Array.ConvertAll(oddily, o => "<" + o + "><x/></" + o + ">")) + "</StavData>");
                        // Initialization succeeds and stores the importer in iA8.
                        Assert.True((bool)Zavolej(okno, "InicImportovacRozpA8"));
                        // Invoking through reflection writes the six out values back into this
                        // array.
                        object[] args = new object[6];
                        IImportovacRozpA8 iA8 = Pole<IImportovacRozpA8>(okno, "iA8");
                        Assert.True((bool)typeof(IImportovacRozpA8).GetMethod("KontrolaZakladnichElemementuXMLSouboru").Invoke(iA8, args));
                        // The first four outputs are the version text, the comment text and two
                        // false flags.
                        Assert.Equal(new object[] { "8.4", "export ASPE", false, false }, new[] { args[0], args[1], args[2], args[3] });

                        // Without the units section (Utvary) the file is not a budget export.
                        File.WriteAllText(soubor, File.ReadAllText(soubor).Replace("<Utvary><x/></Utvary>", ""));
                        // Each initialization fetches a new importer, which then reads the changed
                        // file.
                        Assert.True((bool)Zavolej(okno, "InicImportovacRozpA8"));
                        Assert.False(Pole<IImportovacRozpA8>(okno, "iA8").KontrolaZakladnichElemementuXMLSouboru(out _, out _, out _, out _, out _, out _));

                        // A file of 100 bytes or less is not sent at all.
                        File.WriteAllText(soubor, "<StavData/>");
                        // The "<StavData/>" file is at most 100 bytes, so initialization fails
                        // before any importer is fetched.
                        Assert.False((bool)Zavolej(okno, "InicImportovacRozpA8"));
                        // Three initializations but only two server calls: the short file never
                        // asked for an importer.
                        Assert.Equal(2, aspe.Volani.FindAll(v => v == "get_VratImportovacRozpA8()").Count);
                    }
                });
            }
            finally { File.Delete(soubor); }
        }

        /// <summary>
        /// Import rozpočtu v8 bez zjišťovacích protokolů stavby 5 a bez faktury 20 (ImportCteniXMLA8_v2):
        /// ani jeden nepatří do sdružení, takže sdružení 1 a jeho ostatní členové zůstanou, jak jsou.
        /// </summary>
        [Fact]
        public void ImportV8_ProtokolAFakturaBezSdruzeniNechajiCiziSdruzeni()
        {
            // The reader is created without its constructor. Only A8_ds and dsVoleb are set.
            ImportCteniXMLA8_v2 import = (ImportCteniXMLA8_v2)FormatterServices.GetUninitializedObject(typeof(ImportCteniXMLA8_v2));
            DataSet a8 = new DataSet();
            // Each array holds a table name followed by its int columns.
            foreach (string[] t in new[] {
                new[] { "z_zjist_prot", "kod", "k_etapa", "k_ZP_sdruzeni" }, new[] { "z_polozky", "kod", "k_zjist_protokol" },
                new[] { "z_polozky_subd", "kod", "k_z_polozka" }, new[] { "z_zjist_prot_sdruzeni", "kod" },
                new[] { "f_faktury", "kod", "k_fa_sdruzeni" }, new[] { "f_faktury_polozky", "kod", "k_faktura" },
                new[] { "f_faktury_subd", "kod", "k_faktura_polozka" }, new[] { "f_inv_splatky", "kod", "k_faktura" },
                new[] { "f_faktury_sdruzeni", "kod" } })
            {
                // The tables are added to the data set under these names.
                DataTable tab = a8.Tables.Add(t[0]);
                for (int i = 1; i < t.Length; i++) tab.Columns.Add(t[i], typeof(int));
            }
            // Protocol 10 belongs to stage 5 with no association. Protocol 11 belongs to stage 6
            // in association 1.
            a8.Tables["z_zjist_prot"].Rows.Add(10, 5, null);
            a8.Tables["z_zjist_prot"].Rows.Add(11, 6, 1);
            // Item 100 belongs to protocol 10.
            a8.Tables["z_polozky"].Rows.Add(100, 10);
            a8.Tables["z_zjist_prot_sdruzeni"].Rows.Add(1);
            // Invoice 20 has no association. Invoice 21 is in association 1.
            a8.Tables["f_faktury"].Rows.Add(20, null);
            a8.Tables["f_faktury"].Rows.Add(21, 1);
            a8.Tables["f_faktury_sdruzeni"].Rows.Add(1);
            // All rows start as Unchanged before the method runs.
            a8.AcceptChanges();
            DataSet volby = new DataSet();
            // The protocols of stage 5 are excluded, which matches protocol 10's k_etapa.
            volby.Tables.Add("bezZP").Columns.Add("k_vety", typeof(int));
            volby.Tables["bezZP"].Rows.Add(5);
            // Invoice 20 is excluded.
            volby.Tables.Add("bezFA").Columns.Add("kod_fa", typeof(int));
            volby.Tables["bezFA"].Rows.Add(20);
            import.A8_ds = a8;
            import.dsVoleb = volby;

            // The private method is called with no arguments.
            Zavolej(import, "mazaniCastecnichZPaFA");

            Assert.Single(a8.Tables["z_zjist_prot"].Rows);
            // Only protocol 11 remains, with its stage 6 and association 1.
            Assert.Equal(new object[] { 11, 6, 1 }, a8.Tables["z_zjist_prot"].Rows[0].ItemArray);
            // Item 100 is removed together with protocol 10.
            Assert.Empty(a8.Tables["z_polozky"].Rows);
            // Association 1 still has its row, because protocol 11 and invoice 21 still use it.
            Assert.Single(a8.Tables["z_zjist_prot_sdruzeni"].Rows);
            Assert.Single(a8.Tables["f_faktury"].Rows);
            // Only invoice 21 remains. Invoice 20 had no association, so the association table is
            // not touched.
            Assert.Equal(new object[] { 21, 1 }, a8.Tables["f_faktury"].Rows[0].ItemArray);
            Assert.Single(a8.Tables["f_faktury_sdruzeni"].Rows);
        }

        /// <summary>
        /// Import z Excelu (frmImpExcel): buňka se převádí na typ sloupce importní tabulky přes
        /// Matika.ConvertujAUprav; datum do sloupce DateTime projde beze změny, prázdná hodnota dá výchozí datum.
        /// </summary>
        [Fact]
        public void ImportZExcelu_DatumDoSloupceDatumProjde()
        {
            DateTime datum = new DateTime(2024, 3, 15);
            // A DateTime going into a DateTime column comes back equal.
            Assert.Equal(datum, Matika.ConvertujAUprav(datum, typeof(DateTime)));
            // DBNull going into a DateTime column gives DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, Matika.ConvertujAUprav(DBNull.Value, typeof(DateTime)));
        }

        /// <summary>Import z Excelu (frmImpExcel) ve formátu 6: list stavby S, objektu O1, položek P a součtu C.</summary>
        private static DataSet ImportRozpad6(params object[][] polozky)
        {
            // The table is created inside a new DataSet, which is what the method returns.
            DataTable t = new DataSet().Tables.Add("import");
            foreach (string c in new[] { "typ_radku", "polozka", "popis" }) t.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "jedn_cena", "nakl_cena", "mnozstvi", "celkem" }) t.Columns.Add(c, typeof(decimal));
            // The Excel row number of each import row.
            t.Columns.Add("radek_excel", typeof(int));
            // Building row S on Excel row 1, then object row O1 on row 2.
            t.Rows.Add("S", "S1", "Stavba", null, null, null, null, 1);
            t.Rows.Add("O1", "SO1", "Objekt", null, null, null, null, 2);
            // Each item is {polozka, jedn_cena, nakl_cena, mnozstvi} with an empty total. Its
            // Excel row is the current count plus one, so the first item is on row 3 and sits at
            // Rows[2].
            foreach (object[] p in polozky) t.Rows.Add("P", p[0], "Položka", p[1], p[2], p[3], null, t.Rows.Count + 1);
            // The sum row C carries the total 100.
            t.Rows.Add("C", null, null, null, null, null, 100m, t.Rows.Count + 1);
            return t.DataSet;
        }

        private static bool ZkontrolujExcelRozpad6(DataSet ds)
        {
            // The form is created without its constructor. Only typ_excelu is set, to 6.
            frmImpExcel okno = (frmImpExcel)FormatterServices.GetUninitializedObject(typeof(frmImpExcel));
            GC.SuppressFinalize(okno);
            Nastav(okno, "typ_excelu", 6);
            // Runs the check on the data set passed in. The check can change cells in place, and
            // the tests read those cells afterwards.
            return (bool)Zavolej(okno, "ZkontrolujExcel", ds);
        }

        /// <summary>
        /// Import z Excelu ve formátu 6 (frmImpExcel.ZkontrolujExcel): položka s jednotkovou cenou bez nákladové ceny
        /// si jednotkovou cenu ponechá, prázdná nákladová cena dostane 0.
        /// </summary>
        [Fact]
        public void ImportZExcelu_Format6_PolozkaBezNakladoveCenyPonechaJednotkovou()
        {
            // One item with unit price 12.5, no cost price and quantity 2.
            DataSet ds = ImportRozpad6(new object[] { "1", 12.5m, null, 2m });
            Assert.True(ZkontrolujExcelRozpad6(ds));
            // Rows[2] is the item row, after S and O1.
            Assert.Equal(12.5m, ds.Tables["import"].Rows[2]["jedn_cena"]);
            // The empty cost price became 0.
            Assert.Equal(0m, ds.Tables["import"].Rows[2]["nakl_cena"]);
        }

        /// <summary>
        /// Import z Excelu ve formátu 6: položka bez nákladové ceny i množství nezastaví dopočet součtu objektu
        /// a její množství zůstane prázdné.
        /// </summary>
        [Fact]
        public void ImportZExcelu_Format6_PolozkaBezCenyAMnozstviNezastaviDopocet()
        {
            // The first item has a unit price of 10 but no cost price and no quantity. The second
            // has cost price 20 and quantity 5.
            DataSet ds = ImportRozpad6(new object[] { "1", 10m, null, null }, new object[] { "2", null, 20m, 5m });
            Assert.True(ZkontrolujExcelRozpad6(ds));
            // The check still succeeds, and the first item's quantity stays DBNull.
            Assert.Equal(DBNull.Value, ds.Tables["import"].Rows[2]["mnozstvi"]);
        }

        /// <summary>
        /// Import varianty v8 (frmImpVar_v8), strana objektů a dodatků: obrácení výběru převrátí spolu se zaškrtnutím
        /// i příznak vyber řádků, podle kterého import bere objekty.
        /// </summary>
        [Fact]
        public void ImportVarianty_InverzeVyberuPrevratiPriznakVyber()
        {
            // The form is created without its constructor. Only _flex is set.
            frmImpVar_v8 okno = (frmImpVar_v8)FormatterServices.GetUninitializedObject(typeof(frmImpVar_v8));
            GC.SuppressFinalize(okno);
            using (C1.Win.C1FlexGrid.C1FlexGrid flex = new C1.Win.C1FlexGrid.C1FlexGrid())
            {
                // One column, which holds both the tree and the check boxes. The grid starts with
                // one header row, so data rows begin at index 1.
                flex.Cols.Count = 1;
                flex.Rows.Count = 1;
                flex.Tree.Column = 0;
                Nastav(okno, "_flex", flex);
                // The table name and the vyber column are what the import reads its selection
                // from.
                DataTable t = new DataTable("r_etapy_var");
                t.Columns.Add("vyber", typeof(bool));
                // The root row is at index 1: level 0, vyber true, checked.
                C1.Win.C1FlexGrid.Row koren = flex.Rows.Add();
                koren.IsNode = true;
                koren.Node.Level = 0;
                koren.UserData = t.Rows.Add(true);
                flex.SetCellCheck(koren.Index, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
                // Child rows at index 2 (vyber true, checked) and index 3 (vyber false,
                // unchecked).
                foreach (bool vyber in new[] { true, false })
                {
                    C1.Win.C1FlexGrid.Node n = koren.Node.AddNode(C1.Win.C1FlexGrid.NodeTypeEnum.LastChild, "");
                    n.Row.UserData = t.Rows.Add(vyber);
                    flex.SetCellCheck(n.Row.Index, 0, vyber ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                }

                // The argument "-1" passed to CheckByButton.
                Zavolej(okno, "CheckByButton", "-1");

                // The root keeps true, and both children are inverted, to false and true.
                Assert.Equal(new object[] { true, false, true }, t.Rows.Cast<DataRow>().Select(r => r["vyber"]).ToArray());
                // Grid row 2, the first child, is now unchecked, matching its flag.
                Assert.Equal(C1.Win.C1FlexGrid.CheckEnum.Unchecked, flex.GetCellCheck(2, 0));
            }
        }

        /// <summary>
        /// Hromadná akce sloučení duplicitních měrných jednotek (frmSlouceniMJ): volba duplicit zúží seznam a zruší výběr;
        /// výkonné vlákno pošle serveru vybrané kódy a cílovou jednotku pod identitou klienta (slot ASPE).
        /// </summary>
        [Fact]
        public void SlouceniMJ_VlaknoPosleVybraneJednotkyACilovouPodIdentitouKlienta()
        {
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            DataTable mj = new DataTable();
            // Columns: selection, code, mark, name and a duplicate count.
            mj.Columns.Add("vybrano", typeof(bool)); mj.Columns.Add("kod", typeof(int)); mj.Columns.Add("znacka"); mj.Columns.Add("nazev"); mj.Columns.Add("dupl", typeof(int));
            // Codes 1 and 2 share the mark m3 and have a duplicate count of 2. Code 3 (ks) has 1.
            mj.Rows.Add(false, 1, "m3", "metr krychlový", 2); mj.Rows.Add(false, 2, "m3", "krychlový metr", 2); mj.Rows.Add(false, 3, "ks", "kus", 1);
            // The first call wraps the table in a new data set. From then on mj.DataSet is that
            // set, so later calls return the same set.
            aspe.Odpovedi["VratDataTabMJSDupl"] = a => mj.DataSet ?? new DataSet { Tables = { mj } };
            AspeStorage klient = new AspeStorage { ClientGuid = Guid.NewGuid().ToString() };
            object identita = null;
            // Captures the ASPE call-context slot seen by the thread that calls the server, and
            // returns an empty string.
            aspe.Odpovedi["ZamenDuplZaznamyVMJ"] = a => { identita = CallContext.GetData("ASPE"); return ""; };
            SeServerem(new Server<ImodulSpravce>(), aspe, () =>
            {
                using (frmSlouceniMJ okno = new frmSlouceniMJ())
                {
                    // Init loads the units through VratDataTabMJSDupl, which fills the DataView
                    // read below.
                    okno.Init();
                    DataView dv = Pole<DataView>(okno, "dv");
                    Assert.Equal(3, dv.Count);
                    // "Duplicates only" leaves the duplicate units and clears every tick, hidden rows' too.
                    mj.Rows[2]["vybrano"] = true;
                    Pole<CheckBox>(okno, "chBZobrDupl").Checked = true;
                    Assert.Equal(2, dv.Count);
                    // The view keeps codes 1 and 2.
                    Assert.Equal(new object[] { 1, 2 }, new[] { dv[0]["kod"], dv[1]["kod"] });
                    Assert.False((bool)mj.Rows[2]["vybrano"]);
                    // Marks codes 1 and 2 for merging.
                    Nastav(okno, "kodyProZAm", new ArrayList { 1, 2 });
                    // The target unit is 3, set on the lookup's inner text box.
                    Nastav(Pole<AspeClient.modulCiselniky.ucAutoLookUpTextBox>(okno, "ucAutoLookUpMJ").likeTextBox, "kodX", 3);
                    // The worker runs on a new thread that starts with no ASPE slot. The client
                    // identity reaches it only as the klient argument.
                    Thread vlakno = new Thread(() => Zavolej(okno, "ProvedZmen", klient, null));
                    // Join waits until the server call has been recorded.
                    vlakno.Start(); vlakno.Join();
                }
            });
            // Selected codes 1|2, then target unit 3.
            Assert.Contains("ZamenDuplZaznamyVMJ(1|2,3)", aspe.Volani);
            // The server call saw the very AspeStorage instance that was passed to the worker.
            Assert.Same(klient, identita);
        }

        /// <summary>
        /// Údaje zakázky, záložka čerpání (UdajeZakazka_Cerpani): zaškrtnutí započitatelných položek smaže
        /// staré započitatelnosti i aktivity varianty a zamkne výběr čerpání; odškrtnutí u vysoutěžené varianty je
        /// smaže s nulou a výběr povolí, když pod variantou nejsou zjišťovací protokoly.
        /// </summary>
        [Fact]
        public void Cerpani_ZapocitatelnePolozkySmazouZapocitatelnostVarianty()
        {
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            Server<IVarianta> var = new Server<IVarianta>();
            // The variant has code 12, the code expected in every delete call.
            var.Odpovedi["get_KodVety"] = a => 12;
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            SeServerem(spravce, aspe, () =>
            {
                UdajeZakazka udaje = (UdajeZakazka)FormatterServices.GetUninitializedObject(typeof(UdajeZakazka));
                // The details object is flagged as initializing.
                udaje._boolProbihaInicializace = true;
                udaje._iKodVarianty = 12;
                udaje._var = var.Rozhrani;
                // One variant row with state Vysouteze and cerp_zapocitatelne false.
                DataTable rv = new DataTable("r_zakazky_var");
                rv.Columns.Add("typ_stav", typeof(byte)); rv.Columns.Add("cerp_zapocitatelne", typeof(bool));
                rv.Rows.Add((byte)Zakazky_VAR_typ_stav.Vysouteze, false);
                udaje._dsUdajeVar = new DataSet { Tables = { rv } };
                // The tab is built with its parent details object already assigned.
                using (UdajeZakazka_Cerpani cerpani = new UdajeZakazka_Cerpani { hlavni = udaje })
                {
                    ComboBox vyber = Pole<ComboBox>(cerpani, "comboBox1");
                    CheckBox zapocitatelne = Pole<CheckBox>(cerpani, "chBZapocitatelnePolozky");
                    // A draw choice is selected so that its lock can be checked.
                    vyber.SelectedIndex = 1;
                    // Ticking creditable items should lock the draw choice.
                    zapocitatelne.Checked = true;
                    Assert.False(vyber.Enabled);
                    // Unticking should unlock it again, because the Aspe module proxy does not
                    // report any protocols under the variant.
                    zapocitatelne.Checked = false;
                    Assert.True(vyber.Enabled);
                }
            });
            // In order: tick deletes with 1, then the variant's activities; untick deletes with 0,
            // then the activities again.
            Assert.Equal(new[] { "SmazZapocitatelne(12,1)", "SmazVsechnyAktivityNaPolozkach(12)", "SmazZapocitatelne(12,0)", "SmazVsechnyAktivityNaPolozkach(12)" },
                spravce.Volani.FindAll(v => v.StartsWith("Smaz")));
            // Before unlocking, the tab asked whether protocols exist under variant 12.
            Assert.Contains("ZjistiZdaExistujiZPPodVariantou(12)", aspe.Volani);
        }

        /// <summary>
        /// Kopie stavby do archivu (KopieStavbyDoArchivuParovani): partner stavby se páruje jen se značkou partnera
        /// archivu se stejným IČO; partner archivu s jiným IČO, sebraný u dřívějšího partnera, se nepřevezme.
        /// </summary>
        [Fact]
        public void KopieStavbyDoArchivu_PartnerSeParujeJenSeStejnymIco()
        {
            DataSet archiv = new DataSet();
            // The archive has an empty units table and two partners: Y with IČO 111 (code 10) and
            // Z with IČO 222 (code 20).
            DataTable mj = archiv.Tables.Add("MJ");
            mj.Columns.Add("kod", typeof(int)); mj.Columns.Add("znacka");
            DataTable partneri = archiv.Tables.Add("Partneri");
            partneri.Columns.Add("kod", typeof(int)); partneri.Columns.Add("znacka"); partneri.Columns.Add("nazev"); partneri.Columns.Add("ico");
            partneri.Rows.Add(10, "Y", "Alfa", "111");
            partneri.Rows.Add(20, "Z", "Beta", "222");
            // The building uses the same schemas, with partner X/111 (code 1) and Y/222 (code 2).
            DataSet stavba = new DataSet { Tables = { mj.Clone(), partneri.Clone() } };
            stavba.Tables["Partneri"].Rows.Add(1, "X", "A", "111");
            stavba.Tables["Partneri"].Rows.Add(2, "Y", "B", "222");
            Server<ImodulRozpocet> rozpocet = new Server<ImodulRozpocet>();
            rozpocet.Odpovedi["VratDataMJaPartneriProArchivDB"] = a => archiv;
            rozpocet.Odpovedi["VratKodyMJProKopirovaniSdoA"] = a => stavba;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratModulRozpocet"] = a => rozpocet.Rozhrani;
            SeServerem(spravce, new Server<ImodulAspe>(), () =>
            {
                // The pairing window opens for building 7 and loads both data sets through the
                // budget module.
                using (AspeClient.modulAspe.Komponenty.KopieStavbyDoArchivuParovani okno = new AspeClient.modulAspe.Komponenty.KopieStavbyDoArchivuParovani(7))
                {
                    // Building partner 2 has the same mark Y as archive partner 10, but their IČO
                    // values differ (222 against 111).
                    DataRow b = ((DataView)okno.c1FlexPartneri.DataSource).Table.Select("kod = 2")[0];
                    Assert.True((bool)b["vytvorit"]);
                    // So partner 2 gets no archive code and is marked to be created.
                    Assert.Equal(DBNull.Value, b["kod_nova"]);
                }
            });
        }

        /// <summary>
        /// Import v8, záměny útvarů (ucZameny8): útvar vybraný u podřízeného řádku předá své předchůdce
        /// nadřízeným řádkům; kořen stromu dostane nejvyšší útvar řetězce číselníku.
        /// </summary>
        [Fact]
        public void ZamenyUtvaru_KorenDostaneNejvyssiUtvarRetezce()
        {
            Server<IImportHelper> helper = new Server<IImportHelper>();
            // The code list chain is 1 -> 2 -> 3; unit 3 has no predecessor.
            helper.Odpovedi["VratHodnotu"] = a =>
            {
                // The third argument is a filter "kod = N", and N is parsed out of it.
                int kod = int.Parse(((string)a[2]).Substring("kod = ".Length));
                // The predecessor chain is 1 → 2 → 3. Asking for k_predch of 3 gives DBNull.
                if ((string)a[0] == "k_predch") return kod < 3 ? (object)(kod + 1) : DBNull.Value;
                // Asking for "kod" returns N. Any other column returns the mark "U" + N.
                return (string)a[0] == "kod" ? (object)kod : "U" + kod;
            };
            using (AspeClient.modulAspe.ImportRozpoctu.iA8.ucZameny8 zameny = new AspeClient.modulAspe.ImportRozpoctu.iA8.ucZameny8())
            {
                Nastav(zameny, "_impHelper", helper.Rozhrani);
                // The units grid is configured first, which gives it the znacka_nova column read
                // below.
                Zavolej(zameny, "KonfGriduUtvary");
                C1.Win.C1FlexGrid.C1FlexGrid grid = Pole<C1.Win.C1FlexGrid.C1FlexGrid>(zameny, "c1FlexUtvary");
                DataTable t = new DataTable();
                // kod_nova is a string column, so a code is stored as text.
                t.Columns.Add("vytvorit", typeof(bool)); t.Columns.Add("znacka_nova"); t.Columns.Add("nazev_nova"); t.Columns.Add("kod_nova");
                // Root row at level 1 and child row at level 2, both to be created.
                C1.Win.C1FlexGrid.Row koren = grid.Rows.Add(), radek = grid.Rows.Add();
                koren.IsNode = radek.IsNode = true;
                koren.Node.Level = 1; radek.Node.Level = 2;
                koren.UserData = t.Rows.Add(true);
                radek.UserData = t.Rows.Add(true);
                // Unit 1 is chosen on the child row. Its chain 1 → 2 → 3 is walked up to the top.
                Zavolej(zameny, "DejIDoPredchudcu2", radek, 1);
                // The root gets the mark of unit 3, the last unit in the chain.
                Assert.Equal("U3", grid[koren.Index, "znacka_nova"]);
                // Its code is stored as the text "3".
                Assert.Equal("3", ((DataRow)koren.UserData)["kod_nova"]);
            }
        }

        /// <summary>
        /// Kopie varianty otevřená nad stavbou (KopirovaniVarianty): kopie aktuální varianty nabídne značku varianty.
        /// </summary>
        [Fact]
        public void KopieVarianty_ZeStavbyNabidneZnackuAktualniVarianty()
        {
            Server<IUtvar> utvar = KorenovyUtvar();
            Server<IVarianta> var = new Server<IVarianta>();
            Server<IZakazka> zak = new Server<IZakazka>();
            // The dialog opens on contract 7, whose current variant is V1.
            zak.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.ZAKAZKA;
            zak.Odpovedi["get_KodVety"] = a => 7;
            zak.Odpovedi["get_Parent"] = a => utvar.Rozhrani;
            zak.Odpovedi["VratVlastnost"] = a => "S1";
            zak.Odpovedi["VratAktualniVariantu"] = a => var.Rozhrani;
            var.Odpovedi["get_Parent"] = a => zak.Rozhrani;
            var.Odpovedi["VratVlastnost"] = a => "V1";
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // An empty budget module proxy, enough for the dialog to be built.
            spravce.Odpovedi["VratModulRozpocet"] = a => new Server<ImodulRozpocet>().Rozhrani;
            VOknuKopieVarianty(utvar, var, spravce, zak.Rozhrani, new NODEDATA(TYP_UZLU.ZAKAZKA, 7), okno =>
            {
                // From a contract, the dialog starts in "copy variant" mode.
                Assert.True(Pole<RadioButton>(okno, "rbKopirovatVariantu").Checked);
                // The suggested mark is the current variant's V1.
                Assert.Equal("V1", Pole<Control>(okno, "textBox2").Text);
            });
        }

        /// <summary>
        /// A variant built without its constructor reads its contract data through the server's
        /// current administrator. With the database-less one in place, that read throws
        /// NepripojenoKSQLDB.
        /// </summary>
        [Fact]
        public void DataVELNEVIO_CteDatabaziVarianty()
        {
            using (FirmaBezDatabaze firma = new FirmaBezDatabaze())
            {
                Varianta varianta = (Varianta)FormatterServices.GetUninitializedObject(typeof(Varianta));
                // Called directly, so the AspeException is not wrapped.
                AspeException e = Assert.Throws<AspeException>(() => varianta.dataVELNEVIO());
                Assert.Equal(ErrorID.NepripojenoKSQLDB, e.ID);
            }
        }

        /// <summary>
        /// Deleting creditable flags with either value, 1 or 0, goes to the database: both calls
        /// fail to connect.
        /// </summary>
        [Fact]
        public void SmazZapocitatelne_ZapisujeDoDatabazeZaObaStavyZaskrtnuti()
        {
            using (FirmaBezDatabaze firma = new FirmaBezDatabaze())
            {
                // The public Spravce is the same object that the server's static field holds.
                Assert.Equal(ErrorID.NepripojenoKSQLDB, Assert.Throws<AspeException>(() => firma.Spravce.SmazZapocitatelne(12, 1)).ID);
                Assert.Equal(ErrorID.NepripojenoKSQLDB, Assert.Throws<AspeException>(() => firma.Spravce.SmazZapocitatelne(12, 0)).ID);
            }
        }

        /// <summary>
        /// Údaje zakázky, výrobní plán (UdajeZakazka_VyrobniPlan): varianta výnosů, která je mezitím uzavřená, zůstane
        /// po načtení vybraná, takže uložení vazbu zakázky na ni nesmaže.
        /// </summary>
        [Fact]
        public void VyrobniPlan_UzavrenaVariantaZakazkyZustaneVybrana()
        {
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // The module licence count is 1.
            spravce.Odpovedi["NactiPocetLicenciModulu"] = a => 1;
            DataTable varianty = new DataTable();
            varianty.Columns.Add("kod", typeof(int)); varianty.Columns.Add("znacka"); varianty.Columns.Add("nazev"); varianty.Columns.Add("typ_stav", typeof(byte));
            // Variant 5 (V1) is in progress and variant 6 (V2) is closed.
            varianty.Rows.Add(5, "V1", "otevřená", (byte)Zakazky_typ_stav.Provadena);
            varianty.Rows.Add(6, "V2", "uzavřená", (byte)Zakazky_typ_stav.e_uzavrena);
            Server<IVarianta> var = new Server<IVarianta>();
            // Each query gets a fresh copy, so the tab cannot change the test's own table.
            var.Odpovedi["ProvedPrikazVracejiciData"] = a => new DataSet { Tables = { varianty.Copy() } };
            DataTable zakazka = new DataTable("r_zakazky");
            zakazka.Columns.Add("kod", typeof(int)); zakazka.Columns.Add("k_varianta_vynos", typeof(int)); zakazka.Columns.Add("k_varianta_naklad", typeof(int));
            // Contract 3 has closed variant 6 for revenue and variant 5 for costs.
            zakazka.Rows.Add(3, 6, 5);
            SeServerem(spravce, new Server<ImodulAspe>(), () =>
            {
                UdajeZakazka udaje = (UdajeZakazka)FormatterServices.GetUninitializedObject(typeof(UdajeZakazka));
                udaje._boolProbihaInicializace = true;
                udaje._var = var.Rozhrani;
                udaje._dsUdajeSave = new DataSet { Tables = { zakazka } };
                using (UdajeZakazka_VyrobniPlan plan = new UdajeZakazka_VyrobniPlan { hlavni = udaje })
                {
                    // Loads the data into the tab, then writes the tab's values back.
                    plan.ZobrazAktualniData();
                    plan.UpdateUdajeDoDataSetu();
                }
            });
            // Both variant links of contract 3 are unchanged after the round trip.
            Assert.Equal(new object[] { 3, 6, 5 }, zakazka.Rows[0].ItemArray);
        }

        /// <summary>
        /// Údaje zakázky (UdajeZakazka_Udaje): vyprázdněný konec záruky bez data předání zůstane při opuštění pole prázdný.
        /// </summary>
        [Fact]
        public void Udaje_PrazdnyKonecZarukyBezPredaniZustanePrazdny()
        {
            // The tab is created without its constructor. Only the three controls used by the
            // Leave handler are set.
            UdajeZakazka_Udaje udaje = (UdajeZakazka_Udaje)FormatterServices.GetUninitializedObject(typeof(UdajeZakazka_Udaje));
            GC.SuppressFinalize(udaje);
            // The warranty end has been cleared, and the handover date is empty too.
            AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker zaruka = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker { Value = null };
            Nastav(udaje, "c1dateTimeDatumPredani", new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker { Value = null });
            Nastav(udaje, "c1dateTimeZarukaDo", zaruka);
            // An integer text box that the handler reads alongside the dates.
            Nastav(udaje, "aspeTextBox1", new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox());
            Zavolej(udaje, "c1dateTimeZarukaDo_Leave", zaruka, EventArgs.Empty);
            // The warranty end is still empty, not filled with a computed date.
            Assert.True(zaruka.ValueIsDbNull);
        }

        /// <summary>
        /// Vratka výzisku (frmVratkaVyzisku) při záporné ceně výzisku -100: částečná vratka -50 projde bez hlášení a zůstane.
        /// </summary>
        [Fact]
        public void VratkaVyzisku_CastecnaZapornaVratkaProjde()
        {
            Server<IVarianta> var = new Server<IVarianta>();
            // Four result tables, each with one decimal column x holding one row of 0.
            var.Odpovedi["VratDataRozpisNaFaktureKontrola"] = a => { DataSet ds = new DataSet(); for (int i = 0; i < 4; i++) ds.Tables.Add().Columns.Add("x", typeof(decimal)).Table.Rows.Add(0m); return ds; };
            // The expected higher costs are 1000.
            var.Odpovedi["VratHodnotuPredpokladaneVysiNakladu"] = a => 1000m;
            DataTable zdroje = new DataTable();
            zdroje.Columns.Add("k_f_faktury_inv_vydane", typeof(int)); zdroje.Columns.Add("cena", typeof(decimal)); zdroje.Columns.Add("velnevio", typeof(bool));
            // One source row with invoice 1 and price -30.
            zdroje.Rows.Add(1, -30m, false);
            SeServerem(new Server<ImodulSpravce>(), new Server<ImodulAspe>(), () =>
            {
                // The profit price passed to the constructor is -100.
                using (AspeClient.modulAspe.Komponenty.frmVratkaVyzisku okno = new AspeClient.modulAspe.Komponenty.frmVratkaVyzisku(1, new DataTable(), zdroje, -100m, false, 2024, var.Rozhrani, 0m))
                {
                    C1.Win.C1FlexGrid.C1FlexGrid grid = Pole<C1.Win.C1FlexGrid.C1FlexGrid>(okno, "c1FlexGrid3");
                    int cena = grid.Cols["cena"].Index;
                    // Modul027Tests.Hlaseni runs the action and returns the messages shown during
                    // it. The list must be empty.
                    Assert.Empty(Modul027Tests.Hlaseni(() =>
                    {
                        // The edit runs like a user edit: BeforeEdit, the new value -50, then
                        // AfterEdit.
                        Zavolej(okno, "c1FlexGrid3_BeforeEdit", grid, new C1.Win.C1FlexGrid.RowColEventArgs(1, cena));
                        grid[1, cena] = -50m;
                        Zavolej(okno, "c1FlexGrid3_AfterEdit", grid, new C1.Win.C1FlexGrid.RowColEventArgs(1, cena));
                    }));
                    // The partial refund of -50 remains in the cell.
                    Assert.Equal(-50m, grid[1, cena]);
                }
            });
        }

        /// <summary>Skelet editoru čísla, který si počítá volání AfterEdit; vrací false jako úprava ceny.</summary>
        private class SkeletPocitadlo : AspeClient.modulAspe.UzitecneTridy.ISkeletAfter
        {
            /// <summary>
            /// Counts the AfterEdit calls.
            /// </summary>
            public int Volani;
            /// <summary>
            /// Returns the text unchanged and false.
            /// </summary>
            public bool AfterEdit(int row, int col, string novyText, out string opravenyText) { Volani++; opravenyText = novyText; return false; }
        }

        /// <summary>Editor čísla v buňce (ceny KV/SR, subdodávky): Esc úpravu zruší, AfterEdit skeletu se nevolá a buňka zůstane.</summary>
        [Fact]
        public void EditorCisla_EscZrusiUpravuBezAfterEdit()
        {
            using (C1.Win.C1FlexGrid.C1FlexGrid grid = new C1.Win.C1FlexGrid.C1FlexGrid())
            {
                grid.Rows.Count = 2;
                grid.Cols.Count = 2;
                // The cell at row 1, column 1 holds "5" before the edit.
                grid[1, 1] = "5";
                SkeletPocitadlo skelet = new SkeletPocitadlo();
                AspeClient.modulAspe.UzitecneTridy.TextBoxNewodCleanTextBox editor = new AspeClient.modulAspe.UzitecneTridy.TextBoxNewodCleanTextBox(grid, skelet);
                // Editing starts on that cell, and the user types 7.
                editor.StartEditing(1, 1);
                editor.Text = "7";
                // Escape is sent to the protected OnKeyDown through reflection, and focus is then
                // lost.
                Zavolej(editor, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Zavolej(editor, "OnLeave", EventArgs.Empty);
                // Escape skipped the skeleton's AfterEdit, and the cell still holds "5".
                Assert.Equal(0, skelet.Volani);
                Assert.Equal("5", grid[1, 1]);
            }
        }

        /// <summary>Editor čísla: tečka napsaná v české kultuře projde a do textu jde jako desetinná čárka.</summary>
        [Fact]
        public void EditorCisla_TeckaJdeDoTextuJakoDesetinnaCarka()
        {
            // The static number format is saved before the change and restored in finally.
            System.Globalization.NumberFormatInfo puvodni = GlobalObj.nfi;
            // useUserOverride false takes the plain cs-CZ settings, whose decimal separator is
            // ",".
            GlobalObj.nfi = new System.Globalization.CultureInfo("cs-CZ", false).NumberFormat;
            try
            {
                using (C1.Win.C1FlexGrid.C1FlexGrid grid = new C1.Win.C1FlexGrid.C1FlexGrid())
                {
                    // A null skeleton is enough for a key press.
                    AspeClient.modulAspe.UzitecneTridy.TextBoxNewodCleanTextBox editor = new AspeClient.modulAspe.UzitecneTridy.TextBoxNewodCleanTextBox(grid, null);
                    editor.Text = "1";
                    KeyPressEventArgs klavesa = new KeyPressEventArgs('.');
                    // A '.' pressed after "1" goes to the protected OnKeyPress.
                    Zavolej(editor, "OnKeyPress", klavesa);
                    // The key is not swallowed, and its character is changed to ','.
                    Assert.False(klavesa.Handled);
                    Assert.Equal(',', klavesa.KeyChar);
                }
            }
            finally { GlobalObj.nfi = puvodni; }
        }

        /// <summary>
        /// Smluvní vztahy VELNEVIO: nový dodatek přidaný nad dodatkem smlouvy jde hned za dodatky té smlouvy,
        /// ne mezi řádky další smlouvy.
        /// </summary>
        [Fact]
        public void SmluvniVztahy_DodatekNadDodatkemJdeZaDodatkySveSmlouvy()
        {
            DataTable vztahy = new DataTable("r_zakazky_smluvni_vztahy");
            foreach (string sloupec in new[] { "typ_smlouva", "ID", "typ_smlouvy_popis", "dodavatel", "predmet_smlouvy", "registr_smluv" })
                vztahy.Columns.Add(sloupec, typeof(string));
            foreach (string sloupec in new[] { "kod", "k_predch", "typ_smlouvy", "k_dodavatel" })
                vztahy.Columns.Add(sloupec, typeof(int));
            // Contract 1 (kod 1), amendment 1.1 (kod 2, predecessor 1) and contract 2 (kod 3), all
            // of contract type 1.
            vztahy.Rows.Add("Smlouva", "1", null, null, null, null, 1, null, 1, null);
            vztahy.Rows.Add("Dodatek ke smlouvě", "1.1", null, null, null, null, 2, 1, 1, null);
            vztahy.Rows.Add("Smlouva", "2", null, null, null, null, 3, null, 1, null);
            DataSet ds = new DataSet();
            ds.Tables.Add(vztahy);
            AspeClient.modulAspe.Komponenty.ucVELNEVIO velnevio = (AspeClient.modulAspe.Komponenty.ucVELNEVIO)FormatterServices.GetUninitializedObject(typeof(AspeClient.modulAspe.Komponenty.ucVELNEVIO));
            GC.SuppressFinalize(velnevio);
            using (QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport grid = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport())
            {
                // Grid rows are a header plus the three data rows. Grid row 2 is amendment 1.1.
                grid.Rows.Count = 4;
                grid.Row = 2;
                Nastav(velnevio, "ds", ds);
                Nastav(velnevio, "c1FGRMS_SmluvniVztahy", grid);
                // Adds a subordinate row from the context menu with the amendment selected.
                Zavolej(velnevio, "menuItemPodrizena_Click", null, EventArgs.Empty);
            }
            // The new amendment 1.2 sits after 1.1 and before contract 2.
            Assert.Equal(new[] { "1", "1.1", "1.2", "2" }, vztahy.Rows.Cast<DataRow>().Select(r => (string)r["ID"]).ToArray());
        }

        /// <summary>
        /// Kontrola duplicitních prvků před exportem v8 (frmKontrolaDuplicitPrvku): nová značka, kterou pod týmž
        /// předkem už prvek má (dotaz vrátí počet 1), se nepřijme: hlášení a v řádku zůstane vygenerovaná značka O1.
        /// </summary>
        [Fact]
        public void KontrolaDuplicit_ZnackaExistujiciPodPredkemSeNeprijme()
        {
            Server<IVarianta> var = new Server<IVarianta>();
            // Every query reports count 1, meaning the mark is already taken under that parent.
            var.Odpovedi["ProvedPrikazVracejiciData"] = a => { DataSet ds = new DataSet(); ds.Tables.Add().Columns.Add("pocet", typeof(int)); ds.Tables[0].Rows.Add(1); return ds; };
            DataTable dup = new DataTable();
            foreach (string c in new[] { "znacka", "nazev", "nova_znacka", "seq" }) dup.Columns.Add(c);
            foreach (string c in new[] { "k_vety", "k_predch", "k_typ_uzlu" }) dup.Columns.Add(c, typeof(int));
            // One duplicate: mark A, no new mark yet, seq SO, record 3 with parent 2 and node type
            // 12.
            dup.Rows.Add("A", "Objekt", DBNull.Value, "SO", 3, 2, 12);
            SeServerem(new Server<ImodulSpravce>(), new Server<ImodulAspe>(), () =>
            {
                using (var okno = new AspeClient.SdileneCtrls.ImportExport.frmKontrolaDuplicitPrvku { dt_DUP = dup, var = var.Rozhrani })
                {
                    // Showing the form loads it, which fills the generated mark the test expects
                    // back at the end.
                    okno.Show();
                    var grid = Pole<C1.Win.C1FlexGrid.C1FlexGrid>(okno, "c1FlexGrid2");
                    List<string> hlaseni = Modul027Tests.Hlaseni(() =>
                    {
                        // The new-mark cell of the first data row can be edited.
                        Assert.True(grid.StartEditing(1, grid.Cols["nova_znacka"].Index));
                        grid.Editor.Text = "B";
                        grid.FinishEditing();
                    });
                    // Exactly one message is shown.
                    Assert.Single(hlaseni);
                    // The rejected B is not kept, and the generated O1 remains.
                    Assert.Equal("O1", dup.Rows[0]["nova_znacka"]);
                }
            });
        }

        /// <summary>
        /// Změna fáze stavby (frmZmenaTypuStavby) nad výběrem dvou staveb: přepnutí ze seznamu na označenou stavbu
        /// vypne režim seznamu, takže změna jde jen na označenou stavbu.
        /// </summary>
        [Fact]
        public void ZmenaFaze_PrepnutiNaOznacenouVypneSeznam()
        {
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            DataTable popisy = new DataTable();
            popisy.Columns.Add("kod", typeof(int)); popisy.Columns.Add("znacka"); popisy.Columns.Add("popis");
            popisy.Rows.Add(1, "A", "Stavba A"); popisy.Rows.Add(2, "B", "Stavba B");
            // Descriptions for the two selected buildings, codes 1 and 2.
            spravce.Odpovedi["VratPopisySetrideneZakazek"] = a => new DataSet { Tables = { popisy } };
            Server<IZakazka> zak = new Server<IZakazka>();
            zak.Odpovedi["VratPopisDoStromu"] = a => "Stavba A";
            // The current phase is the enum value 2.
            zak.Odpovedi["get_TypStav"] = a => (Zakazky_typ_stav)2;
            zak.Odpovedi["ProvedPrikazVracejiciData"] = a => new DataSet { Tables = { new DataTable() } };
            SeServerem(spravce, new Server<ImodulAspe>(), () =>
            {
                // Passing the list of codes 1 and 2 opens the form in list mode.
                using (frmZmenaTypuStavby okno = new frmZmenaTypuStavby(zak.Rozhrani, new ArrayList { 1, 2 }))
                {
                    Assert.True(okno.AktivSeznam);
                    Pole<AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton>(okno, "rbOznacena").Checked = true;
                    // Choosing the marked building turns list mode off.
                    Assert.False(okno.AktivSeznam);
                }
            });
        }

        /// <summary>
        /// Změna fáze stavby (frmZmenaTypuStavby) s parametrem TELDAREL: volba "v předčasném užívání" a pak
        /// "stavba v provozu" nenechá příznak předčasného užívání zapnutý.
        /// </summary>
        [Fact]
        public void ZmenaFaze_JinaVolbaPoPredcasnemUzivaniVypnePriznak()
        {
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // The TELDAREL parameter is on, which makes early-use handling apply.
            spravce.Odpovedi["get_TELDAREL"] = a => true;
            Server<IZakazka> zak = new Server<IZakazka>();
            zak.Odpovedi["VratPopisDoStromu"] = a => "Stavba A";
            zak.Odpovedi["get_TypStav"] = a => (Zakazky_typ_stav)2;
            zak.Odpovedi["ProvedPrikazVracejiciData"] = a => new DataSet { Tables = { new DataTable() } };
            // An empty early-use data set.
            zak.Odpovedi["VratNDSvpredcasom"] = a => new DataSet { Tables = { new DataTable() } };
            SeServerem(spravce, new Server<ImodulAspe>(), () =>
            {
                // No list: the form works on the one building.
                using (frmZmenaTypuStavby okno = new frmZmenaTypuStavby(zak.Rozhrani, null))
                {
                    // Picking early use and then "in operation" leaves the early-use flag false.
                    Pole<AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton>(okno, "rbVPredcasUziv").Checked = true;
                    Pole<AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton>(okno, "radioButton2").Checked = true;
                    Assert.False(okno.TELDAREL_Vpredcasom);
                }
            });
        }

        /// <summary>
        /// Údaje zakázky, rozpočet (UdajeZakazka_Rozpocet): varianta s uloženou cenovou úrovní 7, u které uživatel
        /// zvolí aktuální cenovou úroveň (-1), se uloží bez cenové úrovně.
        /// </summary>
        [Fact]
        public void Rozpocet_AktualniCenovaUrovenSmazeUlozenou()
        {
            // Builds a table with the given name and space-separated object columns, holding one
            // empty row.
            Func<string, string, DataTable> radek = (jmeno, sloupce) =>
            {
                DataTable t = new DataTable(jmeno);
                foreach (string c in sloupce.Split(' ')) t.Columns.Add(c, typeof(object));
                t.Rows.Add();
                return t;
            };
            // The columns the tab reads from the contract. All of them are DBNull.
            DataTable zak = radek("r_zakazky", "teldarel_EUfondy typ_teldarel_faze sazba1 sazba2 sazba3 pocet_des_jedn_oc_pr pocet_des_celk_oc_pr pocet_des_mnoz_pr alt_jazyk typ_struktury_obj spp");
            // The columns read from the variant. Only k_cen_uroven gets a value.
            DataTable var = radek("r_zakazky_var", "VKLAD_PR_DZ vklad_pr_dz_neupozornit PRIRAZ_PR_SD rozdelit_aut_PS_SO pouzivat_jrbu prozatimni_ceny prirad_atributy typ_pcis typ_setrpc typ_udrpc k_dz_def typ_ceny_pr_def typ_sazby_def typ_skupina_pr_def k_cen_uroven typ_setrideni_rozpocty skupina_polozek SK_SD_je_DZ typ_vykon sledovat_stav_dodatku dedit_por_cis vyssi_agregace kurz typ_fidic");
            // The stored price level is 7.
            var.Rows[0]["k_cen_uroven"] = 7;
            DataTable urovne = new DataTable();
            urovne.Columns.Add("hodnota", typeof(int)); urovne.Columns.Add("popis");
            // -1 means the current price level, and 7 is a stored one.
            urovne.Rows.Add(-1, "aktuální"); urovne.Rows.Add(7, "CU 7");
            SeServerem(new Server<ImodulSpravce>(), new Server<ImodulAspe>(), () =>
            {
                UdajeZakazka udaje = (UdajeZakazka)FormatterServices.GetUninitializedObject(typeof(UdajeZakazka));
                // The details object is created without its constructor, flagged as initializing,
                // with the two save data sets.
                udaje._boolProbihaInicializace = true;
                udaje._var = new Server<IVarianta>().Rozhrani;
                udaje._dsUdajeSave = new DataSet { Tables = { zak } };
                udaje._dsUdajeSaveVar = new DataSet { Tables = { var } };
                using (Form okno = new Form())
                using (UdajeZakazka_Rozpocet rozpocet = new UdajeZakazka_Rozpocet { hlavni = udaje })
                {
                    // The tab is put on a form so it has a parent control.
                    okno.Controls.Add(rozpocet);
                    rozpocet.aspEdbComboCenovaUroven.FillCombo(urovne);
                    // Selecting 7 and then -1 makes the combo register a change away from the
                    // stored level.
                    rozpocet.aspEdbComboCenovaUroven.SelectedValue = 7;
                    rozpocet.aspEdbComboCenovaUroven.SelectedValue = -1;
                    // The update reports success.
                    Assert.True(rozpocet.UpdateUdajeDoDataSetu());
                }
            });
            // Choosing -1 stores no price level at all, not -1.
            Assert.Equal(DBNull.Value, var.Rows[0]["k_cen_uroven"]);
        }

        /// <summary>Správce firmy bez databáze jako správce, kterého server pro volajícího najde.</summary>
        internal sealed class FirmaBezDatabaze : IDisposable
        {
            /// <summary>
            /// The server's static administrator field, accessed by reflection.
            /// </summary>
            private static readonly FieldInfo SpravceServeru =
                typeof(modulAspeServer).GetField("_modulAspeSpravce_thread", BindingFlags.NonPublic | BindingFlags.Static);

            /// <summary>
            /// Field initializers run before the constructor body, so this captures the original
            /// administrator before the swap.
            /// </summary>
            private readonly object _puvodni = SpravceServeru.GetValue(null);

            /// <summary>
            /// Created without its constructor, so it never connects when built. It is public so
            /// that tests can call its members directly.
            /// </summary>
            public readonly modulSpravce Spravce = (modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce));

            public FirmaBezDatabaze()
            {
                typeof(modulSpravce).GetField("_tabulky", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(Spravce, new global::AspeServer.SpravceTabulek("127.0.0.1,1", "aspe_firma", "", "", "SQL"));
                // From here on, server code that looks up the administrator gets this one.
                SpravceServeru.SetValue(null, Spravce);
                // Puts a fresh client guid into the ASPE call-context slot, so server calls made
                // on this thread have a client identity.
                CallContext.SetData("ASPE", new AspeStorage { ClientGuid = Guid.NewGuid().ToString() });
            }

            public void Dispose()
            {
                // The slot is freed first and then the original administrator is put back, the
                // reverse of the constructor's order.
                CallContext.FreeNamedDataSlot("ASPE");
                SpravceServeru.SetValue(null, _puvodni);
            }
        }

        /// <summary>Editor vzorce s koeficienty (KV/SR): uživatel upraví vzorec a stiskne Esc; AfterEdit skeletu
        /// se nevolá a buňka zůstane, i když skelet úpravu přijímá.</summary>
        [Fact]
        public void EditorVzorce_EscZrusiUpravuBezAfterEdit()
        {
            using (C1.Win.C1FlexGrid.C1FlexGrid grid = new C1.Win.C1FlexGrid.C1FlexGrid())
            {
                grid.Rows.Count = 2;
                grid.Cols.Count = 3;
                // Column 2 of row 1 holds the formula {2}*a.
                grid[1, 2] = "{2}*a";
                SkeletPocitadlo skelet = new SkeletPocitadlo();
                AspeClient.modulAspe.UzitecneTridy.EditKoefInVzorec2 editor = new AspeClient.modulAspe.UzitecneTridy.EditKoefInVzorec2(grid, skelet);
                // The user opens the cell and changes the formula to {3}*a.
                editor.StartEditing(1, 2);
                editor.Text = "{3}*a";
                // Escape is sent through the protected OnKeyDown, then focus is lost.
                Zavolej(editor, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Zavolej(editor, "OnLeave", EventArgs.Empty);
                // The skeleton was never asked, and the cell keeps {2}*a.
                Assert.Equal(0, skelet.Volani);
                Assert.Equal("{2}*a", grid[1, 2]);
            }
        }
    }
}
