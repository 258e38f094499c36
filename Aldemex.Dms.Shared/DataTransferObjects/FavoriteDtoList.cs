namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Seznam oblíbených dokumentů.
    /// </summary>
    [DataContract]
    public class FavoriteDtoList : DtoListBase<FavoriteDto>
    {
    }
}
