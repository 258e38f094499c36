/*
 * Serializable save outcome holding a SaveResult value, an error text and a code. It also holds a
 * nested list of the same type, so results can form a tree. It derives from SerializableDto rather
 * than DtoBase.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
    [DataContract]
    public class SaveResultDto : SerializableDto
    {
        [DataMember]
        public SaveResult Result { get; set; }

        [DataMember]
        public string InternalError { get; set; }

        [DataMember]
        public Int32 Code { get; set; }

        [DataMember]
        public List<SaveResultDto> UnderlyingRecordsSaveResults { get; set; }
    }
}
