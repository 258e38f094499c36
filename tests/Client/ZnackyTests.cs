using QuareNia.SdileneCtrls.MR;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Výkaz výměr: každý výsledek (vy) vyčíslí výraz před sebou a dostane jméno (A, B, …),
    /// pod kterým ho mohou použít výrazy dalších řádků.
    /// </summary>
    public class ZnackyTests
    {
        [Fact]
        public void VysledekRadkuJePromennouDalsihoRadku()
        {
            Znacky znacky = new Znacky();
            znacky.XMLKonfiguruj("<vv><r><t>plocha </t><v>2*3</v><vy></vy></r><r><v>A+1.5</v><vy></vy></r></vv>");

            znacky.ZnackaObnov();

            Assert.Equal(7.5, znacky.PosledniVysledek);
            Assert.Equal("B", znacky.JmenoPoslednihoVysledku);
        }
    }
}
