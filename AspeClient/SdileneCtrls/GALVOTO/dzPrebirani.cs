/*
 * A WinForms user control for choosing one price level row from a table. The table is assigned
 * through DtCU. The current choice lives in the lookup text box's Tag as a DataRow, and its name
 * is shown as the text. DtCU, SelectedRow and the three-dot picker all read and write that same
 * Tag. The picker opens a grid dialog and raises a cancelable CenUrovenChange event, so handlers
 * can refuse a new choice. Two check boxes are also exposed and follow the control's Enabled
 * state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using QuareNia.SdileneCtrls.Ja;

namespace AspeClient.SdileneCtrls.GALVOTO
{
    public class dzPrebirani : QuareNia.Tools.AldemexBaseControl
    {
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelDotahDataDoRoz;
        public QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox _chbRozpad;
        public QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox _chbUdajeDZ;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelCenoveUrovne;
        private Container components = null;
        private QuareNia.SdileneCtrls.TextBoxs.LookTextBox lookTextBox1;
        /// <summary>
        /// Source table of levels, set through DtCU and read by the picker each time the button is
        /// clicked.
        /// </summary>
        private DataTable dtCU;

        public DataTable DtCU
        {
            get { return dtCU; }
            // Assigning a table sets the Tag and text directly and does not raise CenUrovenChange.
            set
            {
                dtCU = value;
                // A null or empty table clears the choice; otherwise the first row becomes the
                // current level.
                if (dtCU != null && dtCU.Rows.Count > 0)
                {
                    lookTextBox1.likeTextBox.Tag = dtCU.Rows[0];
                    // The table must have a "nazev" column, or the DataRow indexer throws.
                    lookTextBox1.likeTextBox.Text = dtCU.Rows[0]["nazev"].ToString();
                }
                else
                {
                    lookTextBox1.likeTextBox.Tag = null;
                    lookTextBox1.likeTextBox.Text = string.Empty;
                }
            }


        }

        public dzPrebirani()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer's component container, then lets the base class dispose the rest.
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

        #region Component Designer generated code
        /// <summary>
        /// Layout, texts, help and tooltips come from the control's resources. The wiring also
        /// hooks up the three-dot button and EnabledChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dzPrebirani));
            this.asPanelCenoveUrovne = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.lookTextBox1 = new QuareNia.SdileneCtrls.TextBoxs.LookTextBox();
            this.asPanelDotahDataDoRoz = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this._chbRozpad = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this._chbUdajeDZ = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelCenoveUrovne.SuspendLayout();
            this.asPanelDotahDataDoRoz.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // asPanelCenoveUrovne
            // 
            this.asPanelCenoveUrovne.BackColor = System.Drawing.Color.White;
            this.asPanelCenoveUrovne.Controls.Add(this.lookTextBox1);
            resources.ApplyResources(this.asPanelCenoveUrovne, "asPanelCenoveUrovne");
            this.asPanelCenoveUrovne.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelCenoveUrovne.HeaderHeight = 24;
            this.asPanelCenoveUrovne.HomeLocation = new System.Drawing.Point(231, 0);
            this.asPanelCenoveUrovne.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.asPanelCenoveUrovne.Name = "asPanelCenoveUrovne";
            this.helpProvider.SetShowHelp(this.asPanelCenoveUrovne, ((bool)(resources.GetObject("asPanelCenoveUrovne.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelCenoveUrovne, resources.GetString("asPanelCenoveUrovne.ToolTipTitle"));
            // 
            // lookTextBox1
            // 
            this.lookTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.lookTextBox1, "lookTextBox1");
            this.lookTextBox1.Name = "lookTextBox1";
            this.helpProvider.SetShowHelp(this.lookTextBox1, ((bool)(resources.GetObject("lookTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lookTextBox1, resources.GetString("lookTextBox1.ToolTipTitle"));
            this.lookTextBox1.OnThreeDotButtonClick += new QuareNia.SdileneCtrls.TextBoxs.LookTextBox.ThreeDotButtonClick(this.lookTextBox1_OnThreeDotButtonClick);
            // 
            // asPanelDotahDataDoRoz
            // 
            this.asPanelDotahDataDoRoz.BackColor = System.Drawing.Color.White;
            this.asPanelDotahDataDoRoz.Controls.Add(this._chbRozpad);
            this.asPanelDotahDataDoRoz.Controls.Add(this._chbUdajeDZ);
            resources.ApplyResources(this.asPanelDotahDataDoRoz, "asPanelDotahDataDoRoz");
            this.asPanelDotahDataDoRoz.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelDotahDataDoRoz.HeaderHeight = 24;
            this.asPanelDotahDataDoRoz.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelDotahDataDoRoz.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.asPanelDotahDataDoRoz.Name = "asPanelDotahDataDoRoz";
            this.helpProvider.SetShowHelp(this.asPanelDotahDataDoRoz, ((bool)(resources.GetObject("asPanelDotahDataDoRoz.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelDotahDataDoRoz, resources.GetString("asPanelDotahDataDoRoz.ToolTipTitle"));
            // 
            // _chbRozpad
            // 
            resources.ApplyResources(this._chbRozpad, "_chbRozpad");
            this._chbRozpad.Name = "_chbRozpad";
            this.helpProvider.SetShowHelp(this._chbRozpad, ((bool)(resources.GetObject("_chbRozpad.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this._chbRozpad, resources.GetString("_chbRozpad.ToolTipTitle"));
            // 
            // _chbUdajeDZ
            // 
            resources.ApplyResources(this._chbUdajeDZ, "_chbUdajeDZ");
            this._chbUdajeDZ.Name = "_chbUdajeDZ";
            this.helpProvider.SetShowHelp(this._chbUdajeDZ, ((bool)(resources.GetObject("_chbUdajeDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this._chbUdajeDZ, resources.GetString("_chbUdajeDZ.ToolTipTitle"));
            // 
            // dzPrebirani
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.asPanelCenoveUrovne);
            this.Controls.Add(this.asPanelDotahDataDoRoz);
            this.Name = "dzPrebirani";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.EnabledChanged += new System.EventHandler(this.dzPrebirani_EnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelCenoveUrovne.ResumeLayout(false);
            this.asPanelDotahDataDoRoz.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region delegáty událostí

        /// <summary>
        /// Handlers get the newly chosen row and may set Cancel.
        /// </summary>
        public delegate void dCenUrovenChange(object sender, DataRow row, System.ComponentModel.CancelEventArgs e);
        /// <summary>
        /// Raised only by the picker, never by the DtCU or SelectedRow setters.
        /// </summary>
        public event dCenUrovenChange CenUrovenChange;

        #endregion

        public DataRow SelectedRow
        {
            get
            {
                // Returns null when the Tag holds something other than a DataRow.
                if (lookTextBox1.likeTextBox.Tag != null)
                    return lookTextBox1.likeTextBox.Tag as DataRow;
                return null;
            }
            set
            {
                // The setter does not raise CenUrovenChange either. A row without a "nazev" column
                // throws on the next line.
                lookTextBox1.likeTextBox.Tag = value;
                if (value != null)
                    lookTextBox1.likeTextBox.Text = value["nazev"].ToString();
                else
                    lookTextBox1.likeTextBox.Text = string.Empty;
            }
        }

        private void dzPrebirani_EnabledChanged(object sender, EventArgs e)
        {
            // The check boxes follow the control's Enabled state whenever it changes.
            _chbRozpad.Enabled = Enabled;
            _chbUdajeDZ.Enabled = Enabled;
        }

        private void lookTextBox1_OnThreeDotButtonClick(object sender)
        {
            // Throws if DtCU has not been assigned, since dtCU is used without a null check.
            DataTable dt = dtCU.Clone();
            // Only levels with both "oc" and "nc" set are offered; the picker works on a clone
            // holding just those rows, so dtCU itself is never changed.
            DataRow[] rows = dtCU.Select("oc is not null and nc is not null");
            // With no qualifying level the dialog is not shown at all, and the current choice
            // stays.
            if (rows != null && rows.Length > 0)
            {
                foreach (DataRow row in rows)
                {
                    // Clone copied only the schema, so each qualifying row's values are copied
                    // into the picker table in their original order.
                    dt.Rows.Add(row.ItemArray);
                }

                frmDBGrid.GridParam[] gridParams = new frmDBGrid.GridParam[dt.Columns.Count];
                for (int i = 0; i < gridParams.Length; i++)
                {
                    gridParams[i].caption = dt.Columns[i].ColumnName;
                    // Only the first three columns are shown in the grid; the rest stay hidden but
                    // remain in the returned row.
                    gridParams[i].visible = i < 3;
                    gridParams[i].width = 100;
                }
                // The dialog is disposed when the block ends, whatever the user picked.
                using (frmDBGrid f = new frmDBGrid(dt, gridParams, "kod"))
                {
                    f.Text = StringResource.LoadString("strVyberCenUrovne");
                    // Any result other than OK leaves the current choice unchanged.
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // A picked row whose NC and OC are both DBNull leaves the current choice
                        // unchanged.
                        if (f.SelectedRow["NC"] == System.DBNull.Value && f.SelectedRow["OC"] == System.DBNull.Value)
                        {
                            return;
                        }
                        // The text is taken from column 0 here, while DtCU and SelectedRow use
                        // "nazev", so the column order of the table matters.
                        string oldText = lookTextBox1.likeTextBox.Text;
                        object oldTag = lookTextBox1.likeTextBox.Tag;
                        lookTextBox1.likeTextBox.Text = f.SelectedRow[0].ToString();
                        // The stored row belongs to the cloned picker table, not to dtCU.
                        // SelectedRow therefore returns a copy, and edits to it do not reach DtCU.
                        lookTextBox1.likeTextBox.Tag = f.SelectedRow;
                        // The choice is already applied before the event is raised; setting
                        // Cancel restores the earlier level.
                        if (CenUrovenChange != null)
                        {
                            // Cancel starts false, so the change stands unless a handler sets it.
                            System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs(false);
                            // Each handler sees the same CancelEventArgs, so any one of them
                            // setting Cancel undoes the change.
                            CenUrovenChange(this, f.SelectedRow, ce);
                            if (ce.Cancel)
                            {
                                lookTextBox1.likeTextBox.Text = oldText;
                                lookTextBox1.likeTextBox.Tag = oldTag;
                                return;
                            }
                        }
                    }
                }
            }
        }

    }
}
