/*
 * A fixed dialog that asks for a target file and offers one public check box. The OK button stays
 * disabled until a file is chosen through a SaveFileDialog. The chosen path and its 1-based filter
 * index are then exposed through Path and Filtr. The caller reads checkBox1 directly after
 * ShowDialog. OK and Cancel each set DialogResult before closing the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace AspeClient.modulSouhrnyRozpocet
{
	/// <summary>
	/// Summary description for checkboxtisice.
	/// </summary>
	public class checkboxtisice : AspeClient.Tools.AspeBaseForm
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		public System.Windows.Forms.CheckBox checkBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button SaveFileName;
    private System.Windows.Forms.TextBox FileName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
    /// <summary>
    /// The 1-based index of the chosen entry in filter1: 1 for .xls, 2 for .xlsx, 3 for .ods. It
    /// stays 0 until a file is picked.
    /// </summary>
    int filtrXLS;
    string filter1 = "Microsoft Excel files (*.xls)|*.xls|Microsoft Excel 2010 Files (*.xlsx)|*.xlsx|OpenOffice files (*.ods)|*.ods";
    /// <summary>
    /// Empty until the save dialog returns OK.
    /// </summary>
    string path = "";
		public checkboxtisice()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      // OK starts disabled, so the dialog cannot return OK without a chosen path.
      button1.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(checkboxtisice));
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SaveFileName = new System.Windows.Forms.Button();
			this.FileName = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// helpProvider
			// 
			resources.ApplyResources(this.helpProvider, "helpProvider");
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// SaveFileName
			// 
			resources.ApplyResources(this.SaveFileName, "SaveFileName");
			this.SaveFileName.Name = "SaveFileName";
			this.helpProvider.SetShowHelp(this.SaveFileName, ((bool)(resources.GetObject("SaveFileName.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.SaveFileName, resources.GetString("SaveFileName.ToolTipTitle"));
			this.SaveFileName.Click += new System.EventHandler(this.SaveFileName_Click);
			// 
			// FileName
			// 
			resources.ApplyResources(this.FileName, "FileName");
			this.FileName.Name = "FileName";
			this.FileName.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.FileName, ((bool)(resources.GetObject("FileName.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.FileName, resources.GetString("FileName.ToolTipTitle"));
			this.FileName.TextChanged += new System.EventHandler(this.FileName_TextChanged);
			// 
			// checkboxtisice
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label1);
			this.Controls.Add(this.SaveFileName);
			this.Controls.Add(this.FileName);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.checkBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "checkboxtisice";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void button2_Click(object sender, System.EventArgs e)
		{
      this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

	

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

    public string Path 
    {
      get { return path; }
    }

    public int Filtr
    {
      get { return filtrXLS; }
    }
    private void SaveFileName_Click(object sender, System.EventArgs e)
    {

      SaveFileDialog saveFileDialog1 = new SaveFileDialog();

      saveFileDialog1.Filter = 
        filter1;
      saveFileDialog1.FilterIndex = 1;
      saveFileDialog1.RestoreDirectory = true;                  
      saveFileDialog1.ValidateNames = true;
      saveFileDialog1.OverwritePrompt = true;
      saveFileDialog1.AddExtension = true;
   
      // Only an OK result updates the path, the text box and the filter index, and enables OK. A
      // cancelled save dialog keeps the previous choice.
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        button1.Enabled = true;
        path = saveFileDialog1.FileName;
        FileName.Text = path;
        filtrXLS = saveFileDialog1.FilterIndex;
      }
   
    }

    private void FileName_TextChanged(object sender, System.EventArgs e)
    {
      // Disables OK again if the text is cleared. Only picking a file enables it.
      if (FileName.Text == string.Empty)
      {
        button1.Enabled = false;
      }
    }




  }
}
