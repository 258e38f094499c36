/*
 * Recalculates an item's quantities after a cell edit in the flex grid, so that the invoiced
 * period quantity mn_fakt_obdobi, its percentage pr_fakt_obdobi and the provisional quantity
 * mn_prov_obdobi stay consistent and within budget. flex_AfterEdit first rejects a value of the
 * wrong sign when RozlisovatStornoZP is set. It then finds the edited item's row in
 * dsPol.Tables[0] by kod and builds three multipliers from the form's checkboxes and text boxes.
 * Depending on the column that changed, it fills quantities from mn_rozpocet, mirrors the invoiced
 * quantity into the provisional one, and caps each against the budget less what was drawn so far,
 * or against the supplier quantity in dtMnozstviProv. Sign violations met along the way are
 * collected in Hlaseni and Hlaseni2 and reported after the row is recalculated, and
 * prepocitejZbyvajiciMnozstvi then refreshes the remaining amounts.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.modulWorkflow;
using AspeClient.modulDMS;
using AspeShared.Dodatky;
using AspeClient.modulRealizace;
using AspeClient.modulRealizace.Controls;
using C1.Win.C1Input;

namespace AspeClient.modulRealizace.Akce
{
	public partial class frmTvorbaZPProcentem : AspeBaseForm
	{


		/// <summary>
		/// AfterEdit handler for flex. Every path that changes values ends by calling
		/// prepocitejZbyvajiciMnozstvi and moving the current column right and back. The wrong-sign
		/// paths also set e.Cancel.
		/// </summary>
		private void flex_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Leaves at once when the trimmed text of the committed cell equals the trimmed text
			// of PuvodniHodnota, so committing an unchanged value causes no filling, capping or
			// messages.
			if (flex[e.Row, e.Col].ToString().Trim() == this.PuvodniHodnota.ToString().Trim()) return;

			// Hlaseni is cleared on entry so an old storno warning is not shown again for this
			// edit. Hlaseni2 is cleared only after its message has been displayed.
			Hlaseni = false;

			//kontrolovat, jestli nejdou do storno ZP zadat kladné hodnoty a do běžného ZP záporné
			if (flex.Cols[e.Col].Name != "vybrano" && this.RozlisovatStornoZP)
			{
				// In a storno ZP an entered value must be zero or negative, and in a normal ZP
				// zero or positive. The vybrano column is exempt because it holds a bool, not a
				// decimal.
				if (this.JeStornoZP)
				{

					// The cell is unboxed directly as decimal, so every column other than vybrano
					// must hold decimal values when this check runs.
					if ((decimal)flex[e.Row, e.Col] > 0)
					{
						// The pre-edit value is put back and the edit is cancelled before the
						// message, so none of the recalculation below ever sees the wrong-signed
						// value.
						flex[e.Row, e.Col] = this.PuvodniHodnota;
						e.Cancel = true;
						MessageBox.Show(StringResource.GetString("strCerpStorno"), StringResource.GetString("strASPE"));
						return;
					}
				}
				else
				{
					if ((decimal)flex[e.Row, e.Col] < 0)
					{
						flex[e.Row, e.Col] = this.PuvodniHodnota;
						e.Cancel = true;
						MessageBox.Show(StringResource.GetString("strCerpNepatriStorno"), StringResource.GetString("strASPE"));
						return;
					}
				}


			}

			// Linear search for the data row whose kod equals the grid row's kod. vrow stays -1
			// when nothing matches, and then the whole per-row block is skipped. Equals on boxed
			// values is only true when both kod values have the same runtime type.
			int vrow = -1;
			for (int i = 0; i < dsPol.Tables[0].Rows.Count; i++)
			{
				if (flex[e.Row, "kod"].Equals(dsPol.Tables[0].Rows[i]["kod"]))
				{
					vrow = i;
					break;
				}
			}
			// Each multiplier defaults to 1, so an unticked option leaves quantities unchanged.
			// otectrf is the percent share in c1TextBox2, so 50 gives 0.5. pfakt and pprov are
			// overdraw factors: 10 in c1TBProcPrecerpFakt gives (100 + 10) / 100 = 1.1. An
			// overdraw percent of zero keeps the factor at 1.
			decimal otectrf = 1M;
			decimal pfakt = 1M;
			decimal pprov = 1M;
			//pokud se počítají otečka
			if (checkBox1.Checked)
				otectrf = GlobalObj.VratJakoDecimalIDBnull(c1TextBox2.Value) / 100;
			//pokud se počítá procentni přečerp
			if (chBPrecerpFakt.Checked && GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpFakt.Value) != 0)
				pfakt = (100 + GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpFakt.Value)) / 100;
			if (chBPrecerpProv.Checked && GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpProv.Value) != 0)
				pprov = (100 + GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpProv.Value)) / 100;

			// Inside this block, mn_puvodni is the item's budget quantity mn_rozpocet. It is the
			// base for every fill-in, cap and percentage that follows.
			if (vrow >= 0)
			{
				decimal mn_puvodni = 0M;
				mn_puvodni = System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_rozpocet"]);

				// Ticking the item: if its provisional period quantity is still zero it is filled
				// from the budget share, then both quantities are capped to what remains of the
				// budget. This branch always returns.
				if (flex.Cols[e.Col].Name == "vybrano" && (bool)flex[e.Row, e.Col])
				{
					//pokud je zaknuta položka prov a je nula, dopočítáme
					if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] == 0)
					{
						// When rbDod is selected and dtMnozstviProv has a row for this kod, the
						// supplier quantity times pprov replaces the budget as the provisional
						// limit. The filter is built as text such as kodPol = 42, so kod must
						// unbox to int.
						if (rbDod.Checked && this.dtMnozstviProv.Select("kodPol = " + (int)dsPol.Tables[0].Rows[vrow]["kod"]).Length > 0)
						{
							decimal dodMnozstvi = (decimal)dtMnozstviProv.Select("kodPol = " + (int)dsPol.Tables[0].Rows[vrow]["kod"])[0]["mnozstvi"];
							// Example: budget 200, otectrf 0.5, supplier quantity 80, pprov 1 and
							// provisional drawn 30. The fill gives 100, the limit is 80 - 30 = 50,
							// and mn_prov_obdobi becomes 50.
							dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = (mn_puvodni * otectrf).Round5(desMnozstvi);
							if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > dodMnozstvi * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"])
							{
								//omezit na zbývající množství
								decimal mn_prov_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"];
								dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = (dodMnozstvi * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"]).Round5(desMnozstvi);
								// The storno pattern repeated throughout: the new value is written
								// first. If its sign is wrong for this kind of ZP, the previous
								// value is restored and Hlaseni (positive in a storno ZP) or
								// Hlaseni2 (negative in a normal ZP) is set. The message is shown
								// later.
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] < 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni2 = true;
										}
									}
								}
							}


						}
						else
						{
							// With no supplier limit, the provisional quantity is just the budget
							// share. Unlike the capped case, a wrong sign resets it to 0 here
							// instead of restoring the previous value.
							dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = (mn_puvodni * otectrf).Round5(desMnozstvi);
							if (this.RozlisovatStornoZP)
							{
								if (this.JeStornoZP)
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > 0)
									{
										Hlaseni = true;
										dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = 0;
									}
								}
								else
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] < 0)
									{
										Hlaseni2 = true;
										dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = 0;
									}
								}
							}
						}
						// For typ_dodatku 1 only the provisional quantity is filled. For any other
						// type, the invoiced quantity gets the same budget share.
						if (this.typ_dodatku != 1)
						{
							decimal mn_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"];
							dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = (mn_puvodni * otectrf).Round5(desMnozstvi);
							if (this.RozlisovatStornoZP)
							{
								if (this.JeStornoZP)
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > 0)
									{
										dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
										Hlaseni = true;
									}
								}
								else
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] < 0)
									{
										dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
										Hlaseni2 = true;
									}
								}
							}
						}


						// The percentage is mn_fakt_obdobi / mn_puvodni * 100, so 50 of 200 gives
						// 25. With a zero budget, decimal division throws DivideByZeroException,
						// and the catch turns that into 0 percent.
						try
						{
							decimal pr_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"];
							dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = ((System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"]) / mn_puvodni) * 100).Round5(3);
							if (this.RozlisovatStornoZP)
							{
								if (this.JeStornoZP)
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] > 0)
									{
										dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
										Hlaseni = true;
									}
								}
								else
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] < 0)
									{
										dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
										Hlaseni2 = true;
									}
								}
							}

						}
						catch
						{
							dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = 0;
						}
					}


					//kontrola, jestli nepřekročí rozpočet 
					if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > mn_puvodni - (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud"])
					{
						// Invoicing cap: the period quantity may not exceed the budget minus what
						// has already been invoiced, so budget 200 with 170 invoiced leaves 30.
						// This check runs whether or not the fill above happened, and the
						// percentage is then recomputed from the capped quantity.
						decimal mn_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"];
						dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = (mn_puvodni - (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud"]).Round5(desMnozstvi);
						//ověřit, jestli je to storno ZP
						if (this.RozlisovatStornoZP)
						{
							if (this.JeStornoZP)
							{
								if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > 0)
								{
									dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
									Hlaseni = true;
								}
							}
							else
							{
								if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] < 0)
								{
									dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
									Hlaseni2 = true;
								}
							}
						}


						try
						{
							decimal pr_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"];

							dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = ((System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"]) / mn_puvodni) * 100).Round5(3);
							//ověřit, jestli je to storno ZP
							if (this.RozlisovatStornoZP)
							{
								if (this.JeStornoZP)
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] > 0)
									{
										dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
										Hlaseni = true;
									}
								}
								else
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] < 0)
									{
										dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
										Hlaseni2 = true;
									}
								}
							}

						}
						catch
						{
							dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = 0;
						}
					}

					if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > mn_puvodni - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"])
					{
						// The same cap for the provisional quantity against mn_prov_dosud. It uses
						// the plain budget, so on this path the supplier limit applies only to a
						// value filled just above.
						decimal mn_prov_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"];
						dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = (mn_puvodni - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"]).Round5(desMnozstvi);

						if (this.RozlisovatStornoZP)
						{
							if (this.JeStornoZP)
							{
								if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > 0)
								{
									dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
									Hlaseni = true;
								}
							}
							else
							{
								if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] < 0)
								{
									dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
									Hlaseni2 = true;
								}
							}
						}



					}

					//dopočítat za ně zbývající množství
					this.prepocitejZbyvajiciMnozstvi(vrow);

					// Warnings are shown only after the row is fully recalculated. Each flag is
					// cleared afterwards so a later edit does not repeat it.
					if (Hlaseni)
					{
						MessageBox.Show(StringResource.GetString("strCerpStorno"), StringResource.GetString("strASPE"));
						Hlaseni = false;
					}
					if (Hlaseni2)
					{
						MessageBox.Show(StringResource.GetString("strCerpNepatriStorno"), StringResource.GetString("strASPE"));
						Hlaseni2 = false;
					}

					// Moves the grid's current column one step right and back, leaving the cursor
					// where it was. Every recalculating path ends with this pair.
					flex.Col = flex.Col + 1;
					flex.Col = flex.Col - 1;
					return;
				}

				// Set when a zero entry was replaced by the full budget share. It selects the caps
				// without overdraw factors further down; otherwise the caps that include pfakt and
				// pprov apply.
				bool dopocitatZbyle = false;

				// Editing any of the three quantity columns ticks the item and is handled entirely
				// here. This branch returns before the column-specific blocks that follow the
				// per-row block.
				if (flex.Cols[e.Col].Name == "mn_fakt_obdobi" || flex.Cols[e.Col].Name == "pr_fakt_obdobi" || flex.Cols[e.Col].Name == "mn_prov_obdobi")
				{
					flex[e.Row, "vybrano"] = true;

					// typ_dodatku 1 skips the invoiced-quantity handling, so for that type only
					// the provisional quantity is adjusted from the zero check below.
					if (this.typ_dodatku != 1)
					{
						if (flex.Cols[e.Col].Name == "mn_fakt_obdobi")
						{
							// Entering 0 in mn_fakt_obdobi means "fill in": both quantities get
							// mn_puvodni * otectrf and the percentage is recomputed. With budget
							// 200 and otectrf 1, that gives 200 and 100.
							if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] == 0)
							{
								//nastavit %
								dopocitatZbyle = true;
								decimal mn_prov_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"];
								dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = (mn_puvodni * otectrf).Round5(desMnozstvi);
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] < 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni2 = true;
										}
									}
								}


								decimal mn_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"];
								dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = (mn_puvodni * otectrf).Round5(desMnozstvi);
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] < 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
											Hlaseni2 = true;
										}
									}
								}

								try
								{
									decimal pr_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"];
									dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = ((System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"]) / mn_puvodni) * 100).Round5(3);
									if (this.RozlisovatStornoZP)
									{
										if (this.JeStornoZP)
										{
											if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] > 0)
											{
												dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
												Hlaseni = true;
											}
										}
										else
										{
											if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] < 0)
											{
												dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
												Hlaseni2 = true;
											}
										}
									}
								}
								catch
								{
									dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = 0;
								}
							}
							else
							{
								// A nonzero entry is kept as typed. A wrong sign only cancels the
								// edit and raises the flag, and the value is then mirrored into
								// mn_prov_obdobi.
								dopocitatZbyle = false;
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > 0)
										{
											e.Cancel = true;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] < 0)
										{
											e.Cancel = true;
											Hlaseni2 = true;
										}
									}
								}
								decimal mn_prov_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"];
								// The provisional quantity follows the invoiced one. It is
								// restored only if copying would give it the wrong sign.
								dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"];
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] < 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni2 = true;
										}
									}
								}

								try
								{
									decimal pr_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"];
									dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = ((System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"]) / mn_puvodni) * 100).Round5(3);
									if (this.RozlisovatStornoZP) {
										if (this.JeStornoZP)
										{
											// Here the sign test looks at mn_fakt_obdobi rather
											// than at the new percentage. When the percentage is
											// restored, the quantity keeps its new value.
											if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > 0)
											{
												dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
												Hlaseni = true;
											}
										}
										else
										{
											if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] < 0)
											{
												dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
												Hlaseni2 = true;
											}
										}
									}
								}
								catch
								{
									dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = 0;
								}
							}
						}

						// The percentage column works the same way: 0 fills in the budget share,
						// and any other value is converted into a quantity.
						if (flex.Cols[e.Col].Name == "pr_fakt_obdobi")
						{
							if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] == 0)
							{
								//nastavit %
								dopocitatZbyle = true;
								decimal mn_prov_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"];
								dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = (mn_puvodni * otectrf).Round5(desMnozstvi);
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] < 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni2 = true;
										}
									}
								}

								decimal mn_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"];
								dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = (mn_puvodni * otectrf).Round5(desMnozstvi);
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] < 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
											Hlaseni2 = true;
										}
									}
								}

								try
								{
									decimal pr_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"];
									dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = ((System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"]) / mn_puvodni) * 100).Round5(3);
									if (this.RozlisovatStornoZP)
									{
										if (this.JeStornoZP)
										{
											if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] > 0)
											{
												dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
												Hlaseni = true;
											}
										}
										else
										{
											if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] < 0)
											{
												dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
												Hlaseni2 = true;
											}
										}
									}
								}
								catch
								{
									dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = 0;
								}
							}
							else
							{
								dopocitatZbyle = false;
								decimal mn_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"];
								// Quantity from percent is mn_puvodni / 100 * pr_fakt_obdobi, so
								// 200 / 100 * 12.5 = 25. That quantity is then copied into
								// mn_prov_obdobi.
								dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = (mn_puvodni / 100 * System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"])).Round5(desMnozstvi);
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] < 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
											Hlaseni2 = true;
										}
									}
								}

								decimal mn_prov_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"];
								dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"];
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] < 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni2 = true;
										}
									}
								}
							}
						}
					}

					//pokud je zaknuta položka prov a je nula, dopočítáme
					if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] == 0)
					{
						// A zero provisional quantity, whether just typed into mn_prov_obdobi or
						// left over from before, is filled with the budget share. This also
						// happens for typ_dodatku 1, and it marks the row for the caps without
						// overdraw factors.
						dopocitatZbyle = true;
						decimal mn_prov_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"];
						dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = (mn_puvodni * otectrf).Round5(desMnozstvi);
						if (this.RozlisovatStornoZP)
						{
							if (this.JeStornoZP)
							{
								if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > 0)
								{
									dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
									Hlaseni = true;
								}
							}
							else
							{
								if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] < 0)
								{
									dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
									Hlaseni2 = true;
								}
							}
						}
					}

					//kontrola rozpočtu
					if (dopocitatZbyle)
					{
						// With dopocitatZbyle set, the caps use the plain budget: invoiced up to
						// mn_puvodni - mn_fakt_dosud, and provisional up to mn_puvodni -
						// mn_prov_dosud.
						if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > mn_puvodni - (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud"])
						{
							dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = (mn_puvodni - (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud"]).Round5(desMnozstvi);
							try
							{
								decimal pr_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"];
								dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = ((System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"]) / mn_puvodni) * 100).Round5(3);
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] > 0)
										{
											dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] < 0)
										{
											dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
											Hlaseni2 = true;
										}
									}
								}

							}
							catch
							{
								dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = 0;
							}
						}
						if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > mn_puvodni - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"])
						{
							decimal mn_prov_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"];
							dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = (mn_puvodni - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"]).Round5(desMnozstvi);
							if (this.RozlisovatStornoZP)
							{
								if (this.JeStornoZP)
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > 0)
									{
										dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
										Hlaseni = true;
									}
								}
								else
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] < 0)
									{
										dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
										Hlaseni2 = true;
									}
								}
							}
						}
					}
					else
					{
						// Otherwise the caps include the overdraw factors. Invoiced is limited to
						// mn_puvodni * pfakt - mn_fakt_dosud: with 200 * 1.1 - 180 = 40, an entry
						// of 60 becomes 40 and the percentage becomes 20.
						if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > mn_puvodni * pfakt - (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud"])
						{
							decimal mn_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"];
							dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = (mn_puvodni * pfakt - (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud"]).Round5(desMnozstvi);
							//ověřit, jestli je to storno ZP
							if (this.RozlisovatStornoZP)
							{
								if (this.JeStornoZP)
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > 0)
									{
										dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
										Hlaseni = true;
									}
								}
								else
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] < 0)
									{
										dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = mn_fakt_puvodni;
										Hlaseni2 = true;
									}
								}
							}


							try
							{
								decimal pr_fakt_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"];
								dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = ((System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"]) / mn_puvodni) * 100).Round5(3);
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] > 0)
										{
											dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] < 0)
										{
											dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = pr_fakt_puvodni;
											Hlaseni2 = true;
										}
									}
								}

							}
							catch
							{
								dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = 0;
							}
						}

						// Only one provisional cap applies. When rbDod is selected and a supplier
						// row exists, it is the supplier quantity times pprov; otherwise it is the
						// budget times pprov. In both cases the amount already drawn provisionally
						// is subtracted.
						if (rbDod.Checked && this.dtMnozstviProv.Select("kodPol = " + (int)dsPol.Tables[0].Rows[vrow]["kod"]).Length > 0)
						{
							decimal dodMnozstvi = (decimal)dtMnozstviProv.Select("kodPol = " + (int)dsPol.Tables[0].Rows[vrow]["kod"])[0]["mnozstvi"];
							//kontrola prov nepřečerpá dodavatelské množství
							if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > dodMnozstvi * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"])
							{
								decimal mn_prov_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"];
								dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = (dodMnozstvi * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"]).Round5(desMnozstvi);
								if (this.RozlisovatStornoZP)
								{
									if (this.JeStornoZP)
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni = true;
										}
									}
									else
									{
										if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] < 0)
										{
											dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
											Hlaseni2 = true;
										}
									}
								}
							}
						}
						else if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > mn_puvodni * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"])
						{
							decimal mn_prov_puvodni = (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"];
							dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = (mn_puvodni * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"]).Round5(desMnozstvi);
							if (this.RozlisovatStornoZP)
							{
								if (this.JeStornoZP)
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > 0)
									{
										dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
										Hlaseni = true;
									}
								}
								else
								{
									if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] < 0)
									{
										dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = mn_prov_puvodni;
										Hlaseni2 = true;
									}
								}
							}
						}
					}
					//dopočítat za něj zbývající množství
					this.prepocitejZbyvajiciMnozstvi(vrow);

					//zobrazit, že to bylo storno ZP
					if (Hlaseni)
					{
						MessageBox.Show(StringResource.GetString("strCerpStorno"), StringResource.GetString("strASPE"));
						Hlaseni = false;
					}
					if (Hlaseni2)
					{
						MessageBox.Show(StringResource.GetString("strCerpNepatriStorno"), StringResource.GetString("strASPE"));
						Hlaseni2 = false;
					}
					// Moves the current column right and back, as at the end of the ticking
					// branch, before returning.
					flex.Col = flex.Col + 1;
					flex.Col = flex.Col - 1;
					return;
				}

				//kontrola, jestli nepřekročil %
				if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] * mn_puvodni / 100 > mn_puvodni * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud"])
				{
					// Reached for any other column, or when the item was unticked. The percentage
					// is turned back into a quantity and capped at mn_puvodni * pprov -
					// mn_fakt_dosud, and both invoiced fields are reset from that cap. No sign
					// checks run on this path.
					dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = (mn_puvodni * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud"]).Round5(desMnozstvi);
					try
					{
						dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = ((System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"]) / mn_puvodni) * 100).Round5(3);
					}
					catch
					{
						dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = 0;
					}
				}

				//kontrola, jestli nepřekročil množství
				if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] > mn_puvodni * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud"])
				{
					// The stored quantity is checked separately against the same limit. A quantity
					// above it is capped even when the percentage was within the limit, and the
					// percentage is then recomputed, becoming 0 if the budget is zero.
					dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"] = (mn_puvodni * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud"]).Round5(desMnozstvi);
					try
					{
						dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = ((System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_fakt_obdobi"]) / mn_puvodni) * 100).Round5(3);
					}
					catch
					{
						dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] = 0;
					}
				}

				//kontrola prov nepřekročil rozpočet
				if ((decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] > mn_puvodni * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"])
				{
					// The provisional quantity is capped at mn_puvodni * pprov - mn_prov_dosud. No
					// supplier quantity is consulted here.
					dsPol.Tables[0].Rows[vrow]["mn_prov_obdobi"] = (mn_puvodni * pprov - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"]).Round5(desMnozstvi);
				}


				//dopočítat za ně zbývající množství
				this.prepocitejZbyvajiciMnozstvi(vrow);

				// Moves the current column right and back after the per-row recalculation.
				// Execution then continues to the column blocks below.
				flex.Col = flex.Col + 1;
				flex.Col = flex.Col - 1;
			}




			// Here the row's values are read and written through the grid by column name, not
			// through dsPol.
			if (flex.Cols[e.Col].Name.ToString().Trim() == "mn_fakt_obdobi")
			{
				//pokud je zaškrtnutá
				if ((bool)flex[e.Row, "vybrano"])
				{


					// The percentage comes from the grid's own mn_rozpocet, with a guard so a zero
					// budget gives 0 instead of throwing. For example, 25 of 200 gives 12.5.
					flex[e.Row, "pr_fakt_obdobi"] = (System.Convert.ToDecimal(flex[e.Row, "mn_rozpocet"]) == 0 ? 0 : System.Convert.ToDecimal(flex[e.Row, "mn_fakt_obdobi"]) / System.Convert.ToDecimal(flex[e.Row, "mn_rozpocet"]) * 100).Round5(3);
					//a do prov. položek vložit fakt. položky
					flex[e.Row, "mn_prov_obdobi"] = flex[e.Row, "mn_fakt_obdobi"];
				}
				// Unlike the per-row paths, which pass vrow, these column blocks call
				// prepocitejZbyvajiciMnozstvi with null.
				this.prepocitejZbyvajiciMnozstvi(null);
				flex.Col = flex.Col + 1;
				flex.Col = flex.Col - 1;
			}

			if (flex.Cols[e.Col].Name.ToString().Trim() == "pr_fakt_obdobi" && vrow >= 0)
			{
				//získání množství, podle kterého se dopocítava (když se čerpá podle zbývajícího množství vezme se mn. zbývající)
				decimal mn_puvodni;
				mn_puvodni = 0M;
				// When CerpatVsechny is false, the base is the smaller of the budget and the
				// current budget minus the current invoiced amount. Budget 200, mn_rozpocet_akt
				// 250 and mn_fakt_dosud_akt 100 give min(200, 150) = 150.
				if (!this.CerpatVsechny)
				{
					if (System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_rozpocet"]) < System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_rozpocet_akt"]) - System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud_akt"]))
					{
						mn_puvodni = System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_rozpocet"]);
					}
					else
					{
						mn_puvodni = System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_rozpocet_akt"]) - System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud_akt"]);
					}
				}
				else
				{
					mn_puvodni = System.Convert.ToDecimal(dsPol.Tables[0].Rows[vrow]["mn_rozpocet"]);
				}

				// Only a ticked item is recomputed. For typ_dodatku other than 1, the invoiced
				// quantity comes from the percentage, or from the cap mn_puvodni * pfakt -
				// mn_fakt_dosud, and is copied to the provisional quantity. For typ_dodatku 1 only
				// the provisional quantity is set.
				if ((bool)flex[e.Row, "vybrano"])
				{
					if (this.typ_dodatku != 1)
					{
						//kontrola, jestli nepřekročil % (kdyby ano, tak dám do množství rozíl mezi rozpočtem a dosud čerpáním a ten % dopočítám)
						if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] * mn_puvodni / 100 > mn_puvodni * pfakt - (decimal)dsPol.Tables[0].Rows[vrow]["mn_fakt_dosud"])
						{
							flex[e.Row, "mn_fakt_obdobi"] = (mn_puvodni * pfakt - (decimal)flex[e.Row, "mn_fakt_dosud"]).Round5(desMnozstvi);
						}
						else
						{
							flex[e.Row, "mn_fakt_obdobi"] = ((mn_puvodni == 0 ? 0 : System.Convert.ToDecimal(flex[e.Row, "pr_fakt_obdobi"]) * mn_puvodni) / 100).Round5(desMnozstvi);
						}
						//a do prov. položek vložit fakt. položky
						flex[e.Row, "mn_prov_obdobi"] = flex[e.Row, "mn_fakt_obdobi"];
					}
					else
					{
						//kontrola prov, jestli nepřekročil % (kdyby ano, tak dám do množství rozíl mezi rozpočtem a dosud čerpáním a ten % dopočítám)
						if ((decimal)dsPol.Tables[0].Rows[vrow]["pr_fakt_obdobi"] * mn_puvodni / 100 > mn_puvodni * pfakt - (decimal)dsPol.Tables[0].Rows[vrow]["mn_prov_dosud"])
						{
							flex[e.Row, "mn_prov_obdobi"] = (mn_puvodni * pfakt - (decimal)flex[e.Row, "mn_prov_dosud"]).Round5(desMnozstvi);
						}
						else
						{
							flex[e.Row, "mn_prov_obdobi"] = ((mn_puvodni == 0 ? 0 : System.Convert.ToDecimal(flex[e.Row, "pr_fakt_obdobi"]) * mn_puvodni) / 100).Round5(desMnozstvi);
						}
					}
				}

				this.prepocitejZbyvajiciMnozstvi(null);
				flex.Col = flex.Col + 1;
				flex.Col = flex.Col - 1;

			}

			if (flex.Cols[e.Col].Name.ToString().Trim() == "mn_prov_obdobi")
			{
				//jestliže není zaškrtnutá, zaškrtni - aby se dal přepočítat zbývající procento
				if (!(bool)flex[e.Row, "vybrano"])
				{
					flex[e.Row, "vybrano"] = true;
				}
				// Recomputes the remaining amounts and moves the current column right and back, as
				// the other column blocks do.
				this.prepocitejZbyvajiciMnozstvi(null);
				flex.Col = flex.Col + 1;
				flex.Col = flex.Col - 1;
			}

			// Final report for paths that reach the end of the method. Each flag is cleared after
			// its message so the next edit starts clean.
			if (Hlaseni)
			{
				MessageBox.Show(StringResource.GetString("strCerpStorno"), StringResource.GetString("strASPE"));
				Hlaseni = false;
			}

			if (Hlaseni2)
			{
				MessageBox.Show(StringResource.GetString("strCerpNepatriStorno"), StringResource.GetString("strASPE"));
				Hlaseni2 = false;
			}
		}
	}
}
