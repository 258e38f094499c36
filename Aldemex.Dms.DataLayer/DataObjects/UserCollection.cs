using System.Data;

using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.DataLayer.DataAccess;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    /// <summary>
    /// Kolekce uživatelů.
    /// </summary>
    public class UserCollection : DataCollectionBase<UserDto>
    {
        #region -- Ctors --

        /// <summary>
        /// Ctor
        /// </summary>
        private UserCollection() : base() { }    // privátní ctor

        #endregion

        #region -- Metody statické --

        #region -- Získání --

        /// <summary>
        /// Načte celý seznam uživatelů.
        /// </summary>
        /// <param name="connectionString">Connection string.</param>
        /// <returns>Vrací nově vytvořenou kolekci uživatelů.</returns>
        public static UserCollection Get(string connectionString)
        {
            // Loads the whole user list; the data access is disposed before the collection is
            // returned.
            UserCollection users = new UserCollection();    // vlastní kolekce

            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                DataSet ds = da.UsersGet();         // zavoláme data access objekt a získáme data
                users.DtoList = DtoHelper.CreateUserDtoList(ds);   // naplním datovy list kolekce
            }
            return users;
        }
        #endregion
        #endregion

    }
}
