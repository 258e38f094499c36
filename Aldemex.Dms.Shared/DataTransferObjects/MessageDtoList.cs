namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using System.Runtime.Serialization;

    ///<summary>
    /// Objekt přenosu dat obsahující data jedné nebo více zpráv.
    /// </summary>
    [DataContract]
    public class MessageDtoList : DtoListBase<MessageDto>
    {
    }
}
