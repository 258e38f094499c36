/*
 * Handles the menu commands, the Ctrl+F shortcut, the grid search and the start of drag and drop
 * for the FormDZ window, and holds its fields and constructors. Menu handlers act on the node
 * selected in treeView1. They delete data bases or items through
 * SharedObjectsDZ.ModulDatoveZakladny or open an editor from upravControls, then rebuild the tree
 * or call reload. The search control built by pridejHledani feeds vyhl_Vyhledano, which fills
 * indexyRadku with matching row positions; OznacujPodleVyhl then selects the row at the control's
 * current position. A mouse press in the grid gathers the marked codes into list, and moving the
 * pointer a few pixels starts a copy drag of that list.
 */
using System;
using System.Web;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using GemBox.Spreadsheet;
using Aspose.Cells;


using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;

using AspeShared;

using AspeServer.Interface;

using SendKeys = System.Windows.Forms.SendKeys;
using FORMS = System.Windows.Forms;
using EXCEL = Microsoft.Office.Interop.Excel;

namespace AspeClient.DatoveZakladny
{
	public partial class FormDZ : AspeBaseForm
	{
		#region window events
		/// <summary>
		/// Intercepts Ctrl+F before the focused control sees it and moves focus to the search box.
		/// Returning true marks the key as handled, so the grid never gets it; all other keys go to
		/// the base handling.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			if (keyData == (System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control)) {
				// An earlier term is pre-selected, so typing replaces it rather than appending to
				// it.
				if (vyhl.hledanyVyraz != "") {
					vyhl.box.SelectionStart = 0;
					vyhl.box.SelectionLength = vyhl.box.Text.Length;
				}
				vyhl.box.Focus();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion

		#region Menu Events

		/// <summary>
		/// Opens the editor for the selected item's type, filled as a copy of that item. Any
		/// pending edit in an open editor must be saved or settled first: a forceUloz(false) that
		/// returns false aborts the copy.
		/// </summary>
		void cmNovaPolozkaKopii(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			Control ctrl = null;

			//v prípade rozpracovanj˙ch d᚝ch, zeptej se na uloûenà
			if (upravControls[(int)_typUzlu.DatovaZakladna] != null && !((fDatovaZakladna)upravControls[(int)_typUzlu.DatovaZakladna]).forceUloz(false))
				return;
			if (upravControls[(int)_typUzlu.Hmoty] != null && !((fHmoty)upravControls[(int)_typUzlu.Hmoty]).forceUloz(false))
				return;
			if (upravControls[(int)_typUzlu.Mzdy] != null && !((fMzdy)upravControls[(int)_typUzlu.Mzdy]).forceUloz(false))
				return;
			if (upravControls[(int)_typUzlu.Stroje] != null && !((fStroje)upravControls[(int)_typUzlu.Stroje]).forceUloz(false))
				return;
			if (upravControls[(int)_typUzlu.Ostatni] != null && !((fOstatni)upravControls[(int)_typUzlu.Ostatni]).forceUloz(false))
				return;
			if (upravControls[(int)_typUzlu.UzelAgregace] != null && !((fAgregace)upravControls[(int)_typUzlu.UzelAgregace]).forceUloz(false))
				return;

			// The node's Tag is the item to copy; its kod and indexPozice go into the new editor
			// Tag, together with the code of the current poleDat value.
			stNodAgr aKopie = (stNodAgr)treeView1.SelectedNode.Tag;
			tabControlMain.SelectedTab = tabPage1;
			// Only the five item kinds are handled. For a DatovaZakladna node no editor is
			// prepared and ctrl stays null.
			switch (aKopie.typ)
			{
				case _typUzlu.Hmoty:
					upravControls[(int)_typUzlu.Hmoty].Tag = new stNodAgr(poleDat.Value.kod, aKopie.kod, "", "", aKopie.indexPozice, _typUzlu.Hmoty);
					upravControls[(int)_typUzlu.Hmoty].Visible = true;
					((fHmoty)upravControls[(int)_typUzlu.Hmoty]).NactiJakoKopii();
					ctrl = upravControls[(int)_typUzlu.Hmoty];
					break;

				case _typUzlu.Mzdy:
					upravControls[(int)_typUzlu.Mzdy].Tag = new stNodAgr(poleDat.Value.kod, aKopie.kod, "", "", aKopie.indexPozice, _typUzlu.Mzdy);
					upravControls[(int)_typUzlu.Mzdy].Visible = true;
					((fMzdy)upravControls[(int)_typUzlu.Mzdy]).NactiJakoKopii();
					ctrl = upravControls[(int)_typUzlu.Mzdy];
					break;

				case _typUzlu.Stroje:
					upravControls[(int)_typUzlu.Stroje].Tag = new stNodAgr(poleDat.Value.kod, aKopie.kod, "", "", aKopie.indexPozice, _typUzlu.Stroje);
					upravControls[(int)_typUzlu.Stroje].Visible = true;
					((fStroje)upravControls[(int)_typUzlu.Stroje]).NactiJakoKopii();
					ctrl = upravControls[(int)_typUzlu.Stroje];
					break;

				case _typUzlu.Ostatni:
					upravControls[(int)_typUzlu.Ostatni].Tag = new stNodAgr(poleDat.Value.kod, aKopie.kod, "", "", aKopie.indexPozice, _typUzlu.Ostatni);
					upravControls[(int)_typUzlu.Ostatni].Visible = true;
					((fOstatni)upravControls[(int)_typUzlu.Ostatni]).NactiJakoKopii();
					ctrl = upravControls[(int)_typUzlu.Ostatni];
					break;

				case _typUzlu.UzelAgregace:
					upravControls[(int)_typUzlu.UzelAgregace].Tag = new stNodAgr(poleDat.Value.kod, aKopie.kod, "", "", aKopie.indexPozice, _typUzlu.UzelAgregace);
					upravControls[(int)_typUzlu.UzelAgregace].Visible = true;
					((fAgregace)upravControls[(int)_typUzlu.UzelAgregace]).NactiJakoKopii();
					ctrl = upravControls[(int)_typUzlu.UzelAgregace];
					break;
			}
			// Hides every other control on the page, and the chosen editor too if its Tag is null.
			// label1 stays visible only when the DatovaZakladna editor is the one shown.
			foreach (Control c in tabPage1.Controls)
			{
				if (c != ctrl || c.Tag == null)
					if (upravControls[(int)_typUzlu.DatovaZakladna] != ctrl || c != label1)
						c.Visible = false;
			}
			//to, co se kopíruje
			poleDat = new iterData(aKopie, xGrid1);
			poleDat.Index = poleDat.Count;
		}


