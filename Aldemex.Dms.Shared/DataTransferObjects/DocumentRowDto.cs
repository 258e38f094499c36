namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using Attributes;
    using Properties;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Validators;

    /// <summary>
    /// Objekt reprezentující dokument.
    /// </summary>
    [Table("uv_dms_documents")]
    [DataContract]
    public class DocumentRowDto : DtoBase
    {
        /// <summary>
        /// Kód objektu typu dokument ze kterého je tento dokument odvozen.
        /// </summary>
        [Field("k_predch")]
        [DataMember]
        public int? ParentCode { get; set; }

        /// <summary>
        /// Kód adresáře.
        /// </summary>
        [Field("k_Directory")]
        [DataMember]
        public int? DirectoryCode { get; set; }

        /// <summary>
        /// Cesta objektu.
        /// </summary>
        [DataMember]
        public string Path { get; set; }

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
        /// Datum a čas vytvoření.
        /// </summary>
        [Field("dtm_vytvoreno")]
        [DataMember]
        [MinDateTime(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentCreated))]
        public DateTime Created { get; set; }

        /// <summary>
        /// Datum do platnosti.
        /// </summary>
        [Field("dtm_platnost_do")]
        [DataMember]
        public DateTime? ValidUntil { get; set; }

        /// <summary>
        /// Aktualní verze dokumentu.
        /// </summary>
        [Field("k_aktualni_verze")]
        [DataMember]
        [Range(1, int.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRange_DocumentActualVersionCode))]
        public int ActualVersionCode { get; set; }

        /// <summary>
        /// Název aktuální verze.
        /// </summary>
        [Field("aktualni_verze")]
        [DataMember]
        [StringLength(10, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strStringLength_VersionVersion))]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentActualVersionName))]
        public string ActualVersionName { get; set; }

        /// <summary>
        /// Datum a čas vytvoření aktuální verze.
        /// </summary>
        [Field("aktualni_verze_dtm_vytvoreno")]
        [DataMember]
        [MinDateTime(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentActualVersionCreated))]
        public DateTime ActualVersionCreated { get; set; }

        /// <summary>
        /// Jméno uživatele, který vytyoril aktuální verzi.
        /// </summary>
        [Field("aktualni_verze_autor")]
        [DataMember]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentActualVersionCreatedByName))]
        public string ActualVersionCreatedByName { get; set; }

        /// <summary>
        /// Velikost souboru aktuální verze.
        /// </summary>
        [Field("aktualni_verze_velikost")]
        [DataMember]
        [Range(1d, long.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRange_DocumentActualVersionFileSize))]
        public long ActualVersionFileSize { get; set; }

        /// <summary>
        /// Soubor aktuální verze.
        /// </summary>
        [Field("aktualni_verze_soubor")]
        [DataMember]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_VersionSourceFile))]
        public string ActualVersionSourceFile { get; set; }

        /// <summary>
        /// Popis přípony aktuálního souboru.
        /// </summary>
        [Field("aktualni_verze_soubor_pripona_popis")]
        [DataMember]
        public string ActualVersionSourceFileExtensionDescription { get; set; }

        /// <summary>
        /// Klíčová slova.
        /// </summary>
        [Field("keywords")]
        [DataMember]
        public string Keywords { get; set; }

        /// <summary>
        /// Kód uživatele, který dokument vytvořil.
        /// </summary>
        [Field("k_uzivatel_autor")]
        [DataMember]
        [Range(1, int.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRange_DocumentCreatedByCode))]
        public int CreatedByCode { get; set; }

        /// <summary>
        /// Jméno uživatele, který dokument vytvořil.
        /// </summary>
        [Field("autor")]
        [DataMember]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentCreatedByName))]
        public string CreatedByName { get; set; }

        /// <summary>
        /// Kód typu dokumentu.
        /// </summary>
        [Field("k_DocType")]
        [DataMember]
        public int? TypeCode { get; set; }

        /// <summary>
        /// Jméno typu dokumentu.
        /// </summary>
        [Field("doc_type")]
        [DataMember]
        [RequiredIfIntHasValue(nameof(TypeCode), ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentTypeName))]
        public string TypeName { get; set; }

        /// <summary>
        /// Indikace, jestli Uživatel může dokument číst.
        /// </summary>
        [DataMember]
        public bool CanRead { get; set; }

        /// <summary>
        /// Indikace, jestli Uživatel může upravovat dokument.
        /// </summary>
        [DataMember]
        public bool CanWrite { get; set; }

        /// <summary>
        /// Indikace, jestli Uživatel může dokument smazat.
        /// </summary>
        [DataMember]
        public bool CanDelete { get; set; }

        /// <summary>
        /// Indikace, jestli uživatel může zamykat dokument.
        /// </summary>
        [DataMember]
        public bool CanLock { get; set; }

        /// <summary>
        /// Indikace, jestli Uživatel je administrátor.
        /// </summary>
        [DataMember]
        public bool IsAdmin { get; set; }

        /// <summary>
        /// Indikace, jestli je tento dokument v oblíbených.
        /// </summary>
        [DataMember]
        public bool IsFavorite { get; set; }

        /// <summary>
        /// Malý obrázek aktuální verze dokumentu.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentSmallIcon))]
        public byte[] SmallIcon { get; set; }

        /// <summary>
        /// Velký obrázek aktuální verze dokumentu.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRequired_DocumentLargeIcon))]
        public byte[] LargeIcon { get; set; }

        /// <summary>
        /// Riziková třída dokumentu.
        /// </summary>
        [DataMember]
        public int? Rank { get; set; }

        /// <summary>
        /// Datum a čas smazání.
        /// </summary>
        [DataMember]
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// Uživatel, který mazal dokument.
        /// </summary>
        [DataMember]
        public UserDto DeletedBy { get; set; }

        /// <summary>
        /// Jméno uživatele, který mazal dokument.
        /// </summary>
        [DataMember]
        public string DeletedByName { get; set; }

        /// <summary>
        /// Uživatel, který je externí.
        /// </summary>
        [DataMember]
        public bool IsExternal { get; set; }

        /// <summary>
        /// Guid uživatele, který upravoval dokument.
        /// </summary>
        [DataMember]
        public Guid? UIDUserModifiedBy { get; set; }

        /// <summary>
        /// Guid uživatele, který vytvořil dokument.
        /// </summary>
        [DataMember]
        public Guid? UIDUserCreatedBy { get; set; }

        /// <summary>
        /// Vytvoří nový objekt třídy <see cref="DocumentRowDto"/>.
        /// </summary>
        /// <param name="code">Kód dokumentu.</param>
        /// <param name="state">Stav objektu.</param>
        /// <param name="stamp">Časová značka.</param>
        public DocumentRowDto(int code, Enums.ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        /// <summary>
        /// Defaultní konstruktor, slouží pro třídu AldemexManager.
        /// </summary>
        internal DocumentRowDto()
        {
        }
    }
}
