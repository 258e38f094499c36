/*
 * Collects the settings for a new company database: name, description, SQL server, sign-in method,
 * storage folder and credentials. OK stays disabled until TestButton_Click passes a chain of
 * checks made through the ISecurity service. After that, any edit to a connection field, a switch
 * of sign-in method, or a folder change turns it off again. The bWinAuth flag is set by the radio
 * button handlers and read by GetConString, so every connection string follows the current sign-in
 * choice. StringResource supplies the localized message texts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Drawing;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
namespace AspeClient.Spravce
{
	//=====================================================================
	public class StringResource
	{
		/// <summary>
		/// Name of the assembly that Assembly.Load reads the string table from.
		/// </summary>
		const string DLLname="AspeClientResource";
		/// <summary>
		/// Stays null until the first GetString call, then holds the one manager that all later
		/// lookups share.
		/// </summary>
		private static System.Resources.ResourceManager rm;
		/// <summary>
		/// Looks up name in the modulSpravce table. ResourceManager.GetObject picks the entry for
		/// the current UI culture.
		/// </summary>
		public static string GetString(string name)
		{
			string s;
			// The resource assembly is loaded on first use and the manager is reused for every
			// later lookup.
			if (rm==null)
			{
				System.Reflection.Assembly a = (System.Reflection.Assembly.Load(DLLname));
                rm = new System.Resources.ResourceManager("AspeClientResource.modulSpravce", a);
			}
			// A missing key, or a resource that is not a string, yields null and skips the
			// replacements.
			s=rm.GetObject(name) as string;
			if (s!=null)
			{
				// Resource text may hold the two-character sequences \n, \r and \t. These are
				// turned into real control characters, so "a\nb" is shown on two lines.
				s=s.Replace(@"\n","\n");
				s=s.Replace(@"\r","\r");
				s=s.Replace(@"\t","\t");
			}

			return s;
		}
	}

	//=====================================================================
	public class NewFirmForm : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// True for Windows sign-in and false for SQL sign-in. The two radio button handlers write
		/// it, and GetConString reads it.
		/// </summary>
		public bool bWinAuth;
		/// <summary>
		/// Server-side service behind every check in this form: connection tests, folder tests,
		/// database existence, server list and folder tree.
		/// </summary>
		public AspeServer.Interface.ISecurity security;
		/// <summary>
		/// When true, TestButton_Click accepts a working connection once DoDBDirTest passes, and
		/// skips the database-existence and local folder checks.
		/// </summary>
		public bool mod_zmena;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.Button OkButton;
		public SdileneCtrls.TextBoxs.AspeRadioButton UseWinAuthButton;
		public SdileneCtrls.TextBoxs.AspeRadioButton UseSQLAuthButton;
		public System.Windows.Forms.Label UserNameLabel;
		public SdileneCtrls.TextBoxs.AspeTextBox UserNameTextBox;
		public System.Windows.Forms.Label PasswordLabel;
		public SdileneCtrls.TextBoxs.AspeTextBox PasswordTextBox;
		public System.Windows.Forms.Button CancelBtn;
		public SdileneCtrls.TextBoxs.AspeTextBox NameTextBox;
		public SdileneCtrls.TextBoxs.AspeTextBox DescTextBox;
		public System.Windows.Forms.Label DescLabel;
		public System.Windows.Forms.Label NameLabel;
		public System.Windows.Forms.Label label2;
        private Button TestButton;
        private FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Editable server name. Its items are refilled each time the list drops down, and its text
        /// feeds both GetConString and the server checks.
        /// </summary>
        public ComboBox SQLServerTextBox1;
        /// <summary>
        /// Its likeTextBox holds the chosen storage folder path, which TestButton_Click passes to
        /// DoDBDirTest and DirFileTest.
        /// </summary>
        public modulCiselniky.ucAutoLookUpTextBox DirLookUp;
        private TableLayoutPanel tableLayoutPanel1;
		private System.ComponentModel.Container components;

		public NewFirmForm(AspeServer.Interface.ISecurity security)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.security=security;
			
			// Matches the designer default, where UseWinAuthButton starts checked.
			this.bWinAuth = true;

            // In single mode the connection comes from the server and the server name cannot be
            // edited.
            if (ModulASPESpravce.JeToSingl == true)
            {
                // Entries 0, 2 and 3 are read as server, user name and password, so the list must
                // have at least four items. Entry 1 is not used here.
                List<string> singllistinfo = security.GetSingleConnInfo();
                SQLServerTextBox1.Text = Convert.ToString(singllistinfo[0]);
                SQLServerTextBox1.Enabled = false;
                // The SQL credentials are filled in before the SQL radio button is checked, so the
                // fields already hold values when they become enabled.
                UserNameTextBox.Text = Convert.ToString(singllistinfo[2]);
                PasswordTextBox.Text = Convert.ToString(singllistinfo[3]);
                // Checking this raises UseSQLAuthButton_CheckedChanged, which clears bWinAuth and
                // enables the user name and password fields.
                UseSQLAuthButton.Checked = true;
                DirLookUp.likeTextBox.ReadOnly = true;
                DirLookUp.likeTextBox.TextChanged += new EventHandler(UserNameTextBox_TextChanged);
                // This runs after the TextChanged subscription, so assigning the folder also
                // disables OK.
                DirLookUp.likeTextBox.Text = getCommonApplicationDataDBBackupsFolder();
            }
            // The folder box is read-only here, so the path can only come from the lookup's browse
            // button.
            DirLookUp.likeTextBox.ReadOnly = true;
            DirLookUp.likeTextBox.TextChanged += new EventHandler(UserNameTextBox_TextChanged);
		}

        /// <summary>
        /// Gives specpath + "\db", creating it when needed. For example "C:\Data" gives
        /// "C:\Data\db". If creation throws, the error is swallowed and "" is returned.
        /// </summary>
        private string DBFolder(string specpath)
        {
            string dbfolder = specpath + "\\" + "db";
            bool resultdbfolder = false;
            // An existing folder is returned as is. Only a missing one is created.
            if (!System.IO.Directory.Exists(dbfolder))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(dbfolder);
                    resultdbfolder = true;
                }
                catch
                {
                }
            }
            else
            {
                resultdbfolder = true;
            }

            if (resultdbfolder == true)
            {
                return dbfolder;
            }
            else
            {
                return "";
            }
        }

        private string getCommonApplicationDataDBBackupsFolder()
        {
            return DBFolder(AspeSdilene.Tools.AspeCommonApplicationDataDirectory());
        }
        /// <summary>
        /// Builds only the controls, with no security service and no single-mode setup.
        /// </summary>
        NewFirmForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed cleanup happens when disposing is true. The base class is disposed in
			// both cases.
			if (disposing)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewFirmForm));
            this.label1 = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.UseWinAuthButton = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.UseSQLAuthButton = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.UserNameTextBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.NameLabel = new System.Windows.Forms.Label();
            this.NameTextBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.DescLabel = new System.Windows.Forms.Label();
            this.DescTextBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TestButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SQLServerTextBox1 = new System.Windows.Forms.ComboBox();
            this.DirLookUp = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // OkButton
            // 
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.helpProvider.SetShowHelp(this.OkButton, ((bool)(resources.GetObject("OkButton.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.OkButton, resources.GetString("OkButton.ToolTipTitle"));
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // UseWinAuthButton
            // 
            this.UseWinAuthButton.Checked = true;
            this.tableLayoutPanel1.SetColumnSpan(this.UseWinAuthButton, 2);
            resources.ApplyResources(this.UseWinAuthButton, "UseWinAuthButton");
            this.UseWinAuthButton.Name = "UseWinAuthButton";
            this.helpProvider.SetShowHelp(this.UseWinAuthButton, ((bool)(resources.GetObject("UseWinAuthButton.ShowHelp"))));
            this.UseWinAuthButton.TabStop = true;
            this.toolTip.SetToolTipTitle(this.UseWinAuthButton, resources.GetString("UseWinAuthButton.ToolTipTitle"));
            this.UseWinAuthButton.CheckedChanged += new System.EventHandler(this.UseWinAuthButton_CheckedChanged);
            // 
            // UseSQLAuthButton
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.UseSQLAuthButton, 2);
            resources.ApplyResources(this.UseSQLAuthButton, "UseSQLAuthButton");
            this.UseSQLAuthButton.Name = "UseSQLAuthButton";
            this.helpProvider.SetShowHelp(this.UseSQLAuthButton, ((bool)(resources.GetObject("UseSQLAuthButton.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.UseSQLAuthButton, resources.GetString("UseSQLAuthButton.ToolTipTitle"));
            this.UseSQLAuthButton.CheckedChanged += new System.EventHandler(this.UseSQLAuthButton_CheckedChanged);
            // 
            // UserNameLabel
            // 
            resources.ApplyResources(this.UserNameLabel, "UserNameLabel");
            this.UserNameLabel.Name = "UserNameLabel";
            this.helpProvider.SetShowHelp(this.UserNameLabel, ((bool)(resources.GetObject("UserNameLabel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.UserNameLabel, resources.GetString("UserNameLabel.ToolTipTitle"));
            // 
            // UserNameTextBox
            // 
            this.UserNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.UserNameTextBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.UserNameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableLayoutPanel1.SetColumnSpan(this.UserNameTextBox, 2);
            this.UserNameTextBox.EmptyORFull = true;
            resources.ApplyResources(this.UserNameTextBox, "UserNameTextBox");
            this.UserNameTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.UserNameTextBox.MaxLength = 32767;
            this.UserNameTextBox.Multiline = false;
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.PasswordChar = '\0';
            this.UserNameTextBox.PovinnePole = false;
            this.UserNameTextBox.ReadOnly = false;
            this.UserNameTextBox.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.UserNameTextBox, ((bool)(resources.GetObject("UserNameTextBox.ShowHelp"))));
            this.UserNameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.UserNameTextBox.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.UserNameTextBox, resources.GetString("UserNameTextBox.ToolTipTitle"));
            this.UserNameTextBox.TextChanged += new System.EventHandler(this.UserNameTextBox_TextChanged);
            // 
            // PasswordLabel
            // 
            resources.ApplyResources(this.PasswordLabel, "PasswordLabel");
            this.PasswordLabel.Name = "PasswordLabel";
            this.helpProvider.SetShowHelp(this.PasswordLabel, ((bool)(resources.GetObject("PasswordLabel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.PasswordLabel, resources.GetString("PasswordLabel.ToolTipTitle"));
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.PasswordTextBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.PasswordTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableLayoutPanel1.SetColumnSpan(this.PasswordTextBox, 2);
            this.PasswordTextBox.EmptyORFull = true;
            resources.ApplyResources(this.PasswordTextBox, "PasswordTextBox");
            this.PasswordTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PasswordTextBox.MaxLength = 32767;
            this.PasswordTextBox.Multiline = false;
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.PasswordChar = '*';
            this.PasswordTextBox.PovinnePole = false;
            this.PasswordTextBox.ReadOnly = false;
            this.PasswordTextBox.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.PasswordTextBox, ((bool)(resources.GetObject("PasswordTextBox.ShowHelp"))));
            this.PasswordTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.PasswordTextBox.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.PasswordTextBox, resources.GetString("PasswordTextBox.ToolTipTitle"));
            this.PasswordTextBox.TextChanged += new System.EventHandler(this.PasswordTextBox_TextChanged);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.helpProvider.SetShowHelp(this.CancelBtn, ((bool)(resources.GetObject("CancelBtn.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.CancelBtn, resources.GetString("CancelBtn.ToolTipTitle"));
            // 
            // NameLabel
            // 
            resources.ApplyResources(this.NameLabel, "NameLabel");
            this.NameLabel.Name = "NameLabel";
            this.helpProvider.SetShowHelp(this.NameLabel, ((bool)(resources.GetObject("NameLabel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.NameLabel, resources.GetString("NameLabel.ToolTipTitle"));
            // 
            // NameTextBox
            // 
            this.NameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.NameTextBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.NameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableLayoutPanel1.SetColumnSpan(this.NameTextBox, 2);
            this.NameTextBox.EmptyORFull = true;
            resources.ApplyResources(this.NameTextBox, "NameTextBox");
            this.NameTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.NameTextBox.MaxLength = 128;
            this.NameTextBox.Multiline = false;
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.PasswordChar = '\0';
            this.NameTextBox.PovinnePole = false;
            this.NameTextBox.ReadOnly = false;
            this.NameTextBox.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.NameTextBox, ((bool)(resources.GetObject("NameTextBox.ShowHelp"))));
            this.NameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.NameTextBox.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.NameTextBox, resources.GetString("NameTextBox.ToolTipTitle"));
            // 
            // DescLabel
            // 
            resources.ApplyResources(this.DescLabel, "DescLabel");
            this.DescLabel.Name = "DescLabel";
            this.helpProvider.SetShowHelp(this.DescLabel, ((bool)(resources.GetObject("DescLabel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.DescLabel, resources.GetString("DescLabel.ToolTipTitle"));
            // 
            // DescTextBox
            // 
            this.DescTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.DescTextBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.DescTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableLayoutPanel1.SetColumnSpan(this.DescTextBox, 2);
            this.DescTextBox.EmptyORFull = true;
            resources.ApplyResources(this.DescTextBox, "DescTextBox");
            this.DescTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DescTextBox.MaxLength = 32767;
            this.DescTextBox.Multiline = false;
            this.DescTextBox.Name = "DescTextBox";
            this.DescTextBox.PasswordChar = '\0';
            this.DescTextBox.PovinnePole = false;
            this.DescTextBox.ReadOnly = false;
            this.DescTextBox.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.DescTextBox, ((bool)(resources.GetObject("DescTextBox.ShowHelp"))));
            this.DescTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.DescTextBox.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.DescTextBox, resources.GetString("DescTextBox.ToolTipTitle"));
            this.DescTextBox.TextChanged += new System.EventHandler(this.DescTextBox_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // TestButton
            // 
            resources.ApplyResources(this.TestButton, "TestButton");
            this.TestButton.Name = "TestButton";
            this.helpProvider.SetShowHelp(this.TestButton, ((bool)(resources.GetObject("TestButton.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.TestButton, resources.GetString("TestButton.ToolTipTitle"));
            this.TestButton.Click += new System.EventHandler(this.TestButton_Click);
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // SQLServerTextBox1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.SQLServerTextBox1, 2);
            resources.ApplyResources(this.SQLServerTextBox1, "SQLServerTextBox1");
            this.SQLServerTextBox1.Name = "SQLServerTextBox1";
            this.helpProvider.SetShowHelp(this.SQLServerTextBox1, ((bool)(resources.GetObject("SQLServerTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.SQLServerTextBox1, resources.GetString("SQLServerTextBox1.ToolTipTitle"));
            this.SQLServerTextBox1.DropDown += new System.EventHandler(this.SQLServerTextBox1_DropDown);
            this.SQLServerTextBox1.TextChanged += new System.EventHandler(this.SQLServerTextBox_TextChanged);
            // 
            // DirLookUp
            // 
            this.DirLookUp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tableLayoutPanel1.SetColumnSpan(this.DirLookUp, 2);
            this.DirLookUp.ExpressionFilter = "";
            this.DirLookUp.FirstBoxWidth = 112;
            resources.ApplyResources(this.DirLookUp, "DirLookUp");
            this.DirLookUp.Name = "DirLookUp";
            this.DirLookUp.ReadOnly = false;
            this.DirLookUp.SecondTextBoxVisible = true;
            this.DirLookUp.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(I" +
    "SNULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.DirLookUp, ((bool)(resources.GetObject("DirLookUp.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.DirLookUp, resources.GetString("DirLookUp.ToolTipTitle"));
            this.DirLookUp.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.FOLDER;
            this.DirLookUp.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.DirLookUp_OnThreeDotButtonClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.NameTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.DirLookUp, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.OkButton, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.CancelBtn, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.NameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.DescLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.PasswordTextBox, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.DescTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.UserNameTextBox, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.SQLServerTextBox1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.UserNameLabel, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.PasswordLabel, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.UseWinAuthButton, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.UseSQLAuthButton, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.TestButton, 0, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // NewFirmForm
            // 
            this.CancelButton = this.CancelBtn;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewFirmForm";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult lets the caller read OK after Close returns from ShowDialog.
			this.DialogResult=DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The handler does not read Checked, so whenever the event is raised it switches to
		/// Windows sign-in and greys out the credential fields.
		/// </summary>
		private void UseWinAuthButton_CheckedChanged(object sender, System.EventArgs e)
		{
			this.bWinAuth = true;
			this.UserNameLabel.Enabled = false;
			this.UserNameTextBox.Enabled = false;
			this.PasswordLabel.Enabled = false;
			this.PasswordTextBox.Enabled = false;
			// Changing the sign-in method invalidates any earlier test, so OK stays off until the
			// test is run again.
			this.OkButton.Enabled = false;
		}

		/// <summary>
		/// Like the Windows handler, it ignores Checked and applies SQL sign-in whenever it runs.
		/// </summary>
		private void UseSQLAuthButton_CheckedChanged(object sender, System.EventArgs e)
		{
			this.bWinAuth = false;
			this.UserNameLabel.Enabled = true;
			this.UserNameTextBox.Enabled = true;
			this.PasswordLabel.Enabled = true;
			this.PasswordTextBox.Enabled = true;
			// Changing the sign-in method invalidates any earlier test, so OK stays off until the
			// test is run again.
			this.OkButton.Enabled = false;
		}

		private void TestButton_Click(object sender, System.EventArgs e)
		{
            // A company name is required before any server check. OK becomes enabled only when
            // every check in this method passes.
            if (NameTextBox.Text.Length == 0)
            {
                MessageBox.Show(StringResource.GetString("strNeniNazevFirmy"));
                return;
            }

            // May be empty when no folder has been chosen. It is passed to DoDBDirTest as is.
            string specpath = DirLookUp.likeTextBox.Text;
            // The connection string is built from the current field values, so the test reflects
            // exactly what the user has typed.
            string strConnection1 = GetConString();
            /// -- SERVER
            if (SQLServerTextBox1.Text.Length > 0)
            {
                string serverName = SQLServerTextBox1.Text;
                // The remaining checks run only after the server accepts this exact connection
                // string.
                if (security.ConnectionIsPosible(strConnection1) == true)
                {
                    // The folder is checked before the database name. A failure here stops the
                    // test before the existence check runs.
                    if (security.DoDBDirTest(specpath, strConnection1) == true)
                    {
                        // When mod_zmena is set, the database-existence and folder-access checks
                        // are skipped and a successful connection is enough.
                        if (mod_zmena == false)
                        {
                            // An existing database with the same name blocks creation and keeps OK
                            // disabled.
                            if (security.DbExistence(strConnection1, this.NameTextBox.Text) == true)
                            {
                                MessageBox.Show(StringResource.GetString("strDatabazeUzExistuje"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.OkButton.Enabled = false;
                                return;
                            }
                            else
                            {
                                /// ------ KONTROLA ------
                                if (security.IsDBServerLocalOrRemote(serverName) == true)
                                {
                                    // The folder access test only runs when
                                    // IsDBServerLocalOrRemote returns true for this server.
                                    if (security.DirFileTest(DirLookUp.likeTextBox.Text, serverName) == false)
                                    {
                                        MessageBox.Show(StringResource.GetString("strPristuOdepren"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        this.OkButton.Enabled = false;
                                        return;
                                    }

                                    MessageBox.Show(StringResource.GetString("strConnectionCreatedSuccessfully"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    this.OkButton.Enabled = true;
                                    return;
                                }
                                ///------- SERVER ---------
                                else
                                {
                                    MessageBox.Show(StringResource.GetString("strConnectionCreatedSuccessfully"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    this.OkButton.Enabled = true;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            /// ------ SERVER ---------

                            MessageBox.Show(StringResource.GetString("strConnectionCreatedSuccessfully"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.OkButton.Enabled = true;
                            return;
                        }
                    }
                    else
                    {
                        // The first message always appears when DoDBDirTest fails.
                        MessageBox.Show(StringResource.GetString("strNelzeVytvoritFirmu") + "(" + StringResource.GetString("strOmezeniAJ") + ")", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // The second message is only shown when a folder has actually been chosen.
                        if (DirLookUp.likeTextBox.Text.Length > 0)
                            MessageBox.Show(StringResource.GetString("strNelzeVytvoritFirmu") + "(" + StringResource.GetString("strOmezeniUmistneniAJ") + ")", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.OkButton.Enabled = false;
                        return;
                    }
                }
                else
                {
                    // The message is built as prefix + server name + suffix. On this path and when
                    // no server is given, OkButton keeps whatever state it had before.
                    MessageBox.Show(StringResource.GetString("strChybaSpojenia") + serverName + StringResource.GetString("strDosloKChybe"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strNezadanNazevSeveru"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Example in Windows mode with server SRV: workstation id="localhost";packet
		/// size=4096;server="SRV";persist security info=True;integrated security=SSPI;. In SQL mode
		/// the last part becomes integrated security=false;User ID="…";Password="…";.
		/// </summary>
		private string GetConString()
		{
			string connectionString;
			// Each value is wrapped in double quotes, and QuoteValue doubles any embedded quote so
			// the value cannot end early. For example, a server typed as a"b becomes
			// server="a""b";.
			connectionString = "workstation id=\"localhost\";packet size=4096;server=\"" + QuoteValue(this.SQLServerTextBox1.Text) + "\";persist security info=True;";
			// bWinAuth follows the radio buttons, so the string matches whichever sign-in method
			// is checked at the moment it is built.
			if(this.bWinAuth)
			{
				connectionString = connectionString + "integrated security=SSPI;";
			}
			else
			{
				connectionString = connectionString + "integrated security=false;User ID=\"" + QuoteValue(this.UserNameTextBox.Text) + "\";Password=\"" + QuoteValue(this.PasswordTextBox.Text) + "\";";
			}
			return connectionString;
		}

		private static string QuoteValue(string value)
		{
			// A null value is returned as null, and concatenating it adds nothing to the string.
			if (value == null) return value;
			return value.Replace("\"", "\"\"");
		}

		private void DescTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Clearing the description disables OK. Typing a description does not enable it again.
			if (this.DescTextBox.Text == "") 
			{
				this.OkButton.Enabled = false;
			}
		}

		/// <summary>
		/// Also fires when the server is picked from the drop-down list, because that changes the
		/// combo box text.
		/// </summary>
		private void SQLServerTextBox_TextChanged(object sender, EventArgs e)
		{
			// Any edit to the connection fields disables OK, so the user must test again before
			// confirming.
			this.OkButton.Enabled = false;
		}
		/// <summary>
		/// Besides the user name box, the constructor hooks this handler to the folder box, so
		/// choosing a new folder also disables OK.
		/// </summary>
		private void UserNameTextBox_TextChanged(object sender, EventArgs e)
		{
			this.OkButton.Enabled = false;
		}
		/// <summary>
		/// A changed password makes the last test stale, so OK is disabled.
		/// </summary>
		private void PasswordTextBox_TextChanged(object sender, EventArgs e)
		{
			this.OkButton.Enabled = false;
		}
        
		/// <summary>
		/// Runs synchronously on the calling thread, so the drop-down opens only after
		/// GetSQLServers returns.
		/// </summary>
		private void FillItInThread()
		{
            // The wait cursor is set and DoEvents is called so the cursor can repaint before the
            // server list call blocks.
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

			// The list is rebuilt on every drop-down, so each open shows a fresh result from
			// GetSQLServers.
			SQLServerTextBox1.Items.Clear();
			foreach (string item in security.GetSQLServers())
			{
				SQLServerTextBox1.Items.Add(item);
			}

			this.Cursor=Cursors.Default;
		}

		/// <summary>
		/// Each time the list is opened the server is queried again. There is no caching.
		/// </summary>
		private void SQLServerTextBox1_DropDown(object sender, System.EventArgs e)
		{
			this.FillItInThread();
		}

		/// <summary>
		/// Both ways of picking a folder write their result into DirLookUp.likeTextBox. Through the
		/// TextChanged handler set in the constructor, that also disables OK.
		/// </summary>
		private void DirLookUp_OnThreeDotButtonClick(object sender)
		{
			// A server name and a working connection are both needed before any folder can be
			// picked.
			if (this.SQLServerTextBox1.Text.Length > 0)
			{
				string serverName = this.SQLServerTextBox1.Text;
				string connectionString=this.GetConString();
				// The connection string is built from the current fields, so the folder is looked
				// up under the sign-in method that is checked right now.
				if(this.security.ConnectionIsPosible(connectionString))
				{
					// The local folder browser is used only when the server reports this machine's
					// name and is judged local. Otherwise the folder tree is read through the
					// server.
					if (security.ServerEnvironmentMachineName() == System.Environment.MachineName && security.IsDBServerLocalOrRemote(serverName) == true)
					{
						if(this.folderBrowserDialog1.ShowDialog()==DialogResult.OK)
						{
							DirLookUp.likeTextBox.Text=this.folderBrowserDialog1.SelectedPath;
						}
					}
					else
					{
						// The dialog receives the security service, the server name and a freshly
						// built connection string, along with two localized caption texts.
						DirectoryTreeHost.frmServerDirectories a=new DirectoryTreeHost.frmServerDirectories(this.security,serverName,this.GetConString(),StringResource.GetString("strVyberAdresarSQL"),StringResource.GetString("strAdresarUlozeniMDF"),false);

						if(a.ShowDialog()==DialogResult.OK)
						{
							// Remove(2,1) deletes the single character at index 2 of the returned
							// path, so the path must be at least three characters long.
							this.DirLookUp.likeTextBox.Text=a.SelectedPath.Remove(2,1);
						}
					}
				}
				else
				{
					MessageBox.Show(StringResource.GetString("strChybaSpojenia")+serverName+StringResource.GetString("strDosloKChybe"));
				}
			}
			else
			{
				MessageBox.Show(StringResource.GetString("strNezadanNazevSeveru"));
			}
		}
		private void DirLookUp_TextChanged(object sender, System.EventArgs e)
		{
			this.OkButton.Enabled = false;
		}

		/// <summary>
		/// KeyPress filter for typed characters. Setting Handled drops the character before it
		/// reaches the text box.
		/// </summary>
		private void TxtBoxOnKeyPress(object sender, KeyPressEventArgs keyPressEventArgs)
		{
			// Any character that takes more than one byte in UTF-8 is rejected, so only ASCII gets
			// through. For example 'é' encodes to 2 bytes and is dropped, while 'e' is 1 byte and
			// goes on to the next check.
			if (Encoding.UTF8.GetByteCount(new char[] { keyPressEventArgs.KeyChar }) > 1)
			{
				keyPressEventArgs.Handled = true;
				return;
			}
			// Among the remaining characters, only letters, digits and '_' are accepted. A space
			// or '-' is swallowed by setting Handled.
			if (!IsAllLettersOrDigitsOrUnderscores(keyPressEventArgs.KeyChar)) keyPressEventArgs.Handled = true;
		}

		/// <summary>
		/// Char.IsLetterOrDigit also accepts non-ASCII letters. The ASCII-only limit comes from the
		/// byte-count check in TxtBoxOnKeyPress, not from this method.
		/// </summary>
		private bool IsAllLettersOrDigitsOrUnderscores(char c)
		{
			if(!Char.IsLetterOrDigit(c) && c != '_') return false;
			return true;
		}
	}
}
