/*
 * A price panel built on KVSR_Control_Skelet: grid columns 4 to 10 show prices for each row, while
 * the lower columns belong to the base class. Prices arrive as an SR_Dataset from _allData through
 * ISR_Control_Data.VratAktualniCeny. AktualizujCeny compares that set with the last shown snapshot
 * and rewrites only the cells that differ, or every cell when no snapshot exists. A price edit
 * passes through BeforeEdit or StartEdit, which check JePovolenaEditace and record the old text,
 * and then ValidateEdit, which sends a changed value to OsetritZmenuCeny and refreshes. Each grid
 * row is tied to its data by the "kod" of the DataRow in its UserData.
 */
using System;
using System.Windows.Forms;
using System.Data;
using AspeShared.Vypocet_KVSR.SR;
using Aldemex.Dms.Shared;
using AspeClient.modulAspe.UzitecneTridy;

namespace AspeClient.modulAspe.UzitecneTridy.KVSR
{
    /// <summary>
    /// Summary description for SR
    /// </summary>
    public class SR_Control : KVSR_Control_Skelet
    {
        #region co to je

        private ColumnHeader columnHeaderOC;
        private ColumnHeader columnHeaderMarze;
        private ColumnHeader columnHeaderNC;
        private ColumnHeader columnHeaderZaklad1;
        private ColumnHeader columnHeaderZaklad2;
        private ColumnHeader columnHeaderZaklad3;

        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Snapshot of the prices last written to the grid. Null means there is nothing to compare
        /// against, so the next refresh fills every row.
        /// </summary>
        SR_Dataset _datasetCENY = null;
        /// <summary>
        /// The incoming set for the refresh in progress. AktualizujCeny assigns it before
        /// AktualizujCenyFlex or NaplnCenyFlex reads it.
        /// </summary>
        SR_Dataset _newDatasetCENY;

