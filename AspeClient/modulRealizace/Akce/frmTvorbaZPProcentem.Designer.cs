namespace AspeClient.modulRealizace.Akce
{
    public partial class frmTvorbaZPProcentem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTvorbaZPProcentem));
            this.chBZapocit = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panelTlacitka = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnStorno = new System.Windows.Forms.Button();
            this.panelSeznam = new System.Windows.Forms.Panel();
            this.buttonFilterRemove = new System.Windows.Forms.Button();
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.c1FlexGridFiltrace = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.btnInverze = new System.Windows.Forms.Button();
            this.btnNic = new System.Windows.Forms.Button();
            this.btnVsechno = new System.Windows.Forms.Button();
            this.flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelUdajeSdruzeni = new System.Windows.Forms.Panel();
            this.bPrevzitMnozstvi = new System.Windows.Forms.Button();
            this.lblChyba = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.c1TBProcPrecerpProv = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.chBPrecerpProv = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.c1TBProcPrecerpFakt = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.chBPrecerpFakt = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbSubd = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.c1TextBox2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbDod = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbPuvmn = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cbVyberDodatku = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxCisloProtokolu = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.c1dateMesicARokProtokolu = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBoxObjednatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.cBTypDph = new System.Windows.Forms.ComboBox();
            this.cBsazbaDPH = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.chBDocerpane = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelTlacitka.SuspendLayout();
            this.panelSeznam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGridFiltrace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flex)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelUdajeSdruzeni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBProcPrecerpProv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBProcPrecerpFakt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
            this.dropDownPanel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1dateMesicARokProtokolu)).BeginInit();
            this.panel10.SuspendLayout();
            this.panel13.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // chBZapocit
            // 
            resources.ApplyResources(this.chBZapocit, "chBZapocit");
            this.chBZapocit.Checked = true;
            this.chBZapocit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBZapocit.Name = "chBZapocit";
            this.helpProvider.SetShowHelp(this.chBZapocit, ((bool)(resources.GetObject("chBZapocit.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBZapocit, resources.GetString("chBZapocit.ToolTipTitle"));
            this.chBZapocit.CheckedChanged += new System.EventHandler(this.chBZapocit_CheckedChanged);
            // 
            // panelTlacitka
            // 
            this.panelTlacitka.Controls.Add(this.btnOK);
            this.panelTlacitka.Controls.Add(this.btnStorno);
            resources.ApplyResources(this.panelTlacitka, "panelTlacitka");
            this.panelTlacitka.Name = "panelTlacitka";
            this.helpProvider.SetShowHelp(this.panelTlacitka, ((bool)(resources.GetObject("panelTlacitka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelTlacitka, resources.GetString("panelTlacitka.ToolTipTitle"));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnStorno
            // 
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.Name = "btnStorno";
            this.helpProvider.SetShowHelp(this.btnStorno, ((bool)(resources.GetObject("btnStorno.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnStorno, resources.GetString("btnStorno.ToolTipTitle"));
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // panelSeznam
            // 
            resources.ApplyResources(this.panelSeznam, "panelSeznam");
            this.panelSeznam.Controls.Add(this.buttonFilterRemove);
            this.panelSeznam.Controls.Add(this.c1FlexGridFiltrace);
            this.panelSeznam.Controls.Add(this.btnInverze);
            this.panelSeznam.Controls.Add(this.btnNic);
            this.panelSeznam.Controls.Add(this.btnVsechno);
            this.panelSeznam.Controls.Add(this.flex);
            this.panelSeznam.Name = "panelSeznam";
            this.helpProvider.SetShowHelp(this.panelSeznam, ((bool)(resources.GetObject("panelSeznam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelSeznam, resources.GetString("panelSeznam.ToolTipTitle"));
            // 
            // buttonFilterRemove
            // 
            this.buttonFilterRemove.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.buttonFilterRemove, "buttonFilterRemove");
            this.buttonFilterRemove.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonFilterRemove.ImageList = this.imageListButton;
            this.buttonFilterRemove.Name = "buttonFilterRemove";
            this.helpProvider.SetShowHelp(this.buttonFilterRemove, ((bool)(resources.GetObject("buttonFilterRemove.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonFilterRemove, resources.GetString("buttonFilterRemove.ToolTipTitle"));
            this.buttonFilterRemove.UseVisualStyleBackColor = false;
            this.buttonFilterRemove.Click += new System.EventHandler(this.buttonFilterRemove_Click);
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "");
            this.imageListButton.Images.SetKeyName(1, "");
            this.imageListButton.Images.SetKeyName(2, "");
            // 
            // c1FlexGridFiltrace
            // 
            resources.ApplyResources(this.c1FlexGridFiltrace, "c1FlexGridFiltrace");
            this.c1FlexGridFiltrace.AutoResize = false;
            this.c1FlexGridFiltrace.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGridFiltrace.Name = "c1FlexGridFiltrace";
            this.c1FlexGridFiltrace.Rows.Count = 1;
            this.c1FlexGridFiltrace.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1FlexGridFiltrace, ((bool)(resources.GetObject("c1FlexGridFiltrace.ShowHelp"))));
            this.c1FlexGridFiltrace.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGridFiltrace.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGridFiltrace, resources.GetString("c1FlexGridFiltrace.ToolTipTitle"));
            this.c1FlexGridFiltrace.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.c1FlexGridFiltrace_AfterDragColumn);
            this.c1FlexGridFiltrace.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.c1FlexGridFiltrace_AfterSort);
            this.c1FlexGridFiltrace.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridFiltrace_AfterResizeColumn);
            this.c1FlexGridFiltrace.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridFiltrace_BeforeEdit);
            this.c1FlexGridFiltrace.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridFiltrace_AfterEdit);
            this.c1FlexGridFiltrace.KeyUpEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.c1FlexGridFiltrace_KeyUpEdit);
            this.c1FlexGridFiltrace.Click += new System.EventHandler(this.c1FlexGridFiltrace_Click);
            this.c1FlexGridFiltrace.MouseClick += new System.Windows.Forms.MouseEventHandler(this.c1FlexGridFiltrace_MouseClick);
            // 
            // btnInverze
            // 
            resources.ApplyResources(this.btnInverze, "btnInverze");
            this.btnInverze.Name = "btnInverze";
            this.helpProvider.SetShowHelp(this.btnInverze, ((bool)(resources.GetObject("btnInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnInverze, resources.GetString("btnInverze.ToolTipTitle"));
            this.btnInverze.Click += new System.EventHandler(this.btnInverze_Click);
            // 
            // btnNic
            // 
            resources.ApplyResources(this.btnNic, "btnNic");
            this.btnNic.Name = "btnNic";
            this.helpProvider.SetShowHelp(this.btnNic, ((bool)(resources.GetObject("btnNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnNic, resources.GetString("btnNic.ToolTipTitle"));
            this.btnNic.Click += new System.EventHandler(this.btnNic_Click);
            // 
            // btnVsechno
            // 
            resources.ApplyResources(this.btnVsechno, "btnVsechno");
            this.btnVsechno.Name = "btnVsechno";
            this.helpProvider.SetShowHelp(this.btnVsechno, ((bool)(resources.GetObject("btnVsechno.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnVsechno, resources.GetString("btnVsechno.ToolTipTitle"));
            this.btnVsechno.Click += new System.EventHandler(this.btnVsechno_Click);
            // 
            // flex
            // 
            this.flex.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            resources.ApplyResources(this.flex, "flex");
            this.flex.AutoResize = false;
            this.flex.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this.flex.BackColor = System.Drawing.SystemColors.Window;
            this.flex.Name = "flex";
            this.flex.Rows.Count = 1;
            this.flex.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.helpProvider.SetShowHelp(this.flex, ((bool)(resources.GetObject("flex.ShowHelp"))));
            this.flex.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flex.Styles"));
            this.toolTip.SetToolTipTitle(this.flex, resources.GetString("flex.ToolTipTitle"));
            this.flex.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.flex_AfterDragColumn);
            this.flex.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.flex_AfterSort);
            this.flex.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_AfterResizeColumn);
            this.flex.AfterScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.flex_AfterScroll);
            this.flex.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_BeforeEdit);
            this.flex.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_AfterEdit);
            this.flex.KeyUp += new System.Windows.Forms.KeyEventHandler(this.flex_KeyUp);
            this.flex.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flex_MouseClick);
            this.flex.MouseMove += new System.Windows.Forms.MouseEventHandler(this.flex_MouseMove);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelUdajeSdruzeni, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel11, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel7, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel10, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel9, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.panel13, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // panelUdajeSdruzeni
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panelUdajeSdruzeni, 2);
            this.panelUdajeSdruzeni.Controls.Add(this.chBDocerpane);
            this.panelUdajeSdruzeni.Controls.Add(this.bPrevzitMnozstvi);
            this.panelUdajeSdruzeni.Controls.Add(this.lblChyba);
            this.panelUdajeSdruzeni.Controls.Add(this.label4);
            this.panelUdajeSdruzeni.Controls.Add(this.c1TBProcPrecerpProv);
            this.panelUdajeSdruzeni.Controls.Add(this.chBPrecerpProv);
            this.panelUdajeSdruzeni.Controls.Add(this.label6);
            this.panelUdajeSdruzeni.Controls.Add(this.c1TBProcPrecerpFakt);
            this.panelUdajeSdruzeni.Controls.Add(this.chBPrecerpFakt);
            this.panelUdajeSdruzeni.Controls.Add(this.chbSubd);
            this.panelUdajeSdruzeni.Controls.Add(this.label5);
            this.panelUdajeSdruzeni.Controls.Add(this.c1TextBox2);
            this.panelUdajeSdruzeni.Controls.Add(this.checkBox1);
            this.panelUdajeSdruzeni.Controls.Add(this.checkBox3);
            this.panelUdajeSdruzeni.Controls.Add(this.c1TextBox1);
            resources.ApplyResources(this.panelUdajeSdruzeni, "panelUdajeSdruzeni");
            this.panelUdajeSdruzeni.Name = "panelUdajeSdruzeni";
            this.helpProvider.SetShowHelp(this.panelUdajeSdruzeni, ((bool)(resources.GetObject("panelUdajeSdruzeni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelUdajeSdruzeni, resources.GetString("panelUdajeSdruzeni.ToolTipTitle"));
            // 
            // bPrevzitMnozstvi
            // 
            resources.ApplyResources(this.bPrevzitMnozstvi, "bPrevzitMnozstvi");
            this.bPrevzitMnozstvi.Name = "bPrevzitMnozstvi";
            this.toolTip.SetToolTipTitle(this.bPrevzitMnozstvi, resources.GetString("bPrevzitMnozstvi.ToolTipTitle"));
            this.bPrevzitMnozstvi.UseVisualStyleBackColor = true;
            this.bPrevzitMnozstvi.Click += new System.EventHandler(this.bPrevzitMnozstvi_Click);
            // 
            // lblChyba
            // 
            resources.ApplyResources(this.lblChyba, "lblChyba");
            this.lblChyba.ForeColor = System.Drawing.Color.Red;
            this.lblChyba.Name = "lblChyba";
            this.toolTip.SetToolTipTitle(this.lblChyba, resources.GetString("lblChyba.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // c1TBProcPrecerpProv
            // 
            this.c1TBProcPrecerpProv.AcceptsTab = false;
            this.c1TBProcPrecerpProv.AllowDbNull = false;
            this.c1TBProcPrecerpProv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBProcPrecerpProv.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBProcPrecerpProv.CaseSensitive = false;
            this.c1TBProcPrecerpProv.CopyWithLiterals = true;
            this.c1TBProcPrecerpProv.Culture = 0;
            this.c1TBProcPrecerpProv.CurrentTimeZone = true;
            this.c1TBProcPrecerpProv.CustomFormat = "";
            this.c1TBProcPrecerpProv.DataSource = null;
            this.c1TBProcPrecerpProv.DataType = typeof(string);
            this.c1TBProcPrecerpProv.DateTimeInput = true;
            this.c1TBProcPrecerpProv.EditMask = null;
            this.c1TBProcPrecerpProv.EmptyAsNull = false;
            resources.ApplyResources(this.c1TBProcPrecerpProv, "c1TBProcPrecerpProv");
            this.c1TBProcPrecerpProv.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TBProcPrecerpProv.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TBProcPrecerpProv.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TBProcPrecerpProv.MaxLength = 32767;
            this.c1TBProcPrecerpProv.Multiline = false;
            this.c1TBProcPrecerpProv.Name = "c1TBProcPrecerpProv";
            this.c1TBProcPrecerpProv.NullText = "";
            this.c1TBProcPrecerpProv.PasswordChar = '\0';
            this.c1TBProcPrecerpProv.PovinnePole = false;
            this.c1TBProcPrecerpProv.ReadOnly = false;
            this.c1TBProcPrecerpProv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TBProcPrecerpProv, ((bool)(resources.GetObject("c1TBProcPrecerpProv.ShowHelp"))));
            this.c1TBProcPrecerpProv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TBProcPrecerpProv, resources.GetString("c1TBProcPrecerpProv.ToolTipTitle"));
            this.c1TBProcPrecerpProv.TrimEnd = true;
            this.c1TBProcPrecerpProv.TrimStart = false;
            this.c1TBProcPrecerpProv.UserCultureOverride = true;
            this.c1TBProcPrecerpProv.Value = ((object)("0"));
            this.c1TBProcPrecerpProv.WordWrap = true;
            // 
            // chBPrecerpProv
            // 
            resources.ApplyResources(this.chBPrecerpProv, "chBPrecerpProv");
            this.chBPrecerpProv.Name = "chBPrecerpProv";
            this.helpProvider.SetShowHelp(this.chBPrecerpProv, ((bool)(resources.GetObject("chBPrecerpProv.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBPrecerpProv, resources.GetString("chBPrecerpProv.ToolTipTitle"));
            this.chBPrecerpProv.CheckedChanged += new System.EventHandler(this.chBPrecerpProv_CheckedChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // c1TBProcPrecerpFakt
            // 
            this.c1TBProcPrecerpFakt.AcceptsTab = false;
            this.c1TBProcPrecerpFakt.AllowDbNull = false;
            this.c1TBProcPrecerpFakt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBProcPrecerpFakt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBProcPrecerpFakt.CaseSensitive = false;
            this.c1TBProcPrecerpFakt.CopyWithLiterals = true;
            this.c1TBProcPrecerpFakt.Culture = 0;
            this.c1TBProcPrecerpFakt.CurrentTimeZone = true;
            this.c1TBProcPrecerpFakt.CustomFormat = "";
            this.c1TBProcPrecerpFakt.DataSource = null;
            this.c1TBProcPrecerpFakt.DataType = typeof(string);
            this.c1TBProcPrecerpFakt.DateTimeInput = true;
            this.c1TBProcPrecerpFakt.EditMask = null;
            this.c1TBProcPrecerpFakt.EmptyAsNull = false;
            resources.ApplyResources(this.c1TBProcPrecerpFakt, "c1TBProcPrecerpFakt");
            this.c1TBProcPrecerpFakt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TBProcPrecerpFakt.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TBProcPrecerpFakt.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TBProcPrecerpFakt.MaxLength = 32767;
            this.c1TBProcPrecerpFakt.Multiline = false;
            this.c1TBProcPrecerpFakt.Name = "c1TBProcPrecerpFakt";
            this.c1TBProcPrecerpFakt.NullText = "";
            this.c1TBProcPrecerpFakt.PasswordChar = '\0';
            this.c1TBProcPrecerpFakt.PovinnePole = false;
            this.c1TBProcPrecerpFakt.ReadOnly = false;
            this.c1TBProcPrecerpFakt.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TBProcPrecerpFakt, ((bool)(resources.GetObject("c1TBProcPrecerpFakt.ShowHelp"))));
            this.c1TBProcPrecerpFakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TBProcPrecerpFakt, resources.GetString("c1TBProcPrecerpFakt.ToolTipTitle"));
            this.c1TBProcPrecerpFakt.TrimEnd = true;
            this.c1TBProcPrecerpFakt.TrimStart = false;
            this.c1TBProcPrecerpFakt.UserCultureOverride = true;
            this.c1TBProcPrecerpFakt.Value = ((object)("0"));
            this.c1TBProcPrecerpFakt.WordWrap = true;
            this.c1TBProcPrecerpFakt.Validated += new System.EventHandler(this.c1TextBox3_Validated);
            // 
            // chBPrecerpFakt
            // 
            resources.ApplyResources(this.chBPrecerpFakt, "chBPrecerpFakt");
            this.chBPrecerpFakt.Name = "chBPrecerpFakt";
            this.helpProvider.SetShowHelp(this.chBPrecerpFakt, ((bool)(resources.GetObject("chBPrecerpFakt.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBPrecerpFakt, resources.GetString("chBPrecerpFakt.ToolTipTitle"));
            this.chBPrecerpFakt.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // chbSubd
            // 
            resources.ApplyResources(this.chbSubd, "chbSubd");
            this.chbSubd.Name = "chbSubd";
            this.helpProvider.SetShowHelp(this.chbSubd, ((bool)(resources.GetObject("chbSubd.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbSubd, resources.GetString("chbSubd.ToolTipTitle"));
            this.chbSubd.CheckedChanged += new System.EventHandler(this.chbSubd_CheckedChanged_1);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // c1TextBox2
            // 
            this.c1TextBox2.AcceptsTab = false;
            this.c1TextBox2.AllowDbNull = false;
            this.c1TextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox2.CaseSensitive = false;
            this.c1TextBox2.CopyWithLiterals = true;
            this.c1TextBox2.Culture = 0;
            this.c1TextBox2.CurrentTimeZone = true;
            this.c1TextBox2.CustomFormat = "";
            this.c1TextBox2.DataSource = null;
            this.c1TextBox2.DataType = typeof(decimal);
            this.c1TextBox2.DateTimeInput = true;
            this.c1TextBox2.EditMask = null;
            this.c1TextBox2.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox2, "c1TextBox2");
            this.c1TextBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox2.MaxLength = 32767;
            this.c1TextBox2.Multiline = false;
            this.c1TextBox2.Name = "c1TextBox2";
            this.c1TextBox2.NullText = "";
            this.c1TextBox2.PasswordChar = '\0';
            this.c1TextBox2.PovinnePole = false;
            this.c1TextBox2.ReadOnly = false;
            this.c1TextBox2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox2, ((bool)(resources.GetObject("c1TextBox2.ShowHelp"))));
            this.c1TextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox2, resources.GetString("c1TextBox2.ToolTipTitle"));
            this.c1TextBox2.TrimEnd = true;
            this.c1TextBox2.TrimStart = false;
            this.c1TextBox2.UserCultureOverride = true;
            this.c1TextBox2.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.c1TextBox2.WordWrap = true;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.helpProvider.SetShowHelp(this.checkBox3, ((bool)(resources.GetObject("checkBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox3, resources.GetString("checkBox3.ToolTipTitle"));
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // c1TextBox1
            // 
            this.c1TextBox1.AcceptsTab = false;
            this.c1TextBox1.AllowDbNull = false;
            this.c1TextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.CaseSensitive = false;
            this.c1TextBox1.CopyWithLiterals = true;
            this.c1TextBox1.Culture = 0;
            this.c1TextBox1.CurrentTimeZone = true;
            this.c1TextBox1.CustomFormat = "";
            this.c1TextBox1.DataSource = null;
            this.c1TextBox1.DataType = typeof(string);
            this.c1TextBox1.DateTimeInput = true;
            this.c1TextBox1.EditMask = null;
            this.c1TextBox1.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox1, "c1TextBox1");
            this.c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox1.MaxLength = 32767;
            this.c1TextBox1.Multiline = false;
            this.c1TextBox1.Name = "c1TextBox1";
            this.c1TextBox1.NullText = "";
            this.c1TextBox1.PasswordChar = '\0';
            this.c1TextBox1.PovinnePole = false;
            this.c1TextBox1.ReadOnly = false;
            this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox1, ((bool)(resources.GetObject("c1TextBox1.ShowHelp"))));
            this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTipTitle"));
            this.c1TextBox1.TrimEnd = true;
            this.c1TextBox1.TrimStart = false;
            this.c1TextBox1.UserCultureOverride = true;
            this.c1TextBox1.Value = ((object)("0"));
            this.c1TextBox1.WordWrap = true;
            this.c1TextBox1.ValueChanged += new System.EventHandler(this.c1TextBox1_TextChanged);
            this.c1TextBox1.Enter += new System.EventHandler(this.c1TextBox1_Enter);
            this.c1TextBox1.Leave += new System.EventHandler(this.c1TextBox1_Leave);
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownPanel1, 2);
            this.dropDownPanel1.Controls.Add(this.panel5);
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.ExpandedHeight = 80;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rbDod);
            this.panel5.Controls.Add(this.rbPuvmn);
            this.panel5.Controls.Add(this.cbVyberDodatku);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // rbDod
            // 
            resources.ApplyResources(this.rbDod, "rbDod");
            this.rbDod.Name = "rbDod";
            this.helpProvider.SetShowHelp(this.rbDod, ((bool)(resources.GetObject("rbDod.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbDod, resources.GetString("rbDod.ToolTipTitle"));
            // 
            // rbPuvmn
            // 
            this.rbPuvmn.Checked = true;
            resources.ApplyResources(this.rbPuvmn, "rbPuvmn");
            this.rbPuvmn.Name = "rbPuvmn";
            this.helpProvider.SetShowHelp(this.rbPuvmn, ((bool)(resources.GetObject("rbPuvmn.ShowHelp"))));
            this.rbPuvmn.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbPuvmn, resources.GetString("rbPuvmn.ToolTipTitle"));
            this.rbPuvmn.CheckedChanged += new System.EventHandler(this.rbPuvmn_CheckedChanged);
            // 
            // cbVyberDodatku
            // 
            resources.ApplyResources(this.cbVyberDodatku, "cbVyberDodatku");
            this.cbVyberDodatku.Name = "cbVyberDodatku";
            this.helpProvider.SetShowHelp(this.cbVyberDodatku, ((bool)(resources.GetObject("cbVyberDodatku.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbVyberDodatku, resources.GetString("cbVyberDodatku.ToolTipTitle"));
            this.cbVyberDodatku.SelectedIndexChanged += new System.EventHandler(this.cbVyberDodatku_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.textBoxCisloProtokolu);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            this.panel1.Click += new System.EventHandler(this.panel1_Click);
            // 
            // button1
            // 
            this.button1.Image = global::AspeClient.modulRealizace.Properties.Resources.hromadna_zmena_zjistovacich;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxCisloProtokolu
            // 
            this.textBoxCisloProtokolu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.textBoxCisloProtokolu.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxCisloProtokolu.EmptyORFull = true;
            resources.ApplyResources(this.textBoxCisloProtokolu, "textBoxCisloProtokolu");
            this.textBoxCisloProtokolu.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxCisloProtokolu.MaxLength = 13;
            this.textBoxCisloProtokolu.Multiline = false;
            this.textBoxCisloProtokolu.Name = "textBoxCisloProtokolu";
            this.textBoxCisloProtokolu.PovinnePole = false;
            this.textBoxCisloProtokolu.ReadOnly = false;
            this.textBoxCisloProtokolu.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxCisloProtokolu, ((bool)(resources.GetObject("textBoxCisloProtokolu.ShowHelp"))));
            this.textBoxCisloProtokolu.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxCisloProtokolu, resources.GetString("textBoxCisloProtokolu.ToolTipTitle"));
            this.textBoxCisloProtokolu.Leave += new System.EventHandler(this.textBoxCisloProtokolu_Leave);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label7);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.tableLayoutPanel1.SetColumnSpan(this.panel11, 3);
            this.panel11.Controls.Add(this.panelSeznam);
            this.panel11.Name = "panel11";
            this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chBZapocit);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.c1dateMesicARokProtokolu);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // c1dateMesicARokProtokolu
            // 
            this.c1dateMesicARokProtokolu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateMesicARokProtokolu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateMesicARokProtokolu.Checked = true;
            this.c1dateMesicARokProtokolu.CustomFormat = null;
            resources.ApplyResources(this.c1dateMesicARokProtokolu, "c1dateMesicARokProtokolu");
            this.c1dateMesicARokProtokolu.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1dateMesicARokProtokolu.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1dateMesicARokProtokolu.Name = "c1dateMesicARokProtokolu";
            this.c1dateMesicARokProtokolu.NullValue = " ";
            this.c1dateMesicARokProtokolu.PovinnePole = false;
            this.c1dateMesicARokProtokolu.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1dateMesicARokProtokolu, ((bool)(resources.GetObject("c1dateMesicARokProtokolu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1dateMesicARokProtokolu, resources.GetString("c1dateMesicARokProtokolu.ToolTipTitle"));
            this.c1dateMesicARokProtokolu.Value = new System.DateTime(2014, 7, 24, 0, 0, 0, 0);
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            this.helpProvider.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
            // 
            // panel10
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel10, 2);
            this.panel10.Controls.Add(this.label1);
            this.panel10.Controls.Add(this.ucAutoLookUpTextBoxObjednatel);
            this.panel10.Controls.Add(this.cBTypDph);
            this.panel10.Controls.Add(this.cBsazbaDPH);
            this.panel10.Controls.Add(this.label22);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            this.helpProvider.SetShowHelp(this.panel10, ((bool)(resources.GetObject("panel10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBoxObjednatel
            // 
            this.ucAutoLookUpTextBoxObjednatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxObjednatel.ExpressionFilter = "";
            this.ucAutoLookUpTextBoxObjednatel.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUpTextBoxObjednatel, "ucAutoLookUpTextBoxObjednatel");
            this.ucAutoLookUpTextBoxObjednatel.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ucAutoLookUpTextBoxObjednatel.Name = "ucAutoLookUpTextBoxObjednatel";
            this.ucAutoLookUpTextBoxObjednatel.ReadOnly = false;
            this.ucAutoLookUpTextBoxObjednatel.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxObjednatel.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxObjednatel, ((bool)(resources.GetObject("ucAutoLookUpTextBoxObjednatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxObjednatel, resources.GetString("ucAutoLookUpTextBoxObjednatel.ToolTipTitle"));
            this.ucAutoLookUpTextBoxObjednatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Objednatele;
            this.ucAutoLookUpTextBoxObjednatel.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUpTextBoxObjednatel_OnKodXChanged);
            // 
            // cBTypDph
            // 
            this.cBTypDph.FormattingEnabled = true;
            this.cBTypDph.Items.AddRange(new object[] {
            resources.GetString("cBTypDph.Items"),
            resources.GetString("cBTypDph.Items1"),
            resources.GetString("cBTypDph.Items2")});
            resources.ApplyResources(this.cBTypDph, "cBTypDph");
            this.cBTypDph.Name = "cBTypDph";
            this.helpProvider.SetShowHelp(this.cBTypDph, ((bool)(resources.GetObject("cBTypDph.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cBTypDph, resources.GetString("cBTypDph.ToolTipTitle"));
            this.cBTypDph.SelectedIndexChanged += new System.EventHandler(this.cBTypDph_SelectedIndexChanged);
            // 
            // cBsazbaDPH
            // 
            this.cBsazbaDPH.FormattingEnabled = true;
            resources.ApplyResources(this.cBsazbaDPH, "cBsazbaDPH");
            this.cBsazbaDPH.Name = "cBsazbaDPH";
            this.helpProvider.SetShowHelp(this.cBsazbaDPH, ((bool)(resources.GetObject("cBsazbaDPH.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cBsazbaDPH, resources.GetString("cBsazbaDPH.ToolTipTitle"));
            this.cBsazbaDPH.SelectedIndexChanged += new System.EventHandler(this.cBsazbaDPH_SelectedIndexChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.helpProvider.SetShowHelp(this.label22, ((bool)(resources.GetObject("label22.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label22, resources.GetString("label22.ToolTipTitle"));
            // 
            // panel9
            // 
            resources.ApplyResources(this.panel9, "panel9");
            this.tableLayoutPanel1.SetColumnSpan(this.panel9, 3);
            this.panel9.Name = "panel9";
            this.helpProvider.SetShowHelp(this.panel9, ((bool)(resources.GetObject("panel9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel9, resources.GetString("panel9.ToolTipTitle"));
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.label21);
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            this.helpProvider.SetShowHelp(this.panel13, ((bool)(resources.GetObject("panel13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel13, resources.GetString("panel13.ToolTipTitle"));
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // chBDocerpane
            // 
            resources.ApplyResources(this.chBDocerpane, "chBDocerpane");
            this.chBDocerpane.Name = "chBDocerpane";
            this.helpProvider.SetShowHelp(this.chBDocerpane, ((bool)(resources.GetObject("chBDocerpane.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBDocerpane, resources.GetString("chBDocerpane.ToolTipTitle"));
            this.chBDocerpane.CheckedChanged += new System.EventHandler(this.chBDocerpane_CheckedChanged);
            // 
            // frmTvorbaZPProcentem
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelTlacitka);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTvorbaZPProcentem";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmHromadneCerpani_Load);
            this.Resize += new System.EventHandler(this.frmHromadneCerpani_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelTlacitka.ResumeLayout(false);
            this.panelSeznam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGridFiltrace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flex)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelUdajeSdruzeni.ResumeLayout(false);
            this.panelUdajeSdruzeni.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBProcPrecerpProv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBProcPrecerpFakt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
            this.dropDownPanel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1dateMesicARokProtokolu)).EndInit();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
