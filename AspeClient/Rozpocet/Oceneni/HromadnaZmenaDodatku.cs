/*
 * Runs a two-page wizard that overwrites chosen fields on many change orders of one variant in a
 * single pass. The constructor opens the variant, adapts page 2 to the variant's properties and
 * builds the object tree. Each tree selection reloads the grid through NacteniDatDoGridu, and the
 * row choice lives in the grid's vybrano column. NextClick and SelectionChanged share vybranPrvek
 * to hold the wizard on page 1 until a row is ticked. FinishClick validates the ticked options and
 * calls ZmenDodatky, which turns checkbox Tags into SQL updates on r_dodatky and r_polozky_dod.
 * ZmenDodatky then closes or classifies each selected change order through the realisation module.
 */
namespace AspeClient.Rozpocet.Oceneni
{
    using Aldemex.Dms.Shared;
    using AspeClient.modulCiselniky;
    using AspeClient.modulCiselniky.pgs;
    using AspeClient.SdileneCtrls.Expander;
    using AspeClient.SdileneCtrls.Forms;
    using AspeClient.Tools;
    using AspeServer;
    using AspeServer.Interface;
    using C1.Win.C1FlexGrid;
    using Crownwood.Magic.Controls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Two-step wizard. Page 1 picks change orders in a grid filtered by building object or stage,
    /// and page 2 picks which fields to overwrite on all of them. Page 2 uses checkbox Tag numbers
    /// to choose database columns, and the same number means different columns in different panels,
    /// so each panel is read in its own loop in ZmenDodatky.
    /// </summary>
    public class HromadnaZmenaDodatku : AspeBaseForm
    {
        /// <summary>
        /// Opened once in the constructor from kodVarianta. Every query, property lookup and update
        /// in this form goes through it.
        /// </summary>
        private IVarianta varianta;
        /// <summary>
        /// Holds the stage rows last loaded by cbObjekt_BeforeTreeExpand. It is reassigned on each
        /// first expand and read only inside that handler.
        /// </summary>
        private DataSet dsEtapy;
        /// <summary>
        /// Page 1 grid. Its DataSet rows carry the kod, vybrano, Q3_dat_vyprac, Q3_znacka and
        /// Q3_nazev columns that the wizard reads back.
        /// </summary>
        private SdileneCtrls.MR.XGrid grid;
        /// <summary>
        /// Grid data source, replaced on every reload by NacteniDatDoGridu for the code of the
        /// chosen node.
        /// </summary>
        private Ixgrid iGrid;
        /// <summary>
        /// Result flag of KontrolaNecehoZvoleneho. FinishClick clears it before each check because
        /// the recursion can only set it to true.
        /// </summary>
        private bool _neco_je_zvoleno_kezmene = false;
        /// <summary>
        /// Backs JeTrebaRefresh. It is set on the first ZmenDodatky call and nothing in this form
        /// clears it again.
        /// </summary>
        private bool jeTrebaRefresh;
        /// <summary>
        /// Group rows for item classification, loaded only in the non-SZ IBR branch of the
        /// constructor. In every other branch panel9, which holds the classification checkbox, is
        /// hidden.
        /// </summary>
        private DataSet dsSkupinyZBV;
        /// <summary>
        /// Chooses between the SZ_* and za_* column sets in ZmenDodatky. It is fixed once in the
        /// constructor from the SZ_pouzivat_skupiny_dod property.
        /// </summary>
        private bool b_SZ_pouzivat_skupiny_dod;

        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds wizardPage1 for choosing change orders and wizardPage2 for field values. Its Next,
        /// Finish, Cancel and SelectionChanged events drive the whole flow.
        /// </summary>
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Tree combo of the variant's objects and stages. Each node Tag is -1 for the root or the
        /// kod of a stage row, and it is cast to int wherever it is read.
        /// </summary>
        private SdileneCtrls.GALVOTO.comboTreeView cbObjekt;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private System.Windows.Forms.ComboBox comboBoxTyp;
        private SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePickerDatumVypracovani;
        private SdileneCtrls.Expander.AspeDescriptionExpander richTextBox2;
        private SdileneCtrls.Expander.AspeDescriptionExpander richTextBox1;
        private System.Windows.Forms.Panel panel7;
        private SdileneCtrls.TextBoxs.AspeTextBox tbZampar12;
        private SdileneCtrls.TextBoxs.AspeTextBox tbInzenyr;
        private SdileneCtrls.TextBoxs.AspeTextBox tbZamestnanecTorlador;
        private SdileneCtrls.TextBoxs.AspeTextBox tbSpravce;
        private SdileneCtrls.TextBoxs.AspeTextBox tbDozor;
        private SdileneCtrls.TextBoxs.AspeTextBox tbProjektant;
        private SdileneCtrls.TextBoxs.AspeTextBox tbDodavatel;
        private SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePickerDatumSchval;
        /// <summary>
        /// Tag 5 and a direct child of tableLayoutPanel1, so the table-layout loop in ZmenDodatky
        /// maps it to zduvodneni and not to the panel4 Tag 5 column.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox cbZduvodneni;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbDatumSchval;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbDatumVys;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbVypracoval;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbTyp;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbSpravceStavby;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbPopisZmeny;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbStavebniDozor;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbProjektant;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbDodavatel;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbZamestnanecTORLADOR;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbZamestnanecDlePar12;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbInzenyrStavby;
        /// <summary>
        /// Tag 7 in panel3. Its two options sit in panel8, and case 7 in ZmenDodatky reads them by
        /// name because the Tag loops look only at direct children.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox cbUzavren;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSR;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button buttonInverze;
        private System.Windows.Forms.Button buttonNic;
        private System.Windows.Forms.Button buttonVse;
        private System.Windows.Forms.Panel panel6;
        /// <summary>
        /// Preselected in InitializeComponent. Together with aRBNeuzavren it decides whether Tag 7
        /// closes or reopens the selected change orders.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeRadioButton aRBUzavren;
        private SdileneCtrls.TextBoxs.AspeRadioButton aRBNeuzavren;
        private System.Windows.Forms.Panel panel8;
        private SdileneCtrls.TextBoxs.AspeTextBox tbFunkceZamest;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbFunkceZamest;
        private SdileneCtrls.TextBoxs.AspeTextBox aTBSupervize;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbSupervizeN;
        private SdileneCtrls.TextBoxs.AspeRadioButton aRBNezpusobily;
        /// <summary>
        /// Preselected in InitializeComponent, so eligibility is written as 1 unless aRBNezpusobily
        /// is chosen.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeRadioButton aRBZpusobily;
        /// <summary>
        /// Its Tag 33 matches no switch case. ZmenDodatky reads its Checked state directly for the
        /// r_polozky_dod update.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox cbZpusobilost;
        private System.Windows.Forms.Panel panel9;
        /// <summary>
        /// Its Tag 7 is never read, because panel9 is not one of the panels walked by the Tag
        /// loops. The classification step tests Checked directly.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox chbZatrideniPolSkup;
        private System.Windows.Forms.ComboBox cbSkupinyZBV;
        private System.Windows.Forms.Label ltypovaSkupPol;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbVsechnyPol;
        /// <summary>
        /// Preselected in InitializeComponent. The two options are exclusive inside panel9, so
        /// exactly one classification mode runs.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeRadioButton rbPouzeNezatPol;
        private SdileneCtrls.TextBoxs.AspeTextBox aTBIniciatorZmeny;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbIniciatorZmeny;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbZhotovitel7;
        public SdileneCtrls.TextBoxs.AspeTextBox tbZhotovitelPriloha7;
        private SdileneCtrls.TextBoxs.AspeTextBox aTBPredbeznySouhlas;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbPredbeznySouhlas;
        /// <summary>
        /// Both reduced-work checkboxes carry Tag 100, which no switch case handles. chkBMenePrace
        /// turns the update on, and this one holds the value written to souvislost_s_vicepraci.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox chkBMenePraceValue;
        private SdileneCtrls.TextBoxs.AspeCheckBox chkBMenePrace;

        /// <summary>
        /// Set to true once ZmenDodatky has run, so the caller knows to reload its own view of the
        /// change orders.
        /// </summary>
        public bool JeTrebaRefresh
        {
            get
            {
                return jeTrebaRefresh;
            }
        }

        /// <summary>
        /// kodVarianta names the variant whose change orders are edited. InitializeComponent runs
        /// first because everything below reads or moves its controls.
        /// </summary>
        public HromadnaZmenaDodatku(int kodVarianta)
        {
            InitializeComponent();
            // Makes the wizard's inner tab control fill its host, so the pages resize with the
            // form.
            this.wizardControl1.TabControl.Dock = DockStyle.Fill;
            // Skips all database access when the form is opened in the designer, where no variant
            // is available.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // TORLADOR mode changes only texts here. The same flag later picks message strings
                // in NextClick, FinishClick and ZmenDodatky.
                if (SdileneObjekty.ModulASPESpravce.TORLADOR)
                {
                    this.Text = StringResource.GetString("strHromandaZmenaDodTorlador");
                    this.cbZamestnanecDlePar12.Text = StringResource.GetString("strZAmPAr12");
                }
                else
                {
                    this.Text = StringResource.GetString("strHromandaZmenaDod");
                    this.cbZamestnanecDlePar12.Text = StringResource.GetString("strOpravZam");
                }
                label1.Text = StringResource.GetString("strHromadnaZmenDodLObj");
                wizardControl1.BackButton.Text = StringResource.GetString("strHromadnaZmenBackButton");
                wizardControl1.NextButton.Text = StringResource.GetString("strHromadnaZmenNextButton");
                wizardControl1.FinishButton.Text = StringResource.GetString("strHromadnaZmenFinishButton");
                this.cbTyp.Text = StringResource.GetString("strHromadnaZmenCBTyp");
                this.cbVypracoval.Text = StringResource.GetString("strHromadnaZmenCBVypracoval");
                this.cbDatumVys.Text = StringResource.GetString("strHromadnaZmenCBDatumVyst");
                this.cbDatumSchval.Text = StringResource.GetString("strHromadnaZmenCBDatumSchval");
                this.cbZduvodneni.Text = StringResource.GetString("strHromadnaZmenCBZduvodneni");
                this.cbPopisZmeny.Text = StringResource.GetString("strHromadnaZmenCBPopisZmen");
                this.cbUzavren.Text = StringResource.GetString("strHromadnaZmenUzavrit");
                // The variant must be open before any property below is read. It is opened once
                // per form and kept in the varianta field.
                varianta = modulAspe.GlobalObj.modulAspeI.OtevriVariantu(kodVarianta);
                // Read once and tested in both branches below. Null and DBNull both count as off.
                object pouzivatSkupinyDod = varianta.VratVlastnost("pouzivat_skupiny_dod");

                // When the SZ variant flag is set, the signatory checkboxes are relabelled and
                // write to SZ_* columns instead of za_* columns. The attachment-7 field and the
                // item grouping panel are hidden, and the preliminary-consent field takes the
                // attachment-7 position.
                object szPouzivatSkupinyDod = varianta.VratVlastnost("SZ_pouzivat_skupiny_dod");
                // The null and DBNull tests come first, so the bool cast only ever sees a real
                // value.
                if (szPouzivatSkupinyDod != null && szPouzivatSkupinyDod != System.DBNull.Value && (bool)szPouzivatSkupinyDod == true)
                {
                    // Fixes the column set for the signatory Tags in ZmenDodatky for the whole
                    // life of the form.
                    b_SZ_pouzivat_skupiny_dod = true;
                    this.cbDodavatel.Text = StringResource.GetString("strDodTabsUdajeZhotovitel");
                    this.cbProjektant.Text = StringResource.GetString("strDodTabsUdajeAutorskyDozor");
                    this.cbStavebniDozor.Text = StringResource.GetString("strDodTabsUdajeTDS");
                    this.cbSpravceStavby.Text = StringResource.GetString("strDodTabsUdajeZastupceKonzultanta");
                    this.cbSupervizeN.Text = StringResource.GetString("strDodTabsUdajePravnik");
                    this.cbZamestnanecTORLADOR.Text = StringResource.GetString("strDodTabsUdajeOdpovednaOsoba");
                    this.cbInzenyrStavby.Text = StringResource.GetString("strDodTabsUdajeVedouci");
                    this.cbFunkceZamest.Text = StringResource.GetString("strDodTabsUdajeReditel");
                    this.cbZamestnanecDlePar12.Text = StringResource.GetString("strDodTabsUdajeNamestekGR");
                    this.chbZhotovitel7.Visible = false;
                    this.tbZhotovitelPriloha7.Visible = false;
                    // Preliminary consent takes over the position of the hidden attachment-7
                    // checkbox and text box, so panel7 keeps no empty slot.
                    this.cbPredbeznySouhlas.Location = chbZhotovitel7.Location;
                    this.aTBPredbeznySouhlas.Location = tbZhotovitelPriloha7.Location;
                    // Item classification by group is not offered in SZ mode.
                    panel9.Visible = false;
                    // In SZ mode the reduced-work pair keeps its designer position and the panel
                    // sizes stay as designed. Only its visibility follows pouzivat_skupiny_dod.
                    if ((pouzivatSkupinyDod != System.DBNull.Value && pouzivatSkupinyDod != null && (Convert.ToBoolean(pouzivatSkupinyDod))))
                    {
                        this.chkBMenePrace.Visible = true;
                        this.chkBMenePraceValue.Visible = true;
                    }
                    else
                    {
                        this.chkBMenePrace.Visible = false;
                        this.chkBMenePraceValue.Visible = false;
                    }
                }
                else {
                    b_SZ_pouzivat_skupiny_dod = false;
                    // Panels 4 and 7 grow from 147 to 174 pixels high only when the extra
                    // reduced-work checkbox is shown. That checkbox takes the slot of the hidden
                    // change-initiator checkbox.
                    if ((pouzivatSkupinyDod != System.DBNull.Value && pouzivatSkupinyDod != null && (Convert.ToBoolean(pouzivatSkupinyDod))))
                    {
                        panel4.Size = new Size(184, 174);
                        panel7.Size = new Size(692, 174);
                        this.chkBMenePrace.Visible = true;
                        this.chkBMenePraceValue.Visible = true;
                        this.chkBMenePrace.Location = cbIniciatorZmeny.Location;
                        this.chkBMenePraceValue.Location = aTBIniciatorZmeny.Location;
                    }
                    else
                    {
                        panel4.Size = new Size(184, 147);
                        panel7.Size = new Size(692, 147);
                        this.chkBMenePrace.Visible = false;
                        this.chkBMenePraceValue.Visible = false;
                    }
                    // In non-SZ mode the initiator and preliminary-consent fields are hidden.
                    // Their Tags 6 and 11 have no case in the za_* switches of ZmenDodatky anyway.
                    this.cbIniciatorZmeny.Visible = false;
                    this.cbPredbeznySouhlas.Visible = false;
                    // The attachment-7 field is offered only outside SZ mode. Its Tag 12 is
                    // written in either mode if ticked.
                    this.chbZhotovitel7.Visible = true;
                    this.tbZhotovitelPriloha7.Visible = true;
                    this.aTBIniciatorZmeny.Visible = false;
                    this.aTBPredbeznySouhlas.Visible = false;
                    // Item grouping needs both the IBR mode and pouzivat_skupiny_dod. The combo
                    // entries are built as "znacka - nazev", and ZmenDodatky rebuilds the same
                    // string to find the group code again, so both formats must stay identical.
                    if (SdileneObjekty.ModulASPESpravce.IBR && (pouzivatSkupinyDod != null && pouzivatSkupinyDod != System.DBNull.Value && ((bool)pouzivatSkupinyDod == true)))
                    {
                        // Loads group rows with kod, znacka and nazev. The combo text and the
                        // later code lookup in ZmenDodatky both use these columns.
                        dsSkupinyZBV = varianta.VratZaznamySkupinyZBV();
                        foreach (DataRow dr in dsSkupinyZBV.Tables[0].Rows)
                        {
                            // DBNull parts become empty strings. For example, a znacka of A1 with
                            // no name gives "A1 - ", and the lookup in ZmenDodatky builds the same
                            // text because DBNull.ToString() is empty.
                            string poloz = (dr["znacka"] == DBNull.Value ? "" : dr["znacka"].ToString().Trim()) + " - " + (dr["nazev"] == DBNull.Value ? "" : dr["nazev"].ToString().Trim());
                            this.cbSkupinyZBV.Items.Add(poloz);
                        }
                        // The grouping controls start disabled until chbZatrideniPolSkup is
                        // checked.
                        this.rbVsechnyPol.Enabled = this.rbPouzeNezatPol.Enabled = this.cbSkupinyZBV.Enabled = false;
                    }
                    else
                    {
                        panel9.Visible = false;
                    }
                }
                // Read once here. A null, DBNull or false value hides cost eligibility for the
                // whole form.
                object cerpZapocitatelne = varianta.VratVlastnost("cerp_zapocitatelne");
                // Without cerp_zapocitatelne the eligibility controls are hidden and panel3
                // shrinks to 91 pixels high.
                if (cerpZapocitatelne == null || cerpZapocitatelne == System.DBNull.Value || (bool)cerpZapocitatelne == false)
                {
                    this.cbZpusobilost.Visible = false;
                    this.aRBZpusobily.Visible = false;
                    this.aRBNezpusobily.Visible = false;
                    this.panel3.Size = new System.Drawing.Size(876, 91);
                }
                else
                {
                    // With eligibility offered, its two options stay disabled until
                    // cbZpusobilost_CheckedChanged enables them.
                    this.aRBZpusobily.Enabled = false;
                    this.aRBNezpusobily.Enabled = false;
                }
                // Each page subtitle shows the variant's code and name, a blank line, and then the
                // hint for that step.
                wizardPage1.SubTitle = varianta.Znacka.Trim() + " - " + varianta.Nazev.Trim() + "\n\n" +
                    StringResource.GetString((SdileneObjekty.ModulASPESpravce.TORLADOR)?"strVyberDodProZmenuTorlador":"strVyberDodProZmenu");
                wizardPage2.SubTitle = varianta.Znacka.Trim() + " - " + varianta.Nazev.Trim() + "\n\n" +
                    StringResource.GetString("strDodZmenaUdaju");

                // Every tree node in this form uses ImageIndex 0, the slot this icon fills. A
                // missing icon is simply not added.
                Image obrazek = SdileneObjekty.VratImage("obj");
                if (obrazek != null) this.cbObjekt.ImageList.Images.Add(obrazek);

                // Builds the tree with only the root node. Stages are loaded later, when a node is
                // expanded.
                NaplnComboBoxObjekty();

                // Every value control starts disabled or read-only, and its checkbox handler
                // enables it. KontrolaNecehoZvoleneho counts only checked and enabled checkboxes.
                this.comboBoxTyp.SelectedIndex = 0;
                this.comboBoxTyp.Enabled = false;
                this.ucAutoLookSR.Enabled = false;
                this.dateTimePickerDatumVypracovani.Enabled = false;
                this.dateTimePickerDatumSchval.Enabled = false;
                this.richTextBox1.ReadOnly = true;
                this.richTextBox2.ReadOnly = true;
                this.tbDodavatel.Enabled = false;
                this.tbProjektant.Enabled = false;
                this.tbDozor.Enabled = false;
                this.tbSpravce.Enabled = false;
                this.tbZamestnanecTorlador.Enabled = false;
                this.tbInzenyr.Enabled = false;
                this.tbZampar12.Enabled = false;
                this.tbZhotovitelPriloha7.Enabled = false;
                this.tbFunkceZamest.Enabled = false;
                this.aTBIniciatorZmeny.Enabled = false;
                this.aTBPredbeznySouhlas.Enabled = false;
                this.aTBSupervize.Enabled = false;
                this.panel8.Enabled = false;
                // Finish starts disabled. dateTimePickerDatumVypracovani_ValueChanged and
                // wizardControl1_SelectionChanged change its state later.
                wizardControl1.FinishButton.Enabled = false;

            }
            // Processes pending paints and then repaints, so the adjusted layout shows before the
            // form is displayed.
            Update();
            Refresh();
        }

