// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Ciselniky
{
    /// <summary>Sestava CR_Cis_Bankovni_ucty (rozvržení CR_Cis_Bankovni_ucty.rpt).</summary>
    public class CR_Cis_Bankovni_ucty : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Bankovni_ucty.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_CPV (rozvržení CR_Cis_CPV.rpt).</summary>
    public class CR_Cis_CPV : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_CPV.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_CZCPA (rozvržení CR_Cis_CZCPA.rpt).</summary>
    public class CR_Cis_CZCPA : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_CZCPA.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Inflace (rozvržení CR_Cis_Inflace.rpt).</summary>
    public class CR_Cis_Inflace : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Inflace.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Kody_bank (rozvržení CR_Cis_Kody_bank.rpt).</summary>
    public class CR_Cis_Kody_bank : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Kody_bank.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Kurzy (rozvržení CR_Cis_Kurzy.rpt).</summary>
    public class CR_Cis_Kurzy : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Kurzy.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_MJ (rozvržení CR_Cis_MJ.rpt).</summary>
    public class CR_Cis_MJ : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_MJ.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Matrice_KV (rozvržení CR_Cis_Matrice_KV.rpt).</summary>
    public class CR_Cis_Matrice_KV : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Matrice_KV.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Matrice_SR (rozvržení CR_Cis_Matrice_SR.rpt).</summary>
    public class CR_Cis_Matrice_SR : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Matrice_SR.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Meny (rozvržení CR_Cis_Meny.rpt).</summary>
    public class CR_Cis_Meny : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Meny.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_PKV (rozvržení CR_Cis_PKV.rpt).</summary>
    public class CR_Cis_PKV : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_PKV.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_PSR (rozvržení CR_Cis_PSR.rpt).</summary>
    public class CR_Cis_PSR : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_PSR.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Partneri (rozvržení CR_Cis_Partneri.rpt).</summary>
    public class CR_Cis_Partneri : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Partneri.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Partneri_BU (rozvržení CR_Cis_Partneri_BU.rpt).</summary>
    public class CR_Cis_Partneri_BU : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Partneri_BU.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Partneri_KO (rozvržení CR_Cis_Partneri_KO.rpt).</summary>
    public class CR_Cis_Partneri_KO : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Partneri_KO.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Pracovnici (rozvržení CR_Cis_Pracovnici.rpt).</summary>
    public class CR_Cis_Pracovnici : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Pracovnici.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Stavebni_dily (rozvržení CR_Cis_Stavebni_dily.rpt).</summary>
    public class CR_Cis_Stavebni_dily : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Stavebni_dily.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Typy_subdodavek (rozvržení CR_Cis_Typy_subdodavek.rpt).</summary>
    public class CR_Cis_Typy_subdodavek : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Typy_subdodavek.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Typy_zatrideni (rozvržení CR_Cis_Typy_zatrideni.rpt).</summary>
    public class CR_Cis_Typy_zatrideni : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Typy_zatrideni.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Utvary (rozvržení CR_Cis_Utvary.rpt).</summary>
    public class CR_Cis_Utvary : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Utvary.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cis_Zeme (rozvržení CR_Cis_Zeme.rpt).</summary>
    public class CR_Cis_Zeme : ReportClass
    {
        public override string ResourceName { get { return "CR_Cis_Zeme.rpt"; } set { } }
    }

    /// <summary>Sestava CR_PorovnaniVariant (rozvržení CR_PorovnaniVariant.rpt).</summary>
    public class CR_PorovnaniVariant : ReportClass
    {
        public override string ResourceName { get { return "CR_PorovnaniVariant.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Utvary (rozvržení CR_Utvary.rpt).</summary>
    public class CR_Utvary : ReportClass
    {
        public override string ResourceName { get { return "CR_Utvary.rpt"; } set { } }
    }
}
