/*
 * A control built on AspeBaseControl that hosts one FirmsControl, with its layout, help, error and
 * tooltip settings applied from the form's resources.
 */
using System.Data;
using System.Windows.Forms;

using AspeClient.Tools;

namespace AspeClient.Spravce
{
	/// <summary>
	/// Summary description for FirmsAdminControl.
	/// </summary>
    public class FirmsAdminControl : AspeBaseControl
	{
        /// <summary>
        /// Public so owners can reach the hosted control directly.
        /// </summary>
        public FirmsControl firmsControl;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FirmsAdminControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the components container only on explicit disposal; errorProvider and the
			// other providers are inherited from the base class.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmsAdminControl));
            firmsControl = new AspeClient.Spravce.FirmsControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            this.errorProvider.Tag = "";
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");

            // 
            // firmsControl
            // 
            resources.ApplyResources(this.firmsControl, "firmsControl");
            this.firmsControl.BackColor = System.Drawing.Color.White;
            this.errorProvider.SetError(this.firmsControl, resources.GetString("firmsControl.Error"));
            this.helpProvider.SetHelpKeyword(this.firmsControl, resources.GetString("firmsControl.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.firmsControl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("firmsControl.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.firmsControl, resources.GetString("firmsControl.HelpString"));
            this.errorProvider.SetIconAlignment(this.firmsControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("firmsControl.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.firmsControl, ((int)(resources.GetObject("firmsControl.IconPadding"))));
            this.firmsControl.Name = "firmsControl";
            this.helpProvider.SetShowHelp(this.firmsControl, ((bool)(resources.GetObject("firmsControl.ShowHelp"))));
            this.toolTip.SetToolTip(this.firmsControl, resources.GetString("firmsControl.ToolTip"));
            this.toolTip.SetToolTipTitle(this.firmsControl, resources.GetString("firmsControl.ToolTipTitle"));
            // 
            // FirmsAdminControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.firmsControl);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "FirmsAdminControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
	    #endregion
	}
}
