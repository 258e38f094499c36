/*
 * Declares the offers contract: criteria kept as DataTables, loading and preparing offer data as
 * DataSets, deletion and many read-only lookups per variant code. Several methods take a working
 * DataSet from the caller and return a changed or new one, so the caller holds that state between
 * calls.
 */
using System;

using AspeServer;
using System.Data;
using System.Collections;

namespace AspeServer.Interface
{
    public interface ImodulNabidky
    {
        /// <summary>
        /// Takes the rows to delete and the new rows as two separate tables and returns a table.
        /// </summary>
        System.Data.DataTable AktualizujKriteria(System.Data.DataTable toDelDT, System.Data.DataTable newDT);
        Boolean SmazKriterium(int kod);
        System.Data.DataTable UlozKriterium(int kod, string znacka, string nazev);
        System.Data.DataTable VytvorKriterium(string znacka, string nazev);
        System.Data.DataTable Vrat_c_kriteria();

        DataSet VratDataSoutez(int k_varianta);
        void NahrajData(DataSet _mainDS, DataTable zmeny);
        /// <summary>
        /// Overload of the line above without the table of changes.
        /// </summary>
        void NahrajData(DataSet _mainDS);
        DataSet PripravData(string podminka, DataSet _mainDS);
       
        void AktualizujVety(DataTable s_kriteria_body, DataSet _complete, Int32 pracovnik);
        void SmazData(DataSet smazat);
        /// <summary>
        /// The second flag says whether the method uses its own transaction; the contract does not
        /// say what happens when it is false.
        /// </summary>
        Boolean SmazCelouNabidku(int iKod_n_zakazky_var, Boolean PouzijVlastniTransakci);
        DataSet VratDataSehrani(int k_varianta);
        DataTable VratCenyDod(Int32 inv_varianta, Int32 dod_var);
        Int32 VratUzelVarianta(Int32 k_varianta);
        DataTable VratObjektyVarianty(Int32 k_varianta);
        DataSet VratDataNaKontrolu(ArrayList objekty, ArrayList varianty, Boolean trid, Boolean KontrolovatVariantu);
        DataTable VratDataSehraniNabidky(Int32 k_varianta);
        DataSet VratDataNaZaokrouhleni(int kodZak);
        /// <summary>
        /// Takes a row collection and a table, then eight strings that are matched by position, and
        /// a sort flag.
        /// </summary>
        DataTable VratDataInvestor(DataRowCollection rows, DataTable invDT, string oZnacka, string oNazev, string oNazevPar, string oKod, string sdKod, string sdZnacka, string sdNazev, bool trid);
        DataSet VratObjektovouSkladbu(Int32 k_varianta);
        DataTable VratdataSehranychNabidek(int kodVarianty);
        void UlozDataNabidky(String poznamka, int kodNab);
        string VratZnackuMenaVarianty(Int32 kodVarianty);
        String VratZnackuVarianty(Int32 kod_v);
        DataTable VratKodyZamenImpv7b(Int32 k_var);
        Ixgrid VratIXGridSehraniNabidek(int varianta, bool sehrani);
    }
}
