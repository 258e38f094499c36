namespace AspeClient.modulCiselniky.ucCis
{
	partial class ucCisTypyUzlu
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.modulCiselniky.ucCis.ucCisTypyUzlu));
            this.lblNazev = new System.Windows.Forms.Label();
            this.editNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblZnacka = new System.Windows.Forms.Label();
            this.editZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbltabulka = new System.Windows.Forms.Label();
            this.editTabulka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblpopis_uzlu = new System.Windows.Forms.Label();
            this.editPopis_uzlu = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.picBIkona = new System.Windows.Forms.PictureBox();
            this.btnIkona = new System.Windows.Forms.Button();
            this.lblkod = new System.Windows.Forms.Label();
            this.editk_ikona = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBIkona)).BeginInit();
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
            // editNazev
            // 
            resources.ApplyResources(this.editNazev, "editNazev");
            this.editNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editNazev.EmptyORFull = true;
            this.errorProvider.SetError(this.editNazev, resources.GetString("editNazev.Error"));
            this.editNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editNazev, resources.GetString("editNazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editNazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editNazev, resources.GetString("editNazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.editNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editNazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editNazev, ((int)(resources.GetObject("editNazev.IconPadding"))));
            this.editNazev.MaxLength = 50;
            this.editNazev.Multiline = false;
            this.editNazev.Name = "editNazev";
            this.editNazev.PasswordChar = '\0';
            this.editNazev.ReadOnly = false;
            this.editNazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editNazev, ((bool)(resources.GetObject("editNazev.ShowHelp"))));
            this.editNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editNazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editNazev, resources.GetString("editNazev.ToolTip"));
            this.toolTip1.SetToolTip(this.editNazev, resources.GetString("editNazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editNazev, resources.GetString("editNazev.ToolTipTitle"));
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
            // editZnacka
            // 
            resources.ApplyResources(this.editZnacka, "editZnacka");
            this.editZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editZnacka.EmptyORFull = true;
            this.errorProvider.SetError(this.editZnacka, resources.GetString("editZnacka.Error"));
            this.editZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editZnacka, resources.GetString("editZnacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editZnacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editZnacka, resources.GetString("editZnacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.editZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editZnacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editZnacka, ((int)(resources.GetObject("editZnacka.IconPadding"))));
            this.editZnacka.MaxLength = 10;
            this.editZnacka.Multiline = false;
            this.editZnacka.Name = "editZnacka";
            this.editZnacka.PasswordChar = '\0';
            this.editZnacka.ReadOnly = false;
            this.editZnacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editZnacka, ((bool)(resources.GetObject("editZnacka.ShowHelp"))));
            this.editZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editZnacka, resources.GetString("editZnacka.ToolTip"));
            this.toolTip1.SetToolTip(this.editZnacka, resources.GetString("editZnacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editZnacka, resources.GetString("editZnacka.ToolTipTitle"));
            // 
            // lbltabulka
            // 
            resources.ApplyResources(this.lbltabulka, "lbltabulka");
            this.errorProvider.SetError(this.lbltabulka, resources.GetString("lbltabulka.Error"));
            this.helpProvider.SetHelpKeyword(this.lbltabulka, resources.GetString("lbltabulka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbltabulka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbltabulka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbltabulka, resources.GetString("lbltabulka.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbltabulka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbltabulka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbltabulka, ((int)(resources.GetObject("lbltabulka.IconPadding"))));
            this.lbltabulka.Name = "lbltabulka";
            this.helpProvider.SetShowHelp(this.lbltabulka, ((bool)(resources.GetObject("lbltabulka.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lbltabulka, resources.GetString("lbltabulka.ToolTip"));
            this.toolTip.SetToolTip(this.lbltabulka, resources.GetString("lbltabulka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbltabulka, resources.GetString("lbltabulka.ToolTipTitle"));
            // 
            // editTabulka
            // 
            resources.ApplyResources(this.editTabulka, "editTabulka");
            this.editTabulka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editTabulka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editTabulka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editTabulka.EmptyORFull = true;
            this.errorProvider.SetError(this.editTabulka, resources.GetString("editTabulka.Error"));
            this.editTabulka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editTabulka, resources.GetString("editTabulka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editTabulka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editTabulka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editTabulka, resources.GetString("editTabulka.HelpString"));
            this.errorProvider.SetIconAlignment(this.editTabulka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editTabulka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editTabulka, ((int)(resources.GetObject("editTabulka.IconPadding"))));
            this.editTabulka.MaxLength = 32767;
            this.editTabulka.Multiline = false;
            this.editTabulka.Name = "editTabulka";
            this.editTabulka.PasswordChar = '\0';
            this.editTabulka.ReadOnly = false;
            this.editTabulka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editTabulka, ((bool)(resources.GetObject("editTabulka.ShowHelp"))));
            this.editTabulka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editTabulka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editTabulka, resources.GetString("editTabulka.ToolTip"));
            this.toolTip1.SetToolTip(this.editTabulka, resources.GetString("editTabulka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editTabulka, resources.GetString("editTabulka.ToolTipTitle"));
            // 
            // lblpopis_uzlu
            // 
            resources.ApplyResources(this.lblpopis_uzlu, "lblpopis_uzlu");
            this.errorProvider.SetError(this.lblpopis_uzlu, resources.GetString("lblpopis_uzlu.Error"));
            this.helpProvider.SetHelpKeyword(this.lblpopis_uzlu, resources.GetString("lblpopis_uzlu.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblpopis_uzlu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblpopis_uzlu.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblpopis_uzlu, resources.GetString("lblpopis_uzlu.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblpopis_uzlu, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblpopis_uzlu.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblpopis_uzlu, ((int)(resources.GetObject("lblpopis_uzlu.IconPadding"))));
            this.lblpopis_uzlu.Name = "lblpopis_uzlu";
            this.helpProvider.SetShowHelp(this.lblpopis_uzlu, ((bool)(resources.GetObject("lblpopis_uzlu.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblpopis_uzlu, resources.GetString("lblpopis_uzlu.ToolTip"));
            this.toolTip.SetToolTip(this.lblpopis_uzlu, resources.GetString("lblpopis_uzlu.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblpopis_uzlu, resources.GetString("lblpopis_uzlu.ToolTipTitle"));
            // 
            // editPopis_uzlu
            // 
            resources.ApplyResources(this.editPopis_uzlu, "editPopis_uzlu");
            this.editPopis_uzlu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editPopis_uzlu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editPopis_uzlu.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editPopis_uzlu.EmptyORFull = true;
            this.errorProvider.SetError(this.editPopis_uzlu, resources.GetString("editPopis_uzlu.Error"));
            this.editPopis_uzlu.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editPopis_uzlu, resources.GetString("editPopis_uzlu.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editPopis_uzlu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editPopis_uzlu.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editPopis_uzlu, resources.GetString("editPopis_uzlu.HelpString"));
            this.errorProvider.SetIconAlignment(this.editPopis_uzlu, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editPopis_uzlu.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editPopis_uzlu, ((int)(resources.GetObject("editPopis_uzlu.IconPadding"))));
            this.editPopis_uzlu.MaxLength = 32767;
            this.editPopis_uzlu.Multiline = false;
            this.editPopis_uzlu.Name = "editPopis_uzlu";
            this.editPopis_uzlu.PasswordChar = '\0';
            this.editPopis_uzlu.ReadOnly = false;
            this.editPopis_uzlu.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editPopis_uzlu, ((bool)(resources.GetObject("editPopis_uzlu.ShowHelp"))));
            this.editPopis_uzlu.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editPopis_uzlu.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editPopis_uzlu, resources.GetString("editPopis_uzlu.ToolTip"));
            this.toolTip1.SetToolTip(this.editPopis_uzlu, resources.GetString("editPopis_uzlu.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editPopis_uzlu, resources.GetString("editPopis_uzlu.ToolTipTitle"));
            // 
            // picBIkona
            // 
            resources.ApplyResources(this.picBIkona, "picBIkona");
            this.picBIkona.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.picBIkona, resources.GetString("picBIkona.Error"));
            this.helpProvider.SetHelpKeyword(this.picBIkona, resources.GetString("picBIkona.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.picBIkona, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("picBIkona.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.picBIkona, resources.GetString("picBIkona.HelpString"));
            this.errorProvider.SetIconAlignment(this.picBIkona, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picBIkona.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.picBIkona, ((int)(resources.GetObject("picBIkona.IconPadding"))));
            this.picBIkona.Name = "picBIkona";
            this.helpProvider.SetShowHelp(this.picBIkona, ((bool)(resources.GetObject("picBIkona.ShowHelp"))));
            this.picBIkona.TabStop = false;
            this.toolTip1.SetToolTip(this.picBIkona, resources.GetString("picBIkona.ToolTip"));
            this.toolTip.SetToolTip(this.picBIkona, resources.GetString("picBIkona.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.picBIkona, resources.GetString("picBIkona.ToolTipTitle"));
            // 
            // btnIkona
            // 
            resources.ApplyResources(this.btnIkona, "btnIkona");
            this.errorProvider.SetError(this.btnIkona, resources.GetString("btnIkona.Error"));
            this.helpProvider.SetHelpKeyword(this.btnIkona, resources.GetString("btnIkona.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnIkona, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnIkona.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnIkona, resources.GetString("btnIkona.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnIkona, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnIkona.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnIkona, ((int)(resources.GetObject("btnIkona.IconPadding"))));
            this.btnIkona.Name = "btnIkona";
            this.helpProvider.SetShowHelp(this.btnIkona, ((bool)(resources.GetObject("btnIkona.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnIkona, resources.GetString("btnIkona.ToolTip"));
            this.toolTip1.SetToolTip(this.btnIkona, resources.GetString("btnIkona.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.btnIkona, resources.GetString("btnIkona.ToolTipTitle"));
            this.btnIkona.Click += new System.EventHandler(this.btnIkona_Click);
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
            // 
            // editk_ikona
            // 
            resources.ApplyResources(this.editk_ikona, "editk_ikona");
            this.editk_ikona.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editk_ikona.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editk_ikona.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editk_ikona.EmptyORFull = true;
            this.errorProvider.SetError(this.editk_ikona, resources.GetString("editk_ikona.Error"));
            this.editk_ikona.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editk_ikona, resources.GetString("editk_ikona.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editk_ikona, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editk_ikona.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editk_ikona, resources.GetString("editk_ikona.HelpString"));
            this.errorProvider.SetIconAlignment(this.editk_ikona, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editk_ikona.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editk_ikona, ((int)(resources.GetObject("editk_ikona.IconPadding"))));
            this.editk_ikona.MaxLength = 32767;
            this.editk_ikona.Multiline = false;
            this.editk_ikona.Name = "editk_ikona";
            this.editk_ikona.PasswordChar = '\0';
            this.editk_ikona.ReadOnly = true;
            this.editk_ikona.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editk_ikona, ((bool)(resources.GetObject("editk_ikona.ShowHelp"))));
            this.editk_ikona.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editk_ikona.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTip(this.editk_ikona, resources.GetString("editk_ikona.ToolTip"));
            this.toolTip1.SetToolTip(this.editk_ikona, resources.GetString("editk_ikona.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editk_ikona, resources.GetString("editk_ikona.ToolTipTitle"));
            // 
            // ucCisTypyUzlu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.editk_ikona);
            this.Controls.Add(this.lblkod);
            this.Controls.Add(this.picBIkona);
            this.Controls.Add(this.btnIkona);
            this.Controls.Add(this.lbltabulka);
            this.Controls.Add(this.editTabulka);
            this.Controls.Add(this.lblpopis_uzlu);
            this.Controls.Add(this.editPopis_uzlu);
            this.Controls.Add(this.lblNazev);
            this.Controls.Add(this.editNazev);
            this.Controls.Add(this.lblZnacka);
            this.Controls.Add(this.editZnacka);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisTypyUzlu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBIkona)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Label lblNazev;
		private SdileneCtrls.TextBoxs.AspeTextBox editNazev;
		private System.Windows.Forms.Label lblZnacka;
		private SdileneCtrls.TextBoxs.AspeTextBox editZnacka;
		private System.Windows.Forms.Label lbltabulka;
		private System.Windows.Forms.Label lblpopis_uzlu;
		private System.Windows.Forms.PictureBox picBIkona;
		private System.Windows.Forms.Button btnIkona;
		private System.Windows.Forms.Label lblkod;
		private SdileneCtrls.TextBoxs.AspeTextBox editTabulka;
		private SdileneCtrls.TextBoxs.AspeTextBox editPopis_uzlu;
		private SdileneCtrls.TextBoxs.AspeTextBox editk_ikona;


	}
}
