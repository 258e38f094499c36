namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using Attributes;
    using Enums;
    using Properties;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// Objekt pøenosu dat pro link.
    /// </summary>
    [Table("dms_DocLinks")]
    [DataContract]
    public class LinkDto : DtoBase
    {
        /// <summary>
        /// Aldemex kód tabulky.
        /// </summary>
        [Field("k_uzivtab")]
        [DataMember]
        [Range(1, int.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRange_LinkTableCode))]
        public int TableCode { get; set; }

        /// <summary>
        /// Aldemex nazev tabulky.
        /// </summary>
        [DataMember]
        [StringLength(50, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strStringLength_AldemexTableName))]
        public string TableName { get; set; }

        /// <summary>
        /// Typ linku.
        /// </summary>
        [DataMember]
        [StringLength(100, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strStringLength_LinkType))]
        public string Type { get; set; }

        /// <summary>
        /// Kód záznamu v tabulce, na kterou je link odkazován.
        /// </summary>
        [Field("k_vety")]
        [DataMember]
        [Range(1, int.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.strRange_LinkRecordCode))]
        public int RecordCode { get; set; }

        /// <summary>
        /// Retezec identifikující záznam v tabulce.
        /// </summary>
        [DataMember]
        public string Sign { get; set; }

        /// <summary>
        /// Název objektu na který odkazuje link.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Cesta k objektu na který odkazuje link.
        /// </summary>
        [DataMember]
        public string Path { get; set; }

        /// <summary>
        /// Vytvoří nový objekt typu <see cref="LinkDto"/>.
        /// </summary>
        /// <param name="code">Kód linku.</param>
        /// <param name="state">Stav objektu.</param>
        /// <param name="stamp">Časová značka.</param>
        public LinkDto(int code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        /// <summary>
        /// Defaultní konstruktor, slouží pro třídu AldemexManager.
        /// </summary>
        internal LinkDto()
        {
        }
    }
}
