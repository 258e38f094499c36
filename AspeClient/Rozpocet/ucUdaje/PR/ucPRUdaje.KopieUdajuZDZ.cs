/*
 * Handles tab switching and note editing for the item editor, and copies an item's data from a
 * record chosen in the CiselnikDZ dialog into the edited record set VetaDS. A copy starts in
 * buttonPolozka_Click, which takes the source code and price level from JakaDz and opens the
 * dialog through VyvolaniDatovek3. On OK, KopieUdajuZDZ_2 loads the source from the live database
 * or the archive and optionally replaces attributes. For a Vlastni price-type variant it collects
 * a PKV type mapping before the server copy; otherwise it applies a cached mapping and checks for
 * unused PKV types after it. The fields ParovaniPKV, proVsechny and zArchivu carry that state
 * between these methods and across calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using AspeClient.Tools ;
using AspeClient.DatoveZakladny;
using AspeClient.Rozpocet;


using AspeClient.Rozpocet.Oceneni;

using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Buttons;

using AspeServer.Interface;

using AspeSdilene;
using AspeSdilene.Enums;

using C1.Win.C1Command;


using UtilityLibrary;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
	public partial class ucPRUdaje : ucUdajeBase
	{
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// NoCheckSelIndex lets callers switch tabs in code without reloading data or changing
			// tab icons.
			if (NoCheckSelIndex)
			{
				return;
			}
			if (tabControl1.SelectedTab == this.tabPageRekapitulace)
			{
				ucStromRekapitulace1.ZobrazAktualniData();
			}
			if (tabControl1.SelectedTab == this.tabPageZatrideni)
			{
				VytvorUCZatrideni();
			}
			if (tabControl1.SelectedTab == this.tabPagePoznamka)
			{
				// The note editor is created on first use and then reused, so only one Leave
				// handler is ever attached.
				if (text == null)
				{
					text = new RichTextBox();
					text.Leave += new EventHandler(text_Leave);
					text.Dock = DockStyle.Fill;
				}
				if (!tabPagePoznamka.Controls.Contains(text))
				{
					tabPagePoznamka.Controls.Add(text);
				}
				// The note is reloaded from row 0 every time the tab is entered, so text typed
				// elsewhere in the row's note column is picked up. Edits are written back only by
				// text_Leave.
				text.Text = VetaDS.Tables[0].Rows[0]["poznamka"].ToString();
				// Image index 1 marks the selected tab and 0 an unselected one. Each page below
				// does the same toggle, so exactly the active page shows index 1.
				if (tabPagePoznamka.ImageIndex == 0)
				{
					tabPagePoznamka.ImageIndex = 1;
				}
			}
			else
			{
				if (tabPagePoznamka.ImageIndex == 1)
				{
					tabPagePoznamka.ImageIndex = 0;
				}
			}
			// Same lazy creation and reload as the note tab, but for the calculator's note column.
			if (tabControl1.SelectedTab == this.tabPagePoznamkaKalk)
			{
				if (text_kalk == null)
				{
					text_kalk = new RichTextBox();
					text_kalk.Leave += new EventHandler(text_LeaveKalk);
					text_kalk.Dock = DockStyle.Fill;
				}
				if (!tabPagePoznamkaKalk.Controls.Contains(text_kalk))
				{
					tabPagePoznamkaKalk.Controls.Add(text_kalk);
				}
				text_kalk.Text = VetaDS.Tables[0].Rows[0]["poznamka_kalkulant"].ToString();
				if (tabPagePoznamkaKalk.ImageIndex == 0)
				{
					tabPagePoznamkaKalk.ImageIndex = 1;
				}
			}
			else
			{
				if (tabPagePoznamkaKalk.ImageIndex == 1)
				{
					tabPagePoznamkaKalk.ImageIndex = 0;
				}
			}
			if (tabControl1.SelectedTab == this.tabPageVV)
			{
				if (tabPageVV.ImageIndex == 0)
				{
					tabPageVV.ImageIndex = 1;
				}
			}
			else
			{
				if (tabPageVV.ImageIndex == 1)
				{
					tabPageVV.ImageIndex = 0;
				}
			}
			if (tabControl1.SelectedTab == this.tabPageAttr)
			{
				if (tabPageAttr.ImageIndex == 0)
				{
					tabPageAttr.ImageIndex = 1;
				}
			}
			else
			{
				if (tabPageAttr.ImageIndex == 1)
				{
					tabPageAttr.ImageIndex = 0;
				}
			}
			if (tabControl1.SelectedTab == this.tabPageRealizace)
			{
				if (tabPageRealizace.ImageIndex == 0)
				{
					tabPageRealizace.ImageIndex = 1;
				}
			}
			else
			{
				if (tabPageRealizace.ImageIndex == 1)
				{
					tabPageRealizace.ImageIndex = 0;
				}
			}
		}

		private void text_Leave(object sender, EventArgs e)
		{
			// Writes the edited note back to row 0 when the editor loses focus. Without this,
			// edits made in the editor would not reach VetaDS.
			VetaDS.Tables[0].Rows[0]["poznamka"] = text.Text;
		}

		private void text_LeaveKalk(object sender, EventArgs e)
		{
			VetaDS.Tables[0].Rows[0]["poznamka_kalkulant"] = text_kalk.Text;
		}

		private void KopieUdajuZDZ(int vybranaDZ, int vybranaPolozka, TYP_UZLU vybranyTypPolozky, int kodCU, bool _DotahnoutRozpad, bool _DotahnoutDZ, DataRow dr_akt)
		{
			string st = "";
			// Ends the pending binding edit first, so values still in a bound control are written
			// to VetaDS before the server call overwrites it.
			myMgr.EndCurrentEdit();
			// A zero or negative item or source code means nothing was chosen, and the method does
			// nothing.
			if (vybranaPolozka > 0 && vybranaDZ > 0)
			{
				try
				{
					DataSet ds = AspeClient.Rozpocet.ucUdaje.PR.Aktualni.PolRozp.IPR.VratPrislusneUdajeDZ(vybranaPolozka, vybranaDZ, vybranyTypPolozky, kodCU);
					DataRow row = ds.Tables[0].Rows[0];
					if (ds.Tables[0].Rows.Count > 0)
					{
						bool ret;
						st = AspeClient.Rozpocet.ucUdaje.PR.Aktualni.PolRozp.IPR.PrevezmiPrislusneUdajeZDZ(ref VetaDS, vybranaPolozka,
											vybranaDZ, vybranyTypPolozky, kodCU, _DotahnoutRozpad, _DotahnoutRozpad, _DotahnoutDZ, false, out ret);
						this.ZkusRefresh();
					}
				}
				catch (AspeException aex)
				{
					AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this,
						new ThreadExceptionEventArgs(aex));
				}
				catch (Exception ep)
				{
					AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this,
						new ThreadExceptionEventArgs(ep));
				}
			}
		}

		private void Preber_k_typ_sr(DataSet ds, object o_k_typ_sr, object o_k_typ_sr_ps, bool Silent)
		{
			// Sets Row0["k_typ_sr"] to the type matched for the current variant's k_sr, taken from
			// the PS or the SO input. When the needed input is null, it returns without touching
			// the row.
			if (ds != null && ds.Tables.Count > 0)
			{

				DataRow row = ds.Tables[0].Rows[0];


				IEtapa etapa = AktVarianta.ParentSpecif(TYP_UZLU.Etapa, uzelPredchVybrane.KodRStrom,
								   uzelPredchVybrane.KodPredchudceRStrom) as IEtapa;
				// When the variant separates PS and SO items, the stage's typ_objektu picks the
				// branch: value 1 uses the PS input, any other value uses the SO input.
				bool rozlisit_polozky_specif = (bool)AktVarianta.VratVlastnost("rozdelit_aut_PS_SO");
				object typ_objektu = etapa.VratVlastnost("typ_objektu");
				object tpsr = null;
				if (rozlisit_polozky_specif)
				{
					if (Equals(typ_objektu, (byte)1))
					{
						// PS
						if (o_k_typ_sr_ps == null)
						{
							return;
						}
						ImodulCiselnikSRSeznam mss = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikSrSeznam();
						// The two flags differ per branch: (false, true) here, (true, false) for
						// SO, and (false, false) when items are not separated.
						tpsr = mss.Vrat_k_typ_SRVeShode(o_k_typ_sr_ps, (int)AktualniV.Varianta.IVar.VratVlastnost("k_sr"), false, true);
						AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikSrSeznam();
						// Only a change of type is reported, and only when Silent is false. Either
						// way, the matched type is stored below.
						if (!Silent && (!Equals(o_k_typ_sr_ps, tpsr)))
						{
							MessageBox.Show(string.Format(StringResource.GetString("strTypKL"), 
								mss.VratHodnotu("znacka", "c_sr_typy", "kod = " + row["k_typ_sr_ps"].ToString())
									.ToString().TrimEnd(), 
								mss.VratHodnotu("znacka", "c_sr_typy", "kod = " + tpsr.ToString())
									.ToString().Trim()), 
								StringResource.GetString("strNesouladTypuKl"));
						}
					}
					else
					{
						// SO
						if (o_k_typ_sr == null)
						{
							return;
						}
						ImodulCiselnikSRSeznam ms = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikSrSeznam();
						tpsr = ms.Vrat_k_typ_SRVeShode(o_k_typ_sr, (int)AktualniV.Varianta.IVar.VratVlastnost("k_sr"), true, false);
						AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikSrSeznam();
						if (!Silent && (!Equals(o_k_typ_sr, tpsr)))
						{
							MessageBox.Show(string.Format(StringResource.GetString("strTypKL"),
								ms.VratHodnotu("znacka", "c_sr_typy", "kod = " + row["k_typ_sr"].ToString())
								.ToString().TrimEnd(),
								ms.VratHodnotu("znacka", "c_sr_typy", "kod = " + tpsr.ToString())
								.ToString().TrimEnd()), StringResource.GetString("strNesouladTypuKl"));
						}
					}
				}
				else
				{
					if (o_k_typ_sr == null)
					{
						return;
					}
					ImodulCiselnikSRSeznam ms = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikSrSeznam();
					tpsr = ms.Vrat_k_typ_SRVeShode(o_k_typ_sr, (int)AktualniV.Varianta.IVar.VratVlastnost("k_sr"), false, false);
					AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikSrSeznam();
					if (!Silent && (!Equals(o_k_typ_sr, tpsr)))
					{
						MessageBox.Show(string.Format(StringResource.GetString("strTypKL"),
							ms.VratHodnotu("znacka", "c_sr_typy", "kod = " + row["k_typ_sr"].ToString()),
							ms.VratHodnotu("znacka", "c_sr_typy", "kod = " + tpsr.ToString())),
							StringResource.GetString("strNesouladTypuKl"));
					}
				}

				// Even in the PS branch the result goes to k_typ_sr, not to a PS column.
				this.Row0["k_typ_sr"] = tpsr;
			}
		}

		private void VyberAtributy(DataSet ds, DataTable dtAtr)
		{
			// Incoming attributes are offered in a dialog. If the user cancels, dtAtr keeps its
			// current rows; if the source has no attributes at all, dtAtr is emptied.
			if (ds.Tables.Contains("atributi") && ds.Tables["atributi"].Rows.Count > 0)
			{
				frmPrirazeniAtributu frmAtr = new frmPrirazeniAtributu();
				frmAtr.AutoSavePos = true;
				frmAtr.Init(ds);
				if (frmAtr.ShowDialog() == DialogResult.OK)
				{
					// The loop runs backwards because Delete on a newly added row removes it from
					// the collection, which would shift later indexes. Rows already deleted are
					// skipped, since deleting them again throws.
					for (int i = dtAtr.Rows.Count - 1; i >= 0; i--)
					{
						if (dtAtr.Rows[i].RowState != DataRowState.Deleted)
						{
							dtAtr.Rows[i].Delete();
						}
					}
					foreach (DataRowView rowv in frmAtr.VratVybrane())
					{
						DataRow rowa = dtAtr.NewRow();
						// Each new row is added before the next code is computed, so successive
						// selections get -1, -2, -3 and so on when the table has no negative codes
						// yet.
						rowa["kod"] = NewNegativeCode(dtAtr);
						rowa["nazev_atribut"] = rowv["nazev_atribut"];
						rowa["nazev_hodnoty"] = rowv["nazev_hodnoty"];
						dtAtr.Rows.Add(rowa);
					}
				}
			}
			else
			{
				for (int i = dtAtr.Rows.Count - 1; i >= 0; i--)
				{
					if (dtAtr.Rows[i].RowState != DataRowState.Deleted)
					{
						dtAtr.Rows[i].Delete();
					}
				}
			}
		}

		/// <summary>
		/// Returns a temporary key below every existing one. For codes {5, -1, -3}, min is -3, so
		/// it returns -4. For {5, 7}, min is not negative, so it returns -1. For an empty table,
		/// Compute gives DBNull, so it also returns -1.
		/// </summary>
		private int NewNegativeCode(DataTable dt)
		{
			int i = -1;
			object o = dt.Compute("min(kod)", "");
			if (o != System.DBNull.Value && ((int)o) < 0)
			{
				i = ((int)o) - 1;
			}
			return i;
		}

		/// <summary>
		/// Looks for any PKV type in the item, its calculator rows or its value rows that the
		/// variant's formula does not use. If one is found, it asks the user to remap it.
		/// </summary>
		private void ZkontrolujVadnePKV(DataSet ds)
		{
			if (ds != null && ds.Tables.Count > 0)
			{
				bool nepouziteTypy = false;
				SortedList PouziteTypyPKV = new SortedList();
				PouziteTypyPKV = AktualniV.Varianta.IVar.KalkVzorec.PouzitePKVTyp0();
				object c_kv_typy = ds.Tables["r_polozky"].Rows[0]["k_typ_pkv"];

				// ContainsValue compares against the list's values, not its keys, and DBNull
				// counts as a valid value.
				if (c_kv_typy != System.DBNull.Value && !PouziteTypyPKV.ContainsValue(c_kv_typy))
				{
					nepouziteTypy = true;
				}

				// Each later scan runs only while nothing is found yet, and stops at the first
				// unused type.
				if (!nepouziteTypy)
				{
					foreach (DataRow row in ds.Tables["r_polozky_kalk"].Rows)
					{
						if (row.RowState != DataRowState.Deleted)
						{
							c_kv_typy = row["k_typ_pkv"];
							if (c_kv_typy != System.DBNull.Value && !PouziteTypyPKV.ContainsValue(c_kv_typy))
							{
								nepouziteTypy = true;
								break;
							}
						}
					}
				}
				if (!nepouziteTypy)
				{
					foreach (DataRow row in ds.Tables["r_kv_hodnoty"].Rows)
					{
						if (row.RowState != DataRowState.Deleted)
						{
							c_kv_typy = row["k_typ_pkv"];
							if (c_kv_typy != System.DBNull.Value && !PouziteTypyPKV.ContainsValue(c_kv_typy))
							{
								nepouziteTypy = true;
								break;
							}
						}
					}
				}
				// Looks up whether the current variant row has typ_ceny 2. If it does, the remap
				// dialog is suppressed even when unused types exist.
				DataSet ds3 = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_zakazky_var", new string[]{"kod"}, 
					"kod = " + AktualniV.Varianta.IVar.KodVety + " AND typ_ceny = 2");

				if (nepouziteTypy && ds3.Tables[0].Rows.Count == 0)
				{
					//pak vyvolame vystup s moznymi typy PKV
					using (Oceneni.frmNahrazeniVadnychPKV frm = new frmNahrazeniVadnychPKV(this.AktVarianta))
					{
						// The previous mapping and the "for all" choice are passed in and read
						// back. This lets later copies reuse the user's answer through ParovaniPKV
						// and proVsechny.
						frm.Parovani = ParovaniPKV;
						frm.ProVsechny = proVsechny;

						frm.ShowDialog2(ds, (int)AktualniV.Varianta.IVar.KalkVzorec.Vrat_k_typ_pkv_neurceno(), PouziteTypyPKV, zArchivu);
						ParovaniPKV = frm.Parovani;
						proVsechny = frm.ProVsechny;
					}
				}

			}
		}


		private void KopieUdajuZDZ_2(int vybranaDZ, int vybranaPolozka, TYP_UZLU vybranyTypPolozky, int kodCU, bool _DotahnoutRozpad, bool _DotahnoutDZ, DataRow dr_akt)
		{
			string st = "";
			myMgr.EndCurrentEdit();
			if (vybranaPolozka > 0 && vybranaDZ > 0)
			{
				try
				{
					#region inicializace archivu

					// The archive manager is created once and kept in a shared static. Any failure
					// here shows a message and aborts the copy before any data is fetched.
					if (zArchivu)
					{
						try
						{
							if (AspeClient.Tools.SdileneObjekty.ModulASPESpravceArchiv == null)
							{
								AspeClient.Tools.SdileneObjekty.ModulASPESpravceArchiv = AspeClient.Tools.SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
							}
						}
						catch (AspeException ae)
						{
							// Known error IDs get their own message. Every other AspeException
							// gets the generic login-failed message.
							if (ae.ID == ErrorID.ServerUnknownUser)
							{
								MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNeznamyUziv"), "Aspe",
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
								return;
							}
							else if (ae.ID == ErrorID.Server_ArchivDB_NotSetupDatabase)
							{
								MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNevyplnenArchivDB"), "Aspe",
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
								return;
							}
							else
							{
								MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe",
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							return;
						}
						catch (Exception)
						{
							MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe",
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
							return;

						}
					}
					#endregion
					DataSet ds = null;
					if (!zArchivu)
					{
						ds = AspeClient.Rozpocet.ucUdaje.PR.Aktualni.PolRozp.IPR.VratPrislusneUdajeDZ(vybranaPolozka, vybranaDZ, vybranyTypPolozky, kodCU);
					}
					else
					{
						// The archive source also needs the variant's KodJ2, which the live call
						// does not take.
						ds = AspeClient.Tools.SdileneObjekty.ModulASPESpravceArchiv.VratModulRozpocet().VratPrislusneUdajeDZ(vybranaPolozka, vybranaDZ, vybranyTypPolozky, kodCU,
							this.AktVarianta.KodJ2);
					}

					// Attribute selection runs before the empty-result check, so a source without
					// attributes clears the item's attributes even if no item data is then copied.
					if (((bool)dsInit.Tables["varianta"].Rows[0]["prirad_atributy"]) == true)
					{
						VyberAtributy(ds, VetaDS.Tables["r_polozky_atributy"]);
					}

					if (ds.Tables[0].Rows.Count > 0)
					{
						bool ret;
						Hashtable table = null;
						if (this.AktVarianta.TypCeny == TypCeny_Varianta.Vlastni)
						{
							// For a Vlastni variant, the mapping is built against the incoming
							// types and handed to the server copy. ParovaniPKVzDZ clears the
							// field, so ParovaniPKVZCasche below has nothing to apply.
							table = ParovaniPKVzDZ(ds);
						}

						st = AspeClient.Rozpocet.ucUdaje.PR.
							Aktualni.PolRozp.IPR.PrevezmiPrislusneUdajeZDZ(ref VetaDS, vybranaPolozka,
							vybranaDZ, vybranyTypPolozky, kodCU,
							_DotahnoutRozpad, _DotahnoutRozpad, _DotahnoutDZ, false, out ret, table, zArchivu);

						// For other price types, this applies any mapping kept from an earlier
						// dialog to the freshly copied data. The check then runs on the result.
						ParovaniPKVZCasche();
						if (this.AktVarianta.TypCeny != TypCeny_Varianta.Vlastni)
						{
							ZkontrolujVadnePKV(VetaDS);
						}
						this.obj_predchozi_TypCeny_PR = null;
						// The handler is detached while refreshing, so a value change from
						// rebinding is not treated as a user change of price type. It is attached
						// again afterwards.
						this.ucPRTabCen.cmbTypCeny.SelectedValueChanged -= cmbTypCeny_SelectedValueChanged;
						this.ZkusRefresh();
						this.ucPRTabCen.cmbTypCeny.SelectedValueChanged += cmbTypCeny_SelectedValueChanged;
					}
				}
				catch (AspeException aex)
				{
					AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this,
						new ThreadExceptionEventArgs(aex));
				}
				catch (Exception ep)
				{
					AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this,
						new ThreadExceptionEventArgs(ep));
				}
			}
		}

		private Hashtable ParovaniPKVzDZ(DataSet dsDZ)
		{
			// Works on a copy, so the PKV check sees the source's types without changing VetaDS
			// before the server copy.
			DataSet aux = VetaDS.Copy();

			if (aux.Tables["r_polozky"].Rows.Count > 0 && dsDZ.Tables[0].Rows.Count > 0)
			{
				aux.Tables["r_polozky"].Rows[0]["k_typ_pkv"] = dsDZ.Tables[0].Rows[0]["k_typ_pkv"];
				// For an aggregate source with typ_ceny 1, the value rows are replaced by the
				// source's value types. With typ_ceny 2, the calculator rows are replaced instead.
				// Clear removes the rows outright, so the check's loops never see them.
				if (dsDZ.Tables[0].TableName == "d_agregace" && (byte)dsDZ.Tables["d_agregace"].Rows[0]["typ_ceny"] == 1)
				{
					aux.Tables["r_kv_hodnoty"].Rows.Clear();
					foreach (DataRow rowAg in dsDZ.Tables["d_kv_hodnoty"].Rows)
					{
						DataRow r = aux.Tables["r_kv_hodnoty"].NewRow();
						r["k_typ_pkv"] = rowAg["k_typ_pkv"];
						aux.Tables["r_kv_hodnoty"].Rows.Add(r);
					}
				}
				if (dsDZ.Tables[0].TableName == "d_agregace" && (byte)dsDZ.Tables["d_agregace"].Rows[0]["typ_ceny"] == 2)
				{
					aux.Tables["r_polozky_kalk"].Rows.Clear();
					int kodAk = -1;
					foreach (DataRow rowAg in dsDZ.Tables["d_agregace_kalk"].Rows)
					{
						DataRow r = aux.Tables["r_polozky_kalk"].NewRow();
						// The rows get distinct temporary codes -1, -2, ... so each new row has
						// its own key value.
						r["kod"] = kodAk--;
						r["k_typ_pkv"] = rowAg["k_typ_pkv"];
						aux.Tables["r_polozky_kalk"].Rows.Add(r);
					}
				}
			}

			ZkontrolujVadnePKV(aux);

			Hashtable table = null;

			// Hands the mapping from the dialog to the caller and resets the field, so the same
			// mapping is not applied a second time from the cache.
			if (ParovaniPKV != null)
			{
				table = ParovaniPKV;
				ParovaniPKV = null;
			}

			return table;
		}

		/// <summary>
		/// Rewrites every PKV type in VetaDS through the cached mapping, keyed by the old type
		/// code. Rows whose type is not in the mapping keep it.
		/// </summary>
		private void ParovaniPKVZCasche()
		{
			if (ParovaniPKV != null)
			{
				DataRow row = VetaDS.Tables["r_polozky"].Rows[0];
				object o = ParovaniPKV[row["k_typ_pkv"]];
				if (o != null)
				{
					row["k_typ_pkv"] = o;
				}
				foreach (DataRow rowre in VetaDS.Tables["r_polozky_subd"].Rows)
				{
					if (rowre.RowState != DataRowState.Deleted)
					{
						o = ParovaniPKV[rowre["k_typ_pkv"]];
						if (o != null)
						{
							rowre["k_typ_pkv"] = o;
							// After retyping, the shown znacka lookup column is refetched, because
							// it is not derived automatically from the new code.
							DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("c_kv_typy", new string[] { "znacka" }, "kod=" + rowre["k_typ_pkv"].ToString());
							rowre["k_typ_pkv-c_kv_typy-znacka"] = ds.Tables[0].Rows[0]["znacka"];
						}
					}
				}

				// Backwards, because merging deletes rows. Find looks up the row whose primary key
				// is the target code. If one exists, the amounts are merged. For example, type A
				// with jc 10 mapped onto an existing B with jc 5 leaves B with 15 and deletes A.
				// Otherwise the row is simply retyped.
				for (int i = VetaDS.Tables["r_kv_hodnoty"].Rows.Count - 1; i >= 0; i--)
				{
					DataRow rowkv = VetaDS.Tables["r_kv_hodnoty"].Rows[i];
					if (rowkv.RowState != DataRowState.Deleted)
					{
						o = ParovaniPKV[rowkv["k_typ_pkv"]];
						if (o != null)
						{
							DataRow r = VetaDS.Tables["r_kv_hodnoty"].Rows.Find(o);
							if (r != null)
							{
								r["jc"] = (Decimal)r["jc"] + (Decimal)rowkv["jc"];
								rowkv.Delete();
							}
							else
							{
								rowkv["k_typ_pkv"] = o;
							}
						}
					}
				}
				foreach (DataRow rowpk in VetaDS.Tables["r_polozky_kalk"].Rows)
				{
					if (rowpk.RowState != DataRowState.Deleted)
					{
						o = ParovaniPKV[rowpk["k_typ_pkv"]];
						if (o != null)
						{
							rowpk["k_typ_pkv"] = o;
							// The icon and znacka lookups are refreshed only when the mapped code
							// is not DBNull, since the cast to int needs a value.
							if (rowpk["k_typ_pkv"] != DBNull.Value)
							{
								int kod_typu = (int)rowpk["k_typ_pkv"];
								DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("c_kv_typy",
									new string[] { "znacka", "k_ikona" }, "kod=" + kod_typu.ToString());
								rowpk["k_typ_pkv-c_kv_typy-k_ikona"] = ds.Tables[0].Rows[0]["k_ikona"];
								rowpk["k_typ_pkv-c_kv_typy-znacka"] = ds.Tables[0].Rows[0]["znacka"];
							}
						}
					}
				}
				// Only the first table's changes are accepted. Edits in the other tables stay
				// pending.
				VetaDS.Tables[0].AcceptChanges();
			}
		}

		private void KopieUdajuZDZ_2(CiselnikDZ _Form, DataRow dr_akt)
		{
			// zArchivu must be set before delegating, because the overload reads it to choose the
			// data source. DzParent becomes the source code and DzKodX the chosen item.
			zArchivu = _Form.JeArchiv;
			KopieUdajuZDZ_2((int)_Form.DzParent, (int)_Form.DzKodX, _Form.DzTypCiselniku, _Form._CenovaUroven, _Form._DotahnoutRozpad,
				_Form._DotahnoutDZ, dr_akt);
		}
		private DialogResult VyvolaniDatovek3(DataRow destRow, TYP_UZLU typ, int k_dz, string filter_zn_dz, object k_cen_uroven)
		{
			DialogResult dlgR = DialogResult.None;
			// A negative source code means none could be determined. An error is shown and None is
			// returned, so the caller does not refresh.
			if (k_dz < 0)
			{
				MessageBox.Show(StringResource.GetString("strVyberNelzeProvestDZNeboTyp"), StringResource.GetString("strError"));
				return dlgR;
			}
			using (CiselnikDZ frmCD_DZ = new CiselnikDZ())
			{
				frmCD_DZ.DzTypCiselniku = typ;
				frmCD_DZ.DzParent = k_dz;
				frmCD_DZ.DzKodX = DBNull.Value;

				// The item's mark is passed as a filter without surrounding spaces or trailing
				// dots: "12.3.." becomes "12.3".
				frmCD_DZ.DZFiltrZnacky = filter_zn_dz.Trim().TrimEnd('.');
				frmCD_DZ.ZnackaAgregace = this.ucAutoLookUpTextBox1.likeTextBox.Text;

				// Any value that is not a usable int price level is normalised to -1 for the
				// dialog.
				if (((int)k_cen_uroven != -1) && k_cen_uroven != null && k_cen_uroven != DBNull.Value && k_cen_uroven is int)
				{
					frmCD_DZ._CenovaUroven = (int)k_cen_uroven;
				}
				else
				{
					frmCD_DZ._CenovaUroven = -1;
				}


				// When the variant sets SK_SD_je_DZ, the dialog is initialised with a parent's
				// mark. The parent item is preferred and the SO parent is the fallback.
				if ((dsInit.Tables["varianta"].Rows[0]["SK_SD_je_DZ"] is bool) == true && (bool)dsInit.Tables["varianta"].Rows[0]["SK_SD_je_DZ"] == true)
				{
					bool bSet = false;
					IPrvek prvek = AktualniV.Varianta.IVar.ParentSpecif(TYP_UZLU.P, uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom);
					if (prvek is IPolozkaRozpoctu)
					{
						DataSet ds = prvek.VratVlastnosti(new string[] { "znacka", "typ_skupina" });

						// A parent with no child items qualifies through the variant default
						// typ_skupina_pr_def. Otherwise it needs its own typ_skupina above 0.
						// Column 0 is znacka because it is the first requested property.
						if (((IPolozkaRozpoctu)prvek).PocetNasledniku(TYP_UZLU.P) == 0)
						{
							object objTypSkupina_Def = dsInit.Tables["varianta"].Rows[0]["typ_skupina_pr_def"];

							if (objTypSkupina_Def is byte && (byte)objTypSkupina_Def > 0)
							{
								string spolVaz = ds.Tables[0].Rows[0][0].ToString();
								frmCD_DZ.InitSlovenskySD(spolVaz.Trim());
								bSet = true;
							}
						}
						else if ((ds.Tables[0].Rows[0]["typ_skupina"] is byte && (byte)ds.Tables[0].Rows[0]["typ_skupina"] > 0))
						{
							string spolVaz = ds.Tables[0].Rows[0][0].ToString();
							frmCD_DZ.InitSlovenskySD(spolVaz.Trim());
							bSet = true;
						}
					}
					if (!bSet)
					{
						prvek = AktualniV.Varianta.IVar.ParentSpecif(TYP_UZLU.SO, uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom);
						if (prvek is IStavebniDil)
						{
							DataSet ds = prvek.VratVlastnosti(new string[] { "znacka" });
							string spolVaz = ds.Tables[0].Rows[0][0].ToString();
							frmCD_DZ.InitSlovenskySD(spolVaz.Trim());
						}
					}
				}

				// The Rezim type cannot be copied from this dialog. Both fetch options are preset
				// on, and the breakdown option is locked.
				if (frmCD_DZ.DzParent != DBNull.Value && (int)frmCD_DZ.DzParent >= 0 && frmCD_DZ.DzTypCiselniku != TYP_UZLU.Rezim)
				{
					frmCD_DZ._DotahnoutDZ = true;
					frmCD_DZ._DotahnoutDZ_Enable = frmCD_DZ._DotahnoutRozpad = true;
					frmCD_DZ._DotahnoutRozpad_Enable = false;
					dlgR = frmCD_DZ.ShowDialog();
					// The copy runs while the dialog is still open, because it reads the selected
					// source, item and options from the form.
					if (dlgR == DialogResult.OK)
					{
						this.KopieUdajuZDZ_2(frmCD_DZ, destRow);
					}
				}
				else
				{
					MessageBox.Show(StringResource.GetString("strVyberNelzeProvestDZNeboTyp"), StringResource.GetString("strError"));
				}
			}
			return dlgR;
		}

		/// <summary>
		/// Resolves a top-level source code (k_predch is null) by mark. It tries the given row's dz
		/// first, then the current item's dz, then the variant default k_dz_def. If none resolves,
		/// it returns -1.
		/// </summary>
		private int Vratk_DZ(DataRow dr)
		{
			int i = -1;

			if (dr["dz"] != System.DBNull.Value)
			{
				// Single quotes in the mark are doubled so it stays one SQL string literal.
				DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("d_str_dz", new string[] { "kod" }, "k_predch is null AND znacka = '" + dr["dz"].ToString().Replace("'", "''") + "'");
				if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					object k = ds.Tables[0].Rows[0]["kod"];
					if (k != null)
					{
						i = (int)k;
					}
				}
			}

			if (i == -1)
			{
				object codes = Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["dz"];
				if (codes != DBNull.Value)
				{
					DataSet _ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("d_str_dz", new string[] { "kod" }, "k_predch is null AND znacka = '" + codes.ToString().Replace("'", "''") + "'");
					if (_ds.Tables.Count > 0 && _ds.Tables[0].Rows.Count > 0)
					{
						object k = _ds.Tables[0].Rows[0]["kod"];
						if (k != null)
						{
							i = (int)k;
						}
					}
				}
			}
			try
			{
				if (i == -1)
				{
					i = (int)AktualniV.Varianta.IVar.VratVlastnost("k_dz_def");
				}
				if (i == -1)
				{
					i = (int)AktualniV.Varianta.IVar.VratVlastnost("k_dz_def");
				}
			}
			catch { }
			return i;
		}

		/// <summary>
		/// Returns {source code, price level}. The price level is set only when the combo's code is
		/// a valid int that equals the stage's def_k_dz and that stage has one. For example, combo
		/// 12 with def 12 and level 3 gives {12, 3}, while def 7 gives {12, null}.
		/// </summary>
		private object[] JakaDz()
		{
			object filtrDZ_ID = null;
			object k_cen_uroven = null;

			filtrDZ_ID = aspeDbComboSeznamDZ.VybranaHodnotaIDBNUll;
			if (filtrDZ_ID is int && (int)filtrDZ_ID != -1 && k_cen_uroven == null)
			{
				if (dsInit != null && dsInit.Tables.Count > 0 &&
					dsInit.Tables["r_etapy_var"].Rows.Count > 0)
				{
					object oVybDz = dsInit.Tables["r_etapy_var"].Rows[0]["def_k_dz"];
					object oKCU = dsInit.Tables["r_etapy_var"].Rows[0]["k_cen_uroven"];
					if (oVybDz != DBNull.Value && oVybDz != null && (int)filtrDZ_ID == (int)oVybDz)
					{
						if (oKCU != DBNull.Value)
						{
							k_cen_uroven = oKCU;
						}
					}
				}
			}
			return new object[] { filtrDZ_ID, k_cen_uroven };
		}

		private void buttonPolozka_Click(object sender, EventArgs e)
		{
			DialogResult dlgR = DialogResult.None;
			int k_dz = 0;

			// Defaults used when JakaDz yields nothing: source 0 and price level -1, which
			// VyvolaniDatovek3 turns into "no level".
			object k_cen_uroven = -1;

			object[] arPar = JakaDz();
			if (arPar != null)
			{
				if (arPar[0] != null && arPar[0] != DBNull.Value) k_dz = (int)arPar[0];
				if (arPar[1] != null && arPar[1] != DBNull.Value) k_cen_uroven = (int)arPar[1];
			}

			// Without a typ_ciselniku value the dialog is never opened, so dlgR stays None and
			// nothing below runs.
			if (VetaDT.Rows[0]["typ_ciselniku"] != DBNull.Value)
			{
				TYP_UZLU typ = AspeShared.Uzle_TypoveKonverze.typ_uzluZtyp_ciselniku((TypCiselniku_C_KV_TYPY)(byte)VetaDT.Rows[0]["typ_ciselniku"]);
				string znackaDz = VetaDT.Rows[0]["znacka"].ToString();
				dlgR = this.VyvolaniDatovek3(VetaDT.Rows[0], typ, k_dz, znackaDz, k_cen_uroven);
			}
			if (dlgR == DialogResult.OK)
			{
				// The grid and bindings are refreshed only when the copy left a JOC price value.
				if (ucPRTabCen.c1BoxJOC.Value != DBNull.Value)
				{
					this.ucPRDodRezim1.dataGrid.RefreshOCTabulkySubd(this.ucPRTabCen.c1BoxJOC.Value);

					// The cast relies on the combo items being in the same order as the
					// TYP_Skupiny_PR_SK values.
					TYP_Skupiny_PR_SK skupina = (TYP_Skupiny_PR_SK)cbSkupinaPolozek.SelectedIndex;

					DoDatabindings(true);
					if (skupina == TYP_Skupiny_PR_SK.Sek_nas
						|| skupina == TYP_Skupiny_PR_SK.P
						|| skupina == TYP_Skupiny_PR_SK.KL_Pol)
					{
						// Re-applies the current group after rebinding, but only for the Sek_nas,
						// P and KL_Pol groups.
						ZmenaSkupinyPolozek(skupina, true);
					}
				}
			}
		}
	}
}
