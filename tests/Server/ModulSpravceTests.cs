using System.IO;
using System.Reflection;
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

        [Fact]
        public void ZalozeniFirmy_BezNastrojeDbSeJenDokonci()
        {
            // Creating a company where the database tool (db_install/adbf.exe) is missing: the
            // worker thread reports completion and does not throw, which would end the server.
            modulSpravce spravce = (modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce));
            typeof(modulSpravce).GetField("m_nazev", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(spravce, "firma");
            typeof(modulSpravce).GetField("m_db_dir", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(spravce, Path.GetTempPath());
            typeof(modulSpravce).GetField("m_server", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(spravce, "server");

            Assert.Null(Record.Exception(() => spravce.CreateFirmThreadStart()));
            Assert.True(spravce.CreateFirmDone());
        }

        [Fact]
        public void SmazaniZCiselnikuBezSpravceFirmy_HlasiNeprihlaseniKModulu()
        {
            // A client deletes a monitoring template while no company manager runs for it; the
            // call is refused as "not signed in to the module" instead of a NullReferenceException.
            FieldInfo spravceServeru = typeof(modulAspeServer).GetField("_modulAspeSpravce_thread", BindingFlags.NonPublic | BindingFlags.Static);
            object puvodni = spravceServeru.GetValue(null);
            spravceServeru.SetValue(null, null);
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", new global::AspeSdilene.AspeStorage { ClientGuid = System.Guid.NewGuid().ToString() });
            try
            {
                var e = Assert.Throws<global::AspeSdilene.AspeException>(() => new modulCiselnikMonitoring().SmazVetu(5, new byte[8]));
                Assert.Equal(global::AspeSdilene.ErrorID.UzivatelNePrihlasenKModulu, e.ID);
            }
            finally
            {
                System.Runtime.Remoting.Messaging.CallContext.FreeNamedDataSlot("ASPE");
                spravceServeru.SetValue(null, puvodni);
            }
        }
    }
}
