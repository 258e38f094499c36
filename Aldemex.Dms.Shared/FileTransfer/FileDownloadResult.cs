/*
 * Answers one download request with a result code plus either a chunk's index, size, bytes and
 * last-chunk flag, or an internal error text.
 */
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.FileTransfer.Enums;

namespace Aldemex.Dms.Shared.FileTransfer {
    [DataContract]
    public class FileDownloadResult : SerializableDto {
        [DataMember]
        public DownloadResult Result { get; set; }

        [DataMember]
        public string InternalError { get; set; }

        [DataMember]
        public int ChunkIndex { get; set; }
        
        [DataMember]
        public int ChunkSize { get; set; }

        [DataMember]
        public bool LastChunk { get; set; }

        [DataMember]
        public byte[] ChunkData { get; set; }

        /// <summary>
        /// Leaves InternalError null; ChunkData must be non-null when Result is Success, since
        /// FileDownloadProvider writes it to the stream.
        /// </summary>
        public FileDownloadResult(DownloadResult result, int chunkIndex, int chunkSize, byte[] chunkData, bool lastChunk) {
            Result = result;
            ChunkIndex = chunkIndex;
            ChunkSize = chunkSize;
            ChunkData = chunkData;
            LastChunk = lastChunk;
        }

        /// <summary>
        /// Leaves ChunkData null, so it suits only non-Success results, which the provider rejects
        /// before reading any bytes.
        /// </summary>
        public FileDownloadResult(DownloadResult result, string internalError) {
            Result = result;
            InternalError = internalError;
        }

        internal FileDownloadResult() { }
    }
}
