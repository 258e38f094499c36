namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    /// <summary>
    /// Designer Class
    /// </summary>
    public partial class UdajeZakazka_Cerpani
    {
        /// <summary>
        /// Inicializace komponent - metoda generovaná Designerem
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka_Cerpani));
            this.tabControl2 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.Parametry1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.aEx = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.btnCleneni = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.atbFAPrefix = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbFAPrefix = new System.Windows.Forms.Label();
            this.atbZPPrefix = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbZPPrefix = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.fgClenySdruzeni = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.c1TextBox_ValorizaceProcento = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.c1TextBoxProcentoPozastavka = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.comboBoxVypocetPozastavky = new System.Windows.Forms.ComboBox();
            this.dropDownPanel2 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbValorOBDOBI = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cbTypValorizace = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.rbValorZP = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.dropDownPanel4 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel5 = new System.Windows.Forms.Panel();
            this.chBSdruzeni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBPrecerpaniProv = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBPrecerpaniFakt = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ChBUzaviraniOBD = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbZaokrDocerpano = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label37 = new System.Windows.Forms.Label();
            this.ucAutoLookZeme = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.chbSledovatStavZP = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.chBStornoZP = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbPorCis = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.numericUpDownPocetDniUzaverky = new System.Windows.Forms.NumericUpDown();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.cbKrokUzaverky = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label17 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.cbTypObdobiCerpani = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label30 = new System.Windows.Forms.Label();
            this.chBZapocitatelnePolozky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dropDownPanel3 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel12 = new System.Windows.Forms.Panel();
            this.numericUpDownMnozstviProCerpani = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.numericUpDownOCProCerpani = new System.Windows.Forms.NumericUpDown();
            this.aspeExpanderProjekt = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.aspeDescriptionDDP1 = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.aspeExpanderSOD = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.DDDPNazevStavbyDleSOD = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.Parametry2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPanel6 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.c1TxtHodnotaSmlouvy = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.c1DateDatumSmlouvyObj = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.c1dateDatumSmlouvy = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.textBoxZaZhotovitele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxSmlObjedn = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxZaObjednatele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxOkres = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxKde = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMistoStavby = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxSmlouva = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxFunkceZaObjednatele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFunkceZaZhotovitele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lblMena = new System.Windows.Forms.Label();
            this.dropDownPanel7 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxPolCerpFunkceZaObjednatele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxPolCerpFunkceZaZhotovitele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxPolCerpZaZhotovitele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxPolCerpZaObjednatele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.dropDownPanel8 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel9 = new System.Windows.Forms.Panel();
            this.ucAutoLookUpTextBox_Partneri = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tbFunkce = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbPopisFunkce = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbJmeno = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.Parametry3 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.aspeExpander1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.bNoveBankSpoj = new System.Windows.Forms.Button();
            this.bSmazatBankSpoj = new System.Windows.Forms.Button();
            this.fgBankSpojInvestor = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.dropDownPanel9 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel10 = new System.Windows.Forms.Panel();
            this.aitbSplatnost = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.c1tbSleva = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.lb2014 = new System.Windows.Forms.Label();
            this.tbMS2014 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.aspeTextBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.tbSpravceFA = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.chkFaSubdOC = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBVypocetSlevyBezValor = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tbIsprofin = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.cbNezaokrouhlovatDPH = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dropDownPanel10 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel11 = new System.Windows.Forms.Panel();
            this.tBProhlaseniFA = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.tBProhlaseniZP = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.txt_kontrolni_cislo = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.labelProhlaseniFA = new System.Windows.Forms.Label();
            this.LabelProhlaseniZP = new System.Windows.Forms.Label();
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.Parametry1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.aEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgClenySdruzeni)).BeginInit();
            this.dropDownPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_ValorizaceProcento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProcentoPozastavka)).BeginInit();
            this.dropDownPanel2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.dropDownPanel4.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPocetDniUzaverky)).BeginInit();
            this.dropDownPanel3.SuspendLayout();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMnozstviProCerpani)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOCProCerpani)).BeginInit();
            this.aspeExpanderProjekt.SuspendLayout();
            this.aspeExpanderSOD.SuspendLayout();
            this.Parametry2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.dropDownPanel6.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TxtHodnotaSmlouvy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateDatumSmlouvyObj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1dateDatumSmlouvy)).BeginInit();
            this.dropDownPanel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.dropDownPanel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.Parametry3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.aspeExpander1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgBankSpojInvestor)).BeginInit();
            this.dropDownPanel9.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbSleva)).BeginInit();
            this.dropDownPanel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.Parametry1);
            this.tabControl2.Controls.Add(this.Parametry2);
            this.tabControl2.Controls.Add(this.Parametry3);
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.HotTrack = true;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl2, ((bool)(resources.GetObject("tabControl2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl2, resources.GetString("tabControl2.ToolTipTitle"));
            // 
            // Parametry1
            // 
            resources.ApplyResources(this.Parametry1, "Parametry1");
            this.Parametry1.BackColor = System.Drawing.SystemColors.Control;
            this.Parametry1.Controls.Add(this.tableLayoutPanel1);
            this.Parametry1.Name = "Parametry1";
            this.helpProvider.SetShowHelp(this.Parametry1, ((bool)(resources.GetObject("Parametry1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.Parametry1, resources.GetString("Parametry1.ToolTipTitle"));
            this.Parametry1.Click += new System.EventHandler(this.Parametry1_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.aEx, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel4, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel3, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.aspeExpanderProjekt, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.aspeExpanderSOD, 1, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // aEx
            // 
            this.aEx.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aEx.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.aEx, 3);
            this.aEx.Controls.Add(this.btnCleneni);
            this.aEx.Controls.Add(this.button1);
            this.aEx.Controls.Add(this.atbFAPrefix);
            this.aEx.Controls.Add(this.lbFAPrefix);
            this.aEx.Controls.Add(this.atbZPPrefix);
            this.aEx.Controls.Add(this.lbZPPrefix);
            this.aEx.Controls.Add(this.btnDelete);
            this.aEx.Controls.Add(this.fgClenySdruzeni);
            resources.ApplyResources(this.aEx, "aEx");
            this.aEx.ExpandedHeight = 230;
            this.aEx.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aEx.ExpandIcon")));
            this.aEx.Name = "aEx";
            this.helpProvider.SetShowHelp(this.aEx, ((bool)(resources.GetObject("aEx.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aEx, resources.GetString("aEx.ToolTipTitle"));
            // 
            // btnCleneni
            // 
            resources.ApplyResources(this.btnCleneni, "btnCleneni");
            this.btnCleneni.Name = "btnCleneni";
            this.toolTip.SetToolTipTitle(this.btnCleneni, resources.GetString("btnCleneni.ToolTipTitle"));
            this.btnCleneni.UseVisualStyleBackColor = true;
            this.btnCleneni.Click += new System.EventHandler(this.btnCleneni_Click);
            // 
            // button1
            // 
            this.button1.BackgroundImage = AspeClient.modulAspe.Properties.Resources.aspe_ikony_11;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // atbFAPrefix
            // 
            this.atbFAPrefix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbFAPrefix.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbFAPrefix.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.atbFAPrefix.EmptyORFull = true;
            resources.ApplyResources(this.atbFAPrefix, "atbFAPrefix");
            this.atbFAPrefix.ForeColor = System.Drawing.SystemColors.WindowText;
            this.atbFAPrefix.MaxLength = 32767;
            this.atbFAPrefix.Multiline = false;
            this.atbFAPrefix.Name = "atbFAPrefix";
            this.atbFAPrefix.PasswordChar = '\0';
            this.atbFAPrefix.PovinnePole = false;
            this.atbFAPrefix.ReadOnly = false;
            this.atbFAPrefix.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.atbFAPrefix, ((bool)(resources.GetObject("atbFAPrefix.ShowHelp"))));
            this.atbFAPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.atbFAPrefix.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.atbFAPrefix, resources.GetString("atbFAPrefix.ToolTipTitle"));
            this.atbFAPrefix.Validating += new System.ComponentModel.CancelEventHandler(this.atbZPPrefix_Validating);
            // 
            // lbFAPrefix
            // 
            resources.ApplyResources(this.lbFAPrefix, "lbFAPrefix");
            this.errorProvider.SetIconAlignment(this.lbFAPrefix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbFAPrefix.IconAlignment"))));
            this.lbFAPrefix.Name = "lbFAPrefix";
            this.helpProvider.SetShowHelp(this.lbFAPrefix, ((bool)(resources.GetObject("lbFAPrefix.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbFAPrefix, resources.GetString("lbFAPrefix.ToolTipTitle"));
            // 
            // atbZPPrefix
            // 
            this.atbZPPrefix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbZPPrefix.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbZPPrefix.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.atbZPPrefix.EmptyORFull = true;
            resources.ApplyResources(this.atbZPPrefix, "atbZPPrefix");
            this.atbZPPrefix.ForeColor = System.Drawing.SystemColors.WindowText;
            this.atbZPPrefix.MaxLength = 32767;
            this.atbZPPrefix.Multiline = false;
            this.atbZPPrefix.Name = "atbZPPrefix";
            this.atbZPPrefix.PasswordChar = '\0';
            this.atbZPPrefix.PovinnePole = false;
            this.atbZPPrefix.ReadOnly = false;
            this.atbZPPrefix.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.atbZPPrefix, ((bool)(resources.GetObject("atbZPPrefix.ShowHelp"))));
            this.atbZPPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.atbZPPrefix.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.atbZPPrefix, resources.GetString("atbZPPrefix.ToolTipTitle"));
            this.atbZPPrefix.Validating += new System.ComponentModel.CancelEventHandler(this.atbZPPrefix_Validating);
            // 
            // lbZPPrefix
            // 
            resources.ApplyResources(this.lbZPPrefix, "lbZPPrefix");
            this.errorProvider.SetIconAlignment(this.lbZPPrefix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbZPPrefix.IconAlignment"))));
            this.lbZPPrefix.Name = "lbZPPrefix";
            this.helpProvider.SetShowHelp(this.lbZPPrefix, ((bool)(resources.GetObject("lbZPPrefix.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbZPPrefix, resources.GetString("lbZPPrefix.ToolTipTitle"));
            // 
            // btnDelete
            // 
            this.btnDelete.BackgroundImage = AspeClient.modulAspe.Properties.Resources.aspe_ikony_13;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.helpProvider.SetShowHelp(this.btnDelete, ((bool)(resources.GetObject("btnDelete.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnDelete, resources.GetString("btnDelete.ToolTipTitle"));
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // fgClenySdruzeni
            // 
            resources.ApplyResources(this.fgClenySdruzeni, "fgClenySdruzeni");
            this.fgClenySdruzeni.AutoResize = false;
            this.fgClenySdruzeni.BackColor = System.Drawing.SystemColors.Window;
            this.fgClenySdruzeni.CellButtonImage = AspeClient.modulAspe.Properties.Resources.LookUp;
            this.fgClenySdruzeni.DragMode = C1.Win.C1FlexGrid.DragModeEnum.Automatic;
            this.fgClenySdruzeni.ExtendLastCol = true;
            this.fgClenySdruzeni.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.fgClenySdruzeni.Name = "fgClenySdruzeni";
            this.fgClenySdruzeni.Rows.Count = 2;
            this.fgClenySdruzeni.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.fgClenySdruzeni.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.fgClenySdruzeni.ShowCursor = true;
            this.fgClenySdruzeni.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgClenySdruzeni.Styles"));
            this.toolTip.SetToolTipTitle(this.fgClenySdruzeni, resources.GetString("fgClenySdruzeni.ToolTipTitle"));
            this.fgClenySdruzeni.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.fgClenySdruzeni_BeforeSort);
            this.fgClenySdruzeni.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgClenySdruzeni_AfterRowColChange);
            this.fgClenySdruzeni.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgClenySdruzeni_BeforeEdit);
            this.fgClenySdruzeni.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgClenySdruzeni_AfterEdit);
            this.fgClenySdruzeni.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgClenySdruzeni_CellButtonClick);
            this.fgClenySdruzeni.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgClenySdruzeni_SetupEditor);
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            this.dropDownPanel1.Controls.Add(this.panel1);
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.ExpandedHeight = 128;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label36);
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.c1TextBox_ValorizaceProcento);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.c1TextBoxProcentoPozastavka);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.comboBoxVypocetPozastavky);
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            this.helpProvider.SetShowHelp(this.label36, ((bool)(resources.GetObject("label36.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label36, resources.GetString("label36.ToolTipTitle"));
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            this.helpProvider.SetShowHelp(this.label26, ((bool)(resources.GetObject("label26.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label26, resources.GetString("label26.ToolTipTitle"));
            // 
            // c1TextBox_ValorizaceProcento
            // 
            this.c1TextBox_ValorizaceProcento.AcceptsTab = false;
            this.c1TextBox_ValorizaceProcento.AllowDbNull = true;
            this.c1TextBox_ValorizaceProcento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_ValorizaceProcento.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_ValorizaceProcento.CaseSensitive = false;
            this.c1TextBox_ValorizaceProcento.CopyWithLiterals = true;
            this.c1TextBox_ValorizaceProcento.Culture = 1029;
            this.c1TextBox_ValorizaceProcento.CurrentTimeZone = true;
            this.c1TextBox_ValorizaceProcento.CustomFormat = "";
            this.c1TextBox_ValorizaceProcento.DataSource = null;
            this.c1TextBox_ValorizaceProcento.DataType = typeof(decimal);
            this.c1TextBox_ValorizaceProcento.DateTimeInput = false;
            this.c1TextBox_ValorizaceProcento.EditMask = null;
            this.c1TextBox_ValorizaceProcento.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox_ValorizaceProcento, "c1TextBox_ValorizaceProcento");
            this.c1TextBox_ValorizaceProcento.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_ValorizaceProcento.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox_ValorizaceProcento.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox_ValorizaceProcento.MaxLength = 32767;
            this.c1TextBox_ValorizaceProcento.Multiline = false;
            this.c1TextBox_ValorizaceProcento.Name = "c1TextBox_ValorizaceProcento";
            this.c1TextBox_ValorizaceProcento.NullText = "";
            this.c1TextBox_ValorizaceProcento.PasswordChar = '\0';
            this.c1TextBox_ValorizaceProcento.PovinnePole = false;
            this.c1TextBox_ValorizaceProcento.ReadOnly = false;
            this.c1TextBox_ValorizaceProcento.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_ValorizaceProcento, ((bool)(resources.GetObject("c1TextBox_ValorizaceProcento.ShowHelp"))));
            this.c1TextBox_ValorizaceProcento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox_ValorizaceProcento, resources.GetString("c1TextBox_ValorizaceProcento.ToolTipTitle"));
            this.c1TextBox_ValorizaceProcento.TrimEnd = true;
            this.c1TextBox_ValorizaceProcento.TrimStart = false;
            this.c1TextBox_ValorizaceProcento.UserCultureOverride = true;
            this.c1TextBox_ValorizaceProcento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_ValorizaceProcento.WordWrap = true;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this.helpProvider.SetShowHelp(this.label25, ((bool)(resources.GetObject("label25.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label25, resources.GetString("label25.ToolTipTitle"));
            // 
            // c1TextBoxProcentoPozastavka
            // 
            this.c1TextBoxProcentoPozastavka.AcceptsTab = false;
            this.c1TextBoxProcentoPozastavka.AllowDbNull = true;
            this.c1TextBoxProcentoPozastavka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProcentoPozastavka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProcentoPozastavka.CaseSensitive = false;
            this.c1TextBoxProcentoPozastavka.CopyWithLiterals = true;
            this.c1TextBoxProcentoPozastavka.Culture = 1029;
            this.c1TextBoxProcentoPozastavka.CurrentTimeZone = true;
            this.c1TextBoxProcentoPozastavka.CustomFormat = "";
            this.c1TextBoxProcentoPozastavka.DataSource = null;
            this.c1TextBoxProcentoPozastavka.DataType = typeof(decimal);
            this.c1TextBoxProcentoPozastavka.DateTimeInput = false;
            this.c1TextBoxProcentoPozastavka.EditMask = null;
            this.c1TextBoxProcentoPozastavka.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxProcentoPozastavka, "c1TextBoxProcentoPozastavka");
            this.c1TextBoxProcentoPozastavka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxProcentoPozastavka.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxProcentoPozastavka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxProcentoPozastavka.MaxLength = 32767;
            this.c1TextBoxProcentoPozastavka.Multiline = false;
            this.c1TextBoxProcentoPozastavka.Name = "c1TextBoxProcentoPozastavka";
            this.c1TextBoxProcentoPozastavka.NullText = "";
            this.c1TextBoxProcentoPozastavka.PasswordChar = '\0';
            this.c1TextBoxProcentoPozastavka.PovinnePole = false;
            this.c1TextBoxProcentoPozastavka.ReadOnly = false;
            this.c1TextBoxProcentoPozastavka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxProcentoPozastavka, ((bool)(resources.GetObject("c1TextBoxProcentoPozastavka.ShowHelp"))));
            this.c1TextBoxProcentoPozastavka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxProcentoPozastavka, resources.GetString("c1TextBoxProcentoPozastavka.ToolTipTitle"));
            this.c1TextBoxProcentoPozastavka.TrimEnd = true;
            this.c1TextBoxProcentoPozastavka.TrimStart = false;
            this.c1TextBoxProcentoPozastavka.UserCultureOverride = true;
            this.c1TextBoxProcentoPozastavka.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxProcentoPozastavka.WordWrap = true;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            this.helpProvider.SetShowHelp(this.label24, ((bool)(resources.GetObject("label24.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label24, resources.GetString("label24.ToolTipTitle"));
            // 
            // comboBoxVypocetPozastavky
            // 
            this.comboBoxVypocetPozastavky.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxVypocetPozastavky, "comboBoxVypocetPozastavky");
            this.comboBoxVypocetPozastavky.Name = "comboBoxVypocetPozastavky";
            this.helpProvider.SetShowHelp(this.comboBoxVypocetPozastavky, ((bool)(resources.GetObject("comboBoxVypocetPozastavky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxVypocetPozastavky, resources.GetString("comboBoxVypocetPozastavky.ToolTipTitle"));
            this.comboBoxVypocetPozastavky.SelectedIndexChanged += new System.EventHandler(this.comboBoxVypocetPozastavky_SelectedIndexChanged_1);
            // 
            // dropDownPanel2
            // 
            this.dropDownPanel2.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel2.ActionIcon")));
            this.dropDownPanel2.Controls.Add(this.panel2);
            resources.ApplyResources(this.dropDownPanel2, "dropDownPanel2");
            this.dropDownPanel2.ExpandedHeight = 128;
            this.dropDownPanel2.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel2.ExpandIcon")));
            this.dropDownPanel2.Name = "dropDownPanel2";
            this.helpProvider.SetShowHelp(this.dropDownPanel2, ((bool)(resources.GetObject("dropDownPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel2, resources.GetString("dropDownPanel2.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbValorOBDOBI);
            this.panel2.Controls.Add(this.cbTypValorizace);
            this.panel2.Controls.Add(this.rbValorZP);
            this.panel2.Controls.Add(this.label8);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // rbValorOBDOBI
            // 
            resources.ApplyResources(this.rbValorOBDOBI, "rbValorOBDOBI");
            this.rbValorOBDOBI.Name = "rbValorOBDOBI";
            this.helpProvider.SetShowHelp(this.rbValorOBDOBI, ((bool)(resources.GetObject("rbValorOBDOBI.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbValorOBDOBI, resources.GetString("rbValorOBDOBI.ToolTipTitle"));
            this.rbValorOBDOBI.CheckedChanged += new System.EventHandler(this.rbValorOBDOBI_CheckedChanged);
            // 
            // cbTypValorizace
            // 
            this.cbTypValorizace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbTypValorizace, "cbTypValorizace");
            this.cbTypValorizace.Name = "cbTypValorizace";
            this.helpProvider.SetShowHelp(this.cbTypValorizace, ((bool)(resources.GetObject("cbTypValorizace.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbTypValorizace, resources.GetString("cbTypValorizace.ToolTipTitle"));
            this.cbTypValorizace.SelectedIndexChanged += new System.EventHandler(this.cbTypValorizace_SelectedIndexChanged_1);
            // 
            // rbValorZP
            // 
            resources.ApplyResources(this.rbValorZP, "rbValorZP");
            this.rbValorZP.Checked = true;
            this.rbValorZP.Name = "rbValorZP";
            this.helpProvider.SetShowHelp(this.rbValorZP, ((bool)(resources.GetObject("rbValorZP.ShowHelp"))));
            this.rbValorZP.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbValorZP, resources.GetString("rbValorZP.ToolTipTitle"));
            this.rbValorZP.CheckedChanged += new System.EventHandler(this.rbValorZP_CheckedChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // dropDownPanel4
            // 
            this.dropDownPanel4.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel4.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownPanel4, 3);
            this.dropDownPanel4.Controls.Add(this.panel5);
            resources.ApplyResources(this.dropDownPanel4, "dropDownPanel4");
            this.dropDownPanel4.ExpandedHeight = 240;
            this.dropDownPanel4.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel4.ExpandIcon")));
            this.dropDownPanel4.Name = "dropDownPanel4";
            this.helpProvider.SetShowHelp(this.dropDownPanel4, ((bool)(resources.GetObject("dropDownPanel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel4, resources.GetString("dropDownPanel4.ToolTipTitle"));
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.chBSdruzeni);
            this.panel5.Controls.Add(this.chBPrecerpaniProv);
            this.panel5.Controls.Add(this.chBPrecerpaniFakt);
            this.panel5.Controls.Add(this.ChBUzaviraniOBD);
            this.panel5.Controls.Add(this.chbZaokrDocerpano);
            this.panel5.Controls.Add(this.label37);
            this.panel5.Controls.Add(this.ucAutoLookZeme);
            this.panel5.Controls.Add(this.chbSledovatStavZP);
            this.panel5.Controls.Add(this.label16);
            this.panel5.Controls.Add(this.chBStornoZP);
            this.panel5.Controls.Add(this.cbPorCis);
            this.panel5.Controls.Add(this.numericUpDownPocetDniUzaverky);
            this.panel5.Controls.Add(this.comboBox1);
            this.panel5.Controls.Add(this.cbKrokUzaverky);
            this.panel5.Controls.Add(this.label17);
            this.panel5.Controls.Add(this.label31);
            this.panel5.Controls.Add(this.cbTypObdobiCerpani);
            this.panel5.Controls.Add(this.label30);
            this.panel5.Controls.Add(this.chBZapocitatelnePolozky);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // chBSdruzeni
            // 
            resources.ApplyResources(this.chBSdruzeni, "chBSdruzeni");
            this.chBSdruzeni.Name = "chBSdruzeni";
            this.helpProvider.SetShowHelp(this.chBSdruzeni, ((bool)(resources.GetObject("chBSdruzeni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBSdruzeni, resources.GetString("chBSdruzeni.ToolTipTitle"));
            this.chBSdruzeni.UseVisualStyleBackColor = true;
            this.chBSdruzeni.CheckedChanged += new System.EventHandler(this.chBSdruzeni_CheckedChanged);
            // 
            // chBPrecerpaniProv
            // 
            resources.ApplyResources(this.chBPrecerpaniProv, "chBPrecerpaniProv");
            this.chBPrecerpaniProv.Name = "chBPrecerpaniProv";
            this.helpProvider.SetShowHelp(this.chBPrecerpaniProv, ((bool)(resources.GetObject("chBPrecerpaniProv.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBPrecerpaniProv, resources.GetString("chBPrecerpaniProv.ToolTipTitle"));
            this.chBPrecerpaniProv.UseVisualStyleBackColor = true;
            this.chBPrecerpaniProv.CheckedChanged += new System.EventHandler(this.chBPrecerpaniProv_CheckedChanged);
            // 
            // chBPrecerpaniFakt
            // 
            resources.ApplyResources(this.chBPrecerpaniFakt, "chBPrecerpaniFakt");
            this.chBPrecerpaniFakt.Name = "chBPrecerpaniFakt";
            this.helpProvider.SetShowHelp(this.chBPrecerpaniFakt, ((bool)(resources.GetObject("chBPrecerpaniFakt.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBPrecerpaniFakt, resources.GetString("chBPrecerpaniFakt.ToolTipTitle"));
            this.chBPrecerpaniFakt.UseVisualStyleBackColor = true;
            this.chBPrecerpaniFakt.CheckedChanged += new System.EventHandler(this.chBPrecerpani_CheckedChanged);
            // 
            // ChBUzaviraniOBD
            // 
            resources.ApplyResources(this.ChBUzaviraniOBD, "ChBUzaviraniOBD");
            this.ChBUzaviraniOBD.Name = "ChBUzaviraniOBD";
            this.helpProvider.SetShowHelp(this.ChBUzaviraniOBD, ((bool)(resources.GetObject("ChBUzaviraniOBD.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ChBUzaviraniOBD, resources.GetString("ChBUzaviraniOBD.ToolTipTitle"));
            this.ChBUzaviraniOBD.UseVisualStyleBackColor = true;
            this.ChBUzaviraniOBD.CheckedChanged += new System.EventHandler(this.ChBUzaviraniOBD_CheckedChanged);
            // 
            // chbZaokrDocerpano
            // 
            resources.ApplyResources(this.chbZaokrDocerpano, "chbZaokrDocerpano");
            this.chbZaokrDocerpano.Name = "chbZaokrDocerpano";
            this.helpProvider.SetShowHelp(this.chbZaokrDocerpano, ((bool)(resources.GetObject("chbZaokrDocerpano.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbZaokrDocerpano, resources.GetString("chbZaokrDocerpano.ToolTipTitle"));
            this.chbZaokrDocerpano.UseVisualStyleBackColor = true;
            this.chbZaokrDocerpano.CheckedChanged += new System.EventHandler(this.chbZaokrDocerpano_CheckedChanged);
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            this.helpProvider.SetShowHelp(this.label37, ((bool)(resources.GetObject("label37.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label37, resources.GetString("label37.ToolTipTitle"));
            // 
            // ucAutoLookZeme
            // 
            this.ucAutoLookZeme.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookZeme.ExpressionFilter = "";
            this.ucAutoLookZeme.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookZeme, "ucAutoLookZeme");
            this.ucAutoLookZeme.Name = "ucAutoLookZeme";
            this.ucAutoLookZeme.ReadOnly = false;
            this.ucAutoLookZeme.SecondTextBoxVisible = true;
            this.ucAutoLookZeme.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookZeme, ((bool)(resources.GetObject("ucAutoLookZeme.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookZeme, resources.GetString("ucAutoLookZeme.ToolTipTitle"));
            this.ucAutoLookZeme.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Zeme;
            this.ucAutoLookZeme.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookZeme_OnKodXChanged);
            // 
            // chbSledovatStavZP
            // 
            resources.ApplyResources(this.chbSledovatStavZP, "chbSledovatStavZP");
            this.chbSledovatStavZP.Name = "chbSledovatStavZP";
            this.helpProvider.SetShowHelp(this.chbSledovatStavZP, ((bool)(resources.GetObject("chbSledovatStavZP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbSledovatStavZP, resources.GetString("chbSledovatStavZP.ToolTipTitle"));
            this.chbSledovatStavZP.UseVisualStyleBackColor = true;
            this.chbSledovatStavZP.CheckedChanged += new System.EventHandler(this.chbSledovatStavZP_CheckedChanged);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.helpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // chBStornoZP
            // 
            resources.ApplyResources(this.chBStornoZP, "chBStornoZP");
            this.chBStornoZP.Name = "chBStornoZP";
            this.helpProvider.SetShowHelp(this.chBStornoZP, ((bool)(resources.GetObject("chBStornoZP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBStornoZP, resources.GetString("chBStornoZP.ToolTipTitle"));
            this.chBStornoZP.UseVisualStyleBackColor = true;
            this.chBStornoZP.CheckedChanged += new System.EventHandler(this.chBStornoZP_CheckedChanged);
            // 
            // cbPorCis
            // 
            resources.ApplyResources(this.cbPorCis, "cbPorCis");
            this.cbPorCis.Name = "cbPorCis";
            this.helpProvider.SetShowHelp(this.cbPorCis, ((bool)(resources.GetObject("cbPorCis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbPorCis, resources.GetString("cbPorCis.ToolTipTitle"));
            this.cbPorCis.CheckedChanged += new System.EventHandler(this.cbPorCis_CheckedChanged);
            // 
            // numericUpDownPocetDniUzaverky
            // 
            resources.ApplyResources(this.numericUpDownPocetDniUzaverky, "numericUpDownPocetDniUzaverky");
            this.numericUpDownPocetDniUzaverky.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownPocetDniUzaverky.Name = "numericUpDownPocetDniUzaverky";
            this.helpProvider.SetShowHelp(this.numericUpDownPocetDniUzaverky, ((bool)(resources.GetObject("numericUpDownPocetDniUzaverky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.numericUpDownPocetDniUzaverky, resources.GetString("numericUpDownPocetDniUzaverky.ToolTipTitle"));
            this.numericUpDownPocetDniUzaverky.ValueChanged += new System.EventHandler(this.numericUpDownPocetDniUzaverky_ValueChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1")});
            this.comboBox1.Name = "comboBox1";
            this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged_1);
            this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
            // 
            // cbKrokUzaverky
            // 
            this.cbKrokUzaverky.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbKrokUzaverky, "cbKrokUzaverky");
            this.cbKrokUzaverky.Items.AddRange(new object[] {
            resources.GetString("cbKrokUzaverky.Items"),
            resources.GetString("cbKrokUzaverky.Items1")});
            this.cbKrokUzaverky.Name = "cbKrokUzaverky";
            this.helpProvider.SetShowHelp(this.cbKrokUzaverky, ((bool)(resources.GetObject("cbKrokUzaverky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbKrokUzaverky, resources.GetString("cbKrokUzaverky.ToolTipTitle"));
            this.cbKrokUzaverky.SelectedIndexChanged += new System.EventHandler(this.cbKrokUzaverky_SelectedIndexChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            this.helpProvider.SetShowHelp(this.label31, ((bool)(resources.GetObject("label31.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label31, resources.GetString("label31.ToolTipTitle"));
            // 
            // cbTypObdobiCerpani
            // 
            this.cbTypObdobiCerpani.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbTypObdobiCerpani, "cbTypObdobiCerpani");
            this.cbTypObdobiCerpani.Name = "cbTypObdobiCerpani";
            this.helpProvider.SetShowHelp(this.cbTypObdobiCerpani, ((bool)(resources.GetObject("cbTypObdobiCerpani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbTypObdobiCerpani, resources.GetString("cbTypObdobiCerpani.ToolTipTitle"));
            this.cbTypObdobiCerpani.SelectedIndexChanged += new System.EventHandler(this.cbTypObdobiCerpani_SelectedIndexChanged);
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            this.helpProvider.SetShowHelp(this.label30, ((bool)(resources.GetObject("label30.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label30, resources.GetString("label30.ToolTipTitle"));
            // 
            // chBZapocitatelnePolozky
            // 
            resources.ApplyResources(this.chBZapocitatelnePolozky, "chBZapocitatelnePolozky");
            this.chBZapocitatelnePolozky.Name = "chBZapocitatelnePolozky";
            this.helpProvider.SetShowHelp(this.chBZapocitatelnePolozky, ((bool)(resources.GetObject("chBZapocitatelnePolozky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBZapocitatelnePolozky, resources.GetString("chBZapocitatelnePolozky.ToolTipTitle"));
            this.chBZapocitatelnePolozky.CheckedChanged += new System.EventHandler(this.chBZapocitatelnePolozky_CheckedChanged);
            // 
            // dropDownPanel3
            // 
            this.dropDownPanel3.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ActionIcon")));
            this.dropDownPanel3.Controls.Add(this.panel12);
            resources.ApplyResources(this.dropDownPanel3, "dropDownPanel3");
            this.dropDownPanel3.ExpandedHeight = 128;
            this.dropDownPanel3.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ExpandIcon")));
            this.dropDownPanel3.Name = "dropDownPanel3";
            this.helpProvider.SetShowHelp(this.dropDownPanel3, ((bool)(resources.GetObject("dropDownPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel3, resources.GetString("dropDownPanel3.ToolTipTitle"));
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.numericUpDownMnozstviProCerpani);
            this.panel12.Controls.Add(this.label19);
            this.panel12.Controls.Add(this.label18);
            this.panel12.Controls.Add(this.numericUpDownOCProCerpani);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            this.helpProvider.SetShowHelp(this.panel12, ((bool)(resources.GetObject("panel12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel12, resources.GetString("panel12.ToolTipTitle"));
            // 
            // numericUpDownMnozstviProCerpani
            // 
            resources.ApplyResources(this.numericUpDownMnozstviProCerpani, "numericUpDownMnozstviProCerpani");
            this.numericUpDownMnozstviProCerpani.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericUpDownMnozstviProCerpani.Name = "numericUpDownMnozstviProCerpani";
            this.helpProvider.SetShowHelp(this.numericUpDownMnozstviProCerpani, ((bool)(resources.GetObject("numericUpDownMnozstviProCerpani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.numericUpDownMnozstviProCerpani, resources.GetString("numericUpDownMnozstviProCerpani.ToolTipTitle"));
            this.numericUpDownMnozstviProCerpani.ValueChanged += new System.EventHandler(this.textBoxZaZhotovitele_TextChanged);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this.helpProvider.SetShowHelp(this.label19, ((bool)(resources.GetObject("label19.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label19, resources.GetString("label19.ToolTipTitle"));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this.helpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
            // 
            // numericUpDownOCProCerpani
            // 
            resources.ApplyResources(this.numericUpDownOCProCerpani, "numericUpDownOCProCerpani");
            this.numericUpDownOCProCerpani.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericUpDownOCProCerpani.Name = "numericUpDownOCProCerpani";
            this.helpProvider.SetShowHelp(this.numericUpDownOCProCerpani, ((bool)(resources.GetObject("numericUpDownOCProCerpani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.numericUpDownOCProCerpani, resources.GetString("numericUpDownOCProCerpani.ToolTipTitle"));
            this.numericUpDownOCProCerpani.ValueChanged += new System.EventHandler(this.numericUpDownOCProCerpani_TextChanged);
            // 
            // aspeExpanderProjekt
            // 
            this.aspeExpanderProjekt.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpanderProjekt.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.aspeExpanderProjekt, 3);
            this.aspeExpanderProjekt.Controls.Add(this.aspeDescriptionDDP1);
            resources.ApplyResources(this.aspeExpanderProjekt, "aspeExpanderProjekt");
            this.aspeExpanderProjekt.ExpandedHeight = 90;
            this.aspeExpanderProjekt.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpanderProjekt.ExpandIcon")));
            this.aspeExpanderProjekt.Name = "aspeExpanderProjekt";
            this.helpProvider.SetShowHelp(this.aspeExpanderProjekt, ((bool)(resources.GetObject("aspeExpanderProjekt.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeExpanderProjekt, resources.GetString("aspeExpanderProjekt.ToolTipTitle"));
            // 
            // aspeDescriptionDDP1
            // 
            this.aspeDescriptionDDP1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ActionIcon")));
            this.aspeDescriptionDDP1.Container = false;
            resources.ApplyResources(this.aspeDescriptionDDP1, "aspeDescriptionDDP1");
            this.aspeDescriptionDDP1.ExpandedHeight = 90;
            this.aspeDescriptionDDP1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ExpandIcon")));
            this.aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
            this.aspeDescriptionDDP1.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.aspeDescriptionDDP1, ((bool)(resources.GetObject("aspeDescriptionDDP1.ShowHelp"))));
            this.aspeDescriptionDDP1.TextColor = System.Drawing.SystemColors.WindowText;
            this.aspeDescriptionDDP1.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.ToolTipTitle"));
            // 
            // aspeExpanderSOD
            // 
            this.aspeExpanderSOD.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpanderSOD.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.aspeExpanderSOD, 3);
            this.aspeExpanderSOD.Controls.Add(this.DDDPNazevStavbyDleSOD);
            resources.ApplyResources(this.aspeExpanderSOD, "aspeExpanderSOD");
            this.aspeExpanderSOD.ExpandedHeight = 90;
            this.aspeExpanderSOD.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpanderSOD.ExpandIcon")));
            this.aspeExpanderSOD.Name = "aspeExpanderSOD";
            this.helpProvider.SetShowHelp(this.aspeExpanderSOD, ((bool)(resources.GetObject("aspeExpanderSOD.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeExpanderSOD, resources.GetString("aspeExpanderSOD.ToolTipTitle"));
            // 
            // DDDPNazevStavbyDleSOD
            // 
            this.DDDPNazevStavbyDleSOD.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPNazevStavbyDleSOD.ActionIcon")));
            this.DDDPNazevStavbyDleSOD.Container = false;
            resources.ApplyResources(this.DDDPNazevStavbyDleSOD, "DDDPNazevStavbyDleSOD");
            this.DDDPNazevStavbyDleSOD.ExpandedHeight = 90;
            this.DDDPNazevStavbyDleSOD.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPNazevStavbyDleSOD.ExpandIcon")));
            this.DDDPNazevStavbyDleSOD.Name = "DDDPNazevStavbyDleSOD";
            this.DDDPNazevStavbyDleSOD.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.DDDPNazevStavbyDleSOD, ((bool)(resources.GetObject("DDDPNazevStavbyDleSOD.ShowHelp"))));
            this.DDDPNazevStavbyDleSOD.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPNazevStavbyDleSOD.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.DDDPNazevStavbyDleSOD, resources.GetString("DDDPNazevStavbyDleSOD.ToolTipTitle"));
            // 
            // Parametry2
            // 
            resources.ApplyResources(this.Parametry2, "Parametry2");
            this.Parametry2.BackColor = System.Drawing.SystemColors.Control;
            this.Parametry2.Controls.Add(this.tableLayoutPanel2);
            this.Parametry2.Name = "Parametry2";
            this.helpProvider.SetShowHelp(this.Parametry2, ((bool)(resources.GetObject("Parametry2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.Parametry2, resources.GetString("Parametry2.ToolTipTitle"));
            this.Parametry2.Click += new System.EventHandler(this.Parametry2_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel6, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel7, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel8, 1, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTipTitle"));
            // 
            // dropDownPanel6
            // 
            this.dropDownPanel6.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel6.ActionIcon")));
            this.dropDownPanel6.Controls.Add(this.panel7);
            resources.ApplyResources(this.dropDownPanel6, "dropDownPanel6");
            this.dropDownPanel6.ExpandedHeight = 264;
            this.dropDownPanel6.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel6.ExpandIcon")));
            this.dropDownPanel6.Name = "dropDownPanel6";
            this.helpProvider.SetShowHelp(this.dropDownPanel6, ((bool)(resources.GetObject("dropDownPanel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel6, resources.GetString("dropDownPanel6.ToolTipTitle"));
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Controls.Add(this.label29);
            this.panel7.Controls.Add(this.label2);
            this.panel7.Controls.Add(this.c1TxtHodnotaSmlouvy);
            this.panel7.Controls.Add(this.label3);
            this.panel7.Controls.Add(this.label28);
            this.panel7.Controls.Add(this.label4);
            this.panel7.Controls.Add(this.c1DateDatumSmlouvyObj);
            this.panel7.Controls.Add(this.label5);
            this.panel7.Controls.Add(this.label27);
            this.panel7.Controls.Add(this.label6);
            this.panel7.Controls.Add(this.c1dateDatumSmlouvy);
            this.panel7.Controls.Add(this.textBoxZaZhotovitele);
            this.panel7.Controls.Add(this.textBoxSmlObjedn);
            this.panel7.Controls.Add(this.textBoxZaObjednatele);
            this.panel7.Controls.Add(this.textBoxOkres);
            this.panel7.Controls.Add(this.textBoxKde);
            this.panel7.Controls.Add(this.label11);
            this.panel7.Controls.Add(this.textBoxMistoStavby);
            this.panel7.Controls.Add(this.label10);
            this.panel7.Controls.Add(this.textBoxSmlouva);
            this.panel7.Controls.Add(this.textBoxFunkceZaObjednatele);
            this.panel7.Controls.Add(this.label1);
            this.panel7.Controls.Add(this.textBoxFunkceZaZhotovitele);
            this.panel7.Controls.Add(this.label9);
            this.panel7.Controls.Add(this.lblMena);
            this.panel7.Name = "panel7";
            this.helpProvider.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            this.helpProvider.SetShowHelp(this.label29, ((bool)(resources.GetObject("label29.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label29, resources.GetString("label29.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // c1TxtHodnotaSmlouvy
            // 
            this.c1TxtHodnotaSmlouvy.AcceptsTab = false;
            this.c1TxtHodnotaSmlouvy.AllowDbNull = true;
            this.c1TxtHodnotaSmlouvy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TxtHodnotaSmlouvy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TxtHodnotaSmlouvy.CaseSensitive = false;
            this.c1TxtHodnotaSmlouvy.CopyWithLiterals = true;
            this.c1TxtHodnotaSmlouvy.Culture = 1029;
            this.c1TxtHodnotaSmlouvy.CurrentTimeZone = true;
            this.c1TxtHodnotaSmlouvy.CustomFormat = "";
            this.c1TxtHodnotaSmlouvy.DataSource = null;
            this.c1TxtHodnotaSmlouvy.DataType = typeof(decimal);
            this.c1TxtHodnotaSmlouvy.DateTimeInput = false;
            this.c1TxtHodnotaSmlouvy.EditMask = null;
            this.c1TxtHodnotaSmlouvy.EmptyAsNull = false;
            resources.ApplyResources(this.c1TxtHodnotaSmlouvy, "c1TxtHodnotaSmlouvy");
            this.c1TxtHodnotaSmlouvy.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TxtHodnotaSmlouvy.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TxtHodnotaSmlouvy.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TxtHodnotaSmlouvy.MaxLength = 32767;
            this.c1TxtHodnotaSmlouvy.Multiline = false;
            this.c1TxtHodnotaSmlouvy.Name = "c1TxtHodnotaSmlouvy";
            this.c1TxtHodnotaSmlouvy.NullText = "";
            this.c1TxtHodnotaSmlouvy.PasswordChar = '\0';
            this.c1TxtHodnotaSmlouvy.PovinnePole = false;
            this.c1TxtHodnotaSmlouvy.ReadOnly = false;
            this.c1TxtHodnotaSmlouvy.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TxtHodnotaSmlouvy, ((bool)(resources.GetObject("c1TxtHodnotaSmlouvy.ShowHelp"))));
            this.c1TxtHodnotaSmlouvy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TxtHodnotaSmlouvy, resources.GetString("c1TxtHodnotaSmlouvy.ToolTipTitle"));
            this.c1TxtHodnotaSmlouvy.TrimEnd = true;
            this.c1TxtHodnotaSmlouvy.TrimStart = false;
            this.c1TxtHodnotaSmlouvy.UserCultureOverride = true;
            this.c1TxtHodnotaSmlouvy.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TxtHodnotaSmlouvy.WordWrap = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.helpProvider.SetShowHelp(this.label28, ((bool)(resources.GetObject("label28.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label28, resources.GetString("label28.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // c1DateDatumSmlouvyObj
            // 
            resources.ApplyResources(this.c1DateDatumSmlouvyObj, "c1DateDatumSmlouvyObj");
            this.c1DateDatumSmlouvyObj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateDatumSmlouvyObj.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateDatumSmlouvyObj.Checked = true;
            this.c1DateDatumSmlouvyObj.CustomFormat = null;
            this.c1DateDatumSmlouvyObj.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateDatumSmlouvyObj.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateDatumSmlouvyObj.Name = "c1DateDatumSmlouvyObj";
            this.c1DateDatumSmlouvyObj.NullValue = " ";
            this.c1DateDatumSmlouvyObj.PovinnePole = false;
            this.c1DateDatumSmlouvyObj.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1DateDatumSmlouvyObj, ((bool)(resources.GetObject("c1DateDatumSmlouvyObj.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1DateDatumSmlouvyObj, resources.GetString("c1DateDatumSmlouvyObj.ToolTipTitle"));
            this.c1DateDatumSmlouvyObj.Value = new System.DateTime(2014, 10, 6, 0, 0, 0, 0);
            this.c1DateDatumSmlouvyObj.ValueChanged += new System.EventHandler(this.c1DateDatumSmlouvyObj_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this.helpProvider.SetShowHelp(this.label27, ((bool)(resources.GetObject("label27.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label27, resources.GetString("label27.ToolTipTitle"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // c1dateDatumSmlouvy
            // 
            resources.ApplyResources(this.c1dateDatumSmlouvy, "c1dateDatumSmlouvy");
            this.c1dateDatumSmlouvy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateDatumSmlouvy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateDatumSmlouvy.Checked = true;
            this.c1dateDatumSmlouvy.CustomFormat = null;
            this.c1dateDatumSmlouvy.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1dateDatumSmlouvy.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1dateDatumSmlouvy.Name = "c1dateDatumSmlouvy";
            this.c1dateDatumSmlouvy.NullValue = " ";
            this.c1dateDatumSmlouvy.PovinnePole = false;
            this.c1dateDatumSmlouvy.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1dateDatumSmlouvy, ((bool)(resources.GetObject("c1dateDatumSmlouvy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1dateDatumSmlouvy, resources.GetString("c1dateDatumSmlouvy.ToolTipTitle"));
            this.c1dateDatumSmlouvy.Value = new System.DateTime(2014, 10, 6, 0, 0, 0, 0);
            this.c1dateDatumSmlouvy.ValueChanged += new System.EventHandler(this.c1dateDatumSmlouvy_ValueChanged);
            // 
            // textBoxZaZhotovitele
            // 
            this.textBoxZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaZhotovitele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxZaZhotovitele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxZaZhotovitele, "textBoxZaZhotovitele");
            this.textBoxZaZhotovitele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxZaZhotovitele.MaxLength = 32767;
            this.textBoxZaZhotovitele.Multiline = false;
            this.textBoxZaZhotovitele.Name = "textBoxZaZhotovitele";
            this.textBoxZaZhotovitele.PasswordChar = '\0';
            this.textBoxZaZhotovitele.PovinnePole = false;
            this.textBoxZaZhotovitele.ReadOnly = false;
            this.textBoxZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxZaZhotovitele, ((bool)(resources.GetObject("textBoxZaZhotovitele.ShowHelp"))));
            this.textBoxZaZhotovitele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxZaZhotovitele.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxZaZhotovitele, resources.GetString("textBoxZaZhotovitele.ToolTipTitle"));
            // 
            // textBoxSmlObjedn
            // 
            this.textBoxSmlObjedn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxSmlObjedn.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxSmlObjedn.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxSmlObjedn.EmptyORFull = true;
            resources.ApplyResources(this.textBoxSmlObjedn, "textBoxSmlObjedn");
            this.textBoxSmlObjedn.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxSmlObjedn.MaxLength = 32767;
            this.textBoxSmlObjedn.Multiline = false;
            this.textBoxSmlObjedn.Name = "textBoxSmlObjedn";
            this.textBoxSmlObjedn.PasswordChar = '\0';
            this.textBoxSmlObjedn.PovinnePole = false;
            this.textBoxSmlObjedn.ReadOnly = false;
            this.textBoxSmlObjedn.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxSmlObjedn, ((bool)(resources.GetObject("textBoxSmlObjedn.ShowHelp"))));
            this.textBoxSmlObjedn.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxSmlObjedn.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxSmlObjedn, resources.GetString("textBoxSmlObjedn.ToolTipTitle"));
            // 
            // textBoxZaObjednatele
            // 
            this.textBoxZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaObjednatele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxZaObjednatele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxZaObjednatele, "textBoxZaObjednatele");
            this.textBoxZaObjednatele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxZaObjednatele.MaxLength = 32767;
            this.textBoxZaObjednatele.Multiline = false;
            this.textBoxZaObjednatele.Name = "textBoxZaObjednatele";
            this.textBoxZaObjednatele.PasswordChar = '\0';
            this.textBoxZaObjednatele.PovinnePole = false;
            this.textBoxZaObjednatele.ReadOnly = false;
            this.textBoxZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxZaObjednatele, ((bool)(resources.GetObject("textBoxZaObjednatele.ShowHelp"))));
            this.textBoxZaObjednatele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxZaObjednatele.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxZaObjednatele, resources.GetString("textBoxZaObjednatele.ToolTipTitle"));
            // 
            // textBoxOkres
            // 
            this.textBoxOkres.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxOkres.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxOkres.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxOkres.EmptyORFull = true;
            resources.ApplyResources(this.textBoxOkres, "textBoxOkres");
            this.textBoxOkres.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxOkres.MaxLength = 32767;
            this.textBoxOkres.Multiline = false;
            this.textBoxOkres.Name = "textBoxOkres";
            this.textBoxOkres.PasswordChar = '\0';
            this.textBoxOkres.PovinnePole = false;
            this.textBoxOkres.ReadOnly = false;
            this.textBoxOkres.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxOkres, ((bool)(resources.GetObject("textBoxOkres.ShowHelp"))));
            this.textBoxOkres.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxOkres.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxOkres, resources.GetString("textBoxOkres.ToolTipTitle"));
            // 
            // textBoxKde
            // 
            this.textBoxKde.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxKde.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxKde.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxKde.EmptyORFull = true;
            resources.ApplyResources(this.textBoxKde, "textBoxKde");
            this.textBoxKde.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxKde.MaxLength = 32767;
            this.textBoxKde.Multiline = false;
            this.textBoxKde.Name = "textBoxKde";
            this.textBoxKde.PasswordChar = '\0';
            this.textBoxKde.PovinnePole = false;
            this.textBoxKde.ReadOnly = false;
            this.textBoxKde.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxKde, ((bool)(resources.GetObject("textBoxKde.ShowHelp"))));
            this.textBoxKde.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxKde.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxKde, resources.GetString("textBoxKde.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // textBoxMistoStavby
            // 
            this.textBoxMistoStavby.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxMistoStavby.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxMistoStavby.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxMistoStavby.EmptyORFull = true;
            resources.ApplyResources(this.textBoxMistoStavby, "textBoxMistoStavby");
            this.textBoxMistoStavby.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxMistoStavby.MaxLength = 32767;
            this.textBoxMistoStavby.Multiline = false;
            this.textBoxMistoStavby.Name = "textBoxMistoStavby";
            this.textBoxMistoStavby.PasswordChar = '\0';
            this.textBoxMistoStavby.PovinnePole = false;
            this.textBoxMistoStavby.ReadOnly = false;
            this.textBoxMistoStavby.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxMistoStavby, ((bool)(resources.GetObject("textBoxMistoStavby.ShowHelp"))));
            this.textBoxMistoStavby.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxMistoStavby.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxMistoStavby, resources.GetString("textBoxMistoStavby.ToolTipTitle"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // textBoxSmlouva
            // 
            this.textBoxSmlouva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxSmlouva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxSmlouva.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxSmlouva.EmptyORFull = true;
            resources.ApplyResources(this.textBoxSmlouva, "textBoxSmlouva");
            this.textBoxSmlouva.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxSmlouva.MaxLength = 32767;
            this.textBoxSmlouva.Multiline = false;
            this.textBoxSmlouva.Name = "textBoxSmlouva";
            this.textBoxSmlouva.PasswordChar = '\0';
            this.textBoxSmlouva.PovinnePole = false;
            this.textBoxSmlouva.ReadOnly = false;
            this.textBoxSmlouva.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxSmlouva, ((bool)(resources.GetObject("textBoxSmlouva.ShowHelp"))));
            this.textBoxSmlouva.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxSmlouva.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxSmlouva, resources.GetString("textBoxSmlouva.ToolTipTitle"));
            // 
            // textBoxFunkceZaObjednatele
            // 
            this.textBoxFunkceZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaObjednatele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxFunkceZaObjednatele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxFunkceZaObjednatele, "textBoxFunkceZaObjednatele");
            this.textBoxFunkceZaObjednatele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxFunkceZaObjednatele.MaxLength = 32767;
            this.textBoxFunkceZaObjednatele.Multiline = false;
            this.textBoxFunkceZaObjednatele.Name = "textBoxFunkceZaObjednatele";
            this.textBoxFunkceZaObjednatele.PasswordChar = '\0';
            this.textBoxFunkceZaObjednatele.PovinnePole = false;
            this.textBoxFunkceZaObjednatele.ReadOnly = false;
            this.textBoxFunkceZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxFunkceZaObjednatele, ((bool)(resources.GetObject("textBoxFunkceZaObjednatele.ShowHelp"))));
            this.textBoxFunkceZaObjednatele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxFunkceZaObjednatele.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxFunkceZaObjednatele, resources.GetString("textBoxFunkceZaObjednatele.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // textBoxFunkceZaZhotovitele
            // 
            this.textBoxFunkceZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaZhotovitele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxFunkceZaZhotovitele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxFunkceZaZhotovitele, "textBoxFunkceZaZhotovitele");
            this.textBoxFunkceZaZhotovitele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxFunkceZaZhotovitele.MaxLength = 32767;
            this.textBoxFunkceZaZhotovitele.Multiline = false;
            this.textBoxFunkceZaZhotovitele.Name = "textBoxFunkceZaZhotovitele";
            this.textBoxFunkceZaZhotovitele.PasswordChar = '\0';
            this.textBoxFunkceZaZhotovitele.PovinnePole = false;
            this.textBoxFunkceZaZhotovitele.ReadOnly = false;
            this.textBoxFunkceZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxFunkceZaZhotovitele, ((bool)(resources.GetObject("textBoxFunkceZaZhotovitele.ShowHelp"))));
            this.textBoxFunkceZaZhotovitele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxFunkceZaZhotovitele.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxFunkceZaZhotovitele, resources.GetString("textBoxFunkceZaZhotovitele.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // lblMena
            // 
            resources.ApplyResources(this.lblMena, "lblMena");
            this.lblMena.Name = "lblMena";
            this.helpProvider.SetShowHelp(this.lblMena, ((bool)(resources.GetObject("lblMena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblMena, resources.GetString("lblMena.ToolTipTitle"));
            // 
            // dropDownPanel7
            // 
            this.dropDownPanel7.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel7.ActionIcon")));
            this.dropDownPanel7.Controls.Add(this.panel8);
            resources.ApplyResources(this.dropDownPanel7, "dropDownPanel7");
            this.dropDownPanel7.ExpandedHeight = 96;
            this.dropDownPanel7.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel7.ExpandIcon")));
            this.dropDownPanel7.Name = "dropDownPanel7";
            this.helpProvider.SetShowHelp(this.dropDownPanel7, ((bool)(resources.GetObject("dropDownPanel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel7, resources.GetString("dropDownPanel7.ToolTipTitle"));
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Controls.Add(this.label12);
            this.panel8.Controls.Add(this.label15);
            this.panel8.Controls.Add(this.textBoxPolCerpFunkceZaObjednatele);
            this.panel8.Controls.Add(this.label14);
            this.panel8.Controls.Add(this.textBoxPolCerpFunkceZaZhotovitele);
            this.panel8.Controls.Add(this.textBoxPolCerpZaZhotovitele);
            this.panel8.Controls.Add(this.label13);
            this.panel8.Controls.Add(this.textBoxPolCerpZaObjednatele);
            this.panel8.Name = "panel8";
            this.helpProvider.SetShowHelp(this.panel8, ((bool)(resources.GetObject("panel8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel8, resources.GetString("panel8.ToolTipTitle"));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // textBoxPolCerpFunkceZaObjednatele
            // 
            this.textBoxPolCerpFunkceZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaObjednatele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPolCerpFunkceZaObjednatele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPolCerpFunkceZaObjednatele, "textBoxPolCerpFunkceZaObjednatele");
            this.textBoxPolCerpFunkceZaObjednatele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPolCerpFunkceZaObjednatele.MaxLength = 32767;
            this.textBoxPolCerpFunkceZaObjednatele.Multiline = false;
            this.textBoxPolCerpFunkceZaObjednatele.Name = "textBoxPolCerpFunkceZaObjednatele";
            this.textBoxPolCerpFunkceZaObjednatele.PasswordChar = '\0';
            this.textBoxPolCerpFunkceZaObjednatele.PovinnePole = false;
            this.textBoxPolCerpFunkceZaObjednatele.ReadOnly = false;
            this.textBoxPolCerpFunkceZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpFunkceZaObjednatele, ((bool)(resources.GetObject("textBoxPolCerpFunkceZaObjednatele.ShowHelp"))));
            this.textBoxPolCerpFunkceZaObjednatele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPolCerpFunkceZaObjednatele.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpFunkceZaObjednatele, resources.GetString("textBoxPolCerpFunkceZaObjednatele.ToolTipTitle"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
            // 
            // textBoxPolCerpFunkceZaZhotovitele
            // 
            this.textBoxPolCerpFunkceZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaZhotovitele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPolCerpFunkceZaZhotovitele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPolCerpFunkceZaZhotovitele, "textBoxPolCerpFunkceZaZhotovitele");
            this.textBoxPolCerpFunkceZaZhotovitele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPolCerpFunkceZaZhotovitele.MaxLength = 32767;
            this.textBoxPolCerpFunkceZaZhotovitele.Multiline = false;
            this.textBoxPolCerpFunkceZaZhotovitele.Name = "textBoxPolCerpFunkceZaZhotovitele";
            this.textBoxPolCerpFunkceZaZhotovitele.PasswordChar = '\0';
            this.textBoxPolCerpFunkceZaZhotovitele.PovinnePole = false;
            this.textBoxPolCerpFunkceZaZhotovitele.ReadOnly = false;
            this.textBoxPolCerpFunkceZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpFunkceZaZhotovitele, ((bool)(resources.GetObject("textBoxPolCerpFunkceZaZhotovitele.ShowHelp"))));
            this.textBoxPolCerpFunkceZaZhotovitele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPolCerpFunkceZaZhotovitele.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpFunkceZaZhotovitele, resources.GetString("textBoxPolCerpFunkceZaZhotovitele.ToolTipTitle"));
            // 
            // textBoxPolCerpZaZhotovitele
            // 
            this.textBoxPolCerpZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaZhotovitele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPolCerpZaZhotovitele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPolCerpZaZhotovitele, "textBoxPolCerpZaZhotovitele");
            this.textBoxPolCerpZaZhotovitele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPolCerpZaZhotovitele.MaxLength = 32767;
            this.textBoxPolCerpZaZhotovitele.Multiline = false;
            this.textBoxPolCerpZaZhotovitele.Name = "textBoxPolCerpZaZhotovitele";
            this.textBoxPolCerpZaZhotovitele.PasswordChar = '\0';
            this.textBoxPolCerpZaZhotovitele.PovinnePole = false;
            this.textBoxPolCerpZaZhotovitele.ReadOnly = false;
            this.textBoxPolCerpZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpZaZhotovitele, ((bool)(resources.GetObject("textBoxPolCerpZaZhotovitele.ShowHelp"))));
            this.textBoxPolCerpZaZhotovitele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPolCerpZaZhotovitele.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpZaZhotovitele, resources.GetString("textBoxPolCerpZaZhotovitele.ToolTipTitle"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // textBoxPolCerpZaObjednatele
            // 
            this.textBoxPolCerpZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaObjednatele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPolCerpZaObjednatele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPolCerpZaObjednatele, "textBoxPolCerpZaObjednatele");
            this.textBoxPolCerpZaObjednatele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPolCerpZaObjednatele.MaxLength = 32767;
            this.textBoxPolCerpZaObjednatele.Multiline = false;
            this.textBoxPolCerpZaObjednatele.Name = "textBoxPolCerpZaObjednatele";
            this.textBoxPolCerpZaObjednatele.PasswordChar = '\0';
            this.textBoxPolCerpZaObjednatele.PovinnePole = false;
            this.textBoxPolCerpZaObjednatele.ReadOnly = false;
            this.textBoxPolCerpZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpZaObjednatele, ((bool)(resources.GetObject("textBoxPolCerpZaObjednatele.ShowHelp"))));
            this.textBoxPolCerpZaObjednatele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPolCerpZaObjednatele.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpZaObjednatele, resources.GetString("textBoxPolCerpZaObjednatele.ToolTipTitle"));
            // 
            // dropDownPanel8
            // 
            this.dropDownPanel8.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel8.ActionIcon")));
            this.dropDownPanel8.Controls.Add(this.panel9);
            resources.ApplyResources(this.dropDownPanel8, "dropDownPanel8");
            this.dropDownPanel8.ExpandedHeight = 100;
            this.dropDownPanel8.ExpandIcon = null;
            this.dropDownPanel8.Name = "dropDownPanel8";
            this.helpProvider.SetShowHelp(this.dropDownPanel8, ((bool)(resources.GetObject("dropDownPanel8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel8, resources.GetString("dropDownPanel8.ToolTipTitle"));
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.ucAutoLookUpTextBox_Partneri);
            this.panel9.Controls.Add(this.label23);
            this.panel9.Controls.Add(this.label20);
            this.panel9.Controls.Add(this.label22);
            this.panel9.Controls.Add(this.tbFunkce);
            this.panel9.Controls.Add(this.tbPopisFunkce);
            this.panel9.Controls.Add(this.label21);
            this.panel9.Controls.Add(this.tbJmeno);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            this.helpProvider.SetShowHelp(this.panel9, ((bool)(resources.GetObject("panel9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel9, resources.GetString("panel9.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox_Partneri
            // 
            this.ucAutoLookUpTextBox_Partneri.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox_Partneri.ExpressionFilter = null;
            this.ucAutoLookUpTextBox_Partneri.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookUpTextBox_Partneri, "ucAutoLookUpTextBox_Partneri");
            this.ucAutoLookUpTextBox_Partneri.Name = "ucAutoLookUpTextBox_Partneri";
            this.ucAutoLookUpTextBox_Partneri.ReadOnly = false;
            this.ucAutoLookUpTextBox_Partneri.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox_Partneri.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox_Partneri, ((bool)(resources.GetObject("ucAutoLookUpTextBox_Partneri.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox_Partneri, resources.GetString("ucAutoLookUpTextBox_Partneri.ToolTipTitle"));
            this.ucAutoLookUpTextBox_Partneri.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partneri;
            this.ucAutoLookUpTextBox_Partneri.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUpTextBox_Partneri_OnKodXChanged);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            this.helpProvider.SetShowHelp(this.label23, ((bool)(resources.GetObject("label23.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label23, resources.GetString("label23.ToolTipTitle"));
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.helpProvider.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label20, resources.GetString("label20.ToolTipTitle"));
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.helpProvider.SetShowHelp(this.label22, ((bool)(resources.GetObject("label22.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label22, resources.GetString("label22.ToolTipTitle"));
            // 
            // tbFunkce
            // 
            this.tbFunkce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbFunkce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbFunkce.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbFunkce.EmptyORFull = true;
            resources.ApplyResources(this.tbFunkce, "tbFunkce");
            this.tbFunkce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFunkce.MaxLength = 60;
            this.tbFunkce.Multiline = false;
            this.tbFunkce.Name = "tbFunkce";
            this.tbFunkce.PasswordChar = '\0';
            this.tbFunkce.PovinnePole = false;
            this.tbFunkce.ReadOnly = false;
            this.tbFunkce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbFunkce, ((bool)(resources.GetObject("tbFunkce.ShowHelp"))));
            this.tbFunkce.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbFunkce.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbFunkce, resources.GetString("tbFunkce.ToolTipTitle"));
            // 
            // tbPopisFunkce
            // 
            this.tbPopisFunkce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPopisFunkce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPopisFunkce.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbPopisFunkce.EmptyORFull = true;
            resources.ApplyResources(this.tbPopisFunkce, "tbPopisFunkce");
            this.tbPopisFunkce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbPopisFunkce.MaxLength = 60;
            this.tbPopisFunkce.Multiline = false;
            this.tbPopisFunkce.Name = "tbPopisFunkce";
            this.tbPopisFunkce.PasswordChar = '\0';
            this.tbPopisFunkce.PovinnePole = false;
            this.tbPopisFunkce.ReadOnly = false;
            this.tbPopisFunkce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbPopisFunkce, ((bool)(resources.GetObject("tbPopisFunkce.ShowHelp"))));
            this.tbPopisFunkce.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbPopisFunkce.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbPopisFunkce, resources.GetString("tbPopisFunkce.ToolTipTitle"));
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
            // 
            // tbJmeno
            // 
            this.tbJmeno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJmeno.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJmeno.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbJmeno.EmptyORFull = true;
            resources.ApplyResources(this.tbJmeno, "tbJmeno");
            this.tbJmeno.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbJmeno.MaxLength = 60;
            this.tbJmeno.Multiline = false;
            this.tbJmeno.Name = "tbJmeno";
            this.tbJmeno.PasswordChar = '\0';
            this.tbJmeno.PovinnePole = false;
            this.tbJmeno.ReadOnly = false;
            this.tbJmeno.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbJmeno, ((bool)(resources.GetObject("tbJmeno.ShowHelp"))));
            this.tbJmeno.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbJmeno.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbJmeno, resources.GetString("tbJmeno.ToolTipTitle"));
            // 
            // Parametry3
            // 
            resources.ApplyResources(this.Parametry3, "Parametry3");
            this.Parametry3.BackColor = System.Drawing.SystemColors.Control;
            this.Parametry3.Controls.Add(this.tableLayoutPanel3);
            this.Parametry3.Name = "Parametry3";
            this.helpProvider.SetShowHelp(this.Parametry3, ((bool)(resources.GetObject("Parametry3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.Parametry3, resources.GetString("Parametry3.ToolTipTitle"));
            this.Parametry3.Click += new System.EventHandler(this.Parametry3_Click);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.aspeExpander1, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.dropDownPanel9, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.dropDownPanel10, 1, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.ToolTipTitle"));
            // 
            // aspeExpander1
            // 
            this.aspeExpander1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ActionIcon")));
            this.aspeExpander1.Controls.Add(this.bNoveBankSpoj);
            this.aspeExpander1.Controls.Add(this.bSmazatBankSpoj);
            this.aspeExpander1.Controls.Add(this.fgBankSpojInvestor);
            resources.ApplyResources(this.aspeExpander1, "aspeExpander1");
            this.aspeExpander1.ExpandedHeight = 175;
            this.aspeExpander1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ExpandIcon")));
            this.aspeExpander1.Name = "aspeExpander1";
            this.helpProvider.SetShowHelp(this.aspeExpander1, ((bool)(resources.GetObject("aspeExpander1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeExpander1, resources.GetString("aspeExpander1.ToolTipTitle"));
            // 
            // bNoveBankSpoj
            // 
            this.bNoveBankSpoj.BackgroundImage = AspeClient.modulAspe.Properties.Resources.aspe_ikony_11;
            resources.ApplyResources(this.bNoveBankSpoj, "bNoveBankSpoj");
            this.bNoveBankSpoj.Name = "bNoveBankSpoj";
            this.helpProvider.SetShowHelp(this.bNoveBankSpoj, ((bool)(resources.GetObject("bNoveBankSpoj.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bNoveBankSpoj, resources.GetString("bNoveBankSpoj.ToolTipTitle"));
            this.bNoveBankSpoj.UseVisualStyleBackColor = true;
            this.bNoveBankSpoj.Click += new System.EventHandler(this.bNoveBankSpoj_Click);
            // 
            // bSmazatBankSpoj
            // 
            this.bSmazatBankSpoj.BackgroundImage = AspeClient.modulAspe.Properties.Resources.aspe_ikony_13;
            resources.ApplyResources(this.bSmazatBankSpoj, "bSmazatBankSpoj");
            this.bSmazatBankSpoj.Name = "bSmazatBankSpoj";
            this.helpProvider.SetShowHelp(this.bSmazatBankSpoj, ((bool)(resources.GetObject("bSmazatBankSpoj.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bSmazatBankSpoj, resources.GetString("bSmazatBankSpoj.ToolTipTitle"));
            this.bSmazatBankSpoj.UseVisualStyleBackColor = true;
            this.bSmazatBankSpoj.Click += new System.EventHandler(this.bSmazatBankSpoj_Click);
            // 
            // fgBankSpojInvestor
            // 
            resources.ApplyResources(this.fgBankSpojInvestor, "fgBankSpojInvestor");
            this.fgBankSpojInvestor.AutoResize = false;
            this.fgBankSpojInvestor.BackColor = System.Drawing.SystemColors.Window;
            this.fgBankSpojInvestor.CellButtonImage = AspeClient.modulAspe.Properties.Resources.LookUp;
            this.fgBankSpojInvestor.DragMode = C1.Win.C1FlexGrid.DragModeEnum.Automatic;
            this.fgBankSpojInvestor.ExtendLastCol = true;
            this.fgBankSpojInvestor.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.fgBankSpojInvestor.Name = "fgBankSpojInvestor";
            this.fgBankSpojInvestor.Rows.Count = 2;
            this.fgBankSpojInvestor.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.fgBankSpojInvestor.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.fgBankSpojInvestor.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.fgBankSpojInvestor, ((bool)(resources.GetObject("fgBankSpojInvestor.ShowHelp"))));
            this.fgBankSpojInvestor.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgBankSpojInvestor.Styles"));
            this.toolTip.SetToolTipTitle(this.fgBankSpojInvestor, resources.GetString("fgBankSpojInvestor.ToolTipTitle"));
            this.fgBankSpojInvestor.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgBankSpojInvestor_AfterEdit);
            this.fgBankSpojInvestor.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgBankSpojInvestor_CellButtonClick);
            this.fgBankSpojInvestor.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.fgBankSpojInvestor_KeyPressEdit);
            // 
            // dropDownPanel9
            // 
            this.dropDownPanel9.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel9.ActionIcon")));
            this.dropDownPanel9.Controls.Add(this.panel10);
            resources.ApplyResources(this.dropDownPanel9, "dropDownPanel9");
            this.dropDownPanel9.ExpandedHeight = 151;
            this.dropDownPanel9.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel9.ExpandIcon")));
            this.dropDownPanel9.Name = "dropDownPanel9";
            this.helpProvider.SetShowHelp(this.dropDownPanel9, ((bool)(resources.GetObject("dropDownPanel9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel9, resources.GetString("dropDownPanel9.ToolTipTitle"));
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Controls.Add(this.aitbSplatnost);
            this.panel10.Controls.Add(this.c1tbSleva);
            this.panel10.Controls.Add(this.label40);
            this.panel10.Controls.Add(this.label39);
            this.panel10.Controls.Add(this.label38);
            this.panel10.Controls.Add(this.lb2014);
            this.panel10.Controls.Add(this.tbMS2014);
            this.panel10.Controls.Add(this.label35);
            this.panel10.Controls.Add(this.aspeTextBox1);
            this.panel10.Controls.Add(this.label34);
            this.panel10.Controls.Add(this.label32);
            this.panel10.Controls.Add(this.tbSpravceFA);
            this.panel10.Controls.Add(this.chkFaSubdOC);
            this.panel10.Controls.Add(this.chBVypocetSlevyBezValor);
            this.panel10.Controls.Add(this.tbIsprofin);
            this.panel10.Controls.Add(this.cbNezaokrouhlovatDPH);
            this.panel10.Name = "panel10";
            this.helpProvider.SetShowHelp(this.panel10, ((bool)(resources.GetObject("panel10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
            // 
            // aitbSplatnost
            // 
            this.aitbSplatnost.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.aitbSplatnost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aitbSplatnost.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aitbSplatnost.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aitbSplatnost.DecimalValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.aitbSplatnost.EmptyORFull = true;
            resources.ApplyResources(this.aitbSplatnost, "aitbSplatnost");
            this.aitbSplatnost.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aitbSplatnost.IntValue = 1;
            this.aitbSplatnost.MaxLength = 4;
            this.aitbSplatnost.Multiline = false;
            this.aitbSplatnost.Name = "aitbSplatnost";
            this.aitbSplatnost.PasswordChar = '\0';
            this.aitbSplatnost.PovinnePole = false;
            this.aitbSplatnost.ReadOnly = false;
            this.aitbSplatnost.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aitbSplatnost, ((bool)(resources.GetObject("aitbSplatnost.ShowHelp"))));
            this.aitbSplatnost.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.aitbSplatnost.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aitbSplatnost, resources.GetString("aitbSplatnost.ToolTipTitle"));
            this.aitbSplatnost.Value = 1;
            this.aitbSplatnost.Validating += new System.ComponentModel.CancelEventHandler(this.aitbSplatnost_Validating);
            // 
            // c1tbSleva
            // 
            this.c1tbSleva.AcceptsTab = false;
            this.c1tbSleva.AllowDbNull = true;
            this.c1tbSleva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbSleva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbSleva.CaseSensitive = false;
            this.c1tbSleva.CopyWithLiterals = true;
            this.c1tbSleva.Culture = 1029;
            this.c1tbSleva.CurrentTimeZone = true;
            this.c1tbSleva.CustomFormat = "";
            this.c1tbSleva.DataSource = null;
            this.c1tbSleva.DataType = typeof(decimal);
            this.c1tbSleva.DateTimeInput = false;
            this.c1tbSleva.EditMask = null;
            this.c1tbSleva.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbSleva, "c1tbSleva");
            this.c1tbSleva.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbSleva.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1tbSleva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbSleva.MaxLength = 32767;
            this.c1tbSleva.Multiline = false;
            this.c1tbSleva.Name = "c1tbSleva";
            this.c1tbSleva.NullText = "";
            this.c1tbSleva.PasswordChar = '\0';
            this.c1tbSleva.PovinnePole = false;
            this.c1tbSleva.ReadOnly = false;
            this.c1tbSleva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbSleva, ((bool)(resources.GetObject("c1tbSleva.ShowHelp"))));
            this.c1tbSleva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbSleva, resources.GetString("c1tbSleva.ToolTipTitle"));
            this.c1tbSleva.TrimEnd = true;
            this.c1tbSleva.TrimStart = false;
            this.c1tbSleva.UserCultureOverride = true;
            this.c1tbSleva.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1tbSleva.WordWrap = true;
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            this.helpProvider.SetShowHelp(this.label40, ((bool)(resources.GetObject("label40.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label40, resources.GetString("label40.ToolTipTitle"));
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            this.helpProvider.SetShowHelp(this.label39, ((bool)(resources.GetObject("label39.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label39, resources.GetString("label39.ToolTipTitle"));
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            this.helpProvider.SetShowHelp(this.label38, ((bool)(resources.GetObject("label38.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label38, resources.GetString("label38.ToolTipTitle"));
            // 
            // lb2014
            // 
            resources.ApplyResources(this.lb2014, "lb2014");
            this.lb2014.Name = "lb2014";
            this.helpProvider.SetShowHelp(this.lb2014, ((bool)(resources.GetObject("lb2014.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lb2014, resources.GetString("lb2014.ToolTipTitle"));
            // 
            // tbMS2014
            // 
            this.tbMS2014.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMS2014.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMS2014.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbMS2014.EmptyORFull = true;
            resources.ApplyResources(this.tbMS2014, "tbMS2014");
            this.tbMS2014.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbMS2014.MaxLength = 40;
            this.tbMS2014.Multiline = false;
            this.tbMS2014.Name = "tbMS2014";
            this.tbMS2014.PasswordChar = '\0';
            this.tbMS2014.PovinnePole = false;
            this.tbMS2014.ReadOnly = false;
            this.tbMS2014.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbMS2014, ((bool)(resources.GetObject("tbMS2014.ShowHelp"))));
            this.tbMS2014.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbMS2014.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbMS2014, resources.GetString("tbMS2014.ToolTipTitle"));
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            this.helpProvider.SetShowHelp(this.label35, ((bool)(resources.GetObject("label35.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label35, resources.GetString("label35.ToolTipTitle"));
            // 
            // aspeTextBox1
            // 
            this.aspeTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox1.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox1, "aspeTextBox1");
            this.aspeTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox1.MaxLength = 10;
            this.aspeTextBox1.Multiline = false;
            this.aspeTextBox1.Name = "aspeTextBox1";
            this.aspeTextBox1.PasswordChar = '\0';
            this.aspeTextBox1.PovinnePole = false;
            this.aspeTextBox1.ReadOnly = false;
            this.aspeTextBox1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox1, ((bool)(resources.GetObject("aspeTextBox1.ShowHelp"))));
            this.aspeTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox1, resources.GetString("aspeTextBox1.ToolTipTitle"));
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            this.helpProvider.SetShowHelp(this.label34, ((bool)(resources.GetObject("label34.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label34, resources.GetString("label34.ToolTipTitle"));
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            this.helpProvider.SetShowHelp(this.label32, ((bool)(resources.GetObject("label32.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label32, resources.GetString("label32.ToolTipTitle"));
            // 
            // tbSpravceFA
            // 
            this.tbSpravceFA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSpravceFA.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSpravceFA.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbSpravceFA.EmptyORFull = true;
            resources.ApplyResources(this.tbSpravceFA, "tbSpravceFA");
            this.tbSpravceFA.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbSpravceFA.MaxLength = 60;
            this.tbSpravceFA.Multiline = false;
            this.tbSpravceFA.Name = "tbSpravceFA";
            this.tbSpravceFA.PasswordChar = '\0';
            this.tbSpravceFA.PovinnePole = false;
            this.tbSpravceFA.ReadOnly = false;
            this.tbSpravceFA.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbSpravceFA, ((bool)(resources.GetObject("tbSpravceFA.ShowHelp"))));
            this.tbSpravceFA.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbSpravceFA.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbSpravceFA, resources.GetString("tbSpravceFA.ToolTipTitle"));
            // 
            // chkFaSubdOC
            // 
            resources.ApplyResources(this.chkFaSubdOC, "chkFaSubdOC");
            this.chkFaSubdOC.Name = "chkFaSubdOC";
            this.helpProvider.SetShowHelp(this.chkFaSubdOC, ((bool)(resources.GetObject("chkFaSubdOC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chkFaSubdOC, resources.GetString("chkFaSubdOC.ToolTipTitle"));
            this.chkFaSubdOC.UseVisualStyleBackColor = true;
            this.chkFaSubdOC.CheckedChanged += new System.EventHandler(this.chBVypocetSlevyBezValor_CheckedChanged);
            // 
            // chBVypocetSlevyBezValor
            // 
            resources.ApplyResources(this.chBVypocetSlevyBezValor, "chBVypocetSlevyBezValor");
            this.chBVypocetSlevyBezValor.Name = "chBVypocetSlevyBezValor";
            this.helpProvider.SetShowHelp(this.chBVypocetSlevyBezValor, ((bool)(resources.GetObject("chBVypocetSlevyBezValor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBVypocetSlevyBezValor, resources.GetString("chBVypocetSlevyBezValor.ToolTipTitle"));
            this.chBVypocetSlevyBezValor.UseVisualStyleBackColor = true;
            this.chBVypocetSlevyBezValor.CheckedChanged += new System.EventHandler(this.chBVypocetSlevyBezValor_CheckedChanged);
            // 
            // tbIsprofin
            // 
            this.tbIsprofin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbIsprofin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbIsprofin.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbIsprofin.EmptyORFull = true;
            resources.ApplyResources(this.tbIsprofin, "tbIsprofin");
            this.tbIsprofin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbIsprofin.MaxLength = 20;
            this.tbIsprofin.Multiline = false;
            this.tbIsprofin.Name = "tbIsprofin";
            this.tbIsprofin.PasswordChar = '\0';
            this.tbIsprofin.PovinnePole = false;
            this.tbIsprofin.ReadOnly = false;
            this.tbIsprofin.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbIsprofin, ((bool)(resources.GetObject("tbIsprofin.ShowHelp"))));
            this.tbIsprofin.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbIsprofin.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbIsprofin, resources.GetString("tbIsprofin.ToolTipTitle"));
            // 
            // cbNezaokrouhlovatDPH
            // 
            resources.ApplyResources(this.cbNezaokrouhlovatDPH, "cbNezaokrouhlovatDPH");
            this.cbNezaokrouhlovatDPH.Name = "cbNezaokrouhlovatDPH";
            this.helpProvider.SetShowHelp(this.cbNezaokrouhlovatDPH, ((bool)(resources.GetObject("cbNezaokrouhlovatDPH.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbNezaokrouhlovatDPH, resources.GetString("cbNezaokrouhlovatDPH.ToolTipTitle"));
            this.cbNezaokrouhlovatDPH.CheckedChanged += new System.EventHandler(this.chBVypocetSlevyBezValor_CheckedChanged);
            // 
            // dropDownPanel10
            // 
            this.dropDownPanel10.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel10.ActionIcon")));
            this.dropDownPanel10.Controls.Add(this.panel11);
            resources.ApplyResources(this.dropDownPanel10, "dropDownPanel10");
            this.dropDownPanel10.ExpandedHeight = 245;
            this.dropDownPanel10.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel10.ExpandIcon")));
            this.dropDownPanel10.Name = "dropDownPanel10";
            this.helpProvider.SetShowHelp(this.dropDownPanel10, ((bool)(resources.GetObject("dropDownPanel10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel10, resources.GetString("dropDownPanel10.ToolTipTitle"));
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Controls.Add(this.tBProhlaseniFA);
            this.panel11.Controls.Add(this.label33);
            this.panel11.Controls.Add(this.tBProhlaseniZP);
            this.panel11.Controls.Add(this.txt_kontrolni_cislo);
            this.panel11.Controls.Add(this.labelProhlaseniFA);
            this.panel11.Controls.Add(this.LabelProhlaseniZP);
            this.panel11.Name = "panel11";
            this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // tBProhlaseniFA
            // 
            this.tBProhlaseniFA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBProhlaseniFA.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBProhlaseniFA.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBProhlaseniFA.EmptyORFull = true;
            resources.ApplyResources(this.tBProhlaseniFA, "tBProhlaseniFA");
            this.tBProhlaseniFA.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBProhlaseniFA.MaxLength = 500;
            this.tBProhlaseniFA.Multiline = true;
            this.tBProhlaseniFA.Name = "tBProhlaseniFA";
            this.tBProhlaseniFA.PasswordChar = '\0';
            this.tBProhlaseniFA.PovinnePole = false;
            this.tBProhlaseniFA.ReadOnly = false;
            this.tBProhlaseniFA.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tBProhlaseniFA, ((bool)(resources.GetObject("tBProhlaseniFA.ShowHelp"))));
            this.tBProhlaseniFA.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBProhlaseniFA.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tBProhlaseniFA, resources.GetString("tBProhlaseniFA.ToolTipTitle"));
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            this.helpProvider.SetShowHelp(this.label33, ((bool)(resources.GetObject("label33.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label33, resources.GetString("label33.ToolTipTitle"));
            // 
            // tBProhlaseniZP
            // 
            this.tBProhlaseniZP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBProhlaseniZP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBProhlaseniZP.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBProhlaseniZP.EmptyORFull = true;
            resources.ApplyResources(this.tBProhlaseniZP, "tBProhlaseniZP");
            this.tBProhlaseniZP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBProhlaseniZP.MaxLength = 500;
            this.tBProhlaseniZP.Multiline = true;
            this.tBProhlaseniZP.Name = "tBProhlaseniZP";
            this.tBProhlaseniZP.PasswordChar = '\0';
            this.tBProhlaseniZP.PovinnePole = false;
            this.tBProhlaseniZP.ReadOnly = false;
            this.tBProhlaseniZP.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tBProhlaseniZP, ((bool)(resources.GetObject("tBProhlaseniZP.ShowHelp"))));
            this.tBProhlaseniZP.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBProhlaseniZP.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tBProhlaseniZP, resources.GetString("tBProhlaseniZP.ToolTipTitle"));
            // 
            // txt_kontrolni_cislo
            // 
            this.txt_kontrolni_cislo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txt_kontrolni_cislo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txt_kontrolni_cislo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txt_kontrolni_cislo.EmptyORFull = true;
            resources.ApplyResources(this.txt_kontrolni_cislo, "txt_kontrolni_cislo");
            this.txt_kontrolni_cislo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txt_kontrolni_cislo.MaxLength = 20;
            this.txt_kontrolni_cislo.Multiline = false;
            this.txt_kontrolni_cislo.Name = "txt_kontrolni_cislo";
            this.txt_kontrolni_cislo.PasswordChar = '\0';
            this.txt_kontrolni_cislo.PovinnePole = false;
            this.txt_kontrolni_cislo.ReadOnly = false;
            this.txt_kontrolni_cislo.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txt_kontrolni_cislo, ((bool)(resources.GetObject("txt_kontrolni_cislo.ShowHelp"))));
            this.txt_kontrolni_cislo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt_kontrolni_cislo.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txt_kontrolni_cislo, resources.GetString("txt_kontrolni_cislo.ToolTipTitle"));
            // 
            // labelProhlaseniFA
            // 
            resources.ApplyResources(this.labelProhlaseniFA, "labelProhlaseniFA");
            this.labelProhlaseniFA.Name = "labelProhlaseniFA";
            this.helpProvider.SetShowHelp(this.labelProhlaseniFA, ((bool)(resources.GetObject("labelProhlaseniFA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelProhlaseniFA, resources.GetString("labelProhlaseniFA.ToolTipTitle"));
            // 
            // LabelProhlaseniZP
            // 
            resources.ApplyResources(this.LabelProhlaseniZP, "LabelProhlaseniZP");
            this.LabelProhlaseniZP.Name = "LabelProhlaseniZP";
            this.helpProvider.SetShowHelp(this.LabelProhlaseniZP, ((bool)(resources.GetObject("LabelProhlaseniZP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.LabelProhlaseniZP, resources.GetString("LabelProhlaseniZP.ToolTipTitle"));
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.errorProvider.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // UdajeZakazka_Cerpani
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.Name = "UdajeZakazka_Cerpani";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Leave += new System.EventHandler(this.UdajeZakazka_Cerpani_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.Parametry1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.aEx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgClenySdruzeni)).EndInit();
            this.dropDownPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_ValorizaceProcento)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProcentoPozastavka)).EndInit();
            this.dropDownPanel2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.dropDownPanel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPocetDniUzaverky)).EndInit();
            this.dropDownPanel3.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMnozstviProCerpani)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOCProCerpani)).EndInit();
            this.aspeExpanderProjekt.ResumeLayout(false);
            this.aspeExpanderSOD.ResumeLayout(false);
            this.Parametry2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.dropDownPanel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TxtHodnotaSmlouvy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateDatumSmlouvyObj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1dateDatumSmlouvy)).EndInit();
            this.dropDownPanel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.dropDownPanel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.Parametry3.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.aspeExpander1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgBankSpojInvestor)).EndInit();
            this.dropDownPanel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbSleva)).EndInit();
            this.dropDownPanel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
