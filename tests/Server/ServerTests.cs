/*
 * Checks server-side behaviour that can run with no SQL Server, no hardware key and no running
 * server process. Objects are often made with FormatterServices.GetUninitializedObject, so their
 * constructors never run, and private fields and methods are reached through reflection. Tests
 * that need a calling client put an AspeStorage with a new ClientGuid into the "ASPE" CallContext
 * slot. Those tests, and the ones that change static state such as Bezici_uzivatele, undo their
 * changes in finally blocks so later tests see the original state.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Remoting.Messaging;
using System.IO;
using System.Xml;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer;
using AspeServer.Jadro;
using AspeServer.Jadro.Planovac;
using Xunit;

namespace AspeTests.Server
{
    public class ServerTests
    {
        [Fact]
        public void IkonaATextyTraye_SeCtouZAspeServerResource()
        {
            // StartApp builds the tray icon and menu from AspeServerResource.resource_MF.
            Assert.NotNull(Resource.VratIkonu("resource_MF", "Aspe"));
            // Menu texts are looked up by a STRINGS key in the same resource as the icon.
            Assert.Equal("Konec běhu", Resource.VratString("resource_MF", STRINGS.menu_konecBehu));
            // An unknown key yields null rather than an exception.
            Assert.Null(Resource.VratString("resource_MF", "nic_takoveho"));
        }

        [Fact]
        public void DotazBezSqlServeru_HlasiNepripojenoKSQLDB()
        {
            // No SQL Server runs here: the first call that needs the database ends in the code's
            // own NepripojenoKSQLDB error (port 1 of this machine does not answer).
            SpravceTabulek tabulky = new SpravceTabulek("127.0.0.1,1", "aspe_master", "", "", "SQL");
            AspeException e = Assert.Throws<AspeException>(() => tabulky.VratStoredParams("usp_SeznamFirem"));
            Assert.Equal(ErrorID.NepripojenoKSQLDB, e.ID);
            // Both the error ID and the start of the Czech message are fixed.
            Assert.StartsWith("Server není připojen k databázi", e.Message);
        }

        [Fact]
        public void VolbyImportuDZ_CenovaUrovenBezTabulkyCu_Selze()
        {
            // The price-level import (co = 2) comes with its "cu" table; options without it are
            // refused instead of going on with a default new price level.
            DataSet volby = new DataSet();
            DataTable dz = volby.Tables.Add("dz");
            dz.Columns.Add("co", typeof(int));
            dz.Columns.Add("kod", typeof(int));
            // The single option row asks for co = 2 with kod 5, but the set has no "cu" table.
            dz.Rows.Add(2, 5);
            using (StreamWriter log = new StreamWriter(new MemoryStream()))
            {
                // Any exception type passes, and the log writes only to memory.
                Assert.ThrowsAny<Exception>(() => new VolbyImportu(volby, log));
            }
        }

        [Fact]
        public void SeznamKoduProSql_TypovyBajtHodnotyANull()
        {
            // The constructor argument is passed as the code stands, and the same instance
            // collects all three values.
            SQLIntListCreator list = new SQLIntListCreator(1);
            list.AddValue(5);
            // The casts to object pick the object overload, which must accept DBNull and the
            // numeric string "7".
            list.AddValue((object)DBNull.Value);
            list.AddValue((object)"7");
            byte[] data = list.GetList();
            // The whole encoded buffer is compared byte for byte, so any change in its layout
            // fails the test.
            Assert.Equal(new byte[] { 0x65, 5, 0, 0, 0, 0, 0, 0, 0x80, 7, 0, 0, 0 }, data);
        }

        [Fact]
        public void HodnotaDoSql_FloatAMilisekundy()
        {
            // HodnotaNaString builds the SQL literals of the batch scripts (ZalozNovouVetuDoDavky2).
            SpravceTabulek tabulky = new SpravceTabulek("127.0.0.1,1", "aspe_master", "", "", "SQL");
            // A float is written with a dot as the decimal separator.
            Assert.Equal("1.5", tabulky.HodnotaNaString(1.5f, typeof(float)));
            // The date literal is quoted, the month and day have no leading zeros, and the
            // milliseconds keep three digits ("005").
            Assert.Equal("'2024-3-15 10:20:30.005'", tabulky.HodnotaNaString(new DateTime(2024, 3, 15, 10, 20, 30, 5), typeof(DateTime)));
        }

        [Fact]
        public void SeznamKoduProSql_HodnotuRovnouZnackeNullOdmitne()
        {
            // int.MinValue is rejected with BadLuckArgumentException as soon as it is added.
            Assert.Throws<BadLuckArgumentException>(() => new SQLIntListCreator().AddValue(int.MinValue));
        }

        [Fact]
        public void ImportDZ_NovyDruhNakladuPolozkyDostaneTypPodlePrvku()
        {
            // Import of a price database: the <pkv> of a material item names a cost type that the
            // package does not hold yet, so a c_kv_typy row is cloned from template row 0, which
            // already carries a type.
            CallContext.SetData("ASPE", new AspeStorage { ClientGuid = Guid.NewGuid().ToString() });
            // dz stays null if the constructor throws, so the finally block resets it only when it
            // exists.
            modulDatoveZakladny dz = null;
            try
            {
                dz = new modulDatoveZakladny();
                DataSet dsDZ = new DataSet();
                DataTable typy = dsDZ.Tables.Add("c_kv_typy");
                typy.Columns.Add("kod", typeof(int));
                typy.Columns.Add("znacka", typeof(string));
                typy.Columns.Add("typ_ciselniku", typeof(byte));
                // Template row 0 has kod 0, no znacka and typ_ciselniku 3, and the new cost type
                // is cloned from it.
                typy.Rows.Add(0, DBNull.Value, (byte)3);
                // The private dsDZ field gets the prepared set in place of data loaded from a
                // database.
                typeof(modulDatoveZakladny).GetField("dsDZ", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dz, dsDZ);
                // The overload is chosen by its (string, string, int) parameters, since the name
                // alone could be ambiguous.
                MethodInfo import = typeof(modulDatoveZakladny).GetMethod("_importDZ", BindingFlags.NonPublic | BindingFlags.Instance,
                    null, new[] { typeof(string), typeof(string), typeof(int) }, null);

                // Importing "HMOTY" for c_pkv_hmota returns 1 and appends a second row with that
                // znacka and typ_ciselniku 2, not the template's 3.
                Assert.Equal(1, import.Invoke(dz, new object[] { "HMOTY", "c_pkv_hmota", 0 }));
                Assert.Equal("HMOTY", typy.Rows[1]["znacka"]);
                Assert.Equal((byte)2, typy.Rows[1]["typ_ciselniku"]);
            }
            finally
            {
                if (dz != null)
                    dz.ImportBezi = false;
                CallContext.FreeNamedDataSlot("ASPE");
            }
        }

        [Fact]
        public void LicenceModulu_BezHwKliceSeNepovoli()
        {
            // No hardware key on this machine: no module licence is granted.
            Licence licence = new Licence();
            // Signing in to the ASPE module fails, and afterwards no user code is recorded for it.
            Assert.False(licence.PrihlasDoModulu(ModulyHWKlice.ASPE, "firma - jan", 1));
            Assert.Empty(licence.KodyPrihlasenychUzivatelu((int)ModulyHWKlice.ASPE));
        }

        [Fact]
        public void ReferencePrvku_ZmenuJinehoUzivateleHlasiJednou()
        {
            Licence licence = new Licence();
            // Users 1 and 2 both register on the same Varianta element 10 (last argument 3).
            licence.REF_PrihlasUzivaka(10, TYP_UZLU.Varianta, 1, 3);
            licence.REF_PrihlasUzivaka(10, TYP_UZLU.Varianta, 2, 3);
            // User 2 is recorded as the one who changed the element.
            licence.REF_NastavUzivateleJakoMenice(10, TYP_UZLU.Varianta, 2, 3, ZMENA_PRVKU.ZMENEN);
            // User 1 sees the change on the first query, and a second query returns NIC, so the
            // report is given only once.
            Assert.Equal(ZMENA_PRVKU.ZMENEN, licence.REF_JeZmena(10, TYP_UZLU.Varianta, 1, 3));
            Assert.Equal(ZMENA_PRVKU.NIC, licence.REF_JeZmena(10, TYP_UZLU.Varianta, 1, 3));
            // The user who made the change is never told about it.
            Assert.Equal(ZMENA_PRVKU.NIC, licence.REF_JeZmena(10, TYP_UZLU.Varianta, 2, 3));
        }

        [Fact]
        public void ImportXml_VymeraMMR_CteVsechnyRadkyBezMezer()
        {
            // MMR "vymera" whose attribute-only VYMERA rows follow each other without whitespace.
            XmlTextReader xRead = CteckaNaPrvnimPrvku("<vymera><VYMERA Typ=\"N\" Popis=\"zaklad\" Vyraz=\"2*3\"/><VYMERA Typ=\"N\" Popis=\"rozsireni\" Vyraz=\"4\"/></vymera>");
            // VratVVMMR turns each VYMERA into one <r> row: Popis goes to <t> with a trailing
            // space, Vyraz to <v>, and <vy> stays empty.
            string vv = (string)VolejImport(new ImportCteniXMLA8_v2(true, 0), "VratVVMMR", xRead);

            Assert.Equal("<vv><r><t>zaklad </t><v>2*3</v><vy></vy></r><r><t>rozsireni </t><v>4</v><vy></vy></r></vv>", vv);
        }

        [Fact]
        public void ImportXml_SdruzenaFaktura_PrvkyZaSeznamemFASeNactou()
        {
            // A combined invoice whose list of member invoices is followed by a note.
            ImportCteniXMLA8_v2 import = new ImportCteniXMLA8_v2(true, 0);
            DataTable sdruzene = TabulkaFaktur(import, "f_faktury_sdruzeni", "znacka", "poznamka");
            DataTable faktury = import.A8_ds.Tables.Add("f_faktury");
            faktury.Columns.Add("znacka", typeof(string));
            faktury.Columns.Add("k_FA_sdruzeni", typeof(int));
            // FA1 starts with no link to a combined invoice.
            faktury.Rows.Add("FA1", DBNull.Value);

            XmlTextReader xRead = CteckaNaPrvnimPrvku("<SdruzenaFaktura><id_faktura>SF1</id_faktura><SeznamFA><id_FA>FA1</id_FA></SeznamFA><poznamka>sdruzeno za brezen</poznamka></SdruzenaFaktura>");
            VolejImport(import, "NactiSdruzeneFaktury", xRead);

            // After the import FA1 points at -1, and the note that follows SeznamFA is still read
            // into the combined invoice row.
            Assert.Equal(-1, faktury.Rows[0]["k_FA_sdruzeni"]);
            Assert.Equal("sdruzeno za brezen", sdruzene.Rows[0]["poznamka"]);
        }

        [Fact]
        public void ImportXml_Realizace_PreneseniDPHKazdeFaktury()
        {
            // Two invoices, each with its own reverse-charge code.
            ImportCteniXMLA8_v2 import = new ImportCteniXMLA8_v2(true, 0);
            DataTable faktury = TabulkaFaktur(import, "f_faktury", "znacka");

            XmlTextReader xRead = CteckaNaPrvnimPrvku("<Realizace><Faktura><id_faktura>FA1</id_faktura><prenes_DPH>1</prenes_DPH></Faktura><Faktura><id_faktura>FA2</id_faktura><prenes_DPH>2</prenes_DPH></Faktura></Realizace>");
            // Each Faktura must give its own row, keeping its own prenes_DPH value: 1 for FA1 and
            // 2 for FA2.
            VolejImport(import, "_importRealizaciPreread", xRead);

            Assert.Equal(2, faktury.Rows.Count);
            Assert.Equal(1, faktury.Rows[0]["prenes_DPH"]);
            Assert.Equal(2, faktury.Rows[1]["prenes_DPH"]);
        }

        private static XmlTextReader CteckaNaPrvnimPrvku(string xml)
        {
            XmlTextReader xRead = new XmlTextReader(new StringReader(xml));
            // MoveToContent leaves the reader on the root element, which is where the private
            // import methods begin.
            xRead.MoveToContent();
            return xRead;
        }

        private static object VolejImport(ImportCteniXMLA8_v2 import, string metoda, XmlTextReader xRead)
        {
            // The private reader-taking method is looked up by name and invoked, and its return
            // value is passed back (null for void).
            return typeof(ImportCteniXMLA8_v2).GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(import, new object[] { xRead });
        }

        /// <summary>Tabulka faktur importu (kódy a DPH číselně, zadané textové sloupce, příznaky).</summary>
        private static DataTable TabulkaFaktur(ImportCteniXMLA8_v2 import, string jmeno, params string[] texty)
        {
            DataTable t = import.A8_ds.Tables.Add(jmeno);
            // Key, variant, advance and reverse-charge columns are integers, the requested text
            // columns are strings, and the two flags are booleans.
            foreach (string sloupec in new[] { "kod", "kod_novy", "k_varianta", "zaloha", "prenes_DPH" })
                t.Columns.Add(sloupec, typeof(int));
            foreach (string sloupec in texty)
                t.Columns.Add(sloupec, typeof(string));
            t.Columns.Add("zapocitatelne", typeof(bool));
            t.Columns.Add("sleva_bez_valor", typeof(bool));
            return t;
        }

        [Fact]
        public void PlanovacVystupu_ZmeskanouHodinuSpustiPozdeji()
        {
            // Last run 10.1. 14:20, daily: the server was down at 11.1. 14:00-14:59, so the
            // management reports run at the next hourly check, not never again.
            aspeServerPlanovac planovac = (aspeServerPlanovac)FormatterServices.GetUninitializedObject(typeof(aspeServerPlanovac));
            // spustitPlan takes the schedule table and the current time and returns whether the
            // reports are due.
            MethodInfo spustitPlan = typeof(aspeServerPlanovac).GetMethod("spustitPlan", BindingFlags.NonPublic | BindingFlags.Instance);
            DataTable planovac_g = new DataTable("g_planovac");
            planovac_g.Columns.Add("frekvence", typeof(byte));
            planovac_g.Columns.Add("cas", typeof(DateTime));
            // Frequency 0 with the time of the last run.
            planovac_g.Rows.Add((byte)0, new DateTime(2024, 1, 10, 14, 20, 0));

            // At 13:59 on the following day the hour of the last run has not come yet, so nothing
            // runs.
            Assert.False((bool)spustitPlan.Invoke(planovac, new object[] { planovac_g, new DateTime(2024, 1, 11, 13, 59, 0) }));
            // At 14:05 the run is due.
            Assert.True((bool)spustitPlan.Invoke(planovac, new object[] { planovac_g, new DateTime(2024, 1, 11, 14, 5, 0) }));
            // At 16:05 it is still due, because the hour was missed and cas in the table has not
            // been moved on.
            Assert.True((bool)spustitPlan.Invoke(planovac, new object[] { planovac_g, new DateTime(2024, 1, 11, 16, 5, 0) }));
        }

        [Fact]
        public void VolneDokumentyWorkflow_ZamykaniPodlePravaZamek()
        {
            // The running tasks list each task's free documents with the user's rights; a user who
            // may delete a document but not lock it gets no lock right on it.
            DataTable dokumenty = new DataSet().Tables.Add("volneDokumentyTaskuInstance");
            foreach (string sloupec in new[] { "hierarchy", "nazev", "popis", "aktualni_verze", "aktualni_verze_autor", "aktualni_verze_soubor",
                "aktualni_verze_soubor_pripona_popis", "keywords", "autor", "doc_type" })
                dokumenty.Columns.Add(sloupec, typeof(string));
            foreach (string sloupec in new[] { "kod", "k_taskInstance", "k_predch", "k_directory", "k_aktualni_verze", "k_uzivatel_autor", "k_DocType" })
                dokumenty.Columns.Add(sloupec, typeof(int));
            foreach (string sloupec in new[] { "cteni", "zapis", "mazani", "zamek", "admin", "favorite" })
                dokumenty.Columns.Add(sloupec, typeof(bool));
            foreach (string sloupec in new[] { "dtm_vytvoreno", "dtm_platnost_do", "aktualni_verze_dtm_vytvoreno" })
                dokumenty.Columns.Add(sloupec, typeof(DateTime));
            foreach (string sloupec in new[] { "razitko", "mala_ikona", "velka_ikona" })
                dokumenty.Columns.Add(sloupec, typeof(byte[]));
            dokumenty.Columns.Add("aktualni_verze_velikost", typeof(long));
            // Each column gets a value by its type: int columns get 7, so kod and k_taskInstance
            // are both 7, and bool columns get true, so every right is granted.
            var hodnoty = new System.Collections.Generic.Dictionary<Type, object> { { typeof(string), "" }, { typeof(int), 7 }, { typeof(bool), true },
                { typeof(DateTime), new DateTime(2024, 5, 1) }, { typeof(byte[]), new byte[8] }, { typeof(long), 10L } };
            DataRow radek = dokumenty.NewRow();
            foreach (DataColumn sloupec in dokumenty.Columns)
                radek[sloupec] = hodnoty[sloupec.DataType];
            // Only the lock right is then taken away.
            radek["zamek"] = false;
            dokumenty.Rows.Add(radek);

            var dokumentyTasku = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Aldemex.Dms.Shared.DataTransferObjects.DocumentRowDto>>)typeof(AspeServer.Jadro.WF.WFDtoHelper)
                .GetMethod("createDocumentRowDtoList", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { dokumenty.DataSet });

            // The result is grouped by task instance, so key 7 holds this one document, which may
            // be deleted but not locked.
            Assert.True(dokumentyTasku[7][0].CanDelete);
            Assert.False(dokumentyTasku[7][0].CanLock);
        }

        [Fact]
        public void UzivatelObnoveneRole_PlatiIProPrincipal()
        {
            // RefreshRoleUzivatele sets Role of the logged-in user; AspeServerSink checks the
            // calls through AspePrincipal, which must carry the new roles.
            SpravceUzivatelu.Uzivatel uzivatel = new SpravceUzivatelu.Uzivatel(3, 4, 5, "jan", null, new[] { "ctenar" });
            Assert.True(uzivatel.AspePrincipal.IsInRole("ctenar"));

            // The roles are replaced after the user has been created.
            uzivatel.Role = new[] { "spravce" };

            Assert.True(uzivatel.AspePrincipal.IsInRole("spravce"));
            // The principal must reflect the new roles and must no longer report the old one.
            Assert.False(uzivatel.AspePrincipal.IsInRole("ctenar"));
        }

        [Fact]
        public void CiselnikPartneriBU_CtenarNesmiMazat()
        {
            // The code-list form asks VratCisPrava with its "rezim"; a user holding only the read
            // right on partners may show the bank loans but not delete them.
            using (var firma = new AspeTests.Client.Modul019Tests.FirmaBezDatabaze())
            {
                // The company manager gets an uninitialized SpravceUzivatelu, so no user data is
                // loaded from a database.
                typeof(modulSpravce).GetField("_uzivatele", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(firma.Spravce, FormatterServices.GetUninitializedObject(typeof(SpravceUzivatelu)));
                // The user registered under key "0-0" holds only the CIS_PARTNERI role.
                modulAspeServer.Bezici_uzivatele["0-0"] = new SpravceUzivatelu.Uzivatel(0, 4, 5, "jan", null, new[] { "CIS_PARTNERI" });
                try
                {
                    var prava = new modulCiselnikPartneriBU().VratCisPrava(SdileneObjekty.ApplicationSetting.Rezim);
                    Assert.True(prava.Zobrazovat);
                    Assert.False(prava.Mazani);
                }
                finally
                {
                    // The entry is removed because Bezici_uzivatele is static and shared with
                    // other tests.
                    modulAspeServer.Bezici_uzivatele.Remove("0-0");
                }
            }
        }

        [Fact]
        public void FormularCastiA_KazdaZnackaJednouAA532PoA5313()
        {
            // Form type 1 (part A of the building budget) lists every mark once; A.5.3.2 sits
            // between A.5.3.1.3 and A.5.3.3.
            modulSR sr = (modulSR)FormatterServices.GetUninitializedObject(typeof(modulSR));
            // vytvor_Array_List fills the private prvky_sr list of marks for form type 1.
            typeof(modulSR).GetMethod("vytvor_Array_List", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sr, new object[] { 1 });
            ArrayList znacky = (ArrayList)typeof(modulSR).GetField("prvky_sr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sr);
            // The first and last positions of A.5.1.1 match, so the mark occurs only once.
            Assert.Equal(znacky.IndexOf("A.5.1.1"), znacky.LastIndexOf("A.5.1.1"));
            Assert.Equal(znacky.IndexOf("A.5.3.1.3") + 1, znacky.IndexOf("A.5.3.2"));
            Assert.Equal(znacky.IndexOf("A.5.3.2") + 1, znacky.IndexOf("A.5.3.3"));
        }

        [Fact]
        public void GanttWorkflow_UlohaBezPlanovanychTerminuJeNema()
        {
            // A task instance whose planned dates are NULL in the database keeps them empty in
            // the Gantt data instead of failing the whole chart.
            DataSet ds = new DataSet();
            DataTable ulohy = ds.Tables.Add("ganttask");
            ulohy.Columns.Add("k_taskinstance", typeof(int));
            ulohy.Columns.Add("znacka", typeof(string));
            ulohy.Columns.Add("nazev", typeof(string));
            ulohy.Columns.Add("zahajeni", typeof(DateTime));
            ulohy.Columns.Add("dokonceni", typeof(DateTime));
            ulohy.Columns.Add("zahajeni_plan", typeof(DateTime));
            ulohy.Columns.Add("dokonceni_plan", typeof(DateTime));
            ulohy.Columns.Add("odp_osoba", typeof(string));
            ulohy.Columns.Add("hotovo", typeof(int));
            // Actual start and end dates are present, but both planned dates are DBNull.
            ulohy.Rows.Add(3, "U1", "Schválení", new DateTime(2020, 5, 10), new DateTime(2020, 5, 12), DBNull.Value, DBNull.Value, "jan", 50);

            var gantt = (System.Collections.Generic.List<AspeServer.Interface.SharedDTO.WorkflowGantt_dto>)typeof(AspeServer.Jadro.WF.WFDtoHelper)
                .GetMethod("VytvorWorkflowGanttDto", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { ds });

            // The task yields one item whose actual start is kept and whose planned dates are
            // null.
            Assert.Single(gantt);
            Assert.Equal(new DateTime(2020, 5, 10), gantt[0].Zahajeni);
            Assert.Null(gantt[0].ZahajeniPlan);
            Assert.Null(gantt[0].DokonceniPlan);
        }

        [Fact]
        public void ImportNabidky_PrevedenyFormatPolozkaKLBezProtejsku_KontrolaKLNesplnena()
        {
            // A tender in the converted format whose cost sheet has an item (ZRN) the investor's sheet lacks: the
            // KL check fails and names the item, instead of passing and the import failing on it.
            ImportNabidky import = (ImportNabidky)FormatterServices.GetUninitializedObject(typeof(ImportNabidky));
            DataSet dsKL = new DataSet();
            DataTable klInvestora = dsKL.Tables.Add();
            klInvestora.Columns.Add("kod", typeof(int));
            klInvestora.Columns.Add("k_predch", typeof(int));
            klInvestora.Columns.Add("typ_vypoctu", typeof(byte));
            klInvestora.Columns.Add("znacka", typeof(string));
            klInvestora.Columns.Add("k_typ_pkv", typeof(int));
            // The investor's sheet has CELKEM (kod 1) and HSV under it, and HSV carries k_typ_pkv
            // 11.
            klInvestora.Rows.Add(1, DBNull.Value, (byte)3, "CELKEM", 10);
            klInvestora.Rows.Add(2, 1, (byte)2, "HSV", 11);
            DataSet dsData = new DataSet();
            DataTable kl = dsData.Tables.Add("kl");
            kl.Columns.Add("kod", typeof(int));
            kl.Columns.Add("k_predch", typeof(int));
            kl.Columns.Add("id", typeof(string));
            kl.Columns.Add("id_aspe", typeof(int));
            kl.Columns.Add("znacka", typeof(string));
            kl.Columns.Add("typ_vypoctu", typeof(byte));
            // The tender's rows use negative temporary kods, and ZRN has no counterpart in the
            // investor's sheet.
            kl.Rows.Add(-1, 0, "CELKEM", DBNull.Value, "CELKEM", (byte)3);
            kl.Rows.Add(-2, -1, "HSV", DBNull.Value, "HSV", (byte)2);
            kl.Rows.Add(-3, -1, "ZRN", DBNull.Value, "ZRN", (byte)2);
            BindingFlags vnitrni = BindingFlags.NonPublic | BindingFlags.Instance;
            // Both the flag and the transformation mark the tender as being in the converted
            // format.
            typeof(ImportNabidky).GetField("TELDAREL", vnitrni).SetValue(import, true);
            typeof(ImportNabidky).GetField("transformace", vnitrni).SetValue(import, Transformace.TELDAREL);
            typeof(ImportNabidky).GetField("dsKL", vnitrni).SetValue(import, dsKL);
            typeof(ImportNabidky).GetField("dsData", vnitrni).SetValue(import, dsData);
            // The log table is created before the check, which writes its findings into it.
            typeof(ImportNabidky).GetMethod("vytvorDataSetProLog", vnitrni).Invoke(import, null);

            bool splneno;
            // The check runs inside a FirmaBezDatabaze context, which is disposed straight after
            // it.
            using (new AspeTests.Client.Modul019Tests.FirmaBezDatabaze())
                splneno = (bool)typeof(ImportNabidky).GetMethod("kontrolaKL", vnitrni).Invoke(import, null);

            Assert.False(splneno);
            // HSV is matched and takes id_aspe 11, the k_typ_pkv of the investor's HSV row.
            Assert.Equal(11, kl.Rows[1]["id_aspe"]);
            DataTable log = (DataTable)typeof(ImportNabidky).GetField("log_dt", vnitrni).GetValue(import);
            // Exactly one log row names ZRN.
            Assert.Single(log.Select("veta = 'ZRN'"));
        }
    }
}
