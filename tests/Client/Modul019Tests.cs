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

        private const BindingFlags Vse = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        private static T Pole<T>(object o, string jmeno) => (T)o.GetType().GetField(jmeno, Vse).GetValue(o);
        private static void Nastav(object o, string jmeno, object hodnota) => o.GetType().GetField(jmeno, Vse).SetValue(o, hodnota);
        private static object Zavolej(object o, string metoda, params object[] args) => o.GetType().GetMethod(metoda, Vse).Invoke(o, args);

        /// <summary>Spustí akci se správcem a modulem Aspe zastoupenými proxy.</summary>
        private static void SeServerem(Server<ImodulSpravce> spravce, Server<ImodulAspe> aspe, Action akce)
        {
            ImodulSpravce puvodniSpravce = SdileneObjekty.ModulASPESpravce;
            ImodulAspe puvodniAspe = GlobalObj.modulAspeI;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            GlobalObj.modulAspeI = aspe.Rozhrani;
            try { akce(); }
            finally { SdileneObjekty.ModulASPESpravce = puvodniSpravce; GlobalObj.modulAspeI = puvodniAspe; }
        }

        /// <summary>
        /// Seznam staveb (modulAspeControl, záložka seznamu dle výběru): stavba ve stromu útvaru nechá server
        /// filtrovat seznam stavbami útvaru, zaškrtnutými stavy a uživatelem; vypnutý filtr "možné" jde jako 0.
        /// </summary>
        [Fact]
        public void SeznamStaveb_ServerDostaneUtvarStavyAUzivatele()
        {
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["get_KodAktualnihoUzivatele"] = a => 4;
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            Server<Ixgrid> seznam = new Server<Ixgrid>();
            seznam.Odpovedi["VratVzhled"] = a => new VzhledGridu();
            seznam.Odpovedi["VratData"] = a => { DataSet ds = new DataSet(); ds.Tables.Add().Columns.Add("kod", typeof(int)); return ds; };
            aspe.Odpovedi["VratIModifiedXGridModulAspe"] = a => seznam.Rozhrani;
            SeServerem(spravce, aspe, () =>
            {
                using (modulAspeControl modul = new modulAspeControl())
                {
                    TreeNode utvar = new TreeNode("U") { Tag = new NODEDATA(TYP_UZLU.PROVADENI, 5) };
                    TreeNode stavba = new TreeNode("S");
                    stavba.Tag = new NODEDATA(TYP_UZLU.ROZPOCET_V_ZAKAZCE, 7) { uzel = stavba };
                    utvar.Nodes.Add(stavba);
                    modul.udajeZakazka = (UdajeZakazka)FormatterServices.GetUninitializedObject(typeof(UdajeZakazka));
                    modul.udajeZakazka._iKodZakazky = 7;
                    Nastav(modul, "oldNode", stavba);
                    Pole<C1.Win.C1Command.C1Command>(modul, "c1Command1_mozne").Checked = false;
                    Zavolej(modul, "RefreshXGridStavba", stavba.Tag);
                }
            });
            Assert.Contains("NastavProFiltrovani(" + TYP_UZLU.RATING + ",5|0|1|1|1|4,)", aspe.Volani);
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
            global::AspeServer.Jadro.modulAspe server = (global::AspeServer.Jadro.modulAspe)FormatterServices.GetUninitializedObject(typeof(global::AspeServer.Jadro.modulAspe));
            List<string> vzhledy = new List<string>(), filtry = new List<string>();
            aspe.Odpovedi["VratJmenoKonfigurace"] = a => { string v = server.VratJmenoKonfigurace((TYP_UZLU)a[0]); vzhledy.Add(v); return v; };
            aspe.Odpovedi["NastavProFiltrovani"] = a =>
            {
                modifiedXGridModulAspe grid = new modifiedXGridModulAspe(null);
                grid.NastavProFiltrovani((TYP_UZLU)a[0], (object[])a[1]);
                filtry.Add(Zavolej(grid, "SestavRetezecFiltrovacichSloupcu", (NastaveniGridu)null) + ";" + Zavolej(grid, "DoplnXMLKonfiguraciParametry", "{0}"));
                return null;
            };
            using (new FirmaBezDatabaze())
            SeServerem(spravce, aspe, () =>
            {
                using (modulAspeControl modul = new modulAspeControl())
                {
                    TreeNode koren = new TreeNode("U0") { Tag = new NODEDATA(TYP_UZLU.utvary, 2) };
                    TreeNode utvar = new TreeNode("U1");
                    utvar.Tag = new NODEDATA(TYP_UZLU.utvary, 5) { uzel = utvar };
                    TreeNode zakazka = new TreeNode("Z");
                    zakazka.Tag = new NODEDATA(TYP_UZLU.zakazky, 7) { uzel = zakazka };
                    TreeNode varianta = new TreeNode("V");
                    varianta.Tag = new NODEDATA(TYP_UZLU.varianty, 9) { uzel = varianta };
                    koren.Nodes.Add(utvar);
                    utvar.Nodes.Add(zakazka);
                    zakazka.Nodes.Add(varianta);
                    AspeClient.modulAspe.Komponenty.TreeViewScroll strom = modul.stromUtvary1.treeUtvary;
                    strom.Nodes.Add(koren);
                    modul.udajeUtvar = (UdajeUtvar)FormatterServices.GetUninitializedObject(typeof(UdajeUtvar));
                    modul.udajeUtvar._iKodUtvaru = 5;
                    modul.udajeZakazka = (UdajeZakazka)FormatterServices.GetUninitializedObject(typeof(UdajeZakazka));
                    modul.udajeZakazka._iKodZakazky = 7;
                    Nastav(modul, "block", true); // the refresh thread after the variant list stays out
                    foreach (TreeNode uzel in new[] { utvar, varianta })
                    {
                        Nastav(modul, "oldNode", zakazka);
                        strom._blokAfterSelectu = true;
                        strom.SelectedNode = uzel;
                        strom._blokAfterSelectu = false;
                        modul.RefreshXGridDleVyberu();
                    }
                }
            });
            Assert.Equal(new[] { "XGrid_ModulAspe_Utvar19082019", "XGrid_ModulAspe_Varianta2" }, vzhledy);
            Assert.Equal(new[] { "k_predch = 2;4", ".k_zakazka = 7;{0}" }, filtry);
        }

        /// <summary>
        /// Kopie varianty (KopirovaniVarianty, akce Kopírovat uzel): tlačítko Kopírovat pošle modulu rozpočtu
        /// značku kopie, zaškrtnuté části a variantu stromu do její stavby; kopie se dělá ve vlákně.
        /// </summary>
        [Fact]
        public void KopieVarianty_ServerZkopirujeVariantuDoJejiStavby()
        {
            Server<IUtvar> utvar = new Server<IUtvar>();
            utvar.Odpovedi["get_KodVety"] = a => 5;
            utvar.Odpovedi["VratVlastnosti"] = a => { DataSet ds = new DataSet(); DataTable t = ds.Tables.Add(); foreach (string c in (string[])a[0]) t.Columns.Add(c); return ds; };
            Server<IZakazka> zak = new Server<IZakazka>();
            zak.Odpovedi["get_KodVety"] = a => 7;
            zak.Odpovedi["get_Parent"] = a => utvar.Rozhrani;
            Server<IVarianta> var = new Server<IVarianta>();
            var.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.VARIANTA;
            var.Odpovedi["get_Parent"] = a => zak.Rozhrani;
            var.Odpovedi["get_KodRStrom"] = a => 77;
            var.Odpovedi["VratVlastnost"] = a => "V1";
            var.Odpovedi["ProvedPrikazVracejiciData"] = a => { DataSet ds = new DataSet(); ds.Tables.Add().Columns.Add("kod", typeof(int)); return ds; };
            Server<ImodulRozpocet> rozpocet = new Server<ImodulRozpocet>();
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratModulRozpocet"] = a => rozpocet.Rozhrani;
            spravce.Odpovedi["VratVychoziKonfiguraci"] = a => "<AspeModulSettings/>";
            spravce.Odpovedi["VratGParam"] = a => { DataTable t = new DataTable(); t.Columns.Add("velnevio", typeof(bool)); t.Rows.Add(false); return new DataSet { Tables = { t } }; };
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            aspe.Odpovedi["VratRootUtvar"] = a => utvar.Rozhrani;
            GlobalObj.BarvaUtvaruDleUrovne = new ArrayList();
            SeServerem(spravce, aspe, () =>
            {
                // The dialog is opened from the Aspe tab (its list grid gives the marked contracts).
                using (new modulAspeControl())
                using (AspeClient.modulAspe.Komponenty.KopirovaniVarianty okno = new AspeClient.modulAspe.Komponenty.KopirovaniVarianty(var.Rozhrani, new NODEDATA(TYP_UZLU.VARIANTA, 3)))
                {
                    okno.Show();
                    Pole<Control>(okno, "textBox2").Text = "V2 ";
                    Pole<CheckBox>(okno, "chBKopieJakoAktZakazky").Checked = true;
                    Zavolej(okno, "button2_Click", null, EventArgs.Empty);
                }
            });
            string kopie = rozpocet.Volani.Find(v => v.StartsWith("Kopiruj("));
            Assert.StartsWith("Kopiruj(V2," + KOPIE_CEHO.objekty + "|" + KOPIE_CEHO.rozpocty + "|", kopie);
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
            utvar.Odpovedi["VratUroven"] = a => 3;
            utvar.Odpovedi["get_PravoAktualnihoUzivaka_Zapis"] = a => true;
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            aspe.Odpovedi["OtevriUtvar"] = a => utvar.Rozhrani;
            aspe.Odpovedi["VratHodnotu"] = a => (byte)3;
            aspe.Odpovedi["VratStavbyProVariantuNekalkulovane"] = a => new DataTable();
            SeServerem(new Server<ImodulSpravce>(), aspe, () =>
            {
                using (modulAspeControl modul = new modulAspeControl())
                using (System.Windows.Forms.Timer zavri = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    TreeView strom = Pole<StromUtvary>(modul, "stromUtvary1").treeUtvary;
                    strom.Nodes.Add(new TreeNode("U") { Tag = new NODEDATA(TYP_UZLU.Typ_Utvaru, 5) });
                    strom.SelectedNode = strom.Nodes[0];
                    modul.PravoAPoradek();
                    modul.TabControlHlavni = new AspeBaseTabControl();
                    modul.UdalostiRegister();
                    try
                    {
                        AspeClient.SdileneCtrls.MenuControl.MenuButton tlacitko = Pole<AspeClient.SdileneCtrls.MenuControl.MenuButton>(modul, "menuButtonImpOstatni");
                        ContextMenuStrip nabidka = tlacitko.GenerujPopUpMenu((C1.Win.C1Command.C1CommandMenu)tlacitko.C1Command);
                        Assert.Equal(14, nabidka.Items.Count);
                        Assert.All(nabidka.Items.Cast<ToolStripItem>(), i => Assert.True(i.Enabled));
                        zavri.Tick += delegate
                        {
                            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close();
                        };
                        zavri.Start();
                        nabidka.Items.Cast<ToolStripItem>().Single(i => i.Text == AspeClient.modulAspe.StringResource.GetString("strXDC")).PerformClick();
                    }
                    finally
                    {
                        modul.UdalostiUnRegister();
                    }
                }
            });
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
            aspe.Odpovedi["get_VratImportovacRozpA8"] = a => new ImportovacRozpA8();
            string soubor = Path.GetTempFileName();
            try
            {
                SeServerem(new Server<ImodulSpravce>(), aspe, () =>
                {
                    using (frmImp_v8 okno = new frmImp_v8())
                    {
                        Pole<OpenFileDialog>(okno, "openFileDialogImpv8").FileName = soubor;
                        string[] oddily = { "KV", "SR", "SuperSR", "Partneri", "MerneJednotky", "Utvary", "Stavba" };
                        File.WriteAllText(soubor, "<?xml version=\"1.0\"?><!--export ASPE--><StavData><verze>8.4</verze>" + string.Concat(Array.ConvertAll(oddily, o => "<" + o + "><x/></" + o + ">")) + "</StavData>");
                        Assert.True((bool)Zavolej(okno, "InicImportovacRozpA8"));
                        object[] args = new object[6];
                        IImportovacRozpA8 iA8 = Pole<IImportovacRozpA8>(okno, "iA8");
                        Assert.True((bool)typeof(IImportovacRozpA8).GetMethod("KontrolaZakladnichElemementuXMLSouboru").Invoke(iA8, args));
                        Assert.Equal(new object[] { "8.4", "export ASPE", false, false }, new[] { args[0], args[1], args[2], args[3] });

                        // Without the units section (Utvary) the file is not a budget export.
                        File.WriteAllText(soubor, File.ReadAllText(soubor).Replace("<Utvary><x/></Utvary>", ""));
                        Assert.True((bool)Zavolej(okno, "InicImportovacRozpA8"));
                        Assert.False(Pole<IImportovacRozpA8>(okno, "iA8").KontrolaZakladnichElemementuXMLSouboru(out _, out _, out _, out _, out _, out _));

                        // A file of 100 bytes or less is not sent at all.
                        File.WriteAllText(soubor, "<StavData/>");
                        Assert.False((bool)Zavolej(okno, "InicImportovacRozpA8"));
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
            ImportCteniXMLA8_v2 import = (ImportCteniXMLA8_v2)FormatterServices.GetUninitializedObject(typeof(ImportCteniXMLA8_v2));
            DataSet a8 = new DataSet();
            foreach (string[] t in new[] {
                new[] { "z_zjist_prot", "kod", "k_etapa", "k_ZP_sdruzeni" }, new[] { "z_polozky", "kod", "k_zjist_protokol" },
                new[] { "z_polozky_subd", "kod", "k_z_polozka" }, new[] { "z_zjist_prot_sdruzeni", "kod" },
                new[] { "f_faktury", "kod", "k_fa_sdruzeni" }, new[] { "f_faktury_polozky", "kod", "k_faktura" },
                new[] { "f_faktury_subd", "kod", "k_faktura_polozka" }, new[] { "f_inv_splatky", "kod", "k_faktura" },
                new[] { "f_faktury_sdruzeni", "kod" } })
            {
                DataTable tab = a8.Tables.Add(t[0]);
                for (int i = 1; i < t.Length; i++) tab.Columns.Add(t[i], typeof(int));
            }
            a8.Tables["z_zjist_prot"].Rows.Add(10, 5, null);
            a8.Tables["z_zjist_prot"].Rows.Add(11, 6, 1);
            a8.Tables["z_polozky"].Rows.Add(100, 10);
            a8.Tables["z_zjist_prot_sdruzeni"].Rows.Add(1);
            a8.Tables["f_faktury"].Rows.Add(20, null);
            a8.Tables["f_faktury"].Rows.Add(21, 1);
            a8.Tables["f_faktury_sdruzeni"].Rows.Add(1);
            a8.AcceptChanges();
            DataSet volby = new DataSet();
            volby.Tables.Add("bezZP").Columns.Add("k_vety", typeof(int));
            volby.Tables["bezZP"].Rows.Add(5);
            volby.Tables.Add("bezFA").Columns.Add("kod_fa", typeof(int));
            volby.Tables["bezFA"].Rows.Add(20);
            import.A8_ds = a8;
            import.dsVoleb = volby;

            Zavolej(import, "mazaniCastecnichZPaFA");

            Assert.Single(a8.Tables["z_zjist_prot"].Rows);
            Assert.Equal(new object[] { 11, 6, 1 }, a8.Tables["z_zjist_prot"].Rows[0].ItemArray);
            Assert.Empty(a8.Tables["z_polozky"].Rows);
            Assert.Single(a8.Tables["z_zjist_prot_sdruzeni"].Rows);
            Assert.Single(a8.Tables["f_faktury"].Rows);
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
            Assert.Equal(datum, Matika.ConvertujAUprav(datum, typeof(DateTime)));
            Assert.Equal(DateTime.MinValue, Matika.ConvertujAUprav(DBNull.Value, typeof(DateTime)));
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
            mj.Columns.Add("vybrano", typeof(bool)); mj.Columns.Add("kod", typeof(int)); mj.Columns.Add("znacka"); mj.Columns.Add("nazev"); mj.Columns.Add("dupl", typeof(int));
            mj.Rows.Add(false, 1, "m3", "metr krychlový", 2); mj.Rows.Add(false, 2, "m3", "krychlový metr", 2); mj.Rows.Add(false, 3, "ks", "kus", 1);
            aspe.Odpovedi["VratDataTabMJSDupl"] = a => mj.DataSet ?? new DataSet { Tables = { mj } };
            AspeStorage klient = new AspeStorage { ClientGuid = Guid.NewGuid().ToString() };
            object identita = null;
            aspe.Odpovedi["ZamenDuplZaznamyVMJ"] = a => { identita = CallContext.GetData("ASPE"); return ""; };
            SeServerem(new Server<ImodulSpravce>(), aspe, () =>
            {
                using (frmSlouceniMJ okno = new frmSlouceniMJ())
                {
                    okno.Init();
                    DataView dv = Pole<DataView>(okno, "dv");
                    Assert.Equal(3, dv.Count);
                    // "Duplicates only" leaves the duplicate units and clears every tick, hidden rows' too.
                    mj.Rows[2]["vybrano"] = true;
                    Pole<CheckBox>(okno, "chBZobrDupl").Checked = true;
                    Assert.Equal(2, dv.Count);
                    Assert.Equal(new object[] { 1, 2 }, new[] { dv[0]["kod"], dv[1]["kod"] });
                    Assert.False((bool)mj.Rows[2]["vybrano"]);
                    Nastav(okno, "kodyProZAm", new ArrayList { 1, 2 });
                    Nastav(Pole<AspeClient.modulCiselniky.ucAutoLookUpTextBox>(okno, "ucAutoLookUpMJ").likeTextBox, "kodX", 3);
                    Thread vlakno = new Thread(() => Zavolej(okno, "ProvedZmen", klient, null));
                    vlakno.Start(); vlakno.Join();
                }
            });
            Assert.Contains("ZamenDuplZaznamyVMJ(1|2,3)", aspe.Volani);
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
            var.Odpovedi["get_KodVety"] = a => 12;
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            SeServerem(spravce, aspe, () =>
            {
                UdajeZakazka udaje = (UdajeZakazka)FormatterServices.GetUninitializedObject(typeof(UdajeZakazka));
                udaje._boolProbihaInicializace = true;
                udaje._iKodVarianty = 12;
                udaje._var = var.Rozhrani;
                DataTable rv = new DataTable("r_zakazky_var");
                rv.Columns.Add("typ_stav", typeof(byte)); rv.Columns.Add("cerp_zapocitatelne", typeof(bool));
                rv.Rows.Add((byte)Zakazky_VAR_typ_stav.Vysouteze, false);
                udaje._dsUdajeVar = new DataSet { Tables = { rv } };
                using (UdajeZakazka_Cerpani cerpani = new UdajeZakazka_Cerpani { hlavni = udaje })
                {
                    ComboBox vyber = Pole<ComboBox>(cerpani, "comboBox1");
                    CheckBox zapocitatelne = Pole<CheckBox>(cerpani, "chBZapocitatelnePolozky");
                    vyber.SelectedIndex = 1;
                    zapocitatelne.Checked = true;
                    Assert.False(vyber.Enabled);
                    zapocitatelne.Checked = false;
                    Assert.True(vyber.Enabled);
                }
            });
            Assert.Equal(new[] { "SmazZapocitatelne(12,1)", "SmazVsechnyAktivityNaPolozkach(12)", "SmazZapocitatelne(12,0)", "SmazVsechnyAktivityNaPolozkach(12)" },
                spravce.Volani.FindAll(v => v.StartsWith("Smaz")));
            Assert.Contains("ZjistiZdaExistujiZPPodVariantou(12)", aspe.Volani);
        }

        [Fact]
        public void DataVELNEVIO_CteDatabaziVarianty()
        {
            using (FirmaBezDatabaze firma = new FirmaBezDatabaze())
            {
                Varianta varianta = (Varianta)FormatterServices.GetUninitializedObject(typeof(Varianta));
                AspeException e = Assert.Throws<AspeException>(() => varianta.dataVELNEVIO());
                Assert.Equal(ErrorID.NepripojenoKSQLDB, e.ID);
            }
        }

        [Fact]
        public void SmazZapocitatelne_ZapisujeDoDatabazeZaObaStavyZaskrtnuti()
        {
            using (FirmaBezDatabaze firma = new FirmaBezDatabaze())
            {
                Assert.Equal(ErrorID.NepripojenoKSQLDB, Assert.Throws<AspeException>(() => firma.Spravce.SmazZapocitatelne(12, 1)).ID);
                Assert.Equal(ErrorID.NepripojenoKSQLDB, Assert.Throws<AspeException>(() => firma.Spravce.SmazZapocitatelne(12, 0)).ID);
            }
        }

        /// <summary>Správce firmy bez databáze jako správce, kterého server pro volajícího najde.</summary>
        internal sealed class FirmaBezDatabaze : IDisposable
        {
            private static readonly FieldInfo SpravceServeru =
                typeof(modulAspeServer).GetField("_modulAspeSpravce_thread", BindingFlags.NonPublic | BindingFlags.Static);

            private readonly object _puvodni = SpravceServeru.GetValue(null);

            public readonly modulSpravce Spravce = (modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce));

            public FirmaBezDatabaze()
            {
                typeof(modulSpravce).GetField("_tabulky", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(Spravce, new global::AspeServer.SpravceTabulek("127.0.0.1,1", "aspe_firma", "", "", "SQL"));
                SpravceServeru.SetValue(null, Spravce);
                CallContext.SetData("ASPE", new AspeStorage { ClientGuid = Guid.NewGuid().ToString() });
            }

            public void Dispose()
            {
                CallContext.FreeNamedDataSlot("ASPE");
                SpravceServeru.SetValue(null, _puvodni);
            }
        }
    }
}
