using System.Data;

using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.DataLayer.DataAccess;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    /// <summary>
    /// Kolekce adresářů, v podstatě naplněná ze stored procedures dms_Directories nebo dms_DirectorySearch.
    /// </summary>
    public class DirectoryCollection : DataCollectionBase<DirectoryRowDto>
    {
        #region -- Ctors --

        /// <summary>
        /// Ctor
        /// </summary>
        private DirectoryCollection() : base() { }    // privátní ctor

        #endregion

        #region -- Metody static --

        #region -- Načítání --

        /// <summary>
        /// Načte seznam adresářů mnou povolených.
        /// </summary>
        /// <param name="callerCode"></param>
        /// <param name="connectionString">Connecitin string</param>
        /// <returns>Nově vytvořená kolekce adresářů.</returns>
        public static DirectoryCollection Get(int callerCode, string connectionString)
        {
            // By default, directories marked as excluded are left out.
            return Get(callerCode, false, connectionString);
        }

        /// <summary>
        /// Načte seznam adresářů mnou povolených.
        /// </summary>
        /// <param name="callerCode"></param>
        /// <param name="showExcluded"></param>
        /// <param name="connectionString">Connecitin string</param>
        /// <returns>Nově vytvořená kolekce adresářů.</returns>
        public static DirectoryCollection Get(int callerCode, bool showExcluded, string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return Get(callerCode, showExcluded, da);
            }
        }

        /// <summary>
        /// Načte celou adresářovu strukturu a stará se o autorizace.
        /// </summary>
        /// <param name="callerCode">Kód uživatele, který si volá tuto metodu.</param>
        /// <param name="showExcluded">Určuje, jestli se mají zobrazit i adresáře <c>Directory.IsUsed = false</c></param>
        /// <returns>Nově vytvořená kolekce adresářů.</returns>
        internal static DirectoryCollection Get(int callerCode, bool showExcluded, DmsDataAccess da)
        {
            DirectoryCollection directoryList = new DirectoryCollection();
            DataSet ds = da.DirectoriesGet(callerCode, showExcluded);
            directoryList.DtoList = DtoHelper.CreateDirectoryRowDtoList(ds);
            return directoryList;
        }

        #endregion
        #endregion
    }
}
