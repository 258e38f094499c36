using System.Collections;
using System.Data;

namespace AspeServer.Interface
{
    /// <summary>
    /// Pomocne metody pro serverove importy.
    /// </summary>
    public interface IImportHelper
    {
        /// <summary>
        /// Aktualizuje vety
        /// </summary>
        /// <param name="ds_hodnoty"></param>
        /// <param name="NovaTransakce"></param>
        void AktualizujVety(DataSet ds_hodnoty, bool NovaTransakce);
        /// <summary>
        /// Zalozi novou vetu
        /// </summary>
        /// <param name="ds_hodnoty"></param>
        /// <param name="NovaTransakce"></param>
        int[][] ZalozNovouVetu(DataSet ds_hodnoty, bool NovaTransakce);

        
        /// <summary>
        /// Zalozi nove vety s relaci
        /// </summary>
        /// <param name="ds_hodnoty"></param>
        /// <param name="NovaTransakce"></param>
        int[][] ZalozNoveVetySRelaci(DataSet ds_hodnoty, bool NovaTransakce);        
        
        /// <summary>
        /// Metoda pro ulozeni noveho radku v tabulce.
        /// </summary>
        /// <param name="dv">DataView</param>
        int[] ZalozNovouVetu(DataView dv, bool NovaTransakce);

        /// <summary>
        /// Vrati data tabulky
        /// </summary>
        /// <param name="nazev_tabulky"></param>
        /// <param name="pole"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        DataSet VratDataTabulky(string nazev_tabulky, string[] pole, string where);
        /// <summary>
        /// Returns a row with the table's default values.
        /// </summary>
        DataSet VytvorDefaultniVetu(string nazev_tabulky);
        /// <summary>
        /// Reads one value; the table name and condition go into the query as text, so they must be
        /// built on the server.
        /// </summary>
        object VratHodnotu(string pole, string tabulka, string podminka);
        /// <summary>
        /// Deletes the rows listed in the DataSet.
        /// </summary>
        void SmazVety(DataSet ds_vety);
        /// <summary>
        /// Returns a new tree code; the overload shifts it by the offset given.
        /// </summary>
        int NovyKod_RStrom();
        int NovyKod_RStrom(int posun);

        /// <summary>
        /// Returns the import options; the overloads filter by state or by mark.
        /// </summary>
        DataSet VratDSVolebImportu();
        DataSet VratDSVolebImportuNabid();
        DataSet VratDSVolebImportuNabid(int typ_stav);
        DataSet VratDSVolebImportuClenskeMn(string znacka);
        /// <summary>
        /// Returns the data for importing classifications.
        /// </summary>
        DataSet VratDataProImportZatrideni();

        /// <summary>
        /// Metoda vrati ceny pro oceneni z Excelu
        /// </summary>
        /// <param name="dtParam"></param>
        /// <param name="kodVar"></param>
        /// <param name="typTransakce"></param>
        DataSet VratCenyProOceneniExcel(DataTable dtParam, int kodVar, int typTransakce);

        /// <summary>
        /// Získá seznam uzitych typu pkv v dane kalkulaci.
        /// </summary>
        /// <param name="k_kv"></param>
        /// <returns></returns>
        SortedList PouzitePKV(int k_kv);
        
        /// <summary>
        /// Zacne transakci.
        /// </summary>
        void ZacniTransakci();

        /// <summary>
        /// Zrusi transakci.
        /// </summary>
        void ZrusTransakci();
        /// <summary>
        /// Confirms the transaction begun by ZacniTransakci; ZrusTransakci rolls it back.
        /// </summary>
        void PotvrdTransakci();

        /// <summary>
        /// Metoda vrací kod subdodavky zakazky.
        /// </summary>
        /// <param name="kodVar"></param>
        /// <param name="kodTypPKV"></param>
        int VratKodZakSubd(int kodVar, int kodTypPKV);

        /// <summary>
        /// Metoda vrací kod subdodavky etapy.
        /// </summary>
        /// <param name="kodEta"></param>
        /// <param name="kodTypPKV"></param>
        int VratKodEtaSubd(int kodEta, int kodTypPKV);

        /// <summary>
        /// Runs the given command text against the named table.
        /// </summary>
        void ProvedObecnyPrikaz(string prikaz, string nazev_tabulky);

        /// <summary>
        /// Metoda zapisuje data PR.
        /// </summary>
        void ZapisDataPR(DataSet ds_PR, DataSet ds_DodatkMnozstvi);

        /// <summary>
        /// Runs the given command text and returns the rows it selects.
        /// </summary>
        DataSet ProvedPrikazVracejiciData(string prikaz);
        /// <summary>
        /// Returns the import options for variants in the given state.
        /// </summary>
        DataSet VratDSVolebImportuVar(int typ_stav);
    }
}
