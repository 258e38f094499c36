using AspeClient.SdileneCtrls.C1Ex;
namespace AspeClient.modulAspe.Komponenty
{
    partial class frmVratkaVyzisku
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVratkaVyzisku));
            this.bNovy = new System.Windows.Forms.Button();
            this.bSmaz = new System.Windows.Forms.Button();
            this.label55 = new System.Windows.Forms.Label();
            this.c1ExTextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1FlexGrid3 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.bOK = new System.Windows.Forms.Button();
            this.bStorno = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.c1ExTextBox2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // bNovy
            // 
            this.bNovy.BackColor = System.Drawing.SystemColors.ControlLight;
            this.bNovy.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_11;
            this.bNovy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bNovy.Location = new System.Drawing.Point(12, 12);
            this.bNovy.Name = "bNovy";
            this.helpProvider.SetShowHelp(this.bNovy, true);
            this.bNovy.Size = new System.Drawing.Size(40, 30);
            this.bNovy.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.bNovy, "");
            this.bNovy.UseVisualStyleBackColor = false;
            this.bNovy.Click += new System.EventHandler(this.bNovy_Click);
            // 
            // bSmaz
            // 
            this.bSmaz.BackColor = System.Drawing.SystemColors.ControlLight;
            this.bSmaz.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_13;
            this.bSmaz.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bSmaz.Location = new System.Drawing.Point(58, 12);
            this.bSmaz.Name = "bSmaz";
            this.helpProvider.SetShowHelp(this.bSmaz, true);
            this.bSmaz.Size = new System.Drawing.Size(40, 30);
            this.bSmaz.TabIndex = 2;
            this.toolTip.SetToolTipTitle(this.bSmaz, "");
            this.bSmaz.UseVisualStyleBackColor = false;
            this.bSmaz.Click += new System.EventHandler(this.bSmaz_Click);
            // 
            // label55
            // 
            this.label55.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label55.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label55.Location = new System.Drawing.Point(251, 27);
            this.label55.Name = "label55";
            this.helpProvider.SetShowHelp(this.label55, true);
            this.label55.Size = new System.Drawing.Size(120, 13);
            this.label55.TabIndex = 11;
            this.label55.Text = "Cena výzisku";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label55, "");
            // 
            // c1ExTextBox1
            // 
            this.c1ExTextBox1.AcceptsTab = false;
            this.c1ExTextBox1.AllowDbNull = true;
            this.c1ExTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.c1ExTextBox1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.c1ExTextBox1.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.c1ExTextBox1.CaseSensitive = false;
            this.c1ExTextBox1.CopyWithLiterals = true;
            this.c1ExTextBox1.Culture = 0;
            this.c1ExTextBox1.CurrentTimeZone = true;
            this.c1ExTextBox1.CustomFormat = "";
            this.c1ExTextBox1.DataSource = null;
            this.c1ExTextBox1.DataType = typeof(string);
            this.c1ExTextBox1.DateTimeInput = true;
            this.c1ExTextBox1.EditMask = null;
            this.c1ExTextBox1.EmptyAsNull = false;
            this.c1ExTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1ExTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.FloatingPoint;
            this.c1ExTextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.c1ExTextBox1.Location = new System.Drawing.Point(377, 22);
            this.c1ExTextBox1.MaxLength = 32767;
            this.c1ExTextBox1.Multiline = false;
            this.c1ExTextBox1.Name = "c1ExTextBox1";
            this.c1ExTextBox1.NullText = "";
            this.c1ExTextBox1.Padding = new System.Windows.Forms.Padding(1);
            this.c1ExTextBox1.PasswordChar = '\0';
            this.c1ExTextBox1.PovinnePole = false;
            this.c1ExTextBox1.ReadOnly = true;
            this.c1ExTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBox1, true);
            this.c1ExTextBox1.Size = new System.Drawing.Size(192, 20);
            this.c1ExTextBox1.TabIndex = 10;
            this.c1ExTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBox1, "");
            this.c1ExTextBox1.TrimEnd = true;
            this.c1ExTextBox1.TrimStart = false;
            this.c1ExTextBox1.UserCultureOverride = true;
            this.c1ExTextBox1.Value = resources.GetObject("c1ExTextBox1.Value");
            this.c1ExTextBox1.WordWrap = true;
            // 
            // c1FlexGrid3
            // 
            this.c1FlexGrid3.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1FlexGrid3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c1FlexGrid3.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid3.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.c1FlexGrid3.ColumnInfo = "0,0,0,0,0,85,Columns:";
            this.c1FlexGrid3.ExtendLastCol = true;
            this.c1FlexGrid3.Location = new System.Drawing.Point(12, 48);
            this.c1FlexGrid3.Name = "c1FlexGrid3";
            this.c1FlexGrid3.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.helpProvider.SetShowHelp(this.c1FlexGrid3, true);
            this.c1FlexGrid3.Size = new System.Drawing.Size(557, 128);
            this.c1FlexGrid3.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid3.Styles"));
            this.c1FlexGrid3.TabIndex = 12;
            this.toolTip.SetToolTipTitle(this.c1FlexGrid3, "");
            this.c1FlexGrid3.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid3_BeforeEdit);
            this.c1FlexGrid3.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid3_AfterEdit);
            this.c1FlexGrid3.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid3_SetupEditor);
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(413, 208);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 13;
            this.bOK.Text = "OK";
            this.toolTip.SetToolTipTitle(this.bOK, "");
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bStorno
            // 
            this.bStorno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bStorno.Location = new System.Drawing.Point(494, 208);
            this.bStorno.Name = "bStorno";
            this.bStorno.Size = new System.Drawing.Size(75, 23);
            this.bStorno.TabIndex = 14;
            this.bStorno.Text = "Storno";
            this.toolTip.SetToolTipTitle(this.bStorno, "");
            this.bStorno.UseVisualStyleBackColor = true;
            this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(251, 187);
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, true);
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Vratka výzisku";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label1, "");
            // 
            // c1ExTextBox2
            // 
            this.c1ExTextBox2.AcceptsTab = false;
            this.c1ExTextBox2.AllowDbNull = true;
            this.c1ExTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.c1ExTextBox2.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.c1ExTextBox2.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.c1ExTextBox2.CaseSensitive = false;
            this.c1ExTextBox2.CopyWithLiterals = true;
            this.c1ExTextBox2.Culture = 0;
            this.c1ExTextBox2.CurrentTimeZone = true;
            this.c1ExTextBox2.CustomFormat = "";
            this.c1ExTextBox2.DataSource = null;
            this.c1ExTextBox2.DataType = typeof(string);
            this.c1ExTextBox2.DateTimeInput = true;
            this.c1ExTextBox2.EditMask = null;
            this.c1ExTextBox2.EmptyAsNull = false;
            this.c1ExTextBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1ExTextBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBox2.FormatType = C1.Win.C1Input.FormatTypeEnum.FloatingPoint;
            this.c1ExTextBox2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.c1ExTextBox2.Location = new System.Drawing.Point(377, 182);
            this.c1ExTextBox2.MaxLength = 32767;
            this.c1ExTextBox2.Multiline = false;
            this.c1ExTextBox2.Name = "c1ExTextBox2";
            this.c1ExTextBox2.NullText = "";
            this.c1ExTextBox2.Padding = new System.Windows.Forms.Padding(1);
            this.c1ExTextBox2.PasswordChar = '\0';
            this.c1ExTextBox2.PovinnePole = false;
            this.c1ExTextBox2.ReadOnly = true;
            this.c1ExTextBox2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBox2, true);
            this.c1ExTextBox2.Size = new System.Drawing.Size(192, 20);
            this.c1ExTextBox2.TabIndex = 15;
            this.c1ExTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBox2, "");
            this.c1ExTextBox2.TrimEnd = true;
            this.c1ExTextBox2.TrimStart = false;
            this.c1ExTextBox2.UserCultureOverride = true;
            this.c1ExTextBox2.Value = resources.GetObject("c1ExTextBox2.Value");
            this.c1ExTextBox2.WordWrap = true;
            // 
            // frmVratkaVyzisku
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 243);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.c1ExTextBox2);
            this.Controls.Add(this.bStorno);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.c1FlexGrid3);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.c1ExTextBox1);
            this.Controls.Add(this.bSmaz);
            this.Controls.Add(this.bNovy);
            this.MinimumSize = new System.Drawing.Size(506, 256);
            this.Name = "frmVratkaVyzisku";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Vratka výzisku do zdrojů";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bNovy;
        private System.Windows.Forms.Button bSmaz;
        private System.Windows.Forms.Label label55;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox1;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid3;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bStorno;
        private System.Windows.Forms.Label label1;
        private C1ExTextBox c1ExTextBox2;
    }
}
