using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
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
    }
}
