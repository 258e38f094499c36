namespace AspeClient
{
    partial class TELDARELStopOdeslaniSPP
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.asPanelSPP = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.lblRok = new System.Windows.Forms.Label();
            this.nudRok = new System.Windows.Forms.NumericUpDown();
            this.btnOdeslat = new System.Windows.Forms.Button();
            this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.btnZavrit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelSPP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // asPanelSPP
            // 
            this.asPanelSPP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.asPanelSPP.BackColor = System.Drawing.Color.White;
            this.asPanelSPP.Controls.Add(this.lblRok);
            this.asPanelSPP.Controls.Add(this.nudRok);
            this.asPanelSPP.Controls.Add(this.btnOdeslat);
            this.asPanelSPP.Controls.Add(this.c1TrueDBGrid1);
            this.asPanelSPP.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelSPP.HeaderHeight = 24;
            this.asPanelSPP.HeaderText = "Odeslání SPP";
            this.asPanelSPP.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelSPP.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.asPanelSPP.Location = new System.Drawing.Point(12, 12);
            this.asPanelSPP.Name = "asPanelSPP";
            this.asPanelSPP.Size = new System.Drawing.Size(560, 340);
            this.asPanelSPP.TabIndex = 0;
            // 
            // lblRok
            // 
            this.lblRok.AutoSize = true;
            this.lblRok.Location = new System.Drawing.Point(10, 36);
            this.lblRok.Name = "lblRok";
            this.lblRok.Text = "Rok:";
            // 
            // nudRok
            // 
            this.nudRok.Location = new System.Drawing.Point(50, 33);
            this.nudRok.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
            this.nudRok.Minimum = new decimal(new int[] { 1990, 0, 0, 0 });
            this.nudRok.Name = "nudRok";
            this.nudRok.Size = new System.Drawing.Size(70, 20);
            this.nudRok.TabIndex = 0;
            this.nudRok.Value = new decimal(new int[] { 1990, 0, 0, 0 });
            // 
            // btnOdeslat
            // 
            this.btnOdeslat.Location = new System.Drawing.Point(130, 31);
            this.btnOdeslat.Name = "btnOdeslat";
            this.btnOdeslat.Size = new System.Drawing.Size(100, 23);
            this.btnOdeslat.TabIndex = 1;
            this.btnOdeslat.Text = "Odeslat SPP";
            this.btnOdeslat.UseVisualStyleBackColor = true;
            this.btnOdeslat.Click += new System.EventHandler(this.btnOdeslat_Click);
            // 
            // c1TrueDBGrid1
            // 
            this.c1TrueDBGrid1.AllowUpdate = false;
            this.c1TrueDBGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c1TrueDBGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1TrueDBGrid1.Location = new System.Drawing.Point(1, 64);
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.RecordSelectors = false;
            this.c1TrueDBGrid1.Size = new System.Drawing.Size(558, 275);
            this.c1TrueDBGrid1.TabIndex = 2;
            // 
            // btnZavrit
            // 
            this.btnZavrit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZavrit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnZavrit.Location = new System.Drawing.Point(497, 362);
            this.btnZavrit.Name = "btnZavrit";
            this.btnZavrit.Size = new System.Drawing.Size(75, 23);
            this.btnZavrit.TabIndex = 1;
            this.btnZavrit.Text = "Zavřít";
            this.btnZavrit.UseVisualStyleBackColor = true;
            // 
            // TELDARELStopOdeslaniSPP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnZavrit;
            this.ClientSize = new System.Drawing.Size(584, 397);
            this.Controls.Add(this.asPanelSPP);
            this.Controls.Add(this.btnZavrit);
            this.MinimizeBox = false;
            this.Name = "TELDARELStopOdeslaniSPP";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TELDAREL-STOP – odeslání SPP";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelSPP.ResumeLayout(false);
            this.asPanelSPP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelSPP;
        private System.Windows.Forms.Label lblRok;
        private System.Windows.Forms.NumericUpDown nudRok;
        private System.Windows.Forms.Button btnOdeslat;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
        private System.Windows.Forms.Button btnZavrit;
    }
}
