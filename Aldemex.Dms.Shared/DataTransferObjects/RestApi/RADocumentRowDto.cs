using System.Runtime.Serialization;

#if !WINDOWS_UWP
using System.Xml.Serialization;
#endif

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	[DataContract]
	public class RADocumentRowDto : RestApiDtoBase
	{
		[DataMember(Name = "id_adresar")]
		public int? DirectoryCode { get; set; }

		[DataMember(Name = "nazev")]
		public string Name { get; set; }

		[DataMember(Name = "cesta")]
		public string Path { get; set; }

		[DataMember(Name = "popis")]
		public string Description { get; set; }

		[DataMember(Name = "typ")]
		public string TypeName { get; set; }

		[DataMember(Name = "dtm_vytvoreno")]
		public string Created { get; set; }

		[DataMember(Name = "dtm_platnost_do")]
		public string ValidUntil { get; set; }

		[DataMember(Name = "autor")]
		public string CreatedByName { get; set; }
		
		[DataMember(Name = "id_aktualni_verze")]
		public int ActualVersionCode { get; set; }

		[DataMember(Name = "aktualni_verze")]
		public string ActualVersionName { get; set; }
		
		[DataMember(Name = "aktualni_verze_dtm_vytvoreno")]
		public string ActualVersionCreated { get; set; }

		[DataMember(Name = "aktualni_verze_autor")]
		public string ActualVersionCreatedByName { get; set; }

		[DataMember(Name = "aktualni_verze_velikost")]
		public long ActualVersionFileSize { get; set; }

		[DataMember(Name = "aktualni_verze_extension")]
		public string ActualVersionSourceFileExtensionDescription { get; set; }

		[DataMember(Name = "aktualni_verze_keywords")]
		public string Keywords { get; set; }


		public RADocumentRowDto(int id)
			: base(id)
		{
		}

		internal RADocumentRowDto()
			: base()
		{
		}
	}
}
