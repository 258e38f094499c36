namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Seznam nalezených dokumentů.
    /// </summary>
    [DataContract]
    public class DocumentRowDtoList : DtoListBase<DocumentRowDto>
    {
    }
}
