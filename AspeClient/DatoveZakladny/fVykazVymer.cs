/*
 * A dialog that hosts a `VykazVymerEdit` between OK and Cancel buttons, whose `DialogResult`
 * values close the form.
 */
using System.Windows.Forms;
using AspeClient.SdileneCtrls.MR;

namespace AspeClient.DatoveZakladny
{
	public class fVykazVymer : AspeClient.Tools.AspeBaseForm
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private Button button1;
		private Button button2;
		public VykazVymerEdit vykazVymer1;
		private System.ComponentModel.Container components=null;

		public fVykazVymer()
		{
			InitializeComponent();
			// This runs after `InitializeComponent`, so 6 decimal places replace the 4 that the
			// designer assigns.
			vykazVymer1.PocetDesetinnychMist = 6;
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fVykazVymer));
			this.panel1 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.vykazVymer1 = new AspeClient.SdileneCtrls.MR.VykazVymerEdit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();

			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.button1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));

			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));

			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));

			this.panel2.Controls.Add(this.vykazVymer1);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));

			resources.ApplyResources(this.vykazVymer1, "vykazVymer1");
			this.vykazVymer1.BackColor = System.Drawing.SystemColors.Control;
			this.vykazVymer1.InsertModeOn = false;
			this.vykazVymer1.Name = "vykazVymer1";
			this.vykazVymer1.PocetDesetinnychMist = 4;
			this.vykazVymer1.TextZmenen = false;
			this.toolTip.SetToolTipTitle(this.vykazVymer1, resources.GetString("vykazVymer1.ToolTipTitle"));
			this.vykazVymer1.UvozujiciTextCelkem = null;

			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "fVykazVymer";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
