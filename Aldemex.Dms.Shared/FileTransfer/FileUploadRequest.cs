/*
 * Carries one upload chunk from FileUploadProvider: the file hash, repeated on every chunk, the
 * zero-based index and total count, the last-chunk flag and the bytes.
 */
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.FileTransfer {
    [DataContract]
    public class FileUploadRequest : SerializableDto {
        [DataMember]
        public byte[] FileHash { get; set; }

        //strana serveru si pomoci aby vedel kdy je konec
        [DataMember]
        public int ChunkIndex { get; set; }

        [DataMember]
        public int TotalChunks { get; set; }

        [DataMember]
        public bool LastChunk { get; set; }

        [DataMember]
        public byte[] ChunkData { get; set; }
    }
}
