/*
 * Groups one user, lists of attributes, types and tables, a DmsGParam object and a Zakazka object
 * into a single data contract. No member has a validation rule or a default value, so any of them
 * may be null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
	[DataContract]
	public class InitDataDto : SerializableDto
	{
		[DataMember]
		public UserDto User { get; set; }

		[DataMember]
		public List<AttributeDto> Attributes { get; set; }

		[DataMember]
		public List<TypeDto> Types { get; set; }

		[DataMember]
		public List<AldemexTableDto> AldemexTables { get; set; }

		[DataMember]
		public DmsGParamDto DmsGParam { get; set; }

		[DataMember]
		public DSSZakazkaDto Zakazka { get; set; }
	}
}
