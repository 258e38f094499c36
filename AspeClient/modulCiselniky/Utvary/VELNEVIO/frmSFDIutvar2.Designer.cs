namespace AspeClient.modulCiselniky.Utvary.VELNEVIO {
	partial class frmSFDIutvar2 {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSFDIutvar2));
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lbDatumOdeslani = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.tbDatumOdeslani = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.c1Uvolneno = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.dtpRokPlanRozpis = new AspeClient.SdileneCtrls.TextBoxs.MonthPicker();
			this.aspePanel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.grid = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
			this.label1 = new System.Windows.Forms.Label();
			this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.c1CerpanoVELNEVIO = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.c1ZesmluvnenoVELNEVIO = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.c1UvolnenoVELNEVIO = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.c1CerpanoOstatni = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.c1ZesmluvnenoOstatni = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.c1UvolnenoOstatni = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.c1Cerpano = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.c1Zesmluvneno = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.btListLimits = new System.Windows.Forms.Button();
			this.btSetNewLimit = new System.Windows.Forms.Button();
			this.c1FlexGrid_RememberSupport1 = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.bInverze = new System.Windows.Forms.Button();
			this.bNic = new System.Windows.Forms.Button();
			this.bVse = new System.Windows.Forms.Button();
			this.ucAutoLookUpTextBox1 = new ucAutoLookUpTextBox();
			this.btnKontrolaDat = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1Uvolneno)).BeginInit();
			this.aspePanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CerpanoVELNEVIO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1ZesmluvnenoVELNEVIO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1UvolnenoVELNEVIO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CerpanoOstatni)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1ZesmluvnenoOstatni)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1UvolnenoOstatni)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1Cerpano)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1Zesmluvneno)).BeginInit();
			this.aspePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid_RememberSupport1)).BeginInit();
			this.SuspendLayout();
			// 
			// button2
			// 
			this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button2.Location = new System.Drawing.Point(528, 491);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 4;
			this.button2.Text = "Zavřít";
			this.toolTip.SetToolTipTitle(this.button2, "");
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.zavri_button_Click);
			// 
			// button1
			// 
			this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button1.Location = new System.Drawing.Point(447, 491);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 3;
			this.button1.Text = "Uložit";
			this.toolTip.SetToolTipTitle(this.button1, "");
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.uloz_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(401, 295);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(82, 20);
			this.label3.TabIndex = 21;
			this.label3.Text = "Zesmluvněno";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.label3, "");
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.TabIndex = 17;
			this.label2.Text = "Zobrazení za rok";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.label2, "");
			// 
			// lbDatumOdeslani
			// 
			this.lbDatumOdeslani.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lbDatumOdeslani.Location = new System.Drawing.Point(792, 492);
			this.lbDatumOdeslani.Name = "lbDatumOdeslani";
			this.lbDatumOdeslani.Size = new System.Drawing.Size(176, 20);
			this.lbDatumOdeslani.TabIndex = 24;
			this.lbDatumOdeslani.Text = "Odesláno ke kontrole";
			this.lbDatumOdeslani.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.lbDatumOdeslani, "");
			// 
			// button3
			// 
			this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button3.BackgroundImage = ((System.Drawing.Image)(resCis.aldemex_ikony_24));
			this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.button3.FlatAppearance.BorderSize = 0;
			this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button3.Location = new System.Drawing.Point(808, 485);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(25, 34);
			this.button3.TabIndex = 26;
			this.toolTip.SetToolTip(this.button3, "Odeslat data do kontrolní DB");
			this.toolTip.SetToolTipTitle(this.button3, "");
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// tbDatumOdeslani
			// 
			this.tbDatumOdeslani.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.tbDatumOdeslani.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.tbDatumOdeslani.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.tbDatumOdeslani.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.tbDatumOdeslani.EmptyORFull = true;
			this.tbDatumOdeslani.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.tbDatumOdeslani.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbDatumOdeslani.Location = new System.Drawing.Point(969, 494);
			this.tbDatumOdeslani.Margin = new System.Windows.Forms.Padding(0);
			this.tbDatumOdeslani.MaxLength = 100;
			this.tbDatumOdeslani.Multiline = false;
			this.tbDatumOdeslani.Name = "tbDatumOdeslani";
			this.tbDatumOdeslani.Padding = new System.Windows.Forms.Padding(1);
			this.tbDatumOdeslani.PasswordChar = '\0';
			this.tbDatumOdeslani.PovinnePole = false;
			this.tbDatumOdeslani.ReadOnly = true;
			this.tbDatumOdeslani.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.tbDatumOdeslani, false);
			this.tbDatumOdeslani.Size = new System.Drawing.Size(95, 20);
			this.tbDatumOdeslani.TabIndex = 25;
			this.tbDatumOdeslani.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbDatumOdeslani.TextBoxColor = System.Drawing.SystemColors.Control;
			this.toolTip.SetToolTipTitle(this.tbDatumOdeslani, "");
			// 
			// c1Uvolneno
			// 
			this.c1Uvolneno.AcceptsTab = false;
			this.c1Uvolneno.AllowDbNull = true;
			this.c1Uvolneno.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1Uvolneno.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1Uvolneno.CaseSensitive = false;
			this.c1Uvolneno.CopyWithLiterals = true;
			this.c1Uvolneno.Culture = 0;
			this.c1Uvolneno.CurrentTimeZone = true;
			this.c1Uvolneno.CustomFormat = "";
			this.c1Uvolneno.DataSource = null;
			this.c1Uvolneno.DataType = typeof(decimal);
			this.c1Uvolneno.DateTimeInput = false;
			this.c1Uvolneno.EditMask = null;
			this.c1Uvolneno.EmptyAsNull = false;
			this.c1Uvolneno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.c1Uvolneno.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1Uvolneno.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
			this.c1Uvolneno.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.c1Uvolneno.Location = new System.Drawing.Point(927, 324);
			this.c1Uvolneno.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
			this.c1Uvolneno.MaxLength = 32767;
			this.c1Uvolneno.Multiline = false;
			this.c1Uvolneno.Name = "c1Uvolneno";
			this.c1Uvolneno.NullText = "";
			this.c1Uvolneno.Padding = new System.Windows.Forms.Padding(1);
			this.c1Uvolneno.PasswordChar = '\0';
			this.c1Uvolneno.PovinnePole = false;
			this.c1Uvolneno.ReadOnly = true;
			this.c1Uvolneno.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.c1Uvolneno.Size = new System.Drawing.Size(130, 20);
			this.c1Uvolneno.TabIndex = 18;
			this.c1Uvolneno.Text = "0,00";
			this.c1Uvolneno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTipTitle(this.c1Uvolneno, "");
			this.c1Uvolneno.TrimEnd = true;
			this.c1Uvolneno.TrimStart = false;
			this.c1Uvolneno.UserCultureOverride = true;
			this.c1Uvolneno.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.c1Uvolneno.WordWrap = true;
			// 
			// dtpRokPlanRozpis
			// 
			this.dtpRokPlanRozpis.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.dtpRokPlanRozpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.dtpRokPlanRozpis.Location = new System.Drawing.Point(119, 16);
			this.dtpRokPlanRozpis.Name = "dtpRokPlanRozpis";
			this.dtpRokPlanRozpis.Padding = new System.Windows.Forms.Padding(1);
			this.dtpRokPlanRozpis.Size = new System.Drawing.Size(75, 20);
			this.dtpRokPlanRozpis.TabIndex = 16;
			this.toolTip.SetToolTipTitle(this.dtpRokPlanRozpis, "");
			this.dtpRokPlanRozpis.Value = new System.DateTime(2016, 8, 26, 13, 11, 16, 182);
			// 
			// aspePanel2
			// 
			this.aspePanel2.BackColor = System.Drawing.Color.White;
			this.aspePanel2.Controls.Add(this.grid);
			this.aspePanel2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.aspePanel2.HeaderHeight = 24;
			this.aspePanel2.HeaderText = "Plán / skutečné čerpání v Kč z prostředků VELNEVIO";
			this.aspePanel2.HomeLocation = new System.Drawing.Point(12, 12);
			this.aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.aspePanel2.Location = new System.Drawing.Point(12, 12);
			this.aspePanel2.Name = "aspePanel2";
			this.helpProvider.SetShowHelp(this.aspePanel2, false);
			this.aspePanel2.Size = new System.Drawing.Size(388, 355);
			this.aspePanel2.TabIndex = 15;
			this.toolTip.SetToolTipTitle(this.aspePanel2, "");
			// 
			// grid
			// 
			this.grid._boolPiicaSupportEnabled = false;
			this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grid.BackColor = System.Drawing.SystemColors.Window;
			this.grid.ColumnInfo = "10,1,0,0,0,100,Columns:";
			this.grid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.grid.Location = new System.Drawing.Point(0, 25);
			this.grid.Name = "c1FGRMS_OsloveniDodavatele";
			this.grid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this.helpProvider.SetShowHelp(this.grid, false);
			this.grid.Size = new System.Drawing.Size(385, 327);
			this.grid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FGRMS_OsloveniDodavatele.Styles"));
			this.grid.TabIndex = 17;
			this.toolTip.SetToolTipTitle(this.grid, "");
			this.grid.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.c1FGRMS_OsloveniDodavatele_AfterDragColumn);
			this.grid.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGRMS_OsloveniDodavatele_AfterResizeColumn);
			this.grid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGRMS_OsloveniDodavatele_AfterEdit);
			this.grid.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGRMS_OsloveniDodavatele_SetupEditor);
			this.grid.Click += new System.EventHandler(this.c1FGRMS_OsloveniDodavatele_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(214, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.TabIndex = 28;
			this.label1.Text = "ISPROFOND";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.label1, "");
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.ItemSize = new System.Drawing.Size(0, 33);
			this.tabControl1.Location = new System.Drawing.Point(0, 42);
			this.tabControl1.MinimumSize = new System.Drawing.Size(640, 400);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(1081, 430);
			this.tabControl1.TabIndex = 31;
			this.toolTip.SetToolTipTitle(this.tabControl1, "");
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Controls.Add(this.label12);
			this.tabPage1.Controls.Add(this.label13);
			this.tabPage1.Controls.Add(this.c1CerpanoVELNEVIO);
			this.tabPage1.Controls.Add(this.c1ZesmluvnenoVELNEVIO);
			this.tabPage1.Controls.Add(this.label14);
			this.tabPage1.Controls.Add(this.c1UvolnenoVELNEVIO);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.label9);
			this.tabPage1.Controls.Add(this.c1CerpanoOstatni);
			this.tabPage1.Controls.Add(this.c1ZesmluvnenoOstatni);
			this.tabPage1.Controls.Add(this.label10);
			this.tabPage1.Controls.Add(this.c1UvolnenoOstatni);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.c1Cerpano);
			this.tabPage1.Controls.Add(this.c1Zesmluvneno);
			this.tabPage1.Controls.Add(this.aspePanel1);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.c1Uvolneno);
			this.tabPage1.Controls.Add(this.aspePanel2);
			this.tabPage1.Location = new System.Drawing.Point(4, 37);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(1073, 389);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Plán/Skutečnost";
			this.toolTip.SetToolTipTitle(this.tabPage1, "");
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(927, 276);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(130, 20);
			this.label11.TabIndex = 40;
			this.label11.Text = "Celkem zdroje";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTipTitle(this.label11, "");
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(838, 351);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(87, 20);
			this.label12.TabIndex = 39;
			this.label12.Text = "Čerpáno";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.label12, "");
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(861, 323);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(64, 20);
			this.label13.TabIndex = 38;
			this.label13.Text = "Uvolněno";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.label13, "");
			// 
			// c1CerpanoVELNEVIO
			// 
			this.c1CerpanoVELNEVIO.AcceptsTab = false;
			this.c1CerpanoVELNEVIO.AllowDbNull = true;
			this.c1CerpanoVELNEVIO.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1CerpanoVELNEVIO.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1CerpanoVELNEVIO.CaseSensitive = false;
			this.c1CerpanoVELNEVIO.CopyWithLiterals = true;
			this.c1CerpanoVELNEVIO.Culture = 0;
			this.c1CerpanoVELNEVIO.CurrentTimeZone = true;
			this.c1CerpanoVELNEVIO.CustomFormat = "";
			this.c1CerpanoVELNEVIO.DataSource = null;
			this.c1CerpanoVELNEVIO.DataType = typeof(decimal);
			this.c1CerpanoVELNEVIO.DateTimeInput = false;
			this.c1CerpanoVELNEVIO.EditMask = null;
			this.c1CerpanoVELNEVIO.EmptyAsNull = false;
			this.c1CerpanoVELNEVIO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.c1CerpanoVELNEVIO.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1CerpanoVELNEVIO.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
			this.c1CerpanoVELNEVIO.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.c1CerpanoVELNEVIO.Location = new System.Drawing.Point(485, 352);
			this.c1CerpanoVELNEVIO.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
			this.c1CerpanoVELNEVIO.MaxLength = 32767;
			this.c1CerpanoVELNEVIO.Multiline = false;
			this.c1CerpanoVELNEVIO.Name = "c1CerpanoVELNEVIO";
			this.c1CerpanoVELNEVIO.NullText = "";
			this.c1CerpanoVELNEVIO.Padding = new System.Windows.Forms.Padding(1);
			this.c1CerpanoVELNEVIO.PasswordChar = '\0';
			this.c1CerpanoVELNEVIO.PovinnePole = false;
			this.c1CerpanoVELNEVIO.ReadOnly = true;
			this.c1CerpanoVELNEVIO.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.c1CerpanoVELNEVIO.Size = new System.Drawing.Size(130, 20);
			this.c1CerpanoVELNEVIO.TabIndex = 37;
			this.c1CerpanoVELNEVIO.Text = "0,00";
			this.c1CerpanoVELNEVIO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTipTitle(this.c1CerpanoVELNEVIO, "");
			this.c1CerpanoVELNEVIO.TrimEnd = true;
			this.c1CerpanoVELNEVIO.TrimStart = false;
			this.c1CerpanoVELNEVIO.UserCultureOverride = true;
			this.c1CerpanoVELNEVIO.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.c1CerpanoVELNEVIO.WordWrap = true;
			// 
			// c1ZesmluvnenoVELNEVIO
			// 
			this.c1ZesmluvnenoVELNEVIO.AcceptsTab = false;
			this.c1ZesmluvnenoVELNEVIO.AllowDbNull = true;
			this.c1ZesmluvnenoVELNEVIO.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1ZesmluvnenoVELNEVIO.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1ZesmluvnenoVELNEVIO.CaseSensitive = false;
			this.c1ZesmluvnenoVELNEVIO.CopyWithLiterals = true;
			this.c1ZesmluvnenoVELNEVIO.Culture = 0;
			this.c1ZesmluvnenoVELNEVIO.CurrentTimeZone = true;
			this.c1ZesmluvnenoVELNEVIO.CustomFormat = "";
			this.c1ZesmluvnenoVELNEVIO.DataSource = null;
			this.c1ZesmluvnenoVELNEVIO.DataType = typeof(decimal);
			this.c1ZesmluvnenoVELNEVIO.DateTimeInput = false;
			this.c1ZesmluvnenoVELNEVIO.EditMask = null;
			this.c1ZesmluvnenoVELNEVIO.EmptyAsNull = false;
			this.c1ZesmluvnenoVELNEVIO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.c1ZesmluvnenoVELNEVIO.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1ZesmluvnenoVELNEVIO.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
			this.c1ZesmluvnenoVELNEVIO.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.c1ZesmluvnenoVELNEVIO.Location = new System.Drawing.Point(485, 295);
			this.c1ZesmluvnenoVELNEVIO.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
			this.c1ZesmluvnenoVELNEVIO.MaxLength = 32767;
			this.c1ZesmluvnenoVELNEVIO.Multiline = false;
			this.c1ZesmluvnenoVELNEVIO.Name = "c1ZesmluvnenoVELNEVIO";
			this.c1ZesmluvnenoVELNEVIO.NullText = "";
			this.c1ZesmluvnenoVELNEVIO.Padding = new System.Windows.Forms.Padding(1);
			this.c1ZesmluvnenoVELNEVIO.PasswordChar = '\0';
			this.c1ZesmluvnenoVELNEVIO.PovinnePole = false;
			this.c1ZesmluvnenoVELNEVIO.ReadOnly = true;
			this.c1ZesmluvnenoVELNEVIO.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.c1ZesmluvnenoVELNEVIO.Size = new System.Drawing.Size(130, 20);
			this.c1ZesmluvnenoVELNEVIO.TabIndex = 36;
			this.c1ZesmluvnenoVELNEVIO.Text = "0,00";
			this.c1ZesmluvnenoVELNEVIO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTipTitle(this.c1ZesmluvnenoVELNEVIO, "");
			this.c1ZesmluvnenoVELNEVIO.TrimEnd = true;
			this.c1ZesmluvnenoVELNEVIO.TrimStart = false;
			this.c1ZesmluvnenoVELNEVIO.UserCultureOverride = true;
			this.c1ZesmluvnenoVELNEVIO.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.c1ZesmluvnenoVELNEVIO.WordWrap = true;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(843, 295);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(82, 20);
			this.label14.TabIndex = 35;
			this.label14.Text = "Zesmluvněno";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.label14, "");
			// 
			// c1UvolnenoVELNEVIO
			// 
			this.c1UvolnenoVELNEVIO.AcceptsTab = false;
			this.c1UvolnenoVELNEVIO.AllowDbNull = true;
			this.c1UvolnenoVELNEVIO.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1UvolnenoVELNEVIO.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1UvolnenoVELNEVIO.CaseSensitive = false;
			this.c1UvolnenoVELNEVIO.CopyWithLiterals = true;
			this.c1UvolnenoVELNEVIO.Culture = 0;
			this.c1UvolnenoVELNEVIO.CurrentTimeZone = true;
			this.c1UvolnenoVELNEVIO.CustomFormat = "";
			this.c1UvolnenoVELNEVIO.DataSource = null;
			this.c1UvolnenoVELNEVIO.DataType = typeof(decimal);
			this.c1UvolnenoVELNEVIO.DateTimeInput = false;
			this.c1UvolnenoVELNEVIO.EditMask = null;
			this.c1UvolnenoVELNEVIO.EmptyAsNull = false;
			this.c1UvolnenoVELNEVIO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.c1UvolnenoVELNEVIO.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1UvolnenoVELNEVIO.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
			this.c1UvolnenoVELNEVIO.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.c1UvolnenoVELNEVIO.Location = new System.Drawing.Point(485, 323);
			this.c1UvolnenoVELNEVIO.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
			this.c1UvolnenoVELNEVIO.MaxLength = 32767;
			this.c1UvolnenoVELNEVIO.Multiline = false;
			this.c1UvolnenoVELNEVIO.Name = "c1UvolnenoVELNEVIO";
			this.c1UvolnenoVELNEVIO.NullText = "";
			this.c1UvolnenoVELNEVIO.Padding = new System.Windows.Forms.Padding(1);
			this.c1UvolnenoVELNEVIO.PasswordChar = '\0';
			this.c1UvolnenoVELNEVIO.PovinnePole = false;
			this.c1UvolnenoVELNEVIO.ReadOnly = true;
			this.c1UvolnenoVELNEVIO.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.c1UvolnenoVELNEVIO.Size = new System.Drawing.Size(130, 20);
			this.c1UvolnenoVELNEVIO.TabIndex = 34;
			this.c1UvolnenoVELNEVIO.Text = "0,00";
			this.c1UvolnenoVELNEVIO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTipTitle(this.c1UvolnenoVELNEVIO, "");
			this.c1UvolnenoVELNEVIO.TrimEnd = true;
			this.c1UvolnenoVELNEVIO.TrimStart = false;
			this.c1UvolnenoVELNEVIO.UserCultureOverride = true;
			this.c1UvolnenoVELNEVIO.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.c1UvolnenoVELNEVIO.WordWrap = true;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(706, 276);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(130, 20);
			this.label7.TabIndex = 33;
			this.label7.Text = "Ostatní zdroje";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTipTitle(this.label7, "");
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(617, 351);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(87, 20);
			this.label8.TabIndex = 32;
			this.label8.Text = "Čerpáno";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.label8, "");
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(640, 323);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 20);
			this.label9.TabIndex = 31;
			this.label9.Text = "Uvolněno";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.label9, "");
			// 
			// c1CerpanoOstatni
			// 
			this.c1CerpanoOstatni.AcceptsTab = false;
			this.c1CerpanoOstatni.AllowDbNull = true;
			this.c1CerpanoOstatni.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1CerpanoOstatni.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1CerpanoOstatni.CaseSensitive = false;
			this.c1CerpanoOstatni.CopyWithLiterals = true;
			this.c1CerpanoOstatni.Culture = 0;
			this.c1CerpanoOstatni.CurrentTimeZone = true;
			this.c1CerpanoOstatni.CustomFormat = "";
			this.c1CerpanoOstatni.DataSource = null;
			this.c1CerpanoOstatni.DataType = typeof(decimal);
			this.c1CerpanoOstatni.DateTimeInput = false;
			this.c1CerpanoOstatni.EditMask = null;
			this.c1CerpanoOstatni.EmptyAsNull = false;
			this.c1CerpanoOstatni.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.c1CerpanoOstatni.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1CerpanoOstatni.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
			this.c1CerpanoOstatni.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.c1CerpanoOstatni.Location = new System.Drawing.Point(706, 352);
			this.c1CerpanoOstatni.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
			this.c1CerpanoOstatni.MaxLength = 32767;
			this.c1CerpanoOstatni.Multiline = false;
			this.c1CerpanoOstatni.Name = "c1CerpanoOstatni";
			this.c1CerpanoOstatni.NullText = "";
			this.c1CerpanoOstatni.Padding = new System.Windows.Forms.Padding(1);
			this.c1CerpanoOstatni.PasswordChar = '\0';
			this.c1CerpanoOstatni.PovinnePole = false;
			this.c1CerpanoOstatni.ReadOnly = true;
			this.c1CerpanoOstatni.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.c1CerpanoOstatni.Size = new System.Drawing.Size(130, 20);
			this.c1CerpanoOstatni.TabIndex = 30;
			this.c1CerpanoOstatni.Text = "0,00";
			this.c1CerpanoOstatni.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTipTitle(this.c1CerpanoOstatni, "");
			this.c1CerpanoOstatni.TrimEnd = true;
			this.c1CerpanoOstatni.TrimStart = false;
			this.c1CerpanoOstatni.UserCultureOverride = true;
			this.c1CerpanoOstatni.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.c1CerpanoOstatni.WordWrap = true;
			// 
			// c1ZesmluvnenoOstatni
			// 
			this.c1ZesmluvnenoOstatni.AcceptsTab = false;
			this.c1ZesmluvnenoOstatni.AllowDbNull = true;
			this.c1ZesmluvnenoOstatni.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1ZesmluvnenoOstatni.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1ZesmluvnenoOstatni.CaseSensitive = false;
			this.c1ZesmluvnenoOstatni.CopyWithLiterals = true;
			this.c1ZesmluvnenoOstatni.Culture = 0;
			this.c1ZesmluvnenoOstatni.CurrentTimeZone = true;
			this.c1ZesmluvnenoOstatni.CustomFormat = "";
			this.c1ZesmluvnenoOstatni.DataSource = null;
			this.c1ZesmluvnenoOstatni.DataType = typeof(decimal);
			this.c1ZesmluvnenoOstatni.DateTimeInput = false;
			this.c1ZesmluvnenoOstatni.EditMask = null;
			this.c1ZesmluvnenoOstatni.EmptyAsNull = false;
			this.c1ZesmluvnenoOstatni.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.c1ZesmluvnenoOstatni.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1ZesmluvnenoOstatni.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
			this.c1ZesmluvnenoOstatni.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.c1ZesmluvnenoOstatni.Location = new System.Drawing.Point(706, 296);
			this.c1ZesmluvnenoOstatni.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
			this.c1ZesmluvnenoOstatni.MaxLength = 32767;
			this.c1ZesmluvnenoOstatni.Multiline = false;
			this.c1ZesmluvnenoOstatni.Name = "c1ZesmluvnenoOstatni";
			this.c1ZesmluvnenoOstatni.NullText = "";
			this.c1ZesmluvnenoOstatni.Padding = new System.Windows.Forms.Padding(1);
			this.c1ZesmluvnenoOstatni.PasswordChar = '\0';
			this.c1ZesmluvnenoOstatni.PovinnePole = false;
			this.c1ZesmluvnenoOstatni.ReadOnly = true;
			this.c1ZesmluvnenoOstatni.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.c1ZesmluvnenoOstatni.Size = new System.Drawing.Size(130, 20);
			this.c1ZesmluvnenoOstatni.TabIndex = 29;
			this.c1ZesmluvnenoOstatni.Text = "0,00";
			this.c1ZesmluvnenoOstatni.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTipTitle(this.c1ZesmluvnenoOstatni, "");
			this.c1ZesmluvnenoOstatni.TrimEnd = true;
			this.c1ZesmluvnenoOstatni.TrimStart = false;
			this.c1ZesmluvnenoOstatni.UserCultureOverride = true;
			this.c1ZesmluvnenoOstatni.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.c1ZesmluvnenoOstatni.WordWrap = true;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(622, 295);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(82, 20);
			this.label10.TabIndex = 28;
			this.label10.Text = "Zesmluvněno";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.label10, "");
			// 
			// c1UvolnenoOstatni
			// 
			this.c1UvolnenoOstatni.AcceptsTab = false;
			this.c1UvolnenoOstatni.AllowDbNull = true;
			this.c1UvolnenoOstatni.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1UvolnenoOstatni.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1UvolnenoOstatni.CaseSensitive = false;
			this.c1UvolnenoOstatni.CopyWithLiterals = true;
			this.c1UvolnenoOstatni.Culture = 0;
			this.c1UvolnenoOstatni.CurrentTimeZone = true;
			this.c1UvolnenoOstatni.CustomFormat = "";
			this.c1UvolnenoOstatni.DataSource = null;
			this.c1UvolnenoOstatni.DataType = typeof(decimal);
			this.c1UvolnenoOstatni.DateTimeInput = false;
			this.c1UvolnenoOstatni.EditMask = null;
			this.c1UvolnenoOstatni.EmptyAsNull = false;
			this.c1UvolnenoOstatni.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.c1UvolnenoOstatni.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1UvolnenoOstatni.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
			this.c1UvolnenoOstatni.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.c1UvolnenoOstatni.Location = new System.Drawing.Point(706, 324);
			this.c1UvolnenoOstatni.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
			this.c1UvolnenoOstatni.MaxLength = 32767;
			this.c1UvolnenoOstatni.Multiline = false;
			this.c1UvolnenoOstatni.Name = "c1UvolnenoOstatni";
			this.c1UvolnenoOstatni.NullText = "";
			this.c1UvolnenoOstatni.Padding = new System.Windows.Forms.Padding(1);
			this.c1UvolnenoOstatni.PasswordChar = '\0';
			this.c1UvolnenoOstatni.PovinnePole = false;
			this.c1UvolnenoOstatni.ReadOnly = true;
			this.c1UvolnenoOstatni.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.c1UvolnenoOstatni.Size = new System.Drawing.Size(130, 20);
			this.c1UvolnenoOstatni.TabIndex = 27;
			this.c1UvolnenoOstatni.Text = "0,00";
			this.c1UvolnenoOstatni.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTipTitle(this.c1UvolnenoOstatni, "");
			this.c1UvolnenoOstatni.TrimEnd = true;
			this.c1UvolnenoOstatni.TrimStart = false;
			this.c1UvolnenoOstatni.UserCultureOverride = true;
			this.c1UvolnenoOstatni.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.c1UvolnenoOstatni.WordWrap = true;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(485, 276);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(130, 20);
			this.label6.TabIndex = 26;
			this.label6.Text = "Zdroj VELNEVIO";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTipTitle(this.label6, "");
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(400, 351);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(83, 20);
			this.label5.TabIndex = 25;
			this.label5.Text = "Čerpáno";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.label5, "");
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(419, 323);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 20);
			this.label4.TabIndex = 24;
			this.label4.Text = "Uvolněno";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTipTitle(this.label4, "");
			// 
			// c1Cerpano
			// 
			this.c1Cerpano.AcceptsTab = false;
			this.c1Cerpano.AllowDbNull = true;
			this.c1Cerpano.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1Cerpano.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1Cerpano.CaseSensitive = false;
			this.c1Cerpano.CopyWithLiterals = true;
			this.c1Cerpano.Culture = 0;
			this.c1Cerpano.CurrentTimeZone = true;
			this.c1Cerpano.CustomFormat = "";
			this.c1Cerpano.DataSource = null;
			this.c1Cerpano.DataType = typeof(decimal);
			this.c1Cerpano.DateTimeInput = false;
			this.c1Cerpano.EditMask = null;
			this.c1Cerpano.EmptyAsNull = false;
			this.c1Cerpano.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.c1Cerpano.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1Cerpano.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
			this.c1Cerpano.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.c1Cerpano.Location = new System.Drawing.Point(927, 352);
			this.c1Cerpano.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
			this.c1Cerpano.MaxLength = 32767;
			this.c1Cerpano.Multiline = false;
			this.c1Cerpano.Name = "c1Cerpano";
			this.c1Cerpano.NullText = "";
			this.c1Cerpano.Padding = new System.Windows.Forms.Padding(1);
			this.c1Cerpano.PasswordChar = '\0';
			this.c1Cerpano.PovinnePole = false;
			this.c1Cerpano.ReadOnly = true;
			this.c1Cerpano.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.c1Cerpano.Size = new System.Drawing.Size(130, 20);
			this.c1Cerpano.TabIndex = 23;
			this.c1Cerpano.Text = "0,00";
			this.c1Cerpano.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTipTitle(this.c1Cerpano, "");
			this.c1Cerpano.TrimEnd = true;
			this.c1Cerpano.TrimStart = false;
			this.c1Cerpano.UserCultureOverride = true;
			this.c1Cerpano.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.c1Cerpano.WordWrap = true;
			// 
			// c1Zesmluvneno
			// 
			this.c1Zesmluvneno.AcceptsTab = false;
			this.c1Zesmluvneno.AllowDbNull = true;
			this.c1Zesmluvneno.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1Zesmluvneno.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.c1Zesmluvneno.CaseSensitive = false;
			this.c1Zesmluvneno.CopyWithLiterals = true;
			this.c1Zesmluvneno.Culture = 0;
			this.c1Zesmluvneno.CurrentTimeZone = true;
			this.c1Zesmluvneno.CustomFormat = "";
			this.c1Zesmluvneno.DataSource = null;
			this.c1Zesmluvneno.DataType = typeof(decimal);
			this.c1Zesmluvneno.DateTimeInput = false;
			this.c1Zesmluvneno.EditMask = null;
			this.c1Zesmluvneno.EmptyAsNull = false;
			this.c1Zesmluvneno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.c1Zesmluvneno.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1Zesmluvneno.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
			this.c1Zesmluvneno.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.c1Zesmluvneno.Location = new System.Drawing.Point(927, 296);
			this.c1Zesmluvneno.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
			this.c1Zesmluvneno.MaxLength = 32767;
			this.c1Zesmluvneno.Multiline = false;
			this.c1Zesmluvneno.Name = "c1Zesmluvneno";
			this.c1Zesmluvneno.NullText = "";
			this.c1Zesmluvneno.Padding = new System.Windows.Forms.Padding(1);
			this.c1Zesmluvneno.PasswordChar = '\0';
			this.c1Zesmluvneno.PovinnePole = false;
			this.c1Zesmluvneno.ReadOnly = true;
			this.c1Zesmluvneno.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.c1Zesmluvneno.Size = new System.Drawing.Size(130, 20);
			this.c1Zesmluvneno.TabIndex = 22;
			this.c1Zesmluvneno.Text = "0,00";
			this.c1Zesmluvneno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTipTitle(this.c1Zesmluvneno, "");
			this.c1Zesmluvneno.TrimEnd = true;
			this.c1Zesmluvneno.TrimStart = false;
			this.c1Zesmluvneno.UserCultureOverride = true;
			this.c1Zesmluvneno.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.c1Zesmluvneno.WordWrap = true;
			// 
			// aspePanel1
			// 
			this.aspePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.aspePanel1.BackColor = System.Drawing.Color.White;
			this.aspePanel1.Controls.Add(this.btListLimits);
			this.aspePanel1.Controls.Add(this.btSetNewLimit);
			this.aspePanel1.Controls.Add(this.c1FlexGrid_RememberSupport1);
			this.aspePanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.aspePanel1.HeaderHeight = 24;
			this.aspePanel1.HeaderText = "Zdroje";
			this.aspePanel1.HomeLocation = new System.Drawing.Point(411, 12);
			this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.aspePanel1.Location = new System.Drawing.Point(411, 12);
			this.aspePanel1.Name = "aspePanel1";
			this.aspePanel1.Size = new System.Drawing.Size(649, 261);
			this.aspePanel1.TabIndex = 18;
			this.toolTip.SetToolTipTitle(this.aspePanel1, "");
			// 
			// btListLimits
			// 
			this.btListLimits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btListLimits.Location = new System.Drawing.Point(383, 232);
			this.btListLimits.Name = "btListLimits";
			this.btListLimits.Size = new System.Drawing.Size(130, 23);
			this.btListLimits.TabIndex = 21;
			this.btListLimits.Text = "Přehled limitů";
			this.toolTip.SetToolTipTitle(this.btListLimits, "");
			this.btListLimits.UseVisualStyleBackColor = true;
			this.btListLimits.Click += new System.EventHandler(this.btListLimits_Click);
			// 
			// btSetNewLimit
			// 
			this.btSetNewLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btSetNewLimit.Location = new System.Drawing.Point(516, 232);
			this.btSetNewLimit.Name = "btSetNewLimit";
			this.btSetNewLimit.Size = new System.Drawing.Size(130, 23);
			this.btSetNewLimit.TabIndex = 20;
			this.btSetNewLimit.Text = "Ukončit platnost limitů";
			this.toolTip.SetToolTipTitle(this.btSetNewLimit, "");
			this.btSetNewLimit.UseVisualStyleBackColor = true;
			this.btSetNewLimit.Click += new System.EventHandler(this.btSetNewLimit_Click);
			// 
			// c1FlexGrid_RememberSupport1
			// 
			this.c1FlexGrid_RememberSupport1._boolPiicaSupportEnabled = false;
			this.c1FlexGrid_RememberSupport1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.c1FlexGrid_RememberSupport1.BackColor = System.Drawing.SystemColors.Window;
			this.c1FlexGrid_RememberSupport1.ColumnInfo = "10,1,0,0,0,100,Columns:";
			this.c1FlexGrid_RememberSupport1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.c1FlexGrid_RememberSupport1.Location = new System.Drawing.Point(3, 26);
			this.c1FlexGrid_RememberSupport1.Name = "c1FlexGrid_RememberSupport1";
			this.c1FlexGrid_RememberSupport1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this.helpProvider.SetShowHelp(this.c1FlexGrid_RememberSupport1, false);
			this.c1FlexGrid_RememberSupport1.Size = new System.Drawing.Size(643, 202);
			this.c1FlexGrid_RememberSupport1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid_RememberSupport1.Styles"));
			this.c1FlexGrid_RememberSupport1.TabIndex = 18;
			this.toolTip.SetToolTipTitle(this.c1FlexGrid_RememberSupport1, "");
			this.c1FlexGrid_RememberSupport1.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.c1FlexGrid_RememberSupport1_AfterDragColumn);
			this.c1FlexGrid_RememberSupport1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid_RememberSupport1_AfterResizeColumn);
			this.c1FlexGrid_RememberSupport1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid_RememberSupport1_AfterEdit);
			this.c1FlexGrid_RememberSupport1.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid_RememberSupport1_SetupEditor);
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 37);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(1073, 389);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Seznam podakcí";
			this.toolTip.SetToolTipTitle(this.tabPage2, "");
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// bInverze
			// 
			this.bInverze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bInverze.Location = new System.Drawing.Point(174, 474);
			this.bInverze.Name = "bInverze";
			this.bInverze.Size = new System.Drawing.Size(75, 23);
			this.bInverze.TabIndex = 37;
			this.bInverze.Text = "Inverze";
			this.toolTip.SetToolTipTitle(this.bInverze, "");
			this.bInverze.UseVisualStyleBackColor = true;
			this.bInverze.Click += new System.EventHandler(this.bInverze_Click);
			// 
			// bNic
			// 
			this.bNic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bNic.Location = new System.Drawing.Point(93, 474);
			this.bNic.Name = "bNic";
			this.bNic.Size = new System.Drawing.Size(75, 23);
			this.bNic.TabIndex = 36;
			this.bNic.Text = "Nic";
			this.toolTip.SetToolTipTitle(this.bNic, "");
			this.bNic.UseVisualStyleBackColor = true;
			this.bNic.Click += new System.EventHandler(this.bNic_Click);
			// 
			// bVse
			// 
			this.bVse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bVse.Location = new System.Drawing.Point(12, 474);
			this.bVse.Name = "bVse";
			this.bVse.Size = new System.Drawing.Size(75, 23);
			this.bVse.TabIndex = 35;
			this.bVse.Text = "Vše";
			this.toolTip.SetToolTipTitle(this.bVse, "");
			this.bVse.UseVisualStyleBackColor = true;
			this.bVse.Click += new System.EventHandler(this.bVse_Click);
			// 
			// ucAutoLookUpTextBox1
			// 
			this.ucAutoLookUpTextBox1.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.ucAutoLookUpTextBox1.ExpressionFilter = "";
			this.ucAutoLookUpTextBox1.FirstBoxWidth = 112;
			this.ucAutoLookUpTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.ucAutoLookUpTextBox1.Location = new System.Drawing.Point(286, 16);
			this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
			this.ucAutoLookUpTextBox1.Padding = new System.Windows.Forms.Padding(1);
			this.ucAutoLookUpTextBox1.ReadOnly = false;
			this.ucAutoLookUpTextBox1.SecondTextBoxVisible = false;
			this.ucAutoLookUpTextBox1.SecondTextExpression = null;
			this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, false);
			this.ucAutoLookUpTextBox1.Size = new System.Drawing.Size(116, 20);
			this.ucAutoLookUpTextBox1.TabIndex = 29;
			this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, "");
			this.ucAutoLookUpTextBox1.typCiselniku = TypCiselnika.CisIsprofond;
			this.ucAutoLookUpTextBox1.OnKodXChanged += new ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUpTextBox1_OnKodXChanged_1);
			// 
			// btnKontrolaDat
			// 
			this.btnKontrolaDat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnKontrolaDat.Location = new System.Drawing.Point(727, 491);
			this.btnKontrolaDat.Name = "btnKontrolaDat";
			this.btnKontrolaDat.Size = new System.Drawing.Size(75, 23);
			this.btnKontrolaDat.TabIndex = 38;
			this.btnKontrolaDat.Text = "Kontrola dat";
			this.toolTip.SetToolTipTitle(this.btnKontrolaDat, "");
			this.btnKontrolaDat.UseVisualStyleBackColor = true;
			this.btnKontrolaDat.Click += new System.EventHandler(this.btnKontrolaDat_Click);
			// 
			// frmSFDIutvar2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1082, 522);
			this.Controls.Add(this.btnKontrolaDat);
			this.Controls.Add(this.bInverze);
			this.Controls.Add(this.bNic);
			this.Controls.Add(this.bVse);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.tbDatumOdeslani);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.ucAutoLookUpTextBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lbDatumOdeslani);
			this.Controls.Add(this.dtpRokPlanRozpis);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.MinimumSize = new System.Drawing.Size(720, 560);
			this.Name = "frmSFDIutvar2";
			this.helpProvider.SetShowHelp(this, false);
			this.Text = "VELNEVIO";
			this.toolTip.SetToolTipTitle(this, "");
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.zavri_Click);
			this.Load += new System.EventHandler(this.seznamPodakci_Load);
			this.VisibleChanged += new System.EventHandler(this.frmSFDIutvar2_Shown);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1Uvolneno)).EndInit();
			this.aspePanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1CerpanoVELNEVIO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1ZesmluvnenoVELNEVIO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1UvolnenoVELNEVIO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CerpanoOstatni)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1ZesmluvnenoOstatni)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1UvolnenoOstatni)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1Cerpano)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1Zesmluvneno)).EndInit();
			this.aspePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid_RememberSupport1)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label3;
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1Uvolneno;
		private System.Windows.Forms.Label label2;
		private AspeClient.SdileneCtrls.TextBoxs.MonthPicker dtpRokPlanRozpis;
		private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport grid;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel2;
		private System.Windows.Forms.Label lbDatumOdeslani;
		public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbDatumOdeslani;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label1;
		private ucAutoLookUpTextBox ucAutoLookUpTextBox1;
		private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
		private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport c1FlexGrid_RememberSupport1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1Cerpano;
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1Zesmluvneno;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1CerpanoVELNEVIO;
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ZesmluvnenoVELNEVIO;
		private System.Windows.Forms.Label label14;
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1UvolnenoVELNEVIO;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1CerpanoOstatni;
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ZesmluvnenoOstatni;
		private System.Windows.Forms.Label label10;
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1UvolnenoOstatni;
		private System.Windows.Forms.Button bInverze;
		private System.Windows.Forms.Button bNic;
		private System.Windows.Forms.Button bVse;
		private System.Windows.Forms.Button btSetNewLimit;
		private System.Windows.Forms.Button btListLimits;
		private System.Windows.Forms.Button btnKontrolaDat;
	}
}
