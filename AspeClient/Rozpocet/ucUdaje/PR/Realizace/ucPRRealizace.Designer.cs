namespace AspeClient.Rozpocet.ucUdaje.PR.Realizace
{
    partial class ucPRRealizace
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPRRealizace));
            this.dataGridView1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowEditing = false;
            this.dataGridView1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.BackColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.Name = "dataGridView1";
            this.helpProvider.SetShowHelp(this.dataGridView1, ((bool)(resources.GetObject("dataGridView1.ShowHelp"))));
            this.dataGridView1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dataGridView1.Styles"));
            this.toolTip.SetToolTipTitle(this.dataGridView1, resources.GetString("dataGridView1.ToolTipTitle"));
            this.dataGridView1.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.dataGridView1_AfterDragColumn);
            this.dataGridView1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.dataGridView1_AfterResizeColumn);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            // 
            // ucPRRealizace
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "ucPRRealizace";
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private C1.Win.C1FlexGrid.C1FlexGrid dataGridView1;

    }
}
