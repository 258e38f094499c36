/*
 * Serializable, validated row of dms_DocMessages holding a text linked to a document code, with
 * the author, creation time and optional deletion data. Validation covers the document code, text,
 * author, creation time and deleter. Every error message is taken from Resources by name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.DataTransferObjects.Validators;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.Properties;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
    [Table("dms_DocMessages")]
    [DataContract]
    public class MessageDto : DtoBase
    {
        /// <summary>
        /// Range starts at 1, so the default 0 or any negative code fails validation. For example,
        /// a MessageDto whose DocumentCode was never set is rejected.
        /// </summary>
        [Field("k_Doc")]
        [DataMember]
        [Range(1, int.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRange_MessageDocumentCode")]
        public Int32 DocumentCode { get; set; }

        /// <summary>
        /// The text must be non-null, non-whitespace and at most 500 characters. A 501-character
        /// text fails the StringLength check.
        /// </summary>
        [Field("zprava")]
        [DataMember]
        [StringLength(500, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strStringLength_MessageText")]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_MessageText")]
        public String Text { get; set; }

        [Field("k_uzivatel_autor", FieldSaveMethod.CodeFromDto)]
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_MessageCreatedBy")]
        [ValidateObject]
        public UserDto CreatedBy { get; set; }

        [Field("k_uzivatel_smazal", FieldSaveMethod.CodeFromDto)]
        [DataMember]
        [RequiredIfDateTimeHasValue("Deleted", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_MessageDeletedBy")]
        [ValidateObject]
        public UserDto DeletedBy { get; set; }

        [Field("dtm_vytvoreno")]
        [DataMember]
        [MinDateTime(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_MessageCreated")]
        public DateTime Created { get; set; }

        /// <summary>
        /// Nullable. The attribute on DeletedBy names this property as the string "Deleted", which
        /// does not follow a rename.
        /// </summary>
        [Field("dtm_smazano")]
        [DataMember]
        public Nullable<DateTime> Deleted { get; set; }
        
        public MessageDto(Int32 code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        internal MessageDto()
        {
        }
    }
}
