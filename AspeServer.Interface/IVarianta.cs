/*
 * Declares one contract, IVarianta, and a small enum, TYP_VAR. IVarianta inherits IRstrom and
 * IPrvek, so an implementing object can be passed wherever either of those is expected, including
 * to members of this same interface that take an IPrvek. The interface holds no state of its own.
 * Every property is get-only, and every method hands results back as ADO.NET DataSet or DataTable
 * objects, typed DTO lists, arrays, scalars or further interfaces such as IEtapa, IDodatek and
 * IZakazka. Many members are overloads told apart only by their argument lists. A few use out or
 * ref parameters, which put assignment duties on the implementation or the caller.
 */
using System.Collections;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeShared;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
using AspeServer.Interface.SharedDTO;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.AccessControl;
using System.Text;

namespace AspeServer.Interface
{
    /// <summary>
    /// Typ varianty v harmonogramu (Trida.TypVarianty): 0 = vychozi plan zakazky ve stavu 0, kde se
    /// produktivita polozek prepocitava z poctu dnu.
    /// </summary>
    public enum TYP_VAR
    {
        /// <summary>
        /// BASELINE is 0, so it is also default(TYP_VAR): an uninitialised field, or a cast from an
        /// integer column holding 0, reads as BASELINE. Casting any other integer still compiles
        /// but yields an unnamed value, so code that switches on TYP_VAR has to handle that case in
        /// a default branch.
        /// </summary>
        BASELINE = 0
    }

    /// <summary>
    /// Because IVarianta inherits IRstrom and IPrvek, an IVarianta reference can be handed straight
    /// to members below that take an IPrvek, such as Tisk_KV or VratVadnaPKVPrvku, without a cast.
    /// An implementing type must supply the members of all three contracts.
    /// </summary>
    public interface IVarianta : IRstrom, IPrvek
    {
        void NastavObalovouKrivku();
        /// <summary>
        /// Declared as decimal rather than double, so the value keeps exact base-10 fractions and
        /// can be compared with the other decimal totals returned here without conversion.
        /// </summary>
        decimal VratHodnotuPredpokladaneVysiNakladu();

        DataSet VratZmenyVarianty();

        /// <summary>
        /// Znacka and Nazev have no setter here, so callers cannot assign them through IVarianta.
        /// </summary>
        string Znacka { get; }

        string Nazev { get; }

        /// <summary>
        /// TypCeny_Varianta is also the type of the stary_typ and novy_typ parameters of
        /// ZmenaTypuVarNaPolozkachRozpoctu, so a value read here can be passed there unchanged.
        /// </summary>
        TypCeny_Varianta TypCeny { get; }

        Zakazky_VAR_typ_stav TypStav { get; }

        PR_typ_setrpc PR_typsetrpc { get; }

        PR_typ_udrpc PR_typudrpc { get; }

        PR_typ_pcis PR_typpcis { get; }

        void UdrzbaPoradi(bool PodleParametru);

        DataSet VratMnozstviPolDodPodleKoduAZBV(int k_polozka, int k_dodatek);

        DataSet VratDodatkyPodObjektem(int kodStromEtapy);

        DataSet VratZpochybnenePolozkyKontrolovaneNEBONeKontrolovane(int kodStromEtapy, int dodatek, bool VratKontrolovane);

        DataSet VratFazovaniOPD(int kodStromEtapy, int dodatek);    

        DataSet vratStromExportZBV();

        DataSet destinnaMistaVsechna();

        DataSet VratEvidCis();

        DataSet VratInvestoryFA();

        DataSet VratInvestoryZP();

        DataSet VratAdresarExportSELDARO();

        DataSet vratRozpisPotreby(int k_tm_potreba, int k_tm_cinnost);

        /// <summary>
        /// k_vety is paired with a TYP_UZLU value, the same pairing that VratIPrvek(TYP_UZLU, int)
        /// uses. The result is only a bool, so a caller learns success or failure but no count.
        /// </summary>
        bool zadejProcentoNaZP(int k_vety, TYP_UZLU typ_uzlu, decimal procento, bool prepisovatCerpane, int k_zjist_protokol);


        /// <summary>
        /// The implementation must assign kontrola before any normal return, because it is an out
        /// parameter. kodyDod is an untyped ArrayList, so nothing in the signature fixes the type
        /// of its elements.
        /// </summary>
        byte[] exportujDodatky(DataSet dsSetup, bool _ExportStavby, out string kontrola, ArrayList kodyDod);

        /// <summary>
        /// The range arrives as four separate ints rather than as DateTime values, so the signature
        /// itself accepts a month outside 1 to 12; any range check happens inside the
        /// implementation.
        /// </summary>
        void HromadneFazovaniOPD(int rokOd, int rokDo, int mesicOd, int MesicDo, int kodfaze, bool prepisovat, int kodObjektu);

        void UlozFazovaniOPD(DataSet ds, int kodfaze, int kod_dodatku, int kodObjektu);

        bool JsouCerpanePOlozkyNaVAriante();

        int UlozNoveZpochybnenePolozky(DataTable dsNew);

        void SmazZpochybnenePolozky(ArrayList ArrKodyMazani);

        void UpdateKontrolaZpochybnenePolozky(int kod_polozky, int kod_Kontrola);

        void UpdateZakazkaDodavatel(int kod_dod);

        void UpdateDatumDoplnUdajeVELNEVIO(int kod, string sloupec, string datum);
        /// <summary>
        /// Unlike zadejProcentoNaZP, this method takes the node type as a plain int, so a caller
        /// holding a TYP_UZLU value must cast it.
        /// </summary>
        void procentoNaEtapeStavDilu(int kod, int typUzlu, int kZjistovak, decimal procento, bool prepisovatZP);

        /// <summary>
        /// Returns object rather than a typed value, so a caller must check the runtime type, for
        /// example against DBNull.Value, before casting.
        /// </summary>
        object VratKonstantniSymbolIJakoDBNull();

        bool JeZpusobila();

        bool zapisProcentoVazbaPolozkaCinnost(int kod_vazby, decimal hodnota, byte[] razitko);

        void zalozPreruseniTM(string znacka, string nazev, int k_tm_cinnost, int delka, DateTime plati_od, DateTime plati_do);

        CinnostTM_Det_Dto VratDefaultniCinnost();

        /// <summary>
        /// kodCinnosti and both absolute dates are nullable, so a caller may pass null for any of
        /// them. The non-nullable celaVarianta and nepouzivat flags must always be supplied.
        /// </summary>
        void zalozOpakovanePreruseni(int? kodCinnosti, int kodPreruseni, bool celaVarianta, bool nepouzivat, DateTime? absZahajeni, DateTime? absDokonceni);

        void PriradObjSDKCinnosti(int k_r_strom, int k_cinnost);

        bool jsouPodCinnostiPotreby(int k_tm_cinnost);

        void PreparujVazbyPolCin(bool smazat, int k_tm_cinnost, int? novyKodCin);

        /// <summary>
        /// Takes the same CinnostTM_Det_Dto type that VratDefaultniCinnost and VratCinnost return,
        /// so a DTO read from either method can be edited and passed back here. The int result
        /// comes back to the caller.
        /// </summary>
        int ZapisCinnost(CinnostTM_Det_Dto data);
        CerpaniTM_Seznam VratDataCerpaniTMSeznam(int kodVarianta);
        bool Je_ZP_z_TM(int k_zp);

        bool Ma_ZP_TM_Fa(int k_zp);

        DataSet VytvorDefaultniVetu(string param);

        bool PriradPolozkuCinnosti(int k_tm_cinnost, int k_polozka, decimal? noveMnozstvi);

        /// <summary>
        /// The bulk form takes a DataTable of items and returns a DataSet, whereas the single form
        /// above takes one item code with an optional quantity and reports only a bool.
        /// </summary>
        DataSet PriradPolozkuCinnostiHromadne(int k_tm_cinnost, DataTable polozky);

        TM_Settings NactiDataTMSettings(int k_varianta);

        /// <summary>
        /// Takes the same TM_Settings type that NactiDataTMSettings returns, which allows a load,
        /// edit and save round trip. Unlike the loader, it takes no variant code, so the caller
        /// cannot name a target variant here.
        /// </summary>
        void UlozTMSettings(TM_Settings settings);

