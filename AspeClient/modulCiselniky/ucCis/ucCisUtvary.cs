/*
 * Edits one unit record held in the first row of a DataTable. DoDatabindings ties the editors to
 * that row's columns, and the handlers reach the same row as Row0 or as
 * m_VetaDS.Tables[0].Rows[0]. The account code in k_def_bank_ucet is shown as an account number
 * plus a bank name and bank code, found by two lookups through modulCiselnik. The account picker,
 * the Delete and Backspace keys and the KodBanky setter all change that code and then refresh the
 * same fields. Notes and the delivery address are edited in modal dialogs that write straight into
 * the row. Leaving the company ID field can download company data from a register on a worker
 * thread while a modal progress window polls th_end, with chyba, ico and dsXML carrying state
 * between the threads.
 */
#region

using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AspeClient.modulCiselniky.Utvary.VELNEVIO;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeServer.Interface;

#endregion

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// The handlers below that write through m_VetaDS use only the first row of its first table, so
    /// the control edits a single record at a time.
    /// </summary>
    public class ucCisUtvary : ucCisBase
    {
        private AspeTextBox editpsc;

        private Label lbldic;

        private AspeTextBox2 editNazev;

        private AspeTextBox edittelefon;

        private Label lblmesto;

        private AspeTextBox editico;

        private AspeTextBox editfax;

        private Label lblulice;

        private AspeTextBox editdic;

        private AspeTextBox editemail;

        private Label lbltelefon;

        private Label lblpsc;

        private AspeTextBox editulice;

        private Label lblfax;

        private Label lblznacka;

        private Label lblemail;

        private Label lblnazev;

        private Label lblico;

        private AspeTextBox editmesto;

        private AspeTextBox editZnacka;

        private Button btnPoznamka;


        private Label lblk_zastupce;

        private Label lblk_def_bank_ucet;

        private AspeTextBox editk_def_bank_ucet;

        private Label lblk_zeme;

        private AspeTextBox editpoznamka;

        private AspeTextBox editCisloUctu;

        private Label label1;

        private Label label2;

        private Label lblk_predch;

        private AspeTextBox editk_predch;

        private ucAutoLookUpTextBox ucAutoLookZeme;

        private ucAutoLookUpTextBox ucAutoLookUpZastupce;

        private AspeTextBox editTypUtvaru;

        private AspeTextBox richTextBoxregistrace2;

        private AspeTextBox richTextBoxRegistrace1;

        private Label label5;

        private Label label4;

        private AspeTextBox editICDPH;

        private Label label3;

        private Label label6;

        private AspeRichtTextBox richTextBoxNazev2;

        private Button btnAdresaProDoruceni;

        private Panel panel3;

        private TableLayoutPanel tableLayoutPanel1;

        private SdileneCtrls.Expander.AspeExpander dropDownPanelZakladni;

        private SdileneCtrls.Expander.AspeExpander dropDownPanel2;

        private Panel panel4;

        private Panel panel5;

        private Panel panel6;

        private Label label7;

        private SdileneCtrls.Expander.AspeDescriptionExpander DDPAdresa;

        private SdileneCtrls.Expander.AspeDescriptionExpander DDPPoznamka;

        private AspeTextBox editNazev2;


        /// <summary>
        /// Set to false when a download starts and to true by the completion callback on the
        /// download thread. The progress loop on the thread pool reads it to know when to close the
        /// window.
        /// </summary>
        private bool th_end;

        /// <summary>
        /// Reset to false before each automatic download and set to true by StahovaniDat when the
        /// download or the XML parse throws. It is read on the UI thread after the progress window
        /// closes.
        /// </summary>
        private bool chyba;

        /// <summary>
        /// Trimmed company ID of the running download. StahovaniDat builds its query from it, and
        /// the fill step writes it back to the ico column last.
        /// </summary>
        private string ico = "";

        /// <summary>
        /// Text that the progress loop puts into the window on each pass. It is set just before the
        /// window is shown.
        /// </summary>
        private string hlaska_progressu = "";

        private Button bARES;

        //Pro zapamatovaní stavu nedokončené editace
        private string old_editCisloUctu;
        private AspeTextBox tBAdresaBanky;

        private Label label8;
        private ucAutoLookUpTextBox ucAutoLookUpTextBoxKodBanky;
        private AspeTextBox aspeTextBoxBanka;
        private string poznamka;
        /// <summary>
        /// Working copy of the delivery address while its dialog is open. It is reloaded from the
        /// row each time the dialog opens.
        /// </summary>
        private string dorucovaciAdresa = "";
        private Button btn_VELNEVIO;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Parsed register response of the latest download, read by editico_Leave after the
        /// progress window closes. It starts as an empty set.
        /// </summary>
        private DataSet dsXML=new DataSet();


        #region Constructors

        /// <summary>
        /// InitializeComponent has to run before the lines below, because they change controls that
        /// it creates.
        /// </summary>
        public ucCisUtvary()
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The register button starts hidden. zobrazButtonARES shows it according to the global
            // setting.
            bARES.Visible = false;

            // The bank code box is read-only. Its KeyDown shares the account handler so that
            // Delete or Backspace clears the bank link.
            ucAutoLookUpTextBoxKodBanky.likeTextBox.ReadOnly = true;
            ucAutoLookUpTextBoxKodBanky.likeTextBox.KeyDown +=
                editCisloUctu_KeyDown; //Coz nam umozni smazani predchozi navazane vety banky.
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only when disposing is true, and base.Dispose runs in
            // either case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ucCisUtvary));
            btnAdresaProDoruceni = new System.Windows.Forms.Button();
            label6 = new System.Windows.Forms.Label();
            richTextBoxNazev2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox();
            richTextBoxregistrace2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            btnPoznamka = new System.Windows.Forms.Button();
            richTextBoxRegistrace1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            editICDPH = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            label3 = new System.Windows.Forms.Label();
            editpsc = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            lbldic = new System.Windows.Forms.Label();
            edittelefon = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            lblmesto = new System.Windows.Forms.Label();
            editico = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            editfax = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            lblulice = new System.Windows.Forms.Label();
            editdic = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            editemail = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            lbltelefon = new System.Windows.Forms.Label();
            lblpsc = new System.Windows.Forms.Label();
            editulice = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            lblfax = new System.Windows.Forms.Label();
            lblemail = new System.Windows.Forms.Label();
            lblico = new System.Windows.Forms.Label();
            editmesto = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            label2 = new System.Windows.Forms.Label();
            editTypUtvaru = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            editNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            lblznacka = new System.Windows.Forms.Label();
            lblnazev = new System.Windows.Forms.Label();
            editZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            label7 = new System.Windows.Forms.Label();
            ucAutoLookZeme = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            lblk_predch = new System.Windows.Forms.Label();
            editk_predch = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            lblk_zastupce = new System.Windows.Forms.Label();
            lblk_def_bank_ucet = new System.Windows.Forms.Label();
            editk_def_bank_ucet = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            lblk_zeme = new System.Windows.Forms.Label();
            editpoznamka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            editCisloUctu = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            ucAutoLookUpTextBoxKodBanky = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            label1 = new System.Windows.Forms.Label();
            ucAutoLookUpZastupce = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            panel3 = new System.Windows.Forms.Panel();
            btn_VELNEVIO = new System.Windows.Forms.Button();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            dropDownPanelZakladni = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            bARES = new System.Windows.Forms.Button();
            editNazev2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            dropDownPanel2 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            aspeTextBoxBanka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            tBAdresaBanky = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            label8 = new System.Windows.Forms.Label();
            panel4 = new System.Windows.Forms.Panel();
            panel5 = new System.Windows.Forms.Panel();
            panel6 = new System.Windows.Forms.Panel();
            DDPAdresa = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            DDPPoznamka = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            richTextBoxregistrace2.SuspendLayout();
            panel3.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            dropDownPanelZakladni.SuspendLayout();
            dropDownPanel2.SuspendLayout();
            panel4.SuspendLayout();
            panel5.SuspendLayout();
            panel6.SuspendLayout();
            SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // btnAdresaProDoruceni
            // 
            resources.ApplyResources(btnAdresaProDoruceni, "btnAdresaProDoruceni");
            btnAdresaProDoruceni.Name = "btnAdresaProDoruceni";
            helpProvider.SetShowHelp(btnAdresaProDoruceni, ((bool)(resources.GetObject("btnAdresaProDoruceni.ShowHelp"))));
            btnAdresaProDoruceni.TabStop = false;
            toolTip.SetToolTipTitle(btnAdresaProDoruceni, resources.GetString("btnAdresaProDoruceni.ToolTipTitle"));
            btnAdresaProDoruceni.UseVisualStyleBackColor = true;
            btnAdresaProDoruceni.Click += new System.EventHandler(this.btnAdresaProDoruceni_Click);
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            helpProvider.SetShowHelp(label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            toolTip.SetToolTipTitle(label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // richTextBoxNazev2
            // 
            richTextBoxNazev2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            richTextBoxNazev2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(richTextBoxNazev2, "richTextBoxNazev2");
            richTextBoxNazev2.ForeColor = System.Drawing.SystemColors.WindowText;
            richTextBoxNazev2.MaxLength = 2147483647;
            richTextBoxNazev2.Name = "richTextBoxNazev2";
            richTextBoxNazev2.ReadOnly = false;
            helpProvider.SetShowHelp(richTextBoxNazev2, ((bool)(resources.GetObject("richTextBoxNazev2.ShowHelp"))));
            richTextBoxNazev2.TabStop = false;
            toolTip.SetToolTipTitle(richTextBoxNazev2, resources.GetString("richTextBoxNazev2.ToolTipTitle"));
            // 
            // richTextBoxregistrace2
            // 
            richTextBoxregistrace2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            richTextBoxregistrace2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            richTextBoxregistrace2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            richTextBoxregistrace2.Controls.Add(btnPoznamka);
            richTextBoxregistrace2.EmptyORFull = true;
            resources.ApplyResources(richTextBoxregistrace2, "richTextBoxregistrace2");
            richTextBoxregistrace2.ForeColor = System.Drawing.SystemColors.WindowText;
            richTextBoxregistrace2.MaxLength = 2147483647;
            richTextBoxregistrace2.Multiline = true;
            richTextBoxregistrace2.Name = "richTextBoxregistrace2";
            richTextBoxregistrace2.PasswordChar = '\0';
            richTextBoxregistrace2.PovinnePole = false;
            richTextBoxregistrace2.ReadOnly = false;
            richTextBoxregistrace2.SelectionStart = 0;
            helpProvider.SetShowHelp(richTextBoxregistrace2, ((bool)(resources.GetObject("richTextBoxregistrace2.ShowHelp"))));
            richTextBoxregistrace2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            richTextBoxregistrace2.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(richTextBoxregistrace2, resources.GetString("richTextBoxregistrace2.ToolTipTitle"));
            // 
            // btnPoznamka
            // 
            resources.ApplyResources(btnPoznamka, "btnPoznamka");
            btnPoznamka.Name = "btnPoznamka";
            helpProvider.SetShowHelp(btnPoznamka, ((bool)(resources.GetObject("btnPoznamka.ShowHelp"))));
            btnPoznamka.TabStop = false;
            toolTip.SetToolTipTitle(btnPoznamka, resources.GetString("btnPoznamka.ToolTipTitle"));
            btnPoznamka.Click += new System.EventHandler(this.btnPoznamka_Click);
            // 
            // richTextBoxRegistrace1
            // 
            richTextBoxRegistrace1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            richTextBoxRegistrace1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            richTextBoxRegistrace1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            richTextBoxRegistrace1.EmptyORFull = true;
            resources.ApplyResources(richTextBoxRegistrace1, "richTextBoxRegistrace1");
            richTextBoxRegistrace1.ForeColor = System.Drawing.SystemColors.WindowText;
            richTextBoxRegistrace1.MaxLength = 2147483647;
            richTextBoxRegistrace1.Multiline = true;
            richTextBoxRegistrace1.Name = "richTextBoxRegistrace1";
            richTextBoxRegistrace1.PasswordChar = '\0';
            richTextBoxRegistrace1.PovinnePole = false;
            richTextBoxRegistrace1.ReadOnly = false;
            richTextBoxRegistrace1.SelectionStart = 0;
            helpProvider.SetShowHelp(richTextBoxRegistrace1, ((bool)(resources.GetObject("richTextBoxRegistrace1.ShowHelp"))));
            richTextBoxRegistrace1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            richTextBoxRegistrace1.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(richTextBoxRegistrace1, resources.GetString("richTextBoxRegistrace1.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            helpProvider.SetShowHelp(label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            toolTip.SetToolTipTitle(label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            helpProvider.SetShowHelp(label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            toolTip.SetToolTipTitle(label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // editICDPH
            // 
            editICDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editICDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editICDPH.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editICDPH.EmptyORFull = true;
            resources.ApplyResources(editICDPH, "editICDPH");
            editICDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            editICDPH.MaxLength = 32767;
            editICDPH.Multiline = false;
            editICDPH.Name = "editICDPH";
            editICDPH.PasswordChar = '\0';
            editICDPH.PovinnePole = false;
            editICDPH.ReadOnly = false;
            editICDPH.SelectionStart = 0;
            helpProvider.SetShowHelp(editICDPH, ((bool)(resources.GetObject("editICDPH.ShowHelp"))));
            editICDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editICDPH.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(editICDPH, resources.GetString("editICDPH.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            helpProvider.SetShowHelp(label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            toolTip.SetToolTipTitle(label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // editpsc
            // 
            editpsc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editpsc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editpsc.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editpsc.EmptyORFull = true;
            resources.ApplyResources(editpsc, "editpsc");
            editpsc.ForeColor = System.Drawing.SystemColors.WindowText;
            editpsc.MaxLength = 6;
            editpsc.Multiline = false;
            editpsc.Name = "editpsc";
            editpsc.PasswordChar = '\0';
            editpsc.PovinnePole = false;
            editpsc.ReadOnly = false;
            editpsc.SelectionStart = 0;
            helpProvider.SetShowHelp(editpsc, ((bool)(resources.GetObject("editpsc.ShowHelp"))));
            editpsc.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editpsc.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(editpsc, resources.GetString("editpsc.ToolTipTitle"));
            // 
            // lbldic
            // 
            resources.ApplyResources(lbldic, "lbldic");
            lbldic.Name = "lbldic";
            helpProvider.SetShowHelp(lbldic, ((bool)(resources.GetObject("lbldic.ShowHelp"))));
            toolTip.SetToolTipTitle(lbldic, resources.GetString("lbldic.ToolTipTitle"));
            // 
            // edittelefon
            // 
            edittelefon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            edittelefon.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            edittelefon.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            edittelefon.EmptyORFull = true;
            resources.ApplyResources(edittelefon, "edittelefon");
            edittelefon.ForeColor = System.Drawing.SystemColors.WindowText;
            edittelefon.MaxLength = 25;
            edittelefon.Multiline = false;
            edittelefon.Name = "edittelefon";
            edittelefon.PasswordChar = '\0';
            edittelefon.PovinnePole = false;
            edittelefon.ReadOnly = false;
            edittelefon.SelectionStart = 0;
            helpProvider.SetShowHelp(edittelefon, ((bool)(resources.GetObject("edittelefon.ShowHelp"))));
            edittelefon.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            edittelefon.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(edittelefon, resources.GetString("edittelefon.ToolTipTitle"));
            // 
            // lblmesto
            // 
            resources.ApplyResources(lblmesto, "lblmesto");
            lblmesto.Name = "lblmesto";
            helpProvider.SetShowHelp(lblmesto, ((bool)(resources.GetObject("lblmesto.ShowHelp"))));
            toolTip.SetToolTipTitle(lblmesto, resources.GetString("lblmesto.ToolTipTitle"));
            // 
            // editico
            // 
            editico.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editico.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editico.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editico.EmptyORFull = true;
            resources.ApplyResources(editico, "editico");
            editico.ForeColor = System.Drawing.SystemColors.WindowText;
            editico.MaxLength = 12;
            editico.Multiline = false;
            editico.Name = "editico";
            editico.PasswordChar = '\0';
            editico.PovinnePole = false;
            editico.ReadOnly = false;
            editico.SelectionStart = 0;
            helpProvider.SetShowHelp(editico, ((bool)(resources.GetObject("editico.ShowHelp"))));
            editico.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editico.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(editico, resources.GetString("editico.ToolTipTitle"));
            editico.Leave += new System.EventHandler(this.editico_Leave);
            // 
            // editfax
            // 
            editfax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editfax.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editfax.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editfax.EmptyORFull = true;
            resources.ApplyResources(editfax, "editfax");
            editfax.ForeColor = System.Drawing.SystemColors.WindowText;
            editfax.MaxLength = 25;
            editfax.Multiline = false;
            editfax.Name = "editfax";
            editfax.PasswordChar = '\0';
            editfax.PovinnePole = false;
            editfax.ReadOnly = false;
            editfax.SelectionStart = 0;
            helpProvider.SetShowHelp(editfax, ((bool)(resources.GetObject("editfax.ShowHelp"))));
            editfax.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editfax.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(editfax, resources.GetString("editfax.ToolTipTitle"));
            // 
            // lblulice
            // 
            resources.ApplyResources(lblulice, "lblulice");
            lblulice.Name = "lblulice";
            helpProvider.SetShowHelp(lblulice, ((bool)(resources.GetObject("lblulice.ShowHelp"))));
            toolTip.SetToolTipTitle(lblulice, resources.GetString("lblulice.ToolTipTitle"));
            // 
            // editdic
            // 
            editdic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editdic.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editdic.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editdic.EmptyORFull = true;
            resources.ApplyResources(editdic, "editdic");
            editdic.ForeColor = System.Drawing.SystemColors.WindowText;
            editdic.MaxLength = 15;
            editdic.Multiline = false;
            editdic.Name = "editdic";
            editdic.PasswordChar = '\0';
            editdic.PovinnePole = false;
            editdic.ReadOnly = false;
            editdic.SelectionStart = 0;
            helpProvider.SetShowHelp(editdic, ((bool)(resources.GetObject("editdic.ShowHelp"))));
            editdic.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editdic.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(editdic, resources.GetString("editdic.ToolTipTitle"));
            // 
            // editemail
            // 
            editemail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editemail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editemail.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editemail.EmptyORFull = true;
            resources.ApplyResources(editemail, "editemail");
            editemail.ForeColor = System.Drawing.SystemColors.WindowText;
            editemail.MaxLength = 60;
            editemail.Multiline = false;
            editemail.Name = "editemail";
            editemail.PasswordChar = '\0';
            editemail.PovinnePole = false;
            editemail.ReadOnly = false;
            editemail.SelectionStart = 0;
            helpProvider.SetShowHelp(editemail, ((bool)(resources.GetObject("editemail.ShowHelp"))));
            editemail.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editemail.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(editemail, resources.GetString("editemail.ToolTipTitle"));
            // 
            // lbltelefon
            // 
            resources.ApplyResources(lbltelefon, "lbltelefon");
            lbltelefon.Name = "lbltelefon";
            helpProvider.SetShowHelp(lbltelefon, ((bool)(resources.GetObject("lbltelefon.ShowHelp"))));
            toolTip.SetToolTipTitle(lbltelefon, resources.GetString("lbltelefon.ToolTipTitle"));
            // 
            // lblpsc
            // 
            resources.ApplyResources(lblpsc, "lblpsc");
            lblpsc.Name = "lblpsc";
            helpProvider.SetShowHelp(lblpsc, ((bool)(resources.GetObject("lblpsc.ShowHelp"))));
            toolTip.SetToolTipTitle(lblpsc, resources.GetString("lblpsc.ToolTipTitle"));
            // 
            // editulice
            // 
            editulice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editulice.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editulice.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editulice.EmptyORFull = true;
            resources.ApplyResources(editulice, "editulice");
            editulice.ForeColor = System.Drawing.SystemColors.WindowText;
            editulice.MaxLength = 60;
            editulice.Multiline = false;
            editulice.Name = "editulice";
            editulice.PasswordChar = '\0';
            editulice.PovinnePole = false;
            editulice.ReadOnly = false;
            editulice.SelectionStart = 0;
            helpProvider.SetShowHelp(editulice, ((bool)(resources.GetObject("editulice.ShowHelp"))));
            editulice.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editulice.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(editulice, resources.GetString("editulice.ToolTipTitle"));
            // 
            // lblfax
            // 
            resources.ApplyResources(lblfax, "lblfax");
            lblfax.Name = "lblfax";
            helpProvider.SetShowHelp(lblfax, ((bool)(resources.GetObject("lblfax.ShowHelp"))));
            toolTip.SetToolTipTitle(lblfax, resources.GetString("lblfax.ToolTipTitle"));
            // 
            // lblemail
            // 
            resources.ApplyResources(lblemail, "lblemail");
            lblemail.Name = "lblemail";
            helpProvider.SetShowHelp(lblemail, ((bool)(resources.GetObject("lblemail.ShowHelp"))));
            toolTip.SetToolTipTitle(lblemail, resources.GetString("lblemail.ToolTipTitle"));
            // 
            // lblico
            // 
            resources.ApplyResources(lblico, "lblico");
            lblico.Name = "lblico";
            helpProvider.SetShowHelp(lblico, ((bool)(resources.GetObject("lblico.ShowHelp"))));
            toolTip.SetToolTipTitle(lblico, resources.GetString("lblico.ToolTipTitle"));
            // 
            // editmesto
            // 
            editmesto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editmesto.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editmesto.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editmesto.EmptyORFull = true;
            resources.ApplyResources(editmesto, "editmesto");
            editmesto.ForeColor = System.Drawing.SystemColors.WindowText;
            editmesto.MaxLength = 60;
            editmesto.Multiline = false;
            editmesto.Name = "editmesto";
            editmesto.PasswordChar = '\0';
            editmesto.PovinnePole = false;
            editmesto.ReadOnly = false;
            editmesto.SelectionStart = 0;
            helpProvider.SetShowHelp(editmesto, ((bool)(resources.GetObject("editmesto.ShowHelp"))));
            editmesto.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editmesto.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(editmesto, resources.GetString("editmesto.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            helpProvider.SetShowHelp(label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            toolTip.SetToolTipTitle(label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // editTypUtvaru
            // 
            editTypUtvaru.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editTypUtvaru.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editTypUtvaru.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editTypUtvaru.EmptyORFull = true;
            resources.ApplyResources(editTypUtvaru, "editTypUtvaru");
            editTypUtvaru.ForeColor = System.Drawing.SystemColors.WindowText;
            editTypUtvaru.MaxLength = 32767;
            editTypUtvaru.Multiline = false;
            editTypUtvaru.Name = "editTypUtvaru";
            editTypUtvaru.PasswordChar = '\0';
            editTypUtvaru.PovinnePole = false;
            editTypUtvaru.ReadOnly = true;
            editTypUtvaru.SelectionStart = 0;
            helpProvider.SetShowHelp(editTypUtvaru, ((bool)(resources.GetObject("editTypUtvaru.ShowHelp"))));
            editTypUtvaru.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editTypUtvaru.TextBoxColor = System.Drawing.SystemColors.Control;
            toolTip.SetToolTipTitle(editTypUtvaru, resources.GetString("editTypUtvaru.ToolTipTitle"));
            // 
            // editNazev
            // 
            resources.ApplyResources(editNazev, "editNazev");
            editNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            editNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editNazev.EmptyORFull = true;
            editNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            editNazev.MaxLength = 80;
            editNazev.Multiline = false;
            editNazev.Name = "editNazev";
            editNazev.PovinnePole = false;
            editNazev.ReadOnly = false;
            editNazev.SelectionStart = 0;
            helpProvider.SetShowHelp(editNazev, ((bool)(resources.GetObject("editNazev.ShowHelp"))));
            editNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            toolTip.SetToolTipTitle(editNazev, resources.GetString("editNazev.ToolTipTitle"));
            // 
            // lblznacka
            // 
            resources.ApplyResources(lblznacka, "lblznacka");
            lblznacka.Name = "lblznacka";
            helpProvider.SetShowHelp(lblznacka, ((bool)(resources.GetObject("lblznacka.ShowHelp"))));
            toolTip.SetToolTipTitle(lblznacka, resources.GetString("lblznacka.ToolTipTitle"));
            // 
            // lblnazev
            // 
            resources.ApplyResources(lblnazev, "lblnazev");
            lblnazev.Name = "lblnazev";
            helpProvider.SetShowHelp(lblnazev, ((bool)(resources.GetObject("lblnazev.ShowHelp"))));
            toolTip.SetToolTipTitle(lblnazev, resources.GetString("lblnazev.ToolTipTitle"));
            // 
            // editZnacka
            // 
            editZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editZnacka.EmptyORFull = true;
            resources.ApplyResources(editZnacka, "editZnacka");
            editZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            editZnacka.MaxLength = 10;
            editZnacka.Multiline = false;
            editZnacka.Name = "editZnacka";
            editZnacka.PasswordChar = '\0';
            editZnacka.PovinnePole = false;
            editZnacka.ReadOnly = false;
            editZnacka.SelectionStart = 0;
            helpProvider.SetShowHelp(editZnacka, ((bool)(resources.GetObject("editZnacka.ShowHelp"))));
            editZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(editZnacka, resources.GetString("editZnacka.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            helpProvider.SetShowHelp(label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            toolTip.SetToolTipTitle(label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // ucAutoLookZeme
            // 
            ucAutoLookZeme.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            ucAutoLookZeme.ExpressionFilter = null;
            ucAutoLookZeme.FirstBoxWidth = 80;
            resources.ApplyResources(ucAutoLookZeme, "ucAutoLookZeme");
            ucAutoLookZeme.Name = "ucAutoLookZeme";
            ucAutoLookZeme.ReadOnly = false;
            ucAutoLookZeme.SecondTextBoxVisible = true;
            ucAutoLookZeme.SecondTextExpression = "nazev";
            helpProvider.SetShowHelp(ucAutoLookZeme, ((bool)(resources.GetObject("ucAutoLookZeme.ShowHelp"))));
            toolTip.SetToolTipTitle(ucAutoLookZeme, resources.GetString("ucAutoLookZeme.ToolTipTitle"));
            ucAutoLookZeme.typCiselniku = TypCiselnika.CisZeme;
            // 
            // lblk_predch
            // 
            resources.ApplyResources(lblk_predch, "lblk_predch");
            lblk_predch.Name = "lblk_predch";
            helpProvider.SetShowHelp(lblk_predch, ((bool)(resources.GetObject("lblk_predch.ShowHelp"))));
            toolTip.SetToolTipTitle(lblk_predch, resources.GetString("lblk_predch.ToolTipTitle"));
            // 
            // editk_predch
            // 
            editk_predch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editk_predch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editk_predch.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editk_predch.EmptyORFull = true;
            resources.ApplyResources(editk_predch, "editk_predch");
            editk_predch.ForeColor = System.Drawing.SystemColors.WindowText;
            editk_predch.MaxLength = 32767;
            editk_predch.Multiline = false;
            editk_predch.Name = "editk_predch";
            editk_predch.PasswordChar = '\0';
            editk_predch.PovinnePole = false;
            editk_predch.ReadOnly = true;
            editk_predch.SelectionStart = 0;
            helpProvider.SetShowHelp(editk_predch, ((bool)(resources.GetObject("editk_predch.ShowHelp"))));
            editk_predch.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editk_predch.TextBoxColor = System.Drawing.SystemColors.Control;
            toolTip.SetToolTipTitle(editk_predch, resources.GetString("editk_predch.ToolTipTitle"));
            // 
            // lblk_zastupce
            // 
            resources.ApplyResources(lblk_zastupce, "lblk_zastupce");
            lblk_zastupce.Name = "lblk_zastupce";
            helpProvider.SetShowHelp(lblk_zastupce, ((bool)(resources.GetObject("lblk_zastupce.ShowHelp"))));
            toolTip.SetToolTipTitle(lblk_zastupce, resources.GetString("lblk_zastupce.ToolTipTitle"));
            // 
            // lblk_def_bank_ucet
            // 
            resources.ApplyResources(lblk_def_bank_ucet, "lblk_def_bank_ucet");
            lblk_def_bank_ucet.Name = "lblk_def_bank_ucet";
            helpProvider.SetShowHelp(lblk_def_bank_ucet, ((bool)(resources.GetObject("lblk_def_bank_ucet.ShowHelp"))));
            toolTip.SetToolTipTitle(lblk_def_bank_ucet, resources.GetString("lblk_def_bank_ucet.ToolTipTitle"));
            // 
            // editk_def_bank_ucet
            // 
            editk_def_bank_ucet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editk_def_bank_ucet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editk_def_bank_ucet.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editk_def_bank_ucet.EmptyORFull = true;
            resources.ApplyResources(editk_def_bank_ucet, "editk_def_bank_ucet");
            editk_def_bank_ucet.ForeColor = System.Drawing.SystemColors.WindowText;
            editk_def_bank_ucet.MaxLength = 32767;
            editk_def_bank_ucet.Multiline = false;
            editk_def_bank_ucet.Name = "editk_def_bank_ucet";
            editk_def_bank_ucet.PasswordChar = '\0';
            editk_def_bank_ucet.PovinnePole = false;
            editk_def_bank_ucet.ReadOnly = true;
            editk_def_bank_ucet.SelectionStart = 0;
            helpProvider.SetShowHelp(editk_def_bank_ucet, ((bool)(resources.GetObject("editk_def_bank_ucet.ShowHelp"))));
            editk_def_bank_ucet.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editk_def_bank_ucet.TextBoxColor = System.Drawing.SystemColors.Control;
            toolTip.SetToolTipTitle(editk_def_bank_ucet, resources.GetString("editk_def_bank_ucet.ToolTipTitle"));
            // 
            // lblk_zeme
            // 
            resources.ApplyResources(lblk_zeme, "lblk_zeme");
            lblk_zeme.Name = "lblk_zeme";
            helpProvider.SetShowHelp(lblk_zeme, ((bool)(resources.GetObject("lblk_zeme.ShowHelp"))));
            toolTip.SetToolTipTitle(lblk_zeme, resources.GetString("lblk_zeme.ToolTipTitle"));
            // 
            // editpoznamka
            // 
            editpoznamka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editpoznamka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editpoznamka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editpoznamka.EmptyORFull = true;
            resources.ApplyResources(editpoznamka, "editpoznamka");
            editpoznamka.ForeColor = System.Drawing.SystemColors.WindowText;
            editpoznamka.MaxLength = 32767;
            editpoznamka.Multiline = false;
            editpoznamka.Name = "editpoznamka";
            editpoznamka.PasswordChar = '\0';
            editpoznamka.PovinnePole = false;
            editpoznamka.ReadOnly = false;
            editpoznamka.SelectionStart = 0;
            helpProvider.SetShowHelp(editpoznamka, ((bool)(resources.GetObject("editpoznamka.ShowHelp"))));
            editpoznamka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editpoznamka.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(editpoznamka, resources.GetString("editpoznamka.ToolTipTitle"));
            // 
            // editCisloUctu
            // 
            editCisloUctu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editCisloUctu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editCisloUctu.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editCisloUctu.EmptyORFull = true;
            resources.ApplyResources(editCisloUctu, "editCisloUctu");
            editCisloUctu.ForeColor = System.Drawing.SystemColors.WindowText;
            editCisloUctu.MaxLength = 32767;
            editCisloUctu.Multiline = false;
            editCisloUctu.Name = "editCisloUctu";
            editCisloUctu.PasswordChar = '\0';
            editCisloUctu.PovinnePole = false;
            editCisloUctu.ReadOnly = true;
            editCisloUctu.SelectionStart = 0;
            helpProvider.SetShowHelp(editCisloUctu, ((bool)(resources.GetObject("editCisloUctu.ShowHelp"))));
            editCisloUctu.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editCisloUctu.TextBoxColor = System.Drawing.SystemColors.Control;
            toolTip.SetToolTipTitle(editCisloUctu, resources.GetString("editCisloUctu.ToolTipTitle"));
            editCisloUctu.KeyPress +=
                new System.Windows.Forms.KeyPressEventHandler(editCisloUctu_KeyPress);
            editCisloUctu.KeyDown +=
                new System.Windows.Forms.KeyEventHandler(editCisloUctu_KeyDown);
            editCisloUctu.Enter +=
                new System.EventHandler(editCisloUctu_Enter);
            editCisloUctu.Leave +=
                new System.EventHandler(editCisloUctu_Leave);
            // 
            // ucAutoLookUpTextBoxKodBanky
            // 
            ucAutoLookUpTextBoxKodBanky.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            ucAutoLookUpTextBoxKodBanky.ExpressionFilter = "";
            ucAutoLookUpTextBoxKodBanky.FirstBoxWidth = 112;
            resources.ApplyResources(ucAutoLookUpTextBoxKodBanky, "ucAutoLookUpTextBoxKodBanky");
            ucAutoLookUpTextBoxKodBanky.Name = "ucAutoLookUpTextBoxKodBanky";
            ucAutoLookUpTextBoxKodBanky.ReadOnly = false;
            ucAutoLookUpTextBoxKodBanky.SecondTextBoxVisible = true;
            ucAutoLookUpTextBoxKodBanky.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
            helpProvider.SetShowHelp(ucAutoLookUpTextBoxKodBanky, ((bool)(resources.GetObject("ucAutoLookUpTextBoxKodBanky.ShowHelp"))));
            toolTip.SetToolTipTitle(ucAutoLookUpTextBoxKodBanky, resources.GetString("ucAutoLookUpTextBoxKodBanky.ToolTipTitle"));
            ucAutoLookUpTextBoxKodBanky.typCiselniku = TypCiselnika.CisBanky;
            ucAutoLookUpTextBoxKodBanky.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpBanka_OnThreeDotButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            helpProvider.SetShowHelp(label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            toolTip.SetToolTipTitle(label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // ucAutoLookUpZastupce
            // 
            ucAutoLookUpZastupce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            ucAutoLookUpZastupce.ExpressionFilter = null;
            ucAutoLookUpZastupce.FirstBoxWidth = 80;
            resources.ApplyResources(ucAutoLookUpZastupce, "ucAutoLookUpZastupce");
            ucAutoLookUpZastupce.Name = "ucAutoLookUpZastupce";
            ucAutoLookUpZastupce.ReadOnly = false;
            ucAutoLookUpZastupce.SecondTextBoxVisible = true;
            ucAutoLookUpZastupce.SecondTextExpression = "jmeno +' ' +prijmeni";
            helpProvider.SetShowHelp(ucAutoLookUpZastupce, ((bool)(resources.GetObject("ucAutoLookUpZastupce.ShowHelp"))));
            toolTip.SetToolTipTitle(ucAutoLookUpZastupce, resources.GetString("ucAutoLookUpZastupce.ToolTipTitle"));
            ucAutoLookUpZastupce.typCiselniku = TypCiselnika.CisPracovnici;
            ucAutoLookUpZastupce.OnBeforeSelectRow += new ucAutoLookUpTextBox.BeforeSelectRowDelg(this.ucAutoLookUpZastupce_OnBeforeSelectRow);
            // 
            // panel3
            // 
            tableLayoutPanel1.SetColumnSpan(panel3, 2);
            panel3.Controls.Add(btn_VELNEVIO);
            panel3.Controls.Add(editZnacka);
            resources.ApplyResources(panel3, "panel3");
            panel3.Name = "panel3";
            helpProvider.SetShowHelp(panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            toolTip.SetToolTipTitle(panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // btn_VELNEVIO
            // 
            resources.ApplyResources(btn_VELNEVIO, "btn_VELNEVIO");
            btn_VELNEVIO.Name = "btn_VELNEVIO";
            helpProvider.SetShowHelp(btn_VELNEVIO, ((bool)(resources.GetObject("btn_VELNEVIO.ShowHelp"))));
            toolTip.SetToolTipTitle(btn_VELNEVIO, resources.GetString("btn_VELNEVIO.ToolTipTitle"));
            btn_VELNEVIO.UseVisualStyleBackColor = true;
            btn_VELNEVIO.Click += new System.EventHandler(this.SFDIudaje_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(dropDownPanelZakladni, 1, 5);
            tableLayoutPanel1.Controls.Add(panel3, 1, 1);
            tableLayoutPanel1.Controls.Add(dropDownPanel2, 1, 7);
            tableLayoutPanel1.Controls.Add(panel4, 0, 1);
            tableLayoutPanel1.Controls.Add(panel5, 1, 3);
            tableLayoutPanel1.Controls.Add(panel6, 0, 3);
            tableLayoutPanel1.Controls.Add(DDPAdresa, 2, 7);
            tableLayoutPanel1.Controls.Add(DDPPoznamka, 1, 8);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            helpProvider.SetShowHelp(tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            tableLayoutPanel1.TabStop = true;
            toolTip.SetToolTipTitle(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            tableLayoutPanel1.Click += new System.EventHandler(this.tableLayoutPanel1_Click);
            // 
            // dropDownPanelZakladni
            // 
            dropDownPanelZakladni.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanelZakladni.ActionIcon")));
            tableLayoutPanel1.SetColumnSpan(dropDownPanelZakladni, 2);
            dropDownPanelZakladni.Controls.Add(bARES);
            dropDownPanelZakladni.Controls.Add(editNazev2);
            dropDownPanelZakladni.Controls.Add(btnAdresaProDoruceni);
            dropDownPanelZakladni.Controls.Add(editTypUtvaru);
            dropDownPanelZakladni.Controls.Add(label6);
            dropDownPanelZakladni.Controls.Add(editico);
            dropDownPanelZakladni.Controls.Add(editfax);
            dropDownPanelZakladni.Controls.Add(richTextBoxNazev2);
            dropDownPanelZakladni.Controls.Add(label2);
            dropDownPanelZakladni.Controls.Add(lblulice);
            dropDownPanelZakladni.Controls.Add(richTextBoxregistrace2);
            dropDownPanelZakladni.Controls.Add(lblmesto);
            dropDownPanelZakladni.Controls.Add(editmesto);
            dropDownPanelZakladni.Controls.Add(editdic);
            dropDownPanelZakladni.Controls.Add(richTextBoxRegistrace1);
            dropDownPanelZakladni.Controls.Add(edittelefon);
            dropDownPanelZakladni.Controls.Add(lblico);
            dropDownPanelZakladni.Controls.Add(editemail);
            dropDownPanelZakladni.Controls.Add(label5);
            dropDownPanelZakladni.Controls.Add(lbldic);
            dropDownPanelZakladni.Controls.Add(lblemail);
            dropDownPanelZakladni.Controls.Add(lbltelefon);
            dropDownPanelZakladni.Controls.Add(label4);
            dropDownPanelZakladni.Controls.Add(editpsc);
            dropDownPanelZakladni.Controls.Add(lblfax);
            dropDownPanelZakladni.Controls.Add(lblpsc);
            dropDownPanelZakladni.Controls.Add(editICDPH);
            dropDownPanelZakladni.Controls.Add(label3);
            dropDownPanelZakladni.Controls.Add(editulice);
            resources.ApplyResources(dropDownPanelZakladni, "dropDownPanelZakladni");
            dropDownPanelZakladni.ExpandedHeight = 245;
            dropDownPanelZakladni.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanelZakladni.ExpandIcon")));
            dropDownPanelZakladni.Name = "dropDownPanelZakladni";
            helpProvider.SetShowHelp(dropDownPanelZakladni, ((bool)(resources.GetObject("dropDownPanelZakladni.ShowHelp"))));
            dropDownPanelZakladni.TabStop = true;
            toolTip.SetToolTipTitle(dropDownPanelZakladni, resources.GetString("dropDownPanelZakladni.ToolTipTitle"));
            // 
            // bARES
            // 
            resources.ApplyResources(bARES, "bARES");
            bARES.Image = global::AspeClient.modulCiselniky.resCis.Ares1_Icon_SMALL;
            bARES.Name = "bARES";
            helpProvider.SetShowHelp(bARES, ((bool)(resources.GetObject("bARES.ShowHelp"))));
            toolTip.SetToolTipTitle(bARES, resources.GetString("bARES.ToolTipTitle"));
            bARES.UseVisualStyleBackColor = true;
            bARES.Click += new System.EventHandler(this.bARES_Click);
            // 
            // editNazev2
            // 
            editNazev2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editNazev2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            editNazev2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            editNazev2.EmptyORFull = true;
            resources.ApplyResources(editNazev2, "editNazev2");
            editNazev2.ForeColor = System.Drawing.SystemColors.WindowText;
            editNazev2.MaxLength = 32767;
            editNazev2.Multiline = false;
            editNazev2.Name = "editNazev2";
            editNazev2.PasswordChar = '\0';
            editNazev2.PovinnePole = false;
            editNazev2.ReadOnly = false;
            editNazev2.SelectionStart = 0;
            helpProvider.SetShowHelp(editNazev2, ((bool)(resources.GetObject("editNazev2.ShowHelp"))));
            editNazev2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            editNazev2.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(editNazev2, resources.GetString("editNazev2.ToolTipTitle"));
            // 
            // dropDownPanel2
            // 
            dropDownPanel2.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel2.ActionIcon")));
            dropDownPanel2.Controls.Add(ucAutoLookUpTextBoxKodBanky);
            dropDownPanel2.Controls.Add(aspeTextBoxBanka);
            dropDownPanel2.Controls.Add(tBAdresaBanky);
            dropDownPanel2.Controls.Add(label8);
            dropDownPanel2.Controls.Add(editk_def_bank_ucet);
            dropDownPanel2.Controls.Add(label7);
            dropDownPanel2.Controls.Add(lblk_zeme);
            dropDownPanel2.Controls.Add(ucAutoLookZeme);
            dropDownPanel2.Controls.Add(ucAutoLookUpZastupce);
            dropDownPanel2.Controls.Add(lblk_predch);
            dropDownPanel2.Controls.Add(label1);
            dropDownPanel2.Controls.Add(editk_predch);
            dropDownPanel2.Controls.Add(lblk_zastupce);
            dropDownPanel2.Controls.Add(editCisloUctu);
            dropDownPanel2.Controls.Add(lblk_def_bank_ucet);
            dropDownPanel2.Controls.Add(editpoznamka);
            resources.ApplyResources(dropDownPanel2, "dropDownPanel2");
            dropDownPanel2.ExpandedHeight = 181;
            dropDownPanel2.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel2.ExpandIcon")));
            dropDownPanel2.Name = "dropDownPanel2";
            helpProvider.SetShowHelp(dropDownPanel2, ((bool)(resources.GetObject("dropDownPanel2.ShowHelp"))));
            dropDownPanel2.TabStop = true;
            toolTip.SetToolTipTitle(dropDownPanel2, resources.GetString("dropDownPanel2.ToolTipTitle"));
            // 
            // aspeTextBoxBanka
            // 
            aspeTextBoxBanka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            aspeTextBoxBanka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            aspeTextBoxBanka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            aspeTextBoxBanka.EmptyORFull = true;
            resources.ApplyResources(aspeTextBoxBanka, "aspeTextBoxBanka");
            aspeTextBoxBanka.ForeColor = System.Drawing.SystemColors.WindowText;
            aspeTextBoxBanka.MaxLength = 32767;
            aspeTextBoxBanka.Multiline = false;
            aspeTextBoxBanka.Name = "aspeTextBoxBanka";
            aspeTextBoxBanka.PasswordChar = '\0';
            aspeTextBoxBanka.PovinnePole = false;
            aspeTextBoxBanka.ReadOnly = true;
            aspeTextBoxBanka.SelectionStart = 0;
            helpProvider.SetShowHelp(aspeTextBoxBanka, ((bool)(resources.GetObject("aspeTextBoxBanka.ShowHelp"))));
            aspeTextBoxBanka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            aspeTextBoxBanka.TextBoxColor = System.Drawing.SystemColors.Control;
            aspeTextBoxBanka.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editCisloUctu_KeyDown);
            toolTip.SetToolTipTitle(aspeTextBoxBanka, resources.GetString("aspeTextBoxBanka.ToolTipTitle"));
            // 
            // tBAdresaBanky
            // 
            tBAdresaBanky.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            tBAdresaBanky.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            tBAdresaBanky.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            tBAdresaBanky.EmptyORFull = true;
            resources.ApplyResources(tBAdresaBanky, "tBAdresaBanky");
            tBAdresaBanky.ForeColor = System.Drawing.SystemColors.WindowText;
            tBAdresaBanky.MaxLength = 25;
            tBAdresaBanky.Multiline = false;
            tBAdresaBanky.Name = "tBAdresaBanky";
            tBAdresaBanky.PasswordChar = '\0';
            tBAdresaBanky.PovinnePole = false;
            tBAdresaBanky.ReadOnly = false;
            tBAdresaBanky.SelectionStart = 0;
            helpProvider.SetShowHelp(tBAdresaBanky, ((bool)(resources.GetObject("tBAdresaBanky.ShowHelp"))));
            tBAdresaBanky.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            tBAdresaBanky.TextBoxColor = System.Drawing.SystemColors.Window;
            toolTip.SetToolTipTitle(tBAdresaBanky, resources.GetString("tBAdresaBanky.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            helpProvider.SetShowHelp(label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            toolTip.SetToolTipTitle(label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // panel4
            // 
            panel4.Controls.Add(lblznacka);
            resources.ApplyResources(panel4, "panel4");
            panel4.Name = "panel4";
            helpProvider.SetShowHelp(panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            toolTip.SetToolTipTitle(panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // panel5
            // 
            tableLayoutPanel1.SetColumnSpan(panel5, 2);
            panel5.Controls.Add(editNazev);
            resources.ApplyResources(panel5, "panel5");
            panel5.Name = "panel5";
            helpProvider.SetShowHelp(panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            toolTip.SetToolTipTitle(panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // panel6
            // 
            panel6.Controls.Add(lblnazev);
            resources.ApplyResources(panel6, "panel6");
            panel6.Name = "panel6";
            helpProvider.SetShowHelp(panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            toolTip.SetToolTipTitle(panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // DDPAdresa
            // 
            DDPAdresa.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDPAdresa.ActionIcon")));
            DDPAdresa.Container = false;
            resources.ApplyResources(DDPAdresa, "DDPAdresa");
            DDPAdresa.ExpandedHeight = 181;
            DDPAdresa.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDPAdresa.ExpandIcon")));
            DDPAdresa.Name = "DDPAdresa";
            DDPAdresa.PovinnePole = false;
            helpProvider.SetShowHelp(DDPAdresa, ((bool)(resources.GetObject("DDPAdresa.ShowHelp"))));
            DDPAdresa.TextColor = System.Drawing.SystemColors.WindowText;
            DDPAdresa.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            toolTip.SetToolTipTitle(DDPAdresa, resources.GetString("DDPAdresa.ToolTipTitle"));
            // 
            // DDPPoznamka
            // 
            DDPPoznamka.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDPPoznamka.ActionIcon")));
            tableLayoutPanel1.SetColumnSpan(DDPPoznamka, 2);
            DDPPoznamka.Container = false;
            resources.ApplyResources(DDPPoznamka, "DDPPoznamka");
            DDPPoznamka.ExpandedHeight = 100;
            DDPPoznamka.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDPPoznamka.ExpandIcon")));
            DDPPoznamka.Name = "DDPPoznamka";
            DDPPoznamka.PovinnePole = false;
            helpProvider.SetShowHelp(DDPPoznamka, ((bool)(resources.GetObject("DDPPoznamka.ShowHelp"))));
            DDPPoznamka.TextColor = System.Drawing.SystemColors.WindowText;
            DDPPoznamka.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            toolTip.SetToolTipTitle(DDPPoznamka, resources.GetString("DDPPoznamka.ToolTipTitle"));
            // 
            // ucCisUtvary
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(tableLayoutPanel1);
            this.DoubleBuffered = true;
            Name = "ucCisUtvary";
            helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            richTextBoxregistrace2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            dropDownPanelZakladni.ResumeLayout(false);
            dropDownPanel2.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel6.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }


        #endregion

        #region DoDatabindings

        /// <summary>
        /// Binds the editors to the first row of dt, sets the VELNEVIO button's enabled state and
        /// visibility, and hands dt to the base last. Enabled depends on the user's role, while
        /// Visible depends on the global flag and the parent link, so the button can be visible but
        /// disabled.
        /// </summary>
        public override void DoDatabindings(DataTable dt)
        {
            // The VELNEVIO button is enabled only for users whose role in the configured "rezim"
            // includes ZAK_plan_zdroj_utvar.
            btn_VELNEVIO.Enabled =(SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_plan_zdroj_utvar", ConfigurationSettings.AppSettings["rezim"]);

            // The dic, ico, psc and znacka columns go through BindFixedCharAsTextBox, and all
            // other text columns go through BindThis.
            BindFixedCharAsTextBox(editdic, "Text", dt, "dic");
            BindThis(editemail, "Text", dt, "email");
            BindThis(editfax, "Text", dt, "fax");
            BindFixedCharAsTextBox(editico, "Text", dt, "ico");
            BindThis(editk_def_bank_ucet, "Text", dt, "k_def_bank_ucet");
            BindThis(editk_predch, "Text", dt, "k_predch");
            BindThis(editmesto, "Text", dt, "mesto");
            BindThis(editNazev, "Text", dt, "nazev");
            // The note is copied into the box once instead of being bound, so edits reach the row
            // only through btnPoznamka_Click, which writes poznamka back itself.
            editpoznamka.Text = dt.Rows[0]["poznamka"].ToString();
            BindThis(richTextBoxRegistrace1, "Text", dt, "registr1");
            BindThis(richTextBoxregistrace2, "Text", dt, "registr2");
            // The nazev2 column is bound twice, to richTextBoxNazev2 and to editNazev2, so both
            // editors show and write the same column.
            BindThis(richTextBoxNazev2, "Text", dt, "nazev2");
            BindThis(editNazev2, "Text", dt, "nazev2");
            BindThis(editICDPH, "Text", dt, "icdph");
            BindFixedCharAsTextBox(editpsc, "Text", dt, "psc");
            BindThis(edittelefon, "Text", dt, "telefon");
            BindThis(editulice, "Text", dt, "ulice");
            BindFixedCharAsTextBox(editZnacka, "Text", dt, "znacka");
            // The lookup boxes bind their KodX property, so the row holds the selected code rather
            // than the displayed text.
            BindThis(ucAutoLookZeme.likeTextBox, "KodX", dt, "k_zeme");
            BindThis(ucAutoLookUpZastupce.likeTextBox, "KodX", dt, "k_zastupce");
            BindThis(tBAdresaBanky, "Text", dt, "adresa_banky");
            BindThis(DDPAdresa.txtBox, "Text", dt, "doruc_adresa");
            // The DDPPoznamka text box is bound to the same poznamka column that editpoznamka
            // holds only as a copy.
            BindThis(DDPPoznamka.txtBox, "Text", dt, "poznamka");




            // The VELNEVIO button is shown only when the global velnevio flag is true and the unit has no
            // parent (k_predch is null). Any non-bool value hides it.
            object o = SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["velnevio"];
            if (o != null && o != DBNull.Value && o is bool )
            {
                if ((bool)o && dt.Rows[0]["k_predch"] == DBNull.Value)
                {
                    btn_VELNEVIO.Visible = true;
                }
                else
                {
                    btn_VELNEVIO.Visible = false;
                }
            }
            else
            {
                btn_VELNEVIO.Visible = false;
            }
            
            

            // The base call comes after the local bindings and the button settings.
            base.DoDatabindings(dt);
        }

        #endregion

        #region StartModul + StopModul

        /// <summary>
        /// Reads the rights for the configured rezim from the module set on the line above. The
        /// whole control becomes read-only when the user has no write right, and then the base
        /// starts.
        /// </summary>
        public void StartModul() // starting in ancestor form
        {
            // Je zapotřebí, aby bylo modulCiselnik nastaven před voláním funkce base.StartModul()
            modulCiselnik = SdileneObjekty.ModulASPESpravce.VratModulCiselnikUtvary();

            _U_Práva = modulCiselnik.VratCisPrava(ConfigurationSettings.AppSettings["rezim"]);
            ReadOnly = !_U_Práva.Zapis;

            base.StartModul();
        }

        /// <summary>
        /// Releases the module that StartModul obtained, so the two calls form a pair.
        /// </summary>
        public void StopModul() // stopping in ancestor form
        {
            SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikUtvary();
        }

        /// <summary>
        /// Refreshes the two display-only parts of the record: the unit type text from k_uroven,
        /// and the account and bank fields from k_def_bank_ucet.
        /// </summary>
        public override void ZobrazDalsiDetailyVety()
        {
            ZobrazDetailyPodlek_uroven(Row0["k_uroven"]);


            try
            {
                // If k_def_bank_ucet is DBNull, the cast throws, and the catch clears the account
                // and bank fields.
                ZobrazDetailyPodlek_def_bank_ucet((int)Row0["k_def_bank_ucet"]);
            }
            catch (Exception)
            {
                editCisloUctu.Clear();
                aspeTextBoxBanka.Clear();

                ucAutoLookUpTextBoxKodBanky.likeTextBox.Clear();
            }
        }

        #endregion

        /// <summary>
        /// NovaVeta must run before k_predch and k_uroven are set, because it creates the row that
        /// Row0 points to.
        /// </summary>
        public void ZalozNovouVetu(object k_predch, object k_uroven)
        {
            NovaVeta();
            editZnacka.txtBox.Focus();
            Row0["k_predch"] = k_predch;
            Row0["k_uroven"] = k_uroven;
        }

        /// <summary>
        /// Adds nothing to the base. ZalozNovouVetu calls it before it sets k_predch and k_uroven.
        /// </summary>
        public override void NovaVeta()
        {
            base.NovaVeta();
        }

        public override int ZapisNovouVetu()
        {
            // Moving focus to a label first makes the focused editor lose focus, so its Leave
            // handler and binding run before the save.
            label1.Focus();
            int result = base.ZapisNovouVetu();

            // When unit rights are in use, the current user gets both rights variants on the new
            // unit. A result above zero is the code of the saved unit, and zero or less means
            // nothing was saved, so no rights are set.
            if (SdileneObjekty.ModulASPESpravce.PouzivatPravaNaUtvary && result > 0)
                SdileneObjekty.ModulASPESpravce.NastavPracovnikoviPrava(result, TYP_UZLU.CIS_UTVARY, SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele,
                    new[] { PRAVA_VARIANTY.CIS_UTVARY_ODVETV_HV, PRAVA_VARIANTY.CIS_UTVARY_MIST_PV });

            return result;
        }

        /// <summary>
        /// Checks the znacka value stored in the row, not the editor text, so any edit has to reach
        /// the row before this call. Any value with a non-space character passes.
        /// </summary>
        public bool KontrolaZnacky()
        {
            object znacka = m_VetaDS.Tables[0].Rows[0]["znacka"];

            // A null, DBNull or all-whitespace znacka fails with a message box.
            if (znacka == null || znacka == DBNull.Value || znacka.ToString().Trim().Equals(string.Empty))
            {
                MessageBox.Show(StringResource.GetString("strUtvarZnackaError"), "Aspe");
                return false;
            }

            return true;
        }


        #region Bankovní účty

        public delegate bool btnBUClick(object zdroj);

        public event btnBUClick OnbtnBUClick;

        private void btnBU_Click(object sender, EventArgs e)
        {
            using (frmCisBU frm = new frmCisBU())
            {
                frm.pgsCisBU1.KodVety = KodBanky;

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    KodBanky = frm.pgsCisBU1.KodVety;
                }
                else
                {
                    ZobrazVetu(KodVety, false);
                }
            }

            ZobrazDalsiDetailyVety();
        }

        /// <summary>
        /// A null argument falls back to the k_uroven value of the current row, so a caller can
        /// pass null to redisplay the stored level.
        /// </summary>
        public void ZobrazDetailyPodlek_uroven(object obj_k_utvar)
        {
            if (obj_k_utvar == null)
            {
               obj_k_utvar = Row0["k_uroven"]; 
            }

            // A DBNull level clears the unit type text. The text shown has the form "[uroven]
            // nazev".
            if (obj_k_utvar != DBNull.Value)
            {
                // A value that is neither DBNull nor an int makes this cast throw.
                int kod = (int)obj_k_utvar;

                // For uroven "B  " and nazev "Store" the expression yields "[B] Store". RTRIM
                // removes the trailing spaces of uroven, and ISNULL turns a null part into an
                // empty one.
                const string sel = "'['+RTRIM(ISNULL(uroven,''))+'] '+ ISNULL(nazev,'')";

                object val = modulCiselnik.VratHodnotuPodleKodu(kod, "c_typy_utvaru", sel);

                // A null result from the lookup clears the unit type text.
                if (val != null)
                    editTypUtvaru.Text = val.ToString();
                else
                    editTypUtvaru.Clear();
            }
            else
                editTypUtvaru.Clear();
        }


        /// <summary>
        /// Resolves the account code in two steps. The c_bu row gives the account number (znacka)
        /// and its bank code k_banka, and that bank's c_banky row gives the bank name and bank code
        /// shown. For account 7 with k_banka 3, the account box shows account 7's znacka, and the
        /// bank boxes show bank 3's nazev and kod_banky.
        /// </summary>
        private void ZobrazDetailyPodlek_def_bank_ucet(int kod)
        {
            string[] detail ={ "znacka", "nazev", "k_banka" };

            DataSet ds = modulCiselnik.VratDoplnujiciInformace("c_bu", kod, detail);

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];

                // Formatting with {0} gives an empty string for a null or DBNull value.
                editCisloUctu.Text = string.Format("{0}", dr["znacka"]);

                // If the account has no bank, -1 is used as the code, which is expected to find no
                // bank and so clear the bank fields.
                if (dr["k_banka"] is int)
                    kod = (int) dr["k_banka"];
                else
                    kod = -1;

                string[] detailNazev ={"znacka", "nazev", "kod_banky"};

                DataSet ds2 = modulCiselnik.VratDoplnujiciInformace("c_banky", kod, detailNazev);

                if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count > 0)
                {
                    DataRow dr2 = ds2.Tables[0].Rows[0];

                    aspeTextBoxBanka.Text = string.Format("{0}", dr2["nazev"]);
                    ucAutoLookUpTextBoxKodBanky.likeTextBox.Text = string.Format("{0}", dr2["kod_banky"]);
                }
                else
                {
                    aspeTextBoxBanka.Text = string.Empty;
                    ucAutoLookUpTextBoxKodBanky.likeTextBox.Text = string.Empty;
                }
            }
            else
            {
                editCisloUctu.Text = string.Empty;
                aspeTextBoxBanka.Clear();
                ucAutoLookUpTextBoxKodBanky.likeTextBox.Clear();
            }
        }


        /// <summary>
        /// Gets or sets the account code in k_def_bank_ucet. The getter returns -1 when there is no
        /// account or the value cannot be read, and setting the property refreshes the displayed
        /// account and bank.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int KodBanky
        {
            get
            {
                try
                {
                    // EndEdit pushes pending edits into the row before it is read. Any failure,
                    // such as a DBNull value, returns -1.
                    EndEdit();
                    return (int)Row0["k_def_bank_ucet"];
                }
                catch
                {
                    return -1;
                }
            }

            set
            {
                // The row is written only when the value differs from the bound text, so no change
                // is raised for a value already stored. The details are refreshed in either case.
                if (editk_def_bank_ucet.Text != value.ToString())
                    Row0["k_def_bank_ucet"] = value;

                ZobrazDetailyPodlek_def_bank_ucet(value);
            }
        }

        #endregion


        #region Bankovní účet nově



        /// <summary>
        /// Enter is turned into Tab, so focus moves on and the Leave handler resolves the typed
        /// number.
        /// </summary>
        private void editCisloUctu_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') // Enter
                SendKeys.Send("{TAB}");
        }


        /// <summary>
        /// The same handler is attached to aspeTextBoxBanka and to the bank code box, so these keys
        /// in any of the three boxes drop the account link.
        /// </summary>
        private void editCisloUctu_KeyDown(object sender, KeyEventArgs e)
        {
            // Backspace or Delete clears the whole account link rather than a single character,
            // because the box is read-only and is filled only from the register of accounts.
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                Row0["k_def_bank_ucet"] = DBNull.Value;
                editCisloUctu.Clear();
                aspeTextBoxBanka.Clear();
                ucAutoLookUpTextBoxKodBanky.likeTextBox.Clear();
                // old_editCisloUctu is emptied as well, so a later Leave that cannot resolve the
                // text restores an empty box rather than the removed account.
                old_editCisloUctu = string.Empty;
            }
        }


        private void editCisloUctu_Enter(object sender, EventArgs e)
        {
            // The text on entry is kept so that an unknown or empty account number typed here can
            // be undone on Leave.
            old_editCisloUctu = editCisloUctu.Text;

            editCisloUctu.SelectAll();
        }

        /// <summary>
        /// Each time focus leaves the box, its text is resolved as an account number, even when it
        /// has not changed.
        /// </summary>
        private void editCisloUctu_Leave(object sender, EventArgs e)
        {
            BUPodleZnacky((editCisloUctu.Text));
        }

        /// <summary>
        /// Looks up the c_bu code whose znacka matches likearg. A match goes through the KodBanky
        /// setter, which stores the code and refreshes the bank fields. No match, empty input or
        /// any exception puts back the text saved on Enter.
        /// </summary>
        private void BUPodleZnacky(string likearg)
        {
            try
            {
                // Kontrola na prázdný řetězec
                if (likearg == "")
                    throw new InvalidExpressionException();

                object val = modulCiselnik.VratKodPodleZnacky("c_bu", likearg);

                // A non-null value that is not an int makes the cast throw, which also ends in the
                // restore.
                if (val != null)
                    KodBanky = (int)val;
                else
                    editCisloUctu.Text = old_editCisloUctu;
            }
            catch (Exception)
            {
                editCisloUctu.Text = old_editCisloUctu;
            }
        }

        #endregion


        #region "Property"

        /// <summary>
        /// Code of the parent unit in k_predch. Reading commits pending edits first with EndEdit,
        /// while writing goes straight to the row. A DBNull value is what DoDatabindings treats as
        /// having no parent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object KodPredch
        {
            get
            {
                EndEdit();
                return Row0["k_predch"];
            }

            set { Row0["k_predch"] = value; }
        }

        #endregion

        #region Method's

        /// <summary>
        /// Edits the note in a modal dialog and writes the result back to editpoznamka and to the
        /// poznamka column. The dialog result is not checked, so the write happens however the
        /// dialog was closed.
        /// </summary>
        private void btnPoznamka_Click(object sender, EventArgs e)
        {
            using (frmPoznamka frmPozn = new frmPoznamka())
            {
                frmPozn.textBox1.Text = editpoznamka.Text;

                // Puts the caret at the end of the text with nothing selected.
                frmPozn.textBox1.Select(frmPozn.textBox1.Text.Length, 0);
                frmPozn.ShowDialog(this);

                editpoznamka.Text = frmPozn.textBox1.Text;

                m_VetaDS.Tables[0].Rows[0]["poznamka"] = editpoznamka.Text;
            }
        }

        #endregion

        #region Zastupce

        private void ucAutoLookUpZastupce_OnBeforeSelectRow(object sender, BeforeSelectRowArgs e)
        {
            // The current unit's code is passed to the representative lookup as Param1.
            e.Param1 = KodVety;
        }

        #endregion

        #region Doruční adresa

        /// <summary>
        /// The dialog starts from the doruc_adresa value in the row, not from the DDPAdresa box.
        /// Its result is written back to the row however the dialog was closed.
        /// </summary>
        private void btnAdresaProDoruceni_Click(object sender, EventArgs e)
        {
            using (frmPoznamka frmPozn = new frmPoznamka())
            {
                frmPozn.NazevFormu =StringResource.GetString("strCisPartneriAdresa");

                dorucovaciAdresa = m_VetaDS.Tables[0].Rows[0]["doruc_adresa"].ToString();
                frmPozn.textBox1.Text = dorucovaciAdresa;
                frmPozn.textBox1.Select(frmPozn.textBox1.Text.Length, 0);
                frmPozn.ShowDialog(this);

                dorucovaciAdresa = frmPozn.textBox1.Text;

                // An address that is empty or only whitespace is stored as DBNull rather than an
                // empty string.
                if (dorucovaciAdresa.Trim() != string.Empty)
                    m_VetaDS.Tables[0].Rows[0]["doruc_adresa"] = dorucovaciAdresa;
                else
                    m_VetaDS.Tables[0].Rows[0]["doruc_adresa"] = DBNull.Value;
            }
        }

        #endregion

      

        #region  Banka

        /// <summary>
        /// Událost kliknuti na 3 tecky vedle textboxu v ucAutoLookUpTextBoxKodBanky.
        /// </summary>
        public delegate bool threebtnBUClick(object zdroj);

        /// <summary>
        /// Raised at the end of ucAutoLookUpBanka_OnThreeDotButtonClick with this control as the
        /// source, and its bool result is ignored.
        /// </summary>
        public event threebtnBUClick OnThreebtnBUClick;

        /// <summary>
        /// Opens the account picker on the current account, or on -1 when there is none. OK stores
        /// the chosen code through KodBanky, and cancel leaves the row as it was. The details are
        /// refreshed in both cases.
        /// </summary>
        private void ucAutoLookUpBanka_OnThreeDotButtonClick(object sender)
        {
            using (frmCisBU frm = new frmCisBU())
            {
                frm.pgsCisBU1.KodVety = KodBanky;

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    KodBanky = frm.pgsCisBU1.KodVety;
                }
            }

            ZobrazDalsiDetailyVety();

            // The event is raised after the details have been refreshed, so subscribers see the
            // updated bank fields.
            if (OnThreebtnBUClick != null)
            {
                    OnThreebtnBUClick(this);
            }
        }

        #endregion



        #region ARES


        /// <summary>
        /// Shows the register button according to povolit_ares in the global parameters. A DBNull
        /// value hides the button, and a value of another type makes the cast throw.
        /// </summary>
        public void zobrazButtonARES()
        {
            DataSet gParam = SdileneObjekty.ModulASPESpravce.VratGParam();

            if (gParam.Tables[0].Rows[0]["povolit_ares"] != DBNull.Value)
                bARES.Visible = (bool)(gParam.Tables[0].Rows[0]["povolit_ares"]);
            else
                bARES.Visible = false;
        }

        /// <summary>
        /// Sets the VELNEVIO button's visibility directly. The next DoDatabindings computes it
        /// again from the flag and the parent link.
        /// </summary>
        public void nastavVisibilityProButtonVELNEVIO(bool isVisible)
        {
            btn_VELNEVIO.Visible = isVisible;
        }




        /// <summary>
        /// Opens the update dialog on the whole record set and the trimmed ID. It then copies
        /// nazev, DIC, mesto, ulice and psc from the row into their editors, so the editors show
        /// what the dialog wrote to the row.
        /// </summary>
        private void bARES_Click(object sender, EventArgs e)
        {
            // Only a completely empty ID is skipped. An ID of only spaces is trimmed to an empty
            // string and still passed on.
            if (editico.Text == "")
                return;

            // The ArrayList passed here is a new, empty list.
            frmAktualizaceARES frmARES = new frmAktualizaceARES(m_VetaDS, new System.Collections.ArrayList(), modulCiselnik, editico.Text.Trim());
            frmARES.ShowDialog();

            editNazev.Text = m_VetaDS.Tables[0].Rows[0]["nazev"].ToString();
            editdic.Text = m_VetaDS.Tables[0].Rows[0]["DIC"].ToString();
            editmesto.Text = m_VetaDS.Tables[0].Rows[0]["mesto"].ToString();
            editulice.Text = m_VetaDS.Tables[0].Rows[0]["ulice"].ToString();
            editpsc.Text = m_VetaDS.Tables[0].Rows[0]["psc"].ToString();
            
        }

        /// <summary>
        /// Runs on the download thread as the OnOperaceProved handler that editico_Leave attaches.
        /// The context argument is the call context that editico_Leave read on the UI thread.
        /// </summary>
        private void StahovaniDatZeSystemuARES(object context, object status)
        {
            th_end = false;
            // The call context captured on the UI thread is copied onto this worker thread before
            // the download runs.
            CallContext.SetData("ASPE", context);
            StahovaniDat();
        }

        /// <summary>
        /// Reads the register's XML reply for the company ID in ico into a DataSet. ReadXml derives
        /// the table names, such as OF, AA, AD, DIC and E, from the element names of the reply, and
        /// editico_Leave looks up those names.
        /// </summary>
        private void StahovaniDat()
        {
            DataSet local = new DataSet();
            try
            {
                // The previous result is replaced with a new empty DataSet before the download. A
                // failed download therefore leaves dsXML empty instead of holding the last
                // company's data.
                dsXML.Dispose();
                dsXML = null;
                dsXML = new DataSet();
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTD processing is prohibited when parsing the register's XML response.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                // The company ID in ico is appended to the query string as it is.
                using (XmlReader reader = XmlReader.Create("http://wwwinfo.mfcr.cz/cgi-bin/ares/darv_bas.cgi?ico=" + ico, settings))
                {
                    local.ReadXml(reader);
                }
                // dsXML is swapped to the loaded set only after ReadXml succeeds.
                dsXML = local;
            }
            catch (Exception)
            {
                local.Dispose();
                chyba = true;
            }
        }

        /// <summary>
        /// Runs as the OnOperaceHotova handler. The polling loop sees th_end within one 500 ms
        /// pause and then closes the window.
        /// </summary>
        private void StahovaniDatZeSystemuARESHotovo(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Runs on a thread-pool thread with the ProgressWindow from editico_Leave as its state,
        /// used through the progress callback interface.
        /// </summary>
        private void DoSomeWorkProStahovaniDatARES(object status)
        {
            SdileneCtrls.Progress.IProgressCallback callback = status as SdileneCtrls.Progress.IProgressCallback;
            try
            {
                callback.Begin();
                while (true)
                {
                   
                    // The text is set again on every pass, so a change to hlaska_progressu shows
                    // within 500 ms.
                    callback.SetText(hlaska_progressu);
                    if (callback.IsAborting)
                    {
                        return;
                    }
                    if (th_end)
                    {
                        return;
                    }
                    // The loop polls twice a second and ends on abort, on th_end, or on any
                    // exception. The finally block always calls End so that the modal progress
                    // window closes.
                    Thread.Sleep(500);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (callback != null)
                {
                    callback.End();
                }
            }
        }


        /// <summary>
        /// Fetches company data when the user leaves the company ID field with a changed ID. If all
        /// five name and address editors are empty, the data are downloaded on a worker thread and
        /// written to both the editors and the row. Otherwise the update dialog opens on the row.
        /// Both paths need povolit_ares set to true and a non-empty ID.
        /// </summary>
        private void editico_Leave(object sender, EventArgs e)
        {
            DataSet gParam = SdileneObjekty.ModulASPESpravce.VratGParam();

            // Register lookup is on only when the global flag povolit_ares is set to true. A null
            // flag counts as off.
            if (gParam.Tables[0].Rows[0]["povolit_ares"] != DBNull.Value)
            {
                if (!(bool)(gParam.Tables[0].Rows[0]["povolit_ares"]))
                    return;
            }
            else
                return;

            // Only an exactly empty text stops here. Spaces pass and are trimmed later.
            if (editico.Text == "")
                return;

            // Leaving the field without changing the stored company ID does not fetch again.
            if (m_VetaDS.Tables[0].Rows[0]["ico"].ToString().Trim() == editico.Text.Trim())
                return;

            // The automatic download runs only when all five address and name fields are empty, so
            // it never overwrites data the user has typed. Otherwise the update dialog is opened
            // instead, and it lets the user choose what to take over.
            if (editNazev.Text.Trim() == "" &&
                    editdic.Text.Trim() == "" &&
                        editulice.Text.Trim() == "" &&
                            editmesto.Text.Trim() == "" &&
                                editpsc.Text.Trim() == "")
            {
                try
                {
                    chyba = false;

                    ico = editico.Text.Trim();

                    // The call context is read here on the UI thread and handed to the download
                    // thread through ObecnyThread.
                    object context = CallContext.GetData("ASPE");

                    // th_end must be reset before the worker starts. The progress loop returns as
                    // soon as it sees th_end set, so a value left true from an earlier run would
                    // close the window at once.
                    th_end = false;
                    
                    ObecnyThread th = new ObecnyThread(context);
                    th.OnOperaceProved += StahovaniDatZeSystemuARES;
                    th.OnOperaceHotova += StahovaniDatZeSystemuARESHotovo;
                    // The download runs on its own new thread, with the two handlers above as its
                    // work step and its completion step.
                    Thread thr = new Thread(th.Starter);
                    thr.Start();

                    SdileneCtrls.Progress.ProgressWindow win = new SdileneCtrls.Progress.ProgressWindow();

                    hlaska_progressu = StringResource.GetString("strPartneriProbihaStahovaniDatARES");

                    // The window shows activity only, with no amount of progress.
                    win.InfiniteMode = true;

                    // The progress pump runs on the thread pool and polls th_end every 500 ms.
                    // ShowDialog below blocks this thread until the pump calls End on the window.
                    System.Threading.ThreadPool.QueueUserWorkItem(DoSomeWorkProStahovaniDatARES, win);

                    win.ShowDialog(this);

                    // chyba is set only by StahovaniDat on the download thread. It is read here
                    // after the dialog closes, which happens once th_end has been set.
                    if (chyba)
                    {
                        MessageBox.Show(StringResource.GetString("strPartneriNepodariloSeStahovaniARES"), "Aspe", MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // A table named "E" in the register response is read as "record not
                        // found", and nothing in the row is changed.
                        if( dsXML.Tables.Contains("E"))
                        {
                            MessageBox.Show(StringResource.GetString("strPartneriZaznamNenalezenARES"), "Aspe", MessageBoxButtons.OK,
                                          MessageBoxIcon.Warning);
                            return;
                        }


                        // A reply that has neither an E table nor an OF table is also reported as
                        // an update that was not carried out.
                        if (!(dsXML.Tables.Contains("OF")))
                        {
                            MessageBox.Show(StringResource.GetString("strPartneriAktualizaceARESNeprovedena"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }


                        // OF must hold at least one row with an OF_Text column, because the name
                        // is read from Rows[0]. Without that check the code would index into an
                        // empty table.
                        if (dsXML.Tables["OF"].Rows.Count == 0 || !(dsXML.Tables["OF"].Columns.Contains("OF_Text")))
                        {
                            MessageBox.Show(StringResource.GetString("strPartneriAktualizaceARESNeprovedena"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }


                        // Each chained assignment writes the same trimmed value into both the edit
                        // box and the data row. The row therefore holds the value even if the
                        // binding has not yet pushed the edit.
                        m_VetaDS.Tables[0].Rows[0]["nazev"] = editNazev.Text = (dsXML.Tables["OF"].Rows[0]["OF_Text"].ToString().Trim());

                        // DIC_Text is read from the first row of the DIC table. This step is
                        // skipped when the reply has no DIC table.
                        if (dsXML.Tables.Contains("DIC"))
                        {
                            m_VetaDS.Tables[0].Rows[0]["DIC"] = editdic.Text = (dsXML.Tables["DIC"].Rows[0]["DIC_Text"].ToString().Trim());
                        }

                        // This reads table AA without checking that the table exists. If it is
                        // missing, the exception is swallowed by the empty catch, and the name and
                        // tax ID have already been written to the row at that point.
                        if (dsXML.Tables["AA"].Columns.Contains("NMC"))
                        {
                            m_VetaDS.Tables[0].Rows[0]["mesto"] = editmesto.Text = (dsXML.Tables["AA"].Rows[0]["NMC"].ToString().Trim());
                        }
                        else if (dsXML.Tables.Contains("AD"))
                        {
                            // mesto
                            if ((dsXML.Tables["AD"].Rows[0]["PB"].ToString().Trim().Length - 6) >= 0)
                            {
                                // PB holds the postcode and then the town, and the town is taken
                                // from index 6 onward. With "12345 City" the result is "City".
                                // Length minus 6 is checked first so that Substring cannot throw
                                // on a short value.
                                m_VetaDS.Tables[0].Rows[0]["mesto"] = editmesto.Text =
                                    (dsXML.Tables["AD"].Rows[0]["PB"].ToString().Trim().Substring(6, dsXML.Tables["AD"].Rows[0]["PB"].ToString().Trim().Length - 6));
                            }                            
                        }

                        // oddil
                        if (dsXML.Tables["AA"].Columns.Contains("NCO"))
                        {
                            // The NCO part is appended to whatever town was set above, giving for
                            // example "City - Part". It is appended even when no town was found,
                            // which leaves the text starting with " - ".
                            m_VetaDS.Tables[0].Rows[0]["mesto"] = editmesto.Text += (" - " + dsXML.Tables["AA"].Rows[0]["NCO"].ToString().Trim());
                        }


                        // ulice
                        if (dsXML.Tables.Contains("AD"))
                        {
                            // The street is set only when AD has a UC column. Otherwise the ulice
                            // editor keeps its empty text.
                            if (dsXML.Tables["AD"].Columns.Contains("UC"))
                            {
                                m_VetaDS.Tables[0].Rows[0]["ulice"] = editulice.Text = (dsXML.Tables["AD"].Rows[0]["UC"].ToString().Trim());
                            }
                        }

                        // psc
                        if (dsXML.Tables.Contains("AD"))
                        {
                            // Postcode is the first five characters of PB with a space inserted
                            // after the third, so "12345 City" gives "123 45". If PB is shorter
                            // than five characters, Substring throws and the empty catch below
                            // drops every remaining field, including ico.
                            m_VetaDS.Tables[0].Rows[0]["psc"] = editpsc.Text = (dsXML.Tables["AD"].Rows[0]["PB"].ToString().Trim().Substring(0, 5).Insert(3, " "));
                        }

                        // The company ID is written last, so the row keeps its old value if any
                        // step above throws.
                        m_VetaDS.Tables[0].Rows[0]["ico"] = editico.Text = (ico);
                    }
                }
                catch (Exception)
                {
                
                }
            }
            else
            {
                // When any of the five fields is filled, the dialog is used instead, the same way
                // as in bARES_Click, and the editors are refilled from the row afterwards.
                frmAktualizaceARES frmARES = new frmAktualizaceARES(m_VetaDS, new System.Collections.ArrayList(), modulCiselnik, editico.Text.Trim());
                frmARES.ShowDialog();

                editNazev.Text = m_VetaDS.Tables[0].Rows[0]["nazev"].ToString();
                editdic.Text = m_VetaDS.Tables[0].Rows[0]["DIC"].ToString();
                editmesto.Text = m_VetaDS.Tables[0].Rows[0]["mesto"].ToString();
                editulice.Text = m_VetaDS.Tables[0].Rows[0]["ulice"].ToString();
                editpsc.Text = m_VetaDS.Tables[0].Rows[0]["psc"].ToString();
            }
        }

        #endregion

        /// <summary>
        /// A click on an empty area of the layout moves focus to the control itself.
        /// </summary>
        private void tableLayoutPanel1_Click(object sender, EventArgs e)
        {
            this.Focus();
        }

        #region VELNEVIO

        private void SFDIudaje_Click(object sender, EventArgs e)
        {
            // The VELNEVIO form opens only for a row that already has an int code, that is, a saved
            // unit.
            if (m_VetaDS.Tables[0].Rows[0]["kod"] is int) 
            {
                // The saved unit's code is the only value handed to the form.
                frmSFDIutvar2 sfdiform = new frmSFDIutvar2((int)(m_VetaDS.Tables[0].Rows[0]["kod"]));
                if (sfdiform.ShowDialog(this) == DialogResult.OK)
                    sfdiform.Capture = true;

           }
        }     
        #endregion

}
}
