using System.ComponentModel;
using Allowlist;
using XSharper.Core;
using Xunit;

namespace AspeTests.Tools
{
    public class AllowlistTests
    {
        [Fact]
        public void BezLicenceSeRegistrNevytvori()
        {
            Assert.Throws<LicenseException>(() => AllowlistRegistry.GetInstance());
            // the failed check leaves no registry behind: the next call checks again
            Assert.Throws<LicenseException>(() => AllowlistRegistry.GetInstance());
        }

        [Fact]
        public void BezLicenceNejdeVytvoritDumpSettings()
        {
            Assert.Throws<LicenseException>(() => new DumpSettings());
        }
    }
}
