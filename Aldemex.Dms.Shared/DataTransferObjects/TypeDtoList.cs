/*
 * Typed list of TypeDto items on the generic list base, adding no members of its own.
 */
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
	[DataContract]
	public class TypeDtoList : DtoListBase<TypeDto> { }
}
