/*
 * Names a list of AdressBookItemDto items as its own DtoListBase type.
 */
namespace Aldemex.Dms.Shared.DataTransferObjects {
    public class AdressBookItemDtoList : DtoListBase<AdressBookItemDto> {
    }
}
