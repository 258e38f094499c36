using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AspeClient.Rozpocet;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeServer.Jadro;
using StaticFce = AspeClient.Rozpocet.StaticFce;
using Xunit;

namespace AspeTests.Client
{
    public class Modul029Tests
    {
        private static DataSet Radky(string sloupce, params object[][] radky)
        {
            DataTable t = new DataSet().Tables.Add();
            foreach (string s in sloupce.Split(' ')) t.Columns.Add(s, s == "kod" || s.StartsWith("k_") ? typeof(int) : typeof(object));
            foreach (object[] r in radky) t.Rows.Add(r);
            return t.DataSet;
        }

        private const BindingFlags Vse = BindingFlags.NonPublic | BindingFlags.Instance;
        private static object Zavolej(object o, string metoda, params object[] args) => o.GetType().GetMethod(metoda, Vse).Invoke(o, args);
        private static T Pole<T>(object o, string jmeno) => (T)o.GetType().GetField(jmeno, Vse).GetValue(o);
        private static void Nastav(object o, string jmeno, object hodnota) => o.GetType().GetField(jmeno, Vse).SetValue(o, hodnota);

        /// <summary>The budget of variant 3 (r_strom 100) on the stand-in server; the manager stand-in is set for the action.</summary>
        private static Server<IVarianta> NaVariante(Action<Server<IVarianta>> akce)
        {
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["get_KodVety"] = a => 3;
            varianta.Odpovedi["get_KodRStrom"] = a => 100;
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            AktualniV puvodniV = AktualniV.Varianta;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            AktualniV.Varianta = new AktualniV(varianta.Rozhrani);
            try { akce(varianta); } finally { SdileneObjekty.ModulASPESpravce = puvodni; AktualniV.Varianta = puvodniV; }
            return varianta;
        }

        /// <summary>The budget tree with the variant's root node (not yet loaded), selected.</summary>
        private static RozpocetStrom Strom(Form okno)
        {
            RozpocetStrom strom = new RozpocetStrom { Dock = DockStyle.Fill };
            okno.Controls.Add(strom);
            TreeNode koren = strom.Nodes.Add("Varianta");
            koren.Tag = new Uzel(3, 100, -1, TYP_UZLU.Zakazka);
            koren.Nodes.Add("×");
            return strom;
        }

        [Fact]
        public void OtevreniRozpoctu_RozbaleniNactePodVariantouObjektyAPodObjektemStavebniDily()
        {
            // Opening a budget: expanding a branch (TreeViewBeforeExpand → NactiDataDoStromu) puts the
            // server's successors in its place: objects under the variant (milestones 26 left out),
            // building parts (k_typ_uzlu 14) under an object without sub-objects, each with its own "×".
            NaVariante(varianta =>
            {
                Server<IEtapa> objekt = new Server<IEtapa>();
                objekt.Odpovedi["VratDSNasledniku"] = a => a.Length == 1 && (TYP_UZLU)a[0] == TYP_UZLU.StavebniObjekt
                    ? Radky("kod k_vety k_predch k_typ_uzlu znacka nazev", new object[] { 102, 8, 101, 14, "D1", "Zemní práce" })
                    : Radky("kod k_vety k_predch k_typ_uzlu znacka nazev");
                varianta.Odpovedi["VratDSNasledniku"] = a => Radky("kod k_vety k_predch k_typ_uzlu znacka nazev k_teldarel_spp_v",
                    new object[] { 101, 5, 100, 12, "SO01 ", "Hala ", null }, new object[] { 109, 9, 100, 26, "M1", "Milník", null });
                varianta.Odpovedi["VratEtapu"] = a => (int)a[0] == 101 && (int)a[1] == 100 ? objekt.Rozhrani : null;
                using (Form okno = new Form())
                {
                    RozpocetStrom strom = Strom(okno);
                    strom.CreateControl();
                    strom.Nodes[0].Expand();
                    TreeNode so = strom.Nodes[0].Nodes[0];
                    Assert.Equal(new[] { "SO01 - Hala      " }, new[] { so.Text }, StringComparer.Ordinal);
                    Assert.Single(strom.Nodes[0].Nodes);
                    Assert.Equal(new object[] { 5, 101, 100, TYP_UZLU.Objekt }, new object[] { ((Uzel)so.Tag).Kod, ((Uzel)so.Tag).KodRStrom, ((Uzel)so.Tag).KodPredchudceRStrom, ((Uzel)so.Tag).TypUzlu });
                    so.Expand();
                    Assert.Equal("D1 - Zemní práce", so.Nodes[0].Text.TrimEnd());
                    Assert.Equal(102, ((Uzel)so.Nodes[0].Tag).KodRStrom);
                    Assert.Equal("×", so.Nodes[0].Nodes[0].Text);
                }
            });
        }