        public SR_Control()
            : base()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the designer setup runs before this
            // base-class field is set to 8.
            _iPocetPridanychSloupcu = 8;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not when called
            // with disposing false.
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_Control));
            this.columnHeaderOC = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMarze = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNC = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderZaklad1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderZaklad2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderZaklad3 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).BeginInit();
            this.FlexGrid1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            resources.ApplyResources(this.dataGrid1, "dataGrid1");
            this.errorProvider.SetError(this.dataGrid1, resources.GetString("dataGrid1.Error"));
            this.helpProvider.SetHelpKeyword(this.dataGrid1, resources.GetString("dataGrid1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dataGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dataGrid1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dataGrid1, resources.GetString("dataGrid1.HelpString"));
            this.errorProvider.SetIconAlignment(this.dataGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dataGrid1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dataGrid1, ((int)(resources.GetObject("dataGrid1.IconPadding"))));
            this.helpProvider.SetShowHelp(this.dataGrid1, ((bool)(resources.GetObject("dataGrid1.ShowHelp"))));
            this.toolTip.SetToolTip(this.dataGrid1, resources.GetString("dataGrid1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dataGrid1, resources.GetString("dataGrid1.ToolTipTitle"));
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.errorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
            this.helpProvider.SetHelpKeyword(this.panel2, resources.GetString("panel2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel2, resources.GetString("panel2.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.errorProvider.SetError(this.splitter1, resources.GetString("splitter1.Error"));
            this.helpProvider.SetHelpKeyword(this.splitter1, resources.GetString("splitter1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.splitter1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitter1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.splitter1, resources.GetString("splitter1.HelpString"));
            this.errorProvider.SetIconAlignment(this.splitter1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitter1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.splitter1, ((int)(resources.GetObject("splitter1.IconPadding"))));
            this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
            this.toolTip.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            // 
            // imageListStrom
            // 
            resources.ApplyResources(this.imageListStrom, "imageListStrom");
            // 
            // imageListToolBarKoef
            // 
            resources.ApplyResources(this.imageListToolBarKoef, "imageListToolBarKoef");
            this.imageListToolBarKoef.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBarKoef.ImageStream")));
            this.imageListToolBarKoef.Images.SetKeyName(0, "aspe-ikony_11.png");
            this.imageListToolBarKoef.Images.SetKeyName(1, "aspe-ikony_13.png");
            // 
            // FlexGrid1
            // 
            resources.ApplyResources(this.FlexGrid1, "FlexGrid1");
            this.errorProvider.SetError(this.FlexGrid1, resources.GetString("FlexGrid1.Error"));
            this.helpProvider.SetHelpKeyword(this.FlexGrid1, resources.GetString("FlexGrid1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.FlexGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("FlexGrid1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.FlexGrid1, resources.GetString("FlexGrid1.HelpString"));
            this.errorProvider.SetIconAlignment(this.FlexGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("FlexGrid1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.FlexGrid1, ((int)(resources.GetObject("FlexGrid1.IconPadding"))));
            this.FlexGrid1.Rows.Count = 1;
            this.helpProvider.SetShowHelp(this.FlexGrid1, ((bool)(resources.GetObject("FlexGrid1.ShowHelp"))));
            this.toolTip.SetToolTip(this.FlexGrid1, resources.GetString("FlexGrid1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.FlexGrid1, resources.GetString("FlexGrid1.ToolTipTitle"));
            this.FlexGrid1.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_StartEdit);
            this.FlexGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_BeforeEdit);
            this.FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_AfterEdit);
            this.FlexGrid1.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.FlexGrid1_ValidateEdit);
            // 
            // _myEditor
            // 
            resources.ApplyResources(this._myEditor, "_myEditor");
            this.errorProvider.SetError(this._myEditor, resources.GetString("_myEditor.Error"));
            this.helpProvider.SetHelpKeyword(this._myEditor, resources.GetString("_myEditor.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._myEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_myEditor.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._myEditor, resources.GetString("_myEditor.HelpString"));
            this.errorProvider.SetIconAlignment(this._myEditor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_myEditor.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._myEditor, ((int)(resources.GetObject("_myEditor.IconPadding"))));
            this.toolTip.SetToolTip(this._myEditor, resources.GetString("_myEditor.ToolTip"));
            this.toolTip.SetToolTipTitle(this._myEditor, resources.GetString("_myEditor.ToolTipTitle"));
            // 
            // _myCleanEditor
            // 
            resources.ApplyResources(this._myCleanEditor, "_myCleanEditor");
            this.errorProvider.SetError(this._myCleanEditor, resources.GetString("_myCleanEditor.Error"));
            this.helpProvider.SetHelpKeyword(this._myCleanEditor, resources.GetString("_myCleanEditor.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._myCleanEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_myCleanEditor.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._myCleanEditor, resources.GetString("_myCleanEditor.HelpString"));
            this.errorProvider.SetIconAlignment(this._myCleanEditor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_myCleanEditor.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._myCleanEditor, ((int)(resources.GetObject("_myCleanEditor.IconPadding"))));
            this.toolTip.SetToolTip(this._myCleanEditor, resources.GetString("_myCleanEditor.ToolTip"));
            this.toolTip.SetToolTipTitle(this._myCleanEditor, resources.GetString("_myCleanEditor.ToolTipTitle"));
            // 
            // toolBar2
            // 
            resources.ApplyResources(this.toolBar2, "toolBar2");
            this.helpProvider.SetHelpKeyword(this.toolBar2, resources.GetString("toolBar2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.toolBar2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolBar2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.toolBar2, resources.GetString("toolBar2.HelpString"));
            this.helpProvider.SetShowHelp(this.toolBar2, ((bool)(resources.GetObject("toolBar2.ShowHelp"))));
            this.toolTip.SetToolTip(this.toolBar2, resources.GetString("toolBar2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.toolBar2, resources.GetString("toolBar2.ToolTipTitle"));
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // columnHeaderOC
            // 
            resources.ApplyResources(this.columnHeaderOC, "columnHeaderOC");
            // 
            // columnHeaderMarze
            // 
            resources.ApplyResources(this.columnHeaderMarze, "columnHeaderMarze");
            // 
            // columnHeaderNC
            // 
            resources.ApplyResources(this.columnHeaderNC, "columnHeaderNC");
            // 
            // columnHeaderZaklad1
            // 
            resources.ApplyResources(this.columnHeaderZaklad1, "columnHeaderZaklad1");
            // 
            // columnHeaderZaklad2
            // 
            resources.ApplyResources(this.columnHeaderZaklad2, "columnHeaderZaklad2");
            // 
            // columnHeaderZaklad3
            // 
            resources.ApplyResources(this.columnHeaderZaklad3, "columnHeaderZaklad3");
            // 
            // SR_Control
            // 
            resources.ApplyResources(this, "$this");
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "SR_Control";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).EndInit();
            this.FlexGrid1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Refreshes the price columns against the last displayed snapshot. With boolInicializace
        /// the snapshot is dropped, so every row is rewritten instead of only the changed cells.
        /// The new set becomes the snapshot only after the grid has been updated, so the next call
        /// compares against what is on screen.
        /// </summary>
        public void AktualizujCeny(SR_Dataset datasetCENY, bool boolInicializace)
        {
            if (boolInicializace)
                _datasetCENY = null;

            // Must be set before the call, because both fill paths read only this field and never
            // the parameter.
            _newDatasetCENY = datasetCENY;
            AktualizujCenyFlex();
            _datasetCENY = _newDatasetCENY;
        }

        protected void AktualizujCenyFlex()
        {
            // With no snapshot there is nothing to compare against. The baseline is a copy of the
            // new set with its decimals zeroed, and then every row is filled in full.
            if (_datasetCENY == null)
            {
                _datasetCENY = (SR_Dataset)_newDatasetCENY.Copy();
                VynulujObsahDecimalDataSetu(_datasetCENY);
                NaplnCenyFlex();
                return;

            }

            DataRow[] DKOC = null;
            DataRow[] DKO = null;
            // Row 0 is the header. Each data row carries its source DataRow in UserData, and rows
            // are matched by "kod".
            for (int i = 1; i < FlexGrid1.Rows.Count; i++)
            {
                DataRow dtrIds = (FlexGrid1.Rows[i] as C1.Win.C1FlexGrid.RowCol).UserData as DataRow;
                // The filter is built from the integer kod, so kod 42 gives "kod = 42". The
                // unboxing cast needs kod stored as an int, or it throws InvalidCastException.
                string command = string.Format("kod = {0}", (int)dtrIds["kod"]);
                // DKOC holds the new values and DKO the snapshot values for the same kod. Only the
                // first match of each is used, so a duplicated kod contributes only its first row.
                DKOC = _newDatasetCENY.Tables[0].Select(command);
                DKO = _datasetCENY.Tables[0].Select(command);
                // A row is touched only when its kod exists in both sets. Otherwise the cells keep
                // their previous text.
                if (DKOC.Length > 0)
                {
                    if (DKO.Length > 0)
                    {
                        // Each unboxing cast needs a non-null decimal. A DBNull in any of these
                        // six columns throws InvalidCastException before any cell of the row is
                        // written.
                        decimal OC_mena = (decimal)DKOC[0]["OC_mena"];
                        decimal OC = (decimal)DKOC[0]["OC"];
                        decimal NC = (decimal)DKOC[0]["NC"];
                        decimal Z1 = (decimal)DKOC[0]["Zaklad1"];
                        decimal Z2 = (decimal)DKOC[0]["Zaklad2"];
                        decimal Z3 = (decimal)DKOC[0]["Zaklad3"];
                        // Only changes in OC_mena, OC or NC trigger a recalculation of the margin.
                        // Changes in the bases do not, because the margin does not depend on them.
                        bool zmeneno = false;
                        // Each column is compared separately, so a change in OC alone rewrites
                        // only columns 5 and 6 of this row.
                        if (OC_mena != (decimal)DKO[0]["OC_mena"])
                        {
                            FlexGrid1[i, 4] = GlobalObj.FormatujCisloNaText((double)OC_mena, 2, true);
                            zmeneno = true;
                        }
                        if (OC != (decimal)DKO[0]["OC"])
                        {
                            FlexGrid1[i, 5] = GlobalObj.FormatujCisloNaText((double)OC, 2, true);
                            zmeneno = true;
                        }
                        if (NC != (decimal)DKO[0]["NC"])
                        {
                            FlexGrid1[i, 7] = GlobalObj.FormatujCisloNaText((double)NC, 2, true);
                            zmeneno = true;
                        }
                        if (Z1 != (decimal)DKO[0]["Zaklad1"])
                        {
                            FlexGrid1[i, 8] = GlobalObj.FormatujCisloNaText((double)Z1, 2, true);
                        }
                        if (Z2 != (decimal)DKO[0]["Zaklad2"])
                        {
                            FlexGrid1[i, 9] = GlobalObj.FormatujCisloNaText((double)Z2, 2, true);
                        }
                        if (Z3 != (decimal)DKO[0]["Zaklad3"])
                        {
                            FlexGrid1[i, 10] = GlobalObj.FormatujCisloNaText((double)Z3, 2, true);
                        }

                        // The margin in column 6 is always OC minus NC. For example, OC 120.00 and
                        // NC 100.00 give 20.00.
                        if (zmeneno)
                        {
                            // This uses the new OC and NC even if only one of them changed, so the
                            // margin never mixes old and new values.
                            FlexGrid1[i, 6] = GlobalObj.FormatujCisloNaText((double)(OC - NC), 2, true);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Rewrites every price cell. Column layout: 4 OC_mena, 5 OC, 6 margin, 7 NC, 8 to 10
        /// Zaklad1 to Zaklad3. A row whose kod is missing from the new set shows zeros.
        /// </summary>
        protected void NaplnCenyFlex()
        {
            // This makes NaplnCenyFlex work when it is called with no snapshot. From
            // AktualizujCenyFlex the snapshot already exists, so the copy is skipped.
            if (_datasetCENY == null)
            {
                _datasetCENY = (SR_Dataset)_newDatasetCENY.Copy();
                VynulujObsahDecimalDataSetu(_datasetCENY);
            }

            DataRow[] DKOC = null;

            for (int i = 1; i < FlexGrid1.Rows.Count; i++)
            {
                C1.Win.C1FlexGrid.RowCol row = (C1.Win.C1FlexGrid.RowCol)FlexGrid1.Rows[i];
                DataRow dtrIds = (row).UserData as DataRow;
                string command = string.Format("kod = {0}", (int)dtrIds["kod"]);
                DKOC = _newDatasetCENY.Tables[0].Select(command);
                // The zeros are the values shown for a row whose kod is not in the new set.
                decimal OC_mena = 0;
                decimal OC = 0;
                decimal NC = 0;
                decimal Z1 = 0;
                decimal Z2 = 0;
                decimal Z3 = 0;
                if (DKOC.Length > 0)
                {
                    OC_mena = (decimal)DKOC[0]["OC_mena"];
                    OC = (decimal)DKOC[0]["OC"];
                    NC = (decimal)DKOC[0]["NC"];
                    Z1 = (decimal)DKOC[0]["Zaklad1"];
                    Z2 = (decimal)DKOC[0]["Zaklad2"];
                    Z3 = (decimal)DKOC[0]["Zaklad3"];
                }
                FlexGrid1[i, 4] = GlobalObj.FormatujCisloNaText((double)OC_mena, 2, true);
                FlexGrid1[i, 5] = GlobalObj.FormatujCisloNaText((double)OC, 2, true);
                FlexGrid1[i, 7] = GlobalObj.FormatujCisloNaText((double)NC, 2, true);
                FlexGrid1[i, 8] = GlobalObj.FormatujCisloNaText((double)Z1, 2, true);
                FlexGrid1[i, 9] = GlobalObj.FormatujCisloNaText((double)Z2, 2, true);
                FlexGrid1[i, 10] = GlobalObj.FormatujCisloNaText((double)Z3, 2, true);
                // The margin is written last from the same locals, so a row missing from the set
                // shows 0 - 0 = 0.00.
                FlexGrid1[i, 6] = GlobalObj.FormatujCisloNaText((double)(OC - NC), 2, true);
            }

        }

        /// <summary>
        /// Wired in InitializeComponent. Moving the current cell in dataGrid1 pulls the current
        /// prices from the data layer and applies them to the grid.
        /// </summary>
        private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // This is not an initialization, so only cells whose values differ from the snapshot
            // are redrawn.
            AktualizujCeny(((ISR_Control_Data)_allData).VratAktualniCeny(), false);
        }

        #region Zmena dat ve flexGridu

        private void FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
        }

        private void FlexGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Columns below 4 are handled by the base class.
            if (e.Col < 4)
                return;

            // This assumes every grid row from 1 up carries a DataRow in UserData. Otherwise the
            // kod lookup fails.
            DataRow dtrIds = (FlexGrid1.Rows[e.Row] as C1.Win.C1FlexGrid.RowCol).UserData as DataRow;
            switch (e.Col)
            {
                case 4:
                case 5:
                case 7:
                case 8:
                case 9:
                case 10:
                    // If editing is not permitted, e.Cancel is left as the grid set it.
                    // puvodniString stores the text before the edit, so ValidateEdit can detect an
                    // unchanged value.
                    if (_allData.JePovolenaEditace((int)dtrIds["kod"], e.Col))
                    {
                        e.Cancel = false;
                        // This text is read back in ValidateEdit. An edit that leaves it unchanged
                        // is rejected there.
                        puvodniString = FlexGrid1[e.Row, e.Col].ToString();
                    }
                    break;
                // The margin is derived from OC and NC, so it is never editable.
                case 6:
                default:
                    e.Cancel = true;
                    break;
            }
        }

        private void FlexGrid1_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
        {
            if (e.Col < 4)
                return;

            // The edit is rejected unless a changed value in a price column clears this flag
            // below.
            e.Cancel = true;

            DataRow dtrIds = (FlexGrid1.Rows[e.Row] as C1.Win.C1FlexGrid.RowCol).UserData as DataRow;
            // The value is read from the active editor, not the cell, because the cell still holds
            // the old text while validation runs.
            string novaHodnota = FlexGrid1.Editor.Text;

            // Identical text skips the switch, so e.Cancel stays true and the cell keeps its
            // previous value without calling the data layer.
            if (novaHodnota != puvodniString)
            {
                switch (e.Col)
                {
                    case 4:
                    case 5:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        e.Cancel = false;
                        // The column index is cast to SloupceSR_Ext, so the grid column order must
                        // match that enum. The data layer recalculates dependent prices, and the
                        // refresh below redraws every cell that changed as a result.
                        decimal dcoef = (decimal)GlobalObj.FormatujTextNaDouble(novaHodnota);
                        ((ISR_Control_Data)_allData).OsetritZmenuCeny((int)dtrIds["kod"], dcoef, (SloupceSR_Ext)e.Col);
                        // Reformats the entered text to two decimals, so the committed cell
                        // matches the grid's number format.
                        FlexGrid1.Editor.Text = GlobalObj.FormatujCisloNaText((double)dcoef, 2, true);
                        // Passing false keeps the snapshot, so only the cells that the data layer
                        // changed are redrawn, including the margin when OC or NC moved.
                        AktualizujCeny(((ISR_Control_Data)_allData).VratAktualniCeny(), false);
                        break;
                    default:
                        e.Cancel = true;
                        break;
                }
            }
        }

        private void FlexGrid1_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Col < 4)
                return;

            DataRow dtrIds = (FlexGrid1.Rows[e.Row] as C1.Win.C1FlexGrid.RowCol).UserData as DataRow;
            // This uses the same permission check as BeforeEdit, so a cell refused there is also
            // not opened here.
            if (_allData.JePovolenaEditace((int)dtrIds["kod"], e.Col))
            {
                e.Cancel = false;
                // This reads the raw cell data rather than the indexer. The result is the seed
                // text for the custom editor and the baseline for ValidateEdit.
                puvodniString = FlexGrid1.GetData(e.Row, e.Col).ToString();
                // The edit is handed to _myCleanEditor, which is right-aligned and seeded with the
                // current text.
                _myCleanEditor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                _myCleanEditor.Reinit(puvodniString);
                _myCleanEditor.StartEditing(e.Row, e.Col);
                // Cancelling here suppresses the grid's built-in editor, since _myCleanEditor
                // already owns the edit.
                e.Cancel = true;
            }
        }
        #endregion

        /// <summary>
        /// Opens the formula dialog for grid row r. The znacka parameter carries the bracketed
        /// label that VratZnacku extracts.
        /// </summary>
        protected override void VyvolaniEditoru(int r, string znacka)
        {
            znacka = VratZnacku(znacka);
            using (frmSR_Vzorec _vzorecEditor = new frmSR_Vzorec(_kvsrDataset, znacka, imageListMhd))
            {
                // Column 2 holds the formula. It is written back after the dialog closes, whatever
                // the dialog returns.
                _vzorecEditor.Vzorec = FlexGrid1[r, 2].ToString();
                // The dialog gets the "Koeficienty" table of the same dataset as its data source.
                _vzorecEditor.DATA = _kvsrDataset.Tables["Koeficienty"];
                _vzorecEditor.ShowDialog();
                FlexGrid1[r, 2] = _vzorecEditor.Vzorec;
            }
        }

        /// <summary>
        /// Expects text starting with one opening character and containing ']'. It returns the
        /// characters in between, so "[AB] x" gives "AB".
        /// </summary>
        private string VratZnacku(string zn)
        {
            // The text is trimmed first and reading starts at index 1, which skips the opening
            // character. For example "  [7] q" gives "7".
            string s = string.Empty;
            zn = zn.Trim();
            int i = 1;
            // Text with no ']' after the first character, or text shorter than two characters,
            // runs past the end and throws IndexOutOfRangeException.
            while (zn[i] != ']')
            {
                s += zn[i].ToString();
                i++;
            }
            return s;
        }
    }
}
