/*
 * Handles part of the financial plan view: removing plan amounts that fall outside a leaf
 * activity's start and finish months, exporting the grid to Excel, and switching price rounding.
 * onDeleteOverTimeItems gathers the out-of-range entries through the recursive
 * VratPolozkyMimoZahajeniDokonceni. It clears them in the grid model, subtracts them from each
 * ancestor's monthly cell, appends them to _rozpisSmazList and reloads the plan asynchronously.
 * exportToExcel copies the grid's header and rows into DTOs and writes the bytes from
 * ExportExcelFP to the stream chosen in a dialog. prepnutiZaokrouhleni stores the new rounding
 * factor in the static and control fields, reports it to modulHarmonogram and reloads the data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using AspeClient;
using AspeClient.modulCiselniky;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using C1.Win.C1Command;
using WpfAspeControls.FinPlan.FinancniPlan;
using modulJALDENOR.ExportExcel;
using modulHGM.Properties;

namespace AspeClient.modulHGM
{
	public partial class modulHGMControl : AspeControl, IAspeModul
	{
		
		/// <summary>
		/// A null node returns before the wait cursor is set. If nothing is found, the cursor is
		/// reset at once. Otherwise the reset is queued on the dispatcher at ContextIdle, so the
		/// wait cursor stays until the queued work ahead of it has run.
		/// </summary>
		private void onDeleteOverTimeItems(IGridTreeRow node, bool interact)
		{
			if (node == null)
			{
				return;
			}
			Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
			List<FPRozpis_dto> list = new List<FPRozpis_dto>();
			this.VratPolozkyMimoZahajeniDokonceni(node, ref list);
			if (list.Count<FPRozpis_dto>() == 0)
			{
				Mouse.OverrideCursor = null;
				return;
			}
			foreach (FPRozpis_dto fPRozpis_dto in list)
			{
				// Entries are matched back to grid rows by KodRStrom. An entry whose row or month
				// cell is not found changes nothing in the grid, but it is still added to
				// _rozpisSmazList further down.
				IGridTreeRow cia = this.finPlanControl.cinnosti.FirstOrDefault((IGridTreeRow p) => p.KodRStrom == fPRozpis_dto.K_Rstrom);
				if (cia != null)
				{
					// The cell is matched by month and year only, because Datum may carry a day
					// other than the 1st.
					FinPlanCell finPlanCell = this.finPlanControl.parovaniGNT[cia].FirstOrDefault((FinPlanCell p) => p.Klic.Month == fPRozpis_dto.Datum.Month && p.Klic.Year == fPRozpis_dto.Datum.Year);
					if (finPlanCell != null)
					{
						finPlanCell.Cislo = null;
						cia.VrchniRadek.Remove(finPlanCell.Klic);
						IGridTreeRow parent = cia.Parent;
						// Walks up through every ancestor, subtracting the removed amount from
						// that ancestor's cell for the same month and year. An ancestor with no
						// matching cell is passed over.
						while (parent != null)
						{
							FinPlanCell cell = this.finPlanControl.parovaniGNT[parent].FirstOrDefault((FinPlanCell p) => p.Klic.Month == fPRozpis_dto.Datum.Month && p.Klic.Year == fPRozpis_dto.Datum.Year);
							if (cell != null)
							{
								cell.IsInitialized = false;
								// A null ancestor cell becomes zero with two decimal places
								// instead of going negative, and the zero check below clears it
								// again. For example, an ancestor holding 1500.00 with a removed
								// Cena of 500 becomes 1000.00, keeping its decimal places. A Cena
								// of 1500 gives 0, so the cell and its VrchniRadek key are
								// removed. A null Cena subtracts nothing.
								if (cell.Cislo == null)
								{
									cell.Cislo = new DecimalExEx(0, new int?(2));
								}
								else
								{
									cell.Cislo = new DecimalExEx(((DecimalEx)cell.Cislo).Value - ((fPRozpis_dto.Cena != null) ? fPRozpis_dto.Cena.Value : 0m), ((DecimalEx)cell.Cislo).DecimalPlaces);
								}
								if (parent.VrchniRadek.ContainsKey(cell.Klic))
								{
									// The ancestor's VrchniRadek is only updated when the key
									// already exists; no new entry is added here.
									parent.VrchniRadek[cell.Klic].Value = ((DecimalEx)cell.Cislo).Value;
								}
								if (((DecimalEx)cell.Cislo).Value == 0.0m)
								{
									cell.Cislo = null;
									parent.VrchniRadek.Remove(cell.Klic);
								}
								// IsInitialized is held false while Cislo is rewritten and set
								// back to true once the cell is final.
								cell.IsInitialized = true;
							}
							parent = parent.Parent;
						}
					}
				}
			}
			// Every collected entry is appended, including those that had no matching row or cell.
			this._rozpisSmazList.AddRange(list);
			this.finPlanControl.InitFinPlanAsync();
			// Column 7 is hidden in the grid, and exportToExcel skips the same index.
			this.finPlanControl.FPGrid.Columns[7].Visibility = System.Windows.Visibility.Collapsed;
			this.finPlanControl.Dispatcher.BeginInvoke(new Action(delegate()
			{
				 Mouse.OverrideCursor = null;
			}), DispatcherPriority.ContextIdle, null);
		}
		
		/// <summary>
		/// Only leaf nodes are inspected: a node with children just recurses, so the amounts on
		/// parent nodes are never collected. The allowed range runs from midnight on the first day
		/// of the start month to midnight on the last day of the finish month. With a start on the
		/// 15th of March and a finish on the 10th of June, keys from the 1st of March to the 30th
		/// of June stay, while a February or July key is collected.
		/// </summary>
		private void VratPolozkyMimoZahajeniDokonceni(IGridTreeRow node, ref List<FPRozpis_dto> ret)
		{
			DateTime node_zacatek = node.Zahajeni;
			DateTime node_konec = node.Dokonceni;
			if (node.Children.Count > 0)
			{
				foreach (IGridTreeRow node2 in node.Children)
				{
					this.VratPolozkyMimoZahajeniDokonceni(node2, ref ret);
				}
				return;
			}
			// This early return only avoids building an enumerator; the enumeration below repeats
			// the same filter.
			if (node.VrchniRadek.Where((KeyValuePair<DateTime, DecimalEx> p) => p.Key < new DateTime(node_zacatek.Year, node_zacatek.Month, 1) || p.Key > new DateTime(node_konec.Year, node_konec.Month, DateTime.DaysInMonth(node_konec.Year, node_konec.Month))).Count<KeyValuePair<DateTime, DecimalEx>>() <= 0)
			{
				return;
			}
			using (IEnumerator<KeyValuePair<DateTime, DecimalEx>> enumerator = node.VrchniRadek.Where((KeyValuePair<DateTime, DecimalEx> p) => p.Key < new DateTime(node_zacatek.Year, node_zacatek.Month, 1) || p.Key > new DateTime(node_konec.Year, node_konec.Month, DateTime.DaysInMonth(node_konec.Year, node_konec.Month))).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<DateTime, DecimalEx> ndp = enumerator.Current;
					FPRozpis_dto fPRozpis_dto = new FPRozpis_dto();
					DateTime datum = new DateTime(ndp.Key.Year, ndp.Key.Month, 1);
					// Datum is normally the 1st of the key's month. When the key falls in the
					// start month and the start day is later than the 1st, the start day is used
					// instead.
					if (node_zacatek.Year == ndp.Key.Year && node_zacatek.Month == ndp.Key.Month && node_zacatek.CompareTo(new DateTime(ndp.Key.Year, ndp.Key.Month, 1)) > 0)
					{
						datum = new DateTime(ndp.Key.Year, ndp.Key.Month, node_zacatek.Day);
					}
					fPRozpis_dto.K_Rstrom = node.KodRStrom;
					fPRozpis_dto.Mesic = ndp.Key.Month;
					fPRozpis_dto.Rok = ndp.Key.Year;
					fPRozpis_dto.Cena = new decimal?(ndp.Value.Value);
					fPRozpis_dto.Datum = datum;
					ret.Add(fPRozpis_dto);
				}
			}
		}
		
		/// <summary>
		/// Returns without exporting unless the dialog ends with OK. The header row takes its
		/// column count from the first data row. A column whose header text is empty gets empty
		/// texts; any other header must be a HeaderObjectColumn.
		/// </summary>
		private void exportToExcel()
		{
			frmExportExcelFP frmExportExcelFP = new frmExportExcelFP();
			if (frmExportExcelFP.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			ObservableCollection<ObservableCollection<FinPlanCellDto>> _data = new ObservableCollection<ObservableCollection<FinPlanCellDto>>();
			ObservableCollection<FinPlanCellDto> observableCollection = new ObservableCollection<FinPlanCellDto>();
			for (int i = 0; i < this.finPlanControl.dataSource[0].Count; i++)
			{
				if (i != 7)
				{
					FinPlanCellDto value = new FinPlanCellDto
					{
						JeSouctovySloupec = this.finPlanControl.dataSource[0][i].JeSouctovySloupec,
						Text = ((this.finPlanControl.FPGrid.Columns[i].Header.ToString() == "") ? "" : (this.finPlanControl.FPGrid.Columns[i].Header as HeaderObjectColumn).SpodniText),
						Text2 = ((this.finPlanControl.FPGrid.Columns[i].Header.ToString() == "") ? "" : (this.finPlanControl.FPGrid.Columns[i].Header as HeaderObjectColumn).VrchniText)
					};
					observableCollection.Add(value);
					// An extra "Název" column is inserted after column 1. With 9 grid columns,
					// skipping column 7 leaves 8 and the name column brings the count back to 9,
					// so header and data rows keep the same shape.
					if (i == 1)
					{
						FinPlanCellDto value2 = new FinPlanCellDto
						{
							JeSouctovySloupec = this.finPlanControl.dataSource[0][i].JeSouctovySloupec,
							Text = "Název",
							Text2 = ((this.finPlanControl.FPGrid.Columns[i].Header.ToString() == "") ? "" : (this.finPlanControl.FPGrid.Columns[i].Header as HeaderObjectColumn).VrchniText)
						};
						observableCollection.Add(value2);
					}
				}
			}
			_data.Add(observableCollection);
			// Every dataSource row, including the first one used for the column count above,
			// becomes a data row.
			foreach (ObservableCollection<FinPlanCell> cinnost in this.finPlanControl.dataSource)
			{
				ObservableCollection<FinPlanCellDto> observableCollection2 = new ObservableCollection<FinPlanCellDto>();
				_data.Add(observableCollection2);
				int num = 0;
				foreach (FinPlanCell finPlanCell in cinnost)
				{
					if (num != 7)
					{
						// KodCinnosti and KodPredchudce come from the row's cell at index 1, so
						// every row needs at least two cells.
						FinPlanCellDto finPlanCellDto = new FinPlanCellDto
						{
							Cislo = ((finPlanCell.Cislo == null) ? null : new decimal?(((DecimalEx)finPlanCell.Cislo).Value)),
							IdRadku = finPlanCell.IdRadku,
							IdSloupce = finPlanCell.IdSloupce,
							IsExpanded = finPlanCell.IsExpanded,
							JePrazdnaBunka = finPlanCell.JePrazdnaBunka,
							JeSouctovySloupec = finPlanCell.JeSouctovySloupec,
							Klic = finPlanCell.Klic,
							ProbehlaKorekce = finPlanCell.ProbehlaKorekce,
							RealCislo = ((finPlanCell.RealCislo == null) ? null : new decimal?(finPlanCell.RealCislo.Value)),
							Rozepsano = ((finPlanCell.Rozepsano == null) ? null : new decimal?(finPlanCell.Rozepsano.Value)),
							Text = finPlanCell.Text,
							Text2 = finPlanCell.Text2,
							ZbyvaRozepsat = finPlanCell.ZbyvaRozepsat,
							KodPredchudce = ((cinnost[1].Node.Parent != null) ? new int?(cinnost[1].Node.Parent.Kod) : null),
							KodCinnosti = cinnost[1].Node.Kod,
							nodeLevel = finPlanCell.Node.Level,
							HasChildren = finPlanCell.Node.HasChildren,
							Node = finPlanCell.Node
						};
						// Columns 4 and 5 export ZbyvaRozepsat and Rozepsano as their Cislo
						// instead of the cell value.
						if (num == 4)
						{
							finPlanCellDto.Cislo = ((finPlanCellDto.ZbyvaRozepsat == null) ? null : new decimal?(finPlanCellDto.ZbyvaRozepsat.Value));
						}
						if (num == 5)
						{
							finPlanCellDto.Cislo = finPlanCellDto.Rozepsano;
						}
						observableCollection2.Add(finPlanCellDto);
						if (num == 1)
						{
							// The inserted name cell copies cell 1 but takes its Text from
							// Node.Nazev.
							FinPlanCellDto value3 = new FinPlanCellDto
							{
								Cislo = ((finPlanCell.Cislo == null) ? null : new decimal?(((DecimalEx)finPlanCell.Cislo).Value)),
								IdRadku = finPlanCell.IdRadku,
								IdSloupce = finPlanCell.IdSloupce,
								IsExpanded = finPlanCell.IsExpanded,
								JePrazdnaBunka = finPlanCell.JePrazdnaBunka,
								JeSouctovySloupec = finPlanCell.JeSouctovySloupec,
								Klic = finPlanCell.Klic,
								ProbehlaKorekce = finPlanCell.ProbehlaKorekce,
								RealCislo = ((finPlanCell.RealCislo == null) ? null : new decimal?(finPlanCell.RealCislo.Value)),
								Rozepsano = ((finPlanCell.Rozepsano == null) ? null : new decimal?(finPlanCell.Rozepsano.Value)),
								Text = finPlanCell.Node.Nazev,
								Text2 = finPlanCell.Text2,
								ZbyvaRozepsat = finPlanCell.ZbyvaRozepsat,
								KodPredchudce = ((cinnost[1].Node.Parent != null) ? new int?(cinnost[1].Node.Parent.Kod) : null),
								KodCinnosti = cinnost[1].Node.Kod,
								nodeLevel = finPlanCell.Node.Level,
								HasChildren = finPlanCell.Node.HasChildren,
								Node = finPlanCell.Node
							};
							observableCollection2.Add(value3);
						}
					}
					num++;
				}
			}
			// Firma is read from the first row of this query, so the query must return at least
			// one row.
			DataSet dataSet = this.varianta.ProvedPrikazVracejiciData("SELECT nazev FROM uv_utvar_z_korene");
			// IsZaokrouhleno is true for every rounding factor except Faktor1.
			NastaveniTiskuFP dataExcel = new NastaveniTiskuFP
			{
				data = _data,
				PocetZmrzlychSoupcu = this.finPlanControl.FPGrid.FrozenColumnCount,
				ZobrazitSkutecneCeny = frmExportExcelFP.TisknoutSkutecnost,
				IsZaokrouhleno = (Zaokrouhlovani.GetTyp(modulHGMControl.fZaokrouhleniCeny) != FaktorZaokrouhleni.Faktor1),
				Firma = dataSet.Tables[0].Rows[0]["nazev"].ToString().Trim()
			};
			ExportExcelFP exportExcelFP = new ExportExcelFP();
			ResultBinData resultBinData = exportExcelFP.Export(dataExcel);
			switch (resultBinData.Error)
			{
			case ResultBinDataErr.NONE:
				// The dialog's stream is disposed after the bytes are written. The chosen file
				// name is then started as a process.
				using (Stream openFile = frmExportExcelFP.OpenFile)
				{
					openFile.Write(resultBinData.Data, 0, resultBinData.Data.Length);
					openFile.Close();
					MessageBox.Show("Export do Excelu úspěšně dokončen.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					new Process
					{
						StartInfo = new ProcessStartInfo(frmExportExcelFP.FileName)
					}.Start();
				}
				break;
			case ResultBinDataErr.EMPTYRESULT:
				MessageBox.Show("Pro sestavu nejsou k dispozici žádná data.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				break;
			default:
				MessageBox.Show("Neznámá chyba.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				break;
			}
		}
		
		/// <summary>
		/// Shows the dialog modally; its result is not used.
		/// </summary>
		private void exportObecnePozadavky()
		{
			frmExportObecnePozadavky frmExportObecnePozadavky = new frmExportObecnePozadavky();
			frmExportObecnePozadavky.ShowDialog();
		}
		
		/// <summary>
		/// Creates an enabled sub-command that carries key in Tag and shows a check image when sign
		/// is true. It is appended to tc and returned, so the caller can keep a reference to it.
		/// </summary>
		private ToolBarButtonCommand pridejSubMenu(ToolBarButtonCommand tc, string text, string key, bool sign)
		{
			ToolBarButtonCommand toolBarButtonCommand = new ToolBarButtonCommand(text);
			toolBarButtonCommand.Enabled = true;
			toolBarButtonCommand.Tag = key;
			if (sign)
			{
				toolBarButtonCommand.Image = Resources.ok1;
			}
			tc.AddSubCommand(toolBarButtonCommand);
			return toolBarButtonCommand;
		}
		
		private void prepnutiZaokrouhleni(FaktorZaokrouhleni fakt)
		{
			// The static field and the control's field get the same factor; exportToExcel reads
			// the static one to set IsZaokrouhleno.
			modulHGMControl.fZaokrouhleniCeny = (this.finPlanControl.fZaokrouhleniCeny = Zaokrouhlovani.GetFaktor(fakt));
			// The enum value is passed as an int together with the variant's KodVety, before the
			// plan data is reloaded.
			this.modulHarmonogram.ZmenTypZaokrouhleniFP((int)fakt, this.varianta.KodVety);
			this.nactiDataFP();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
