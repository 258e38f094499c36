// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_01_ASPE
{
    /// <summary>Sestava CR_DetailStavby (rozvržení CR_DetailStavby.rpt).</summary>
    public class CR_DetailStavby : ReportClass
    {
        public override string ResourceName { get { return "CR_DetailStavby.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fin_Rekap_Stavby (rozvržení CR_Fin_Rekap_Stavby.rpt).</summary>
    public class CR_Fin_Rekap_Stavby : ReportClass
    {
        public override string ResourceName { get { return "CR_Fin_Rekap_Stavby.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rekap_Stavby (rozvržení CR_Rekap_Stavby.rpt).</summary>
    public class CR_Rekap_Stavby : ReportClass
    {
        public override string ResourceName { get { return "CR_Rekap_Stavby.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rekapitulace_Rezie (rozvržení CR_Rekapitulace_Rezie.rpt).</summary>
    public class CR_Rekapitulace_Rezie : ReportClass
    {
        public override string ResourceName { get { return "CR_Rekapitulace_Rezie.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SouhrRozpObjekt (rozvržení CR_SouhrRozpObjekt.rpt).</summary>
    public class CR_SouhrRozpObjekt : ReportClass
    {
        public override string ResourceName { get { return "CR_SouhrRozpObjekt.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SouhrRozpVar2 (rozvržení CR_SouhrRozpVar2.rpt).</summary>
    public class CR_SouhrRozpVar2 : ReportClass
    {
        public override string ResourceName { get { return "CR_SouhrRozpVar2.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Stavby_podle_faze (rozvržení CR_Stavby_podle_faze.rpt).</summary>
    public class CR_Stavby_podle_faze : ReportClass
    {
        public override string ResourceName { get { return "CR_Stavby_podle_faze.rpt"; } set { } }
    }

    /// <summary>Sestava CR_TiskDOD (rozvržení CR_TiskDOD.rpt).</summary>
    public class CR_TiskDOD : ReportClass
    {
        public override string ResourceName { get { return "CR_TiskDOD.rpt"; } set { } }
    }
}
