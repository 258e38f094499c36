namespace AspeClient
{
    partial class frmSTOP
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
            this.asPanelStav = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.lblStav = new System.Windows.Forms.Label();
            this.btnSpustitStop = new System.Windows.Forms.Button();
            this.btnUkoncitStop = new System.Windows.Forms.Button();
            this.asPanelZprava = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.tbZprava = new System.Windows.Forms.TextBox();
            this.btnOdeslatZpravu = new System.Windows.Forms.Button();
            this.btnZavrit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelStav.SuspendLayout();
            this.asPanelZprava.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelStav
            // 
            this.asPanelStav.BackColor = System.Drawing.Color.White;
            this.asPanelStav.Controls.Add(this.lblStav);
            this.asPanelStav.Controls.Add(this.btnSpustitStop);
            this.asPanelStav.Controls.Add(this.btnUkoncitStop);
            this.asPanelStav.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelStav.HeaderHeight = 24;
            this.asPanelStav.HeaderText = "TELDAREL-STOP";
            this.asPanelStav.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelStav.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.asPanelStav.Location = new System.Drawing.Point(12, 12);
            this.asPanelStav.Name = "asPanelStav";
            this.asPanelStav.Size = new System.Drawing.Size(400, 96);
            this.asPanelStav.TabIndex = 0;
            // 
            // lblStav
            // 
            this.lblStav.AutoSize = true;
            this.lblStav.Location = new System.Drawing.Point(10, 36);
            this.lblStav.Name = "lblStav";
            this.lblStav.Text = "";
            // 
            // btnSpustitStop
            // 
            this.btnSpustitStop.Location = new System.Drawing.Point(10, 62);
            this.btnSpustitStop.Name = "btnSpustitStop";
            this.btnSpustitStop.Size = new System.Drawing.Size(120, 23);
            this.btnSpustitStop.TabIndex = 0;
            this.btnSpustitStop.Text = "Spustit STOP";
            this.btnSpustitStop.UseVisualStyleBackColor = true;
            this.btnSpustitStop.Click += new System.EventHandler(this.btnSpustitStop_Click);
            // 
            // btnUkoncitStop
            // 
            this.btnUkoncitStop.Location = new System.Drawing.Point(136, 62);
            this.btnUkoncitStop.Name = "btnUkoncitStop";
            this.btnUkoncitStop.Size = new System.Drawing.Size(120, 23);
            this.btnUkoncitStop.TabIndex = 1;
            this.btnUkoncitStop.Text = "Ukončit STOP";
            this.btnUkoncitStop.UseVisualStyleBackColor = true;
            this.btnUkoncitStop.Click += new System.EventHandler(this.btnUkoncitStop_Click);
            // 
            // asPanelZprava
            // 
            this.asPanelZprava.BackColor = System.Drawing.Color.White;
            this.asPanelZprava.Controls.Add(this.tbZprava);
            this.asPanelZprava.Controls.Add(this.btnOdeslatZpravu);
            this.asPanelZprava.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelZprava.HeaderHeight = 24;
            this.asPanelZprava.HeaderText = "Zpráva uživatelům firmy";
            this.asPanelZprava.HomeLocation = new System.Drawing.Point(12, 116);
            this.asPanelZprava.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.asPanelZprava.Location = new System.Drawing.Point(12, 116);
            this.asPanelZprava.Name = "asPanelZprava";
            this.asPanelZprava.Size = new System.Drawing.Size(400, 136);
            this.asPanelZprava.TabIndex = 1;
            // 
            // tbZprava
            // 
            this.tbZprava.Location = new System.Drawing.Point(10, 32);
            this.tbZprava.Multiline = true;
            this.tbZprava.Name = "tbZprava";
            this.tbZprava.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbZprava.Size = new System.Drawing.Size(380, 64);
            this.tbZprava.TabIndex = 0;
            // 
            // btnOdeslatZpravu
            // 
            this.btnOdeslatZpravu.Location = new System.Drawing.Point(270, 104);
            this.btnOdeslatZpravu.Name = "btnOdeslatZpravu";
            this.btnOdeslatZpravu.Size = new System.Drawing.Size(120, 23);
            this.btnOdeslatZpravu.TabIndex = 1;
            this.btnOdeslatZpravu.Text = "Odeslat zprávu";
            this.btnOdeslatZpravu.UseVisualStyleBackColor = true;
            this.btnOdeslatZpravu.Click += new System.EventHandler(this.btnOdeslatZpravu_Click);
            // 
            // btnZavrit
            // 
            this.btnZavrit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnZavrit.Location = new System.Drawing.Point(337, 262);
            this.btnZavrit.Name = "btnZavrit";
            this.btnZavrit.Size = new System.Drawing.Size(75, 23);
            this.btnZavrit.TabIndex = 2;
            this.btnZavrit.Text = "Zavřít";
            this.btnZavrit.UseVisualStyleBackColor = true;
            // 
            // frmSTOP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnZavrit;
            this.ClientSize = new System.Drawing.Size(424, 297);
            this.Controls.Add(this.asPanelStav);
            this.Controls.Add(this.asPanelZprava);
            this.Controls.Add(this.btnZavrit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSTOP";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TELDAREL-STOP";
            this.Load += new System.EventHandler(this.frmSTOP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelStav.ResumeLayout(false);
            this.asPanelStav.PerformLayout();
            this.asPanelZprava.ResumeLayout(false);
            this.asPanelZprava.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelStav;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZprava;
        private System.Windows.Forms.Label lblStav;
        private System.Windows.Forms.Button btnSpustitStop;
        private System.Windows.Forms.Button btnUkoncitStop;
        private System.Windows.Forms.TextBox tbZprava;
        private System.Windows.Forms.Button btnOdeslatZpravu;
        private System.Windows.Forms.Button btnZavrit;
    }
}
