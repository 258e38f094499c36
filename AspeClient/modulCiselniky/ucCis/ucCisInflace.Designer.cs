namespace AspeClient.modulCiselniky.ucCis
{
    partial class ucCisInflace
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisInflace));
            this.lblOd = new System.Windows.Forms.Label();
            this.lblDo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.c1BoxProcento = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.dateTimePickerDo = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dateTimePickerOd = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxProcento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerOd)).BeginInit();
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
            // lblOd
            // 
            resources.ApplyResources(this.lblOd, "lblOd");
            this.errorProvider.SetError(this.lblOd, resources.GetString("lblOd.Error"));
            this.helpProvider.SetHelpKeyword(this.lblOd, resources.GetString("lblOd.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblOd, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblOd.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblOd, resources.GetString("lblOd.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblOd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblOd.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblOd, ((int)(resources.GetObject("lblOd.IconPadding"))));
            this.lblOd.Name = "lblOd";
            this.helpProvider.SetShowHelp(this.lblOd, ((bool)(resources.GetObject("lblOd.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblOd, resources.GetString("lblOd.ToolTip"));
            this.toolTip.SetToolTip(this.lblOd, resources.GetString("lblOd.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblOd, resources.GetString("lblOd.ToolTipTitle"));
            // 
            // lblDo
            // 
            resources.ApplyResources(this.lblDo, "lblDo");
            this.errorProvider.SetError(this.lblDo, resources.GetString("lblDo.Error"));
            this.helpProvider.SetHelpKeyword(this.lblDo, resources.GetString("lblDo.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblDo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblDo.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblDo, resources.GetString("lblDo.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblDo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblDo, ((int)(resources.GetObject("lblDo.IconPadding"))));
            this.lblDo.Name = "lblDo";
            this.helpProvider.SetShowHelp(this.lblDo, ((bool)(resources.GetObject("lblDo.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblDo, resources.GetString("lblDo.ToolTip"));
            this.toolTip.SetToolTip(this.lblDo, resources.GetString("lblDo.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblDo, resources.GetString("lblDo.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // c1BoxProcento
            // 
            this.c1BoxProcento.AcceptsTab = false;
            resources.ApplyResources(this.c1BoxProcento, "c1BoxProcento");
            this.c1BoxProcento.AllowDbNull = true;
            this.c1BoxProcento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxProcento.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxProcento.CaseSensitive = false;
            this.c1BoxProcento.CopyWithLiterals = true;
            this.c1BoxProcento.Culture = 0;
            this.c1BoxProcento.CurrentTimeZone = true;
            this.c1BoxProcento.CustomFormat = "###.##";
            this.c1BoxProcento.DataSource = null;
            this.c1BoxProcento.DataType = typeof(double);
            this.c1BoxProcento.DateTimeInput = true;
            this.c1BoxProcento.EditMask = null;
            this.c1BoxProcento.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1BoxProcento, resources.GetString("c1BoxProcento.Error"));
            this.c1BoxProcento.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxProcento.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1BoxProcento.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1BoxProcento, resources.GetString("c1BoxProcento.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1BoxProcento, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1BoxProcento.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1BoxProcento, resources.GetString("c1BoxProcento.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1BoxProcento, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1BoxProcento.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1BoxProcento, ((int)(resources.GetObject("c1BoxProcento.IconPadding"))));
            this.c1BoxProcento.MaxLength = 32767;
            this.c1BoxProcento.Multiline = false;
            this.c1BoxProcento.Name = "c1BoxProcento";
            this.c1BoxProcento.NullText = "";
            this.c1BoxProcento.PasswordChar = '\0';
            this.c1BoxProcento.ReadOnly = false;
            this.c1BoxProcento.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxProcento, ((bool)(resources.GetObject("c1BoxProcento.ShowHelp"))));
            this.c1BoxProcento.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTip(this.c1BoxProcento, resources.GetString("c1BoxProcento.ToolTip"));
            this.toolTip1.SetToolTip(this.c1BoxProcento, resources.GetString("c1BoxProcento.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.c1BoxProcento, resources.GetString("c1BoxProcento.ToolTipTitle"));
            this.c1BoxProcento.TrimEnd = true;
            this.c1BoxProcento.TrimStart = false;
            this.c1BoxProcento.UserCultureOverride = true;
            this.c1BoxProcento.Value = resources.GetObject("c1BoxProcento.Value");
            this.c1BoxProcento.WordWrap = true;
            // 
            // dateTimePickerDo
            // 
            resources.ApplyResources(this.dateTimePickerDo, "dateTimePickerDo");
            this.dateTimePickerDo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePickerDo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePickerDo.Checked = true;
            this.dateTimePickerDo.CustomFormat = null;
            this.errorProvider.SetError(this.dateTimePickerDo, resources.GetString("dateTimePickerDo.Error"));
            this.helpProvider.SetHelpKeyword(this.dateTimePickerDo, resources.GetString("dateTimePickerDo.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dateTimePickerDo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dateTimePickerDo.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dateTimePickerDo, resources.GetString("dateTimePickerDo.HelpString"));
            this.errorProvider.SetIconAlignment(this.dateTimePickerDo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dateTimePickerDo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dateTimePickerDo, ((int)(resources.GetObject("dateTimePickerDo.IconPadding"))));
            this.dateTimePickerDo.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerDo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerDo.Name = "dateTimePickerDo";
            this.dateTimePickerDo.NullValue = " ";
            this.dateTimePickerDo.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dateTimePickerDo, ((bool)(resources.GetObject("dateTimePickerDo.ShowHelp"))));
            this.toolTip.SetToolTip(this.dateTimePickerDo, resources.GetString("dateTimePickerDo.ToolTip"));
            this.toolTip1.SetToolTip(this.dateTimePickerDo, resources.GetString("dateTimePickerDo.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.dateTimePickerDo, resources.GetString("dateTimePickerDo.ToolTipTitle"));
            this.dateTimePickerDo.Value = new System.DateTime(2014, 7, 29, 13, 30, 37, 1);
            // 
            // dateTimePickerOd
            // 
            resources.ApplyResources(this.dateTimePickerOd, "dateTimePickerOd");
            this.dateTimePickerOd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePickerOd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePickerOd.Checked = true;
            this.dateTimePickerOd.CustomFormat = null;
            this.errorProvider.SetError(this.dateTimePickerOd, resources.GetString("dateTimePickerOd.Error"));
            this.helpProvider.SetHelpKeyword(this.dateTimePickerOd, resources.GetString("dateTimePickerOd.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dateTimePickerOd, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dateTimePickerOd.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dateTimePickerOd, resources.GetString("dateTimePickerOd.HelpString"));
            this.errorProvider.SetIconAlignment(this.dateTimePickerOd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dateTimePickerOd.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dateTimePickerOd, ((int)(resources.GetObject("dateTimePickerOd.IconPadding"))));
            this.dateTimePickerOd.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerOd.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerOd.Name = "dateTimePickerOd";
            this.dateTimePickerOd.NullValue = " ";
            this.dateTimePickerOd.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dateTimePickerOd, ((bool)(resources.GetObject("dateTimePickerOd.ShowHelp"))));
            this.toolTip.SetToolTip(this.dateTimePickerOd, resources.GetString("dateTimePickerOd.ToolTip"));
            this.toolTip1.SetToolTip(this.dateTimePickerOd, resources.GetString("dateTimePickerOd.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.dateTimePickerOd, resources.GetString("dateTimePickerOd.ToolTipTitle"));
            this.dateTimePickerOd.Value = new System.DateTime(2014, 7, 29, 13, 30, 37, 15);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // ucCisInflace
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerDo);
            this.Controls.Add(this.lblOd);
            this.Controls.Add(this.lblDo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.c1BoxProcento);
            this.Controls.Add(this.dateTimePickerOd);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisInflace";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxProcento)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerOd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblOd;
        private System.Windows.Forms.Label lblDo;
        private SdileneCtrls.C1Ex.C1ExTextBox c1BoxProcento;
        private SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePickerDo;
        private SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePickerOd;
        private System.Windows.Forms.Label label2;    
    }
}
