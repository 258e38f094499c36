using Aldemex.Dms.Shared.FileTransfer;

namespace AspeServer.Jadro.StorageServiceReference
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class StorageServiceClient : System.ServiceModel.ClientBase<AspeServer.Jadro.StorageServiceReference.IStorageService>, AspeServer.Jadro.StorageServiceReference.IStorageService
    {

        public StorageServiceClient()
        {
        }

        public StorageServiceClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public StorageServiceClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public StorageServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public StorageServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public FileDownloadResult DownloadFile(FileDownloadRequest request, string dbName)
        {
            return base.Channel.DownloadFile(request, dbName);
        }

        public System.Threading.Tasks.Task<FileDownloadResult> DownloadFileAsync(FileDownloadRequest request, string dbName)
        {
            return base.Channel.DownloadFileAsync(request, dbName);
        }

        public FileUploadResult UploadFile(FileUploadRequest request, int userCode, string dbName)
        {
            return base.Channel.UploadFile(request, userCode, dbName);
        }

        public System.Threading.Tasks.Task<FileUploadResult> UploadFileAsync(FileUploadRequest request, int userCode, string dbName)
        {
            return base.Channel.UploadFileAsync(request, userCode, dbName);
        }

        public FinalizeFileResult FinalizeFile(FinalizeFileRequest request, string dbName)
        {
            return base.Channel.FinalizeFile(request, dbName);
        }

        public System.Threading.Tasks.Task<FinalizeFileResult> FinalizeFileAsync(FinalizeFileRequest request, string dbName)
        {
            return base.Channel.FinalizeFileAsync(request, dbName);
        }

        public void DeleteFile(string virtualPath)
        {
            base.Channel.DeleteFile(virtualPath);
        }

        public System.Threading.Tasks.Task DeleteFileAsync(string virtualPath)
        {
            return base.Channel.DeleteFileAsync(virtualPath);
        }

        public AspeServer.Jadro.StorageServiceReference.StorageFileInfo[] List(string virtualPath)
        {
            return base.Channel.List(virtualPath);
        }

        public System.Threading.Tasks.Task<AspeServer.Jadro.StorageServiceReference.StorageFileInfo[]> ListAsync(string virtualPath)
        {
            return base.Channel.ListAsync(virtualPath);
        }
    }
}
