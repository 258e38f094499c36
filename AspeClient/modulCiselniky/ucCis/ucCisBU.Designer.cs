namespace AspeClient.modulCiselniky.ucCis
{
    partial class ucCisBU
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblZnacka;
        private System.Windows.Forms.Label lblNazev;
        private System.Windows.Forms.Label lblk_banka;
        private System.Windows.Forms.Label lblext_kod;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editk_banka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editext_kod;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editnazev;
        private System.Windows.Forms.Label lblkod;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editbankakod;
        private System.Windows.Forms.Label label1;
        private ucAutoLookUpTextBox ucAutoLookUpBanka;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisBU));
            this.lblZnacka = new System.Windows.Forms.Label();
            this.lblNazev = new System.Windows.Forms.Label();
            this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.editnazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblk_banka = new System.Windows.Forms.Label();
            this.lblext_kod = new System.Windows.Forms.Label();
            this.editk_banka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.editext_kod = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblkod = new System.Windows.Forms.Label();
            this.editbankakod = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ucAutoLookUpBanka = new ucAutoLookUpTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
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
            // lblZnacka
            // 
            resources.ApplyResources(this.lblZnacka, "lblZnacka");
            this.errorProvider.SetError(this.lblZnacka, resources.GetString("lblZnacka.Error"));
            this.helpProvider.SetHelpKeyword(this.lblZnacka, resources.GetString("lblZnacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblZnacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblZnacka, resources.GetString("lblZnacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblZnacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblZnacka, ((int)(resources.GetObject("lblZnacka.IconPadding"))));
            this.lblZnacka.Name = "lblZnacka";
            this.helpProvider.SetShowHelp(this.lblZnacka, ((bool)(resources.GetObject("lblZnacka.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblZnacka, resources.GetString("lblZnacka.ToolTip"));
            this.toolTip.SetToolTip(this.lblZnacka, resources.GetString("lblZnacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblZnacka, resources.GetString("lblZnacka.ToolTipTitle"));
            // 
            // lblNazev
            // 
            resources.ApplyResources(this.lblNazev, "lblNazev");
            this.errorProvider.SetError(this.lblNazev, resources.GetString("lblNazev.Error"));
            this.helpProvider.SetHelpKeyword(this.lblNazev, resources.GetString("lblNazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblNazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblNazev, resources.GetString("lblNazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblNazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblNazev, ((int)(resources.GetObject("lblNazev.IconPadding"))));
            this.lblNazev.Name = "lblNazev";
            this.helpProvider.SetShowHelp(this.lblNazev, ((bool)(resources.GetObject("lblNazev.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblNazev, resources.GetString("lblNazev.ToolTip"));
            this.toolTip.SetToolTip(this.lblNazev, resources.GetString("lblNazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblNazev, resources.GetString("lblNazev.ToolTipTitle"));
            // 
            // editznacka
            // 
            resources.ApplyResources(this.editznacka, "editznacka");
            this.editznacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editznacka.EmptyORFull = true;
            this.errorProvider.SetError(this.editznacka, resources.GetString("editznacka.Error"));
            this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editznacka, resources.GetString("editznacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editznacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editznacka, resources.GetString("editznacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.editznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editznacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editznacka, ((int)(resources.GetObject("editznacka.IconPadding"))));
            this.editznacka.MaxLength = 32767;
            this.editznacka.Multiline = false;
            this.editznacka.Name = "editznacka";
            this.editznacka.PasswordChar = '\0';
            this.editznacka.ReadOnly = false;
            this.editznacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editznacka, ((bool)(resources.GetObject("editznacka.ShowHelp"))));
            this.editznacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip"));
            this.toolTip1.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editznacka, resources.GetString("editznacka.ToolTipTitle"));
            // 
            // editnazev
            // 
            resources.ApplyResources(this.editnazev, "editnazev");
            this.editnazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editnazev.EmptyORFull = true;
            this.errorProvider.SetError(this.editnazev, resources.GetString("editnazev.Error"));
            this.editnazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editnazev, resources.GetString("editnazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editnazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editnazev, resources.GetString("editnazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.editnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editnazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editnazev, ((int)(resources.GetObject("editnazev.IconPadding"))));
            this.editnazev.MaxLength = 32767;
            this.editnazev.Multiline = false;
            this.editnazev.Name = "editnazev";
            this.editnazev.PasswordChar = '\0';
            this.editnazev.ReadOnly = false;
            this.editnazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editnazev, ((bool)(resources.GetObject("editnazev.ShowHelp"))));
            this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editnazev, resources.GetString("editnazev.ToolTipTitle"));
            // 
            // lblk_banka
            // 
            resources.ApplyResources(this.lblk_banka, "lblk_banka");
            this.errorProvider.SetError(this.lblk_banka, resources.GetString("lblk_banka.Error"));
            this.helpProvider.SetHelpKeyword(this.lblk_banka, resources.GetString("lblk_banka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblk_banka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblk_banka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblk_banka, resources.GetString("lblk_banka.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblk_banka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblk_banka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblk_banka, ((int)(resources.GetObject("lblk_banka.IconPadding"))));
            this.lblk_banka.Name = "lblk_banka";
            this.helpProvider.SetShowHelp(this.lblk_banka, ((bool)(resources.GetObject("lblk_banka.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblk_banka, resources.GetString("lblk_banka.ToolTip"));
            this.toolTip.SetToolTip(this.lblk_banka, resources.GetString("lblk_banka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblk_banka, resources.GetString("lblk_banka.ToolTipTitle"));
            // 
            // lblext_kod
            // 
            resources.ApplyResources(this.lblext_kod, "lblext_kod");
            this.errorProvider.SetError(this.lblext_kod, resources.GetString("lblext_kod.Error"));
            this.helpProvider.SetHelpKeyword(this.lblext_kod, resources.GetString("lblext_kod.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblext_kod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblext_kod.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblext_kod, resources.GetString("lblext_kod.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblext_kod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblext_kod.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblext_kod, ((int)(resources.GetObject("lblext_kod.IconPadding"))));
            this.lblext_kod.Name = "lblext_kod";
            this.helpProvider.SetShowHelp(this.lblext_kod, ((bool)(resources.GetObject("lblext_kod.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblext_kod, resources.GetString("lblext_kod.ToolTip"));
            this.toolTip.SetToolTip(this.lblext_kod, resources.GetString("lblext_kod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblext_kod, resources.GetString("lblext_kod.ToolTipTitle"));
            // 
            // editk_banka
            // 
            resources.ApplyResources(this.editk_banka, "editk_banka");
            this.editk_banka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editk_banka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editk_banka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editk_banka.EmptyORFull = true;
            this.errorProvider.SetError(this.editk_banka, resources.GetString("editk_banka.Error"));
            this.editk_banka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editk_banka, resources.GetString("editk_banka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editk_banka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editk_banka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editk_banka, resources.GetString("editk_banka.HelpString"));
            this.errorProvider.SetIconAlignment(this.editk_banka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editk_banka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editk_banka, ((int)(resources.GetObject("editk_banka.IconPadding"))));
            this.editk_banka.MaxLength = 32767;
            this.editk_banka.Multiline = false;
            this.editk_banka.Name = "editk_banka";
            this.editk_banka.PasswordChar = '\0';
            this.editk_banka.ReadOnly = true;
            this.editk_banka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editk_banka, ((bool)(resources.GetObject("editk_banka.ShowHelp"))));
            this.editk_banka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editk_banka.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTip(this.editk_banka, resources.GetString("editk_banka.ToolTip"));
            this.toolTip1.SetToolTip(this.editk_banka, resources.GetString("editk_banka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editk_banka, resources.GetString("editk_banka.ToolTipTitle"));
            this.editk_banka.Paint += new System.Windows.Forms.PaintEventHandler(this.editk_banka_Paint);
            // 
            // editext_kod
            // 
            resources.ApplyResources(this.editext_kod, "editext_kod");
            this.editext_kod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editext_kod.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editext_kod.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editext_kod.EmptyORFull = true;
            this.errorProvider.SetError(this.editext_kod, resources.GetString("editext_kod.Error"));
            this.editext_kod.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editext_kod, resources.GetString("editext_kod.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editext_kod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editext_kod.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editext_kod, resources.GetString("editext_kod.HelpString"));
            this.errorProvider.SetIconAlignment(this.editext_kod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editext_kod.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editext_kod, ((int)(resources.GetObject("editext_kod.IconPadding"))));
            this.editext_kod.MaxLength = 32767;
            this.editext_kod.Multiline = false;
            this.editext_kod.Name = "editext_kod";
            this.editext_kod.PasswordChar = '\0';
            this.editext_kod.ReadOnly = false;
            this.editext_kod.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editext_kod, ((bool)(resources.GetObject("editext_kod.ShowHelp"))));
            this.editext_kod.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editext_kod.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editext_kod, resources.GetString("editext_kod.ToolTip"));
            this.toolTip1.SetToolTip(this.editext_kod, resources.GetString("editext_kod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editext_kod, resources.GetString("editext_kod.ToolTipTitle"));
            // 
            // lblkod
            // 
            resources.ApplyResources(this.lblkod, "lblkod");
            this.errorProvider.SetError(this.lblkod, resources.GetString("lblkod.Error"));
            this.helpProvider.SetHelpKeyword(this.lblkod, resources.GetString("lblkod.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblkod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblkod.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblkod, resources.GetString("lblkod.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblkod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblkod.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblkod, ((int)(resources.GetObject("lblkod.IconPadding"))));
            this.lblkod.Name = "lblkod";
            this.helpProvider.SetShowHelp(this.lblkod, ((bool)(resources.GetObject("lblkod.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip"));
            this.toolTip.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
            this.lblkod.Click += new System.EventHandler(this.lblkod_Click);
            // 
            // editbankakod
            // 
            resources.ApplyResources(this.editbankakod, "editbankakod");
            this.editbankakod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editbankakod.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editbankakod.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editbankakod.EmptyORFull = true;
            this.errorProvider.SetError(this.editbankakod, resources.GetString("editbankakod.Error"));
            this.editbankakod.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editbankakod, resources.GetString("editbankakod.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editbankakod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editbankakod.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editbankakod, resources.GetString("editbankakod.HelpString"));
            this.errorProvider.SetIconAlignment(this.editbankakod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editbankakod.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editbankakod, ((int)(resources.GetObject("editbankakod.IconPadding"))));
            this.editbankakod.MaxLength = 32767;
            this.editbankakod.Multiline = false;
            this.editbankakod.Name = "editbankakod";
            this.editbankakod.PasswordChar = '\0';
            this.editbankakod.ReadOnly = false;
            this.editbankakod.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editbankakod, ((bool)(resources.GetObject("editbankakod.ShowHelp"))));
            this.editbankakod.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editbankakod.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editbankakod, resources.GetString("editbankakod.ToolTip"));
            this.toolTip1.SetToolTip(this.editbankakod, resources.GetString("editbankakod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editbankakod, resources.GetString("editbankakod.ToolTipTitle"));
            this.editbankakod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.editbankakod_KeyPress);
            this.editbankakod.Paint += new System.Windows.Forms.PaintEventHandler(this.editbankakod_Paint);
            this.editbankakod.Enter += new System.EventHandler(this.editbankakod_Enter);
            this.editbankakod.Leave += new System.EventHandler(this.editbankakod_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // ucAutoLookUpBanka
            // 
            resources.ApplyResources(this.ucAutoLookUpBanka, "ucAutoLookUpBanka");
            this.ucAutoLookUpBanka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucAutoLookUpBanka, resources.GetString("ucAutoLookUpBanka.Error"));
            this.ucAutoLookUpBanka.ExpressionFilter = "";
            this.ucAutoLookUpBanka.FirstBoxWidth = 112;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookUpBanka, resources.GetString("ucAutoLookUpBanka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookUpBanka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookUpBanka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookUpBanka, resources.GetString("ucAutoLookUpBanka.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookUpBanka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookUpBanka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookUpBanka, ((int)(resources.GetObject("ucAutoLookUpBanka.IconPadding"))));
            this.ucAutoLookUpBanka.Name = "ucAutoLookUpBanka";
            this.ucAutoLookUpBanka.ReadOnly = false;
            this.ucAutoLookUpBanka.SecondTextBoxVisible = true;
            this.ucAutoLookUpBanka.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpBanka, ((bool)(resources.GetObject("ucAutoLookUpBanka.ShowHelp"))));
            this.toolTip1.SetToolTip(this.ucAutoLookUpBanka, resources.GetString("ucAutoLookUpBanka.ToolTip"));
            this.toolTip.SetToolTip(this.ucAutoLookUpBanka, resources.GetString("ucAutoLookUpBanka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpBanka, resources.GetString("ucAutoLookUpBanka.ToolTipTitle"));
            this.ucAutoLookUpBanka.typCiselniku = TypCiselnika.CisBanky;
            this.ucAutoLookUpBanka.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpBanka_OnThreeDotButtonClick);
            // 
            // ucCisBU
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ucAutoLookUpBanka);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblZnacka);
            this.Controls.Add(this.lblNazev);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.editnazev);
            this.Controls.Add(this.lblk_banka);
            this.Controls.Add(this.lblext_kod);
            this.Controls.Add(this.editk_banka);
            this.Controls.Add(this.editext_kod);
            this.Controls.Add(this.lblkod);
            this.Controls.Add(this.editbankakod);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisBU";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
