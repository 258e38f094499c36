/*
 * Extends a worker list/detail page with a security tab where an administrator creates, edits or
 * removes the login, password and roles tied to the displayed worker record, plus an optional
 * extra tab page of unit rights. When the record position changes, NactiPravaUzivatele loads login
 * data and roles through ISecurity into the text boxes and RightsCtrl. Edits only raise the shared
 * flags ulozit_login, rightsCtrl.ulozit_role and novy_login. JeTrebaUlozit combines those flags so
 * the base page's save prompts fire. UpdateVety saves the base record first, then creates or
 * updates the login and roles, pushes the two checkbox states to the server and refreshes the
 * grid. Loading, saving, deleting and declining a save each clear the flags again.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using AspeServer.Interface;
using AspeClient.Tools;

using AspeClient.modulCiselniky.pgs;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.MenuControl;


namespace AspeClient.Spravce
{
	/// <summary>
	/// Reuses the inherited tab control, grid, current record Veta and save pipeline, and adds the
	/// login and rights handling on top.
	/// </summary>
	public class UzivateleControl : pgsCisPrac
	{
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelPrihlasovani;
		/// <summary>
		/// True while the displayed worker has a login, either stored or just started with
		/// bNovyLogin; both validators check nothing while it is false.
		/// </summary>
		private bool LoginZalozen = false;
		/// <summary>
		/// Read only by tabPageSecurity_Enter; while true, entering the security tab does not
		/// reload the record.
		/// </summary>
		private bool chyba_validace=false;
		/// <summary>
		/// novy_login stays true from pressing the new-login button until a successful save or a
		/// delete, and makes UpdateVety create the login rather than update it. pravoOdblokUcet
		/// holds whether the current user's role contains SPR_ObnovaUctu and decides whether
		/// checkBox2 is enabled for other users.
		/// </summary>
		private bool novy_login=false, pravoOdblokUcet=false;
		private TabPage tabPageSecurity;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private RightsCtrl rightsCtrl;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbLogin;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbHeslo;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button bDeleteLogin;
		/// <summary>
		/// Set by any text change in the login or password box.
		/// </summary>
		private bool ulozit_login=false;
		private System.Windows.Forms.Button bNovyLogin;
		/// <summary>
		/// Byte array returned with the login data by VratPrihlasovaciUdajePracovnika and handed
		/// back to AktualizujLoginUzivatele; it is re-read after every save.
		/// </summary>
		private byte[] akt_razitko=null;

		/// <summary>
		/// Login of the displayed worker, or null when there is none; the password-date and
		/// failed-login calls at the end of UpdateVety run only when it is set.
		/// </summary>
		private string UpravovaneJmeno;

		private System.Windows.Forms.Panel panel1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox2;
		private Label lblJmenoUzivatele;
		private ImageList imageList1;
		private MenuButton menuButtonTisk;
		/// <summary>
		/// Stays null unless the constructor creates the extra tab, so most uses check for null
		/// first.
		/// </summary>
		private tabPagePravaNaUtvary tbPravaNaUtv = null;

		public UzivateleControl()
		{
			InitializeComponent();
			tabControl1.SelectedTab = tabPageUdaje; // vyzadovana polozka pro validaci policek typu AspeTextBoxName
			
			// Server calls are made only at run time, never while the control is hosted in the
			// designer.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null && System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
			{
				_ucBase.Name = "_ucBase";

				// The unit-rights tab is added only when the module is not the singl variant and
				// is set to use unit rights.
				if (!(SdileneObjekty.ModulASPESpravce.JeToSingl) && (SdileneObjekty.ModulASPESpravce.PouzivatPravaNaUtvary))
				{
					vytvorZalozkuProPravaNaUtvary();
				}

				OnPositionChanging+=new pgsCisBs.PositionChangingCallBack(UzivateleControl_OnPositionChanging);
				OnPositionChange+=new pgsCisBs.PositionChangeCallBack(UzivateleControl_OnPositionChange);

				InitRightCtrl();
				
				tabControl1.SelectedIndexChanged +=new EventHandler(tabControl1_SelectionChanged);
				
				ISecurity security = SdileneObjekty.ModulASPESpravce as ISecurity;


				// With server security enabled, the password is masked and both checkboxes are
				// shown. Otherwise they are hidden, so their states never change from what the
				// code sets.
				if (SdileneObjekty.AspeServer.ZabezpeceniRead())
				{
					char char1 = '*';
					tbHeslo.PasswordChar = char1;
					checkBox1.Visible = true;
					checkBox2.Visible = true;
					pravoOdblokUcet = security.RoleAktualnihoUzivateleObsahuje("SPR_ObnovaUctu", ConfigurationSettings.AppSettings["rezim"]);
					// Reads the blocked count of the currently logged-in user, not of the
					// displayed worker; row 0 of the first table is assumed to exist.
					DataSet pom = SdileneObjekty.AspeServer.VratPrihlasovaciDataAktUzivatele(SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele);
					// A value of 5 or more pre-checks checkBox1; 4 leaves it unchecked.
					if ((pom.Tables[0].Rows[0]["blokovan"]!=System.DBNull.Value)&&(((int)pom.Tables[0].Rows[0]["blokovan"])>4))
					{
                        checkBox1.Checked = true;
					}
				}
				else
				{
					checkBox1.Visible = false;
					checkBox2.Visible = false;
				}
			}

			Hide_tlbTisk();
		}

		private void vytvorZalozkuProPravaNaUtvary()
		{
			tbPravaNaUtv = new tabPagePravaNaUtvary();
			tbPravaNaUtv.Init();
			tbPravaNaUtv.Text = "Práva na útvary";
			tabControl1.TabPages.Add(tbPravaNaUtv);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UzivateleControl));
            this.tabPageSecurity = new System.Windows.Forms.TabPage();
            this.asPanelPrihlasovani = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.bNovyLogin = new System.Windows.Forms.Button();
            this.bDeleteLogin = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbLogin = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbHeslo = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblJmenoUzivatele = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuButtonTisk = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.tabControl1.SuspendLayout();
            this.tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabPageSecurity.SuspendLayout();
            this.asPanelPrihlasovani.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucCisPrac1
            // 
            this.helpProvider.SetShowHelp(this.ucCisPrac1, ((bool)(resources.GetObject("ucCisPrac1.ShowHelp"))));
            resources.ApplyResources(this.ucCisPrac1, "ucCisPrac1");
            this.toolTip.SetToolTipTitle(this.ucCisPrac1, resources.GetString("ucCisPrac1.ToolTipTitle"));
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSecurity);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl1.Controls.SetChildIndex(this.tabPageSecurity, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPageSeznam, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPageUdaje, 0);
            // 
            // tabPageUdaje
            // 
            this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
            resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
            this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
            // 
            // tabPageSeznam
            // 
            this.helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
            resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
            this.toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
            // 
            // tlbFirst
            // 
            resources.ApplyResources(this.tlbFirst, "tlbFirst");
            // 
            // tlbPrev
            // 
            resources.ApplyResources(this.tlbPrev, "tlbPrev");
            // 
            // tlbNext
            // 
            resources.ApplyResources(this.tlbNext, "tlbNext");
            // 
            // tlbNovy
            // 
            resources.ApplyResources(this.tlbNovy, "tlbNovy");
            // 
            // tlbUlozit
            // 
            resources.ApplyResources(this.tlbUlozit, "tlbUlozit");
            // 
            // tlbDelete
            // 
            resources.ApplyResources(this.tlbDelete, "tlbDelete");
            // 
            // tlbUndo
            // 
            resources.ApplyResources(this.tlbUndo, "tlbUndo");
            // 
            // tlbImport
            // 
            resources.ApplyResources(this.tlbImport, "tlbImport");
            // 
            // tlbExport
            // 
            resources.ApplyResources(this.tlbExport, "tlbExport");
            // 
            // tlbARES
            // 
            resources.ApplyResources(this.tlbARES, "tlbARES");
            // 
            // tlbTisk
            // 
            resources.ApplyResources(this.tlbTisk, "tlbTisk");
            // 
            // tlbOK
            // 
            resources.ApplyResources(this.tlbOK, "tlbOK");
            // 
            // statusBar1
            // 
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
            // 
            // toolBarCisBs
            // 
            resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
            this.toolBarCisBs.ImageList = this.imageList1;
            this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
            // 
            // tabPageSecurity
            // 
            this.tabPageSecurity.Controls.Add(this.asPanelPrihlasovani);
            this.tabPageSecurity.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPageSecurity, "tabPageSecurity");
            this.tabPageSecurity.Name = "tabPageSecurity";
            this.helpProvider.SetShowHelp(this.tabPageSecurity, ((bool)(resources.GetObject("tabPageSecurity.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageSecurity, resources.GetString("tabPageSecurity.ToolTipTitle"));
            this.tabPageSecurity.Enter += new System.EventHandler(this.tabPageSecurity_Enter);
            this.tabPageSecurity.Leave += new System.EventHandler(this.tabPageSecurity_Leave);
            // 
            // asPanelPrihlasovani
            // 
            this.asPanelPrihlasovani.BackColor = System.Drawing.Color.White;
            this.asPanelPrihlasovani.Controls.Add(this.checkBox2);
            this.asPanelPrihlasovani.Controls.Add(this.checkBox1);
            this.asPanelPrihlasovani.Controls.Add(this.bNovyLogin);
            this.asPanelPrihlasovani.Controls.Add(this.bDeleteLogin);
            this.asPanelPrihlasovani.Controls.Add(this.label3);
            this.asPanelPrihlasovani.Controls.Add(this.tbLogin);
            this.asPanelPrihlasovani.Controls.Add(this.tbHeslo);
            this.asPanelPrihlasovani.Controls.Add(this.label4);
            resources.ApplyResources(this.asPanelPrihlasovani, "asPanelPrihlasovani");
            this.asPanelPrihlasovani.HeaderHeight = 24;
            this.asPanelPrihlasovani.HomeLocation = new System.Drawing.Point(12, 36);
            this.asPanelPrihlasovani.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanelPrihlasovani.Name = "asPanelPrihlasovani";
            this.helpProvider.SetShowHelp(this.asPanelPrihlasovani, ((bool)(resources.GetObject("asPanelPrihlasovani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelPrihlasovani, resources.GetString("asPanelPrihlasovani.ToolTipTitle"));
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.helpProvider.SetShowHelp(this.checkBox2, ((bool)(resources.GetObject("checkBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox2, resources.GetString("checkBox2.ToolTipTitle"));
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            // 
            // bNovyLogin
            // 
            resources.ApplyResources(this.bNovyLogin, "bNovyLogin");
            this.bNovyLogin.Name = "bNovyLogin";
            this.helpProvider.SetShowHelp(this.bNovyLogin, ((bool)(resources.GetObject("bNovyLogin.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bNovyLogin, resources.GetString("bNovyLogin.ToolTipTitle"));
            this.bNovyLogin.Click += new System.EventHandler(this.bNovyLogin_Click);
            // 
            // bDeleteLogin
            // 
            this.bDeleteLogin.CausesValidation = false;
            resources.ApplyResources(this.bDeleteLogin, "bDeleteLogin");
            this.bDeleteLogin.Name = "bDeleteLogin";
            this.helpProvider.SetShowHelp(this.bDeleteLogin, ((bool)(resources.GetObject("bDeleteLogin.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bDeleteLogin, resources.GetString("bDeleteLogin.ToolTipTitle"));
            this.bDeleteLogin.Click += new System.EventHandler(this.bDeleteLogin_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // tbLogin
            // 
            this.tbLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbLogin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbLogin.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbLogin.EmptyORFull = true;
            resources.ApplyResources(this.tbLogin, "tbLogin");
            this.tbLogin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbLogin.MaxLength = 32767;
            this.tbLogin.Multiline = false;
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.PasswordChar = '\0';
            this.tbLogin.PovinnePole = false;
            this.tbLogin.ReadOnly = false;
            this.tbLogin.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbLogin, ((bool)(resources.GetObject("tbLogin.ShowHelp"))));
            this.tbLogin.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbLogin.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbLogin, resources.GetString("tbLogin.ToolTipTitle"));
            this.tbLogin.TextChanged += new System.EventHandler(this.tbLogin_TextChanged);
            // 
            // tbHeslo
            // 
            this.tbHeslo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbHeslo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbHeslo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbHeslo.EmptyORFull = true;
            resources.ApplyResources(this.tbHeslo, "tbHeslo");
            this.tbHeslo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbHeslo.MaxLength = 32767;
            this.tbHeslo.Multiline = false;
            this.tbHeslo.Name = "tbHeslo";
            this.tbHeslo.PasswordChar = '\0';
            this.tbHeslo.PovinnePole = false;
            this.tbHeslo.ReadOnly = false;
            this.tbHeslo.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbHeslo, ((bool)(resources.GetObject("tbHeslo.ShowHelp"))));
            this.tbHeslo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbHeslo.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbHeslo, resources.GetString("tbHeslo.ToolTipTitle"));
            this.tbHeslo.TextChanged += new System.EventHandler(this.tbLogin_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblJmenoUzivatele);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // lblJmenoUzivatele
            // 
            resources.ApplyResources(this.lblJmenoUzivatele, "lblJmenoUzivatele");
            this.lblJmenoUzivatele.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblJmenoUzivatele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblJmenoUzivatele.Name = "lblJmenoUzivatele";
            this.helpProvider.SetShowHelp(this.lblJmenoUzivatele, ((bool)(resources.GetObject("lblJmenoUzivatele.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblJmenoUzivatele, resources.GetString("lblJmenoUzivatele.ToolTipTitle"));
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "First_Icon.png");
            this.imageList1.Images.SetKeyName(1, "Previous_Icon.png");
            this.imageList1.Images.SetKeyName(2, "Next_Icon.png");
            this.imageList1.Images.SetKeyName(3, "Last_Icon.png");
            this.imageList1.Images.SetKeyName(4, "New_Icon.png");
            this.imageList1.Images.SetKeyName(5, "Delete_Icon.png");
            this.imageList1.Images.SetKeyName(6, "Save_Icon.png");
            this.imageList1.Images.SetKeyName(7, "Refresh_Icon.png");
            this.imageList1.Images.SetKeyName(8, "Print_Icon.png");
            this.imageList1.Images.SetKeyName(9, "Export_Icon.png");
            this.imageList1.Images.SetKeyName(10, "Import_Icon.png");
            this.imageList1.Images.SetKeyName(11, "Ok_Icon.png");
            // 
            // menuButtonTisk
            // 
            this.menuButtonTisk.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.menuButtonTisk, "menuButtonTisk");
            this.menuButtonTisk.C1Command = null;
            this.menuButtonTisk.Checked = false;
            this.menuButtonTisk.DropDown = true;
            this.menuButtonTisk.IsSplited = false;
            this.menuButtonTisk.MyEnabled = true;
            this.menuButtonTisk.Name = "menuButtonTisk";
            this.helpProvider.SetShowHelp(this.menuButtonTisk, ((bool)(resources.GetObject("menuButtonTisk.ShowHelp"))));
            this.menuButtonTisk.ToolBarButton = (AspeClient.Tools.ToolBarButton)(9);
            this.menuButtonTisk.ToolBarButtonAkce = null;
            this.menuButtonTisk.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTisk, resources.GetString("menuButtonTisk.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonTisk, resources.GetString("menuButtonTisk.ToolTipTitle"));
            this.menuButtonTisk.UseVisualStyleBackColor = false;
            this.menuButtonTisk.Click += new System.EventHandler(this.menuButtonTisk_Click);
            // 
            // UzivateleControl
            // 
            this.Controls.Add(this.menuButtonTisk);
            resources.ApplyResources(this, "$this");
            this.Name = "UzivateleControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Tag = "ADMIN-Control";
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Controls.SetChildIndex(this.statusBar1, 0);
            this.Controls.SetChildIndex(this.panel11, 0);
            this.Controls.SetChildIndex(this.toolBarCisBs, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.menuButtonTisk, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabPageSecurity.ResumeLayout(false);
            this.asPanelPrihlasovani.ResumeLayout(false);
            this.asPanelPrihlasovani.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region override metody
        /// <summary>
        /// Selecting a grid row switches straight to the security tab.
        /// </summary>
        protected override void RegisterGridSelectHandler()
		{
			xGrid.Select +=new AspeClient.SdileneCtrls.MR.XGrid.SelectHandler(xGrid_Select2);
		}
		/// <summary>
		/// The rights tree is placed on the security tab at a fixed position and size and anchored
		/// top-left, so it does not stretch with the tab.
		/// </summary>
		private void InitRightCtrl()
		{
			rightsCtrl = new RightsCtrl(false);
			rightsCtrl.Location = new System.Drawing.Point(12, 144);
			rightsCtrl.Name = "rightCtrl";
			rightsCtrl.Size = new System.Drawing.Size(768, 480);
			rightsCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			tabPageSecurity.Controls.Add(rightsCtrl);
		}
		/// <summary>
		/// Shows the worker's name, clears earlier validation marks and reloads login and roles for
		/// KodVety.
		/// </summary>
		private void UzivateleControl_OnPositionChange(object zdroj)
		{
			lblJmenoUzivatele.Text = (SdileneObjekty.ModulASPESpravce as ISecurity).JmenoPracovnika(KodVety);
			
			errorProvider.SetError(tbHeslo,null);
			errorProvider.SetError(tbLogin,null);

			NactiPravaUzivatele(KodVety);
		}

		/// <summary>
		/// Reloads only when nothing is pending, so unsaved edits survive re-entering the tab.
		/// </summary>
		private void tabPageSecurity_Enter(object sender, EventArgs e)
		{
			if(!(chyba_validace) && !(JeTrebaUlozit()))
			{
				UzivateleControl_OnPositionChange(null);
			}
		}
		/// <summary>
		/// Returns -1 when k_uzivatel is DBNull or cannot be read. UpdateVety uses -1 to skip
		/// updating an existing login.
		/// </summary>
		private int KodVybranehoUzivatele
		{
			get
			{
				int kod_vybraneho=-1;
				try
				{
					if(this.Veta["k_uzivatel"]!=System.DBNull.Value)kod_vybraneho = (int)this.Veta["k_uzivatel"];
				}
				catch
				{
				}
				return kod_vybraneho;
			}
			set
			{
				this.Veta["k_uzivatel"]=value;
			}
		}
		/// <summary>
		/// The parameter only selects the record to display; the login and role lookups use KodVety
		/// and KodVybranehoUzivatele. All role checks are cleared first so the previous worker's
		/// roles do not remain.
		/// </summary>
		private void NactiPravaUzivatele(int kodd)
		{
			_ucBase.ZobrazVetu(kodd, false);

			int[] roleUzivatele=null;
			string login=null;
			string heslo = null;

			rightsCtrl.CheckAllNodes(false);
			ISecurity security = SdileneObjekty.ModulASPESpravce as ISecurity;

			security.VratPrihlasovaciUdajePracovnika(KodVety, out login, out heslo, out akt_razitko);
			roleUzivatele = security.SeznamRoliUzivatele(KodVybranehoUzivatele);
			// The unit tab is filled only while it is the selected tab;
			// tabControl1_SelectionChanged fills it when it is selected later.
			if (tabControl1.SelectedTab == tbPravaNaUtv)
				tbPravaNaUtv.NaplnUtvary(KodVybranehoUzivatele, KodVety);

			string login_akt;
			string heslo_akt;
			byte[] razitko;

			int kod_akt=SdileneObjekty.ModulASPESpravce.KodAktualnihoPracovnika;
			security.VratPrihlasovaciUdajePracovnika(kod_akt, out login_akt, out heslo_akt, out razitko);

			// When the displayed login equals the current worker's login, the unblock box is
			// disabled, so an administrator cannot change their own blocking.
			if (login_akt==login)
			{
				checkBox2.Enabled=false;
			}
			else
			{
				checkBox2.Enabled=pravoOdblokUcet;
			}

			// A login counts as existing only when both login and password are non-null.
			if(login!=null && heslo!=null)
			{
				tbLogin.Text=login;
				UpravovaneJmeno=login;
				tbHeslo.Text=heslo;
				if(roleUzivatele!=null)
				{
					rightsCtrl.CheckRights(roleUzivatele);
				}
				bDeleteLogin.Enabled = true;
				bNovyLogin.Enabled = false;

				rightsCtrl.Enabled = true;
				tbHeslo.Enabled = true;
				tbLogin.Enabled = true;
				LoginZalozen = true;
			}
			else
			{
				tbLogin.Text=tbHeslo.Text="";
				UpravovaneJmeno=null;
				LoginZalozen = false;
				bDeleteLogin.Enabled = false;
				bNovyLogin.Enabled = true;

				rightsCtrl.Enabled = false;
				tbHeslo.Enabled = false;
				tbLogin.Enabled = false;
			}
			// Assigning the boxes' Text above fires tbLogin_TextChanged and sets ulozit_login.
			// Without this reset, every load would look like an unsaved change.
			rightsCtrl.ulozit_role = ulozit_login =false;
			// Checked when the server reports more than 4 failed logins; for example, 5 checks it.
			checkBox2.Checked = SdileneObjekty.AspeServer.VratPocetChybnychPrihlaseni(login)>4;
		}
		/// <summary>
		/// Runs only for an existing or started login. A blank or whitespace-only login sets the
		/// error mark, shows a message and fails.
		/// </summary>
		private bool Is_tbLogin_Valid()
		{
#pragma warning disable CS0219 // Local is assigned but its value is never used
            ISecurity security = SdileneObjekty.ModulASPESpravce as ISecurity;
#pragma warning restore CS0219 // Local is assigned but its value is never used
            bool valid = true;
			if(LoginZalozen)
			{
				if(tbLogin.Text.Trim()=="")
				{
					errorProvider.SetError(tbLogin,StringResource.GetString("strNameCannotBeEmpty"));
					MessageBox.Show(StringResource.GetString("strNameCannotBeEmpty"),"Aspe",MessageBoxButtons.OK,MessageBoxIcon.Error);
					valid = false;
				}
				else 
				{
					errorProvider.SetError(tbLogin,null);
				}
			}
			return valid;
		}

		/// <summary>
		/// Fails only when a login exists, its text was edited, security is on and the password has
		/// fewer than 6 characters. For example, a 5-character password is rejected. The length is
		/// measured before trimming.
		/// </summary>
		private bool Is_tbHeslo_Valid()
		{
			bool valid=true;
			if(LoginZalozen)
			{
				if(ulozit_login)
				{
					if (SdileneObjekty.AspeServer.ZabezpeceniRead() && (tbHeslo.Text.Length<6))
					{
						MessageBox.Show(StringResource.GetString("strKratkeHeslo"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
						valid = false;
					}
				}
				errorProvider.SetError(tbHeslo,null);
			}
			return valid;
		}
		/// <summary>
		/// Only enables the editors and marks everything dirty; the login is created on the server
		/// later, in UpdateVety. Focus moves only when a real sender clicked.
		/// </summary>
		private void bNovyLogin_Click(object sender, EventArgs e)
		{
			ulozit_login = rightsCtrl.ulozit_role = true;
			novy_login=true;
			LoginZalozen = true;
			rightsCtrl.Enabled = true;
			tbLogin.Enabled = true;
			tbHeslo.Enabled = true;
			bDeleteLogin.Enabled = true;
			bNovyLogin.Enabled = false;
			if(sender!=null)tbLogin.Focus();
		}

		/// <summary>
		/// The non-short-circuit | means base.JeTrebaUlozit is always evaluated, even when a local
		/// flag is already true.
		/// </summary>
		protected override bool JeTrebaUlozit()
		{
			if (tbPravaNaUtv != null)
            {
				return asNew | ulozit_login | rightsCtrl.ulozit_role | tbPravaNaUtv.SaveNeeded | base.JeTrebaUlozit();
			}
			else
            {
				return asNew | ulozit_login | rightsCtrl.ulozit_role | base.JeTrebaUlozit();
            }
		}
		/// <summary>
		/// The stored login is read before the base save so it can later be compared with the
		/// edited text. For a new record, nothing login-related is done.
		/// </summary>
		protected override void UpdateVety()
		{
			string login_;
			string heslo;
			byte[] razitko_;

			bool stejny_login = false;

			(SdileneObjekty.ModulASPESpravce as ISecurity).VratPrihlasovaciUdajePracovnika(KodVety, out login_, out heslo, out razitko_);

			base.UpdateVety ();
			if(asNew)
			{
				return ;
			}

			string login1 = null, heslo1=null;
			if(novy_login)
			{
				if(Is_tbLogin_Valid() && Is_tbHeslo_Valid())
				{
					ISecurity security = (ISecurity)SdileneObjekty.ModulASPESpravce;
					if(security.JeMozneZalozitAspeUzivatele(tbLogin.Text.Trim()))
					{
						// ZalozLogin returns the new user key, which is stored in k_uzivatel.
						// AcceptChanges then makes the row no longer report that assignment as a
						// pending change.
						KodVybranehoUzivatele = security.ZalozLogin(KodVety,tbLogin.Text.Trim(),tbHeslo.Text.Trim());
						Veta.AcceptChanges();
						security.AktualizujRoleUzivatele(KodVybranehoUzivatele,rightsCtrl.VybraneRole);
						security.VratPrihlasovaciUdajePracovnika(KodVety, out login1, out heslo1, out akt_razitko);
						UpravovaneJmeno = login1;
						rightsCtrl.ulozit_role = ulozit_login =false;
						novy_login=false;

						if (tbPravaNaUtv != null)
						{
							tbPravaNaUtv.NaplnUtvary(KodVybranehoUzivatele, KodVety);
							tbPravaNaUtv.NastavPravaNaUtvar(ucCisPrac1.KodUtvaru);
						}
					}
					else
					{
						errorProvider.SetError(tbLogin, StringResource.GetString("strUserExistChooseAnother"));
						MessageBox.Show(StringResource.GetString("strUserExistChooseAnother"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
						// On a taken login the flags stay set, so the change is still pending, and
						// the unit-rights and checkbox steps below are skipped.
						return;
					}
				}
			}
			else
			{
				if(KodVybranehoUzivatele!=-1)
				{
					if(Is_tbLogin_Valid() && Is_tbHeslo_Valid())
					{
						if(login_==null)login_="";
						stejny_login=false;
						// Trimmed, case-insensitive match: changing the login "name" to "Name "
						// counts as the same login, so the availability check below is bypassed.
						if(login_.ToString().Trim().ToLower()==tbLogin.Text.Trim().ToLower())stejny_login = true;
						if((SdileneObjekty.ModulASPESpravce as ISecurity).JeMozneZalozitAspeUzivatele(tbLogin.Text.Trim()) || stejny_login)
						{
							if(rightsCtrl.ulozit_role)
							{
								(SdileneObjekty.ModulASPESpravce as ISecurity).AktualizujRoleUzivatele(KodVybranehoUzivatele,rightsCtrl.VybraneRole);
							}
							if(ulozit_login)
							{
								(SdileneObjekty.ModulASPESpravce as ISecurity).AktualizujLoginUzivatele(KodVybranehoUzivatele, tbLogin.Text.Trim(), tbHeslo.Text.Trim(), akt_razitko);
								(SdileneObjekty.ModulASPESpravce as ISecurity).VratPrihlasovaciUdajePracovnika(KodVety, out login1, out heslo1, out akt_razitko);
							}
							rightsCtrl.ulozit_role = ulozit_login = false;
							novy_login	 =false;
						}
						else
						{
							// In this branch a taken login clears the dirty flags before
							// returning, unlike the new-login branch.
							rightsCtrl.ulozit_role = ulozit_login = false;
							novy_login	 =false;
							this.errorProvider.SetError(tbLogin,StringResource.GetString("strUserExistChooseAnother"));
							MessageBox.Show(StringResource.GetString("strUserExistChooseAnother"),"Aspe",MessageBoxButtons.OK,MessageBoxIcon.Error);
							return;
						}
					}
				}
			}
			// Unit rights are saved only after the login steps succeed or are skipped; the early
			// returns above bypass this.
			if (tbPravaNaUtv != null && tbPravaNaUtv.SaveNeeded)
			{
				tbPravaNaUtv.SaveData();
			}


			// A checked checkBox1 sets the password change date to a fixed date in the past.
			if (UpravovaneJmeno != null && checkBox1.Checked)
			{
				DateTime timePom = new DateTime(1999,1,1);
				SdileneObjekty.AspeServer.NastavDatumZmenyHesla(UpravovaneJmeno,timePom);
			}

			if(UpravovaneJmeno != null && !(checkBox2.Checked))
			{
				SdileneObjekty.AspeServer.UlozPocetChybnychPrihlaseni(true, UpravovaneJmeno, 0);
			}
			// 6 is above the threshold of 4 used on load, so the box is still checked when the
			// record is reloaded; unchecking resets the count to 0.
			if(UpravovaneJmeno != null && checkBox2.Checked)
			{
				SdileneObjekty.AspeServer.UlozPocetChybnychPrihlaseni(false, UpravovaneJmeno, 6);
			}

			(SdileneObjekty.ModulASPESpravce as ISecurity).VratPrihlasovaciUdajePracovnika(KodVety, out login1, out heslo1, out akt_razitko);

			// The key is kept before the grid refresh and used to reselect the same row
			// afterwards.
			int kod = KodVety;
			xGrid.Obnov();
			xGrid.KodVybranehoRadku = kod;
			_ucBase.ZobrazVetu(KodVety, false);
			if (tabControl1.SelectedTab == tbPravaNaUtv)
				tbPravaNaUtv.NaplnUtvary(KodVybranehoUzivatele, KodVety);
		}
		/// <summary>
		/// Leaving the security tab runs the same unsaved-changes prompt as moving to another
		/// record.
		/// </summary>
		private void tabPageSecurity_Leave(object sender, EventArgs e)
		{
			UzivateleControl_OnPositionChanging(null, null);
		}
		private void bDeleteLogin_Click(object sender, EventArgs e)
		{
			if(MessageBox.Show(this, StringResource.GetString("strReallyDeleteThisAccount"),StringResource.GetString("strQuestion"),MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				// The server delete runs only for a stored login; either way the editors, fields
				// and flags are reset and the record is reloaded.
				if(!novy_login)
				{//pokud to neni novy login tak smaz, u noveho logujemeho uzivatele se jeste do zadne tabulky jeho login nevlozil
					(SdileneObjekty.ModulASPESpravce as ISecurity).SmazLogin(KodVety);
				}
				rightsCtrl.CheckAllNodes(false);
				rightsCtrl.Enabled = false;
				tbHeslo.Enabled = false;
				tbLogin.Enabled = false;
				tbHeslo.Text="";
				tbLogin.Text="";
				novy_login = false;
				ulozit_login = rightsCtrl.ulozit_role = false;
				LoginZalozen = false;
				bNovyLogin.Enabled = true;
				bDeleteLogin.Enabled = false;
				NahrajVetu();
			}
		}
		/// <summary>
		/// Any answer other than Yes discards the local dirty flags and shows the list tab. The
		/// cancel arguments are never set, so the move itself is not blocked here.
		/// </summary>
		private void UzivateleControl_OnPositionChanging(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(JeTrebaUlozit())
			{
				DialogResult dr = UlozitNeulozeneDLGRES(tabPageSecurity);
				if(dr!=DialogResult.Yes)
				{
					if (tbPravaNaUtv != null)
					{
						tbPravaNaUtv.SaveNeeded = false;
					}
					ulozit_login = false;
					rightsCtrl.ulozit_role = false;
					tabControl1.SelectedTab = tabPageSeznam;
				}
			}
		}
		private void tbLogin_TextChanged(object sender, EventArgs e)
		{
			ulozit_login=true;
		}
		private void xGrid_Select2(object sender, AspeClient.SdileneCtrls.MR.XGrid.SelectEventArgs e)
		{
			tabControl1.SelectedTab = tabPageSecurity;
		}
		/// <summary>
		/// A Cancel answer blocks the tab switch and clears the unit-tab flag; any other answer
		/// reloads the record.
		/// </summary>
		private bool tabControl1_OnPovolSelectZalozky(Crownwood.Magic.Controls.TabPage tp)
		{
			if(JeTrebaUlozit() && bLoaded)
			{
				DialogResult dr = UlozitNeulozene(tabPageSecurity);
				if(dr==System.Windows.Forms.DialogResult.Cancel)
				{
					if (tbPravaNaUtv != null)
					{
						tbPravaNaUtv.SaveNeeded = false;
					}
					return false;
				}
				else
				{
					UzivateleControl_OnPositionChange(null);
				}
			}
			return true;
		}
		/// <summary>
		/// Redisplays the record and fills the unit tab only when that tab is the one now selected.
		/// </summary>
		private void tabControl1_SelectionChanged(object sender, EventArgs e)
		{
			if (xGrid != null)
			{
				int kod = xGrid.KodVybranehoRadku;
				_ucBase.ZobrazVetu(KodVety, false);
				if (tabControl1.SelectedTab == tbPravaNaUtv)
					tbPravaNaUtv.NaplnUtvary(KodVybranehoUzivatele, KodVety);
			}
		}
		#endregion

		#region pgsVirtualnich
		/// <summary>
		/// Copying unit rights is offered only when the extra tab exists and the source user has
		/// unit rights. The source keys are read before base.KopieVety runs, and any conversion
		/// failure cancels the copy.
		/// </summary>
		protected override void KopieVety()
		{
			DialogResult kopirovatprava = DialogResult.No;
			int kuzivatel = -1, kod = -1;
			int kutvar = -1;
			if (tbPravaNaUtv != null && SdileneObjekty.ModulASPESpravce.Uzivatel_PravaNaUtvary(KodVybranehoUzivatele))
            {
				kopirovatprava = MessageBox.Show(StringResource.GetString("strKopyRights"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (kopirovatprava == DialogResult.Yes)
				{
					try
					{
						kuzivatel = Convert.ToInt32(Veta["k_uzivatel"]);
						kod = Convert.ToInt32(Veta["kod"]);
						kutvar = Convert.ToInt32(Veta["k_utvar"]);
					}
					catch
                    {
						kopirovatprava = DialogResult.No;
                    }
				}
			}
			base.KopieVety();
			// Login creation runs only when the user agreed to copy rights and the copy produced a
			// nonzero record key.
			if (kopirovatprava == DialogResult.Yes && KodVety != 0)
			{
				LoginZalozen = true;
				rightsCtrl.Enabled = true;
				tbLogin.Enabled = true;
				tbHeslo.Enabled = true;
				bDeleteLogin.Enabled = true;
				bNovyLogin.Enabled = false;

				/*vygeneruje login ve tvaru jmeno_prijmeni; pokud uz existuje, doplni za nej dva znaky od "00"
				(znaky s ascii kodem 48 az 57) a zkousi dalsi, dokud nenajde volny login*/
				string login2 = String.Format("{0}_{1}", Veta["jmeno"].ToString().Trim(), Veta["prijmeni"].ToString().Trim());
				tbLogin.Text = login2;
				tbHeslo.Text = "";
				// Suffix search: if "name_surname" is taken, the loop tries "name_surname00", then
				// "01" up to "09", then "10", and so on.
				int a1 = 48;
				int a2 = 48;
				ISecurity security = (ISecurity)SdileneObjekty.ModulASPESpravce;
				while (!security.JeMozneZalozitAspeUzivatele(tbLogin.Text.Trim()))
				{
					tbLogin.Text = String.Format("{0}{1}{2}", login2, Convert.ToChar(a1), Convert.ToChar(a2));
					a2++;
					if (a2 > 57)
					{
						a2 = 48;
						a1++;
					}
				}

				// The login is created with an empty password, and its change date is set to the
				// same fixed past date that checkBox1 uses.
				KodVybranehoUzivatele = security.ZalozLogin(KodVety, tbLogin.Text.Trim(), tbHeslo.Text.Trim());
				DateTime nDatZmenyHesla = new DateTime(1999, 1, 1);
				SdileneObjekty.AspeServer.NastavDatumZmenyHesla(tbLogin.Text.Trim(), nDatZmenyHesla);
				ulozit_login = rightsCtrl.ulozit_role = false;
				VetaDS.AcceptChanges();

				// The tab is filled from the source user and record, then retargeted at the new
				// user key and saved, which copies the rights.
				if (tbPravaNaUtv != null)
				{
					tbPravaNaUtv.NaplnUtvary(kuzivatel, kod);
					tbPravaNaUtv.KodUziv = KodVybranehoUzivatele;
					tbPravaNaUtv.SaveNeeded = true;
					tbPravaNaUtv.SaveData();
				}

				// Keeps the copied record's key across the grid refresh, then reselects it and
				// reloads its login data.
				int kodVety = m_KodVety;
				xGrid.Obnov();
				xGrid.KodVybranehoRadku = kodVety;
				KodVety = kodVety;
				UzivateleControl_OnPositionChange(null);
			}
		}
		#endregion

		/// <summary>
		/// Every tab switch first offers to save pending edits on the data tab.
		/// </summary>
		private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
		{
			UlozitNeulozene(tabPageUdaje);
		}

		#region TlacitkoTisk

		/// <summary>
		/// Builds a two-item print menu on each click and opens it just below the button.
		/// </summary>
		private void menuButtonTisk_Click(object sender, EventArgs e)
		{
			ContextMenuStrip cm1 = new ContextMenuStrip();
			ToolStripMenuItem tsmiPom = new ToolStripMenuItem();
			tsmiPom.Text = "Opis číselníku - Pracovnící";
			tsmiPom.Tag = 1;
			tsmiPom.Click += new EventHandler(MenuCommand_Click1);
			cm1.Items.Add(tsmiPom);

			tsmiPom = new ToolStripMenuItem();
			tsmiPom.Text = "Práva na útvary";
			tsmiPom.Tag = 2;
			tsmiPom.Click += new EventHandler(MenuCommand_Click2);
			cm1.Items.Add(tsmiPom);

			cm1.Show(this, new System.Drawing.Point(menuButtonTisk.Location.X, menuButtonTisk.Location.Y + menuButtonTisk.Height + 2));
		}

		/// <summary>
		/// Returns false unless the save dialog answers OK, so printing never runs on unsaved
		/// changes.
		/// </summary>
		private bool SaveChanges()
		{
			if (JeTrebaUlozit())
			{
				if (UlozitNeulozene(tabPageSecurity) != DialogResult.OK)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Prints the grid data fetched with the grid's current settings; the table is renamed to
		/// the grid's configuration name first.
		/// </summary>
		private void MenuCommand_Click1(Object sender, System.EventArgs e)
		{
			if (!SaveChanges())
				return;

			AspeServer.Interface.NastaveniGridu nastaveniGridu = xGrid.NastaveniGridu;
			DataSet dsData = CisXGrid.VratData(nastaveniGridu);
			dsData.Tables[0].TableName = xGrid.ConfigNazev;
			AspeClient.Tools.Tisk.Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY.GRID_DATA_EXPORTS, dsData.Tables[0]);
		}

		/// <summary>
		/// Prints the PRAVANAUTVARY report type, passing no data table.
		/// </summary>
		private void MenuCommand_Click2(Object sender, System.EventArgs e)
		{
			if (!SaveChanges())
				return;

			AspeClient.Tools.Tisk.Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY.PRAVANAUTVARY);
		}

		#endregion
	}
}
