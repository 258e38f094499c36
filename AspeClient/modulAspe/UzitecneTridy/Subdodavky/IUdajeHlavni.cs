/*
 * Contract through which Subdodavky components read the item they belong to: start and end dates,
 * the OC, OC_KV and NC amounts, codes of variant, object, tree node and predecessor, and edit
 * permissions. It also lets them report changes back and share the coefficient datasets, kept as a
 * save copy and an original.
 */
namespace AspeClient.modulAspe.UzitecneTridy.Subdodavky
{
    public interface IUdajeHlavni
    {
        System.DateTime Zahajeni { get; }
        System.DateTime Dokonceni { get; }
        decimal decOC { get; }
        decimal decOC_KV { get; }
        decimal decNC { get; }
        bool boolVracetZMezisouctuBezPrepoctu { get; }
        int VratKodVarianty();
        object VratKodObjektu();
        int VratKodDoC_KV_Seznam();
        void AktivujJeZmenaProSave(bool boolJeZmena);
        bool VratJePovolenaEditaceSubdodavek();
        bool VratJePovolenaEditaceKrivky();
        bool VratBoolJeFiktivni();
        System.Data.DataSet NactiSubodavkyVP();
        object VratKodProvadi();
        void Vrat_Dodvatele_KtypPKV(out object k_typ_pkv, out object k_dodavatel);
        void OsetriZmenuV_KV_SR_Udaje();
        object VratKodPredchudceStrom();
        object VratKodStrom();
        void VratKodyPredchudce(out object kod, out object k_predch);
        System.Data.DataTable VratTabulkuStruktury();
        System.Data.DataSet VratAllKoef();
        /// <summary>
        /// The ref overload lets the implementation fill or replace the caller's dataset variable
        /// instead of returning one.
        /// </summary>
        void VratAllKoef(ref System.Data.DataSet dsKoef);
        System.Windows.Forms.DialogResult SaveProAllKoef(bool boolVznestDotazNaSave);
        bool NovaPolozka { get; }
        System.Data.DataSet _dsAllKoef_Save { get; }
        System.Data.DataSet _dsAllKoef_Puvodni { get; }
        System.Data.DataSet _dsMeziSoucty { get; }
        void OsetriZmenuCeny();
        AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.ucDodavateleSplit VratUcDodavatele();
        AspeSdilene.Enums.TYP_UZLU JakyJeMujPrvek { get; }
        bool boolProvestPriNacteniSavePrepoctu { set; }
        AspeServer.Interface.IPrvek VratAktualniPrvek();
        AspeServer.Interface.IPrvek VratAktualniVariantu();
        void AktivujJeZmena(bool boolAktivovat);
    }

    /// <summary>
    /// Column indices of the Subdodavky grid, numbered from 0; Zahajeni and Dokonceni are columns 3
    /// and 4.
    /// </summary>
    public enum sloupceFlexSubd
    {
        Dodavatel = 0,
        JC = 1,
        Procento = 2,
        Zahajeni = 3,
        Dokonceni = 4
    }
}