		/// <summary>
		/// Deletes data base kod together with its direct child data bases and, if smazKV is set,
		/// its linked k_kv record. It sets the wait cursor but does not reset it; the callers do
		/// that.
		/// </summary>
		private void smazatDZ(int kod, bool smazKV)
		{
			IDatoveZakladny dz = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(TYP_UZLU.UZEL_DZ, kod);

			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// k_kv is read first, while the data base record still exists, because the deletion
			// further down removes it.
			DataSet dsKV = dz.VratVlastnosti(new String[] { "k_kv" });
			IIterator iter = dz.CreateChildIterator(TYP_UZLU.UZEL_DZ);
			IDatoveZakladny zd = null;
			iter.Reset();
			// Children are deleted before the parent.
			while ((zd = iter.Next() as IDatoveZakladny) != null)
			{
				zd.SmazPrvek();
			}
			dz.SmazPrvek();
			if (smazKV)
			{
				// The k_kv record is deleted only when the property came back as an Int32. The
				// delete call gets the row's razitko value along with the code, and any failure of
				// it is swallowed.
				if (dsKV.Tables[0].Rows.Count > 0 && dsKV.Tables[0].Rows[0]["k_kv"] is Int32)
				{
					ImodulCiselnikKVSeznam cSKV = SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVSeznam();
					object razitko = cSKV.VratHodnotuPodleKodu((Int32)dsKV.Tables[0].Rows[0]["k_kv"], "c_kv_seznam", "razitko");
					try { cSKV.SmazVetu((Int32)dsKV.Tables[0].Rows[0]["k_kv"], (byte[])razitko); }
					catch { }
				}
			}
		}

