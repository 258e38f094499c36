using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using AspeClient.modulRealizace.Akce.Cerpani;
using AspeClient.modulRealizace.Controls;
using AspeClient.modulRealizace.Controls.Export;
using AspeClient.modulRealizace.Controls.Fakturace;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeShared.Fakturace;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Modul realizace (028): výpočet faktury. Panel výpočtu faktury (VypocetFakturace.prepocti) i tvorba faktur ze
    /// zjišťovacích protokolů (frmTvorbaFaktur) počítají přes AspeShared.Fakturace (Vypocet, PrepocetFaktury);
    /// tyto testy je volají tak, jak to dělají ony (okno 1 = základní údaje faktury, 2 = položky).
    /// </summary>
    public class Modul028Tests
    {
        private static readonly Conf Sazby = new Conf(21m, 15m, 10m);

        private static readonly string[] Castky =
        {
            "cerpano_zaklad1", "cerpano_zaklad2", "cerpano_zaklad3", "cerpano_valor1", "cerpano_valor2", "cerpano_valor3",
            "zaklad1", "zaklad2", "zaklad3", "dph1", "dph2", "dph3", "valorizace_p", "valorizace", "sleva_p", "sleva",
            "pozastavka_p", "pozastavka", "zadrzne_p", "zadrzne", "subd_int", "subd_ext", "celkem", "zbyva", "eib", "sr",
        };

        /// <summary>
        /// Řádek faktury (hlavička nebo položka) s nulovými částkami a zadanými hodnotami (sloupec, hodnota, …)
        /// </summary>
        private static DataRow Radek(DataTable t, params object[] hodnoty)
        {
            if (t.Columns.Count == 0)
            {
                foreach (string c in Castky) t.Columns.Add(c, typeof(decimal));
                t.Columns.Add("typ_zadani", typeof(int));
            }
            DataRow r = t.NewRow();
            foreach (string c in Castky) r[c] = 0m;
            r["typ_zadani"] = 1;
            for (int i = 0; i < hodnoty.Length; i += 2) r[(string)hodnoty[i]] = hodnoty[i + 1];
            t.Rows.Add(r);
            return r;
        }

        /// <summary>
        /// Základní údaje faktury po zadání čerpání: valorizace 5 %, sleva 10 %, pozastávka 10 % (z částky s DPH);
        /// sleva se rozpadne do základů podle podílu sazeb, DPH se zaokrouhlí na celé koruny.
        /// </summary>
        [Fact]
        public void FakturaPrepocteValorizaciSlevuDphAPozastavku()
        {
            DataRow r = Radek(new DataTable(), "cerpano_zaklad1", 600m, "cerpano_zaklad2", 400m,
                "valorizace_p", 5m, "sleva_p", 10m, "pozastavka_p", 10m);

            new Vypocet("", Sazby, false, r, false, 2, 2, false, 0, false, 1).prepocti(1, 2, null);

            Assert.Equal(50m, (decimal)r["valorizace"]);
            Assert.Equal(105m, (decimal)r["sleva"]);
            Assert.Equal(567m, (decimal)r["zaklad1"]);  // 600 - 55 * 0,6
            Assert.Equal(378m, (decimal)r["zaklad2"]);
            Assert.Equal(119m, (decimal)r["dph1"]);     // 119,07
            Assert.Equal(57m, (decimal)r["dph2"]);      // 56,70
            Assert.Equal(112.10m, (decimal)r["pozastavka"]);
            Assert.Equal(1008.90m, (decimal)r["celkem"]);
            Assert.Equal(1008.90m, (decimal)r["zbyva"]);
            Assert.Equal(945m, (decimal)r["eib"]);
            Assert.Equal(176m, (decimal)r["sr"]);
        }

        /// <summary>
        /// Faktura ze zjišťovacích protokolů: položky (protokoly) se přepočtou a sečtou do hlavičky faktury.
        /// </summary>
        [Fact]
        public void FakturaZProtokoluSecteCerpaniPolozekDoHlavicky()
        {
            DataSet ds = new DataSet();
            DataRow hlavicka = Radek(ds.Tables.Add("faktura"));
            DataTable polozky = ds.Tables.Add("polozky");
            Radek(polozky, "cerpano_zaklad1", 600m, "zaklad1", 600m);
            Radek(polozky, "cerpano_zaklad1", 400m, "zaklad1", 400m, "cerpano_zaklad2", 200m, "zaklad2", 200m);

            new PrepocetFaktury().PrepocitejFakturu(null, false, true, false, false, 2, 2, ds, new Hashtable(), Sazby, false, 0, false);

            Assert.Equal(126m, (decimal)polozky.Rows[0]["dph1"]);
            Assert.Equal(714m, (decimal)polozky.Rows[1]["celkem"]);
            Assert.Equal(1000m, (decimal)hlavicka["cerpano_zaklad1"]);
            Assert.Equal(200m, (decimal)hlavicka["cerpano_zaklad2"]);
            Assert.Equal(210m, (decimal)hlavicka["dph1"]);
            Assert.Equal(30m, (decimal)hlavicka["dph2"]);
            Assert.Equal(1440m, (decimal)hlavicka["celkem"]);
            Assert.Equal(1440m, (decimal)hlavicka["zbyva"]);
        }

        /// <summary>
        /// Přenesená daňová povinnost (prenes_DPH = 1): faktura je bez DPH, pozastávka se počítá ze základu.
        /// </summary>
        [Fact]
        public void PrenesenaDanovaPovinnostNulujeDph()
        {
            DataRow r = Radek(new DataTable(), "cerpano_zaklad1", 600m, "cerpano_zaklad2", 400m,
                "valorizace_p", 5m, "sleva_p", 10m, "pozastavka_p", 10m);

            new Vypocet("", Sazby, false, r, false, 2, 2, false, 1, false, 1).prepocti(1, 2, null);

            Assert.Equal(0m, (decimal)r["dph1"] + (decimal)r["dph2"] + (decimal)r["dph3"]);
            Assert.Equal(94.50m, (decimal)r["pozastavka"]);
            Assert.Equal(850.50m, (decimal)r["celkem"]);
        }

        /// <summary>
        /// Pozastávka zadaná částkou (pole c1Pozastavka) dopočte procento z celkové částky s DPH.
        /// </summary>
        [Fact]
        public void PozastavkaZadanaCastkouDopocteProcento()
        {
            DataRow r = Radek(new DataTable(), "cerpano_zaklad1", 1000m, "zaklad1", 1000m, "dph1", 210m, "pozastavka", 121m);

            new Vypocet("c1Pozastavka", Sazby, false, r, false, 2, 2, false, 0, false, 1).prepocti(1, 0, null);

            Assert.Equal(10.000m, (decimal)r["pozastavka_p"]);
            Assert.Equal(1089m, (decimal)r["celkem"]);
        }

        /// <summary>
        /// Valorizační faktura fakturuje jen valorizaci valorizovaného čerpání, ne čerpání samotné.
        /// </summary>
        [Fact]
        public void ValorizacniFakturaFakturujeJenValorizaci()
        {
            DataRow r = Radek(new DataTable(), "cerpano_valor1", 1000m, "valorizace_p", 5m);

            new Vypocet("", Sazby, false, r, false, 2, 2, true, 0, false, 1).prepocti(1, 2, null);

            Assert.Equal(50m, (decimal)r["valorizace"]);
            Assert.Equal(50m, (decimal)r["zaklad1"]);
            Assert.Equal(11m, (decimal)r["dph1"]);      // 10,50 na celé koruny od nuly
            Assert.Equal(61m, (decimal)r["celkem"]);
        }

        /// <summary>
        /// Sleva bez valorizace zadaná částkou v hlavičce se rozpočítá do položek podle jejich základu bez valorizace,
        /// takže slevy položek dají dohromady slevu hlavičky.
        /// </summary>
        [Fact]
        public void SlevaBezValorizace_RozpocteSeDoPolozekCela()
        {
            DataSet ds = new DataSet();
            DataRow hlavicka = Radek(ds.Tables.Add("faktura"), "sleva", 100m);
            DataTable polozky = ds.Tables.Add("polozky");
            Radek(polozky, "cerpano_zaklad1", 600m, "valorizace", 50m);
            Radek(polozky, "cerpano_zaklad1", 400m, "valorizace", 50m);

            new PrepocetFaktury().PrepocitejFakturu(new TextBox { Name = "c1Sleva" }, true, true, false, false, 2, 2, ds, new Hashtable(), Sazby, false, 0, true);

            Assert.Equal(60m, (decimal)polozky.Rows[0]["sleva"]);
            Assert.Equal(40m, (decimal)polozky.Rows[1]["sleva"]);
            Assert.Equal(100m, (decimal)hlavicka["sleva"]);
        }

        /// <summary>
        /// Sleva bez valorizace zadaná částkou na faktuře jen s valorizací (bez čerpání) dá nulové procento.
        /// </summary>
        [Fact]
        public void SlevaBezValorizaceBezCerpani_ProcentoJeNula()
        {
            DataRow r = Radek(new DataTable(), "valorizace", 50m, "sleva", 10m);

            new Vypocet("c1Sleva", Sazby, false, r, false, 2, 2, false, 0, true, 1).prepocti(1, 0, null);

            Assert.Equal(0m, (decimal)r["sleva_p"]);
        }

        /// <summary>
        /// Poznámka faktury (udajeFakturace.btnPoznamka_Click): dialog poznámky vrátí po zavření OK a upravený
        /// text v Text2, faktura si ho tak zapíše; jen ke čtení (technická specifikace položky ZP) OK nevrací.
        /// </summary>
        [Fact]
        public void PoznamkaFaktury_ZavreniPotvrdiUpravenyText()
        {
            using (AspeClient.modulCiselniky.ucCis.frmPoznamka frmP = new AspeClient.modulCiselniky.ucCis.frmPoznamka())
            {
                frmP.Text2 = "stará";
                frmP.Shown += delegate { frmP.textBox1.Text = "nová poznámka"; frmP.Close(); };
                Assert.Equal(System.Windows.Forms.DialogResult.OK, frmP.ShowDialog());
                Assert.Equal("nová poznámka", frmP.Text2);
            }
            using (AspeClient.modulCiselniky.ucCis.frmPoznamka frmP = new AspeClient.modulCiselniky.ucCis.frmPoznamka())
            {
                frmP.textBox1.ReadOnly = true;
                frmP.Shown += delegate { frmP.Close(); };
                Assert.NotEqual(System.Windows.Forms.DialogResult.OK, frmP.ShowDialog());
            }
        }

        /// <summary>Kolekce v zapsaných voláních jako "[a b]".</summary>
        private class Server<T> : global::AspeTests.Client.Server<T> { public Server() { OddelovacKolekce = " "; } }

        private static DataSet Radky(string sloupce, params object[][] radky)
        {
            DataTable t = new DataSet().Tables.Add();
            foreach (string s in sloupce.Split(' ')) t.Columns.Add(s, typeof(object));
            foreach (object[] r in radky) t.Rows.Add(r);
            return t.DataSet;
        }

        private const BindingFlags Vse = BindingFlags.NonPublic | BindingFlags.Instance;
        private static T Pole<T>(object o, string jmeno) => (T)o.GetType().GetField(jmeno, Vse).GetValue(o);
        private static void Nastav(object o, string jmeno, object hodnota) => o.GetType().GetField(jmeno, Vse).SetValue(o, hodnota);
        private static object Zavolej(object o, string metoda, params object[] args) => o.GetType().GetMethod(metoda, Vse).Invoke(o, args);

        /// <summary>
        /// Uzávěrka provedených prací (akce stromu čerpání ProvedenePrace): navrhne uzavřít období k termínu
        /// čerpání a příští termín na konec dalšího měsíce; OK pošle obě data serveru, který vytvoří výrobní fakturu.
        /// Termín za dokončením se zkrátí na dokončení.
        /// </summary>
        [Fact]
        public void UzaverkaObdobi_NavrhneTerminyAServerVytvoriVyrobniFakturu()
        {
            foreach (var (termin, dokonceni, uzaverka, pristi) in new[]
            {
                (new DateTime(2024, 3, 31), new DateTime(2024, 12, 31), new DateTime(2024, 3, 31), new DateTime(2024, 4, 30)),
                (new DateTime(2024, 5, 31), new DateTime(2024, 4, 15), new DateTime(2024, 4, 15), new DateTime(2024, 4, 15)),
            })
            {
                Server<IVarianta> varianta = new Server<IVarianta>();
                DataSet ulozeno = null;
                varianta.Odpovedi["VratVlastnosti"] = a => Radky("dat_uzaverky termin_cerpani dokonceni", new object[] { new DateTime(2024, 2, 29), termin, dokonceni });
                varianta.Odpovedi["VytvorVyrobniFakturu"] = a => { ulozeno = (DataSet)a[0]; return null; };
                using (frmAkceProvedenePrace frm = new frmAkceProvedenePrace(varianta.Rozhrani))
                {
                    frm.Shown += delegate { ((Button)frm.AcceptButton).PerformClick(); };
                    Assert.Equal(DialogResult.OK, frm.ShowDialog());
                    Assert.True(frm.BylSave);
                }
                DataRow r = ulozeno.Tables[0].Rows[0];
                Assert.Equal(new object[] { uzaverka, pristi }, new[] { r["dat_uzaverky"], r["termin_cerpani"] });
            }
        }

        /// <summary>
        /// Tvorba faktur (frmTvorbaFaktur): vybrané návrhy faktur dostanou po změně období čísla F{rok}-{MM}/{NNN}
        /// navazující na faktury období v databázi (IFakturace.PocetFaktur) a pořadové číslo po posledním;
        /// nevybraný návrh číslo nemá.
        /// </summary>
        [Fact]
        public void TvorbaFaktur_VybraneNavrhyCislujeZaFakturamiObdobi()
        {
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_KodVety"] = a => 3;
            Server<IFakturace> fakturace = new Server<IFakturace>();
            fakturace.Odpovedi["PocetFaktur"] = a => 5;
            fakturace.Odpovedi["PosledniCisloFaktury"] = a => 8;
            DataSet ds = Radky("vyber por_cislo cislo_faktury", new object[] { true }, new object[] { false }, new object[] { true });
            ds.Tables[0].TableName = "faktury_navrh";
            using (frmTvorbaFaktur frm = new frmTvorbaFaktur())
            {
                Nastav(frm, "varianta", varianta.Rozhrani);
                Nastav(frm, "fakturace", fakturace.Rozhrani);
                Nastav(frm, "ds", ds);
                Pole<AspeClient.SdileneCtrls.C1Ex.C1ExTextBox>(frm, "tbRok").Value = 2024;
                Pole<AspeClient.SdileneCtrls.C1Ex.C1ExTextBox>(frm, "tbMesic").Value = 3;
            }
            DataTable t = ds.Tables[0];
            Assert.Equal(new object[] { "F2024-03/005", "", "F2024-03/006" }, new[] { t.Rows[0]["cislo_faktury"], t.Rows[1]["cislo_faktury"], t.Rows[2]["cislo_faktury"] });
            Assert.Equal(new object[] { 8, 9 }, new[] { t.Rows[0]["por_cislo"], t.Rows[2]["por_cislo"] });
            Assert.Contains("PocetFaktur(3,2024,3)", fakturace.Volani);
            Assert.Contains("PosledniCisloFaktury(3,2024,3,-1)", fakturace.Volani);
        }

        /// <summary>
        /// Seznam faktur (StromFakturace, záložka faktur se seznamem vpravo): výběr uzlu pošle serverovému modulu realizace
        /// klíč seznamu faktur; jeho VratJmenoKonfigurace u něj vybírá vzhled seznamu faktur podle typu firmy (g_param
        /// v databázi) a grid (modifiedXGridRealizace) filtruje faktury varianty.
        /// </summary>
        [Fact]
        public void SeznamFaktur_ServerVybiraVzhledFakturAFiltrujeVariantu()
        {
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_KodVety"] = a => 3;
            Server<Ixgrid> seznam = new Server<Ixgrid>();
            seznam.Odpovedi["VratVzhled"] = a => new VzhledGridu();
            seznam.Odpovedi["VratData"] = a => Radky("kod");
            Server<ImodulRealizace> realizace = new Server<ImodulRealizace>();
            realizace.Odpovedi["VratIModifiedXGridRealizace"] = a => seznam.Rozhrani;
            global::AspeServer.Jadro.modulRealizace server = (global::AspeServer.Jadro.modulRealizace)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(global::AspeServer.Jadro.modulRealizace));
            string filtr = null;
            global::AspeSdilene.ErrorID? vzhled = null;
            realizace.Odpovedi["NastavProFiltrovani"] = a =>
            {
                global::AspeServer.Jadro.modifiedXGridRealizace grid = new global::AspeServer.Jadro.modifiedXGridRealizace(null);
                server.NastavProFiltrovani((global::AspeSdilene.Enums.TYP_UZLU)a[0], (object[])a[1], grid);
                filtr = (string)typeof(global::AspeServer.Jadro.modifiedXGridRealizace).GetMethod("SestavRetezecFiltrovacichSloupcu", Vse).Invoke(grid, new object[] { null });
                return null;
            };
            realizace.Odpovedi["VratJmenoKonfigurace"] = a =>
            {
                try { return server.VratJmenoKonfigurace((global::AspeSdilene.Enums.TYP_UZLU)a[0], (object[])a[1]); }
                catch (global::AspeSdilene.AspeException e) { vzhled = e.ID; return null; }
            };
            ImodulAspe aspe = AspeClient.modulAspe.GlobalObj.modulAspeI;
            AspeClient.modulAspe.GlobalObj.modulAspeI = new Server<ImodulAspe>().Rozhrani;
            ImodulSpravce spravce = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = new Server<ImodulSpravce>().Rozhrani;
            try
            {
                using (new Modul019Tests.FirmaBezDatabaze())
                using (modulRealizaceControl hlavni = new modulRealizaceControl { varianta = varianta.Rozhrani, modulRealizace = realizace.Rozhrani })
                using (StromFakturace strom = new StromFakturace { hlavni = hlavni })
                {
                    // the right-hand tabs as the main window gives them to a module (AppForm.VytvorZalozkyPrave)
                    hlavni.TabControlHlavni = new AspeBaseTabControl();
                    hlavni.TabControlHlavni.TabPages.AddRange(((IAspeModul)hlavni).ZalozkyVpravo);
                    hlavni.TabControlHlavni.SelectedTab = hlavni.tabPageVpravo_Seznam;
                    strom.CreateControl();
                    strom.treeView1.SelectedNode = strom.treeView1.Nodes.Add("Faktury");
                }
            }
            finally
            {
                AspeClient.modulAspe.GlobalObj.modulAspeI = aspe;
                SdileneObjekty.ModulASPESpravce = spravce;
            }
            Assert.Equal(global::AspeSdilene.ErrorID.NepripojenoKSQLDB, vzhled);
            Assert.Equal("f_faktury.k_varianta = 3", filtr);
        }

        /// <summary>
        /// Export faktur do XDC (exportF8aZP pro položku "export_faktur8XDC"): převod souboru jde serveru
        /// (ExportVratZabalenaData) jako faktury pod převodem XDC, tedy do větve, která stylu předá oblast "FA" a formát XDC.
        /// </summary>
        [Fact]
        public void ExportFakturXDC_ServerDostaneOblastFAAPrevodXDC()
        {
            Server<IZakazka> zakazka = new Server<IZakazka>();
            zakazka.Odpovedi["VratVlastnost"] = a => 0;
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_Parent"] = a => zakazka.Rozhrani;
            object[] export = null;
            // the stylesheets are not in the tree: the stand-in server refuses the transformation
            varianta.Odpovedi["ExportVratZabalenaData"] = a => { export = a; throw new InvalidOperationException(); };
            string soubor = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(soubor, "<Stavdata/>");
            ImodulSpravce spravce = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = new Server<ImodulSpravce>().Rozhrani;
            try
            {
                using (exportF8aZP okno = new exportF8aZP(varianta.Rozhrani, new Server<ImodulRealizace>().Rozhrani, "export_faktur8XDC"))
                    Assert.False((bool)typeof(exportF8aZP).GetMethod("TransformujSoubor", Vse).Invoke(okno, new object[] { soubor }));
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = spravce;
                System.IO.File.Delete(soubor);
            }
            Assert.Equal(global::AspeSdilene.Enums.TypExportu.FA, (global::AspeSdilene.Enums.TypExportu)export[2]);
            Assert.Equal(global::AspeSdilene.Enums.Transformace.XDC, (global::AspeSdilene.Enums.Transformace)export[3]);
        }

        private const string SloupceZP = "k_vyr_fak etapa_dod kod_etapy dodavatel objednatel id_ing_st k_dodatek k_provadi rdod.nazev rdod.znacka vystaveni datum_neschvaleno datum_schvaleno ing_funkce ing_popis_f ing_stavby k_faktura kde komentar kurz mesic_dan_obdobi misto_stavby okres pozastavka pozastavka_p prenes_DPH rok_dan_obdobi smlouva smlouva_objednatel storno teldarel_schvaleno typ_teldarel_faze_ZP typ_zp valorizace_p za_obje_f za_obje_f2 za_objedn2 za_objednatele za_zhot_f za_zhot_f2 za_zhotov2 za_zhotovitele zadrzne zadrzne_p zapocitatelne";

        /// <summary>
        /// Export ZP do XML verze 8 (ExportZP8): výběr obdobím zaškrtne protokoly s měsícem v intervalu, server dá
        /// jejich data a soubor má stavbu, objekt s protokolem a období čerpání; u zakázky sdružení se vybírají
        /// společné protokoly a jejich členové jdou s nimi.
        /// </summary>
        [Fact]
        public void ExportZP8_VyberObdobimZapiseProtokolyDoXml_SdruzeniPosleCleny()
        {
            string soubor = System.IO.Path.GetTempFileName();
            foreach (int typSdruzeni in new[] { 0, 1 })
            {
                Server<IZakazka> zakazka = new Server<IZakazka>();
                zakazka.Odpovedi["VratVlastnost"] = a => typSdruzeni;
                zakazka.Odpovedi["VratVlastnosti"] = a => Radky("znacka nazev typ_obdobi_cerpani typ_sdruzeni cerpani_dodatku typ_valorizace typ_obdobi_valorizace teldarel_EUfondy typ_pozastavka pocet_des_mnoz_pr_cerp", new object[] { "Z01 ", "Hala", 0, 0 });
                Server<IVarianta> varianta = new Server<IVarianta>();
                varianta.Odpovedi["get_Parent"] = a => zakazka.Rozhrani;
                varianta.Odpovedi["VratVlastnosti"] = a => Radky("znacka nazev termin_cerpani vyssi_agregace k_zeme cerp_zapocitatelne sleva_bez_valor povolit_precerpani_fakt povolit_precerpani_prov", new object[] { "V1", "Var", new DateTime(2024, 3, 31) });
                varianta.Odpovedi["ProvedPrikazVracejiciData"] = a => Radky("kod znacka nazev");
                varianta.Odpovedi["VratZPExport"] = a => Radky("kod znacka mesic rok zp_sdruzeni k_zp_sdruzeni",
                    new object[] { 1, "ZP1", "2", "2024", 1, null }, new object[] { 2, "ZP2", "3", "2024", 0, 1 },
                    new object[] { 3, "ZP3", "4", "2024", 0, 9 }, new object[] { 4, "ZP4", "5", "2024", 1, null });
                Server<ImodulRealizace> realizace = new Server<ImodulRealizace>();
                realizace.Odpovedi["VratDataProEzportZPDo8"] = a =>
                {
                    DataSet ds = Radky("kod znacka k_etapa mesic rok " + SloupceZP, new object[] { 2, "ZP2", 10, "3", "2024" });
                    ds.Tables[0].TableName = "z_zjist_prot";
                    // object SO01 (k_typ_uzlu 12) right under the variant's tree root, no valorisation nor joint protocols
                    foreach (var (jmeno, t) in new[] { ("objektova_struktura", Radky("kod k_kod k_predch k_typ_uzlu znacka nazev", new object[] { 10, 11, 0, 12, "SO01", "Objekt" })),
                        ("z_obj_valor", Radky("k_objekt k_zjist_protokol procento")), ("z_zjist_prot_sdruzeni", Radky("k_etapa")) })
                    { t.Tables[0].TableName = jmeno; ds.Tables.Add(t.Tables[0].Copy()); }
                    return ds;
                };
                ImodulAspe aspe = AspeClient.modulAspe.GlobalObj.modulAspeI;
                AspeClient.modulAspe.GlobalObj.modulAspeI = new Server<ImodulAspe>().Rozhrani;
                ImodulSpravce spravce = SdileneObjekty.ModulASPESpravce;
                SdileneObjekty.ModulASPESpravce = new Server<ImodulSpravce>().Rozhrani;
                try
                {
                    using (modulRealizaceControl hlavni = new modulRealizaceControl { varianta = varianta.Rozhrani, modulRealizace = realizace.Rozhrani })
                    using (ExportZP8 frm = new ExportZP8(hlavni))
                    {
                        frm.Show();
                        Pole<TextBox>(frm, "tBNazevSouboru").Text = soubor;
                        Pole<DateTimePicker>(frm, "dtpOd").Value = new DateTime(2024, 2, 1);
                        Pole<DateTimePicker>(frm, "dtpDo").Value = new DateTime(2024, 4, 30);
                        Pole<CheckBox>(frm, "cbInterval").Checked = true;
                        Assert.True((bool)typeof(ExportZP8).GetMethod("Export", Vse).Invoke(frm, null));
                    }
                }
                finally
                {
                    AspeClient.modulAspe.GlobalObj.modulAspeI = aspe;
                    SdileneObjekty.ModulASPESpravce = spravce;
                }
                Assert.Contains(typSdruzeni == 0 ? "VratDataProEzportZPDo8(,[1 2 3],[])" : "VratDataProEzportZPDo8(,[2],[1])", realizace.Volani);
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                xml.Load(soubor);
                Func<string, string> text = cesta => xml.SelectSingleNode(cesta)?.InnerText;
                Assert.Equal(new[] { "True", "Z01", "ZP2", "2024", "03" }, new[] { text("/Stavdata/obsah/zjistovaci_protokoly"), text("/Stavdata/Stavba/id_Stavba"),
                    text("//Objekt[id_objekt='SO01']/ZjistovaciProtokoly/ZjistovaciProtokol/id_ZP"), text("//Realizace/Obdobi/rok"), text("//Realizace/Obdobi/mesic") });
            }
            System.IO.File.Delete(soubor);
        }

        /// <summary>
        /// Modul s variantou a modulem realizace serveru v okně, na záložce stromu (jako po přepnutí záložky uživatelem);
        /// strom se k modulu připojí, až je záložka vybraná (vstup na záložku by jinak strom načítal ze serveru).
        /// </summary>
        private static void NaZalozce(IVarianta varianta, ImodulRealizace realizace, string zalozka, Action<modulRealizaceControl> akce)
        {
            ImodulAspe aspe = AspeClient.modulAspe.GlobalObj.modulAspeI;
            AspeClient.modulAspe.GlobalObj.modulAspeI = new Server<ImodulAspe>().Rozhrani;
            ImodulSpravce spravce = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = new Server<ImodulSpravce>().Rozhrani;
            try
            {
                using (Form okno = new Form())
                using (modulRealizaceControl hlavni = new modulRealizaceControl { varianta = varianta, modulRealizace = realizace })
                {
                    hlavni.TabControlHlavni = hlavni.PravyTabControl;
                    okno.Controls.Add(hlavni);
                    okno.Show();
                    hlavni.tcLevy.SelectedTab = (TabPage)typeof(modulRealizaceControl).GetField(zalozka, Vse | BindingFlags.Public).GetValue(hlavni);
                    akce(hlavni);
                }
            }
            finally
            {
                AspeClient.modulAspe.GlobalObj.modulAspeI = aspe;
                SdileneObjekty.ModulASPESpravce = spravce;
            }
        }

        /// <summary>Formulář typu T, který klik otevře modálně (otevřená modální okna se hned zavřou).</summary>
        private static T Otevre<T>(Action klik) where T : Form
        {
            T otevreny = null;
            using (Timer casovac = new Timer { Interval = 50 })
            {
                casovac.Tick += delegate
                {
                    foreach (Form f in new ArrayList(Application.OpenForms))
                    {
                        if (otevreny == null && f is T) otevreny = (T)f;
                        if (f.Modal) f.Close();
                    }
                };
                casovac.Start();
                klik();
            }
            return otevreny;
        }

        /// <summary>
        /// Tlačítko panelu "Převzetí položek z rozpočtu" (akce pol_z_rozp) na záložce čerpání: strom čerpání ho obslouží
        /// (polozkyZRozp) a otevírá hromadné čerpání nad vybraným uzlem, které si nejdřív u zakázky čte zaokrouhlení.
        /// </summary>
        [Fact]
        public void TlacitkoPrevzetiPolozek_StromCerpaniOtevreHromadneCerpani()
        {
            Server<IZakazka> zakazka = new Server<IZakazka>();
            zakazka.Odpovedi["VratVlastnosti"] = a => throw new OperationCanceledException("hromadné čerpání");
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_Parent"] = a => zakazka.Rozhrani;
            NaZalozce(varianta.Rozhrani, new Server<ImodulRealizace>().Rozhrani, "tabPageCerpani", hlavni =>
            {
                StromCerpani strom = Pole<StromCerpani>(hlavni, "stromCerpani1");
                strom._hlavni = hlavni;
                strom.UdalostiRegister();
                try
                {
                    Nastav(strom, "_blokujSelect", true); // výběr bez načtení údajů uzlu ze serveru
                    strom.strom.SelectedNode = strom.strom.Nodes.Add("SO01");
                    strom.strom.SelectedNode.Tag = new NODEDATA(global::AspeSdilene.Enums.TYP_UZLU.Objekt, 7);
                    Nastav(strom, "_blokujSelect", false);
                    Assert.Throws<OperationCanceledException>(() => Pole<Button>(hlavni, "menuButtonPrevzetiPol").PerformClick());
                }
                finally
                {
                    strom.strom.Nodes.Clear(); // nic neukládá: uzel testu nemá nad sebou variantu
                    strom.UdalostiUnRegister();
                }
            });
            Assert.Contains(zakazka.Volani, v => v.StartsWith("VratVlastnosti([pocet_des_celk_oc_pr_cerp"));
        }

        /// <summary>
        /// Tlačítko exportu faktur na záložce fakturace (XC4, s XDC "export_faktur8XDC"): strom faktur otevře průvodce
        /// exportF8aZP, který podle akce tlačítka exportuje bez převodu (XC4), resp. převodem FAKTUR8XDC.
        /// </summary>
        [Fact]
        public void TlacitkoExportuFaktur_OtevrePruvodceExportuProSvujFormat()
        {
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_Parent"] = a => new Server<IZakazka>().Rozhrani;
            Server<ImodulRealizace> realizace = new Server<ImodulRealizace>();
            NaZalozce(varianta.Rozhrani, realizace.Rozhrani, "tabPageFakturace", hlavni =>
            {
                StromFakturace strom = Pole<StromFakturace>(hlavni, "stromFakturace1");
                strom._Init(hlavni, null, realizace.Rozhrani);
                try
                {
                    Button export = Pole<Button>(hlavni, "menuButtonExpFaXC4");
                    foreach (var (akce, transformace) in new[] { ("export_xc4", global::AspeSdilene.Enums.Transformace.NENI), ("export_faktur8XDC", global::AspeSdilene.Enums.Transformace.FAKTUR8XDC) })
                    {
                        ((AspeClient.SdileneCtrls.MenuControl.MenuButton)export).ToolBarButtonAkce = akce;
                        exportF8aZP pruvodce = Otevre<exportF8aZP>(export.PerformClick);
                        Assert.Equal(transformace, Pole<global::AspeSdilene.Enums.Transformace>(pruvodce, "transformace"));
                    }
                }
                finally
                {
                    strom.UdalostiUnRegister();
                }
            });
        }

        /// <summary>
        /// Hromadné čerpání s položkami v gridu, navázanými jako po výběru protokolu (nastavPolozkyDleZP: DataView nad dsPol).
        /// Položka: kod, vybrano (null = prázdná buňka), pak dvojice sloupec, hodnota; ostatní množství a ceny jsou 0.
        /// </summary>
        private static AspeClient.modulRealizace.Akce.frmHromadneCerpani HromadneCerpaniSPolozkami(params object[][] polozky)
        {
            DataTable t = new DataSet().Tables.Add();
            t.Columns.Add("kod", typeof(int));
            t.Columns.Add("vybrano", typeof(bool));
            foreach (string s in ("mn_rozpocet mn_rozpocet_akt mn_fakt_dosud mn_fakt_dosud_akt mn_prov_dosud mn_prov_dosud_akt mn_fakt_obdobi mn_prov_obdobi " +
                "pr_fakt_obdobi mn_fakt_zbyva mn_prov_zbyva mn_fakt_zbyva_akt mn_prov_zbyva_akt joc cena_fakt_obdobi cena_fakt_zbyva pr_celkem").Split(' '))
                t.Columns.Add(s, typeof(decimal)).DefaultValue = 0m;
            foreach (object[] p in polozky)
            {
                DataRow r = t.NewRow();
                r["kod"] = p[0];
                r["vybrano"] = p[1] ?? DBNull.Value;
                for (int i = 2; i < p.Length; i += 2) r[(string)p[i]] = p[i + 1];
                t.Rows.Add(r);
            }
            var frm = new AspeClient.modulRealizace.Akce.frmHromadneCerpani();
            foreach (string des in new[] { "desMnozstvi", "desMnozstviCerp" }) Nastav(frm, des, 6);
            Nastav(frm, "desCena", 2);
            Nastav(frm, "dsPol", t.DataSet);
            var flex = Pole<C1.Win.C1FlexGrid.C1FlexGrid>(frm, "flex");
            flex.SetDataBinding(new DataView(t), "");
            // sloupce období dostanou styl jako v nastavPolozkyDleZP
            foreach (string s in new[] { "mn_prov_obdobi", "mn_fakt_obdobi", "pr_fakt_obdobi" }) flex.Cols[s].StyleNew.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            return frm;
        }

        /// <summary>
        /// Zaškrtnutí položky v hromadném čerpání (flex_AfterEdit) ji vyplní tím, co zbývá: bez dodatků rozpočet 100, dosud 40 dá 60;
        /// u položky dodatku (30 z celkových 130, dosud vyfakturováno 120 mimo dodatek) jen zbytek aktuálního rozpočtu 10, ne 130.
        /// </summary>
        [Fact]
        public void HromadneCerpani_ZaskrtnutiVyplniZbytekAktualnihoRozpoctu()
        {
            using (var frm = HromadneCerpaniSPolozkami(
                new object[] { 1, false, "mn_rozpocet", 100m, "mn_rozpocet_akt", 100m, "mn_fakt_dosud", 40m, "mn_fakt_dosud_akt", 40m, "mn_prov_dosud", 40m, "mn_prov_dosud_akt", 40m },
                new object[] { 2, false, "mn_rozpocet", 30m, "mn_rozpocet_akt", 130m, "mn_fakt_dosud_akt", 120m, "mn_prov_dosud_akt", 120m }))
            {
                var flex = Pole<C1.Win.C1FlexGrid.C1FlexGrid>(frm, "flex");
                Assert.True(flex.StartEditing(1, flex.Cols["vybrano"].Index));
                Assert.True(flex.StartEditing(2, flex.Cols["vybrano"].Index));
                DataTable t = Pole<DataSet>(frm, "dsPol").Tables[0];
                Assert.Equal(new object[] { 60m, 60m }, new[] { t.Rows[0]["mn_fakt_obdobi"], t.Rows[0]["mn_prov_obdobi"] });
                Assert.Equal(new object[] { 10m, 10m }, new[] { t.Rows[1]["mn_fakt_obdobi"], t.Rows[1]["mn_prov_obdobi"] });
            }
        }

        /// <summary>
        /// Hromadné čerpání pevně drží variantu (VyberVar = false): přepnutí na seznam a zpět na výběr položek
        /// nepovolí combo varianty.
        /// </summary>
        [Fact]
        public void HromadneCerpani_NavratNaVyberPolozekNepovoliVariantu()
        {
            using (var frm = new AspeClient.modulRealizace.Akce.frmHromadneCerpani())
            {
                Nastav(frm, "varianta", new Server<IVarianta>().Rozhrani);
                Nastav(frm, "realizace", new Server<ImodulRealizace>().Rozhrani);
                var vyber = Pole<AspeClient.SdileneCtrls.VyberObjektu>(frm, "vyberObjektu1");
                Pole<RadioButton>(vyber, "radioButton2").Checked = true;
                Pole<RadioButton>(vyber, "radioButton1").Checked = true;
                Assert.False(Pole<Control>(vyber, "cbVarianta").Enabled);
            }
        }

        /// <summary>
        /// Inverze výběru ve třetím režimu (položky se zbývajícím množstvím) po výběru protokolu, jehož položky mají prázdný výběr:
        /// vyčerpaná položka se nepřepne a přepočet ji vynuluje, přepnutá se vyplní a sečte do ceny.
        /// </summary>
        [Fact]
        public void HromadneCerpani_InverzeSPrazdnymVyberemPrepocteVse()
        {
            using (var frm = HromadneCerpaniSPolozkami(
                new object[] { 1, null, "mn_rozpocet", 10m, "mn_rozpocet_akt", 10m, "joc", 5m },
                new object[] { 2, null, "mn_rozpocet", 10m, "mn_rozpocet_akt", 10m, "mn_fakt_dosud", 10m, "mn_fakt_dosud_akt", 10m, "joc", 5m }))
            {
                Pole<RadioButton>(frm, "radioButton3").Checked = true;
                DataTable t = Pole<DataSet>(frm, "dsPol").Tables[0];
                foreach (DataRow r in t.Rows) r["vybrano"] = DBNull.Value; // jak přijdou s položkami protokolu
                Zavolej(frm, "btnInverze_Click", null, EventArgs.Empty);
                Assert.Equal(new object[] { true, 10m, 50m }, new[] { t.Rows[0]["vybrano"], t.Rows[0]["mn_fakt_obdobi"], t.Rows[0]["cena_fakt_obdobi"] });
                Assert.Equal(new object[] { DBNull.Value, 0m, 0m }, new[] { t.Rows[1]["vybrano"], t.Rows[1]["mn_fakt_obdobi"], t.Rows[1]["mn_fakt_zbyva"] });
                Assert.Equal(50m, Convert.ToDecimal(Pole<AspeClient.SdileneCtrls.C1Ex.C1ExTextBox>(frm, "c1TextBox1").Value));
            }
        }

        /// <summary>
        /// Čerpání procentem (zaškrtnutí checkBox1) vyplní vybrané položky zadaným procentem (c1TextBox2), ne částkou ze zakázaného pole ceny.
        /// </summary>
        [Fact]
        public void HromadneCerpani_CerpaniProcentemVyplniZadaneProcento()
        {
            using (var frm = HromadneCerpaniSPolozkami(new object[] { 1, true, "mn_rozpocet", 10m, "mn_rozpocet_akt", 10m, "joc", 100m }))
            {
                Pole<AspeClient.SdileneCtrls.C1Ex.C1ExTextBox>(frm, "c1TextBox2").Value = 50m;
                Pole<CheckBox>(frm, "checkBox1").Checked = true;
                DataRow r = Pole<DataSet>(frm, "dsPol").Tables[0].Rows[0];
                Assert.Equal(new object[] { 5m, 5m, 50m }, new[] { r["mn_fakt_obdobi"], r["mn_prov_obdobi"], r["pr_fakt_obdobi"] });
            }
        }

        /// <summary>
        /// Údaje společného ZP (ucUdajeSZP): načtený protokol zapsaný zpět beze změny si nechá obě čísla smlouvy,
        /// u dodavatele (pole smlouvy prohozená) i u investora.
        /// </summary>
        [Fact]
        public void UdajeSpolecnehoZP_ZapisZpetNechaCislaSmluv()
        {
            DataSet zakazka = Radky("rozlisovat_stornoZP cerpani_dodatku cerp_zapocitatelne pocet_des_celk_oc_pr", new object[] { false, false, 0, 2 });
            DataRow r = Radky("znacka k_provadi vystaveni rok_dan_obdobi mesic_dan_obdobi sazba1 sazba2 sazba3 storno k_dodavatel k_investor smlouva smlouva_objednatel okres misto_stavby k_dodatek dod_zn dod_nz zapocitatelne za_obje_f2 za_zhot_f2 za_objedn2 za_zhotov2 za_obje_f za_zhot_f kde za_objednatele za_zhotovitele k_ing_st ing_funkce ing_stavby ing_popis_f zaklad valorizace_p provedeno valorizace prenes_DPH dph1 dph2 dph3 pozastavka_p pozastavka zadrzne_p zadrzne",
                new object[] { "ZP1", null, new DateTime(2024, 3, 31), null, null, 21m, 15m, 10m, false, null, null, "S-ZHOT", "S-OBJ" }).Tables[0].Rows[0];
            foreach (string c in new[] { "valorizace_p", "valorizace", "dph1", "dph2", "dph3", "pozastavka", "zadrzne" }) r[c] = 0m;
            r["prenes_DPH"] = (byte)0;
            ImodulSpravce spravce = SdileneObjekty.ModulASPESpravce;
            try
            {
                foreach (global::AspeSdilene.Enums.TYP_FIRMY typ in new[] { global::AspeSdilene.Enums.TYP_FIRMY.Dodavatel, global::AspeSdilene.Enums.TYP_FIRMY.Investor })
                {
                    Server<ImodulSpravce> s = new Server<ImodulSpravce>();
                    s.Odpovedi["get_TypFirmy"] = a => typ;
                    SdileneObjekty.ModulASPESpravce = s.Rozhrani;
                    using (AspeClient.modulRealizace.Akce.ucUdajeSZP udaje = new AspeClient.modulRealizace.Akce.ucUdajeSZP(zakazka.Tables[0], null))
                    {
                        udaje.NactiData(r);
                        udaje.UpdateUdaje();
                    }
                    Assert.Equal(new object[] { "S-ZHOT", "S-OBJ" }, new[] { r["smlouva"], r["smlouva_objednatel"] });
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = spravce;
            }
        }

        /// <summary>
        /// Import faktur ISDOC (ImportFISDOC): celková částka se sčítá z dílčích součtů i s haléři a dodavatel s prázdným
        /// UserID dostane IČO z ID, i při dalším souboru načteném v témže průvodci.
        /// </summary>
        [Fact]
        public void ImportISDOC_CelkemSHaleriAIcoDodavateleBezUserID()
        {
            const string isdoc = "<Invoice><AccountingSupplierParty><Party><PartyIdentification><UserID/><ID>12345678</ID></PartyIdentification>"
                + "<PartyName><Name>Stavby</Name></PartyName></Party></AccountingSupplierParty><TaxTotal><TaxSubTotal><TaxInclusiveAmount>100.50</TaxInclusiveAmount>"
                + "</TaxSubTotal><TaxSubTotal><TaxInclusiveAmount>200.25</TaxInclusiveAmount></TaxSubTotal></TaxTotal></Invoice>";
            using (ImportFISDOC frm = new ImportFISDOC())
            {
                Nastav(frm, "SpolecneFunkce", Activator.CreateInstance(typeof(ImportFISDOC).GetField("SpolecneFunkce", Vse).FieldType, true));
                for (int soubor = 0; soubor < 2; soubor++)
                {
                    DataSet ds = new DataSet();
                    DataTable partneri = ds.Tables.Add("partneri");
                    partneri.Columns.Add("kod", typeof(int));
                    foreach (string c in new[] { "znacka", "nazev", "ico" }) partneri.Columns.Add(c, typeof(string));
                    partneri.Columns.Add("pl_dph", typeof(int));
                    DataTable faktury = ds.Tables.Add("f_faktury");
                    foreach (string c in new[] { "dodavatel", "dodavatel_ico" }) faktury.Columns.Add(c, typeof(string));
                    faktury.Columns.Add("k_dodavatel", typeof(int));
                    faktury.Columns.Add("dod_pl", typeof(object));
                    faktury.Columns.Add("celkem", typeof(decimal));
                    DataRow fa = faktury.Rows.Add();
                    Nastav(frm, "dsFaktury", ds);
                    Nastav(frm, "dtPartneri", partneri);
                    Nastav(frm, "newRowFaktury", fa);
                    using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new System.IO.StringReader(isdoc)))
                    {
                        reader.Read();
                        reader.Read();
                        Zavolej(frm, "NactiDodavatele", reader);
                        while (reader.LocalName != "TaxTotal") reader.Read();
                        Zavolej(frm, "NacteniCastekFA", reader);
                    }
                    Assert.Equal(300.75m, fa["celkem"]);
                    DataRow dodavatel = Assert.Single(partneri.Select("ico = '12345678'"));
                    Assert.Equal(new object[] { "Stavby", dodavatel["kod"] }, new[] { dodavatel["nazev"], fa["k_dodavatel"] });
                }
            }
        }

        // Import ZP a faktur z XML (SpolecneFunkceImportFaZP)

        /// <summary>Pomocné funkce importu (internal SpolecneFunkceImportFaZP) a čtečka XML na elementu <paramref name="element"/>.</summary>
        private static object ImportXml(string xml, string element, out System.Xml.XmlTextReader reader)
        {
            reader = new System.Xml.XmlTextReader(new System.IO.StringReader(xml));
            while (reader.Read() && reader.LocalName != element) { }
            return Activator.CreateInstance(typeof(exportF8aZP).Assembly.GetType("AspeClient.modulRealizace.Controls.Export.SpolecneFunkceImportFaZP"), true);
        }

        /// <summary>
        /// Seznam členských protokolů společného ZP zapsaný bez mezer (SeznamZP/id_ZP za sebou): NactiVazbyZP připojí
        /// ke společnému protokolu všechny členy, nejen každý druhý.
        /// </summary>
        [Fact]
        public void ImportSpolecnehoZP_SeznamBezMezerPripojiVsechnyCleny()
        {
            DataTable zp = new DataSet().Tables.Add("z_zjist_prot");
            foreach (var (s, t) in new[] { ("kod", typeof(int)), ("znacka", typeof(string)), ("typ_zp", typeof(int)), ("k_etapa", typeof(int)), ("k_zp_sdruzeni", typeof(int)), ("trid", typeof(string)) })
                zp.Columns.Add(s, t);
            foreach (string z in new[] { "A", "B", "C" }) zp.Rows.Add(zp.Rows.Count + 1, z, 0, 5);
            DataRow spolecny = zp.Rows.Add(-9, "S", 2, 5);
            object sf = ImportXml("<SdruzenyZjistovaciProtokol><id_ZP>S</id_ZP><SeznamZP><id_ZP>A</id_ZP><id_ZP>B</id_ZP><id_ZP>C</id_ZP></SeznamZP></SdruzenyZjistovaciProtokol>", "SeznamZP", out var reader);

            Zavolej(sf, "NactiVazbyZP", spolecny, reader, zp.DataSet);

            Assert.Equal(new object[] { -9, -9, -9 }, new[] { zp.Rows[0]["k_zp_sdruzeni"], zp.Rows[1]["k_zp_sdruzeni"], zp.Rows[2]["k_zp_sdruzeni"] });
        }

        /// <summary>
        /// Členové sdružení (NactiSdruzeni): člen s prázdným pořadím (&lt;poradi/&gt;) import nezastaví, pořadí zůstane
        /// prázdné a jeho podíl se přečte; člen s pořadím 1 je lídr.
        /// </summary>
        [Fact]
        public void ImportSdruzeni_PrazdnePoradiClenaNezastaviImport()
        {
            DataTable clenove = new DataSet().Tables.Add("r_zakazky_clenove_sdruzeni");
            foreach (var (s, t) in new[] { ("id_partner", typeof(string)), ("poradi", typeof(int)), ("lidr", typeof(bool)), ("procento", typeof(decimal)) })
                clenove.Columns.Add(s, t);
            object sf = ImportXml("<Stavba><Sdruzeni><id_partner>A</id_partner><poradi/><procento>40</procento>" +
                "<id_partner>B</id_partner><poradi>1</poradi><procento>60</procento></Sdruzeni></Stavba>", "Sdruzeni", out var reader);

            sf.GetType().GetMethod("NactiSdruzeni").Invoke(sf, new object[] { reader, clenove.DataSet });

            Assert.Equal(2, clenove.Rows.Count);
            Assert.Equal(new object[] { DBNull.Value, 40m, 1, true }, new[] { clenove.Rows[0]["poradi"], clenove.Rows[0]["procento"], clenove.Rows[1]["poradi"], clenove.Rows[1]["lidr"] });
        }

        /// <summary>
        /// Faktura z XML (NactiFakturu) u varianty se sledovanou započitatelností: prázdná přenesená daňová povinnost
        /// (&lt;prenes_DPH/&gt;) nechá 0 a započitatelnost 0 ze souboru se převezme.
        /// </summary>
        [Fact]
        public void ImportFaktury_PrazdnePrenesDPHAZapocitatelnostZeSouboru()
        {
            DataTable faktury = new DataSet().Tables.Add("f_faktury");
            foreach (var (s, t) in new[] { ("kod", typeof(int)), ("znacka", typeof(string)), ("vyber", typeof(bool)), ("prenes_DPH", typeof(byte)),
                ("sleva_bez_valor", typeof(bool)), ("typ_pozastavka", typeof(int)), ("zapocitatelne", typeof(int)), ("dod_pl", typeof(bool)) })
                faktury.Columns.Add(s, t);
            object sf = ImportXml("<Realizace><Faktury><Faktura><id_faktura>F1</id_faktura><prenes_DPH/><zapocitatelne>0</zapocitatelne></Faktura></Faktury></Realizace>", "Faktury", out var reader);
            Nastav(sf, "akt_zapocitat", 1);

            Zavolej(sf, "NactiFakturu", reader, faktury.DataSet);

            Assert.Equal(new object[] { "F1", (byte)0, 0 }, new[] { faktury.Rows[0]["znacka"], faktury.Rows[0]["prenes_DPH"], faktury.Rows[0]["zapocitatelne"] });
        }

        /// <summary>
        /// Rozpis faktury (ucRozpis) se dvěma splátkami, vybraná je splátka 2: splátka 1 má potřebu A, splátka 2
        /// potřeby B a C, vše u investora 10.
        /// </summary>
        private static void NadRozpisem(Action<ucRozpis, Server<IFakturace>> akce)
        {
            DataSet splatky = new DataSet();
            DataTable s = splatky.Tables.Add("f_inv_splatky");
            foreach (var (jmeno, typ) in new[] { ("kod", typeof(int)), ("nazev", typeof(string)), ("datum", typeof(DateTime)), ("cena", typeof(decimal)), ("k_faktura", typeof(int)), ("spravne", typeof(string)) })
                s.Columns.Add(jmeno, typ);
            s.Rows.Add(1, "S1", new DateTime(2024, 1, 31), 100m, 5, "");
            s.Rows.Add(2, "S2", new DateTime(2024, 2, 29), 200m, 5, "");
            Func<DataSet> polozky = () =>
            {
                DataSet ds = new DataSet();
                foreach (string t in new[] { "potreby", "zdroje" })
                    foreach (var (jmeno, typ) in new[] { ("kod", typeof(int)), ("cislo", typeof(string)), ("oddil", typeof(string)), ("popis", typeof(string)), ("mix", typeof(int)),
                        ("k_splatka", typeof(int)), ("partner", typeof(int)), ("investor_cena", typeof(decimal)), ("cena", typeof(decimal)) })
                        (ds.Tables[t] ?? ds.Tables.Add(t)).Columns.Add(jmeno, typ);
                ds.Tables[0].Rows.Add(7, "1", "A", "potřeba A", 0, 1, 10, 100m, 100m);
                ds.Tables[0].Rows.Add(8, "2", "B", "potřeba B", 0, 2, 10, 150m, 150m);
                ds.Tables[0].Rows.Add(9, "3", "C", "potřeba C", 0, 2, 10, 50m, 50m);
                return ds;
            };
            Server<IFakturace> server = new Server<IFakturace>();
            server.Odpovedi["get_Kod"] = a => 5;
            server.Odpovedi["VratCenuFaktury"] = a => 300m;
            server.Odpovedi["VratSplatkyFaktury"] = a => splatky.Copy();
            server.Odpovedi["VratPolozky_Faktury"] = a => polozky();
            server.Odpovedi["VratInvestoryObjektuFa"] = a =>
            {
                DataTable t = new DataSet().Tables.Add();
                t.Columns.Add("kod", typeof(int)); t.Columns.Add("nazev", typeof(string)); t.Columns.Add("znacka", typeof(string));
                t.Rows.Add(10, "Investor", "INV");
                return t.DataSet;
            };
            // verze TELDAREL: combo investorů je bez položky "všichni" (tu Mono po přidání do zdroje combu odvybere)
            Server<ImodulSpravce> teldarel = new Server<ImodulSpravce>();
            teldarel.Odpovedi["get_TELDAREL"] = a => true;
            ImodulSpravce spravce = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = teldarel.Rozhrani;
            try
            {
                using (Form okno = new Form())
                using (ucRozpis rozpis = new ucRozpis { PRavoZapisu = true })
                {
                    okno.Controls.Add(rozpis);
                    okno.Show();
                    rozpis.Init("F1", 3, server.Rozhrani, null);
                    // splátka 2 vybraná v gridu splátek
                    Pole<C1.Win.C1FlexGrid.C1FlexGrid>(rozpis, "c1FGRozpisSplatek").Select(2, 1);
                    akce(rozpis, server);
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = spravce;
            }
        }

        /// <summary>Potřeby rozpisu jako "oddíl/splátka …".</summary>
        private static string Potreby(ucRozpis rozpis)
        {
            string potreby = "";
            foreach (DataRow r in rozpis.ds_polozky.Tables["potreby"].Rows) potreby += " " + r["oddil"] + "/" + r["k_splatka"];
            return potreby.Trim();
        }

        /// <summary>Zrušení potřeby (button2) na řádku gridu potřeb splátky; dotaz se potvrdí.</summary>
        private static void ZrusPotrebu(ucRozpis rozpis, int radek)
        {
            Pole<C1.Win.C1FlexGrid.C1FlexGrid>(rozpis, "c1FlexGrid1").Row = radek;
            using (Timer ano = new Timer { Interval = 100 })
            {
                ano.Tick += delegate
                {
                    foreach (Form f in new ArrayList(Application.OpenForms))
                        if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.Yes;
                };
                ano.Start();
                Pole<Button>(rozpis, "button2").PerformClick();
            }
        }

        /// <summary>
        /// Zrušení potřeby ve druhé splátce zruší potřebu vybranou v gridu splátky (B), ne větu celé tabulky se
        /// stejným pořadím (A ze splátky 1).
        /// </summary>
        [Fact]
        public void RozpisFaktury_ZruseniPotrebyVeDruheSplatceZrusiVybranou()
        {
            NadRozpisem((rozpis, server) =>
            {
                ZrusPotrebu(rozpis, 1);
                Assert.Equal("A/1 C/2", Potreby(rozpis));
            });
        }

        /// <summary>
        /// Po zrušení potřeby C zrušení splátky 2 (button6) a uložení (UlozRozpis): server dostane rozpis jen
        /// zbylé splátky 1.
        /// </summary>
        [Fact]
        public void RozpisFaktury_ZruseniSplatkySRozpisemAUlozeniPosleZbylyRozpis()
        {
            NadRozpisem((rozpis, server) =>
            {
                ZrusPotrebu(rozpis, 2);
                Pole<Button>(rozpis, "button6").PerformClick();
                DataSet ulozeno = null;
                server.Odpovedi["UlozSplatku"] = a => { ulozeno = (DataSet)a[1]; return null; };
                rozpis.UlozRozpis(new TreeNode { Tag = server.Rozhrani });
                Assert.Equal(1, ulozeno.Tables[0].Rows.Count);
                DataRow r = ulozeno.Tables[0].Rows[0];
                Assert.Equal(new object[] { 7, 1, 10, 100m }, new[] { r["k_typ_sr"], r["k_splatka"], r["k_partner"], r["cena"] });
            });
        }

        /// <summary>
        /// Subdodávka faktury (udajeFakturace, combo položek faktury comboBox3): combo nabízí jen položky typu 0
        /// (VRN položka 1 v něm není), výběr etapy E300 přiřadí subdodávce položku 3.
        /// </summary>
        [Fact]
        public void SubdodavkaFaktury_VyberPolozkyVComboPriradiVybranouPolozku()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add("f_faktury");
            DataTable polozky = ds.Tables.Add("f_faktury_polozky");
            polozky.Columns.Add("kod", typeof(int)); polozky.Columns.Add("k_etapa", typeof(int)); polozky.Columns.Add("typ_polozky_fa", typeof(byte));
            polozky.Rows.Add(1, 100, 1); polozky.Rows.Add(2, 200, 0); polozky.Rows.Add(3, 300, 0);
            DataTable subd = ds.Tables.Add("f_faktury_subd");
            foreach (string c in new[] { "kod", "k_faktura_polozka", "k_dodavatel", "k_typ_pkv", "cena" }) subd.Columns.Add(c, typeof(int));
            subd.Rows.Add(1, 2);
            ImodulSpravce spravce = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = new Server<ImodulSpravce>().Rozhrani;
            try
            {
                using (Form okno = new Form())
                using (udajeFakturace udaje = new udajeFakturace())
                {
                    okno.Controls.Add(udaje);
                    okno.Show();
                    Nastav(udaje, "ds", ds);
                    Nastav(udaje, "htEtapy", new Hashtable { { 100, "E100" }, { 200, "E200" }, { 300, "E300" } });
                    Nastav(udaje, "htPKVTyp", new Hashtable());
                    Zavolej(udaje, "nactiJmenaPolozekDoComboBoxu");
                    ComboBox combo = Pole<ComboBox>(udaje, "comboBox3");
                    Assert.Equal(new object[] { "E200", "E300" }, new ArrayList(combo.Items).ToArray());
                    C1.Win.C1FlexGrid.C1FlexGrid grid = Pole<C1.Win.C1FlexGrid.C1FlexGrid>(udaje, "c1FlexGrid2");
                    grid.DataSource = subd;
                    grid.Row = 1;
                    combo.SelectedIndex = 1;
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = spravce;
            }
            Assert.Equal(3, subd.Rows[0]["k_faktura_polozka"]);
        }

        /// <summary>
        /// Hromadné uložení seznamu čerpání (HromadneUkladaniPolozek): řádek převedený jen v seznamu (záporný kód)
        /// založí na serveru položku ZP, jejímž množstvím je fakturované množství období a provedeným provedené.
        /// </summary>
        [Fact]
        public void SeznamCerpani_HromadneUlozeniZalozPolozkuSFakturovanymMnozstvim()
        {
            Server<IZjistovaciProtokol> zp = new Server<IZjistovaciProtokol>();
            DataSet zalozeno = null;
            zp.Odpovedi["VytvorNovouPolozkuZP"] = a => { zalozeno = (DataSet)a[0]; return null; };
            Server<ImodulAspe> aspe = new Server<ImodulAspe>();
            aspe.Odpovedi["OtevriZjistovaciProtokol"] = a => zp.Rozhrani;
            aspe.Odpovedi["VytvorDefaultniVetu"] = a => Radky("mnozstvi provedeno k_zjist_protokol k_polozka", new object[4]);
            DataTable aspeRadky = new DataSet().Tables.Add("aspe");
            aspeRadky.Columns.Add("kod", typeof(int));
            aspeRadky.Columns.Add("k_polozka", typeof(int));
            aspeRadky.Columns.Add("k_zjist_protokol", typeof(int));
            aspeRadky.Columns.Add("mn_fakturovano_obdobi", typeof(decimal));
            aspeRadky.Columns.Add("mn_provedeno_obdobi", typeof(decimal));
            aspeRadky.Rows.Add(-1, 12, 5, 8m, 3m);
            aspeRadky.Rows.Add(40, 13, 5, 1m, 1m);
            using (StromCerpani strom = new StromCerpani { _ImodulAspe = aspe.Rozhrani })
            using (var seznam = new AspeClient.modulRealizace.Controls.SynchroSeznam_proStromCerpani.SynchroSeznamProStromCerpani { hlavni = strom })
            {
                Nastav(seznam, "ds_grid", aspeRadky.DataSet);
                seznam.HromadneUkladaniPolozek();
            }
            Assert.Single(zp.Volani);
            DataRow r = zalozeno.Tables[0].Rows[0];
            Assert.Equal(new object[] { 8m, 3m, 5, 12 }, new[] { r["mnozstvi"], r["provedeno"], r["k_zjist_protokol"], r["k_polozka"] });
        }

        /// <summary>
        /// Valorizační protokol (TvorbaValorizacnihoProtokolu) u LANTABEX: "bez rozlišení investorů" a Další vezme investory
        /// stavby; po upozornění zůstane uživatel na první stránce a výběr investora varianty v comboboxu dá jeho kód.
        /// </summary>
        [Fact]
        public void ValorizacniProtokol_PoBezRozliseniInvestoruVyberInvestoraVariantyDaJehoKod()
        {
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["get_LANTABEX"] = a => true;
            Server<ImodulRealizace> realizace = new Server<ImodulRealizace>();
            realizace.Odpovedi["VratInvestoryZP"] = a => Radky("kod znacka nazev", new object[] { 11, "I1", "První" }, new object[] { 12, "I2", "Druhý" });
            realizace.Odpovedi["VratInvestoraStavby"] = a => Radky("kod znacka nazev", new object[] { 21, "S1", "Stavby" });
            DataSet varianty = Radky("kod", new object[] { 3 });
            varianty.Tables[0].TableName = "Varianta";
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            System.Globalization.CultureInfo kultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("cs-CZ"); // the proposed period is written as d.M.yyyy
            try
            {
                using (modulRealizaceControl hlavni = new modulRealizaceControl { modulRealizace = realizace.Rozhrani })
                using (StromCerpani strom = new StromCerpani { _hlavni = hlavni, _var = new Server<IVarianta>().Rozhrani, _zak = new Server<IZakazka>().Rozhrani, dsTreeCache = varianty })
                using (var frm = new AspeClient.modulRealizace.Akce.TvorbaValorizacnihoProtokolu(strom))
                {
                    Zavolej(frm, "TvorbaValorizacnihoProtokolu_Load", frm, EventArgs.Empty);
                    ComboBox investor = Pole<ComboBox>(frm, "cbInvestor");
                    investor.SelectedIndex = 1;
                    // without a percentage the step is refused after the investors of the building are read
                    Modul027Tests.Hlaseni(() => Zavolej(frm, "wizardControl1_NextClick", frm, new System.ComponentModel.CancelEventArgs()));
                    investor.SelectedIndex = 3;
                    Assert.Equal(12, Pole<int>(frm, "k_investor"));
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
                System.Threading.Thread.CurrentThread.CurrentCulture = kultura;
            }
        }

        /// <summary>
        /// Import ZP (frmImportZP): protokoly vybrané už při načtení (bez úpravy zaškrtávátka) a Další na stránku
        /// objednatelů povolí Dokončit, jinak by import nešel spustit (Zpět je tam skryté).
        /// </summary>
        [Fact]
        public void ImportZP_PredvybraneProtokolyPovoliDokonceniNaStranceObjednatelu()
        {
            ImodulSpravce spravce = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = new Server<ImodulSpravce>().Rozhrani;
            try
            {
                using (modulRealizaceControl hlavni = new modulRealizaceControl { varianta = new Server<IVarianta>().Rozhrani, modulRealizace = new Server<ImodulRealizace>().Rozhrani })
                using (frmImportZP frm = new frmImportZP(hlavni, hlavni.modulRealizace))
                {
                    Nastav(frm, "dsZP", Radky("objednatel obj_popis"));
                    DataSet nahled = Radky("cislo vyber", new object[] { "ZP1", true });
                    var fg = Pole<C1.Win.C1FlexGrid.C1FlexGrid>(frm, "fg");
                    fg.SetDataBinding(nahled.Tables[0], "");
                    fg.Rows[1].UserData = 7; // etapa přiřazená při načtení
                    Pole<AspeClient.modulCiselniky.ucAutoLookUpTextBox>(frm, "ucAutoLookSoubor").likeTextBox.Text = "zp.dcr";
                    var pruvodce = Pole<Crownwood.Magic.Controls.WizardControl>(frm, "wizardControl1");
                    Otevre<Form>(frm.Show); // výběr souboru, který okno otevře při načtení, se zavře
                    pruvodce.NextButton.PerformClick();
                    Assert.Equal(1, pruvodce.SelectedIndex);
                    Assert.True(pruvodce.FinishButton.Enabled);
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = spravce;
            }
        }
}
}
