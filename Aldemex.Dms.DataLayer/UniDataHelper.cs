/*
 * Turns DTOs into an XML envelope that lists rows to insert, update or delete, reading table and
 * column names from attributes through reflection. CreateXmlFromDto picks the insert, update or
 * delete path from the object state, while CreateXmlFromList builds one insert block for many
 * DTOs. Each path collects records in a dictionary of StringBuilders keyed by table name, follows
 * properties marked with SlaveTableAttribute recursively to add child records, then wraps the
 * non-empty groups in the operation tag and the outer UNIDATA tag. Field values pass through
 * formatFieldValue, which writes dates, numbers and booleans in culture-independent form and
 * strings inside CDATA.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Data;
using System.Globalization;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.DataLayer
{
	public static class UniDataHelper
	{
		/// <summary>
		/// Tag names of the envelope: UNIDATA wraps the whole document, INSERT, UPDATE and DELETE
		/// wrap one operation, INS wraps each inserted record, and SET and WHERE are the two parts
		/// of an update or delete record.
		/// </summary>
		private const string tagUnidata = "UNIDATA";
		private const string tagInsert = "INSERT";
		private const string tagUpdate = "UPDATE";
		private const string tagDelete = "DELETE";
		private const string tagIns = "INS";
		private const string tagSet = "SET";
		private const string tagWhere = "WHERE";

		/// <summary>
		/// Create xml string from DTO object.
		/// </summary>
		/// <typeparam name="TDto">DTO type (derived from DtoBase).</typeparam>
		/// <param name="dto">DTO object.</param>
		/// <param name="state">Object state of record.</param>
		/// <returns>xml string.</returns>
		public static string CreateXmlFromDto<TDto>(TDto dto, ObjectState state) where TDto : DtoBase
		{
			string xmlData = null;
			// Any state other than the three handled here leaves xmlData null, so the method
			// returns null instead of an empty envelope.
			switch (state)
			{
				case ObjectState.curInserted:
					xmlData = createInsertXml(dto);
					break;
				case ObjectState.curModified:
					xmlData = createUpdateXml(dto);
					break;
				case ObjectState.curDeleted:
					xmlData = createDeleteXml(dto);
					break;
			}

			// For one inserted record in table T the result reads
			// "<UNIDATA><INSERT><T><INS>...</INS></T></INSERT></UNIDATA>".
			return xmlData == null ? null : string.Format("<{0}>{1}</{0}>", tagUnidata, xmlData);
		}


		/// <summary>
		/// Create  xml string from DTO list (all must be object-state <c>DataObjectState.New</c>)
		/// </summary>
		/// <typeparam name="TDto">DTO type (derived from DtoBase).</typeparam>
		/// <param name="list">DTO object list.</param>
		/// <returns>xml string.</returns>
		public static string CreateXmlFromList<TDto>(List<TDto> list) where TDto : DtoBase
		{
			// One dictionary is shared by every DTO in the list, so records for the same table
			// from different DTOs land under a single table tag.
			Dictionary<string, StringBuilder> dStringBuilders = new Dictionary<string, StringBuilder>();
			// The first pass writes the listed DTOs themselves and the second their slave records,
			// so in a table both feed, the listed DTOs' records come before the child records.
			foreach (TDto dto in list)
				addInsertRecord(dStringBuilders, dto, null, null);
			foreach (TDto dto in list)
				addInsertSlaveRecords(dStringBuilders, dto);

			// An empty list, or one with no inserted DTOs, creates no keys and returns null.
			if (dStringBuilders.Keys.Count > 0)
			{
				StringBuilder sbXml = new StringBuilder();
				foreach (string key in dStringBuilders.Keys)
				{
					StringBuilder sbRecords = dStringBuilders[key];
					// A table's builder stays empty when its record XML came back empty; such
					// tables are left out rather than written as empty tags.
					if (sbRecords.Length == 0)
						continue;
					addStartTag(sbXml, key);
					sbXml.Append(sbRecords);
					addEndTag(sbXml, key);
				}

				if (sbXml.Length == 0)
					return null;

				StringBuilder sb = new StringBuilder();
				addStartTag(sb, tagInsert);
				sb.Append(sbXml);
				addEndTag(sb, tagInsert);
				string xmlData = sb.ToString();

				return xmlData == null ? null : string.Format("<{0}>{1}</{0}>", tagUnidata, xmlData);
			}
			return null;
		}


		#region Insert

		/// <summary>
		/// Same grouping as CreateXmlFromList but for one DTO, and it returns only the INSERT
		/// block; CreateXmlFromDto adds the UNIDATA wrapper.
		/// </summary>
		private static string createInsertXml<TDto>(TDto dto) where TDto : DtoBase
		{
			Dictionary<string, StringBuilder> dStringBuilders = new Dictionary<string, StringBuilder>();
			addInsertRecord(dStringBuilders, dto, null, null);
			addInsertSlaveRecords(dStringBuilders, dto);

			if (dStringBuilders.Keys.Count > 0)
			{
				StringBuilder sbXml = new StringBuilder();
				foreach (string key in dStringBuilders.Keys)
				{
					StringBuilder sbRecords = dStringBuilders[key];
					if (sbRecords.Length == 0)
						continue;
					addStartTag(sbXml, key);
					sbXml.Append(sbRecords);
					addEndTag(sbXml, key);
				}

				if (sbXml.Length == 0)
					return null;

				StringBuilder sb = new StringBuilder();
				addStartTag(sb, tagInsert);
				sb.Append(sbXml);
				addEndTag(sb, tagInsert);

				return sb.ToString();
			}
			return null;
		}

		/// <summary>
		/// Only a DTO in the inserted state yields a record, and the table's builder is created
		/// only then; the DTO type must carry a TableAttribute for the table name to be read. Its
		/// slave records are still visited by addInsertSlaveRecords whatever its own state.
		/// </summary>
		private static void addInsertRecord<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto
			,string masterFieldName, int? masterFieldValue)
			where TDto : DtoBase
		{
			Type tDto = dto.GetType();

			// Create data-record
			if (dto.State == ObjectState.curInserted)
			{
				// Get table name
				var attrTable = (TableAttribute)Attribute.GetCustomAttribute(tDto, typeof(TableAttribute));
				string tableName = attrTable.TableName;
				StringBuilder sbRecords = getStringBuilder(dStringBuilders, tableName);

				string insertData = createInsertRecordXml(dto, masterFieldName, masterFieldValue);
				// Add to string builder
				if (string.IsNullOrEmpty(insertData))
					return;
				addStartTag(sbRecords, tagIns);
				sbRecords.Append(insertData);
				addEndTag(sbRecords, tagIns);
			}
		}

		/// <summary>
		/// Writes the master link field first, then one element per property with a FieldAttribute,
		/// identity fields included, with values unquoted. With master field F and value 42 the
		/// record starts "&lt;F&gt;42&lt;/F&gt;"; with no value it starts "&lt;F/&gt;".
		/// </summary>
		private static string createInsertRecordXml<TDto>(TDto dto, string masterFieldName, int? masterFieldValue)
			where TDto : DtoBase
		{
			PropertyInfo[] properties = dto.GetType().GetProperties();
			StringBuilder sbXml = new StringBuilder();
			// Add master field (only if this dto is the slave)
			if (!string.IsNullOrEmpty(masterFieldName))
			{
				if (masterFieldValue.HasValue)
				{
					addStartTag(sbXml, masterFieldName);
					sbXml.Append(masterFieldValue.Value);
					addEndTag(sbXml, masterFieldName);
				}
				else
				{
					addNullTag(sbXml, masterFieldName);
				}
			}
			// Add other fields
			foreach (PropertyInfo pi in properties)
			{
				object[] attrs = pi.GetCustomAttributes(typeof(FieldAttribute), true);
				// Properties with no FieldAttribute, or with more than one, are not treated as
				// columns.
				if (attrs.Length != 1)
					continue;
				string fieldName = ((FieldAttribute)attrs[0]).FieldName;
				FieldSaveMethod saveMethod = ((FieldAttribute)attrs[0]).SaveMethod;
				object fieldValue = pi.GetValue(dto, null);
				addFieldXml(sbXml, fieldName, fieldValue, saveMethod, false);
			}

			return (sbXml.Length == 0) ? null : sbXml.ToString();
		}

		/// <summary>
		/// For each property with one SlaveTableAttribute, the parent's Code is passed as the
		/// master field value of every child, and the recursion then passes each child's Code on to
		/// its own children.
		/// </summary>
		private static void addInsertSlaveRecords<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto) where TDto : DtoBase
		{
			PropertyInfo[] properties = dto.GetType().GetProperties();
			foreach (PropertyInfo pi in properties)
			{
				object[] attrs = pi.GetCustomAttributes(typeof(SlaveTableAttribute), true);
				if (attrs.Length != 1)
					continue;
				string masterFieldName = ((SlaveTableAttribute)attrs[0]).MasterFieldName;
				bool saveZeroAsNull = ((SlaveTableAttribute)attrs[0]).SaveZeroAsNull;
				Type propertyType = pi.PropertyType;
				object slaveDto = pi.GetValue(dto, null);
				if (slaveDto == null)
					continue;

				// With SaveZeroAsNull set, a parent Code of 0 is written as an empty tag "<F/>";
				// otherwise the code itself is written, so Code 17 gives "<F>17</F>" and Code 0
				// without the flag gives "<F>0</F>".
				int? masterCode = (saveZeroAsNull && dto.Code == 0) ? null : (int?)dto.Code;

				// If this property is a List<TDto> generic list
				if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(List<>))
				{
					// Each list item is cast to DtoBase, so an item of another type makes the
					// enumeration throw.
					var slaveDtoList = ((System.Collections.IEnumerable)slaveDto).Cast<DtoBase>();
					foreach (DtoBase slaveDtoItem in slaveDtoList)
					{
						addInsertRecord(dStringBuilders, slaveDtoItem, masterFieldName, masterCode);
						addInsertSlaveRecords(dStringBuilders, slaveDtoItem);
					}
				}
				else
				{
					// A single slave object that is not a DtoBase is skipped.
					var slaveDtoItem = slaveDto as DtoBase;
					if (slaveDtoItem != null)
					{
						addInsertRecord(dStringBuilders, slaveDtoItem, masterFieldName, masterCode);
						addInsertSlaveRecords(dStringBuilders, slaveDtoItem);
					}
				}
			}
		}
		#endregion


		#region Update

		/// <summary>
		/// Records are appended straight into the UPDATE tag without a per-table wrapper, because
		/// addUpdateRecord already wraps each record in its table name:
		/// "&lt;UPDATE&gt;&lt;T&gt;&lt;SET&gt;...&lt;/SET&gt;&lt;WHERE&gt;...&lt;/WHERE&gt;&lt;/T&gt;&lt;/UPDATE&gt;".
		/// </summary>
		private static string createUpdateXml<TDto>(TDto dto) where TDto : DtoBase
		{
			Dictionary<string, StringBuilder> dStringBuilders = new Dictionary<string, StringBuilder>();
			addUpdateRecord(dStringBuilders, dto);
			addUpdateSlaveRecords(dStringBuilders, dto);

			if (dStringBuilders.Keys.Count > 0)
			{
				StringBuilder sbTables = new StringBuilder();
				foreach (string key in dStringBuilders.Keys)
				{
					StringBuilder sbRecords = dStringBuilders[key];
					if (sbRecords.Length == 0)
						continue;

					sbTables.Append(sbRecords);
				}

				if (sbTables.Length == 0)
					return null;

				StringBuilder sb = new StringBuilder();
				addStartTag(sb, tagUpdate);
				sb.Append(sbTables);
				addEndTag(sb, tagUpdate);

				return sb.ToString();
			}
			return null;
		}

		private static void addUpdateRecord<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto) where TDto : DtoBase
		{
			Type tDto = dto.GetType();
			// Get table name
			var attrTable = (TableAttribute)Attribute.GetCustomAttribute(tDto, typeof(TableAttribute));
			string tableName = attrTable.TableName;
			// The builder is created before the state check, so an unmodified DTO leaves an empty
			// builder that createUpdateXml skips.
			StringBuilder sbRecords = getStringBuilder(dStringBuilders, tableName);

			// Create data-record
			if (dto.State == ObjectState.curModified)
			{
				string updateData = createUpdateRecordXml(dto);
				if (string.IsNullOrEmpty(updateData))
					return;
				// Add to string builder
				addStartTag(sbRecords, tableName);
				sbRecords.Append(updateData);
				addEndTag(sbRecords, tableName);
			}
		}

		/// <summary>
		/// Identity fields go to WHERE as "name = value" joined by " AND ", all other fields to SET
		/// as elements, with strings in single quotes. Identity fields ID = 5 and LINE = 2 give "ID
		/// = 5 AND LINE = 2".
		/// </summary>
		private static string createUpdateRecordXml<TDto>(TDto dto) where TDto : DtoBase
		{
			PropertyInfo[] properties = dto.GetType().GetProperties();
			StringBuilder sbSet = new StringBuilder();
			StringBuilder sbWhere = new StringBuilder();
			foreach (PropertyInfo pi in properties)
			{
				object[] attrs = pi.GetCustomAttributes(typeof(FieldAttribute), true);
				if (attrs.Length != 1)
					continue;
				string fieldName = ((FieldAttribute)attrs[0]).FieldName;
				bool isIdentity = ((FieldAttribute)attrs[0]).IsIdentity;
				FieldSaveMethod saveMethod = ((FieldAttribute)attrs[0]).SaveMethod;
				object fieldValue = pi.GetValue(dto, null);
				if (isIdentity) // Where cause
					sbWhere.AppendFormat("{0}{1} = {2}", (sbWhere.Length == 0) ? "" : " AND ", fieldName, formatFieldValue(fieldValue,true));
				else // Set list
					addFieldXml(sbSet, fieldName, fieldValue, saveMethod, true);
			}

			// A DTO without an identity field, or with nothing but identity fields, yields null
			// and no record is written.
			if (sbWhere.Length > 0 && sbSet.Length > 0)
			{
				StringBuilder sbXml = new StringBuilder();
				addStartTag(sbXml, tagSet);
				sbXml.Append(sbSet);
				addEndTag(sbXml, tagSet);
				addStartTag(sbXml, tagWhere);
				sbXml.Append(sbWhere);
				addEndTag(sbXml, tagWhere);
				return sbXml.ToString();
			}

			return null;
		}

		/// <summary>
		/// Only List&lt;T&gt; slave properties are followed here; a single slave object is not
		/// visited for updates, unlike the insert path.
		/// </summary>
		private static void addUpdateSlaveRecords<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto) where TDto : DtoBase
		{
			PropertyInfo[] properties = dto.GetType().GetProperties();
			foreach (PropertyInfo pi in properties)
			{
				object[] attrs = pi.GetCustomAttributes(typeof(SlaveTableAttribute), true);
				if (attrs.Length != 1)
					continue;
				Type propertyType = pi.PropertyType;
				if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(List<>))
				{
					var slaveDto = pi.GetValue(dto, null);
					if (slaveDto == null)
						continue;
					var slaveDtoList = ((System.Collections.IEnumerable)slaveDto).Cast<DtoBase>();
					foreach (DtoBase slaveDtoItem in slaveDtoList)
					{
						addUpdateRecord(dStringBuilders, slaveDtoItem);
						addUpdateSlaveRecords(dStringBuilders, slaveDtoItem);
					}
				}
			}
		}
		#endregion


		#region Delete

		/// <summary>
		/// Same shape as the update path under a DELETE tag, each record holding only a WHERE part.
		/// </summary>
		private static string createDeleteXml<TDto>(TDto dto) where TDto : DtoBase
		{
			Dictionary<string, StringBuilder> dStringBuilders = new Dictionary<string, StringBuilder>();
			addDeleteRecord(dStringBuilders, dto);
			addDeleteSlaveRecords(dStringBuilders, dto);

			if (dStringBuilders.Keys.Count > 0)
			{
				StringBuilder sbTables = new StringBuilder();
				foreach (string key in dStringBuilders.Keys)
				{
					StringBuilder sbRecords = dStringBuilders[key];
					if (sbRecords.Length == 0)
						continue;

					sbTables.Append(sbRecords);
				}
				if (sbTables.Length == 0)
					return null;

				StringBuilder sb = new StringBuilder();
				addStartTag(sb, tagDelete);
				sb.Append(sbTables);
				addEndTag(sb, tagDelete);

				return sb.ToString();
			}
			return null;
		}

		private static void addDeleteRecord<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto) where TDto : DtoBase
		{
			Type tDto = dto.GetType();
			// Get table name
			var attrTable = (TableAttribute)Attribute.GetCustomAttribute(tDto, typeof(TableAttribute));
			string tableName = attrTable.TableName;
			// As in addUpdateRecord, the builder exists even when the DTO is not deleted, and
			// empty builders are skipped by the caller.
			StringBuilder sbRecords = getStringBuilder(dStringBuilders, tableName);

			// Create data-record
			if (dto.State == ObjectState.curDeleted)
			{
				string deleteData = createDeleteRecordXml(dto);
				if (string.IsNullOrEmpty(deleteData))
					return;
				// Add to string builder
				addStartTag(sbRecords, tableName);
				sbRecords.Append(deleteData);
				addEndTag(sbRecords, tableName);
			}
		}

		/// <summary>
		/// Only identity fields are read; a DTO without one yields null and is not deleted.
		/// </summary>
		private static string createDeleteRecordXml<TDto>(TDto dto) where TDto : DtoBase
		{
			PropertyInfo[] properties = dto.GetType().GetProperties();
			StringBuilder sbWhere = new StringBuilder();
			foreach (PropertyInfo pi in properties)
			{
				object[] attrs = pi.GetCustomAttributes(typeof(FieldAttribute), true);
				if (attrs.Length != 1)
					continue;
				bool isIdentity = ((FieldAttribute)attrs[0]).IsIdentity;
				if (!isIdentity)
					continue;
				string fieldName = ((FieldAttribute)attrs[0]).FieldName;
				object fieldValue = pi.GetValue(dto, null);
				sbWhere.AppendFormat("{0}{1} = {2}", (sbWhere.Length == 0) ? "" : " AND ", fieldName, formatFieldValue(fieldValue,true));
			}
			if (sbWhere.Length > 0)
			{
				StringBuilder sbXml = new StringBuilder();
				addStartTag(sbXml, tagWhere);
				sbXml.Append(sbWhere);
				addEndTag(sbXml, tagWhere);
				return sbXml.ToString();
			}

			return null;
		}

		/// <summary>
		/// Children are walked whatever the parent's state, and each child is written only when its
		/// own state is deleted.
		/// </summary>
		private static void addDeleteSlaveRecords<TDto>(Dictionary<string, StringBuilder> dStringBuilders, TDto dto) where TDto : DtoBase
		{
			PropertyInfo[] properties = dto.GetType().GetProperties();
			foreach (PropertyInfo pi in properties)
			{
				object[] attrs = pi.GetCustomAttributes(typeof(SlaveTableAttribute), true);
				if (attrs.Length != 1)
					continue;
				Type propertyType = pi.PropertyType;
				if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(List<>))
				{
					var slaveDto = pi.GetValue(dto, null);
					if (slaveDto == null)
						continue;
					var slaveDtoList = ((System.Collections.IEnumerable)slaveDto).Cast<DtoBase>();
					foreach (DtoBase slaveDtoItem in slaveDtoList)
					{
						addDeleteRecord(dStringBuilders, slaveDtoItem);
						addDeleteSlaveRecords(dStringBuilders, slaveDtoItem);
					}
				}
			}
		}
		#endregion


		#region Helpers

		private static void addStartTag(StringBuilder sbXml, string tagName)
		{
			sbXml.AppendFormat("<{0}>", tagName);
		}

		private static void addEndTag(StringBuilder sbXml, string tagName)
		{
			sbXml.AppendFormat("</{0}>", tagName);
		}

		private static void addNullTag(StringBuilder sbXml, string tagName)
		{
			sbXml.AppendFormat("<{0}/>", tagName);
		}

		/// <summary>
		/// A null value becomes an empty tag. The Original save method writes the formatted value;
		/// any other method treats the value as a DtoBase and writes its Code, which throws if the
		/// value is not a DtoBase.
		/// </summary>
		private static void addFieldXml(StringBuilder sbXml, string fieldName, object fieldValue, 
			FieldSaveMethod saveMethod, bool quotatedString)
		{
			if (fieldValue == null)
				addNullTag(sbXml, fieldName);
			else
			{
				addStartTag(sbXml, fieldName);
				if (saveMethod == FieldSaveMethod.Original)
					sbXml.Append(formatFieldValue(fieldValue,quotatedString));
				else
					sbXml.Append(((DtoBase)fieldValue).Code);
				addEndTag(sbXml, fieldName);
			}
		}

		/// <summary>
		/// One builder per table name, created on first request and reused for later records of
		/// that table, which is what groups records by table.
		/// </summary>
		private static StringBuilder getStringBuilder(IDictionary<string, StringBuilder> dStringBuilders,
			string tableName)
		{
			StringBuilder sb;
			if (dStringBuilders.TryGetValue(tableName, out sb))
				return sb;
			sb = new StringBuilder();
			dStringBuilders.Add(tableName, sb);
			return sb;
		}

		/// <summary>
		/// The quotatedString flag affects only dates and strings; with it, "it's" becomes
		/// "&lt;![CDATA['it''s']]&gt;" and a date is wrapped in single quotes.
		/// </summary>
		private static string formatFieldValue(object fieldValue, bool quotatedString)
		{
			if (fieldValue is System.DateTime)
				return quotatedString ? string.Format("'{0}'", formatDateTime((DateTime)fieldValue)) : formatDateTime((DateTime)fieldValue);
			byte[] by = fieldValue as byte[];
			if (by != null)
				return formatByteArray(by);
			if (fieldValue is decimal)
				return formatDecimalValue((decimal)fieldValue);
			if (fieldValue is float)
				return formatFloatValue((float)fieldValue);
			if (fieldValue is double)
				return formatDoubleValue((double)fieldValue);
			if (fieldValue is bool)
				return formatBoolValue((bool)fieldValue);
			// Strings go in CDATA so markup characters in them do not break the XML; a "]]>"
			// inside a value is split across two adjacent CDATA sections.
			if (fieldValue is string)
			{
				string text = ((string)fieldValue).Replace("]]>", "]]]]><![CDATA[>");
				return string.Format(quotatedString ? "<![CDATA['{0}']]>" : "<![CDATA[{0}]]>",
					quotatedString ? text.Replace("'", "''") : text);
			}
			// Integers and other unlisted types use their ToString; enums come out as their member
			// names.
			return fieldValue.ToString();
		}

		private static string formatDateTime(DateTime dt)
		{
			// Invariant culture keeps the separators fixed whatever the thread culture; the
			// 24-hour clock is used and fractions of a second are dropped.
			return dt.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		private static string formatByteArray(byte[] ba)
		{
			// Byte arrays are written as Base64 text and are never quoted, even in an update SET
			// or WHERE part.
			return Convert.ToBase64String(ba);
		}

		private static string formatDecimalValue(decimal d)
		{
			// Invariant culture keeps '.' as decimal separator, so 1234.5 is written "1234.5" and
			// never "1234,5".
			return d.ToString(CultureInfo.InvariantCulture);
		}

		private static string formatFloatValue(float f)
		{
			return f.ToString(CultureInfo.InvariantCulture);
		}

		private static string formatDoubleValue(double d)
		{
			return d.ToString(CultureInfo.InvariantCulture);
		}

		private static string formatBoolValue(bool b)
		{
			// true is written as "1" and false as "0".
			return Convert.ToInt32(b).ToString(CultureInfo.InvariantCulture);
		}
		#endregion


	}
}
