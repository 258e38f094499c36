/*
 * Lets the user edit one node's cumulative invoicing curve: dated points carrying the amount
 * invoiced up to each date, plus a total price. ShowDialog gets an IEditorKVP for the node and
 * calls pripravData, which copies the node's points from GlobalObj.dsKrivky into the local dsData
 * and sums the price. It then calls nastavGrid, which binds the grid, locks fixed rows and fills
 * the derived period, per-day and percent columns. Typed values go through AfterEdit into
 * provedPrepocetUdaju, and a 20 ms timer later recomputes and reselects the edited row. Saving
 * converts the points to time and amount percentages, hands them to eKVP.UlozKVP and recalculates
 * on a VPThread; the loadingData, editovano and zmena flags are shared by all these steps.
 */
namespace AspeClient.modulVyrobniPlan.Ostatni
{
	#region Using Directives

	using System;
	using System.Collections;
	using System.Data;
	using System.Diagnostics;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	using C1.Win.C1FlexGrid;

	using AspeClient.modulAspe;
	using GlobalObj = AspeClient.modulVyrobniPlan.GlobalObj;
	using static AspeClient.modulAspe.BackOperationThread;
	using AspeClient.modulAspe.UzitecneTridy;
	using AspeClient.Tools;

	using AspeShared;

	using AspeServer.Interface;
	#endregion

	/// <summary>
	/// ISkeletAfter is met by the AfterEdit method at the end of the class, which feeds values
	/// typed into the clean editor back into the curve.
	/// </summary>
	public class frmEditaceKVP : AspeBaseForm, ISkeletAfter
	{
		#region Private Definitions
		private System.Windows.Forms.ImageList ilIkony;
		private System.Windows.Forms.ToolBarButton tlbFirst;
		private System.Windows.Forms.ToolBarButton tlbPrev;
		private System.Windows.Forms.ToolBarButton tlbNext;
		private System.Windows.Forms.ToolBarButton tlbLast;
		private System.Windows.Forms.ToolBarButton toolBarSep1;
		private System.Windows.Forms.ToolBarButton tlbNovy;
		private System.Windows.Forms.ToolBarButton tlbUlozit;
		private System.Windows.Forms.ToolBarButton tlbDelete;
		private System.Windows.Forms.ToolBarButton tlbRefresh;
		private System.Windows.Forms.ToolBarButton toolBarSep2;
		private System.Windows.Forms.ToolBarButton tlbRecalc;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ContextMenu contextMenuNovy;
		private System.Windows.Forms.MenuItem mnItemNovy;
		private System.Windows.Forms.MenuItem mnItemNovyKopii;
		/// <summary>
		/// This is the generic designer variable. This variable holds the 
		/// components collection
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set only after ulozData has stored the curve; callers read it through Zmena.
		/// </summary>
		private bool zmena = false;
		/// <summary>
		/// Unsaved-edit flag; it makes ulozData do work and makes dotazNaUlozeni ask before
		/// refresh, recalculation or closing.
		/// </summary>
		private bool editovano = false;
		private IEditorKVP eKVP = null;
		private GlobalObj.NodeDataSubd nodeData = null;
		/// <summary>
		/// Local working copy built by pripravData; the grid is bound to a DataView over its only
		/// table.
		/// </summary>
		private DataSet dsData = null;
		/// <summary>
		/// Total price of the node. It caps every point's fakt and is the divisor for all
		/// percentages, both in the grid and when saving.
		/// </summary>
		private decimal cena = 0;
		/// <summary>
		/// While true, flexSeznam_EnterCell does nothing, so cells changed by code do not open the
		/// clean editor.
		/// </summary>
		private bool loadingData = false;
		/// <summary>
		/// Characters the clean editor accepts, filled in the constructor.
		/// </summary>
		private ArrayList alZnaky = null;
		private C1.Win.C1FlexGrid.C1FlexGrid flexSeznam;
		private System.Windows.Forms.Timer tmr;

		private bool readOnly = false;
		/// <summary>
		/// Formatted value the editor showed when editing began; AfterEdit skips recalculation when
		/// the returned text is unchanged.
		/// </summary>
		private string puvodniString = string.Empty;
		/// <summary>
		/// Id of the row the timer reselects once the grid has settled after an insert or edit.
		/// </summary>
		private int lastId = -1;

		private CleanTextBoxForFlexiGrid _myCleanEditor = null;
		#endregion

		#region Constructors
		public frmEditaceKVP()
		{

			InitializeComponent();
		}

