/*
 * Shows the monitoring working table dsPracovni1 in a grid, where items can be classified and
 * marked as controlling with a controlling quantity. Init binds the grid and lays out its columns
 * from a saved layout or from defaults, and leaving the grid saves that layout again. Each edit
 * goes from the table's ColumnChanged event to one of three handlers. Each handler detaches
 * itself, checks and corrects the row, accepts the changes and copies the row into dsPracovni and
 * dsPolozky while the shared AktCheckboxy flag is set, then marks data as needing a save. Filter
 * text wrapped in % is matched with LIKE, a button clears all filters, and a checkbox switches
 * which dataset the rows are reloaded from.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QuareNia.Tools;
using System.Text;
using System.Data;
using Microsoft.Office.Interop.Excel;
using System.Globalization;
using AspeClient.modulMonitoring;

namespace QuareNia.modulMonitoring.Page1
{
	/// <summary>
	/// Owns no data of its own. It reads and writes the static datasets in modulMonitoringControl
	/// and the shared flags and selection in modulMonitoringPromene, so other views see its edits
	/// at once.
	/// </summary>
	public class Ridici : AldemexBaseControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid fg;
		/// <summary>
		/// Set in Init and read only there, to fetch the decimal counts.
		/// </summary>
		private AspeServer.Interface.IVarianta varianta;
		private System.Windows.Forms.CheckBox checkBox1;
		/// <summary>
		/// Decimal places kept for the price columns cena and joc in fg_FormatText. Holds 0 until
		/// Init has run.
		/// </summary>
		private int pocetDesetinychMistCeny;
		/// <summary>
		/// Decimal places kept for the quantity columns mnozstvi and monitoring_ridici_mnozstvi.
		/// </summary>
		private int pocetDesetinychMistMnozstvi;
		private System.Windows.Forms.Button btZrusFilter;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the child controls. The grid stays unbound until Init is called.
		/// </summary>
		public Ridici()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Ridici));
			C1.Win.C1TrueDBGrid.Util.GridLines gridLines1 = new C1.Win.C1TrueDBGrid.Util.GridLines();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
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
			// fg
			// 
			this.fg.AccessibleDescription = resources.GetString("fg.AccessibleDescription");
			this.fg.AccessibleName = resources.GetString("fg.AccessibleName");
			this.fg.AllowFilter = true;
			this.fg.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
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
			this.fg.Click += new System.EventHandler(this.fg_Click);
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
			// Ridici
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
			this.Name = "Ridici";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		//------------------------------------------------------------------------------

		public void Init(AspeServer.Interface.IVarianta varianta)
		{         
			// The grid is filled before the decimal counts are read from the order.
			this.varianta = varianta; 
			naplnGridDoPocatecnihoStavu();

			// Read again on every Init call, so a changed order setting shows up the next time the
			// control is initialised.
			pocetDesetinychMistCeny = this.varianta.VratPoctyDesMistCenyZeZakazky();
			pocetDesetinychMistMnozstvi = this.varianta.VratPoctyDesMistMnozstviZeZakazky();
		}
		//------------------------------------------------------------------------------

		private void fg_Leave(object sender, System.EventArgs e)
		{
			// Saving on each exit from the grid keeps column widths and order changed by the user
			// for the next nastavGridSplit.
			zapisKonfiguraci();
		}
		//------------------------------------------------------------------------------

		private void zapisKonfiguraci()
		{                     
			// Caption, field and width are stored as three lists in display-column order;
			// nastavGridSplit reads them back by the same index.
			ArrayList aPopisy = new ArrayList();
			ArrayList aPole = new ArrayList();
			ArrayList aSirka = new ArrayList();
			
			// Walks the display columns of split 0 in their current on-screen order, so a
			// reordered grid is stored in that order.
			for (int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++ )
			{ 
				aPopisy.Add(fg.Splits[0].DisplayColumns[i].DataColumn.Caption);
				aPole.Add(fg.Splits[0].DisplayColumns[i].DataColumn.DataField);
				// Widths are stored as strings. nastavGridSplit turns them back with
				// Convert.ToInt32, so "85" becomes 85.
				aSirka.Add(fg.Splits[0].DisplayColumns[i].Width.ToString());                
			}
			// These three keys are the same ones nastavGridSplit reads. Renaming one here without
			// renaming it there loses that part of the layout.
			Konfigurace.ZapisKonfiguraci("Monitoring-RidiciPopisy", aPopisy, true);
			Konfigurace.ZapisKonfiguraci("Monitoring-RidiciPole", aPole, true);             
			Konfigurace.ZapisKonfiguraci("Monitoring-RidiciSirka", aSirka, true);
		}
		//------------------------------------------------------------------------------

		private void naplnGridDoPocatecnihoStavu()
		{
			// Detaches the grid before rebinding. It is rebound only when the working table exists
			// and has columns; otherwise the grid stays empty.
			fg.DataSource = null;
			
			if(modulMonitoringControl.dsPracovni1 != null && modulMonitoringControl.dsPracovni1.Tables.Count > 0 && modulMonitoringControl.dsPracovni1.Tables[0].Columns.Count>0)
			{
				fg.DataSource = modulMonitoringControl.dsPracovni1;
				fg.DataMember = modulMonitoringControl.dsPracovni1.Tables[0].TableName;  
                
				// Runs after binding because it rewrites DataField on the grid's existing display
				// columns and reads each field's type from dsPracovni1.Tables[0].
				nastavGridSplit();               
				// One subscription is added for each successful binding. The three edit handlers
				// detach it and attach it again around their own writes.
				modulMonitoringControl.dsPracovni1.Tables[0].ColumnChanged += new DataColumnChangeEventHandler(table_ColumnChanged1);                 
			}
		}
		//------------------------------------------------------------------------------

		private ArrayList vratPole(string nazev, ArrayList aDefault)
		{
			ArrayList a = new ArrayList();
			object o = Konfigurace.VratKonfiguraci(nazev);
			// A stored value is assumed to be an ArrayList.
			if (o != null) a = (ArrayList)o; else a = aDefault;
			// Returns the default list itself, not a copy. Callers here only read from it.
			return a;
		}
		//------------------------------------------------------------------------------

		private void nastavGridSplit()
		{            
			// A saved layout replaces the defaults. The three lists are parallel by index, in the
			// order zapisKonfiguraci wrote them.
			ArrayList aPopisy = vratPole("Monitoring-RidiciPopisy", modulMonitoringPromene.aPopisy);
			ArrayList aSirka = vratPole("Monitoring-RidiciSirka", modulMonitoringPromene.aSirka);
			ArrayList aPole = vratPole("Monitoring-RidiciPole", modulMonitoringPromene.aPole);           

			//nastav viditelnost sloupců
			foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn col in fg.Splits[0].DisplayColumns) col.Visible = false;

			// Display column i is bound to the i-th saved field. A shorter width or field list
			// falls back to width 10 and field "kod".
			for (int i = 0; i < aPopisy.Count; i++)
			{
				int iLonger = System.Convert.ToInt32(i);
				int iShorter = System.Convert.ToInt32(i);
                
				// The caption list sets how many columns are laid out. For example, with 5
				// captions and 3 widths, columns 3 and 4 get width 10.
				string popis = aPopisy[i].ToString();
				int sirka = 10;
				// A stored width such as "120" becomes 120.
				if (i < aSirka.Count) sirka = System.Convert.ToInt32(aSirka[i]);
				string pole = "kod";
				if (i < aPole.Count) pole = aPole[i].ToString();                

				// The alignment is reset on each pass, so a column whose field changed away from a
				// numeric one does not keep the right alignment.
				fg.Splits[0].DisplayColumns[iShorter].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.General;                
				// Rebinding DataField lets the saved order differ from the table's column order:
				// display column i shows the field aPole[i].
				fg.Splits[0].DisplayColumns[iShorter].DataColumn.DataField = pole;
				fg.Splits[0].DisplayColumns[iShorter].DataColumn.Caption = popis;                
				fg.Splits[0].DisplayColumns[iShorter].Visible = true;  
				fg.Splits[0].DisplayColumns[iShorter].Width = sirka;
				// The Tag records the layout index the column was set up from.
				fg.Splits[0].DisplayColumns[iShorter].DataColumn.Tag = iLonger;
				// Everything is read-only unless unlocked below for the editable columns.
				fg.Splits[0].DisplayColumns[iShorter].Locked = true;
				fg.Splits[0].DisplayColumns[iShorter].Visible = true;
                
				// The type is read through Columns[pole], so every field named in the layout must
				// be a column of dsPracovni1.Tables[0].
				if (modulMonitoringControl.dsPracovni1 != null && 
					modulMonitoringControl.dsPracovni1.Tables[0].Columns[pole].DataType == Type.GetType("System.Decimal") ||
					modulMonitoringControl.dsPracovni1.Tables[0].Columns[pole].DataType == Type.GetType("System.Single") ||                
					modulMonitoringControl.dsPracovni1.Tables[0].Columns[pole].DataType == Type.GetType("System.Double"))
				{
					// This NumberFormat value makes the grid raise FormatText for these cells,
					// which sends them through fg_FormatText and its custom digit grouping.
					fg.Splits[0].DisplayColumns[iShorter].DataColumn.NumberFormat = "FormatText Event";                    
					fg.Splits[0].DisplayColumns[iShorter].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Far; 				               
				}
				if (pole == "monitoring_ridici" || pole == "zatridit")
				{
					fg.Splits[0].DisplayColumns[iShorter].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
					// Shows the bool field as a tick box instead of text. The fixed width and the
					// header button apply only to these two columns.
					fg.Columns[iShorter].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox;                       
					fg.Splits[0].DisplayColumns[iShorter].AllowSizing = false; 
					fg.Splits[0].DisplayColumns[iShorter].AllowFocus = true; 
					fg.Splits[0].DisplayColumns[iShorter].ButtonHeader = true;                 			                
				}
				// Key columns stay bound but hidden.
				if (pole == "kod" || pole =="k_mj" || pole == ("k_monitoring_polozka"))
				{
					fg.Splits[0].DisplayColumns[iShorter].Visible = false;
				}                
				// Only the checkbox columns and the controlling quantity can be edited, and only
				// with write permission.
				if(pole == "monitoring_ridici_mnozstvi" || pole=="monitoring_ridici" || pole=="zatridit")
				{
					if(modulMonitoringPromene.PravoZapisu) 
					{ 
						fg.Splits[0].DisplayColumns[iShorter].Locked = false;
					}
				}                
			}
			// Puts the current cell at the top left and starts editing, so the first key press
			// goes straight into the grid.
			fg.Row = 0;
			fg.Col = 0;            
			fg.EditActive = true;             
		}
		//-------------------------------------------------------------------------------------

		private void formatText(object sender, C1.Win.C1TrueDBGrid.FormatTextEventArgs e, int pocetDesMist)
		{
			// Inserts a space every three digits left of the decimal separator, then cuts the
			// decimals to pocetDesMist without rounding. With separator ",", "1234567,891" and 2
			// places gives "1 234 567,89". Without a separator nothing is changed.
			int desIndex = e.Value.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
			// Stops at i > 0 so no space is put in front of the first digit. Each insert shifts
			// the separator one place right.
			for (int i = desIndex - 3; i > 0; i -= 3)
			{//vsuvka mezer
				// Trace for "1234567,891": desIndex is 7. At i=4 a space gives "1234 567,891" and
				// desIndex 8. At i=1 a space gives "1 234 567,891" and desIndex 9. Then i=-2 ends
				// the loop.
				e.Value = e.Value.Insert(i, " ");
				desIndex++;
			}
			// Continuing the trace: 13 - 9 - 1 = 3 decimals, which is more than 2, so Substring(0,
			// 12) keeps "1 234 567,89". A value with fewer decimals than pocetDesMist is not
			// padded.
			if ((desIndex > 0) && (e.Value.Length - desIndex - 1 > pocetDesMist))
			{
				e.Value = e.Value.Substring(0, desIndex + 1 + pocetDesMist	);
			}
		}

		/// <summary>
		/// Reached only for columns whose NumberFormat is "FormatText Event". Prices (cena, joc)
		/// use the price decimals, quantities the quantity decimals.
		/// </summary>
		private void fg_FormatText(object sender, C1.Win.C1TrueDBGrid.FormatTextEventArgs e)
		{
			int desIndex = e.Value.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
			// Dispatches on DataField rather than caption, so renamed captions still format. Other
			// numeric columns fall to default and keep the grid's own text.
			string sloupec = fg.Columns[e.ColIndex].DataField.ToString();
			switch (sloupec)
			{
				case "cena":
					this.formatText(sender, e, this.pocetDesetinychMistCeny); break;
				case "mnozstvi":
					this.formatText(sender, e, this.pocetDesetinychMistMnozstvi); break;
				case "joc":
					this.formatText(sender, e, this.pocetDesetinychMistCeny); break;
				case "monitoring_ridici_mnozstvi":
					this.formatText(sender, e, this.pocetDesetinychMistMnozstvi); break;
				default:
					break;
			}
		}
		//------------------------------------------------------------------------------

		private void fg_FetchRowStyle(object sender, C1.Win.C1TrueDBGrid.FetchRowStyleEventArgs e)
		{        
			// DBNull is checked first because the cast to bool would throw on it. The event fires
			// only because FetchRowStyles is set on the grid.
			if(fg.Columns["monitoring_ridici"].CellValue(e.Row) != System.DBNull.Value && (bool)fg.Columns["monitoring_ridici"].CellValue(e.Row))
			{                     				      				
				// Colours the whole row blue when the item is controlling.
				e.CellStyle.ForeColor = System.Drawing.Color.Blue;				
			}	
		}
		//------------------------------------------------------------------------------

		private void table_ColumnChanged1(object sender, System.Data.DataColumnChangeEventArgs e)
		{		
			// In ColumnChanged the row already holds the new value, so the bools read below are
			// the values after the edit. Convert.ToBoolean requires the checkbox columns to hold a
			// bool and not DBNull.
			string kam = e.Column.ColumnName;
			switch(kam)
			{
				case "zatridit":				
					bool zatrid = System.Convert.ToBoolean(e.Row["zatridit"]);
					this.zatrid(sender,e,zatrid);
					break;
				case "monitoring_ridici":
					bool ridici = System.Convert.ToBoolean(e.Row["monitoring_ridici"]);
					this.zapisRidici(sender, e, ridici);               					
					break;
				case "monitoring_ridici_mnozstvi":                    	
					bool ridici2 = System.Convert.ToBoolean(e.Row["monitoring_ridici"]);
					// zapisRidiciMN reads monitoring_ridici itself from the row.
					this.zapisRidiciMN(sender,e);
					break;
				default:
					break;
			}             
		}
		//------------------------------------------------------------------------------

		private void zapisRidiciMN(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			// While AktCheckboxy is set, the change is only accepted. There is no check, no copy
			// and no save flag.
			if (!modulMonitoringPromene.AktCheckboxy)
			{                
				// Detach this handler before writing back into the row, so the corrections below
				// do not re-enter table_ColumnChanged1. The delegate is removed by target and
				// method, so a new instance matches the one that was added.
				modulMonitoringControl.dsPracovni1.Tables[0].ColumnChanged -= new DataColumnChangeEventHandler(table_ColumnChanged1);           

				// The dispatcher calls this method only for monitoring_ridici_mnozstvi.
				string kam = e.Column.ColumnName;   
     
				switch(kam)
				{
					case "monitoring_ridici_mnozstvi":
					{                 
						// A controlling quantity is kept only on a row that is classified
						// (k_monitoring_polozka not null and not 0) and marked as controlling.
						// Otherwise it is reset to 0 and the user is told why.
						if(e.Row["k_monitoring_polozka"].GetType().ToString() != "System.DBNull")
						{
							// Cases: k_monitoring_polozka of DBNull or 0 resets the quantity with
							// a message. A value such as 15 with monitoring_ridici false resets it
							// to 0. A value of 15 with monitoring_ridici true keeps the typed
							// quantity.
							if((System.Convert.ToInt32(e.Row["k_monitoring_polozka"])) != 0)
							{                  
								if(!(System.Convert.ToBoolean(e.Row["monitoring_ridici"])))
								{                                        
									e.Row["monitoring_ridici_mnozstvi"] = 0;
									MessageBox.Show(StringResource.LoadString("strNeridiciPolozka"));
								}
							}
							else                     
							{                           
								MessageBox.Show(StringResource.LoadString("strNezatridenaPolozka"));
								e.Row["monitoring_ridici_mnozstvi"] = 0;
							}                    
						}
						else
						{                           
							MessageBox.Show(StringResource.LoadString("strNezatridenaPolozka"));
							e.Row["monitoring_ridici_mnozstvi"] = 0;
						}					
						break;
					}                       
					default:
						break;
				}

				// Marks the corrected row as unchanged before it is copied into the other
				// datasets.
				e.Row.AcceptChanges();
				modulMonitoringControl.dsPracovni1.Tables[0].ColumnChanged += new DataColumnChangeEventHandler(table_ColumnChanged1);            
				// AktCheckboxy stays true while the row is copied, so any ColumnChanged raised by
				// that copy only accepts changes and does not run the checks again. It must be
				// reset afterwards or every later edit is skipped.
				modulMonitoringPromene.AktCheckboxy = true;
				// The target row is found by kod in each dataset, so kod must hold an integer.
				modulMonitoringControl.AktualizujVetuDataSetu(modulMonitoringControl.dsPracovni, e.Row, System.Convert.ToInt32(e.Row["kod"]));
				modulMonitoringControl.AktualizujVetuDataSetu(modulMonitoringControl.dsPolozky, e.Row, System.Convert.ToInt32(e.Row["kod"]));
				modulMonitoringPromene.AktCheckboxy = false; 
				// Raises the shared flag that tells the module there are unsaved edits.
				modulMonitoringPromene.JeTrebaUlozit = true;
			}
			else e.Row.AcceptChanges();
		}
		//------------------------------------------------------------------------------

		private void zapisRidici(object sender, System.Data.DataColumnChangeEventArgs e, bool PuvHodnota)
		{
			// This follows the same detach, correct, accept, copy and flag sequence as
			// zapisRidiciMN, for the monitoring_ridici checkbox.
			if (!modulMonitoringPromene.AktCheckboxy)
			{
				modulMonitoringControl.dsPracovni1.Tables[0].ColumnChanged -= new DataColumnChangeEventHandler(table_ColumnChanged1);

				string kam = e.Column.ColumnName;   
     
				switch(kam)
				{
					case "monitoring_ridici":	
					{
						// PuvHodnota is the value read after the change. Unchecking clears the
						// quantity; checking copies the item's full quantity into it.
						if(!PuvHodnota) 
						{
							// Unchecking clears the quantity whatever the classification. Because
							// the handler is detached, this write does not reach zapisRidiciMN.
							e.Row["monitoring_ridici_mnozstvi"] = 0;
						}
						else
						{
							if(e.Row["k_monitoring_polozka"].GetType().ToString() != "System.DBNull")
							{
								if((System.Convert.ToInt32(e.Row["k_monitoring_polozka"])) != 0)
								{                             
									// The quantity becomes the item's full mnozstvi, so mnozstvi
									// must not be DBNull here. For example, mnozstvi 12.5 gives a
									// controlling quantity of 12.5.
									e.Row["monitoring_ridici_mnozstvi"] = System.Convert.ToDecimal(e.Row["mnozstvi"]);
								}
								else
								{    
									MessageBox.Show(StringResource.LoadString("strNezatridenaPolozka"));
									// Reverts the check on an unclassified row. The handler is
									// detached, so this write raises no second round.
									e.Row["monitoring_ridici"] = false;
								}
							}
							else                     
							{   
								MessageBox.Show(StringResource.LoadString("strNezatridenaPolozka"));
								e.Row["monitoring_ridici"] = false;
							}                                  
						}
						break;
					}               
					default:
						break;
				}
				e.Row.AcceptChanges();
				modulMonitoringControl.dsPracovni1.Tables[0].ColumnChanged += new DataColumnChangeEventHandler(table_ColumnChanged1);
				modulMonitoringPromene.AktCheckboxy = true;
				// Both datasets receive the row after any revert, so they never hold a check that
				// was refused here.
				modulMonitoringControl.AktualizujVetuDataSetu(modulMonitoringControl.dsPracovni, e.Row, System.Convert.ToInt32(e.Row["kod"]));
				modulMonitoringControl.AktualizujVetuDataSetu(modulMonitoringControl.dsPolozky, e.Row, System.Convert.ToInt32(e.Row["kod"]));
				modulMonitoringPromene.AktCheckboxy = false; 
				modulMonitoringPromene.JeTrebaUlozit = true;
			}
			else e.Row.AcceptChanges();
		}
		//------------------------------------------------------------------------------

		private void zatrid(object sender, System.Data.DataColumnChangeEventArgs e, bool PuvHodnota) 
		{
			// This follows the same guarded sequence for the zatridit checkbox, with a deletion
			// step at the end.
			if (!modulMonitoringPromene.AktCheckboxy)
			{
				modulMonitoringControl.dsPracovni1.Tables[0].ColumnChanged -= new DataColumnChangeEventHandler(table_ColumnChanged1);

				string kam = e.Column.ColumnName;   
     
				switch(kam)
				{
					case "zatridit":		 
					{
						// Unchecking clears the whole classification and the controlling state
						// with it, so no row stays controlling without a category.
						if(!PuvHodnota)
						{
							// Code 0 is the unclassified marker that zapisRidici and zapisRidiciMN
							// test for.
							e.Row["k_monitoring_polozka"] = 0;
							e.Row["zatrideni"] = "";
							e.Row["zatrid_pop"] = "";
							e.Row["zatrid_mj"] = "";
							e.Row["monitoring_ridici"] = false;
							e.Row["monitoring_ridici_mnozstvi"] = 0;
						}
						else
						{                              
                     
							// Checking copies the currently selected category; with none selected
							// (code 0) the check is reverted.
							if(modulMonitoringPromene.kodVybranZatrideni != 0)
							{
								// The category comes from the shared selection in
								// modulMonitoringPromene, which is made outside this control.
								e.Row["k_monitoring_polozka"] = modulMonitoringPromene.kodVybranZatrideni;
								e.Row["zatrideni"] = modulMonitoringPromene.Zatrideni;
								e.Row["zatrid_pop"] = modulMonitoringPromene.PopisZatrideni;
								e.Row["zatrid_mj"] = modulMonitoringPromene.MjZatrideni;
							}
							else
							{
								MessageBox.Show(StringResource.LoadString("strNeniVybranaKategorieProZatrideni"));                                 
								// Setting zatridit back to false also sends the row through the
								// deletion below.
								e.Row["zatridit"] = false;
							}                                         
						}						
						break;
					}
					default:
						break;
				}
				e.Row.AcceptChanges();
				modulMonitoringControl.dsPracovni1.Tables[0].ColumnChanged += new DataColumnChangeEventHandler(table_ColumnChanged1);
				modulMonitoringPromene.AktCheckboxy = true;
				modulMonitoringControl.AktualizujVetuDataSetu(modulMonitoringControl.dsPracovni, e.Row, System.Convert.ToInt32(e.Row["kod"]));
				modulMonitoringControl.AktualizujVetuDataSetu(modulMonitoringControl.dsPolozky, e.Row, System.Convert.ToInt32(e.Row["kod"]));
				modulMonitoringPromene.AktCheckboxy = false;            
				modulMonitoringPromene.JeTrebaUlozit = true;
				// A row left unclassified is removed from this list only after its cleared values
				// were copied into the other datasets.
				if(!System.Convert.ToBoolean(e.Row["zatridit"]))
				{
					// AcceptChanges on a deleted row removes it from the table, so no pending
					// delete is left in dsPracovni1.
					e.Row.Delete();
					e.Row.AcceptChanges();
				}
			}
			else e.Row.AcceptChanges();
		}
		//----------------------------------------------------------------------------------

		private void fg_FilterChange(object sender, System.EventArgs e)
		{        
			// Filter texts are checked on each grid filter change. Examples: "%beton%" gets LIKE,
			// "beton%" gets the default operator, and "%a" is too short to be changed. Column
			// types are probed in dsPracovni, so each field must exist there as well.
			string Filtr = "";
			string pole = "";
			for (int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++) 
			{
				pole = fg.Splits[0].DisplayColumns[i].DataColumn.DataField.ToString();
				// The text is trimmed, so " %ab% " is treated as "%ab%".
				Filtr = fg.Splits[0].DisplayColumns[i].DataColumn.FilterText.ToString().Trim();
				// Only string columns with a filter longer than two characters are changed. The
				// type is taken from the value in row 1, so a table with fewer than two rows is
				// left as is.
				if (modulMonitoringControl.dsPracovni.Tables[0].Rows.Count > 1 &&
					modulMonitoringControl.dsPracovni.Tables[0].Rows[1][pole].GetType().ToString() == "System.String" &&
					Filtr.Length > 2)
				{
					// A filter wrapped in % on both ends is matched with LIKE; any other text uses
					// the default operator.
					if (Filtr.Substring(Filtr.Length - 1, 1) == "%" && Filtr.Substring(0, 1) == "%")
					{ fg.Splits[0].DisplayColumns[i].DataColumn.FilterOperator = "LIKE"; }
					else { fg.Splits[0].DisplayColumns[i].DataColumn.FilterOperator = ""; }
				}
			}
		}
		//------------------------------------------------------------------------------

		private int filtryExistujiPocet()
		{
			// Counts the display columns whose filter text is not empty. For example, filters on 2
			// of 8 columns give 2.
			int pocetFiltru = 0;
			for (int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++)
				if (fg.Splits[0].DisplayColumns[i].DataColumn.FilterText != "")
				{ pocetFiltru++; }
			return pocetFiltru;
		}
		//------------------------------------------------------------------------------

		private ArrayList filtryVratFiltrovaciText(int pocet)
		{
			// Lists the filter texts in the same column order as filtryVratFiltrovaciPole, so the
			// two lists match by index.
			ArrayList aFiltr = new ArrayList(pocet);
			// pocet only sets the starting capacity, and the list grows if more filters are found.
			for (int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++)
				if (fg.Splits[0].DisplayColumns[i].DataColumn.FilterText != "")
				{ aFiltr.Add(fg.Splits[0].DisplayColumns[i].DataColumn.FilterText.Trim()); }
			return aFiltr;
		}
		//------------------------------------------------------------------------------

		private ArrayList filtryVratFiltrovaciPole(int pocet)
		{
			// Field names are added under the same condition and order as the texts in
			// filtryVratFiltrovaciText.
			ArrayList aFiltr = new ArrayList(pocet);
			for (int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++)
				if (fg.Splits[0].DisplayColumns[i].DataColumn.FilterText != "")
				{ aFiltr.Add(fg.Splits[0].DisplayColumns[i].DataColumn.DataField); }
			return aFiltr;
		}

		private void btZrusFilter_Click(object sender, System.EventArgs e)
		{
			smazFiltry();
		}

		private void smazFiltry()
		{
			// Clears the filter text of each display column in split 0. The operators set by
			// fg_FilterChange are left unchanged.
			for (int i = 0; i < fg.Splits[0].DisplayColumns.Count; i++)
				fg.Splits[0].DisplayColumns[i].DataColumn.FilterText = "";			
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// With the tree filter on, rows are loaded from dsPracovni, otherwise from dsPolozky.
			// The checkboxes in dsPracovni1 are then refreshed from the result.
			modulMonitoringPromene.FiltrPodleStromu = checkBox1.Checked;
			if(modulMonitoringPromene.FiltrPodleStromu == true)
			{				
				modulMonitoringControl.NactiRidici(modulMonitoringControl.dsPracovni, true);
			}
			else
			{				
				modulMonitoringControl.NactiRidici(modulMonitoringControl.dsPolozky, true);
			}
			modulMonitoringControl.AktualizujCheckboxy(modulMonitoringControl.dsPracovni1);
		}

		private void fg_Click(object sender, System.EventArgs e)
		{            
		}				
	}
}
