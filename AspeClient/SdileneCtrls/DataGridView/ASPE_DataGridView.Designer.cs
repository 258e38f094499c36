namespace AspeClient.SdileneCtrls.DataGridView {
    partial class ASPE_DataGridView {
        /// <summary> 
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip contMenu;
        private System.Windows.Forms.ToolStripMenuItem mnVse;
        private System.Windows.Forms.ToolStripMenuItem mnNic;
        private System.Windows.Forms.ToolStripMenuItem mnInvert;

        /// <summary> 
        /// Metoda vyžadovaná pro podporu návrháře.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.contMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnVse = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNic = new System.Windows.Forms.ToolStripMenuItem();
            this.mnInvert = new System.Windows.Forms.ToolStripMenuItem();
            this.contMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // contMenu
            // 
            this.contMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnVse,
            this.mnNic,
            this.mnInvert});
            this.contMenu.Name = "contextMenuStrip1";
            this.contMenu.Size = new System.Drawing.Size(160, 70);
            this.contMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contMenu_ItemClicked);
            // 
            // mnVse
            // 
            this.mnVse.Name = "mnVse";
            this.mnVse.Size = new System.Drawing.Size(159, 22);
            this.mnVse.Text = "Vybrat vše";
            // 
            // mnNic
            // 
            this.mnNic.Name = "mnNic";
            this.mnNic.Size = new System.Drawing.Size(159, 22);
            this.mnNic.Text = "Odznačit vše";
            // 
            // mnInvert
            // 
            this.mnInvert.Name = "mnInvert";
            this.mnInvert.Size = new System.Drawing.Size(159, 22);
            this.mnInvert.Text = "Invertovat výběr";
            // 
            // ASPE_DataGridView
            // 
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.RowHeadersVisible = false;
            this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.contMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
