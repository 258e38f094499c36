/*
 * Version record of a document: a version label, source and destination file data, size, hash,
 * extracted text and a flag, plus the users and times for creation, becoming actual, locking and
 * deletion. It also holds child lists of signatures, attributes, property values and EXIF data.
 * Validation combines DataAnnotations with the custom validators. Nested users and the extension
 * are checked with ValidateObject, and each child list with ValidateList. The three nullable times
 * decide whether their matching user is required.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.DataTransferObjects.Validators;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.Properties;

using System.ComponentModel.DataAnnotations;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
	[Table("dms_DocVersions")]
	[DataContract]
	public class VersionDto : DtoBase
	{
		/// <summary>
		/// Must be non-blank and at most 10 characters.
		/// </summary>
		[Field("verze")]
		[DataMember]
		[Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_VersionVersion")]
		[StringLength(10, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strStringLength_VersionVersion")]
		public string Version { get; set; }

		/// <summary>
		/// Must be non-blank. DestinationPath and DestinationFile below carry no rule.
		/// </summary>
		[Field("zdroj_soubor")]
		[DataMember]
		[Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_VersionSourceFile")]
		public string SourceFile { get; set; }

		/// <summary>
		/// The range starts at 1, so a zero-byte or negative size is rejected.
		/// </summary>
		[Field("velikost")]
		[DataMember]
		[Range(1, Int64.MaxValue, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRange_VersionFileSize")]
		public Int64 FileSize { get; set; }

		/// <summary>
		/// Required checks only for null here, and the array's length is not checked.
		/// </summary>
		[Field("hash_SHA256")]
		[DataMember]
		[Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_VersionHash")]
		public byte[] Hash { get; set; }

		[Field("cil_cesta")]
		[DataMember()]
		public string DestinationPath { get; set; }

		[Field("cil_soubor")]
		[DataMember]
		public string DestinationFile { get; set; }

		[Field("keywords")]
		[DataMember]
		public string Keywords { get; set; }

		[Field("plain_text")]
		[DataMember]
		public string PlainText { get; set; }

		[Field("aktualni")]
		[DataMember]
		public bool IsActual { get; set; }

		/// <summary>
		/// Required rejects a null extension, and ValidateObject then applies the extension's own
		/// rules.
		/// </summary>
		[Field("k_DocExtension", FieldSaveMethod.CodeFromDto)]
		[DataMember]
		[ValidateObject]
		[SlaveTable("")]
		[Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_VersionExtension")]
		public ExtensionDto Extension { get; set; }

		[Field("k_uzivatel_autor", FieldSaveMethod.CodeFromDto)]
		[DataMember]
		[Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_VersionCreatedBy")]
		[ValidateObject]
		public UserDto CreatedBy { get; set; }

		/// <summary>
		/// The string must match the SetActual property name, and that property must stay
		/// DateTime?. Otherwise validation throws instead of failing.
		/// </summary>
		[Field("k_uzivatel_aktualni", FieldSaveMethod.CodeFromDto)]
		[DataMember]
		[RequiredIfDateTimeHasValue("SetActual", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_VersionSetActualBy")]
		[ValidateObject]
		public UserDto SetActualBy { get; set; }

		/// <summary>
		/// Example: if Locked is set and LockedBy is null, validation fails. If Locked is null,
		/// LockedBy may hold anything, and ValidateObject still checks any user it holds.
		/// </summary>
		[Field("k_uzivatel_zamek", FieldSaveMethod.CodeFromDto)]
		[DataMember]
		[RequiredIfDateTimeHasValue("Locked", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_VersionLockedBy")]
		[ValidateObject]
		public UserDto LockedBy { get; set; }

		/// <summary>
		/// Same pairing, applied to Deleted and DeletedBy.
		/// </summary>
		[Field("k_uzivatel_smazal", FieldSaveMethod.CodeFromDto)]
		[DataMember]
		[RequiredIfDateTimeHasValue("Deleted", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_VersionDeletedBy")]
		[ValidateObject]
		public UserDto DeletedBy { get; set; }

		/// <summary>
		/// An unset Created keeps DateTime.MinValue, which is below MinDateTime's default bound, so
		/// it fails with the created message.
		/// </summary>
		[Field("dtm_vytvoreno")]
		[DataMember]
		[MinDateTime(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "strRequired_VersionCreated")]
		public DateTime Created { get; set; }

		[Field("dtm_aktualni")]
		[DataMember]
		public DateTime? SetActual { get; set; }

		[Field("dtm_zamceno")]
		[DataMember]
		public DateTime? Locked { get; set; }

		[Field("dtm_smazano")]
		[DataMember]
		public DateTime? Deleted { get; set; }

		/// <summary>
		/// Each of these child lists passes when null. Otherwise every item is validated and all
		/// messages are reported on the list property.
		/// </summary>
		[DataMember]
		[SlaveTable("k_DocVersion")]
		[ValidateList]
		public List<SignatureDto> Signatures { get; set; }

		[DataMember]
		[SlaveTable("k_DocVersion")]
		[ValidateList]
		public List<VersionAttributeDto> Attributes { get; set; }

		[DataMember]
		[SlaveTable("k_DocVersion")]
		[ValidateList]
		public List<PropertyValueDto> PropertyValues { get; set; }

		[DataMember]
		[SlaveTable("k_DocVersion")]
		[ValidateList]
		public List<ExifInfoDto> ExifInfos { get; set; }

		public VersionDto(int code, ObjectState state, string stamp) : base(code, state, stamp) { }
		internal VersionDto() : base() { }
	}
}
