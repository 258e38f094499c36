/*
 * Covers invoice code without a database: the invoice DataSet and how keys cascade along its
 * relations, numbering, mapping new installments in a breakdown, the child iterator, and that
 * database-bound calls get as far as the connection. BezSqlServeru swaps the server's static
 * manager for one whose SQL Server never answers and fills the ASPE call-context slot, restoring
 * both in finally, so those calls fail with NepripojenoKSQLDB rather than earlier.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using AspeSdilene;
using AspeServer.Jadro;
using AspeServer.Interface;
using AspeServer.Jadro.HO;
using Xunit;

namespace AspeTests.Server
{
    /// <summary>
    /// Fakturace (IFakturace) bez SQL Serveru: DataSet faktury, jak ho plní frmTvorbaFaktur a ukládá
    /// ZalozNoveVetySRelaci, číslování faktur, rozpis splátek a to, že člen hlavní cesty jde do databáze.
    /// </summary>
    public class FakturaceTests
    {
        [Fact]
        public void NovaFaktura_KlicePrechaziNaPolozkyASubdodavky()
        {
            DataSet sql = new DataSet();
            // Three unnamed tables with the columns kod and znacka, kod and k_faktura, kod and
            // k_faktura_polozka; znacka is the only string column.
            foreach (string[] sloupce in new[] { new[] { "kod", "znacka" }, new[] { "kod", "k_faktura" }, new[] { "kod", "k_faktura_polozka" } })
            {
                DataTable t = sql.Tables.Add();
                foreach (string s in sloupce) t.Columns.Add(s, s == "znacka" ? typeof(string) : typeof(int));
            }
            // The result has the named tables f_faktury, f_faktury_polozky and f_faktury_subd and
            // the relation Relace_Subd-Pol used below.
            DataSet ds = Fakturace.SestavDataSetFaktury(sql);

            // jako frmTvorbaFaktur: hlavička s kódem -1, položka a subdodávka na relacích bez udaného kódu
            DataRow fa = ds.Tables["f_faktury"].NewRow();
            fa["kod"] = -1;
            fa["znacka"] = "F2024-03/001";
            ds.Tables["f_faktury"].Rows.Add(fa);
            DataRow pol = ds.Tables["f_faktury_polozky"].NewRow();
            ds.Tables["f_faktury_polozky"].Rows.Add(pol);
            pol.SetParentRow(fa, null);
            DataRow subd = ds.Tables["f_faktury_subd"].NewRow();
            ds.Tables["f_faktury_subd"].Rows.Add(subd);
            subd.SetParentRow(pol, ds.Relations["Relace_Subd-Pol"]);

            Assert.True(Fakturace.JeNovaFaktura(fa));
            // The item got no code of its own yet it holds a negative one, so new rows receive
            // negative temporary codes.
            Assert.True((int)pol["kod"] < 0);
            // ZalozNoveVetySRelaci zapisuje skutečné kódy do rodičů, děti je dostanou po relacích
            fa["kod"] = 500;
            pol["kod"] = 700;
            Assert.Equal(500, pol["k_faktura"]);
            Assert.Equal(700, subd["k_faktura_polozka"]);
            // With the positive code 500 the invoice no longer counts as new, unlike with -1.
            Assert.False(Fakturace.JeNovaFaktura(fa));
        }

        [Fact]
        public void CisloFaktury_NasledujePoPoctuNeboMaximu()
        {
            // DBNull and 0 both start numbering at 1; otherwise the next number is one more, so 4
            // gives 5.
            Assert.Equal(1, Fakturace.DalsiCislo(DBNull.Value));
            Assert.Equal(1, Fakturace.DalsiCislo(0));
            Assert.Equal(5, Fakturace.DalsiCislo(4));
        }

        [Fact]
        public void RozpisNovychSplatek_DostaneJejichKodAKodFaktury()
        {
            DataTable rozpis = new DataTable("f_inv_rozpis");
            rozpis.Columns.Add("kod", typeof(int));
            rozpis.Columns.Add("k_faktura", typeof(int));
            rozpis.Columns.Add("k_splatka", typeof(int));
            rozpis.Columns.Add("cena", typeof(decimal));
            // The first row points at the new installment -2, the second at the saved installment
            // 31; both start with k_faktura 0.
            rozpis.Rows.Add(-1, 0, -2, 100m);
            rozpis.Rows.Add(-2, 0, 31, 50m);
            // The hashtable maps -2 to the saved code 42; 31 has no entry and stays, and every row
            // receives invoice code 9.
            DataTable vysledek = Fakturace.PrevedRozpisNaSplatky(rozpis, new Hashtable { { -2, 42 } }, 9);
            Assert.Equal(2, vysledek.Rows.Count);
            Assert.Equal(42, vysledek.Rows[0]["k_splatka"]);
            Assert.Equal(31, vysledek.Rows[1]["k_splatka"]);
            Assert.Equal(9, vysledek.Rows[1]["k_faktura"]);
        }

        [Fact]
        public void CisloACenaFaktury_CtouDatabazi()
        {
            BezSqlServeru(fa =>
            {
                // Both calls reach the database and fail on the connection, not on missing data.
                Assert.Equal(ErrorID.NepripojenoKSQLDB, Assert.Throws<AspeException>(() => fa.PosledniCisloFaktury(3, 2024, 3, -1)).ID);
                Assert.Equal(ErrorID.NepripojenoKSQLDB, Assert.Throws<AspeException>(() => fa.VratCenuFaktury()).ID);
            });
        }

        [Fact]
        public void NavrhyRozpisValorizaceAKontrolniDB_JdouDoDatabaze()
        {
            // frmTvorbaFaktur (Připravit, OK s rozpisem), import z valorizačního ZP a výběr faktury při kontrolní
            // databázi: procedury a dotaz databáze, ne NotSupportedException.
            IVarianta varianta = new Client.Server<IVarianta>().Rozhrani;
            DateTime od = new DateTime(2024, 3, 1), @do = new DateTime(2024, 3, 31);
            BezSqlServeru(fa =>
            {
                Assert.Equal(ErrorID.NepripojenoKSQLDB, Assert.Throws<AspeException>(() => fa.VratZjistovakyProVariantu(varianta, true, od, @do, 2024, 3, false, false)).ID);
                Assert.Equal(ErrorID.NepripojenoKSQLDB, Assert.Throws<AspeException>(() => fa.NahrajRozpisFaktury(5)).ID);
                Assert.Equal(ErrorID.NepripojenoKSQLDB, Assert.Throws<AspeException>(() => fa.VratValorizacniZjistovaky(varianta, od, od, 12)).ID);
                Assert.Equal(ErrorID.NepripojenoKSQLDB, Assert.Throws<AspeException>(() => fa.ExistujeFakturaVKontrolniDB()).ID);
            });
        }

        [Fact]
        public void Potomci_PruchodDoIsDoneKonciHned()
        {
            // An invoice has no children in the tree: a walk that waits for IsDone ends at once.
            IIterator it = new Fakturace(5).CreateChildIterator();
            int kroku = 0;
            // The step cap of three keeps a faulty iterator from looping forever; kroku staying 0
            // shows IsDone was true at once.
            while (!it.IsDone() && kroku < 3)
            {
                kroku++;
                it.Next();
            }
            Assert.Equal(0, it.Count);
            Assert.Equal(0, kroku);
        }

        /// <summary>Faktura 5 u správce, jehož SQL Server (port 1 tohoto počítače) neodpovídá.</summary>
        private static void BezSqlServeru(Action<Fakturace> test)
        {
            FieldInfo spravceServeru = typeof(modulAspeServer).GetField("_modulAspeSpravce_thread", BindingFlags.NonPublic | BindingFlags.Static);
            object puvodni = spravceServeru.GetValue(null);
            modulSpravce spravce = (modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce));
            typeof(modulSpravce).GetField("_tabulky", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(spravce, new global::AspeServer.SpravceTabulek("127.0.0.1,1", "aspe_firma", "", "", "SQL"));
            spravceServeru.SetValue(null, spravce);
            // The calls under test run with an AspeStorage carrying a fresh ClientGuid in the ASPE
            // slot.
            CallContext.SetData("ASPE", new AspeStorage { ClientGuid = Guid.NewGuid().ToString() });
            try
            {
                test(new Fakturace(5));
            }
            finally
            {
                CallContext.FreeNamedDataSlot("ASPE");
                // Restoring the saved static value leaves the server state as other tests expect
                // it.
                spravceServeru.SetValue(null, puvodni);
            }
        }
    }
}
