using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using RemoteClient;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;
using AspeServer.Interface.SharedDTO;


namespace AspeServer.Interface
{
    /// <summary>
    /// Interface zapouzdrujici funkcionalitu ASPE_serveru.
    /// </summary>
    public interface IAspeServer
    { 
        // ostatni fce

        /// <summary>
        /// Ziskani jednotlivych souboru v souboru AspeUpdate.exe.
        /// </summary>
        /// <param name="jmenoSouboru">Jmeno souboru.</param>
        /// <returns>Stream, ktery obsahuje soubor, pokud nenalezl, vraci null</returns>
        MemoryStream StahniAspeUpdateExe(string jmenoSouboru);

        /// <summary>
        /// Zasle zpravu o akci TELDAREL-STOP.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="kod_firmy"></param>
        void ZasliZpravuTeldarelSTOP(string message, int kod_firmy);

        /// <summary>
        /// Provede akci TELDAREL-STOP pro danou firmu.
        /// </summary>
        /// <param name="kod_firmy"></param>
        void ProvedAkciTeldarelSTOP(int kod_firmy);

        /// <summary>
        /// Vrací dataset se seznamem uzivatelu pro akci TELDAREL-STOP
        /// </summary>
        DataSet VratSeznamUzivateluProTeldarelStop();

        ///<summary>Testuje, zda je nebo není aktivován TELDAREL-STOP
        ///pro aktuální firmu</summary>
        bool ZjistiZdaJeTeldarelSTOP();

        /// <summary>
        /// Testuje, zda je uživatel plánovač
        /// </summary>
        bool JeUzivatelPlanovac(int kod_uzivatele);

        /// <summary>
        /// Nastaví pracovníkovi práva podle zálohy
        /// </summary>
        void PriradPuvodniPravaPracovnikaTeldarelStop(int kodUzivatele);

        /// <summary>
        /// Maže práva zvoleného uzivatele
        /// </summary>
        void OdeberPravaPracovnikaTeldarelStop(int kodUzivatele);

        /// <summary>
        /// Vypne na serveru akci TELDAREL-Stop
        /// </summary>       
        void VypniAkciTeldarelStop(int kod_firmy);

        /// <summary>Vraci data pro srovnavaci prehled TELDAREL</summary>
        DataSet OdesliSPPTeldarelStop(int rok);

        /// <summary>
        /// Zkontroluje hodnotu "MachineName" u uzivatele v tabulce Autorizace
        /// </summary>
        bool VratPouzijMachineNameClienta();

        /// <summary>
        /// Vrati IP clienta
        /// </summary>
        /// <returns>IP clienta</returns>
        string VratIPClienta();

        /// <summary>
        /// Prihlasi uzivatele.
        /// </summary>
        /// <param name="id_firmy">Identifikátor firmy, ke které se chce přihlásit uživatel.</param>
        /// <param name="loginInfo">Už. jméno a heslo pro přihlášení.</param>
        /// <param name="client_objekt">Reference na daného klienta.</param>
        /// <returns>Referenci na instanci správce.</returns>
        ImodulSpravce PrihlasUzivatele(int id_firmy, LoginInfo loginInfo, RemoteClient.RemoteClient client_objekt);

        /// <summary>
        /// Najde v AD login uživatele.
        /// </summary>
        /// <param name="STRFind"></param>
        bool NajdiUIDvAD(string STRFind);

        /// <summary>
        /// Zjisti pocet prihlasenych uzivatelu do dane firmy.
        /// </summary>
        /// <returns>Pocet uzivatelu.</returns>
        int PocetUzivateluPrihlasenychDoFirmy(int idFirmy);

        /// <summary>
        /// Odhlási uzivatele.
        /// </summary>
        void OdhlasAktualnihoUzivatele();

        /// <summary>Vrátí seznam firem.
        /// </summary>
        /// <returns>SortedList(int,string) - kód firmy, popis firmy</returns>
        System.Collections.SortedList SeznamFirem();

        /// <summary>
        /// Holds the server's version.
        /// </summary>
        Version VerzeServeru { get; }

        /// <summary>
        /// Nacte klic pro licence.
        /// </summary>
        byte[] NactiKlicProLicence();

        #region WITREG
        /// <summary>Vrací informace o používaném HW klíči.</summary>
        string VratVerziHWKlice();

        /// <summary>
        /// Vrací verzi driveru HW klíče.
        /// </summary>
        string VratVerzeDriveruHWKlice();
        #endregion
        /// <summary>
        /// Vrátí true, pokud je klíč na HW licenci.
        /// </summary>
        /// <returns></returns>
        bool AspeServerHWLicence();

        /// <summary>Získá referenci na instanci spravce archivního serveru.
        /// Pokud se jí nepodaří vytvořit instanci, vrací null</summary>
        ImodulSpravce VratAspeServerSpravceArchiv();

