namespace AspeClient.modulCiselniky.ucCis
{
	partial class ucCisSR_Seznam
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisSR_Seznam));
            this.lblkod = new System.Windows.Forms.Label();
            this.lblznacka = new System.Windows.Forms.Label();
            this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblnazev = new System.Windows.Forms.Label();
            this.editnazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbltyp_sr = new System.Windows.Forms.Label();
            this.cmbTypSR = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.chkSablona = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize) (this.errorProvider)).BeginInit();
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
            // lblkod
            // 
            resources.ApplyResources(this.lblkod, "lblkod");
            this.errorProvider.SetError(this.lblkod, resources.GetString("lblkod.Error"));
            this.helpProvider.SetHelpKeyword(this.lblkod, resources.GetString("lblkod.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblkod, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("lblkod.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblkod, resources.GetString("lblkod.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblkod, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("lblkod.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblkod, ((int) (resources.GetObject("lblkod.IconPadding"))));
            this.lblkod.Name = "lblkod";
            this.helpProvider.SetShowHelp(this.lblkod, ((bool) (resources.GetObject("lblkod.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip"));
            this.toolTip.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
            // 
            // lblznacka
            // 
            resources.ApplyResources(this.lblznacka, "lblznacka");
            this.errorProvider.SetError(this.lblznacka, resources.GetString("lblznacka.Error"));
            this.helpProvider.SetHelpKeyword(this.lblznacka, resources.GetString("lblznacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblznacka, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("lblznacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblznacka, resources.GetString("lblznacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblznacka, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("lblznacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblznacka, ((int) (resources.GetObject("lblznacka.IconPadding"))));
            this.lblznacka.Name = "lblznacka";
            this.helpProvider.SetShowHelp(this.lblznacka, ((bool) (resources.GetObject("lblznacka.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip"));
            this.toolTip.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblznacka, resources.GetString("lblznacka.ToolTipTitle"));
            // 
            // editznacka
            // 
            resources.ApplyResources(this.editznacka, "editznacka");
            this.editznacka.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            this.editznacka.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            this.editznacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editznacka.EmptyORFull = true;
            this.errorProvider.SetError(this.editznacka, resources.GetString("editznacka.Error"));
            this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editznacka, resources.GetString("editznacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editznacka, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("editznacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editznacka, resources.GetString("editznacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.editznacka, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("editznacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editznacka, ((int) (resources.GetObject("editznacka.IconPadding"))));
            this.editznacka.MaxLength = 32767;
            this.editznacka.Multiline = false;
            this.editznacka.Name = "editznacka";
            this.editznacka.PasswordChar = '\0';
            this.editznacka.ReadOnly = false;
            this.editznacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editznacka, ((bool) (resources.GetObject("editznacka.ShowHelp"))));
            this.editznacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip"));
            this.toolTip1.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editznacka, resources.GetString("editznacka.ToolTipTitle"));
            // 
            // lblnazev
            // 
            resources.ApplyResources(this.lblnazev, "lblnazev");
            this.errorProvider.SetError(this.lblnazev, resources.GetString("lblnazev.Error"));
            this.helpProvider.SetHelpKeyword(this.lblnazev, resources.GetString("lblnazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblnazev, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("lblnazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblnazev, resources.GetString("lblnazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblnazev, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("lblnazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblnazev, ((int) (resources.GetObject("lblnazev.IconPadding"))));
            this.lblnazev.Name = "lblnazev";
            this.helpProvider.SetShowHelp(this.lblnazev, ((bool) (resources.GetObject("lblnazev.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip"));
            this.toolTip.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblnazev, resources.GetString("lblnazev.ToolTipTitle"));
            // 
            // editnazev
            // 
            resources.ApplyResources(this.editnazev, "editnazev");
            this.editnazev.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            this.editnazev.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            this.editnazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editnazev.EmptyORFull = true;
            this.errorProvider.SetError(this.editnazev, resources.GetString("editnazev.Error"));
            this.editnazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editnazev, resources.GetString("editnazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editnazev, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("editnazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editnazev, resources.GetString("editnazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.editnazev, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("editnazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editnazev, ((int) (resources.GetObject("editnazev.IconPadding"))));
            this.editnazev.MaxLength = 32767;
            this.editnazev.Multiline = false;
            this.editnazev.Name = "editnazev";
            this.editnazev.PasswordChar = '\0';
            this.editnazev.ReadOnly = false;
            this.editnazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editnazev, ((bool) (resources.GetObject("editnazev.ShowHelp"))));
            this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editnazev, resources.GetString("editnazev.ToolTipTitle"));
            // 
            // lbltyp_sr
            // 
            resources.ApplyResources(this.lbltyp_sr, "lbltyp_sr");
            this.errorProvider.SetError(this.lbltyp_sr, resources.GetString("lbltyp_sr.Error"));
            this.helpProvider.SetHelpKeyword(this.lbltyp_sr, resources.GetString("lbltyp_sr.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbltyp_sr, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("lbltyp_sr.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbltyp_sr, resources.GetString("lbltyp_sr.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbltyp_sr, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("lbltyp_sr.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbltyp_sr, ((int) (resources.GetObject("lbltyp_sr.IconPadding"))));
            this.lbltyp_sr.Name = "lbltyp_sr";
            this.helpProvider.SetShowHelp(this.lbltyp_sr, ((bool) (resources.GetObject("lbltyp_sr.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lbltyp_sr, resources.GetString("lbltyp_sr.ToolTip"));
            this.toolTip.SetToolTip(this.lbltyp_sr, resources.GetString("lbltyp_sr.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbltyp_sr, resources.GetString("lbltyp_sr.ToolTipTitle"));
            // 
            // cmbTypSR
            // 
            resources.ApplyResources(this.cmbTypSR, "cmbTypSR");
            this.cmbTypSR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cmbTypSR, resources.GetString("cmbTypSR.Error"));
            this.helpProvider.SetHelpKeyword(this.cmbTypSR, resources.GetString("cmbTypSR.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cmbTypSR, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("cmbTypSR.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cmbTypSR, resources.GetString("cmbTypSR.HelpString"));
            this.errorProvider.SetIconAlignment(this.cmbTypSR, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("cmbTypSR.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbTypSR, ((int) (resources.GetObject("cmbTypSR.IconPadding"))));
            this.cmbTypSR.Name = "cmbTypSR";
            this.helpProvider.SetShowHelp(this.cmbTypSR, ((bool) (resources.GetObject("cmbTypSR.ShowHelp"))));
            this.toolTip.SetToolTip(this.cmbTypSR, resources.GetString("cmbTypSR.ToolTip"));
            this.toolTip1.SetToolTip(this.cmbTypSR, resources.GetString("cmbTypSR.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.cmbTypSR, resources.GetString("cmbTypSR.ToolTipTitle"));
            // 
            // chkSablona
            // 
            resources.ApplyResources(this.chkSablona, "chkSablona");
            this.errorProvider.SetError(this.chkSablona, resources.GetString("chkSablona.Error"));
            this.helpProvider.SetHelpKeyword(this.chkSablona, resources.GetString("chkSablona.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.chkSablona, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("chkSablona.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.chkSablona, resources.GetString("chkSablona.HelpString"));
            this.errorProvider.SetIconAlignment(this.chkSablona, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("chkSablona.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkSablona, ((int) (resources.GetObject("chkSablona.IconPadding"))));
            this.chkSablona.Name = "chkSablona";
            this.helpProvider.SetShowHelp(this.chkSablona, ((bool) (resources.GetObject("chkSablona.ShowHelp"))));
            this.toolTip.SetToolTip(this.chkSablona, resources.GetString("chkSablona.ToolTip"));
            this.toolTip1.SetToolTip(this.chkSablona, resources.GetString("chkSablona.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.chkSablona, resources.GetString("chkSablona.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.errorProvider.SetError(this.button1, resources.GetString("button1.Error"));
            this.helpProvider.SetHelpKeyword(this.button1, resources.GetString("button1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button1, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("button1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button1, resources.GetString("button1.HelpString"));
            this.errorProvider.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("button1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button1, ((int) (resources.GetObject("button1.IconPadding"))));
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool) (resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.toolTip1.SetToolTip(this.button1, resources.GetString("button1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.errorProvider.SetError(this.linkLabel1, resources.GetString("linkLabel1.Error"));
            this.helpProvider.SetHelpKeyword(this.linkLabel1, resources.GetString("linkLabel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.linkLabel1, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("linkLabel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.linkLabel1, resources.GetString("linkLabel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.linkLabel1, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("linkLabel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.linkLabel1, ((int) (resources.GetObject("linkLabel1.IconPadding"))));
            this.linkLabel1.Name = "linkLabel1";
            this.helpProvider.SetShowHelp(this.linkLabel1, ((bool) (resources.GetObject("linkLabel1.ShowHelp"))));
            this.linkLabel1.TabStop = true;
            this.toolTip.SetToolTip(this.linkLabel1, resources.GetString("linkLabel1.ToolTip"));
            this.toolTip1.SetToolTip(this.linkLabel1, resources.GetString("linkLabel1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.linkLabel1, resources.GetString("linkLabel1.ToolTipTitle"));
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // ucCisSR_Seznam
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.chkSablona);
            this.Controls.Add(this.lbltyp_sr);
            this.Controls.Add(this.cmbTypSR);
            this.Controls.Add(this.lblkod);
            this.Controls.Add(this.lblznacka);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.lblnazev);
            this.Controls.Add(this.editnazev);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int) (resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisSR_Seznam";
            this.helpProvider.SetShowHelp(this, ((bool) (resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize) (this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

		#endregion

        private System.Windows.Forms.Label lblkod;
        private System.Windows.Forms.Label lblznacka;
        private SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private System.Windows.Forms.Label lblnazev;
        private SdileneCtrls.TextBoxs.AspeTextBox editnazev;
        private SdileneCtrls.ASPEdbCombo cmbTypSR;
        private SdileneCtrls.TextBoxs.AspeCheckBox chkSablona;

        private System.Windows.Forms.Label lbltyp_sr;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        
	}
}
