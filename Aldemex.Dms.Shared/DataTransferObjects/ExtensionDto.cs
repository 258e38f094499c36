namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using Attributes;
    using Enums;
    using Properties;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// Přípona.
    /// </summary>
    [Table("c_DocExtensions")]
    [DataContract]
    public class ExtensionDto : DtoBase
    {
        /// <summary>
        /// Přípona.
        /// </summary>
        [Field("pripona")]
        [DataMember]
        [StringLength(6, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strStringLength_ExtensionExtension))]
        [Required(AllowEmptyStrings = true, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_ExtensionExtension))]
        public string Extension { get; set; }

        /// <summary>
        /// Popis přípony.
        /// </summary>
        [Field("popis")]
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Asociace.
        /// </summary>
        [Field("asociace")]
        [DataMember]
        [StringLength(50, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strStringLength_ExtensionAssociation))]
        public string Association { get; set; }

        /// <summary>
        /// Vytvoří nový objekt třídy <see cref="ExtensionDto"/>.
        /// </summary>
        /// <param name="code">Kód přípony.</param>
        /// <param name="state">Stav objektu.</param>
        /// <param name="stamp">Časová značka.</param>
        public ExtensionDto(int code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        /// <summary>
        /// Konstruktor slouží pro Json.
        /// </summary>
        internal ExtensionDto()
        {
        }
    }
}
