// Stand-in for the DMS storage service (outside the tree): its contract as AspeServer's StorageServiceClient
// declares it (009 ZalveLio/Jadro/StorageServiceReference/Reference.cs, contract IStorageService in the default
// namespace), with the three operations the server calls (modulDMS.FileUpload, FileDownload, DokumentSave and
// modulWorkflow's document save).
using System.ServiceModel;
using Aldemex.Dms.Shared.FileTransfer;

namespace DmsStorageService
{
    [ServiceContract(Name = "IStorageService")]
    public interface IStorageService
    {
        [OperationContract]
        FileDownloadResult DownloadFile(FileDownloadRequest request, string dbName);

        [OperationContract]
        FileUploadResult UploadFile(FileUploadRequest request, int userCode, string dbName);

        [OperationContract]
        FinalizeFileResult FinalizeFile(FinalizeFileRequest request, string dbName);
    }
}
