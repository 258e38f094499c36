/*
 * Builds the lines of an invoice held in the shared DataSet ds from drawing protocols, and manages
 * the tab that hosts the breakdown control. ds holds a one-row header in Tables[0], stage rows in
 * Tables[1] and breakdown rows in Tables[2]. Both import methods first remove stage rows of type 0
 * and their breakdown rows. They then rebuild those rows, store header amounts and VAT rates, and
 * push the result to the form through _NastavData. The rounding fields zaokrMnozstvi, zaokrCenu
 * and zaokrJOC are read at the start of each import and used by every later rounding step.
 */
using System;
using System.Windows.Forms;
using System.Data;
using AspeServer.Interface;
using AspeSdilene;
using AspeClient.modulAspe;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.TextBoxs;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;
using AspeShared.Fakturace;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
	public partial class udajeFakturace : ProVypocetFA
	{
		/// <summary>
		/// Import položek ze zjišťováku
		/// </summary>
		/// <param name="Month">Měsíc</param>
		/// <param name="Year">Rok</param>
		[AspeSdilene.Modify("HO","16.12.2004")]
		private void importPolozekZeZjistovaku(int Month,int Year, int kObjednatel, bool Nezaokrouhlovat_DPH)
		{
            //Je treba vypocitat zaokrouhleni z v ekonomacim modulu
            IZakazka RelZak;
		    // The cast throws if the parent of varianta does not implement IZakazka, so the
		    // rounding settings can only be read for a variant that sits under an order.
		    RelZak = (IZakazka) varianta.Parent;

            DataSet zakldat;
            zakldat = RelZak.VratVlastnosti(new string[] { "pocet_des_mnoz_pr_cerp", "pocet_des_celk_oc_pr_cerp", "pocet_des_jedn_oc_pr"});

            // These are decimal-place counts. zaokrCenu is the number of decimals that Round5 uses
            // for money amounts later in this method, and all three are passed on to the invoice
            // recalculation. The query must return at least one row.
            zaokrMnozstvi = Convert.ToInt32(zakldat.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"]);
            zaokrCenu = Convert.ToInt32(zakldat.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
            zaokrJOC = Convert.ToInt32(zakldat.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"]);


			// At least three tables are required: header, stage rows and breakdown rows. Otherwise
			// nothing is imported and only zmeneno is set at the end.
			if (ds != null && ds.Tables.Count>2) 
			{
				// When stage rows already exist, answering No leaves ds untouched and returns
				// before zmeneno is set.
				if(ds.Tables[1].Rows.Count>0)
					if(MessageBox.Show(StringResource.GetString("strInvoiceAlreadyContainsItems"),StringResource.GetString("strASPE9_Invoicing"), MessageBoxButtons.YesNo)==DialogResult.No)
						return;

				// k_dodatek is a helper column used to tell apart stage rows that share a stage
				// but belong to different amendments. It is removed again before the
				// recalculation.
				if (!ds.Tables[1].Columns.Contains("k_dodatek"))
				{
					ds.Tables[1].Columns.Add("k_dodatek", typeof(int));
				}

				DataRow [] dr;
				int i = 0;
				
				//nastavit objednatele
				nastavTag(tb_k_investor1.likeTextBox, kObjednatel);

				// na základě kodu z etapové tabulky projít předchozí
				System.Collections.ArrayList a = new System.Collections.ArrayList();
				// Collects the codes of type-0 stage rows. The (int) cast requires kod to hold a
				// boxed int.
				foreach(DataRow r in ds.Tables[1].Rows)
				{
					if (Convert.ToInt32(r["typ_polozky_fa"])==0)
						a.Add((int) r["kod"]);
				}
				// schovat řádky v tabulce rozpisu
				foreach(int k in a)
				{
					// Breakdown rows are removed before their stage rows, so the children go
					// first.
					dr = ds.Tables[2].Select("k_faktura_polozka = "+k.ToString());
					i=0;
					// A row is deleted first and checked again on the next pass; the index moves
					// on only once the row reports Deleted or Detached, so rows already marked are skipped.
					while (i<dr.Length)
					{
						// Delete marks a loaded row as Deleted, while a row added since the last
						// AcceptChanges becomes Detached. Either state moves the index on.
						if (dr[i].RowState!=DataRowState.Deleted && dr[i].RowState!=DataRowState.Detached)
							dr[i].Delete();
						else
							i++;
					}
				}
				// After these loops i keeps the value left by the last deletion loop: 0 when no
				// stage rows were cleared, otherwise the number of rows matched for the last code.
				// That value is added to the invoice number below.
				i=0;
				a = new System.Collections.ArrayList();
				foreach(DataRow r in ds.Tables[1].Rows)
				{
					if (Convert.ToInt32(r["typ_polozky_fa"])==0)
						a.Add((int) r["kod"]);
				}
				// schovat položky na základě etap
				foreach(int k in a)
				{
					// Now the stage rows themselves are deleted by their code.
					dr = ds.Tables[1].Select("kod = "+k.ToString());
					i=0;
					while (i<dr.Length)
					{
						if (dr[i].RowState!=DataRowState.Deleted && dr[i].RowState!=DataRowState.Detached)
							dr[i].Delete();
						else
							i++;
					}
				}

				// k_ExtFaze stays 0 unless a phase is selected. The combo index is applied to
				// dtVyctoveTypy sorted by poradi, so the combo items must follow that order.
				int k_ExtFaze = 0;
				if(dtVyctoveTypy != null && dtVyctoveTypy.Rows.Count > 0)
				{
					if (this.cBFaze.SelectedIndex > -1)
					{
						k_ExtFaze = (int)dtVyctoveTypy.Select("", "poradi")[cBFaze.SelectedIndex]["hodnota"];
					}
				}

				IZjistovaciProtokol[] zjistProt;
				// A period type of 0 selects protocols by Month and Year. Any other type also
				// passes DateOd, DateDo and the type itself.
				if(stromFakturace.hlavni.NastavTypObdobiCerpani == 0)
				{				
					zjistProt = modFakturace.VratVsechnyZjistovaky(Month, Year, varianta, kObjednatel, chBZapocitatelna.Checked, prenes_DPH, TELDAREL_EU_Fondy, k_ExtFaze, modFakturace.Kod, typSdruzeni);				
				}
				else
				{
					zjistProt = modFakturace.VratVsechnyZjistovaky(Month, Year, varianta, kObjednatel, DateOd, DateDo, stromFakturace.hlavni.NastavTypObdobiCerpani, chBZapocitatelna.Checked, prenes_DPH, TELDAREL_EU_Fondy, k_ExtFaze, modFakturace.Kod, typSdruzeni);				
				}

				// An empty result imports nothing, but zmeneno is still set to true.
				if (zjistProt.Length > 0)
				{
					
					// nejprve nastavit periodicitu v hlavičce a vygenerovat nové číslo výkazu
					object o = zjistProt[0].VratVlastnost("k_etapa");
					object o_dat = zjistProt[0].VratVlastnost("k_dodatek");

					// The header month and year are kept only when both are stored as strings
					// equal to Month and Year. Otherwise they are taken from the first protocol
					// and a new invoice mark is generated.
					if ( !(ds.Tables[0].Rows[0]["mesic"] is string && Convert.ToInt32(ds.Tables[0].Rows[0]["mesic"])==Month 
						&& ds.Tables[0].Rows[0]["rok"] is string && Convert.ToInt32(ds.Tables[0].Rows[0]["rok"])==Year))
					{
						ds.Tables[0].Rows[0]["mesic"] = zjistProt[0].VratVlastnost("mesic");
						ds.Tables[0].Rows[0]["rok"] = zjistProt[0].VratVlastnost("rok");

                        // Worked example: Month 3, PocetFaktur 7 and i 0 give MesicText "03" and
                        // PocetFakturText "007", so znacka becomes "F<Year>-03/007". The padding
                        // checks PocetFaktur without i, so 42 gives "042" and 120 stays "120".
                        int PocetFaktur = modFakturace.PocetFaktur(((IRstrom)varianta).KodVety, Year, Month);
						int PocetMesicu = Month;	
						ds.Tables[0].Rows[0]["por_cislo"] = PocetFaktur + i;

						String MesicText = PocetMesicu.ToString();
						if (PocetMesicu < 10) MesicText = "0" + MesicText;
						String PocetFakturText = (PocetFaktur + i).ToString();
						if (PocetFaktur < 10) PocetFakturText = "0" + PocetFakturText;
						if (PocetFaktur < 100) PocetFakturText = "0" + PocetFakturText;

						String ZX = String.Format("F{0}-{1}/{2}", Year, MesicText, PocetFakturText);
						ds.Tables[0].Rows[0]["znacka"] = ZX;
						ds.Tables[0].Rows[0]["fa_obd"] = string.Format("{0:00}/{1}", ds.Tables[0].Rows[0]["mesic"], ds.Tables[0].Rows[0]["rok"]);
					}

                    // The parties, contract and place are always taken from the first protocol,
                    // even when the month and year were kept.
                    ds.Tables[0].Rows[0]["k_investor"] = zjistProt[0].VratVlastnost("k_investor");
                    ds.Tables[0].Rows[0]["k_dodavatel"] = zjistProt[0].VratVlastnost("k_dodavatel");
					ds.Tables[0].Rows[0]["smlouva"] = zjistProt[0].VratVlastnost("smlouva");
					ds.Tables[0].Rows[0]["za_zhotovitele"] = zjistProt[0].VratVlastnost("za_zhotovitele");
					ds.Tables[0].Rows[0]["za_objednatele"] = zjistProt[0].VratVlastnost("za_objednatele");
					ds.Tables[0].Rows[0]["kde"] = zjistProt[0].VratVlastnost("kde");

					// cilove sazby DPH
					decimal sazba1Faktury = _conf.dph1;
					decimal sazba2Faktury = _conf.dph2;
					decimal sazba3Faktury = _conf.dph3;

                    // Snaha vytahnout obdobi DPH
                    var obdobiDPH = varianta.ObdobiDPH(Year.ToString().Trim() + Month.ToString().Trim().PadLeft(2, '0'));
                    string obdobiFaktury = "";

                    // A tax period stored in the header is used only when both its year and month
                    // are set. It is built into the same year-plus-month form.
                    if (ds.Tables[0].Rows[0]["mesic_dan_obdobi"] == DBNull.Value || ds.Tables[0].Rows[0]["rok_dan_obdobi"] == DBNull.Value)
                    {
                        // pokud neni definovano obdobi, pouzijeme to vypocitane
                        obdobiFaktury = obdobiDPH;
                    }
                    else
                    {
                        obdobiFaktury = ds.Tables[0].Rows[0]["rok_dan_obdobi"].ToString().Trim() + ds.Tables[0].Rows[0]["mesic_dan_obdobi"].ToString().Trim().PadLeft(2, '0');
                    }
           
                    // pokud je obdobi DPH jiz "zavreno", je nutne pouzit "nove otevrene" obdobi v souvislosti se stornooperacema
                    if (varianta.ObdobiDPHJeStorno(obdobiFaktury, obdobiDPH))
                    {
                        // prepis obdobi na nove otevrene
                        obdobiFaktury = obdobiDPH;
                    }

                    string obdobiPolozkyFaktury = "";
                    string obdobi2Faktury = "";
                    bool zavreneObdobiDPH = false;

                    decimal sazba1FakturyStorno = _conf.dph1;
                    decimal sazba2FakturyStorno = _conf.dph2;
                    decimal sazba3FakturyStorno = _conf.dph3;

				    // Collects distinct k_etapa codes. They are turned into the czcpa list for the
				    // header after the recalculation.
				    System.Collections.ArrayList ValorizCellCount = new System.Collections.ArrayList();

                    foreach (IZjistovaciProtokol ZjistProt in zjistProt)
                    {
                        // A protocol with no row in this view adds nothing. It still gets the
                        // invoice code written to it in the final loop.
                        DataSet ds2 = varianta.ProvedPrikazVracejiciData("select * from uv_kVAR_z_zjist_prot_Vypocet_CenyDopocitavani where kod = " + ZjistProt.KodVety);
                        if (ds2.Tables[0].Rows.Count == 0)
                        {
                            continue;
                        }

                        // snaha vytahnout obdobi z polozky faktury
                        obdobiPolozkyFaktury = ds2.Tables[0].Rows[0]["obdobi_dan_ciselnik"].ToString();

                        // pokud je obdobi DPH jiz "zavreno", je nutne pouzit "nove otevrene" obdobi v souvislosti se stornooperacema
                        if (varianta.ObdobiDPHJeStorno(obdobiPolozkyFaktury, obdobiFaktury))
                        {   
                            // For a storno case the protocol's own period is kept in
                            // obdobi2Faktury and replaced by the invoice period, so the check
                            // below lets it through. Its rates become the storno rates. When
                            // several protocols match, the last one wins.
                            obdobi2Faktury = obdobiPolozkyFaktury;
                            obdobiPolozkyFaktury = obdobiFaktury;

                            sazba1FakturyStorno = (decimal)ds2.Tables[0].Rows[0]["sazba1"];
                            sazba2FakturyStorno = (decimal)ds2.Tables[0].Rows[0]["sazba2"];
                            sazba3FakturyStorno = (decimal)ds2.Tables[0].Rows[0]["sazba3"];

                            zavreneObdobiDPH = true;
                        }
                        
                        // v ramci faktury nemuze byt 2x "dva" druhy duzp
                        if (obdobiFaktury != obdobiPolozkyFaktury)
                        {
                            continue;
                        }

                        // The header adds up valorization, retention and withheld amounts from the
                        // pozastavka_v and zadrzne_v columns across all accepted protocols.
                        ds.Tables[0].Rows[0]["valorizace"] = GlobalObj.VratJakoDecimalIDBnull(ds.Tables[0].Rows[0]["valorizace"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["valorizace"]);
                        ds.Tables[0].Rows[0]["pozastavka"] = GlobalObj.VratJakoDecimalIDBnull(ds.Tables[0].Rows[0]["pozastavka"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["pozastavka_v"]);
                        ds.Tables[0].Rows[0]["zadrzne"] = GlobalObj.VratJakoDecimalIDBnull(ds.Tables[0].Rows[0]["zadrzne"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["zadrzne_v"]);
					
						// polozky daného zjištováku
						IPolozkaZP[] ppol = ZjistProt.VratVsechnyCerpanePolozky();

						o = ZjistProt.VratVlastnost("k_etapa");
						o_dat = ZjistProt.VratVlastnost("k_dodatek");

						// The (int) cast requires k_etapa to be a non-null int.
						if(!ValorizCellCount.Contains((int)o))
						{
							ValorizCellCount.Add((int)o);
						}

						if (ppol != null)
						{
							DataRow drEtapa = null;
							// An existing stage row is matched on both stage and amendment. A
							// missing amendment is matched with "is null", because "= null" would
							// match nothing.
							if(o_dat == DBNull.Value)
								dr = ds.Tables[1].Select("k_etapa = " + o.ToString() + " and k_dodatek is null");
							else
								dr = ds.Tables[1].Select("k_etapa = " + o.ToString() + " and k_dodatek =" + o_dat.ToString().Trim());
							
							// A new stage row is created as type 0 and starts from this protocol's
							// amounts. It is added to the table before any breakdown row is linked
							// to it.
							if (dr.Length == 0)
							{
								// nová etapa
								drEtapa = ds.Tables[1].NewRow();	

								// hlavní etapy
								drEtapa["k_etapa"] = o;
								drEtapa["k_dodatek"] = o_dat;

								drEtapa["typ_polozky_fa"] = 0;

                                drEtapa["valorizace"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["valorizace"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["valorizace"]);
                                drEtapa["pozastavka"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["pozastavka"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["pozastavka_v"]);
                                drEtapa["zadrzne"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["zadrzne"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["zadrzne_v"]);

								ds.Tables[1].Rows.Add(drEtapa);
							}
							else
							{
								// The first matching stage row collects the amounts of further
								// protocols for the same stage and amendment.
								drEtapa = dr[0];

                                drEtapa["valorizace"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["valorizace"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["valorizace"]);
                                drEtapa["pozastavka"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["pozastavka"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["pozastavka_v"]);
                                drEtapa["zadrzne"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["zadrzne"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["zadrzne_v"]);
							}

							object oVPZ = ZjistProt.VratVlastnost("valorizace_p");

							foreach(IPolozkaZP pol in ppol)
							{
								// položky OC
								int k_polozkaZP = pol.KodVety;
								// Only drawn items whose z_polozky row has an int k_polozka
								// produce breakdown rows. A non-decimal quantity counts as 0.
								DataSet dsPol = varianta.VratVlastnostiZTabulky("z_polozky",new string [] {"*"}, String.Format("kod={0}",k_polozkaZP));
								if(dsPol != null && dsPol.Tables.Count>0 && dsPol.Tables[0].Rows.Count>0 && dsPol.Tables[0].Rows[0]["k_polozka"]is int)
								{
									decimal mnoz = dsPol.Tables[0].Rows[0]["mnozstvi"] is decimal ? (decimal)dsPol.Tables[0].Rows[0]["mnozstvi"]: 0;

									//doplnit podrozpis
									//musim zjistit jestli je to uzaverkove
									object oDPH = ((IRstrom)varianta).VratVlastnost("Fa_subd_v_OC");
									// When Fa_subd_v_OC is true, the breakdown comes from the
									// budget item's suppliers. The price is the drawn quantity
									// times the percent share divided by 100, times jc. For
									// example, quantity 10 and 25 percent give 2.5 times jc.
									// Otherwise the breakdown uses the quantities recorded on the
									// drawn item itself.
									if (oDPH is bool && (bool)oDPH)
									{
										//nejdrive najdu dodavately podle polozky
										DataSet ds3 = varianta.VratVlastnostiZTabulky("r_polozky_subd", new string[]{"*"}, String.Format("k_polozka={0} and k_dodavatel is not null", dsPol.Tables[0].Rows[0]["k_polozka"]));
										if(ds3 != null && ds3.Tables.Count>0)
										{
											//vyberu dodavatele s procentama a natlacim do tabulky
											foreach(DataRow drDod in ds3.Tables[0].Rows)
											{
                                                DataRow drTemp = ds.Tables[2].NewRow();
                                                drTemp["cena"] = vynasobObjekty(mnoz * (GlobalObj.VratJakoDecimalIDBnull(drDod["procento"])/100), drDod["jc"]);
                                                drTemp["k_dodavatel"] = drDod["k_dodavatel"];
                                                drTemp["k_typ_pkv"] = drDod["k_typ_pkv"];

												// The breakdown row is tied to the stage row only if
												// the relation exists in ds. Without it the row is
												// added unlinked.
												if (ds.Relations.Contains("Relace_Subd-Pol")) drTemp.SetParentRow(drEtapa,ds.Relations["Relace_Subd-Pol"]);
												ds.Tables[2].Rows.Add(drTemp);
											}
										}
									}
									else
									{
										//findu podrozpisy vztahujici se k parentove polozce zpk relaci k_z_polozka
										DataSet ds3 = varianta.VratVlastnostiZTabulky("z_polozky_subd", new string[]{"*"}, String.Format("k_z_polozka={0} and k_dodavatel is not null", dsPol.Tables[0].Rows[0]["kod"]));
										if(ds3 != null && ds3.Tables.Count>0)
										{
											//vyberu dodavatele s procentama a natlacim do tabulky
											foreach(DataRow drDod in ds3.Tables[0].Rows)
											{
												var drURCH = ds.Tables[2].NewRow();
												drURCH["cena"] = vynasobObjekty(drDod["mnozstvi"], drDod["jc"]);
												drURCH["k_dodavatel"] = drDod["k_dodavatel"];
                                                drURCH["k_typ_pkv"] = drDod["k_typ_pkv"];

												if (ds.Relations.Contains("Relace_Subd-Pol")) drURCH.SetParentRow(drEtapa, ds.Relations["Relace_Subd-Pol"]);
												ds.Tables[2].Rows.Add(drURCH);
											}
										}
									}
								}
							}
							// cerpano_zaklad1 to cerpano_zaklad3 add up the bases without
							// valorization, while zaklad1 to zaklad3 below add up the bases with
							// valorization.
							drEtapa["cerpano_zaklad1"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["cerpano_zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["zaklad1"]);
							drEtapa["cerpano_zaklad2"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["cerpano_zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["zaklad2"]);
							drEtapa["cerpano_zaklad3"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["cerpano_zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["zaklad3"]);

							//hodnoty etap
							drEtapa["zaklad1"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["zaklad1_s_valorizaci"]);
							drEtapa["zaklad2"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["zaklad2_s_valorizaci"]);
							drEtapa["zaklad3"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["zaklad3_s_valorizaci"]);
							drEtapa["dph1"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["dph1"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["dph1"]);
							drEtapa["dph2"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["dph2"]);
							drEtapa["dph3"] = GlobalObj.VratJakoDecimalIDBnull(drEtapa["dph3"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["dph3"]);

							decimal s_valorizaci = 0;
							decimal dphCelkem = 0;

							// dphCelkem covers only this protocol's VAT, rounded to zaokrCenu
							// decimals. The bases summed next are the stage row's running totals.
							dphCelkem = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["dph1"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(ds2.Tables[0].Rows[0]["dph3"]), zaokrCenu);

							// Despite its name, s_valorizaci is the sum of the stage row's
							// accumulated bases without valorization.
							if(drEtapa["cerpano_zaklad1"] is decimal)
							{
							    s_valorizaci += ((decimal)drEtapa["cerpano_zaklad1"]);
							}
							if(drEtapa["cerpano_zaklad2"] is decimal)
							{
							    s_valorizaci += ((decimal)drEtapa["cerpano_zaklad2"]);
							}
							if(drEtapa["cerpano_zaklad3"] is decimal)
							{
							    s_valorizaci += ((decimal)drEtapa["cerpano_zaklad3"]);
							}
							if(s_valorizaci != 0)
							{
                                // Worked example: valorization 50 on a base of 1000 gives 50 /
                                // 1000 × 100 = 5.000 percent, rounded to three decimals.
                                drEtapa["valorizace_p"] = AspeShared.Dodatky.Znacky.Round5(AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["valorizace"], zaokrCenu) / AspeShared.Dodatky.Znacky.Round5(s_valorizaci, zaokrCenu) * 100, 3);

								// When typ_pozastavka is false, the percentages are taken over
								// base plus valorization plus VAT. For example, retention 110 with
								// base 1000, valorization 50 and VAT 50 gives 10.000. When it is
								// true, VAT is left out, so the same numbers give 110 / 1050 × 100
								// = 10.476.
								if (!typ_pozastavka)
								{
                                    drEtapa["pozastavka_p"] = AspeShared.Dodatky.Znacky.Round5(AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["pozastavka"], zaokrCenu) / (AspeShared.Dodatky.Znacky.Round5(s_valorizaci, zaokrCenu) + AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["valorizace"], zaokrCenu) + dphCelkem) * 100, 3);
                                    drEtapa["zadrzne_p"] = AspeShared.Dodatky.Znacky.Round5(AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["zadrzne"], zaokrCenu) / (AspeShared.Dodatky.Znacky.Round5(s_valorizaci, zaokrCenu) + AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["valorizace"], zaokrCenu) + dphCelkem) * 100, 3);
								}
								else
								{
                                    drEtapa["pozastavka_p"] = AspeShared.Dodatky.Znacky.Round5(AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["pozastavka"], zaokrCenu) / (AspeShared.Dodatky.Znacky.Round5(s_valorizaci, zaokrCenu) + AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["valorizace"], zaokrCenu)) * 100, 3);
                                    drEtapa["zadrzne_p"] = AspeShared.Dodatky.Znacky.Round5(AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["zadrzne"], zaokrCenu) / (AspeShared.Dodatky.Znacky.Round5(s_valorizaci, zaokrCenu) + AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["valorizace"], zaokrCenu)) * 100, 3);
								}
							    
							}
							else
							    drEtapa["valorizace_p"] = 0;

                            // Unless rounding is turned off, the accumulated VAT is rounded to
                            // whole units. This runs after each protocol, so totals that are
                            // already rounded are rounded again after every addition.
                            if (Nezaokrouhlovat_DPH == false)
                            {
                                drEtapa["dph1"] = AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["dph1"], 0);
                                drEtapa["dph2"] = AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["dph2"], 0);
                                drEtapa["dph3"] = AspeShared.Dodatky.Znacky.Round5((decimal)drEtapa["dph3"], 0);
                            }
						}
						// ukládání sazeb
						if (ds2.Tables[0].Rows[0]["sazba1"] != System.DBNull.Value) sazba1Faktury = (decimal)ds2.Tables[0].Rows[0]["sazba1"];
						if (ds2.Tables[0].Rows[0]["sazba2"] != System.DBNull.Value) sazba2Faktury = (decimal)ds2.Tables[0].Rows[0]["sazba2"];
						if (ds2.Tables[0].Rows[0]["sazba3"] != System.DBNull.Value) sazba3Faktury = (decimal)ds2.Tables[0].Rows[0]["sazba3"];
					}

                    // The storno period, held in year-plus-month form, is split into the header's
                    // tax year (first four characters) and month (next two). The storno rates then
                    // override the collected ones.
                    if (zavreneObdobiDPH)
                    {
                        // vytahnout obdobi, ktere je podkladem pro DPH a zapsat jej jako mesic/rok obdobi pro dph
                        ds.Tables[0].Rows[0]["rok_dan_obdobi"] = obdobi2Faktury.Substring(0, 4);
                        ds.Tables[0].Rows[0]["mesic_dan_obdobi"] = obdobi2Faktury.Substring(4, 2);

                        sazba1Faktury = sazba1FakturyStorno;
                        sazba2Faktury = sazba2FakturyStorno;
                        sazba3Faktury = sazba3FakturyStorno;
                    }

					ds.Tables[0].Rows[0]["sazba1"]=sazba1Faktury;
					ds.Tables[0].Rows[0]["sazba2"]=sazba2Faktury;
					ds.Tables[0].Rows[0]["sazba3"]=sazba3Faktury;					
					
					// pro prepocet a zapis do db je nutne odstranit sloupec k_dodatek
					if (ds.Tables[1].Columns.Contains("k_dodatek"))
					{
						ds.Tables[1].Columns.Remove("k_dodatek");
					}

					// The configuration gets the final rates before the recalculation, which
					// receives _conf.
					_conf.NaplnDPH(sazba1Faktury,sazba2Faktury,sazba3Faktury);				

					// A grid with at most one row, meaning no data rows, has its computed data
					// reset first.
					if (!(c1FlexGrid1.Rows.Count>1))
					{
						vypocetFakturace1.VynulujData();
					}

                    PrepocetFaktury prepocetFaktury = new PrepocetFaktury();
                    // The recalculation returns the DataSet that replaces ds. Every later line
                    // works on that returned object.
                    ds = prepocetFaktury.PrepocitejFakturu(null, false, false, typ_pozastavka, Nezaokrouhlovat_DPH, zaokrMnozstvi, zaokrCenu, ds, htPKVTyp, _conf, ValorizacniFA, prenes_DPH, SlevaBezValor);
					
					
					ds.Tables[0].Rows[0]["czcpa"] = modFakturace.VratSeznamCZCPAsObjektu(ValorizCellCount);
					_NastavData(ds,stromFakturace,false);

					// zápis do hlavičky požadavku o platbu
					foreach (IZjistovaciProtokol ZjistProt in zjistProt)
					{
						// Each fetched protocol is stamped with the invoice kod. The cast requires
						// that kod in the header is an int.
						modFakturace.ZapisDoZPkodFA(ZjistProt.KodVety,(int)ds.Tables[0].Rows[0]["kod"]); 
					}
				}
			}
			// This is also reached when nothing was imported. Only a No answer to the prompt skips
			// it.
			zmeneno = true;
		}
		
		/// <summary>
		/// Importe el cerpani pro valorizacni zjistovaky
		/// </summary>
		/// <param name="kodVAlZP">Kod valorizacniho zjistovaku polozek</param>
		private void importPolozekZValZjistovaku(int kodVAlZP)
		{
            //proto je treba vypocitat zaokrouhleni z v ekonomacim modulu
            IZakazka RelZak;
            // The same three rounding settings are read here one property at a time.
            RelZak = (IZakazka)varianta.Parent;
            zaokrMnozstvi = Convert.ToInt32(RelZak.VratVlastnost("pocet_des_mnoz_pr_cerp"));
            zaokrCenu = Convert.ToInt32(RelZak.VratVlastnost("pocet_des_celk_oc_pr_cerp"));
            zaokrJOC = Convert.ToInt32(RelZak.VratVlastnost("pocet_des_jedn_oc_pr"));

			// The clearing below matches the drawing import, without the amendment column and
			// without setting the client. The fetch below runs even when this block is skipped.
			if (ds != null && ds.Tables.Count>2) 
			{
				if(ds.Tables[1].Rows.Count>0)
					if(MessageBox.Show(StringResource.GetString("strInvoiceAlreadyContainsItems"),StringResource.GetString("strASPE9_Invoicing"), MessageBoxButtons.YesNo)==DialogResult.No)
						return;

				DataRow [] dr;
				int i = 0;
				
				// na základě kodu z etapové tabulky projít předchozí
				System.Collections.ArrayList a = new System.Collections.ArrayList();
				foreach(DataRow r in ds.Tables[1].Rows)
				{
					if (Convert.ToInt32(r["typ_polozky_fa"])==0)
						a.Add((int) r["kod"]);
				}
				// schovat řádky v tabulce rozpisu
				foreach(int k in a)
				{
					dr = ds.Tables[2].Select("k_faktura_polozka = "+k.ToString());
					i=0;
					while (i<dr.Length)
					{
						if (dr[i].RowState!=DataRowState.Deleted && dr[i].RowState!=DataRowState.Detached)
							dr[i].Delete();
						else
							i++;
					}
				}
				// schovat položky na zákkadě etap
				i=0;
				a = new System.Collections.ArrayList();
				foreach(DataRow r in ds.Tables[1].Rows)
				{
					if (Convert.ToInt32(r["typ_polozky_fa"])==0)
						a.Add((int) r["kod"]);
				}
				foreach(int k in a)
				{
					dr = ds.Tables[1].Select("kod = "+k.ToString());
					i=0;
					while (i<dr.Length)
					{
						if (dr[i].RowState!=DataRowState.Deleted && dr[i].RowState!=DataRowState.Detached)
							dr[i].Delete();
						else
							i++;
					}
				}

			}

			// vyber valorizacinych zjistováku
			DataSet dsValZP = modFakturace.VratValorizacniZjistovaky(varianta, DateTime.Today, DateTime.Today, kodVAlZP);
            var ValorizCellCount = new System.Collections.ArrayList();
			// The client comes from the first row of Tables[0]. Every row of Tables[1] becomes its
			// own type-0 stage row, and rows are not merged by stage.
			if (dsValZP!=null && dsValZP.Tables.Count>0) 
			{
				// navázat investora
				nastavTag(tb_k_investor1.likeTextBox,dsValZP.Tables[0].Rows[0]["k_investor"]);

				foreach(System.Data.DataRow r in dsValZP.Tables[1].Rows)
				{
					System.Data.DataRow dr1;

					dr1 = this.ds.Tables[1].NewRow();

					dr1["k_faktura"]=this.ds.Tables[0].Rows[0]["kod"];
					dr1["typ_polozky_fa"]=0;
					dr1["k_etapa"] = r["k_objekt"];
						
					// Distinct k_objekt codes feed the czcpa list. The cast requires an int value.
					if(!ValorizCellCount.Contains((int)r["k_objekt"]))
					{
						ValorizCellCount.Add((int)r["k_objekt"]);
					}
					
					dr1["valorizace_p"] = r["procento"];
					dr1["valorizace"] = r["castka"];

					dr1["pozastavka"] = r["pozastavka"];
					dr1["pozastavka_p"] = r["pozastavka_p"];
					dr1["zadrzne"] = r["zadrzne"];
					dr1["zadrzne_p"] = r["zadrzne_p"];

					dr1["zaklad1"] = r["zaklad1"];
					dr1["zaklad2"] = r["zaklad2"];
					dr1["zaklad3"] = r["zaklad3"];

					dr1["dph1"] = r["dph1"];
					dr1["dph2"] = r["dph2"];
					dr1["dph3"] = r["dph3"];

                    // The drawn bases are set to 0, so these rows carry only the valorization
                    // amounts and their VAT.
                    dr1["cerpano_zaklad1"] = 0;
                    dr1["cerpano_zaklad2"] = 0;
                    dr1["cerpano_zaklad3"] = 0;

					dr1["cerpano_valor1"] = r["cerpano_valor1"];
					dr1["cerpano_valor2"] = r["cerpano_valor2"];
					dr1["cerpano_valor3"] = r["cerpano_valor3"];

					this.ds.Tables[1].Rows.Add(dr1);
				}
				// The rows are recalculated in place through the member PrepocitejFakturu. The
				// drawing import uses PrepocetFaktury instead.
				PrepocitejFakturu(null,false,false,false,0);
				this.ds.Tables[0].Rows[0]["czcpa"] = modFakturace.VratSeznamCZCPAsObjektu(ValorizCellCount);
				_NastavData(this.ds,stromFakturace,false);
				// Unlike the drawing import, zmeneno is set only when valorization data came back.
				zmeneno = true;
			}
		}
		
		/// <summary>
		/// Metoda zakládá, zapíná a vypíná záložku sloužící pro rozpis.
		/// </summary>
		private void PridejZalozku_Rozpis()
		{
			// The tab is found by the name "tabPage4". It is created once, and only when
			// ModulASPESpravce.CD is true. Later calls re-initialise the existing control with the
			// currently selected tree node.
			if (tabControl1.TabPages["tabPage4"]==null)
			{
				if (ModulASPESpravce.CD)
				{
					// Layout is suspended on the tab control and on the page while controls are
					// added, and resumed afterwards.
					tabControl1.SuspendLayout();

					// Create the new page and add it to the control.
					TabPage p = new TabPage("Rozpis");
					p.Name = "tabPage4";
					p.AutoScroll = true;
					this.ucRozpis = new ucRozpis();
					this.ucRozpis.AutoScroll = true;
					// Init uses the selected tree node, so a node must be selected when this runs.
					this.ucRozpis.Init(stromFakturace.treeView1.SelectedNode.Text,((IRstrom)varianta).KodVety, modFakturace, stromFakturace.treeView1.SelectedNode);

					p.SuspendLayout();
					this.ucRozpis.Dock = System.Windows.Forms.DockStyle.Fill;
					p.Controls.Add(this.ucRozpis);
					this.ucRozpis.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
					this.ucRozpis.Parent = p;
					p.ResumeLayout();
					// Write access follows the current user's write right on the variant.
					this.ucRozpis.PRavoZapisu = varianta.PravoAktualnihoUzivaka_Zapis;
					
					tabControl1.TabPages.Add(p);
					p.Parent = tabControl1;
					tabControl1.ResumeLayout();
				}
			}
			else
			{
				// This branch relies on ucRozpis having been created together with the tab.
				this.ucRozpis.Init(stromFakturace.treeView1.SelectedNode.Text,((IRstrom)varianta).KodVety, modFakturace, stromFakturace.treeView1.SelectedNode);
				this.ucRozpis.PRavoZapisu = varianta.PravoAktualnihoUzivaka_Zapis;
			}

			// The breakdown is enabled only when the invoice is not in a closed drawing period and
			// belongs to no association. With closing turned on, a closing date on or after the
			// issue date disables it, and so does any k_fa_Sdruzeni above 0. When the tab was
			// never created, ucRozpis is null and this step is skipped.
			if (this.ucRozpis!=null){this.ucRozpis.NastavEnable(!(uzavirat_cerpani && dat_uzaverky.Date>=System.Convert.ToDateTime(ds.Tables[0].Rows[0]["vystaveni"]).Date) && GlobalObj.VratJakoIntIDBnull(ds.Tables[0].Rows[0]["k_fa_Sdruzeni"]) <= 0);}
		}
	}
}
