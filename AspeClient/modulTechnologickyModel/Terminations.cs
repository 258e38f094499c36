/*
 * Works out which calendar days are non-working from a set of interruption rules, and groups those
 * days into runs. TerminationsClass fetches its rules from TerminationsManager for its Parent node
 * the first time it needs them. It keeps a contiguous date range it has already examined and
 * widens that range one day at a time when asked about days outside it, recording each non-working
 * day with the rule that caused it. Any newly found non-working day drops the cached runs, so they
 * are rebuilt on the next read. Replacing the manager's linkages resets the shared global
 * instance, and the small validators return the given message on a failed comparison and null
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfAspeControls;
using DecimalEx = AspeServer.Interface.SharedDTO.DecimalEx;
using WpfAspeControls.GanttChart;

namespace modulTechnologickyModel
{
    /// <summary>
    /// Caches, per node, the non-working days found so far; with a null Parent it uses only the
    /// global variant rules.
    /// </summary>
    public class TerminationsClass
    {
        public Node Parent { get; set; }

        /// <summary>
        /// Keys are midnight dates, and each value is the codebook entry of the first rule that
        /// made that day non-working; only days inside startDate..endDate have been checked.
        /// </summary>
        private SortedDictionary<DateTime, Ciselnik_Preruseni_Det_Dto> nonWorkingDays = new SortedDictionary<DateTime, Ciselnik_Preruseni_Det_Dto>();
        public SortedDictionary<DateTime, Ciselnik_Preruseni_Det_Dto> NonWorkingDays
        {
            get
            {
                return nonWorkingDays;
            }
        }
        /// <summary>
        /// Both bounds at MinValue mean nothing has been examined yet; once set, every day from
        /// startDate to endDate inclusive has been checked exactly once.
        /// </summary>
        private DateTime startDate = DateTime.MinValue;
        private DateTime endDate = DateTime.MinValue;

        /// <summary>
        /// Filled on first read and reset to null by Clear, so rule changes only take effect after
        /// Clear.
        /// </summary>
        private ObservableCollection<TerminationItem> terminations;
        private ObservableCollection<TerminationItem> Terminations
        {
            get
            {
                if (terminations == null)
                    terminations = TerminationsManager.GetTerminationItems(Parent);
                return terminations;
            }
        }

        /// <summary>
        /// Null means the runs must be rebuilt; it stays null when Parent is null.
        /// </summary>
        private ObservableCollection<TerminationStruct> termiantionsSections;
        public ObservableCollection<TerminationStruct> TermiantionsSections
        {
            get
            {
                if (termiantionsSections == null)
                {
                    if (this.Parent != null)
                    {
                        // Seeds the examined range only when nothing has been examined yet: the
                        // first call fixes the range at Parent.Start and the second walks day by
                        // day up to Parent.End. A range that is already started is not widened
                        // here, so only days already checked can appear in the runs.
                        if (nonWorkingDays.Count == 0 && this.Terminations.Count > 0 && startDate == DateTime.MinValue && endDate == DateTime.MinValue)
                        {
                            IsWorkingDay(this.Parent.Start);
                            IsWorkingDay(this.Parent.End);
                        }

                        termiantionsSections = new ObservableCollection<TerminationStruct>();

                        // A null TerminationInfo marks that no run has been opened yet.
                        TerminationStruct terminationStruct = new TerminationStruct() { Start = DateTime.MinValue, End = DateTime.MinValue, TerminationInfo = null };
                        // The dictionary is sorted, so the filtered days come out in ascending
                        // order, which the adjacency test below relies on.
                        var nonWorkingDaysToCompute = nonWorkingDays.Where(d => (d.Key.CompareTo(this.Parent.Start) >= 0 && d.Key.CompareTo(this.Parent.End) <= 0));
                        int count = nonWorkingDaysToCompute.Count();
                        int computed = 1;
                        foreach (KeyValuePair<DateTime, Ciselnik_Preruseni_Det_Dto> nonWorkingDayItem in nonWorkingDaysToCompute)
                        {
                            // The first day opens a run; with a single day in the span there is no
                            // later iteration to close it, so it is added at once.
                            if (terminationStruct.TerminationInfo == null)
                            {
                                terminationStruct.Start = nonWorkingDayItem.Key;
                                terminationStruct.End = nonWorkingDayItem.Key;
                                terminationStruct.TerminationInfo = nonWorkingDayItem.Value;

                                if (nonWorkingDaysToCompute.Count() == 1)
                                    termiantionsSections.Add(terminationStruct);

                                continue;
                            }
                            else
                            {
                                // A day extends the open run only if it is exactly one day after
                                // the run's end and was caused by an equal codebook entry;
                                // otherwise the open run is stored and a new one starts.
                                if ((nonWorkingDayItem.Key - terminationStruct.End).TotalDays == 1 && nonWorkingDayItem.Value.Equals(terminationStruct.TerminationInfo))
                                    terminationStruct.End = nonWorkingDayItem.Key;
                                else
                                {
                                    termiantionsSections.Add(terminationStruct);

                                    terminationStruct = new TerminationStruct();
                                    terminationStruct.Start = nonWorkingDayItem.Key;
                                    terminationStruct.End = nonWorkingDayItem.Key;
                                    terminationStruct.TerminationInfo = nonWorkingDayItem.Value;
                                }

                                // computed counts processed days, starting at 1 for the first.
                                // When it reaches count, the last day has been handled and the
                                // open run is stored. Example: days 5 and 6 (rule A) and day 8
                                // (rule A) give count 3; day 6 extends to 5–6, and day 8 stores
                                // 5–6, opens 8 and, with computed 3, stores 8.
                                if (++computed == count)
                                    termiantionsSections.Add(terminationStruct);
                            }
                        }
                    }
                }

                return termiantionsSections;
            }
        }

        /// <summary>
        /// Works on the date part only. The first call restarts the cache around the given day;
        /// later calls either look the day up or first extend the examined range to reach it.
        /// </summary>
        public bool IsWorkingDay(DateTime day)
        {
            Ciselnik_Preruseni_Det_Dto ciselnik = null;
            day = day.Date;

            // With either bound unset, the cache is emptied and the range collapses to this single
            // day.
            if (startDate == DateTime.MinValue || endDate == DateTime.MinValue)
            {
                nonWorkingDays.Clear();
                startDate = endDate = day;

                if (CheckDay_IsWorkingDay(day, out ciselnik))
                    return true;
                else
                {
                    nonWorkingDays.Add(day, ciselnik);

                    termiantionsSections = null;

                    return false;
                }
            }
            else if (day.CompareTo(startDate) < 0)
            {
                // Steps the lower bound back one day at a time until it equals day, checking each
                // newly covered day. Example: range 10..12 and day 7 checks 9, 8 and 7.
                while (day.CompareTo(startDate) != 0)
                {
                    startDate = startDate.AddDays(-1);

                    if (!CheckDay_IsWorkingDay(startDate, out ciselnik))
                    {
                        nonWorkingDays.Add(startDate, ciselnik);

                        termiantionsSections = null;
                    }
                }
            }
            else if (day.CompareTo(endDate) > 0)
            {
                while (day.CompareTo(endDate) != 0)
                {
                    endDate = endDate.AddDays(1);

                    if (!CheckDay_IsWorkingDay(endDate, out ciselnik))
                    {
                        nonWorkingDays.Add(endDate, ciselnik);

                        termiantionsSections = null;
                    }
                }
            }

            // Days inside the range are answered by lookup alone, without re-running the rules.
            return !nonWorkingDays.ContainsKey(day);
        }

        /// <summary>
        /// Treats start plus duration days (inclusive) as the rule's window, trimmed to the
        /// linkage's From/To dates. It returns false (non-working) only when day lies in the
        /// trimmed window. Callers pass Trvani − 1, so Den 5 with Trvani 3 covers days 5 through 7.
        /// </summary>
        private bool CheckDay_IsWorkingDay(DateTime day, DateTime start, int duration, TerminationLinkage term)
        {
            DateTime end = start.AddDays(duration);

            if (day.CompareTo(start) >= 0 && day.CompareTo(end) <= 0)
            {
                if (term.From != null && start.CompareTo(term.From) < 0)
                    start = term.From.Value.Date;
                if (term.To != null && end.CompareTo(term.To) > 0)
                    end = term.To.Value.Date;

                if (day.CompareTo(start) < 0 || day.CompareTo(end) > 0)
                    return true;
                else
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Same window test as above, but with an explicit end date instead of a day count.
        /// </summary>
        private bool CheckDay_IsWorkingDay(DateTime day, DateTime start, DateTime end, TerminationLinkage term)
        {
            if (day.CompareTo(start) >= 0 && day.CompareTo(end) <= 0)
            {
                if (term.From != null && start.CompareTo(term.From) < 0)
                    start = term.From.Value.Date;
                if (term.To != null && end.CompareTo(term.To) > 0)
                    end = term.To.Value.Date;

                if (day.CompareTo(start) < 0 || day.CompareTo(end) > 0)
                    return true;
                else
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Weekdays are numbered 1 = Monday to 7 = Sunday, and the result wraps modulo 7 onto
        /// DayOfWeek where Sunday is 0. Example: weekday 6 with duration 2 gives 7 % 7 = 0, Sunday.
        /// </summary>
        private DayOfWeek EndWeekDay(int weekday, int duration)
        {
            return (DayOfWeek)((weekday + duration - 1) % 7);
        }

        /// <summary>
        /// Requires weekDay to have a value. It reports whether day falls in the block of
        /// weekDayDuration consecutive weekdays starting at weekDay.
        /// </summary>
        private bool IsNonWorkingWeekday(DateTime day, int? weekDay, int weekDayDuration)
        {
            DayOfWeek start = DayOfWeek.Sunday, end = DayOfWeek.Sunday;

            end = EndWeekDay(weekDay.Value, weekDayDuration);
            // Maps 7 to DayOfWeek.Sunday; 1 to 6 already match DayOfWeek values.
            start = (DayOfWeek)(weekDay == 7 ? 0 : weekDay.Value);

            // The second clause handles blocks that wrap past Sunday. Example: Saturday for 2 days
            // gives start 6 and end 0, so Saturday (6) and Sunday (0) match.
            if ((start <= end && start <= day.DayOfWeek && day.DayOfWeek <= end) ||
                (start > end && (start <= day.DayOfWeek || day.DayOfWeek <= end)))
                return true;

            return false;
        }

        /// <summary>
        /// Used for month or year rules. An optional weekday block narrows the rule, and the date
        /// window is then trimmed by the linkage's From/To as in the other overloads.
        /// </summary>
        private bool CheckDay_IsWorkingDayWeekday(DateTime day, int? weekDay, int weekDayDuration, DateTime start, DateTime end, TerminationLinkage term)
        {
            // A day outside the weekday block is working whatever the date window says.
            if (weekDay != null)
            {
                if (!IsNonWorkingWeekday(day, weekDay, weekDayDuration))
                    return true;
            }

            if (day.CompareTo(start) >= 0 && day.CompareTo(end) <= 0)
            {
                if (term.From != null && start.CompareTo(term.From) < 0)
                    start = term.From.Value.Date;
                if (term.To != null && end.CompareTo(term.To) > 0)
                    end = term.To.Value.Date;

                if (day.CompareTo(start) < 0 || day.CompareTo(end) > 0)
                    return true;
                else
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Tries the rules in collection order and stops at the first enabled rule that matches. It
        /// then returns false with ciselnik set to that rule's codebook entry. When no rule
        /// matches, it returns true, and ciselnik is left holding the last rule inspected, so
        /// callers use it only on false.
        /// </summary>
        private bool CheckDay_IsWorkingDay(DateTime day, out Ciselnik_Preruseni_Det_Dto ciselnik)
        {
            ciselnik = null;

            // Order matters: it decides which codebook entry gets recorded and therefore how runs
            // split, so it follows the ordering built in GetTerminationItems.
            foreach (TerminationItem item in Terminations)
            {
                ciselnik = item.Ciselnik;

                var term = item.Termination;
                // The branches are tried in order: Den (a single date window), then Mesic (whole
                // month), then Rok (whole year), then WeekDay alone (every week).
                if (!term.Disable)
                {
                    if (ciselnik.Den != null)
                    {
                        // A missing Rok or Mesic is taken from the checked day, so such an entry
                        // repeats every year or month. An entry whose Den does not exist in that
                        // month does not apply to it.
                        int y = ciselnik.Rok ?? day.Year, m = ciselnik.Mesic ?? day.Month;
                        if (ciselnik.Den.Value > DateTime.DaysInMonth(y, m))
                            continue;
                        DateTime d = new DateTime(y, m, ciselnik.Den.Value);

                        // Here Trvani counts days including the first, hence the minus one; in the
                        // month, year and weekday branches it is instead the length of the weekday
                        // block.
                        if (!CheckDay_IsWorkingDay(day, d, (ciselnik.Trvani - 1), term))
                            return false;
                    }
                    else if (ciselnik.Mesic != null)
                    {
                        // A missing Rok makes the month rule repeat every year; the window runs
                        // from the 1st to the last day of that month.
                        DateTime s = new DateTime((ciselnik.Rok ?? day.Year), ciselnik.Mesic.Value, 1);
                        DateTime e = s.AddMonths(1).AddDays(-1);

                        if (!CheckDay_IsWorkingDayWeekday(day, ciselnik.WeekDay, ciselnik.Trvani, s, e, term))
                            return false;
                    }
                    else if (ciselnik.Rok != null)
                    {
                        // The whole calendar year, from 1 January to 31 December.
                        DateTime s = new DateTime(ciselnik.Rok.Value, 1, 1);
                        DateTime e = s.AddYears(1).AddDays(-1);

                        if (!CheckDay_IsWorkingDayWeekday(day, ciselnik.WeekDay, ciselnik.Trvani, s, e, term))
                            return false;
                    }
                    else if (ciselnik.WeekDay != null && IsNonWorkingWeekday(day, ciselnik.WeekDay, ciselnik.Trvani))
                    {
                        // A weekly rule with no other date part applies across all time, limited
                        // only by the linkage's From/To dates.
                        DateTime s = DateTime.MinValue;
                        DateTime e = DateTime.MaxValue;
                        if (term.From != null && s.CompareTo(term.From) < 0)
                            s = term.From.Value.Date;
                        if (term.To != null && e.CompareTo(term.To) > 0)
                            e = term.To.Value.Date;

                        if (day.CompareTo(s) >= 0 && day.CompareTo(e) <= 0)
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Also drops the cached rule list, so the next check re-reads the rules from
        /// TerminationsManager.
        /// </summary>
        public void Clear()
        {
            startDate = endDate = DateTime.MinValue;
            terminations = null;
            nonWorkingDays.Clear();
            ClearTerminationsSections();
        }

        public void ClearTerminationsSections()
        {
            termiantionsSections = null;
        }

        /// <summary>
        /// Makes sure the examined range stays contiguous through day before testing day itself,
        /// and records day only if a rule makes it non-working.
        /// </summary>
        public void AddNonWorkingDay(DateTime day)
        {
            day = day.Date;
            if (startDate == DateTime.MinValue && endDate == DateTime.MinValue)
            {
                startDate = day;
                endDate = day;
            }
            else
            {
                // Fills the gap below the old start up to the day after the new one, then moves
                // the bound. Example: range 10..12 and day 7 checks 9 and 8 through IsWorkingDay,
                // sets start to 7, and day 7 is tested below.
                if (startDate.CompareTo(day) > 0)
                {
                    IsWorkingDay(day.AddDays(1));
                    startDate = day;
                }
                if (endDate.CompareTo(day) < 0)
                {
                    IsWorkingDay(day.AddDays(-1));
                    endDate = day;
                }
            }

            // The new bound day itself is checked here rather than in the gap filling, so it is
            // not evaluated twice.
            Ciselnik_Preruseni_Det_Dto ciselnik = null;
            if (CheckDay_IsWorkingDay(day, out ciselnik))
                return;

            nonWorkingDays.Add(day, ciselnik);

            termiantionsSections = null;
        }
    }

    public static class TerminationsManager
    {
        private static int newKod = -1;
        /// <summary>
        /// Each read returns the current value and then decrements it, giving −1, −2, −3 and so on.
        /// </summary>
        public static int NewKod
        {
            get
            {
                return newKod--;
            }
        }

        private static ObservableCollection<TerminationLinkage> allTerminations = null;
        /// <summary>
        /// The assigned value is ignored; any assignment empties the global cache, but only once
        /// linkages have been loaded.
        /// </summary>
        public static bool Changed
        {
            set
            {
                if (allTerminations != null)
                    GlobalTerminations.Clear();
            }
        }
        public static ObservableCollection<TerminationLinkage> AllTerminations
        {
            get
            {
                return allTerminations;
            }

            // Setting new linkages invalidates the global instance's cached days through Changed.
            set
            {
                allTerminations = value;

                Changed = true;
            }
        }

        private static ObservableCollection<Ciselnik_Preruseni_Det_Dto> ciselnikPreruseni = null;
        public static ObservableCollection<Ciselnik_Preruseni_Det_Dto> CiselnikPreruseni
        {
            get
            {
                return ciselnikPreruseni;
            }

            set
            {
                ciselnikPreruseni = value;
            }
        }

        /// <summary>
        /// Returns null when no linkages are loaded. Otherwise it returns a new collection joined
        /// to the codebook, so later changes to the source collections do not reach it.
        /// </summary>
        public static ObservableCollection<TerminationItem> GetTerminationItems(Node node)
        {
            if (allTerminations == null)
                return null;

            IEnumerable<TerminationItem> c;
            if (node == null)
            {
                // Global defaults are the linkages marked as variant that have no node and no
                // KeepEnd value.
                c = from t in allTerminations
                    join ciselnik in CiselnikPreruseni on t.TerminationKod equals ciselnik.Kod
                    where t.Varianta == true && !t.Node.HasValue && !t.KeepEnd.HasValue
                    select new TerminationItem() { Ciselnik = ciselnik, Termination = t };
            }
            else
            {
                // Node-specific linkages for this node take precedence: a global linkage is kept
                // only when no node linkage has the same TerminationKod.
                List<TerminationLinkage> temp = allTerminations.Where(t => t.Node == node.Kod && t.Node != null).ToList();

                // Sorting by Varianta places false before true, so non-variant linkages are tried
                // first when a day is checked.
                if (CiselnikPreruseni != null)
                    c = from t in allTerminations.Where(t => !temp.Select(r => r.TerminationKod).Contains(t.TerminationKod) && t.Node == null).Union(temp)
                        join ciselnik in CiselnikPreruseni on t.TerminationKod equals ciselnik.Kod
                        orderby t.Varianta
                        select new TerminationItem() { Ciselnik = ciselnik, Termination = t };
                else
                    c = new ObservableCollection<TerminationItem>();
            }

            return new ObservableCollection<TerminationItem>(c);
        }

        private static TerminationsClass globalTerminations = null;
        /// <summary>
        /// Created on first read with a null Parent, so it checks days against the global variant
        /// rules only.
        /// </summary>
        public static TerminationsClass GlobalTerminations
        {
            get
            {
                if (globalTerminations == null)
                    globalTerminations = new TerminationsClass();

                return globalTerminations;
            }
        }
    }

    public static class DateTimeCompareValidator
    {
        /// <summary>
        /// Passes (returns null) when either date is null or comparetype is unrecognised;
        /// comparisons use only the date part, with value on the left.
        /// </summary>
        public static string Validate(DateTime? value, string message, string comparetype, DateTime? value2)
        {
            if (value != null && value2 != null)
            {
                switch (comparetype)
                {
                    case "Equal":
                        if (value.Value.Date != value2.Value.Date)
                            return message;
                        break;
                    case "LowerOrEqual":
                        if (value.Value.Date > value2.Value.Date)
                            return message;
                        break;
                    case "GreaterOrEqual":
                        if (value.Value.Date < value2.Value.Date)
                            return message;
                        break;
                    case "MonthYearGreaterOrEqual":
                        // Folds year and month into one number, so year 10 month 3 gives 123 and
                        // year 10 month 4 gives 124, and the day is ignored.
                        int i = (value.Value.Date.Year * 12) + value.Value.Date.Month;
                        int j = (value2.Value.Date.Year * 12) + value2.Value.Date.Month;
                        if (i < j)
                            return message;
                        break;
                    case "MonthYearLowerOrEqual":
                        int i1 = (value.Value.Date.Year * 12) + value.Value.Date.Month;
                        int j1 = (value2.Value.Date.Year * 12) + value2.Value.Date.Month;
                        if (i1 > j1)
                            return message;
                        break;
                }
            }
            return null;
        }
    }

    public static class StringToIntCompareValidator
    {
        /// <summary>
        /// A null string passes, but a non-null string that does not parse as an int fails. An
        /// unrecognised comparetype passes once the string parses.
        /// </summary>
        public static string Validate(string value, string message, string comparetype, int value2)
        {
            if (value != null)
            {
                int cislo = 0;
                if (int.TryParse(value, out cislo))
                {
                    switch (comparetype)
                    {
                        case "LowerOrEqual":
                            if (cislo > value2)
                                return message;
                            break;
                        case "GreaterOrEqual":
                            if (cislo < value2)
                                return message;
                            break;
                    }
                }
                else
                    return message;
            }
            return null;
        }
    }

    public static class ObjectIsNullValidator
    {
        public static string Validate(object value, string message)
        {
            if (value == null)
                return message;
            return null;
        }
    }

    public static class DecimalExCompareValidator
    {
        /// <summary>
        /// The test is written with value2 on the left: LowerOrEqual requires value2 ≤ value, the
        /// reverse of the date validator. Either value being null, or an unknown comparetype,
        /// passes.
        /// </summary>
        public static string Validate(DecimalEx value, string message, string comparetype, DecimalEx value2)
        {
            if (value != null && value2 != null)
            {
                switch (comparetype)
                {
                    case "LowerOrEqual":
                        if (value2.Value > value.Value)
                            return message;
                        break;
                    case "GreaterOrEqual":
                        if (value2.Value < value.Value)
                            return message;
                        break;
                    case "Lower":
                        if (value2.Value >= value.Value)
                            return message;
                        break;
                    case "Greater":
                        if (value2.Value <= value.Value)
                            return message;
                        break;
                    case "Equal":
                        if (value2.Value != value.Value)
                            return message;
                        break;
                    case "NotEqual":
                        if (value2.Value == value.Value)
                            return message;
                        break;
                }
            }
            return null;
        }
    }

    public static class IntegerCompareValidator
    {
        /// <summary>
        /// As with the decimal validator, value2 is the left operand: Greater requires value2 &gt;
        /// value, and an unknown comparetype passes.
        /// </summary>
        public static string Validate(int value, string message, string comparetype, int value2)
        {
            switch (comparetype)
            {
                case "LowerOrEqual":
                    if (value2 > value)
                        return message;
                    break;
                case "GreaterOrEqual":
                    if (value2 < value)
                        return message;
                    break;
                case "Lower":
                    if (value2 >= value)
                        return message;
                    break;
                case "Greater":
                    if (value2 <= value)
                        return message;
                    break;
                case "Equal":
                    if (value2 != value)
                        return message;
                    break;
                case "NotEqual":
                    if (value2 == value)
                        return message;
                    break;
            }
            return null;
        }
    }
}
