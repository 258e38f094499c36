// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_02_VP
{
    /// <summary>Sestava CR_VP_Souhrn (rozvržení CR_VP_Souhrn.rpt).</summary>
    public class CR_VP_Souhrn : ReportClass
    {
        public override string ResourceName { get { return "CR_VP_Souhrn.rpt"; } set { } }
    }

    /// <summary>Sestava CR_VP_Souhrn2 (rozvržení CR_VP_Souhrn2.rpt).</summary>
    public class CR_VP_Souhrn2 : ReportClass
    {
        public override string ResourceName { get { return "CR_VP_Souhrn2.rpt"; } set { } }
    }
}
