/*
 * Lets the user apply one margin or discount value to a list supplied by the caller, passing the
 * typed text unparsed to a data module. For a discount, a lookup dialog can fill both a code and
 * the discount text. rabatZKodu keeps that filled text, so a later hand edit is detected and the
 * code is dropped. The module comes through ModulDZ when OK is clicked. Cancel closes the dialog
 * without calling it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using System.Data;
using C1.Win.C1TrueDBGrid;
using AspeClient.modulCiselniky;
using AspeServer.Interface;
using System.Drawing.Drawing2D;
using AspeClient.modulCiselniky.pgs;
using System.Drawing;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Dialog for a bulk margin or a bulk discount; the constructor flag fixes which one for the
    /// dialog's whole lifetime.
    /// </summary>
    public class fMarzeRabat : AspeBaseForm
    {
        private bool marze;
        /// <summary>
        /// Handed unchanged to the module call on OK; this form neither reads nor changes it.
        /// </summary>
        private ArrayList seznam;
        private ImodulDatoveZakladny modulDZ;
        /// <summary>
        /// Text that the last lookup pick wrote into txtRabat; it stays null until a pick happens.
        /// </summary>
        private string rabatZKodu;

        private System.ComponentModel.IContainer components;
        private Panel gbRabat;
        private Label label18;
        private AspeTextBox txtRabat;
        private Label label19;
        private Panel gbMarze;
        private AspeTextBox txtMarze;
        private Label label17;
        private Button btnOK;
        private Button btnStorno;
        private ucAutoLookUpTextBox uctbMJ;

        private ImodulDatoveZakladny ModulDZ
        {
            get
            {
                // When the constructor was given null, this falls back to the shared module on
                // first use.
                if (modulDZ == null) modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
                return modulDZ;
            }
            set
            {
                modulDZ = value;
            }
        }

        public fMarzeRabat(bool marze, ArrayList seznam, ImodulDatoveZakladny modulDZ)
        {
            InitializeComponent();
            this.marze = marze;
            this.seznam = seznam;
            this.modulDZ = modulDZ;
            // Only one panel is shown, so only the matching text box is read in btnOK_Click.
            gbMarze.Visible = marze;
            gbRabat.Visible = !marze;
            if (marze)
                this.Text = AspeClient.StringResource.GetString("strHromMarze");
            else
                this.Text = AspeClient.StringResource.GetString("strHromRabat");
        }

        /// <summary>
        /// Typing a discount by hand drops the picked code, so the code sent on OK cannot disagree
        /// with the typed value.
        /// </summary>
        private void txtRabat_Validated(object sender, EventArgs e)
        {
            // For example, if a pick wrote "5" and the user left it, the code survives; any other
            // text clears the code.
            if (txtRabat.Text == rabatZKodu) return;
            uctbMJ.likeTextBox.Text = string.Empty;
            uctbMJ.likeTextBox.Tag = null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The raw text is passed on unparsed. For a discount the code is null unless one was
            // picked and not cleared since. DialogResult is set only after the call returns, so an
            // exception leaves the dialog open.
            if (marze) ModulDZ.HromadnaZmenaMarze(seznam, txtMarze.Text);
            else ModulDZ.HromadnaZmenaRabat(seznam, uctbMJ.likeTextBox.Tag, txtRabat.Text);
            // btnOK has no DialogResult of its own, so this line is the only way the dialog closes
            // with OK.
            base.DialogResult = DialogResult.OK;
        }

        private void uctbMJ_OnThreeDotButtonClick(object sender)
        {
            frmCisMarzeRabat frm = new frmCisMarzeRabat();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                uctbMJ.likeTextBox.Text = frm.pgsCisMarzeRabat1.Popis; ;
                // The code is kept in Tag; the displayed description is not used on OK.
                uctbMJ.likeTextBox.Tag = frm.pgsCisMarzeRabat1.KodVety;
                // The picked discount overwrites any typed value, and the same text goes into
                // rabatZKodu for the Validated check.
                txtRabat.Text = frm.pgsCisMarzeRabat1.Rabat.ToString();
                rabatZKodu = txtRabat.Text;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: texts and layout come from resources. btnStorno's DialogResult, with
        /// CancelButton, lets Esc close the dialog with no module call.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMarzeRabat));
            this.gbRabat = new Panel();
            this.uctbMJ = new ucAutoLookUpTextBox();
            this.label18 = new Label();
            this.txtRabat = new AspeTextBox();
            this.label19 = new Label();
            this.gbMarze = new Panel();
            this.txtMarze = new AspeTextBox();
            this.label17 = new Label();
            this.btnOK = new Button();
            this.btnStorno = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.gbRabat.SuspendLayout();
            this.gbMarze.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRabat
            // 
            this.gbRabat.Controls.Add(this.uctbMJ);
            this.gbRabat.Controls.Add(this.label18);
            this.gbRabat.Controls.Add(this.txtRabat);
            this.gbRabat.Controls.Add(this.label19);
            resources.ApplyResources(this.gbRabat, "gbRabat");
            this.gbRabat.Name = "gbRabat";
            this.toolTip.SetToolTipTitle(this.gbRabat, resources.GetString("gbRabat.ToolTipTitle"));
            // 
            // uctbMJ
            // 
            this.uctbMJ.BorderColor = Color.FromArgb(204, 204, 204);
            this.uctbMJ.ExpressionFilter = null;
            this.uctbMJ.FirstBoxWidth = 0;
            resources.ApplyResources(this.uctbMJ, "uctbMJ");
            this.uctbMJ.Name = "uctbMJ";
            this.uctbMJ.ReadOnly = false;
            this.uctbMJ.SecondTextBoxVisible = true;
            this.uctbMJ.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uctbMJ, (bool)resources.GetObject("uctbMJ.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.uctbMJ, resources.GetString("uctbMJ.ToolTipTitle"));
            this.uctbMJ.typCiselniku = TypCiselnika.MarzeRabat;
            this.uctbMJ.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.uctbMJ_OnThreeDotButtonClick);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this.helpProvider.SetShowHelp(this.label18, (bool)resources.GetObject("label18.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
            // 
            // txtRabat
            // 
            this.txtRabat.BackColor = Color.FromArgb(204, 204, 204);
            this.txtRabat.BorderColor = Color.FromArgb(204, 204, 204);
            this.txtRabat.CharacterCasing = CharacterCasing.Normal;
            this.txtRabat.EmptyORFull = true;
            resources.ApplyResources(this.txtRabat, "txtRabat");
            this.txtRabat.ForeColor = SystemColors.WindowText;
            this.txtRabat.MaxLength = 32767;
            this.txtRabat.Multiline = false;
            this.txtRabat.Name = "txtRabat";
            this.txtRabat.PasswordChar = '\0';
            this.txtRabat.ReadOnly = false;
            this.txtRabat.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtRabat, (bool)resources.GetObject("txtRabat.ShowHelp"));
            this.txtRabat.TextAlign = HorizontalAlignment.Right;
            this.txtRabat.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtRabat, resources.GetString("txtRabat.ToolTipTitle"));
            this.txtRabat.Validated += new EventHandler(this.txtRabat_Validated);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this.helpProvider.SetShowHelp(this.label19, (bool)resources.GetObject("label19.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.label19, resources.GetString("label19.ToolTipTitle"));
            // 
            // gbMarze
            // 
            this.gbMarze.Controls.Add(this.txtMarze);
            this.gbMarze.Controls.Add(this.label17);
            resources.ApplyResources(this.gbMarze, "gbMarze");
            this.gbMarze.Name = "gbMarze";
            this.helpProvider.SetShowHelp(this.gbMarze, (bool)resources.GetObject("gbMarze.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.gbMarze, resources.GetString("gbMarze.ToolTipTitle"));
            // 
            // txtMarze
            // 
            this.txtMarze.BackColor = Color.FromArgb(204, 204, 204);
            this.txtMarze.BorderColor = Color.FromArgb(204, 204, 204);
            this.txtMarze.CharacterCasing = CharacterCasing.Normal;
            this.txtMarze.EmptyORFull = true;
            resources.ApplyResources(this.txtMarze, "txtMarze");
            this.txtMarze.ForeColor = SystemColors.WindowText;
            this.txtMarze.MaxLength = 32767;
            this.txtMarze.Multiline = false;
            this.txtMarze.Name = "txtMarze";
            this.txtMarze.PasswordChar = '\0';
            this.txtMarze.ReadOnly = false;
            this.txtMarze.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtMarze, (bool)resources.GetObject("txtMarze.ShowHelp"));
            this.txtMarze.TextAlign = HorizontalAlignment.Right;
            this.txtMarze.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtMarze, resources.GetString("txtMarze.ToolTipTitle"));
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, (bool)resources.GetObject("label17.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnStorno
            // 
            this.btnStorno.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.Name = "btnStorno";
            this.toolTip.SetToolTipTitle(this.btnStorno, resources.GetString("btnStorno.ToolTipTitle"));
            this.btnStorno.UseVisualStyleBackColor = true;
            // 
            // fMarzeRabat
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnStorno;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnStorno);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbMarze);
            this.Controls.Add(this.gbRabat);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "fMarzeRabat";
            this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.gbRabat.ResumeLayout(false);
            this.gbMarze.ResumeLayout(false);
            this.gbMarze.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
