/*
 * Wraps one database connection and turns each call into a stored-procedure run or a short inline
 * SQL query, returning DataSets, single rows, booleans or counts. Nearly every method builds an
 * array of provider-specific parameters with DbFactoryHelper, using
 * ConnectionSettings.ProviderName, and passes them to DatabaseConnector. Afterwards it renames the
 * returned tables by position to the public name constants, so callers can look tables up by name
 * instead of by index. That renaming depends on each procedure returning its result sets in the
 * exact order listed, so reordering a procedure's SELECTs silently mislabels the tables. The
 * UniData insert, update and delete calls all go through one private helper and differ only in the
 * procedure they name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Aldemex.DbConnector;
using System.Xml.Serialization;
using Aldemex.Dms.Shared;
using Aldemex.Dms.Shared.DataTransferObjects.RestApi;

namespace Aldemex.Dms.DataLayer.DataAccess
{
    /// <summary>
    /// Members used below without a declaration here (DatabaseConnector, ConnectionSettings,
    /// ProviderName) are inherited from DataAccessBase; the private constructor means instances are
    /// obtained through CreateDataAccess.
    /// </summary>
    public class DmsDataAccess : DataAccessBase
    {
        #region table names
        /// <summary>
        /// These constants become DataTable.TableName values after a call, and consumers index
        /// tables by them, so changing a value changes the key every caller looks up; note the
        /// one-letter differences such as "directory" (a single directory header) versus
        /// "directories" (directory rows) and "document" versus "documents".
        /// </summary>
        public const string DirectoryTableName = "directory";
        /// <summary>
        /// Used as a table name for the result of DirectoryExternalIDListGet, not as a column name.
        /// </summary>
        public const string externiID = "externiID";
        /// <summary>
        /// Names the first result set of DirectoryContentSearch, which comes before the directory
        /// and row tables.
        /// </summary>
        public const string IsFullText = "IsFullText";
        
        public const string DirectoryRightsTableName = "directory_rights";
        public const string DirectoryInheritedRightsTableName = "directory_rights_inherited";
        public const string DirectoryRowsTableName = "directories";
        public const string DocumentsTableName = "document";
        public const string PreviewVersionTableName = "version";
        public const string VersionsTableName = "versions";
        public const string TypesTableName = "types";
        public const string DocFiltersTableName = "filters";
        public const string PropertiesTableName = "properties";
        public const string PropValuesTableName = "prop_values";
        public const string SignaturesTableName = "signatures";
        public const string AttributesTableName = "attributes";
        public const string AldemexTablesTableName = "aldemex_tables";
        public const string AdressBook = "adressBook";
        public const string FirmDtoList = "firmDtoList";
        public const string DmsGParam = "g_param";
        public const string VersionAttributesTableName = "version_attributes";
        public const string ExtensionsTableName = "extensions";
        /// <summary>
        /// Table names for the two folder-content lookups in the SendLink region.
        /// </summary>
        public const string ZipDocuments = "dsZipDocuments";
        public const string ZipDirectories = "dsZipDirectories";
        public const string DocumentRightsTableName = "document_rights";
        public const string UsersTableName = "users";
        public const string LinksTableName = "links";
        public const string DocumentRowsTableName = "documents";        
        public const string DirectoryExternalIDs = "external_ids";
        public const string StatisticsTableName = "statistics";
        public const string FavoritesTableName = "favorites";
        public const string LastVisitedTableName = "last_visited";
        public const string MessagesTableName = "messages";
        public const string ExifInfoTableName = "exif_info";
        /// <summary>
        /// Table name given to the single result of DSSZakazkaGet.
        /// </summary>
        public const string DSSZakazka = "DSSZakazkaGet";
        /// <summary>
        /// Table name for the result of CheckDirectoriesDuplicity.
        /// </summary>
        public const string DirectoryDuplicityTableName = "dir_duplicity";
        #endregion

        #region connection values
        /// <summary>
        /// Fixed name under which CreateDataAccess registers the connection string; the name itself
        /// plays no part in the queries.
        /// </summary>
        private const string connectionName = "aldemex";

        /// <summary>
        /// Private, so construction goes through CreateDataAccess, which supplies settings already
        /// carrying the provider name.
        /// </summary>
        private DmsDataAccess(ConnectionStringSettings connectionSettings)
            : base(connectionSettings)
        {
        }

        /// <summary>
        /// Wraps a raw connection string into settings under the fixed name "aldemex", using the
        /// ProviderName exposed by the base class.
        /// </summary>
        internal static DmsDataAccess CreateDataAccess(string connectionString)
        {
            // ProviderName is read from a static method, so it is a static member; because the
            // settings are built with it, ConnectionSettings.ProviderName in every instance method
            // resolves to this same provider.
            ConnectionStringSettings connectionStringSettings = new ConnectionStringSettings(connectionName, connectionString, ProviderName);

            return new DmsDataAccess(connectionStringSettings);
        }

        #endregion

        public DataSet DSSZakazkaGet()
        {
            // The inner join keeps only rows of r_zakazky whose k_var_zakl finds a matching
            // r_zakazky_var.kod; the aliases znacka_v and nazev_v keep the variant columns from
            // clashing with the same-named order columns.
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.Text, "select z.kod, z.znacka, z.nazev, z.k_var_zakl, v.znacka znacka_v, v.nazev nazev_v, v.isprofin, z.razitko from r_zakazky z inner join r_zakazky_var v on z.k_var_zakl = v.kod");

            // The table count check lets an empty result pass through unrenamed instead of
            // throwing on Tables[0].
            if (ds != null && ds.Tables.Count > 0)
                ds.Tables[0].TableName = DSSZakazka;

            return ds;
        }

        /// <summary>
        /// Same as the three-argument overload with excluded items hidden.
        /// </summary>
        public DataSet DirectoryContentGet(int callerCode, int directoryCode)
        {
            return DirectoryContentGet(callerCode, directoryCode, false);
        }

        public DataSet DirectoryContentGet(int callerCode, int directoryCode, bool showExcluded)
        {
            // The parameter name @SHOW_EXLUDED must match the procedure's declared parameter
            // exactly, so it is kept as spelled wherever it appears in this class.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DIRECTORY_CODE", directoryCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@SHOW_EXLUDED", showExcluded)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_directory_content_get", parameters);

            // Only null is tested here, so the procedure is expected to return at least four
            // result sets in the order directory, subdirectory rows, document rows, external ids;
            // fewer would make the indexer throw.
            if (ds != null)
            {
                ds.Tables[0].TableName = DirectoryTableName;
                ds.Tables[1].TableName = DirectoryRowsTableName;
                ds.Tables[2].TableName = DocumentRowsTableName;
                ds.Tables[3].TableName = DirectoryExternalIDs;
            }
            
            return ds;
        }

        #region root_fold

        // vraci seznam pro doplneni strom root_folders do lwc rozhrani
        public DataSet DirectoryExternalIDListGet(int k_directory, int k_uzivatele)
        {
            // Directory and user codes go to the procedure under @K_DIRECTORY and @K_UZIVATEL; the
            // single result table is named by the externiID constant.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@K_DIRECTORY", k_directory),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@K_UZIVATEL", k_uzivatele)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_get_all_externi_id_under_folder", parameters);

            if (ds != null)
            {
                ds.Tables[0].TableName = externiID;
            }

            return ds;
        }

        //nastaveni objectu DSS_OBJEKT
        public void SetOnChildrenIsObjectCategory(int useCode, int? directoryCode, bool state)
        {
            // A null directoryCode is handed to the parameter factory as is; the method returns
            // nothing to the caller, its effect is whatever the procedure changes.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@USER_CODE", useCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DIRECTORY_PARENT_CODE", directoryCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@STATE", state)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_set_dss_objekt_on_children", parameters);
                   
        }      

        #endregion

        public DataSet CheckDirectoriesDuplicity(int callerCode, int directoryCode, string xml)
        {
            // The xml argument carries the batch of proposed names that the procedure checks
            // against the contents of directoryCode.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DIRECTORY_CODE", directoryCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@NEW_NAMES", xml)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_check_directory_duplicity", parameters);

            // Unlike most methods here there is no null check on ds before reading Tables, and the
            // table is renamed only when at least one came back.
            if (ds.Tables.Count > 0)
                ds.Tables[0].TableName = DirectoryDuplicityTableName;

            return ds;            
        }

        public bool CheckDirectoryDuplicity(int parentCode, int kod, string name)
        {
            // A code of 0 returns false straight away without querying the database.
            if (kod == 0)
                return false;

            // Only the name is sent as a parameter; the two integer codes are formatted into the
            // SQL text, which is safe for their type because int.ToString yields digits and a sign
            // only.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@NAME", name ?? string.Empty)
            };

            // ISNULL(k_predch, 0) lets a parentCode of 0 match directories whose parent is NULL,
            // so top-level siblings are compared; kod <> {1} excludes the directory itself, so
            // keeping its own name is not a duplicate; LIKE means % or _ in the name act as
            // wildcards.
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.Text, string.Format("select top 1 1 from dms_directories where ISNULL(k_predch, 0) = {0} and kod <> {1} and nazev like @NAME", parentCode, kod), parameters);

            // Reads the first cell of the first row, or null when no row matched.
            object val = ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;

            // The query selects the literal 1, so any match yields "1" here and the method answers
            // true.
            if (val != null && val.ToString().Equals("1"))
                return true;

            return false;
        }

        public void RestoreDocument(int k_doc, int? k_directory)
        {
            // @K_DIRECTORY starts as DBNull so that a missing directory is sent to the procedure
            // as SQL NULL.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@K_DOC", k_doc),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@K_DIRECTORY", DBNull.Value)
            };

            // Only a supplied directory code replaces the DBNull default.
            if (k_directory.HasValue)
                parameters[1].Value = k_directory.Value;

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_restore_document", parameters);
        }

        /// <summary>
        /// Same as the four-argument overload with excluded items hidden.
        /// </summary>
        public DataSet DirectoryContentSearch(int callerCode, int directoryCode, string filter)
        {
            return DirectoryContentSearch(callerCode, directoryCode, filter, false);
        }

        public DataSet DirectoryContentSearch(int callerCode, int directoryCode, string filter, bool showExcluded)
        {
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DIRECTORY_CODE", directoryCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@FILTER", filter),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@SHOW_EXLUDED", showExcluded)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_directory_content_search", parameters);

            // The search returns its tables in a different order from DirectoryContentGet: a
            // leading full-text flag table, then directory, directory rows and document rows, with
            // no external-id table.
            if (ds != null)
            {
                ds.Tables[0].TableName = IsFullText;
                ds.Tables[1].TableName = DirectoryTableName;
                ds.Tables[2].TableName = DirectoryRowsTableName;
                ds.Tables[3].TableName = DocumentRowsTableName;
            }

            return ds;
        }

        public DataSet DirectoryGet(int callerCode, int? directoryCode)
        {
            // The nullable directory code is passed through DataHelper.Int32ToValue rather than
            // directly.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DIRECTORY_CODE", DataHelper.Int32ToValue(directoryCode))
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_directory_get", parameters);

            // Three tables are expected: the directory, its rights and the users those rights
            // refer to.
            if (ds != null)
            {
                ds.Tables[0].TableName = DirectoryTableName;
                ds.Tables[1].TableName = DirectoryRightsTableName;
                ds.Tables[2].TableName = UsersTableName;
            }

            return ds;
        }

        //uklada vsechny prava pro adresar vcetne poduredu a souboru
        public DataSet SaveDirectoryRightsOnSubDirs(int k_directory, string xml)
        {
            // The rights are passed as one xml string; the returned tables keep whatever names the
            // connector gives them because nothing renames them here.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@K_DIRECTORY", k_directory),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@XML", xml)                
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_save_dir_rights_down", parameters);

            return ds;
        }

        /// <summary>
        /// Same as the two-argument overload with excluded directories hidden.
        /// </summary>
        public DataSet DirectoriesGet(int callerCode)
        {
            return DirectoriesGet(callerCode, false);
        }

        public DataSet DirectoriesGet(int callerCode, bool showExcluded)
        {
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@SHOW_EXLUDED", showExcluded)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_directories_get", parameters);

            // Only the first table is renamed; a non-null result with no tables would throw here.
            if (ds != null)
                ds.Tables[0].TableName = DirectoryRowsTableName;

            return ds;
        }

        public DataSet DocumentGet(int callerCode, int documentCode)
        {
            // Caller and document codes go as separate parameters so the procedure can apply the
            // caller's access to the document.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DOCUMENT_CODE", documentCode)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_document_get", parameters);

            // usp_dms_document_get must return twelve result sets in exactly this order;
            // RADocumentGet relies on the same order, so a change to the procedure affects both
            // methods.
            if (ds != null)
            {
                ds.Tables[0].TableName = DocumentsTableName;
                ds.Tables[1].TableName = VersionsTableName;
                ds.Tables[2].TableName = TypesTableName;
                ds.Tables[3].TableName = PropertiesTableName;
                ds.Tables[4].TableName = PropValuesTableName;
                ds.Tables[5].TableName = SignaturesTableName;
                ds.Tables[6].TableName = VersionAttributesTableName;
                ds.Tables[7].TableName = ExtensionsTableName;
                ds.Tables[8].TableName = DocumentRightsTableName;
                ds.Tables[9].TableName = UsersTableName;
                ds.Tables[10].TableName = LinksTableName;
                ds.Tables[11].TableName = ExifInfoTableName;
            }

            return ds;
        }

        public bool CheckDocumentDuplicity(int directoryCode, int kod, string name)
        {
            // Unlike CheckDirectoryDuplicity there is no short cut for kod 0, so the query always
            // runs.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@NAME", name ?? string.Empty)
            };

            // Without TOP 1 every matching row is returned, but only the first cell is inspected
            // below; ISNULL(k_Directory, 0) lets directoryCode 0 match documents with no
            // directory, and kod <> {1} excludes the document being renamed.
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.Text, string.Format("select 1 from dms_Documents where ISNULL(k_Directory, 0) = {0} and kod <> {1} and nazev like @NAME", directoryCode, kod), parameters);

            object val = ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;

            if (val != null && val.ToString().Equals("1"))
                return true;

            return false;
        }

        public void SaveInternalLWCMessage(string xml)
        {
            // The whole message travels as one xml string in @MsgXML; nothing is returned to the
            // caller.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@MsgXML", xml)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "USP_SAVE_PORTAL_MSG", parameters);
        }   

        /// <summary>
        /// Argument order is versionCode then callerCode, the reverse of most methods here, so
        /// positional calls must take care not to swap them.
        /// </summary>
        public DataSet VersionGet(int versionCode, int callerCode)
        {
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@VERSION_CODE", versionCode)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_version_preview_get", parameters);

            // Two tables: the version preview row and the extensions table used to interpret it.
            if (ds != null)
            {
                ds.Tables[0].TableName = PreviewVersionTableName;
                ds.Tables[1].TableName = ExtensionsTableName;
            }

            return ds;
        }

        public DataSet DocumentRowsGet(int callerCode, string filter, string orderBy, int? page, int? pageSize, int? documentCode)
        {
            // The filter goes through DataHelper.WhereStringToValue, order and paging through
            // their own DataHelper converters, so each optional argument reaches the procedure in
            // the form that helper produces; page and pageSize drive the procedure's paging.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@FILTER_XML", DataHelper.WhereStringToValue(filter)),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@ORDER_BY", DataHelper.StringToValue(orderBy)),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@PAGE_NUMBER", DataHelper.Int32ToValue(page)),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@PAGE_SIZE", DataHelper.Int32ToValue(pageSize)),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DOCUMENT_CODE", DataHelper.Int32ToValue(documentCode))
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_documents_get", parameters);

            // The second table carries statistics for the query, kept apart from the page of
            // document rows in the first.
            if (ds != null)
            {
                ds.Tables[0].TableName = DocumentRowsTableName;
                ds.Tables[1].TableName = StatisticsTableName;
            }

            return ds;
        }

        public DataSet DocumentRowsGetByReference(int callerCode, int entityCode, int entityType, bool includeInferiors)
        {
            // includeInferiors is passed straight through as @INCLUDE_INFERIORS, alongside the
            // reference code and type that select the documents.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@REFERENCE_CODE", entityCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@REFERENCE_TYPE", entityType),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@INCLUDE_INFERIORS", includeInferiors)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_documents_by_reference_get", parameters);

            if (ds != null)
            {
                ds.Tables[0].TableName = DocumentRowsTableName;
            }

            return ds;
        }

        public DataSet GetCaddsIcons()
        {
            // UPPER(nazev) against the upper-case literal with no wildcard acts as a
            // case-insensitive equality, so "cadds" and "Cadds" match while "CADDS2" does not; TOP
            // 1 keeps a single joined icon row.
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.Text, "select top 1 * from c_DocIcons i inner join c_DocExtensions e on i.kod = e.k_DocIcon where UPPER(nazev) like 'CADDS'");

            // This table name is a literal rather than one of the class constants.
            if (ds != null && ds.Tables.Count > 0)
                ds.Tables[0].TableName = "dsIkonyCadds";

            return ds;
        }

        public DataSet AttributesGet()
        {
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_attributes_get");

            // Only null is checked, so the procedure must return at least one table.
            if (ds != null)
                ds.Tables[0].TableName = AttributesTableName;

            return ds;
        }

        public DataSet AldemexTablesGet()
        {
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_aldemex_tables_get");

            if (ds != null)
                ds.Tables[0].TableName = AldemexTablesTableName;

            return ds;
        }

        public DataSet AdressBookGet(string firma)
        {
            // The company name is sent as @firma; the result is one address-book table.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@firma", firma)                
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_adress_book_get", parameters);

            if (ds != null)
                ds.Tables[0].TableName = AdressBook;

            return ds;
        }

        #region LWC listBook

        public DataSet FirmDtoListGet(int id)
        {
            // The query reaches the aldemex_master database through three-part names on the same
            // connection, joining companies to user access rows where the company name equals the
            // DB column and the access GUID equals the integer id appended to the text.
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.Text, "select f.kod, f.nazev, f.popis from aldemex_master.dbo.c_firmy f inner join aldemex_master.dbo.g_uzivatele_pristupy gup on f.nazev = gup.DB where gup.[GUID] = " + id);

            if (ds != null && ds.Tables.Count > 0)
                ds.Tables[0].TableName = FirmDtoList;

            return ds;
        }

        /// <summary>
        /// Runs the same procedure as DirectoriesGet(userCode, false), with an extra table count
        /// guard before renaming.
        /// </summary>
        public DataSet DirectoryDtoListGet(int userCode)
        {
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", userCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@SHOW_EXLUDED", false)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_directories_get", parameters);

            if (ds != null && ds.Tables.Count > 0)
                ds.Tables[0].TableName = DirectoryRowsTableName;

            return ds;
        }        

        #endregion

        #region RestApi

        /// <summary>
        /// Same call and table order as DirectoryContentGet with excluded items hidden; the count
        /// guard skips renaming only when no tables return, otherwise four are still expected.
        /// </summary>
        public DataSet RADirectoryContentGet(int callerCode, int directoryCode)
        {
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DIRECTORY_CODE", directoryCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@SHOW_EXLUDED", false)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_directory_content_get", parameters);

            if (ds != null && ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = DirectoryTableName;
                ds.Tables[1].TableName = DirectoryRowsTableName;
                ds.Tables[2].TableName = DocumentRowsTableName;
                ds.Tables[3].TableName = DirectoryExternalIDs;
            }

            return ds;
        }

        public DataSet RADirectoryContentSearch(int callerCode, RASearchRequestDto request)
        {
            //Naplnime parametry pro dotaz
            List<DbParameter> parameters = new List<DbParameter>();
            parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode));
            // A missing directory code is sent as 0, not NULL.
            parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DIRECTORY_CODE", request.DirectoryCode.HasValue ? request.DirectoryCode.Value : 0 ));

            // Null and empty strings both become SQL NULL, so a request with Name "" reaches the
            // procedure exactly like one with no Name; the same rule holds for the version and
            // date bounds below.
            if (String.IsNullOrEmpty(request.Name))
                parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@NAZEV", DBNull.Value));
            else
                parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@NAZEV", request.Name));

            if (String.IsNullOrEmpty(request.MinVersion))
                parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@MIN_VERSION", DBNull.Value));
            else
                parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@MIN_VERSION", request.MinVersion));

            if (String.IsNullOrEmpty(request.MaxVersion))
                parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@MAX_VERSION", DBNull.Value));
            else
                parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@MAX_VERSION", request.MaxVersion));

            // Dates and versions are sent as the raw request strings, so parsing them is left to
            // the procedure.
            if (String.IsNullOrEmpty(request.MinDate))
                parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@MIN_DATE", DBNull.Value));
            else
                parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@MIN_DATE", request.MinDate));

            if (String.IsNullOrEmpty(request.MaxDate))
                parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@MAX_DATE", DBNull.Value));
            else
                parameters.Add(DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@MAX_DATE", request.MaxDate));

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_ra_directory_content_search", parameters.ToArray());

            // The search returns two tables, directory then document rows, unlike the four-table
            // DirectoryContentSearch.
            if (ds != null && ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = DirectoryTableName;
                ds.Tables[1].TableName = DocumentRowsTableName;
            }

            return ds;
        }

        public int? GetLocalUserCode(int globalUserID)
        {
            // The integer id is appended to the SQL text and matched against the GUID column of
            // c_uzivatele_guid.
            object val = DatabaseConnector.ExecuteScalar(CommandType.Text, "select top 1 k_uzivatel from c_uzivatele_guid where [GUID] = " + globalUserID);

            // A null scalar result gives a null local code.
            if (val == null)
                return null;

            // The unboxing cast requires the scalar to be an Int32; any other value type would
            // make it throw.
            return (int)val;
        }

        public DataSet RADocumentGet(int callerCode, int documentCode)
        {
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DOCUMENT_CODE", documentCode)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_document_get", parameters);

            // The guard skips renaming only when the result has no tables; with any tables present
            // all twelve positions are expected, as in DocumentGet.
            if (ds != null && ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = DocumentsTableName;
                ds.Tables[1].TableName = VersionsTableName;
                ds.Tables[2].TableName = TypesTableName;
                ds.Tables[3].TableName = PropertiesTableName;
                ds.Tables[4].TableName = PropValuesTableName;
                ds.Tables[5].TableName = SignaturesTableName;
                ds.Tables[6].TableName = VersionAttributesTableName;
                ds.Tables[7].TableName = ExtensionsTableName;
                ds.Tables[8].TableName = DocumentRightsTableName;
                ds.Tables[9].TableName = UsersTableName;
                ds.Tables[10].TableName = LinksTableName;
                ds.Tables[11].TableName = ExifInfoTableName;
            }

            return ds;
        }

        #endregion

        #region global param table

        public DataSet DmsGParamGet()
        {
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_gparam_get");

            // Only null is checked, so the procedure must return at least one table.
            if (ds != null)
                ds.Tables[0].TableName = DmsGParam;

            return ds;
        }

        #endregion

        #region Filter

        public DataSet TypesGet()
        {
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_types_get");

            // Types come first and their properties second.
            if (ds != null)
            {
                ds.Tables[0].TableName = TypesTableName;
                ds.Tables[1].TableName = PropertiesTableName;
            }

            return ds;
        }

        public DataSet FiltersGet(int userCode)
        {
            // Filters are looked up per user, so the caller's code decides which saved filters
            // return.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@USER_CODE", userCode)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_doc_filters_get", parameters);

            if (ds != null)
            {
                ds.Tables[0].TableName = DocFiltersTableName;
            }

            return ds;
        }

        #endregion

        #region Import

        public DataSet ExtensionsGet()
        {
            // The same ExtensionsTableName is used by DocumentGet and VersionGet, so consumers can
            // read extensions the same way from all three results.
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_extensions_get");

            if (ds != null)
            {
                ds.Tables[0].TableName = ExtensionsTableName;
            }

            return ds;
        }

        #endregion
        
        #region SendLink

        public DataSet ZipDocumentsGet(int k_directory, int k_uzivatel)
        {
            // Returns the documents under k_directory that the procedure selects for user
            // k_uzivatel, named by the ZipDocuments constant.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@K_DIRECTORY", k_directory),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@K_UZIVATEL", k_uzivatel)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_all_documents_under_folder", parameters);

            if (ds != null)
            {
                ds.Tables[0].TableName = ZipDocuments;
            }

            return ds;
        }

        public DataSet ZipDirectoriesGet(int k_directory, int k_uzivatel)
        {
            // Same parameters as ZipDocumentsGet, but returns the directories under the folder
            // instead of its documents.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@K_DIRECTORY", k_directory),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@K_UZIVATEL", k_uzivatel)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_all_directories_under_folder", parameters);

            if (ds != null)
            {
                ds.Tables[0].TableName = ZipDirectories;
            }

            return ds;
        }

        public DataRow UserGet(int userCode)
        {
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@USER_CODE", userCode)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_user_get", parameters);

            // A missing dataset, table or row all give null, so callers must check for null before
            // reading columns.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;

            // Only the first row is returned even if the procedure yields more.
            return ds.Tables[0].Rows[0];
        }

        public DataSet UsersGet()
        {
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_users_get");

            if (ds != null)
            {
                ds.Tables[0].TableName = UsersTableName;
            }

            return ds;
        }

        #endregion

        #region LWC

        public DataSet FavoritesGet(int callerCode)
        {
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode)
            };

            // Two tables: the caller's favorites and the document rows belonging to them.
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_favorites_get", parameters);

            if (ds != null)
            {
                ds.Tables[0].TableName = FavoritesTableName;
                ds.Tables[1].TableName = DocumentRowsTableName;
            }

            return ds;
        }

        public DataSet LastVisitedGet(int callerCode)
        {
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@CALLER_CODE", callerCode)
            };

            // Mirrors FavoritesGet: the last-visited entries first, then their document rows.
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_last_visited_get", parameters);

            if (ds != null)
            {
                ds.Tables[0].TableName = LastVisitedTableName;
                ds.Tables[1].TableName = DocumentRowsTableName;
            }

            return ds;
        }

        #endregion

        public DataSet DocumentMessagesGet(int documentCode)
        {
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DOCUMENT_CODE", documentCode)
            };

            // Messages come first, then the users who appear in them.
            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, "usp_dms_messages_get", parameters);

            if (ds != null)
            {
                ds.Tables[0].TableName = MessagesTableName;
                ds.Tables[1].TableName = UsersTableName;
            }

            return ds;
        }

        #region UniData.
        public DataSet UniDataInsert(int callerCode, string dataXml)
        {
            // Shorthand for inserting without an observer procedure.
            return UniDataInsert(callerCode, dataXml, null);
        }

        public DataSet UniDataInsert(int callerCode, string dataXml, string observerProcedureName)
        {
            // Insert returns the whole DataSet, while update and delete below reduce theirs to a
            // count.
            return execUniData(callerCode, dataXml, "USP_LWC_UNIDATA__INSERT", observerProcedureName);
        }

        public int UniDataUpdate(int callerCode, string dataXml)
        {
            // Shorthand for updating without an observer procedure.
            return UniDataUpdate(callerCode, dataXml, null);
        }

        public int UniDataUpdate(int callerCode, string dataXml, string observerProcedureName)
        {
            DataSet ds = execUniData(callerCode, dataXml, "USP_LWC_UNIDATA__UPDATE", observerProcedureName);
            // The count is the number of rows in the first returned table, or 0 when there is no
            // dataset or table; a table of 3 rows gives 3.
            return ds == null || ds.Tables.Count == 0 ? 0 : ds.Tables[0].Rows.Count;
        }

        public int UniDataDelete(int callerCode, string dataXml)
        {
            // Shorthand for deleting without an observer procedure.
            return UniDataDelete(callerCode, dataXml, null);
        }

        public int UniDataDelete(int callerCode, string dataXml, string observerProcedureName)
        {
            DataSet ds = execUniData(callerCode, dataXml, "USP_LWC_UNIDATA__DELETE", observerProcedureName);
            // Counted the same way as UniDataUpdate: rows in the first table, else 0.
            return ds == null || ds.Tables.Count == 0 ? 0 : ds.Tables[0].Rows.Count;
        }

        /// <summary>
        /// Shared by insert, update and delete; only procedureName varies, so a change to the
        /// parameter list here reaches all three procedures at once.
        /// </summary>
        private DataSet execUniData(int callerCode, string dataXml, string procedureName, string observerProcedureName)
        {
            // @Tables and @caller_GUID are always NULL, so the caller is identified only by
            // @caller_k_uzivatel; @TRANSACTION is always false, and the observer name goes through
            // DataHelper.StringToValue, so the null passed by the short overloads is converted
            // before it is sent.
            DbParameter[] parameters = new DbParameter[]{
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@Tables", DBNull.Value),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@DataXML", dataXml),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@ObserverCallBack", DataHelper.StringToValue(observerProcedureName)),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@caller_GUID", DBNull.Value),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@caller_k_uzivatel", callerCode),
                DbFactoryHelper.CreateDbParameter(ConnectionSettings.ProviderName, "@TRANSACTION", false)
            };

            DataSet ds = DatabaseConnector.ExecuteDataset(CommandType.StoredProcedure, procedureName, parameters);

            return ds;
        }
        #endregion
    }
}
