using Xunit;

namespace AspeTests.ADHelper
{
    public class ADHelperTests
    {
        [Fact]
        public void NedostupnaDomenaVraciJedinyPrazdnyZaznam()
        {
            // No WinNT directory provider answers here: each query takes its error path.
            var ad = new global::ADHelper.ADHelper("NEEXISTUJICI");
            Assert.Equal(new[] { "" }, ad.Users);
            Assert.Equal(new[] { "" }, ad.GroupMembers("Uzivatele"));
            Assert.False(ad.IsMember("Uzivatele", "novak"));
        }
    }
}
