using System;

namespace AspeClient.modulCiselniky.ucCis
{
    public class ucCisMonitoringPolozky : ucCisBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisMonitoringPolozky));
            this.panelData = new System.Windows.Forms.Panel();
            this.ucAutoLookMJ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.labelMJ = new System.Windows.Forms.Label();
            this.labelNazev = new System.Windows.Forms.Label();
            this.labelZnacka = new System.Windows.Forms.Label();
            this.tbNazev = new QuareNia.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tbZnacka = new QuareNia.SdileneCtrls.C1Ex.C1ExTextBox();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolButtonNovy = new System.Windows.Forms.ToolBarButton();
            this.contextMenuNovy = new System.Windows.Forms.ContextMenu();
            this.menuItemNewSubLevel = new System.Windows.Forms.MenuItem();
            this.menuItemNewSameLevel = new System.Windows.Forms.MenuItem();
            this.toolButtonDelete = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbNazev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZnacka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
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
            // panelData
            // 
            resources.ApplyResources(this.panelData, "panelData");
            this.panelData.Controls.Add(this.ucAutoLookMJ);
            this.panelData.Controls.Add(this.labelMJ);
            this.panelData.Controls.Add(this.labelNazev);
            this.panelData.Controls.Add(this.labelZnacka);
            this.panelData.Controls.Add(this.tbNazev);
            this.panelData.Controls.Add(this.tbZnacka);
            this.errorProvider.SetError(this.panelData, resources.GetString("panelData.Error"));
            this.helpProvider.SetHelpKeyword(this.panelData, resources.GetString("panelData.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panelData, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelData.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panelData, resources.GetString("panelData.HelpString"));
            this.errorProvider.SetIconAlignment(this.panelData, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelData.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panelData, ((int)(resources.GetObject("panelData.IconPadding"))));
            this.panelData.Name = "panelData";
            this.helpProvider.SetShowHelp(this.panelData, ((bool)(resources.GetObject("panelData.ShowHelp"))));
            this.toolTip.SetToolTip(this.panelData, resources.GetString("panelData.ToolTip"));
            this.toolTip1.SetToolTip(this.panelData, resources.GetString("panelData.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.panelData, resources.GetString("panelData.ToolTipTitle"));
            // 
            // ucAutoLookMJ
            // 
            resources.ApplyResources(this.ucAutoLookMJ, "ucAutoLookMJ");
            this.ucAutoLookMJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucAutoLookMJ, resources.GetString("ucAutoLookMJ.Error"));
            this.ucAutoLookMJ.ExpressionFilter = null;
            this.ucAutoLookMJ.FirstBoxWidth = 80;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookMJ, resources.GetString("ucAutoLookMJ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookMJ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookMJ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookMJ, resources.GetString("ucAutoLookMJ.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookMJ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookMJ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookMJ, ((int)(resources.GetObject("ucAutoLookMJ.IconPadding"))));
            this.ucAutoLookMJ.Name = "ucAutoLookMJ";
            this.ucAutoLookMJ.ReadOnly = false;
            this.ucAutoLookMJ.SecondTextBoxVisible = true;
            this.ucAutoLookMJ.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookMJ, ((bool)(resources.GetObject("ucAutoLookMJ.ShowHelp"))));
            this.toolTip1.SetToolTip(this.ucAutoLookMJ, resources.GetString("ucAutoLookMJ.ToolTip"));
            this.toolTip.SetToolTip(this.ucAutoLookMJ, resources.GetString("ucAutoLookMJ.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.ucAutoLookMJ, resources.GetString("ucAutoLookMJ.ToolTipTitle"));
            this.ucAutoLookMJ.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CisMJ;
            this.ucAutoLookMJ.OnMHDVyberUdaje += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnMHDVyberUdajeCallBack(this.ucAutoLookMJ_OnMHDVyberUdaje);
            // 
            // labelMJ
            // 
            resources.ApplyResources(this.labelMJ, "labelMJ");
            this.errorProvider.SetError(this.labelMJ, resources.GetString("labelMJ.Error"));
            this.helpProvider.SetHelpKeyword(this.labelMJ, resources.GetString("labelMJ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelMJ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelMJ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelMJ, resources.GetString("labelMJ.HelpString"));
            this.errorProvider.SetIconAlignment(this.labelMJ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelMJ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelMJ, ((int)(resources.GetObject("labelMJ.IconPadding"))));
            this.labelMJ.Name = "labelMJ";
            this.helpProvider.SetShowHelp(this.labelMJ, ((bool)(resources.GetObject("labelMJ.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelMJ, resources.GetString("labelMJ.ToolTip"));
            this.toolTip1.SetToolTip(this.labelMJ, resources.GetString("labelMJ.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.labelMJ, resources.GetString("labelMJ.ToolTipTitle"));
            // 
            // labelNazev
            // 
            resources.ApplyResources(this.labelNazev, "labelNazev");
            this.errorProvider.SetError(this.labelNazev, resources.GetString("labelNazev.Error"));
            this.helpProvider.SetHelpKeyword(this.labelNazev, resources.GetString("labelNazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelNazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelNazev, resources.GetString("labelNazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.labelNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelNazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelNazev, ((int)(resources.GetObject("labelNazev.IconPadding"))));
            this.labelNazev.Name = "labelNazev";
            this.helpProvider.SetShowHelp(this.labelNazev, ((bool)(resources.GetObject("labelNazev.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelNazev, resources.GetString("labelNazev.ToolTip"));
            this.toolTip1.SetToolTip(this.labelNazev, resources.GetString("labelNazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.labelNazev, resources.GetString("labelNazev.ToolTipTitle"));
            // 
            // labelZnacka
            // 
            resources.ApplyResources(this.labelZnacka, "labelZnacka");
            this.errorProvider.SetError(this.labelZnacka, resources.GetString("labelZnacka.Error"));
            this.helpProvider.SetHelpKeyword(this.labelZnacka, resources.GetString("labelZnacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelZnacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelZnacka, resources.GetString("labelZnacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.labelZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelZnacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelZnacka, ((int)(resources.GetObject("labelZnacka.IconPadding"))));
            this.labelZnacka.Name = "labelZnacka";
            this.helpProvider.SetShowHelp(this.labelZnacka, ((bool)(resources.GetObject("labelZnacka.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelZnacka, resources.GetString("labelZnacka.ToolTip"));
            this.toolTip1.SetToolTip(this.labelZnacka, resources.GetString("labelZnacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.labelZnacka, resources.GetString("labelZnacka.ToolTipTitle"));
            // 
            // tbNazev
            // 
            this.tbNazev.AcceptsTab = false;
            resources.ApplyResources(this.tbNazev, "tbNazev");
            this.tbNazev.AllowDbNull = true;
            this.tbNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazev.CaseSensitive = false;
            this.tbNazev.CopyWithLiterals = true;
            this.tbNazev.Culture = 0;
            this.tbNazev.CurrentTimeZone = true;
            this.tbNazev.CustomFormat = "";
            this.tbNazev.DataSource = null;
            this.tbNazev.DataType = typeof(string);
            this.tbNazev.DateTimeInput = true;
            this.tbNazev.EditMask = null;
            this.tbNazev.EmptyAsNull = false;
            this.errorProvider.SetError(this.tbNazev, resources.GetString("tbNazev.Error"));
            this.tbNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbNazev.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbNazev.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.tbNazev, resources.GetString("tbNazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbNazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbNazev, resources.GetString("tbNazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbNazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbNazev, ((int)(resources.GetObject("tbNazev.IconPadding"))));
            this.tbNazev.MaxLength = 80;
            this.tbNazev.Multiline = false;
            this.tbNazev.Name = "tbNazev";
            this.tbNazev.NullText = "";
            this.tbNazev.PasswordChar = '\0';
            this.tbNazev.ReadOnly = false;
            this.tbNazev.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbNazev, ((bool)(resources.GetObject("tbNazev.ShowHelp"))));
            this.tbNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTip(this.tbNazev, resources.GetString("tbNazev.ToolTip"));
            this.toolTip1.SetToolTip(this.tbNazev, resources.GetString("tbNazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.tbNazev, resources.GetString("tbNazev.ToolTipTitle"));
            this.tbNazev.TrimEnd = true;
            this.tbNazev.TrimStart = false;
            this.tbNazev.UserCultureOverride = true;
            this.tbNazev.Value = resources.GetObject("tbNazev.Value");
            this.tbNazev.WordWrap = true;
            this.tbNazev.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNazev_KeyPress);
            this.tbNazev.Validated += new System.EventHandler(this.tbNazev_Validated);
            // 
            // tbZnacka
            // 
            this.tbZnacka.AcceptsTab = false;
            resources.ApplyResources(this.tbZnacka, "tbZnacka");
            this.tbZnacka.AllowDbNull = true;
            this.tbZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.CaseSensitive = false;
            this.tbZnacka.CopyWithLiterals = true;
            this.tbZnacka.Culture = 0;
            this.tbZnacka.CurrentTimeZone = true;
            this.tbZnacka.CustomFormat = "";
            this.tbZnacka.DataSource = null;
            this.tbZnacka.DataType = typeof(string);
            this.tbZnacka.DateTimeInput = true;
            this.tbZnacka.EditMask = null;
            this.tbZnacka.EmptyAsNull = false;
            this.errorProvider.SetError(this.tbZnacka, resources.GetString("tbZnacka.Error"));
            this.tbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZnacka.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbZnacka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.tbZnacka, resources.GetString("tbZnacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbZnacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbZnacka, resources.GetString("tbZnacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbZnacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbZnacka, ((int)(resources.GetObject("tbZnacka.IconPadding"))));
            this.tbZnacka.MaxLength = 15;
            this.tbZnacka.Multiline = false;
            this.tbZnacka.Name = "tbZnacka";
            this.tbZnacka.NullText = "";
            this.tbZnacka.PasswordChar = '\0';
            this.tbZnacka.ReadOnly = false;
            this.tbZnacka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbZnacka, ((bool)(resources.GetObject("tbZnacka.ShowHelp"))));
            this.tbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTip(this.tbZnacka, resources.GetString("tbZnacka.ToolTip"));
            this.toolTip1.SetToolTip(this.tbZnacka, resources.GetString("tbZnacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.tbZnacka, resources.GetString("tbZnacka.ToolTipTitle"));
            this.tbZnacka.TrimEnd = true;
            this.tbZnacka.TrimStart = false;
            this.tbZnacka.UserCultureOverride = true;
            this.tbZnacka.Value = resources.GetObject("tbZnacka.Value");
            this.tbZnacka.WordWrap = true;
            this.tbZnacka.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbZnacka_KeyPress);
            this.tbZnacka.Validated += new System.EventHandler(this.tbZnacka_Validated);
            // 
            // toolBar1
            // 
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolButtonNovy,
            this.toolButtonDelete});
            this.helpProvider.SetHelpKeyword(this.toolBar1, resources.GetString("toolBar1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.toolBar1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolBar1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.toolBar1, resources.GetString("toolBar1.HelpString"));
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Name = "toolBar1";
            this.helpProvider.SetShowHelp(this.toolBar1, ((bool)(resources.GetObject("toolBar1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.toolBar1, resources.GetString("toolBar1.ToolTip"));
            this.toolTip.SetToolTip(this.toolBar1, resources.GetString("toolBar1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.toolBar1, resources.GetString("toolBar1.ToolTipTitle"));
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolButtonNovy
            // 
            this.toolButtonNovy.DropDownMenu = this.contextMenuNovy;
            resources.ApplyResources(this.toolButtonNovy, "toolButtonNovy");
            this.toolButtonNovy.Name = "toolButtonNovy";
            this.toolButtonNovy.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolButtonNovy.Tag = "novy";
            // 
            // contextMenuNovy
            // 
            this.contextMenuNovy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemNewSubLevel,
            this.menuItemNewSameLevel});
            resources.ApplyResources(this.contextMenuNovy, "contextMenuNovy");
            this.contextMenuNovy.Popup += new System.EventHandler(this.contextMenuNovy_Popup);
            // 
            // menuItemNewSubLevel
            // 
            resources.ApplyResources(this.menuItemNewSubLevel, "menuItemNewSubLevel");
            this.menuItemNewSubLevel.Index = 0;
            this.menuItemNewSubLevel.Click += new System.EventHandler(this.menuItemNewSubLevel_Click);
            // 
            // menuItemNewSameLevel
            // 
            resources.ApplyResources(this.menuItemNewSameLevel, "menuItemNewSameLevel");
            this.menuItemNewSameLevel.Index = 1;
            this.menuItemNewSameLevel.Click += new System.EventHandler(this.menuItemNewSameLevel_Click);
            // 
            // toolButtonDelete
            // 
            resources.ApplyResources(this.toolButtonDelete, "toolButtonDelete");
            this.toolButtonDelete.Name = "toolButtonDelete";
            this.toolButtonDelete.Tag = "del";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // c1FlexGrid1
            // 
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.AllowEditing = false;
            this.c1FlexGrid1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.errorProvider.SetError(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.Error"));
            this.c1FlexGrid1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Inset;
            this.helpProvider.SetHelpKeyword(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1FlexGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexGrid1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1FlexGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexGrid1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1FlexGrid1, ((int)(resources.GetObject("c1FlexGrid1.IconPadding"))));
            this.c1FlexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.Count = 1;
            this.c1FlexGrid1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.c1FlexGrid1.ShowErrors = true;
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip1.SetToolTip(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTip"));
            this.toolTip.SetToolTip(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.Tree.Column = 0;
            this.c1FlexGrid1.Tree.Indent = 14;
            this.c1FlexGrid1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterResizeColumn);
            this.c1FlexGrid1.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1FlexGrid1_AfterRowColChange);
            this.c1FlexGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1FlexGrid1_MouseDown);
            // 
            // ucCisMonitoringPolozky
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.c1FlexGrid1);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.panelData);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisMonitoringPolozky";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbNazev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZnacka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Data.DataSet ds_polozky;
        private bool _modified = false;
        private System.Windows.Forms.Panel panelData;
        private QuareNia.SdileneCtrls.C1Ex.C1ExTextBox tbZnacka;
        private QuareNia.SdileneCtrls.C1Ex.C1ExTextBox tbNazev;
        private System.Windows.Forms.Label labelZnacka;
        private System.Windows.Forms.Label labelNazev;
        private System.Windows.Forms.Label labelMJ;
        private ucAutoLookUpTextBox ucAutoLookMJ;

        private AspeServer.Interface.ImodulCiselnikMonitoring modulCiselnikMonitoring
        {
            get { return this.modulCiselnik as AspeServer.Interface.ImodulCiselnikMonitoring; }
        }

        internal bool Modified
        {
            get
            {
                if (tbNazev.Focused)
                    tbNazev_Validated(null, null);
                if (tbZnacka.Focused)
                    tbZnacka_Validated(null, null);
                return _modified;
            }
        }

        private int k_mon = -1;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ContextMenu contextMenuNovy;
        private System.Windows.Forms.ToolBarButton toolButtonNovy;
        private System.Windows.Forms.ToolBarButton toolButtonDelete;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.MenuItem menuItemNewSubLevel;
        private System.Windows.Forms.MenuItem menuItemNewSameLevel;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        public ucCisMonitoringPolozky()
        {
            InitializeComponent();
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                for (int i = 0; i < AspeClient.Tools.SdileneObjekty.AspeImageList.Images.Count; i++)
                    this.imageList1.Images.Add(AspeClient.Tools.SdileneObjekty.AspeImageList.Images[i]);
                this.toolButtonNovy.ImageIndex = 10;
                this.toolButtonDelete.ImageIndex = 0;
            }
        }
        #region Metody
        public void FillTree(int kod)
        {
            k_mon = kod;
            _modified = false;
            if (c1FlexGrid1.Rows.Count > 1)
            {
                c1FlexGrid1.Rows.RemoveRange(1, c1FlexGrid1.Rows.Count - 1);
            }
            string Prikaz = string.Format("select kod, znacka, nazev from m_monitoring where kod = {0}", kod);
            if (modulCiselnik != null)
            {
                System.Data.DataSet dsCiselnik = modulCiselnik.ProvedPrikazVracejiciData(Prikaz);
                if (dsCiselnik != null && dsCiselnik.Tables.Count > 0 && dsCiselnik.Tables[0].Rows.Count > 0)
                {
                    C1.Win.C1FlexGrid.Row r = c1FlexGrid1.Rows.Add();
                    c1FlexGrid1[r.Index, "znacka"] = dsCiselnik.Tables[0].Rows[0]["znacka"] == System.DBNull.Value ? "" : dsCiselnik.Tables[0].Rows[0]["znacka"].ToString();
                    c1FlexGrid1[r.Index, "nazev"] = dsCiselnik.Tables[0].Rows[0]["nazev"] == System.DBNull.Value ? "" : dsCiselnik.Tables[0].Rows[0]["nazev"].ToString();
                    r.IsNode = true;
                    C1.Win.C1FlexGrid.Node RootNode = r.Node;

                    // načtění předmětů
                    ds_polozky = modulCiselnikMonitoring.VratPolozkyMonitoringu(kod);
                    if (ds_polozky != null && ds_polozky.Tables.Count > 0)
                    {
                        ds_polozky.Tables[0].TableName = "m_monitoring_polozky";

                        addChilds(-1, RootNode);
                    }
                }

                if (c1FlexGrid1.Rows.Count > 1)
                    c1FlexGrid1.RowSel = 1;
            }
        }
        public void SaveChanges()
        {
            if (Modified)
            {
                modulCiselnikMonitoring.UpdatePolozky(ds_polozky, true);
                FillTree(k_mon);
                tempKod = -1;
                _modified = false;
            }
        }
        private int tempKod = -1;
        public void LoadGridConfig()
        {
            object oblib = QuareNia.Tools.Konfigurace.VratKonfiguraci("cisMonitoring_Polozky_Grid", false); // globální nastavení
            if ((oblib != null) && (oblib is GridCols))
            {
                c1FlexGrid1.Cols["znacka"].Width = ((GridCols)oblib).colZnacka;
                c1FlexGrid1.Cols["nazev"].Width = ((GridCols)oblib).colNazev;
                c1FlexGrid1.Cols["mj"].Width = ((GridCols)oblib).colMJ;
            }
        }
        public void SaveGridConfig()
        {
            GridCols gcols;
            gcols.colZnacka = c1FlexGrid1.Cols["znacka"].Width;
            gcols.colNazev = c1FlexGrid1.Cols["nazev"].Width;
            gcols.colMJ = c1FlexGrid1.Cols["mj"].Width;
            QuareNia.Tools.Konfigurace.ZapisKonfiguraci("cisMonitoring_Polozky_Grid", gcols, false); // globální nastavení
        }
        public void SetEnabled(bool state)
        {
            ReadOnly = !state;
            toolButtonDelete.Enabled = state;
            toolButtonNovy.Enabled = state;
        }
        #endregion
        #region Eventy
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if ((string)e.Button.Tag == "novy")
            {
                menuItemNewSubLevel_Click(sender, new EventArgs());
            }
            else if ((string)e.Button.Tag == "del")
            {
                if (c1FlexGrid1.Row > 1)
                {
                    string kod = ((System.Data.DataRow)c1FlexGrid1.Rows[c1FlexGrid1.Row].UserData)["kod"].ToString();
                    if (smazatPokudZatrideno(((System.Data.DataRow)c1FlexGrid1.Rows[c1FlexGrid1.Row].UserData)["kod"].ToString()))
                    {
                        removeRow((int)((System.Data.DataRow)c1FlexGrid1.Rows[c1FlexGrid1.Row].UserData)["kod"]);
                        c1FlexGrid1.Rows[c1FlexGrid1.Row].Node.RemoveNode();
                        _modified = true;
                    }
                }
            }
        }
        private void removeRow(int kod)
        {
            System.Data.DataView dvFilter = new System.Data.DataView(ds_polozky.Tables[0]);
            dvFilter.RowFilter = string.Format("[k_predch] = {0}", kod);
            foreach (System.Data.DataRowView dvr in dvFilter)
            {
                removeRow((int)dvr.Row["kod"]);
            }
            foreach (System.Data.DataRow r in ds_polozky.Tables[0].Select(string.Format("kod = {0}", kod)))
            {
                r.Delete();
            }
        }
        private void naplnKodyRemove(string kod, System.Collections.ArrayList all)
        {
            System.Data.DataView dvFilter = new System.Data.DataView(ds_polozky.Tables[0]);
            dvFilter.RowFilter = string.Format("[k_predch] = {0}", kod);
            foreach (System.Data.DataRowView dvr in dvFilter)
            {
                all.Add(dvr.Row["kod"].ToString());
                naplnKodyRemove(dvr.Row["kod"].ToString(), all);
            }
        }
        private bool smazatPokudZatrideno(string kod)
        {
            System.Collections.ArrayList all = new System.Collections.ArrayList();
            all.Add(kod);
            naplnKodyRemove(kod, all);

            bool zatr = false;
            foreach (string s in all)
            {
                zatr = modulCiselnikMonitoring.KontrolaZatrideniPolozekNaPolozce(s);
                if (zatr) break;
            }

            if (zatr)
            {
                if (opravduSmazatPokudZatrideno())
                    return true;
                else
                    return false;
            }
            else
                return true;
        }
        private bool opravduSmazatPokudZatrideno()
        {
            if (System.Windows.Forms.MessageBox.Show(AspeClient.StringResource.GetString("strOpravduSmazatKategoriiZatrPolozky"),
                        "Monitoring", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                return true;
            else
                return false;
        }
        private void menuItemNewSubLevel_Click(object sender, EventArgs e)
        {
            if (c1FlexGrid1.Row > 0)
            {
                C1.Win.C1FlexGrid.Node pNode = c1FlexGrid1.Rows[c1FlexGrid1.Row].Node;
                addRow(pNode);
            }
        }
        private void menuItemNewSameLevel_Click(object sender, EventArgs e)
        {
            if (c1FlexGrid1.Row > 1)
            {
                C1.Win.C1FlexGrid.Node pNode = c1FlexGrid1.Rows[c1FlexGrid1.Row].Node.GetNode(C1.Win.C1FlexGrid.NodeTypeEnum.Parent);
                addRow(pNode);
            }
        }
        private void addRow(C1.Win.C1FlexGrid.Node pNode)
        {
            System.Data.DataSet ds_default = modulCiselnikMonitoring.VratDefaultPolozku(k_mon);
            if ((ds_default != null) && (ds_default.Tables.Count > 0))
            {
                System.Data.DataRow pRow = ds_default.Tables[0].Rows[0];
                if (pNode.Level > 0)
                    pRow["k_predch"] = ((System.Data.DataRow)pNode.Row.UserData)["kod"];
                pRow["kod"] = tempKod--; // pomocný kód, abych mohl ukládat data
                C1.Win.C1FlexGrid.Node nNode = pNode.AddNode(C1.Win.C1FlexGrid.NodeTypeEnum.LastChild, "");
                nNode.Row.UserData = ds_polozky.Tables[0].Rows.Add(pRow.ItemArray);

                _modified = true;
                c1FlexGrid1.Select(nNode.Row.Index, 0);
            }
        }
        private void contextMenuNovy_Popup(object sender, EventArgs e)
        {
            if (c1FlexGrid1.Rows.Count > 1)
            {
                menuItemNewSameLevel.Enabled = c1FlexGrid1.Row > 0 ? (c1FlexGrid1.Rows[c1FlexGrid1.Row].Node.Level > 0) : false;
            }
            else
            {
                menuItemNewSameLevel.Enabled = false;
                menuItemNewSubLevel.Enabled = false;
            }
        }
        public void EnabledMenuItem(bool enabled)
        {
            menuItemNewSameLevel.Enabled = enabled;
            menuItemNewSubLevel.Enabled = enabled;
        }
        private void addChilds(int iParent, C1.Win.C1FlexGrid.Node pNode)
        {
            System.Data.DataView dfCisZahranicni = new System.Data.DataView(ds_polozky.Tables[0]);
            if (iParent >= 0)
                dfCisZahranicni.RowFilter = string.Format("[k_predch] = {0}", iParent);
            else
                dfCisZahranicni.RowFilter = "[k_predch] is null";
            dfCisZahranicni.Sort = "znacka";
            foreach (System.Data.DataRowView dr in dfCisZahranicni)
            {
                C1.Win.C1FlexGrid.Node nNode = pNode.AddNode(C1.Win.C1FlexGrid.NodeTypeEnum.LastChild, "");
                nNode.Row.UserData = dr.Row;
                c1FlexGrid1[nNode.Row.Index, "znacka"] = dr.Row["znacka"] == System.DBNull.Value ? "" : dr.Row["znacka"].ToString();
                c1FlexGrid1[nNode.Row.Index, "nazev"] = dr.Row["nazev"] == System.DBNull.Value ? "" : dr.Row["nazev"].ToString();
                c1FlexGrid1[nNode.Row.Index, "mj"] = dr.Row["mj"] == System.DBNull.Value ? "" : dr.Row["mj"].ToString();
                addChilds((int)dr.Row["kod"], nNode);
            }
        }
        private void c1FlexGrid1_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            if (c1FlexGrid1.Row > 1)
            {
                panelData.Enabled = !ReadOnly;
                System.Data.DataRow r = (System.Data.DataRow)c1FlexGrid1.Rows[c1FlexGrid1.Row].UserData;
                tbZnacka.Value = r["znacka"] == System.DBNull.Value ? "" : r["znacka"].ToString();
                tbNazev.Value = r["nazev"] == System.DBNull.Value ? "" : r["nazev"].ToString();
                ucAutoLookMJ.likeTextBox.KodX = r["k_mj"];
            }
            else
            {
                panelData.Enabled = false;
                tbZnacka.Value = string.Empty;
                tbNazev.Value = string.Empty;
                ucAutoLookMJ.likeTextBox.KodX = DBNull.Value;
            }
        }

        private void ucAutoLookMJ_OnMHDVyberUdaje(object zdroj, bool Changed)
        {
            if (c1FlexGrid1.Row > 1)
            {
                System.Data.DataRow r = (System.Data.DataRow)c1FlexGrid1.Rows[c1FlexGrid1.Row].UserData;
                if (!ucAutoLookMJ.likeTextBox.KodX.Equals(r["k_mj"]))
                {
                    if (r["k_mj"] != DBNull.Value && r["k_mj"] != ucAutoLookMJ.likeTextBox.KodX)
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strZmenaMjPolozkyMonitoring"));
                    r["k_mj"] = ucAutoLookMJ.likeTextBox.KodX;
                    c1FlexGrid1[c1FlexGrid1.Row, "mj"] = ucAutoLookMJ.likeTextBox.Text;
                    _modified = true;
                }
            }
        }
        private void tbZnacka_Validated(object sender, EventArgs e)
        {
            if (c1FlexGrid1.Row > 1)
            {
                System.Data.DataRow r = (System.Data.DataRow)c1FlexGrid1.Rows[c1FlexGrid1.Row].UserData;
                if (!tbZnacka.Value.Equals(r["znacka"]))
                {
                    System.Data.DataView vvvv = new System.Data.DataView(ds_polozky.Tables[0]);
                    if (vvvv.Count > 1)
                    {
                        bool alreadyExist = false;
                        foreach (System.Data.DataRow rr in vvvv.Table.Rows)
                        {
                            if (rr.RowState != System.Data.DataRowState.Deleted)
                            {
                                if (rr["znacka"].ToString().ToLower().Trim() == tbZnacka.Value.ToString().ToLower().Trim()
                                    && rr["kod"].ToString() != r["kod"].ToString())
                                {
                                    alreadyExist = true;
                                    break;
                                }
                            }
                        }
                        if (alreadyExist)
                        {
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strDuplicitniZnackaPolozkyMonitoring"));
                            tbZnacka.Focus();
                            return;
                        }
                    }

                    r["znacka"] = tbZnacka.Value;
                    c1FlexGrid1[c1FlexGrid1.Row, "znacka"] = tbZnacka.Value;
                    _modified = true;
                }
            }
        }
        private void tbNazev_Validated(object sender, EventArgs e)
        {
            if (c1FlexGrid1.Row > 1)
            {
                System.Data.DataRow r = (System.Data.DataRow)c1FlexGrid1.Rows[c1FlexGrid1.Row].UserData;
                if (!tbNazev.Value.Equals(r["nazev"]))
                {
                    r["nazev"] = tbNazev.Value;
                    c1FlexGrid1[c1FlexGrid1.Row, "nazev"] = tbNazev.Value;
                    _modified = true;
                }
            }
        }
        private void tbZnacka_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Return)
                tbZnacka_Validated(sender, null);
        }
        private void tbNazev_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Return)
                tbNazev_Validated(sender, null);
        }
        #endregion

        private void c1FlexGrid1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!ReadOnly)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (tbNazev.Focused)
                        tbNazev_Validated(null, null);
                    if (tbZnacka.Focused)
                        tbZnacka_Validated(null, null);

                    C1.Win.C1FlexGrid.HitTestInfo hitTest = c1FlexGrid1.HitTest(e.X, e.Y);
                    if (hitTest.Row > 0)
                    {
                        c1FlexGrid1.Select(hitTest.Row, hitTest.Column);
                        contextMenuNovy.Show(c1FlexGrid1, new System.Drawing.Point(e.X, e.Y));
                    }
                }
            }
        }

        private void c1FlexGrid1_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            SaveGridConfig();
        }
    }
}
