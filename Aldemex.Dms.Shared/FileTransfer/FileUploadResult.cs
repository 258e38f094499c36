/*
 * Answers one upload chunk with an UploadResult code and, from the two-argument constructor, an
 * internal error text; the one-argument constructor leaves that text null.
 */
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.FileTransfer.Enums;

namespace Aldemex.Dms.Shared.FileTransfer {
    [DataContract]
    public class FileUploadResult : SerializableDto {
        [DataMember]
        public UploadResult Result { get; set; }

        [DataMember]
        public string InternalError { get; set; }

        public FileUploadResult(UploadResult result) {
            Result = result;
        }

        public FileUploadResult(UploadResult result, string internalError) {
            Result = result;
            InternalError = internalError;
        }

        internal FileUploadResult() { }
    }
}
