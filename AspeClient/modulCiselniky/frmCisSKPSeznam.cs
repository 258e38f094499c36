/*
 * Shows a window titled "Skupiny SKP" that holds one pgsCisSKPSeznam control, docked to fill the
 * form and editable. The group code passed to the constructor goes into that control when it is
 * created.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AspeSdilene;
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Seznam skupin SKP
    /// </summary>
    public class frmCisSKPSeznam : frmCisBase
    {
        #region DESIGN
        public pgsCisSKPSeznam pgsCisSKPSeznam1;
        private System.ComponentModel.IContainer components;
        /// <summary>Kód skupiny SKP</summary>
        private int k_skp = -1;
        #endregion

        public frmCisSKPSeznam(int kod)
        {
            // The code must be stored before InitializeComponent runs, because that method builds
            // pgsCisSKPSeznam1 from k_skp; swapping the two lines would pass the default -1.
            k_skp = kod;
            InitializeComponent();
        }

        /// <summary>Clean up any resources being used.</summary>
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
            this.pgsCisSKPSeznam1 = new pgsCisSKPSeznam(k_skp);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pgsCisSKPSeznam1
            // 
            this.pgsCisSKPSeznam1.BackColor = System.Drawing.Color.White;
            this.pgsCisSKPSeznam1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgsCisSKPSeznam1.Location = new System.Drawing.Point(0, 0);
            this.pgsCisSKPSeznam1.MinimalUI = false;
            this.pgsCisSKPSeznam1.Name = "pgsCisSKPSeznam1";
            this.pgsCisSKPSeznam1.ReadOnlyMode = false;
            this.pgsCisSKPSeznam1.Size = new System.Drawing.Size(572, 429);
            this.pgsCisSKPSeznam1.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.pgsCisSKPSeznam1, "");
            // 
            // frmCisSKPSeznam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 429);
            this.Controls.Add(this.pgsCisSKPSeznam1);
            this.Enabled = true;
            this.Name = "frmCisSKPSeznam";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Skupiny SKP";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
