/*
 * Serializable, validated row describing one directory in a listing, tied to dms_Directories
 * through Table. Only ParentCode, Name, Description and Created carry Field attributes. The
 * remaining members, such as path, creator and deleter names, access flags, rank and the child and
 * object flags, name no column. It is the item type of DirectoryContentDto.Directories and of
 * DirectoryRowDtoList.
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
    [Table("dms_Directories")]
    [DataContract]
    public class DirectoryRowDto : DtoBase
    {
        [Field("k_predch")]
        [DataMember]
        public Nullable<Int32> ParentCode { get; set; }

        [DataMember]
        public String Path { get; set; }

        [Field("nazev")]
        [DataMember]
        [StringLength(255, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strStringLength_DirectoryName")]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_DirectoryName")]
        public String Name { get; set; }

        [Field("popis")]
        [DataMember]
        public String Description { get; set; }

        [Field("dtm_vytvoreno")]
        [DataMember]
        [MinDateTime(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_DirectoryCreated")]
        public DateTime Created { get; set; }

        /// <summary>
        /// Required with empty strings disallowed, even though it has no Field attribute. A row
        /// built without a creator name fails validation even when every other member is set.
        /// </summary>
        [DataMember]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_DirectoryCreatedByName")]
        public String CreatedByName { get; set; }
        
        [DataMember]
        public Boolean CanRead { get; set; }

        [DataMember]
        public Boolean CanWrite { get; set; }

        [DataMember]
        public Boolean CanDelete { get; set; }

        [DataMember]
        public Boolean IsAdmin { get; set; }

        /// <summary>
        /// Nullable, so an unranked row stays apart from rank zero.
        /// </summary>
        [DataMember]
        public Nullable<Int32> Rank { get; set; }

        /// <summary>
        /// Deleted, DeletedBy and DeletedByName carry no validation attributes here, unlike the
        /// matching members of DirectoryDto.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> Deleted { get; set; }

        [DataMember]
        public UserDto DeletedBy { get; set; }

        [DataMember]
        public String DeletedByName { get; set; }

        [DataMember]
        public Boolean HasChildren { get; set; }

        [DataMember]
        public Boolean IsDSSObject { get; set; }

        [DataMember]
        public Boolean HasObjectKat { get; set; }

        public DirectoryRowDto(Int32 code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        internal DirectoryRowDto()
        {
        }
    }
}
