/*
 * Shows the categories of the current variant in a grid, lets the user pick one, clear it or
 * create a new one, and stores the result in kKat, which callers read through kod_kategorie. When
 * the dialog was given a list of item codes and _fromSeznam is true, each of those items is also
 * updated with UpdatujKategoriiPolozky before the dialog closes with OK. Load calls GridConstruct,
 * which tags each grid row with its source DataRow. Double-click, Return and OK all read the "kod"
 * column from the selected row's Tag. The search box drives vyhledavej, whose hit list and last
 * term are cached in vyskyty and vyhledavano between presses.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeSdilene;
using AspeClient.Tools;
using AspeClient.Rozpocet;
using static AspeSdilene.Tools;
using AspeClient.SdileneCtrls.MR.xgrid;
using AspeClient.SdileneCtrls.TextBoxs;
using System.Data;

namespace AspeClient.Rozpocet.HromadneAkce
{
	public class frmHromadnaZmenaKategorie : AspeBaseForm
	{
		#region Constructors

		public frmHromadnaZmenaKategorie()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Both text boxes get an opaque light yellow panel, matching the TextBoxColor set in
			// the designer.
			nazevTextBox.BackColorPanel.BackColor = Color.FromArgb(255, 255, 255, 192);
			znackaTextBox.BackColorPanel.BackColor = Color.FromArgb(255, 255, 255, 192);
		}

		/// <summary>
		/// With fromSeznam false the dialog only returns the chosen key through kod_kategorie and
		/// updates no items.
		/// </summary>
		public frmHromadnaZmenaKategorie(bool fromSeznam)
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			nazevTextBox.BackColorPanel.BackColor = Color.FromArgb(255, 255, 255, 192);
			znackaTextBox.BackColorPanel.BackColor = Color.FromArgb(255, 255, 255, 192);
			this._fromSeznam = fromSeznam;
		}
		/// <summary>
		/// Here _fromSeznam keeps its default true, so the chosen category is written to every code
		/// in seznam.
		/// </summary>
		public frmHromadnaZmenaKategorie(ArrayList seznam)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			nazevTextBox.BackColorPanel.BackColor = Color.FromArgb(255, 255, 255, 192);
			znackaTextBox.BackColorPanel.BackColor = Color.FromArgb(255, 255, 255, 192);
			kody = seznam;
		}

		public frmHromadnaZmenaKategorie(ArrayList seznam, bool fromSeznam)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			nazevTextBox.BackColorPanel.BackColor = Color.FromArgb(255, 255, 255, 192);
			znackaTextBox.BackColorPanel.BackColor = Color.FromArgb(255, 255, 255, 192);
			kody = seznam;
			_fromSeznam = fromSeznam;
		}

		#endregion

		#region Atributes
		/// <summary>
		/// Item codes to update. Each element is unboxed as int in the foreach loops. A null list
		/// means nothing is written.
		/// </summary>
		private ArrayList kody;
		/// <summary>
		/// Holds 0 until a selection, deletion or new category sets it. Storno and a failed
		/// selection read leave it as it was.
		/// </summary>
		private int kKat;
		/// <summary>
		/// Parent key used when creating a new category, filled from the first row of the type 9
		/// query in GridConstruct.
		/// </summary>
		private int k_predchKat = -1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private AspeTextBox nazevTextBox;
		private System.Windows.Forms.Button btnUlozit;
		private AspeTextBox znackaTextBox;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private Hledani search;
		/// <summary>
		/// Last term that was searched. Together with vyskyty it lets repeated presses step through
		/// the cached hits without searching again.
		/// </summary>
		private string vyhledavano = "";
        private System.Collections.ArrayList vyskyty;
		private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// This defaults to true, so the constructors without a fromSeznam argument write updates
		/// immediately.
		/// </summary>
		private bool _fromSeznam = true;
        private System.Windows.Forms.DataGridViewTextBoxColumn znacka;
        private System.Windows.Forms.DataGridViewTextBoxColumn text;
		private System.Windows.Forms.Panel panel3;
		#endregion
		
		#region Methods

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			// Ctrl+F moves focus to the search box, and the key is still passed on to the base
			// form.
			if (keyData == (Keys.F | Keys.Control))
			{
				search.Focus();
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		
		/// <summary>
		/// GridConstruct is skipped at design time because it runs a database query against the
		/// current variant.
		/// </summary>
		private void frmHromadnaZmenaKategorie_Load(object sender, System.EventArgs e)
		{
			if (this.GetService(typeof(IDesignerHost)) == null)//povolit pouze pokud se nejedna o designer
			{
				GridConstruct();
			}

			// AllowUserToAddRows is already false here, so 0 means the query returned no
			// categories or failed.
			if (gridKategorie.RowCount == 0)
				buttonOk.Enabled = false;
		}

		private void gridKategorie_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			// Rows alternate by index: even rows are grey, odd rows white.
			if ((e.RowIndex % 2) == 0)
			{
				gridKategorie.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
			}
			else
			{
				gridKategorie.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
			}
		}

		private void gridKategorie_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// With an empty grid the double-click is ignored and the dialog stays open.
			if (gridKategorie.RowCount < 1)
			{
				return;
			}
			// Tag holds the source DataRow set in GridConstruct, and its "kod" column is the
			// category key.
			object kKatObj = (gridKategorie.Rows[gridKategorie.SelectedCells[0].RowIndex].Tag as DataRow)["kod"];
			kKat = System.Convert.ToInt32(kKatObj);

            if (kody != null)
            {
                foreach (int kod in kody)
                {
                    // When _fromSeznam is false, nothing is written here and the choice is only
                    // exposed through kod_kategorie.
                    if (_fromSeznam)
                        AktualniV.Varianta.IVar.UpdatujKategoriiPolozky(kod, kKat);
                }
            }

			// Callers can read the chosen key through kod_kategorie after this OK result.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// -1 clears the category, both in the update and in kod_kategorie.
			kKat = -1;
			if (kody != null)
			foreach (int kod in kody)
            {
                if (_fromSeznam)
					AktualniV.Varianta.IVar.UpdatujKategoriiPolozky(kod, -1);
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			{
				object kKatObj = null;
				try
				{
					// With no selected cell, SelectedCells[0] throws. The selection is read
					// once, before any update.
					kKatObj = (gridKategorie.Rows[gridKategorie.SelectedCells[0].RowIndex].Tag as DataRow)["kod"];
				}
				catch (Exception)
				{
                    // The dialog closes with Cancel, kKat is left unchanged and no item is
                    // updated.
                    MessageBox.Show(StringResource.GetString("strChybaVyberuKat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
					DialogResult = DialogResult.Cancel;
					Close();
					return;
				}
				
				kKat = System.Convert.ToInt32(kKatObj);
				
				if (kody != null)
					foreach (int kod in kody)
						if (_fromSeznam)
							AktualniV.Varianta.IVar.UpdatujKategoriiPolozky(kod, kKat);
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnStorno_Click(object sender, System.EventArgs e)
		{
			// Storno closes with Abort, which is distinct from the Cancel used after a failed
			// selection read.
			this.DialogResult = DialogResult.Abort;
			this.Close();
		}

		private void btnUlozit_Click(object sender, System.EventArgs e)
		{
			// If both fields are empty nothing happens and the dialog stays open.
			if (znackaTextBox.Text != "" || nazevTextBox.Text != "")
			{
				// A new category is only created under the parent read in GridConstruct. -1 means
				// that read failed.
				if (k_predchKat != -1)
				{
					// zalozKategorii returns the key of the created category, which then becomes
					// the result just like a picked row.
					kKat = AktualniV.Varianta.IVar.zalozKategorii(znackaTextBox.Text, nazevTextBox.Text, k_predchKat);
					
					if (kody != null)
					foreach (int kod in kody)
					{
						if (_fromSeznam)
							AktualniV.Varianta.IVar.UpdatujKategoriiPolozky(kod, kKat);
					}
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
		}

		private void gridKategorie_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				// Return applies the selected row in the same way as a double-click.
				if (gridKategorie.RowCount < 1)
					return;
				{
					object kKatObj = (gridKategorie.Rows[gridKategorie.SelectedCells[0].RowIndex].Tag as DataRow)["kod"];
					kKat = System.Convert.ToInt32(kKatObj);

				
					if (kody != null)
						foreach (int kod in kody)
							if (_fromSeznam)
								AktualniV.Varianta.IVar.UpdatujKategoriiPolozky(kod, kKat);
				}
				this.DialogResult = DialogResult.OK;
				this.Close();
			}			
		}
		/// <summary>
		/// Styles the grid, reads the parent category of classification type 9, and adds one row
		/// per child category with its trimmed mark and name.
		/// </summary>
		private void GridConstruct()
		{
			// Column 1 is the name column, the one sized with Fill in the designer.
			gridKategorie.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			gridKategorie.CellBorderStyle = DataGridViewCellBorderStyle.Single;
			gridKategorie.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			gridKategorie.RowHeadersVisible = false;
			// Single selection means SelectedCells[0] always lies in the one chosen row.
			gridKategorie.MultiSelect = false;

			try
			{
				DataSet zjisti = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select k_kategorie from c_typy_zatrideni where typ_zatrideni=9");
				// Only the first row of the result is used. If the query fails, k_predchKat stays
				// -1 and btnUlozit creates nothing.
				k_predchKat = (int)zjisti.Tables[0].Rows[0][0];

				// The filter takes children of every type 9 category. k_predchKat above keeps only
				// the first parent, which is where new categories are created.
				DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("c_kategorie", new string[] { "znacka", "nazev", "kod" }, "k_predch in (select k_kategorie from c_typy_zatrideni where typ_zatrideni=9)");
			
				foreach (System.Data.DataRow row in ds.Tables[0].Rows)
				{
					// Rows[0] is the grid's blank new-row entry, since AllowUserToAddRows is still
					// true here. It is cloned as a template so each added row carries both
					// columns. The template stays last and moves down as rows are added.
					DataGridViewRow radek = (DataGridViewRow) gridKategorie.Rows[0].Clone();
					radek.Cells[0].Value = string.Format("{0}", row["znacka"].ToString().Trim());
					radek.Cells[1].Value = string.Format("{0}", row["nazev"].ToString().Trim());
					// Selection handlers read the "kod" column of this DataRow, so the visible
					// text is never parsed back.
					radek.Tag = row;
					gridKategorie.Rows.Add(radek);
				}
			}
			catch (AspeSdilene.AspeException exc)
			{
				// Only AspeException is caught and reported. Any other exception leaves Load after
				// the finally block has run.
				modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(exc));
			}
			finally
			{
				// This is in finally so the blank entry row is removed even when the query throws.
				// Load then sees RowCount 0 and disables OK.
				gridKategorie.AllowUserToAddRows = false;
			}

		}

		
		/// <summary>
		/// Returns the grid row indices whose mark or name contains co, and resets the counter in
		/// the search control. For hits at rows 1 and 3 searching down it returns [1, 3] and shows
		/// "1 z 2".
		/// </summary>
		private System.Collections.ArrayList vyhledavej(string co, bool vzest)
		{
			System.Collections.ArrayList vyskytyL = new System.Collections.ArrayList();

			int i = 0;

			foreach (DataGridViewRow row in gridKategorie.Rows)
			{
				// Contains is case-sensitive. The stored values are grid row indices, not category
				// codes.
				if (row.Cells[0].Value.ToString().Contains(co) || row.Cells[1].Value.ToString().Contains(co))
				{
					vyskytyL.Add(i);
				}
				i++;
			}
			// The position is 1-based. Searching down starts at the first hit and searching up at
			// the last, for example 3 hits upward gives "3 z 3".
			search.celek = vyskytyL.Count;
			if (vzest)
				search.aktualniPozice = 1;
			else
				search.aktualniPozice = search.celek;
			search.pocty = search.aktualniPozice + " z " + search.celek;
			return vyskytyL;

		}

		/// <summary>
		/// Read-only result of the dialog: a category key, -1 after deletion, or 0 if nothing was
		/// chosen.
		/// </summary>
		public int kod_kategorie
		{
			get{return kKat;}
		}
		
		#endregion
		
		#region Hledani
	
		private void search_ZmenenoMinus(object sender, System.EventArgs e)
		{
			// The search reruns only when the term changes. Otherwise the cached hits are reused
			// with the position held by the control.
			if (search.hledanyVyraz != "" && search.hledanyVyraz != vyhledavano)
			{
				vyhledavano = search.hledanyVyraz;
				vyskyty = vyhledavej(search.hledanyVyraz, false);
			}
			// vyskyty stays null until a first non-empty term has been searched.
			if (vyskyty == null)
			{
				search.doPuvodnihoStavu();
				return;
			}
			if (vyskyty.Count > 0)
			{
				int index = 0;

				// aktualniPozice is 1-based, hence the -1 when indexing the hit list.
				if (vyskyty[search.aktualniPozice - 1] is int)
				{
						index = System.Convert.ToInt32(vyskyty[search.aktualniPozice - 1]);
				}

				// Selecting the first cell of the hit row means a following OK or Return applies
				// that row.
				gridKategorie.Rows[index].Cells[0].Selected = true;
			}
			else
			{
				// The empty hit list stays cached under this term, so pressing again with the same
				// term shows this message again without a new search.
				MessageBox.Show(StringResource.GetString("strNenalezeno"));
				search.doPuvodnihoStavu();
				return;
			}

		}

		/// <summary>
		/// Same as search_ZmenenoMinus, except that a new term starts at the first hit instead of
		/// the last.
		/// </summary>
		private void search_ZmenenoPlus(object sender, System.EventArgs e)
		{
			if (search.hledanyVyraz != "" && search.hledanyVyraz != vyhledavano)
			{
				vyhledavano = search.hledanyVyraz;
				vyskyty = vyhledavej(search.hledanyVyraz, true);
			}
			if (vyskyty == null)
			{
				search.doPuvodnihoStavu();
				return;
			}

			if (vyskyty.Count > 0)
			{
				int index = 0;

				if (vyskyty[search.aktualniPozice - 1] is int)
				{
					index = System.Convert.ToInt32(vyskyty[search.aktualniPozice - 1]);
				}

				gridKategorie.Rows[index].Cells[0].Selected = true;
			}
			else
			{
				MessageBox.Show(StringResource.GetString("strNenalezeno"));
				search.doPuvodnihoStavu();
				return;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Two read-only columns, mark then name, each row tagged with its DataRow by
		/// GridConstruct.
		/// </summary>
		private System.Windows.Forms.DataGridView gridKategorie;
		private System.Windows.Forms.Button btnStorno;
        private System.Windows.Forms.Button btnDelete;
		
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
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHromadnaZmenaKategorie));
            this.btnStorno = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.gridKategorie = new System.Windows.Forms.DataGridView();
            this.znacka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.text = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnUlozit = new System.Windows.Forms.Button();
            this.search = new AspeClient.SdileneCtrls.MR.xgrid.Hledani();
            this.znackaTextBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.nazevTextBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridKategorie)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStorno
            // 
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.Name = "btnStorno";
            this.toolTip.SetToolTipTitle(this.btnStorno, resources.GetString("btnStorno.ToolTipTitle"));
            this.btnStorno.UseVisualStyleBackColor = true;
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.toolTip.SetToolTipTitle(this.btnDelete, resources.GetString("btnDelete.ToolTipTitle"));
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // gridKategorie
            // 
            this.gridKategorie.AllowUserToResizeColumns = false;
            this.gridKategorie.AllowUserToResizeRows = false;
            resources.ApplyResources(this.gridKategorie, "gridKategorie");
            this.gridKategorie.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridKategorie.BackgroundColor = System.Drawing.Color.White;
            this.gridKategorie.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridKategorie.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridKategorie.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.znacka,
            this.text});
            this.gridKategorie.GridColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridKategorie.Name = "gridKategorie";
            this.toolTip.SetToolTipTitle(this.gridKategorie, resources.GetString("gridKategorie.ToolTipTitle"));
            this.gridKategorie.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridKategorie_CellDoubleClick);
            this.gridKategorie.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridKategorie_RowPrePaint);
            this.gridKategorie.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridKategorie_KeyDown);
            // 
            // znacka
            // 
            this.znacka.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.znacka, "znacka");
            this.znacka.Name = "znacka";
            this.znacka.ReadOnly = true;
            // 
            // text
            // 
            this.text.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.text, "text");
            this.text.Name = "text";
            this.text.ReadOnly = true;
            // 
            // btnUlozit
            // 
            resources.ApplyResources(this.btnUlozit, "btnUlozit");
            this.btnUlozit.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnUlozit.FlatAppearance.BorderSize = 0;
            this.btnUlozit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnUlozit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(190, 190, 190);
            this.btnUlozit.Image = global::AspeClient.Rozpocet.Properties.Resources.saveAsIcon;
            this.btnUlozit.Name = "btnUlozit";
            this.toolTip.SetToolTipTitle(this.btnUlozit, resources.GetString("btnUlozit.ToolTipTitle"));
            this.btnUlozit.UseVisualStyleBackColor = false;
            this.btnUlozit.Click += new System.EventHandler(this.btnUlozit_Click);
            // 
            // search
            // 
            this.search.aktualniPozice = 1;
            resources.ApplyResources(this.search, "search");
            this.search.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.search.celek = 0;
            this.search.Name = "search";
            this.search.pocty = "";
            this.toolTip.SetToolTipTitle(this.search, resources.GetString("search.ToolTipTitle"));
            this.search.ZmenenoPlus += new System.EventHandler(this.search_ZmenenoPlus);
            this.search.ZmenenoMinus += new System.EventHandler(this.search_ZmenenoMinus);
            // 
            // znackaTextBox
            // 
            this.znackaTextBox.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.znackaTextBox.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.znackaTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            resources.ApplyResources(this.znackaTextBox, "znackaTextBox");
            this.znackaTextBox.EmptyORFull = true;
            this.znackaTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.znackaTextBox.MaxLength = 32767;
            this.znackaTextBox.Multiline = false;
            this.znackaTextBox.Name = "znackaTextBox";
            this.znackaTextBox.PasswordChar = '\0';
            this.znackaTextBox.ReadOnly = false;
            this.znackaTextBox.SelectionStart = 0;
            this.znackaTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.znackaTextBox.TextBoxColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.toolTip.SetToolTipTitle(this.znackaTextBox, resources.GetString("znackaTextBox.ToolTipTitle"));
            // 
            // nazevTextBox
            // 
            this.nazevTextBox.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nazevTextBox.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nazevTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            resources.ApplyResources(this.nazevTextBox, "nazevTextBox");
            this.nazevTextBox.EmptyORFull = true;
            this.nazevTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.nazevTextBox.MaxLength = 32767;
            this.nazevTextBox.Multiline = false;
            this.nazevTextBox.Name = "nazevTextBox";
            this.nazevTextBox.PasswordChar = '\0';
            this.nazevTextBox.ReadOnly = false;
            this.nazevTextBox.SelectionStart = 0;
            this.nazevTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.nazevTextBox.TextBoxColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.toolTip.SetToolTipTitle(this.nazevTextBox, resources.GetString("nazevTextBox.ToolTipTitle"));
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.znackaTextBox);
            this.panel1.Controls.Add(this.btnUlozit);
            this.panel1.Controls.Add(this.nazevTextBox);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.toolTip.SetToolTipTitle(this.buttonOk, resources.GetString("buttonOk.ToolTipTitle"));
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDelete);
            this.panel2.Controls.Add(this.buttonOk);
            this.panel2.Controls.Add(this.btnStorno);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.search);
            this.panel3.Controls.Add(this.gridKategorie);
            this.panel3.Controls.Add(this.panel1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // frmHromadnaZmenaKategorie
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.Name = "frmHromadnaZmenaKategorie";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmHromadnaZmenaKategorie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridKategorie)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
