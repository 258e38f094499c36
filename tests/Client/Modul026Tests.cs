/*
 * Drives the monitoring module's WinForms pages and dialogs against Server<T> stubs, whose
 * Odpovedi map a method name to a lambda over the call's arguments and whose Volani list the calls
 * made, such as "NahradMonitoringVeStavbe(7,20,False)". The module keeps its data in static
 * DataSets on modulMonitoringControl and in static settings on modulMonitoringPromene, so every
 * test starts with NactenyMonitoring, which refills them from the stubbed contract, variant and
 * items. Tests that need the module manager go through Spravce, which swaps
 * SdileneObjekty.ModulASPESpravce for a stub and restores it afterwards. Private fields and
 * handlers are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AspeClient.modulMonitoring;
using AspeClient.modulMonitoring.Akce;
using AspeClient.modulMonitoring.Page1;
using AspeClient.modulMonitoring.Page2;
using AspeClient.Tools;
using AspeServer.Interface;
using QuareNia.modulMonitoring.Page1;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>Monitoring (026) úlohu po úloze; server zastupuje proxy, která odpovídá podle jména metody a zapisuje volání.</summary>
    public class Modul026Tests
    {
        /// <summary>
        /// One table of object-typed columns, one row per array. With no arrays it gives an empty
        /// table with those columns; a shorter array leaves the remaining columns DBNull.
        /// </summary>
        private static DataSet Radky(string sloupce, params object[][] radky)
        {
            DataTable t = new DataSet().Tables.Add();
            foreach (string s in sloupce.Split(' ')) t.Columns.Add(s, typeof(object));
            foreach (object[] r in radky) t.Rows.Add(r);
            return t.DataSet;
        }

        /// <summary>
        /// Only non-public instance members, which is what the field and handler lookups below
        /// need.
        /// </summary>
        private const BindingFlags Vse = BindingFlags.NonPublic | BindingFlags.Instance;
        private static T Pole<T>(object o, string jmeno) => (T)o.GetType().GetField(jmeno, Vse).GetValue(o);
        private static void Zavolej(object o, string metoda, params object[] args) => o.GetType().GetMethod(metoda, Vse).Invoke(o, args);
        /// <summary>
        /// Read on every use, so it follows the DataSet that NactenyMonitoring or StartModul puts
        /// in the static field.
        /// </summary>
        private static DataTable Polozky => modulMonitoringControl.dsPolozky.Tables[0];

        /// <summary>Varianta 3 zakázky 7 s monitoringem 12 (kategorie A, pod ní list A1 v m3), načtená modulem; položka 1 v A1, 2 nezatříděná.</summary>
        private static Server<ImodulMonitoring> NactenyMonitoring()
        {
            Server<ImodulMonitoring> mon = new Server<ImodulMonitoring>();
            // The answer is chosen by table name plus the filter argument, e.g. "c_mj:kod = 5"
            // gives the unit "m3 "; any other query gets null.
            mon.Odpovedi["VratDataZTabulky"] = a => ((string)a[0] + ":" + a[2]) switch
            {
                "r_zakazky_var:kod = 3" => Radky("k_zakazka", new object[] { 7 }),
                "r_zakazky:kod = 7" => Radky("kod znacka nazev", new object[] { 7, "Z01 ", "Hala" }),
                "m_monitoring:k_zakazka = 7" => Radky("kod znacka nazev", new object[] { 12, "M1", "Mon" }),
                "m_monitoring_polozky:k_monitoring = 12" => Radky("kod k_predch znacka nazev k_mj", new object[] { 10, null, "A", "Stavba" }, new object[] { 11, 10, "A1", "Základy", 5 }),
                "c_mj:kod = 5" => Radky("znacka", new object[] { "m3 " }),
                _ => null
            };
            Server<IVarianta> varianta = new Server<IVarianta>();
            // The IVarianta property KodRStrom is answered under its getter's name; 77 is the
            // variant's tree root, used below as the key for VratMonitoring.
            varianta.Odpovedi["get_KodRStrom"] = a => 77;
            varianta.Odpovedi["VratDSNasledniku"] = a => Radky("kod k_predch znacka nazev");
            mon.Odpovedi["VratVariantu"] = a => (int)a[0] == 3 ? varianta.Rozhrani : null;
            mon.Odpovedi["VratPolozkyMonitoring"] = a => new DataSet();
            // Only tree 77 has data. Item 1 is in category 11 (A1) with quantity 4, unit price
            // 12.5 and price 50; item 2 is shorter, so its classification and remaining columns
            // stay DBNull.
            mon.Odpovedi["VratMonitoring"] = a => (int)a[0] != 77 ? null : Radky("k_pr k_monitoring_polozka pr var_polozky pr_nazev mnozstvi joc oc monitoring_ridici mj_pr moni moni_nazev mj_moni sd o1 o2 o3 o4 o5 o6 o7 o8 o9 por_cislo monitoring_ridici_mnozstvi",
                new object[] { 1, 11, "5 ", "1", "Beton", 4m, 12.5m, 50m, true, "m3", "A1", "Základy", "m3", "SO01", "O1", "E2" },
                new object[] { 2, null, "6", "1", "Bednění", 2m, 15m, 30m, null, "m2" });
            modulMonitoringControl.dsZakazka = new MonitoringDSZakazka();
            modulMonitoringControl.dsZakazka.NaplnDSZakazka(mon.Rozhrani, modulMonitoringControl.dsZakazka, 3);
            modulMonitoringControl.dsPolozky = new MonitoringDSPolozky();
            modulMonitoringControl.dsPolozky.NaplnDSMP(mon.Rozhrani, mon.Rozhrani.VratMonitoring(77));
            modulMonitoringControl.dsMonitoring = new MonitoringDSMonitoring();
            // dsPracovni is a full copy of the items, while dsPracovni1 gets the structure only
            // and starts empty.
            modulMonitoringControl.dsPracovni = modulMonitoringControl.dsPolozky.Copy();
            modulMonitoringControl.dsPracovni1 = modulMonitoringControl.dsPolozky.Clone();
            // The static column lists are emptied first, so DoplnArrayListyPr does not add to
            // entries left by an earlier test.
            foreach (var a in new[] { modulMonitoringPromene.aPopisy, modulMonitoringPromene.aPoradi, modulMonitoringPromene.aSirka, modulMonitoringPromene.aPole, modulMonitoringPromene.aChk, modulMonitoringPromene.aVisible }) a.Clear();
            modulMonitoringPromene.DoplnArrayListyPr();
            // Write right is set on here; the opening test expects StartModul to turn it off.
            modulMonitoringPromene.PravoZapisu = true;
            modulMonitoringPromene.AktCheckboxy = false;
            return mon;
        }

        /// <summary>Otevře modul varianty 3 (StartModul) se správcem, který vydá modul monitoringu; po akci odhlásí události panelu.</summary>
        private static Server<ImodulSpravce> Otevri(Server<ImodulMonitoring> mon, Action<modulMonitoringControl> akce) => Spravce(mon, () =>
        {
            using (modulMonitoringControl modul = new modulMonitoringControl())
            {
                Zavolej(modul, "zrusPromene");
                // Unregistering in finally detaches the module from the shared panel even when the
                // action fails, so its handlers do not fire in later tests.
                try { modul.StartModul(3); akce(modul); } finally { modul.UdalostiUnRegister(); }
            }
        });

        [Fact]
        public void Otevreni_NacteZakazkuVariantyJejiPolozkyAStromKategorii()
        {
            Server<ImodulMonitoring> mon = NactenyMonitoring();
            // With the datasets emptied, the assertions can only pass if StartModul loads them
            // itself.
            modulMonitoringControl.dsZakazka = null; modulMonitoringControl.dsPolozky = null;
            Otevri(mon, modul =>
            {
                DataRow z = modulMonitoringControl.dsZakazka.Tables[0].Rows[0], p = Polozky.Rows[0];
                Assert.Equal(new object[] { 7, 3, 12, "Z01", "M1" }, new[] { z["kod"], z["k_varianta"], z["k_monitoring"], z["znacka"], z["m_znacka"] });
                // Values come trimmed ("5 " to "5"); cena is the item's price 50, and etapa
                // brackets the o1 and o2 values into "[O1][E2]".
                Assert.Equal(new object[] { 1, 11, "5", 50m, "A1", "m3", "[O1][E2]" }, new[] { p["kod"], p["k_monitoring_polozka"], p["znacka"], p["cena"], p["zatrideni"], p["zatrid_mj"], p["etapa"] });
                // The tree's root is labelled with the monitoring's mark and name.
                Assert.Equal("M1 - Mon", Pole<MonitoringStrom>(modul, "monitoringStrom1").treeView.Nodes[0].Text);
                // Without the write right (MON_edit) the scheme actions stay off.
                Assert.False(modulMonitoringPromene.PravoZapisu);
            });
        }

        [Fact]
        public void ZmenaMonitoringu_ServerNahradiMonitoringZakazkyAModulSeNacteZnovu()
        {
            Server<ImodulSpravce> spravce = Otevri(NactenyMonitoring(), modul =>
            {
                // Overwritten so the assertion after the change can tell whether the contract was
                // read again.
                modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["m_znacka"] = "stary";
                // "Nezachovat" in frmMonitoringZmena: scheme 20 replaces the contract's, its classification dropped.
                Zavolej(modul, "ulozNovyKod", 20, false);
            });
            // Contract 7, new scheme 20, classification not kept.
            Assert.Contains("NahradMonitoringVeStavbe(7,20,False)", spravce.Volani);
            // "M1" comes from the stub again, so the contract was reloaded after the change.
            Assert.Equal("M1", modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["m_znacka"]);
        }

        [Fact]
        public void StromKategorii_VyberListuPriPraciVRidicichNactePolozkyKategorie()
        {
            Server<ImodulMonitoring> mon = NactenyMonitoring();
            using (Form okno = new Form())
            {
                MonitoringPage1 stranka = new MonitoringPage1();
                MonitoringStrom strom = new MonitoringStrom { Dock = DockStyle.Left };
                okno.Controls.AddRange(new Control[] { stranka, strom });
                okno.Show();
                strom.InitStrom(mon.Rozhrani, 3);
                // The user works in the driving items (Ridici) of page 1, then picks the leaf A1.
                typeof(Control).GetMethod("OnEnter", Vse).Invoke(Pole<Ridici>(stranka, "ridici1"), new object[] { EventArgs.Empty });
                // Root M1, then category A, then its leaf A1.
                strom.treeView.SelectedNode = strom.treeView.Nodes[0].Nodes[0].Nodes[0];
                Assert.Equal(new object[] { 11, "A1", "m3" }, new object[] { modulMonitoringPromene.kodVybranZatrideni, modulMonitoringPromene.Zatrideni, modulMonitoringPromene.MjZatrideni });
                // Only item 1 is classified under A1 (11), so the working table for the driving
                // items gets just that item.
                Assert.Equal(new object[] { 1 }, Array.ConvertAll(modulMonitoringControl.dsPracovni1.Tables[0].Select(), r => r["kod"]));
            }
        }

        [Fact]
        public void Zatrideni_ZaskrtnutiPrevezmeVybranouKategoriiDoPolozek()
        {
            NactenyMonitoring();
            // The selected category is set directly, as the tree would set it.
            modulMonitoringPromene.kodVybranZatrideni = 11;
            modulMonitoringPromene.Zatrideni = "A1"; modulMonitoringPromene.PopisZatrideni = "Základy"; modulMonitoringPromene.MjZatrideni = "m3";
            modulMonitoringPromene.JeTrebaUlozit = false;
            using (Zatrideni zatrideni = new Zatrideni())
            {
                zatrideni.Init(new Server<IVarianta>().Rozhrani);
                // Ticking the item in the working copy copies the selected category into the same
                // item in dsPolozky and marks the module as needing a save.
                modulMonitoringControl.dsPracovni.Tables[0].Select("kod = 2")[0]["zatridit"] = true;
                DataRow p = Polozky.Rows[1];
                Assert.Equal(new object[] { 11, "A1", "Základy", "m3" }, new[] { p["k_monitoring_polozka"], p["zatrideni"], p["zatrid_pop"], p["zatrid_mj"] });
                Assert.True(modulMonitoringPromene.JeTrebaUlozit);
            }
        }

        [Fact]
        public void RidiciPolozka_ZaskrtnutiPrevezmeMnozstviPolozky()
        {
            NactenyMonitoring();
            DataTable ridici = modulMonitoringControl.dsPracovni1.Tables[0];
            // Rows.Add returns the new row, so item 1 is copied in with its driving flag set
            // false; setting it true later is then a real change.
            ridici.Rows.Add(Polozky.Rows[0].ItemArray)["monitoring_ridici"] = false;
            using (Ridici grid = new Ridici())
            {
                grid.Init(new Server<IVarianta>().Rozhrani);
                ridici.Rows[0]["monitoring_ridici"] = true;
                // The driving quantity 4 is the item's own quantity.
                Assert.Equal(new object[] { true, 4m }, new[] { Polozky.Rows[0]["monitoring_ridici"], Polozky.Rows[0]["monitoring_ridici_mnozstvi"] });
            }
        }

        [Fact]
        public void Ulozeni_TlacitkoUlozitPosleZatrideniServeru_NulaJakoNezatridena()
        {
            Server<ImodulMonitoring> mon = NactenyMonitoring();
            DataSet ulozeno = null;
            // The server's current state: item 1 unclassified and not driving, item 2 in category
            // 9 and driving.
            mon.Odpovedi["VratPolozkyMonitoring"] = a => Radky("kod k_monitoring_polozka monitoring_ridici monitoring_ridici_mnozstvi", new object[] { 1, null, 0, 0m }, new object[] { 2, 9, 1, 1m });
            mon.Odpovedi["AktualizujVetyPolozkyMonitoring"] = a => { ulozeno = (DataSet)a[0]; return true; };
            Otevri(mon, modul =>
            {
                Polozky.Rows[0]["monitoring_ridici_mnozstvi"] = 3m;
                modulMonitoringPromene.JeTrebaUlozit = true;
                // Save goes through the shared toolbar, reaching the handler that StartModul
                // registered.
                SdileneObjekty.AppToolBar.FireToolBarButtonClickEvent(AspeClient.Tools.ToolBarButton.Save, null, null);
            });
            DataTable t = ulozeno.Tables[0];
            // Item 1 goes out with its category 11, driving flag 1 and new quantity 3; item 2 has
            // no category in dsPolozky, so its 9 is replaced by DBNull and its flag by 0.
            Assert.Equal(new object[] { 11, 1, 3m, DBNull.Value, 0 }, new[] { t.Rows[0]["k_monitoring_polozka"], t.Rows[0]["monitoring_ridici"], t.Rows[0]["monitoring_ridici_mnozstvi"], t.Rows[1]["k_monitoring_polozka"], t.Rows[1]["monitoring_ridici"] });
            // After saving, the module reads the items again and has nothing left to save.
            Assert.Equal(2, mon.Volani.FindAll(v => v == "VratPolozkyMonitoring(3)").Count);
            Assert.False(modulMonitoringPromene.JeTrebaUlozit);
        }

        [Fact]
        public void Vykaz_KategorieSectePolozkyANadrizenaPodrizene()
        {
            Server<ImodulMonitoring> mon = NactenyMonitoring();
            // Both items now fall under A1.
            Polozky.Rows[1]["k_monitoring_polozka"] = 11;
            Polozky.Rows[0]["monitoring_ridici_mnozstvi"] = 4m;
            // Category tree for the report: A at the root and A1 under it with unit m3.
            modulMonitoringControl.dsMonitoring.Tables[0].Rows.Add(10, 0, 0, "A", "Stavba", "");
            modulMonitoringControl.dsMonitoring.Tables[0].Rows.Add(11, 10, 5, "A1", "Základy", "m3");
            using (MonitoringPage2 vykaz = new MonitoringPage2())
            {
                vykaz.Init(new Server<IVarianta>().Rozhrani, mon.Rozhrani, 3);
                Zavolej(vykaz, "btPodklady_Click", null, EventArgs.Empty);
                DataTable t = Pole<DataSet>(vykaz, "dsTisk").Tables[0];
                // A1: both items' prices, only the driving item's quantity; A sums its children.
                Assert.Equal(new object[] { "A", 80m, "A1", 80m, 4m, 20m }, new[] { t.Rows[0]["znacka"], t.Rows[0]["cena"], t.Rows[1]["znacka"], t.Rows[1]["cena"], t.Rows[1]["mnozstvi"], t.Rows[1]["joc"] });
            }
        }

        [Fact]
        public void Vykaz_ExportDoExceluZapiseZvolenySoubor()
        {
            Server<ImodulMonitoring> mon = NactenyMonitoring();
            modulMonitoringControl.dsMonitoring.Tables[0].Rows.Add(10, 0, 0, "A", "Stavba", "");
            modulMonitoringControl.dsMonitoring.Tables[0].Rows.Add(11, 10, 5, "A1", "Základy", "m3");
            // A unique temporary path, deleted in finally whether or not the export succeeds.
            string soubor = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xls");
            try
            {
                using (MonitoringPage2 vykaz = new MonitoringPage2())
                {
                    vykaz.Init(new Server<IVarianta>().Rozhrani, mon.Rozhrani, 3);
                    Zavolej(vykaz, "btPodklady_Click", null, EventArgs.Empty);
                    // The file the user picked in the dialog (btSoubor_Click writes it here).
                    Pole<TextBox>(vykaz, "textBox1").Text = soubor;
                    // No message may come up while exporting.
                    Assert.Empty(Modul027Tests.Hlaseni(() => Zavolej(vykaz, "btExcel_Click", null, EventArgs.Empty)));
                    Assert.True(System.IO.File.Exists(soubor));
                }
            }
            finally { System.IO.File.Delete(soubor); }
        }

        [Fact]
        public void VykazPodleZatrideni_MezisoucetKategorieZahrnujeVsechnyUrovne()
        {
            // A -> A1 (item 1, 50) -> A11 (item 2, 30); report by classification (mode 1) from the roots.
            Server<ImodulMonitoring> mon = NactenyMonitoring();
            // Item 2 moves one level down, to A11.
            Polozky.Rows[1]["k_monitoring_polozka"] = 12;
            modulMonitoringControl.dsMonitoring.Tables[0].Rows.Add(10, 0, 0, "A", "Stavba", "");
            modulMonitoringControl.dsMonitoring.Tables[0].Rows.Add(11, 10, 5, "A1", "Základy", "m3");
            modulMonitoringControl.dsMonitoring.Tables[0].Rows.Add(12, 11, 5, "A11", "Patky", "m3");
            // No category selected, so the report starts from the roots.
            modulMonitoringPromene.kodVybranZatrideni = 0;
            using (AspeClient.modulMonitoring.Page3.MonitoringPage3 vykaz = new AspeClient.modulMonitoring.Page3.MonitoringPage3())
            {
                vykaz.Init(new Server<IVarianta>().Rozhrani, mon.Rozhrani, 3);
                // Index 1 picks the report by classification.
                Pole<ComboBox>(vykaz, "comboBox1").SelectedIndex = 1;
                Zavolej(vykaz, "btPodklady_Click", null, EventArgs.Empty);
                DataTable t = Pole<DataSet>(vykaz, "dsTisk").Tables[0];
                // Sum rows (no znacka) in order: A11, A1, A (with its grandchild), grand total.
                Assert.Equal(new object[] { 30m, 80m, 80m, 80m }, Array.ConvertAll(t.Select("k_pr = 0 and znacka is null"), r => r["cena"]));
            }
        }

        private static Server<ImodulSpravce> Spravce(Server<ImodulMonitoring> mon, Action akce)
        {
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratModulMonitoring"] = a => mon.Rozhrani;
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            // The original manager comes back even if the action throws; the stub is returned so
            // callers can check its Volani.
            try { akce(); } finally { SdileneObjekty.ModulASPESpravce = puvodni; }
            return spravce;
        }

        [Fact]
        public void KopieJakoMatrice_PosleMonitoringSNovouZnackouANazvem()
        {
            Server<ImodulMonitoring> mon = NactenyMonitoring();
            Spravce(mon, () =>
            {
                using (frmMonitoringKopie okno = new frmMonitoringKopie())
                {
                    okno.Show();
                    // Only the mark is changed, so the copy keeps the loaded name "Mon".
                    Pole<TextBox>(okno, "tbZnackaK").Text = "M2";
                    Pole<Button>(okno, "btKopie").PerformClick();
                }
                // A template (k_monitoring 1 and below) cannot be copied: the button stays off.
                modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_monitoring"] = 1;
                using (frmMonitoringKopie okno = new frmMonitoringKopie())
                {
                    okno.Show();
                    Assert.False(Pole<Button>(okno, "btKopie").Enabled);
                }
            });
            // Monitoring 12 copied under the new mark M2 with the name Mon.
            Assert.Contains("kopirujMonitoringJakoMatrici(12,M2,Mon)", mon.Volani);
        }

        [Fact]
        public void KontrolaIntegrity_ProtokolServeruProStromVariantyAMonitoring()
        {
            Server<ImodulMonitoring> mon = NactenyMonitoring();
            // The stub writes into the StringBuilder passed as the third argument, and the form
            // shows that text; the first two arguments are tree 77 and monitoring 12.
            mon.Odpovedi["MonKontrolaIntegrity"] = a => { ((StringBuilder)a[2]).Append("kontrola " + a[0] + "/" + a[1]); return null; };
            Spravce(mon, () =>
            {
                using (frmMonKontrolaIntegrity okno = new frmMonKontrolaIntegrity())
                {
                    okno.Show();
                    Pole<Button>(okno, "btKontola").PerformClick();
                    Assert.Equal("kontrola 77/12", Pole<RichTextBox>(okno, "textBox1").Text);
                    // Without a monitoring assigned to the contract nothing is asked of the server.
                    modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_monitoring"] = 0;
                    Pole<Button>(okno, "btKontola").PerformClick();
                    Assert.Equal(AspeClient.modulMonitoring.StringResource.LoadString("strNeniVybranMonitoring"), Pole<RichTextBox>(okno, "textBox1").Text);
                }
            });
            // Only the first click reached the server; the click with no monitoring assigned made
            // no call.
            Assert.Single(mon.Volani.FindAll(v => v.StartsWith("MonKontrolaIntegrity")));
        }
    }
}
