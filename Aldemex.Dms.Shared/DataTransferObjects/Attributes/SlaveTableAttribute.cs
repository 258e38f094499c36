using System;

namespace Aldemex.Dms.Shared.DataTransferObjects.Attributes
{
	/// <summary>
	/// Marks a property holding slave DTOs (a list or one object) of this master DTO; MasterFieldName
	/// is the column of the slave table that takes the master's code (UniDataHelper writes it).
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class SlaveTableAttribute : Attribute
	{
		public String MasterFieldName { get; private set; }

		/// <summary>
		/// A master code of 0 is written to the slave field as null.
		/// </summary>
		public Boolean SaveZeroAsNull { get; private set; }

		public SlaveTableAttribute(string masterFieldName) : this(masterFieldName, false)
		{
		}

		public SlaveTableAttribute(string masterFieldName, bool saveZeroAsNull)
		{
			this.MasterFieldName = masterFieldName;
			this.SaveZeroAsNull = saveZeroAsNull;
		}
	}
}
