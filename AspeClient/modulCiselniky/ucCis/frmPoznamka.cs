using System.Windows.Forms;
using QuareNia.Tools;

namespace AspeClient.modulCiselniky.ucCis
{
	/// <summary>
	/// Note dialog with no minimize box and no taskbar entry. Callers set the title through
	/// NazevFormu and the text through textBox1.
	/// </summary>
	public class frmPoznamka : AldemexBaseForm
	{
		public RichTextBox textBox1;

		/// <summary>
		/// Text poznámky (028 udajeFakturace: zapíše se zpět, když dialog vrátí OK).
		/// </summary>
		public string Text2
		{
			get { return textBox1.Text; }
			set { textBox1.Text = value; }
		}

		/// <summary>
		/// Dialog nemá tlačítka: zavření uživatelem potvrzuje upravitelnou poznámku (jak ji berou volající), vrací OK.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (Modal && e.CloseReason == CloseReason.UserClosing && !textBox1.ReadOnly)
				DialogResult = DialogResult.OK;
			base.OnFormClosing(e);
		}

		public string NazevFormu
		{
			set
			{
				this.Text = value;
			}
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmPoznamka()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components starts as null, and InitializeComponent never assigns it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPoznamka));
			this.textBox1 = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
			// 
			// frmPoznamka
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.textBox1);
			this.MinimizeBox = false;
			this.Name = "frmPoznamka";
			helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
