/*
 * Response contract that carries directory rows under the serialized name "adresare" and document
 * rows under "dokumenty", together with error text and an optional error code.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	[DataContract]
	public class RADirectoryContentDto : RestApiDtoBase, IRestApiDto
	{
		[DataMember(Name = "error")]
		public string Error { get; set; }
		
		[DataMember(Name = "errorcode")]
		public int? ErrorCode { get; set; }
		
		[DataMember(Name = "adresare")]
		public List<RADirectoryRowDto> Directories { get; set; }
		
		[DataMember(Name = "dokumenty")]
		public List<RADocumentRowDto> Documents { get; set; }

		public RADirectoryContentDto(int id) : base(id)
		{
			// The public constructor starts with an empty error and no code. The internal one
			// leaves Error null, and neither constructor creates the lists.
			Error = "";
			ErrorCode = null;
		}
		
		internal RADirectoryContentDto() {}
	}
}
