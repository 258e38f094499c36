/*
 * Checks that GetXMLFromXC4, given three bytes that form no valid zip, returns null and a
 * non-empty error through chyba.
 */
using AspeServer.Jadro;
using Xunit;

namespace AspeTests.Server
{
    public class HarmonogramTests
    {
        [Fact]
        public void XC4_PoskozenyZip_VraciNullAChybu()
        {
            string chyba;
            byte[] xml = new modulHarmonogram().GetXMLFromXC4(new byte[] { 1, 2, 3 }, out chyba);

            Assert.Null(xml);
            Assert.False(string.IsNullOrEmpty(chyba));
        }
    }
}
