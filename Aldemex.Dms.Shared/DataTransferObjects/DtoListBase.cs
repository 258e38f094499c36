namespace Aldemex.Dms.Shared.DataTransferObjects
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Seznam objektů přenosu dat.
    /// </summary>
    [DataContract]
    public abstract class DtoListBase<TDataObject> : SerializableDto
        where TDataObject : DtoBase
    {
        /// <summary>
        /// Položky seznamu.
        /// </summary>
        [DataMember]
        public List<TDataObject> Items { get; set; }

        /// <summary>
        /// Celkový počet řádků dat v serveru.
        /// </summary>
        /// <returns>Celkový počet řádků dat v serveru.</returns>
        [DataMember]
        public int TotalRows { get; set; }

        /// <summary>
        /// Číslo stránky.
        /// </summary>
        /// <returns>Číslo stránky.</returns>
        [DataMember]
        public int PageNumber { get; set; }

        /// <summary>
        /// Slouží jenom pro JsonParser.
        /// </summary>
        protected DtoListBase()
        {
            // Items is never left null, so a list created through this constructor can be
            // enumerated or appended to at once. TotalRows counts rows on the server, not
            // Items.Count, so one page may hold fewer items than TotalRows.
            Items = new List<TDataObject>();
            TotalRows = 0;
            PageNumber = 0;
        }
    }
}
