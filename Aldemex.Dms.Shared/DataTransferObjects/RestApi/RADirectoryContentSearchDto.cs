/*
 * Response contract that carries only document rows under "dokumenty", with the same error text
 * and optional error code as the directory listing and no directory list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	[DataContract]
	public class RADirectoryContentSearchDto : RestApiDtoBase, IRestApiDto
	{
		[DataMember(Name = "error")]
		public string Error { get; set; }
		
		[DataMember(Name = "errorcode")]
		public int? ErrorCode { get; set; }
		
		[DataMember(Name = "dokumenty")]
		public List<RADocumentRowDto> Documents { get; set; }

		public RADirectoryContentSearchDto(int id) : base(id)
		{
			// Error starts empty and ErrorCode null. The internal constructor leaves Error null.
			Error = "";
			ErrorCode = null;
		}
		
		internal RADirectoryContentSearchDto() {}
	}
}
