namespace AspeClient.SdileneCtrls.MR.vv
{
    partial class frmSkupinyZBVPolozky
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.bPridatPol = new System.Windows.Forms.Button();
            this.lZbyvajiciMnozstvi = new System.Windows.Forms.Label();
            this.bStorno = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // bPridatPol
            // 
            this.bPridatPol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bPridatPol.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bPridatPol.Location = new System.Drawing.Point(12, 149);
            this.bPridatPol.Name = "bPridatPol";
            this.helpProvider.SetShowHelp(this.bPridatPol, true);
            this.bPridatPol.Size = new System.Drawing.Size(107, 23);
            this.bPridatPol.TabIndex = 13;
            this.bPridatPol.Text = "Přidat položky";
            this.toolTip.SetToolTipTitle(this.bPridatPol, "");
            this.bPridatPol.UseVisualStyleBackColor = true;
            this.bPridatPol.Click += new System.EventHandler(this.bPridatPol_Click);
            // 
            // lZbyvajiciMnozstvi
            // 
            this.lZbyvajiciMnozstvi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lZbyvajiciMnozstvi.AutoSize = true;
            this.lZbyvajiciMnozstvi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lZbyvajiciMnozstvi.Location = new System.Drawing.Point(605, 145);
            this.lZbyvajiciMnozstvi.Name = "lZbyvajiciMnozstvi";
            this.helpProvider.SetShowHelp(this.lZbyvajiciMnozstvi, true);
            this.lZbyvajiciMnozstvi.Size = new System.Drawing.Size(167, 13);
            this.lZbyvajiciMnozstvi.TabIndex = 12;
            this.lZbyvajiciMnozstvi.Text = "Zbývající množství k zatřídění: 0";
            this.toolTip.SetToolTipTitle(this.lZbyvajiciMnozstvi, "");
            // 
            // bStorno
            // 
            this.bStorno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bStorno.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bStorno.Location = new System.Drawing.Point(689, 161);
            this.bStorno.Name = "bStorno";
            this.helpProvider.SetShowHelp(this.bStorno, true);
            this.bStorno.Size = new System.Drawing.Size(75, 23);
            this.bStorno.TabIndex = 11;
            this.bStorno.Text = "Storno";
            this.toolTip.SetToolTipTitle(this.bStorno, "");
            this.bStorno.UseVisualStyleBackColor = true;
            this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bOK.Location = new System.Drawing.Point(608, 161);
            this.bOK.Name = "bOK";
            this.helpProvider.SetShowHelp(this.bOK, true);
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 10;
            this.bOK.Text = "OK";
            this.toolTip.SetToolTipTitle(this.bOK, "");
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 13);
            this.dataGridView1.Name = "dataGridView1";
            this.helpProvider.SetShowHelp(this.dataGridView1, true);
            this.dataGridView1.Size = new System.Drawing.Size(776, 129);
            this.dataGridView1.TabIndex = 9;
            this.toolTip.SetToolTipTitle(this.dataGridView1, "");
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // frmSkupinyZBVPolozky
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 196);
            this.Controls.Add(this.bPridatPol);
            this.Controls.Add(this.lZbyvajiciMnozstvi);
            this.Controls.Add(this.bStorno);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.dataGridView1);
            this.Name = "frmSkupinyZBVPolozky";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Skupiny položky ZBV";
            this.toolTip.SetToolTipTitle(this, "");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSkupinyZBVPolozky_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bPridatPol;
        private System.Windows.Forms.Label lZbyvajiciMnozstvi;
        private System.Windows.Forms.Button bStorno;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.DataGridView dataGridView1;
    }
}