		// smazání dat. zákl.
		[ModifyAttribute("NN", "26.10.2004", TypUpravy.Oprava, Popis="oprava krit. chyby pri mazani")]
		private void cmSmazat(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// With several rows marked in the grid for a data-base node, each one is confirmed and
			// deleted in turn; with none marked, only the selected node's own code is used. For
			// any other node type, the marked items go to frmMazaniPolozek.
			if (treeView1.SelectedNode == null)
				return;

			cmNode = treeView1.SelectedNode;
			
			_typUzlu typ;
			typ = ((stNodAgr)cmNode.Tag).typ;

			if (typ == _typUzlu.DatovaZakladna)
			{
				ArrayList vybraneKody = new ArrayList();
				vybraneKody = xGrid1.vyberVratOznacene();

				if (vybraneKody.Count == 0)
				{
					// No rows marked: fall back to the data base of the selected tree node.
					int _kod = ((stNodAgr)cmNode.Tag).kod;
					vybraneKody.Add(_kod);
				}

				bool uspesneSmazano = false;
				foreach (int kod in  vybraneKody)
				{
					frmMazaniDZ f = new frmMazaniDZ();

					IDatoveZakladny dz = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(TYP_UZLU.UZEL_DZ, kod);
					f.popisDZ = dz.VratPopisDoStromu();

					f.ShowDialog();
					if (f.DialogResult == DialogResult.Yes)
					{
						// The flag is set as soon as the user confirms, before the deletion is
						// attempted, so the tree is rebuilt even if that deletion then fails.
						uspesneSmazano = true;
						if (SharedObjectsDZ.ModulDatoveZakladny != null)
						{
							try
							{
								smazatDZ(kod, f.SmazatKV);
								Cursor = System.Windows.Forms.Cursors.Default;
							}
							catch (Exception ex)
							{
								Cursor = System.Windows.Forms.Cursors.Default;
								// A foreign-key conflict on d_str_dz_r_etapy_var_FK1 means
								// r_etapy_var rows still point to this data base. If the user
								// agrees, their def_k_dz is cleared and the deletion is run again.
								if (ex.InnerException != null &&
									ex.InnerException.Message.IndexOf("COLUMN REFERENCE") != -1 &&
									ex.InnerException.Message.IndexOf("d_str_dz_r_etapy_var_FK1") != -1)
								{
									if (MessageBox.Show(StringResource.GetString("dzColumnReference"), StringResource.GetString("strAspeCS"), MessageBoxButtons.YesNo) == DialogResult.Yes)
									{
										String upd = "UPDATE r_etapy_var SET def_k_dz = NULL WHERE def_k_dz = " + kod;
										SharedObjectsDZ.ModulDatoveZakladny.SpustPrikaz(upd);
										smazatDZ(kod, f.SmazatKV);
									}

								}
								else
								{
									//u databzi, kde je hodne podUzlu docházelo k mazani jen pomoci SQL Managementu
									//tohle je takova ˙hybnica do budoucna, kdyÏ se tohle uû jednou objevÌ a nastane timeout, tak jen smaûem zn.
									if (ex.InnerException != null &&
										ex.InnerException.Message.IndexOf("Timeout") != -1)
									{

										// On a timeout the direct child data bases are deleted one
										// by one first, then smazatDZ is retried. The return
										// leaves the handler, so any remaining codes are skipped
										// and the tree is not rebuilt.
										IIterator iter = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(TYP_UZLU.UZEL_DZ, kod).CreateChildIterator(TYP_UZLU.UZEL_DZ);
										IDatoveZakladny zd = null;
										while ((zd = iter.Next() as IDatoveZakladny) != null)
										{
											zd.SmazPrvek();
										}

										smazatDZ(kod, f.SmazatKV);
										return;
									}
									AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(ex, StringResource.GetString("strCannotDeleteDataBase"));
								}
							}
							// The code is removed from _hashDZ once the attempt is over, whether
							// or not an exception occurred.
							_hashDZ.Remove(kod);
						}
					}
				}
				if (uspesneSmazano)
				{
					// _treeInit is held true while the root level is reloaded and the first node
					// is selected, and it is cleared afterwards.
					_treeInit = true;
					nactiVrcholAgregaci();

					if (treeView1.Nodes.Count > 0)
					{
						treeView1.SelectedNode = treeView1.Nodes[0];
					}

					_treeInit = false;
					posledniVybranyNode_Grid = null;

					reload();
				}
			}
			else
			{
				ArrayList vybraneKody = new ArrayList();
				vybraneKody = xGrid1.vyberVratOznacene();

				if (vybraneKody.Count == 0)
				{
                    // With nothing marked, the current item from poleDat is deleted, but only if
                    // it has a positive code; otherwise the command does nothing.
                    if (poleDat != null && poleDat.Value != null && poleDat.Value.kod > 0)
                        vybraneKody.Add(poleDat.Value.kod);
                    else
                        return;
				}

				frmMazaniPolozek f = null;

				typ = ((stNodAgr)cmNode.Tag).typ;
				// Maps the tree node type to the item type frmMazaniPolozek expects. Any other
				// node type leaves f null, so no dialog is shown.
				switch (typ)
				{
					case _typUzlu.Hmoty:
						f = new frmMazaniPolozek(SharedObjectsDZ.ModulDatoveZakladny, vybraneKody, TYP_UZLU.STV_HMOTY);
						break;
					case _typUzlu.Mzdy:
						f = new frmMazaniPolozek(SharedObjectsDZ.ModulDatoveZakladny, vybraneKody, TYP_UZLU.STV_MZDY);
						break;
					case _typUzlu.Stroje:
						f = new frmMazaniPolozek(SharedObjectsDZ.ModulDatoveZakladny, vybraneKody, TYP_UZLU.STV_STROJE);
						break;
					case _typUzlu.Ostatni:
						f = new frmMazaniPolozek(SharedObjectsDZ.ModulDatoveZakladny, vybraneKody, TYP_UZLU.STV_OSTATNI);
						break;
					case _typUzlu.UzelAgregace:
						f = new frmMazaniPolozek(SharedObjectsDZ.ModulDatoveZakladny, vybraneKody, TYP_UZLU.UZEL_AGREGACE);
						break;
				}

				// frmMazaniPolozek gets the module and the codes; the form is refreshed only when
				// it returns Yes.
				if (f != null && f.ShowDialog() == DialogResult.Yes)
				{
					posledniVybranyNode_Grid = null;
					zmenFormular();
					reload();
				}

				Cursor = System.Windows.Forms.Cursors.Default;
			}

            // After deletions the selection can be lost; the first root node is then selected
            // again.
            if (treeView1.SelectedNode == null && treeView1.Nodes.Count > 0)
                treeView1.SelectedNode = treeView1.Nodes[0];
		}

