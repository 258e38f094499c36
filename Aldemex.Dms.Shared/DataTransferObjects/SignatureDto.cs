/*
 * Signature record for a document version: the signing user, the signature text and an optional
 * signing time. It is validated through the ValidateList on VersionDto.Signatures.
 */
using System;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.DataTransferObjects.Validators;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.Properties;

using System.ComponentModel.DataAnnotations;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
	[Table("dms_DocVersion_eSignatures")]
	[DataContract]
	public class SignatureDto : DtoBase
	{
		/// <summary>
		/// Required rejects a missing user. ValidateObject then applies the user's own rules, so a
		/// user with a blank Name also fails here.
		/// </summary>
		[Field("k_uzivatel", FieldSaveMethod.CodeFromDto)]
		[DataMember]
		[ValidateObject]
		[Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_SignatureUser")]
		public UserDto User { get; set; }

		[Field("podpis")]
		[DataMember]
		public string Signature { get; set; }

		[Field("datum")]
		[DataMember]
		public DateTime? Signed { get; set; }

		public SignatureDto(int code, ObjectState state, string stamp) : base(code, state, stamp) { }
		internal SignatureDto() : base() { }
	}
}
