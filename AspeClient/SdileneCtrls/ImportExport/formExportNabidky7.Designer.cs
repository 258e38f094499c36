namespace AspeClient.SdileneCtrls.ImportExport
{
    public partial class formExportNabidky7
    {
        /// <summary>
        /// Jedna stránka průvodce: stavba (comboBox1), varianta (listBox1), strom objektů k exportu
        /// (treeView1 s tlačítky Vše/Nic/Inverze), adresář (textBox1, button1) a název (textBox2);
        /// parametry exportu rozpočtu (asPanelParametryExp) jsou vidět jen při exportu rozpočtu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.buttonVse = new System.Windows.Forms.Button();
            this.buttonNic = new System.Windows.Forms.Button();
            this.buttonInverze = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.asPanelParametryExp = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbSCenami = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbBezCen = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbBezNakladoveCeny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chbKalkulacniVzorec = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.wizardPage1.SuspendLayout();
            this.asPanelParametryExp.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Title = "Export";
            this.wizardControl1.WizardPages.Add(this.wizardPage1);
            this.wizardControl1.CloseClick += new System.EventHandler(this.wizardControl1_CloseClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.comboBox1);
            this.wizardPage1.Controls.Add(this.label2);
            this.wizardPage1.Controls.Add(this.listBox1);
            this.wizardPage1.Controls.Add(this.label5);
            this.wizardPage1.Controls.Add(this.treeView1);
            this.wizardPage1.Controls.Add(this.buttonVse);
            this.wizardPage1.Controls.Add(this.buttonNic);
            this.wizardPage1.Controls.Add(this.buttonInverze);
            this.wizardPage1.Controls.Add(this.label3);
            this.wizardPage1.Controls.Add(this.textBox1);
            this.wizardPage1.Controls.Add(this.button1);
            this.wizardPage1.Controls.Add(this.label4);
            this.wizardPage1.Controls.Add(this.textBox2);
            this.wizardPage1.Controls.Add(this.asPanelParametryExp);
            this.wizardPage1.Name = "wizardPage1";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.Text = "Stavba:";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(110, 8);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(390, 21);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.Text = "Varianta:";
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(110, 36);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(390, 56);
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 16);
            this.label5.Text = "Objekty:";
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(110, 100);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(300, 120);
            // 
            // buttonVse
            // 
            this.buttonVse.Location = new System.Drawing.Point(420, 100);
            this.buttonVse.Name = "buttonVse";
            this.buttonVse.Size = new System.Drawing.Size(80, 23);
            this.buttonVse.Text = "Vše";
            this.buttonVse.Click += new System.EventHandler(this.buttonVse_Click);
            // 
            // buttonNic
            // 
            this.buttonNic.Location = new System.Drawing.Point(420, 129);
            this.buttonNic.Name = "buttonNic";
            this.buttonNic.Size = new System.Drawing.Size(80, 23);
            this.buttonNic.Text = "Nic";
            this.buttonNic.Click += new System.EventHandler(this.buttonNic_Click);
            // 
            // buttonInverze
            // 
            this.buttonInverze.Location = new System.Drawing.Point(420, 158);
            this.buttonInverze.Name = "buttonInverze";
            this.buttonInverze.Size = new System.Drawing.Size(80, 23);
            this.buttonInverze.Text = "Inverze";
            this.buttonInverze.Click += new System.EventHandler(this.buttonInverze_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 231);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 16);
            this.label3.Text = "Adresář:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(110, 228);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(360, 20);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(475, 227);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 22);
            this.button1.Text = "...";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 259);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 16);
            this.label4.Text = "Název:";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(110, 256);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(200, 20);
            // 
            // asPanelParametryExp
            // 
            this.asPanelParametryExp.Controls.Add(this.rbSCenami);
            this.asPanelParametryExp.Controls.Add(this.rbBezCen);
            this.asPanelParametryExp.Controls.Add(this.rbBezNakladoveCeny);
            this.asPanelParametryExp.Controls.Add(this.chbKalkulacniVzorec);
            this.asPanelParametryExp.Location = new System.Drawing.Point(8, 284);
            this.asPanelParametryExp.Name = "asPanelParametryExp";
            this.asPanelParametryExp.Size = new System.Drawing.Size(492, 96);
            this.asPanelParametryExp.Visible = false;
            // 
            // rbSCenami
            // 
            this.rbSCenami.Checked = true;
            this.rbSCenami.Location = new System.Drawing.Point(102, 2);
            this.rbSCenami.Name = "rbSCenami";
            this.rbSCenami.Size = new System.Drawing.Size(380, 20);
            this.rbSCenami.Text = "S cenami";
            // 
            // rbBezCen
            // 
            this.rbBezCen.Location = new System.Drawing.Point(102, 24);
            this.rbBezCen.Name = "rbBezCen";
            this.rbBezCen.Size = new System.Drawing.Size(380, 20);
            this.rbBezCen.Text = "Bez cen";
            // 
            // rbBezNakladoveCeny
            // 
            this.rbBezNakladoveCeny.Location = new System.Drawing.Point(102, 46);
            this.rbBezNakladoveCeny.Name = "rbBezNakladoveCeny";
            this.rbBezNakladoveCeny.Size = new System.Drawing.Size(380, 20);
            this.rbBezNakladoveCeny.Text = "Bez nákladové ceny";
            // 
            // chbKalkulacniVzorec
            // 
            this.chbKalkulacniVzorec.Location = new System.Drawing.Point(102, 70);
            this.chbKalkulacniVzorec.Name = "chbKalkulacniVzorec";
            this.chbKalkulacniVzorec.Size = new System.Drawing.Size(380, 20);
            this.chbKalkulacniVzorec.Text = "Kalkulační vzorec";
            // 
            // formExportNabidky7
            // 
            this.ClientSize = new System.Drawing.Size(520, 392);
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formExportNabidky7";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export nabídky";
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.asPanelParametryExp.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
