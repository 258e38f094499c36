namespace AspeClient.DatoveZakladny.komponenty
{
    partial class VyctoveTypy 
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private QuareNia.SdileneCtrls.C1Ex.C1ExTextBox cbVarianta;
        private QuareNia.SdileneCtrls.C1Ex.C1ExTextBox cbNazev;
        private QuareNia.SdileneCtrls.C1Ex.C1ExTextBox cbZnacka;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox uctbMJ;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TreeView tvVyctoveTypy;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private AspeClient.SdileneCtrls.AspeDescriptionDDP dropDownPopis;
        private System.Windows.Forms.TextBox textBoxAnglPopis;
        private System.Windows.Forms.TextBox textBoxCeskiPopis;
        private AspeClient.SdileneCtrls.Expander.DropDownPanel dropDownPanel5;
        private System.Windows.Forms.Panel panel3;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VyctoveTypy));
            this.cbNazev = new QuareNia.SdileneCtrls.C1Ex.C1ExTextBox();
            this.cbZnacka = new QuareNia.SdileneCtrls.C1Ex.C1ExTextBox();
            this.uctbMJ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbVarianta = new QuareNia.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tvVyctoveTypy = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dropDownPopis = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
            this.textBoxAnglPopis = new System.Windows.Forms.TextBox();
            this.textBoxCeskiPopis = new System.Windows.Forms.TextBox();
            this.dropDownPanel5 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNazev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZnacka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVarianta)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.dropDownPopis.SuspendLayout();
            this.dropDownPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbNazev
            // 
            this.cbNazev.AcceptsTab = false;
            this.cbNazev.AllowDbNull = true;
            resources.ApplyResources(this.cbNazev, "cbNazev");
            this.cbNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.cbNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.cbNazev.BorderWidth = 2;
            this.cbNazev.CaseSensitive = false;
            this.cbNazev.CopyWithLiterals = true;
            this.cbNazev.Culture = 0;
            this.cbNazev.CurrentTimeZone = true;
            this.cbNazev.CustomFormat = "";
            this.cbNazev.DataSource = null;
            this.cbNazev.DataType = typeof(string);
            this.cbNazev.DateTimeInput = true;
            this.cbNazev.EditMask = null;
            this.cbNazev.EmptyAsNull = false;
            this.cbNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbNazev.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(0));
            this.cbNazev.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cbNazev.MaxLength = 150;
            this.cbNazev.Multiline = false;
            this.cbNazev.Name = "cbNazev";
            this.cbNazev.NullText = "";
            this.cbNazev.PasswordChar = '\0';
            this.cbNazev.ReadOnly = true;
            this.cbNazev.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.cbNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.cbNazev, resources.GetString("cbNazev.ToolTipTitle"));
            this.cbNazev.TrimEnd = true;
            this.cbNazev.TrimStart = false;
            this.cbNazev.UserCultureOverride = true;
            this.cbNazev.Value = resources.GetObject("cbNazev.Value");
            this.cbNazev.WordWrap = true;
            // 
            // cbZnacka
            // 
            this.cbZnacka.AcceptsTab = false;
            this.cbZnacka.AllowDbNull = true;
            this.cbZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbZnacka.CaseSensitive = false;
            this.cbZnacka.CopyWithLiterals = true;
            this.cbZnacka.Culture = 0;
            this.cbZnacka.CurrentTimeZone = true;
            this.cbZnacka.CustomFormat = "";
            this.cbZnacka.DataSource = null;
            this.cbZnacka.DataType = typeof(string);
            this.cbZnacka.DateTimeInput = true;
            this.cbZnacka.EditMask = null;
            this.cbZnacka.EmptyAsNull = false;
            resources.ApplyResources(this.cbZnacka, "cbZnacka");
            this.cbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbZnacka.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(0));
            this.cbZnacka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cbZnacka.MaxLength = 15;
            this.cbZnacka.Multiline = false;
            this.cbZnacka.Name = "cbZnacka";
            this.cbZnacka.NullText = "";
            this.cbZnacka.PasswordChar = '\0';
            this.cbZnacka.ReadOnly = true;
            this.cbZnacka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.cbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.cbZnacka, resources.GetString("cbZnacka.ToolTipTitle"));
            this.cbZnacka.TrimEnd = true;
            this.cbZnacka.TrimStart = false;
            this.cbZnacka.UserCultureOverride = true;
            this.cbZnacka.Value = resources.GetObject("cbZnacka.Value");
            this.cbZnacka.WordWrap = true;
            // 
            // uctbMJ
            // 
            this.uctbMJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.uctbMJ.ExpressionFilter = null;
            this.uctbMJ.FirstBoxWidth = 0;
            resources.ApplyResources(this.uctbMJ, "uctbMJ");
            this.uctbMJ.Name = "uctbMJ";
            this.uctbMJ.ReadOnly = true;
            this.uctbMJ.SecondTextBoxVisible = false;
            this.uctbMJ.SecondTextExpression = "nazev";
            this.toolTip.SetToolTipTitle(this.uctbMJ, resources.GetString("uctbMJ.ToolTipTitle"));
            this.uctbMJ.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Kod_MJ;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // cbVarianta
            // 
            this.cbVarianta.AcceptsTab = false;
            this.cbVarianta.AllowDbNull = true;
            this.cbVarianta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbVarianta.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbVarianta.CaseSensitive = false;
            this.cbVarianta.CopyWithLiterals = true;
            this.cbVarianta.Culture = 0;
            this.cbVarianta.CurrentTimeZone = true;
            this.cbVarianta.CustomFormat = "";
            this.cbVarianta.DataSource = null;
            this.cbVarianta.DataType = typeof(string);
            this.cbVarianta.DateTimeInput = true;
            this.cbVarianta.EditMask = null;
            this.cbVarianta.EmptyAsNull = false;
            resources.ApplyResources(this.cbVarianta, "cbVarianta");
            this.cbVarianta.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbVarianta.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(0));
            this.cbVarianta.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cbVarianta.MaxLength = 3;
            this.cbVarianta.Multiline = false;
            this.cbVarianta.Name = "cbVarianta";
            this.cbVarianta.NullText = "";
            this.cbVarianta.PasswordChar = '\0';
            this.cbVarianta.ReadOnly = true;
            this.cbVarianta.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.cbVarianta.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.cbVarianta, resources.GetString("cbVarianta.ToolTipTitle"));
            this.cbVarianta.TrimEnd = true;
            this.cbVarianta.TrimStart = false;
            this.cbVarianta.UserCultureOverride = true;
            this.cbVarianta.Value = resources.GetObject("cbVarianta.Value");
            this.cbVarianta.WordWrap = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // tvVyctoveTypy
            // 
            this.tvVyctoveTypy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tvVyctoveTypy, "tvVyctoveTypy");
            this.tvVyctoveTypy.ItemHeight = 16;
            this.tvVyctoveTypy.Name = "tvVyctoveTypy";
            this.tvVyctoveTypy.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvVyctoveTypy.Nodes")))});
            this.tvVyctoveTypy.ShowPlusMinus = false;
            this.tvVyctoveTypy.ShowRootLines = false;
            this.toolTip.SetToolTipTitle(this.tvVyctoveTypy, resources.GetString("tvVyctoveTypy.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPopis, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel5, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.cbNazev);
            this.panel2.Controls.Add(this.cbZnacka);
            this.panel2.Controls.Add(this.cbVarianta);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.uctbMJ);
            this.panel3.Controls.Add(this.label15);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // dropDownPopis
            // 
            this.dropDownPopis.Akce = false;
            this.dropDownPopis.AutoCollapseDelay = -1;
            this.dropDownPopis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.dropDownPopis.Controls.Add(this.textBoxAnglPopis);
            this.dropDownPopis.Controls.Add(this.textBoxCeskiPopis);
            resources.ApplyResources(this.dropDownPopis, "dropDownPopis");
            this.dropDownPopis.EnableHeaderMenu = false;
            this.dropDownPopis.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Instant;
            this.dropDownPopis.Expanded = true;
            this.dropDownPopis.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownPopis.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPopis.HeaderHeight = 24;
            this.dropDownPopis.HeaderIconNormal = null;
            this.dropDownPopis.HeaderIconOver = null;
            this.dropDownPopis.HomeLocation = new System.Drawing.Point(96, 72);
            this.dropDownPopis.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Underlined;
            this.dropDownPopis.ManageControls = false;
            this.dropDownPopis.Moveable = false;
            this.dropDownPopis.Name = "dropDownPopis";
            this.dropDownPopis.ReadOnly = true;
            this.dropDownPopis.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownPopis, ((bool)(resources.GetObject("dropDownPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPopis, resources.GetString("dropDownPopis.ToolTipTitle"));
            // 
            // textBoxAnglPopis
            // 
            this.textBoxAnglPopis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxAnglPopis, "textBoxAnglPopis");
            this.textBoxAnglPopis.Name = "textBoxAnglPopis";
            this.helpProvider.SetShowHelp(this.textBoxAnglPopis, ((bool)(resources.GetObject("textBoxAnglPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBoxAnglPopis, resources.GetString("textBoxAnglPopis.ToolTipTitle"));
            // 
            // textBoxCeskiPopis
            // 
            this.textBoxCeskiPopis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxCeskiPopis, "textBoxCeskiPopis");
            this.textBoxCeskiPopis.Name = "textBoxCeskiPopis";
            this.helpProvider.SetShowHelp(this.textBoxCeskiPopis, ((bool)(resources.GetObject("textBoxCeskiPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBoxCeskiPopis, resources.GetString("textBoxCeskiPopis.ToolTipTitle"));
            // 
            // dropDownPanel5
            // 
            this.dropDownPanel5.Akce = false;
            this.dropDownPanel5.AutoCollapseDelay = -1;
            this.dropDownPanel5.BackColor = System.Drawing.Color.White;
            this.dropDownPanel5.Controls.Add(this.tvVyctoveTypy);
            resources.ApplyResources(this.dropDownPanel5, "dropDownPanel5");
            this.dropDownPanel5.EnableHeaderMenu = false;
            this.dropDownPanel5.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Instant;
            this.dropDownPanel5.Expanded = true;
            this.dropDownPanel5.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownPanel5.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPanel5.HeaderHeight = 24;
            this.dropDownPanel5.HeaderIconNormal = null;
            this.dropDownPanel5.HeaderIconOver = null;
            this.dropDownPanel5.HomeLocation = new System.Drawing.Point(96, 227);
            this.dropDownPanel5.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Underlined;
            this.dropDownPanel5.ManageControls = false;
            this.dropDownPanel5.Moveable = false;
            this.dropDownPanel5.Name = "dropDownPanel5";
            this.dropDownPanel5.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownPanel5, ((bool)(resources.GetObject("dropDownPanel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel5, resources.GetString("dropDownPanel5.ToolTipTitle"));
            // 
            // VyctoveTypy
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "VyctoveTypy";
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNazev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZnacka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVarianta)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.dropDownPopis.ResumeLayout(false);
            this.dropDownPopis.PerformLayout();
            this.dropDownPanel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
