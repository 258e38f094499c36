/*
 * Edit panel for one record of the c_kv_typy table, built on ucCisBase, which supplies Row0,
 * m_VetaDS, modulCiselnik, KodVety and EndEdit. The constructor fills the two drop-down lists,
 * DoDatabindings binds the controls to a DataTable, and ZobrazDalsiDetailyVety fills the displays
 * that are derived from codes: the unit symbol and the icon picture. The icon and unit codes are
 * chosen in modal dialogs. The chosen code goes into Row0 through the KodIkony and KodMJ setters,
 * which also refresh the matching display.
 */
namespace AspeClient.modulCiselniky.ucCis
{
	/// <summary>
	/// Summary description for ucCisKV_Typy.
	/// </summary>
	public class ucCisKV_Typy : global::AspeClient.modulCiselniky.ucCis.ucCisBase
	{
		private global::AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chkPouzivat;
		private global::System.Windows.Forms.Label lblkod;
		private global::System.Windows.Forms.Label lblznacka;
		private global::System.Windows.Forms.Label lblnazev;
		private global::System.Windows.Forms.Label lbltyp_ciselniku;
		private global::AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
		private global::AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editnazev;
		private global::System.Windows.Forms.Label lbltyp_pkv;
		private global::System.Windows.Forms.Label lblk_mj;
		private global::AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editk_ikona;
		private global::AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editk_mj;
		private global::System.Windows.Forms.Button btnIkona;
		private global::System.Windows.Forms.PictureBox picBIkona;
		private global::AspeClient.SdileneCtrls.ASPEdbCombo cmbCiselnik;
		private global::AspeClient.SdileneCtrls.ASPEdbCombo cmbTypPKV;
		private global::System.Windows.Forms.Label label1;
		private global::AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private global::System.ComponentModel.IContainer components;
		/// <summary>
		/// Value written into typ_ciselniku when a new record starts. Only values above zero are
		/// applied, so the default 0 leaves whatever the base class set.
		/// </summary>
		private int m_TypCiselnikuDefault;

		public delegate bool btnIkonaClick(object zdroj);
		public delegate bool btnMJClick(object zdroj);
		public delegate bool threeDotClick(object zdroj);

