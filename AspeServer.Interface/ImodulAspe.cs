/*
 * Declares the broad server contract for the module: opening tree elements by integer code into
 * element interfaces such as IZakazka, IVarianta and IZjistovaciProtokol, Excel imports, KV and SR
 * calculations, JRBU and construction-change records, SKP storage, and many lookups returning
 * DataSet or DataTable. Most members take plain integer codes and return ADO.NET data, so the row
 * shape of each result is set by the implementation rather than by the signatures. Several groups
 * line up by type: the KV and SR dataset builders and VratZpusobyVypoctuKVSR produce exactly the
 * argument types the IVypocet_KVSR methods take. The DataSetSurrogate returned by a first import
 * call is what the matching second call accepts.
 */
using System;
using System.Data;
using AspeSdilene.Struct;
using AspeSdilene.Enums;
using AspeShared.Importy;

namespace AspeServer.Interface
{
    public interface ImodulAspe
    {
        // Kompletní import Excel soubor
        DataSetSurrogate DokonciImportZExcelu(DataSet ds, int typ_excelu, out String log_server);
        /// <summary>
        /// Takes the DataSetSurrogate type that DokonciImportZExcelu returns, so the two calls can
        /// be chained; both out strings must be assigned by the implementation on every normal
        /// return, so callers need not initialise them.
        /// </summary>
        int DokonciImportZExcelu2(DataSetSurrogate dss, int typ_importu, int typ_excelu, bool dopocitat_nc, int kodMonitoring, out string log_server2, out string kodyPolozek);

        // Kompletní import Excel Rozpad A608 + přepočet
        DataSetSurrogate DokonciImpXLSRozpad(DataSet dsXLSRozpad, int[] kodyKalk, int kodVarKam);
        /// <summary>
        /// Follows the same pairing as the Excel import: accepts the surrogate type
        /// DokonciImpXLSRozpad returns, and log_server2 is always assigned on a normal return.
        /// </summary>
        int DokonciImpXLSRozpad2(DataSetSurrogate dss, int kodVar, int kodKalkV, int kodSubd, out String log_server2);

        // Import ze souboru markovaných dat (Excel) - pro aplikaci KONTROLNIK
        int DokonciAktualizaciZExcelu(System.Data.DataSet ds, int typ_excelu, out String log_server3);

        // Funkce pro práci s tabulkamipři importu
        bool JsouDefaultniVzorce();

        DataSet VratDataProStavPripravy(int kodVarianty);

        DataSet VratPrehledStavebTELDAREL();

        /// <summary>
        /// Both checks take a variant code and answer only yes or no, without returning the
        /// matching rows.
        /// </summary>
        bool ZjistiZdaExistujiZPPodVariantou(int kodVar);
        bool ZjistiZdaExistujeRealizovanaVarZapocitatelna(int kodVar);

        /// <summary>
        /// Vrací data do finančního plánu z TELDAREL (FP => CBA)
        /// </summary>
        /// <param name="rok">Rok pro který data vracíme</param>
        DataSet VratFinancniPlanTELDAREL(int rok);

        //
        // do Věcného investičního plánu
        //
        DataSet VratVecnyInvesticnyPlanTELDAREL(int rok, int timeOut);

        //
        // do Fakturačního plnění z investičního plánu
        //
        DataSet VratFakturacniPlneniInvPlanTELDAREL(int rok, int timeOut);

        //
        // do Dlouhodobého plánu
        //
        DataSet VratDlouhodobyPlanTELDAREL(int rokOd, int rokDo, string debug, int timeOut);

        //
        // Templaty excelu
        //
        DataSet VratSablonyImportExcel();
        /// <summary>
        /// Saving and deleting templates both take a whole DataSet rather than a single template
        /// code.
        /// </summary>
        void UlozSablonyImportExcel(DataSet dsSablony);
        void SmazSablonuImportExcel(DataSet dsSablony);

        // vrátí strukturu pro strom stromu modulu ASPE
        DataSet DataDoStromu(int kod, TYP_UZLU typ, KODY_STROMU modul);
        /// <summary>
        /// This overload adds a user code and a module code to the node code, node type and tree
        /// selector of the shorter form.
        /// </summary>
        DataSet DataDoStromu(int kod, TYP_UZLU typ, KODY_STROMU modul, int uzivatel, int kodModulu);

        // Aktualizuje tabulku výskytu
        void ZmenyVKalendari(DataTable dtSmaz, DataTable dtZaloz);

        DataSet VratDataProKalendar();

