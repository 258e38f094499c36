/*
 * Declares the operations on one opened Zakazka and extends IPrvek, so an instance can go wherever
 * ImodulAspe expects an IPrvek, such as VratDolniStrukturu. The record exposes the read-only
 * KodVety, Znacka and TypStav. Its variants are reachable as integer codes, as IVarianta objects
 * or through the current variant. Writes go through the SaveUdaje overloads and NovaVarianta.
 * NovaVarianta shares the CSaveMultiPriprava batch type with ImodulAspe.SaveMulti.
 */
using System;
using System.Data;
using AspeSdilene.Struct;
using AspeShared;
using AspeSdilene.Enums;

namespace AspeServer.Interface
{
    public interface IZakazka : IPrvek
    {
        int KodVety { get; }
        string Znacka { get; }

        DataSet ProvedPrikazVracejiciData(string sql);

        bool SaveUdaje(ref DataSet dsSave, DataTable dtUcastnikySdruzeni, DataTable dtBankovniSpojeni);

        bool MaHlavniVariantaZpneboFA();
        string VratPopisUzlu();

        int PocetVariant();

        int[] VratKodyVariant();

        IVarianta[] VratVsechnyVarianty();

        string VratPopisDoStromu();

        DataSet VratNDSvpredcasom();

        /// <summary>
        /// The two Delete overloads differ only by the added mazaniArchiv flag, and both report
        /// their outcome as a bool.
        /// </summary>
        bool Delete(bool boolZahajitVlastniTransakci, bool vcetneVzorcu);

        bool Delete(bool boolZahajitVlastniTransakci, bool vcetneVzorcu, bool mazaniArchiv);

        /// <summary>
        /// MultiData is passed by ref, so the implementation may replace the caller's batch object
        /// and not only fill it.
        /// </summary>
        IVarianta NovaVarianta(DataSet dsUdaje, ref CSaveMultiPriprava MultiData, bool boolZalozitNovouTransakci);

        Byte[] VratRazitko();

        bool SaveUdaje(ref DataSet dsSave);

        //výpočet sazeb
        double[] VratSazby();

        Zakazky_typ_stav TypStav { get; }

        void NastavAktualniVariantu(int iKodVarianty, bool boolZalozitNovouTransakci);

        void NastavVELNEVIOExterniID(string externiID);

        IVarianta VratAktualniVariantu();

        void ExportXML();

        object VratVlastnost(string poleTab);

        string DorrivoVratCisloZakazkyProTisk();

        void UdelejZRealizovaneNabidku();

        bool MaRealizovanaViteznouVar();

        bool MaRealizovanaZaznamZmenAktivit();

        void SmazNaZakZmenyAktivit();

        void NastavFaziStavby(Zakazky_typ_stav typ_stav, bool TELDAREL_vpredcasom);

        DataSet VratDataProNastaveniTU();

        DataSet NastavTU(int kVar, DateTime TU);

        DataTable VratStavPripravyTELDAREL();

        void aktualizaceTELDARELMilniky(DataTable tabZmen, System.Collections.ArrayList kodyKeSmazani, int kodZakazky);

        Byte[] VratRazitkoNDSpriprava(object _kod);

        DataSet VratPolozkyDod();

        void AktualizujPolozkyDod(DataSet ds);

        bool JeSpravce(int kod_uzivatele);

        DataSet VratHistoriiOdeslaniKeKontrole();

        void AktualizujPoKOpirovaniDoKontrolneDB(int kod_akt_uzivatele);

        bool maZakazkaNaplanovaneInvestice();
    }
}
