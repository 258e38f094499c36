/*
 * A WinForms control for editing one record: it lays out labels, text boxes and two title combo
 * boxes, binds them to the kod, titul_pred, titul_za, prijmeni, jmeno, e_mail, fax, telefon, mobil
 * and k_partner columns of a DataTable, and stamps a preset partner code into each new row.
 * InitializeComponent builds the controls, the constructor then swaps in a localized e-mail error
 * message, and DoDatabindings binds this panel's fields before handing over to the base class.
 * NovaVeta only gives a useful k_partner once KodPartneraDefault has been set.
 */
namespace AspeClient.modulCiselniky.ucCis
{
    public class ucCisPartneriKO : ucCisBase
    {
        private System.Windows.Forms.Button btnUtvar;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editjmeno;
        private System.Windows.Forms.Label lbltitul_pred;
        private System.Windows.Forms.Label lbltitul_za;
        private System.Windows.Forms.ComboBox cmbtitulza;
        private System.Windows.Forms.ComboBox cmbtitulpred;
        private System.Windows.Forms.Label lblprijmeni;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editprijmeni;
        private System.Windows.Forms.Label lbljmeno;
        private System.Windows.Forms.Label lbltelefon;
        private System.Windows.Forms.Label lblmobil;
        private System.Windows.Forms.Label lble_mail;
        private QuareNia.SdileneCtrls.EmailTextBox edite_mail;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox edittelefon;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editfax;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editmobil;
        private System.Windows.Forms.Label lblfax;
        private System.Windows.Forms.Label lblkod;
        private System.Windows.Forms.Label lblk_partner;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editk_partner;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox textBox2;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Backing store for KodPartneraDefault, read only by NovaVeta when a new row is started.
        /// </summary>
        private int m_KodPartneraDefault;

