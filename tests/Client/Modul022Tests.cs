using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Moduly DMS (022) a workflow (034): úlohy workflow a jejich stavy, jak je klient nastavuje
    /// a server (UniDataHelper: New, Updated, Deleted) ukládá.
    /// </summary>
    public class Modul022Tests
    {
        private static TaskRow_dto nactenaUloha()
        {
            // tak, jak úlohu pošle server (WFDtoHelper): BeznaPolozka, bez typu úlohy
            return new TaskRow_dto(5, StavObjektu.BeznaPolozka, "")
            {
                Nazev = "Schválení",
                VystupujiciSpojeni = new ObservableCollection<TaskJoin_dto> { new TaskJoin_dto(8, StavObjektu.BeznaPolozka, "") },
                PozadovaneDokumenty = new ObservableCollection<TaskReqDocument_dto>(),
                OdpovedneOsobyUlohy = new ObservableCollection<TaskOdpOsoby_dto>()
            };
        }

        [Fact]
        public void UpravaNacteneUlohyJiOznaciKUlozeni()
        {
            var uloha = TaskBo.VytvorZDto(nactenaUloha());
            Assert.False(uloha.GetIsChanged());

            uloha.Nazev = "Schválení vedoucím";

            Assert.Equal(StavObjektu.Updated, uloha.Stav);
            Assert.True(uloha.GetIsChanged());
        }

        [Fact]
        public void SmazanaUlohaOznaciISvaSpojeniASmazanouZustane()
        {
            var dto = nactenaUloha();
            var uloha = TaskBo.VytvorZDto(dto);

            uloha.smazTask();
            uloha.Nazev = "jiný";

            Assert.Equal(StavObjektu.Deleted, uloha.Stav);
            Assert.Equal(StavObjektu.Deleted, dto.VystupujiciSpojeni[0].Stav);
        }

        [Fact]
        public void NovaUlohaPoUpraveZustaneNova()
        {
            var dto = nactenaUloha();
            dto.Stav = StavObjektu.Zaloden;
            var uloha = TaskBo.VytvorZDto(dto);

            uloha.Nazev = "Kontrola";

            Assert.Equal(StavObjektu.New, uloha.Stav);
        }

        [Fact]
        public void ZmenaTerminuUlohyPonechaTimeoutTriRokyPoTerminu()
        {
            var dto = nactenaUloha();
            dto.Termin = 1;
            dto.TerminTOut = 1096;
            var uloha = TaskBo.VytvorZDto(dto);

            uloha.Termin = 3;

            Assert.Equal(1098, dto.TerminTOut);
        }

        [Fact]
        public void HlavniOknoSModulyDmsAWorkflowSeNacteBezWpf()
        {
            // Mono nemá WPF: pole hlavního okna pro hledání a okna DMS a workflow nesmějí mít typ WPF,
            // jinak se AppForm nenačte a klient nenaběhne.
            var pole = typeof(AspeClient.AppForm).GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.Contains(pole, f => f.Name == "wpfWindowDMS");
            Assert.All(pole, f => Assert.NotNull(f.FieldType.FullName));
            // konstruktor okna nastavuje ServerPripojen: jeho setter se musí přeložit bez tříd WPF
            // (na okně bez prvků skončí jinou chybou, ne nenačteným PresentationFramework)
            object okno = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(AspeClient.AppForm));
            Exception chyba = Record.Exception(() => typeof(AspeClient.AppForm).GetProperty("ServerPripojen").SetValue(okno, false));
            Assert.IsNotType<System.IO.FileNotFoundException>(chyba?.InnerException);
        }

        [Fact]
        public void PozadovanyDokumentPoTerminuJeVProdleniDokudNeniSchvalen()
        {
            var pozDok = TaskInstanceReqDocBo.VytvorZDto(new TaskInstanceReqDocument_dto(3, StavObjektu.BeznaPolozka, "")
            {
                Termin = DateTime.Now.AddDays(-1),
                KDoc = 11,
                DtmDokonceni = DateTime.Now.AddDays(-2)
            });
            Assert.False(pozDok.TerminStav);

            pozDok.Schvaleno = true;
            Assert.True(pozDok.TerminStav);
        }
    }
}
