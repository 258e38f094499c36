/*
 * Shows a fixed-size dialog with a construction's name, start date and completion date, all
 * read-only, plus one editable date picker for the closing date. The caller creates the form,
 * calls Init with the name and both dates, and shows it. On OK, the caller reads TU, which returns
 * the editable picker's value. OK and Cancel close the dialog through the DialogResult values set
 * in InitializeComponent, with Enter and Escape mapped to them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.SdileneCtrls {
    /// <summary>
    /// Formulář nastavení termínu uzavřít na objektu STAVBA
    /// </summary>
    public class frmNastaveniTU : AspeBaseForm {
        private System.Windows.Forms.Label lblStavba;
        private System.Windows.Forms.Label lblZahajeni;
        private System.Windows.Forms.Label lblDokonceni;
        private System.Windows.Forms.Label lblUzavrit;
        /// <summary>
        /// This is the only picker left editable (ReadOnly false), and its Value is what the TU
        /// property returns.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpTU;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// This field and both date pickers below are read-only; Init fills them, and this class
        /// never reads them back.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtStavbaNazev;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker tbZahajeniDatum;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker tbDokonceniDatum;
        /// <summary>
        /// Stays null because no designer component is added to it, which is why Dispose checks for
        /// null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Properties
        /// <summary>
        /// Termín uzavření
        /// </summary>
        public System.DateTime TU {
            // Read after the dialog returns OK; on Cancel the value is still whatever the picker
            // held, normally today from Init.
            get { return ((System.DateTime)(dtpTU.Value)); }
        }
        #endregion Properties

        /// <summary>
        /// Konstruktor
        /// </summary>
        public frmNastaveniTU() {
            // Creates the controls and applies layout, texts, help and tooltips from the form's
            // resources.
            InitializeComponent();
        }

        #region Windows Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Only the designer container is disposed here; child controls are released by the
            // base form.
            if ( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNastaveniTU));
            this.lblStavba = new System.Windows.Forms.Label();
            this.lblZahajeni = new System.Windows.Forms.Label();
            this.lblDokonceni = new System.Windows.Forms.Label();
            this.lblUzavrit = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tbDokonceniDatum = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tbZahajeniDatum = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.txtStavbaNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.dtpTU = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDokonceniDatum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZahajeniDatum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTU)).BeginInit();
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
            // lblStavba
            // 
            resources.ApplyResources(this.lblStavba, "lblStavba");
            this.errorProvider.SetError(this.lblStavba, resources.GetString("lblStavba.Error"));
            this.helpProvider.SetHelpKeyword(this.lblStavba, resources.GetString("lblStavba.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblStavba, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblStavba.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblStavba, resources.GetString("lblStavba.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblStavba, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblStavba.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblStavba, ((int)(resources.GetObject("lblStavba.IconPadding"))));
            this.lblStavba.Name = "lblStavba";
            this.helpProvider.SetShowHelp(this.lblStavba, ((bool)(resources.GetObject("lblStavba.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblStavba, resources.GetString("lblStavba.ToolTip"));
            this.toolTip.SetToolTipTitle(this.lblStavba, resources.GetString("lblStavba.ToolTipTitle"));
            // 
            // lblZahajeni
            // 
            resources.ApplyResources(this.lblZahajeni, "lblZahajeni");
            this.errorProvider.SetError(this.lblZahajeni, resources.GetString("lblZahajeni.Error"));
            this.helpProvider.SetHelpKeyword(this.lblZahajeni, resources.GetString("lblZahajeni.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblZahajeni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblZahajeni.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblZahajeni, resources.GetString("lblZahajeni.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblZahajeni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblZahajeni.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblZahajeni, ((int)(resources.GetObject("lblZahajeni.IconPadding"))));
            this.lblZahajeni.Name = "lblZahajeni";
            this.helpProvider.SetShowHelp(this.lblZahajeni, ((bool)(resources.GetObject("lblZahajeni.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblZahajeni, resources.GetString("lblZahajeni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.lblZahajeni, resources.GetString("lblZahajeni.ToolTipTitle"));
            // 
            // lblDokonceni
            // 
            resources.ApplyResources(this.lblDokonceni, "lblDokonceni");
            this.errorProvider.SetError(this.lblDokonceni, resources.GetString("lblDokonceni.Error"));
            this.helpProvider.SetHelpKeyword(this.lblDokonceni, resources.GetString("lblDokonceni.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblDokonceni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblDokonceni.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblDokonceni, resources.GetString("lblDokonceni.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblDokonceni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDokonceni.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblDokonceni, ((int)(resources.GetObject("lblDokonceni.IconPadding"))));
            this.lblDokonceni.Name = "lblDokonceni";
            this.helpProvider.SetShowHelp(this.lblDokonceni, ((bool)(resources.GetObject("lblDokonceni.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblDokonceni, resources.GetString("lblDokonceni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.lblDokonceni, resources.GetString("lblDokonceni.ToolTipTitle"));
            // 
            // lblUzavrit
            // 
            resources.ApplyResources(this.lblUzavrit, "lblUzavrit");
            this.errorProvider.SetError(this.lblUzavrit, resources.GetString("lblUzavrit.Error"));
            this.helpProvider.SetHelpKeyword(this.lblUzavrit, resources.GetString("lblUzavrit.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblUzavrit, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblUzavrit.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblUzavrit, resources.GetString("lblUzavrit.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblUzavrit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblUzavrit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblUzavrit, ((int)(resources.GetObject("lblUzavrit.IconPadding"))));
            this.lblUzavrit.Name = "lblUzavrit";
            this.helpProvider.SetShowHelp(this.lblUzavrit, ((bool)(resources.GetObject("lblUzavrit.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblUzavrit, resources.GetString("lblUzavrit.ToolTip"));
            this.toolTip.SetToolTipTitle(this.lblUzavrit, resources.GetString("lblUzavrit.ToolTipTitle"));
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
            this.helpProvider.SetHelpKeyword(this.btnCancel, resources.GetString("btnCancel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnCancel.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnCancel, resources.GetString("btnCancel.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnCancel, resources.GetString("btnCancel.ToolTipTitle"));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.errorProvider.SetError(this.btnOK, resources.GetString("btnOK.Error"));
            this.helpProvider.SetHelpKeyword(this.btnOK, resources.GetString("btnOK.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnOK.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnOK, resources.GetString("btnOK.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            // 
            // tbDokonceniDatum
            // 
            resources.ApplyResources(this.tbDokonceniDatum, "tbDokonceniDatum");
            this.tbDokonceniDatum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDokonceniDatum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDokonceniDatum.Checked = true;
            this.tbDokonceniDatum.CustomFormat = null;
            this.errorProvider.SetError(this.tbDokonceniDatum, resources.GetString("tbDokonceniDatum.Error"));
            this.helpProvider.SetHelpKeyword(this.tbDokonceniDatum, resources.GetString("tbDokonceniDatum.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbDokonceniDatum, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbDokonceniDatum.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbDokonceniDatum, resources.GetString("tbDokonceniDatum.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbDokonceniDatum, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbDokonceniDatum.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbDokonceniDatum, ((int)(resources.GetObject("tbDokonceniDatum.IconPadding"))));
            this.tbDokonceniDatum.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.tbDokonceniDatum.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.tbDokonceniDatum.Name = "tbDokonceniDatum";
            this.tbDokonceniDatum.NullValue = " ";
            this.tbDokonceniDatum.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.tbDokonceniDatum, ((bool)(resources.GetObject("tbDokonceniDatum.ShowHelp"))));
            this.toolTip.SetToolTip(this.tbDokonceniDatum, resources.GetString("tbDokonceniDatum.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tbDokonceniDatum, resources.GetString("tbDokonceniDatum.ToolTipTitle"));
            this.tbDokonceniDatum.Value = new System.DateTime(2015, 1, 19, 14, 41, 26, 261);
            // 
            // tbZahajeniDatum
            // 
            resources.ApplyResources(this.tbZahajeniDatum, "tbZahajeniDatum");
            this.tbZahajeniDatum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZahajeniDatum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZahajeniDatum.Checked = true;
            this.tbZahajeniDatum.CustomFormat = null;
            this.errorProvider.SetError(this.tbZahajeniDatum, resources.GetString("tbZahajeniDatum.Error"));
            this.helpProvider.SetHelpKeyword(this.tbZahajeniDatum, resources.GetString("tbZahajeniDatum.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbZahajeniDatum, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbZahajeniDatum.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbZahajeniDatum, resources.GetString("tbZahajeniDatum.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbZahajeniDatum, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbZahajeniDatum.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbZahajeniDatum, ((int)(resources.GetObject("tbZahajeniDatum.IconPadding"))));
            this.tbZahajeniDatum.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.tbZahajeniDatum.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.tbZahajeniDatum.Name = "tbZahajeniDatum";
            this.tbZahajeniDatum.NullValue = " ";
            this.tbZahajeniDatum.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.tbZahajeniDatum, ((bool)(resources.GetObject("tbZahajeniDatum.ShowHelp"))));
            this.toolTip.SetToolTip(this.tbZahajeniDatum, resources.GetString("tbZahajeniDatum.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tbZahajeniDatum, resources.GetString("tbZahajeniDatum.ToolTipTitle"));
            this.tbZahajeniDatum.Value = new System.DateTime(2015, 1, 19, 14, 41, 26, 253);
            // 
            // txtStavbaNazev
            // 
            resources.ApplyResources(this.txtStavbaNazev, "txtStavbaNazev");
            this.txtStavbaNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtStavbaNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtStavbaNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtStavbaNazev.EmptyORFull = true;
            this.errorProvider.SetError(this.txtStavbaNazev, resources.GetString("txtStavbaNazev.Error"));
            this.txtStavbaNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.txtStavbaNazev, resources.GetString("txtStavbaNazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.txtStavbaNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtStavbaNazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.txtStavbaNazev, resources.GetString("txtStavbaNazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.txtStavbaNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtStavbaNazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtStavbaNazev, ((int)(resources.GetObject("txtStavbaNazev.IconPadding"))));
            this.txtStavbaNazev.MaxLength = 32767;
            this.txtStavbaNazev.Multiline = false;
            this.txtStavbaNazev.Name = "txtStavbaNazev";
            this.txtStavbaNazev.PasswordChar = '\0';
            this.txtStavbaNazev.ReadOnly = true;
            this.txtStavbaNazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtStavbaNazev, ((bool)(resources.GetObject("txtStavbaNazev.ShowHelp"))));
            this.txtStavbaNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtStavbaNazev.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTip(this.txtStavbaNazev, resources.GetString("txtStavbaNazev.ToolTip"));
            this.toolTip.SetToolTipTitle(this.txtStavbaNazev, resources.GetString("txtStavbaNazev.ToolTipTitle"));
            // 
            // dtpTU
            // 
            resources.ApplyResources(this.dtpTU, "dtpTU");
            this.dtpTU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpTU.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpTU.Checked = true;
            this.dtpTU.CustomFormat = null;
            this.errorProvider.SetError(this.dtpTU, resources.GetString("dtpTU.Error"));
            this.helpProvider.SetHelpKeyword(this.dtpTU, resources.GetString("dtpTU.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dtpTU, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dtpTU.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dtpTU, resources.GetString("dtpTU.HelpString"));
            this.errorProvider.SetIconAlignment(this.dtpTU, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dtpTU.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dtpTU, ((int)(resources.GetObject("dtpTU.IconPadding"))));
            this.dtpTU.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpTU.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpTU.Name = "dtpTU";
            this.dtpTU.NullValue = " ";
            this.dtpTU.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpTU, ((bool)(resources.GetObject("dtpTU.ShowHelp"))));
            this.toolTip.SetToolTip(this.dtpTU, resources.GetString("dtpTU.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dtpTU, resources.GetString("dtpTU.ToolTipTitle"));
            this.dtpTU.Value = new System.DateTime(2015, 1, 19, 14, 28, 51, 39);
            // 
            // frmNastaveniTU
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tbDokonceniDatum);
            this.Controls.Add(this.tbZahajeniDatum);
            this.Controls.Add(this.txtStavbaNazev);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dtpTU);
            this.Controls.Add(this.lblUzavrit);
            this.Controls.Add(this.lblDokonceni);
            this.Controls.Add(this.lblZahajeni);
            this.Controls.Add(this.lblStavba);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNastaveniTU";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDokonceniDatum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZahajeniDatum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTU)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Designer

        /// <summary>
        /// Inicializace formuláře daty z objektu Stavba
        /// </summary>
        /// <param name="stavba">Kód stavby</param>
        /// <param name="dtZahajeni">Datum zahájení</param>
        /// <param name="dtDokonceni">Datum dokončení</param>
        public void Init(string stavba, DateTime dtZahajeni, DateTime dtDokonceni) {
            // Init must run after construction and before the dialog is shown: the designer seeds
            // all three pickers with fixed design-time timestamps, which would otherwise appear as
            // real data.
            txtStavbaNazev.Text = stavba;
            // The designer limits these pickers to 1753-01-01 through 9998-12-31, so a value such
            // as DateTime.MinValue falls outside their range.
            tbZahajeniDatum.Value = dtZahajeni;
            tbDokonceniDatum.Value = dtDokonceni;
            // The closing date defaults to today's midnight; nothing here checks it against the
            // start or completion date, so the caller must validate it.
            dtpTU.Value = DateTime.Today;
        }
    }
}