        bool MaDodatekCerpanuPolozku(int kod_dod);

        void OpravaAktivityPodleZapocitatelnostiPR();

        DataSet VratVazbyTMCinnosti(int k_tm_cinnost);

        /// <summary>
        /// The result is List&lt;object&gt;, so callers must cast each element to its concrete
        /// type. The where and order arguments are passed as raw strings.
        /// </summary>
        List<object> VratDataPolozekPodCinn(int k_cinnost, int citac, string where, string order);

        List<VybrannePodCinnosti_Det_Dto> VratDataCinnostiPodPol(int k_varianta, int k_polozka);

        List<object> VratDataGridu(int citac, int k_r_strom, int k_varianta, string where, string order);

        List<VybranneCinnosti_Det_Dto> vratVybranneCinnosti(string order, string where);

        List<CinnostiTM_Det_Dto> vratDataCinnosti(string where, string order);
        
        /// <summary>
        /// Od and Do are nullable, so either end of the period may be left open by passing null.
        /// The two filter strings travel alongside them.
        /// </summary>
        CerpaniDTO vratDataProtokoluCerpani(int kodProtokol, DateTime? Od, DateTime? Do, bool vycerpane, string cin_where, string potr_where);

        int UlozProtokolCerpani(string nazev, DateTime dtm_od, DateTime dtm_do, List<CinnostiTM_Seznam_Dto> cinnosti, bool zmenaNazvu);

        bool DeleteZPzCerpani(int kod);
        bool ZapocitatelnaVarianta();

        void DeleteProtokolCerpani(int kod);

        bool DeletePolozkyZProtokol(List<int> kodyPol, DateTime dtm_od, DateTime dtm_do, int kodProtokol);
       
        /// <summary>
        /// NahledZPzCerpani takes the same kodyProtokolu, nazev and vystaveni arguments plus a
        /// kodZP, and returns a DataSet. This method instead takes a DataSet and returns nothing.
        /// </summary>
        void zalozZPzCerpani(DataSet dsCerpani, List<int> kodyProtokolu, string nazev, DateTime vystaveni);

        List<CinnostiTM_ProtokolyNaZP> nactiProtokolycerpaniProZP();

        CinnostiTM_SeznamPolozky_Dto VratDataPolozkyProCerpani(int kPolozka, int kCinnost);
      
        DataSet NahledZPzCerpani(List<int> kodyProtokolu, int kodZP, string nazev, DateTime vystaveni);
        
        DataSet vratPotrebyCinnosti(int k_cinnost);

        /// <summary>
        /// Both version constructors return an int. Only this one takes the code of an existing
        /// variant, k_var_puvodni; VytvorNovouPrazdnouVerzi takes just the order code and the DTO.
        /// </summary>
        int VytvorNovouVerziTM(int k_zakazka, int k_var_puvodni, TM_Verze_dto dto);

        int VytvorNovouPrazdnouVerzi(int k_zakazka, TM_Verze_dto dto);

        List<TM_Verze_Data_Porovnani> GetDataProPorovnani(int k_varianta);

        TM_Verze_ListDto VratSeznamVerzi(int k_varianta_origin);

        void SmazVerziTM(int k_verze);

        void PreindexujCinnostiTM();

        bool MergeVerze(TM_Verze_dto dtoVerze);

        List<TM_Verze_StromCinnosti> VratStromCinnosti(int k_varianta);

        DataSet ZkopirujDataVerzeDoNoveVerze(TM_KopieVerze_Dto dto);

        /// <summary>
        /// Item1 of the result below has exactly the Dictionary&lt;int, string&gt; type that this
        /// method takes as duplicitniZnacky, and both methods take a TM_KopieVerze_Dto. The
        /// duplicate check can therefore be fed into this call for the same dto, while Item2 is a
        /// separate List&lt;string&gt;.
        /// </summary>
        DataSet VratDataKopiePodCinnost(TM_KopieVerze_Dto dto, Dictionary<int, string> duplicitniZnacky);

        Tuple<Dictionary<int, string>, List<string>> ZontrolujDuplicituZnacekProKopiiVerzeTM(TM_KopieVerze_Dto dto);

        bool IsClrEnabled();

        /// <summary>
        /// The byte result limits the value to 0 through 255, and comparing it with an enum value
        /// needs an explicit cast.
        /// </summary>
        byte VratTypStavby();

        /// <summary>
        /// The codes arrive as one string rather than as a List&lt;int&gt; or an array, so the
        /// implementation, not the signature, decides how that string is split.
        /// </summary>
        List<PotrebaTM_Kumulace> NactiDataKumulacePotreb(string kody, string where, string order);

        /// <summary>
        /// novyKodPredch, novaZnacka and novyNazev are plain non-nullable parameters, so a caller
        /// passing zalozitNovou as false must still supply a value for each of them.
        /// </summary>
        bool VytvorKumulacePotreb(List<PotrebaTM_Kumulace_dto> vybrannePotreby, List<TreeStructure> cinnosti, bool zalozitNovou, int novyKodPredch, string novaZnacka, string novyNazev, int k_var);

        /// <summary>
        /// k_pkv is nullable, so callers may pass null; the string result is then produced by
        /// whatever the implementation returns for that case.
        /// </summary>
        string vratZnackaNazevPKV(int? k_pkv);

        void aktualizujProcentoHotovoNaPotrebach(List<PotrebyTM_SaveHotovo_dto> list);

        bool KontrolaDuplicitCinnostiTM(string znackyCin, int kodKam, bool varianta);
        bool MaCinnostPotreby(int k_cin);
        bool MaCinnostPolozky(int k_cin);
        void ulozRozpisPotreb(List<FPRozpis_dto> vrchniRadky, List<GridTreeRow_dto> gridTree, List<FPRozpis_dto> smazRozpis, List<GridTreeRow_dto> cinnost);

        bool NaimportujCinnostiZVarianty(int doUrovne, bool vcetneVazeb, bool vcetnePKV);

        PotrebaTM_Det_Dto VratPotrebuTM(int? k_potreba);
        
        DataSet vratPreruseniCinnosti();

        /// <summary>
        /// Takes the same PotrebaTM_Det_Dto type that VratPotrebuTM returns. The update flag lets
        /// one method serve both a new record and a changed one.
        /// </summary>
        void zalozNovouPotrebu(PotrebaTM_Det_Dto data, bool update);

        List<StromRozpStrukturaTM_Det_Dto> vratDataStromTM(int? kodRStrom, TYP_UZLU typ);

        CinnostTM_Det_Dto VratCinnost(int k_tm_cinnost, int? k_predch, bool milnikPotreby);
       
        bool kontrolaZnackaCinnost(string znacka, int kod, int? k_predch);

        /// <summary>
        /// Four bool flags travel with the list and the target code. The signature fixes no
        /// precedence between move and doVarianty, so how they combine is decided by the
        /// implementation.
        /// </summary>
        void CopyTMCinnosti(List<CinnostiTMKopie_Det_DTO> kopirovat, int kodKam, bool vazby, bool potreby, bool move, bool doVarianty);

        List<PotrebyTMSeznam_Det_Dto> GetPotrebyProCinnost(int k_tm_cinnost);

        void SetTMDisplayLevel(bool zobrazitJenCinnosti);

        /// <summary>
        /// smazPotrebuTM and smazCinnostTM take razitko as object, while SmazPreruseniTM,
        /// SmazVazbuTM and smazVazbuPolozkaCinnost take byte[]. A byte[] such as the one
        /// VratRazitko returns fits either form, because any array converts to object.
        /// </summary>
        void smazPotrebuTM(int kod, object razitko);

        void smazPotrebyTM(List<PotrebyTMSeznam_Det_Dto> potreby);

        void smazCinnostTM(int k_tm_cinnost, object razitko, bool subCinnosti);

        void zapisDataVELNEVIOSmluvniVztahy(DataSet ds);

        /// <summary>
        /// This overload adds an update flag. A call without the flag resolves to the one-argument
        /// form above, and the interface sets no default for it.
        /// </summary>
        void zapisDataVELNEVIOSmluvniVztahy(DataSet ds, bool update);

