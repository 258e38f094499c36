namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using Attributes;
    using Properties;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// Objekt přenosu dat pro hodnotu vlastnosti.
    /// </summary>
    [Table("dms_DocTypeProp_Values")]
    [DataContract]
    public class PropertyValueDto : DtoBase
    {
        /// <summary>
        /// Kód dokumentu v tabulce <see cref="PropertyDto"/> patřící k tomuto souboru.
        /// </summary>
        [DataMember]
        [Field("k_DocTypeProp")]
        [Range(1, int.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRange_PropertyValuePropertyCode))]
        public int PropertyCode { get; set; }

        /// <summary>
        /// Hodnota.
        /// </summary>
        [DataMember]
        [Field("hodnota")]
        public string Value { get; set; }

        /// <summary>
        /// Vytvoří nový objekt typu <see cref="PropertyValueDto"/>.
        /// </summary>
        /// <param name="code">Kód souboru.</param>
        /// <param name="state">Stav objektu.</param>
        /// <param name="stamp">Časová značka.</param>
        public PropertyValueDto(int code, Enums.ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        /// <summary>
        /// Konstruktor slouží pro Json.
        /// </summary>
        internal PropertyValueDto()
        {
        }
    }
}
