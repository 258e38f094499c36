/*
 * Lets the installer user pick a SQL Server instance, an authentication mode and a data folder,
 * and checks them before the dialog can be confirmed with OK. Opening the server drop-down runs
 * SqlServerInfo.Seek, keeps the result in servs, and fills the list with network servers of major
 * version 10 or higher plus local instances read from the registry. Choosing an entry looks it up
 * in servs to set the authentication options and version label, and puts DefaulMDFDir or an empty
 * string into the folder box depending on whether the server is local. The test button opens a
 * master connection built from the current choices, checks the server version and existing product
 * databases, and otherwise has the server create and drop a database in the folder, plus an attach
 * test for local servers. Edits to the server, credentials or folder disable OK, so a test has to
 * pass after the last edit, and the public fields expose the choices to whoever shows the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using Util;
using InstallLib.DirectoryTreeControl;

using System.ServiceProcess;
using InstallLib.DialogServices;

namespace InstallLib
{
    public class SQLServerForm : Form
    {
        /// <summary>
        /// Caption used for every message box this dialog shows.
        /// </summary>
        private const string WndCaption = "ASPE 10";
        /// <summary>
        /// Set by both authentication radio handlers. The connection string itself is built from
        /// UseWinAuthButton.Checked, not from this field.
        /// </summary>
        public bool bWinAuth;
        private Button OkButton;
        private RadioButton UseWinAuthButton;
        private RadioButton UseSQLAuthButton;
        private Label UserNameLabel;
        public TextBox UserNameTextBox;
        private Label PasswordLabel;
        public TextBox PasswordTextBox;
        private Button CancelBtn;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        public CheckBox chkBoxAsService;
        public ComboBox SQLServerTextCombo;
        private Label label11;
        private Label label1;
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.Container components;
        private Button TestButton;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private GroupBox groupBox3;
        private Label label3;
        private CheckBox checkBox2;
        public TextBox txtSentSvr;
        public CheckBox checkBoxSNK;
        private LinkLabel linkLabel1;
        public TextBox textBoxJMENO;
        private Label labelHESLO;
        public TextBox textBoxHESLO;
        private Label labelJM;
        private Button button1;
        public RadioButton radioButtonTU;
        public RadioButton radioButtonMU;
        public CheckBox chkBoxRunService;
        private FolderBrowserDialog folderBrowserDialog1;
        private Panel panel1;
        private Label label2;
        public TextBox textBoxDirectory;
        private Button buttonDirSelect;
        private Button button3;
        private IWin32Window owner;
        /// <summary>
        /// Result of the last SqlServerInfo.Seek call. It is null until the drop-down has been
        /// opened once, and FindServerInfo searches it.
        /// </summary>
        private SqlServerInfo[] servs;
        /// <summary>
        /// Folder written into the folder box whenever the selected server is judged local.
        /// </summary>
        private string DefaulMDFDir = string.Empty;

        /// <summary>
        /// DefaulMDFDir is the folder offered for local servers. Windows authentication starts
        /// selected.
        /// </summary>
        public SQLServerForm(string DefaulMDFDir, IWin32Window _owner)
        {
            // Must run first, because every control used below and in the handlers is created
            // there.
            InitializeComponent();
            // Matches UseWinAuthButton, which InitializeComponent creates already checked.
            this.bWinAuth = true;
            this.owner = _owner;
            this.DefaulMDFDir = DefaulMDFDir;
        }

        /// <summary>
        /// This constructor leaves owner null and DefaulMDFDir empty, so local servers get an empty
        /// folder.
        /// </summary>
        public SQLServerForm()
        {
            // bWinAuth keeps its default false here, while UseWinAuthButton still starts checked.
            InitializeComponent();
        }

        /// <summary>
        /// Standard disposal: managed components only when disposing is true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SQLServerForm));
            this.label11 = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.UseWinAuthButton = new System.Windows.Forms.RadioButton();
            this.UseSQLAuthButton = new System.Windows.Forms.RadioButton();
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.UserNameTextBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxDirectory = new System.Windows.Forms.TextBox();
            this.buttonDirSelect = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SQLServerTextCombo = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonTU = new System.Windows.Forms.RadioButton();
            this.radioButtonMU = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxJMENO = new System.Windows.Forms.TextBox();
            this.labelHESLO = new System.Windows.Forms.Label();
            this.textBoxHESLO = new System.Windows.Forms.TextBox();
            this.labelJM = new System.Windows.Forms.Label();
            this.chkBoxAsService = new System.Windows.Forms.CheckBox();
            this.chkBoxRunService = new System.Windows.Forms.CheckBox();
            this.TestButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBoxSNK = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSentSvr = new System.Windows.Forms.TextBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // OkButton
            // 
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // UseWinAuthButton
            // 
            this.UseWinAuthButton.Checked = true;
            resources.ApplyResources(this.UseWinAuthButton, "UseWinAuthButton");
            this.UseWinAuthButton.Name = "UseWinAuthButton";
            this.UseWinAuthButton.TabStop = true;
            this.UseWinAuthButton.CheckedChanged += new System.EventHandler(this.UseWinAuthButton_CheckedChanged);
            // 
            // UseSQLAuthButton
            // 
            resources.ApplyResources(this.UseSQLAuthButton, "UseSQLAuthButton");
            this.UseSQLAuthButton.Name = "UseSQLAuthButton";
            this.UseSQLAuthButton.CheckedChanged += new System.EventHandler(this.UseSQLAuthButton_CheckedChanged);
            // 
            // UserNameLabel
            // 
            resources.ApplyResources(this.UserNameLabel, "UserNameLabel");
            this.UserNameLabel.Name = "UserNameLabel";
            // 
            // UserNameTextBox
            // 
            resources.ApplyResources(this.UserNameTextBox, "UserNameTextBox");
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.TextChanged += new System.EventHandler(this.UserNameTextBox_TextChanged);
            // 
            // PasswordLabel
            // 
            resources.ApplyResources(this.PasswordLabel, "PasswordLabel");
            this.PasswordLabel.Name = "PasswordLabel";
            // 
            // PasswordTextBox
            // 
            resources.ApplyResources(this.PasswordTextBox, "PasswordTextBox");
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.TextChanged += new System.EventHandler(this.PasswordTextBox_TextChanged);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Abort;
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.SQLServerTextCombo);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.UseWinAuthButton);
            this.groupBox1.Controls.Add(this.UseSQLAuthButton);
            this.groupBox1.Controls.Add(this.UserNameTextBox);
            this.groupBox1.Controls.Add(this.PasswordLabel);
            this.groupBox1.Controls.Add(this.PasswordTextBox);
            this.groupBox1.Controls.Add(this.UserNameLabel);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBoxDirectory);
            this.panel1.Controls.Add(this.buttonDirSelect);
            this.panel1.Controls.Add(this.button3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxDirectory
            // 
            resources.ApplyResources(this.textBoxDirectory, "textBoxDirectory");
            this.textBoxDirectory.Name = "textBoxDirectory";
            this.textBoxDirectory.ReadOnly = true;
            this.textBoxDirectory.TextChanged += new System.EventHandler(this.textBoxDirectory_TextChanged);
            // 
            // buttonDirSelect
            // 
            resources.ApplyResources(this.buttonDirSelect, "buttonDirSelect");
            this.buttonDirSelect.Name = "buttonDirSelect";
            this.buttonDirSelect.Click += new System.EventHandler(this.buttonDirSelect_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SQLServerTextCombo
            // 
            resources.ApplyResources(this.SQLServerTextCombo, "SQLServerTextCombo");
            this.SQLServerTextCombo.Name = "SQLServerTextCombo";
            this.SQLServerTextCombo.DropDown += new System.EventHandler(this.SQLServerTextCombo_DropDown);
            this.SQLServerTextCombo.SelectedIndexChanged += new System.EventHandler(this.SQLServerTextCombo_SelectedIndexChanged);
            this.SQLServerTextCombo.TextChanged += new System.EventHandler(this.SQLServerTextCombo_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonTU);
            this.groupBox2.Controls.Add(this.radioButtonMU);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.textBoxJMENO);
            this.groupBox2.Controls.Add(this.labelHESLO);
            this.groupBox2.Controls.Add(this.textBoxHESLO);
            this.groupBox2.Controls.Add(this.labelJM);
            this.groupBox2.Controls.Add(this.chkBoxAsService);
            this.groupBox2.Controls.Add(this.chkBoxRunService);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButtonTU
            // 
            resources.ApplyResources(this.radioButtonTU, "radioButtonTU");
            this.radioButtonTU.Name = "radioButtonTU";
            this.radioButtonTU.UseVisualStyleBackColor = true;
            // 
            // radioButtonMU
            // 
            resources.ApplyResources(this.radioButtonMU, "radioButtonMU");
            this.radioButtonMU.Checked = true;
            this.radioButtonMU.Name = "radioButtonMU";
            this.radioButtonMU.TabStop = true;
            this.radioButtonMU.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // textBoxJMENO
            // 
            resources.ApplyResources(this.textBoxJMENO, "textBoxJMENO");
            this.textBoxJMENO.Name = "textBoxJMENO";
            // 
            // labelHESLO
            // 
            resources.ApplyResources(this.labelHESLO, "labelHESLO");
            this.labelHESLO.Name = "labelHESLO";
            // 
            // textBoxHESLO
            // 
            resources.ApplyResources(this.textBoxHESLO, "textBoxHESLO");
            this.textBoxHESLO.Name = "textBoxHESLO";
            this.textBoxHESLO.UseSystemPasswordChar = true;
            // 
            // labelJM
            // 
            resources.ApplyResources(this.labelJM, "labelJM");
            this.labelJM.Name = "labelJM";
            // 
            // chkBoxAsService
            // 
            resources.ApplyResources(this.chkBoxAsService, "chkBoxAsService");
            this.chkBoxAsService.Name = "chkBoxAsService";
            this.chkBoxAsService.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // chkBoxRunService
            // 
            this.chkBoxRunService.Checked = true;
            this.chkBoxRunService.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkBoxRunService, "chkBoxRunService");
            this.chkBoxRunService.Name = "chkBoxRunService";
            // 
            // TestButton
            // 
            resources.ApplyResources(this.TestButton, "TestButton");
            this.TestButton.Name = "TestButton";
            this.TestButton.Click += new System.EventHandler(this.TestButton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.TestButton);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.linkLabel1);
            this.groupBox3.Controls.Add(this.checkBoxSNK);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.txtSentSvr);
            this.groupBox3.Controls.Add(this.checkBox2);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            // 
            // checkBoxSNK
            // 
            resources.ApplyResources(this.checkBoxSNK, "checkBoxSNK");
            this.checkBoxSNK.Name = "checkBoxSNK";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtSentSvr
            // 
            resources.ApplyResources(this.txtSentSvr, "txtSentSvr");
            this.txtSentSvr.Name = "txtSentSvr";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            this.folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;
            //
            // SQLServerForm
            //
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SQLServerForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        public void DisableRunService()
        {
            // Clears both service options. Service start then stays off unless the user checks
            // them again.
            this.chkBoxRunService.Checked = false;
            // If the box was checked, clearing it raises CheckedChanged, and
            // checkBox1_CheckedChanged then disables chkBoxRunService as well.
            this.chkBoxAsService.Checked = false;
            this.chkBoxAsService.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
        }

        /// <summary>
        /// Always connects to master, because the checks create, attach and look up databases at
        /// server level.
        /// </summary>
        private string GetMasterConnectionString()
        {
            // Example with Windows authentication and server "(local)\SQLEXPRESS": "Data
            // Source=(local)\SQLEXPRESS;Initial Catalog=master;Integrated Security=True".
            string connectionString = string.Empty;

            // The branch is chosen from the radio button's current state, so the string always
            // follows what the user sees selected.
            if (this.UseWinAuthButton.Checked)
            {
                connectionString = string.Format(
                    "Data Source={0};Initial Catalog=master;Integrated Security=True",
                    this.SQLServerTextCombo.Text);

            }
            else
            {
                // The SQL login values are taken from the text boxes as typed and placed into the
                // string by string.Format.
                connectionString = string.Format(
                     "Data Source={0};Initial Catalog=master;User ID={1};Password={2}",
                     this.SQLServerTextCombo.Text,
                     this.UserNameTextBox.Text,
                     this.PasswordTextBox.Text);
            }

            return connectionString;
        }

        /// <summary>
        /// Only this button returns DialogResult.OK. CancelBtn is set to Abort in
        /// InitializeComponent, and ControlBox is false, so these two buttons are the way out.
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Runs whenever the button's checked state changes in either direction, and always applies
        /// the Windows-authentication state: credentials disabled and OK disabled.
        /// </summary>
        private void UseWinAuthButton_CheckedChanged(object sender, System.EventArgs e)
        {
            bWinAuth = true;
            UserNameLabel.Enabled = false;
            UserNameTextBox.Enabled = false;
            PasswordLabel.Enabled = false;
            PasswordTextBox.Enabled = false;

            // Changing authentication disables OK, so a successful test must be run again before
            // the dialog can be confirmed.
            this.OkButton.Enabled = false;
        }

        /// <summary>
        /// Mirror of the Windows handler: enables the credential fields and disables OK on every
        /// change of this button's state.
        /// </summary>
        private void UseSQLAuthButton_CheckedChanged(object sender, System.EventArgs e)
        {
            bWinAuth = false;
            this.UserNameLabel.Enabled = true;
            this.UserNameTextBox.Enabled = true;
            this.PasswordLabel.Enabled = true;
            this.PasswordTextBox.Enabled = true;

            this.OkButton.Enabled = false;
        }

        /// <summary>
        /// Probes for a service of this name by reading its Status.
        /// </summary>
        private void CheckService()
        {
            string serviceName = "Aspe Server Service";

            ServiceController serviceController =
                new ServiceController(serviceName);

            try
            {
                // The value is only read to find out whether the service lookup succeeds. When it
                // fails with InvalidOperationException, the failure is traced and the method
                // returns.
                ServiceControllerStatus status = serviceController.Status;
            }
            catch (InvalidOperationException)
            {
                Trace.WriteLine("sc_installed = false");
                return;
            }
        }

        /// <summary>
        /// Handler wired to chkBoxAsService in InitializeComponent.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // The run option only makes sense when the product is installed as a service.
            if (this.chkBoxAsService.Checked)
            {
                this.chkBoxRunService.Enabled = true;
            }
            else
            {
                this.chkBoxRunService.Enabled = false;
            }
        }

        private void FillItInThread()
        {
            // The work runs on the UI thread. DoEvents lets the wait cursor appear before the
            // blocking Seek call.
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            // The list is rebuilt every time the drop-down opens.
            SQLServerTextCombo.Items.Clear();

            // Replaces servs with a fresh scan, so FindServerInfo always searches the servers
            // found by the most recent drop-down.
            servs = SqlServerInfo.Seek();

            ArrayList servers = GetSQLServerList();
            foreach (string s in servers)
            {
                this.SQLServerTextCombo.Items.Add(s);
            }
            // Items were just cleared, so SelectedIndex was -1. Setting it to 0 raises
            // SelectedIndexChanged, which sets the authentication options and the folder for the
            // first entry.
            if (SQLServerTextCombo.Items.Count > 0) SQLServerTextCombo.SelectedIndex = 0;

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds the display list: network servers from servs, filtered and sorted, then local
        /// instances from the registry added in front.
        /// </summary>
        private ArrayList GetSQLServerList()
        {
            ArrayList arr = new ArrayList();
            foreach (SqlServerInfo info in servs)
            {
                // Entries for this machine are skipped here. Local instances are added below from
                // the registry as "(local)" names instead.
                if (info.ServerName == Environment.MachineName) continue;
                // Only major version 10 and above is listed. A default instance (MSSQLSERVER) is
                // shown by server name alone, and a named one as "server\instance".
                if (SysInfo.ver1(info.Version) >= 10)
                {
                    if (info.InstanceName == "MSSQLSERVER")
                        arr.Add(info.ServerName);
                    else
                        arr.Add(info.ServerName + '\\' + info.InstanceName);
                }
            }
            // Sorting happens before the local instances are added. Each local one is then
            // inserted at index 0, so local entries come first, in reverse order of discovery.
            arr.Sort();

            /* pokud jde o 64 bitovou instalaci, chci automaticky otestovat instance na lokalu (pokud existuji)*/
            if (SysInfo.IsOS64Bit())
            {
                // Both the 64-bit and 32-bit registry views are read, so instances of either
                // bitness are found. IndexOf below keeps an instance listed in both views from
                // appearing twice.
                this.DetectAndAddV9LocalInstance(arr, SysInfo.KEY_WOW64_64KEY | SysInfo.KEY_READ);
                // Example: Seek finds "SRV2" and "SRV1\A", which sort to ["SRV1\A", "SRV2"]. The
                // registry then lists MSSQLSERVER and SQLEXPRESS, giving ["(local)\SQLEXPRESS",
                // "(local)", "SRV1\A", "SRV2"].
                this.DetectAndAddV9LocalInstance(arr, SysInfo.KEY_WOW64_32KEY | SysInfo.KEY_READ);
            }
            else
            {
                // On a 32-bit system the same registry scan is done through the .NET registry API,
                // without choosing a registry view.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server");
                if (key != null)
                {
                    object val = key.GetValue("InstalledInstances");
                    if (val != null)
                    {
                        // InstalledInstances is read as a multi-string value, which arrives as a
                        // string array.
                        string[] arrInst = (string[])val;
                        if (arrInst.Length > 0)
                        {
                            foreach (string inst in arrInst)
                            {
                                string strInst = "";
                                if (inst == "MSSQLSERVER")
                                {
                                    strInst = "(local)";
                                }
                                else
                                {
                                    strInst = "(local)\\" + inst;
                                }

                                // Each instance's version lives under its own key, named after the
                                // instance from InstalledInstances.
                                string path = string.Format("SOFTWARE\\Microsoft\\Microsoft SQL Server\\{0}\\MSSQLServer\\CurrentVersion", inst);
                                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path);
                                if (key != null)
                                {
                                    val = key.GetValue("CurrentVersion");
                                    // An instance is listed only when CurrentVersion is a string
                                    // and passes SysInfo.JeV9Plus. A missing key or value leaves
                                    // it out without error.
                                    if ((val is string) && (SysInfo.JeV9Plus(val.ToString())))
                                    {
                                        if (arr.IndexOf(strInst) < 0)
                                        {
                                            // IndexOf keeps a name that is already listed from
                                            // being added twice.
                                            arr.Insert(0, strInst);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return arr;
        }

        /// <summary>
        /// Adds a "(local)" entry for each instance listed under InstalledInstances whose
        /// CurrentVersion passes JeV9Plus. A return value of 0 from RegOpenKeyEx means success.
        /// </summary>
        private void DetectAndAddV9LocalInstance(ArrayList al, int samDesired)
        {
            IntPtr hKey;
            // samDesired carries both the access right and the registry view flag, so one call
            // reads the view chosen by the caller.
            int retValue = SysInfo.RegOpenKeyEx(SysInfo.HKEY_LOCAL_MACHINE, @"SOFTWARE\Microsoft\Microsoft SQL Server", 0, samDesired, out hKey);
            if (retValue == 0)
            {
                try
                {
                    object val = SysInfo.RegQueryValue(hKey, "InstalledInstances");
                    // Anything other than a string array, including a missing value, leaves the
                    // list unchanged.
                    if (val is string[])
                    {
                        foreach (string inst in (string[])val)
                        {
                            string instance;
                            if (inst == "MSSQLSERVER")
                            {
                                instance = "(local)";
                            }
                            else
                            {
                                instance = "(local)\\" + inst;
                            }

                            string path = string.Format("SOFTWARE\\Microsoft\\Microsoft SQL Server\\{0}\\MSSQLServer\\CurrentVersion", inst);
                            // The per-instance version key is opened with the same view flags, so
                            // the version is read from the same bitness as the instance list.
                            retValue = SysInfo.RegOpenKeyEx(SysInfo.HKEY_LOCAL_MACHINE, path, 0, samDesired, out hKey);
                            if (retValue == 0)
                            {
                                val = SysInfo.RegQueryValue(hKey, "CurrentVersion");
                                if ((val is string) && (SysInfo.JeV9Plus(val.ToString())))
                                {
                                    if (al.IndexOf(instance) < 0)
                                    {
                                        al.Insert(0, instance);
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even if a query throws, so the handle is released on the failure path
                    // as well.
                    SysInfo.RegCloseKey(hKey);
                }
            }
        }

        /// <summary>
        /// Every opening of the drop-down runs the full scan again and blocks the UI until it
        /// finishes.
        /// </summary>
        private void SQLServerTextCombo_DropDown(object sender, System.EventArgs e)
        {
            FillItInThread();
        }

        /// <summary>
        /// Maps the displayed text back to a Seek result by rebuilding the display name the same
        /// way GetSQLServerList does. Example: ServerName "SRV1" with InstanceName "A" matches
        /// "SRV1\A".
        /// </summary>
        private SqlServerInfo FindServerInfo(string findStr)
        {
            foreach (SqlServerInfo info in this.servs)
            {
                if (info.InstanceName == "MSSQLSERVER")
                {
                    // Both sides are trimmed before comparing. The comparison is case-sensitive.
                    if (info.ServerName.Trim() == findStr.Trim()) return info;
                }
                else
                {
                    if ((info.ServerName + '\\' + info.InstanceName).Trim() == findStr.Trim())
                        return info;
                }
            }
            // Returns null when the text was typed in or came from the registry scan rather than
            // from Seek.
            return null;
        }

        private void SQLServerTextCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With empty text there is nothing to look up, but the folder box is still updated
            // below.
            if (SQLServerTextCombo.Text.Length > 0)
            {
                // servs is assigned in FillItInThread before any item is added, so a selection
                // implies it is set.
                SqlServerInfo info = FindServerInfo(this.SQLServerTextCombo.Text);
                if (info != null)
                {
                    // A server that does not report integrated security forces SQL authentication.
                    if (info.IntegratedSecurity == false)
                    {
                        // Checking UseSQLAuthButton raises its CheckedChanged, which enables the
                        // credential fields and disables OK.
                        this.UseWinAuthButton.Enabled = false;
                        this.UseSQLAuthButton.Checked = true;
                    }
                    else
                    {
                        // Windows authentication becomes available again but is not re-selected.
                        // The current radio choice stays.
                        this.UseWinAuthButton.Enabled = true;
                    }
                    System.Text.StringBuilder versionString = new System.Text.StringBuilder();
                    // The version label is only updated for servers found by Seek. Registry-only
                    // "(local)" entries keep the previous label text.
                    versionString.AppendFormat("    Version: {0}", info.Version.ToString());
                    label1.Text = versionString.ToString();
                }
            }
            // Re-enables folder selection, which TestButton_Click turns off when product databases
            // already exist.
            buttonDirSelect.Enabled = true;

            // Local servers get the default data folder. For remote ones the folder is cleared,
            // because the default path refers to this machine.
            if (IsDBServerLocalOrRemote(this.SQLServerTextCombo.Text))
            {
                // Changing the folder text raises textBoxDirectory_TextChanged, which disables OK.
                this.textBoxDirectory.Text = this.DefaulMDFDir;
            }
            else
            {
                this.textBoxDirectory.Text = "";
            }
        }

        /// <summary>
        /// A local server gets a plain folder browser on this machine. A remote server gets a
        /// browser fed with the master connection string, so its folders are listed from the
        /// server's side.
        /// </summary>
        private void buttonDirSelect_Click(object sender, System.EventArgs e)
        {
            if (this.SQLServerTextCombo.Text.Length == 0)
            {
                // The folder choice depends on whether the server is local, so a server must be
                // named first.
                MessageBox.Show(StringResource.LoadString("strVyberteSQLServer"), WndCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (IsDBServerLocalOrRemote(this.SQLServerTextCombo.Text))
            {
                Trace.WriteLine("Starting Local folder dialog.");
                // fbDialog is limited to file-system folders by BIF_RETURNONLYFSDIRS.
                fbDialog dlg = new fbDialog();
                dlg.Title = "My Title";
                dlg.Flags = BrowseFlags.BIF_RETURNONLYFSDIRS;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Trace.WriteLine("Selected: " + dlg.DirectoryPath);
                    DirectoryTester(dlg.DirectoryPath);
                }
            }
            else
            {
                Trace.WriteLine("Starting Remote folder dialog. With: " + this.SQLServerTextCombo.Text);
                // The connection string is built from the current authentication choice, so wrong
                // credentials surface inside this dialog.
                frmServerDirectories dlg = new frmServerDirectories(this.SQLServerTextCombo.Text, GetMasterConnectionString());
                DialogResult dlgResult = dlg.ShowDialog();
                if (dlgResult == DialogResult.OK)
                {
                    // Remove(2, 1) drops the character at index 2 of the path returned by the
                    // remote browser before it is stored. The path must have at least three
                    // characters, or Remove throws ArgumentOutOfRangeException.
                    string sadres = dlg.SelectedPath.Remove(2, 1);
                    DirectoryTester(sadres);
                }
            }
        }

        /// <summary>
        /// Only assigns the text. textBoxDirectory_TextChanged then disables OK until the next
        /// test.
        /// </summary>
        private void DirectoryTester(string strPath)
        {
            textBoxDirectory.Text = strPath;
        }

        /// <summary>
        /// Resolves host through DNS and compares every resulting address with loopback and with
        /// the addresses of this machine's own host name.
        /// </summary>
        private static bool IsLocalIpAddress(string host)
        {
            try
            {
                // get host IP addresses
                System.Net.IPAddress[] hostIPs = System.Net.Dns.GetHostAddresses(host);
                // get local IP addresses
                System.Net.IPAddress[] localIPs = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());

                foreach (System.Net.IPAddress hostIP in hostIPs)
                {
                    // is localhost
                    if (System.Net.IPAddress.IsLoopback(hostIP)) return true;

                    foreach (System.Net.IPAddress localIP in localIPs)
                    {
                        if (hostIP.Equals(localIP)) return true;
                    }
                }
            }
            catch { }
            // Reached when no address matched or when resolution threw. An unresolvable name is
            // therefore treated as remote.
            return false;
        }

        /// <summary>
        /// True means the server runs on this machine.
        /// </summary>
        public bool IsDBServerLocalOrRemote(string strServer)
        {
            string strName = string.Empty;
            // Only the host part before the first backslash is tested, so "(local)\SQLEXPRESS"
            // becomes "(LOCAL)" and returns true. A name starting with a backslash is tested
            // whole.
            if (strServer.IndexOf('\\') > 0)
            {
                strName = strServer.Substring(0, strServer.IndexOf('\\')).ToUpper();
            }
            else
            {
                strName = strServer.ToUpper();
            }

            // Example: ".\SQLEXPRESS" is cut to ".", which returns true here. "localhost" is not
            // matched here and is decided by the DNS check.
            if (strName.ToUpper() == "(LOCAL)" || strName == ".")
            {
                return true;
            }

            // Any other name is resolved through DNS and compared with loopback and this machine's
            // own addresses.
            return IsLocalIpAddress(strName);
        }

        /// <summary>
        /// Extracts the product's master .mdf, copies it into the target folder under a temporary
        /// name, then attaches and detaches it. This checks that the server can use a file copied
        /// in from outside.
        /// </summary>
        private bool AttachDirTest(string strDBpath, SqlConnection connection)
        {
            bool bRetVal = true;

            // The return value is used as the path of the extracted source file, which is copied
            // and then deleted during cleanup.
            string strMDFSrc = CustomInstaller.ExtrahujToTMP("\\db\\", "aspe.7zd", "aspe_master.mdf");

            // strDBpath arrives from DoDirTest already ending in a backslash, so this produces a
            // doubled separator, such as "D:\Data\\aspe_masterTMP.mdf".
            string strMDFNew = strDBpath + @"\aspe_masterTMP.mdf";
            // Only the data file is copied. The cleanup also removes a log file under this name if
            // one exists.
            string strLOGNew = strDBpath + @"\aspe_masterTMP_log.ldf";
            Trace.WriteLine(strMDFSrc);
            Trace.WriteLine(strMDFNew);
            try
            {
                File.Copy(strMDFSrc, strMDFNew, true);

                // Single quotes in the path are doubled because the path sits inside a T-SQL
                // string literal.
                SqlCommand cmd = new SqlCommand("sp_attach_single_file_db aspe_masterTMP,'" + strMDFNew.Replace("'", "''") + "'", connection);
                cmd.ExecuteNonQuery();
                Trace.WriteLine("test attach");
            }
            catch (SqlException ex)
            {
                Trace.WriteLine(ex.Message);
                // Only SqlException is caught here, and error 5105 does not fail the test. Any
                // other SQL error marks the folder unusable. A File.Copy failure is not caught and
                // reaches the caller, where TestButton_Click shows its message.
                if (ex.Number != 5105) // neni prava pro zapis
                {
                    bRetVal = false;

                }

            }
            // Detach runs even when the attach failed, so the temporary database never stays
            // attached. If nothing was attached, this raises its own error, which again fails the
            // test unless its number is 5105.
            try
            {
                SqlCommand cmd = new SqlCommand("sp_detach_db aspe_masterTMP", connection);
                cmd.ExecuteNonQuery();
                Trace.WriteLine("test detach");
            }
            catch (SqlException exD)
            {
                Trace.WriteLine(exD.Message);
                if (exD.Number != 5105) // neni prava pro zapis
                {
                    bRetVal = false;

                }
            }

            // Cleanup also deletes the extracted source file. Delete failures are only traced and
            // never change the result.
            try
            {
                if (File.Exists(strMDFNew))
                {
                    File.Delete(strMDFNew);
                }
                if (File.Exists(strLOGNew))
                {
                    File.Delete(strLOGNew);
                }
                if (File.Exists(strMDFSrc))
                {
                    File.Delete(strMDFSrc);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }

            return bRetVal;

        }

        /// <summary>
        /// Checks that the server can create and drop a database in strDBpath. Returns false on any
        /// failure and never throws.
        /// </summary>
        private bool DoDirTest(string strDBpath, SqlConnection connection)
        {
            bool bRetVal = true;
            string strQuery = string.Empty;

            if (strDBpath.Length > 0)
            {
                // Trailing backslashes are trimmed and exactly one is put back, so "D:\Data\\"
                // becomes "D:\Data\" and the data file becomes "D:\Data\test$$$.mdf". Single
                // quotes are doubled because the path sits inside a T-SQL string literal.
                strDBpath = strDBpath.TrimEnd(new char[] { '\\' }) + @"\";

                // One batch creates the test database with its data file in the folder and then
                // drops it if it exists, so nothing is left behind on success.
                strQuery = string.Format("CREATE DATABASE tesst ON ( NAME = tesst_dat, FILENAME = '{0}test$$$.mdf');IF  EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'tesst')	DROP DATABASE [tesst];",
                                        strDBpath.Replace("'", "''"));

            }
            else
            {
                // With no folder chosen, the database is created in the server's default location,
                // and the attach test below is skipped.
                strQuery = "CREATE DATABASE tesst;IF  EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'tesst')	DROP DATABASE [tesst];";
            }

            try
            {
                SqlCommand cmd = new SqlCommand(strQuery, connection);
                // Allows up to 30 seconds for creating and dropping the database.
                cmd.CommandTimeout = 30;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(strQuery);
                    Trace.WriteLine(ex.Message);
                    bRetVal = false;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                bRetVal = false;
            }
            // test atach
            if ((bRetVal)
                && (strDBpath.Length > 0)
                && IsDBServerLocalOrRemote(this.SQLServerTextCombo.Text))
            {
                bRetVal = this.AttachDirTest(strDBpath, connection);
            }

            return bRetVal;

        }

        /// <summary>
        /// Resets the folder box to the default for a local server or empties it for a remote one.
        /// Nothing happens while no server is named.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            if (this.SQLServerTextCombo.Text.Length > 0)
            {
                if (IsDBServerLocalOrRemote(this.SQLServerTextCombo.Text))
                {
                    this.textBoxDirectory.Text = DefaulMDFDir;
                }
                else
                {
                    this.textBoxDirectory.Text = "";
                }
            }
        }

        /// <summary>
        /// Also fires when the code itself sets the folder, for example after a server is selected
        /// or a folder is browsed.
        /// </summary>
        private void textBoxDirectory_TextChanged(object sender, System.EventArgs e)
        {
            // Any change to the server, credentials or folder disables OK until the test passes
            // again.
            this.OkButton.Enabled = false;
        }

        private void UserNameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.OkButton.Enabled = false;
        }

        private void PasswordTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.OkButton.Enabled = false;
        }

        /// <summary>
        /// Fires for typed text and for drop-down selections alike, so picking another server also
        /// disables OK.
        /// </summary>
        private void SQLServerTextCombo_TextChanged(object sender, System.EventArgs e)
        {
            this.OkButton.Enabled = false;
        }

        /// <summary>
        /// Validates the input, then runs the server checks on one connection that the using block
        /// disposes. OK is enabled only on the two success paths.
        /// </summary>
        private void TestButton_Click(object sender, System.EventArgs e)
        {
            if (this.SQLServerTextCombo.Text.Length == 0)
            {
                MessageBox.Show(StringResource.LoadString("strVyberteSQLServer"), WndCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (this.UseSQLAuthButton.Checked && this.UserNameTextBox.Text.Length == 0)
            {
                MessageBox.Show(StringResource.LoadString("strNeniPrihlJmeno"), WndCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Connects to master with the current authentication choice, because every later check
            // runs at server level.
            using (SqlConnection conn = new SqlConnection(GetMasterConnectionString()))
            {
                try
                {
                    conn.Open();
                    // Servers that fail SysInfo.JeV9Plus get an error, and OK stays as it was.
                    if (SysInfo.JeV9Plus(conn))
                    {
                        // When the product databases already exist, no folder test runs. The
                        // folder is cleared and locked, and OK is enabled straight away.
                        if (SysInfo.JeAspeMaster(conn))		// jiz existuj DB ASPE
                        {
                            MessageBox.Show("Na tomto SQL serveru jsou již databáze ASPE. Instalační program provede jejich aktualizaci.", WndCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // The folder is cleared before OK is enabled. Clearing raises
                            // textBoxDirectory_TextChanged, which disables OK, so reversing these
                            // lines would leave OK disabled.
                            this.textBoxDirectory.Text = "";
                            this.buttonDirSelect.Enabled = false;
                            this.OkButton.Enabled = true;
                        }
                        else // jine
                        {
                            // A local server needs a folder. A remote one may leave it empty, and
                            // the test then uses the server's default location.
                            if (IsDBServerLocalOrRemote(this.SQLServerTextCombo.Text) && this.textBoxDirectory.Text.Length == 0)
                            {
                                MessageBox.Show(StringResource.LoadString("strChybiAdrDatabazi"), WndCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            else
                            {
                                // DoDirTest reports failure through its return value, so a failed
                                // folder test shows its own message instead of an exception text.
                                if (DoDirTest(this.textBoxDirectory.Text, conn))
                                {
                                    this.OkButton.Enabled = true;
                                    MessageBox.Show(StringResource.LoadString("strTestUsp"), WndCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show(StringResource.LoadString("strAdrDirNepouz"), WndCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(StringResource.LoadString("strNeni2005"), WndCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    // Covers failures to connect and any exception from the checks, including a
                    // failed file copy in AttachDirTest. Only the raw message is shown, and OK is
                    // not enabled on this path.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void checkBox1_CheckedChanged_1(object sender, EventArgs e)
        {
            // Unchecking the option also clears the address, so no stale license-server value
            // remains.
            if (!this.checkBoxSNK.Checked)
            {
                this.txtSentSvr.Clear();
            }
            // The address box, link and label are enabled only while checkBoxSNK is checked.
            this.txtSentSvr.Enabled = this.checkBoxSNK.Checked;
            this.linkLabel1.Enabled = this.checkBoxSNK.Checked;
            this.label3.Enabled = this.checkBoxSNK.Checked;
        }

        /// <summary>
        /// Enables the link only while an address is typed, and rebuilds the link text on every
        /// change with port 6002 after the typed host.
        /// </summary>
        private void txtSentSvr_TextChanged(object sender, EventArgs e)
        {
            if (txtSentSvr.Text.Length > 0)
            {
                this.linkLabel1.Enabled = true;
            }
            else
            {
                this.linkLabel1.Enabled = false;
            }
            this.linkLabel1.Text = string.Format("License Monitor http://{0}:6002", txtSentSvr.Text);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link is marked as visited even when the address is empty and nothing is opened.
            linkLabel1.LinkVisited = true;

            // Navigate to a URL.
            if (txtSentSvr.Text.Length > 0)
            {
                // Builds the same address as the link text, from the typed host and port 6002.
                SpustExterniAplikaci(@"http://" + txtSentSvr.Text + @":6002");
            }
        }

        private void SpustExterniAplikaci(string prikaz)
        {
            try
            {
                ProcessStartInfo fi = new ProcessStartInfo(prikaz);
                // Shell execute opens the URL in the default browser. Launch failures are ignored.
                fi.UseShellExecute = true;
                fi.WindowStyle = ProcessWindowStyle.Normal;
                Process.Start(fi);
            }
            catch { }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // The name and password boxes are editable only while radioButtonTU is checked.
            if (this.radioButtonTU.Checked)
            {
                // Chained assignment sets both boxes to the same value.
                this.textBoxJMENO.Enabled =
                    this.textBoxHESLO.Enabled = true;
            }
            else
            {
                this.textBoxJMENO.Enabled =
                    this.textBoxHESLO.Enabled = false;
            }
        }
    }
}