        void zapisDataVELNEVIOVyzisk(DataSet dsVyzisk, DataTable dsZdroje);

        void aktualizujDataVELNEVIOVyziskZdroje(DataTable dtZdroje);

        bool MaVyziskRozpisPodleZdrojuVELNEVIO(int k_vyzisk);

        decimal VratCenuSmlouvySDodatky(int kodSmlouvy, int kodFaktInvvydane);

        DataSet VratFakruryInvVydane(int kod);

        List<PreruseniTM_Det_Dto> PreruseniSeznamTechModel(int k_tm_cinnosti);

        void SmazPreruseniTM(int k_preruseni_vazby, byte[] razitko);

        void SmazVazbuTM(int k_vazby, byte[] razitko);

        DataSet ganttTechModel();

        FinPlanTMData NactiFP(int k_var);

        /// <summary>
        /// Rows to save and rows to delete arrive as two separate lists of the same FPRozpisTM_dto
        /// type, together with an int display type.
        /// </summary>
        void UlozFP(List<FPRozpisTM_dto> rozpis, List<FPRozpisTM_dto> rozpis_smaz, int typ_zobrazeni);

        void ZmenTypZaokrouhleniFPproTM(int typ, int kVarianta);

        DataSet VratClenoveSdruzeni(int kodVar);

        void smazVazbuPolozkaCinnost(int kod_vazby, decimal mn_Pol_Cin, byte[] razitko);

        /// <summary>
        /// Kept, new and deleted nodes, links, needs and interruptions all travel in one call, so
        /// the implementation can apply the whole set together. kodyPotrebProFP maps an int key to
        /// a DateTime.
        /// </summary>
        void ulozGantt(List<SaveNode_Det_Dto> cinnosti, List<SaveNode_Det_Dto> vazby, List<SaveNode_Det_Dto> vazbyPotreby, List<SaveNode_Det_Dto> potreby, List<SaveNode_Det_Dto> novePotreby, List<Ciselnik_Preruseni_Det_Dto> ciselnikPreruseni,
                                                            List<HGMPreruseniVazby> PreruseniVarianta, Dictionary<int, DateTime> kodyPotrebProFP, List<int> SmazanaPreruseniKalendar, List<NodeDeleteData> cinnostiSmaz, List<NodeDeleteData> potrebySmaz,
                                                            List<HGMPreruseniRstrom> preruseni);

        void zapisDataVELNEVIO(DataSet sd, bool update);

        void ZaradStavbyDoPlanu(int k_zakazka, int rok, int k_isprofond);

        DataSet VELNEVIORozpisCastky(int kodSmlouvy);
        
        bool VELNEVIOTypVRIsInHouse();

        DataSet VratVELNEVIOSkTermin();

        /// <summary>
        /// Both dates are typed object, so a caller may pass a boxed DateTime or DBNull.Value; the
        /// signature puts no further restriction on them.
        /// </summary>
        void AktualizujVELNEVIOSkTermin(int kod, object o_termin_sk_real_od, object o_termin_sk_real_do);

        void zapisDataVELNEVIOGridOslovDod(DataSet sd,  bool jenPoznamka);

        string VratCestuExistujiciExterniIDSFDI(string externiID);

        string VratCestuExistujiciExterniIDSFDIVcetneAktualniVar(string externiID);

        DataSet VratDataRozpisNaFaktureVELNEVIO(int rok, int kod);

        bool MaFakturaRozpisPodleZdrojuVELNEVIO(int k_faktura);

        DataSet VratDataRozpisNaFaktureKontrola();

        DataSet VratDataLimitCKKontrola();

        bool ExistujeVratkaNaVariante();

        bool ExistujeRozpisNaFaktureVELNEVIO(int k_faktura);

        bool ExistujeVystavenaFaktura();

        bool ExistujePodObjektemDodatek(int kodRStrom);

        void aktualizujVELNEVIOTypVR(int kod, int hodnota);

        void smazVELNEVIO(DataSet smaz);

        void smazVELNEVIOVyziskZdroje(int k_f_faktury_inv_vydane);

        decimal HodnotaVELNEVIOPodAkce(int rok, int k_faktura);

        bool ExistujeIDFaktury(string ID, int kodFakt);

        DataSet dataVELNEVIO();

        DataSet VelnevioInvoicesData();
        /// <summary>
        /// These three methods take a DataTable, although VelnevioInvoicesData returns a DataSet,
        /// so a caller passes one of that set's tables rather than the whole set.
        /// </summary>
        void UpdateInvoicesData(DataTable dataSet);
        void CreateInvoicesData(DataTable dataSet);

        void DeleteInvoicesData(DataTable dataSet);

        int GetKfaktury(string znacka, int por_cislo);

        bool DoesInvoiceVELNEVIOResources(int kod);

        bool DoesIssuedInvoiceVELNEVIOResources(int kod);

        void CancellationInvoiceResourcesData(DateTime dat_platby, int kFaktury, int kStornoFaktury);

        DataSet zdrojeFAaROKForVelnevioInvoices(int kFaktura);

        /// <summary>
        /// <para>Jednorka/Smlouva (Vstup/Vystup), Faktura, Zdroj, Platba</para>
        /// </summary>
        /// <param name="k_faktura"></param>
        /// <returns></returns>
        DataSet SmlouvaFakturaVELNEVIO(int? k_faktura);

        /// <summary>
        /// Returns an Ixgrid handle rather than a DataSet, like the other VratIXGrid members below.
        /// </summary>
        Ixgrid VratIXGridUhrazeneFaktury();

        Ixgrid VratIXGridDodatekPolozkyZP(int kodZP);

        DataTable vypoctyVELNEVIO();

        /// <summary>
        /// This overload adds a DateTime argument; a call without one resolves to the parameterless
        /// form above.
        /// </summary>
        DataTable vypoctyVELNEVIO(DateTime radek);

        DataSet dataVELNEVIOGridOslovDod();

        /// <summary>
        /// kody and typy are separate untyped ArrayLists, so nothing in the signature ties their
        /// lengths or element types together.
        /// </summary>
        DataSet vratDataProSynchroZBV(ArrayList kody, ArrayList typy, int kodDodatku);

        DataSet nasledniciStromZBV(int kodRStrom);

        /// <summary>
        /// Returns a string array rather than named fields, so the meaning of each element depends
        /// on its position; a caller relies on the order the implementation produces.
        /// </summary>
        string[] znackaNazevZakazky(int kodVar);

        void prepocitejAltMenuNaPolozkach();

        string[] znackaNazevVarianty(int kodVar);

        /// <summary>
        /// A DateTime array, read by position like the string arrays above. The signature does not
        /// fix its length.
        /// </summary>
        DateTime[] zahajeniDokonceniVarianta(int kodVar);

        /// <summary>
        /// row is a plain index into data, and the signature does not name the table it refers to.
        /// </summary>
        void updatujMnozstviNaSynchroCerpani(DataSet data, int row);

        DataSet VratObjStrukturu();

        bool jsouPodPrvkemZPolozky(int kod, int kZjistovak);

        bool jsouNaPolozceZPolozky(int kod);

        bool jsouNaPolozceZaznamyZmenAktivity(int kod);

        void UlozDataZmenaAktivity(DataTable dt);

        /// <summary>
        /// The return type is non-nullable, so a case with no matching record has to surface as
        /// some DateTime value or as an exception.
        /// </summary>
        DateTime VratNejvyssiDatumPlatnostiZmenyAktivityPol(int k_polozka);

        void VytvorVyrobniFakturu(DataSet dsSave);

        /// <summary>
        /// KodMatriceSR is exposed as object, while Vrat_k_typ_sr_RootuZMatrice takes an int.
        /// Passing it there needs an unboxing cast, which throws if the value is DBNull or is not a
        /// boxed int.
        /// </summary>
        object KodMatriceSR { get; }

        DataSet VratDSExportMIROTRA();

        DataSet vyhledavejVeStromuStavba(string kHledani, int kodVar);

        /// <summary>
        /// These properties return further interfaces, so each one gives the caller a separate
        /// object with its own contract rather than data.
        /// </summary>
        IKalkulacniVzorec KalkVzorec { get; }

        IPreCenovac VratPrecenovac { get; }