        DataSet VratDataProRKalendar();

        // Aktualizuje tabulku výskytu u modulu kalendářů
        void ZmenyVC_Kalendare(DataTable dtSmaz, DataTable dtZaloz);

        // Upraveno zaznamu v tabulce svátků (založeni, smazáni)
        void ZmenyDatabazeSvatku(DataTable dtSmaz, DataTable dtZaloz);

        // Vrací data z databáze svátků
        DataSet VratDataSvatky();

        // Vrátí typy vzorků k porovnání v porovnávaci tabulce
        DataSet VratTypValorizaci(int kodVarianty);

        // Vrátí data (Valorizacni protokoly) pro všechny primo navazujici ZP položek zakazky
        DataSet VratValorizacniProtokoly(int kod);

        // Prochazi strukturu a nahrazuje zdrojový vzorec identifikatorem jeho přímého předchůdce.
        DataSet VratStrukturuPredchudcuDodatek(int kodDod);

        // Vrací strukturu předchůdců ZP
        DataSet VratStrukturuPredchudcuZP(int kodZP);

        /// <summary>
        /// Výskut všech vatiant v Aspe
        /// </summary>
        /// <returns>KOD, K_STAVBA</returns>
        DataSet VratKodVsechVariant();

        /// <summary>
        /// Aktualizuje tabulky VYROBNI_PLAN jako náhradu za ty jeden rok stranou
        /// </summary>
        /// <param name="kod_varianty">Od jaké varianty provést aktualizaci (men se počítají i vyšší)</param>
        void AktualizujVP(int kod_varianty);        

        /// <summary>
        /// Vrací HS varianty, které mají nekonzistenci v datech TELDAREL, tj. jejichž plánovač úkonu je<>0
        /// a současně jsou právě 1 týden rozpracované ve výrobě
        /// </summary>
        DataSet dsNekonzistentniTELDAREL_StavbaVarianta_MARICE();

        /// <summary>
        /// Importuje pouze nabídkové části HS (bez harmonogramu)
        /// </summary>
        int ImportNabidekJakoRozpoctuv7(DataSet ds7, KonfImportuNab volbyImportu, out Byte[] buffLog);

        /// <summary>
        /// Vraci seznam isprofondu pro tisk 1-13
        /// </summary>
        DataSet VratSeznamIsprofondProTisk1_13(int _od, int _do);


        /// <summary>
        /// Vraci seznam investoru pro tisk 18
        /// </summary>
        DataSet VratSeznamInvestoruProTisk1_13(DateTime _od, DateTime _do, int k_isprofond);

        /// <summary>
        /// Get-only properties hand out the importer objects; callers can read but not replace
        /// them.
        /// </summary>
        IImportovacRozpA8 VratImportovacRozpA8 { get; }

        IImportovacNabA8 VratImportovacNabA8 { get; }

        DataSet VratUdajeJRBU(int kodJRBU);

        /// <summary>
        /// Has no parameters, so the caller cannot name which SR import it is asking about.
        /// </summary>
        bool VratVysledekImportSR();

        // otevírání prvků stromu
        IUtvar VratRootUtvar();

        IUtvar OtevriUtvar(int Kod);

        /// <summary>
        /// The returned IZakazka lists its variants as IVarianta through VratVsechnyVarianty, the
        /// same interface OtevriVariantu returns for a single code.
        /// </summary>
        IZakazka OtevriZakazku(int Kod);

        IZjistovaciProtokol OtevriZjistovaciProtokol(int Kod);

        IValorizacniZP OtevriValorizacniZP(int Kod);

        IPolozkaZP OtevriPolozkuZP(int Kod);

        void NastaveniZPJakoStornoDPH(int kod);

        /// <summary>
        /// NastaveniZPJakoStornoDPH and its v2 form share one signature, so only the method name
        /// tells a caller which one runs.
        /// </summary>
        void NastaveniZPJakoStornoDPHv2(int kod);

        bool ExistujeCerpNaZP(int kod);

        /// <summary>
        /// Returns an untyped ArrayList, so the element type is not checked at compile time and
        /// callers must cast.
        /// </summary>
        System.Collections.ArrayList PrenesOdpadySZ(int kod);

        IPolozkaRozpoctu OtevriPolozkuRozpoctu(int Kod);

        IVarianta OtevriVariantu(int Kod);

        /// <summary>
        /// Takes no code, so which variant comes back is chosen by the implementation alone.
        /// </summary>
        IVarianta OtevriPrvniVarianatu();

