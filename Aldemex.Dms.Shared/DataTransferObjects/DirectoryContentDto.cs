/*
 * Serializable view of one directory together with its contents: subdirectory rows, document rows,
 * the access flags, an external ID list, a path and a search setting. The class is tied to
 * dms_Directories, and several members are tied to its columns, through the Table, Field and
 * SlaveTable attributes. The access flags, Path, ExterniIDList and IsUseFulltextSearch have no
 * Field attribute.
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
    public class DirectoryContentDto : DtoBase
    {
        [Field("k_predch")]
        [DataMember]
        public Nullable<Int32> ParentCode { get; set; }
        
        /// <summary>
        /// Validation fails when the name is null, empty or whitespace, or longer than 255
        /// characters. Both messages are looked up by name in Resources.
        /// </summary>
        [Field("nazev")]
        [DataMember]
        [StringLength(255, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strStringLength_DirectoryName")]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_DirectoryName")]
        public String Name { get; set; }

        [DataMember]
        public DirectoryExternalIDDtoList ExterniIDList { get; set; }

        [Field("popis")]
        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public Boolean CanRead { get; set; }

        [DataMember]
        public Boolean CanWrite { get; set; }

        [DataMember]
        public Boolean CanDelete { get; set; }

        [DataMember]
        public Boolean IsAdmin { get; set; }

        /// <summary>
        /// The SlaveTable argument names k_predch, the same column that ParentCode uses. Documents
        /// below names k_Directory instead.
        /// </summary>
        [SlaveTable("k_predch")]
        [DataMember]
        [ValidateList]
        public List<DirectoryRowDto> Directories { get; set; }

        [SlaveTable("k_Directory")]
        [DataMember]
        [ValidateList]
        public List<DocumentRowDto> Documents { get; set; }

        [DataMember]
        public Nullable<Boolean> IsUseFulltextSearch { get; set; }

        [DataMember]
        public String Path { get; set; }

        public DirectoryContentDto(Int32 code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        internal DirectoryContentDto()
        {
        }
    }
}
