/*
 * A WinForms user control that lists the rows of the first table of the shared working DataSet
 * modulMonitoringControl.dsPracovni in a C1TrueDBGrid and lets the user assign rows to the
 * currently selected monitoring category by ticking the "zatridit" column. Init binds the grid,
 * builds the column layout from saved configuration and reads the decimal-place counts; binding
 * also hooks the table's ColumnChanged event. Through that hook, every change of "zatridit",
 * whether typed or made by a bulk button, writes or clears the category fields and copies the row
 * into dsPracovni1 and dsPolozky. The bulk buttons route through vyberOznacVsechny and
 * provedAkciOznac, which pick the selected rows, the filter-matching rows or all rows. State
 * shared with the rest of the module lives in modulMonitoringPromene (kodVybranZatrideni,
 * AktCheckboxy, ZatridovatNezatridene, JeTrebaUlozit).
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Data;
using System.Globalization;
using System.Resources;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;


namespace AspeClient.modulMonitoring.Page1
{
	/// <summary>
	/// Popis priraďování záznamů k monitorovací kategorii.
	/// </summary>
	public class Zatrideni : AspeClient.Tools.AspeBaseControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btInverze;
		private System.Windows.Forms.Button btNic;
		private System.Windows.Forms.Button btVse;
		/// <summary>
		/// Grid bound to the first table of dsPracovni; its first split's display columns are
		/// reassigned to data fields in nastavGridSplit.
		/// </summary>
		private C1TrueDBGrid fg;
		private System.Windows.Forms.Button btZrusFilter;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Source of the decimal-place counts read in Init.
		/// </summary>
		private AspeServer.Interface.IVarianta varianta;
		/// <summary>
		/// Decimal places kept by formatText for the "cena" and "joc" columns; the field below does
		/// the same for the two quantity columns. Both are set in Init.
		/// </summary>
		int pocetDesetinychMistCeny;
		int pocetDesetinychMistMnozstvi;
		

		public Zatrideni()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Zatrideni));
			C1.Win.C1TrueDBGrid.Util.GridLines gridLines1 = new C1.Win.C1TrueDBGrid.Util.GridLines();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.btInverze = new System.Windows.Forms.Button();
			this.btNic = new System.Windows.Forms.Button();
			this.btVse = new System.Windows.Forms.Button();
			this.fg = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.btZrusFilter = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Controls.Add(this.btInverze);
			this.groupBox1.Controls.Add(this.btNic);
			this.groupBox1.Controls.Add(this.btVse);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// checkBox1
			// 
			this.checkBox1.AccessibleDescription = resources.GetString("checkBox1.AccessibleDescription");
			this.checkBox1.AccessibleName = resources.GetString("checkBox1.AccessibleName");
			this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox1.Anchor")));
			this.checkBox1.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox1.Appearance")));
			this.checkBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox1.BackgroundImage")));
			this.checkBox1.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox1.CheckAlign")));
			this.checkBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox1.Dock")));
			this.checkBox1.Enabled = ((bool)(resources.GetObject("checkBox1.Enabled")));
			this.checkBox1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox1.FlatStyle")));
			this.checkBox1.Font = ((System.Drawing.Font)(resources.GetObject("checkBox1.Font")));
			this.checkBox1.Image = ((System.Drawing.Image)(resources.GetObject("checkBox1.Image")));
			this.checkBox1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox1.ImageAlign")));
			this.checkBox1.ImageIndex = ((int)(resources.GetObject("checkBox1.ImageIndex")));
			this.checkBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox1.ImeMode")));
			this.checkBox1.Location = ((System.Drawing.Point)(resources.GetObject("checkBox1.Location")));
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox1.RightToLeft")));
			this.checkBox1.Size = ((System.Drawing.Size)(resources.GetObject("checkBox1.Size")));
			this.checkBox1.TabIndex = ((int)(resources.GetObject("checkBox1.TabIndex")));
			this.checkBox1.Text = resources.GetString("checkBox1.Text");
			this.checkBox1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox1.TextAlign")));
			this.checkBox1.Visible = ((bool)(resources.GetObject("checkBox1.Visible")));
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// btInverze
			// 
			this.btInverze.AccessibleDescription = resources.GetString("btInverze.AccessibleDescription");
			this.btInverze.AccessibleName = resources.GetString("btInverze.AccessibleName");
			this.btInverze.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btInverze.Anchor")));
			this.btInverze.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btInverze.BackgroundImage")));
			this.btInverze.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btInverze.Dock")));
			this.btInverze.Enabled = ((bool)(resources.GetObject("btInverze.Enabled")));
			this.btInverze.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btInverze.FlatStyle")));
			this.btInverze.Font = ((System.Drawing.Font)(resources.GetObject("btInverze.Font")));
			this.btInverze.Image = ((System.Drawing.Image)(resources.GetObject("btInverze.Image")));
			this.btInverze.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btInverze.ImageAlign")));
			this.btInverze.ImageIndex = ((int)(resources.GetObject("btInverze.ImageIndex")));
			this.btInverze.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btInverze.ImeMode")));
			this.btInverze.Location = ((System.Drawing.Point)(resources.GetObject("btInverze.Location")));
			this.btInverze.Name = "btInverze";
			this.btInverze.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btInverze.RightToLeft")));
			this.btInverze.Size = ((System.Drawing.Size)(resources.GetObject("btInverze.Size")));
			this.btInverze.TabIndex = ((int)(resources.GetObject("btInverze.TabIndex")));
			this.btInverze.Text = resources.GetString("btInverze.Text");
			this.btInverze.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btInverze.TextAlign")));
			this.btInverze.Visible = ((bool)(resources.GetObject("btInverze.Visible")));
			this.btInverze.Click += new System.EventHandler(this.btInverze_Click);
			// 
			// btNic
			// 
			this.btNic.AccessibleDescription = resources.GetString("btNic.AccessibleDescription");
			this.btNic.AccessibleName = resources.GetString("btNic.AccessibleName");
			this.btNic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btNic.Anchor")));
			this.btNic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btNic.BackgroundImage")));
			this.btNic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btNic.Dock")));
			this.btNic.Enabled = ((bool)(resources.GetObject("btNic.Enabled")));
			this.btNic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btNic.FlatStyle")));
			this.btNic.Font = ((System.Drawing.Font)(resources.GetObject("btNic.Font")));
			this.btNic.Image = ((System.Drawing.Image)(resources.GetObject("btNic.Image")));
			this.btNic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btNic.ImageAlign")));
			this.btNic.ImageIndex = ((int)(resources.GetObject("btNic.ImageIndex")));
			this.btNic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btNic.ImeMode")));
			this.btNic.Location = ((System.Drawing.Point)(resources.GetObject("btNic.Location")));
			this.btNic.Name = "btNic";
			this.btNic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btNic.RightToLeft")));
			this.btNic.Size = ((System.Drawing.Size)(resources.GetObject("btNic.Size")));
			this.btNic.TabIndex = ((int)(resources.GetObject("btNic.TabIndex")));
			this.btNic.Text = resources.GetString("btNic.Text");
			this.btNic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btNic.TextAlign")));
			this.btNic.Visible = ((bool)(resources.GetObject("btNic.Visible")));
			this.btNic.Click += new System.EventHandler(this.btNic_Click);
			// 
			// btVse
			// 
			this.btVse.AccessibleDescription = resources.GetString("btVse.AccessibleDescription");
			this.btVse.AccessibleName = resources.GetString("btVse.AccessibleName");
			this.btVse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btVse.Anchor")));
			this.btVse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btVse.BackgroundImage")));
			this.btVse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btVse.Dock")));
			this.btVse.Enabled = ((bool)(resources.GetObject("btVse.Enabled")));
			this.btVse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btVse.FlatStyle")));
			this.btVse.Font = ((System.Drawing.Font)(resources.GetObject("btVse.Font")));
			this.btVse.Image = ((System.Drawing.Image)(resources.GetObject("btVse.Image")));
			this.btVse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btVse.ImageAlign")));
			this.btVse.ImageIndex = ((int)(resources.GetObject("btVse.ImageIndex")));
			this.btVse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btVse.ImeMode")));
			this.btVse.Location = ((System.Drawing.Point)(resources.GetObject("btVse.Location")));
			this.btVse.Name = "btVse";
			this.btVse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btVse.RightToLeft")));
			this.btVse.Size = ((System.Drawing.Size)(resources.GetObject("btVse.Size")));
			this.btVse.TabIndex = ((int)(resources.GetObject("btVse.TabIndex")));
			this.btVse.Text = resources.GetString("btVse.Text");
			this.btVse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btVse.TextAlign")));
			this.btVse.Visible = ((bool)(resources.GetObject("btVse.Visible")));
			this.btVse.Click += new System.EventHandler(this.btVse_Click);
			// 
			// fg
			// 
			this.fg.AccessibleDescription = resources.GetString("fg.AccessibleDescription");
			this.fg.AccessibleName = resources.GetString("fg.AccessibleName");
			this.fg.AllowFilter = true;
			this.fg.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.IndividualRows;
			this.fg.AllowSort = true;
			this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fg.Anchor")));
			this.fg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fg.BackgroundImage")));
			this.fg.CaptionHeight = 17;
			this.fg.ChildGrid = ((C1.Win.C1TrueDBGrid.C1TrueDBGrid)(resources.GetObject("fg.ChildGrid")));
			this.fg.CollapseColor = System.Drawing.Color.Black;
			this.fg.DataChanged = false;
			this.fg.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.fg.DefColWidth = 10;
			this.fg.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fg.Dock")));
			this.fg.Enabled = ((bool)(resources.GetObject("fg.Enabled")));
			this.fg.ExpandColor = System.Drawing.Color.Black;
			this.fg.FetchRowStyles = true;
			this.fg.FilterBar = true;
			this.fg.Font = ((System.Drawing.Font)(resources.GetObject("fg.Font")));
			this.fg.GroupByCaption = "Drag a column header here to group by that column";
			this.fg.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.fg.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fg.ImeMode")));
			this.fg.Location = ((System.Drawing.Point)(resources.GetObject("fg.Location")));
			this.fg.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
			this.fg.Name = "fg";
			this.fg.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.fg.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.fg.PreviewInfo.ZoomFactor = 75;
			this.fg.PrintInfo.ShowOptionsDialog = false;
			this.fg.RecordSelectorWidth = 17;
			this.fg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fg.RightToLeft")));
			gridLines1.Color = System.Drawing.Color.DarkGray;
			gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
			this.fg.RowDivider = gridLines1;
			this.fg.RowHeight = 15;
			this.fg.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.fg.ScrollTips = false;
			this.fg.Size = ((System.Drawing.Size)(resources.GetObject("fg.Size")));
			this.fg.TabIndex = ((int)(resources.GetObject("fg.TabIndex")));
			this.fg.Text = resources.GetString("fg.Text");
			this.fg.Visible = ((bool)(resources.GetObject("fg.Visible")));
			this.fg.FilterChange += new System.EventHandler(this.fg_FilterChange);
			this.fg.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.fg_FetchRowStyle);
			this.fg.DataSourceChanged += new System.EventHandler(this.fg_DataSourceChanged);
			this.fg.Leave += new System.EventHandler(this.fg_Leave);
			this.fg.FormatText += new C1.Win.C1TrueDBGrid.FormatTextEventHandler(this.fg_FormatText);
			this.fg.PropBag = resources.GetString("fg.PropBag");
			// 
			// btZrusFilter
			// 
			this.btZrusFilter.AccessibleDescription = resources.GetString("btZrusFilter.AccessibleDescription");
			this.btZrusFilter.AccessibleName = resources.GetString("btZrusFilter.AccessibleName");
			this.btZrusFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btZrusFilter.Anchor")));
			this.btZrusFilter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btZrusFilter.BackgroundImage")));
			this.btZrusFilter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btZrusFilter.Dock")));
			this.btZrusFilter.Enabled = ((bool)(resources.GetObject("btZrusFilter.Enabled")));
			this.btZrusFilter.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btZrusFilter.FlatStyle")));
			this.btZrusFilter.Font = ((System.Drawing.Font)(resources.GetObject("btZrusFilter.Font")));
			this.btZrusFilter.Image = ((System.Drawing.Image)(resources.GetObject("btZrusFilter.Image")));
			this.btZrusFilter.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btZrusFilter.ImageAlign")));
			this.btZrusFilter.ImageIndex = ((int)(resources.GetObject("btZrusFilter.ImageIndex")));
			this.btZrusFilter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btZrusFilter.ImeMode")));
			this.btZrusFilter.Location = ((System.Drawing.Point)(resources.GetObject("btZrusFilter.Location")));
			this.btZrusFilter.Name = "btZrusFilter";
			this.btZrusFilter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btZrusFilter.RightToLeft")));
			this.btZrusFilter.Size = ((System.Drawing.Size)(resources.GetObject("btZrusFilter.Size")));
			this.btZrusFilter.TabIndex = ((int)(resources.GetObject("btZrusFilter.TabIndex")));
			this.btZrusFilter.Text = resources.GetString("btZrusFilter.Text");
			this.btZrusFilter.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btZrusFilter.TextAlign")));
			this.btZrusFilter.Visible = ((bool)(resources.GetObject("btZrusFilter.Visible")));
			this.btZrusFilter.Click += new System.EventHandler(this.btZrusFilter_Click);
			// 
			// Zatrideni
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.btZrusFilter);
			this.Controls.Add(this.fg);
			this.Controls.Add(this.groupBox1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Zatrideni";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Inicializace - při načítání zakázky.
		/// </summary>
		/// <param name="varianta"></param>
		public void Init(AspeServer.Interface.IVarianta varianta)
		{
			// The grid is bound before the decimal counts are read. The four bulk controls below
			// are enabled only with write permission; the same flag also decides in
			// nastavGridSplit whether the "zatridit" cells can be edited.
			this.varianta = varianta;
			naplnGridDoPocatecnihoStavu();
			pocetDesetinychMistCeny = this.varianta.VratPoctyDesMistCenyZeZakazky();
			pocetDesetinychMistMnozstvi = this.varianta.VratPoctyDesMistMnozstviZeZakazky();
			if(modulMonitoringPromene.PravoZapisu){
				btInverze.Enabled = true;
				btVse.Enabled = true;
				btNic.Enabled = true;
				checkBox1.Enabled = true;
			}else{
				btInverze.Enabled = false;
				btVse.Enabled = false;
				btNic.Enabled = false;
				checkBox1.Enabled = false;
			}
		}
		/// <summary>
		/// Naplní grid daty a nastaví sloupce/hlavičky.
		/// </summary>
		private void naplnGridDoPocatecnihoStavu()
		{
			// Unbinding first resets the grid. If the DataSet is null, has no table, or its first
			// table has no columns, the grid stays unbound and no column layout is applied.
			fg.DataSource = null;
			if(modulMonitoringControl.dsPracovni != null && modulMonitoringControl.dsPracovni.Tables.Count > 0 && modulMonitoringControl.dsPracovni.Tables[0].Columns.Count > 0)
			{
				fg.DataSource = modulMonitoringControl.dsPracovni;
				fg.DataMember = modulMonitoringControl.dsPracovni.Tables[0].TableName;
				nastavGridSplit();
				// This handler turns each change of "zatridit" into a category assignment, and it
				// is the path every bulk action relies on.
				modulMonitoringControl.dsPracovni.Tables[0].ColumnChanged += new DataColumnChangeEventHandler(this.table_ColumnChanged);
			}
		}
		/// <summary>
		/// Ukládá při opuštění gridu konfiguraci.
		/// </summary>
		private void fg_Leave(object sender, System.EventArgs e)
		{
			// The column layout is saved every time focus leaves the grid.
			zapisKonfiguraci();
		}
		/// <summary>
		/// Uloží konfiguraci pole a šířky.
		/// </summary>
		private void zapisKonfiguraci()
		{
			// The two lists are parallel: entry i of each describes display column i. Widths are
			// stored as strings and read back with Convert.ToInt32 in nastavGridSplit.
			ArrayList aPole = new ArrayList();
			ArrayList aSirka = new ArrayList();
			for(int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++)
			{
				aPole.Add(fg.Splits[0].DisplayColumns[i].DataColumn.DataField);
				aSirka.Add(fg.Splits[0].DisplayColumns[i].Width.ToString());
			}
			Tools.Konfigurace.ZapisKonfiguraci("Monitoring-ZatrideniPole", aPole, true);
			Tools.Konfigurace.ZapisKonfiguraci("Monitoring-ZatrideniSirka", aSirka, true);
		}
		/// <summary>
		/// Vrací pole dat - muže vrátit v případě, že není nic uloženo i prázdný obsah.
		/// </summary>
		/// <param name="nazev"></param>
		/// <param name="aDefault"> Defaultni pole - použije se při prvním načtení. </param>
		/// <returns></returns>
		private ArrayList vratPole(string nazev, ArrayList aDefault)
		{
			ArrayList retval = new ArrayList();
			// If nothing is stored, the default list itself is returned, not a copy. A stored
			// object that is not an ArrayList makes the cast throw InvalidCastException.
			object o = Tools.Konfigurace.VratKonfiguraci(nazev);
			if(o != null)
			{
				retval = (ArrayList)o;
			}else
			{
				retval = aDefault;
			}
			return retval;
		}
		/// <summary>
		/// Nastaví správně sloupce a jejich hlavičky.
		/// </summary>
		private void nastavGridSplit()
		{
			//Vrací pole s uloženými hodnotami šířky.
			ArrayList aSirka = vratPole("Monitoring-ZatrideniSirka", modulMonitoringPromene.aSirka);
			//Vrací pole s uloženými hodnotami polí, které se mají vidět.
			ArrayList aPole = vratPole("Monitoring-ZatrideniPole", modulMonitoringPromene.aPole);
			//Vrací pole s popisy sloupců.
			ArrayList aPopisy = modulMonitoringPromene.aPopisy;
			//Vrací pole s názvy polí.
			ArrayList aColNames = modulMonitoringPromene.aPole;

			// Hiding everything first means only the columns assigned in the loop below can
			// appear.
			foreach(C1DisplayColumn dc in fg.Splits[0].DisplayColumns)
			{
				dc.Visible = false;
			}				
			// One display column per description. The grid must have at least aPopisy.Count
			// display columns, and display column i receives the i-th saved field.
			for(int i = 0; i < aPopisy.Count; i++)
			{
				// Both indices equal i; the Tag stores the same value on the data column.
				int idxGridDisplay = System.Convert.ToInt32(i);
				int idxNaseDnes = System.Convert.ToInt32(i);
				// Used when the saved width list is shorter than the description list.
				int iSirka = 10;
				if(i < aSirka.Count)//Pokud je uložená šířka - použije se.
				{
					iSirka = System.Convert.ToInt32(aSirka[i]);
				}
				// "kod" is the fallback field for positions with no saved field, and it is hidden
				// further down.
				string sNazevPole = "kod";
				if(i < aPole.Count)//Pokud je uložené pole - použije se.
				{
					sNazevPole = aPole[i].ToString();
				}
				// The caption comes from the master field list, not from the saved position.
				// Example: if the saved aPole[2] is "cena" and "cena" sits at index 5 of
				// aColNames, display column 2 gets caption aPopisy[5]. A saved field missing from
				// aColNames gives -1 and the indexer throws ArgumentOutOfRangeException.
				int iIndexVPoli = aColNames.IndexOf(sNazevPole);
				string sPopisSloupce = aPopisy[iIndexVPoli].ToString();//Pokud není v uložených vrací implicitní.
				
				//Udělá se V každém případě.
				fg.Splits[0].DisplayColumns[idxGridDisplay].Style.HorizontalAlignment = AlignHorzEnum.Justify;

				fg.Splits[0].DisplayColumns[idxGridDisplay].DataColumn.DataField = sNazevPole;
				fg.Splits[0].DisplayColumns[idxGridDisplay].DataColumn.Caption = sPopisSloupce;
				fg.Splits[0].DisplayColumns[idxGridDisplay].Visible = true;
				fg.Splits[0].DisplayColumns[idxGridDisplay].Width = iSirka;
				fg.Splits[0].DisplayColumns[idxGridDisplay].DataColumn.Tag = idxNaseDnes;
				// Every column starts read-only; only "zatridit" may be unlocked below.
				fg.Splits[0].DisplayColumns[idxGridDisplay].Locked = true;
				fg.Splits[0].DisplayColumns[idxGridDisplay].Visible = true;
				
				// Decimal, Single and Double columns get the "FormatText Event" number format,
				// which makes the grid raise FormatText and so run fg_FormatText. They are also
				// right-aligned. A field absent from the table makes Columns[sNazevPole] null and
				// the DataType access throw.
				if(modulMonitoringControl.dsPracovni != null && (modulMonitoringControl.dsPracovni.Tables[0].Columns[sNazevPole].DataType == System.Type.GetType("System.Decimal") ||
					modulMonitoringControl.dsPracovni.Tables[0].Columns[sNazevPole].DataType == System.Type.GetType("System.Single") ||
					modulMonitoringControl.dsPracovni.Tables[0].Columns[sNazevPole].DataType == System.Type.GetType("System.Double")))
				{
					fg.Splits[0].DisplayColumns[idxGridDisplay].DataColumn.NumberFormat = "FormatText Event";
					fg.Splits[0].DisplayColumns[idxGridDisplay].Style.HorizontalAlignment = AlignHorzEnum.Far;
				}

				// The category tick is shown as a centred checkbox. It is editable only with write
				// permission, and the checked value fires table_ColumnChanged.
				if(sNazevPole == "zatridit")
				{
					fg.Splits[0].DisplayColumns[idxGridDisplay].Style.HorizontalAlignment = AlignHorzEnum.Center;
					fg.Columns[idxGridDisplay].ValueItems.Presentation = PresentationEnum.CheckBox;
					fg.Splits[0].DisplayColumns[idxGridDisplay].AllowSizing = false;
					fg.Splits[0].DisplayColumns[idxGridDisplay].AllowFocus = true;
					fg.Splits[0].DisplayColumns[idxGridDisplay].ButtonHeader = true;
					if(modulMonitoringPromene.PravoZapisu)
					{
						fg.Splits[0].DisplayColumns[idxGridDisplay].Locked = false;
					}
				}
				// Key and internal columns stay bound, so their values can be read through
				// fg.Columns, but they are not displayed.
				if(sNazevPole == "kod" || sNazevPole == "k_mj" || sNazevPole == "k_monitoring_polozka" || sNazevPole == "monitoring_ridici")
				{
					fg.Splits[0].DisplayColumns[idxGridDisplay].Visible = false;
				}
			}
			// Puts the current cell at the top-left cell and enters edit mode.
			fg.Row = 0;
			fg.Col = 0;
			fg.EditActive = true;
		}
		/// <summary>
		/// Formátuje textové pole.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void formatText(object sender, C1.Win.C1TrueDBGrid.FormatTextEventArgs e, int pocetDesMist)
		{
			// The separator is looked up in the current culture's currency format. Trace with
			// "1234567,891" and 2 places: the separator is at 7, so spaces go in at 4 and then at
			// 1, giving "1 234 567,891" with the separator now at 9. The length 13 minus 9 minus 1
			// is 3, which is more than 2, so the text is cut to 12 characters, giving "1 234
			// 567,89". Digits are cut off, not rounded. Without a separator IndexOf gives -1, and
			// the text is neither grouped nor cut.
			int indexCarky = e.Value.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
			//Vloží mezery mezi řády 1 000 000.
			for(int i = indexCarky - 3; i > 0; i = i - 3)
			{
				e.Value = e.Value.Insert(i, " ");						
				indexCarky++;
			}
			//Zkrátí na potřebný počet desetinných míst.
			if(indexCarky > 0 && e.Value.Length - indexCarky - 1 > pocetDesMist)
			{
				e.Value = e.Value.Substring(0, indexCarky + 1 + pocetDesMist);
			}
		}
		/// <summary>
		/// Nastavuje formátování číselných sloupců.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fg_FormatText(object sender, C1.Win.C1TrueDBGrid.FormatTextEventArgs e)
		{
			int indexCarky = e.Value.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
			// Quantity columns use the quantity decimal count and price columns the price count.
			// Any other numeric column keeps the grid's own text.
			switch(fg.Columns[e.ColIndex].DataField.ToString())
			{
				case "mnozstvi":
				{
					formatText(sender, e, pocetDesetinychMistMnozstvi);
					break;
				}

				case "monitoring_ridici_mnozstvi":
				{
					formatText(sender, e, pocetDesetinychMistMnozstvi);
					break;
				}
				case "cena":
				{
					formatText(sender, e, pocetDesetinychMistCeny);
					break;
				}
				case "joc":
				{
					formatText(sender, e, pocetDesetinychMistCeny);
					break;
				}
			}
		}
		/// <summary>
		/// Nastavuje barvu řádku podle zatřídění.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fg_FetchRowStyle(object sender, C1.Win.C1TrueDBGrid.FetchRowStyleEventArgs e)
		{
			//Pokud je vybrané zatřídění - barví se podle shody s ním.
			if(modulMonitoringPromene.kodVybranZatrideni != 0)
			{
				// This runs per row because FetchRowStyles is enabled. With a category selected,
				// the text is green when the row belongs to that category, red when it belongs to
				// another, and black when the code is 0 or null. The (Int32) cast throws if the
				// cell holds any other boxed type.
				if(fg.Columns["k_monitoring_polozka"].CellValue(e.Row) != System.DBNull.Value)
				{
					if((Int32)fg.Columns["k_monitoring_polozka"].CellValue(e.Row) == modulMonitoringPromene.kodVybranZatrideni)
					{
						e.CellStyle.ForeColor = System.Drawing.Color.Green;
					}
					else if((Int32)fg.Columns["k_monitoring_polozka"].CellValue(e.Row) != 0)
					{
						e.CellStyle.ForeColor = System.Drawing.Color.Red;
					}
					else
					{
						e.CellStyle.ForeColor = System.Drawing.Color.Black;
					}
				}
			    else
			    {
			        e.CellStyle.ForeColor = System.Drawing.Color.Black;
			    }
			}
			else
			{
				// With no category selected, any non-zero category code shows green; a code of 0
				// or null shows black.
				if(fg.Columns["k_monitoring_polozka"].CellValue(e.Row) != System.DBNull.Value)
				{
					if((Int32)fg.Columns["k_monitoring_polozka"].CellValue(e.Row) != 0)
					{
						e.CellStyle.ForeColor = System.Drawing.Color.Green;
					}
					else
					{
						e.CellStyle.ForeColor = System.Drawing.Color.Black;
					}
				}
			    else
			    {
			        e.CellStyle.ForeColor = System.Drawing.Color.Black;
			    }
			}
		}
		/// <summary>
		/// Řídí změny chceckboxu a zatřeďování.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void table_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			// Only changes to "zatridit" are handled; changes to other columns are ignored here.
			string sName = e.Column.ColumnName;
			//Řídí checkbox zatřídit.
			if(sName == "zatridit")
			{
				// ColumnChanged fires after the change, so despite the name this reads the value
				// just set: true means the row was ticked.
				bool puvodniHodnota = Convert.ToBoolean(e.Row["zatridit"]);
				zatrid(sender, e, puvodniHodnota);
			}
		}
		/// <summary>
		/// Zatřídí a odzatřídí řádek pomocí zatrideni a kodu z Monitoringu.
		/// </summary>
		private void zatrid(object sender, System.Data.DataColumnChangeEventArgs e, bool PuvHodnota)
		{
			//Pokud právě neprobíhá hromadné zatřiďování - řádek se zpracuje.
			if(!modulMonitoringPromene.AktCheckboxy)
			{
				// Detaching the handler stops the writes below, including the revert of
				// "zatridit", from re-entering this method.
				modulMonitoringControl.dsPracovni.Tables[0].ColumnChanged -= new DataColumnChangeEventHandler(this.table_ColumnChanged);
				string sName = e.Column.ColumnName;
				if(sName == "zatridit")
				{	
					if(!PuvHodnota)
					{
						// Unticking clears the category code to 0, empties the texts and resets
						// both "monitoring_ridici" fields.
						e.Row["k_monitoring_polozka"] = 0;
						e.Row["zatrideni"] = "";
						e.Row["zatrid_pop"] = "";
						e.Row["zatrid_mj"] = "";
						e.Row["monitoring_ridici"] = false;
						e.Row["monitoring_ridici_mnozstvi"] = 0;
					}else
					{
						// Ticking copies the selected category's code, code text, description and
						// unit from shared state; the "monitoring_ridici" fields are left as they
						// are.
						if(modulMonitoringPromene.kodVybranZatrideni != 0)
						{
							e.Row["k_monitoring_polozka"] = modulMonitoringPromene.kodVybranZatrideni;
							e.Row["zatrideni"] = modulMonitoringPromene.Zatrideni;
							e.Row["zatrid_pop"] = modulMonitoringPromene.PopisZatrideni;
							e.Row["zatrid_mj"] = modulMonitoringPromene.MjZatrideni;
						}else
						{
							// With no category selected, the tick is reverted to false after a
							// message.
							MessageBox.Show(StringResource.LoadString("strNeniVybranaKategorieProZatrideni"));
							e.Row["zatridit"] = false;
						}
					}
				}
				// Committing sets the row state back to Unchanged; JeTrebaUlozit below is what
				// marks that a save is needed.
				e.Row.AcceptChanges();
				modulMonitoringControl.dsPracovni.Tables[0].ColumnChanged += new DataColumnChangeEventHandler(this.table_ColumnChanged);
				// While AktCheckboxy is true, any call into this method only accepts the row. This
				// keeps the copies made into the other datasets from re-running the assignment.
				modulMonitoringPromene.AktCheckboxy = true;//Po dobu aktualizace ostatních datasetů se zatřiďování nespouští znovu.
				// The matching row in each other DataSet is located by "kod"; a DBNull "kod" makes
				// Convert.ToInt32 throw.
				modulMonitoringControl.AktualizujVetuDataSetu(modulMonitoringControl.dsPracovni1, e.Row, Convert.ToInt32(e.Row["kod"]));//Řádek se musí aktualizovat i v ostatních datasetech.
				modulMonitoringControl.AktualizujVetuDataSetu(modulMonitoringControl.dsPolozky, e.Row, Convert.ToInt32(e.Row["kod"]));//Řádek se musí aktualizovat i v ostatních datasetech.
				modulMonitoringPromene.AktCheckboxy = false;
				modulMonitoringPromene.JeTrebaUlozit = true;
			}else
			{
				// A change made during a propagation is only committed.
				e.Row.AcceptChanges();
			}
		}
		/// <summary>
		/// Nastavuje podle potřeby filtrování - metastringy.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fg_FilterChange(object sender, System.EventArgs e)
		{
			// For each display column: if the table has more than one row, the value in the second
			// row (index 1) of that column is a string, and the filter is longer than 2
			// characters, then a filter wrapped in % (such as "%ab%") switches the column to LIKE
			// and any other filter resets the operator. A DBNull in that sample row leaves the
			// operator unchanged.
			string filtrText = "";
			string filtrPole = "";
			for(int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++)
			{
				filtrPole = fg.Splits[0].DisplayColumns[i].DataColumn.DataField.ToString();
				filtrText = fg.Splits[0].DisplayColumns[i].DataColumn.FilterText.ToString().Trim();
				//Pokud je text uzavřen do % - bude se hledat "like".
				//Pouze string umožňuje takové hledání.
				if(modulMonitoringControl.dsPracovni.Tables[0].Rows.Count > 1 && modulMonitoringControl.dsPracovni.Tables[0].Rows[1][filtrPole].GetType().ToString() == "System.String" && filtrText.Length > 2)
				{
					if(filtrText.Substring(filtrText.Length - 1, 1) == "%" && filtrText.Substring(0, 1) == "%")
					{
						fg.Splits[0].DisplayColumns[i].DataColumn.FilterOperator = "LIKE";
					}else
					{
						fg.Splits[0].DisplayColumns[i].DataColumn.FilterOperator = "";
					}
				}
			}
		}
		/// <summary>
		/// Vrací kolik existuje filtrů.
		/// </summary>
		/// <returns></returns>
		private int filtryExistujiPocet()
		{
			// Counts columns with non-empty filter text. The two methods below walk the columns in
			// the same order and test the same condition, so their lists stay index-aligned; pocet
			// only sets the initial capacity.
			int pocet = 0;
			for(int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++)
			{
				if(fg.Splits[0].DisplayColumns[i].DataColumn.FilterText != "")
				{
					pocet++;
				}
			}
			return pocet;
		}
		/// <summary>
		/// Vrací pole textů pro filtrování.
		/// </summary>
		/// <param name="pocet"> Počet filtrů. </param>
		/// <returns></returns>
		private ArrayList filtryVratFiltrovaciText(int pocet)
		{
			ArrayList aHodnoty = new ArrayList(pocet);
			for(int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++)
			{
				if(fg.Splits[0].DisplayColumns[i].DataColumn.FilterText != "")
				{
					// The emptiness test is done before trimming, so a whitespace-only filter
					// counts and yields "". As a prefix that matches every row in
					// vyberOznacVsechny.
					aHodnoty.Add(fg.Splits[0].DisplayColumns[i].DataColumn.FilterText.Trim());
				}
			}
			return aHodnoty;
		}
		/// <summary>
		/// Vrací pole s fitrovacím polem.
		/// </summary>
		/// <param name="pocet"> Počet filtrů </param>
		/// <returns></returns>
		private ArrayList filtryVratFiltrovaciPole(int pocet)
		{
			ArrayList aPole = new ArrayList(pocet);
			for(int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++)
			{
				if(fg.Splits[0].DisplayColumns[i].DataColumn.FilterText != "")
				{
					aPole.Add(fg.Splits[0].DisplayColumns[i].DataColumn.DataField);
				}
			}
			return aPole;
		}
		private void btZrusFilter_Click(object sender, System.EventArgs e)
		{
			smazFiltry();
		}
		/// <summary>
		/// Smaže všechny filtry z gridu.
		/// </summary>
		private void smazFiltry()
		{
			// Once every filter text is empty, a bulk action with no rows selected applies to all
			// rows.
			for(int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++)
			{
				fg.Splits[0].DisplayColumns[i].DataColumn.FilterText = "";
			}	
		}
		/// <summary>
		/// Označí všechny objekty.
		/// </summary>
		private void btVse_Click(object sender, System.EventArgs e)
		{
			//Pokud není v atributu v Promene vybráné zatřídění - upozorní se uživatel.
			if(modulMonitoringPromene.kodVybranZatrideni != 0)
			{
				// A checked checkBox1 skips the confirmation. The same box also restricts
				// "zatridit" to rows that have no category yet (see checkBox1_CheckedChanged).
				if(checkBox1.Checked)
				{
					vyberOznacVsechny("zatridit");
					fg.Refresh();
				}else
				{
					if(dotazOznac() == DialogResult.Yes)
					{
						vyberOznacVsechny("zatridit");
						fg.Refresh();
					}
				}
			}else
			{
				MessageBox.Show(StringResource.LoadString("strNeniVybranaKategorieProZatrideni"));
			}
		}
		/// <summary>
		/// Dotaz na označení pomocí vybraných řádků v gridu.
		/// </summary>
		private DialogResult dotazOznac()
		{
			string text = string.Format(StringResource.LoadString("strPozorNebezpecnaAkce"), "Aspe Monitoring");
			if(fg.SelectedRows.Count > 0)
			{
				text = string.Format(StringResource.LoadString("strPozorNebezpecnaAkce"), "Aspe Monitoring");
			}
			// The Yes/No answer decides whether the bulk action runs.
			return MessageBox.Show(text, StringResource.LoadString("strAspeMonitoring"), System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}
		/// <summary>
		/// Odzatřídí všechny určené - podle vybraných, kritéria.
		/// </summary>
		private void btNic_Click(object sender, System.EventArgs e)
		{
			// No category check is made here. With ZatridovatNezatridene set and no category
			// selected, jeStejnasVybranou is false for every row, so nothing is unticked.
			if(dotazOznac() == DialogResult.Yes)
			{
				vyberOznacVsechny("nezatridit");
				fg.Refresh();
			}
		}
		/// <summary>
		/// Inveruje označené, pokud jsou označené.
		/// </summary>
		private void btInverze_Click(object sender, System.EventArgs e)
		{
			//Pokud není v atributu v Promene vybráné zatřídění - upozorní se uživatel.
			if(modulMonitoringPromene.kodVybranZatrideni != 0)
			{
				if(dotazOznac() == DialogResult.Yes)
				{
					vyberOznacVsechny("inverze");
					fg.Refresh();
				}
			}else
			{
				MessageBox.Show(StringResource.LoadString("strNeniVybranaKategorieProZatrideni"));
			}
		}
		/// <summary>
		/// Provede požadovanou akci.
		/// </summary>
		/// <param name="akce"></param>
		/// <param name="dr"></param>
		private void provedAkciOznac(string akce, DataRow dr)
		{
			// Each assignment to dr["zatridit"] fires table_ColumnChanged, so every affected row
			// is assigned or cleared and propagated one by one through zatrid.
			switch(akce)
			{
				case "zatridit":
				{
					// When restricted, only rows with a null or 0 category are ticked; otherwise
					// every row is ticked, which overwrites other categories.
					if(modulMonitoringPromene.ZatridovatNezatridene)
					{
						if(!jeZatrideno(dr))
						{
							dr["zatridit"] = true;
						}
					}else
					{
						dr["zatridit"] = true;
					}
					break;
				}
				case "nezatridit":
				{
					// When restricted, only rows already in the selected category are unticked.
					if(modulMonitoringPromene.ZatridovatNezatridene)
					{
						if(jeStejnasVybranou(dr))
						{
							dr["zatridit"] = false;
						}
					}else
					{
						dr["zatridit"] = false;
					}
					break;
				}
				case "inverze":
				{
					// When restricted, rows in the selected category are unticked, unassigned rows
					// that are not yet ticked are ticked, and rows of other categories are left
					// alone.
					if(modulMonitoringPromene.ZatridovatNezatridene)
					{
						if(jeStejnasVybranou(dr))
						{
							dr["zatridit"] = false;
						}else if(!jeZatrideno(dr) && !(bool)dr["zatridit"])
						{
							dr["zatridit"] = true;
						}
					}else
					{
						// A plain toggle; a DBNull in "zatridit" makes the bool cast throw.
						dr["zatridit"] = !(bool)dr["zatridit"];
					}
					break;
				}
			}
		}
		/// <summary>
		/// Vrací boolean, zda je kód zatřídění řádku shodný s vybraným zatříděním.
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
		private bool jeStejnasVybranou(DataRow dr)
		{
			// True only when the row's code is non-null, non-zero and equal to the selected code.
			// For example, code 5 against a selection of 0 gives false.
			if(dr["k_monitoring_polozka"].GetType().ToString() != "System.DBNull")
			{
				if(Convert.ToInt32(dr["k_monitoring_polozka"]) != 0)
				{
					if(Convert.ToInt32(dr["k_monitoring_polozka"]) == modulMonitoringPromene.kodVybranZatrideni)
					{
						return true;
					}else
					{
						return false;
					}
				}else
				{
					return false;
				}
			}else
			{
				return false;
			}
		}
		/// <summary>
		/// Vrací boolean, zda je pole zatřídené - tzn. nějaké kód zatřídění.
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
		private bool jeZatrideno(DataRow dr)
		{
			// True for any non-null, non-zero category code.
			if(dr["k_monitoring_polozka"].GetType().ToString() != "System.DBNull")
			{
				if(Convert.ToInt32(dr["k_monitoring_polozka"]) != 0)
				{
					return true;
				}else
				{	return false;

				}
			}else
			{
				return false;
			}
		}
		/// <summary>
		/// Vyřeší rozhodovací procedury - jaká akce se má provést v závislosti na nastavení a vybraných a filtrování.
		/// </summary>
		private void vyberOznacVsechny(string akce)
		{
		    // The target rows are chosen in this order of precedence: selected grid rows, then
		    // rows matching the filters, then all rows.
		    if (modulMonitoringControl.dsPracovni != null && modulMonitoringControl.dsPracovni.Tables[0].Rows.Count > 0)
		    {
		        if (fg.SelectedRows.Count > 0)
		        {
		            ArrayList koduVybranych = new ArrayList();
		            // SelectedRows holds grid row indices, so "kod" is read from the grid at each
		            // index. Data rows are then matched by "kod" rather than by position, which
		            // keeps the mapping right under sorting and filtering.
		            foreach (int i in fg.SelectedRows)
		            {
		                if (fg.Columns["kod"].CellValue(i).GetType().ToString() != "System.DBNull")
		                {
		                    int iKodVybranych = Convert.ToInt32(fg.Columns["kod"].CellValue(i));
		                    koduVybranych.Add(iKodVybranych);
		                }
		            }
		            foreach (DataRow dr in modulMonitoringControl.dsPracovni.Tables[0].Rows)
		            {
		                if (dr["kod"].GetType().ToString() != "System.DBNull")
		                {
		                    int kod = Convert.ToInt32(dr["kod"]);
		                    for (int i = 0; i < koduVybranych.Count; i++)
		                    {
		                        if ((int) koduVybranych[i] == kod)
		                        {
		                            provedAkciOznac(akce, dr);
		                            break;
		                        }
		                    }
		                }
		            }
		        }
		        else
		        {
		            // With no filter set, every row of the table gets the action.
		            int pocetFiltru = filtryExistujiPocet();
		            if (pocetFiltru < 1)
		            {
		                foreach (DataRow dr in modulMonitoringControl.dsPracovni.Tables[0].Rows)
		                {
		                    provedAkciOznac(akce, dr);
		                }
		            }
		            else
		            {
		                // Filtering is re-evaluated on the DataTable: a row qualifies only if
		                // every filtered column matches.
		                ArrayList textyFiltru = filtryVratFiltrovaciText(pocetFiltru);
		                ArrayList polaFiltru = filtryVratFiltrovaciPole(pocetFiltru);
		                bool jeStejny = false;
		                foreach (DataRow dr in modulMonitoringControl.dsPracovni.Tables[0].Rows)
		                {
		                    for (int i = 0; i < polaFiltru.Count; i++)
		                    {
		                        string filtrovaciSloupec = polaFiltru[i].ToString();
		                        // Matching ignores case because both sides are lowercased.
		                        string filtrText = textyFiltru[i].ToString().Trim().ToLower();
		                        bool like = false;
		                        // "%ab%" becomes "ab" with substring matching; "%%" is too short
		                        // and is treated as a prefix. Example: "%ab%" matches "Xaby".
		                        if (filtrText.Length > 2 && filtrText.Substring(filtrText.Length - 1, 1) == "%" &&
		                            filtrText.Substring(0, 1) == "%")
		                        {
		                            like = true;
		                            filtrText = filtrText.Substring(1, filtrText.Length - 2);
		                        }
		                        //Pokud je hledaná hodnota kratší nebo rovna než cílová
		                        if (filtrText.Length <= dr[filtrovaciSloupec].ToString().Trim().Length)
		                        {
		                            if (like)
		                            {
		                                if (dr[filtrovaciSloupec].ToString().Trim().ToLower().IndexOf(filtrText) > -1)
		                                {
		                                    jeStejny = true;
		                                }
		                                else
		                                {
		                                    jeStejny = false;
		                                }
		                            }
		                            else if (
		                                dr[filtrovaciSloupec].ToString().Trim().ToLower().Substring(0,
		                                                                                            filtrText.ToString().
		                                                                                                Length) ==
		                                filtrText)
		                            {
		                                jeStejny = true;
		                            }
		                            else
		                            {
		                                jeStejny = false;
		                            }
		                        }else
		                        {
		                            jeStejny = false;
		                        }
		                        //Pokud někde nesedí jsou filtrovaná data rozdílná -tak cyklus končí.
		                        if (!jeStejny)
		                        {
		                            break;
		                        }
		                    }
		                    if(jeStejny)
		                    {
		                        provedAkciOznac(akce, dr);
		                    }
		                    // Reset for the next row.
		                    jeStejny = false;
		                }
		            }
		        }
		    }
		}

		private void fg_MouseDown(object sender, MouseEventArgs e)
		{

		}
		private void fg_DataSourceChanged(object sender, System.EventArgs e)
		{

		}
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// The shared flag read by provedAkciOznac follows this box.
			modulMonitoringPromene.ZatridovatNezatridene = checkBox1.Checked;
		}
	}
}
