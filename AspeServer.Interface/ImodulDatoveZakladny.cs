/*
 * Declares the broad contract for working with data bases: tree nodes, grids, records, export and
 * import, the stavdata group, cost units and bulk changes. Nearly all results travel as ADO.NET
 * DataSet or DataTable, and record changes come back the same way through UlozData, OdstranData
 * and the VytvorNovouVetu overloads. Export and import are split over several members: a
 * bool-returning start call, polling members such as ImportExportProcento, ImportBezi,
 * ImportThreadAlive and ExportBeziThread, and retrieval or error-text members. A caller therefore
 * makes several calls in sequence, but the interface itself enforces no order. Some codes are
 * typed object rather than Int32, so their runtime type is left to the implementation.
 */
using System;
using System.Collections.Generic;

using AspeServer;
using AspeSdilene.Enums;
using System.Data;
using System.Collections;
using System.IO;


namespace AspeServer.Interface
{
    public interface ImodulDatoveZakladny
    {
        /// <summary>
        /// Set-only: callers can push a language code in, but nothing in the contract lets them
        /// read it back.
        /// </summary>
        Int32 _kodJazyku { set; }
        /// <summary>
        /// Get-only and typed object, so callers must cast or test the value's type themselves.
        /// </summary>
        object KodImportDZ { get; }


        /// <summary>
        /// kodDZ is Int32 but kodCU is object, so a caller can pass any value for the cost-unit
        /// code; the plural ArrayList sets this apart from VratKalkAgregace below, which takes one
        /// Int32.
        /// </summary>
        DataSet VratKalkAgregaceProTisk(ArrayList kodyAgregace, Int32 kodDZ, object kodCU);

        bool vratJeRozvinuty();
        Int32[] VratKorenDatovychZakladen(PRAVA_VARIANTY pravo);
        DataSet VratKorenoveZakladny(PRAVA_VARIANTY pravo);
        /// <summary>
        /// Overload of the line above with one extra Boolean; a caller that omits it gets whatever
        /// the one-argument form does.
        /// </summary>
        DataSet VratKorenoveZakladny(PRAVA_VARIANTY pravo,Boolean bezStavdata);
        IDatoveZakladny VratDatovouZakladnu(TYP_UZLU typUzlu, Int32 kodZakladny);
        DataSet TestZobrazeniUzluVeStromu(int kodDZ);
        Int32 ZalozAgregaci(TYP_UZLU typUzlu, Int32 kodParenta);
        DataSet VratPrazdnouVetu(String tabulka);
        DataSet VytvorNovouVetu(String tabulka);
        /// <summary>
        /// Two overloads build a new record: one from a table name and one from an existing
        /// DataSet.
        /// </summary>
        DataSet VytvorNovouVetu(DataSet ds);
        /// <summary>
        /// Returns a jagged array, so each inner array can hold a different number of codes.
        /// </summary>
        int[][] VytvorNoveVetyAVratKody(DataSet ds);
        void UlozData(DataSet ds);
        void OdstranData(String what, int kod);
        /// <summary>
        /// OdstranData is overloaded: one form takes a string and a single code, the other takes a
        /// whole DataSet.
        /// </summary>
        void OdstranData(DataSet ds);
        void UpdatujDZ(double K1, double K2, Int32 kodDZ, Int32 kodCU);
        int VytvorCU(string nazev, string znacka);
        DataTable VratCiselniky();

        /// <summary>
        /// Four VratIXGrid overloads share the first three parameters and differ only in the
        /// trailing filter: none, a Boolean, a string, or two ArrayLists.
        /// </summary>
        Ixgrid VratIXGrid(TYP_UZLU typ, Int32 kodPredchoziho, String indexPozice);
        Ixgrid VratIXGrid(TYP_UZLU typ, Int32 kodPredchoziho, String indexPozice, bool isStavData);
        Ixgrid VratIXGrid(TYP_UZLU typ, Int32 kodPredchoziho, String indexPozice, String znAgregace);
        Ixgrid VratIXGrid(TYP_UZLU typ, Int32 kodPredchoziho, String indexPozice, ArrayList filterUzle, ArrayList filterAtr);

        DataSet VratVlastnostiZTabulky(String csNazevTabulky, string[] pole, string podminka);
        /// <summary>
        /// ProvedPrikazVracejiciData and SpustPrikaz both take one string and return a DataSet; the
        /// contract does not say how the string is interpreted.
        /// </summary>
        DataSet ProvedPrikazVracejiciData(String prikaz);

        DataSet VratVzorceAKoef(Int32 k_kv, Int32 k_dz, Int32 k_uzel);

        DataSet VratDataStavData();

