using System;

namespace Aldemex.Dms.Shared.DataTransferObjects.Attributes
{
	/// <summary>
	/// Applies only to classes, one table name per mapped type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class TableAttribute : Attribute
	{
		/// <summary>
		/// for example: 'Tabulka' or 'dbo.Tabulka' or '[dbo].[Tabulka]' or '[NazevDatabaze].[dbo].[Tabulka]'
		/// </summary>
		public String TableName { get; private set; }

		/// <summary>
		/// The name is stored as given; no brackets are added or parsed here.
		/// </summary>
		public TableAttribute(String tableName)
		{
			this.TableName = tableName;
		}
	}
}
