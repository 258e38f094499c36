/*
 * Folder-picking dialog built around a FileSystemTreeView that shows folders only. On load it
 * creates the tree and fills the drive list with fixed-drive letters, or only "/" on Unix. It then
 * selects the first entry, which loads that drive's root into the tree. Pressing Enter in the path
 * box reloads the tree at that folder if it exists. OK and Cancel close the form with the matching
 * DialogResult, and the caller then reads the path through GetDirectory.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace InstallLib{
	/// <summary>
	/// Summary description for DirectoryForm.
	/// </summary>
	public class DirectoryForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only drives for which GetDriveTypeA returns this value are listed.
		/// </summary>
		public const int DRIVE_FIXED = 3;

		public System.Windows.Forms.TextBox txtDirectory;
		private FileSystemTreeView tree;
		private System.Windows.Forms.Panel treePanel;
		public System.Windows.Forms.ComboBox DriveComboBox;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button Cancel_Button;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.Label DirLabel;
		private System.Windows.Forms.Label DriveLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Takes the root path as bytes ending in a zero, such as "C:\".
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="GetDriveTypeA")]
		public static extern int GetDriveTypeA(byte[] lpRootPathName);


		public DirectoryForm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DirectoryForm));
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.DirLabel = new System.Windows.Forms.Label();
			this.txtDirectory = new System.Windows.Forms.TextBox();
			this.treePanel = new System.Windows.Forms.Panel();
			this.DriveComboBox = new System.Windows.Forms.ComboBox();
			this.DriveLabel = new System.Windows.Forms.Label();
			this.OkButton = new System.Windows.Forms.Button();
			this.Cancel_Button = new System.Windows.Forms.Button();
			this.BottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// BottomPanel
			// 
			this.BottomPanel.Controls.Add(this.DirLabel);
			this.BottomPanel.Controls.Add(this.txtDirectory);
			this.BottomPanel.Location = new System.Drawing.Point(0, 450);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(612, 45);
			this.BottomPanel.TabIndex = 0;
			// 
			// DirLabel
			// 
			this.DirLabel.Location = new System.Drawing.Point(9, 3);
			this.DirLabel.Name = "DirLabel";
			this.DirLabel.Size = new System.Drawing.Size(102, 18);
			this.DirLabel.TabIndex = 1;
			this.DirLabel.Text = "Adresář:";
			// 
			// txtDirectory
			// 
			this.txtDirectory.Location = new System.Drawing.Point(9, 24);
			this.txtDirectory.Name = "txtDirectory";
			this.txtDirectory.ReadOnly = true;
			this.txtDirectory.Size = new System.Drawing.Size(594, 20);
			this.txtDirectory.TabIndex = 0;
			this.txtDirectory.Text = "";
			this.txtDirectory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDirectory_KeyDown);
			this.txtDirectory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDirectory_KeyPress);
			// 
			// treePanel
			// 
			this.treePanel.Location = new System.Drawing.Point(0, 51);
			this.treePanel.Name = "treePanel";
			this.treePanel.Size = new System.Drawing.Size(612, 396);
			this.treePanel.TabIndex = 1;
			// 
			// DriveComboBox
			// 
			this.DriveComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DriveComboBox.Location = new System.Drawing.Point(6, 24);
			this.DriveComboBox.Name = "DriveComboBox";
			this.DriveComboBox.Size = new System.Drawing.Size(54, 21);
			this.DriveComboBox.TabIndex = 2;
			this.DriveComboBox.SelectedIndexChanged += new System.EventHandler(this.DriveComboBox_SelectedIndexChanged);
			// 
			// DriveLabel
			// 
			this.DriveLabel.Location = new System.Drawing.Point(6, 9);
			this.DriveLabel.Name = "DriveLabel";
			this.DriveLabel.Size = new System.Drawing.Size(30, 15);
			this.DriveLabel.TabIndex = 6;
			this.DriveLabel.Text = "Disk:";
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(429, 504);
			this.OkButton.Name = "OkButton";
			this.OkButton.TabIndex = 4;
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// Cancel_Button
			// 
			this.Cancel_Button.Location = new System.Drawing.Point(519, 504);
			this.Cancel_Button.Name = "Cancel_Button";
			this.Cancel_Button.TabIndex = 5;
			this.Cancel_Button.Text = "Zrušit";
			this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
			// 
			// DirectoryForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(613, 534);
			this.Controls.Add(this.Cancel_Button);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.DriveLabel);
			this.Controls.Add(this.DriveComboBox);
			this.Controls.Add(this.treePanel);
			this.Controls.Add(this.BottomPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DirectoryForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = " Vyberte Adresář";
			this.Load += new System.EventHandler(this.DirectoryForm_Load);
			this.BottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the form by itself as its own application.
			Application.Run(new DirectoryForm());
		}

		/// <summary>
		/// Returns the text box contents as they are; this does not check that the path exists.
		/// </summary>
		public string GetDirectory()
		{
			return this.txtDirectory.Text;
		}

		private void DirectoryForm_Load(object sender, System.EventArgs e)
		{
			// The tree is created here and not in the constructor, so handlers that use it must
			// run only after Load.
			tree = new FileSystemTreeView();
			this.treePanel.Controls.Add(tree);
			tree.Dock = DockStyle.Fill;
			// optionaly
			tree.ShowFiles = false;

			string AB = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			// Reused buffer: byte 0 is the drive letter, followed by ':', '\\' and a terminating
			// zero, so for 'D' it holds "D:\".
			byte[] DkrtDisk = new byte[4];
			DkrtDisk[1]=(byte)':';
			DkrtDisk[2]=(byte)'\\';
			DkrtDisk[3]=(byte)0;
			int DrivesType=0;
			// Off Windows (Mono on Unix) there is no GetDriveTypeA and no drive letter: the root "/" is the one disk.
			if (Environment.OSVersion.Platform == PlatformID.Unix) DriveComboBox.Items.Add("/"); else
			for (int i=0;i<AB.Length;i++)
			{
				DkrtDisk[0]=(byte)AB[i];
				DrivesType=GetDriveTypeA(DkrtDisk);
				if (DrivesType==DRIVE_FIXED)
				{
					DriveComboBox.Items.Add(AB[i].ToString());
				}
			}
			// Setting index 0 raises SelectedIndexChanged and loads the first drive; the list
			// needs at least one item.
			DriveComboBox.SelectedIndex=0;
		}




		private void btnDirectory_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.FolderBrowserDialog FileSelector;
			FileSelector = new FolderBrowserDialog();
			if(FileSelector.ShowDialog() == DialogResult.OK)
			{
				this.txtDirectory.Text=FileSelector.SelectedPath;
				tree.Load(@"C:\");
			}
		}

		private void txtDirectory_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		private void txtDirectory_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Enter alone matches; with a modifier key pressed, KeyData differs.
			if (e.KeyData.Equals(Keys.Return))
			{
				if (!System.IO.Directory.Exists(txtDirectory.Text))
				{
					MessageBox.Show(StringResource.LoadString("strAdrNenalezen"),"ASPE instalace",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);					
					return;
				}				
				tree.Load(txtDirectory.Text);
			}
		}

		private void DriveComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Builds the root from the first character, so "C" becomes "C:\"; "/" is passed on
			// unchanged.
			if (DriveComboBox.Text.Length > 0)
				tree.Load(DriveComboBox.Text == "/" ? "/" : DriveComboBox.Text[0] + @":\");
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void Cancel_Button_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
