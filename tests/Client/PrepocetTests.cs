/*
 * Tests Prepocet against ModulDZ, a proxied data base module built on Server<T> that answers calls
 * by method name and records them. The first test checks the condition Prepocet sends for a
 * machine item. The second gives it an aggregation dataset and a tree of calculation rows, then
 * checks the save call recorded in Volani.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeServer.Interface;
using QuareNia.SdileneCtrls;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Přepočet položky datové základny hledá agregace, které ji používají, v d_agregace_kalk podle
    /// typ_ciselniku (1 agregace, 2 hmoty, 3 mzdy, 4 stroje, 5 ostatní).
    /// </summary>
    public class PrepocetTests
    {
        /// <summary>
        /// Modul datové základny, který zapisuje podmínky dotazů na d_agregace_kalk a vrací prázdnou tabulku.
        /// </summary>
        private class ModulDZ : Server<ImodulDatoveZakladny>
        {
            /// <summary>
            /// Holds the third argument of each d_agregace_kalk query, in call order, so comparing
            /// the whole list also shows how many queries were made.
            /// </summary>
            public readonly List<string> Podminky = new List<string>();

            public ModulDZ()
            {
                Odpovedi["VratVlastnostiZTabulky"] = a =>
                {
                    // Other tables get null, which Invoke passes back as the result.
                    if ((string)a[0] != "d_agregace_kalk")
                        return null;
                    Podminky.Add((string)a[2]);
                    DataSet ds = new DataSet();
                    // The table has a k_agregace column but no rows, so no aggregation is found
                    // for the item.
                    ds.Tables.Add().Columns.Add("k_agregace", typeof(int));
                    return ds;
                };
            }
        }

        [Fact]
        public void PolozkaStrojuHledaAgregaceSTypemCiselniku4()
        {
            ModulDZ modul = new ModulDZ();
            Prepocet prepocet = new Prepocet(TYP_UZLU.DZ_Stroj, 7, null, new TreeNode(), null,
                (ImodulDatoveZakladny)modul.GetTransparentProxy(), null, null, null);

            Assert.True(prepocet.Prepocti());
            Assert.Equal(new[] { "(typ_ciselniku=4)AND(k_pol_dz=7)" }, modul.Podminky);
        }

        [Fact]
        public void AgregaceSPrebiranimVykonuPocitaCenuZProduktivity()
        {
            // Přepočet uzlu předá agregaci prebirat_vykon z d_agregace jako byte 1: produktivita 5
            // nahradí normu 4, takže 100 * 2 / 5 = 40.
            ModulDZ modul = new ModulDZ();
            DataSet agregace = new DataSet();
            DataTable pol = agregace.Tables.Add("polozky");
            foreach (string s in "jc faktor norma".Split(' '))
                pol.Columns.Add(s, typeof(decimal));
            pol.Columns.Add("typ_vykon", typeof(byte));
            pol.Columns.Add("k_typ_pkv", typeof(int));
            pol.Rows.Add(100m, 2m, 4m, (byte)1, 5);
            agregace.Tables.Add("d_agregace").Columns.Add("fix_cena", typeof(bool));
            agregace.Tables["d_agregace"].Rows.Add(false);
            // Every PrepVratAgregace call gets this same dataset, whatever its arguments.
            modul.Odpovedi["PrepVratAgregace"] = a => agregace;
            DataTable kv = new DataTable();
            foreach (string s in "typ_vypoctu znacka k_typ_pkv cena vzorec_koef".Split(' '))
                kv.Columns.Add(s, s == "cena" ? typeof(decimal) : typeof(object));
            // Rows.Add returns the new DataRow, so each node's Tag is a row of kv; cena and
            // vzorec_koef stay DBNull.
            TreeNode koren = new TreeNode { Tag = kv.Rows.Add("2", "OC", 0) };
            // The child row's k_typ_pkv 5 equals that of the item row above.
            koren.Nodes.Add(new TreeNode { Tag = kv.Rows.Add("0", "NC", 5) });
            Prepocet prepocet = new Prepocet(TYP_UZLU.AGREGACE, 9, null, koren, new DataTable(),
                (ImodulDatoveZakladny)modul.GetTransparentProxy(), (byte)2, (byte)1, 5m);

            Assert.True(prepocet.Prepocti());
            // Invoke joins the arguments with commas, so this means PrepUloz got 9 and then 40
            // twice.
            Assert.Contains("PrepUloz(9,40,40)", modul.Volani);
        }
    }
}
