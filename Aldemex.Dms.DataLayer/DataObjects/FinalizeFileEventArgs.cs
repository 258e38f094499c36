/*
 * Event arguments that carry a document code, version code, file hash and a flag asking for EXIF
 * data, all fixed at construction. They also have settable members through which the receiver
 * reports back a finalize result, error text, file name and path, and EXIF details.
 */
namespace Aldemex.Dms.DataLayer.DataObjects
{
    using System;

    using Aldemex.Dms.Shared.DataTransferObjects;
    using Aldemex.Dms.Shared.FileTransfer.Enums;

    public class FinalizeFileEventArgs : EventArgs
    {
        public int DocumentCode { get; private set; }
        public int VersionCode { get; private set; }
        public byte[] FileHash { get; private set; }

        public bool TryGetExifInfo { get; private set; }

        public FinalizeResult Result { get; set; }
        public string InternalError { get; set; }

        public string FileName { get; set; }
        public string FilePath { get; set; }
        public ExifInfoDto ExifInfo { get; set; }

        public FinalizeFileEventArgs(int documentCode, int versionCode, byte[] fileHash, bool tryGetExifInfo)
        {
            this.DocumentCode = documentCode;
            this.VersionCode = versionCode;
            this.FileHash = fileHash;
            this.TryGetExifInfo = tryGetExifInfo;
        }
    }
}
