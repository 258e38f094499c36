/*
 * Serializable row of dms_ExifInfo holding a date taken and a longitude and latitude pair. Each
 * value is nullable and tied to its own column.
 */
using System;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.DataTransferObjects.Validators;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
    [Table("dms_ExifInfo")]
    [DataContract]
    public class ExifInfoDto : DtoBase
    {
        [Field("dtm_porizeni")]
        [DataMember]
        public Nullable<DateTime> DateTaken { get; set; }

        /// <summary>
        /// Null means no value was given, while a coordinate of 0.0 is a real position, not an
        /// absence.
        /// </summary>
        [Field("zem_delka")]
        [DataMember]
        public Nullable<Double> Longitude { get; set; }

        [Field("zem_sirka")]
        [DataMember]
        public Nullable<Double> Latitude { get; set; }

        public ExifInfoDto(Int32 code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        internal ExifInfoDto()
        {
        }
    }
}
