/*
 * Event handlers and recalculation logic for the invoice editor. Edits to the tax period, invoice
 * type, tax mode, partner, note and date controls write into the header row ds.Tables[0].Rows[0],
 * and most of them then call PrepocitejFakturu. PrepocitejFakturu recomputes each non-deleted item
 * row of ds.Tables[1] with AspeShared.Fakturace.Vypocet, sums the items back into the header row,
 * and passes the result to the vypocetFakturace1 and vypocetFakturace2 panels. Shared flags stop
 * handlers from reacting while data loads (NacitamData), while a recalculation runs
 * (prepocitavaSe) or while code resets a control (Vracim). zmeneno, Zmeneno and tbChanged mark the
 * record as edited.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeClient.modulCiselniky.ucCis;
using AspeServer.Interface;
using AspeShared.Fakturace;
using AspeSdilene;
using AspeSdilene.Enums;


namespace AspeClient.modulRealizace.Controls.Fakturace
{
	public partial class udajeFakturace : ProVypocetFA
	{
		/// <summary>
		/// Picks up a change of invoice year, month or tax-period choice. It then looks up the
		/// three VAT rates valid for that period, and if any rate differs from _conf, it swaps in a
		/// new Conf and recalculates the invoice.
		/// </summary>
		private void tb_Obdobi_Changed(System.Object sender, System.EventArgs e)
		{
			if (ds == null)
				return;
			if (NacitamData)
			{
				return;
			}
			// Recalculation writes into controls that raise this handler, so it must not restart
			// while one is running.
			if (prepocitavaSe) return;
			
			// Index 0 means the tax period follows the invoice's own year and month. Any other
			// item carries the period in its text, which is handled in the else branch.
			if (cBsazbaDPH.SelectedIndex == 0)
			{
                if ((sender as Control).Name == "tb_rok")
                {
					ds.Tables[0].Rows[0]["rok"] = tb_rok.Text;
                }
                // Switching back to index 0 clears the explicit tax period stored in the header
                // row.
                if ((sender as Control).Name == "cBsazbaDPH")
                {
                    ds.Tables[0].Rows[0]["rok_dan_obdobi"] = System.DBNull.Value;
                    ds.Tables[0].Rows[0]["mesic_dan_obdobi"] = System.DBNull.Value;
                }

				// Rates are looked up only when the year has exactly four characters, so a
				// half-typed year only marks the record changed.
				if (tb_rok.Text.Trim().Length == 4)
				{
					decimal x1 = _conf.dph1;
					decimal x2 = _conf.dph2;
					decimal x3 = _conf.dph3;
					bool zmena = false;

					// Period key is the year text followed by the month as two digits. cb_mesic
					// index 2, for example, becomes month 3 and is appended as "03".
					double[] sazby = varianta.VratSazbyZaObdobi(tb_rok.Text.Trim() + (cb_mesic.SelectedIndex + 1).ToString().PadLeft(2, '0'));
					// Each of the three rates is compared as a double against the current
					// configuration. Any difference sets zmena and keeps the new value, while
					// unchanged rates stay as they were.
					if (sazby[0] != Convert.ToDouble(_conf.dph1))
					{
						x1 = Convert.ToDecimal(sazby[0]);
						zmena = true;
					}

					if (sazby[1] != Convert.ToDouble(_conf.dph2))
					{
						x2 = Convert.ToDecimal(sazby[1]);
						zmena = true;
					}

					if (sazby[2] != Convert.ToDouble(_conf.dph3))
					{
						x3 = Convert.ToDecimal(sazby[2]);
						zmena = true;
					}


					if (zmena)
					{
						// _conf is replaced before zobrazDPHDleConf and PrepocitejFakturu run, so
						// the display and every item recalculation use the new rates.
						_conf = new Conf(x1, x2, x3);
						zobrazDPHDleConf();
                        tbChanged(sender, e);
						tb_isprofin.txtBox.Focus();
						PrepocitejFakturu(sender, false, false, false ,0);
					}
					else
					{
						tbChanged(sender, e);
					}
				}
				else
				{
					tbChanged(sender, e);
				}
			}
			else
			{
				// An empty selection carries no period to parse, so nothing is stored or
				// recalculated.
				if (this.cBsazbaDPH.Text == string.Empty)
					return;

                if ((sender as Control).Name == "tb_rok")
                {
					ds.Tables[0].Rows[0]["rok"] = tb_rok.Value;
                }

				// Year is the first four characters of the selected text, and the month is the two
				// characters starting at index 5. The text must therefore be at least seven
				// characters long.
				ds.Tables[0].Rows[0]["rok_dan_obdobi"] = this.cBsazbaDPH.Text.Substring(0, 4);
                ds.Tables[0].Rows[0]["mesic_dan_obdobi"] = this.cBsazbaDPH.Text.Substring(5, 2).PadLeft(2, '0');
				
				decimal x1 = _conf.dph1;
				decimal x2 = _conf.dph2;
				decimal x3 = _conf.dph3;
				bool zmena = false;

				double[] sazby = varianta.VratSazbyZaObdobi(this.cBsazbaDPH.Text.Substring(0, 4) + this.cBsazbaDPH.Text.Substring(5, 2).PadLeft(2, '0'));
				if (sazby[0] != Convert.ToDouble(_conf.dph1))
				{
					x1 = Convert.ToDecimal(sazby[0]);
					zmena = true;
				}

				if (sazby[1] != Convert.ToDouble(_conf.dph2))
				{
					x2 = Convert.ToDecimal(sazby[1]);
					zmena = true;
				}

				if (sazby[2] != Convert.ToDouble(_conf.dph3))
				{
					x3 = Convert.ToDecimal(sazby[2]);
					zmena = true;
				}

				if (zmena)
				{
					_conf = new Conf(x1, x2, x3);
					zobrazDPHDleConf();
					tbChanged(sender, e);
					
					tb_isprofin.txtBox.Focus();
					PrepocitejFakturu(sender, false, false, false, 0);
				}
				else
				{
					tbChanged(sender, e);
				}
			}

		}
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SpustiExterniAplikaci();
		}
		/// <summary>
		/// Opens the address that varianta builds for the current invoice ID through the shell, so
		/// the operating system picks the handler for it.
		/// </summary>
		private void SpustiExterniAplikaci()
		{
			// Without a saved invoice ID there is nothing to open, so only an information message
			// is shown.
			if (tbID.Text.Equals(""))
			{
				MessageBox.Show(StringResource.GetString("strNeniID")
					, StringResource.GetString("strInfo")
					, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			
			string url = varianta.VratUrlTELDAREL("faktura", tbID.Text);
			
			
			System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(url);
			startInfo.UseShellExecute = true;
			startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
			System.Diagnostics.Process.Start(startInfo);
		}

		#region Aby se doplnila prazdny font
		/// <summary>
		/// Exposes the class's NePrepocitavejZalohu value through the overridable member of
		/// ProVypocetFA.
		/// </summary>
		public override bool _NePrepocitavejZalohu
		{
			get { return NePrepocitavejZalohu; }
		}

		/// <summary>
		/// Full recalculation. Item rows are recomputed first, then their totals are summed into
		/// the header row, and finally both calculation panels are refreshed. PrvniNacteni selects
		/// the argument set used on first load, and _pocitatZhora means header-level discount and
		/// valorization values are kept rather than rebuilt from the items.
		/// </summary>
		public override void PrepocitejFakturu(System.Object sender, bool _pocitatZhora, bool prepoctizaklady, bool PrvniNacteni , int pokus)
		{
			if (prepocitavaSe)
				return;

			IZakazka zakataz = null;
			if (varianta != null)
			{
				zakataz = (IZakazka)(((IPrvek)varianta).Parent);
			}


			// Decimal-place settings and the retention type come from the parent contract of
			// varianta and are passed into each item calculation.
			int pocet_des_mnoz_pr_cerp = Convert.ToInt32(zakataz.VratVlastnost("pocet_des_mnoz_pr_cerp"));
			int pocet_des_celk_oc_pr_cerp = Convert.ToInt32(zakataz.VratVlastnost("pocet_des_celk_oc_pr_cerp"));
			typ_pozastavka = Convert.ToBoolean(zakataz.VratVlastnost("typ_pozastavka"));

			// Set before any row is touched, so handlers fired by the writes below return early,
			// and cleared again at the end of the method.
			prepocitavaSe = true;
			int typ_zadani = Convert.ToInt32(ds.Tables[0].Rows[0]["typ_zadani"]);

			#region regularni faktura
			
				if (ds != null && ds.Tables.Count > 0)
				{
					if (ds.Tables.Count > 1)
					{


						// Only a change of the header discount amount or percentage in top-down
						// mode calls rozpocitejHodnotuDoPolozek, and it runs before the item rows
						// are recomputed.
						if (((sender is Control) && ((sender as Control).Name == "c1procentoSleva" || (sender as Control).Name == "c1Sleva")) && _pocitatZhora)
							rozpocitejHodnotuDoPolozek(sender);


                        if (ds.Tables.Count > 1 && ds.Tables[2].Rows.Count > 0)
						{
							// While ds.Tables[2] has non-deleted rows, sectiSubdodavky runs for
							// every non-deleted item row before the item recalculation.
							foreach (DataRow sp in ds.Tables[1].Rows)
							{
                                if (sp.RowState != DataRowState.Deleted && existujiNesmazaneRows(ds.Tables[2]))
									sectiSubdodavky(sp);
							}
						}
						// The name of the control that triggered the change is passed to Vypocet.
						// It stays empty when sender is null or not a Control, as in the call from
						// cBTypFa_SelectedIndexChanged.
						string name = "";
						if (sender != null && sender is Control)
						{
							name = (sender as Control).Name;
						}
                        if (existujiNesmazaneRows(ds.Tables[1]))
                        {

                            foreach (DataRow sp in ds.Tables[1].Rows)
                            {
                                if (sp.RowState != DataRowState.Deleted)
                                {
                                    AspeShared.Fakturace.Vypocet vypocet = new AspeShared.Fakturace.Vypocet(name, _conf
                                        , chBNEzaokrouhlovatDPH.Checked, sp, typ_pozastavka
                                        , pocet_des_mnoz_pr_cerp, pocet_des_celk_oc_pr_cerp, ValorizacniFA, prenes_DPH, SlevaBezValor, typ_zadani);


                                    // On first load the row is computed with a second argument of
                                    // 0 and no sender. Later calls pass 2 and the sender.
                                    if (PrvniNacteni)
                                    {
                                        vypocet.prepocti(2, 0, null);
                                    }
                                    else
                                    {
                                        vypocet.prepocti(2, 2, sender);
                                    }
                                }
                            }

                            
                            // The second panel reloads only after every item row has been
                            // recomputed.
                            vypocetFakturace2.NactiData();
                        }

                        if(existujiNesmazaneRows(ds.Tables[1]))  
						{


							if (ds.Tables[1].Rows.Count > 0)
							{
								DataRow sp = ds.Tables[0].Rows[0];

								// Header totals are zeroed and then rebuilt as running sums over
								// the item rows below.
								sp["cerpano_zaklad1"] = 0;
								sp["cerpano_zaklad2"] = 0;
								sp["cerpano_zaklad3"] = 0;
								sp["cerpano_valor1"] = 0;
								sp["cerpano_valor2"] = 0;
								sp["cerpano_valor3"] = 0;


								// In top-down mode, valorization and discount were entered on the
								// header, so they keep their values instead of being re-summed
								// from the items.
								if (!_pocitatZhora)
								{
									sp["valorizace_p"] = 0;
									sp["valorizace"] = 0;
									sp["sleva"] = 0;
									sp["sleva_p"] = 0;
								}
								sp["pozastavka"] = 0;
								sp["pozastavka_p"] = 0;
								sp["zadrzne"] = 0;
								sp["zadrzne_p"] = 0;
								sp["zaklad1"] = 0;
								sp["zaklad2"] = 0;
								sp["zaklad3"] = 0;
								sp["dph1"] = 0;
								sp["dph2"] = 0;
								sp["dph3"] = 0;
								sp["celkem"] = 0;

								sp["subd_int"] = 0;
								sp["subd_ext"] = 0;


								int pocet = 0;
								foreach (DataRow sp1 in ds.Tables[1].Rows)
								{

								    // Rows marked Deleted stay in the collection until changes are
								    // accepted, so they must be skipped to keep them out of the
								    // totals.
								    if (sp1.RowState != DataRowState.Deleted)
								    {
								        pocet++;

								        // A valorization invoice sums only the cerpano_valor
								        // columns, and any other invoice sums only the
								        // cerpano_zaklad columns. The unused group stays at zero.
								        if (ValorizacniFA)
								        {
								            sp["cerpano_valor1"] = sectiObjekty(sp["cerpano_valor1"], sp1["cerpano_valor1"]);
								            sp["cerpano_valor2"] = sectiObjekty(sp["cerpano_valor2"], sp1["cerpano_valor2"]);
								            sp["cerpano_valor3"] = sectiObjekty(sp["cerpano_valor3"], sp1["cerpano_valor3"]);
								        }
								        else
								        {
								            sp["cerpano_zaklad1"] = sectiObjekty(sp["cerpano_zaklad1"], sp1["cerpano_zaklad1"]);
								            sp["cerpano_zaklad2"] = sectiObjekty(sp["cerpano_zaklad2"], sp1["cerpano_zaklad2"]);
								            sp["cerpano_zaklad3"] = sectiObjekty(sp["cerpano_zaklad3"], sp1["cerpano_zaklad3"]);
								        }

								        // soucet_cerpano is the base amount across all three
								        // rates. For a valorization invoice it is set to zero, and
								        // the valor sum goes into soucet_cerpano_valor instead.
								        object soucet_cerpano;

								        object soucet_cerpano_valor = null;

								        if (ValorizacniFA)
								        {
								            soucet_cerpano = 0;
								            soucet_cerpano_valor = sectiObjekty(sp["cerpano_valor1"], sp["cerpano_valor2"]);
								            soucet_cerpano_valor = sectiObjekty(soucet_cerpano_valor, sp["cerpano_valor3"]);
								        }
								        else
								        {
								            soucet_cerpano = sectiObjekty(sp["cerpano_zaklad1"], sp["cerpano_zaklad2"]);
								            soucet_cerpano = sectiObjekty(soucet_cerpano, sp["cerpano_zaklad3"]);
								        }

								        // Percentages are recomputed on every pass from the
								        // running totals, so after the last row they reflect all
								        // items.
								        if (!_pocitatZhora)
								        {


								            sp["valorizace"] = sectiObjekty(sp["valorizace"], sp1["valorizace"]);
								            sp["sleva"] = sectiObjekty(sp["sleva"], sp1["sleva"]);

								            if (ValorizacniFA)
								            {
								                if (SlevaBezValor)
								                {
								                    sp["valorizace_p"] = zjistiProcento(soucet_cerpano_valor, sp["valorizace"]);
								                    sp["sleva_p"] = zjistiProcento(soucet_cerpano_valor, sp["sleva"]);
								                }
								                else
								                {
								                    // Without SlevaBezValor, the discount percentage is
								                    // taken against the base plus valorization. With a
								                    // base of 1000 and valorization of 100, for example,
								                    // sleva_p is derived from sleva against 1100,
								                    // whereas with SlevaBezValor it is derived against
								                    // 1000.
								                    sp["valorizace_p"] = zjistiProcento(soucet_cerpano_valor, sp["valorizace"]);
								                    sp["sleva_p"] =
								                        zjistiProcento(sectiObjekty(soucet_cerpano_valor, sp["valorizace"]),
								                            sp["sleva"]);
								                }
								            }
								            else
								            {
								                if (SlevaBezValor)
								                {
								                    sp["valorizace_p"] = zjistiProcento(soucet_cerpano, sp["valorizace"]);
								                    sp["sleva_p"] = zjistiProcento(soucet_cerpano, sp["sleva"]);
								                }
								                else
								                {
								                    sp["valorizace_p"] = zjistiProcento(soucet_cerpano, sp["valorizace"]);
								                    sp["sleva_p"] =
								                        zjistiProcento(sectiObjekty(soucet_cerpano, sp["valorizace"]), sp["sleva"]);
								                }
								            }
								        }







								        sp["zaklad1"] = sectiObjekty(sp["zaklad1"], sp1["zaklad1"]);
								        sp["zaklad2"] = sectiObjekty(sp["zaklad2"], sp1["zaklad2"]);
								        sp["zaklad3"] = sectiObjekty(sp["zaklad3"], sp1["zaklad3"]);
								        sp["dph1"] = sectiObjekty(sp["dph1"], sp1["dph1"]);
								        sp["dph2"] = sectiObjekty(sp["dph2"], sp1["dph2"]);
								        sp["dph3"] = sectiObjekty(sp["dph3"], sp1["dph3"]);


								        // Base for the retention percentages is the base plus
								        // valorization minus discount, with the three VAT amounts
								        // added unless typ_pozastavka is set. In a valorization
								        // invoice soucet_cerpano is zero here, so this base starts
								        // from valorizace alone.
								        object soucet = sectiObjekty(soucet_cerpano, sp["valorizace"]);
								        soucet = odectiObjekty(soucet, sp["sleva"]);
								        if (!typ_pozastavka)
								        {
								            soucet = sectiObjekty(soucet, sp["dph1"]);
								            soucet = sectiObjekty(soucet, sp["dph2"]);
								            soucet = sectiObjekty(soucet, sp["dph3"]);
								        }

								        sp["pozastavka"] = sectiObjekty(sp["pozastavka"], sp1["pozastavka"]);
								        sp["pozastavka_p"] = zjistiProcento(soucet, sp["pozastavka"]);

								        sp["zadrzne"] = sectiObjekty(sp["zadrzne"], sp1["zadrzne"]);
								        sp["zadrzne_p"] = zjistiProcento(soucet, sp["zadrzne"]);


								        sp["celkem"] = sectiObjekty(sp["celkem"], sp1["celkem"]);


								        sp["subd_int"] = sectiObjekty(sp["subd_int"], sp1["subd_int"]);
								        sp["subd_ext"] = sectiObjekty(sp["subd_ext"], sp1["subd_ext"]);
								    }

								}

							    // The first panel receives the aggregated header row and is then
							    // recalculated with the header-level arguments.
							    vypocetFakturace1.NactiData(sp,typ_pozastavka, ValorizacniFA, prenes_DPH);

							    vypocetFakturace1.prepocti(sender, _conf,
							        this.chBNEzaokrouhlovatDPH.Checked,
							        sp, typ_pozastavka, false, true, 1);

							}
							else
							{
							    // Both this branch and the two below handle the case without item
							    // rows. Here the header row is recalculated directly, and the
							    // second panel is cleared.
							    if (PrvniNacteni)
							    {
							        vypocetFakturace1.prepocti(sender, _conf,
							            this.chBNEzaokrouhlovatDPH.Checked,
							            ds.Tables[0].Rows[0], typ_pozastavka,  false, false,  1);
							    }
							    else
							    {
							        vypocetFakturace1.prepocti(sender, _conf,
							            this.chBNEzaokrouhlovatDPH.Checked,
							            ds.Tables[0].Rows[0], typ_pozastavka, true, true,  1);
							    }
							    vypocetFakturace2.VynulujData();
							}
						}
						else
						{
							if (ds.Tables[0].Rows.Count > 0)
							{
								if (PrvniNacteni)
								{
									vypocetFakturace1.prepocti(sender, _conf, this.chBNEzaokrouhlovatDPH.Checked, ds.Tables[0].Rows[0], typ_pozastavka, false, false, 1);
								}
								else
								{
									vypocetFakturace1.prepocti(sender, _conf, this.chBNEzaokrouhlovatDPH.Checked, ds.Tables[0].Rows[0], typ_pozastavka, true, true,  1);
								}
								vypocetFakturace2.VynulujData();
							}
						}

					}
					else
					{
						if (ds.Tables[0].Rows.Count > 0)
						{
							if (PrvniNacteni)
							{
								vypocetFakturace1.prepocti(sender, _conf, this.chBNEzaokrouhlovatDPH.Checked, ds.Tables[0].Rows[0], typ_pozastavka, false, false, 1);
							}
							else
							{
								vypocetFakturace1.prepocti(sender, _conf, this.chBNEzaokrouhlovatDPH.Checked, ds.Tables[0].Rows[0], typ_pozastavka, true, true, 1);
							}
							vypocetFakturace2.VynulujData();
						}
					}
				}
		
			#endregion
			prepocitavaSe = false;
		}

        /// <summary>
        /// Variant of the recalculation that delegates the item and header arithmetic to
        /// AspeShared.Fakturace.PrepocetFaktury. It then only refreshes the two panels.
        /// </summary>
        public void PrepocitejFakturunew(System.Object sender, bool _pocitatZhora, bool prepoctizaklady, bool PrvniNacteni, int pokus)
		{
			if (prepocitavaSe)
				return;

			IZakazka zakataz = null;
			if (varianta != null)
			{
				zakataz = (IZakazka)(((IPrvek)varianta).Parent);
			}


			int pocet_des_mnoz_pr_cerp = Convert.ToInt32(zakataz.VratVlastnost("pocet_des_mnoz_pr_cerp"));
			int pocet_des_celk_oc_pr_cerp = Convert.ToInt32(zakataz.VratVlastnost("pocet_des_celk_oc_pr_cerp"));
			typ_pozastavka = Convert.ToBoolean(zakataz.VratVlastnost("typ_pozastavka"));

			prepocitavaSe = true;

			prepocitavaSe = true;

			#region regularni faktura

			if (ds != null && ds.Tables.Count > 0)
			{
				if (ds.Tables.Count > 1)
				{

				    AspeShared.Fakturace.PrepocetFaktury prep = new PrepocetFaktury();

				   // ds is replaced by the DataSet the shared calculation returns, so every check
				   // below reads the returned tables.
				   ds= prep.PrepocitejFakturu(sender, _pocitatZhora, prepoctizaklady, typ_pozastavka
				        , !this.chBNEzaokrouhlovatDPH.Checked, zaokrMnozstvi, zaokrCenu
				        , ds, htPKVTyp, _conf, this.ValorizacniFA, this.prenes_DPH, this.SlevaBezValor);
				    vypocetFakturace2.NactiData();




                    if (existujiNesmazaneRows(ds.Tables[1]))
						{


                            if (ds.Tables[1].Rows.Count > 0)
                            {
                                // With item rows, the first panel only loads the already computed
                                // header row, and no second calculation runs.
                                vypocetFakturace1.NactiData(ds.Tables[0].Rows[0], typ_pozastavka, ValorizacniFA, prenes_DPH);
                            }
							else
							{
							    if (PrvniNacteni)
							    {
							        vypocetFakturace1.prepocti(sender, _conf,
							            this.chBNEzaokrouhlovatDPH.Checked,
							            ds.Tables[0].Rows[0], typ_pozastavka, false, false, 1);
							    }
							    else
							    {
							        vypocetFakturace1.prepocti(sender, _conf,
							            this.chBNEzaokrouhlovatDPH.Checked,
							            ds.Tables[0].Rows[0], typ_pozastavka, true, true, 1);
							    }
							    vypocetFakturace2.VynulujData();
							}
						}
						else
						{
							if (ds.Tables[0].Rows.Count > 0)
							{
								if (PrvniNacteni)
								{
									vypocetFakturace1.prepocti(sender, _conf, this.chBNEzaokrouhlovatDPH.Checked, ds.Tables[0].Rows[0], typ_pozastavka, false, false, 1);
								}
								else
								{
									vypocetFakturace1.prepocti(sender, _conf, this.chBNEzaokrouhlovatDPH.Checked, ds.Tables[0].Rows[0], typ_pozastavka, true, true, 1);
								}
								vypocetFakturace2.VynulujData();
							}
						}

					}
					else
					{
						if (ds.Tables[0].Rows.Count > 0)
						{
							if (PrvniNacteni)
							{
								vypocetFakturace1.prepocti(sender, _conf, this.chBNEzaokrouhlovatDPH.Checked, ds.Tables[0].Rows[0], typ_pozastavka, false, false, 1);
							}
							else
							{
								vypocetFakturace1.prepocti(sender, _conf, this.chBNEzaokrouhlovatDPH.Checked, ds.Tables[0].Rows[0], typ_pozastavka, true, true, 1);
							}
							vypocetFakturace2.VynulujData();
						}
					}
				}
			
            #endregion
            prepocitavaSe = false;
		}
		
		/// <summary>
		/// Changing the invoice type sets ValorizacniFA and removes rows that the new type does not
		/// use. It then recalculates with a null sender, so no control-specific step runs.
		/// </summary>
		private void cBTypFa_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (NacitamData)
			{
				return;
			}
            cb_typ_zadani.Enabled = false;
			if (cBTypFa.SelectedIndex == 1 || cBTypFa.SelectedIndex == 2)
			{
				// Delete() on a row added since the last accept removes it from the collection, so
				// the same index then holds the next row. Any other row is only marked Deleted,
				// and the next pass sees that state and moves on. Either way, every live row is
				// deleted without skipping any.
				int i = 0;
				while (i < ds.Tables[2].Rows.Count)
				{
			        if (ds.Tables[2].Rows[i].RowState != DataRowState.Deleted)
			            ds.Tables[2].Rows[i].Delete();
			        else
			            i++;
				}
				// Type 1 also drops all item rows and is not a valorization invoice. Type 2 keeps
				// the items and is a valorization invoice.
				if (cBTypFa.SelectedIndex == 1)
				{
					ValorizacniFA = false;
					i = 0;
					while (i < ds.Tables[1].Rows.Count)
					{
                        if (ds.Tables[1].Rows[i].RowState != DataRowState.Deleted)
                            ds.Tables[1].Rows[i].Delete();
                        else
                            i++;
					}
				}
				else
				{
					ValorizacniFA = true;
				}

			}
			else
			{
				ValorizacniFA = false;
			}
			tbChanged(sender, null);

			// Both panels learn the new mode before the recalculation that follows.
			vypocetFakturace1.NastavValorizaci(ValorizacniFA);
			vypocetFakturace2.NastavValorizaci(ValorizacniFA);
			PrepocitejFakturu(null,false , true, false , 1);		
		}

        /// <summary>
        /// Passing true locks the entry-type and invoice-type choices, and passing false unlocks
        /// them.
        /// </summary>
        public override void NastavNeprepocitavat(bool Nastav)
        {
            cb_typ_zadani.Enabled = !Nastav;
            cBTypFa.Enabled = !Nastav;
        }
        #endregion



        private void cb_typ_zadani_SelectedIndexChanged_1(System.Object sender, System.EventArgs e)
		{

            if (cb_typ_zadani.SelectedIndex >= 0)
            {
                // The index is stored as typ_zadani in the header row, where PrepocitejFakturu
                // reads it and passes it to each item calculation.
                ds.Tables[0].Rows[0]["typ_zadani"] = cb_typ_zadani.SelectedIndex;
            }

			// cBFaze is changed only when TELDAREL_EU_Fondy is set. Index 0 disables it and any
			// other index enables it.
			if(cb_typ_zadani.SelectedIndex == 0 && TELDAREL_EU_Fondy)
				{
					cBFaze.Enabled = false;
				}
				else
				{
					if (TELDAREL_EU_Fondy)
						cBFaze.Enabled = true;
				}
			tbChanged(cb_typ_zadani, null);
		}

		private void vypocetFakturace1_Load(object sender, EventArgs e)
		{

		}



		/// <summary>
		/// Builds filtr as an OR of partner-code conditions from dsClenoveSdruzeni. Codes 5 and 7,
		/// for example, give "c_partneri.kod =5 or c_partneri.kod =7", and the result stays empty
		/// when there is no dataset or no rows.
		/// </summary>
		private void NastavDodavatele()
		{
			filtr = string.Empty;

			if (dsClenoveSdruzeni != null)
			{
				foreach (DataRow dr in dsClenoveSdruzeni.Tables[0].Rows)
				{
					if (filtr == string.Empty)
					{
						filtr = "c_partneri.kod =" + dr["kod"].ToString();
					}
					else
					{
						filtr = filtr + " or c_partneri.kod =" + dr["kod"].ToString();
					}
				}
			}
		}

        private void cBTypDph_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ds == null)
                return;

            if (NacitamData)
            {
                return;
            }
            // Vracim is set while this handler resets its own selection below, so that nested call
            // returns here.
            if(Vracim)
                return;

            // Before a non-zero tax mode is accepted, modFakturace.PreneseniDPH must approve it
            // for the current customer and supplier pair.
            if (cBTypDph.SelectedIndex == 1 || cBTypDph.SelectedIndex == 2)
            {
                int investor = -1;
                int dodavatel = -1;
                // Which lookup holds the customer and which holds the supplier depends on the
                // company role. Outside that role, the supplier stays -1 when typSdruzeni is 0.
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.VELNEVIO)
                {
                    investor = modulAspe.GlobalObj.VratJakoIntIDBnull(tbk_investorPravy.likeTextBox.Tag);
                    dodavatel = modulAspe.GlobalObj.VratJakoIntIDBnull(tb_k_investor1.likeTextBox.Tag);
                }
                else
                {
                    investor = modulAspe.GlobalObj.VratJakoIntIDBnull(tb_k_investor1.likeTextBox.Tag);
                     if (typSdruzeni != 0)

                    {
                        
                        dodavatel = modulAspe.GlobalObj.VratJakoIntIDBnull(tbk_investorPravy.likeTextBox.Tag);
                    }
                }


                bool prenes = modFakturace.PreneseniDPH(investor, dodavatel);
                // A rejected mode sets the selection back to 0 and shows a message, leaving
                // prenes_DPH and the panels unchanged.
                if (prenes == false)
                {
					Vracim = true;
                    cBTypDph.SelectedIndex = 0;
                    MessageBox.Show(StringResource.GetString("strPrenesFA"),StringResource.GetString("strASPE"));
					Vracim = false;
                    return;
                }
            }

            // The accepted mode is stored and pushed to both panels before the recalculation, so
            // all three use the same value.
            prenes_DPH = (byte)cBTypDph.SelectedIndex;
            vypocetFakturace1._prenes_DPH = prenes_DPH;
            vypocetFakturace2._prenes_DPH = prenes_DPH;
            PrepocitejFakturu(sender, false, true, false, 1);
            zmeneno = true;
            

        }

		private void tb_rok_Validating(object sender, CancelEventArgs e)
		{
			// A missing year cancels validation, which keeps focus in the year box until a value
			// is entered.
			if (tb_rok.Value == System.DBNull.Value || tb_rok.Value == null || tb_rok.Value.ToString().Trim() == "")
			{
				e.Cancel = true;
			}
		}

		private void tb_rok_KeyPress(object sender, KeyPressEventArgs e)
		{
			char c = e.KeyChar;

			// Only the four listed control characters and the digits are passed on. Every other
			// key is marked handled, so it never reaches the text box.
			switch (c)
			{

				case (char)27:
				case (char)9:
				case (char)13:
				case (char)8:
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
				case '0':
					base.OnKeyPress(e);
					break;

				default:
					e.Handled = true;
					break;

					
			}
		}

		private void vypocetFakturace2_Load(object sender, EventArgs e)
		{

		}

        private void checkBoxKonecnaFaktura_CheckedChanged(object sender, EventArgs e)
        {
            zmeneno = true;
            // Stores the final-invoice flag directly in the header row, with no recalculation.
            ds.Tables[0].Rows[0]["teldarel_final_fa"] = checkBoxKonecnaFaktura.Checked;
        }

        private void btnPoznamka_Click(object sender, EventArgs e)
        {
            using (frmPoznamka frmP = new frmPoznamka())
            {
                
                // Dialog starts with the trimmed note from the header row.
                frmP.Text2 = ds.Tables[0].Rows[0]["poznamka"].ToString().Trim(); ;
                if (frmP.ShowDialog() == DialogResult.OK)
                {
                    // Only a text that differs after trimming is written back, so confirming an
                    // unchanged note does not mark the record changed.
                    if (ds.Tables[0].Rows[0]["poznamka"].ToString().Trim() != frmP.Text2)
                    {
                        
                        ds.Tables[0].Rows[0]["poznamka"] = frmP.Text2;
                        zmeneno = true;

                    }
                }
                // Button state is refreshed after the dialog whatever its result. It shows filled
                // only when the stored note is non-null and not blank.
                btnPoznamka.EmptyORFull = !(ds.Tables[0].Rows[0]["poznamka"].ToString().Trim() == string.Empty) && !(ds.Tables[0].Rows[0]["poznamka"] == System.DBNull.Value);
            }
        }

        private void cBFaze_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (NacitamData)
            {
                return;
            }
            zmeneno = true;
        }

        private void ucAutoLookUpTextBox3_OnThreeDotButtonClick(object sender)
        {
            AspeClient.modulCiselniky.frmCisPartneriBU frm = new AspeClient.modulCiselniky.frmCisPartneriBU();
            // If either Tag does not convert to an int, the exception is swallowed and the rest of
            // the try block is skipped, so the dialog opens without those presets.
            try
            {
                frm.pgsCisPartneriBU1.KodPartneraDefault = System.Convert.ToInt32(tb_k_investor1.likeTextBox.Tag);
                frm.pgsCisPartneriBU1.KodVety = System.Convert.ToInt32(button4.Tag);
            }
            catch
            { }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Only a confirmed choice updates the Tag of button4.
                nastavTag(button4, frm.pgsCisPartneriBU1.KodVety);
            }
        }

        private void tabControl1_Click(object sender, EventArgs e)
        {
            tabPage1.Focus();
        }

        /// <summary>
        /// Partner picker for the customer. For the VELNEVIO company type within an association,
        /// the list is limited to association members.
        /// </summary>
        private void tb_k_investor1_OnThreeDotButtonClick(object sender)
        {
            // The partner list is narrowed to filtr, as built by NastavDodavatele, only in the
            // condition below.
            AspeClient.modulCiselniky.frmCisPartneri frm = new AspeClient.modulCiselniky.frmCisPartneri();

            if (RoleFirmy.TypFirmy() == TYP_FIRMY.VELNEVIO && typSdruzeni != 0)
            {

                frm.pgsCisPartneri1.GridWhere = filtr;
            }
            try
            {
                frm.pgsCisPartneri1.KodVety = System.Convert.ToInt32(tb_k_investor1.likeTextBox.Tag);
            }
            catch
            { }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // With a non-zero tax mode, the newly picked partner must pass
                // modFakturace.PreneseniDPH. If it does not, a message is shown and the previous
                // partner stays.
                if (cBTypDph.SelectedIndex == 1 || cBTypDph.SelectedIndex == 2)
                {
                    int investor = -1;
                    int dodavatel = -1;
                    if (RoleFirmy.TypFirmy() == TYP_FIRMY.VELNEVIO)
                    {
                        investor = modulAspe.GlobalObj.VratJakoIntIDBnull(tbk_investorPravy.likeTextBox.Tag);
                        dodavatel = modulAspe.GlobalObj.VratJakoIntIDBnull(frm.pgsCisPartneri1.KodVety);
                    }
                    else
                    {
                        investor = modulAspe.GlobalObj.VratJakoIntIDBnull(frm.pgsCisPartneri1.KodVety);
                        if (typSdruzeni != 0)
                        
                        {
           
                            dodavatel = modulAspe.GlobalObj.VratJakoIntIDBnull(tbk_investorPravy.likeTextBox.Tag);
                           
                        }
                    }
                    bool prenes = modFakturace.PreneseniDPH(investor, dodavatel);
                    if (prenes == false)
                    {
                        MessageBox.Show(StringResource.GetString("strHlas"),StringResource.GetString("strASPE"));
                        return;
                    }
                }

                
                nastavTag(tb_k_investor1.likeTextBox, frm.pgsCisPartneri1.KodVety);
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.VELNEVIO)
                {
                    // In that company role, when a contract is selected, the picked partner is
                    // compared with the contract's k_dodavatel. A mismatch only warns, and the new
                    // partner is kept.
                    if (ucLookUpSmlouvaVELNEVIO.Tag != null && ucLookUpSmlouvaVELNEVIO.Tag != System.DBNull.Value)
                    {
                        if (dsVELNEVIO.Tables[0].Select("kod = " + ucLookUpSmlouvaVELNEVIO.Tag)[0]["k_dodavatel"] != System.DBNull.Value)
                        {
                            if ((int) tb_k_investor1.likeTextBox.Tag != (int) dsVELNEVIO.Tables[0].Select("kod = " + ucLookUpSmlouvaVELNEVIO.Tag)[0]["k_dodavatel"])
                            {
                                MessageBox.Show("Byl zadán jiný dodavatel, než který je uveden ve smlouvě.", "Aspe",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                
                            }
                        }
                    }

                }
                Zmeneno = true;

            }
        }

        private void tabPage2_Click(object sender, EventArgs e)
        {
            tableLayoutPanel1.Focus();
        }

		private void aspeDateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
			if(NacitamData)
				return;
			// When closing is enforced, a date on or before dat_uzaverky is replaced by the
			// following day. NacitamData is held true during the reset so the nested ValueChanged
			// returns early and does not call tbChanged.
			if (uzavirat_cerpani && Convert.ToDateTime(aspeDateTimePicker1.Value).Date <= dat_uzaverky.Date)
			{
				NacitamData = true;
				MessageBox.Show(StringResource.GetString("strZvolDat"),StringResource.GetString("strASPE"),MessageBoxButtons.OK);
				aspeDateTimePicker1.Value = dat_uzaverky.AddDays(1).Date;
				NacitamData = false;
			}
			else
			{
				tbChanged(sender, e);
			}
		}

		private void aspeDescriptionDDP1_TextChanged(object sender, EventArgs e)
		{
			if (NacitamData)
				return;

			// Any description edit outside of loading marks the record changed, with no
			// recalculation.
			zmeneno = true;
		}
	}
}
