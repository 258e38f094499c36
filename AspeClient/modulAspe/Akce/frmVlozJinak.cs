/*
 * Holds the options a user picks before a copy: the kind of copy (rbStavba or rbVarianta), which
 * parts go along, how amendments are taken, and either a single name and mark or one label for a
 * bulk copy. The constructor arguments decide which text panel is shown and which choices are
 * locked. As the user clicks, the CheckedChanged handlers keep the checkboxes consistent: objects
 * drive the budget, preparation excludes execution, and a variant forces preparation. Nothing is
 * copied here; after button1 closes the form with OK, the caller reads the properties and
 * ZjistiCoKopirovat.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using AspeClient.Tools;

using AspeServer.Interface;

using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.modulAspe.Akce
{
    /// <summary>
    /// Dialog for copying a project as a new project or as a variant; the caller reads the choices
    /// through the public properties after an OK result.
    /// </summary>
    public class frmVlozJinak : AspeBaseForm
    {
        /// <summary>
        /// Set once from isReal. rbVarianta_CheckedChanged consults it to decide whether
        /// preparation may be unlocked again when the user leaves the variant choice.
        /// </summary>
        private bool real_var;
        private KOPIE_S_DODATKY kd;
        /// <summary>
        /// Kept only to be echoed by ViceStaveb, so the caller knows which of the two text panels
        /// was shown.
        /// </summary>
        private bool viceStaveb;

        private System.ComponentModel.IContainer components;
        private AspeRadioButton rbStavba;
        private AspeRadioButton rbVarianta;
        private AspeTextBox tbZnacka;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private AspeTextBox tbNazev;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel3;
        private AspeCheckBox chbRozpocet;
        private AspeCheckBox chbObjekty;
        private AspeCheckBox chbJakoPriprava;
        private System.Windows.Forms.Panel panelOznacKopii;
        private AspeCheckBox chbOznacKopii;
        private AspeTextBox tbOznaceniKopie;
        private System.Windows.Forms.Panel panelNazvy;
        private AspeRadioButton rbAktualniRozpocet;
        private AspeRadioButton rbPuvodniRozpocet;
        private AspeCheckBox chbZBV;
        private AspeCheckBox chbNabidky;
        private AspeCheckBox chbRealizace;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private AspeCheckBox chbHarmonogramy;
        private System.Windows.Forms.Panel panel5;
        private AspeCheckBox chbVcetneZatrideni;

        public frmVlozJinak()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// viceStaveb swaps the single-copy name/mark panel for the bulk label panel, so NovyNazev
        /// and NovaZnacka are meaningful only when it is false.
        /// </summary>
        public frmVlozJinak(bool viceStaveb, bool isReal, bool isRealZakKam)
            : this()
        {
            real_var = isReal;
            // The two panels always have opposite visibility, so exactly one set of text inputs is
            // offered.
            panelOznacKopii.Visible = viceStaveb;
            panelNazvy.Visible = !viceStaveb;

            this.viceStaveb = viceStaveb;            

            // A variant cannot be chosen in this case, so the copy is always a new project.
            if(isRealZakKam)
            {
                rbVarianta.Enabled = false;
            }


            // Clearing chbJakoPriprava fires its handler, which re-enables chbRealizace before it
            // is checked here.
            if (isReal)
            {
                chbJakoPriprava.Checked = false; 
                chbRealizace.Checked = true;
            }
            else
            {
                // Without real data the copy always goes to the preparation stage and the user
                // cannot change that.
                chbJakoPriprava.Checked = true;
                chbJakoPriprava.Enabled = false;
            }
        }

        

        #region Odebírání tlačítek
        /// <summary>
        /// The bulk label can only be typed while its checkbox is checked.
        /// </summary>
        private void chbOznacKopii_CheckedChanged(object sender, EventArgs e)
        {
            tbOznaceniKopie.Enabled = chbOznacKopii.Checked;
        }
        #endregion Odebírání tlačítek

        #region Propertisové veciky

        public string NovyNazev
        {
          get
          {
              return tbNazev.Text;
          }
        }

        /// <summary>
        /// Returns the text even when chbOznacKopii is cleared and the box is disabled.
        /// </summary>
        public string OznaceniHromadneKopie
        {
            get
            {
                return tbOznaceniKopie.Text;
            }
        }

        /// <summary>
        /// Reads the radio button directly, so it stays true even while chbZBV is checked and
        /// panel2 is hidden. KopieDodatku is the property that takes chbZBV into account.
        /// </summary>
        public bool JakoPuvodni
        {
            get
            {
                return rbPuvodniRozpocet.Checked;
            }
        }

        public bool Varianta
        {
            get
            {
                return rbVarianta.Checked;
            }
        }

        /// <summary>
        /// Returns the checked parts in a fixed order, and an empty array when nothing is checked.
        /// Amendments and classification are not listed here; they are read through KopieDodatku
        /// and SeZatridenim.
        /// </summary>
        public KOPIE_CEHO[] ZjistiCoKopirovat()
        {
            // The order of the checks below fixes the order of the returned array.
            ArrayList aryLi = new ArrayList();

            if (chbObjekty.Checked)
                aryLi.Add(KOPIE_CEHO.OBJEKTY);  //- 0

            if (chbRozpocet.Checked)
                aryLi.Add(KOPIE_CEHO.ROZPOCET); //- 2

            if (chbRealizace.Checked)
                aryLi.Add(KOPIE_CEHO.REALIZACE);//- 3

            if (chbNabidky.Checked)
                aryLi.Add(KOPIE_CEHO.NABIDKY);  //- 4

            if (chbJakoPriprava.Checked)
                aryLi.Add(KOPIE_CEHO.DO_PRIPRAVY);//-5

            if (chbHarmonogramy.Checked)
                aryLi.Add(KOPIE_CEHO.HARMONOGRAMY);//-6


            // Worked case with real data and designer defaults: objects, budget, offers and
            // schedules are checked, and the constructor cleared preparation and checked
            // execution. That gives {OBJEKTY, ROZPOCET, REALIZACE, NABIDKY, HARMONOGRAMY}.
            KOPIE_CEHO[] rozsahKopie = new KOPIE_CEHO[aryLi.Count];


            aryLi.CopyTo(rozsahKopie);


            return rozsahKopie;
        }

        /// <summary>
        /// A checked chbZBV yields NIC. Otherwise the radio buttons in panel2 choose between
        /// PUVODNI and AKTUALNI. The value is recomputed on every read, so the stored field does
        /// not hold between reads.
        /// </summary>
        public KOPIE_S_DODATKY KopieDodatku
        {
            get
            {
                // With designer defaults chbZBV is checked, so this yields NIC. Clearing it while
                // rbPuvodniRozpocet is still at its default yields PUVODNI, and picking
                // rbAktualniRozpocet yields AKTUALNI.
                if (!chbZBV.Checked)
                {
                    if (rbPuvodniRozpocet.Checked)
                        kd = KOPIE_S_DODATKY.PUVODNI;
                    else
                        kd = KOPIE_S_DODATKY.AKTUALNI;
                }
                else
                    kd = KOPIE_S_DODATKY.NIC;
                return kd;
            }
        }

        public bool ViceStaveb
        {
            get
            {
                return viceStaveb;
            }
        }

        public bool SeZatridenim
        {
            get { return chbVcetneZatrideni.Checked; }
        }

        public string NovaZnacka
        {
            get { return tbZnacka.Text; }
        }

        /// <summary>
        /// Prefills the single-copy boxes and replaces any text typed earlier. The mark comes first
        /// in the argument list, the name second.
        /// </summary>
        public void nastavTexty(string znacka, string nazev)
        {
            tbNazev.Text = nazev;
            tbZnacka.Text = znacka;
        }

        #endregion Propertisové veciky


        #region Hotovo a nene :)
        private void button1_Click(object sender, EventArgs e)
        {    
            // The OK result tells the caller that the properties now hold the user's choices.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

       
        private void button2_Click(object sender, EventArgs e)
        {
           
            // Cancel leaves the dialog without any confirmed choice.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion Hotovo a nene :)

        private void chbZBV_CheckedChanged(object sender, EventArgs e)
        {
            // The original/current choice only matters when chbZBV is cleared, so panel2 is shown
            // only then.
            panel2.Visible = !chbZBV.Checked;
            if (!chbZBV.Checked)
                kd = KOPIE_S_DODATKY.NIC;
        }



        /// <summary>
        /// Preparation and execution data are exclusive: checking preparation clears and locks
        /// execution.
        /// </summary>
        private void chbJakoPriprava_CheckedChanged(object sender, EventArgs e)
        {            
            if (chbJakoPriprava.Checked)
            {
                chbRealizace.Checked = false;
                chbRealizace.Enabled = false;
            }
            else
            {
                chbRealizace.Enabled = true;
            }

        }
        
        /// <summary>
        /// Setting Checked fires rbVarianta_CheckedChanged, which forces and locks preparation.
        /// Disabling rbStavba keeps the user from switching back.
        /// </summary>
        internal void NastavProVariantu()
        {
            rbVarianta.Checked = true;
            rbStavba.Enabled = false;
        }

        /// <summary>
        /// A variant always goes to preparation. On switching back to a project, only real data
        /// lets the user choose; otherwise preparation stays forced.
        /// </summary>
        private void rbVarianta_CheckedChanged(object sender, EventArgs e)
        {
            if(rbVarianta.Checked)
            {
                // When the box was not already checked, setting it fires
                // chbJakoPriprava_CheckedChanged, which clears and locks chbRealizace.
                chbJakoPriprava.Checked = true;
                chbJakoPriprava.Enabled = false;
            }
            else
            {
                // Example: opened with isReal true, choosing a variant and then rbStavba again
                // unlocks chbJakoPriprava but leaves it checked. With isReal false, it is checked
                // and locked again.
                if(real_var)
                    chbJakoPriprava.Enabled = true;
                else
                {
                    chbJakoPriprava.Checked = true;
                    chbJakoPriprava.Enabled = false;
                }
            }
        }

        /// <summary>
        /// A budget cannot be copied without its objects, so the budget box follows the objects box
        /// and is locked while objects are off.
        /// </summary>
        private void chbObjekty_CheckedChanged(object sender, EventArgs e)
        {
            // The budget box is enabled before it is checked and unchecked before it is disabled,
            // so this handler never leaves it checked while locked. Re-checking objects also
            // re-checks the budget, even if the user had cleared it.
            if(chbObjekty.Checked)
            {                
                chbRozpocet.Enabled = true;
                chbRozpocet.Checked = true;
            }
            else
            {
                chbRozpocet.Checked = false;
                chbRozpocet.Enabled = false;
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Each CheckedChanged handler is attached after that control's Checked default is set, so
        /// the defaults here do not run the handlers. The linked states the handlers enforce take
        /// effect only on later changes, such as those made in the constructor or by the user.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVlozJinak));
            this.rbStavba = new AspeRadioButton();
            this.rbVarianta = new AspeRadioButton();
            this.tbZnacka = new AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbNazev = new AspeTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chbVcetneZatrideni = new AspeCheckBox();
            this.chbHarmonogramy = new AspeCheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbPuvodniRozpocet = new AspeRadioButton();
            this.rbAktualniRozpocet = new AspeRadioButton();
            this.chbZBV = new AspeCheckBox();
            this.chbNabidky = new AspeCheckBox();
            this.chbRealizace = new AspeCheckBox();
            this.chbRozpocet = new AspeCheckBox();
            this.chbObjekty = new AspeCheckBox();
            this.chbJakoPriprava = new AspeCheckBox();
            this.panelOznacKopii = new System.Windows.Forms.Panel();
            this.chbOznacKopii = new AspeCheckBox();
            this.tbOznaceniKopie = new AspeTextBox();
            this.panelNazvy = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelOznacKopii.SuspendLayout();
            this.panelNazvy.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbStavba
            // 
            resources.ApplyResources(this.rbStavba, "rbStavba");
            this.rbStavba.Checked = true;
            this.rbStavba.Name = "rbStavba";
            this.rbStavba.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbStavba, resources.GetString("rbStavba.ToolTipTitle"));
            this.rbStavba.UseVisualStyleBackColor = true;
            // 
            // rbVarianta
            // 
            resources.ApplyResources(this.rbVarianta, "rbVarianta");
            this.rbVarianta.Name = "rbVarianta";
            this.rbVarianta.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbVarianta, resources.GetString("rbVarianta.ToolTipTitle"));
            this.rbVarianta.UseVisualStyleBackColor = true;
            this.rbVarianta.CheckedChanged += new System.EventHandler(this.rbVarianta_CheckedChanged);
            // 
            // tbZnacka
            // 
            this.tbZnacka.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbZnacka.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZnacka.EmptyORFull = true;
            resources.ApplyResources(this.tbZnacka, "tbZnacka");
            this.tbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZnacka.MaxLength = 32767;
            this.tbZnacka.Multiline = false;
            this.tbZnacka.Name = "tbZnacka";
            this.tbZnacka.PasswordChar = '\0';
            this.tbZnacka.PovinnePole = false;
            this.tbZnacka.ReadOnly = false;
            this.tbZnacka.SelectionStart = 0;
            this.tbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbZnacka, resources.GetString("tbZnacka.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // tbNazev
            // 
            this.tbNazev.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbNazev.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbNazev.EmptyORFull = true;
            resources.ApplyResources(this.tbNazev, "tbNazev");
            this.tbNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbNazev.MaxLength = 32767;
            this.tbNazev.Multiline = false;
            this.tbNazev.Name = "tbNazev";
            this.tbNazev.PasswordChar = '\0';
            this.tbNazev.PovinnePole = false;
            this.tbNazev.ReadOnly = false;
            this.tbNazev.SelectionStart = 0;
            this.tbNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbNazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbNazev, resources.GetString("tbNazev.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panelOznacKopii, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelNazvy, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chbVcetneZatrideni);
            this.panel3.Controls.Add(this.chbHarmonogramy);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.chbZBV);
            this.panel3.Controls.Add(this.chbNabidky);
            this.panel3.Controls.Add(this.chbRealizace);
            this.panel3.Controls.Add(this.chbRozpocet);
            this.panel3.Controls.Add(this.chbObjekty);
            this.panel3.Controls.Add(this.chbJakoPriprava);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // chbVcetneZatrideni
            // 
            resources.ApplyResources(this.chbVcetneZatrideni, "chbVcetneZatrideni");
            this.chbVcetneZatrideni.Checked = true;
            this.chbVcetneZatrideni.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbVcetneZatrideni.Name = "chbVcetneZatrideni";
            this.toolTip.SetToolTipTitle(this.chbVcetneZatrideni, resources.GetString("chbVcetneZatrideni.ToolTipTitle"));
            this.chbVcetneZatrideni.UseVisualStyleBackColor = true;
            // 
            // chbHarmonogramy
            // 
            resources.ApplyResources(this.chbHarmonogramy, "chbHarmonogramy");
            this.chbHarmonogramy.Checked = true;
            this.chbHarmonogramy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbHarmonogramy.Name = "chbHarmonogramy";
            this.toolTip.SetToolTipTitle(this.chbHarmonogramy, resources.GetString("chbHarmonogramy.ToolTipTitle"));
            this.chbHarmonogramy.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbPuvodniRozpocet);
            this.panel2.Controls.Add(this.rbAktualniRozpocet);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // rbPuvodniRozpocet
            // 
            resources.ApplyResources(this.rbPuvodniRozpocet, "rbPuvodniRozpocet");
            this.rbPuvodniRozpocet.Checked = true;
            this.rbPuvodniRozpocet.Name = "rbPuvodniRozpocet";
            this.rbPuvodniRozpocet.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbPuvodniRozpocet, resources.GetString("rbPuvodniRozpocet.ToolTipTitle"));
            this.rbPuvodniRozpocet.UseVisualStyleBackColor = true;
            // 
            // rbAktualniRozpocet
            // 
            resources.ApplyResources(this.rbAktualniRozpocet, "rbAktualniRozpocet");
            this.rbAktualniRozpocet.Name = "rbAktualniRozpocet";
            this.toolTip.SetToolTipTitle(this.rbAktualniRozpocet, resources.GetString("rbAktualniRozpocet.ToolTipTitle"));
            this.rbAktualniRozpocet.UseVisualStyleBackColor = true;
            // 
            // chbZBV
            // 
            resources.ApplyResources(this.chbZBV, "chbZBV");
            this.chbZBV.Checked = true;
            this.chbZBV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbZBV.Name = "chbZBV";
            this.toolTip.SetToolTipTitle(this.chbZBV, resources.GetString("chbZBV.ToolTipTitle"));
            this.chbZBV.UseVisualStyleBackColor = true;
            this.chbZBV.CheckedChanged += new System.EventHandler(this.chbZBV_CheckedChanged);
            // 
            // chbNabidky
            // 
            resources.ApplyResources(this.chbNabidky, "chbNabidky");
            this.chbNabidky.Checked = true;
            this.chbNabidky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbNabidky.Name = "chbNabidky";
            this.toolTip.SetToolTipTitle(this.chbNabidky, resources.GetString("chbNabidky.ToolTipTitle"));
            this.chbNabidky.UseVisualStyleBackColor = true;
            // 
            // chbRealizace
            // 
            resources.ApplyResources(this.chbRealizace, "chbRealizace");
            this.chbRealizace.Name = "chbRealizace";
            this.toolTip.SetToolTipTitle(this.chbRealizace, resources.GetString("chbRealizace.ToolTipTitle"));
            this.chbRealizace.UseVisualStyleBackColor = true;
            // 
            // chbRozpocet
            // 
            resources.ApplyResources(this.chbRozpocet, "chbRozpocet");
            this.chbRozpocet.Checked = true;
            this.chbRozpocet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRozpocet.Name = "chbRozpocet";
            this.toolTip.SetToolTipTitle(this.chbRozpocet, resources.GetString("chbRozpocet.ToolTipTitle"));
            this.chbRozpocet.UseVisualStyleBackColor = true;
            // 
            // chbObjekty
            // 
            resources.ApplyResources(this.chbObjekty, "chbObjekty");
            this.chbObjekty.Checked = true;
            this.chbObjekty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbObjekty.Name = "chbObjekty";
            this.toolTip.SetToolTipTitle(this.chbObjekty, resources.GetString("chbObjekty.ToolTipTitle"));
            this.chbObjekty.UseVisualStyleBackColor = true;
            this.chbObjekty.CheckedChanged += new System.EventHandler(this.chbObjekty_CheckedChanged);
            // 
            // chbJakoPriprava
            // 
            resources.ApplyResources(this.chbJakoPriprava, "chbJakoPriprava");
            this.chbJakoPriprava.Checked = true;
            this.chbJakoPriprava.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbJakoPriprava.Name = "chbJakoPriprava";
            this.toolTip.SetToolTipTitle(this.chbJakoPriprava, resources.GetString("chbJakoPriprava.ToolTipTitle"));
            this.chbJakoPriprava.UseVisualStyleBackColor = true;
            this.chbJakoPriprava.CheckedChanged += new System.EventHandler(this.chbJakoPriprava_CheckedChanged);
            // 
            // panelOznacKopii
            // 
            this.panelOznacKopii.Controls.Add(this.chbOznacKopii);
            this.panelOznacKopii.Controls.Add(this.tbOznaceniKopie);
            resources.ApplyResources(this.panelOznacKopii, "panelOznacKopii");
            this.panelOznacKopii.Name = "panelOznacKopii";
            this.toolTip.SetToolTipTitle(this.panelOznacKopii, resources.GetString("panelOznacKopii.ToolTipTitle"));
            // 
            // chbOznacKopii
            // 
            resources.ApplyResources(this.chbOznacKopii, "chbOznacKopii");
            this.chbOznacKopii.Name = "chbOznacKopii";
            this.toolTip.SetToolTipTitle(this.chbOznacKopii, resources.GetString("chbOznacKopii.ToolTipTitle"));
            this.chbOznacKopii.UseVisualStyleBackColor = true;
            this.chbOznacKopii.CheckedChanged += new System.EventHandler(this.chbOznacKopii_CheckedChanged);
            // 
            // tbOznaceniKopie
            // 
            this.tbOznaceniKopie.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbOznaceniKopie.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbOznaceniKopie.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbOznaceniKopie.EmptyORFull = true;
            resources.ApplyResources(this.tbOznaceniKopie, "tbOznaceniKopie");
            this.tbOznaceniKopie.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbOznaceniKopie.MaxLength = 32767;
            this.tbOznaceniKopie.Multiline = false;
            this.tbOznaceniKopie.Name = "tbOznaceniKopie";
            this.tbOznaceniKopie.PasswordChar = '\0';
            this.tbOznaceniKopie.PovinnePole = false;
            this.tbOznaceniKopie.ReadOnly = false;
            this.tbOznaceniKopie.SelectionStart = 0;
            this.tbOznaceniKopie.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbOznaceniKopie.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbOznaceniKopie, resources.GetString("tbOznaceniKopie.ToolTipTitle"));
            // 
            // panelNazvy
            // 
            this.panelNazvy.Controls.Add(this.tbZnacka);
            this.panelNazvy.Controls.Add(this.label2);
            this.panelNazvy.Controls.Add(this.tbNazev);
            this.panelNazvy.Controls.Add(this.label1);
            resources.ApplyResources(this.panelNazvy, "panelNazvy");
            this.panelNazvy.Name = "panelNazvy";
            this.toolTip.SetToolTipTitle(this.panelNazvy, resources.GetString("panelNazvy.ToolTipTitle"));
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rbStavba);
            this.panel5.Controls.Add(this.rbVarianta);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.button2);
            this.panel4.Controls.Add(this.button1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmVlozJinak
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmVlozJinak";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelOznacKopii.ResumeLayout(false);
            this.panelOznacKopii.PerformLayout();
            this.panelNazvy.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
       
    }

}
