/*
 * Marks a property with its SQL column name and save method. The one-argument constructor defaults
 * the save method to Value. IsIdentity starts false but can still be set where the attribute is
 * applied.
 */
using System;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects.Attributes
{
	/// <summary>
	/// Reprezentuje sloupec z SQLu.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class FieldAttribute : Attribute
	{
		public String FieldName { get; private set; }
		public Boolean IsIdentity { get; set; }
		public FieldSaveMethod SaveMethod { get; private set; }

		public FieldAttribute(string fieldName) : this(fieldName, FieldSaveMethod.Value)
		{
		}

		public FieldAttribute(string fieldName, FieldSaveMethod saveMethod)
		{
			this.FieldName = fieldName;
			this.SaveMethod = saveMethod;
			this.IsIdentity = false;
		}
	}
}
