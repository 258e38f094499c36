using AspeClient.modulCiselniky.pgs;
namespace AspeClient.modulCiselniky {
    public class frmCisZmenAktivit : frmCisBase {
        private System.ComponentModel.IContainer components = null;
        private pgsCisZmenAktivit pgsCisZmenAktivit1;
        public bool ProvedenaZmena {
            get { return pgsCisZmenAktivit1.ProvedenaZmena; }
        }

        int kod_pol = - 1;
        object pocet_pol  = -1;

        public frmCisZmenAktivit(int k_polozka, object pocet_polozek)
        {
            this.kod_pol = k_polozka;
            this.pocet_pol = pocet_polozek;
            this.InitializeComponent();
            this.Enabled = true;
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.pgsCisZmenAktivit1 = new AspeClient.modulCiselniky.pgs.pgsCisZmenAktivit(kod_pol, pocet_pol);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            this.pgsCisZmenAktivit1.BackColor = System.Drawing.Color.White;
            this.pgsCisZmenAktivit1.Location = new System.Drawing.Point(0, 0);
            this.pgsCisZmenAktivit1.Name = "pgsCisZmenAktivit1";
            this.pgsCisZmenAktivit1.Size = new System.Drawing.Size(493, 365);
            this.pgsCisZmenAktivit1.TabIndex = 0;
            this.pgsCisZmenAktivit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolTip.SetToolTipTitle(this.pgsCisZmenAktivit1, "");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(515 , 410);
            this.MinimumSize = new System.Drawing.Size(515, 410);
            this.Controls.Add(this.pgsCisZmenAktivit1);
            this.Name = "frmCisZmenAktivit";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Historie změn CEF aktivit";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
