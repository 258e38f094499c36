/*
 * A dialog that yields one backup path, either from a grid of the firm's backup history or from
 * the path text of a lookup box. Init stores the firm code and server text, loads the firm name,
 * and binds the history grid; with no history it switches to path mode. The radio handlers enable
 * only the controls of the chosen mode, and the company check box hides grid rows of other firms.
 * The Closing handler refuses OK while the chosen mode has no value. After an OK close the caller
 * reads BackupPath.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;

using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Spravce.DirectoryTreeHost;



namespace AspeClient.Spravce
{
	/// <summary>
	/// Dialog that returns a backup path to restore, taken either from the server's backup history
	/// grid or from a typed or browsed path.
	/// </summary>
	public class SelectBackupForm : AspeBaseForm
	{
        /// <summary>
        /// Vybíraná cesta
        /// </summary>
        public String BackupPath
        {
            get
            {
                // With the list option, row 0 is the header, so a row below 1 means nothing is
                // selected and the result is empty; a non-string cell also yields empty.
                if (this.rbFromList.Checked)
                {
                    if (this.fgList.Row > 0)
                        return (fgList[fgList.Row, "physical_device_name"] is string) ? fgList[fgList.Row, "physical_device_name"].ToString() : "";
                    else
                        return "";
                }
                else
                    return this.ucAutoLookUpTextBox1.likeTextBox.Text;
            }
        }
        private Button button2;
        private Button button1;
        private AspeRadioButton rbFromList;
        private AspeRadioButton rbFromPath;
		private C1FlexGrid fgList;
		private Container components = null;
        private AspeCheckBox cbPouzeTatoFirma;
        private System.Data.DataSet dsList;
        /// <summary>
        /// Stays -1 until Init runs; the server directory browser builds its connection string from
        /// it.
        /// </summary>
        private int kodFirmyPamet = -1;
        /// <summary>
        /// Passed as-is to the server directory browser when the three-dot button is clicked.
        /// </summary>
        private string serverTextBoxPamet = "";
        public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox1;
        /// <summary>
        /// Filled by GetFirmSettings in Init and compared with each row's database_name by the
        /// company filter.
        /// </summary>
        private String nazevFirmy = "";
		public SelectBackupForm()
		{
			InitializeComponent();
		}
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
		/// button1 carries DialogResult.OK and button2 carries Cancel, so either button closes the
		/// dialog through SelectBackupForm_Closing.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectBackupForm));
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.rbFromList = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbFromPath = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.fgList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.cbPouzeTatoFirma = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ucAutoLookUpTextBox1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgList)).BeginInit();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            // 
            // rbFromList
            // 
            resources.ApplyResources(this.rbFromList, "rbFromList");
            this.rbFromList.Checked = true;
            this.rbFromList.Name = "rbFromList";
            this.rbFromList.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbFromList, resources.GetString("rbFromList.ToolTipTitle"));
            this.rbFromList.CheckedChanged += new System.EventHandler(this.rbFromList_CheckedChanged);
            // 
            // rbFromPath
            // 
            resources.ApplyResources(this.rbFromPath, "rbFromPath");
            this.rbFromPath.Name = "rbFromPath";
            this.toolTip.SetToolTipTitle(this.rbFromPath, resources.GetString("rbFromPath.ToolTipTitle"));
            this.rbFromPath.CheckedChanged += new System.EventHandler(this.rbFromPath_CheckedChanged);
            // 
            // fgList
            // 
            this.fgList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fgList.AllowEditing = false;
            this.fgList.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.fgList, "fgList");
            this.fgList.ExtendLastCol = true;
            this.fgList.Name = "fgList";
            this.fgList.Rows.Count = 1;
            this.fgList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.fgList.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgList.Styles"));
            this.toolTip.SetToolTipTitle(this.fgList, resources.GetString("fgList.ToolTipTitle"));
            this.fgList.DoubleClick += new System.EventHandler(this.fgList_DoubleClick);
            // 
            // cbPouzeTatoFirma
            // 
            resources.ApplyResources(this.cbPouzeTatoFirma, "cbPouzeTatoFirma");
            this.cbPouzeTatoFirma.BigSquare = false;
            this.cbPouzeTatoFirma.Name = "cbPouzeTatoFirma";
            this.toolTip.SetToolTipTitle(this.cbPouzeTatoFirma, resources.GetString("cbPouzeTatoFirma.ToolTipTitle"));
            this.cbPouzeTatoFirma.CheckedChanged += new System.EventHandler(this.cbPouzeTatoFirma_CheckedChanged);
            // 
            // ucAutoLookUpTextBox1
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
            this.ucAutoLookUpTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox1.ExpressionFilter = "";
            this.ucAutoLookUpTextBox1.FirstBoxWidth = 112;
            this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
            this.ucAutoLookUpTextBox1.ReadOnly = false;
            this.ucAutoLookUpTextBox1.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox1.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM" +
                "(ISNULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, ((bool)(resources.GetObject("ucAutoLookUpTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTipTitle"));
            this.ucAutoLookUpTextBox1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Zaloha;
            this.ucAutoLookUpTextBox1.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick);
            // 
            // SelectBackupForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ucAutoLookUpTextBox1);
            this.Controls.Add(this.cbPouzeTatoFirma);
            this.Controls.Add(this.fgList);
            this.Controls.Add(this.rbFromPath);
            this.Controls.Add(this.rbFromList);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectBackupForm";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SelectBackupForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#region  HW methody
        /// <summary>
        /// Must be called before the dialog is shown; it stores the firm code and server text used
        /// later by the server directory browser, and loads the firm name used by the company
        /// filter.
        /// </summary>
        public void Init(int kodFirmy, string serverTextBox)
        {
            kodFirmyPamet = kodFirmy;
            serverTextBoxPamet = serverTextBox;
            String jmenoServeru; String jmenoDataBaze; Boolean prihlaseniWin;
            string strjmeno;
            string strheslo;
            string strDalsi;
            bool priznak1, priznak2;
            DateTime casOd0;
            string strstevnuser;
            byte rezimkodovani; byte byteh;

            AspeServer.Interface.ISecurity iSec = (object)SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
            // Of the many out values, only nazevFirmy is kept in a field; the rest stay in locals
            // and are dropped when Init returns.
            iSec.GetFirmSettings(kodFirmy, out nazevFirmy, out jmenoServeru, out jmenoDataBaze, out prihlaseniWin, out strjmeno, out strheslo, out strDalsi, out priznak1, out priznak2, out casOd0, out strstevnuser, out rezimkodovani, out byteh, false);
            dsList = iSec.GetBackups(kodFirmy);
            // The column setup below assumes the history table has the firm in column 0, the
            // backup time in column 1 and the device path in column 2.
            if (dsList != null && dsList.Tables.Count > 0 && dsList.Tables[0].Rows.Count > 0)
            {
                // Binding adds the fixed header as grid row 0, so data row i shows at grid row i +
                // 1.
                fgList.DataSource = dsList.Tables[0];
                fgList.Cols[0].Caption = StringResource.GetString("strFirma");
                fgList.Cols[0].Width = 180;
                fgList.Cols[1].Caption = StringResource.GetString("strDatumCasZalohy");
                // Shows, for example, day.month.year followed by a 24-hour time such as
                // "dd.MM.yyyy - 14:07:09".
                fgList.Cols[1].Format = "dd.MM.yyyy - HH:mm:ss";
                // The path column is hidden, but BackupPath still reads it by name from the
                // selected row.
                fgList.Cols[2].Visible = false;
                fgList.Cols[2].AllowResizing = false;
            }
            else
            {
                // With no history, the grid is emptied and the dialog is forced into path mode
                // with the list option disabled.
                fgList.DataSource = null;
                // Clearing columns and rows removes the header row too, so the grid shows nothing.
                fgList.Cols.Count = 0;
                fgList.Rows.Count = 0;
                // Checking this raises rbFromPath_CheckedChanged, which enables the path text and
                // the lookup button.
                this.rbFromPath.Checked = true;
                this.rbFromList.Enabled = false;
            }
        }
        #endregion
        #region  Udalosti
        private void SelectBackupForm_Closing(object sender, CancelEventArgs e)
        {
            // Closing with OK is cancelled while the chosen mode has no value: no selected data
            // row, or an empty path text. Cancel always closes.
            e.Cancel = this.DialogResult == DialogResult.OK &&
                ((this.rbFromList.Checked && this.fgList.Row < 1) || (this.rbFromPath.Checked && this.ucAutoLookUpTextBox1.likeTextBox.Text.Equals(string.Empty)));
        }        
        private void rbFromList_CheckedChanged(object sender, EventArgs e)
        {
            // The grid and the company filter are usable only in list mode, which matches what
            // BackupPath reads.
            this.fgList.Enabled = this.rbFromList.Checked;
            this.cbPouzeTatoFirma.Enabled = this.rbFromList.Checked;
        }
        private void rbFromPath_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment sets the lookup button and the path text box to the same
            // enabled state.
            this.ucAutoLookUpTextBox1.buttonVyber.Enabled = this.ucAutoLookUpTextBox1.likeTextBox.Enabled = this.rbFromPath.Checked;
        }
        private void fgList_DoubleClick(object sender, EventArgs e)
        {
            // Setting DialogResult starts a close, so the closing check still applies.
            this.DialogResult = DialogResult.OK;
        }
        private void cbPouzeTatoFirma_CheckedChanged(object sender, EventArgs e)
        {
            
            if (this.cbPouzeTatoFirma.Checked)
            {
                // The loop visits every grid row, including the header.
                foreach (C1.Win.C1FlexGrid.Row row in this.fgList.Rows)
                {
                    // DataIndex is -1 for the header row, so adding 1 skips it and maps data rows
                    // to grid rows one-based.
                    int rowIndex = row.DataIndex + 1;
                    if (rowIndex > 0)
                    {
                        // The firm name is compared case-insensitively. Unchecking the box shows
                        // every row again.
                        if (!this.fgList[rowIndex, "database_name"].ToString().ToUpper().Equals(nazevFirmy.ToUpper()))
                        {
                            // The checked branch only hides rows and never shows one. With
                            // nazevFirmy "Abc", a row whose database_name is "ABC" stays visible,
                            // while a row with "Xyz" is hidden.
                            row.Visible = false;
                        }
                    }
                }
            }
            else
            {
                // Making every row visible again undoes any earlier filtering.
                foreach (C1.Win.C1FlexGrid.Row row in this.fgList.Rows)
                    row.Visible = true;
            }
        }
        private void btnFile_Click(object sender, EventArgs e)
        {
            // Lets the user pick a local file. Its name replaces the path text only when the
            // dialog returns OK.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = StringResource.GetString("strZalohaFilter");
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.ucAutoLookUpTextBox1.likeTextBox.Text = openFileDialog.FileName;
            }

        }
        private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
        {
            AspeServer.Interface.ISecurity TridaAspeSpravci = (object)SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
            // The browser gets the current firm's connection string from kodFirmyPamet, so Init
            // must have run before the three-dot button is used.
            frmServerDirectories server = new frmServerDirectories(TridaAspeSpravci, serverTextBoxPamet, TridaAspeSpravci.GetFirmConnectionString(kodFirmyPamet), StringResource.GetString("strVyberZalohuSQLServeru"), StringResource.GetString("strSouborZaloha"), true);
            // A cancelled browser leaves the path text unchanged.
            if (server.ShowDialog() == DialogResult.OK)
            {
                // Removes the character at index 2 of the path the server browser returns.
                this.ucAutoLookUpTextBox1.likeTextBox.Text = server.SelectedPath.Remove(2, 1);
            }
        }
        #endregion
    }
}
