namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using Attributes;
    using Enums;
    using System.Runtime.Serialization;
    using Validators;

    /// <summary>
    /// Objekt přenosu dat pro práva dokumentu.
    /// </summary>
    [Table("dms_DocRights")]
    [DataContract]
    public class DocumentRightsDto : DtoBase
    {
        /// <summary>
        /// Uživatel.
        /// </summary>
        [Field("k_uzivatel", FieldSaveMethod.CodeFromDto)]
        [DataMember]
        [ValidateObject]
        public UserDto User { get; set; }

        /// <summary>
        /// Indikuje, jestli uživatel má právo číst.
        /// </summary>
        [Field("cteni")]
        [DataMember]
        public bool? CanRead { get; set; }

        /// <summary>
        /// Indikuje, jestli uživatel má právo zapisovat.
        /// </summary>
        [Field("zapis")]
        [DataMember]
        public bool? CanWrite { get; set; }

        /// <summary>
        /// Indikuje, jestli uživatel má právo mazat.
        /// </summary>
        [Field("mazani")]
        [DataMember]
        public bool? CanDelete { get; set; }

        /// <summary>
        /// Indikuje, jestli uživatel má právo zamykat.
        /// </summary>
        [Field("zamek")]
        [DataMember]
        public bool? CanLock { get; set; }

        /// <summary>
        /// Indikuje, jestli uživatel je administrátor.
        /// </summary>
        [Field("admin")]
        [DataMember]
        public bool IsAdmin { get; set; }

        /// <summary>
        /// Vytvoří nový objekt typu <see cref="DocumentRightsDto"/>.
        /// </summary>
        /// <param name="code">Kód souboru.</param>
        /// <param name="state">Stav objektu.</param>
        /// <param name="stamp">Časová značka.</param>
        public DocumentRightsDto(int code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        /// <summary>
        /// Defaultní konstruktor, slouží pro třídu AldemexManager.
        /// </summary>
        internal DocumentRightsDto()
        {
        }
    }
}
