using System;
using System.Runtime.Serialization;

#if !WINDOWS_UWP
using System.Xml.Serialization;
#endif

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	[DataContract]
	public class RAVersionDownloadDto : RestApiDtoBase, IRestApiDto
	{
		[DataMember(Name = "verze")]
		public string Version { get; set; }

		[DataMember(Name = "aktualni")]
		public bool IsActual { get; set; }

		[DataMember(Name = "dtm_vytvoreno")]
		public string Created { get; set; }

		[DataMember(Name = "autor")]
		public string CreatedByName { get; set; }

		[DataMember(Name = "velikost")]
		public long FileSize { get; set; }

		[DataMember(Name = "extension")]
		public string Extension { get; set; }

		[DataMember(Name = "keywords")]
		public string Keywords { get; set; }
		
		[DataMember(Name = "dtm_aktualni")]
		public string SetActual { get; set; }

		[DataMember(Name = "error")]
		public string Error { get; set; }

		[DataMember(Name = "errorcode")]
		public int? ErrorCode { get; set; }

		[DataMember(Name = "cil_soubor")]
		public string DestinationFile { get; set; }

		[DataMember(Name = "cil_cesta")]
		public string DestinationPath { get; set; }

		[DataMember(Name = "hash")]
		public Byte[] Hash { get; set; }

		[DataMember(Name = "zdroj_soubor")]
		public string SourceFile { get; set; }


		public RAVersionDownloadDto(int id)
			: base(id)
		{
		}

		internal RAVersionDownloadDto()
			: base()
		{
		}
	}
}