        [Fact]
        public void HromadnaZmena_TypCenyPolozekPodOznacenymiObjektyJednouKazdou()
        {
            // Bulk change of items (HromadnaZmenaPR, OK → Proved): the items under each marked object
            // (VratNaslednikyObecne) go to the server once each with the column and the picked price kind.
            Server<IVarianta> varianta = NaVariante(v =>
            {
                v.Odpovedi["VratVlastnostiZTabulky"] = a => Radky("kod znacka nazev", new object[] { 4, "T4", "Subdodávka" });
                v.Odpovedi["VratNaslednikyObecne"] = a => (int)a[0] == 5 ? Radky("kod", new object[] { 1 }, new object[] { 2 }) : Radky("kod", new object[] { 2 }, new object[] { 3 });
                using (HromadnaZmenaPR dialog = new HromadnaZmenaPR(TYP_UZLU.OBJ, new ArrayList { 5, 6 }))
                {
                    Assert.True((bool)Zavolej(dialog, "Proved"));
                }
            });
            Assert.Contains("VratNaslednikyObecne(6," + TYP_UZLU.OBJ + ")", varianta.Volani);
            Assert.Contains("HromadnaZmenaPR(" + SdileneObjekty.ClientGuid + ",[1,2,3],typ_ceny,0)", varianta.Volani);
        }

        [Fact]
        public void ParovaniKategorii_JednaPodVybranymUzlemPetVCeleVariante()
        {
            // Category pairing 1 pairs under the selected node (its r_strom code); pairing 5 runs on the
            // whole variant and keeps the server's list of items left unpaired for the message.
            DataSet nedoparovane = Radky("znacka varianta joc znacka_mj suma", new object[] { "A1", "2", 10m, "m3", 1.5m });
            Server<IVarianta> varianta = NaVariante(v =>
            {
                v.Odpovedi["ParovaniKategoriePet"] = a => nedoparovane;
                using (Form okno = new Form())
                {
                    RozpocetStrom strom = Strom(okno);
                    TreeNode polozka = strom.Nodes[0].Nodes.Add("P1");
                    polozka.Tag = new Uzel(40, 140, 100, TYP_UZLU.Polozka);
                    strom.SelectedNode = polozka;
                    Zavolej(strom, "ParovaniKategorJedna");
                    Zavolej(strom, "ParovaniKategorPet");
                    Assert.Same(nedoparovane, typeof(RozpocetStrom).GetField("parovaniKategPet", Vse).GetValue(strom));
                    Assert.True((bool)typeof(RozpocetStrom).GetField("povedlo_se_ParKaregJedna", Vse).GetValue(strom));
                }
            });
            Assert.Contains("ParovaniKategorieJedna(140)", varianta.Volani);
            Assert.Contains("ParovaniKategoriePet()", varianta.Volani);
        }

        [Fact]
        public void ParovaniKategorii_ChybuServeruOkenceOznamiAZavreSe()
        {
            // Category pairing 1, OK (bOK_Click): a server error that carries no inner exception is shown
            // with its own text, and the dialog closes.
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["ParovaniKategorieZatrideniObjekty"] = a => throw new InvalidOperationException("Chyba serveru");
            using (var okno = new AspeClient.SdileneCtrls.Akce.frmParovaniKategZatridAkce1())
            {
                Nastav(okno, "varianta", varianta.Rozhrani);
                okno.Show();
                Assert.Equal(new[] { "Chyba serveru" }, Modul027Tests.Hlaseni(() => Zavolej(okno, "bOK_Click", null, EventArgs.Empty)));
                Assert.False(okno.Visible);
            }
        }

        private static DataTable Limitka()
        {
            // the columns of usp_limitka_sap as frmExportSap shows them
            DataTable dt = new DataTable();
            foreach (string sloupec in new[] { "typ_sap", "znacka_potreby", "mj_angl", "znacka_sap", "mj_sap" })
                dt.Columns.Add(sloupec, typeof(string));
            dt.Columns.Add("mnozstvi", typeof(decimal));
            dt.Columns.Add("mnozstvi_zbyva", typeof(decimal));
            return dt;
        }

        [Fact]
        public void SapExport_ZapiseJenPotrebySPrevodemASouhlasnouMJ()
        {
            // SAP export (frmExportSap → Varianta.SapExport): a need without a SAP code (bit 2) or with
            // another unit than SAP's (bit 4) is logged, not written; the rest goes out one line each.
            DataTable dt = Limitka();
            dt.Rows.Add("M", "CEM1", "kg", "100200", "KG", 12.5m, 0m);
            dt.Rows.Add("M", "PIS2", "t", "", "", 3m, 3m);
            dt.Rows.Add("S", "ZED3", "m2", "300400", "m3", 8m, 8m);
            StringWriter sw = new StringWriter();
            string logLim = "", logMJ = "";

            int chyba = Varianta.SapZapisLimitku(sw, "NO1", dt, ref logLim, ref logMJ, false);

            Assert.Equal(2 | 4, chyba);
            Assert.Equal("NO1\tM\t100200\t12.5\tKG" + System.Environment.NewLine, sw.ToString());
            Assert.Contains("PIS2", logLim);
            Assert.Contains("ZED3", logMJ);
        }

