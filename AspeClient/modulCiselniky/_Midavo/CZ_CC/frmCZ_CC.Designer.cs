using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace AspeClient.modulCiselniky._Midavo.CZ_CC
{
	/// <summary>
	/// ListForm	 CZ-CC(CZ_CC)
	/// </summary>
	public class frmCZ_CC : frmCisBase
	{
		/// <summary>
		/// System data container.
		/// </summary>
		private System.ComponentModel.IContainer components;

		// Controls
		public pgsCZ_CC pgsCzCc;

		/// <summary>
		/// CZ-CC	Constructor.
		/// </summary>
		public frmCZ_CC()
		{
			//
			// Povinne pro podporu platformy Windows Form Designeru
			//
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Obsah metody Init Initialization (nemodifikovat).
		/// </summary>
		private void InitializeComponent()
		{
			this.pgsCzCc = new AspeClient.modulCiselniky._Midavo.CZ_CC.pgsCZ_CC();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// pgsCzCc
			// 
			this.pgsCzCc.BackColor = System.Drawing.Color.White;
			this.pgsCzCc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgsCzCc.Location = new System.Drawing.Point(0, 0);
			this.pgsCzCc.MinimalUI = false;
			this.pgsCzCc.Name = "pgsCzCc";
			this.pgsCzCc.ReadOnlyMode = false;
			this.pgsCzCc.Size = new System.Drawing.Size(434, 241);
			this.pgsCzCc.TabIndex = 0;
			this.toolTip.SetToolTipTitle(this.pgsCzCc, "");
			// 
			// frmCZ_CC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(434, 241);
			this.Controls.Add(this.pgsCzCc);
			this.Enabled = true;
			this.MinimumSize = new System.Drawing.Size(450, 280);
			this.Name = "frmCZ_CC";
			this.helpProvider.SetShowHelp(this, false);
			this.Text = "CZ-CC";
			this.toolTip.SetToolTipTitle(this, "");
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
