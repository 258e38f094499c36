/*
 * A three-page wizard that updates the budget items of a variant from a chosen DZ: their technical
 * specifications, or their names and descriptions. The constructor decides whether the archive
 * option is shown, fills the DZ combo from the current variant and initialises the object
 * selector. The user picks objects, then options, and Next on the options page runs Proved and
 * closes the form. Proved gathers the item codes, calls the server update methods and shows their
 * concatenated result text in a log dialog. Checking cbArchiv switches the DZ list to an archive
 * variant through a shared archive manager in SdileneObjekty, which is cleared again when the form
 * closes.
 */
#region using
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;

#endregion

namespace AspeClient.Rozpocet.HromadneAkce
{
  public class frmZmenaPRDleDZ : AspeBaseForm
  {
    private WizardControl wizardControl1;
    private WizardPage wizardPage1;
    private WizardPage wizardPage2;
    private WizardPage wizardPage3;
    private VyberObjektu vyberObjektu1;
    private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox1;
    private System.ComponentModel.IContainer components;
    private ASPEdbCombo cbVybranaDZ;
    private System.Windows.Forms.Label label1;
    private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbUPolozek;
    private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbVybrane;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbTechSpec;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbAltNazev;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbNazevPol;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbAltPopis;
    private System.Windows.Forms.GroupBox groupBox1;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbPopisPol;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbArchiv;

    /// <summary>
    /// Set only when cbArchiv is checked; it is then the source of the DZ list instead of the
    /// current variant.
    /// </summary>
    private IVarianta varArchiv;
    /// <summary>
    /// Set only by the list constructor; Proved uses it to decide how seznamKodu becomes budget
    /// item codes.
    /// </summary>
    private TYP_UZLU seznamTyp;
    private ArrayList seznamKodu;
    /// <summary>
    /// True when the DZ list last loaded was empty; wizardControl1_Load reads it to report an error
    /// and close the form.
    /// </summary>
    private bool nejsouDZ;



    #region konstruktory


    /// <summary>
    /// InitializeComponent must run first because every later line touches controls it creates; the
    /// list constructor below may override vyberZeSeznamu afterwards.
    /// </summary>
    public frmZmenaPRDleDZ(int kodVarianty)
    {
      InitializeComponent();

      this.wizardControl1.TabControl.Dock = DockStyle.Fill;

      // Pouze pokud je rozpočet v CS nebo nemam archivní DB, za archiv nebude chtit - mohu jen opsat do pracovní DB

      DataSet dsPom = SdileneObjekty.ModulASPESpravce.VratGParam();
      // The archive checkbox is offered when a global archive database is configured, or when GARROLIX
      // is set and a CS archive is configured. Otherwise only the working database can be used.
      if (dsPom.Tables[0].Rows[0]["archiv_db"] != DBNull.Value
        || (SdileneObjekty.ModulASPESpravce.GARROLIX && dsPom.Tables[0].Rows[0]["archiv_CS"] != DBNull.Value))
      {
        this.cbArchiv.Visible = true;
      }
      else
      {
        this.cbArchiv.Visible = false;
        // Without the archive checkbox, the radio buttons and combo are moved to fixed positions
        // (200,10), (200,30) and (305,30).
        this.rbUPolozek.Location = new System.Drawing.Point(200, 10);
        this.rbVybrane.Location = new System.Drawing.Point(200, 30);
        this.cbVybranaDZ.Location = new System.Drawing.Point(305, 30);
      }

      NaplnComboBoxSeznamDZ();
      this.vyberObjektu1.InicializujVariantu(kodVarianty);

      // The alternative name and description options stay enabled only when the parent order's
      // alt_jazyk property is the boxed value true.
      if (!Je_CJ())
      {
        this.cbAltNazev.Enabled = this.cbAltPopis.Enabled = false;
      }

      vyberObjektu1.vyberZeSeznamu = false;
    }

    /// <summary>
    /// Runs the basic constructor first, then stores the passed list; any list type except
    /// prvekRozpoctu makes Proved take codes from this list rather than from the selector.
    /// </summary>
    public frmZmenaPRDleDZ(int _kodVarianty, TYP_UZLU _typSeznamu, ArrayList _seznamKodu) : this(_kodVarianty)
    {
      seznamTyp = _typSeznamu;
      seznamKodu = _seznamKodu;
      vyberObjektu1.vyberZeSeznamu = seznamTyp != TYP_UZLU.prvekRozpoctu;
    }

