using System.Runtime.Serialization;

#if !WINDOWS_UWP
using System.Xml.Serialization;
#endif

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	[DataContract]
	public class RAFirmDto : RestApiDtoBase
	{
		[DataMember(Name = "nazev")]
		public string Nazev { get; set; }

		[DataMember(Name = "popis")]
		public string Popis { get; set; }


		public RAFirmDto(int id)
			: base(id)
		{
		}

		internal RAFirmDto()
			: base()
		{
		}
	}
}
