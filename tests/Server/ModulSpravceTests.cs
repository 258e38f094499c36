using System.Runtime.Serialization;
using AspeServer.Interface;
using AspeServer.Jadro;
using Xunit;

namespace AspeTests.Server
{
    public class ModulSpravceTests
    {
        [Fact]
        public void Tisk_SestavaBezTiskovehoObjektuServeru_VraciNull()
        {
            // The server has no print object for supplements (TiskoveObjekty); the client then
            // gets no data in any of the three forms instead of an error. The print path touches
            // no table, so the module needs no database here.
            modulSpravce spravce = (modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce));
            Assert.Null(spravce.Tisk(TISK_TYP_SESTAVY.DODATKY, new object[0]));
            Assert.Null(spravce.Tisk2(TISK_TYP_SESTAVY.DODATKY, new object[0]));
            Assert.Null(spravce.Tisk3(TISK_TYP_SESTAVY.DODATKY, new object[0]));
        }
    }
}
