/*
 * Carries one directory search hit as plain data-contract members: KPredch, the external ID and
 * its ExterniIDNazev, Path, Name and the flags CanRead, IsObjectKategory and ISDssObjekt. No
 * member has validation annotations.
 */
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects {
    [DataContract]
    public class DirectorySearchExternalIDDto : DtoBase {
        [DataMember]
        public int KPredch { get; set; }

        [DataMember]
        public string ExterniID { get; set; }

        [DataMember]
        public bool CanRead { get; set; }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public bool IsObjectKategory { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ExterniIDNazev { get; set; }

        [DataMember]
        public bool ISDssObjekt { get; set; }





        /// <summary>
        /// Internal; outside code must go through the coded constructor.
        /// </summary>
        internal DirectorySearchExternalIDDto() { }

        public DirectorySearchExternalIDDto(int code, ObjectState state, string stamp) : base(code, state, stamp) { }
    }
}