		// smazání agregace
		void cmSmazatAgregaci(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Deletes the selected aggregation node after a confirmation that names it. The node's
			// kod is looked up as a UZEL_DZ element and removed with SmazPrvek.
			if (treeView1.SelectedNode == null)
				return;

			cmNode = treeView1.SelectedNode;

			if (MessageBox.Show(StringResource.GetString("strReallyDeleteAgregation") + cmNode.Text.Trim() + StringResource.GetString("strWithItsSubLevels"),
				StringResource.GetString("strDeletionOfItemsConfirmation"), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				if (SharedObjectsDZ.ModulDatoveZakladny != null)
				{
					IDatoveZakladny dz = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(TYP_UZLU.UZEL_DZ, ((stNodAgr)cmNode.Tag).kod);
					try
					{
						Cursor = System.Windows.Forms.Cursors.WaitCursor;
						dz.SmazPrvek();
						Cursor = System.Windows.Forms.Cursors.Default;
					}
					catch (Exception ex)
					{
						Cursor = System.Windows.Forms.Cursors.Default;
						AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(ex, StringResource.GetString("strCannotDeleteDataBase"));
					}
				}
				// Collapsing and re-expanding the parent refreshes the list of its children, so
				// the deleted node drops out of the tree.
				cmNode.Parent.Collapse();
				cmNode.Parent.Expand();
				reload();
			}
		}

		// úprava agregace
		private void cmUpravit(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Edits the selected aggregation in dlgZmenaAgregace. The dialog gets the node's own
			// code, its kodPredch and the code of the root node above it, found by walking up
			// through the Parent links.
			TreeNode upravovane = treeView1.SelectedNode;
			TreeNode korenova = upravovane;
			while (korenova.Parent != null)
				korenova = korenova.Parent;

			DialogResult vysledek = dlgZmenaAgregace.ZmenData(((stNodAgr)upravovane.Tag).kod,
												((stNodAgr)upravovane.Tag).kodPredch,
												((stNodAgr)korenova.Tag).kod,
												this);

			if (vysledek == DialogResult.OK && upravovane.Parent != null)
			{
				// The child's position is saved before the parent is collapsed and expanded to
				// refresh it. Collapsing moves the selection to the parent, so Nodes[index] of the
				// selection reselects the child at that same spot; a position no longer present is
				// ignored.
				int index = upravovane.Index;
				upravovane.Parent.Collapse();
				upravovane.Parent.Expand();
				try
				{
					treeView1.SelectedNode = treeView1.SelectedNode.Nodes[index];
				}
				catch { }
			}
		}
		#endregion


		#region Popisné znaky
		// property, která rozeznává, zda se mají dotahovat data z DZ
		public bool _DotahnoutDZ
		{
			get
			{
				// These two properties read and write the check boxes in dzPrebirani1 directly, so
				// the form has no separate copy of their state.
				return dzPrebirani1._chbUdajeDZ.Checked;
			}
			set
			{
				dzPrebirani1._chbUdajeDZ.Checked = value;
			}
		}

		// property, která rozeznává, zda se mají dotahovat rozpady z DZ
		public bool _DotahnoutRozpad
		{
			get
			{
				return dzPrebirani1._chbRozpad.Checked;
			}
			set
			{
				dzPrebirani1._chbRozpad.Checked = value;
			}
		}

		// property, která říká, v jaké ceně jsou data zadaná v DZ
		public int _CenovaUroven
		{
			get
			{
				// Read-only view of _cenovaUroven; this file has no code that sets it.
				return _cenovaUroven;
			}
		}
		#endregion







		#region Metody

		/// <summary>
		/// Nic zvlášt˙ho, vyplní vlastnosti atd
		/// </summary>
		private void pridejHledani()
		{
			// Creates the search control and places it over the top-right of tabControlMain: x is
			// tabControlMain.Right minus half its width minus 12, and y is 40. ZmenenoMinus drives
			// the downward search, ZmenenoPlus the upward one.
			vyhl = new AspeClient.SdileneCtrls.MR.xgrid.Hledani();
			Controls.Add(vyhl);
			vyhl.ZmenenoMinus += new EventHandler(vyhl_VyhledanoDolu);
			vyhl.ZmenenoPlus += new EventHandler(vyhl_VyhledanoNahoru);
			vyhl.Height -= 1;
			vyhl.Location = new System.Drawing.Point(tabControlMain.Right-vyhl.Width/2-12, 40);
			vyhl.BringToFront();
		}

        /// <summary>
        /// Selects the grid row of the current hit. vyhl.aktualniPozice is 1-based and is first
        /// clamped to the hit count; indexyRadku holds DataTable positions plus one, so one is
        /// taken off again. Example: hits at table rows 0, 4 and 7 are stored as 1, 5 and 8; at
        /// position 2, row 4 is added to SelectedRows, its column 0 is set true and a row change is
        /// raised.
        /// </summary>
        private void OznacujPodleVyhl()
        {
            if (indexyRadku.Count < vyhl.aktualniPozice)
                vyhl.aktualniPozice = indexyRadku.Count;

            if (indexyRadku.Count > 1)
            {
                if (vyhl.aktualniPozice - 1 > 0)
                {
                    xGrid1.grid.SelectedRows.Add(indexyRadku[vyhl.aktualniPozice - 1]-1);
                    xGrid1.grid[indexyRadku[vyhl.aktualniPozice - 1]-1, 0] = true;

                    xGrid1.GenerateRowColChanged(indexyRadku[vyhl.aktualniPozice - 1]-1);
                }
                else
                {
                    xGrid1.grid.SelectedRows.Add(indexyRadku[vyhl.aktualniPozice - 1]-1);
                    xGrid1.grid[indexyRadku[vyhl.aktualniPozice -1]-1, 0] = true;

                    xGrid1.GenerateRowColChanged(indexyRadku[vyhl.aktualniPozice - 1]-1);
                }
            }
            else
                if (indexyRadku.Count == 1)
                    xGrid1.GenerateRowColChanged(indexyRadku[vyhl.aktualniPozice-1]-1);
        }
		/// <summary>
		/// D̪ležité je vÏdy zjistit, jestli uû se prohledávalo, nebo ne
		/// </summary>
		private void vyhl_VyhledanoNahoru(object sender, EventArgs e)
		{
			// The search is rerun only when none has run yet or the term changed since refText was
			// stored; otherwise the stored hits are reused and only the position moves.
			if (refText == "" || (vyhl.hledanyVyraz != refText))
			{
				vyhl_Vyhledano(null, null);
			}

            OznacujPodleVyhl();
		}

		/// <summary>
		/// tady by to mìlo vybrat ten prvek
		/// </summary>
		private void vyhl_VyhledanoDolu(object sender, EventArgs e)
		{
			if ((refText == "") || (vyhl.hledanyVyraz != refText))
			{
				vyhl_Vyhledano(null, null);
			}

            OznacujPodleVyhl();
		}

		/// <summary>
		/// Rebuilds the hit list for the term in vyhl. doplnDataSetVsechny is called before the
		/// table is read. Only String columns are searched, and each gets its own Select filter.
		/// </summary>
		private void vyhl_Vyhledano(object sender, EventArgs e)
		{
			if (vyhl.hledanyVyraz != "")
			{
				xGrid1.doplnDataSetVsechny();
				List<DataRow[]> lstPrvky = new List<DataRow[]>();
				List<string> lstSloupce = new List<string>();
				indexyRadku.Clear();

				// pokud je to string ... jest to OK
				foreach (DataColumn dc in xGrid1.DataSet.Tables[0].Columns)
				{
					if(dc.DataType == typeof(System.String))
						lstSloupce.Add(dc.Caption.ToString());
				}

				// nasl. sekvence filtru...
				// jedná se o filtr: převým zadaný uživatelem filtr 'A' na selektovací filtr ve tvaru
				// Náze_sloupce like/Nazev_sloupce_is_1 '%A%' nebo Nazev_sloupce_is_n like '%A%'
				for (int i = 0; i < lstSloupce.Count; i++)
				{
					// Builds a filter such as Name like '%abc%' from the column caption and the
					// escaped term.
					lstPrvky.Add(xGrid1.DataSet.Tables[0].Select(lstSloupce[i] + " like '%" + EscapujProLike(vyhl.hledanyVyraz.ToString()) + "%'"));
				}

				foreach (DataRow[] pole in lstPrvky)
				{
					for (int i = 0; i < pole.Length; i++)
					{
						int index = 0;
						// Rows found in several columns are stored once; the list is sorted at the
						// end, so the hits run in table order.
						index = xGrid1.DataSet.Tables[0].Rows.IndexOf(pole[i]) + 1;
						if (!indexyRadku.Contains(index))
						{
							indexyRadku.Add(index);
						}
					}
				}
				// refText is stored even when nothing matched, so repeated presses with the same
				// term do not search again.
				refText = vyhl.hledanyVyraz;
				
				if (indexyRadku.Count > 0)
				{
					vyhl.celek = indexyRadku.Count;
					// The counter starts at the first hit, for example "1 z 3" for three hits.
					vyhl.pocty = (1).ToString() + " z " + indexyRadku.Count.ToString();
					indexyRadku.Sort();
				}
				else
				{
					MessageBox.Show(StringResource.GetString("strZadanaSekvenceNenalezena"));
				}
			}
		}

		/// <summary>
		/// Escapes a term for a DataTable like expression. [, ], * and % are wrapped in brackets so
		/// they match as plain characters, and an apostrophe is doubled so it cannot end the string
		/// literal. Example: 50%'s becomes 50[%]''s.
		/// </summary>
		private static string EscapujProLike(string text)
		{
			StringBuilder sb = new StringBuilder(text.Length);
			foreach (char ch in text)
			{
				if (ch == '[' || ch == ']' || ch == '*' || ch == '%')
					sb.Append('[').Append(ch).Append(']');
				else if (ch == '\'')
					sb.Append("''");
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}

		#region drag & drop

		/// <summary>
		/// Prepares a drag on a mouse press unless zakazDrag is set. list holds the marked kod
		/// values, followed by vybranaDZ and vybranyTypPolozky as its last two entries. The timer
		/// sets canDrag after 80 ms.
		/// </summary>
		void grid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (zakazDrag)
				return;
			 
			list = xGrid1.vyberVratOznaceneZnacky("kod");

			_dblClick = true;
			myska = new Point(e.X, e.Y);
			this.xGrid1_Select(null, null);
			tim.Interval = 80;
			tim.Tick += new EventHandler(tim_Tick);
			tim.Start();

			list.Add(this.vybranaDZ);
			list.Add(this.vybranyTypPolozky);
		}


		private void tim_Tick(object sender, EventArgs e)
		{
			canDrag = true;
		}

		/// <summary>
		/// Starts the drag only with the left button and only once the pointer leaves an 8 by 8
		/// square centred on the press point, so a plain click or small jitter does not begin one.
		/// </summary>
		void grid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			if (e.Button == MouseButtons.Left && e.Y >= 48 /* toto je kvùli PageDown, Gridu, kterej v tu chvíli nemá console prijíma a pokouší se pøesouvat øádek a spadne..*/)
			{
				Rectangle b = new Rectangle(new Point(myska.X - 4, myska.Y - 4), new Size(8, 8));

				if (!(b.Contains(e.X, e.Y)))
				{
					tim.Stop();

					if (list != null)
					{
						xGrid1.grid.DoDragDrop(list, System.Windows.Forms.DragDropEffects.Copy);
					}
				}
			}
		}
		#endregion
		