        Int32 VratKodPolozkyDleZnacky(TYP_UZLU _typ, String _like, Int32 _kodDZ);
        DataSet VratNastaveniVzorcu();
        DataSet VratKalkAgregace(Int32 kodAgregace, Int32 kodDZ, object kodCU);
        void OdstranKV(Int32 kodDZ, Int32 kodKV);
        DataSet SpustPrikaz(String sql);
        DataSet PrepVratAgregace(Int32 kod, Int32 typVypoctu);
        void PrepUloz(Int32 kod, double oc, double nc);


        //// Export/Import
        bool ExportDZ(Int32 kodDZ, DataSet dsJazyk, object cu);
        Boolean ExportBeziThread();
        /// <summary>
        /// Returns raw bytes, separate from ExportDZ, so the data is fetched in a second call.
        /// </summary>
        Byte[] ExportVratZabalenaData();
        String ImportExportInfo();
        void ExportZastavThread();

        /// <summary>
        /// The import source is a MemoryStream that the caller owns; the contract says nothing
        /// about who disposes it.
        /// </summary>
        bool ImportDZ(MemoryStream _msIn, DataSet dsVolby, DataSet dsJazyk);
        DataSet vratDSDZJedn();
        DataSet vratDSDZJednNah();
        /// <summary>
        /// Takes an array of Hashtables plus an object array, so the layout of the conversions and
        /// options rests on caller and implementation agreeing.
        /// </summary>
        bool ImportDokonci(Hashtable[] Prevody, Boolean importKoef, object[] volbySpec);
        IImportExport VratImportEport();
        string ImportExportTextChyby();
        bool ImportOTSKP();

        bool JeToURS(String hash);

        Boolean JeToOTSKP69(String hash);

        /// <summary>
        /// fields is an Int32 array and two Booleans pick update or creation; the result is an
        /// untyped ArrayList.
        /// </summary>
        ArrayList AktualizujDZ(ArrayList kodyPR, Int32 _kodDZ, Boolean _aktualizace, Boolean _zalozeni, Int32[] fields);
        void Prepocti(Int32 kodUzlu);
        ArrayList VratCestuKDZ(TYP_UZLU typ, int kodStrDz);

        /// <summary>
        /// Progress is a plain int with no range fixed by the contract.
        /// </summary>
        int ImportExportProcento { get; }
        /// <summary>
        /// ImportBezi can be set from outside, unlike the other status members, which are read-only
        /// methods.
        /// </summary>
        bool ImportBezi { get; set; }
        bool ImportThreadAlive();

        DataSet PKVVratNeparovePolozky(Int32 kodDZ);
        DataSet PKVVratNeparovePolozky_HV(Int32 OldDz, Int32 NewDz);
        DataSet PKVVratPolozky(Int32 kodDZ);
        void PKVVyparujPKV(Int32 kodDZ, DataSet dsPKV);
        /// <summary>
        /// The _HV variants take an extra target code (NewDz or NewKod) beside the source code.
        /// </summary>
        void PKVVyparujPKV_HV(Int32 kod, DataSet dsPKV, Int32 NewKod);
        void KopieRozpadu(Int32 OldKod, Int32 NewKod);
        void SRVyparujSR(Int32 kodDZ, DataSet dsSR);

        Boolean VetaExistujeVDB(Int32 kod, TYP_UZLU typ);
        /// <summary>
        /// Three Boolean flags at the end choose the filters; because they are positional, swapping
        /// them compiles without error.
        /// </summary>
        DataSet HistorieVyskytu(Int32 iKod, String znackaPolozky,  Int32 iDZ, Int32 k_pkv, Boolean _boolFiltrPodlePKV, Boolean _boolFiltrPodlePolozky, Boolean _boolFiltrPresne_ProPodlePolozky);
        Boolean KopirujP_DoJinych(Int32 KodKam, Int32 KodOd, Boolean _boolPrevzitVsechnyUdaje, Boolean _boolPrevzitRozpady);
        int ZalozNovouVetu(DataSet ds);
        DataSet VratVyctoveTypy(Int32 kod);
        /// <summary>
        /// Besides the XLS DataSet, the caller supplies three lookup tables (dtMJ, dtPartneri,
        /// dtUtvary).
        /// </summary>
        bool ImportDZzXLS(int kodDZ, DataSet dsXLS, string znacka,bool pouzeUpdate, int kodKV, DataTable dtMJ, DataTable  dtPartneri, DataTable dtUtvary);
        DataSet ExportDZdoXLS(Int32 kodDZ, Boolean agregace, Boolean hmoty, Boolean profese, Boolean stroje, Boolean ostatni);
        /// <summary>
        /// Unlike the other imports, this one returns a List&lt;string&gt; instead of a bool.
        /// </summary>
        List<string> ImportDZzODIS(byte[] buffer, string znackaDZ, string nazevDZ, int kodKV, DataTable dtMJ);
        bool ImportNabidekMaterialuzXLS(int kodDZ, DataSet dsXLS, string znackaDZ, IVarianta var, string znackaCU, string nazevCU);

