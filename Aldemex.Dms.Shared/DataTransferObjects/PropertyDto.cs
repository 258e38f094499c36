namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using Attributes;
    using Enums;
    using Properties;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// Vlastnost.
    /// </summary>
    [DataContract]
    public class PropertyDto : DtoBase
    {
        /// <summary>
        /// Nazev vlastnosti.
        /// </summary>
        [DataMember]
        [StringLength(50, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strStringLength_PropertyName))]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_PropertyName))]
        public string Name { get; set; }

        /// <summary>
        /// Typ vlastnosti.
        /// </summary>
        [DataMember]
        public PropertyType Type { get; set; }

        /// <summary>
        /// Maximální délka vlastnosti. Používá se s typem <see cref="PropertyType.TEXT"/>
        /// </summary>
        [DataMember]
        public int? Size { get; set; }

        /// <summary>
        /// Počet desetinných míst. Používá se s typem <see cref="PropertyType.NUMERIC"/>
        /// </summary>
        [DataMember]
        public byte? DecimalPlaces { get; set; }

        /// <summary>
        /// Retezec obsahující přípony oddělené čárkou. 
        /// Používá se s typem <see cref="PropertyType.LIST"/>
        /// </summary>
        [DataMember]
        public string PossibleValues { get; set; }

        /// <summary>
        /// Indikuje, jestli je vlastnost povinná.
        /// </summary>
        [DataMember]
        public bool IsRequired { get; set; }

        /// <summary>
        /// Vytvoří nový objekt třídy <see cref="PropertyDto"/>.
        /// </summary>
        /// <param name="code">Kód vlastnosti.</param>
        /// <param name="state">Stav objektu.</param>
        /// <param name="stamp">Časová značka.</param>
        public PropertyDto(int code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        /// <summary>
        /// Konstruktor slouží pro Json.
        /// </summary>
        internal PropertyDto()
        {
        }
    }
}
