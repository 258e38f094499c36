/*
 * Lets the user map each row of a DataSet passed to Init to an item from the PKV code list of one
 * KV, then sends the old-to-new code pairs to the data module. Init, or a new choice in comboBox1,
 * loads the code list through modulDZ into dsKv, builds a code-to-text map from it and binds the
 * grid, adding the editable "txt" column and the code column "nove". A choice reaches "nove"
 * either from the popup _fPkv or from text typed into "txt" and confirmed with Enter. _fPkv is
 * shown non-modally and polled by timer1 until it hides. CellChanged then keeps "txt" in step with
 * "nove". Init must run before the form is used, since every handler reads the fields it sets.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using C1.Win.C1FlexGrid;
using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.DatoveZakladny.HistorieVyskytu {
	/// <summary>
	/// Formulář pro párování PKV.
	/// </summary>
	public class frmParovaniPKV_HV : AspeClient.Tools.AspeBaseForm {
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ImodulDatoveZakladny modulDZ;
		private int kKV, kDZ;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// A single popup instance is reused by both the button path and the Enter path.
		/// timer1_Tick reads its OK and _vybranyKod only after it hides.
		/// </summary>
		private fTreeListPKV _fPkv = new fTreeListPKV();
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ComboBox comboBox1;
		/// <summary>
		/// _NewKod and _OldKod are only stored and later passed unchanged to PKVVyparujPKV_HV when
		/// the button confirms.
		/// </summary>
		private int _NewKod;
		private int _OldKod;
		/// <summary>
		/// dsKv holds the code-list result that feeds the grid map and the popup. It is replaced
		/// whenever the KV changes. dsDZ is indexed by comboBox1's selected index.
		/// </summary>
		private DataSet dsKv, dsDZ;

		/// <summary>
		/// Constructor.
		/// </summary>
		public frmParovaniPKV_HV() {
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Inicializace formu.
		/// </summary>
		/// <param name="modulDZ">Modul datových základen.</param>
		/// <param name="ds">Dataset s PKV určenými ke spárování.</param>
		/// <param name="noveKV">Kód KV z číselníku</param>
		/// <param name="Oldkod">Kód staré historie výskytu</param>
		/// <param name="kDz">Kod DZ</param>
		public void Init(ImodulDatoveZakladny modulDZ, DataSet ds, int noveKV, int Oldkod,int kDz,int Newkod) {
			_NewKod = Newkod;
			_OldKod = Oldkod;
			this.modulDZ = modulDZ;
			this.kKV = noveKV;
			this.kDZ = kDz;

			// Vrácení číselníku PKV pro combo
			string strSQL = string.Format(
				@"select * from c_kv_pkv where k_kv = {0};
					select * from c_kv_typy where kod = any(select k_typ_pkv from c_kv_pkv where k_kv = {0})
					", kKV);
			// Both statements run in one call, so dsKv comes back with two tables, looked up below
			// as "table" and "table1".
			dsKv = modulDZ.SpustPrikaz(strSQL);

			// vytvoření hashtable pro buňky s valuelistem
			Hashtable combo = new Hashtable(dsKv.Tables["table1"].Rows.Count);
			// The key is the row's kod and the display text is "znacka - nazev". If kod repeats,
			// the first row wins; without the guard, Hashtable.Add would throw on the duplicate.
			foreach (DataRow r in dsKv.Tables["table1"].Rows) {
				if (!combo.ContainsKey(r["kod"])) {
					combo.Add(r["kod"], r["znacka"].ToString().Trim() + " - " + r["nazev"]);
				}
			}

			// The columns are added before binding so the grid creates columns for them. If the
			// table already has a "txt" or "nove" column, Add throws. The table must also contain
			// kod, typ_ciselniku and popis, or the Cols lookups below return null.
			ds.Tables[0].Columns.Add("txt", typeof(string));
			ds.Tables[0].Columns.Add("nove", typeof(int));
			c1FlexGrid1.DataSource = ds.Tables[0];
			c1FlexGrid1.Cols["kod"].Visible = false;
			c1FlexGrid1.Cols["typ_ciselniku"].Visible = false;
			this.c1FlexGrid1.Cols["popis"].Width = 175;
			this.c1FlexGrid1.Cols["popis"].AllowEditing = false;
			this.c1FlexGrid1.Cols["popis"].Caption = "Popis";
			this.c1FlexGrid1.Cols["popis"].TextAlign = TextAlignEnum.LeftCenter;
			// The narrow "nove" column shows only the "..." button. That button raises
			// CellButtonClick, and the DataMap turns stored codes into display text.
			this.c1FlexGrid1.Cols["nove"].Width = SdileneObjekty.SirkaScrollBoxu()+1;
			this.c1FlexGrid1.Cols["nove"].AllowResizing = false;
			this.c1FlexGrid1.Cols["nove"].ComboList = "...";
			this.c1FlexGrid1.Cols["nove"].Caption = "";
			this.c1FlexGrid1.Cols["nove"].DataMap = combo;
			this.c1FlexGrid1.Cols["nove"].TextAlign = TextAlignEnum.LeftCenter;
			this.c1FlexGrid1.Cols["txt"].AllowEditing = true;
			this.c1FlexGrid1.Cols["txt"].Width = 124;
			this.c1FlexGrid1.Cols["txt"].Caption = "Nahradit";
			this.c1FlexGrid1.Cols["txt"].TextAlign = TextAlignEnum.LeftCenter;

			// Row 0 is the fixed header, so data starts at 1. Here every "nove" value is still
			// DBNull, so each "txt" is set to "".
			for (int i = 1; i < c1FlexGrid1.Rows.Count; i++) {
				c1FlexGrid1[i, "txt"] = (c1FlexGrid1[i,"nove"] is int) ? c1FlexGrid1.Cols["nove"].DataMap[c1FlexGrid1[i,"nove"]] : "";
			}
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParovaniPKV_HV));
			this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panel3 = new System.Windows.Forms.Panel();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1FlexGrid1
			// 
			this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
			this.c1FlexGrid1.Name = "c1FlexGrid1";
			this.c1FlexGrid1.Rows.Count = 1;
			this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
			this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
			this.c1FlexGrid1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_CellButtonClick);
			this.c1FlexGrid1.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.c1FlexGrid1_KeyDownEdit);
			this.c1FlexGrid1.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_CellChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Name = "button1";
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.c1FlexGrid1);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.comboBox1);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
			// 
			// comboBox1
			// 
			resources.ApplyResources(this.comboBox1, "comboBox1");
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Name = "comboBox1";
			this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// frmParovaniPKV_HV
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmParovaniPKV_HV";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Vrácení pozice a names aktuální buňky.
		/// </summary>
		private void c1FlexGrid1_CellButtonClick(object sender, RowColEventArgs e) {
			// Vrácení aktuální pozice buňky ve flex gridu
			Rectangle rect = c1FlexGrid1.RectangleToScreen(c1FlexGrid1.ClientRectangle);
			// This converts the cell position to screen coordinates: the grid's screen rectangle
			// plus the column's left edge and the row's bottom edge, adjusted by ScrollPosition
			// when the grid is scrolled.
			int x = rect.X + c1FlexGrid1.Cols["txt"].Left + c1FlexGrid1.ScrollPosition.X;
			int y = rect.Y + c1FlexGrid1.Rows[e.Row].Bottom + c1FlexGrid1.ScrollPosition.Y + _fPkv.Height;
			// Parametry pro typ element, pro odstranění dat z ostatních oken
			_fPkv._Nastav(dsKv.Tables["table1"], dsKv.Tables["table"], kKV, c1FlexGrid1[e.Row, e.Col], c1FlexGrid1[e.Row,"typ_ciselniku"], x, y, "", true, false);
			// Show is non-modal and returns at once, so timer1 takes over and waits for the popup
			// to close.
			_fPkv.Show();
			timer1.Enabled = true;
		}

		/// <summary>
		/// Párování ŽD, kontrola obsahu
		/// </summary>
		private void button1_Click(object sender, EventArgs e) {
			foreach (DataRow r in ((DataTable)c1FlexGrid1.DataSource).Rows) {
				if (r["nove"] is int) continue;
				MessageBox.Show(StringResource.GetString("strNejsouSparovaneVsechnyPKV"));
				// The button's designer DialogResult is OK. Resetting it to None keeps the form
				// open when any row still has DBNull in "nove".
				this.DialogResult = DialogResult.None;
				return;
			}
			DataSet ds = new DataSet();
			DataTable dt = new DataTable();
			dt.Columns.Add("old", typeof(int));
			dt.Columns.Add("new", typeof(int));
			ds.Tables.Add(dt);
			foreach (DataRow r in ((DataTable)c1FlexGrid1.DataSource).Rows) {
				// Each grid row becomes one pair: old is the row's original kod and new is the
				// chosen code.
				dt.Rows.Add(new object[] { r["kod"], r["nove"] });
			}
			modulDZ.PKVVyparujPKV_HV(_OldKod, ds,_NewKod);
		}

		/// <summary>
		/// Po skrytí z. treeview, nastavení Cell Content
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e) {
			// The timer keeps ticking, at the WinForms default of 100 ms since no Interval is set,
			// until the popup is no longer visible. It stops itself on that first tick.
			if (!_fPkv.Visible) {
				timer1.Enabled = false;
				if ((_fPkv.OK) && (_fPkv._vybranyKod != -1)) {
					int Row = -1;
					try {
						Row = c1FlexGrid1.Row;
					} catch{}
					
					// The code goes to the grid's current row at the moment the popup closes, not
					// necessarily the row whose button opened it. Writing "nove" raises
					// CellChanged, which refreshes "txt".
					c1FlexGrid1[Row, "nove"] = _fPkv._vybranyKod;
				}
			}
		}

		/// <summary>
		/// Po změně buňky, nastavení hodnoty ve vedlejším sloupci
		/// </summary>
		private void c1FlexGrid1_CellChanged(object sender, RowColEventArgs e) {
			if ((c1FlexGrid1.Cols[e.Col].Name == "nove") && (e.Row > 0)) {
				// A code missing from the DataMap makes the Hashtable lookup yield null for "txt".
				c1FlexGrid1[e.Row, "txt"] = (c1FlexGrid1[e.Row, "nove"] is int) ? c1FlexGrid1.Cols["nove"].DataMap[c1FlexGrid1[e.Row, "nove"]] : "";
			}
		}

		/// <summary>
		/// Po stisknutí return, zkontroluje celej text v buňce a nastavení hodnoty v buňce
		/// </summary>
		private void c1FlexGrid1_KeyDownEdit(object sender, KeyEditEventArgs e) {
			if ((e.KeyCode == Keys.Return) && (c1FlexGrid1.Cols[e.Col].Name == "txt")) {
				// An empty editor is left as typed, and no lookup or popup follows.
				if (c1FlexGrid1.Editor.Text.Equals(string.Empty)) return;

				// Vrácení aktuální pozice buňky ve flex gridu
				Rectangle rect = c1FlexGrid1.RectangleToScreen(c1FlexGrid1.ClientRectangle);
				int x = rect.X + c1FlexGrid1.Cols["txt"].Left + c1FlexGrid1.ScrollPosition.X;
				int y = rect.Y + c1FlexGrid1.Rows[e.Row].Bottom + c1FlexGrid1.ScrollPosition.Y + _fPkv.Height;
				// Parametry pro typ element, pro odstranění dat z ostatních oken
				_fPkv._Nastav(dsKv.Tables["table1"], dsKv.Tables["table"], kKV, c1FlexGrid1[e.Row, "nove"], c1FlexGrid1[e.Row, "typ_ciselniku"], x, y, "", true, false);

				int kod = _fPkv.GetPKVCodeFromName(c1FlexGrid1.Editor.Text);
				// Only a positive code counts as a match. For example, text resolving to 12 sets
				// "nove" to 12 and replaces the editor text with the mapped "znacka - nazev".
				if (kod > 0) {
					c1FlexGrid1[e.Row, "nove"] = kod;
					c1FlexGrid1.Editor.Text = c1FlexGrid1.Cols["nove"].DataMap[kod].ToString();
				} else {
					// On no match, the editor reverts to the row's current mapped text, or "" if
					// none, and the popup opens so the user can pick an item.
					c1FlexGrid1.Editor.Text = (c1FlexGrid1[e.Row, "nove"] is int) ? c1FlexGrid1.Cols["nove"].DataMap[c1FlexGrid1[e.Row, "nove"]].ToString() : "";
					_fPkv.Show();
					timer1.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Dojde ke změně DZ, je nutno zjistit nový KV a upravit číselník párování
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
			this.Cursor = Cursors.WaitCursor;
			// comboBox1's items must sit in the same order as the rows of dsDZ.Tables[0], because
			// the selected index is used directly as a row index.
			kDZ = (int)dsDZ.Tables[0].Rows[comboBox1.SelectedIndex]["kod"];
			DataSet dsKV = modulDZ.VratVlastnostiZTabulky("d_str_dz",new string[]{"k_kv"}, "kod = "+kDZ);
			// The local dsKV holds the d_str_dz lookup only; the field dsKv is refilled below. If
			// no k_kv exists, or it is DBNull, the grid is emptied down to its header row and kKV
			// keeps its previous value.
			if ((dsKV.Tables[0].Rows.Count > 0) && (dsKV.Tables[0].Rows[0]["k_kv"] is int))
				kKV = (int)dsKV.Tables[0].Rows[0]["k_kv"];
			else {
				c1FlexGrid1.DataSource = null;
				c1FlexGrid1.Rows.Count = 1;
				this.Cursor = Cursors.Default;
				return;
			}
			DataSet ds = modulDZ.PKVVratPolozky(kDZ);
			// Vrácení číselníku PKV pro combo
			string strSQL = string.Format(
				@"select * from c_kv_pkv where k_kv = {0};
					select * from c_kv_typy where kod = any(select k_typ_pkv from c_kv_pkv where k_kv = {0})
					", kKV);
			dsKv = modulDZ.SpustPrikaz(strSQL);

			// vytvoření hashtable pro buňky s valuelistem
			Hashtable combo = new Hashtable(dsKv.Tables["table1"].Rows.Count);
			foreach (DataRow r in dsKv.Tables["table1"].Rows) {
				if (!combo.ContainsKey(r["kod"])) {
					combo.Add(r["kod"], r["znacka"].ToString().Trim() + " - " + r["nazev"]);
				}
			}
			ds.Tables[0].Columns.Add("txt", typeof(string));
			ds.Tables[0].Columns.Add("nove", typeof(int));
			// Unlike Init, each row starts paired with its own code, so "txt" is filled for codes
			// present in the new map.
			foreach (DataRow r in ds.Tables[0].Rows) {
				r["nove"] = r["kod"];
			}
			c1FlexGrid1.DataSource = ds.Tables[0];
			c1FlexGrid1.Cols[0].Width = 23;
			c1FlexGrid1.Cols["kod"].Visible = false;
			c1FlexGrid1.Cols["typ_ciselniku"].Visible = false;
			this.c1FlexGrid1.Cols["popis"].Width = 175;
			this.c1FlexGrid1.Cols["popis"].AllowEditing = false;
			this.c1FlexGrid1.Cols["popis"].Caption = "Popis";
			this.c1FlexGrid1.Cols["popis"].TextAlign = TextAlignEnum.LeftCenter;
			this.c1FlexGrid1.Cols["nove"].Width = SdileneObjekty.SirkaScrollBoxu()+1;
			this.c1FlexGrid1.Cols["nove"].AllowResizing = false;
			this.c1FlexGrid1.Cols["nove"].ComboList = "...";
			this.c1FlexGrid1.Cols["nove"].Caption = "";
			this.c1FlexGrid1.Cols["nove"].DataMap = combo;
			this.c1FlexGrid1.Cols["nove"].TextAlign = TextAlignEnum.LeftCenter;
			this.c1FlexGrid1.Cols["txt"].AllowEditing = true;
			this.c1FlexGrid1.Cols["txt"].Width = 124;
			this.c1FlexGrid1.Cols["txt"].Caption = "Nahradit";
			this.c1FlexGrid1.Cols["txt"].TextAlign = TextAlignEnum.LeftCenter;

			for (int i = 1; i < c1FlexGrid1.Rows.Count; i++) {
				c1FlexGrid1[i, "txt"] = (c1FlexGrid1[i, "nove"] is int) ? c1FlexGrid1.Cols["nove"].DataMap[c1FlexGrid1[i, "nove"]] : "";
			}
			this.Cursor = Cursors.Default;
		}
	}//frmParovaniPKV_HV
}
