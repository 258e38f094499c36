/*
 * Names a list of DirectoryDto items as a DtoListBase type.
 */
namespace Aldemex.Dms.Shared.DataTransferObjects {
    public class DirectoryDtoList : DtoListBase<DirectoryDto> {
    }
}
