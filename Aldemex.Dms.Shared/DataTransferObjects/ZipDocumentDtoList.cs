/*
 * Typed list of ZipDocumentDto items on the generic list base, adding no members of its own.
 */
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
	[DataContract]
	public class ZipDocumentDtoList : DtoListBase<ZipDocumentDto> { }
}