        int PocetTypuUtvaru();

        /// <summary>
        /// Returns its result as a string rather than a bool.
        /// </summary>
        string KontrolaKV();

        DataSet VratChybejiciTypyZatrideni();

        bool ZapisChybejiciTypyZatrideni(DataSet dsTypy);

        DataSet VratRootKategorii();

        ITypUtvaru[] VratVsechnyTypyUtvaru();

        DataTable VratVetevProExpUzly(TYP_UZLU typHledanehoUzlu, int iKodPrvkuUzlu);

        DataSet VratVlastnostiZTabulky(string csNazevTabulky, int iKodRadku, string[] pole);

        /// <summary>
        /// Unlike the other overload, which reads the listed fields of one row by iKodRadku, this
        /// one takes a free-form podminka string in place of the row code.
        /// </summary>
        DataSet VratVlastnostiZTabulky(string csNazevTabulky, string[] pole, string podminka);

        object VratHodnotu(string pole, string nazev_tabulky, string podminka);

        /// <summary>
        /// VratHodnotu returns object, so callers must cast; this overload simply omits the
        /// podminka argument of the other.
        /// </summary>
        object VratHodnotu(string pole, string nazev_tabulky);

        int VratTypFirmy();

        DataSet VytvorDefaultniVetu(string csNazevTabulky);

        // vzorce a koeficienty
        object VratKodImplicitnihoKalkVzorce(int iTypCenyZakazky);

        /// <summary>
        /// Version 4 adds dsKoefka to the version 3 arguments; the codes typed object can carry
        /// null, which int parameters cannot.
        /// </summary>
        DataSet VratVzorceAKoefProVariantu4(int iKodC_KV_SEZNAM, int iKodVarianty, object KodObjektu, object KodPartnera, object KodUtvaru, object KodStrom, object KodPredchudceStrom, bool JeToZakladani, DataSet dsKoefka);

        DataSet VratVzorceAKoefProVariantu3(int iKodC_KV_SEZNAM, int iKodVarianty, object KodObjektu, object KodPartnera, object KodUtvaru, object KodStromu, object KodPredchudceStrom, bool JeToZakladani);

        /// <summary>
        /// Takes an existing KV dataset as OlddatasetKV on top of the version 4 inputs.
        /// </summary>
        DataSet xxxVratVzorceAKoefProVariantu3(int iKodC_KV_SEZNAM, int iKodVarianty, object KodObjektu, object KodPartnera, object KodUtvaru, object KodStrom, object KodPredchudceStrom, bool JeToZakladani, AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV OlddatasetKV, DataSet dsKoefka);

        object VratKodImplicitnihoVzorceSR(int iTypCenyZakazky);

        object VratKodImplicitnihoVzorceSRINV();

        int VratKodMonitoring(int kodZak);

        /// <summary>
        /// Unlike the KV form, the tree codes here are int and therefore cannot be passed as null.
        /// </summary>
        DataSet VratVzorceAKoefSRProVariantu2(int iKodC_SR_SEZNAM, int iKodVarianty, object KodObjektu, int iKodStromu, int iKodPredchudceStromu, bool JeToZakladani);

        int VratNadrizenyUtvarPodleUrovne(int utvar, int uroven);

        DataSet VratNadrizeneUtvary(int utvar);

        /// <summary>
        /// allData is passed by ref and is the same batch type IZakazka.NovaVarianta fills, so the
        /// implementation may replace the caller's instance.
        /// </summary>
        void SaveMulti(ref AspeShared.CSaveMultiPriprava allData, bool boolZahajitTransakci);

        double VratNejnovejsiKurzMeny(int iKodMeny);

        /// <summary>
        /// Both out values are assigned on a normal return and are exactly the two ZpusobVypoctu
        /// arguments the IVypocet_KVSR methods take.
        /// </summary>
        void VratZpusobyVypoctuKVSR(TypCeny_Varianta TypCeny, out AspeShared.Vypocet_KVSR.ZpusobVypoctu zpusobKV, out AspeShared.Vypocet_KVSR.ZpusobVypoctu zpusobSR);

        DataSet VratSubdodavkyVP(int iKodVarianty, object KodObjektu, bool boolVyscitaniZObjektu);

        /// <summary>
        /// obj_startLevel and obj_jen_typpkv are typed object, so callers may pass null or boxed
        /// values.
        /// </summary>
        DataTable VratUdajeStromKVSubd(int Kod_k_kv, object obj_startLevel, object obj_jen_typpkv);

