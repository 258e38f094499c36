// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_10_Controlling
{
    /// <summary>Sestava CR_CTRL_PoObjektech (rozvržení CR_CTRL_PoObjektech.rpt).</summary>
    public class CR_CTRL_PoObjektech : ReportClass
    {
        public override string ResourceName { get { return "CR_CTRL_PoObjektech.rpt"; } set { } }
    }

    /// <summary>Sestava CR_CTRL_RekapKorekci (rozvržení CR_CTRL_RekapKorekci.rpt).</summary>
    public class CR_CTRL_RekapKorekci : ReportClass
    {
        public override string ResourceName { get { return "CR_CTRL_RekapKorekci.rpt"; } set { } }
    }

    /// <summary>Sestava CR_CTRL_StrukturaNakladu (rozvržení CR_CTRL_StrukturaNakladu.rpt).</summary>
    public class CR_CTRL_StrukturaNakladu : ReportClass
    {
        public override string ResourceName { get { return "CR_CTRL_StrukturaNakladu.rpt"; } set { } }
    }

    /// <summary>Sestava CR_CTRL_VyvojMarze (rozvržení CR_CTRL_VyvojMarze.rpt).</summary>
    public class CR_CTRL_VyvojMarze : ReportClass
    {
        public override string ResourceName { get { return "CR_CTRL_VyvojMarze.rpt"; } set { } }
    }

    /// <summary>Sestava CR_CTRL_VyvojNakladu (rozvržení CR_CTRL_VyvojNakladu.rpt).</summary>
    public class CR_CTRL_VyvojNakladu : ReportClass
    {
        public override string ResourceName { get { return "CR_CTRL_VyvojNakladu.rpt"; } set { } }
    }

    /// <summary>Sestava CR_CTRL_ZaStavbu (rozvržení CR_CTRL_ZaStavbu.rpt).</summary>
    public class CR_CTRL_ZaStavbu : ReportClass
    {
        public override string ResourceName { get { return "CR_CTRL_ZaStavbu.rpt"; } set { } }
    }
}
