using System.Linq;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace Aldemex.Dms.DataLayer.DataObjects
{
	public class AldemexTableCollection : DataCollectionBase<AldemexTableDto>
	{
		/// <summary>
		/// The default constructor is made private so it becomes a factory class: this means that an
		/// instance can only be obtained with the static Get() methods. This ensures that
		/// the data is only fetched from de data layer in one centralised place: the Get() method.
		/// </summary>
		private AldemexTableCollection() { }

		/// <summary>
		/// Loads the table list; the data access object is disposed once the DTO list is built, so
		/// the collection keeps no connection open.
		/// </summary>
		public static AldemexTableCollection Get(string connectionString)
		{
			// Create instance of object
			AldemexTableCollection obj = new AldemexTableCollection();


			using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
			{

				var ds = da.AldemexTablesGet();

				obj.DtoList = DtoHelper.CreateAldemexTableDtoList(ds);

			}

			return obj;
		}
	}
}
