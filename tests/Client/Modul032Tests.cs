using System;
using System.Linq;
using AspeServer.Interface.SharedDTO;
using WpfAspeControls.GanttChart;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>Technologický model (032): příznaky importu z MS Project, načtení činností (délka a potřeby z databáze), úprava přerušení z číselníku.</summary>
    public class Modul032Tests
    {
        public Modul032Tests()
        {
            GanttCalendar.FreeDayDate.Clear();
        }

        [Fact]
        public void ImportMSProject_PriznakyUlohy()
        {
            // příznaky úlohy v XML MS Project (Summary, Milestone…) jsou 1/0, jinde true/yes
            Assert.True(modulTechnologickyModel.ImportMSProject.BoolParser.GetValue("1"));
            Assert.True(modulTechnologickyModel.ImportMSProject.BoolParser.GetValue(" Yes "));
            Assert.False(modulTechnologickyModel.ImportMSProject.BoolParser.GetValue("0"));
            Assert.False(modulTechnologickyModel.ImportMSProject.BoolParser.GetValue(null));
        }

        [Fact]
        public void Cinnost_DelkaZDatabazeDavaDokonceniAPlatiDoZmenyTerminu()
        {
            // TM načte zahájení a délku činnosti a dokončení z nich spočte přes pracovní dny
            var cinnost = new Node { Start = new DateTime(2024, 3, 1) };
            cinnost.Duration = 3;
            Assert.Equal(3, cinnost.Duration);
            Assert.Equal(new DateTime(2024, 3, 5), GanttCalendar.GetEnding(cinnost.Start, cinnost.Duration, cinnost.Terminations));

            // po změně dokončení platí trvání z termínů (po 4. – pá 8. 3. je 5 pracovních dnů)
            cinnost.Start = new DateTime(2024, 3, 4);
            cinnost.End = new DateTime(2024, 3, 8);
            Assert.Equal(5, cinnost.Duration);
        }

        [Fact]
        public void Cinnost_MaPotrebyPodleDatabazeDrivNezSeNactou()
        {
            // uzel s potřebou mezi podřízenými má potřeby; TM to u činnosti nastaví z počtu potřeb v databázi dřív, než je načte
            var sPotrebou = new Node();
            sPotrebou.Childs.Add(new Node { IsPotreba = true });
            var zDatabaze = new Node { HasPotreby = true };

            Assert.True(sPotrebou.HasPotreby);
            Assert.False(new Node().HasPotreby);
            Assert.True(zDatabaze.HasPotreby);
            Assert.Empty(zDatabaze.Childs);
        }

        [Fact]
        public void PreruseniCiselniku_UpravujeSeKopie()
        {
            var puvodni = new Ciselnik_Preruseni_Det_Dto { Kod = 7, Znacka = "DOV", Nazev = "Dovolená", Trvani = 5, Den = 1, Mesic = 7 };
            var kopie = puvodni.Copy();
            kopie.Trvani = 3;
            kopie.Den = 4;
            kopie.Zmeneno = true;

            Assert.Equal(7, kopie.Kod);
            Assert.Equal(5, puvodni.Trvani);
            Assert.Equal(1, puvodni.Den);
            Assert.False(puvodni.Zmeneno);
        }

        [Fact]
        public void PreruseniKazdy31_KratsiMesicNeprerusi()
        {
            // přerušení z číselníku každý 31. den měsíce (bez měsíce a roku), platné pro variantu
            var ciselnik = new modulTechnologickyModel.Ciselnik_Preruseni_Det_Dto { Kod = 9, Den = 31, Trvani = 1 };
            modulTechnologickyModel.TerminationsManager.CiselnikPreruseni = new System.Collections.ObjectModel.ObservableCollection<modulTechnologickyModel.Ciselnik_Preruseni_Det_Dto> { ciselnik };
            modulTechnologickyModel.TerminationsManager.AllTerminations = new System.Collections.ObjectModel.ObservableCollection<modulTechnologickyModel.TerminationLinkage> { new modulTechnologickyModel.TerminationLinkage { TerminationKod = 9, Varianta = true } };
            try
            {
                var dny = new modulTechnologickyModel.TerminationsClass();
                // duben má 30 dnů: 31. v něm není, den je pracovní
                Assert.True(dny.IsWorkingDay(new DateTime(2024, 4, 10)));
                Assert.False(dny.IsWorkingDay(new DateTime(2024, 5, 31)));
                Assert.True(dny.IsWorkingDay(new DateTime(2024, 5, 30)));
            }
            finally
            {
                modulTechnologickyModel.TerminationsManager.AllTerminations = null;
                modulTechnologickyModel.TerminationsManager.CiselnikPreruseni = null;
            }
        }
    }
}
