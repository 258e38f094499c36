using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient
{
    /// <summary>
    /// Tisková sestava, jak ji vrací TiskoveObjektyClient.VratTiskObjekt a tiskne MenuTisk: záložka
    /// parametrů pro PrintForm, typ sestavy a tisk podle nastavení. Implementuje ji ReportBase.
    /// Napsáno podle volajících.
    /// </summary>
    public interface ISestavy
    {
        /// <summary>Záložka parametrů sestavy (obvykle IParametrySestavy), nebo null.</summary>
        Control ZalozkaNastaveniSestavy { get; }

        /// <summary>Typ sestavy.</summary>
        TISK_TYP_SESTAVY Jmeno { get; }

        /// <summary>Cesta, kam se zapíše XML s daty sestavy (prázdná = nezapisuje se).</summary>
        string WriteXMLPath { get; set; }

        /// <summary>Vytiskne sestavu podle nastavení tisku a tabulky parametrů sestavy.</summary>
        void Tisk(SdileneCtrls.PrintForm.PARAMETRY NastaveniTisku, DataTable NastaveniSestavy);

        /// <summary>Vytiskne sestavu do vloženého prohlížeče crv (náhledy výrobního plánu, 033).</summary>
        void Tisk(SdileneCtrls.PrintForm.PARAMETRY NastaveniTisku, DataTable NastaveniSestavy, CrystalDecisions.Windows.Forms.CrystalReportViewer crv);
    }
}
