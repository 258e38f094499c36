/*
 * Serializable list response that wraps typed items with an error text and an optional code.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	[DataContract]
	public class RestApiDtoListBase<TDataObject> : SerializableDto
		where TDataObject : RestApiDtoBase
	{
		[DataMember(Name = "error")]
		public string Error { get; set; }
		[DataMember(Name = "errorcode")]
		public int? ErrorCode { get; set; }
		[DataMember(Name = "items")]
		public List<TDataObject> Items { get; set; }

		public void SetError(RestApiErrorType type)
		{
			string error = "";
			int errorCode = default( int );
			// Text and code come back through the ref arguments, starting from an empty string and
			// zero.
			RestApiDtoBase.GetError( type, ref errorCode, ref error );

			this.Error = error;
			this.ErrorCode = errorCode;
		}

		protected RestApiDtoListBase()
			: base()
		{
			// A new list starts with no items, an empty error text and a null code.
			this.Items = new List<TDataObject>();
			this.Error = string.Empty;
			this.ErrorCode = default( int? );
		}
	}
}
