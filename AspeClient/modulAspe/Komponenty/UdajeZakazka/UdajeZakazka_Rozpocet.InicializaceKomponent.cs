/*
 * Builds this control's layout: expandable panels placed in a table grid, each holding localized
 * numeric, combo and checkbox inputs whose change events go to handlers elsewhere in the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;
using System.Collections.Generic;
using AspeShared;


namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public partial class UdajeZakazka_Rozpocet : AspeBaseControl
    {
        #region Deklarace

        #endregion

        #region Konstruktory, Destruktory

        /// <summary>
        /// Layout is suspended on every container before children are added and resumed only at the
        /// end, so positions are computed once; numeric inputs are wrapped in BeginInit/EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka_Rozpocet));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownZaokrouhl = new
                AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.numericUpDownMnozstvi = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownJednCena = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownCelkCena = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.dropDownObjekt = new
                AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.cbStavDil = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cB_OS_stavb_celek_rename = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbDruhObjektoveSkladby = new
                AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.dropDownDefaulty = new
                AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.labelProcento = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.aspEdbComboCenovaUroven = new
                AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.comboBoxSazba1 = new System.Windows.Forms.ComboBox();
            this.labelDZ = new System.Windows.Forms.Label();
            this.labelSazba = new System.Windows.Forms.Label();
            this.aspeDbComboSeznamDZ = new
                AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.cmbTypCeny = new
                AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.lblTypCeny = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTypVypoctuNormaVykon = new System.Windows.Forms.ComboBox();
            this.comboBoxSazba = new
                AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.groupBox7 = new
                AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.cbNavPolozkaDediPorCislo = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbPorCis = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.comboBoxUdrzba = new
                AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.comboBoxPosloupnost = new
                AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxRozsah = new
                AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.dropDownSazbyDPH = new
                AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxSazbyC = new
                AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox();
            this.textBoxSazbyB = new
                AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox();
            this.textBoxSazbyA = new
                AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.dropDownParametry = new
                AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.chBFidic = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.gbParamFidic = new System.Windows.Forms.Panel();
            this.rbFIDICCerveny = new
                AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbFidicZeleny = new
                AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.acbKontrolaPravidelSkup = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.lPocetAktivit = new System.Windows.Forms.Label();
            this.nUDPocetAktivit = new System.Windows.Forms.NumericUpDown();
            this.acbFinCEF = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.acbSkupinyZBV = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.lFinancovanie = new System.Windows.Forms.Label();
            this.cBFinancovanie = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.nUDKurz = new System.Windows.Forms.NumericUpDown();
            this.chbAltMena2 = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbPouzivatZmenyStavby = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbKategorizaceDod = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbPouzivatVyssiAgregace = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbSledovatStavDod = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbBezUpozorneni = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbPriradParametry = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbProzatimniCeny = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox1 = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.checkBoxVKLAD_PR_DZ = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxPRIRAZ_PR_DZ = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox8 = new System.Windows.Forms.Panel();
            this.radioButton2 = new
                AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new
                AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBoxShodna_mj_na_stavbe = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbKontrola_duplicit_PR_vSD = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxRozdelovatObjekty = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dropDownSkupinaPolozek = new
                AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label13 = new System.Windows.Forms.Label();
            this.cbSkupina = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.comboBoxSkupinaPolozek = new System.Windows.Forms.ComboBox();
            this.buttonGenrovaniXML = new System.Windows.Forms.Button();
            this.dropDownAltLan = new
                AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.gbJazyk = new System.Windows.Forms.Panel();
            this.checkBoxPovoleniAltJazyka = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.acbZBVProSZ = new
                AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)
                (this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.dropDownZaokrouhl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)
                (this.numericUpDownMnozstvi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)
                (this.numericUpDownJednCena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)
                (this.numericUpDownCelkCena)).BeginInit();
            this.dropDownObjekt.SuspendLayout();
            this.dropDownDefaulty.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.dropDownSazbyDPH.SuspendLayout();
            this.dropDownParametry.SuspendLayout();
            this.gbParamFidic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)
                (this.nUDPocetAktivit)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)
                (this.nUDKurz)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.dropDownSkupinaPolozek.SuspendLayout();
            this.dropDownAltLan.SuspendLayout();
            this.gbJazyk.SuspendLayout();
            this.SuspendLayout();
            //
            // errorProvider
            //
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // tableLayoutPanel1
            //
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dropDownZaokrouhl, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownObjekt, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.dropDownDefaulty, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox7, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.dropDownSazbyDPH, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownParametry, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dropDownSkupinaPolozek, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownAltLan, 4, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // dropDownZaokrouhl
            // 
            this.dropDownZaokrouhl.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownZaokrouhl.ActionIcon")));
            this.dropDownZaokrouhl.Controls.Add(this.numericUpDownMnozstvi);
            this.dropDownZaokrouhl.Controls.Add(this.numericUpDownJednCena);
            this.dropDownZaokrouhl.Controls.Add(this.label6);
            this.dropDownZaokrouhl.Controls.Add(this.label7);
            this.dropDownZaokrouhl.Controls.Add(this.numericUpDownCelkCena);
            this.dropDownZaokrouhl.Controls.Add(this.label14);
            resources.ApplyResources(this.dropDownZaokrouhl, "dropDownZaokrouhl");
            this.dropDownZaokrouhl.ExpandedHeight = 132;
            this.dropDownZaokrouhl.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownZaokrouhl.ExpandIcon")));
            this.dropDownZaokrouhl.Name = "dropDownZaokrouhl";
            this.helpProvider.SetShowHelp(this.dropDownZaokrouhl, ((bool)(resources.GetObject("dropDownZaokrouhl.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownZaokrouhl, resources.GetString("dropDownZaokrouhl.ToolTipTitle"));
            // 
            // numericUpDownMnozstvi
            // 
            resources.ApplyResources(this.numericUpDownMnozstvi, "numericUpDownMnozstvi");
            this.numericUpDownMnozstvi.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericUpDownMnozstvi.Name = "numericUpDownMnozstvi";
            this.helpProvider.SetShowHelp(this.numericUpDownMnozstvi, ((bool)(resources.GetObject("numericUpDownMnozstvi.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.numericUpDownMnozstvi, resources.GetString("numericUpDownMnozstvi.ToolTipTitle"));
            this.numericUpDownMnozstvi.ValueChanged += new System.EventHandler(this.numericUpDownMnozstvi_ValueChanged);
            // 
            // numericUpDownJednCena
            // 
            resources.ApplyResources(this.numericUpDownJednCena, "numericUpDownJednCena");
            this.numericUpDownJednCena.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDownJednCena.Name = "numericUpDownJednCena";
            this.helpProvider.SetShowHelp(this.numericUpDownJednCena, ((bool)(resources.GetObject("numericUpDownJednCena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.numericUpDownJednCena, resources.GetString("numericUpDownJednCena.ToolTipTitle"));
            this.numericUpDownJednCena.ValueChanged += new System.EventHandler(this.numericUpDownJednCena_ValueChanged);
            this.numericUpDownJednCena.CausesValidationChanged += new System.EventHandler(this.numericUpDownJednCena_ValueChanged);
            this.numericUpDownJednCena.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownJednCena_Validating);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // numericUpDownCelkCena
            // 
            resources.ApplyResources(this.numericUpDownCelkCena, "numericUpDownCelkCena");
            this.numericUpDownCelkCena.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDownCelkCena.Name = "numericUpDownCelkCena";
            this.helpProvider.SetShowHelp(this.numericUpDownCelkCena, ((bool)(resources.GetObject("numericUpDownCelkCena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.numericUpDownCelkCena, resources.GetString("numericUpDownCelkCena.ToolTipTitle"));
            this.numericUpDownCelkCena.ValueChanged += new System.EventHandler(this.numericUpDownCelkCena_ValueChanged);
            this.numericUpDownCelkCena.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownCelkCena_Validating);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
            // 
            // dropDownObjekt
            // 
            this.dropDownObjekt.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownObjekt.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownObjekt, 5);
            this.dropDownObjekt.Controls.Add(this.cbStavDil);
            this.dropDownObjekt.Controls.Add(this.cB_OS_stavb_celek_rename);
            this.dropDownObjekt.Controls.Add(this.cbDruhObjektoveSkladby);
            resources.ApplyResources(this.dropDownObjekt, "dropDownObjekt");
            this.dropDownObjekt.ExpandedHeight = 69;
            this.dropDownObjekt.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownObjekt.ExpandIcon")));
            this.dropDownObjekt.Name = "dropDownObjekt";
            this.helpProvider.SetShowHelp(this.dropDownObjekt, ((bool)(resources.GetObject("dropDownObjekt.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownObjekt, resources.GetString("dropDownObjekt.ToolTipTitle"));
            // 
            // cbStavDil
            // 
            resources.ApplyResources(this.cbStavDil, "cbStavDil");
            this.cbStavDil.Name = "cbStavDil";
            this.helpProvider.SetShowHelp(this.cbStavDil, ((bool)(resources.GetObject("cbStavDil.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbStavDil, resources.GetString("cbStavDil.ToolTipTitle"));
            this.cbStavDil.CheckedChanged += new System.EventHandler(this.cbStavDil_CheckedChanged);
            // 
            // cB_OS_stavb_celek_rename
            // 
            resources.ApplyResources(this.cB_OS_stavb_celek_rename, "cB_OS_stavb_celek_rename");
            this.cB_OS_stavb_celek_rename.Name = "cB_OS_stavb_celek_rename";
            this.helpProvider.SetShowHelp(this.cB_OS_stavb_celek_rename, ((bool)(resources.GetObject("cB_OS_stavb_celek_rename.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cB_OS_stavb_celek_rename, resources.GetString("cB_OS_stavb_celek_rename.ToolTipTitle"));
            this.cB_OS_stavb_celek_rename.UseVisualStyleBackColor = true;
            this.cB_OS_stavb_celek_rename.CheckedChanged += new System.EventHandler(this.cB_OS_stavb_celek_rename_Changed);
            // 
            // cbDruhObjektoveSkladby
            // 
            this.cbDruhObjektoveSkladby.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDruhObjektoveSkladby.DropDownWidth = 300;
            resources.ApplyResources(this.cbDruhObjektoveSkladby, "cbDruhObjektoveSkladby");
            this.cbDruhObjektoveSkladby.Name = "cbDruhObjektoveSkladby";
            this.helpProvider.SetShowHelp(this.cbDruhObjektoveSkladby, ((bool)(resources.GetObject("cbDruhObjektoveSkladby.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbDruhObjektoveSkladby, resources.GetString("cbDruhObjektoveSkladby.ToolTipTitle"));
            this.cbDruhObjektoveSkladby.SelectedIndexChanged += new System.EventHandler(this.cbDruhObjektoveSkladby_SelectedIndexChanged);
            // 
            // dropDownDefaulty
            // 
            this.dropDownDefaulty.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownDefaulty.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownDefaulty, 3);
            this.dropDownDefaulty.Controls.Add(this.labelProcento);
            this.dropDownDefaulty.Controls.Add(this.label5);
            this.dropDownDefaulty.Controls.Add(this.aspEdbComboCenovaUroven);
            this.dropDownDefaulty.Controls.Add(this.comboBoxSazba1);
            this.dropDownDefaulty.Controls.Add(this.labelDZ);
            this.dropDownDefaulty.Controls.Add(this.labelSazba);
            this.dropDownDefaulty.Controls.Add(this.aspeDbComboSeznamDZ);
            this.dropDownDefaulty.Controls.Add(this.cmbTypCeny);
            this.dropDownDefaulty.Controls.Add(this.lblTypCeny);
            this.dropDownDefaulty.Controls.Add(this.label1);
            this.dropDownDefaulty.Controls.Add(this.cmbTypVypoctuNormaVykon);
            this.dropDownDefaulty.Controls.Add(this.comboBoxSazba);
            resources.ApplyResources(this.dropDownDefaulty, "dropDownDefaulty");
            this.dropDownDefaulty.ExpandedHeight = 181;
            this.dropDownDefaulty.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownDefaulty.ExpandIcon")));
            this.dropDownDefaulty.Name = "dropDownDefaulty";
            this.helpProvider.SetShowHelp(this.dropDownDefaulty, ((bool)(resources.GetObject("dropDownDefaulty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownDefaulty, resources.GetString("dropDownDefaulty.ToolTipTitle"));
            // 
            // labelProcento
            // 
            resources.ApplyResources(this.labelProcento, "labelProcento");
            this.labelProcento.Name = "labelProcento";
            this.helpProvider.SetShowHelp(this.labelProcento, ((bool)(resources.GetObject("labelProcento.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelProcento, resources.GetString("labelProcento.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // aspEdbComboCenovaUroven
            // 
            this.aspEdbComboCenovaUroven.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.aspEdbComboCenovaUroven, "aspEdbComboCenovaUroven");
            this.aspEdbComboCenovaUroven.Name = "aspEdbComboCenovaUroven";
            this.helpProvider.SetShowHelp(this.aspEdbComboCenovaUroven, ((bool)(resources.GetObject("aspEdbComboCenovaUroven.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspEdbComboCenovaUroven, resources.GetString("aspEdbComboCenovaUroven.ToolTipTitle"));
            this.aspEdbComboCenovaUroven.SelectedIndexChanged += new System.EventHandler(this.aspEdbComboCenovaUroven_SelectedIndexChanged);
            // 
            // comboBoxSazba1
            // 
            this.comboBoxSazba1.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSazba1, "comboBoxSazba1");
            this.comboBoxSazba1.Name = "comboBoxSazba1";
            this.helpProvider.SetShowHelp(this.comboBoxSazba1, ((bool)(resources.GetObject("comboBoxSazba1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxSazba1, resources.GetString("comboBoxSazba1.ToolTipTitle"));
            // 
            // labelDZ
            // 
            resources.ApplyResources(this.labelDZ, "labelDZ");
            this.labelDZ.Name = "labelDZ";
            this.helpProvider.SetShowHelp(this.labelDZ, ((bool)(resources.GetObject("labelDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelDZ, resources.GetString("labelDZ.ToolTipTitle"));
            // 
            // labelSazba
            // 
            resources.ApplyResources(this.labelSazba, "labelSazba");
            this.labelSazba.Name = "labelSazba";
            this.helpProvider.SetShowHelp(this.labelSazba, ((bool)(resources.GetObject("labelSazba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelSazba, resources.GetString("labelSazba.ToolTipTitle"));
            // 
            // aspeDbComboSeznamDZ
            // 
            this.aspeDbComboSeznamDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.aspeDbComboSeznamDZ, "aspeDbComboSeznamDZ");
            this.aspeDbComboSeznamDZ.Name = "aspeDbComboSeznamDZ";
            this.helpProvider.SetShowHelp(this.aspeDbComboSeznamDZ, ((bool)(resources.GetObject("aspeDbComboSeznamDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.ToolTipTitle"));
            this.aspeDbComboSeznamDZ.SelectedIndexChanged += new System.EventHandler(this.aspeDbComboSeznamDZ_SelectedIndexChanged);
            // 
            // cmbTypCeny
            // 
            this.cmbTypCeny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTypCeny, "cmbTypCeny");
            this.cmbTypCeny.Name = "cmbTypCeny";
            this.helpProvider.SetShowHelp(this.cmbTypCeny, ((bool)(resources.GetObject("cmbTypCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbTypCeny, resources.GetString("cmbTypCeny.ToolTipTitle"));
            this.cmbTypCeny.SelectedIndexChanged += new System.EventHandler(this.cmbTypCeny_SelectedIndexChanged);
            // 
            // lblTypCeny
            // 
            resources.ApplyResources(this.lblTypCeny, "lblTypCeny");
            this.lblTypCeny.Name = "lblTypCeny";
            this.helpProvider.SetShowHelp(this.lblTypCeny, ((bool)(resources.GetObject("lblTypCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblTypCeny, resources.GetString("lblTypCeny.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // cmbTypVypoctuNormaVykon
            // 
            this.cmbTypVypoctuNormaVykon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTypVypoctuNormaVykon, "cmbTypVypoctuNormaVykon");
            this.cmbTypVypoctuNormaVykon.Items.AddRange(new object[] {
            resources.GetString("cmbTypVypoctuNormaVykon.Items"),
            resources.GetString("cmbTypVypoctuNormaVykon.Items1")});
            this.cmbTypVypoctuNormaVykon.Name = "cmbTypVypoctuNormaVykon";
            this.helpProvider.SetShowHelp(this.cmbTypVypoctuNormaVykon, ((bool)(resources.GetObject("cmbTypVypoctuNormaVykon.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbTypVypoctuNormaVykon, resources.GetString("cmbTypVypoctuNormaVykon.ToolTipTitle"));
            this.cmbTypVypoctuNormaVykon.SelectedIndexChanged += new System.EventHandler(this.cmbTypVypoctuNormaVykon_SelectedIndexChanged);
            // 
            // comboBoxSazba
            // 
            this.comboBoxSazba.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSazba, "comboBoxSazba");
            this.comboBoxSazba.Name = "comboBoxSazba";
            this.helpProvider.SetShowHelp(this.comboBoxSazba, ((bool)(resources.GetObject("comboBoxSazba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxSazba, resources.GetString("comboBoxSazba.ToolTipTitle"));
            this.comboBoxSazba.SelectedIndexChanged += new System.EventHandler(this.comboBoxSazba_SelectedIndexChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("groupBox7.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox7, 2);
            this.groupBox7.Controls.Add(this.cbNavPolozkaDediPorCislo);
            this.groupBox7.Controls.Add(this.cbPorCis);
            this.groupBox7.Controls.Add(this.comboBoxUdrzba);
            this.groupBox7.Controls.Add(this.label12);
            this.groupBox7.Controls.Add(this.comboBoxPosloupnost);
            this.groupBox7.Controls.Add(this.label11);
            this.groupBox7.Controls.Add(this.comboBoxRozsah);
            this.groupBox7.Controls.Add(this.label10);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.ExpandedHeight = 181;
            this.groupBox7.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("groupBox7.ExpandIcon")));
            this.groupBox7.Name = "groupBox7";
            this.helpProvider.SetShowHelp(this.groupBox7, ((bool)(resources.GetObject("groupBox7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox7, resources.GetString("groupBox7.ToolTipTitle"));
            // 
            // cbNavPolozkaDediPorCislo
            // 
            resources.ApplyResources(this.cbNavPolozkaDediPorCislo, "cbNavPolozkaDediPorCislo");
            this.cbNavPolozkaDediPorCislo.Name = "cbNavPolozkaDediPorCislo";
            this.helpProvider.SetShowHelp(this.cbNavPolozkaDediPorCislo, ((bool)(resources.GetObject("cbNavPolozkaDediPorCislo.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbNavPolozkaDediPorCislo, resources.GetString("cbNavPolozkaDediPorCislo.ToolTipTitle"));
            this.cbNavPolozkaDediPorCislo.UseVisualStyleBackColor = true;
            this.cbNavPolozkaDediPorCislo.CheckedChanged += new System.EventHandler(this.cbNavPolozkaDediPorCislo_CheckedChanged);
            // 
            // cbPorCis
            // 
            resources.ApplyResources(this.cbPorCis, "cbPorCis");
            this.cbPorCis.Name = "cbPorCis";
            this.helpProvider.SetShowHelp(this.cbPorCis, ((bool)(resources.GetObject("cbPorCis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbPorCis, resources.GetString("cbPorCis.ToolTipTitle"));
            this.cbPorCis.CheckedChanged += new System.EventHandler(this.cbPorCis_CheckedChanged);
            this.cbPorCis.Click += new System.EventHandler(this.cbPorCis_Click);
            // 
            // comboBoxUdrzba
            // 
            this.comboBoxUdrzba.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUdrzba.DropDownWidth = 300;
            resources.ApplyResources(this.comboBoxUdrzba, "comboBoxUdrzba");
            this.comboBoxUdrzba.Name = "comboBoxUdrzba";
            this.helpProvider.SetShowHelp(this.comboBoxUdrzba, ((bool)(resources.GetObject("comboBoxUdrzba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxUdrzba, resources.GetString("comboBoxUdrzba.ToolTipTitle"));
            this.comboBoxUdrzba.SelectedIndexChanged += new System.EventHandler(this.comboBoxUdrzba_SelectedIndexChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // comboBoxPosloupnost
            // 
            this.comboBoxPosloupnost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPosloupnost.DropDownWidth = 300;
            resources.ApplyResources(this.comboBoxPosloupnost, "comboBoxPosloupnost");
            this.comboBoxPosloupnost.Name = "comboBoxPosloupnost";
            this.helpProvider.SetShowHelp(this.comboBoxPosloupnost, ((bool)(resources.GetObject("comboBoxPosloupnost.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxPosloupnost, resources.GetString("comboBoxPosloupnost.ToolTipTitle"));
            this.comboBoxPosloupnost.SelectedIndexChanged += new System.EventHandler(this.comboBoxPosloupnost_SelectedIndexChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // comboBoxRozsah
            // 
            this.comboBoxRozsah.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRozsah.DropDownWidth = 300;
            resources.ApplyResources(this.comboBoxRozsah, "comboBoxRozsah");
            this.comboBoxRozsah.Name = "comboBoxRozsah";
            this.helpProvider.SetShowHelp(this.comboBoxRozsah, ((bool)(resources.GetObject("comboBoxRozsah.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxRozsah, resources.GetString("comboBoxRozsah.ToolTipTitle"));
            this.comboBoxRozsah.SelectedIndexChanged += new System.EventHandler(this.comboBoxRozsah_SelectedIndexChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // dropDownSazbyDPH
            // 
            this.dropDownSazbyDPH.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownSazbyDPH.ActionIcon")));
            this.dropDownSazbyDPH.Controls.Add(this.label8);
            this.dropDownSazbyDPH.Controls.Add(this.textBoxSazbyC);
            this.dropDownSazbyDPH.Controls.Add(this.textBoxSazbyB);
            this.dropDownSazbyDPH.Controls.Add(this.textBoxSazbyA);
            this.dropDownSazbyDPH.Controls.Add(this.label4);
            this.dropDownSazbyDPH.Controls.Add(this.label3);
            this.dropDownSazbyDPH.Controls.Add(this.label2);
            this.dropDownSazbyDPH.Controls.Add(this.label15);
            this.dropDownSazbyDPH.Controls.Add(this.label9);
            resources.ApplyResources(this.dropDownSazbyDPH, "dropDownSazbyDPH");
            this.dropDownSazbyDPH.ExpandedHeight = 132;
            this.dropDownSazbyDPH.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownSazbyDPH.ExpandIcon")));
            this.dropDownSazbyDPH.Name = "dropDownSazbyDPH";
            this.helpProvider.SetShowHelp(this.dropDownSazbyDPH, ((bool)(resources.GetObject("dropDownSazbyDPH.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownSazbyDPH, resources.GetString("dropDownSazbyDPH.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // textBoxSazbyC
            // 
            this.textBoxSazbyC.AllowDecimals = true;
            this.textBoxSazbyC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxSazbyC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxSazbyC.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxSazbyC.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxSazbyC.EmptyORFull = true;
            resources.ApplyResources(this.textBoxSazbyC, "textBoxSazbyC");
            this.textBoxSazbyC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxSazbyC.IntValue = 0;
            this.textBoxSazbyC.JeZmenen = false;
            this.textBoxSazbyC.MaxLength = 32767;
            this.textBoxSazbyC.Multiline = false;
            this.textBoxSazbyC.Name = "textBoxSazbyC";
            this.textBoxSazbyC.PasswordChar = '\0';
            this.textBoxSazbyC.PovinnePole = false;
            this.textBoxSazbyC.ReadOnly = false;
            this.textBoxSazbyC.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxSazbyC, ((bool)(resources.GetObject("textBoxSazbyC.ShowHelp"))));
            this.textBoxSazbyC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxSazbyC.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxSazbyC, resources.GetString("textBoxSazbyC.ToolTipTitle"));
            this.textBoxSazbyC.Value = "0";
            this.textBoxSazbyC.TextChanged += new System.EventHandler(this.textBoxSazbyA_TextChanged);
            // 
            // textBoxSazbyB
            // 
            this.textBoxSazbyB.AllowDecimals = true;
            this.textBoxSazbyB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxSazbyB.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxSazbyB.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxSazbyB.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxSazbyB.EmptyORFull = true;
            resources.ApplyResources(this.textBoxSazbyB, "textBoxSazbyB");
            this.textBoxSazbyB.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxSazbyB.IntValue = 0;
            this.textBoxSazbyB.JeZmenen = false;
            this.textBoxSazbyB.MaxLength = 32767;
            this.textBoxSazbyB.Multiline = false;
            this.textBoxSazbyB.Name = "textBoxSazbyB";
            this.textBoxSazbyB.PasswordChar = '\0';
            this.textBoxSazbyB.PovinnePole = false;
            this.textBoxSazbyB.ReadOnly = false;
            this.textBoxSazbyB.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxSazbyB, ((bool)(resources.GetObject("textBoxSazbyB.ShowHelp"))));
            this.textBoxSazbyB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxSazbyB.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxSazbyB, resources.GetString("textBoxSazbyB.ToolTipTitle"));
            this.textBoxSazbyB.Value = "0";
            this.textBoxSazbyB.TextChanged += new System.EventHandler(this.textBoxSazbyA_TextChanged);
            // 
            // textBoxSazbyA
            // 
            this.textBoxSazbyA.AllowDecimals = true;
            this.textBoxSazbyA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxSazbyA.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxSazbyA.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxSazbyA.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxSazbyA.EmptyORFull = true;
            resources.ApplyResources(this.textBoxSazbyA, "textBoxSazbyA");
            this.textBoxSazbyA.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxSazbyA.IntValue = 0;
            this.textBoxSazbyA.JeZmenen = false;
            this.textBoxSazbyA.MaxLength = 32767;
            this.textBoxSazbyA.Multiline = false;
            this.textBoxSazbyA.Name = "textBoxSazbyA";
            this.textBoxSazbyA.PasswordChar = '\0';
            this.textBoxSazbyA.PovinnePole = false;
            this.textBoxSazbyA.ReadOnly = false;
            this.textBoxSazbyA.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxSazbyA, ((bool)(resources.GetObject("textBoxSazbyA.ShowHelp"))));
            this.textBoxSazbyA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxSazbyA.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxSazbyA, resources.GetString("textBoxSazbyA.ToolTipTitle"));
            this.textBoxSazbyA.Value = "0";
            this.textBoxSazbyA.TextChanged += new System.EventHandler(this.textBoxSazbyA_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // dropDownParametry
            // 
            this.dropDownParametry.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownParametry.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownParametry, 5);
            this.dropDownParametry.Controls.Add(this.acbZBVProSZ);
            this.dropDownParametry.Controls.Add(this.chBFidic);
            this.dropDownParametry.Controls.Add(this.gbParamFidic);
            this.dropDownParametry.Controls.Add(this.acbKontrolaPravidelSkup);
            this.dropDownParametry.Controls.Add(this.lPocetAktivit);
            this.dropDownParametry.Controls.Add(this.nUDPocetAktivit);
            this.dropDownParametry.Controls.Add(this.acbFinCEF);
            this.dropDownParametry.Controls.Add(this.acbSkupinyZBV);
            this.dropDownParametry.Controls.Add(this.lFinancovanie);
            this.dropDownParametry.Controls.Add(this.cBFinancovanie);
            this.dropDownParametry.Controls.Add(this.panel1);
            this.dropDownParametry.Controls.Add(this.chbAltMena2);
            this.dropDownParametry.Controls.Add(this.chbPouzivatZmenyStavby);
            this.dropDownParametry.Controls.Add(this.chbKategorizaceDod);
            this.dropDownParametry.Controls.Add(this.cbPouzivatVyssiAgregace);
            this.dropDownParametry.Controls.Add(this.chbSledovatStavDod);
            this.dropDownParametry.Controls.Add(this.cbBezUpozorneni);
            this.dropDownParametry.Controls.Add(this.cbPriradParametry);
            this.dropDownParametry.Controls.Add(this.cbProzatimniCeny);
            this.dropDownParametry.Controls.Add(this.checkBox1);
            this.dropDownParametry.Controls.Add(this.button1);
            this.dropDownParametry.Controls.Add(this.checkBoxVKLAD_PR_DZ);
            this.dropDownParametry.Controls.Add(this.checkBoxPRIRAZ_PR_DZ);
            this.dropDownParametry.Controls.Add(this.groupBox8);
            this.dropDownParametry.Controls.Add(this.checkBoxShodna_mj_na_stavbe);
            this.dropDownParametry.Controls.Add(this.cbKontrola_duplicit_PR_vSD);
            this.dropDownParametry.Controls.Add(this.checkBoxRozdelovatObjekty);
            resources.ApplyResources(this.dropDownParametry, "dropDownParametry");
            this.dropDownParametry.ExpandedHeight = 258;
            this.dropDownParametry.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownParametry.ExpandIcon")));
            this.dropDownParametry.Name = "dropDownParametry";
            this.helpProvider.SetShowHelp(this.dropDownParametry, ((bool)(resources.GetObject("dropDownParametry.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownParametry, resources.GetString("dropDownParametry.ToolTipTitle"));
            // 
            // chBFidic
            // 
            resources.ApplyResources(this.chBFidic, "chBFidic");
            this.chBFidic.Name = "chBFidic";
            this.helpProvider.SetShowHelp(this.chBFidic, ((bool)(resources.GetObject("chBFidic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBFidic, resources.GetString("chBFidic.ToolTipTitle"));
            this.chBFidic.CheckedChanged += new System.EventHandler(this.chBFidic_CheckedChanged);
            // 
            // gbParamFidic
            // 
            this.gbParamFidic.Controls.Add(this.rbFIDICCerveny);
            this.gbParamFidic.Controls.Add(this.rbFidicZeleny);
            resources.ApplyResources(this.gbParamFidic, "gbParamFidic");
            this.gbParamFidic.Name = "gbParamFidic";
            this.helpProvider.SetShowHelp(this.gbParamFidic, ((bool)(resources.GetObject("gbParamFidic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.gbParamFidic, resources.GetString("gbParamFidic.ToolTipTitle"));
            // 
            // rbFIDICCerveny
            // 
            resources.ApplyResources(this.rbFIDICCerveny, "rbFIDICCerveny");
            this.rbFIDICCerveny.Checked = true;
            this.rbFIDICCerveny.Name = "rbFIDICCerveny";
            this.helpProvider.SetShowHelp(this.rbFIDICCerveny, ((bool)(resources.GetObject("rbFIDICCerveny.ShowHelp"))));
            this.rbFIDICCerveny.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbFIDICCerveny, resources.GetString("rbFIDICCerveny.ToolTipTitle"));
            this.rbFIDICCerveny.CheckedChanged += new System.EventHandler(this.rbFIDICCerveny_CheckedChanged);
            // 
            // rbFidicZeleny
            // 
            resources.ApplyResources(this.rbFidicZeleny, "rbFidicZeleny");
            this.rbFidicZeleny.Name = "rbFidicZeleny";
            this.helpProvider.SetShowHelp(this.rbFidicZeleny, ((bool)(resources.GetObject("rbFidicZeleny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbFidicZeleny, resources.GetString("rbFidicZeleny.ToolTipTitle"));
            // 
            // acbKontrolaPravidelSkup
            // 
            resources.ApplyResources(this.acbKontrolaPravidelSkup, "acbKontrolaPravidelSkup");
            this.acbKontrolaPravidelSkup.Name = "acbKontrolaPravidelSkup";
            this.helpProvider.SetShowHelp(this.acbKontrolaPravidelSkup, ((bool)(resources.GetObject("acbKontrolaPravidelSkup.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.acbKontrolaPravidelSkup, resources.GetString("acbKontrolaPravidelSkup.ToolTipTitle"));
            this.acbKontrolaPravidelSkup.UseVisualStyleBackColor = true;
            this.acbKontrolaPravidelSkup.CheckedChanged += new System.EventHandler(this.acbKontrolaPravidelSkup_CheckedChanged);
            // 
            // lPocetAktivit
            // 
            resources.ApplyResources(this.lPocetAktivit, "lPocetAktivit");
            this.lPocetAktivit.Name = "lPocetAktivit";
            this.helpProvider.SetShowHelp(this.lPocetAktivit, ((bool)(resources.GetObject("lPocetAktivit.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lPocetAktivit, resources.GetString("lPocetAktivit.ToolTipTitle"));
            // 
            // nUDPocetAktivit
            // 
            resources.ApplyResources(this.nUDPocetAktivit, "nUDPocetAktivit");
            this.nUDPocetAktivit.Name = "nUDPocetAktivit";
            this.helpProvider.SetShowHelp(this.nUDPocetAktivit, ((bool)(resources.GetObject("nUDPocetAktivit.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.nUDPocetAktivit, resources.GetString("nUDPocetAktivit.ToolTipTitle"));
            this.nUDPocetAktivit.ValueChanged += new System.EventHandler(this.nUDPocetAktivit_ValueChanged);
            // 
            // acbFinCEF
            // 
            resources.ApplyResources(this.acbFinCEF, "acbFinCEF");
            this.acbFinCEF.Name = "acbFinCEF";
            this.helpProvider.SetShowHelp(this.acbFinCEF, ((bool)(resources.GetObject("acbFinCEF.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.acbFinCEF, resources.GetString("acbFinCEF.ToolTipTitle"));
            this.acbFinCEF.UseVisualStyleBackColor = true;
            this.acbFinCEF.CheckedChanged += new System.EventHandler(this.acbFinCEF_CheckedChanged);
            // 
            // acbSkupinyZBV
            // 
            resources.ApplyResources(this.acbSkupinyZBV, "acbSkupinyZBV");
            this.acbSkupinyZBV.Name = "acbSkupinyZBV";
            this.helpProvider.SetShowHelp(this.acbSkupinyZBV, ((bool)(resources.GetObject("acbSkupinyZBV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.acbSkupinyZBV, resources.GetString("acbSkupinyZBV.ToolTipTitle"));
            this.acbSkupinyZBV.UseVisualStyleBackColor = true;
            this.acbSkupinyZBV.CheckedChanged += new System.EventHandler(this.acbSkupinyZBV_CheckedChanged);
            // 
            // lFinancovanie
            // 
            resources.ApplyResources(this.lFinancovanie, "lFinancovanie");
            this.lFinancovanie.Name = "lFinancovanie";
            this.helpProvider.SetShowHelp(this.lFinancovanie, ((bool)(resources.GetObject("lFinancovanie.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lFinancovanie, resources.GetString("lFinancovanie.ToolTipTitle"));
            // 
            // cBFinancovanie
            // 
            this.cBFinancovanie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cBFinancovanie, "cBFinancovanie");
            this.cBFinancovanie.Name = "cBFinancovanie";
            this.helpProvider.SetShowHelp(this.cBFinancovanie, ((bool)(resources.GetObject("cBFinancovanie.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cBFinancovanie, resources.GetString("cBFinancovanie.ToolTipTitle"));
            this.cBFinancovanie.SelectedIndexChanged += new System.EventHandler(this.cBFinancovanie_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.nUDKurz);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.helpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // nUDKurz
            // 
            this.nUDKurz.DecimalPlaces = 8;
            resources.ApplyResources(this.nUDKurz, "nUDKurz");
            this.nUDKurz.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nUDKurz.Name = "nUDKurz";
            this.helpProvider.SetShowHelp(this.nUDKurz, ((bool)(resources.GetObject("nUDKurz.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.nUDKurz, resources.GetString("nUDKurz.ToolTipTitle"));
            this.nUDKurz.ValueChanged += new System.EventHandler(this.nUDKurz_ValueChanged);
            // 
            // chbAltMena2
            // 
            resources.ApplyResources(this.chbAltMena2, "chbAltMena2");
            this.chbAltMena2.Name = "chbAltMena2";
            this.helpProvider.SetShowHelp(this.chbAltMena2, ((bool)(resources.GetObject("chbAltMena2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbAltMena2, resources.GetString("chbAltMena2.ToolTipTitle"));
            this.chbAltMena2.UseVisualStyleBackColor = true;
            this.chbAltMena2.CheckedChanged += new System.EventHandler(this.chbAltMena_CheckedChanged);
            // 
            // chbPouzivatZmenyStavby
            // 
            resources.ApplyResources(this.chbPouzivatZmenyStavby, "chbPouzivatZmenyStavby");
            this.chbPouzivatZmenyStavby.Name = "chbPouzivatZmenyStavby";
            this.helpProvider.SetShowHelp(this.chbPouzivatZmenyStavby, ((bool)(resources.GetObject("chbPouzivatZmenyStavby.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbPouzivatZmenyStavby, resources.GetString("chbPouzivatZmenyStavby.ToolTipTitle"));
            this.chbPouzivatZmenyStavby.UseVisualStyleBackColor = true;
            this.chbPouzivatZmenyStavby.CheckedChanged += new System.EventHandler(this.chbPouzivatZmenyStavby_CheckedChanged);
            // 
            // chbKategorizaceDod
            // 
            resources.ApplyResources(this.chbKategorizaceDod, "chbKategorizaceDod");
            this.chbKategorizaceDod.Name = "chbKategorizaceDod";
            this.helpProvider.SetShowHelp(this.chbKategorizaceDod, ((bool)(resources.GetObject("chbKategorizaceDod.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbKategorizaceDod, resources.GetString("chbKategorizaceDod.ToolTipTitle"));
            this.chbKategorizaceDod.UseVisualStyleBackColor = true;
            this.chbKategorizaceDod.CheckedChanged += new System.EventHandler(this.chbKategorizaceDod_CheckedChanged);
            // 
            // cbPouzivatVyssiAgregace
            // 
            resources.ApplyResources(this.cbPouzivatVyssiAgregace, "cbPouzivatVyssiAgregace");
            this.cbPouzivatVyssiAgregace.Name = "cbPouzivatVyssiAgregace";
            this.helpProvider.SetShowHelp(this.cbPouzivatVyssiAgregace, ((bool)(resources.GetObject("cbPouzivatVyssiAgregace.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbPouzivatVyssiAgregace, resources.GetString("cbPouzivatVyssiAgregace.ToolTipTitle"));
            this.cbPouzivatVyssiAgregace.UseVisualStyleBackColor = true;
            this.cbPouzivatVyssiAgregace.CheckedChanged += new System.EventHandler(this.cbPouzivatVyssiAgregace_CheckedChanged);
            // 
            // chbSledovatStavDod
            // 
            resources.ApplyResources(this.chbSledovatStavDod, "chbSledovatStavDod");
            this.chbSledovatStavDod.Name = "chbSledovatStavDod";
            this.helpProvider.SetShowHelp(this.chbSledovatStavDod, ((bool)(resources.GetObject("chbSledovatStavDod.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbSledovatStavDod, resources.GetString("chbSledovatStavDod.ToolTipTitle"));
            this.chbSledovatStavDod.UseVisualStyleBackColor = true;
            this.chbSledovatStavDod.CheckedChanged += new System.EventHandler(this.chbSledovatStavDod_CheckedChanged);
            // 
            // cbBezUpozorneni
            // 
            resources.ApplyResources(this.cbBezUpozorneni, "cbBezUpozorneni");
            this.cbBezUpozorneni.Name = "cbBezUpozorneni";
            this.helpProvider.SetShowHelp(this.cbBezUpozorneni, ((bool)(resources.GetObject("cbBezUpozorneni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbBezUpozorneni, resources.GetString("cbBezUpozorneni.ToolTipTitle"));
            this.cbBezUpozorneni.UseVisualStyleBackColor = true;
            this.cbBezUpozorneni.CheckedChanged += new System.EventHandler(this.cbBezUpozorneni_CheckedChanged);
            // 
            // cbPriradParametry
            // 
            resources.ApplyResources(this.cbPriradParametry, "cbPriradParametry");
            this.cbPriradParametry.Name = "cbPriradParametry";
            this.helpProvider.SetShowHelp(this.cbPriradParametry, ((bool)(resources.GetObject("cbPriradParametry.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbPriradParametry, resources.GetString("cbPriradParametry.ToolTipTitle"));
            this.cbPriradParametry.UseVisualStyleBackColor = true;
            this.cbPriradParametry.CheckedChanged += new System.EventHandler(this.cbPriradParametry_CheckedChanged);
            // 
            // cbProzatimniCeny
            // 
            resources.ApplyResources(this.cbProzatimniCeny, "cbProzatimniCeny");
            this.cbProzatimniCeny.Name = "cbProzatimniCeny";
            this.helpProvider.SetShowHelp(this.cbProzatimniCeny, ((bool)(resources.GetObject("cbProzatimniCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbProzatimniCeny, resources.GetString("cbProzatimniCeny.ToolTipTitle"));
            this.cbProzatimniCeny.UseVisualStyleBackColor = true;
            this.cbProzatimniCeny.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkBoxVKLAD_PR_DZ
            // 
            resources.ApplyResources(this.checkBoxVKLAD_PR_DZ, "checkBoxVKLAD_PR_DZ");
            this.checkBoxVKLAD_PR_DZ.Name = "checkBoxVKLAD_PR_DZ";
            this.helpProvider.SetShowHelp(this.checkBoxVKLAD_PR_DZ, ((bool)(resources.GetObject("checkBoxVKLAD_PR_DZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxVKLAD_PR_DZ, resources.GetString("checkBoxVKLAD_PR_DZ.ToolTipTitle"));
            this.checkBoxVKLAD_PR_DZ.CheckedChanged += new System.EventHandler(this.checkBoxVKLAD_PR_DZ_CheckedChanged);
            // 
            // checkBoxPRIRAZ_PR_DZ
            // 
            resources.ApplyResources(this.checkBoxPRIRAZ_PR_DZ, "checkBoxPRIRAZ_PR_DZ");
            this.checkBoxPRIRAZ_PR_DZ.Name = "checkBoxPRIRAZ_PR_DZ";
            this.helpProvider.SetShowHelp(this.checkBoxPRIRAZ_PR_DZ, ((bool)(resources.GetObject("checkBoxPRIRAZ_PR_DZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxPRIRAZ_PR_DZ, resources.GetString("checkBoxPRIRAZ_PR_DZ.ToolTipTitle"));
            this.checkBoxPRIRAZ_PR_DZ.Click += new System.EventHandler(this.checkBoxPRIRAZ_PR_DZ_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.radioButton2);
            this.groupBox8.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.helpProvider.SetShowHelp(this.groupBox8, ((bool)(resources.GetObject("groupBox8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox8, resources.GetString("groupBox8.ToolTipTitle"));
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            this.radioButton2.Click += new System.EventHandler(this.radioButton2_Click);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.Click += new System.EventHandler(this.radioButton1_Click);
            // 
            // checkBoxShodna_mj_na_stavbe
            // 
            resources.ApplyResources(this.checkBoxShodna_mj_na_stavbe, "checkBoxShodna_mj_na_stavbe");
            this.checkBoxShodna_mj_na_stavbe.Name = "checkBoxShodna_mj_na_stavbe";
            this.helpProvider.SetShowHelp(this.checkBoxShodna_mj_na_stavbe, ((bool)(resources.GetObject("checkBoxShodna_mj_na_stavbe.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxShodna_mj_na_stavbe, resources.GetString("checkBoxShodna_mj_na_stavbe.ToolTipTitle"));
            this.checkBoxShodna_mj_na_stavbe.Click += new System.EventHandler(this.checkBoxShodna_mj_na_stavbe_Click);
            // 
            // cbKontrola_duplicit_PR_vSD
            // 
            resources.ApplyResources(this.cbKontrola_duplicit_PR_vSD, "cbKontrola_duplicit_PR_vSD");
            this.cbKontrola_duplicit_PR_vSD.Name = "cbKontrola_duplicit_PR_vSD";
            this.helpProvider.SetShowHelp(this.cbKontrola_duplicit_PR_vSD, ((bool)(resources.GetObject("cbKontrola_duplicit_PR_vSD.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbKontrola_duplicit_PR_vSD, resources.GetString("cbKontrola_duplicit_PR_vSD.ToolTipTitle"));
            this.cbKontrola_duplicit_PR_vSD.Click += new System.EventHandler(this.cbKontrola_duplicit_PR_vSD_Click);
            // 
            // checkBoxRozdelovatObjekty
            // 
            resources.ApplyResources(this.checkBoxRozdelovatObjekty, "checkBoxRozdelovatObjekty");
            this.checkBoxRozdelovatObjekty.Name = "checkBoxRozdelovatObjekty";
            this.helpProvider.SetShowHelp(this.checkBoxRozdelovatObjekty, ((bool)(resources.GetObject("checkBoxRozdelovatObjekty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxRozdelovatObjekty, resources.GetString("checkBoxRozdelovatObjekty.ToolTipTitle"));
            this.checkBoxRozdelovatObjekty.Click += new System.EventHandler(this.checkBoxRozdelovatObjekty_Click);
            // 
            // dropDownSkupinaPolozek
            // 
            this.dropDownSkupinaPolozek.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownSkupinaPolozek.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownSkupinaPolozek, 2);
            this.dropDownSkupinaPolozek.Controls.Add(this.label13);
            this.dropDownSkupinaPolozek.Controls.Add(this.cbSkupina);
            this.dropDownSkupinaPolozek.Controls.Add(this.comboBoxSkupinaPolozek);
            this.dropDownSkupinaPolozek.Controls.Add(this.buttonGenrovaniXML);
            resources.ApplyResources(this.dropDownSkupinaPolozek, "dropDownSkupinaPolozek");
            this.dropDownSkupinaPolozek.ExpandedHeight = 132;
            this.dropDownSkupinaPolozek.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownSkupinaPolozek.ExpandIcon")));
            this.dropDownSkupinaPolozek.Name = "dropDownSkupinaPolozek";
            this.helpProvider.SetShowHelp(this.dropDownSkupinaPolozek, ((bool)(resources.GetObject("dropDownSkupinaPolozek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownSkupinaPolozek, resources.GetString("dropDownSkupinaPolozek.ToolTipTitle"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // cbSkupina
            // 
            resources.ApplyResources(this.cbSkupina, "cbSkupina");
            this.cbSkupina.Name = "cbSkupina";
            this.helpProvider.SetShowHelp(this.cbSkupina, ((bool)(resources.GetObject("cbSkupina.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbSkupina, resources.GetString("cbSkupina.ToolTipTitle"));
            this.cbSkupina.CheckedChanged += new System.EventHandler(this.cbSkupina_CheckedChanged);
            this.cbSkupina.Click += new System.EventHandler(this.cbSkupina_Click);
            // 
            // comboBoxSkupinaPolozek
            // 
            this.comboBoxSkupinaPolozek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSkupinaPolozek, "comboBoxSkupinaPolozek");
            this.comboBoxSkupinaPolozek.Items.AddRange(new object[] {
            resources.GetString("comboBoxSkupinaPolozek.Items"),
            resources.GetString("comboBoxSkupinaPolozek.Items1"),
            resources.GetString("comboBoxSkupinaPolozek.Items2"),
            resources.GetString("comboBoxSkupinaPolozek.Items3"),
            resources.GetString("comboBoxSkupinaPolozek.Items4")});
            this.comboBoxSkupinaPolozek.Name = "comboBoxSkupinaPolozek";
            this.helpProvider.SetShowHelp(this.comboBoxSkupinaPolozek, ((bool)(resources.GetObject("comboBoxSkupinaPolozek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxSkupinaPolozek, resources.GetString("comboBoxSkupinaPolozek.ToolTipTitle"));
            this.comboBoxSkupinaPolozek.SelectedIndexChanged += new System.EventHandler(this.comboBoxSkupinaPolozek_SelectedIndexChanged);
            // 
            // buttonGenrovaniXML
            // 
            resources.ApplyResources(this.buttonGenrovaniXML, "buttonGenrovaniXML");
            this.buttonGenrovaniXML.Name = "buttonGenrovaniXML";
            this.helpProvider.SetShowHelp(this.buttonGenrovaniXML, ((bool)(resources.GetObject("buttonGenrovaniXML.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonGenrovaniXML, resources.GetString("buttonGenrovaniXML.ToolTipTitle"));
            this.buttonGenrovaniXML.Click += new System.EventHandler(this.buttonGenrovaniXML_Click);
            // 
            // dropDownAltLan
            // 
            this.dropDownAltLan.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownAltLan.ActionIcon")));
            this.dropDownAltLan.Controls.Add(this.gbJazyk);
            resources.ApplyResources(this.dropDownAltLan, "dropDownAltLan");
            this.dropDownAltLan.ExpandedHeight = 132;
            this.dropDownAltLan.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownAltLan.ExpandIcon")));
            this.dropDownAltLan.Name = "dropDownAltLan";
            this.helpProvider.SetShowHelp(this.dropDownAltLan, ((bool)(resources.GetObject("dropDownAltLan.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownAltLan, resources.GetString("dropDownAltLan.ToolTipTitle"));
            // 
            // gbJazyk
            // 
            resources.ApplyResources(this.gbJazyk, "gbJazyk");
            this.gbJazyk.BackColor = System.Drawing.Color.Transparent;
            this.gbJazyk.Controls.Add(this.checkBoxPovoleniAltJazyka);
            this.gbJazyk.Name = "gbJazyk";
            this.helpProvider.SetShowHelp(this.gbJazyk, ((bool)(resources.GetObject("gbJazyk.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.gbJazyk, resources.GetString("gbJazyk.ToolTipTitle"));
            // 
            // checkBoxPovoleniAltJazyka
            // 
            resources.ApplyResources(this.checkBoxPovoleniAltJazyka, "checkBoxPovoleniAltJazyka");
            this.checkBoxPovoleniAltJazyka.BackColor = System.Drawing.Color.White;
            this.checkBoxPovoleniAltJazyka.Name = "checkBoxPovoleniAltJazyka";
            this.helpProvider.SetShowHelp(this.checkBoxPovoleniAltJazyka, ((bool)(resources.GetObject("checkBoxPovoleniAltJazyka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxPovoleniAltJazyka, resources.GetString("checkBoxPovoleniAltJazyka.ToolTipTitle"));
            this.checkBoxPovoleniAltJazyka.UseVisualStyleBackColor = false;
            this.checkBoxPovoleniAltJazyka.CheckedChanged += new System.EventHandler(this.checkBoxPovoleniAltJazyka_CheckedChanged);
            // 
            // acbZBVProSZ
            // 
            resources.ApplyResources(this.acbZBVProSZ, "acbZBVProSZ");
            this.acbZBVProSZ.Name = "acbZBVProSZ";
            this.helpProvider.SetShowHelp(this.acbZBVProSZ, ((bool)(resources.GetObject("acbZBVProSZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.acbZBVProSZ, resources.GetString("acbZBVProSZ.ToolTipTitle"));
            this.acbZBVProSZ.UseVisualStyleBackColor = true;
            this.acbZBVProSZ.CheckedChanged += new System.EventHandler(this.acbZBV_CheckedChanged);
            // 
            // UdajeZakazka_Rozpocet
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "UdajeZakazka_Rozpocet";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)
                (this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.dropDownZaokrouhl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)
                (this.numericUpDownMnozstvi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)
                (this.numericUpDownJednCena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)
                (this.numericUpDownCelkCena)).EndInit();
            this.dropDownObjekt.ResumeLayout(false);
            this.dropDownObjekt.PerformLayout();
            this.dropDownDefaulty.ResumeLayout(false);
            this.dropDownDefaulty.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.dropDownSazbyDPH.ResumeLayout(false);
            this.dropDownParametry.ResumeLayout(false);
            this.dropDownParametry.PerformLayout();
            this.gbParamFidic.ResumeLayout(false);
            this.gbParamFidic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)
                (this.nUDPocetAktivit)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)
                (this.nUDKurz)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.dropDownSkupinaPolozek.ResumeLayout(false);
            this.dropDownSkupinaPolozek.PerformLayout();
            this.dropDownAltLan.ResumeLayout(false);
            this.gbJazyk.ResumeLayout(false);
            this.gbJazyk.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }


}
