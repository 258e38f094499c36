// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_12_Nabidky
{
    /// <summary>Sestava CR_Nabidky_Chybejici_Polozky (rozvržení CR_Nabidky_Chybejici_Polozky.rpt).</summary>
    public class CR_Nabidky_Chybejici_Polozky : ReportClass
    {
        public override string ResourceName { get { return "CR_Nabidky_Chybejici_Polozky.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Nabidky_Dod_PoObjektech (rozvržení CR_Nabidky_Dod_PoObjektech.rpt).</summary>
    public class CR_Nabidky_Dod_PoObjektech : ReportClass
    {
        public override string ResourceName { get { return "CR_Nabidky_Dod_PoObjektech.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Nabidky_Kontrola_Polozek (rozvržení CR_Nabidky_Kontrola_Polozek.rpt).</summary>
    public class CR_Nabidky_Kontrola_Polozek : ReportClass
    {
        public override string ResourceName { get { return "CR_Nabidky_Kontrola_Polozek.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Nabidky_Rek (rozvržení CR_Nabidky_Rek.rpt).</summary>
    public class CR_Nabidky_Rek : ReportClass
    {
        public override string ResourceName { get { return "CR_Nabidky_Rek.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Nabidky_Varianty_Dod (rozvržení CR_Nabidky_Varianty_Dod.rpt).</summary>
    public class CR_Nabidky_Varianty_Dod : ReportClass
    {
        public override string ResourceName { get { return "CR_Nabidky_Varianty_Dod.rpt"; } set { } }
    }
}
