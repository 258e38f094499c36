/*
 * Cuts an upload source stream into FileUploadRequest chunks sized by Common.GetChunksSettings;
 * the stream is rewound on construction but never disposed here. Each GetNext call reads the next
 * chunk in order and advances CurrentIndex, and GetProgressText reports the bytes read so far.
 */
using System.IO;

namespace Aldemex.Dms.Shared.FileTransfer {
    public class FileUploadProvider {
        private readonly Stream fs;
        private readonly byte[] hash;
        private readonly long fileSize;

        private readonly int chunkSize;
        private readonly int chunkCount;

        private int sendData;

        public int CurrentIndex { get; private set; }

        public FileUploadProvider(Stream fileStream, byte[] fileHash){
            fs = fileStream;
            hash = fileHash;
            fileSize = fs.Length;

            Common.GetChunksSettings(fileSize, out chunkSize, out chunkCount);
            fileStream.Position = 0;
        }

        public FileUploadRequest GetNext() {
            FileUploadRequest fileUploadRequest = null;
            if (CurrentIndex < chunkCount) {
                var startIndex = CurrentIndex*chunkSize;
                // The last chunk is trimmed: for 10,000,000 bytes, index 19 starts at 9,728,000
                // and gets 272,000 bytes.
                var chunkData = startIndex + chunkSize > fileSize ? new byte[fileSize - startIndex] : new byte[chunkSize];

                int readChunkSize = 0, read;
                // Read may return fewer bytes than asked, so this loops until the buffer fills or
                // the stream returns 0.
                do {
                    read = fs.Read(chunkData, readChunkSize, chunkData.Length - readChunkSize);
                    readChunkSize += read;
                } while (read > 0 && readChunkSize < chunkData.Length);
                // A zero-length stream gets a zero-length buffer here, so the first call returns
                // null.
                if (readChunkSize > 0) {
                    sendData += readChunkSize;

                    fileUploadRequest = new FileUploadRequest {
                        FileHash = hash,
                        ChunkIndex = CurrentIndex,
                        TotalChunks = chunkCount,
                        ChunkData = chunkData,
                        LastChunk = CurrentIndex + 1 >= chunkCount
                    };


                }
            }
            // Advances even when returning null, so calls past the end keep yielding null.
            CurrentIndex++;
            return fileUploadRequest;
        }

        public string GetProgressText() {
            return Common.GetProgressText(sendData, fileSize);
        }
    }
}
