using Aspose.Cells.GridDesktop;
using System.Drawing;
namespace AspeClient.Rozpocet.ucUdaje
{
    partial class ucObjektUdaje
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucObjektUdaje));
            this.c1DateEditZahajeni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.c1DateEditPredani = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.cmbTypObjektu = new System.Windows.Forms.ComboBox();
            this.c1Drop2 = new C1.Win.C1Input.C1DropDownControl();
            this.ucAutoLookUpFirma = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.textBoxAngPopis = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.labelCZCPA = new System.Windows.Forms.Label();
            this.labelEvidC = new System.Windows.Forms.Label();
            this.txtEvidCislo = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.labelProjektant = new System.Windows.Forms.Label();
            this.labelRozpocet = new System.Windows.Forms.Label();
            this.labelSKP = new System.Windows.Forms.Label();
            this.textBoxRozpocetNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.textBoxRozpocetZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.labelDokonceni = new System.Windows.Forms.Label();
            this.labelZahajeni = new System.Windows.Forms.Label();
            this.labelProvadi = new System.Windows.Forms.Label();
            this.labelInvestor = new System.Windows.Forms.Label();
            this.c1DateEditDokonceni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tcUdajeObjektu = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tpZakladni = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dDPopis = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.textBoxAnglPopis = new System.Windows.Forms.TextBox();
            this.textBoxCeskiPopis = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panelNazev = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dDPKontakty = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panelKontakty = new System.Windows.Forms.Panel();
            this.ucAutoLookUpSparvceInvestor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBoxProjektant = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBoxInvestor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.panelZnacka = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.labelNazev = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panelEvidCislo = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panelFlag = new System.Windows.Forms.Panel();
            this.lblZnakJaz = new System.Windows.Forms.Label();
            this.dDPZatrideni = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panelZatrideni = new System.Windows.Forms.Panel();
            this.labelCZCC = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBoxCZCC = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBoxCZCPA = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBoxJKSO = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBoxSKP = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.dropDownFinRekZak = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.c1ExTextBoxOdpadyBezDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1ExTextBoxCenaSOdpadyBezDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.dropDownSoD = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label7 = new System.Windows.Forms.Label();
            this.c1txtSOD = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1ExTbCena_zbv = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.labelOC = new System.Windows.Forms.Label();
            this.c1TextBox_CenaSDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.dropDownCerpano = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label60 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.c1TextBoxZbyva_Prov = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox_Prov = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.c1TextBoxZbyva_Fakt = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox_Fakturovano = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.labelMarze = new System.Windows.Forms.Label();
            this.c1TextBox_OC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox_NC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.c1TextBox_Subd = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.labelCenaSDPH = new System.Windows.Forms.Label();
            this.labelVlastniVykony = new System.Windows.Forms.Label();
            this.c1TextBox_DPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.labelNC = new System.Windows.Forms.Label();
            this.c1TextBox_VlastVyk = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.labelSubdodavky = new System.Windows.Forms.Label();
            this.c1TextBox_Marze = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.labelDPH = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label3 = new System.Windows.Forms.Label();
            this.lookPKV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.tpSR = new System.Windows.Forms.TabPage();
            this.ucSouhrnRozp1 = new AspeClient.Rozpocet.ucUdaje.Obj.ucSouhrnRozp();
            this.tpKV = new System.Windows.Forms.TabPage();
            this.ucKalkVzorec1 = new AspeClient.Rozpocet.ucUdaje.Obj.ucKalkVzorec();
            this.tpParam = new System.Windows.Forms.TabPage();
            this.tpZatrideni = new System.Windows.Forms.TabPage();
            this.tpSubdodavky = new System.Windows.Forms.TabPage();
            this.ucDodavatele1 = new AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.ucDodavateleSplit();
            this.tabPageDodatky = new System.Windows.Forms.TabPage();
            this.tpTELDAREL = new System.Windows.Forms.TabPage();
            this.tbKodSPP = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEditZahajeni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEditPredani)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Drop2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEditDokonceni)).BeginInit();
            this.tcUdajeObjektu.SuspendLayout();
            this.tpZakladni.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.dDPopis.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelNazev.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.dDPKontakty.SuspendLayout();
            this.panelKontakty.SuspendLayout();
            this.panelZnacka.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panelEvidCislo.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelFlag.SuspendLayout();
            this.dDPZatrideni.SuspendLayout();
            this.panelZatrideni.SuspendLayout();
            this.dropDownFinRekZak.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxOdpadyBezDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxCenaSOdpadyBezDPH)).BeginInit();
            this.dropDownSoD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1txtSOD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTbCena_zbv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_CenaSDPH)).BeginInit();
            this.dropDownCerpano.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyva_Prov)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Prov)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyva_Fakt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Fakturovano)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_OC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_NC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Subd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_DPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_VlastVyk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Marze)).BeginInit();
            this.panel3.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tpSR.SuspendLayout();
            this.tpKV.SuspendLayout();
            this.tpSubdodavky.SuspendLayout();
            this.tpTELDAREL.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // c1DateEditZahajeni
            // 
            this.c1DateEditZahajeni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEditZahajeni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEditZahajeni.Checked = true;
            this.c1DateEditZahajeni.CustomFormat = null;
            resources.ApplyResources(this.c1DateEditZahajeni, "c1DateEditZahajeni");
            this.c1DateEditZahajeni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateEditZahajeni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateEditZahajeni.Name = "c1DateEditZahajeni";
            this.c1DateEditZahajeni.NullValue = " ";
            this.c1DateEditZahajeni.PovinnePole = false;
            this.c1DateEditZahajeni.RaiseMaxDateExceeded = true;
            this.c1DateEditZahajeni.RaiseMinDateExceeded = true;
            this.c1DateEditZahajeni.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1DateEditZahajeni, ((bool)(resources.GetObject("c1DateEditZahajeni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1DateEditZahajeni, resources.GetString("c1DateEditZahajeni.ToolTipTitle"));
            this.c1DateEditZahajeni.Value = new System.DateTime(2014, 8, 7, 0, 0, 0, 0);
            this.c1DateEditZahajeni.MinDateExceeded += new System.EventHandler<AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePickerHandledEventArgs>(this.dateTimePickerZahajeniDokonceni_MinDateExceeded);
            this.c1DateEditZahajeni.MaxDateExceeded += new System.EventHandler<AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePickerHandledEventArgs>(this.dateTimePickerZahajeniDokonceni_MaxDateExceeded);
            this.c1DateEditZahajeni.Enter += new System.EventHandler(this.dateTimePickerZahajeniDokonceni_Enter);
            this.c1DateEditZahajeni.Validating += new System.ComponentModel.CancelEventHandler(this.dateTimePickerZahajeniDokonceni_Validating);
            this.c1DateEditZahajeni.Validated += new System.EventHandler(this.c1DateEditZahajeni_Validated);
            // 
            // c1DateEditPredani
            // 
            this.c1DateEditPredani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEditPredani.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEditPredani.Checked = true;
            this.c1DateEditPredani.CustomFormat = null;
            resources.ApplyResources(this.c1DateEditPredani, "c1DateEditPredani");
            this.c1DateEditPredani.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateEditPredani.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateEditPredani.Name = "c1DateEditPredani";
            this.c1DateEditPredani.NullValue = " ";
            this.c1DateEditPredani.PovinnePole = false;
            this.c1DateEditPredani.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1DateEditPredani, ((bool)(resources.GetObject("c1DateEditPredani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1DateEditPredani, resources.GetString("c1DateEditPredani.ToolTipTitle"));
            this.c1DateEditPredani.Value = new System.DateTime(2015, 3, 18, 0, 0, 0, 0);
            // 
            // cmbTypObjektu
            // 
            this.cmbTypObjektu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTypObjektu, "cmbTypObjektu");
            this.cmbTypObjektu.Items.AddRange(new object[] {
            resources.GetString("cmbTypObjektu.Items"),
            resources.GetString("cmbTypObjektu.Items1")});
            this.cmbTypObjektu.Name = "cmbTypObjektu";
            this.helpProvider.SetShowHelp(this.cmbTypObjektu, ((bool)(resources.GetObject("cmbTypObjektu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbTypObjektu, resources.GetString("cmbTypObjektu.ToolTipTitle"));
            // 
            // c1Drop2
            // 
            this.c1Drop2.DropDownFormClassName = "AspeClient.Rozpocet.ucUdaje.DropDownKV_SubdVV";
            resources.ApplyResources(this.c1Drop2, "c1Drop2");
            this.c1Drop2.Name = "c1Drop2";
            this.helpProvider.SetShowHelp(this.c1Drop2, ((bool)(resources.GetObject("c1Drop2.ShowHelp"))));
            this.c1Drop2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.c1Drop2, resources.GetString("c1Drop2.ToolTipTitle"));
            this.c1Drop2.DropDownClosed += new System.EventHandler(this.c1Drop2_DropDownClosed);
            // 
            // ucAutoLookUpFirma
            // 
            this.ucAutoLookUpFirma.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204))))); 
            this.ucAutoLookUpFirma.ExpressionFilter = null;
            this.ucAutoLookUpFirma.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookUpFirma, "ucAutoLookUpFirma");
            this.ucAutoLookUpFirma.Name = "ucAutoLookUpFirma";
            this.ucAutoLookUpFirma.ReadOnly = false;
            this.ucAutoLookUpFirma.SecondTextBoxVisible = true;
            this.ucAutoLookUpFirma.SecondTextExpression = @"ISNULL(nazev, 'v.v.')               ";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpFirma, ((bool)(resources.GetObject("ucAutoLookUpFirma.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpFirma, resources.GetString("ucAutoLookUpFirma.ToolTipTitle"));
            this.ucAutoLookUpFirma.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Firma;
            this.ucAutoLookUpFirma.OnBeforeSelectRow += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.BeforeSelectRowDelg(this.ucAutoLookUpFirma_OnBeforeSelectRow);
            // 
            // textBoxAngPopis
            // 
            this.textBoxAngPopis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxAngPopis.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxAngPopis.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxAngPopis.EmptyORFull = true;
            resources.ApplyResources(this.textBoxAngPopis, "textBoxAngPopis");
            this.textBoxAngPopis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxAngPopis.MaxLength = 200;
            this.textBoxAngPopis.Multiline = false;
            this.textBoxAngPopis.Name = "textBoxAngPopis";
            this.textBoxAngPopis.PasswordChar = '\0';
            this.textBoxAngPopis.PovinnePole = false;
            this.textBoxAngPopis.ReadOnly = false;
            this.textBoxAngPopis.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxAngPopis, ((bool)(resources.GetObject("textBoxAngPopis.ShowHelp"))));
            this.textBoxAngPopis.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxAngPopis.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxAngPopis, resources.GetString("textBoxAngPopis.ToolTipTitle"));
            // 
            // labelCZCPA
            // 
            resources.ApplyResources(this.labelCZCPA, "labelCZCPA");
            this.labelCZCPA.Name = "labelCZCPA";
            this.helpProvider.SetShowHelp(this.labelCZCPA, ((bool)(resources.GetObject("labelCZCPA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelCZCPA, resources.GetString("labelCZCPA.ToolTipTitle"));
            // 
            // labelEvidC
            // 
            resources.ApplyResources(this.labelEvidC, "labelEvidC");
            this.labelEvidC.Name = "labelEvidC";
            this.helpProvider.SetShowHelp(this.labelEvidC, ((bool)(resources.GetObject("labelEvidC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelEvidC, resources.GetString("labelEvidC.ToolTipTitle"));
            // 
            // txtEvidCislo
            // 
            this.txtEvidCislo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtEvidCislo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtEvidCislo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtEvidCislo.EmptyORFull = true;
            resources.ApplyResources(this.txtEvidCislo, "txtEvidCislo");
            this.txtEvidCislo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtEvidCislo.MaxLength = 6;
            this.txtEvidCislo.Multiline = false;
            this.txtEvidCislo.Name = "txtEvidCislo";
            this.txtEvidCislo.PasswordChar = '\0';
            this.txtEvidCislo.PovinnePole = false;
            this.txtEvidCislo.ReadOnly = false;
            this.txtEvidCislo.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtEvidCislo, ((bool)(resources.GetObject("txtEvidCislo.ShowHelp"))));
            this.txtEvidCislo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtEvidCislo.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtEvidCislo, resources.GetString("txtEvidCislo.ToolTipTitle"));
            this.txtEvidCislo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEvidCislo_KeyPress);
            // 
            // labelProjektant
            // 
            resources.ApplyResources(this.labelProjektant, "labelProjektant");
            this.labelProjektant.Name = "labelProjektant";
            this.helpProvider.SetShowHelp(this.labelProjektant, ((bool)(resources.GetObject("labelProjektant.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelProjektant, resources.GetString("labelProjektant.ToolTipTitle"));
            // 
            // labelRozpocet
            // 
            this.labelRozpocet.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.labelRozpocet, "labelRozpocet");
            this.labelRozpocet.Name = "labelRozpocet";
            this.helpProvider.SetShowHelp(this.labelRozpocet, ((bool)(resources.GetObject("labelRozpocet.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelRozpocet, resources.GetString("labelRozpocet.ToolTipTitle"));
            // 
            // labelSKP
            // 
            resources.ApplyResources(this.labelSKP, "labelSKP");
            this.labelSKP.Name = "labelSKP";
            this.helpProvider.SetShowHelp(this.labelSKP, ((bool)(resources.GetObject("labelSKP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelSKP, resources.GetString("labelSKP.ToolTipTitle"));
            // 
            // textBoxRozpocetNazev
            // 
            this.textBoxRozpocetNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.textBoxRozpocetNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            resources.ApplyResources(this.textBoxRozpocetNazev, "textBoxRozpocetNazev");
            this.textBoxRozpocetNazev.EmptyORFull = true;
            this.textBoxRozpocetNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxRozpocetNazev.MaxLength = 100;
            this.textBoxRozpocetNazev.Multiline = false;
            this.textBoxRozpocetNazev.Name = "textBoxRozpocetNazev";
            this.textBoxRozpocetNazev.PovinnePole = false;
            this.textBoxRozpocetNazev.ReadOnly = false;
            this.textBoxRozpocetNazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxRozpocetNazev, ((bool)(resources.GetObject("textBoxRozpocetNazev.ShowHelp"))));
            this.textBoxRozpocetNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxRozpocetNazev, resources.GetString("textBoxRozpocetNazev.ToolTipTitle"));
            // 
            // textBoxRozpocetZnacka
            // 
            this.textBoxRozpocetZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxRozpocetZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxRozpocetZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxRozpocetZnacka.EmptyORFull = true;
            resources.ApplyResources(this.textBoxRozpocetZnacka, "textBoxRozpocetZnacka");
            this.textBoxRozpocetZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxRozpocetZnacka.MaxLength = 15;
            this.textBoxRozpocetZnacka.Multiline = false;
            this.textBoxRozpocetZnacka.Name = "textBoxRozpocetZnacka";
            this.textBoxRozpocetZnacka.PasswordChar = '\0';
            this.textBoxRozpocetZnacka.PovinnePole = false;
            this.textBoxRozpocetZnacka.ReadOnly = false;
            this.textBoxRozpocetZnacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxRozpocetZnacka, ((bool)(resources.GetObject("textBoxRozpocetZnacka.ShowHelp"))));
            this.textBoxRozpocetZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxRozpocetZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxRozpocetZnacka, resources.GetString("textBoxRozpocetZnacka.ToolTipTitle"));
            // 
            // labelDokonceni
            // 
            resources.ApplyResources(this.labelDokonceni, "labelDokonceni");
            this.labelDokonceni.Name = "labelDokonceni";
            this.helpProvider.SetShowHelp(this.labelDokonceni, ((bool)(resources.GetObject("labelDokonceni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelDokonceni, resources.GetString("labelDokonceni.ToolTipTitle"));
            // 
            // labelZahajeni
            // 
            resources.ApplyResources(this.labelZahajeni, "labelZahajeni");
            this.labelZahajeni.Name = "labelZahajeni";
            this.helpProvider.SetShowHelp(this.labelZahajeni, ((bool)(resources.GetObject("labelZahajeni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelZahajeni, resources.GetString("labelZahajeni.ToolTipTitle"));
            // 
            // labelProvadi
            // 
            resources.ApplyResources(this.labelProvadi, "labelProvadi");
            this.labelProvadi.Name = "labelProvadi";
            this.helpProvider.SetShowHelp(this.labelProvadi, ((bool)(resources.GetObject("labelProvadi.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelProvadi, resources.GetString("labelProvadi.ToolTipTitle"));
            // 
            // labelInvestor
            // 
            resources.ApplyResources(this.labelInvestor, "labelInvestor");
            this.labelInvestor.Name = "labelInvestor";
            this.helpProvider.SetShowHelp(this.labelInvestor, ((bool)(resources.GetObject("labelInvestor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelInvestor, resources.GetString("labelInvestor.ToolTipTitle"));
            // 
            // c1DateEditDokonceni
            // 
            this.c1DateEditDokonceni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEditDokonceni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEditDokonceni.Checked = true;
            this.c1DateEditDokonceni.CustomFormat = null;
            resources.ApplyResources(this.c1DateEditDokonceni, "c1DateEditDokonceni");
            this.c1DateEditDokonceni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateEditDokonceni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateEditDokonceni.Name = "c1DateEditDokonceni";
            this.c1DateEditDokonceni.NullValue = " ";
            this.c1DateEditDokonceni.PovinnePole = false;
            this.c1DateEditDokonceni.RaiseMaxDateExceeded = true;
            this.c1DateEditDokonceni.RaiseMinDateExceeded = true;
            this.c1DateEditDokonceni.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1DateEditDokonceni, ((bool)(resources.GetObject("c1DateEditDokonceni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1DateEditDokonceni, resources.GetString("c1DateEditDokonceni.ToolTipTitle"));
            this.c1DateEditDokonceni.Value = new System.DateTime(2014, 8, 7, 0, 0, 0, 0);
            this.c1DateEditDokonceni.MinDateExceeded += new System.EventHandler<AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePickerHandledEventArgs>(this.dateTimePickerZahajeniDokonceni_MinDateExceeded);
            this.c1DateEditDokonceni.MaxDateExceeded += new System.EventHandler<AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePickerHandledEventArgs>(this.dateTimePickerZahajeniDokonceni_MaxDateExceeded);
            this.c1DateEditDokonceni.Enter += new System.EventHandler(this.dateTimePickerZahajeniDokonceni_Enter);
            this.c1DateEditDokonceni.Validating += new System.ComponentModel.CancelEventHandler(this.dateTimePickerZahajeniDokonceni_Validating);
            this.c1DateEditDokonceni.Validated += new System.EventHandler(this.c1DateEditDokonceni_Validated);
            // 
            // tcUdajeObjektu
            // 
            this.tcUdajeObjektu.Controls.Add(this.tpZakladni);
            this.tcUdajeObjektu.Controls.Add(this.tpSR);
            this.tcUdajeObjektu.Controls.Add(this.tpKV);
            this.tcUdajeObjektu.Controls.Add(this.tpParam);
            this.tcUdajeObjektu.Controls.Add(this.tpZatrideni);
            this.tcUdajeObjektu.Controls.Add(this.tpSubdodavky);
            this.tcUdajeObjektu.Controls.Add(this.tabPageDodatky);
            this.tcUdajeObjektu.Controls.Add(this.tpTELDAREL);
            resources.ApplyResources(this.tcUdajeObjektu, "tcUdajeObjektu");
            this.tcUdajeObjektu.HotTrack = true;
            this.tcUdajeObjektu.Name = "tcUdajeObjektu";
            this.tcUdajeObjektu.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tcUdajeObjektu, ((bool)(resources.GetObject("tcUdajeObjektu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tcUdajeObjektu, resources.GetString("tcUdajeObjektu.ToolTipTitle"));
            this.tcUdajeObjektu.SelectedIndexChanged += new System.EventHandler(this.tcUdajeObjektu_SelectedIndexChanged);
            // 
            // tpZakladni
            // 
            resources.ApplyResources(this.tpZakladni, "tpZakladni");
            this.tpZakladni.BackColor = System.Drawing.SystemColors.Control;
            this.tpZakladni.Controls.Add(this.tableLayoutPanel1);
            this.tpZakladni.Name = "tpZakladni";
            this.helpProvider.SetShowHelp(this.tpZakladni, ((bool)(resources.GetObject("tpZakladni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpZakladni, resources.GetString("tpZakladni.ToolTipTitle"));
            this.tpZakladni.Click += new System.EventHandler(this.tpZakladni_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dDPopis, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelNazev, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.dDPKontakty, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.panelZnacka, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel10, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel11, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panelEvidCislo, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel8, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.panelFlag, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.dDPZatrideni, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.dropDownFinRekZak, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.panel6, 3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // dDPopis
            // 
            this.dDPopis.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dDPopis.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dDPopis, 4);
            this.dDPopis.Container = false;
            this.dDPopis.Controls.Add(this.textBoxAnglPopis);
            this.dDPopis.Controls.Add(this.textBoxCeskiPopis);
            this.dDPopis.ExpandedHeight = 104;
            this.dDPopis.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dDPopis.ExpandIcon")));
            resources.ApplyResources(this.dDPopis, "dDPopis");
            this.dDPopis.Name = "dDPopis";
            this.dDPopis.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.dDPopis, ((bool)(resources.GetObject("dDPopis.ShowHelp"))));
            this.dDPopis.TextColor = System.Drawing.SystemColors.WindowText;
            this.dDPopis.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.dDPopis, resources.GetString("dDPopis.ToolTipTitle"));
            // 
            // textBoxAnglPopis
            // 
            this.textBoxAnglPopis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxAnglPopis, "textBoxAnglPopis");
            this.textBoxAnglPopis.Name = "textBoxAnglPopis";
            this.helpProvider.SetShowHelp(this.textBoxAnglPopis, ((bool)(resources.GetObject("textBoxAnglPopis.ShowHelp"))));
            this.textBoxAnglPopis.TabStop = false;
            this.toolTip.SetToolTipTitle(this.textBoxAnglPopis, resources.GetString("textBoxAnglPopis.ToolTipTitle"));
            // 
            // textBoxCeskiPopis
            // 
            this.textBoxCeskiPopis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxCeskiPopis, "textBoxCeskiPopis");
            this.textBoxCeskiPopis.Name = "textBoxCeskiPopis";
            this.helpProvider.SetShowHelp(this.textBoxCeskiPopis, ((bool)(resources.GetObject("textBoxCeskiPopis.ShowHelp"))));
            this.textBoxCeskiPopis.TabStop = false;
            this.toolTip.SetToolTipTitle(this.textBoxCeskiPopis, resources.GetString("textBoxCeskiPopis.ToolTipTitle"));
            // 
            // panel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.textBoxRozpocetZnacka);
            this.panel1.Controls.Add(this.cmbTypObjektu);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // panelNazev
            // 
            this.panelNazev.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.panelNazev, 4);
            this.panelNazev.Controls.Add(this.textBoxRozpocetNazev);
            resources.ApplyResources(this.panelNazev, "panelNazev");
            this.panelNazev.Name = "panelNazev";
            this.helpProvider.SetShowHelp(this.panelNazev, ((bool)(resources.GetObject("panelNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelNazev, resources.GetString("panelNazev.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.c1DateEditZahajeni);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.labelDokonceni);
            this.panel5.Controls.Add(this.c1DateEditDokonceni);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // dDPKontakty
            // 
            this.dDPKontakty.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dDPKontakty.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dDPKontakty, 2);
            this.dDPKontakty.Controls.Add(this.panelKontakty);
            resources.ApplyResources(this.dDPKontakty, "dDPKontakty");
            this.dDPKontakty.ExpandedHeight = 153;
            this.dDPKontakty.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dDPKontakty.ExpandIcon")));
            this.dDPKontakty.Name = "dDPKontakty";
            this.helpProvider.SetShowHelp(this.dDPKontakty, ((bool)(resources.GetObject("dDPKontakty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dDPKontakty, resources.GetString("dDPKontakty.ToolTipTitle"));
            // 
            // panelKontakty
            // 
            this.panelKontakty.Controls.Add(this.ucAutoLookUpSparvceInvestor);
            this.panelKontakty.Controls.Add(this.ucAutoLookUpTextBoxProjektant);
            this.panelKontakty.Controls.Add(this.labelInvestor);
            this.panelKontakty.Controls.Add(this.labelProvadi);
            this.panelKontakty.Controls.Add(this.ucAutoLookUpTextBoxInvestor);
            this.panelKontakty.Controls.Add(this.labelProjektant);
            resources.ApplyResources(this.panelKontakty, "panelKontakty");
            this.panelKontakty.Name = "panelKontakty";
            this.helpProvider.SetShowHelp(this.panelKontakty, ((bool)(resources.GetObject("panelKontakty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelKontakty, resources.GetString("panelKontakty.ToolTipTitle"));
            // 
            // ucAutoLookUpSparvceInvestor
            // 
            this.ucAutoLookUpSparvceInvestor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpSparvceInvestor.ExpressionFilter = null;
            this.ucAutoLookUpSparvceInvestor.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookUpSparvceInvestor, "ucAutoLookUpSparvceInvestor");
            this.ucAutoLookUpSparvceInvestor.Name = "ucAutoLookUpSparvceInvestor";
            this.ucAutoLookUpSparvceInvestor.ReadOnly = false;
            this.ucAutoLookUpSparvceInvestor.SecondTextBoxVisible = true;
            this.ucAutoLookUpSparvceInvestor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpSparvceInvestor, ((bool)(resources.GetObject("ucAutoLookUpSparvceInvestor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpSparvceInvestor, resources.GetString("ucAutoLookUpSparvceInvestor.ToolTipTitle"));
            this.ucAutoLookUpSparvceInvestor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Firma;
            // 
            // ucAutoLookUpTextBoxProjektant
            // 
            this.ucAutoLookUpTextBoxProjektant.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxProjektant.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxProjektant.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookUpTextBoxProjektant, "ucAutoLookUpTextBoxProjektant");
            this.ucAutoLookUpTextBoxProjektant.Name = "ucAutoLookUpTextBoxProjektant";
            this.ucAutoLookUpTextBoxProjektant.ReadOnly = false;
            this.ucAutoLookUpTextBoxProjektant.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxProjektant.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxProjektant, ((bool)(resources.GetObject("ucAutoLookUpTextBoxProjektant.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxProjektant, resources.GetString("ucAutoLookUpTextBoxProjektant.ToolTipTitle"));
            this.ucAutoLookUpTextBoxProjektant.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Firma;
            // 
            // ucAutoLookUpTextBoxInvestor
            // 
            this.ucAutoLookUpTextBoxInvestor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxInvestor.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxInvestor.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookUpTextBoxInvestor, "ucAutoLookUpTextBoxInvestor");
            this.ucAutoLookUpTextBoxInvestor.Name = "ucAutoLookUpTextBoxInvestor";
            this.ucAutoLookUpTextBoxInvestor.ReadOnly = false;
            this.ucAutoLookUpTextBoxInvestor.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxInvestor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxInvestor, ((bool)(resources.GetObject("ucAutoLookUpTextBoxInvestor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxInvestor, resources.GetString("ucAutoLookUpTextBoxInvestor.ToolTipTitle"));
            this.ucAutoLookUpTextBoxInvestor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Firma;
            // 
            // panelZnacka
            // 
            this.panelZnacka.Controls.Add(this.labelRozpocet);
            resources.ApplyResources(this.panelZnacka, "panelZnacka");
            this.panelZnacka.Name = "panelZnacka";
            this.helpProvider.SetShowHelp(this.panelZnacka, ((bool)(resources.GetObject("panelZnacka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelZnacka, resources.GetString("panelZnacka.ToolTipTitle"));
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.labelNazev);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            this.helpProvider.SetShowHelp(this.panel10, ((bool)(resources.GetObject("panel10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
            // 
            // labelNazev
            // 
            resources.ApplyResources(this.labelNazev, "labelNazev");
            this.labelNazev.Name = "labelNazev";
            this.helpProvider.SetShowHelp(this.labelNazev, ((bool)(resources.GetObject("labelNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelNazev, resources.GetString("labelNazev.ToolTipTitle"));
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.labelZahajeni);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // panelEvidCislo
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panelEvidCislo, 2);
            this.panelEvidCislo.Controls.Add(this.labelEvidC);
            this.panelEvidCislo.Controls.Add(this.txtEvidCislo);
            resources.ApplyResources(this.panelEvidCislo, "panelEvidCislo");
            this.panelEvidCislo.Name = "panelEvidCislo";
            this.helpProvider.SetShowHelp(this.panelEvidCislo, ((bool)(resources.GetObject("panelEvidCislo.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelEvidCislo, resources.GetString("panelEvidCislo.ToolTipTitle"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.tableLayoutPanel1.SetColumnSpan(this.panel2, 4);
            this.panel2.Controls.Add(this.textBoxAngPopis);
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.tableLayoutPanel1.SetColumnSpan(this.panel8, 5);
            this.panel8.Name = "panel8";
            this.helpProvider.SetShowHelp(this.panel8, ((bool)(resources.GetObject("panel8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel8, resources.GetString("panel8.ToolTipTitle"));
            // 
            // panelFlag
            // 
            resources.ApplyResources(this.panelFlag, "panelFlag");
            this.panelFlag.Controls.Add(this.lblZnakJaz);
            this.panelFlag.Name = "panelFlag";
            this.helpProvider.SetShowHelp(this.panelFlag, ((bool)(resources.GetObject("panelFlag.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelFlag, resources.GetString("panelFlag.ToolTipTitle"));
            // 
            // lblZnakJaz
            // 
            resources.ApplyResources(this.lblZnakJaz, "lblZnakJaz");
            this.lblZnakJaz.Name = "lblZnakJaz";
            this.helpProvider.SetShowHelp(this.lblZnakJaz, ((bool)(resources.GetObject("lblZnakJaz.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblZnakJaz, resources.GetString("lblZnakJaz.ToolTipTitle"));
            // 
            // dDPZatrideni
            // 
            this.dDPZatrideni.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dDPZatrideni.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dDPZatrideni, 2);
            this.dDPZatrideni.Controls.Add(this.panelZatrideni);
            resources.ApplyResources(this.dDPZatrideni, "dDPZatrideni");
            this.dDPZatrideni.ExpandedHeight = 153;
            this.dDPZatrideni.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dDPZatrideni.ExpandIcon")));
            this.dDPZatrideni.Name = "dDPZatrideni";
            this.helpProvider.SetShowHelp(this.dDPZatrideni, ((bool)(resources.GetObject("dDPZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dDPZatrideni, resources.GetString("dDPZatrideni.ToolTipTitle"));
            // 
            // panelZatrideni
            // 
            this.panelZatrideni.Controls.Add(this.labelCZCC);
            this.panelZatrideni.Controls.Add(this.ucAutoLookUpTextBoxCZCC);
            this.panelZatrideni.Controls.Add(this.label2);
            this.panelZatrideni.Controls.Add(this.labelCZCPA);
            this.panelZatrideni.Controls.Add(this.ucAutoLookUpTextBoxCZCPA);
            this.panelZatrideni.Controls.Add(this.ucAutoLookUpTextBoxJKSO);
            this.panelZatrideni.Controls.Add(this.ucAutoLookUpTextBoxSKP);
            this.panelZatrideni.Controls.Add(this.labelSKP);
            resources.ApplyResources(this.panelZatrideni, "panelZatrideni");
            this.panelZatrideni.Name = "panelZatrideni";
            this.helpProvider.SetShowHelp(this.panelZatrideni, ((bool)(resources.GetObject("panelZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelZatrideni, resources.GetString("panelZatrideni.ToolTipTitle"));
            // 
            // labelCZCC
            // 
            resources.ApplyResources(this.labelCZCC, "labelCZCC");
            this.labelCZCC.Name = "labelCZCC";
            this.helpProvider.SetShowHelp(this.labelCZCC, ((bool)(resources.GetObject("labelCZCC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelCZCC, resources.GetString("labelCZCC.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBoxCZCC
            // 
            this.ucAutoLookUpTextBoxCZCC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxCZCC.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxCZCC.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookUpTextBoxCZCC, "ucAutoLookUpTextBoxCZCC");
            this.ucAutoLookUpTextBoxCZCC.Name = "ucAutoLookUpTextBoxCZCC";
            this.ucAutoLookUpTextBoxCZCC.ReadOnly = false;
            this.ucAutoLookUpTextBoxCZCC.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxCZCC.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxCZCC, ((bool)(resources.GetObject("ucAutoLookUpTextBoxCZCC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxCZCC, resources.GetString("ucAutoLookUpTextBoxCZCC.ToolTipTitle"));
            this.ucAutoLookUpTextBoxCZCC.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CisOborOcenovani;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBoxCZCPA
            // 
            this.ucAutoLookUpTextBoxCZCPA.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxCZCPA.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxCZCPA.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookUpTextBoxCZCPA, "ucAutoLookUpTextBoxCZCPA");
            this.ucAutoLookUpTextBoxCZCPA.Name = "ucAutoLookUpTextBoxCZCPA";
            this.ucAutoLookUpTextBoxCZCPA.ReadOnly = false;
            this.ucAutoLookUpTextBoxCZCPA.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxCZCPA.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxCZCPA, ((bool)(resources.GetObject("ucAutoLookUpTextBoxCZCPA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxCZCPA, resources.GetString("ucAutoLookUpTextBoxCZCPA.ToolTipTitle"));
            this.ucAutoLookUpTextBoxCZCPA.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CZCPA;
            // 
            // ucAutoLookUpTextBoxJKSO
            // 
            this.ucAutoLookUpTextBoxJKSO.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxJKSO.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxJKSO.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookUpTextBoxJKSO, "ucAutoLookUpTextBoxJKSO");
            this.ucAutoLookUpTextBoxJKSO.Name = "ucAutoLookUpTextBoxJKSO";
            this.ucAutoLookUpTextBoxJKSO.ReadOnly = false;
            this.ucAutoLookUpTextBoxJKSO.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxJKSO.SecondTextExpression = " nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxJKSO, ((bool)(resources.GetObject("ucAutoLookUpTextBoxJKSO.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxJKSO, resources.GetString("ucAutoLookUpTextBoxJKSO.ToolTipTitle"));
            this.ucAutoLookUpTextBoxJKSO.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.JKSO;
            // 
            // ucAutoLookUpTextBoxSKP
            // 
            this.ucAutoLookUpTextBoxSKP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxSKP.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxSKP.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookUpTextBoxSKP, "ucAutoLookUpTextBoxSKP");
            this.ucAutoLookUpTextBoxSKP.Name = "ucAutoLookUpTextBoxSKP";
            this.ucAutoLookUpTextBoxSKP.ReadOnly = false;
            this.ucAutoLookUpTextBoxSKP.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxSKP.SecondTextExpression = " nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxSKP, ((bool)(resources.GetObject("ucAutoLookUpTextBoxSKP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxSKP, resources.GetString("ucAutoLookUpTextBoxSKP.ToolTipTitle"));
            this.ucAutoLookUpTextBoxSKP.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.SKP;
            // 
            // dropDownFinRekZak
            // 
            this.dropDownFinRekZak.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownFinRekZak.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownFinRekZak, 4);
            this.dropDownFinRekZak.Controls.Add(this.label9);
            this.dropDownFinRekZak.Controls.Add(this.label8);
            this.dropDownFinRekZak.Controls.Add(this.c1ExTextBoxOdpadyBezDPH);
            this.dropDownFinRekZak.Controls.Add(this.c1ExTextBoxCenaSOdpadyBezDPH);
            this.dropDownFinRekZak.Controls.Add(this.dropDownSoD);
            this.dropDownFinRekZak.Controls.Add(this.labelOC);
            this.dropDownFinRekZak.Controls.Add(this.c1TextBox_CenaSDPH);
            this.dropDownFinRekZak.Controls.Add(this.dropDownCerpano);
            this.dropDownFinRekZak.Controls.Add(this.labelMarze);
            this.dropDownFinRekZak.Controls.Add(this.c1TextBox_OC);
            this.dropDownFinRekZak.Controls.Add(this.c1TextBox_NC);
            this.dropDownFinRekZak.Controls.Add(this.label61);
            this.dropDownFinRekZak.Controls.Add(this.c1TextBox_Subd);
            this.dropDownFinRekZak.Controls.Add(this.label29);
            this.dropDownFinRekZak.Controls.Add(this.labelCenaSDPH);
            this.dropDownFinRekZak.Controls.Add(this.labelVlastniVykony);
            this.dropDownFinRekZak.Controls.Add(this.c1TextBox_DPH);
            this.dropDownFinRekZak.Controls.Add(this.labelNC);
            this.dropDownFinRekZak.Controls.Add(this.c1TextBox_VlastVyk);
            this.dropDownFinRekZak.Controls.Add(this.labelSubdodavky);
            this.dropDownFinRekZak.Controls.Add(this.c1TextBox_Marze);
            this.dropDownFinRekZak.Controls.Add(this.labelDPH);
            resources.ApplyResources(this.dropDownFinRekZak, "dropDownFinRekZak");
            this.dropDownFinRekZak.ExpandedHeight = 349;
            this.dropDownFinRekZak.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownFinRekZak.ExpandIcon")));
            this.dropDownFinRekZak.Name = "dropDownFinRekZak";
            this.helpProvider.SetShowHelp(this.dropDownFinRekZak, ((bool)(resources.GetObject("dropDownFinRekZak.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownFinRekZak, resources.GetString("dropDownFinRekZak.ToolTipTitle"));
            this.dropDownFinRekZak.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dropDownFinRekZak_StatusChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // c1ExTextBoxOdpadyBezDPH
            // 
            this.c1ExTextBoxOdpadyBezDPH.AcceptsTab = false;
            this.c1ExTextBoxOdpadyBezDPH.AllowDbNull = true;
            this.c1ExTextBoxOdpadyBezDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1ExTextBoxOdpadyBezDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1ExTextBoxOdpadyBezDPH.BorderWidth = 2;
            this.c1ExTextBoxOdpadyBezDPH.CaseSensitive = false;
            this.c1ExTextBoxOdpadyBezDPH.CopyWithLiterals = true;
            this.c1ExTextBoxOdpadyBezDPH.Culture = 0;
            this.c1ExTextBoxOdpadyBezDPH.CurrentTimeZone = true;
            this.c1ExTextBoxOdpadyBezDPH.CustomFormat = "";
            this.c1ExTextBoxOdpadyBezDPH.DataSource = null;
            this.c1ExTextBoxOdpadyBezDPH.DataType = typeof(decimal);
            this.c1ExTextBoxOdpadyBezDPH.DateTimeInput = false;
            this.c1ExTextBoxOdpadyBezDPH.EditMask = null;
            this.c1ExTextBoxOdpadyBezDPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBoxOdpadyBezDPH, "c1ExTextBoxOdpadyBezDPH");
            this.c1ExTextBoxOdpadyBezDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBoxOdpadyBezDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1ExTextBoxOdpadyBezDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBoxOdpadyBezDPH.MaxLength = 32767;
            this.c1ExTextBoxOdpadyBezDPH.Multiline = false;
            this.c1ExTextBoxOdpadyBezDPH.Name = "c1ExTextBoxOdpadyBezDPH";
            this.c1ExTextBoxOdpadyBezDPH.NullText = "";
            this.c1ExTextBoxOdpadyBezDPH.PasswordChar = '\0';
            this.c1ExTextBoxOdpadyBezDPH.PovinnePole = false;
            this.c1ExTextBoxOdpadyBezDPH.ReadOnly = true;
            this.c1ExTextBoxOdpadyBezDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBoxOdpadyBezDPH, ((bool)(resources.GetObject("c1ExTextBoxOdpadyBezDPH.ShowHelp"))));
            this.c1ExTextBoxOdpadyBezDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBoxOdpadyBezDPH, resources.GetString("c1ExTextBoxOdpadyBezDPH.ToolTipTitle"));
            this.c1ExTextBoxOdpadyBezDPH.TrimEnd = true;
            this.c1ExTextBoxOdpadyBezDPH.TrimStart = false;
            this.c1ExTextBoxOdpadyBezDPH.UserCultureOverride = true;
            this.c1ExTextBoxOdpadyBezDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBoxOdpadyBezDPH.WordWrap = true;
            // 
            // c1ExTextBoxCenaSOdpadyBezDPH
            // 
            this.c1ExTextBoxCenaSOdpadyBezDPH.AcceptsTab = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.AllowDbNull = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1ExTextBoxCenaSOdpadyBezDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1ExTextBoxCenaSOdpadyBezDPH.BorderWidth = 2;
            this.c1ExTextBoxCenaSOdpadyBezDPH.CaseSensitive = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.CopyWithLiterals = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.Culture = 0;
            this.c1ExTextBoxCenaSOdpadyBezDPH.CurrentTimeZone = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.CustomFormat = "";
            this.c1ExTextBoxCenaSOdpadyBezDPH.DataSource = null;
            this.c1ExTextBoxCenaSOdpadyBezDPH.DataType = typeof(decimal);
            this.c1ExTextBoxCenaSOdpadyBezDPH.DateTimeInput = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.EditMask = null;
            this.c1ExTextBoxCenaSOdpadyBezDPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBoxCenaSOdpadyBezDPH, "c1ExTextBoxCenaSOdpadyBezDPH");
            this.c1ExTextBoxCenaSOdpadyBezDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBoxCenaSOdpadyBezDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1ExTextBoxCenaSOdpadyBezDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBoxCenaSOdpadyBezDPH.MaxLength = 32767;
            this.c1ExTextBoxCenaSOdpadyBezDPH.Multiline = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.Name = "c1ExTextBoxCenaSOdpadyBezDPH";
            this.c1ExTextBoxCenaSOdpadyBezDPH.NullText = "";
            this.c1ExTextBoxCenaSOdpadyBezDPH.PasswordChar = '\0';
            this.c1ExTextBoxCenaSOdpadyBezDPH.PovinnePole = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.ReadOnly = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBoxCenaSOdpadyBezDPH, ((bool)(resources.GetObject("c1ExTextBoxCenaSOdpadyBezDPH.ShowHelp"))));
            this.c1ExTextBoxCenaSOdpadyBezDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBoxCenaSOdpadyBezDPH, resources.GetString("c1ExTextBoxCenaSOdpadyBezDPH.ToolTipTitle"));
            this.c1ExTextBoxCenaSOdpadyBezDPH.TrimEnd = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.TrimStart = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.UserCultureOverride = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBoxCenaSOdpadyBezDPH.WordWrap = true;
            // 
            // dropDownSoD
            // 
            this.dropDownSoD.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownSoD.ActionIcon")));
            this.dropDownSoD.BackColor = System.Drawing.Color.Transparent;
            this.dropDownSoD.Controls.Add(this.label7);
            this.dropDownSoD.Controls.Add(this.c1txtSOD);
            this.dropDownSoD.Controls.Add(this.c1ExTbCena_zbv);
            this.dropDownSoD.Controls.Add(this.label6);
            this.dropDownSoD.ExpandedHeight = 51;
            this.dropDownSoD.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownSoD.ExpandIcon")));
            this.dropDownSoD.HeaderColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dropDownSoD, "dropDownSoD");
            this.dropDownSoD.HeaderHeight = 16;
            this.dropDownSoD.InsideExpander = true;
            this.dropDownSoD.Name = "dropDownSoD";
            this.helpProvider.SetShowHelp(this.dropDownSoD, ((bool)(resources.GetObject("dropDownSoD.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownSoD, resources.GetString("dropDownSoD.ToolTipTitle"));
            this.dropDownSoD.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dropDownSoD_StatusChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // c1txtSOD
            // 
            this.c1txtSOD.AcceptsTab = false;
            this.c1txtSOD.AllowDbNull = true;
            this.c1txtSOD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1txtSOD.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1txtSOD.CaseSensitive = false;
            this.c1txtSOD.CopyWithLiterals = true;
            this.c1txtSOD.Culture = 1029;
            this.c1txtSOD.CurrentTimeZone = true;
            this.c1txtSOD.CustomFormat = "";
            this.c1txtSOD.DataSource = null;
            this.c1txtSOD.DataType = typeof(decimal);
            this.c1txtSOD.DateTimeInput = false;
            this.c1txtSOD.EditMask = null;
            this.c1txtSOD.EmptyAsNull = false;
            resources.ApplyResources(this.c1txtSOD, "c1txtSOD");
            this.c1txtSOD.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1txtSOD.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1txtSOD.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1txtSOD.MaxLength = 32767;
            this.c1txtSOD.Multiline = false;
            this.c1txtSOD.Name = "c1txtSOD";
            this.c1txtSOD.NullText = "";
            this.c1txtSOD.PasswordChar = '\0';
            this.c1txtSOD.PovinnePole = false;
            this.c1txtSOD.ReadOnly = true;
            this.c1txtSOD.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1txtSOD, ((bool)(resources.GetObject("c1txtSOD.ShowHelp"))));
            this.c1txtSOD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1txtSOD, resources.GetString("c1txtSOD.ToolTipTitle"));
            this.c1txtSOD.TrimEnd = true;
            this.c1txtSOD.TrimStart = false;
            this.c1txtSOD.UserCultureOverride = true;
            this.c1txtSOD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1txtSOD.WordWrap = true;
            // 
            // c1ExTbCena_zbv
            // 
            this.c1ExTbCena_zbv.AcceptsTab = false;
            this.c1ExTbCena_zbv.AllowDbNull = true;
            this.c1ExTbCena_zbv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTbCena_zbv.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTbCena_zbv.CaseSensitive = false;
            this.c1ExTbCena_zbv.CopyWithLiterals = true;
            this.c1ExTbCena_zbv.Culture = 1029;
            this.c1ExTbCena_zbv.CurrentTimeZone = true;
            this.c1ExTbCena_zbv.CustomFormat = "";
            this.c1ExTbCena_zbv.DataSource = null;
            this.c1ExTbCena_zbv.DataType = typeof(decimal);
            this.c1ExTbCena_zbv.DateTimeInput = false;
            this.c1ExTbCena_zbv.EditMask = null;
            this.c1ExTbCena_zbv.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTbCena_zbv, "c1ExTbCena_zbv");
            this.c1ExTbCena_zbv.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTbCena_zbv.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1ExTbCena_zbv.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTbCena_zbv.MaxLength = 32767;
            this.c1ExTbCena_zbv.Multiline = false;
            this.c1ExTbCena_zbv.Name = "c1ExTbCena_zbv";
            this.c1ExTbCena_zbv.NullText = "";
            this.c1ExTbCena_zbv.PasswordChar = '\0';
            this.c1ExTbCena_zbv.PovinnePole = false;
            this.c1ExTbCena_zbv.ReadOnly = true;
            this.c1ExTbCena_zbv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTbCena_zbv, ((bool)(resources.GetObject("c1ExTbCena_zbv.ShowHelp"))));
            this.c1ExTbCena_zbv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTbCena_zbv, resources.GetString("c1ExTbCena_zbv.ToolTipTitle"));
            this.c1ExTbCena_zbv.TrimEnd = true;
            this.c1ExTbCena_zbv.TrimStart = false;
            this.c1ExTbCena_zbv.UserCultureOverride = true;
            this.c1ExTbCena_zbv.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTbCena_zbv.WordWrap = true;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // labelOC
            // 
            resources.ApplyResources(this.labelOC, "labelOC");
            this.labelOC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelOC.Name = "labelOC";
            this.helpProvider.SetShowHelp(this.labelOC, ((bool)(resources.GetObject("labelOC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelOC, resources.GetString("labelOC.ToolTipTitle"));
            // 
            // c1TextBox_CenaSDPH
            // 
            this.c1TextBox_CenaSDPH.AcceptsTab = false;
            this.c1TextBox_CenaSDPH.AllowDbNull = true;
            this.c1TextBox_CenaSDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_CenaSDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_CenaSDPH.CaseSensitive = false;
            this.c1TextBox_CenaSDPH.CopyWithLiterals = true;
            this.c1TextBox_CenaSDPH.Culture = 0;
            this.c1TextBox_CenaSDPH.CurrentTimeZone = true;
            this.c1TextBox_CenaSDPH.CustomFormat = "";
            this.c1TextBox_CenaSDPH.DataSource = null;
            this.c1TextBox_CenaSDPH.DataType = typeof(decimal);
            this.c1TextBox_CenaSDPH.DateTimeInput = false;
            this.c1TextBox_CenaSDPH.EditMask = null;
            this.c1TextBox_CenaSDPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox_CenaSDPH, "c1TextBox_CenaSDPH");
            this.c1TextBox_CenaSDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_CenaSDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1TextBox_CenaSDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox_CenaSDPH.MaxLength = 32767;
            this.c1TextBox_CenaSDPH.Multiline = false;
            this.c1TextBox_CenaSDPH.Name = "c1TextBox_CenaSDPH";
            this.c1TextBox_CenaSDPH.NullText = "";
            this.c1TextBox_CenaSDPH.PasswordChar = '\0';
            this.c1TextBox_CenaSDPH.PovinnePole = false;
            this.c1TextBox_CenaSDPH.ReadOnly = true;
            this.c1TextBox_CenaSDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_CenaSDPH, ((bool)(resources.GetObject("c1TextBox_CenaSDPH.ShowHelp"))));
            this.c1TextBox_CenaSDPH.TabStop = false;
            this.c1TextBox_CenaSDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox_CenaSDPH, resources.GetString("c1TextBox_CenaSDPH.ToolTipTitle"));
            this.c1TextBox_CenaSDPH.TrimEnd = true;
            this.c1TextBox_CenaSDPH.TrimStart = false;
            this.c1TextBox_CenaSDPH.UserCultureOverride = true;
            this.c1TextBox_CenaSDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_CenaSDPH.WordWrap = true;
            // 
            // dropDownCerpano
            // 
            this.dropDownCerpano.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCerpano.ActionIcon")));
            this.dropDownCerpano.BackColor = System.Drawing.Color.Transparent;
            this.dropDownCerpano.Controls.Add(this.label60);
            this.dropDownCerpano.Controls.Add(this.label45);
            this.dropDownCerpano.Controls.Add(this.c1TextBoxZbyva_Prov);
            this.dropDownCerpano.Controls.Add(this.c1TextBox_Prov);
            this.dropDownCerpano.Controls.Add(this.label46);
            this.dropDownCerpano.Controls.Add(this.label21);
            this.dropDownCerpano.Controls.Add(this.c1TextBoxZbyva_Fakt);
            this.dropDownCerpano.Controls.Add(this.c1TextBox_Fakturovano);
            this.dropDownCerpano.Controls.Add(this.label27);
            this.dropDownCerpano.Controls.Add(this.label44);
            this.dropDownCerpano.Controls.Add(this.label62);
            this.dropDownCerpano.ExpandedHeight = 91;
            this.dropDownCerpano.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCerpano.ExpandIcon")));
            this.dropDownCerpano.HeaderColor = System.Drawing.Color.Transparent;
            this.dropDownCerpano.HeaderHeight = 16;
            resources.ApplyResources(this.dropDownCerpano, "dropDownCerpano");
            this.dropDownCerpano.InsideExpander = true;
            this.dropDownCerpano.Name = "dropDownCerpano";
            this.helpProvider.SetShowHelp(this.dropDownCerpano, ((bool)(resources.GetObject("dropDownCerpano.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownCerpano, resources.GetString("dropDownCerpano.ToolTipTitle"));
            this.dropDownCerpano.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dropDownCerpano_StatusChanged);
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            this.helpProvider.SetShowHelp(this.label60, ((bool)(resources.GetObject("label60.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label60, resources.GetString("label60.ToolTipTitle"));
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            this.helpProvider.SetShowHelp(this.label45, ((bool)(resources.GetObject("label45.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label45, resources.GetString("label45.ToolTipTitle"));
            // 
            // c1TextBoxZbyva_Prov
            // 
            this.c1TextBoxZbyva_Prov.AcceptsTab = false;
            this.c1TextBoxZbyva_Prov.AllowDbNull = true;
            this.c1TextBoxZbyva_Prov.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyva_Prov.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyva_Prov.CaseSensitive = false;
            this.c1TextBoxZbyva_Prov.CopyWithLiterals = true;
            this.c1TextBoxZbyva_Prov.Culture = 0;
            this.c1TextBoxZbyva_Prov.CurrentTimeZone = true;
            this.c1TextBoxZbyva_Prov.CustomFormat = "";
            this.c1TextBoxZbyva_Prov.DataSource = null;
            this.c1TextBoxZbyva_Prov.DataType = typeof(decimal);
            this.c1TextBoxZbyva_Prov.DateTimeInput = false;
            this.c1TextBoxZbyva_Prov.EditMask = null;
            this.c1TextBoxZbyva_Prov.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxZbyva_Prov, "c1TextBoxZbyva_Prov");
            this.c1TextBoxZbyva_Prov.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxZbyva_Prov.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1TextBoxZbyva_Prov.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxZbyva_Prov.MaxLength = 32767;
            this.c1TextBoxZbyva_Prov.Multiline = false;
            this.c1TextBoxZbyva_Prov.Name = "c1TextBoxZbyva_Prov";
            this.c1TextBoxZbyva_Prov.NullText = "";
            this.c1TextBoxZbyva_Prov.PasswordChar = '\0';
            this.c1TextBoxZbyva_Prov.PovinnePole = false;
            this.c1TextBoxZbyva_Prov.ReadOnly = true;
            this.c1TextBoxZbyva_Prov.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxZbyva_Prov, ((bool)(resources.GetObject("c1TextBoxZbyva_Prov.ShowHelp"))));
            this.c1TextBoxZbyva_Prov.TabStop = false;
            this.c1TextBoxZbyva_Prov.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxZbyva_Prov, resources.GetString("c1TextBoxZbyva_Prov.ToolTipTitle"));
            this.c1TextBoxZbyva_Prov.TrimEnd = true;
            this.c1TextBoxZbyva_Prov.TrimStart = false;
            this.c1TextBoxZbyva_Prov.UserCultureOverride = true;
            this.c1TextBoxZbyva_Prov.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxZbyva_Prov.WordWrap = true;
            // 
            // c1TextBox_Prov
            // 
            this.c1TextBox_Prov.AcceptsTab = false;
            this.c1TextBox_Prov.AllowDbNull = true;
            this.c1TextBox_Prov.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBox_Prov.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBox_Prov.BorderWidth = 2;
            this.c1TextBox_Prov.CaseSensitive = false;
            this.c1TextBox_Prov.CopyWithLiterals = true;
            this.c1TextBox_Prov.Culture = 0;
            this.c1TextBox_Prov.CurrentTimeZone = true;
            this.c1TextBox_Prov.CustomFormat = "";
            this.c1TextBox_Prov.DataSource = null;
            this.c1TextBox_Prov.DataType = typeof(decimal);
            this.c1TextBox_Prov.DateTimeInput = false;
            this.c1TextBox_Prov.EditMask = null;
            this.c1TextBox_Prov.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox_Prov, "c1TextBox_Prov");
            this.c1TextBox_Prov.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_Prov.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1TextBox_Prov.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox_Prov.MaxLength = 32767;
            this.c1TextBox_Prov.Multiline = false;
            this.c1TextBox_Prov.Name = "c1TextBox_Prov";
            this.c1TextBox_Prov.NullText = "";
            this.c1TextBox_Prov.PasswordChar = '\0';
            this.c1TextBox_Prov.PovinnePole = false;
            this.c1TextBox_Prov.ReadOnly = true;
            this.c1TextBox_Prov.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_Prov, ((bool)(resources.GetObject("c1TextBox_Prov.ShowHelp"))));
            this.c1TextBox_Prov.TabStop = false;
            this.c1TextBox_Prov.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox_Prov, resources.GetString("c1TextBox_Prov.ToolTipTitle"));
            this.c1TextBox_Prov.TrimEnd = true;
            this.c1TextBox_Prov.TrimStart = false;
            this.c1TextBox_Prov.UserCultureOverride = true;
            this.c1TextBox_Prov.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_Prov.WordWrap = true;
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            this.helpProvider.SetShowHelp(this.label46, ((bool)(resources.GetObject("label46.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label46, resources.GetString("label46.ToolTipTitle"));
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
            // 
            // c1TextBoxZbyva_Fakt
            // 
            this.c1TextBoxZbyva_Fakt.AcceptsTab = false;
            this.c1TextBoxZbyva_Fakt.AllowDbNull = true;
            this.c1TextBoxZbyva_Fakt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyva_Fakt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyva_Fakt.CaseSensitive = false;
            this.c1TextBoxZbyva_Fakt.CopyWithLiterals = true;
            this.c1TextBoxZbyva_Fakt.Culture = 0;
            this.c1TextBoxZbyva_Fakt.CurrentTimeZone = true;
            this.c1TextBoxZbyva_Fakt.CustomFormat = "";
            this.c1TextBoxZbyva_Fakt.DataSource = null;
            this.c1TextBoxZbyva_Fakt.DataType = typeof(decimal);
            this.c1TextBoxZbyva_Fakt.DateTimeInput = false;
            this.c1TextBoxZbyva_Fakt.EditMask = null;
            this.c1TextBoxZbyva_Fakt.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxZbyva_Fakt, "c1TextBoxZbyva_Fakt");
            this.c1TextBoxZbyva_Fakt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxZbyva_Fakt.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1TextBoxZbyva_Fakt.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxZbyva_Fakt.MaxLength = 32767;
            this.c1TextBoxZbyva_Fakt.Multiline = false;
            this.c1TextBoxZbyva_Fakt.Name = "c1TextBoxZbyva_Fakt";
            this.c1TextBoxZbyva_Fakt.NullText = "";
            this.c1TextBoxZbyva_Fakt.PasswordChar = '\0';
            this.c1TextBoxZbyva_Fakt.PovinnePole = false;
            this.c1TextBoxZbyva_Fakt.ReadOnly = true;
            this.c1TextBoxZbyva_Fakt.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxZbyva_Fakt, ((bool)(resources.GetObject("c1TextBoxZbyva_Fakt.ShowHelp"))));
            this.c1TextBoxZbyva_Fakt.TabStop = false;
            this.c1TextBoxZbyva_Fakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxZbyva_Fakt, resources.GetString("c1TextBoxZbyva_Fakt.ToolTipTitle"));
            this.c1TextBoxZbyva_Fakt.TrimEnd = true;
            this.c1TextBoxZbyva_Fakt.TrimStart = false;
            this.c1TextBoxZbyva_Fakt.UserCultureOverride = true;
            this.c1TextBoxZbyva_Fakt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxZbyva_Fakt.WordWrap = true;
            // 
            // c1TextBox_Fakturovano
            // 
            this.c1TextBox_Fakturovano.AcceptsTab = false;
            this.c1TextBox_Fakturovano.AllowDbNull = true;
            this.c1TextBox_Fakturovano.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBox_Fakturovano.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBox_Fakturovano.BorderWidth = 2;
            this.c1TextBox_Fakturovano.CaseSensitive = false;
            this.c1TextBox_Fakturovano.CopyWithLiterals = true;
            this.c1TextBox_Fakturovano.Culture = 0;
            this.c1TextBox_Fakturovano.CurrentTimeZone = true;
            this.c1TextBox_Fakturovano.CustomFormat = "";
            this.c1TextBox_Fakturovano.DataSource = null;
            this.c1TextBox_Fakturovano.DataType = typeof(decimal);
            this.c1TextBox_Fakturovano.DateTimeInput = false;
            this.c1TextBox_Fakturovano.EditMask = null;
            this.c1TextBox_Fakturovano.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox_Fakturovano, "c1TextBox_Fakturovano");
            this.c1TextBox_Fakturovano.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_Fakturovano.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1TextBox_Fakturovano.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox_Fakturovano.MaxLength = 32767;
            this.c1TextBox_Fakturovano.Multiline = false;
            this.c1TextBox_Fakturovano.Name = "c1TextBox_Fakturovano";
            this.c1TextBox_Fakturovano.NullText = "";
            this.c1TextBox_Fakturovano.PasswordChar = '\0';
            this.c1TextBox_Fakturovano.PovinnePole = false;
            this.c1TextBox_Fakturovano.ReadOnly = true;
            this.c1TextBox_Fakturovano.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_Fakturovano, ((bool)(resources.GetObject("c1TextBox_Fakturovano.ShowHelp"))));
            this.c1TextBox_Fakturovano.TabStop = false;
            this.c1TextBox_Fakturovano.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox_Fakturovano, resources.GetString("c1TextBox_Fakturovano.ToolTipTitle"));
            this.c1TextBox_Fakturovano.TrimEnd = true;
            this.c1TextBox_Fakturovano.TrimStart = false;
            this.c1TextBox_Fakturovano.UserCultureOverride = true;
            this.c1TextBox_Fakturovano.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_Fakturovano.WordWrap = true;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this.helpProvider.SetShowHelp(this.label27, ((bool)(resources.GetObject("label27.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label27, resources.GetString("label27.ToolTipTitle"));
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            this.helpProvider.SetShowHelp(this.label44, ((bool)(resources.GetObject("label44.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label44, resources.GetString("label44.ToolTipTitle"));
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            this.helpProvider.SetShowHelp(this.label62, ((bool)(resources.GetObject("label62.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label62, resources.GetString("label62.ToolTipTitle"));
            // 
            // labelMarze
            // 
            resources.ApplyResources(this.labelMarze, "labelMarze");
            this.labelMarze.Name = "labelMarze";
            this.helpProvider.SetShowHelp(this.labelMarze, ((bool)(resources.GetObject("labelMarze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelMarze, resources.GetString("labelMarze.ToolTipTitle"));
            // 
            // c1TextBox_OC
            // 
            this.c1TextBox_OC.AcceptsTab = false;
            this.c1TextBox_OC.AllowDbNull = true;
            this.c1TextBox_OC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBox_OC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBox_OC.BorderWidth = 2;
            this.c1TextBox_OC.CaseSensitive = false;
            this.c1TextBox_OC.CopyWithLiterals = true;
            this.c1TextBox_OC.Culture = 0;
            this.c1TextBox_OC.CurrentTimeZone = true;
            this.c1TextBox_OC.CustomFormat = "";
            this.c1TextBox_OC.DataSource = null;
            this.c1TextBox_OC.DataType = typeof(decimal);
            this.c1TextBox_OC.DateTimeInput = false;
            this.c1TextBox_OC.EditMask = null;
            this.c1TextBox_OC.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox_OC, "c1TextBox_OC");
            this.c1TextBox_OC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_OC.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1TextBox_OC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox_OC.MaxLength = 32767;
            this.c1TextBox_OC.Multiline = false;
            this.c1TextBox_OC.Name = "c1TextBox_OC";
            this.c1TextBox_OC.NullText = "";
            this.c1TextBox_OC.PasswordChar = '\0';
            this.c1TextBox_OC.PovinnePole = false;
            this.c1TextBox_OC.ReadOnly = true;
            this.c1TextBox_OC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_OC, ((bool)(resources.GetObject("c1TextBox_OC.ShowHelp"))));
            this.c1TextBox_OC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox_OC, resources.GetString("c1TextBox_OC.ToolTipTitle"));
            this.c1TextBox_OC.TrimEnd = true;
            this.c1TextBox_OC.TrimStart = false;
            this.c1TextBox_OC.UserCultureOverride = true;
            this.c1TextBox_OC.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_OC.WordWrap = true;
            this.c1TextBox_OC.ValueChanged += new System.EventHandler(this.c1TextBoxOC_ValueChanged);
            this.c1TextBox_OC.Leave += new System.EventHandler(this.c1TextBoxOC_Leave);
            // 
            // c1TextBox_NC
            // 
            this.c1TextBox_NC.AcceptsTab = false;
            this.c1TextBox_NC.AllowDbNull = true;
            this.c1TextBox_NC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBox_NC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBox_NC.BorderWidth = 2;
            this.c1TextBox_NC.CaseSensitive = false;
            this.c1TextBox_NC.CopyWithLiterals = true;
            this.c1TextBox_NC.Culture = 0;
            this.c1TextBox_NC.CurrentTimeZone = true;
            this.c1TextBox_NC.CustomFormat = "";
            this.c1TextBox_NC.DataSource = null;
            this.c1TextBox_NC.DataType = typeof(decimal);
            this.c1TextBox_NC.DateTimeInput = false;
            this.c1TextBox_NC.EditMask = null;
            this.c1TextBox_NC.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox_NC, "c1TextBox_NC");
            this.c1TextBox_NC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_NC.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1TextBox_NC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox_NC.MaxLength = 32767;
            this.c1TextBox_NC.Multiline = false;
            this.c1TextBox_NC.Name = "c1TextBox_NC";
            this.c1TextBox_NC.NullText = "";
            this.c1TextBox_NC.PasswordChar = '\0';
            this.c1TextBox_NC.PovinnePole = false;
            this.c1TextBox_NC.ReadOnly = true;
            this.c1TextBox_NC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_NC, ((bool)(resources.GetObject("c1TextBox_NC.ShowHelp"))));
            this.c1TextBox_NC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox_NC, resources.GetString("c1TextBox_NC.ToolTipTitle"));
            this.c1TextBox_NC.TrimEnd = true;
            this.c1TextBox_NC.TrimStart = false;
            this.c1TextBox_NC.UserCultureOverride = true;
            this.c1TextBox_NC.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_NC.WordWrap = true;
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            this.helpProvider.SetShowHelp(this.label61, ((bool)(resources.GetObject("label61.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label61, resources.GetString("label61.ToolTipTitle"));
            // 
            // c1TextBox_Subd
            // 
            this.c1TextBox_Subd.AcceptsTab = false;
            this.c1TextBox_Subd.AllowDbNull = true;
            this.c1TextBox_Subd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_Subd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_Subd.CaseSensitive = false;
            this.c1TextBox_Subd.CopyWithLiterals = true;
            this.c1TextBox_Subd.Culture = 0;
            this.c1TextBox_Subd.CurrentTimeZone = true;
            this.c1TextBox_Subd.CustomFormat = "";
            this.c1TextBox_Subd.DataSource = null;
            this.c1TextBox_Subd.DataType = typeof(decimal);
            this.c1TextBox_Subd.DateTimeInput = false;
            this.c1TextBox_Subd.EditMask = null;
            this.c1TextBox_Subd.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox_Subd, "c1TextBox_Subd");
            this.c1TextBox_Subd.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_Subd.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1TextBox_Subd.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox_Subd.MaxLength = 32767;
            this.c1TextBox_Subd.Multiline = false;
            this.c1TextBox_Subd.Name = "c1TextBox_Subd";
            this.c1TextBox_Subd.NullText = "";
            this.c1TextBox_Subd.PasswordChar = '\0';
            this.c1TextBox_Subd.PovinnePole = false;
            this.c1TextBox_Subd.ReadOnly = true;
            this.c1TextBox_Subd.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_Subd, ((bool)(resources.GetObject("c1TextBox_Subd.ShowHelp"))));
            this.c1TextBox_Subd.TabStop = false;
            this.c1TextBox_Subd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox_Subd, resources.GetString("c1TextBox_Subd.ToolTipTitle"));
            this.c1TextBox_Subd.TrimEnd = true;
            this.c1TextBox_Subd.TrimStart = false;
            this.c1TextBox_Subd.UserCultureOverride = true;
            this.c1TextBox_Subd.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_Subd.WordWrap = true;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            this.helpProvider.SetShowHelp(this.label29, ((bool)(resources.GetObject("label29.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label29, resources.GetString("label29.ToolTipTitle"));
            // 
            // labelCenaSDPH
            // 
            resources.ApplyResources(this.labelCenaSDPH, "labelCenaSDPH");
            this.labelCenaSDPH.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCenaSDPH.Name = "labelCenaSDPH";
            this.helpProvider.SetShowHelp(this.labelCenaSDPH, ((bool)(resources.GetObject("labelCenaSDPH.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelCenaSDPH, resources.GetString("labelCenaSDPH.ToolTipTitle"));
            // 
            // labelVlastniVykony
            // 
            resources.ApplyResources(this.labelVlastniVykony, "labelVlastniVykony");
            this.labelVlastniVykony.Name = "labelVlastniVykony";
            this.helpProvider.SetShowHelp(this.labelVlastniVykony, ((bool)(resources.GetObject("labelVlastniVykony.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelVlastniVykony, resources.GetString("labelVlastniVykony.ToolTipTitle"));
            // 
            // c1TextBox_DPH
            // 
            this.c1TextBox_DPH.AcceptsTab = false;
            this.c1TextBox_DPH.AllowDbNull = true;
            this.c1TextBox_DPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_DPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_DPH.CaseSensitive = false;
            this.c1TextBox_DPH.CopyWithLiterals = true;
            this.c1TextBox_DPH.Culture = 0;
            this.c1TextBox_DPH.CurrentTimeZone = true;
            this.c1TextBox_DPH.CustomFormat = "";
            this.c1TextBox_DPH.DataSource = null;
            this.c1TextBox_DPH.DataType = typeof(decimal);
            this.c1TextBox_DPH.DateTimeInput = false;
            this.c1TextBox_DPH.EditMask = null;
            this.c1TextBox_DPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox_DPH, "c1TextBox_DPH");
            this.c1TextBox_DPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_DPH.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1TextBox_DPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox_DPH.MaxLength = 32767;
            this.c1TextBox_DPH.Multiline = false;
            this.c1TextBox_DPH.Name = "c1TextBox_DPH";
            this.c1TextBox_DPH.NullText = "";
            this.c1TextBox_DPH.PasswordChar = '\0';
            this.c1TextBox_DPH.PovinnePole = false;
            this.c1TextBox_DPH.ReadOnly = true;
            this.c1TextBox_DPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_DPH, ((bool)(resources.GetObject("c1TextBox_DPH.ShowHelp"))));
            this.c1TextBox_DPH.TabStop = false;
            this.c1TextBox_DPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox_DPH, resources.GetString("c1TextBox_DPH.ToolTipTitle"));
            this.c1TextBox_DPH.TrimEnd = true;
            this.c1TextBox_DPH.TrimStart = false;
            this.c1TextBox_DPH.UserCultureOverride = true;
            this.c1TextBox_DPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_DPH.WordWrap = true;
            // 
            // labelNC
            // 
            resources.ApplyResources(this.labelNC, "labelNC");
            this.labelNC.Name = "labelNC";
            this.helpProvider.SetShowHelp(this.labelNC, ((bool)(resources.GetObject("labelNC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelNC, resources.GetString("labelNC.ToolTipTitle"));
            // 
            // c1TextBox_VlastVyk
            // 
            this.c1TextBox_VlastVyk.AcceptsTab = false;
            this.c1TextBox_VlastVyk.AllowDbNull = true;
            this.c1TextBox_VlastVyk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_VlastVyk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_VlastVyk.CaseSensitive = false;
            this.c1TextBox_VlastVyk.CopyWithLiterals = true;
            this.c1TextBox_VlastVyk.Culture = 0;
            this.c1TextBox_VlastVyk.CurrentTimeZone = true;
            this.c1TextBox_VlastVyk.CustomFormat = "";
            this.c1TextBox_VlastVyk.DataSource = null;
            this.c1TextBox_VlastVyk.DataType = typeof(decimal);
            this.c1TextBox_VlastVyk.DateTimeInput = false;
            this.c1TextBox_VlastVyk.EditMask = null;
            this.c1TextBox_VlastVyk.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox_VlastVyk, "c1TextBox_VlastVyk");
            this.c1TextBox_VlastVyk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_VlastVyk.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1TextBox_VlastVyk.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox_VlastVyk.MaxLength = 32767;
            this.c1TextBox_VlastVyk.Multiline = false;
            this.c1TextBox_VlastVyk.Name = "c1TextBox_VlastVyk";
            this.c1TextBox_VlastVyk.NullText = "";
            this.c1TextBox_VlastVyk.PasswordChar = '\0';
            this.c1TextBox_VlastVyk.PovinnePole = false;
            this.c1TextBox_VlastVyk.ReadOnly = true;
            this.c1TextBox_VlastVyk.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_VlastVyk, ((bool)(resources.GetObject("c1TextBox_VlastVyk.ShowHelp"))));
            this.c1TextBox_VlastVyk.TabStop = false;
            this.c1TextBox_VlastVyk.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox_VlastVyk, resources.GetString("c1TextBox_VlastVyk.ToolTipTitle"));
            this.c1TextBox_VlastVyk.TrimEnd = true;
            this.c1TextBox_VlastVyk.TrimStart = false;
            this.c1TextBox_VlastVyk.UserCultureOverride = true;
            this.c1TextBox_VlastVyk.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_VlastVyk.WordWrap = true;
            // 
            // labelSubdodavky
            // 
            resources.ApplyResources(this.labelSubdodavky, "labelSubdodavky");
            this.labelSubdodavky.Name = "labelSubdodavky";
            this.helpProvider.SetShowHelp(this.labelSubdodavky, ((bool)(resources.GetObject("labelSubdodavky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelSubdodavky, resources.GetString("labelSubdodavky.ToolTipTitle"));
            // 
            // c1TextBox_Marze
            // 
            this.c1TextBox_Marze.AcceptsTab = false;
            this.c1TextBox_Marze.AllowDbNull = true;
            this.c1TextBox_Marze.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_Marze.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_Marze.CaseSensitive = false;
            this.c1TextBox_Marze.CopyWithLiterals = true;
            this.c1TextBox_Marze.Culture = 0;
            this.c1TextBox_Marze.CurrentTimeZone = true;
            this.c1TextBox_Marze.CustomFormat = "";
            this.c1TextBox_Marze.DataSource = null;
            this.c1TextBox_Marze.DataType = typeof(decimal);
            this.c1TextBox_Marze.DateTimeInput = false;
            this.c1TextBox_Marze.EditMask = null;
            this.c1TextBox_Marze.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox_Marze, "c1TextBox_Marze");
            this.c1TextBox_Marze.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_Marze.FormatType = C1.Win.C1Input.FormatTypeEnum.FixedPoint;
            this.c1TextBox_Marze.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox_Marze.MaxLength = 32767;
            this.c1TextBox_Marze.Multiline = false;
            this.c1TextBox_Marze.Name = "c1TextBox_Marze";
            this.c1TextBox_Marze.NullText = "";
            this.c1TextBox_Marze.PasswordChar = '\0';
            this.c1TextBox_Marze.PovinnePole = false;
            this.c1TextBox_Marze.ReadOnly = true;
            this.c1TextBox_Marze.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_Marze, ((bool)(resources.GetObject("c1TextBox_Marze.ShowHelp"))));
            this.c1TextBox_Marze.TabStop = false;
            this.c1TextBox_Marze.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox_Marze, resources.GetString("c1TextBox_Marze.ToolTipTitle"));
            this.c1TextBox_Marze.TrimEnd = true;
            this.c1TextBox_Marze.TrimStart = false;
            this.c1TextBox_Marze.UserCultureOverride = true;
            this.c1TextBox_Marze.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_Marze.WordWrap = true;
            // 
            // labelDPH
            // 
            resources.ApplyResources(this.labelDPH, "labelDPH");
            this.labelDPH.Name = "labelDPH";
            this.helpProvider.SetShowHelp(this.labelDPH, ((bool)(resources.GetObject("labelDPH.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelDPH, resources.GetString("labelDPH.ToolTipTitle"));
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.tableLayoutPanel1.SetColumnSpan(this.panel3, 5);
            this.panel3.Controls.Add(this.dropDownPanel1);
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            this.dropDownPanel1.Controls.Add(this.label3);
            this.dropDownPanel1.Controls.Add(this.lookPKV);
            this.dropDownPanel1.Controls.Add(this.label1);
            this.dropDownPanel1.Controls.Add(this.c1Drop2);
            this.dropDownPanel1.Controls.Add(this.ucAutoLookUpFirma);
            this.dropDownPanel1.ExpandedHeight = 97;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // lookPKV
            // 
            this.lookPKV.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.lookPKV.ExpressionFilter = null;
            this.lookPKV.FirstBoxWidth = 100;
            resources.ApplyResources(this.lookPKV, "lookPKV");
            this.lookPKV.Name = "lookPKV";
            this.lookPKV.ReadOnly = false;
            this.lookPKV.SecondTextBoxVisible = true;
            this.lookPKV.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.lookPKV, ((bool)(resources.GetObject("lookPKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lookPKV, resources.GetString("lookPKV.ToolTipTitle"));
            this.lookPKV.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.PlanKalkCeny;
            this.lookPKV.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.lookPKV_OnThreeDotButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // panel6
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel6, 2);
            this.panel6.Controls.Add(this.label5);
            this.panel6.Controls.Add(this.c1DateEditPredani);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // tpSR
            // 
            this.tpSR.BackColor = System.Drawing.SystemColors.Control;
            this.tpSR.Controls.Add(this.ucSouhrnRozp1);
            this.tpSR.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.tpSR, "tpSR");
            this.tpSR.Name = "tpSR";
            this.helpProvider.SetShowHelp(this.tpSR, ((bool)(resources.GetObject("tpSR.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpSR, resources.GetString("tpSR.ToolTipTitle"));
            // 
            // ucSouhrnRozp1
            // 
            resources.ApplyResources(this.ucSouhrnRozp1, "ucSouhrnRozp1");
            this.ucSouhrnRozp1.Name = "ucSouhrnRozp1";
            this.toolTip.SetToolTipTitle(this.ucSouhrnRozp1, resources.GetString("ucSouhrnRozp1.ToolTipTitle"));
            // 
            // tpKV
            // 
            this.tpKV.BackColor = System.Drawing.SystemColors.Control;
            this.tpKV.Controls.Add(this.ucKalkVzorec1);
            this.tpKV.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.tpKV, "tpKV");
            this.tpKV.Name = "tpKV";
            this.helpProvider.SetShowHelp(this.tpKV, ((bool)(resources.GetObject("tpKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpKV, resources.GetString("tpKV.ToolTipTitle"));
            // 
            // ucKalkVzorec1
            // 
            resources.ApplyResources(this.ucKalkVzorec1, "ucKalkVzorec1");
            this.ucKalkVzorec1.Name = "ucKalkVzorec1";
            this.toolTip.SetToolTipTitle(this.ucKalkVzorec1, resources.GetString("ucKalkVzorec1.ToolTipTitle"));
            // 
            // tpParam
            // 
            this.tpParam.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tpParam, "tpParam");
            this.tpParam.Name = "tpParam";
            this.helpProvider.SetShowHelp(this.tpParam, ((bool)(resources.GetObject("tpParam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpParam, resources.GetString("tpParam.ToolTipTitle"));
            this.tpParam.Enter += new System.EventHandler(this.tpParam_Enter);
            // 
            // tpZatrideni
            // 
            this.tpZatrideni.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tpZatrideni, "tpZatrideni");
            this.tpZatrideni.Name = "tpZatrideni";
            this.helpProvider.SetShowHelp(this.tpZatrideni, ((bool)(resources.GetObject("tpZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpZatrideni, resources.GetString("tpZatrideni.ToolTipTitle"));
            // 
            // tpSubdodavky
            // 
            this.tpSubdodavky.BackColor = System.Drawing.SystemColors.Control;
            this.tpSubdodavky.Controls.Add(this.ucDodavatele1);
            resources.ApplyResources(this.tpSubdodavky, "tpSubdodavky");
            this.tpSubdodavky.Name = "tpSubdodavky";
            this.helpProvider.SetShowHelp(this.tpSubdodavky, ((bool)(resources.GetObject("tpSubdodavky.ShowHelp"))));
            this.toolTip.SetToolTip(this.tpSubdodavky, resources.GetString("tpSubdodavky.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tpSubdodavky, resources.GetString("tpSubdodavky.ToolTipTitle"));
            // 
            // ucDodavatele1
            // 
            resources.ApplyResources(this.ucDodavatele1, "ucDodavatele1");
            this.ucDodavatele1.Name = "ucDodavatele1";
            this.helpProvider.SetShowHelp(this.ucDodavatele1, ((bool)(resources.GetObject("ucDodavatele1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucDodavatele1, resources.GetString("ucDodavatele1.ToolTipTitle"));
            // 
            // tabPageDodatky
            // 
            this.tabPageDodatky.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPageDodatky, "tabPageDodatky");
            this.tabPageDodatky.Name = "tabPageDodatky";
            this.helpProvider.SetShowHelp(this.tabPageDodatky, ((bool)(resources.GetObject("tabPageDodatky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageDodatky, resources.GetString("tabPageDodatky.ToolTipTitle"));
            this.tabPageDodatky.Enter += new System.EventHandler(this.tabPageDodatky_Enter);
            // 
            // tpTELDAREL
            // 
            this.tpTELDAREL.BackColor = System.Drawing.SystemColors.Control;
            this.tpTELDAREL.Controls.Add(this.tbKodSPP);
            resources.ApplyResources(this.tpTELDAREL, "tpTELDAREL");
            this.tpTELDAREL.Name = "tpTELDAREL";
            this.helpProvider.SetShowHelp(this.tpTELDAREL, ((bool)(resources.GetObject("tpTELDAREL.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpTELDAREL, resources.GetString("tpTELDAREL.ToolTipTitle"));
            this.tpTELDAREL.Enter += new System.EventHandler(this.tpTELDAREL_Enter);
            // 
            // tbKodSPP
            // 
            this.tbKodSPP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbKodSPP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbKodSPP.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbKodSPP.EmptyORFull = true;
            resources.ApplyResources(this.tbKodSPP, "tbKodSPP");
            this.tbKodSPP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbKodSPP.MaxLength = 32767;
            this.tbKodSPP.Multiline = false;
            this.tbKodSPP.Name = "tbKodSPP";
            this.tbKodSPP.PasswordChar = '\0';
            this.tbKodSPP.PovinnePole = false;
            this.tbKodSPP.ReadOnly = false;
            this.tbKodSPP.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbKodSPP, ((bool)(resources.GetObject("tbKodSPP.ShowHelp"))));
            this.tbKodSPP.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbKodSPP.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbKodSPP, resources.GetString("tbKodSPP.ToolTipTitle"));
            this.tbKodSPP.TextChanged += new System.EventHandler(this.tbKodSPP_TextChanged);
            // 
            // ucObjektUdaje
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tcUdajeObjektu);
            this.DoubleBuffered = true;
            this.Name = "ucObjektUdaje";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEditZahajeni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEditPredani)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Drop2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEditDokonceni)).EndInit();
            this.tcUdajeObjektu.ResumeLayout(false);
            this.tpZakladni.ResumeLayout(false);
            this.tpZakladni.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.dDPopis.ResumeLayout(false);
            this.dDPopis.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelNazev.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.dDPKontakty.ResumeLayout(false);
            this.panelKontakty.ResumeLayout(false);
            this.panelZnacka.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panelEvidCislo.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelFlag.ResumeLayout(false);
            this.dDPZatrideni.ResumeLayout(false);
            this.panelZatrideni.ResumeLayout(false);
            this.dropDownFinRekZak.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxOdpadyBezDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxCenaSOdpadyBezDPH)).EndInit();
            this.dropDownSoD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1txtSOD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTbCena_zbv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_CenaSDPH)).EndInit();
            this.dropDownCerpano.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyva_Prov)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Prov)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyva_Fakt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Fakturovano)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_OC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_NC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Subd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_DPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_VlastVyk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Marze)).EndInit();
            this.panel3.ResumeLayout(false);
            this.dropDownPanel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.tpSR.ResumeLayout(false);
            this.tpKV.ResumeLayout(false);
            this.tpSubdodavky.ResumeLayout(false);
            this.tpTELDAREL.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