        IPocitadloOdhadovadloCen VratPocitadloOdhadovadloCen { get; }

        int Prirad_PR_nove_por_cislo(int kod_r_strom_etapa_or_sd);

        ArrayList VratPoleTypuRStromu();

        int KodIkonyPodleTypuUzlu(int k_typ_uzlu);

        DataSet VratVlastnostiZTabulky(string NazevTabulky, string[] pole, string podminka);

        DataSet VratVlastnostiRef(string[] pole);

        void UpdatujKategoriiPolozky(int kodPolozky, int kodKategorie);

        int zalozKategorii(string znacka, string nazev, int kodKat);

        DataSet SubdodavkyTextVarianta(int kodVarianty);

        /// <summary>
        /// zjistiZdaLzeZmenitDodavatele and zjistiZdaLzeZmenitPKV below take the same kind of
        /// ArrayList of item codes as this method. The first reports an int and the second a bool.
        /// </summary>
        DataSet zmenSubdNaPolozkach(ArrayList kodyPol, int novePKV, int novyDod);

        int zjistiZdaLzeZmenitDodavatele(ArrayList kodyPolozek);

        bool zjistiZdaLzeZmenitPKV(ArrayList kodyPolozek);

        /// <summary>
        /// The rate comes back as decimal, keyed by an int currency code.
        /// </summary>
        decimal vratKurz(int kMena);

        bool altMena();

        string nazevMenyZGParam();

        DataSet vratUdajeRStrom(int kodPolozky);

        DataTable vratMeny();

        DataSet VratNaslednikyObecne(int kodVety, TYP_UZLU typ);

        /// <summary>
        /// PocetEtap returns a count and VratKodyEtap returns an int[], while
        /// VratKodyVsechEtapVarianty further down returns an untyped ArrayList. The signatures do
        /// not state that the count equals the length of either collection.
        /// </summary>
        int PocetEtap();

        int[] VratKodyEtap();

        DataSet VratSeznamJRBUKategorie();

        bool PovolTiskJRBUKategorie();

        bool JsouJRBUNaVariante();

        IDodatek VratDodatek(int kod_r_strom, int kod_predch_r_strom);

        Iza3dovac VratZa3dovac { get; }

        string VratPopisFirmy();

        string VratNazevFirmy();

        IEtapa VratEtapu(int kod_etapy);

        /// <summary>
        /// Int32 is the same type as int, so these overloads take identical argument kinds.
        /// VratEtapu therefore has a one-code form and a two-code form.
        /// </summary>
        IEtapa VratEtapu(int kod_r_strom, Int32 kod_predch_r_strom);

        IStavebniDil VratStavebniDil(int kod_r_strom, int kod_predch_r_strom);

        IPolozkaRozpoctu VratPolozkuRozpoctu(int kod_r_strom, Int32 kod_predch_r_strom);

        IMilnik VratMilnik(int kod_r_strom, Int32 kod_predch_r_strom);

        DataTable VratStavebniDilyObjektu(int kodObjekt);

        DataTable VratPolozkyStavebnihoDilu(int kodSD);

        DataTable VratDodatkyObjektu(ArrayList kodyObj);

        /// <summary>
        /// out_log must be assigned by the implementation before any normal return, and the
        /// caller's earlier value is ignored. It is returned as raw bytes, not as text.
        /// </summary>
        DataSet ZalozZBVImportExcel(string znackaDOD, string nazevDOD, DataTable objekty, DataTable sd, DataTable polozky, DataTable mj, DataTable dodatkyDupl, DataTable cerpani, out Byte[] out_log);

        /// <summary>
        /// schvaleni is typed object, unlike vystaveni, which is a DateTime, so it accepts any
        /// value including DBNull.Value. The result is an untyped ArrayList.
        /// </summary>
        ArrayList ZalozDomerkaZBV(Hashtable kodyObjektu, string znacka, string nazev, DateTime vystaveni, object schvaleni, int typ, Boolean uzavren, string vypracoval);

        ArrayList provedKontroluPrecerpani(DataTable dtPol);

        /// <summary>
        /// The quantity is passed as a string, not a decimal, so parsing and culture rules are left
        /// to the implementation.
        /// </summary>
        bool zmenVykazVymerSMnozstvim(string xml,string mnozstvi,int k_polozky);

        string vratVykazVymer(int k_pol);

        DataSet SouctyPodleSD();

        bool JsouZaverecneZBV(int kodObjektRStrom);

        /// <summary>
        /// This overload adds a kodZBV argument; a call with one int resolves to the form above.
        /// </summary>
        bool JsouZaverecneZBV(int kodObjektRStrom, int kodZBV);
        
        DataTable VratSoucetCenObjektova();

        DataTable VratCenuZakladni();

        /// <summary>
        /// <para>aktualizuje slupce Kalkulovana_sazba, Sazba_DPH a C_DPH  </para>
        /// </summary>
        void ProvedAktualizaciPoZmeneSazby();

        DataTable VratCenyVarianty();

        /// <summary>
        /// The rates come back as double values, unlike the decimal amounts elsewhere in this
        /// interface, and the next method returns them as a DataTable instead.
        /// </summary>
        double[] VratSazbyZeZakazky();
        DataTable VratSazbyZeZakazkyTab();

        double[] VratSazbyZaObdobi(string strObdobi);

        DataSet VratDataTabulkyC_DPH();

        string ObdobiDPH(string strObdobi);

        /// <summary>
        /// Both overloads return the period as a string, the same type that ObdobiDPHJeStorno and
        /// VratSazbyZaObdobi take, so a DateTime can be turned into a period here and passed on.
        /// </summary>
        string ObdobiDPH(DateTime dDatum);

        bool ObdobiDPHJeStorno(string strObdobiStorno, string strObdobiAktual);

        /// <summary>
        /// Each decimal-place count is a byte, so values are limited to 0 through 255.
        /// </summary>
        byte VratPoctyDesMistCOC();

        byte VratPoctyDesMistJOC();

        byte VratPoctyDesMistCenyZeZakazky();

        byte VratPoctyDesMistMnozstviZeZakazky();

        DataTable VratUdajeZeZakazky();

        DataTable VratSeznamKV();

        DataSet VratSeznamRealizaceNaFakture(int kodFa);
        DataSet DefaultDZ();
        DataTable VratSeznamDostupnychDZ();
        DataTable VratSeznamDostupnychDZPrava();
        DataSet VratSeznamDostupnychDZ2();

        DataTable VratSeznamDostupnychCUDZ(int kodDZ);

        DataSet VratSeznamCenovychUrovni();

        DataTable VratSeznamCiselnikuFENMEREN();

        DataTable VratKodyZamenSRTypuImpv7(int k_sr);

        DataTable VratUdajeStromSR2();

        DataTable VratUdajeStromKV0(int zpusobZobrazeni);

        DataTable VratUdajeStromSR2(int k_sr);

        /// <summary>
        /// VratUdajeStromSR2 has four overloads, chosen by the argument list: none, an int code,
        /// the two bool flags, or the code plus both flags. A call with (true, false) binds to the
        /// bool pair, because bool does not convert to int in C#.
        /// </summary>
        DataTable VratUdajeStromSR2(bool ps, bool so);

        DataTable VratUdajeStromSR2(int k_sr, bool ps, bool so);

        /// <summary>
        /// This overload takes the KV code before the display mode; a call with a single int binds
        /// to the one-parameter form.
        /// </summary>
        DataTable VratUdajeStromKV0(int k_kv, int zpusobZobrazeni);

        DataTable VratUdajeStromSRInv2(int k_sr, int typ_pol);

        DataTable VratUdajeStromKVSubd();

        DataTable VratKompletDataProRozpis(int k_r_polozky, object k_polozka);
        /// <summary>
        /// k_etapa, k_utvar and k_partner are typed object, so callers may pass DBNull.Value or a
        /// boxed int. k_pr stays a plain int.
        /// </summary>
        DataTable VratKompletDataProRozpis2(int k_pr, object k_etapa, object k_utvar, object k_partner);
        DataSet KontrolaUzaverky(int kod, DateTime datum);
        DataTable KontrolaLzeMazatVarianty(int[] kody, int kod_akt_uzivaka);

        IPrvek PrvekSpecif(int kod_r_strom, int k_predch_r_strom);

