/*
 * A Windows Forms control built on KVSR_Control_Skelet shows items in FlexGrid1 with formula text
 * in column 2 and prices in the columns after it. AktualizujCeny receives a price dataset, stores
 * it as the new set and calls AktualizujCenyFlex. The first time, or on initialisation, that
 * method builds a zeroed copy as the snapshot and lets NaplnCenyFlex fill every price cell. Later
 * it writes only the prices that differ from the snapshot. UpdateOnlyKoef rebuilds the formula
 * column from a coefficient dataset, and a move of the current cell in dataGrid1 starts a price
 * refresh from _allData.
 */
using System;
using System.Data;
using AspeShared.Vypocet_KVSR.KV;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Collections;

namespace AspeClient.modulAspe.UzitecneTridy.KVSR
{
    public class KV_ControlRek : KVSR_Control_Skelet
    {
        #region design
        private System.Windows.Forms.ColumnHeader columnHeaderCena;
        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Snapshot of the prices shown last; null makes the next refresh fill every price cell
        /// instead of comparing.
        /// </summary>
        private KV_Dataset _datasetCENY;
        /// <summary>
        /// Prices from the latest AktualizujCeny call, read by both fill methods, so it must be set
        /// before either of them runs.
        /// </summary>
        private KV_Dataset _newDatasetCENY;