        int KodIkonyPodleTypuUzlu(int k_typ_uzlu);

        DataTable VratSeznamDostupnychDZ();

        DataSet VratDolniStrukturu(IPrvek prvek);

        /// <summary>
        /// Like VratDolniStrukturu, this accepts any IPrvek, including an IZakazka.
        /// </summary>
        DataSet VratHorniDolniStrukturu(IPrvek prvek);

        DataSet KV_NactiVsechnyKoeficienty(AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, int iKodVarianty);

        DataSet VratSeznamCenovychUrovni();

        // čerpání
        decimal[] VratCerpaniNaPolozceRozpoctu(int iKodPolozkyRozpoctu);

        /// <summary>
        /// These overloads add a job code or a k_dodatek to the item code; each returns a decimal
        /// array.
        /// </summary>
        decimal[] VratCerpaniNaPolozceRozpoctu(int iKodPolozkyRozpoctu, int kodZakazky);

        decimal[] VratCerpaniNaPolozceRozpoctuZDodatku(int iKodPolozkyRozpoctu, int k_dodatek);

        DataSet VratKodVariantyPodleKoduPolozkyRzRStrom(int iKodPolozkyRozpoctu);

        // duplicity
        DataSet VratDataTabMJSDupl();

        /// <summary>
        /// Takes the duplicate codes as an untyped ArrayList plus the replacing code kodZam, and
        /// returns a string; VratDataTabMJSDupl and VratDataTabPArtneriSDupl return the DataSets
        /// such lists are drawn from.
        /// </summary>
        string ZamenDuplZaznamyVMJ(System.Collections.ArrayList SeznArr, int kodZam);

        DataSet VratDataTabPArtneriSDupl(bool znacka, bool nazev);

        string ZamenDuplZaznamyVPartneri(System.Collections.ArrayList SeznArr, int kodZam);

        DataSet KontrolaDuplicitPartneruSdruzenaStavba(System.Collections.ArrayList kodyProZAm, int kodZam);

        /// <summary>
        /// Od and Do bound a date range, while TypStavby is a plain int rather than an enum.
        /// </summary>
        DataSet VratCenyAspeKompletTree(int TypStavby, DateTime Od, DateTime Do);

        IImportHelper VratImportHelper();

        /// <summary>
        /// The Ixgrid returned here is the type NastavProFiltrovani accepts, together with the node
        /// type and the filter values as object[].
        /// </summary>
        Ixgrid VratIModifiedXGridModulAspe(TYP_UZLU typ);

        string VratJmenoKonfigurace(TYP_UZLU typ);

        void NastavProFiltrovani(TYP_UZLU typ_uzlu, object[] poleFiltracnichHodnot, Ixgrid iGrid);

        string PresunStavbuDoUtvaru(int kZakazky, int kNovyUtvar);

        int VratKodZakazkyPodleVarianty(int kod);

        // přepočty KV a SR
        AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV PrepocitejObjektVarZMezisouctu(IPrvek prvekVarianta, int iKodMatriceKV, IPrvek thisPrvek, object KodDodavatele, object KodPartnera, DataSet dsMezisoucet, DataSet dsAllKoeficenty, bool boolJenSoucetZDat);

        /// <summary>
        /// This overload takes two coefficient DataSets where the first form takes one.
        /// </summary>
        AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV PrepocitejObjektVarZMezisouctu(IPrvek prvekVarianta, int iKodMatriceKV, IPrvek thisPrvek, object KodDodavatele, object KodPartnera, DataSet dsMezisoucet, DataSet dsAllKoeficenty1, DataSet dsAllKoeficenty2, bool boolJenSoucetZDat);

        /// <summary>
        /// This overload receives an existing KV dataset as its first argument and still returns a
        /// KV dataset.
        /// </summary>
        AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV PrepocitejObjektVarZMezisouctu(AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV _datasetKV, IPrvek prvekVarianta, int iKodMatriceKV, IPrvek thisPrvek, object KodDodavatele, object KodPartnera, DataSet dsMezisoucet, DataSet dsAllKoeficenty, bool boolJenSoucetZDat);

        /// <summary>
        /// Builds the KV dataset into an out parameter, which is assigned on every normal return,
        /// while also returning a separate DataSet.
        /// </summary>
        DataSet KV_VytvorVypocetniDataset(out AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, IPrvek prvekThis, bool boolPoPrepoctuSejvovatPolozky, bool boolTvoritAPosilatMezisoucty);

