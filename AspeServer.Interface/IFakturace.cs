using System;
using System.Collections;
using System.Data;

namespace AspeServer.Interface
{
    /// <summary>
    /// Invoice node; saves, numbers and breaks down invoices.
    /// </summary>
    public interface IFakturace : IPrvek
    {
        /// <summary>
        /// Returns the node's description.
        /// </summary>
        string VratPopisUzlu();
        /// <summary>
        /// metoda pro ulozeni hodnot faktury
        /// </summary>
        /// <param name="hodnoty">dataset s hodnotami k ulozeni</param>
        /// <param name="ID">určuje, zda se mají vkládané hodnoty ukládat jako nové (false) nebo aktualizovat (true)</param>
        int[][] UlozFakturaci(DataSet hodnoty, bool ID);
        /// <summary>
        /// metoda pro ulozeni hodnot faktury
        /// </summary>
        /// <param name="hodnoty">dataset s hodnotami k ulozeni</param>
        int[][] UlozFakturaci(DataSet hodnoty);
        /// <summary>
        /// Returns an empty row to fill in for a new invoice.
        /// </summary>
        DataSet VratPrazdnouVetu();
        /// <summary>Vrací dataset faktur
        /// </summary> 
        DataSet VratFakturaci();
        /// <summary>
        /// Vrati seznam zjistovacich protokolu varianty.
        /// </summary>
        /// <param name="_Month">mesic faktury</param>
        /// <param name="_Year">rok faktury</param>
        /// <param name="_Varianta">varianta</param>
        IZjistovaciProtokol[] VratVsechnyZjistovaky(int _Month, int _Year, IVarianta _Varianta, int kodObjednavatele, bool zapocitane, byte _prenes_DPH, bool TELDAREL_EU_Fondy, int faze, int kodFA, int typSdruzeni);
        /// <summary>Vrací dataset zjištovacích protokolů pro danou variantu a daný rok</summary>
        /// <param name="podleDatumu">true pro platnost protokolu dle data</param>        
        DataSet VratZjistovakyProVariantu(IVarianta varianta, bool podleDatumu, DateTime datum1, DateTime datum2, int rok, int mesic, bool proEtapy, bool rozlisDodOdPuv);


        /// <summary>Vrací počet faktur varianty</summary>
        /// <param name="kodVarianty">kod varianty</param>
        /// <param name="rok">rok</param>
        int PocetFaktur(int kodVarianty, int rok, int mesic);
        
        /// <summary>vraci cislo posledni faktury pro danou VA</summary>
        /// <param name="kodVarianty">Kod varianty pro kterou se pocita cislo faktury</param>
        /// <param name="rok">Rok pro ktery se cislo pocita</param>
        /// <param name="neTatoFaktura">Faktura, ktera se neuvazuje</param>
        int PosledniCisloFaktury(int kodVarianty, int rok, int mesic, int neTatoFaktura);

        /// <summary>Vrati polozky SR</summary>
        /// <param name="cislo_varianty">varianta pro kterou se pocita</param>
        /// <param name="zdroj">Znacka pro výběr položek podle investora či dodavatele</param>
        DataSet VratPolozkySR(int cislo_varianty, bool zdroj);
        
        /// <summary>Vrati investory SR</summary>
        /// <param name="cislo_varianty">varianta pro kterou se pocita</param>
        DataSet VratInvestorySR(int cislo_varianty);
        /// <summary>Vrací cenu fakturace</summary>        
        decimal VratCenuFaktury();
        /// <summary>Vrací cenu fakturace</summary>        
        decimal VratCenuFaktury(int kodF);
        /// <summary>Ulozi zadany dataset rozpisu</summary>  
        void UlozRozpis(DataSet toStore, int faktury_kod, int kod_splatky);
        /// <summary>Funkce pro vraceni datasetu polozek faktury</summary>
        DataSet VratPolozky_Faktury();

        /// <summary>Funkce pro vraceni datasetu polozek faktury pod danym kodem splatky</summary>
        DataSet VratPolozky_Faktury(int kod_splatky);

        /// <summary>Funkce pro vraceni datasetu splatek faktury</summary>
        DataSet VratSplatkyFaktury();
        /// <summary>Funkce pro ulozeni splatky</summary>
        void UlozSplatku(DataSet toStoreSplatky, DataSet toStoreRozpis, int kod_faktury);

        /// <summary>Nahraje rozpis faktury</summary>
        /// <param name="k_faktury">kod faktury</param>
        void NahrajRozpisFaktury(int k_faktury);

        /// <summary>Funkce pro vraceni datasetu investoru pod danym kodem fakturace</summary>
        DataSet VratInvestoryObjektuFa(int k_faktury);

