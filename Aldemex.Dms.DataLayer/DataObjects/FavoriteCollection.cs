using System.Data;

using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.DataLayer.DataAccess;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    /// <summary>
    /// Kolekce zástupců adresářů - oblíbených.
    /// </summary>
    public class FavoriteCollection : DataCollectionBase<FavoriteDto>
    {
        #region -- Ctors --
        /// <summary>
        /// Ctor
        /// </summary>
        private FavoriteCollection() : base() { }    // privátní ctor
        #endregion

        #region -- Metody statické --

        #region -- Načítání --
        /// <summary>
        /// Načte seznam oblíbených adresářů.
        /// </summary>
        /// <param name="callerCode">Kód uživatele, pro kterého se kolekce oblíbených načítá.</param>
        /// <param name="connectionString">Connection string.</param>
        /// <returns>Vrací novou kolekci obbíbených zástupců.</returns>
        public static FavoriteCollection Get(int callerCode, string connectionString)
        {
            // Loads only the favourites of the given user; the connection is closed before the
            // collection is returned.
            FavoriteCollection favorites = new FavoriteCollection();    // vlastní kolekce
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                DataSet ds = da.FavoritesGet(callerCode);       // zavoláme data access objekt a získáme data
                favorites.DtoList = DtoHelper.CreateFavoriteDtoList(ds);   // naplním datovy list kolekce
            }
            return favorites;
        }
        #endregion
        #endregion
    }
}
