/*
 * Lets the user maintain a list of records with a code, a mark and a name, and assign items to the
 * selected record through three tabs: a detail page with two text boxes, an items grid and a list
 * grid. Toolbar clicks are dispatched by button Tag, and every action works on the record whose
 * code the list grid reports as selected. The editovano and novyZaznam flags track unsaved detail
 * edits, and ulozZmenuNO is asked to resolve them before navigating, refreshing, creating a record
 * or changing tabs. MyInit must run before either grid tab is entered, because the grids are built
 * on first Enter from the varianta and kStr values it stores. Item assignments are written per
 * item or in bulk through the items grid's IXGridPolozkyNO source, then mirrored into the
 * displayed cells.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using C1.Win.C1TrueDBGrid;

using ToolBarButton = System.Windows.Forms.ToolBarButton;
namespace AspeClient.Rozpocet.sap
{
	public class frmVazbyNO_SAP : AspeBaseForm
	{
		/// <summary>
		/// Disables multi-selection in the list grid, so the form always acts on the single record
		/// reported by KodVybranehoRadku.
		/// </summary>
		public frmVazbyNO_SAP()
		{
			this.InitializeComponent();
			this.xgSeznam.grid.MultiSelect = MultiSelectEnum.None;
		}

		/// <summary>
		/// Sets both first-load flags so each grid is built when its tab is first entered. The two
		/// bitmaps are appended after the designer images, so Count - 1 is the second one added and
		/// Count - 2 the first; the binding toggle, which starts pushed, shows the last one.
		/// </summary>
		public void MyInit(IVarianta var, int k_str)
		{
			this.kStr = k_str;
			this.varianta = var;
			this.PrvniNacetniSeznam = true;
			this.PrvniNacetniPolozky = true;
			this.tabControl.SelectedTab = this.tabPagePolozky;
			this.tabControl.SelectedTab = this.tabPageSeznam;
			this.imageList.Images.Add(Resource.VratBitmapu("resource_PS", "obrRozvazovaniOK"));
			this.imageList.Images.Add(Resource.VratBitmapu("resource_PS", "obrRozvazovaniNO"));
			this.tbbRozvazani.ImageIndex = this.imageList.Images.Count - 1;
		}

		/// <summary>
		/// On the detail tab, a refused or failed save aborts the move. A direction other than the
		/// four known tags only reloads the current page's data; nahrajDataPolozek at the end
		/// clears Nacitam again once the items grid exists.
		/// </summary>
		private void posunPoSeznamu(string direction)
		{
			if (this.tabControl.SelectedTab == this.tabPageUdaje && !this.ulozZmenuNO(true))
			{
				return;
			}
			this.Nacitam = true;
			string text = direction;
			if (text != null)
			{
				if (!(text == "first"))
				{
					if (!(text == "prev"))
					{
						if (!(text == "next"))
						{
							if (text == "last")
							{
								this.xgSeznam.RadekPosledni();
							}
						}
						else
						{
							this.xgSeznam.RadekDalsi();
						}
					}
					else
					{
						this.xgSeznam.RadekPredchozi();
					}
				}
				else
				{
					this.xgSeznam.RadekPrvni();
				}
			}
			if (this.tabControl.SelectedTab == this.tabPageUdaje)
			{
				this.nahrajDataDoUdaju();
			}
			if (this.tabControl.SelectedTab == this.tabPagePolozky)
			{
				this.Nacitam = false;
			}
			this.nahrajDataPolozek();
		}

		/// <summary>
		/// Returns false only when the mark is empty or the user cancels; with nothing edited it
		/// returns true at once. With dotaz false no question is shown and the answer counts as
		/// Yes. Server errors are only displayed, so the flags are still cleared afterwards.
		/// </summary>
		private bool ulozZmenuNO(bool dotaz)
		{
			bool result = true;
			if (this.editovano || this.novyZaznam)
			{
				DialogResult dialogResult = DialogResult.Yes;
				if (dotaz)
				{
					dialogResult = MessageBox.Show(this, StringResource.GetString("strSaveChange"), StringResource.GetString("strSaving"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				}
				// Runs after the question, so even answering No with an empty mark returns false
				// and keeps the flags. Concat turns a null Text into an empty string; a mark of "
				// " trims to empty and is rejected.
				if (string.Concat(this.tbZnacka.Text).Trim() == string.Empty)
				{
					MessageBox.Show(this, StringResource.GetString("strNevyplnenaZnackaNaklObj"), StringResource.GetString("strVyplneniUdaju"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				if (dialogResult != DialogResult.Cancel)
				{
					if (dialogResult == DialogResult.Yes)
					{
						int num = this.xgSeznam.KodVybranehoRadku;
						DataSet dataSet = new DataSet();
						dataSet.Tables.Add("v_nakl_objekty");
						dataSet.Tables[0].Columns.Add(new DataColumn("kod", typeof(int)));
						dataSet.Tables[0].Columns.Add(new DataColumn("znacka", typeof(string)));
						dataSet.Tables[0].Columns.Add(new DataColumn("nazev", typeof(string)));
						DataRow dataRow = dataSet.Tables[0].NewRow();
						// A new record is sent with kod -1; an existing one takes its code from
						// the list grid's current row.
						dataRow["kod"] = (this.novyZaznam ? (-1) : ((int)this.xgSeznam.grid[this.xgSeznam.grid.Row, "kod"]));
						dataRow["znacka"] = this.tbZnacka.Text;
						dataRow["nazev"] = this.tbNazev.Text;
						dataSet.Tables[0].Rows.Add(dataRow);
						if (this.novyZaznam)
						{
							try
							{
								num = (this.SeznamXGrid as IXGridSeznamNO).ZalozNovyZaznam(dataSet);
							}
							catch (AspeException ex)
							{
								MessageBox.Show(ex.Message, "Aspe");
							}
						}
						else
						{
							try
							{
								(this.SeznamXGrid as IXGridSeznamNO).UlozZmenu(dataSet);
							}
							catch (AspeException ex2)
							{
								MessageBox.Show(ex2.Message, "Aspe");
							}
						}
						this.xgSeznam.Obnov();
						// num starts as the selected code and is replaced by the new record's code
						// only when creation succeeds, so the list reselects that record after
						// reloading.
						if (num > 0)
						{
							this.xgSeznam.KodVybranehoRadku = num;
						}
					}
				}
				else
				{
					result = false;
				}
			}
			// Reached after Yes, No and Cancel alike. Cancel keeps the typed text, and it is still
			// counted as edited.
			this.editovano &= !result;
			this.novyZaznam &= !result;
			return result;
		}

		/// <summary>
		/// Leaving another tab for the detail page raises the tab handler, which resolves pending
		/// edits and loads the selected record before the boxes are cleared. Clearing them raises
		/// TextChanged outside zmenaProgramem, which can also set editovano.
		/// </summary>
		private void zalozeniNovehoZaznamu()
		{
			if (this.tabControl.SelectedTab == this.tabPageUdaje)
			{
				if (!this.ulozZmenuNO(true))
				{
					return;
				}
			}
			else
			{
				this.tabControl.SelectedTab = this.tabPageUdaje;
			}
			this.tbZnacka.Focus();
			this.tbZnacka.Text = string.Empty;
			this.tbNazev.Text = string.Empty;
			this.tbZnacka.ReadOnly = false;
			this.tbNazev.ReadOnly = false;
			this.novyZaznam = true;
		}

		/// <summary>
		/// Looks up the selected code in the list's own DataSet; with no selection the filter reads
		/// "kod = -1", matches nothing, and the boxes are blanked and made read-only.
		/// zmenaProgramem keeps the fill from marking the record as edited and is reset even if a
		/// lookup throws.
		/// </summary>
		private void nahrajDataDoUdaju()
		{
			DataRow[] array = this.xgSeznam.DataSet.Tables[0].Select("kod = " + this.xgSeznam.KodVybranehoRadku);
			this.zmenaProgramem = true;
			try
			{
				if (array.Length != 0)
				{
					this.tbZnacka.Text = array[0]["v_nakl_objekty_znacka"].ToString();
					this.tbNazev.Text = array[0]["v_nakl_objekty_nazev"].ToString();
					this.tbZnacka.ReadOnly = false;
					this.tbNazev.ReadOnly = false;
				}
				else
				{
					this.tbZnacka.Text = string.Empty;
					this.tbNazev.Text = string.Empty;
					this.tbZnacka.ReadOnly = true;
					this.tbNazev.ReadOnly = true;
				}
			}
			finally
			{
				this.zmenaProgramem = false;
			}
		}

		/// <summary>
		/// Remembers the selected code across the reload and reselects it, then refreshes whichever
		/// dependent tab is visible.
		/// </summary>
		private void obnoveniSeznamu()
		{
			if (!this.ulozZmenuNO(true))
			{
				return;
			}
			int kodVybranehoRadku = this.xgSeznam.KodVybranehoRadku;
			this.xgSeznam.Obnov();
			this.xgSeznam.KodVybranehoRadku = kodVybranehoRadku;
			if (this.tabControl.SelectedTab == this.tabPageUdaje)
			{
				this.nahrajDataDoUdaju();
			}
			if (this.tabControl.SelectedTab == this.tabPagePolozky)
			{
				this.nahrajDataPolozek();
			}
		}

		/// <summary>
		/// An unsaved new record is only discarded; the server delete runs for existing records.
		/// </summary>
		private void smazNO()
		{
			if (!this.novyZaznam)
			{
				(this.SeznamXGrid as IXGridSeznamNO).SmazZaznam(this.xgSeznam.KodVybranehoRadku);
			}
			this.editovano = false;
			this.novyZaznam = false;
			this.xgSeznam.Obnov();
			if (this.tabControl.SelectedTab == this.tabPageUdaje)
			{
				this.nahrajDataDoUdaju();
			}
			if (this.tabControl.SelectedTab == this.tabPagePolozky)
			{
				this.nahrajDataPolozek();
			}
		}

		/// <summary>
		/// Paging is switched off so the reload brings every item row before the loop. The array
		/// has one slot per row; rows already in the target state, or whose flag is not a bool,
		/// leave 0. Example: flags true, false, true with stav true give [0, kod of row 2, 0].
		/// </summary>
		private void oznacVsechnyPolozky(bool stav)
		{
			if (this.tabControl.SelectedTab != this.tabPagePolozky)
			{
				MessageBox.Show("Nestojíte na seznamu položek!", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			int kodVybranehoRadku = this.xgSeznam.KodVybranehoRadku;
			if (kodVybranehoRadku == -1)
			{
				MessageBox.Show("Není vybrán žádný nákladový objekt!", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			this.xgPolozky.PagingEnabled = false;
			this.xgPolozky.Obnov();
			int count = this.xgPolozky.DataSet.Tables[0].Rows.Count;
			int[] array = new int[count];
			for (int i = 0; i < count; i++)
			{
				if (this.xgPolozky.grid[i, "Q2_zarazeno"] is bool && (bool)this.xgPolozky.grid[i, "Q2_zarazeno"] != stav)
				{
					array[i] = (int)this.xgPolozky.grid[i, "kod"];
				}
			}
			(this.PolozkyXGrid as IXGridPolozkyNO).HromZmena(array, kodVybranehoRadku, stav);
			// Paging is restored and the grid reloaded so it shows the state after the bulk
			// change.
			this.xgPolozky.PagingEnabled = true;
			this.xgPolozky.Obnov();
		}

		/// <summary>
		/// Only selected rows are considered. Codes are packed from the start and unused slots stay
		/// 0: three selected rows of which one changes give [kod, 0, 0]. Changed rows are also
		/// updated in the local DataSet, copying the mark and name from the list grid's current
		/// row, so the grid shows the change without a reload.
		/// </summary>
		private void zmenZarazeniPolozek(bool akt)
		{
			if (this.tabControl.SelectedTab != this.tabPagePolozky)
			{
				MessageBox.Show("Nestojíte na seznamu položek!", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			int kodVybranehoRadku = this.xgSeznam.KodVybranehoRadku;
			if (kodVybranehoRadku == -1)
			{
				MessageBox.Show("Není vybrán žádný nákladový objekt!", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			int[] array = new int[this.xgPolozky.grid.SelectedRows.Count];
			int num = 0;
			foreach (int index in this.xgPolozky.grid.SelectedRows)
			{
				if (this.xgPolozky.grid[index, "Q2_zarazeno"] is bool && (bool)this.xgPolozky.grid[index, "Q2_zarazeno"] != akt)
				{
					array[num] = (int)this.xgPolozky.grid[index, "kod"];
					num++;
					this.xgPolozky.DataSet.Tables[0].Rows[index]["Q2_zarazeno"] = akt;
					if (akt)
					{
						this.xgPolozky.DataSet.Tables[0].Rows[index]["Q2_NO"] = this.xgSeznam.grid[this.xgSeznam.grid.Row, "v_nakl_objekty_znacka"];
						this.xgPolozky.DataSet.Tables[0].Rows[index]["Q2_NO_nazev"] = this.xgSeznam.grid[this.xgSeznam.grid.Row, "v_nakl_objekty_nazev"];
						this.xgPolozky.DataSet.Tables[0].Rows[index]["Q2_aktivni"] = true;
					}
					else
					{
						this.xgPolozky.DataSet.Tables[0].Rows[index]["Q2_NO"] = string.Empty;
						this.xgPolozky.DataSet.Tables[0].Rows[index]["Q2_NO_nazev"] = string.Empty;
					}
				}
			}
			(this.PolozkyXGrid as IXGridPolozkyNO).HromZmena(array, kodVybranehoRadku, akt);
			this.xgPolozky.grid.Refresh();
		}

		/// <summary>
		/// Returns with Nacitam still set when the items grid has not been built yet. With the
		/// binding toggle pushed the items are read for kStr, otherwise for the variant's
		/// KodRStrom, always filtered to the selected record.
		/// </summary>
		private void nahrajDataPolozek()
		{
			this.Nacitam = true;
			if (this.PolozkyXGrid == null)
			{
				return;
			}
			if (this.tbbRozvazani.Pushed)
			{
				(this.PolozkyXGrid as IXGridPolozkyNO).KStrom = this.kStr;
			}
			else
			{
				(this.PolozkyXGrid as IXGridPolozkyNO).KStrom = this.varianta.KodRStrom;
			}
			(this.PolozkyXGrid as IXGridPolozkyNO).KNO = this.xgSeznam.KodVybranehoRadku;
			this.xgPolozky.NastavArgumenty(this.PolozkyXGrid, "NO_Polozky_21012020");
			this.opravZobrazeniSloupcuPolozek();
			this.xgPolozky.grid.SelectedRows.Clear();
			this.Nacitam = false;
		}

		/// <summary>
		/// Saves one item's assignment only when both the record code and the item code are
		/// positive, then mirrors it into the row: assigning copies the list row's mark and name
		/// and marks the item active, unassigning blanks them.
		/// </summary>
		private void ulozDataPolozky(bool akt, int rw)
		{
			int kodVybranehoRadku = this.xgSeznam.KodVybranehoRadku;
			int num = (int)this.xgPolozky.grid[rw, "kod"];
			if (kodVybranehoRadku > 0 && num > 0)
			{
				(this.PolozkyXGrid as IXGridPolozkyNO).UlozZmenu(kodVybranehoRadku, num, akt);
				if (akt)
				{
					this.xgPolozky.grid[rw, "Q2_NO"] = this.xgSeznam.grid[this.xgSeznam.grid.Row, "v_nakl_objekty_znacka"];
					this.xgPolozky.grid[rw, "Q2_NO_nazev"] = this.xgSeznam.grid[this.xgSeznam.grid.Row, "v_nakl_objekty_nazev"];
					this.xgPolozky.grid[rw, "Q2_aktivni"] = true;
					return;
				}
				this.xgPolozky.grid[rw, "Q2_NO"] = string.Empty;
				this.xgPolozky.grid[rw, "Q2_NO_nazev"] = string.Empty;
			}
		}

		/// <summary>
		/// Runs once, from the list tab's first Enter.
		/// </summary>
		private void zalozXGridSeznam()
		{
			this.Nacitam = true;
			this.SeznamXGrid = this.varianta.VratIXGridSeznamNO(this.varianta.KodVety);
			this.xgSeznam.NastavArgumenty(this.SeznamXGrid, "NO_Seznam");
			this.Nacitam = false;
		}

		/// <summary>
		/// Built with record code -1, before any record is chosen. Event handlers are attached only
		/// here, so this must run once; both filter statuses start as Deactive.
		/// </summary>
		private void zalozXGridPolozky(int kodNO)
		{
			this.Nacitam = true;
			this.PolozkyXGrid = this.varianta.VratIXGridPolozkyNO(this.kStr, kodNO);
			this.xgPolozky.NastavArgumenty(this.PolozkyXGrid, "NO_Polozky_21012020");
			this.opravZobrazeniSloupcuPolozek();
			this.xgPolozky.grid.AfterColEdit += this.grid_AfterColEdit;
			this.xgPolozky.grid.Click += this.grid_Click;
			this.xgPolozky.grid.FetchRowStyles = true;
			this.xgPolozky.grid.FetchRowStyle += this.grid_FetchRowStyle;
			this.xgPolozky.grid.Filter += this.gridOnFilter;
			this.q2AktivniStatus = frmVazbyNO_SAP.Q2_aktivniStatus.Deactive;
			this.q2ZarazenoStatus = frmVazbyNO_SAP.Q2_zarazenoStatus.Deactive;
			this.Nacitam = false;
		}

		/// <summary>
		/// Reapplied after every rebind and after filtering: Q2_zarazeno becomes an unlocked
		/// light-yellow checkbox column and Q2_aktivni a checkbox column.
		/// </summary>
		private void opravZobrazeniSloupcuPolozek()
		{
			this.xgPolozky.grid.Columns["Q2_zarazeno"].ValueItems.Presentation = PresentationEnum.CheckBox;
			this.xgPolozky.grid.Splits[0].DisplayColumns[this.xgPolozky.grid.Columns["Q2_zarazeno"].Caption].Locked = false;
			this.xgPolozky.grid.Splits[0].DisplayColumns[this.xgPolozky.grid.Columns["Q2_zarazeno"].Caption].Style.BackColor = Color.LightYellow;
			this.xgPolozky.grid.Columns["Q2_aktivni"].ValueItems.Presentation = PresentationEnum.CheckBox;
		}

		/// <summary>
		/// Each case matches a Tag set in InitializeComponent; an unknown Tag does nothing.
		/// </summary>
		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			string text = e.Button.Tag.ToString();
			switch (text)
			{
			case "first":
			case "prev":
			case "next":
			case "last":
				this.posunPoSeznamu(e.Button.Tag.ToString());
				return;
			case "new":
				this.zalozeniNovehoZaznamu();
				return;
			case "save":
				this.ulozZmenuNO(false);
				return;
			case "del":
				this.smazNO();
				return;
			case "refresh":
				this.obnoveniSeznamu();
				return;
			case "add":
			case "remove":
				this.zmenZarazeniPolozek(e.Button.Tag.ToString().Equals("add"));
				return;
			case "addAll":
				this.oznacVsechnyPolozky(true);
				return;
			case "removeAll":
				this.oznacVsechnyPolozky(false);
				return;
			// A pushed toggle shows the last image and a released one the image before it, then
			// the items are reloaded for the matching tree code.
			case "binding":
				if (this.tbbRozvazani.Pushed)
				{
					this.tbbRozvazani.ImageIndex = this.imageList.Images.Count - 1;
				}
				else
				{
					this.tbbRozvazani.ImageIndex = this.imageList.Images.Count - 2;
				}
				this.nahrajDataPolozek();
				return;
			}
		}

		/// <summary>
		/// The save result is ignored, so the tab changes even after Cancel. Indices follow the
		/// order the pages are added: 0 detail, 1 items, 2 list. Buttons are first re-enabled and
		/// then disabled per page; the binding toggle is visible only on the items tab.
		/// </summary>
		private void tabControl_SelectionChanged(object sender, EventArgs e)
		{
			this.ulozZmenuNO(true);
			this.tbbNew.Enabled = true;
			this.tbbSave.Enabled = true;
			this.tbbDelete.Enabled = true;
			this.tbbRozvazani.Enabled = false;
			this.tbbRozvazani.Visible = false;
			switch (this.tabControl.SelectedIndex)
			{
			case 0:
				this.nahrajDataDoUdaju();
				return;
			case 1:
				this.tbbNew.Enabled = false;
				this.tbbSave.Enabled = false;
				this.tbbDelete.Enabled = false;
				this.tbbRozvazani.Enabled = true;
				this.tbbRozvazani.Visible = true;
				this.Nacitam = true;
				this.nahrajDataPolozek();
				if (this.SelectTab && this.xgPolozky.grid.Columns.Count != 0)
				{
					this.SelectTab = false;
				}
				this.Nacitam = false;
				return;
			case 2:
				this.tbbSave.Enabled = false;
				break;
			default:
				return;
			}
		}

		/// <summary>
		/// Marks the record as edited only for user typing; programmatic fills set zmenaProgramem
		/// first.
		/// </summary>
		private void textBox_TextChanged(object sender, EventArgs e)
		{
			if (!this.zmenaProgramem)
			{
				this.editovano = true;
			}
		}

		/// <summary>
		/// Skipped until the items grid has been built. When the last clicked column is one of the
		/// two checkbox columns, Escape is sent to the focused control.
		/// </summary>
		private void xgPolozky_AfterFilter(object sender, EventArgs e)
		{
			if (this.PrvniNacetniPolozky)
			{
				return;
			}
			this.xgPolozky.grid.SuspendLayout();
			try
			{
				this.opravZobrazeniSloupcuPolozek();
				if (this.xgPolozky.grid.Columns[this.col] == this.xgPolozky.grid.Columns["Q2_zarazeno"] || this.xgPolozky.grid.Columns[this.col] == this.xgPolozky.grid.Columns["Q2_aktivni"])
				{
					SendKeys.Send("{ESC}");
				}
			}
			finally
			{
				this.xgPolozky.grid.ResumeLayout();
			}
		}

		/// <summary>
		/// Stores the clicked column for xgPolozky_AfterFilter. A click on row 0 in column 2 or 5
		/// sets the matching click flag, read by gridOnFilter, and sends Enter.
		/// </summary>
		private void grid_Click(object sender, EventArgs e)
		{
			this.col = this.xgPolozky.grid.Col;
			if (this.col == 2 && this.xgPolozky.grid.Row == 0)
			{
				this.gridClickedAktivni = true;
				SendKeys.Send("{Enter}");
				return;
			}
			if (this.col == 5 && this.xgPolozky.grid.Row == 0)
			{
				this.gridClickedZarazeno = true;
				SendKeys.Send("{Enter}");
			}
		}

		/// <summary>
		/// A condition for Q2_aktivni or Q2_zarazeno ending in True or False records that state and
		/// clears the matching click flag. Any other condition resets a status left at ActiveFalse,
		/// when its click flag is set, and refreshes the list and current tab.
		/// </summary>
		private void gridOnFilter(object sender, FilterEventArgs filterEventArgs)
		{
			if (filterEventArgs.Condition.StartsWith("[Q2_aktivni]"))
			{
				if (filterEventArgs.Condition.EndsWith("True"))
				{
					this.q2AktivniStatus = frmVazbyNO_SAP.Q2_aktivniStatus.ActiveTrue;
					this.gridClickedAktivni = false;
					return;
				}
				if (filterEventArgs.Condition.EndsWith("False"))
				{
					this.q2AktivniStatus = frmVazbyNO_SAP.Q2_aktivniStatus.ActiveFalse;
					this.gridClickedAktivni = false;
					return;
				}
			}
			else if (filterEventArgs.Condition.StartsWith("[Q2_zarazeno]"))
			{
				if (filterEventArgs.Condition.EndsWith("True"))
				{
					this.q2ZarazenoStatus = frmVazbyNO_SAP.Q2_zarazenoStatus.ActiveTrue;
					this.gridClickedZarazeno = false;
					return;
				}
				if (filterEventArgs.Condition.EndsWith("False"))
				{
					this.q2ZarazenoStatus = frmVazbyNO_SAP.Q2_zarazenoStatus.ActiveFalse;
					this.gridClickedZarazeno = false;
					return;
				}
			}
			else
			{
				if (this.q2AktivniStatus == frmVazbyNO_SAP.Q2_aktivniStatus.ActiveFalse && this.q2ZarazenoStatus == frmVazbyNO_SAP.Q2_zarazenoStatus.ActiveFalse && (this.gridClickedZarazeno || this.gridClickedZarazeno))
				{
					this.q2AktivniStatus = frmVazbyNO_SAP.Q2_aktivniStatus.Deactive;
					this.obnoveniSeznamu();
					return;
				}
				if (this.q2AktivniStatus == frmVazbyNO_SAP.Q2_aktivniStatus.ActiveFalse && this.gridClickedAktivni)
				{
					this.q2AktivniStatus = frmVazbyNO_SAP.Q2_aktivniStatus.Deactive;
					this.obnoveniSeznamu();
					return;
				}
				if (this.q2ZarazenoStatus == frmVazbyNO_SAP.Q2_zarazenoStatus.ActiveFalse && this.gridClickedZarazeno)
				{
					this.q2ZarazenoStatus = frmVazbyNO_SAP.Q2_zarazenoStatus.Deactive;
					this.obnoveniSeznamu();
				}
			}
		}

		/// <summary>
		/// Ignored while a filter is active; only edits of Q2_zarazeno holding a bool are saved,
		/// for the grid's current row.
		/// </summary>
		private void grid_AfterColEdit(object sender, ColEventArgs e)
		{
			if (this.xgPolozky.grid.FilterActive)
			{
				return;
			}
			if (this.xgPolozky.grid.Columns[e.ColIndex] == this.xgPolozky.grid.Columns["Q2_zarazeno"] && this.xgPolozky.grid[this.xgPolozky.grid.Row, "Q2_zarazeno"] is bool)
			{
				this.ulozDataPolozky((bool)this.xgPolozky.grid[this.xgPolozky.grid.Row, "Q2_zarazeno"], this.xgPolozky.grid.Row);
				this.xgPolozky.grid.Refresh();
			}
		}

		/// <summary>
		/// Rows whose Q2_aktivni is false are drawn gray; true or DBNull gives black.
		/// </summary>
		private void grid_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
		{
			if (this.xgPolozky.grid.Columns["Q2_aktivni"].CellValue(e.Row) != DBNull.Value)
			{
				if ((bool)this.xgPolozky.grid.Columns["Q2_aktivni"].CellValue(e.Row))
				{
					e.CellStyle.ForeColor = Color.Black;
					return;
				}
				e.CellStyle.ForeColor = Color.Gray;
				return;
			}
			else
			{
				e.CellStyle.ForeColor = Color.Black;
			}
		}

		/// <summary>
		/// Sets the window title to the resource text, followed for a found record by " : mark -
		/// name", for example "Title : A1 - Hall".
		/// </summary>
		private void xgSeznam_RowChanged(object sender, XGrid.SelectEventArgs e)
		{
			DataRow[] array = this.xgSeznam.DataSet.Tables[0].Select("kod = " + this.xgSeznam.KodVybranehoRadku);
			this.Text = StringResource.GetString("strNaklObjekty");
			if (array.Length != 0)
			{
				this.Text = string.Concat(new object[]
				{
					this.Text,
					" : ",
					array[0]["v_nakl_objekty_znacka"],
					" - ",
					array[0]["v_nakl_objekty_nazev"]
				});
			}
		}

		/// <summary>
		/// Builds the list grid on the first entry only.
		/// </summary>
		private void tabPageSeznam_Enter(object sender, EventArgs e)
		{
			if (this.PrvniNacetniSeznam)
			{
				this.zalozXGridSeznam();
				this.PrvniNacetniSeznam = false;
			}
		}

		/// <summary>
		/// Builds the items grid on the first entry; clearing PrvniNacetniPolozky also lets
		/// xgPolozky_AfterFilter start working.
		/// </summary>
		private void tabPagePolozky_Enter(object sender, EventArgs e)
		{
			if (this.PrvniNacetniPolozky)
			{
				this.zalozXGridPolozky(-1);
				this.xgPolozky.ZobrazitCheckboxy = false;
				this.xgPolozky.grid.Select();
				this.PrvniNacetniPolozky = false;
			}
		}

		/// <summary>
		/// Clears any filters each time the items grid loads.
		/// </summary>
		private void xgPolozky_Load(object sender, EventArgs e)
		{
			this.xgPolozky.SmazFiltry();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Tags set here are the strings the toolbar switch dispatches on, and the tab pages are
		/// added in the order that gives the indices used by the tab handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmVazbyNO_SAP));
			this.toolBar = new ToolBar();
			this.tbbFirst = new ToolBarButton();
			this.tbbPrev = new ToolBarButton();
			this.tbbNext = new ToolBarButton();
			this.tbbLast = new ToolBarButton();
			this.tbbSeparator1 = new ToolBarButton();
			this.tbbNew = new ToolBarButton();
			this.tbbSave = new ToolBarButton();
			this.tbbDelete = new ToolBarButton();
			this.tbbRefresh = new ToolBarButton();
			this.tbbSeparator2 = new ToolBarButton();
			this.tbbAdd = new ToolBarButton();
			this.tbbRemove = new ToolBarButton();
			this.tbbAddAll = new ToolBarButton();
			this.tbbRemoveAll = new ToolBarButton();
			this.tbbSeparator3 = new ToolBarButton();
			this.tbbRozvazani = new ToolBarButton();
			this.imageList = new ImageList(this.components);
			this.tabControl = new AspeTabControl2();
			this.tabPageUdaje = new TabPage();
			this.tbNazev = new AspeTextBox();
			this.tbZnacka = new AspeTextBox();
			this.labelNazev = new Label();
			this.labelZnacka = new Label();
			this.tabPagePolozky = new TabPage();
			this.xgPolozky = new XGrid();
			this.tabPageSeznam = new TabPage();
			this.xgSeznam = new XGrid();
			((ISupportInitialize)this.errorProvider).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabPageUdaje.SuspendLayout();
			this.tabPagePolozky.SuspendLayout();
			this.tabPageSeznam.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.helpProvider, "helpProvider");
			componentResourceManager.ApplyResources(this.toolBar, "toolBar");
			this.toolBar.Buttons.AddRange(new ToolBarButton[]
			{
				this.tbbFirst,
				this.tbbPrev,
				this.tbbNext,
				this.tbbLast,
				this.tbbSeparator1,
				this.tbbNew,
				this.tbbSave,
				this.tbbDelete,
				this.tbbRefresh,
				this.tbbSeparator2,
				this.tbbAdd,
				this.tbbRemove,
				this.tbbAddAll,
				this.tbbRemoveAll,
				this.tbbSeparator3,
				this.tbbRozvazani
			});
			this.toolBar.Divider = false;
			this.toolBar.ImageList = this.imageList;
			this.toolBar.Name = "toolBar";
			this.helpProvider.SetShowHelp(this.toolBar, (bool)componentResourceManager.GetObject("toolBar.ShowHelp"));
			this.toolTip.SetToolTipTitle(this.toolBar, componentResourceManager.GetString("toolBar.ToolTipTitle"));
			this.toolBar.ButtonClick += this.toolBar_ButtonClick;
			componentResourceManager.ApplyResources(this.tbbFirst, "tbbFirst");
			this.tbbFirst.Name = "tbbFirst";
			this.tbbFirst.Tag = "first";
			componentResourceManager.ApplyResources(this.tbbPrev, "tbbPrev");
			this.tbbPrev.Name = "tbbPrev";
			this.tbbPrev.Tag = "prev";
			componentResourceManager.ApplyResources(this.tbbNext, "tbbNext");
			this.tbbNext.Name = "tbbNext";
			this.tbbNext.Tag = "next";
			componentResourceManager.ApplyResources(this.tbbLast, "tbbLast");
			this.tbbLast.Name = "tbbLast";
			this.tbbLast.Tag = "last";
			this.tbbSeparator1.Name = "tbbSeparator1";
			this.tbbSeparator1.Style = ToolBarButtonStyle.Separator;
			componentResourceManager.ApplyResources(this.tbbNew, "tbbNew");
			this.tbbNew.Name = "tbbNew";
			this.tbbNew.Tag = "new";
			componentResourceManager.ApplyResources(this.tbbSave, "tbbSave");
			this.tbbSave.Name = "tbbSave";
			this.tbbSave.Tag = "save";
			componentResourceManager.ApplyResources(this.tbbDelete, "tbbDelete");
			this.tbbDelete.Name = "tbbDelete";
			this.tbbDelete.Tag = "del";
			componentResourceManager.ApplyResources(this.tbbRefresh, "tbbRefresh");
			this.tbbRefresh.Name = "tbbRefresh";
			this.tbbRefresh.Tag = "refresh";
			this.tbbSeparator2.Name = "tbbSeparator2";
			this.tbbSeparator2.Style = ToolBarButtonStyle.Separator;
			componentResourceManager.ApplyResources(this.tbbAdd, "tbbAdd");
			this.tbbAdd.Name = "tbbAdd";
			this.tbbAdd.Tag = "add";
			componentResourceManager.ApplyResources(this.tbbRemove, "tbbRemove");
			this.tbbRemove.Name = "tbbRemove";
			this.tbbRemove.Tag = "remove";
			componentResourceManager.ApplyResources(this.tbbAddAll, "tbbAddAll");
			this.tbbAddAll.Name = "tbbAddAll";
			this.tbbAddAll.Tag = "addAll";
			componentResourceManager.ApplyResources(this.tbbRemoveAll, "tbbRemoveAll");
			this.tbbRemoveAll.Name = "tbbRemoveAll";
			this.tbbRemoveAll.Tag = "removeAll";
			this.tbbSeparator3.Name = "tbbSeparator3";
			this.tbbSeparator3.Style = ToolBarButtonStyle.Separator;
			this.tbbRozvazani.Name = "tbbRozvazani";
			this.tbbRozvazani.Pushed = true;
			this.tbbRozvazani.Style = ToolBarButtonStyle.ToggleButton;
			this.tbbRozvazani.Tag = "binding";
			componentResourceManager.ApplyResources(this.tbbRozvazani, "tbbRozvazani");
			this.imageList.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imageList.ImageStream");
			this.imageList.TransparentColor = Color.Transparent;
			this.imageList.Images.SetKeyName(0, "aspe-ikony_03.png");
			this.imageList.Images.SetKeyName(1, "aspe-ikony_05.png");
			this.imageList.Images.SetKeyName(2, "aspe-ikony_07.png");
			this.imageList.Images.SetKeyName(3, "aspe-ikony_09.png");
			this.imageList.Images.SetKeyName(4, "aspe-ikony_11.png");
			this.imageList.Images.SetKeyName(5, "aspe-ikony_15_1.png");
			this.imageList.Images.SetKeyName(6, "aspe-ikony_13.png");
			this.imageList.Images.SetKeyName(7, "aspe-ikony_17.png");
			this.imageList.Images.SetKeyName(8, "checkbox_checked_25px.png");
			this.imageList.Images.SetKeyName(9, "checkbox_checked_25px_blue.png");
			this.imageList.Images.SetKeyName(10, "checkbox_unchecked_25px.png");
			this.imageList.Images.SetKeyName(11, "checkbox_unchecked_25px_blue.png");
			this.tabControl.Controls.Add(this.tabPageUdaje);
			this.tabControl.Controls.Add(this.tabPagePolozky);
			this.tabControl.Controls.Add(this.tabPageSeznam);
			componentResourceManager.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.HotTrack = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.tabControl, (bool)componentResourceManager.GetObject("tabControl.ShowHelp"));
			this.toolTip.SetToolTipTitle(this.tabControl, componentResourceManager.GetString("tabControl.ToolTipTitle"));
			this.tabControl.SelectedIndexChanged += this.tabControl_SelectionChanged;
			this.tabPageUdaje.Controls.Add(this.tbNazev);
			this.tabPageUdaje.Controls.Add(this.tbZnacka);
			this.tabPageUdaje.Controls.Add(this.labelNazev);
			this.tabPageUdaje.Controls.Add(this.labelZnacka);
			componentResourceManager.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
			this.tabPageUdaje.Name = "tabPageUdaje";
			this.helpProvider.SetShowHelp(this.tabPageUdaje, (bool)componentResourceManager.GetObject("tabPageUdaje.ShowHelp"));
			this.toolTip.SetToolTipTitle(this.tabPageUdaje, componentResourceManager.GetString("tabPageUdaje.ToolTipTitle"));
			this.tbNazev.BackColor = Color.FromArgb(204, 204, 204);
			this.tbNazev.BorderColor = Color.FromArgb(204, 204, 204);
			this.tbNazev.CharacterCasing = CharacterCasing.Normal;
			this.tbNazev.EmptyORFull = true;
			componentResourceManager.ApplyResources(this.tbNazev, "tbNazev");
			this.tbNazev.ForeColor = SystemColors.WindowText;
			this.tbNazev.MaxLength = 32767;
			this.tbNazev.Multiline = false;
			this.tbNazev.Name = "tbNazev";
			this.tbNazev.PasswordChar = '\0';
			this.tbNazev.PovinnePole = false;
			this.tbNazev.ReadOnly = false;
			this.tbNazev.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.tbNazev, (bool)componentResourceManager.GetObject("tbNazev.ShowHelp"));
			this.tbNazev.TextAlign = HorizontalAlignment.Left;
			this.tbNazev.TextBoxColor = SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.tbNazev, componentResourceManager.GetString("tbNazev.ToolTipTitle"));
			this.tbNazev.TextChanged += this.textBox_TextChanged;
			this.tbZnacka.BackColor = Color.FromArgb(204, 204, 204);
			this.tbZnacka.BorderColor = Color.FromArgb(204, 204, 204);
			this.tbZnacka.CharacterCasing = CharacterCasing.Normal;
			this.tbZnacka.EmptyORFull = true;
			componentResourceManager.ApplyResources(this.tbZnacka, "tbZnacka");
			this.tbZnacka.ForeColor = SystemColors.WindowText;
			this.tbZnacka.MaxLength = 32767;
			this.tbZnacka.Multiline = false;
			this.tbZnacka.Name = "tbZnacka";
			this.tbZnacka.PasswordChar = '\0';
			this.tbZnacka.PovinnePole = false;
			this.tbZnacka.ReadOnly = false;
			this.tbZnacka.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.tbZnacka, (bool)componentResourceManager.GetObject("tbZnacka.ShowHelp"));
			this.tbZnacka.TextAlign = HorizontalAlignment.Left;
			this.tbZnacka.TextBoxColor = SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.tbZnacka, componentResourceManager.GetString("tbZnacka.ToolTipTitle"));
			this.tbZnacka.TextChanged += this.textBox_TextChanged;
			componentResourceManager.ApplyResources(this.labelNazev, "labelNazev");
			this.labelNazev.Name = "labelNazev";
			this.helpProvider.SetShowHelp(this.labelNazev, (bool)componentResourceManager.GetObject("labelNazev.ShowHelp"));
			this.toolTip.SetToolTipTitle(this.labelNazev, componentResourceManager.GetString("labelNazev.ToolTipTitle"));
			componentResourceManager.ApplyResources(this.labelZnacka, "labelZnacka");
			this.labelZnacka.Name = "labelZnacka";
			this.helpProvider.SetShowHelp(this.labelZnacka, (bool)componentResourceManager.GetObject("labelZnacka.ShowHelp"));
			this.toolTip.SetToolTipTitle(this.labelZnacka, componentResourceManager.GetString("labelZnacka.ToolTipTitle"));
			this.tabPagePolozky.Controls.Add(this.xgPolozky);
			componentResourceManager.ApplyResources(this.tabPagePolozky, "tabPagePolozky");
			this.tabPagePolozky.Name = "tabPagePolozky";
			this.helpProvider.SetShowHelp(this.tabPagePolozky, (bool)componentResourceManager.GetObject("tabPagePolozky.ShowHelp"));
			this.toolTip.SetToolTipTitle(this.tabPagePolozky, componentResourceManager.GetString("tabPagePolozky.ToolTipTitle"));
			this.tabPagePolozky.Enter += this.tabPagePolozky_Enter;
			this.xgPolozky.AllowDragDrop = false;
			this.xgPolozky.AutoSearch = true;
			this.xgPolozky.BackColor = SystemColors.Window;
			this.xgPolozky.BackgroundColor = Color.White;
			this.xgPolozky.DataSet = null;
			componentResourceManager.ApplyResources(this.xgPolozky, "xgPolozky");
			this.xgPolozky.EnabledButtonEnabled = false;
			this.xgPolozky.FilterButtonEnabled = false;
			this.xgPolozky.FilterLine = true;
			this.xgPolozky.IndexPredchoziho = 0;
			this.xgPolozky.IndexVybranehoRadku = -1;
			this.xgPolozky.KodVybranehoRadku = -1;
			this.xgPolozky.Name = "xgPolozky";
			this.xgPolozky.NastaveniGridu = null;
			this.xgPolozky.NastaveniVzhledu = null;
			this.xgPolozky.PagingEnabled = true;
			this.xgPolozky.PamatujOznacene = false;
			this.xgPolozky.PocetMistZaTeckou = 2;
			this.xgPolozky.PovolHledani = false;
			this.xgPolozky.PrereadLines = 100;
			this.xgPolozky.RozlisovatFirmu = true;
			this.xgPolozky.SearchDelay = 1000;
			this.xgPolozky.SettingEnabled = false;
			this.toolTip.SetToolTipTitle(this.xgPolozky, componentResourceManager.GetString("xgPolozky.ToolTipTitle"));
			this.xgPolozky.ZakazaneSchovat = null;
			this.xgPolozky.ZobrazitCheckboxy = false;
			this.xgPolozky.AfterFilter += this.xgPolozky_AfterFilter;
			this.xgPolozky.Load += this.xgPolozky_Load;
			this.tabPageSeznam.Controls.Add(this.xgSeznam);
			componentResourceManager.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
			this.tabPageSeznam.Name = "tabPageSeznam";
			this.helpProvider.SetShowHelp(this.tabPageSeznam, (bool)componentResourceManager.GetObject("tabPageSeznam.ShowHelp"));
			this.toolTip.SetToolTipTitle(this.tabPageSeznam, componentResourceManager.GetString("tabPageSeznam.ToolTipTitle"));
			this.tabPageSeznam.Enter += this.tabPageSeznam_Enter;
			this.xgSeznam.AllowDragDrop = false;
			this.xgSeznam.AutoSearch = true;
			this.xgSeznam.BackColor = SystemColors.Window;
			this.xgSeznam.BackgroundColor = Color.White;
			this.xgSeznam.DataSet = null;
			componentResourceManager.ApplyResources(this.xgSeznam, "xgSeznam");
			this.xgSeznam.EnabledButtonEnabled = false;
			this.xgSeznam.FilterButtonEnabled = false;
			this.xgSeznam.FilterLine = true;
			this.xgSeznam.IndexPredchoziho = 0;
			this.xgSeznam.IndexVybranehoRadku = -1;
			this.xgSeznam.KodVybranehoRadku = -1;
			this.xgSeznam.Name = "xgSeznam";
			this.xgSeznam.NastaveniGridu = null;
			this.xgSeznam.NastaveniVzhledu = null;
			this.xgSeznam.PagingEnabled = true;
			this.xgSeznam.PamatujOznacene = false;
			this.xgSeznam.PocetMistZaTeckou = 2;
			this.xgSeznam.PovolHledani = false;
			this.xgSeznam.PrereadLines = 100;
			this.xgSeznam.RozlisovatFirmu = true;
			this.xgSeznam.SearchDelay = 1000;
			this.xgSeznam.SettingEnabled = false;
			this.helpProvider.SetShowHelp(this.xgSeznam, (bool)componentResourceManager.GetObject("xgSeznam.ShowHelp"));
			this.toolTip.SetToolTipTitle(this.xgSeznam, componentResourceManager.GetString("xgSeznam.ToolTipTitle"));
			this.xgSeznam.ZakazaneSchovat = null;
			this.xgSeznam.ZobrazitCheckboxy = false;
			componentResourceManager.ApplyResources(this, "$this");
			base.Controls.Add(this.tabControl);
			base.Controls.Add(this.toolBar);
			base.Name = "frmVazbyNO_SAP";
			this.helpProvider.SetShowHelp(this, (bool)componentResourceManager.GetObject("$this.ShowHelp"));
			base.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, componentResourceManager.GetString("$this.ToolTipTitle"));
			((ISupportInitialize)this.errorProvider).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabPageUdaje.ResumeLayout(false);
			this.tabPagePolozky.ResumeLayout(false);
			this.tabPageSeznam.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Column index of the last click in the items grid.
		/// </summary>
		private int col;

		private IContainer components;

		/// <summary>
		/// Set by user typing in the detail boxes; cleared after a successful save or a delete.
		/// </summary>
		private bool editovano;

		private ImageList imageList;

		private int kStr;

		private Label labelNazev;

		private Label labelZnacka;

		private bool Nacitam;

		/// <summary>
		/// True while the detail page holds a record not yet saved; makes a save create instead of
		/// update.
		/// </summary>
		private bool novyZaznam;

		private Ixgrid PolozkyXGrid;

		/// <summary>
		/// True until the items grid has been built; also blocks the items grid's after-filter
		/// handler.
		/// </summary>
		private bool PrvniNacetniPolozky;

		private bool PrvniNacetniSeznam;

		private Ixgrid SeznamXGrid;

		/// <summary>
		/// Cleared once the items tab has loaded columns.
		/// </summary>
		private bool SelectTab = true;

		private AspeTabControl2 tabControl;

		private TabPage tabPagePolozky;

		private TabPage tabPageSeznam;

		private TabPage tabPageUdaje;

		private ToolBarButton tbbAdd;

		private ToolBarButton tbbAddAll;

		private ToolBarButton tbbDelete;

		private ToolBarButton tbbFirst;

		private ToolBarButton tbbLast;

		private ToolBarButton tbbNew;

		private ToolBarButton tbbNext;

		private ToolBarButton tbbPrev;

		private ToolBarButton tbbRefresh;

		private ToolBarButton tbbRemove;

		private ToolBarButton tbbRemoveAll;

		private ToolBarButton tbbRozvazani;

		private ToolBarButton tbbSave;

		private ToolBarButton tbbSeparator1;

		private ToolBarButton tbbSeparator2;

		private ToolBarButton tbbSeparator3;

		private AspeTextBox tbNazev;

		private AspeTextBox tbZnacka;

		private ToolBar toolBar;

		private IVarianta varianta;

		private XGrid xgPolozky;

		private XGrid xgSeznam;

		/// <summary>
		/// True while code fills the detail boxes, so TextChanged does not count as an edit.
		/// </summary>
		private bool zmenaProgramem;

		/// <summary>
		/// Set by a row-0 click in the items grid and cleared when a matching filter condition
		/// arrives.
		/// </summary>
		private bool gridClickedAktivni;

		private bool gridClickedZarazeno;

		/// <summary>
		/// Last filter state seen for each checkbox column; Deactive means no such filter is
		/// recorded.
		/// </summary>
		private frmVazbyNO_SAP.Q2_aktivniStatus q2AktivniStatus;

		private frmVazbyNO_SAP.Q2_zarazenoStatus q2ZarazenoStatus;

		private enum Q2_aktivniStatus
		{
			Deactive,
			ActiveTrue,
			ActiveFalse
		}

		private enum Q2_zarazenoStatus
		{
			Deactive,
			ActiveTrue,
			ActiveFalse
		}
	}
}