        /// <summary>
        /// The tree gets a single "all objects" root with Tag -1. The "*" child is a placeholder
        /// that makes the node expandable, and cbObjekt_BeforeTreeExpand swaps it for the real
        /// stages.
        /// </summary>
        private void NaplnComboBoxObjekty()
        {
            // Clearing first means a repeated call still leaves just one root.
            cbObjekt.Nodes.Clear();
            TreeNode uzelVsechno = new TreeNode(StringResource.GetString("strVsechnyObjekty"));
            // -1 is the marker every handler uses to tell the root from stage nodes, whose Tags
            // are stage codes.
            uzelVsechno.Tag = -1;
            uzelVsechno.Nodes.Add("*");
            uzelVsechno.ImageIndex = 0;
            cbObjekt.Nodes.Add(uzelVsechno);
            // Selecting the root makes the handlers treat the whole variant as the current scope,
            // through varianta.KodRStrom.
            cbObjekt.SelectedNode = uzelVsechno;
            uzelVsechno.Expand();
        }

        /// <summary>
        /// Reloads the grid for the chosen node and clears all row selections. For a stage node,
        /// the r_strom code is looked up first and the first matching row is used. For the root,
        /// the passed code is used directly.
        /// </summary>
        public void NacteniDatDoGridu(int kodVetyRSObjektu)
        {
            // Stays null for the root, where no r_strom lookup is needed.
            DataSet ds = null;
            // The node Tag, not the parameter, decides which path runs. Callers pass the stage
            // code or varianta.KodRStrom to match it.
            if (((int)this.cbObjekt.SelectedNode.Tag) != -1)
            {
                // Finds the r_strom node of type 12 whose k_vety is the stage code. TOP 1 keeps a
                // single row if several match.
                ds =
                varianta.ProvedPrikazVracejiciData("SELECT TOP 1 kod FROM r_strom WHERE k_typ_uzlu = 12 AND k_vety = " + kodVetyRSObjektu);
            }
            // For a stage, the grid is built from the r_strom kod found above. For the root, the
            // passed code is used as it is.
            iGrid = ((int)this.cbObjekt.SelectedNode.Tag) != -1 ? varianta.VratIXGridDodatky((int)ds.Tables[0].Rows[0]["kod"]) : varianta.VratIXGridDodatky(kodVetyRSObjektu);
            // These columns can never be hidden by the grid settings.
            this.grid.ZakazaneSchovat = new ArrayList();
            // kod must stay visible, because ZmenDodatky finds grid rows with Select("kod = ...")
            // to label its messages.
            this.grid.ZakazaneSchovat.Add("kod");
            this.grid.ZakazaneSchovat.Add("Q3_k_eta1");
            this.grid.ZakazaneSchovat.Add("Q3_k_eta2");
            this.grid.ZakazaneSchovat.Add("Q3_k_eta3");
            this.grid.ZakazaneSchovat.Add("Q3_k_eta4");
            this.grid.ZakazaneSchovat.Add("Q3_k_eta5");
            this.grid.ZakazaneSchovat.Add("Q3_k_eta6");
            this.grid.ZakazaneSchovat.Add("Q3_k_eta7");
            this.grid.ZakazaneSchovat.Add("Q3_k_eta8");
            this.grid.ZakazaneSchovat.Add("Q3_k_eta9");
            this.grid.ZakazaneSchovat.Add("paging_id");
            // Binds the new data source with the saved grid settings named RozpocetSeznamDod4. The
            // row loop below reads grid.DataSet, so this call must come first.
            this.grid.NastavArgumenty(iGrid, "RozpocetSeznamDod4");
            
            // Clears the grid's own row highlight. The tick state lives in the vybrano column and
            // is reset separately below.
            grid.grid.SelectedRows.Clear();
            if (grid.DataSet.Tables[0].Rows.Count > 0)
            {
                // Every row is reset to unselected, so no earlier choice carries over after a
                // reload.
                foreach (DataRow dr in grid.DataSet.Tables[0].Rows)
                {
                    dr["vybrano"] = false;
                }
                // Puts the cursor on the first row. This is skipped for an empty grid, where index
                // 0 would not exist.
                grid.IndexVybranehoRadku = 0;
            }
        }

