using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.Magic.Controls;

namespace AspeClient.SdileneCtrls.Wizard
{
	/// <summary>
	/// Summary description for MyWizard.
	/// </summary>
	public class MyWizard : Crownwood.Magic.Controls.WizardControl
	{

		private System.ComponentModel.IContainer components;

		public MyWizard()
		{
			// Fills the whole wizard area with the page tab control.
			this.TabControl.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// An exception from the base mnemonic handling is swallowed and reported as handled, so a
		/// mnemonic key press cannot crash the form.
		/// </summary>
		protected override bool ProcessMnemonic(char charCode)
		{
			try
			{
				return base.ProcessMnemonic(charCode);
			}
			catch
			{
				return true;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
