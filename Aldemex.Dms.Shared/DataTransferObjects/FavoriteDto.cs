namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using Attributes;
    using Enums;
    using Properties;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Validators;

    /// <summary>
    /// Objekt přenosu dat pro oblíbený dokument.
    /// </summary>
    [Table("dms_Favorites")]
    [DataContract]
    public class FavoriteDto : DtoBase
    {
        /// <summary>
        /// Kód dokumentu v tabulce <see cref="DocumentDto"/> patřící k tomuto souboru.
        /// </summary>
        [Field("k_Doc", FieldSaveMethod.CodeFromDto)]
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_FavoriteDocument))]
        [ValidateObject]
        public DocumentRowDto Document { get; set; }

        /// <summary>
        /// Kód uživatele v tabulce <see cref="UserDto"/> patřící k tomuto souboru.
        /// </summary>
        [Field("k_uzivatel")]
        [DataMember]
        [Range(1, int.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRange_FavoriteUserCode))]
        public int UserCode { get; set; }

        /// <summary>
        /// Vytvoří nový objekt typu <see cref="FavoriteDto"/>.
        /// </summary>
        /// <param name="code">Kód souboru.</param>
        /// <param name="state">Stav objektu.</param>
        /// <param name="stamp">Časová značka.</param>
        public FavoriteDto(int code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        /// <summary>
        /// Defaultní konstruktor, slouží pro třídu AldemexManager.
        /// </summary>
        internal FavoriteDto()
        {
        }
    }
}
