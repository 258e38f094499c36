/*
 * Lets the user pair each grid row (an existing item with codes "kod" and "popis") with a code
 * from a chosen classification, then sends the old/new pairs to the module. Either Init fills a
 * combo of root bases, whose selection handler loads the base's items and pre-pairs those whose
 * code exists in the classification, or Init takes a ready table and classification code. Column
 * "nove" holds the chosen code and "txt" shows its mapped text. A code is set from the popup tree
 * list, which a timer polls, or by pressing Enter in "txt". Init must run first, since every
 * handler reads modulDZ, dsKv and kKV.
 */
#region file header block...
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

using AspeServer.Interface;

using AspeClient.Tools;
#endregion

namespace AspeClient.DatoveZakladny
{
	public class frmParovaniPKV : AspeBaseForm
	{
        /// <summary>
        /// Non-modal popup reused for every pick; timer1 watches it and copies its result back into
        /// the current row.
        /// </summary>
        private fTreeListPKV _fPkv = new fTreeListPKV();
		private C1FlexGrid c1FlexGrid1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.IContainer components;
		private ImodulDatoveZakladny modulDZ;
		/// <summary>
		/// Classification code whose items fill the "nove" map and the popup.
		/// </summary>
		int kKV;
		/// <summary>
		/// Base code passed to PKVVyparujPKV; taken from the combo row or from the second Init.
		/// </summary>
		int kDZ;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ComboBox comboBox1;
		/// <summary>
		/// Result of the two-query command; the map and popup read its tables "table1" and "table".
		/// </summary>
		private DataSet dsKv;
		/// <summary>
		/// Root bases in combo order, so a combo index is also a row index here.
		/// </summary>
		private DataSet dsDZ;

		public frmParovaniPKV()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Setting SelectedIndex raises comboBox1_SelectedIndexChanged, which loads the grid, so
		/// dsDZ is assigned before the loop.
		/// </summary>
		public void Init(ImodulDatoveZakladny modulDZ, int kDZ, bool zobrazitCombo)
		{
			this.modulDZ = modulDZ;
			dsDZ = modulDZ.VratKorenoveZakladny(AspeServer.Interface.PRAVA_VARIANTY.kReadOnly, true);
			foreach (DataRow dr in dsDZ.Tables[0].Rows)
			{
				comboBox1.Items.Add(dr["znackanazev"]);
				// Selects the row whose code matches kDZ; if several rows match, the last one ends
				// up selected.
				if ((int)dr["kod"] == kDZ)
					comboBox1.SelectedIndex = comboBox1.Items.Count - 1;
			}
			// With no match the last base is chosen; with an empty list this sets -1 and loads
			// nothing.
			if(comboBox1.SelectedIndex < 0)
				comboBox1.SelectedIndex = comboBox1.Items.Count - 1;
			// With the combo hidden, the user cannot switch the base.
			this.panel3.Visible = zobrazitCombo;
		}

