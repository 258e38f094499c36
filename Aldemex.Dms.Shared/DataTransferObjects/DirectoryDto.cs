/*
 * Serializable, validated record of a directory tied to dms_Directories. It holds the parent code,
 * name, description, creator, creation and deletion data, a DSS object flag and one child list,
 * Rights, of per-user rights rows. Unlike DirectoryRowDto, it holds the creator and deleter as
 * UserDto objects rather than name strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.DataTransferObjects.Validators;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.Properties;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
    [Table("dms_Directories")]
    [DataContract]
    public class DirectoryDto : DtoBase
    {
        [Field("k_predch")]
        [DataMember]
        public Nullable<Int32> ParentCode { get; set; }
        
        [Field("nazev")]
        [DataMember]
        [StringLength(255, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strStringLength_DirectoryName")]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_DirectoryName")]
        public String Name { get; set; }

        [Field("popis")]
        [DataMember]
        public String Description { get; set; }

        /// <summary>
        /// FieldSaveMethod.CodeFromDto is given here, where the property holds a whole UserDto but
        /// the column name begins with k_. Required on a non-string property only rejects null.
        /// </summary>
        [Field("k_uzivatel_autor", FieldSaveMethod.CodeFromDto)]
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_DirectoryCreatedBy")]
        [ValidateObject]
        public UserDto CreatedBy { get; set; }

        /// <summary>
        /// Marked with RequiredIfDateTimeHasValue, which names the Deleted property as the string
        /// "Deleted". That string does not follow a rename of Deleted.
        /// </summary>
        [Field("k_uzivatel_smazal", FieldSaveMethod.CodeFromDto)]
        [DataMember]
        [RequiredIfDateTimeHasValue("Deleted", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_DirectoryDeletedBy")]
        [ValidateObject]
        public UserDto DeletedBy { get; set; }

        /// <summary>
        /// Not nullable, so an unset value is DateTime.MinValue, the default. The MinDateTime
        /// attribute carries the Required message for this case.
        /// </summary>
        [Field("dtm_vytvoreno")]
        [DataMember]
        [MinDateTime(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_DirectoryCreated")]
        public DateTime Created { get; set; }

        [Field("dtm_smazano")]
        [DataMember]
        public Nullable<DateTime> Deleted { get; set; }

        [SlaveTable("k_Directory", true)]
        [DataMember]
        [ValidateList]
        public List<DirectoryRightsDto> Rights { get; set; }

        [Field("dss_objekt")]
        [DataMember]
        public Boolean IsDSSObject { get; set; }

        public DirectoryDto(Int32 code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        internal DirectoryDto()
        {
        }
    }
}
