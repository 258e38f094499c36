namespace AspeClient.SdileneCtrls.MR.vv
{
    partial class frmKategPolPolozky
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKategPolPolozky));
            this.lZbyvajiciMnozstvi = new System.Windows.Forms.Label();
            this.bStorno = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.bPridatPol = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // lZbyvajiciMnozstvi
            // 
            resources.ApplyResources(this.lZbyvajiciMnozstvi, "lZbyvajiciMnozstvi");
            this.lZbyvajiciMnozstvi.Name = "lZbyvajiciMnozstvi";
            this.toolTip.SetToolTipTitle(this.lZbyvajiciMnozstvi, resources.GetString("lZbyvajiciMnozstvi.ToolTipTitle"));
            // 
            // bStorno
            // 
            resources.ApplyResources(this.bStorno, "bStorno");
            this.bStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bStorno.Name = "bStorno";
            this.toolTip.SetToolTipTitle(this.bStorno, resources.GetString("bStorno.ToolTipTitle"));
            this.bStorno.UseVisualStyleBackColor = true;
            this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
            // 
            // bOK
            // 
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Name = "bOK";
            this.toolTip.SetToolTipTitle(this.bOK, resources.GetString("bOK.ToolTipTitle"));
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Name = "dataGridView1";
            this.toolTip.SetToolTipTitle(this.dataGridView1, resources.GetString("dataGridView1.ToolTipTitle"));
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // bPridatPol
            // 
            resources.ApplyResources(this.bPridatPol, "bPridatPol");
            this.bPridatPol.Name = "bPridatPol";
            this.toolTip.SetToolTipTitle(this.bPridatPol, resources.GetString("bPridatPol.ToolTipTitle"));
            this.bPridatPol.UseVisualStyleBackColor = true;
            this.bPridatPol.Click += new System.EventHandler(this.bPridatPol_Click);
            // 
            // frmKategPolPolozky
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bPridatPol);
            this.Controls.Add(this.lZbyvajiciMnozstvi);
            this.Controls.Add(this.bStorno);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.dataGridView1);
            this.Name = "frmKategPolPolozky";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmKategPolPolozky_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lZbyvajiciMnozstvi;
        private System.Windows.Forms.Button bStorno;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button bPridatPol;
    }
}
