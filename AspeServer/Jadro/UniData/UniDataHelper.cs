/*
 * Turns DTO object graphs into XML that describes insert, update or delete operations, and
 * bulk-loads DataSet tables into SQL Server temporary tables. The public CreateXmlFromDto
 * overloads pick an operation and walk the DTO and, through reflection, its slave DTOs. Each
 * record's XML is collected in a StringBuilder per table name, kept in a dictionary that the
 * record and slave walkers share. The builders are then joined under an operation tag and wrapped
 * in a UNIDATA root. Property values are rendered by formatFieldValue, and raw SQL literals for
 * InsertDataset come from hodnotaNaString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Data.SqlTypes;
using AspeServer.Interface.Atributy;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro.UniData {
	public static class UniDataHelper {
		/// <summary>
		/// Tag names of the generated XML: UNIDATA is the root, INSERT/UPDATE/DELETE wrap the
		/// operation, INS wraps one inserted record, and SET/WHERE split an update or delete
		/// record.
		/// </summary>
		private const string tagUnidata = "UNIDATA";
		private const string tagInsert = "INSERT";
		private const string tagUpdate = "UPDATE";
		private const string tagDelete = "DELETE";
		private const string tagIns = "INS";
		private const string tagSet = "SET";
		private const string tagWhere = "WHERE";

		/// <summary>
		/// Returns null for any other state, or when the walk produced no record XML, so callers
		/// must handle a null result.
		/// </summary>
		public static string CreateXmlFromDto<TDto>(TDto dto, StavObjektu stav) where TDto : DtoBase {
			string xmlTags = null;
			switch (stav) {
				case StavObjektu.New:
					xmlTags = createInsertXml(dto);
					break;
				case StavObjektu.Updated:
					xmlTags = createUpdateXml(dto);
					break;
				case StavObjektu.Deleted:
					xmlTags = createDeleteXml(dto);
					break;
			}
			if (xmlTags != null) {
				return $"<{tagUnidata}>{xmlTags}</{tagUnidata}>";
			}
			return null;
		}

		/// <summary>
		/// Builds one INSERT document for all task types. The first loop adds every item's own
		/// record before the second loop adds any slave records. Only items in the New state add a
		/// record of their own.
		/// </summary>
		public static string CreateXmlFromDto(TaskTypeImportList_dto list) {
			Dictionary<string, StringBuilder> dStringBuilders = new Dictionary<string, StringBuilder>();
			foreach (TaskType_dto dto in list.Items) {
				addInsertRecord(dStringBuilders, dto);
			}
			foreach (TaskType_dto dto in list.Items) {
				addInsertSlaveRecords(dStringBuilders, dto);
			}
			// Table names hold their own child tags here: UNIDATA > INSERT > table > INS > fields.
			// Tables whose builder stayed empty are left out.
			if (dStringBuilders.Keys.Count > 0) {
				StringBuilder sbTags = new StringBuilder();
				foreach (string tableName in dStringBuilders.Keys) {
					StringBuilder sbTableTags = dStringBuilders[tableName];
					if (sbTableTags.Length == 0) {
						continue;
					}
					addStartTag(sbTags, tableName);
					sbTags.Append(sbTableTags);
					addEndTag(sbTags, tableName);
				}
				if (sbTags.Length == 0) {
					return null;
				}
				StringBuilder sbXml = new StringBuilder();
				addStartTag(sbXml, tagInsert);
				sbXml.Append(sbTags);
				addEndTag(sbXml, tagInsert);
				var xmlTags = sbXml.ToString();
				if (xmlTags != null) {
					return $"<{tagUnidata}>{xmlTags}</{tagUnidata}>";
				}
				return null;
			}
			return null;
		}

		#region Ostatní XML metody
		/// <summary>
		/// For each non-empty table, fills a session temp table named "#" plus the table name with
		/// the rows, in batches of "insert ... select ... union select" SQL. It then calls
		/// USP_LWC_UNIDATA__INSERT with the list of table names and returns that procedure's
		/// DataSet. A null or table-less input yields an empty DataSet without touching the
		/// database.
		/// </summary>
		public static DataSet InsertDataset(DataSet ds) {
			if (ds == null || ds.Tables == null || ds.Tables.Count == 0) {
				return new DataSet();
			}

			// Once the built row text passes this many characters, the batch is sent. The check
			// runs after a row is appended, so a batch can exceed the limit by one row.
			int limitRetezce = 8000;
			string Del = ",";

			string tables = "";

			foreach (DataTable dt in ds.Tables) {
				//pokud je datatable prazdne, tak ho preskoc
				if (dt.Rows.Count == 0) { continue; }

				// tableLiteral is used inside quoted SQL strings (apostrophes doubled).
				// tableIdentifier is used inside [brackets] (closing brackets doubled).
				string tableLiteral = dt.TableName.Replace("'", "''");
				string tableIdentifier = dt.TableName.Replace("]", "]]");

				//nadefinujeme pole
				string cMajorSql_col = ""
					+ "select lower(c.name) colname, t.name typename, c.precision, c.scale, d.definition "
						+ "   from sys.columns c "
						+ "	inner join sys.objects o on o.object_id = c.object_id "
						+ "	inner join sys.types t on t.system_type_id = c.system_type_id "
						+ "	inner join sys.default_constraints d on d.parent_object_id = c.object_id and d.parent_column_id = c.column_id "
						+ "	where o.name =  '" + tableLiteral + "' ";

				// The inner join to sys.default_constraints means dicColum only holds columns that
				// have a default, mapped from the lower-cased name to the default's SQL text.
				DataSet dsc = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cMajorSql_col);

				Dictionary<string, string> dicColum = new Dictionary<string, string>();
				foreach (DataRow row in dsc.Tables[0].Rows) {
					dicColum[row["colname"].ToString().ToLower()] = row["definition"].ToString();
				}

				//s timto limitujes jen na existujici pole
				string cMajorSql_colToMinor
						= "select lower(c.name) colname "
						+ "   from sys.columns c "
						+ "	inner join sys.objects o on o.object_id = c.object_id "
						+ "	inner join sys.types t on t.system_type_id = c.system_type_id "
						+ "	where o.name =  '" + tableLiteral + "' "
						+ "   and t.name <> 'timestamp' "
						+ "union "
						+ "   select 'iud_job' ";

				// The list of target columns, excluding timestamp columns, plus the pseudo-column
				// iud_job that the temp table adds.
				DataSet ds_colMinor = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cMajorSql_colToMinor);

				// Builds ", A, B"; Substring(1) later drops only the comma, so the procedure
				// receives " A, B" with a leading space.
				tables = tables + ", " + dt.TableName;

				// Creates an empty copy of the table's structure plus a nullable iud_job column.
				// This text is prefixed to the first batch only, because it is cleared after that
				// batch is sent.
				string cMinorSql = "select top 0 *, iud_job=cast(NULL as char) into [#" + tableIdentifier + "] from [" + tableIdentifier + "]";

				//create header
				StringBuilder sb = new StringBuilder();
				sb.AppendLine();  //na zacatku pro jistotu zalomeni jakakoli predchozi vec co je na radku
				// Identity columns would reject explicit values, so identity_insert is switched on
				// when the real table has an identity column. Each batch turns it back off at its
				// end.
				sb.AppendLine("if exists(SELECT name FROM syscolumns WHERE OBJECT_NAME(id) = '" + tableLiteral + "'  and COLUMNPROPERTY(id, name, 'IsIdentity') = 1) begin set identity_insert [#" + tableIdentifier + "] on  end ");
				sb.Append("insert into [#" + tableIdentifier + "] ( ");

				List<string> lstSelectCol = new List<string>();
				// Only DataTable columns that also exist in the target table are inserted; names
				// are compared lower-cased.
				foreach (DataColumn dc in dt.Columns) {
					if (ds_colMinor.Tables[0].Select("colname = '" + dc.ColumnName.ToLower().Replace("'", "''") + "'").Count() > 0) {
						lstSelectCol.Add(dc.ColumnName.ToLower());
						sb.Append(quoteIdentifier(dc.ColumnName) + Del);
					}
				}

				String sElseDefVal = "";
				// Columns with a default that the DataTable lacks are still listed, and their
				// default expressions are appended to every row through sElseDefVal. Their order
				// matches the header because both come from one pass over dicColum.
				foreach (KeyValuePair<string, string> keyval in dicColum) {
					if (!lstSelectCol.Contains(keyval.Key)) {
						sb.Append(quoteIdentifier(keyval.Key) + Del);
						sElseDefVal = sElseDefVal + keyval.Value + Del;
					}
				}
				// Drops the trailing comma; the header always has at least one column when the
				// table matched anything.
				sb.Remove(sb.Length - Del.Length, Del.Length);
				sb.AppendLine(" ) ");

				bool bUnion = false;
				StringBuilder sb2 = new StringBuilder();
				// Rows are joined with "union select", so identical rows inside one batch end up
				// as a single row in the temp table.
				foreach (DataRow drt in dt.Rows) {
					if (bUnion) {
						sb2.Append("union select ");
					} else {
						sb2.Append("select ");
						bUnion = true;
					}
					foreach (string source_columns in lstSelectCol) {
						// The DataTable column's .NET type decides how hodnotaNaString renders the
						// value.
						DataColumn dcrt = dt.Columns[source_columns];

						//pokud mam pole nenulove, tak je zapisu do stringu
						if (drt[source_columns] != System.DBNull.Value) {
							sb2.Append(hodnotaNaString(drt[source_columns], dcrt.DataType) + Del);
						} else {
							//pokud mam pole nullable, nebo ma definovany uzivatelsky default
							if (dicColum.ContainsKey(source_columns)) {
								// A DBNull cell takes the column's default expression if it has
								// one, otherwise a literal null.
								sb2.Append(dicColum[source_columns] + Del);
							} else {
								sb2.Append(" null " + Del);
							}
						}
					}
					sb2.Append(sElseDefVal);
					sb2.Remove(sb2.Length - Del.Length, Del.Length);
					sb2.AppendLine();

					//delaj kusy, pokud je string delsi jak 8000 
					if (sb2.Length > limitRetezce) {
						// The batch becomes: table creation (first batch only), the
						// identity/insert header, the row selects, then identity_insert off.
						sb2.Insert(0, cMinorSql + sb);
						cMinorSql = "";
						sb2.AppendLine("if exists(SELECT name FROM syscolumns WHERE OBJECT_NAME(id) = '" + tableLiteral + "'  and COLUMNPROPERTY(id, name, 'IsIdentity') = 1) begin set identity_insert [#" + tableIdentifier + "] off  end  ");
						modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sb2.ToString());
						sb2.Clear();
						// Resetting bUnion makes the next row start a fresh "select" for the next
						// batch.
						bUnion = false;
					}
				}

				//Na konci vystupu dodelame co nam zbylo
				if (sb2.Length > 0) {
					// Sends the rows left below the limit. When the last row had just triggered a
					// send, sb2 is empty and nothing runs.
					sb2.Insert(0, cMinorSql + sb);
					sb2.AppendLine("if exists(SELECT name FROM syscolumns WHERE OBJECT_NAME(id) = '" + tableLiteral + "'  and COLUMNPROPERTY(id, name, 'IsIdentity') = 1) begin set identity_insert [#" + tableIdentifier + "] off  end  ");
					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sb2.ToString());
					sb2.Clear();
					bUnion = false;
				}
			}
			// Every table was empty, so the procedure is not called.
			if (tables.Length == 0) {
				return new DataSet();
			}
			tables = tables.Substring(1);

			var param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("USP_LWC_UNIDATA__INSERT");
			param[0].Value = tables;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("USP_LWC_UNIDATA__INSERT", param);
		}
		#endregion

		#region Methods for creating InsertXml
		/// <summary>
		/// Builds the INSERT part for a single DTO and its slaves, grouped by table as in the list
		/// overload. It returns null when no record in the graph was in the New state.
		/// </summary>
		private static string createInsertXml<TDto>(TDto dto) where TDto : DtoBase {
			Dictionary<string, StringBuilder> dStringBuilders = new Dictionary<string, StringBuilder>();
			addInsertRecord(dStringBuilders, dto);
			addInsertSlaveRecords(dStringBuilders, dto);
			if (dStringBuilders.Keys.Count > 0) {
				StringBuilder sbTags = new StringBuilder();
				foreach (var tableName in dStringBuilders.Keys) {
					StringBuilder sbTableTags = dStringBuilders[tableName];
					if (sbTableTags.Length == 0) {
						continue;
					}
					addStartTag(sbTags, tableName);
					sbTags.Append(sbTableTags);
					addEndTag(sbTags, tableName);
				}
				if (sbTags.Length == 0) {
					return null;
				}
				StringBuilder sbXml = new StringBuilder();
				addStartTag(sbXml, tagInsert);
				sbXml.Append(sbTags);
				addEndTag(sbXml, tagInsert);
				return sbXml.ToString();
			}
			return null;
		}

		/// <summary>
		/// Appends one INS element for a New DTO to its table's builder. Other states return before
		/// the builder is even created, so they leave no dictionary entry. A DTO type without
		/// TableAttribute throws a NullReferenceException here.
		/// </summary>
		private static void addInsertRecord<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto, string masterFieldName = null, int? masterFieldValue = null) 
			where TDto : DtoBase {
			Type dType = dto.GetType();
			if (dto.Stav != StavObjektu.New) {
				return;
			}
			TableAttribute tableAttr = (TableAttribute) Attribute.GetCustomAttribute(dType, typeof(TableAttribute));
			string tableName = tableAttr.TableName;
			StringBuilder sb = getStringBuilder(dStringBuilders, tableName);
			string recordXml = createInsertRecordXml(dto, masterFieldName, masterFieldValue);
			if (string.IsNullOrEmpty(recordXml)) {
				return;
			}
			addStartTag(sb, tagIns);
			sb.Append(recordXml);
			addEndTag(sb, tagIns);
		}

		/// <summary>
		/// Writes the master key first, then one tag per property that carries exactly one
		/// FieldAttribute. Strings and dates are written without SQL quotes here (quotatedString
		/// false).
		/// </summary>
		private static string createInsertRecordXml<TDto>(TDto dto, string masterFieldName = null, int? masterFieldValue = null) where TDto : DtoBase {
			PropertyInfo[] dPropertyInfos = dto.GetType().GetProperties();
			StringBuilder sbXml = new StringBuilder();
			// A missing master value becomes an empty tag, e.g. <MasterField/>, while 42 becomes
			// <MasterField>42</MasterField>.
			if (!string.IsNullOrEmpty(masterFieldName)) {
				if (masterFieldValue.HasValue) {
					addStartTag(sbXml, masterFieldName);
					sbXml.Append(masterFieldValue.Value);
					addEndTag(sbXml, masterFieldName);
				} else {
					addNullTag(sbXml, masterFieldName);
				}
			}
			foreach (var propInfo in dPropertyInfos) {
				object[] propAttriubtes = propInfo.GetCustomAttributes(typeof(FieldAttribute), true);
				if (propAttriubtes.Length != 1) {
					continue;
				}
				string fieldName = ((FieldAttribute) propAttriubtes[0]).FieldName;
				FieldSaveMethod fieldSaveMethod = ((FieldAttribute) propAttriubtes[0]).SaveMethod;
				// zjistíme hodnotu propertye a zapíšeme ji do XML
				object fieldValue = propInfo.GetValue(dto, null);
				addFieldXml(sbXml, fieldName, fieldValue, fieldSaveMethod, false);
			}
			if (sbXml.Length == 0) {
				return null;
			}
			return sbXml.ToString();
		}

		/// <summary>
		/// Walks properties marked with SlaveTableAttribute. Each slave gets the owner's Kod in the
		/// attribute's master field, and the walk recurses, so grandchildren receive their own
		/// parent's Kod.
		/// </summary>
		private static void addInsertSlaveRecords<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto) where TDto : DtoBase {
			PropertyInfo[] dPropInfos = dto.GetType().GetProperties();
			foreach (var propInfo in dPropInfos) {
				object[] lstPropAttributes = propInfo.GetCustomAttributes(typeof(SlaveTableAttribute), true);
				if (lstPropAttributes.Length != 1) {
					continue;
				}
				string masterFieldName = ((SlaveTableAttribute) lstPropAttributes[0]).MasterFieldName;
				bool saveZeroAsNull = ((SlaveTableAttribute) lstPropAttributes[0]).SaveZeroAsNull;
				Type pType = propInfo.PropertyType;
				object slaveDtos = propInfo.GetValue(dto, null);
				if (slaveDtos == null) {
					continue;
				}
				// With SaveZeroAsNull set, a Kod of 0 is sent as a null master key instead of 0.
				int? masterFieldValue = (saveZeroAsNull && dto.Kod == 0) ? (int?) null : dto.Kod;
				// List<T> and ObservableCollection<T> slaves are walked item by item; other
				// collection types are ignored. Slaves that are not New add no record but still
				// have their own slaves walked.
				if (pType.IsGenericType && (pType.GetGenericTypeDefinition() == typeof(List<>) ||
						pType.GetGenericTypeDefinition() == typeof(System.Collections.ObjectModel.ObservableCollection<>))) {
					foreach (DtoBase slaveDto in (System.Collections.IEnumerable) slaveDtos) {
						addInsertRecord(dStringBuilders, slaveDto, masterFieldName, masterFieldValue);
						addInsertSlaveRecords(dStringBuilders, slaveDto);
					}
					continue;
				}
				// A single DTO property is handled like a one-item collection.
				if (slaveDtos is DtoBase) {
					DtoBase slaveDto = slaveDtos as DtoBase;
					addInsertRecord(dStringBuilders, slaveDto, masterFieldName, masterFieldValue);
					addInsertSlaveRecords(dStringBuilders, slaveDto);
				}
			}
		}

		#endregion
		#region Methods for creating UpdateXml
		/// <summary>
		/// Unlike the insert path, this path adds no per-table grouping tag. Every record carries
		/// its own table tag: UPDATE &gt; table &gt; SET + WHERE.
		/// </summary>
		private static string createUpdateXml<TDto>(TDto dto) where TDto : DtoBase {
			Dictionary<string, StringBuilder> dStringBuilders = new Dictionary<string, StringBuilder>();
			addUpdateRecord(dStringBuilders, dto);
			addUpdateSlaveRecords(dStringBuilders, dto);
			if (dStringBuilders.Keys.Count > 0) {
				StringBuilder sbTags = new StringBuilder();
				foreach (var tableName in dStringBuilders.Keys) {
					StringBuilder sbTableTags = dStringBuilders[tableName];
					if (sbTableTags.Length == 0) {
						continue;
					}
					sbTags.Append(sbTableTags);
				}
				if (sbTags.Length == 0) {
					return null;
				}
				StringBuilder sbXml = new StringBuilder();
				addStartTag(sbXml, tagUpdate);
				sbXml.Append(sbTags);
				addEndTag(sbXml, tagUpdate);
				return sbXml.ToString();
			}
			return null;
		}

		/// <summary>
		/// The builder is fetched before the state check, so unchanged DTOs register an empty
		/// entry; the caller skips empty entries.
		/// </summary>
		private static void addUpdateRecord<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto) where TDto : DtoBase {
			TableAttribute tableAttr = (TableAttribute) Attribute.GetCustomAttribute(dto.GetType(), typeof(TableAttribute));
			string tableName = tableAttr.TableName;
			StringBuilder sb = getStringBuilder(dStringBuilders, tableName);
			if (dto.Stav != StavObjektu.Updated) {
				return;
			}
			string recordXml = createUpdateRecordXml(dto);
			if (string.IsNullOrEmpty(recordXml)) {
				return;
			}
			addStartTag(sb, tableName);
			sb.Append(recordXml);
			addEndTag(sb, tableName);
		}

		/// <summary>
		/// Properties flagged IsIdentity form the WHERE text "Id = 5 AND Other = 7". All other
		/// mapped properties go into SET with quoted strings and dates. A record lacking either
		/// part is dropped, so a DTO with no identity field is never updated.
		/// </summary>
		private static string createUpdateRecordXml<TDto>(TDto dto) where TDto : DtoBase {
			PropertyInfo[] dPropertyInfos = dto.GetType().GetProperties();
			StringBuilder sbTagsSetFields = new StringBuilder();
			StringBuilder sbWhereClause = new StringBuilder();
			foreach (var propInfo in dPropertyInfos) {
				object[] propAttriubtes = propInfo.GetCustomAttributes(typeof(FieldAttribute), true);
				if (propAttriubtes.Length != 1) {
					continue;
				}
				string fieldName = ((FieldAttribute) propAttriubtes[0]).FieldName;
				bool fieldIsIdentity = ((FieldAttribute) propAttriubtes[0]).IsIdentity;
				FieldSaveMethod fieldSaveMethod = ((FieldAttribute) propAttriubtes[0]).SaveMethod;
				// zjistíme hodnotu propertye a zapíšeme ji do XML
				object fieldValue = propInfo.GetValue(dto, null);
				if (fieldIsIdentity) {
					sbWhereClause.AppendFormat("{0}{1} = {2}", (sbWhereClause.Length == 0) ? "" : " AND ", fieldName, formatFieldValue(fieldValue));
				} else {
					addFieldXml(sbTagsSetFields, fieldName, fieldValue, fieldSaveMethod, true);
				}
			}
			if (sbWhereClause.Length > 0 && sbTagsSetFields.Length > 0) {
				StringBuilder sbXml = new StringBuilder();
				addStartTag(sbXml, tagSet);
				sbXml.Append(sbTagsSetFields);
				addEndTag(sbXml, tagSet);
				addStartTag(sbXml, tagWhere);
				sbXml.Append(sbWhereClause);
				addEndTag(sbXml, tagWhere);
				return sbXml.ToString();
			}
			return null;
		}

		/// <summary>
		/// Only collection-typed slave properties are followed here; a single-DTO slave is not
		/// updated through this path.
		/// </summary>
		private static void addUpdateSlaveRecords<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto) where TDto : DtoBase {
			PropertyInfo[] dPropInfos = dto.GetType().GetProperties();
			foreach (var propInfo in dPropInfos) {
				object[] lstPropAttributes = propInfo.GetCustomAttributes(typeof(SlaveTableAttribute), true);
				if (lstPropAttributes.Length != 1) {
					continue;
				}
				Type pType = propInfo.PropertyType;
				if (!pType.IsGenericType || (pType.GetGenericTypeDefinition() != typeof(List<>) &&
						pType.GetGenericTypeDefinition() != typeof(System.Collections.ObjectModel.ObservableCollection<>))) {
					continue;
				}
				object slaveDtos = propInfo.GetValue(dto, null);
				if (slaveDtos == null) {
					continue;
				}
				foreach (DtoBase slaveDto in (System.Collections.IEnumerable) slaveDtos) {
					addUpdateRecord(dStringBuilders, slaveDto);
					addUpdateSlaveRecords(dStringBuilders, slaveDto);
				}
			}
		}
		#endregion
		#region Methods for creating DeleteXml
		/// <summary>
		/// Produces DELETE &gt; table &gt; WHERE for each Deleted DTO in the graph, with one table
		/// tag per record.
		/// </summary>
		private static string createDeleteXml<TDto>(TDto dto) where TDto : DtoBase {
			Dictionary<string, StringBuilder> dStringBuilders = new Dictionary<string, StringBuilder>();
			addDeleteRecord(dStringBuilders, dto);
			addDeleteSlaveRecords(dStringBuilders, dto);
			if (dStringBuilders.Keys.Count > 0) {
				StringBuilder sbTags = new StringBuilder();
				foreach (var tableName in dStringBuilders.Keys) {
					StringBuilder sbTableTags = dStringBuilders[tableName];
					if (sbTableTags.Length == 0) {
						continue;
					}
					sbTags.Append(sbTableTags);
				}
				if (sbTags.Length == 0) {
					return null;
				}
				StringBuilder sbXml = new StringBuilder();
				addStartTag(sbXml, tagDelete);
				sbXml.Append(sbTags);
				addEndTag(sbXml, tagDelete);
				return sbXml.ToString();
			}
			return null;
		}

		/// <summary>
		/// Same pattern as addUpdateRecord: an empty builder is created for every visited table,
		/// and only Deleted DTOs add content.
		/// </summary>
		private static void addDeleteRecord<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto) where TDto : DtoBase {
			TableAttribute tableAttr = (TableAttribute) Attribute.GetCustomAttribute(dto.GetType(), typeof(TableAttribute));
			string tableName = tableAttr.TableName;
			StringBuilder sb = getStringBuilder(dStringBuilders, tableName);
			if (dto.Stav != StavObjektu.Deleted) {
				return;
			}
			string recordXml = createDeleteRecordXml(dto);
			if (string.IsNullOrEmpty(recordXml)) {
				return;
			}
			addStartTag(sb, tableName);
			sb.Append(recordXml);
			addEndTag(sb, tableName);
		}

		/// <summary>
		/// Only identity fields are read. A DTO type without any IsIdentity field yields null, so
		/// no delete is emitted for it.
		/// </summary>
		private static string createDeleteRecordXml<TDto>(TDto dto) where TDto : DtoBase {
			PropertyInfo[] dPropertyInfos = dto.GetType().GetProperties();
			StringBuilder sbWhereClause = new StringBuilder();
			foreach (var propInfo in dPropertyInfos) {
				object[] propAttriubtes = propInfo.GetCustomAttributes(typeof(FieldAttribute), true);
				if (propAttriubtes.Length != 1) {
					continue;
				}
				string fieldName = ((FieldAttribute) propAttriubtes[0]).FieldName;
				bool fieldIsIdentity = ((FieldAttribute) propAttriubtes[0]).IsIdentity;
				if (!fieldIsIdentity) {
					continue;
				}
				// zjistíme hodnotu propertye a zapíšeme ji do XML
				object fieldValue = propInfo.GetValue(dto, null);
				sbWhereClause.AppendFormat("{0}{1} = {2}", (sbWhereClause.Length == 0) ? "" : " AND ", fieldName, formatFieldValue(fieldValue));
			}
			if (sbWhereClause.Length > 0) {
				StringBuilder sbXml = new StringBuilder();
				addStartTag(sbXml, tagWhere);
				sbXml.Append(sbWhereClause);
				addEndTag(sbXml, tagWhere);
				return sbXml.ToString();
			}
			return null;
		}

		/// <summary>
		/// Slaves are walked even when the owner is not Deleted, so a deleted child under an
		/// unchanged parent is still emitted.
		/// </summary>
		private static void addDeleteSlaveRecords<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto) where TDto : DtoBase {
			PropertyInfo[] dPropInfos = dto.GetType().GetProperties();
			foreach (var propInfo in dPropInfos) {
				object[] lstPropAttributes = propInfo.GetCustomAttributes(typeof(SlaveTableAttribute), true);
				if (lstPropAttributes.Length != 1) {
					continue;
				}
				Type pType = propInfo.PropertyType;
				if (!pType.IsGenericType || (pType.GetGenericTypeDefinition() != typeof(List<>) &&
						pType.GetGenericTypeDefinition() != typeof(System.Collections.ObjectModel.ObservableCollection<>))) {
					continue;
				}
				object slaveDtos = propInfo.GetValue(dto, null);
				if (slaveDtos == null) {
					continue;
				}
				foreach (DtoBase slaveDto in (System.Collections.IEnumerable) slaveDtos) {
					addDeleteRecord(dStringBuilders, slaveDto);
					addDeleteSlaveRecords(dStringBuilders, slaveDto);
				}
			}
		}
		#endregion

		#region Helper methods
		private static void addStartTag(StringBuilder sbXml, string tagName) {
			sbXml.AppendFormat("<{0}>", tagName);
		}

		private static void addEndTag(StringBuilder sbXml, string tagName) {
			sbXml.AppendFormat("</{0}>", tagName);
		}

		/// <summary>
		/// A self-closing tag marks a null value.
		/// </summary>
		private static void addNullTag(StringBuilder sbXml, string tagName) {
			sbXml.AppendFormat("<{0}/>", tagName);
		}

		/// <summary>
		/// With SaveMethod other than Value, the property must hold a DtoBase, and only that DTO's
		/// Kod is written. Any other object makes the cast throw.
		/// </summary>
		private static void addFieldXml(StringBuilder sbXml, string fieldName, object fieldValue, FieldSaveMethod saveMethod, bool quotatedString) {
			if (fieldValue == null) {
				addNullTag(sbXml, fieldName);
				return;
			}
			addStartTag(sbXml, fieldName);
			if (saveMethod == FieldSaveMethod.Value) {
				sbXml.Append(formatFieldValue(fieldValue, quotatedString));
			} else {
				sbXml.Append(((DtoBase) fieldValue).Kod);
			}
			addEndTag(sbXml, fieldName);
		}

		/// <summary>
		/// Returns the table's shared builder, creating and registering it on first use. This is
		/// how records of one table from different levels of the graph end up together.
		/// </summary>
		private static StringBuilder getStringBuilder(IDictionary<string, StringBuilder> dStringBuilders, string tableName) {
			StringBuilder sb;
			if (dStringBuilders.TryGetValue(tableName, out sb)) {
				return sb;
			}
			sb = new StringBuilder();
			dStringBuilders.Add(tableName, sb);
			return sb;
		}
		#endregion
		#region Methods for formatting field values
		/// <summary>
		/// Type checks run in this order. Unlisted types, such as integers, fall back to
		/// ToString(). In update/delete mode (quoted), strings become &lt;![CDATA['text']]&gt; and
		/// dates '...'; in insert mode both are written bare.
		/// </summary>
		private static string formatFieldValue(object fieldValue, bool quotatedString = true) {
			if (fieldValue is DateTime) {
				return quotatedString
					? $"'{formatDateTime((DateTime) fieldValue)}'"
					: formatDateTime((DateTime) fieldValue);
			}
			var bValue = fieldValue as byte[];
			if (bValue != null) {
				return formatByteArray(bValue);
			}
			if (fieldValue is decimal) {
				return formatDecimalValue((decimal) fieldValue);
			}
			if (fieldValue is float) {
				return formatFloatValue((float) fieldValue);
			}
			if (fieldValue is double) {
				return formatDoubleValue((double) fieldValue);
			}
			if (fieldValue is bool) {
				return formatBoolValue((bool) fieldValue);
			}
			if (fieldValue is string) {
				return string.Format(quotatedString ? "<![CDATA['{0}']]>" : "<![CDATA[{0}]]>", cdataText((string) fieldValue));
			}
			return fieldValue.ToString();
		}

		/// <summary>
		/// Splits any "]]&gt;" across two CDATA sections so the text cannot end the section early:
		/// "a]]&gt;b" becomes "a]]]]&gt;&lt;![CDATA[&gt;b", which reads back as "a]]&gt;b".
		/// </summary>
		private static string cdataText(string s) {
			return s.Replace("]]>", "]]]]><![CDATA[>");
		}

		/// <summary>
		/// Second precision; milliseconds are dropped.
		/// </summary>
		private static string formatDateTime(DateTime dt) {
			return dt.ToString("yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>
		/// Binary values travel as Base64 text inside the element.
		/// </summary>
		private static string formatByteArray(byte[] ba) {
			return Convert.ToBase64String(ba);
		}

		/// <summary>
		/// InvariantCulture keeps "." as the decimal separator whatever the server culture is, e.g.
		/// 1.5m gives "1.5".
		/// </summary>
		private static string formatDecimalValue(decimal d) {
			return d.ToString(CultureInfo.InvariantCulture);
		}

		private static string formatFloatValue(float f) {
			return f.ToString(CultureInfo.InvariantCulture);
		}

		private static string formatDoubleValue(double d) {
			return d.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// true gives "1", false gives "0".
		/// </summary>
		private static string formatBoolValue(bool b) {
			return Convert.ToInt32(b).ToString(CultureInfo.InvariantCulture);
		}
		#endregion

		#region Ostatní pomocné metody
		/// <summary>
		/// Brackets a SQL identifier and doubles any "]", e.g. "a]b" becomes "[a]]b]".
		/// </summary>
		private static string quoteIdentifier(string name) {
			return "[" + name.Replace("]", "]]") + "]";
		}

		/// <summary>
		/// Renders one cell as a SQL literal for InsertDataset, choosing the form by the column's
		/// .NET type. Types not listed, such as Guid, yield an empty string.
		/// </summary>
		private static string hodnotaNaString(object hodnota, Type typHodnoty) {
			// Formátovací vzor
			NumberFormatInfo nfi = new NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";
			nfi.NumberGroupSeparator = "";
			// "N" with 8 digits rounds to 8 decimals, and the empty group separator avoids
			// thousands separators. The trims then give 12.50m -> "12.50000000" -> "12.5", and 10m
			// -> "10.00000000" -> "10." -> "10".
			nfi.NumberDecimalDigits = 8;

			string strRetVal = "";

			if (hodnota != null && hodnota != System.DBNull.Value) {
				// podle typu zájmové položky, vytvoření řetězce
				if (typHodnoty == typeof(bool)) {
					// jde o CheckBox
					strRetVal = (object.Equals(hodnota, (bool) true)) ? "1" : "0";
				} else if (typHodnoty == typeof(short) ||
						   typHodnoty == typeof(int) ||
						   typHodnoty == typeof(long) ||
						   typHodnoty == typeof(byte) ||
						   typHodnoty == typeof(sbyte) ||
						   typHodnoty == typeof(ushort) ||
						   typHodnoty == typeof(uint) ||
						   typHodnoty == typeof(ulong)) {
					// jde o celé číslo
					strRetVal = hodnota.ToString();
				} else if (typHodnoty == typeof(decimal)) {
					// jde o desetinné číslo
					// nastavení formátu, aby se na konci neuváděly nuly
					strRetVal = ((decimal) hodnota).ToString("N", nfi).TrimEnd('0').TrimEnd('.');
				} else if (typHodnoty == typeof(double) || typHodnoty == typeof(float)) {
					// jde o desetinné číslo
					// nastavení formátu, aby se na konci neuváděly nuly
					strRetVal = Convert.ToDouble(hodnota).ToString("N", nfi).TrimEnd('0').TrimEnd('.');
				} else if (typHodnoty == typeof(string) || typHodnoty == typeof(char)) {
					// jde o textový řetězec
					strRetVal = "'" + hodnota.ToString().Replace("'", "''") + "'";
				} else if (typHodnoty == typeof(byte[])) {
					// jde o pole bytů
					StringBuilder sb = new StringBuilder();
					// Hex binary literal, e.g. bytes {1, 255} give 0x01FF.
					sb.Append("0x");
					foreach (byte by in (byte[]) hodnota) {
						sb.AppendFormat("{0:X2}", by);
					}
					strRetVal = sb.ToString();
					sb = null;
				} else if (typHodnoty == typeof(DateTime)) {
					// jde o datum a čas
					DateTime dtDatum = (DateTime) hodnota;

					// Date parts are not zero-padded, apart from milliseconds which always have
					// three digits.
					strRetVal = "'" + dtDatum.Year + "-" + dtDatum.Month + "-" +
								dtDatum.Day + " " + dtDatum.Hour + ":" +
								dtDatum.Minute + ":" + dtDatum.Second + "." +
								dtDatum.Millisecond.ToString("000") + "'";
				}
			} else {
				// null and DBNull give an unquoted SQL null.
				strRetVal = "null";
			}
			return strRetVal;
		}
		#endregion
	}
}
