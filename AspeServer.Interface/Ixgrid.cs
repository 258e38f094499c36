/*
 * Declares the server side of a grid component: its appearance, its rows for a NastaveniGridu
 * setting either whole or one page at a time (start, page_count, count), a row's position found by
 * column value, and the name of the key column.
 */
using System.Data;
using AspeServer.Interface.SharedDTO;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeServer.Interface
{
    /// <summary>
    /// Rozhraní pro zprostředkování funkcí komponenty xgrid
    /// </summary>
    public interface Ixgrid
    {
        #region Metody
        #region NOVY PRISTUP 
        VzhledGridu VratVzhled();
        DataSet VratData(NastaveniGridu nastaveni);
        DataSet VratData(int start, int page_count, int count, NastaveniGridu nastaveni);
        int VratPoziciPolozkyVTabulce(string sloupec, string polozka, NastaveniGridu nastaveni);
        string PrimaryKey { get; }
        #endregion
        #endregion
    }
}
