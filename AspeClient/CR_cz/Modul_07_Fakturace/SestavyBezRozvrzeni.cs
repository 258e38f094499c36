// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    /// <summary>Sestava CR_FA_TORLADOR_ZDROJE (rozvržení CR_FA_TORLADOR_ZDROJE.rpt).</summary>
    public class CR_FA_TORLADOR_ZDROJE : ReportClass
    {
        public override string ResourceName { get { return "CR_FA_TORLADOR_ZDROJE.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Faktura_DanovyDoklad (rozvržení CR_Faktura_DanovyDoklad.rpt).</summary>
    public class CR_Faktura_DanovyDoklad : ReportClass
    {
        public override string ResourceName { get { return "CR_Faktura_DanovyDoklad.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Faktura_SELDARO (rozvržení CR_Faktura_SELDARO.rpt).</summary>
    public class CR_Faktura_SELDARO : ReportClass
    {
        public override string ResourceName { get { return "CR_Faktura_SELDARO.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Faktura_SELDARO_2 (rozvržení CR_Faktura_SELDARO_2.rpt).</summary>
    public class CR_Faktura_SELDARO_2 : ReportClass
    {
        public override string ResourceName { get { return "CR_Faktura_SELDARO_2.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Faktura_SELDARO_763 (rozvržení CR_Faktura_SELDARO_763.rpt).</summary>
    public class CR_Faktura_SELDARO_763 : ReportClass
    {
        public override string ResourceName { get { return "CR_Faktura_SELDARO_763.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Faktura_SELDARO_763SPozastavkou (rozvržení CR_Faktura_SELDARO_763SPozastavkou.rpt).</summary>
    public class CR_Faktura_SELDARO_763SPozastavkou : ReportClass
    {
        public override string ResourceName { get { return "CR_Faktura_SELDARO_763SPozastavkou.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Faktura_TELDAREL (rozvržení CR_Faktura_TELDAREL.rpt).</summary>
    public class CR_Faktura_TELDAREL : ReportClass
    {
        public override string ResourceName { get { return "CR_Faktura_TELDAREL.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Faktura_TORLADOR (rozvržení CR_Faktura_TORLADOR.rpt).</summary>
    public class CR_Faktura_TORLADOR : ReportClass
    {
        public override string ResourceName { get { return "CR_Faktura_TORLADOR.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Faktura_Zalohova (rozvržení CR_Faktura_Zalohova.rpt).</summary>
    public class CR_Faktura_Zalohova : ReportClass
    {
        public override string ResourceName { get { return "CR_Faktura_Zalohova.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace (rozvržení CR_Fakturace.rpt).</summary>
    public class CR_Fakturace : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace_2013 (rozvržení CR_Fakturace_2013.rpt).</summary>
    public class CR_Fakturace_2013 : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace_2013.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace_Rekap_ZAlohovychFA (rozvržení CR_Fakturace_Rekap_ZAlohovychFA.rpt).</summary>
    public class CR_Fakturace_Rekap_ZAlohovychFA : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace_Rekap_ZAlohovychFA.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace_RekapitulaceMTS (rozvržení CR_Fakturace_RekapitulaceMTS.rpt).</summary>
    public class CR_Fakturace_RekapitulaceMTS : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace_RekapitulaceMTS.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace_RekapitulaceSdruzeniObd (rozvržení CR_Fakturace_RekapitulaceSdruzeniObd.rpt).</summary>
    public class CR_Fakturace_RekapitulaceSdruzeniObd : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace_RekapitulaceSdruzeniObd.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace_RekapitulaceSdruzeniObdInv (rozvržení CR_Fakturace_RekapitulaceSdruzeniObdInv.rpt).</summary>
    public class CR_Fakturace_RekapitulaceSdruzeniObdInv : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace_RekapitulaceSdruzeniObdInv.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace_RekapitulaceSlev (rozvržení CR_Fakturace_RekapitulaceSlev.rpt).</summary>
    public class CR_Fakturace_RekapitulaceSlev : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace_RekapitulaceSlev.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace_RekapitulaceTyp1 (rozvržení CR_Fakturace_RekapitulaceTyp1.rpt).</summary>
    public class CR_Fakturace_RekapitulaceTyp1 : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace_RekapitulaceTyp1.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace_Subdodavky (rozvržení CR_Fakturace_Subdodavky.rpt).</summary>
    public class CR_Fakturace_Subdodavky : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace_Subdodavky.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace_TORTENIXDanDoklad (rozvržení CR_Fakturace_TORTENIXDanDoklad.rpt).</summary>
    public class CR_Fakturace_TORTENIXDanDoklad : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace_TORTENIXDanDoklad.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace_Valor (rozvržení CR_Fakturace_Valor.rpt).</summary>
    public class CR_Fakturace_Valor : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace_Valor.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Fakturace_Zalohova (rozvržení CR_Fakturace_Zalohova.rpt).</summary>
    public class CR_Fakturace_Zalohova : ReportClass
    {
        public override string ResourceName { get { return "CR_Fakturace_Zalohova.rpt"; } set { } }
    }

    /// <summary>Sestava CR_KontrolaFaTORLADOR (rozvržení CR_KontrolaFaTORLADOR.rpt).</summary>
    public class CR_KontrolaFaTORLADOR : ReportClass
    {
        public override string ResourceName { get { return "CR_KontrolaFaTORLADOR.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ProhlaseniOShodeTORLADOR_CDS (rozvržení CR_ProhlaseniOShodeTORLADOR_CDS.rpt).</summary>
    public class CR_ProhlaseniOShodeTORLADOR_CDS : ReportClass
    {
        public override string ResourceName { get { return "CR_ProhlaseniOShodeTORLADOR_CDS.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rekapitulace_FA_OMI (rozvržení CR_Rekapitulace_FA_OMI.rpt).</summary>
    public class CR_Rekapitulace_FA_OMI : ReportClass
    {
        public override string ResourceName { get { return "CR_Rekapitulace_FA_OMI.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Sdruzeni_Faktura (rozvržení CR_Sdruzeni_Faktura.rpt).</summary>
    public class CR_Sdruzeni_Faktura : ReportClass
    {
        public override string ResourceName { get { return "CR_Sdruzeni_Faktura.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Sdruzeni_FakturaSPozastavkou (rozvržení CR_Sdruzeni_FakturaSPozastavkou.rpt).</summary>
    public class CR_Sdruzeni_FakturaSPozastavkou : ReportClass
    {
        public override string ResourceName { get { return "CR_Sdruzeni_FakturaSPozastavkou.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Sdruzeni_Faktura_Zaloha (rozvržení CR_Sdruzeni_Faktura_Zaloha.rpt).</summary>
    public class CR_Sdruzeni_Faktura_Zaloha : ReportClass
    {
        public override string ResourceName { get { return "CR_Sdruzeni_Faktura_Zaloha.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Sdruzeni_Faktura_Zaloha_Danova (rozvržení CR_Sdruzeni_Faktura_Zaloha_Danova.rpt).</summary>
    public class CR_Sdruzeni_Faktura_Zaloha_Danova : ReportClass
    {
        public override string ResourceName { get { return "CR_Sdruzeni_Faktura_Zaloha_Danova.rpt"; } set { } }
    }

    /// <summary>Sestava CR_faktura_seldaro_cd (rozvržení CR_faktura_seldaro_cd.rpt).</summary>
    public class CR_faktura_seldaro_cd : ReportClass
    {
        public override string ResourceName { get { return "CR_faktura_seldaro_cd.rpt"; } set { } }
    }

    /// <summary>Sestava CR_phare (rozvržení CR_phare.rpt).</summary>
    public class CR_phare : ReportClass
    {
        public override string ResourceName { get { return "CR_phare.rpt"; } set { } }
    }

    /// <summary>Sestava CR_phare_DPH_bez_p (rozvržení CR_phare_DPH_bez_p.rpt).</summary>
    public class CR_phare_DPH_bez_p : ReportClass
    {
        public override string ResourceName { get { return "CR_phare_DPH_bez_p.rpt"; } set { } }
    }

    /// <summary>Sestava CR_phare_DPH_s_p (rozvržení CR_phare_DPH_s_p.rpt).</summary>
    public class CR_phare_DPH_s_p : ReportClass
    {
        public override string ResourceName { get { return "CR_phare_DPH_s_p.rpt"; } set { } }
    }

    /// <summary>Sestava CR_phare_ISPA (rozvržení CR_phare_ISPA.rpt).</summary>
    public class CR_phare_ISPA : ReportClass
    {
        public override string ResourceName { get { return "CR_phare_ISPA.rpt"; } set { } }
    }

    /// <summary>Sestava CR_phare_dph (rozvržení CR_phare_dph.rpt).</summary>
    public class CR_phare_dph : ReportClass
    {
        public override string ResourceName { get { return "CR_phare_dph.rpt"; } set { } }
    }

    /// <summary>Sestava CR_phare_kb (rozvržení CR_phare_kb.rpt).</summary>
    public class CR_phare_kb : ReportClass
    {
        public override string ResourceName { get { return "CR_phare_kb.rpt"; } set { } }
    }

    /// <summary>Sestava CR_phare_kb2 (rozvržení CR_phare_kb2.rpt).</summary>
    public class CR_phare_kb2 : ReportClass
    {
        public override string ResourceName { get { return "CR_phare_kb2.rpt"; } set { } }
    }

    /// <summary>Sestava CR_phare_objekty (rozvržení CR_phare_objekty.rpt).</summary>
    public class CR_phare_objekty : ReportClass
    {
        public override string ResourceName { get { return "CR_phare_objekty.rpt"; } set { } }
    }

    /// <summary>Sestava CR_phare_rozpisDPH (rozvržení CR_phare_rozpisDPH.rpt).</summary>
    public class CR_phare_rozpisDPH : ReportClass
    {
        public override string ResourceName { get { return "CR_phare_rozpisDPH.rpt"; } set { } }
    }

    /// <summary>Sestava CR_phare_zalohy (rozvržení CR_phare_zalohy.rpt).</summary>
    public class CR_phare_zalohy : ReportClass
    {
        public override string ResourceName { get { return "CR_phare_zalohy.rpt"; } set { } }
    }

    /// <summary>Sestava CR_phare_zalohy_rozpisDPH (rozvržení CR_phare_zalohy_rozpisDPH.rpt).</summary>
    public class CR_phare_zalohy_rozpisDPH : ReportClass
    {
        public override string ResourceName { get { return "CR_phare_zalohy_rozpisDPH.rpt"; } set { } }
    }
}
