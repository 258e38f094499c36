/*
 * Lets the user tick units of measure in a grid, pick one target unit in a lookup box, and pass
 * the ticked codes and the target code to modulAspeI.ZamenDuplZaznamyVMJ, while keeping the grid's
 * column layout between sessions. Init loads the table and binds a DataView that can be limited to
 * rows with dupl above 1. NastavGrid and nactiKonfiguraci then apply either the saved layout or
 * the default one, and poradi mirrors the columns so the resize and move handlers can save them.
 * On confirmation the call runs on a separate thread while a progress window polls the shared
 * hotovo flag, and MessageChyby carries any error text back. The lookup and cell-edit handlers
 * stop the target from also being one of the ticked units.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1TrueDBGrid.Util;
using System.Threading;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.PS;
using AspeClient.modulCiselniky;
namespace AspeClient.modulAspe.Akce
{
	/// <summary>
	/// Dialog for merging duplicate units of measure.
	/// </summary>
    public class frmSlouceniMJ : AspeClient.Tools.AspeBaseForm
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonAdd;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid gridTypy;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZobrDupl;
        /// <summary>
        /// Error text returned by ZamenDuplZaznamyVMJ on the worker thread. buttonAdd_Click treats
        /// an empty or whitespace-only value as success.
        /// </summary>
        private string MessageChyby = string.Empty;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpMJ;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Data.DataSet localDS;
        private System.Data.DataView dv;
        private int kodVybran = -1;
        /// <summary>
        /// Key under which nactiKonfiguraci reads the column layout and ulozKonfiguraci writes it.
        /// </summary>
        private string NameKOnf = "GridSloucMJ2";
        private bool nacitaSeKonfigurace;
        /// <summary>
        /// Set true by nactiKonfiguraci when the saved layout has at least one entry. NastavGrid
        /// builds the default layout only while it is false.
        /// </summary>
        private bool confReadSucc;
        /// <summary>
        /// One SloupecGridu per grid column, kept in the grid's column order so handlers can index
        /// it with a column index. It is what ulozKonfiguraci saves.
        /// </summary>
        private System.Collections.ArrayList poradi = new ArrayList();
        private object obj_konfig;
        /// <summary>
        /// Shared between threads. ProvedZmen or OperaceHotova sets it on the worker thread, and
        /// DoSomeWork reads it on a pool thread to end the progress window.
        /// </summary>
        private bool hotovo = false;
        /// <summary>
        /// Codes of the rows ticked when buttonAdd_Click ran. ProvedZmen reads them later on the
        /// worker thread.
        /// </summary>
        private ArrayList kodyProZAm;
        /// <summary>
        /// Guard flag that is true only while the lookup handler clears KodX itself.
        /// </summary>
        private bool Menime = false;
        /// <summary>
        /// True after the user picked a target that is one of the ticked units. buttonAdd_Click
        /// refuses to proceed while it is set.
        /// </summary>
        private bool SpatnyVyber = false;

		public frmSlouceniMJ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSlouceniMJ));
            C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Util.GridLines gridLines1 = new C1.Win.C1TrueDBGrid.Util.GridLines();
            C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.gridTypy = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.chBZobrDupl = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ucAutoLookUpMJ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTypy)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.errorProvider.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
            this.helpProvider.SetHelpKeyword(this.buttonCancel, resources.GetString("buttonCancel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.buttonCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonCancel.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.buttonCancel, resources.GetString("buttonCancel.HelpString"));
            this.errorProvider.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            this.buttonCancel.Name = "buttonCancel";
            this.helpProvider.SetShowHelp(this.buttonCancel, ((bool)(resources.GetObject("buttonCancel.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.toolTip.SetToolTipTitle(this.buttonCancel, resources.GetString("buttonCancel.ToolTipTitle"));
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.errorProvider.SetError(this.buttonAdd, resources.GetString("buttonAdd.Error"));
            this.helpProvider.SetHelpKeyword(this.buttonAdd, resources.GetString("buttonAdd.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.buttonAdd, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonAdd.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.buttonAdd, resources.GetString("buttonAdd.HelpString"));
            this.errorProvider.SetIconAlignment(this.buttonAdd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonAdd.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonAdd, ((int)(resources.GetObject("buttonAdd.IconPadding"))));
            this.buttonAdd.Name = "buttonAdd";
            this.helpProvider.SetShowHelp(this.buttonAdd, ((bool)(resources.GetObject("buttonAdd.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonAdd, resources.GetString("buttonAdd.ToolTip"));
            this.toolTip.SetToolTipTitle(this.buttonAdd, resources.GetString("buttonAdd.ToolTipTitle"));
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // gridTypy
            // 
            this.gridTypy.AllowFilter = true;
            this.gridTypy.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.IndividualRows;
            this.gridTypy.AllowSort = true;
            this.gridTypy.BackColor = System.Drawing.SystemColors.Window;
            this.gridTypy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridTypy.CaptionHeight = 17;
            this.gridTypy.CaptionStyle = style1;
            this.gridTypy.CollapseColor = System.Drawing.Color.Black;
            this.gridTypy.DataChanged = false;
            this.gridTypy.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.gridTypy.EditorStyle = style2;            
            this.errorProvider.SetError(this.gridTypy, resources.GetString("gridTypy.Error"));
            this.gridTypy.EvenRowStyle = style3;
            this.gridTypy.ExpandColor = System.Drawing.Color.Black;
            this.gridTypy.FilterBar = true;
            this.gridTypy.FilterBarStyle = style4;
            this.gridTypy.FooterStyle = style5;
            this.gridTypy.GroupByCaption = "Drag a column header here to group by that column";
            this.gridTypy.GroupStyle = style6;
            this.gridTypy.HeadingStyle = style7;
            this.helpProvider.SetHelpKeyword(this.gridTypy, resources.GetString("gridTypy.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.gridTypy, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("gridTypy.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.gridTypy, resources.GetString("gridTypy.HelpString"));
            this.gridTypy.HighLightRowStyle = style8;
            this.errorProvider.SetIconAlignment(this.gridTypy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("gridTypy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.gridTypy, ((int)(resources.GetObject("gridTypy.IconPadding"))));
            this.gridTypy.Images.Add(((System.Drawing.Image)(resources.GetObject("gridTypy.Images"))));
            this.gridTypy.InactiveStyle = style9;
            this.gridTypy.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
            this.gridTypy.Name = "gridTypy";
            this.gridTypy.OddRowStyle = style10;
            this.gridTypy.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridTypy.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridTypy.PreviewInfo.ZoomFactor = 75D;
            this.gridTypy.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridTypy.PrintInfo.PageSettings")));
            this.gridTypy.PrintInfo.ShowOptionsDialog = false;
            this.gridTypy.RecordSelectorStyle = style11;
            this.gridTypy.RecordSelectorWidth = 17;
            gridLines1.Color = System.Drawing.Color.DarkGray;
            gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.gridTypy.RowDivider = gridLines1;
            this.gridTypy.RowHeight = 15;
            this.gridTypy.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.gridTypy.ScrollTips = false;
            this.gridTypy.SelectedStyle = style12;
            this.helpProvider.SetShowHelp(this.gridTypy, ((bool)(resources.GetObject("gridTypy.ShowHelp"))));
            this.gridTypy.Style = style13;
            this.toolTip.SetToolTip(this.gridTypy, resources.GetString("gridTypy.ToolTip"));
            this.toolTip.SetToolTipTitle(this.gridTypy, resources.GetString("gridTypy.ToolTipTitle"));
            resources.ApplyResources(this.gridTypy, "gridTypy");
            this.gridTypy.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.gridTypy_ColResize);
            this.gridTypy.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.gridTypy_BeforeColEdit);
            this.gridTypy.ColMove += new C1.Win.C1TrueDBGrid.ColMoveEventHandler(this.gridTypy_ColMove);
            // 
            // chBZobrDupl
            // 
            resources.ApplyResources(this.chBZobrDupl, "chBZobrDupl");
            this.errorProvider.SetError(this.chBZobrDupl, resources.GetString("chBZobrDupl.Error"));
            this.helpProvider.SetHelpKeyword(this.chBZobrDupl, resources.GetString("chBZobrDupl.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.chBZobrDupl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chBZobrDupl.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.chBZobrDupl, resources.GetString("chBZobrDupl.HelpString"));
            this.errorProvider.SetIconAlignment(this.chBZobrDupl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chBZobrDupl.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chBZobrDupl, ((int)(resources.GetObject("chBZobrDupl.IconPadding"))));
            this.chBZobrDupl.Name = "chBZobrDupl";
            this.helpProvider.SetShowHelp(this.chBZobrDupl, ((bool)(resources.GetObject("chBZobrDupl.ShowHelp"))));
            this.toolTip.SetToolTip(this.chBZobrDupl, resources.GetString("chBZobrDupl.ToolTip"));
            this.toolTip.SetToolTipTitle(this.chBZobrDupl, resources.GetString("chBZobrDupl.ToolTipTitle"));
            this.chBZobrDupl.UseVisualStyleBackColor = true;
            this.chBZobrDupl.CheckedChanged += new System.EventHandler(this.chBZobrDupl_CheckedChanged);
            // 
            // ucAutoLookUpMJ
            // 
            resources.ApplyResources(this.ucAutoLookUpMJ, "ucAutoLookUpMJ");
            this.ucAutoLookUpMJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucAutoLookUpMJ, resources.GetString("ucAutoLookUpMJ.Error"));
            this.ucAutoLookUpMJ.ExpressionFilter = "";
            this.ucAutoLookUpMJ.FirstBoxWidth = 110;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookUpMJ, resources.GetString("ucAutoLookUpMJ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookUpMJ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookUpMJ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookUpMJ, resources.GetString("ucAutoLookUpMJ.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookUpMJ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookUpMJ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookUpMJ, ((int)(resources.GetObject("ucAutoLookUpMJ.IconPadding"))));
            this.ucAutoLookUpMJ.Name = "ucAutoLookUpMJ";
            this.ucAutoLookUpMJ.ReadOnly = false;
            this.ucAutoLookUpMJ.SecondTextBoxVisible = true;
            this.ucAutoLookUpMJ.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpMJ, ((bool)(resources.GetObject("ucAutoLookUpMJ.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucAutoLookUpMJ, resources.GetString("ucAutoLookUpMJ.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpMJ, resources.GetString("ucAutoLookUpMJ.ToolTipTitle"));
            this.ucAutoLookUpMJ.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.MJ;
            this.ucAutoLookUpMJ.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUpMJ_OnKodXChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ucAutoLookUpMJ);
            this.groupBox1.Controls.Add(this.chBZobrDupl);
            this.errorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
            this.groupBox1.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.groupBox1, resources.GetString("groupBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.groupBox1, resources.GetString("groupBox1.HelpString"));
            this.groupBox1.HomeLocation = new System.Drawing.Point(12, 12);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.errorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // frmSlouceniMJ
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gridTypy);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBox1);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "frmSlouceniMJ";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTypy)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        public void Init()
        {
            // Init must run before the form is used. localDS and dv are null until then, and every
            // handler reads them.
            localDS = GlobalObj.modulAspeI.VratDataTabMJSDupl();
            dv = new DataView(localDS.Tables[0]);
            // The dupl>1 filter keeps a row whose dupl is 2 and hides one whose dupl is 1. The
            // checkbox handler uses the same filter string.
            if (chBZobrDupl.Checked)
                dv.RowFilter = "dupl>1";
            else
                dv.RowFilter = "";
            // Loads the saved column layout, or applies the default layout when none can be read.
            NastavGrid();
            ucAutoLookUpMJ.ZobrazitKod = true;
        }

        private void NastavGrid()
        {
            // Sets confReadSucc when a non-empty saved layout exists; otherwise the defaults below
            // are used.
            this.nactiKonfiguraci();
            if (!this.confReadSucc)
            {
                // Only the default path binds here; in the saved-layout path nactiKonfiguraci
                // binds the grid instead. These column names must match the columns of the table
                // returned by VratDataTabMJSDupl.
                gridTypy.DataSource = dv;
                gridTypy.Splits[0].DisplayColumns["vybrano"].Width = 50;
                gridTypy.Columns["vybrano"].ValueItems.Presentation = PresentationEnum.CheckBox;
                gridTypy.Columns["vybrano"].Caption = "Vybráno";
                // dupl is hidden but stays in the view, because the row filter tests it.
                gridTypy.Splits[0].DisplayColumns["dupl"].Visible = false;
                gridTypy.Splits[0].DisplayColumns["znacka"].Width = 70;
                gridTypy.Splits[0].DisplayColumns["nazev"].Width = 100;
                gridTypy.Splits[0].DisplayColumns["kod"].Width = 20;
                gridTypy.Columns["kod"].Caption = "Kód";
                gridTypy.Columns["znacka"].Caption = "Značka";
                gridTypy.Columns["nazev"].Caption = "Název";

                // Records the default layout in poradi so that later resizes and moves have
                // entries to update and save.
                foreach (C1.Win.C1TrueDBGrid.C1DataColumn col in gridTypy.Columns)
                {
                    // Entries are added in the grid's column order, which is what the resize and
                    // move handlers rely on.
                    SloupecGridu crit= new SloupecGridu();
                    crit.id = col.DataField;
                    crit.nazev_sloupce = col.Caption;
                    crit.DataType = col.ValueItems.Presentation;
                    crit.iSirkaSloupce = gridTypy.Splits[0].DisplayColumns[col.DataField].Width;
                    crit.visible = gridTypy.Splits[0].DisplayColumns[col.DataField].Visible;
                    this.poradi.Add(crit);
                }
            }
        }

        /// <summary>
        /// Reads the saved layout into sl. If it has entries, sets confReadSucc, applies them to
        /// the grid and rebuilds poradi from them. Otherwise poradi is only reset to an empty list.
        /// </summary>
        private void nactiKonfiguraci()
        {
            // While this flag is set, ulozKonfiguraci writes nothing, so a half-applied layout is
            // never saved.
            this.nacitaSeKonfigurace = true;
            // Starts as an empty list, so a missing layout or a failed read reaches the Count
            // check with zero entries.
            ArrayList sl = new ArrayList();
            try
            {
                // Any failure to read the saved layout is treated the same as having none.
                this.obj_konfig = Konfigurace.VratKonfiguraci(NameKOnf, false);
            }
            catch (Exception)
            {
                this.obj_konfig = null;
            }
            if (this.obj_konfig != null)
            {
                try
                {
                    sl = (ArrayList)this.obj_konfig;
                }
                catch (Exception)
                {
                    this.obj_konfig = null;
                }
                // A cast failure leaves sl empty, so confReadSucc stays false and the default
                // layout is used.
                if (sl.Count > 0)
                {
                    this.confReadSucc = true;
                }
            }
            // Resetting here also covers the call from buttonAdd_Click after a merge. There
            // NastavGrid runs again, and without the reset the default path would append a second
            // set of entries to the old ones.
            this.poradi  = new ArrayList();
            if (this.confReadSucc)
            {
                int i = 0;
                // Saved entries are applied to the existing columns by position. Column i is
                // rebound to the saved DataField, then gets its visibility, caption, presentation
                // and width.
                foreach (SloupecGridu ssh in sl)
                {
                    gridTypy.DataSource = dv;
                    // The grid must have at least as many bound columns as there are saved
                    // entries, since entry i is applied to Columns[i].
                    C1.Win.C1TrueDBGrid.C1DataColumn col = gridTypy.Columns[i];
                    col.DataField = ssh.id;
                    this.poradi.Add(ssh);
                    gridTypy.Splits[0].DisplayColumns[col.DataField].Visible = ssh.visible;
                    col.Caption = ssh.nazev_sloupce;
                    col.ValueItems.Presentation = ssh.DataType;
                    gridTypy.Splits[0].DisplayColumns[col.DataField].Width = ssh.iSirkaSloupce;
                    col.Tag = ssh;
                    gridTypy.Columns.Add(col);
                    i++;
                }
            }
            this.nacitaSeKonfigurace = false;
        }

        /// <summary>
        /// Builds a new list holding a copy of each entry in poradi, which is what gets saved.
        /// </summary>
        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            ArrayList cols = new ArrayList();
            int i = 0;
            // Copies each entry into a new list for saving. An entry that is not a SloupecGridu is
            // skipped.
            foreach (object o in this.poradi)
            {
                SloupecGridu sg = new SloupecGridu();
                try
                {
                    sg.id = ((SloupecGridu)o).id;
                    sg.nazev_sloupce = ((SloupecGridu)o).nazev_sloupce;
                    sg.iSirkaSloupce = ((SloupecGridu)o).iSirkaSloupce;
                    sg.visible = ((SloupecGridu)o).visible;
                    sg.DataType = ((SloupecGridu)o).DataType;
                    cols.Add(sg);
                }
                catch { }
                i++;
            }
            return (cols);
        }
        private void ulozKonfiguraci()
        {
            // Skips saving while a layout is being loaded.
            if (this.nacitaSeKonfigurace) return;
            // This local list shadows the poradi field. It is the copy from
            // ZjistiAktualniKonfiguraciSloupcuFlexGridu, not the field itself.
            ArrayList poradi = this.ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            // An empty layout is never written, so a saved layout is always non-empty.
            if (poradi.Count > 0)
            {
                Konfigurace.ZapisKonfiguraci(this.NameKOnf, poradi, true);
            }
        }

        /// <summary>
        /// Collects the ticked codes and a readable list of them and asks for confirmation. It then
        /// runs the replacement on a worker thread behind a progress window, and either reports the
        /// error text or reloads the data and resets the selection.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            this.kodyProZAm = new ArrayList();
            string tXTzMJ = string.Empty;
            // Walks the whole table, not the view, so a ticked row counts even if the grid's
            // filter bar currently hides it.
            foreach (DataRow row in localDS.Tables[0].Rows)
            {
                // Every row must hold a bool in vybrano, because a DBNull value would make this
                // cast throw.
                if ((bool)row["vybrano"])
                {
                    this.kodyProZAm.Add(row["kod"]);
                    // Two ticked rows with znacka A and B and nazev x and y give "A - x;\nB - y",
                    // one line per unit in the confirmation text.
                    if (tXTzMJ.Length == 0)
                        tXTzMJ = row["znacka"].ToString().Trim() + " - " + row["nazev"].ToString().Trim();
                    else
                        tXTzMJ += ";\n" + row["znacka"].ToString().Trim() + " - " + row["nazev"].ToString().Trim();
                }
            }
            // Proceeds only with at least one ticked unit and a chosen target that was not
            // rejected as one of the ticked units.
            if (kodyProZAm.Count > 0 && ucAutoLookUpMJ.likeTextBox.KodX != null && !(ucAutoLookUpMJ.likeTextBox.KodX is DBNull) && !this.SpatnyVyber)
            {
                
                // The formatted message gets the unit list as its first argument and the target's
                // trimmed text as its second.
                if (MessageBox.Show(string.Format(StringResource.GetString("strVybraniMJBudouNahrazeniMJ"),tXTzMJ,ucAutoLookUpMJ.likeTextBox.Text.Trim()), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.hotovo = false;
                    // The worker thread does not inherit this thread's call context, so the value
                    // is captured here and handed to ObecnyThread, which passes it to ProvedZmen.
                    Object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                    this.hotovo = false;
                    ObecnyThread o = new ObecnyThread(context);
                    // Both handlers set hotovo, which is the only signal DoSomeWork waits for
                    // apart from an abort.
                    o.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.ProvedZmen);
                    o.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.OperaceHotova);
                    Thread workThread = new Thread(new ThreadStart(o.Starter));
                    workThread.Start();
                    ProgressWindow pw = new ProgressWindow();
                    pw.ShowInTaskbar = false;
                    pw.InfiniteMode = true;
                    pw.Text = StringResource.GetString("strProbihaNacitaniDat");
                    // DoSomeWork receives pw through the status argument and casts it with as, so
                    // the window has to implement IProgressCallback.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pw);
                    // This blocks until DoSomeWork calls End, which happens once hotovo is set or
                    // the user aborts. MessageChyby is read only after that.
                    pw.ShowDialog();
                    if (this.MessageChyby.Trim() != string.Empty)
                    {
                        MessageBox.Show(StringResource.GetString("strNastalaNasledujiciChyba") + MessageChyby, StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                        // Clears the error so the next run does not report it again. The grid is
                        // not reloaded after a failure.
                        MessageChyby = string.Empty;
                        return;
                    }
                    else
                    {
                        //nasmazeme 
                        gridTypy.DataSource = null;
                        // After a successful merge, the data is reloaded from the database with
                        // the same filter, because the replaced units and their counts have
                        // changed.
                        localDS = GlobalObj.modulAspeI.VratDataTabMJSDupl();
                        dv = new DataView(localDS.Tables[0]);
                        if (chBZobrDupl.Checked)
                            dv.RowFilter = "dupl>1";
                        else
                            dv.RowFilter = "";
                        gridTypy.DataSource = dv;
                        // NastavGrid reapplies the saved or default layout to the new view.
                        // nactiKonfiguraci clears poradi first, so entries are not duplicated.
                        NastavGrid();
                        // Resets the selection and the target so a second merge starts from
                        // scratch.
                        kodyProZAm = new System.Collections.ArrayList();
                        ucAutoLookUpMJ.likeTextBox.KodX = DBNull.Value;
                        MessageBox.Show( StringResource.GetString("strAkceProbehlaUspesne"),StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                    }
                }
            }
            else
            {
                // The same message is shown when nothing is ticked, when no target is chosen, and
                // when the chosen target was rejected.
                MessageBox.Show(StringResource.GetString("strNejsouVybraneZaznamyProZmenu"), StringResource.GetString("strASPE"));
                return;
            }
        }

        /// <summary>
        /// Runs on the worker thread. It restores the call context captured in buttonAdd_Click
        /// before calling modulAspeI, then stores the returned text in MessageChyby before setting
        /// hotovo.
        /// </summary>
        private void ProvedZmen(object context, object status)
        {
            this.hotovo = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData(CallContextValue.Aspe, context);
            // Runs on the worker thread. KodX is cast straight to int; buttonAdd_Click has already
            // checked it is not null.
            MessageChyby = GlobalObj.modulAspeI.ZamenDuplZaznamyVMJ(kodyProZAm, (int)ucAutoLookUpMJ.likeTextBox.KodX);
            
            this.hotovo = true;
        }

        /// <summary>
        /// Also ends the DoSomeWork polling loop by setting hotovo.
        /// </summary>
        private void OperaceHotova(object status)
        {
            this.hotovo = true;
        }

        private void chBZobrDupl_CheckedChanged(object sender, System.EventArgs e)
        {
            // The filter bar is hidden while the duplicates-only view is active.
            this.gridTypy.FilterBar = !chBZobrDupl.Checked;
            // Switching the filter clears all ticks, so no row hidden by the filter can stay
            // selected for replacement.
            if (chBZobrDupl.Checked)
            {
                foreach (DataRow row in this.localDS.Tables[0].Rows)
                    row["vybrano"] = 0;
                this.dv.RowFilter = "dupl>1";
            }
            else 
            {
                foreach (DataRow row in this.localDS.Tables[0].Rows)
                    row["vybrano"] = 0;
                this.dv.RowFilter = "";
            }
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Runs on a thread-pool thread and keeps the progress window open until hotovo is set or
        /// the user aborts. Because it polls, the window can close up to 500 ms after the work
        /// ends.
        /// </summary>
        private void DoSomeWork(Object status)
        {
            IProgressCallback progress = status as IProgressCallback;
            try
            {
                progress.Begin();
                progress.SetText("Aspe");
                // Polls every 500 ms. hotovo is set by ProvedZmen or OperaceHotova on the worker
                // thread.
                while (true)
                {
                    // Returning on abort only closes the progress window. This method does nothing
                    // to stop the worker thread.
                    if (progress.IsAborting)
                        return;
                    if (this.hotovo)
                        return;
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
                // The finally block runs on every exit path, including an abort and a thread
                // interrupt, so End is always called once Begin has been reached.
                if (progress != null)
                    progress.End();
            }
        }

        private void ucAutoLookUpMJ_OnKodXChanged(object zdroj)
        {
            // Clearing KodX below fires OnKodXChanged again; Menime makes that nested call return
            // at once.
            if (this.Menime)
                return;
            this.SpatnyVyber = false;
            // The target unit may not be one of the units being replaced. Such a choice is cleared
            // and flagged in SpatnyVyber, which blocks buttonAdd_Click.
            foreach (DataRow row in this.localDS.Tables[0].Rows)
            {
                // Compares the chosen target with each ticked row's kod. Unticked rows may equal
                // the target.
                if ((bool)row["vybrano"] && GlobalObj.VratJakoIntIDBnull(this.ucAutoLookUpMJ.likeTextBox.KodX) == GlobalObj.VratJakoIntIDBnull(row["kod"]))
                {
                    this.Menime = true;
                    this.ucAutoLookUpMJ.likeTextBox.KodX = DBNull.Value;
                    MessageBox.Show(StringResource.GetString("strBylaVybranaMJStejnaJakoZamenovana"), StringResource.GetString("strASPE"));
                    this.SpatnyVyber = true;
                    this.Menime = false;
                    return;
                }
            }
            if (!this.SpatnyVyber)
            {
                this.kodVybran = GlobalObj.VratJakoIntIDBnull(this.ucAutoLookUpMJ.likeTextBox.KodX);
            }
        }

        private void gridTypy_ColResize(object sender, ColResizeEventArgs e)
        {
            // The tick-box column keeps a fixed width, and its resize is never saved.
            if (gridTypy.Columns[e.ColIndex].DataField == "vybrano")
            {
                e.Cancel = true;
                return;
            }
            // SloupecGridu is a struct, so unboxing it from the ArrayList gives a copy. The
            // changed copy has to be written back by removing the old entry and inserting at the
            // same index.
            SloupecGridu sl = (SloupecGridu)this.poradi[e.ColIndex];
            // The width is read from the display column at the same index as the poradi entry,
            // which is why poradi has to follow the grid's column order.
            sl.iSirkaSloupce = gridTypy.Splits[0].DisplayColumns[e.ColIndex].Width;
            poradi.Remove(poradi[e.ColIndex]);
            poradi.Insert(e.ColIndex, sl);
            this.ulozKonfiguraci();
        }

        private void gridTypy_BeforeColEdit(object sender, BeforeColEditEventArgs e)
        {
            if (gridTypy.Columns[e.ColIndex].DataField == "vybrano")
            {
                // Ticking the row that is the current target is refused; unticking any row is
                // still allowed.
                if (ucAutoLookUpMJ.likeTextBox.KodX != null)
                    if (!(bool)((object)this.gridTypy[this.gridTypy.Row, "vybrano"]) && (int)((object)this.gridTypy[this.gridTypy.Row, "kod"]) == GlobalObj.VratJakoIntIDBnull(ucAutoLookUpMJ.likeTextBox.KodX))
                    {
                        e.Cancel = true;
                    }
            }
            else
            {
                // Every column except the tick box is read-only.
                e.Cancel = true;
            }
        }

        private void gridTypy_ColMove(object sender, ColMoveEventArgs e)
        {
            // The tick-box column cannot be moved.
            if (gridTypy.Columns[e.ColIndex].DataField == "vybrano")
            {
                e.Cancel = true;
                return;
            }
            // Positions 0 and 1 are fixed, so no column may be dropped in front of them.
            if (e.Position < 2)
            {
                e.Cancel = true;
                return;
            }
            // poradi must stay in the grid's column order, because resize and save look entries up
            // by column index.
            object sl = poradi[e.ColIndex];
            this.poradi.Remove(sl);
            this.poradi.Insert(e.Position, sl);
        }

        /// <summary>
        /// Marked serializable because lists of these values are handed to
        /// Konfigurace.ZapisKonfiguraci and read back from Konfigurace.VratKonfiguraci.
        /// </summary>
        [Serializable()]
        private struct SloupecGridu
        {
            /// <summary>
            /// Holds the column caption.
            /// </summary>
            public string nazev_sloupce;
            /// <summary>
            /// Holds the column's DataField, which nactiKonfiguraci uses to rebind the column.
            /// </summary>
            public string id;
            /// <summary>
            /// Holds the display width.
            /// </summary>
            public int iSirkaSloupce;
            /// <summary>
            /// Holds the column's value presentation, for example CheckBox for vybrano.
            /// </summary>
            public C1.Win.C1TrueDBGrid.PresentationEnum DataType;
            /// <summary>
            /// Holds whether the display column is shown.
            /// </summary>
            public bool visible;
        }
	}
}