        DataSet VratNasledniky(int kod);

        int KodJ1 { get; }

        int KodJ2 { get; }

        void ProvedPreceneniPRNovymKoeficientem(decimal koef, ArrayList kodyPR);

        DataTable VratSeznamObjektuNaNejnizsichUrovnich();

        DataSet VratSeznamDodavateluZPolozek();

        DataSet VratSeznamKategoriiDodavateluZPolozek();

        ITvoricDodVariant VratTvoricDodVar { get;  }

        ITvoricNaklVariant VratTvoricNaklVariant { get; }

        /// <summary>Nákladové objekty varianty (v_nakl_objekty: kod, znacka, nazev), z nichž se tvoří nákladové varianty.</summary>
        DataSet VratNaklObjektyVarianty();

        IZakazka PrislusnaZakazka { get; }

        void SmazPrvkyVSeznamu(ArrayList al_vybrano, TYP_UZLU tu);

        /// <summary>
        /// KonOC is passed by ref, so the caller must initialise it and may see it changed. KonNC
        /// is out, so the implementation must assign it before returning and any earlier value is
        /// ignored.
        /// </summary>
        decimal ZjistiHodnotuPKVNaZakladeOC(object obj_k_typ_pkv, ref decimal KonOC, out decimal KonNC);

        DataSet VratDodavatele(int k_varianta);

        DataSet VratDodavateleZP();

        DataSet VratObjednateleZP();

        DataSet VratDodavateleFA();

        DataSet VratObjednateleFA();

        DataSet VratPopisSkupinyZBV(int kodDodatek);

        DataSet VratPopisSkupinyZBVSZ();

        DataSet VratZaznamySkupinyZBV();

        string VratObjCestuZBV(int kodZBV);

        DataSet VratSeznamDZ();

        DataSet VratSeznamDZ(int kod);

        DataSet VratVadnaPSRPrvkuEx(IPrvek Start_IPrvek, int k_sr);

        DataSet VratVadnaPKVPrvkuEx(IPrvek Start_IPrvek, int k_kv, int rezim);

        DataSet VratVadnaPSRPrvkuEx(IPrvek Start_IPrvek, int k_sr, object inv_so, object inv_ps);

        /// <summary>
        /// The three overloads share Start_IPrvek and k_sr. A call whose only extra argument is
        /// null binds to this Kam_prvek form, because the object pair form needs two more
        /// arguments.
        /// </summary>
        DataSet VratVadnaPSRPrvkuEx(IPrvek Start_IPrvek, int k_sr, IPrvek Kam_prvek);

        DataSet VratVadnaPSRInvPrvkuEx(IPrvek Start_IPrvek, int k_sr);

        DataSet Vrat_min_uroven_OBJEKTU_pol_v_FA(int kod_fa);

        DataSet VratPolozkuKalkulace(int kod);

        DataSet VratPolozkuDatZakladny(int kodPol, int kodPKV);

        DataSet VratPolozkyRozpaduPodlaPKV(object[] param);

        void OpravHodnotySR(int kod_r_strom_var, int k_sr);

        DataSet VratVadnaPKV(int kodRStrom, int k_kv, int rezim);

        void ZaktualizujVadneOdkazyPKV(int kodRStrom, int k_kv, DataSet dsOpraveneZameny);

        DataSet VratDSNesouvisejicichPolozek();
        void UpravKamenyKLNaPolozkachStavby(DataSet ds);

        string VratZnackaNazevAktStavby();

        DataTable VratTabulkuLastObjektuAktVar();

        DataTable VratHierarchiiObjektuPodVar(int kodVar);

        DataTable VratTabulkuPolozekObjektu(int kodObjekt);

        void HromadnaZmenaJednotkoveCenyPolozek(DataTable polozky, bool jeKalkulace);

        DataTable VratZalozenouSubdodavku();

        void HromadnaZmenaOceneniDodRezimu(DataTable polozky, int kodDodavatel, int kodTypPkv);

        void AktualizujVadnaPKVPrvku(IPrvek Start_IPrvek, DataSet ds);

        /// <summary>
        /// Unlike ZaktualizujVadneOdkazyPKV, which takes a tree code, this method starts from an
        /// IPrvek and takes both the KV and the SR code.
        /// </summary>
        void ZaktualizujVadneOdkazyPKVaPSR(IPrvek Start_IPrvek, int k_kv, int k_sr, DataSet dsOpraveneZameny);

        /// <summary>
        /// Returns a DataSet for a start element, and AktualizujVadnaPKVPrvku takes a start element
        /// together with a DataSet, so the returned set can be edited and passed back for the same
        /// element.
        /// </summary>
        DataSet VratVadnaPKVPrvku(IPrvek Start_IPrvek);

        void AktualizujPRPrimeCeny();

        /// <summary>
        /// Each of these updates returns a string rather than a count or a bool, and each takes its
        /// codes as an untyped ArrayList.
        /// </summary>
        string AktualiazujSpecifikacevPRPodleDZ(ArrayList al_kody, int k_dz, bool zArchivu, bool zArchivuCS);

        string AktualizujUdajePRJazykyPodleDZ(ArrayList al_kody, int k_dz, int k_jazyk, bool vcetne_popisu, bool zArchivu);

        string AktualizujUdajePRNazvyPoprPopisyPodleDZ(ArrayList al_kody, int k_dz, bool vcetne_popisu, bool zArchivu);

        string AktualizujUdajePRzCS(ArrayList al_kody, int k_dz, bool nazev, bool nazevAlt, bool popis, bool popisAlt, bool zArchivu, bool zArchivuCS);

        /// <summary>
        /// The node type is a plain int here, and dotaz is passed in beside the dates. The bool
        /// result lets the caller branch on the outcome.
        /// </summary>
        bool AktualizujDatumyPodobjektu(bool dotaz, int k_vety, int k_typ_uzlu, DateTime zahajeni, DateTime dokonceni);

        int ZmenaTypuVarNaPolozkachRozpoctu(bool NaKopii, TypCeny_Varianta stary_typ, TypCeny_Varianta novy_typ, int k_kv, int k_sr, DataSet dsZamen);

        int ZmenaKVaSRVarianty(int k_kv, int k_sr, DataSet dsZamen);

        /// <summary>
        /// A three-argument call binds to the short form above. This form adds two bool flags and
        /// two untyped ArrayLists.
        /// </summary>
        int ZmenaKVaSRVarianty(int k_kv, int k_sr, DataSet dsZamen, bool k_kv_smaz, bool k_sr_smaz, ArrayList al_typukv, ArrayList al_typusr);

        int ZmenaSRInvVarianty(int k_sr, DataSet dsZamen);

        /// <summary>
        /// The field name is passed as a string and the value as object, so nothing in the
        /// signature links the value's type to the field.
        /// </summary>
        int ZmenVlastnost(string pole, object pole_value);

        void AktualizaceKoefKVObjektuDleVar();

        DataTable VratTabExistujicichPrvkuRozpoctu(TYP_UZLU tu, int k_predch);

        void SmazVsechnyZaznamyDodatku(int k_dodatku);

        bool PretestPouzitychMatricKVSR();

        bool UzelObsahujenPRZalozeneNeuzavrenymDodatkem(int kodR);

        bool KontrolaSkupiny12(int kodVybraneSkupiny, int kodVybranehoDod, DataSet data, DataTable dataZatrideniSkupinyZBV, bool kontrolaDod, int kodPolDod);

        /// <summary>
        /// Same parameter list as KontrolaSkupiny12, so one prepared set of arguments can be passed
        /// to either check.
        /// </summary>
        bool KontrolaSkupiny5(int kodVybraneSkupiny, int kodVybranehoDod, DataSet data, DataTable dataZatrideniSkupinyZBV, bool kontrolaDod, int kodPolDod);

        bool jeNDSVPrecasnom();

        void zdedPoradoveCisloPodpolozky(int kodNadPolozky, int porCislo);

        bool PolozkyNaVarianteObsahujiMaxJednuPodpolozku();     

        DataSet VratPolozkyProcSdruzeniSPartnery(int kodZak);

        void SmazPolozkyProcSdruzeniNaZak(int kodZak);

        DataTable EliminujDupPR();

