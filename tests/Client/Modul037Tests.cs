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

        private const BindingFlags Vse = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        private static T Pole<T>(object o, string jmeno) => (T)o.GetType().GetField(jmeno, Vse).GetValue(o);

        /// <summary>Správce serveru s g_param (typ firmy) a odpovědí na Tisk; AspeServer dává menu.</summary>
        private static void SeServerem(Server<ImodulSpravce> spravce, Action akce)
        {
            DataTable g = new DataSet().Tables.Add();
            g.Columns.Add("typ_firmy", typeof(byte));
            g.Rows.Add((byte)0);
            spravce.Odpovedi["VratGParam"] = a => g.DataSet;
            Server<IAspeServer> aspe = new Server<IAspeServer>();
            aspe.Odpovedi["VratMenu"] = a => "CZK";
            DataTable jazyky = new DataSet().Tables.Add();
            jazyky.Columns.Add("id");
            jazyky.Columns.Add("nazev");
            jazyky.Columns.Add("pouzivat", typeof(bool));
            jazyky.Rows.Add("cs-CZ", "Čeština", true);
            aspe.Odpovedi["SeznamJazyku"] = a => jazyky.DataSet;
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            IAspeServer puvodniServer = SdileneObjekty.AspeServer;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            SdileneObjekty.AspeServer = aspe.Rozhrani;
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
            modulSpravce spravce = (modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce));
            Exception chyba = Record.Exception(() => spravce.Tisk(jmeno, parametry));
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
            ReportDocument nahled = null;
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (!f.Visible) continue;
                        if (f is PrintForm p)
                        {
                            if (p.Tag != null) continue;
                            p.Tag = "hotovo";
                            krok(p);
                            p.Nahled.PerformClick();
                        }
                        else if (f is frmTiskPreview n)
                        {
                            nahled = (ReportDocument)Pole<CrystalDecisions.Windows.Forms.CrystalReportViewer>(n, "crystalReportViewer1").ReportSource;
                            n.Close();
                        }
                        else if (!(f is AspeClient.SdileneCtrls.Progress.ProgressWindow))
                        {
                            hlaseni.Add(f.Text);
                            f.Close();
                        }
                        return;
                    }
                };
                t.Start();
                MenuTisk.Tiskni(sestava, -1, prvek);
            }
            return nahled;
        }

        [Theory]
        [InlineData("1.12", TYP_UZLU.Zakazka, "ProjectEnrollmentReport", "ses090S")]   // řádek (TISK_TYP_SESTAVY)143
        [InlineData("3.7", TYP_UZLU.r_Varianta, "SupplierWorksReport", "ses050S")]     // řádek SUPPLIER_WORKS_SUMMARY
        public void RadekMenu_VytvoriSvouSestavuAServerVyberesVujTiskovyObjekt(string cislo, TYP_UZLU uzel, string trida, string tiskovyObjekt)
        {
            Server<IVarianta> prvek = new Server<IVarianta>();
            prvek.Odpovedi["get_TypPrvku"] = a => uzel;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            string sestava = null, objekt = null;
            spravce.Odpovedi["Tisk"] = a =>
            {
                sestava = SestavaKlienta();
                objekt = TiskovyObjektServeru((TISK_TYP_SESTAVY)a[0], (object[])a[1]);
                return new DataSet();
            };
            // Co sestava udělá s prázdnými daty (data serveru tu nejsou), tento test nesleduje.
            Record.Exception(() => SeServerem(spravce, () => Tiskni(Radek(cislo).ID, prvek.Rozhrani, p => { }, new List<string>())));

            Assert.Equal(trida, sestava);
            Assert.Equal(tiskovyObjekt, objekt);
        }

        [Fact]
        public void TiskZMenu_ParametryZalozkyJdouServeruADataDoNahledu()
        {
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.r_Varianta;
            varianta.Odpovedi["get_KodRStrom"] = a => 77;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            object[] poslano = null;
            TISK_TYP_SESTAVY? jmeno = null;
            string objekt = null;
            spravce.Odpovedi["Tisk"] = a =>
            {
                jmeno = (TISK_TYP_SESTAVY)a[0];
                poslano = (object[])a[1];
                objekt = TiskovyObjektServeru(jmeno.Value, poslano);
                DataTable pol = new DataSet().Tables.Add("PolozkyZP");
                pol.Columns.Add("znacka");
                pol.Rows.Add("P1");
                return pol.DataSet;
            };
            ReportDocument nahled = null;
            List<string> hlaseni = new List<string>();
            // Uživatel chce v 6.16.3 (Rekapitulace stavby ve sdružení po položkách) i nečerpané položky.
            SeServerem(spravce, () => nahled = Tiskni(Radek("6.16.3").ID, varianta.Rozhrani,
                p => { foreach (Control c in Vsechny(p)) if (c.Name == "chBTiskJenCerpane") ((CheckBox)c).Checked = false; }, hlaseni));

            Assert.Empty(hlaseni);
            Assert.Equal(TISK_TYP_SESTAVY.SESTAVA_6C_OZASADNI_CELK_CERP_POL, jmeno);
            Assert.Equal("ses101S", objekt);
            Assert.Equal(new object[] { 77, false }, new[] { poslano[0], poslano[1] });
            DataSet data = (DataSet)typeof(ReportDocument).GetProperty("Data", Vse).GetValue(nahled);
            Assert.Equal("P1", data.Tables["PolozkyZP"].Rows[0]["znacka"]);
            DataRow par = data.Tables["Parametry"].Rows[0];
            Assert.Equal(false, par["Pouze_cerpane"]);
            // Třídu sestavy čtou exporty do Excelu pod jménem třídy.
            Assert.Equal("AspeClient.GroupTotalExpenditureReport", par["Trida_sestavy"]);
        }

        [Fact]
        public void SestavaBezParametru_BezDatOznamiPrazdnouSestavu()
        {
            // 3.4 Dodávky objektů má prázdnou záložku (ucPrazdne: žádná tabulka parametrů); server pro ni
            // tiskový objekt nemá a vrátí null.
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["Tisk"] = a => ((modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce))).Tisk((TISK_TYP_SESTAVY)a[0], (object[])a[1]);
            Server<IPrvek> objekt = new Server<IPrvek>();
            objekt.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.TYP_OBJEKT;
            List<string> hlaseni = new List<string>();
            ReportDocument nahled = null;
            SeServerem(spravce, () => nahled = Tiskni(Radek("3.4").ID, objekt.Rozhrani, p => { }, hlaseni));

            Assert.Null(nahled);
            Assert.Equal(new[] { "Info" }, hlaseni);
            Assert.Contains("Tisk", spravce.Volani);
        }

        [Fact]
        public void ZalozkaDodatku_TiskPovoliAzVybranyDodatekVybranehoRozpoctu()
        {
            // Etapa se dvěma rozpočty (5, 6); rozpočet 6 má dodatky 60 a 61.
            DataSet dodatky = new DataSet();
            DataTable rozpocty = dodatky.Tables.Add();
            rozpocty.Columns.Add("kod", typeof(int)); rozpocty.Columns.Add("znacka"); rozpocty.Columns.Add("nazev");
            rozpocty.Rows.Add(5, "R5", "Hala"); rozpocty.Rows.Add(6, "R6", "Most");
            DataTable dod = dodatky.Tables.Add();
            dod.Columns.Add("kod", typeof(int)); dod.Columns.Add("k_objektu", typeof(int)); dod.Columns.Add("znacka"); dod.Columns.Add("nazev");
            dod.Columns.Add("typ_dodatku", typeof(byte)); dod.Columns.Add("dat_vyprac", typeof(DateTime)); dod.Columns.Add("schvaleno", typeof(DateTime));
            dod.Rows.Add(50, 5, "D1", "Základy", (byte)1, DateTime.Today, DateTime.Today);
            dod.Rows.Add(60, 6, "D1", "Pilíře", (byte)1, DateTime.Today, DateTime.Today);
            dod.Rows.Add(61, 6, "D2", "Mostovka", (byte)2, DateTime.Today, DateTime.Today);
            Server<IEtapa> etapa = new Server<IEtapa>();
            etapa.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.ETAPA;
            etapa.Odpovedi["VratDodatky"] = a => dodatky;
            SeServerem(new Server<ImodulSpravce>(), () =>
            {
                using (ucDodatek zalozka = new ucDodatek(etapa.Rozhrani))
                {
                    ComboBox rozpocet = Pole<ComboBox>(zalozka, "comboBox2"), dodatek = Pole<ComboBox>(zalozka, "comboBox1");
                    Assert.False(zalozka.PovolTisk());
                    rozpocet.SelectedIndex = 1;
                    Assert.Equal(new object[] { "D1 - Pilíře", "D2 - Mostovka" }, new List<object>(dodatek.Items.Cast<object>()));
                    Assert.False(zalozka.PovolTisk());
                    dodatek.SelectedIndex = 1;
                    Assert.True(zalozka.PovolTisk());
                    Assert.Equal(61, zalozka.DejParametry().Rows[0]["KodVybrany"]);
                    // Jiný rozpočet výběr dodatku zruší.
                    rozpocet.SelectedIndex = 0;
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
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.r_Varianta;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["Tisk"] = a =>
            {
                DataTable pol = new DataSet().Tables.Add("PolozkyZP");
                pol.Columns.Add("znacka");
                return pol.DataSet;
            };
            List<string> chyby = new List<string>();
            Size okno = Size.Empty;
            Record.Exception(() => SeServerem(spravce, () => Tiskni(Radek("6.16.3").ID, varianta.Rozhrani, p =>
            {
                okno = p.ClientSize;
                foreach (Control c in Vsechny(p).Where(c => c.Visible && c.Parent.Visible && !(c is TabPage) && c.Parent.GetType().Name != "SplitterPanel" && c.Name != ""))
                {
                    Control r = c.Parent;
                    if (!(r is ScrollableControl sc && sc.AutoScroll) && !r.ClientRectangle.Contains(c.Bounds))
                        chyby.Add(c.Name + " mimo " + r.Name);
                    foreach (Control d in r.Controls.Cast<Control>().Where(d => d != c && d.Visible && d.Name != "" && d.Dock != DockStyle.Fill && c.Dock != DockStyle.Fill))
                        if (c.Bounds.IntersectsWith(d.Bounds)) chyby.Add(c.Name + " přes " + d.Name);
                    if ((c is Label || c is ButtonBase || c is GroupBox) && c.Text == "" && !(c is ButtonBase b && b.Image != null))
                        chyby.Add(c.Name + " bez textu");
                }
            }, new List<string>())));

            Assert.True(okno.Width > 300 && okno.Height > 300, okno.ToString());
            Assert.Empty(chyby);
        }

        internal static IEnumerable<Control> Vsechny(Control c)
        {
            foreach (Control d in c.Controls)
            {
                yield return d;
                foreach (Control e in Vsechny(d)) yield return e;
            }
        }
    }
}
