/*
 * Finds the occurrence history of a budget item across every variant chosen in the filter control,
 * merges the results into one DataSet, and on OK copies data from the chosen historical item into
 * the current item. The owning control `_hlavni` must be set before any call, since loading and
 * copying both read its filter settings and grids. `NactiData` stores its arguments so that
 * `RefreshDataFlex1` can repeat the query, and it sets `RuzneMJ`, which `OnOk` later reads. `OnOk`
 * reads the selected grid row and walks the parents of the current item up to its variant. It
 * checks write rights, the variant state and duplicates, then copies and closes the host form.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.UserControl
{
	public class dataHistorieVyskytu: IdataProSkeletHistorieVyskytu
	{		

		//Členské proměnné 
		//-------------------------

		public ucHistorieVyskytu _hlavni = null;
		/// <summary>
		/// After a load this holds only the unpacked DataSet of the last variant in the loop, not
		/// the merged result.
		/// </summary>
		public DataSet _dsData1 = null;
		public DataSet _dsData2 = null;
		public AspeServer.Interface.IPrvek _prvekPR = null;
		/// <summary>
		/// Passed unchanged to the server history query and kept so that a refresh can repeat it.
		/// </summary>
		public object _k_pkv = null;
		/// <summary>
		/// Stays -1 until `NactiData` stores a code.
		/// </summary>
		public int _iKodVarianty = -1;
		public string _znackaPolozky = "";

		/// <summary>
		/// Set by the constructor and returned by `vratRezim`.
		/// </summary>
		private enumRezimFormuHistorieVyskytu rezim = enumRezimFormuHistorieVyskytu.HistorieVyskytu;
		/// <summary>
		/// Set to true only at the end of the copy in `OnOk`; the form reads it through
		/// `boolPolozkaZmenena` to tell its caller the item changed.
		/// </summary>
		public bool _boolPolozkaZmenena;
		/// <summary>
		/// True when the loaded history rows do not all share one MJ value; `OnOk` then asks for
		/// confirmation when not all data are taken over.
		/// </summary>
		private bool RuzneMJ;

		//Konstruktor
		//-------------
		public dataHistorieVyskytu(enumRezimFormuHistorieVyskytu rezim)
		{
			this.rezim = rezim;
			this._boolPolozkaZmenena = false;
		}

		//Veřejné metody
		//-----------------
		public enumRezimFormuHistorieVyskytu vratRezim()
		{
			return this.rezim;
		}

		public bool boolPolozkaZmenena()
		{
			return this._boolPolozkaZmenena;
		}

		/// <summary>
		/// Queries the server once per variant code from the filter list, passing the current
		/// filter flags. It unpacks each returned byte buffer into a DataSet and merges all of them
		/// into a new set, which it returns. With an empty variant list the result is an empty
		/// DataSet with no tables.
		/// </summary>
		public DataSet NactiData(int iKodVarianty, AspeServer.Interface.IPrvek prvekPR, string znackaPolozky, object k_pkv)
		{
			this._iKodVarianty = iKodVarianty;
			this._prvekPR = prvekPR;
			this._znackaPolozky = znackaPolozky;
			this._k_pkv = k_pkv;
			// Each entry is cast to int below, so the list must hold only boxed int codes.
			ArrayList x = this._hlavni.ucFiltrSettings1.vratSeznamVariant();
			if ((this._dsData1 != null))
			{
				this._dsData1.Clear();
			}
			DataSet temp_dsData2 = new DataSet();

			foreach (object kod_var_temp in x)
			{
				byte[] varBuffer = modulAspe.GlobalObj.modulAspeI.HistorieVyskytu((int)kod_var_temp, prvekPR, znackaPolozky, k_pkv, this._hlavni.ucFiltrSettings1._boolFiltrOnlyAktStavba, this._hlavni.ucFiltrSettings1._boolFiltrPodlePKV, this._hlavni.ucFiltrSettings1._boolFiltrPodlePolozky, this._hlavni.ucFiltrSettings1._boolFiltrPresne_ProPodlePolozky, 0, this._hlavni.ucFiltrSettings1.chbStavbyArchiv.Checked);
				AspeSdilene.Struct.ExtraVelkyDataSet sestaveniDataSetu = new AspeSdilene.Struct.ExtraVelkyDataSet();
				this._dsData1 = sestaveniDataSetu.VratRozbalenyDataset(varBuffer);
				// `DataSet.Merge` matches tables by name, so results from all variants end up in
				// the same tables; where a primary key exists, rows with equal keys are updated
				// instead of added.
				temp_dsData2.Merge(this._dsData1);
			}

			if (temp_dsData2.Tables.Count > 0 && temp_dsData2.Tables[0].Rows.Count > 0)
			{
				// Counts the rows whose MJ equals the MJ of the first row and compares that count
				// with the total. For example, MJ values m, m, kg give 2 matches out of 3, so
				// `RuzneMJ` becomes true. Single quotes are doubled so that the value stays valid
				// inside the filter literal.
				if (temp_dsData2.Tables[0].Select("MJ='" + temp_dsData2.Tables[0].Rows[0]["MJ"].ToString().Replace("'", "''") + "'").Length != temp_dsData2.Tables[0].Rows.Count)
				{
					this.RuzneMJ = true;
				}
			}

			return temp_dsData2;

		}

		/// <summary>
		/// Repeats the last query with the stored parameters, so changed filter settings take
		/// effect without a new caller.
		/// </summary>
		public DataSet RefreshDataFlex1()
		{
			return NactiData(this._iKodVarianty, this._prvekPR, this._znackaPolozky, this._k_pkv);

		}

		/// <summary>
		/// Copies data from the item in the selected history row into the current item `_prvekPR`.
		/// The copy stops early with a message box when the user lacks write rights, when the
		/// variant is new or in preparation, or when a duplicate is reported. On success the host
		/// form is closed and `_boolPolozkaZmenena` is set.
		/// </summary>
		public void OnOk()
		{
			int rowFlex = this._hlavni.c1TrueDBGrid1.Row;

			// A negative row means nothing is selected, so OK behaves like Cancel.
			if (rowFlex < 0)
			{
				this.OnCancel();
				return;
			}

			// A row with an empty `kod` is ignored and the form stays open.
			if (this._hlavni.c1TrueDBGrid1[rowFlex, "kod"].ToString() == "")
				return;

			int kod_polozky = -1;
			if ((rowFlex >= 0))
			{
				kod_polozky = (int)this._hlavni.c1TrueDBGrid1[rowFlex, "kod"];
			}

			int KodRSTR_SO = -1;
			int KodRSTR_E = -1;
			int KodRSTR_NV = -1;

			// Walks up from the parent of the current item until it reaches a variant node.
			// `KodRSTR_SO` is overwritten at every construction part on the way, so it ends with
			// the highest one below the variant. `KodRSTR_E` keeps the first, nearest stage
			// because of its -1 guard.
			AspeServer.Interface.IPrvek parent_zkoumany = (this._prvekPR as AspeServer.Interface.IPolozkaRozpoctu).Parent;
			while (!(parent_zkoumany == null))
			{
				if (parent_zkoumany.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Stavebni_dil)
				{
					KodRSTR_SO = (parent_zkoumany as AspeServer.Interface.IStavebniDil).KodRStrom;
				}

				if (parent_zkoumany.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Etapa && KodRSTR_E == -1)
				{
					KodRSTR_E = (parent_zkoumany as AspeServer.Interface.IEtapa).KodRStrom;
				}

				if (parent_zkoumany.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Varianta)
					break;

				parent_zkoumany = parent_zkoumany.Parent;
			}

			AspeServer.Interface.IVarianta variantaX = null;
			if ((parent_zkoumany.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Varianta))
			{
				variantaX = parent_zkoumany as AspeServer.Interface.IVarianta;
			}

			if (variantaX != null)
			{
				// Without write access the method builds a message from the mark, name and
				// location path of the selected row and returns without copying. Object levels
				// shown as "-" are left out of that path.
				if (!(variantaX.PravoAktualnihoUzivaka_Zapis))
				{
					string message;
					message = StringResource.GetString("strNeprovedeno");
					message = message + StringResource.GetString("strPolozky1") + " " + this._hlavni.c1TrueDBGrid1[rowFlex, "znacka"].ToString().Trim() + " - " + this._hlavni.c1TrueDBGrid1[rowFlex, "nazev"].ToString().Trim() + "\n";
					message = message + StringResource.GetString("strUmisteni1") + " " + this._hlavni.c1TrueDBGrid1[rowFlex, "stavba"].ToString().Trim() + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "varianta_stavby"].ToString().Trim();
					if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt1"].ToString().Trim() != "-")
					{
						message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt1"].ToString().Trim();
					}
					if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt2"].ToString().Trim() != "-")
					{
						message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt2"].ToString().Trim();
					}
					if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt3"].ToString().Trim() != "-")
					{
						message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt3"].ToString().Trim();
					}
					if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt4"].ToString().Trim() != "-")
					{
						message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt4"].ToString().Trim();
					}
					if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt5"].ToString().Trim() != "-")
					{
						message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt5"].ToString().Trim();
					}
					message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "sd"].ToString().Trim();

					message += "\n\n";
					message += StringResource.VratString("strYouHaventWriteAccess");

					global::System.Windows.Forms.MessageBox.Show("" + message, "Info", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Asterisk);
					return;
				}
				else
				{
					//11.09.2013  tady je kod pro kopirovani hodnot MJ,mnozstvi,zarovnani,datum zmenu,vyhrady
					if (this._hlavni.ucFiltrSettings1._boolPrevzitVsechnyUdaje)
					{
						//13.11.2013 pokud se jedná o připravovanou variantu - nelze editovat nic - raději chyba - kontrola mereni,krizove kontroly,kalkulace
						if (variantaX.TypStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.Priprava_varianty || variantaX.TypStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.Nova_varianta)
						{
							string message;
							message = StringResource.GetString("strNeprovedeno");
							message = message + StringResource.GetString("strPolozky1") + " " + this._hlavni.c1TrueDBGrid1[rowFlex, "znacka"].ToString().Trim() + " - " + this._hlavni.c1TrueDBGrid1[rowFlex, "nazev"].ToString().Trim() + "\n";
							message = message + StringResource.GetString("strUmisteni1") + " " + this._hlavni.c1TrueDBGrid1[rowFlex, "stavba"].ToString().Trim() + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "varianta_stavby"].ToString().Trim();
							if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt1"].ToString().Trim() != "-")
							{
								message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt1"].ToString().Trim();
							}
							if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt2"].ToString().Trim() != "-")
							{
								message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt2"].ToString().Trim();
							}
							if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt3"].ToString().Trim() != "-")
							{
								message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt3"].ToString().Trim();
							}
							if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt4"].ToString().Trim() != "-")
							{
								message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt4"].ToString().Trim();
							}
							if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt5"].ToString().Trim() != "-")
							{
								message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt5"].ToString().Trim();
							}
							message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "sd"].ToString().Trim();

							message += "\n\n";
							message += StringResource.GetString("strNelzeZkop");

							global::System.Windows.Forms.MessageBox.Show("" + message, "Info", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Asterisk);

							return;
						}
						else
						{
							// The first row of the variant's properties serves as its
							// configuration.
							DataRow drKonfigurace = variantaX.VratVlastnosti(new string[] {"*"}).Tables[0].Rows[0];
							// The duplicate check runs only when the variant enables it. For
							// ROP_ostatni_rozpocty variants its scope is the nearest stage; for
							// all other types it is the construction part. If that level was not
							// found on the path, `KodRSTR_NV` stays -1 and the check is skipped.
							if ((drKonfigurace["kontrola_duplicit_PR_vSD"] != DBNull.Value) && (bool)drKonfigurace["kontrola_duplicit_PR_vSD"] == true)
							{
								if (System.Convert.ToByte(drKonfigurace["typ_varianty"]) == (int)AspeSdilene.Enums.Typ_Varianty.ROP_ostatni_rozpocty)
								{
									KodRSTR_NV = KodRSTR_E;
								}
								else
								{
									KodRSTR_NV = KodRSTR_SO;
								}
							}

							if (KodRSTR_NV != -1)
							{
								// DBNull mark or variant values of the selected row are sent as
								// empty strings.
								object respond = variantaX.ProvedObecnouPredKontroluDuplicitNaPolozkachStavby(this._hlavni.c1TrueDBGrid1[rowFlex, "znacka"] == DBNull.Value ? "" : this._hlavni.c1TrueDBGrid1[rowFlex, "znacka"].ToString().Trim(), this._hlavni.c1TrueDBGrid1[rowFlex, "variantax"] == DBNull.Value ? "" : this._hlavni.c1TrueDBGrid1[rowFlex, "variantax"].ToString().Trim(), KodRSTR_NV);
								// A null or 0 response means no duplicate. A response of 1 is
								// checked further, because the single hit may be the current item
								// itself; any other nonzero value is always reported as a
								// duplicate.
								if (respond != null && ((int)respond) != 0)
								{
									bool Povinnost = true;
									if (((int)respond) == 1)
									{
										DataSet ds = this._prvekPR.VratVlastnosti(new string[] {"znacka", "varianta"});
										if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
										{
											DataRow drKandidat = ds.Tables[0].Rows[0];
											// Compares trimmed, lower-cased mark and variant
											// values. For example, the current item "ABC"/"a" and
											// the row "abc "/"A" count as the same item, so no
											// duplicate is reported and the copy goes on.
											if ((drKandidat["znacka"] == DBNull.Value ? "" : drKandidat["znacka"].ToString().Trim().ToLower()) == (this._hlavni.c1TrueDBGrid1[rowFlex, "znacka"] == DBNull.Value ? "" : this._hlavni.c1TrueDBGrid1[rowFlex, "znacka"].ToString().Trim().ToLower()))
											{
												if ((drKandidat["varianta"] == DBNull.Value ? "" : drKandidat["varianta"].ToString().Trim().ToLower()) == (this._hlavni.c1TrueDBGrid1[rowFlex, "variantax"] == DBNull.Value ? "" : this._hlavni.c1TrueDBGrid1[rowFlex, "variantax"].ToString().Trim().ToLower()))
												{
													//nedetekuj duplicity ve vlastnim polozce
													Povinnost = false;
												}
											}
										}
									}
									if (Povinnost)
									{
                                        //Povinna detekce, hlaste duplictu
                                        var message = StringResource.GetString("strNeprovedeno");
                                        message = message + StringResource.GetString("strPolozky1") + " " + this._hlavni.c1TrueDBGrid1[rowFlex, "znacka"].ToString().Trim() + " - " + this._hlavni.c1TrueDBGrid1[rowFlex, "nazev"].ToString().Trim() + "\n";
                                        message = message + StringResource.GetString("strUmisteni1") + " " + this._hlavni.c1TrueDBGrid1[rowFlex, "stavba"].ToString().Trim() + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "varianta_stavby"].ToString().Trim();
                                        if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt1"].ToString().Trim() != "-")
                                        {
                                            message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt1"].ToString().Trim();
                                        }
                                        if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt2"].ToString().Trim() != "-")
                                        {
                                            message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt2"].ToString().Trim();
                                        }
                                        if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt3"].ToString().Trim() != "-")
                                        {
                                            message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt3"].ToString().Trim();
                                        }
                                        if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt4"].ToString().Trim() != "-")
                                        {
                                            message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt4"].ToString().Trim();
                                        }
                                        if (this._hlavni.c1TrueDBGrid1[rowFlex, "objekt5"].ToString().Trim() != "-")
                                        {
                                            message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "objekt5"].ToString().Trim();
                                        }
                                        message = message + " / " + this._hlavni.c1TrueDBGrid1[rowFlex, "sd"].ToString().Trim();
                                        message += "\n\n";
                                        message += StringResource.GetString("strDualita");
                                        MessageBox.Show("" + message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
									}
								}
							}
						}
					}
					else
					{
						// When not all data are taken over and the history mixes units, the user
						// must confirm; Cancel aborts the copy.
						if (this.RuzneMJ)
						{
							if (MessageBox.Show(StringResource.GetString("strHistorieCerpani"), StringResource.GetString("strCaution"), MessageBoxButtons.OKCancel) != DialogResult.OK)
								return;
						}
					}
				}
			}
			else
			{
				MessageBox.Show(StringResource.GetString("strChybaKopirovaniaPolRop"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.OnCancel();
			}

			// The copy runs only when a different item was chosen; choosing the current item
			// itself leaves the form open and changes nothing.
			if (kod_polozky != -1 && (this._prvekPR as AspeServer.Interface.IPolozkaRozpoctu).KodVety != kod_polozky)
			{
				AspeServer.Interface.IPolozkaRozpoctu pol = null;
				// With the archive option, the source item is opened through an archive module.
				// That module is created on first use and cached in a shared object, which the
				// form clears on closing. Each failure to create it shows a message and aborts the
				// copy.
				if (this._hlavni.ucFiltrSettings1.chbStavbyArchiv.Checked)
				{
					try
					{
						if (Tools.SdileneObjekty.ModulASPESpravceArchiv == null)
						{
							Tools.SdileneObjekty.ModulASPESpravceArchiv = Tools.SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
						}
					}
					catch (AspeSdilene.AspeException AspeError)
					{
						switch (AspeError.ID)
						{
							case AspeSdilene.ErrorID.OsobniCisloNeExistujeNeplatnyVstup:
								MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNeznamyUziv"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
							case AspeSdilene.ErrorID.UzivatelNeUkladalPoVerziACisloVariantyJeVyplnene:
								MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNevyplnenArchivDB"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
							default:
								MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
						}
					}
					catch (Exception)
					{
						MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					pol = Tools.SdileneObjekty.ModulASPESpravceArchiv.VratModulAspe().OtevriPolozkuRozpoctu(kod_polozky);
				}
				else
				{
					pol = modulAspe.GlobalObj.modulAspeI.OtevriPolozkuRozpoctu(kod_polozky);
				}

				// Gathers the `kod` values of the second grid's rows marked unused and passes them
				// as the last copy argument. The same filter is run twice, so the array length
				// matches the number of rows collected.
				int[] pole = new int[this._hlavni.ds_grid2.Tables[0].Select("pouzit = " + false.ToString()).Length];
				int j = 0;
				foreach (DataRow dr_temp in this._hlavni.ds_grid2.Tables[0].Select("pouzit = " + false.ToString()))
				{
					pole[j] = (int)dr_temp["kod"];
					j++;
				}
				try
				{
					// Copies from the opened source item into a one-element target array holding
					// the current item's KodVety, with the take-over options chosen in the filter
					// control.
					pol.KopirujPR_DoJinychPolozekR(new int[] {((AspeServer.Interface.IPrvek)this._prvekPR as AspeServer.Interface.IPolozkaRozpoctu).KodVety}, this._hlavni.ucFiltrSettings1._boolPrevzitVsechnyUdaje, this._hlavni.ucFiltrSettings1._boolPrevzitRozpady, this._hlavni.ucFiltrSettings1._boolPrevzitTypCeny, this._hlavni.ucFiltrSettings1._boolPrevzitSubdodRezim, this._hlavni.ucFiltrSettings1._boolSloucitKalkRozpad, pole);
				}
				finally
				{
					// Runs even when the copy throws. It offers the replacement dialog for the
					// active variant with its `k_kv` and `k_sr` values, and Yes triggers a
					// recalculation with save. Any exception from the copy still propagates after
					// the form is closed.
					using (modulAspe.UzitecneTridy.frmNahrazeniVadnychPKVaPSR fNahrazeniVad = new modulAspe.UzitecneTridy.frmNahrazeniVadnychPKVaPSR(AktualniV.Varianta.IVar))
					{
						fNahrazeniVad.KontrolaPredZavrenim = true;
						int k_sr = -1;
						int k_kv = -1;
						k_kv = (int)((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).VratVlastnost("k_kv");
						k_sr = (int)((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).VratVlastnost("k_sr");

						if (fNahrazeniVad.ShowDialog3(k_kv, k_sr) == DialogResult.Yes)
						{
							modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)AktualniV.Varianta.IVar);
						}
					}

					this._boolPolozkaZmenena = true;
					(this._hlavni.Parent as Form).Close();
				}
			}
		}


		/// <summary>
		/// Assumes the control sits directly on its host form.
		/// </summary>
		public void OnCancel()
		{
			(this._hlavni.Parent as Form).Close();
		}

		/// <summary>
		/// Supplies the second grid with the properties of the given item.
		/// </summary>
		public DataSet NactiDataFlex2(AspeServer.Interface.IPrvek prvekPR)
		{
			return (prvekPR as AspeServer.Interface.IPolozkaRozpoctu).VratVlastnostiProUdaje();
		}
	}
}
