// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_08_Harmonogram
{
    /// <summary>Sestava CR_Harmonogram_KV (rozvržení CR_Harmonogram_KV.rpt).</summary>
    public class CR_Harmonogram_KV : ReportClass
    {
        public override string ResourceName { get { return "CR_Harmonogram_KV.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Hgm_Plan_Stavby (rozvržení CR_Hgm_Plan_Stavby.rpt).</summary>
    public class CR_Hgm_Plan_Stavby : ReportClass
    {
        public override string ResourceName { get { return "CR_Hgm_Plan_Stavby.rpt"; } set { } }
    }
}
