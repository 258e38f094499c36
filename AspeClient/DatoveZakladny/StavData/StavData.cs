/*
 * Two modal dialogs for StavData: one picks how to update, the other how to set up the database.
 * In StavDataVyberAktualizace the radio handlers enable or disable the path box, the export
 * checkbox and OK. The three-dot button fills the path from a zip picked in a file dialog. bAno
 * and bNe close it with Yes or No, and the caller then reads Online, Path and VytvorOffFile.
 * ZalozeniDzStavdata is built with a mark and name, then configured through PouzeVytvorit and
 * NastavParovDZ. After OK, newDz tells the caller which choice was confirmed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Data.SqlClient;
using AspeClient.Tools;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using AspeClient.modulCiselniky;



namespace AspeClient.DatoveZakladny.StavData
{
    /// <summary>
    /// Vyber zpusobu aktualizace stavdata
    /// </summary>
    public class StavDataVyberAktualizace : Tools.AspeBaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lPopis;
        private System.Windows.Forms.Label lCesla;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbOffline;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbOnline;
        private System.Windows.Forms.Button bNe;
        private System.Windows.Forms.Button bAno;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZpusobAktualizace;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbVytvorOffSoubor;
        /// <summary>
        /// Its text box holds the offline zip path, typed by the user or filled by the three-dot
        /// handler; Path reads that text directly.
        /// </summary>
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookFile;

        /// <summary>
        /// The designer checks rbOnline, so this is true until the user picks offline.
        /// </summary>
        public bool Online { get { return rbOnline.Checked; } }

        /// <summary>
        /// This is the raw text of the path box and may be empty. It only matters when Online is
        /// false.
        /// </summary>
        public string Path { get { return ucAutoLookFile.likeTextBox.Text; } }

        /// <summary>
        /// This reads the checkbox as it stands when the caller asks, so it reflects the last
        /// toggle before the dialog closed.
        /// </summary>
        public bool VytvorOffFile { get { return chbVytvorOffSoubor.Checked; } }

        /// <summary>
        /// InitializeComponent must run first because it creates every control the following lines
        /// touch; the resource strings then replace the designer texts.
        /// </summary>
        public StavDataVyberAktualizace()
        {
            InitializeComponent();

            chbVytvorOffSoubor.Checked = false;
            // The export option is shown only in support mode and always starts unchecked.
            chbVytvorOffSoubor.Visible = SdileneObjekty.ModulASPESpravce.podpora;

            this.Text = StringResource.GetString("strFrmAktualizaceStavData");
            lPopis.Text = StringResource.GetString("strAktualizovatDatZakl");
            lCesla.Text = StringResource.GetString("strLCestaASD");
            asPanelZpusobAktualizace.Text = StringResource.GetString("strGBZpusAktualizace");
            rbOnline.Text = StringResource.GetString("strRBOnline");
            rbOffline.Text = StringResource.GetString("strRBOffline");
            bAno.Text = StringResource.GetString("strBtnAnoASD");
            bNe.Text = StringResource.GetString("strBtnNeASD");
        }

        /// <summary>
        /// This runs on uncheck as well as check; only the sibling reset depends on Checked, and
        /// the enable settings below are applied either way.
        /// </summary>
        private void rbOnline_CheckedChanged(object sender, EventArgs e)
        {
            // Setting rbOffline.Checked to false raises rbOffline_CheckedChanged only when
            // rbOffline was actually checked.
            if (rbOnline.Checked) { rbOffline.Checked = false; }
            // Online needs no file, so OK is enabled whatever the path box holds.
            lCesla.Enabled = false;
            ucAutoLookFile.Enabled = false;
            bAno.Enabled = true;
            chbVytvorOffSoubor.Enabled = true;
        }

        /// <summary>
        /// Like the online handler, this runs on uncheck too, and it enables the path controls
        /// regardless of Checked.
        /// </summary>
        private void rbOffline_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOffline.Checked) { rbOnline.Checked = false; }
            lCesla.Enabled = true;
            ucAutoLookFile.Enabled = true;
            // Export is offered only with the online update. Clearing it here means VytvorOffFile
            // is never true for an offline run.
            chbVytvorOffSoubor.Checked = false;
            chbVytvorOffSoubor.Enabled = false;
            // Offline needs a path. Only emptiness is checked, not whether the file exists.
            if (ucAutoLookFile.likeTextBox.Text != "") { bAno.Enabled = true; }
            else { bAno.Enabled = false; }
        }

        /// <summary>
        /// It is wired to ucAutoLookFile.OnThreeDotButtonClick in InitializeComponent, despite its
        /// name.
        /// </summary>
        private void ucAutoLookSR_Dodavatel_OnThreeDotButtonClick(object sender)
        {
            OpenFileDialog ofdAdr = new OpenFileDialog();
            ofdAdr.Title = StringResource.GetString("strOFDVyberZeSouboruASD");
            // The filter shows only .zip files, though a path typed by hand is not checked against
            // it.
            ofdAdr.Filter = "StavData (*.zip)|*.zip";
            if (ofdAdr.ShowDialog() == DialogResult.OK)
            {
                // A confirmed pick overwrites any path already typed into the box.
                ucAutoLookFile.likeTextBox.Text = ofdAdr.FileName;
                // This is reached only when the user confirms a file, so OK never gets enabled by
                // a cancelled pick.
                bAno.Enabled = true;
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form is disposed whether or not disposing is true, after the component
            // container is released.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StavDataVyberAktualizace));
            this.lPopis = new System.Windows.Forms.Label();
            this.asPanelZpusobAktualizace = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.ucAutoLookFile = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.lCesla = new System.Windows.Forms.Label();
            this.rbOffline = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbOnline = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.bNe = new System.Windows.Forms.Button();
            this.bAno = new System.Windows.Forms.Button();
            this.chbVytvorOffSoubor = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelZpusobAktualizace.SuspendLayout();
            this.SuspendLayout();
            // 
            // lPopis
            // 
            resources.ApplyResources(this.lPopis, "lPopis");
            this.lPopis.Name = "lPopis";
            this.toolTip.SetToolTipTitle(this.lPopis, resources.GetString("lPopis.ToolTipTitle"));
            // 
            // asPanelZpusobAktualizace
            // 
            resources.ApplyResources(this.asPanelZpusobAktualizace, "asPanelZpusobAktualizace");
            this.asPanelZpusobAktualizace.BackColor = System.Drawing.Color.White;
            this.asPanelZpusobAktualizace.Controls.Add(this.ucAutoLookFile);
            this.asPanelZpusobAktualizace.Controls.Add(this.lCesla);
            this.asPanelZpusobAktualizace.Controls.Add(this.rbOffline);
            this.asPanelZpusobAktualizace.Controls.Add(this.rbOnline);
            this.asPanelZpusobAktualizace.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelZpusobAktualizace.HeaderHeight = 24;
            this.asPanelZpusobAktualizace.HomeLocation = new System.Drawing.Point(12, 44);
            this.asPanelZpusobAktualizace.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZpusobAktualizace.Name = "asPanelZpusobAktualizace";
            this.toolTip.SetToolTipTitle(this.asPanelZpusobAktualizace, resources.GetString("asPanelZpusobAktualizace.ToolTipTitle"));
            // 
            // ucAutoLookFile
            // 
            this.ucAutoLookFile.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookFile.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookFile.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookFile, "ucAutoLookFile");
            this.ucAutoLookFile.Name = "ucAutoLookFile";
            this.ucAutoLookFile.ReadOnly = false;
            this.ucAutoLookFile.SecondTextBoxVisible = true;
            this.ucAutoLookFile.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookFile, ((bool)(resources.GetObject("ucAutoLookFile.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookFile, resources.GetString("ucAutoLookFile.ToolTipTitle"));
            this.ucAutoLookFile.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Utvary;
            this.ucAutoLookFile.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSR_Dodavatel_OnThreeDotButtonClick);
            // 
            // lCesla
            // 
            resources.ApplyResources(this.lCesla, "lCesla");
            this.lCesla.Name = "lCesla";
            this.toolTip.SetToolTipTitle(this.lCesla, resources.GetString("lCesla.ToolTipTitle"));
            // 
            // rbOffline
            // 
            resources.ApplyResources(this.rbOffline, "rbOffline");
            this.rbOffline.Name = "rbOffline";
            this.toolTip.SetToolTipTitle(this.rbOffline, resources.GetString("rbOffline.ToolTipTitle"));
            this.rbOffline.UseVisualStyleBackColor = true;
            this.rbOffline.CheckedChanged += new System.EventHandler(this.rbOffline_CheckedChanged);
            // 
            // rbOnline
            // 
            resources.ApplyResources(this.rbOnline, "rbOnline");
            this.rbOnline.Checked = true;
            this.rbOnline.Name = "rbOnline";
            this.rbOnline.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbOnline, resources.GetString("rbOnline.ToolTipTitle"));
            this.rbOnline.UseVisualStyleBackColor = true;
            this.rbOnline.CheckedChanged += new System.EventHandler(this.rbOnline_CheckedChanged);
            // 
            // bNe
            // 
            resources.ApplyResources(this.bNe, "bNe");
            this.bNe.DialogResult = System.Windows.Forms.DialogResult.No;
            this.bNe.Name = "bNe";
            this.toolTip.SetToolTipTitle(this.bNe, resources.GetString("bNe.ToolTipTitle"));
            this.bNe.UseVisualStyleBackColor = true;
            // 
            // bAno
            // 
            resources.ApplyResources(this.bAno, "bAno");
            this.bAno.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.bAno.Name = "bAno";
            this.toolTip.SetToolTipTitle(this.bAno, resources.GetString("bAno.ToolTipTitle"));
            this.bAno.UseVisualStyleBackColor = true;
            // 
            // chbVytvorOffSoubor
            // 
            resources.ApplyResources(this.chbVytvorOffSoubor, "chbVytvorOffSoubor");
            this.chbVytvorOffSoubor.Name = "chbVytvorOffSoubor";
            this.toolTip.SetToolTipTitle(this.chbVytvorOffSoubor, resources.GetString("chbVytvorOffSoubor.ToolTipTitle"));
            this.chbVytvorOffSoubor.UseVisualStyleBackColor = true;
            // 
            // StavDataVyberAktualizace
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chbVytvorOffSoubor);
            this.Controls.Add(this.bAno);
            this.Controls.Add(this.bNe);
            this.Controls.Add(this.asPanelZpusobAktualizace);
            this.Controls.Add(this.lPopis);
            this.Name = "StavDataVyberAktualizace";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelZpusobAktualizace.ResumeLayout(false);
            this.asPanelZpusobAktualizace.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

    /// <summary>
    /// Asks whether to create the StavData database anew or to reset the paired one.
    /// </summary>
    public class ZalozeniDzStavdata : AspeClient.Tools.AspeBaseForm
    {
        private System.ComponentModel.IContainer components;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelDZZal;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbNew;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbParov;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNew;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbParov;
        private System.Windows.Forms.Button btStorno;
        private System.Windows.Forms.Button btOK;

        /// <summary>
        /// This backing field is read only by the PouzeVytvorit getter; the setter is what applies
        /// the mode to the controls.
        /// </summary>
        private bool _PouzeVytorit;
        /// <summary>
        /// The setter rebuilds tbNew from the current znacka and nazev, so set it after
        /// construction. True locks the dialog to creating a new database. False preselects
        /// pairing. newDz is assigned directly because setting Checked to a value it already has
        /// raises no event.
        /// </summary>
        public bool PouzeVytvorit
        {
            get { return _PouzeVytorit; }
            set
            {
                _PouzeVytorit = value;
                // With the defaults this gives "StavData - Materiály výrobců"; after construction
                // it uses the constructor's mark and name.
                tbNew.Text = znacka + " - " + nazev;
                if (_PouzeVytorit)
                {
                    newDz = true;
                    rbNew.Checked = true;
                    // Only pairing is disabled, so rbNew stays the sole selectable choice.
                    rbParov.Enabled = false;
                }
                else
                {
                    // newDz is set before rbParov is checked, so it is false even if checking
                    // rbParov raises no event on rbNew.
                    newDz = false;
                    rbParov.Enabled = true;
                    rbParov.Checked = true;
                }
            }
        }

        /// <summary>
        /// This only sets the text shown in the read-only pairing box.
        /// </summary>
        public void NastavParovDZ(string str)
        {
            tbParov.Text = str;
        }

        /// <summary>
        /// Only PouzeVytvorit and rbNew_CheckedChanged set this. The designer checks rbNew before
        /// the handler is attached, so that initial check leaves it false.
        /// </summary>
        public bool newDz;
        /// <summary>
        /// These defaults survive only in the designer; at run time the constructor overwrites
        /// both.
        /// </summary>
        public string znacka = "StavData";
        public string nazev = "Materiály výrobců";
        /// <summary>
        /// Outside the designer, the passed mark and name replace the defaults shown in the
        /// designer preview.
        /// </summary>
        public ZalozeniDzStavdata(string zn, string naz)
        {
            InitializeComponent();
            // At design time the defaults are kept so the preview shows sample text instead of the
            // passed arguments.
            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                znacka = zn;
                nazev = naz;
                // PouzeVytvorit rebuilds this same text, so setting that property later keeps it
                // consistent.
                tbNew.Text = znacka + " - " + nazev;
            }
        }

        /// <summary>
        /// btOK has no DialogResult in the designer, so the dialog closes only when this handler
        /// assigns one. As AcceptButton, Enter also lands here.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            // Resetting an already paired database needs a Yes in the confirmation box. Answering
            // No leaves DialogResult unset, so the dialog stays open.
            if (!newDz)
            {
                // The reset prompt is YesNo, and only Yes sets OK; any other answer leaves the
                // dialog open.
                if (MessageBox.Show(StringResource.GetString("strStavDataReset"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                // Creating a new database closes the dialog without asking.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// btStorno already carries DialogResult.Cancel and is the CancelButton, so Escape and this
        /// click both end with Cancel.
        /// </summary>
        private void btStorno_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Wired after the designer checks rbNew, this handler is what keeps newDz in step with
        /// later clicks or with PouzeVytvorit changing the selection.
        /// </summary>
        private void rbNew_CheckedChanged(object sender, EventArgs e)
        {
            // This runs on both check and uncheck, so it copies the current state.
            newDz = rbNew.Checked;
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed component container is released here; controls are disposed by the
            // base form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form is disposed last, whether or not disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZalozeniDzStavdata));
            this.asPanelDZZal = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.tbParov = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbNew = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.rbParov = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNew = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.btStorno = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelDZZal.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelDZZal
            // 
            this.asPanelDZZal.BackColor = System.Drawing.Color.White;
            this.asPanelDZZal.Controls.Add(this.tbParov);
            this.asPanelDZZal.Controls.Add(this.tbNew);
            this.asPanelDZZal.Controls.Add(this.rbParov);
            this.asPanelDZZal.Controls.Add(this.rbNew);
            this.asPanelDZZal.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelDZZal.HeaderHeight = 24;
            resources.ApplyResources(this.asPanelDZZal, "asPanelDZZal");
            this.asPanelDZZal.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelDZZal.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelDZZal.Name = "asPanelDZZal";
            this.toolTip.SetToolTipTitle(this.asPanelDZZal, resources.GetString("asPanelDZZal.ToolTipTitle"));
            // 
            // tbParov
            // 
            this.tbParov.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbParov.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbParov.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbParov.EmptyORFull = true;
            resources.ApplyResources(this.tbParov, "tbParov");
            this.tbParov.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbParov.MaxLength = 32767;
            this.tbParov.Multiline = false;
            this.tbParov.Name = "tbParov";
            this.tbParov.PasswordChar = '\0';
            this.tbParov.ReadOnly = true;
            this.tbParov.SelectionStart = 0;
            this.tbParov.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbParov.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbParov, resources.GetString("tbParov.ToolTipTitle"));
            // 
            // tbNew
            // 
            this.tbNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNew.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNew.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbNew.EmptyORFull = true;
            resources.ApplyResources(this.tbNew, "tbNew");
            this.tbNew.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbNew.MaxLength = 32767;
            this.tbNew.Multiline = false;
            this.tbNew.Name = "tbNew";
            this.tbNew.PasswordChar = '\0';
            this.tbNew.ReadOnly = true;
            this.tbNew.SelectionStart = 0;
            this.tbNew.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbNew.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbNew, resources.GetString("tbNew.ToolTipTitle"));
            // 
            // rbParov
            // 
            resources.ApplyResources(this.rbParov, "rbParov");
            this.rbParov.Name = "rbParov";
            this.toolTip.SetToolTipTitle(this.rbParov, resources.GetString("rbParov.ToolTipTitle"));
            this.rbParov.UseVisualStyleBackColor = true;
            // 
            // rbNew
            // 
            resources.ApplyResources(this.rbNew, "rbNew");
            this.rbNew.Checked = true;
            this.rbNew.Name = "rbNew";
            this.rbNew.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbNew, resources.GetString("rbNew.ToolTipTitle"));
            this.rbNew.UseVisualStyleBackColor = true;
            this.rbNew.CheckedChanged += new System.EventHandler(this.rbNew_CheckedChanged);
            // 
            // btStorno
            // 
            this.btStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btStorno, "btStorno");
            this.btStorno.Name = "btStorno";
            this.toolTip.SetToolTipTitle(this.btStorno, resources.GetString("btStorno.ToolTipTitle"));
            this.btStorno.UseVisualStyleBackColor = true;
            this.btStorno.Click += new System.EventHandler(this.btStorno_Click);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.toolTip.SetToolTipTitle(this.btOK, resources.GetString("btOK.ToolTipTitle"));
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // ZalozeniDzStavdata
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btStorno;
            this.Controls.Add(this.asPanelDZZal);
            this.Controls.Add(this.btStorno);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZalozeniDzStavdata";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelDZZal.ResumeLayout(false);
            this.asPanelDZZal.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
