using System.Runtime.Serialization;

#if !WINDOWS_UWP
using System.Xml.Serialization;
#endif

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	[DataContract]
	public class RAFirmDtoList : RestApiDtoListBase<RAFirmDto>
	{
		public RAFirmDtoList()
			: base()
		{
		}
	}
}
