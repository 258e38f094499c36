namespace AspeClient
{
    partial class ChangePasswordForm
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
            this.asPanelHeslo = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.lblJmeno = new System.Windows.Forms.Label();
            this.tbJmeno = new System.Windows.Forms.TextBox();
            this.lblPuvodniHeslo = new System.Windows.Forms.Label();
            this.tbPuvodniHeslo = new System.Windows.Forms.TextBox();
            this.lblNoveHeslo = new System.Windows.Forms.Label();
            this.tbNoveHeslo = new System.Windows.Forms.TextBox();
            this.lblNoveHesloZnovu = new System.Windows.Forms.Label();
            this.tbNoveHesloZnovu = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnStorno = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelHeslo.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelHeslo
            // 
            this.asPanelHeslo.BackColor = System.Drawing.Color.White;
            this.asPanelHeslo.Controls.Add(this.lblJmeno);
            this.asPanelHeslo.Controls.Add(this.tbJmeno);
            this.asPanelHeslo.Controls.Add(this.lblPuvodniHeslo);
            this.asPanelHeslo.Controls.Add(this.tbPuvodniHeslo);
            this.asPanelHeslo.Controls.Add(this.lblNoveHeslo);
            this.asPanelHeslo.Controls.Add(this.tbNoveHeslo);
            this.asPanelHeslo.Controls.Add(this.lblNoveHesloZnovu);
            this.asPanelHeslo.Controls.Add(this.tbNoveHesloZnovu);
            this.asPanelHeslo.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelHeslo.HeaderHeight = 24;
            this.asPanelHeslo.HeaderText = "Změna hesla";
            this.asPanelHeslo.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelHeslo.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.asPanelHeslo.Location = new System.Drawing.Point(12, 12);
            this.asPanelHeslo.Name = "asPanelHeslo";
            this.asPanelHeslo.Size = new System.Drawing.Size(336, 146);
            this.asPanelHeslo.TabIndex = 0;
            // 
            // lblJmeno
            // 
            this.lblJmeno.AutoSize = true;
            this.lblJmeno.Location = new System.Drawing.Point(10, 37);
            this.lblJmeno.Name = "lblJmeno";
            this.lblJmeno.Text = "Uživatel:";
            // 
            // tbJmeno
            // 
            this.tbJmeno.Location = new System.Drawing.Point(150, 34);
            this.tbJmeno.Name = "tbJmeno";
            this.tbJmeno.ReadOnly = true;
            this.tbJmeno.Size = new System.Drawing.Size(174, 20);
            this.tbJmeno.TabStop = false;
            // 
            // lblPuvodniHeslo
            // 
            this.lblPuvodniHeslo.AutoSize = true;
            this.lblPuvodniHeslo.Location = new System.Drawing.Point(10, 65);
            this.lblPuvodniHeslo.Name = "lblPuvodniHeslo";
            this.lblPuvodniHeslo.Text = "Původní heslo:";
            // 
            // tbPuvodniHeslo
            // 
            this.tbPuvodniHeslo.Location = new System.Drawing.Point(150, 62);
            this.tbPuvodniHeslo.Name = "tbPuvodniHeslo";
            this.tbPuvodniHeslo.PasswordChar = '*';
            this.tbPuvodniHeslo.Size = new System.Drawing.Size(174, 20);
            this.tbPuvodniHeslo.TabIndex = 1;
            // 
            // lblNoveHeslo
            // 
            this.lblNoveHeslo.AutoSize = true;
            this.lblNoveHeslo.Location = new System.Drawing.Point(10, 93);
            this.lblNoveHeslo.Name = "lblNoveHeslo";
            this.lblNoveHeslo.Text = "Nové heslo:";
            // 
            // tbNoveHeslo
            // 
            this.tbNoveHeslo.Location = new System.Drawing.Point(150, 90);
            this.tbNoveHeslo.Name = "tbNoveHeslo";
            this.tbNoveHeslo.PasswordChar = '*';
            this.tbNoveHeslo.Size = new System.Drawing.Size(174, 20);
            this.tbNoveHeslo.TabIndex = 2;
            // 
            // lblNoveHesloZnovu
            // 
            this.lblNoveHesloZnovu.AutoSize = true;
            this.lblNoveHesloZnovu.Location = new System.Drawing.Point(10, 121);
            this.lblNoveHesloZnovu.Name = "lblNoveHesloZnovu";
            this.lblNoveHesloZnovu.Text = "Nové heslo znovu:";
            // 
            // tbNoveHesloZnovu
            // 
            this.tbNoveHesloZnovu.Location = new System.Drawing.Point(150, 118);
            this.tbNoveHesloZnovu.Name = "tbNoveHesloZnovu";
            this.tbNoveHesloZnovu.PasswordChar = '*';
            this.tbNoveHesloZnovu.Size = new System.Drawing.Size(174, 20);
            this.tbNoveHesloZnovu.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(192, 168);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnStorno
            // 
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnStorno.Location = new System.Drawing.Point(273, 168);
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.Size = new System.Drawing.Size(75, 23);
            this.btnStorno.TabIndex = 5;
            this.btnStorno.Text = "Storno";
            this.btnStorno.UseVisualStyleBackColor = true;
            // 
            // ChangePasswordForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnStorno;
            this.ClientSize = new System.Drawing.Size(360, 203);
            this.Controls.Add(this.asPanelHeslo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnStorno);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasswordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Změna hesla";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelHeslo.ResumeLayout(false);
            this.asPanelHeslo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelHeslo;
        private System.Windows.Forms.Label lblJmeno;
        private System.Windows.Forms.TextBox tbJmeno;
        private System.Windows.Forms.Label lblPuvodniHeslo;
        private System.Windows.Forms.TextBox tbPuvodniHeslo;
        private System.Windows.Forms.Label lblNoveHeslo;
        private System.Windows.Forms.TextBox tbNoveHeslo;
        private System.Windows.Forms.Label lblNoveHesloZnovu;
        private System.Windows.Forms.TextBox tbNoveHesloZnovu;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnStorno;
    }
}
