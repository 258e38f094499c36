namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using Attributes;
    using Enums;
    using System.Runtime.Serialization;

    /// <summary>
    /// Objek přenosu dat.
    /// </summary>
    [DataContract]
    public abstract class DtoBase : SerializableDto
    {
        /// <summary>
        /// Stav objektu.
        /// </summary>
        [DataMember]
        public ObjectState State { get; set; }

        /// <summary>
        /// Kód objektu.
        /// </summary>
        [Field("kod", IsIdentity = true)]
        [DataMember]
        public int Code { get; set; }

        /// <summary>
        /// Časová značka platná v době načtení dat. Tato časová značka je aktualizována pøi kaŮdém uloženı objektu dat do databáze. 
        /// Pokud se jakákoliv hodnota záznamu v DB změní oproti hodnotì timestamp v tomto objektu, metoda Save vrátí výjimku.
        /// </summary>
        [DataMember]
        public string Stamp { get; set; }

        /// <summary>
        /// Vytvoří objekt s daným kódem, stavem a časovou značkou.
        /// </summary>
        protected DtoBase(int code, ObjectState state, string stamp)
        {
            // Code is mapped as the identity column "kod". Stamp is the concurrency value from
            // load time; the existing summary says Save throws when the stored record no longer
            // matches it. The three values are simply stored, so a caller must pass the stamp it
            // actually read.
            Code = code;
            Stamp = stamp;
            State = state;
        }

        /// <summary>
        /// Konstruktor slouží pro Json.
        /// </summary>
        protected DtoBase()
        {
        }
    }
}
