/*
 * Names a data-contract list of AttributeDto items built on DtoListBase.
 */
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects {
    [DataContract]
    public class AttributeDtoList : DtoListBase<AttributeDto> {
    }
}
