/*
 * Carries a source path, a destination path and a destination file name for one document, with no
 * validation rules. Its constructors pass code, state and stamp to the base.
 */
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
	[DataContract]
	public class ZipDocumentDto : DtoBase
	{
		[DataMember]
		public string Path { get; set; }

		[DataMember]
		public string PathDestination { get; set; }

		[DataMember]
		public string DestinationFile { get; set; }

		public ZipDocumentDto(int code, ObjectState state, string stamp) : base(code, state, stamp) { }
		internal ZipDocumentDto() : base() { }
	}
}
