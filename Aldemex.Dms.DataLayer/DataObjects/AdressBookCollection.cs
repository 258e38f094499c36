using System.Linq;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace Aldemex.Dms.DataLayer.DataObjects
{
	/// <summary>
	/// Address book entries of one firma, loaded once through Get.
	/// </summary>
	public class AdressBookCollection : DataCollectionBase<AdressBookItemDto>
	{
		/// <summary>
		/// The default constructor is made private so it becomes a factory class: this means that an
		/// instance can only be obtained with the static Get() methods. This ensures that
		/// the data is only fetched from de data layer in one centralised place: the Get() method.
		/// </summary>
		private AdressBookCollection() { }

		public static AdressBookCollection Get(string connectionString, string firma)
		{
			// Create instance of object
			AdressBookCollection oAdressBookCollection = new AdressBookCollection();


			// The data access object is disposed as soon as the DTO list is built, so the
			// collection holds no open connection.
			using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
			{
				// Get dataset
				var dsAdressBookCard = da.AdressBookGet(firma);


				oAdressBookCollection.DtoList = DtoHelper.CreateAdressBookItemDtoList(dsAdressBookCard);
			}

			return oAdressBookCollection;
		}
	}
}
