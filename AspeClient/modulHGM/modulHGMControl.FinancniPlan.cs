/*
 * Builds a financial-plan tree from server rows and writes the edited monthly amounts back.
 * nactidataFPCallback puts the row marked "AK" at the root and attaches the other rows to their
 * parents by code. It fills the monthly values of leaf rows, widens parent dates to cover their
 * leaves, and sums child months into parents from the bottom up with SectiCeny before SetridStrom
 * orders the tree. PrazdnyRozpocet supplies zero-valued month keys for leaf breakdowns. UlozFP
 * flattens every row's upper-line values into FPRozpis_dto records and passes them, with
 * _rozpisSmazList, to modulHarmonogram.UlozFP. Amounts are divided by fZaokrouhleniCeny on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using WpfAspeControls.FinPlan.FinancniPlan;
using AspeServer.Interface.SharedDTO;
using AspeClient.Tools;
using System.Collections.ObjectModel;
using AspeClient.Views;
using AspeClient.modulDMS;
using System.Data;

using System.Windows.Input;

namespace AspeClient.modulHGM
{
    public partial class modulHGMControl : AspeControl, AspeClient.Tools.IAspeModul
    {
        /// <summary>
        /// Returns IsTrue false with a null Result when Radky is empty or has no "AK" row.
        /// Otherwise IsTrue says whether no leaf row took its plan from explicit Rozpis amounts.
        /// </summary>
        private AspeServer.Interface.SharedDTO.DataFP_dto nactidataFPCallback(AspeServer.Interface.SharedDTO.FinPlanData arg)
        {
            ObservableCollection<IGridTreeRow> result = new ObservableCollection<IGridTreeRow>();
            if (arg.Radky == null || arg.Radky.Count == 0)
                return new DataFP_dto { Result = null, IsTrue = false };

            // Použití LINQ pro hledání prvního prvku
            GridTreeRow_dto item = arg.Radky.FirstOrDefault(p => p.STAV_AKCE == "AK");
            if (item == null)
                return new DataFP_dto { Result = null, IsTrue = false };

            // Mapování "AK" - akce
            GridTreeRow newGTR = new GridTreeRow
            {
                Data = item,
                FZaokrouhleniCeny = fZaokrouhleniCeny,
                SpodniRadek = new Dictionary<DateTime, DecimalEx>(),
                VrchniRadek = new Dictionary<DateTime, DecimalEx>(),
                VrchniRadekSmlouva = new Dictionary<DateTime, bool>(),
                Children = new ObservableCollection<IGridTreeRow>(),
                BunkaKeependParovani = new Dictionary<DateTime, bool?>(),
                Zahajeni = item.Zahajeni,
                Dokonceni = item.Dokonceni,
                Visible = true,
                Nazev = item.Nazev,
                Znacka = item.Znacka
            };
            // The action row's CenaSmlouva is zeroed.
            newGTR.Data.CenaSmlouva = 0;
            result.Add(newGTR);

            bool isTrue = true;

            // Použití LINQ pro filtrování a projekci
            var filteredItems = arg.Radky.Where(p => p.STAV_AKCE != "AK");
            // Rows are attached only when their parent is already in result, so Radky must list a
            // parent before its children. Rows that find no parent are left out of the tree.
            foreach (var item2 in filteredItems)
            {
                var newGTR2 = new GridTreeRow
                {
                    Data = item2,
                    FZaokrouhleniCeny = fZaokrouhleniCeny,
                    SpodniRadek = new Dictionary<DateTime, DecimalEx>(),
                    VrchniRadek = new Dictionary<DateTime, DecimalEx>(),
                    VrchniRadekSmlouva = new Dictionary<DateTime, bool>(),
                    BunkaKeependParovani = new Dictionary<DateTime, bool?>(),
                    Children = new ObservableCollection<IGridTreeRow>(),
                    STAV_AKCE = item2.STAV_AKCE
                };
                // This count is zero only when no row in Radky has this row as its parent
                // (K_Rstrom), so monthly values are filled only for leaf rows; the parents get
                // the sums of their children below.
                if (arg.Radky.Where(p => p.K_Rstrom == item2.KodRStrom).Count() == 0)
                {
                    // Only breakdown entries that carry a planned Cena are used here. The actual
                    // amounts (CenaReal) are read separately below.
                    var pom1 = arg.Rozpis.Where(p => p.K_Rstrom == item2.KodRStrom && p.Cena != null);
                    if (pom1.Count() > 0)
                    {
                        // Starts from zero placeholders for every month of the row's span, so
                        // months without a breakdown entry still show 0.
                        newGTR2.VrchniRadek = PrazdnyRozpocet(newGTR2.Zahajeni, newGTR2.Dokonceni);
                        foreach (var item3 in pom1)
                        {
                            // Drops the empty placeholder of the breakdown row's month and year,
                            // so the amount can be added without a duplicate key.
                            foreach (var dc in newGTR2.VrchniRadek.Where(x => x.Key.Month == item3.Mesic && x.Key.Year == item3.Rok).ToList())
                            {
                                newGTR2.VrchniRadek.Remove(dc.Key);
                            }
                            // Breakdown amounts are keyed on the 1st of their month, except in the
                            // row's finish month, where the key is that month's last day.
                            var datum = new DateTime(item3.Rok,item3.Mesic, item3.Mesic == item2.Dokonceni.Month && item3.Rok == item2.Dokonceni.Year ? DateTime.DaysInMonth(item3.Rok,item3.Mesic) : 1);
                            // Amounts are divided by the rounding factor and shown with 0
                            // decimals. A factor of 0 means no scaling and 2 decimals; for example
                            // 1500000 with factor 1000 becomes 1500.
                            newGTR2.VrchniRadek.Add(datum, new DecimalEx(item3.Cena.Value / (fZaokrouhleniCeny == 0 ? 1 : fZaokrouhleniCeny), fZaokrouhleniCeny == 0 ? 2 : 0));
                        }
                        // A single leaf with explicit amounts makes the returned IsTrue false.
                        isTrue = false;
                    }
                    else
                    {
                        // Without breakdown amounts, the upper line comes from
                        // Price.LinearniRozpocet over the row's dates, using the same scaling and
                        // decimals as above.
                        newGTR2.VrchniRadek = WpfAspeControls.FinPlan.FinancniPlan.Price.LinearniRozpocet(newGTR2.Zahajeni, newGTR2.Dokonceni, newGTR2.Data.Cena / (fZaokrouhleniCeny == 0 ? 1 : fZaokrouhleniCeny), fZaokrouhleniCeny == 0 ? 2 : 0);
                    }

                    var pom2 = arg.Rozpis.Where(p => p.K_Rstrom == item2.KodRStrom && p.CenaReal != null);
                     if (pom2.Count() > 0)
                     {
                        foreach (var item3 in pom2)
                        {
                            // Actual amounts are always keyed on the 1st of the month. Two
                            // CenaReal entries for the same row and month would make Add throw.
                            var datum = new DateTime(item3.Rok, item3.Mesic, 1);
                            newGTR2.SpodniRadek.Add(datum, new DecimalEx(item3.CenaReal.Value / (fZaokrouhleniCeny == 0 ? 1 : fZaokrouhleniCeny), fZaokrouhleniCeny == 0 ? 2 : 0));
                        }
                    }
                }

                // Najdi existující řádek v `result`
                var existingRow = result.FirstOrDefault(p =>
                    (p.KodRStrom == item2.KodRStrom && p.K_Rstrom == item2.K_Rstrom) ||
                    (p.KodRStrom == item2.K_Rstrom)
                );

                // The first row in result whose code matches wins. The new row becomes its child
                // and also joins the flat result list that the later date and summing passes read.
                if (existingRow != null)
                {
                    newGTR2.Parent = existingRow;
                    existingRow.Children.Add(newGTR2);

                    result.Add(newGTR2);
                }
            }


            // The summing range is widened to the earliest and latest Mesic_stavu in Rozpis, so
            // breakdown months outside the action's dates still get totals. Without Rozpis, the
            // action's own dates are used.
            DateTime maxDate = arg.Rozpis == null || arg.Rozpis.Count < 1 ? newGTR.Dokonceni : arg.Rozpis.Max(p => p.Mesic_stavu);
            DateTime minDate = arg.Rozpis == null || arg.Rozpis.Count < 1 ? newGTR.Zahajeni : arg.Rozpis.Min(p => p.Mesic_stavu);

            // Clears the dates of every coded row with children before the parent walk, so that
            // the comparisons against the default DateTime below act as "not set yet" markers.
            foreach (var row in result.Where(p => p.KodRStrom != 0 && p.HasChildren))
            {
                row.Zahajeni = new DateTime();
                row.Dokonceni = new DateTime();
            }

            // Only coded leaf rows push their dates upward, so a parent's span ends up as the
            // union of all its descendant leaves.
            foreach (var row in result.Where(p => p.KodRStrom != 0 && !p.HasChildren))
            {
                // Widens each ancestor to cover the leaf row's dates, taking the earliest start and
                // the latest finish.
                for (IGridTreeRow rowx = row.Parent; rowx != null; rowx = rowx.Parent)
                {
                    if (rowx.Zahajeni == new DateTime()) rowx.Zahajeni = row.Zahajeni;
                    if (rowx.Dokonceni == new DateTime()) rowx.Dokonceni = row.Dokonceni;
                    if (rowx.Zahajeni > row.Zahajeni) rowx.Zahajeni = row.Zahajeni;
                    if (rowx.Dokonceni < row.Dokonceni) rowx.Dokonceni = row.Dokonceni;
                }
            }

            // The action row takes the earliest start and latest finish of its direct children,
            // which by now already hold the widened dates.
            if (newGTR.HasChildren)
            {
                newGTR.Zahajeni = newGTR.Children.Min(p => p.Zahajeni);
                newGTR.Dokonceni = newGTR.Children.Max(p => p.Dokonceni);
            }
            // Sums from the deepest level upward, so each parent adds children that already hold
            // their own totals. This covers five levels below the action. The range passed is the
            // union of the action's dates and the Rozpis range.
            foreach (var row1 in result.Where(p => p.STAV_AKCE == "AK"))
            {
                foreach (var row2 in row1.Children)
                {
                    foreach (var row3 in row2.Children)
                    {
                        foreach (var row4 in row3.Children)
                        {
                            foreach (var row5 in row4.Children)
                            {
                                SectiCeny(row5, newGTR.Zahajeni > minDate ? minDate : newGTR.Zahajeni, newGTR.Dokonceni < maxDate ? maxDate : newGTR.Dokonceni);
                            }

                            SectiCeny(row4, newGTR.Zahajeni > minDate ? minDate : newGTR.Zahajeni, newGTR.Dokonceni < maxDate ? maxDate : newGTR.Dokonceni);
                        }

                        SectiCeny(row3, newGTR.Zahajeni > minDate ? minDate : newGTR.Zahajeni, newGTR.Dokonceni < maxDate ? maxDate : newGTR.Dokonceni);
                    }

                    SectiCeny(row2, newGTR.Zahajeni > minDate ? minDate : newGTR.Zahajeni, newGTR.Dokonceni < maxDate ? maxDate : newGTR.Dokonceni);
                }

                SectiCeny(row1, newGTR.Zahajeni > minDate ? minDate : newGTR.Zahajeni, newGTR.Dokonceni < maxDate ? maxDate : newGTR.Dokonceni);
            }
            // Sorting runs after summing, so it only reorders rows and leaves the totals
            // unchanged.
            SetridStrom(newGTR);
            return new DataFP_dto { Result = newGTR, IsTrue = isTrue };
        }

        /// <summary>
        /// Recursively replaces each node's Children with a copy ordered by Znacka. OrderBy is
        /// stable, so rows with equal Znacka keep their previous order.
        /// </summary>
        private void SetridStrom(IGridTreeRow node)
        {
            if (node != null)
            {
                node.Children = new ObservableCollection<IGridTreeRow>(node.Children.OrderBy(p => p.Znacka).ToList());

                if (node.HasChildren)
                {
                    foreach (var item in node.Children)
                    {
                        SetridStrom(item);
                    }
                }
            }
        }
        /// <summary>
        /// For each month from firstDay to the end of lastDay's month, adds the children's upper
        /// and lower values for that month into the same month of it. A month gets an entry only
        /// when at least one child has a value for it.
        /// </summary>
        private void SectiCeny(IGridTreeRow it, DateTime firstDay, DateTime lastDay)
        {
            DateTime pom = firstDay;
            // The loop runs to the end of lastDay's month, so the last month is still visited when
            // pom's day is later than lastDay's day.
            DateTime datePom2 = new DateTime(lastDay.Year, lastDay.Month, DateTime.DaysInMonth(lastDay.Year, lastDay.Month));
            while (pom <= datePom2)
            {
                Decimal itemsOut = default(Decimal);
                Decimal itemsIn = default(Decimal);

                Boolean naplneno = false;
                Boolean naplnenoIn = false;

                // Matches by year and month only, so child keys on different days of the same
                // month are summed together.
                foreach (var item in it.Children)
                {
                    var ddr = item.VrchniRadek.Where(x => x.Key.Year == pom.Year && x.Key.Month == pom.Month).ToList();
                    if (ddr.Count() > 0)
                    {
                        itemsOut += ddr.Sum(p => p.Value.Value);
                        naplneno = true;
                    }
                    var ddir = item.SpodniRadek.Where(x => x.Key.Year == pom.Year && x.Key.Month == pom.Month).ToList();
                    if (ddir.Count() > 0)
                    {
                        itemsIn += ddir.Sum(p => p.Value.Value);
                        naplnenoIn = true;
                    }
                }

                // The parent's key is the 1st of the month, raised to firstDay in the first month.
                // For example, a range starting on the 15th keys its first month on the 15th and
                // the later months on the 1st.
                DateTime pom3 = new DateTime(pom.Year, pom.Month, 1);
                if (pom3.CompareTo(firstDay) < 0)
                {
                    pom3 = new DateTime(firstDay.Year, firstDay.Month, firstDay.Day);
                }
                if (pom3.CompareTo(lastDay) > 0)
                {
                    pom3 = new DateTime(lastDay.Year, lastDay.Month, lastDay.Day);
                }
                // When the parent already has a value for that key (from its own plan or an
                // earlier pass), the children's sum is added to it instead of replacing it.
                if (naplneno == true && it.VrchniRadek.ContainsKey(pom3) == false)
                {
                    it.VrchniRadek.Add(pom3, new DecimalEx(itemsOut, fZaokrouhleniCeny == 0 ? 2 : 0));
                }
                else if (naplneno == true)
                {
                    it.VrchniRadek[pom3].Value += itemsOut;
                }
                if (naplnenoIn == true && it.SpodniRadek.ContainsKey(pom3) == false)
                {
                    it.SpodniRadek.Add(pom3, new DecimalEx(itemsIn, fZaokrouhleniCeny == 0 ? 2 : 0));
                }
                else if (naplnenoIn == true)
                {
                    it.SpodniRadek[pom3].Value += itemsIn;
                }
                pom = pom.AddMonths(1);
            }
        }

        /// <summary>
        /// Returns one zero-valued entry with 2 decimals per calendar month from zahajeni to
        /// dokonceni. Each key is the 1st of the month, clamped into the range. For example, a
        /// start on the 20th with a finish two months later gives keys on the 20th, then the 1st,
        /// then the 1st. If zahajeni is after dokonceni's month, the result is empty.
        /// </summary>
        public static Dictionary<DateTime, DecimalEx> PrazdnyRozpocet(DateTime zahajeni, DateTime dokonceni)
        {
            Dictionary<DateTime, DecimalEx> result = new Dictionary<DateTime, DecimalEx>();
            DateTime zahajeni_mesic = new DateTime(dokonceni.Year, dokonceni.Month, DateTime.DaysInMonth(dokonceni.Year, dokonceni.Month));
            for (DateTime i = zahajeni; i <= zahajeni_mesic; i = i.AddMonths(1))
            {
                DateTime zacatek = new DateTime(i.Year, i.Month, 1);
                if (zacatek.CompareTo(zahajeni) < 0)
                {
                    zacatek = new DateTime(zahajeni.Year, zahajeni.Month, zahajeni.Day);
                }
                if (zacatek.CompareTo(dokonceni) > 0)
                {
                    zacatek = new DateTime(dokonceni.Year, dokonceni.Month, dokonceni.Day);
                }
                result.Add(zacatek, new DecimalEx(0m, 2));
            }

            return result;
        }

        /// <summary>
        /// Does nothing unless _saveRequired is set.
        /// </summary>
        public void UlozFP()
        {
            if (!_saveRequired)
            {
                return;
            }
            try
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // Every row in cinnosti is saved, parents and the action included. The day of each
                // key is dropped, leaving only the month and year.
                ObservableCollection<IGridTreeRow> datol = finPlanControl.cinnosti;

                List<FPRozpis_dto> rozpis = new List<FPRozpis_dto>();
                foreach (var item in datol)
                {
                    foreach (KeyValuePair<DateTime, DecimalEx> item2 in item.VrchniRadek)
                    {
                        // Only a factor of 1000 is multiplied back. Other factors save the amount
                        // as it is shown.
                        FPRozpis_dto item3 = new FPRozpis_dto
                        {
                            Cena = finPlanControl.fZaokrouhleniCeny == 1000 ? item2.Value.Value * 1000 : item2.Value.Value,
                            Mesic = item2.Key.Month,
                            Rok = item2.Key.Year,
                            K_Rstrom = item.KodRStrom,
                          };
                        rozpis.Add(item3);
                    }
                }

                modulHarmonogram.UlozFP(rozpis, _rozpisSmazList);
                // The deletion list and the flag are reset only after the server call returns. If
                // it throws, both stay as they were, so a later call sends them again.
                _rozpisSmazList = new List<FPRozpis_dto>();
                _saveRequired = false;
            }
            catch (Exception ex)
            {
                // The exception is rethrown carrying only the original message.
                throw new Exception(ex.Message);
            }
            finally
            {
                // The wait cursor is cleared whether the save succeeds or fails.
                Mouse.OverrideCursor = null;
            }
        }
    }
}
