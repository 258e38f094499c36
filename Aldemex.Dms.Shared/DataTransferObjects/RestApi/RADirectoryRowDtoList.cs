/*
 * Typed list of directory rows on the generic REST list base, with no members of its own.
 */
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	[DataContract]
	public class RADirectoryRowDtoList : RestApiDtoListBase<RADirectoryRowDto> { }
}