		public ucCisKV_Typy()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The Windows Forms designer also runs this constructor, so the database lookups that
			// fill the drop-downs run only at run time.
			if (global::System.ComponentModel.LicenseManager.UsageMode != global::System.ComponentModel.LicenseUsageMode.Designtime)
			{
				// pokud se načítá nebo vytváří nový záznam, musí se obnovit seznam
				global::System.Data.DataTable dt = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("c_kv_typy", "typ_ciselniku");
				this.cmbCiselnik.FillCombo(dt);
				global::System.Data.DataTable dt2 = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("c_kv_typy", "typ_pkv");
				this.cmbTypPKV.FillCombo(dt2);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisKV_Typy));
            this.chkPouzivat = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.picBIkona = new System.Windows.Forms.PictureBox();
            this.cmbCiselnik = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.lblkod = new System.Windows.Forms.Label();
            this.lblznacka = new System.Windows.Forms.Label();
            this.lblnazev = new System.Windows.Forms.Label();
            this.lbltyp_ciselniku = new System.Windows.Forms.Label();
            this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.editnazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbltyp_pkv = new System.Windows.Forms.Label();
            this.lblk_mj = new System.Windows.Forms.Label();
            this.editk_ikona = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.editk_mj = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.cmbTypPKV = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.btnIkona = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBox1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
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
            // chkPouzivat
            // 
            resources.ApplyResources(this.chkPouzivat, "chkPouzivat");
            this.errorProvider.SetError(this.chkPouzivat, resources.GetString("chkPouzivat.Error"));
            this.helpProvider.SetHelpKeyword(this.chkPouzivat, resources.GetString("chkPouzivat.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.chkPouzivat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkPouzivat.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.chkPouzivat, resources.GetString("chkPouzivat.HelpString"));
            this.errorProvider.SetIconAlignment(this.chkPouzivat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkPouzivat.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkPouzivat, ((int)(resources.GetObject("chkPouzivat.IconPadding"))));
            this.chkPouzivat.Name = "chkPouzivat";
            this.helpProvider.SetShowHelp(this.chkPouzivat, ((bool)(resources.GetObject("chkPouzivat.ShowHelp"))));
            this.toolTip1.SetToolTip(this.chkPouzivat, resources.GetString("chkPouzivat.ToolTip"));
            this.toolTip.SetToolTip(this.chkPouzivat, resources.GetString("chkPouzivat.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.chkPouzivat, resources.GetString("chkPouzivat.ToolTipTitle"));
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
            this.toolTip.SetToolTip(this.picBIkona, resources.GetString("picBIkona.ToolTip"));
            this.toolTip1.SetToolTip(this.picBIkona, resources.GetString("picBIkona.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.picBIkona, resources.GetString("picBIkona.ToolTipTitle"));
            // 
            // cmbCiselnik
            // 
            resources.ApplyResources(this.cmbCiselnik, "cmbCiselnik");
            this.cmbCiselnik.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cmbCiselnik, resources.GetString("cmbCiselnik.Error"));
            this.helpProvider.SetHelpKeyword(this.cmbCiselnik, resources.GetString("cmbCiselnik.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cmbCiselnik, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cmbCiselnik.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cmbCiselnik, resources.GetString("cmbCiselnik.HelpString"));
            this.errorProvider.SetIconAlignment(this.cmbCiselnik, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbCiselnik.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbCiselnik, ((int)(resources.GetObject("cmbCiselnik.IconPadding"))));
            this.cmbCiselnik.Name = "cmbCiselnik";
            this.helpProvider.SetShowHelp(this.cmbCiselnik, ((bool)(resources.GetObject("cmbCiselnik.ShowHelp"))));
            this.toolTip.SetToolTip(this.cmbCiselnik, resources.GetString("cmbCiselnik.ToolTip"));
            this.toolTip1.SetToolTip(this.cmbCiselnik, resources.GetString("cmbCiselnik.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.cmbCiselnik, resources.GetString("cmbCiselnik.ToolTipTitle"));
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
            this.toolTip.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip"));
            this.toolTip1.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
            // 
            // lblznacka
            // 
            resources.ApplyResources(this.lblznacka, "lblznacka");
            this.errorProvider.SetError(this.lblznacka, resources.GetString("lblznacka.Error"));
            this.helpProvider.SetHelpKeyword(this.lblznacka, resources.GetString("lblznacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblznacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblznacka, resources.GetString("lblznacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblznacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblznacka, ((int)(resources.GetObject("lblznacka.IconPadding"))));
            this.lblznacka.Name = "lblznacka";
            this.helpProvider.SetShowHelp(this.lblznacka, ((bool)(resources.GetObject("lblznacka.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip"));
            this.toolTip1.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblznacka, resources.GetString("lblznacka.ToolTipTitle"));
            // 
            // lblnazev
            // 
            resources.ApplyResources(this.lblnazev, "lblnazev");
            this.errorProvider.SetError(this.lblnazev, resources.GetString("lblnazev.Error"));
            this.helpProvider.SetHelpKeyword(this.lblnazev, resources.GetString("lblnazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblnazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblnazev, resources.GetString("lblnazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblnazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblnazev, ((int)(resources.GetObject("lblnazev.IconPadding"))));
            this.lblnazev.Name = "lblnazev";
            this.helpProvider.SetShowHelp(this.lblnazev, ((bool)(resources.GetObject("lblnazev.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblnazev, resources.GetString("lblnazev.ToolTipTitle"));
            // 
            // lbltyp_ciselniku
            // 
            resources.ApplyResources(this.lbltyp_ciselniku, "lbltyp_ciselniku");
            this.errorProvider.SetError(this.lbltyp_ciselniku, resources.GetString("lbltyp_ciselniku.Error"));
            this.helpProvider.SetHelpKeyword(this.lbltyp_ciselniku, resources.GetString("lbltyp_ciselniku.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbltyp_ciselniku, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbltyp_ciselniku.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbltyp_ciselniku, resources.GetString("lbltyp_ciselniku.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbltyp_ciselniku, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbltyp_ciselniku.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbltyp_ciselniku, ((int)(resources.GetObject("lbltyp_ciselniku.IconPadding"))));
            this.lbltyp_ciselniku.Name = "lbltyp_ciselniku";
            this.helpProvider.SetShowHelp(this.lbltyp_ciselniku, ((bool)(resources.GetObject("lbltyp_ciselniku.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbltyp_ciselniku, resources.GetString("lbltyp_ciselniku.ToolTip"));
            this.toolTip1.SetToolTip(this.lbltyp_ciselniku, resources.GetString("lbltyp_ciselniku.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbltyp_ciselniku, resources.GetString("lbltyp_ciselniku.ToolTipTitle"));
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
            // lbltyp_pkv
            // 
            resources.ApplyResources(this.lbltyp_pkv, "lbltyp_pkv");
            this.errorProvider.SetError(this.lbltyp_pkv, resources.GetString("lbltyp_pkv.Error"));
            this.helpProvider.SetHelpKeyword(this.lbltyp_pkv, resources.GetString("lbltyp_pkv.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbltyp_pkv, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbltyp_pkv.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbltyp_pkv, resources.GetString("lbltyp_pkv.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbltyp_pkv, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbltyp_pkv.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbltyp_pkv, ((int)(resources.GetObject("lbltyp_pkv.IconPadding"))));
            this.lbltyp_pkv.Name = "lbltyp_pkv";
            this.helpProvider.SetShowHelp(this.lbltyp_pkv, ((bool)(resources.GetObject("lbltyp_pkv.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbltyp_pkv, resources.GetString("lbltyp_pkv.ToolTip"));
            this.toolTip1.SetToolTip(this.lbltyp_pkv, resources.GetString("lbltyp_pkv.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbltyp_pkv, resources.GetString("lbltyp_pkv.ToolTipTitle"));
            // 
            // lblk_mj
            // 
            resources.ApplyResources(this.lblk_mj, "lblk_mj");
            this.errorProvider.SetError(this.lblk_mj, resources.GetString("lblk_mj.Error"));
            this.helpProvider.SetHelpKeyword(this.lblk_mj, resources.GetString("lblk_mj.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblk_mj, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblk_mj.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblk_mj, resources.GetString("lblk_mj.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblk_mj, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblk_mj.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblk_mj, ((int)(resources.GetObject("lblk_mj.IconPadding"))));
            this.lblk_mj.Name = "lblk_mj";
            this.helpProvider.SetShowHelp(this.lblk_mj, ((bool)(resources.GetObject("lblk_mj.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblk_mj, resources.GetString("lblk_mj.ToolTip"));
            this.toolTip1.SetToolTip(this.lblk_mj, resources.GetString("lblk_mj.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblk_mj, resources.GetString("lblk_mj.ToolTipTitle"));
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
            // editk_mj
            // 
            resources.ApplyResources(this.editk_mj, "editk_mj");
            this.editk_mj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editk_mj.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editk_mj.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editk_mj.EmptyORFull = true;
            this.errorProvider.SetError(this.editk_mj, resources.GetString("editk_mj.Error"));
            this.editk_mj.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editk_mj, resources.GetString("editk_mj.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editk_mj, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editk_mj.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editk_mj, resources.GetString("editk_mj.HelpString"));
            this.errorProvider.SetIconAlignment(this.editk_mj, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editk_mj.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editk_mj, ((int)(resources.GetObject("editk_mj.IconPadding"))));
            this.editk_mj.MaxLength = 32767;
            this.editk_mj.Multiline = false;
            this.editk_mj.Name = "editk_mj";
            this.editk_mj.PasswordChar = '\0';
            this.editk_mj.ReadOnly = true;
            this.editk_mj.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editk_mj, ((bool)(resources.GetObject("editk_mj.ShowHelp"))));
            this.editk_mj.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editk_mj.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTip(this.editk_mj, resources.GetString("editk_mj.ToolTip"));
            this.toolTip1.SetToolTip(this.editk_mj, resources.GetString("editk_mj.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editk_mj, resources.GetString("editk_mj.ToolTipTitle"));
            // 
            // cmbTypPKV
            // 
            resources.ApplyResources(this.cmbTypPKV, "cmbTypPKV");
            this.cmbTypPKV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cmbTypPKV, resources.GetString("cmbTypPKV.Error"));
            this.helpProvider.SetHelpKeyword(this.cmbTypPKV, resources.GetString("cmbTypPKV.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cmbTypPKV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cmbTypPKV.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cmbTypPKV, resources.GetString("cmbTypPKV.HelpString"));
            this.errorProvider.SetIconAlignment(this.cmbTypPKV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbTypPKV.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbTypPKV, ((int)(resources.GetObject("cmbTypPKV.IconPadding"))));
            this.cmbTypPKV.Name = "cmbTypPKV";
            this.helpProvider.SetShowHelp(this.cmbTypPKV, ((bool)(resources.GetObject("cmbTypPKV.ShowHelp"))));
            this.toolTip.SetToolTip(this.cmbTypPKV, resources.GetString("cmbTypPKV.ToolTip"));
            this.toolTip1.SetToolTip(this.cmbTypPKV, resources.GetString("cmbTypPKV.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.cmbTypPKV, resources.GetString("cmbTypPKV.ToolTipTitle"));
            // 
            // btnIkona
            // 
            resources.ApplyResources(this.btnIkona, "btnIkona");
            this.btnIkona.BackgroundImage = resCis.LookUp;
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
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox1
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
            this.ucAutoLookUpTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.Error"));
            this.ucAutoLookUpTextBox1.ExpressionFilter = null;
            this.ucAutoLookUpTextBox1.FirstBoxWidth = 150;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookUpTextBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookUpTextBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookUpTextBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookUpTextBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookUpTextBox1, ((int)(resources.GetObject("ucAutoLookUpTextBox1.IconPadding"))));
            this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
            this.ucAutoLookUpTextBox1.ReadOnly = false;
            this.ucAutoLookUpTextBox1.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox1.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, ((bool)(resources.GetObject("ucAutoLookUpTextBox1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTip"));
            this.toolTip.SetToolTip(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTipTitle"));
            this.ucAutoLookUpTextBox1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CisMJ;
            this.ucAutoLookUpTextBox1.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick);
            // 
            // ucCisKV_Typy
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ucAutoLookUpTextBox1);
            this.Controls.Add(this.btnIkona);
            this.Controls.Add(this.chkPouzivat);
            this.Controls.Add(this.picBIkona);
            this.Controls.Add(this.cmbCiselnik);
            this.Controls.Add(this.lblkod);
            this.Controls.Add(this.lblznacka);
            this.Controls.Add(this.lblnazev);
            this.Controls.Add(this.lbltyp_ciselniku);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.editnazev);
            this.Controls.Add(this.lbltyp_pkv);
            this.Controls.Add(this.lblk_mj);
            this.Controls.Add(this.editk_ikona);
            this.Controls.Add(this.editk_mj);
            this.Controls.Add(this.cmbTypPKV);
            this.Controls.Add(this.label1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisKV_Typy";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBIkona)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Methods

		/// <summary>
		/// Naplní prvky v panelu položkami určenými v dodaném datasetu.
		/// </summary>
		/// <param name="dt">Datatabulka obsahující položky.</param>	
		public override void DoDatabindings(global::System.Data.DataTable dt)
		{
			// The code is bound to a label, so it is shown but cannot be edited.
			this.BindThis(this.lblkod, "Text", dt, "kod");
			this.BindFixedCharAsTextBox(this.editznacka, "Text", dt, "znacka");
			this.BindFixedCharAsTextBox(this.editnazev, "Text", dt, "nazev");

			this.BindThis(this.editk_ikona, "Text", dt, "k_ikona");
			this.BindThis(this.editk_mj, "Text", dt, "k_mj");
			// Clearing first stops a repeated call from adding a second Checked binding, which
			// WinForms would reject.
			this.chkPouzivat.DataBindings.Clear();
			global::System.Windows.Forms.Binding bind = new global::System.Windows.Forms.Binding("Checked", dt, "pouzivat");
			// Format turns the stored pouzivat value into the checkbox's bool, and Parse turns the
			// bool back into the column value when it is written.
			bind.Format += new global::System.Windows.Forms.ConvertEventHandler(this.SmallIntToBool);
			bind.Parse += new global::System.Windows.Forms.ConvertEventHandler(this.BoolToSmallInt);
			this.chkPouzivat.DataBindings.Add(bind);

			// The combos bind SelectedValue, so the column values must match the values that the
			// constructor loaded into each list.
			this.BindThis(this.cmbCiselnik, "SelectedValue", dt, "typ_ciselniku");
			this.BindThis(this.cmbTypPKV, "SelectedValue", dt, "typ_pkv");

			base.DoDatabindings(dt);
		}

		public override void SmazVetu()
		{
			int kod = this.KodVety;

			// The row is identified by Kod together with its razitko value. When the delete
			// reports false, a warning is shown and no exception is raised.
			if (!this.modulCiselnik.SmazVetuKVTyp((int)this.Row0["Kod"], (byte[])this.Row0["razitko"]))
				global::System.Windows.Forms.MessageBox.Show(global::AspeClient.StringResource.GetString("strDeleteItemsWithoutDescendants"),
					"Aspe", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Warning);

			// The record dataset is cleared and released whether or not the delete succeeded.
			this.m_VetaDS.Clear();
			this.m_VetaDS = null;
		}

		/// <summary>
		/// Each lookup has its own try block, so a failure in one still lets the other run. For
		/// example, a DBNull k_mj fails the int cast and only clears the unit text.
		/// </summary>
		public override void ZobrazDalsiDetailyVety()
		{
			//podle kodu měrné jednotky zobrazím doplňující info (znaƒka, název)
			try
			{
				this.ZobrazDetailyPodlek_mj((int)Row0["k_mj"]);
			}
			catch (System.Exception)
			{
				this.ucAutoLookUpTextBox1.likeTextBox.Clear();
			}

			//podle kodu ikony zobrazim ikonu
			try
			{
				this.ZobrazIkonuPodlek_ikona((int)Row0["k_ikona"]);
			}
			catch (System.Exception)
			{
				this.picBIkona.Image = null;
			}
		}

		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public int TypCiselnikuDefault
		{
			get { return this.m_TypCiselnikuDefault; }
			set { this.m_TypCiselnikuDefault = value; }
		}
		public override void NovaVeta()
		{
			base.NovaVeta();
			// Runs after the base has set up Row0, so the default overwrites the typ_ciselniku
			// value of the new row.
			if (this.m_TypCiselnikuDefault > 0)
				this.Row0["typ_ciselniku"] = this.m_TypCiselnikuDefault;
		}

		#endregion

		#region ikony
		/// <summary>
		/// Raised after the icon dialog closes, whether the user confirmed or cancelled. The
		/// returned bool is ignored.
		/// </summary>
		public event btnIkonaClick OnbtnIkonaClick;

		private void btnIkona_Click(object sender, global::System.EventArgs e)
		{
			// The dialog opens on the current icon code, or on -1 when KodIkony cannot read one.
			// The code is written back only on OK.
			using (frmCisIkony frm = new frmCisIkony())
			{
				frm.pgsCisIkony1.KodVety = this.KodIkony;
				if (frm.ShowDialog(this) == global::System.Windows.Forms.DialogResult.OK)
				{
					this.KodIkony = frm.pgsCisIkony1.KodVety;
				}
				frm.Dispose();
			}
			if (this.OnbtnIkonaClick != null)
			{
				this.OnbtnIkonaClick(this);
				return;
			}
		}

		private void ZobrazIkonu(string fName)
		{
		}

		private void ZobrazIkonuPodlek_ikona(int kod)
		{
			try
			{
				// If the image lookup throws, the picture is cleared and the exception does not
				// reach the caller.
				this.picBIkona.Image = AspeClient.Tools.SdileneObjekty.VratImage(kod);
			}
			catch (System.Exception)
			{
				this.picBIkona.Image = null;
			}
		}

		///<summary>
		/// vrací nebo nastavuje kód ikony - umožňuje vnější zadání/zjištění kódu ikony
		///</summary>
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public int KodIkony
		{
			// EndEdit commits pending control edits to Row0 before the read. Any failure, such as
			// a DBNull value or a missing row, returns -1.
			get
			{
				try
				{
					this.EndEdit();
					return (int)this.Row0["k_ikona"];
				}
				catch
				{
					return -1;
				}
			}
			// The new value is compared with the bound text box rather than with the row, so an
			// unchanged code is not written again. The code is stored as a string in the column.
			set
			{
				// jen update pokud je to jiná hodnota než je v ní uložena
				if (this.editk_ikona.Text != value.ToString())
				{
					this.Row0["k_ikona"] = value.ToString();
				}

				// zobrazim ikonu
				if (value > 0)
					this.ZobrazIkonuPodlek_ikona(value);
			}
		}
		#endregion ikony

		#region měrná jednotka
		/// <summary>
		/// Raised by the lookup box's three-dot handler after the unit dialog closes.
		/// </summary>
		public event threeDotClick onThreeDotClick;

		private void uc_threeDotClick(object sender, global::System.EventArgs e)
		{
			using (frmCisMJ frm = new frmCisMJ())
			{
				frm.pgsCisMJ1.KodVety = (int)this.KodMJ;
				if (frm.ShowDialog(this) == global::System.Windows.Forms.DialogResult.OK)
				{
					this.KodMJ = frm.pgsCisMJ1.KodVety;
				}
				frm.Dispose();
			}
			if (this.onThreeDotClick != null)
			{
				this.onThreeDotClick(this);
				return;
			}
		}

		public event btnMJClick OnbtnMJClick;

		private void btnMJ_Click(object sender, global::System.EventArgs e)
		{
			using (frmCisMJ frm = new frmCisMJ())
			{
				frm.pgsCisMJ1.KodVety = (int)this.KodMJ;
				if (frm.ShowDialog(this) == global::System.Windows.Forms.DialogResult.OK)
				{
					this.KodMJ = frm.pgsCisMJ1.KodVety;
				}
				frm.Dispose();
			}
			if (this.OnbtnMJClick != null)
			{
				this.OnbtnMJClick(this);
				return;
			}
		}

		/// <summary>
		/// Reads the znacka column of the first c_mj row returned for the code. If no row comes
		/// back, Rows[0] throws, and ZobrazDalsiDetailyVety catches this by clearing the text. A
		/// DBNull znacka is formatted as an empty string.
		/// </summary>
		private void ZobrazDetailyPodlek_mj(int kod)
			{
			string[] column_names = { "znacka" };

			global::System.Data.DataTable dtMJ = (global::System.Data.DataTable)this.modulCiselnik.VratDoplnujiciInformace("c_mj", kod, column_names).Tables[0];
			global::System.Data.DataRow DR_mj = dtMJ.Rows[0];
			this.ucAutoLookUpTextBox1.likeTextBox.Text = string.Format("{0}", DR_mj["znacka"]);
		}

		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public int KodMJ
		{
			get
			{
				try
				{
					this.EndEdit();
					return (int)this.Row0["k_mj"];
				}
				catch
				{
					return -1;
				}
			}
			// Unlike KodIkony, this setter looks up the unit for every value and does not catch
			// exceptions from that lookup.
			set
			{
				// jen update pokud je to jiná hodnota než je v ní uložena
				if (this.editk_mj.Text != value.ToString())
				{
					this.Row0["k_mj"] = value.ToString();
				}

				// zobrazim dalsi info
				this.ZobrazDetailyPodlek_mj(value);
			}
		}

		private string old_editMJText;

		private void editMJ_Enter(object sender, global::System.EventArgs e)
		{
			this.old_editMJText = this.ucAutoLookUpTextBox1.likeTextBox.Text;
			this.ucAutoLookUpTextBox1.likeTextBox.Clear();
		}

		private void MJPodleZnacky(string likearg)
		{
			try
			{
				if (likearg == "")
				{
					throw new global::System.Data.InvalidExpressionException();
				}
				else
				{
					object kod = this.modulCiselnik.VratKodPodleZnacky("c_mj", likearg);
					if (kod != null)
						this.KodMJ = (int)kod;
					else
						this.ucAutoLookUpTextBox1.likeTextBox.Text = this.old_editMJText;
				}
			}
			catch (System.Exception)
			{
				this.ucAutoLookUpTextBox1.likeTextBox.Text = this.old_editMJText;
			}
		}

		private void editMJ_Leave(object sender, global::System.EventArgs e)
		{
			this.MJPodleZnacky(this.ucAutoLookUpTextBox1.likeTextBox.Text);
		}

		private void editMJ_KeyPress(object sender, global::System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
				global::System.Windows.Forms.SendKeys.Send("{TAB}");
		}

		/// <summary>
		/// Wired to the lookup box's three-dot button. It uses the same dialog pattern as the icon
		/// button, but for units, and writes the unit code back through KodMJ only on OK.
		/// </summary>
		private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
		{
			using (frmCisMJ frm = new frmCisMJ())
			{
				frm.pgsCisMJ1.KodVety = (int)this.KodMJ;
				if (frm.ShowDialog(this) == global::System.Windows.Forms.DialogResult.OK)
				{
					this.KodMJ = frm.pgsCisMJ1.KodVety;
				}
				frm.Dispose();
			}
			if (this.onThreeDotClick != null)
			{
				this.onThreeDotClick(this);
				return;
			}
		}
		#endregion měrná jednotka
	}
}
