/*
 * Serializable row of dms_DirRights holding one user and four boolean flags, read, write, delete
 * and admin, each tied to its own column.
 */
using System;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.DataTransferObjects.Validators;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
    [Table("dms_DirRights")]
    [DataContract]
    public class DirectoryRightsDto : DtoBase
    {
        [Field("k_uzivatel", FieldSaveMethod.CodeFromDto)]
        [DataMember]
        [ValidateObject]
        public UserDto User { get; set; }

        [Field("cteni")]
        [DataMember]
        public Boolean CanRead { get; set; }

        [Field("zapis")]
        [DataMember]
        public Boolean CanWrite { get; set; }

        [Field("mazani")]
        [DataMember]
        public Boolean CanDelete { get; set; }

        [Field("admin")]
        [DataMember]
        public Boolean IsAdmin { get; set; }

        /// <summary>
        /// Path has no Field attribute, unlike the other members, so it is not tied to a column of
        /// this table.
        /// </summary>
        [DataMember]
        public String Path { get; set; }

        public DirectoryRightsDto(Int32 code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        internal DirectoryRightsDto()
        {
        }
    }
}
