/*
 * Supports the financial-plan and Gantt-chart side of the technological model control. Tree rows
 * are sorted by Znacka, children's monthly amounts are rolled up into a parent, and empty monthly
 * budgets are built. SectiCeny and PrazdnyRozpocet use the same month keys: the first day of each
 * month, with the opening month keyed by the start date, so their dictionaries line up. UlozFP
 * turns changed plan rows into breakdown DTOs for saving, and the remaining methods recompute
 * parent prices, detach event handlers and dispose components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using System.Collections.ObjectModel;
using AspeServer.Interface.SharedDTO;
using WpfAspeControls.ModulTechnologickyModel;
using WpfAspeControls.FinPlan.FinancniPlan;

namespace modulTechnologickyModel
{
	public partial class modulTechModelControl:AspeControl, IAspeModul
	{
		#region properties

		public override TYP_MODULU TypModulu
		{
			get { return TYP_MODULU.modulTechnologickyModel; }
		}

		/// <summary>
		/// nastavení týkající se zobrazovací strany technologického modelu
		/// </summary>
		public TM_SettingsBo Settings { get; set; }

		#endregion

		/// <summary>
		/// seřadí nody podle zadané vlastnosti
		/// </summary>
		/// <param name="node">řádek, jehož děti se mají setřídit, chodí rekurzivně, dokud není uzel bez dětí</param>
		private void SetridStrom(IGridTreeRow node)
		{
			if (node != null)
			{
				// Replaces the children with a new collection ordered by Znacka, then recurses, so
				// every level of the subtree ends up sorted.
				node.Children =
					new ObservableCollection<IGridTreeRow>(
						node.Children.OrderBy(p => p.Znacka).ToList());

				if (node.HasChildren)
				{
					foreach (var kid in node.Children)
					{
						SetridStrom(kid);
					}
				}
			}
		}

		#region  ganttchart
		/// <summary>
		/// Adds the children's monthly amounts into the parent row month by month: upper-row values
		/// go to the parent's VrchniRadek and lower-row values to its SpodniRadek. An existing
		/// parent entry is increased, so calling this twice doubles the totals.
		/// </summary>
		private void SectiCeny(IGridTreeRow it, DateTime firstDay, DateTime lastDay)
		{
			var dateFrom = firstDay;
			// Uses the last day of lastDay's month so that month is still visited. For example,
			// with firstDay 20 Jan and lastDay 5 Mar, dateFrom reaches 20 Mar, which is still not
			// past 31 Mar.
			var dateTo = new DateTime(lastDay.Year, lastDay.Month, DateTime.DaysInMonth(lastDay.Year, lastDay.Month));
			while (dateFrom <= dateTo)
			{
				decimal total = 0;
				decimal totalreal = 0;
				var foundPrice = false;
				var foundPriceReal = false;
				foreach (var r in it.Children)
				{
					var fRow = r.VrchniRadek.Where(x => x.Key.Year == dateFrom.Year && x.Key.Month == dateFrom.Month).ToList();
					// A month only counts as found when some child has an entry in it; months with
					// no entries leave the parent untouched rather than adding a zero.
					if (fRow.Count() > 0)
					{
						total += fRow.Sum(p => p.Value.Value);
						foundPrice = true;
					}

					var frRow = r.SpodniRadek.Where(x => x.Key.Year == dateFrom.Year && x.Key.Month == dateFrom.Month).ToList();
					if (frRow.Count() > 0)
					{
						totalreal += frRow.Sum(p => p.Value.Value);
						foundPriceReal = true;
					}
				}

				// Keys by the first of the month, moved up to firstDay when that falls earlier.
				// For firstDay 15 Mar and lastDay 10 May, the keys are 15 Mar, 1 Apr and 1 May.
				var totalKey = new DateTime(dateFrom.Year, dateFrom.Month, 1);
				if (totalKey.CompareTo(firstDay) < 0)
				{
					totalKey = new DateTime(firstDay.Year, firstDay.Month, firstDay.Day);
				}
				if (totalKey.CompareTo(lastDay) > 0)
				{
					totalKey = new DateTime(lastDay.Year, lastDay.Month, lastDay.Day);
				}
				if (foundPrice && !it.VrchniRadek.ContainsKey(totalKey))
				{
					// The second DecimalEx argument is 2 when fZaokrouhleniCeny is 0, otherwise 0.
					it.VrchniRadek.Add(totalKey, new DecimalEx(total, modulTechModelControl.fZaokrouhleniCeny == 0 ? 2 : 0));
				}
				else if (foundPrice)
				{
					it.VrchniRadek[totalKey].Value += total;
				}

				if (foundPriceReal && !it.SpodniRadek.ContainsKey(totalKey))
				{
					it.SpodniRadek.Add(totalKey, new DecimalEx(totalreal, modulTechModelControl.fZaokrouhleniCeny == 0 ? 2 : 0));
				}
				else if (foundPriceReal)
				{
					it.SpodniRadek[totalKey].Value += totalreal;
				}

				dateFrom = dateFrom.AddMonths(1);
			}

		}

		/// <summary>
		/// dostane prázdné pole
		/// </summary>
		public Dictionary<DateTime, DecimalEx> PrazdnyRozpocet(DateTime zahajeni, DateTime dokonceni)
		{
			var rozpocet = new Dictionary<DateTime, DecimalEx>();
			var dt1 = zahajeni;
			var dt2 = new DateTime(dokonceni.Year, dokonceni.Month,
				DateTime.DaysInMonth(dokonceni.Year, dokonceni.Month));
			for (var dt = dt1; dt <= dt2; dt = dt.AddMonths(1))
			{
				var keyDay = new DateTime(dt.Year, dt.Month, 1);
				if (keyDay.CompareTo(zahajeni) < 0)
				{
					keyDay = new DateTime(zahajeni.Year, zahajeni.Month, zahajeni.Day);
				}
				if (keyDay.CompareTo(dokonceni) > 0)
				{
					keyDay = new DateTime(dokonceni.Year, dokonceni.Month, dokonceni.Day);
				}
				rozpocet.Add(keyDay, new DecimalEx(0, fZaokrouhleniCeny == 0 ? 2 : 0));
			}

			return rozpocet;
		}


		/// <summary>
		/// Returns false without saving when nothing is pending. Otherwise it sends the changes and
		/// the queued deletions, then clears both the flag and the deletion list.
		/// </summary>
		public bool UlozFP()
		{
			var ok = true;

			if (!_saveRequired)
			{
				return false;
			}
			try
			{
				System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

				var ial = finPlan.cinnosti;
				var rozp = new List<FPRozpisTM_dto>();
				// Only rows that have a parent and are marked Changed are sent; root rows are
				// skipped.
				foreach (var nd in ial.Where(p => p.Parent != null && p.Changed))
				{
					foreach (var row in nd.VrchniRadek)
					{
						var _roz = new FPRozpisTM_dto()
						{
							Cena = finPlan.fZaokrouhleniCeny == 1000 ? row.Value.Value * 1000 : row.Value.Value,
							Mesic = row.Key.Month,
							Rok = row.Key.Year,
							K_cinnost = nd.Kod
						};
						rozp.Add(_roz);
					}
					foreach (var roz_real in nd.SpodniRadek)
					{
						// Looks for a DTO already built from the upper row with the same activity
						// code, month and year, so both rows of one month share a single DTO.
						var _roz = rozp.FirstOrDefault(p =>
						{
							if (p.K_cinnost == nd.Kod)
							{
								if (p.Mesic == roz_real.Key.Month)
								{
									if (p.Rok == roz_real.Key.Year)
										return true;
								}

							}
							return false;
						});
						if (_roz != null)
						{
							// When TypZobrazeniFP is 1, the lower-row value overwrites Cena;
							// otherwise it fills CenaReal.
							if (TM_FP_zobrazeni.TypZobrazeniFP == 1)
							{
								_roz.Cena = finPlan.fZaokrouhleniCeny == 1000 ? roz_real.Value.Value * 1000 : roz_real.Value.Value;
							}
							else
							{
								_roz.CenaReal = finPlan.fZaokrouhleniCeny == 1000 ? roz_real.Value.Value * 1000 : roz_real.Value.Value;
							}
						}
						else
						{
							FPRozpisTM_dto _r=null;
							if (TM_FP_zobrazeni.TypZobrazeniFP == 1)
							{
								_r = new FPRozpisTM_dto()
								{
									Cena = finPlan.fZaokrouhleniCeny == 1000 ? roz_real.Value.Value * 1000 : roz_real.Value.Value,
									Mesic = roz_real.Key.Month,
									Rok = roz_real.Key.Year,
									K_cinnost = nd.Kod
								};
							}
							else
							{
								_r = new FPRozpisTM_dto()
								{
									CenaReal = finPlan.fZaokrouhleniCeny == 1000 ? roz_real.Value.Value * 1000 : roz_real.Value.Value,
									Mesic = roz_real.Key.Month,
									Rok = roz_real.Key.Year,
									K_cinnost = nd.Kod
								};

							}
							rozp.Add(_r);

						}
					}
				}
				@var.UlozFP(rozp, _rozpisSmazList, TM_FP_zobrazeni.TypZobrazeniFP);
				// Reached only when the server call did not throw, so on failure the deletions and
				// the save flag stay pending.
				_rozpisSmazList = new List<FPRozpisTM_dto>();
				_saveRequired = false;
			}
			catch (Exception e)
			{
				ok = false;
				// Rethrows only the message, so the original exception type and stack trace are
				// lost; the finally block still restores the cursor.
				throw new Exception(e.Message);
			}
			finally
			{
				System.Windows.Input.Mouse.OverrideCursor = null;                
			}
			return ok;

		}

		private void prepocitejCenyOC(WpfAspeControls.GanttChart.Node parent)
		{
			if (parent == null)
				return;

			// Sets the parent price to the sum of its direct children's prices, without recursing
			// upward.
			parent.Price = new DecimalEx(parent.Childs.Sum(p => p.Price.Value), 2);
		}
		private void prepocitejCenyNC(WpfAspeControls.GanttChart.Node parent)
		{
			if (parent == null)
				return;

			parent.NC = new DecimalEx(parent.Childs.Sum(p => p.NC.Value), 2);
		}
		#endregion

		#region UnRegistrace události

		/// <summary>
		/// Detaches the handlers from the Gantt chart, the tab control and the shared toolbar;
		/// finPlan is checked because it may be null.
		/// </summary>
		private void UnRegistraceHandleru()
		{
			ganttChart.GanttContextMenuOpening -= GanttChart_GanttContextMenuOpening;
			ganttChart.GanttGridContextMenuOpening -= GanttChart_GanttGridContextMenuOpening;
			ganttChart.GanttDetailOpen -= ganttChart_GanttDetailOpen;
			ganttChart.GanttControl.GanttTimeUnitChanged -= GanttControl_GanttTimeUnitChanged;

			if (finPlan != null)
			{
				finPlan.onDeleteOverTimeItems -= onDeleteOverTimeItems;
			}

			TabControlHlavni.SelectedIndexChanged -= TabControlHlavni_SelectedIndexChanged;
			TabControlHlavni.Deselecting -= TabControlHlavni_Deselecting;
			SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= AppToolBar_OnToolBarButtonClickedEvent;
			SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= AppToolBar_OnToolBarButtonMenuExpandingEvent;


		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
