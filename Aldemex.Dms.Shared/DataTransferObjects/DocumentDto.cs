namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using Attributes;
    using Enums;
    using Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Validators;
    /// <summary>
    /// Objekt přenosu dat pro dokument.
    /// </summary>
    [Table("dms_Documents")]
    [DataContract]
    public class DocumentDto : DtoBase
    {
        /// <summary>
        /// Kód objektu typu dokument ze kterého je tento dokument odvozen.
        /// </summary>
        [Field("k_predch")]
        [DataMember]
        public int? ParentCode { get; set; }

        /// <summary>
        /// Kód adresáře, ve kterém je tento dokument.
        /// </summary>
        [Field("k_Directory")]
        [DataMember]
        public int? DirectoryCode { get; set; }

        /// <summary>
        /// Typ dokumentu.
        /// </summary>
        [Field("k_DocType", FieldSaveMethod.CodeFromDto)]
        [DataMember]
        [ValidateObject]
        public TypeDto Type { get; set; }

        /// <summary>
        /// Název dokumentu.
        /// </summary>
        [Field("nazev")]
        [DataMember]
        [StringLength(255, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strStringLength_DocumentName))]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentName))]
        public string Name { get; set; }

        /// <summary>
        /// Popis dokumentu.
        /// </summary>
        [Field("popis")]
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Uživatel, který dokument vytvořil.
        /// </summary>
        [Field("k_uzivatel_autor", FieldSaveMethod.CodeFromDto)]
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentCreatedBy))]
        [ValidateObject]
        public UserDto CreatedBy { get; set; }

        /// <summary>
        /// Uživatel, který mazal dokument.
        /// </summary>
        [Field("k_uzivatel_smazal", FieldSaveMethod.CodeFromDto)]
        [DataMember]
        [RequiredIfDateTimeHasValue(nameof(Deleted), ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentDeletedBy))]
        [ValidateObject]
        public UserDto DeletedBy { get; set; }

        /// <summary>
        /// Čas a datum vytvoření.
        /// </summary>
        [Field("dtm_vytvoreno")]
        [DataMember]
        [MinDateTime(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentCreated))]
        public DateTime Created { get; set; }

        /// <summary>
        /// Datum a čas smazání.
        /// </summary>
        [Field("dtm_smazano")]
        [DataMember]
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// Datum do platnosti
        /// </summary>
        [Field("dtm_platnost_do")]
        [DataMember]
        public DateTime? ValidUntil { get; set; }

        /// <summary>
        /// Indikuje, jestli příhlášený uživatel má právo dokument prohlížet.
        /// </summary>
        [DataMember]
        public bool CanRead { get; set; }

        /// <summary>
        /// Indikuje, jestli příhlášený uživatel má právo dokument upravovat.
        /// </summary>
        [DataMember]
        public bool CanWrite { get; set; }

        /// <summary>
        /// Indikuje, jestli příhlášený uživatel má právo dokument mazat.
        /// </summary>
        [DataMember]
        public bool CanDelete { get; set; }

        /// <summary>
        /// Indikuje, jestli příhlášený uživatel má právo dokument zamykat.
        /// </summary>
        [DataMember]
        public bool CanLock { get; set; }

        /// <summary>
        /// Indikuje, jestli je příhlášený uživatel administrátor.
        /// </summary>
        [DataMember]
        public bool IsAdmin { get; set; }

        /// <summary>
        /// Indikuje, jestli je příhlášený uživatel externí.
        /// </summary>
        [DataMember]
        public bool IsExternal { get; set; }

        /// <summary>
        /// Cesta souboru.
        /// </summary>
        [DataMember]
        public string Path { get; set; }

        /// <summary>
        /// Verze patřící k dokumentu.
        /// </summary>
        [SlaveTable("k_Doc")]
        [DataMember]
        [ValidateList]
        public List<VersionDto> Versions { get; set; }

        /// <summary>
        /// Práva patřící k dokumentu.
        /// </summary>
        [SlaveTable("k_Doc")]
        [DataMember]
        [ValidateList]
        public List<DocumentRightsDto> Rights { get; set; }

        /// <summary>
        /// Seznam linkù k dokumentu
        /// </summary>
        [SlaveTable("k_Doc")]
        [DataMember]
        [ValidateList]
        public List<LinkDto> Links { get; set; }

        /// <summary>
        /// Indikuje, jestli tento dokument je obláben mezi oblíbenými uživateli.
        /// </summary>
        [DataMember]
        public bool IsFavorite { get; set; }


        /// <summary>
        /// Vytvoří nový objekt typu <see cref="DocumentDto"/>.
        /// </summary>
        /// <param name="code">Kód dokumentu.</param>
        /// <param name="state">Stav objektu.</param>
        /// <param name="stamp">Časová značka.</param>
        public DocumentDto(int code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        /// <summary>
        /// Defaultní konstruktor, slouží pro třídu AldemexManager.
        /// </summary>
        internal DocumentDto()
        {
        }
    }
}
