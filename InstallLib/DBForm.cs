/*
 * Dialog for choosing a target folder: either the default location or a folder the user picks. The
 * caller puts a path in strResult before showing the form, and Load copies it into the text box.
 * The Next button writes a custom path back to strResult only if that folder exists, then closes
 * with OK.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace InstallLib
{
	/// <summary>
	/// Summary description for DBForm.
	/// </summary>
	public class DBForm : System.Windows.Forms.Form
	{

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox DstDirTextBox;
		private System.Windows.Forms.Button DstDirButton;
		private System.Windows.Forms.RadioButton DefaultRadioButton;
		private System.Windows.Forms.RadioButton DstDirRadioButton;
		private System.Windows.Forms.Button NextButton;
		private System.Windows.Forms.Label DstDirLabel;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button button1;
        /// <summary>
        /// Public so the caller can read the tick after the dialog closes; it starts checked.
        /// </summary>
        public System.Windows.Forms.CheckBox chkPrevod;
		/// <summary>
		/// Path the caller passes in and reads back; it stays unchanged when the default option is
		/// kept or the form is cancelled.
		/// </summary>
		public string strResult;
		
		public DBForm()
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
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBForm));
            this.label1 = new System.Windows.Forms.Label();
            this.DstDirTextBox = new System.Windows.Forms.TextBox();
            this.DstDirButton = new System.Windows.Forms.Button();
            this.DefaultRadioButton = new System.Windows.Forms.RadioButton();
            this.DstDirRadioButton = new System.Windows.Forms.RadioButton();
            this.DstDirLabel = new System.Windows.Forms.Label();
            this.NextButton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.chkPrevod = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // DstDirTextBox
            // 
            resources.ApplyResources(this.DstDirTextBox, "DstDirTextBox");
            this.DstDirTextBox.Name = "DstDirTextBox";
            // 
            // DstDirButton
            // 
            resources.ApplyResources(this.DstDirButton, "DstDirButton");
            this.DstDirButton.Name = "DstDirButton";
            this.DstDirButton.Click += new System.EventHandler(this.DstDirButton_Click);
            // 
            // DefaultRadioButton
            // 
            resources.ApplyResources(this.DefaultRadioButton, "DefaultRadioButton");
            this.DefaultRadioButton.Name = "DefaultRadioButton";
            this.DefaultRadioButton.CheckedChanged += new System.EventHandler(this.DefaultRadioButton_CheckedChanged);
            // 
            // DstDirRadioButton
            // 
            resources.ApplyResources(this.DstDirRadioButton, "DstDirRadioButton");
            this.DstDirRadioButton.Name = "DstDirRadioButton";
            this.DstDirRadioButton.CheckedChanged += new System.EventHandler(this.DstDirRadioButton_CheckedChanged);
            // 
            // DstDirLabel
            // 
            resources.ApplyResources(this.DstDirLabel, "DstDirLabel");
            this.DstDirLabel.Name = "DstDirLabel";
            // 
            // NextButton
            // 
            resources.ApplyResources(this.NextButton, "NextButton");
            this.NextButton.Name = "NextButton";
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            // 
            // chkPrevod
            // 
            resources.ApplyResources(this.chkPrevod, "chkPrevod");
            this.chkPrevod.Checked = true;
            this.chkPrevod.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrevod.Name = "chkPrevod";
            this.chkPrevod.UseVisualStyleBackColor = true;
            // 
            // DBForm
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.chkPrevod);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.DstDirLabel);
            this.Controls.Add(this.DstDirRadioButton);
            this.Controls.Add(this.DefaultRadioButton);
            this.Controls.Add(this.DstDirButton);
            this.Controls.Add(this.DstDirTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBForm";
            this.Load += new System.EventHandler(this.DBForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// strResult must be set before the form loads, or the text box starts empty.
		/// </summary>
		private void DBForm_Load(object sender, System.EventArgs e)
		{			
			DefaultRadioButton.Checked = true;
			DstDirRadioButton.Checked = false;
			DstDirLabel.Enabled=false;
			DstDirTextBox.Enabled=false;
			DstDirButton.Enabled=false;
			string szCil = strResult;
			DstDirTextBox.Text = szCil;
		}


		/// <summary>
		/// Setting the other button raises its handler once; that handler writes this button's
		/// current value, which raises no event, so the pair does not loop.
		/// </summary>
		private void DefaultRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			DstDirRadioButton.Checked=!DefaultRadioButton.Checked;

			DstDirLabel.Enabled=DstDirRadioButton.Checked;
			DstDirTextBox.Enabled=DstDirRadioButton.Checked;
			DstDirButton.Enabled=DstDirRadioButton.Checked;
		}

		private void DstDirRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			DefaultRadioButton.Checked=!DstDirRadioButton.Checked;

			DstDirLabel.Enabled=DstDirRadioButton.Checked;
			DstDirTextBox.Enabled=DstDirRadioButton.Checked;
			DstDirButton.Enabled=DstDirRadioButton.Checked;
		}

		private void DstDirButton_Click(object sender, System.EventArgs e)
		{
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.InitializeLifetimeService();
                // FolderBrowserDialog needs a single-threaded apartment, so it is shown through
                // STAShowDialog; the path is taken only on OK.
                DialogResult result = STAShowDialog(fbd);
                if (result == DialogResult.OK) DstDirTextBox.Text = fbd.SelectedPath;
            }
		}

        /// <summary>
        /// Carries the dialog into the worker thread and the result back out.
        /// </summary>
        public class DialogState
        {
          public DialogResult result;
          public FolderBrowserDialog dialog;

          public void ThreadProcShowDialog()
          {
            result = dialog.ShowDialog();
          }
        }

        private DialogResult STAShowDialog(FolderBrowserDialog dialog)
        {
            DialogState state = new DialogState();
            state.dialog = dialog;
            Thread t = new Thread(new ThreadStart(state.ThreadProcShowDialog));
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // Join blocks the calling thread until the dialog closes, so state.result is set
            // before it is returned.
            t.Join();
            return state.result;
        }



		private void NextButton_Click(object sender, System.EventArgs e)
		{
			// With the default option chosen, strResult keeps the caller's value.
			if (DstDirRadioButton.Checked == true)
			{
				if (System.IO.Directory.Exists(DstDirTextBox.Text))
				{
					strResult = string.Copy(DstDirTextBox.Text);
				}
				else
				{
				    // When the folder is missing, a message is shown and the form stays open for
				    // another choice.
				    MessageBox.Show(this, StringResource.LoadString("strCilNenalezen"), "ASPE instalace", MessageBoxButtons.OK);
				    return;
				}
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

}
