/*
 * Collects report parameters for changes or amendments in a user control that hosts an amendment
 * grid, appendix check boxes 2 to 5 and header and contractor options. The result is a one-row
 * parameter table for the report. The constructor runs the designer setup and then MyInit. MyInit
 * climbs to the SO element, reads its JRBU flag and firm type, embeds the grid and sets captions
 * and starting enabled states. CheckedChanged handlers keep each option panel usable only while
 * its appendix box is ticked, and FeedbackAppendix2 and ZPetnaVazba let outside code reset or lock
 * appendix boxes. DejParametry then reads the checked and enabled states, together with the grid's
 * first parameter row.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.zalozkaParametry;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.ZalozkaVolitelne;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Each instance needs an IPrvek that has an SO ancestor, because the constructor runs MyInit
    /// at once and the later methods rely on the grid that MyInit creates.
    /// </summary>
    public class ucZmenaSoupMnozTORLADOR : UserControl, IParametrySestavy,IParametrySestavyDod
    {
        /// <summary>
        /// Created in MyInit rather than in InitializeComponent. It is the only source of the
        /// chci_dodatky and akt_dod values in the report table.
        /// </summary>
        private ucObecnyGridDodatky gridDod;
        private Panel panel1;
        private SdileneCtrls.Expander.AspePanel groupBox1;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private SdileneCtrls.Expander.AspePanel groupBox2;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxMena;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox4;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBcislo2;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBcislo3;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBcislo4;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBcislo5;
        private SdileneCtrls.Expander.AspePanel groupBox3;
        private SdileneCtrls.Expander.AspePanel groupBox4;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton5;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton6;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox5;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBNeschvalZmeny;
        private SdileneCtrls.Expander.AspePanel gBPril4;
        private System.ComponentModel.Container components;

        /// <summary>
        /// The element the report is for. MyInit walks up from it to find the SO, but the grid is
        /// given this element, not the SO node.
        /// </summary>
        private IPrvek prvek;
        /// <summary>
        /// Stays false unless the SO's pouzivat_jrbu value is a Boolean. It is passed both to the
        /// grid and to the JRBU_Stavba column.
        /// </summary>
        private bool PouzivatJRBU;

        /// <summary>
        /// InitializeComponent must run first, because MyInit reads and changes designer-created
        /// controls such as chBcislo2, panel1 and checkBoxMena.
        /// </summary>
        public ucZmenaSoupMnozTORLADOR(IPrvek prvek)
        {
            InitializeComponent();
            this.prvek = prvek;
            MyInit(prvek);
        }
        /// <summary>
        /// Returns the element given to the constructor, not the SO node that MyInit finds.
        /// </summary>
        public IPrvek VratPrvek
        {
            get { return prvek; }
        }
        /// <summary>
        /// Its Enabled state is set in MyInit, in chBcislo2_CheckedChanged and, through that
        /// handler, whenever FeedbackAppendix2 clears appendix 2.
        /// </summary>
        SdileneCtrls.Expander.AspePanel asPanelhlavicka;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyH;
        /// <summary>
        /// The designer checks this radio button, so with appendix 2 ticked and no other choice
        /// made, zhotovitel_typ comes out as 1.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneH;
        /// <summary>
        /// The designer checks rBZKoreneZ, so ZhotovitelVZahlavi is 1 unless the user picks another
        /// option in this panel.
        /// </summary>
        private SdileneCtrls.Expander.AspePanel asPanel_Zhotovitel_v_zahlavi;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutH;
        private Label cislo_sestavy;
        int FirmaDodavatel = 1; // defaultní hodnota dodavatel
        #region Metody
        
        /// <summary>
        /// Places the header, contractor and currency controls on the optional tab at fixed
        /// positions. The tab's own label and combo box sit to the right, at x = 360.
        /// </summary>
        public Control GetOptionalTab()
        {
            Volitelne v = new Volitelne();
            v.pridejControl(asPanel_Zhotovitel_v_zahlavi, new System.Drawing.Point(16, 16));
            v.pridejControl(asPanelhlavicka, new System.Drawing.Point(192, 16));
            v.pridejControl(checkBoxMena, new System.Drawing.Point(28, 132));
            v.label1.Location = new System.Drawing.Point(360, 16);
            v.comboBox1.Location = new System.Drawing.Point(360, 33);
            return v;
        }
               
        /// <summary>
        /// When Nastav is false, appendix 2 and appendix 4 end up unticked and locked. When it is
        /// true, both end up unticked but usable, so any earlier choice in either box is lost in
        /// both cases.
        /// </summary>
        public void FeedbackAppendix2(Boolean Nastav)
             
        {
            // The box is re-enabled before Checked is cleared and only then set to Nastav.
            // chBcislo4_CheckedChanged uses the same order, so keep it. Clearing Checked raises
            // the CheckedChanged handlers, which disable asPanelhlavicka and gBPril4 and clear
            // chBNeschvalZmeny.
            chBcislo2.Enabled = true;
            chBcislo4.Enabled = true;
            chBcislo2.Checked = false;
            chBcislo4.Checked = false;
            chBcislo2.Enabled = Nastav;
            chBcislo4.Enabled = Nastav;
        }
        /// <summary>
        /// Unlike FeedbackAppendix2, this changes only whether appendix 3 is enabled and keeps its
        /// Checked state. A ticked but disabled chBcislo3 therefore still sends Priloha3 = 1.
        /// </summary>
        public void ZPetnaVazba(Boolean Nastav)
        {
            chBcislo3.Enabled = Nastav;
        }
        /// <summary>
        /// Runs once, from the constructor. It has no try/catch, so an exception from the property
        /// queries or from a missing row escapes the constructor.
        /// </summary>
        private void MyInit(IPrvek prvek)
        {
            // najdi SO
            IPrvek prv = prvek;
            // Walks up the parents until it reaches the SO node. This assumes the element has an
            // SO ancestor; the loop has no null check.
            while (prv.TypPrvku != TYP_UZLU.SO)
            {
                prv = prv.Parent;
            }
            // Reads the first cell of the first row, so the query must return at least one row. If
            // the value is not a Boolean (for example DBNull), PouzivatJRBU keeps its default of
            // false.
            Object useJRBU = prv.VratVlastnosti(new string[] { "pouzivat_jrbu" }).Tables[0].Rows[0][0];
            if (useJRBU is Boolean)
                PouzivatJRBU = (Boolean)useJRBU;

            // Assumes the filter typ_firmy>-1 matches at least one row. Convert.ToInt32 throws if
            // typ_firmy is DBNull.
            FirmaDodavatel = Convert.ToInt32((prv as IVarianta).VratVlastnostiZTabulky("g_param", new string[] { "typ_firmy" }, "typ_firmy>-1").Tables[0].Rows[0]["typ_firmy"]);
            // At this point the designer leaves chBcislo2 unchecked, so the header panel starts
            // disabled until appendix 2 is ticked.
            if (this.chBcislo2.Checked)
                this.asPanelhlavicka.Enabled = true;
            else
                this.asPanelhlavicka.Enabled = false;


            // The grid's own buttons are hidden. The grid receives this control so it can call
            // FeedbackAppendix2 and ZPetnaVazba back.
            gridDod = new ucObecnyGridDodatky(prvek, true, PouzivatJRBU, this);
            gridDod.button1.Visible = false;
            gridDod.button2.Visible = false;
            gridDod.button3.Visible = false;
            // Under TORLADOR the captions speak of changes (ZBV); otherwise they speak of
            // amendments.
            if (Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
                this.checkBox4.Text = StringResource.GetString("strJenZmPOl");
            else this.checkBox4.Text = StringResource.GetString("strjenPOlZmenDOd");
            // panel1 is cleared before the grid is added, so the grid is its only child and Dock
            // Fill makes it cover the whole panel.
            Control gr = gridDod;
            this.panel1.Controls.Clear();
            if (gr != null)
            {
                this.panel1.Controls.Add(gr);
                gr.Location = new System.Drawing.Point(0, 0);
                gr.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            gridDod.Enablovani(true);


            // Printing in currency is on by default, overriding the designer state.
            this.checkBoxMena.Checked = true;
            // groupBox3 follows appendix 5, the same rule that chBcislo5_CheckedChanged enforces
            // later.
            this.groupBox3.Enabled = this.chBcislo5.Checked;
            
            if (Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
            {
                this.radioButton5.Text = StringResource.GetString("strAktZBV");
                this.radioButton6.Text = StringResource.GetString("strpredchZBV");
            }
            else
            {
                this.radioButton5.Text = StringResource.GetString("strAktDod");
                this.radioButton6.Text = StringResource.GetString("strpredDod");
            }
            // The appendix 4 options are usable only while appendix 4 is ticked.
            this.gBPril4.Enabled = this.chBcislo4.Checked;
            // Sets the header panel from chBcislo2 again, this time after the grid has been
            // created and enabled.
            asPanelhlavicka.Enabled = this.chBcislo2.Checked;

            // The captions depend on whether the current firm is the investor or the contractor.
            if (RoleFirmy.TypFirmy() == TYP_FIRMY.INVESTOR)
            {
                asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviInv"); 
                asPanelhlavicka.Text = StringResource.GetString("strFirmaVHlavicce");
            }
            else
            {
                asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviDod");
                asPanelhlavicka.Text = StringResource.GetString("strZhotovitelVHlavicce");
            }
        }
        #endregion

        /// <summary>
        /// Standard designer disposal: the container is disposed only when disposing is true, and
        /// base disposal then releases the child controls, including the grid docked in panel1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code. Sizes and texts come from the resource file. The code itself checks
        /// radioButton1, radioButton3, radioButton5, rBZKoreneZ and rBZKoreneH and wires the
        /// CheckedChanged handlers, with layout suspended while the children are added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucZmenaSoupMnozTORLADOR));
            this.groupBox3 = new AspePanel();
            this.groupBox1 = new AspePanel();
            this.radioButton2 = new AspeRadioButton();
            this.radioButton1 = new AspeRadioButton();
            this.checkBox4 = new AspeCheckBox();
            this.checkBox5 = new AspeCheckBox();
            this.checkBox3 = new AspeCheckBox();
            this.groupBox4 = new AspePanel();
            this.radioButton6 = new AspeRadioButton();
            this.radioButton5 = new AspeRadioButton();
            this.groupBox2 = new AspePanel();
            this.radioButton3 = new AspeRadioButton();
            this.radioButton4 = new AspeRadioButton();
            this.checkBox1 = new AspeCheckBox();
            this.checkBoxMena = new AspeCheckBox();
            this.panel1 = new Panel();
            this.chBcislo2 = new AspeCheckBox();
            this.chBcislo3 = new AspeCheckBox();
            this.chBcislo4 = new AspeCheckBox();
            this.chBcislo5 = new AspeCheckBox();
            this.chBNeschvalZmeny = new AspeCheckBox();
            this.gBPril4 = new AspePanel();
            this.asPanel_Zhotovitel_v_zahlavi = new AspePanel();
            this.rBZeStavbyZ = new AspeRadioButton();
            this.rBZKoreneZ = new AspeRadioButton();
            this.rbNetiknoutZ = new AspeRadioButton();
            this.asPanelhlavicka = new AspePanel();
            this.rbNetiknoutH = new AspeRadioButton();
            this.rBZeStavbyH = new AspeRadioButton();
            this.rBZKoreneH = new AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gBPril4.SuspendLayout();
            this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
            this.asPanelhlavicka.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.checkBox4);
            this.groupBox3.Controls.Add(this.checkBox5);
            this.groupBox3.Controls.Add(this.checkBox3);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.checkBox1);
            this.groupBox3.HeaderHeight = 24;
            this.groupBox3.HomeLocation = new System.Drawing.Point(16, 300);
            this.groupBox3.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox3.Name = "groupBox3";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(12, 36);
            this.groupBox1.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox1.Name = "groupBox1";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackColor = System.Drawing.Color.White;
            this.groupBox4.Controls.Add(this.radioButton6);
            this.groupBox4.Controls.Add(this.radioButton5);
            this.groupBox4.HeaderHeight = 24;
            this.groupBox4.HomeLocation = new System.Drawing.Point(12, 120);
            this.groupBox4.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox4.Name = "groupBox4";
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.Checked = true;
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.TabStop = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.Controls.Add(this.radioButton4);
            this.groupBox2.HeaderHeight = 24;
            this.groupBox2.HomeLocation = new System.Drawing.Point(152, 36);
            this.groupBox2.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox2.Name = "groupBox2";
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Checked = true;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // checkBoxMena
            // 
            resources.ApplyResources(this.checkBoxMena, "checkBoxMena");
            this.checkBoxMena.Name = "checkBoxMena";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1.Name = "panel1";
            // 
            // chBcislo2
            // 
            resources.ApplyResources(this.chBcislo2, "chBcislo2");
            this.chBcislo2.Name = "chBcislo2";
            this.chBcislo2.Tag = "X";
            this.chBcislo2.CheckedChanged += new System.EventHandler(this.chBcislo2_CheckedChanged);
            // 
            // chBcislo3
            // 
            resources.ApplyResources(this.chBcislo3, "chBcislo3");
            this.chBcislo3.Name = "chBcislo3";
            this.chBcislo3.Tag = "X";
            // 
            // chBcislo4
            // 
            resources.ApplyResources(this.chBcislo4, "chBcislo4");
            this.chBcislo4.Name = "chBcislo4";
            this.chBcislo4.Tag = "X";
            this.chBcislo4.CheckedChanged += new System.EventHandler(this.chBcislo4_CheckedChanged);
            // 
            // chBcislo5
            // 
            resources.ApplyResources(this.chBcislo5, "chBcislo5");
            this.chBcislo5.Name = "chBcislo5";
            this.chBcislo5.Tag = "X";
            this.chBcislo5.CheckedChanged += new System.EventHandler(this.chBcislo5_CheckedChanged);
            // 
            // chBNeschvalZmeny
            // 
            resources.ApplyResources(this.chBNeschvalZmeny, "chBNeschvalZmeny");
            this.chBNeschvalZmeny.Name = "chBNeschvalZmeny";
            this.chBNeschvalZmeny.UseVisualStyleBackColor = true;
            this.chBNeschvalZmeny.CheckedChanged += new System.EventHandler(this.chBNeschvalZmeny_CheckedChanged);
            // 
            // gBPril4
            // 
            resources.ApplyResources(this.gBPril4, "gBPril4");
            this.gBPril4.BackColor = System.Drawing.Color.White;
            this.gBPril4.Controls.Add(this.chBNeschvalZmeny);
            this.gBPril4.HeaderHeight = 24;
            this.gBPril4.HomeLocation = new System.Drawing.Point(453, 181);
            this.gBPril4.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.gBPril4.Name = "gBPril4";
            // 
            // asPanel_Zhotovitel_v_zahlavi
            // 
            resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
            this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);
            this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(723, 116);
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
            // 
            // rBZeStavbyZ
            // 
            resources.ApplyResources(this.rBZeStavbyZ, "rBZeStavbyZ");
            this.rBZeStavbyZ.Name = "rBZeStavbyZ";
            this.rBZeStavbyZ.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            // 
            // rBZKoreneZ
            // 
            resources.ApplyResources(this.rBZKoreneZ, "rBZKoreneZ");
            this.rBZKoreneZ.Checked = true;
            this.rBZKoreneZ.Name = "rBZKoreneZ";
            this.rBZKoreneZ.TabStop = true;
            // 
            // rbNetiknoutZ
            // 
            resources.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
            this.rbNetiknoutZ.Name = "rbNetiknoutZ";
            // 
            // asPanelhlavicka
            // 
            resources.ApplyResources(this.asPanelhlavicka, "asPanelhlavicka");
            this.asPanelhlavicka.BackColor = System.Drawing.Color.White;
            this.asPanelhlavicka.Controls.Add(this.rbNetiknoutH);
            this.asPanelhlavicka.Controls.Add(this.rBZeStavbyH);
            this.asPanelhlavicka.Controls.Add(this.rBZKoreneH);
            this.asPanelhlavicka.HeaderHeight = 24;
            this.asPanelhlavicka.HomeLocation = new System.Drawing.Point(723, 12);
            this.asPanelhlavicka.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelhlavicka.Name = "asPanelhlavicka";
            // 
            // rbNetiknoutH
            // 
            resources.ApplyResources(this.rbNetiknoutH, "rbNetiknoutH");
            this.rbNetiknoutH.Name = "rbNetiknoutH";
            this.rbNetiknoutH.TabStop = true;
            this.rbNetiknoutH.UseVisualStyleBackColor = true;
            // 
            // rBZeStavbyH
            // 
            resources.ApplyResources(this.rBZeStavbyH, "rBZeStavbyH");
            this.rBZeStavbyH.Name = "rBZeStavbyH";
           
            this.rBZeStavbyH.CheckedChanged += new System.EventHandler(this.radioButton23_CheckedChanged);
            // 
            // rBZKoreneH
            // 
            resources.ApplyResources(this.rBZKoreneH, "rBZKoreneH");
            this.rBZKoreneH.Checked = true;
            this.rBZKoreneH.Name = "rBZKoreneH";
            this.rBZKoreneH.TabStop = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucZmenaSoupMnozTORLADOR
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.chBcislo2);
            this.Controls.Add(this.chBcislo3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chBcislo5);
            this.Controls.Add(this.gBPril4);
            this.Controls.Add(this.chBcislo4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
            this.Controls.Add(this.asPanelhlavicka);
            this.Controls.Add(this.checkBoxMena);
            this.Name = "ucZmenaSoupMnozTORLADOR";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gBPril4.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
            this.asPanelhlavicka.ResumeLayout(false);
            this.asPanelhlavicka.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        
        /// <summary>
        /// Vrácí kolekci id objektů
        /// </summary>
        public System.Collections.ArrayList GetCheckedObjects()
        {
            // The numeric codes 2 to 5 identify the options to the report; changing a number
            // changes what the report includes.
            System.Collections.ArrayList Co = new System.Collections.ArrayList();
            if (checkBox1.Checked) Co.Add(2);
            if (checkBoxMena.Checked) Co.Add(3);
            if (checkBox3.Checked) Co.Add(4);
            if (checkBox4.Checked) Co.Add(5);
            // Returns an empty list when none of the four boxes is ticked. With only checkBox1 and
            // checkBoxMena ticked, it returns 2 and 3 in that order.
            return Co;
        }
        #region IParametry Members
        /// <summary>
        /// Vrátí tabulku parametrů pro report
        /// </summary>
        /// <returns>System.Data.DataTable</returns>
        public System.Data.DataTable DejParametry()
        {
            // Builds a new table on every call, so the report sees the control states at the
            // moment of the call.
            return NaplnTabulku();
        }

        /// <summary>
        /// Example: with appendix 2 ticked, rBZeStavbyH chosen and appendix 4 off, the row gets
        /// Priloha2 = 1, zhotovitel_typ = 2, Priloha4 = 0 and zarad_neschvalene = false.
        /// </summary>
        private System.Data.DataTable NaplnTabulku()
        {
            System.Data.DataTable dt = new System.Data.DataTable("Parametry");
            dt.Columns.AddRange(new DataColumn[]{
                                                new System.Data.DataColumn("chci_dodatky", typeof(int[])),
                                                new System.Data.DataColumn("Zmena", typeof(string)),
                                                 new System.Data.DataColumn("Zmena_pr", typeof(string)),
                                                 new System.Data.DataColumn("Por_cislo", typeof(string)),
                                                 new System.Data.DataColumn("Tisk_v_mene", typeof(string)),
                                                 new System.Data.DataColumn("Tisk_ceny", typeof(string)),
                                                 new System.Data.DataColumn("Jen_zmenene", typeof(string)),
                                                 new System.Data.DataColumn("Priloha2", typeof(int)),
                                                 new System.Data.DataColumn("Priloha3", typeof(int)), 
                                                 new System.Data.DataColumn("Priloha4", typeof(int)),
                                                 new System.Data.DataColumn("Priloha5", typeof(int)),
                                                 new System.Data.DataColumn("Typ_sestavy", typeof(int)),
                                                 new System.Data.DataColumn("akt_dod", typeof(int)),
                                                 new System.Data.DataColumn("tisk_akt", typeof(bool)),
                                                 new System.Data.DataColumn("tisk_vsechny_zmeny", typeof(bool)),
                                                 new System.Data.DataColumn("JRBU_Firma", typeof(bool)),
                                                 
                                                 new System.Data.DataColumn("JRBU_Stavba", typeof(bool)),
                                                 new System.Data.DataColumn("zarad_neschvalene", typeof(bool)),
                                                 new System.Data.DataColumn("zhotovitel_typ", typeof(int)),
                                                 new System.Data.DataColumn("ZhotovitelVZahlavi", typeof(int)),
                                                 
                                                });
            // A new row starts with every column DBNull. It is added to the table only after all
            // the assignments below.
            DataRow dr = dt.NewRow();
            // The grid is asked again on each call, so its current selection of amendments is
            // used.
            DataTable dtg = gridDod.DejParametry();


            // Takes only the first row of the grid's parameter table, which must have at least one
            // row.
            dr["chci_dodatky"] = dtg.Rows[0]["chci_dodatky"];
            // The grid's column is named akt_dodatek. Its value is copied into this table under
            // the name akt_dod.
            dr["akt_dod"] = dtg.Rows[0]["akt_dodatek"];
            
            // These columns are string-typed, so the report receives the text "true" or "false",
            // not a bool.
            dr["Zmena"] = radioButton1.Checked ? "true" : "false";
            // radioButton1 and radioButton3 start checked, so by default Zmena and Zmena_pr are
            // both "true". radioButton2 and radioButton4 are never read directly; they matter only
            // by unchecking their partners.
            dr["Zmena_pr"] = radioButton3.Checked ? "true" : "false";
            dr["Por_cislo"] = checkBox3.Checked ? "true" : "false";
            // MyInit forces checkBoxMena on, so this is "true" unless the user clears it on the
            // optional tab.
            dr["Tisk_v_mene"] = checkBoxMena.Checked ? "true" : "false";
            // Inverted: a checked checkBox1 sends "false", meaning prices are not printed.
            dr["Tisk_ceny"] = checkBox1.Checked ? "false" : "true";
            // checkBox1, checkBox3, checkBox4 and checkBox5 sit inside groupBox3, which is
            // disabled while appendix 5 is off. Their Checked values are still written here in
            // that case.
            dr["Jen_zmenene"] = checkBox4.Checked ? "true" : "false";
            // Priloha2 to Priloha5 are int columns. The DataRow converts the assigned bool to 1
            // for checked and 0 for unchecked.
            dr["Priloha2"] = chBcislo2.Checked;
            dr["Priloha3"] = chBcislo3.Checked;
            dr["Priloha4"] = chBcislo4.Checked;
            dr["Priloha5"] = chBcislo5.Checked;
            // True for the current item and false when radioButton6 is chosen. It is true by
            // default because radioButton5 starts checked.
            dr["tisk_akt"] = radioButton5.Checked;
            dr["tisk_vsechny_zmeny"] = checkBox5.Checked;
            // JRBU_Firma comes from the module setting, while JRBU_Stavba is the pouzivat_jrbu
            // value read from the SO in MyInit.
            dr["JRBU_Firma"] = Tools.SdileneObjekty.ModulASPESpravce.JRBU;
            dr["JRBU_Stavba"] = PouzivatJRBU;
            // While the header panel is disabled (appendix 2 off), the report always gets 0,
            // whatever radio button is still checked inside it.
            if (!asPanelhlavicka.Enabled)
                dr["zhotovitel_typ"] = 0;
            else
            {
                // Codes passed to the report: 0 means no firm, 1 means from the root, 2 means from
                // the construction. Only one radio in the panel is checked, so at most one
                // assignment takes effect.
                if (rBZeStavbyH.Checked)
                    dr["zhotovitel_typ"] = 2;
                if (rbNetiknoutH.Checked)
                    dr["zhotovitel_typ"] = 0;
                if (rBZKoreneH.Checked)
                    dr["zhotovitel_typ"] = 1;
            }

            // Uses the same 0/1/2 codes as zhotovitel_typ, but does not depend on any panel being
            // enabled. If no radio in the group is checked, the column stays DBNull.
            if (rbNetiknoutZ.Checked)
                dr["ZhotovitelVZahlavi"] = 0;
            if (rBZKoreneZ.Checked)
                dr["ZhotovitelVZahlavi"] = 1;
            if (rBZeStavbyZ.Checked)
                dr["ZhotovitelVZahlavi"] = 2;

            // Unapproved changes are passed on only together with appendix 4. With appendix 4 off
            // the value is always false, even if the box was left checked.
            if (chBcislo4.Checked)
                dr["zarad_neschvalene"] = chBNeschvalZmeny.Checked;
            else dr["zarad_neschvalene"] = false;
            // The table always holds exactly one row.
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// Povolí nebo zakáže aktuální práva pro tisk reportu
        /// </summary>
        /// <returns>bool</returns>
        public bool PovolTisk()
        {
            // Printing is never blocked by this panel.
            return true;
        }
        #endregion

        /// <summary>
        /// The price and change option groups apply only to appendix 5, so they are switched on and
        /// off together with it.
        /// </summary>
        private void chBcislo5_CheckedChanged(object sender, System.EventArgs e)
        {
            // MyInit sets only groupBox3, and because groupBox1 and groupBox2 are nested inside
            // it, its disabled state already covers them. This handler sets all three explicitly.
            if (chBcislo5.Checked)
            {
                groupBox1.Enabled = true;
                groupBox2.Enabled = true;
                groupBox3.Enabled = true;

            }
            else
            {
                
                groupBox1.Enabled = false;
                groupBox2.Enabled = false;
                groupBox3.Enabled = false;
            }


        }

        private void radioButton6_CheckedChanged(object sender, System.EventArgs e)
        {

        }
        #region IParametrySestavy2 Members

        public String TextChyby
        {
            // Returns a resource key, not display text.
            get { return "strNejsouParametry"; }
        }
        #endregion

        /// <summary>
        /// Ticking the box only enables gBPril4, and chBNeschvalZmeny keeps its value. Because
        /// every untick clears that box, it is false again after appendix 4 has been switched off.
        /// </summary>
        private void chBcislo4_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chBcislo4.Checked)
                gBPril4.Enabled = true;
            else
            {
                // Re-enabled so that chBNeschvalZmeny can be cleared, then disabled again. This
                // way a hidden unapproved-changes choice never survives switching appendix 4 off.
                gBPril4.Enabled = true;
                chBNeschvalZmeny.Checked = false;
                gBPril4.Enabled = false;
            }
        }

        private void chBNeschvalZmeny_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// This has the same effect as setting asPanelhlavicka.Enabled to chBcislo2.Checked, which
        /// is the form MyInit uses.
        /// </summary>
        private void chBcislo2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chBcislo2.Checked)
                asPanelhlavicka.Enabled = true;
            else
                asPanelhlavicka.Enabled = false;
        }

        private void radioButton23_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        private void radioButton7_CheckedChanged(object sender, System.EventArgs e)
        {

        }
    }
 
}
