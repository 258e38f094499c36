/*
 * User reference whose only own member is a name that must not be null, empty or whitespace.
 * Signature and version objects check that rule through ValidateObject.
 */
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.Properties;

using System.ComponentModel.DataAnnotations;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
	[DataContract]
	public class UserDto : DtoBase
	{
		[DataMember]
		[Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_UserName")]
		public string Name { get; set; }
		
		public UserDto(int code, ObjectState state, string stamp) : base(code, state, stamp) { }
		internal UserDto() : base() { }
	}
}
