using System;
using System.Data.SqlClient;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer;
using AspeServer.Jadro;
using Xunit;

namespace AspeTests.Server
{
    public class ServerTests
    {
        [Fact]
        public void IkonaATextyTraye_SeCtouZAspeServerResource()
        {
            // StartApp builds the tray icon and menu from AspeServerResource.resource_MF.
            Assert.NotNull(Resource.VratIkonu("resource_MF", "Aspe"));
            Assert.Equal("Konec běhu", Resource.VratString("resource_MF", STRINGS.menu_konecBehu));
            Assert.Null(Resource.VratString("resource_MF", "nic_takoveho"));
        }

        [Fact]
        public void DotazBezSqlServeru_HlasiNepripojenoKSQLDB()
        {
            // No SQL Server runs here: the first call that needs the database ends in the code's
            // own NepripojenoKSQLDB error (port 1 of this machine does not answer).
            SpravceTabulek tabulky = new SpravceTabulek("127.0.0.1,1", "aspe_master", "", "", "SQL");
            AspeException e = Assert.Throws<AspeException>(() => tabulky.VratStoredParams("usp_SeznamFirem"));
            Assert.Equal(ErrorID.NepripojenoKSQLDB, e.ID);
            Assert.StartsWith("Server není připojen k databázi", e.Message);
        }

        [Fact]
        public void SeznamKoduProSql_TypovyBajtHodnotyANull()
        {
            SQLIntListCreator list = new SQLIntListCreator(1);
            list.AddValue(5);
            list.AddValue((object)DBNull.Value);
            list.AddValue((object)"7");
            byte[] data = list.GetList();
            Assert.Equal(new byte[] { 0x65, 5, 0, 0, 0, 0, 0, 0, 0x80, 7, 0, 0, 0 }, data);
        }

        [Fact]
        public void SeznamKoduProSql_HodnotuRovnouZnackeNullOdmitne()
        {
            Assert.Throws<BadLuckArgumentException>(() => new SQLIntListCreator().AddValue(int.MinValue));
        }

        [Fact]
        public void LicenceModulu_BezHwKliceSeNepovoli()
        {
            // No hardware key on this machine: no module licence is granted.
            Licence licence = new Licence();
            Assert.False(licence.PrihlasDoModulu(ModulyHWKlice.ASPE, "firma - jan", 1));
            Assert.Empty(licence.KodyPrihlasenychUzivatelu((int)ModulyHWKlice.ASPE));
        }

        [Fact]
        public void ReferencePrvku_ZmenuJinehoUzivateleHlasiJednou()
        {
            Licence licence = new Licence();
            licence.REF_PrihlasUzivaka(10, TYP_UZLU.Varianta, 1, 3);
            licence.REF_PrihlasUzivaka(10, TYP_UZLU.Varianta, 2, 3);
            licence.REF_NastavUzivateleJakoMenice(10, TYP_UZLU.Varianta, 2, 3, ZMENA_PRVKU.ZMENEN);
            Assert.Equal(ZMENA_PRVKU.ZMENEN, licence.REF_JeZmena(10, TYP_UZLU.Varianta, 1, 3));
            Assert.Equal(ZMENA_PRVKU.NIC, licence.REF_JeZmena(10, TYP_UZLU.Varianta, 1, 3));
            Assert.Equal(ZMENA_PRVKU.NIC, licence.REF_JeZmena(10, TYP_UZLU.Varianta, 2, 3));
        }
    }
}
