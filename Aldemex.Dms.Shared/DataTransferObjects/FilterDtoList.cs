/*
 * Named data contract list of FilterDto items, built on DtoListBase with no members of its own.
 */
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
    [DataContract]
    public class FilterDtoList : DtoListBase<FilterDto>
    {
    }
}