		#endregion Metody



		#region property

		#region Staticky všechny vlastnosti
		internal bool editovatelne = true;
		internal bool useInsertionSaving = true;

		private bool userCanChangeDZ = true;
		private bool userCanReadDZ = true;
		//kod aktualne nactene DZ (zmena DZ a probihajici presun spol);
		private int kodDZ = -1;

		internal bool ZobrazovatCelyStromHmot = true;

		internal Color ColorStavdataStrom = Color.DimGray;

		/// <summary>
		/// One editor per node type, indexed by the _typUzlu value cast to int, six entries.
		/// </summary>
		private Control[] upravControls = new Control[6];
        private ZmenaAgregace dlgZmenaAgregace = new ZmenaAgregace();
		#endregion Staticky všechny vlastnosti

		private bool _xGridPopup = true;
		public int _VybranyJazyk = 3;
		public int _HlavniJazyk = 1;
		public string[] _urovneDPH = new string[3];
		private string _likeString = "";

		/// <summary>
		/// Last search term for which indexyRadku was built.
		/// </summary>
		private string refText = "";
		/// <summary>
		/// 1-based row positions in the grid's DataTable that matched the search, sorted.
		/// </summary>
		private List<int> indexyRadku = new List<int>();
		/// <summary>
		/// Drag timer; its Tick sets canDrag.
		/// </summary>
		private Timer tim = new Timer();
		private int _kodVybranehoRadku = -1;
		private string stavdataPath = string.Empty;
		private string index = "";

