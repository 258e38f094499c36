/*
 * Asks for one chunk of a stored file by name and path, zero-based index and chunk size, along
 * with the file size and hash; FileDownloadProvider fills every member.
 */
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.FileTransfer {
    [DataContract]
    public class FileDownloadRequest : SerializableDto {
        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public int ChunkIndex { get; set; }

        [DataMember]
        public int ChunkSize { get; set; }

        [DataMember]
        public long FileSize { get; set; }

        [DataMember]
        public byte[] FileHash { get; set; }
    }
}
