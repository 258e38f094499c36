using System;
using System.Data;
using AspeSdilene.Struct;

namespace AspeServer.Interface
{
    /// <summary>
    /// Verification protocol (ZP): it holds drawn items, a cancel state and a row stamp.
    /// </summary>
    public interface IZjistovaciProtokol
    {
        int KodVety { get; }

        string VratPopisUzlu();

        /// <summary>
        /// Unlike IZakazka.SaveUdaje, the DataSet is not passed by ref, so the caller keeps its own
        /// copy.
        /// </summary>
        bool SaveUdaje(DataSet _dsUdaje);

        byte[] VratRazitko();

        IPolozkaZP VytvorNovouPolozkuZP(DataSet dsZakladaciUdaje);

        IPolozkaZP[] VratVsechnyCerpanePolozky();

        DataSet VratKodyCerpanychPolozek();

        /// <summary>
        /// Switches the protocol to the cancelled state; JeStornoZP reports that state.
        /// </summary>
        bool AktivovatStornoZP();

        bool JeStornoZP();

        bool MuzuEditovat();

        decimal[] VratCerpaniNaPoloz();

        decimal vratProvedenoZP();

        DataSet udajeZP();

        object VratVlastnost(string poleTab);

        /// <summary>
        /// decProcento is applied to each item's total quantity. boolPrepisovatJizCerpane decides
        /// whether items that already have a drawn quantity are overwritten too.
        /// </summary>
        void NastavProcentoPodiluCerpMnozstviNaCelovem(decimal decProcento, bool boolPrepisovatJizCerpane);

        /// <summary>
        /// Vrátí kódy polooček ZP, které se odvozují od dodatku (typicky zjisťovací protokoly
        /// vytvořené na základě dodatku méněpráce/vícepráce
        /// </summary>
        /// <param name="dsDodatky"> vrací dataset s kódy dodatků</param>
        /// <returns> true, pokud k_dodatek byl v ZP nalezen</returns>
        bool VratKodyPolozekZPpodleDodatku(out DataSet dsDodatky);

        /// <summary>
        /// The result comes only through the out parameter, so the caller always receives a DataSet
        /// reference.
        /// </summary>
        void VratKodyPolozekZPpodleZapocitatelne(out DataSet dsPolozky);

        /// <summary>
        /// Vrátí typ ZP podle odvození od dodatku (DOD_C_TYP)
        /// </summary>
        int VratTypZP();

        DataSet PridejDalsiSloupce_dsSubd(DataSet ds);

        /// <summary>
        /// Gathers data for a valorization protocol over the period datOD to datDO for one
        /// investor; prenes_DPH is a byte flag, not a bool.
        /// </summary>
        DataSet VratDataProVytvoreniValorizacnehoZP(int cislo_varianty, DateTime datOD, DateTime datDO, int k_investor, byte prenes_DPH, bool nerozlInv);

        bool PreneseniDPH(int kodInv, int kodDod);

        /// <summary>
        /// Vrátí vykázané období z valorizačního ZP. V opačném případě vrací null.
        /// </summary>
        DateTime[] VratObdobiZP();

        void PrepoctiPozastavkuValorizaciZP();

        object SchaleniZP();
    }
}
