/*
 * Declares the realization contract for variants, invoices, progress certificates, amendments,
 * inflation and valorisation, joint certificates and invoices, and object rights. Data moves
 * mostly as DataSets, DataTables, ArrayLists and Hashtables, and the layout of these is agreed
 * outside the contract. Several methods report through out parameters or return error text as a
 * string, and one fills a DataSet passed by ref.
 */
using System;

using AspeServer;
using AspeSdilene.Enums;
using System.Data;
using System.Collections;

namespace AspeServer.Interface
{
    public interface ImodulRealizace
    {
        IVarianta OtevriVariantu(Int32 kodVarianty);
        /// <summary>
        /// The DataSet is passed by ref, so the implementation may replace the caller's instance,
        /// not only fill it.
        /// </summary>
        void DoplnInformaceODodatkovani(Int32 kodDodatku, ref DataSet ds);
        DataSet VratPotrebnuUrovenObjektu(Int32 k_varianta_strom);

        Ixgrid VratIModifiedXGridRealizace(TYP_UZLU typ, Object[] poleFiltracnichHodnot);
        /// <summary>
        /// Each of the grid and configuration-name pairs has a second form with a variant code
        /// added.
        /// </summary>
        Ixgrid VratIModifiedXGridRealizace(TYP_UZLU typ, Object[] poleFiltracnichHodnot, int kodVarianty);

        String VratJmenoKonfigurace(TYP_UZLU typ, Object[] poleFiltracnichHodnot);
        String VratJmenoKonfigurace(TYP_UZLU typ, Object[] poleFiltracnichHodnot, Int32 kodVarianty);

        /// <summary>
        /// Receives the grid object itself along with the filter values.
        /// </summary>
        void NastavProFiltrovani(TYP_UZLU typ_uzlu, Object[] poleFiltracnichHodnot, Ixgrid iGrid);


        IFakturace OtevriFakturaci(int kodFakturace);
        string ImportFaktur(DataSet dsFak,DataSet dsPolozky ,DataSet dsSubd,IVarianta varianta, Hashtable htPolSub);

        decimal VratMaxZalohuPodleObjednatele(Int32 kod_varianty, object kodObjednatele, object kod_F);
        /// <summary>
        /// The newer form returns a DataSet and adds a supplier code and a bool, where the older
        /// one returns a single decimal; kodObjednatele and kod_F are typed object in both.
        /// </summary>
        DataSet VratMaxZalohuPodleObjednateleNova(Int32 kod_varianty, object kodObjednatele, object kod_F, object kodDodavatele, bool zapocitatelna);
        decimal VratZalohuFaktury(Int32 kod_varianty, Int32 kod_faktury);
        ArrayList VratSeznamDPHZalohovychFaktur(Int32 kod_varianty, object kodObjednatele);
        bool ExistujeInflace(int cislo_varianty, int rok, int quartal);
        /// <summary>
        /// Takes ten positional parameters, several of them Booleans and strings, which the
        /// compiler cannot tell apart if swapped.
        /// </summary>
        DataSet InflaceSZ(Int32 KodVariantyStrom, DateTime DatumVystaveni, decimal ProcentoInflaci, Int32 rokInflaci, Int32 quartal, string PrefixDod, string PrefixZP, bool OddelenoSOD, bool OddelenoZN, int kodMJ);

 
        DataSet ParovaniFAXOBJ(ArrayList ArrayFA, Int32 kod_Objektu);
        ArrayList KOpirovaniFA(DataSet dsPolozkyKlice, DataTable FAKOpirovani, Hashtable OstatniParam);
        DataSet ParovaniZPXOBJ(ArrayList ArrayZP, Int32 kod_Objektu);
        /// <summary>
        /// The options for copying come in as an untyped Hashtable.
        /// </summary>
        ArrayList KOpirovaniZP(DataSet dsPrirazeni, DataSet dsPolozkyKlice, DataTable ZPKOpirovani, Hashtable OstParam);
                                                                                                                
        DataSet VratDataProExportF(IVarianta varianta, ArrayList kody);
        DataSet VratDataProEzportZP(IVarianta varianta, ArrayList kody);

        String ImportZP(DataSet dsZP, DataSet dsPolozkyZ, int cisloZP, int kodObjektu, IVarianta varianta, byte typImportu, bool prepsat);
        void PreberPRZRozpoctu(int kodZP, DataSet ds, bool prebiratSubdodavky, int kodStornoZP);
        /// <summary>
        /// Returns an object array whose element types the contract does not fix.
        /// </summary>
        Object[] PreberPRZRozpoctuSdruzeni(DataSet ds, DataSet dsZnackyZP, DataSet dsSdruzeni, Hashtable ht, IVarianta varianta, IEtapa Etapa);

