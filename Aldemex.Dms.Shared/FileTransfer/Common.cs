/*
 * Works out chunk size and count for a file size, used by both the upload and download providers,
 * and formats byte counts as progress text.
 */
using System;

namespace Aldemex.Dms.Shared.FileTransfer {
    public static class Common {
        private const int maxChunkSize = 512000;
        private const int minFileSize = 5242880;

        public static void GetChunksSettings(long fileSize, out int chunkSize, out int chunkCount) {
            // Files above 512000 bytes and up to 5242880 split into ten chunks, and larger files
            // into 512000-byte chunks: 1,000,000 bytes gives chunks of 100000 and a count of 10,
            // while 10,000,000 bytes gives chunks of 512000 and a count of 20.
            if (fileSize > 512000) {
                chunkSize = fileSize > minFileSize ? maxChunkSize : Convert.ToInt32(fileSize / 10);
                chunkCount = Convert.ToInt32(Math.Ceiling((double) fileSize/chunkSize));
            }
            else {
                // Small files go in one chunk; a size of 0 gives chunk size 0 and count 1.
                chunkSize = Convert.ToInt32(fileSize);
                chunkCount = 1;
            }
        }

        public static string GetProgressText(long recievedData, long fileSize) {
            return $"{formatSize(recievedData)}/{formatSize(fileSize)}";
        }

        private static string formatSize(long size) {
            string text;
            if (size > 1048576) {
                // MB divides by 1024 then by 1000, so 2,097,152 bytes shows as 2.05 MB.
                double dblValue = Convert.ToDouble(size)/1024/1000;
                text = $"{Math.Round(dblValue, 2)} MB";
            }
            else if (size > 1024) {
                double dblValue = Convert.ToDouble(size)/1024;
                text = $"{Math.Round(dblValue, 2)} KB";
            }
            else {
                text = $"{size} Bytes";
            }
            return text;
        }
    }
}
