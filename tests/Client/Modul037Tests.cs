/*
 * Runs report printing from the client menu through to the server call and the preview, and builds
 * Excel exports from hand-made server data. Each test sets up server interfaces as Server<T>
 * objects, whose Odpovedi maps a method or property-getter name to a function that builds the
 * answer from the call's arguments. SeServerem puts them into the static SdileneObjekty and
 * restores the previous values in finally. Tiskni calls MenuTisk.Tiskni while a WinForms timer
 * plays the user in the print window, so the test can catch the parameter array sent to
 * ImodulSpravce.Tisk and the preview's data. Export tests call ExportExcel through Exportuj, which
 * fills in the Save As dialog, and then read the workbook back with NPOI or from the exporter's
 * Aspose object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AspeClient;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeServer.Jadro;
using AspeSdilene.Enums;
using CrystalDecisions.CrystalReports.Engine;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Sestavy a tisk (037): tisk z menu (MenuTisk.Tiskni) vytvoří tiskový objekt sestavy, jeho záložka
    /// parametrů (IParametrySestavy) v okně PrintForm sebere parametry, sestava s nimi požádá server
    /// (ImodulSpravce.Tisk → tiskový objekt serveru) o data a data dostane náhled sestavy. Server
    /// zastupuje proxy, která odpovídá podle jména metody a zapisuje volání.
    /// </summary>
    public class Modul037Tests
    {
        /// <summary>Zapisuje jen jména volaných metod.</summary>
        private class Server<T> : global::AspeTests.Client.Server<T> { public Server() { JenJmena = true; } }

        /// <summary>
        /// Includes Public as well as NonPublic, so Pole and the reflective read of
        /// ReportDocument's Data property find the member whatever its access.
        /// </summary>
        private const BindingFlags Vse = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Reads an instance field by name through reflection. GetField returns null for an unknown
        /// name, so a misspelt name throws NullReferenceException here. Private fields declared
        /// only on a base class of the runtime type are not found.
        /// </summary>
        private static T Pole<T>(object o, string jmeno) => (T)o.GetType().GetField(jmeno, Vse).GetValue(o);

        /// <summary>Správce serveru s g_param (typ firmy) a odpovědí na Tisk; AspeServer dává menu.</summary>
        private static void SeServerem(Server<ImodulSpravce> spravce, Action akce)
        {
            // g_param table with a single row whose typ_firmy is 0. The byte column type matches
            // the byte value added below.
            DataTable g = new DataSet().Tables.Add();
            g.Columns.Add("typ_firmy", typeof(byte));
            g.Rows.Add((byte)0);
            // Every VratGParam call gets this same DataSet instance, whatever arguments the client
            // passes.
            spravce.Odpovedi["VratGParam"] = a => g.DataSet;
            // A second answer table for the general server interface. It is installed into
            // SdileneObjekty.AspeServer alongside the manager.
            Server<IAspeServer> aspe = new Server<IAspeServer>();
            // VratMenu answers with the ISO currency code string, whatever it is asked.
            aspe.Odpovedi["VratMenu"] = a => "CZK";
            // Language list with one usable culture, cs-CZ. Its pouzivat column is typed bool so
            // that a reader comparing it with true gets a bool.
            DataTable jazyky = new DataSet().Tables.Add();
            jazyky.Columns.Add("id");
            jazyky.Columns.Add("nazev");
            jazyky.Columns.Add("pouzivat", typeof(bool));
            jazyky.Rows.Add("cs-CZ", "Čeština", true);
            aspe.Odpovedi["SeznamJazyku"] = a => jazyky.DataSet;
            // The current shared objects are captured before the swap so that finally can put them
            // back. Later tests then see the state they would have seen without this one.
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            IAspeServer puvodniServer = SdileneObjekty.AspeServer;
            // From here until finally, any client code that reads SdileneObjekty.ModulASPESpravce
            // reaches the spravce answers, including the print objects' Tisk call.
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            SdileneObjekty.AspeServer = aspe.Rozhrani;
            // An exception from akce still passes through finally, so the shared objects are
            // restored before the test sees the failure.
            try { akce(); }
            finally { SdileneObjekty.ModulASPESpravce = puvodni; SdileneObjekty.AspeServer = puvodniServer; }
        }

        /// <summary>Řádek menu tisku (MenuTisk.sestavy) s daným číslem sestavy.</summary>
        private static Sestava Radek(string cislo) =>
            ((Sestava[])typeof(MenuTisk).GetField("sestavy", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).First(s => s.Cislo == cislo);

        /// <summary>
        /// Tisk sestavy na serveru v procesu (modulSpravce.Tisk → TiskoveObjekty → ITisk.GenerujData). Data čte
        /// z SQL Serveru, který tu není: vrací jméno třídy tiskového objektu, jehož GenerujData na tom skončilo.
        /// </summary>
        private static string TiskovyObjektServeru(TISK_TYP_SESTAVY jmeno, object[] parametry)
        {
            // GetUninitializedObject creates the server manager without running any constructor,
            // so all its fields start at their defaults. Tisk then runs as far as it can on that
            // object.
            modulSpravce spravce = (modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce));
            // Record.Exception returns the thrown exception instead of failing the test. This lets
            // the helper inspect where the server print path stopped.
            Exception chyba = Record.Exception(() => spravce.Tisk(jmeno, parametry));
            // Gives null when Tisk completed. Otherwise it walks the exception's frames from the
            // throw point outward and takes the first method named GenerujData. The result is the
            // class name of the innermost print object that was generating data, or null if no
            // frame has that name.
            return chyba == null ? null
                : new StackTrace(chyba).GetFrames().Select(f => f.GetMethod()).FirstOrDefault(m => m.Name == "GenerujData")?.DeclaringType.Name;
        }

        /// <summary>Třída sestavy klienta, která se právě ptá serveru (volající z její metody).</summary>
        private static string SestavaKlienta() =>
            new StackTrace().GetFrames().Select(f => f.GetMethod().DeclaringType).First(t => t != null && typeof(ISestavy).IsAssignableFrom(t)).Name;

        /// <summary>
        /// Vytiskne sestavu z menu jako AppForm: v okně tisku provede krok uživatele a stiskne Náhled;
        /// náhled zavře a vrátí jeho sestavu, jiné okno (hlášení) zavře a vrátí jeho text v hlaseni.
        /// </summary>
        private static ReportDocument Tiskni(TISK_TYP_SESTAVY sestava, IPrvek prvek, Action<PrintForm> krok, List<string> hlaseni)
        {
            // Stays null unless a preview window is found by the timer below.
            ReportDocument nahled = null;
            // A WinForms timer ticks on the UI thread only while messages are being pumped. That
            // is why it is started before MenuTisk.Tiskni, so it can act while Tiskni's windows
            // are running their message loop.
            using (Timer t = new Timer { Interval = 50 })
            {
                // Each tick handles at most one window: every branch that acts, and also a visible
                // progress window, ends in the return below.
                t.Tick += delegate
                {
                    // Only visible forms count, because a form can stay in Application.OpenForms
                    // while hidden.
                    foreach (Form f in Application.OpenForms)
                    {
                        if (!f.Visible) continue;
                        // The print window gets the test's user step and a click on Náhled, once.
                        if (f is PrintForm p)
                        {
                            // A tagged print window has already been handled. Without this check a
                            // print window still open on a later tick would get the step again and
                            // a second Náhled click.
                            if (p.Tag != null) continue;
                            // The tag is set before krok runs, so the window is still marked as
                            // handled if krok throws.
                            p.Tag = "hotovo";
                            // Runs before the preview click, so the values the step sets on the
                            // parameter tab are the ones the report gathers for Tisk.
                            krok(p);
                            // Náhled starts the report: it gathers the tab's parameters, asks the
                            // server for data and opens the preview.
                            p.Nahled.PerformClick();
                        }
                        else if (f is frmTiskPreview n)
                        {
                            // The preview's viewer is a private field. Its ReportSource is cast to
                            // ReportDocument and kept so the test can read the data the report
                            // received.
                            nahled = (ReportDocument)Pole<CrystalDecisions.Windows.Forms.CrystalReportViewer>(n, "crystalReportViewer1").ReportSource;
                            // Closing the preview lets MenuTisk.Tiskni return, which also ends
                            // this helper.
                            n.Close();
                        }
                        else if (!(f is AspeClient.SdileneCtrls.Progress.ProgressWindow))
                        {
                            // Progress windows fall through to the return without being recorded,
                            // so they only end the current tick.
                            hlaseni.Add(f.Text);
                            f.Close();
                        }
                        // Returning right after acting means the loop never goes on over OpenForms
                        // once a form has been closed. It also limits the tick to one window.
                        return;
                    }
                };
                // Started before MenuTisk.Tiskni, whose windows then get handled from within their
                // own message loop.
                t.Start();
                // The -1 second argument is passed unchanged. The node to print for is prvek.
                MenuTisk.Tiskni(sestava, -1, prvek);
            }
            // Returned only after MenuTisk.Tiskni has come back. It is null when no preview was
            // ever shown, for example when the report ended with a message.
            return nahled;
        }

        /// <summary>
        /// Each row gives a menu row number, the node type the row is printed for, the expected
        /// client report class and the class of the server print object that should handle the
        /// request.
        /// </summary>
        [Theory]
        [InlineData("1.12", TYP_UZLU.Zakazka, "ProjectEnrollmentReport", "ses090S")]   // řádek (TISK_TYP_SESTAVY)143
        [InlineData("3.7", TYP_UZLU.r_Varianta, "SupplierWorksReport", "ses050S")]     // řádek SUPPLIER_WORKS_SUMMARY
        public void RadekMenu_VytvoriSvouSestavuAServerVyberesVujTiskovyObjekt(string cislo, TYP_UZLU uzel, string trida, string tiskovyObjekt)
        {
            // The node's type is answered through the getter name of its TypPrvku property.
            Server<IVarianta> prvek = new Server<IVarianta>();
            prvek.Odpovedi["get_TypPrvku"] = a => uzel;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            string sestava = null, objekt = null;
            // The Tisk answer runs inside the client report's call. This lets it learn both sides
            // of the request: which client class asked and which server print object the request
            // reaches.
            spravce.Odpovedi["Tisk"] = a =>
            {
                // Must run here, while the report's method is still on the call stack;
                // SestavaKlienta finds it by walking the current stack.
                sestava = SestavaKlienta();
                // Replays the same report id and parameters on a real server manager in process.
                objekt = TiskovyObjektServeru((TISK_TYP_SESTAVY)a[0], (object[])a[1]);
                // An empty DataSet is returned so the client report can carry on; what it does
                // with no tables is not checked.
                return new DataSet();
            };
            // Co sestava udělá s prázdnými daty (data serveru tu nejsou), tento test nesleduje.
            Record.Exception(() => SeServerem(spravce, () => Tiskni(Radek(cislo).ID, prvek.Rozhrani, p => { }, new List<string>())));

            // Compared by class name only, as SestavaKlienta returns Type.Name.
            Assert.Equal(trida, sestava);
            // Null here would mean the server Tisk finished without an exception, or failed before
            // any GenerujData frame.
            Assert.Equal(tiskovyObjekt, objekt);
        }

        /// <summary>
        /// The whole parameter array sent to Tisk is captured, and only its fourth element is
        /// checked.
        /// </summary>
        [Fact]
        public void VyskytyPolozekDZ_CenyVIntervalechZaCelkovyVyskytJdouServeruJakoTretiRezim()
        {
            // 3.6.13 Výskyty položek v DZ: tisk cen v intervalech podle celkové ceny za celkový výskyt.
            Server<ImodulRealizace> realizace = new Server<ImodulRealizace>();
            // The realizace module answers with a single object, SO1 with code 3 and no parent.
            // The object tree on the tab therefore has exactly one root node, which the step
            // ticks.
            realizace.Odpovedi["VratObjektyVarianty"] = a =>
            {
                DataTable t = new DataSet().Tables.Add();
                t.Columns.Add("k_kod", typeof(int)); t.Columns.Add("k_predch", typeof(int)); t.Columns.Add("znacka"); t.Columns.Add("nazev");
                t.Rows.Add(3, DBNull.Value, "SO1", "Hala");
                return t.DataSet;
            };
            // The node type Varianta decides which parameter tab and data calls the report uses.
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta;
            // VratKodyEtap answers with a single code, 3, the same value as the object's k_kod
            // above.
            varianta.Odpovedi["VratKodyEtap"] = a => new[] { 3 };
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // The report reaches the realizace module through the manager, so both answers must be
            // set up for the tab to fill its tree.
            spravce.Odpovedi["VratModulRealizace"] = a => realizace.Rozhrani;
            object[] poslano = null;
            // The parameters are stored first, then the error ends the print. This is why the
            // print call below is wrapped in Record.Exception.
            TiskBezSQLServeru(spravce, p => poslano = p);
            // The thrown server error propagates out of Tiskni. Record.Exception swallows it so
            // the assertions can still run on the captured parameters.
            Record.Exception(() => SeServerem(spravce, () => Tiskni(Radek("3.6.13").ID, varianta.Rozhrani, p =>
            {
                // The tab is looked up by type among all controls of the print window, in the
                // pre-order of Vsechny.
                ucVyskytyPolozek_DZ z = Vsechny(p).OfType<ucVyskytyPolozek_DZ>().First();
                // Ticking the single root object gives the report an object to print for.
                Vsechny(z).OfType<TreeView>().First().Nodes[0].Checked = true;
                // Turns on price intervals. The radio button below then picks which basis the
                // intervals are computed on.
                Pole<CheckBox>(z, "chB_tisk_cen_v_intervalu").Checked = true;
                // Selecting this radio button is expected to turn into the value 3 at index 3 of
                // the parameters.
                Pole<RadioButton>(z, "rb_celk_cena_za_celk_vyskyt").Checked = true;
            }, new List<string>())));

            // Null would mean Tisk was never called, for example because the tab refused to print.
            Assert.NotNull(poslano);
            // Index 3 of the parameter array carries the interval mode. Here it is 3 for the total
            // price over total occurrence.
            Assert.Equal(3, poslano[3]);
        }

        /// <summary>
        /// Follows one report all the way: the tab's checkbox, the parameter array, the server
        /// print object the request reaches, and the data that comes back in the preview.
        /// </summary>
        [Fact]
        public void TiskZMenu_ParametryZalozkyJdouServeruADataDoNahledu()
        {
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.r_Varianta;
            // KodRStrom 77 is expected back as the first parameter, which ties the parameter array
            // to this node.
            varianta.Odpovedi["get_KodRStrom"] = a => 77;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            object[] poslano = null;
            TISK_TYP_SESTAVY? jmeno = null;
            string objekt = null;
            // The report id, the parameters and the server print object are captured first. The
            // answer then returns one PolozkyZP row so that the preview has data to show.
            spravce.Odpovedi["Tisk"] = a =>
            {
                jmeno = (TISK_TYP_SESTAVY)a[0];
                poslano = (object[])a[1];
                // Runs the real server Tisk with the same arguments to learn which print object
                // would handle them.
                objekt = TiskovyObjektServeru(jmeno.Value, poslano);
                // The table name PolozkyZP is what the assertions look up in the preview's data.
                DataTable pol = new DataSet().Tables.Add("PolozkyZP");
                pol.Columns.Add("znacka");
                pol.Rows.Add("P1");
                return pol.DataSet;
            };
            // Set from Tiskni's return value, so it stays null if no preview appears.
            ReportDocument nahled = null;
            List<string> hlaseni = new List<string>();
            // Uživatel chce v 6.16.3 (Rekapitulace stavby ve sdružení po položkách) i nečerpané položky.
            SeServerem(spravce, () => nahled = Tiskni(Radek("6.16.3").ID, varianta.Rozhrani,
                p => { foreach (Control c in Vsechny(p)) if (c.Name == "chBTiskJenCerpane") ((CheckBox)c).Checked = false; }, hlaseni));

            // An empty list means no message window appeared during the print.
            Assert.Empty(hlaseni);
            // Checks the report id that menu row 6.16.3 sends.
            Assert.Equal(TISK_TYP_SESTAVY.SESTAVA_6C_OZASADNI_CELK_CERP_POL, jmeno);
            // The server maps that report id to this print object class.
            Assert.Equal("ses101S", objekt);
            // Index 0 is the node's KodRStrom, 77. Index 1 is false because the step cleared
            // chBTiskJenCerpane.
            Assert.Equal(new object[] { 77, false }, new[] { poslano[0], poslano[1] });
            // Data is read through reflection with Vse, because the property is not reached
            // through the public ReportDocument API.
            DataSet data = (DataSet)typeof(ReportDocument).GetProperty("Data", Vse).GetValue(nahled);
            // The row returned by the Tisk answer reaches the preview unchanged.
            Assert.Equal("P1", data.Tables["PolozkyZP"].Rows[0]["znacka"]);
            // The report adds its own Parametry table, whose first row holds the tab's settings.
            DataRow par = data.Tables["Parametry"].Rows[0];
            // Pouze_cerpane holds a boolean false here. Other reports in this file store their
            // flags as the strings "true" or "false".
            Assert.Equal(false, par["Pouze_cerpane"]);
            // Třídu sestavy čtou exporty do Excelu pod jménem třídy.
            Assert.Equal("AspeClient.GroupTotalExpenditureReport", par["Trida_sestavy"]);
        }

        /// <summary>
        /// The real server manager answers Tisk, and the test checks that the empty result is
        /// reported to the user as a message.
        /// </summary>
        [Fact]
        public void SestavaBezParametru_BezDatOznamiPrazdnouSestavu()
        {
            // 3.4 Dodávky objektů má prázdnou záložku (ucPrazdne: žádná tabulka parametrů); server pro ni
            // tiskový objekt nemá a vrátí null.
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // Every Tisk request goes to the real server Tisk on an uninitialized manager, and its
            // result is handed back to the client unchanged.
            spravce.Odpovedi["Tisk"] = a => ((modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce))).Tisk((TISK_TYP_SESTAVY)a[0], (object[])a[1]);
            Server<IPrvek> objekt = new Server<IPrvek>();
            // An object node, for which menu row 3.4 opens an empty parameter tab.
            objekt.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.TYP_OBJEKT;
            List<string> hlaseni = new List<string>();
            ReportDocument nahled = null;
            // Nothing is changed in the print window; Náhled is clicked straight away.
            SeServerem(spravce, () => nahled = Tiskni(Radek("3.4").ID, objekt.Rozhrani, p => { }, hlaseni));

            // No preview was opened.
            Assert.Null(nahled);
            // Exactly one window, captioned Info, appeared and was closed.
            Assert.Equal(new[] { "Info" }, hlaseni);
            // Volani is the call log of the Server object; this shows the client did ask the
            // server before reporting an empty report.
            Assert.Contains("Tisk", spravce.Volani);
        }

        /// <summary>
        /// The supplement tab enables printing only once both a budget and one of that budget's
        /// supplements are selected.
        /// </summary>
        [Fact]
        public void ZalozkaDodatku_TiskPovoliAzVybranyDodatekVybranehoRozpoctu()
        {
            // Etapa se dvěma rozpočty (5, 6); rozpočet 6 má dodatky 60 a 61.
            DataSet dodatky = new DataSet();
            // The first table of the VratDodatky answer lists the budgets (kod, znacka, nazev).
            DataTable rozpocty = dodatky.Tables.Add();
            rozpocty.Columns.Add("kod", typeof(int)); rozpocty.Columns.Add("znacka"); rozpocty.Columns.Add("nazev");
            rozpocty.Rows.Add(5, "R5", "Hala"); rozpocty.Rows.Add(6, "R6", "Most");
            // The second table lists the supplements. k_objektu links each one to a budget's kod.
            DataTable dod = dodatky.Tables.Add();
            dod.Columns.Add("kod", typeof(int)); dod.Columns.Add("k_objektu", typeof(int)); dod.Columns.Add("znacka"); dod.Columns.Add("nazev");
            dod.Columns.Add("typ_dodatku", typeof(byte)); dod.Columns.Add("dat_vyprac", typeof(DateTime)); dod.Columns.Add("schvaleno", typeof(DateTime));
            // Supplement 50 belongs to budget 5. Supplements 60 and 61 belong to budget 6.
            dod.Rows.Add(50, 5, "D1", "Základy", (byte)1, DateTime.Today, DateTime.Today);
            dod.Rows.Add(60, 6, "D1", "Pilíře", (byte)1, DateTime.Today, DateTime.Today);
            dod.Rows.Add(61, 6, "D2", "Mostovka", (byte)2, DateTime.Today, DateTime.Today);
            Server<IEtapa> etapa = new Server<IEtapa>();
            etapa.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.ETAPA;
            // The same two-table DataSet is returned for any VratDodatky call.
            etapa.Odpovedi["VratDodatky"] = a => dodatky;
            // The tab is built while the shared server objects are swapped in, and the swap is
            // undone afterwards.
            SeServerem(new Server<ImodulSpravce>(), () =>
            {
                // The tab takes the etapa directly; no print window is involved in this test.
                using (ucDodatek zalozka = new ucDodatek(etapa.Rozhrani))
                {
                    // comboBox2 is the budget list and comboBox1 the supplement list, as the
                    // selections below show.
                    ComboBox rozpocet = Pole<ComboBox>(zalozka, "comboBox2"), dodatek = Pole<ComboBox>(zalozka, "comboBox1");
                    // Nothing is selected at first, so printing is not allowed.
                    Assert.False(zalozka.PovolTisk());
                    // Index 1 is budget 6, the second row of the budgets table.
                    rozpocet.SelectedIndex = 1;
                    // Only the supplements with k_objektu 6 are listed, each shown as "znacka -
                    // nazev". Budget 5's D1 - Základy is not among them.
                    Assert.Equal(new object[] { "D1 - Pilíře", "D2 - Mostovka" }, new List<object>(dodatek.Items.Cast<object>()));
                    // A budget alone is not enough to allow printing.
                    Assert.False(zalozka.PovolTisk());
                    // Index 1 of the filtered list is supplement 61, D2 - Mostovka.
                    dodatek.SelectedIndex = 1;
                    Assert.True(zalozka.PovolTisk());
                    // DejParametry returns a table whose first row carries the chosen supplement's
                    // code in KodVybrany, here 61.
                    Assert.Equal(61, zalozka.DejParametry().Rows[0]["KodVybrany"]);
                    // Jiný rozpočet výběr dodatku zruší.
                    rozpocet.SelectedIndex = 0;
                    // Switching to budget 5 clears the supplement choice, so printing is refused
                    // again until a supplement of budget 5 is picked.
                    Assert.False(zalozka.PovolTisk());
                }
            });
        }

        /// <summary>
        /// Okno tisku řádku 6.16.3 má rozložení ze svého prostředku (ApplyResources): viditelné ovládací prvky
        /// leží v klientské ploše rodiče a nepřekrývají se, popisky a tlačítka mají text, záložka parametrů
        /// ukazuje panel sestavy celý.
        /// </summary>
        [Fact]
        public void OknoTisku_OvladaceMajiSvaMistaATexty()
        {
            // Row 6.16.3 is printed for a variant node, the same row used in
            // TiskZMenu_ParametryZalozkyJdouServeruADataDoNahledu.
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.r_Varianta;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // Tisk returns an empty PolozkyZP table. The layout checks run in the step, before
            // Náhled, so the data does not matter.
            spravce.Odpovedi["Tisk"] = a =>
            {
                DataTable pol = new DataSet().Tables.Add("PolozkyZP");
                pol.Columns.Add("znacka");
                return pol.DataSet;
            };
            // Collects one text per layout problem, so a failure lists them all instead of
            // stopping at the first.
            List<string> chyby = new List<string>();
            // Stays Size.Empty if the step never ran, so the size check below would fail.
            Size okno = Size.Empty;
            // Wrapped because what happens after Náhled is not under test.
            Record.Exception(() => SeServerem(spravce, () => Tiskni(Radek("6.16.3").ID, varianta.Rozhrani, p =>
            {
                // The print window's client size is recorded for the size check below.
                okno = p.ClientSize;
                // Only named, visible controls whose parent is visible are checked. Tab pages and
                // controls placed directly in a SplitterPanel are skipped.
                foreach (Control c in Vsechny(p).Where(c => c.Visible && c.Parent.Visible && !(c is TabPage) && c.Parent.GetType().Name != "SplitterPanel" && c.Name != ""))
                {
                    Control r = c.Parent;
                    // A control must fit inside its parent's client rectangle unless the parent
                    // scrolls. For example, a child at x 290 with width 20 in a parent 300 wide
                    // spans 290 to 310 and is reported as "mimo".
                    if (!(r is ScrollableControl sc && sc.AutoScroll) && !r.ClientRectangle.Contains(c.Bounds))
                        chyby.Add(c.Name + " mimo " + r.Name);
                    // Siblings are compared only when both are visible and named and neither is
                    // docked Fill. An overlapping pair is reported twice, once from each side.
                    foreach (Control d in r.Controls.Cast<Control>().Where(d => d != c && d.Visible && d.Name != "" && d.Dock != DockStyle.Fill && c.Dock != DockStyle.Fill))
                        if (c.Bounds.IntersectsWith(d.Bounds)) chyby.Add(c.Name + " přes " + d.Name);
                    // Labels, buttons and group boxes need a caption; a button that shows an image
                    // may have none.
                    if ((c is Label || c is ButtonBase || c is GroupBox) && c.Text == "" && !(c is ButtonBase b && b.Image != null))
                        chyby.Add(c.Name + " bez textu");
                }
            }, new List<string>())));

            // Both client dimensions must exceed 300. The size is shown in the failure message.
            Assert.True(okno.Width > 300 && okno.Height > 300, okno.ToString());
            Assert.Empty(chyby);
        }

        /// <summary>
        /// Walks the control tree depth first and yields each control before its children, so
        /// OfType&lt;T&gt;().First() returns the topmost match. It is internal so other test
        /// classes can use it too.
        /// </summary>
        internal static IEnumerable<Control> Vsechny(Control c)
        {
            // Iteration is lazy: each child's Controls collection is read only when the walk
            // reaches it.
            foreach (Control d in c.Controls)
            {
                yield return d;
                // Recursion goes as deep as the nesting of the controls.
                foreach (Control e in Vsechny(d)) yield return e;
            }
        }

        // 037 QuareNia a sdílené ovládací prvky: parametry sestav, jak je uživatel zadá v okně tisku.

        /// <summary>Tisk správce předá parametry sestavy do zapis a odpoví jako server bez SQL Serveru chybou NepripojenoKSQLDB.</summary>
        private static void TiskBezSQLServeru(Server<ImodulSpravce> spravce, Action<object[]> zapis) =>
            spravce.Odpovedi["Tisk"] = a =>
            {
                // The parameters are recorded first, so the test has them even though the call
                // then fails.
                zapis((object[])a[1]);
                // Ends the print with the server error for a missing SQL database connection; 0 is
                // passed as the second argument. Tests using this helper wrap the print in
                // Record.Exception.
                throw new global::AspeSdilene.AspeException(global::AspeSdilene.ErrorID.NepripojenoKSQLDB, 0);
            };

        /// <summary>
        /// When the chosen supplement has no approval date, the sequence sent to the server follows
        /// the elaboration dates, even though ordering by approval was ticked.
        /// </summary>
        [Fact]
        public void Dodatek_PoVyberuDodatkuBezSchvaleniJdePosloupnostPodleVypracovani()
        {
            // 3.6.2 Dodatky: rozpočet 6 má dodatek 60 schválený 1.3. a dodatek 61 bez schválení.
            DataSet dodatky = new DataSet();
            // Same layout as in ZalozkaDodatku_TiskPovoliAzVybranyDodatekVybranehoRozpoctu:
            // budgets first, then supplements linked by k_objektu.
            DataTable rozpocty = dodatky.Tables.Add();
            rozpocty.Columns.Add("kod", typeof(int)); rozpocty.Columns.Add("znacka"); rozpocty.Columns.Add("nazev");
            rozpocty.Rows.Add(5, "R5", "Hala"); rozpocty.Rows.Add(6, "R6", "Most");
            DataTable dod = dodatky.Tables.Add();
            dod.Columns.Add("kod", typeof(int)); dod.Columns.Add("k_objektu", typeof(int)); dod.Columns.Add("znacka"); dod.Columns.Add("nazev");
            dod.Columns.Add("typ_dodatku", typeof(byte)); dod.Columns.Add("dat_vyprac", typeof(DateTime)); dod.Columns.Add("schvaleno", typeof(DateTime));
            // dat_vyprac rises from supplement 50 to 60 to 61, so ordering by it gives 50, 60, 61.
            dod.Rows.Add(50, 5, "D1", "Základy", (byte)1, new DateTime(2024, 1, 1), new DateTime(2024, 1, 2));
            dod.Rows.Add(60, 6, "D1", "Pilíře", (byte)1, new DateTime(2024, 2, 1), new DateTime(2024, 3, 1));
            // Supplement 61 has no approval date; DBNull.Value leaves its schvaleno column empty.
            dod.Rows.Add(61, 6, "D2", "Mostovka", (byte)1, new DateTime(2024, 4, 1), DBNull.Value);
            Server<IEtapa> etapa = new Server<IEtapa>();
            etapa.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.ETAPA;
            etapa.Odpovedi["VratDodatky"] = a => dodatky;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            object[] poslano = null;
            // The print ends in the thrown error after the parameters are stored.
            TiskBezSQLServeru(spravce, p => poslano = p);
            // Uživatel chce posloupnost podle schválení k dodatku 60, pak vybere dodatek 61.
            Record.Exception(() => SeServerem(spravce, () => Tiskni(Radek("3.6.2").ID, etapa.Rozhrani, p =>
            {
                // The supplement tab is found inside the print window by type.
                ucDodatek z = Vsechny(p).OfType<ucDodatek>().First();
                // Index 1 selects budget 6.
                Pole<ComboBox>(z, "comboBox2").SelectedIndex = 1;
                // Index 0 selects supplement 60, which has an approval date.
                Pole<ComboBox>(z, "comboBox1").SelectedIndex = 0;
                // Turns on sending a sequence.
                Pole<CheckBox>(z, "cbPosloupnost").Checked = true;
                // Asks for the sequence by approval date, which is possible while supplement 60 is
                // selected.
                Pole<CheckBox>(z, "cbDleChvaleni").Checked = true;
                // Supplement 61 is selected last, after the options were set, so the tab must
                // react to the change of supplement.
                Pole<ComboBox>(z, "comboBox1").SelectedIndex = 1;
            }, new List<string>())));

            // Index 2 is the sequence of supplement codes. All three appear, including 50 from
            // budget 5, in ascending order of dat_vyprac.
            Assert.Equal(new[] { 50, 60, 61 }, (int[])poslano[2]);
        }

        /// <summary>
        /// Clearing the year on the export checks how a blank year is sent to the server.
        /// </summary>
        [Fact]
        public void VykazVymer_ExportBezRokuJdeBezObdobi()
        {
            // 6.9 Výkaz výměr, měřicí protokol do Excelu; uživatel smaže rok.
            Server<IZakazka> zakazka = new Server<IZakazka>();
            // The contract's properties. alt_jazyk is false, k_jazyk 1 and cerpani_dodatku false.
            zakazka.Odpovedi["VratVlastnosti"] = a =>
            {
                DataTable t = new DataSet().Tables.Add();
                t.Columns.Add("alt_jazyk", typeof(bool)); t.Columns.Add("k_jazyk", typeof(int)); t.Columns.Add("cerpani_dodatku", typeof(bool));
                t.Rows.Add(false, 1, false);
                return t.DataSet;
            };
            // The contract node sits between the variant and the contract object. get_Parent on
            // the variant reaches it, and its own get_Parent reaches the properties above.
            Server<IVarianta> uzelZakazky = new Server<IVarianta>();
            uzelZakazky.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.ZAKAZKA;
            uzelZakazky.Odpovedi["get_Parent"] = a => zakazka.Rozhrani;
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta;
            varianta.Odpovedi["get_Parent"] = a => uzelZakazky.Rozhrani;
            // The variant's own properties are a single row with kod 7.
            varianta.Odpovedi["VratVlastnosti"] = a =>
            {
                DataTable t = new DataSet().Tables.Add();
                t.Columns.Add("kod", typeof(int)); t.Columns.Add("znacka"); t.Columns.Add("nazev");
                t.Rows.Add(7, "V1", "Most");
                return t.DataSet;
            };
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            object[] poslano = null;
            // The print ends in the thrown error, which is swallowed below.
            TiskBezSQLServeru(spravce, p => poslano = p);
            Record.Exception(() => SeServerem(spravce, () => Tiskni(Radek("6.9").ID, varianta.Rozhrani, p =>
            {
                ((CheckBox)Vsechny(p).First(c => c.Name == "chBExportExcel")).Checked = true;
                // tbRokN is a composite control. Its public property box holds the text box the
                // user types into, reached here through reflection.
                Control rok = Vsechny(p).First(c => c.Name == "tbRokN");
                ((Control)rok.GetType().GetProperty("box").GetValue(rok)).Text = "";
            }, new List<string>())));

            // Null would mean the tab did not let the print reach the server.
            Assert.NotNull(poslano);
            // Index 2 is 3. Indexes 4 and 5 are both -1 when the year is left blank, which the
            // test name reads as no period.
            Assert.Equal(new object[] { 3, -1, -1 }, new[] { poslano[2], poslano[4], poslano[5] });
        }

        /// <summary>
        /// Only whether the language panel is enabled when the tab opens is checked.
        /// </summary>
        [Fact]
        public void RekapitulaceStavbyPoObjektech_JazykLzeVolitHnedProVychoziTyp()
        {
            // 6.8 otevře záložku s výchozím typem 1 (valorizace po objektech), pro který se jazyk volí.
            Server<IVarianta> varianta = new Server<IVarianta>();
            // A Varianta node, for which row 6.8 opens the tab with its default type already
            // selected.
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta;
            // Stays null if the step never ran; Assert.True then fails.
            bool? jazyk = null;
            Record.Exception(() => SeServerem(new Server<ImodulSpravce>(), () => Tiskni(Radek("6.8").ID, varianta.Rozhrani,
                p => jazyk = Vsechny(p).First(c => c.Name == "asPanelJazyk").Enabled, new List<string>())));

            // The language panel is enabled for the tab's default type, without the user choosing
            // it again.
            Assert.True(jazyk);
        }

        /// <summary>
        /// An item range with variant checking is sent to the server as a condition text between
        /// the two item marks.
        /// </summary>
        [Fact]
        public void VyskytyPolozek_RozsahVariantJednePolozkyVybiraOdNizsi()
        {
            // 3.6.7 Výskyty položek: položky A.1 až A.2 s kontrolou variant.
            Server<ImodulRealizace> realizace = new Server<ImodulRealizace>();
            // One object, SO1, is offered in the tab's tree.
            realizace.Odpovedi["VratObjektyVarianty"] = a =>
            {
                DataTable t = new DataSet().Tables.Add();
                t.Columns.Add("k_kod", typeof(int)); t.Columns.Add("k_predch", typeof(int)); t.Columns.Add("znacka"); t.Columns.Add("nazev");
                t.Rows.Add(3, DBNull.Value, "SO1", "Hala");
                return t.DataSet;
            };
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta;
            // VratKodyEtap returns [3], the code of that object.
            varianta.Odpovedi["VratKodyEtap"] = a => new[] { 3 };
            // An empty table of units with kod and znacka columns. The tab may read it but needs
            // no rows.
            varianta.Odpovedi["VratMJVarianty"] = a =>
            {
                DataTable t = new DataSet().Tables.Add();
                t.Columns.Add("kod", typeof(int)); t.Columns.Add("znacka");
                return t.DataSet;
            };
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratModulRealizace"] = a => realizace.Rozhrani;
            object[] poslano = null;
            // The print ends in the thrown error, so the assertion works on the stored parameters.
            TiskBezSQLServeru(spravce, p => poslano = p);
            Record.Exception(() => SeServerem(spravce, () => Tiskni(Radek("3.6.7").ID, varianta.Rozhrani, p =>
            {
                // The occurrences tab is found by type in the print window.
                ucVyskytyPolozek z = Vsechny(p).OfType<ucVyskytyPolozek>().First();
                // Ticks the only object in the tree.
                Vsechny(z).OfType<TreeView>().First().Nodes[0].Checked = true;
                // checkBox4 turns on the variant check.
                Pole<CheckBox>(z, "checkBox4").Checked = true;
                // textBox2 and textBox3 give the lower item mark "A" and "1".
                Pole<TextBox>(z, "textBox2").Text = "A"; Pole<TextBox>(z, "textBox3").Text = "1";
                // textBox4 and textBox5 give the upper item mark "A" and "2".
                Pole<TextBox>(z, "textBox4").Text = "A"; Pole<TextBox>(z, "textBox5").Text = "2";
            }, new List<string>())));

            // Index 0 is a condition text containing between 'A.1' and 'A.2', with the marks
            // joined by a dot.
            Assert.Contains("between 'A.1' and 'A.2'", (string)poslano[0]);
        }

        // --- 037 zalozkaParametry ---

        [Fact]
        public void MesicniCerpani_KlientVybranyVSeznamuJdeServeru()
        {
            // 6.1 pro variantu; zjišťovací protokoly mají investory 31 a 32.
            DataTable partneri = new DataSet().Tables.Add();
            // Two partners, codes 31 and 32, returned for any command the variant runs.
            partneri.Columns.Add("kod", typeof(int)); partneri.Columns.Add("znacka"); partneri.Columns.Add("nazev");
            partneri.Rows.Add(31, "I1", "Obec"); partneri.Rows.Add(32, "I2", "Kraj");
            DataTable vlastnosti = new DataSet().Tables.Add();
            // The five flag columns are typed bool.
            foreach (string sloupec in new[] { "vyssi_agregace", "cerp_zapocitatelne", "VELNEVIO", "cerpani_dodatku", "alt_jazyk" })
                vlastnosti.Columns.Add(sloupec, typeof(bool));
            // The remaining columns are typed int and string in the order that Rows.Add fills
            // below.
            vlastnosti.Columns.Add("typ_firmy", typeof(int)); vlastnosti.Columns.Add("kod", typeof(int));
            vlastnosti.Columns.Add("znacka"); vlastnosti.Columns.Add("nazev");
            // The values go in column order: the five flags first (VELNEVIO false, the others
            // null), then typ_firmy 0, kod 5, znacka V1 and nazev Most.
            vlastnosti.Rows.Add(null, null, false, null, null, 0, 5, "V1", "Most");
            Server<IZakazka> zakazka = new Server<IZakazka>();
            zakazka.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Zakazka;
            zakazka.Odpovedi["VratVlastnosti"] = a => vlastnosti.DataSet;
            // JsouCerpanePolozky answers true to any question about drawn items.
            zakazka.Odpovedi["JsouCerpanePolozky"] = a => true;
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta;
            varianta.Odpovedi["get_Parent"] = a => zakazka.Rozhrani;
            // Every ProvedPrikazVracejiciData call returns the partner table, whatever command
            // text it is given.
            varianta.Odpovedi["ProvedPrikazVracejiciData"] = a => partneri.DataSet;
            varianta.Odpovedi["VratVlastnosti"] = a => vlastnosti.DataSet;
            // VratVlastnosti and VratVlastnostiZTabulky both return the same properties table.
            varianta.Odpovedi["VratVlastnostiZTabulky"] = a => vlastnosti.DataSet;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            object[] poslano = null;
            // Only the parameters are kept. The null result leaves the report with no data, which
            // is not checked.
            spravce.Odpovedi["Tisk"] = a => { poslano = (object[])a[1]; return null; };
            // Uživatel vybere v seznamu klientů Kraj (za položkou "vše").
            SeServerem(spravce, () => Tiskni(Radek("6.1").ID, varianta.Rozhrani, p =>
            {
                // The client list is looked up by name among all controls of the print window.
                ComboBox klient = (ComboBox)Vsechny(p).First(c => c.Name == "cbObjednatel");
                // Three items means "all" followed by the two partners. If the list is hidden or
                // holds a different count, nothing is chosen and the assertion below fails.
                if (klient.Visible && klient.Items.Count == 3) klient.SelectedIndex = 2;
            }, new List<string>()));

            // Index 12 of the parameters carries the chosen client, partner 32.
            Assert.Equal(32, poslano[12]);
        }

        [Fact]
        public void RekapitulaceZjistovacichProtokolu_TiskVMeneJdeDoSestavy()
        {
            // The chain utvar → Stavba → Varianta is what the report reads through get_Parent.
            Server<IZakazka> stavba = new Server<IZakazka>();
            stavba.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Stavba;
            stavba.Odpovedi["get_Parent"] = a => new Server<IUtvar>().Rozhrani;
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta;
            varianta.Odpovedi["get_Parent"] = a => stavba.Rozhrani;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // Returns one row in rekapitulace_cerpani, so the report has data and opens a preview.
            spravce.Odpovedi["Tisk"] = a =>
            {
                DataTable zp = new DataSet().Tables.Add("rekapitulace_cerpani");
                zp.Columns.Add("znacka");
                zp.Rows.Add("ZP1");
                return zp.DataSet;
            };
            List<string> hlaseni = new List<string>();
            ReportDocument nahled = null;
            // 6.15.2: uživatel zaškrtne Tisk v měně.
            SeServerem(spravce, () => nahled = Tiskni(Radek("6.15.2").ID, varianta.Rozhrani,
                p => { foreach (Control c in Vsechny(p)) if (c.Name == "cbTiskVMene") ((CheckBox)c).Checked = true; }, hlaseni));

            // No message window appeared, so the print reached the preview.
            Assert.Empty(hlaseni);
            // The preview's data includes the report's own Parametry table.
            DataSet data = (DataSet)typeof(ReportDocument).GetProperty("Data", Vse).GetValue(nahled);
            // V_mene is stored as the string "true", not as a bool.
            Assert.Equal("true", data.Tables["Parametry"].Rows[0]["V_mene"]);
        }

        [Fact]
        public void FakturaSeldaro763_PozastavkaAVsechnyObjektyJdouDoTisku()
        {
            // An invoice node with Kod 7. VratUrovenPro763 answers 2 whatever it is asked.
            Server<IFakturace> faktura = new Server<IFakturace>();
            faktura.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Faktura;
            faktura.Odpovedi["get_Kod"] = a => 7;
            faktura.Odpovedi["VratUrovenPro763"] = a => 2;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            object[] poslano = null;
            // The parameters are captured and one Fakturovane_obj row is returned so the report
            // opens a preview.
            spravce.Odpovedi["Tisk"] = a =>
            {
                poslano = (object[])a[1];
                DataTable obj = new DataSet().Tables.Add("Fakturovane_obj");
                obj.Columns.Add("znacka");
                obj.Rows.Add("SO 01");
                return obj.DataSet;
            };
            List<string> hlaseni = new List<string>();
            ReportDocument nahled = null;
            // 7.6.3: uživatel zaškrtne Tisk pozastávky a Tisknout všechny objekty.
            SeServerem(spravce, () => nahled = Tiskni(Radek("7.6.3").ID, faktura.Rozhrani, p =>
            {
                // Both checkboxes are found by name anywhere in the print window and ticked.
                foreach (Control c in Vsechny(p))
                    if (c.Name == "chBPozastavka" || c.Name == "chBTisknoutVsechnyObjekty") ((CheckBox)c).Checked = true;
            }, hlaseni));

            // No message window means the print reached the preview.
            Assert.Empty(hlaseni);
            // Index 0 is the invoice code 7. Index 1 is true from the Tisk pozastávky checkbox.
            Assert.Equal(new object[] { 7, true }, new[] { poslano[0], poslano[1] });
            // Ticking the retention option decides which report class is shown.
            Assert.Equal("CR_Faktura_SELDARO_763SPozastavkou", nahled.GetType().Name);
        }

        /// <summary>
        /// Calls the exporter directly with a hand-made DataSet, so no print window is involved.
        /// </summary>
        [Fact]
        public void PolozkovaRekapitulace_ObdobiVNadpisuKonciMesicemDo()
        {
            // Historie čerpání, Položková rekapitulace (typ 3 → ExportItemsReportFromTable2): uživatel tiskne za období
            // leden až březen 2024.
            DataSet ds = new DataSet();
            // The string overload of Tabulka types every column as object, so each value keeps the
            // type given in the row.
            Tabulka(ds, "Stavba", "znacka nazev pocet_des_mnoz_pr_cerp pocet_des_jedn_oc_pr pocet_des_celk_oc_pr_cerp", new object[] { "S1", "Obchvat", 2, 2, 2 });
            // One item drawn in month 2, inside the printed period.
            Tabulka(ds, "Polozky", "por_cislo rok mesic cesta_trid cesta_nadr zn_etapa nz_etapa zn_ZP zn_pol var_pol nz_pol dz mnozstvi joc",
                new object[] { 1, 2024, 2, "1", "SO01", "SO01", "Most", "ZP1", "P1", "", "Výkop", "OTSKP", 10m, 5m });
            // The typed overload: name, type pairs. The period runs from month 1 to month 3 of the
            // same year, with TiskObdobi on.
            Tabulka(ds, "Parametry", new object[] { "TiskObdobi", typeof(bool), "RokOd", typeof(int), "MesicOd", typeof(int), "RokDo", typeof(int), "MesicDo", typeof(int), "TiskObjCestu", typeof(bool) },
                new object[] { true, 2024, 1, 2024, 3, false });
            AspeClient.TiskyExcel.ExportExcel export = new AspeClient.TiskyExcel.ExportExcel();
            // A GUID in "N" format gives a unique file name in the temp folder, so parallel or
            // repeated runs do not collide.
            string soubor = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                // SeServerem is used because the export runs with the shared server objects in
                // place.
                Exception chyba = null;
                SeServerem(new Server<ImodulSpravce>(), () => chyba = Exportuj(soubor, () => export.ExportItemsReportFromTable2(ds)));
                // The export must finish without an exception.
                Assert.Null(chyba);
            }
            finally { System.IO.File.Delete(soubor); }

            // AsposeBook is the exporter's private workbook. The report is on its first worksheet.
            Aspose.Cells.Cells bunky = Pole<Aspose.Cells.Workbook>(export, "AsposeBook").Worksheets[0].Cells;
            // B4 holds the title, whose period ends with the month from MesicDo.
            Assert.Equal("Položková rekapitulace čerpání za období: leden 2024 - březen 2024", bunky["B4"].StringValue);
        }

        /// <summary>
        /// A cleared Charakter checkbox is sent to the server as 0.
        /// </summary>
        [Fact]
        public void CharakterPodleFazeStavby_NezaskrtnutyCharakterJdeServeru()
        {
            // 3.9.6 Charakter podle fáze stavby nad variantou stavby s kódem 5; uživatel zruší zaškrtnutí Charakteru.
            Server<IZakazka> stavba = new Server<IZakazka>();
            // The variant's parent answers VratVlastnosti with a single row whose kod is 5.
            stavba.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Zakazka;
            stavba.Odpovedi["VratVlastnosti"] = a =>
            {
                DataTable t = new DataSet().Tables.Add();
                t.Columns.Add("kod", typeof(int));
                t.Rows.Add(5);
                return t.DataSet;
            };
            Server<IVarianta> varianta = new Server<IVarianta>();
            // Node type TYP_SESTAVA with the Zakazka above as its parent.
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.TYP_SESTAVA;
            varianta.Odpovedi["get_Parent"] = a => stavba.Rozhrani;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            object[] poslano = null;
            // The parameters are captured. The null result leaves the report with no data, which
            // is not checked.
            spravce.Odpovedi["Tisk"] = a => { poslano = (object[])a[1]; return null; };
            // The step clears the Charakter checkbox, found by name.
            SeServerem(spravce, () => Tiskni(Radek("3.9.6").ID, varianta.Rozhrani,
                p => { foreach (Control c in Vsechny(p)) if (c.Name == "chBoxCharakt") ((CheckBox)c).Checked = false; }, new List<string>()));

            // Null would mean Tisk was never called.
            Assert.NotNull(poslano);
            // Index 1 is the parent's kod 5. Index 2 is 0 because the checkbox was cleared.
            Assert.Equal(new object[] { 5, 0 }, new[] { poslano[1], poslano[2] });
        }

        /// <summary>
        /// A variant that starts and ends on the same day must still open the margin tab with its
        /// calendar enabled.
        /// </summary>
        [Fact]
        public void VyvojMarze_PrvekZahajenyADokoncenyTyzDenSeOtevre()
        {
            // 10.7 Vývoj marže nad variantou, která začíná i končí 1. 3. 2024.
            DateTime den = new DateTime(2024, 3, 1);
            // The parent has type tuProjekt and KodVety 5.
            Server<IVarianta> stavba = new Server<IVarianta>();
            stavba.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.tuProjekt;
            stavba.Odpovedi["get_KodVety"] = a => 5;
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.TYP_SESTAVA;
            varianta.Odpovedi["get_Parent"] = a => stavba.Rozhrani;
            // zahajeni and dokonceni are the same day, so the start-to-end span is zero.
            varianta.Odpovedi["VratVlastnosti"] = a =>
            {
                DataTable t = new DataSet().Tables.Add();
                t.Columns.Add("znacka"); t.Columns.Add("nazev"); t.Columns.Add("zahajeni", typeof(DateTime)); t.Columns.Add("dokonceni", typeof(DateTime));
                t.Rows.Add("V1", "Most", den, den);
                return t.DataSet;
            };
            // Controlling data: an empty obdobi table, two pkv types (10 and 20) and empty vykony,
            // naklady and ceny tables, all with the same columns.
            DataSet data = new DataSet();
            data.Tables.Add("obdobi");
            // The typed Tabulka overload takes name, type pairs followed by one array per row.
            Tabulka(data, "pkv", new object[] { "k_typ_pkv", typeof(int), "typ_pkv", typeof(int) }, new object[] { 10, 1 }, new object[] { 20, 2 });
            foreach (string jmeno in new[] { "vykony", "naklady", "ceny" })
                Tabulka(data, jmeno, new object[] { "od", typeof(DateTime), "do", typeof(DateTime), "k_typ_pkv", typeof(int), "cena", typeof(decimal), "k_etapa", typeof(int) });
            // The report reaches the controlling module through the manager's VratModulControling.
            Server<ImodulControling> controlling = new Server<ImodulControling>();
            controlling.Odpovedi["VratDataProControlling"] = a => data;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratModulControling"] = a => controlling.Rozhrani;
            // Stays null unless the calendar is enabled when the step runs.
            DateTime? od = null;
            // Any exception in the print is kept for the assertion below instead of failing the
            // test at once.
            Exception chyba = Record.Exception(() => SeServerem(spravce, () => Tiskni(Radek("10.7").ID, varianta.Rozhrani, p =>
            {
                // The first double calendar in the window gives the From date.
                AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel kalendar = Vsechny(p).OfType<AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel>().First();
                // dateTimeOd.Value is read only when the calendar is enabled, so a disabled
                // calendar leaves od null.
                if (kalendar.Enabled) od = (DateTime)kalendar.dateTimeOd.Value;
            }, new List<string>())));

            // The print must finish without an exception.
            Assert.Null(chyba);
            // The From date equals the variant's single day.
            Assert.Equal(den, od);
        }

        /// <summary>
        /// Choosing a different program reloads the investor list for that program.
        /// </summary>
        [Fact]
        public void FakturySilnic_JinyProgramNabidneSveInvestory()
        {
            // Program P5 má investora 50, program P6 investora 60.
            DataTable programy = new DataSet().Tables.Add();
            // Two programs: code 5 (P5) and code 6 (P6).
            programy.Columns.Add("k_isprofond", typeof(int)); programy.Columns.Add("znacka");
            programy.Rows.Add(5, "P5"); programy.Rows.Add(6, "P6");
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            aspe.Odpovedi["VratSeznamIsprofondProTisk1_13"] = a => programy.DataSet;
            // Builds one investor from the third argument, a[2]. For program 6 the investor has
            // code 60 and the name "Investor 6".
            aspe.Odpovedi["VratSeznamInvestoruProTisk1_13"] = a =>
            {
                DataTable investori = new DataSet().Tables.Add();
                investori.Columns.Add("k_investor", typeof(int)); investori.Columns.Add("investor");
                investori.Rows.Add((int)a[2] * 10, "Investor " + a[2]);
                return investori.DataSet;
            };
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // The list calls go to ImodulAspe, reached through the manager's VratModulAspe.
            spravce.Odpovedi["VratModulAspe"] = a => aspe.Rozhrani;
            object[] poslano = null;
            // The parameters are captured. The null result gives the report no data, which is not
            // checked.
            spravce.Odpovedi["Tisk"] = a => { poslano = (object[])a[1]; return null; };
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta;
            // Collects the investor list as it stands right after program P6 is chosen.
            List<string> investoriP6 = new List<string>();
            // 1.13: uživatel vybere program P6. Co sestava udělá s daty (server tu žádná nevrací), tento test nesleduje.
            Record.Exception(() => SeServerem(spravce, () => Tiskni(Radek("1.13").ID, varianta.Rozhrani, p =>
            {
                ((ComboBox)Vsechny(p).First(c => c.Name == "cbISPROFOND")).SelectedIndex = 1;
                // Read immediately after the selection above, so the list already reflects program
                // 6.
                investoriP6.AddRange(((ComboBox)Vsechny(p).First(c => c.Name == "cbINVESTOR")).Items.Cast<string>());
            }, new List<string>())));

            // Only program 6's investor is offered.
            Assert.Equal(new[] { "Investor 6" }, investoriP6);
            // Index 2 is the program code 6. Index 3 is its investor, 60.
            Assert.Equal(new object[] { 6, 60 }, new[] { poslano[2], poslano[3] });
        }

        // ---- Exporty sestav do Excelu (TiskyExcel, Aspose.Cells): sestava zavolá export s daty serveru, export se
        // zeptá na soubor (frmTiskyExcel_ASPOSE → Uložit jako), sešit sestaví a uloží.

        /// <summary>
        /// Zavolá export, jak ho volá sestava (ReportBase.Tisk): v okně Uložit jako zadá soubor a uloží, jiná okna
        /// (hlášení) zavře. Vrátí výjimku, kterou export skončil (null, když doběhl).
        /// </summary>
        private static Exception Exportuj(string soubor, Action export)
        {
            // FileDialog's private fields are found with these flags.
            const BindingFlags skryte = BindingFlags.NonPublic | BindingFlags.Instance;
            // The timer drives the Save As dialog and closes any message windows while the export
            // runs on the UI thread.
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += delegate
                {
                    // ToList takes a snapshot, so closing a form inside the loop does not disturb
                    // the enumeration.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        // A visible form whose private owner field holds a SaveFileDialog is
                        // treated as the Save As window. Forms without that field give null
                        // through ?. and are closed.
                        if (f.GetType().GetField("owner", skryte)?.GetValue(f) is SaveFileDialog d)
                        {
                            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", skryte).GetValue(d)).Text = soubor;
                            ((Button)typeof(FileDialog).GetField("openSaveButton", skryte).GetValue(d)).PerformClick();
                        }
                        else f.Close();
                    }
                };
                // Started before the export, so it ticks inside the dialog's message loop.
                t.Start();
                // Returns the export's exception, or null when it finished. The timer is disposed
                // when the using block ends.
                return Record.Exception(export);
            }
        }

        /// <summary>Tabulka jmeno v ds se sloupci (jména oddělená mezerou) a řádky hodnot; null je DBNull.</summary>
        private static DataTable Tabulka(DataSet ds, string jmeno, string sloupce, params object[][] radky) =>
            Tabulka(ds, jmeno, sloupce.Split(' ').SelectMany(s => new object[] { s, typeof(object) }).ToArray(), radky);

        /// <summary>Tabulka jmeno v ds s danými sloupci (jméno, typ) a řádky hodnot; null je DBNull.</summary>
        private static DataTable Tabulka(DataSet ds, string jmeno, object[] sloupce, params object[][] radky)
        {
            // The table is added to ds under jmeno; adding a second table with the same name
            // throws.
            DataTable t = ds.Tables.Add(jmeno);
            // The array holds name, type pairs, so the loop steps by two. An odd-length array
            // throws IndexOutOfRangeException at i + 1.
            for (int i = 0; i < sloupce.Length; i += 2) t.Columns.Add((string)sloupce[i], (Type)sloupce[i + 1]);
            // Row values are positional. A null becomes DBNull.Value so the row can also be added
            // to typed columns.
            foreach (object[] r in radky) t.Rows.Add(r.Select(h => h ?? DBNull.Value).ToArray());
            // The table is returned for callers that want to add more rows; most ignore it.
            return t;
        }

        /// <summary>Vypočtené hodnoty buněk (číslo, nebo text) listu uloženého sešitu (NPOI přepočte vzorce).</summary>
        private static object[] Hodnoty(string soubor, string list, params string[] bunky)
        {
            // The file opened here is the one Exportuj saved.
            using (var s = System.IO.File.OpenRead(soubor))
            {
                // WorkbookFactory detects the .xls or .xlsx format from the content.
                var kniha = NPOI.SS.UserModel.WorkbookFactory.Create(s);
                // The evaluator computes formula cells, so a formula is compared by its result.
                var vypocet = kniha.GetCreationHelper().CreateFormulaEvaluator();
                // The sheet is found by name. An unknown name gives null and the reads below
                // throw.
                var sh = kniha.GetSheet(list);
                return bunky.Select(b =>
                {
                    // Parses an A1-style reference into zero-based indexes. For example, "W4"
                    // gives Row 3 and Col 22.
                    var a = new NPOI.SS.Util.CellReference(b);
                    // GetRow returns null for a row that does not exist, which throws here instead
                    // of returning an empty value.
                    var v = vypocet.Evaluate(sh.GetRow(a.Row).GetCell(a.Col));
                    // Text results are returned as strings. Everything else is returned as
                    // NumberValue, a double, which is why the numbers in the tests are written
                    // with d.
                    return v.CellType == NPOI.SS.UserModel.CellType.String ? (object)v.StringValue : v.NumberValue;
                }).ToArray();
            }
        }

        /// <summary>
        /// Two versions of one action where only the second has a price with VAT. The export must
        /// still be written.
        /// </summary>
        [Fact]
        public void Export115_AkceBezAktualniCenySDPH_SeUlozi()
        {
            // Rozpis akcí (ExportReport115 → ExportToExcel115): dvě verze jedné akce; původně schválená (druhý
            // řádek) má cenu s DPH, aktuální verze ji nemá. Porovnání cen se přeskočí, export doběhne.
            DataSet ds = new DataSet();
            // Both rows are identical except predpoklad_vyse_nakladu_dph, which is null in the
            // first and 1210 in the second.
            Tabulka(ds, "Akce", "k_varianta vybrany_rok prijemce isprofin id_externi typ_akce kod_akce nazev oznaceni_komunikace staniceni"
                + " predpoklad_vyse_nakladu predpoklad_vyse_nakladu_dph termin_real_od termin_real_do strucny_popis objizdne_trasy"
                + " datum_zruseni_akce akce_vyrazena verze_datum kontrola_datum kontrola_stav je_pres_rok",
                new object[] { 7, 2024, "Kraj", "P1", "A1", "S", "50", "Oprava mostu", "II/101", "1,2", 1000m, null, null, null, "", "", null, false, null, null, 1, false },
                new object[] { 7, 2024, "Kraj", "P1", "A1", "S", "50", "Oprava mostu", "II/101", "1,2", 1000m, 1210m, null, null, "", "", null, false, null, null, 1, false });
            // An .xls name. The export is expected to write that file after the Save As dialog.
            string soubor = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xls");
            try
            {
                // Runs without SeServerem, so the export does not depend on the shared server
                // objects.
                Assert.Null(Exportuj(soubor, () => new AspeClient.TiskyExcel.ExportExcel().ExportReport115(ds)));
                // The file exists only if the export got through saving.
                Assert.True(System.IO.File.Exists(soubor));
            }
            finally { System.IO.File.Delete(soubor); }
        }

        /// <summary>
        /// Without splitting by investor, each investor's objects go on their own sheet.
        /// </summary>
        [Fact]
        public void Export625_BezDeleniPodleInvestoruListZaKazdehoInvestoraSNadpisem()
        {
            // Rekapitulace čerpání 6.2.5 (ses025 typ 5 → ExportReportToExcel) bez dělení podle investorů: objekty dvou
            // investorů jdou na dva listy; nadpis leží v levé buňce sloučeného řádku B:H.
            DataSet ds = new DataSet();
            // Some flags are strings ("false") and some are bools, and each keeps its type in the
            // object-typed columns.
            Tabulka(ds, "Parametry", "Trida_sestavy Zaokrouhlit dle_Investora typ_obdobi_cerpani tisk_s_DPH V_mene Pouze_cerpane zahlavi mesic rok mesic_do rok_do",
                new object[] { "AspeClient.CostRecapReport", "false", false, 2, false, "false", "false", "false", 1, 2024, 3, 2024 });
            // Two rows with different k_firma. The assertions expect one sheet per firm, each
            // starting with its own object mark.
            Tabulka(ds, "sum_ZP_objekt", "k_firma k_firma_znacka k_firma_nazev znacka_objektu NAZEV_objektu OS_oc ko_zaklad ko_zaklad_s_valorizaci oo_zaklad oo_zaklad_s_valorizaci",
                new object[] { 1, "I1", "Město", "SO01", "Most", 100m, 50m, 50m, 10m, 10m },
                new object[] { 2, "I2", "Kraj", "SO02", "Silnice", 200m, 80m, 80m, 20m, 20m });
            Tabulka(ds, "Zakazka", "znacka nazev pocet_des_celk_oc_pr pocet_des_celk_oc_pr_cerp typ_valorizace", new object[] { "S1", "Obchvat", 2, 2, 0 });
            Tabulka(ds, "Firma", "nazev", new object[] { "Stavby a.s." });
            Tabulka(ds, "Varianta", "mena", new object[] { "CZK" });
            // An .xlsx name, so NPOI reads an OOXML workbook below.
            string soubor = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                // The Assert runs inside SeServerem. A failure there still restores the shared
                // objects on the way out.
                SeServerem(new Server<ImodulSpravce>(), () => Assert.Null(Exportuj(soubor, () => new AspeClient.TiskyExcel.ExportExcel().ExportReportToExcel(ds))));
                using (var s = System.IO.File.OpenRead(soubor))
                {
                    var kniha = NPOI.SS.UserModel.WorkbookFactory.Create(s);
                    // Two firms give two sheets.
                    Assert.Equal(2, kniha.NumberOfSheets);
                    // GetRow(8).GetCell(1) is cell B9 in zero-based indexes. It holds each sheet's
                    // first object mark: SO01 on the first sheet, SO02 on the second.
                    Assert.Equal(new[] { "SO01", "SO02" }, new[] { 0, 1 }.Select(i => kniha.GetSheetAt(i).GetRow(8).GetCell(1).StringCellValue));
                    // B4 on the first sheet carries the title. It is read from the left cell of
                    // the merged range.
                    Assert.Equal("Rekapitulace čerpání stavby bez DPH", kniha.GetSheetAt(0).GetRow(3).GetCell(1).StringCellValue);
                }
            }
            finally { System.IO.File.Delete(soubor); }
        }

        /// <summary>
        /// Checks the formulas the group report writes, by evaluating them with NPOI.
        /// </summary>
        [Fact]
        public void Export320_ZakonnyLimit50ProcentALimit15ProcentZeSkupiny5()
        {
            // Přehled zařazení změn do skupin 3.2.0 (ses142 typ 10 → ExportDataSetToExcel → ExportToExcel320): přijatá
            // částka 100 mil.; skupina 5 (sloupec V) 20 mil., tj. přes 15 %, skupina 6 (sloupec X) 5 mil.
            DataSet ds = new DataSet();
            // cena_puv, the contract price, is 100000000.
            Tabulka(ds, "Stavba", "znacka nazev cena_puv pocet_des_celk_oc_pr", new object[] { "S1", "Obchvat", 100000000m, 0 });
            // Typ_sestavy 10 makes ExportDataSetToExcel take the group-overview path.
            Tabulka(ds, "Parametry", "Typ_sestavy", new object[] { 10 });
            // Only pet (group 5, 20000000) and sest (group 6, 5000000) are non-zero.
            Tabulka(ds, "Zmeny", "cesta znacka nazev_et nazev nula_zap jedna_zap jedna_kl dva_zap dva_kl tri_zap tri_kl ctyri_zap ctyri_kl pet sest",
                new object[] { "SO01", "ZBV1", "Most", "Změna", 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 20000000m, 5000000m });
            // The two groups listed by mark and name.
            Tabulka(ds, "Skupiny", "znacka nazev", new object[] { "5", "Skupina 5" }, new object[] { "6", "Skupina 6" });
            string soubor = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                // The export must finish without an exception before the cells are read.
                SeServerem(new Server<ImodulSpravce>(), () => Assert.Null(Exportuj(soubor, () => new AspeClient.TiskyExcel.ExportExcel().ExportDataSetToExcel(ds))));
                // Zákonný limit 50 % pro skupiny 3 a 4 (R6); limit 15 % a verdikt (W4, W7) podle skupiny 5.
                Assert.Equal(new object[] { 50000000d, "limit 15 % překročen", "Překročeny všechny limity !!!" },
                    Hodnoty(soubor, "Přehled zařazení změn do skupin", "R6", "W4", "W7"));
            }
            finally { System.IO.File.Delete(soubor); }
        }

        /// <summary>
        /// Soupis prací k činnostem do Excelu (ReportBase, WorkItemsReport → ExportExcel.ExportToExcel94): činnost A
        /// má podčinnost A.1 i vlastní položku, A.1 má podčinnost A.1.1 i vlastní položku. Součet na řádku činnosti
        /// sčítá její položky i řádky podčinností a stojí na jejím vlastním řádku.
        /// </summary>
        [Fact]
        public void SoupisPraciKCinnostem_SoucetCinnostiObsahujePolozkyIPodcinnosti()
        {
            // An activity tree three levels deep. Each level has its own item, so each sum has to
            // combine its own items with a child activity's row.
            DataSet ds = new DataSet();
            DataTable zakazka = ds.Tables.Add("Zakazka");
            zakazka.Columns.Add("zn_zak"); zakazka.Columns.Add("naz_zak");
            zakazka.Columns.Add("pocet_des_celk_oc_pr", typeof(int)); zakazka.Columns.Add("pocet_des_mnoz_pr", typeof(int));
            // The decimal-place counts are 0.
            zakazka.Rows.Add("ST1", "Obchvat", 0, 0);
            DataTable utvar = ds.Tables.Add("Utvar");
            utvar.Columns.Add("nazev");
            utvar.Rows.Add("Stavby a.s.");
            // k_predch links A.1 to A and A.1.1 to A.1. A is the root, with a null parent.
            DataTable cinnosti = ds.Tables.Add("Cinnosti");
            cinnosti.Columns.Add("kod", typeof(int)); cinnosti.Columns.Add("k_predch", typeof(int)); cinnosti.Columns.Add("znacka"); cinnosti.Columns.Add("nazev");
            cinnosti.Rows.Add(1, null, "A", "Hrubá stavba");
            cinnosti.Rows.Add(2, 1, "A.1", "Základy");
            cinnosti.Rows.Add(3, 2, "A.1.1", "Výkopy");
            // k_tm_cinnost ties item P1 to activity 1 (A), P2 to 2 (A.1) and P3 to 3 (A.1.1).
            DataTable polozky = ds.Tables.Add("Polozky");
            polozky.Columns.Add("k_tm_cinnost", typeof(int));
            foreach (string s in new[] { "znacka", "varianta", "nazev", "mj" }) polozky.Columns.Add(s);
            foreach (string s in new[] { "mnozstvi", "mn_prir", "procento", "NC_plan", "OC" }) polozky.Columns.Add(s, typeof(decimal));
            polozky.Rows.Add(1, "P1", "", "Lešení", "m2", 10m, 10m, 100m, 100m, 120m);
            polozky.Rows.Add(2, "P2", "", "Bednění", "m2", 20m, 20m, 100m, 200m, 240m);
            polozky.Rows.Add(3, "P3", "", "Výkop", "m3", 30m, 30m, 100m, 300m, 360m);
            AspeClient.TiskyExcel.ExportExcel export = new AspeClient.TiskyExcel.ExportExcel();
            // The file is only the export's target. The checks read the exporter's in-memory
            // workbook.
            string soubor = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                // No SeServerem here, so the export runs with whatever shared objects are already
                // set.
                Assert.Null(Exportuj(soubor, () => export.ExportToExcel94(ds)));
            }
            finally { System.IO.File.Delete(soubor); }

            // Read after the file is deleted. The workbook object stays on the exporter.
            Aspose.Cells.Cells bunky = Pole<Aspose.Cells.Workbook>(export, "AsposeBook").Worksheets[0].Cells;
            // Finds the single cell in column B with that mark and turns its zero-based row into
            // the 1-based row used in A1 references. Single throws if the mark is missing or
            // appears twice.
            Func<string, int> radek = znacka => bunky.Cast<Aspose.Cells.Cell>().Single(c => c.Column == 1 && c.StringValue == znacka).Row + 1;
            Func<string, string> vzorec = znacka => bunky["I" + radek(znacka)].Formula?.Replace(" ", "").TrimStart('=');
            // A's total is the range over its own item P1 plus the row of its child activity A.1.
            Assert.Equal("SUM(I" + radek("P1") + ":I" + radek("P1") + ")+I" + radek("A.1"), vzorec("A"));
            // A.1's total is its item P2 plus the row of A.1.1.
            Assert.Equal("SUM(I" + radek("P2") + ":I" + radek("P2") + ")+I" + radek("A.1.1"), vzorec("A.1"));
            Assert.Equal(300d, bunky["I" + radek("P3")].DoubleValue);
        }

        /// <summary>
        /// Soupis kategorií prací do Excelu (ReportBase, WorkCategoryScheduleReport → ExportExcel.ExportToExcel317):
        /// díl D1 objektu SO01 má pod sebou díl D1.1 i vlastní položku. Řádek D1 sčítá řádek D1.1 i svou položku
        /// a položka dílu D1.1 si nechá svou cenu.
        /// </summary>
        [Fact]
        public void SoupisKategoriiPraci_DilSPoddilemAPolozkouSectePoddilIPolozku()
        {
            // The same idea for work categories, with parts nested under an object.
            DataSet ds = new DataSet();
            DataTable kategorie = ds.Tables.Add("SUMKategorie");
            kategorie.Columns.Add("k_kategorie", typeof(int)); kategorie.Columns.Add("z_kat"); kategorie.Columns.Add("n_kat");
            kategorie.Rows.Add(4, "K4", "Zemní práce");
            DataTable zakazka = ds.Tables.Add("Zakazka");
            zakazka.Columns.Add("znacka"); zakazka.Columns.Add("nazev");
            zakazka.Columns.Add("pocet_des_celk_oc_pr", typeof(int)); zakazka.Columns.Add("pocet_des_mnoz_pr", typeof(int));
            zakazka.Rows.Add("ST1", "Obchvat", 0, 0);
            DataTable utvar = ds.Tables.Add("Utvar");
            utvar.Columns.Add("nazev");
            utvar.Rows.Add("Stavby a.s.");
            DataTable parametry = ds.Tables.Add("Parametry");
            parametry.Columns.Add("Rekapitulace", typeof(bool)); parametry.Columns.Add("Typ_sestavy", typeof(int));
            // Rekapitulace false and Typ_sestavy 1.
            parametry.Rows.Add(false, 1);
            DataTable struktura = ds.Tables.Add("Struktura");
            // kod and k_predch form the tree: SO01 (kod 1) holds D1 (kod 2), which holds D1.1 (kod
            // 3). The numbers 12 and 13 in k_typ_uzlu are passed as given.
            foreach (string s in new[] { "kod", "k_predch", "k_vety", "maxObjekt", "k_typ_uzlu", "k_kategorie" }) struktura.Columns.Add(s, typeof(int));
            foreach (string s in new[] { "cesta_trid", "znacka", "nazev" }) struktura.Columns.Add(s);
            struktura.Rows.Add(1, null, 1, 1, 12, 4, "1", "SO01", "Most");
            struktura.Rows.Add(2, 1, 2, 1, 13, 4, "1.1", "D1", "Spodní stavba");
            struktura.Rows.Add(3, 2, 3, 1, 13, 4, "1.1.1", "D1.1", "Základy");
            DataTable polozky = ds.Tables.Add("PolZatr");
            polozky.Columns.Add("k_predch", typeof(int)); polozky.Columns.Add("k_kategorie", typeof(int));
            foreach (string s in new[] { "znacka", "varianta", "nazev", "mj", "mnozstvi" }) polozky.Columns.Add(s);
            polozky.Columns.Add("nc", typeof(decimal)); polozky.Columns.Add("oc", typeof(decimal));
            // P1 belongs to D1 through k_predch 2, and P2 to D1.1 through k_predch 3. Both are in
            // category 4.
            polozky.Rows.Add(2, 4, "P1", "", "Bednění", "m2", "20", 200m, 240m);
            polozky.Rows.Add(3, 4, "P2", "", "Výkop", "m3", "30", 300m, 360m);
            AspeClient.TiskyExcel.ExportExcel export = new AspeClient.TiskyExcel.ExportExcel();
            string soubor = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            // Assigned inside try and checked only after the file is deleted.
            Exception chyba;
            try
            {
                // Uložený soubor export otevře (Process.Start); tady ho není čím otevřít a hlášení o tom bere
                // titulek z prostředků AspeSdilene, které tu nejsou.
                chyba = Exportuj(soubor, () => export.ExportToExcel317(ds));
            }
            finally { System.IO.File.Delete(soubor); }
            // Either a clean finish or the missing-resource exception from the message shown after
            // saving is accepted. Any other exception fails, and its text is printed.
            Assert.True(chyba == null || chyba is System.Resources.MissingManifestResourceException, chyba?.ToString());

            // The workbook was filled before the exception, so it can be checked in either case.
            Aspose.Cells.Cells bunky = Pole<Aspose.Cells.Workbook>(export, "AsposeBook").Worksheets[0].Cells;
            Func<string, int> radek = znacka => bunky.Cast<Aspose.Cells.Cell>().Single(c => c.Column == 1 && c.StringValue == znacka).Row + 1;
            // D1's total in column G is the row of D1.1 plus the range over its own item P1.
            Assert.Equal("+G" + radek("D1.1") + "+SUM(G" + radek("P1") + ":G" + radek("P1") + ")", bunky["G" + radek("D1")].Formula?.Replace(" ", "").TrimStart('='));
            // P2, the item under D1.1, keeps its own value of 300 in column G.
            Assert.Equal(300d, bunky["G" + radek("P2")].DoubleValue);
        }

        /// <summary>
        /// Rekapitulace čerpání po měsících do Excelu (ReportBase → ExportExcel.ExportReport4): záhlaví měsíců a jejich
        /// podnadpisy leží na týchž řádcích jako pevné záhlaví (Poř. č. pol / jednotková, celkem), řádek čísel
        /// sloupců pod nimi zůstane.
        /// </summary>
        [Fact]
        public void RekapitulaceCerpaniPoMesicich_ZahlaviMesicuNaRadkuZahlavi()
        {
            // Only the placement of the month headers relative to the fixed header is checked.
            DataSet ds = new DataSet();
            DataTable zakazka = ds.Tables.Add("Zakazka");
            zakazka.Columns.Add("znacka"); zakazka.Columns.Add("nazev");
            foreach (string s in new[] { "joc_zaokr", "Cerp_zaokr", "rozpocet_zaokr", "mn_rozpocet_zaokr", "mn_cerp_zaokr" }) zakazka.Columns.Add(s, typeof(int));
            // Every rounding column is 2.
            zakazka.Rows.Add("ST1", "Obchvat", 2, 2, 2, 2, 2);
            DataTable objekty = ds.Tables.Add("Objekty");
            objekty.Columns.Add("kod", typeof(int)); objekty.Columns.Add("kod_strom", typeof(int));
            foreach (string s in new[] { "cesta_trid", "znacka", "nazev" }) objekty.Columns.Add(s);
            // The object's kod and kod_strom are both 7.
            objekty.Rows.Add(7, 7, "1", "SO01", "Most");
            DataTable parametry = ds.Tables.Add("Parametry");
            foreach (string s in new[] { "Rok", "Mesic", "Rok_do", "Mesic_do" }) parametry.Columns.Add(s, typeof(int));
            parametry.Columns.Add("Specifikace", typeof(bool)); parametry.Columns.Add("VV", typeof(bool));
            // The period runs from month 3 to month 4 of the same year, so two months get header
            // columns.
            parametry.Rows.Add(2024, 3, 2024, 4, false, false);
            DataTable dily = ds.Tables.Add("StavDily");
            dily.Columns.Add("KOD", typeof(int)); dily.Columns.Add("minObjekt", typeof(int));
            foreach (string s in new[] { "cesta_trid", "znacka", "nazev" }) dily.Columns.Add(s);
            // Part 70 belongs to object 7 through minObjekt.
            dily.Rows.Add(70, 7, "1.1", "001", "Zemní práce");
            DataTable polozky = ds.Tables.Add("Polozky");
            polozky.Columns.Add("kod", typeof(int)); polozky.Columns.Add("SD", typeof(int));
            foreach (string s in new[] { "cesta_trid", "por_cislo", "znacka", "Varianta", "nazev", "znackaMJ" }) polozky.Columns.Add(s);
            foreach (string s in new[] { "mnozstvi", "joc", "cena_rozp" }) polozky.Columns.Add(s, typeof(decimal));
            // Item 700 sits in part 70 through SD.
            polozky.Rows.Add(700, 70, "1.1.1", "1", "11120", "", "Odstranění křovin", "m2", 120m, 15m, 1800m);
            DataTable cerpani = ds.Tables.Add("Cerpani");
            cerpani.Columns.Add("k_polozka", typeof(int)); cerpani.Columns.Add("rok"); cerpani.Columns.Add("mesic");
            cerpani.Columns.Add("mnozstvi", typeof(decimal)); cerpani.Columns.Add("zaklad", typeof(decimal));
            // Item 700 has one drawing in month "03": quantity 40 and base 600. rok and mesic are
            // string columns.
            cerpani.Rows.Add(700, "2024", "03", 40m, 600m);
            AspeClient.TiskyExcel.ExportExcel export = new AspeClient.TiskyExcel.ExportExcel();
            string soubor = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                // The export must finish without an exception.
                Assert.Null(Exportuj(soubor, () => export.ExportReport4(ds)));
            }
            finally { System.IO.File.Delete(soubor); }

            Aspose.Cells.Cells bunky = Pole<Aspose.Cells.Workbook>(export, "AsposeBook").Worksheets[0].Cells;
            // The fixed header row is found by the cell in column A whose text has a line break
            // between "Poř." and "č.pol".
            int zahlavi = bunky.Cast<Aspose.Cells.Cell>().Single(c => c.Column == 0 && c.StringValue == "Poř.\nč.pol").Row;
            // Each month takes two columns. The month captions sit on the fixed header row in
            // columns J and L (zero-based 9 and 11).
            Assert.Equal(new[] { "Březen 2024", "Duben 2024" }, new[] { bunky[zahlavi, 9].StringValue, bunky[zahlavi, 11].StringValue });
            // The row below carries the subheadings: G says "jednotková", and J and K carry
            // "Množství" and "Cena" for the first month.
            Assert.Equal(new[] { "jednotková", "Množství", "Cena" }, new[] { bunky[zahlavi + 1, 6].StringValue, bunky[zahlavi + 1, 9].StringValue, bunky[zahlavi + 1, 10].StringValue });
            // Two rows under the header, column A starts the row of column numbers with "1".
            Assert.Equal("1", bunky[zahlavi + 2, 0].StringValue);
            // On that numbers row, column J stays empty.
            Assert.Equal("", bunky[zahlavi + 2, 9].StringValue);
        }

        /// <summary>
        /// Změnový list § 100 / § 222 (3.13.6 / 3.13.7) pro objekt pod variantou s jedním vybraným ZBV: když server
        /// pro vybraná ZBV data nevrátí, uživatel dostane hlášení o prázdné sestavě, ne výjimku.
        /// </summary>
        [Theory]
        [InlineData("3.13.6")]   // ChangeSheetP100Report
        [InlineData("3.13.7")]   // ChangeSheetP222Report
        public void ZmenovyList_BezDatServeruOznamiPrazdnouSestavu(string cislo)
        {
            // A single ZBV, code 60, which the step ticks in the tab's list.
            DataTable dod = new DataSet().Tables.Add();
            dod.Columns.Add("kod", typeof(int)); dod.Columns.Add("znacka");
            dod.Rows.Add(60, "ZBV1");
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta;
            // The variant answers VratDodatky3151 with that one ZBV. The object reaches the
            // variant through get_Parent.
            varianta.Odpovedi["VratDodatky3151"] = a => dod.DataSet;
            Server<IPrvek> objekt = new Server<IPrvek>();
            objekt.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.TYP_OBJEKT;
            objekt.Odpovedi["get_Parent"] = a => varianta.Rozhrani;
            // No Tisk answer is set up, so the report gets whatever the Server object returns for
            // a call it has no answer for.
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            List<string> hlaseni = new List<string>();
            ReportDocument nahled = null;
            // Ticks the first item of every CheckedListBox in the print window.
            SeServerem(spravce, () => nahled = Tiskni(Radek(cislo).ID, objekt.Rozhrani,
                p => { foreach (Control c in Vsechny(p)) if (c is CheckedListBox l) l.SetItemChecked(0, true); }, hlaseni));

            // No preview was opened.
            Assert.Null(nahled);
            // The single message window shown was captioned Info.
            Assert.Equal(new[] { "Info" }, hlaseni);
            // The client did send the request before reporting an empty report.
            Assert.Contains("Tisk", spravce.Volani);
        }

        // 037 reports B: sestavy controllingu (10.5 Struktura nákladů).

        [Fact]
        public void StrukturaNakladu_RozdilPohybuPocitaIKorekceCerpatele()
        {
            // Čerpatel NC (typ 10) má v lednu pohyb 100 a korekci 20, vybraný typ M (20) pohyb 60 a korekci 20:
            // zbytek pohybů čerpatele je 120 - 80 = 40.
            DateTime leden = new DateTime(2024, 1, 1), konec = new DateTime(2024, 1, 31);
            // The chain utvar → Stavba → Varianta, with tree descriptions for the nodes the report
            // names.
            Server<IUtvar> utvar = new Server<IUtvar>();
            utvar.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Utvar;
            utvar.Odpovedi["VratPopisDoStromu"] = a => "Firma";
            Server<IZakazka> zakazka = new Server<IZakazka>();
            zakazka.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Stavba;
            zakazka.Odpovedi["get_Parent"] = a => utvar.Rozhrani;
            zakazka.Odpovedi["get_KodVety"] = a => 5;
            zakazka.Odpovedi["VratPopisDoStromu"] = a => "Stavba";
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta;
            varianta.Odpovedi["get_Parent"] = a => zakazka.Rozhrani;
            DataSet data = new DataSet();
            // One period, from the first to the last day of the same month.
            Tabulka(data, "obdobi", new object[] { "od", typeof(DateTime), "do", typeof(DateTime) }, new object[] { leden, konec });
            // Two cost types. NC (type 10, kod 1) is the root, and M (type 20, kod 2) is its child
            // through k_predch 1.
            Tabulka(data, "pkv", new object[] { "kod", typeof(int), "k_predch", typeof(int), "k_typ_pkv", typeof(int), "znacka", typeof(string), "nazev", typeof(string),
                "k_ikona", typeof(int), "typ_vypoctu", typeof(int), "typ_pkv", typeof(int) },
                new object[] { 1, DBNull.Value, 10, "NC", "Náklady", DBNull.Value, 0, 1 },
                new object[] { 2, 1, 20, "M", "Materiál", DBNull.Value, 0, 2 });
            // States for both types in the period, on stage 50.
            Tabulka(data, "stavy", new object[] { "od", typeof(DateTime), "do", typeof(DateTime), "k_typ_pkv", typeof(int), "cena", typeof(decimal), "k_etapa", typeof(int) },
                new object[] { leden, konec, 10, 300m, 50 }, new object[] { leden, konec, 20, 200m, 50 });
            // Movements: type 10 has castka 100 and korekce 20, type 20 has castka 60 and korekce
            // 20.
            Tabulka(data, "pohyby", new object[] { "od", typeof(DateTime), "do", typeof(DateTime), "k_typ_pkv", typeof(int), "castka", typeof(decimal),
                "korekce", typeof(decimal), "k_etapa", typeof(int) },
                new object[] { leden, konec, 10, 100m, 20m, 50 }, new object[] { leden, konec, 20, 60m, 20m, 50 });
            Server<ImodulControling> controlling = new Server<ImodulControling>();
            // Every VratDataProControlling call returns this DataSet.
            controlling.Odpovedi["VratDataProControlling"] = a => data;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratModulControling"] = a => controlling.Rozhrani;
            List<string> hlaseni = new List<string>();
            ReportDocument nahled = null;
            // Nothing is changed on the tab; Náhled is clicked straight away.
            SeServerem(spravce, () => nahled = Tiskni(Radek("10.5").ID, varianta.Rozhrani, p => { }, hlaseni));

            // No message window appeared, so the print reached the preview.
            Assert.Empty(hlaseni);
            // data2 is the table the report builds for the movements.
            DataTable pohyby = ((DataSet)typeof(ReportDocument).GetProperty("Data", Vse).GetValue(nahled)).Tables["data2"];
            // First M with 60 + 20 = 80, then NC's remainder (100 + 20) − 80 = 40, in this row
            // order.
            Assert.Equal(new object[] { 80m, 40m }, pohyby.Rows.Cast<DataRow>().Select(r => r["hodnota"]).ToArray());
        }

        /// <summary>
        /// Vytiskne jako <see cref="Tiskni"/>; okno průběhu, které po 10 s ještě visí (data se nedopočítala), uživatel
        /// přeruší tlačítkem Storno a do hlaseni se zapíše "Storno".
        /// </summary>
        private static ReportDocument TiskniSeStornem(TISK_TYP_SESTAVY sestava, IPrvek prvek, Action<PrintForm> krok, List<string> hlaseni)
        {
            // The ten-second timer runs next to Tiskni's own timer, which leaves progress windows
            // alone.
            using (Timer storno = new Timer { Interval = 10000 })
            {
                // Each tick looks for a visible progress window and presses its Storno.
                storno.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                        if (f is AspeClient.SdileneCtrls.Progress.ProgressWindow okno && okno.Visible)
                        {
                            // "Storno" goes into hlaseni first, so a hanging print shows up in the
                            // test's message assertion.
                            hlaseni.Add("Storno");
                            // cancelButton is a private field of the progress window.
                            Pole<Button>(okno, "cancelButton").PerformClick();
                            // Only one progress window is cancelled per tick. The timer keeps
                            // ticking every ten seconds until it is disposed, so a window that
                            // stays open adds another "Storno" each time.
                            return;
                        }
                };
                storno.Start();
                // The using disposes the timer once Tiskni returns.
                return Tiskni(sestava, prvek, krok, hlaseni);
            }
        }

        /// <summary>
        /// Each row is a menu row with the node type it is printed for. The comment names the
        /// client report and the server report name.
        /// </summary>
        [Theory]
        [InlineData("3.6.4", TYP_UZLU.TYP_OBJEKT)]     // Seznam dodatků (AddendumListReport, VytySeznam)
        [InlineData("10.1", TYP_UZLU.TYP_SESTAVA)]     // Controlling za stavbu (ControllingPerBuildingReportSetup, tsCTRL_RozpocetZaStavbu)
        public void SestavaBezTiskovehoObjektuNaServeru_OznamiPrazdnouSestavu(string cislo, TYP_UZLU uzel)
        {
            // Server pro tato jména tiskový objekt nemá a vrátí null; sestava má hned ohlásit, že je prázdná.
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // The real server Tisk on an uninitialized manager answers every request.
            spravce.Odpovedi["Tisk"] = a => ((modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce))).Tisk((TISK_TYP_SESTAVY)a[0], (object[])a[1]);
            Server<IVarianta> prvek = new Server<IVarianta>();
            prvek.Odpovedi["get_TypPrvku"] = a => uzel;
            List<string> hlaseni = new List<string>();
            ReportDocument nahled = null;
            // With a hanging print, hlaseni would hold "Storno" and the assertion below would fail
            // instead of the test waiting forever.
            SeServerem(spravce, () => nahled = TiskniSeStornem(Radek(cislo).ID, prvek.Rozhrani, p => { }, hlaseni));

            // No preview was opened.
            Assert.Null(nahled);
            // Only the Info message appeared.
            Assert.Equal(new[] { "Info" }, hlaseni);
            // The client did ask the server before reporting an empty report.
            Assert.Contains("Tisk", spravce.Volani);
        }

        [Fact]
        public void VyrobniKalkulace_ZVarianty_PosleServeruZakazkuIVariantu()
        {
            // 4.6 Výrobní kalkulace vytištěná z varianty 7 zakázky; záložka nabídne objekt 31 a druhy nákladů.
            Server<IZakazka> zakazka = new Server<IZakazka> { JinaRozhrani = false };
            // The parent's type is Zakazka. Its proxy is compared by reference below.
            zakazka.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Zakazka;
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.r_Varianta;
            varianta.Odpovedi["get_Parent"] = a => zakazka.Rozhrani;
            // The variant's KodVety 7 is expected at index 11 of the parameters.
            varianta.Odpovedi["get_KodVety"] = a => 7;
            // Used for every command except the one below: a single row with k_kv 3.
            DataTable kv = new DataSet().Tables.Add();
            kv.Columns.Add("k_kv", typeof(int));
            kv.Rows.Add(3);
            // The cost types the tab offers: type 11, shown as M - Materiál.
            DataTable pkv = new DataSet().Tables.Add();
            pkv.Columns.Add("k_typ_pkv", typeof(int)); pkv.Columns.Add("znacka"); pkv.Columns.Add("nazev");
            pkv.Rows.Add(11, "M", "Materiál");
            // The command text decides the answer. A text containing usp_VratStrukturuKeKVTypum0
            // gets the cost types; anything else gets the k_kv table.
            varianta.Odpovedi["ProvedPrikazVracejiciData"] = a => ((string)a[0]).Contains("usp_VratStrukturuKeKVTypum0") ? pkv.DataSet : kv.DataSet;
            // One object, code 31 with no parent, offered through VratObjektyVarianty.
            DataTable objekty = new DataSet().Tables.Add();
            objekty.Columns.Add("k_kod", typeof(int)); objekty.Columns.Add("k_predch", typeof(int)); objekty.Columns.Add("znacka"); objekty.Columns.Add("nazev");
            objekty.Rows.Add(31, DBNull.Value, "SO 01", "Hala");
            Server<ImodulRealizace> realizace = new Server<ImodulRealizace>();
            realizace.Odpovedi["VratObjektyVarianty"] = a => objekty.DataSet;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratModulRealizace"] = a => realizace.Rozhrani;
            object[] poslano = null;
            // The parameters are kept. An empty VyrobniKalkulace table is returned.
            spravce.Odpovedi["Tisk"] = a =>
            {
                poslano = (object[])a[1];
                return new DataSet().Tables.Add("VyrobniKalkulace").DataSet;
            };
            List<string> hlaseni = new List<string>();
            // TiskniSeStornem is used so a hanging progress window adds "Storno" and fails the
            // empty-message assertion.
            SeServerem(spravce, () => TiskniSeStornem(Radek("4.6").ID, varianta.Rozhrani, p =>
            {
                // Every tree in the window gets its first node ticked, which here is object 31.
                foreach (Control c in Vsechny(p))
                {
                    if (c is TreeView strom) strom.Nodes[0].Checked = true;
                    // The cost-type box is given the same "[znacka] - nazev" text as the M row
                    // above.
                    if (c is AspeClient.modulCiselniky.LikeTextBox druh) druh.Text = "[M] - Materiál";
                }
            }, hlaseni));

            // No message and no cancel happened.
            Assert.Empty(hlaseni);
            // Index 0 is the very Zakazka object, checked by reference, not a copy of its code.
            Assert.Same(zakazka.Rozhrani, poslano[0]);
            // Index 11 is the variant's KodVety 7.
            Assert.Equal(7, poslano[11]);
            // Index 4 is an int array holding the ticked object codes, here just 31.
            Assert.Equal(new[] { 31 }, (int[])poslano[4]);
        }

        /// <summary>Seznam investorů sdružení s jediným investorem (kód 31).</summary>
        private static DataSet Investor31()
        {
            // Shared by the two joint-venture tests. Each call builds a new DataSet.
            DataTable investori = new DataSet().Tables.Add();
            investori.Columns.Add("kod", typeof(int)); investori.Columns.Add("znacka"); investori.Columns.Add("nazev");
            investori.Rows.Add(31, "I1", "Obec");
            return investori.DataSet;
        }

        /// <summary>
        /// A joint-venture contract and its investor should both reach the server for an advance
        /// invoice.
        /// </summary>
        [Fact]
        public void ZalohovaFakturaSdruzeni_SmlouvaVeSdruzeniJdeServeru()
        {
            // 7.9.2 z faktury stavby, jejíž smlouva je ve sdružení; varianta má investora 31.
            DataSet investori = Investor31();
            Server<IZakazka> zakazka = new Server<IZakazka>();
            // VratVlastnost answers true for any property asked. This is how the contract counts
            // as part of a joint venture.
            zakazka.Odpovedi["VratVlastnost"] = a => true;
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.VARIANTA;
            varianta.Odpovedi["get_Parent"] = a => zakazka.Rozhrani;
            // The variant's investors are the single investor 31.
            varianta.Odpovedi["VratInvestoryFA"] = a => investori;
            Server<IFakturace> faktura = new Server<IFakturace> { JinaRozhrani = false };
            // The invoice node has type TYP_PLATBA and the variant as its parent.
            faktura.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.TYP_PLATBA;
            faktura.Odpovedi["get_Parent"] = a => varianta.Rozhrani;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            object[] poslano = null;
            // The parameters are kept. The null result gives the report no data, which is not
            // checked.
            spravce.Odpovedi["Tisk"] = a => { poslano = (object[])a[1]; return null; };
            // Co sestava udělá bez dat serveru, tento test nesleduje.
            Record.Exception(() => SeServerem(spravce, () => Tiskni(Radek("7.9.2").ID, faktura.Rozhrani, p => { }, new List<string>())));

            // Index 1 is investor 31. Index 10 is true for the joint-venture contract.
            Assert.Equal(new object[] { 31, true }, new[] { poslano[1], poslano[10] });
        }

        [Fact]
        public void RekapitulaceSdruzeniPoObjektech_ZaokrouhleniJdeDoSestavy()
        {
            // A variant of type Varianta_RStrom whose investors and properties both come from the
            // same investor table.
            DataSet investori = Investor31();
            Server<IZakazka> zakazka = new Server<IZakazka>();
            zakazka.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.ZAKAZKA;
            zakazka.Odpovedi["get_Parent"] = a => new Server<IZakazka>().Rozhrani;
            Server<IVarianta> varianta = new Server<IVarianta> { JinaRozhrani = false };
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta_RStrom;
            varianta.Odpovedi["get_Parent"] = a => zakazka.Rozhrani;
            varianta.Odpovedi["VratInvestoryZP"] = a => investori;
            varianta.Odpovedi["VratVlastnosti"] = a => investori;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // One rekapitulace_cerpani row so the report opens a preview.
            spravce.Odpovedi["Tisk"] = a =>
            {
                DataTable r = new DataSet().Tables.Add("rekapitulace_cerpani");
                r.Columns.Add("znacka");
                r.Rows.Add("SO 01");
                return r.DataSet;
            };
            List<string> hlaseni = new List<string>();
            ReportDocument nahled = null;
            // 6.16.2: uživatel zaškrtne Zaokrouhlit.
            SeServerem(spravce, () => nahled = Tiskni(Radek("6.16.2").ID, varianta.Rozhrani,
                p => { foreach (Control c in Vsechny(p)) if (c.Name == "cbZaokrouhlit") ((CheckBox)c).Checked = true; }, hlaseni));

            // No message window appeared.
            Assert.Empty(hlaseni);
            DataSet data = (DataSet)typeof(ReportDocument).GetProperty("Data", Vse).GetValue(nahled);
            // Zaokrouhlit is stored as the string "true" in the report's Parametry.
            Assert.Equal("true", data.Tables["Parametry"].Rows[0]["Zaokrouhlit"]);
        }

        /// <summary>
        /// The menu is generated without printing, and the test looks for the row's report id among
        /// the entries.
        /// </summary>
        [Fact]
        public void MenuTisku_NaZakazceNabidneSestavyZakazky()
        {
            // Zakázka pod útvarem (nad ní žádná varianta): menu tisku modulu ASPE nabídne 1.2 Rekapitulace staveb.
            Server<IUtvar> utvar = new Server<IUtvar>();
            utvar.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Utvar;
            Server<IZakazka> zakazka = new Server<IZakazka>();
            zakazka.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Stavba;
            zakazka.Odpovedi["get_Parent"] = a => utvar.Rozhrani;
            // Event arguments for the Print toolbar button. GenerujMenu adds entries to them.
            ToolBarButtonMenuEventArgs menu = new ToolBarButtonMenuEventArgs(AspeClient.Tools.ToolBarButton.Print);
            // TYP_MODULU.PRO selects the module whose menu is built.
            SeServerem(new Server<ImodulSpravce>(), () => MenuTisk.GenerujMenu(menu, zakazka.Rozhrani, TYP_MODULU.PRO));

            // Each entry's Tag holds a report id. The boxed id is compared with object equality.
            Assert.Contains((object)Radek("1.2").ID, Enumerable.Range(0, menu.Count).Select(i => menu[i].Tag));
        }

        /// <summary>
        /// An organisational unit with no contracts still opens the overhead tab, and printing
        /// without a selected item ends in a message without calling Tisk.
        /// </summary>
        [Fact]
        public void RekapitulaceRezie_UtvarBezVariantOtevreZalozkuBezPolozek()
        {
            // Rekapitulace režie z útvaru, který ještě nemá zakázky: záložka se otevře s prázdným stromem a tisk
            // bez vybrané položky odmítne hlášením.
            Server<IUtvar> utvar = new Server<IUtvar>();
            utvar.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.UTVAR;
            // VratVsechnyZakazky returns an empty array, so the tab's tree has nothing in it.
            utvar.Odpovedi["VratVsechnyZakazky"] = a => new IZakazka[0];
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            bool zalozka = false;
            List<string> hlaseni = new List<string>();
            // This test uses its own timer instead of Tiskni, because it calls a MenuTisk.Tiskni
            // overload that takes an object array.
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += delegate
                {
                    // Only visible, untagged forms are taken, and ToList snapshots them so closing
                    // inside the loop is allowed.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Tag == null).ToList())
                    {
                        // Tagging every handled form keeps later ticks from acting on it again.
                        f.Tag = "hotovo";
                        if (f is PrintForm p)
                        {
                            // Checks whether the overhead tab is present in the print window.
                            zalozka = Vsechny(p).OfType<AspeClient.zalozkaParametry.ucRekapitulaceRezie>().Any();
                            // BeginInvoke posts the click and the close, so they run after this
                            // tick handler returns rather than inside it.
                            p.BeginInvoke((Action)(() => { p.Nahled.PerformClick(); p.Close(); }));
                        }
                        else { hlaseni.Add(f.Text); f.Close(); }
                    }
                };
                // Started before MenuTisk.Tiskni so it ticks inside the print window's message
                // loop.
                t.Start();
                // This overload receives the unit inside an object array.
                SeServerem(spravce, () => MenuTisk.Tiskni(TISK_TYP_SESTAVY.INVESTOR_INFO_NVY, -1, new object[] { utvar.Rozhrani }));
            }

            // The overhead tab was present.
            Assert.True(zalozka);
            // One Info message refused the print.
            Assert.Equal(new[] { "Info" }, hlaseni);
            // Tisk was never sent to the server.
            Assert.DoesNotContain("Tisk", spravce.Volani);
        }

        /// <summary>
        /// The current variant and the one chosen for comparison are sent to the server as its only
        /// two parameters.
        /// </summary>
        [Fact]
        public void PorovnaniVariant_BezDatServeruOznamiPrazdnouSestavu()
        {
            // 12.5 Chybějící položky: varianta 7 se porovná s variantou 8; server pro sestavu tiskový objekt nemá a
            // vrátí null, uživatel dostane hlášení o prázdné sestavě.
            DataTable varianty = new DataSet().Tables.Add();
            varianty.Columns.Add("kod", typeof(int)); varianty.Columns.Add("znacka"); varianty.Columns.Add("nazev");
            // The list of existing variants to compare with holds a single row, code 8.
            varianty.Rows.Add(8, "Z1 / V2", "Most");
            Server<IVarianta> libovolna = new Server<IVarianta>();
            libovolna.Odpovedi["ProvedPrikazVracejiciData"] = a => varianty.DataSet;
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.TYP_SESTAVA;
            varianta.Odpovedi["get_KodVety"] = a => 7;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            // VratExistujiciVariantu gives a variant whose command answer is that list.
            spravce.Odpovedi["VratExistujiciVariantu"] = a => libovolna.Rozhrani;
            object[] poslano = null;
            // The parameters are kept, then the real server Tisk answers, which gives an empty
            // report.
            spravce.Odpovedi["Tisk"] = a =>
            {
                poslano = (object[])a[1];
                return ((modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce))).Tisk((TISK_TYP_SESTAVY)a[0], (object[])a[1]);
            };
            List<string> hlaseni = new List<string>();
            ReportDocument nahled = null;
            // TiskniSeStornem turns a hang in the progress window into "Storno" in hlaseni.
            SeServerem(spravce, () => nahled = TiskniSeStornem(Radek("12.5").ID, varianta.Rozhrani, p => { }, hlaseni));

            // The whole parameter array is the current variant's KodVety 7 and the chosen variant
            // 8.
            Assert.Equal(new object[] { 7, 8 }, poslano);
            // No preview was opened.
            Assert.Null(nahled);
            // Only the Info message appeared.
            Assert.Equal(new[] { "Info" }, hlaseni);
        }

        /// <summary>
        /// A report that only goes to Excel asks where to save once the server returns data.
        /// </summary>
        [Fact]
        public void FakturySilnic_DataServeruJdouDoExportuDoExcelu()
        {
            // 1.13 Přehled faktur z Financování silnic II. a III. třídy: server vrátí jednu fakturu a sestava
            // (jen do Excelu) se uživatele zeptá, kam sešit uložit; uživatel volbu zruší.
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            // Empty program and investor lists for the tab.
            aspe.Odpovedi["VratSeznamIsprofondProTisk1_13"] = a => new DataSet().Tables.Add().DataSet;
            aspe.Odpovedi["VratSeznamInvestoruProTisk1_13"] = a => new DataSet().Tables.Add().DataSet;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratModulAspe"] = a => aspe.Rozhrani;
            // Returns one invoice row in Prehled_FA_Silnic_2_3.
            spravce.Odpovedi["Tisk"] = a =>
            {
                DataSet ds = new DataSet();
                Tabulka(ds, "Prehled_FA_Silnic_2_3", "k_faktura znacka nazev", new object[] { 1, "FA-1", "Oprava mostu" });
                return ds;
            };
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta;
            List<string> hlaseni = new List<string>();
            ReportDocument nahled = null;
            // Tiskni closes the Save As window like any other message window, which cancels the
            // save.
            SeServerem(spravce, () => nahled = Tiskni(Radek("1.13").ID, varianta.Rozhrani, p => { }, hlaseni));

            // No preview, because the report goes only to Excel.
            Assert.Null(nahled);
            // The Save As dialog is the only window recorded.
            Assert.Equal(new[] { "Save As" }, hlaseni);   // okno Uložit jako (SaveFileDialog)
        }

        /// <summary>
        /// A report started from a Gantt chart node, printed through a MenuTisk.Tiskni overload
        /// that also takes the variant.
        /// </summary>
        [Fact]
        public void PlanNakladuVObdobi_DataServeruJdouDoExportuDoExcelu()
        {
            // 9.1 Plán nákladů v období z činnosti technologického modelu: server vrátí plán a sestava (jen do
            // Excelu) se uživatele zeptá, kam sešit uložit; uživatel volbu zruší.
            DataTable kv = new DataSet().Tables.Add();
            kv.Columns.Add("kod", typeof(int)); kv.Columns.Add("k_predch", typeof(int)); kv.Columns.Add("znacka"); kv.Columns.Add("nazev");
            kv.Columns.Add("k_ikona", typeof(int)); kv.Columns.Add("k_typ_pkv", typeof(int));
            // One cost type, M, with type 11 and no parent.
            kv.Rows.Add(1, DBNull.Value, "M", "Materiál", DBNull.Value, 11);
            Server<IVarianta> varianta = new Server<IVarianta>();
            // VratUdajeStromKV0 answers with the DataTable itself, not a DataSet.
            varianta.Odpovedi["VratUdajeStromKV0"] = a => kv;
            Server<ImodulCiselnik> ciselnik = new Server<ImodulCiselnik>();
            // The distinct-values lookup of the code-list module returns an empty list.
            ciselnik.Odpovedi["VratPoleDistinctHodnot"] = a => new System.Collections.ArrayList();
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratModulCiselnikKVTypy"] = a => ciselnik.Rozhrani;
            // Returns a plan row, a construction row and an empty CINNOST table.
            spravce.Odpovedi["Tisk"] = a =>
            {
                DataSet ds = new DataSet();
                Tabulka(ds, "PLAN_NAKLADU_V_OBDOBI", "pkv", new object[] { "M" });
                Tabulka(ds, "STAVBA", "stavba", new object[] { "Most" });
                Tabulka(ds, "CINNOST", "cinnost");
                return ds;
            };
            // The node passed to the print is the activity with Kod 5.
            WpfAspeControls.GanttChart.Node cinnost = new WpfAspeControls.GanttChart.Node { Kod = 5, TypUzlu = TYP_UZLU.Cinnost };
            List<string> hlaseni = new List<string>();
            // This test uses its own timer because of the different MenuTisk.Tiskni overload.
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += delegate
                {
                    // Only visible, untagged forms are taken; ToList snapshots them so closing is
                    // allowed.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Tag == null).ToList())
                    {
                        // Progress windows are skipped without a tag, so later ticks look at them
                        // again.
                        if (f is AspeClient.SdileneCtrls.Progress.ProgressWindow) continue;
                        // Tagging keeps the print window from getting another Náhled click on
                        // later ticks.
                        f.Tag = "hotovo";
                        // Náhled runs the report. Any other window, here the Save As dialog, is
                        // recorded by caption and closed.
                        if (f is PrintForm p) p.Nahled.PerformClick();
                        else { hlaseni.Add(f.Text); f.Close(); }
                    }
                };
                t.Start();
                // MenuTisk.Tiskni receives the Gantt node and the variant.
                SeServerem(spravce, () => MenuTisk.Tiskni(TISK_TYP_SESTAVY.KP_OB_NA, -1, cinnost, varianta.Rozhrani));
            }

            // Only the Save As window appeared, so the data reached the Excel export step.
            Assert.Equal(new[] { "Save As" }, hlaseni);   // okno Uložit jako (SaveFileDialog)
        }
    }
}
