// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers:
// the working-day calendar of the schedule.
using System;
using System.Collections.Generic;
using System.Linq;

namespace WpfAspeControls.GanttChart
{
    /// <summary>
    /// Kalendář harmonogramu. Pracovní den je den, který není volným dnem týdne (<see cref="FreeDayOfWeek"/>, sobota a neděle),
    /// volným datem (<see cref="FreeDayDate"/>, svátky z číselníku přerušení) ani dnem přerušení uzlu.
    /// </summary>
    public static partial class GanttCalendar
    {
        public static List<DayOfWeek> FreeDayOfWeek { get; } = new List<DayOfWeek> { DayOfWeek.Saturday, DayOfWeek.Sunday };
        public static List<DateTime> FreeDayDate { get; } = new List<DateTime>();

        /// <summary>Den je pracovní (pro uzel s danými přerušeními).</summary>
        public static bool IsWorkDay(DateTime den, IEnumerable<Termination> preruseni)
        {
            den = den.Date;
            if (FreeDayOfWeek.Contains(den.DayOfWeek)) return false;
            if (FreeDayDate.Contains(den)) return false;
            return preruseni == null || !preruseni.Any(t => t != null && t.Obsahuje(den));
        }

        /// <summary>První pracovní den od data (včetně).</summary>
        public static DateTime GetNextWorkDay(DateTime datum, IEnumerable<Termination> preruseni)
        {
            DateTime den = datum.Date;
            for (int i = 0; i < 3660 && !IsWorkDay(den, preruseni); i++) den = den.AddDays(1);
            return den;
        }

        /// <summary>Poslední pracovní den do data (včetně).</summary>
        public static DateTime GetPreviewWorkDay(DateTime datum, IEnumerable<Termination> preruseni)
        {
            DateTime den = datum.Date;
            for (int i = 0; i < 3660 && !IsWorkDay(den, preruseni); i++) den = den.AddDays(-1);
            return den;
        }

        /// <summary>
        /// Den dokončení: zahájení plus trvání v pracovních dnech, zahájení se počítá jako první den
        /// (trvání 1 skončí v den zahájení, je-li pracovní). Trvání 0 a menší (milník) vrací zahájení.
        /// </summary>
        public static DateTime GetEnding(DateTime zahajeni, int trvani, IEnumerable<Termination> preruseni)
        {
            if (trvani <= 0) return zahajeni;
            DateTime den = GetNextWorkDay(zahajeni, preruseni);
            for (int i = 1; i < trvani; i++) den = GetNextWorkDay(den.AddDays(1), preruseni);
            return den;
        }

        /// <summary>Den zahájení: dokončení minus trvání v pracovních dnech (zrcadlo <see cref="GetEnding"/>).</summary>
        public static DateTime GetBeginning(DateTime dokonceni, int trvani, IEnumerable<Termination> preruseni)
        {
            if (trvani <= 0) return dokonceni;
            DateTime den = GetPreviewWorkDay(dokonceni, preruseni);
            for (int i = 1; i < trvani; i++) den = GetPreviewWorkDay(den.AddDays(-1), preruseni);
            return den;
        }

        /// <summary>Počet pracovních dnů od zahájení do dokončení (obojí včetně).</summary>
        public static int GetDuration(DateTime zahajeni, DateTime dokonceni, IEnumerable<Termination> preruseni)
        {
            int pocet = 0;
            for (DateTime den = zahajeni.Date; den <= dokonceni.Date; den = den.AddDays(1))
                if (IsWorkDay(den, preruseni)) pocet++;
            return pocet;
        }

        /// <summary>Datum posunuté o daný počet pracovních dnů (po pracovních dnech, záporný počet zpět).</summary>
        public static DateTime AddWorkDays(DateTime datum, int dny, IEnumerable<Termination> preruseni)
        {
            DateTime den = datum.Date;
            int krok = dny < 0 ? -1 : 1;
            for (int i = 0; i < Math.Abs(dny); i++)
            {
                den = den.AddDays(krok);
                den = krok > 0 ? GetNextWorkDay(den, preruseni) : GetPreviewWorkDay(den, preruseni);
            }
            return den;
        }
    }
}
