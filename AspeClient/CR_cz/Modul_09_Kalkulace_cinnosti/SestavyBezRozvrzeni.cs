// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_09_Kalkulace_cinnosti
{
    /// <summary>Sestava CR_Kalk_rozpad_v_case (rozvržení CR_Kalk_rozpad_v_case.rpt).</summary>
    public class CR_Kalk_rozpad_v_case : ReportClass
    {
        public override string ResourceName { get { return "CR_Kalk_rozpad_v_case.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Limitky_v_case (rozvržení CR_Limitky_v_case.rpt).</summary>
    public class CR_Limitky_v_case : ReportClass
    {
        public override string ResourceName { get { return "CR_Limitky_v_case.rpt"; } set { } }
    }
}
