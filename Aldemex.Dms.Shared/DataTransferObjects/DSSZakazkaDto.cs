/*
 * Serializable record of six data members passed through a data contract. It has no table, column
 * or validation attributes, so nothing here checks or maps its values.
 */
using System;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
    [DataContract]
    public class DSSZakazkaDto : DtoBase
    {
        [DataMember]
        public string Znacka { get; set; }

        [DataMember]
        public string Nazev { get; set; }

        /// <summary>
        /// Nullable, so a missing value travels apart from zero.
        /// </summary>
        [DataMember]
        public Nullable<Int32> KVarZakl { get; set; }

        [DataMember]
        public string ZnackaVarinata { get; set; }

        [DataMember]
        public string NazevVarianta { get; set; }

        [DataMember]
        public string ISPROFIN { get; set; }

        public DSSZakazkaDto(Int32 code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        internal DSSZakazkaDto()
        {
        }
    }
}
