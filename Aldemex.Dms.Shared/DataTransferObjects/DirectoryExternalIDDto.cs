/*
 * Links a directory, by DirectoryCode, to an external ID record, by ExternalIDCode, and carries
 * the ID text, a name and an object-category flag; no member has validation annotations.
 */
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects {
    [DataContract]
    public class DirectoryExternalIDDto : DtoBase {
        [DataMember]
        public int DirectoryCode { get; set; }

        [DataMember]
        public int ExternalIDCode { get; set; }

        [DataMember]
        public string ExternalID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsObjectKategory { get; set; }



        /// <summary>
        /// Internal; other assemblies build it through the coded constructor.
        /// </summary>
        internal DirectoryExternalIDDto() { }

        public DirectoryExternalIDDto(int code, ObjectState state, string stamp) : base(code, state, stamp) { }
    }
}