        void OpravaMnozstviPR();

        void SmazPrvekSeVz(bool vcetneVzorcu);

        DataSet ZkontrolujDuplicitniPRNaStavbeNaShodnostMJ();

        bool ZkontrolujExistenciDuplicitnichPRVeSD();

        /// <summary>
        /// Returns a DataTable, the same type that UlozNoveZnackyDuplicitnichPrvku takes, so its
        /// rows can be edited and passed to that method.
        /// </summary>
        DataTable ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(bool update);    

        void UlozNoveZnackyDuplicitnichPrvku(DataTable dt);

        object ProvedObecnouPredKontroluDuplicitNaPolozkachStavby(string znacka, string varianta, int k_predch);

        void PrepoctiVsechnySlovenskySkupinovy();

        DataSet PrepocetProSubd(DataSet ds);
        
        /// <summary>
        /// kod_objednatele and kod_F are typed object, so callers may pass DBNull.Value as well as
        /// boxed codes.
        /// </summary>
        decimal VratHodnotuZalohy(int kod, object kod_objednatele, object kod_F);

        bool JeVariantaPrecerpanaFakt();

        bool JeVariantaPrecerpanaProv(); 

        DataSet CerpaniPolozky(int KodPolozkyDod);

        DataSet VratMJVarianty();

        bool Delete(bool boolZahajitVlastniTransakci);

        string VratPopisDoStromu();

        byte[] VratRazitko();

        /// <summary>
        /// MultiData is passed by ref, so the caller must pass an initialised variable, and the
        /// implementation may replace the reference the caller holds.
        /// </summary>
        bool SaveUdaje(DataSet dsSave, ref CSaveMultiPriprava MultiData);
        
        decimal VratCenu();

        DataTable VratSazbyZakazka();

        DataSet VratCenuOdpadu(int kod_etapa_kalk);

        void UlozCenyOdpadu(DataSet ds);

        object Vrat_k_typ_sr_RootuZMatrice(int iKodMatriceSR);

        void SR_VytvorVypocetniDataset(out VypocetniDataset_SR datasetSR);

        /// <summary>
        /// SR_VytvorVypocetniDataset takes only its out dataset, while this method also needs
        /// matrix and variant codes and a save flag. In both, the out dataset must be assigned
        /// before a normal return, and the caller's variable need not be initialised.
        /// </summary>
        void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, bool boolUkladatPoPrepoctuPolozky);

        void KurzPrepocetV_r_sr_hodnoty();

        void ZapisZmenuTA(DataSet dsSave, int flags);

        decimal[] VratCerpaniNaPoloz();

        DataSet VratNeKategorizovanePolozky(int[] Dodatky, IPrvek prvek);

        /// <summary>
        /// Takes Typ_Varianty, a different type from the TYP_VAR enum declared in this file.
        /// </summary>
        void ZmenTypVarianty(Typ_Varianty typVar);

        void ZmenDatumyVarianty(DateTime zahajeni, DateTime dokonceni);

        int[] VratKodyFaktur();

        DataSet VratFakturyPodVariantou();

        ArrayList VratKodyVsechEtapVarianty();

        /// <summary>
        /// clientGuid travels as a plain string, and the column name and new value are passed as
        /// string and object, as in ZmenVlastnost.
        /// </summary>
        int HromadnaZmenaPR(string clientGuid, ArrayList kodyP, string col, object data);

        void HromadneOdtsraneniVVaNulovaniMnozstviP(ArrayList kodyP);

        ArrayList VyberVratKodyDleTypu(int kodRStromu, TYP_UZLU typ);

        bool HromadnaZmenaObjektu(int kodObjektu, Hashtable data);

        void HromadnaZmenaFak(int kodFA, Hashtable data);

        DataSet VratKodyVsechFakturVar();

        int VratPocetFASdruzeni(ArrayList seznamFA);

        DataSet VyberVratDSDleTypu(int kodRStromu, TYP_UZLU typ);

        DataSet ExportDoExcelu(ArrayList kodyObjektu, bool iCerpani, bool iSpecifikace, bool iUmisteni, bool TELDARELObjektParam, bool ExpCSV, bool poznamkaKalk);

        DataSet ProvedPrikazVracejiciData(string sql);

        DataSet vratDodatkyZaVariantu(int kodVarRStrom);

        DataSet vratSoucetZaDodatky(int k_dodatek);

        object ProvedObecnyPrikaz(string prikaz, string tabulka);

        /// <summary>
        /// This overload takes an ArrayList of codes instead of one int; both forms return an
        /// untyped ArrayList.
        /// </summary>
        ArrayList VyberVratKodyDleTypu(ArrayList kodyVet, TYP_UZLU typ);

        ArrayList VyberVratKodyPR(int kodRStromu, int vyber);

        ArrayList VratKodyPRproVybrane(TYP_UZLU tu, ArrayList kody);

        /// <summary>
        /// The item codes arrive as a single string, the same style as NactiDataKumulacePotreb.
        /// </summary>
        DataSet VratKodyPolPuvMnozstvi(string kodyPol);

        void NastavStavSchvaleniDod();

        DataSet VratKonOCProNaslednikyTypuPRSpecial(int kodRStromu, int vyber, TYP_UZLU tu_vybr, ArrayList al);

        /// <summary>
        /// All four ExportVratZabalenaData overloads end with out string kontrola, which the
        /// implementation must assign. A (DataSet, bool, out string) call picks the three-parameter
        /// form, and adding the bool seldaro picks this one.
        /// </summary>
        byte[] ExportVratZabalenaData(DataSet dsSetup, bool _ExportStavby, out string kontrola, bool seldaro);

        byte[] ExportVratZabalenaData(AspeSdilene.Struct.KONFIGURACE_EXPORTU8 ke, DataSet dsSetup, out string kontrola);

        byte[] ExportVratZabalenaData(DataSet dsSetup, bool _ExportStavby, out string kontrola);

        byte[] ExportVratZabalenaData(byte[] xmlSoubor, string Nazev, TypExportu typ_ex, Transformace transformace, out string kontrola);

        /// <summary>
        /// Period, year and month are typed object, so any of them can be DBNull.Value or a boxed
        /// value.
        /// </summary>
        DataSet HeliosVratFaktury(object k_obdobi, object rok, object mesic);
        
        DataSet DorrivoVratSeznamKodu(ArrayList kody);

        /// <summary>
        /// These three get-only flags expose read, write and delete permissions as separate bools.
        /// </summary>
        bool PravoAktualnihoUzivaka_Cteni { get; }

        bool PravoAktualnihoUzivaka_Zapis { get; }

        bool PravoAktualnihoUzivaka_Mazani { get; }

        IPrvek VratIPrvek(TYP_UZLU typ_uzlu, int kod_vety);

        /// <summary>
        /// An int literal in the first position selects this (int, int) form. Even the constant 0,
        /// which converts implicitly to any enum, binds here, because the identity conversion to
        /// int is the better match.
        /// </summary>
        IPrvek VratIPrvek(int kod, int k_predch);
        
        DataSet VratStrukturuPredchudcu(int co, TYP_UZLU uzel, int var);

        DataSet VratObjednateleZFaktur();

        bool ZmenDataPolozekRozpadu(DataTable data, TYP_UZLU uzel, int k_vety);

        /// <summary>
        /// Same signature as ZmenDataPolozekRozpadu, so both take the rows, the node type and the
        /// record key in the same order.
        /// </summary>
        bool ZmenPKVPolozekRozpadu(DataTable data, TYP_UZLU uzel, int k_vety);

        bool ZjistiZdaMohuZakladatPrvkyKvuliDatumuUzaverky(int kodRstrom, int kodPredchRstrom);



        /// <summary>
        /// <para>Zobrazí data pro změnu PKV, v rozpadu se dají změnit rozpady, v jednoziuzlových  PSR, strojní soustavy</para>
        /// </summary>
        /// <param name="kod"></param>
        /// <param name="typ_uzlu"></param>
        /// <param name="typ_ciselniku"></param>
        /// <param name="grupovat">Zda je to uží v dialogu pro přiřazování PKV ze směrného ceniku. když true zgroupuje stejný položky z rozpadu.</param>
        /// <returns></returns>
        DataSet VratDataProZmenuPKV(int kod, TYP_UZLU typ_uzlu, int typ_ciselniku, bool grupovat);
        
        
        

