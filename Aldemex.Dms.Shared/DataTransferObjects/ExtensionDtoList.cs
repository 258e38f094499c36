namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Seznam nalezených přípon.
    /// </summary>
    [DataContract]
    public class ExtensionDtoList : DtoListBase<ExtensionDto>
    {
    }
}