        public ucCisPartneriKO()
        {
            InitializeComponent();
            // This runs after InitializeComponent so the localized message replaces the literal
            // that the designer assigns to the e-mail box.
            edite_mail.ErrorMessage = StringResource.GetString("strFormatMailu");
        }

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
        /// Each control's layout, tooltips, help and error-icon settings are read from the resource
        /// file under keys that begin with the control's name, so renaming a control also means
        /// renaming its resource keys. The partner-code box and textBox2 are read-only, and the
        /// e-mail box checks its text against ValidationExpression.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisPartneriKO));
            this.btnUtvar = new System.Windows.Forms.Button();
            this.editjmeno = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.lbltitul_pred = new System.Windows.Forms.Label();
            this.lbltitul_za = new System.Windows.Forms.Label();
            this.cmbtitulza = new System.Windows.Forms.ComboBox();
            this.cmbtitulpred = new System.Windows.Forms.ComboBox();
            this.lblprijmeni = new System.Windows.Forms.Label();
            this.editprijmeni = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.lbljmeno = new System.Windows.Forms.Label();
            this.lbltelefon = new System.Windows.Forms.Label();
            this.lblmobil = new System.Windows.Forms.Label();
            this.lble_mail = new System.Windows.Forms.Label();
            this.edite_mail = new QuareNia.SdileneCtrls.EmailTextBox();
            this.edittelefon = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.editfax = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.editmobil = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.lblfax = new System.Windows.Forms.Label();
            this.lblkod = new System.Windows.Forms.Label();
            this.lblk_partner = new System.Windows.Forms.Label();
            this.editk_partner = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.textBox2 = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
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
            // btnUtvar
            // 
            resources.ApplyResources(this.btnUtvar, "btnUtvar");
            this.errorProvider.SetError(this.btnUtvar, resources.GetString("btnUtvar.Error"));
            this.helpProvider.SetHelpKeyword(this.btnUtvar, resources.GetString("btnUtvar.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnUtvar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnUtvar.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnUtvar, resources.GetString("btnUtvar.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnUtvar, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnUtvar.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnUtvar, ((int)(resources.GetObject("btnUtvar.IconPadding"))));
            this.btnUtvar.Name = "btnUtvar";
            this.helpProvider.SetShowHelp(this.btnUtvar, ((bool)(resources.GetObject("btnUtvar.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnUtvar, resources.GetString("btnUtvar.ToolTip"));
            this.toolTip1.SetToolTip(this.btnUtvar, resources.GetString("btnUtvar.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.btnUtvar, resources.GetString("btnUtvar.ToolTipTitle"));
            // 
            // editjmeno
            // 
            resources.ApplyResources(this.editjmeno, "editjmeno");
            this.editjmeno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editjmeno.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editjmeno.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editjmeno.EmptyORFull = true;
            this.errorProvider.SetError(this.editjmeno, resources.GetString("editjmeno.Error"));
            this.editjmeno.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editjmeno, resources.GetString("editjmeno.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editjmeno, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editjmeno.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editjmeno, resources.GetString("editjmeno.HelpString"));
            this.errorProvider.SetIconAlignment(this.editjmeno, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editjmeno.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editjmeno, ((int)(resources.GetObject("editjmeno.IconPadding"))));
            this.editjmeno.MaxLength = 32767;
            this.editjmeno.Multiline = false;
            this.editjmeno.Name = "editjmeno";
            this.editjmeno.PasswordChar = '\0';
            this.editjmeno.PovinnePole = false;
            this.editjmeno.ReadOnly = false;
            this.editjmeno.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editjmeno, ((bool)(resources.GetObject("editjmeno.ShowHelp"))));
            this.editjmeno.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editjmeno.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editjmeno, resources.GetString("editjmeno.ToolTip"));
            this.toolTip1.SetToolTip(this.editjmeno, resources.GetString("editjmeno.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editjmeno, resources.GetString("editjmeno.ToolTipTitle"));
            // 
            // lbltitul_pred
            // 
            resources.ApplyResources(this.lbltitul_pred, "lbltitul_pred");
            this.errorProvider.SetError(this.lbltitul_pred, resources.GetString("lbltitul_pred.Error"));
            this.helpProvider.SetHelpKeyword(this.lbltitul_pred, resources.GetString("lbltitul_pred.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbltitul_pred, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbltitul_pred.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbltitul_pred, resources.GetString("lbltitul_pred.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbltitul_pred, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbltitul_pred.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbltitul_pred, ((int)(resources.GetObject("lbltitul_pred.IconPadding"))));
            this.lbltitul_pred.Name = "lbltitul_pred";
            this.helpProvider.SetShowHelp(this.lbltitul_pred, ((bool)(resources.GetObject("lbltitul_pred.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbltitul_pred, resources.GetString("lbltitul_pred.ToolTip"));
            this.toolTip1.SetToolTip(this.lbltitul_pred, resources.GetString("lbltitul_pred.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbltitul_pred, resources.GetString("lbltitul_pred.ToolTipTitle"));
            // 
            // lbltitul_za
            // 
            resources.ApplyResources(this.lbltitul_za, "lbltitul_za");
            this.errorProvider.SetError(this.lbltitul_za, resources.GetString("lbltitul_za.Error"));
            this.helpProvider.SetHelpKeyword(this.lbltitul_za, resources.GetString("lbltitul_za.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbltitul_za, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbltitul_za.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbltitul_za, resources.GetString("lbltitul_za.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbltitul_za, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbltitul_za.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbltitul_za, ((int)(resources.GetObject("lbltitul_za.IconPadding"))));
            this.lbltitul_za.Name = "lbltitul_za";
            this.helpProvider.SetShowHelp(this.lbltitul_za, ((bool)(resources.GetObject("lbltitul_za.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbltitul_za, resources.GetString("lbltitul_za.ToolTip"));
            this.toolTip1.SetToolTip(this.lbltitul_za, resources.GetString("lbltitul_za.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbltitul_za, resources.GetString("lbltitul_za.ToolTipTitle"));
            // 
            // cmbtitulza
            // 
            resources.ApplyResources(this.cmbtitulza, "cmbtitulza");
            this.errorProvider.SetError(this.cmbtitulza, resources.GetString("cmbtitulza.Error"));
            this.helpProvider.SetHelpKeyword(this.cmbtitulza, resources.GetString("cmbtitulza.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cmbtitulza, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cmbtitulza.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cmbtitulza, resources.GetString("cmbtitulza.HelpString"));
            this.errorProvider.SetIconAlignment(this.cmbtitulza, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbtitulza.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbtitulza, ((int)(resources.GetObject("cmbtitulza.IconPadding"))));
            this.cmbtitulza.Items.AddRange(new object[] {
            resources.GetString("cmbtitulza.Items"),
            resources.GetString("cmbtitulza.Items1"),
            resources.GetString("cmbtitulza.Items2"),
            resources.GetString("cmbtitulza.Items3"),
            resources.GetString("cmbtitulza.Items4"),
            resources.GetString("cmbtitulza.Items5"),
            resources.GetString("cmbtitulza.Items6"),
            resources.GetString("cmbtitulza.Items7"),
            resources.GetString("cmbtitulza.Items8"),
            resources.GetString("cmbtitulza.Items9"),
            resources.GetString("cmbtitulza.Items10"),
            resources.GetString("cmbtitulza.Items11"),
            resources.GetString("cmbtitulza.Items12"),
            resources.GetString("cmbtitulza.Items13")});
            this.cmbtitulza.Name = "cmbtitulza";
            this.helpProvider.SetShowHelp(this.cmbtitulza, ((bool)(resources.GetObject("cmbtitulza.ShowHelp"))));
            this.toolTip.SetToolTip(this.cmbtitulza, resources.GetString("cmbtitulza.ToolTip"));
            this.toolTip1.SetToolTip(this.cmbtitulza, resources.GetString("cmbtitulza.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.cmbtitulza, resources.GetString("cmbtitulza.ToolTipTitle"));
            // 
            // cmbtitulpred
            // 
            resources.ApplyResources(this.cmbtitulpred, "cmbtitulpred");
            this.errorProvider.SetError(this.cmbtitulpred, resources.GetString("cmbtitulpred.Error"));
            this.helpProvider.SetHelpKeyword(this.cmbtitulpred, resources.GetString("cmbtitulpred.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cmbtitulpred, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cmbtitulpred.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cmbtitulpred, resources.GetString("cmbtitulpred.HelpString"));
            this.errorProvider.SetIconAlignment(this.cmbtitulpred, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbtitulpred.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbtitulpred, ((int)(resources.GetObject("cmbtitulpred.IconPadding"))));
            this.cmbtitulpred.Items.AddRange(new object[] {
            resources.GetString("cmbtitulpred.Items"),
            resources.GetString("cmbtitulpred.Items1"),
            resources.GetString("cmbtitulpred.Items2"),
            resources.GetString("cmbtitulpred.Items3"),
            resources.GetString("cmbtitulpred.Items4"),
            resources.GetString("cmbtitulpred.Items5"),
            resources.GetString("cmbtitulpred.Items6"),
            resources.GetString("cmbtitulpred.Items7"),
            resources.GetString("cmbtitulpred.Items8"),
            resources.GetString("cmbtitulpred.Items9"),
            resources.GetString("cmbtitulpred.Items10"),
            resources.GetString("cmbtitulpred.Items11"),
            resources.GetString("cmbtitulpred.Items12"),
            resources.GetString("cmbtitulpred.Items13"),
            resources.GetString("cmbtitulpred.Items14"),
            resources.GetString("cmbtitulpred.Items15"),
            resources.GetString("cmbtitulpred.Items16"),
            resources.GetString("cmbtitulpred.Items17"),
            resources.GetString("cmbtitulpred.Items18")});
            this.cmbtitulpred.Name = "cmbtitulpred";
            this.helpProvider.SetShowHelp(this.cmbtitulpred, ((bool)(resources.GetObject("cmbtitulpred.ShowHelp"))));
            this.toolTip.SetToolTip(this.cmbtitulpred, resources.GetString("cmbtitulpred.ToolTip"));
            this.toolTip1.SetToolTip(this.cmbtitulpred, resources.GetString("cmbtitulpred.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.cmbtitulpred, resources.GetString("cmbtitulpred.ToolTipTitle"));
            // 
            // lblprijmeni
            // 
            resources.ApplyResources(this.lblprijmeni, "lblprijmeni");
            this.errorProvider.SetError(this.lblprijmeni, resources.GetString("lblprijmeni.Error"));
            this.helpProvider.SetHelpKeyword(this.lblprijmeni, resources.GetString("lblprijmeni.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblprijmeni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblprijmeni.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblprijmeni, resources.GetString("lblprijmeni.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblprijmeni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblprijmeni.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblprijmeni, ((int)(resources.GetObject("lblprijmeni.IconPadding"))));
            this.lblprijmeni.Name = "lblprijmeni";
            this.helpProvider.SetShowHelp(this.lblprijmeni, ((bool)(resources.GetObject("lblprijmeni.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblprijmeni, resources.GetString("lblprijmeni.ToolTip"));
            this.toolTip1.SetToolTip(this.lblprijmeni, resources.GetString("lblprijmeni.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblprijmeni, resources.GetString("lblprijmeni.ToolTipTitle"));
            // 
            // editprijmeni
            // 
            resources.ApplyResources(this.editprijmeni, "editprijmeni");
            this.editprijmeni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editprijmeni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editprijmeni.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editprijmeni.EmptyORFull = true;
            this.errorProvider.SetError(this.editprijmeni, resources.GetString("editprijmeni.Error"));
            this.editprijmeni.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editprijmeni, resources.GetString("editprijmeni.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editprijmeni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editprijmeni.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editprijmeni, resources.GetString("editprijmeni.HelpString"));
            this.errorProvider.SetIconAlignment(this.editprijmeni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editprijmeni.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editprijmeni, ((int)(resources.GetObject("editprijmeni.IconPadding"))));
            this.editprijmeni.MaxLength = 32767;
            this.editprijmeni.Multiline = false;
            this.editprijmeni.Name = "editprijmeni";
            this.editprijmeni.PasswordChar = '\0';
            this.editprijmeni.PovinnePole = false;
            this.editprijmeni.ReadOnly = false;
            this.editprijmeni.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editprijmeni, ((bool)(resources.GetObject("editprijmeni.ShowHelp"))));
            this.editprijmeni.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editprijmeni.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editprijmeni, resources.GetString("editprijmeni.ToolTip"));
            this.toolTip1.SetToolTip(this.editprijmeni, resources.GetString("editprijmeni.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editprijmeni, resources.GetString("editprijmeni.ToolTipTitle"));
            // 
            // lbljmeno
            // 
            resources.ApplyResources(this.lbljmeno, "lbljmeno");
            this.errorProvider.SetError(this.lbljmeno, resources.GetString("lbljmeno.Error"));
            this.helpProvider.SetHelpKeyword(this.lbljmeno, resources.GetString("lbljmeno.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbljmeno, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbljmeno.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbljmeno, resources.GetString("lbljmeno.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbljmeno, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbljmeno.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbljmeno, ((int)(resources.GetObject("lbljmeno.IconPadding"))));
            this.lbljmeno.Name = "lbljmeno";
            this.helpProvider.SetShowHelp(this.lbljmeno, ((bool)(resources.GetObject("lbljmeno.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbljmeno, resources.GetString("lbljmeno.ToolTip"));
            this.toolTip1.SetToolTip(this.lbljmeno, resources.GetString("lbljmeno.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbljmeno, resources.GetString("lbljmeno.ToolTipTitle"));
            // 
            // lbltelefon
            // 
            resources.ApplyResources(this.lbltelefon, "lbltelefon");
            this.errorProvider.SetError(this.lbltelefon, resources.GetString("lbltelefon.Error"));
            this.helpProvider.SetHelpKeyword(this.lbltelefon, resources.GetString("lbltelefon.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbltelefon, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbltelefon.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbltelefon, resources.GetString("lbltelefon.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbltelefon, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbltelefon.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbltelefon, ((int)(resources.GetObject("lbltelefon.IconPadding"))));
            this.lbltelefon.Name = "lbltelefon";
            this.helpProvider.SetShowHelp(this.lbltelefon, ((bool)(resources.GetObject("lbltelefon.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbltelefon, resources.GetString("lbltelefon.ToolTip"));
            this.toolTip1.SetToolTip(this.lbltelefon, resources.GetString("lbltelefon.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbltelefon, resources.GetString("lbltelefon.ToolTipTitle"));
            // 
            // lblmobil
            // 
            resources.ApplyResources(this.lblmobil, "lblmobil");
            this.errorProvider.SetError(this.lblmobil, resources.GetString("lblmobil.Error"));
            this.helpProvider.SetHelpKeyword(this.lblmobil, resources.GetString("lblmobil.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblmobil, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblmobil.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblmobil, resources.GetString("lblmobil.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblmobil, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblmobil.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblmobil, ((int)(resources.GetObject("lblmobil.IconPadding"))));
            this.lblmobil.Name = "lblmobil";
            this.helpProvider.SetShowHelp(this.lblmobil, ((bool)(resources.GetObject("lblmobil.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblmobil, resources.GetString("lblmobil.ToolTip"));
            this.toolTip1.SetToolTip(this.lblmobil, resources.GetString("lblmobil.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblmobil, resources.GetString("lblmobil.ToolTipTitle"));
            // 
            // lble_mail
            // 
            resources.ApplyResources(this.lble_mail, "lble_mail");
            this.errorProvider.SetError(this.lble_mail, resources.GetString("lble_mail.Error"));
            this.helpProvider.SetHelpKeyword(this.lble_mail, resources.GetString("lble_mail.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lble_mail, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lble_mail.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lble_mail, resources.GetString("lble_mail.HelpString"));
            this.errorProvider.SetIconAlignment(this.lble_mail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lble_mail.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lble_mail, ((int)(resources.GetObject("lble_mail.IconPadding"))));
            this.lble_mail.Name = "lble_mail";
            this.helpProvider.SetShowHelp(this.lble_mail, ((bool)(resources.GetObject("lble_mail.ShowHelp"))));
            this.toolTip.SetToolTip(this.lble_mail, resources.GetString("lble_mail.ToolTip"));
            this.toolTip1.SetToolTip(this.lble_mail, resources.GetString("lble_mail.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lble_mail, resources.GetString("lble_mail.ToolTipTitle"));
            // 
            // edite_mail
            // 
            resources.ApplyResources(this.edite_mail, "edite_mail");
            this.edite_mail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.edite_mail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.edite_mail.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.edite_mail.EmptyORFull = true;
            this.errorProvider.SetError(this.edite_mail, resources.GetString("edite_mail.Error"));
            this.edite_mail.ErrorColor = System.Drawing.Color.Red;
            this.edite_mail.ErrorMessage = "Email musí být ve formátu abc@domena.example";
            this.edite_mail.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.edite_mail, resources.GetString("edite_mail.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.edite_mail, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("edite_mail.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.edite_mail, resources.GetString("edite_mail.HelpString"));
            this.errorProvider.SetIconAlignment(this.edite_mail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edite_mail.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edite_mail, ((int)(resources.GetObject("edite_mail.IconPadding"))));
            this.edite_mail.MaxLength = 32767;
            this.edite_mail.Multiline = false;
            this.edite_mail.Name = "edite_mail";
            this.edite_mail.PasswordChar = '\0';
            this.edite_mail.PovinnePole = false;
            this.edite_mail.ReadOnly = false;
            this.edite_mail.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.edite_mail, ((bool)(resources.GetObject("edite_mail.ShowHelp"))));
            this.edite_mail.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.edite_mail.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip1.SetToolTip(this.edite_mail, resources.GetString("edite_mail.ToolTip"));
            this.toolTip.SetToolTip(this.edite_mail, resources.GetString("edite_mail.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.edite_mail, resources.GetString("edite_mail.ToolTipTitle"));
            this.edite_mail.ValidationExpression = "^([a-zA-Z0-9_\\-])([a-zA-Z0-9_\\-\\.]*)@(\\[((25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]" +
                "|[0-9])\\.){3}|((([a-zA-Z0-9\\-]+)\\.)+))([a-zA-Z]{2,}|(25[0-5]|2[0-4][0-9]|1[0-9]" +
                "[0-9]|[1-9][0-9]|[0-9])\\])$";
            // 
            // edittelefon
            // 
            resources.ApplyResources(this.edittelefon, "edittelefon");
            this.edittelefon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.edittelefon.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.edittelefon.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.edittelefon.EmptyORFull = true;
            this.errorProvider.SetError(this.edittelefon, resources.GetString("edittelefon.Error"));
            this.edittelefon.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.edittelefon, resources.GetString("edittelefon.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.edittelefon, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("edittelefon.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.edittelefon, resources.GetString("edittelefon.HelpString"));
            this.errorProvider.SetIconAlignment(this.edittelefon, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edittelefon.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edittelefon, ((int)(resources.GetObject("edittelefon.IconPadding"))));
            this.edittelefon.MaxLength = 32767;
            this.edittelefon.Multiline = false;
            this.edittelefon.Name = "edittelefon";
            this.edittelefon.PasswordChar = '\0';
            this.edittelefon.PovinnePole = false;
            this.edittelefon.ReadOnly = false;
            this.edittelefon.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.edittelefon, ((bool)(resources.GetObject("edittelefon.ShowHelp"))));
            this.edittelefon.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.edittelefon.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.edittelefon, resources.GetString("edittelefon.ToolTip"));
            this.toolTip1.SetToolTip(this.edittelefon, resources.GetString("edittelefon.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.edittelefon, resources.GetString("edittelefon.ToolTipTitle"));
            // 
            // editfax
            // 
            resources.ApplyResources(this.editfax, "editfax");
            this.editfax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editfax.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editfax.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editfax.EmptyORFull = true;
            this.errorProvider.SetError(this.editfax, resources.GetString("editfax.Error"));
            this.editfax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editfax, resources.GetString("editfax.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editfax, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editfax.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editfax, resources.GetString("editfax.HelpString"));
            this.errorProvider.SetIconAlignment(this.editfax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editfax.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editfax, ((int)(resources.GetObject("editfax.IconPadding"))));
            this.editfax.MaxLength = 32767;
            this.editfax.Multiline = false;
            this.editfax.Name = "editfax";
            this.editfax.PasswordChar = '\0';
            this.editfax.PovinnePole = false;
            this.editfax.ReadOnly = false;
            this.editfax.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editfax, ((bool)(resources.GetObject("editfax.ShowHelp"))));
            this.editfax.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editfax.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editfax, resources.GetString("editfax.ToolTip"));
            this.toolTip1.SetToolTip(this.editfax, resources.GetString("editfax.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editfax, resources.GetString("editfax.ToolTipTitle"));
            // 
            // editmobil
            // 
            resources.ApplyResources(this.editmobil, "editmobil");
            this.editmobil.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editmobil.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editmobil.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editmobil.EmptyORFull = true;
            this.errorProvider.SetError(this.editmobil, resources.GetString("editmobil.Error"));
            this.editmobil.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editmobil, resources.GetString("editmobil.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editmobil, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editmobil.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editmobil, resources.GetString("editmobil.HelpString"));
            this.errorProvider.SetIconAlignment(this.editmobil, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editmobil.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editmobil, ((int)(resources.GetObject("editmobil.IconPadding"))));
            this.editmobil.MaxLength = 32767;
            this.editmobil.Multiline = false;
            this.editmobil.Name = "editmobil";
            this.editmobil.PasswordChar = '\0';
            this.editmobil.PovinnePole = false;
            this.editmobil.ReadOnly = false;
            this.editmobil.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editmobil, ((bool)(resources.GetObject("editmobil.ShowHelp"))));
            this.editmobil.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editmobil.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editmobil, resources.GetString("editmobil.ToolTip"));
            this.toolTip1.SetToolTip(this.editmobil, resources.GetString("editmobil.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editmobil, resources.GetString("editmobil.ToolTipTitle"));
            // 
            // lblfax
            // 
            resources.ApplyResources(this.lblfax, "lblfax");
            this.errorProvider.SetError(this.lblfax, resources.GetString("lblfax.Error"));
            this.helpProvider.SetHelpKeyword(this.lblfax, resources.GetString("lblfax.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblfax, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblfax.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblfax, resources.GetString("lblfax.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblfax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblfax.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblfax, ((int)(resources.GetObject("lblfax.IconPadding"))));
            this.lblfax.Name = "lblfax";
            this.helpProvider.SetShowHelp(this.lblfax, ((bool)(resources.GetObject("lblfax.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblfax, resources.GetString("lblfax.ToolTip"));
            this.toolTip1.SetToolTip(this.lblfax, resources.GetString("lblfax.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblfax, resources.GetString("lblfax.ToolTipTitle"));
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
            // lblk_partner
            // 
            resources.ApplyResources(this.lblk_partner, "lblk_partner");
            this.errorProvider.SetError(this.lblk_partner, resources.GetString("lblk_partner.Error"));
            this.helpProvider.SetHelpKeyword(this.lblk_partner, resources.GetString("lblk_partner.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblk_partner, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblk_partner.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblk_partner, resources.GetString("lblk_partner.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblk_partner, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblk_partner.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblk_partner, ((int)(resources.GetObject("lblk_partner.IconPadding"))));
            this.lblk_partner.Name = "lblk_partner";
            this.helpProvider.SetShowHelp(this.lblk_partner, ((bool)(resources.GetObject("lblk_partner.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblk_partner, resources.GetString("lblk_partner.ToolTip"));
            this.toolTip1.SetToolTip(this.lblk_partner, resources.GetString("lblk_partner.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblk_partner, resources.GetString("lblk_partner.ToolTipTitle"));
            // 
            // editk_partner
            // 
            resources.ApplyResources(this.editk_partner, "editk_partner");
            this.editk_partner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editk_partner.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editk_partner.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editk_partner.EmptyORFull = true;
            this.errorProvider.SetError(this.editk_partner, resources.GetString("editk_partner.Error"));
            this.editk_partner.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editk_partner, resources.GetString("editk_partner.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editk_partner, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editk_partner.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editk_partner, resources.GetString("editk_partner.HelpString"));
            this.errorProvider.SetIconAlignment(this.editk_partner, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editk_partner.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editk_partner, ((int)(resources.GetObject("editk_partner.IconPadding"))));
            this.editk_partner.MaxLength = 32767;
            this.editk_partner.Multiline = false;
            this.editk_partner.Name = "editk_partner";
            this.editk_partner.PasswordChar = '\0';
            this.editk_partner.PovinnePole = false;
            this.editk_partner.ReadOnly = true;
            this.editk_partner.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editk_partner, ((bool)(resources.GetObject("editk_partner.ShowHelp"))));
            this.editk_partner.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editk_partner.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTip(this.editk_partner, resources.GetString("editk_partner.ToolTip"));
            this.toolTip1.SetToolTip(this.editk_partner, resources.GetString("editk_partner.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editk_partner, resources.GetString("editk_partner.ToolTipTitle"));
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox2.EmptyORFull = true;
            this.errorProvider.SetError(this.textBox2, resources.GetString("textBox2.Error"));
            this.textBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.textBox2, resources.GetString("textBox2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.textBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBox2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.textBox2, resources.GetString("textBox2.HelpString"));
            this.errorProvider.SetIconAlignment(this.textBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBox2, ((int)(resources.GetObject("textBox2.IconPadding"))));
            this.textBox2.MaxLength = 32767;
            this.textBox2.Multiline = false;
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '\0';
            this.textBox2.PovinnePole = false;
            this.textBox2.ReadOnly = true;
            this.textBox2.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox2, ((bool)(resources.GetObject("textBox2.ShowHelp"))));
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox2.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTip(this.textBox2, resources.GetString("textBox2.ToolTip"));
            this.toolTip1.SetToolTip(this.textBox2, resources.GetString("textBox2.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.textBox2, resources.GetString("textBox2.ToolTipTitle"));
            // 
            // ucCisPartneriKO
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnUtvar);
            this.Controls.Add(this.editjmeno);
            this.Controls.Add(this.lbltitul_pred);
            this.Controls.Add(this.lbltitul_za);
            this.Controls.Add(this.cmbtitulza);
            this.Controls.Add(this.cmbtitulpred);
            this.Controls.Add(this.lblprijmeni);
            this.Controls.Add(this.editprijmeni);
            this.Controls.Add(this.lbljmeno);
            this.Controls.Add(this.lbltelefon);
            this.Controls.Add(this.lblmobil);
            this.Controls.Add(this.lble_mail);
            this.Controls.Add(this.edite_mail);
            this.Controls.Add(this.edittelefon);
            this.Controls.Add(this.editfax);
            this.Controls.Add(this.editmobil);
            this.Controls.Add(this.lblfax);
            this.Controls.Add(this.lblkod);
            this.Controls.Add(this.lblk_partner);
            this.Controls.Add(this.editk_partner);
            this.Controls.Add(this.textBox2);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisPartneriKO";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Each BindThis call ties a control's Text to the column of dt named in the call, so every
        /// one of these columns must exist in the table passed in.
        /// </summary>
        public override void DoDatabindings(System.Data.DataTable dt)
        {
            // The code is bound to a label, so it is displayed but can't be edited. Likewise,
            // k_partner below goes to a read-only box.
            BindThis(lblkod, "Text", dt, "kod");
            BindThis(cmbtitulpred, "Text", dt, "titul_pred");
            BindThis(cmbtitulza, "Text", dt, "titul_za");
            BindThis(editprijmeni, "Text", dt, "prijmeni");
            BindThis(editjmeno, "Text", dt, "jmeno");
            BindThis(edite_mail, "Text", dt, "e_mail");
            BindThis(editfax, "Text", dt, "fax");
            BindThis(edittelefon, "Text", dt, "telefon");
            BindThis(editmobil, "Text", dt, "mobil");
            BindThis(editk_partner, "Text", dt, "k_partner");

            // The base bindings run after this panel's own fields are bound.
            base.DoDatabindings(dt);
        }

        public override void NovaVeta()
        {
            base.NovaVeta();
            // This comes after base.NovaVeta so the partner code goes into the row that the base
            // call prepared. KodPartneraDefault must be set before a new record is started, or the
            // int default of 0 is stored.
            Row0["k_partner"] = m_KodPartneraDefault;
        }

        /// <summary>
        /// These attributes hide the property from the designer, so it is never serialized into
        /// InitializeComponent and is set only at runtime.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden),
        System.ComponentModel.Browsable(false)]
        public int KodPartneraDefault
        {
            get { return m_KodPartneraDefault; }
            set { m_KodPartneraDefault = value; }
        }
    }
}
