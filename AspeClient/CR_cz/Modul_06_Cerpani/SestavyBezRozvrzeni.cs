// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_06_Cerpani
{
    /// <summary>Sestava CR_Cerpani_CD2 (rozvržení CR_Cerpani_CD2.rpt).</summary>
    public class CR_Cerpani_CD2 : ReportClass
    {
        /// <summary>
        /// The getter returns a fixed literal with no backing field, and the empty setter throws
        /// away any assigned value, so reading ResourceName after setting it still gives
        /// CR_Cerpani_CD2.rpt.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_CD2.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_CDRozlisovatZapNezap (rozvržení CR_Cerpani_CDRozlisovatZapNezap.rpt).</summary>
    public class CR_Cerpani_CDRozlisovatZapNezap : ReportClass
    {
        /// <summary>
        /// Same pattern as the class above: only the literal differs, and it is the class name with
        /// .rpt appended.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_CDRozlisovatZapNezap.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_CDRozlisovatZapNezapCEF (rozvržení CR_Cerpani_CDRozlisovatZapNezapCEF.rpt).</summary>
    public class CR_Cerpani_CDRozlisovatZapNezapCEF : ReportClass
    {
        /// <summary>
        /// This literal differs from the previous one only by the CEF suffix. An edit that drops
        /// the suffix would make this class return the name its neighbour already returns.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_CDRozlisovatZapNezapCEF.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_CDRozlisovatZapNezapCEFPorCislo (rozvržení CR_Cerpani_CDRozlisovatZapNezapCEFPorCislo.rpt).</summary>
    public class CR_Cerpani_CDRozlisovatZapNezapCEFPorCislo : ReportClass
    {
        /// <summary>
        /// PorCislo comes after CEF here, and the literal keeps the suffixes in the same order as
        /// the class name.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_CDRozlisovatZapNezapCEFPorCislo.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_CDRozlisovatZapNezapPorCislo (rozvržení CR_Cerpani_CDRozlisovatZapNezapPorCislo.rpt).</summary>
    public class CR_Cerpani_CDRozlisovatZapNezapPorCislo : ReportClass
    {
        /// <summary>
        /// This is the previous stem with PorCislo but without CEF. Four classes in a row share one
        /// stem and differ only in these suffixes, so compare the literal with the class name when
        /// editing.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_CDRozlisovatZapNezapPorCislo.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Mesicni (rozvržení CR_Cerpani_Mesicni.rpt).</summary>
    public class CR_Cerpani_Mesicni : ReportClass
    {
        /// <summary>
        /// The string is not built from the class name at runtime. Renaming the class leaves this
        /// literal unchanged until it is edited too.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Mesicni.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_MesicniMnCelk (rozvržení CR_Cerpani_MesicniMnCelk.rpt).</summary>
    public class CR_Cerpani_MesicniMnCelk : ReportClass
    {
        /// <summary>
        /// Every instance returns the same value, so two CR_Cerpani_MesicniMnCelk objects never
        /// report different layout names.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_MesicniMnCelk.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Mesicni_Valorizace (rozvržení CR_Cerpani_Mesicni_Valorizace.rpt).</summary>
    public class CR_Cerpani_Mesicni_Valorizace : ReportClass
    {
        /// <summary>
        /// An assignment to ResourceName, for example in an object initializer, compiles because
        /// the setter exists, but it has no effect on what this getter returns.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Mesicni_Valorizace.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Mesicni_ValorizaceRek (rozvržení CR_Cerpani_Mesicni_ValorizaceRek.rpt).</summary>
    public class CR_Cerpani_Mesicni_ValorizaceRek : ReportClass
    {
        /// <summary>
        /// Rek follows Valorizace directly here, and the literal keeps that exact order.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Mesicni_ValorizaceRek.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Mesicni_ValorizaceRek_MTS (rozvržení CR_Cerpani_Mesicni_ValorizaceRek_MTS.rpt).</summary>
    public class CR_Cerpani_Mesicni_ValorizaceRek_MTS : ReportClass
    {
        /// <summary>
        /// Both the Rek and _MTS suffixes are present; the string matches the class name character
        /// for character.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Mesicni_ValorizaceRek_MTS.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Mesicni_Valorizace_MTS (rozvržení CR_Cerpani_Mesicni_Valorizace_MTS.rpt).</summary>
    public class CR_Cerpani_Mesicni_Valorizace_MTS : ReportClass
    {
        /// <summary>
        /// This differs from CR_Cerpani_Mesicni_Valorizace.rpt only by the trailing _MTS, which is
        /// placed before the .rpt extension.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Mesicni_Valorizace_MTS.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Mesicni_ZP_FENMEREN (rozvržení CR_Cerpani_Mesicni_ZP_FENMEREN.rpt).</summary>
    public class CR_Cerpani_Mesicni_ZP_FENMEREN : ReportClass
    {
        /// <summary>
        /// The getter does no case conversion, so the upper-case segment is returned exactly as
        /// written.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Mesicni_ZP_FENMEREN.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Mesicni_ZP_TORTENIX (rozvržení CR_Cerpani_Mesicni_ZP_TORTENIX.rpt).</summary>
    public class CR_Cerpani_Mesicni_ZP_TORTENIX : ReportClass
    {
        /// <summary>
        /// The literal has the same shape as the previous class; only the final upper-case segment
        /// tells the two apart.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Mesicni_ZP_TORTENIX.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_CEFativit (rozvržení CR_Cerpani_Rek_CEFativit.rpt).</summary>
    public class CR_Cerpani_Rek_CEFativit : ReportClass
    {
        /// <summary>
        /// The mixed casing inside the last segment is part of the literal and is returned
        /// unchanged.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_CEFativit.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_FENMEREN (rozvržení CR_Cerpani_Rek_FENMEREN.rpt).</summary>
    public class CR_Cerpani_Rek_FENMEREN : ReportClass
    {
        /// <summary>
        /// This is the shortest name in the FENMEREN group. The longer _bez_Pozastavky variant
        /// below has its own class and literal.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_FENMEREN.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_FENMEREN_bez_Pozastavky (rozvržení CR_Cerpani_Rek_FENMEREN_bez_Pozastavky.rpt).</summary>
    public class CR_Cerpani_Rek_FENMEREN_bez_Pozastavky : ReportClass
    {
        /// <summary>
        /// This differs from the previous literal only by the appended _bez_Pozastavky segment.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_FENMEREN_bez_Pozastavky.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_bez_DPH (rozvržení CR_Cerpani_Rek_bez_DPH.rpt).</summary>
    public class CR_Cerpani_Rek_bez_DPH : ReportClass
    {
        /// <summary>
        /// The getter has no parameters and no branches, so the returned name cannot depend on the
        /// report's data or parameters.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_bez_DPH.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_pozastavky (rozvržení CR_Cerpani_Rek_pozastavky.rpt).</summary>
    public class CR_Cerpani_Rek_pozastavky : ReportClass
    {
        /// <summary>
        /// The segment after Rek_ is lower-case here and is kept that way in the literal.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_pozastavky.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_pozastavky628 (rozvržení CR_Cerpani_Rek_pozastavky628.rpt).</summary>
    public class CR_Cerpani_Rek_pozastavky628 : ReportClass
    {
        /// <summary>
        /// The digits are part of the fixed string, not a value filled in at runtime; this class
        /// and the one above return different names.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_pozastavky628.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_prov_nevyfakt (rozvržení CR_Cerpani_Rek_prov_nevyfakt.rpt).</summary>
    public class CR_Cerpani_Rek_prov_nevyfakt : ReportClass
    {
        /// <summary>
        /// Underscores separate every segment, and each one must appear in the literal exactly as
        /// in the class name.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_prov_nevyfakt.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_rozpoctu (rozvržení CR_Cerpani_Rek_rozpoctu.rpt).</summary>
    public class CR_Cerpani_Rek_rozpoctu : ReportClass
    {
        /// <summary>
        /// This is the base of the next class's name, which adds ViceUrovni to the same stem.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_rozpoctu.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_rozpoctuViceUrovni (rozvržení CR_Cerpani_Rek_rozpoctuViceUrovni.rpt).</summary>
    public class CR_Cerpani_Rek_rozpoctuViceUrovni : ReportClass
    {
        /// <summary>
        /// ViceUrovni is appended with no underscore, matching the class name.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_rozpoctuViceUrovni.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_stavby_za_obdobi (rozvržení CR_Cerpani_Rek_stavby_za_obdobi.rpt).</summary>
    public class CR_Cerpani_Rek_stavby_za_obdobi : ReportClass
    {
        /// <summary>
        /// This is the stem that the next class extends with VsechnyUrovne.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_stavby_za_obdobi.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_stavby_za_obdobiVsechnyUrovne (rozvržení CR_Cerpani_Rek_stavby_za_obdobiVsechnyUrovne.rpt).</summary>
    public class CR_Cerpani_Rek_stavby_za_obdobiVsechnyUrovne : ReportClass
    {
        /// <summary>
        /// VsechnyUrovne is appended with no separator, so the literal matches the class name
        /// exactly.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_stavby_za_obdobiVsechnyUrovne.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_suma_cerpani (rozvržení CR_Cerpani_Rek_suma_cerpani.rpt).</summary>
    public class CR_Cerpani_Rek_suma_cerpani : ReportClass
    {
        /// <summary>
        /// This returns a constant like its neighbours; nothing in the class reads or caches it.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_suma_cerpani.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rek_za_obdobi (rozvržení CR_Cerpani_Rek_za_obdobi.rpt).</summary>
    public class CR_Cerpani_Rek_za_obdobi : ReportClass
    {
        /// <summary>
        /// This shares the za_obdobi ending with CR_Cerpani_Rek_stavby_za_obdobi but has no stavby
        /// segment, so the two literals are distinct.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rek_za_obdobi.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_Rekapitulace (rozvržení CR_Cerpani_Rekapitulace.rpt).</summary>
    public class CR_Cerpani_Rekapitulace : ReportClass
    {
        /// <summary>
        /// Here Rekapitulace is a single segment, unlike the Rek_ prefix used by the classes above.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_Rekapitulace.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_SELDARO_653 (rozvržení CR_Cerpani_SELDARO_653.rpt).</summary>
    public class CR_Cerpani_SELDARO_653 : ReportClass
    {
        /// <summary>
        /// The trailing digits are fixed in the literal, as in the other numbered names in this
        /// module.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_SELDARO_653.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_TDS (rozvržení CR_Cerpani_TDS.rpt).</summary>
    public class CR_Cerpani_TDS : ReportClass
    {
        /// <summary>
        /// An upper-case abbreviation is kept as written; no normalisation happens in this getter.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_TDS.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Cerpani_za_dodavatele (rozvržení CR_Cerpani_za_dodavatele.rpt).</summary>
    public class CR_Cerpani_za_dodavatele : ReportClass
    {
        /// <summary>
        /// This behaves like the others: the literal is returned on every read, and set calls are
        /// ignored.
        /// </summary>
        public override string ResourceName { get { return "CR_Cerpani_za_dodavatele.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Historie_Cerpani (rozvržení CR_Historie_Cerpani.rpt).</summary>
    public class CR_Historie_Cerpani : ReportClass
    {
        /// <summary>
        /// Here Historie comes before Cerpani, the reverse of the prefix order used by most classes
        /// in this module.
        /// </summary>
        public override string ResourceName { get { return "CR_Historie_Cerpani.rpt"; } set { } }
    }

    /// <summary>Sestava CR_RekapitulaceCerpaniTELDAREL (rozvržení CR_RekapitulaceCerpaniTELDAREL.rpt).</summary>
    public class CR_RekapitulaceCerpaniTELDAREL : ReportClass
    {
        /// <summary>
        /// The upper-case suffix is joined to the name with no underscore, and the literal keeps
        /// that spelling.
        /// </summary>
        public override string ResourceName { get { return "CR_RekapitulaceCerpaniTELDAREL.rpt"; } set { } }
    }

    /// <summary>Sestava CR_RekapitulaceValorizace (rozvržení CR_RekapitulaceValorizace.rpt).</summary>
    public class CR_RekapitulaceValorizace : ReportClass
    {
        /// <summary>
        /// This is the base name for the MTS variant that follows.
        /// </summary>
        public override string ResourceName { get { return "CR_RekapitulaceValorizace.rpt"; } set { } }
    }

    /// <summary>Sestava CR_RekapitulaceValorizaceMTS (rozvržení CR_RekapitulaceValorizaceMTS.rpt).</summary>
    public class CR_RekapitulaceValorizaceMTS : ReportClass
    {
        /// <summary>
        /// MTS is appended with no underscore here, unlike the _MTS suffix in the Mesicni classes
        /// above.
        /// </summary>
        public override string ResourceName { get { return "CR_RekapitulaceValorizaceMTS.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rekapitulace_Fakturace_po_objektech (rozvržení CR_Rekapitulace_Fakturace_po_objektech.rpt).</summary>
    public class CR_Rekapitulace_Fakturace_po_objektech : ReportClass
    {
        /// <summary>
        /// This shares the po_objektech ending with the Stavby and Sdruzeni classes below; only the
        /// middle segment differs.
        /// </summary>
        public override string ResourceName { get { return "CR_Rekapitulace_Fakturace_po_objektech.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rekapitulace_Nedocerpani (rozvržení CR_Rekapitulace_Nedocerpani.rpt).</summary>
    public class CR_Rekapitulace_Nedocerpani : ReportClass
    {
        /// <summary>
        /// The literal matches the class name exactly, with the segment after Rekapitulace_
        /// capitalised.
        /// </summary>
        public override string ResourceName { get { return "CR_Rekapitulace_Nedocerpani.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rekapitulace_Pozastavek (rozvržení CR_Rekapitulace_Pozastavek.rpt).</summary>
    public class CR_Rekapitulace_Pozastavek : ReportClass
    {
        /// <summary>
        /// This returns the same fixed name for every instance, and the empty setter keeps it that
        /// way.
        /// </summary>
        public override string ResourceName { get { return "CR_Rekapitulace_Pozastavek.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rekapitulace_Precerpani (rozvržení CR_Rekapitulace_Precerpani.rpt).</summary>
    public class CR_Rekapitulace_Precerpani : ReportClass
    {
        /// <summary>
        /// This is the base name for the PodleZpusobilosti variant that follows.
        /// </summary>
        public override string ResourceName { get { return "CR_Rekapitulace_Precerpani.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rekapitulace_PrecerpaniPodleZpusobilosti (rozvržení CR_Rekapitulace_PrecerpaniPodleZpusobilosti.rpt).</summary>
    public class CR_Rekapitulace_PrecerpaniPodleZpusobilosti : ReportClass
    {
        /// <summary>
        /// The suffix is attached to Precerpani with no underscore, exactly as in the class name.
        /// </summary>
        public override string ResourceName { get { return "CR_Rekapitulace_PrecerpaniPodleZpusobilosti.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rekapitulace_Stavby_po_objektech (rozvržení CR_Rekapitulace_Stavby_po_objektech.rpt).</summary>
    public class CR_Rekapitulace_Stavby_po_objektech : ReportClass
    {
        /// <summary>
        /// This differs from the Fakturace_po_objektech literal only by its middle segment.
        /// </summary>
        public override string ResourceName { get { return "CR_Rekapitulace_Stavby_po_objektech.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SdruzeniRekapitulace_Fakturace_po_objektech (rozvržení CR_SdruzeniRekapitulace_Fakturace_po_objektech.rpt).</summary>
    public class CR_SdruzeniRekapitulace_Fakturace_po_objektech : ReportClass
    {
        /// <summary>
        /// The Sdruzeni prefix is joined to Rekapitulace with no underscore, and the literal keeps
        /// that.
        /// </summary>
        public override string ResourceName { get { return "CR_SdruzeniRekapitulace_Fakturace_po_objektech.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SdruzeniZP_provedene_prace (rozvržení CR_SdruzeniZP_provedene_prace.rpt).</summary>
    public class CR_SdruzeniZP_provedene_prace : ReportClass
    {
        /// <summary>
        /// This is the base of three variants below; each one extends this stem.
        /// </summary>
        public override string ResourceName { get { return "CR_SdruzeniZP_provedene_prace.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SdruzeniZP_provedene_praceDortevio (rozvržení CR_SdruzeniZP_provedene_praceDortevio.rpt).</summary>
    public class CR_SdruzeniZP_provedene_praceDortevio : ReportClass
    {
        /// <summary>
        /// Dortevio is appended with no separator; the literal must match the class name exactly.
        /// </summary>
        public override string ResourceName { get { return "CR_SdruzeniZP_provedene_praceDortevio.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SdruzeniZP_provedene_praceDortevioHS (rozvržení CR_SdruzeniZP_provedene_praceDortevioHS.rpt).</summary>
    public class CR_SdruzeniZP_provedene_praceDortevioHS : ReportClass
    {
        /// <summary>
        /// HS is added after Dortevio, again with no underscore.
        /// </summary>
        public override string ResourceName { get { return "CR_SdruzeniZP_provedene_praceDortevioHS.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SdruzeniZP_provedene_praceSValorizaci (rozvržení CR_SdruzeniZP_provedene_praceSValorizaci.rpt).</summary>
    public class CR_SdruzeniZP_provedene_praceSValorizaci : ReportClass
    {
        /// <summary>
        /// The SValorizaci suffix is part of the fixed literal, like every other suffix in this
        /// module.
        /// </summary>
        public override string ResourceName { get { return "CR_SdruzeniZP_provedene_praceSValorizaci.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Sdruzeni_rek_cer_pol (rozvržení CR_Sdruzeni_rek_cer_pol.rpt).</summary>
    public class CR_Sdruzeni_rek_cer_pol : ReportClass
    {
        /// <summary>
        /// This uses lower-case segments after the Sdruzeni_ prefix. It pairs with
        /// CR_rek_cer_pol.rpt at the end of the file.
        /// </summary>
        public override string ResourceName { get { return "CR_Sdruzeni_rek_cer_pol.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SoupisZP_652 (rozvržení CR_SoupisZP_652.rpt).</summary>
    public class CR_SoupisZP_652 : ReportClass
    {
        /// <summary>
        /// The digits belong to the layout name and are not computed.
        /// </summary>
        public override string ResourceName { get { return "CR_SoupisZP_652.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SoupisZP_652_bezPozastavky (rozvržení CR_SoupisZP_652_bezPozastavky.rpt).</summary>
    public class CR_SoupisZP_652_bezPozastavky : ReportClass
    {
        /// <summary>
        /// This differs from the previous literal only by the _bezPozastavky ending.
        /// </summary>
        public override string ResourceName { get { return "CR_SoupisZP_652_bezPozastavky.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Specifikace_verejne_prace_za_obdobi (rozvržení CR_Specifikace_verejne_prace_za_obdobi.rpt).</summary>
    public class CR_Specifikace_verejne_prace_za_obdobi : ReportClass
    {
        /// <summary>
        /// This is the longest lower-case name here; every underscore and letter has to match the
        /// class name.
        /// </summary>
        public override string ResourceName { get { return "CR_Specifikace_verejne_prace_za_obdobi.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Vykaz_Vymer (rozvržení CR_Vykaz_Vymer.rpt).</summary>
    public class CR_Vykaz_Vymer : ReportClass
    {
        /// <summary>
        /// This is the base stem for the two Vykaz_Vymer variants that follow.
        /// </summary>
        public override string ResourceName { get { return "CR_Vykaz_Vymer.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Vykaz_VymerCerpani (rozvržení CR_Vykaz_VymerCerpani.rpt).</summary>
    public class CR_Vykaz_VymerCerpani : ReportClass
    {
        /// <summary>
        /// Cerpani is appended with no underscore to distinguish this layout name from the base
        /// one.
        /// </summary>
        public override string ResourceName { get { return "CR_Vykaz_VymerCerpani.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Vykaz_VymerZaznamMereni (rozvržení CR_Vykaz_VymerZaznamMereni.rpt).</summary>
    public class CR_Vykaz_VymerZaznamMereni : ReportClass
    {
        /// <summary>
        /// ZaznamMereni is appended in the same way, with no separator.
        /// </summary>
        public override string ResourceName { get { return "CR_Vykaz_VymerZaznamMereni.rpt"; } set { } }
    }

    /// <summary>Sestava CR_VyporadaniProzCeny (rozvržení CR_VyporadaniProzCeny.rpt).</summary>
    public class CR_VyporadaniProzCeny : ReportClass
    {
        /// <summary>
        /// This returns a constant, so the name stays the same regardless of what was assigned to
        /// ResourceName earlier.
        /// </summary>
        public override string ResourceName { get { return "CR_VyporadaniProzCeny.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZP_provedene_prace (rozvržení CR_ZP_provedene_prace.rpt).</summary>
    public class CR_ZP_provedene_prace : ReportClass
    {
        /// <summary>
        /// This is the non-Sdruzeni counterpart of CR_SdruzeniZP_provedene_prace.rpt, and the two
        /// literals differ only by the prefix.
        /// </summary>
        public override string ResourceName { get { return "CR_ZP_provedene_prace.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZP_provedene_praceDortevio (rozvržení CR_ZP_provedene_praceDortevio.rpt).</summary>
    public class CR_ZP_provedene_praceDortevio : ReportClass
    {
        /// <summary>
        /// Dortevio is appended with no separator, mirroring the Sdruzeni variant above.
        /// </summary>
        public override string ResourceName { get { return "CR_ZP_provedene_praceDortevio.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZP_provedene_praceDortevioHS (rozvržení CR_ZP_provedene_praceDortevioHS.rpt).</summary>
    public class CR_ZP_provedene_praceDortevioHS : ReportClass
    {
        /// <summary>
        /// HS is added after Dortevio, matching the class name character for character.
        /// </summary>
        public override string ResourceName { get { return "CR_ZP_provedene_praceDortevioHS.rpt"; } set { } }
    }

    /// <summary>Sestava CR_rek_cer_pol (rozvržení CR_rek_cer_pol.rpt).</summary>
    public class CR_rek_cer_pol : ReportClass
    {
        /// <summary>
        /// The lower-case segments are returned exactly as written; the getter changes nothing
        /// about casing.
        /// </summary>
        public override string ResourceName { get { return "CR_rek_cer_pol.rpt"; } set { } }
    }
}
