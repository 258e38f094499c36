using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AspeClient;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeServer.Interface;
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

        /// <summary>
        /// Vytiskne sestavu z menu jako AppForm: v okně tisku provede krok uživatele a stiskne Náhled;
        /// náhled zavře a vrátí jeho sestavu, jiné okno (hlášení) zavře a vrátí jeho text v hlaseni.
        /// </summary>
        private static ReportDocument Tiskni(TISK_TYP_SESTAVY sestava, object prvek, Action<PrintForm> krok, List<string> hlaseni)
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

        [Fact]
        public void TiskZMenu_ParametryZalozkyJdouServeruADataDoNahledu()
        {
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.r_Varianta;
            varianta.Odpovedi["get_KodRStrom"] = a => 77;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            object[] poslano = null;
            TISK_TYP_SESTAVY? jmeno = null;
            spravce.Odpovedi["Tisk"] = a =>
            {
                jmeno = (TISK_TYP_SESTAVY)a[0];
                poslano = (object[])a[1];
                DataTable pol = new DataSet().Tables.Add("PolozkyZP");
                pol.Columns.Add("znacka");
                pol.Rows.Add("P1");
                return pol.DataSet;
            };
            ReportDocument nahled = null;
            List<string> hlaseni = new List<string>();
            // Uživatel chce i nečerpané položky.
            SeServerem(spravce, () => nahled = Tiskni(TISK_TYP_SESTAVY.STAVEB_PRIKAZ_ALT, varianta.Rozhrani,
                p => { foreach (Control c in Vsechny(p)) if (c.Name == "chBTiskJenCerpane") ((CheckBox)c).Checked = false; }, hlaseni));

            Assert.Empty(hlaseni);
            Assert.Equal(TISK_TYP_SESTAVY.SESTAVA_6C_OZASADNI_CELK_CERP_POL, jmeno);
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
            // Dodávky objektů mají prázdnou záložku (ucPrazdne: žádná tabulka parametrů); server data nemá.
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            List<string> hlaseni = new List<string>();
            ReportDocument nahled = null;
            SeServerem(spravce, () => nahled = Tiskni(TISK_TYP_SESTAVY.TISK_DODAVKY_OBJEKTU, new Server<IPrvek>().Rozhrani, p => { }, hlaseni));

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
