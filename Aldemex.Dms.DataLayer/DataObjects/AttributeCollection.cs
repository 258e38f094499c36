using System.Linq;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace Aldemex.Dms.DataLayer.DataObjects
{
	public class AttributeCollection : DataCollectionBase<AttributeDto>
	{
		/// <summary>
		/// The default constructor is made private so it becomes a factory class: this means that an
		/// instance can only be obtained with the static Get() methods. This ensures that
		/// the data is only fetched from de data layer in one centralised place: the Get() method.
		/// </summary>
		private AttributeCollection() { }

		/// <summary>
		/// Loads every attribute definition; the data access object is disposed once the DTO list
		/// is built from the returned dataset.
		/// </summary>
		public static AttributeCollection Get(string connectionString)
		{
			// Create instance of object
			AttributeCollection obj = new AttributeCollection();


			using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
			{

				// Get dataset
				var ds = da.AttributesGet();

				obj.DtoList = DtoHelper.CreateAttributeDtoList(ds);

			}

			return obj;
		}
	}
}
