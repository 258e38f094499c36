using System.Runtime.Serialization;
using System.ServiceModel;
using Aldemex.Dms.Shared.FileTransfer;

namespace AspeServer.Jadro.StorageServiceReference
{
    /// <summary>
    /// Kontrakt služby úložiště souborů DMS, kterou volá StorageServiceClient (WCF). Podoby …Async (Task) jsou
    /// tytéž operace volané asynchronně a nic je nevolá: nenesou vlastní OperationContract, aby měl kontrakt
    /// každou operaci jednou (WCF Mona dvojici synchronní a Task operace téhož jména odmítne). Jméno v konfiguraci je
    /// úplné jméno typu se sestavou: WCF Mona podle něj typ najde hned, jinak prohledá typy všech načtených sestav
    /// a skončí chybou na sestavě s typy WPF, které Mono nemá.
    /// </summary>
    [ServiceContract(ConfigurationName = "AspeServer.Jadro.StorageServiceReference.IStorageService, AspeServer")]
    public interface IStorageService
    {
        [OperationContract]
        FileDownloadResult DownloadFile(FileDownloadRequest request, string dbName);
        System.Threading.Tasks.Task<FileDownloadResult> DownloadFileAsync(FileDownloadRequest request, string dbName);

        [OperationContract]
        FileUploadResult UploadFile(FileUploadRequest request, int userCode, string dbName);
        System.Threading.Tasks.Task<FileUploadResult> UploadFileAsync(FileUploadRequest request, int userCode, string dbName);

        [OperationContract]
        FinalizeFileResult FinalizeFile(FinalizeFileRequest request, string dbName);
        System.Threading.Tasks.Task<FinalizeFileResult> FinalizeFileAsync(FinalizeFileRequest request, string dbName);

        [OperationContract]
        void DeleteFile(string virtualPath);
        System.Threading.Tasks.Task DeleteFileAsync(string virtualPath);

        [OperationContract]
        StorageFileInfo[] List(string virtualPath);
        System.Threading.Tasks.Task<StorageFileInfo[]> ListAsync(string virtualPath);
    }

    /// <summary>
    /// Položka výpisu adresáře úložiště (List).
    /// </summary>
    [DataContract]
    public class StorageFileInfo
    {
    }
}
