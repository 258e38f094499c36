/*
 * Holds one directory row: a nullable parent code, a name, a path and a creation time, each under
 * a fixed serialized name.
 */
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	[DataContract]
	public class RADirectoryRowDto : RestApiDtoBase
	{
		[DataMember(Name = "predch")]
		public int? ParentCode { get; set; }
		
		[DataMember(Name = "nazev")]
		public string Name { get; set; }
		
		[DataMember(Name = "cesta")]
		public string Path { get; set; }
		
		/// <summary>
		/// Stored as a string, so no date parsing or format check happens here.
		/// </summary>
		[DataMember(Name = "dtm_vytvoreno")]
		public string Created { get; set; }

		public RADirectoryRowDto(int id) : base(id) {}
		internal RADirectoryRowDto() {}
	}
}
