/*
 * Data contract for the Subdodavky KV control: everything in IKV_Control_Data plus setup from a
 * C_KV_SEZNAM code, a variant code and a creation flag. It also adds reloading after a drop-down
 * save and reading or setting supplier and partner codes as object.
 */
namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele
{
    public interface IKV_Control_Data_Subdodavky : AspeClient.modulAspe.UzitecneTridy.KVSR.IKV_Control_Data, AspeClient.modulAspe.UzitecneTridy.KVSR.IKVSR_Control_Data
    {
        void DoplnDoGriduOdhadovaneCeny();
        void InitData(int iKod_do_C_KV_SEZNAM, int iKodVarianty, bool boolJeToZakladani);
        void ReinitAfterSaveInDropDown();
        void ReinitAfterSaveInDropDown(bool ProvedNovyLoad);
        void NastavKodDodavateleAPartnera(object KodDodavatele, object KodPartnera);
        object VratKodDodavatele();
        object VratKodPartnera();
    }
}
