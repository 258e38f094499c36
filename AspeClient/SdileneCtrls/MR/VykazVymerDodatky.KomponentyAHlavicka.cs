/*
 * Sets up and drives a two-grid table in which a header grid sits above a data grid that shows no
 * column headers of its own, plus a drop-down list above the grids. Resizing a column in the
 * header grid copies its width to the same column of the data grid and into the isd settings, then
 * saves the settings and recomputes the layout. Both grids share one text formatter that rounds
 * and pads numeric columns and adds thousands spacing. Moving around in or leaving the header grid
 * calls GeneratePozicePolozkyChanging, and a completed move calls GeneratePozicePolozkyChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1TrueDBGrid;
using AspeClient.Tools;
using System.Xml.Serialization;

namespace AspeClient.SdileneCtrls.MR
{
	public partial class VykazVymerDodatky : AspeClient.Tools.AspeBaseControl
  {
    /// <summary>
    /// Applies resource values to errorProvider, helpProvider and toolTip, which this method does
    /// not create, so they must already exist when it runs; the BeginInit and SuspendLayout calls
    /// are paired with EndInit and ResumeLayout at the end so all settings take effect together.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VykazVymerDodatky));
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
      C1.Win.C1TrueDBGrid.Style style14 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style15 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style16 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style17 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style18 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style19 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style20 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style21 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style22 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style23 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style24 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Util.GridLines gridLines2 = new C1.Win.C1TrueDBGrid.Util.GridLines();
      C1.Win.C1TrueDBGrid.Style style25 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style26 = new C1.Win.C1TrueDBGrid.Style();
      this.c1TrueDBGridHead = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
      this.c1TrueDBGridData = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
      this.panel1 = new System.Windows.Forms.Panel();
      this.comboBox1 = new ASPEdbCombo(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridHead)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridData)).BeginInit();
      this.panel1.SuspendLayout();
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
      // c1TrueDBGridHead
      // 
      resources.ApplyResources(this.c1TrueDBGridHead, "c1TrueDBGridHead");
      this.c1TrueDBGridHead.AllowColMove = false;
      this.c1TrueDBGridHead.AllowColSelect = false;
      this.c1TrueDBGridHead.AllowFilter = false;
      this.c1TrueDBGridHead.AllowRowSelect = false;
      this.c1TrueDBGridHead.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
      this.c1TrueDBGridHead.AllowSort = false;
      this.c1TrueDBGridHead.CaptionHeight = 17;
      this.c1TrueDBGridHead.CaptionStyle = style1;
      this.c1TrueDBGridHead.CollapseColor = System.Drawing.Color.Black;
      this.c1TrueDBGridHead.DataChanged = false;
      this.c1TrueDBGridHead.DeadAreaBackColor = System.Drawing.Color.Empty;
      this.c1TrueDBGridHead.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
      this.c1TrueDBGridHead.EditorStyle = style2;
      this.errorProvider.SetError(this.c1TrueDBGridHead, resources.GetString("c1TrueDBGridHead.Error"));
      this.c1TrueDBGridHead.EvenRowStyle = style3;
      this.c1TrueDBGridHead.ExpandColor = System.Drawing.Color.Black;
      this.c1TrueDBGridHead.FilterBarStyle = style4;
      this.c1TrueDBGridHead.FooterStyle = style5;
      this.c1TrueDBGridHead.GroupByCaption = "Drag a column header here to group by that column";
      this.c1TrueDBGridHead.GroupStyle = style6;
      this.c1TrueDBGridHead.HeadingStyle = style7;
      this.helpProvider.SetHelpKeyword(this.c1TrueDBGridHead, resources.GetString("c1TrueDBGridHead.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.c1TrueDBGridHead, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TrueDBGridHead.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.c1TrueDBGridHead, resources.GetString("c1TrueDBGridHead.HelpString"));
      this.c1TrueDBGridHead.HighLightRowStyle = style8;
      this.errorProvider.SetIconAlignment(this.c1TrueDBGridHead, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TrueDBGridHead.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.c1TrueDBGridHead, ((int)(resources.GetObject("c1TrueDBGridHead.IconPadding"))));
      this.c1TrueDBGridHead.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGridHead.Images"))));
      this.c1TrueDBGridHead.InactiveStyle = style9;
      this.c1TrueDBGridHead.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
      this.c1TrueDBGridHead.MultiSelect = C1.Win.C1TrueDBGrid.MultiSelectEnum.None;
      this.c1TrueDBGridHead.Name = "c1TrueDBGridHead";
      this.c1TrueDBGridHead.OddRowStyle = style10;
      this.c1TrueDBGridHead.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.c1TrueDBGridHead.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.c1TrueDBGridHead.PreviewInfo.ZoomFactor = 75D;
      this.c1TrueDBGridHead.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGridHead.PrintInfo.PageSettings")));
      this.c1TrueDBGridHead.PrintInfo.ShowOptionsDialog = false;
      this.c1TrueDBGridHead.RecordSelectorStyle = style11;
      this.c1TrueDBGridHead.RecordSelectorWidth = 8;
      gridLines1.Color = System.Drawing.Color.DarkGray;
      gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
      this.c1TrueDBGridHead.RowDivider = gridLines1;
      this.c1TrueDBGridHead.RowHeight = 15;
      this.c1TrueDBGridHead.RowSubDividerColor = System.Drawing.Color.DarkGray;
      this.c1TrueDBGridHead.ScrollTips = false;
      this.c1TrueDBGridHead.SelectedStyle = style12;
      this.helpProvider.SetShowHelp(this.c1TrueDBGridHead, ((bool)(resources.GetObject("c1TrueDBGridHead.ShowHelp"))));
      this.c1TrueDBGridHead.Style = style13;
      this.toolTip.SetToolTip(this.c1TrueDBGridHead, resources.GetString("c1TrueDBGridHead.ToolTip"));
      this.toolTip.SetToolTipTitle(this.c1TrueDBGridHead, resources.GetString("c1TrueDBGridHead.ToolTipTitle"));
      this.c1TrueDBGridHead.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.c1TrueDBGridHead_ColResize);
      this.c1TrueDBGridHead.OwnerDrawCell += new C1.Win.C1TrueDBGrid.OwnerDrawCellEventHandler(this.c1TrueDBGridHead_OwnerDrawCell);
      this.c1TrueDBGridHead.BeforeRowColChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.c1TrueDBGridHead_BeforeRowColChange);
      this.c1TrueDBGridHead.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.c1TrueDBGridHead_RowColChange);
      this.c1TrueDBGridHead.AfterColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1TrueDBGridHead_AfterColEdit);
      this.c1TrueDBGridHead.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.c1TrueDBGridHead_BeforeColEdit);
      this.c1TrueDBGridHead.FormatText += new C1.Win.C1TrueDBGrid.FormatTextEventHandler(this.c1TrueDBGrid_FormatText);
      this.c1TrueDBGridHead.Enter += new System.EventHandler(this.c1TrueDBGridHead_Enter);
      this.c1TrueDBGridHead.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1TrueDBGridHead_KeyDown);
      this.c1TrueDBGridHead.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1TrueDBGridHead_KeyPress);
      this.c1TrueDBGridHead.Leave += new System.EventHandler(this.c1TrueDBGridHead_Leave);
      // 
      // c1TrueDBGridData
      // 
      resources.ApplyResources(this.c1TrueDBGridData, "c1TrueDBGridData");
      this.c1TrueDBGridData.AllowColMove = false;
      this.c1TrueDBGridData.AllowColSelect = false;
      this.c1TrueDBGridData.AllowFilter = false;
      this.c1TrueDBGridData.AllowRowSelect = false;
      this.c1TrueDBGridData.AllowSort = false;
      this.c1TrueDBGridData.AllowVerticalSplit = true;
      this.c1TrueDBGridData.CaptionHeight = 17;
      this.c1TrueDBGridData.CaptionStyle = style14;
      this.c1TrueDBGridData.CollapseColor = System.Drawing.Color.Black;
      this.c1TrueDBGridData.ColumnHeaders = false;
      this.c1TrueDBGridData.DataChanged = false;
      this.c1TrueDBGridData.DeadAreaBackColor = System.Drawing.Color.Empty;
      this.c1TrueDBGridData.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
      this.c1TrueDBGridData.EditorStyle = style15;
      this.errorProvider.SetError(this.c1TrueDBGridData, resources.GetString("c1TrueDBGridData.Error"));
      this.c1TrueDBGridData.EvenRowStyle = style16;
      this.c1TrueDBGridData.ExpandColor = System.Drawing.Color.Black;
      this.c1TrueDBGridData.FilterBarStyle = style17;
      this.c1TrueDBGridData.FooterStyle = style18;
      this.c1TrueDBGridData.GroupByCaption = "Drag a column header here to group by that column";
      this.c1TrueDBGridData.GroupStyle = style19;
      this.c1TrueDBGridData.HeadingStyle = style20;
      this.helpProvider.SetHelpKeyword(this.c1TrueDBGridData, resources.GetString("c1TrueDBGridData.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.c1TrueDBGridData, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TrueDBGridData.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.c1TrueDBGridData, resources.GetString("c1TrueDBGridData.HelpString"));
      this.c1TrueDBGridData.HighLightRowStyle = style21;
      this.errorProvider.SetIconAlignment(this.c1TrueDBGridData, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TrueDBGridData.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.c1TrueDBGridData, ((int)(resources.GetObject("c1TrueDBGridData.IconPadding"))));
      this.c1TrueDBGridData.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGridData.Images"))));
      this.c1TrueDBGridData.InactiveStyle = style22;
      this.c1TrueDBGridData.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
      this.c1TrueDBGridData.MultiSelect = C1.Win.C1TrueDBGrid.MultiSelectEnum.None;
      this.c1TrueDBGridData.Name = "c1TrueDBGridData";
      this.c1TrueDBGridData.OddRowStyle = style23;
      this.c1TrueDBGridData.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.c1TrueDBGridData.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.c1TrueDBGridData.PreviewInfo.ZoomFactor = 75D;
      this.c1TrueDBGridData.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGridData.PrintInfo.PageSettings")));
      this.c1TrueDBGridData.PrintInfo.ShowOptionsDialog = false;
      this.c1TrueDBGridData.RecordSelectorStyle = style24;
      this.c1TrueDBGridData.RecordSelectorWidth = 8;
      gridLines2.Color = System.Drawing.Color.DarkGray;
      gridLines2.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
      this.c1TrueDBGridData.RowDivider = gridLines2;
      this.c1TrueDBGridData.RowHeight = 15;
      this.c1TrueDBGridData.RowSubDividerColor = System.Drawing.Color.DarkGray;
      this.c1TrueDBGridData.ScrollTips = false;
      this.c1TrueDBGridData.ScrollTrack = false;
      this.c1TrueDBGridData.SelectedStyle = style25;
      this.helpProvider.SetShowHelp(this.c1TrueDBGridData, ((bool)(resources.GetObject("c1TrueDBGridData.ShowHelp"))));
      this.c1TrueDBGridData.Style = style26;
      this.toolTip.SetToolTip(this.c1TrueDBGridData, resources.GetString("c1TrueDBGridData.ToolTip"));
      this.toolTip.SetToolTipTitle(this.c1TrueDBGridData, resources.GetString("c1TrueDBGridData.ToolTipTitle"));
      this.c1TrueDBGridData.OwnerDrawCell += new C1.Win.C1TrueDBGrid.OwnerDrawCellEventHandler(this.c1TrueDBGridData_OwnerDrawCell);
      this.c1TrueDBGridData.BeforeRowColChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.c1TrueDBGridData_BeforeRowColChange);
      this.c1TrueDBGridData.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.c1TrueDBGridData_RowColChange);
      this.c1TrueDBGridData.AfterColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1TrueDBGridData_AfterColEdit);
      this.c1TrueDBGridData.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.c1TrueDBGridData_BeforeColEdit);
      this.c1TrueDBGridData.FormatText += new C1.Win.C1TrueDBGrid.FormatTextEventHandler(this.c1TrueDBGrid_FormatText);
      this.c1TrueDBGridData.ButtonClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1TrueDBGridData_ButtonClick);
      this.c1TrueDBGridData.ComboSelect += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1TrueDBGridData_ComboSelect);
      this.c1TrueDBGridData.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.c1TrueDBGridData_FetchRowStyle);
      this.c1TrueDBGridData.Paint += new System.Windows.Forms.PaintEventHandler(this.c1TrueDBGridData_Paint);
      this.c1TrueDBGridData.Enter += new System.EventHandler(this.c1TrueDBGridData_Enter);
      this.c1TrueDBGridData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1TrueDBGridData_KeyDown);
      this.c1TrueDBGridData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1TrueDBGridData_KeyPress);
      this.c1TrueDBGridData.Leave += new System.EventHandler(this.c1TrueDBGridData_Leave);
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.c1TrueDBGridData);
      this.panel1.Controls.Add(this.c1TrueDBGridHead);
      this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
      this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
      this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
      this.panel1.Name = "panel1";
      this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
      this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
      this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
      // 
      // comboBox1
      // 
      resources.ApplyResources(this.comboBox1, "comboBox1");
      this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.errorProvider.SetError(this.comboBox1, resources.GetString("comboBox1.Error"));
      this.helpProvider.SetHelpKeyword(this.comboBox1, resources.GetString("comboBox1.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.comboBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBox1.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.comboBox1, resources.GetString("comboBox1.HelpString"));
      this.errorProvider.SetIconAlignment(this.comboBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox1.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.comboBox1, ((int)(resources.GetObject("comboBox1.IconPadding"))));
      this.comboBox1.Name = "comboBox1";
      this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
      this.toolTip.SetToolTip(this.comboBox1, resources.GetString("comboBox1.ToolTip"));
      this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
      this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
      // 
      // VykazVymerDodatky
      // 
      resources.ApplyResources(this, "$this");
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.comboBox1);
      this.errorProvider.SetError(this, resources.GetString("$this.Error"));
      this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
      this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
      this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
      this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
      this.Name = "VykazVymerDodatky";
      this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
      this.Load += new System.EventHandler(this.VykazVymerDodatky_Load);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridHead)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridData)).EndInit();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    /// <summary>
    /// Handles FormatText for both grids, so column indexes here must mean the same thing in each
    /// grid.
    /// </summary>
    private void c1TrueDBGrid_FormatText(object sender, C1.Win.C1TrueDBGrid.FormatTextEventArgs e)
    {
      int i = e.ColIndex;
      // Definice jednotlivých sloupců.
      // 0. Typ                    |
      // 1. Název                  |___ zobrazování detailních informací (ASDA, CPV, CSQ)
      // 3. Množstvi                           |
      // 4. Množství provedené                 |___ přepočet reálného a požadovaného množství
      // 5. Množství schváleno        | ___ ukládá se jen tady jinak pouze viz. sloupec "e"
      // 7. Realizace m.j.            | ___ ostatní jsou pouze INFO
      // 8. Realizace mn.
      // 9. Realizace v %
      // 10. Vybrano
      switch (i)
      {
        case 0:
          // The grid row is used directly as an index into data.Tables[0], so grid rows must stay
          // in table order; a type other than 0, 1 or 2 leaves the text unchanged.
          i = Convert.ToInt32(data.Tables[0].Rows[e.Row]["typ_dodatku"]);
          switch (i)
          {
            case 0: e.Value = "Nav"; break; // Naváděcí
            case 1: e.Value = "Int"; break; // Interní
            case 2: e.Value = "Inv"; break; // Investoři - variantní
          }
          break;
        case 2:
        case 3:
        case 5:
        case 6:
        case 7:
          {
            if (e.Value.Length == 0)
            {
              break;
            }
            double pomDouble = Convert.ToDouble(e.Value.ToString());
            pomDouble = Matika.Round(pomDouble, pocetDesetinnychMist);
            e.Value = pomDouble.ToString();
            int poziceDesetinnehoBodu = e.Value.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            // A whole number gets a trailing separator, so with 2 decimal places "1500" becomes
            // "1500." and the padding loop below turns it into "1 500.00".
            if (poziceDesetinnehoBodu == -1)
            {
              poziceDesetinnehoBodu = e.Value.Length;
              e.Value += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            }
            // Nyni vlozime mezery mezi radu na tisice
            for (int z = poziceDesetinnehoBodu - 3; z > 0; z -= 3)
            {
              // Example: "-123456.5" has its separator at index 7; z=4 inserts a space giving
              // "-123 456.5", then z=1 is skipped because a space right after the minus would
              // split the sign from the digits.
              if (z == 1 && e.Value.Substring(0, 1) == "-")// Pokud mame po mezere minus, na nic tam mezeru nebudeme vkladat
              {
              }
              else
              {
                e.Value = e.Value.Insert(z, " ");
                poziceDesetinnehoBodu++;
              }
            }
            // Oriznuti zbytecnych desetinnych mist
            if (poziceDesetinnehoBodu > 0 && (e.Value.Length - poziceDesetinnehoBodu - 1) > pocetDesetinnychMist)
            {
              // Cuts any digits past pocetDesetinnychMist instead of rounding again, keeping the
              // separator itself.
              e.Value = e.Value.Substring(0, poziceDesetinnehoBodu + 1 + pocetDesetinnychMist);
            }
            // Doplneni nul
            for (int z = e.Value.Length - 1 - poziceDesetinnehoBodu; z < pocetDesetinnychMist; z++)
            {
              e.Value += "0";
            }
          }
          break;
        default: break;

      }
    }
    private void c1TrueDBGridHead_BeforeRowColChange(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
    {
      GeneratePozicePolozkyChanging();
    }
    private void c1TrueDBGridHead_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
    {
      GeneratePozicePolozkyChanged();
    }
    private void c1TrueDBGridHead_BeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e)
    {
      if (!GridCellEnabled(true, c1TrueDBGridHead.Col, c1TrueDBGridHead.Row))
        e.Cancel = true;
      // The "zapocitatelne" column in row 1 shifts right as optional columns are shown: index 4
      // with no options, 7 with categories, 6 with ZBV groups, 9 with both, and 5 or 8 for
      // complaints without or with categories.
      if (RozlisovatZapocitatelne && c1TrueDBGridHead.Row == 1 && //zapocitatelne
        ((!kategoriePolDod && !skupinyZBV && !Reklamace && c1TrueDBGridHead.Col == 4) || //zapocitatelne
        (kategoriePolDod && !skupinyZBV && !Reklamace && c1TrueDBGridHead.Col == 7) || //zapocitatelne
        (!kategoriePolDod && skupinyZBV && !Reklamace && c1TrueDBGridHead.Col == 6) || //zapocitatelne
         (kategoriePolDod && skupinyZBV && !Reklamace && c1TrueDBGridHead.Col == 9) || //zapocitatelne
         (!kategoriePolDod && Reklamace && c1TrueDBGridHead.Col == 5) ||
          (kategoriePolDod && Reklamace && c1TrueDBGridHead.Col == 8)))
      {
        // The change is refused and editing cancelled when the budget module reports a dependent
        // record on this item; a cancel already set by the check above stays in force either way.
        if (!iModulRozpocet.ZmenaZapocitatelnostiPovolena(kodPolozky, -1))
        {
          System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strNaPolozkuNavazanZP"), "Aspe",
              MessageBoxButtons.OK, MessageBoxIcon.Error);
          e.Cancel = true;
        }
      }
    }
    private void c1TrueDBGridHead_ColResize(object sender, C1.Win.C1TrueDBGrid.ColResizeEventArgs e)
    {
      // Each width is stored in isd as well as copied, so the call to ISUlozNastaveni at the end
      // saves the widths the user chose.
      c1TrueDBGridData.Splits[0].DisplayColumns[0].Width = isd.typ = c1TrueDBGridHead.Splits[0].DisplayColumns[0].Width;
      c1TrueDBGridData.Splits[0].DisplayColumns[1].Width = isd.nazev = c1TrueDBGridHead.Splits[0].DisplayColumns[1].Width;
      c1TrueDBGridData.Splits[0].DisplayColumns[2].Width = isd.mnozstvi = c1TrueDBGridHead.Splits[0].DisplayColumns[2].Width;
      c1TrueDBGridData.Splits[0].DisplayColumns[3].Width = isd.mnozstviProv = c1TrueDBGridHead.Splits[0].DisplayColumns[3].Width;
      if (kategoriePolDod)
      {
        c1TrueDBGridData.Splits[0].DisplayColumns[4].Width = isd.kategorieDod = c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width;
        // Columns given fixed widths such as 18 or 45 are reset on every resize, so the user
        // cannot change them in the data grid.
        c1TrueDBGridData.Splits[0].DisplayColumns[5].Width = 18;
        c1TrueDBGridData.Splits[0].DisplayColumns[6].Width = 45;
      }
      if (skupinyZBV || Reklamace)
      {
        if (kategoriePolDod)
        {
          c1TrueDBGridData.Splits[0].DisplayColumns[7].Width = isd.skupinyZBV = c1TrueDBGridHead.Splits[0].DisplayColumns[7].Width;
          c1TrueDBGridData.Splits[0].DisplayColumns[8].Width = 18;
          c1TrueDBGridData.Splits[0].DisplayColumns[9].Width = 18;
        }
        else
        {
          c1TrueDBGridData.Splits[0].DisplayColumns[4].Width = isd.skupinyZBV = c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width;
          c1TrueDBGridData.Splits[0].DisplayColumns[5].Width = 18;
          c1TrueDBGridData.Splits[0].DisplayColumns[6].Width = 18;
        }
      }
      else if (kategoriePolDod)
      {
        c1TrueDBGridData.Splits[0].DisplayColumns[7].Width = 18;
      }
      if (!kategoriePolDod && !skupinyZBV && !Reklamace && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny)
      {
        c1TrueDBGridData.Splits[0].DisplayColumns[4].Width = isd.kategorieDod = c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width;
        c1TrueDBGridData.Splits[0].DisplayColumns[5].Width = isd.hodnotaKategorieDod = c1TrueDBGridHead.Splits[0].DisplayColumns[5].Width;
        c1TrueDBGridData.Splits[0].DisplayColumns[6].Width = isd.hodnotaPrvniKategorieDod = c1TrueDBGridHead.Splits[0].DisplayColumns[6].Width;
        c1TrueDBGridData.Splits[0].DisplayColumns[7].Width = isd.hodnotaPetKategorieDod = c1TrueDBGridHead.Splits[0].DisplayColumns[7].Width;
        c1TrueDBGridData.Splits[0].DisplayColumns[8].Width = 18;
      }
      if (!kategoriePolDod && !skupinyZBV && !Reklamace && !AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny)
      {
        c1TrueDBGridData.Splits[0].DisplayColumns[4].Width = 18;
      }
      if (RozlisovatZapocitatelne)
        c1TrueDBGridData.Splits[0].DisplayColumns["zapocitatelne"].Width = 45;
      if (skupinyZBV)
        c1TrueDBGridData.Splits[0].DisplayColumns["souvislost_s_vicepraci"].Width = c1TrueDBGridHead.Splits[0].DisplayColumns["souvislost_s_vicepraci"].Width = 110;
      if (Reklamace)
        c1TrueDBGridData.Splits[0].DisplayColumns["SZ_reklamace"].Width = 45;
      ISUlozNastaveni();
      // Runs after every width change so the layout matches the new widths.
      SetupGeometry(true);
    }
    private void c1TrueDBGridHead_OwnerDrawCell(object sender, C1.Win.C1TrueDBGrid.OwnerDrawCellEventArgs e)
    {
      // Uses the same GridCellEnabled test as BeforeColEdit, so cells that cannot be edited are
      // drawn in the Control colour.
      if (GridCellEnabled(true, e.Col, e.Row))
      {
        e.Style.BackColor = SystemColors.Window;
      }
      else
      {
        e.Style.BackColor = SystemColors.Control;
      }
      //nevypisovat text do hlavičkové buňky u sloupce "Započítatelné"
      if (e.Row == 0 && c1TrueDBGridHead.Columns[e.Col].DataField == "zapocitatelne")
        e.Handled = true;
      // Like "zapocitatelne", these header cells are marked handled so the grid does not draw
      // their text.
      if (e.Row == 0 && c1TrueDBGridHead.Columns[e.Col].DataField == "SZ_reklamace")
        e.Handled = true;
      if (e.Row == 0 && c1TrueDBGridHead.Columns[e.Col].DataField == "souvislost_s_vicepraci")
        e.Handled = true;
    }
    private void c1TrueDBGridHead_Leave(object sender, EventArgs e)
    {
      GeneratePozicePolozkyChanging();
    }
  }
}
