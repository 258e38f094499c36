// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_04_Kalkulace
{
    /// <summary>Sestava CR_KVNOv2 (rozvržení CR_KVNOv2.rpt).</summary>
    public class CR_KVNOv2 : ReportClass
    {
        public override string ResourceName { get { return "CR_KVNOv2.rpt"; } set { } }
    }

    /// <summary>Sestava CR_KVNOv2_GARROLIX (rozvržení CR_KVNOv2_GARROLIX.rpt).</summary>
    public class CR_KVNOv2_GARROLIX : ReportClass
    {
        public override string ResourceName { get { return "CR_KVNOv2_GARROLIX.rpt"; } set { } }
    }

    /// <summary>Sestava CR_KVNOv2_GARROLIX_Varianta (rozvržení CR_KVNOv2_GARROLIX_Varianta.rpt).</summary>
    public class CR_KVNOv2_GARROLIX_Varianta : ReportClass
    {
        public override string ResourceName { get { return "CR_KVNOv2_GARROLIX_Varianta.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Kalkulacni_vzorce (rozvržení CR_Kalkulacni_vzorce.rpt).</summary>
    public class CR_Kalkulacni_vzorce : ReportClass
    {
        public override string ResourceName { get { return "CR_Kalkulacni_vzorce.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Limitky (rozvržení CR_Limitky.rpt).</summary>
    public class CR_Limitky : ReportClass
    {
        public override string ResourceName { get { return "CR_Limitky.rpt"; } set { } }
    }

    /// <summary>Sestava CR_PotrebyPoObjektech (rozvržení CR_PotrebyPoObjektech.rpt).</summary>
    public class CR_PotrebyPoObjektech : ReportClass
    {
        public override string ResourceName { get { return "CR_PotrebyPoObjektech.rpt"; } set { } }
    }

    /// <summary>Sestava CR_TiskKV (rozvržení CR_TiskKV.rpt).</summary>
    public class CR_TiskKV : ReportClass
    {
        public override string ResourceName { get { return "CR_TiskKV.rpt"; } set { } }
    }

    /// <summary>Sestava CR_TiskKV_GARROLIX (rozvržení CR_TiskKV_GARROLIX.rpt).</summary>
    public class CR_TiskKV_GARROLIX : ReportClass
    {
        public override string ResourceName { get { return "CR_TiskKV_GARROLIX.rpt"; } set { } }
    }

    /// <summary>Sestava CR_limitky_s_rozpisem (rozvržení CR_limitky_s_rozpisem.rpt).</summary>
    public class CR_limitky_s_rozpisem : ReportClass
    {
        public override string ResourceName { get { return "CR_limitky_s_rozpisem.rpt"; } set { } }
    }
}
