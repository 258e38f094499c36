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

    /// <summary>
    /// VratAktualniCeny here differs from the ISR_Control_Data version only in its return type. A
    /// class implementing both needs an explicit implementation for at least one of them.
    /// </summary>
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
        void OsetritZmenuCeny(int iKodRadku, decimal decNoveCena, SloupceSR_Ext sloupecStromu);
    }

    /// <summary>
    /// Values 0–3 match SloupceKV_Ext, and CENA2 adds a fifth column.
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
        CENA = 3
    }

    public enum SloupceListu
    {
        Znacka = 0,
        InfoCislo = 1,
        Vzorec = 2
    }

    /// <summary>
    /// Value 3 is skipped, so casting column index 3 gives an unnamed value.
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
        Zaklad3 = 10
    }

    public enum TypEdituVzorce
    {
        VzorecSeZnackami = 0,
        VzorecSCisly = 1
    }

    public enum TypKVneboSR
    {
        RezimKV = 0,
        RezimSR = 1
    }
}
