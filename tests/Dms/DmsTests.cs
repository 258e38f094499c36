/*
 * Exercises the document management layer from several sides: the UNIDATA insert XML built from
 * directory DTOs, rights, validation and link bookkeeping in the business objects, the JSON form
 * of DTOs and REST errors, and chunked file transfer. NovyAdresar and the shared user give the XML
 * tests the same directory with code -1 and one read right. The full transfer runs NahrajAStahni
 * in a second AppDomain, and inputs and results cross between the domains only through SetData and
 * GetData, so the callback takes no arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Xml;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.DataLayer;
using Aldemex.Dms.Shared;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.DataTransferObjects.RestApi;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.FileTransfer;
using Aldemex.Dms.Shared.FileTransfer.Enums;
using AspeServer.Jadro.StorageServiceReference;
using AspeServer.Jadro.WF;
using DmsStorageService;
using Xunit;

namespace AspeTests.Dms
{
    public class DmsTests
    {
        /// <summary>
        /// Shared by every test; its code 7 is what the XML asserts expect in k_uzivatel_autor and
        /// k_uzivatel, and the creator code the rights test expects.
        /// </summary>
        private static readonly UserDto uzivatel = new UserDto(7, ObjectState.Unchanged, "") { Name = "Novák" };

        /// <summary>Nový adresář (kód -1) Nováka s jeho právem čtení, jak ho ukládá Directory.SaveInternal.</summary>
        private static DirectoryDto NovyAdresar(string nazev) => new DirectoryDto(-1, ObjectState.Created, "")
        {
            Name = nazev,
            CreatedBy = uzivatel,
            Created = new DateTime(2020, 1, 2, 3, 4, 5),
            Rights = new List<DirectoryRightsDto> { new DirectoryRightsDto(-2, ObjectState.New, "") { User = uzivatel, CanRead = true } }
        };

        [Fact]
        public void UlozeniNovehoAdresareSkladaVkladaciXml()
        {
            // Directory.SaveInternal sends this to usp UNIDATA insert: the rights go to their own
            // table, linked to the directory by k_Directory (SlaveTable).
            var adresar = NovyAdresar("Výkresy");

            // With ObjectState.New the helper wraps the directory in UNIDATA/INSERT/INS; strings
            // go into CDATA and the true CanRead is written as 1.
            string xml = UniDataHelper.CreateXmlFromDto(adresar, ObjectState.New);

            Assert.StartsWith("<UNIDATA><INSERT><dms_Directories><INS>", xml);
            Assert.Contains("<nazev><![CDATA[Výkresy]]></nazev>", xml);
            Assert.Contains("<k_uzivatel_autor>7</k_uzivatel_autor>", xml);
            // The rights form their own dms_DirRights INS element, and k_Directory repeats the
            // directory code -1 rather than a saved key.
            Assert.Contains("<dms_DirRights><INS><k_Directory>-1</k_Directory><k_uzivatel>7</k_uzivatel><cteni>1</cteni>", xml);

            // The rights are marked SaveZeroAsNull: a directory with code 0 links them with null.
            adresar.Code = 0;
            // The same DTO is rebuilt after the change: code 0 comes out as the empty element
            // k_Directory/, not as 0.
            Assert.Contains("<dms_DirRights><INS><k_Directory/>", UniDataHelper.CreateXmlFromDto(adresar, ObjectState.New));
        }

        [Fact]
        public void NazevSeZnakyKonceCdataProjdeDoVkladacihoXmlBezeZmeny()
        {
            // Strings go into CDATA sections; a name the user typed with "]]>" in it must stay text.
            const string nazev = "Výkresy ]]> 2020";
            var adresar = NovyAdresar(nazev);

            var xml = new XmlDocument();
            // LoadXml throws on text that is not well-formed, so a "]]>" that closed the CDATA
            // early would already fail here.
            xml.LoadXml(UniDataHelper.CreateXmlFromDto(adresar, ObjectState.New));

            // InnerText joins all text and CDATA children, so a name split over several CDATA
            // sections still reads back as the typed string.
            Assert.Equal(nazev, xml.SelectSingleNode("/UNIDATA/INSERT/dms_Directories/INS/nazev").InnerText);
        }

        [Fact]
        public void PravaPridanaNovemuAdresariPrejdouDoDto()
        {
            // The properties dialog (VlastnostiAdresare) adds rights to a directory that is not saved yet.
            var kolega = new UserDto(9, ObjectState.Unchanged, "") { Name = "Dvořák" };
            // Per the asserts below, the new directory already carries a right for its creator, so
            // one AddRights call makes two.
            var adresar = DirectoryBo.CreateNew(null, uzivatel);

            adresar.AddRights(kolega);

            Assert.Equal(new[] { 7, 9 }, adresar.GetDto().Rights.Select(r => r.User.Code).OrderBy(c => c));
            Assert.Equal(2, adresar.RightsList.Count);
        }

        [Fact]
        public void NovyAdresarBezNazvuNeprojdeKontrolou()
        {
            // The client validates before saving; the messages come from the Dms.Shared resources.
            var adresar = DirectoryBo.CreateNew(null, uzivatel);

            Assert.False(adresar.Validate());
            // Cast<string> turns the messages GetErrors returns for Name into strings for
            // comparison with the expected array.
            Assert.Equal(new[] { "Je požadováno." }, adresar.GetErrors("Name").Cast<string>());
        }

        [Fact]
        public void ChybaRestApiJdeDoJson()
        {
            // RADocument.GetByCode answers an unknown user this way.
            var dto = new RADocumentDto(42);
            dto.SetError(RestApiErrorType.UserNotValid, dto);

            string json = dto.SerializeJson();

            // The field names are lower case; the error type appears both as message text in error
            // and as a number in errorcode.
            Assert.Contains("\"id\":42", json);
            Assert.Contains("\"error\":\"Lokální uživatel nebyl nalezen.\"", json);
            Assert.Contains("\"errorcode\":3", json);
        }

        [Fact]
        public void StavZeServeruPrijdeKlientoviJakoNezmeneny()
        {
            // WFDtoHelper sends a directory row as JSON with the state BeznaPolozka.
            var radek = new DirectoryRowDto(5, ObjectState.BeznaPolozka, "AA") { Name = "Smlouvy" };

            var prijaty = SerializableDto.DeserializeJson<DirectoryRowDto>(radek.SerializeJson());

            // BeznaPolozka does not survive the round trip and arrives as Unchanged, while data
            // such as Name comes through intact.
            Assert.Equal(ObjectState.Unchanged, prijaty.State);
            Assert.Equal("Smlouvy", prijaty.Name);
        }

        [Fact]
        public void OdebranyOdkazDokumentuSeSmazePriUlozeni()
        {
            // Removing a saved link marks it Deleted in the DTO (Document.SaveInternal deletes it);
            // a link added and removed before saving leaves no trace.
            var ulozeny = new LinkDto(3, ObjectState.Unchanged, "") { TableCode = 1, RecordCode = 10 };
            // A saved document with one saved link (code 3, record 10) and empty version and right
            // lists.
            var dokument = DocumentBo.CreateFromDto(new DocumentDto(8, ObjectState.Unchanged, "")
            {
                Versions = new List<VersionDto>(),
                Rights = new List<DocumentRightsDto>(),
                Links = new List<LinkDto> { ulozeny }
            }, uzivatel);
            // An unsaved link added straight to LinksList; the DTO then lists both links.
            var novy = LinkBo.CreateNew(-1, 1, 11);
            dokument.LinksList.Add(novy);
            Assert.Equal(2, dokument.GetDto().Links.Count);

            dokument.RemoveLink(dokument.LinksList.Single(l => l.RecordCode == 10));
            dokument.RemoveLink(novy);

            // Assert.Same shows the DTO keeps the original LinkDto, now Deleted, while the unsaved
            // link vanishes without a trace.
            Assert.Same(ulozeny, dokument.GetDto().Links.Single());
            Assert.Equal(ObjectState.Deleted, ulozeny.State);
            Assert.Empty(dokument.LinksList);
            Assert.True(dokument.GetIsChanged());
        }

        [Fact]
        public void SouborNahranyDoUlozisteSeStahneBajtZaBajtem()
        {
            // Upload, finalising and download as modulDMS (FileUpload, DokumentSave, FileDownload) run them: each call
            // through the client that getDmsStorageServiceClient() builds from AspeServer.exe.config, whose endpoint
            // the storage stand-in listens at; 11 chunks of up to 512000 bytes.
            byte[] soubor = new byte[5300000];
            new Random(32).NextBytes(soubor);
            string adresar = AppDomain.CurrentDomain.BaseDirectory;
            // The second domain shares the base directory but takes AspeServer.exe.config as its
            // configuration, so clients built there read their endpoint from it.
            AppDomain server = AppDomain.CreateDomain("AspeServerDms", null,
                new AppDomainSetup { ApplicationBase = adresar, ConfigurationFile = Path.Combine(adresar, "AspeServer.exe.config") });
            try
            {
                server.SetData("soubor", soubor);
                server.SetData("slozka", Path.Combine(Path.GetTempPath(), "t32dms" + Guid.NewGuid().ToString("N")));
                // DoCallBack runs NahrajAStahni inside the server domain and returns when it ends;
                // its results come back through GetData.
                server.DoCallBack(NahrajAStahni);
                Assert.Equal(UploadResult.Success, server.GetData("nahrani"));
                Assert.Equal(FinalizeResult.Success, server.GetData("ulozeni"));
                Assert.Equal(soubor, (byte[])server.GetData("stazeno"));
            }
            finally
            {
                AppDomain.Unload(server);
            }
        }

        [Fact]
        public void SouborCtenyPoMensichKusechSeNahrajeCely()
        {
            // A network or buffered stream may return fewer bytes than asked for in one Read.
            byte[] soubor = new byte[1000000];
            new Random(5).NextBytes(soubor);
            // Each Read yields at most 4096 bytes; the 32-byte array fills the hash position, and
            // only the chunk data is checked.
            var dily = new FileUploadProvider(new PomalyStream(soubor, 4096), new byte[32]);

            var nahrano = new List<byte>();
            for (FileUploadRequest r = dily.GetNext(); r != null; r = dily.GetNext())
                nahrano.AddRange(r.ChunkData);

            // A provider that took a short Read for a full chunk or for the end of the stream
            // would yield different or fewer bytes.
            Assert.Equal(soubor, nahrano.ToArray());
        }

        /// <summary>A MemoryStream that gives at most a given number of bytes per Read.</summary>
        private class PomalyStream : MemoryStream
        {
            private readonly int naJednoCteni;

            public PomalyStream(byte[] data, int naJednoCteni) : base(data)
            {
                this.naJednoCteni = naJednoCteni;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                return base.Read(buffer, offset, Math.Min(count, naJednoCteni));
            }
        }

        private static void NahrajAStahni()
        {
            AppDomain d = AppDomain.CurrentDomain;
            byte[] soubor = (byte[])d.GetData("soubor");
            byte[] hash = SHA256.Create().ComputeHash(soubor);
            // Reflection reaches the private static factory on modulWorkflow, so every client here
            // is built as the module builds it.
            MethodInfo klient = typeof(modulWorkflow).GetMethod("getDmsStorageServiceClient", BindingFlags.NonPublic | BindingFlags.Static);
            Func<StorageServiceClient> novyKlient = () => (StorageServiceClient)klient.Invoke(null, null);
            string slozka = (string)d.GetData("slozka");
            ServiceHost uloziste;
            using (StorageServiceClient c = novyKlient())
                uloziste = StorageService.Start(c.Endpoint.Address.Uri.ToString(), slozka);
            try
            {
                UploadResult nahrani = UploadResult.Success;
                FileUploadProvider dily = new FileUploadProvider(new MemoryStream(soubor), hash);
                // A new client per chunk; the loop stops at the first result other than Success,
                // and that result is what gets reported.
                for (FileUploadRequest r = dily.GetNext(); r != null && nahrani == UploadResult.Success; r = dily.GetNext())
                    using (StorageServiceClient c = novyKlient())
                        nahrani = c.UploadFile(r, 7, "aspe_firma").Result;
                FinalizeFileResult ulozeni;
                using (StorageServiceClient c = novyKlient())
                    ulozeni = c.FinalizeFile(new FinalizeFileRequest { FileHash = hash, UserCode = 7, DocumentCode = 3, VersionCode = 4 }, "aspe_firma");
                d.SetData("nahrani", nahrani);
                d.SetData("ulozeni", ulozeni.Result);

                MemoryStream stazeno = new MemoryStream();
                FileDownloadProvider stahovani = new FileDownloadProvider(ulozeni.FileName, ulozeni.VirtualPath, soubor.Length, hash, stazeno);
                // Null before the first call, so SetNext(null) yields the first request; later
                // calls hand over the previous chunk.
                FileDownloadResult dil = null;
                do
                {
                    FileDownloadRequest r = stahovani.SetNext(dil);
                    using (StorageServiceClient c = novyKlient())
                        dil = c.DownloadFile(r, "aspe_firma");
                } while (dil.Result == DownloadResult.Success && !dil.LastChunk);
                // The loop exits without passing its last result to SetNext, so this call hands
                // over the final chunk; without it the tail would be missing from stazeno.
                stahovani.SetNext(dil);
                d.SetData("stazeno", stazeno.ToArray());
            }
            finally
            {
                uloziste.Close();
                Directory.Delete(slozka, true);
            }
        }
    }
}
