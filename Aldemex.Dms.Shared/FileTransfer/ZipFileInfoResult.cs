/*
 * Reports a destination file and path, its size and hash, an error text and a list of
 * TooLongPathInfos strings; unlike the other results, it does not derive from SerializableDto.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.FileTransfer {
    [DataContract]
    public class ZipFileInfoResult {
        [DataMember]
        public string DestinationFile { get; set; }

        [DataMember]
        public string DestinationPath { get; set; }

        [DataMember]
        public long FileSize { get; set; }

        [DataMember]
        public byte[] Hash { get; set; }

        [DataMember]
        public string InternalError { get; set; }

        [DataMember]
        public List<string> TooLongPathInfos { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so data-contract serialization drops SaveResult.
        /// </summary>
        public SaveResult SaveResult { get; set; }
    }
}
