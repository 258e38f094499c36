using System;
using System.Text;
using AspeClient.Harmonogram.Definice;
using AspeClient.Harmonogram.Helper;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Řádek hlavičky časové osy harmonogramu (KonfiguraceRadku): podle časové jednotky vybere
    /// formátovač popisků a jeho druh formátování (Format).
    /// </summary>
    public class HarmonogramyTests
    {
        [Fact]
        public void CtvrtletiSRokemPiseRokAPoradiCtvrtleti()
        {
            KonfiguraceRadku radek = new KonfiguraceRadku();
            radek.JednotkaRadku = CasovaJednotka.Ctvrtleti;
            radek.Format = 3; // "2004/1, 2004/2, ..."

            StringBuilder sb = new StringBuilder();
            radek.Formatter.TimeToString(sb, new DateTime(2004, 5, 10));
            radek.Formatter.TimeToString(sb.Append(' '), new DateTime(2004, 12, 31));

            Assert.Equal("2004/2 2004/4", sb.ToString());
        }

        [Fact]
        public void FormatMimoDruhyJednotkyNeprojde()
        {
            KonfiguraceRadku radek = new KonfiguraceRadku();
            radek.JednotkaRadku = CasovaJednotka.Rok; // tri druhy: 2004, 04, '04

            Assert.Throws<IndexOutOfRangeException>(() => radek.Format = 3);
            Assert.Equal(0, radek.Format);
        }
    }
}
