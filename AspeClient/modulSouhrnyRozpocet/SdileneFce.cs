using System;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulSouhrnyRozpocet
{
    /// <summary>
    /// Sdílené funkce souhrnného rozpočtu: převod hodnoty buňky nebo řádku na částku a pomocník
    /// importu serveru (dotazy do tabulek zakázky).
    /// </summary>
    public static class SdileneFce
    {
        private static IImportHelper _impHelper;

        /// <summary>Pomocník importu modulu Aspe na serveru; získá se při prvním použití.</summary>
        public static IImportHelper impHelper
        {
            get
            {
                if (_impHelper == null)
                    _impHelper = SdileneObjekty.ModulASPESpravce.VratModulAspe().VratImportHelper();
                return _impHelper;
            }
        }

        /// <summary>Hodnota jako decimal; prázdná hodnota (null, DBNull, prázdný text) je 0.</summary>
        public static decimal PrevodNaDecimal(object hodnota)
        {
            if (hodnota == null || hodnota == DBNull.Value || (hodnota is string && ((string)hodnota).Trim().Length == 0))
                return 0m;
            return Convert.ToDecimal(hodnota);
        }
    }
}
