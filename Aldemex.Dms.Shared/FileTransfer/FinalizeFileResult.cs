/*
 * Reports how finalizing an upload went: a FinalizeResult code with either the stored file name
 * and virtual path or an internal error text, plus optional EXIF data.
 */
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.FileTransfer.Enums;

namespace Aldemex.Dms.Shared.FileTransfer {
    [DataContract]
    public class FinalizeFileResult : SerializableDto {
        [DataMember]
        public FinalizeResult Result { get; set; }

        [DataMember]
        public string InternalError { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string VirtualPath { get; set; }

        [DataMember]
        public ExifInfoDto ExifInfo { get; set; }


        /// <summary>
        /// ExifInfo starts null and is set, if at all, through its property.
        /// </summary>
        public FinalizeFileResult(FinalizeResult result, string fileName, string virtualPath) {
            Result = result;
            FileName = fileName;
            VirtualPath = virtualPath;
            ExifInfo = null;
        }

        /// <summary>
        /// Leaves FileName and VirtualPath null.
        /// </summary>
        public FinalizeFileResult(FinalizeResult result, string internalError) {
            Result = result;
            InternalError = internalError;
        }

        internal FinalizeFileResult() { }
    }
}
