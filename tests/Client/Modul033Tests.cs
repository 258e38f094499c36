/*
 * Tests for the production plan's date changes, its controlling and summary panels, and its
 * addenda and subcontracting grids. The date tests call the server's static NoveDatum with a Vyber
 * that says how one date changes, and they call UpravDatumObj on server objects built without
 * their constructors. The UI tests set static GlobalObj fields and the server manager field, then
 * restore the saved values in finally blocks so later tests see the earlier state. Private
 * controls are reached by reflection through Prvek, and mouse events are raised through Control's
 * protected handlers. A WinForms Timer answers the modal dialogs these handlers open, because the
 * tick still runs inside the dialog's own message loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using AspeSdilene;
using AspeShared;
using AspeSdilene.Enums;
using AspeSdilene.Struct;
using AspeServer.Jadro;
using modulVyrobniPlan.Ostatni.PruvodceNastavenim;
using System.Windows.Forms;
using Xunit;

namespace AspeTests.Client
{
    // 033's dialogs (AspeClient) bring a global namespace modulVyrobniPlan: the server class is meant here.
    using modulVyrobniPlan = AspeServer.Jadro.modulVyrobniPlan;

    /// <summary>Výrobní plán (033) a dodatky ZBV (035).</summary>
    public class Modul033Tests
    {
        [Fact]
        public void UpravDatumObj_PosunOMesiceZKomba_PosuneDatumObjektu()
        {
            // The bulk date change (frmHromadneZmenyVar) shifts by the number typed, in the unit its combo names:
            // "-2" months moves 31 March to 31 January.
            Vyber vyber = new Vyber { zmena = TypZmeny.Combo, num = -2, posun = Posun.M_mzda };
            // NoveDatum takes the object's date, then the variant's date, then the Vyber. Here the
            // Vyber is a Combo shift of -2 in months, so the result comes from the object's date
            // (31 March to 31 January) and not from the variant's 1 January. January has 31 days,
            // so no day of month is lost.
            object nove = modulVyrobniPlan.NoveDatum(new DateTime(2026, 3, 31), new DateTime(2026, 1, 1), vyber);
            Assert.Equal(new DateTime(2026, 1, 31), nove);
        }

        [Fact]
        public void HromadnaZmena_PosunZahajeniOMesiceZpet_ServerPosuneObjekt()
        {
            // The settings wizard's bulk date change (frmHromadneZmenyVar): "start, shift by 2 months back"
            // gives the Vyber that UpravDatumObj applies to each object, 31 March -> 31 January; the finish,
            // not ticked, stays.
            using (frmHromadneZmenyVar frm = new frmHromadneZmenyVar(true))
            {
                // The wizard's private controls are set the way a user would set them: tick start,
                // choose the combo mode, type 2, then pick the second items of both combos.
                Prvek<CheckBox>(frm, "cbZahajeni").Checked = true;
                Prvek<RadioButton>(frm, "rdbZahajeniCombo").Checked = true;
                // The text is a positive 2. By the assertion below, the backward direction comes
                // from cmbZahajeniPlus and the month unit from cmbZahajeni.
                Prvek<TextBox>(frm, "tbZahajeni").Text = "2";
                Prvek<ComboBox>(frm, "cmbZahajeniPlus").SelectedIndex = 1;
                Prvek<ComboBox>(frm, "cmbZahajeni").SelectedIndex = 1;

                // Zahajeni and Dokonceni are read only after all the controls are set, so the
                // Vyber values reflect those selections.
                Vyber zahajeni = frm.Zahajeni, dokonceni = frm.Dokonceni;
                // The variant date is DateTime.MinValue because a Combo Vyber works from the
                // object's own date, and here the expected result is two months before 31 March.
                Assert.Equal(new DateTime(2026, 1, 31), modulVyrobniPlan.NoveDatum(new DateTime(2026, 3, 31), DateTime.MinValue, zahajeni));
                // The finish checkbox was never ticked, so its Vyber says Nezmeneno and the finish
                // dates are left as they are.
                Assert.Equal(TypZmeny.Nezmeneno, dokonceni.zmena);
                Assert.Equal(-1, frm.ZmenaZahajeniObj);
            }
        }

        /// <summary>
        /// Gets a private instance field of the form by name. If no field has that name, GetField
        /// returns null and the GetValue call throws. A field of another type fails at the cast to
        /// T.
        /// </summary>
        private static T Prvek<T>(Form formular, string jmeno) where T : Control
        {
            return (T)formular.GetType().GetField(jmeno, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(formular);
        }

        [Fact]
        public void UpravDatumObj_BezVyberu_DaObjektuDatumVarianty()
        {
            // A change made on the variants tab passes no Vyber: the object takes its variant's date.
            object nove = modulVyrobniPlan.NoveDatum(new DateTime(2026, 5, 4), new DateTime(2026, 6, 1), null);
            // Without a Vyber, the object's date of 4 May is dropped and the variant's date of 1
            // June is returned.
            Assert.Equal(new DateTime(2026, 6, 1), nove);
        }

        [Fact]
        public void UpravDatumObj_ZadaneDatumANezmeneno()
        {
            DateTime puvodni = new DateTime(2026, 5, 4);
            // TypZmeny.Datum carries the new date in the Vyber itself, so neither the object's
            // date nor the variant's date is used.
            Vyber datum = new Vyber { zmena = TypZmeny.Datum, datum = new DateTime(2027, 2, 1) };
            Vyber nezmeneno = new Vyber { zmena = TypZmeny.Nezmeneno };
            // The entered date 1 February 2027 replaces 4 May 2026 as it stands. The variant date
            // passed is MinValue and plays no part.
            Assert.Equal(new DateTime(2027, 2, 1), modulVyrobniPlan.NoveDatum(puvodni, DateTime.MinValue, datum));
            // Nezmeneno gives back the original value, here 4 May 2026.
            Assert.Equal(puvodni, modulVyrobniPlan.NoveDatum(puvodni, DateTime.MinValue, nezmeneno));
        }

        [Fact]
        public void UpravDatumObj_PosunChybejicihoData_ZustanePrazdne()
        {
            // A shift of 3 days is applied to an object that has no date at all.
            Vyber vyber = new Vyber { zmena = TypZmeny.Combo, num = 3, posun = Posun.D_den };
            // NoveDatum takes the date as object, so DBNull can be passed. The result stays
            // DBNull: the shift has no base date, and the variant's 1 January is not filled in
            // either.
            Assert.Equal(DBNull.Value, modulVyrobniPlan.NoveDatum(DBNull.Value, new DateTime(2026, 1, 1), vyber));
        }

        [Fact]
        public void UpravDatumObj_BezZmenyNeboBezVariant_NesahaNaDatabazi()
        {
            // Nothing ticked in the wizard: the call returns before it opens a transaction.
            modulVyrobniPlan vp = (modulVyrobniPlan)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(modulVyrobniPlan));
            // GetUninitializedObject runs no constructor, so every field of vp is null. The call
            // passes only because, with all four flags false, UpravDatumObj returns before it
            // needs any of them.
            vp.UpravDatumObj(new System.Collections.Generic.List<object> { 5 }, false, false, false, false, null, null);
            // An empty object list with every flag set also returns early, so nothing needing an
            // initialised server object is reached.
            vp.UpravDatumObj(new System.Collections.Generic.List<object>(), true, true, true, true, null, null);
        }

        [Fact]
        public void UpravDatumObj_BezSqlServeru_HlasiNepripojenoKSQLDB()
        {
            // The wizard's date change over the objects of a variant: with the company's SQL Server not
            // answering (port 1 here), opening its transaction ends in the code's own NepripojenoKSQLDB error,
            // which reaches the client as it is.
            FieldInfo spravceServeru = typeof(modulAspeServer).GetField("_modulAspeSpravce_thread", BindingFlags.NonPublic | BindingFlags.Static);
            // Saves the server's static manager so the finally block can put it back for other
            // tests.
            object puvodni = spravceServeru.GetValue(null);
            global::AspeServer.SpravceTabulek tabulky = new global::AspeServer.SpravceTabulek("127.0.0.1,1", "aspe_firma", "", "", "SQL");
            // The manager is built without its constructor, so only the tables manager set on the
            // next line is in place.
            modulSpravce spravce = (modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce));
            typeof(modulSpravce).GetField("_tabulky", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(spravce, tabulky);
            // From here on, server code that looks up the static manager gets this one, with its
            // unreachable connection.
            spravceServeru.SetValue(null, spravce);
            // Puts an AspeStorage with a fresh client GUID into the logical call context slot
            // "ASPE", so the server call runs as if for a client. The slot is freed in finally.
            CallContext.SetData("ASPE", new AspeStorage { ClientGuid = Guid.NewGuid().ToString() });
            try
            {
                modulVyrobniPlan vp = (modulVyrobniPlan)FormatterServices.GetUninitializedObject(typeof(modulVyrobniPlan));
                // A one-month Combo shift, so the call does not return early and goes on to open
                // its transaction.
                Vyber posun = new Vyber { zmena = TypZmeny.Combo, num = 1, posun = Posun.M_mzda };
                AspeException e = Assert.Throws<AspeException>(() => vp.UpravDatumObj(new List<object> { 5 }, true, true, false, false, posun, null));
                // The failed connection surfaces as AspeException with ErrorID.NepripojenoKSQLDB,
                // not as the provider's own exception.
                Assert.Equal(ErrorID.NepripojenoKSQLDB, e.ID);
            }
            finally
            {
                // Both the call-context slot and the static manager are restored even when the
                // assertions fail.
                CallContext.FreeNamedDataSlot("ASPE");
                spravceServeru.SetValue(null, puvodni);
            }
        }

        [Fact]
        public void Controlling_KrivkyObjektuSeSectouPoMesicich()
        {
            // The plan's curve (ucKVPCanvas, controlling) is the sum of its objects' curves: points of the
            // same month add up, a month only one object has is taken over.
            DataSet soucet = null;
            // soucet starts as null and is passed by ref, so the first SectiKrivky call leaves a
            // sum containing the first curve, which the second call then adds to. Each row is
            // month, year, amount.
            new KVP(new DateTime(2026, 6, 30)).SectiKrivky(ref soucet, Krivka(new object[] { 1, 2026, 100m }, new object[] { 2, 2026, 50m }));
            // Adding the second curve: month 1 keeps 100, month 2 becomes 50 + 25 = 75, and month
            // 3, found only in this curve, is taken over as 10.
            new KVP(new DateTime(2026, 6, 30)).SectiKrivky(ref soucet, Krivka(new object[] { 2, 2026, 25m }, new object[] { 3, 2026, 10m }));

            // An empty filter selects every row, and sorting by mesic makes the order 1, 2, 3
            // whatever order SectiKrivky appended them in.
            DataRow[] body = soucet.Tables[0].Select("", "mesic");
            Assert.Equal(3, body.Length);
            Assert.Equal(new[] { 100m, 75m, 10m }, new[] { (decimal)body[0]["castka"], (decimal)body[1]["castka"], (decimal)body[2]["castka"] });
        }

        /// <summary>
        /// Builds a one-curve DataSet with a single table KVP. Each params array is one row in
        /// column order: month, year, amount.
        /// </summary>
        private static DataSet Krivka(params object[][] body)
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("KVP");
            dt.Columns.Add("mesic", typeof(int));
            dt.Columns.Add("rok", typeof(int));
            dt.Columns.Add("castka", typeof(decimal));
            foreach (object[] bod in body)
                dt.Rows.Add(bod);
            return ds;
        }

        [Fact]
        public void Souhrn_RokSouhrnuDoTA_PredZobrazenimUtvaru_NicNevytiskne()
        {
            // The summary panel's "current period" button jumps the year to TA and refreshes at once:
            // with no unit shown yet, there is no report to print and nothing fails.
            using (global::AspeClient.modulVyrobniPlan.Udaje.ucSouhrn souhrn = new global::AspeClient.modulVyrobniPlan.Udaje.ucSouhrn())
            {
                // The year is put one below TA, so the button has a visible effect to check.
                souhrn.NudValue = global::AspeClient.modulVyrobniPlan.GlobalObj.TA.Year - 1;
                ((Button)typeof(global::AspeClient.modulVyrobniPlan.Udaje.ucSouhrn).GetField("btnTA", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(souhrn)).PerformClick();
                // After the click the year equals TA's year. With no unit shown yet, the refresh
                // that follows the change must not throw.
                Assert.Equal(global::AspeClient.modulVyrobniPlan.GlobalObj.TA.Year, souhrn.NudValue);
            }
        }

        [Fact]
        public void Controlling_VyvojMarze_PrechodNaPozdejsiObjekt_NastaviJehoBeh()
        {
            // The margin panel of controlling is set up for an object running January-March, then for one
            // running June-September: its date range becomes the second object's run.
            global::AspeClient.modulVyrobniPlan.GlobalObj.NodeDataObjekt puvodni = global::AspeClient.modulVyrobniPlan.GlobalObj.selectedObjekt;
            try
            {
                using (global::AspeClient.modulVyrobniPlan.Controlling.ucVyvojMarze marze = new global::AspeClient.modulVyrobniPlan.Controlling.ucVyvojMarze())
                {
                    // The first object runs from 1 January to 31 March 2026. Init reads the
                    // selected object through GlobalObj, not through its argument.
                    global::AspeClient.modulVyrobniPlan.GlobalObj.selectedObjekt = new global::AspeClient.modulVyrobniPlan.GlobalObj.NodeDataObjekt(TYP_UZLU.Objekt, 1, 1, new DateTime(2026, 1, 1), new DateTime(2026, 3, 31), -1, true);
                    marze.Init(null);
                    global::AspeClient.modulVyrobniPlan.GlobalObj.selectedObjekt = new global::AspeClient.modulVyrobniPlan.GlobalObj.NodeDataObjekt(TYP_UZLU.Objekt, 2, 2, new DateTime(2026, 6, 1), new DateTime(2026, 9, 30), -1, true);
                    // The second Init on the same panel must replace the first object's range, not
                    // keep or merge it.
                    marze.Init(null);

                    FieldInfo od = typeof(global::AspeClient.modulVyrobniPlan.Controlling.ucVyvojMarze).GetField("dtpOd", BindingFlags.NonPublic | BindingFlags.Instance);
                    FieldInfo doDne = typeof(global::AspeClient.modulVyrobniPlan.Controlling.ucVyvojMarze).GetField("dtpDo", BindingFlags.NonPublic | BindingFlags.Instance);
                    // The private pickers now show 1 June to 30 September, the second object's
                    // run.
                    Assert.Equal(new DateTime(2026, 6, 1), ((DateTimePicker)od.GetValue(marze)).Value);
                    Assert.Equal(new DateTime(2026, 9, 30), ((DateTimePicker)doDne.GetValue(marze)).Value);
                }
            }
            finally
            {
                // selectedObjekt is static and shared by other panels, so it is restored after the
                // test.
                global::AspeClient.modulVyrobniPlan.GlobalObj.selectedObjekt = puvodni;
            }
        }

        [Fact]
        public void Controlling_ObdobiBezDatumu_KorekceNenacteneStrukturaNakladuBezSestavy()
        {
            // The controlling data have a cost tree and a period row without its dates: the corrections
            // count as not loaded, and the cost structure panel sets up, shows and keeps its position without a period.
            DataSet puvodni = global::AspeClient.modulVyrobniPlan.GlobalObj.dsControlling;
            DataSet ds = new DataSet();
            DataTable obdobi = ds.Tables.Add("obdobi");
            obdobi.Columns.Add("od", typeof(DateTime));
            obdobi.Columns.Add("do", typeof(DateTime));
            // The single period row has null od and do, which is the case under test.
            obdobi.Rows.Add(DBNull.Value, DBNull.Value);
            DataTable pkv = ds.Tables.Add("pkv");
            pkv.Columns.Add("kod", typeof(int));
            pkv.Columns.Add("k_predch", typeof(int));
            pkv.Columns.Add("k_typ_pkv", typeof(int));
            pkv.Columns.Add("znacka", typeof(string));
            pkv.Columns.Add("nazev", typeof(string));
            pkv.Columns.Add("k_ikona", typeof(int));
            pkv.Columns.Add("typ_pkv", typeof(int));
            pkv.Rows.Add(1, DBNull.Value, 10, "N", "Náklady", DBNull.Value, 1);
            // Materiál points through k_predch to Náklady, giving a two-level cost tree with
            // Náklady as the root (k_predch is null).
            pkv.Rows.Add(2, 1, 11, "M", "Materiál", DBNull.Value, 2);
            // Both panels read the controlling data from this static field. The original is
            // restored in finally.
            global::AspeClient.modulVyrobniPlan.GlobalObj.dsControlling = ds;
            try
            {
                using (global::AspeClient.modulVyrobniPlan.Controlling.ucKorekce korekce = new global::AspeClient.modulVyrobniPlan.Controlling.ucKorekce())
                using (global::AspeClient.modulVyrobniPlan.Controlling.ucStrukturaNakladu struktura = new global::AspeClient.modulVyrobniPlan.Controlling.ucStrukturaNakladu())
                {
                    korekce.Init(null);
                    // With the period's dates missing, the corrections panel reports its data as
                    // not loaded.
                    Assert.False(korekce.DataLoaded);

                    struktura.Init(null);
                    // There are no assertions after this point: the test passes if showing the
                    // data and saving the position with no period throw nothing.
                    struktura.ZobrazData(null, null);
                    struktura.UlozPozici();
                }
            }
            finally
            {
                global::AspeClient.modulVyrobniPlan.GlobalObj.dsControlling = puvodni;
            }
        }

        [Fact]
        public void Controlling_KorekceObdobiSeDvemaZaznamy_UlozenySoucetJeZadany()
        {
            // Actual values of item Z: two records of January carry corrections 10 and 5, so the period row
            // shows 15. The user types 25 there and moves to the item row, answering Yes: the records then
            // hold 25 in all and the item row shows 25.
            DataTable skutecnost = new DataTable();
            skutecnost.Columns.Add("od", typeof(DateTime));
            skutecnost.Columns.Add("do", typeof(DateTime));
            skutecnost.Columns.Add("k_typ_pkv", typeof(int));
            skutecnost.Columns.Add("k_mj", typeof(int));
            skutecnost.Columns.Add("mj", typeof(string));
            skutecnost.Columns.Add("znacka", typeof(string));
            skutecnost.Columns.Add("nazev", typeof(string));
            skutecnost.Columns.Add("mnozstvi", typeof(decimal));
            skutecnost.Columns.Add("jc", typeof(decimal));
            skutecnost.Columns.Add("castka", typeof(decimal));
            skutecnost.Columns.Add("korekce", typeof(decimal));
            skutecnost.Columns.Add("kod", typeof(int));
            skutecnost.Columns.Add("k_etapa", typeof(int));
            // Record 1: 1 m3 at 100 with correction 10.
            skutecnost.Rows.Add(new DateTime(2026, 1, 1), new DateTime(2026, 1, 31), 7, 1, "m3", "Z", "Zdivo", 1m, 100m, 100m, 10m, 1, DBNull.Value);
            // Record 2 in the same January period carries correction 5, so the period row sums to
            // 10 + 5 = 15.
            skutecnost.Rows.Add(new DateTime(2026, 1, 1), new DateTime(2026, 1, 31), 7, 1, "m3", "Z", "Zdivo", 2m, 50m, 100m, 5m, 2, DBNull.Value);
            List<object[]> ulozeno = new List<object[]>();
            using (Form okno = new Form())
            using (global::AspeClient.modulVyrobniPlan.Controlling.ucSkutecnost panel = new global::AspeClient.modulVyrobniPlan.Controlling.ucSkutecnost())
            {
                okno.Controls.Add(panel);
                // The panel is hosted in a shown form so the grid has a window and can start
                // in-cell editing.
                okno.Show();
                // SaveNeeded reports each record to store as its kod and its new correction,
                // collected here for the final check.
                panel.SaveNeeded += (kod, korekce) => ulozeno.Add(new object[] { kod, korekce });
                // The grid's columns after its tree column 0, as the panel names them.
                string[] sloupce = { "POL", "mj", "mnozstvi", "jc", "CENA", "PLUS", "CELKEM" };
                // Column 0 is the tree column, so the names are given to columns 1 to 7.
                for (int i = 0; i < sloupce.Length; i++)
                    panel.fgSkutecnost.Cols[i + 1].Name = sloupce[i];
                panel.ZobrazData(new DateTime(2026, 1, 1), new DateTime(2026, 1, 31), skutecnost, null, 7, null, false, true, true);
                C1.Win.C1FlexGrid.C1FlexGrid grid = panel.fgSkutecnost;
                // Row 1 is the item row. Expanding its node makes row 2, the period row, visible,
                // and that row holds the 15.
                grid.Rows[1].Node.Collapsed = false;
                Assert.Equal(15m, grid[2, "PLUS"]);

                Assert.True(grid.StartEditing(2, grid.Cols["PLUS"].Index));
                grid.Editor.Text = "25";
                // FinishEditing commits 25 into the period row's PLUS cell. The question to the
                // user only comes when the row changes.
                grid.FinishEditing();
                using (Timer ano = new Timer { Interval = 100 })
                {
                    // The tick runs while the panel's message box is modal and answers it with
                    // Yes. The list is copied first because closing a form changes
                    // Application.OpenForms.
                    ano.Tick += delegate
                    {
                        foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                            if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.Yes;
                    };
                    ano.Start();
                    // Moving to the item row makes the panel ask whether to save. This call
                    // returns only after the timer has answered the dialog.
                    grid.Row = 1;
                }

                // Only record 1 is saved: the difference 25 - 15 = 10 is added to its 10, giving
                // 20, while record 2 keeps 5, so the corrections total 25.
                Assert.Equal(new object[] { 1, 20m }, Assert.Single(ulozeno));
                Assert.Equal(25m, grid[1, "PLUS"]);
            }
        }

        [Fact]
        public void Dodatky_DvojklikNaRadekRozpisuOtevreUpravu_NaZahlaviNic()
        {
            // Addendum D1 (1000) of object 5 is split into one period from March to May 2026. On the
            // breakdown tab the user double-clicks the column header (nothing happens), then the period row,
            // which opens its editing dialog.
            DataSet ds = new DataSet();
            DataTable etapa = ds.Tables.Add("etapa");
            etapa.Columns.Add("pocet_des", typeof(int));
            // pocet_des is given as 2, with one etapa row.
            etapa.Rows.Add(2);
            DataTable dodatky = ds.Tables.Add("dodatky");
            dodatky.Columns.Add("kod", typeof(int)); dodatky.Columns.Add("znacka"); dodatky.Columns.Add("nazev");
            dodatky.Columns.Add("cena", typeof(decimal)); dodatky.Columns.Add("schvaleno", typeof(DateTime));
            dodatky.Rows.Add(40, "D1", "Opěrná zeď", 1000m, new DateTime(2026, 2, 1));
            DataTable rozpis = ds.Tables.Add("rozpis");
            rozpis.Columns.Add("kod", typeof(int)); rozpis.Columns.Add("k_dodatek", typeof(int)); rozpis.Columns.Add("k_etapa", typeof(int));
            rozpis.Columns.Add("od", typeof(DateTime)); rozpis.Columns.Add("do", typeof(DateTime)); rozpis.Columns.Add("castka", typeof(decimal));
            // Addendum 40's breakdown: one period from March to May 2026 for etapa 5, for the full
            // 1000.
            rozpis.Rows.Add(400, 40, 5, new DateTime(2026, 3, 1), new DateTime(2026, 5, 31), 1000m);
            DataTable detail = ds.Tables.Add("detail");
            detail.Columns.Add("kod", typeof(int)); detail.Columns.Add("k_obdobi", typeof(int)); detail.Columns.Add("k_dodatek", typeof(int));
            detail.Columns.Add("datum", typeof(DateTime)); detail.Columns.Add("castka", typeof(decimal));
            detail.Rows.Add(4000, 400, 40, new DateTime(2026, 3, 31), 1000m);
            // Server<T> answers the interface's DataProDodatky call with the dataset above, so the
            // window loads without a real server.
            Server<AspeServer.Interface.ImodulVyrobniPlan> server = new Server<AspeServer.Interface.ImodulVyrobniPlan>();
            server.Odpovedi["DataProDodatky"] = a => ds;
            AspeServer.Interface.ImodulVyrobniPlan puvodniServer = global::AspeClient.modulVyrobniPlan.GlobalObj.modulVyrobniPlanI;
            global::AspeClient.modulVyrobniPlan.GlobalObj.NodeDataObjekt puvodniObjekt = global::AspeClient.modulVyrobniPlan.GlobalObj.selectedObjekt;
            DateTime puvodniTA = global::AspeClient.modulVyrobniPlan.GlobalObj.TA;
            // The window reaches the server, the selected object and TA through static GlobalObj
            // fields. All three are saved above and restored in finally.
            global::AspeClient.modulVyrobniPlan.GlobalObj.modulVyrobniPlanI = server.Rozhrani;
            global::AspeClient.modulVyrobniPlan.GlobalObj.selectedObjekt = new global::AspeClient.modulVyrobniPlan.GlobalObj.NodeDataObjekt(TYP_UZLU.Objekt, 5, 5, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), -1, true);
            global::AspeClient.modulVyrobniPlan.GlobalObj.TA = new DateTime(2026, 2, 1);
            List<string> otevreno = new List<string>();
            string klik = null;
            try
            {
                using (global::AspeClient.modulVyrobniPlan.Ostatni.frmDodatky okno = new global::AspeClient.modulVyrobniPlan.Ostatni.frmDodatky(5, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), true))
                {
                    // obnovData fetches the data through the substituted interface and reports
                    // success.
                    Assert.True(okno.obnovData());
                    okno.Show();
                    // Index 1 switches to the breakdown tab, which holds flexRozpis.
                    Prvek<TabControl>(okno, "tab_control1").SelectedIndex = 1;
                    C1.Win.C1FlexGrid.C1FlexGrid grid = (C1.Win.C1FlexGrid.C1FlexGrid)typeof(global::AspeClient.modulVyrobniPlan.Ostatni.frmDodatky).GetField("flexRozpis", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
                    // OnMouseUp and OnDoubleClick are protected members of Control, so they are
                    // called through reflection to act like the user.
                    MethodInfo mysNahore = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
                    MethodInfo dvojklik = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    using (Timer zavirac = new Timer { Interval = 100 })
                    {
                        zavirac.Tick += delegate
                        {
                            // The edit dialog is modal, so it is closed from the timer with
                            // Cancel. The label of the click that opened it is recorded.
                            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                                if (f is global::AspeClient.modulVyrobniPlan.Ostatni.frmRozpis) { otevreno.Add(klik); f.DialogResult = DialogResult.Cancel; }
                        };
                        zavirac.Start();
                        // The same column 4 is clicked twice: first in the header row 0, then in
                        // the period row 1.
                        foreach (System.Drawing.Rectangle bunka in new[] { grid.GetCellRect(0, 4, false), grid.GetCellRect(1, 4, false) })
                        {
                            klik = bunka.Y == grid.GetCellRect(0, 4, false).Y ? "záhlaví" : "řádek";
                            // A mouse-up 2 pixels inside the cell comes before each double-click,
                            // as it does with a real double-click.
                            mysNahore.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, bunka.X + 2, bunka.Y + 2, 0) });
                            dvojklik.Invoke(grid, new object[] { EventArgs.Empty });
                        }
                    }
                }
            }
            finally
            {
                global::AspeClient.modulVyrobniPlan.GlobalObj.modulVyrobniPlanI = puvodniServer;
                global::AspeClient.modulVyrobniPlan.GlobalObj.selectedObjekt = puvodniObjekt;
                global::AspeClient.modulVyrobniPlan.GlobalObj.TA = puvodniTA;
            }
            // Only the period row opened the dialog. The header double-click opened nothing.
            Assert.Equal(new[] { "řádek" }, otevreno);
        }

        [Fact]
        public void Subdodavky_PravyKlikNaZahlaviAPodPosledniRadek_NicNespadne()
        {
            // The overview of a construction priced as a whole allows editing suppliers; the panel shows the
            // total, own work and subcontracting rows. The user right-clicks the column header, then the
            // empty space below the last row.
            DataSet ds = new DataSet();
            // The tables have no names and are placed by order: summary first, then pkv types,
            // then suppliers. The last two stay empty.
            DataTable souhrn = ds.Tables.Add();
            foreach (string sloupec in new[] { "nc", "oc", "cerpano", "cerpano_VV" })
                souhrn.Columns.Add(sloupec, typeof(decimal));
            // The summary row holds nc 1000 and oc 900, with nothing drawn yet.
            souhrn.Rows.Add(1000m, 900m, 0m, 0m);
            DataTable typy = ds.Tables.Add();
            typy.Columns.Add("typ_pkv", typeof(int)); typy.Columns.Add("k_typ_pkv", typeof(int)); typy.Columns.Add("znacka"); typy.Columns.Add("nazev"); typy.Columns.Add("k_ikona", typeof(int));
            DataTable dodavatele = ds.Tables.Add();
            dodavatele.Columns.Add("k_typ_pkv", typeof(int)); dodavatele.Columns.Add("k_dodavatel", typeof(int)); dodavatele.Columns.Add("znacka"); dodavatele.Columns.Add("nazev");
            dodavatele.Columns.Add("zahajeni", typeof(DateTime)); dodavatele.Columns.Add("dokonceni", typeof(DateTime)); dodavatele.Columns.Add("jc", typeof(decimal)); dodavatele.Columns.Add("cerpano", typeof(decimal));
            DataSet puvodniData = global::AspeClient.modulVyrobniPlan.GlobalObj.dsSubdodavky;
            global::AspeClient.modulVyrobniPlan.GlobalObj.NodeDataStavba puvodniStavba = global::AspeClient.modulVyrobniPlan.GlobalObj.selectedStavba;
            global::AspeClient.modulVyrobniPlan.GlobalObj.TypZobrazeni puvodniZobrazeni = global::AspeClient.modulVyrobniPlan.GlobalObj.typZobrazeni;
            bool puvodniReadOnly = global::AspeClient.modulVyrobniPlan.GlobalObj.readOnly;
            System.Globalization.NumberFormatInfo puvodniFormat = global::AspeClient.modulAspe.GlobalObj.nfi;
            // The number format the client sets up at its start.
            global::AspeClient.modulAspe.GlobalObj.nfi = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name, false).NumberFormat;
            global::AspeClient.modulVyrobniPlan.GlobalObj.dsSubdodavky = ds;
            global::AspeClient.modulVyrobniPlan.GlobalObj.selectedStavba = new global::AspeClient.modulVyrobniPlan.GlobalObj.NodeDataStavba(TYP_UZLU.STAVBA, default,
                global::AspeClient.modulVyrobniPlan.GlobalObj.Zakladani_Typ_Varianta.Stavba, 3, 2, 2, 1, 0, 0m, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), null, null);
            // The Prehled view, together with readOnly set to false below, is the case where
            // suppliers can be edited.
            global::AspeClient.modulVyrobniPlan.GlobalObj.typZobrazeni = global::AspeClient.modulVyrobniPlan.GlobalObj.TypZobrazeni.Prehled;
            global::AspeClient.modulVyrobniPlan.GlobalObj.readOnly = false;
            try
            {
                using (Form okno = new Form { Size = new System.Drawing.Size(600, 400) })
                using (global::AspeClient.modulVyrobniPlan.Udaje.ucSubdodavky panel = new global::AspeClient.modulVyrobniPlan.Udaje.ucSubdodavky { Dock = DockStyle.Fill })
                {
                    okno.Controls.Add(panel);
                    okno.Show();
                    C1.Win.C1FlexGrid.C1FlexGrid grid = (C1.Win.C1FlexGrid.C1FlexGrid)typeof(global::AspeClient.modulVyrobniPlan.Udaje.ucSubdodavky).GetField("flexGrid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                    // The grid's columns as the panel names them, the supplier (tree) column first.
                    string[] sloupce = { "dodavatel", "nc", "procento", "cena", "cerpano", "zahajeni", "dokonceni" };
                    // Columns 0 to 6 get the names the panel looks them up by.
                    for (int i = 0; i < sloupce.Length; i++)
                        grid.Cols[i].Name = sloupce[i];
                    panel.ZobrazAktualniData();
                    // 4 rows: the header plus the total, own work and subcontracting rows.
                    Assert.Equal(4, grid.Rows.Count);
                    MethodInfo mysDole = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                    System.Drawing.Rectangle hlavicka = grid.GetCellRect(0, 1, false);
                    // The second point is 3 pixels above the bottom of the client area, below the
                    // last of the grid's few rows.
                    foreach (System.Drawing.Point bod in new[] { new System.Drawing.Point(hlavicka.X + 2, hlavicka.Y + 2), new System.Drawing.Point(hlavicka.X + 2, grid.ClientSize.Height - 3) })
                    {
                        // Invoking through reflection wraps any exception the handler throws in a
                        // TargetInvocationException, so the next line checks the inner one.
                        Exception chyba = Record.Exception(() => mysDole.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, bod.X, bod.Y, 0) }));
                        Assert.Null(chyba?.InnerException ?? chyba);
                    }
                }
            }
            finally
            {
                // All five shared globals, including the client's number format, go back to their
                // saved values.
                global::AspeClient.modulVyrobniPlan.GlobalObj.dsSubdodavky = puvodniData;
                global::AspeClient.modulVyrobniPlan.GlobalObj.selectedStavba = puvodniStavba;
                global::AspeClient.modulVyrobniPlan.GlobalObj.typZobrazeni = puvodniZobrazeni;
                global::AspeClient.modulVyrobniPlan.GlobalObj.readOnly = puvodniReadOnly;
                global::AspeClient.modulAspe.GlobalObj.nfi = puvodniFormat;
            }
        }
    }
}
