using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects {
    /// <summary>
    /// A list of AldemexTableDto items.
    /// </summary>
    [DataContract]
    public class AldemexTableDtoList : DtoListBase<AldemexTableDto> {
    }
}
