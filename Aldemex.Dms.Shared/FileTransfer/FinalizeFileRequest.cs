/*
 * Identifies an uploaded file by its hash and ties it to user, document and version codes, with a
 * TryGetExifInfo flag for the finalizing step.
 */
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.FileTransfer {
    [DataContract]
    public class FinalizeFileRequest : SerializableDto {
        [DataMember]
        public byte[] FileHash { get; set; }

        [DataMember]
        public int UserCode { get; set; }

        [DataMember]
        public int DocumentCode { get; set; }

        [DataMember]
        public int VersionCode { get; set; }

        [DataMember]
        public bool TryGetExifInfo { get; set; }
    }
}
