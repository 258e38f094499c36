// Stand-in for the DMS storage service (outside the tree): files kept in a folder, one subfolder per firm's
// database (dbName). An upload comes in chunks (FileUploadProvider: in order, up to 512000 bytes each) into a
// temporary file named by the user and the file's SHA-256; after the last chunk the file's SHA-256 must equal the
// hash sent, else ChecksumError. FinalizeFile moves the temporary file to the document's version
// (VirtualPath = document code, FileName = version code), which the data layer stores with the version
// (cil_cesta, cil_soubor); DownloadFile hands it back in the chunks FileDownloadProvider asks for, after checking
// its size and SHA-256. No EXIF is read (ExifInfo stays null).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using Aldemex.Dms.Shared.FileTransfer;
using Aldemex.Dms.Shared.FileTransfer.Enums;

namespace DmsStorageService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class StorageService : IStorageService
    {
        private readonly string folder;

        public StorageService(string folder)
        {
            this.folder = Path.GetFullPath(folder);
        }

        /// <summary>
        /// Host of the service at address (http://…) over basicHttp, with message limits raised for a 512000-byte
        /// chunk (base64 in the message).
        /// </summary>
        public static ServiceHost Start(string address, string folder)
        {
            ServiceHost host = new ServiceHost(new StorageService(folder));
            host.AddServiceEndpoint(typeof(IStorageService), CreateBinding(), address);
            host.Open();
            return host;
        }

        public static BasicHttpBinding CreateBinding()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = 4194304;
            binding.MaxBufferSize = 4194304;
            binding.ReaderQuotas.MaxArrayLength = 4194304;
            return binding;
        }

        public FileUploadResult UploadFile(FileUploadRequest request, int userCode, string dbName)
        {
            try
            {
                string temporary = TemporaryFile(dbName, userCode, request.FileHash);
                if (request.ChunkIndex > 0 && !File.Exists(temporary))
                    return new FileUploadResult(UploadResult.FileNotFound);
                Directory.CreateDirectory(Path.GetDirectoryName(temporary));
                using (FileStream fs = new FileStream(temporary, request.ChunkIndex == 0 ? FileMode.Create : FileMode.Append))
                {
                    fs.Write(request.ChunkData, 0, request.ChunkData.Length);
                }
                if (request.LastChunk && !Hash(temporary).SequenceEqual(request.FileHash))
                {
                    File.Delete(temporary);
                    return new FileUploadResult(UploadResult.ChecksumError);
                }
                return new FileUploadResult(UploadResult.Success);
            }
            catch (Exception e)
            {
                return new FileUploadResult(UploadResult.UnspecifiedError, e.Message);
            }
        }

        public FinalizeFileResult FinalizeFile(FinalizeFileRequest request, string dbName)
        {
            try
            {
                string temporary = TemporaryFile(dbName, request.UserCode, request.FileHash);
                if (!File.Exists(temporary))
                    return new FinalizeFileResult(FinalizeResult.FileNotFound, "");
                string virtualPath = request.DocumentCode.ToString();
                string fileName = request.VersionCode.ToString();
                string stored = StoredFile(dbName, virtualPath, fileName);
                if (File.Exists(stored))
                    return new FinalizeFileResult(FinalizeResult.AlreadyExists, "");
                Directory.CreateDirectory(Path.GetDirectoryName(stored));
                File.Move(temporary, stored);
                return new FinalizeFileResult(FinalizeResult.Success, fileName, virtualPath);
            }
            catch (Exception e)
            {
                return new FinalizeFileResult(FinalizeResult.UnspecifiedError, e.Message);
            }
        }

        public FileDownloadResult DownloadFile(FileDownloadRequest request, string dbName)
        {
            try
            {
                string stored = StoredFile(dbName, request.FilePath, request.FileName);
                if (!File.Exists(stored))
                    return new FileDownloadResult(DownloadResult.FileNotFound, "");
                long size = new FileInfo(stored).Length;
                if (size != request.FileSize)
                    return new FileDownloadResult(DownloadResult.FileSizeDifferent, "");
                if (request.ChunkIndex == 0 && !Hash(stored).SequenceEqual(request.FileHash))
                    return new FileDownloadResult(DownloadResult.FileHashDifferent, "");

                long start = (long)request.ChunkIndex * request.ChunkSize;
                byte[] data = new byte[Math.Max(0, Math.Min(request.ChunkSize, size - start))];
                using (FileStream fs = File.OpenRead(stored))
                {
                    fs.Position = start;
                    int read = 0;
                    while (read < data.Length)
                        read += fs.Read(data, read, data.Length - read);
                }
                return new FileDownloadResult(DownloadResult.Success, request.ChunkIndex, data.Length, data, start + data.Length >= size);
            }
            catch (Exception e)
            {
                return new FileDownloadResult(DownloadResult.UnspecifiedError, e.Message);
            }
        }

        private string TemporaryFile(string dbName, int userCode, byte[] hash)
        {
            return Path.Combine(folder, dbName, "tmp", userCode + "_" + BitConverter.ToString(hash).Replace("-", ""));
        }

        private string StoredFile(string dbName, string virtualPath, string fileName)
        {
            return Path.Combine(folder, dbName, virtualPath, fileName);
        }

        private static byte[] Hash(string file)
        {
            using (FileStream fs = File.OpenRead(file))
            using (SHA256 sha256 = SHA256.Create())
            {
                return sha256.ComputeHash(fs);
            }
        }
    }
}