		private int _vybranyIndexReload = -1;


		#region Constructor/Destructor

		/// <summary>
		/// Opens the form with no preset selection (_typInicializace 0). The lower panel is
		/// collapsed to height 0, marked rows are not remembered, and the CSV import item is shown
		/// only with podpora.
		/// </summary>
		public FormDZ()
		{
			_typInicializace = 0;
			_dblClick = false;
			_vybranaDZ = -1;
			_vybranaPolozka = -1;
			_likeString = "";
			InitializeComponent();

			tim.Tick += new EventHandler(tim_Tick);
			this.xGrid1.grid.AllowDrag = true;
			this.xGrid1.grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grid_MouseMove);
			this.xGrid1.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);

			xGrid1.PamatujOznacene = false;
			panel3.Height = 0;
			panel3.TabStop = false;
			pridejHledani();

			importCSZExceluTSPSKToolStripMenuItem.Visible = SdileneObjekty.ModulASPESpravce.podpora;
			importCSZExceluTSPSKToolStripMenuItem1.Visible = SdileneObjekty.ModulASPESpravce.podpora;
			importCSZCSVODISToolStripMenuItem.Visible = SdileneObjekty.ModulASPESpravce.podpora;

			this.MinimumSize = new System.Drawing.Size(800, 600);
		}

		// otev¯enÌ s hledan˝m prvkem
		public FormDZ(AspeSdilene.Enums.TYP_UZLU _typPolozky, int _kodPolozky)
		{
			// Mode 1 opens the form aimed at the item _kodPolozky of the given type, with the
			// lower panel 100 high.
			_typInicializace = 1;
			_dblClick = true;
			_vybranaDZ = -1;
			_vybranyTypPolozky = _typPolozky;
			_vybranaPolozka = _kodPolozky;
			_likeString = "";
			InitializeComponent();
			tim.Tick += new EventHandler(tim_Tick);
			this.xGrid1.grid.AllowDrag = true;
			this.xGrid1.grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grid_MouseMove);
			this.xGrid1.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);

			panel3.Height = 100;
			pridejHledani();

			importCSZExceluTSPSKToolStripMenuItem.Visible = SdileneObjekty.ModulASPESpravce.podpora;
			importCSZExceluTSPSKToolStripMenuItem1.Visible = SdileneObjekty.ModulASPESpravce.podpora;

			this.MinimumSize = new System.Drawing.Size(800, 600);
		}

		/// <summary>
		/// Same as the previous constructor, but also records whether the form was opened from the
		/// data base list.
		/// </summary>
		public FormDZ(AspeSdilene.Enums.TYP_UZLU _typPolozky, int _kodPolozky, bool openFromCiselnikDZ)
		{
			_typInicializace = 1;
			_dblClick = true;
			_vybranaDZ = -1;
			_vybranyTypPolozky = _typPolozky;
			_vybranaPolozka = _kodPolozky;
			_openFromCiselnikDZ = openFromCiselnikDZ;
			_likeString = "";
			InitializeComponent();
			tim.Tick += new EventHandler(tim_Tick);
			this.xGrid1.grid.AllowDrag = true;
			this.xGrid1.grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grid_MouseMove);
			this.xGrid1.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);

			panel3.Height = 100;
			pridejHledani();

			importCSZExceluTSPSKToolStripMenuItem.Visible = SdileneObjekty.ModulASPESpravce.podpora;
			importCSZExceluTSPSKToolStripMenuItem1.Visible = SdileneObjekty.ModulASPESpravce.podpora;

			this.MinimumSize = new System.Drawing.Size(800, 600);
		}

		// otev¯enÌ s hledan˝m n·ldem na jedinou kolonu
		public FormDZ(AspeSdilene.Enums.TYP_UZLU _typPolozky, int _kodDZ, String _stringPolozky)
		{
			// Mode 2 opens data base _kodDZ with the text _stringPolozky kept in _likeString, and
			// no item preselected.
			_typInicializace = 2;
			_dblClick = true;
			_vybranaDZ = _kodDZ;
			_vybranyTypPolozky = _typPolozky;
			_likeString = _stringPolozky;
			_vybranaPolozka = -1;
			InitializeComponent();
			tim.Tick += new EventHandler(tim_Tick);
			this.xGrid1.grid.AllowDrag = true;
			this.xGrid1.grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grid_MouseMove);
			this.xGrid1.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);

			panel3.Height = 100;
			pridejHledani();

			importCSZExceluTSPSKToolStripMenuItem.Visible = SdileneObjekty.ModulASPESpravce.podpora;
			importCSZExceluTSPSKToolStripMenuItem1.Visible = SdileneObjekty.ModulASPESpravce.podpora;

			this.MinimumSize = new System.Drawing.Size(800, 600);
		}

		// otev¯enÌ definice priznaku (priznak)
		public FormDZ(int _kodDZ, int _kodPKV)
		{
			// Mode 3 opens data base _kodDZ for the PKV code _kodPKV. Unlike the other
			// constructors, it turns on PovolHledani and does not set AllowDrag.
			_typInicializace = 3;
			_dblClick = true;
			_vybranaDZ = _kodDZ;
			_vybranyTypPKV = _kodPKV;
			_vybranaPolozka = -1;
			InitializeComponent();
			tim.Tick += new EventHandler(tim_Tick);
			this.xGrid1.PovolHledani = true;
			this.xGrid1.grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grid_MouseMove);
			this.xGrid1.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);

			panel3.Height = 100;
			pridejHledani();

			importCSZExceluTSPSKToolStripMenuItem.Visible = SdileneObjekty.ModulASPESpravce.podpora;
			importCSZExceluTSPSKToolStripMenuItem1.Visible = SdileneObjekty.ModulASPESpravce.podpora;

			this.MinimumSize = new System.Drawing.Size(800, 600);
		}

		#endregion Constructor/Destructor

		#endregion property
	}
}
