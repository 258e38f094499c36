/*
 * Names a data-contract list of DirectoryExternalIDDto items over DtoListBase.
 */
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects {
    [DataContract]
    public class DirectoryExternalIDDtoList : DtoListBase<DirectoryExternalIDDto> {
    }
}
