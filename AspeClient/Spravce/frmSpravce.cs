/*
 * Main window of the Spravce module, hosting one modulSpravceControl. On load it initialises the
 * control and restores the window size, location and state plus the control's left panel width
 * from app settings. On closing it lets the control check for changes, then saves those same four
 * values back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using AspeClient;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Buttons;
using AspeClient.SdileneCtrls.TextBoxs;
using static AspeClient.Tools.SdileneObjekty;


namespace AspeClient.Spravce
{
	/// <summary>
	/// Summary description for frmSpravce.
	/// </summary>
	public class frmSpravce : AspeClient.Tools.AspeBaseForm
	{
        private modulSpravceControl modulSpravceControl;
        private System.ComponentModel.Container components = null;

		public frmSpravce()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // These are set after InitializeComponent, so they override the designer's MaximizeBox
            // = false; a 0,0 MaximumSize removes the size limit.
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.MaximizeBox = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSpravce));
            this.modulSpravceControl = new modulSpravceControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // modulSpravceControl
            // 
            resources.ApplyResources(this.modulSpravceControl, "modulSpravceControl");
            this.modulSpravceControl.CurrentFirmRestored = false;
            this.errorProvider.SetError(this.modulSpravceControl, resources.GetString("modulSpravceControl.Error"));
            this.helpProvider.SetHelpKeyword(this.modulSpravceControl, resources.GetString("modulSpravceControl.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.modulSpravceControl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("modulSpravceControl.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.modulSpravceControl, resources.GetString("modulSpravceControl.HelpString"));
            this.errorProvider.SetIconAlignment(this.modulSpravceControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("modulSpravceControl.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.modulSpravceControl, ((int)(resources.GetObject("modulSpravceControl.IconPadding"))));
            this.modulSpravceControl.LevyPanelSirka = 208;
            this.modulSpravceControl.Name = "modulSpravceControl";
            this.helpProvider.SetShowHelp(this.modulSpravceControl, ((bool)(resources.GetObject("modulSpravceControl.ShowHelp"))));
            this.toolTip.SetToolTip(this.modulSpravceControl, resources.GetString("modulSpravceControl.ToolTip"));
            this.toolTip.SetToolTipTitle(this.modulSpravceControl, resources.GetString("modulSpravceControl.ToolTipTitle"));
            // 
            // frmSpravce
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.modulSpravceControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSpravce";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSpravce_Closing);
            this.Load += new System.EventHandler(this.frmSpravce_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Read-only pass-through of the hosted control's flag, which the designer starts at false.
        /// </summary>
        public bool CurrentFirmRestored
        {
            get { return modulSpravceControl.CurrentFirmRestored; }
        }

        #region Load & Closing
        private void frmSpravce_Load(object sender, System.EventArgs e)
        {
            // GetService returns an IDesignerHost only inside the designer, so initialisation and
            // the settings reads run only at runtime.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                modulSpravceControl.Init();

                //načtení velikosti formuláře z registrů
                object velikost = AspeAppSettings.VratHodnotu("Spravce", "hlavniOkno.Size");
                object stav = AspeAppSettings.VratHodnotu("Spravce", "hlavniOkno.WindowState");
                object pozice = AspeAppSettings.VratHodnotu("Spravce", "hlavniOkno.Location");

                // Window geometry is restored only when all three values are stored; the casts
                // expect the types written in frmSpravce_Closing.
                if (velikost != null && stav != null && pozice != null)
                {
                    Size velikostOkna = (Size)velikost;
                    FormWindowState stavOkna = (FormWindowState)stav;
                    Point pozicePravyHorniRohOkna = (Point)pozice;

                    this.WindowState = stavOkna;
                    // Normal restores both location and size, and Maximized pins the location to
                    // 0,0. Any other state, such as Minimized, keeps only the WindowState set
                    // above.
                    switch (stavOkna)
                    {
                        case FormWindowState.Normal:
                            this.Location = pozicePravyHorniRohOkna;
                            this.Size = velikostOkna;
                            break;
                        case FormWindowState.Maximized:
                            this.Location = new Point(0, 0);
                            this.Size = velikostOkna;
                            break;
                    }
                }

                // The panel width is restored on its own, even when the window geometry was not.
                velikost = AspeAppSettings.VratHodnotu("Spravce", "hlavniOkno.LevyPanel.Width");
                if (velikost != null)
                {
                    modulSpravceControl.LevyPanelSirka = (int)velikost;
                }
            }
        }

        private void frmSpravce_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs before the settings are saved; this handler never sets e.Cancel.
            modulSpravceControl.CheckChanges();

            //uložení velikost formuláře do registrů
            AspeAppSettings.NastavHodnotu("Spravce", "hlavniOkno.Size", this.Size);
            AspeAppSettings.NastavHodnotu("Spravce", "hlavniOkno.Location", this.Location);
            // Values are saved in any window state, so a maximized window stores its maximized
            // size, which Load reapplies in its Maximized branch.
            AspeAppSettings.NastavHodnotu("Spravce", "hlavniOkno.WindowState", this.WindowState);
            AspeAppSettings.NastavHodnotu("Spravce", "hlavniOkno.LevyPanel.Width", modulSpravceControl.LevyPanelSirka);
        }
        #endregion
    }
}