        bool ZamenPKV(int  co_kod, TYP_UZLU co_typ, string co_znacka, int co_k_mj, decimal co_jc, int co_typ_ciselniku, TYP_UZLU cim_typ, int cim_kod, decimal koef, ArrayList alOldPKV, ArrayList alNewPKV, bool zArchivu);

        /// <summary>
        /// Both ZamenPKV overloads share every parameter after the first; passing an ArrayList in
        /// first position selects this bulk form.
        /// </summary>
        bool ZamenPKV(ArrayList co_kody, TYP_UZLU co_typ, string co_znacka, int co_k_mj, decimal co_jc, int co_typ_ciselniku, TYP_UZLU cim_typ, int cim_kod, decimal koef, ArrayList alOldPKV, ArrayList alNewPKV, bool zArchivu);

        int DohledejZdrojPRvDZ(string znackaPR, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ);

        /// <summary>
        /// This overload adds kStavDil as object, so DBNull.Value can be passed there.
        /// </summary>
        int DohledejZdrojPRvDZ(string znackaPR, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, object kStavDil);

        bool ExistujePKVvDZ(int k_dz, int k_pkv);

        int ZalozNabidkuMaterialu(string znacka, string nazev, DataSet ds, int[] kodyDod);

        void ImportujNabidku(DataSet ds, int k_partneri);

        void UlozVyberNabidekMaterialu(DataSet ds);

        void AktualizujCenyZNabidek(int n_zakazka, int rs_var_kam);

        void NastavTypyDodatku(int[] kody, TYP_DODATKU typ);
        
        DataSet VratDataExportNabidek(int[] kPKV, int[] kDod);

        DataSet NabidkyTisk();

        DataSet NabidkyTisk(Boolean nejnizsiObjekty);

        DataSet NabidkyTiskKontrolaPolozek(System.Collections.ArrayList alKodyNabidek, Boolean ignorVarPolozek, bool kontrPopis, bool kontrMJ, bool kontrMnozstvi, bool kontrVarPol);

        int PresunObjektJakoRozpocet(int kod_r_strom);

        DataSet VratStrukturuObjektuVar();

        void ImportujNabidkuSELDARO(DataSet dsImport);

        void NastavDatumyDoInstanceKalendare(DataTable dt);
        
        void NactiKalendarZCiselniku();

        //-------------------------------------Tisky
        DataSet Tisk_KV(IPrvek prvekDetail);

        /// <summary>
        /// Tisk_KV has five overloads that grow by argument: the detail element, then
        /// posilatDetail, then either KodObjektuNO alone or a table name with a code, and finally
        /// all three together. No defaults are declared here.
        /// </summary>
        DataSet Tisk_KV(IPrvek prvekDetail, bool posilatDetail);

        DataSet Tisk_KV(IPrvek prvekDetail, bool posilatDetail,int KodObjektuNO);

        DataSet Tisk_KV(IPrvek prvekDetail, bool posilatDetail, string tab, int kod);

        DataSet Tisk_KV(IPrvek prvekDetail, bool posilatDetail, string tab, int kod , int KodObjektuNO);

        DataSet Tisk_SR(IPrvek prvekDetail);

        DataSet Tisk_Dodavatele(IPrvek prvekDetail);

        DataSet VratPkvProParovaniTisk(int kod_pkv);
        /////-----------------------------SAP ROZHRANI
        DataSet SAPVratSeznamNO();

        DataSet SAPVratSeznamTO(int kodNO);

        DataSet SAPVratPolozkuNO(int kod);

        int SAPUlozPolozkuNO(DataSet ds);

        void SAPPridejPolozkuTO(int kodEtapy, int kodNO);

        void SAPOdstranPolozkuTO(int kodEtapy, int kodNO);

        DataSet SAPVratPrevodHmot(int kodNO);

        DataSet SAPVratPrevodLimitek(int kodNO);

        DataSet SAPVratSeznamPolozkyKalk(ArrayList RkodyObjektu);

        int SapNastavPrevodHmot(string znackaAspe, string znackaSap, string k_typ_pkv, string k_mj);

        /// <summary>
        /// k_typ_pkv and k_mj are strings in both SAP mapping setters, whereas SAPUlozMjNaPolozce
        /// takes k_mj as an int.
        /// </summary>
        int SapNastavPrevodSubdodavek(string znackaAspe, string znackaSap, string k_typ_pkv, string k_mj);

        /// <summary>
        /// log is a ref StringBuilder, so the caller must pass an initialised builder, and the
        /// implementation may append to it or replace the reference.
        /// </summary>
        int KontrolaMJSap(int kodNo, ref StringBuilder log);

        void ParovaniKategorieJedna(int k_r_strom);

        DataSet ParovaniKategoriePet();

        void ParovaniKategorieZatrideniVarianta();

        void ParovaniKategorieZatrideniObjekty(DataTable dtObjekty, int prirazeni); 

        DataSet SAPCybneMjPr(int kodNo);

        DataSet SAPCybneMjLim(int kodNo);

        bool SAPUlozMjNaPolozce(int k_pr, int k_mj);

        bool SAPUlozMjNaPolozkyKalk(ArrayList RkodyObjektu, int k_typ_pkv, int k_mj, string znacka, int k_mj_nova);

        /// <summary>
        /// Strings are immutable, so the three logs are ref parameters: the implementation hands
        /// back new text by reassigning them, and each must be definitely assigned before the call.
        /// The StreamWriter is supplied by the caller.
        /// </summary>
        int SapExport(StreamWriter sw, int kodNo,string znackaNO, ref string logPlannig, ref string logLim, ref string logMJ, bool bZbyvajiciMN);

        void SapNastavKategoriiHmot(int kodNO, string znacka, object mj, object kategorie, object novaKategorie);

        void SapNastavKategoriiSubdodavek(int kodNO, string znacka, object mj, object kategorie, object novaKategorie);

        bool SAPUlozMjNaObjektu(ArrayList RkodyObjektu, int k_typ_pkv, int k_mj, string znacka, int k_mj_nova);


        /////-----------------------------zakazky-planovani
        DataSet VratZPVarianty();

        DataSet VratZPVarianty(bool SObjekty, bool SeZakazkou);

        /// <summary>
        /// This overload adds a DateTime period to the two flags of the form above.
        /// </summary>
        DataSet VratZPVariantyPodleObdobi(bool SObjekty, bool SeZakazkou, DateTime ObdobiOd, DateTime ObdobiDo);

        DataSet VratSpolZPVarianty(bool SObjekty, bool SeZakazkou);


        //---------------------------Tender

        DataSet VratDatasetProTender(IPrvek prvek, bool tisk);

        DataSet VratDatasetProTiskSoupPraciDorrivo(IPrvek prvek, bool za_stavbu);

        DataSet VratDatasetProTiskSoupPraciPeldarex(IPrvek prvek, string index_pozice);

        /// <summary>
        /// Two tree codes and two KV codes are passed in matching pairs, followed by an untyped
        /// ArrayList.
        /// </summary>
        DataSet VratDataProAkciRozpusteni(int k_r_strom_ostra, int k_r_strom_pomocna, int k_kv_ostra, int k_kv_pomocna, ArrayList al);

        DataSet VratZPProPrevzetiCerpMnozstvi(int kodObjekt, DateTime vystaveni, bool vsechnyZP);

        DataSet VratPolozkyProPrevzetiCerpMnozstvi(int kodZP);

        void UlozKodVybraneStavbyPrevzMnozstviZP(int kodStavba);

        /// <summary>
        /// Returns an int of the same type that UlozKodVybraneStavbyPrevzMnozstviZP takes.
        /// </summary>
        int VratKodVybraneStavbyPrevzMnozstviZP();

        void UlozRozpusteni(DataSet dsRozpusteni);

        /// <summary>
        /// k_varianty is typed object, so callers may pass a boxed int or DBNull.Value, while k_kv
        /// must be a plain int.
        /// </summary>
        DataSet NactiRozpusteni(object k_varianty, int k_kv);

        DataSet NactiDataZmenaStavby(int k_predch_r_strom, bool pouzeUzavrene, bool zobrazitOdZBV);

