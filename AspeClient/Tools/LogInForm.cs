/*
 * Shows a sign-in dialog where the user picks a company, chooses Windows or password sign-in, and
 * enters a name and password. The constructor binds the company list to the combo box and calls
 * InitForm, which copies the held LoginInfo values into the controls. The radio buttons enable or
 * disable the name and password panel. The sign-in button checks the input, writes every choice
 * back into that same LoginInfo and closes with OK; the cancel button closes through its Cancel
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using AspeSdilene.Enums;

namespace AspeClient.Tools
{
	public class LogInForm : AspeBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbJmeno;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbHeslo;
		private System.Windows.Forms.Button btnPrihlasit;
		private System.Windows.Forms.Button btnZrusit;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cb_Firma;
		private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;		
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblBuild;
		private System.Windows.Forms.Panel panel_login;
		private System.ComponentModel.Container components=null;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbWin;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbHeslo;
		private System.Windows.Forms.Panel panel_OverenePrihlasovani;
		private System.Windows.Forms.Panel panel_Firma;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.Button button1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbHeslo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Panel panelLine;
        /// <summary>
        /// Shared state for the whole form: InitForm reads it to fill the controls, and
        /// btnPrihlasit_Click writes the user's choices back into it.
        /// </summary>
        private LoginInfo _log_info;

		/// <summary>
		/// Fills the company list and applies the saved choices only at run time; in the designer
		/// the form stays empty.
		/// </summary>
		public LogInForm(System.Collections.SortedList firmy, LoginInfo log_info):base()
		{
			InitializeComponent();
            AutoSavePos = false;
            _log_info = log_info;
			if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
			{
				if(firmy!=null && firmy.Count>0)
				{
					System.Collections.ArrayList _list=new ArrayList(firmy.Count);
					// Keys must be ints, or the cast fails. SortedList keeps them in order, so
					// companies are listed by ascending ID.
					foreach(int id in firmy.Keys)
					{
						_list.Add(new FIRMA(id,(string)firmy[id]) );
					}

					cb_Firma.DataSource=_list;
					// "ID" and "Jmeno" must match the FIRMA property names, or binding fails.
					cb_Firma.ValueMember="ID";
					cb_Firma.DisplayMember="Jmeno";
					// Picks the first company right away so the combo box has a selection before
					// InitForm tries the saved ID.
					cb_Firma.SelectedIndex=0;
				}
				// Runs even when the company list is null or empty; InitForm then finds no
				// selection and disables sign-in.
				InitForm();				
			}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogInForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbJmeno = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbHeslo = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.btnPrihlasit = new System.Windows.Forms.Button();
            this.btnZrusit = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_Firma = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelLine = new System.Windows.Forms.Panel();
            this.lblBuild = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel_login = new System.Windows.Forms.Panel();
            this.cbHeslo = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.rbWin = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbHeslo = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel_OverenePrihlasovani = new System.Windows.Forms.Panel();
            this.panel_Firma = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.lblError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel_login.SuspendLayout();
            this.panel_OverenePrihlasovani.SuspendLayout();
            this.panel_Firma.SuspendLayout();
            this.SuspendLayout();
            // 
            // resources
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            resources.ApplyResources(this.helpProvider, "helpProvider");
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
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // tbJmeno
            // 
            resources.ApplyResources(this.tbJmeno, "tbJmeno");
            this.tbJmeno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJmeno.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJmeno.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbJmeno.EmptyORFull = true;
            this.errorProvider.SetError(this.tbJmeno, resources.GetString("tbJmeno.Error"));
            this.helpProvider.SetHelpKeyword(this.tbJmeno, resources.GetString("tbJmeno.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbJmeno, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbJmeno.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbJmeno, resources.GetString("tbJmeno.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbJmeno, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbJmeno.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbJmeno, ((int)(resources.GetObject("tbJmeno.IconPadding"))));
            this.tbJmeno.MaxLength = 32767;
            this.tbJmeno.Multiline = false;
            this.tbJmeno.Name = "tbJmeno";
            this.tbJmeno.PasswordChar = '\0';
            this.tbJmeno.ReadOnly = false;
            this.tbJmeno.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbJmeno, ((bool)(resources.GetObject("tbJmeno.ShowHelp"))));
            this.tbJmeno.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTip(this.tbJmeno, resources.GetString("tbJmeno.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tbJmeno, resources.GetString("tbJmeno.ToolTipTitle"));
            // 
            // tbHeslo
            // 
            resources.ApplyResources(this.tbHeslo, "tbHeslo");
            this.tbHeslo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbHeslo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbHeslo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbHeslo.EmptyORFull = true;
            this.errorProvider.SetError(this.tbHeslo, resources.GetString("tbHeslo.Error"));
            this.helpProvider.SetHelpKeyword(this.tbHeslo, resources.GetString("tbHeslo.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbHeslo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbHeslo.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbHeslo, resources.GetString("tbHeslo.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbHeslo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbHeslo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbHeslo, ((int)(resources.GetObject("tbHeslo.IconPadding"))));
            this.tbHeslo.MaxLength = 32767;
            this.tbHeslo.Multiline = false;
            this.tbHeslo.Name = "tbHeslo";
            this.tbHeslo.PasswordChar = '●';
            this.tbHeslo.ReadOnly = false;
            this.tbHeslo.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbHeslo, ((bool)(resources.GetObject("tbHeslo.ShowHelp"))));
            this.tbHeslo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTip(this.tbHeslo, resources.GetString("tbHeslo.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tbHeslo, resources.GetString("tbHeslo.ToolTipTitle"));
            // 
            // btnPrihlasit
            // 
            resources.ApplyResources(this.btnPrihlasit, "btnPrihlasit");
            this.errorProvider.SetError(this.btnPrihlasit, resources.GetString("btnPrihlasit.Error"));
            this.helpProvider.SetHelpKeyword(this.btnPrihlasit, resources.GetString("btnPrihlasit.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnPrihlasit, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnPrihlasit.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnPrihlasit, resources.GetString("btnPrihlasit.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnPrihlasit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnPrihlasit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnPrihlasit, ((int)(resources.GetObject("btnPrihlasit.IconPadding"))));
            this.btnPrihlasit.Name = "btnPrihlasit";
            this.helpProvider.SetShowHelp(this.btnPrihlasit, ((bool)(resources.GetObject("btnPrihlasit.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnPrihlasit, resources.GetString("btnPrihlasit.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnPrihlasit, resources.GetString("btnPrihlasit.ToolTipTitle"));
            this.btnPrihlasit.Click += new System.EventHandler(this.btnPrihlasit_Click);
            // 
            // btnZrusit
            // 
            resources.ApplyResources(this.btnZrusit, "btnZrusit");
            this.btnZrusit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider.SetError(this.btnZrusit, resources.GetString("btnZrusit.Error"));
            this.helpProvider.SetHelpKeyword(this.btnZrusit, resources.GetString("btnZrusit.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnZrusit, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnZrusit.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnZrusit, resources.GetString("btnZrusit.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnZrusit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnZrusit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnZrusit, ((int)(resources.GetObject("btnZrusit.IconPadding"))));
            this.btnZrusit.Name = "btnZrusit";
            this.helpProvider.SetShowHelp(this.btnZrusit, ((bool)(resources.GetObject("btnZrusit.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnZrusit, resources.GetString("btnZrusit.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnZrusit, resources.GetString("btnZrusit.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.helpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // cb_Firma
            // 
            resources.ApplyResources(this.cb_Firma, "cb_Firma");
            this.cb_Firma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cb_Firma, resources.GetString("cb_Firma.Error"));
            this.helpProvider.SetHelpKeyword(this.cb_Firma, resources.GetString("cb_Firma.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cb_Firma, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cb_Firma.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cb_Firma, resources.GetString("cb_Firma.HelpString"));
            this.errorProvider.SetIconAlignment(this.cb_Firma, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cb_Firma.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cb_Firma, ((int)(resources.GetObject("cb_Firma.IconPadding"))));
            this.cb_Firma.Name = "cb_Firma";
            this.helpProvider.SetShowHelp(this.cb_Firma, ((bool)(resources.GetObject("cb_Firma.ShowHelp"))));
            this.toolTip.SetToolTip(this.cb_Firma, resources.GetString("cb_Firma.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cb_Firma, resources.GetString("cb_Firma.ToolTipTitle"));
            this.cb_Firma.SelectedIndexChanged += new System.EventHandler(this.cb_Firma_SelectedIndexChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panelLine);
            this.panel1.Controls.Add(this.lblBuild);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.pictureBox1);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // panelLine
            // 
            resources.ApplyResources(this.panelLine, "panelLine");
            this.panelLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(69)))), ((int)(((byte)(28)))));
            this.errorProvider.SetError(this.panelLine, resources.GetString("panelLine.Error"));
            this.helpProvider.SetHelpKeyword(this.panelLine, resources.GetString("panelLine.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panelLine, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelLine.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panelLine, resources.GetString("panelLine.HelpString"));
            this.errorProvider.SetIconAlignment(this.panelLine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelLine.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panelLine, ((int)(resources.GetObject("panelLine.IconPadding"))));
            this.panelLine.Name = "panelLine";
            this.helpProvider.SetShowHelp(this.panelLine, ((bool)(resources.GetObject("panelLine.ShowHelp"))));
            this.toolTip.SetToolTip(this.panelLine, resources.GetString("panelLine.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panelLine, resources.GetString("panelLine.ToolTipTitle"));
            // 
            // lblBuild
            // 
            resources.ApplyResources(this.lblBuild, "lblBuild");
            this.errorProvider.SetError(this.lblBuild, resources.GetString("lblBuild.Error"));
            this.lblBuild.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(69)))), ((int)(((byte)(28)))));
            this.helpProvider.SetHelpKeyword(this.lblBuild, resources.GetString("lblBuild.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblBuild, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblBuild.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblBuild, resources.GetString("lblBuild.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblBuild, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblBuild.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblBuild, ((int)(resources.GetObject("lblBuild.IconPadding"))));
            this.lblBuild.Name = "lblBuild";
            this.helpProvider.SetShowHelp(this.lblBuild, ((bool)(resources.GetObject("lblBuild.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblBuild, resources.GetString("lblBuild.ToolTip"));
            this.toolTip.SetToolTipTitle(this.lblBuild, resources.GetString("lblBuild.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(69)))), ((int)(((byte)(28)))));
            this.helpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(69)))), ((int)(((byte)(28)))));
            this.helpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.pictureBox1, resources.GetString("pictureBox1.Error"));
            this.helpProvider.SetHelpKeyword(this.pictureBox1, resources.GetString("pictureBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.pictureBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.pictureBox1, resources.GetString("pictureBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.pictureBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.pictureBox1, ((int)(resources.GetObject("pictureBox1.IconPadding"))));
            this.pictureBox1.Image = global::AspeClient.Tools.Properties.Resources.Aspe;
            this.pictureBox1.Name = "pictureBox1";
            this.helpProvider.SetShowHelp(this.pictureBox1, ((bool)(resources.GetObject("pictureBox1.ShowHelp"))));
            this.pictureBox1.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.pictureBox1, resources.GetString("pictureBox1.ToolTipTitle"));
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // panel_login
            // 
            resources.ApplyResources(this.panel_login, "panel_login");
            this.panel_login.Controls.Add(this.cbHeslo);
            this.panel_login.Controls.Add(this.checkBox1);
            this.panel_login.Controls.Add(this.label2);
            this.panel_login.Controls.Add(this.tbJmeno);
            this.panel_login.Controls.Add(this.tbHeslo);
            this.panel_login.Controls.Add(this.label1);
            this.errorProvider.SetError(this.panel_login, resources.GetString("panel_login.Error"));
            this.helpProvider.SetHelpKeyword(this.panel_login, resources.GetString("panel_login.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel_login, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel_login.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel_login, resources.GetString("panel_login.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel_login, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel_login.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel_login, ((int)(resources.GetObject("panel_login.IconPadding"))));
            this.panel_login.Name = "panel_login";
            this.helpProvider.SetShowHelp(this.panel_login, ((bool)(resources.GetObject("panel_login.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel_login, resources.GetString("panel_login.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel_login, resources.GetString("panel_login.ToolTipTitle"));
            // 
            // cbHeslo
            // 
            resources.ApplyResources(this.cbHeslo, "cbHeslo");
            this.errorProvider.SetError(this.cbHeslo, resources.GetString("cbHeslo.Error"));
            this.helpProvider.SetHelpKeyword(this.cbHeslo, resources.GetString("cbHeslo.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbHeslo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbHeslo.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbHeslo, resources.GetString("cbHeslo.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbHeslo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbHeslo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbHeslo, ((int)(resources.GetObject("cbHeslo.IconPadding"))));
            this.cbHeslo.Name = "cbHeslo";
            this.helpProvider.SetShowHelp(this.cbHeslo, ((bool)(resources.GetObject("cbHeslo.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbHeslo, resources.GetString("cbHeslo.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cbHeslo, resources.GetString("cbHeslo.ToolTipTitle"));
            this.cbHeslo.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.errorProvider.SetError(this.checkBox1, resources.GetString("checkBox1.Error"));
            this.helpProvider.SetHelpKeyword(this.checkBox1, resources.GetString("checkBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.checkBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.checkBox1, resources.GetString("checkBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.checkBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkBox1, ((int)(resources.GetObject("checkBox1.IconPadding"))));
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTip(this.checkBox1, resources.GetString("checkBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // rbWin
            // 
            resources.ApplyResources(this.rbWin, "rbWin");
            this.errorProvider.SetError(this.rbWin, resources.GetString("rbWin.Error"));
            this.helpProvider.SetHelpKeyword(this.rbWin, resources.GetString("rbWin.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbWin, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbWin.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbWin, resources.GetString("rbWin.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbWin, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbWin.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbWin, ((int)(resources.GetObject("rbWin.IconPadding"))));
            this.rbWin.Name = "rbWin";
            this.helpProvider.SetShowHelp(this.rbWin, ((bool)(resources.GetObject("rbWin.ShowHelp"))));
            this.toolTip.SetToolTip(this.rbWin, resources.GetString("rbWin.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rbWin, resources.GetString("rbWin.ToolTipTitle"));
            this.rbWin.CheckedChanged += new System.EventHandler(this.rbWin_CheckedChanged);
            // 
            // rbHeslo
            // 
            resources.ApplyResources(this.rbHeslo, "rbHeslo");
            this.errorProvider.SetError(this.rbHeslo, resources.GetString("rbHeslo.Error"));
            this.helpProvider.SetHelpKeyword(this.rbHeslo, resources.GetString("rbHeslo.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbHeslo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbHeslo.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbHeslo, resources.GetString("rbHeslo.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbHeslo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbHeslo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbHeslo, ((int)(resources.GetObject("rbHeslo.IconPadding"))));
            this.rbHeslo.Name = "rbHeslo";
            this.helpProvider.SetShowHelp(this.rbHeslo, ((bool)(resources.GetObject("rbHeslo.ShowHelp"))));
            this.toolTip.SetToolTip(this.rbHeslo, resources.GetString("rbHeslo.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rbHeslo, resources.GetString("rbHeslo.ToolTipTitle"));
            this.rbHeslo.CheckedChanged += new System.EventHandler(this.rbHeslo_CheckedChanged);
            // 
            // panel_OverenePrihlasovani
            // 
            resources.ApplyResources(this.panel_OverenePrihlasovani, "panel_OverenePrihlasovani");
            this.panel_OverenePrihlasovani.BackColor = System.Drawing.Color.White;
            this.panel_OverenePrihlasovani.Controls.Add(this.rbHeslo);
            this.panel_OverenePrihlasovani.Controls.Add(this.panel_login);
            this.panel_OverenePrihlasovani.Controls.Add(this.rbWin);
            this.errorProvider.SetError(this.panel_OverenePrihlasovani, resources.GetString("panel_OverenePrihlasovani.Error"));
            this.helpProvider.SetHelpKeyword(this.panel_OverenePrihlasovani, resources.GetString("panel_OverenePrihlasovani.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel_OverenePrihlasovani, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel_OverenePrihlasovani.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel_OverenePrihlasovani, resources.GetString("panel_OverenePrihlasovani.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel_OverenePrihlasovani, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel_OverenePrihlasovani.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel_OverenePrihlasovani, ((int)(resources.GetObject("panel_OverenePrihlasovani.IconPadding"))));
            this.panel_OverenePrihlasovani.Name = "panel_OverenePrihlasovani";
            this.helpProvider.SetShowHelp(this.panel_OverenePrihlasovani, ((bool)(resources.GetObject("panel_OverenePrihlasovani.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel_OverenePrihlasovani, resources.GetString("panel_OverenePrihlasovani.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel_OverenePrihlasovani, resources.GetString("panel_OverenePrihlasovani.ToolTipTitle"));
            // 
            // panel_Firma
            // 
            resources.ApplyResources(this.panel_Firma, "panel_Firma");
            this.panel_Firma.BackColor = System.Drawing.Color.White;
            this.panel_Firma.Controls.Add(this.button1);
            this.panel_Firma.Controls.Add(this.lblError);
            this.panel_Firma.Controls.Add(this.btnPrihlasit);
            this.panel_Firma.Controls.Add(this.btnZrusit);
            this.panel_Firma.Controls.Add(this.label3);
            this.panel_Firma.Controls.Add(this.cb_Firma);
            this.errorProvider.SetError(this.panel_Firma, resources.GetString("panel_Firma.Error"));
            this.helpProvider.SetHelpKeyword(this.panel_Firma, resources.GetString("panel_Firma.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel_Firma, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel_Firma.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel_Firma, resources.GetString("panel_Firma.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel_Firma, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel_Firma.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel_Firma, ((int)(resources.GetObject("panel_Firma.IconPadding"))));
            this.panel_Firma.Name = "panel_Firma";
            this.helpProvider.SetShowHelp(this.panel_Firma, ((bool)(resources.GetObject("panel_Firma.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel_Firma, resources.GetString("panel_Firma.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel_Firma, resources.GetString("panel_Firma.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.errorProvider.SetError(this.button1, resources.GetString("button1.Error"));
            this.helpProvider.SetHelpKeyword(this.button1, resources.GetString("button1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button1, resources.GetString("button1.HelpString"));
            this.errorProvider.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button1, ((int)(resources.GetObject("button1.IconPadding"))));
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.errorProvider.SetError(this.lblError, resources.GetString("lblError.Error"));
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.helpProvider.SetHelpKeyword(this.lblError, resources.GetString("lblError.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblError, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblError.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblError, resources.GetString("lblError.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblError.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblError, ((int)(resources.GetObject("lblError.IconPadding"))));
            this.lblError.Name = "lblError";
            this.helpProvider.SetShowHelp(this.lblError, ((bool)(resources.GetObject("lblError.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblError, resources.GetString("lblError.ToolTip"));
            this.toolTip.SetToolTipTitle(this.lblError, resources.GetString("lblError.ToolTipTitle"));
            // 
            // LogInForm
            // 
            this.AcceptButton = this.btnPrihlasit;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnZrusit;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel_Firma);
            this.Controls.Add(this.panel_OverenePrihlasovani);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "LogInForm";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LogInForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel_login.ResumeLayout(false);
            this.panel_login.PerformLayout();
            this.panel_OverenePrihlasovani.ResumeLayout(false);
            this.panel_OverenePrihlasovani.PerformLayout();
            this.panel_Firma.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
      
		/// <summary>
		/// Shows the application's product version in the header label, at run time only.
		/// </summary>
		private void LogInForm_Load(object sender, System.EventArgs e)
		{
			if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
			{
				lblBuild.Text=Application.ProductVersion;					
			}
		}

		private void InitForm()
		{
			// With Unknown the sign-in type cannot be chosen, so its panel is hidden and the form
			// shrinks to fit.
			if(_log_info.AuthType==AuthenticationType.None)
			{
				panel_OverenePrihlasovani.Visible=false;
				// These fixed values replace the resource layout for this case, so they must be
				// kept in step with the header panel's size.
				panel_Firma.Location=new Point(0,81);
				this.Height=210;
			}
			else
			{
				if(_log_info.AuthType==AuthenticationType.SQL)
				{
					panel_login.Enabled=true;
					rbHeslo.Checked=true;
					rbWin.Checked=false;
				}
				else
				{
					rbHeslo.Checked=false;
					rbWin.Checked=true;
					panel_login.Enabled=false;
				}
			}
			tbHeslo.Text=_log_info.Heslo;
			tbJmeno.Text=_log_info.Jmeno;
			cbHeslo.Checked=_log_info.PamatovatHeslo;
			// An ID not in the list leaves the current selection unchanged. -1 means no saved
			// company, and the first one is picked instead.
			cb_Firma.SelectedValue=_log_info.IDVybraneFirmy;
			if(_log_info.IDVybraneFirmy==-1 && cb_Firma.Items.Count>0)
			{
				cb_Firma.SelectedIndex=0;
			}
			// With no selection, sign-in stays disabled, because the click handler casts
			// SelectedValue to int.
			if(cb_Firma.SelectedIndex<0)
			{
				btnPrihlasit.Enabled=false;
			}
		}	

		/// <summary>
		/// Returns without closing if the name check fails, leaving the error marker on tbJmeno so
		/// the user can correct it and try again.
		/// </summary>
		private void btnPrihlasit_Click(object sender, System.EventArgs e)
		{
			bool bErr=false;
			// A name is required only for password sign-in. Windows sign-in may leave it empty.
			if(rbHeslo.Checked && tbJmeno.Text.Trim()=="")
			{
                errorProvider.SetError(tbJmeno, Resource.VratString("resource_MF","JmenoNezadano"));
				bErr=true;				
			}
			if(!bErr)
			{
				// Clears any marker left by an earlier failed attempt before the dialog closes.
				errorProvider.SetError(tbJmeno,null);
				errorProvider.SetError(tbHeslo,null);
				_log_info.Jmeno=tbJmeno.Text.Trim();
				// Trim also strips spaces from the password, so " abc " is stored as "abc".
				_log_info.Heslo=tbHeslo.Text.Trim();
				if(checkBox1.Checked)
				{
					_log_info.ZmenitHeslo = true;
				}
				else
				{
					_log_info.ZmenitHeslo=false;
				}

				_log_info.PamatovatHeslo=cbHeslo.Checked;
				_log_info.IDVybraneFirmy=((int)cb_Firma.SelectedValue);
				// SelectedItem is the bound FIRMA, so the name is stored together with its ID.
				_log_info.JmenoVybraneFirmy=((FIRMA)cb_Firma.SelectedItem).Jmeno;
				// Unknown is kept as it was. Otherwise the radio buttons decide the type.
				if(_log_info.AuthType!=AuthenticationType.None)
				{
					_log_info.AuthType=(rbWin.Checked? AuthenticationType.Windows:AuthenticationType.SQL);
				}
				// On a modal form, setting DialogResult already ends ShowDialog with OK; Close
				// also closes the form when it is shown modelessly.
				DialogResult=DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// Runs on every change of Checked, unchecking included, and ignores the new value.
		/// </summary>
		private void rbHeslo_CheckedChanged(object sender, System.EventArgs e)
		{
			panel_login.Enabled=true;
		}

		/// <summary>
		/// Like rbHeslo_CheckedChanged, it also fires when the button is unchecked, so whichever
		/// handler fires last decides panel_login.Enabled.
		/// </summary>
		private void rbWin_CheckedChanged(object sender, System.EventArgs e)
		{
			panel_login.Enabled=false;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Write-only; setting any value also shows the label.
		/// </summary>
		public string Error
		{
			set
			{
				lblError.Visible=true;
				lblError.Text=value;
			}
		}

		/// <summary>
		/// The property names are referenced as strings by the company combo's binding.
		/// </summary>
		struct FIRMA
		{
			private int _id;
			public FIRMA(int id,string jmeno)
			{
				_id=id;
				_jmeno=jmeno;
			}
			public int ID
			{
				get{return _id;}
			}
			private string _jmeno;
			public string Jmeno
			{
				get{return _jmeno;}
			}

		}

        /// <summary>
        /// Keeps sign-in enabled only while a company is selected, which keeps the int cast in the
        /// click handler valid after the user changes the selection.
        /// </summary>
        private void cb_Firma_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_Firma.SelectedIndex < 0)
            {
                btnPrihlasit.Enabled = false;
                return;
            }
            btnPrihlasit.Enabled = true;
        }

        /// <summary>
        /// Calls Konfigurace.SmazKonfigurace when the logo is double-clicked and shows "OK" if it
        /// returns. Any exception goes only to the trace output, so a failure shows no message to
        /// the user.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Konfigurace.SmazKonfigurace();
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }
        }		
	}
}
