/*
 * Drives the budget-summary controls without running their constructors. modulSRControl, ucStromIR
 * and uc_zadavani are created with GetUninitializedObject, and only the members a test needs are
 * filled in, private ones through Nastav. The saving test swaps the static modulSRControl.modulSR
 * for the Server<ImodulSR> interface, whose Odpovedi handlers write each call into a list. The
 * finally block restores the old value so that later tests find it unchanged. Hodnoty builds
 * budget rows and Radky flattens them into sorted strings, so whole DataSets compare as plain
 * arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using AspeClient.modulSouhrnyRozpocet;
using AspeServer.Interface;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Souhrnný rozpočet (030): hodnoty rozpočtu zadané v mřížce (uc_zadavani) se uloží serveru
    /// (ImodulSR) a načtou znovu. Server zastupuje proxy, která odpovídá podle jména metody a
    /// zapisuje volání.
    /// </summary>
    public class Modul030Tests
    {
        /// <summary>Zapisuje jen jména volaných metod.</summary>
        private class Server<T> : global::AspeTests.Client.Server<T> { public Server() { JenJmena = true; } }

        /// <summary>
        /// Covers instance fields of any visibility, so Nastav can reach private fields such as
        /// _hlavni and polozkyDS.
        /// </summary>
        private const BindingFlags Vse = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// GetField returns null for a name it cannot find, so a wrong field name ends in a
        /// NullReferenceException here.
        /// </summary>
        private static void Nastav(object o, string pole, object hodnota) => o.GetType().GetField(pole, Vse).SetValue(o, hodnota);

        private static DataSet Hodnoty(params object[][] radky)
        {
            DataTable t = new DataSet().Tables.Add();
            // The column order k_psr, oc, k_partner, rok, kod, k_varianta fixes the order of
            // values in each row array and in the strings Radky builds; oc is decimal and every
            // other column is int.
            foreach (string s in "k_psr oc k_partner rok kod k_varianta".Split(' ')) t.Columns.Add(s, s == "oc" ? typeof(decimal) : typeof(int));
            foreach (object[] r in radky) t.Rows.Add(r);
            // AcceptChanges leaves every row Unchanged, so only values edited afterwards make a
            // row Modified.
            t.AcceptChanges();
            return t.DataSet;
        }

        /// <summary>
        /// A null DataSet gives an empty array. DBNull converts to an empty string, so a null
        /// column shows as two adjacent pipes, as in 2||77. Sorting makes the result independent of
        /// row order.
        /// </summary>
        private static string[] Radky(DataSet ds) =>
            ds == null ? new string[0] : ds.Tables[0].Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(Convert.ToString))).OrderBy(x => x).ToArray();

        [Fact]
        public void UlozeniHodnot_ZmenenePoslePrepsaneNoveDoplniPartneremARokem_PodkapitolaJakoNova()
        {
            Server<ImodulSR> sr = new Server<ImodulSR>();
            List<string> ulozeno = new List<string>();
            // Records the third argument and the rows of the two DataSets passed first and second,
            // one string per call.
            sr.Odpovedi["AktualizujDBSR"] = a => { ulozeno.Add(a[2] + ": " + string.Join(", ", Radky((DataSet)a[0])) + " / " + string.Join(", ", Radky((DataSet)a[1]))); return null; };
            sr.Odpovedi["VratDataRozpoctuProNovuTabulku"] = a => { ulozeno.Add("znovu " + a[0] + "," + a[1] + "," + ((ArrayList)a[2])[0] + "," + ((ArrayList)a[3])[0] + "," + a[4] + "," + a[5]); return new DataSet(); };
            ImodulSR puvodni = modulSRControl.modulSR;
            modulSRControl.modulSR = sr.Rozhrani;
            try
            {
                // No constructor runs, so designer-created members stay null and only the members
                // assigned below exist.
                modulSRControl hlavni = (modulSRControl)FormatterServices.GetUninitializedObject(typeof(modulSRControl));
                hlavni._kodVarianty = 3;
                hlavni._invRozpocet = new ArrayList { 5 };
                hlavni.ucStromIR1 = (ucStromIR)FormatterServices.GetUninitializedObject(typeof(ucStromIR));
                hlavni.ucStromIR1.ROK = 2024; hlavni.ucStromIR1.INVESTOR = 77;
                uc_zadavani zadavani = (uc_zadavani)FormatterServices.GetUninitializedObject(typeof(uc_zadavani));
                // Values 1 (stored), 2 (new in the grid: variant -1), 3 (new subchapter: kod 0) of partner 77 in 2024.
                DataSet polozky = Hodnoty(new object[] { 1, 10m, 77, 2024, 11, 3 }, new object[] { 2, 20m, null, null, 12, -1 }, new object[] { 3, 30m, null, null, 0, -1 });
                polozky.Tables[0].PrimaryKey = new[] { polozky.Tables[0].Columns["k_psr"] };
                // Raising each oc by one marks all three rows Modified; row 1 goes from 10 to 11,
                // the value in the expected string.
                foreach (DataRow r in polozky.Tables[0].Rows) r["oc"] = (decimal)r["oc"] + 1;
                Nastav(zadavani, "_hlavni", hlavni);
                Nastav(zadavani, "polozkyDS", polozky);
                Nastav(zadavani, "new_polozky", Hodnoty());
                zadavani.AKTUALIZE_DB = true;
                zadavani.INDEX = 0;

                zadavani.SaveAktual(2024, 77, 0);

                // Rows 1 and 2 arrive in the first DataSet and row 3 (kod 0) alone in the second.
                // Partner 77 and year 2024 are filled in, and row 2's variant -1 becomes 3 from
                // _kodVarianty. One reload follows with variant 3 and the value 5.
                Assert.Equal(new[] {
                    "r_sr_hodnoty_rozpis: 1|11|77|2024|11|3, 2||77|2024|12|3 / 3||77|2024|0|3",
                    "znovu 3,5,77,2024,0,True" }, ulozeno);
                // A finished save clears the AKTUALIZE_DB flag set before it.
                Assert.False(zadavani.AKTUALIZE_DB);
            }
            finally { modulSRControl.modulSR = puvodni; }
        }

        [Fact]
        public void KoeficientyZVzorce_CisloObsazeneVJinem_KazdeMaSvujKoeficient()
        {
            // {2} also occurs inside {12}, yet each placeholder gets its own mark in order of
            // appearance: K1 for 2, K2 for 12.
            ArrayList vysledek = Vzorec.VytvorKoeficientyZVzorce("{2}+{12}");

            Assert.Equal("{K1}+{K2}", vysledek[0]);
            DataTable koef = (DataTable)vysledek[1];
            Assert.Equal(new[] { "K1=2", "K2=12" }, koef.Rows.Cast<DataRow>().Select(r => r["znacka"] + "=" + Convert.ToDecimal(r["koef"])).ToArray());
        }

        [Fact]
        public void ZmenaZalozky_BezInvestoru_UILOADSeUvolni()
        {
            modulSRControl hlavni = (modulSRControl)FormatterServices.GetUninitializedObject(typeof(modulSRControl));
            hlavni.TabControlHlavni = new AspeClient.Tools.AspeBaseTabControl();
            hlavni.TabControlHlavni.TabPages.Add(new System.Windows.Forms.TabPage());
            hlavni.TabControlHlavni.TabPages.Add(new System.Windows.Forms.TabPage());
            hlavni.ucStromIR1 = (ucStromIR)FormatterServices.GetUninitializedObject(typeof(ucStromIR));
            // Each tree holds only its root node, so the variant has no investor.
            hlavni.ucStromIR1.treeView1 = new TreeViewMS.TreeViewMS();
            hlavni.ucStromIR1.treeView1.Nodes.Add("investori");
            hlavni.ucStromIR1.treeView2 = new TreeViewMS.TreeViewMS();
            hlavni.ucStromIR1.treeView2.Nodes.Add("obdobi");
            hlavni.ucZadavani = hlavni.ucZadavani1 = (uc_zadavani)FormatterServices.GetUninitializedObject(typeof(uc_zadavani));

            // Entry tab selected while the variant has no investor under the tree root.
            typeof(modulSRControl).GetMethod("tcPravy_SelectionChanged", Vse).Invoke(hlavni, new object[] { null, EventArgs.Empty });

            // With no investor, the tab change leaves both UILOAD and the tree's vnitrni flag
            // false.
            Assert.False(hlavni.UILOAD);
            Assert.False(hlavni.ucStromIR1.vnitrni);
        }
    }
}
