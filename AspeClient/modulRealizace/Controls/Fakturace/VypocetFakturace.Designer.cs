using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.C1Ex;
using System;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Expander;
using System.Windows.Forms;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
	partial class VypocetFakturace
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VypocetFakturace));
            hideGroupBox = new GroupBox();
            c1TextBox27 = new C1ExTextBox();
            c1TextBox12 = new C1ExTextBox();
            c1TextBox6 = new C1ExTextBox();
            c1TextBox8 = new C1ExTextBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            dropDownPanel1 = new AspeExpander();
            panel1 = new Panel();
            chbNeprepocitavat = new CheckBox();
            chBNEzaokrouhlovatDPH = new AspeCheckBox();
            zaklad3 = new C1ExTextBox();
            zaklad2 = new C1ExTextBox();
            label8 = new Label();
            chBVypocetSlevyBezValor = new AspeCheckBox();
            panelTELDAREL = new Panel();
            lIP = new Label();
            c1TBIP = new C1ExTextBox();
            c1TBNaklad = new C1ExTextBox();
            c1TBBPSklad = new C1ExTextBox();
            lBPNaklad = new Label();
            lBPSklad = new Label();
            chBMixovani = new CheckBox();
            pbError = new PictureBox();
            zakladDane2 = new C1ExTextBox();
            zakladDane3 = new C1ExTextBox();
            button3 = new Button();
            label12 = new Label();
            label11 = new Label();
            label9 = new Label();
            labelmezisoucet = new Label();
            label7 = new Label();
            cBSazba3 = new ComboBox();
            label40 = new Label();
            label6 = new Label();
            c1procSplatka = new C1ExTextBox();
            c1castkaSplatka = new C1ExTextBox();
            cBSazba2 = new ComboBox();
            label5 = new Label();
            label16 = new Label();
            c1cerpano = new C1ExTextBox();
            label36 = new Label();
            c1TBValorizace = new C1ExTextBox();
            c1soucetDPH = new C1ExTextBox();
            c1ZakladpoValorZaklad3 = new C1ExTextBox();
            c1ZakladpoValorZaklad2 = new C1ExTextBox();
            c1procentoValorizace = new C1ExTextBox();
            c1TBZAkladPoValorizaci = new C1ExTextBox();
            label2 = new Label();
            label38 = new Label();
            label20 = new Label();
            c1DPH3 = new C1ExTextBox();
            c1DPH2 = new C1ExTextBox();
            c1Zaklad = new C1ExTextBox();
            label42 = new Label();
            label44 = new Label();
            cb_typ_sazby_zaloha = new ComboBox();
            tb_dph_zaloha = new C1ExTextBox();
            label3 = new Label();
            c1CerpanoPoSleveSDPH = new C1ExTextBox();
            label1 = new Label();
            c1mezisoucet = new C1ExTextBox();
            label31 = new Label();
            c1ZadrzneProcento = new C1ExTextBox();
            label35 = new Label();
            c1Zadrzne = new C1ExTextBox();
            c1procentoSleva = new C1ExTextBox();
            label32 = new Label();
            label33 = new Label();
            c1Sleva = new C1ExTextBox();
            label37 = new Label();
            label23 = new Label();
            c1Pozastavka = new C1ExTextBox();
            c1PozastavkaProcento = new C1ExTextBox();
            c1celek = new C1ExTextBox();
            label39 = new Label();
            DDPZodpovOsoby = new AspeExpander();
            c1TextBox33 = new C1ExTextBox();
            label30 = new Label();
            c1TextBox26 = new C1ExTextBox();
            label17 = new Label();
            label29 = new Label();
            c1TextBox35 = new C1ExTextBox();
            label18 = new Label();
            label19 = new Label();
            c1TextBox34 = new C1ExTextBox();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            hideGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1TextBox27).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox8).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            dropDownPanel1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)zaklad3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)zaklad2).BeginInit();
            panelTELDAREL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1TBIP).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TBNaklad).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TBBPSklad).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbError).BeginInit();
            ((System.ComponentModel.ISupportInitialize)zakladDane2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)zakladDane3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1procSplatka).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1castkaSplatka).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1cerpano).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TBValorizace).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1soucetDPH).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1ZakladpoValorZaklad3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1ZakladpoValorZaklad2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1procentoValorizace).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TBZAkladPoValorizaci).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1DPH3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1DPH2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1Zaklad).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tb_dph_zaloha).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1CerpanoPoSleveSDPH).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1mezisoucet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1ZadrzneProcento).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1Zadrzne).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1procentoSleva).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1Sleva).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1Pozastavka).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1PozastavkaProcento).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1celek).BeginInit();
            DDPZodpovOsoby.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1TextBox33).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox26).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox35).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox34).BeginInit();
            SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(errorProvider, "errorProvider");
            // 
            // hideGroupBox
            // 
            hideGroupBox.Controls.Add(c1TextBox27);
            hideGroupBox.Controls.Add(c1TextBox12);
            hideGroupBox.Controls.Add(c1TextBox6);
            hideGroupBox.Controls.Add(c1TextBox8);
            resources.ApplyResources(hideGroupBox, "hideGroupBox");
            hideGroupBox.Name = "hideGroupBox";
            helpProvider.SetShowHelp(hideGroupBox, ((bool)(resources.GetObject("hideGroupBox.ShowHelp"))));
            hideGroupBox.TabStop = false;
            toolTip.SetToolTipTitle(hideGroupBox, resources.GetString("hideGroupBox.ToolTipTitle"));
            // 
            // c1TextBox27
            // 
            c1TextBox27.AcceptsTab = false;
            c1TextBox27.AllowDbNull = true;
            c1TextBox27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox27.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox27.CaseSensitive = false;
            c1TextBox27.CopyWithLiterals = true;
            c1TextBox27.Culture = 0;
            c1TextBox27.CurrentTimeZone = true;
            c1TextBox27.CustomFormat = "";
            c1TextBox27.DataSource = null;
            c1TextBox27.DataType = typeof(decimal);
            c1TextBox27.DateTimeInput = true;
            c1TextBox27.EditMask = null;
            c1TextBox27.EmptyAsNull = true;
            resources.ApplyResources(c1TextBox27, "c1TextBox27");
            c1TextBox27.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TextBox27.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TextBox27.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TextBox27.MaxLength = 32767;
            c1TextBox27.Multiline = false;
            c1TextBox27.Name = "c1TextBox27";
            c1TextBox27.NullText = "0";
            c1TextBox27.PasswordChar = '\0';
            c1TextBox27.PovinnePole = false;
            c1TextBox27.ReadOnly = true;
            c1TextBox27.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TextBox27, ((bool)(resources.GetObject("c1TextBox27.ShowHelp"))));
            c1TextBox27.TabStop = false;
            c1TextBox27.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TextBox27, resources.GetString("c1TextBox27.ToolTipTitle"));
            c1TextBox27.TrimEnd = true;
            c1TextBox27.TrimStart = false;
            c1TextBox27.UserCultureOverride = false;
            c1TextBox27.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TextBox27.WordWrap = true;
            // 
            // c1TextBox12
            // 
            c1TextBox12.AcceptsTab = false;
            c1TextBox12.AllowDbNull = true;
            c1TextBox12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox12.CaseSensitive = false;
            c1TextBox12.CopyWithLiterals = true;
            c1TextBox12.Culture = 0;
            c1TextBox12.CurrentTimeZone = true;
            c1TextBox12.CustomFormat = "";
            c1TextBox12.DataSource = null;
            c1TextBox12.DataType = typeof(decimal);
            c1TextBox12.DateTimeInput = true;
            c1TextBox12.EditMask = null;
            c1TextBox12.EmptyAsNull = true;
            resources.ApplyResources(c1TextBox12, "c1TextBox12");
            c1TextBox12.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TextBox12.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TextBox12.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TextBox12.MaxLength = 32767;
            c1TextBox12.Multiline = false;
            c1TextBox12.Name = "c1TextBox12";
            c1TextBox12.NullText = "0";
            c1TextBox12.PasswordChar = '\0';
            c1TextBox12.PovinnePole = false;
            c1TextBox12.ReadOnly = false;
            c1TextBox12.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TextBox12, ((bool)(resources.GetObject("c1TextBox12.ShowHelp"))));
            c1TextBox12.TabStop = false;
            c1TextBox12.Tag = "1";
            c1TextBox12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TextBox12, resources.GetString("c1TextBox12.ToolTipTitle"));
            c1TextBox12.TrimEnd = true;
            c1TextBox12.TrimStart = false;
            c1TextBox12.UserCultureOverride = true;
            c1TextBox12.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TextBox12.WordWrap = true;
            c1TextBox12.ValueChanged += new System.EventHandler(c1TextBox11_ValueChanged);
            c1TextBox12.TextChanged += new System.EventHandler(c1TextBox12_TextChanged);
            c1TextBox12.Leave += new System.EventHandler(c1TextBox12_Leave);
            // 
            // c1TextBox6
            // 
            c1TextBox6.AcceptsTab = false;
            c1TextBox6.AllowDbNull = true;
            c1TextBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox6.CaseSensitive = false;
            c1TextBox6.CopyWithLiterals = true;
            c1TextBox6.Culture = 0;
            c1TextBox6.CurrentTimeZone = true;
            c1TextBox6.CustomFormat = "";
            c1TextBox6.DataSource = null;
            c1TextBox6.DataType = typeof(decimal);
            c1TextBox6.DateTimeInput = true;
            c1TextBox6.EditMask = null;
            c1TextBox6.EmptyAsNull = true;
            resources.ApplyResources(c1TextBox6, "c1TextBox6");
            c1TextBox6.ForeColor = System.Drawing.Color.DarkRed;
            c1TextBox6.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TextBox6.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TextBox6.MaxLength = 32767;
            c1TextBox6.Multiline = false;
            c1TextBox6.Name = "c1TextBox6";
            c1TextBox6.NullText = "0";
            c1TextBox6.PasswordChar = '\0';
            c1TextBox6.PovinnePole = false;
            c1TextBox6.ReadOnly = true;
            c1TextBox6.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TextBox6, ((bool)(resources.GetObject("c1TextBox6.ShowHelp"))));
            c1TextBox6.TabStop = false;
            c1TextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TextBox6, resources.GetString("c1TextBox6.ToolTipTitle"));
            c1TextBox6.TrimEnd = true;
            c1TextBox6.TrimStart = false;
            c1TextBox6.UserCultureOverride = false;
            c1TextBox6.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TextBox6.WordWrap = true;
            // 
            // c1TextBox8
            // 
            c1TextBox8.AcceptsTab = false;
            c1TextBox8.AllowDbNull = true;
            c1TextBox8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox8.CaseSensitive = false;
            c1TextBox8.CopyWithLiterals = true;
            c1TextBox8.Culture = 0;
            c1TextBox8.CurrentTimeZone = true;
            c1TextBox8.CustomFormat = "";
            c1TextBox8.DataSource = null;
            c1TextBox8.DataType = typeof(decimal);
            c1TextBox8.DateTimeInput = true;
            c1TextBox8.EditMask = null;
            c1TextBox8.EmptyAsNull = true;
            resources.ApplyResources(c1TextBox8, "c1TextBox8");
            c1TextBox8.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TextBox8.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TextBox8.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TextBox8.MaxLength = 32767;
            c1TextBox8.Multiline = false;
            c1TextBox8.Name = "c1TextBox8";
            c1TextBox8.NullText = "0";
            c1TextBox8.PasswordChar = '\0';
            c1TextBox8.PovinnePole = false;
            c1TextBox8.ReadOnly = true;
            c1TextBox8.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TextBox8, ((bool)(resources.GetObject("c1TextBox8.ShowHelp"))));
            c1TextBox8.TabStop = false;
            c1TextBox8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TextBox8, resources.GetString("c1TextBox8.ToolTipTitle"));
            c1TextBox8.TrimEnd = true;
            c1TextBox8.TrimStart = false;
            c1TextBox8.UserCultureOverride = false;
            c1TextBox8.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TextBox8.WordWrap = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(dropDownPanel1, 0, 0);
            tableLayoutPanel1.Controls.Add(DDPZodpovOsoby, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            helpProvider.SetShowHelp(tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            toolTip.SetToolTipTitle(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // dropDownPanel1
            // 
            dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            tableLayoutPanel1.SetColumnSpan(dropDownPanel1, 2);
            dropDownPanel1.Controls.Add(panel1);
            resources.ApplyResources(dropDownPanel1, "dropDownPanel1");
            dropDownPanel1.EnableExpand = false;
            dropDownPanel1.ExpandedHeight = 402;
            dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            dropDownPanel1.Name = "dropDownPanel1";
            helpProvider.SetShowHelp(dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
            toolTip.SetToolTipTitle(dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(chbNeprepocitavat);
            panel1.Controls.Add(chBNEzaokrouhlovatDPH);
            panel1.Controls.Add(zaklad3);
            panel1.Controls.Add(zaklad2);
            panel1.Controls.Add(label8);
            panel1.Controls.Add(chBVypocetSlevyBezValor);
            panel1.Controls.Add(panelTELDAREL);
            panel1.Controls.Add(zakladDane2);
            panel1.Controls.Add(zakladDane3);
            panel1.Controls.Add(button3);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(label11);
            panel1.Controls.Add(label9);
            panel1.Controls.Add(labelmezisoucet);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(cBSazba3);
            panel1.Controls.Add(label40);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(c1procSplatka);
            panel1.Controls.Add(c1castkaSplatka);
            panel1.Controls.Add(cBSazba2);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(label16);
            panel1.Controls.Add(c1cerpano);
            panel1.Controls.Add(label36);
            panel1.Controls.Add(c1TBValorizace);
            panel1.Controls.Add(c1soucetDPH);
            panel1.Controls.Add(c1ZakladpoValorZaklad3);
            panel1.Controls.Add(c1ZakladpoValorZaklad2);
            panel1.Controls.Add(c1procentoValorizace);
            panel1.Controls.Add(c1TBZAkladPoValorizaci);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label38);
            panel1.Controls.Add(label20);
            panel1.Controls.Add(c1DPH3);
            panel1.Controls.Add(c1DPH2);
            panel1.Controls.Add(c1Zaklad);
            panel1.Controls.Add(label42);
            panel1.Controls.Add(label44);
            panel1.Controls.Add(cb_typ_sazby_zaloha);
            panel1.Controls.Add(tb_dph_zaloha);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(c1CerpanoPoSleveSDPH);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(c1mezisoucet);
            panel1.Controls.Add(label31);
            panel1.Controls.Add(c1ZadrzneProcento);
            panel1.Controls.Add(label35);
            panel1.Controls.Add(c1Zadrzne);
            panel1.Controls.Add(c1procentoSleva);
            panel1.Controls.Add(label32);
            panel1.Controls.Add(label33);
            panel1.Controls.Add(c1Sleva);
            panel1.Controls.Add(label37);
            panel1.Controls.Add(label23);
            panel1.Controls.Add(c1Pozastavka);
            panel1.Controls.Add(c1PozastavkaProcento);
            panel1.Controls.Add(c1celek);
            panel1.Controls.Add(label39);
            panel1.Name = "panel1";
            helpProvider.SetShowHelp(panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            toolTip.SetToolTipTitle(panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // chbNeprepocitavat
            // 
            resources.ApplyResources(chbNeprepocitavat, "chbNeprepocitavat");
            chbNeprepocitavat.Name = "chbNeprepocitavat";
            toolTip.SetToolTipTitle(chbNeprepocitavat, resources.GetString("chbNeprepocitavat.ToolTipTitle"));
            chbNeprepocitavat.UseVisualStyleBackColor = true;
            chbNeprepocitavat.CheckedChanged += new System.EventHandler(chbNeprepocitavat_CheckedChanged);
            // 
            // chBNEzaokrouhlovatDPH
            // 
            resources.ApplyResources(chBNEzaokrouhlovatDPH, "chBNEzaokrouhlovatDPH");
            chBNEzaokrouhlovatDPH.Name = "chBNEzaokrouhlovatDPH";
            helpProvider.SetShowHelp(chBNEzaokrouhlovatDPH, ((bool)(resources.GetObject("chBNEzaokrouhlovatDPH.ShowHelp"))));
            toolTip.SetToolTipTitle(chBNEzaokrouhlovatDPH, resources.GetString("chBNEzaokrouhlovatDPH.ToolTipTitle"));
            chBNEzaokrouhlovatDPH.CheckedChanged += new EventHandler(_chBNEzaokrouhlovatDPH_CheckedChanged);
            // 
            // zaklad3
            // 
            zaklad3.AcceptsTab = false;
            zaklad3.AllowDbNull = true;
            zaklad3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            zaklad3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            zaklad3.CaseSensitive = false;
            zaklad3.CopyWithLiterals = true;
            zaklad3.Culture = 0;
            zaklad3.CurrentTimeZone = true;
            zaklad3.CustomFormat = "";
            zaklad3.DataSource = null;
            zaklad3.DataType = typeof(decimal);
            zaklad3.DateTimeInput = true;
            zaklad3.EditMask = null;
            zaklad3.EmptyAsNull = true;
            resources.ApplyResources(zaklad3, "zaklad3");
            zaklad3.ForeColor = System.Drawing.SystemColors.WindowText;
            zaklad3.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            zaklad3.GMTOffset = System.TimeSpan.Parse("00:00:00");
            zaklad3.MaxLength = 32767;
            zaklad3.Multiline = false;
            zaklad3.Name = "zaklad3";
            zaklad3.NullText = "0";
            zaklad3.PasswordChar = '\0';
            zaklad3.PovinnePole = false;
            zaklad3.ReadOnly = true;
            zaklad3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(zaklad3, ((bool)(resources.GetObject("zaklad3.ShowHelp"))));
            zaklad3.TabStop = false;
            zaklad3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(zaklad3, resources.GetString("zaklad3.ToolTipTitle"));
            zaklad3.TrimEnd = true;
            zaklad3.TrimStart = false;
            zaklad3.UserCultureOverride = false;
            zaklad3.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            zaklad3.WordWrap = true;
            zaklad3.ValueChanged += new System.EventHandler(c1celek_ValueChanged);
            // 
            // zaklad2
            // 
            zaklad2.AcceptsTab = false;
            zaklad2.AllowDbNull = true;
            zaklad2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            zaklad2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            zaklad2.CaseSensitive = false;
            zaklad2.CopyWithLiterals = true;
            zaklad2.Culture = 0;
            zaklad2.CurrentTimeZone = true;
            zaklad2.CustomFormat = "";
            zaklad2.DataSource = null;
            zaklad2.DataType = typeof(decimal);
            zaklad2.DateTimeInput = true;
            zaklad2.EditMask = null;
            zaklad2.EmptyAsNull = true;
            resources.ApplyResources(zaklad2, "zaklad2");
            zaklad2.ForeColor = System.Drawing.SystemColors.WindowText;
            zaklad2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            zaklad2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            zaklad2.MaxLength = 32767;
            zaklad2.Multiline = false;
            zaklad2.Name = "zaklad2";
            zaklad2.NullText = "0";
            zaklad2.PasswordChar = '\0';
            zaklad2.PovinnePole = false;
            zaklad2.ReadOnly = true;
            zaklad2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(zaklad2, ((bool)(resources.GetObject("zaklad2.ShowHelp"))));
            zaklad2.TabStop = false;
            zaklad2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(zaklad2, resources.GetString("zaklad2.ToolTipTitle"));
            zaklad2.TrimEnd = true;
            zaklad2.TrimStart = false;
            zaklad2.UserCultureOverride = false;
            zaklad2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            zaklad2.WordWrap = true;
            zaklad2.ValueChanged += new System.EventHandler(c1celek_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            helpProvider.SetShowHelp(label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            toolTip.SetToolTipTitle(label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // chBVypocetSlevyBezValor
            // 
            resources.ApplyResources(chBVypocetSlevyBezValor, "chBVypocetSlevyBezValor");
            chBVypocetSlevyBezValor.Name = "chBVypocetSlevyBezValor";
            helpProvider.SetShowHelp(chBVypocetSlevyBezValor, ((bool)(resources.GetObject("chBVypocetSlevyBezValor.ShowHelp"))));
            toolTip.SetToolTipTitle(chBVypocetSlevyBezValor, resources.GetString("chBVypocetSlevyBezValor.ToolTipTitle"));
            chBVypocetSlevyBezValor.UseVisualStyleBackColor = true;
            // 
            // panelTELDAREL
            // 
            panelTELDAREL.Controls.Add(lIP);
            panelTELDAREL.Controls.Add(c1TBIP);
            panelTELDAREL.Controls.Add(c1TBNaklad);
            panelTELDAREL.Controls.Add(c1TBBPSklad);
            panelTELDAREL.Controls.Add(lBPNaklad);
            panelTELDAREL.Controls.Add(lBPSklad);
            panelTELDAREL.Controls.Add(chBMixovani);
            panelTELDAREL.Controls.Add(pbError);
            resources.ApplyResources(panelTELDAREL, "panelTELDAREL");
            panelTELDAREL.Name = "panelTELDAREL";
            helpProvider.SetShowHelp(panelTELDAREL, ((bool)(resources.GetObject("panelTELDAREL.ShowHelp"))));
            toolTip.SetToolTipTitle(panelTELDAREL, resources.GetString("panelTELDAREL.ToolTipTitle"));
            // 
            // lIP
            // 
            resources.ApplyResources(lIP, "lIP");
            lIP.Name = "lIP";
            helpProvider.SetShowHelp(lIP, ((bool)(resources.GetObject("lIP.ShowHelp"))));
            toolTip.SetToolTipTitle(lIP, resources.GetString("lIP.ToolTipTitle"));
            // 
            // c1TBIP
            // 
            c1TBIP.AcceptsTab = false;
            c1TBIP.AllowDbNull = true;
            resources.ApplyResources(c1TBIP, "c1TBIP");
            c1TBIP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TBIP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TBIP.CaseSensitive = false;
            c1TBIP.CopyWithLiterals = true;
            c1TBIP.Culture = 0;
            c1TBIP.CurrentTimeZone = true;
            c1TBIP.CustomFormat = "";
            c1TBIP.DataSource = null;
            c1TBIP.DataType = typeof(decimal);
            c1TBIP.DateTimeInput = true;
            c1TBIP.EditMask = null;
            c1TBIP.EmptyAsNull = true;
            c1TBIP.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TBIP.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TBIP.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TBIP.MaxLength = 32767;
            c1TBIP.Multiline = false;
            c1TBIP.Name = "c1TBIP";
            c1TBIP.NullText = "0";
            c1TBIP.PasswordChar = '\0';
            c1TBIP.PovinnePole = false;
            c1TBIP.ReadOnly = false;
            c1TBIP.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TBIP, ((bool)(resources.GetObject("c1TBIP.ShowHelp"))));
            c1TBIP.Tag = "2";
            c1TBIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TBIP, resources.GetString("c1TBIP.ToolTipTitle"));
            c1TBIP.TrimEnd = true;
            c1TBIP.TrimStart = false;
            c1TBIP.UserCultureOverride = false;
            c1TBIP.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TBIP.WordWrap = true;
            // 
            // c1TBNaklad
            // 
            c1TBNaklad.AcceptsTab = false;
            c1TBNaklad.AllowDbNull = true;
            resources.ApplyResources(c1TBNaklad, "c1TBNaklad");
            c1TBNaklad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TBNaklad.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TBNaklad.CaseSensitive = false;
            c1TBNaklad.CopyWithLiterals = true;
            c1TBNaklad.Culture = 0;
            c1TBNaklad.CurrentTimeZone = true;
            c1TBNaklad.CustomFormat = "";
            c1TBNaklad.DataSource = null;
            c1TBNaklad.DataType = typeof(decimal);
            c1TBNaklad.DateTimeInput = true;
            c1TBNaklad.EditMask = null;
            c1TBNaklad.EmptyAsNull = true;
            c1TBNaklad.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TBNaklad.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TBNaklad.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TBNaklad.MaxLength = 32767;
            c1TBNaklad.Multiline = false;
            c1TBNaklad.Name = "c1TBNaklad";
            c1TBNaklad.NullText = "0";
            c1TBNaklad.PasswordChar = '\0';
            c1TBNaklad.PovinnePole = false;
            c1TBNaklad.ReadOnly = false;
            c1TBNaklad.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TBNaklad, ((bool)(resources.GetObject("c1TBNaklad.ShowHelp"))));
            c1TBNaklad.Tag = "2";
            c1TBNaklad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TBNaklad, resources.GetString("c1TBNaklad.ToolTipTitle"));
            c1TBNaklad.TrimEnd = true;
            c1TBNaklad.TrimStart = false;
            c1TBNaklad.UserCultureOverride = false;
            c1TBNaklad.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TBNaklad.WordWrap = true;
            c1TBNaklad.Leave += new System.EventHandler(c1TBNaklad_Leave);
            // 
            // c1TBBPSklad
            // 
            c1TBBPSklad.AcceptsTab = false;
            c1TBBPSklad.AllowDbNull = true;
            resources.ApplyResources(c1TBBPSklad, "c1TBBPSklad");
            c1TBBPSklad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TBBPSklad.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TBBPSklad.CaseSensitive = false;
            c1TBBPSklad.CopyWithLiterals = true;
            c1TBBPSklad.Culture = 0;
            c1TBBPSklad.CurrentTimeZone = true;
            c1TBBPSklad.CustomFormat = "";
            c1TBBPSklad.DataSource = null;
            c1TBBPSklad.DataType = typeof(decimal);
            c1TBBPSklad.DateTimeInput = true;
            c1TBBPSklad.EditMask = null;
            c1TBBPSklad.EmptyAsNull = true;
            c1TBBPSklad.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TBBPSklad.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TBBPSklad.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TBBPSklad.MaxLength = 32767;
            c1TBBPSklad.Multiline = false;
            c1TBBPSklad.Name = "c1TBBPSklad";
            c1TBBPSklad.NullText = "0";
            c1TBBPSklad.PasswordChar = '\0';
            c1TBBPSklad.PovinnePole = false;
            c1TBBPSklad.ReadOnly = false;
            c1TBBPSklad.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TBBPSklad, ((bool)(resources.GetObject("c1TBBPSklad.ShowHelp"))));
            c1TBBPSklad.Tag = "2";
            c1TBBPSklad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TBBPSklad, resources.GetString("c1TBBPSklad.ToolTipTitle"));
            c1TBBPSklad.TrimEnd = true;
            c1TBBPSklad.TrimStart = false;
            c1TBBPSklad.UserCultureOverride = false;
            c1TBBPSklad.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TBBPSklad.WordWrap = true;
            c1TBBPSklad.Leave += new System.EventHandler(c1TBBPSklad_Leave);
            // 
            // lBPNaklad
            // 
            resources.ApplyResources(lBPNaklad, "lBPNaklad");
            lBPNaklad.Name = "lBPNaklad";
            helpProvider.SetShowHelp(lBPNaklad, ((bool)(resources.GetObject("lBPNaklad.ShowHelp"))));
            toolTip.SetToolTipTitle(lBPNaklad, resources.GetString("lBPNaklad.ToolTipTitle"));
            // 
            // lBPSklad
            // 
            resources.ApplyResources(lBPSklad, "lBPSklad");
            lBPSklad.Name = "lBPSklad";
            helpProvider.SetShowHelp(lBPSklad, ((bool)(resources.GetObject("lBPSklad.ShowHelp"))));
            toolTip.SetToolTipTitle(lBPSklad, resources.GetString("lBPSklad.ToolTipTitle"));
            // 
            // chBMixovani
            // 
            resources.ApplyResources(chBMixovani, "chBMixovani");
            chBMixovani.Name = "chBMixovani";
            helpProvider.SetShowHelp(chBMixovani, ((bool)(resources.GetObject("chBMixovani.ShowHelp"))));
            toolTip.SetToolTipTitle(chBMixovani, resources.GetString("chBMixovani.ToolTipTitle"));
            chBMixovani.UseVisualStyleBackColor = true;
            chBMixovani.CheckedChanged += new System.EventHandler(chBMixovani_CheckedChanged);
            // 
            // pbError
            // 
            resources.ApplyResources(pbError, "pbError");
            pbError.Name = "pbError";
            helpProvider.SetShowHelp(pbError, ((bool)(resources.GetObject("pbError.ShowHelp"))));
            pbError.TabStop = false;
            toolTip.SetToolTip(pbError, resources.GetString("pbError.ToolTip"));
            toolTip.SetToolTipTitle(pbError, resources.GetString("pbError.ToolTipTitle"));
            // 
            // zakladDane2
            // 
            zakladDane2.AcceptsTab = false;
            zakladDane2.AllowDbNull = true;
            zakladDane2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            zakladDane2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            zakladDane2.CaseSensitive = false;
            zakladDane2.CopyWithLiterals = true;
            zakladDane2.Culture = 0;
            zakladDane2.CurrentTimeZone = true;
            zakladDane2.CustomFormat = "";
            zakladDane2.DataSource = null;
            zakladDane2.DataType = typeof(decimal);
            zakladDane2.DateTimeInput = true;
            zakladDane2.EditMask = null;
            zakladDane2.EmptyAsNull = true;
            resources.ApplyResources(zakladDane2, "zakladDane2");
            zakladDane2.ForeColor = System.Drawing.SystemColors.WindowText;
            zakladDane2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            zakladDane2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            zakladDane2.MaxLength = 32767;
            zakladDane2.Multiline = false;
            zakladDane2.Name = "zakladDane2";
            zakladDane2.NullText = "0";
            zakladDane2.PasswordChar = '\0';
            zakladDane2.PovinnePole = false;
            zakladDane2.ReadOnly = false;
            zakladDane2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(zakladDane2, ((bool)(resources.GetObject("zakladDane2.ShowHelp"))));
            zakladDane2.Tag = "1";
            zakladDane2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(zakladDane2, resources.GetString("zakladDane2.ToolTipTitle"));
            zakladDane2.TrimEnd = true;
            zakladDane2.TrimStart = false;
            zakladDane2.UserCultureOverride = false;
            zakladDane2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            zakladDane2.WordWrap = true;
            zakladDane2.ValueChanged += new System.EventHandler(c1TextBox11_ValueChanged);
            zakladDane2.Enter += new System.EventHandler(zakladDane2_Enter);
            zakladDane2.Leave += new System.EventHandler(c1TextBox13_Leave);
            // 
            // zakladDane3
            // 
            zakladDane3.AcceptsTab = false;
            zakladDane3.AllowDbNull = true;
            zakladDane3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            zakladDane3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            zakladDane3.CaseSensitive = false;
            zakladDane3.CopyWithLiterals = true;
            zakladDane3.Culture = 0;
            zakladDane3.CurrentTimeZone = true;
            zakladDane3.CustomFormat = "";
            zakladDane3.DataSource = null;
            zakladDane3.DataType = typeof(decimal);
            zakladDane3.DateTimeInput = true;
            zakladDane3.EditMask = null;
            zakladDane3.EmptyAsNull = true;
            resources.ApplyResources(zakladDane3, "zakladDane3");
            zakladDane3.ForeColor = System.Drawing.SystemColors.WindowText;
            zakladDane3.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            zakladDane3.GMTOffset = System.TimeSpan.Parse("00:00:00");
            zakladDane3.MaxLength = 32767;
            zakladDane3.Multiline = false;
            zakladDane3.Name = "zakladDane3";
            zakladDane3.NullText = "0";
            zakladDane3.PasswordChar = '\0';
            zakladDane3.PovinnePole = false;
            zakladDane3.ReadOnly = false;
            zakladDane3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(zakladDane3, ((bool)(resources.GetObject("zakladDane3.ShowHelp"))));
            zakladDane3.Tag = "1";
            zakladDane3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(zakladDane3, resources.GetString("zakladDane3.ToolTipTitle"));
            zakladDane3.TrimEnd = true;
            zakladDane3.TrimStart = false;
            zakladDane3.UserCultureOverride = false;
            zakladDane3.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            zakladDane3.WordWrap = true;
            zakladDane3.ValueChanged += new System.EventHandler(c1TextBox11_ValueChanged);
            zakladDane3.Enter += new System.EventHandler(zakladDane3_Enter);
            zakladDane3.Leave += new System.EventHandler(c1TextBox11_Leave);
            // 
            // button3
            // 
            resources.ApplyResources(button3, "button3");
            button3.Name = "button3";
            helpProvider.SetShowHelp(button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            toolTip.SetToolTipTitle(button3, resources.GetString("button3.ToolTipTitle"));
            button3.Click += new System.EventHandler(button3_Click);
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            helpProvider.SetShowHelp(label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            toolTip.SetToolTipTitle(label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            helpProvider.SetShowHelp(label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            toolTip.SetToolTipTitle(label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            helpProvider.SetShowHelp(label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            toolTip.SetToolTipTitle(label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // labelmezisoucet
            // 
            resources.ApplyResources(labelmezisoucet, "labelmezisoucet");
            labelmezisoucet.Name = "labelmezisoucet";
            helpProvider.SetShowHelp(labelmezisoucet, ((bool)(resources.GetObject("labelmezisoucet.ShowHelp"))));
            toolTip.SetToolTipTitle(labelmezisoucet, resources.GetString("labelmezisoucet.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            helpProvider.SetShowHelp(label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            toolTip.SetToolTipTitle(label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // cBSazba3
            // 
            cBSazba3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cBSazba3, "cBSazba3");
            cBSazba3.Items.AddRange(new object[] {
            resources.GetString("cBSazba3.Items")});
            cBSazba3.Name = "cBSazba3";
            helpProvider.SetShowHelp(cBSazba3, ((bool)(resources.GetObject("cBSazba3.ShowHelp"))));
            toolTip.SetToolTipTitle(cBSazba3, resources.GetString("cBSazba3.ToolTipTitle"));
            cBSazba3.SelectedIndexChanged += new System.EventHandler(comboBox1_SelectedIndexChanged);
            // 
            // label40
            // 
            resources.ApplyResources(label40, "label40");
            label40.Name = "label40";
            helpProvider.SetShowHelp(label40, ((bool)(resources.GetObject("label40.ShowHelp"))));
            toolTip.SetToolTipTitle(label40, resources.GetString("label40.ToolTipTitle"));
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            helpProvider.SetShowHelp(label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            toolTip.SetToolTipTitle(label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // c1procSplatka
            // 
            c1procSplatka.AcceptsTab = false;
            c1procSplatka.AllowDbNull = true;
            c1procSplatka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1procSplatka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1procSplatka.CaseSensitive = false;
            c1procSplatka.CopyWithLiterals = true;
            c1procSplatka.Culture = 0;
            c1procSplatka.CurrentTimeZone = true;
            c1procSplatka.CustomFormat = "";
            c1procSplatka.DataSource = null;
            c1procSplatka.DataType = typeof(decimal);
            c1procSplatka.DateTimeInput = true;
            c1procSplatka.EditMask = null;
            c1procSplatka.EmptyAsNull = true;
            resources.ApplyResources(c1procSplatka, "c1procSplatka");
            c1procSplatka.ForeColor = System.Drawing.SystemColors.WindowText;
            c1procSplatka.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1procSplatka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1procSplatka.MaxLength = 32767;
            c1procSplatka.Multiline = false;
            c1procSplatka.Name = "c1procSplatka";
            c1procSplatka.NullText = "0";
            c1procSplatka.PasswordChar = '\0';
            c1procSplatka.PovinnePole = false;
            c1procSplatka.ReadOnly = false;
            c1procSplatka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1procSplatka, ((bool)(resources.GetObject("c1procSplatka.ShowHelp"))));
            c1procSplatka.Tag = "2";
            c1procSplatka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1procSplatka, resources.GetString("c1procSplatka.ToolTipTitle"));
            c1procSplatka.TrimEnd = true;
            c1procSplatka.TrimStart = false;
            c1procSplatka.UserCultureOverride = false;
            c1procSplatka.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1procSplatka.WordWrap = true;
            c1procSplatka.Leave += new System.EventHandler(c1TextBox25_Leave);
            // 
            // c1castkaSplatka
            // 
            c1castkaSplatka.AcceptsTab = false;
            c1castkaSplatka.AllowDbNull = true;
            c1castkaSplatka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1castkaSplatka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1castkaSplatka.CaseSensitive = false;
            c1castkaSplatka.CopyWithLiterals = true;
            c1castkaSplatka.Culture = 0;
            c1castkaSplatka.CurrentTimeZone = true;
            c1castkaSplatka.CustomFormat = "";
            c1castkaSplatka.DataSource = null;
            c1castkaSplatka.DataType = typeof(decimal);
            c1castkaSplatka.DateTimeInput = true;
            c1castkaSplatka.EditMask = null;
            c1castkaSplatka.EmptyAsNull = true;
            resources.ApplyResources(c1castkaSplatka, "c1castkaSplatka");
            c1castkaSplatka.ForeColor = System.Drawing.SystemColors.WindowText;
            c1castkaSplatka.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1castkaSplatka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1castkaSplatka.MaxLength = 32767;
            c1castkaSplatka.Multiline = false;
            c1castkaSplatka.Name = "c1castkaSplatka";
            c1castkaSplatka.NullText = "0";
            c1castkaSplatka.PasswordChar = '\0';
            c1castkaSplatka.PovinnePole = false;
            c1castkaSplatka.ReadOnly = false;
            c1castkaSplatka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1castkaSplatka, ((bool)(resources.GetObject("c1castkaSplatka.ShowHelp"))));
            c1castkaSplatka.Tag = "2";
            c1castkaSplatka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1castkaSplatka, resources.GetString("c1castkaSplatka.ToolTipTitle"));
            c1castkaSplatka.TrimEnd = true;
            c1castkaSplatka.TrimStart = false;
            c1castkaSplatka.UserCultureOverride = false;
            c1castkaSplatka.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1castkaSplatka.WordWrap = true;
            c1castkaSplatka.Leave += new System.EventHandler(c1TextBox28_Leave);
            // 
            // cBSazba2
            // 
            cBSazba2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cBSazba2, "cBSazba2");
            cBSazba2.Name = "cBSazba2";
            helpProvider.SetShowHelp(cBSazba2, ((bool)(resources.GetObject("cBSazba2.ShowHelp"))));
            toolTip.SetToolTipTitle(cBSazba2, resources.GetString("cBSazba2.ToolTipTitle"));
            cBSazba2.SelectedIndexChanged += new System.EventHandler(comboBox1_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            helpProvider.SetShowHelp(label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            toolTip.SetToolTipTitle(label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            helpProvider.SetShowHelp(label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            toolTip.SetToolTipTitle(label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // c1cerpano
            // 
            c1cerpano.AcceptsTab = false;
            c1cerpano.AllowDbNull = true;
            c1cerpano.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1cerpano.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1cerpano.CaseSensitive = false;
            c1cerpano.CopyWithLiterals = true;
            c1cerpano.Culture = 0;
            c1cerpano.CurrentTimeZone = true;
            c1cerpano.CustomFormat = "";
            c1cerpano.DataSource = null;
            c1cerpano.DataType = typeof(decimal);
            c1cerpano.DateTimeInput = true;
            c1cerpano.EditMask = null;
            c1cerpano.EmptyAsNull = true;
            resources.ApplyResources(c1cerpano, "c1cerpano");
            c1cerpano.ForeColor = System.Drawing.SystemColors.WindowText;
            c1cerpano.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1cerpano.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1cerpano.MaxLength = 32767;
            c1cerpano.Multiline = false;
            c1cerpano.Name = "c1cerpano";
            c1cerpano.NullText = "0";
            c1cerpano.PasswordChar = '\0';
            c1cerpano.PovinnePole = false;
            c1cerpano.ReadOnly = true;
            c1cerpano.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1cerpano, ((bool)(resources.GetObject("c1cerpano.ShowHelp"))));
            c1cerpano.TabStop = false;
            c1cerpano.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1cerpano, resources.GetString("c1cerpano.ToolTipTitle"));
            c1cerpano.TrimEnd = true;
            c1cerpano.TrimStart = false;
            c1cerpano.UserCultureOverride = true;
            c1cerpano.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1cerpano.WordWrap = true;
            // 
            // label36
            // 
            resources.ApplyResources(label36, "label36");
            label36.Name = "label36";
            helpProvider.SetShowHelp(label36, ((bool)(resources.GetObject("label36.ShowHelp"))));
            toolTip.SetToolTipTitle(label36, resources.GetString("label36.ToolTipTitle"));
            // 
            // c1TBValorizace
            // 
            c1TBValorizace.AcceptsTab = false;
            c1TBValorizace.AllowDbNull = true;
            c1TBValorizace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TBValorizace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TBValorizace.CaseSensitive = false;
            c1TBValorizace.CopyWithLiterals = true;
            c1TBValorizace.Culture = 0;
            c1TBValorizace.CurrentTimeZone = true;
            c1TBValorizace.CustomFormat = "";
            c1TBValorizace.DataSource = null;
            c1TBValorizace.DataType = typeof(decimal);
            c1TBValorizace.DateTimeInput = true;
            c1TBValorizace.EditMask = null;
            c1TBValorizace.EmptyAsNull = true;
            resources.ApplyResources(c1TBValorizace, "c1TBValorizace");
            c1TBValorizace.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TBValorizace.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TBValorizace.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TBValorizace.MaxLength = 32767;
            c1TBValorizace.Multiline = false;
            c1TBValorizace.Name = "c1TBValorizace";
            c1TBValorizace.NullText = "0";
            c1TBValorizace.PasswordChar = '\0';
            c1TBValorizace.PovinnePole = false;
            c1TBValorizace.ReadOnly = false;
            c1TBValorizace.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TBValorizace, ((bool)(resources.GetObject("c1TBValorizace.ShowHelp"))));
            c1TBValorizace.Tag = "1";
            c1TBValorizace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TBValorizace, resources.GetString("c1TBValorizace.ToolTipTitle"));
            c1TBValorizace.TrimEnd = true;
            c1TBValorizace.TrimStart = false;
            c1TBValorizace.UserCultureOverride = false;
            c1TBValorizace.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TBValorizace.WordWrap = true;
            c1TBValorizace.ValueChanged += new System.EventHandler(c1TextBox11_ValueChanged);
            c1TBValorizace.Leave += new System.EventHandler(c1TextBox_LeavePrepocetZakladu);
            // 
            // c1soucetDPH
            // 
            c1soucetDPH.AcceptsTab = false;
            c1soucetDPH.AllowDbNull = true;
            c1soucetDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1soucetDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1soucetDPH.CaseSensitive = false;
            c1soucetDPH.CopyWithLiterals = true;
            c1soucetDPH.Culture = 0;
            c1soucetDPH.CurrentTimeZone = true;
            c1soucetDPH.CustomFormat = "";
            c1soucetDPH.DataSource = null;
            c1soucetDPH.DataType = typeof(decimal);
            c1soucetDPH.DateTimeInput = true;
            c1soucetDPH.EditMask = null;
            c1soucetDPH.EmptyAsNull = true;
            resources.ApplyResources(c1soucetDPH, "c1soucetDPH");
            c1soucetDPH.ForeColor = System.Drawing.Color.Black;
            c1soucetDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1soucetDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1soucetDPH.MaxLength = 32767;
            c1soucetDPH.Multiline = false;
            c1soucetDPH.Name = "c1soucetDPH";
            c1soucetDPH.NullText = "0";
            c1soucetDPH.PasswordChar = '\0';
            c1soucetDPH.PovinnePole = false;
            c1soucetDPH.ReadOnly = false;
            c1soucetDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1soucetDPH, ((bool)(resources.GetObject("c1soucetDPH.ShowHelp"))));
            c1soucetDPH.TabStop = false;
            c1soucetDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1soucetDPH, resources.GetString("c1soucetDPH.ToolTipTitle"));
            c1soucetDPH.TrimEnd = true;
            c1soucetDPH.TrimStart = false;
            c1soucetDPH.UserCultureOverride = false;
            c1soucetDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1soucetDPH.WordWrap = true;
            c1soucetDPH.ValueChanged += new System.EventHandler(c1celek_ValueChanged);
            c1soucetDPH.Leave += new System.EventHandler(c1TextBox36_Leave);
            // 
            // c1ZakladpoValorZaklad3
            // 
            c1ZakladpoValorZaklad3.AcceptsTab = false;
            c1ZakladpoValorZaklad3.AllowDbNull = true;
            c1ZakladpoValorZaklad3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1ZakladpoValorZaklad3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1ZakladpoValorZaklad3.CaseSensitive = false;
            c1ZakladpoValorZaklad3.CopyWithLiterals = true;
            c1ZakladpoValorZaklad3.Culture = 0;
            c1ZakladpoValorZaklad3.CurrentTimeZone = true;
            c1ZakladpoValorZaklad3.CustomFormat = "";
            c1ZakladpoValorZaklad3.DataSource = null;
            c1ZakladpoValorZaklad3.DataType = typeof(decimal);
            c1ZakladpoValorZaklad3.DateTimeInput = true;
            c1ZakladpoValorZaklad3.EditMask = null;
            c1ZakladpoValorZaklad3.EmptyAsNull = true;
            resources.ApplyResources(c1ZakladpoValorZaklad3, "c1ZakladpoValorZaklad3");
            c1ZakladpoValorZaklad3.ForeColor = System.Drawing.SystemColors.WindowText;
            c1ZakladpoValorZaklad3.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1ZakladpoValorZaklad3.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1ZakladpoValorZaklad3.MaxLength = 32767;
            c1ZakladpoValorZaklad3.Multiline = false;
            c1ZakladpoValorZaklad3.Name = "c1ZakladpoValorZaklad3";
            c1ZakladpoValorZaklad3.NullText = "0";
            c1ZakladpoValorZaklad3.PasswordChar = '\0';
            c1ZakladpoValorZaklad3.PovinnePole = false;
            c1ZakladpoValorZaklad3.ReadOnly = true;
            c1ZakladpoValorZaklad3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1ZakladpoValorZaklad3, ((bool)(resources.GetObject("c1ZakladpoValorZaklad3.ShowHelp"))));
            c1ZakladpoValorZaklad3.TabStop = false;
            c1ZakladpoValorZaklad3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1ZakladpoValorZaklad3, resources.GetString("c1ZakladpoValorZaklad3.ToolTipTitle"));
            c1ZakladpoValorZaklad3.TrimEnd = true;
            c1ZakladpoValorZaklad3.TrimStart = false;
            c1ZakladpoValorZaklad3.UserCultureOverride = false;
            c1ZakladpoValorZaklad3.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1ZakladpoValorZaklad3.WordWrap = true;
            // 
            // c1ZakladpoValorZaklad2
            // 
            c1ZakladpoValorZaklad2.AcceptsTab = false;
            c1ZakladpoValorZaklad2.AllowDbNull = true;
            c1ZakladpoValorZaklad2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1ZakladpoValorZaklad2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1ZakladpoValorZaklad2.CaseSensitive = false;
            c1ZakladpoValorZaklad2.CopyWithLiterals = true;
            c1ZakladpoValorZaklad2.Culture = 0;
            c1ZakladpoValorZaklad2.CurrentTimeZone = true;
            c1ZakladpoValorZaklad2.CustomFormat = "";
            c1ZakladpoValorZaklad2.DataSource = null;
            c1ZakladpoValorZaklad2.DataType = typeof(decimal);
            c1ZakladpoValorZaklad2.DateTimeInput = true;
            c1ZakladpoValorZaklad2.EditMask = null;
            c1ZakladpoValorZaklad2.EmptyAsNull = true;
            resources.ApplyResources(c1ZakladpoValorZaklad2, "c1ZakladpoValorZaklad2");
            c1ZakladpoValorZaklad2.ForeColor = System.Drawing.SystemColors.WindowText;
            c1ZakladpoValorZaklad2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1ZakladpoValorZaklad2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1ZakladpoValorZaklad2.MaxLength = 32767;
            c1ZakladpoValorZaklad2.Multiline = false;
            c1ZakladpoValorZaklad2.Name = "c1ZakladpoValorZaklad2";
            c1ZakladpoValorZaklad2.NullText = "0";
            c1ZakladpoValorZaklad2.PasswordChar = '\0';
            c1ZakladpoValorZaklad2.PovinnePole = false;
            c1ZakladpoValorZaklad2.ReadOnly = true;
            c1ZakladpoValorZaklad2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1ZakladpoValorZaklad2, ((bool)(resources.GetObject("c1ZakladpoValorZaklad2.ShowHelp"))));
            c1ZakladpoValorZaklad2.TabStop = false;
            c1ZakladpoValorZaklad2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1ZakladpoValorZaklad2, resources.GetString("c1ZakladpoValorZaklad2.ToolTipTitle"));
            c1ZakladpoValorZaklad2.TrimEnd = true;
            c1ZakladpoValorZaklad2.TrimStart = false;
            c1ZakladpoValorZaklad2.UserCultureOverride = false;
            c1ZakladpoValorZaklad2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1ZakladpoValorZaklad2.WordWrap = true;
            // 
            // c1procentoValorizace
            // 
            c1procentoValorizace.AcceptsTab = false;
            c1procentoValorizace.AllowDbNull = true;
            c1procentoValorizace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1procentoValorizace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1procentoValorizace.CaseSensitive = false;
            c1procentoValorizace.CopyWithLiterals = true;
            c1procentoValorizace.Culture = 1029;
            c1procentoValorizace.CurrentTimeZone = true;
            c1procentoValorizace.CustomFormat = "############,0.000";
            c1procentoValorizace.DataSource = null;
            c1procentoValorizace.DataType = typeof(decimal);
            c1procentoValorizace.DateTimeInput = true;
            c1procentoValorizace.EditMask = null;
            c1procentoValorizace.EmptyAsNull = true;
            resources.ApplyResources(c1procentoValorizace, "c1procentoValorizace");
            c1procentoValorizace.ForeColor = System.Drawing.SystemColors.WindowText;
            c1procentoValorizace.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            c1procentoValorizace.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1procentoValorizace.MaxLength = 32767;
            c1procentoValorizace.Multiline = false;
            c1procentoValorizace.Name = "c1procentoValorizace";
            c1procentoValorizace.NullText = "0";
            c1procentoValorizace.PasswordChar = '\0';
            c1procentoValorizace.PovinnePole = false;
            c1procentoValorizace.ReadOnly = false;
            c1procentoValorizace.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1procentoValorizace, ((bool)(resources.GetObject("c1procentoValorizace.ShowHelp"))));
            c1procentoValorizace.Tag = "1";
            c1procentoValorizace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1procentoValorizace, resources.GetString("c1procentoValorizace.ToolTipTitle"));
            c1procentoValorizace.TrimEnd = true;
            c1procentoValorizace.TrimStart = false;
            c1procentoValorizace.UserCultureOverride = false;
            c1procentoValorizace.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1procentoValorizace.WordWrap = true;
            c1procentoValorizace.ValueChanged += new System.EventHandler(c1TextBox11_ValueChanged);
            c1procentoValorizace.Leave += new System.EventHandler(c1TextBox_LeavePrepocetZakladu);
            // 
            // c1TBZAkladPoValorizaci
            // 
            c1TBZAkladPoValorizaci.AcceptsTab = false;
            c1TBZAkladPoValorizaci.AllowDbNull = true;
            c1TBZAkladPoValorizaci.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TBZAkladPoValorizaci.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TBZAkladPoValorizaci.CaseSensitive = false;
            c1TBZAkladPoValorizaci.CopyWithLiterals = true;
            c1TBZAkladPoValorizaci.Culture = 0;
            c1TBZAkladPoValorizaci.CurrentTimeZone = true;
            c1TBZAkladPoValorizaci.CustomFormat = "";
            c1TBZAkladPoValorizaci.DataSource = null;
            c1TBZAkladPoValorizaci.DataType = typeof(decimal);
            c1TBZAkladPoValorizaci.DateTimeInput = true;
            c1TBZAkladPoValorizaci.EditMask = null;
            c1TBZAkladPoValorizaci.EmptyAsNull = true;
            resources.ApplyResources(c1TBZAkladPoValorizaci, "c1TBZAkladPoValorizaci");
            c1TBZAkladPoValorizaci.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TBZAkladPoValorizaci.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TBZAkladPoValorizaci.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TBZAkladPoValorizaci.MaxLength = 32767;
            c1TBZAkladPoValorizaci.Multiline = false;
            c1TBZAkladPoValorizaci.Name = "c1TBZAkladPoValorizaci";
            c1TBZAkladPoValorizaci.NullText = "0";
            c1TBZAkladPoValorizaci.PasswordChar = '\0';
            c1TBZAkladPoValorizaci.PovinnePole = false;
            c1TBZAkladPoValorizaci.ReadOnly = true;
            c1TBZAkladPoValorizaci.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TBZAkladPoValorizaci, ((bool)(resources.GetObject("c1TBZAkladPoValorizaci.ShowHelp"))));
            c1TBZAkladPoValorizaci.TabStop = false;
            c1TBZAkladPoValorizaci.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TBZAkladPoValorizaci, resources.GetString("c1TBZAkladPoValorizaci.ToolTipTitle"));
            c1TBZAkladPoValorizaci.TrimEnd = true;
            c1TBZAkladPoValorizaci.TrimStart = false;
            c1TBZAkladPoValorizaci.UserCultureOverride = false;
            c1TBZAkladPoValorizaci.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TBZAkladPoValorizaci.WordWrap = true;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            helpProvider.SetShowHelp(label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            toolTip.SetToolTipTitle(label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label38
            // 
            resources.ApplyResources(label38, "label38");
            label38.Name = "label38";
            helpProvider.SetShowHelp(label38, ((bool)(resources.GetObject("label38.ShowHelp"))));
            toolTip.SetToolTipTitle(label38, resources.GetString("label38.ToolTipTitle"));
            // 
            // label20
            // 
            resources.ApplyResources(label20, "label20");
            label20.Name = "label20";
            helpProvider.SetShowHelp(label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            toolTip.SetToolTipTitle(label20, resources.GetString("label20.ToolTipTitle"));
            // 
            // c1DPH3
            // 
            c1DPH3.AcceptsTab = false;
            c1DPH3.AllowDbNull = true;
            c1DPH3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1DPH3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1DPH3.CaseSensitive = false;
            c1DPH3.CopyWithLiterals = true;
            c1DPH3.Culture = 0;
            c1DPH3.CurrentTimeZone = true;
            c1DPH3.CustomFormat = "";
            c1DPH3.DataSource = null;
            c1DPH3.DataType = typeof(decimal);
            c1DPH3.DateTimeInput = true;
            c1DPH3.EditMask = null;
            c1DPH3.EmptyAsNull = true;
            resources.ApplyResources(c1DPH3, "c1DPH3");
            c1DPH3.ForeColor = System.Drawing.SystemColors.WindowText;
            c1DPH3.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1DPH3.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1DPH3.MaxLength = 32767;
            c1DPH3.Multiline = false;
            c1DPH3.Name = "c1DPH3";
            c1DPH3.NullText = "0";
            c1DPH3.PasswordChar = '\0';
            c1DPH3.PovinnePole = false;
            c1DPH3.ReadOnly = true;
            c1DPH3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1DPH3, ((bool)(resources.GetObject("c1DPH3.ShowHelp"))));
            c1DPH3.TabStop = false;
            c1DPH3.Tag = "2";
            c1DPH3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1DPH3, resources.GetString("c1DPH3.ToolTipTitle"));
            c1DPH3.TrimEnd = true;
            c1DPH3.TrimStart = false;
            c1DPH3.UserCultureOverride = false;
            c1DPH3.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1DPH3.WordWrap = true;
            c1DPH3.ValueChanged += new System.EventHandler(c1celek_ValueChanged);
            // 
            // c1DPH2
            // 
            c1DPH2.AcceptsTab = false;
            c1DPH2.AllowDbNull = true;
            c1DPH2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1DPH2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1DPH2.CaseSensitive = false;
            c1DPH2.CopyWithLiterals = true;
            c1DPH2.Culture = 0;
            c1DPH2.CurrentTimeZone = true;
            c1DPH2.CustomFormat = "";
            c1DPH2.DataSource = null;
            c1DPH2.DataType = typeof(decimal);
            c1DPH2.DateTimeInput = true;
            c1DPH2.EditMask = null;
            c1DPH2.EmptyAsNull = true;
            resources.ApplyResources(c1DPH2, "c1DPH2");
            c1DPH2.ForeColor = System.Drawing.SystemColors.WindowText;
            c1DPH2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1DPH2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1DPH2.MaxLength = 32767;
            c1DPH2.Multiline = false;
            c1DPH2.Name = "c1DPH2";
            c1DPH2.NullText = "0";
            c1DPH2.PasswordChar = '\0';
            c1DPH2.PovinnePole = false;
            c1DPH2.ReadOnly = true;
            c1DPH2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1DPH2, ((bool)(resources.GetObject("c1DPH2.ShowHelp"))));
            c1DPH2.TabStop = false;
            c1DPH2.Tag = "2";
            c1DPH2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1DPH2, resources.GetString("c1DPH2.ToolTipTitle"));
            c1DPH2.TrimEnd = true;
            c1DPH2.TrimStart = false;
            c1DPH2.UserCultureOverride = false;
            c1DPH2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1DPH2.WordWrap = true;
            c1DPH2.ValueChanged += new System.EventHandler(c1celek_ValueChanged);
            // 
            // c1Zaklad
            // 
            c1Zaklad.AcceptsTab = false;
            c1Zaklad.AllowDbNull = true;
            c1Zaklad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1Zaklad.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1Zaklad.CaseSensitive = false;
            c1Zaklad.CopyWithLiterals = true;
            c1Zaklad.Culture = 0;
            c1Zaklad.CurrentTimeZone = true;
            c1Zaklad.CustomFormat = "";
            c1Zaklad.DataSource = null;
            c1Zaklad.DataType = typeof(decimal);
            c1Zaklad.DateTimeInput = true;
            c1Zaklad.EditMask = null;
            c1Zaklad.EmptyAsNull = true;
            resources.ApplyResources(c1Zaklad, "c1Zaklad");
            c1Zaklad.ForeColor = System.Drawing.SystemColors.WindowText;
            c1Zaklad.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1Zaklad.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1Zaklad.MaxLength = 32767;
            c1Zaklad.Multiline = false;
            c1Zaklad.Name = "c1Zaklad";
            c1Zaklad.NullText = "0";
            c1Zaklad.PasswordChar = '\0';
            c1Zaklad.PovinnePole = false;
            c1Zaklad.ReadOnly = true;
            c1Zaklad.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1Zaklad, ((bool)(resources.GetObject("c1Zaklad.ShowHelp"))));
            c1Zaklad.TabStop = false;
            c1Zaklad.Tag = "2";
            c1Zaklad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1Zaklad, resources.GetString("c1Zaklad.ToolTipTitle"));
            c1Zaklad.TrimEnd = true;
            c1Zaklad.TrimStart = false;
            c1Zaklad.UserCultureOverride = false;
            c1Zaklad.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1Zaklad.WordWrap = true;
            // 
            // label42
            // 
            resources.ApplyResources(label42, "label42");
            label42.Name = "label42";
            helpProvider.SetShowHelp(label42, ((bool)(resources.GetObject("label42.ShowHelp"))));
            toolTip.SetToolTipTitle(label42, resources.GetString("label42.ToolTipTitle"));
            // 
            // label44
            // 
            resources.ApplyResources(label44, "label44");
            label44.Name = "label44";
            helpProvider.SetShowHelp(label44, ((bool)(resources.GetObject("label44.ShowHelp"))));
            toolTip.SetToolTipTitle(label44, resources.GetString("label44.ToolTipTitle"));
            // 
            // cb_typ_sazby_zaloha
            // 
            cb_typ_sazby_zaloha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cb_typ_sazby_zaloha, "cb_typ_sazby_zaloha");
            cb_typ_sazby_zaloha.Items.AddRange(new object[] {
            resources.GetString("cb_typ_sazby_zaloha.Items"),
            resources.GetString("cb_typ_sazby_zaloha.Items1"),
            resources.GetString("cb_typ_sazby_zaloha.Items2")});
            cb_typ_sazby_zaloha.Name = "cb_typ_sazby_zaloha";
            helpProvider.SetShowHelp(cb_typ_sazby_zaloha, ((bool)(resources.GetObject("cb_typ_sazby_zaloha.ShowHelp"))));
            toolTip.SetToolTipTitle(cb_typ_sazby_zaloha, resources.GetString("cb_typ_sazby_zaloha.ToolTipTitle"));
            cb_typ_sazby_zaloha.SelectedIndexChanged += new EventHandler(cb_typ_sazby_zaloha_SelectedIndexChanged);
            cb_typ_sazby_zaloha.SelectedValueChanged += new EventHandler(cb_typ_sazby_zaloha_SelectedValueChanged);
            // 
            // tb_dph_zaloha
            // 
            tb_dph_zaloha.AcceptsTab = false;
            tb_dph_zaloha.AllowDbNull = true;
            tb_dph_zaloha.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            tb_dph_zaloha.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            tb_dph_zaloha.CaseSensitive = false;
            tb_dph_zaloha.CopyWithLiterals = true;
            tb_dph_zaloha.Culture = 0;
            tb_dph_zaloha.CurrentTimeZone = true;
            tb_dph_zaloha.CustomFormat = "";
            tb_dph_zaloha.DataSource = null;
            tb_dph_zaloha.DataType = typeof(decimal);
            tb_dph_zaloha.DateTimeInput = true;
            tb_dph_zaloha.EditMask = null;
            tb_dph_zaloha.EmptyAsNull = true;
            resources.ApplyResources(tb_dph_zaloha, "tb_dph_zaloha");
            tb_dph_zaloha.ForeColor = System.Drawing.SystemColors.WindowText;
            tb_dph_zaloha.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            tb_dph_zaloha.GMTOffset = System.TimeSpan.Parse("00:00:00");
            tb_dph_zaloha.MaxLength = 32767;
            tb_dph_zaloha.Multiline = false;
            tb_dph_zaloha.Name = "tb_dph_zaloha";
            tb_dph_zaloha.NullText = "0";
            tb_dph_zaloha.PasswordChar = '\0';
            tb_dph_zaloha.PovinnePole = false;
            tb_dph_zaloha.ReadOnly = true;
            tb_dph_zaloha.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(tb_dph_zaloha, ((bool)(resources.GetObject("tb_dph_zaloha.ShowHelp"))));
            tb_dph_zaloha.TabStop = false;
            tb_dph_zaloha.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(tb_dph_zaloha, resources.GetString("tb_dph_zaloha.ToolTipTitle"));
            tb_dph_zaloha.TrimEnd = true;
            tb_dph_zaloha.TrimStart = false;
            tb_dph_zaloha.UserCultureOverride = false;
            tb_dph_zaloha.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            tb_dph_zaloha.WordWrap = true;
            tb_dph_zaloha.ValueChanged += new System.EventHandler(c1celek_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            helpProvider.SetShowHelp(label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            toolTip.SetToolTipTitle(label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // c1CerpanoPoSleveSDPH
            // 
            c1CerpanoPoSleveSDPH.AcceptsTab = false;
            c1CerpanoPoSleveSDPH.AllowDbNull = true;
            c1CerpanoPoSleveSDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1CerpanoPoSleveSDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1CerpanoPoSleveSDPH.CaseSensitive = false;
            c1CerpanoPoSleveSDPH.CopyWithLiterals = true;
            c1CerpanoPoSleveSDPH.Culture = 0;
            c1CerpanoPoSleveSDPH.CurrentTimeZone = true;
            c1CerpanoPoSleveSDPH.CustomFormat = "";
            c1CerpanoPoSleveSDPH.DataSource = null;
            c1CerpanoPoSleveSDPH.DataType = typeof(decimal);
            c1CerpanoPoSleveSDPH.DateTimeInput = true;
            c1CerpanoPoSleveSDPH.EditMask = null;
            c1CerpanoPoSleveSDPH.EmptyAsNull = true;
            resources.ApplyResources(c1CerpanoPoSleveSDPH, "c1CerpanoPoSleveSDPH");
            c1CerpanoPoSleveSDPH.ForeColor = System.Drawing.Color.DarkRed;
            c1CerpanoPoSleveSDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1CerpanoPoSleveSDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1CerpanoPoSleveSDPH.MaxLength = 32767;
            c1CerpanoPoSleveSDPH.Multiline = false;
            c1CerpanoPoSleveSDPH.Name = "c1CerpanoPoSleveSDPH";
            c1CerpanoPoSleveSDPH.NullText = "0";
            c1CerpanoPoSleveSDPH.PasswordChar = '\0';
            c1CerpanoPoSleveSDPH.PovinnePole = false;
            c1CerpanoPoSleveSDPH.ReadOnly = true;
            c1CerpanoPoSleveSDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1CerpanoPoSleveSDPH, ((bool)(resources.GetObject("c1CerpanoPoSleveSDPH.ShowHelp"))));
            c1CerpanoPoSleveSDPH.TabStop = false;
            c1CerpanoPoSleveSDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1CerpanoPoSleveSDPH, resources.GetString("c1CerpanoPoSleveSDPH.ToolTipTitle"));
            c1CerpanoPoSleveSDPH.TrimEnd = true;
            c1CerpanoPoSleveSDPH.TrimStart = false;
            c1CerpanoPoSleveSDPH.UserCultureOverride = false;
            c1CerpanoPoSleveSDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1CerpanoPoSleveSDPH.WordWrap = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            helpProvider.SetShowHelp(label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            toolTip.SetToolTipTitle(label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // c1mezisoucet
            // 
            c1mezisoucet.AcceptsTab = false;
            c1mezisoucet.AllowDbNull = true;
            c1mezisoucet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1mezisoucet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1mezisoucet.CaseSensitive = false;
            c1mezisoucet.CopyWithLiterals = true;
            c1mezisoucet.Culture = 0;
            c1mezisoucet.CurrentTimeZone = true;
            c1mezisoucet.CustomFormat = "";
            c1mezisoucet.DataSource = null;
            c1mezisoucet.DataType = typeof(decimal);
            c1mezisoucet.DateTimeInput = true;
            c1mezisoucet.EditMask = null;
            c1mezisoucet.EmptyAsNull = true;
            resources.ApplyResources(c1mezisoucet, "c1mezisoucet");
            c1mezisoucet.ForeColor = System.Drawing.Color.DarkRed;
            c1mezisoucet.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1mezisoucet.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1mezisoucet.MaxLength = 32767;
            c1mezisoucet.Multiline = false;
            c1mezisoucet.Name = "c1mezisoucet";
            c1mezisoucet.NullText = "0";
            c1mezisoucet.PasswordChar = '\0';
            c1mezisoucet.PovinnePole = false;
            c1mezisoucet.ReadOnly = true;
            c1mezisoucet.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1mezisoucet, ((bool)(resources.GetObject("c1mezisoucet.ShowHelp"))));
            c1mezisoucet.TabStop = false;
            c1mezisoucet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1mezisoucet, resources.GetString("c1mezisoucet.ToolTipTitle"));
            c1mezisoucet.TrimEnd = true;
            c1mezisoucet.TrimStart = false;
            c1mezisoucet.UserCultureOverride = false;
            c1mezisoucet.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1mezisoucet.WordWrap = true;
            c1mezisoucet.ValueChanged += new System.EventHandler(c1celek_ValueChanged);
            // 
            // label31
            // 
            resources.ApplyResources(label31, "label31");
            label31.Name = "label31";
            helpProvider.SetShowHelp(label31, ((bool)(resources.GetObject("label31.ShowHelp"))));
            toolTip.SetToolTipTitle(label31, resources.GetString("label31.ToolTipTitle"));
            // 
            // c1ZadrzneProcento
            // 
            c1ZadrzneProcento.AcceptsTab = false;
            c1ZadrzneProcento.AllowDbNull = true;
            c1ZadrzneProcento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1ZadrzneProcento.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1ZadrzneProcento.CaseSensitive = false;
            c1ZadrzneProcento.CopyWithLiterals = true;
            c1ZadrzneProcento.Culture = 0;
            c1ZadrzneProcento.CurrentTimeZone = true;
            c1ZadrzneProcento.CustomFormat = "############,0.000";
            c1ZadrzneProcento.DataSource = null;
            c1ZadrzneProcento.DataType = typeof(decimal);
            c1ZadrzneProcento.DateTimeInput = true;
            c1ZadrzneProcento.EditMask = null;
            c1ZadrzneProcento.EmptyAsNull = true;
            resources.ApplyResources(c1ZadrzneProcento, "c1ZadrzneProcento");
            c1ZadrzneProcento.ForeColor = System.Drawing.SystemColors.WindowText;
            c1ZadrzneProcento.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            c1ZadrzneProcento.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1ZadrzneProcento.MaxLength = 32767;
            c1ZadrzneProcento.Multiline = false;
            c1ZadrzneProcento.Name = "c1ZadrzneProcento";
            c1ZadrzneProcento.NullText = "0";
            c1ZadrzneProcento.PasswordChar = '\0';
            c1ZadrzneProcento.PovinnePole = false;
            c1ZadrzneProcento.ReadOnly = false;
            c1ZadrzneProcento.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1ZadrzneProcento, ((bool)(resources.GetObject("c1ZadrzneProcento.ShowHelp"))));
            c1ZadrzneProcento.Tag = "2";
            c1ZadrzneProcento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1ZadrzneProcento, resources.GetString("c1ZadrzneProcento.ToolTipTitle"));
            c1ZadrzneProcento.TrimEnd = true;
            c1ZadrzneProcento.TrimStart = false;
            c1ZadrzneProcento.UserCultureOverride = false;
            c1ZadrzneProcento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1ZadrzneProcento.WordWrap = true;
            c1ZadrzneProcento.Leave += new System.EventHandler(c1TextBox_Leave);
            // 
            // label35
            // 
            resources.ApplyResources(label35, "label35");
            label35.Name = "label35";
            helpProvider.SetShowHelp(label35, ((bool)(resources.GetObject("label35.ShowHelp"))));
            toolTip.SetToolTipTitle(label35, resources.GetString("label35.ToolTipTitle"));
            // 
            // c1Zadrzne
            // 
            c1Zadrzne.AcceptsTab = false;
            c1Zadrzne.AllowDbNull = true;
            c1Zadrzne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1Zadrzne.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1Zadrzne.CaseSensitive = false;
            c1Zadrzne.CopyWithLiterals = true;
            c1Zadrzne.Culture = 0;
            c1Zadrzne.CurrentTimeZone = true;
            c1Zadrzne.CustomFormat = "";
            c1Zadrzne.DataSource = null;
            c1Zadrzne.DataType = typeof(decimal);
            c1Zadrzne.DateTimeInput = true;
            c1Zadrzne.EditMask = null;
            c1Zadrzne.EmptyAsNull = true;
            resources.ApplyResources(c1Zadrzne, "c1Zadrzne");
            c1Zadrzne.ForeColor = System.Drawing.SystemColors.WindowText;
            c1Zadrzne.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1Zadrzne.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1Zadrzne.MaxLength = 32767;
            c1Zadrzne.Multiline = false;
            c1Zadrzne.Name = "c1Zadrzne";
            c1Zadrzne.NullText = "0";
            c1Zadrzne.PasswordChar = '\0';
            c1Zadrzne.PovinnePole = false;
            c1Zadrzne.ReadOnly = false;
            c1Zadrzne.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1Zadrzne, ((bool)(resources.GetObject("c1Zadrzne.ShowHelp"))));
            c1Zadrzne.Tag = "2";
            c1Zadrzne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1Zadrzne, resources.GetString("c1Zadrzne.ToolTipTitle"));
            c1Zadrzne.TrimEnd = true;
            c1Zadrzne.TrimStart = false;
            c1Zadrzne.UserCultureOverride = false;
            c1Zadrzne.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1Zadrzne.WordWrap = true;
            c1Zadrzne.Leave += new System.EventHandler(c1TextBox_Leave);
            // 
            // c1procentoSleva
            // 
            c1procentoSleva.AcceptsTab = false;
            c1procentoSleva.AllowDbNull = true;
            c1procentoSleva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1procentoSleva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1procentoSleva.CaseSensitive = false;
            c1procentoSleva.CopyWithLiterals = true;
            c1procentoSleva.Culture = 1029;
            c1procentoSleva.CurrentTimeZone = true;
            c1procentoSleva.CustomFormat = "############,0.000";
            c1procentoSleva.DataSource = null;
            c1procentoSleva.DataType = typeof(decimal);
            c1procentoSleva.DateTimeInput = true;
            c1procentoSleva.EditMask = null;
            c1procentoSleva.EmptyAsNull = true;
            resources.ApplyResources(c1procentoSleva, "c1procentoSleva");
            c1procentoSleva.ForeColor = System.Drawing.SystemColors.WindowText;
            c1procentoSleva.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            c1procentoSleva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1procentoSleva.MaxLength = 32767;
            c1procentoSleva.Multiline = false;
            c1procentoSleva.Name = "c1procentoSleva";
            c1procentoSleva.NullText = "0";
            c1procentoSleva.PasswordChar = '\0';
            c1procentoSleva.PovinnePole = false;
            c1procentoSleva.ReadOnly = false;
            c1procentoSleva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1procentoSleva, ((bool)(resources.GetObject("c1procentoSleva.ShowHelp"))));
            c1procentoSleva.Tag = "1";
            c1procentoSleva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1procentoSleva, resources.GetString("c1procentoSleva.ToolTipTitle"));
            c1procentoSleva.TrimEnd = true;
            c1procentoSleva.TrimStart = false;
            c1procentoSleva.UserCultureOverride = true;
            c1procentoSleva.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1procentoSleva.WordWrap = true;
            c1procentoSleva.ValueChanged += new System.EventHandler(c1TextBox11_ValueChanged);
            c1procentoSleva.Leave += new System.EventHandler(c1TextBox3_Leave);
            // 
            // label32
            // 
            resources.ApplyResources(label32, "label32");
            label32.Name = "label32";
            helpProvider.SetShowHelp(label32, ((bool)(resources.GetObject("label32.ShowHelp"))));
            toolTip.SetToolTipTitle(label32, resources.GetString("label32.ToolTipTitle"));
            // 
            // label33
            // 
            resources.ApplyResources(label33, "label33");
            label33.Name = "label33";
            helpProvider.SetShowHelp(label33, ((bool)(resources.GetObject("label33.ShowHelp"))));
            toolTip.SetToolTipTitle(label33, resources.GetString("label33.ToolTipTitle"));
            // 
            // c1Sleva
            // 
            c1Sleva.AcceptsTab = false;
            c1Sleva.AllowDbNull = true;
            c1Sleva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1Sleva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1Sleva.CaseSensitive = false;
            c1Sleva.CopyWithLiterals = true;
            c1Sleva.Culture = 1029;
            c1Sleva.CurrentTimeZone = true;
            c1Sleva.CustomFormat = "";
            c1Sleva.DataSource = null;
            c1Sleva.DataType = typeof(decimal);
            c1Sleva.DateTimeInput = true;
            c1Sleva.EditMask = null;
            c1Sleva.EmptyAsNull = true;
            resources.ApplyResources(c1Sleva, "c1Sleva");
            c1Sleva.ForeColor = System.Drawing.SystemColors.WindowText;
            c1Sleva.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1Sleva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1Sleva.MaxLength = 32767;
            c1Sleva.Multiline = false;
            c1Sleva.Name = "c1Sleva";
            c1Sleva.NullText = "0";
            c1Sleva.PasswordChar = '\0';
            c1Sleva.PovinnePole = false;
            c1Sleva.ReadOnly = false;
            c1Sleva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1Sleva, ((bool)(resources.GetObject("c1Sleva.ShowHelp"))));
            c1Sleva.Tag = "1";
            c1Sleva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1Sleva, resources.GetString("c1Sleva.ToolTipTitle"));
            c1Sleva.TrimEnd = true;
            c1Sleva.TrimStart = false;
            c1Sleva.UserCultureOverride = true;
            c1Sleva.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1Sleva.WordWrap = true;
            c1Sleva.ValueChanged += new System.EventHandler(c1TextBox11_ValueChanged);
            c1Sleva.Leave += new System.EventHandler(c1TextBox22_TextChanged);
            // 
            // label37
            // 
            resources.ApplyResources(label37, "label37");
            label37.Name = "label37";
            helpProvider.SetShowHelp(label37, ((bool)(resources.GetObject("label37.ShowHelp"))));
            toolTip.SetToolTipTitle(label37, resources.GetString("label37.ToolTipTitle"));
            // 
            // label23
            // 
            resources.ApplyResources(label23, "label23");
            label23.Name = "label23";
            helpProvider.SetShowHelp(label23, ((bool)(resources.GetObject("label23.ShowHelp"))));
            toolTip.SetToolTipTitle(label23, resources.GetString("label23.ToolTipTitle"));
            // 
            // c1Pozastavka
            // 
            c1Pozastavka.AcceptsTab = false;
            c1Pozastavka.AllowDbNull = true;
            c1Pozastavka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1Pozastavka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1Pozastavka.CaseSensitive = false;
            c1Pozastavka.CopyWithLiterals = true;
            c1Pozastavka.Culture = 0;
            c1Pozastavka.CurrentTimeZone = true;
            c1Pozastavka.CustomFormat = "";
            c1Pozastavka.DataSource = null;
            c1Pozastavka.DataType = typeof(decimal);
            c1Pozastavka.DateTimeInput = true;
            c1Pozastavka.EditMask = null;
            c1Pozastavka.EmptyAsNull = true;
            resources.ApplyResources(c1Pozastavka, "c1Pozastavka");
            c1Pozastavka.ForeColor = System.Drawing.SystemColors.WindowText;
            c1Pozastavka.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1Pozastavka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1Pozastavka.MaxLength = 32767;
            c1Pozastavka.Multiline = false;
            c1Pozastavka.Name = "c1Pozastavka";
            c1Pozastavka.NullText = "0";
            c1Pozastavka.PasswordChar = '\0';
            c1Pozastavka.PovinnePole = false;
            c1Pozastavka.ReadOnly = false;
            c1Pozastavka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1Pozastavka, ((bool)(resources.GetObject("c1Pozastavka.ShowHelp"))));
            c1Pozastavka.Tag = "2";
            c1Pozastavka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1Pozastavka, resources.GetString("c1Pozastavka.ToolTipTitle"));
            c1Pozastavka.TrimEnd = true;
            c1Pozastavka.TrimStart = false;
            c1Pozastavka.UserCultureOverride = false;
            c1Pozastavka.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1Pozastavka.WordWrap = true;
            c1Pozastavka.Leave += new System.EventHandler(c1TextBox32_Leave);
            // 
            // c1PozastavkaProcento
            // 
            c1PozastavkaProcento.AcceptsTab = false;
            c1PozastavkaProcento.AllowDbNull = true;
            c1PozastavkaProcento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1PozastavkaProcento.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1PozastavkaProcento.CaseSensitive = false;
            c1PozastavkaProcento.CopyWithLiterals = true;
            c1PozastavkaProcento.Culture = 0;
            c1PozastavkaProcento.CurrentTimeZone = true;
            c1PozastavkaProcento.CustomFormat = "############,0.000";
            c1PozastavkaProcento.DataSource = null;
            c1PozastavkaProcento.DataType = typeof(decimal);
            c1PozastavkaProcento.DateTimeInput = true;
            c1PozastavkaProcento.EditMask = null;
            c1PozastavkaProcento.EmptyAsNull = true;
            resources.ApplyResources(c1PozastavkaProcento, "c1PozastavkaProcento");
            c1PozastavkaProcento.ForeColor = System.Drawing.SystemColors.WindowText;
            c1PozastavkaProcento.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            c1PozastavkaProcento.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1PozastavkaProcento.MaxLength = 32767;
            c1PozastavkaProcento.Multiline = false;
            c1PozastavkaProcento.Name = "c1PozastavkaProcento";
            c1PozastavkaProcento.NullText = "0";
            c1PozastavkaProcento.PasswordChar = '\0';
            c1PozastavkaProcento.PovinnePole = false;
            c1PozastavkaProcento.ReadOnly = false;
            c1PozastavkaProcento.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1PozastavkaProcento, ((bool)(resources.GetObject("c1PozastavkaProcento.ShowHelp"))));
            c1PozastavkaProcento.Tag = "2";
            c1PozastavkaProcento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1PozastavkaProcento, resources.GetString("c1PozastavkaProcento.ToolTipTitle"));
            c1PozastavkaProcento.TrimEnd = true;
            c1PozastavkaProcento.TrimStart = false;
            c1PozastavkaProcento.UserCultureOverride = false;
            c1PozastavkaProcento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1PozastavkaProcento.WordWrap = true;
            c1PozastavkaProcento.Leave += new System.EventHandler(c1TextBox32_Leave);
            // 
            // c1celek
            // 
            c1celek.AcceptsTab = false;
            c1celek.AllowDbNull = true;
            c1celek.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            c1celek.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            c1celek.BorderWidth = 2;
            c1celek.CaseSensitive = false;
            c1celek.CopyWithLiterals = true;
            c1celek.Culture = 0;
            c1celek.CurrentTimeZone = true;
            c1celek.CustomFormat = "";
            c1celek.DataSource = null;
            c1celek.DataType = typeof(decimal);
            c1celek.DateTimeInput = true;
            c1celek.EditMask = null;
            c1celek.EmptyAsNull = true;
            resources.ApplyResources(c1celek, "c1celek");
            c1celek.ForeColor = System.Drawing.Color.Black;
            c1celek.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1celek.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1celek.MaxLength = 32767;
            c1celek.Multiline = false;
            c1celek.Name = "c1celek";
            c1celek.NullText = "0";
            c1celek.PasswordChar = '\0';
            c1celek.PovinnePole = false;
            c1celek.ReadOnly = true;
            c1celek.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1celek, ((bool)(resources.GetObject("c1celek.ShowHelp"))));
            c1celek.TabStop = false;
            c1celek.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1celek, resources.GetString("c1celek.ToolTipTitle"));
            c1celek.TrimEnd = true;
            c1celek.TrimStart = false;
            c1celek.UserCultureOverride = false;
            c1celek.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1celek.WordWrap = true;
            c1celek.ValueChanged += new System.EventHandler(c1celek_ValueChanged);
            // 
            // label39
            // 
            resources.ApplyResources(label39, "label39");
            label39.Name = "label39";
            helpProvider.SetShowHelp(label39, ((bool)(resources.GetObject("label39.ShowHelp"))));
            toolTip.SetToolTipTitle(label39, resources.GetString("label39.ToolTipTitle"));
            // 
            // DDPZodpovOsoby
            // 
            DDPZodpovOsoby.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDPZodpovOsoby.ActionIcon")));
            tableLayoutPanel1.SetColumnSpan(DDPZodpovOsoby, 2);
            DDPZodpovOsoby.Controls.Add(c1TextBox33);
            DDPZodpovOsoby.Controls.Add(label30);
            DDPZodpovOsoby.Controls.Add(c1TextBox26);
            DDPZodpovOsoby.Controls.Add(label17);
            DDPZodpovOsoby.Controls.Add(label29);
            DDPZodpovOsoby.Controls.Add(c1TextBox35);
            DDPZodpovOsoby.Controls.Add(label18);
            DDPZodpovOsoby.Controls.Add(label19);
            DDPZodpovOsoby.Controls.Add(c1TextBox34);
            resources.ApplyResources(DDPZodpovOsoby, "DDPZodpovOsoby");
            DDPZodpovOsoby.ExpandedHeight = 98;
            DDPZodpovOsoby.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDPZodpovOsoby.ExpandIcon")));
            DDPZodpovOsoby.Name = "DDPZodpovOsoby";
            helpProvider.SetShowHelp(DDPZodpovOsoby, ((bool)(resources.GetObject("DDPZodpovOsoby.ShowHelp"))));
            toolTip.SetToolTipTitle(DDPZodpovOsoby, resources.GetString("DDPZodpovOsoby.ToolTipTitle"));
            DDPZodpovOsoby.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(DDPZodpovOsoby_StatusChanged);
            // 
            // c1TextBox33
            // 
            c1TextBox33.AcceptsTab = false;
            c1TextBox33.AllowDbNull = true;
            c1TextBox33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox33.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox33.CaseSensitive = false;
            c1TextBox33.CopyWithLiterals = true;
            c1TextBox33.Culture = 0;
            c1TextBox33.CurrentTimeZone = true;
            c1TextBox33.CustomFormat = "";
            c1TextBox33.DataSource = null;
            c1TextBox33.DataType = typeof(decimal);
            c1TextBox33.DateTimeInput = true;
            c1TextBox33.EditMask = null;
            c1TextBox33.EmptyAsNull = true;
            resources.ApplyResources(c1TextBox33, "c1TextBox33");
            c1TextBox33.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TextBox33.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TextBox33.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TextBox33.MaxLength = 32767;
            c1TextBox33.Multiline = false;
            c1TextBox33.Name = "c1TextBox33";
            c1TextBox33.NullText = "0";
            c1TextBox33.PasswordChar = '\0';
            c1TextBox33.PovinnePole = false;
            c1TextBox33.ReadOnly = false;
            c1TextBox33.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TextBox33, ((bool)(resources.GetObject("c1TextBox33.ShowHelp"))));
            c1TextBox33.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TextBox33, resources.GetString("c1TextBox33.ToolTipTitle"));
            c1TextBox33.TrimEnd = true;
            c1TextBox33.TrimStart = false;
            c1TextBox33.UserCultureOverride = false;
            c1TextBox33.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TextBox33.WordWrap = true;
            c1TextBox33.Leave += new System.EventHandler(c1TextBox_Leave);
            // 
            // label30
            // 
            resources.ApplyResources(label30, "label30");
            label30.Name = "label30";
            helpProvider.SetShowHelp(label30, ((bool)(resources.GetObject("label30.ShowHelp"))));
            toolTip.SetToolTipTitle(label30, resources.GetString("label30.ToolTipTitle"));
            // 
            // c1TextBox26
            // 
            c1TextBox26.AcceptsTab = false;
            c1TextBox26.AllowDbNull = true;
            c1TextBox26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox26.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox26.CaseSensitive = false;
            c1TextBox26.CopyWithLiterals = true;
            c1TextBox26.Culture = 0;
            c1TextBox26.CurrentTimeZone = true;
            c1TextBox26.CustomFormat = "";
            c1TextBox26.DataSource = null;
            c1TextBox26.DataType = typeof(decimal);
            c1TextBox26.DateTimeInput = true;
            c1TextBox26.EditMask = null;
            c1TextBox26.EmptyAsNull = true;
            resources.ApplyResources(c1TextBox26, "c1TextBox26");
            c1TextBox26.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TextBox26.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TextBox26.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TextBox26.MaxLength = 32767;
            c1TextBox26.Multiline = false;
            c1TextBox26.Name = "c1TextBox26";
            c1TextBox26.NullText = "0";
            c1TextBox26.PasswordChar = '\0';
            c1TextBox26.PovinnePole = false;
            c1TextBox26.ReadOnly = true;
            c1TextBox26.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TextBox26, ((bool)(resources.GetObject("c1TextBox26.ShowHelp"))));
            c1TextBox26.TabStop = false;
            c1TextBox26.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TextBox26, resources.GetString("c1TextBox26.ToolTipTitle"));
            c1TextBox26.TrimEnd = true;
            c1TextBox26.TrimStart = false;
            c1TextBox26.UserCultureOverride = false;
            c1TextBox26.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TextBox26.WordWrap = true;
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.Name = "label17";
            helpProvider.SetShowHelp(label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            toolTip.SetToolTipTitle(label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // label29
            // 
            resources.ApplyResources(label29, "label29");
            label29.Name = "label29";
            helpProvider.SetShowHelp(label29, ((bool)(resources.GetObject("label29.ShowHelp"))));
            toolTip.SetToolTipTitle(label29, resources.GetString("label29.ToolTipTitle"));
            // 
            // c1TextBox35
            // 
            c1TextBox35.AcceptsTab = false;
            c1TextBox35.AllowDbNull = true;
            c1TextBox35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox35.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox35.CaseSensitive = false;
            c1TextBox35.CopyWithLiterals = true;
            c1TextBox35.Culture = 0;
            c1TextBox35.CurrentTimeZone = true;
            c1TextBox35.CustomFormat = "";
            c1TextBox35.DataSource = null;
            c1TextBox35.DataType = typeof(decimal);
            c1TextBox35.DateTimeInput = true;
            c1TextBox35.EditMask = null;
            c1TextBox35.EmptyAsNull = true;
            resources.ApplyResources(c1TextBox35, "c1TextBox35");
            c1TextBox35.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TextBox35.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TextBox35.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TextBox35.MaxLength = 32767;
            c1TextBox35.Multiline = false;
            c1TextBox35.Name = "c1TextBox35";
            c1TextBox35.NullText = "0";
            c1TextBox35.PasswordChar = '\0';
            c1TextBox35.PovinnePole = false;
            c1TextBox35.ReadOnly = true;
            c1TextBox35.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TextBox35, ((bool)(resources.GetObject("c1TextBox35.ShowHelp"))));
            c1TextBox35.TabStop = false;
            c1TextBox35.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TextBox35, resources.GetString("c1TextBox35.ToolTipTitle"));
            c1TextBox35.TrimEnd = true;
            c1TextBox35.TrimStart = false;
            c1TextBox35.UserCultureOverride = false;
            c1TextBox35.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TextBox35.WordWrap = true;
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            helpProvider.SetShowHelp(label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            toolTip.SetToolTipTitle(label18, resources.GetString("label18.ToolTipTitle"));
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            helpProvider.SetShowHelp(label19, ((bool)(resources.GetObject("label19.ShowHelp"))));
            toolTip.SetToolTipTitle(label19, resources.GetString("label19.ToolTipTitle"));
            // 
            // c1TextBox34
            // 
            c1TextBox34.AcceptsTab = false;
            c1TextBox34.AllowDbNull = true;
            c1TextBox34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox34.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            c1TextBox34.CaseSensitive = false;
            c1TextBox34.CopyWithLiterals = true;
            c1TextBox34.Culture = 0;
            c1TextBox34.CurrentTimeZone = true;
            c1TextBox34.CustomFormat = "";
            c1TextBox34.DataSource = null;
            c1TextBox34.DataType = typeof(decimal);
            c1TextBox34.DateTimeInput = true;
            c1TextBox34.EditMask = null;
            c1TextBox34.EmptyAsNull = true;
            resources.ApplyResources(c1TextBox34, "c1TextBox34");
            c1TextBox34.ForeColor = System.Drawing.SystemColors.WindowText;
            c1TextBox34.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            c1TextBox34.GMTOffset = System.TimeSpan.Parse("00:00:00");
            c1TextBox34.MaxLength = 32767;
            c1TextBox34.Multiline = false;
            c1TextBox34.Name = "c1TextBox34";
            c1TextBox34.NullText = "0";
            c1TextBox34.PasswordChar = '\0';
            c1TextBox34.PovinnePole = false;
            c1TextBox34.ReadOnly = false;
            c1TextBox34.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(c1TextBox34, ((bool)(resources.GetObject("c1TextBox34.ShowHelp"))));
            c1TextBox34.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTipTitle(c1TextBox34, resources.GetString("c1TextBox34.ToolTipTitle"));
            c1TextBox34.TrimEnd = true;
            c1TextBox34.TrimStart = false;
            c1TextBox34.UserCultureOverride = false;
            c1TextBox34.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            c1TextBox34.WordWrap = true;
            c1TextBox34.Leave += new System.EventHandler(c1TextBox_Leave);
            // 
            // VypocetFakturace
            // 
            Controls.Add(tableLayoutPanel1);
            Controls.Add(hideGroupBox);
            Name = "VypocetFakturace";
            helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            hideGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1TextBox27).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox12).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox6).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox8).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            dropDownPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)zaklad3).EndInit();
            ((System.ComponentModel.ISupportInitialize)zaklad2).EndInit();
            panelTELDAREL.ResumeLayout(false);
            panelTELDAREL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)c1TBIP).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TBNaklad).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TBBPSklad).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbError).EndInit();
            ((System.ComponentModel.ISupportInitialize)zakladDane2).EndInit();
            ((System.ComponentModel.ISupportInitialize)zakladDane3).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1procSplatka).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1castkaSplatka).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1cerpano).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TBValorizace).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1soucetDPH).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1ZakladpoValorZaklad3).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1ZakladpoValorZaklad2).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1procentoValorizace).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TBZAkladPoValorizaci).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1DPH3).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1DPH2).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1Zaklad).EndInit();
            ((System.ComponentModel.ISupportInitialize)tb_dph_zaloha).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1CerpanoPoSleveSDPH).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1mezisoucet).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1ZadrzneProcento).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1Zadrzne).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1procentoSleva).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1Sleva).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1Pozastavka).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1PozastavkaProcento).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1celek).EndInit();
            DDPZodpovOsoby.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1TextBox33).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox26).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox35).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TextBox34).EndInit();
            ResumeLayout(false);
		}

		#endregion
	}
}