        void UlozeniKoefRozpusteniAPrepocet(DataSet dsKoef_copy);

        ArrayList VratObjektyProZatrideniVRozpusteni();

        /// <summary>
        /// Takes an untyped ArrayList, the same type that VratObjektyProZatrideniVRozpusteni
        /// returns.
        /// </summary>
        void UlozeniObjektuProRozpusteni(ArrayList al);

        DataSet ExportDoExceluGARROLIX(ArrayList kodyObjektu, bool iTriditPodleCisla, bool iBezCen);

        DataSet ExportDoExceluSELDARO(bool trid);

        DataSet ExportDoExceluSELDARO20Stavba();

        DataSet ExportDoExceluSELDARO20Objekt(int kodObjekt);

        /// <summary>
        /// Ulozi hodnoty dovybraneho objektu se specialni variantou. 
        /// Dovybirani objektu pul kalkulacni vztah, hodnotu WBS elementu a specialni variantu
        /// </summary>
        void UlozHodnotyObjektuObjektoveVarianty(DataSet ds_hodnoty);

        DataSet VratFaExport(bool SeSpolecnymyFA);

        DataSet VratFAZPProExport(bool SeSpolecnymy);

        DataSet VratSeznamKategorie();

        DataSet VratStromPolozekPodleKateg(int kodKateg);

        DataSet VratDataProNacteniZP(int kod_zp);

        /// <summary>
        /// <para>Vloží položky a vybrané kategorie JRBU do rozpadu</para>
        /// </summary>
        /// <param name="dsUloz"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        int UlozJrbuKategZalozenouVetu(DataSet dsUloz, System.Data.DataTable dt, out int pocitadlo);

        /// <summary>
        /// Takes an untyped ArrayList of codes, like SmazZpochybnenePolozky.
        /// </summary>
        void SmazPolozkyJRBU(ArrayList ArrKodyMazani);

        void SmazZmenyStavbyVcetneZmenNaObjektech(int kodZmenyStavby);

        void SmazZmenyStavby(int kodZmenyStavby);

        Ixgrid VratIXGridSeznamNO(int varianta);

        Ixgrid VratIXGridPolozkyNO(int k_strom, int k_no);

        Ixgrid VratIXGridDodatky(int kRStrom);

        Ixgrid VratIXGridJRBUkategPol(int k_strom, int k_jrbu);

        string VratUrlTELDAREL(string typ, string id);

        DataSet KontrolaPrirazeniSPP();

        DataSet KontrolaPrirazeniSPPHGM();

        bool KontrolaPrevoduNaHGMNaObalKrivku();

        DataSet ExpSPP2IP(int kod, bool kontrolaSPP);

        int VratPocetZPDodatku(int kodDodatku);

        DataSet VratData_StavPripravy();

        bool JeFirmaVELNEVIO();

        /// <summary>
        /// The jeKodFA flag changes how kodFA is read, so the same int can select different records
        /// depending on the flag.
        /// </summary>
        DataSet zdrojeFAaROK(int kodFA, bool jeKodFA);

        DataSet VratSeznamStaveb();

        /// <summary>
        /// This overload adds a date range; a parameterless call binds to the form above.
        /// </summary>
        DataSet VratSeznamStaveb(DateTime _od, DateTime _do);

        bool Uzamceno(int kodRstrom);

        bool ProzatimniCeny { get; }

        DataSet KontrolaSehranychNabidek(int kod, int k_sr);

        DataSet VratPolozkyProSchvaleniTORLADOR(int k_var_r_strom, int k_dodatek);

        /// <summary>
        /// Takes a DataSet and reports through an untyped ArrayList; SchvaleniPolozekTORLADOR below
        /// takes the same DataSet type.
        /// </summary>
        ArrayList KontrolaDuplicitPolozekProSchvaleniTORLADOR(DataSet ds);

        void SchvaleniPolozekTORLADOR(DataSet ds);

        bool ObsahujeSchvalenePolozky();

        DataTable VratDodatkyPolozekNaZjistovaku(string kody);
        string VratSPPprvek(int kod);
        DataSet VratDodatekSCestouObjektu(int kod_dodatku);
        /// <summary>
        /// cis is a byte, so only values 0 through 255 can be passed.
        /// </summary>
        DataSet VratDataInitPR(byte cis, int k_rstrom, int k_predch_rstrom);
        DataSet KontrolaID_TELDAREL(DataTable dt);
        DataSet KontrolaZnacky_ImportFA();
        DataSet VratDataExportExcelLORRATIX(DataTable dt);

        /// <summary>Data exportu do Excelu pro OHL za vybrané objekty (řádky dt s vyber = true, k_vety).</summary>
        DataSet VratDataExportExcelOHL(DataTable dt);
        DataSet VratDodatky3151();
        DataSet NeOcenovatOdpady();
        DataSet VratData_DoplneniRozpadu_strom(object k_typ_pkv);
        DataSet VratData_DoplneniRozpadu(int? k_varianta,object k_typ_pkv);
        int VratKodCKvTypDleZnacky(string znacka);
        int VratKodMJDleZnacky(string znacka);
        DataSet VratTabulkuMJ();
        /// <summary>
        /// Returns int rather than bool, unlike JeFirmaVELNEVIO and the other Je checks here, so a
        /// caller compares the result against specific values instead of testing it directly.
        /// </summary>
        int JeFirmaPlatcemDPH();
        bool JePodpolozka(int kod);
        bool existujePodpolozkaNaVariante(ArrayList vybraneObj);
        bool JeNadrazenaPolSeSouctemMnozstvi(int kodPol);
        bool JeNadrazenaPolBezSouctuMnozstvi(int kodPol);
        bool JeNadrazenaPolSeSouctemCeny(int kodPol);
        int VratNejvhodnejsiPKV(int typ_ciselniku, int typ_pkv);
        DataSet VratDataOPKV(int k_typ_pkv);
        DataSet VratStromASPE();
        bool JestavbaHGM();
        DataTable PovoleneUrovneObjProZobrazovaniZP();
        int MinUrovenZP(int kod_r_strom);
        /// <summary>
        /// Returns an int, while the ZP variant above returns a DataTable.
        /// </summary>
        int PovoleneUrovneObjProZobrazovani();
        DataSet VratUdajeCerpaniPolozky(int kod_polozky);
        bool JeduplicityKategorii(ArrayList Objekty);
        bool JeduplicitySkupin(ArrayList Objekty);
        bool JeduplicitySkupinSZ(ArrayList Objekty);
        DataSet ZatrideniCPD();
        DataSet VratRizikovaKomise(int k_r_strom_var, ArrayList ArrPol);
        string VratMenuVarianty();
        /// <summary>
        /// The period is passed as a string, and the node type as a plain int.
        /// </summary>
        bool JsouCerpanePolozky(string Obdobi, int kod, int k_typ_uzlu);
        DataSet VratPolozkyRozpoctuZP(int kodZP);
        /// <summary>
        /// Od and Do are non-nullable here, unlike in vratDataProtokoluCerpani, so both ends of the
        /// period must be given.
        /// </summary>
        DataSet VratPolozkyRozpoctuZPHGM(int kodZP, DateTime Od, DateTime Do);
        bool JsouNeuzavreneDodatkyNadPolozkouRozpoctu(int kodRStromPolRozpoctu);
        DataSet VratZPProHromCerpani(int kodOBJektu, bool TELDAREL);
        DataSet VratDataProPrebiraniPolozekZDZ(int kod, string table);
        DataSet VratZPExport(bool faSeZP, bool SeSpolecnymyZP);
        DataSet OcenUNIXML();
        DataSet VratUdajeStromTechObj();
        void UlozObjektySdruzeni(ArrayList techObj, ArrayList procObj);
        DataSet VratStrukturuStrom();
        string VratZnackaNazevPartnera(int kod);
        /// <summary>Značku nemá žádná jiná varianta (kromě kod) téže zakázky; false = značka už je použita.</summary>
        bool contain_znackaInput(string znacka, int kod);
        /// <summary>Název nemá žádná jiná varianta (kromě kod) téže zakázky; false = název už je použit.</summary>
        bool contain_nazevInput(string nazev, int kod);
    }
}
