/*
 * Backs the budget module's tree with a detail panel and a list grid. DotazPredUlozenim finds the
 * detail control currently shown and hands off to a per-type routine: it asks whether to save
 * changes, then saves, discards or cancels, and returns the answer as a DialogResult. GridRefresh
 * builds the XGrid on first use and skips reloading when the tree selection stays in the same
 * context. Otherwise it loads the list for the selected node type, and for groups and the building
 * it starts a background recalculation. The search handlers walk a server result path through the
 * tree and select the matching node. Fields such as old_tu, old_Level, saving, refText and
 * nalezeno carry state from one call to the next.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Threading;

using AspeClient.Rozpocet.ucUdaje;
using AspeClient.Rozpocet.ucUdaje.PR;
using AspeClient.SdileneCtrls.MR;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeShared;

namespace AspeClient.Rozpocet
{
	public partial class modulRozpocetControl : AspeControl, IAspeModul
	{
		#region Definice metod

		#region Metody pro dotaz pred ulozenim ucek kde je na selectu tmp ReferencePreSave
		/// <summary>
		/// Returns None when there is nothing to ask about, either because nothing is shown or the
		/// shown control is not one of the handled types. Otherwise it returns the answer of the
		/// matching routine, where Cancel means the caller should not go on.
		/// </summary>
		public DialogResult DotazPredUlozenim()
		{
			DialogResult odpovedi = DialogResult.No;
			if (ucBaseStrongRef != null)
			{
				// For the contract detail, the VELNEVIO part is saved only while it is the active
				// part, and the building-change part only while its tab is selected. Both saves
				// run before the main change check.
				if (ucBaseStrongRef is AspeClient.modulAspe.UdajeZakazka)
				{
					odpovedi = DialogResult.No;
					AspeClient.modulAspe.UdajeZakazka uzak11 = ucBaseStrongRef as AspeClient.modulAspe.UdajeZakazka;
					if (uzak11 != null && uzak11.ucVELNEVIOControl != null)
						if (uzak11.StojimNaVELNEVIO)
							uzak11.ucVELNEVIOControl.Uloz(true);

					if (uzak11 != null && uzak11.UdajeZakazka_ZmenaStavby != null && uzak11.tabControlZakazka.SelectedTab == uzak11.tabPageZmenaStavby)
					{
						uzak11.UdajeZakazka_ZmenaStavby.vyvolejSaveZmenaStavby(false);
					}


					if (uzak11 != null && (uzak11._boolJeZmena || uzak11._boolJeZmenaVar))
					{
						// The higher-aggregation check runs before SaveUdaje, so it sees the state
						// from before the save. When it reports a change, the tree is marked for
						// reload and the quantity-type setting is reapplied.
						bool vyssiagregace = prenacistStromRozpocet();

						// On this branch the result is whatever SaveUdaje returns; the VELNEVIO and
						// building-change saves above run without asking and never set the result.
						odpovedi = uzak11.SaveUdaje(true);

						if (vyssiagregace)
						{
							tvRozpocet.PrenacteniStromu = true;
							SaveZobrazeniBezSD();
						}
					}
					else
					{
						// None tells the caller that no question was asked.
						odpovedi = DialogResult.None;
					}
				}
				else if (ucBaseStrongRef is ucObjektUdaje)
				{
					odpovedi = DotazPredUlozenimObjektu();
				}
				else if (ucBaseStrongRef is ucSDudaje)
				{
					odpovedi = DotazPredUlozenimSD();
				}
				else if (ucBaseStrongRef is ucUdaje.PR.ucPRUdaje)
				{
					// For a budget item, the tab that was active last (oldTabPage) decides what is
					// asked about: the realization, the activity breakdown or the item itself.
					if (ucPR.oldTabPage == ucPR.tpRealizace)
					{
						odpovedi = DotazPredUlozenimRealizace();
					}
					else if (ucPR.oldTabPage == ucPR.tpRC)
					{
						odpovedi = DotazPredUlozenimRozpisuCinnosti();
					}
					else
					{
						odpovedi = DotazPredUlozenimPR();
					}
				}
				else if (ucBaseStrongRef is ucUdaje.PR.ucMilnik)
				{
					odpovedi = DotazPredUlozenimMil();
				}
				else
				{
					odpovedi = DialogResult.None;
				}

			}
			else
			{
				odpovedi = DialogResult.None;
			}

			return odpovedi;

		}


		/// <summary>
		/// Asks only when the activity breakdown has changes and the user may write. Yes saves and
		/// No discards. Cancel is returned untouched, and the changes stay pending.
		/// </summary>
		private DialogResult DotazPredUlozenimRozpisuCinnosti()
		{
			if (ucPR.ucRozpisCinnosti1._boolJeZmena)
			{
				DialogResult odpovedi = DialogResult.No;
				// Without write permission nothing is asked and None is returned, so unsaved
				// breakdown changes are neither saved nor dropped.
				if (AktualniV.Varianta.IVar.PravoAktualnihoUzivaka_Zapis)
				{
					odpovedi = MessageBox.Show(StringResource.GetString("strRozpisCinnosti_RNT") + tvRozpocet.VratPopisVybranehoUzlu() + StringResource.GetString("strRN_WasChanged"), StringResource.GetString("strRozpisCinnostiSave"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

					switch (odpovedi)
					{
						case DialogResult.Yes:
							ucPR.ucRozpisCinnosti1.SaveRozpisCinnosti();
							break;
						case DialogResult.No:
							ucPR.ucRozpisCinnosti1.IgnoreAllChange();
							break;

					}

					return odpovedi;
				}
				else
				{
					return DialogResult.None;
				}
			}
			else
			{
				return DialogResult.None;
			}
		}

		/// <summary>
		/// Checks both Changed() and the _boolJeZmena flag, so either one triggers the question.
		/// </summary>
		private DialogResult DotazPredUlozenimObjektu()
		{
			ucObjektUdaje uctmp = ucBaseStrongRef as ucObjektUdaje;
			if (uctmp.Changed() || uctmp._boolJeZmena)
			{
				DialogResult odpovedi = DialogResult.No;
				// Without write permission odpovedi stays No, so the changes are discarded without
				// a question.
				if (AktualniV.Varianta.IVar.PravoAktualnihoUzivaka_Zapis)
				{
					odpovedi = MessageBox.Show(StringResource.GetString("strObject_RNT") + tvRozpocet.VratPopisVybranehoUzlu() + StringResource.GetString("strRN_WasChanged"), StringResource.GetString("strObjectSave"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				}

				switch (odpovedi)
				{
					case DialogResult.Yes:
						// A failed save on Yes becomes Cancel so the caller stays on the node. On
						// No the result of UlozeniAktUzlu is not checked.
						if (!tvRozpocet.UlozeniAktUzlu(odpovedi))
						{
							odpovedi = DialogResult.Cancel;
						}
						break;
					case DialogResult.No:
						(ucBaseStrongRef as ucObjektUdaje).IgnoreAllChanges();
						tvRozpocet.UlozeniAktUzlu(odpovedi);
						break;

				}
				return odpovedi;
			}
			else
			{
				return DialogResult.None;
			}
		}

		/// <summary>
		/// The saved result starts false. A user Cancel never sets it, so Cancel is returned for
		/// both a cancelled dialog and a failed save.
		/// </summary>
		private DialogResult DotazPredUlozenimSD()
		{
			bool result = false;
			if (((ucSDudaje)ucBaseStrongRef).Changed())
			{
				DialogResult odpovedi = DialogResult.No;

				// Without write permission the No path runs: changes are ignored and
				// UlozeniAktUzlu is still called with No.
				if (AktualniV.Varianta.IVar.PravoAktualnihoUzivaka_Zapis)
				{
					odpovedi = MessageBox.Show(StringResource.GetString("strBuildingPart_RNT") + tvRozpocet.VratPopisVybranehoUzlu() + StringResource.GetString("strRN_WasChanged"), StringResource.GetString("strBuildingPartSave"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				}

				switch (odpovedi)
				{
					case DialogResult.Yes:
						result = tvRozpocet.UlozeniAktUzlu(odpovedi);
						break;
					case DialogResult.No:
						(ucBaseStrongRef as ucSDudaje).IgnoreAllChanges();
						result = tvRozpocet.UlozeniAktUzlu(odpovedi);
						break;
				}
				if (!result)
				{
					return DialogResult.Cancel;
				}

				return odpovedi;
			}
			else
			{
				return DialogResult.None;
			}
		}

		/// <summary>
		/// The saving flag blocks a second question while this one is in progress. When it is set,
		/// or when nothing changed, None is returned.
		/// </summary>
		public DialogResult DotazPredUlozenimPR()
		{
			bool result = false;
			if (((ucPRUdaje)ucBaseStrongRef).Changed() && !saving)
			{
				// If the item data fails KontrolaDatPolozky, Cancel is returned without any
				// dialog, so the user stays on the item.
				if (tvRozpocet.KontrolaDatPolozky())
				{
					saving = true;
					DialogResult odpovedi = DialogResult.No;

					if (AktualniV.Varianta.IVar.PravoAktualnihoUzivaka_Zapis)
					{
						string s = StringResource.GetString("strBudgetItem_RNT") + tvRozpocet.VratPopisVybranehoUzlu() + StringResource.GetString("strRN_WasChanged_She");
						// A calculation error in the quantity statement is shown as a separate
						// warning before the save question; the warning does not block the
						// question.
						if ((ucBaseStrongRef as ucPRUdaje).jeChybaVeVykazuVymer())
						{
							MessageBox.Show(
								StringResource.GetString("strVypocetVVObsahujeChybu"),
								StringResource.GetString("strUpozorneni"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning
								);
						}
						odpovedi = MessageBox.Show(s, StringResource.GetString("strBudgetItemSave"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					}

					switch (odpovedi)
					{
						case DialogResult.Yes:
							result = tvRozpocet.UlozeniAktUzlu(odpovedi);
							break;
						case DialogResult.No:
							(ucBaseStrongRef as ucPRUdaje).RejectChanges();
							result = tvRozpocet.UlozeniAktUzlu(odpovedi);
							break;
					}
					// The flag is cleared before either return, so the next call can ask again.
					saving = false;
					if (!result)
					{
						return DialogResult.Cancel;
					}

					return odpovedi;
				}
				else
				{
					return DialogResult.Cancel;
				}
			}
			else
			{
				return DialogResult.None;
			}
		}

		/// <summary>
		/// Works the same way as the building-part routine: without write permission the changes
		/// are dropped, and a user Cancel or a failed save both give Cancel.
		/// </summary>
		public DialogResult DotazPredUlozenimMil()
		{
			bool result = false;
			if (((ucMilnik)ucBaseStrongRef).Changed())
			{
				DialogResult odpovedi = DialogResult.No;

				if (AktualniV.Varianta.IVar.PravoAktualnihoUzivaka_Zapis)
				{
					odpovedi = MessageBox.Show(StringResource.GetString("strMinikItem_RNT") + tvRozpocet.VratPopisVybranehoUzlu() + StringResource.GetString("strRN_WasChanged"), StringResource.GetString("strMilnikItemSave"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				}

				switch (odpovedi)
				{
					case DialogResult.Yes:
						result = tvRozpocet.UlozeniAktUzlu(odpovedi);
						break;
					case DialogResult.No:
						(ucBaseStrongRef as ucMilnik).IgnoreAllChanges();
						result = tvRozpocet.UlozeniAktUzlu(odpovedi);
						break;
				}

				if (!result)
				{
					return DialogResult.Cancel;
				}
				else
				{
					return odpovedi;
				}


			}
			else
			{
				return DialogResult.None;
			}
		}

		/// <summary>
		/// Asks when either the realization panel or the item panel has changes. Yes saves only
		/// through SaveRPRealizace; the node save is called only on No. Without write permission
		/// None is returned.
		/// </summary>
		private DialogResult DotazPredUlozenimRealizace()
		{
			if (((ucPRUdaje)ucBaseStrongRef).ucPRRealizace.Changed() || ucPR.Changed())
			{
				DialogResult odpovedi = DialogResult.No;

				if (AktualniV.Varianta.IVar.PravoAktualnihoUzivaka_Zapis)
				{
					odpovedi = MessageBox.Show(StringResource.GetString("strBudgetItem_RNT") + tvRozpocet.VratPopisVybranehoUzlu() + StringResource.GetString("strRN_WasChanged_She"), StringResource.GetString("strBudgetItemSave"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

					switch (odpovedi)
					{
						case DialogResult.Yes:
							(ucBaseStrongRef as ucPRUdaje).ucPRRealizace.SaveRPRealizace();
							break;
						case DialogResult.No:
							(ucBaseStrongRef as ucPRUdaje).ucPRRealizace.IgnoreAllChanges();
							tvRozpocet.UlozeniAktUzlu(odpovedi);
							break;

					}

					return odpovedi;
				}
				else
				{
					return DialogResult.None;
				}
			}
			else
			{
				return DialogResult.None;
			}
		}

		/// <summary>
		/// Acts only when the calculation tab is selected and its first child control is a
		/// ucKalkulace. The flag is passed straight to Refresovani.
		/// </summary>
		public void SaveNaKalkulacich(bool bezRefreseGridu)
		{
			if (ucPR != null && ucPR.tcPR.SelectedTab == ucPR.tpKalkulace)
			{
				if (ucPR.tpKalkulace.Controls.Count > 0 && ucPR.tpKalkulace.Controls[0] is ucKalkulace)
				{
					(ucPR.tpKalkulace.Controls[0] as ucKalkulace).Refresovani(bezRefreseGridu);
				}
			}
		}

		#endregion

		#region Metody pro aktualizaci udaju v lb se stavbou
		/// <summary>
		/// Reads the properties znacka and nazev of the current variant and shows them in both
		/// label pairs. Only the first row of the first returned table is used.
		/// </summary>
		public void NactiZnackaNazevZakStrom()
		{
			string[] nazvy = { "znacka", "nazev" };
			DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiRef(nazvy);
			lbStavba.Text = lbStavba1.Text = ds.Tables[0].Rows[0]["znacka"].ToString();
			lbStavba2.Text = lbStavba21.Text = ds.Tables[0].Rows[0]["nazev"].ToString();

		}
		#endregion
		/// <summary>
		/// Metoda nastaví zobrazení bez SD podle vlastnosti vyssi_agregace.
		/// Pokud je vyšší agregace zapnutá, r_polozky.typ_mnozstvi se nastaví na 0
		/// </summary>
		public void SaveZobrazeniBezSD()
		{

			// A DBNull value counts as off. Any other value is parsed from its string form: "True"
			// or "true" gives true, and an unparseable value leaves false because TryParse sets
			// the out value to false.
			Object hodnota = ((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("vyssi_agregace");
			pouzivatVyssiAgregace = false;
			if (hodnota == System.DBNull.Value)
			{
				tvRozpocet.ZobrazeniBezSD = false;
			}
			else
			{
				Boolean.TryParse(hodnota.ToString(),out pouzivatVyssiAgregace);
				tvRozpocet.ZobrazeniBezSD = pouzivatVyssiAgregace;
			}

			if (pouzivatVyssiAgregace)
			{
				// Runs only when higher aggregation is on, and limits the update to the current
				// variant's key.
				AktualniV.Varianta.IVar.ProvedObecnyPrikaz("UPDATE r_polozky SET typ_mnozstvi = 0 WHERE k_varianta = " + AktualniV.Varianta.KodVety, "r_polozky");
			}

		}

		/// <summary>
		/// Returns true only when the contract detail is shown, its parameters panel exists and
		/// that panel reports a change of higher aggregation. In every other case it returns false.
		/// </summary>
		public bool prenacistStromRozpocet()
		{
			AspeClient.modulAspe.UdajeZakazka uZak = ucBaseStrongRef as AspeClient.modulAspe.UdajeZakazka;

			if (uZak == null)
			{
				return false;
			}
			else
			{
				if (uZak.udajeZakazka_Parametry1 != null)
				{
					if (uZak.udajeZakazka_Parametry1.udajeZakazka_Rozpocet1.zmenaVyssiAgregace())
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else {
					return false;
				}
			}
		}
		#region Spolecne s design modulem

		/// <summary>
		/// Updates the tree node text only when the change came from a TextBox inside a ucUdajeBase
		/// detail; any other sender is ignored.
		/// </summary>
		public void SynchronizujUdaje(object zdroj, object c)
		{
			//obsluhuje spojeni nazvu ve strome pri zmene v detailu
			if (c is TextBox && zdroj is ucUdajeBase)
			{
				tvRozpocet.SelectedNode.Text = (zdroj as ucUdajeBase).VratPopisPolozkyDoStromu();
			}
		}

		/// <summary>
		/// The zdroj argument is not used. The save button follows only the global write right.
		/// </summary>
		public void AktualizujStavIkon(object zdroj)
		{
			SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.BTN_ZAPIS, AspeClient.modulAspe.GlobalObj.PravoZapisu);
		}

		#endregion
		#endregion

		#region Metody nadefinu pro grid

		public XGrid Grid
		{
			get { return grid; }
		}

		/// <summary>
		/// The cached old_* values are reset to sentinels so that the comparison in GridRefresh
		/// starts from a new state. The event handlers are attached before the grid is placed on
		/// the page.
		/// </summary>
		private void VytvorXGrid()
		{
			old_tu = AspeSdilene.Enums.TYP_UZLU.NEDEFINOVANO;
			old_KodPredchudceRStrom = -1;
			old_Level = -1;
			grid = new XGrid();
			grid.Dock = DockStyle.Fill;
			grid.PagingEnabled = true;
			grid.AutoSearch = true;

			grid.DoubleClick += new System.EventHandler(grid_DoubleClick);
			grid.MouseDown += new XGrid.MouseDownHandler(grid_MouseDown);
			grid.RowChanged += new XGrid.RowChangedHandler(grid_SelectionChanged);

			grid.AfterSort += new XGrid.AfterSortHandler(grid_AfterSort);
			grid.AfterFilter += new XGrid.AfterFilterHandler(grid_AfterFilter);
			grid.ZobrazitCheckboxy = true;
			
			
			tpSeleSeznam.SuspendLayout();
			// The list page is cleared first, so this grid is its only control.
			tpSeleSeznam.Controls.Clear();
			tpSeleSeznam.Controls.Add(grid);
			tpSeleSeznam.ResumeLayout();

		}

		private void grid_MouseDown(object sender, MouseEventArgs e)
		{
			// Right clicks at a Y of 32 pixels or less do not open the context menu.
			if (e.Button == MouseButtons.Right && e.Y > 32)
			{
				generujContextAkci(grid, e.Location, 1);
			}
		}

		private void grid_SelectionChanged(object sender, XGrid.SelectEventArgs e)
		{
			int kodVybraneho = -1;
			try
			{
				// A key that is null or not a boxed int throws here. The catch leaves -1, which
				// skips the tree lookup.
				kodVybraneho = (int)(object)e.klic;
			}
			catch { }

			// Nothing is selected in the tree while it has BlokovaniSelectu set.
			if (kodVybraneho > -1 && !tvRozpocet.BlokovaniSelectu)
			{
				tvRozpocet.NajdiAVyberPolozku(kodVybraneho);
			}
		}

		private void grid_DoubleClick(object sender, System.EventArgs e)
		{
		}

		#region Metody pro AfterSort
        [AspeSdilene.Modify("AB", "19.7.2005", AspeSdilene.TypUpravy.Vetveni_pro_mame)]
        private void grid_AfterSort(object sender, System.EventArgs e)
        {
            // After a sort the columns are formatted again for the type of the node selected in
            // the tree.
            Uzel uzelVybranehoVStromu = (Uzel)tvRozpocet.SelectedNode.Tag;
			if(uzelVybranehoVStromu!=null){
				NaformatujSloupce(uzelVybranehoVStromu.TypUzlu);
			}
        }
		#endregion

        private void AsynchronniPrepocet()
        {
            // The new thread gets the caller's UI culture, because a new thread does not inherit
            // it and resource strings looked up there would otherwise follow the default culture.
            CultureInfo aktUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            Thread thread = new Thread(new System.Threading.ThreadStart(this.Async));
            thread.CurrentUICulture = aktUICulture;
            thread.Start();
        }

        private void Async()
        {
            // The lock allows only one recalculation at a time. Before the grid is refilled, the
            // result is checked against the current tree state.
            lock (locker)
            {
                kod_rozvazani_thread = VratKodRozvazani();

				Uzel uzelVybranehoVStromu = (Uzel)tvRozpocet.SelectedNode.Tag ;
                if (uzelVybranehoVStromu.TypUzlu  == AspeSdilene.Enums.TYP_UZLU.SKUP_STROM || uzelVybranehoVStromu.TypUzlu  == AspeSdilene.Enums.TYP_UZLU.STAVBA)
                    if (AspeClient.modulAspe.GlobalObj.modulAspeI.AktualizujCenyGridu(kod_rozvazani_thread, Convert.ToInt32(uzelVybranehoVStromu.TypUzlu)))
                    {
                        Uzel uzel = (Uzel)tvRozpocet.SelectedNode.Tag;
                        // The grid is refilled only if the selected node type and the binding code
                        // still match what the recalculation started with, so a result that
                        // arrives after the user has moved on is dropped. NastavGrid moves the
                        // call onto the grid's thread.
                        if (uzelVybranehoVStromu.TypUzlu == uzel.TypUzlu && kod_rozvazani_thread == VratKodRozvazani())
                        {
                            NastavGrid(uzel);
                        }
                    }
			}

		}
		#endregion

		/// <summary>
		/// Metoda synchronizuje jednotlive seznamy s vyberem v strom.
		/// </summary>
		/// <param name="kodUzlu"></param>
		/// <param name="typ"></param>
		public void synchroNastav(int kodUzlu, AspeSdilene.Enums.TYP_UZLU typ)
		{
			// Works only while the budget list tab is shown, and only with a non-empty dgRozpocet.
			// The kodUzlu and typ parameters are not read.
			if (base.TabControlHlavni.SelectedTab == tpRozpocetSeznam)
			{
				if (dgRozpocet != null)
				{
					if (dgRozpocet.Rows.Count > 0)
					{
						int indexRadku = TheIndexOf(linkNaStromRozpocet.SelectedNode, linkNaStromRozpocet);

						// When zeSynchra is set, the cell selection is skipped for this one call,
						// and the flag is then cleared for the next one.
						if (!zeSynchra)
						{
							if (dgRozpocet.Rows.Count > indexRadku)
							{
								// The row is selected through its cell in column dgRozpocet.col,
								// and only if that cell is visible and the row index is within
								// range.
								if (dgRozpocet.Rows[indexRadku].Cells[dgRozpocet.col].Visible)
								{
									{
										dgRozpocet.Rows[indexRadku].Cells[dgRozpocet.col].Selected = true;
									}
								}
							}
						}
						zeSynchra = false;
						dgRozpocet.ObraviGrid(true);
					}
				}

			}
		}

		public void GridRefresh()
		{
			// The grid is created lazily here, so the first refresh also builds it.
			if (grid == null)
			{
				VytvorXGrid();
			}
			
			if (grid != null)
			{
				grid._NastavMenu = AktualniV.Varianta.IVar.VratMenuVarianty();
			}

			Uzel uz = (Uzel)tvRozpocet.SelectedNode.Tag;

			// The previous values are copied before the old_* fields are overwritten below, so the
			// reconfigure check further down can compare against them.
			int kvarId = VratKodRozvazani();
			int old_kvarId = old_KodPredchudceRStrom;
			AspeSdilene.Enums.TYP_UZLU old_uz = old_tu;
			int old_nodelevel = old_Level;

			// Early return when the list context is unchanged. The first case: the tree is not
			// reading data, and the node type and binding code are the same, with SO always
			// counting as unchanged and other types needing the same tree level (or being the
			// building). The second case: only the selected row differs within the same type, code
			// and level. In both cases the grid keeps its data and just moves its selection.
			if ((!tvRozpocet.CtiData && old_tu == uz.TypUzlu &&
				old_KodPredchudceRStrom == kvarId &&
				(uz.TypUzlu == AspeSdilene.Enums.TYP_UZLU.SO ||
				uz.TypUzlu != AspeSdilene.Enums.TYP_UZLU.SO &&
				(old_Level == tvRozpocet.SelectedNode.Level || uz.TypUzlu == AspeSdilene.Enums.TYP_UZLU.STAVBA))) ||

			(grid.KodVybranehoRadku != uz.Kod &&
				old_KodPredchudceRStrom == kvarId &&
				old_tu == uz.TypUzlu &&
				old_Level == tvRozpocet.SelectedNode.Level)
				)
			{
				//když náhodou není na selectu, ostraním filtr v konfigu a udělám reselect
				if (grid.DataSet != null)
				{
					// If the node's row is filtered out of the loaded data, the configured filters
					// are removed and the grid reloaded, so the row can be selected.
					if (grid.DataSet.Tables[0].Select("kod = " + uz.Kod).Length == 0)
					{
						grid.OdstranFiltryZKonfigurace();
						grid.Obnov();
					}
				}

                grid.KodVybranehoRadku = uz.Kod;
                return;
			}


			old_tu = uz.TypUzlu;
			old_KodPredchudceRStrom = kvarId;
			old_Level = tvRozpocet.SelectedNode.Level;

			// With the c1CmdMenu option checked, every type except VAZBA gets its grid with -2 as
			// the last argument instead of the per-type choice below. Groups and the building
			// still start the recalculation.
			if (uz.TypUzlu != AspeSdilene.Enums.TYP_UZLU.VAZBA && c1CmdMenu.Checked)
			{
				igrid = modulRozpocet.VratIXGrid(uz.TypUzlu, kvarId, uz.KodRStrom, -2);
				if (uz.TypUzlu == AspeSdilene.Enums.TYP_UZLU.SKUP_STROM || uz.TypUzlu == AspeSdilene.Enums.TYP_UZLU.STAVBA)
				{
					AsynchronniPrepocet();
				}
			}
			else
			{
				switch (uz.TypUzlu)
				{
					case AspeSdilene.Enums.TYP_UZLU.SKUP_STROM:
						igrid = modulRozpocet.VratIXGrid(uz.TypUzlu, kvarId, uz.KodRStrom, -1);
						AsynchronniPrepocet();
						break;
					case AspeSdilene.Enums.TYP_UZLU.STAVBA:
						igrid = modulRozpocet.VratIXGrid(uz.TypUzlu, kvarId, -1, -1);
						AsynchronniPrepocet();
						break;
					case AspeSdilene.Enums.TYP_UZLU.SO:
						Uzel uzelPredchudce = null;
						if (tvRozpocet.SelectedNode != null)
						{
							if (tvRozpocet.SelectedNode.Parent != null)
							{
								uzelPredchudce = (Uzel)tvRozpocet.SelectedNode.Parent.Tag;
							}
						}

						// For an SO nested under another SO, the parent's list is shown instead of
						// the node's own.
						if (uzelPredchudce.TypUzlu == AspeSdilene.Enums.TYP_UZLU.SO)
						{
							igrid = modulRozpocet.VratIXGrid(uzelPredchudce.TypUzlu, kvarId, uzelPredchudce.KodRStrom, -1);
						}
						else
						{
							igrid = modulRozpocet.VratIXGrid(uz.TypUzlu, kvarId, uz.KodRStrom, -1);
						}
						break;
					case AspeSdilene.Enums.TYP_UZLU.POL_ROZPOCET:
						igrid = modulRozpocet.VratIXGrid(uz.TypUzlu, kvarId, uz.KodRStrom, -1);
						break;
					case AspeSdilene.Enums.TYP_UZLU.VAZBA:
						int kodZakazky = -1;
						// A binding list is loaded only when the variant's parent is a contract.
						// Otherwise the method returns and leaves the grid as it was.
						if (((IPrvek)AktualniV.Varianta.IVar).Parent is IZakazka)
						{
							kodZakazky = (((IPrvek)AktualniV.Varianta.IVar).Parent as IZakazka).KodVety;
						}
						if (kodZakazky != -1)
						{
							igrid = modulRozpocet.VratIXGrid(AspeSdilene.Enums.TYP_UZLU.VAZBA, ((IRstrom)AktualniV.Varianta.IVar).KodRStrom, -1, -2);
						}
						else
						{
							return;
						}
						break;
					default:
						// Any other node type hides the grid, and nothing further is set up.
						grid.Hide();
						return;
				}
			}


			// Arguments and configuration are set again when there are no settings yet, or when
			// the binding code or node type changed, or when a group node moved to another tree
			// level. For example, going from the building to an SO changes the type, so the grid
			// is reconfigured.
			if (grid.NastaveniGridu == null ||
				old_kvarId != old_KodPredchudceRStrom ||
				old_uz != old_tu ||
				(old_tu == AspeSdilene.Enums.TYP_UZLU.SKUP_STROM &&
				old_uz == old_tu &&
				old_nodelevel != tvRozpocet.SelectedNode.Level))
			{
				if (uz.TypUzlu != AspeSdilene.Enums.TYP_UZLU.SO)
				{
					// Only SO nodes get a configuration name keyed by their own tree code; every
					// other type uses -1.
					grid.NastavArgumenty(igrid, modulRozpocet.VratJmenoKonfigurace(uz.TypUzlu, -1));
				}
				else {
					grid.NastavArgumenty(igrid, modulRozpocet.VratJmenoKonfigurace(uz.TypUzlu, uz.KodRStrom));
				}
			}

			if (uz.TypUzlu == AspeSdilene.Enums.TYP_UZLU.SO)
			{
				// For SO lists, the third field of the appearance rows with kod 16 and 17 is set
				// to 0 when ZobrazeniBezSD is on and to 75 otherwise.
				if (tvRozpocet.ZobrazeniBezSD)
				{
					grid.NastaveniGridu.NastaveniVzhledu.Select("kod = " + 16)[0][2] = 0;
					grid.NastaveniGridu.NastaveniVzhledu.Select("kod = " + 17)[0][2] = 0;
					
				}
				else
				{
					grid.NastaveniGridu.NastaveniVzhledu.Select("kod = " + 16)[0][2] = 75;
					grid.NastaveniGridu.NastaveniVzhledu.Select("kod = " + 17)[0][2] = 75;
				}
			}


			grid.Show();

			NastavGrid(uz);

			NaformatujSloupce(uz.TypUzlu);

		}


        #region Metody pro hldaní
        public AspeClient.SdileneCtrls.MR.xgrid.Hledani Hled
        {
            get { return hled; }
            set { hled = value; }
        }
        /// <summary>
        /// Stores the expression in refText and runs the server search. An empty expression returns
        /// false after the query.
        /// </summary>
        private Boolean vyhledavejVeStromuStavba(Boolean vzest)
        {
            refText = hled.hledanyVyraz;

            vyhledano = AktualniV.Varianta.IVar.vyhledavejVeStromuStavba(hled.hledanyVyraz, ((IRstrom)AktualniV.Varianta.IVar).KodVety);

            if (hled.hledanyVyraz != "")
            {
                if (vyhledano.Tables[0].Rows.Count > 0)
                {
                    hled.celek = vyhledano.Tables[0].Rows.Count;

                    if (vzest)
                    {
                        // Going up starts at the first match and going down at the last. The
                        // counter text reads, for example, "1 z 5".
                        hled.aktualniPozice = 1;
                    }
                    else {
                        hled.aktualniPozice = hled.celek;
                    }
                    hled.pocty = hled.aktualniPozice.ToString() + " z " + hled.celek.ToString();
                    return true;
                }
                else {
                    // When nothing matches, a message is shown, the search control is reset and
                    // refText is cleared, so the next call searches again.
                    System.Windows.Forms.MessageBox.Show(string.Format(StringResource.GetString("strPolVeStromuStavbaOnsahujiciZnakyNebylaNalezena"), refText));
                    hled.doPuvodnihoStavu();
                    refText = "";
                    return false;
                }
            }
            return false;
        }
        public void Vyhledano_StavbaNahoru(object sender, System.EventArgs e)
        {
            // A new search runs only when there is no remembered expression or the expression has
            // changed. Otherwise the previous result and position are reused.
            if (refText == "" || hled.hledanyVyraz != refText)
            {
                hled.celek = 0;
                hled.aktualniPozice = 0;
                hled.pocty = "";
                nalezeno = vyhledavejVeStromuStavba(true);
            }

            if (nalezeno)
            {
                int i = 0;
                System.Windows.Forms.TreeNodeCollection actualRoot = this.linkNaStromRozpocet.Nodes;

                // Each path level takes three columns after the first: the node code, the node
                // type, and a third column. A non-DBNull third column means the node is expanded
                // and the walk descends; DBNull means the node is selected. For example, level 0
                // uses columns 1 to 3 and level 1 uses columns 4 to 6.
                while (vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][i + 1] != System.DBNull.Value)
                {
                    for (int n = 0; n < actualRoot.Count; n++)
                    {
                        // A node must match on both its code and its node type, since codes alone
                        // are not checked for uniqueness across types.
                        if (((Uzel)actualRoot[n].Tag).Kod == Convert.ToInt32(vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][i + 1]) && ((Uzel)actualRoot[n].Tag).TypUzlu == (AspeSdilene.Enums.TYP_UZLU)vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][i + 2])
                        {
                            if (vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][i + 3] != System.DBNull.Value)
                            {
                                actualRoot[n].Expand();
                                actualRoot = actualRoot[n].Nodes;
                            }
                            else
                            {
                                linkNaStromRozpocet.SelectedNode = actualRoot[n];
                                break;
                            }
                        }
                    }
                    i = i + 3;
                }
            }

        }
        public void Vyhledano_StavbaDolu(object sender, System.EventArgs e)
        {
            // Follows the same steps as the upward handler and also passes true, so a fresh search
            // starts at the first match.
            if (refText == "" || hled.hledanyVyraz != refText)
            {
                hled.celek = 0;
                hled.aktualniPozice = 0;
                hled.pocty = "";
                nalezeno = vyhledavejVeStromuStavba(true);
            }

            if (nalezeno)
            {
                int i = 0;
                System.Windows.Forms.TreeNodeCollection actualRoot = this.linkNaStromRozpocet.Nodes;

                // Walks the same three-column-per-level path as the upward handler.
                while (vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][i + 1] != System.DBNull.Value)
                {
                    for (int n = 0; n < actualRoot.Count; n++)
                    {
                        if (((Uzel)actualRoot[n].Tag).Kod == Convert.ToInt32(vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][i + 1]) && ((Uzel)actualRoot[n].Tag).TypUzlu == (AspeSdilene.Enums.TYP_UZLU)vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][i + 2])
                        {
                            if (vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][i + 3] != System.DBNull.Value)
                            {
                                actualRoot[n].Expand();
                                actualRoot = actualRoot[n].Nodes;
                            }
                            else
                            {
                                linkNaStromRozpocet.SelectedNode = actualRoot[n];
                                break;
                            }
                        }
                    }
                    i = i + 3;
                }
            }

        }

        private void NastavGrid(Uzel uzel)
        {
            // Calls from the recalculation thread are re-posted to the grid's own thread through
            // Invoke.
            if (grid.InvokeRequired)
            {
                NastavGridDelegate toNaformatovani = new NastavGridDelegate(NastavGrid);
                grid.Invoke(toNaformatovani, new object[] { uzel });
                return;
            }


            string nazevTabulky = ZjistiJmenoTabulkyVSeznamu(uzel.TypUzlu);


            // Node types with no list table name get no change in sort or selection.
            if (nazevTabulky != null)
            {
                // Row and column change notifications are suppressed while the sort is replaced
                // with a single entry for the table's znacka column (state 1) and the node's row
                // is selected, and they are switched back on afterwards.
                grid.SuppresRowColChanged = true;
                grid.NastaveniGridu.NastaveniTrideni.Rows.Clear();
                AspeServer.Interface.NastaveniGridu.NastaveniTrideniRow nastaveniTrideniRow = grid.NastaveniGridu.NastaveniTrideni.NewNastaveniTrideniRow();
                nastaveniTrideniRow.kod = grid.KodSloupce(nazevTabulky + '.' + "znacka");
                nastaveniTrideniRow.stav = 1;
                grid.NastaveniGridu.NastaveniTrideni.Rows.Add(nastaveniTrideniRow);
                grid.ObnovNastaveni();


                grid.KodVybranehoRadku = uzel.Kod;
                grid.SuppresRowColChanged = false;
            }
        }


        /// <summary>
        /// Maps a node type to the table alias used for its list. SO and VAZBA share Q1, and any
        /// other type gives null.
        /// </summary>
        private string ZjistiJmenoTabulkyVSeznamu(AspeSdilene.Enums.TYP_UZLU typ)
        {
            string jmenoTabulkyVSeznamu = null;

            switch (typ)
            {
                case AspeSdilene.Enums.TYP_UZLU.SKUP_STROM:
                    jmenoTabulkyVSeznamu = "Q2";
                    break;
                case AspeSdilene.Enums.TYP_UZLU.STAVBA:
                    jmenoTabulkyVSeznamu = "r_stav_dily";
                    break;
                case AspeSdilene.Enums.TYP_UZLU.SO:
                    jmenoTabulkyVSeznamu = "Q1";
                    break;
                case AspeSdilene.Enums.TYP_UZLU.VAZBA:
                    jmenoTabulkyVSeznamu = "Q1";
                    break;
                case AspeSdilene.Enums.TYP_UZLU.POL_ROZPOCET:
                    jmenoTabulkyVSeznamu = "Q3";
                    break;
                default:
                    break;
            }
            return jmenoTabulkyVSeznamu;
        }
        #endregion
	}
}