        [Fact]
        public void SapExport_SeZbyvajicimMnozstvimVynechaVycerpanePotreby()
        {
            // "zbývající množství": the remaining quantity is exported, and a fully drawn need is left out.
            DataTable dt = Limitka();
            dt.Rows.Add("M", "CEM1", "kg", "100200", "KG", 12.5m, 0m);
            dt.Rows.Add("S", "ZED3", "m2", "300400", "M2", 8m, 2m);
            StringWriter sw = new StringWriter();
            string logLim = "", logMJ = "";

            Assert.Equal(0, Varianta.SapZapisLimitku(sw, "NO1", dt, ref logLim, ref logMJ, true));
            Assert.Equal("NO1\tS\t300400\t2\tM2" + System.Environment.NewLine, sw.ToString());
        }

        [Fact]
        public void ExportRozpoctu_VolbyDialoguJdouServeruAJehoBalikSeRozbaliDoSouboru()
        {
            // Export of the budget (frmExp_v8 → ExportVratZabalenaData): the dialog's choices make the
            // server's export settings; the package the server returns is unpacked into the chosen file.
            NaVariante(varianta =>
            {
                varianta.Odpovedi["ProvedPrikazVracejiciData"] = a => Radky("kod k_predch znacka nazev", new object[] { 101, 100, "SO01", "Hala" });
                using (var dialog = new AspeClient.Rozpocet.HromadneAkce.frmExp_v8())
                {
                    dialog.Init(varianta.Rozhrani, new ImageList(), false, false, false, Transformace.Nedefinovana, false);
                    T Prvek<T>(string jmeno) => (T)dialog.GetType().GetField(jmeno, Vse).GetValue(dialog);
                    Prvek<RadioButton>("radioButton3").Checked = true;
                    Prvek<CheckBox>("checkBox2").Checked = true;
                    var volby = (global::AspeSdilene.Struct.KONFIGURACE_EXPORTU8)Zavolej(dialog, "SestavNastaveniVoleb");
                    Assert.Equal(new object[] { global::AspeSdilene.Struct.VOLBY_EXPORTU8.VE_SDMH_STANDARDNI, false, true, false }, new object[] { volby.ve, volby.bez_rozpadu, volby.bez_koeficientu, volby.zafixovat_OC });

                    MemoryStream balik = new MemoryStream();
                    using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(balik) { IsStreamOwner = false })
                    {
                        zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("rozpocet.xml"));
                        byte[] data = System.Text.Encoding.UTF8.GetBytes(new string('x', 5000) + "<rozpocet/>");
                        zip.Write(data, 0, data.Length);
                    }
                    MemoryStream soubor = new MemoryStream();
                    Assert.True((bool)Zavolej(dialog, "odzipuj", new MemoryStream(balik.ToArray()), soubor));
                    Assert.EndsWith("x<rozpocet/>", System.Text.Encoding.UTF8.GetString(soubor.ToArray()));
                    Assert.Equal(5011, soubor.Length);
                }
            });
        }

        [Fact]
        public void ExportRozpoctu_KorenKategoriiSPredchudcem0JdeDoSouboruIsPodkategorii()
        {
            // Export of the budget (ExportRozpoctuV8_v2): the numbering pass counts a category with
            // k_predch 0 as a root; when such a root is marked for export, the file carries it and
            // its whole subtree.
            DataSet ds = new DataSet();
            DataTable kategorie = ds.Tables.Add("c_kategorie");
            kategorie.Columns.Add("kod", typeof(int));
            kategorie.Columns.Add("k_predch", typeof(int));
            kategorie.Columns.Add("exportovat", typeof(int));
            kategorie.Columns.Add("kod_root", typeof(int));
            kategorie.Columns.Add("znacka", typeof(string));
            kategorie.Columns.Add("nazev", typeof(string));
            kategorie.Rows.Add(1, 0, 1, null, "K1", "Stavby");
            kategorie.Rows.Add(2, 1, 0, null, "K11", "Mosty");

            var export = (ExportRozpoctuV8_v2)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ExportRozpoctuV8_v2));
            Zavolej(export, "VytvorPodvetveKategorii", ds, 0);
            Zavolej(export, "OznacKExportuCelouKategorii", ds);
            StringWriter text = new StringWriter();
            var xml = new System.Xml.XmlTextWriter(text);
            xml.WriteStartElement("Kategorie");
            Zavolej(export, "ExportKategorie", xml, ds, null);
            xml.WriteEndElement();
            xml.Flush();

            Assert.Contains("<id_kategorie>K1</id_kategorie>", text.ToString());
            Assert.Contains("<id_kategorie>K11</id_kategorie>", text.ToString());
        }

        [Fact]
        public void CenaPolozky_ZaokrouhleniNaMistaJOCJakoServer()
        {
            // Editing an item (ucPRUdaje, ucPRTabCenX): the unit price in the variant's currency is
            // rounded to the variant's JOC places by the same rule as the server's recalculation
            // (Roundy.RoundNorm(d, places)): halves go up.
            foreach (decimal cena in new[] { 2.345m, 2.344m, 10.0005m, -2.345m, 0m })
                foreach (int mist in new[] { 0, 2, 3 })
                    Assert.Equal(Roundy.RoundNorm(cena, mist), StaticFce.RoundNorm1(cena, mist));
            Assert.Equal(2.35m, StaticFce.RoundNorm1(2.345m, 2));
            Assert.Equal(12.346m, StaticFce.RoundNorm1(12.3455m, 3));
        }

        [Fact]
        public void CenaPolozky_PrazdnaBunkaJeNula()
        {
            // Price and quantity cells of the item form and its breakdown tree may be empty (DBNull,
            // null): they count as 0; a boxed number keeps its value.
            Assert.Equal(0m, StaticFce.O2D(System.DBNull.Value));
            Assert.Equal(0m, StaticFce.O2D(null));
            Assert.Equal(12.5m, StaticFce.O2D(12.5m));
            Assert.Equal(3m, StaticFce.O2D(3));
            // two places, half away from zero (the shared RoundNorm the form also uses)
            Assert.Equal(-2.35m, StaticFce.RoundNorm(-2.345m));
        }

        [Fact]
        public void NahrazeniVadnychPKV_TlacitkoVyberuJeVeSloupciNovehoKodu()
        {
            // Replacing broken calculation-formula types (ucPRUdaje → frmNahrazeniVadnychPKV): the grid
            // shows the old and the new mark side by side, and the "..." picker sits on the column of
            // the new code, which is the one flex1_CellButtonClick opens the picker for.
            using (var dialog = new AspeClient.Rozpocet.Oceneni.frmNahrazeniVadnychPKV())
            {
                DataTable zameny = new DataTable();
                zameny.Columns.Add("kod_stara", typeof(int));
                zameny.Columns.Add("kod_nova", typeof(int));
                zameny.Columns.Add("znacka_stara", typeof(string));
                zameny.Columns.Add("znacka_nova", typeof(string));
                zameny.Columns.Add("pouzit", typeof(bool));
                zameny.Rows.Add(5, 7, "PKV5", "PKV7", true);
                Nastav(dialog, "dtZameny", zameny);
                Zavolej(dialog, "NastaveniFlexe");
                var flex = Pole<C1.Win.C1FlexGrid.C1FlexGrid>(dialog, "flex1");
                Assert.Equal(new[] { "znacka_stara", "znacka_nova", "kod_nova" }, new[] { flex.Cols[2].Name, flex.Cols[3].Name, flex.Cols[4].Name });
                Assert.Equal("...", flex.Cols[4].ComboList);
                Assert.Equal("kod_stara", flex.Cols[1].Name);
            }
        }

        [Fact]
        public void OceneniAUER_VariantaSTeckouBezZnackyPolozky()
        {
            // Pricing by an AUER sheet: the variant of an item row is taken from the last bracket of
            // its long text; the item mark before the variant is cut off, so "[5A9.e.1]" of item 5A9
            // gives the variant "e.1" (MazatVariantuPolozkyVCeste then strips it from the path).
            var okno = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(AspeClient.Rozpocet.Oceneni.frmOceneniAUER));
            Assert.Equal("e.1", Zavolej(okno, "VratimVariantu", "[X]\\[5A9.e.1]", "5A9"));
            Assert.Equal("e", Zavolej(okno, "VratimVariantu", "[X]\\[5A9.e]", "5A9"));
        }

        [Fact]
        public void ZamenaPolozekKalkulace_PrvekBezVariantyZavreOknoBezChyby()
        {
            // Replacing calculation items (Zamena_pol_kal) for an element with no variant above
            // it: the form closes itself in its constructor without initialising, so the tree's
            // command shows nothing.
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratGParam"] = a => Radky("archiv_db", new object[] { DBNull.Value });
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                Server<IPrvek> prvek = new Server<IPrvek>();
                var frm = new AspeClient.Rozpocet.PS.Zamena_pol_kal(prvek.Rozhrani, null);
                Assert.True(frm.IsDisposed);
            }
            finally { SdileneObjekty.ModulASPESpravce = puvodni; }
        }

        [Fact]
        public void StromRozpoctu_KoleckoAPosuvnikBezVybranehoUzlu()
        {
            // Scrolling the budget tree (RozpocetStrom.WndProc) by the mouse wheel or a scroll bar
            // arrow while no node is selected: the grid follows and nothing is synchronised.
            using (Form okno = new Form())
            {
                RozpocetStrom strom = Strom(okno);
                strom.CreateControl();
                strom.SelectedNode = null;
                MethodInfo wndProc = typeof(RozpocetStrom).GetMethod("WndProc", Vse);
                foreach (Message zprava in new[] { Message.Create(strom.Handle, 0x020A, (IntPtr)(-120 << 16), IntPtr.Zero), Message.Create(strom.Handle, 0x0115, (IntPtr)1, IntPtr.Zero) })
                    wndProc.Invoke(strom, new object[] { zprava });
                Assert.Null(strom.SelectedNode);
            }
        }
        [Fact]
        public void SapImport_KodSeDvemaVetamiVDatabaziSeUlozenimNahradiNeztrati()
        {
            // Import from SAP (InsertData): a material code held by two database rows and listed in
            // the file marks both as matched; saving deletes them and adds one new row for the code.
            DataSet Sap(params object[][] radky)
            {
                DataTable t = new DataSet().Tables.Add();
                t.Columns.Add("kod", typeof(int));
                foreach (string s in new[] { "znacka", "nazev", "razitko", "mj" }) t.Columns.Add(s, typeof(string));
                foreach (object[] r in radky) t.Rows.Add(r);
                t.AcceptChanges();
                return t.DataSet;
            }
            Server<IImportHelper> helper = new Server<IImportHelper>();
            helper.Odpovedi["VratDataTabulky"] = a => (string)a[0] == "v_hmoty_sap"
                ? Sap(new object[] { 1, "H1", "Beton", "x", "m3" }, new object[] { 2, "H1", "Beton", "x", "m3" })
                : Sap();
            Server<ImodulRozpocet> modul = new Server<ImodulRozpocet>();
            modul.Odpovedi["get_VratImportHelper"] = a => helper.Rozhrani;
            ImodulRozpocet puvodni = modulRozpocetControl.modulRozpocet;
            modulRozpocetControl.modulRozpocet = modul.Rozhrani;
            try
            {
                using (var import = new AspeClient.Rozpocet.SAP.InsertData())
                {
                    Nastav(import, "JmenoSouboru", "sap.txt");
                    Zavolej(import, "ZadaniData", "H1|Beton C25|m3");
                    Modul027Tests.Hlaseni(() => Zavolej(import, "ulozeni_Click", import, EventArgs.Empty));
                }
            }
            finally { modulRozpocetControl.modulRozpocet = puvodni; }

            string smazane = "", zalozene = "";
            foreach (object[] volani in helper.Argumenty)
                foreach (DataRow r in volani[1] is DataSet ds ? ds.Tables[0].Select("", "kod") : new DataRow[0])
                {
                    if ((string)volani[0] == "SmazVety") smazane += " " + r["kod"];
                    if ((string)volani[0] == "ZalozNovouVetu") zalozene += " " + r["znacka"] + "/" + r["nazev"];
                }
            Assert.Equal(" 1 2", smazane);
            Assert.Equal(" H1/Beton C25", zalozene);
        }

        [Fact]
        public void SouhrnCenSD_PrazdneCastkyPoZaznamuSCastkamiVynulujiVsechnaPole()
        {
            // Summary of a building part's prices (ucSDCenySouhrn.DoplnUdaje): a record without
            // amounts after one with amounts resets every box, the change-order, contract and
            // percentage boxes too; a missing data set resets them as well.
            DataSet ds = new DataSet();
            ds.Tables.Add();
            DataTable castky = ds.Tables.Add();
            foreach (string s in "cena_oc cena_DPH cena_oc_dph cena_cerpano cena_zbyva_cerpat cena_zbv cena_zbv_procento cena_cerpano_procento cena_dle_SoD".Split(' '))
                castky.Columns.Add(s, typeof(decimal));
            castky.Rows.Add(100m, 21m, 121m, 40m, 60m, 15m, 15m, 40m, 90m);
            ds.Tables.Add().Columns.Add("mena", typeof(string));
            ds.Tables[2].Rows.Add("CZK");
            using (var souhrn = new AspeClient.Rozpocet.ucUdaje.SD.ucSDCenySouhrn())
            {
                souhrn.DoplnUdaje(ds);
                Assert.Equal(90m, Convert.ToDecimal(souhrn.c1txtSOD.Value));
                castky.Rows.Clear();
                souhrn.DoplnUdaje(ds);
                Assert.Equal(new[] { 0m, 0m, 0m, 0m }, Array.ConvertAll(new object[] { souhrn.c1txtZBV.Value, souhrn.c1txtZBVProc.Value, souhrn.c1txtCerpProc.Value, souhrn.c1txtSOD.Value }, Convert.ToDecimal));
                souhrn.c1txtSOD.Value = 90m;
                souhrn.DoplnUdaje(null);
                Assert.Equal(0m, Convert.ToDecimal(souhrn.c1txtSOD.Value));
            }
        }

        /// <summary>
        /// Loads the cover sheet (ucSouhrnRozpSD.ZobrazAktualniData) of a stored building part
        /// under object 5 of variant 3, priced with overheads; its summary line has formula 11
        /// with the order's coefficient K1. Returns the coefficients that reach the calculation.
        /// </summary>
        private static DataRow[] KoeficientyKrycihoListuSD()
        {
            DataRow[] koef = null;
            NaVariante(varianta =>
            {
                var spravce = (Server<ImodulSpravce>)System.Runtime.Remoting.RemotingServices.GetRealProxy(SdileneObjekty.ModulASPESpravce);
                spravce.Odpovedi["VratGParam"] = a => Radky("typ_firmy", new object[] { (byte)0 });
                Server<IUtvar> utvar = new Server<IUtvar>();
                utvar.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.UTVAR;
                Server<IZakazka> zakazka = new Server<IZakazka>();
                zakazka.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.ZAKAZKA;
                zakazka.Odpovedi["get_Parent"] = a => utvar.Rozhrani;
                varianta.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Varianta;
                varianta.Odpovedi["get_Parent"] = a => zakazka.Rozhrani;
                varianta.Odpovedi["VratSazbyZeZakazky"] = a => new double[] { 0, 0, 0 };
                Server<IEtapa> objekt = new Server<IEtapa>();
                objekt.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Objekt;
                objekt.Odpovedi["get_KodVety"] = a => 5;
                objekt.Odpovedi["get_Parent"] = a => varianta.Rozhrani;
                Server<IStavebniDil> sd = new Server<IStavebniDil>();
                sd.Odpovedi["get_TypPrvku"] = a => TYP_UZLU.Stavebni_dil;
                sd.Odpovedi["get_KodRStrom"] = a => 102;
                sd.Odpovedi["get_KodPredchudceRStrom"] = a => 101;
                sd.Odpovedi["get_Parent"] = a => objekt.Rozhrani;

                DataSet vzorceAKoef = Radky("kod vzorec k_psr", new object[] { 11, "K1*2", 1 });
                vzorceAKoef.Tables[0].TableName = "r_sr_vzorce";
                DataTable r_sr_koef = Radky("typ_vety k_vety k_vzorec znacka koef", new object[] { (byte)0, DBNull.Value, 11, "K1", 1.5m }).Tables[0];
                r_sr_koef.DataSet.Tables.Remove(r_sr_koef);
                r_sr_koef.TableName = "r_sr_koef";
                vzorceAKoef.Tables.Add(r_sr_koef);
                DataTable hodnoty = vzorceAKoef.Tables.Add("r_sr_hodnoty");
                hodnoty.Columns.Add("k_typ_sr", typeof(int));
                foreach (string sloupec in "nc oc oc_mena zaklad1 zaklad2 zaklad3".Split(' ')) hodnoty.Columns.Add(sloupec, typeof(decimal));
                Server<ImodulAspe> aspe = new Server<ImodulAspe>();
                aspe.Odpovedi["VratVlastnostiZTabulky"] = a => (string)a[0] == "c_sr_pol"
                    ? Radky("kod k_predch k_typ_sr setrid vzorec typ_vypoctu", new object[] { 1, DBNull.Value, 7, 1, "K1*2", 0 })
                    : Radky("znacka nazev k_ikona", new object[] { "R", "Režie", DBNull.Value });
                aspe.Odpovedi["VratVzorceAKoefSRProVariantu2"] = a => vzorceAKoef;
                ImodulAspe puvodniAspe = AspeClient.modulAspe.GlobalObj.modulAspeI;
                System.Globalization.NumberFormatInfo puvodniNfi = AspeClient.modulAspe.GlobalObj.nfi;
                AspeClient.modulAspe.GlobalObj.modulAspeI = aspe.Rozhrani;
                AspeClient.modulAspe.GlobalObj.nfi = new System.Globalization.NumberFormatInfo();
                try
                {
                    // The part's data control (its designer resources are not in this build) holds only what
                    // the cover sheet reads from it.
                    var udaje = (AspeClient.Rozpocet.ucUdaje.ucSDudaje)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(AspeClient.Rozpocet.ucUdaje.ucSDudaje));
                    GC.SuppressFinalize(udaje);
                    udaje.AktVarianta = varianta.Rozhrani;
                    using (var souhrn = new AspeClient.Rozpocet.ucUdaje.SD.ucSouhrnRozpSD())
                    {
                        udaje.uzelVybrane = new Uzel(8, 102, 101, TYP_UZLU.Stavebni_dil);
                        udaje.uzelPredchVybrane = new Uzel(5, 101, 100, TYP_UZLU.Objekt);
                        Nastav(udaje, "m_Aktualni_IPrvek", sd.Rozhrani);
                        udaje._typCenyVar = TypCeny_Varianta.RezijniCena;
                        udaje._KodObjektu = 5;
                        souhrn._hlavni = udaje;
                        souhrn.AllDataSR.hlavni = udaje;
                        souhrn._iKod_do_C_SR_SEZNAM = 1;
                        for (int sloupec = 8; sloupec <= 10; sloupec++) souhrn.sR_Control1.FlexGrid1[0, sloupec] = "Sazba";
                        souhrn.ZobrazAktualniData();
                        koef = souhrn.AllDataSR._vypocetDataSetSR.r_sr_koef.Select();
                    }
                }
                finally { AspeClient.modulAspe.GlobalObj.modulAspeI = puvodniAspe; AspeClient.modulAspe.GlobalObj.nfi = puvodniNfi; }
            });
            return koef;
        }

        [Fact]
        public void KryciListSD_KoeficientZakazkyDojdeDoVypoctu()
        {
            // Cover sheet of a building part: climbing from the part up to the order, the order's
            // coefficient reaches the calculation, and the climb stops at the order.
            DataRow[] koef = KoeficientyKrycihoListuSD();
            Assert.Contains(koef, r => (string)r["znacka"] == "K1" && (decimal)r["koef"] == 1.5m);
        }

        [Fact]
        public void KryciListSD_KoeficientZakazkyJenJednouPresViceUrovni()
        {
            // Cover sheet of a building part: the order's coefficient, taken at the part and again
            // at the variant on the way up, reaches the calculation once.
            DataRow[] koef = KoeficientyKrycihoListuSD();
            Assert.Single(koef);
        }

        [Fact]
        public void ZalozkyUdaju_VlozeniPrvniZalozkyDoPrazdnehoOvladace()
        {
            // TabControlEx.VlozTab on a control without pages (SelectedIndex -1) inserts the page.
            using (var zalozky = new AspeClient.Rozpocet.ucUdaje.TabControlEx())
            {
                TabPage tp = new TabPage("Údaje");
                zalozky.VlozTab(0, tp);
                Assert.Same(tp, zalozky.TabPages[0]);
            }
        }

        [Fact]
        public void ZalozkyUdaju_VlozeniZalozkyNaZadaneMisto()
        {
            // TabControlEx.VlozTab with a position other than the selected page inserts the page
            // at that position and selects it.
            using (var zalozky = new AspeClient.Rozpocet.ucUdaje.TabControlEx())
            {
                zalozky.TabPages.AddRange(new[] { new TabPage("A"), new TabPage("B"), new TabPage("C") });
                zalozky.SelectedIndex = 0;
                TabPage tp = new TabPage("Údaje");
                zalozky.VlozTab(2, tp);
                string poradi = "";
                foreach (TabPage t in zalozky.TabPages) poradi += " " + t.Text;
                Assert.Equal(" A B Údaje C", poradi);
                Assert.Same(tp, zalozky.SelectedTab);
            }
        }

        [Fact]
        public void SapExport_StrankaMaterialuSKodemDvakratVKataloguNespadne()
        {
            // SAP export wizard (frmExportSap): the material page is loaded on entry also for a plan-only
            // export; an ERP code held by two catalogue rows must not throw.
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["VratVlastnostiZTabulky"] = a => Radky("kod znacka nazev mj",
                new object[] { 1, "100200", "Beton", "m3" }, new object[] { 2, "100200", "Beton", "m3" });
            using (var pruvodce = new AspeClient.Rozpocet.sap.frmExportSap())
            {
                Nastav(pruvodce, "varianta", varianta.Rozhrani);
                Zavolej(pruvodce, "wizardControl1_WizardPageEnter", Pole<object>(pruvodce, "wizardPage5"), Pole<object>(pruvodce, "wizardControl1"));
            }
            Assert.Contains("SAPVratPrevodHmot(0)", varianta.Volani);
        }

        [Fact]
        public void HromadnaZmenaObjektu_ZaskrtnutiSPPOdemkneVyberPrvku()
        {
            // Bulk change of objects: ticking the SPP checkbox (the element is changed only when it is
            // ticked) unlocks the element lookup and its button, unticking locks it again, as with the
            // form's other checkboxes.
            NaVariante(varianta =>
            {
                var spravce = (Server<ImodulSpravce>)System.Runtime.Remoting.RemotingServices.GetRealProxy(SdileneObjekty.ModulASPESpravce);
                spravce.Odpovedi["VratVariantu"] = a => varianta.Rozhrani;
                spravce.Odpovedi["VratGParam"] = a => Radky("typ_firmy", new object[] { (byte)0 });
                Server<IZakazka> zakazka = new Server<IZakazka>();
                zakazka.Odpovedi["VratVlastnosti"] = a => Radky("typ_pozastavka pozastavka_p cerpani_dodatku", new object[] { true, 0m, 0 });
                varianta.Odpovedi["get_Parent"] = a => zakazka.Rozhrani;
                varianta.Odpovedi["VratVlastnost"] = a => DBNull.Value;
                varianta.Odpovedi["get_KalkVzorec"] = a => new Server<IKalkulacniVzorec>().Rozhrani;
                Server<Iza3dovac> zatrideni = new Server<Iza3dovac>();
                zatrideni.Odpovedi["ExistujiVazbyProZa3deni"] = a => true;
                varianta.Odpovedi["get_VratZa3dovac"] = a => zatrideni.Rozhrani;
                using (var dialog = new AspeClient.Rozpocet.Oceneni.HromadnaZmenaObjektu(TYP_UZLU.Varianta, 3))
                {
                    CheckBox spp = Pole<CheckBox>(dialog, "cbSPP");
                    spp.Checked = true;
                    Assert.False(dialog.ucAutoLookPrvky.ReadOnly);
                    spp.Checked = false;
                    Assert.True(dialog.ucAutoLookPrvky.ReadOnly);
                }
            });
        }

        [Fact]
        public void SeznamRozpoctu_DvojklikNaRadekPoKliknutiNaZahlaviOtevreUdaje()
        {
            // The budget list (dgRozpocet): a click on a column header (sorting) and then a
            // double-click on a data row opens the detail tab.
            using (Form okno = new Form())
            using (modulRozpocetControl modul = new modulRozpocetControl { Dock = DockStyle.Fill })
            {
                okno.Controls.Add(modul);
                okno.CreateControl();
                modul.TabControlHlavni = modul.tcPravy;
                DataGridView grid = Pole<DataGridView>(modul, "dgRozpocet");
                grid.Columns.Add("znacka", "Značka");
                grid.Rows.Add("A1");
                modul.TabControlHlavni.SelectedTab = modul.tpRozpocetSeznam;
                Rectangle zahlavi = grid.GetCellDisplayRectangle(0, -1, false), radek = grid.GetCellDisplayRectangle(0, 0, false);
                Zavolej(modul, "dgRozpocet_MouseUp", grid, new MouseEventArgs(MouseButtons.Left, 1, zahlavi.X + 2, zahlavi.Y + 2, 0));
                Zavolej(modul, "dgRozpocet_MouseUp", grid, new MouseEventArgs(MouseButtons.Left, 1, radek.X + 2, radek.Y + 2, 0));
                Zavolej(modul, "dgRozpocet_DoubleClick", grid, EventArgs.Empty);
                Assert.Same(modul.tpRozpocetUdaje, modul.TabControlHlavni.SelectedTab);
            }
        }

        [Fact]
        public void RozbalovaciStromSRInv_JenSVariantouUkazeInvestorskyRozpocetVarianty()
        {
            // The investor-budget drop-down made with the variant alone (DropDownT4Inv(var)) shows
            // the tree of the variant's own investor budget (k_sr_inv) instead of failing on a null key.
            Server<IVarianta> varianta = new Server<IVarianta>();
            varianta.Odpovedi["VratVlastnost"] = a => (string)a[0] == "k_sr_inv" ? (object)7 : DBNull.Value;
            varianta.Odpovedi["VratUdajeStromSRInv2"] = a => Radky("kod k_predch k_ikona znacka nazev typ_vypoctu", new object[] { 1, null, null, "A", "Stavba", (byte)1 }).Tables[0];
            Server<ImodulCiselnik> ciselnik = new Server<ImodulCiselnik>();
            ciselnik.Odpovedi["VratPoleDistinctHodnot"] = a => new ArrayList();
            Server<ImodulSpravce> spravce = new Server<ImodulSpravce>();
            spravce.Odpovedi["VratModulCiselnikSRTypy"] = a => ciselnik.Rozhrani;
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                using (var strom = new AspeClient.SdileneCtrls.CombaPKVaSR.DropDownT4Inv(varianta.Rozhrani))
                    Assert.Equal("[A] - Stavba", strom.treeView1.Nodes[0].Text);
            }
            finally { SdileneObjekty.ModulASPESpravce = puvodni; }
            Assert.Contains("VratUdajeStromSRInv2(7,0)", varianta.Volani);
        }
    }
}
