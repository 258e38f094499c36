using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeServer.Interface;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Datové základny (021) v tom, co z nich je v klientu: párování PKV (frmParovaniPKV s oknem
    /// stromu PKV fTreeListPKV) a aktualizace datové základny z rozpočtů (AktualizaceDZ).
    /// Server zastupuje modul, který odpovídá podle jména metody a zapisuje, co klient volal.
    /// </summary>
    public class Modul021Tests
    {
        /// <summary>
        /// Modul serveru (rozhraní T): metoda ze slovníku odpoví svou funkcí, jiná vrátí výchozí hodnotu.
        /// </summary>
        private class Modul<T> : RealProxy
        {
            public readonly Dictionary<string, Func<object[], object>> Odpovedi = new Dictionary<string, Func<object[], object>>();
            public readonly List<string> Volani = new List<string>();

            public Modul() : base(typeof(T)) { }

            public T Rozhrani { get { return (T)GetTransparentProxy(); } }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage volani = (IMethodCallMessage)msg;
                Volani.Add(volani.MethodName);
                Func<object[], object> odpoved;
                object vysledek = null;
                if (Odpovedi.TryGetValue(volani.MethodName, out odpoved))
                    vysledek = odpoved(volani.Args);
                else
                {
                    Type typ = ((MethodInfo)volani.MethodBase).ReturnType;
                    if (typ.IsValueType && typ != typeof(void))
                        vysledek = Activator.CreateInstance(typ);
                }
                return new ReturnMessage(vysledek, null, 0, volani.LogicalCallContext, volani);
            }
        }

        private static DataSet Tabulky(params DataTable[] tabulky)
        {
            DataSet ds = new DataSet();
            foreach (DataTable t in tabulky)
                ds.Tables.Add(t);
            return ds;
        }

        /// <summary>Položky bez páru, jak je vrací PKVVratNeparovePolozky (kod, popis, typ_ciselniku).</summary>
        private static DataSet Neparovane()
        {
            DataTable t = new DataTable("Table");
            t.Columns.Add("kod", typeof(int));
            t.Columns.Add("popis", typeof(string));
            t.Columns.Add("typ_ciselniku", typeof(int));
            t.Rows.Add(11, "Beton", 2);
            t.Rows.Add(12, "Zedník", 3);
            return Tabulky(t);
        }

        /// <summary>PKV a typy kalkulačního vzorce (odpověď na oba dotazy Init v jednom DataSetu).</summary>
        private static DataSet PkvVzorce()
        {
            DataTable pkv = new DataTable("table");
            pkv.Columns.Add("kod", typeof(int));
            pkv.Columns.Add("k_typ_pkv", typeof(int));
            DataTable typy = new DataTable("table1");
            typy.Columns.Add("kod", typeof(int));
            typy.Columns.Add("znacka", typeof(string));
            typy.Columns.Add("nazev", typeof(string));
            typy.Rows.Add(7, "M1  ", "Materiál");
            typy.Rows.Add(7, "M1", "Druhý řádek téhož kódu");
            typy.Rows.Add(8, "P2", "Práce");
            return Tabulky(pkv, typy);
        }

        [Fact]
        public void ParovaniPKV_NactePKVVzorceANabidneJeKNahrazeni()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            string dotaz = null;
            dz.Odpovedi["SpustPrikaz"] = a => { dotaz = (string)a[0]; return PkvVzorce(); };
            DataSet polozky = Neparovane();
            using (frmParovaniPKV okno = new frmParovaniPKV())
            {
                okno.Init(dz.Rozhrani, polozky, 5);

                Assert.Contains("from c_kv_pkv where k_kv = 5", dotaz);
                DataTable t = polozky.Tables[0];
                Assert.True(t.Columns.Contains("txt") && t.Columns.Contains("nove"));
                // Nabídka "nove": kód -> "znacka - nazev", u opakovaného kódu platí první řádek.
                C1.Win.C1FlexGrid.C1FlexGrid mrizka = (C1.Win.C1FlexGrid.C1FlexGrid)typeof(frmParovaniPKV)
                    .GetField("c1FlexGrid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
                Assert.Equal("M1 - Materiál", mrizka.Cols["nove"].DataMap[7]);
                Assert.Equal("P2 - Práce", mrizka.Cols["nove"].DataMap[8]);
                Assert.Equal("", mrizka[1, "txt"]);
            }
        }

        [Fact]
        public void ParovaniPKV_OKVratiDvojiceStaryNovyKod()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            dz.Odpovedi["SpustPrikaz"] = a => PkvVzorce();
            DataSet polozky = Neparovane();
            using (frmParovaniPKV okno = new frmParovaniPKV())
            {
                okno.Init(dz.Rozhrani, polozky, 5);
                polozky.Tables[0].Rows[0]["nove"] = 7;
                polozky.Tables[0].Rows[1]["nove"] = 8;

                typeof(frmParovaniPKV).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(okno, new object[] { null, EventArgs.Empty });

                DataTable dvojice = okno.ds.Tables[0];
                Assert.Equal(2, dvojice.Rows.Count);
                Assert.Equal(new object[] { 11, 7 }, dvojice.Rows[0].ItemArray);
                Assert.Equal(new object[] { 12, 8 }, dvojice.Rows[1].ItemArray);
                // Okno samo do databáze nic nezapíše: dvojice použije volající (AktualizaceDZ, přecenění rozpočtu).
                Assert.DoesNotContain("PKVVyparujPKV", dz.Volani);
            }
        }

        [Fact]
        public void AktualizaceDZ_NabidneZakladnySPravemUpravy()
        {
            Modul<ImodulDatoveZakladny> dz = new Modul<ImodulDatoveZakladny>();
            object pravo = null;
            dz.Odpovedi["VratKorenoveZakladny"] = a =>
            {
                pravo = a[0];
                DataTable t = new DataTable();
                t.Columns.Add("kod", typeof(int));
                t.Columns.Add("znacka", typeof(string));
                t.Columns.Add("nazev", typeof(string));
                t.Rows.Add(3, "URS ", " Ceník URS");
                t.Rows.Add(4, "VL", "Vlastní");
                return Tabulky(t);
            };
            Modul<ImodulSpravce> spravce = new Modul<ImodulSpravce>();
            spravce.Odpovedi["VratModulDatoveZakladny"] = a => dz.Rozhrani;
            ImodulSpravce puvodni = SdileneObjekty.ModulASPESpravce;
            SdileneObjekty.ModulASPESpravce = spravce.Rozhrani;
            try
            {
                using (AktualizaceDZ okno = new AktualizaceDZ())
                {
                    Assert.Equal(PRAVA_VARIANTY.UPRAVA, pravo);
                    ComboBox zakladny = (ComboBox)typeof(AktualizaceDZ)
                        .GetField("comboBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
                    Assert.Equal(new object[] { "URS-Ceník URS", "VL-Vlastní" }, new List<object>(ToArray(zakladny.Items)).ToArray());
                    // Předvybere se první základna; její kód vezme AktualizujDZ z téhož řádku.
                    Assert.Equal(0, zakladny.SelectedIndex);
                }
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce = puvodni;
            }
        }

        private static IEnumerable<object> ToArray(ComboBox.ObjectCollection polozky)
        {
            foreach (object o in polozky)
                yield return o;
        }
    }
}
