/*
 * Links a document version to an attribute by code. The only rule is that the code must be
 * positive.
 */
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.Properties;

using System.ComponentModel.DataAnnotations;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
	[Table("dms_DocVerAttrib")]
	[DataContract]
	public class VersionAttributeDto : DtoBase
	{
		/// <summary>
		/// The range starts at 1, so an unset code keeps its default of 0 and fails, as does any
		/// negative code.
		/// </summary>
		[Field("k_DocAttrib")]
		[DataMember]
		[Range(1, int.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRange_VersionAttributeAttributeCode")]
		public int AttributeCode { get; set; }

		public VersionAttributeDto(int code, ObjectState state, string stamp) : base(code, state, stamp) { }
		internal VersionAttributeDto() : base() { }
	}
}