        /// <summary>Získá referenci na instanci spravce archivního serveru.
        /// Pokud se jí nepodaří vytvořit instanci, vrací null</summary>
        ImodulSpravce VratAspeServerSpravceArchivCS();

        /// <summary>Vrací referenci na instanci spravce archivního serveru</summary>
        ImodulSpravce VratAspeServerSpravceKeKontrole();

        /// <summary>Metoda vráti true pokud exituje archivní Cost Secura</summary>
        bool ExistArchivCS();

        /// <summary>Ukončí instanci spravce archivu na archivním serveru</summary>
        void UkonciAspeServerSpravceArchiv();

        /// <summary>Funkce vrací datum a heslo od licence podle aktuální firmy</summary>
        string GetPwdLic();

        ///<summary>Funkce získají informace o licencích</summary>
        INFO_LICSOUBORU StavLicencnichSouboru();

        ///<summary>Funkce pro odeslání licenčního klíče</summary>
        void SendLicFile(byte[] byteslic, string filename);

        ///<summary>Ulozi zadane dodavky</summary>
        void SendA7zFile(byte[] byteslic, string filename);
      

        /// <summary>Funkce vrací dataset se seznamem jazyků</summary>
        DataSet SeznamJazyku();
        /// <summary>Funkce vrací statický text menu </summary>
        string VratMenu();
        /// <summary>Funkce vrací dataset s tabulkou všech textů uložených pro daný jazyk</summary>
        /// <param name="kod">kód jazyku</param>
        DataSet VratDetailyJazyku(int kod);

        /// <summary>Načte kontext pro aktuální vlákno</summary>
        AspeStorage ThreadGetContext();

        /// <summary>Nastaví kontext pro aktuální vlákno</summary>
        void ThreadSetContext(AspeStorage a);

        /// <summary>
        /// Funkce pro vraceni seznamu vsech uzivatelu prihlasenych na serveru k aplikaci
        /// </summary>
        System.Collections.ArrayList VratSeznamVsechAktivnichUzivatelu();
        /// <summary>
        /// Reads the server's security switch.
        /// </summary>
        bool ZabezpeceniRead();

        /// <summary>
        /// Sets the same security switch that ZabezpeceniRead returns.
        /// </summary>
        void ZabezpeceniSet(bool Set);        

        /// <summary>Nutnost stejnosti nastaveni verze CS</summary>
        bool NutnyStejnyCS { get; set; }

        /// <summary>
        /// Nacita datum zmeny hesla.
        /// </summary>
        DateTime NactiDatumHeslaAktualnihoUzivatele(int KodUzivatele);

            /// <summary>
        /// Vrati prihlasovaci data aktualniho uzivatele
        /// </summary>
        System.Data.DataSet VratPrihlasovaciDataAktUzivatele(int KodUzivatele);

        /// <summary>
        /// Metoda provede zatrizeni podle nastaveneho typu zatrideni.
        /// </summary>
        void PridatZatrideni(int k_veta1, int k_veta2, int k_typ_zatrideni);

        /// <summary>
        /// Metoda vrati typ overeni uzivatele
        /// </summary>
        /// <returns></returns>
        bool VratTypOvereni(int KodUzivatele);

        /// <summary>
        /// Records a login attempt for the given name; HesloOk says whether the password matched.
        /// </summary>
        void UlozPocetChybnychPrihlaseni(bool HesloOk,string ZadaneJmeno,int offset);

        /// <summary>
        /// Returns the count stored by UlozPocetChybnychPrihlaseni for the same name.
        /// </summary>
        int VratPocetChybnychPrihlaseni(string ZadaneJmeno);

        /// <summary>
        /// Nastavuje datum zmeny hesla na zadane.
        /// </summary>
        /// <param name="jmeno">Jmeno pracovnika u ktereho se datum zmeny nastavuje.</param>
        /// <param name="datum">Datum zmeny hesla</param>
        void NastavDatumZmenyHesla(string jmeno, DateTime datum);
        
        /// <summary>
        /// Returns the survey protocols; the two methods below take back a changed DataSet.
        /// </summary>
        DataSet VratZjistovaciProtokol();
        void AktualizujZjistProtokoly(DataSet ds);
        /// <summary>
        /// Saves the changed survey protocols of a joint venture.
        /// </summary>
        void AktualizujZjistProtokolySdruzeni(DataSet ds);
        
        /// <summary> Posila chat zpravu </summary>
        void SendMessage(int k_firmy, int k_uzivatele, string message);
        /// <summary>
        /// Odhlasi clienta
        /// </summary>
        /// <param name="k_firmy"></param>
        /// <param name="k_uzivatele"></param>
        void CloseClient(int k_firmy, int k_uzivatele);
    }
}