        /// <summary>
        /// Outside design time two added columns are set, so prices go to grid columns 3 and 4; in
        /// the designer the base value stays.
        /// </summary>
        public KV_ControlRek()
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            //pokud nejsme v designeru, nastavíme konstanty
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                _iPocetPridanychSloupcu = 2;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region design
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KV_ControlRek));
            this.columnHeaderCena = new System.Windows.Forms.ColumnHeader();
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
            this.helpProvider.SetShowHelp(this._myEditor, ((bool)(resources.GetObject("_myEditor.ShowHelp"))));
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
            this.helpProvider.SetShowHelp(this._myCleanEditor, ((bool)(resources.GetObject("_myCleanEditor.ShowHelp"))));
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
            // columnHeaderCena
            // 
            resources.ApplyResources(this.columnHeaderCena, "columnHeaderCena");
            // 
            // KV_ControlRek
            // 
            resources.ApplyResources(this, "$this");
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "KV_ControlRek";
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
        /// Hands the data to the base implementation with nothing added.
        /// </summary>
        public void NactiStromFlexi(IKVSR_Control_Data allData)
        {
            base.NactiStromFlexi(allData);
        }

        /// <summary>
        /// nastaví aktuální ceny pkusu
        /// </summary>
        /// <param name="datasetCENY"></param>
        /// <param name="boolInicializace">je true jen pri inicializaci - 
        /// v ostanich pripadech zustava false
        /// </param>
        public void AktualizujCeny(KV_Dataset datasetCENY, bool boolInicializace)
        {
            // pokud neexistuji vazby, nic neaktualizujeme
            if (datasetCENY.Tables[0].Rows.Count == 0) 
                return;

            // An empty first table has already returned above, so in that case neither the
            // snapshot nor the grid changes.
            _newDatasetCENY = datasetCENY;

            // Dropping the snapshot makes the refresh fill all price cells instead of only the
            // changed ones.
            if (boolInicializace)
                _datasetCENY = null;
            
            // Runs after the new set is stored and before the snapshot is replaced, because it
            // compares new prices against the old snapshot.
            AktualizujCenyFlex();

            // The snapshot now refers to the same dataset object that was passed in, not to a
            // copy.
            _datasetCENY = _newDatasetCENY;
        }


        /// <summary>
        /// Each grid row with a formula code gets the text of the r_kv_vzorce row whose kod
        /// matches. Coefficients from r_kv_koef with that k_vzorec go into a symbol-to-value table,
        /// and when the editing mode is VzorecSCisly they are put into the formula before the
        /// result is written to column 2.
        /// </summary>
        public void UpdateOnlyKoef(DataSet dsSKoef)
        {
            DataView dvVzorceKoef = new DataView(dsSKoef.Tables["r_kv_vzorce"]);

            string s;
            int iKvzorec;

            //přepiseme koeficienty do vzorcu
            int iRadkuFlexu = this.FlexGrid1.Rows.Count;
            // Row 0 is the header row, so items start at row 1; each row's UserData must hold a
            // DataRow.
            for (int i = 1; i < iRadkuFlexu; i++)
            {
                // If no formula row matches k_vzorec, an empty string is written to column 2.
                s = "";
                DataRow rowKoef = this.FlexGrid1.Rows[i].UserData as DataRow;
                // Items without a formula code keep their column 2 unchanged.
                if (rowKoef["k_vzorec"] != DBNull.Value)
                {
                    iKvzorec = (int)rowKoef["k_vzorec"];
                    // The code is an int, so the filter needs no quoting; for example k_vzorec 7
                    // gives "kod = 7".
                    dvVzorceKoef.RowFilter = string.Format("kod = {0}", iKvzorec);
                    if (dvVzorceKoef.Count > 0)
                    {
                        DataRowView viewVzorec = dvVzorceKoef[0];
                        Hashtable hs = new Hashtable();
                        DataRow[] rowKoef_Cen = dsSKoef.Tables["r_kv_koef"].Select(string.Format("k_vzorec = {0}", iKvzorec));
                        int iRowKoef_Cen = rowKoef_Cen.Length;

                        for (int j = 0; j < iRowKoef_Cen; j++)
                        {

                            // A symbol (znacka) that appears twice for one formula triggers a
                            // warning, and that coefficient row is deleted.
                            try
                            {
                                // Symbols are trimmed before use as keys, so "A " and "A" count as
                                // the same symbol.
                                hs.Add(((string)rowKoef_Cen[j]["znacka"]).Trim(), (decimal)rowKoef_Cen[j]["koef"]);
                            }
                            catch (ArgumentException)
                            {
                                MessageBox.Show(StringResource.GetString("strInsertingProhibited") + ((string)rowKoef_Cen[j]["znacka"]).Trim() + StringResource.GetString("strInsertingProhibited"));
                                // The duplicate's value never reaches the table, and the loop goes
                                // on with the next coefficient row.
                                rowKoef_Cen[j].Delete();
                                _kvsrDataset.Koeficienty.AcceptChanges();

                            }
                        }

                        // In any other editing mode the raw formula text is written without values
                        // put in.
                        s = viewVzorec["vzorec"].ToString();
                        //přepíšeme koeficienty do vzorce
                        if (__TypEditaceVzorce == TypEdituVzorce.VzorecSCisly)
                            s = EditKoefInVzorec2.VlozKoefDoVzorce(s, hs);
                    }

                    FlexGrid1[i, 2] = s;
                }
            }
        }


        /// <summary>
        /// The first call copies the new prices, zeroes the copy's decimals and fills every price
        /// cell. Later calls rewrite only the cells whose price differs from the previous snapshot.
        /// </summary>
        protected void AktualizujCenyFlex()
        {
            //nastaví datset poprve - nic nepřepočítáváme - ani nedopronuznáme cenu
            if (_datasetCENY == null)
            { this._datasetCENY = (KV_Dataset)this._newDatasetCENY.Copy(); VynulujObsahDecimalDataSetu(this._datasetCENY); NaplnCenyFlex(); return; }

            DataRow rowKoef = null;
            string sFiltr;
            decimal iCenaAktu; 
            DataRow[] dr_cenyNove = null;
            DataRow[] dr_cenyAktu = null;

            int iRowsFlex = FlexGrid1.Rows.Count;
            // Row 0 is the fixed header row, so items start at row 1.
            for (int i = 1; i < iRowsFlex; i++)
            {
                rowKoef = this.FlexGrid1.Rows[i].UserData as DataRow;
                // kod is read as int and matched against the kod column of the price table.
                sFiltr = string.Format("kod = {0}", (int)rowKoef["kod"]);
                dr_cenyNove = _newDatasetCENY.Tables[0].Select(sFiltr); 
                // Items without a new price row are skipped; a missing snapshot row counts as a
                // changed price.
                if (dr_cenyNove.Length == 0)
                    continue;
                dr_cenyAktu = _datasetCENY.Tables[0].Select(sFiltr); 

                // Dataset column j (1 to _iPocetPridanychSloupcu) maps to grid column 2 + j. With
                // 2 added columns, j = 1 goes to column 3 and j = 2 to column 4.
                for (int j = 1; j < 1 + this._iPocetPridanychSloupcu; j++)
                {
                    // Column j of the new price row is read as decimal; the snapshot row is read
                    // the same way.
                    iCenaAktu = (decimal)dr_cenyNove[0][j];
                    // Example: snapshot 100.00 and new 100.00 leave the cell as it is; a new
                    // 120.50 rewrites it as text with two decimals.
                    if (dr_cenyAktu.Length == 0 || iCenaAktu != (decimal)dr_cenyAktu[0][j]) //došlo kezměně ceny
                    {
                        //flex
                        FlexGrid1[i, 3 + j - 1] = GlobalObj.FormatujCisloNaText(iCenaAktu, 2, true); //j je pro tucne jen 1 2
                    }
                }
            } 
        }

        /// <summary>
        /// Writes every price cell that has a matching new price row, whatever the snapshot holds.
        /// It builds a zeroed snapshot copy first if none exists, so it can also be called on its
        /// own.
        /// </summary>
        protected void NaplnCenyFlex()
        {
            //nastaví datset poprve - nic nepřepočítáváme - ani nedopronuznáme cenu
            if (_datasetCENY == null)
            { _datasetCENY = (KV_Dataset)_newDatasetCENY.Copy(); VynulujObsahDecimalDataSetu(this._datasetCENY);}

            DataRow rowKoef = null;
            string sFiltr;
            decimal iCenaAktu; 
            DataRow[] dr_cenyNove = null;

            int iRowsFlex = FlexGrid1.Rows.Count;
            for (int i = 1; i < iRowsFlex; i++)
            {
                rowKoef = this.FlexGrid1.Rows[i].UserData as DataRow;
                sFiltr = string.Format("kod = {0}", (int)rowKoef["kod"]);
                dr_cenyNove = _newDatasetCENY.Tables[0].Select(sFiltr);

                int attributeCount = _iPocetPridanychSloupcu;
                for (int j = 1; j < 1 + attributeCount; j++)
                {
                    //flex - naplnění pouze není-li null
                    if (dr_cenyNove.Length > 0)
                    {
                        iCenaAktu = (decimal)dr_cenyNove[0][j];
                        // Column j goes to grid column 2 + j; rows with no new price row keep
                        // their old cells.
                        FlexGrid1[i, 3 + j - 1] = GlobalObj.FormatujCisloNaText((double)iCenaAktu, 2, true); //j je pro tucne jen 1 2
                    }
                }
            }
        }

        /// <summary>
        /// Hooked to dataGrid1 in InitializeComponent; _allData must implement IKV_Control_Data, or
        /// the cast throws.
        /// </summary>
        private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // Every change of the current cell reloads the current prices as a normal refresh, not
            // as initialisation.
            this.AktualizujCeny(((IKV_Control_Data)this._allData).VratAktualniCeny(), false);
        }
    }
}
