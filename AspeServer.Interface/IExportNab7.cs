using System.Collections;
using System.Data;

namespace AspeServer.Interface
{
    /// <summary>
    /// Prepares data for export: jobs, their variants and objects.
    /// </summary>
    public interface IExportNab7
    {
        /// <summary>
        /// Funkce vytvori dataset k exportovani
        /// </summary>
        /// <param name="kodZakazky"></param>
        /// <param name="kodVarianty"></param>
        /// <param name="zvoleneObjekty"></param>
        /// <returns></returns>
        DataSet VratDSProExport(int kodZakazky, int kodVarianty, ArrayList zvoleneObjekty);

        /// <summary>
        /// Funkce vraci seznam zakazek v databazi
        /// </summary>
        /// <returns></returns>
        DataSet VratSeznamZakazek();

        /// <summary>
        /// Funkce vraci seznam variant v zakazce
        /// </summary>
        DataSet VratSeznamVariant(int kodZakazky);

        /// <summary>
        /// Funkce vraci strukturu predchudcu od aktualni pozice.
        /// </summary>
        /// <param name="kodPolozky">kod aktualni polozky</param>
        /// <param name="kodVarianty">kod varianty</param>
        /// <returns></returns>
        DataSet VratStrukturuPredchudcu(int kodPolozky, int kodVarianty);

        /// <summary>
        /// Funkce vrati znacku varianty
        /// </summary>
        string VratZnackuVarianty(int kod_v);

        /// <summary>
        /// Vrati tabulku objektu varianty
        /// </summary>        
        DataTable VratObjektyVarianty(int k_varianta);
    }
}
