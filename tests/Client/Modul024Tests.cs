/*
 * Exercises the schedule calendar, Gantt nodes, the financial plan's monthly budget split and
 * rounding, the plan's Excel export, and the server's assembly of the technological model's
 * financial plan. The calendar tests share the static GanttCalendar.FreeDayDate list, so the
 * constructor empties it before every test. The export tests look up ExportExcelFP by name in the
 * client assembly, call Export by reflection and read the returned bytes back as an Aspose.Cells
 * workbook. The WBS test subscribes to static Node events and always unsubscribes in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using AspeServer.Jadro;
using WpfAspeControls.FinPlan.FinancniPlan;
using WpfAspeControls.GanttChart;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Harmonogram (024) a technologický model (032): kalendář, finanční plán, jeho načtení na serveru a export do Excelu.
    /// Záložky modulu (modulHGMControl: Gantt a finanční plán) i import z MS Project jsou WPF, pod Mono je vytvořit nejde.
    /// </summary>
    public class Modul024Tests
    {
        /// <summary>
        /// xUnit builds a new instance for each test method, so clearing the static holiday list
        /// here stops a holiday added by one test (6 March 2024) from shifting working days in
        /// another.
        /// </summary>
        public Modul024Tests()
        {
            GanttCalendar.FreeDayDate.Clear();
        }

        /// <summary>
        /// Tlačítka panelu harmonogramu (kritická cesta, měřítko, ceny, …) nesou v návrháři BackUp a jejich obsluha
        /// (ZobrazKritickouCestu aj.) je v modulHGMControl pod VolbaTisku; povely nabídky tisku (plní ji pod Print) obslouží
        /// pod VolbaTiskRTF. Modul je WPF, pod Mono ho vytvořit nejde: ověřuje se, že jména jsou jedno tlačítko.
        /// </summary>
        [Fact]
        public void TlacitkaPaneluHarmonogramu_PatriKObsluzeKlikuModulu()
        {
            // Assert.Equal on two enum members passes only when they share one underlying value,
            // so a handler switching on VolbaTisku also catches a button declared as BackUp.
            Assert.Equal(AspeClient.Tools.ToolBarButton.VolbaTisku, AspeClient.Tools.ToolBarButton.BackUp);
            Assert.Equal(AspeClient.Tools.ToolBarButton.VolbaTiskRTF, AspeClient.Tools.ToolBarButton.Print);
        }

        [Fact]
        public void Kalendar_DokonceniPreskociVikend()
        {
            // pátek 1. 3. 2024 + 3 pracovní dny = pá, po, út
            Assert.Equal(new DateTime(2024, 3, 5), GanttCalendar.GetEnding(new DateTime(2024, 3, 1), 3, null));
        }

        [Fact]
        public void Kalendar_DokonceniPreskociPreruseniUzluASvatek()
        {
            // Start and End on the same date make the break cover just Tuesday 5 March.
            var preruseni = new List<Termination> { new Termination { Start = new DateTime(2024, 3, 5), End = new DateTime(2024, 3, 5) } };
            // Static list shared by all calendar calls; the constructor removes this holiday again
            // before the next test.
            GanttCalendar.FreeDayDate.Add(new DateTime(2024, 3, 6));
            // po 4. 3., út přerušení, st svátek → čt 7. 3. je druhý den, pá 8. 3. třetí
            Assert.Equal(new DateTime(2024, 3, 8), GanttCalendar.GetEnding(new DateTime(2024, 3, 4), 3, preruseni));
            // Tuesday itself is the break, and Wednesday 6 is the holiday, so the next working day
            // is Thursday 7.
            Assert.Equal(new DateTime(2024, 3, 7), GanttCalendar.GetNextWorkDay(new DateTime(2024, 3, 5), preruseni));
            // Looking back from the Wednesday holiday, Tuesday is the break, so the previous
            // working day is Monday 4.
            Assert.Equal(new DateTime(2024, 3, 4), GanttCalendar.GetPreviewWorkDay(new DateTime(2024, 3, 6), preruseni));
        }

        [Fact]
        public void Uzel_TrvaniJsouPracovniDnyAPosunPodleVazby()
        {
            var koren = new Node { KodRStrom = 1, Start = new DateTime(2024, 3, 4), End = new DateTime(2024, 3, 15) };
            var a = new Node { KodRStrom = 2, Parent = koren, Start = new DateTime(2024, 3, 4), End = new DateTime(2024, 3, 8) };
            var b = new Node { KodRStrom = 3, Parent = koren, Start = new DateTime(2024, 3, 4), End = new DateTime(2024, 3, 5) };
            koren.Childs.Add(a);
            koren.Childs.Add(b);
            // Finish-to-start (KoZa) dependency with zero delay, naming a as its start node and b
            // as its end node by their KodRStrom codes 2 and 3.
            var vazba = new Dependency { StartNodeKodRStrom = 2, EndNodeKodRStrom = 3, DependencyType = DependencyTypes.KoZa, Delay = 0 };
            b.Dependencis = new List<Dependency> { vazba };

            // Monday 4 to Friday 8 March counts as 5, so Duration includes both the first and the
            // last day.
            Assert.Equal(5, a.Duration);
            b.MoveForDependencis();
            // konec–začátek: b začne první pracovní den po konci a (pá 8. 3. → po 11. 3.), trvání 2 dny zůstane
            Assert.Equal(new DateTime(2024, 3, 11), b.Start);
            // b spanned Monday 4 to Tuesday 5 (2 days), so after moving to Monday 11 it ends
            // Tuesday 12.
            Assert.Equal(new DateTime(2024, 3, 12), b.End);
        }

        [Fact]
        public void Uzel_ZmenaWBSSeOhlasiPredAPoAPodrizeneSeNumerujiPodlePozice()
        {
            var koren = new Node { Level = 0 };
            var etapa = new Node { Level = 1, Parent = koren, Pozice = 1 };
            var druha = new Node { Level = 2, Parent = etapa, Pozice = 2 };
            var prvni = new Node { Level = 2, Parent = etapa, Pozice = 1 };
            // Children are added in reverse order of Pozice, so the expected "3.1"/"3.2" numbering
            // proves ReindexWBSChildren orders by Pozice, not by list order.
            etapa.Childs.Add(druha);
            etapa.Childs.Add(prvni);
            var ohlaseni = new List<string>();
            // Each handler records the WBS at the moment it fires: the "before" handler sees the
            // old value, the "after" handler the new one.
            EventHandler pred = (s, e) => ohlaseni.Add("pred " + ((Node)s).WBS);
            EventHandler po = (s, e) => ohlaseni.Add("po " + ((Node)s).WBS);
            // The events are static, so every Node raises them; unsubscribing in finally keeps
            // these handlers from collecting entries in other tests.
            Node.OnWBSChanging += pred;
            Node.OnWBSChanged += po;
            try
            {
                etapa.WBS = "3";
                // Setting the same value again must raise nothing, so the expected list has a
                // single pair for "3".
                etapa.WBS = "3";
                etapa.ReindexWBSChildren();
            }
            finally
            {
                Node.OnWBSChanging -= pred;
                Node.OnWBSChanged -= po;
            }

            // stejná hodnota se neohlásí; podřízené dostanou WBS rodiče a pořadí podle pozice
            Assert.Equal(new[] { "pred ", "po 3", "pred ", "po 3.1", "pred ", "po 3.2" }, ohlaseni.ToArray());
            Assert.Equal("3.1", prvni.WBS);
            Assert.Equal("3.2", druha.WBS);
        }

        [Fact]
        public void FinPlan_LinearniRozpocetPodleDnuVMesici()
        {
            // 16. 1. – 29. 2. 2024: 16 dnů v lednu a 29 v únoru ze 45
            var rozpocet = Price.LinearniRozpocet(new DateTime(2024, 1, 16), new DateTime(2024, 2, 29), 450m, 0);

            // The first key is the start date itself (16 January); later keys are the first day of
            // each month.
            Assert.Equal(new[] { new DateTime(2024, 1, 16), new DateTime(2024, 2, 1) }, rozpocet.Keys.ToArray());
            // 450 over 45 days is 10 per day: 16 January days give 160, and 29 days of leap-year
            // February give 290.
            Assert.Equal(160m, rozpocet[new DateTime(2024, 1, 16)].Value);
            Assert.Equal(290m, rozpocet[new DateTime(2024, 2, 1)].Value);
        }

        [Fact]
        public void FinPlan_ZaokrouhleniTamAZpet()
        {
            Assert.Equal(1000m, Zaokrouhlovani.GetFaktor(FaktorZaokrouhleni.Tisice));
            Assert.Equal(0m, Zaokrouhlovani.GetFaktor(FaktorZaokrouhleni.bez));
            // The round trip is not the identity for Cele: its factor reads back as Jednotky.
            Assert.Equal(FaktorZaokrouhleni.Jednotky, Zaokrouhlovani.GetTyp(Zaokrouhlovani.GetFaktor(FaktorZaokrouhleni.Cele)));
        }

        [Fact]
        public void FinPlan_ExportDoExceluZapiseFirmuStavbuACastky()
        {
            // The plan's Excel export (modulHGMControl.exportToExcel -> ExportExcelFP): the header row, then a row per
            // activity; the workbook names the company and the building (first activity's mark and name) and holds the amounts.
            var zahlavi = new ObservableCollection<FinPlanCellDto>(new[] { "WBS", "Značka", "Název", "Cena" }.Select(t => new FinPlanCellDto { Text = t, Text2 = "" }));
            // Every cell of the activity row points at this node, which carries the activity's
            // date span.
            var uzel = new GridTreeRow { Zahajeni = new DateTime(2024, 1, 1), Dokonceni = new DateTime(2024, 3, 31) };
            var cinnost = new ObservableCollection<FinPlanCellDto>
            {
                new FinPlanCellDto { Text = "1", Text2 = "", Node = uzel },
                new FinPlanCellDto { Text = "SO01", Text2 = "", Node = uzel },
                new FinPlanCellDto { Text = "Hala", Text2 = "", Node = uzel },
                new FinPlanCellDto { Cislo = 1500m, Node = uzel },
            };
            // The trailing space in Firma checks that the header cell shows the company name
            // trimmed.
            var nastaveni = new NastaveniTiskuFP
            {
                data = new ObservableCollection<ObservableCollection<FinPlanCellDto>> { zahlavi, cinnost },
                Firma = "Stavby a.s. ",
                IsZaokrouhleno = true,
            };
            // The true argument makes GetType throw when the type cannot be found, so a missing
            // exporter fails the test at this step rather than later with a null reference.
            object export = Activator.CreateInstance(typeof(AspeClient.modulHGM.frmExportExcelFP).Assembly.GetType("modulJALDENOR.ExportExcel.ExportExcelFP", true));

            var vysledek = (ResultBinData)export.GetType().GetMethod("Export").Invoke(export, new object[] { nastaveni });

            Assert.Equal(ResultBinDataErr.NONE, vysledek.Error);
            var list = new Aspose.Cells.Workbook(new MemoryStream(vysledek.Data)).Worksheets[0];
            Assert.Equal("Firma: Stavby a.s.", list.Cells["C1"].StringValue);
            Assert.Equal("SO01 - Hala", list.Cells["C3"].StringValue);
            // Cells[5, 3] is zero-based, so it is D6: the first activity row is sheet row 6 and
            // its price is in column D.
            Assert.Equal(1500d, Convert.ToDouble(list.Cells[5, 3].Value));
            // A plan with no rows at all is reported through the InvalidData error code, not by an
            // exception.
            Assert.Equal(ResultBinDataErr.InvalidData, ((ResultBinData)export.GetType().GetMethod("Export").Invoke(export, new object[] { new NastaveniTiskuFP { data = new ObservableCollection<ObservableCollection<FinPlanCellDto>>() } })).Error);
        }

        [Fact]
        public void FinPlan_ExportBezSkutecnosti_VzorecRozdiluNaRadkuKazdeCinnosti()
        {
            // Without actual prices a plan row takes one sheet row from the 6th on (the header takes two); column H is F - G of
            // that same row, the last activity included.
            var uzel = new GridTreeRow { Zahajeni = new DateTime(2024, 1, 1), Dokonceni = new DateTime(2024, 3, 31) };
            // Each row is three text cells (columns A–C) and five amounts in D–H: 100, 200, 300,
            // 40, 260, where H = F − G = 300 − 40 = 260.
            Func<string, string, string, ObservableCollection<FinPlanCellDto>> radek = (wbs, znacka, nazev) => new ObservableCollection<FinPlanCellDto>(
                new[] { wbs, znacka, nazev }.Select(t => new FinPlanCellDto { Text = t, Text2 = "", Node = uzel })
                .Concat(new[] { 100m, 200m, 300m, 40m, 260m }.Select(c => new FinPlanCellDto { Cislo = c, Node = uzel })));
            var nastaveni = new NastaveniTiskuFP
            {
                data = new ObservableCollection<ObservableCollection<FinPlanCellDto>>
                {
                    new ObservableCollection<FinPlanCellDto>(new[] { "WBS", "Značka", "Název", "Cena", "A", "B", "C", "D" }.Select(t => new FinPlanCellDto { Text = t, Text2 = "" })),
                    radek("1", "SO01", "Hala"), radek("2", "SO02", "Sklad"),
                },
                Firma = "Stavby a.s.",
                PocetZmrzlychSoupcu = 8,
            };
            object export = Activator.CreateInstance(typeof(AspeClient.modulHGM.frmExportExcelFP).Assembly.GetType("modulJALDENOR.ExportExcel.ExportExcelFP", true));

            var vysledek = (ResultBinData)export.GetType().GetMethod("Export").Invoke(export, new object[] { nastaveni });

            var list = new Aspose.Cells.Workbook(new MemoryStream(vysledek.Data)).Worksheets[0];
            // Cells[5, 7] is H6; removing spaces lets the check ignore how the formula text is
            // spaced.
            Assert.Equal("=SUM(F6-G6)", list.Cells[5, 7].Formula.Replace(" ", ""));
            // The null-conditional makes a missing formula on the last activity (row 7) fail as an
            // assertion rather than as a null reference.
            Assert.Equal("=SUM(F7-G7)", list.Cells[6, 7].Formula?.Replace(" ", ""));
        }

        [Fact]
        public void Server_FinPlanTM_RadkyPodVariantouAPodPredchudcem()
        {
            // Three tables in a fixed order: activities, monthly amounts, rounding setting.
            // Columns added by name only are string columns, so every value reaches
            // SestavFinPlanTM as text.
            var ds = new DataSet();
            var c = ds.Tables.Add();
            foreach (string s in new[] { "kod", "k_predch", "znacka", "nazev", "zahajeni", "dokonceni" }) c.Columns.Add(s);
            // The root activity has no predecessor, and its mark has a trailing space that the
            // assertions expect trimmed to "A".
            c.Rows.Add(10, DBNull.Value, "A ", "Hrubá stavba", new DateTime(2024, 1, 1), new DateTime(2024, 3, 31));
            c.Rows.Add(11, 10, "A.1", "Základy", new DateTime(2024, 1, 1), new DateTime(2024, 1, 31));
            var r = ds.Tables.Add();
            foreach (string s in new[] { "kod", "k_tm_cinnost", "typ_zobrazeni", "rok", "mesic", "cena", "cena_real" }) r.Columns.Add(s);
            r.Rows.Add(1, 11, 2, 2024, 1, 1500m, DBNull.Value);
            var z = ds.Tables.Add();
            z.Columns.Add("typ_tm_zaokrouhleni");
            z.Rows.Add(2);

            var fp = Varianta.SestavFinPlanTM(ds);

            Assert.Equal(2, fp.Radky.Count);
            Assert.Null(fp.Radky[0].Parent);
            Assert.Equal("A", fp.Radky[0].Znacka);
            // The child's Parent is the root's code 10 taken from k_predch.
            Assert.Equal(10, fp.Radky[1].Parent);
            Assert.Equal(10, fp.Radky[1].K_Rstrom);
            var mesic = Assert.Single(fp.Rozpis);
            Assert.Equal(11, mesic.K_cinnost);
            Assert.Equal(2, mesic.TypZobrazeniFP);
            Assert.Equal(1500m, mesic.Cena);
            Assert.Null(mesic.CenaReal);
            // The rounding setting 2 from the third table comes out as factor 2.
            Assert.Equal(2m, fp.FaktorZaokrouhleni);
        }
    }
}
