using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using AspeSdilene;
using AspeServer.Jadro;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Modul 019 (záložka Aspe). Jeho soubory ještě nejsou v AspeClient (čeká na 029 a 037), proto se tu
    /// zkouší členy serveru, které jeho formuláře volají: data formuláře VELNEVIO (ucVELNEVIO) a smazání
    /// započitatelnosti (UdajeZakazka_Cerpani). SQL Server tu neběží: firma, jejíž databáze neodpovídá
    /// (port 1 tohoto počítače), ukazuje, že člen jde do databáze a hlásí její chybu, ne NotSupportedException.
    /// </summary>
    public class Modul019Tests
    {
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
        private sealed class FirmaBezDatabaze : IDisposable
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
