namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Seznam posledních dokumentů.
    /// </summary>
    [DataContract]
    public class LastVisitedDtoList : DtoListBase<LastVisitedDto>
    {
    }
}
