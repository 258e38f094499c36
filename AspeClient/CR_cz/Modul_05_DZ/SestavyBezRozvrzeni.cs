// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_05_DZ
{
    /// <summary>Sestava CR_VypisAgregaci (rozvržení CR_VypisAgregaci.rpt).</summary>
    public class CR_VypisAgregaci : ReportClass
    {
        public override string ResourceName { get { return "CR_VypisAgregaci.rpt"; } set { } }
    }

    /// <summary>Sestava CR_VypisHmot (rozvržení CR_VypisHmot.rpt).</summary>
    public class CR_VypisHmot : ReportClass
    {
        public override string ResourceName { get { return "CR_VypisHmot.rpt"; } set { } }
    }

    /// <summary>Sestava CR_VypisMezd (rozvržení CR_VypisMezd.rpt).</summary>
    public class CR_VypisMezd : ReportClass
    {
        public override string ResourceName { get { return "CR_VypisMezd.rpt"; } set { } }
    }

    /// <summary>Sestava CR_VypisOstatni (rozvržení CR_VypisOstatni.rpt).</summary>
    public class CR_VypisOstatni : ReportClass
    {
        public override string ResourceName { get { return "CR_VypisOstatni.rpt"; } set { } }
    }

    /// <summary>Sestava CR_VypisStroju (rozvržení CR_VypisStroju.rpt).</summary>
    public class CR_VypisStroju : ReportClass
    {
        public override string ResourceName { get { return "CR_VypisStroju.rpt"; } set { } }
    }

    /// <summary>Sestava CR_opis_kalk_dz (rozvržení CR_opis_kalk_dz.rpt).</summary>
    public class CR_opis_kalk_dz : ReportClass
    {
        public override string ResourceName { get { return "CR_opis_kalk_dz.rpt"; } set { } }
    }
}
