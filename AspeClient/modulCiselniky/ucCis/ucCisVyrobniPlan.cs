/*
 * Edits one curve record of the code list with its name, its symbol, two default flags and a chart
 * of points. ZobrazVetu loads the record and its points through modulCiselnik and fills the fields
 * and the chart while m_bEditChanging holds off the change handlers. After that, edits in the text
 * boxes, the check boxes or the chart set m_bChanged. UpdateVety writes the row, replaces the
 * points and sets the default flags. NovaVeta stores a placeholder row at once, and
 * ResetPriznakuModifikovano deletes it if the edit is dropped. SmazVetu removes the points first
 * and then the curve row.
 */
namespace AspeClient.modulCiselniky.ucCis
{
    using AspeClient.SdileneCtrls.TextBoxs;
    using AspeServer;
    using AspeServer.Interface;
    using AspeShared;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Uses m_VetaDS, m_KodVety, modulCiselnik, ReadOnly and the error, help and tooltip providers
    /// from ucCisBase, and casts modulCiselnik to ImodulCiselnikVyrobniPlan for the curve-specific
    /// calls.
    /// </summary>
    public class ucCisVyrobniPlan : ucCisBase
    {
        private IContainer components;
        private Label SymbolLabel;
        private Label CurveNameLabel;
        private AspeTextBox CurveNameTextBox;
        private AspeTextBox SymbolTextBox;
        private AspeCheckBox checkBoxDefCurve;
        private AspeCheckBox checkBoxDefCurveSubd;
        private CurvesControl CurvesCtrl;
        /// <summary>
        /// Filled as out parameters by VratVetuEx in ZobrazVetu and refreshed from the check boxes
        /// after each save in UpdateVety.
        /// </summary>
        private bool defaultCurve;
        private bool defaultCurveSub;
        /// <summary>
        /// True only while ZobrazVetu writes loaded values into the controls.
        /// </summary>
        private bool m_bEditChanging;
        /// <summary>
        /// Set by NovaVeta and cleared once ResetPriznakuModifikovano has deleted the unsaved row.
        /// </summary>
        private bool m_bNew;
        /// <summary>
        /// Public dirty flag that callers can read. Any edit handler sets it, and loading, saving
        /// or resetting clears it.
        /// </summary>
        public bool m_bChanged;

        public bool DefaultCurve
        {
            get
            {
                // True when this curve is the default curve, the default subcontract curve, or
                // both.
                return (defaultCurve || defaultCurveSub);
            }
        }

        /// <summary>
        /// m_VetaDS starts as null and gets a dataset only when ZobrazVetu runs.
        /// </summary>
        public ucCisVyrobniPlan()
        {
            m_VetaDS = null;
            InitializeComponent();
            // The chart is built only outside the designer, so at design time CurvesCtrl stays
            // null.
            if (GetService(typeof(IDesignerHost)) == null)
            {
                InitCurvesCtrl();
            }
        }

