/*
 * Turns ADO.NET DataSets, DataTables and DataRows filled by the data layer into shared DTOs, and
 * turns arrays of external DocumentationUnit items into document-row DTOs. Public Create methods
 * check that the expected tables exist and, for single-record DTOs, that there is exactly one row,
 * then hand off to private builders. Composite builders such as createDocumentDto resolve
 * foreign-key columns with getRowByCode on sibling tables of the same DataSet and recurse into
 * child DTOs, so every referenced table and row must sit in that one DataSet. Leaf builders start
 * from createDto, which reads the shared columnCode and columnStamp columns, then copy the other
 * columns by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using System.Linq;

namespace Aldemex.Dms.DataLayer
{
	/// <summary>
	/// Creates DTOs from DataTables and DataSets.
	/// </summary>
	static class DtoHelper
	{
		#region Constants & Readonly Variables

		// --------------------------------------------------
		// Common columns names
		// ---------------------------------------------------------

		private const string columnCode = "kod";
		/// <summary>
		/// Every row passed to createDto must contain both columnCode and columnStamp, and
		/// getRowByCode matches on columnCode. Renaming either constant therefore changes the
		/// column expected in every table this class reads. Several list builders further down also
		/// read these two columns directly with the DataRow indexer.
		/// </summary>
		private const string columnStamp = "razitko";	

		#endregion

		#region Public Methods

		/// <summary>
		/// Creates DocumentDto from DataSet.
		/// </summary>
		public static DocumentDto CreateDocumentDto(DataSet dsDocument)
		{
			// Exactly one document row is accepted. A missing table, zero rows, or two or more
			// rows each throw ArgumentException before any mapping starts, so a caller never gets
			// a DTO built from an arbitrary row.
			if (dsDocument == null) throw new ArgumentNullException("dsDocument");
			if (!dsDocument.Tables.Contains("document"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "document"), "dsDocument");
			if (dsDocument.Tables["document"].Rows.Count == 0)
				throw new ArgumentException(String.Format("Table \"{0}\" does contains any rows", "document"), "dsDocument");
			if (dsDocument.Tables["document"].Rows.Count > 1)
				throw new ArgumentException(String.Format("Table \"{0}\" contains more then one row", "document"), "dsDocument");

			// The unboxing cast needs the kod column to hold a boxed int, so a DBNull or a long
			// value throws InvalidCastException. The code read here is looked up again by
			// createDocumentDto through getRowByCode, which re-selects the same row with a filter.
			int recordCode = (int)dsDocument.Tables["document"].Rows[0][columnCode];

			// createDocumentDto walks the whole graph. The DataSet must therefore also carry
			// users, versions (with at least one row), extensions, signatures, version_attributes,
			// prop_values, exif_info, document_rights and links, plus types and properties when
			// the document has a type. Each missing table throws ArgumentException from the
			// builder that needs it.
			DocumentDto dto = createDocumentDto(recordCode, dsDocument);
			return dto;
		}

		/// <summary>
		/// Создает DmsGParamDto из DataSet.
		/// </summary>
		public static DmsGParamDto CreateDmsGParamDto(DataSet dsGParam)
		{
			// The same single-row rule as CreateDocumentDto applies here to the g_param table:
			// null, a missing table, no rows or several rows all throw before mapping.
			if (dsGParam == null) throw new ArgumentNullException("dsGParam");
			if (!dsGParam.Tables.Contains("g_param"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "g_param"), "dsGParam");
			if (dsGParam.Tables["g_param"].Rows.Count == 0)
				throw new ArgumentException(String.Format("Table \"{0}\" does contains any rows", "g_param"), "dsGParam");
			if (dsGParam.Tables["g_param"].Rows.Count > 1)
				throw new ArgumentException(String.Format("Table \"{0}\" contains more then one row", "g_param"), "dsGParam");

			// Unlike the document path, the single row is mapped directly with no lookup by code,
			// so no other tables are needed.
			return createDmsGParamDtoFromDataRow(dsGParam.Tables["g_param"].Rows[0]);
		}

		/// <summary>
		/// Создает DSSZakazkaDto из DataSet.
		/// </summary>
		public static DSSZakazkaDto CreateDSSZakazkaDto(DataSet ds)
		{
			// This method never throws for missing data. A null DataSet, a missing DSSZakazkaGet
			// table and an empty table all go to createDSSZakazkaDto(null), which yields a DTO
			// with code -1 and empty strings. Callers can test the code instead of catching
			// exceptions.
			if (ds == null) return createDSSZakazkaDto(null);
			if (!ds.Tables.Contains("DSSZakazkaGet")) return createDSSZakazkaDto(null);
			if(ds.Tables["DSSZakazkaGet"].Rows.Count==0) return createDSSZakazkaDto(null);

			// Only the first row is read. Any further rows are ignored without error, unlike the
			// single-row checks used for documents and directories.
			DataRow row = ds.Tables["DSSZakazkaGet"].Rows[0];
			return createDSSZakazkaDto(row);
		}

		/// <summary>
		/// Creates UserDto from DataRow.
		/// </summary>
		public static UserDto CreateUserDto(DataRow drUser)
		{
			// Only null is checked here. The row must still carry kod, razitko and jmeno, or
			// createDto and the column indexer throw.
			if (drUser == null) throw new ArgumentNullException("drUser");

			UserDto dto = createUserDtoFromDataRow(drUser);
			return dto;
		}

		/// <summary>
		/// Creates DocumentRowDtoList from DataSet.
		/// </summary>
		public static DocumentRowDtoList CreateDocumentRowDtoList(DataSet dsDocumentRow)
		{
			// Only the documents table is required. The statistics table is optional; when it is
			// absent, createDocumentRowDtoList derives the paging values from the row count.
			if (dsDocumentRow == null) throw new ArgumentNullException("dsDocumentRow");
			if (!dsDocumentRow.Tables.Contains("documents"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "documents"), "dsDocumentRow");

			DocumentRowDtoList list = createDocumentRowDtoList(dsDocumentRow);
			return list;
		}

		/// <summary>
		/// Создает DocumentRowDtoList из документов CADDS директории.
		/// </summary>
		public static DocumentRowDtoList CreateCaddsDocumentRowsDtoList(Aldemex.Dms.Shared.Cadds.DocumentationUnit[] items, DirectoryContentDto directory, DataSet dsIkonyCadds,DirectoryExternalIDDtoList externi_id)
		{
			// Only the icon DataSet is validated; the items array and the directory are used
			// unchecked. The first row of the dsIkonyCadds table supplies the icons and
			// description for every generated row, so an empty table throws
			// IndexOutOfRangeException when the rows are built.
			if (dsIkonyCadds == null) throw new ArgumentNullException("dsIkonyCadds");
			if (!dsIkonyCadds.Tables.Contains("dsIkonyCadds"))
				throw new ArgumentException("DataSet does not contains table dsIkonyCadds");

			// Each generated row takes CanRead, DirectoryCode and Path from the directory
			// argument. The caller's directory DTO therefore decides the readability and location
			// of every CADDS row in the result.
			DocumentRowDtoList list = createCaddsDocumentRowDtoList(items, directory, dsIkonyCadds,externi_id);
			return list;
		}

		/// <summary>
		/// Создает DocumentRowDtoList из документов CADDS для найденных директорий.
		/// </summary>
		public static DocumentRowDtoList CreateCaddsDocumentRowsDtoListSearch(Aldemex.Dms.Shared.Cadds.DocumentationUnit[] items, DirectorySearchExternalIDDto[] dirs, DataSet dsIkonyCadds)
		{
			// Builds one combined list for several directories found by a search. The icon table
			// is checked once and then reused for each directory.
			if (dsIkonyCadds == null) throw new ArgumentNullException("dsIkonyCadds");
			if (!dsIkonyCadds.Tables.Contains("dsIkonyCadds"))
				throw new ArgumentException("DataSet does not contains table dsIkonyCadds");

			DocumentRowDtoList list = new DocumentRowDtoList();
			// Each directory selects its own subset of items. An item that matches several
			// directories appears once per matching directory, each time under that directory's
			// code and path.
			foreach (DirectorySearchExternalIDDto dir in dirs)
			{
				Aldemex.Dms.Shared.Cadds.DocumentationUnit[] a = null;
				// Directories flagged both as DSS object and as object category match on the
				// register code and the construction object code; all other directories match on
				// the register code alone. Both sides are lower-cased, so an ExterniID of "ABC"
				// matches a documentCategoryRegisterCode of "abc". A null code on either side
				// throws NullReferenceException from ToLower.
				if (dir.ISDssObjekt && dir.IsObjectKategory)
					a = items.Where(X => X.documentCategoryRegisterCode.ToLower().Equals(dir.ExterniID.ToLower()) &&
						X.constructionObjectCode.ToLower().Equals(dir.Name.ToLower())).ToArray();
				else
					a = items.Where(X => X.documentCategoryRegisterCode.ToLower().Equals(dir.ExterniID.ToLower())).ToArray();
				
				// Each call numbers its rows from -1 downward. Rows from different directories in
				// the combined list can therefore carry equal codes. Each row also takes CanRead,
				// Code and Path from the directory that matched it.
				DocumentRowDtoList l = createCaddsDocumentRowDtoList(a, dir, dsIkonyCadds);
				// AddRange keeps directory order first and item order within each directory
				// second.
				list.Items.AddRange(l.Items);
			}
			return list;
		}

		/// <summary>
		/// Создает DocumentDto из DocumentRowDto CADDS документа.
		/// </summary>
		public static DocumentDto CreateCaddsDocumentDetail(DocumentRowDto rowDto)
		{
			// Copies the flat row fields into a full DocumentDto without any DataSet lookup. The
			// nested author and type are built from the codes and names already on the row, with
			// an empty stamp. Links and Rights start as empty lists, and Type stays null when the
			// row has no TypeCode.
			DocumentDto dto = new DocumentDto(rowDto.Code,ObjectState.Unchanged,"")
			{
				CanDelete = rowDto.CanDelete,
				CanLock = rowDto.CanLock,
				CanRead = rowDto.CanRead,
				CanWrite = rowDto.CanWrite,
				Created = rowDto.Created,
				CreatedBy = new UserDto(rowDto.CreatedByCode,ObjectState.Unchanged,"")
				{
					Name = rowDto.CreatedByName
				},
				IsAdmin = rowDto.IsAdmin,
				Description = rowDto.Description,
				DirectoryCode = rowDto.DirectoryCode,
				IsExternal = rowDto.IsExternal,
				IsFavorite = rowDto.IsFavorite,
				Links=new List<LinkDto>(),
				Name = rowDto.Name,
				ParentCode = rowDto.ParentCode,
				Path = rowDto.Path,
				Rights = new List<DocumentRightsDto>(),
				Type=rowDto.TypeCode==null?null:new TypeDto(rowDto.TypeCode.Value,ObjectState.Unchanged,"")
				{
					Name=rowDto.TypeName
				},
				ValidUntil = rowDto.ValidUntil,
				Versions=new List<VersionDto>(),
				Deleted=rowDto.Deleted,
				DeletedBy=rowDto.DeletedBy
			};
			// The detail holds exactly one version, marked actual and built from the row's
			// actual-version fields. CreatedBy and SetActualBy both use the fixed user code 20
			// with ActualVersionCreatedByName, and SetActual repeats the creation time. Size,
			// hash, extension and lock data are left at zero, null or empty.
			dto.Versions.Add(new VersionDto(rowDto.ActualVersionCode,ObjectState.Unchanged,"")
			{
					Version = rowDto.ActualVersionName,
					Created = rowDto.ActualVersionCreated,
					CreatedBy = new UserDto(20,ObjectState.Unchanged,"")
					{
						Name = rowDto.ActualVersionCreatedByName
					},
					Attributes = new List<VersionAttributeDto>(),
					Deleted = null,
					DeletedBy = null,
					DestinationFile = "",
					DestinationPath = "",
					ExifInfos = new List<ExifInfoDto>(),
					Extension = null,
					FileSize = 0,
					Hash = null,
					IsActual = true,
					Keywords = "",
					Locked = null,
					LockedBy = null,
					PlainText = "",
					PropertyValues = new List<PropertyValueDto>(),
					SetActual = rowDto.ActualVersionCreated,
					SetActualBy = new UserDto(20, ObjectState.Unchanged, "")
					{
						Name = rowDto.ActualVersionCreatedByName
					},
					Signatures = new List<SignatureDto>(),
					SourceFile = rowDto.ActualVersionSourceFile
			});
			return dto;
		}

		/// <summary>
		/// Создает AttributeDtoList из DataSet.
		/// </summary>
		public static AttributeDtoList CreateAttributeDtoList(DataSet dsAttribute)
		{
			// Only the attributes table is required, and each row is mapped on its own with no
			// lookups into other tables.
			if (dsAttribute == null) throw new ArgumentNullException("dsAttribute");
			if (!dsAttribute.Tables.Contains("attributes"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "attributes"), "dsAttribute");

			// The result is marked as a single page covering all rows; see createAttributeDtoList
			// for the paging rule.
			AttributeDtoList list = createAttributeDtoList(dsAttribute);
			return list;
		}

		/// <summary>
		/// Создает AldemexTableDtoList из DataSet.
		/// </summary>
		public static AldemexTableDtoList CreateAldemexTableDtoList(DataSet dsAspeTables)
		{
			// Requires the aspe_tables table. Each row becomes an AldemexTableDto whose Name comes
			// from the tabulka column.
			if (dsAspeTables == null) throw new ArgumentNullException("dsAspeTables");
			if (!dsAspeTables.Tables.Contains("aspe_tables"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "aspe_tables"), "dsAspeTables");

			AldemexTableDtoList list = createAspeTableDtoList(dsAspeTables);
			return list;
		}
		
		/// <summary>
		/// Создает AdressBookItemDtoList из DataSet.
		/// </summary>
		public static AdressBookItemDtoList CreateAdressBookItemDtoList(DataSet dsAdressBook)
		{
			// Builds a two-level address book in row order. Rows whose jeVeSkupine flag is true
			// are gathered under one synthetic group item per distinct skupina value. All other
			// rows are added directly at the top level.
			if (dsAdressBook == null) throw new ArgumentNullException("dsAdressBook");
			if (!dsAdressBook.Tables.Contains("adressBook"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "adressBook"), "dsAdressBook");

			// Items is both the result and the search space for existing groups, so the grouping
			// depends on what earlier rows have already added.
			AdressBookItemDtoList list = new AdressBookItemDtoList();
			foreach (DataRow dr in dsAdressBook.Tables["adressBook"].Rows)
			{
				// The same code and stamp feed both the item and its nested UserDto, so the item
				// and its user share one identity. The stamp here is the ToString of the raw
				// razitko value, not the conversion createDto uses. The .Value calls throw
				// InvalidOperationException when the helper yields no value for kod or
				// jeVeSkupine.
				AdressBookItemDto dto = new AdressBookItemDto(DataHelper.ValueToInt32(dr[columnCode]).Value,ObjectState.Unchanged,dr[columnStamp].ToString())
				{
					Email = dr["email"].ToString(),
					IsInGroup = DataHelper.ValueToBool(dr["jeVeSkupine"]).Value,
					GroupName = dr["skupina"].ToString(),
					ItemsGroup = new List<AdressBookItemDto>(),

					User = new UserDto(DataHelper.ValueToInt32(dr[columnCode]).Value,ObjectState.Unchanged,dr[columnStamp].ToString())
					{
						Name = dr["jmeno"].ToString()
					}
				};
				// A grouped row never appears at the top level itself; only its group item does.
				if (dto.IsInGroup)
				{
					// если группа еще не создана - создаём её
					AdressBookItemDto group = list.Items.
						SingleOrDefault(X => X.GroupName == dto.GroupName);
					// SingleOrDefault searches top-level items by GroupName and throws
					// InvalidOperationException if more than one top-level item carries the same
					// name.
					if (group == null)
					{
						// Group items get negative codes that stay below every code already in the
						// list. With users 3 and 7 at the top, Min is 3, so the first group gets
						// -1. A later new group sees Min -1 and gets -2. An empty list gives 0 and
						// so also -1.
						int code = list.Items.Count > 0 ? list.Items.Min(X => X.Code) : 0;
						// The group item has an empty stamp, no UserDto and its own empty member
						// list, and it is marked as in a group so callers can tell it from a plain
						// user.
						group = new AdressBookItemDto(code > 0 ? -1 : code - 1,ObjectState.Unchanged,"")
						{
							GroupName = dto.GroupName,
							IsInGroup = true,
							ItemsGroup = new List<AdressBookItemDto>(),
						}; ;
						list.Items.Add(group);
					}

					// The member goes under whichever item matched the name, and members keep
					// their row order.
					group.ItemsGroup.Add(dto);
				}
				else
					list.Items.Add(dto);
			}

			return list;
		}

		/// <summary>
		/// Создает DirectorySearchExternalIDDtoList из DataSet.
		/// </summary>
		public static DirectorySearchExternalIDDtoList CreateListExternalID(DataSet ds)
		{
			// Maps every externiID row to a DirectorySearchExternalIDDto. These are the directory
			// DTOs that CreateCaddsDocumentRowsDtoListSearch filters items against.
			if (ds == null) throw new ArgumentNullException("dsExterniID");
			if (!ds.Tables.Contains("externiID"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "externiID"), "dsExterniID");

			DirectorySearchExternalIDDtoList list = new DirectorySearchExternalIDDtoList();
			foreach (DataRow dr in ds.Tables["externiID"].Rows)
			{
				// Each .Value on a helper result throws InvalidOperationException when no value is
				// produced. So kod, k_predch, cteni, dss_objekt and kat_objektu must all convert,
				// while the text columns are taken with ToString and accept DBNull as an empty
				// string.
				DirectorySearchExternalIDDto dto = new DirectorySearchExternalIDDto(DataHelper.ValueToInt32(dr[columnCode]).Value, ObjectState.Unchanged, dr[columnStamp].ToString())
				{
					ExterniID = dr["externi_id"].ToString(),
					KPredch = DataHelper.ValueToInt32(dr["k_predch"]).Value,
					CanRead = DataHelper.ValueToBool(dr["cteni"]).Value,
					Path = dr["hierarchy"].ToString(),
					ExterniIDNazev = dr["externi_id_nazev"].ToString(),
					ISDssObjekt = DataHelper.ValueToBool(dr["dss_objekt"]).Value,
					IsObjectKategory = DataHelper.ValueToBool(dr["kat_objektu"]).Value,
					Name = dr["nazev"].ToString()
				};
				list.Items.Add(dto);
			}
			return list;
		}

		/// <summary>
		/// Maps every firmDtoList row to an RAFirmDto, and an empty table yields an empty list.
		/// These REST DTOs take only a code, with no object state or stamp, so razitko is not read.
		/// </summary>
		public static Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAFirmDtoList CreateFirmDtoList(System.Data.DataSet dsFirms)
		{
			if (dsFirms == null) throw new ArgumentNullException("dsFirms");
			if (!dsFirms.Tables.Contains("firmDtoList"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "firmDtoList"), "dsFirms");
		
			Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAFirmDtoList result = new Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAFirmDtoList();
			foreach (DataRow dr in dsFirms.Tables["firmDtoList"].Rows)
			{
				Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAFirmDto item = new Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAFirmDto(DataHelper.ValueToInt32(dr[columnCode]).Value)
				{
					Nazev = dr["nazev"].ToString(),
					Popis = dr["popis"].ToString()
				};
				result.Items.Add(item);
			}
			return result;
		}

		/// <summary>
		/// Maps every directories row to an RADirectoryRowDto. ParentCode stays nullable, while
		/// Created is the ToString text of dtm_vytvoreno rather than a DateTime, so its format
		/// follows the value's own ToString.
		/// </summary>
		public static Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADirectoryRowDtoList CreateRADirectoryRowDtoList(System.Data.DataSet dsDirs)
		{
			if (dsDirs == null) throw new ArgumentNullException("dsDirs");
			if (!dsDirs.Tables.Contains("directories"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directories"), "dsDirs");
		
			Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADirectoryRowDtoList result = new Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADirectoryRowDtoList();
			foreach (DataRow dr in dsDirs.Tables["directories"].Rows)
			{
				// kod must convert, because .Value throws when the helper yields no value.
				Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADirectoryRowDto item = new Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADirectoryRowDto(DataHelper.ValueToInt32(dr[columnCode]).Value)
				{
					ParentCode = DataHelper.ValueToInt32(dr["k_predch"]),
					Path = dr["hierarchy"].ToString(),
					Name = dr["nazev"].ToString(),
					Created =dr["dtm_vytvoreno"].ToString()
					
				};
				result.Items.Add(item);
			}
			return result;
		}

		/// <summary>
		/// Applies the single-row check to directory and requires a documents table. A directories
		/// table is also needed, because CreateRADirectoryRowDtoList below throws ArgumentException
		/// without it.
		/// </summary>
		public static Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADirectoryContentDto CreateRADirectoryContentDto(System.Data.DataSet ds)
		{
			if (ds == null) throw new ArgumentNullException("dsDirectoryContent");
			if (!ds.Tables.Contains("directory"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directory"), "dsDirectoryContent");
			if (ds.Tables["directory"].Rows.Count == 0)
				throw new ArgumentException(String.Format("Table \"{0}\" does contains any rows", "directory"), "dsDirectoryContent");
			if (ds.Tables["directory"].Rows.Count > 1)
				throw new ArgumentException(String.Format("Table \"{0}\" contains more then one row", "directory"), "dsDirectoryContent");
			if (!ds.Tables.Contains("documents"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "documents"), "dsDocumentRow");

			// Only the code of the directory row is used; no other directory column reaches this
			// DTO.
			int recordCode = (int)ds.Tables["directory"].Rows[0][columnCode];

			Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADirectoryContentDto dto = new Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADirectoryContentDto(recordCode);
			// Only the Items of a freshly built list are kept, so the list wrapper is discarded.
			dto.Directories = CreateRADirectoryRowDtoList(ds).Items;
			// Documents are mapped straight from every documents row. No statistics or paging is
			// applied on this path.
			dto.Documents = createRADocumentRowDtoFromDataRow(ds);

			return dto;
		}
		/// <summary>
		/// Uses the same checks as CreateRADirectoryContentDto, but maps only documents, so no
		/// directories table is read.
		/// </summary>
		public static Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADirectoryContentSearchDto CreateRADirectoryContentSeacrhDto(System.Data.DataSet ds)
		{
			if (ds == null) throw new ArgumentNullException("dsDirectoryContent");
			if (!ds.Tables.Contains("directory"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directory"), "dsDirectoryContent");
			if (ds.Tables["directory"].Rows.Count == 0)
				throw new ArgumentException(String.Format("Table \"{0}\" does contains any rows", "directory"), "dsDirectoryContent");
			if (ds.Tables["directory"].Rows.Count > 1)
				throw new ArgumentException(String.Format("Table \"{0}\" contains more then one row", "directory"), "dsDirectoryContent");
			if (!ds.Tables.Contains("documents"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "documents"), "dsDocumentRow");

			int recordCode = (int)ds.Tables["directory"].Rows[0][columnCode];

			Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADirectoryContentSearchDto dto = new Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADirectoryContentSearchDto(recordCode);
			dto.Documents = createRADocumentRowDtoFromDataRow(ds);

			return dto;
		}

		/// <summary>
		/// Applies the single-row check to document. createRADocumentDto then also needs versions
		/// with at least one row and extensions, and types when k_DocType is set.
		/// </summary>
		public static Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentDto CreateRADocumentDto(System.Data.DataSet dsDocument)
		{
			if (dsDocument == null) throw new ArgumentNullException("dsDocument");
			if (!dsDocument.Tables.Contains("document"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "document"), "dsDocument");
			if (dsDocument.Tables["document"].Rows.Count == 0)
				throw new ArgumentException(String.Format("Table \"{0}\" does contains any rows", "document"), "dsDocument");
			if (dsDocument.Tables["document"].Rows.Count > 1)
				throw new ArgumentException(String.Format("Table \"{0}\" contains more then one row", "document"), "dsDocument");

			int recordCode = (int)dsDocument.Tables["document"].Rows[0][columnCode];

			Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentDto dto = createRADocumentDto(recordCode, dsDocument);
			return dto;
		}

		/// <summary>
		/// Follows the same path as CreateRADocumentDto, but builds download DTOs whose versions
		/// also carry the hash, destination path and file, and source file.
		/// </summary>
		public static Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentDownloadDto CreateRADocumentDownloadDtoDto(System.Data.DataSet dsDocument)
		{
			if (dsDocument == null) throw new ArgumentNullException("dsDocument");
			if (!dsDocument.Tables.Contains("document"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "document"), "dsDocument");
			if (dsDocument.Tables["document"].Rows.Count == 0)
				throw new ArgumentException(String.Format("Table \"{0}\" does contains any rows", "document"), "dsDocument");
			if (dsDocument.Tables["document"].Rows.Count > 1)
				throw new ArgumentException(String.Format("Table \"{0}\" contains more then one row", "document"), "dsDocument");

			int recordCode = (int)dsDocument.Tables["document"].Rows[0][columnCode];

			Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentDownloadDto dto = createRADocumentDownloadDtoDto(recordCode, dsDocument);
			return dto;
		}

		/// <summary>
		/// Repeats the document table check so this builder also holds when it is called with a
		/// code that did not come from the public method.
		/// </summary>
		private static Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentDto createRADocumentDto(int documentCode, DataSet dsData)
		{
			if (!dsData.Tables.Contains("document"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "document"), "dsData");

			// getRowByCode throws unless exactly one document row has this code.
			DataRow row = getRowByCode(documentCode, dsData.Tables["document"]);
			Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentDto dto = new Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentDto(documentCode)
			{
				DirectoryCode = DataHelper.ValueToInt32(row["k_Directory"]),
				Name = row["nazev"].ToString(),
				Description = DataHelper.ValueToString(row["popis"]),
				Created =row["dtm_vytvoreno"].ToString(),
				ValidUntil = row["dtm_platnost_do"].ToString(),
				Path = row["hierarchy"].ToString(),
				CreatedByName = row["autor"].ToString(),
				Versions = new List<Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDto>()
			};

			// Only the type name is copied. When k_DocType is DBNull, TypeName keeps whatever the
			// RADocumentDto constructor set. The types table is not checked here and must be
			// present.
			if (row["k_DocType"] != DBNull.Value)
			{
				DataRow drType = getRowByCode((int)row["k_DocType"], dsData.Tables["types"]);
				dto.TypeName = drType["nazev"].ToString();
			}

			// Replaces the empty list from the initializer with this document's versions.
			dto.Versions = createRAVersionDtoList(documentCode, dsData);
		
			return dto;
		}

		/// <summary>
		/// Mirrors createRADocumentDto step for step; only the version list type differs.
		/// </summary>
		private static Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentDownloadDto createRADocumentDownloadDtoDto(int documentCode, DataSet dsData)
		{
			if (!dsData.Tables.Contains("document"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "document"), "dsData");

			DataRow row = getRowByCode(documentCode, dsData.Tables["document"]);
			Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentDownloadDto dto = new Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentDownloadDto(documentCode)
			{
				DirectoryCode = DataHelper.ValueToInt32(row["k_Directory"]),
				Name = row["nazev"].ToString(),
				Description = DataHelper.ValueToString(row["popis"]),
				Created =row["dtm_vytvoreno"].ToString(),
				ValidUntil = row["dtm_platnost_do"].ToString(),
				Path = row["hierarchy"].ToString(),
				CreatedByName = row["autor"].ToString(),
				Versions = new List<Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDownloadDto>()
			};

			if (row["k_DocType"] != DBNull.Value)
			{
				DataRow drType = getRowByCode((int)row["k_DocType"], dsData.Tables["types"]);
				dto.TypeName = drType["nazev"].ToString();
			}

			// The download version list adds hash and path columns, so versions rows must also
			// carry hash_SHA256, cil_cesta, cil_soubor and zdroj_soubor.
			dto.Versions = createRAVersionDownloadDtoList(documentCode, dsData);
		
			return dto;
		}

		/// <summary>
		/// Returns every versions row whose k_Doc equals the document code. The table must be
		/// non-empty overall, but a document with no matching rows yields an empty list.
		/// </summary>
		private static List<Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDto> createRAVersionDtoList(int documentCode, DataSet dsData)
		{
			if (!dsData.Tables.Contains("versions"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "versions"), "dsData");
			if (dsData.Tables["versions"].Rows.Count == 0)
				throw new ArgumentException(String.Format("Table \"{0}\" does contains any rows", "versions"), "dsData");

			List<Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDto> list = new List<Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDto>();

			// Select uses DataTable filter syntax; a documentCode of 42 gives the filter "k_Doc =
			// 42".
			DataRow[] drVersions = dsData.Tables["versions"].Select(
				String.Format("k_Doc = {0}", documentCode));
			foreach(DataRow drVersion in drVersions)
			{
				// Each version's k_DocExtension must match exactly one extensions row, or
				// getRowByCode throws. The extensions table is read without a presence check.
				DataRow drExtension = getRowByCode((int)drVersion["k_DocExtension"], dsData.Tables["extensions"]);

				// Direct casts need aktualni as bool and velikost as long, so DBNull in either
				// throws InvalidCastException. Date columns are passed on as ToString text.
				Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDto dto = new Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDto(DataHelper.ValueToInt32(drVersion[columnCode]).Value)
				{
					IsActual = (bool)drVersion["aktualni"],
					Version = drVersion["verze"].ToString(),
					FileSize = (long)drVersion["velikost"],
					Keywords = DataHelper.ValueToString(drVersion["keywords"]),
					Created = drVersion["dtm_vytvoreno"].ToString(),
					SetActual = drVersion["dtm_aktualni"].ToString(),
					CreatedByName = drVersion["autor"].ToString(),
					Extension = drExtension["pripona"].ToString()
				};
				list.Add(dto);
			}
			return list;
		}

		/// <summary>
		/// Uses the same selection and checks as createRAVersionDtoList and adds the download
		/// fields.
		/// </summary>
		private static List<Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDownloadDto> createRAVersionDownloadDtoList(int documentCode, DataSet dsData)
		{
			if (!dsData.Tables.Contains("versions"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "versions"), "dsData");
			if (dsData.Tables["versions"].Rows.Count == 0)
				throw new ArgumentException(String.Format("Table \"{0}\" does contains any rows", "versions"), "dsData");

			List<Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDownloadDto> list = new List<Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDownloadDto>();

			DataRow[] drVersions = dsData.Tables["versions"].Select(
				String.Format("k_Doc = {0}", documentCode));
			foreach(DataRow drVersion in drVersions)
			{
				DataRow drExtension = getRowByCode((int)drVersion["k_DocExtension"], dsData.Tables["extensions"]);

				// hash_SHA256 is cast to byte[], so a DBNull hash throws InvalidCastException.
				// cil_cesta and cil_soubor go through ValueToString instead.
				Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDownloadDto dto = new Aldemex.Dms.Shared.DataTransferObjects.RestApi.RAVersionDownloadDto(DataHelper.ValueToInt32(drVersion[columnCode]).Value)
				{
					IsActual = (bool)drVersion["aktualni"],
					Version = drVersion["verze"].ToString(),
					FileSize = (long)drVersion["velikost"],
					Keywords = DataHelper.ValueToString(drVersion["keywords"]),
					Created = drVersion["dtm_vytvoreno"].ToString(),
					SetActual = drVersion["dtm_aktualni"].ToString(),
					CreatedByName = drVersion["autor"].ToString(),
					Extension = drExtension["pripona"].ToString(),
				
					Hash =(byte[]) drVersion["hash_SHA256"],
					DestinationPath = DataHelper.ValueToString(drVersion["cil_cesta"]),
					DestinationFile = DataHelper.ValueToString(drVersion["cil_soubor"]),
					SourceFile = drVersion["zdroj_soubor"].ToString()
				};
				list.Add(dto);
			}
			return list;
		}

		/// <summary>
		/// Reads the documents table without checking it; both callers verify it first. Each row
		/// becomes one RADocumentRowDto, in row order.
		/// </summary>
		private static List<Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentRowDto> createRADocumentRowDtoFromDataRow(DataSet ds)
		{
			List<Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentRowDto> list = new List<Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentRowDto>();
		
			foreach (DataRow dr in ds.Tables["documents"].Rows)
			{
				// k_aktualni_verze must hold an int and aktualni_verze_velikost a long, since both
				// are unboxed directly. Dates become ToString text.
				Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentRowDto item = new Aldemex.Dms.Shared.DataTransferObjects.RestApi.RADocumentRowDto(DataHelper.ValueToInt32(dr[columnCode]).Value)
				{
					DirectoryCode = DataHelper.ValueToInt32(dr["k_directory"]),
					Path = dr["hierarchy"].ToString(),	
					Name = dr["nazev"].ToString(),
					Description =  DataHelper.ValueToString(dr["popis"]),
					Created = dr["dtm_vytvoreno"].ToString(),
					ValidUntil = dr["dtm_platnost_do"].ToString(),
					
					ActualVersionCode = (int)dr["k_aktualni_verze"],
					ActualVersionName = dr["aktualni_verze"].ToString(),
					ActualVersionCreated = dr["aktualni_verze_dtm_vytvoreno"].ToString(),
					ActualVersionCreatedByName = DataHelper.ValueToString(dr["aktualni_verze_autor"]),
					ActualVersionFileSize = (long)dr["aktualni_verze_velikost"],
					ActualVersionSourceFileExtensionDescription = DataHelper.ValueToString(dr["aktualni_verze_soubor_pripona_popis"]),
					Keywords =DataHelper.ValueToString(dr["keywords"]),

					CreatedByName = DataHelper.ValueToString(dr["autor"]),
					TypeName = dr["doc_type"].ToString()
				};

				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// Creates TypeDtoList from DataSet.
		/// </summary>
		public static TypeDtoList CreateTypeDtoList(DataSet dsType)
		{
			// Both types and properties are required, because each type collects its properties
			// from the properties table by k_DocType.
			if (dsType == null) throw new ArgumentNullException("dsType");
			if (!dsType.Tables.Contains("types"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "types"), "dsType");
			if (!dsType.Tables.Contains("properties"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "properties"), "dsType");

			TypeDtoList list = createTypeDtoList(dsType);
			return list;
		}

		/// <summary>
		/// Creates FilterDtoList from DataSet.
		/// </summary>
		public static FilterDtoList CreateFilterDtoList(DataSet dsFilter)
		{
			// Only the filters table is read, and each row maps on its own.
			if (dsFilter == null) throw new ArgumentNullException("filters");
			if (!dsFilter.Tables.Contains("filters"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "filters"), "filters");

			FilterDtoList list = createFilterDtoList(dsFilter);
			return list;
		}

		/// <summary>
		/// Creates ExtensionDtoList from DataSet.
		/// </summary>
		public static ExtensionDtoList CreateExtensionDtoList(DataSet dsExtension)
		{
			// Only the extensions table is read, and each row maps on its own.
			if (dsExtension == null) throw new ArgumentNullException("dsExtension");
			if (!dsExtension.Tables.Contains("extensions"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "extensions"), "dsExtension");

			ExtensionDtoList list = createExtensionDtoList(dsExtension);
			return list;
		}

		/// <summary>
		/// Creates ZipDocumentDtoList from DataSet.
		/// </summary>
		public static ZipDocumentDtoList CreateZipDocumentDtoList(DataSet dsZipDocuments)
		{
			// Maps each dsZipDocuments row to a ZipDocumentDto with source path, destination path
			// and destination file. The stamp is the ToString of the razitko value.
			if (dsZipDocuments == null) throw new ArgumentNullException("dsZipDocuments");
			if (!dsZipDocuments.Tables.Contains("dsZipDocuments"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "dsZipDocuments"), "dsZipDocuments");

			ZipDocumentDtoList list = new ZipDocumentDtoList();
			foreach (DataRow dr in dsZipDocuments.Tables["dsZipDocuments"].Rows)
			{
				// kod must convert, because .Value throws when the helper yields no value.
				ZipDocumentDto dto = new ZipDocumentDto(DataHelper.ValueToInt32(dr[columnCode]).Value,ObjectState.Unchanged,dr[columnStamp].ToString())
				{
					Path = dr["cesta"].ToString(),
					PathDestination = dr["cil_cesta"].ToString(),
					DestinationFile = dr["cil_soubor"].ToString()
				};
				list.Items.Add(dto);
			}
			return list;
		}

		/// <summary>
		/// Creates ZipDirectoryDtoList from DataSet.
		/// </summary>
		public static ZipDocumentDtoList CreateZipDirectoriesDtoList(DataSet dsZipDocuments)
		{
			// Reads the dsZipDirectories table into ZipDocumentDto items that hold only the code
			// and the cesta path, with an empty stamp, so no razitko column is needed.
			if (dsZipDocuments == null) throw new ArgumentNullException("dsZipDirectories");
			if (!dsZipDocuments.Tables.Contains("dsZipDirectories"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "dsZipDirectories"), "dsZipDirectories");

			ZipDocumentDtoList list = new ZipDocumentDtoList();
			foreach (DataRow dr in dsZipDocuments.Tables["dsZipDirectories"].Rows)
			{
				ZipDocumentDto dto = new ZipDocumentDto(DataHelper.ValueToInt32(dr[columnCode]).Value,ObjectState.Unchanged,"")
				{
					Path = dr["cesta"].ToString()
				};
				list.Items.Add(dto);
			}
			return list;
		}

		/// <summary>
		/// Creates UserDtoList from DataSet.
		/// </summary>
		public static UserDtoList CreateUserDtoList(DataSet dsUser)
		{
			// Users map one per row, using only kod, razitko and jmeno.
			if (dsUser == null) throw new ArgumentNullException("dsUser");
			if (!dsUser.Tables.Contains("users"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "users"), "dsUser");

			UserDtoList list = createUserDtoList(dsUser);
			return list;
		}

		/// <summary>
		/// Creates DirectoryRowDtoList from DataSet.
		/// </summary>
		public static DirectoryRowDtoList CreateDirectoryRowDtoList(DataSet dsDirectory)
		{
			// Requires directories. Optional columns such as RANK or hasChildren are probed per
			// row in createDirectoryRowDtoFromDataRow.
			if (dsDirectory == null) throw new ArgumentNullException("dsDirectory");
			if (!dsDirectory.Tables.Contains("directories"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directories"), "dsDirectory");

			DirectoryRowDtoList list = createDirectoryRowDtoList(dsDirectory);
			return list;
		}

		/// <summary>
		/// Creates DirectoryContentDto from DataSet.
		/// </summary>
		public static DirectoryContentDto CreateDirectoryContentDto(DataSet dsDirectoryContent)
		{
			// Applies the single-row rule to directory. createDirectoryContentDto then also needs
			// directories and documents, and it reads external_ids, IsFullText and statistics when
			// they are present.
			if (dsDirectoryContent == null) throw new ArgumentNullException("dsDirectoryContent");
			if (!dsDirectoryContent.Tables.Contains("directory"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directory"), "dsDirectoryContent");
			if (dsDirectoryContent.Tables["directory"].Rows.Count == 0)
				throw new ArgumentException(String.Format("Table \"{0}\" does contains any rows", "directory"), "dsDirectoryContent");
			if (dsDirectoryContent.Tables["directory"].Rows.Count > 1)
				throw new ArgumentException(String.Format("Table \"{0}\" contains more then one row", "directory"), "dsDirectoryContent");

			int recordCode = (int)dsDirectoryContent.Tables["directory"].Rows[0][columnCode];

			DirectoryContentDto dto = createDirectoryContentDto(recordCode, dsDirectoryContent);
			return dto;
		}

		/// <summary>
		/// Creates DirectoryDto from DataSet.
		/// </summary>
		public static DirectoryDto CreateDirectoryDto(DataSet dsDirectory)
		{
			// Applies the single-row rule to directory. createDirectoryDto then also needs users
			// for the author and deleter, and directory_rights.
			if (dsDirectory == null) throw new ArgumentNullException("dsDirectory");
			if (!dsDirectory.Tables.Contains("directory"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directory"), "dsDirectory");
			if (dsDirectory.Tables["directory"].Rows.Count == 0)
				throw new ArgumentException(String.Format("Table \"{0}\" does contains any rows", "directory"), "dsDirectory");
			if (dsDirectory.Tables["directory"].Rows.Count > 1)
				throw new ArgumentException(String.Format("Table \"{0}\" contains more then one row", "directory"), "dsDirectory");

			int recordCode = (int)dsDirectory.Tables["directory"].Rows[0][columnCode];

			DirectoryDto dto = createDirectoryDto(recordCode, dsDirectory);
			return dto;
		}

		/// <summary>
		/// Creates FavoriteDtoList from DataSet.
		/// </summary>
		public static FavoriteDtoList CreateFavoriteDtoList(DataSet dsFavorites)
		{
			// Favorites need a documents table too, because each favorite's k_Doc is resolved to a
			// document row.
			if (dsFavorites == null)
				throw new ArgumentNullException("dsFavorites");
			if (!dsFavorites.Tables.Contains("favorites"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "favorites"), "dsFavorites");
			if (!dsFavorites.Tables.Contains("documents"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "documents"), "dsFavorites");

			FavoriteDtoList list = createFavoriteDtoList(dsFavorites);
			return list;
		}

		/// <summary>
		/// Creates LastVisitedDtoList from DataSet.
		/// </summary>
		public static LastVisitedDtoList CreateLastVisitedDtoList(DataSet dsLastVisited)
		{
			// Last-visited entries need a documents table too, because each entry's k_Doc is
			// resolved to a document row.
			if (dsLastVisited == null) throw new ArgumentNullException("dsLastVisited");
			if (!dsLastVisited.Tables.Contains("last_visited"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "last_visited"), "dsLastVisited");
			if (!dsLastVisited.Tables.Contains("documents"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "documents"), "dsLastVisited");

			LastVisitedDtoList list = createLastVisitedDtoList(dsLastVisited);
			return list;
		}

		/// <summary>
		/// Creates MessageDtoList from DataSet.
		/// </summary>
		public static MessageDtoList CreateMessageDtoList(DataSet dsMessages)
		{
			// Messages also need a users table, because each message resolves its author through
			// createUserDto.
			if (dsMessages == null)	throw new ArgumentNullException("dsMessages");
			if (!dsMessages.Tables.Contains("messages"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "messages"), "dsMessages");

			MessageDtoList list = createMessageDtoList(dsMessages);
			return list;
		}

		/// <summary>
		/// Creates VersionDto from DataSet.
		/// </summary>
		public static VersionDto CreateVersionDto(DataSet dsData)
		{
			// Nothing is checked here. A null DataSet or a missing version table throws
			// NullReferenceException, and an empty table throws IndexOutOfRangeException. Only the
			// first row is used.
			DataRow drVersion = dsData.Tables["version"].Rows[0];

			VersionDto dto = createVersionDtoFromDataRow(drVersion);
			// Only the extension is resolved. User references, signatures, attributes, property
			// values and EXIF data stay as createVersionDtoFromDataRow leaves them, unlike the
			// full createVersionDto path.
			dto.Extension = createExtensionDto((int)drVersion["k_DocExtension"], dsData);
			return dto;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Создает DSSZakazkaDto из DataRow.
		/// </summary>
		private static DSSZakazkaDto createDSSZakazkaDto(DataRow row)
		{
			// The null branch gives code -1, state Unchanged, an empty stamp, empty strings and a
			// null KVarZakl.
			if (row == null)
			{
				return new DSSZakazkaDto(-1, ObjectState.Unchanged, "")
				{
					Znacka = "",
					Nazev = "",
					KVarZakl = null,
					ZnackaVarinata = "",
					NazevVarianta = "",
					ISPROFIN = ""
				};
			}

			// Text columns map DBNull to an empty string explicitly, and KVarZakl stays nullable.
			// kod must convert, or .Value throws.
			return new DSSZakazkaDto(DataHelper.ValueToInt32(row[columnCode]).Value, ObjectState.Unchanged, row[columnStamp].ToString())
			{
				Znacka = row["znacka"] == DBNull.Value ? "" : row["znacka"].ToString(),
				Nazev = row["nazev"] == DBNull.Value ? "" : row["nazev"].ToString(),
				KVarZakl = DataHelper.ValueToInt32(row["k_var_zakl"]),
				ZnackaVarinata = row["znacka_v"] == DBNull.Value ? "" : row["znacka_v"].ToString(),
				NazevVarianta = row["nazev_v"] == DBNull.Value ? "" : row["nazev_v"].ToString(),
				ISPROFIN = row["isprofin"] == DBNull.Value ? "" : row["isprofin"].ToString()
			};
		}

		/// <summary>
		/// Creates List&lt;VersionDto&gt; from DataSet.
		/// </summary>
		private static List<VersionDto> createVersionDtoList(int documentCode, DataSet dsData)
		{
			// Unlike the per-document filter below, an empty versions table throws, while a
			// document with no matching rows yields an empty list.
			if (!dsData.Tables.Contains("versions"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "versions"), "dsData");
			if (dsData.Tables["versions"].Rows.Count == 0)
				throw new ArgumentException(String.Format("Table \"{0}\" does contains any rows", "versions"), "dsData");

			List<VersionDto> list = new List<VersionDto>();

			DataRow[] drVersions = dsData.Tables["versions"].Select(
				String.Format("k_Doc = {0}", documentCode));
			foreach (DataRow drVersion in drVersions)
			{
				// Each matching row is looked up again by its code to build the full version
				// graph, which requires kod to be unique in versions.
				list.Add(createVersionDto((int)drVersion[columnCode], dsData));
			}

			return list;
		}

		/// <summary>
		/// Creates List&lt;DocumentRightsDto&gt; from DataSet.
		/// </summary>
		private static List<DocumentRightsDto> createDocumentRightsDtoList(int documentCode, DataSet dsData)
		{
			// Rights rows are selected by k_Doc. A table with no matching rows yields an empty
			// list rather than an error.
			if (!dsData.Tables.Contains("document_rights"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "document_rights"), "dsData");

			List<DocumentRightsDto> list = new List<DocumentRightsDto>();

			DataRow[] drRights = dsData.Tables["document_rights"].Select(
				String.Format("k_Doc = {0}", documentCode));
			foreach (DataRow drRight in drRights)
			{
				list.Add(createDocumentRightsDto((int)drRight[columnCode], dsData));
			}

			return list;
		}

		/// <summary>
		/// Creates List&lt;LinkDto&gt; from DataSet.
		/// </summary>
		private static List<LinkDto> createLinkDtoList(int documentCode, DataSet dsData)
		{
			// Links are selected by k_Doc, and each is rebuilt through getRowByCode, so kod must
			// be unique in links.
			if (!dsData.Tables.Contains("links"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "links"), "dsData");

			List<LinkDto> list = new List<LinkDto>();

			DataRow[] drLinks = dsData.Tables["links"].Select(
				String.Format("k_Doc = {0}", documentCode));
			foreach (DataRow drLink in drLinks)
			{
				list.Add(createLinkDto((int)drLink[columnCode], dsData));
			}

			return list;
		}

		/// <summary>
		/// Creates List&lt;PropertyDto&gt; from DataSet.
		/// </summary>
		private static List<PropertyDto> createPropertyDtoList(int typeCode, DataSet dsData)
		{
			// Properties belong to a type through k_DocType, and a type with no rows gets an empty
			// list.
			if (!dsData.Tables.Contains("properties"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "properties"), "dsData");

			List<PropertyDto> list = new List<PropertyDto>();

			DataRow[] drProperties = dsData.Tables["properties"].Select(
				String.Format("k_DocType = {0}", typeCode));
			foreach (DataRow drProperty in drProperties)
			{
				list.Add(createPropertyDto((int)drProperty[columnCode], dsData));
			}
			return list;
		}

		/// <summary>
		/// Creates List&lt;SignatureDto&gt; from DataSet.
		/// </summary>
		private static List<SignatureDto> createSignatureDtoList(int versionCode, DataSet dsData)
		{
			// Signatures are selected by k_DocVersion, and each also resolves its signing user
			// from users.
			if (!dsData.Tables.Contains("signatures"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "signatures"), "dsData");

			List<SignatureDto> list = new List<SignatureDto>();

			DataRow[] drSignatures = dsData.Tables["signatures"].Select(
				String.Format("k_DocVersion = {0}", versionCode));
			foreach (DataRow drSignature in drSignatures)
			{
				list.Add(createSignatureDto((int)drSignature[columnCode], dsData));
			}
			return list;
		}

		/// <summary>
		/// Creates List&lt;VersionAttributeDto&gt; from DataSet.
		/// </summary>
		private static List<VersionAttributeDto> createVersionAttributeDtoList(int versionCode, DataSet dsData)
		{
			// Version attributes are selected by k_DocVersion and carry only the attribute code.
			if (!dsData.Tables.Contains("version_attributes"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "version_attributes"), "dsData");

			List<VersionAttributeDto> list = new List<VersionAttributeDto>();

			DataRow[] drVersionAttributes = dsData.Tables["version_attributes"].Select(
				String.Format("k_DocVersion = {0}", versionCode));
			foreach (DataRow drVersionAttribute in drVersionAttributes)
			{
				list.Add(createVersionAttributeDto((int)drVersionAttribute[columnCode], dsData));
			}
			return list;
		}

		/// <summary>
		/// Creates List&lt;PropertyValueDto&gt; from DataSet.
		/// </summary>
		private static List<PropertyValueDto> createPropertyValueDtoList(int versionCode, DataSet dsData)
		{
			// Property values are selected by k_DocVersion, and each holds the property code and
			// its text value.
			if (!dsData.Tables.Contains("prop_values"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "prop_values"), "dsData");

			List<PropertyValueDto> list = new List<PropertyValueDto>();

			DataRow[] drPropertyValues = dsData.Tables["prop_values"].Select(
				String.Format("k_DocVersion = {0}", versionCode));
			foreach (DataRow drPropertyValue in drPropertyValues)
			{
				list.Add(createPropertyValueDto((int)drPropertyValue[columnCode], dsData));
			}
			return list;
		}

		/// <summary>
		/// Creates List&lt;ExifInfoDto&gt; from DataSet.
		/// </summary>
		private static List<ExifInfoDto> createExifInfoDtoList(int versionCode, DataSet dsData)
		{
			// EXIF rows are selected by k_DocVersion, and each maps to a date taken and optional
			// coordinates.
			if (!dsData.Tables.Contains("exif_info"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "exif_info"), "dsData");

			List<ExifInfoDto> list = new List<ExifInfoDto>();

			DataRow[] drExifInfoList = dsData.Tables["exif_info"].Select(
				String.Format("k_DocVersion = {0}", versionCode));
			foreach (DataRow drExifInfo in drExifInfoList)
			{
				list.Add(createExifInfoDto((int)drExifInfo[columnCode], dsData));
			}
			return list;
		}

		/// <summary>
		/// Creates DocumentRowDtoList from DataSet.
		/// </summary>
		private static DocumentRowDtoList createDocumentRowDtoList(DataSet dsDocumentRow)
		{
			// Also used by createDirectoryContentDto, so both paths map document rows the same
			// way.
			DocumentRowDtoList list = new DocumentRowDtoList();
			foreach (DataRow dr in dsDocumentRow.Tables["documents"].Rows)
			{
				list.Items.Add(createDocumentRowDtoFromDataRow(dr));
			}
			// statistics
			if (dsDocumentRow.Tables.Contains("statistics"))
			{
				// Only the first statistics row counts. A Page value that is not a boxed int, such
				// as DBNull, gives page 0, while TotalRows is unboxed directly and must be an int.
				// A statistics table that exists but is empty throws IndexOutOfRangeException.
				list.PageNumber = dsDocumentRow.Tables["statistics"].Rows[0]["Page"] is int ?(int)dsDocumentRow.Tables["statistics"].Rows[0]["Page"]:0;
				list.TotalRows = (int)dsDocumentRow.Tables["statistics"].Rows[0]["TotalRows"];
			}
			else
			{
				// Without statistics, the whole result is treated as one unpaged block: page 0 and
				// a total equal to the rows read, so 12 rows give TotalRows 12.
				list.PageNumber = 0;
				list.TotalRows = dsDocumentRow.Tables["documents"].Rows.Count;
			}
			return list;
		}

		/// <summary>
		/// Creates one DocumentRowDto per item, in array order, and fills the document-only fields
		/// with fixed values. There are no delete, lock or write rights; the version name is "1"
		/// and the size 0; the source file is the item name plus ".cadds"; IsExternal is true; and
		/// the icons and description come from the icon table.
		/// </summary>
		private static DocumentRowDtoList createCaddsDocumentRowDtoList(
			Aldemex.Dms.Shared.Cadds.DocumentationUnit[] items, DirectoryContentDto directory, DataSet dsIkonyCadds, DirectoryExternalIDDtoList externi_id)
		{
			DocumentRowDtoList list = new DocumentRowDtoList();
			// Only the first icon row is used, so every row shares the same two byte arrays by
			// reference.
			DataRow dr = dsIkonyCadds.Tables["dsIkonyCadds"].Rows[0];

			// Both icon columns are cast to byte[], so DBNull in either throws
			// InvalidCastException.
			byte[] small = (byte[])dr["mala_ikona"];
			byte[] large = (byte[])dr["velka_ikona"];

			string popis = dr["popis"].ToString();
			// Codes count down from -1: the first item gets -1 and the second -2, and each row's
			// ActualVersionCode equals its own code.
			int fakeCounter = -1;
			foreach (Aldemex.Dms.Shared.Cadds.DocumentationUnit item in items)
			{
				DateTime created;
				// Unparseable or null date strings fall back to the current local time instead of
				// failing. TryParse reads the text with the current culture.
				if (!DateTime.TryParse(item.createdOn, out created)) created = DateTime.Now;
				DateTime modifiedOn;
				if (!DateTime.TryParse(item.modifiedOn, out modifiedOn)) modifiedOn = DateTime.Now;

				// CanRead, DirectoryCode and Path come from the directory, and CreatedByCode is
				// the fixed value 20. The names and UIDs of the creating and modifying users come
				// from the item.
				DocumentRowDto row = new DocumentRowDto(fakeCounter,ObjectState.Unchanged,"")
				{
					Name = item.nameText,
					SmallIcon = small,
					LargeIcon = large,
					ActualVersionCode = fakeCounter,
					UIDUserModifiedBy = item.uidUserModifiedBy,
					ActualVersionCreated = modifiedOn,
					ActualVersionCreatedByName = item.userFullNameModifiedBy,
					ActualVersionName = "1",
					ActualVersionFileSize = 0,
					ActualVersionSourceFile = item.nameText + ".cadds",
					ActualVersionSourceFileExtensionDescription = popis,
					CanDelete = false,
					CanLock = false,
					CanRead = directory.CanRead,
					CanWrite = false,
					Created = created,
					CreatedByCode = 20,
					UIDUserCreatedBy = item.uidUserCreatedBy,
					CreatedByName = item.userFullNameCreatedBy,
					Deleted = null,
					DeletedBy = null,
					DeletedByName = "",
					Description = popis,
					DirectoryCode = directory.Code,
					IsAdmin = false,
					IsFavorite = false,
					Keywords = "",
					ParentCode = null,
					TypeCode = null,
					TypeName = "",
					ValidUntil = null,
					Rank = null,
					Path = directory.Path,
					IsExternal = true,
				};
				// The decrement comes after the row is built, so the row and its ActualVersionCode
				// share one value.
				fakeCounter--;
				list.Items.Add(row);
			}
			return list;
		}

		/// <summary>
		/// Performs the same mapping as the overload above, but the directory is a search result
		/// rather than a directory content DTO. The row initializers are repeated line for line, so
		/// an edit to one does not reach the other.
		/// </summary>
		private static DocumentRowDtoList createCaddsDocumentRowDtoList(
			Aldemex.Dms.Shared.Cadds.DocumentationUnit[] items, DirectorySearchExternalIDDto directory, DataSet dsIkonyCadds)
		{
			DocumentRowDtoList list = new DocumentRowDtoList();
			DataRow dr = dsIkonyCadds.Tables["dsIkonyCadds"].Rows[0];

			byte[] small = (byte[])dr["mala_ikona"];
			byte[] large = (byte[])dr["velka_ikona"];

			string popis = dr["popis"].ToString();
			int fakeCounter = -1;
			foreach (Aldemex.Dms.Shared.Cadds.DocumentationUnit item in items)
			{
				DateTime created;
				if (!DateTime.TryParse(item.createdOn, out created)) created = DateTime.Now;
				DateTime modifiedOn;
				if (!DateTime.TryParse(item.modifiedOn, out modifiedOn)) modifiedOn = DateTime.Now;

				DocumentRowDto row = new DocumentRowDto(fakeCounter,ObjectState.Unchanged,"")
				{
					Name = item.nameText,
					SmallIcon = small,
					LargeIcon = large,
					ActualVersionCode = fakeCounter,
					UIDUserModifiedBy = item.uidUserModifiedBy,
					ActualVersionCreated = modifiedOn,
					ActualVersionCreatedByName = item.userFullNameModifiedBy,
					ActualVersionName = "1",
					ActualVersionFileSize = 0,
					ActualVersionSourceFile = item.nameText + ".cadds",
					ActualVersionSourceFileExtensionDescription = popis,
					CanDelete = false,
					CanLock = false,
					CanRead = directory.CanRead,
					CanWrite = false,
					Created = created,
					CreatedByCode = 20,
					UIDUserCreatedBy = item.uidUserCreatedBy,
					CreatedByName = item.userFullNameCreatedBy,
					Deleted = null,
					DeletedBy = null,
					DeletedByName = "",
					Description = popis,
					DirectoryCode = directory.Code,
					IsAdmin = false,
					IsFavorite = false,
					Keywords = "",
					ParentCode = null,
					TypeCode = null,
					TypeName = "",
					ValidUntil = null,
					Rank = null,
					Path = directory.Path,
					IsExternal = true,
				};
				fakeCounter--;
				list.Items.Add(row);
			}
			return list;
		}

		/// <summary>
		/// Создает AttributeDtoList из DataSet.
		/// </summary>
		private static AttributeDtoList createAttributeDtoList(DataSet dsAttribute)
		{
			// PageNumber is 1 for any non-empty result and 0 for an empty one, and TotalRows is
			// the count; 5 rows give page 1 and total 5. Most list builders below use the same
			// rule.
			AttributeDtoList list = new AttributeDtoList();
			foreach (DataRow dr in dsAttribute.Tables["attributes"].Rows)
			{
				list.Items.Add(createAttributeDtoFromDataRow(dr));
			}
			list.PageNumber = list.Items.Count > 0 ? 1 : 0;
			list.TotalRows = list.Items.Count;
			return list;
		}

		/// <summary>
		/// Создает AldemexTableDtoList из DataSet.
		/// </summary>
		private static AldemexTableDtoList createAspeTableDtoList(DataSet dsAspeTable)
		{
			// Uses the same single-page rule as createAttributeDtoList, over the aspe_tables rows.
			AldemexTableDtoList list = new AldemexTableDtoList();
			foreach (DataRow dr in dsAspeTable.Tables["aspe_tables"].Rows)
			{
				list.Items.Add(createAspeTableDtoFromDataRow(dr));
			}
			list.PageNumber = list.Items.Count > 0 ? 1 : 0;
			list.TotalRows = list.Items.Count;
			return list;
		}

		/// <summary>
		/// Creates TypeDtoList from DataSet.
		/// </summary>
		private static TypeDtoList createTypeDtoList(DataSet dsType)
		{
			// Each type row is resolved again by code through createTypeDto so its properties can
			// be attached, which requires kod to be unique in types.
			TypeDtoList list = new TypeDtoList();
			foreach (DataRow dr in dsType.Tables["types"].Rows)
			{
				list.Items.Add(createTypeDto((int)dr[columnCode], dsType));
			}
			list.PageNumber = list.Items.Count > 0 ? 1 : 0;
			list.TotalRows = list.Items.Count;
			return list;
		}

		/// <summary>
		/// Creates FilterDtoList from DataSet.
		/// </summary>
		private static FilterDtoList createFilterDtoList(DataSet dsFilter)
		{
			// Filters get no paging values, unlike the other list builders here, so PageNumber and
			// TotalRows keep their defaults.
			FilterDtoList list = new FilterDtoList();
			foreach (DataRow dr in dsFilter.Tables["filters"].Rows)
			{
				list.Items.Add(createFilterDtoFromDataRow(dr));
			}
			return list;
		}

		/// <summary>
		/// Creates ExtensionDtoList from DataSet.
		/// </summary>
		private static ExtensionDtoList createExtensionDtoList(DataSet dsExtension)
		{
			// Uses the same single-page rule as createAttributeDtoList.
			ExtensionDtoList list = new ExtensionDtoList();
			foreach (DataRow dr in dsExtension.Tables["extensions"].Rows)
			{
				list.Items.Add(createExtensionDtoFromDataRow(dr));
			}
			list.PageNumber = list.Items.Count > 0 ? 1 : 0;
			list.TotalRows = list.Items.Count;
			return list;
		}

		/// <summary>
		/// Creates UserDtoList from DataSet.
		/// </summary>
		private static UserDtoList createUserDtoList(DataSet dsUser)
		{
			// Uses the same single-page rule as createAttributeDtoList, over the users rows.
			UserDtoList list = new UserDtoList();
			foreach (DataRow dr in dsUser.Tables["users"].Rows){
				list.Items.Add(createUserDtoFromDataRow(dr));
			}
			list.PageNumber = list.Items.Count > 0 ? 1 : 0;
			list.TotalRows = list.Items.Count;
			return list;
		}

		/// <summary>
		/// Creates DirectoryRowDtoList from DataSet.
		/// </summary>
		private static DirectoryRowDtoList createDirectoryRowDtoList(DataSet dsDirectory)
		{
			// Uses the same single-page rule, and each row probes its own optional columns.
			DirectoryRowDtoList list = new DirectoryRowDtoList();
			foreach (DataRow dr in dsDirectory.Tables["directories"].Rows)
			{
				list.Items.Add(createDirectoryRowDtoFromDataRow(dr));
			}
			list.PageNumber = list.Items.Count > 0 ? 1 : 0;
			list.TotalRows = list.Items.Count;
			return list;
		}

		/// <summary>
		/// Creates List&lt;DirectoryRightsDto&gt; from DataSet.
		/// </summary>
		private static List<DirectoryRightsDto> createDirectoryRightsDtoList(int directoryCode, DataSet dsData)
		{
			// Direct rights are selected by k_Dir, and each one resolves its optional user.
			if (!dsData.Tables.Contains("directory_rights"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directory_rights"), "dsData");

			List<DirectoryRightsDto> list = new List<DirectoryRightsDto>();

			DataRow[] drRights = dsData.Tables["directory_rights"].Select(
				String.Format("k_Dir = {0}", directoryCode));
			foreach (DataRow drRight in drRights)
			{
				list.Add(createDirectoryRightsDto((int)drRight[columnCode], dsData));
			}

			return list;
		}

		/// <summary>
		/// Creates List&lt;DirectoryRightsDto&gt; INHERITED from DataSet.
		/// </summary>
		private static List<DirectoryRightsDto> createDirectoryInheritedRightsDtoList(int directoryCode, DataSet dsData)
		{
			// Inherited rights come from a separate table but map through the same
			// DirectoryRightsDto builder as direct rights.
			if (!dsData.Tables.Contains("directory_rights_inherited"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directory_rights_inherited"), "dsData");
       		
			List<DirectoryRightsDto> list = new List<DirectoryRightsDto>();

			DataRow[] drRights = dsData.Tables["directory_rights_inherited"].Select(
				String.Format("k_Dir = {0}", directoryCode));

			foreach (DataRow drRight in drRights)
			{
				list.Add(createDirectoryInheritedRightsDto((int)drRight[columnCode], dsData));
			}

			return list;
		}

		/// <summary>
		/// Creates FavoriteDtoList from DataSet.
		/// </summary>
		private static FavoriteDtoList createFavoriteDtoList(DataSet dsFavorites)
		{
			// Each favorite is resolved again by code, and its document is looked up in documents.
			FavoriteDtoList list = new FavoriteDtoList();
			foreach (DataRow dr in dsFavorites.Tables["favorites"].Rows)
			{
				list.Items.Add(createFavoriteDto((int)dr[columnCode], dsFavorites));
			}
			list.PageNumber = list.Items.Count > 0 ? 1 : 0;
			list.TotalRows = list.Items.Count;
			return list;
		}

		/// <summary>
		/// Creates LastVisitedDtoList from DataSet.
		/// </summary>
		private static LastVisitedDtoList createLastVisitedDtoList(DataSet dsLastVisited)
		{
			// Each entry is resolved again by code, and its document is looked up in documents.
			LastVisitedDtoList list = new LastVisitedDtoList();
			foreach (DataRow dr in dsLastVisited.Tables["last_visited"].Rows)
			{
				list.Items.Add(createLastVisitedDto((int)dr[columnCode], dsLastVisited));
			}
			list.PageNumber = list.Items.Count > 0 ? 1 : 0;
			list.TotalRows = list.Items.Count;
			return list;
		}

		/// <summary>
		/// Creates MessageDtoList from DataSet.
		/// </summary>
		private static MessageDtoList createMessageDtoList(DataSet dsMessages)
		{
			// Each message is resolved again by code, and its author and optional deleter are
			// looked up in users.
			MessageDtoList list = new MessageDtoList();
			foreach (DataRow dr in dsMessages.Tables["messages"].Rows)
			{
				list.Items.Add(createMessageDto((int)dr[columnCode], dsMessages));
			}
			list.PageNumber = list.Items.Count > 0 ? 1 : 0;
			list.TotalRows = list.Items.Count;
			return list;
		}

		/// <summary>
		/// Creates DocumentDto from DataRow.
		/// </summary>
		private static DocumentDto createDocumentDto(int documentCode, DataSet dsData)
		{
			// Builds the full document graph in this order: base fields, author, optional deleter,
			// optional type with properties, then versions, rights and links.
			if (!dsData.Tables.Contains("document"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "document"), "dsData");

			DataRow row = getRowByCode(documentCode, dsData.Tables["document"]);
			DocumentDto dto = createDocumentDtoFromDataRow(row);
			// k_uzivatel_autor is unboxed directly and must name exactly one users row.
			dto.CreatedBy = createUserDto((int)row["k_uzivatel_autor"], dsData);
			// The "is int" test skips the deleter when the column is DBNull, so DeletedBy keeps
			// its default.
			if (row["k_uzivatel_smazal"] is int) dto.DeletedBy = createUserDto((int)row["k_uzivatel_smazal"], dsData);
			// A typed document pulls in the types and properties tables. An untyped document
			// leaves Type unset and never touches them.
			if (row["k_DocType"] != DBNull.Value) dto.Type = createTypeDto((int)row["k_DocType"], dsData);
			// Versions pull in users, extensions, signatures, attributes, property values and EXIF
			// rows for every version of the document.
			dto.Versions = createVersionDtoList(documentCode, dsData);
			dto.Rights = createDocumentRightsDtoList(documentCode, dsData);
			dto.Links = createLinkDtoList(documentCode, dsData);
			return dto;
		}

		/// <summary>
		/// Creates VersionDto from DataSet.
		/// </summary>
		private static VersionDto createVersionDto(int versionCode, DataSet dsData)
		{
			// Builds one full version: base fields, required author and extension, optional users,
			// then four child lists filtered by this version's code.
			if (!dsData.Tables.Contains("versions"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "versions"), "dsData");

			DataRow row = getRowByCode(versionCode, dsData.Tables["versions"]);
			VersionDto dto = createVersionDtoFromDataRow(row);
			dto.CreatedBy = createUserDto((int)row["k_uzivatel_autor"], dsData);
			// The actual-setter, lock holder and deleter are resolved only when their code column
			// holds an int.
			if (row["k_uzivatel_aktualni"] is int) dto.SetActualBy = createUserDto((int)row["k_uzivatel_aktualni"], dsData);
			if (row["k_uzivatel_zamek"] is int) dto.LockedBy = createUserDto((int)row["k_uzivatel_zamek"], dsData);
			if (row["k_uzivatel_smazal"] is int) dto.DeletedBy = createUserDto((int)row["k_uzivatel_smazal"], dsData);
			// k_DocExtension is required, and a missing or duplicated extension row throws.
			dto.Extension = createExtensionDto((int)row["k_DocExtension"], dsData);
			dto.Signatures = createSignatureDtoList(versionCode, dsData);
			dto.Attributes = createVersionAttributeDtoList(versionCode, dsData);
			dto.PropertyValues = createPropertyValueDtoList(versionCode, dsData);
			dto.ExifInfos = createExifInfoDtoList(versionCode, dsData);
			return dto;
		}

		/// <summary>
		/// Creates TypeDto from DataSet.
		/// </summary>
		private static TypeDto createTypeDto(int typeCode, DataSet dsData)
		{
			// Maps the type row and then collects its properties, so properties is needed even for
			// a type without any.
			if (!dsData.Tables.Contains("types"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "types"), "dsData");

			DataRow row = getRowByCode(typeCode, dsData.Tables["types"]);
			TypeDto dto = createTypeDtoFromDataRow(row);
			dto.Properties = createPropertyDtoList(typeCode, dsData);
			return dto;
		}

		/// <summary>
		/// Creates PropertyDto from DataSet.
		/// </summary>
		private static PropertyDto createPropertyDto(int propertyCode, DataSet dsData)
		{
			// Looks up one property row by code, and its typ text must be a known property type.
			if (!dsData.Tables.Contains("properties"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "properties"), "dsData");

			DataRow row = getRowByCode(propertyCode, dsData.Tables["properties"]);
			PropertyDto dto = createPropertyDtoFromDataRow(row);
			return dto;
		}

		/// <summary>
		/// Creates PropertyValueDto from DataSet.
		/// </summary>
		private static PropertyValueDto createPropertyValueDto(int propertyValueCode, DataSet dsData)
		{
			// Looks up one property value row by code.
			if (!dsData.Tables.Contains("prop_values"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "prop_values"), "dsData");

			DataRow row = getRowByCode(propertyValueCode, dsData.Tables["prop_values"]);
			PropertyValueDto dto = createPropertyValueDtoFromDataRow(row);
			return dto;
		}

		/// <summary>
		/// Creates ExifInfoDto from DataSet.
		/// </summary>
		private static ExifInfoDto createExifInfoDto(int exifInfoCode, DataSet dsData)
		{
			// Looks up one EXIF row by code.
			if (!dsData.Tables.Contains("exif_info"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "exif_info"), "dsData");

			DataRow row = getRowByCode(exifInfoCode, dsData.Tables["exif_info"]);
			ExifInfoDto dto = createExifInfoDtoFromDataRow(row);
			return dto;
		}

		/// <summary>
		/// Creates SignatureDto from DataSet.
		/// </summary>
		private static SignatureDto createSignatureDto(int signatureCode, DataSet dsData)
		{
			// Looks up one signature row by code and then its signer.
			if (!dsData.Tables.Contains("signatures"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "signatures"), "dsData");

			DataRow row = getRowByCode(signatureCode, dsData.Tables["signatures"]);
			SignatureDto dto = createSignatureDtoFromDataRow(row);
			// The signer is required: k_uzivatel is unboxed and resolved without a DBNull test.
			dto.User = createUserDto((int)row["k_uzivatel"], dsData);
			return dto;
		}

		/// <summary>
		/// Creates VersionAttributeDto from DataSet.
		/// </summary>
		private static VersionAttributeDto createVersionAttributeDto(int versionAttribudeCode, DataSet dsData)
		{
			// Looks up one version attribute row by code.
			if (!dsData.Tables.Contains("version_attributes"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "version_attributes"), "dsData");

			DataRow row = getRowByCode(versionAttribudeCode, dsData.Tables["version_attributes"]);
			VersionAttributeDto dto = createVersionAttributeDtoFromDataRow(row);
			return dto;
		}

		/// <summary>
		/// Creates ExtensionDto from DataSet.
		/// </summary>
		private static ExtensionDto createExtensionDto(int extensionCode, DataSet dsData)
		{
			// Looks up one extension row by code. It is shared by createVersionDto and
			// CreateVersionDto.
			if (!dsData.Tables.Contains("extensions"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "extensions"), "dsData");

			DataRow row = getRowByCode(extensionCode, dsData.Tables["extensions"]);
			ExtensionDto dto = createExtensionDtoFromDataRow(row);
			return dto;
		}

		/// <summary>
		/// Creates DocumentRightsDto from DataSet.
		/// </summary>
		private static DocumentRightsDto createDocumentRightsDto(int rightCode, DataSet dsData)
		{
			// Looks up one document rights row and its optional user.
			if (!dsData.Tables.Contains("document_rights"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "document_rights"), "dsData");

			DataRow row = getRowByCode(rightCode, dsData.Tables["document_rights"]);
			DocumentRightsDto dto = createDocumentRightsDtoFromDataRow(row);
			// A rights row may have no user, in which case User keeps its constructor value.
			if (row["k_uzivatel"] is int) dto.User = createUserDto((int)row["k_uzivatel"], dsData);
			return dto;
		}

		/// <summary>
		/// Creates DirectoryRightsDto from DataSet.
		/// </summary>
		private static DirectoryRightsDto createDirectoryRightsDto(int rightCode, DataSet dsData)
		{
			// Looks up one direct directory rights row and its optional user.
			if (!dsData.Tables.Contains("directory_rights"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directory_rights"), "dsData");

			DataRow row = getRowByCode(rightCode, dsData.Tables["directory_rights"]);
			DirectoryRightsDto dto = createDirectoryRightsDtoFromDataRow(row);
			if (row["k_uzivatel"] is int) dto.User = createUserDto((int)row["k_uzivatel"], dsData);
			return dto;
		}

		/// <summary>
		/// Creates DirectoryRightsDto from DataSet, INHERITED Rights.
		/// </summary>
		private static DirectoryRightsDto createDirectoryInheritedRightsDto(int rightCode, DataSet dsData)
		{
			// Reads the inherited table but reuses createDirectoryRightsDtoFromDataRow, so
			// inherited rows need the same columns, including hierarchy.
			if (!dsData.Tables.Contains("directory_rights_inherited"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directory_rights_inherited"), "dsData");

			DataRow row = getRowByCode(rightCode, dsData.Tables["directory_rights_inherited"]);
			DirectoryRightsDto dto = createDirectoryRightsDtoFromDataRow(row);
			if (row["k_uzivatel"] is int) dto.User = createUserDto((int)row["k_uzivatel"], dsData);

			return dto;
		}

		/// <summary>
		/// Creates UserDto from DataSet.
		/// </summary>
		private static UserDto createUserDto(int userCode, DataSet dsData)
		{
			// Shared by every builder that resolves a user code, so the users table must hold each
			// referenced code exactly once.
			if (!dsData.Tables.Contains("users"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "users"), "dsData");

			DataRow row = getRowByCode(userCode, dsData.Tables["users"]);
			UserDto dto = createUserDtoFromDataRow(row);
			return dto;
		}


		/// <summary>
		/// Creates AttributeDto from DataSet.
		/// </summary>
		private static AttributeDto createAttributeDto(int attributeCode, DataSet dsData)
		{
			// Looks up one attributes row by code and maps it the same way the list builder does.
			if (!dsData.Tables.Contains("attributes"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "attributes"), "dsData");

			DataRow row = getRowByCode(attributeCode, dsData.Tables["attributes"]);
			AttributeDto dto = createAttributeDtoFromDataRow(row);
			return dto;
		}

		/// <summary>
		/// Creates LinkDto from DataSet.
		/// </summary>
		private static LinkDto createLinkDto(int linkCode, DataSet dsData)
		{
			// Looks up one links row by code.
			if (!dsData.Tables.Contains("links"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "links"), "dsData");

			DataRow row = getRowByCode(linkCode, dsData.Tables["links"]);
			LinkDto dto = createLinkDtoFromDataRow(row);
			return dto;
		}

		/// <summary>
		/// Creates DirectoryContentDto from DataSet.
		/// </summary>
		private static DirectoryContentDto createDirectoryContentDto(int directoryCode, DataSet dsData)
		{
			// Builds the directory header, then its external IDs, full-text flag, subdirectories
			// and documents, all from the same DataSet.
			if (!dsData.Tables.Contains("directory"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directory"), "dsData");

			DataRow row = getRowByCode(directoryCode, dsData.Tables["directory"]);
			DirectoryContentDto dto = createDirectoryContentDtoFromDataRow(row);

			// When external_ids is missing or empty, the empty list set by
			// createDirectoryContentDtoFromDataRow stays, so ExterniIDList is not null on either
			// path.
			if (dsData.Tables.Contains("external_ids") && dsData.Tables["external_ids"].Rows.Count > 0)
			{
				dto.ExterniIDList = new DirectoryExternalIDDtoList();
				foreach (DataRow dr in dsData.Tables["external_ids"].Rows)
					dto.ExterniIDList.Items.Add(createDirectoryExternalIDDtoFromDataRow(dr));
			}
			// Only the first IsFullText row is read. Without that table, IsUseFulltextSearch keeps
			// its default.
			if (dsData.Tables.Contains("IsFullText") && dsData.Tables["IsFullText"].Rows.Count > 0)
				dto.IsUseFulltextSearch = DataHelper.ValueToBool(dsData.Tables["IsFullText"].Rows[0]["canFultext"]);

			// directories and documents are read here without a presence check, and both must
			// exist. Only Items is kept, so the paging from createDocumentRowDtoList is dropped.
			dto.Directories = createDirectoryRowDtoList(dsData).Items;
			dto.Documents = createDocumentRowDtoList(dsData).Items;
			
			return dto;
		}

		/// <summary>
		/// Creates DirectoryExternalIDDto from DataSet.
		/// </summary>
		private static DirectoryExternalIDDto createDirectoryExternalIDDtoFromDataRow(DataRow dr)
		{
			// Every .Value here throws when the helper yields no value, so kod, k_directory,
			// k_externi_id and kat_objektu must convert.
			DirectoryExternalIDDto dto = new DirectoryExternalIDDto(DataHelper.ValueToInt32(dr[columnCode]).Value,ObjectState.Unchanged,dr[columnStamp].ToString())
			{
				DirectoryCode = DataHelper.ValueToInt32(dr["k_directory"]).Value,
				ExternalIDCode = DataHelper.ValueToInt32(dr["k_externi_id"]).Value,
				ExternalID = dr["externi_id"].ToString(),
				Name = dr["nazev"].ToString(),
				IsObjectKategory = DataHelper.ValueToBool(dr["kat_objektu"]).Value
			};
			return dto;
		}

		/// <summary>
		/// Creates DirectoryDto from DataSet.
		/// </summary>
		private static DirectoryDto createDirectoryDto(int directoryCode, DataSet dsData)
		{
			// Maps the directory row, resolves its author and optional deleter from users, and
			// then attaches the direct rights.
			if (!dsData.Tables.Contains("directory"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "directory"), "dsData");

			DataRow row = getRowByCode(directoryCode, dsData.Tables["directory"]);
			DirectoryDto dto = createDirectoryDtoFromDataRow(row);
			dto.CreatedBy = createUserDto((int)row["k_uzivatel_autor"], dsData);
			if (row["k_uzivatel_smazal"] is int) dto.DeletedBy = createUserDto((int)row["k_uzivatel_smazal"], dsData);
			// Only direct rights are attached here; the inherited rights builder is not called on
			// this path.
			dto.Rights = createDirectoryRightsDtoList(directoryCode, dsData);

			return dto;
		}

		/// <summary>
		/// Creates FavoriteDto from DataSet.
		/// </summary>
		private static FavoriteDto createFavoriteDto(int favoriteCode, DataSet dsData)
		{
			// Both tables are checked again because this builder reads favorites and documents
			// directly.
			if (!dsData.Tables.Contains("favorites"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "favorites"), "dsData");
			if (!dsData.Tables.Contains("documents"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "documents"), "dsData");


			DataRow row = getRowByCode(favoriteCode, dsData.Tables["favorites"]);

			FavoriteDto dto = createFavoriteDtoFromDataRow(row);

			// A favorite points to its document through k_Doc, which must match exactly one
			// documents row.
			int documentCode = (int)row["k_Doc"];
			DataRow drDocRow = getRowByCode(documentCode, dsData.Tables["documents"]);
			dto.Document = createDocumentRowDtoFromDataRow(drDocRow);
			return dto;
		}

		/// <summary>
		/// Creates LastVisitedDto from DataSet.
		/// </summary>
		private static LastVisitedDto createLastVisitedDto(int lastVisitedCode, DataSet dsData)
		{
			// Both tables are checked because the entry and its document come from different
			// tables.
			if (!dsData.Tables.Contains("last_visited"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "last_visited"), "dsData");
			if (!dsData.Tables.Contains("documents"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "documents"), "dsData");


			DataRow row = getRowByCode(lastVisitedCode, dsData.Tables["last_visited"]);

			LastVisitedDto dto = createLastVisitedDtoFromDataRow(row);

			// k_Doc must match exactly one documents row, and that row then goes through the full
			// document-row mapping.
			int documentCode = (int)row["k_Doc"];
			DataRow drDocRow = getRowByCode(documentCode, dsData.Tables["documents"]);
			dto.Document = createDocumentRowDtoFromDataRow(drDocRow);
			return dto;
		}

		/// <summary>
		/// Creates MessageDto from DataSet.
		/// </summary>
		private static MessageDto createMessageDto(int messageCode, DataSet dsData)
		{
			// Maps a message, resolves its required author, and resolves its deleter only when
			// k_uzivatel_smazal holds an int.
			if (!dsData.Tables.Contains("messages"))
				throw new ArgumentException(String.Format("DataSet does not contains table \"{0}\"", "messages"), "dsData");

			DataRow row = getRowByCode(messageCode, dsData.Tables["messages"]);
			MessageDto dto = createMessageDtoFromDataRow(row);
			dto.CreatedBy = createUserDto((int)row["k_uzivatel_autor"], dsData);
			if (row["k_uzivatel_smazal"] is int) dto.DeletedBy = createUserDto((int)row["k_uzivatel_smazal"], dsData);
			return dto;
		}


		/// <summary>
		/// Creates DocumentDto from DataRow.
		/// </summary>
		private static DocumentDto createDocumentDtoFromDataRow(DataRow row)
		{
			// createDto supplies the code and stamp. The direct casts below need dtm_vytvoreno as
			// DateTime and the rights flags as bool, while nullable fields go through DataHelper.
			DocumentDto dto = createDto<DocumentDto>(row);

			dto.ParentCode = DataHelper.ValueToInt32(row["k_predch"]);
			dto.DirectoryCode = DataHelper.ValueToInt32(row["k_Directory"]);
			dto.Name = row["nazev"].ToString();
			dto.Description = DataHelper.ValueToString(row["popis"]);
			dto.Created = (DateTime)row["dtm_vytvoreno"];
			dto.Deleted = DataHelper.ValueToDateTime(row["dtm_smazano"]);
			dto.ValidUntil = DataHelper.ValueToDateTime(row["dtm_platnost_do"]);
			dto.IsFavorite = (bool)row["favorite"];
			dto.CanRead = (bool)row["cteni"];
			dto.CanWrite = (bool)row["zapis"];
			dto.CanDelete = (bool)row["mazani"];
			dto.CanLock = (bool)row["zamek"];
			dto.IsAdmin = (bool)row["admin"];
			dto.Path = row["hierarchy"].ToString();
			return dto;
		}

		/// <summary>
		/// Создает DmsGParamDto из row.
		/// </summary>
		public static DmsGParamDto createDmsGParamDtoFromDataRow(DataRow row)
		{
			// Public despite its name and region. Both flags use .Value, so each column must
			// convert to a bool.
			DmsGParamDto dto = createDto<DmsGParamDto>(row);
			dto.IsAutoVersionNumbering = DataHelper.ValueToBool(row["dms_aut_cislo_verze"]).Value;
			dto.CanShowDocumentsFromCADDS = DataHelper.ValueToBool(row["dms_doc_cadds"]).Value;
			return dto;
		}

		/// <summary>
		/// Creates VersionDto from DataRow.
		/// </summary>
		private static VersionDto createVersionDtoFromDataRow(DataRow row)
		{
			// Maps the scalar version columns; the author, extension and child lists are attached
			// by the callers.
			VersionDto dto = createDto<VersionDto>(row);

			dto.IsActual = (bool)row["aktualni"];
			dto.Version = row["verze"].ToString();
			dto.SourceFile = row["zdroj_soubor"].ToString();
			// velikost must be a long and hash_SHA256 a byte[], since DBNull in either throws
			// InvalidCastException.
			dto.FileSize = (long)row["velikost"];
			dto.Hash = (byte[])row["hash_SHA256"];
			dto.DestinationPath = DataHelper.ValueToString(row["cil_cesta"]);
			dto.DestinationFile = DataHelper.ValueToString(row["cil_soubor"]);
			dto.Keywords = DataHelper.ValueToString(row["keywords"]);
			dto.PlainText = DataHelper.ValueToString(row["plain_text"]);
			dto.Created = (DateTime)row["dtm_vytvoreno"];
			dto.SetActual = DataHelper.ValueToDateTime(row["dtm_aktualni"]);
			dto.Locked = DataHelper.ValueToDateTime(row["dtm_zamceno"]);
			dto.Deleted = DataHelper.ValueToDateTime(row["dtm_smazano"]);

			return dto;
		}

		/// <summary>
		/// Creates TypeDto from DataRow.
		/// </summary>
		private static TypeDto createTypeDtoFromDataRow(DataRow row)
		{
			// Maps the type columns; the properties are attached by createTypeDto.
			TypeDto dto = createDto<TypeDto>(row);

			dto.Name = row["nazev"].ToString();
			dto.Description = DataHelper.ValueToString(row["popis"]);
			dto.IsForIndexing = (bool)row["indexovat"];
			dto.ValidityDuration = DataHelper.ValueToInt32(row["platnost_delka"]);
			// A non-int platnost_DTMR, such as DBNull, becomes the ValidityUnit with underlying
			// value 0.
			dto.ValidityUnit = (ValidityUnit)(row["platnost_DTMR"] is int ? (int)row["platnost_DTMR"] : 0);

			return dto;
		}

		/// <summary>
		/// Creates PropertyDto from DataRow.
		/// </summary>
		private static PropertyDto createPropertyDtoFromDataRow(DataRow row)
		{
			PropertyDto dto = createDto<PropertyDto>(row);

			dto.Name = row["nazev"].ToString();
			// The typ text goes through stringToPropertyType, which throws for any name it does
			// not list.
			dto.Type = stringToPropertyType(row["typ"].ToString());
			dto.Size = DataHelper.ValueToInt32(row["delka"]);
			dto.DecimalPlaces = DataHelper.ValueToByte(row["delka_dec"]);
			dto.PossibleValues = DataHelper.ValueToString(row["enum"]);
			dto.IsRequired = (bool)row["povinne"];

			return dto;
		}

		/// <summary>
		/// Creates PropertyValueDto from DataRow.
		/// </summary>
		private static PropertyValueDto createPropertyValueDtoFromDataRow(DataRow row)
		{
			// k_DocTypeProp is unboxed directly, so a value row must always name its property.
			PropertyValueDto dto = createDto<PropertyValueDto>(row);

			dto.PropertyCode = (int)row["k_DocTypeProp"];
			dto.Value = DataHelper.ValueToString(row["hodnota"]);

			return dto;
		}

		/// <summary>
		/// Creates ExifInfoDto from DataRow.
		/// </summary>
		private static ExifInfoDto createExifInfoDtoFromDataRow(DataRow row)
		{
			ExifInfoDto dto = createDto<ExifInfoDto>(row);

			dto.DateTaken = DataHelper.ValueToDateTime(row["dtm_porizeni"]);
			// Coordinates arrive as decimals and are converted to double only when present;
			// otherwise Longitude and Latitude keep their defaults.
			decimal? lon = DataHelper.ValueToDecimal(row["zem_delka"]);
			if (lon.HasValue) dto.Longitude = Convert.ToDouble(lon.Value);
			decimal? lat = DataHelper.ValueToDecimal(row["zem_sirka"]);
			if (lat.HasValue) dto.Latitude = Convert.ToDouble(lat.Value);

			return dto;
		}

		/// <summary>
		/// Creates SignatureDto from DataRow.
		/// </summary>
		private static SignatureDto createSignatureDtoFromDataRow(DataRow row)
		{
			// Both the signing date and the signature text stay nullable.
			SignatureDto dto = createDto<SignatureDto>(row);

			dto.Signed = DataHelper.ValueToDateTime(row["datum"]);
			dto.Signature = DataHelper.ValueToString(row["podpis"]);

			return dto;
		}

		/// <summary>
		/// Creates VersionAttributeDto from DataRow.
		/// </summary>
		private static VersionAttributeDto createVersionAttributeDtoFromDataRow(DataRow row)
		{
			// Only the attribute code is mapped, and it must be a boxed int.
			VersionAttributeDto dto = createDto<VersionAttributeDto>(row);

			dto.AttributeCode = (int)row["k_DocAttrib"];

			return dto;
		}

		/// <summary>
		/// Creates ExtensionDto from DataRow.
		/// </summary>
		private static ExtensionDto createExtensionDtoFromDataRow(DataRow row)
		{
			// Maps the extension text, with nullable description and association.
			ExtensionDto dto = createDto<ExtensionDto>(row);

			dto.Extension = row["pripona"].ToString();
			dto.Description = DataHelper.ValueToString(row["popis"]);
			dto.Association = DataHelper.ValueToString(row["asociace"]);

			return dto;
		}

		/// <summary>
		/// Creates DirectoryDto from DataRow.
		/// </summary>
		private static DirectoryDto createDirectoryDtoFromDataRow(DataRow row)
		{
			// Maps the directory columns; the author, deleter and rights are attached by
			// createDirectoryDto.
			DirectoryDto dto = createDto<DirectoryDto>(row);

			dto.ParentCode = DataHelper.ValueToInt32(row["k_predch"]);
			dto.Name = row["nazev"].ToString();
			dto.Description = DataHelper.ValueToString(row["popis"]);
			dto.Created = (DateTime)row["dtm_vytvoreno"];
			dto.Deleted = DataHelper.ValueToDateTime(row["dtm_smazano"]);
			// dss_objekt is optional. When the column is present, DBNull counts as false and any
			// other value is converted.
			if (row.Table.Columns.Contains("dss_objekt"))
				dto.IsDSSObject = row["dss_objekt"] != DBNull.Value && DataHelper.ValueToBool(row["dss_objekt"]).Value;

			return dto;
		}

		/// <summary>
		/// Creates DirectoryRowDto from DataRow.
		/// </summary>
		private static DirectoryRowDto createDirectoryRowDtoFromDataRow(DataRow row)
		{
			// Maps a directory list row. The rights flags and dtm_vytvoreno are unboxed directly,
			// and the later columns are optional.
			DirectoryRowDto dto = createDto<DirectoryRowDto>(row);

			dto.ParentCode = DataHelper.ValueToInt32(row["k_predch"]);
			dto.Path = row["hierarchy"].ToString();
			dto.Name = row["nazev"].ToString();
			dto.Description = DataHelper.ValueToString(row["popis"]);
			dto.Created = (DateTime)row["dtm_vytvoreno"];
			dto.CreatedByName = row["autor"].ToString();
			dto.CanRead = (bool)row["cteni"];
			dto.CanWrite = (bool)row["zapis"];
			dto.CanDelete = (bool)row["mazani"];
			dto.IsAdmin = (bool)row["admin"];

			// The empty name is set first, so a row without deletion data still has a non-null
			// DeletedByName.
			dto.DeletedByName = "";
			// Deletion data is set only when the column exists and holds a code. The deleter is
			// built inline from the smazal name with an empty stamp, not looked up in users.
			if (row.Table.Columns.Contains("k_uzivatel_smazal") && DataHelper.ValueToInt32(row["k_uzivatel_smazal"]).HasValue)
			{
				dto.Deleted = DataHelper.ValueToDateTime(row["dtm_smazano"]);
				dto.DeletedByName = row["smazal"].ToString();
				dto.DeletedBy = new UserDto(DataHelper.ValueToInt32(row["k_uzivatel_smazal"]).Value,ObjectState.Unchanged,"")
				{
					Name = row["smazal"].ToString()
				};
			}
			// RANK, hasChildren, dss_objekt and hasObjectKat are each optional. The three flags
			// use .Value, so when present they must convert to bool.
			if (row.Table.Columns.Contains("RANK")) dto.Rank = DataHelper.ValueToInt32(row["RANK"]);
			
			if (row.Table.Columns.Contains("hasChildren")) dto.HasChildren = DataHelper.ValueToBool(row["hasChildren"]).Value;
			
			// проверка на DSS
			if (row.Table.Columns.Contains("dss_objekt")) dto.IsDSSObject = DataHelper.ValueToBool(row["dss_objekt"]).Value;
			if (row.Table.Columns.Contains("hasObjectKat")) dto.HasObjectKat = DataHelper.ValueToBool(row["hasObjectKat"]).Value;
			
			return dto;
		}

		/// <summary>
		/// Creates DocumentRightsDto from DataRow.
		/// </summary>
		private static DocumentRightsDto createDocumentRightsDtoFromDataRow(DataRow row)
		{
			// The rights flags stay nullable here, except admin, which is unboxed and must be a
			// bool.
			DocumentRightsDto dto = createDto<DocumentRightsDto>(row);

			dto.CanRead = DataHelper.ValueToBool(row["cteni"]);
			dto.CanWrite = DataHelper.ValueToBool(row["zapis"]);
			dto.CanDelete = DataHelper.ValueToBool(row["mazani"]);
			dto.CanLock = DataHelper.ValueToBool(row["zamek"]);
			dto.IsAdmin = (bool)row["admin"];

			return dto;
		}

		/// <summary>
		/// Creates DirectoryRightsDto from DataRow.
		/// </summary>
		private static DirectoryRightsDto createDirectoryRightsDtoFromDataRow(DataRow row)
		{
			// The three rights flags are cast from nullable to bool, so each must convert, and
			// admin is unboxed directly.
			DirectoryRightsDto dto = createDto<DirectoryRightsDto>(row);

			dto.CanRead = (bool)DataHelper.ValueToBool(row["cteni"]);
			dto.CanWrite = (bool)DataHelper.ValueToBool(row["zapis"]);
			dto.CanDelete = (bool)DataHelper.ValueToBool(row["mazani"]);
			dto.Path = row["hierarchy"].ToString();
			dto.IsAdmin = (bool)row["admin"];

			return dto;
		}

		/// <summary>
		/// Creates UserDto from DataRow.
		/// </summary>
		private static UserDto createUserDtoFromDataRow(DataRow row)
		{
			// Only the name is mapped on top of the code and stamp.
			UserDto dto = createDto<UserDto>(row);

			dto.Name = row["jmeno"].ToString();

			return dto;
		}

		/// <summary>
		/// Creates AttributeDto from DataRow.
		/// </summary>
		private static AttributeDto createAttributeDtoFromDataRow(DataRow row)
		{
			// The znacka column is taken with ToString, while nazev stays nullable.
			AttributeDto dto = createDto<AttributeDto>(row);

			dto.Sign = row["znacka"].ToString();
			dto.Name = DataHelper.ValueToString(row["nazev"]);

			return dto;
		}


		/// <summary>
		/// Создает AldemexTableDto из DataRow.
		/// </summary>
		private static AldemexTableDto createAspeTableDtoFromDataRow(DataRow row)
		{
			// Only the tabulka name is mapped.
			AldemexTableDto dto = createDto<AldemexTableDto>(row);

			dto.Name = DataHelper.ValueToString(row["tabulka"]);

			return dto;
		}

		/// <summary>
		/// Creates LinkDto from DataRow.
		/// </summary>
		private static LinkDto createLinkDtoFromDataRow(DataRow row)
		{
			// k_uzivtab and k_vety are unboxed directly, and the other fields are text.
			LinkDto dto = createDto<LinkDto>(row);

			dto.TableCode = (int)row["k_uzivtab"];
			dto.RecordCode = (int)row["k_vety"];
			dto.TableName = row["tabulka"].ToString();
			dto.Type = row["typ"].ToString();
			dto.Sign = DataHelper.ValueToString(row["znacka"]);
			dto.Name = DataHelper.ValueToString(row["nazev"]);
			dto.Path = DataHelper.ValueToString(row["cesta"]);

			return dto;
		}

		/// <summary>
		/// Creates DocumentRowDto from DataRow.
		/// </summary>
		private static DocumentRowDto createDocumentRowDtoFromDataRow(DataRow row)
		{
			// Used by document lists, favorites and last-visited entries. The row must carry the
			// document columns plus mala_ikona and velka_ikona as byte arrays.
			DocumentRowDto dto = createDto<DocumentRowDto>(row);

			dto.ParentCode = DataHelper.ValueToInt32(row["k_predch"]);
			dto.DirectoryCode = DataHelper.ValueToInt32(row["k_directory"]);
			dto.Path = row["hierarchy"].ToString();
			dto.Name = row["nazev"].ToString();
			dto.Description = DataHelper.ValueToString(row["popis"]);
			dto.Created = (DateTime)row["dtm_vytvoreno"];
			dto.ValidUntil = DataHelper.ValueToDateTime(row["dtm_platnost_do"]);
			// The actual-version columns are unboxed directly, so every document row needs an
			// actual version with an int code, a DateTime creation time and a long size.
			dto.ActualVersionCode = (int)row["k_aktualni_verze"];
			dto.ActualVersionName = row["aktualni_verze"].ToString();
			dto.ActualVersionCreated = (DateTime)row["aktualni_verze_dtm_vytvoreno"];
			dto.ActualVersionCreatedByName = DataHelper.ValueToString(row["aktualni_verze_autor"]);
			dto.ActualVersionFileSize = (long)row["aktualni_verze_velikost"];
			dto.ActualVersionSourceFile = row["aktualni_verze_soubor"].ToString();
			dto.ActualVersionSourceFileExtensionDescription = DataHelper.ValueToString(row["aktualni_verze_soubor_pripona_popis"]);
			dto.Keywords = DataHelper.ValueToString(row["keywords"]);
			dto.CreatedByCode = (int)row["k_uzivatel_autor"];
			dto.CreatedByName = DataHelper.ValueToString(row["autor"]);
			dto.TypeCode = DataHelper.ValueToInt32(row["k_DocType"]);
			dto.TypeName = row["doc_type"].ToString();
			dto.CanRead = (bool)row["cteni"];
			dto.CanWrite = (bool)row["zapis"];
			dto.CanDelete = (bool)row["mazani"];
			dto.CanLock = (bool)row["zamek"];
			dto.IsAdmin = (bool)row["admin"];
			dto.IsFavorite = (bool)row["favorite"];
			dto.SmallIcon = (byte[])row["mala_ikona"];
			dto.LargeIcon = (byte[])row["velka_ikona"];

			dto.DeletedByName = "";
			// Uses the same optional deletion handling as directory rows, with an inline deleter
			// that has an empty stamp.
			if (row.Table.Columns.Contains("k_uzivatel_smazal")&&DataHelper.ValueToInt32(row["k_uzivatel_smazal"]).HasValue)
			{
				dto.Deleted = DataHelper.ValueToDateTime(row["dtm_smazano"]);
				dto.DeletedByName = row["smazal"].ToString();
				dto.DeletedBy = new UserDto(DataHelper.ValueToInt32(row["k_uzivatel_smazal"]).Value,ObjectState.Unchanged,"")
				{
					Name = row["smazal"].ToString()
				};
			}

			if (row.Table.Columns.Contains("RANK")) dto.Rank = DataHelper.ValueToInt32(row["RANK"]);

			return dto;
		}

		/// <summary>
		/// Creates FilterDto from DataRow.
		/// </summary>
		private static FilterDto createFilterDtoFromDataRow(DataRow row)
		{
			// Most filter fields are copied as text or nullable dates. The user is built inline
			// from k_uzivatel and jmeno, and k_uzivatel must convert.
			FilterDto dto = createDto<FilterDto>(row);

			dto.ChooseExtension = row["pripony_souboru"].ToString();
			dto.CreatedBy = row["autor"].ToString();
			dto.CreatedFrom = DataHelper.ValueToDateTime(row["zalozeno_od"]);
			dto.CreatedTo = DataHelper.ValueToDateTime(row["zalozeno_do"]);
			dto.FilterName = row["nazev_filtru"].ToString();
			dto.Name = row["nazev"].ToString();
			dto.Type = row["typ"].ToString();
			dto.User = new UserDto(DataHelper.ValueToInt32(row["k_uzivatel"]).Value,ObjectState.Unchanged,"")
			{
				Name = row["jmeno"].ToString()
			};
			dto.Validity = DataHelper.ValueToBool(row["platnost"]);
			dto.ValidityFrom = DataHelper.ValueToDateTime(row["platnost_od"]);
			dto.ValidityTo = DataHelper.ValueToDateTime(row["platnost_do"]);
			dto.Version = row["verze"].ToString();
			dto.VersionCreatedBy = row["verze_autor"].ToString();
			dto.VersionCreatedFrom = DataHelper.ValueToDateTime(row["verze_od"]);
			dto.VersionCreatedTo = DataHelper.ValueToDateTime(row["verze_do"]);
			dto.DeletedBy = row["smazal"].ToString();
			dto.DeletedFrom = DataHelper.ValueToDateTime(row["smazano_od"]);
			dto.DeletedTo = DataHelper.ValueToDateTime(row["smazano_do"]);

			return dto;
		}

		/// <summary>
		/// Creates DirectoryContentDto from DataRow.
		/// </summary>
		private static DirectoryContentDto createDirectoryContentDtoFromDataRow(DataRow row)
		{
			// The rights flags are unboxed directly. ExterniIDList starts empty and is filled
			// later by createDirectoryContentDto when external_ids has rows.
			DirectoryContentDto dto = createDto<DirectoryContentDto>(row);

			dto.ParentCode = DataHelper.ValueToInt32(row["k_predch"]);
			dto.Name = row["nazev"].ToString();
			dto.ExterniIDList = new DirectoryExternalIDDtoList();
			dto.Description = DataHelper.ValueToString(row["popis"]);
			dto.CanRead = (bool)row["cteni"];
			dto.CanWrite = (bool)row["zapis"];
			dto.CanDelete = (bool)row["mazani"];
			dto.IsAdmin = (bool)row["admin"];
			dto.Path = row["hierarchy"].ToString();

			return dto;
		}

		/// <summary>
		/// Creates FavoriteDto from DataRow.
		/// </summary>
		private static FavoriteDto createFavoriteDtoFromDataRow(DataRow row)
		{
			// k_uzivatel is unboxed directly, and the document is attached by createFavoriteDto.
			FavoriteDto dto = createDto<FavoriteDto>(row);

			dto.UserCode = (int)row["k_uzivatel"];

			return dto;
		}

		/// <summary>
		/// Creates LastVisitedDto from DataRow.
		/// </summary>
		private static LastVisitedDto createLastVisitedDtoFromDataRow(DataRow row)
		{
			// Both the user code and dtm_visited are unboxed directly, so neither may be DBNull.
			LastVisitedDto dto = createDto<LastVisitedDto>(row);

			dto.UserCode = (int)row["k_uzivatel"];
			dto.Visited = (DateTime)row["dtm_visited"];
			
			return dto;
		}

		/// <summary>
		/// Creates MessageDto from DataRow.
		/// </summary>
		private static MessageDto createMessageDtoFromDataRow(DataRow row)
		{
			// k_Doc and dtm_vytvoreno are unboxed directly, and the deletion date stays nullable.
			MessageDto dto = createDto<MessageDto>(row);

			dto.DocumentCode = (int)row["k_Doc"];
			dto.Text = row["zprava"].ToString();
			dto.Created = (DateTime)row["dtm_vytvoreno"];
			dto.Deleted = DataHelper.ValueToDateTime(row["dtm_smazano"]);

			return dto;
		}

		/// <summary>
		/// Creates Dto from DataRow.
		/// </summary>
		private static TDto createDto<TDto>(DataRow row)
			where TDto : DtoBase
		{
			// This is the shared entry point for every leaf builder. It checks the row and its two
			// identity columns before any mapping.
			if (row == null) throw new ArgumentNullException("row");
			if (!row.Table.Columns.Contains(columnCode))
				throw new ArgumentException(String.Format("DataRow does not contains column \"{0}\"", columnCode), "row");
			if (!row.Table.Columns.Contains(columnStamp))
				throw new ArgumentException(String.Format("DataRow does not contains column \"{0}\"", columnStamp), "row");

			// kod must be a boxed int, or the cast throws InvalidCastException.
			int code = (int)row[columnCode];
			// The stamp goes through DataHelper.ByteArrayToString, unlike the list builders that
			// call ToString on razitko.
			string stamp = DataHelper.ByteArrayToString(row[columnStamp]);
			// Activator.CreateInstance looks for a public constructor that takes (int,
			// ObjectState, string). A DTO type without one throws MissingMethodException.
			TDto dto = (TDto)Activator.CreateInstance(typeof(TDto), code, ObjectState.Unchanged, stamp);

			return dto;
		}


		/// <summary>
		/// Converts string to PropertyType.
		/// </summary>
		private static PropertyType stringToPropertyType(string typeName)
		{
			// Matching is exact and case-sensitive, so "Int" or "int " falls to the default and
			// throws ArgumentException.
			switch (typeName)
			{
				case "bit":
					return PropertyType.Bool;
				case "int":
					return PropertyType.Int;
				case "real":
					return PropertyType.Real;
				case "string":
					return PropertyType.String;
				case "enum":
					return PropertyType.Enum;
				case "date":
					return PropertyType.Date;
				case "datetime":
					return PropertyType.DateTime;
				case "xml":
					return PropertyType.Xml;
				case "binary":
					return PropertyType.Binary;
				default:
					throw new ArgumentException(String.Format("Unknown property type \"{0}\"", typeName), "typeName");
			}
		}

		/// <summary>
		/// Converts PropertyType to string.
		/// </summary>
		private static string propertyTypeToString(PropertyType type)
		{
			// The inverse of stringToPropertyType: each listed type maps back to the same text
			// that produces it.
			switch (type)
			{
				case PropertyType.Bool:
					return "bit";
				case PropertyType.Int:
					return "int";
				case PropertyType.Real:
					return "real";
				case PropertyType.String:
					return "string";
				case PropertyType.Enum:
					return "enum";
				case PropertyType.Date:
					return "date";
				case PropertyType.DateTime:
					return "datetime";
				case PropertyType.Xml:
					return "xml";
				case PropertyType.Binary:
					return "binary";
				default:
					throw new ArgumentException(String.Format("Unknown property type \"{0}\"", type), "type");
			}
		}

		/// <summary>
		/// Searches for a row with recordCode in columnCode.
		/// </summary>
		private static DataRow getRowByCode(int recordCode, DataTable dtData)
		{
			// Looks up a row by the shared columnCode.
			return getRowByCode(recordCode, columnCode, dtData);
		}

		/// <summary>
		/// Searches for a row with recordCode in columnName.
		/// </summary>
		private static DataRow getRowByCode(int recordCode, string columnName, DataTable dtData)
		{
			// The filter is built from the column name and the number; code 42 gives "kod = 42"
			// and code -1 gives "kod = -1".
			DataRow[] drFound = dtData.Select(
				String.Format("{0} = {1}", columnName, recordCode));
			// Exactly one match is required, and none or several both throw ArgumentException, so
			// codes must be unique within each table.
			if (drFound.Length == 0)
				throw new ArgumentException(String.Format("Record with code {0} not found", recordCode), "recordCode");
			if (drFound.Length > 1)
				throw new ArgumentException(String.Format("More then one record with code {0} found", recordCode), "recordCode");

			return drFound[0];
		}

		#endregion
	}
}
