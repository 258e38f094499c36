/*
 * Declares the server contract for budget work. Callers pass integer record keys, often a pair
 * made of a tree node key and its predecessor key. They get back either interface handles for
 * further calls or ADO.NET DataSet and DataTable snapshots, and they hand edited tables back
 * through the Uloz… and Smaz… members. Many operations come as overloads that differ only in how
 * the target is identified or in extra options. The copy operations return part of their result
 * through out parameters. The interface keeps no state of its own, so any sharing of data between
 * calls belongs to the implementing class.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeShared;

namespace AspeServer.Interface
{
    /// <summary>
    /// Usporadani dat harmonogramu, predava se jako akce VratDataProHarmonogram. Podle stromu je
    /// vychozi akce 0 (VratDataProHarmonogram bez akce).
    /// </summary>
    public enum ETypUsporadani : byte
    {
        /// <summary>
        /// The byte underlying type lets a member be passed as the akce argument with a plain cast,
        /// for example (byte)ETypUsporadani.PodleStrom yields 0.
        /// </summary>
        PodleStrom = 0
    }

    /// <summary>
    /// Every class implementing this interface must supply each member below, so adding a signature
    /// here forces a change in all implementations.
    /// </summary>
    [Modify("AB", "9.2.2004", TypUpravy.pridani, Popis = "pridano JeMoznoKopirovat")]
    [Modify("AB", "10.2.2004", TypUpravy.pridani, Popis = "pridano KoipirujObjekt")]
    [Modify("AB", "15.3.2004", TypUpravy.pridani, Popis = "pridano OtevriEtapu")]
    public interface ImodulRozpocet
    {
        /// <summary>
        /// Both overloads return an IVarianta handle. One locates it by a tree key together with
        /// its predecessor key, the other by a single key, so callers holding either kind of
        /// identifier reach the same type.
        /// </summary>
        IVarianta OtevriVariantu(int kod_r_strom, int k_predch_r_strom);
        IVarianta OtevriVariantu(int k_varianty);
        IEtapa OtevriEtapu(int k_etapy);
        DataSet VratPRZalozeneDodatkem(int k_dodatek);
        IDodatek OtevriDodatek(int k_dodatek);
        DataSet ZalozDodatek(int typDodatku, int kodEtapyStrom);
        /// <summary>
        /// The only value handed back is the int result. Any changes the implementation makes to ds
        /// are still visible to the caller, because DataSet is a reference type.
        /// </summary>
        int UlozDodatekZalozenouVetu(DataSet ds, int kodObjektu, bool kontrolaZnacky);
        /// <summary>
        /// OtevriPolozku and OtevriMilnik follow the same two-way addressing as OtevriVariantu:
        /// either a key plus its predecessor key, or one key alone.
        /// </summary>
        IPolozkaRozpoctu OtevriPolozku(int k_polozka, int k_polozka_predch);
        IPolozkaRozpoctu OtevriPolozku(int kod);
        IMilnik OtevriMilnik(int k_polozka, int k_polozka_predch);
        IMilnik OtevriMilnik(int kod);
        DataSet VratSouvisejiciDodatky(int kodObjektu, int kodDodatku);
        DataSet VratSouvisejiciPolozkyDodatku(int kodPolozky);
        DataSet VratZaznamyKategorieDod(bool bezMeneprace);
        DataSet VratPolozkyDodKategDod(int kodPol);
        DataSet VratZaznamySkupinyZBV();
        DataSet VratZaznamySkupinyZBVSZ();
        DataSet VratPolozkySkupinyZBV(int kodPol);
        DataSet VratPolozkySkupinyZBVSZ(int kodPol);
        void UlozPolozkaDodVlastnosti(DataSet diff, bool SkupinyZBV);
        void UlozKategorieDodPolozkyDod(DataTable tabDataKateg, DataTable tabDataPolozky);
        void UlozSkupinyZBV(DataTable tabDataSkupinyZBV, DataTable tabDataPolozkySkupZBV);
        void UlozSkupinyZBVSZ(DataTable tabDataSkupinyZBV);
        void SmazPolokuDod(DataSet ds);
        /// <summary>
        /// The arguments typed object can carry DBNull.Value, null or a boxed number. The int code
        /// and the three decimal values must always be supplied as real numbers.
        /// </summary>
        int UlozPolozkaDodZalozenouVetu(int kodDodatku, int kodPolozky, object vymera, object mnozstvi, object mnozstviProv, int kTorladorKategDod, decimal HodnotaTorladorKategDod, decimal HodnotaTorladorPrvniKategDod, decimal HodnotaTorladorPetKategDod, object zapocitatelne, object SZ_reklamace, object SouvislostVicePrace);
        string VratJmenoKonfigurace(TYP_UZLU typ, int kodVybraneho);
        Ixgrid VratIXGrid(TYP_UZLU typ, int kodPredchozi, int KodVybraneho, int kodZakazka);
        DataSet JeMoznoKopirovat(DataTable kody, int kam_r_zakazky_var);
        /// <summary>
        /// Every KopirujObjekt overload returns an int array and reports dualita through an out
        /// bool. The caller must therefore provide a bool variable even when it ignores that flag.
        /// </summary>
        int[] KopirujObjekt(int co_r_strom, int co_predch_r_strom, int kam_r_strom, int kam_predch_r_strom, string znacka, string nazev, out bool dualita, bool VcZatrideni);
        int[] KopirujObjekt(int co_r_strom, int co_predch_r_strom, int kam_r_strom, int kam_predch_r_strom, string znacka, string nazev, System.Data.DataTable dtParovaniSR, out bool dualita);
        int[] KopirujObjektBezKontrolyDuplicit(int co_r_strom, int co_predch_r_strom, int kam_r_strom, int kam_predch_r_strom, string znacka, string nazev, string _varianta, System.Data.DataTable dtParovaniSR, out bool dualita);
        int[] KopirujObjekt(int co_r_strom, int co_predch_r_strom, int kam_r_strom, int kam_predch_r_strom, string znacka, string nazev, string _varianta, DataTable dtParovaniSR, bool vcetneKateg, out bool dualita, bool VcZatrideni);
        /// <summary>
        /// On every normal return the implementation must assign the out key, even when the bool
        /// result is false, because C# requires out parameters to be set before the method returns.
        /// </summary>
        bool Kopiruj(string novyNazev, KOPIE_CEHO[] kopirovat, int co, TYP_UZLU typ_co, int kam, TYP_UZLU typ_kam, KOPIE_S_DODATKY dodatky, bool isZalohaHGM, out int KodNovy, bool KopirovatZatrideni);
        bool Kopiruj(string novyNazev, KOPIE_CEHO[] kopirovat, int co, TYP_UZLU typ_co, int kam, TYP_UZLU typ_kam, KOPIE_S_DODATKY dodatky, out int KodNovyVar, bool KopirovatZatrideni);
        bool Kopiruj(string novyNazev, KOPIE_CEHO[] kopirovat, int co, TYP_UZLU typ_co, int kam, TYP_UZLU typ_kam, out int KodNovyVar);
        bool Kopiruj(string zmenenyNazev, String novyNazev, KOPIE_CEHO[] kopirovat, int co, TYP_UZLU typ_co, int kam, TYP_UZLU typ_kam, KOPIE_S_DODATKY dodatky, bool isZalohaHGM, out int KodNovy, bool KopirovatZatrideni);
        /// <summary>
        /// Both ZalozVazbu overloads take six arguments. The compiler picks between them by the
        /// types of the second and fourth arguments: TYP_UZLU here, int in the tree-key overload
        /// below.
        /// </summary>
        TYP_VAZBY_CHYBY ZalozVazbu(int k_kod, TYP_UZLU k_typ, int od_kod, TYP_UZLU od_typ, byte typ, int odstup);
        TYP_VAZBY_CHYBY ZalozVazbu(int od_r_strom, int od_predch_r_strom, int k_r_strom, int _predch_r_strom, byte typ, int odstup);
        void ZrusVazbu(int kod);
        TYP_VAZBY_CHYBY UpravVazbu(DataSet ds);
        /// <summary>
        /// The non-generic ArrayList hands its elements back as object, so the caller must cast
        /// each one.
        /// </summary>
        System.Collections.ArrayList Vrat_retUpdateVazby();
        DataSet VratDataProHarmonogram(DataTable data);
        DataSet VratDataProHarmonogram(DataTable data, byte akce);
        IPolozkaRozpoctu VratPRneboPredchudceTypuPR(int kod, int k_predch);
        bool MaNaslednikaTypuObjekt(int kodRSetapy);
        DataSet VratPolozkyRozpoctuProPrizazeniKCinnostem(int kod_obejktu, int kod_polozky, ArrayList ar);
        void SavePrirazeniKCinnostem(DataSet dsSave, int kod_polozka_h);
        /// <summary>
        /// The write and read members share the same int key and a decimal array, so values stored
        /// by one can be fetched by the other for that key.
        /// </summary>
        void ZapisRozpocitaneMnozstviPKV(int kod, decimal[] mnozstvi);
        decimal[] VratRozpocitaneMnozstviPKV(int kod);
        DataSet VratSeznamRozpoctu();
        bool ZmenaZapocitatelnostiPovolena(int kodPolozky, int kodDodatku);
        void OceneniPodleObjektoveSkladby(int KodVariantyVzoru, int KodVariantyOcenovane);
        System.Data.DataSet OceneniPodleDodavatelskeVarianty(int KodVariantyVzoru, int KodVariantyOcenovane, int KodPKV, int KodDodavatele, int TypCeny);
        DataTable VratUdajeStromKV0(int k_kv, int zpusobZobrazeni, object typ_ciselniku);
        DataTable VratSeznamPKV34ProPrecenDleKoef(int k_kv);
        DataTable VratSeznamDodavateluProPrecenDleKoef(int k_rs, int k_pkv);
        ArrayList VratPolozkySDodavatelemProPrecenDleKoef(int k_rs_var, int k_typ_pkv, int k_dodavatel);
        void ProvedPrepocetPodleKoef2(decimal koef, ArrayList kodyPR, TypCeny_Varianta typCeny, bool subd, byte pocetDesMistOC);
        DataSet VratKonOCProNaslednikyTypuPRSpecial(int kodRStromu, int vyber, TYP_UZLU tu_vybr, ArrayList al, object k_typ_pkv, object k_dodavatel);
        System.Data.DataSet DataProSynchrogridRozpoctu(ArrayList al, int kodVar);
        bool ExistujeZaznamVRStrom(int kod);
        /// <summary>
        /// Both copy targets take the same MemoryStream argument. Its read position when passed is
        /// left to the caller, since the interface states nothing about it.
        /// </summary>
        DataSet KopirujDoArchivu(int k_zakazka, MemoryStream streamMJaPartneri);
        DataSet KopirujDoKontrolniDB(int k_zakazka, MemoryStream streamMJaPartneri, bool velnevioPlan);
        void ProvedAktualizaciVKontrolniDBPoKopirovani(DataSet dsChyby);
        DataSet VratChybyZakazekProKontrolniDB(DataSet ds);
        bool kopieObjektuZatrideniKategorii(int kodKopObjekt, int kodKam);
        IPolozkaRozpoctu OtevriPrvniPolozkuRozpoctu();
        System.Data.DataSet VratPrislusneUdajeDZ(int vybranaPolozkaDZ, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, int kodCU, int var_kodJ2);
        System.Data.DataSet VratDataMJaPartneriProArchivDB();
        /// <summary>
        /// The keys arrive in a generic Queue of int, so an implementation that dequeues them
        /// empties the caller's queue, because the queue is passed by reference.
        /// </summary>
        System.Data.DataSet VratKodyMJProKopirovaniSdoA(System.Collections.Generic.Queue<int> kodyZak);

        /// <summary>
        /// Both properties are get-only, so callers obtain the helper objects but cannot replace
        /// them.
        /// </summary>
        IImportHelper VratImportHelper { get; }
        IPrevadecVariantyNaProvadenou VratPrevadecVariantyNaProvadenou { get; }

        decimal VratProvedeno(int kod);
        /// <summary>
        /// This overload narrows the result to the period between zah and dok, while the
        /// one-argument form above takes only the key.
        /// </summary>
        decimal VratProvedenoObdobi(int kod, DateTime zah, DateTime dok);
        decimal VratCenuFakturyNC(int kod);
        decimal VratCenuFakturyOC(int kod);
        decimal VratCerpano(int kod);
        void NastaveniPrumCenyPolozek(int kVar_rstrom);

    }
}