        DataSet SR_VytvorVypocetniDataset(out AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR, int iKodMatriceSR, int iKodVarianty, IPrvek prvekThis, bool boolPoPrepoctuSejvovatPolozky, bool boolTvoritAPosilatMezisoucty);

        /// <summary>
        /// The combined form produces both the KV and SR datasets that IVypocet_KVSR consumes, plus
        /// a DataSet result.
        /// </summary>
        DataSet KVSR_VytvorVypocetniDataset(out AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, out AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, IPrvek prvekThis, bool boolPoPrepoctuSejvovatPolozky, bool boolTvoritAPosilatMezisoucty);

        /// <summary>
        /// Returns nothing, so its result reaches the caller only through the out datasetKV.
        /// </summary>
        void KV_PrepocetCinnostiNaVariante(out AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, int iKodVarianty, ICinnost prvekCinnost);

        void KVSR_PrepocetSeSejvem(IPrvek prvekProPrepocet);

        DataSet Vrat_SR_Struktura_Stromu(int kod);

        /// <summary>
        /// datasetKV and datasetSR are outputs, while datasetKV1 and datasetSR1 are inputs of the
        /// same types.
        /// </summary>
        DataSet KVSR_PREPOCET_kalkulovane_ceny_PO_Zmene_koeficienta(out AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV1, out AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR, AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR1, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, IPrvek prvekThis, int flagNastaveni);

        /// <summary>
        /// Takes the same element as KVSR_PrepocetSeSejvem plus an untyped ArrayList of items.
        /// </summary>
        void KVSR_PrepocetSeSejvemProSeznamPolozek(IPrvek prvekProPrepocet, System.Collections.ArrayList SeznamPOlozek);

        /// <summary>
        /// Returns a byte array rather than a DataSet; K_PKV is typed object, and the remaining
        /// flags and OpacnaHist are passed alongside the variant and item.
        /// </summary>
        Byte[] HistorieVyskytu(int iKodVarianty, IPrvek prvekPR, string znackaPolozky, object K_PKV, bool _boolFiltrOnlyAktStavba, bool _boolFiltrPodlePKV, bool _boolFiltrPodlePolozky, bool _boolFiltrPresne_ProPodlePolozky, int OpacnaHist, bool pouzivatArchiv);

        // finanční rekapitulace
        DataSet UdajeZakazka_FinRekap(int kodVar);

        /// <summary>
        /// Each of these takes one variant code and returns a DataSet; only UdajeVarianta needs
        /// job, variant and language codes.
        /// </summary>
        DataSet VratKladneHodnotyDodatku(int kodVar);

        DataSet VratCerpaniProVariantu(int kodVar);

        DataSet VratObjektyASouboryPocet(int kodVar);

        DataSet VratUdajeProZalozkuFinRekapitulace(int kodVarR_Storm);

        DataSet VratKategorieProZalozkuFinRekapitulace(int kodVarR_Storm);

        DataSet VratPolozkyRozpoctuIDodatkem(int kodVar);

        DataSet VratDodatkyProVariantu(int kodVar);

        DataSet UdajeVarianta(int kodZak, int kodVar, int kodJazyka);

        DataSet VratFakturyProVariantu(int kodVar);

        DataSet VratInfoOFakturach(int kodVar);

        DataSet VratUdajeOZjistovacichVarianty(int kodVar);

        // JRBU a změny stavby
        DataSet VratSoucetCenJRBU(int kodJRBU, int kodVar);

        DataSet VratSoucetCenZmen(int kodZmen, int kodVar);

        DataSet VratSoucetCenJRBUkateg(int kodJRBU);

        DataSet VratSoucetCenDOD(int kodVar);

        DataSet VratDodatkyJRBU(int kodJRBU);

        DataSet VratObjStrukturuJRBU(int kodVar);

        /// <summary>
        /// Removal comes in three forms: SmazJRBU, SmazJRBU_bezDod and SmazJRBUVarianty, the last
        /// keyed on a variant with the _nechatDod flag.
        /// </summary>
        void SmazJRBU(int kodJRBU);

        void UlozJRBU(DataSet ds, int kodJRBU);

        void SmazJRBU_bezDod(int kodJRBU);

        bool existujeNaVarianteJRBU(int kodVar);

        /// <summary>
        /// ZalozJRBU returns a DataSet, and UlozJrbuZalozenouVetu takes a DataSet and returns an
        /// int, so the prepared set can be handed back for storing.
        /// </summary>
        DataSet ZalozJRBU(int kod_var);

