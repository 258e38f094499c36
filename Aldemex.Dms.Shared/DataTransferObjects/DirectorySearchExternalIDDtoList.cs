/*
 * Names a data-contract list of DirectorySearchExternalIDDto items over DtoListBase.
 */
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects {
    [DataContract]
    public class DirectorySearchExternalIDDtoList : DtoListBase<DirectorySearchExternalIDDto> {
    }
}