        DataSet VratObjektyVarianty(Int32 k_varianta);
        DataSet VratObjektyVarianty(Int32 k_varianta, Boolean seZP);

        DataSet VratDataProEzportZPDo8(IVarianta varianta, ArrayList kody, ArrayList ZdruzeniKody);
        DataSet VratObjektovuStrukturuVarianty(Int32 var);
        /// <summary>
        /// The success flag comes back through out OK, separate from the ArrayList result.
        /// </summary>
        System.Collections.ArrayList ImportZPV8(DataSet ds, IVarianta varianta, byte typImportu, Boolean Import_subdodavek, bool prepsat, int prepisDPH, Boolean ImportSeSdruzenimyZP, Boolean ZdrojAspeEstiCon, out Boolean OK);
        DataSet VratDataProExportF8(IVarianta varianta, ArrayList kody, ArrayList kodySdruzeni, Boolean SeZP);
        /// <summary>
        /// Error text comes back through out Chyby alongside the DataSet.
        /// </summary>
        DataSet VratKategorieZBVFaktura(ArrayList kody, out String Chyby);
        DataSet VratInvestorySR(int cislo_varianty);
        DataSet VratInvestoryZP(int cislo_varianty);

        DataSet VratPolozkyTechnickychObjektuStrom(Int32 kodVAriantyStrom);

        void UkladejProcentoSdruzeni(DataTable dt, ArrayList Mazani);
        void UkladejProcentoSdruzeniPolDod(DataTable dt, ArrayList Mazani);
        DataSet VratPosledniObdobiValorProt(int cislo_varianty, Int32 k_partner);
        DataSet VratNaslednikyStromuCerpaniPodleKoduRStromu(int kod);
        /// <summary>
        /// prenes_DPH is a Byte, not a Boolean, so it can carry more than two values.
        /// </summary>
        DataSet VratDataProVytvoreniValorizacnehoZP(Int32 cislo_varianty, DateTime datOD, DateTime datDO, Int32 k_investor, Byte prenes_DPH, Boolean nerozl_inv);
        DataSet VratTabulkuHromadneVytvVZP(Int32 cislo_varianty, DateTime datOD, DateTime datDO, Int32 k_investor, Boolean nerozlInv);

        Int32 ZalozValorizacniZP(DataSet dsUdaje);

        DataSet VratDodavateleStavby(int kod_Varianty);

        /// <summary>
        /// ID_Dodatek is typed object and ObjectZP is a Hashtable.
        /// </summary>
        DataSet VratMnozstviRozpoctuACerpaniPolozky(int typ_cerpani, int kod_polozky, object ID_Dodatek, Hashtable ObjectZP, Boolean NeprepisovExistujici);
        int VratPocetZPVarianty(int cislo_varianty, bool bezSZP);

        DataSet VratDataProTabulkuTvorbyZPHGM(int kodVar, DataTable ObjektyZP);

        int VratPocetValorZPVObdobi(int cislo_varianty, int k_investor, DateTime DateOd, DateTime DateDo, Byte prenes_DPH);
        IFakturace OtevriExistujiciFakturaci(int kodFakturace);


        String kontrolaVerzeImportZPXC4(String verze);

