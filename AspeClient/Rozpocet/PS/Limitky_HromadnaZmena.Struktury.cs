/*
 * Declares what the form's two grids share: a static settings key and a localized title for each,
 * one struct describing a column for each grid type, and a small class whose codes default to -1.
 * The titles come from StringResource once, when the type is first used.
 */
using AspeServer;
using System;
using System.Data;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;
using Excel = Microsoft.Office.Interop.Excel;
using C1.Win.C1FlexGrid;
using UtilityLibrary;


namespace AspeClient.Rozpocet.PS
{
    public partial class Limitky_HromadnaZmena : AspeClient.Tools.AspeBaseForm
    {
        private static string config1 = "Limitka_zmena_config_grid1_09122016";
        private static string nazev1 = StringResource.GetString("strPKV");
        private static string config2 = "Limitka_zmena_config_grid2_09122016";
        private static string nazev2 = StringResource.GetString("strPR");

        private struct SloupecFlexGridu
        {
            public String nazev_sloupce;
            public string id;
            public string DataType;
            public int iSirkaSloupce;
            public string csZarovnani;
            public bool visible;
        }
        /// <summary>
        /// Unlike SloupecFlexGridu, this column descriptor carries poradi and has no visible flag.
        /// </summary>
        private struct SloupecGridu
        {
            public string nazev_sloupce;
            public string id;
            public string DataType; // integer, date, nvchar2
            public int iSirkaSloupce;
            public string csZarovnani;
            
            
            public int poradi;

        }

        #region "Objektik"
        class Objektik
        {
            public int kodEtapy;
            public string text;
            public int kodPredchudce;
            /// <summary>
            /// Both codes start at -1 and text at String.Empty rather than null.
            /// </summary>
            public Objektik()
            {
                kodEtapy = -1;
                text = String.Empty;
                kodPredchudce = -1;
            }
        }
        #endregion

    }
}