        /// <summary>
        /// Loads children on first expand only. After that the node no longer has exactly one "*"
        /// child, and later expands return early.
        /// </summary>
        private void cbObjekt_BeforeTreeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // A null node is ignored.
            if (e.Node != null)
            {
                // A stage whose query returned no rows ends with zero children, so it also returns
                // here and is not queried again.
                if (e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Text != "*") return;
                // Stays empty when a stage's r_strom node cannot be found. The check before
                // running the command relies on this.
                string provestPrikaz = string.Empty;
                // The root lists stages directly under the variant. Any other node resolves its
                // r_strom code through k_vety first.
                if ((int)e.Node.Tag == -1)
                {// klikl jsem na -Všechny objekty-
                    // The view is queried by k_predch, so the root lists the stages whose parent
                    // is the variant's r_strom node.
                    provestPrikaz = "select kod,znacka,nazev from dbo.uv_R_r_etapy_var where k_predch = " + varianta.KodRStrom;
                }
                else
                {// vybírám zvolený objekt
                    // For a stage Tag of 57 this gives "k_vety = 57 AND k_typ_uzlu = 12", the same
                    // node type that NacteniDatDoGridu looks up.
                    string podminka =
                        string.Format("k_vety = {0} AND k_typ_uzlu = {1}",
                        e.Node.Tag,
                        12);
                    // Only kod is used from the result. It becomes the k_predch filter for the
                    // child stages.
                    DataSet dsStavba = varianta.VratVlastnostiZTabulky("r_strom",
                        new string[] { "kod", "k_predch" },
                        podminka);
                    if (dsStavba != null && dsStavba.Tables[0].Rows.Count > 0)
                    {
                        provestPrikaz = "select kod,znacka,nazev from dbo.uv_R_r_etapy_var where k_predch = " + dsStavba.Tables[0].Rows[0]["kod"].ToString();
                        dsEtapy = varianta.ProvedPrikazVracejiciData(provestPrikaz);
                    }
                }
                // An empty command means the lookup found nothing, and the "*" placeholder stays
                // in place.
                if (provestPrikaz != string.Empty)
                {
                    // Runs the command for both node kinds. The result replaces whatever dsEtapy
                    // held before.
                    dsEtapy = varianta.ProvedPrikazVracejiciData(provestPrikaz);
                    // The placeholder is removed before the real children are added, so a query
                    // with no rows leaves the node with no children.
                    e.Node.Nodes.Clear();
                    if (dsEtapy != null && dsEtapy.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsEtapy.Tables[0].Rows)
                        {
                            // Node text is "znacka-nazev" with no spaces, unlike the "znacka -
                            // nazev" entries of the group combo.
                            TreeNode novyUzel = e.Node.Nodes.Add(string.Format("{0}-{1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim()));
                            // Each stage gets its own placeholder, so expanding it loads its
                            // sub-stages the same way.
                            novyUzel.Nodes.Add("*");
                            // The boxed kod from the view becomes the Tag. The (int) unboxing
                            // casts elsewhere succeed only if this column holds an int.
                            novyUzel.Tag = dr["kod"];
                            novyUzel.ImageIndex = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancel closes without writing anything, and jeTrebaRefresh stays as it was.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Also called with null arguments after Finish, to reload the grid for the current node.
        /// </summary>
        private void cbObjekt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no node selected, nothing is reloaded.
            if (cbObjekt.SelectedNode != null)
            {
                if ((int)this.cbObjekt.SelectedNode.Tag != -1)
                {//Pokud je vybrán jiný uzel než -Všechny objekty- pak volám naplnění gridu kódem stavby/objektu
                    // Stage nodes pass their Tag, the stage code, and NacteniDatDoGridu then finds
                    // the r_strom node for it.
                    NacteniDatDoGridu((int)this.cbObjekt.SelectedNode.Tag);
                }
                else//Pokud je vybrán uzel -Všechny objekty- pak volám naplnění gridu kódem variantního objektu
                    NacteniDatDoGridu(varianta.KodRStrom);
            }
        }

        /// <summary>
        /// Joins title, first name, surname and trailing title with single spaces. The outer Trim
        /// removes the spaces left by empty titles, so an empty titul_pred gives "Jan Novak" rather
        /// than " Jan Novak".
        /// </summary>
        private string SestavJmeno(frmCisPracovnici f)
        {
            // Each part is read from the Veta record of the employee list through a cast to
            // pgsCisBs. DBNull parts give empty strings because DBNull.ToString() returns an empty
            // string.
            return (((pgsCisBs)f.pgsCisPrac1).Veta["titul_pred"].ToString().TrimEnd()
                    + " "
                    + ((pgsCisBs)f.pgsCisPrac1).Veta["jmeno"].ToString().TrimEnd()
                    + " "
                    + ((pgsCisBs)f.pgsCisPrac1).Veta["prijmeni"].ToString().TrimEnd()
                    + " "
                    + ((pgsCisBs)f.pgsCisPrac1).Veta["titul_za"].ToString().TrimEnd()).Trim();
        }

        /// <summary>
        /// Keeps the wizard on page 1 until NextClick has found at least one selected row. Finish
        /// is disabled again whenever page 1 is shown.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            // Moving to page 2 without a ticked row is undone by jumping back to page 1.
            if (wizardControl1.SelectedIndex == 1 && vybranPrvek == false)
                wizardControl1.SelectedIndex = 0;
            // Whenever page 1 is current, Finish is off, so the update cannot start without
            // passing Next.
            if (wizardControl1.SelectedIndex == 0) wizardControl1.FinishButton.Enabled = false;
        }

        /// <summary>
        /// Set by NextClick from the vybrano column and read by SelectionChanged. It is reset on
        /// every Next from page 1.
        /// </summary>
        private bool vybranPrvek = false;

        /// <summary>
        /// Prefills the authored date with the earliest Q3_dat_vyprac over all grid rows, selected
        /// or not. For example, dates of 5 March and 1 February give 1 February. With an empty grid
        /// the value stays at the current time.
        /// </summary>
        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only Next from page 1 runs the checks. Next on any other page does nothing here.
            if (wizardControl1.SelectedIndex == 0)
            {
                // Reset first, so a selection from an earlier batch cannot let the wizard pass.
                vybranPrvek = false;
                DateTime minDatum = DateTime.Now;
                // j marks whether the first row has been read. The first row's date starts the
                // minimum search, and later rows only replace it when they are earlier.
                int j = 0;
                foreach (DataRow dr in grid.DataSet.Tables[0].Rows)
                {
                    // Every row is read, ticked or not. vybrano must hold a bool, because it is
                    // cast directly.
                    if ((bool)dr["vybrano"] == true)
                    {
                        vybranPrvek = true;
                    }
                    if (j == 0)
                    {
                        minDatum = Convert.ToDateTime(dr["Q3_dat_vyprac"]);
                        j++;
                    }
                    else if (minDatum > Convert.ToDateTime(dr["Q3_dat_vyprac"]))
                    {
                        minDatum = Convert.ToDateTime(dr["Q3_dat_vyprac"]);
                    }
                }
                // Prefilled even if the authored date will not be changed. It is written only when
                // cbDatumVys is ticked.
                dateTimePickerDatumVypracovani.Value = minDatum;
                // The approval date defaults to now on every pass through page 1.
                dateTimePickerDatumSchval.Value = DateTime.Now;

                // The message only informs the user. SelectionChanged is what keeps the wizard on
                // page 1.
                if (vybranPrvek == false)
                {
                    if (SdileneObjekty.ModulASPESpravce.TORLADOR)
                    {
                        MessageBox.Show(StringResource.GetString("strNebylyVybranyDodatkyTorlador"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(StringResource.GetString("strNebylyVybranyDodatky"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Checks that at least one enabled field checkbox is ticked. If the grouping is ticked, a
        /// group must also be chosen. Only then does it write the changes and ask whether
        /// to continue with another batch.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            // Cleared each time, because the form can run several batches and the recursion never
            // clears the flag.
            _neco_je_zvoleno_kezmene = false;
            // Walks every control on page 2, including those nested in panels.
            KontrolaNecehoZvoleneho(wizardPage2.Controls);
            // A ticked grouping with no group chosen counts as no choice, because ZmenDodatky
            // reads the combo's SelectedItem to find the group code.
            if (_neco_je_zvoleno_kezmene == false || (chbZatrideniPolSkup.Checked && cbSkupinyZBV.SelectedIndex == -1))
            {
                MessageBox.Show(StringResource.GetString("strNebylaZvolenaAkceNeniCoMenit"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Writes all ticked changes for the rows ticked on page 1, while that selection is
            // still in the grid.
            ZmenDodatky();
            string zacatekHlaseni = string.Empty;
            // The message is the resource text followed by the number of ticked rows. For example,
            // three ticked rows make it end in 3.
            if (SdileneObjekty.ModulASPESpravce.TORLADOR)
            {
                // The count is read before the grid reload below, because the reload clears every
                // selection.
                zacatekHlaseni = StringResource.GetString("strHromadnaZmenaDodTorlador") + this.grid.vyberVratOznacene().Count;
            }
            else
            {
                zacatekHlaseni = StringResource.GetString("strHromadnaZmenaDod") + this.grid.vyberVratOznacene().Count;
            }
            // Null arguments are enough, since the handler reads only cbObjekt. The reload shows
            // the written values and clears every tick.
            cbObjekt_SelectedIndexChanged(null, null);
            // No is the default button, so pressing Enter closes the form.
            if (MessageBox.Show(zacatekHlaseni + StringResource.GetString("strNewLinePokracovatVeZmenach"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Continuing returns to page 1 with a freshly reloaded, unselected grid.
                this.wizardControl1.SelectedIndex = 0;
                // The grid is reloaded a second time for the same node after the switch back to
                // page 1.
                cbObjekt_SelectedIndexChanged(null, null);
            }
            else
            {
                // Closing leaves JeTrebaRefresh true for the caller.
                this.Close();
            }
        }

        /// <summary>
        /// Doubles apostrophes for use inside a quoted SQL literal, so O'Neil becomes O''Neil. Null
        /// passes through as null.
        /// </summary>
        private static string OsetriText(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Builds one UPDATE on r_dodatky from the ticked fields, then runs separate updates on
        /// items for eligibility and reduced work. After that it closes change orders and
        /// classifies items into groups, each handled per change order.
        /// </summary>
        private void ZmenDodatky()
        {
            // Set before any statement runs, so it is already true whichever steps below end up
            // doing work.
            jeTrebaRefresh = true;
            // This exact prefix is compared later to tell whether any column was added.
            string provest = "UPDATE r_dodatky SET";
            // tb holds each parsed Tag and is later reused for each parsed change-order code.
            // int.TryParse sets it to 0 when parsing fails, and 0 matches no case.
            int tb;
            // prvni marks the first WHERE term, so only later terms get OR. It is reset before
            // each later statement.
            bool prvni = true;
            // panel3 holds the type, author, both date and closing checkboxes, with Tags 1-4 and
            // 7. cbZpusobilost has Tag 33, matches no case here, and is handled further down.
            foreach (Control c in panel3.Controls)
            {
                // Only direct children that are AspeCheckBox controls are read. Unlike
                // KontrolaNecehoZvoleneho, Enabled is not tested here.
                if (c is SdileneCtrls.TextBoxs.AspeCheckBox)
                {
                    if (((SdileneCtrls.TextBoxs.AspeCheckBox)c).Checked == true)
                    {
                        int.TryParse(((SdileneCtrls.TextBoxs.AspeCheckBox)c).Tag.ToString(), out tb);
                        switch (tb)
                        {
                            // An index outside 0-2 adds nothing. The constructor sets index 0, and
                            // the list style allows no free text.
                            case 1:
                                // Combo index is mapped to the stored value in reverse order:
                                // index 0 writes 2, index 1 writes 1, and index 2 writes 0.
                                switch (comboBoxTyp.SelectedIndex)
                                {
                                    case 0://bez obj.="0"
                                        provest += " typ_dodatku = 2,";
                                        break;
                                    case 1://změnový="1"
                                        provest += " typ_dodatku = 1,";
                                        break;
                                    case 2://méněpraci="2"
                                        provest += " typ_dodatku = 0,";
                                        break;
                                }
                                break;
                            case 2:
                                // The author is taken from the lookup's inner text box and quoted
                                // after its apostrophes are doubled.
                                provest += " vypracoval = '" + OsetriText(ucAutoLookSR.likeTextBox.Text) + "',";
                                break;
                            case 3:
                                // The date is written as year.month.day hour:minute:second without
                                // zero padding. For example, 2 September 2015 at 14:05 becomes
                                // '2015.9.2 14:5:0'.
                                provest += " dat_vyprac = '" + ((DateTime)dateTimePickerDatumVypracovani.Value).Year + "." + ((DateTime)dateTimePickerDatumVypracovani.Value).Month + "." + ((DateTime)dateTimePickerDatumVypracovani.Value).Day + " " + ((DateTime)dateTimePickerDatumVypracovani.Value).Hour + ":" + ((DateTime)dateTimePickerDatumVypracovani.Value).Minute + ":" + ((DateTime)dateTimePickerDatumVypracovani.Value).Second + "',";
                                break;
                            case 4:
                                // An empty picker clears the approval date to null.
                                if (dateTimePickerDatumSchval.Value is DateTime)
                                {
                                    provest += " schvaleno = '" + ((DateTime)dateTimePickerDatumSchval.Value).Year + "." + ((DateTime)dateTimePickerDatumSchval.Value).Month + "." + ((DateTime)dateTimePickerDatumSchval.Value).Day + " " + ((DateTime)dateTimePickerDatumSchval.Value).Hour + ":" + ((DateTime)dateTimePickerDatumSchval.Value).Minute + ":" + ((DateTime)dateTimePickerDatumSchval.Value).Second + "',";
                                }
                                else
                                {
                                    provest += " schvaleno = null ,";
                                }
                                break;
                            case 7:
                                // With item categorisation on, this statement can only reopen
                                // change orders. Closing is done further down, per change order,
                                // so that categorised items can be checked first.
                                if (SdileneObjekty.ModulASPESpravce.kategorizacePolozekDodatku(varianta.KodVety))
                                {
                                    // Only reopening is written here. A closing choice adds
                                    // nothing to this statement.
                                    if (aRBNeuzavren.Checked == true) provest += " uzavren = 0,";
                                }
                                else
                                {
                                    // Without categorisation, both choices go straight into this
                                    // statement.
                                    if (aRBUzavren.Checked)
                                        provest += " uzavren = 1,";
                                    else if (aRBNeuzavren.Checked == true)
                                        provest += " uzavren = 0,";
                                }
                                break;
                        }
                    }
                }
            }
            // The justification and description checkboxes sit directly in the table layout with
            // Tags 5 and 6. These Tags mean other columns in panel4.
            foreach (Control c in tableLayoutPanel1.Controls)
            {
                if (c is SdileneCtrls.TextBoxs.AspeCheckBox)
                {
                    if (((SdileneCtrls.TextBoxs.AspeCheckBox)c).Checked == true)
                    {
                        int.TryParse(((SdileneCtrls.TextBoxs.AspeCheckBox)c).Tag.ToString(), out tb);
                        switch (tb)
                        {
                            // richTextBox1 holds the justification. Empty text still writes an
                            // empty string.
                            case 5:
                                provest += " zduvodneni = '" + OsetriText(richTextBox1.Text) + "',";
                                break;
                            // richTextBox2 holds the change description.
                            case 6:
                                provest += " popis_zmen = '" + OsetriText(richTextBox2.Text) + "',";
                                break;
                        }
                    }
                }
            }
            // Tags 1-6 in panel4 select the signatory columns. Which column set is used depends on
            // the SZ variant flag.
            foreach (Control c in panel4.Controls)
            {
                if (c is SdileneCtrls.TextBoxs.AspeCheckBox)
                {
                    if (((SdileneCtrls.TextBoxs.AspeCheckBox)c).Checked == true)
                    {
                        int.TryParse(((SdileneCtrls.TextBoxs.AspeCheckBox)c).Tag.ToString(), out tb);
                        // The same Tag reads the same text box in both branches, and only the
                        // target column changes. For example, Tag 2 writes tbProjektant to
                        // SZ_dozor here or to za_projektanta below.
                        if (b_SZ_pouzivat_skupiny_dod)
                        {
                            switch (tb)
                            {
                                case 1:
                                    provest += " SZ_zhotovitel = '" + OsetriText(tbDodavatel.Text) + "',";
                                    break;
                                case 2:
                                    provest += " SZ_dozor = '" + OsetriText(tbProjektant.Text) + "',";
                                    break;
                                case 3:
                                    provest += " SZ_spravce = '" + OsetriText(tbDozor.Text) + "',";
                                    break;
                                case 4:
                                    provest += " SZ_zastupce = '" + OsetriText(tbSpravce.Text) + "',";
                                    break;
                                case 5:
                                    provest += " SZ_pravnik = '" + OsetriText(aTBSupervize.Text) + "',";
                                    break;
                                // Tag 6 exists only in the SZ set. The za_* switch below has no
                                // case for it.
                                case 6:
                                    provest += " SZ_iniciator_zmeny = '" + OsetriText(aTBIniciatorZmeny.Text) + "',";
                                    break;
                            }
                        }
                        else {
                            // Handles Tags 1-5 only. A ticked Tag 6 adds nothing in this set.
                            switch (tb)
                            {
                                case 1:
                                    provest += " za_dodavatele = '" + OsetriText(tbDodavatel.Text) + "',";
                                    break;
                                case 2:
                                    provest += " za_projektanta = '" + OsetriText(tbProjektant.Text) + "',";
                                    break;
                                case 3:
                                    provest += " za_dozor = '" + OsetriText(tbDozor.Text) + "',";
                                    break;
                                case 4:
                                    provest += " za_spravce = '" + OsetriText(tbSpravce.Text) + "',";
                                    break;
                                case 5:
                                    provest += " za_supervizi = '" + OsetriText(aTBSupervize.Text) + "',";
                                    break;
                            }
                        }
                    }
                }
            }
            // Tags 7-12 in panel7. Tag 12, attachment 7, is written whichever column set is in
            // use.
            foreach (Control c in panel7.Controls)
            {
                if (c is SdileneCtrls.TextBoxs.AspeCheckBox)
                {
                    if (((SdileneCtrls.TextBoxs.AspeCheckBox)c).Checked == true)
                    {
                        int.TryParse(((SdileneCtrls.TextBoxs.AspeCheckBox)c).Tag.ToString(), out tb);
                        // Tested before the branch, so Tag 12 is written in both modes. Neither
                        // switch below has a case 12.
                        if (tb == 12)
                        {
                            provest += " zhotovitel_priloha_7 = '" + OsetriText(tbZhotovitelPriloha7.Text) + "',";
                        }
                        if (b_SZ_pouzivat_skupiny_dod)
                        {
                            switch (tb)
                            {
                                case 7:
                                    provest += " SZ_odpovedna_osoba = '" + OsetriText(tbZamestnanecTorlador.Text) + "',";
                                    break;
                                case 8:
                                    provest += " SZ_vedouci = '" + OsetriText(tbInzenyr.Text) + "',";
                                    break;
                                case 9:
                                    provest += " SZ_reditel = '" + OsetriText(tbFunkceZamest.Text) + "',";
                                    break;
                                case 10:
                                    provest += " SZ_namestek = '" + OsetriText(tbZampar12.Text) + "',";
                                    break;
                                // Tag 11 exists only in the SZ set.
                                case 11:
                                    provest += " SZ_predbezny_souhlas = '" + OsetriText(aTBPredbeznySouhlas.Text) + "',";
                                    break;
                            }
                        }
                        else
                        {
                            // Handles Tags 7-10 only. A ticked Tag 11 adds nothing in this set.
                            switch (tb)
                            {
                                case 7:
                                    provest += " za_zamestnance_torlador = '" + OsetriText(tbZamestnanecTorlador.Text) + "',";
                                    break;
                                case 8:
                                    provest += " za_inzenyra = '" + OsetriText(tbInzenyr.Text) + "',";
                                    break;
                                case 9:
                                    provest += " za_inzenyra_funkce = '" + OsetriText(tbFunkceZamest.Text) + "',";
                                    break;
                                case 10:
                                    provest += " za_zamestnance_12 = '" + OsetriText(tbZampar12.Text) + "',";
                                    break;
                            }
                        }
                    }
                }
            }
            // Nothing is executed if no column was added. The trailing comma of the last fragment
            // is cut before WHERE, for example "SET typ_dodatku = 1, uzavren = 0 WHERE kod = 5 OR
            // kod = 9".
            if (provest != "UPDATE r_dodatky SET")
            {
                // Codes of the rows ticked on page 1. FinishClick reloads the grid only after this
                // method returns, so the selection is still intact.
                ArrayList oznacene = grid.vyberVratOznacene();
                provest = provest.Remove(provest.Length - 1, 1) + " WHERE";
                foreach (object kodDodatku in oznacene)
                {
                    // Each code is parsed back to int. A code that fails to parse becomes 0 and
                    // gives kod = 0.
                    int.TryParse(kodDodatku.ToString(), out tb);
                    if (prvni == true)
                    {
                        provest += " kod = " + tb;
                        prvni = false;
                    }
                    else
                        provest += " OR kod = " + tb;
                }
                // All column changes for all selected change orders go out in this one statement.
                varianta.ProvedObecnyPrikaz(provest, "r_dodatky");
            }

            // This update runs after the r_dodatky update above. A change order reopened in this
            // same run already counts as open, and only items of open change orders are changed.
            if (cbZpusobilost.Checked)
            {
                // Read again from the grid. The selection is the same one used for the update
                // above.
                ArrayList oznacene = grid.vyberVratOznacene();
                prvni = true;
                string provestSpusobitelnost = "UPDATE r_polozky_dod SET ";
                // aRBZpusobily is preselected, so ticking cbZpusobilost without touching the
                // options sets zapocitatelne to 1.
                if (aRBZpusobily.Checked)
                {
                    provestSpusobitelnost += "zapocitatelne = 1 WHERE ";
                }
                else
                {
                    provestSpusobitelnost += "zapocitatelne = 0 WHERE ";
                }

                foreach (object kodDodatku in oznacene)
                {
                    int.TryParse(kodDodatku.ToString(), out tb);
                    if (prvni == true)
                    {
                        // For codes 5 and 9 the condition becomes "(k_dodatek = 5 AND (SELECT
                        // uzavren FROM r_dodatky WHERE kod = 5) = 0) OR (k_dodatek = 9 AND ...)",
                        // so each item checks the open state of its own change order.
                        provestSpusobitelnost += " (k_dodatek = " + tb + " AND (SELECT uzavren FROM r_dodatky WHERE kod = " + tb + ") = 0)";
                        prvni = false;
                    }
                    else
                        provestSpusobitelnost += " OR (k_dodatek = " + tb + " AND (SELECT uzavren FROM r_dodatky WHERE kod = " + tb + ") = 0)";
                }
                // One statement covers the items of all selected change orders.
                varianta.ProvedObecnyPrikaz(provestSpusobitelnost, "r_polozky_dod");
            }

            // Only items with negative quantity are touched. The outer parentheses keep the
            // "mnozstvi<0" test applied to every OR branch.
            if (this.chkBMenePrace.Checked)
            {
                ArrayList oznacene = grid.vyberVratOznacene();
                prvni = true;
                string provestSpusobitelnost = "UPDATE r_polozky_dod SET ";
                // chkBMenePraceValue is cleared whenever chkBMenePrace toggles, so 0 is written
                // unless the value was ticked afterwards.
                if (chkBMenePraceValue.Checked)
                {
                    // The parenthesis opened here is closed after the loop. For codes 5 and 9 this
                    // gives "mnozstvi<0 and ((k_dodatek = 5) OR (k_dodatek = 9))".
                    provestSpusobitelnost += "souvislost_s_vicepraci = 1 WHERE  mnozstvi<0 and (";
                }
                else
                {
                    provestSpusobitelnost += "souvislost_s_vicepraci = 0 WHERE  mnozstvi<0 and (";
                }

                foreach (object kodDodatku in oznacene)
                {
                    int.TryParse(kodDodatku.ToString(), out tb);
                    if (prvni == true)
                    {
                        provestSpusobitelnost += "(k_dodatek = " + tb + ")";
                        prvni = false;
                    }
                    else
                        provestSpusobitelnost += " OR (k_dodatek = " + tb + ")";
                }
                // Closes the parenthesis opened after "mnozstvi<0 and".
                provestSpusobitelnost += ")";
                varianta.ProvedObecnyPrikaz(provestSpusobitelnost, "r_polozky_dod");
            }
            // Runs only when closing is chosen with categorisation on. A null result closes the
            // change order directly. Otherwise, the returned items are listed and that change
            // order stays open.
            if (aRBUzavren.Checked && cbUzavren.Checked && (SdileneObjekty.ModulASPESpravce.kategorizacePolozekDodatku(varianta.KodVety)))
            {

                ImodulRealizace ModulRealizace = null;
                // The categorisation check for closing comes from the realisation module, fetched
                // once for this batch.
                ModulRealizace = SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                // The dialog is created up front but shown only if some change order stays open.
                MsgTextBox msg = new MsgTextBox();
                // Collects message lines in order: one heading, then for each unclosed change
                // order its name, a sub-heading and one line per returned item.
                List<string> neprevedeneKategorie = new List<string>();
                ArrayList presuneDodatky = grid.vyberVratOznacene();
                // Becomes true at the first unclosed change order, and it also keeps the heading
                // from being added a second time.
                bool vypisHlasku = false;
                foreach (object objKodDodatku in presuneDodatky)
                {
                    // Each selected code is unboxed as int. A null table means nothing blocks
                    // closing that change order.
                    DataTable prvky = ModulRealizace.UzavritDodatekKategorieZatrideni((int)objKodDodatku);
                    // Each change order is closed by its own statement, so one that fails the
                    // check does not hold back the others.
                    if (prvky == null)
                        this.varianta.ProvedObecnyPrikaz("UPDATE r_dodatky SET uzavren = 1 WHERE kod = "
                            + objKodDodatku, "r_dodatky");
                    else
                    {
                        // The grid row with the same kod supplies the change order's code and name
                        // for the message.
                        DataRow drDodatek = grid.DataSet.Tables[0].Select("kod = " + (int)objKodDodatku)[0];
                        // The heading is added once, before the first change order that could not
                        // be closed.
                        if (vypisHlasku == false)
                        {
                            if (!SdileneObjekty.ModulASPESpravce.TORLADOR)
                            {
                                neprevedeneKategorie.Add(StringResource.GetString("strHromZmenaDodZatridPol") + Environment.NewLine);
                            }
                            else
                            {
                                neprevedeneKategorie.Add(StringResource.GetString("strHromZmenaDodZatridPolZBV") + Environment.NewLine);
                            }
                        }
                        vypisHlasku = true;
                        if (!SdileneObjekty.ModulASPESpravce.TORLADOR)
                        {
                            // The resource string is a format with two slots, filled with
                            // Q3_znacka and Q3_nazev.
                            neprevedeneKategorie.Add(string.Format(StringResource.GetString("strHromZmenaDodUdajeDod") + Environment.NewLine, drDodatek["Q3_znacka"].ToString().Trim(), drDodatek["Q3_nazev"].ToString().Trim()));
                            neprevedeneKategorie.Add("\t" + StringResource.GetString("strSeznamPolDodZatridKateg") + Environment.NewLine);
                            foreach (DataRow drPrvek in prvky.Rows)
                            {
                                // Each item line fills six format slots in order: porCislo,
                                // znacka, varianta, nazev, mj and mnozstvi, each trimmed on both
                                // sides.
                                neprevedeneKategorie.Add("\t- " + string.Format(StringResource.GetString("strSeznamPolDodZatridKatVypis"), drPrvek["porCislo"].ToString().TrimStart().TrimEnd(), drPrvek["znacka"].ToString().TrimStart().TrimEnd(), drPrvek["varianta"].ToString().TrimStart().TrimEnd(), drPrvek["nazev"].ToString().TrimStart().TrimEnd(), drPrvek["mj"].ToString().TrimStart().TrimEnd(), drPrvek["mnozstvi"].ToString().TrimStart().TrimEnd()) + Environment.NewLine);
                            }
                        }
                        else
                        {
                            // TORLADOR mode uses the ZBV strings with the same two-slot and
                            // six-slot layouts.
                            neprevedeneKategorie.Add(string.Format(StringResource.GetString("strHromZmenaDodUdajeDodZBV") + Environment.NewLine, drDodatek["Q3_znacka"].ToString().Trim(), drDodatek["Q3_nazev"].ToString().Trim()));
                            neprevedeneKategorie.Add("\t" + StringResource.GetString("strSeznamPolDodZatridKategZBV") + Environment.NewLine);
                            foreach (DataRow drPrvek in prvky.Rows)
                            {
                                neprevedeneKategorie.Add("\t- " + string.Format(StringResource.GetString("strSeznamPolDodZatridKatVypisZBV"), drPrvek["porCislo"].ToString().TrimStart().TrimEnd(), drPrvek["znacka"].ToString().TrimStart().TrimEnd(), drPrvek["varianta"].ToString().TrimStart().TrimEnd(), drPrvek["nazev"].ToString().TrimStart().TrimEnd(), drPrvek["mj"].ToString().TrimStart().TrimEnd(), drPrvek["mnozstvi"].ToString().TrimStart().TrimEnd()) + Environment.NewLine);
                            }
                        }
                    }
                }
                // The dialog appears only if at least one change order stayed open.
                if (vypisHlasku)
                {
                    if (!SdileneObjekty.ModulASPESpravce.TORLADOR)
                    {
                        // The title and all collected lines go to the dialog as one array.
                        msg.ShowDialog(StringResource.GetString("strSeznamPolDodZatridTitle"), neprevedeneKategorie.ToArray());
                    }
                    else
                    {
                        msg.ShowDialog(StringResource.GetString("strSeznamPolDodZatridTitleZBV"), neprevedeneKategorie.ToArray());
                    }
                }
            }
            // Finds the group code by comparing the combo text with the "znacka - nazev" string
            // built in the constructor. If nothing matches, the code stays 0.
            if (chbZatrideniPolSkup.Checked)
            {
                // Stays 0 when no group row's text matches the selected item.
                int kodSkupinyZBV = 0;
                ImodulRealizace ModulRealizace = null;
                // The group checks and the classification calls below come from the realisation
                // module.
                ModulRealizace = SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                MsgTextBox msg = new MsgTextBox();
                // Paths of change orders that fail the group-12 check.
                List<string> neprevedeneKategorie = new List<string>();
                // Paths of change orders that fail the group-5 check.
                List<string> neprevedeneKategorieZBV = new List<string>();
                ArrayList presuneDodatky = grid.vyberVratOznacene();
                bool vypisHlasku = false;
                // The loop does not stop at a match, so if two groups build the same text, the
                // last one wins.
                foreach (DataRow dr in dsSkupinyZBV.Tables[0].Rows)
                {
                    // SelectedItem is not null here, because FinishClick rejects a ticked grouping
                    // with no item selected.
                    if (cbSkupinyZBV.SelectedItem.ToString() == dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim())
                    {
                        // The (int) unboxing cast requires kod to be an int column.
                        kodSkupinyZBV = (int)dr["kod"];
                    }
                }
                // When rule checking is on, the group-12 check runs before the group-5 check. A
                // change order failing either is listed and skipped, so its items are left
                // unclassified.
                object kontrolaPravidelSkupin = varianta.VratVlastnost("kontrola_pravidel_skupin_ZBV");
                // foreach (int ...) casts each ArrayList element, so the selected codes must be
                // boxed ints.
                foreach (int objKodDodatku in presuneDodatky)
                {
                    // The rule flag fetched once above is tested for each change order. Null,
                    // DBNull and false all skip the checks.
                    if (kontrolaPravidelSkupin != System.DBNull.Value && kontrolaPravidelSkupin != null && (bool)kontrolaPravidelSkupin == true)
                    {
                        // Only-unclassified mode uses the Nezatridene checks, and all-items mode
                        // below uses the Vsechny checks.
                        if (this.rbPouzeNezatPol.Checked)
                        {
                            if (!ModulRealizace.KontrolaSkupiny12Nezatridene(objKodDodatku, kodSkupinyZBV))
                            {
                                vypisHlasku = true;
                                // The path text identifies the change order in the failure list.
                                string cesta = varianta.VratObjCestuZBV(objKodDodatku);
                                // VratObjCestuZBV returns null for a change order without items,
                                // and that case is not listed.
                                if (cesta != null)//v případě prázdného dodatku se hlásí chyba
                                    neprevedeneKategorie.Add(cesta);
                                continue;
                            }
                            else if (!ModulRealizace.KontrolaSkupiny5Nezatridene(objKodDodatku, kodSkupinyZBV))
                            {
                                vypisHlasku = true;
                                string cesta = varianta.VratObjCestuZBV(objKodDodatku);
                                if (cesta != null)//v případě prázdného dodatku se hlásí chyba
                                    neprevedeneKategorieZBV.Add(cesta);
                                continue;
                            }

                        }
                        // The two options are exclusive, so at most one of these check blocks runs
                        // for a change order.
                        if (this.rbVsechnyPol.Checked)
                        {
                            if (!ModulRealizace.KontrolaSkupiny12Vsechny(objKodDodatku, kodSkupinyZBV))
                            {
                                vypisHlasku = true;
                                string cesta = varianta.VratObjCestuZBV(objKodDodatku);
                                if (cesta != null)
                                    neprevedeneKategorie.Add(cesta);
                                continue;
                            }
                            else if (!ModulRealizace.KontrolaSkupiny5Vsechny(objKodDodatku, kodSkupinyZBV))
                            {
                                vypisHlasku = true;
                                string cesta = varianta.VratObjCestuZBV(objKodDodatku);
                                if (cesta != null)
                                    neprevedeneKategorieZBV.Add(cesta);
                                continue;
                            }
                        }
                    }
                    // Reached for every change order when rule checking is off, or when the change
                    // order passed both checks.
                    if (this.rbPouzeNezatPol.Checked)
                    {
                        // Classifies only the items that have no group yet.
                        ModulRealizace.ZatridNezatridenePolKategDodZatrid(objKodDodatku, kodSkupinyZBV);
                    }
                    if (this.rbVsechnyPol.Checked)
                    {
                        // Classifies every item of the change order into the chosen group.
                        ModulRealizace.ZatriditVsechnyPolKategDodZatrid(objKodDodatku, kodSkupinyZBV);
                    }
                }
                // vypisHlasku can be true while both lists are empty, when every failing change
                // order had a null path. In that case no dialog appears.
                if (vypisHlasku)
                {
                    // Failures of the two checks go under separate headings, each followed by its
                    // own explanation line.
                    if (neprevedeneKategorie.Count != 0 || neprevedeneKategorieZBV.Count != 0)
                    {
                        // Built fresh so that only the sections with entries are shown.
                        List<string> vypis = new List<string>();
                        if (neprevedeneKategorie.Count != 0)
                        {
                            // Both sections share this heading. They differ only in the
                            // explanation line that closes them.
                            vypis.Add(StringResource.GetString("strNelzeZatridNadpis"));
                            foreach (string cesta in neprevedeneKategorie)
                            {
                                vypis.Add(cesta);
                            }
                            vypis.Add(StringResource.GetString("strNelzeZatridPolVeSkup345nelze12"));
                        }
                        if (neprevedeneKategorieZBV.Count != 0)
                        {
                            vypis.Add(StringResource.GetString("strNelzeZatridNadpis"));
                            foreach (string cesta in neprevedeneKategorieZBV)
                            {
                                vypis.Add(cesta);
                            }
                            vypis.Add(StringResource.GetString("strNelzeZatridPolVeSkup5pouze5"));
                        }
                        // One dialog shows both sections, group-12 failures first.
                        msg.ShowDialog(StringResource.GetString("strNelzeZatridTitle"), vypis.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Walks the whole control tree recursively. Only checkboxes that are both checked and
        /// enabled count, so a ticked but disabled option is ignored.
        /// </summary>
        private void KontrolaNecehoZvoleneho(Control.ControlCollection cc)
        {
            // Each control is tested and then descended into, so nested panels such as panel3,
            // panel8 and panel9 are covered.
            foreach (Control c in cc)
            {
                // The test is on CheckBox, so radio buttons never count. A chosen option alone
                // does not pass the check.
                if (((c is CheckBox) && ((c as CheckBox).Checked == true) && ((c as CheckBox).Enabled == true)))
                {
                    _neco_je_zvoleno_kezmene = true;
                }
                // Recursion continues into controls that have no children, which simply returns.
                KontrolaNecehoZvoleneho(c.Controls);
            }
        }

        /// <summary>
        /// Each of these handlers enables the value control that the constructor disabled, so a
        /// value can be edited only while its checkbox is ticked.
        /// </summary>
        private void cbTyp_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxTyp.Enabled = cbTyp.Checked;
        }

        private void cbVypracoval_CheckedChanged(object sender, EventArgs e)
        {
            ucAutoLookSR.Enabled = cbVypracoval.Checked;
        }

        private void cbDatumVys_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerDatumVypracovani.Enabled = cbDatumVys.Checked;
        }

        private void cbDatumSchval_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerDatumSchval.Enabled = cbDatumSchval.Checked;
        }

        private void cbZduvodneni_CheckedChanged(object sender, EventArgs e)
        {
            // The text areas are made read-only rather than disabled, so their text stays readable
            // while unticked.
            richTextBox1.ReadOnly = !(cbZduvodneni.Checked);
        }

        private void cbPopisZmeny_CheckedChanged(object sender, EventArgs e)
        {
            richTextBox2.ReadOnly = !(cbPopisZmeny.Checked);
        }

        private void cbDodavatel_CheckedChanged(object sender, EventArgs e)
        {
            tbDodavatel.Enabled = cbDodavatel.Checked;
        }

        private void cbProjektant_CheckedChanged(object sender, EventArgs e)
        {
            tbProjektant.Enabled = cbProjektant.Checked;
        }

        private void cbStavebniDozor_CheckedChanged(object sender, EventArgs e)
        {
            tbDozor.Enabled = cbStavebniDozor.Checked;
        }

        private void cbSpravceStavby_CheckedChanged(object sender, EventArgs e)
        {
            tbSpravce.Enabled = cbSpravceStavby.Checked;
        }

        private void cbZamestnanecTORLADOR_CheckedChanged(object sender, EventArgs e)
        {
            tbZamestnanecTorlador.Enabled = cbZamestnanecTORLADOR.Checked;
        }

        private void cbInzenyrStavby_CheckedChanged(object sender, EventArgs e)
        {
            tbInzenyr.Enabled = cbInzenyrStavby.Checked;
        }

        /// <summary>
        /// cbSupervizeN is Tag 5 in panel4 and writes aTBSupervize to za_supervizi or SZ_pravnik.
        /// </summary>
        private void cbSupervize_CheckedChanged(object sender, EventArgs e)
        {
            aTBSupervize.Enabled = cbSupervizeN.Checked;
        }

        private void cbZamestnanecDlePar12_CheckedChanged(object sender, EventArgs e)
        {
            tbZampar12.Enabled = cbZamestnanecDlePar12.Checked;
        }

        /// <summary>
        /// Only column 0, the selection checkbox, can be edited.
        /// </summary>
        private void grid_BeforeColEdit(object sender, SdileneCtrls.MR.XGrid.ColEditEventArgs e)
        {
            // Every column except the selection checkbox cancels editing, so ticking rows is the
            // only change possible in the grid.
            if (e.col != 0)
                e.Cancel = true;
        }

        /// <summary>
        /// Closing change orders and setting cost eligibility cannot both be chosen. The
        /// eligibility checkbox is cleared and locked while closing is selected, and
        /// aRBUzavren_CheckedChanged keeps the same rule.
        /// </summary>
        private void cbUzavren_CheckedChanged(object sender, EventArgs e)
        {
            // panel8 holds both the close and the reopen option, which stay disabled until closing
            // is ticked.
            panel8.Enabled = cbUzavren.Checked;
            // Both conditions are needed. Choosing reopen with cbUzavren ticked leaves eligibility
            // available.
            if (cbUzavren.Checked && aRBUzavren.Checked)
            {
                cbZpusobilost.Checked = false;
                cbZpusobilost.Enabled = false;
            }
            else
            {
                // Re-enabling does not re-tick it, so eligibility must be chosen again.
                cbZpusobilost.Enabled = true;
            }
        }

        private void grid_AfterSort(object sender, EventArgs e)
        {
        }

        private void grid_AfterFilter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the employee list. OK writes the composed name into the lookup's text box, and
        /// Cancel leaves the box as it is.
        /// </summary>
        private void ucAutoLookSR_OnThreeDotButtonClick(object sender)
        {

            // The using block disposes the dialog after its record has been read.
            using (frmCisPracovnici f = new frmCisPracovnici())
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    string ss = SestavJmeno(f);
                    ucAutoLookSR.likeTextBox.Text = ss;
                };
            };
        }

        /// <summary>
        /// Ticks every row through the grid's own selection method.
        /// </summary>
        private void buttonVse_Click(object sender, EventArgs e)
        {
            grid.vyberOznacVsechny();
        }

        /// <summary>
        /// Unticks every row.
        /// </summary>
        private void buttonNic_Click(object sender, EventArgs e)
        {
            grid.vyberOdOznacVsechny();
        }

        /// <summary>
        /// Flips the tick of every row.
        /// </summary>
        private void buttonInverze_Click(object sender, EventArgs e)
        {
            grid.vyberInvertuj();
        }

        /// <summary>
        /// Keeps the selection buttons centred horizontally in panel5.
        /// </summary>
        private void panel5_Resize(object sender, EventArgs e)
        {
            // For example, a panel5 width of 600 and a panel6 width of 240 give X = 300 - 120 =
            // 180. The vertical position is kept.
            panel6.Location = new Point(panel5.Width / 2 - panel6.Width / 2, panel6.Location.Y);
        }

        private void cbFunkceZamest_CheckedChanged(object sender, EventArgs e)
        {
            tbFunkceZamest.Enabled = cbFunkceZamest.Checked;
        }

        /// <summary>
        /// Finish is allowed only while the authored date has a value.
        /// </summary>
        private void dateTimePickerDatumVypracovani_ValueChanged(object sender, EventArgs e)
        {
            // A cleared picker reports DBNull or null, and either one disables Finish.
            if (dateTimePickerDatumVypracovani.Value == DBNull.Value || dateTimePickerDatumVypracovani.Value == null)
            {
                wizardControl1.EnableFinishButton = WizardControl.Status.No;
            }
            else
                wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
        }

        /// <summary>
        /// Both eligibility options follow cbZpusobilost, so the chosen option cannot change while
        /// it is unticked.
        /// </summary>
        private void cbZpusobilost_CheckedChanged(object sender, EventArgs e)
        {
            if (cbZpusobilost.Checked)
            {
                aRBZpusobily.Enabled = true;
                aRBNezpusobily.Enabled = true;
            }
            else
            {
                aRBZpusobily.Enabled = false;
                aRBNezpusobily.Enabled = false;
            }
        }

        /// <summary>
        /// aRBUzavren is ticked in InitializeComponent before this handler is attached, so the lock
        /// first applies after the user changes the option. Unlike cbUzavren_CheckedChanged, it
        /// does not test cbUzavren.
        /// </summary>
        private void aRBUzavren_CheckedChanged(object sender, EventArgs e)
        {
            if (aRBUzavren.Checked)
            {
                cbZpusobilost.Checked = false;
                cbZpusobilost.Enabled = false;
            }
            else
            {
                cbZpusobilost.Enabled = true;
            }
        }

        private void chbZatrideniPolSkup_CheckedChanged(object sender, EventArgs e)
        {
            // The two item options and the group combo are enabled together, only while
            // classification is ticked.
            this.rbPouzeNezatPol.Enabled = this.rbVsechnyPol.Enabled = this.cbSkupinyZBV.Enabled = chbZatrideniPolSkup.Checked;
        }

        private void cbIniciatorZmeny_CheckedChanged(object sender, EventArgs e)
        {
            // Tag 6 text box, written only in SZ mode, to SZ_iniciator_zmeny.
            aTBIniciatorZmeny.Enabled = cbIniciatorZmeny.Checked;
        }

        private void cbPredbeznySouhlas_CheckedChanged(object sender, EventArgs e)
        {
            // Tag 11 text box, written only in SZ mode, to SZ_predbezny_souhlas.
            aTBPredbeznySouhlas.Enabled = cbPredbeznySouhlas.Checked;
        }

        private void chbZhotovitel7_CheckedChanged(object sender, EventArgs e)
        {
            // Tag 12 text box, written to zhotovitel_priloha_7 in either mode.
            tbZhotovitelPriloha7.Enabled = chbZhotovitel7.Checked;
        }

        /// <summary>
        /// Reset to unchecked every time, so the stored value is always chosen anew after toggling.
        /// </summary>
        private void chkBMenePrace_CheckedChanged(object sender, EventArgs e)
        {
            this.chkBMenePraceValue.Checked = false;
            // The value checkbox can be ticked only while the reduced-work option is on.
            this.chkBMenePraceValue.Enabled = this.chkBMenePrace.Checked;
        }

        /// <summary>
        /// Disposes the designer components, then lets the base form release the rest.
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
        /// Creates and lays out every control, sets the checkbox Tags that ZmenDodatky maps to
        /// columns, and attaches all event handlers. Defaults such as aRBUzavren.Checked are set
        /// before their handlers are attached, so those defaults raise no handler calls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HromadnaZmenaDodatku));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.buttonVse = new System.Windows.Forms.Button();
            this.buttonInverze = new System.Windows.Forms.Button();
            this.buttonNic = new System.Windows.Forms.Button();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.comboBoxTyp = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.cbSkupinyZBV = new System.Windows.Forms.ComboBox();
            this.ltypovaSkupPol = new System.Windows.Forms.Label();
            this.grid = new SdileneCtrls.MR.XGrid();
            this.cbObjekt = new SdileneCtrls.GALVOTO.comboTreeView();
            this.chkBMenePraceValue = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbZhotovitel7 = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tbZhotovitelPriloha7 = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.aTBPredbeznySouhlas = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.cbPredbeznySouhlas = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aTBIniciatorZmeny = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbFunkceZamest = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.cbFunkceZamest = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbZamestnanecDlePar12 = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbInzenyrStavby = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbZamestnanecTORLADOR = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tbSpravce = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbDozor = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbZampar12 = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.aTBSupervize = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbInzenyr = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbZamestnanecTorlador = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbProjektant = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbDodavatel = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.aRBNezpusobily = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.aRBZpusobily = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cbZpusobilost = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aRBUzavren = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.aRBNeuzavren = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.dateTimePickerDatumVypracovani = new SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dateTimePickerDatumSchval = new SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.cbTyp = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbUzavren = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbVypracoval = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbDatumVys = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbDatumSchval = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.richTextBox2 = new SdileneCtrls.Expander.AspeDescriptionExpander();
            this.richTextBox1 = new SdileneCtrls.Expander.AspeDescriptionExpander();
            this.chkBMenePrace = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbIniciatorZmeny = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbDodavatel = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbSupervizeN = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbProjektant = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbStavebniDozor = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbSpravceStavby = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbPopisZmeny = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbZduvodneni = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbZatrideniPolSkup = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.rbVsechnyPol = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbPouzeNezatPol = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.ucAutoLookSR = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumVypracovani)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumSchval)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.BackColor = System.Drawing.SystemColors.Control;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 1;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.panel2);
            this.wizardPage1.Controls.Add(this.panel1);
            this.wizardPage1.Controls.Add(this.panel5);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grid);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbObjekt);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel6);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            this.panel5.Resize += new System.EventHandler(this.panel5_Resize);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.buttonVse);
            this.panel6.Controls.Add(this.buttonInverze);
            this.panel6.Controls.Add(this.buttonNic);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // buttonVse
            // 
            resources.ApplyResources(this.buttonVse, "buttonVse");
            this.buttonVse.Name = "buttonVse";
            this.helpProvider.SetShowHelp(this.buttonVse, ((bool)(resources.GetObject("buttonVse.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonVse, resources.GetString("buttonVse.ToolTipTitle"));
            this.buttonVse.UseVisualStyleBackColor = true;
            this.buttonVse.Click += new System.EventHandler(this.buttonVse_Click);
            // 
            // buttonInverze
            // 
            resources.ApplyResources(this.buttonInverze, "buttonInverze");
            this.buttonInverze.Name = "buttonInverze";
            this.helpProvider.SetShowHelp(this.buttonInverze, ((bool)(resources.GetObject("buttonInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonInverze, resources.GetString("buttonInverze.ToolTipTitle"));
            this.buttonInverze.UseVisualStyleBackColor = true;
            this.buttonInverze.Click += new System.EventHandler(this.buttonInverze_Click);
            // 
            // buttonNic
            // 
            resources.ApplyResources(this.buttonNic, "buttonNic");
            this.buttonNic.Name = "buttonNic";
            this.helpProvider.SetShowHelp(this.buttonNic, ((bool)(resources.GetObject("buttonNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonNic, resources.GetString("buttonNic.ToolTipTitle"));
            this.buttonNic.UseVisualStyleBackColor = true;
            this.buttonNic.Click += new System.EventHandler(this.buttonNic_Click);
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.tableLayoutPanel1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel7, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.richTextBox2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.richTextBox1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbPopisZmeny, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbZduvodneni, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel9, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.chkBMenePraceValue);
            this.panel7.Controls.Add(this.chbZhotovitel7);
            this.panel7.Controls.Add(this.tbZhotovitelPriloha7);
            this.panel7.Controls.Add(this.aTBPredbeznySouhlas);
            this.panel7.Controls.Add(this.cbPredbeznySouhlas);
            this.panel7.Controls.Add(this.aTBIniciatorZmeny);
            this.panel7.Controls.Add(this.tbFunkceZamest);
            this.panel7.Controls.Add(this.cbFunkceZamest);
            this.panel7.Controls.Add(this.cbZamestnanecDlePar12);
            this.panel7.Controls.Add(this.cbInzenyrStavby);
            this.panel7.Controls.Add(this.cbZamestnanecTORLADOR);
            this.panel7.Controls.Add(this.tbSpravce);
            this.panel7.Controls.Add(this.tbDozor);
            this.panel7.Controls.Add(this.tbZampar12);
            this.panel7.Controls.Add(this.aTBSupervize);
            this.panel7.Controls.Add(this.tbInzenyr);
            this.panel7.Controls.Add(this.tbZamestnanecTorlador);
            this.panel7.Controls.Add(this.tbProjektant);
            this.panel7.Controls.Add(this.tbDodavatel);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            this.helpProvider.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
            // 
            // panel3
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel3, 2);
            this.panel3.Controls.Add(this.aRBNezpusobily);
            this.panel3.Controls.Add(this.aRBZpusobily);
            this.panel3.Controls.Add(this.cbZpusobilost);
            this.panel3.Controls.Add(this.panel8);
            this.panel3.Controls.Add(this.comboBoxTyp);
            this.panel3.Controls.Add(this.dateTimePickerDatumVypracovani);
            this.panel3.Controls.Add(this.ucAutoLookSR);
            this.panel3.Controls.Add(this.dateTimePickerDatumSchval);
            this.panel3.Controls.Add(this.cbTyp);
            this.panel3.Controls.Add(this.cbUzavren);
            this.panel3.Controls.Add(this.cbVypracoval);
            this.panel3.Controls.Add(this.cbDatumVys);
            this.panel3.Controls.Add(this.cbDatumSchval);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.aRBUzavren);
            this.panel8.Controls.Add(this.aRBNeuzavren);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            this.helpProvider.SetShowHelp(this.panel8, ((bool)(resources.GetObject("panel8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel8, resources.GetString("panel8.ToolTipTitle"));
            // 
            // comboBoxTyp
            // 
            this.comboBoxTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTyp.FormattingEnabled = true;
            this.comboBoxTyp.Items.AddRange(new object[] {
            resources.GetString("comboBoxTyp.Items"),
            resources.GetString("comboBoxTyp.Items1"),
            resources.GetString("comboBoxTyp.Items2")});
            resources.ApplyResources(this.comboBoxTyp, "comboBoxTyp");
            this.comboBoxTyp.Name = "comboBoxTyp";
            this.helpProvider.SetShowHelp(this.comboBoxTyp, ((bool)(resources.GetObject("comboBoxTyp.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxTyp, resources.GetString("comboBoxTyp.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.chkBMenePrace);
            this.panel4.Controls.Add(this.cbIniciatorZmeny);
            this.panel4.Controls.Add(this.cbDodavatel);
            this.panel4.Controls.Add(this.cbSupervizeN);
            this.panel4.Controls.Add(this.cbProjektant);
            this.panel4.Controls.Add(this.cbStavebniDozor);
            this.panel4.Controls.Add(this.cbSpravceStavby);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // panel9
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel9, 2);
            this.panel9.Controls.Add(this.chbZatrideniPolSkup);
            this.panel9.Controls.Add(this.cbSkupinyZBV);
            this.panel9.Controls.Add(this.ltypovaSkupPol);
            this.panel9.Controls.Add(this.rbVsechnyPol);
            this.panel9.Controls.Add(this.rbPouzeNezatPol);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            this.helpProvider.SetShowHelp(this.panel9, ((bool)(resources.GetObject("panel9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel9, resources.GetString("panel9.ToolTipTitle"));
            // 
            // cbSkupinyZBV
            // 
            resources.ApplyResources(this.cbSkupinyZBV, "cbSkupinyZBV");
            this.cbSkupinyZBV.FormattingEnabled = true;
            this.cbSkupinyZBV.Name = "cbSkupinyZBV";
            this.helpProvider.SetShowHelp(this.cbSkupinyZBV, ((bool)(resources.GetObject("cbSkupinyZBV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbSkupinyZBV, resources.GetString("cbSkupinyZBV.ToolTipTitle"));
            // 
            // ltypovaSkupPol
            // 
            resources.ApplyResources(this.ltypovaSkupPol, "ltypovaSkupPol");
            this.ltypovaSkupPol.Name = "ltypovaSkupPol";
            this.helpProvider.SetShowHelp(this.ltypovaSkupPol, ((bool)(resources.GetObject("ltypovaSkupPol.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ltypovaSkupPol, resources.GetString("ltypovaSkupPol.ToolTipTitle"));
            // 
            // grid
            // 
            this.grid.AllowDragDrop = false;
            this.grid.AutoSearch = true;
            this.grid.BackColor = System.Drawing.SystemColors.Window;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.DataSet = null;
            resources.ApplyResources(this.grid, "grid");
            this.grid.EnabledButtonEnabled = false;
            this.grid.FilterButtonEnabled = false;
            this.grid.FilterLine = true;
            this.grid.IndexPredchoziho = 0;
            this.grid.IndexVybranehoRadku = -1;
            this.grid.KodVybranehoRadku = -1;
            this.grid.Name = "grid";
            this.grid.NastaveniGridu = null;
            this.grid.NastaveniVzhledu = null;
            this.grid.PagingEnabled = true;
            this.grid.PamatujOznacene = false;
            this.grid.PocetMistZaTeckou = 4;
            this.grid.PovolHledani = false;
            this.grid.PrereadLines = 50;
            this.grid.RozlisovatFirmu = true;
            this.grid.SearchDelay = 1000;
            this.grid.SettingEnabled = false;
            this.helpProvider.SetShowHelp(this.grid, ((bool)(resources.GetObject("grid.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.grid, resources.GetString("grid.ToolTipTitle"));
            this.grid.ZakazaneSchovat = ((System.Collections.ArrayList)(resources.GetObject("grid.ZakazaneSchovat")));
            this.grid.ZobrazitCheckboxy = true;
            this.grid.AfterSort += new SdileneCtrls.MR.XGrid.AfterSortHandler(this.grid_AfterSort);
            this.grid.AfterFilter += new SdileneCtrls.MR.XGrid.AfterFilterHandler(this.grid_AfterFilter);
            this.grid.BeforeColEdit += new SdileneCtrls.MR.XGrid.ColEditHandler(this.grid_BeforeColEdit);
            // 
            // cbObjekt
            // 
            this.cbObjekt.DropDownHeight = 300;
            this.cbObjekt.DropDownWidth = 278;
            resources.ApplyResources(this.cbObjekt, "cbObjekt");
            this.cbObjekt.Name = "cbObjekt";
            this.cbObjekt.SelectedNode = null;
            this.helpProvider.SetShowHelp(this.cbObjekt, ((bool)(resources.GetObject("cbObjekt.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbObjekt, resources.GetString("cbObjekt.ToolTipTitle"));
            this.cbObjekt.BeforeTreeExpand += new SdileneCtrls.GALVOTO.comboTreeView.dBeforeTreeExpand(this.cbObjekt_BeforeTreeExpand);
            this.cbObjekt.SelectedIndexChanged += new SdileneCtrls.GALVOTO.comboTreeView.dSelectedIndexChanged(this.cbObjekt_SelectedIndexChanged);
            // 
            // chkBMenePraceValue
            // 
            resources.ApplyResources(this.chkBMenePraceValue, "chkBMenePraceValue");
            this.chkBMenePraceValue.Name = "chkBMenePraceValue";
            this.helpProvider.SetShowHelp(this.chkBMenePraceValue, ((bool)(resources.GetObject("chkBMenePraceValue.ShowHelp"))));
            this.chkBMenePraceValue.Tag = "100";
            this.toolTip.SetToolTipTitle(this.chkBMenePraceValue, resources.GetString("chkBMenePraceValue.ToolTipTitle"));
            this.chkBMenePraceValue.UseVisualStyleBackColor = true;
            // 
            // chbZhotovitel7
            // 
            resources.ApplyResources(this.chbZhotovitel7, "chbZhotovitel7");
            this.chbZhotovitel7.Name = "chbZhotovitel7";
            this.helpProvider.SetShowHelp(this.chbZhotovitel7, ((bool)(resources.GetObject("chbZhotovitel7.ShowHelp"))));
            this.chbZhotovitel7.Tag = "12";
            this.toolTip.SetToolTipTitle(this.chbZhotovitel7, resources.GetString("chbZhotovitel7.ToolTipTitle"));
            this.chbZhotovitel7.UseVisualStyleBackColor = true;
            this.chbZhotovitel7.CheckedChanged += new System.EventHandler(this.chbZhotovitel7_CheckedChanged);
            // 
            // tbZhotovitelPriloha7
            // 
            this.tbZhotovitelPriloha7.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbZhotovitelPriloha7.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbZhotovitelPriloha7.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZhotovitelPriloha7.EmptyORFull = true;
            resources.ApplyResources(this.tbZhotovitelPriloha7, "tbZhotovitelPriloha7");
            this.tbZhotovitelPriloha7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZhotovitelPriloha7.MaxLength = 60;
            this.tbZhotovitelPriloha7.Multiline = false;
            this.tbZhotovitelPriloha7.Name = "tbZhotovitelPriloha7";
            this.tbZhotovitelPriloha7.PasswordChar = '\0';
            this.tbZhotovitelPriloha7.PovinnePole = false;
            this.tbZhotovitelPriloha7.ReadOnly = false;
            this.tbZhotovitelPriloha7.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZhotovitelPriloha7, ((bool)(resources.GetObject("tbZhotovitelPriloha7.ShowHelp"))));
            this.tbZhotovitelPriloha7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZhotovitelPriloha7.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbZhotovitelPriloha7, resources.GetString("tbZhotovitelPriloha7.ToolTipTitle"));
            // 
            // aTBPredbeznySouhlas
            // 
            this.aTBPredbeznySouhlas.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.aTBPredbeznySouhlas.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.aTBPredbeznySouhlas.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aTBPredbeznySouhlas.EmptyORFull = true;
            resources.ApplyResources(this.aTBPredbeznySouhlas, "aTBPredbeznySouhlas");
            this.aTBPredbeznySouhlas.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aTBPredbeznySouhlas.MaxLength = 60;
            this.aTBPredbeznySouhlas.Multiline = false;
            this.aTBPredbeznySouhlas.Name = "aTBPredbeznySouhlas";
            this.aTBPredbeznySouhlas.PasswordChar = '\0';
            this.aTBPredbeznySouhlas.PovinnePole = false;
            this.aTBPredbeznySouhlas.ReadOnly = false;
            this.aTBPredbeznySouhlas.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aTBPredbeznySouhlas, ((bool)(resources.GetObject("aTBPredbeznySouhlas.ShowHelp"))));
            this.aTBPredbeznySouhlas.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aTBPredbeznySouhlas.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aTBPredbeznySouhlas, resources.GetString("aTBPredbeznySouhlas.ToolTipTitle"));
            // 
            // cbPredbeznySouhlas
            // 
            resources.ApplyResources(this.cbPredbeznySouhlas, "cbPredbeznySouhlas");
            this.cbPredbeznySouhlas.Name = "cbPredbeznySouhlas";
            this.helpProvider.SetShowHelp(this.cbPredbeznySouhlas, ((bool)(resources.GetObject("cbPredbeznySouhlas.ShowHelp"))));
            this.cbPredbeznySouhlas.Tag = "11";
            this.toolTip.SetToolTipTitle(this.cbPredbeznySouhlas, resources.GetString("cbPredbeznySouhlas.ToolTipTitle"));
            this.cbPredbeznySouhlas.UseVisualStyleBackColor = true;
            this.cbPredbeznySouhlas.CheckedChanged += new System.EventHandler(this.cbPredbeznySouhlas_CheckedChanged);
            // 
            // aTBIniciatorZmeny
            // 
            this.aTBIniciatorZmeny.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.aTBIniciatorZmeny.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.aTBIniciatorZmeny.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aTBIniciatorZmeny.EmptyORFull = true;
            resources.ApplyResources(this.aTBIniciatorZmeny, "aTBIniciatorZmeny");
            this.aTBIniciatorZmeny.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aTBIniciatorZmeny.MaxLength = 32767;
            this.aTBIniciatorZmeny.Multiline = false;
            this.aTBIniciatorZmeny.Name = "aTBIniciatorZmeny";
            this.aTBIniciatorZmeny.PasswordChar = '\0';
            this.aTBIniciatorZmeny.PovinnePole = false;
            this.aTBIniciatorZmeny.ReadOnly = false;
            this.aTBIniciatorZmeny.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aTBIniciatorZmeny, ((bool)(resources.GetObject("aTBIniciatorZmeny.ShowHelp"))));
            this.aTBIniciatorZmeny.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aTBIniciatorZmeny.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aTBIniciatorZmeny, resources.GetString("aTBIniciatorZmeny.ToolTipTitle"));
            // 
            // tbFunkceZamest
            // 
            this.tbFunkceZamest.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbFunkceZamest.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbFunkceZamest.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbFunkceZamest.EmptyORFull = true;
            resources.ApplyResources(this.tbFunkceZamest, "tbFunkceZamest");
            this.tbFunkceZamest.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFunkceZamest.MaxLength = 32767;
            this.tbFunkceZamest.Multiline = false;
            this.tbFunkceZamest.Name = "tbFunkceZamest";
            this.tbFunkceZamest.PasswordChar = '\0';
            this.tbFunkceZamest.PovinnePole = false;
            this.tbFunkceZamest.ReadOnly = false;
            this.tbFunkceZamest.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbFunkceZamest, ((bool)(resources.GetObject("tbFunkceZamest.ShowHelp"))));
            this.tbFunkceZamest.Tag = "9";
            this.tbFunkceZamest.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbFunkceZamest.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbFunkceZamest, resources.GetString("tbFunkceZamest.ToolTipTitle"));
            // 
            // cbFunkceZamest
            // 
            resources.ApplyResources(this.cbFunkceZamest, "cbFunkceZamest");
            this.cbFunkceZamest.Name = "cbFunkceZamest";
            this.helpProvider.SetShowHelp(this.cbFunkceZamest, ((bool)(resources.GetObject("cbFunkceZamest.ShowHelp"))));
            this.cbFunkceZamest.Tag = "9";
            this.toolTip.SetToolTipTitle(this.cbFunkceZamest, resources.GetString("cbFunkceZamest.ToolTipTitle"));
            this.cbFunkceZamest.UseVisualStyleBackColor = true;
            this.cbFunkceZamest.CheckedChanged += new System.EventHandler(this.cbFunkceZamest_CheckedChanged);
            // 
            // cbZamestnanecDlePar12
            // 
            resources.ApplyResources(this.cbZamestnanecDlePar12, "cbZamestnanecDlePar12");
            this.cbZamestnanecDlePar12.Name = "cbZamestnanecDlePar12";
            this.helpProvider.SetShowHelp(this.cbZamestnanecDlePar12, ((bool)(resources.GetObject("cbZamestnanecDlePar12.ShowHelp"))));
            this.cbZamestnanecDlePar12.Tag = "10";
            this.toolTip.SetToolTipTitle(this.cbZamestnanecDlePar12, resources.GetString("cbZamestnanecDlePar12.ToolTipTitle"));
            this.cbZamestnanecDlePar12.UseVisualStyleBackColor = true;
            this.cbZamestnanecDlePar12.CheckedChanged += new System.EventHandler(this.cbZamestnanecDlePar12_CheckedChanged);
            // 
            // cbInzenyrStavby
            // 
            resources.ApplyResources(this.cbInzenyrStavby, "cbInzenyrStavby");
            this.cbInzenyrStavby.Name = "cbInzenyrStavby";
            this.helpProvider.SetShowHelp(this.cbInzenyrStavby, ((bool)(resources.GetObject("cbInzenyrStavby.ShowHelp"))));
            this.cbInzenyrStavby.Tag = "8";
            this.toolTip.SetToolTipTitle(this.cbInzenyrStavby, resources.GetString("cbInzenyrStavby.ToolTipTitle"));
            this.cbInzenyrStavby.UseVisualStyleBackColor = true;
            this.cbInzenyrStavby.CheckedChanged += new System.EventHandler(this.cbInzenyrStavby_CheckedChanged);
            // 
            // cbZamestnanecTORLADOR
            // 
            resources.ApplyResources(this.cbZamestnanecTORLADOR, "cbZamestnanecTORLADOR");
            this.cbZamestnanecTORLADOR.Name = "cbZamestnanecTORLADOR";
            this.helpProvider.SetShowHelp(this.cbZamestnanecTORLADOR, ((bool)(resources.GetObject("cbZamestnanecTORLADOR.ShowHelp"))));
            this.cbZamestnanecTORLADOR.Tag = "7";
            this.toolTip.SetToolTipTitle(this.cbZamestnanecTORLADOR, resources.GetString("cbZamestnanecTORLADOR.ToolTipTitle"));
            this.cbZamestnanecTORLADOR.UseVisualStyleBackColor = true;
            this.cbZamestnanecTORLADOR.CheckedChanged += new System.EventHandler(this.cbZamestnanecTORLADOR_CheckedChanged);
            // 
            // tbSpravce
            // 
            this.tbSpravce.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbSpravce.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbSpravce.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbSpravce.EmptyORFull = true;
            resources.ApplyResources(this.tbSpravce, "tbSpravce");
            this.tbSpravce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbSpravce.MaxLength = 32767;
            this.tbSpravce.Multiline = false;
            this.tbSpravce.Name = "tbSpravce";
            this.tbSpravce.PasswordChar = '\0';
            this.tbSpravce.PovinnePole = false;
            this.tbSpravce.ReadOnly = false;
            this.tbSpravce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbSpravce, ((bool)(resources.GetObject("tbSpravce.ShowHelp"))));
            this.tbSpravce.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbSpravce.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbSpravce, resources.GetString("tbSpravce.ToolTipTitle"));
            // 
            // tbDozor
            // 
            this.tbDozor.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbDozor.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbDozor.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbDozor.EmptyORFull = true;
            resources.ApplyResources(this.tbDozor, "tbDozor");
            this.tbDozor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDozor.MaxLength = 32767;
            this.tbDozor.Multiline = false;
            this.tbDozor.Name = "tbDozor";
            this.tbDozor.PasswordChar = '\0';
            this.tbDozor.PovinnePole = false;
            this.tbDozor.ReadOnly = false;
            this.tbDozor.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbDozor, ((bool)(resources.GetObject("tbDozor.ShowHelp"))));
            this.tbDozor.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDozor.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbDozor, resources.GetString("tbDozor.ToolTipTitle"));
            // 
            // tbZampar12
            // 
            this.tbZampar12.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbZampar12.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbZampar12.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZampar12.EmptyORFull = true;
            resources.ApplyResources(this.tbZampar12, "tbZampar12");
            this.tbZampar12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZampar12.MaxLength = 32767;
            this.tbZampar12.Multiline = false;
            this.tbZampar12.Name = "tbZampar12";
            this.tbZampar12.PasswordChar = '\0';
            this.tbZampar12.PovinnePole = false;
            this.tbZampar12.ReadOnly = false;
            this.tbZampar12.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZampar12, ((bool)(resources.GetObject("tbZampar12.ShowHelp"))));
            this.tbZampar12.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZampar12.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbZampar12, resources.GetString("tbZampar12.ToolTipTitle"));
            // 
            // aTBSupervize
            // 
            this.aTBSupervize.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.aTBSupervize.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.aTBSupervize.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aTBSupervize.EmptyORFull = true;
            resources.ApplyResources(this.aTBSupervize, "aTBSupervize");
            this.aTBSupervize.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aTBSupervize.MaxLength = 32767;
            this.aTBSupervize.Multiline = false;
            this.aTBSupervize.Name = "aTBSupervize";
            this.aTBSupervize.PasswordChar = '\0';
            this.aTBSupervize.PovinnePole = false;
            this.aTBSupervize.ReadOnly = false;
            this.aTBSupervize.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aTBSupervize, ((bool)(resources.GetObject("aTBSupervize.ShowHelp"))));
            this.aTBSupervize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aTBSupervize.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aTBSupervize, resources.GetString("aTBSupervize.ToolTipTitle"));
            // 
            // tbInzenyr
            // 
            this.tbInzenyr.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbInzenyr.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbInzenyr.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbInzenyr.EmptyORFull = true;
            resources.ApplyResources(this.tbInzenyr, "tbInzenyr");
            this.tbInzenyr.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbInzenyr.MaxLength = 32767;
            this.tbInzenyr.Multiline = false;
            this.tbInzenyr.Name = "tbInzenyr";
            this.tbInzenyr.PasswordChar = '\0';
            this.tbInzenyr.PovinnePole = false;
            this.tbInzenyr.ReadOnly = false;
            this.tbInzenyr.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbInzenyr, ((bool)(resources.GetObject("tbInzenyr.ShowHelp"))));
            this.tbInzenyr.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbInzenyr.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbInzenyr, resources.GetString("tbInzenyr.ToolTipTitle"));
            // 
            // tbZamestnanecTorlador
            // 
            this.tbZamestnanecTorlador.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbZamestnanecTorlador.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbZamestnanecTorlador.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZamestnanecTorlador.EmptyORFull = true;
            resources.ApplyResources(this.tbZamestnanecTorlador, "tbZamestnanecTorlador");
            this.tbZamestnanecTorlador.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZamestnanecTorlador.MaxLength = 32767;
            this.tbZamestnanecTorlador.Multiline = false;
            this.tbZamestnanecTorlador.Name = "tbZamestnanecTorlador";
            this.tbZamestnanecTorlador.PasswordChar = '\0';
            this.tbZamestnanecTorlador.PovinnePole = false;
            this.tbZamestnanecTorlador.ReadOnly = false;
            this.tbZamestnanecTorlador.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZamestnanecTorlador, ((bool)(resources.GetObject("tbZamestnanecTorlador.ShowHelp"))));
            this.tbZamestnanecTorlador.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZamestnanecTorlador.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbZamestnanecTorlador, resources.GetString("tbZamestnanecTorlador.ToolTipTitle"));
            // 
            // tbProjektant
            // 
            this.tbProjektant.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbProjektant.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbProjektant.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbProjektant.EmptyORFull = true;
            resources.ApplyResources(this.tbProjektant, "tbProjektant");
            this.tbProjektant.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbProjektant.MaxLength = 32767;
            this.tbProjektant.Multiline = false;
            this.tbProjektant.Name = "tbProjektant";
            this.tbProjektant.PasswordChar = '\0';
            this.tbProjektant.PovinnePole = false;
            this.tbProjektant.ReadOnly = false;
            this.tbProjektant.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbProjektant, ((bool)(resources.GetObject("tbProjektant.ShowHelp"))));
            this.tbProjektant.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbProjektant.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbProjektant, resources.GetString("tbProjektant.ToolTipTitle"));
            // 
            // tbDodavatel
            // 
            this.tbDodavatel.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbDodavatel.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tbDodavatel.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbDodavatel.EmptyORFull = true;
            resources.ApplyResources(this.tbDodavatel, "tbDodavatel");
            this.tbDodavatel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDodavatel.MaxLength = 32767;
            this.tbDodavatel.Multiline = false;
            this.tbDodavatel.Name = "tbDodavatel";
            this.tbDodavatel.PasswordChar = '\0';
            this.tbDodavatel.PovinnePole = false;
            this.tbDodavatel.ReadOnly = false;
            this.tbDodavatel.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbDodavatel, ((bool)(resources.GetObject("tbDodavatel.ShowHelp"))));
            this.tbDodavatel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDodavatel.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbDodavatel, resources.GetString("tbDodavatel.ToolTipTitle"));
            // 
            // aRBNezpusobily
            // 
            resources.ApplyResources(this.aRBNezpusobily, "aRBNezpusobily");
            this.aRBNezpusobily.Name = "aRBNezpusobily";
            this.helpProvider.SetShowHelp(this.aRBNezpusobily, ((bool)(resources.GetObject("aRBNezpusobily.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aRBNezpusobily, resources.GetString("aRBNezpusobily.ToolTipTitle"));
            this.aRBNezpusobily.UseVisualStyleBackColor = true;
            // 
            // aRBZpusobily
            // 
            resources.ApplyResources(this.aRBZpusobily, "aRBZpusobily");
            this.aRBZpusobily.Checked = true;
            this.aRBZpusobily.Name = "aRBZpusobily";
            this.helpProvider.SetShowHelp(this.aRBZpusobily, ((bool)(resources.GetObject("aRBZpusobily.ShowHelp"))));
            this.aRBZpusobily.TabStop = true;
            this.toolTip.SetToolTipTitle(this.aRBZpusobily, resources.GetString("aRBZpusobily.ToolTipTitle"));
            this.aRBZpusobily.UseVisualStyleBackColor = true;
            // 
            // cbZpusobilost
            // 
            resources.ApplyResources(this.cbZpusobilost, "cbZpusobilost");
            this.cbZpusobilost.Name = "cbZpusobilost";
            this.helpProvider.SetShowHelp(this.cbZpusobilost, ((bool)(resources.GetObject("cbZpusobilost.ShowHelp"))));
            this.cbZpusobilost.Tag = "33";
            this.toolTip.SetToolTipTitle(this.cbZpusobilost, resources.GetString("cbZpusobilost.ToolTipTitle"));
            this.cbZpusobilost.UseVisualStyleBackColor = true;
            this.cbZpusobilost.CheckedChanged += new System.EventHandler(this.cbZpusobilost_CheckedChanged);
            // 
            // aRBUzavren
            // 
            resources.ApplyResources(this.aRBUzavren, "aRBUzavren");
            this.aRBUzavren.Checked = true;
            this.aRBUzavren.Name = "aRBUzavren";
            this.helpProvider.SetShowHelp(this.aRBUzavren, ((bool)(resources.GetObject("aRBUzavren.ShowHelp"))));
            this.aRBUzavren.TabStop = true;
            this.toolTip.SetToolTipTitle(this.aRBUzavren, resources.GetString("aRBUzavren.ToolTipTitle"));
            this.aRBUzavren.UseVisualStyleBackColor = true;
            this.aRBUzavren.CheckedChanged += new System.EventHandler(this.aRBUzavren_CheckedChanged);
            // 
            // aRBNeuzavren
            // 
            resources.ApplyResources(this.aRBNeuzavren, "aRBNeuzavren");
            this.aRBNeuzavren.Name = "aRBNeuzavren";
            this.helpProvider.SetShowHelp(this.aRBNeuzavren, ((bool)(resources.GetObject("aRBNeuzavren.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aRBNeuzavren, resources.GetString("aRBNeuzavren.ToolTipTitle"));
            this.aRBNeuzavren.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerDatumVypracovani
            // 
            this.dateTimePickerDatumVypracovani.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dateTimePickerDatumVypracovani.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dateTimePickerDatumVypracovani.Checked = true;
            this.dateTimePickerDatumVypracovani.CustomFormat = null;
            resources.ApplyResources(this.dateTimePickerDatumVypracovani, "dateTimePickerDatumVypracovani");
            this.dateTimePickerDatumVypracovani.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerDatumVypracovani.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerDatumVypracovani.Name = "dateTimePickerDatumVypracovani";
            this.dateTimePickerDatumVypracovani.NullValue = " ";
            this.dateTimePickerDatumVypracovani.PovinnePole = true;
            this.dateTimePickerDatumVypracovani.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dateTimePickerDatumVypracovani, ((bool)(resources.GetObject("dateTimePickerDatumVypracovani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dateTimePickerDatumVypracovani, resources.GetString("dateTimePickerDatumVypracovani.ToolTipTitle"));
            this.dateTimePickerDatumVypracovani.Value = new System.DateTime(2014, 10, 6, 0, 0, 0, 0);
            this.dateTimePickerDatumVypracovani.ValueChanged += new System.EventHandler(this.dateTimePickerDatumVypracovani_ValueChanged);
            // 
            // dateTimePickerDatumSchval
            // 
            this.dateTimePickerDatumSchval.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dateTimePickerDatumSchval.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dateTimePickerDatumSchval.Checked = true;
            this.dateTimePickerDatumSchval.CustomFormat = null;
            resources.ApplyResources(this.dateTimePickerDatumSchval, "dateTimePickerDatumSchval");
            this.dateTimePickerDatumSchval.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerDatumSchval.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerDatumSchval.Name = "dateTimePickerDatumSchval";
            this.dateTimePickerDatumSchval.NullValue = " ";
            this.dateTimePickerDatumSchval.PovinnePole = false;
            this.dateTimePickerDatumSchval.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dateTimePickerDatumSchval, ((bool)(resources.GetObject("dateTimePickerDatumSchval.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dateTimePickerDatumSchval, resources.GetString("dateTimePickerDatumSchval.ToolTipTitle"));
            this.dateTimePickerDatumSchval.Value = new System.DateTime(2015, 9, 2, 0, 0, 0, 0);
            // 
            // cbTyp
            // 
            resources.ApplyResources(this.cbTyp, "cbTyp");
            this.cbTyp.Name = "cbTyp";
            this.helpProvider.SetShowHelp(this.cbTyp, ((bool)(resources.GetObject("cbTyp.ShowHelp"))));
            this.cbTyp.Tag = "1";
            this.toolTip.SetToolTipTitle(this.cbTyp, resources.GetString("cbTyp.ToolTipTitle"));
            this.cbTyp.UseVisualStyleBackColor = true;
            this.cbTyp.CheckedChanged += new System.EventHandler(this.cbTyp_CheckedChanged);
            // 
            // cbUzavren
            // 
            resources.ApplyResources(this.cbUzavren, "cbUzavren");
            this.cbUzavren.Name = "cbUzavren";
            this.helpProvider.SetShowHelp(this.cbUzavren, ((bool)(resources.GetObject("cbUzavren.ShowHelp"))));
            this.cbUzavren.Tag = "7";
            this.toolTip.SetToolTipTitle(this.cbUzavren, resources.GetString("cbUzavren.ToolTipTitle"));
            this.cbUzavren.UseVisualStyleBackColor = true;
            this.cbUzavren.CheckedChanged += new System.EventHandler(this.cbUzavren_CheckedChanged);
            // 
            // cbVypracoval
            // 
            resources.ApplyResources(this.cbVypracoval, "cbVypracoval");
            this.cbVypracoval.Name = "cbVypracoval";
            this.helpProvider.SetShowHelp(this.cbVypracoval, ((bool)(resources.GetObject("cbVypracoval.ShowHelp"))));
            this.cbVypracoval.Tag = "2";
            this.toolTip.SetToolTipTitle(this.cbVypracoval, resources.GetString("cbVypracoval.ToolTipTitle"));
            this.cbVypracoval.UseVisualStyleBackColor = true;
            this.cbVypracoval.CheckedChanged += new System.EventHandler(this.cbVypracoval_CheckedChanged);
            // 
            // cbDatumVys
            // 
            resources.ApplyResources(this.cbDatumVys, "cbDatumVys");
            this.cbDatumVys.Name = "cbDatumVys";
            this.helpProvider.SetShowHelp(this.cbDatumVys, ((bool)(resources.GetObject("cbDatumVys.ShowHelp"))));
            this.cbDatumVys.Tag = "3";
            this.toolTip.SetToolTipTitle(this.cbDatumVys, resources.GetString("cbDatumVys.ToolTipTitle"));
            this.cbDatumVys.UseVisualStyleBackColor = true;
            this.cbDatumVys.CheckedChanged += new System.EventHandler(this.cbDatumVys_CheckedChanged);
            // 
            // cbDatumSchval
            // 
            resources.ApplyResources(this.cbDatumSchval, "cbDatumSchval");
            this.cbDatumSchval.Name = "cbDatumSchval";
            this.helpProvider.SetShowHelp(this.cbDatumSchval, ((bool)(resources.GetObject("cbDatumSchval.ShowHelp"))));
            this.cbDatumSchval.Tag = "4";
            this.toolTip.SetToolTipTitle(this.cbDatumSchval, resources.GetString("cbDatumSchval.ToolTipTitle"));
            this.cbDatumSchval.UseVisualStyleBackColor = true;
            this.cbDatumSchval.CheckedChanged += new System.EventHandler(this.cbDatumSchval_CheckedChanged);
            // 
            // richTextBox2
            // 
            this.richTextBox2.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("richTextBox2.ActionIcon")));
            this.richTextBox2.Container = false;
            this.richTextBox2.ExpandedHeight = 92;
            this.richTextBox2.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("richTextBox2.ExpandIcon")));
            resources.ApplyResources(this.richTextBox2, "richTextBox2");
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.richTextBox2, ((bool)(resources.GetObject("richTextBox2.ShowHelp"))));
            this.richTextBox2.TextColor = System.Drawing.SystemColors.WindowText;
            this.richTextBox2.TextFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.toolTip.SetToolTipTitle(this.richTextBox2, resources.GetString("richTextBox2.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            this.richTextBox1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("richTextBox1.ActionIcon")));
            this.richTextBox1.Container = false;
            this.richTextBox1.ExpandedHeight = 92;
            this.richTextBox1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("richTextBox1.ExpandIcon")));
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.richTextBox1.TextColor = System.Drawing.SystemColors.WindowText;
            this.richTextBox1.TextFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // chkBMenePrace
            // 
            resources.ApplyResources(this.chkBMenePrace, "chkBMenePrace");
            this.chkBMenePrace.Name = "chkBMenePrace";
            this.helpProvider.SetShowHelp(this.chkBMenePrace, ((bool)(resources.GetObject("chkBMenePrace.ShowHelp"))));
            this.chkBMenePrace.Tag = "100";
            this.toolTip.SetToolTipTitle(this.chkBMenePrace, resources.GetString("chkBMenePrace.ToolTipTitle"));
            this.chkBMenePrace.UseVisualStyleBackColor = true;
            this.chkBMenePrace.CheckedChanged += new System.EventHandler(this.chkBMenePrace_CheckedChanged);
            // 
            // cbIniciatorZmeny
            // 
            resources.ApplyResources(this.cbIniciatorZmeny, "cbIniciatorZmeny");
            this.cbIniciatorZmeny.Name = "cbIniciatorZmeny";
            this.helpProvider.SetShowHelp(this.cbIniciatorZmeny, ((bool)(resources.GetObject("cbIniciatorZmeny.ShowHelp"))));
            this.cbIniciatorZmeny.Tag = "6";
            this.toolTip.SetToolTipTitle(this.cbIniciatorZmeny, resources.GetString("cbIniciatorZmeny.ToolTipTitle"));
            this.cbIniciatorZmeny.UseVisualStyleBackColor = true;
            this.cbIniciatorZmeny.CheckedChanged += new System.EventHandler(this.cbIniciatorZmeny_CheckedChanged);
            // 
            // cbDodavatel
            // 
            resources.ApplyResources(this.cbDodavatel, "cbDodavatel");
            this.cbDodavatel.Name = "cbDodavatel";
            this.helpProvider.SetShowHelp(this.cbDodavatel, ((bool)(resources.GetObject("cbDodavatel.ShowHelp"))));
            this.cbDodavatel.Tag = "1";
            this.toolTip.SetToolTipTitle(this.cbDodavatel, resources.GetString("cbDodavatel.ToolTipTitle"));
            this.cbDodavatel.UseVisualStyleBackColor = true;
            this.cbDodavatel.CheckedChanged += new System.EventHandler(this.cbDodavatel_CheckedChanged);
            // 
            // cbSupervizeN
            // 
            resources.ApplyResources(this.cbSupervizeN, "cbSupervizeN");
            this.cbSupervizeN.Name = "cbSupervizeN";
            this.helpProvider.SetShowHelp(this.cbSupervizeN, ((bool)(resources.GetObject("cbSupervizeN.ShowHelp"))));
            this.cbSupervizeN.Tag = "5";
            this.toolTip.SetToolTipTitle(this.cbSupervizeN, resources.GetString("cbSupervizeN.ToolTipTitle"));
            this.cbSupervizeN.UseVisualStyleBackColor = true;
            this.cbSupervizeN.CheckedChanged += new System.EventHandler(this.cbSupervize_CheckedChanged);
            // 
            // cbProjektant
            // 
            resources.ApplyResources(this.cbProjektant, "cbProjektant");
            this.cbProjektant.Name = "cbProjektant";
            this.helpProvider.SetShowHelp(this.cbProjektant, ((bool)(resources.GetObject("cbProjektant.ShowHelp"))));
            this.cbProjektant.Tag = "2";
            this.toolTip.SetToolTipTitle(this.cbProjektant, resources.GetString("cbProjektant.ToolTipTitle"));
            this.cbProjektant.UseVisualStyleBackColor = true;
            this.cbProjektant.CheckedChanged += new System.EventHandler(this.cbProjektant_CheckedChanged);
            // 
            // cbStavebniDozor
            // 
            resources.ApplyResources(this.cbStavebniDozor, "cbStavebniDozor");
            this.cbStavebniDozor.Name = "cbStavebniDozor";
            this.helpProvider.SetShowHelp(this.cbStavebniDozor, ((bool)(resources.GetObject("cbStavebniDozor.ShowHelp"))));
            this.cbStavebniDozor.Tag = "3";
            this.toolTip.SetToolTipTitle(this.cbStavebniDozor, resources.GetString("cbStavebniDozor.ToolTipTitle"));
            this.cbStavebniDozor.UseVisualStyleBackColor = true;
            this.cbStavebniDozor.CheckedChanged += new System.EventHandler(this.cbStavebniDozor_CheckedChanged);
            // 
            // cbSpravceStavby
            // 
            resources.ApplyResources(this.cbSpravceStavby, "cbSpravceStavby");
            this.cbSpravceStavby.Name = "cbSpravceStavby";
            this.helpProvider.SetShowHelp(this.cbSpravceStavby, ((bool)(resources.GetObject("cbSpravceStavby.ShowHelp"))));
            this.cbSpravceStavby.Tag = "4";
            this.toolTip.SetToolTipTitle(this.cbSpravceStavby, resources.GetString("cbSpravceStavby.ToolTipTitle"));
            this.cbSpravceStavby.UseVisualStyleBackColor = true;
            this.cbSpravceStavby.CheckedChanged += new System.EventHandler(this.cbSpravceStavby_CheckedChanged);
            // 
            // cbPopisZmeny
            // 
            resources.ApplyResources(this.cbPopisZmeny, "cbPopisZmeny");
            this.cbPopisZmeny.Name = "cbPopisZmeny";
            this.helpProvider.SetShowHelp(this.cbPopisZmeny, ((bool)(resources.GetObject("cbPopisZmeny.ShowHelp"))));
            this.cbPopisZmeny.Tag = "6";
            this.toolTip.SetToolTipTitle(this.cbPopisZmeny, resources.GetString("cbPopisZmeny.ToolTipTitle"));
            this.cbPopisZmeny.UseVisualStyleBackColor = true;
            this.cbPopisZmeny.CheckedChanged += new System.EventHandler(this.cbPopisZmeny_CheckedChanged);
            // 
            // cbZduvodneni
            // 
            resources.ApplyResources(this.cbZduvodneni, "cbZduvodneni");
            this.cbZduvodneni.Name = "cbZduvodneni";
            this.helpProvider.SetShowHelp(this.cbZduvodneni, ((bool)(resources.GetObject("cbZduvodneni.ShowHelp"))));
            this.cbZduvodneni.Tag = "5";
            this.toolTip.SetToolTipTitle(this.cbZduvodneni, resources.GetString("cbZduvodneni.ToolTipTitle"));
            this.cbZduvodneni.UseVisualStyleBackColor = true;
            this.cbZduvodneni.CheckedChanged += new System.EventHandler(this.cbZduvodneni_CheckedChanged);
            // 
            // chbZatrideniPolSkup
            // 
            resources.ApplyResources(this.chbZatrideniPolSkup, "chbZatrideniPolSkup");
            this.chbZatrideniPolSkup.Name = "chbZatrideniPolSkup";
            this.helpProvider.SetShowHelp(this.chbZatrideniPolSkup, ((bool)(resources.GetObject("chbZatrideniPolSkup.ShowHelp"))));
            this.chbZatrideniPolSkup.Tag = "7";
            this.toolTip.SetToolTipTitle(this.chbZatrideniPolSkup, resources.GetString("chbZatrideniPolSkup.ToolTipTitle"));
            this.chbZatrideniPolSkup.UseVisualStyleBackColor = true;
            this.chbZatrideniPolSkup.CheckedChanged += new System.EventHandler(this.chbZatrideniPolSkup_CheckedChanged);
            // 
            // rbVsechnyPol
            // 
            resources.ApplyResources(this.rbVsechnyPol, "rbVsechnyPol");
            this.rbVsechnyPol.Name = "rbVsechnyPol";
            this.helpProvider.SetShowHelp(this.rbVsechnyPol, ((bool)(resources.GetObject("rbVsechnyPol.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbVsechnyPol, resources.GetString("rbVsechnyPol.ToolTipTitle"));
            this.rbVsechnyPol.UseVisualStyleBackColor = true;
            // 
            // rbPouzeNezatPol
            // 
            resources.ApplyResources(this.rbPouzeNezatPol, "rbPouzeNezatPol");
            this.rbPouzeNezatPol.Checked = true;
            this.rbPouzeNezatPol.Name = "rbPouzeNezatPol";
            this.helpProvider.SetShowHelp(this.rbPouzeNezatPol, ((bool)(resources.GetObject("rbPouzeNezatPol.ShowHelp"))));
            this.rbPouzeNezatPol.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbPouzeNezatPol, resources.GetString("rbPouzeNezatPol.ToolTipTitle"));
            this.rbPouzeNezatPol.UseVisualStyleBackColor = true;
            // 
            // ucAutoLookSR
            // 
            this.ucAutoLookSR.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookSR.ExpressionFilter = null;
            this.ucAutoLookSR.FirstBoxWidth = 80;
            resources.ApplyResources(this.ucAutoLookSR, "ucAutoLookSR");
            this.ucAutoLookSR.Name = "ucAutoLookSR";
            this.ucAutoLookSR.ReadOnly = false;
            this.ucAutoLookSR.SecondTextBoxVisible = true;
            this.ucAutoLookSR.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSR, ((bool)(resources.GetObject("ucAutoLookSR.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSR, resources.GetString("ucAutoLookSR.ToolTipTitle"));
            this.ucAutoLookSR.typCiselniku = TypCiselnika.Pracovnici;
            this.ucAutoLookSR.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSR_OnThreeDotButtonClick);
            // 
            // HromadnaZmenaDodatku
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl1);
            this.Name = "HromadnaZmenaDodatku";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumVypracovani)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumSchval)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
