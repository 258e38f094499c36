namespace AspeClient.modulAspe.Komponenty
{
	using System;
	using System.Text;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using System.ComponentModel;
	using Crownwood.Magic.Controls; 
	using AspeClient.SdileneCtrls;
	using StringResource = AspeClient.modulAspe.StringResource;
	using AspeClient.SdileneCtrls.TextBoxs;
	using System.Runtime.Remoting.Messaging;
	using AspeServer.Interface;
	using System.Threading;
	using static AspeClient.Tools.SdileneObjekty;
	using AspeSdilene.Enums;
	

	public class frmNewHarmonogram : AspeClient.Tools.AspeBaseForm
	{
		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1dateTimePickerDokonceniVarianta;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1dateTimePickerZahajeniVarianta;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbVarianty;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbDatumy;
		private System.Windows.Forms.Label lbDokonceni;
		private System.Windows.Forms.Label lbZahajeni;
		private System.ComponentModel.Container components;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbVarianta;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbPopis;
		private IZakazka _zak;
		private IVarianta _var;
		private int _kodvar;
		private TreeNode _uzel;
		private TreeNode _nodeNovej;
		private string hlaska_progressu;
		private bool th_end;
		private AspeShared.CSaveMultiPriprava _MultiSejvik;
		private ComboBox cbVarianty;
		private System.Data.DataSet _dsUdajeNovaVar;
		public int kodVar=-1;


		public frmNewHarmonogram(int kod, TreeNode _uzel, TreeNode _nodeNovej)
		{
			InitializeComponent();

			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				MyInit(kod, _uzel, _nodeNovej);
			}
		}

		private void MyInit(int kod, TreeNode uzel, TreeNode nodeNovej)
		{
			_kodvar = kod;
			_uzel = uzel;
			_nodeNovej = nodeNovej;
			
			_var = GlobalObj.modulAspeI.OtevriVariantu(_kodvar);
			_zak = ((IPrvek)_var).Parent as IZakazka;

			naplnComboVarianty();

			tbVarianta.Text = StringResource.GetString("strNewHGMZnacka");
			tbPopis.Text    = StringResource.GetString("strNewHGMPopis");
			wizardControl1.Dock = DockStyle.Fill;
		}


		protected override void Dispose(bool disposing)
		{
			if(disposing)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewHarmonogram));
			this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
			this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
			this.c1dateTimePickerDokonceniVarianta = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
			this.lbDokonceni = new System.Windows.Forms.Label();
			this.c1dateTimePickerZahajeniVarianta = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
			this.chbDatumy = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cbVarianty = new System.Windows.Forms.ComboBox();
			this.chbVarianty = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.tbPopis = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.tbVarianta = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lbZahajeni = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.wizardPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1dateTimePickerDokonceniVarianta)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1dateTimePickerZahajeniVarianta)).BeginInit();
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
			// wizardControl1
			// 
			resources.ApplyResources(this.wizardControl1, "wizardControl1");
			this.errorProvider.SetError(this.wizardControl1, resources.GetString("wizardControl1.Error"));
			this.helpProvider.SetHelpKeyword(this.wizardControl1, resources.GetString("wizardControl1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardControl1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardControl1, resources.GetString("wizardControl1.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardControl1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardControl1, ((int)(resources.GetObject("wizardControl1.IconPadding"))));
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.Picture = global::AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1;
			this.wizardControl1.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardControl1, resources.GetString("wizardControl1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
			this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1});
			this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
			this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
			this.wizardControl1.CloseClick += new System.EventHandler(this.wizardControl1_CloseClick);
			// 
			// wizardPage1
			// 
			resources.ApplyResources(this.wizardPage1, "wizardPage1");
			this.wizardPage1.Controls.Add(this.c1dateTimePickerDokonceniVarianta);
			this.wizardPage1.Controls.Add(this.lbDokonceni);
			this.wizardPage1.Controls.Add(this.c1dateTimePickerZahajeniVarianta);
			this.wizardPage1.Controls.Add(this.chbDatumy);
			this.wizardPage1.Controls.Add(this.cbVarianty);
			this.wizardPage1.Controls.Add(this.chbVarianty);
			this.wizardPage1.Controls.Add(this.tbPopis);
			this.wizardPage1.Controls.Add(this.tbVarianta);
			this.wizardPage1.Controls.Add(this.label3);
			this.wizardPage1.Controls.Add(this.label2);
			this.wizardPage1.Controls.Add(this.label1);
			this.wizardPage1.Controls.Add(this.lbZahajeni);
			this.errorProvider.SetError(this.wizardPage1, resources.GetString("wizardPage1.Error"));
			this.wizardPage1.FullPage = false;
			this.helpProvider.SetHelpKeyword(this.wizardPage1, resources.GetString("wizardPage1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardPage1, resources.GetString("wizardPage1.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardPage1, ((int)(resources.GetObject("wizardPage1.IconPadding"))));
			this.wizardPage1.Name = "wizardPage1";
			this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardPage1, resources.GetString("wizardPage1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
			// 
			// c1dateTimePickerDokonceniVarianta
			// 
			resources.ApplyResources(this.c1dateTimePickerDokonceniVarianta, "c1dateTimePickerDokonceniVarianta");
			this.c1dateTimePickerDokonceniVarianta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.c1dateTimePickerDokonceniVarianta.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.c1dateTimePickerDokonceniVarianta.Checked = true;
			this.c1dateTimePickerDokonceniVarianta.CustomFormat = null;
			this.errorProvider.SetError(this.c1dateTimePickerDokonceniVarianta, resources.GetString("c1dateTimePickerDokonceniVarianta.Error"));
			this.helpProvider.SetHelpKeyword(this.c1dateTimePickerDokonceniVarianta, resources.GetString("c1dateTimePickerDokonceniVarianta.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.c1dateTimePickerDokonceniVarianta, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1dateTimePickerDokonceniVarianta.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.c1dateTimePickerDokonceniVarianta, resources.GetString("c1dateTimePickerDokonceniVarianta.HelpString"));
			this.errorProvider.SetIconAlignment(this.c1dateTimePickerDokonceniVarianta, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1dateTimePickerDokonceniVarianta.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.c1dateTimePickerDokonceniVarianta, ((int)(resources.GetObject("c1dateTimePickerDokonceniVarianta.IconPadding"))));
			this.c1dateTimePickerDokonceniVarianta.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.c1dateTimePickerDokonceniVarianta.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.c1dateTimePickerDokonceniVarianta.Name = "c1dateTimePickerDokonceniVarianta";
			this.c1dateTimePickerDokonceniVarianta.NullValue = " ";
			this.c1dateTimePickerDokonceniVarianta.ReadOnly = false;
			this.helpProvider.SetShowHelp(this.c1dateTimePickerDokonceniVarianta, ((bool)(resources.GetObject("c1dateTimePickerDokonceniVarianta.ShowHelp"))));
			this.toolTip.SetToolTip(this.c1dateTimePickerDokonceniVarianta, resources.GetString("c1dateTimePickerDokonceniVarianta.ToolTip"));
			this.toolTip.SetToolTipTitle(this.c1dateTimePickerDokonceniVarianta, resources.GetString("c1dateTimePickerDokonceniVarianta.ToolTipTitle"));
			this.c1dateTimePickerDokonceniVarianta.Value = new System.DateTime(2014, 11, 20, 14, 46, 18, 883);
			this.c1dateTimePickerDokonceniVarianta.ValueChanged += new System.EventHandler(this.c1dateTimePickerDokonceniVarianta_ValueChanged);
			// 
			// lbDokonceni
			// 
			resources.ApplyResources(this.lbDokonceni, "lbDokonceni");
			this.errorProvider.SetError(this.lbDokonceni, resources.GetString("lbDokonceni.Error"));
			this.helpProvider.SetHelpKeyword(this.lbDokonceni, resources.GetString("lbDokonceni.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lbDokonceni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbDokonceni.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lbDokonceni, resources.GetString("lbDokonceni.HelpString"));
			this.errorProvider.SetIconAlignment(this.lbDokonceni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbDokonceni.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbDokonceni, ((int)(resources.GetObject("lbDokonceni.IconPadding"))));
			this.lbDokonceni.Name = "lbDokonceni";
			this.helpProvider.SetShowHelp(this.lbDokonceni, ((bool)(resources.GetObject("lbDokonceni.ShowHelp"))));
			this.toolTip.SetToolTip(this.lbDokonceni, resources.GetString("lbDokonceni.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lbDokonceni, resources.GetString("lbDokonceni.ToolTipTitle"));
			// 
			// c1dateTimePickerZahajeniVarianta
			// 
			resources.ApplyResources(this.c1dateTimePickerZahajeniVarianta, "c1dateTimePickerZahajeniVarianta");
			this.c1dateTimePickerZahajeniVarianta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.c1dateTimePickerZahajeniVarianta.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.c1dateTimePickerZahajeniVarianta.Checked = true;
			this.c1dateTimePickerZahajeniVarianta.CustomFormat = null;
			this.errorProvider.SetError(this.c1dateTimePickerZahajeniVarianta, resources.GetString("c1dateTimePickerZahajeniVarianta.Error"));
			this.helpProvider.SetHelpKeyword(this.c1dateTimePickerZahajeniVarianta, resources.GetString("c1dateTimePickerZahajeniVarianta.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.c1dateTimePickerZahajeniVarianta, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1dateTimePickerZahajeniVarianta.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.c1dateTimePickerZahajeniVarianta, resources.GetString("c1dateTimePickerZahajeniVarianta.HelpString"));
			this.errorProvider.SetIconAlignment(this.c1dateTimePickerZahajeniVarianta, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1dateTimePickerZahajeniVarianta.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.c1dateTimePickerZahajeniVarianta, ((int)(resources.GetObject("c1dateTimePickerZahajeniVarianta.IconPadding"))));
			this.c1dateTimePickerZahajeniVarianta.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.c1dateTimePickerZahajeniVarianta.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.c1dateTimePickerZahajeniVarianta.Name = "c1dateTimePickerZahajeniVarianta";
			this.c1dateTimePickerZahajeniVarianta.NullValue = " ";
			this.c1dateTimePickerZahajeniVarianta.ReadOnly = false;
			this.helpProvider.SetShowHelp(this.c1dateTimePickerZahajeniVarianta, ((bool)(resources.GetObject("c1dateTimePickerZahajeniVarianta.ShowHelp"))));
			this.toolTip.SetToolTip(this.c1dateTimePickerZahajeniVarianta, resources.GetString("c1dateTimePickerZahajeniVarianta.ToolTip"));
			this.toolTip.SetToolTipTitle(this.c1dateTimePickerZahajeniVarianta, resources.GetString("c1dateTimePickerZahajeniVarianta.ToolTipTitle"));
			this.c1dateTimePickerZahajeniVarianta.Value = new System.DateTime(2014, 11, 20, 14, 46, 18, 899);
			this.c1dateTimePickerZahajeniVarianta.ValueChanged += new System.EventHandler(this.c1dateTimePickerZahajeniVarianta_ValueChanged);
			// 
			// chbDatumy
			// 
			resources.ApplyResources(this.chbDatumy, "chbDatumy");
			this.errorProvider.SetError(this.chbDatumy, resources.GetString("chbDatumy.Error"));
			this.helpProvider.SetHelpKeyword(this.chbDatumy, resources.GetString("chbDatumy.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.chbDatumy, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chbDatumy.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.chbDatumy, resources.GetString("chbDatumy.HelpString"));
			this.errorProvider.SetIconAlignment(this.chbDatumy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chbDatumy.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.chbDatumy, ((int)(resources.GetObject("chbDatumy.IconPadding"))));
			this.chbDatumy.Name = "chbDatumy";
			this.helpProvider.SetShowHelp(this.chbDatumy, ((bool)(resources.GetObject("chbDatumy.ShowHelp"))));
			this.toolTip.SetToolTip(this.chbDatumy, resources.GetString("chbDatumy.ToolTip"));
			this.toolTip.SetToolTipTitle(this.chbDatumy, resources.GetString("chbDatumy.ToolTipTitle"));
			this.chbDatumy.CheckedChanged += new System.EventHandler(this.chbDatumy_CheckedChanged);
			// 
			// cbVarianty
			// 
			resources.ApplyResources(this.cbVarianty, "cbVarianty");
			this.errorProvider.SetError(this.cbVarianty, resources.GetString("cbVarianty.Error"));
			this.helpProvider.SetHelpKeyword(this.cbVarianty, resources.GetString("cbVarianty.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.cbVarianty, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbVarianty.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.cbVarianty, resources.GetString("cbVarianty.HelpString"));
			this.errorProvider.SetIconAlignment(this.cbVarianty, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbVarianty.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.cbVarianty, ((int)(resources.GetObject("cbVarianty.IconPadding"))));
			this.cbVarianty.Name = "cbVarianty";
			this.helpProvider.SetShowHelp(this.cbVarianty, ((bool)(resources.GetObject("cbVarianty.ShowHelp"))));
			this.toolTip.SetToolTip(this.cbVarianty, resources.GetString("cbVarianty.ToolTip"));
			this.toolTip.SetToolTipTitle(this.cbVarianty, resources.GetString("cbVarianty.ToolTipTitle"));
			// 
			// chbVarianty
			// 
			resources.ApplyResources(this.chbVarianty, "chbVarianty");
			this.errorProvider.SetError(this.chbVarianty, resources.GetString("chbVarianty.Error"));
			this.helpProvider.SetHelpKeyword(this.chbVarianty, resources.GetString("chbVarianty.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.chbVarianty, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chbVarianty.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.chbVarianty, resources.GetString("chbVarianty.HelpString"));
			this.errorProvider.SetIconAlignment(this.chbVarianty, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chbVarianty.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.chbVarianty, ((int)(resources.GetObject("chbVarianty.IconPadding"))));
			this.chbVarianty.Name = "chbVarianty";
			this.helpProvider.SetShowHelp(this.chbVarianty, ((bool)(resources.GetObject("chbVarianty.ShowHelp"))));
			this.toolTip.SetToolTip(this.chbVarianty, resources.GetString("chbVarianty.ToolTip"));
			this.toolTip.SetToolTipTitle(this.chbVarianty, resources.GetString("chbVarianty.ToolTipTitle"));
			this.chbVarianty.CheckedChanged += new System.EventHandler(this.chbVarianty_CheckedChanged);
			// 
			// tbPopis
			// 
			resources.ApplyResources(this.tbPopis, "tbPopis");
			this.tbPopis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbPopis.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbPopis.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.tbPopis.EmptyORFull = true;
			this.errorProvider.SetError(this.tbPopis, resources.GetString("tbPopis.Error"));
			this.tbPopis.ForeColor = System.Drawing.SystemColors.WindowText;
			this.helpProvider.SetHelpKeyword(this.tbPopis, resources.GetString("tbPopis.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbPopis, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbPopis.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbPopis, resources.GetString("tbPopis.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbPopis, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbPopis.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbPopis, ((int)(resources.GetObject("tbPopis.IconPadding"))));
			this.tbPopis.MaxLength = 100;
			this.tbPopis.Multiline = false;
			this.tbPopis.Name = "tbPopis";
			this.tbPopis.PasswordChar = '\0';
			this.tbPopis.ReadOnly = false;
			this.tbPopis.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.tbPopis, ((bool)(resources.GetObject("tbPopis.ShowHelp"))));
			this.tbPopis.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbPopis.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTip(this.tbPopis, resources.GetString("tbPopis.ToolTip"));
			this.toolTip.SetToolTipTitle(this.tbPopis, resources.GetString("tbPopis.ToolTipTitle"));
			// 
			// tbVarianta
			// 
			resources.ApplyResources(this.tbVarianta, "tbVarianta");
			this.tbVarianta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbVarianta.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbVarianta.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.tbVarianta.EmptyORFull = true;
			this.errorProvider.SetError(this.tbVarianta, resources.GetString("tbVarianta.Error"));
			this.tbVarianta.ForeColor = System.Drawing.SystemColors.WindowText;
			this.helpProvider.SetHelpKeyword(this.tbVarianta, resources.GetString("tbVarianta.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbVarianta, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbVarianta.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbVarianta, resources.GetString("tbVarianta.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbVarianta, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbVarianta.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbVarianta, ((int)(resources.GetObject("tbVarianta.IconPadding"))));
			this.tbVarianta.MaxLength = 15;
			this.tbVarianta.Multiline = false;
			this.tbVarianta.Name = "tbVarianta";
			this.tbVarianta.PasswordChar = '\0';
			this.tbVarianta.ReadOnly = false;
			this.tbVarianta.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.tbVarianta, ((bool)(resources.GetObject("tbVarianta.ShowHelp"))));
			this.tbVarianta.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbVarianta.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTip(this.tbVarianta, resources.GetString("tbVarianta.ToolTip"));
			this.toolTip.SetToolTipTitle(this.tbVarianta, resources.GetString("tbVarianta.ToolTipTitle"));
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
			// lbZahajeni
			// 
			resources.ApplyResources(this.lbZahajeni, "lbZahajeni");
			this.errorProvider.SetError(this.lbZahajeni, resources.GetString("lbZahajeni.Error"));
			this.helpProvider.SetHelpKeyword(this.lbZahajeni, resources.GetString("lbZahajeni.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lbZahajeni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbZahajeni.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lbZahajeni, resources.GetString("lbZahajeni.HelpString"));
			this.errorProvider.SetIconAlignment(this.lbZahajeni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbZahajeni.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbZahajeni, ((int)(resources.GetObject("lbZahajeni.IconPadding"))));
			this.lbZahajeni.Name = "lbZahajeni";
			this.helpProvider.SetShowHelp(this.lbZahajeni, ((bool)(resources.GetObject("lbZahajeni.ShowHelp"))));
			this.toolTip.SetToolTip(this.lbZahajeni, resources.GetString("lbZahajeni.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lbZahajeni, resources.GetString("lbZahajeni.ToolTipTitle"));
			// 
			// frmNewHarmonogram
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.wizardControl1);
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "frmNewHarmonogram";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.wizardPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1dateTimePickerDokonceniVarianta)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1dateTimePickerZahajeniVarianta)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private void chbVarianty_CheckedChanged(object sender, EventArgs e)
		{
			cbVarianty.Enabled = chbVarianty.Checked;
		}

		private void chbDatumy_CheckedChanged(object sender, EventArgs e)
		{
			lbZahajeni.Enabled = lbDokonceni.Enabled  = c1dateTimePickerZahajeniVarianta.Enabled  = c1dateTimePickerDokonceniVarianta.Enabled  = chbDatumy.Checked;
		}

		/// <summary>
		/// Naplní combo prvkem projektantská varianta s aktuálními zadávacími a cílovými daty Prvek. 
		/// </summary>
		private void naplnComboVarianty()
		{
			cbVarianty.Items.Clear();

            c1dateTimePickerZahajeniVarianta.Value = System.DateTime.Now;
            c1dateTimePickerDokonceniVarianta.Value = System.DateTime.Now;

			object kod_var_zakl = _zak.VratVlastnost("k_var_zakl");
			int kod_var_zakl_prvek = -1;
			if (kod_var_zakl != DBNull.Value)
				kod_var_zakl_prvek = (int)kod_var_zakl;
			DataSet tabulka_projektantskych_variant = _zak.ProvedPrikazVracejiciData("select strm.kod, zak.znacka, zak.nazev, zak.typ_stav,zak.typ_hgm,zak.zahajeni,zak.dokonceni from r_zakazky_var zak inner join r_strom strm on (strm.k_vety =zak.kod and k_typ_uzlu = 11) where k_zakazka = " + _zak.KodVety);

			DataTable noveVarianty = new DataTable("varianty");
			noveVarianty.Columns.Add("kod", typeof(int));
			noveVarianty.Columns.Add("text", typeof(string));

			foreach (DataRow dr in tabulka_projektantskych_variant.Tables[0].Rows)
			{
				if (kod_var_zakl_prvek == (int)dr["kod"])
				{
					if (dr["zahajeni"] != DBNull.Value)
						c1dateTimePickerZahajeniVarianta.Value = (DateTime)dr["zahajeni"];
					if (dr["dokonceni"] != DBNull.Value)
						c1dateTimePickerDokonceniVarianta.Value = (DateTime)dr["dokonceni"];
				}
                if ((byte)dr["typ_stav"] != 1) 
                {
                    DataRow dataradek = noveVarianty.NewRow();
                    dataradek["kod"] = (int)dr["kod"];
                    dataradek["text"] = (dr["znacka"].ToString().Trim() + "/" + dr["nazev"].ToString().Trim());
                    noveVarianty.Rows.Add(dataradek);
                }
							
			}

			cbVarianty.DataSource = noveVarianty;
			cbVarianty.DisplayMember = "text";
			cbVarianty.ValueMember = "kod";
			if (noveVarianty.Rows.Count > 0)
				cbVarianty.SelectedIndex = 0;
		}

		private void c1dateTimePickerZahajeniVarianta_ValueChanged(object sender, System.EventArgs e)
		{
			if(c1dateTimePickerDokonceniVarianta.Value != DBNull.Value && c1dateTimePickerZahajeniVarianta.Value != DBNull.Value)
			{
				if(DateTime.Compare((DateTime)c1dateTimePickerDokonceniVarianta.Value , (DateTime)c1dateTimePickerZahajeniVarianta.Value) < 0)
				{
					c1dateTimePickerDokonceniVarianta.Value = c1dateTimePickerZahajeniVarianta.Value;
				}
			}
		}
		private void c1dateTimePickerDokonceniVarianta_ValueChanged(object sender, System.EventArgs e)
		{
			if(c1dateTimePickerDokonceniVarianta.Value != DBNull.Value && c1dateTimePickerZahajeniVarianta.Value != DBNull.Value)
			{
				if(DateTime.Compare((DateTime)c1dateTimePickerDokonceniVarianta.Value , (DateTime)c1dateTimePickerZahajeniVarianta.Value) < 0)
				{
					c1dateTimePickerZahajeniVarianta.Value = c1dateTimePickerDokonceniVarianta.Value;
				}
			}
		}



		//dokonceni založení Novej projektantské varianty
		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			if (tbVarianta.Text == "")
			{
				MessageBox.Show(StringResource.GetString("strNoFillVarianta"));
				return;
			}
			
			ZalozHgmVThreadu();
		}

		
		private void wizardControl1_CloseClick(object sender, System.EventArgs e)
		{
			Close();
		}

		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			Close();
		}

		private void ZalozHgmVThreadu()
		{
			object oldContext = CallContext.GetData("ASPE");

			th_end = false;
			SdileneCtrls.PS.ObecnyThread obecnyThread = new SdileneCtrls.PS.ObecnyThread(oldContext);
			obecnyThread.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.ProvedZalozeni);
			obecnyThread.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(this.ZalozeniHotovo);
			(new Thread(new ThreadStart(obecnyThread.Starter))).Start();
			SdileneCtrls.Progress.ProgressWindow progresWin = new SdileneCtrls.Progress.ProgressWindow();
			if (chbVarianty.Checked) hlaska_progressu = StringResource.GetString("strZalozeniHarmVariantyKopii");
			else hlaska_progressu = StringResource.GetString("strZalozeniHarmVarianty");
			progresWin.InfiniteMode = true;
			ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWorkZalozHarm), progresWin);
			progresWin.ShowDialog(this);
			
		}

		private void ProvedZalozeni(object context, object status)
		{
			th_end = false;
			CallContext.SetData("ASPE", context);

			this.Invoke(new MethodInvoker(ZalozHarm));

		}

		private void ZalozeniHotovo(object status)
		{
			th_end = true;
			this.BeginInvoke(new MethodInvoker(this.Close));
		}

		void DoSomeWorkZalozHarm(object status)
		{
			SdileneCtrls.Progress.IProgressCallback cl = status as SdileneCtrls.Progress.IProgressCallback;
			try
			{
				cl.Begin();
					
				while (true)
				{
					cl.SetText(hlaska_progressu);
					if (cl.IsAborting ) break;
					if (th_end ) break;

					Thread.Sleep(500);
				}
			}
			catch (Exception) {}
			finally
			{
				if (cl != null) cl.End();
			}
		}

		private void ZalozHarm()
		{
			this.DialogResult = DialogResult.Cancel; // default
			if (_var != null && !_var.PravoAktualnihoUzivaka_Zapis)
			{
				MessageBox.Show(StringResource.GetString("strYouHaventWriteAccess"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
				
			
			if (chbVarianty.Checked && cbVarianty.SelectedValue != null && cbVarianty.SelectedValue != DBNull.Value)
			{
                int kodKopieVarianty = ProvedKopirovani(tbVarianta.Text, VratCoKopirovat(), (int)cbVarianty.SelectedValue, AspeSdilene.Enums.TYP_UZLU.Varianta, _zak.KodVety, AspeSdilene.Enums.TYP_UZLU.Zakazka);
				if (kodKopieVarianty > -1)
				{
					_var = GlobalObj.modulAspeI.OtevriVariantu(kodKopieVarianty);
					_var.ZmenVlastnost("nazev", "'"+ tbPopis.Text.Replace("'", "''")+ "'");

					if (chbDatumy.Checked) 
					{
                        _var.ZmenDatumyVarianty((DateTime)c1dateTimePickerZahajeniVarianta.Value, (DateTime)c1dateTimePickerDokonceniVarianta.Value);  
					}
                    // novka se pri kopirovani ulozi s typem PP
                    _var.ZmenTypVarianty(AspeSdilene.Enums.Typ_Varianty.Aktualni);

					_var.NactiKalendarZCiselniku();
					kodVar = _var.KodVety;
					this.DialogResult = DialogResult.OK; 
				}
			}
			else
			{
				ZalozVariantudoDS();
				System.Data.DataRow radek = GlobalObj.hlavniAspeControl.udajeZakazka._dsUdajeSaveVar.Tables[0].Rows[0];
				if ((int)radek["k_kv"] == -1) radek["k_kv"] = DBNull.Value;
				if ((int)radek["k_sr"] == -1) radek["k_sr"] = DBNull.Value;
				if (object.Equals(radek["k_sr_inv"], -1)) radek["k_sr_inv"] = DBNull.Value;

				_MultiSejvik = NaplnMultiSave();
				_var = _zak.NovaVarianta(_dsUdajeNovaVar, ref _MultiSejvik, true);
				if (_var != null)
				{
                    ModulASPESpravce.NastavSpravce(_var.KodVety, AspeSdilene.Enums.TYP_UZLU.Varianta, ModulASPESpravce.KodAktualnihoUzivatele);
					GlobalObj.hlavniAspeControl.udajeZakazka._boolJeFiktivniVar = false;
					GlobalObj.hlavniAspeControl.udajeZakazka._boolJeZmenaVar = false;
					GlobalObj.hlavniAspeControl.udajeZakazka._iKodVarianty = _var.KodVety;

					_var.NactiKalendarZCiselniku();

					kodVar = _var.KodVety;

					this.DialogResult = DialogResult.OK; 
				}
				else
				{
					MessageBox.Show(StringResource.GetString("strDataSavingFailed"));
				}
			}
		}


        private int ProvedKopirovani(string znacka, AspeServer.Interface.KOPIE_CEHO[] co_kopirovat, int co, AspeSdilene.Enums.TYP_UZLU co_typ, int kam, AspeSdilene.Enums.TYP_UZLU kam_typ)
		{
			bool ok = false;
			int kop_var = -1;
			try
			{
				KOPIE_S_DODATKY dodatky = new KOPIE_S_DODATKY();
				ok = ModulASPESpravce.VratModulRozpocet().Kopiruj(znacka, co_kopirovat, co, co_typ, kam, kam_typ, dodatky, out kop_var, true);
				ModulASPESpravce.UvolniModulRozpocet();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, StringResource.GetString("strCopyError") + "\n" + ex.ToString().Trim(),  StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			if(!ok)
				kop_var = -1;

			return kop_var;
		}

		private KOPIE_CEHO[] VratCoKopirovat()
		{
			// default kopirujeme vsecko co je pouzitelne na variant
            System.Collections.ArrayList radky = new System.Collections.ArrayList() { KOPIE_CEHO.VSECHNY_STAV_NEW };

			KOPIE_CEHO[] serazene = new KOPIE_CEHO[radky.Count];
			radky.CopyTo(serazene);
			return serazene;
		}

		

		private void ZalozVariantudoDS()
		{
			_dsUdajeNovaVar = GlobalObj.modulAspeI.VytvorDefaultniVetu("r_zakazky_var");
			System.Data.DataRow radek = _dsUdajeNovaVar.Tables[0].Rows[0];

			radek["znacka"] = tbVarianta.Text;
			radek["nazev"] = tbPopis.Text;
			if (!chbDatumy.Checked)
			{
				radek["zahajeni"] = DateTime.Today;
				radek["dokonceni"] = DateTime.Today;
			}
			else
			{
				radek["zahajeni"] = (DateTime)c1dateTimePickerZahajeniVarianta.Value;
				radek["dokonceni"] = (DateTime)c1dateTimePickerDokonceniVarianta.Value;
			}

            radek["dat_uzaverky"] = radek["zahajeni"];

			if (GlobalObj.hlavniAspeControl.udajeZakazka._iKodZakazky != -1)
				radek["k_zakazka"] = GlobalObj.hlavniAspeControl.udajeZakazka._iKodZakazky;

			int typ_ceny = (int)AspeSdilene.Enums.TypCeny_Varianta.CenaDodavky;

			radek["typ_hgm"] = AspeSdilene.Enums.Typ_Hgm.hgm;

            radek["typ_varianty"] = AspeSdilene.Enums.Typ_Varianty.Aktualni;


			radek["typ_ceny"] = (TypCeny_Varianta)typ_ceny;
			GlobalObj.hlavniAspeControl.udajeZakazka._typCenyVar = (AspeSdilene.Enums.TypCeny_Varianta)typ_ceny;

			radek["k_kv"] = (int)GlobalObj.modulAspeI.VratKodImplicitnihoKalkVzorce(Convert.ToInt32(radek["typ_ceny"]));
			radek["k_sr"] = (int)GlobalObj.modulAspeI.VratKodImplicitnihoVzorceSR(Convert.ToInt32(radek["typ_ceny"]));
			radek["k_sr_inv"] = GlobalObj.modulAspeI.VratKodImplicitnihoVzorceSRINV();

			radek["koef_uspechu"] = 1.0f;
			radek["kurz"] = 1.0f;
			radek["k_mena"] = GlobalObj.modulAspeI.VratHodnotu("k_mena","g_param");
			radek["kop_vv_dod"] = GlobalObj.modulAspeI.VratHodnotu("kop_vv_dod","g_param");
			radek["VKLAD_PR_DZ"] = GlobalObj.modulAspeI.VratHodnotu("VKLAD_PR_DZ","g_param");
			radek["PRIRAZ_PR_SD"] = GlobalObj.modulAspeI.VratHodnotu("PRIRAZ_PR_SD","g_param");
			radek["priraz_pr_sd_max"] = GlobalObj.modulAspeI.VratHodnotu("priraz_pr_sd_max","g_param");

			//novky
			radek["shodna_mj_na_stavbe"] = GlobalObj.modulAspeI.VratHodnotu("shodna_mj_na_stavbe","g_param");
			radek["kontrola_duplicit_PR_vSD"] = GlobalObj.modulAspeI.VratHodnotu("kontrola_duplicit_PR_vSD","g_param");
			radek["rozdelit_aut_PS_SO"] = GlobalObj.modulAspeI.VratHodnotu("rozdelit_aut_PS_SO","g_param");
			radek["k_dz_def"] = GlobalObj.modulAspeI.VratHodnotu("k_dz_def","g_param");
			radek["typ_ceny_pr_def"] = GlobalObj.modulAspeI.VratHodnotu("typ_ceny_pr_def","g_param");
			radek["typ_sazby_def"] = GlobalObj.modulAspeI.VratHodnotu("typ_sazby","g_param");
			radek["typ_pcis"] = GlobalObj.modulAspeI.VratHodnotu("typ_pcis","g_param");
			radek["typ_setrpc"] = GlobalObj.modulAspeI.VratHodnotu("typ_setrpc","g_param");
			radek["typ_udrpc"] = GlobalObj.modulAspeI.VratHodnotu("typ_udrpc","g_param");
			radek["skupina_polozek"] = GlobalObj.modulAspeI.VratHodnotu("skupina_polozek","g_param");
			radek["SK_SD_je_DZ"] = GlobalObj.modulAspeI.VratHodnotu("SK_SD_je_DZ","g_param");
			radek["typ_skupina_pr_def"] = GlobalObj.modulAspeI.VratHodnotu("typ_skupina_pr_def","g_param");

			radek["cerp_zapocitatelne"] = GlobalObj.modulAspeI.VratHodnotu("cerp_zapocitatelne","g_param");
			radek["sledovat_HGM_v_mene"] = true;
            radek["hgm_jako_obal_krivka"] = false;

			GlobalObj.hlavniAspeControl.udajeZakazka._dsUdajeSaveVar = _dsUdajeNovaVar;
		}

		public AspeShared.CSaveMultiPriprava NaplnMultiSave()
		{
			AspeShared.CSaveMultiPriprava multiSejvik = new AspeShared.CSaveMultiPriprava();
			if( GlobalObj.hlavniAspeControl.udajeZakazka._dsUdajeVar != null
				&& GlobalObj.hlavniAspeControl.udajeZakazka._dsUdajeVar.Tables.Count > 0
				&& GlobalObj.hlavniAspeControl.udajeZakazka._dsUdajeVar.Tables[0].Rows.Count > 0
				&& GlobalObj.hlavniAspeControl.udajeZakazka._dsUdajeVar.Tables[0].Rows[0]["k_kv"] != 	DBNull.Value
				&& GlobalObj.hlavniAspeControl.udajeZakazka._dsUdajeVar.Tables[0].Rows[0]["k_sr"] != 	DBNull.Value )
			{
				// pár výrazů pro usnadnění psaní
				int vzorec_kk = (int)GlobalObj.hlavniAspeControl.udajeZakazka._dsUdajeVar.Tables[0].Rows[0]["k_kv"];
				int vzorec_sr = (int)GlobalObj.hlavniAspeControl.udajeZakazka._dsUdajeVar.Tables[0].Rows[0]["k_sr"];

				// při změně výrazů se přidání kopie ze serveru a přidájí se do multisejvu
				System.Data.DataSet vzorceDs = GlobalObj.modulAspeI.VratVzorceAKoefProVariantu3(vzorec_kk, -1, null, null, null, null, null, true);
				System.Data.DataSet clonVzorceDs = vzorceDs.Clone();
				AspeShared.CPrvekSaveMultiPriprava vzorce = multiSejvik.NovyPrvek("r_kv_vzorce");
				vzorce.PridatTabulkuPorovnanim(clonVzorceDs.Tables["r_kv_vzorce"], vzorceDs.Tables["r_kv_vzorce"]);
				vzorce.PridejVazbuNaJinyPrvek("r_kv_koef", "k_vzorec");
				multiSejvik.NovyPrvek("r_kv_koef").PridatTabulkuPorovnanim(clonVzorceDs.Tables["r_kv_koef"], vzorceDs.Tables["r_kv_koef"]);

				vzorceDs = GlobalObj.modulAspeI.VratVzorceAKoefSRProVariantu2(vzorec_sr, -1, null, -1, -1, true);
				clonVzorceDs = vzorceDs.Clone();
				AspeShared.CPrvekSaveMultiPriprava sr_vzorce = multiSejvik.NovyPrvek("r_sr_vzorce");
				sr_vzorce.PridatTabulkuPorovnanim(clonVzorceDs.Tables["r_sr_vzorce"], vzorceDs.Tables["r_sr_vzorce"]);
				sr_vzorce.PridejVazbuNaJinyPrvek("r_sr_koef", "k_vzorec");
				multiSejvik.NovyPrvek("r_sr_koef").PridatTabulkuPorovnanim(clonVzorceDs.Tables["r_sr_koef"], vzorceDs.Tables["r_sr_koef"]);
			}
			return multiSejvik;
		}
	}
}
