/*
 * Data contract holding a single tag name of a documentation unit.
 */
using System;
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.Cadds
{
    [DataContract]
    public class DocumentationUnitTag
    {
        [DataMember]
        public System.String nameText { get; set; }
    }
}