        int UlozJrbuZalozenouVetu(DataSet dsUloz);

        void UlozJRBUkateg(DataSet ds, int kodJRBU);

        void OdstranJRBUkateg(int kodJRBU);

        /// <summary>
        /// ZalozZmenyStavby and UlozZmenyStavbyZalozenouVetu follow the same pairing as the JRBU
        /// pair.
        /// </summary>
        DataSet ZalozZmenyStavby(int kod_var);

        int UlozZmenyStavbyZalozenouVetu(DataSet dsUloz);

        void UlozZmenyStavby(DataSet ds, int kodZmenyStavby);

        void UlozZmenyStavbyDod(DataTable dtDod);

        // SKP
        void UlozSKPNaZakazce(int kodZak, int kodSKP);

        /// <summary>
        /// Returns a string, unlike UlozSKPNaZakazce, which returns nothing.
        /// </summary>
        string UlozSKPNaObjektu(int kodObj, int kodSKP);

        /// <summary>
        /// Takes kodMnozstviSKP with the object code, SKP code and decimal quantity, and returns an
        /// int.
        /// </summary>
        int UlozMnozstviSKPNaObjektu(int kodMnozstviSKP, int kodObj, int kodSKP, decimal mnozstvi);

        void UlozMnozstviNaObjektu(int kodObj, decimal mnozstvi);

        void UlozRokNazakazce(int kodZak, int rok);

        int ProvedPrepocetCenPodleKoefIBRSKP(decimal koef);

        void OdstranZmenyStavby(int kodZmenyStavby);

        DataSet ZalozJRBUkateg(int kod_var);

        void SmazJRBUVarianty(int kodVar, bool _nechatDod);

        DataSet VratPuvodniCenuVarianty(int iKodVarianty);

        bool KontrolaZnackyJRBU(int kodVar, string znacka, int kodJRBU);

        /// <summary>
        /// A parallel to KontrolaZnackyJRBU keyed on kodEtapy instead of a variant code.
        /// </summary>
        bool KontrolaZnackyDODJRBU(int kodEtapy, string znacka, int kodJRBU);

        bool JeUtvarPosledniUrovne(int kUtvar);

        DataSet VratVyskytyVyrazuVeStromuAspe(string kHledani, bool mozna, bool provadena, bool dokoncena, bool neziskana, bool raditEvidCis);

        bool KontrolaHgmVarsMatrici(int kodVar);

        DataSet NactiNDStahy();

        /// <summary>
        /// Exposed as object, so callers must cast it.
        /// </summary>
        object HGM_Matrica_TELDAREL { get; }

        // kontrola značek a duplicit staveb
        bool ExistujeStavbaSeZnackou(string znacka, int kod);

        /// <summary>
        /// Overload of the single-znacka check that takes an untyped list of codes and a prefix and
        /// returns an ArrayList instead of a bool.
        /// </summary>
        System.Collections.ArrayList ExistujeStavbaSeZnackou(System.Collections.ArrayList seznamKodu, string prefix);

        System.Collections.ArrayList VratZnackyStaveb(System.Collections.ArrayList seznamKodu);

        bool KontrolovatDuplicituStaveb();

        System.Collections.ArrayList KontrolaDuplicitVsechStaveb();

        DataTable VratUdajeStromSR2(int k_sr);

        bool AktualizujCenyGridu(int kod, int typ_uzlu);

        DataTable VratStavbyProVariantu(int kod, TYP_UZLU typ_uzlu);

        /// <summary>
        /// VratStavbyProVariantu and its two siblings share the code-and-TYP_UZLU signature and
        /// differ only by name.
        /// </summary>
        DataTable VratStavbyProVariantuNekalkulovane(int kod, TYP_UZLU typ_uzlu);

        DataTable VratStavbyProVariantuKalkMozne(int kod, TYP_UZLU typ_uzlu);

        DataTable VratStavbyProIBRSKP();

        DataTable VratObjektyProIBRSKP(int kodZak);

        DataTable VratCastiSKP(int k_etapa, int k_skp);

        int VratUtvarProImportStavby(int kod_utvar);

        /// <summary>
        /// Takes an untyped ArrayList of job codes and returns one bool for the whole list.
        /// </summary>
        bool StejnaFazeZakazek(System.Collections.ArrayList kodyZakazek);

        /// <summary>
        /// Takes the formula code as a string, unlike the int codes used elsewhere.
        /// </summary>
        bool TestExKoef_Obj(string kVzorce);
    }
}
