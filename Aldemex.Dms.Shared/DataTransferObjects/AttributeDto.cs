/*
 * Holds an attribute's Sign and Name, each required non-empty and length-capped by data
 * annotations with resource messages, so DataValidator.ValidateDto rejects blank or overlong
 * values.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.Properties;

namespace Aldemex.Dms.Shared.DataTransferObjects {
    [DataContract]
    public class AttributeDto : DtoBase {
        /// <summary>
        /// Sign allows at most 20 characters.
        /// </summary>
        [DataMember]
        [StringLength(20, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strStringLength_AttributeSign")]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_AttributeSign")]
        public string Sign { get; set; }

        /// <summary>
        /// Name allows at most 60 characters.
        /// </summary>
        [DataMember]
        [StringLength(60, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strStringLength_AttributeName")]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_AttributeName")]
        public string Name { get; set; }



        /// <summary>
        /// Internal, so code outside the assembly must pass code, state and stamp.
        /// </summary>
        internal AttributeDto() { }

        public AttributeDto(int code, ObjectState state, string stamp) : base(code, state, stamp) { }
    }
}
