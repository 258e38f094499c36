namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using Attributes;
    using Enums;
    using Properties;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Validators;

    /// <summary>
    /// Objekt přenosu dat pro naposledy navštívkený dokument.
    /// </summary>
    [Table("dms_LastVisited")]
    [DataContract]
    public class LastVisitedDto : DtoBase
    {
        /// <summary>
        /// Kód dokumentu v tabulce <see cref="DocumentDto"/> patøící k tomuto souboru.
        /// </summary>
        [Field("k_Doc", FieldSaveMethod.CodeFromDto)]
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_LastVisitedDocument))]
        [ValidateObject]
        public DocumentRowDto Document { get; set; }

        /// <summary>
        /// Kód uživatele v tabulce <see cref="UserDto"/> patøící k tomuto souboru.
        /// </summary>
        [Field("k_uzivatel")]
        [DataMember]
        [Range(1, int.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRange_LastVisitedUserCode))]
        public int UserCode { get; set; }

        /// <summary>
        /// Datum navštívení.
        /// </summary>
        [Field("dtm_visited")]
        [DataMember]
        [MinDateTime(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_LastVisitedVisited))]
        public DateTime Visited { get; set; }

        /// <summary>
        /// Vytvoří nový objekt typu <see cref="LastVisitedDto"/>.
        /// </summary>
        /// <param name="code">Kód souboru.</param>
        /// <param name="state">Stav objektu.</param>
        /// <param name="stamp">Èasová znaèka.</param>
        public LastVisitedDto(int code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        /// <summary>
        /// Defaultní konstruktor, slouží pro třídu AldemexManager.
        /// </summary>
        internal LastVisitedDto()
        {
        }
    }
}