		/// <summary>
		/// Uses the caller's table as is; its first table must have "kod", "typ_ciselniku" and
		/// "popis" columns and must not already have "txt" or "nove".
		/// </summary>
		public void Init(ImodulDatoveZakladny modulDZ, DataSet ds, int noveKV, int kDZ)
		{
			this.modulDZ = modulDZ;
			kKV = noveKV;
			this.kDZ = kDZ;
			string dotaz = String.Format(@"select * from c_kv_pkv where k_kv = {0};
					select * from c_kv_typy where kod = any(select k_typ_pkv from c_kv_pkv where k_kv = {0})
					", kKV);
			dsKv = modulDZ.SpustPrikaz(dotaz);
			// Map from classification code to "znacka - nazev"; on a duplicate code the first row
			// wins. It drives both the "nove" cell text and "txt".
			Hashtable ht = new Hashtable(dsKv.Tables["table1"].Rows.Count);
			foreach (DataRow row in dsKv.Tables["table1"].Rows)
			{
				if (!ht.ContainsKey(row["kod"]))
					ht.Add(row["kod"], row["znacka"].ToString().Trim() + " - " + row["nazev"]);
			}
			ds.Tables[0].Columns.Add("txt", typeof(string));
			ds.Tables[0].Columns.Add("nove", typeof(int));// labely v tabulce zmenene PKV
			this.c1FlexGrid1.DataSource = ds.Tables[0];
			this.c1FlexGrid1.Cols["kod"].Visible = false;
			this.c1FlexGrid1.Cols["typ_ciselniku"].Visible = false;
			this.c1FlexGrid1.Cols["popis"].Width = 175;
			this.c1FlexGrid1.Cols["popis"].AllowEditing = false;
			this.c1FlexGrid1.Cols["popis"].Caption = StringResource.GetString("strPopis");
			this.c1FlexGrid1.Cols["popis"].TextAlign = TextAlignEnum.LeftCenter;
			this.c1FlexGrid1.Cols["nove"].Width = SdileneObjekty.SirkaScrollBoxu() + 1;// o scrollbar + border o šířce 1
			this.c1FlexGrid1.Cols["nove"].AllowResizing = false;
			// A "..." ComboList makes the cell show a button, which raises CellButtonClick instead
			// of opening a list.
			this.c1FlexGrid1.Cols["nove"].ComboList = "...";
			this.c1FlexGrid1.Cols["nove"].Caption = "";
			this.c1FlexGrid1.Cols["nove"].DataMap = ht;
			this.c1FlexGrid1.Cols["nove"].TextAlign = TextAlignEnum.LeftCenter;
			this.c1FlexGrid1.Cols["txt"].AllowEditing = true;
			this.c1FlexGrid1.Cols["txt"].Width = 124;
			this.c1FlexGrid1.Cols["txt"].Caption = StringResource.GetString("strNahradit");
			this.c1FlexGrid1.Cols["txt"].TextAlign = TextAlignEnum.LeftCenter;
			// Row 0 is the header row; grid rows map to table rows from 1 on.
			for (int i = 1; i < this.c1FlexGrid1.Rows.Count; i++)
			{
				this.c1FlexGrid1[i, "txt"] = c1FlexGrid1[i, "nove"] is int ? this.c1FlexGrid1.Cols["nove"].DataMap[c1FlexGrid1[i, "nove"]] : "";
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParovaniPKV));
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
			// frmParovaniPKV
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmParovaniPKV";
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
		/// Places the popup at the "txt" column's left edge, using the row's bottom plus the
		/// popup's height, in screen coordinates. It then shows the popup non-modally and starts
		/// polling.
		/// </summary>
		private void c1FlexGrid1_CellButtonClick(object sender, RowColEventArgs e)
		{
            Rectangle rect = this.c1FlexGrid1.RectangleToScreen(this.c1FlexGrid1.ClientRectangle);

            int left = rect.X + this.c1FlexGrid1.Cols["txt"].Left + this.c1FlexGrid1.ScrollPosition.X;
            int top = rect.Y + this.c1FlexGrid1.Rows[e.Row].Bottom + this.c1FlexGrid1.ScrollPosition.Y + _fPkv.Height;
			// The clicked cell's value (the current "nove" code) and the row's "typ_ciselniku" are
			// passed, presumably so the popup can preselect and filter.
			_fPkv._Nastav(dsKv.Tables["table1"], dsKv.Tables["table"], kKV, this.c1FlexGrid1[e.Row, e.Col], this.c1FlexGrid1[e.Row, "typ_ciselniku"], left, top, "", true, false);
            _fPkv.Show();
			timer1.Enabled = true;
		}

		/// <summary>
		/// Any row without an int "nove" shows a message. Setting DialogResult to None undoes the
		/// button's OK result, so the form stays open.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			foreach (DataRow row in (this.c1FlexGrid1.DataSource as DataTable).Rows)
			{
				if (!(row["nove"] is int))
				{
					MessageBox.Show(StringResource.GetString("strNejsouSparovaneVsechnyPKV"));
					this.DialogResult = System.Windows.Forms.DialogResult.None;
					return;
				}
			}
			// One row per grid row: "old" is the item's own code and "new" is the paired code.
			DataSet ds = new DataSet();
			DataTable dt = new DataTable();
			dt.Columns.Add("old", typeof(int));
			dt.Columns.Add("new", typeof(int));
			ds.Tables.Add(dt);
			foreach (DataRow row in (this.c1FlexGrid1.DataSource as DataTable).Rows)
			{
				dt.Rows.Add(new object[]{row["kod"], row["nove"]});
			}
			modulDZ.PKVVyparujPKV(kDZ, ds);
		}

