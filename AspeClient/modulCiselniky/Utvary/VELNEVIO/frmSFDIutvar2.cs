/*
 * Plans and checks VELNEVIO money for one year and one ISPROFOND code picked in the lookup box,
 * across three linked views: the monthly plan grid (grid), the financing sources grid with
 * released, contracted and drawn amounts (c1FlexGrid_RememberSupport1 with the total boxes), and
 * the build list on the second tab (xGrid), where Q3_zaraz puts a build into the plan. A change of
 * year or code reloads all three in the order naplnGridPlan, nactiCelkovyTextBoxy, MyInit,
 * nactiKonfiguraci. Edits are tracked by flags plus row diffs against copies taken at load, and
 * uloz_Click writes only those differences. button3_Click copies builds and the plan to a control
 * database on a worker thread while a progress window polls th_end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulCiselniky.Utvary.VELNEVIO {

	public partial class frmSFDIutvar2 : AspeClient.Tools.AspeBaseForm {


		/// <summary>
		/// One column description read from the stored XML layout by nactiKonfiguraci; a copy is
		/// kept in Column.UserData of the column built from it.
		/// </summary>
		[Serializable]
		private struct SloupecGridu
		{
			/// <summary>
			/// Caption shown in the header, taken from the element's inner text after localization.
			/// </summary>
			public string nazev_sloupce;
			/// <summary>
			/// Value of the "name" attribute; it becomes the column Name and is the key upravConfig
			/// uses to find the element again.
			/// </summary>
			public string id;
			/// <summary>
			/// Value of the "width" attribute, converted with Convert.ToInt32, so a non-numeric
			/// value throws.
			/// </summary>
			public int iSirkaSloupce;
			public C1.Win.C1FlexGrid.TextAlignEnum TextAlign;
			/// <summary>
			/// Type name from the "typ" attribute, resolved with Type.GetType; decimal columns get
			/// the FormatZ display format.
			/// </summary>
			public string DataType;
			/// <summary>
			/// Stays false when the element has no "visible" attribute, so such a column is built
			/// hidden.
			/// </summary>
			public bool visible;
			/// <summary>
			/// Only the exact text "yes" makes the column editable; any other value leaves it
			/// read-only.
			/// </summary>
			public string edit;
			/// <summary>
			/// Target position from the "index" attribute; it stays 0 when absent, and once any
			/// element has an index every column is moved, so one without it goes to position 0.
			/// </summary>
			public int index_sloupce;
		}

		/// <summary>
		/// Text the polling loop in DoSomeWorkPrevodStavebDoKontrolniDB puts into the progress
		/// window; it is set just before that loop is queued.
		/// </summary>
		private string hlaska_progressu = "";
		/// <summary>
		/// Snapshot copy of the build list taken after each load or save; getTablesDiff against it
		/// yields the build rows changed since then.
		/// </summary>
		private DataSet referStavby = new DataSet();
		/// <summary>
		/// Created in code by initXgrid and docked into tabPage2; it stays null when the
		/// parameterless constructor is used.
		/// </summary>
		private AspeClient.SdileneCtrls.MR.XGrid xGrid;
		/// <summary>
		/// Data source for the build list, created in MyInit for the current ISPROFOND code and
		/// year.
		/// </summary>
		private ICisXGrid CisXGrid;
		/// <summary>
		/// Grid definition key passed both to VratICisXGridVELNEVIOZarazeni and to NastavArgumenty,
		/// so both calls must name the same definition.
		/// </summary>
		private const string XML_zdroj = "CiselnikVELNEVIO_seznamPodakciXGrid_26082016_2";

		/// <summary>
		/// Unit code passed to dataVELNEVIOPlanSkutecnost when the plan grid is loaded; the
		/// parameterless constructor leaves it 0.
		/// </summary>
		public int KodUtvaru { get; set; }
		private ImodulCiselnik ModulCiselnik {
			get { return modulCiselnik; }
			set { modulCiselnik = value; }
		}
		private ImodulCiselnik modulCiselnik;

		private DataSet VetaDS {
			get {
				return dataSet;
			}
			set {
				dataSet = value; }
		}
		private DataSet dataSet;
		/// <summary>
		/// Editor TextBox of whichever flex grid is editing a money column; the SetupEditor
		/// handlers attach a TextChanged handler to it, and the AfterEdit handlers detach it and
		/// set this field back to null.
		/// </summary>
		private TextBox editingBox;
		/// <summary>
		/// Set true by the worker's completion callback and polled every 500 ms by the progress
		/// loop, which stops when it sees true.
		/// </summary>
		private bool th_end;
		/// <summary>
		/// While true, hiding or showing the form without an integer ISPROFOND code shows a
		/// warning; closing and sending clear it so no warning appears then.
		/// </summary>
		private bool priznakHlaska = true;

		/// <summary>
		/// Build keys in column 0 of the first table, filled by button3_Click before the worker
		/// thread starts and read by PrevodStavebDoKontrolniDB on that thread.
		/// </summary>
		private DataSet stavbyZaraz;
		/// <summary>
		/// Index of the xGrid column last clicked, checked by XGrid_AfterFilter.
		/// </summary>
		private int colGrid;
		/// <summary>
		/// Source rows bound to c1FlexGrid_RememberSupport1 and summed into the total boxes; a copy
		/// of it with rejected changes is the reference for source edits and for saving them.
		/// </summary>
		private DataSet castkyCelkem;
		/// <summary>
		/// Single-cell result holding drawdown not assigned to any source row; it is added only to
		/// c1Cerpano and c1CerpanoOstatni.
		/// </summary>
		private DataSet neprirazeneZdrojeCerpano;
		/// <summary>
		/// Custom numeric format for decimal columns: two fixed decimals, with the spaces written
		/// as literals and the decimal separator taken from the current culture.
		/// </summary>
		private String FormatZ = "### ### ### ##0.00";

		/// <summary>
		/// Reset before each send, set by PrevodSdoA on any error table or exception, and read
		/// after the progress window closes to choose the result message.
		/// </summary>
		private bool chybaPrevodSdoA = false;

		private bool JeZmena;
		/// <summary>
		/// Codes of builds ticked through Grid_SelChange; a code is added the first time it is seen
		/// ticked and is not removed when unticked.
		/// </summary>
		private List<int> selectedRowKod;
		/// <summary>
		/// Per-build tick state keyed by kod; Grid_SelChange writes it and
		/// nastavCheckoboxyPodleRoku replays it onto the vybrano column. MyInit replaces it with an
		/// empty dictionary.
		/// </summary>
		private Dictionary<int, bool> checky;
		private XmlDocument xmlDocConfig = new XmlDocument();
		/// <summary>
		/// True only when the global parameter kontrolni_db has a value; the send date box is shown
		/// only then.
		/// </summary>
		private bool jeKontrolni;

		/// <summary>
		/// Set by any accepted cell edit in xGrid; a build diff counts as an unsaved change only
		/// while this is true.
		/// </summary>
		private bool priznakUzivatelGridStavby = false;
		/// <summary>
		/// Copy of the plan data taken after rounding, so rounding alone never shows as a
		/// difference when uloz_Click compares months.
		/// </summary>
		private DataSet dsGridPlanRef;
		private DataSet dsHlavni;
		private bool zmenaCelkPlanu;
		/// <summary>
		/// Set by the plan grid's AfterEdit once the sources check passes; it makes uloz_Click
		/// write the monthly plan.
		/// </summary>
		private bool zmenenPlanMesice;
		/// <summary>
		/// Set by the sources grid's AfterEdit; it makes uloz_Click send the edited source rows.
		/// </summary>
		private bool zdrojeGridChanged;

		/// <summary>
		/// Builds only the designer controls; no module is fetched, no data is loaded and no xGrid
		/// is created.
		/// </summary>
		public frmSFDIutvar2() {
			InitializeComponent();
		}

		public frmSFDIutvar2(int kodUtvaru)
		{
			this.KodUtvaru = kodUtvaru;
			InitializeComponent();
			// The module must be fetched before loading, since naplnGridPlan and
			// nactiCelkovyTextBoxy do nothing while it is null.
			this.modulCiselnik = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulAspeVELNEVIOUtvar();
			// Hooked in code; the handler stops edits in the last plan row, which holds the total,
			// and in read-only columns.
			grid.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(c1FGRMS_OsloveniDodavatele_BeforeEdit);
			// Delete or Backspace in the year picker reloads everything as a change of year would.
			dtpRokPlanRozpis.box.picker.KeyDown += new KeyEventHandler(box_KeyDown);
			dtpRokPlanRozpis.zmenRoky();
			// GetService returns null outside the designer, so the stored ISPROFOND code and year
			// are restored only at run time; a missing year falls back to today.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				Object data = Konfigurace.VratKonfiguraci("VELNEVIO_ispro_plan", true);
				if (data != null)
				{
					this.ucAutoLookUpTextBox1.likeTextBox.KodX = data;
				}

				Object data2 = Konfigurace.VratKonfiguraci("VELNEVIO_rok_plan", true);
				if (data2 != null)
				{
					this.dtpRokPlanRozpis.Value = (DateTime)data2;
				}
				else
				{
					dtpRokPlanRozpis.Value = DateTime.Today;
				}
			}

			// Subscribed after the stored year is set, so that assignment does not start a reload;
			// the reload is run explicitly below.
			dtpRokPlanRozpis.box.picker.ValueChanged += dtpRokPlanRozpis_ValueChanged;
			// Row 0, column 0 of the kontrolni_db parameter is DBNull when no control database is
			// set; the send button, its label and the date box are then hidden and jeKontrolni
			// stays false.
			if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratHodnotyZGparam(new string[] { "kontrolni_db" }).Tables[0].Rows[0][0] == DBNull.Value)
            {
				button3.Visible = false;
				lbDatumOdeslani.Visible = false;
				tbDatumOdeslani.Visible = false;
			}
			else
            {
				jeKontrolni = true;
				button3.Visible = true;
				lbDatumOdeslani.Visible = true;
				tbDatumOdeslani.Visible = true;
			}

			// First load; the sources grid layout is applied inside nactiCelkovyTextBoxy, the plan
			// grid layout here.
			naplnGridPlan();
			nactiKonfiguraci(grid, "ConfigVELNEVIOUtvarPlanSkutecnost3");
			nactiCelkovyTextBoxy();
			zajistiVisualGridu(grid);
			// Called directly to show the send date for the restored year; its MyInit call loads
			// no builds yet, because xGrid is still null at this point.
			dtpRokPlanRozpis_ValueChanged(null, null);


			this.initXgrid();
			this.xGrid.grid.AfterColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(grid_AfterColEdit);

			// The build list is first loaded here, after initXgrid has created xGrid.
			this.MyInit();

            // The select-all, none and invert buttons act on the build list, so they are shown
            // only when the second tab is selected.
            if (this.tabControl1.SelectedIndex == 0)
            {
				this.bNic.Visible = this.bInverze.Visible = this.bVse.Visible = false;
			}
            else
            {
				this.bNic.Visible = this.bInverze.Visible = this.bVse.Visible = true;
			}
			
			
		}

        /// <summary>
        /// When a Q3_zaraz cell is ticked, every other ticked row with a different Q3_k_var but the
        /// same trimmed Q3_evid_cis blocks it: the cell is unticked and the method returns before
        /// marking the list as changed. Example: row A (k_var 5, ID "X") is ticked; ticking row B
        /// (k_var 7, ID "X ") is refused, because the trimmed IDs match.
        /// </summary>
        private void grid_AfterColEdit(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (xGrid.grid.Columns[e.ColIndex].DataField == "Q3_zaraz")
            {
				// A cell that does not hold a bool, such as DBNull, counts as unticked and skips
				// the check.
				if (xGrid.grid[xGrid.grid.Row, e.ColIndex] is bool ? Convert.ToBoolean(xGrid.grid[xGrid.grid.Row, e.ColIndex]) : false)
                {
                    if (xGrid.grid.DataSource != null && xGrid.grid.DataSource is DataTable)
                    {
                        foreach (DataRow item in (xGrid.grid.DataSource as DataTable).Rows)
                        {
							if (item["Q3_zaraz"] != null ? (bool)item["Q3_zaraz"] : false)
							{
								// The edited row itself has the same Q3_k_var and is skipped, so
								// it never conflicts with itself.
								if (((item["Q3_k_var"] != null ? item["Q3_k_var"].ToString().Trim() : "")) != (xGrid.grid[xGrid.grid.Row, "Q3_k_var"] != null ? xGrid.grid[xGrid.grid.Row, "Q3_k_var"].ToString().Trim() : ""))
								{
									if (((item["Q3_evid_cis"] != null ? item["Q3_evid_cis"].ToString().Trim() : "")) == (xGrid.grid[xGrid.grid.Row, "Q3_evid_cis"] != null ? xGrid.grid[xGrid.grid.Row, "Q3_evid_cis"].ToString().Trim() : ""))
									{
										MessageBox.Show("Tuto stavbu není možné zařadit do plánu. Stavba s tímto ID je již do plánu zařazena.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
										xGrid.grid[xGrid.grid.Row, e.ColIndex] = false;
										return;
									}
								}
							}
						}
                    }
                    
				}
			}
			// Any other accepted edit of any column marks the build list as changed by the user.
			priznakUzivatelGridStavby = true;

		}

        private void box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
				dtpRokPlanRozpis_ValueChanged(null, null);
			}
        }

        /// <summary>
        /// Recomputes the totals only when the plan grid has no DataTable bound.
        /// </summary>
        private void c1VELNEVIONeinv_Validated(object sender, EventArgs e) {
			DataTable dt = grid.DataSource as DataTable;
			if (dt == null)
			{
				nactiCelkovyTextBoxy();
			}
		}

		private void c1VELNEVIOInv_Validated(object sender, EventArgs e) {
			DataTable dt = grid.DataSource as DataTable;
			if (dt == null)
			{
				nactiCelkovyTextBoxy();
			}
		}

		/// <summary>
		/// Resets the tick state and reloads the build list when the lookup holds an integer code
		/// and both module and xGrid exist; otherwise it empties the build rows. In both cases
		/// referStavby becomes a fresh copy, so the build diff starts empty.
		/// </summary>
		private void MyInit()
		{
			selectedRowKod = new List<int>();
			checky = new Dictionary<int, bool>();
			JeZmena = false;
			// The first column of the sources grid is hidden on every reset.
			c1FlexGrid_RememberSupport1.Cols[0].Visible = false;
			if (this.ucAutoLookUpTextBox1.likeTextBox.KodX is int)
			{
				if (modulCiselnik != null && xGrid != null)
				{
					// The source is built for the lookup code and the year part of the picker
					// value.
					CisXGrid = ModulCiselnik.VratICisXGridVELNEVIOZarazeni(XML_zdroj, (int)this.ucAutoLookUpTextBox1.likeTextBox.KodX, this.dtpRokPlanRozpis.Value.Year);
					try
					{
						// A NullReferenceException from binding or from a missing Q3_zaraz column
						// is caught here, so the snapshot below is still taken.
						xGrid.NastavArgumenty(CisXGrid, XML_zdroj);
						xGrid.grid.Columns["Q3_zaraz"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox;
					}
					catch (NullReferenceException)
					{
					}
					// Snapshot right after the load, so unsaved build changes are measured from
					// this point.
					referStavby = xGrid.DataSet.Copy();
					return;
				}
			}
			if (xGrid != null && xGrid.DataSet != null)
			{
				// Rows are cleared before copying, so the snapshot is empty too and no diff
				// remains.
				xGrid.DataSet.Tables[0].Rows.Clear();
				referStavby = xGrid.DataSet.Copy();
			}
		}

        #region
		/// <summary>
		/// Creates the build list grid in code, docks it to fill tabPage2 (so the set location and
		/// size are overridden) and wires sort, filter, selection, scroll and click handlers.
		/// </summary>
		private void initXgrid() {
			this.xGrid = new AspeClient.SdileneCtrls.MR.XGrid();
			this.xGrid.AllowDragDrop = false;
			this.xGrid.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
				| AnchorStyles.Left)
				| AnchorStyles.Right));
			this.xGrid.AutoSearch = true;
			this.xGrid.BackColor = System.Drawing.SystemColors.Window;
			this.xGrid.BackgroundColor = System.Drawing.Color.White;
			this.xGrid.DataSet = null;
			this.xGrid.EnabledButtonEnabled = false;
			this.xGrid.FilterButtonEnabled = false;
			this.xGrid.FilterLine = true;
			this.xGrid.IndexPredchoziho = 0;
			this.xGrid.IndexVybranehoRadku = -1;
			this.xGrid.KodVybranehoRadku = -1;
			this.xGrid.Location = new System.Drawing.Point(12, 40);
			this.xGrid.Name = "xGrid";
			this.xGrid.NastaveniGridu = null;
			this.xGrid.NastaveniVzhledu = null;
			this.xGrid.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.xGrid.PagingEnabled = false;
			this.xGrid.PamatujOznacene = true;
			this.xGrid.Tag = "OOO";
			this.xGrid.PocetMistZaTeckou = 2;
			this.xGrid.PrereadLines = 70;
			this.xGrid.RozlisovatFirmu = true;
			this.xGrid.SearchDelay = 1000;
			this.xGrid.SettingEnabled = false;
			this.xGrid.Size = new System.Drawing.Size(620, 455);
			this.xGrid.TabIndex = 1;
			toolTip.SetToolTipTitle(xGrid, "");
			this.xGrid.ZakazaneSchovat = null;
			this.xGrid.ZobrazitCheckboxy = true;
			// Sorting, filtering and scrolling rebuild the visible rows, so each re-applies the
			// stored tick state through nastavCheckoboxyPodleRoku.
			this.xGrid.AfterSort += new AspeClient.SdileneCtrls.MR.XGrid.AfterSortHandler(this.XGrid_AfterSort);
			this.xGrid.AfterFilter += new AspeClient.SdileneCtrls.MR.XGrid.AfterFilterHandler(this.XGrid_AfterFilter);
			this.xGrid.grid.SelChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.Grid_SelChange);
			this.xGrid.grid.Scroll += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.Grid_Scroll);
			this.xGrid.grid.Click += new System.EventHandler(this.grid_Click);
			this.xGrid.Dock = DockStyle.Fill;
			this.tabPage2.Controls.Add(xGrid);
		}

		#endregion

		/// <summary>
		/// Reads kod and razitko of the rows for one build and year in r_zakazky_zaraz_plan_utvar
		/// and deletes those rows through the module; rok is inserted as text into the filter.
		/// </summary>
		private void smazZDBpodleKoduARoku(int kodZakazky, string rok) {
			string[] columns = new string[2] { "kod", "razitko" };
			DataSet dataSet = ModulCiselnik.VratVlastnosti("r_zakazky_zaraz_plan_utvar", columns, string.Format("k_zakazka = {0} and rok = {1}", kodZakazky, rok));
			ModulCiselnik.SmazVety(dataSet);
		}

		/// <summary>
		/// Creates a default row through the module, sets its build code and year, and inserts it.
		/// </summary>
		private void zalozNovouPolozku(int kod, string rok)
		{
			DataSet dataSet = ModulCiselnik.VytvorDefaultniVetu();
			DataRow dataRow = dataSet.Tables[0].Rows[0];
			dataRow["k_zakazka"] = kod;
			dataRow["rok"] = rok;
			ModulCiselnik.ZalozNovouVetu(dataSet);
		}

		/// <summary>
		/// Collects the "kod" value of each selected row of xGrid; the cast requires an int in that
		/// cell.
		/// </summary>
		private List<int> vratKodVybrannychPolozekVXgridu()
		{
			List<int> intit = new List<int>();
			foreach (int radek in xGrid.grid.SelectedRows)
			{
				intit.Add((int)xGrid.grid[radek, "kod"]);
			}
			return intit;
		}

        #region [cast sdilena s frmSeznamPodakci]

        /// <summary>
        /// Adds one unticked entry per build code; Dictionary.Add throws if a code repeats or is
        /// already present, so it needs an empty dictionary and unique codes.
        /// </summary>
        private void naplnSlovnikChecku()
        {
            foreach (DataRow dr in xGrid.DataSet.Tables[0].Rows)
            {
                int key = (int)dr["kod"];
                bool val = false;
                checky.Add(key, val);
            }
        }

        /// <summary>
        /// Replays checky onto the grid: clears the selection, then for each stored code finds its
        /// row, writes vybrano and reselects ticked rows.
        /// </summary>
        public void nastavCheckoboxyPodleRoku()
        {
            // SelChange is detached while rows are reselected, so Grid_SelChange does not write
            // these programmatic changes back into checky.
            xGrid.grid.SelChange -= new C1.Win.C1TrueDBGrid.CancelEventHandler(Grid_SelChange);
            xGrid.grid.SelectedRows.Clear();

            foreach (KeyValuePair<int, bool> k in checky)
            {
                // Linear search per stored code, so the cost grows with codes times rows.
                int index = getIndexRadkuGriduPodleKodu(k.Key.ToString());
                if (index > -1)
                {
                    xGrid.grid[index, "vybrano"] = k.Value;
                    if (k.Value == true)
                    {
                        xGrid.grid.SelectedRows.Add(index); //oznaceny-vybrany radek
                    }
                }
            }

            xGrid.grid.SelChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(Grid_SelChange);
        }

        /// <summary>
        /// Returns the first row index whose kod matches as trimmed text, or -1 when none matches.
        /// </summary>
        private int getIndexRadkuGriduPodleKodu(string kod)
        {
            for (int i = 0; i < xGrid.DataSet.Tables[0].Rows.Count; i++)
            {
                if (kod.Trim().Equals(xGrid.grid[i, "kod"].ToString().Trim()))
                {
                    return i;
                }
            }
            return -1;
        }

        private void seznamPodakci_Load(object sender, EventArgs e)
        {
            // Load reloads the build list after the constructor has loaded it once.
            MyInit();
        }

		/// <summary>
		/// After filtering, the tick state is re-applied, and if the last clicked column was
		/// Q3_zaraz an Escape keystroke is sent to the focused control; the layout is resumed even
		/// if that throws.
		/// </summary>
		private void XGrid_AfterFilter(object sender, EventArgs e)
        {
            nastavCheckoboxyPodleRoku();
			xGrid.grid.SuspendLayout();
			try
            {
                if (xGrid.grid.Columns[colGrid] == xGrid.grid.Columns["Q3_zaraz"])
                {
                    SendKeys.Send("{ESC}");
                }
            }
            finally
            {
				xGrid.grid.ResumeLayout();
			}
        }

        private void grid_Click(object sender, EventArgs e)
        {
            colGrid = xGrid.grid.Col;
        }

        private void XGrid_AfterSort(object sender, EventArgs e)
        {
            nastavCheckoboxyPodleRoku();
        }

        /// <summary>
        /// Writes three independent parts, each only when changed: edited source rows, build plan
        /// membership and monthly plan values. It runs only when the lookup holds an integer code.
        /// </summary>
        private void uloz_Click(object sender, EventArgs e)
        {
			if (this.ucAutoLookUpTextBox1.likeTextBox.KodX is int && this.dtpRokPlanRozpis.Value != null)
            {
				if (zdrojeGridChanged)
                {
					// The copy with rejected changes holds the source rows as loaded; Except with
					// DataRowComparer compares all column values, so only edited rows remain, with
					// their current values. Example: raising source 12 from 100 to 150 leaves one
					// row, carrying 150.
					DataSet dsUlozit = this.castkyCelkem.Copy();
					dsUlozit.RejectChanges();
					DataTable dtDifferent = getTablesDiff(this.castkyCelkem.Tables[0], dsUlozit.Tables[0]);
					if(dtDifferent.Rows.Count > 0)
                    {
						// The text column fin_zdroj is removed before the rows go to
						// SetFinancniZdrojeVELNEVIO.
						dtDifferent.Columns.Remove("fin_zdroj");
						this.modulCiselnik.SetFinancniZdrojeVELNEVIO((int)ucAutoLookUpTextBox1.likeTextBox.KodX, dtDifferent);
						// Reloading rebinds the sources grid from the database, which resets the
						// reference for later edits.
						this.nactiCelkovyTextBoxy();
					}
					// Cleared even when no row differed, which happens after an edit was typed
					// back to its loaded value.
					zdrojeGridChanged = false;
				}
				// Each row here is a build whose row in the current list differs in any column
				// from the snapshot; Q3_zaraz decides the call, with false passed for ticked rows
				// and true for unticked ones.
				DataTable dtDiffrentRows = getTablesDiff(xGrid.DataSet.Tables[0], referStavby.Tables[0]);
				if (dtDiffrentRows.Rows.Count > 0)
				{
					foreach (DataRow dr in dtDiffrentRows.Rows)
					{
						if ((bool)dr["Q3_zaraz"])
						{
							modulCiselnik.ZaradStavbyDoPlanu((int)dr["Q3_k_zak"], dtpRokPlanRozpis.Value.Year, (int)ucAutoLookUpTextBox1.likeTextBox.KodX, false);
						}
						else
						{
							modulCiselnik.ZaradStavbyDoPlanu((int)dr["Q3_k_zak"], dtpRokPlanRozpis.Value.Year, (int)ucAutoLookUpTextBox1.likeTextBox.KodX, true);
						}

					}
					// The snapshot is refreshed before reloading, and the user flag is cleared
					// after, so the saved state counts as unchanged.
					referStavby = xGrid.DataSet.Copy();
					naplnGridPlan();
					MyInit();
					nactiKonfiguraci(grid, "ConfigVELNEVIOUtvarPlanSkutecnost3");
					this.priznakUzivatelGridStavby = false;

				}
				if (this.zmenenPlanMesice)
                {
					// Compares the bound plan table with the copy taken at load; only rows with an
					// integer mesic are written, each with its planovano value.
					DataTable dtDiffrentRowsPlan = getTablesDiff(grid.DataSource as DataTable, this.dsGridPlanRef.Tables[0]);
					if (dtDiffrentRowsPlan.Rows.Count > 0)
					{
						foreach (DataRow dr in dtDiffrentRowsPlan.Rows)
						{
							if (dr["mesic"] is int)
							{
								this.ModulCiselnik.zapisUpravVELNEVIOPlanUtvar((int)dr["mesic"], dtpRokPlanRozpis.Value.Year, (decimal)dr["planovano"], (int)ucAutoLookUpTextBox1.likeTextBox.KodX);
							}
						}
						// After writing, the plan, totals and build list are reloaded in the same
						// order as a change of year.
						this.zmenenPlanMesice = false;
						this.zajistiVisualGridu(this.grid);
						this.naplnGridPlan();
						this.nactiCelkovyTextBoxy();
						this.MyInit();
						this.nactiKonfiguraci(this.grid, "ConfigVELNEVIOUtvarPlanSkutecnost3");

					}
				}
				
			}
			else
            {
				MessageBox.Show("Není vybrán rok nebo ISPROFOND, nelze uložit.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// With checky cleared, nastavCheckoboxyPodleRoku sets no row and only clears the
		/// selection.
		/// </summary>
		private void aspeDateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
			checky.Clear();
			nastavCheckoboxyPodleRoku();
		}


		/// <summary>
		/// FormClosing handler; it never cancels the close. It offers to save unsaved changes (Yes
		/// saves, No drops the plan and source flags), then stores the lookup code and year for the
		/// constructor to restore next time.
		/// </summary>
		private void zavri_Click(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Cleared first so that hiding the form while closing does not show the missing
			// ISPROFOND warning.
			priznakHlaska = false;
			if (this.xGrid == null || this.xGrid.DataSet == null)
            {
				// Without a build list nothing is checked and the code and year are not stored.
				return;
			}
			DataTable dtDiffrentRows = getTablesDiff(xGrid.DataSet.Tables[0], referStavby.Tables[0]);
			// Bulk changes from bVse, bNic and bInverze do not set priznakUzivatelGridStavby, so
			// on their own they do not prompt here, though uloz_Click still writes them when it
			// runs.
			if ((zmenenPlanMesice || zdrojeGridChanged) || (dtDiffrentRows.Rows.Count > 0 && this.priznakUzivatelGridStavby))
            {
				DialogResult dialogResult = MessageBox.Show("Byly provedeny změny. Uložit?", "Uložit?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dialogResult == DialogResult.Yes)
				{
					this.uloz_Click(sender, e);
				}
				else
				{
					this.zmenenPlanMesice = false;
					this.zdrojeGridChanged = false;
				}
				this.priznakUzivatelGridStavby = false;
			}
			
			if (this.ucAutoLookUpTextBox1.likeTextBox.KodX != null)
            {
				Konfigurace.ZapisKonfiguraci("VELNEVIO_ispro_plan", this.ucAutoLookUpTextBox1.likeTextBox.KodX, true);
			}
			if (this.dtpRokPlanRozpis.box.Value != null)
            {
				Konfigurace.ZapisKonfiguraci("VELNEVIO_rok_plan", this.dtpRokPlanRozpis.Value, true);
			}
		}

		private void zavri_button_Click(object sender, EventArgs e)
        {
			this.Close();
        }



		/// <summary>
		/// Stores the tick of the selected row under its build code; IndexVybranehoRadku is -1 when
		/// the click hit no row, and a cell that is not a bool is ignored.
		/// </summary>
		private void Grid_SelChange(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
			int radek = xGrid.IndexVybranehoRadku;
			if (radek == -1)  //f kliknuto nekde v nenalezenem
				return;
			if (xGrid.grid[radek, "vybrano"] is bool)
            {
				int koodd = xGrid.KodVybranehoRadku;
				checky[koodd] = (bool)xGrid.grid[radek, "vybrano"];
				if ( (bool)checky[koodd] && !selectedRowKod.Contains(koodd))
				{
					selectedRowKod.Add(koodd);
				}
			}
		}

		private void Grid_Scroll(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
		{
			nastavCheckoboxyPodleRoku();
		}

		/// <summary>
		/// Overrides OnShown without calling the base method, so the Shown event is not raised; the
		/// VisibleChanged handler frmSFDIutvar2_Shown does the show-time check instead.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
		}
        #endregion

        #region [logika]

        /// <summary>
        /// Loads plan and actual data for the picker's year, the unit, the lookup text and its
        /// integer code. When the result is null or has no rows, the grid binding and dsGridPlanRef
        /// keep what they held before.
        /// </summary>
        private void naplnGridPlan()
        {
			if(modulCiselnik != null)
            {
				if(this.ucAutoLookUpTextBox1.likeTextBox.KodX is int && this.dtpRokPlanRozpis.box.Value != null)
                {
					dsHlavni = this.modulCiselnik.dataVELNEVIOPlanSkutecnost(this.dtpRokPlanRozpis.Value.Year, this.KodUtvaru, this.ucAutoLookUpTextBox1.likeTextBox.Text.Trim(), (int)this.ucAutoLookUpTextBox1.likeTextBox.KodX);
					if(dsHlavni != null && dsHlavni.Tables[0].Rows.Count > 0)
					{
						foreach(DataRow dr in dsHlavni.Tables[0].Rows)
                        {
							// Math.Round on decimal uses round-half-to-even, so 10.125 becomes
							// 10.12 and 10.135 becomes 10.14; a value that is not decimal, such as
							// DBNull, becomes 0.
							dr["planovano"] = Math.Round(dr["planovano"] is decimal ? (decimal)dr["planovano"] : 0, 2);
						}
						grid.Enabled = true;
						grid.DataSource = dsHlavni.Tables[0];
						// Copied after rounding, so rounding alone never counts as an edit in
						// uloz_Click.
						this.dsGridPlanRef = dsHlavni.Copy();
                    }
                }
                else
                {
					// Without an integer code the grid is unbound and disabled, and clicking it
					// then shows a message.
					this.grid.DataSource = null;
					this.grid.Enabled = false;
                }
				
				
			}
        }

		/// <summary>
		/// Fills the sources grid and all nine total boxes for the lookup code and year. The
		/// overall boxes sum every source row, the VELNEVIO and other boxes sum rows with velnevio
		/// 1 and 0, and the unassigned drawdown is added afterwards.
		/// </summary>
		private void nactiCelkovyTextBoxy()
        {
			if(modulCiselnik != null)
            {
				if(this.ucAutoLookUpTextBox1.likeTextBox.KodX != null && this.ucAutoLookUpTextBox1.likeTextBox.KodX != DBNull.Value)
                {
					// One row per source of the chosen year, VELNEVIO sources first: cena_DPH and
					// zesmluvneno come from the current plan row for the code (datum_zmeny null),
					// and cerpano is the invoice source amounts for the code's variants minus the
					// issued-invoice source amounts paid in that year.
					castkyCelkem = modulCiselnik.ProvedPrikazVracejiciData("SELECT pl.kod, fz.kod as k_zdroj, fz.znacka + ' ' + fz.nazev as fin_zdroj, fz.rok, fz.k_typ_podakce, fz.velnevio, pl.razitko, ISNULL(pl.cena_DPH, 0) as cena_DPH, ISNULL(pl.zesmluvneno, 0) as zesmluvneno, ISNULL(ffz.cerpano, 0) - ISNULL(ffiv.cena_dph, 0) as cerpano FROM c_cinnost_fzdroje fz LEFT JOIN r_plan_utvar_fin_zdroje pl on pl.k_fin_zdroj = fz.kod AND pl.k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + @" and pl.datum_zmeny is null LEFT JOIN (SELECT SUM(ISNULL(ffz.cena_DPH, 0)) as cerpano, ffz.k_zdroj FROM  f_faktury_fin_zdroje ffz INNER JOIN f_faktury ff ON ff.kod = ffz.k_faktura INNER JOIN r_zakazky_var rzv ON rzv.kod = ff.k_varianta AND rzv.k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + @" GROUP BY ffz.k_zdroj ) ffz on ffz.k_zdroj = pl.k_fin_zdroj LEFT JOIN (SELECT ffivz.k_zdroj, SUM(ISNULL(ffivz.cena, 0)) as cena_dph FROM f_faktury_inv_vydane_zdroje ffivz INNER JOIN f_faktury_inv_vydane ffiv ON ffiv.kod = ffivz.k_f_faktury_inv_vydane INNER JOIN r_zakazky_var rzv ON rzv.kod = ffiv.k_varianta AND rzv.k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + " WHERE YEAR(ffiv.zaplaceno) = " + this.dtpRokPlanRozpis.Value.Year + " GROUP BY ffivz.k_zdroj) ffiv ON ffiv.k_zdroj = fz.kod WHERE fz.rok = " + this.dtpRokPlanRozpis.Value.Year + " ORDER BY fz.velnevio DESC, fz.znacka + ' ' + fz.nazev");

					// One value, (A - B) - (C - D): A is zbyva of invoices for the code paid in
					// the year, B the per-source invoice drawdown over the year's sources, C the
					// cena_dph of issued invoices paid in the year, D their per-source amounts.
					// Example: A 1000, B 700, C 300, D 200 gives 300 - 100 = 200.
					neprirazeneZdrojeCerpano = modulCiselnik.ProvedPrikazVracejiciData("SELECT ISNULL(((SELECT ISNULL(SUM(ISNULL(ff.zbyva, 0)), 0) FROM f_faktury ff INNER JOIN r_zakazky_var rzv ON rzv.kod = ff.k_varianta AND rzv.k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + " and ff.dat_platby is not null and YEAR(ff.dat_platby) = " + this.dtpRokPlanRozpis.Value.Year + ") - (SELECT ISNULL(SUM(ISNULL(ffz.cerpano, 0)), 0) FROM c_cinnost_fzdroje fz LEFT JOIN r_plan_utvar_fin_zdroje pl on pl.k_fin_zdroj = fz.kod AND pl.k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + " LEFT JOIN (SELECT ISNULL(SUM(ISNULL(ffz.cena_DPH, 0)), 0) as cerpano, ffz.k_zdroj FROM f_faktury_fin_zdroje ffz INNER JOIN f_faktury ff ON ff.kod = ffz.k_faktura INNER JOIN r_zakazky_var rzv ON rzv.kod = ff.k_varianta AND rzv.k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + " GROUP BY ffz.k_zdroj) ffz on ffz.k_zdroj = pl.k_fin_zdroj LEFT JOIN (SELECT ffivz.k_zdroj, ISNULL(SUM(ISNULL(ffivz.cena, 0)), 0) as cena_dph FROM f_faktury_inv_vydane_zdroje ffivz INNER JOIN f_faktury_inv_vydane ffiv ON ffiv.kod = ffivz.k_f_faktury_inv_vydane INNER JOIN r_zakazky_var rzv ON rzv.kod = ffiv.k_varianta AND rzv.k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + " WHERE YEAR(ffiv.zaplaceno) = " + this.dtpRokPlanRozpis.Value.Year + " GROUP BY ffivz.k_zdroj) ffiv ON ffiv.k_zdroj = fz.kod WHERE fz.rok = " + this.dtpRokPlanRozpis.Value.Year + ") - ((SELECT ISNULL(SUM(ISNULL(ffiv.cena_dph, 0)), 0) from f_faktury_inv_vydane ffiv INNER JOIN r_zakazky_var rzv ON rzv.kod = ffiv.k_varianta AND rzv.k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + " and ffiv.zaplaceno is not null and YEAR(ffiv.zaplaceno) = " + this.dtpRokPlanRozpis.Value.Year + ") - (SELECT ISNULL(SUM(ISNULL(ffiv.cena_dph, 0)), 0) FROM c_cinnost_fzdroje fz LEFT JOIN r_plan_utvar_fin_zdroje pl on pl.k_fin_zdroj = fz.kod AND pl.k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + " LEFT JOIN (SELECT ISNULL(SUM(ISNULL(ffz.cena_DPH, 0)), 0) as cerpano, ffz.k_zdroj FROM  f_faktury_fin_zdroje ffz INNER JOIN f_faktury ff ON ff.kod = ffz.k_faktura INNER JOIN r_zakazky_var rzv ON rzv.kod = ff.k_varianta AND rzv.k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + " GROUP BY ffz.k_zdroj ) ffz on ffz.k_zdroj = pl.k_fin_zdroj LEFT JOIN (SELECT ffivz.k_zdroj, ISNULL(SUM(ISNULL(ffivz.cena, 0)), 0) as cena_dph FROM f_faktury_inv_vydane_zdroje ffivz INNER JOIN f_faktury_inv_vydane ffiv ON ffiv.kod = ffivz.k_f_faktury_inv_vydane INNER JOIN r_zakazky_var rzv ON rzv.kod = ffiv.k_varianta AND rzv.k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + " WHERE YEAR(ffiv.zaplaceno) = " + this.dtpRokPlanRozpis.Value.Year + " GROUP BY ffivz.k_zdroj) ffiv ON ffiv.k_zdroj = fz.kod WHERE fz.rok = " + this.dtpRokPlanRozpis.Value.Year + "))), 0)");

                    foreach(DataRow dr in castkyCelkem.Tables[0].Rows)
                    {
						dr["cena_DPH"] = Math.Round(dr["cena_DPH"] is decimal ? (decimal)dr["cena_DPH"] : 0, 2);
						dr["zesmluvneno"] = Math.Round(dr["zesmluvneno"] is decimal ? (decimal)dr["zesmluvneno"] : 0, 2);
						dr["cerpano"] = Math.Round(dr["cerpano"] is decimal ? (decimal)dr["cerpano"] : 0, 2);
					}
					// The single cell is rounded too; a non-decimal value becomes 0, so later
					// casts to decimal succeed.
					neprirazeneZdrojeCerpano.Tables[0].Rows[0][0] = Math.Round(neprirazeneZdrojeCerpano.Tables[0].Rows[0][0] is decimal ? (decimal)neprirazeneZdrojeCerpano.Tables[0].Rows[0][0] : 0, 2);

				}
                else
                {
                    // Without a code the sources grid is emptied and the method returns before the
                    // totals, so the boxes keep their previous values and no layout is applied.
                    if (this.c1FlexGrid_RememberSupport1.DataSource != null && this.c1FlexGrid_RememberSupport1.DataSource is DataTable)
                    {
						(this.c1FlexGrid_RememberSupport1.DataSource as DataTable).Rows.Clear();
					}
                    else
                    {
						this.c1FlexGrid_RememberSupport1.DataSource = new DataTable();
					}
					return;
				}
				this.c1FlexGrid_RememberSupport1.DataSource = castkyCelkem.Tables[0];
				// Compute returns DBNull for an empty table, which the checks below replace with
				// 0.
				c1Uvolneno.Value = castkyCelkem.Tables[0].Compute("SUM(cena_DPH)","");
				c1Zesmluvneno.Value = castkyCelkem.Tables[0].Compute("SUM(zesmluvneno)","");
				c1Cerpano.Value = castkyCelkem.Tables[0].Compute("SUM(cerpano)", "");

				if (c1Uvolneno.Value == null || c1Uvolneno.Value == DBNull.Value)
				{
					c1Uvolneno.Value = 0M;
				}
				if (c1Zesmluvneno.Value == null || c1Zesmluvneno.Value == DBNull.Value)
				{
					c1Zesmluvneno.Value = 0M;
				}
				if (c1Cerpano.Value == null || c1Cerpano.Value == DBNull.Value)
				{
					c1Cerpano.Value = 0M;
				}

				// The rows are split into VELNEVIO sources (velnevio = 1) and other sources (velnevio = 0).
				// CopyToDataTable would throw on an empty selection, so it is guarded by the
				// Length check.
				if (castkyCelkem.Tables[0].Select("velnevio = 1").Length > 0)
				{
					c1UvolnenoVELNEVIO.Value = castkyCelkem.Tables[0].Select("velnevio = 1").CopyToDataTable().Compute("SUM(cena_DPH)", "");
					c1ZesmluvnenoVELNEVIO.Value = castkyCelkem.Tables[0].Select("velnevio = 1").CopyToDataTable().Compute("SUM(zesmluvneno)", "");
					c1CerpanoVELNEVIO.Value = castkyCelkem.Tables[0].Select("velnevio = 1").CopyToDataTable().Compute("SUM(cerpano)", "");
				}
                else
                {
					c1UvolnenoVELNEVIO.Value = 0M;
					c1ZesmluvnenoVELNEVIO.Value = 0M;
					c1CerpanoVELNEVIO.Value = 0M;
                }
				if(castkyCelkem.Tables[0].Select("velnevio = 0").Length > 0)
                {
					c1UvolnenoOstatni.Value = castkyCelkem.Tables[0].Select("velnevio = 0").CopyToDataTable().Compute("SUM(cena_DPH)", "");
					c1ZesmluvnenoOstatni.Value = castkyCelkem.Tables[0].Select("velnevio = 0").CopyToDataTable().Compute("SUM(zesmluvneno)", "");
					c1CerpanoOstatni.Value = castkyCelkem.Tables[0].Select("velnevio = 0").CopyToDataTable().Compute("SUM(cerpano)", "");
				}
				else
                {
					c1UvolnenoOstatni.Value = 0M;
					c1ZesmluvnenoOstatni.Value = 0M;
					c1CerpanoOstatni.Value = 0M;
				}

				// Example: sources draw 5 000.00 and the unassigned value is 200.00, so the
				// overall drawn box shows 5 200.00.
				if(c1Cerpano.Value is decimal)
                {
					c1Cerpano.Value = (decimal)c1Cerpano.Value + (decimal)neprirazeneZdrojeCerpano.Tables[0].Rows[0][0];
				}
                else
                {
					c1Cerpano.Value = (decimal)neprirazeneZdrojeCerpano.Tables[0].Rows[0][0];
				}

				// The unassigned drawdown is counted in the overall total and under the other
				// sources, never under VELNEVIO.
				if (c1CerpanoOstatni.Value is decimal)
				{
					c1CerpanoOstatni.Value = (decimal)c1CerpanoOstatni.Value + (decimal)neprirazeneZdrojeCerpano.Tables[0].Rows[0][0];
				}
				else
				{
					c1CerpanoOstatni.Value = (decimal)neprirazeneZdrojeCerpano.Tables[0].Rows[0][0];
				}



			}
			// Applied after rebinding, because nactiKonfiguraci rebuilds the columns of the grid
			// it is given.
			nactiKonfiguraci(this.c1FlexGrid_RememberSupport1, "ConfigVELNEVIOUtvarZdroje2");
		}


		/// <summary>
		/// Sets owner drawing, adds the three cell styles used by the OwnerDrawCell handler, turns
		/// off sorting, hides the first column and sets the row height to 20.
		/// </summary>
		private void zajistiVisualGridu(C1.Win.C1FlexGrid.C1FlexGrid grid)
		{
			grid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			grid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenEditing;
			grid.Styles.Add("lichy").BackColor = Color.White;
			grid.Styles.Add("sudy").BackColor = Color.FromArgb(204, 204, 204);
			grid.Styles.Add("edit").BackColor = Color.LightYellow;

			grid.Styles["lichy"].ForeColor = Color.Black;
			grid.Styles["sudy"].ForeColor = Color.Black;
			grid.Styles["edit"].ForeColor = Color.Black;


			grid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			grid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(c1FGRMS_OsloveniDodavatele_OwnerDrawCell);

			grid.Cols[0].Visible = false;
			grid.Rows.DefaultSize = 20;
		}

		/// <summary>
		/// Editable columns in data rows, except header row 0 and the last row, get the light
		/// yellow "edit" style; other cells alternate by row number, even rows "lichy" (white), odd
		/// rows "sudy" (grey). Example: row 4 is white, row 5 grey.
		/// </summary>
		private void c1FGRMS_OsloveniDodavatele_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
		{
			if (grid.Cols[e.Col].AllowEditing && e.Row != 0 && e.Row != grid.Rows.Count - 1)
			{
				e.Style = grid.Styles["edit"];
			}
			else
			{
				if(e.Row % 2== 0)
				{
					e.Style = grid.Styles["lichy"];
				}
                else
                {
					e.Style = grid.Styles["sudy"];

				}
			}
		}

		/// <summary>
		/// Reads the stored layout XML; each child of the first grid element describes one column.
		/// When at least one is parsed, all columns are removed, the grid is cleared and columns
		/// are rebuilt in XML order. A failed read or empty layout leaves the grid unchanged.
		/// </summary>
		private void nactiKonfiguraci(C1.Win.C1FlexGrid.C1FlexGrid grid, string konfig) {
			Object konf = null;
			System.Collections.ArrayList alSloupce = new System.Collections.ArrayList();
			try
			{
				konf = Konfigurace.VratKonfiguraci(konfig, true);
			}
			catch (Exception)
			{
				konf = null;
			}
			bool jenIndex = false;

			if (konf != null)
			{
				// xmlDocConfig is shared with upravConfig; each call reloads it from the stored
				// text.
				xmlDocConfig.LoadXml(konf.ToString());
				XmlNodeList nl = xmlDocConfig.DocumentElement.GetElementsByTagName("grid");
				if (nl != null && nl.Count > 0)
				{

					SloupecGridu sloupecGridu;
					foreach (XmlElement item in nl.Item(0).ChildNodes)
					{
						sloupecGridu = new SloupecGridu();
						// Each child element must carry name, typ, width, align and AllowEdit, or
						// reading its Value throws.
						sloupecGridu.id = item.Attributes["name"].Value;
						sloupecGridu.DataType = item.Attributes["typ"].Value;
						sloupecGridu.iSirkaSloupce = Convert.ToInt32(item.Attributes["width"].Value);
						sloupecGridu.TextAlign = (C1.Win.C1FlexGrid.TextAlignEnum)Enum.Parse(typeof(C1.Win.C1FlexGrid.TextAlignEnum), item.Attributes["align"].Value);
						sloupecGridu.nazev_sloupce = string.Format(XGrid.GetLocalizedColumnCaption(item.InnerText));
						sloupecGridu.edit = item.Attributes["AllowEdit"].Value;
						if (item.HasAttribute("index"))
						{
							sloupecGridu.index_sloupce = Convert.ToInt32(item.Attributes["index"].Value);
							jenIndex = true;
						}
						if (item.HasAttribute("visible"))
						{
							sloupecGridu.visible = Convert.ToBoolean(item.Attributes["visible"].Value);
						}

						alSloupce.Add(sloupecGridu);
					}
				}

			}
			if (alSloupce.Count > 0)
			{
				grid.Cols.RemoveRange(0, grid.Cols.Count);
				grid.Clear();

				foreach (SloupecGridu sloupec in alSloupce)
				{
					C1.Win.C1FlexGrid.Column col = grid.Cols.Add();
					col.Name = sloupec.id;
					col.Caption = sloupec.nazev_sloupce;
					col.TextAlign = sloupec.TextAlign;
					col.Width = sloupec.iSirkaSloupce;
					col.Visible = sloupec.visible;
					// A type name Type.GetType cannot resolve leaves DataType null.
					col.DataType = Type.GetType(sloupec.DataType);
					if (Type.GetType(sloupec.DataType) == typeof(decimal))
					{
						col.Format = FormatZ;
					}
					if (sloupec.edit == "yes")
					{
						col.AllowEditing = true;
					}
					else
					{
						col.AllowEditing = false;
					}
					col.UserData = sloupec;
				}

				// Moves run in XML order and a later move can shift earlier ones. Example: columns
				// A, B, C with indexes 2, 0, 1: moving A to 2 gives B, C, A; B to 0 and C to 1
				// leave B, C, A.
				if (jenIndex)
				{
					foreach (SloupecGridu sloupec in alSloupce)
					{
						foreach (C1.Win.C1FlexGrid.Column col in grid.Cols)
						{
							if (sloupec.id == col.Name)
							{
								grid.Cols.Move(col.Index, sloupec.index_sloupce);
								break;
							}
						}

					}
				}
			}

		}

		/// <summary>
		/// Full reload on a change of year, then the send date: shown only when the module returns
		/// a date and a control database is set, otherwise the label says the data are not in the
		/// control database.
		/// </summary>
		private void dtpRokPlanRozpis_ValueChanged(object sender, EventArgs e)
		{
			zajistiVisualGridu(grid);
			naplnGridPlan();
			nactiCelkovyTextBoxy();
			MyInit();
			nactiKonfiguraci(grid, "ConfigVELNEVIOUtvarPlanSkutecnost3");
			if(this.dtpRokPlanRozpis.box.Value != null && this.ucAutoLookUpTextBox1.likeTextBox.KodX is int)
            {
				DateTime? posledniOdeslaniVELNEVIORozpisu = this.modulCiselnik.vratDatumPosledniOdeslaniVELNEVIO(this.dtpRokPlanRozpis.Value.Year,(int)this.ucAutoLookUpTextBox1.likeTextBox.KodX);
				if (posledniOdeslaniVELNEVIORozpisu.HasValue && jeKontrolni)
                {
					this.tbDatumOdeslani.Visible = true;
					this.tbDatumOdeslani.Text = posledniOdeslaniVELNEVIORozpisu.Value.ToShortDateString();
					this.lbDatumOdeslani.Text = "Odesláno ke kontrole";
                }
                else
                {
					this.tbDatumOdeslani.Visible = false;
					this.lbDatumOdeslani.Text = "Data nejsou v kontrolní DB";
				}
            }
            else
            {
				this.tbDatumOdeslani.Visible = false;
				this.lbDatumOdeslani.Text = "Data nejsou v kontrolní DB";
			}
		}

		/// <summary>
		/// The last row holds the total written by AfterEdit, so it is never edited directly.
		/// </summary>
		private void c1FGRMS_OsloveniDodavatele_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (e.Row == grid.Rows.Count - 1)
			{
				e.Cancel = true;
			}
			if (!grid.Cols[e.Col].AllowEditing)
			{
				e.Cancel = true;
			}

		}
		/// <summary>
		/// Returns the rows of the first table that have no row with equal values in all columns in
		/// the second, as a new table with the first table's schema; duplicates collapse. Example:
		/// {1,a},{2,b} against {1,a} gives {2,b}. With no difference it returns an empty table with
		/// no columns, so callers check only Rows.Count.
		/// </summary>
		private DataTable getTablesDiff(DataTable dataTable1, DataTable dataTable2)
        {
			var dtDifferent = dataTable1.AsEnumerable().Except(dataTable2.AsEnumerable(), DataRowComparer.Default);
			if (!dtDifferent.Any())
			{
				return new DataTable();
			}

			DataTable dtResult = dtDifferent.CopyToDataTable();
			return dtResult;
		}

        /// <summary>
        /// Validates a plan edit: without decimal released totals the edit is refused with a
        /// message; otherwise the months are summed and checked against the VELNEVIO contracted
        /// total before the total row is written.
        /// </summary>
        private void c1FGRMS_OsloveniDodavatele_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {

            if (!(c1Uvolneno.Value is decimal))
            {

                MessageBox.Show("Nejsou vyplněné zdroje VELNEVIO, nelze rozepisovat.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The editor handler is detached in both branches, so the two-decimal limit stops
                // once editing ends.
                if (grid.Cols[e.Col].Name == "planovano")
                {
                    if (editingBox != null)
                    {
                        editingBox.TextChanged -= new EventHandler(c1FGRMS_OsloveniDodavatele_Update);
                        editingBox = null;
                    }
                }

                return;

            }

            zmenenPlanMesice = true;
            if (grid.Cols[e.Col].Name == "planovano")
            {
                if (editingBox != null)
                {
                    editingBox.TextChanged -= new EventHandler(c1FGRMS_OsloveniDodavatele_Update);
                    editingBox = null;
                }
                DataTable dtGrid = grid.DataSource as DataTable;
                decimal soucetPlanovanych = 0;
                // Starting the counter at 1 skips the last row. Example: with 13 rows, rows 1 to
                // 12 are summed and the total row is not; the value is read by column position 1,
                // not by name.
                int iradekTot = 1;
                foreach(DataRow dr in dtGrid.Rows)
                {
                    if(iradekTot < dtGrid.Rows.Count)
                    {
						soucetPlanovanych += Convert.ToDecimal(dr[1]);
					}
					iradekTot++;
                }
                // The sum of planned months may not exceed the contracted amount of the VELNEVIO
                // sources. Example: with 1 000.00 contracted, months of 600.00 and 500.00 give 1
                // 100.00, and all uncommitted edits are rolled back.
                if (soucetPlanovanych <= (c1ZesmluvnenoVELNEVIO.Value is decimal ? (decimal)c1ZesmluvnenoVELNEVIO.Value : 0))
                {
					dtGrid.Rows[dtGrid.Rows.Count - 1]["planovano"] = soucetPlanovanych;
					// AcceptChanges makes all edits current, so dsGridPlanRef is the only
					// reference uloz_Click can compare the months with.
					dtGrid.AcceptChanges();
				}
                else
                {
					MessageBox.Show("Součet zadaných částek Plánováno VELNEVIO nesmí být vyšší než částka zesmluvněno za zdroje VELNEVIO.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
					dtGrid.RejectChanges();
				}

				// Rounding after accept or reject marks rows modified again; the save compares
				// values, so only real differences are written.
				foreach(DataRow dr in dtGrid.Rows)
                {
					dr["planovano"] = Math.Round(dr["planovano"] is decimal ? (decimal)dr["planovano"] : 0, 2);
				}
				
            }
		}

		/// <summary>
		/// Writes the current width, visibility and position of each grid column back into the
		/// stored layout XML, matched by column name, and saves it.
		/// </summary>
		private void upravConfig(C1.Win.C1FlexGrid.C1FlexGrid grid, string konfig) {

			Object obConfigMesta;
			try
			{
				obConfigMesta = Konfigurace.VratKonfiguraci(konfig, true);
			}
			catch (Exception)
			{
				obConfigMesta = null;
			}


			// Without a stored config nothing is written. Width, visible and index are written
			// back for every matching column, and a missing attribute is added.
			if (obConfigMesta == null)
			{
				return;
			}
			xmlDocConfig.LoadXml(obConfigMesta.ToString());
			XmlNodeList nl = xmlDocConfig.DocumentElement.GetElementsByTagName("grid");
			if (nl != null && nl.Count > 0)
			{
				XmlNode nd = nl.Item(0);
				foreach (C1.Win.C1FlexGrid.Column col in grid.Cols)
				{
					foreach (XmlElement item in nd.ChildNodes)
					{
						if (item.Attributes["name"].Value == col.Name)
						{
							item.SetAttribute("width", col.Width.ToString());
							item.SetAttribute("visible", col.Visible.ToString());
							item.SetAttribute("index", col.Index.ToString());
							break;
						}
					}

				}
				Konfigurace.ZapisKonfiguraci(konfig, xmlDocConfig.OuterXml, false);
			}
		}

        /// <summary>
        /// Asks the budget module for errors on the given builds and releases it; with no rows in
        /// Chyby it returns true. Otherwise it lists each build with errors as a "znacka-nazev"
        /// header and one line per error code, shows the list and returns false.
        /// </summary>
        private bool KontrolaStaveb(DataSet stavbyZaraz)
        {
            DataSet result = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet().VratChybyZakazekProKontrolniDB(stavbyZaraz);
			AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
			MsgTextBox msg = new MsgTextBox();
			string[] texty = new string[10000];
			int counter = 0;
			if (result.Tables["Chyby"].Rows.Count == 0)
            {

				return true;
             }
			
				foreach (DataRow row in result.Tables["Zakazka"].Rows)
				{
					// Errors are matched to a build by kod_zakazky in a filter built from the
					// build's kod.
					DataRow[] rows = result.Tables["Chyby"].Select("kod_zakazky =" + row["kod"]);
					if (rows.Length != 0)
					{
						texty[counter] = row["znacka"].ToString().TrimEnd() + "-" + row["nazev"].ToString().TrimEnd();
						counter++;
						DataRow[] array = rows;
						for (int i = 0; i < array.Length; i++)
						{
							// Codes without a case here, such as 9 or anything above 11, fall to
							// the default text.
							switch (Convert.ToUInt32(array[i]["kod_chyby"]))
							{
								case 1u:
									texty[counter] = "- stavby musí mít vyplněný ISPROFOND";
									break;
								case 2u:
									texty[counter] = "- stavby musí mít vyplněnou značku, unikátně";
									break;
								case 3u:
									texty[counter] = "- oslovení dodavatelé musí mít vyplněné IČ";
									break;
								case 4u:
									texty[counter] = "- smluvní vztahy musí být vázané na dodavatele s vyplněným IČ";
									break;
								case 5u:
									texty[counter] = "- faktury/výzisky musí být vázané na dodavatele s vyplněným IČ";
									break;
								case 6u:
									texty[counter] = "- faktury/výzisky mají pole Zpráva nižší než datum Uhrazeno";
									break;
								case 7u:
									texty[counter] = "- faktury/výzisky musí mít vyplněnou značku, unikátně";
									break;
								case 8u:
									texty[counter] = "- faktury/výzisky musí mít vyplněné pole Zpráva";
									break;
								case 10u:
									texty[counter] = "- ZBV musí mít vyplněnou značku";
									break;
								case 11u:
									texty[counter] = "- stavby musí mít vyplněné ID, unikátně";
									break;
								default:
									texty[counter] = "- neznamá chyba";
									break;
							}
							counter++;
						}
					}
					// A blank separator line follows every build in Zakazka, including builds
					// without errors.
					texty[counter] = "";
					counter++;
				}

				msg.ShowDialog("Stavby nelze odeslat do kontrolní databáze, nejsou splněny všechny podmínky vyplnění povinných polí", texty, true, "Zavřít", true);


			return false;
		}

        /// <summary>
        /// Sends the plan and builds to the control database. Requires an integer code; offers to
        /// save first; needs matching VELNEVIO flags and the same mode in both databases and no
        /// duplicate IDs; then either copies all plan builds or only those missing from the control
        /// database. Any exception shows the failure message.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
			try
			{
				priznakHlaska = false;
				if (this.ucAutoLookUpTextBox1.likeTextBox.KodX is int && this.dtpRokPlanRozpis.box.Value != null)
				{
					this.chybaPrevodSdoA = false;
					// OK saves and continues; Cancel stops the send.
					if (this.zmenenPlanMesice || this.zdrojeGridChanged || 
						(getTablesDiff(this.xGrid.DataSet.Tables[0], this.referStavby.Tables[0]).Rows.Count > 0 && this.priznakUzivatelGridStavby))
                    {
						if (MessageBox.Show("Byly provedeny změny. Před odesláním do kontrolním DB je nutné uložit změny. Uložit?", "Uložit?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
						{
							this.uloz_Click(sender, e);
						}
						else
						{
							return;
						}
						this.priznakUzivatelGridStavby = false;
					}

                    #region
					
					DataSet casSynchronizaceProVerzi = this.modulCiselnik.VratTypFiremStavajiciAKontrolniDB();
					// Column 0 of each table is the database mode; the two must be equal, and 2277
					// names 0 as Dodavatel, 1 as Investor and any other value as Projektant.
					int db1 = Convert.ToInt32(casSynchronizaceProVerzi.Tables[0].Rows[0][0]);
					int db2 = Convert.ToInt32(casSynchronizaceProVerzi.Tables[1].Rows[0][0]);
					// The first table describes the source database and the second the control
					// database. Column 0 is the mode and column 1 the VELNEVIO flag. When the source
					// has VELNEVIO on, the control database must have it too.
					bool db1PrenesVELNEVIO = casSynchronizaceProVerzi.Tables[0].Rows[0][1] != DBNull.Value && casSynchronizaceProVerzi.Tables[0].Rows[0][1] != null ? (bool)casSynchronizaceProVerzi.Tables[0].Rows[0][1] : false;
					bool db2PrenesVELNEVIO = casSynchronizaceProVerzi.Tables[1].Rows[0][1] != DBNull.Value && casSynchronizaceProVerzi.Tables[1].Rows[0][1] != null ? (bool)casSynchronizaceProVerzi.Tables[1].Rows[0][1] : false;
					if (db1PrenesVELNEVIO)
					{
						if (!db2PrenesVELNEVIO)
						{
							MessageBox.Show("Kontolní databáze nemá spuštěné parametry VELNEVIO. Přenos do kontrolní databáze není možný.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
					if (db1 == db2)
                    {
						foreach(DataRow dr in this.xGrid.DataSet.Tables[0].Rows)
                        {
                            // The IDs are compared as trimmed text. Any ID that occurs more than
                            // once blocks the send.
                            if (this.xGrid.DataSet.Tables[0].AsEnumerable().Count(r => r["Q3_evid_cis"].ToString().Trim() == dr["Q3_evid_cis"].ToString().Trim()) > 1)
                            {
								MessageBox.Show("Plán nelze odeslat do kontrolní databáze, ve výběru jsou stavby s duplicitním ID", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
							}
						}
						// The date box is visible only when an earlier send date exists, so this
						// picks the text for a first send, and the else branch the text for
						// replacing an earlier one.
						if (!tbDatumOdeslani.Visible)
                        {
							using (MessageWindow msg = new MessageWindow())
							{
								msg.Dotaz = "Touto akcí budou naplánovaná data zaslána do kontrolní databáze\nPřejete si pokračovat?";
								msg.ShowDialog();
								if (msg.ResultPrenos == false)
								{
									return;
								}
								else
								{
									// ResultPrenos false stops; ResultPrepis true sends every
									// build in the year's plan, otherwise only builds
									// VratStavbyCoNejsouVkontrolniDB returns are offered.
									if (msg.ResultPrepis == true)
									{
										if (this.ucAutoLookUpTextBox1.likeTextBox.KodX != null)
										{
											int isprofond = (int)ucAutoLookUpTextBox1.likeTextBox.KodX;
											int rok = this.dtpRokPlanRozpis.Value.Year;
											stavbyZaraz = this.modulCiselnik.ProvedPrikazVracejiciData("SELECT k_zakazka FROM r_zakazky_zarad_plan_utvar WHERE k_isprofond = " + isprofond + " AND rok = " + rok);

											// The CallContext data under "ASPE" is read on the UI
											// thread and handed to ObecnyThread, which passes it
											// to PrevodStavebDoKontrolniDBThread to set on the
											// worker.
											object logData = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
											// Reset before starting, so the polling loop does not
											// stop at once.
											this.th_end = false;
											AspeClient.SdileneCtrls.PS.ObecnyThread obecnyThread = new SdileneCtrls.PS.ObecnyThread(logData);
											obecnyThread.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.PrevodStavebDoKontrolniDBThread);
											obecnyThread.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(this.PrevodStavebDoKontrolniDBHotovo);
											// One thread copies, a pool thread runs the polling
											// loop, and the modal progress window blocks here
											// until that loop calls End.
											System.Threading.Thread zpracuj = new System.Threading.Thread(new System.Threading.ThreadStart(obecnyThread.Starter));
											zpracuj.Start();
											SdileneCtrls.Progress.ProgressWindow pw = new SdileneCtrls.Progress.ProgressWindow();
											this.hlaska_progressu = "Probíhá převod staveb do kontrolní databáze ..";
											pw.InfiniteMode = true;
											System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.DoSomeWorkPrevodStavebDoKontrolniDB), pw);

											pw.ShowDialog(this);
											// Reloading shows the new send date; the count in the
											// message is the number of ticked Q3_zaraz rows in the
											// reloaded list.
											this.dtpRokPlanRozpis_ValueChanged(null, null);
											if (!this.chybaPrevodSdoA)
											{
												MessageBox.Show("Data byla odeslána do kontrolní databáze.\nPočet odeslaných staveb: " + xGrid.DataSet.Tables[0].Select("Q3_zaraz = 1").Length.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
											}
											else
											{
												MessageBox.Show("Data nebyla korektně odeslána do kontrolní databáze.\nPočet odeslaných staveb: 0", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
											}
										}
									}
									else
									{
										int isprofond = (int)ucAutoLookUpTextBox1.likeTextBox.KodX;
										int rok = this.dtpRokPlanRozpis.Value.Year;
										stavbyZaraz = this.modulCiselnik.VratStavbyCoNejsouVkontrolniDB(rok, isprofond);
										if (stavbyZaraz.Tables[0].Rows.Count > 0)
										{
											// The list is shown in frmSelectStavby; the copy
											// starts only when the form reports ResultOK.
											frmSelectStavby fsS = new frmSelectStavby(stavbyZaraz);
											fsS.ShowDialog();
											fsS.ZmenNazvySloupcProStavbyKontrolni();
											if (fsS.ResultOK)
											{
												object logData = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
												this.th_end = false;
												AspeClient.SdileneCtrls.PS.ObecnyThread obecnyThread = new SdileneCtrls.PS.ObecnyThread(logData);
												obecnyThread.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.PrevodStavebDoKontrolniDBThread);
												obecnyThread.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(this.PrevodStavebDoKontrolniDBHotovo);
												System.Threading.Thread zpracuj = new System.Threading.Thread(new System.Threading.ThreadStart(obecnyThread.Starter));
												zpracuj.Start();
												SdileneCtrls.Progress.ProgressWindow pw = new SdileneCtrls.Progress.ProgressWindow();
												this.hlaska_progressu = "Probíhá převod staveb do kontrolní databáze ..";
												pw.InfiniteMode = true;
												System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.DoSomeWorkPrevodStavebDoKontrolniDB), pw);

												pw.ShowDialog(this);
												this.dtpRokPlanRozpis_ValueChanged(null, null);
												if (!this.chybaPrevodSdoA)
												{
													MessageBox.Show("Data byla odeslána do kontrolní databáze.\nPočet odeslaných staveb: " + xGrid.DataSet.Tables[0].Select("Q3_zaraz = 1").Length.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
												}
												else
												{
													MessageBox.Show("Data nebyla korektně odeslána do kontrolní databáze.\nPočet odeslaných staveb: 0", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
												}
											}
										}
										else
										{
											// No build is missing from the control database, so
											// only the send date and the plan are written,
											// directly on this thread.
											isprofond = (int)ucAutoLookUpTextBox1.likeTextBox.KodX;
											rok = this.dtpRokPlanRozpis.Value.Year;
											this.modulCiselnik.zapisDatumPlanuProKDB(rok, isprofond);
											this.modulCiselnik.PrevedVELNEVIOPlanDoKontrolniDB(rok, isprofond);
											this.dtpRokPlanRozpis_ValueChanged(null, null);
											MessageBox.Show("Data byla odeslána do kontrolní databáze.\nPočet odeslaných staveb: " + xGrid.DataSet.Tables[0].Select("Q3_zaraz = 1").Length.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);

										}
									}
								}
							}
						}
						else
                        {
							using (MessageWindow msg = new MessageWindow())
							{
								// Same flow as the first-send branch; only the question mentions
								// replacing the existing breakdown.
								msg.Dotaz = "Touto akcí budou naplánovaná data zaslána do kontrolní databáze. Stávající rozpis v kontrolní databázi bude nahrazen aktuálním.\nPřejete si pokračovat?";
								msg.ShowDialog();
								if (msg.ResultPrenos == false)
								{
									return;
								}
								else
								{
									if (msg.ResultPrepis == true)
									{
										if (this.ucAutoLookUpTextBox1.likeTextBox.KodX != null)
										{
											int isprofond = (int)ucAutoLookUpTextBox1.likeTextBox.KodX;
											int rok = this.dtpRokPlanRozpis.Value.Year;
											stavbyZaraz = this.modulCiselnik.ProvedPrikazVracejiciData("SELECT k_zakazka FROM r_zakazky_zarad_plan_utvar WHERE k_isprofond = " + isprofond + " AND rok = " + rok);
											object logData = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
											this.th_end = false;
											AspeClient.SdileneCtrls.PS.ObecnyThread obecnyThread = new SdileneCtrls.PS.ObecnyThread(logData);
											obecnyThread.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.PrevodStavebDoKontrolniDBThread);
											obecnyThread.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(this.PrevodStavebDoKontrolniDBHotovo);
											System.Threading.Thread zpracuj = new System.Threading.Thread(new System.Threading.ThreadStart(obecnyThread.Starter));
											zpracuj.Start();
											SdileneCtrls.Progress.ProgressWindow pw = new SdileneCtrls.Progress.ProgressWindow();
											this.hlaska_progressu = "Probíhá převod staveb do kontrolní databáze ..";
											pw.InfiniteMode = true;
											System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.DoSomeWorkPrevodStavebDoKontrolniDB), pw);

											pw.ShowDialog(this);
											this.dtpRokPlanRozpis_ValueChanged(null, null);
											if (!this.chybaPrevodSdoA)
											{
												MessageBox.Show("Data byla odeslána do kontrolní databáze.\nPočet odeslaných staveb: " + xGrid.DataSet.Tables[0].Select("Q3_zaraz = 1").Length.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
											}
											else
											{
												MessageBox.Show("Data nebyla korektně odeslána do kontrolní databáze.\nPočet odeslaných staveb: 0", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
											}
										}
									}
									else
									{
										int isprofond = (int)ucAutoLookUpTextBox1.likeTextBox.KodX;
										int rok = this.dtpRokPlanRozpis.Value.Year;
										stavbyZaraz = this.modulCiselnik.VratStavbyCoNejsouVkontrolniDB(rok, isprofond);
										if (stavbyZaraz.Tables[0].Rows.Count > 0)
										{
											frmSelectStavby fsS = new frmSelectStavby(stavbyZaraz);
											fsS.ZmenNazvySloupcProStavbyKontrolni();
											fsS.ShowDialog();
											if (fsS.ResultOK)
											{
												object logData = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
												this.th_end = false;
												AspeClient.SdileneCtrls.PS.ObecnyThread obecnyThread = new SdileneCtrls.PS.ObecnyThread(logData);
												obecnyThread.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.PrevodStavebDoKontrolniDBThread);
												obecnyThread.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(this.PrevodStavebDoKontrolniDBHotovo);
												System.Threading.Thread zpracuj = new System.Threading.Thread(new System.Threading.ThreadStart(obecnyThread.Starter));
												zpracuj.Start();
												SdileneCtrls.Progress.ProgressWindow pw = new SdileneCtrls.Progress.ProgressWindow();
												this.hlaska_progressu = "Probíhá převod staveb do kontrolní databáze ..";
												pw.InfiniteMode = true;
												System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.DoSomeWorkPrevodStavebDoKontrolniDB), pw);

												pw.ShowDialog(this);
												this.dtpRokPlanRozpis_ValueChanged(null, null);
												if (!this.chybaPrevodSdoA)
												{
													MessageBox.Show("Data byla odeslána do kontrolní databáze.\nPočet odeslaných staveb: " + xGrid.DataSet.Tables[0].Select("Q3_zaraz = 1").Length.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
												}
												else
												{
													MessageBox.Show("Data nebyla korektně odeslána do kontrolní databáze.\nPočet odeslaných staveb: 0", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
												}
											}
										}
										else
										{
											isprofond = (int)ucAutoLookUpTextBox1.likeTextBox.KodX;
											rok = this.dtpRokPlanRozpis.Value.Year;
											this.modulCiselnik.zapisDatumPlanuProKDB(rok, isprofond);
											this.modulCiselnik.PrevedVELNEVIOPlanDoKontrolniDB(rok, isprofond);
											this.dtpRokPlanRozpis_ValueChanged(null, null);
											MessageBox.Show("Data byla odeslána do kontrolní databáze.\nPočet odeslaných staveb: " + xGrid.DataSet.Tables[0].Select("Q3_zaraz = 1").Length.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);

										}
									}
								}
							}
						}


					}
					else
					{

						// The message names both modes so the user can see which database differs.
						MessageBox.Show("Akci nelze provést, zdrojová a cílová databáze nejsou ve stejném režimu." + "\n" + "Zdrojová databáze: režim " + (db1 == 0 ? "Dodavatel" : db1 == 1 ? "Investor" : "Projektant") + "\n" + "Cílová databáze: režim " + (db2 == 0 ? "Dodavatel" : db2 == 1 ? "Investor" : "Projektant"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					#endregion
				}
				else
				{
					MessageBox.Show("Nelze odeslat data do kontrolní databáze, nejsou vyplněny všechny údaje", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				priznakHlaska = false;
			}
            catch (Exception)
            {
				// Any exception in the whole flow ends with the zero-builds failure message.
				MessageBox.Show("Data nebyla korektně odeslána do kontrolní databáze.\nPočet odeslaných staveb: 0", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
        }


        #region [Logika k prenosu ]

        /// <summary>
        /// Runs on the copy thread: sets the logging context received from the UI thread, then
        /// copies.
        /// </summary>
        private void PrevodStavebDoKontrolniDBThread(object context, object status)
        {
			this.th_end = false;
			System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
			this.PrevodStavebDoKontrolniDB();
		}

        /// <summary>
        /// Copies each build key from column 0, then writes the plan date and the plan; an error in
        /// one build only sets chybaPrevodSdoA and the loop continues.
        /// </summary>
        private void PrevodStavebDoKontrolniDB()
        {
			
			foreach (DataRow row in stavbyZaraz.Tables[0].Rows)
			{
				PrevodSdoA((int)row[0]);
				
			}
			int isprofond = (int)ucAutoLookUpTextBox1.likeTextBox.KodX;
			int rok = dtpRokPlanRozpis.Value.Year;
			modulCiselnik.zapisDatumPlanuProKDB(rok, isprofond);
			modulCiselnik.PrevedVELNEVIOPlanDoKontrolniDB(rok, isprofond);
		}

		private void PrevodStavebDoKontrolniDBHotovo(object status)
		{
			// Completion callback; setting th_end ends the polling loop and so closes the progress
			// window.
			th_end = true;
		}
		
		/// <summary>
		/// Every 500 ms it refreshes the progress text and stops on abort or when th_end is set;
		/// End is called in finally, so the modal window closes even after an exception.
		/// </summary>
		private void DoSomeWorkPrevodStavebDoKontrolniDB(object status)
		{
			
			IProgressCallback progress = status as IProgressCallback;
			try
			{
				progress.Begin();
				for (; ; )
				{
					progress.SetText(this.hlaska_progressu);

					if (progress.IsAborting)
						break;
					if(th_end)
					{
						break;
					}

					System.Threading.Thread.Sleep(500);
				}
			}
			catch
			{
			}
			finally
			{
				if (progress != null) progress.End();
			}
		}

		#region [ prenos staveb]

		/// <summary>
		/// Copies one build with KopirujDoKontrolniDB; only when the result has none of the three
		/// error tables does it log in to the control database manager, run the post-copy update
		/// and end the session. Error tables or any exception set chybaPrevodSdoA.
		/// </summary>
		private void PrevodSdoA(int k_zak)
		{
			try
			{
				AspeServer.Interface.ImodulRozpocet modulRozpocet = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();

				DataSet dsOut = null;
				dsOut = modulRozpocet.KopirujDoKontrolniDB(k_zak, null, true);
				
				List<string> vypsane = new List<string>();

				if(!dsOut.Tables.Contains("Chyby") && !dsOut.Tables.Contains("ChybyZaznam") && !dsOut.Tables.Contains("ChybyKopie"))
                {
					//Prenos table kontrolni databaze
					ImodulSpravce modulSpravce = null;
					try
					{
						modulSpravce = AspeClient.Tools.SdileneObjekty.AspeServer.VratAspeServerSpravceKeKontrole();
					}
					catch (Exception ex)
					{
						// A failed login shows the reason and skips the update; it does not set
						// chybaPrevodSdoA.
						MessageBox.Show(StringResource.GetString("strNejdeSePrihlasitDoKontrolniDB") + ex.Message, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					if (modulSpravce != null)
					{
						modulRozpocet.ProvedAktualizaciVKontrolniDBPoKopirovani(dsOut);


						AspeClient.Tools.SdileneObjekty.AspeServer.UkonciAspeServerSpravceArchiv();
						modulSpravce = null;

					}
				}

				
				
				
				if (dsOut != null && dsOut.Tables.Count > 0)
				{
					if (dsOut.Tables.Contains("Chyby") || dsOut.Tables.Contains("ChybyKopie") || dsOut.Tables.Contains("ChybyZaznam"))
					{
						int err_id;
						if (dsOut.Tables["Chyby"] != null)
						{
							vypsane.Add(StringResource.GetString("strKopieDoArchChyba1"));
							foreach (DataRow Row in dsOut.Tables["Chyby"].Rows)
							{
								
								// An err_id that does not parse gives 0, which falls to the
								// default branch and uses err_txt.
								int.TryParse(Row["err_id"].ToString(), out err_id);
								switch (err_id)
								{
									case 1:
										vypsane.Add(StringResource.GetString("strExistCisBezID"));
										break;
									case 2:
										vypsane.Add(StringResource.GetString("strExistCisBezZaznam"));
										break;
									default:
										vypsane.Add(Row["err_txt"].ToString() + Environment.NewLine);
										break;
								}
							}
						}

						if (dsOut.Tables.Contains("ChybyZaznam") && dsOut.Tables["ChybyZaznam"] != null)
						{
							vypsane.Add(StringResource.GetString("strKopieDoArchChyba1"));
							foreach (DataRow Row in dsOut.Tables["ChybyZaznam"].Rows)
							{
								vypsane.Add(string.Format(StringResource.GetString("strVypisCisNenalezen"), Row["tabulka"].ToString().Trim(), Row["sloupec"].ToString().Trim(), Row["hodnota"].ToString().Trim()));
							}
						}
						if (dsOut.Tables.Contains("ChybyKopie") && dsOut.Tables["ChybyKopie"] != null)
						{
							vypsane.Add(StringResource.GetString("strKopieDoArchChyba1"));

							foreach (DataRow Row in dsOut.Tables["ChybyKopie"].Rows)
							{
								vypsane.Add(Row["err_txt"].ToString().Trim());
							}
						}

						if (dsOut.Tables.Contains("Chyby") || dsOut.Tables.Contains("ChybyKopie") || dsOut.Tables.Contains("ChybyZaznam"))
						{
							chybaPrevodSdoA = true;
						}
					}


				}

			}
			catch (Exception)
			{
				chybaPrevodSdoA = true;
			}
			
		}

       
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Any column resize or drag in the plan grid saves its layout at once.
        /// </summary>
        private void c1FGRMS_OsloveniDodavatele_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
			upravConfig(grid, "ConfigVELNEVIOUtvarPlanSkutecnost3");
		}

		private void c1FGRMS_OsloveniDodavatele_AfterDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
			upravConfig(grid, "ConfigVELNEVIOUtvarPlanSkutecnost3");
		}

		/// <summary>
		/// Reacts to a new lookup code like a change of year, and also enables xGrid only for an
		/// integer code before refreshing the send date label.
		/// </summary>
		private void ucAutoLookUpTextBox1_OnKodXChanged_1(object zdroj)
		{
			naplnGridPlan();
			nactiCelkovyTextBoxy();
			MyInit();
			if(xGrid != null)
            {
                if (!(this.ucAutoLookUpTextBox1.likeTextBox.KodX is int))
                {
					xGrid.Enabled = false;
				}
                else
                {
					xGrid.Enabled = true;
				}
            }
			nactiKonfiguraci(grid, "ConfigVELNEVIOUtvarPlanSkutecnost3");
			if (modulCiselnik != null)
			{
				if (this.dtpRokPlanRozpis.box.Value != null && this.ucAutoLookUpTextBox1.likeTextBox.KodX is int)
				{
					DateTime? posledniOdeslaniVELNEVIORozpisu = this.modulCiselnik.vratDatumPosledniOdeslaniVELNEVIO(this.dtpRokPlanRozpis.Value.Year, (int)this.ucAutoLookUpTextBox1.likeTextBox.KodX);
					if (posledniOdeslaniVELNEVIORozpisu.HasValue && jeKontrolni)
					{
						this.tbDatumOdeslani.Visible = true;
						this.tbDatumOdeslani.Text = posledniOdeslaniVELNEVIORozpisu.Value.ToShortDateString();
						this.lbDatumOdeslani.Text = "Odesláno ke kontrole";
					}
					else
					{
						this.tbDatumOdeslani.Visible = false;
						this.lbDatumOdeslani.Text = "Data nejsou v kontrolní DB";
					}
				}
				else
				{
					this.tbDatumOdeslani.Visible = false;
					this.lbDatumOdeslani.Text = "Data nejsou v kontrolní DB";
				}
			}
		}

        /// <summary>
        /// Tells the user why the plan grid cannot be edited while it is disabled.
        /// </summary>
        private void c1FGRMS_OsloveniDodavatele_Click(object sender, EventArgs e)
        {
            if (!grid.Enabled)
            {
				MessageBox.Show("Nelze zadávat, není vybrán ISPROFOND.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Bound to VisibleChanged, so it runs on both show and hide; priznakHlaska being cleared
        /// on closing keeps the warning from appearing then.
        /// </summary>
        private void frmSFDIutvar2_Shown(object sender, EventArgs e)
        {
            if (!(this.ucAutoLookUpTextBox1.likeTextBox.KodX is int) && priznakHlaska)
            {
				MessageBox.Show("Není vybrán ISPROFOND, nelze editovat", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
				if(xGrid != null)
                {
					xGrid.Enabled = false;
				}
				
            }

		}

        private void button4_Click(object sender, EventArgs e)
        {
			int radku = getTablesDiff(xGrid.DataSet.Tables[0], referStavby.Tables[0]).Rows.Count;
		}

        /// <summary>
        /// Validates an edit of a source row, reverts a value that breaks the rules and recomputes
        /// the totals. Example with cerpano 200 and zesmluvneno 1000: released 150 is reverted
        /// (below 200), 1200 is reverted (above 1000), and 800 is kept and rounded.
        /// </summary>
        private void c1FlexGrid_RememberSupport1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
			// The edited row is found in castkyCelkem by k_zdroj rather than by grid row number.
			int k_zdroj = (int)c1FlexGrid_RememberSupport1[e.Row, "k_zdroj"];
			int i = 0;
            foreach (DataRow dr in castkyCelkem.Tables[0].Rows)
            {
                if ((int)dr["k_zdroj"] == k_zdroj)
                {
					break;
                }
				i++;
            }
			if (editingBox != null)
			{
				editingBox.TextChanged -= new EventHandler(c1FlexGrid_RememberSupport1_Update);
				editingBox = null;
			}

			if (c1FlexGrid_RememberSupport1.Cols[e.Col].Name == "cena_DPH")
            {
				// The copy has its changes rejected, so it holds the values as loaded. Only the
				// edited row is compared with it, and an edit of it is found as Rows[0] of the
				// difference.
				DataSet dsCopy = this.castkyCelkem.Copy();
				dsCopy.RejectChanges();
				DataTable dtDiffrentRowsPlan = getTablesDiff(new[] { this.castkyCelkem.Tables[0].Rows[i] }.CopyToDataTable(), dsCopy.Tables[0]);
				// No difference means the value typed equals the stored one. The cell is only
				// rounded to two decimals; the totals are recomputed only after earlier edits.
				if(dtDiffrentRowsPlan.Rows.Count == 0)
                {
					castkyCelkem.Tables[0].Rows[i]["cena_DPH"] = Math.Round(castkyCelkem.Tables[0].Rows[i]["cena_DPH"] is decimal ? (decimal)castkyCelkem.Tables[0].Rows[i]["cena_DPH"] : 0, 2);
					if (!zdrojeGridChanged)
						return;
				}
				else
                {
                    if ((dtDiffrentRowsPlan.Rows[0]["cena_DPH"] is decimal ? (decimal)dtDiffrentRowsPlan.Rows[0]["cena_DPH"] : 0) < (dtDiffrentRowsPlan.Rows[0]["cerpano"] is decimal ? (decimal)dtDiffrentRowsPlan.Rows[0]["cerpano"] : 0))
                    {
						MessageBox.Show("Částka uvolněno nesmí být nižší, než čerpáno.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
						DataRow dr = dsCopy.Tables[0].Rows[i];
						castkyCelkem.Tables[0].Rows[i]["cena_DPH"] = Math.Round(dr["cena_DPH"] is decimal ? (decimal)dr["cena_DPH"] : 0, 2);
						// After the revert, without earlier edits it returns and the flag stays
						// false; after earlier edits it falls through and recomputes with the
						// restored value.
						if (!zdrojeGridChanged)
							return;
					}
                    else
                    {
                        if ((dtDiffrentRowsPlan.Rows[0]["cena_DPH"] is decimal ? (decimal)dtDiffrentRowsPlan.Rows[0]["cena_DPH"] : 0) > (dtDiffrentRowsPlan.Rows[0]["zesmluvneno"] is decimal ? (decimal)dtDiffrentRowsPlan.Rows[0]["zesmluvneno"] : 0))
                        {
							MessageBox.Show("Částka uvolněno nesmí být vyšší, než částka zesmluvněno.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
							DataRow dr = dsCopy.Tables[0].Rows[i];
							castkyCelkem.Tables[0].Rows[i]["cena_DPH"] = Math.Round(dr["cena_DPH"] is decimal ? (decimal)dr["cena_DPH"] : 0, 2);
							if (!zdrojeGridChanged)
								return;
						}
                        else
                        {
							castkyCelkem.Tables[0].Rows[i]["cena_DPH"] = Math.Round(castkyCelkem.Tables[0].Rows[i]["cena_DPH"] is decimal ? (decimal)castkyCelkem.Tables[0].Rows[i]["cena_DPH"] : 0, 2);
						}

					}

						
				}

				
			}
			// Contracted may not drop below released. Example: released 500, contracted lowered to
			// 400 is reverted to its loaded value.
			if (c1FlexGrid_RememberSupport1.Cols[e.Col].Name == "zesmluvneno")
			{
				DataSet dsCopy = this.castkyCelkem.Copy();
				dsCopy.RejectChanges();
				DataTable dtDiffrentRowsPlan = getTablesDiff(new[] { this.castkyCelkem.Tables[0].Rows[i] }.CopyToDataTable(), dsCopy.Tables[0]);
				if (dtDiffrentRowsPlan.Rows.Count == 0)
				{
					castkyCelkem.Tables[0].Rows[i]["zesmluvneno"] = Math.Round(castkyCelkem.Tables[0].Rows[i]["zesmluvneno"] is decimal ? (decimal)castkyCelkem.Tables[0].Rows[i]["zesmluvneno"] : 0, 2);
					if (!zdrojeGridChanged)
						return;
				}
				else
				{
                    if ((dtDiffrentRowsPlan.Rows[0]["cena_DPH"] is decimal ? (decimal)dtDiffrentRowsPlan.Rows[0]["cena_DPH"] : 0) > (dtDiffrentRowsPlan.Rows[0]["zesmluvneno"] is decimal ? (decimal)dtDiffrentRowsPlan.Rows[0]["zesmluvneno"] : 0))
                    {
						MessageBox.Show("Částka uvolněno nesmí být vyšší, než částka zesmluvněno.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
						DataRow dr = dsCopy.Tables[0].Rows[i];
						castkyCelkem.Tables[0].Rows[i]["zesmluvneno"] = Math.Round(dr["zesmluvneno"] is decimal ? (decimal)dr["zesmluvneno"] : 0, 2);
						if (!zdrojeGridChanged)
							return;
					}
                    else
                    {
						castkyCelkem.Tables[0].Rows[i]["zesmluvneno"] = Math.Round(castkyCelkem.Tables[0].Rows[i]["zesmluvneno"] is decimal ? (decimal)castkyCelkem.Tables[0].Rows[i]["zesmluvneno"] : 0, 2);
					}

				}
			}
			// The totals below repeat the sums of nactiCelkovyTextBoxy; the unassigned drawdown is
			// reused as loaded and is not queried again.
			zdrojeGridChanged = true;
			c1Uvolneno.Value = castkyCelkem.Tables[0].Compute("SUM(cena_DPH)", "");
			c1Zesmluvneno.Value = castkyCelkem.Tables[0].Compute("SUM(zesmluvneno)", "");
			c1Cerpano.Value = castkyCelkem.Tables[0].Compute("SUM(cerpano)", "");

			if (c1Uvolneno.Value == null || c1Uvolneno.Value == DBNull.Value)
			{
				c1Uvolneno.Value = 0M;
			}
			if (c1Zesmluvneno.Value == null || c1Zesmluvneno.Value == DBNull.Value)
			{
				c1Zesmluvneno.Value = 0M;
			}
			if (c1Cerpano.Value == null || c1Cerpano.Value == DBNull.Value)
			{
				c1Cerpano.Value = 0M;
			}

			if (castkyCelkem.Tables[0].Select("velnevio = 1").Length > 0)
			{
				c1UvolnenoVELNEVIO.Value = castkyCelkem.Tables[0].Select("velnevio = 1").CopyToDataTable().Compute("SUM(cena_DPH)", "");
				c1ZesmluvnenoVELNEVIO.Value = castkyCelkem.Tables[0].Select("velnevio = 1").CopyToDataTable().Compute("SUM(zesmluvneno)", "");
				c1CerpanoVELNEVIO.Value = castkyCelkem.Tables[0].Select("velnevio = 1").CopyToDataTable().Compute("SUM(cerpano)", "");
			}
			else
			{
				c1UvolnenoVELNEVIO.Value = 0M;
				c1ZesmluvnenoVELNEVIO.Value = 0M;
				c1CerpanoVELNEVIO.Value = 0M;
			}
			if (castkyCelkem.Tables[0].Select("velnevio = 0").Length > 0)
			{
				c1UvolnenoOstatni.Value = castkyCelkem.Tables[0].Select("velnevio = 0").CopyToDataTable().Compute("SUM(cena_DPH)", "");
				c1ZesmluvnenoOstatni.Value = castkyCelkem.Tables[0].Select("velnevio = 0").CopyToDataTable().Compute("SUM(zesmluvneno)", "");
				c1CerpanoOstatni.Value = castkyCelkem.Tables[0].Select("velnevio = 0").CopyToDataTable().Compute("SUM(cerpano)", "");
			}
			else
			{
				c1UvolnenoOstatni.Value = 0M;
				c1ZesmluvnenoOstatni.Value = 0M;
				c1CerpanoOstatni.Value = 0M;
			}
			if (c1Cerpano.Value is decimal)
			{
				c1Cerpano.Value = (decimal)c1Cerpano.Value + (decimal)neprirazeneZdrojeCerpano.Tables[0].Rows[0][0];
			}
			else
			{
				c1Cerpano.Value = (decimal)neprirazeneZdrojeCerpano.Tables[0].Rows[0][0];
			}

			if (c1CerpanoOstatni.Value is decimal)
			{
				c1CerpanoOstatni.Value = (decimal)c1CerpanoOstatni.Value + (decimal)neprirazeneZdrojeCerpano.Tables[0].Rows[0][0];
			}
			else
			{
				c1CerpanoOstatni.Value = (decimal)neprirazeneZdrojeCerpano.Tables[0].Rows[0][0];
			}

		}

        private void c1FlexGrid_RememberSupport1_AfterDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
			upravConfig(c1FlexGrid_RememberSupport1, "ConfigVELNEVIOUtvarZdroje2");
		}

        private void c1FlexGrid_RememberSupport1_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
			upravConfig(c1FlexGrid_RememberSupport1, "ConfigVELNEVIOUtvarZdroje2");
		}

        /// <summary>
        /// Only the two money columns get the two-decimal limit while typing.
        /// </summary>
        private void c1FlexGrid_RememberSupport1_SetupEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
			if(c1FlexGrid_RememberSupport1.Cols[e.Col].Name == "zesmluvneno" || c1FlexGrid_RememberSupport1.Cols[e.Col].Name == "cena_DPH")
            {
				editingBox = c1FlexGrid_RememberSupport1.Editor as TextBox;
				editingBox.TextChanged += new EventHandler(c1FlexGrid_RememberSupport1_Update);
			}
		}

        /// <summary>
        /// Keeps at most two digits after the first separator, checking a comma before a dot: when
        /// the text from the separator on is longer than three characters, the last character is
        /// removed and the caret restored. Example: "12,345" becomes "12,34"; typing 9 after the
        /// comma of "12,34" gives "12,934", trimmed to "12,93". Setting Text raises TextChanged
        /// again, which stops once two digits remain.
        /// </summary>
        private void c1FlexGrid_RememberSupport1_Update(object sender, EventArgs e)
        {

			if (editingBox != null)
            {
				if (editingBox.Text.Contains(",") || editingBox.Text.Contains("."))
                {
					if (editingBox.Text.Contains(",") ? editingBox.Text.Substring(editingBox.Text.IndexOf(',')).Length > 3 : editingBox.Text.Substring(editingBox.Text.IndexOf('.')).Length > 3)
					{
						int selektSituace = editingBox.SelectionStart;
						editingBox.Text = editingBox.Text.Substring(0, editingBox.Text.Length - 1);
						editingBox.SelectionStart = selektSituace;
					}

				}

			}
		}

        private void c1FGRMS_OsloveniDodavatele_SetupEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
			if (grid.Cols[e.Col].Name == "planovano")
			{
				editingBox = grid.Editor as TextBox;
				editingBox.TextChanged += new EventHandler(c1FGRMS_OsloveniDodavatele_Update);
			}
		}

        /// <summary>
        /// Same two-decimal limit as c1FlexGrid_RememberSupport1_Update, applied to the planovano
        /// editor of the plan grid.
        /// </summary>
        private void c1FGRMS_OsloveniDodavatele_Update(object sender, EventArgs e)
        {
			if (editingBox != null)
			{
				if (editingBox.Text.Contains(",") || editingBox.Text.Contains("."))
				{
					if (editingBox.Text.Contains(",") ? editingBox.Text.Substring(editingBox.Text.IndexOf(',')).Length > 3 : editingBox.Text.Substring(editingBox.Text.IndexOf('.')).Length > 3)
					{
						int selektSituace = editingBox.SelectionStart;
						editingBox.Text = editingBox.Text.Substring(0, editingBox.Text.Length - 1);
						editingBox.SelectionStart = selektSituace;
					}

				}

			}
		}

        /// <summary>
        /// Ticks rows in table order, unticking a row again when an already ticked row of another
        /// variant has the same trimmed Q3_evid_cis, so the first row per ID stays ticked. Example:
        /// R1 (variant 1, "A") stays ticked; R2 (variant 2, "A") is ticked, then unticked.
        /// </summary>
        private void bVse_Click(object sender, EventArgs e)
        {
            foreach(DataRow dr in xGrid.DataSet.Tables[0].Rows)
            {
				dr["Q3_zaraz"] = true;
					foreach (DataRow item in xGrid.DataSet.Tables[0].Rows)
					{
						if (item["Q3_zaraz"] != null ? (bool)item["Q3_zaraz"] : false)
						{
							if (((item["Q3_k_var"] != null ? item["Q3_k_var"].ToString().Trim() : "")) != (dr["Q3_k_var"] != null ? dr["Q3_k_var"].ToString().Trim() : ""))
							{
								if (((item["Q3_evid_cis"] != null ? item["Q3_evid_cis"].ToString().Trim() : "")) == (dr["Q3_evid_cis"] != null ? dr["Q3_evid_cis"].ToString().Trim() : ""))
								{
									dr["Q3_zaraz"] = false;
									break;
								}
							}
						}
					}
			}
			// AcceptChanges touches only the list's own table; referStavby is separate, so
			// uloz_Click still finds these changes.
			this.xGrid.DataSet.Tables[0].AcceptChanges();
			this.xGrid.Refresh();
			
		}

        private void bNic_Click(object sender, EventArgs e)
        {
            foreach(DataRow row in xGrid.DataSet.Tables[0].Rows)
            {
				row["Q3_zaraz"] = false;
            }
			this.xGrid.DataSet.Tables[0].AcceptChanges();
			this.xGrid.Refresh();
		}

        /// <summary>
        /// Flips each row, then applies the same same-ID rule as bVse; a row flipped to false stays
        /// false.
        /// </summary>
        private void bInverze_Click(object sender, EventArgs e)
        {
			foreach (DataRow dr in xGrid.DataSet.Tables[0].Rows)
			{
				dr["Q3_zaraz"] = !(bool)dr["Q3_zaraz"];
				foreach(DataRow item in xGrid.DataSet.Tables[0].Rows)
                {
                    if (item["Q3_zaraz"] != null ? (bool)item["Q3_zaraz"] : false)
                    {
                        if (((item["Q3_k_var"] != null ? item["Q3_k_var"].ToString().Trim() : "")) != (dr["Q3_k_var"] != null ? dr["Q3_k_var"].ToString().Trim() : ""))
						{
							if(((item["Q3_evid_cis"] != null ? item["Q3_evid_cis"].ToString().Trim() : "")) == (dr["Q3_evid_cis"] != null ? dr["Q3_evid_cis"].ToString().Trim() : ""))
							{
								dr["Q3_zaraz"] = false;
								break;
							}
						}
					}
                }
			}
			this.xGrid.DataSet.Tables[0].AcceptChanges();
			this.xGrid.Refresh();
		}

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == 0)
            {
				this.bNic.Visible = this.bInverze.Visible = this.bVse.Visible = false;
			}
            else
            {
				this.bNic.Visible = this.bInverze.Visible = this.bVse.Visible = true;
			}
        }

        /// <summary>
        /// Ends the validity of the current limits. It stops when the sources grid is bound with no
        /// rows or when the latest limit date is already the last day of the chosen year (month 12,
        /// day 31). It offers to save first, then passes the date picked in frmSetNewLimits to
        /// SetVELNEVIONewLimints.
        /// </summary>
        private void btSetNewLimit_Click(object sender, EventArgs e)
        {
			if(c1FlexGrid_RememberSupport1 != null && c1FlexGrid_RememberSupport1.DataSource != null && c1FlexGrid_RememberSupport1.DataSource is DataTable && (c1FlexGrid_RememberSupport1.DataSource as DataTable).Rows.Count <= 0)
            {
				MessageBox.Show("Pro vybraný rok a ISPROFOND, nejsou data. Akce nebude pokračovat.", "Aspe",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (this.ucAutoLookUpTextBox1.likeTextBox.KodX is int)
            {
				DateTime dt = this.modulCiselnik.GetSDFIMaxDateLimit(this.dtpRokPlanRozpis.Value.Year, (int)this.ucAutoLookUpTextBox1.likeTextBox.KodX);
				if(dt.Year == this.dtpRokPlanRozpis.Value.Year && dt.Month == 12 && dt.Day == 31)
                {
					MessageBox.Show("Pro vybraný rok a ISPROFOND, je již limit nastaven na '" + dt.ToShortDateString() + "'. Akce nebude pokračovat.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if(this.xGrid != null && this.xGrid.DataSet != null)
                {
					DataTable dtDiffrentRows = getTablesDiff(this.xGrid.DataSet.Tables[0], this.referStavby.Tables[0]);
                    if(this.zmenenPlanMesice || this.zdrojeGridChanged || (dtDiffrentRows.Rows.Count > 0 && this.priznakUzivatelGridStavby))
                    {
						if (MessageBox.Show("V přehledu limitů zdrojů byly provedeny změny. Uložit změny a pokračovat v akci?“", "ASPE", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							this.uloz_Click(sender, e);
						}
						else
						{
							return;
						}
						this.priznakUzivatelGridStavby = false;
					}

					frmSetNewLimits frm = new frmSetNewLimits(dt, this.dtpRokPlanRozpis.Value.Year);
					if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (frm.Datum != null)
                        {
							this.modulCiselnik.SetVELNEVIONewLimints(frm.Datum.Value, this.dtpRokPlanRozpis.Value.Year, (int)this.ucAutoLookUpTextBox1.likeTextBox.KodX);
							// New limits take effect the day after the chosen date, so the message
							// shows that day.
							MessageBox.Show("Nově zadané limity budou platné od: " + frm.Datum.Value.AddDays(1).ToString("d.M.yyyy"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
                        else
                        {
							MessageBox.Show("Chybně vyplněný datum.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
			}
            else
            {
				MessageBox.Show("Není vybrán rok nebo ISPROFOND, nelze pokračovat.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

        /// <summary>
        /// Opens the list of limits for the year and code; a bound but empty sources grid or an
        /// empty result stops it with a warning.
        /// </summary>
        private void btListLimits_Click(object sender, EventArgs e)
        {
			if (c1FlexGrid_RememberSupport1 != null && c1FlexGrid_RememberSupport1.DataSource != null && c1FlexGrid_RememberSupport1.DataSource is DataTable && (c1FlexGrid_RememberSupport1.DataSource as DataTable).Rows.Count <= 0)
			{
				MessageBox.Show("Pro vybraný rok a ISPROFOND, nejsou data.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (this.ucAutoLookUpTextBox1.likeTextBox.KodX is int)
			{
				DataSet ds = modulCiselnik.GetVELNEVIOListLimits(this.dtpRokPlanRozpis.Value.Year, (int)this.ucAutoLookUpTextBox1.likeTextBox.KodX);
				if(ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
                {
					MessageBox.Show("Pro vybraný rok a ISPROFOND nejsou data", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				frmListLimits frm = new frmListLimits(ds);
				frm.ShowDialog();
				
			}
			else
			{
				MessageBox.Show("Není vybrán rok nebo ISPROFOND, nelze pokračovat.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

        /// <summary>
        /// Checks the required fields of the builds in the year's plan: it offers to save unsaved
        /// changes first, reads the plan builds for the code and year, and shows the success
        /// message only when KontrolaStaveb finds no errors.
        /// </summary>
        private void btnKontrolaDat_Click(object sender, EventArgs e)
        {
            if (this.ucAutoLookUpTextBox1.likeTextBox.KodX != null)
            {
				DataTable dtDiffrentRows = getTablesDiff(this.xGrid.DataSet.Tables[0], this.referStavby.Tables[0]);
				if (this.zmenenPlanMesice || this.zdrojeGridChanged || 
					(dtDiffrentRows.Rows.Count > 0 && this.priznakUzivatelGridStavby))
				{
					if (MessageBox.Show("Byly provedeny změny. Před kontrolou je nutné uložit změny. Uložit?", "Uložit?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
					{
						this.uloz_Click(sender, e);
					}
					else
					{
						return;
					}
					this.priznakUzivatelGridStavby = false;
				}
				DataSet dsWork = modulCiselnik.ProvedPrikazVracejiciData("SELECT k_zakazka FROM r_zakazky_zarad_plan_utvar WHERE k_isprofond = " + this.ucAutoLookUpTextBox1.likeTextBox.KodX + " AND rok = " + this.dtpRokPlanRozpis.Value.Year + "");
				if (dsWork != null && dsWork.Tables.Count > 0 && dsWork.Tables[0].Rows.Count > 0)
				{
					if (!this.KontrolaStaveb(dsWork))
					{
						return;
					}
					else
					{
						MessageBox.Show("Kontrola povinných polí staveb zařazených v\u00A0plánu proběhla bez chyb.", "Aspe", MessageBoxButtons.OK);
					}

				}
				else
				{
					MessageBox.Show("Nejsou data pro kontrolu, nelze pokračovat.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				MessageBox.Show("Není vybrán rok nebo ISPROFOND, nelze pokračovat.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
    }
}
