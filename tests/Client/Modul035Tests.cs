using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.modulRealizace.Dodatky;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Dokumenty;
using AspeSdilene.Enums;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Dodatky ZBV (035): založení dodatku k objektům, dokumenty uzlu stromu dodatků a potvrzení mazání dodatku.
    /// </summary>
    public class Modul035Tests
    {
        [Fact]
        public void Dokumenty_UzelStromuZBV_ZaznamPodleTypu()
        {
            // The Documents tab of the supplement tree shows the documents of the node's record: the table
            // follows the node type, as the tree attaches dropped documents (stromZBV.pripojDokument).
            Assert.Equal("r_zakazky_var", ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.ZAKAZZBV));
            Assert.Equal("r_etapy_var", ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.ETAPZBV));
            Assert.Equal("r_dodatky", ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.POLOD));
            Assert.Equal("r_stav_dily", ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.POLOPSD));
            Assert.Equal("r_polozky", ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.POLOP));
            Assert.Null(ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.Utvar));
        }

        [Fact]
        public void Dokumenty_NeulozenyDodatek_ZalozkaZustanePrazdna()
        {
            // A supplement created in the tree but not saved yet (code -1) has no documents to show.
            using (ctrlDokumenty dokumenty = new ctrlDokumenty())
            {
                dokumenty.RefreshDokumenty(-1, (int)TYP_UZLU.POLOD);
                Assert.Empty(dokumenty.Controls);
            }
        }

        [Fact]
        public void SmazaniDodatku_ZeSeznamuSOznacenymi_MazeOznacene()
        {
            // Deleting from the list tab with rows ticked offers and preselects "all ticked"; confirming
            // deletes them all.
            using (Mazani mz = new Mazani("D1 - Vícepráce", new[] { "D1", "D2" }, true, false))
            {
                mz.Shown += delegate { ((Button)mz.AcceptButton).PerformClick(); };
                mz.ShowDialog();
                Assert.True(mz.smazat);
                Assert.True(mz.smazatMnoho);
            }
        }

        [Fact]
        public void SmazaniDodatku_ZUdajuNeboStorno()
        {
            // From the data tab only the selected supplement is deleted; Storno deletes nothing.
            using (Mazani mz = new Mazani("D1 - Vícepráce", new[] { "D1", "D2" }, true, true))
            {
                mz.Shown += delegate { ((Button)mz.AcceptButton).PerformClick(); };
                mz.ShowDialog();
                Assert.True(mz.smazat);
                Assert.False(mz.smazatMnoho);
            }
            using (Mazani mz = new Mazani("D1 - Vícepráce", false, false))
            {
                mz.Shown += delegate { ((Button)mz.CancelButton).PerformClick(); };
                mz.ShowDialog();
                Assert.False(mz.smazat);
                Assert.False(mz.smazatMnoho);
            }
        }

        /// <summary>
        /// Tlačítko Akce hlavního okna (menuButtonAkce nad c1comAkce, tbbCommand) u otevřené varianty: nabídka při rozbalení
        /// nese filtry stromu (platný zaškrtnutý), domeřku a tři exporty ZBV; volba Export ZBV otevře průvodce exportem.
        /// </summary>
        [Fact]
        public void Akce_NabidkaAkciZBVAVolbaExportuOtevreExport()
        {
            // The module as AppForm creates it, with the variant opened.
            AspeClient.modulZBV.modulZBVControl modul = new AspeClient.modulZBV.modulZBVControl();
            modul.Varianta = new Server<IVarianta>().Rozhrani;
            // The module's toolbar handlers joined as StartModul joins them.
            var rozbaleni = (AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding)Delegate.CreateDelegate(typeof(AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding), modul, "OnToolBarButtonMenuExpanding");
            var stisk = (AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked)Delegate.CreateDelegate(typeof(AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked), modul, "OnToolBarButtonClicked");
            AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += rozbaleni;
            AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += stisk;
            List<string> okna = new List<string>();
            try
            {
                // The main window's Actions drop-down as AppForm builds it (designer and InitializeToolBars).
                using (C1.Win.C1Command.C1CommandMenu akce = new C1.Win.C1Command.C1CommandMenu { DropDown = true, UserData = AspeClient.Tools.ToolBarButton.tbbCommand })
                using (AspeClient.SdileneCtrls.MenuControl.MenuButton tlacitko = new AspeClient.SdileneCtrls.MenuControl.MenuButton { C1Command = akce, DropDown = true, ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG })
                using (Timer zavri = new Timer { Interval = 200 })
                {
                    ContextMenuStrip nabidka = tlacitko.GenerujPopUpMenu(akce);
                    string[] texty = { "strFiltrZBVVse", "strFiltrZBVNove", "strFiltrZBVZmena", "strFiltrZBVZmenaANove", "strDomerkaZBV", "strExportZBV", "strXC4", "strXDCExp" };
                    ToolStripMenuItem[] polozky = nabidka.Items.Cast<ToolStripMenuItem>().ToArray();
                    Assert.Equal(texty.Select(t => AspeClient.modulZBV.StringResource.GetString(t) ?? t), polozky.Select(i => i.Text));
                    Assert.Equal(new[] { true, false, false, false }, polozky.Take(4).Select(i => i.Checked));
                    zavri.Tick += delegate
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { okna.Add(f.GetType().Name); f.Close(); }
                    };
                    zavri.Start();
                    polozky[5].PerformClick();
                }
            }
            finally
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= rozbaleni;
                AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= stisk;
            }
            Assert.Equal("frmExportZBV", okna[0]);
        }

        /// <summary>Strom objektů k dodatku (vratStromExportZBV): varianta, SO01 s O1 a O2, závěrečné ZBV, které se nenabízí.</summary>
        private static DataSet StromObjektu()
        {
            DataTable t = new DataSet().Tables.Add();
            foreach (string s in new[] { "kod", "k_predch", "k_typ_uzlu", "k_vety", "uroven", "id", "znacka", "nazev" }) t.Columns.Add(s, s == "znacka" || s == "nazev" ? typeof(string) : typeof(int));
            t.Rows.Add(1, null, (int)TYP_UZLU.ZAKAZZBV, 1, 0, 1, "Z1", "Hala");
            t.Rows.Add(2, 1, (int)TYP_UZLU.STAVEB_OBJEKT, 2, 1, 2, "SO01", "Hala");
            t.Rows.Add(3, 2, (int)TYP_UZLU.OBJEKT, 3, 2, 3, "O1", "Základy");
            t.Rows.Add(4, 2, (int)TYP_UZLU.OBJEKT, 4, 2, 4, "O2", "Střecha");
            t.Rows.Add(5, 1, (int)TYP_UZLU.zavereczbv, 5, 1, 5, "ZZ", "Závěrečné");
            return t.DataSet;
        }

        [Fact]
        public void Domerka_ZalozeniDodatkuKObjektumSeSchvalenim()
        {
            // Supplement for the final ZBV (frmDomerkaZBV): every object of the tree is ticked; OK sends the ticked
            // leaves with their paths, the entered mark, name and approval date, the type "Investorský" and, the
            // variant not being a final ZBV, the supplement as closed.
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["VratVlastnost"] = a => false;
            varianta.Odpovedi["vratStromExportZBV"] = a => StromObjektu();
            object[] zalozeno = null;
            varianta.Odpovedi["ZalozDomerkaZBV"] = a => { zalozeno = a; return new System.Collections.ArrayList(); };
            using (AspeClient.modulZBV.Akce.frmDomerkaZBV okno = new AspeClient.modulZBV.Akce.frmDomerkaZBV(varianta.Rozhrani))
            {
                okno.Show();
                Pole<Control>(okno, "textBoxZnacka").Text = "D1";
                Pole<Control>(okno, "textBoxNazev").Text = "Vícepráce";
                Timer zavri = new Timer { Interval = 200 };
                zavri.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                        if (f != okno && f.Modal && !(f is AspeClient.SdileneCtrls.Progress.ProgressWindow)) { f.Close(); break; }
                };
                zavri.Start();
                try
                {
                    typeof(AspeClient.modulZBV.Akce.frmDomerkaZBV).GetMethod("bZmenit_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(okno, new object[] { null, EventArgs.Empty });
                }
                finally
                {
                    zavri.Dispose();
                }

                System.Collections.Hashtable objekty = (System.Collections.Hashtable)zalozeno[0];
                Assert.Equal(2, objekty.Count);
                Assert.Equal("[SO01]/[O1]", objekty[3]);
                Assert.Equal("[SO01]/[O2]", objekty[4]);
                Assert.Equal(new object[] { "D1", "Vícepráce" }, new[] { zalozeno[1], zalozeno[2] });
                Assert.Equal(DateTime.Today, ((DateTime)zalozeno[4]).Date);
                Assert.Equal(2, zalozeno[5]);
                Assert.Equal(true, zalozeno[6]);
            }
        }

        /// <summary>
        /// Seznam vpravo od stromu ZBV (stromZBV.NastavXGrid): kořen varianty a objekt pošlou modulu realizace klíč,
        /// pod kterým jeho VratJmenoKonfigurace najde seznam varianty a seznam objektů (tři filtrační hodnoty).
        /// Strom i modul se vytvořit nedají (WPF pole), jdou jako neinicializované objekty s tím, co metoda čte.
        /// </summary>
        [Fact]
        public void SeznamZBV_KorenAObjektDostanouVzhledSeznamu()
        {
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_KodVety"] = a => 3;
            Server<Ixgrid> seznam = new Server<Ixgrid>();
            seznam.Odpovedi["VratVzhled"] = a => new VzhledGridu();
            seznam.Odpovedi["VratData"] = a => { DataSet ds = new DataSet(); ds.Tables.Add().Columns.Add("kod", typeof(int)); return ds; };
            global::AspeServer.Jadro.modulRealizace server = (global::AspeServer.Jadro.modulRealizace)FormatterServices.GetUninitializedObject(typeof(global::AspeServer.Jadro.modulRealizace));
            List<string> vzhledy = new List<string>();
            Server<ImodulRealizace> realizace = new Server<ImodulRealizace>();
            realizace.Odpovedi["VratIModifiedXGridRealizace"] = a => seznam.Rozhrani;
            realizace.Odpovedi["VratJmenoKonfigurace"] = a => { string v = server.VratJmenoKonfigurace((TYP_UZLU)a[0], (object[])a[1]); vzhledy.Add(v); return v; };
            AspeClient.modulZBV.modulZBVControl hlavni = (AspeClient.modulZBV.modulZBVControl)FormatterServices.GetUninitializedObject(typeof(AspeClient.modulZBV.modulZBVControl));
            hlavni.Varianta = varianta.Rozhrani;
            typeof(AspeClient.modulZBV.modulZBVControl).GetField("modulRealizace", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hlavni, realizace.Rozhrani);
            AspeClient.modulZBV.stromZBV strom = (AspeClient.modulZBV.stromZBV)FormatterServices.GetUninitializedObject(typeof(AspeClient.modulZBV.stromZBV));
            strom.ParentControl = hlavni;
            // the root as modulZBVControl makes it, an object node with the type of its r_strom row (12)
            TreeNode koren = new TreeNode("Varianta") { Tag = new Znacka(3, 100, -1, TYP_UZLU.ZAKAZZBV) };
            TreeNode objekt = new TreeNode("SO01") { Tag = new Znacka(5, 101, 100, (TYP_UZLU)12) };
            koren.Nodes.Add(objekt);
            using (new Modul019Tests.FirmaBezDatabaze())
            using (hlavni.xGrid1 = new AspeClient.SdileneCtrls.MR.XGrid())
            {
                strom.NastavXGrid(koren);
                strom.NastavXGrid(objekt);
            }
            Assert.Equal(new[] { "XGrid_RealizaceCerpani_Varianta", "Rozpocet-SeznamObjektuX-82ZPFiltr2" }, vzhledy);
        }

        private static T Pole<T>(object o, string jmeno) => (T)o.GetType().GetField(jmeno, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // --- 034/035 workflow and ZBV ---

        /// <summary>
        /// Akce → Domeřka ZBV u varianty, ke které server strom objektů nevrátí (vratStromExportZBV vrací null):
        /// uživatel dostane jen hlášku, že nejsou data, a volba skončí bez chyby.
        /// </summary>
        [Fact]
        public void Domerka_BezStromuObjektu_BezChyby()
        {
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["VratVlastnost"] = a => false;
            AspeClient.modulZBV.modulZBVControl modul = new AspeClient.modulZBV.modulZBVControl();
            modul.Varianta = varianta.Rozhrani;
            var rozbaleni = (AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding)Delegate.CreateDelegate(typeof(AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding), modul, "OnToolBarButtonMenuExpanding");
            var stisk = (AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked)Delegate.CreateDelegate(typeof(AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked), modul, "OnToolBarButtonClicked");
            AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += rozbaleni;
            AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += stisk;
            Exception chyba;
            try
            {
                using (C1.Win.C1Command.C1CommandMenu akce = new C1.Win.C1Command.C1CommandMenu { DropDown = true, UserData = AspeClient.Tools.ToolBarButton.tbbCommand })
                using (AspeClient.SdileneCtrls.MenuControl.MenuButton tlacitko = new AspeClient.SdileneCtrls.MenuControl.MenuButton { C1Command = akce, DropDown = true, ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG })
                using (Timer zavri = new Timer { Interval = 200 })
                {
                    ToolStripMenuItem domerka = tlacitko.GenerujPopUpMenu(akce).Items.Cast<ToolStripMenuItem>().ElementAt(4);
                    zavri.Tick += delegate
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                            f.Close();
                    };
                    zavri.Start();
                    chyba = Record.Exception(() => domerka.PerformClick());
                }
            }
            finally
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= rozbaleni;
                AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= stisk;
            }
            Assert.Null(chyba);
        }

        /// <summary>
        /// Záložka Dokumenty a klik na oddíl stromu ZBV, kterému uložení položky pod ním nechalo jmenovku Uzel
        /// (stromZBV.SaveComponent tak označí rodiče uložené položky): výběr uzlu proběhne bez chyby a uzel dostane
        /// značku (Znacka) se stejnými kódy.
        /// </summary>
        [Fact]
        public void Dokumenty_VyberOddiluSJmenovkouUzel_BezChyby()
        {
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_KodVety"] = a => 3;
            varianta.Odpovedi["get_KodRStrom"] = a => 100;
            varianta.Odpovedi["nasledniciStromZBV"] = a =>
            {
                DataTable t = new DataSet().Tables.Add();
                foreach (string s in new[] { "k_typ_uzlu", "k_vety", "kod", "k_predch" }) t.Columns.Add(s, typeof(int));
                t.Columns.Add("znacka"); t.Columns.Add("nazev"); t.Columns.Add("f_podrizene_zanamy", typeof(bool));
                t.Rows.Add((int)TYP_UZLU.t60_oddil, 7, 107, 100, "01", "Zemní práce", false);
                return t.DataSet;
            };
            using (Form okno = new Form())
            {
                AspeClient.modulZBV.modulZBVControl modul = new AspeClient.modulZBV.modulZBVControl();
                modul.Varianta = varianta.Rozhrani;
                modul.TabControlHlavni = modul.tcPravy;
                okno.Controls.Add(modul);
                okno.Show();
                modul.naplnStrom(false);
                TreeView strom = modul.stromZBV1.Strom;
                strom.Nodes[0].Expand();
                TreeNode oddil = strom.Nodes[0].Nodes[0];
                oddil.Tag = new AspeClient.Rozpocet.Uzel(7, 107, 100, TYP_UZLU.t60_oddil);
                modul.TabControlHlavni.SelectedTab = modul.tabPageDokumenty;

                strom.SelectedNode = oddil;

                Znacka znacka = Assert.IsType<Znacka>(oddil.Tag);
                Assert.Equal(new[] { 7, 107, 100 }, new[] { znacka._Kod, znacka._KodRStrom, znacka._KodPredchRStrom });
            }
        }
    }
}