		/// <summary>
		/// Acts once the popup has been hidden; the timer stops, and a code of -1 or a popup not
		/// confirmed with OK leaves the row unchanged.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
            if (!_fPkv.Visible)
			{
				timer1.Enabled = false;
				if (_fPkv.OK)
				{
					if (_fPkv._vybranyKod != -1)
					{
						// If reading the current row throws, r stays -1 and that value is used as
						// the row index.
						int r = -1;
						try
						{
							r = this.c1FlexGrid1.Row;
						}
						catch {};
						// Writing "nove" raises CellChanged, which refreshes "txt".
						this.c1FlexGrid1[r, "nove"] = _fPkv._vybranyKod;
					}
				}
			}
		}

		/// <summary>
		/// Keeps "txt" in step with "nove": mapped text for an int code, otherwise empty. Column -1
		/// and header row 0 are ignored.
		/// </summary>
		private void c1FlexGrid1_CellChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (e.Col != -1 && this.c1FlexGrid1.Cols[e.Col].Name == "nove" && e.Row > 0)
			{
				this.c1FlexGrid1[e.Row, "txt"] = c1FlexGrid1[e.Row, "nove"] is int ? this.c1FlexGrid1.Cols["nove"].DataMap[c1FlexGrid1[e.Row,  "nove"]] : "";
			}
		}

		private void c1FlexGrid1_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (this.c1FlexGrid1.Cols[e.Col].Name == "txt")
				{
					// An empty editor leaves the cell as it is, without a lookup.
					if (this.c1FlexGrid1.Editor.Text.Equals(String.Empty))
						return;
					Rectangle rect = this.c1FlexGrid1.RectangleToScreen(this.c1FlexGrid1.ClientRectangle);

					int left = rect.X + this.c1FlexGrid1.Cols["txt"].Left + this.c1FlexGrid1.ScrollPosition.X;
					int top = rect.Y + this.c1FlexGrid1.Rows[e.Row].Bottom + this.c1FlexGrid1.ScrollPosition.Y + _fPkv.Height;
					// _Nastav is called before the name lookup so the popup is loaded with this
					// classification and row.
					_fPkv._Nastav(dsKv.Tables["table1"], dsKv.Tables["table"], kKV, this.c1FlexGrid1[e.Row, "nove"], this.c1FlexGrid1[e.Row, "typ_ciselniku"], left, top, "", true, false);
					int kod = _fPkv.GetPKVCodeFromName(this.c1FlexGrid1.Editor.Text);
					// The lookup is treated as found only for a code above zero. The editor then
					// shows the canonical map text, for example "A1 - Name" instead of the typed
					// "A1".
					if (kod > 0)
					{
						this.c1FlexGrid1[e.Row, "nove"] = kod;
						this.c1FlexGrid1.Editor.Text = this.c1FlexGrid1.Cols["nove"].DataMap[kod].ToString();
					}
					else
					{
						// With no match, the typed text is replaced by the current pairing's text
						// and the popup opens for a manual pick.
						this.c1FlexGrid1.Editor.Text = c1FlexGrid1[e.Row, "nove"] is int ? this.c1FlexGrid1.Cols["nove"].DataMap[c1FlexGrid1[e.Row, "nove"]].ToString() : "";
                        _fPkv.Show();
						timer1.Enabled = true;
					}
				}
			}
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// The combo index is the row index in dsDZ, since Init added the items in row order.
			this.kDZ = (int)dsDZ.Tables[0].Rows[comboBox1.SelectedIndex]["kod"];
			DataSet ds = modulDZ.VratVlastnostiZTabulky("d_str_dz", new string[]{"k_kv"}, "kod = " +  this.kDZ);
			// A base with no row or no int "k_kv" has no classification, so the grid is emptied
			// down to its header row and the method returns.
			if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["k_kv"] is int)
				this.kKV = (int)ds.Tables[0].Rows[0]["k_kv"];
			else
			{
				this.c1FlexGrid1.DataSource = null;
				this.c1FlexGrid1.Rows.Count = 1;
				this.Cursor = Cursors.Default;
				return;
			}
			// Reloads the base's items; the new "txt" and "nove" columns are added to this fresh
			// table on every selection.
			DataSet dsExist = modulDZ.PKVVratPolozky(kDZ);
			string dotaz = String.Format(@"select * from c_kv_pkv where k_kv = {0};
					select * from c_kv_typy where kod = any(select k_typ_pkv from c_kv_pkv where k_kv = {0})
					", kKV);
			dsKv = modulDZ.SpustPrikaz(dotaz);
			Hashtable ht = new Hashtable(dsKv.Tables["table1"].Rows.Count);
			foreach (DataRow row in dsKv.Tables["table1"].Rows)
			{
				if (!ht.ContainsKey(row["kod"]))
					ht.Add(row["kod"], row["znacka"].ToString().Trim() + " - " + row["nazev"]);
			}
			dsExist.Tables[0].Columns.Add("txt", typeof(string));
			dsExist.Tables[0].Columns.Add("nove", typeof(int));
			foreach (DataRow row in dsExist.Tables[0].Rows)
			{
				// A row whose code is present in the new classification starts matched to it and
				// needs no manual matching.
				if (ht.ContainsKey(row["kod"]))
					row["nove"] = row["kod"];
			}
			// Column 0 is the grid's fixed row-header column; column setup then matches the second
			// Init.
			this.c1FlexGrid1.DataSource = dsExist.Tables[0];
			this.c1FlexGrid1.Cols[0].Width = 23;
			this.c1FlexGrid1.Cols["kod"].Visible = false;
			this.c1FlexGrid1.Cols["typ_ciselniku"].Visible = false;
			this.c1FlexGrid1.Cols["popis"].Width = 175;
			this.c1FlexGrid1.Cols["popis"].AllowEditing = false;
			this.c1FlexGrid1.Cols["popis"].Caption = StringResource.GetString("strPopis");
			this.c1FlexGrid1.Cols["popis"].TextAlign = TextAlignEnum.LeftCenter;
			this.c1FlexGrid1.Cols["nove"].Width = SdileneObjekty.SirkaScrollBoxu() + 1;// o scrollbar + border o šířce 1
			this.c1FlexGrid1.Cols["nove"].AllowResizing = false;
			this.c1FlexGrid1.Cols["nove"].ComboList = "...";
			this.c1FlexGrid1.Cols["nove"].Caption = "";
			this.c1FlexGrid1.Cols["nove"].DataMap = ht;
			this.c1FlexGrid1.Cols["nove"].TextAlign = TextAlignEnum.LeftCenter;
			this.c1FlexGrid1.Cols["txt"].AllowEditing = true;
			this.c1FlexGrid1.Cols["txt"].Width = 124;
			this.c1FlexGrid1.Cols["txt"].Caption = StringResource.GetString("strNahradit");
			this.c1FlexGrid1.Cols["txt"].TextAlign = TextAlignEnum.LeftCenter;
			for (int i = 1; i < this.c1FlexGrid1.Rows.Count; i++)
			{
				this.c1FlexGrid1[i, "txt"] = c1FlexGrid1[i, "nove"] is int ? this.c1FlexGrid1.Cols["nove"].DataMap[c1FlexGrid1[i, "nove"]] : "";
			}
			this.Cursor = Cursors.Default;
		}
	}
}
