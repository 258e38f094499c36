// Třídy sestav Crystal Reports, které sestavy 037 vytvářejí a jejichž soubory .rpt (a z nich
// generované třídy) ve stromu nejsou. Každá je jen ReportClass s názvem svého rozvržení: data a parametry
// jí dává ReportBase a stand-in CrystalDecisions (stubs/) je ukáže nebo vyexportuje. Napsáno podle volajících.
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_03_Stavba
{
    /// <summary>Sestava CR_CEF_HistorieZmen (rozvržení CR_CEF_HistorieZmen.rpt).</summary>
    public class CR_CEF_HistorieZmen : ReportClass
    {
        /// <summary>
        /// Returns a fixed layout name. The setter body is empty, so any assigned value is dropped:
        /// after setting ResourceName to "X.rpt", reading it still gives "CR_CEF_HistorieZmen.rpt".
        /// </summary>
        public override string ResourceName { get { return "CR_CEF_HistorieZmen.rpt"; } set { } }
    }

    /// <summary>Sestava CR_CEF_PolozkyDOD (rozvržení CR_CEF_PolozkyDOD.rpt).</summary>
    public class CR_CEF_PolozkyDOD : ReportClass
    {
        /// <summary>
        /// The returned string is the class name plus ".rpt". Renaming the class does not change
        /// it, so rename both together or the pairing is lost.
        /// </summary>
        public override string ResourceName { get { return "CR_CEF_PolozkyDOD.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Clenena_rekap_SD (rozvržení CR_Clenena_rekap_SD.rpt).</summary>
    public class CR_Clenena_rekap_SD : ReportClass
    {
        /// <summary>
        /// Needs no instance state: the getter returns the same literal on every call, before or
        /// after data and parameters are supplied.
        /// </summary>
        public override string ResourceName { get { return "CR_Clenena_rekap_SD.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Dodatek (rozvržení CR_Dodatek.rpt).</summary>
    public class CR_Dodatek : ReportClass
    {
        /// <summary>
        /// An assignment such as report.ResourceName = "Other.rpt" compiles but changes nothing
        /// here, so this type always names one layout.
        /// </summary>
        public override string ResourceName { get { return "CR_Dodatek.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Dodavatele_po_objektech (rozvržení CR_Dodavatele_po_objektech.rpt).</summary>
    public class CR_Dodavatele_po_objektech : ReportClass
    {
        /// <summary>
        /// The name must match the layout file exactly, underscores and letter case included. A
        /// mismatch points the report at a different or absent layout.
        /// </summary>
        public override string ResourceName { get { return "CR_Dodavatele_po_objektech.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Dodavatele_praci (rozvržení CR_Dodavatele_praci.rpt).</summary>
    public class CR_Dodavatele_praci : ReportClass
    {
        /// <summary>
        /// Same pattern as its neighbours: a read-only name in practice, because the setter ignores
        /// its value and the getter returns a constant.
        /// </summary>
        public override string ResourceName { get { return "CR_Dodavatele_praci.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby (rozvržení CR_EvidencniListZmenyStavby.rpt).</summary>
    public class CR_EvidencniListZmenyStavby : ReportClass
    {
        /// <summary>
        /// This is the base name of a family. Each suffixed sibling below returns its own distinct
        /// file name, so picking a class picks one exact layout.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2013 (rozvržení CR_EvidencniListZmenyStavby_2013.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2013 : ReportClass
    {
        /// <summary>
        /// Differs from the base class only by the "_2013" suffix in the returned name. That suffix
        /// alone decides which layout is used.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2013.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2015 (rozvržení CR_EvidencniListZmenyStavby_2015.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2015 : ReportClass
    {
        /// <summary>
        /// The "_2015" suffix must appear in the string as well as in the class name. Dropping it
        /// would make this class name the base layout.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2015.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2016p3 (rozvržení CR_EvidencniListZmenyStavby_2016p3.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2016p3 : ReportClass
    {
        /// <summary>
        /// The "2016p3" part is kept verbatim as it stands. Any edit to the string must keep it
        /// identical to the layout's file name.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2016p3.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2016p3v1 (rozvržení CR_EvidencniListZmenyStavby_2016p3v1.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2016p3v1 : ReportClass
    {
        /// <summary>
        /// The "v1" ending makes this a separate layout from the "2016p3" class above. The two
        /// strings must stay distinct.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2016p3v1.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2016pr5 (rozvržení CR_EvidencniListZmenyStavby_2016pr5.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2016pr5 : ReportClass
    {
        /// <summary>
        /// Returns the "pr5" variant's name. A typo between "p" and "pr" forms here would silently
        /// select a sibling layout instead.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2016pr5.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2016pr5v1 (rozvržení CR_EvidencniListZmenyStavby_2016pr5v1.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2016pr5v1 : ReportClass
    {
        /// <summary>
        /// Like the other "v1" classes, it is paired with a non-v1 sibling and differs from it only
        /// in the final two characters of the name.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2016pr5v1.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2016pr6 (rozvržení CR_EvidencniListZmenyStavby_2016pr6.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2016pr6 : ReportClass
    {
        /// <summary>
        /// The constant string is the only thing that tells this "pr6" class apart from its
        /// siblings, because none of them has any other member.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2016pr6.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2016pr6v1 (rozvržení CR_EvidencniListZmenyStavby_2016pr6v1.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2016pr6v1 : ReportClass
    {
        /// <summary>
        /// The empty setter means configuration code cannot redirect this type. A different layout
        /// needs a different class.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2016pr6v1.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2016pr7 (rozvržení CR_EvidencniListZmenyStavby_2016pr7.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2016pr7 : ReportClass
    {
        /// <summary>
        /// Returns the "pr7" layout name. Keep it unique among the classes in this namespace so
        /// that no two types load the same layout.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2016pr7.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2016pr7v1 (rozvržení CR_EvidencniListZmenyStavby_2016pr7v1.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2016pr7v1 : ReportClass
    {
        /// <summary>
        /// Pairs with the "2016pr7" class above. Only the trailing "v1" in the returned name
        /// separates them.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2016pr7v1.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2020pr3 (rozvržení CR_EvidencniListZmenyStavby_2020pr3.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2020pr3 : ReportClass
    {
        /// <summary>
        /// Begins the "2020" group. Each group member repeats the pattern: class name equals file
        /// name without the extension.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2020pr3.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2020pr5 (rozvržení CR_EvidencniListZmenyStavby_2020pr5.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2020pr5 : ReportClass
    {
        /// <summary>
        /// Returns the "2020pr5" name. Because the setter discards its argument, this holds even if
        /// a caller tries to assign a name.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2020pr5.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2020pr6 (rozvržení CR_EvidencniListZmenyStavby_2020pr6.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2020pr6 : ReportClass
    {
        /// <summary>
        /// The layout name is a compile-time constant, so the getter never returns null or an empty
        /// string.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2020pr6.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2020pr7 (rozvržení CR_EvidencniListZmenyStavby_2020pr7.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2020pr7 : ReportClass
    {
        /// <summary>
        /// Last of the "2020" entries. Its name differs from the "2016pr7" one only by the middle
        /// digits, so compare strings carefully when editing.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2020pr7.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2023pr11 (rozvržení CR_EvidencniListZmenyStavby_2023pr11.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2023pr11 : ReportClass
    {
        /// <summary>
        /// "pr11" sorts before "pr6" in text order, which is why it appears first in this group.
        /// The ordering has no effect on behaviour.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2023pr11.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2023pr6 (rozvržení CR_EvidencniListZmenyStavby_2023pr6.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2023pr6 : ReportClass
    {
        /// <summary>
        /// Returns the "2023pr6" name. Nothing else in the class varies, so report content depends
        /// entirely on the layout this string names.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2023pr6.rpt"; } set { } }
    }

    /// <summary>Sestava CR_EvidencniListZmenyStavby_2023pr7 (rozvržení CR_EvidencniListZmenyStavby_2023pr7.rpt).</summary>
    public class CR_EvidencniListZmenyStavby_2023pr7 : ReportClass
    {
        /// <summary>
        /// Closes the change-record family. Every member follows the same one-property shape, so a
        /// new variant needs only a copied class and a new string.
        /// </summary>
        public override string ResourceName { get { return "CR_EvidencniListZmenyStavby_2023pr7.rpt"; } set { } }
    }

    /// <summary>Sestava CR_KalkulacniRozpad (rozvržení CR_KalkulacniRozpad.rpt).</summary>
    public class CR_KalkulacniRozpad : ReportClass
    {
        /// <summary>
        /// Returns a fixed name. Reading ResourceName twice always gives equal strings, whatever
        /// was assigned in between.
        /// </summary>
        public override string ResourceName { get { return "CR_KalkulacniRozpad.rpt"; } set { } }
    }

    /// <summary>Sestava CR_KontrolaPRprotiDZ (rozvržení CR_KontrolaPRprotiDZ.rpt).</summary>
    public class CR_KontrolaPRprotiDZ : ReportClass
    {
        /// <summary>
        /// The setter accepts a value to satisfy the overridden property's shape but keeps nothing,
        /// so there is no field behind it.
        /// </summary>
        public override string ResourceName { get { return "CR_KontrolaPRprotiDZ.rpt"; } set { } }
    }

    /// <summary>Sestava CR_KontrolaXC4_XDC (rozvržení CR_KontrolaXC4_XDC.rpt).</summary>
    public class CR_KontrolaXC4_XDC : ReportClass
    {
        /// <summary>
        /// The digits and underscores in "XC4_XDC" are part of the file name and must be copied
        /// exactly.
        /// </summary>
        public override string ResourceName { get { return "CR_KontrolaXC4_XDC.rpt"; } set { } }
    }

    /// <summary>Sestava CR_KryciListZBV (rozvržení CR_KryciListZBV.rpt).</summary>
    public class CR_KryciListZBV : ReportClass
    {
        /// <summary>
        /// Overrides only the name. Everything else this report does comes from the ReportClass
        /// base type.
        /// </summary>
        public override string ResourceName { get { return "CR_KryciListZBV.rpt"; } set { } }
    }

    /// <summary>Sestava CR_OpisKalkulace (rozvržení CR_OpisKalkulace.rpt).</summary>
    public class CR_OpisKalkulace : ReportClass
    {
        /// <summary>
        /// Returns "CR_OpisKalkulace.rpt". Two classes returning the same string would share a
        /// layout, so this value must stay unique.
        /// </summary>
        public override string ResourceName { get { return "CR_OpisKalkulace.rpt"; } set { } }
    }

    /// <summary>Sestava CR_PolozkySKV (rozvržení CR_PolozkySKV.rpt).</summary>
    public class CR_PolozkySKV : ReportClass
    {
        /// <summary>
        /// The getter has no branches, so every instance of this class reports the same layout
        /// name.
        /// </summary>
        public override string ResourceName { get { return "CR_PolozkySKV.rpt"; } set { } }
    }

    /// <summary>Sestava CR_PravidlaSkupin (rozvržení CR_PravidlaSkupin.rpt).</summary>
    public class CR_PravidlaSkupin : ReportClass
    {
        /// <summary>
        /// Constant layout name. Assigning to the property is a no-op, so there is nothing to reset
        /// between uses of an instance.
        /// </summary>
        public override string ResourceName { get { return "CR_PravidlaSkupin.rpt"; } set { } }
    }

    /// <summary>Sestava CR_PrehledSchvalenychZmenJRBU (rozvržení CR_PrehledSchvalenychZmenJRBU.rpt).</summary>
    public class CR_PrehledSchvalenychZmenJRBU : ReportClass
    {
        /// <summary>
        /// Base name of a small family. The "OMI", "_2013" and "_2015" classes below extend this
        /// string with their own suffixes.
        /// </summary>
        public override string ResourceName { get { return "CR_PrehledSchvalenychZmenJRBU.rpt"; } set { } }
    }

    /// <summary>Sestava CR_PrehledSchvalenychZmenJRBUOMI (rozvržení CR_PrehledSchvalenychZmenJRBUOMI.rpt).</summary>
    public class CR_PrehledSchvalenychZmenJRBUOMI : ReportClass
    {
        /// <summary>
        /// Differs from the previous class only by the "OMI" appended to both the class name and
        /// the returned file name.
        /// </summary>
        public override string ResourceName { get { return "CR_PrehledSchvalenychZmenJRBUOMI.rpt"; } set { } }
    }

    /// <summary>Sestava CR_PrehledSchvalenychZmenJRBU_2013 (rozvržení CR_PrehledSchvalenychZmenJRBU_2013.rpt).</summary>
    public class CR_PrehledSchvalenychZmenJRBU_2013 : ReportClass
    {
        /// <summary>
        /// The "_2013" suffix is carried into the string, so this class and its base sibling name
        /// different layouts.
        /// </summary>
        public override string ResourceName { get { return "CR_PrehledSchvalenychZmenJRBU_2013.rpt"; } set { } }
    }

    /// <summary>Sestava CR_PrehledSchvalenychZmenJRBU_2015 (rozvržení CR_PrehledSchvalenychZmenJRBU_2015.rpt).</summary>
    public class CR_PrehledSchvalenychZmenJRBU_2015 : ReportClass
    {
        /// <summary>
        /// Returns the "_2015" variant. Edits must keep the class-name and file-name suffixes in
        /// step.
        /// </summary>
        public override string ResourceName { get { return "CR_PrehledSchvalenychZmenJRBU_2015.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Prodex3861 (rozvržení CR_Prodex3861.rpt).</summary>
    public class CR_Prodex3861 : ReportClass
    {
        /// <summary>
        /// The name is used exactly as written, digits included. Nothing in this class derives it
        /// or checks it.
        /// </summary>
        public override string ResourceName { get { return "CR_Prodex3861.rpt"; } set { } }
    }

    /// <summary>Sestava CR_RekapPoDilech (rozvržení CR_RekapPoDilech.rpt).</summary>
    public class CR_RekapPoDilech : ReportClass
    {
        /// <summary>
        /// Returns "CR_RekapPoDilech.rpt". Any value assigned to the property is ignored by the
        /// empty setter.
        /// </summary>
        public override string ResourceName { get { return "CR_RekapPoDilech.rpt"; } set { } }
    }

    /// <summary>Sestava CR_RekapSD_SELDARO_f_6 (rozvržení CR_RekapSD_SELDARO_f_6.rpt).</summary>
    public class CR_RekapSD_SELDARO_f_6 : ReportClass
    {
        /// <summary>
        /// The "f_6" ending is part of the layout file name and is not computed from anything at
        /// run time.
        /// </summary>
        public override string ResourceName { get { return "CR_RekapSD_SELDARO_f_6.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rekapitulace_Polozek_Objektu (rozvržení CR_Rekapitulace_Polozek_Objektu.rpt).</summary>
    public class CR_Rekapitulace_Polozek_Objektu : ReportClass
    {
        /// <summary>
        /// Single-purpose override: a constant name and a setter that discards input. There is no
        /// other state.
        /// </summary>
        public override string ResourceName { get { return "CR_Rekapitulace_Polozek_Objektu.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rozpocet (rozvržení CR_Rozpocet.rpt).</summary>
    public class CR_Rozpocet : ReportClass
    {
        /// <summary>
        /// Base of the budget family. The "_Cd", "_Phare", "_SELDARO_f_5", "_Typ_*" and "_dalsi_SO"
        /// classes below are separate layouts, not options of this one.
        /// </summary>
        public override string ResourceName { get { return "CR_Rozpocet.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rozpocet_Cd (rozvržení CR_Rozpocet_Cd.rpt).</summary>
    public class CR_Rozpocet_Cd : ReportClass
    {
        /// <summary>
        /// Appends "_Cd" to the base budget name. Letter case matters, so "_CD" would name a
        /// different file on case-sensitive lookups.
        /// </summary>
        public override string ResourceName { get { return "CR_Rozpocet_Cd.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rozpocet_Phare (rozvržení CR_Rozpocet_Phare.rpt).</summary>
    public class CR_Rozpocet_Phare : ReportClass
    {
        /// <summary>
        /// Returns the "_Phare" variant name. It shares nothing with the base class beyond the
        /// prefix of the string.
        /// </summary>
        public override string ResourceName { get { return "CR_Rozpocet_Phare.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rozpocet_SELDARO_f_5 (rozvržení CR_Rozpocet_SELDARO_f_5.rpt).</summary>
    public class CR_Rozpocet_SELDARO_f_5 : ReportClass
    {
        /// <summary>
        /// The "f_5" suffix parallels the "f_6" one on the recap class above, but the two strings
        /// name unrelated layouts.
        /// </summary>
        public override string ResourceName { get { return "CR_Rozpocet_SELDARO_f_5.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rozpocet_Typ_Uroven (rozvržení CR_Rozpocet_Typ_Uroven.rpt).</summary>
    public class CR_Rozpocet_Typ_Uroven : ReportClass
    {
        /// <summary>
        /// Returns "CR_Rozpocet_Typ_Uroven.rpt". The next class extends this exact string with
        /// "Zapocet".
        /// </summary>
        public override string ResourceName { get { return "CR_Rozpocet_Typ_Uroven.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rozpocet_Typ_UrovenZapocet (rozvržení CR_Rozpocet_Typ_UrovenZapocet.rpt).</summary>
    public class CR_Rozpocet_Typ_UrovenZapocet : ReportClass
    {
        /// <summary>
        /// Because its name only extends the previous one, careless prefix matching on names would
        /// confuse the two, so compare the whole string.
        /// </summary>
        public override string ResourceName { get { return "CR_Rozpocet_Typ_UrovenZapocet.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Rozpocet_dalsi_SO (rozvržení CR_Rozpocet_dalsi_SO.rpt).</summary>
    public class CR_Rozpocet_dalsi_SO : ReportClass
    {
        /// <summary>
        /// Constant name. Assigning to the property leaves it unchanged.
        /// </summary>
        public override string ResourceName { get { return "CR_Rozpocet_dalsi_SO.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SZZmenovyList (rozvržení CR_SZZmenovyList.rpt).</summary>
    public class CR_SZZmenovyList : ReportClass
    {
        /// <summary>
        /// Returns the layout name directly. There is no fallback if the named layout cannot be
        /// found.
        /// </summary>
        public override string ResourceName { get { return "CR_SZZmenovyList.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Seznam_dodatku (rozvržení CR_Seznam_dodatku.rpt).</summary>
    public class CR_Seznam_dodatku : ReportClass
    {
        /// <summary>
        /// Base list layout. The "_Jednoduchy" class below is its separate sibling with its own
        /// file.
        /// </summary>
        public override string ResourceName { get { return "CR_Seznam_dodatku.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Seznam_dodatku_Jednoduchy (rozvržení CR_Seznam_dodatku_Jednoduchy.rpt).</summary>
    public class CR_Seznam_dodatku_Jednoduchy : ReportClass
    {
        /// <summary>
        /// Extends the previous name with "_Jednoduchy". Each of the two classes must keep its own
        /// string.
        /// </summary>
        public override string ResourceName { get { return "CR_Seznam_dodatku_Jednoduchy.rpt"; } set { } }
    }

    /// <summary>Sestava CR_SouhrRozpObjekt2 (rozvržení CR_SouhrRozpObjekt2.rpt).</summary>
    public class CR_SouhrRozpObjekt2 : ReportClass
    {
        /// <summary>
        /// The trailing "2" distinguishes this layout from a similarly named summary class
        /// elsewhere in the project, so the digit must stay.
        /// </summary>
        public override string ResourceName { get { return "CR_SouhrRozpObjekt2.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Soupis_JRBU (rozvržení CR_Soupis_JRBU.rpt).</summary>
    public class CR_Soupis_JRBU : ReportClass
    {
        /// <summary>
        /// Returns "CR_Soupis_JRBU.rpt". The next class reuses this prefix for a different layout.
        /// </summary>
        public override string ResourceName { get { return "CR_Soupis_JRBU.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Soupis_JRBU_Polozky_trideniKateg (rozvržení CR_Soupis_JRBU_Polozky_trideniKateg.rpt).</summary>
    public class CR_Soupis_JRBU_Polozky_trideniKateg : ReportClass
    {
        /// <summary>
        /// The long suffix is copied verbatim from the file name, including the mixed letter case
        /// in "trideniKateg".
        /// </summary>
        public override string ResourceName { get { return "CR_Soupis_JRBU_Polozky_trideniKateg.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Soupis_objektu (rozvržení CR_Soupis_objektu.rpt).</summary>
    public class CR_Soupis_objektu : ReportClass
    {
        /// <summary>
        /// Base of the object-list family. Four classes below append "Aktivity", "StromObj" and
        /// "ViceMenePrace" to this name.
        /// </summary>
        public override string ResourceName { get { return "CR_Soupis_objektu.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Soupis_objektuAktivity (rozvržení CR_Soupis_objektuAktivity.rpt).</summary>
    public class CR_Soupis_objektuAktivity : ReportClass
    {
        /// <summary>
        /// Appends "Aktivity" with no separator, matching the file name exactly.
        /// </summary>
        public override string ResourceName { get { return "CR_Soupis_objektuAktivity.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Soupis_objektuStromObj (rozvržení CR_Soupis_objektuStromObj.rpt).</summary>
    public class CR_Soupis_objektuStromObj : ReportClass
    {
        /// <summary>
        /// Returns the "StromObj" variant. As with its siblings, only the string differs from the
        /// base class.
        /// </summary>
        public override string ResourceName { get { return "CR_Soupis_objektuStromObj.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Soupis_objektuViceMenePrace (rozvržení CR_Soupis_objektuViceMenePrace.rpt).</summary>
    public class CR_Soupis_objektuViceMenePrace : ReportClass
    {
        /// <summary>
        /// Last object-list variant. Its name is a constant, so the same layout is used for every
        /// instance.
        /// </summary>
        public override string ResourceName { get { return "CR_Soupis_objektuViceMenePrace.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Soupis_praci_s_rozpisem (rozvržení CR_Soupis_praci_s_rozpisem.rpt).</summary>
    public class CR_Soupis_praci_s_rozpisem : ReportClass
    {
        /// <summary>
        /// Returns "CR_Soupis_praci_s_rozpisem.rpt"; the mix of lower-case words and underscores
        /// must be kept as is.
        /// </summary>
        public override string ResourceName { get { return "CR_Soupis_praci_s_rozpisem.rpt"; } set { } }
    }

    /// <summary>Sestava CR_TELDAREL_ZaznamNEzarDodatku (rozvržení CR_TELDAREL_ZaznamNEzarDodatku.rpt).</summary>
    public class CR_TELDAREL_ZaznamNEzarDodatku : ReportClass
    {
        /// <summary>
        /// The upper-case runs in the name are part of the file name and must be preserved when the
        /// string is edited.
        /// </summary>
        public override string ResourceName { get { return "CR_TELDAREL_ZaznamNEzarDodatku.rpt"; } set { } }
    }

    /// <summary>Sestava CR_TypovaUroven_2 (rozvržení CR_TypovaUroven_2.rpt).</summary>
    public class CR_TypovaUroven_2 : ReportClass
    {
        /// <summary>
        /// The "_2" and "_3" classes differ only in the final digit of the returned name.
        /// </summary>
        public override string ResourceName { get { return "CR_TypovaUroven_2.rpt"; } set { } }
    }

    /// <summary>Sestava CR_TypovaUroven_3 (rozvržení CR_TypovaUroven_3.rpt).</summary>
    public class CR_TypovaUroven_3 : ReportClass
    {
        /// <summary>
        /// Returns the "_3" layout name. Any value passed to the setter is discarded.
        /// </summary>
        public override string ResourceName { get { return "CR_TypovaUroven_3.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Vykaz_Konstrukcii (rozvržení CR_Vykaz_Konstrukcii.rpt).</summary>
    public class CR_Vykaz_Konstrukcii : ReportClass
    {
        /// <summary>
        /// Base layout name. The class below appends "2" to name a separate layout.
        /// </summary>
        public override string ResourceName { get { return "CR_Vykaz_Konstrukcii.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Vykaz_Konstrukcii2 (rozvržení CR_Vykaz_Konstrukcii2.rpt).</summary>
    public class CR_Vykaz_Konstrukcii2 : ReportClass
    {
        /// <summary>
        /// Returns "CR_Vykaz_Konstrukcii2.rpt". Dropping the "2" would make this class name its
        /// sibling's layout.
        /// </summary>
        public override string ResourceName { get { return "CR_Vykaz_Konstrukcii2.rpt"; } set { } }
    }

    /// <summary>Sestava CR_VyskytyPolozek (rozvržení CR_VyskytyPolozek.rpt).</summary>
    public class CR_VyskytyPolozek : ReportClass
    {
        /// <summary>
        /// Base of the occurrence-report family. The "Nove", "StCislo" and "_DZ" classes append
        /// their suffixes to this string.
        /// </summary>
        public override string ResourceName { get { return "CR_VyskytyPolozek.rpt"; } set { } }
    }

    /// <summary>Sestava CR_VyskytyPolozekNove (rozvržení CR_VyskytyPolozekNove.rpt).</summary>
    public class CR_VyskytyPolozekNove : ReportClass
    {
        /// <summary>
        /// Appends "Nove" directly. The class adds no data of its own and only names the layout.
        /// </summary>
        public override string ResourceName { get { return "CR_VyskytyPolozekNove.rpt"; } set { } }
    }

    /// <summary>Sestava CR_VyskytyPolozekStCislo (rozvržení CR_VyskytyPolozekStCislo.rpt).</summary>
    public class CR_VyskytyPolozekStCislo : ReportClass
    {
        /// <summary>
        /// Returns the "StCislo" variant name. Like the others, it is fixed at compile time.
        /// </summary>
        public override string ResourceName { get { return "CR_VyskytyPolozekStCislo.rpt"; } set { } }
    }

    /// <summary>Sestava CR_VyskytyPolozek_DZ (rozvržení CR_VyskytyPolozek_DZ.rpt).</summary>
    public class CR_VyskytyPolozek_DZ : ReportClass
    {
        /// <summary>
        /// The "_DZ" suffix is separated by an underscore, unlike its two siblings; keep that
        /// difference when editing.
        /// </summary>
        public override string ResourceName { get { return "CR_VyskytyPolozek_DZ.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZapisOProjednani (rozvržení CR_ZapisOProjednani.rpt).</summary>
    public class CR_ZapisOProjednani : ReportClass
    {
        /// <summary>
        /// Returns "CR_ZapisOProjednani.rpt". The capital "O" in the middle is part of the file
        /// name.
        /// </summary>
        public override string ResourceName { get { return "CR_ZapisOProjednani.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZapisSoupisPraci (rozvržení CR_ZapisSoupisPraci.rpt).</summary>
    public class CR_ZapisSoupisPraci : ReportClass
    {
        /// <summary>
        /// Base of the work-list family. The versioned classes below extend this name with "_" plus
        /// a suffix.
        /// </summary>
        public override string ResourceName { get { return "CR_ZapisSoupisPraci.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZapisSoupisPraci_2016pr8 (rozvržení CR_ZapisSoupisPraci_2016pr8.rpt).</summary>
    public class CR_ZapisSoupisPraci_2016pr8 : ReportClass
    {
        /// <summary>
        /// Returns the "2016pr8" variant. Its layout is separate from the base one.
        /// </summary>
        public override string ResourceName { get { return "CR_ZapisSoupisPraci_2016pr8.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZapisSoupisPraci_2016pr8v1 (rozvržení CR_ZapisSoupisPraci_2016pr8v1.rpt).</summary>
    public class CR_ZapisSoupisPraci_2016pr8v1 : ReportClass
    {
        /// <summary>
        /// Adds "v1" to the previous name. The two classes must not return the same string.
        /// </summary>
        public override string ResourceName { get { return "CR_ZapisSoupisPraci_2016pr8v1.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZapisSoupisPraci_2020pr8 (rozvržení CR_ZapisSoupisPraci_2020pr8.rpt).</summary>
    public class CR_ZapisSoupisPraci_2020pr8 : ReportClass
    {
        /// <summary>
        /// Returns the "2020pr8" variant name. Only the middle digits differ from the "2016pr8"
        /// entry.
        /// </summary>
        public override string ResourceName { get { return "CR_ZapisSoupisPraci_2020pr8.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZapisSoupisPraci_2023pr8 (rozvržení CR_ZapisSoupisPraci_2023pr8.rpt).</summary>
    public class CR_ZapisSoupisPraci_2023pr8 : ReportClass
    {
        /// <summary>
        /// Last work-list variant. Nothing assigned to ResourceName can override this constant.
        /// </summary>
        public override string ResourceName { get { return "CR_ZapisSoupisPraci_2023pr8.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZaverecneZBVObjekty (rozvržení CR_ZaverecneZBVObjekty.rpt).</summary>
    public class CR_ZaverecneZBVObjekty : ReportClass
    {
        /// <summary>
        /// Returns "CR_ZaverecneZBVObjekty.rpt". The next class shares the prefix but ends in
        /// "Polozky".
        /// </summary>
        public override string ResourceName { get { return "CR_ZaverecneZBVObjekty.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZaverecneZBVPolozky (rozvržení CR_ZaverecneZBVPolozky.rpt).</summary>
    public class CR_ZaverecneZBVPolozky : ReportClass
    {
        /// <summary>
        /// A separate layout from the "Objekty" class above, differing only by the final word of
        /// the name.
        /// </summary>
        public override string ResourceName { get { return "CR_ZaverecneZBVPolozky.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnoz (rozvržení CR_Zmena_soup_mnoz.rpt).</summary>
    public class CR_Zmena_soup_mnoz : ReportClass
    {
        /// <summary>
        /// Root of the largest family. Every "Pril5" and "Pril9" class below starts its returned
        /// name with this string.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnoz.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril5 (rozvržení CR_Zmena_soup_mnozPril5.rpt).</summary>
    public class CR_Zmena_soup_mnozPril5 : ReportClass
    {
        /// <summary>
        /// Appends "Pril5". The JRBU, OMI and versioned classes that follow extend this exact
        /// prefix.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril5.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril5JRBU (rozvržení CR_Zmena_soup_mnozPril5JRBU.rpt).</summary>
    public class CR_Zmena_soup_mnozPril5JRBU : ReportClass
    {
        /// <summary>
        /// Returns the "Pril5JRBU" name. Two further classes add "_2013" and "_2015" to it.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril5JRBU.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril5JRBU_2013 (rozvržení CR_Zmena_soup_mnozPril5JRBU_2013.rpt).</summary>
    public class CR_Zmena_soup_mnozPril5JRBU_2013 : ReportClass
    {
        /// <summary>
        /// The "_2013" suffix follows "JRBU" directly. Reordering the parts would name a
        /// non-existent file.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril5JRBU_2013.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril5JRBU_2015 (rozvržení CR_Zmena_soup_mnozPril5JRBU_2015.rpt).</summary>
    public class CR_Zmena_soup_mnozPril5JRBU_2015 : ReportClass
    {
        /// <summary>
        /// Returns the "JRBU_2015" variant. It is kept separate from the plain "Pril5_2015" class
        /// further down.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril5JRBU_2015.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril5OMI (rozvržení CR_Zmena_soup_mnozPril5OMI.rpt).</summary>
    public class CR_Zmena_soup_mnozPril5OMI : ReportClass
    {
        /// <summary>
        /// Appends "OMI" to the "Pril5" prefix with no separator, matching the layout file.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril5OMI.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril5_2013 (rozvržení CR_Zmena_soup_mnozPril5_2013.rpt).</summary>
    public class CR_Zmena_soup_mnozPril5_2013 : ReportClass
    {
        /// <summary>
        /// Unlike the JRBU variant, this name puts "_2013" straight after "Pril5".
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril5_2013.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril5_2015 (rozvržení CR_Zmena_soup_mnozPril5_2015.rpt).</summary>
    public class CR_Zmena_soup_mnozPril5_2015 : ReportClass
    {
        /// <summary>
        /// Returns "CR_Zmena_soup_mnozPril5_2015.rpt". The setter ignores input, so the value
        /// cannot drift at run time.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril5_2015.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2016 (rozvržení CR_Zmena_soup_mnozPril9_2016.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2016 : ReportClass
    {
        /// <summary>
        /// Starts the "Pril9_2016" group. The SOD, vsechnySkupiny and v1/v2 classes below each
        /// extend this name.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2016.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2016_SOD (rozvržení CR_Zmena_soup_mnozPril9_2016_SOD.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2016_SOD : ReportClass
    {
        /// <summary>
        /// Appends "_SOD". A "v1" sibling of this exact name follows.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2016_SOD.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2016_SODv1 (rozvržení CR_Zmena_soup_mnozPril9_2016_SODv1.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2016_SODv1 : ReportClass
    {
        /// <summary>
        /// Returns "..._SODv1.rpt". The "v1" attaches with no underscore, as in the file name.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2016_SODv1.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2016_vsechnySkupiny (rozvržení CR_Zmena_soup_mnozPril9_2016_vsechnySkupiny.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2016_vsechnySkupiny : ReportClass
    {
        /// <summary>
        /// The long "vsechnySkupiny" suffix must keep its internal capital "S".
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2016_vsechnySkupiny.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2016_vsechnySkupinyv1 (rozvržení CR_Zmena_soup_mnozPril9_2016_vsechnySkupinyv1.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2016_vsechnySkupinyv1 : ReportClass
    {
        /// <summary>
        /// Adds "v1" to the previous name. Both classes exist side by side, each naming its own
        /// layout.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2016_vsechnySkupinyv1.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2016v1 (rozvržení CR_Zmena_soup_mnozPril9_2016v1.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2016v1 : ReportClass
    {
        /// <summary>
        /// "v1" follows the year part directly here, unlike the SOD and vsechnySkupiny forms above.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2016v1.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2016v2 (rozvržení CR_Zmena_soup_mnozPril9_2016v2.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2016v2 : ReportClass
    {
        /// <summary>
        /// Returns the "v2" variant. The next class stacks "v1" on top of it, giving "v2v1".
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2016v2.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2016v2v1 (rozvržení CR_Zmena_soup_mnozPril9_2016v2v1.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2016v2v1 : ReportClass
    {
        /// <summary>
        /// The doubled "v2v1" ending is the literal file name. It is not built from the sibling
        /// strings at run time.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2016v2v1.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2020 (rozvržení CR_Zmena_soup_mnozPril9_2020.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2020 : ReportClass
    {
        /// <summary>
        /// Starts the "Pril9_2020" group, which repeats the "2016" pattern with fewer variants.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2020.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2020_SOD (rozvržení CR_Zmena_soup_mnozPril9_2020_SOD.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2020_SOD : ReportClass
    {
        /// <summary>
        /// Returns the "2020_SOD" name. There is no "v1" sibling for this one.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2020_SOD.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2020_vsechnySkupiny (rozvržení CR_Zmena_soup_mnozPril9_2020_vsechnySkupiny.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2020_vsechnySkupiny : ReportClass
    {
        /// <summary>
        /// Returns the "2020_vsechnySkupiny" name. Spelling must match the "2016" counterpart's
        /// pattern exactly.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2020_vsechnySkupiny.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2020v2 (rozvržení CR_Zmena_soup_mnozPril9_2020v2.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2020v2 : ReportClass
    {
        /// <summary>
        /// The "v2" variant for the "2020" group. There is no plain "v1" class in this group.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2020v2.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2023 (rozvržení CR_Zmena_soup_mnozPril9_2023.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2023 : ReportClass
    {
        /// <summary>
        /// Starts the "Pril9_2023" group, which has the same four shapes as the "2020" group.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2023.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2023_SOD (rozvržení CR_Zmena_soup_mnozPril9_2023_SOD.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2023_SOD : ReportClass
    {
        /// <summary>
        /// Returns the "2023_SOD" name. It is fixed at compile time, like every other override
        /// here.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2023_SOD.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2023_vsechnySkupiny (rozvržení CR_Zmena_soup_mnozPril9_2023_vsechnySkupiny.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2023_vsechnySkupiny : ReportClass
    {
        /// <summary>
        /// Returns "..._2023_vsechnySkupiny.rpt". Changing the group digits must be done in the
        /// class name and the string together.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2023_vsechnySkupiny.rpt"; } set { } }
    }

    /// <summary>Sestava CR_Zmena_soup_mnozPril9_2023v2 (rozvržení CR_Zmena_soup_mnozPril9_2023v2.rpt).</summary>
    public class CR_Zmena_soup_mnozPril9_2023v2 : ReportClass
    {
        /// <summary>
        /// Last of the "Pril9" variants. The getter returns this constant whatever was assigned.
        /// </summary>
        public override string ResourceName { get { return "CR_Zmena_soup_mnozPril9_2023v2.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZmenovyListP100 (rozvržení CR_ZmenovyListP100.rpt).</summary>
    public class CR_ZmenovyListP100 : ReportClass
    {
        /// <summary>
        /// The "P100" and "P222" classes differ only in those digits of the returned name.
        /// </summary>
        public override string ResourceName { get { return "CR_ZmenovyListP100.rpt"; } set { } }
    }

    /// <summary>Sestava CR_ZmenovyListP222 (rozvržení CR_ZmenovyListP222.rpt).</summary>
    public class CR_ZmenovyListP222 : ReportClass
    {
        /// <summary>
        /// Returns "CR_ZmenovyListP222.rpt". The empty setter leaves it unchanged after any
        /// assignment.
        /// </summary>
        public override string ResourceName { get { return "CR_ZmenovyListP222.rpt"; } set { } }
    }

    /// <summary>Sestava CR_rekapOdpady (rozvržení CR_rekapOdpady.rpt).</summary>
    public class CR_rekapOdpady : ReportClass
    {
        /// <summary>
        /// The lower-case "rekap" after the prefix is part of the file name; other classes use
        /// "Rekap" with a capital.
        /// </summary>
        public override string ResourceName { get { return "CR_rekapOdpady.rpt"; } set { } }
    }

    /// <summary>Sestava CR_seznam_pol_ke_schval (rozvržení CR_seznam_pol_ke_schval.rpt).</summary>
    public class CR_seznam_pol_ke_schval : ReportClass
    {
        /// <summary>
        /// Returns "CR_seznam_pol_ke_schval.rpt". Keep its lower-case start, which differs from
        /// most names here.
        /// </summary>
        public override string ResourceName { get { return "CR_seznam_pol_ke_schval.rpt"; } set { } }
    }

    /// <summary>Sestava PolozkyMimoNO (rozvržení PolozkyMimoNO.rpt): položky varianty mimo nákladové objekty.</summary>
    public class PolozkyMimoNO : ReportClass
    {
        /// <summary>
        /// The only class here without the "CR_" prefix. Its returned name likewise has no prefix,
        /// so the class-name-to-file pairing still holds.
        /// </summary>
        public override string ResourceName { get { return "PolozkyMimoNO.rpt"; } set { } }
    }
}