        /// <summary>
        /// Načte ručně zadané položky do rozpisu faktury.
        /// </summary>
        void NahrajDoRozpisuFakturyRucneZadanePolozky(int k_faktury);

        /// <summary>
        /// Vrati seznam dodatku ze zjistovacich protokolu varianty.
        /// </summary>
        /// <param name="_Month">mesic faktury</param>
        /// <param name="_Year">rok faktury</param>
        /// <param name="_Varianta">varianta</param>
        DataSet VratVsechnyDodatkyZeZjistovaku(int _Month, int _Year, IVarianta _Varianta, int kodObjednavatele);

        /// <summary>
        /// Vrati seznam zjistovacich protokolu varianty.
        /// </summary>
        /// <param name="_Month">mesic faktury</param>
        /// <param name="_Year">rok faktury</param>
        /// <param name="_Varianta">varianta</param>
        IZjistovaciProtokol[] VratVsechnyZjistovaky(int _Month, int _Year, IVarianta _Varianta, int kodObjednavatele, DateTime DataOd, DateTime DataDo, int typ_cerpani, bool zapocitane, byte _prenes_DPH, bool TELDAREL_EU_Fondy, int faze, int kodFA, int typSdruzeni);

        /// <summary>
        /// Metoda provede zalozeni nove faktury po provedeni importu.
        /// </summary>        
        ArrayList UlozFakturaciPoImportu(DataSet hodnoty);

        /// <summary>
        /// Metoda provede zalozeni nove faktury po provedeni importu.
        /// </summary>
        ArrayList UlozFakturaciPoImportu(DataSet hodnoty, int typ_importu, int kod_varianty, byte prepocetDPH, bool ImportSeSdruzenimyFA, bool ZdrojAspeEstiCon);

        /// <summary>
        /// Updates the CZ-CPA codes of the given invoice.
        /// </summary>
        void AktualizaceCZCPA(int kodFaktury);

        /// <summary>
        /// Joins the CZ-CPA codes of the given stages into one string.
        /// </summary>
        string VratSeznamCZCPAsObjektu(ArrayList kodyEtap);

        /// <summary>
        /// Returns the price list data for one instalment of an invoice.
        /// </summary>
        DataSet VratPSRProSplatku(int k_faktury, int kod_splatky);

        /// <summary>
        /// Tells whether VAT is reverse-charged between the investor and the supplier.
        /// </summary>
        bool PreneseniDPH(int kodInv, int kodDod);
        /// <summary>
        /// Holds the invoice's code.
        /// </summary>
        int Kod { get; }
        /// <summary>
        /// Holds whether the invoice is approved under VAT rules.
        /// </summary>
        bool SchvalenoTELDAREL { set; get; }

        /// <summary>Vrací schválení fakturace.</summary>
        object SchvaleniFA();

        /// <summary>
        /// Returns the invoice's price and currency.
        /// </summary>
        DataSet VraCenuFaAMenuPodleJirky();

        ///<summary>Vrati tabulku ZPproFA</summary>
        DataSet VratZPproFA();

        ///<summary>Vrati udaje ze sdruzene faktury pro aktualni fakturu</summary>
        DataSet VratUdajeSdruzeneFA();
        
        /// <summary>
        /// Checks the VAT IDs in the given table and returns the result.
        /// </summary>
        DataSet KontrolaID_TELDAREL(DataTable dt);

        /// <summary>Vrací DataSet valorizačních zjišťovacích protokolů.</summary>
        DataSet VratValorizacniZjistovaky(IVarianta varianta, DateTime datum1, DateTime datum2, int kodZP);

        /// <summary>Vrací DataSet valorizačních ZP za variantu.</summary>
        DataSet VratSeznamValorZPzaVariantu(IVarianta varianta, byte prenes_DPH);
        /// <summary>
        /// Returns the level for the given invoice.
        /// </summary>
        int VratUrovenPro763(int kodFA);
        /// <summary>
        /// Returns the issue date.
        /// </summary>
        DateTime Vystaveni();
        /// <summary>
        /// Removes the unknown investor from the breakdown; kodInv is untyped.
        /// </summary>
        void SmazNeznamehoInvestoraRozpisuFA(int kodFA, object kodInv);
        /// <summary>
        /// Writes the invoice code into the survey protocol.
        /// </summary>
        void ZapisDoZPkodFA(int kodZP, int kodFA);

        /// <summary>
        /// Tells whether the invoice also exists in the control database.
        /// </summary>
        bool ExistujeFakturaVKontrolniDB();
        /// <summary>
        /// Tells whether the variant's invoices carry a reversal or a retention.
        /// </summary>
        bool ExistujeNaFaktureStornoNeboPozastavka(int kod_varianty);
    }
}
