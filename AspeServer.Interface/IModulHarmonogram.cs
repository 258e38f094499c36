using System.Collections.Generic;
using System.Data;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Interface
{
    /// <summary>Objekt Modulu AspeHarmonogram</summary>
    public interface IModulHarmonogram
    {
        /// <summary>Vrací dataset se seznamem činnosti pro danou variantu
        ///  a daného předchůdce</summary>
        DataSet SeznamCinnosti(int k_varianta, int k_predchudce);
        
        /// <summary>
        /// Vrací instanci činnosti naplněnou daty z databáze
        /// </summary>
        ICinnost VratCinnost(int kod);

        /// <summary>
        /// Vrací instanci úseku naplněnou daty z databáze
        /// </summary>
        IUsek VratUsek(int kod);
        /// <summary>
        /// Vrací instanci položky naplněnou daty z databáze
        /// </summary>        
        IPolozkaKalkulace VratPolozku(int kod);
        /// <summary>Uloží nastavení HGM</summary>
        void UlozHGMNastaveni(SharedDTO.GanttNastaveni nastaveni, int k_uzivatel, int? zaVar);

        /// <summary>
        /// Loads the financial plan of the variant.
        /// </summary>
        SharedDTO.FinPlanData NactiFP(int k_varianta);

        /// <summary>
        /// Saves the changed rows and deletes those in the second list.
        /// </summary>
        void UlozFP(List<SharedDTO.FPRozpis_dto> rozpis, List<SharedDTO.FPRozpis_dto> rozpis_smaz);

        #region Nově - verzování FP

        /// <summary>
        /// Metoda, ktera uloží novou verzi Finančního plánu.
        /// </summary>
        /// <param name="finPlanVer">- nová verze</param>
        /// <param name="uid">- kdo provádí úkon</param>
        /// <param name="finPlanData">- data Finančního plánu</param>
        SharedDTO.UlozVerFPresult Save_FinPlan_ver(SharedDTO.HGMverRozpis finPlanVer, List<SharedDTO.HGMRozpis> finPlanData, int uid);

        /// <summary>Metoda, ktera vrací verze Finančního plánu</summary>
        /// <param name="k_varianta">- varianta pro kterou jsou verze Finančního plánu hledány</param>
        SharedDTO.HGMDataResult Get_HGM_FinPlan_versions(int k_varianta);

        /// <summary>Metoda, ktera vrací data o konkrétní verzi aktuální varianty </summary>
        /// <param name="kodVerze">- kod hledane verze</param>
        /// <param name="k_varianta">- aktualni varianta</param>
        SharedDTO.Result Get_HGM_FinPlanVersion_data(int kodVerze, int k_varianta);

        /// <summary>Metoda, ktera uloží data verze</summary>
        /// <param name="retezec"></param>
        void Save_HGM_FinPlanVersion_data(SharedDTO.Result retezec);

        /// <summary>Metoda, ktera obnoví verzi HGM</summary>
        string Obnov_Verzi_HGM(int kodVarinaty, int kodVerze);

        #endregion Nově

        /// <summary>
        /// Changes how the financial plan is rounded for the variant.
        /// </summary>
        void ZmenTypZaokrouhleniFP(int typ, int kVarianta);

        /// <summary>Metoda, ktera nacte data pro HGM ve variantní větvi</summary>
        /// <param name="k_varianta">- kód aktualni varianty</param>
        SharedDTO.HGMResult Get_HGM_Data(int k_varianta);

        /// <summary>Metoda, ktera zkontroluje změny v databázi</summary>
        /// <param name="razitka">seznam razitek</param>
        SharedDTO.Result_HGM_CheckDBChanges HGM_CheckDBChanges(List<SharedDTO.HGMErrWarnControlClass> razitka, int k_varianta);

        /// <summary>Metoda provede ulození dat HGM</summary>        
        SharedDTO.Result_HGM Save_HGM_Data(SharedDTO.PripravaSaveParam parametry);

        /// <summary>Metoda provede změnu typu zobrazení činnosti</summary>
        /// <param name="k_rstrom_var">pk činnosti</param>
        /// <param name="k_var">variantní větev</param>
        /// <param name="zobrazeni">typ zobrazení činnosti</param>        
        SharedDTO.Result_HGM Set_HGM_TypZobrazeni(int k_rstrom_var, int k_var, byte zobrazeni);

        /// <summary>Metoda provede změnu fáze činnosti</summary>
        /// <param name="k_rstrom_var">pk činnosti</param>        
        /// <param name="faze"> </param>        
        SharedDTO.Result_HGM Set_HGM_Faze(int k_rstrom_var, byte faze);

        /// <summary>Metoda, ktera nastaví datum aktualizace varianty</summary>
        /// <param name="kodVariany"></param>
        /// <param name="datum"></param>
        void Set_Varianta_DatumAktualizace(int kodVariany, System.DateTime? datum);

        /// <summary>
        /// Finds the first break for the weekday and the length.
        /// </summary>
        SharedDTO.Ciselnik_Preruseni_Det_Dto VratPrvniPreruseniPodleDnuVTydnu(int weekday, int trvani);

        /// <summary>
        /// Same lookup by date parts and name; null date parts are allowed.
        /// </summary>
        SharedDTO.Ciselnik_Preruseni_Det_Dto VratPrvniPreruseniPodleDatumuNazvu(int? den, int? mesic, int? rok, int trvani, string nazev);

        /// <summary>
        /// Same lookup by date parts alone.
        /// </summary>
        SharedDTO.Ciselnik_Preruseni_Det_Dto VratPrvniPreruseniPodleDatumu(int? den, int? mesic, int? rok, int trvani);

        /// <summary>
        /// Provede vraceni vsech svatku z ciselniku svatku
        /// </summary>
        /// <returns></returns>        
        List<SharedDTO.Ciselnik_Svatky_Dto> VratCiselnikSvatku();

        /// <summary>
        /// Lists the saved versions of the variant's financial plan.
        /// </summary>
        List<SharedDTO.HGMFinPlanVerze> VratSeznamVerziFinPlanu(int kodVarianty);

        /// <summary>
        /// Returns the rows of one financial plan.
        /// </summary>
        List<SharedDTO.HGMFinPlanData> VratDataFinPlanu(int kodFinPlanu);

        /// <summary>
        /// Deletes the listed versions and updates the rest; returns whether it succeeded.
        /// </summary>
        bool UlozVerzeHGM(List<int> listSmaz, List<SharedDTO.VerzeHGM> listUpdate);

        #region
        /// <summary>
        /// Gets the XML from XC4 object.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="Error">The error.</param>
        /// <returns></returns>
        byte[] GetXMLFromXC4(byte[] data, out string Error);

        #endregion

    }
}
