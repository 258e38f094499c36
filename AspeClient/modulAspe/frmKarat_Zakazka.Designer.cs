namespace AspeClient.modulAspe
{
    partial class frmKarat_Zakazka
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKarat_Zakazka));
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.panel2 = new System.Windows.Forms.Panel();
            this.aspeTextBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.aspeTextBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ucAutoLookUp_ZastupceDodavatele = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUp_Investor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.richTextBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dateTimePicker1 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.c1Combo1 = new C1.Win.C1List.C1Combo();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this._flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Combo1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flex)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.aspeTextBox2);
            this.panel2.Controls.Add(this.aspeTextBox1);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.ucAutoLookUp_ZastupceDodavatele);
            this.panel2.Controls.Add(this.ucAutoLookUp_Investor);
            this.panel2.Controls.Add(this.richTextBox1);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.dateTimePicker2);
            this.panel2.Controls.Add(this.dateTimePicker1);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.c1Combo1);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // aspeTextBox2
            // 
            this.aspeTextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.aspeTextBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox2.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox2, "aspeTextBox2");
            this.aspeTextBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox2.MaxLength = 32767;
            this.aspeTextBox2.Multiline = false;
            this.aspeTextBox2.Name = "aspeTextBox2";
            this.aspeTextBox2.ReadOnly = false;
            this.aspeTextBox2.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox2, ((bool)(resources.GetObject("aspeTextBox2.ShowHelp"))));
            this.aspeTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.aspeTextBox2, resources.GetString("aspeTextBox2.ToolTipTitle"));
            // 
            // aspeTextBox1
            // 
            this.aspeTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox1.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox1, "aspeTextBox1");
            this.aspeTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox1.MaxLength = 32767;
            this.aspeTextBox1.Multiline = false;
            this.aspeTextBox1.Name = "aspeTextBox1";
            this.aspeTextBox1.PasswordChar = '\0';
            this.aspeTextBox1.ReadOnly = false;
            this.aspeTextBox1.SelectionStart = 0;
            this.aspeTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox1, resources.GetString("aspeTextBox1.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // ucAutoLookUp_ZastupceDodavatele
            // 
            this.ucAutoLookUp_ZastupceDodavatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_ZastupceDodavatele.ExpressionFilter = "";
            this.ucAutoLookUp_ZastupceDodavatele.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUp_ZastupceDodavatele, "ucAutoLookUp_ZastupceDodavatele");
            this.ucAutoLookUp_ZastupceDodavatele.Name = "ucAutoLookUp_ZastupceDodavatele";
            this.ucAutoLookUp_ZastupceDodavatele.ReadOnly = false;
            this.ucAutoLookUp_ZastupceDodavatele.SecondTextBoxVisible = true;
            this.ucAutoLookUp_ZastupceDodavatele.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(ISNULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_ZastupceDodavatele, ((bool)(resources.GetObject("ucAutoLookUp_ZastupceDodavatele.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_ZastupceDodavatele, resources.GetString("ucAutoLookUp_ZastupceDodavatele.ToolTipTitle"));
            this.ucAutoLookUp_ZastupceDodavatele.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Osoby;
            this.ucAutoLookUp_ZastupceDodavatele.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUp_ZastupceDodavatele_OnKodXChanged);
            // 
            // ucAutoLookUp_Investor
            // 
            this.ucAutoLookUp_Investor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_Investor.ExpressionFilter = "";
            this.ucAutoLookUp_Investor.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUp_Investor, "ucAutoLookUp_Investor");
            this.ucAutoLookUp_Investor.Name = "ucAutoLookUp_Investor";
            this.ucAutoLookUp_Investor.ReadOnly = false;
            this.ucAutoLookUp_Investor.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Investor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_Investor, ((bool)(resources.GetObject("ucAutoLookUp_Investor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Investor, resources.GetString("ucAutoLookUp_Investor.ToolTipTitle"));
            this.ucAutoLookUp_Investor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partneri;
            this.ucAutoLookUp_Investor.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUp_Investor_OnKodXChanged);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.richTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.ForeColor = System.Drawing.Color.Red;
            this.richTextBox1.MaxLength = 2147483647;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker2.Checked = true;
            this.dateTimePicker2.CustomFormat = null;
            resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
            this.dateTimePicker2.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker2.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.NullValue = " ";
            this.dateTimePicker2.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dateTimePicker2, ((bool)(resources.GetObject("dateTimePicker2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dateTimePicker2, resources.GetString("dateTimePicker2.ToolTipTitle"));
            this.dateTimePicker2.Value = new System.DateTime(2014, 11, 20, 14, 31, 27, 921);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker1.Checked = true;
            this.dateTimePicker1.CustomFormat = null;
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.NullValue = " ";
            this.dateTimePicker1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dateTimePicker1, ((bool)(resources.GetObject("dateTimePicker1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dateTimePicker1, resources.GetString("dateTimePicker1.ToolTipTitle"));
            this.dateTimePicker1.Value = new System.DateTime(2014, 11, 20, 14, 31, 27, 935);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // c1Combo1
            // 
            this.c1Combo1.AddItemCols = 0;
            this.c1Combo1.AddItemSeparator = ';';
            this.c1Combo1.AllowColMove = false;
            this.c1Combo1.AllowRowSizing = C1.Win.C1List.RowSizingEnum.AllRows;
            this.c1Combo1.AllowSort = true;
            this.c1Combo1.AlternatingRows = false;
            this.c1Combo1.AutoCompletion = true;
            this.c1Combo1.BackColor = System.Drawing.SystemColors.Window;
            this.c1Combo1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.c1Combo1.Caption = "";
            this.c1Combo1.CaptionHeight = 17;
            this.c1Combo1.CaptionStyle = style1;
            this.c1Combo1.CellTips = C1.Win.C1List.CellTipEnum.NoCellTips;
            this.c1Combo1.CellTipsWidth = 0;
            this.c1Combo1.ColumnCaptionHeight = 17;
            this.c1Combo1.ColumnFooterHeight = 17;
            this.c1Combo1.ColumnWidth = -1;
            this.c1Combo1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.c1Combo1.DataMode = C1.Win.C1List.DataModeEnum.Normal;
            this.c1Combo1.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo1.DefColWidth = 0;
            this.c1Combo1.EditBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo1.EditFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Combo1.EditForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo1.EditorHeight = 21;
            this.c1Combo1.EvenRowStyle = style2;
            this.c1Combo1.FooterStyle = style3;
            this.c1Combo1.GapHeight = 2F;
            this.c1Combo1.HeadingStyle = style4;
            this.c1Combo1.HighLightRowStyle = style5;
            this.c1Combo1.IntegralHeight = false;
            this.c1Combo1.ItemHeight = 15;
            resources.ApplyResources(this.c1Combo1, "c1Combo1");
            this.c1Combo1.MatchEntryTimeout = ((long)(100));
            this.c1Combo1.MaxDropDownItems = ((short)(5));
            this.c1Combo1.MaxLength = 32767;
            this.c1Combo1.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo1.Name = "c1Combo1";
            this.c1Combo1.OddRowStyle = style6;
            this.c1Combo1.PartialRightColumn = true;
            this.c1Combo1.PropBag = resources.GetString("c1Combo1.PropBag");
            this.c1Combo1.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo1.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo1.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo1.RowTracking = true;
            this.c1Combo1.ScrollTips = false;
            this.c1Combo1.SelectedStyle = style7;
            this.c1Combo1.SelectedText = "";
            this.c1Combo1.SelectionLength = 0;
            this.c1Combo1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.c1Combo1, ((bool)(resources.GetObject("c1Combo1.ShowHelp"))));
            this.c1Combo1.Style = style8;
            this.toolTip.SetToolTipTitle(this.c1Combo1, resources.GetString("c1Combo1.ToolTipTitle"));
            this.c1Combo1.FetchRowStyle += new C1.Win.C1List.FetchRowStyleEventHandler(this.c1Combo1_FetchRowStyle);
            this.c1Combo1.SelectedValueChanged += new System.EventHandler(this.c1Combo1_SelectedValueChanged);
            this.c1Combo1.Enter += new System.EventHandler(this.c1Combo1_Enter);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button2);
            this.panel3.Controls.Add(this.button1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // _flex
            // 
            this._flex.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this._flex, "_flex");
            this._flex.ForeColor = System.Drawing.SystemColors.WindowText;
            this._flex.Name = "_flex";
            this.helpProvider.SetShowHelp(this._flex, ((bool)(resources.GetObject("_flex.ShowHelp"))));
            this._flex.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("_flex.Styles"));
            this.toolTip.SetToolTipTitle(this._flex, resources.GetString("_flex.ToolTipTitle"));
            this._flex.RowColChange += new System.EventHandler(this._flex_RowColChange);
            this._flex.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flex_BeforeEdit);
            // 
            // frmKarat_Zakazka
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Controls.Add(this._flex);
            this.Name = "frmKarat_Zakazka";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Combo1)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flex)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private C1.Win.C1List.C1Combo c1Combo1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePicker1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox richTextBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_Investor;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_ZastupceDodavatele;
        private System.Windows.Forms.Label label9;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 aspeTextBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox1;
    }
}