        // Stav ZP, stav dodatku, atd
        Boolean zobrazitStavZP(Int32 kodVar);
        /// <summary>
        /// Overloads cannot differ by return type alone; this one adds the Boolean nic and returns
        /// a DataSet where the form above returns a Boolean.
        /// </summary>
        DataSet zobrazitStavZP(Int32 kodVar, Boolean nic);
        DataSet VratDataStavZP(Int32 kodZP);
        DataSet VratDataStavPolozkyZP(Int32 kod);
        /// <summary>
        /// pridatPouzeKoment is a separate flag next to the comment text.
        /// </summary>
        void ZmenStavZP(Int32 stav, Int32 kodZP, DateTime date, string komentar,Boolean pridatPouzeKoment);
        Boolean ZobrazitStavDod(Int32 kodVar);
        Boolean pouzivatZmenyStavby(Int32 kodVar);
        DataSet VratDataStavDod(Int32 kodDodatku);
        void ZmenStavDod(Int32 stav, Int32 kodDod, DateTime date, string komentar,Boolean pridatPouzeKoment);
        void nastavStavDodatkuNaNULL(Int32 kodDod);
        void nastavPrekontrolovanyDodatek(Int32 kodDod);
        DataTable UzavritDodatekKategorieZatrideni(int kodDod);
        void UpdateHotovoPolozekDodZatrideni(int kodDod);
        DataSet VratSkupinyProZatrideniPolZBV();
        /// <summary>
        /// The six Zatrid methods take an amendment code and a group or category code and return an
        /// int.
        /// </summary>
        int ZatriditVsechnyPolZBV(int kodDod, int kodSkupinyZBV);
        int ZatridNezatridenePolZBV(int kodDod, int kodSkupinyZBV);
        int ZatriditVsechnyPolKategDodZatrid(int kodDod, int kodKategZatrid);
        int ZatriditVsechnyPolSkupinySZZatrid(int kodDod, int kodKategZatrid);
        int ZatridNezatridenePolKategDodZatrid(int kodDod, int kodKategZatrid);
        int ZatridNezatridenePolSkupinySZZatrid(int kodDod, int kodKategZatrid);
        
        /// <summary>
        /// The four Kontrola methods share one signature and return bool.
        /// </summary>
        bool KontrolaSkupiny12Vsechny(int kodDod, int kodKategZatrid);
        bool KontrolaSkupiny12Nezatridene(int kodDod, int kodKategZatrid);
        bool KontrolaSkupiny5Vsechny(int kodDod, int kodKategZatrid);
        bool KontrolaSkupiny5Nezatridene(int kodDod, int kodKategZatrid);

        bool ExistujePodZPPolozkaZP(int kodZP);

        DataSet VratInvestoraStavby(Int32 cislo_varianty);

        DataSet VratUdajeProPolozku(string[] pole, int kod_pol);
        DataSet VratUdajeProPolozku(int kod_pol, int kod_Dod, bool PovolitDod);
        DataSet VratStromZPPravaObjektu(int kodVarStrom, int kodAktUzivatele);
        void SmazDataPravaUzivatele(Int32 kodVarStrom, int kodAktUzivatele);
        /// <summary>
        /// Rights are written from a DataSet together with the current user's code.
        /// </summary>
        void ZapisPravaObjektu(DataSet dsSave, int kodAktUzivatele);

        Hashtable LogKopirovaniZP(DataSet dsPrirazeni, DataSet dsPolozkyKlice, DataTable ZPKOpirovani, Hashtable param);

        DataSet VratInvestoryZPProTvorbuSZP(int cislo_varianty);
        DataSet VratTabulkuHromadneVytvSpolecnychZP(Int32 cislo_varianty, DateTime datOD, Int32 k_investor, ArrayList ObjZP);
        DataSet VratDataProVytvoreniSpolecnehoZP(Int32 cislo_varianty, DateTime datOD, Int32 k_investor);
        DataSet VratPosledniObdobiSpolecnehoProt(int cislo_varianty, Int32 k_partner);
        void UpdateUdajeZP(DataTable aktTable);
        void SmazSpolecnyZP(int kodZP);
        /// <summary>
        /// Both delete methods have an overload with a bool for subordinate records.
        /// </summary>
        void SmazSpolecnyZP(int kodZP, bool vcPodrizenych);
        void SmazSpolecnuFA(int kodFA);
        void SmazSpolecnuFA(int kodFA, bool vcPodrizenych);
        ArrayList VytvorZPSdruzeni(DataSet ds);

        DataSet VratDSStromSpolecneZP(Int32 cislo_varianty);
        DataSet VratDSStromSpolecneFA(Int32 cislo_varianty);

        ArrayList VytvorFASdruzeni(DataSet ds, IVarianta varianta);
        DataSet VratInvestoryFAProTvorbuSFA(int cislo_varianty);
        DataSet VratPosledniObdobiSpolecneFA(int cislo_varianty, Int32 k_partner);
        DataSet VratTabulkuHromadneVytvSpolecnychFA(Int32 cislo_varianty, DateTime datOD, Int32 k_investor);
        int VratPocetFAVarianty(int cislo_varianty);
        void UpdateUdajeFA(DataTable aktTable);

        /// <summary>
        /// Unlike the other methods here, the name starts with an English verb; it returns a
        /// decimal for one invoice code.
        /// </summary>
        decimal GetSumaZdroju(int kodFa);

        void AktualizujDPHPolozkyZP(ArrayList kodyZP);
    }
}
