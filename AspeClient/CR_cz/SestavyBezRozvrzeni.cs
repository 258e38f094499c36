// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz
{
    /// <summary>Sestava CR_LogImportuPrecerpaniPolozekZP (rozvržení CR_LogImportuPrecerpaniPolozekZP.rpt).</summary>
    public class CR_LogImportuPrecerpaniPolozekZP : ReportClass
    {
        public override string ResourceName { get { return "CR_LogImportuPrecerpaniPolozekZP.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Prazdny (rozvržení CR_Prazdny.rpt).</summary>
    public class CR_Prazdny : ReportClass
    {
        public override string ResourceName { get { return "CR_Prazdny.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SouhrRozp (rozvržení CR_SouhrRozp.rpt).</summary>
    public class CR_SouhrRozp : ReportClass
    {
        public override string ResourceName { get { return "CR_SouhrRozp.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Uzavirani_obdobi (rozvržení CR_Uzavirani_obdobi.rpt).</summary>
    public class CR_Uzavirani_obdobi : ReportClass
    {
        public override string ResourceName { get { return "CR_Uzavirani_obdobi.rpt"; } set { } }
    }

    /// <summary>Sestava CR_export_nabidek_v8 (rozvržení CR_export_nabidek_v8.rpt).</summary>
    public class CR_export_nabidek_v8 : ReportClass
    {
        public override string ResourceName { get { return "CR_export_nabidek_v8.rpt"; } set { } }
    }

    /// <summary>Sestava CR_import_nabidek (rozvržení CR_import_nabidek.rpt).</summary>
    public class CR_import_nabidek : ReportClass
    {
        public override string ResourceName { get { return "CR_import_nabidek.rpt"; } set { } }
    }
}
