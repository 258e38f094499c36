/*
 * Carries two boolean settings, IsAutoVersionNumbering and CanShowDocumentsFromCADDS, as data
 * members alongside the code, state and stamp passed to DtoBase.
 */
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects {
    [DataContract]
    public class DmsGParamDto : DtoBase {
        [DataMember]
        public bool IsAutoVersionNumbering { get; set; }

        [DataMember]
        public bool CanShowDocumentsFromCADDS { get; set; }


        internal DmsGParamDto() { }

        public DmsGParamDto(int code, ObjectState state, string stamp) : base(code, state, stamp) { }
    }
}