    #endregion konstruktory


    #region Windows Form Designer generated code
    /// <summary>
    /// WizardPages are added as wizardPage2, wizardPage1, wizardPage3, so index 0 is object
    /// selection, index 1 the update options and index 2 the result text; the event handlers rely
    /// on these indices.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZmenaPRDleDZ));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.cbArchiv = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbPopisPol = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.rbUPolozek = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbVybrane = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cbTechSpec = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbAltNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbNazevPol = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbVybranaDZ = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.cbAltPopis = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.vyberObjektu1 = new AspeClient.SdileneCtrls.VyberObjektu();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            ((System.ComponentModel.ISupportInitialize) (this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool) (resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage2,
            this.wizardPage1,
            this.wizardPage3});
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.cbArchiv);
            this.wizardPage1.Controls.Add(this.cbPopisPol);
            this.wizardPage1.Controls.Add(this.rbUPolozek);
            this.wizardPage1.Controls.Add(this.rbVybrane);
            this.wizardPage1.Controls.Add(this.cbTechSpec);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.cbAltNazev);
            this.wizardPage1.Controls.Add(this.cbNazevPol);
            this.wizardPage1.Controls.Add(this.cbVybranaDZ);
            this.wizardPage1.Controls.Add(this.cbAltPopis);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool) (resources.GetObject("wizardPage1.ShowHelp"))));
            this.wizardPage1.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // cbArchiv
            // 
            resources.ApplyResources(this.cbArchiv, "cbArchiv");
            this.cbArchiv.Name = "cbArchiv";
            this.helpProvider.SetShowHelp(this.cbArchiv, ((bool) (resources.GetObject("cbArchiv.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbArchiv, resources.GetString("cbArchiv.ToolTipTitle"));
            this.cbArchiv.CheckedChanged += new System.EventHandler(this.cbArchiv_CheckedChanged);
            // 
            // cbPopisPol
            // 
            resources.ApplyResources(this.cbPopisPol, "cbPopisPol");
            this.cbPopisPol.Name = "cbPopisPol";
            this.helpProvider.SetShowHelp(this.cbPopisPol, ((bool) (resources.GetObject("cbPopisPol.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbPopisPol, resources.GetString("cbPopisPol.ToolTipTitle"));
            this.cbPopisPol.CheckedChanged += new System.EventHandler(this.cbPopisPol_CheckedChanged);
            // 
            // rbUPolozek
            // 
            this.rbUPolozek.Checked = true;
            resources.ApplyResources(this.rbUPolozek, "rbUPolozek");
            this.rbUPolozek.Name = "rbUPolozek";
            this.helpProvider.SetShowHelp(this.rbUPolozek, ((bool) (resources.GetObject("rbUPolozek.ShowHelp"))));
            this.rbUPolozek.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbUPolozek, resources.GetString("rbUPolozek.ToolTipTitle"));
            // 
            // rbVybrane
            // 
            resources.ApplyResources(this.rbVybrane, "rbVybrane");
            this.rbVybrane.Name = "rbVybrane";
            this.helpProvider.SetShowHelp(this.rbVybrane, ((bool) (resources.GetObject("rbVybrane.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbVybrane, resources.GetString("rbVybrane.ToolTipTitle"));
            this.rbVybrane.CheckedChanged += new System.EventHandler(this.rbVybrane_CheckedChanged);
            // 
            // cbTechSpec
            // 
            resources.ApplyResources(this.cbTechSpec, "cbTechSpec");
            this.cbTechSpec.Name = "cbTechSpec";
            this.helpProvider.SetShowHelp(this.cbTechSpec, ((bool) (resources.GetObject("cbTechSpec.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbTechSpec, resources.GetString("cbTechSpec.ToolTipTitle"));
            this.cbTechSpec.CheckedChanged += new System.EventHandler(this.cbTechSpec_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool) (resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // cbAltNazev
            // 
            resources.ApplyResources(this.cbAltNazev, "cbAltNazev");
            this.cbAltNazev.Name = "cbAltNazev";
            this.helpProvider.SetShowHelp(this.cbAltNazev, ((bool) (resources.GetObject("cbAltNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbAltNazev, resources.GetString("cbAltNazev.ToolTipTitle"));
            this.cbAltNazev.CheckedChanged += new System.EventHandler(this.cbAltNazev_CheckedChanged);
            // 
            // cbNazevPol
            // 
            resources.ApplyResources(this.cbNazevPol, "cbNazevPol");
            this.cbNazevPol.Name = "cbNazevPol";
            this.helpProvider.SetShowHelp(this.cbNazevPol, ((bool) (resources.GetObject("cbNazevPol.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbNazevPol, resources.GetString("cbNazevPol.ToolTipTitle"));
            this.cbNazevPol.CheckedChanged += new System.EventHandler(this.cbNazevPol_CheckedChanged);
            // 
            // cbVybranaDZ
            // 
            this.cbVybranaDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbVybranaDZ, "cbVybranaDZ");
            this.cbVybranaDZ.Name = "cbVybranaDZ";
            this.helpProvider.SetShowHelp(this.cbVybranaDZ, ((bool) (resources.GetObject("cbVybranaDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbVybranaDZ, resources.GetString("cbVybranaDZ.ToolTipTitle"));
            // 
            // cbAltPopis
            // 
            resources.ApplyResources(this.cbAltPopis, "cbAltPopis");
            this.cbAltPopis.Name = "cbAltPopis";
            this.helpProvider.SetShowHelp(this.cbAltPopis, ((bool) (resources.GetObject("cbAltPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbAltPopis, resources.GetString("cbAltPopis.ToolTipTitle"));
            this.cbAltPopis.CheckedChanged += new System.EventHandler(this.cbAltPopis_CheckedChanged);
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.groupBox1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool) (resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.vyberObjektu1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool) (resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // vyberObjektu1
            // 
            this.vyberObjektu1.KodObjektu = -1;
            this.vyberObjektu1.KodStavDilu = -1;
            resources.ApplyResources(this.vyberObjektu1, "vyberObjektu1");
            this.vyberObjektu1.Name = "vyberObjektu1";
            this.helpProvider.SetShowHelp(this.vyberObjektu1, ((bool) (resources.GetObject("vyberObjektu1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.vyberObjektu1, resources.GetString("vyberObjektu1.ToolTipTitle"));
            this.vyberObjektu1.VyberJenPoslednichObjektu = true;
            this.vyberObjektu1.VyberObj = true;
            this.vyberObjektu1.VyberVar = true;
            this.vyberObjektu1.vyberZeSeznamu = true;
            this.vyberObjektu1.zmenenObjekt += new AspeClient.SdileneCtrls.VyberObjektu.ZmenaObjektu(this.vyberObjektu1_zmenenObjekt);
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.textBox1);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool) (resources.GetObject("wizardPage3.ShowHelp"))));
            this.wizardPage3.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.ReadOnly = false;
            this.textBox1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox1, ((bool) (resources.GetObject("textBox1.ShowHelp"))));
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            // 
            // frmZmenaPRDleDZ
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmZmenaPRDleDZ";
            this.helpProvider.SetShowHelp(this, ((bool) (resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmZmenaPRDleDZ_FormClosing);
            ((System.ComponentModel.ISupportInitialize) (this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion

    #region eventy tlacitek
    /// <summary>
    /// Index 2 allows only Finish, index 0 hides Back and Finish, and on index 1 Next depends on
    /// the checked options.
    /// </summary>
    private void wizardControl1_SelectionChanged(object sender, EventArgs e)
    {
      if (wizardControl1.SelectedIndex == 2)
      {
        wizardControl1.EnableBackButton = WizardControl.Status.No;
        wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
        wizardControl1.EnableCancelButton = WizardControl.Status.No;
      }
      else if(wizardControl1.SelectedIndex == 0)
      {
        wizardControl1.EnableBackButton = WizardControl.Status.No;
        wizardControl1.EnableFinishButton = WizardControl.Status.No;
      }
      else
      {
        EnableNextButton();
        wizardControl1.EnableBackButton = WizardControl.Status.Yes;
        wizardControl1.EnableFinishButton = WizardControl.Status.No;
      }
    }

    /// <summary>
    /// On the options page Next performs the update and closes the form; on other pages the event
    /// is left uncancelled and the wizard advances normally.
    /// </summary>
    private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (wizardControl1.SelectedIndex == 1)
      {
        Proved();
        Close();
      }
    }

    /// <summary>
    /// Back from the result page always returns to the options page.
    /// </summary>
    private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (wizardControl1.SelectedIndex == 2)
        wizardControl1.SelectedIndex = 1;

    }

    private void wizardControl1_FinishClick(object sender, System.EventArgs e)
    {
      if (wizardControl1.SelectedIndex == 2)
        Close();
    }

    private void wizardControl1_CancelClick(object sender, System.EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Reinitialises the selector with the key of the variant in AktualniV.
    /// </summary>
    private void nastavFormular()
    {
      vyberObjektu1.InicializujVariantu(AktualniV.Varianta.IVar.KodVety);

      wizardControl1.EnableFinishButton = WizardControl.Status.No;
    }

    /// <summary>
    /// When no DZ was found while filling the combo, the user gets an error and the form closes
    /// straight after loading.
    /// </summary>
    private void wizardControl1_Load(object sender, System.EventArgs e)
    {
      nastavFormular();

      if (nejsouDZ)
      {
        MessageBox.Show(StringResource.GetString("strASPEdoesntContainAnyDataBases"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        this.Close();
      }
    }
    #endregion eventy tlacitek

    #region eventy controlu
    private void vyberObjektu1_zmenenObjekt(object sender, System.EventArgs e)
    {
    }
    #endregion eventy controlu

    #region privatni metody

    /// <summary>
    /// Item codes come from one of three sources: the passed list as is, the passed list converted
    /// by the server, or the object selector; the wait cursor is restored by the outer finally even
    /// when gathering codes throws.
    /// </summary>
    private void Proved()
    {
      ArrayList seznamKody = null;
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        if (vyberObjektu1.vyberZeSeznamu)
        {
          // Tree element codes are used directly; any other list type is translated to item codes
          // by VratKodyPRproVybrane.
          if (seznamTyp == TYP_UZLU.elementStromu)
            seznamKody = seznamKodu;
          else
          seznamKody = AktualniV.Varianta.IVar.VratKodyPRproVybrane(seznamTyp, seznamKodu);
        }
        else seznamKody = vyberObjektu1.VratKodyPolozek();

        string result = string.Empty;

        // A null or empty code list only shows strNoItemsLoaded and calls no update.
        if (seznamKody != null && seznamKody.Count > 0)
        {
          // Stays -1 when rbUPolozek is checked, so the server gets -1 instead of a DZ from the
          // combo.
          int vybranaDZ = -1;
          try
          {
            // pokud je zaskrtnuto, vyber DZ z comboBoxu
            if (rbVybrane.Checked) vybranaDZ = cbVybranaDZ.VybranaHodnota;

            // aktualizuji specifikace
            if (cbTechSpec.Checked)
            {
              // vyplneni specifikace PP a PM      
              // volat musim s jinym parametrem (oceneniPlatne)kvuli stavbam v GARROLIX, kde se specifikace plni ze zdroje cs
              if (!SdileneObjekty.ModulASPESpravce.GARROLIX || !SdileneObjekty.AspeServer.ExistArchivCS())
              {
                // Outside GARROLIX, or when no CS archive exists, cbArchiv goes in the third argument.
                // In the other branch it goes in the fourth and the third is false. The same swap
                // is used for the name and description update.
                result += AktualniV.Varianta.IVar.AktualiazujSpecifikacevPRPodleDZ(seznamKody, vybranaDZ, cbArchiv.Checked, false);
              }
              else
              {
                // For GARROLIX with an existing CS archive, cbArchiv goes in the fourth argument
                // and the third is false.
                result += AktualniV.Varianta.IVar.AktualiazujSpecifikacevPRPodleDZ(seznamKody, vybranaDZ, false, cbArchiv.Checked);
              }
            }


            // aktualizuji udaje PP a PM na zaklade zaskrtnutych CheckBoxu
            if (cbNazevPol.Checked || cbAltNazev.Checked || cbPopisPol.Checked || cbAltPopis.Checked)
            {
              // volam jinak kvuli stavbam v GARROLIX, kde se specifikace plni ze zdroje cs
              if (!SdileneObjekty.ModulASPESpravce.GARROLIX || !SdileneObjekty.AspeServer.ExistArchivCS())
              {
                // The four checkbox states pick which name and description fields are rewritten;
                // the archive flag is placed as in the specification call above.
                result += AktualniV.Varianta.IVar.AktualizujUdajePRzCS(seznamKody, vybranaDZ,
                  cbNazevPol.Checked, cbAltNazev.Checked, cbPopisPol.Checked, cbAltPopis.Checked, cbArchiv.Checked, false);
              }
              else
              {  
                result += AktualniV.Varianta.IVar.AktualizujUdajePRzCS(seznamKody, vybranaDZ,
                  cbNazevPol.Checked, cbAltNazev.Checked, cbPopisPol.Checked, cbAltPopis.Checked, false, cbArchiv.Checked);
              }
            }

          }
          catch (AspeException ae)
          {
            // Errors are reported through ZpracujChybu and are not rethrown; the finally block
            // still shows any text from calls that finished, e.g. only the specification result
            // when the name update threw.
            modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ae));
          }
          catch (Exception ex)
          {
            modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
          }
          finally
          {
            // The result text is written to the last wizard page and also shown in a modal log
            // dialog.
            this.textBox1.Text = result;
            frmLog fLog = new frmLog(result, this.Text);
            fLog.ShowDialog();
          }
        }

        else
        {
          MessageBox.Show(StringResource.GetString("strNoItemsLoaded"));
        }
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// The cast throws if the variant's parent is not an IZakazka; object.Equals returns true only
    /// for a boxed true, so null or a missing value gives false.
    /// </summary>
    private bool Je_CJ()
    {
      return object.Equals(((IZakazka)((IPrvek)AktualniV.Varianta.IVar).Parent as IZakazka).VratVlastnost("alt_jazyk"), true);
    }
    #endregion

    #region naplneni combo

    /// <summary>
    /// Fills the combo with the DZs the current variant has rights to and preselects the variant's
    /// stored default k_dz_def if there is one; an empty list sets nejsouDZ.
    /// </summary>
    private void NaplnComboBoxSeznamDZ()
    {
      DataTable dt = AktualniV.Varianta.IVar.VratSeznamDostupnychDZPrava();
      cbVybranaDZ.FillCombo(dt);

      if (dt.Rows.Count > 0)
      {
        object kodDZ = AktualniV.Varianta.IVar.VratVlastnost("k_dz_def");
        if (kodDZ != null && kodDZ != DBNull.Value) // pokud je v rozpoctu ulozena DeafultDZ, vyberu ji
          cbVybranaDZ.ZvolPodlePoleVTab("hodnota", (int)kodDZ);
      }
      else
      {
        // prave jsem zjistil, ze pro varianty v CS to neni bude fungovat, protoze DZ jsou zalozeny
        // az po odeslani DZ na server a proto se s tim v CS nepocita - dodatecne nastavuji jen
        // u rozpoctuu v modulu rozpocet, kde jsou DZ k dispozici
          nejsouDZ = true;
      }

    }
    #endregion
    /// <summary>
    /// The combo can be used only when a specific DZ is to be chosen.
    /// </summary>
    private void rbVybrane_CheckedChanged(object sender, EventArgs e)
    {
     
      cbVybranaDZ.Enabled = rbVybrane.Checked;
    }

    /// <summary>
    /// Drops the shared archive manager, so the next check of cbArchiv opens a new connection.
    /// </summary>
    private void frmZmenaPRDleDZ_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (SdileneObjekty.ModulASPESpravceArchiv != null)
        SdileneObjekty.ModulASPESpravceArchiv = null;
    }

    /// <summary>
    /// Checking creates the shared archive manager if none exists yet and reloads the DZ combo from
    /// the archive variant; unchecking reloads it from the current variant.
    /// </summary>
    private void cbArchiv_CheckedChanged(object sender, EventArgs e)
    {
      if (cbArchiv.Checked)
      {
        // pokud neexistuje archivni DB
        try
        {
          // An existing manager is reused, so only the first check after closing a form connects.
          if (SdileneObjekty.ModulASPESpravceArchiv == null)
          {
            // The CS archive is used only for GARROLIX when it exists; otherwise the ordinary archive
            // is used.
            if (SdileneObjekty.ModulASPESpravce.GARROLIX && SdileneObjekty.AspeServer.ExistArchivCS())
            {
              SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchivCS();              
            }
            else
            {
              SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
            }            
          }
        }
        catch (AspeException ae)  // Pokud je chyba ASPEUzivatelWPNotDefined, zablokuji uzivateli checkbox pro archivni DB.
        {                          // Pokud je chyba ASPEArchivDBIsEmpty, zablokuji uzivateli checkbox pro archivni DB.
          switch (ae.ID)
          {
            case ErrorID.ASPEUzivatelWPNotDefined:

              MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNeznamyUziv"), "Aspe",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
              // The handler is detached while unchecking so the else branch does not run and
              // refill the combo; it is then reattached.
              cbArchiv.CheckedChanged -= cbArchiv_CheckedChanged;
              cbArchiv.Checked = false;
              cbArchiv.CheckedChanged += cbArchiv_CheckedChanged;
              return;

            case ErrorID.ASPEArchivDBIsEmpty:
               MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNevyplnenArchivDB"), "Aspe",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
              cbArchiv.CheckedChanged -= cbArchiv_CheckedChanged;
              cbArchiv.Checked = false;
              cbArchiv.CheckedChanged += cbArchiv_CheckedChanged;
              return;
          }

          // Any other AspeException ID falls through to the generic login failure message.
          MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe",
            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
          cbArchiv.CheckedChanged -= cbArchiv_CheckedChanged;
          cbArchiv.Checked = false;
          cbArchiv.CheckedChanged += cbArchiv_CheckedChanged;
          return;
        }
        catch (Exception)
        {
          // Any other failure is handled like a failed login: message, then the box is unchecked
          // without re-entering the handler.
          MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe",
            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
          cbArchiv.CheckedChanged -= cbArchiv_CheckedChanged;
          cbArchiv.Checked = false;
          cbArchiv.CheckedChanged += cbArchiv_CheckedChanged;
          return;
        }

        nejsouDZ = false;
        // Only reached when a manager exists; the DZ list and default DZ now come from the archive
        // variant.
        varArchiv = SdileneObjekty.ModulASPESpravceArchiv.VratExistujiciVariantu();
              
       DataTable dt =  varArchiv.VratSeznamDostupnychDZPrava();
       cbVybranaDZ.FillCombo(dt);

       if (dt.Rows.Count > 0)
       {
         object kodDZ = varArchiv.VratVlastnost("k_dz_def");
         if (kodDZ != null && kodDZ != DBNull.Value) // pokud je v rozpoctu ulozena DeafultDZ, vyberu ji
           cbVybranaDZ.ZvolPodlePoleVTab("hodnota", (int)kodDZ);
       }
       else
       {
         // prave jsem zjistil, ze pro varianty v CS to neni bude fungovat, protoze DZ jsou zalozeny
         // az po odeslani DZ na server a proto se s tim v CS nepocita - dodatecne nastavuji jen
         // u rozpoctuu v modulu rozpocet, kde jsou DZ k dispozici
         nejsouDZ = true;
       }
      }
      else
      {
        // Returning to the working database resets the flag before NaplnComboBoxSeznamDZ evaluates
        // the current variant's list again.
        nejsouDZ = false;
        NaplnComboBoxSeznamDZ();
      }
    }

    // po zaskrtnuti checkboxu povol tlacitko Next
    private void cbTechSpec_CheckedChanged(object sender, EventArgs e)
    {
      EnableNextButton();
    }

    private void cbNazevPol_CheckedChanged(object sender, EventArgs e)
    {
      EnableNextButton();
    }

    private void cbPopisPol_CheckedChanged(object sender, EventArgs e)
    {
      EnableNextButton();
    }

    private void cbAltNazev_CheckedChanged(object sender, EventArgs e)
    {
      EnableNextButton();
    }

    private void cbAltPopis_CheckedChanged(object sender, EventArgs e)
    {
      EnableNextButton();
    }

    // Povol next button pokud je zaskrtnute alespon jedno checkbox
    private void EnableNextButton()
    {
      // Next is enabled when at least one of the five update options is checked; cbArchiv and the
      // DZ choice do not count.
      if (cbTechSpec.Checked || cbNazevPol.Checked || cbPopisPol.Checked || cbAltNazev.Checked || cbAltPopis.Checked)
        this.wizardControl1.EnableNextButton = WizardControl.Status.Yes;
      else this.wizardControl1.EnableNextButton = WizardControl.Status.No;
    }


  }
}
