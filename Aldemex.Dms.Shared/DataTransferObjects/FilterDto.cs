/*
 * Serializable row of dms_DocFilters holding a named set of filter values for one user. It has
 * text fields for name, version, type and people, and paired From/To date bounds for creation,
 * deletion, version creation and validity. It also holds a nullable validity flag and a file
 * extension string. Every member is tied to its own column, and none has a validation attribute.
 */
using System;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
    [DataContract]
    [Table("dms_DocFilters")]
    public class FilterDto : DtoBase
    {
        /// <summary>
        /// The only member holding a UserDto, saved with CodeFromDto. CreatedBy, DeletedBy and
        /// VersionCreatedBy are plain strings here.
        /// </summary>
        [DataMember]
        [Field("k_uzivatel", FieldSaveMethod.CodeFromDto)]
        public UserDto User { get; set; }

        [DataMember]
        [Field("nazev_filtru")]
        public string FilterName { get; set; }

        [DataMember]
        [Field("nazev")]
        public string Name { get; set; }

        [DataMember]
        [Field("verze")]
        public string Version { get; set; }

        [DataMember]
        [Field("typ")]
        public string Type { get; set; }

        /// <summary>
        /// Each bound is nullable and set on its own. Nothing here checks that a From date comes
        /// before its To date.
        /// </summary>
        [DataMember]
        [Field("zalozeno_od")]
        public Nullable<DateTime> CreatedFrom { get; set; }

        [DataMember]
        [Field("zalozeno_do")]
        public Nullable<DateTime> CreatedTo { get; set; }

        [DataMember]
        [Field("autor")]
        public string CreatedBy { get; set; }

        [DataMember]
        [Field("smazano_od")]
        public Nullable<DateTime> DeletedFrom { get; set; }

        [DataMember]
        [Field("smazano_do")]
        public Nullable<DateTime> DeletedTo { get; set; }

        [DataMember]
        [Field("smazal")]
        public string DeletedBy { get; set; }

        [DataMember]
        [Field("verze_od")]
        public Nullable<DateTime> VersionCreatedFrom { get; set; }

        [DataMember]
        [Field("verze_do")]
        public Nullable<DateTime> VersionCreatedTo { get; set; }

        [DataMember]
        [Field("verze_autor")]
        public string VersionCreatedBy { get; set; }

        /// <summary>
        /// Three-valued: null, true or false, so an unset flag stays apart from false.
        /// </summary>
        [DataMember]
        [Field("platnost")]
        public Nullable<bool> Validity { get; set; }

        [DataMember]
        [Field("platnost_od")]
        public Nullable<DateTime> ValidityFrom { get; set; }

        [DataMember]
        [Field("platnost_do")]
        public Nullable<DateTime> ValidityTo { get; set; }

        [DataMember]
        [Field("pripony_souboru")]
        public string ChooseExtension { get; set; }


        public FilterDto(Int32 code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        internal FilterDto()
        {
        }
    }
}
