/*
 * Document type definition with a name, a description, an indexing flag, an optional validity
 * length with its unit, and a list of properties. Each property in that list is validated in turn.
 */
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.DataTransferObjects.Validators;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.Properties;

using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
	[DataContract]
	public class TypeDto : DtoBase
	{
		/// <summary>
		/// A null, empty or whitespace-only name fails, and so does a name longer than 50
		/// characters.
		/// </summary>
		[DataMember]
		[Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_TypeName")]
		[StringLength(50, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strStringLength_TypeName")]
		public string Name { get; set; }

		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public bool IsForIndexing { get; set; }

		/// <summary>
		/// No attribute ties this value to ValidityUnit, so a null duration passes with any unit.
		/// </summary>
		[DataMember]
		public int? ValidityDuration { get; set; }

		[DataMember]
		public ValidityUnit ValidityUnit { get; set; }

		/// <summary>
		/// A null list passes. Otherwise every PropertyDto is validated, and all their messages are
		/// joined under Properties.
		/// </summary>
		[SlaveTable("k_DocType")]
		[DataMember]
		[ValidateList]
		public List<PropertyDto> Properties { get; set; }

		public TypeDto(int code, ObjectState state, string stamp) : base(code, state, stamp) { }
		internal TypeDto() : base() { }
	}
}