        /// <summary>
        /// Both default check boxes are wired to this one handler.
        /// </summary>
        private void checkBoxDefCurve_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_bEditChanging)
            {
                m_bChanged = true;
            }
        }

        private void CurveNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!m_bEditChanging)
            {
                m_bChanged = true;
            }
        }

        /// <summary>
        /// The chart is added after InitializeComponent has added the other controls, and its
        /// CurveChanged event feeds OnCurveChanged.
        /// </summary>
        private void InitCurvesCtrl()
        {
            CurvesCtrl = new CurvesControl();
            Controls.Add(CurvesCtrl);
            CurvesCtrl.CurveChanged += new CurveChangedEventHandler(this.OnCurveChanged);
            CurvesCtrl.Ciselnik = true;
        }

        /// <summary>
        /// Applies the localized resources to each control and wires the change handlers together
        /// with the Load and SizeChanged events.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ucCisVyrobniPlan));
            this.SymbolLabel = new Label();
            this.CurveNameLabel = new Label();
            this.CurveNameTextBox = new AspeTextBox();
            this.SymbolTextBox = new AspeTextBox();
            this.checkBoxDefCurve = new AspeCheckBox();
            this.checkBoxDefCurveSubd = new AspeCheckBox();
            ((ISupportInitialize) this.errorProvider).BeginInit();
            base.SuspendLayout();
            manager.ApplyResources(this.errorProvider, "errorProvider");
            manager.ApplyResources(this.helpProvider, "helpProvider");
            manager.ApplyResources(this.SymbolLabel, "SymbolLabel");
            this.errorProvider.SetError(this.SymbolLabel, manager.GetString("SymbolLabel.Error"));
            this.helpProvider.SetHelpKeyword(this.SymbolLabel, manager.GetString("SymbolLabel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.SymbolLabel, (HelpNavigator) manager.GetObject("SymbolLabel.HelpNavigator"));
            this.helpProvider.SetHelpString(this.SymbolLabel, manager.GetString("SymbolLabel.HelpString"));
            this.errorProvider.SetIconAlignment(this.SymbolLabel, (ErrorIconAlignment) manager.GetObject("SymbolLabel.IconAlignment"));
            this.errorProvider.SetIconPadding(this.SymbolLabel, (int) manager.GetObject("SymbolLabel.IconPadding"));
            this.SymbolLabel.Name = "SymbolLabel";
            this.helpProvider.SetShowHelp(this.SymbolLabel, (bool) manager.GetObject("SymbolLabel.ShowHelp"));
            this.toolTip.SetToolTip(this.SymbolLabel, manager.GetString("SymbolLabel.ToolTip"));
            this.toolTip1.SetToolTip(this.SymbolLabel, manager.GetString("SymbolLabel.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.SymbolLabel, manager.GetString("SymbolLabel.ToolTipTitle"));
            manager.ApplyResources(this.CurveNameLabel, "CurveNameLabel");
            this.errorProvider.SetError(this.CurveNameLabel, manager.GetString("CurveNameLabel.Error"));
            this.helpProvider.SetHelpKeyword(this.CurveNameLabel, manager.GetString("CurveNameLabel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.CurveNameLabel, (HelpNavigator) manager.GetObject("CurveNameLabel.HelpNavigator"));
            this.helpProvider.SetHelpString(this.CurveNameLabel, manager.GetString("CurveNameLabel.HelpString"));
            this.errorProvider.SetIconAlignment(this.CurveNameLabel, (ErrorIconAlignment) manager.GetObject("CurveNameLabel.IconAlignment"));
            this.errorProvider.SetIconPadding(this.CurveNameLabel, (int) manager.GetObject("CurveNameLabel.IconPadding"));
            this.CurveNameLabel.Name = "CurveNameLabel";
            this.helpProvider.SetShowHelp(this.CurveNameLabel, (bool) manager.GetObject("CurveNameLabel.ShowHelp"));
            this.toolTip.SetToolTip(this.CurveNameLabel, manager.GetString("CurveNameLabel.ToolTip"));
            this.toolTip1.SetToolTip(this.CurveNameLabel, manager.GetString("CurveNameLabel.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.CurveNameLabel, manager.GetString("CurveNameLabel.ToolTipTitle"));
            manager.ApplyResources(this.CurveNameTextBox, "CurveNameTextBox");
            this.CurveNameTextBox.BackColor = Color.FromArgb(204, 204, 204);
            this.CurveNameTextBox.BorderColor = Color.FromArgb(204, 204, 204);
            this.CurveNameTextBox.CharacterCasing = CharacterCasing.Normal;
            this.CurveNameTextBox.EmptyORFull = true;
            this.errorProvider.SetError(this.CurveNameTextBox, manager.GetString("CurveNameTextBox.Error"));
            this.CurveNameTextBox.ForeColor = SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.CurveNameTextBox, manager.GetString("CurveNameTextBox.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.CurveNameTextBox, (HelpNavigator) manager.GetObject("CurveNameTextBox.HelpNavigator"));
            this.helpProvider.SetHelpString(this.CurveNameTextBox, manager.GetString("CurveNameTextBox.HelpString"));
            this.errorProvider.SetIconAlignment(this.CurveNameTextBox, (ErrorIconAlignment) manager.GetObject("CurveNameTextBox.IconAlignment"));
            this.errorProvider.SetIconPadding(this.CurveNameTextBox, (int) manager.GetObject("CurveNameTextBox.IconPadding"));
            this.CurveNameTextBox.MaxLength = 0x7fff;
            this.CurveNameTextBox.Multiline = false;
            this.CurveNameTextBox.Name = "CurveNameTextBox";
            this.CurveNameTextBox.PasswordChar = '\0';
            this.CurveNameTextBox.ReadOnly = false;
            this.CurveNameTextBox.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.CurveNameTextBox, (bool) manager.GetObject("CurveNameTextBox.ShowHelp"));
            this.CurveNameTextBox.TextAlign = HorizontalAlignment.Left;
            this.CurveNameTextBox.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTip(this.CurveNameTextBox, manager.GetString("CurveNameTextBox.ToolTip"));
            this.toolTip1.SetToolTip(this.CurveNameTextBox, manager.GetString("CurveNameTextBox.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.CurveNameTextBox, manager.GetString("CurveNameTextBox.ToolTipTitle"));
            this.CurveNameTextBox.TextChanged += new EventHandler(this.CurveNameTextBox_TextChanged);
            manager.ApplyResources(this.SymbolTextBox, "SymbolTextBox");
            this.SymbolTextBox.BackColor = Color.FromArgb(204, 204, 204);
            this.SymbolTextBox.BorderColor = Color.FromArgb(204, 204, 204);
            this.SymbolTextBox.CharacterCasing = CharacterCasing.Normal;
            this.SymbolTextBox.EmptyORFull = true;
            this.errorProvider.SetError(this.SymbolTextBox, manager.GetString("SymbolTextBox.Error"));
            this.SymbolTextBox.ForeColor = SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.SymbolTextBox, manager.GetString("SymbolTextBox.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.SymbolTextBox, (HelpNavigator) manager.GetObject("SymbolTextBox.HelpNavigator"));
            this.helpProvider.SetHelpString(this.SymbolTextBox, manager.GetString("SymbolTextBox.HelpString"));
            this.errorProvider.SetIconAlignment(this.SymbolTextBox, (ErrorIconAlignment) manager.GetObject("SymbolTextBox.IconAlignment"));
            this.errorProvider.SetIconPadding(this.SymbolTextBox, (int) manager.GetObject("SymbolTextBox.IconPadding"));
            this.SymbolTextBox.MaxLength = 0x7fff;
            this.SymbolTextBox.Multiline = false;
            this.SymbolTextBox.Name = "SymbolTextBox";
            this.SymbolTextBox.PasswordChar = '\0';
            this.SymbolTextBox.ReadOnly = false;
            this.SymbolTextBox.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.SymbolTextBox, (bool) manager.GetObject("SymbolTextBox.ShowHelp"));
            this.SymbolTextBox.TextAlign = HorizontalAlignment.Left;
            this.SymbolTextBox.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTip(this.SymbolTextBox, manager.GetString("SymbolTextBox.ToolTip"));
            this.toolTip1.SetToolTip(this.SymbolTextBox, manager.GetString("SymbolTextBox.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.SymbolTextBox, manager.GetString("SymbolTextBox.ToolTipTitle"));
            this.SymbolTextBox.TextChanged += new EventHandler(this.SymbolTextBox_TextChanged);
            manager.ApplyResources(this.checkBoxDefCurve, "checkBoxDefCurve");
            this.errorProvider.SetError(this.checkBoxDefCurve, manager.GetString("checkBoxDefCurve.Error"));
            this.helpProvider.SetHelpKeyword(this.checkBoxDefCurve, manager.GetString("checkBoxDefCurve.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.checkBoxDefCurve, (HelpNavigator) manager.GetObject("checkBoxDefCurve.HelpNavigator"));
            this.helpProvider.SetHelpString(this.checkBoxDefCurve, manager.GetString("checkBoxDefCurve.HelpString"));
            this.errorProvider.SetIconAlignment(this.checkBoxDefCurve, (ErrorIconAlignment) manager.GetObject("checkBoxDefCurve.IconAlignment"));
            this.errorProvider.SetIconPadding(this.checkBoxDefCurve, (int) manager.GetObject("checkBoxDefCurve.IconPadding"));
            this.checkBoxDefCurve.Name = "checkBoxDefCurve";
            this.helpProvider.SetShowHelp(this.checkBoxDefCurve, (bool) manager.GetObject("checkBoxDefCurve.ShowHelp"));
            this.toolTip1.SetToolTip(this.checkBoxDefCurve, manager.GetString("checkBoxDefCurve.ToolTip"));
            this.toolTip.SetToolTip(this.checkBoxDefCurve, manager.GetString("checkBoxDefCurve.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.checkBoxDefCurve, manager.GetString("checkBoxDefCurve.ToolTipTitle"));
            this.checkBoxDefCurve.CheckedChanged += new EventHandler(this.checkBoxDefCurve_CheckedChanged);
            manager.ApplyResources(this.checkBoxDefCurveSubd, "checkBoxDefCurveSubd");
            this.errorProvider.SetError(this.checkBoxDefCurveSubd, manager.GetString("checkBoxDefCurveSubd.Error"));
            this.helpProvider.SetHelpKeyword(this.checkBoxDefCurveSubd, manager.GetString("checkBoxDefCurveSubd.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.checkBoxDefCurveSubd, (HelpNavigator) manager.GetObject("checkBoxDefCurveSubd.HelpNavigator"));
            this.helpProvider.SetHelpString(this.checkBoxDefCurveSubd, manager.GetString("checkBoxDefCurveSubd.HelpString"));
            this.errorProvider.SetIconAlignment(this.checkBoxDefCurveSubd, (ErrorIconAlignment) manager.GetObject("checkBoxDefCurveSubd.IconAlignment"));
            this.errorProvider.SetIconPadding(this.checkBoxDefCurveSubd, (int) manager.GetObject("checkBoxDefCurveSubd.IconPadding"));
            this.checkBoxDefCurveSubd.Name = "checkBoxDefCurveSubd";
            this.helpProvider.SetShowHelp(this.checkBoxDefCurveSubd, (bool) manager.GetObject("checkBoxDefCurveSubd.ShowHelp"));
            this.toolTip1.SetToolTip(this.checkBoxDefCurveSubd, manager.GetString("checkBoxDefCurveSubd.ToolTip"));
            this.toolTip.SetToolTip(this.checkBoxDefCurveSubd, manager.GetString("checkBoxDefCurveSubd.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.checkBoxDefCurveSubd, manager.GetString("checkBoxDefCurveSubd.ToolTipTitle"));
            this.checkBoxDefCurveSubd.CheckedChanged += new EventHandler(this.checkBoxDefCurve_CheckedChanged);
            manager.ApplyResources(this, "$this");
            base.Controls.Add(this.checkBoxDefCurveSubd);
            base.Controls.Add(this.checkBoxDefCurve);
            base.Controls.Add(this.SymbolLabel);
            base.Controls.Add(this.CurveNameLabel);
            base.Controls.Add(this.CurveNameTextBox);
            base.Controls.Add(this.SymbolTextBox);
            this.errorProvider.SetError(this, manager.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, manager.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, (HelpNavigator) manager.GetObject("$this.HelpNavigator"));
            this.helpProvider.SetHelpString(this, manager.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, (ErrorIconAlignment) manager.GetObject("$this.IconAlignment"));
            this.errorProvider.SetIconPadding(this, (int) manager.GetObject("$this.IconPadding"));
            base.Name = "ucCisVyrobniPlan";
            this.helpProvider.SetShowHelp(this, (bool) manager.GetObject("$this.ShowHelp"));
            this.toolTip.SetToolTip(this, manager.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, manager.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, manager.GetString("$this.ToolTipTitle"));
            this.Load += new EventHandler(this.ucCisVyrobniPlan_Load);
            this.SizeChanged += new EventHandler(this.ucCisVyrobniPlan_SizeChanged);
            ((ISupportInitialize) this.errorProvider).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Makes the chart the first tab stop and gives it focus on load. Like the SizeChanged
        /// handler, this relies on CurvesCtrl having been created by the constructor.
        /// </summary>
        private void ucCisVyrobniPlan_Load(object sender, EventArgs e)
        {
            this.CurvesCtrl.TabIndex = 0;
            this.CurvesCtrl.Focus();
            this.CurvesCtrl.StartPig();
        }

        /// <summary>
        /// For example, a control 400 pixels tall gets a chart at Top 50 that is 350 pixels high
        /// and as wide as the control.
        /// </summary>
        private void ucCisVyrobniPlan_SizeChanged(object sender, EventArgs e)
        {
            this.CurvesCtrl.Left = 0;
            // The chart fills everything below a 50-pixel strip reserved for the name, symbol and
            // default check boxes.
            this.CurvesCtrl.Top = 50;
            this.CurvesCtrl.Height = base.Height - 50;
            this.CurvesCtrl.Width = base.Width;
        }

        /// <summary>
        /// Table 0 of m_VetaDS is used right away, so a dataset must already be loaded. The
        /// ZobrazVetu call at the end reloads the row from the server and clears m_bChanged.
        /// </summary>
        public override void NovaVeta()
        {
            this.m_bNew = true;
            this.CurveNameTextBox.Text = "noname";
            // The new row is created with code 0, the name and an empty symbol. The server assigns
            // the real code in ZalozNovouVetu.
            if (this.m_VetaDS.Tables[0].Rows.Count == 0)
            {
                this.m_VetaDS.Tables[0].Rows.Add(new object[] { 0, this.CurveNameTextBox.Text, "" });
            }
            else
            {
                this.m_VetaDS.Tables[0].Rows[0]["nazev"] = this.CurveNameTextBox.Text;
                this.m_VetaDS.Tables[0].Rows[0]["znacka"] = "";
            }
            // The record is stored immediately so it has a code for the points.
            // ResetPriznakuModifikovano removes it again if the edit is abandoned.
            this.m_KodVety = this.modulCiselnik.ZalozNovouVetu(this.m_VetaDS);
            this.ZobrazVetu(this.m_KodVety, false);
        }

        /// <summary>
        /// The curve index is ignored, so any chart change marks the record as dirty.
        /// </summary>
        private void OnCurveChanged(object sender, int iCurve)
        {
            this.m_bChanged = true;
        }

        /// <summary>
        /// Calls the base reset first, then does the curve-specific cleanup.
        /// </summary>
        public override void ResetPriznakuModifikovano()
        {
            base.ResetPriznakuModifikovano();
            if (this.m_bNew)
            {
                // A record created by NovaVeta and never saved is deleted here, so discarding a
                // new curve leaves no empty row behind.
                this.modulCiselnik.SmazVety("c_vp_krivky", "kod = " + this.m_KodVety.ToString());
                this.m_bNew = false;
            }
            this.m_bChanged = false;
        }

        public override void SmazVetu()
        {
            // The points are deleted before the curve row that they reference by k_krivka.
            this.modulCiselnik.SmazVety("c_vp_popis_krivek", "k_krivka = " + this.m_KodVety.ToString());
            this.modulCiselnik.SmazVety("c_vp_krivky", "kod = " + this.m_KodVety.ToString());
        }

        private void SymbolTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_bEditChanging)
            {
                this.m_bChanged = true;
            }
        }

        /// <summary>
        /// Runs in this order: save the row, delete the stored points, insert the chart points,
        /// then apply the default flags. For example, a chart with 3 points gives 3 rows, each with
        /// k_krivka set to m_KodVety, inserted in one ZalozNovouVetu call.
        /// </summary>
        public override void UpdateVety()
        {
            int num;
            this.m_VetaDS.Tables[0].Rows[0]["znacka"] = this.SymbolTextBox.Text;
            this.m_VetaDS.Tables[0].Rows[0]["nazev"] = this.CurveNameTextBox.Text;
            // The row is marked unchanged before it is passed to UpdateVety.
            this.m_VetaDS.AcceptChanges();
            this.modulCiselnik.UpdateVety(this.m_VetaDS);
            // Points are replaced as a whole: all stored points for this curve are deleted and the
            // chart's current points are reinserted. An empty chart therefore leaves the curve
            // with no points.
            this.modulCiselnik.SmazVety("c_vp_popis_krivek", "k_krivka = " + this.m_KodVety.ToString());
            // Curve 0 is the single curve that ZobrazVetu creates or refills.
            DataSet curvePoints = this.CurvesCtrl.GetCurvePoints(0);
            if (curvePoints.Tables[0].Rows.Count > 0)
            {
                for (num = 0; num < curvePoints.Tables[0].Rows.Count; num++)
                {
                    curvePoints.Tables[0].Rows[num]["k_krivka"] = this.m_KodVety;
                }
                // The chart's x/y columns are renamed back to the stored column names, which are
                // the reverse of the aliases used in ZobrazVetu.
                curvePoints.Tables[0].TableName = "c_vp_popis_krivek";
                curvePoints.Tables[0].Columns[0].ColumnName = "cas";
                curvePoints.Tables[0].Columns[1].ColumnName = "fakturovano";
                this.modulCiselnik.ZalozNovouVetu(curvePoints);
            }
            ((ImodulCiselnikVyrobniPlan) this.modulCiselnik).SetDefaultCurve(this.m_KodVety, this.checkBoxDefCurve.Checked, this.checkBoxDefCurveSubd.Checked);
            this.defaultCurve = this.checkBoxDefCurve.Checked;
            // Once a curve is the default, its box is disabled, so the flag cannot be cleared from
            // this screen.
            this.checkBoxDefCurve.Enabled = !this.checkBoxDefCurve.Checked;
            this.defaultCurveSub = this.checkBoxDefCurveSubd.Checked;
            this.checkBoxDefCurveSubd.Enabled = !this.checkBoxDefCurveSubd.Checked;
            this.m_bChanged = false;
        }

        /// <summary>
        /// The chart is enabled unless the control is read-only. Each default check box is editable
        /// only when its flag is not yet set and the control is not read-only.
        /// </summary>
        public override void ZobrazVetu(int Kod, bool nenacitej)
        {
            this.CurvesCtrl.Enabled = !base.ReadOnly;
            this.m_VetaDS = ((ImodulCiselnikVyrobniPlan) this.modulCiselnik).VratVetuEx(Kod, out this.defaultCurve, out this.defaultCurveSub);
            // A missing or empty record disables the whole control instead of showing stale
            // values.
            if (((this.m_VetaDS == null) || (this.m_VetaDS.Tables.Count == 0)) || (this.m_VetaDS.Tables[0].Rows.Count == 0))
            {
                base.Enabled = false;
            }
            else
            {
                base.Enabled = true;
                // This suppresses the TextChanged and CheckedChanged handlers, so loading values
                // does not mark the record as changed.
                this.m_bEditChanging = true;
                this.checkBoxDefCurve.Checked = this.defaultCurve;
                this.checkBoxDefCurve.Enabled = !this.defaultCurve && !base.ReadOnly;
                this.checkBoxDefCurveSubd.Checked = this.defaultCurveSub;
                this.checkBoxDefCurveSubd.Enabled = !this.defaultCurveSub && !base.ReadOnly;
                this.CurveNameTextBox.Text = this.m_VetaDS.Tables[0].Rows[0]["nazev"].ToString();
                this.SymbolTextBox.Text = this.m_VetaDS.Tables[0].Rows[0]["znacka"].ToString();
                this.m_bEditChanging = false;
                // Loads this record's points, with cas aliased to x and fakturovano to y so that
                // the chart can read them.
                DataSet ds = this.modulCiselnik.VratVlastnosti("c_vp_popis_krivek", new string[] { "cas as x", "fakturovano as y", "k_krivka as k_krivka" }, "k_krivka = " + Kod.ToString());
                // The first display creates chart curve 0. Later displays only replace its points,
                // so GetCurvePoints(0) always refers to this record.
                if (this.CurvesCtrl.GetCurveCount() == 0)
                {
                    this.CurvesCtrl.AddCurve(ds, 0xff0000, "", false);
                }
                else
                {
                    this.CurvesCtrl.SetCurvePoints(0, ds, false);
                }
                this.CurvesCtrl.Redraw();
                // This is reset after the chart reload, because loading points may raise
                // CurveChanged.
                this.m_bChanged = false;
            }
        }
    }
}
