/*
 * Holds one table name, which data annotations require to be non-empty and cap at 50 characters,
 * taking their error messages from resources; code, state and stamp go to DtoBase.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.Properties;

namespace Aldemex.Dms.Shared.DataTransferObjects {
    [DataContract]
    public class AldemexTableDto : DtoBase {
        [DataMember]
        [StringLength(50, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strStringLength_AldemexTableName")]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_AldemexTableName")]
        public string Name { get; set; }

        /// <summary>
        /// Kept internal, so outside code must supply code, state and stamp.
        /// </summary>
        internal AldemexTableDto() { }

        public AldemexTableDto(int code, ObjectState state, string stamp) : base(code, state, stamp) { }
    }
}
