using System.Runtime.Serialization;

#if !WINDOWS_UWP
using System.Xml.Serialization;
#endif

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	[DataContract]
	public class RASearchRequestDto
	{
		[DataMember(Name = "adresar")]
		public int? DirectoryCode { get; set; }

		[DataMember(Name = "nazev")]
		public string Name { get; set; }

		[DataMember(Name = "min_version")]
		public string MinVersion { get; set; }

		[DataMember(Name = "max_version")]
		public string MaxVersion { get; set; }

		[DataMember(Name = "min_date")]
		public string MinDate { get; set; }

		[DataMember(Name = "max_date")]
		public string MaxDate { get; set; }


		public RASearchRequestDto()
		{
		}
	}
}
