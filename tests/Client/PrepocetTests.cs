using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeServer.Interface;
using QuareNia.SdileneCtrls;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Přepočet položky datové základny hledá agregace, které ji používají, v d_agregace_kalk podle
    /// typ_ciselniku (1 agregace, 2 hmoty, 3 mzdy, 4 stroje, 5 ostatní).
    /// </summary>
    public class PrepocetTests
    {
        /// <summary>
        /// Modul datové základny, který zapisuje podmínky dotazů na d_agregace_kalk a vrací prázdnou tabulku.
        /// </summary>
        private class ModulDZ : Server<ImodulDatoveZakladny>
        {
            public readonly List<string> Podminky = new List<string>();

            public ModulDZ()
            {
                Odpovedi["VratVlastnostiZTabulky"] = a =>
                {
                    if ((string)a[0] != "d_agregace_kalk")
                        return null;
                    Podminky.Add((string)a[2]);
                    DataSet ds = new DataSet();
                    ds.Tables.Add().Columns.Add("k_agregace", typeof(int));
                    return ds;
                };
            }
        }

        [Fact]
        public void PolozkaStrojuHledaAgregaceSTypemCiselniku4()
        {
            ModulDZ modul = new ModulDZ();
            Prepocet prepocet = new Prepocet(TYP_UZLU.DZ_Stroj, 7, null, new TreeNode(), null,
                (ImodulDatoveZakladny)modul.GetTransparentProxy(), null, null, null);

            Assert.True(prepocet.Prepocti());
            Assert.Equal(new[] { "(typ_ciselniku=4)AND(k_pol_dz=7)" }, modul.Podminky);
        }
    }
}
