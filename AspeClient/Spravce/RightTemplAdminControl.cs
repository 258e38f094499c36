/*
 * Wraps a single RightTemplControl that is docked to fill this scrollable control; the constructor
 * builds it through InitializeComponent.
 */
using System.Drawing;
using System.Windows.Forms;

using _aspe = AspeServer;
using AspeClient.Spravce;
using AspeClient.Tools;

namespace AspeClient.Spravce
{
	public class RightTemplAdminControl : AspeBaseControl
	{
		public RightTemplControl rightTemplControl;

		private System.ComponentModel.Container components = null;

		public RightTemplAdminControl()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Managed components are freed only on an explicit dispose, not during finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// errorProvider and toolTip are not declared here, so they are inherited from
		/// AspeBaseControl.
		/// </summary>
		private void InitializeComponent()
		{
			this.rightTemplControl = new AspeClient.Spravce.RightTemplControl();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// rightTemplControl
			// 
			this.rightTemplControl.BackColor = System.Drawing.Color.White;
			this.rightTemplControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightTemplControl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.rightTemplControl.Location = new System.Drawing.Point(0, 0);
			this.rightTemplControl.Name = "rightTemplControl";
			this.rightTemplControl.Size = new System.Drawing.Size(800, 550);
			this.rightTemplControl.TabIndex = 0;
			this.toolTip.SetToolTipTitle(this.rightTemplControl, "");
			// 
			// RightTemplAdminControl
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.rightTemplControl);
			this.Name = "RightTemplAdminControl";
			this.Size = new System.Drawing.Size(800, 550);
			this.toolTip.SetToolTipTitle(this, "");
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