		public frmEditaceKVP(GlobalObj.NodeDataSubd nData)
			: this()
		{
			// Runtime setup runs only outside the designer host, so the designer can build the
			// form without the editor, timer or culture lookups.
			if ((GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null))
			{
				this._myCleanEditor = new AspeClient.modulAspe.UzitecneTridy.CleanTextBoxForFlexiGrid(this.flexSeznam, this);
				this._myCleanEditor.TextAlign = HorizontalAlignment.Right;
				this._myCleanEditor.KeyPress += new KeyPressEventHandler(this._myCleanEditor_KeyPress);

				nodeData = nData;

				this.tmr = new System.Windows.Forms.Timer();
				// One-shot delay; each tick handler stops the timer itself.
				tmr.Interval = 20;
				tmr.Tick += new EventHandler(tmr_Tick);

				this.alZnaky = new ArrayList();
				alZnaky.Add('0');
				alZnaky.Add('1');
				alZnaky.Add('2');
				alZnaky.Add('3');
				alZnaky.Add('4');
				alZnaky.Add('5');
				alZnaky.Add('6');
				alZnaky.Add('7');
				alZnaky.Add('8');
				alZnaky.Add('9');
				// Backspace, so the user can still delete characters.
				alZnaky.Add((char)8);
				// First character of the current culture's decimal separator. With digits and
				// backspace, it is the whole set of allowed keys, so no minus sign can be typed.
				alZnaky.Add(new CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name, false).NumberFormat.NumberDecimalSeparator[0]);
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditaceKVP));
			this.ilIkony = new System.Windows.Forms.ImageList(this.components);
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.tlbFirst = new System.Windows.Forms.ToolBarButton();
			this.tlbPrev = new System.Windows.Forms.ToolBarButton();
			this.tlbNext = new System.Windows.Forms.ToolBarButton();
			this.tlbLast = new System.Windows.Forms.ToolBarButton();
			this.toolBarSep1 = new System.Windows.Forms.ToolBarButton();
			this.tlbNovy = new System.Windows.Forms.ToolBarButton();
			this.contextMenuNovy = new System.Windows.Forms.ContextMenu();
			this.mnItemNovy = new System.Windows.Forms.MenuItem();
			this.mnItemNovyKopii = new System.Windows.Forms.MenuItem();
			this.tlbUlozit = new System.Windows.Forms.ToolBarButton();
			this.tlbDelete = new System.Windows.Forms.ToolBarButton();
			this.tlbRefresh = new System.Windows.Forms.ToolBarButton();
			this.toolBarSep2 = new System.Windows.Forms.ToolBarButton();
			this.tlbRecalc = new System.Windows.Forms.ToolBarButton();
			this.flexSeznam = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flexSeznam)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = null;
			// 
			// ilIkony
			// 
			this.ilIkony.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIkony.ImageStream")));
			this.ilIkony.TransparentColor = System.Drawing.Color.Transparent;
			this.ilIkony.Images.SetKeyName(0, "");
			this.ilIkony.Images.SetKeyName(1, "");
			this.ilIkony.Images.SetKeyName(2, "");
			this.ilIkony.Images.SetKeyName(3, "");
			this.ilIkony.Images.SetKeyName(4, "");
			this.ilIkony.Images.SetKeyName(5, "");
			this.ilIkony.Images.SetKeyName(6, "");
			this.ilIkony.Images.SetKeyName(7, "");
			this.ilIkony.Images.SetKeyName(8, "");
			// 
			// toolBar
			// 
			this.toolBar.AccessibleDescription = null;
			this.toolBar.AccessibleName = null;
			resources.ApplyResources(this.toolBar, "toolBar");
			this.toolBar.BackgroundImage = null;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tlbFirst,
            this.tlbPrev,
            this.tlbNext,
            this.tlbLast,
            this.toolBarSep1,
            this.tlbNovy,
            this.tlbUlozit,
            this.tlbDelete,
            this.tlbRefresh,
            this.toolBarSep2,
            this.tlbRecalc});
			this.toolBar.Divider = false;
			this.helpProvider.SetHelpKeyword(this.toolBar, null);
			this.helpProvider.SetHelpNavigator(this.toolBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolBar.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.toolBar, null);
			this.toolBar.ImageList = this.ilIkony;
			this.toolBar.Name = "toolBar";
			this.helpProvider.SetShowHelp(this.toolBar, ((bool)(resources.GetObject("toolBar.ShowHelp"))));
			this.toolTip.SetToolTip(this.toolBar, resources.GetString("toolBar.ToolTip"));
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// tlbFirst
			// 
			resources.ApplyResources(this.tlbFirst, "tlbFirst");
			this.tlbFirst.Name = "tlbFirst";
			this.tlbFirst.Tag = "first";
			// 
			// tlbPrev
			// 
			resources.ApplyResources(this.tlbPrev, "tlbPrev");
			this.tlbPrev.Name = "tlbPrev";
			this.tlbPrev.Tag = "prev";
			// 
			// tlbNext
			// 
			resources.ApplyResources(this.tlbNext, "tlbNext");
			this.tlbNext.Name = "tlbNext";
			this.tlbNext.Tag = "next";
			// 
			// tlbLast
			// 
			resources.ApplyResources(this.tlbLast, "tlbLast");
			this.tlbLast.Name = "tlbLast";
			this.tlbLast.Tag = "last";
			// 
			// toolBarSep1
			// 
			resources.ApplyResources(this.toolBarSep1, "toolBarSep1");
			this.toolBarSep1.Name = "toolBarSep1";
			this.toolBarSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlbNovy
			// 
			this.tlbNovy.DropDownMenu = this.contextMenuNovy;
			resources.ApplyResources(this.tlbNovy, "tlbNovy");
			this.tlbNovy.Name = "tlbNovy";
			this.tlbNovy.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tlbNovy.Tag = "novy";
			// 
			// contextMenuNovy
			// 
			this.contextMenuNovy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnItemNovy,
            this.mnItemNovyKopii});
			resources.ApplyResources(this.contextMenuNovy, "contextMenuNovy");
			// 
			// mnItemNovy
			// 
			resources.ApplyResources(this.mnItemNovy, "mnItemNovy");
			this.mnItemNovy.Index = 0;
			this.mnItemNovy.Click += new System.EventHandler(this.mnItemNovy_Click);
			// 
			// mnItemNovyKopii
			// 
			resources.ApplyResources(this.mnItemNovyKopii, "mnItemNovyKopii");
			this.mnItemNovyKopii.Index = 1;
			this.mnItemNovyKopii.Click += new System.EventHandler(this.mnItemNovyKopii_Click);
			// 
			// tlbUlozit
			// 
			resources.ApplyResources(this.tlbUlozit, "tlbUlozit");
			this.tlbUlozit.Name = "tlbUlozit";
			this.tlbUlozit.Tag = "uloz";
			// 
			// tlbDelete
			// 
			resources.ApplyResources(this.tlbDelete, "tlbDelete");
			this.tlbDelete.Name = "tlbDelete";
			this.tlbDelete.Tag = "del";
			// 
			// tlbRefresh
			// 
			resources.ApplyResources(this.tlbRefresh, "tlbRefresh");
			this.tlbRefresh.Name = "tlbRefresh";
			this.tlbRefresh.Tag = "refresh";
			// 
			// toolBarSep2
			// 
			resources.ApplyResources(this.toolBarSep2, "toolBarSep2");
			this.toolBarSep2.Name = "toolBarSep2";
			this.toolBarSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlbRecalc
			// 
			resources.ApplyResources(this.tlbRecalc, "tlbRecalc");
			this.tlbRecalc.Name = "tlbRecalc";
			this.tlbRecalc.Tag = "recalc";
			// 
			// flexSeznam
			// 
			this.flexSeznam.AccessibleDescription = null;
			this.flexSeznam.AccessibleName = null;
			this.flexSeznam.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			resources.ApplyResources(this.flexSeznam, "flexSeznam");
			this.flexSeznam.BackColor = System.Drawing.SystemColors.Window;
			this.flexSeznam.BackgroundImage = null;
			this.errorProvider.SetError(this.flexSeznam, resources.GetString("flexSeznam.Error"));
			this.flexSeznam.Font = null;
			this.helpProvider.SetHelpKeyword(this.flexSeznam, null);
			this.helpProvider.SetHelpNavigator(this.flexSeznam, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("flexSeznam.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.flexSeznam, null);
			this.errorProvider.SetIconAlignment(this.flexSeznam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flexSeznam.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.flexSeznam, ((int)(resources.GetObject("flexSeznam.IconPadding"))));
			this.flexSeznam.Name = "flexSeznam";
			this.flexSeznam.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.flexSeznam.ShowCursor = true;
			this.helpProvider.SetShowHelp(this.flexSeznam, ((bool)(resources.GetObject("flexSeznam.ShowHelp"))));
			this.flexSeznam.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexSeznam.Styles"));
			this.toolTip.SetToolTip(this.flexSeznam, resources.GetString("flexSeznam.ToolTip"));
			this.flexSeznam.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.flexSeznam_AfterRowColChange);
			this.flexSeznam.EnterCell += new System.EventHandler(this.flexSeznam_EnterCell);
			this.flexSeznam.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexSeznam_AfterEdit);
			this.flexSeznam.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexSeznam_SetupEditor);
			// 
			// frmEditaceKVP
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.flexSeznam);
			this.Controls.Add(this.toolBar);
			this.Font = null;
			this.helpProvider.SetHelpKeyword(this, null);
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, null);
			this.Name = "frmEditaceKVP";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmEditaceKVP_Closing);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flexSeznam)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region vlastni Metody

		#region ShowDialog
		/// <summary>
		/// Hides the base ShowDialog so the data is loaded first. Without nodeData the dialog opens
		/// empty. nastavOvladani runs in finally, after loadingData is cleared, so the delete
		/// button matches the first row.
		/// </summary>
		public new void ShowDialog()
		{
			if ((nodeData != null))
			{
				eKVP = GlobalObj.VratIEditorKVP(nodeData);

				loadingData = true;
				try
				{
					pripravData();
					nastavGrid();
				}
				finally
				{
					loadingData = false;
					nastavOvladani();
				}
			}
			base.ShowDialog();
		}
		#endregion

		#region pripravData
		private void pripravData()
		{
			//pripravit struktury k zobrazeni dat pro pozadovany detail
			dsData = new DataSet();
			// Clone copies only the schema of the shared curve table, never its rows.
			dsData.Tables.Add(GlobalObj.dsKrivky.Tables[0].Clone());

			//zjsti filtr pro vyber dat
			DataRow[] dataRows;
			string selectString;

			Debug.Assert(nodeData != null, "nodeData != null");
			// The filter picks the node's curve: by curve type for the total and own-work details,
			// or by subcontract type and supplier for subcontract details. A missing supplier
			// matches rows whose supplier is null.
			switch (nodeData.typUzluDetail)
			{
				case GlobalObj.Typ_Uzlu_Detail.Celkem:
					selectString = "typ_krivky = 0";
					break;
				case GlobalObj.Typ_Uzlu_Detail.VlastniVykony:
					selectString = "typ_krivky = 1";
					break;
				case GlobalObj.Typ_Uzlu_Detail.InterniSubd:
				case GlobalObj.Typ_Uzlu_Detail.ExterniSubd:
					if (nodeData.k_dodavatel > 0)
					{
						selectString = "k_typ_pkv = " + nodeData.k_typ_pkv + " and k_dodavatel = " + nodeData.k_dodavatel;
					}
					else
					{
						selectString = "k_typ_pkv = " + nodeData.k_typ_pkv + " and k_dodavatel is null";
					}

					break;
				default:
					// Other detail types leave the table with the source schema, no rows, and a
					// zero price.
					cena = 0;
					return;
			}
			//upravit strukturu
			dsData.Tables[0].Columns.Remove("typ_krivky");
			// After these removals, nastavGrid and provedPrepocetUdaju address grid columns 1 to 6
			// by position as datum, fakt, obdobi, den, proc, id. The columns left from the source
			// must therefore be datum and fakt, in that order.
			dsData.Tables[0].Columns.Remove("k_typ_pkv");
			dsData.Tables[0].Columns.Remove("typ_pkv");
			dsData.Tables[0].Columns.Remove("k_dodavatel");
			dsData.Tables[0].Columns.Add("obdobi", typeof(decimal));
			dsData.Tables[0].Columns.Add("den", typeof(decimal));
			dsData.Tables[0].Columns.Add("proc", typeof(decimal));
			dsData.Tables[0].Columns.Add("id", typeof(int));
			// The auto-increment id gives each row a key that survives sorting; the timer finds
			// rows by it.
			dsData.Tables[0].Columns["id"].AutoIncrement = true;
			dsData.Tables[0].Columns["id"].AutoIncrementSeed = 1;
			dsData.Tables[0].Columns["id"].AutoIncrementStep = 1;

			dataRows = GlobalObj.dsKrivky.Tables[0].Select(selectString, "datum, fakt");

			//vybrat pozadovana data
			DataRow row = null;

			// ReSharper disable once TooWideLocalVariableScope
			DataRow dataRow;

			// Despite its name, this tracks the earliest date. The source rows are sorted by date,
			// so the first row read sets it and becomes row.
			DateTime maxDatum = DateTime.MaxValue;

			for (int i = 0; i < dataRows.Length; i++)
			{
				DateTime datum = (DateTime)dataRows[i]["datum"];

				dataRow = dsData.Tables[0].NewRow();

				dataRow["datum"] = datum;
				dataRow["fakt"] = dataRows[i]["fakt"];

				if (datum < maxDatum)
				{
					maxDatum = datum;
					row = dataRow;
				}

				dsData.Tables[0].Rows.Add(dataRow);
			}

			Debug.Assert(row != null, "row != null");
			// Only the earliest point is moved one day later; every other copied point keeps its
			// date.
			row["datum"] = maxDatum.AddDays(1);

			//cena detailu

			//rozdeleni dilu
			cena = 0;
			// The same filter sums the node's amounts from the subcontract table. A non-decimal
			// castka, such as DBNull, counts as zero, so amounts 100, null and 50 give a price of
			// 150.
			dataRows = GlobalObj.dsSubdodavky.Tables[3].Select(selectString);
			foreach (DataRow dRow in dataRows)
			{
				cena += ((dRow["castka"] is decimal) ? (decimal)dRow["castka"] : Decimal.Zero);
			}
		}
		#endregion

		#region nastavGrid
		private void nastavGrid()
		{
			DataView dw = new DataView(dsData.Tables[0]);
			flexSeznam.DataSource = dw;
			// Sorts by columns 1 and 2 (date, then amount), the same order pripravData and
			// kontrolaDat use.
			flexSeznam.Sort(SortFlags.Ascending, 1, 2);

			flexSeznam.Cols[0].Width = 20;

			flexSeznam.Cols[1].Visible = true;
			flexSeznam.Cols[1].Width = 90;
			flexSeznam.Cols[1].Caption = StringResource.GetString("strDatum");
			flexSeznam.Cols[1].TextAlign = TextAlignEnum.RightBottom;

			flexSeznam.Cols[2].Visible = true;
			flexSeznam.Cols[2].Width = 120;
			flexSeznam.Cols[2].Caption = StringResource.GetString("strCenaKDatu");
			flexSeznam.Cols[2].Format = "N2";

			flexSeznam.Cols[3].Visible = true;
			flexSeznam.Cols[3].Width = 120;
			flexSeznam.Cols[3].Caption = StringResource.GetString("strCenaZaObdobi");
			flexSeznam.Cols[3].Format = "N2";

			flexSeznam.Cols[4].Visible = true;
			flexSeznam.Cols[4].Width = 120;
			flexSeznam.Cols[4].Caption = StringResource.GetString("strCenaZaDen");
			flexSeznam.Cols[4].Format = "N2";

			flexSeznam.Cols[5].Visible = true;
			flexSeznam.Cols[5].Width = 80;
			flexSeznam.Cols[5].Caption = StringResource.GetString("strProcentoZCelkem");
			flexSeznam.Cols[5].Format = "N2";

			// The id column stays hidden; it exists only for reselection by the timer.
			flexSeznam.Cols[6].Visible = false;

			CellStyle cellStylePevne = flexSeznam.Styles.Add("Pevne");
			cellStylePevne.ForeColor = Color.DarkGray;

			// ReadOnly is applied here, so it must be set before ShowDialog or a refresh to take
			// effect.
			tlbNovy.Enabled = !readOnly;
			tlbUlozit.Enabled = !readOnly;
			tlbRecalc.Enabled = !readOnly;
			tlbDelete.Enabled = !readOnly;

			if (flexSeznam.Rows.Count > 1)
			{
				for (int i = 1; i < flexSeznam.Rows.Count; i++)
				{
					// Locks the first and last rows (start and end points), every row on or before
					// GlobalObj.TA, and every row when read-only. Locked rows are greyed with the
					// Pevne style and cannot be deleted, because nastavOvladani reads
					// AllowEditing.
					if (readOnly ||
						i == 1 ||
						i == flexSeznam.Rows.Count - 1 ||
						(DateTime)flexSeznam[i, "datum"] <= GlobalObj.TA)
					{
						flexSeznam.Rows[i].AllowEditing = false;
						for (int j = 1; j < flexSeznam.Cols.Count; j++)
						{
							flexSeznam.SetCellStyle(i, j, flexSeznam.Styles["Pevne"]);
						}
					}
				}
			}
			spocitejObdobiADny();
		}
		#endregion

		#region navigacePoGridu
		/// <summary>
		/// Row 0 is the header, so each move is kept within rows 1 to Rows.Count - 1.
		/// </summary>
		private void navigacePoGridu(string cmd)
		{
			switch (cmd)
			{
				case "first":
					if (flexSeznam.Rows.Count > 1)
					{
						flexSeznam.Row = 1;
					}
					break;
				case "prev":
					if (flexSeznam.Row > 1)
					{
						flexSeznam.Row -= 1;
					}
					break;
				case "next":
					if (flexSeznam.Row < flexSeznam.Rows.Count - 1)
					{
						flexSeznam.Row += 1;
					}
					break;
				case "last":
					if (flexSeznam.Rows.Count > 1)
					{
						flexSeznam.Row = flexSeznam.Rows.Count - 1;
					}
					break;
			}
		}
		#endregion

		#region zalozNovyZaznam
		private void zalozNovyZaznam(bool kopie)
		{
			// Closing an open editor commits its text before the grid changes.
			if (_myCleanEditor.Visible)
			{
				_myCleanEditor.EndEditing();
			}

			loadingData = true;
			try
			{
				int cisloRadku1;
				int cisloRadku2;

				// The new point goes between two neighbouring rows. Those are the current row and
				// the next one, or, on the last row, the previous row and the current one.
				if (flexSeznam.Row == flexSeznam.Rows.Count - 1)
				{
					cisloRadku1 = flexSeznam.Row - 1;
					cisloRadku2 = flexSeznam.Row;
				}
				else
				{
					cisloRadku1 = flexSeznam.Row;
					cisloRadku2 = flexSeznam.Row + 1;
				}
				// Moves the pair down until the later row is dated after GlobalObj.TA, so no point
				// lands in the locked past. If none qualifies, nothing is added.
				while ((DateTime)flexSeznam[cisloRadku2, "datum"] <= GlobalObj.TA)
				{
					cisloRadku1++;
					cisloRadku2++;
					if (cisloRadku2 == flexSeznam.Rows.Count)
					{
						return;
					}
				}
				TimeSpan span = ((DateTime)flexSeznam[cisloRadku2, "datum"] -
					(DateTime)flexSeznam[cisloRadku1, "datum"]);
				DataRow dataRow = dsData.Tables[0].NewRow();
				// Midpoint using whole days with integer division: rows 10 days apart give a date
				// 5 days after the first row, and 7 days apart give 3.
				dataRow["datum"] = ((DateTime)flexSeznam[cisloRadku1, "datum"]).AddDays(Convert.ToInt32(span.Days / 2));
				if (kopie)
				{
					// A copy takes the amount of the current grid row, which may differ from the
					// first row of the pair.
					dataRow["fakt"] = (decimal)flexSeznam[flexSeznam.Row, "fakt"];
				}
				else
				{
					// A zero amount after a positive point fails the non-decreasing check in
					// kontrolaDat until the user edits it.
					dataRow["fakt"] = 0;
				}

				dsData.Tables[0].Rows.Add(dataRow);

				editovano = true;

				// The newest row has the highest auto-increment id. Ordering by id and taking the
				// last row gives the timer the row to select after the grid re-sorts.
				DataRow[] dataRows = dsData.Tables[0].Select("", "id");
				if (dataRows.Length > 0)
				{
					lastId = (int)dataRows[dataRows.Length - 1]["id"];
					tmr.Enabled = true;
					// ReSharper disable once RedundantCheckBeforeAssignment
					if (tmr.Enabled)
					{
						tmr.Start();
					}
				}
			}
			finally
			{
				loadingData = false;
			}
		}
		#endregion

		#region ulozData
		private void ulozData(bool kontrola)
		{
			// Commits any open cell text first, so it is included in the save.
			if (_myCleanEditor.Visible)
			{
				_myCleanEditor.EndEditing();
			}

			if (editovano)
			{
				// dotazNaUlozeni passes false because it has already validated.
				if ((kontrola == true) && (kontrolaDat() == false))
				{
					return;
				}

				DataTable tabData = new DataTable();
				tabData.Columns.Add("cas", typeof(decimal));
				tabData.Columns.Add("fakturovano", typeof(decimal));

				TimeSpan spanKCelkem = nodeData.Dokonceni - nodeData.Zahajeni;

				// Only points after GlobalObj.TA are sent; earlier points are locked in the grid
				// and are not part of the saved curve.
				DataRow[] dataRows = dsData.Tables[0].Select(string.Format("datum > '{0}'", GlobalObj.TA), "datum, fakt");
				for (int i = 0; i < dataRows.Length; i++)
				{
					DataRow dataRow = dataRows[i];

					//vynechat bod se stejnym datem jako oba sousedni body
					if ((i > 0) &&
						(i < dataRows.Length - 1) &&
						((DateTime)dataRows[i - 1]["datum"] == (DateTime)dataRow["datum"]) &&
						((DateTime)dataRow["datum"] == (DateTime)dataRows[i + 1]["datum"]))
					{
						continue;
					}
					//vynechat pocatecni a koncovy bod krivky
					if (((DateTime)dataRow["datum"] == nodeData.Zahajeni) &&
						((decimal)dataRow["fakt"] == Decimal.Zero))
					{
						continue;
					}
					if (((DateTime)dataRow["datum"] == nodeData.Dokonceni) &&
						((decimal)dataRow["fakt"] == cena))
					{
						continue;
					}

					// Time and amount are stored as percentages of the node's span and price. Over
					// 240 hours, a point 120 hours in gives (120 + 6) / 240 × 100 = 52.5; an
					// amount of 30 on a price of 120 gives 25.
					TimeSpan spanToDatum = ((DateTime)dataRow["datum"]).AddHours(6) - nodeData.Zahajeni;
					DataRow drKrivky = tabData.NewRow();
					decimal procentoFaktu = ((decimal)dataRow["fakt"] / cena * 100);
					drKrivky["fakturovano"] = procentoFaktu;
					drKrivky["cas"] = (Convert.ToDecimal(spanToDatum.TotalHours) / Convert.ToDecimal(spanKCelkem.TotalHours) * 100);

					tabData.Rows.Add(drKrivky);
				}
				DataSet dataSet = new DataSet();
				dataSet.Tables.Add(tabData);

				eKVP.UlozKVP(dataSet);

				// prepocitejKrivku reads GlobalObj.vpThread in its finally block to call Hotovo,
				// so the field is assigned before Start and reset to null after Start returns.
				GlobalObj.vpThread = new VPThread(prepocitejKrivku);
				GlobalObj.vpThread.Start(StringResource.GetString("strPrepocetKVP"));
				GlobalObj.vpThread = null;

				zmena = true;
				editovano = false;
			}
		}
		#endregion

		#region prepocitejKrivku
		/// <summary>
		/// Runs as the VPThread worker after a save. rs and vs stay -1 when not used: the tree view
		/// passes the structure's tree code for UP nodes and its variant code otherwise, and other
		/// views pass the selected object's tree code.
		/// </summary>
		private void prepocitejKrivku(object _context, object status)
		{
			try
			{
				int rs = -1;
				int vs = -1;

				if (GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Strom)
				{
					if (GlobalObj.selectedStavba.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.UP)
					{
						rs = GlobalObj.selectedStavba.kodRStrom;
					}
					else
					{
						vs = GlobalObj.selectedStavba.kodVarianty;
					}
				}
				else
				{
					rs = GlobalObj.selectedObjekt.kodRStrom;
				}

				GlobalObj.modulVyrobniPlanI.AktualizujData(rs, vs, 1);
			}
			finally
			{
				if (GlobalObj.vpThread != null)
				{
					GlobalObj.vpThread.Hotovo();
				}
			}
		}
		#endregion

		#region smazZaznam
		private void smazZaznam()
		{
			// Only rows whose AllowEditing is true can be removed this way, because nastavOvladani
			// disables the button for locked rows.
			flexSeznam.Rows.Remove(flexSeznam.Row);
			editovano = true;

			nastavOvladani();
			// If the clean editor still has focus, it is reloaded with the value of the cell that
			// is now current. If that row is locked, editing is closed instead.
			if (_myCleanEditor.Focused)
			{
				if (flexSeznam.Rows[flexSeznam.Row].AllowEditing)
				{
					decimal puvodniHodnota = (decimal)flexSeznam.GetData(flexSeznam.Row, flexSeznam.Col);
					puvodniString = GlobalObj.FormatujCisloNaText(puvodniHodnota, 2, true);
					_myCleanEditor.Reinit(GlobalObj.FormatujCisloNaText(puvodniHodnota, 2, true));
				}
				else
				{
					_myCleanEditor.EndEditing();
				}
			}
		}
		#endregion

		#region obnovData
		private void obnovData()
		{
			// Cancel or failed validation stops the refresh; answering No discards the edits.
			if (dotazNaUlozeni() == false)
			{
				return;
			}

			// Reloads the shared curve data from the module for the selected structure in tree
			// view, or otherwise for the selected object, then rebuilds the local copy.
			if (GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Strom)
			{
				GlobalObj.dsKrivky = GlobalObj.modulVyrobniPlanI.VratDataProKVP(GlobalObj.selectedStavba.kodRStrom, true, true);
			}
			else
			{
				GlobalObj.dsKrivky = GlobalObj.modulVyrobniPlanI.VratDataProKVP(GlobalObj.selectedObjekt.kodRStrom, true, true);
			}

			loadingData = true;
			try
			{
				pripravData();
				// Cleared between pripravData and nastavGrid because the rebuilt data matches the
				// server.
				editovano = false;
				nastavGrid();
			}
			finally
			{
				loadingData = false;
			}
		}
		#endregion

		#region dotazNaUlozeni
		/// <summary>
		/// Returns false only on Cancel or when validation fails after Yes. No returns true and
		/// leaves editovano set.
		/// </summary>
		private bool dotazNaUlozeni()
		{
			bool ok = true;
			if (editovano)
			{
				DialogResult result = MessageBox.Show(StringResource.GetString("strSaveActualData"),
					"Aspe", MessageBoxButtons.YesNoCancel);
				if (result == DialogResult.Cancel)
				{
					ok = false;
				}
				else if (result == DialogResult.Yes)
				{
					if (kontrolaDat() == false)
					{
						ok = false;
					}
					else
					{
						ulozData(false);
					}
				}
			}
			return ok;
		}
		#endregion

		#region kontrolaDat
		private bool kontrolaDat()
		{
			bool ok = true;
			string strErr = string.Empty;
			decimal fakt;
			decimal faktOld = 0;
			DateTime datum = DateTime.MinValue;

			// Checks points in date-then-amount order and stops at the first failure. The date
			// must lie inside the node's span, the amount between 0 and cena, and amounts must not
			// fall. For amounts 10, 30, 20 the third row fails with code 03.
			foreach (DataRow dataRow in dsData.Tables[0].Select("", "datum, fakt"))
			{
				fakt = (decimal)dataRow["fakt"];
				datum = (DateTime)dataRow["datum"];
				if ((datum < nodeData.Zahajeni) ||
					(datum > nodeData.Dokonceni))
				{
					ok = false;
					strErr = "01: " + StringResource.GetString("strDatumMimoObdobi");
				}
				else if ((fakt < 0) ||
					(fakt > cena))
				{
					ok = false;
					strErr = "02: " + StringResource.GetString("strCenaMimoRozmezi");
				}
				else if (faktOld > fakt)
				{
					ok = false;
					strErr = "03: " + StringResource.GetString("strKlesajiciKrivka");
				}
				if (ok == false)
				{
					break;
				}
				faktOld = fakt;
			}
			if (ok == false)
			{
				MessageBox.Show(strErr, StringResource.GetString("strNeplatnaData"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return ok;
		}
		#endregion

		#region Řízení toolbaru
		private void nastavOvladani()
		{
			// Without a current data row, the delete button keeps its last state.
			if (flexSeznam.Row > 0)
			{
				tlbDelete.Enabled = flexSeznam.Rows[flexSeznam.Row].AllowEditing;
			}
		}
		#endregion

		#region provedPrepocetUdaju
		/// <summary>
		/// Turns a value typed in a derived column into the cumulative amount, measured from the
		/// previous row's fakt. Column 3 adds the period amount, column 4 multiplies a daily rate
		/// by the day gap (0 counts as 1), and column 5 takes a percent of cena. With a previous
		/// 100, a rate of 5 over 10 days gives 150; 10 % of 500 also gives 150. Other columns use
		/// the value as it is.
		/// </summary>
		private void provedPrepocetUdaju(int col, int row, decimal novaHodnota)
		{
			decimal faktPredchozi = (decimal)flexSeznam[row - 1, "fakt"];

			loadingData = true;
			try
			{
				switch (col)
				{
					case 3:
						novaHodnota = novaHodnota + faktPredchozi;
						break;
					case 4:
						TimeSpan span = (DateTime)flexSeznam[row, "datum"] - ((DateTime)flexSeznam[row - 1, "datum"]);
						novaHodnota = novaHodnota *
							(decimal)(span.Days == 0 ? 1 : span.Days) +
							faktPredchozi;
						break;
					case 5:
						novaHodnota = novaHodnota / 100 * cena + faktPredchozi;
						break;
				}
				// Clamped to 0 through cena, the same range kontrolaDat enforces.
				if (novaHodnota < 0)
				{
					novaHodnota = 0;
				}
				else if (novaHodnota > cena)
				{
					novaHodnota = cena;
				}
				flexSeznam[row, "fakt"] = novaHodnota;
			}
			finally
			{
				loadingData = false;
			}
		}
		#endregion

		#region spocitejObdobiADny
		/// <summary>
		/// Fills the derived columns from consecutive grid rows in display order; the first row
		/// gets zeros. If the previous row is 100 and the current one is 300 ten days later, with
		/// cena 1000, the result is period 200, daily 20 and 20 %. A zero day gap divides by 1.
		/// </summary>
		private void spocitejObdobiADny()
		{
			// ReSharper disable once TooWideLocalVariableScope
			TimeSpan spanDnu;
			decimal faktPredchozi;
			DateTime datumPredchozi = DateTime.MinValue;

			faktPredchozi = 0;
			for (int i = 1; i < flexSeznam.Rows.Count; i++)
			{
				if (i > 1)
				{
					decimal faktObdobi = (decimal)flexSeznam[i, "fakt"];
					flexSeznam[i, "obdobi"] = faktObdobi - faktPredchozi;
					spanDnu = (DateTime)flexSeznam[i, "datum"] - datumPredchozi;
					flexSeznam[i, "den"] = (faktObdobi - faktPredchozi) / (decimal)(spanDnu.Days == 0 ? 1 : spanDnu.Days);
					flexSeznam[i, "proc"] = (faktObdobi - faktPredchozi) / cena * 100;
				}
				else
				{
					flexSeznam[i, "obdobi"] = 0;
					flexSeznam[i, "den"] = 0;
					flexSeznam[i, "proc"] = 0;
				}
				datumPredchozi = (DateTime)flexSeznam[i, "datum"];
				faktPredchozi = (decimal)flexSeznam[i, "fakt"];
			}
		}
		#endregion

		#region rozpocitaniNaMesice
		private void rozpocitaniNaMesice()
		{
			// The unsaved-edit prompt comes first, because the recalculation replaces points in
			// dsData.
			if (dotazNaUlozeni() == false)
			{
				return;
			}

			try
			{
				GlobalObj.vpThread = new VPThread(nactiARozpocitejData);
				GlobalObj.vpThread.Start(StringResource.GetString("strPrepocetDat"));
				GlobalObj.vpThread = null;
			}
			finally
			{
				// Runs even if the worker fails, so row locks, styles and the delete button match
				// the rebuilt rows.
				nastavGrid();
				nastavOvladani();
			}
		}
		#endregion

		#region nactiARozpocitejData
		private void nactiARozpocitejData(object _context, object status)
		{
			try
			{
				string selectString;
				Debug.Assert(nodeData != null, "nodeData != null");
				switch (nodeData.typUzluDetail)
				{
					case GlobalObj.Typ_Uzlu_Detail.Celkem:
						selectString = "typ_krivky = 0";
						break;
					case GlobalObj.Typ_Uzlu_Detail.VlastniVykony:
						selectString = "typ_krivky = 1";
						break;
					case GlobalObj.Typ_Uzlu_Detail.InterniSubd:
					case GlobalObj.Typ_Uzlu_Detail.ExterniSubd:
						if (nodeData.k_dodavatel > 0)
						{
							selectString = "k_typ_pkv = " + nodeData.k_typ_pkv + " and k_dodavatel = " + nodeData.k_dodavatel;
						}
						else
						{
							selectString = "k_typ_pkv = " + nodeData.k_typ_pkv + " and k_dodavatel is null";
						}

						break;
					default:
						return;
				}
				// The month and year placeholders are filled for each generated month with
				// string.Format.
				selectString += " and mesic = {0} and rok = {1}";

				GlobalObj.NactiDataProDetail();

				dsData.BeginInit();
				try
				{
					//vypustit staré hodnoty - mimo zahájení a dokončení
					DataRow[] dataRows = dsData.Tables[0].Select(string.Format("datum > '{0}'", GlobalObj.TA), "datum, fakt");
					foreach (DataRow row in dataRows)
					{
						// Removes every point after GlobalObj.TA, except the start point at zero
						// and the end point at the full price.
						if ((
								(DateTime)row["datum"] != nodeData.Zahajeni) ||
							((decimal)row["fakt"] != Decimal.Zero)
						)
						{
							if ((
									(DateTime)row["datum"] != nodeData.Dokonceni) ||
								((decimal)row["fakt"] != cena)
							)
							{
								dsData.Tables[0].Rows.Remove(row);
							}
						}
					}
					//rozpocitat na mìsíce - kromì mìsíce zahájení a dokonèení
					decimal fakt = 0;
					// Generation starts at the later of GlobalObj.TA and the start, moved to the
					// last day of that month.
					DateTime datum = (GlobalObj.TA > nodeData.Zahajeni) ? GlobalObj.TA : nodeData.Zahajeni;

					datum = new DateTime(datum.Year, datum.Month, DateTime.DaysInMonth(datum.Year, datum.Month));
					// Adds one point for each month end before the end date. Each point holds a
					// running total of the first matching castka for that month and year. A month
					// with no amount repeats the previous total.
					while (datum < nodeData.Dokonceni)
					{
						// ReSharper disable once RedundantAssignment
						DataRow drKrivky;
						drKrivky = dsData.Tables[0].NewRow();
						drKrivky["datum"] = datum;

						dataRows = GlobalObj.dsSubdodavky.Tables[3].Select(string.Format(selectString, datum.Month, datum.Year));
						if (dataRows.Length > 0)
						{
							fakt += (decimal)dataRows[0]["castka"];
						}

						drKrivky["fakt"] = fakt;

						dsData.Tables[0].Rows.Add(drKrivky);

						datum = datum.AddMonths(1);
						// Reset to the month's last day because AddMonths from the 30th of a
						// 30-day month lands on the 30th of a 31-day month.
						datum = new DateTime(datum.Year, datum.Month, DateTime.DaysInMonth(datum.Year, datum.Month));
					}
					// AcceptChanges only marks the rows as unchanged; editovano stays true, so the
					// user is still asked to save.
					dsData.AcceptChanges();
					editovano = true;
				}
				finally
				{
					dsData.EndInit();
				}
				spocitejObdobiADny();
			}
			finally
			{
				if (GlobalObj.vpThread != null)
				{
					GlobalObj.vpThread.Hotovo();
				}
			}
		}
		#endregion

		#endregion

		#region Metody pro komunikaci s okolím

		/// <summary>
		/// Vrací nebo nastavuje zda je formulář v režimu &quot;jen pro čtení&quot;.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return readOnly;
			}
			set
			{
				// Takes effect only at the next nastavGrid call; changing it while the dialog is
				// open does not update the toolbar or the row locks.
				readOnly = value;
			}
		}

		/// <summary>
		/// Informuje o tom, zda došlo ke změnám v datech.
		/// </summary>
		/// <remarks>
		/// Typicky se používá k určení, zda je třeba data obnovit.
		/// </remarks>
		public bool Zmena
		{
			get
			{
				// True once at least one save has run while the dialog was open.
				return zmena;
			}
		}
		#endregion

		#region Události

		private void frmEditaceKVP_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The form stays open when the user cancels the prompt or the data fails validation.
			if (dotazNaUlozeni() == false)
			{
				e.Cancel = true;
			}
		}

		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Dispatches on the Tag strings set in InitializeComponent. Clicking the New button
			// itself adds an empty point; its drop-down also offers a copy.
			switch (e.Button.Tag.ToString())
			{
				case "first":
				case "prev":
				case "next":
				case "last":
					navigacePoGridu(e.Button.Tag.ToString());
					break;
				case "novy":
					zalozNovyZaznam(false);
					break;
				case "uloz":
					ulozData(true);
					break;
				case "del":
					smazZaznam();
					break;
				case "refresh":
					obnovData();
					break;
				case "recalc":
					rozpocitaniNaMesice();
					break;
			}
		}

		private void mnItemNovy_Click(object sender, EventArgs e)
		{
			zalozNovyZaznam(false);
		}

		private void mnItemNovyKopii_Click(object sender, EventArgs e)
		{
			zalozNovyZaznam(true);
		}

		private void flexSeznam_EnterCell(object sender, EventArgs e)
		{
			if (loadingData == false)
			{
				// Only editable data rows in the amount or derived columns open the clean editor;
				// date cells use the grid's own editor.
				if (flexSeznam.Row < 1 ||
					flexSeznam.Rows[flexSeznam.Row].AllowEditing == false)
				{
					return;
				}
				int rowSel = flexSeznam.RowSel;
				int colSel = flexSeznam.ColSel;

				if ((flexSeznam.Cols.Contains("fakt") && colSel == flexSeznam.Cols["fakt"].Index) ||
					(flexSeznam.Cols.Contains("obdobi") && colSel == flexSeznam.Cols["obdobi"].Index) ||
					(flexSeznam.Cols.Contains("den") && colSel == flexSeznam.Cols["den"].Index) ||
					(flexSeznam.Cols.Contains("proc") && colSel == flexSeznam.Cols["proc"].Index))
				{
					object objAktualniHodnota = flexSeznam.GetData(rowSel, colSel);
					decimal aktualniHodnota = 0;
					// ReSharper disable once MergeConditionalExpression
					if (objAktualniHodnota is decimal)
					{
						// A non-decimal cell value, such as DBNull, is shown as 0.
						aktualniHodnota = (decimal)flexSeznam.GetData(rowSel, colSel);
					}
					puvodniString = GlobalObj.FormatujCisloNaText(aktualniHodnota, 2, true);
					_myCleanEditor.StartEditing(rowSel, colSel);
					_myCleanEditor.Reinit(puvodniString);
				}
			}
		}

		private void flexSeznam_SetupEditor(object sender, RowColEventArgs e)
		{
			// Limits the date picker to the later of the start and GlobalObj.TA, up to the end
			// date. This matches the range kontrolaDat checks and the rows nastavGrid leaves
			// editable.
			if ((e.Row > 0) &&
				(e.Col == 1))
			{
				((flexSeznam.Editor as DateTimePicker)).MinDate = (nodeData.Zahajeni > GlobalObj.TA) ? nodeData.Zahajeni : GlobalObj.TA;
				((flexSeznam.Editor as DateTimePicker)).MaxDate = nodeData.Dokonceni;
			}
		}

		private void flexSeznam_AfterRowColChange(object sender, RangeEventArgs e)
		{
			nastavOvladani();
		}

		private void _myCleanEditor_KeyPress(object sender, KeyPressEventArgs e)
		{
			// ReSharper disable once LoopCanBeConvertedToQuery
			foreach (char character in alZnaky)
			{
				if (character == e.KeyChar)
				{
					// Allowed keys pass through; any other key is marked handled and dropped.
					return;
				}
			}
			e.Handled = true;
		}

		private void flexSeznam_AfterEdit(object sender, RowColEventArgs e)
		{
			// Used for edits made by the grid's own editor, such as dates. A pending tick is not
			// re-armed, and the row it already targets is kept.
			if (tmr.Enabled == false)
			{
				lastId = (int)flexSeznam[e.Row, "id"];
				editovano = true;
				tmr.Enabled = true;
				tmr.Start();
			}
		}

		//dode pro odstranění problému se zobrazením grafu
		//kdy se to neprovedlo respektive se to mělo provést dříve než se vykreslí graf [aspe-158]
		//bohužel se nepodařilo najít event, na který se dá navěsit
		private void tmr_Tick(object sender, EventArgs e)
		{
			// Stopped first so each arming gives a single tick. The delay lets the bound grid
			// finish re-sorting before the row is searched for by id.
			tmr.Stop();
			tmr.Enabled = false;

			// Only rows 1 to Rows.Count - 2 are searched, so the final row is never reselected
			// here.
			for (int i = 1; i < flexSeznam.Rows.Count - 1; i++)
			{
				if ((int)flexSeznam[i, "id"] == lastId)
				{
					flexSeznam.Row = flexSeznam.Rows[i].Index;
					spocitejObdobiADny();
					// ReSharper disable once TooWideLocalVariableScope
					decimal puvodniHodnota;

					// Reloads the clean editor from the reselected row, or closes it if that row
					// is locked.
					if (_myCleanEditor.Focused)
					{
						if (flexSeznam.Rows[flexSeznam.Row].AllowEditing)
						{
							puvodniHodnota = (decimal)flexSeznam.GetData(flexSeznam.Row, flexSeznam.Col);
							puvodniString = GlobalObj.FormatujCisloNaText(puvodniHodnota, 2, true);
							_myCleanEditor.Reinit(GlobalObj.FormatujCisloNaText(puvodniHodnota, 2, true));
						}
						else
						{
							_myCleanEditor.EndEditing();
						}
					}
					break;
				}
			}
		}

		public bool AfterEdit(int row, int col, string novyText, out string opravenyText)
		{
			// Unchanged text does nothing. Otherwise the text is parsed, converted into the row's
			// cumulative amount, marked unsaved, and the timer is armed to recompute and reselect.
			if (puvodniString != novyText)
			{
				decimal novaHodnota = GlobalObj.FormatujTextNaDecimal(novyText);
				lastId = (int)flexSeznam[row, "id"];

				provedPrepocetUdaju(col, row, novaHodnota);

				editovano = true;

				if (tmr.Enabled == false)
				{
					tmr.Enabled = true;
					// ReSharper disable once RedundantCheckBeforeAssignment
					if (tmr.Enabled)
					{
						tmr.Start();
					}
				}
			}
			// Always accepts the edit and returns no corrected text.
			opravenyText = string.Empty;
			return true;
		}

		#endregion
	}
}