        DataSet KopieNeboPresun(Int32 kodUzluAgrKam, Int32[] kodyCo, Boolean kopieUzluAgr, Boolean kopie, TYP_UZLU typUzlu, Boolean nahradit);
        DataSet VratSpecifikacePolozky(int kod);
        DataSet VratSpecifikacePolozky(int kod, string znacka, int k_mj);
        DataSet VratDohledaniPolozkySpecifikace(int kod);
        void UpdateSpecifikace(DataTable dt);
        /// <summary>
        /// Both results are out parameters, so the method must assign them before it returns.
        /// </summary>
        void ParametrySpecifikace(Int32 kodDZ, out Int32 kod_spec, out Int32 dz_spec);

        //strom Hmot  
        DataSet VratUzlyStromuHmot(Int32 kDZ, int? k_predch, Boolean ZobrazovatCelyStromHmot);
        DataSet VratPocetPodUzluStromuHmot(Int32 kDZ, Int32 k_predch);
        DataSet VratAtributyVyberuStromuHmot(Int32 kDZ, ArrayList al);
        ArrayList VratIndexProOznaceniStromu(string znacka, string indexp, Int32 kDZ);

        //stav dat
        string VratDotazProAktualizaciStavdata(bool list_changed, bool list_deleted);
        /// <summary>
        /// Overload of the line above with an extra reset_needed flag.
        /// </summary>
        string VratDotazProAktualizaciStavdata(bool list_changed, bool list_deleted, bool reset_needed);
        void ResetStavdata();
        string VratUrlStavDataService();
        DataSet ProvedAktualizaciStavData(MemoryStream stream);
        /// <summary>
        /// Each stavdata operation that reads a stream has an online and an Offline form with the
        /// same signature.
        /// </summary>
        DataSet ProvedAktualizaciStavDataOffline(MemoryStream stream);
        string VratFirmuProLog();
        /// <summary>
        /// Synchronisation state is exposed as a get/set method pair, not as a property.
        /// </summary>
        bool GetIsStavdataSynchronized();
        void SetIsStavdataSynchronized(bool value);
        DataSet VratDataProParovaniStavData(MemoryStream stream);
        DataSet VratDataProParovaniStavDataOffline(MemoryStream stream);
        DataSet VratOrigDataProParovani();
        bool ParovaniDokonci(DataSet dsParovani);
        DataSet VratDZStavdata();
        DataSet NajdiNesparovanouDzStavdata();
        void NastavKodDzStavdata(Int32 kod);

        DataSet VratAtributyStavData(Int32 kod);

        int VratKodDZStavData();

        DataSet ProvedZmenuObsahuStromuPodleFiltru(Boolean VybranPouzeObsah, Boolean DopocitatKod);

        //import a export v8b
        DataSet VratVolbyImportu(object k_dz);
        DataSet VratVolbyImportuBezStavData(object k_dz);
        DataSet vratDSCiselnikov();
        /// <summary>
        /// The log is returned as a raw byte array.
        /// </summary>
        byte[] VratLog();

        //aktualizace a mazani CU
        DataSet VratDalsiCU(Int32 kod_DZ);
        /// <summary>
        /// kDZ and kCU are typed object, while the znacka and nazev strings are typed.
        /// </summary>
        void NastavAktualniCU(object kDZ, String znacka, String nazev, object kCU);
        DataSet vratDSspec();
        DataSet VratData_MazaniCU();
        void SmazCU(DataSet ds);
        void SmazCUzDZ(object k_cu, int[] k_dz);
        void AktualizujAktualniCU(DataTable dt);
        /// <summary>
        /// listAgr and vyber are separate collections, so they are matched only by position.
        /// </summary>
        void AktualizovatDleCis(object kodDZ, ArrayList listAgr, bool[] vyber);

        //Hromadna zmena
        void HromadnaZmenaMarze(ArrayList seznam, object marze);
        /// <summary>
        /// Both the rabat code and the percentage are typed object.
        /// </summary>
        void HromadnaZmenaRabat(ArrayList seznam, object k_rabat, object pct_rabat);
        DataSet VratData_InitCiselnikDZ(TYP_UZLU _typ, String _like, Int32 _kodDZ);
    }
}
