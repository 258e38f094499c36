/*
 * Shows partner records in a grid where the user ticks the ones to merge, then replaces them all
 * with one partner chosen in the lookup box. The data set is always reloaded through
 * VratDataTabPArtneriSDupl, using a flag pair chosen from the three checkboxes, and a "dupl>1" row
 * filter is applied in duplicate mode. A replacement first asks the server for duplicates, then
 * asks the user to confirm. It then runs ZamenDuplZaznamyVPartneri on a worker thread while a
 * modal progress window waits for the shared hotovo flag. Grid layout and checkbox states are read
 * from and written to Konfigurace under fixed keys.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using System.Threading;

using C1.Win.C1TrueDBGrid;


namespace AspeClient.modulAspe.Akce
{
	public class frmSlouceniPartneri : AspeClient.Tools.AspeBaseForm
	{
		#region Serializable Struct
		/// <summary>
		/// One saved column's id, caption, width, presentation and visibility; nactiKonfiguraci
		/// casts each stored list entry back to this struct, so its fields define the stored
		/// layout.
		/// </summary>
		[Serializable]
		private struct SloupecGridu
		{
			public string nazev_sloupce;
			public string id;
			public int iSirkaSloupce;
			public C1.Win.C1TrueDBGrid.PresentationEnum DataType;
			public Boolean visible;
		}
		#endregion
		#region Variables
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonAdd;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid gridTypy;
		private System.ComponentModel.IContainer components;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZobrDupl;
		private ucAutoLookUpTextBox ucAutoLookUpMJ;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
		private System.Windows.Forms.Label label1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBNazev;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZnacka;
		/// <summary>
		/// Data set currently shown; every reload replaces it, so any ticked "vybrano" flags are
		/// lost.
		/// </summary>
		private DataSet localDS;
		/// <summary>
		/// View over table 0 that the grid is bound to; only rows with dupl above 1 are kept in
		/// duplicate mode.
		/// </summary>
		private DataView dv;
		/// <summary>
		/// Column entries in grid order, used to build the layout list that gets saved; each
		/// configuration read starts it again.
		/// </summary>
		private System.Collections.ArrayList poradi = new System.Collections.ArrayList();
		/// <summary>
		/// Error text returned by the replacement call; a non-blank value marks a failed run and is
		/// cleared once shown.
		/// </summary>
		private string MessageChyby = string.Empty;

		public frmSlouceniPartneri()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSlouceniPartneri));
			C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style14 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style15 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style16 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style17 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style18 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style19 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Util.GridLines gridLines2 = new C1.Win.C1TrueDBGrid.Util.GridLines();
			C1.Win.C1TrueDBGrid.Style style20 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style21 = new C1.Win.C1TrueDBGrid.Style();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.gridTypy = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.chBZobrDupl = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.ucAutoLookUpMJ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.chBNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTypy)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.helpProvider.SetShowHelp(this.buttonCancel, ((bool)(resources.GetObject("buttonCancel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.buttonCancel, resources.GetString("buttonCancel.ToolTipTitle"));
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonAdd
			// 
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Name = "buttonAdd";
			this.helpProvider.SetShowHelp(this.buttonAdd, ((bool)(resources.GetObject("buttonAdd.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.buttonAdd, resources.GetString("buttonAdd.ToolTipTitle"));
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// gridTypy
			// 
			this.gridTypy.AllowFilter = true;
			this.gridTypy.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.IndividualRows;
			this.gridTypy.AllowSort = true;
			resources.ApplyResources(this.gridTypy, "gridTypy");
			this.gridTypy.BackColor = System.Drawing.SystemColors.Window;
			this.gridTypy.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridTypy.CaptionHeight = 17;
			this.gridTypy.CaptionStyle = style9;
			this.gridTypy.CollapseColor = System.Drawing.Color.Black;
			this.gridTypy.DataChanged = false;
			this.gridTypy.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.gridTypy.EditorStyle = style10;
			this.gridTypy.EvenRowStyle = style11;
			this.gridTypy.ExpandColor = System.Drawing.Color.Black;
			this.gridTypy.FilterBar = true;
			this.gridTypy.FilterBarStyle = style12;
			this.gridTypy.FooterStyle = style13;
			this.gridTypy.GroupByCaption = "Drag a column header here to group by that column";
			this.gridTypy.GroupStyle = style14;
			this.gridTypy.HeadingStyle = style15;
			this.gridTypy.HighLightRowStyle = style16;
			this.gridTypy.Images.Add(((System.Drawing.Image)(resources.GetObject("gridTypy.Images"))));
			this.gridTypy.InactiveStyle = style17;
			this.gridTypy.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
			this.gridTypy.Name = "gridTypy";
			this.gridTypy.OddRowStyle = style18;
			this.gridTypy.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.gridTypy.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.gridTypy.PreviewInfo.ZoomFactor = 75;
			this.gridTypy.PrintInfo.PageSettings = null;
			this.gridTypy.PrintInfo.ShowOptionsDialog = false;
			this.gridTypy.RecordSelectorStyle = style19;
			this.gridTypy.RecordSelectorWidth = 17;
			gridLines2.Color = System.Drawing.Color.DarkGray;
			gridLines2.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
			this.gridTypy.RowDivider = gridLines2;
			this.gridTypy.RowHeight = 15;
			this.gridTypy.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.gridTypy.ScrollTips = false;
			this.gridTypy.SelectedStyle = style20;
			this.helpProvider.SetShowHelp(this.gridTypy, ((bool)(resources.GetObject("gridTypy.ShowHelp"))));
			this.gridTypy.Style = style21;
			this.toolTip.SetToolTipTitle(this.gridTypy, resources.GetString("gridTypy.ToolTipTitle"));
			this.gridTypy.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.gridTypy_ColResize);
			this.gridTypy.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.gridTypy_BeforeColEdit);
			this.gridTypy.ColMove += new C1.Win.C1TrueDBGrid.ColMoveEventHandler(this.gridTypy_ColMove);
			this.gridTypy.FilterChange += new System.EventHandler(this.gridTypy_FilterChange);
			this.gridTypy.Filter += new C1.Win.C1TrueDBGrid.FilterEventHandler(this.gridTypy_Filter);
			// 
			// chBZobrDupl
			// 
			resources.ApplyResources(this.chBZobrDupl, "chBZobrDupl");
			this.chBZobrDupl.Name = "chBZobrDupl";
			this.helpProvider.SetShowHelp(this.chBZobrDupl, ((bool)(resources.GetObject("chBZobrDupl.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBZobrDupl, resources.GetString("chBZobrDupl.ToolTipTitle"));
			this.chBZobrDupl.UseVisualStyleBackColor = true;
			this.chBZobrDupl.CheckedChanged += new System.EventHandler(this.chBZobrDupl_CheckedChanged);
			// 
			// ucAutoLookUpMJ
			// 
			resources.ApplyResources(this.ucAutoLookUpMJ, "ucAutoLookUpMJ");
			this.ucAutoLookUpMJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ucAutoLookUpMJ.ExpressionFilter = "";
			this.ucAutoLookUpMJ.FirstBoxWidth = 110;
			this.ucAutoLookUpMJ.Name = "ucAutoLookUpMJ";
			this.ucAutoLookUpMJ.ReadOnly = false;
			this.ucAutoLookUpMJ.SecondTextBoxVisible = true;
			this.ucAutoLookUpMJ.SecondTextExpression = "nazev";
			this.helpProvider.SetShowHelp(this.ucAutoLookUpMJ, ((bool)(resources.GetObject("ucAutoLookUpMJ.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookUpMJ, resources.GetString("ucAutoLookUpMJ.ToolTipTitle"));
			this.ucAutoLookUpMJ.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partneri;
			this.ucAutoLookUpMJ.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUpMJ_OnKodXChanged);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackColor = System.Drawing.Color.White;
			this.groupBox1.Controls.Add(this.chBNazev);
			this.groupBox1.Controls.Add(this.chBZnacka);
			this.groupBox1.Controls.Add(this.gridTypy);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.ucAutoLookUpMJ);
			this.groupBox1.Controls.Add(this.chBZobrDupl);
			this.groupBox1.HeaderHeight = 24;
			this.groupBox1.HomeLocation = new System.Drawing.Point(12, 12);
			this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Lavander;
			this.groupBox1.Name = "groupBox1";
			this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// chBZnacka
			// 
			resources.ApplyResources(this.chBZnacka, "chBZnacka");
			this.chBZnacka.Name = "chBZnacka";
			this.helpProvider.SetShowHelp(this.chBZnacka, ((bool)(resources.GetObject("chBZnacka.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBZnacka, resources.GetString("chBZnacka.ToolTipTitle"));
			this.chBZnacka.UseVisualStyleBackColor = true;
			this.chBZnacka.CheckedChanged += new System.EventHandler(this.chBZnacka_CheckedChanged);
			// 
			// chBNazev
			// 
			resources.ApplyResources(this.chBNazev, "chBNazev");
			this.chBNazev.Name = "chBNazev";
			this.helpProvider.SetShowHelp(this.chBNazev, ((bool)(resources.GetObject("chBNazev.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBNazev, resources.GetString("chBNazev.ToolTipTitle"));
			this.chBNazev.UseVisualStyleBackColor = true;
			this.chBNazev.CheckedChanged += new System.EventHandler(this.chBNazev_CheckedChanged);
			// 
			// frmSlouceniPartneri
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBox1);
			this.Name = "frmSlouceniPartneri";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSlouceniPartneri_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTypy)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		/// <summary>
		/// Codes of the ticked rows, collected in buttonAdd_Click and read by ProvedZmen on the
		/// worker thread; PrenactiGrid empties it.
		/// </summary>
		private System.Collections.ArrayList kodyProZAm;
		/// <summary>
		/// True while this form itself clears KodX, so the OnKodXChanged event this raises returns
		/// at once.
		/// </summary>
		private Boolean Menime = false;
		/// <summary>
		/// Set when the chosen replacement is one of the ticked partners; buttonAdd_Click refuses
		/// to run while it is true.
		/// </summary>
		private Boolean SpatnyVyber = false;
		/// <summary>
		/// Last accepted replacement code, with -1 meaning none accepted yet.
		/// </summary>
		private int kodVybran = -1;
		/// <summary>
		/// Loads and binds the data first, then applies saved checkbox states; setting a box that
		/// was unticked raises its CheckedChanged handler, which reloads the grid.
		/// </summary>
		public void Init ()
		{
			// The flag table is the same as in PrenactiGrid and both must agree: no duplicate mode
			// gives (true,false), both criteria give (true,true), only znacka gives (true,false),
			// otherwise (false,true).
			if (!this.chBZobrDupl.Checked)
			{
				localDS = GlobalObj.modulAspeI.VratDataTabPArtneriSDupl (true, false);
			}
			else if (this.chBZnacka.Checked && this.chBNazev.Checked)
			{
				localDS = GlobalObj.modulAspeI.VratDataTabPArtneriSDupl (true, true);
			}
			else if (this.chBZnacka.Checked)
			{
				localDS = GlobalObj.modulAspeI.VratDataTabPArtneriSDupl (true, false);
			}
			else
			{
				localDS = GlobalObj.modulAspeI.VratDataTabPArtneriSDupl (false, true);
			}
			dv = new DataView(localDS.Tables[0]);
			if (this.chBZobrDupl.Checked)
			{
				dv.RowFilter = "dupl>1";
			}
			else
			{
				dv.RowFilter = "";
			}

			NastavGrid (); // spravne nastavi i Grid
			nactiKonfiguraciCheckBox ();

			// Duplicate mode needs at least one criterion, so znacka is ticked when nazev is not;
			// if this changes the box, its handler reloads the grid.
			if (this.chBZobrDupl.Checked && !this.chBNazev.Checked)
			{
				this.chBZnacka.Checked = true;
			}
			this.ucAutoLookUpMJ.ZobrazitKod = true;
		}

		/// <summary>
		/// Applies the saved layout if one was read; only when none exists does it set default
		/// widths, captions and the checkbox column, and copy them into poradi. confReadSucc is
		/// never set back to false, so once a layout has been read the defaults are skipped.
		/// </summary>
		private void NastavGrid()
		{
			nactiKonfiguraci();
			if (!confReadSucc)
			{
				// The view must be bound before columns are addressed by name, because the columns
				// come from its table.
				gridTypy.DataSource = dv;
				gridTypy.Splits[0].DisplayColumns["vybrano"].Width = (50);
				gridTypy.Columns["vybrano"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox;
				gridTypy.Columns["vybrano"].Caption = "Vybráno";
				
				gridTypy.Splits[0].DisplayColumns["dupl"].Visible = false;
				gridTypy.Splits[0].DisplayColumns["znacka"].Width = (70);
				gridTypy.Splits[0].DisplayColumns["nazev"].Width = (100);
				gridTypy.Splits[0].DisplayColumns["kod"].Width = (20);
				
				gridTypy.Columns["kod"].Caption = "Kód"; 
				gridTypy.Columns["znacka"].Caption = "Značka"; 
				gridTypy.Columns["nazev"].Caption = "Název"; 
				gridTypy.Columns["mesto"].Caption = "Město"; 
				gridTypy.Columns["ulice"].Caption = "Ulice"; 
				gridTypy.Columns["psc"].Caption = "PSČ"; 
				gridTypy.Columns["ico"].Caption = "IČO"; 
				gridTypy.Columns["dic"].Caption = "DIČ"; 
				// Records the default layout column by column, so there is a non-empty list to
				// save.
				foreach (C1.Win.C1TrueDBGrid.C1DataColumn sloupec in gridTypy.Columns)
				{
					SloupecGridu sl = new SloupecGridu();
					sl.id = sloupec.DataField;
					sl.nazev_sloupce = sloupec.Caption;
					sl.DataType = sloupec.ValueItems.Presentation;
					sl.iSirkaSloupce = gridTypy.Splits[0].DisplayColumns[sloupec.DataField].Width;
					sl.visible = gridTypy.Splits[0].DisplayColumns[sloupec.DataField].Visible;
					poradi.Add(sl);
				}
			}
		}
		/// <summary>
		/// Flags that mark a configuration load in progress, so the save methods skip writing back
		/// state that is being applied.
		/// </summary>
		bool nacitaSeKonfigurace = false;
		bool nacitaSeKonfiguraceCheckBox = false;
		bool confReadSucc = false;
		bool confReadSuccCheckBox = false;
		string NameKOnf = "GridSloucPartneri2";
		string NameKOnfCheckBox = "checkBoxSloucPartneri2";
		object obj_konfig = null;
		object obj_konfigCheckBox = null;
		/// <summary>
		/// Reads the layout stored under NameKOnf; an exception while reading leaves obj_konfig
		/// null, and then nothing is applied.
		/// </summary>
		private void nactiKonfiguraci()
		{
			
			nacitaSeKonfigurace = true;
			ArrayList konfigurace = new ArrayList();
			try
			{
				obj_konfig = Konfigurace.VratKonfiguraci(NameKOnf, false);
			}
			catch (Exception)
			{
				obj_konfig = null;
			}
			if (obj_konfig != null)
			{
				try
				{
					// If the cast throws, konfigurace stays the empty list created above, so Count
					// is 0 and no layout is applied.
					konfigurace = (ArrayList)obj_konfig;
				}
				catch (Exception) { obj_konfig = null; }
				if (konfigurace.Count > 0)
				{
					confReadSucc = true;
				}
			}
			// 2. nastavit poradi sloupcu az ted
			poradi = new System.Collections.ArrayList();
			// Saved entry i is applied to the grid's i-th column: its DataField is rebound to the
			// saved id, then its visibility, caption, presentation and width are set. For example,
			// an entry 0 with id "vybrano" makes the first column show vybrano.
			if (confReadSucc)
			{
				int i = 0;
				foreach (SloupecGridu sloupec in konfigurace)
				{
					gridTypy.DataSource = dv;
					C1DataColumn newColumn = gridTypy.Columns[i];
					newColumn.DataField = sloupec.id;
					poradi.Add(sloupec);

					gridTypy.Splits[0].DisplayColumns[newColumn.DataField].Visible = sloupec.visible;
					newColumn.Caption = sloupec.nazev_sloupce;
					newColumn.ValueItems.Presentation = sloupec.DataType;
					gridTypy.Splits[0].DisplayColumns[newColumn.DataField].Width = sloupec.iSirkaSloupce;
					newColumn.Tag = sloupec;
					gridTypy.Columns.Add(newColumn);
					i++;
				}
			}

			nacitaSeKonfigurace = false;
		}

		/// <summary>
		/// Reads three booleans in the order chBZobrDupl, chBZnacka, chBNazev, the same order
		/// ulozKonfiguraciCheckBox writes them. It only ever ticks boxes, never clears them, and
		/// each change raises that box's handler.
		/// </summary>
		private void nactiKonfiguraciCheckBox()
		{

			nacitaSeKonfiguraceCheckBox = true;
			ArrayList konfigurace = new ArrayList();
			try
			{
				obj_konfigCheckBox = Konfigurace.VratKonfiguraci(NameKOnfCheckBox, false);
			}
			catch (Exception)
			{
				obj_konfigCheckBox = null;
			}
			if (obj_konfigCheckBox != null)
			{
				try
				{
					konfigurace = (ArrayList)obj_konfigCheckBox;
				}
				catch (Exception) { obj_konfigCheckBox = null; }
				if (konfigurace.Count > 0)
				{
					confReadSuccCheckBox = true;
				}
			}
			poradi = new System.Collections.ArrayList();
			if (confReadSuccCheckBox)
			{
				if (Convert.ToBoolean( konfigurace[0]))
                {
					this.chBZobrDupl.Checked = true;
                }
				if (Convert.ToBoolean(konfigurace[1]))
				{
					this.chBZnacka.Checked = true;
				}
				if (Convert.ToBoolean(konfigurace[2]))
				{
					this.chBNazev.Checked = true;
				}
			}

			nacitaSeKonfiguraceCheckBox = false;
		}
		/// <summary>
		/// Copies each poradi entry field by field into a new list; any entry that is not a
		/// SloupecGridu fails the cast and is skipped by the empty catch.
		/// </summary>
		private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
		{
			ArrayList sirkaSloupcu = new ArrayList();
			int currentIndex = 0;
			foreach (object item in poradi)
			{
				SloupecGridu sloupec = new SloupecGridu();
				try
				{
					sloupec.id = ((SloupecGridu)item).id;
					sloupec.nazev_sloupce = ((SloupecGridu)item).nazev_sloupce;
					sloupec.iSirkaSloupce = ((SloupecGridu)item).iSirkaSloupce;
					sloupec.visible = ((SloupecGridu)item).visible;
					sloupec.DataType = ((SloupecGridu)item).DataType;
					sirkaSloupcu.Add(sloupec);
				}
				catch
				{
				}
				currentIndex++;
			}
			return sirkaSloupcu;
		}

		/// <summary>
		/// Returns while a layout is being applied, so the grid changes made during loading are not
		/// written back; an empty list writes nothing.
		/// </summary>
		private void ulozKonfiguraci()
		{
			if (nacitaSeKonfigurace)
				return;
			ArrayList sirkaSloupcu = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
			if (sirkaSloupcu.Count > 0)
			{
				Konfigurace.ZapisKonfiguraci(NameKOnf, sirkaSloupcu, true);
			}
		}
		/// <summary>
		/// Runs from FormClosing, so the box states at close are what the next Init restores.
		/// </summary>
		private void ulozKonfiguraciCheckBox()
		{
			if (nacitaSeKonfiguraceCheckBox)
				return;
			ArrayList checkBoxData = new ArrayList()
			{
				this.chBZobrDupl.Checked,
				this.chBZnacka.Checked,
				this.chBNazev.Checked
			};

			if (checkBoxData.Count > 0)
			{
				Konfigurace.ZapisKonfiguraci(NameKOnfCheckBox, checkBoxData, true);
			}
		}

		/// <summary>
		/// Provede nahrazeni zaznamu ve vybrane ciselniku zaznamem z ciselniku puvodniho
		/// </summary>
		/// <param name="sender">objekt odesilatel</param>
		/// <param name="e">oblast dat udalosti</param>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			kodyProZAm = new System.Collections.ArrayList();
			string sPartneri = string.Empty;

			// Walks the whole table rather than the view, so ticked rows hidden by a filter are
			// still included.
			foreach (DataRow dr in localDS.Tables[0].Rows)
			{
				if ((bool)dr["vybrano"])
				{
					kodyProZAm.Add(dr["kod"]);
					// Builds the confirmation text; two rows "A - X" and "B - Y" give "A - X;\nB -
					// Y".
					if (sPartneri.Length == 0)
					{
						sPartneri = String.Format("{0} - {1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim());
					}
					else
					{
						sPartneri = String.Format("{0};\n{1} - {2}", sPartneri, dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim());
					}
					
                }
			}

			// Needs at least one ticked row, a replacement code in the lookup that is neither null
			// nor DBNull, and no rejected pick.
			if ((kodyProZAm.Count != 0) && (this.ucAutoLookUpMJ.likeTextBox.KodX != null) && !(this.ucAutoLookUpMJ.likeTextBox.KodX is DBNull) && !SpatnyVyber)
			{
				// Any rows returned by the server check are listed and the operation stops before
				// asking for confirmation.
				DataSet dsDuplicity = GlobalObj.modulAspeI.KontrolaDuplicitPartneruSdruzenaStavba(kodyProZAm, (int)this.ucAutoLookUpMJ.likeTextBox.KodX);
				if (dsDuplicity != null && dsDuplicity.Tables.Count != 0 && dsDuplicity.Tables[0].Rows.Count != 0)
				{
					string sDuplicity = "";
					foreach (DataRow drDupl in dsDuplicity.Tables[0].Rows)
					{
						sDuplicity = String.Format("{0}\n{1} - {2}", sDuplicity,
							drDupl["znacka"] != null ? drDupl["znacka"].ToString().Trim() : "",
							drDupl["nazev"] != null ? drDupl["nazev"].ToString().Trim() : "");
					}
					MessageBox.Show(StringResource.GetString("strNahrazenimVznikDuplicit") + sDuplicity,
						StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (MessageBox.Show(string.Format(StringResource.GetString("strVybraniPartneriBudouNahrazeniPartnerem"),
								sPartneri, this.ucAutoLookUpMJ.likeTextBox.Text.Trim()),
					StringResource.GetString("strASPE"), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// hotovo is reset before the worker starts, so the polling loop does not see a
					// true left over from an earlier run.
					hotovo = false;

					// The "ASPE" call context is captured on the UI thread and handed to
					// ObecnyThread; ProvedZmen sets it again on the worker thread before the
					// server call.
					object asp = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
					hotovo = false;
					AspeClient.SdileneCtrls.PS.ObecnyThread worker1 = new AspeClient.SdileneCtrls.PS.ObecnyThread(asp);
					worker1.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedZmen);
					worker1.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(OperaceHotova);
					Thread worker1Thread = new Thread(new ThreadStart(worker1.Starter));
					// Start the thread
					worker1Thread.Start();
					AspeClient.SdileneCtrls.Progress.ProgressWindow pw = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
					pw.ShowInTaskbar = false;
					pw.InfiniteMode = true;
					pw.Text = StringResource.GetString("strProbihaNacitaniDat");
					// ShowDialog blocks the UI thread while DoSomeWork, on a pool thread, polls
					// hotovo and calls callback.End when it becomes true or on abort.
					ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pw);
					pw.ShowDialog();
					// On error the message is shown and cleared, and the grid and lookup are left
					// as they were.
					if (MessageChyby.Trim() != String.Empty)
					{
						MessageBox.Show(StringResource.GetString("strNastalaNasledujiciChyba") + MessageChyby,
							StringResource.GetString("strASPE"), MessageBoxButtons.OK);
						MessageChyby = String.Empty;
						return;
					}

					// On success the grid is reloaded, which also empties kodyProZAm, and the
					// lookup is cleared.
					PrenactiGrid();
					this.ucAutoLookUpMJ.likeTextBox.KodX = System.DBNull.Value;
					MessageBox.Show(StringResource.GetString("strAkceProbehlaUspesne"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
				}
			}
			else
			{
				MessageBox.Show(StringResource.GetString("strNejsouVybraneZaznamyProZmenu"), StringResource.GetString("strASPE"));
			}
		}
		/// <summary>
		/// Worker-thread callback: it restores the call context, replaces the collected codes with
		/// the lookup code, keeps the returned error text, and then sets hotovo so the polling loop
		/// stops.
		/// </summary>
		private void ProvedZmen(object context, object status)
		{
			hotovo = false;
			
			System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);

			MessageChyby = GlobalObj.modulAspeI.ZamenDuplZaznamyVPartneri(kodyProZAm, (int)this.ucAutoLookUpMJ.likeTextBox.KodX);

			hotovo = true;
		}

		/// <summary>
		/// Completion callback; it also sets hotovo, so polling ends even if ProvedZmen did not
		/// reach its last line.
		/// </summary>
		private void OperaceHotova(object status)
		{
			hotovo = true;
		}

		/// <summary>
		/// The two criteria boxes are visible only in duplicate mode; every toggle reloads the
		/// grid.
		/// </summary>
		private void chBZobrDupl_CheckedChanged(object sender, EventArgs e)
		{
			if (this.chBZobrDupl.Checked)
			{
				this.chBZnacka.Visible = this.chBNazev.Visible = true;
			}
			else
			{
				this.chBZnacka.Visible = this.chBNazev.Visible = false;
			}
			PrenactiGrid();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private Boolean hotovo = false;
		/// <summary>
		/// status is the ProgressWindow passed through QueueUserWorkItem and used through
		/// IProgressCallback. It is checked every 500 ms, and the finally block calls End on abort,
		/// completion or thread interruption alike.
		/// </summary>
		private void DoSomeWork(object status)
		{

			AspeClient.SdileneCtrls.Progress.IProgressCallback callback = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;
			try
			{

				callback.Begin();
				callback.SetText("Aspe");
				while (true)
				{
					if (callback.IsAborting)
						return;
					if (hotovo)
						break;
					Thread.Sleep(500);
				}
			}
			catch (ThreadAbortException)
			{
				return;
			}
			catch (ThreadInterruptedException)
			{
				return;
			}
			finally
			{
				if (callback != null)
					callback.End();
			}


		}

		/// <summary>
		/// Checks the newly chosen replacement partner against the ticked rows; a valid choice is
		/// remembered in kodVybran.
		/// </summary>
		private void ucAutoLookUpMJ_OnKodXChanged(object zdroj)
		{
			if (Menime)
				return;

			// When the code changed on leaving the box, the last accepted code is put back.
			// kodVybran of 0 or -1 means none was accepted, so the box is cleared.
			if (this.ucAutoLookUpMJ.likeTextBox.ZmenaKoduProvedenaVLeave)
			{
				if (kodVybran == 0 || kodVybran == -1)
					this.ucAutoLookUpMJ.likeTextBox.KodX = DBNull.Value;
				else
					this.ucAutoLookUpMJ.likeTextBox.KodX = kodVybran;
			}

			SpatnyVyber = false;

			// For example, if the row with kod 15 is ticked and 15 is chosen, the box is cleared
			// under the Menime guard, a warning is shown and SpatnyVyber is set.
			foreach (DataRow dr in localDS.Tables[0].Rows)
			{
				if ((bool)dr["vybrano"] && GlobalObj.VratJakoIntIDBnull(this.ucAutoLookUpMJ.likeTextBox.KodX) == GlobalObj.VratJakoIntIDBnull(dr["kod"]))
				{
					Menime = true;
					this.ucAutoLookUpMJ.likeTextBox.KodX = DBNull.Value;
					MessageBox.Show(StringResource.GetString("strBylVybranPartnerStejnyJakoZamenovany"), StringResource.GetString("strASPE"));
					SpatnyVyber = true;

					Menime = false;
					return;
				}
			}
			if (!SpatnyVyber)
			{
				kodVybran = GlobalObj.VratJakoIntIDBnull(this.ucAutoLookUpMJ.likeTextBox.KodX); // Pokud byl zadan spravne kod partnera na nahrazeni
			}


		}

		/// <summary>
		/// The checkbox column and negative column indexes cannot be resized.
		/// </summary>
		private void gridTypy_ColResize(object sender, C1.Win.C1TrueDBGrid.ColResizeEventArgs e)
		{
            if (e.ColIndex < 0 || gridTypy.Columns[e.ColIndex].DataField == "vybrano")
			{
				e.Cancel = true; return;
			}
        }

        /// <summary>
        /// Only the "vybrano" column may be edited; every other column cancels the edit.
        /// </summary>
        private void gridTypy_BeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e)
        {
			if (gridTypy.Columns[e.ColIndex].DataField == "vybrano")
			{
				//pokud je naplneny kod a jedna se o dany partner, tak nelze prepsat 
				if (this.ucAutoLookUpMJ.likeTextBox.KodX != null)
				{
					// An unticked row whose kod equals the chosen replacement code cannot be
					// ticked, so the replacement cannot be among the partners it replaces.
					if (! Convert.ToBoolean( gridTypy[gridTypy.Row, "vybrano"]) && Convert.ToInt32(gridTypy[gridTypy.Row, "kod"]) == GlobalObj.VratJakoIntIDBnull(this.ucAutoLookUpMJ.likeTextBox.KodX))
					{
						e.Cancel = true; return;
					}
				}

			}
			else
            {
				e.Cancel = true;
				return;
			}
			
        }

        /// <summary>
        /// The checkbox column cannot be moved, and no column may be dropped into position 0 or 1.
        /// </summary>
        private void gridTypy_ColMove(object sender, C1.Win.C1TrueDBGrid.ColMoveEventArgs e)
        {
			if (gridTypy.Columns[e.ColIndex].DataField == "vybrano")
			{
				e.Cancel = true;
				return;
			}
			if (e.Position < 2)
			{
				e.Cancel = true;
				return;
			}
        }

        private void gridTypy_Filter(object sender, C1.Win.C1TrueDBGrid.FilterEventArgs e)
        {
		}

        private void gridTypy_FilterChange(object sender, EventArgs e)
        {
			bool akt=this.chBZobrDupl.Checked;
		}

        /// <summary>
        /// If both criteria are now unticked, znacka is ticked again with this handler detached, so
        /// the handler does not run twice and the grid reloads only once.
        /// </summary>
        private void chBZnacka_CheckedChanged(object sender, EventArgs e)
        {
			if (!this.chBZnacka.Checked && !this.chBNazev.Checked)
            {
				this.chBZnacka.CheckedChanged -= new System.EventHandler(this.chBZnacka_CheckedChanged);
				this.chBZnacka.Checked = true;
				this.chBZnacka.CheckedChanged += new System.EventHandler(this.chBZnacka_CheckedChanged);
			}
			PrenactiGrid();
		}

        /// <summary>
        /// Same rule as chBZnacka_CheckedChanged, but here nazev is ticked again when both boxes
        /// end up empty.
        /// </summary>
        private void chBNazev_CheckedChanged(object sender, EventArgs e)
        {
			if (!this.chBZnacka.Checked && !this.chBNazev.Checked)
			{
				this.chBNazev.CheckedChanged -= new System.EventHandler(this.chBNazev_CheckedChanged);
				this.chBNazev.Checked = true;
				this.chBNazev.CheckedChanged += new System.EventHandler(this.chBNazev_CheckedChanged);
			}
			PrenactiGrid();
		}
		/// <summary>
		/// Unbinds the grid before swapping in fresh data, then rebuilds the view, reapplies the
		/// layout and shows the filter bar only outside duplicate mode.
		/// </summary>
		private void PrenactiGrid()
		{
			this.gridTypy.DataSource = null;
			if (!this.chBZobrDupl.Checked)
			{
				localDS = GlobalObj.modulAspeI.VratDataTabPArtneriSDupl(true, false);
			}
			else if (this.chBZnacka.Checked && this.chBNazev.Checked)
			{
				localDS = GlobalObj.modulAspeI.VratDataTabPArtneriSDupl(true, true);
			}
			else if (this.chBZnacka.Checked)
			{
				localDS = GlobalObj.modulAspeI.VratDataTabPArtneriSDupl(true, false);
			}
			else
			{
				localDS = GlobalObj.modulAspeI.VratDataTabPArtneriSDupl(false, true);
			}
			dv = new DataView(localDS.Tables[0]);
			if (this.chBZobrDupl.Checked)
			{
				dv.RowFilter = "dupl>1";
			}
			else
			{
				dv.RowFilter = "";
			}

			this.gridTypy.DataSource = dv;
			
			NastavGrid(); 
			this.gridTypy.FilterBar = !this.chBZobrDupl.Checked;
			kodyProZAm = new System.Collections.ArrayList();
		}

		private void frmSlouceniPartneri_FormClosing(object sender, FormClosingEventArgs e)
		{
			ulozKonfiguraciCheckBox();
		}
		#endregion
	}
}
