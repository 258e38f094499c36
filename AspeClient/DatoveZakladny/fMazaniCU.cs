/*
 * Shows a caller's DataTable in a grid with an added checkbox column so the user can tick rows,
 * then confirms the choice against the value cu. Init prepares the bound table, btnOK_Click closes
 * with OK only after a Yes, and VratVyber then reads the ticked rows' k_dz keys from that same
 * table.
 */
using System;
using System.Windows.Forms;
using AspeClient.Tools;
using System.Data;
using C1.Win.C1TrueDBGrid;
using AspeClient.modulCiselniky;
using System.Drawing;
using C1.Win.C1FlexGrid;

namespace AspeClient.DatoveZakladny
{
    public class fMazaniCU : AspeBaseForm
    {
        private String cu;

        private System.ComponentModel.IContainer components;
        private C1.Win.C1FlexGrid.C1FlexGrid flex;
        private Button btnOK;
        private Button btnCancel;

        public fMazaniCU(DataTable dt, String cu)
        {
            InitializeComponent();
            Init(dt);
            this.cu = cu;
            base.AutoSavePos = false;
        }

        public void Init(DataTable dt)
        {
            // Adds the column to the caller's own table, so it must not already have a "vyber"
            // column; the new column lands last, and SetOrdinal moves it one place left, e.g. from
            // index 4 to 3 in a four-column table.
            DataColumn cl = dt.Columns.Add("vyber", typeof(bool));
            cl.SetOrdinal(cl.Ordinal - 1);
            // New column values start as DBNull, so each row is set unticked.
            foreach (DataRow row in dt.Rows) row["vyber"] = false;

            flex.DataSource = dt;
            flex.Cols[0].Width = 20;
            flex.Cols["kod"].Visible = false;
            flex.Cols["k_cu"].Visible = false;
            flex.Cols["k_dz"].Visible = false;
            flex.Cols["popis"].Caption = StringResource.GetString("strDataBases");
            flex.Cols["popis"].Width = 198;
            flex.Cols["vyber"].Caption = StringResource.GetString("strVyber");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)flex.DataSource;
            // With nothing ticked the dialog closes as Cancel without asking.
            if (dt.Select("vyber = true").Length == 0)
            {
                base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
            // Answering No leaves DialogResult unset, so the dialog stays open.
            if (MessageBox.Show(String.Format(StringResource.GetString("strMazaniCUzDZ"), cu), "",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                base.DialogResult = System.Windows.Forms.DialogResult.OK;
            return;
        }

        public int[] VratVyber()
        {
            DataTable dt = (DataTable)flex.DataSource;
            DataRow[] rows = dt.Select("vyber = true");
            if (rows.Length != 0)
            {
                int[] vyber = new int[rows.Length];
                // Each ticked k_dz must hold a boxed int for this cast.
                for (int i = 0; i < rows.Length; i++) vyber[i] = (int)rows[i]["k_dz"];
                return vyber;
            }
            // Null, not an empty array, means nothing was ticked.
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMazaniCU));
            this.flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flex)).BeginInit();
            this.SuspendLayout();
            // 
            // flex
            // 
            this.flex.BackColor = SystemColors.Window;
            resources.ApplyResources(this.flex, "flex");
            this.flex.Name = "flex";
            this.flex.SelectionMode = SelectionModeEnum.Row;
            this.flex.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.flex, (bool)resources.GetObject("flex.ShowHelp"));
            this.flex.Styles = new CellStyleCollection(resources.GetString("flex.Styles"));
            this.toolTip.SetToolTipTitle(this.flex, resources.GetString("flex.ToolTipTitle"));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.toolTip.SetToolTipTitle(this.btnCancel, resources.GetString("btnCancel.ToolTipTitle"));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // fMazaniCU
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.flex);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "fMazaniCU";
            this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flex)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
