/*
 * Serializable, validated row of dms_DocLinks joining a document code to a record identified by a
 * table code and a record code. All three codes carry Range(1, Int32.MaxValue), so each must be
 * positive.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.DataTransferObjects.Validators;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.Properties;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
    [Table("dms_DocLinks")]
    [DataContract]
    public class NewLinkDto : DtoBase
    {
        [Field("k_Doc")]
        [DataMember]
        [Range(1, Int32.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRange_LinkDocumentCode")]
        public Int32 DocumentCode { get; set; }

        /// <summary>
        /// Each code defaults to 0, so a fresh NewLinkDto fails all three Range checks until every
        /// code is set. For example, DocumentCode 5, TableCode 0 and RecordCode 9 fails only on
        /// TableCode.
        /// </summary>
        [Field("k_uzivtab")]
        [DataMember]
        [Range(1, Int32.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRange_LinkTableCode")]
        public Int32 TableCode { get; set; }

        [Field("k_vety")]
        [DataMember]
        [Range(1, Int32.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRange_LinkRecordCode")]
        public Int32 RecordCode { get; set; }

        public NewLinkDto(Int32 code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        internal NewLinkDto()
        {
        }
    }
}
