using AspeShared.Dodatky;
using Xunit;

namespace AspeTests.Contract
{
    public class ZnackyTests
    {
        // Export vykazu vymer (ExportRozpoctuV8_v2) vycisli radky a z posledniho vezme jmeno
        // vysledku a vyraz s dosazenymi hodnotami drivejsich vysledku (text pred "=").
        [Fact]
        public void ZnackaObnov_PosledniVyrazSDosazenymiVysledky()
        {
            Znacky z = new Znacky();
            z.PocetDesetinnychMist = 2;
            z.XMLKonfiguruj("<vv><r><v>2*3</v><vy>A</vy></r><r><v>A+1</v><vy>B</vy></r></vv>");

            z.ZnackaObnov();

            Assert.Equal(7d, z.PosledniVysledek);
            Assert.Equal("B", z.JmenoPoslednihoVysledku);
            Assert.Equal("6+1=7", z.VyslednyText);
        }
    }
}
