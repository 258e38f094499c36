using System;
using System.Linq;
using AspeServer.Interface;
using Xunit;

namespace AspeTests.Contract
{
    public class PravaAKopieTests
    {
        // VratPravaPracovnika sklada prava pod jmeny cteni/zapis; moduly serveru a klient je ctou
        // pod svymi jmeny (Cist, Zapsat, VZ_CTENI, VIDET_POLOZKU, UPRAVA ...). Pole s jedinym
        // vychozim prvkem (omezeny zaznam bez radku prav) nesmi dat zadne pravo.
        [Fact]
        public void PravaJakJeSkladaServer_NajdouVsichniCtenari()
        {
            PRAVA_VARIANTY[] prava = { PRAVA_VARIANTY.cteni, PRAVA_VARIANTY.zapis };
            PRAVA_VARIANTY[] ctenari = { PRAVA_VARIANTY.CTENI, PRAVA_VARIANTY.Cteni, PRAVA_VARIANTY.Cist, PRAVA_VARIANTY.VZ_CTENI, PRAVA_VARIANTY.VIDET_POLOZKU };
            PRAVA_VARIANTY[] zapisovatele = { PRAVA_VARIANTY.ZAPIS, PRAVA_VARIANTY.Zapsat, PRAVA_VARIANTY.VZ_ZAPIS, PRAVA_VARIANTY.V_Editor, PRAVA_VARIANTY.UPRAVA };
            Assert.All(ctenari.Concat(zapisovatele), p => Assert.True(Array.IndexOf(prava, p) > -1));
            Assert.DoesNotContain(PRAVA_VARIANTY.zmenaUzavreneZakazky, prava);

            PRAVA_VARIANTY[] omezeny = new PRAVA_VARIANTY[1];
            Assert.All(ctenari.Concat(zapisovatele), p => Assert.Equal(-1, Array.IndexOf(omezeny, p)));
            Assert.True(omezeny[0] == PRAVA_VARIANTY.Zadne_pravo && omezeny[0] == PRAVA_VARIANTY.NENI);
        }

        // modulRozpocet.Kopiruj pozna zustatkovy rozpocet a kopii jako nabidku podle kodu 8 a 5 a
        // predava vyber procedure jako jmena hodnot (JmenoProProceduru): jmena musi zustat puvodni,
        // ne aliasy Kod_5/Kod_8 ani jmena z jinych verzi (ZUSTATKOVY_ROZPOCET, DO_PRIPRAVY).
        [Fact]
        public void VyberKopie_KodyAJmenaProProceduru()
        {
            Assert.Equal(KOPIE_CEHO.ZustatkovyRozpocet, KOPIE_CEHO.Kod_8);
            Assert.Equal(KOPIE_CEHO.jako_nabidku, KOPIE_CEHO.Kod_5);
            Assert.Equal("ZustatkovyRozpocet", KOPIE_CEHO.ZustatkovyRozpocet.JmenoProProceduru());
            Assert.Equal("jako_nabidku", KOPIE_CEHO.jako_nabidku.JmenoProProceduru());
            Assert.Equal("RSTROM", KOPIE_CEHO.RSTROM.JmenoProProceduru());
            Assert.Equal("rozpocty", KOPIE_CEHO.ROZPOCET.JmenoProProceduru());
        }
    }
}
