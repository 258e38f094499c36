using System.Runtime.Serialization;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	/// <summary>
	/// Base of the REST replies: the record's id and the error table shared by item and list replies.
	/// The JSON comes from SerializableDto.SerializeJson (names from DataMember).
	/// </summary>
	[DataContract]
	public abstract class RestApiDtoBase : SerializableDto
	{
		[DataMember(Name = "id")]
		public int Id { get; set; }

		protected RestApiDtoBase(int id)
		{
			Id = id;
		}

		protected RestApiDtoBase()
		{
		}

		/// <summary>
		/// Writes the text and code of the error type into dto (usually this object itself).
		/// </summary>
		public void SetError(RestApiErrorType type, IRestApiDto dto)
		{
			string error = "";
			int errorCode = default(int);
			GetError(type, ref errorCode, ref error);

			dto.Error = error;
			dto.ErrorCode = errorCode;
		}

		/// <summary>
		/// Text and code of an error type; the code is the enum's number.
		/// </summary>
		public static void GetError(RestApiErrorType type, ref int errorCode, ref string error)
		{
			errorCode = (int)type;
			switch (type)
			{
				case RestApiErrorType.None: error = ""; break;
				case RestApiErrorType.InvalidParam: error = "Neplatný parametr."; break;
				case RestApiErrorType.FirmNotFound: error = "Firma nebyla nalezena."; break;
				case RestApiErrorType.LocalUserNotFound: error = "Lokální uživatel nebyl nalezen."; break;
				case RestApiErrorType.NoData: error = "Nebyla nalezena žádná data."; break;
				case RestApiErrorType.MissingTableInDataSet: error = "V datech chybí tabulka nebo záznam."; break;
				case RestApiErrorType.GlobalUserHasNoFirm: error = "Globální uživatel nemá přiřazenou firmu."; break;
				case RestApiErrorType.CannotFindVersionInDocument: error = "Verze v dokumentu nebyla nalezena."; break;
				case RestApiErrorType.VersionHasNoSourceFile: error = "Verze nemá zdrojový soubor."; break;
				case RestApiErrorType.NullSearchRequestData: error = "Chybí data požadavku na hledání."; break;
				default: error = type.ToString(); break;
			}
		}
	}
}
