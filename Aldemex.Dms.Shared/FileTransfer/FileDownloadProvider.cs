/*
 * Writes a downloaded file into a caller-supplied stream chunk by chunk. Each SetNext call takes
 * the server's result for the previous request, appends its bytes, advances CurrentIndex and
 * returns the request for the next chunk; the first call passes null to get the request for chunk
 * 0. The caller decides when to stop, using LastChunk, and Dispose disposes the stream.
 */
using System;
using System.IO;
using Aldemex.Dms.Shared.FileTransfer.Enums;

namespace Aldemex.Dms.Shared.FileTransfer {
    public class FileDownloadProvider : IDisposable {
        private readonly Stream fs;
        private readonly byte[] hash;
        private readonly long fSize;
        private readonly string fName;
        private readonly string fPath;

        private readonly int chunkSize;
        private readonly int chunkCount;

        private int recievedData;

        public int CurrentIndex { get; private set; }

        public FileDownloadProvider(string fileName, string filePath, long fileSize, byte[] fileHash, Stream fileStream) {
            fName = fileName;
            fPath = filePath;
            fSize = fileSize;
            hash = fileHash;
            fs = fileStream;

            Common.GetChunksSettings(fSize, out chunkSize, out chunkCount);
            // Rewinds so chunk 0 lands at the start of the stream.
            fs.Position = 0;
            CurrentIndex = 0;
        }

        public FileDownloadRequest SetNext(FileDownloadResult result) {
            if (result != null) {
                // Any non-Success result ends the exchange: null comes back, and neither the
                // stream nor the index changes.
                if (result.Result != DownloadResult.Success)
                    return null;

                // Chunks are appended in call order, so results must arrive in index order.
                fs.Write(result.ChunkData, 0, result.ChunkData.Length);
                if (result.ChunkData.Length != 0)
                    recievedData += result.ChunkData.Length;
                if (result.LastChunk)
                    fs.Flush();
                CurrentIndex++;
            }
            var request = new FileDownloadRequest {
                FileName = fName,
                FilePath = fPath,
                ChunkIndex = CurrentIndex,
                ChunkSize = chunkSize,
                FileSize = fSize,
                FileHash = hash
            };
            return request;
        }

        public string GetProgressText() {
            return Common.GetProgressText(recievedData, fSize);
        }

        public void Dispose() {
            if (fs != null)
                fs.Dispose();
        }
    }
}
