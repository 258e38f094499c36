/*
 * Contracts between tree-editing controls and the objects that feed them, plus column-index enums
 * for the KV and SR grids. IKVSR_Control_Data carries the shared operations: tree data, formula
 * change with its coefficient table, edit permission per row and column, save, and drop-down
 * setup. IKV_Control_Data and ISR_Control_Data add price access typed to their own dataset and
 * differ in how a price change is reported.
 */
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
namespace AspeClient.modulAspe.UzitecneTridy.KVSR
{
    public interface IKVSR_Control_Data
    {
        KVSR_Dataset VratDataStromu();
        void OsetritZmenuVzorce(int iKodVzorce, string novyVzorec, System.Collections.Hashtable tableKoef);
        bool JePovolenaEditace(int iKodRadku, int iIndexSloupce);
        System.Data.DataSet SaveData();
        void InicializujDropDownForm(int iKodRadku, int iIndexSloupce, AspeClient.modulAspe.UzitecneTridy.DropDownFormInKV.DropDownFormInKV dropik, int iKodVzorce);
    }

    public interface IKV_Control_Data : IKVSR_Control_Data
    {
        KV_Dataset VratAktualniCeny();
        System.Data.DataTable VratStrukturuObjektu();
        void OsetritZmenuCeny(int kodRadku, decimal NovaCena);
    }

    public interface IKV_Control_Pro_DropDown
    {
        void ReinitAfterSaveInDropDown();
        System.Data.DataSet VratDatasetAllKoef();
        void ZajistiPrepocetMezisouctu();
    }

    public interface ISR_Control_Data : IKVSR_Control_Data
    {
        SR_Dataset VratAktualniCeny();
        /// <summary>
        /// Unlike the KV version, the SR price change also names the column, because an SR row has
        /// several price columns in SloupceSR_Ext.
        /// </summary>
        void OsetritZmenuCeny(int iKodRadku, decimal decNoveCena, SloupceSR_Ext sloupecStromu);
    }

    /// <summary>
    /// Shares indices 0 to 3 with SloupceKV_Ext and adds a second price column, CENA2, at 4.
    /// </summary>
    public enum SloupceKVRek_Ext
    {
        Znacka = 0,
        InfoCislo = 1,
        Vzorec = 2,
        CENA = 3,
        CENA2 = 4
    }

    public enum SloupceKV_Ext
    {
        Znacka = 0,
        InfoCislo = 1,
        Vzorec = 2,
        CENA = 3,
        // jmeno sloupce s editovatelnou cenou v KVSR_Control_Skelet (SloupceKV_Ext)
        _Editovatelne_ObecneCislo = CENA
    }

    /// <summary>
    /// Its three columns use the same indices 0 to 2 as the KV and SR enums.
    /// </summary>
    public enum SloupceListu
    {
        Znacka = 0,
        InfoCislo = 1,
        Vzorec = 2
    }

    /// <summary>
    /// No member has the value 3. Each alias below shares its number with a base member, so a
    /// switch cannot list both Oc and OC_mena, and ToString on such a value returns only one of the
    /// names.
    /// </summary>
    public enum SloupceSR_Ext
    {
        Znacka = 0,
        InfoCislo = 1,
        Vzorec = 2,
        OC_mena = 4,
        OC = 5,
        Marze = 6,
        NC = 7,
        Zaklad1 = 8,
        Zaklad2 = 9,
        Zaklad3 = 10,
        // jmena sloupcu cen v KVSR_Control_Skelet: sest cen, ktere dataSR.OsetritZmenuCeny prepocita, a marze
        CenaGB_ObecneCislo = OC_mena,
        CenaTV_ObecneCislo = OC,
        ZanikloGB_ObecneCislo = NC,
        ZanikloTV_ObecneCislo = Zaklad1,
        MnClenDoSlozkyGBADoplTextZakazky_ObeceneCislo = Zaklad2,
        MnClenDoSlozkyTVADoplTextZakazky_ObeceneCislo = Zaklad3,
        CenaGB_Editovatelne = Marze,
        // jmena sloupcu v 029 (ObjDataSR.OsetritZmenuCeny): Oc -> OC_mena, Oc_SR_D -> OC, Zaklad -> NC,
        // ZakladPrace -> Zaklad2, ZakladMech -> Zaklad3; SA a C jsou zbyvajici dva sloupce cen v poradi sloupcu
        Oc = OC_mena,
        Oc_SR_D = OC,
        Zaklad = NC,
        SA = Marze,
        C = Zaklad1,
        ZakladPrace = Zaklad2,
        ZakladMech = Zaklad3
    }

    /// <summary>
    /// NormalniVzorec equals VzorecSeZnackami (0), so code cannot tell these two modes apart by
    /// value.
    /// </summary>
    public enum TypEdituVzorce
    {
        VzorecSeZnackami = 0,
        VzorecSCisly = 1,
        // používá klient (021, 029): režimy editace vzorce, které enum neměl
        NormalniVzorec = VzorecSeZnackami,
        EditKV = 2,
        RozpocetObjekt = 3,
        DropDownForm = 4,
        ObecnaTabulka = 5,
        UpravaSOUP = 6,
        EditaceVDialoguVybaveno = 7,
    }

    public enum TypKVneboSR
    {
        RezimKV = 0,
        RezimSR = 1,
        KV = RezimKV,
        SR = RezimSR
    }
}
