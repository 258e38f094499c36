/*
 * Document response carrying error text and code, a directory code, descriptive fields, an author
 * name, two date strings and a list of RAVersionDto. Its members and serialized names are the same
 * as the download response apart from the version item type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	[DataContract]
	public class RADocumentDto : RestApiDtoBase, IRestApiDto
	{
		[DataMember(Name = "error")]
		public string Error { get; set; }
		
		[DataMember(Name = "errorcode")]
		public int? ErrorCode { get; set; }
		
		[DataMember(Name = "id_adresar")]
		public int? DirectoryCode { get; set; }
		
		[DataMember(Name = "nazev")]
		public string Name { get; set; }
		
		[DataMember(Name = "cesta")]
		public string Path { get; set; }
		
		[DataMember(Name = "popis")]
		public string Description { get; set; }
		
		[DataMember(Name = "typ")]
		public string TypeName { get; set; }
		
		/// <summary>
		/// Created and ValidUntil are plain strings, and nothing here parses or checks them.
		/// </summary>
		[DataMember(Name = "dtm_vytvoreno")]
		public string Created { get; set; }
		
		[DataMember(Name = "dtm_platnost_do")]
		public string ValidUntil { get; set; }
		
		[DataMember(Name = "autor")]
		public string CreatedByName { get; set; }
		
		[DataMember(Name = "verze")]
		public List<RAVersionDto> Versions { get; set; }

		public RADocumentDto(int id) : base(id)
		{
			// A successful response therefore carries an empty error string and no code unless a
			// caller sets them.
			Error = "";
			ErrorCode = null;
		}
		
		internal RADocumentDto() {}
	}
}
