namespace AspeClient.modulAspe.Akce.ExportyExcel
{
    partial class frmFinancniPlan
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFinancniPlan));
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.b_prepocet_VP = new System.Windows.Forms.Button();
            this.info_radek = new System.Windows.Forms.Label();
            this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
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
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.errorProvider.SetError(this.button1, resources.GetString("button1.Error"));
            this.helpProvider.SetHelpKeyword(this.button1, resources.GetString("button1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button1, resources.GetString("button1.HelpString"));
            this.errorProvider.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button1, ((int)(resources.GetObject("button1.IconPadding"))));
            this.button1.Name = "button1";
            this.toolTip.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.errorProvider.SetError(this.button2, resources.GetString("button2.Error"));
            this.helpProvider.SetHelpKeyword(this.button2, resources.GetString("button2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button2, resources.GetString("button2.HelpString"));
            this.errorProvider.SetIconAlignment(this.button2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button2, ((int)(resources.GetObject("button2.IconPadding"))));
            this.button2.Name = "button2";
            this.toolTip.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xlsx";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.errorProvider.SetError(this.numericUpDown1, resources.GetString("numericUpDown1.Error"));
            this.helpProvider.SetHelpKeyword(this.numericUpDown1, resources.GetString("numericUpDown1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.numericUpDown1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("numericUpDown1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.numericUpDown1, resources.GetString("numericUpDown1.HelpString"));
            this.errorProvider.SetIconAlignment(this.numericUpDown1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDown1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDown1, ((int)(resources.GetObject("numericUpDown1.IconPadding"))));
            this.numericUpDown1.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.toolTip.SetToolTip(this.numericUpDown1, resources.GetString("numericUpDown1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.numericUpDown1, resources.GetString("numericUpDown1.ToolTipTitle"));
            this.numericUpDown1.Value = new decimal(new int[] {
            1900,
            0,
            0,
            0});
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
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // b_prepocet_VP
            // 
            resources.ApplyResources(this.b_prepocet_VP, "b_prepocet_VP");
            this.errorProvider.SetError(this.b_prepocet_VP, resources.GetString("b_prepocet_VP.Error"));
            this.helpProvider.SetHelpKeyword(this.b_prepocet_VP, resources.GetString("b_prepocet_VP.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.b_prepocet_VP, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("b_prepocet_VP.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.b_prepocet_VP, resources.GetString("b_prepocet_VP.HelpString"));
            this.errorProvider.SetIconAlignment(this.b_prepocet_VP, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("b_prepocet_VP.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.b_prepocet_VP, ((int)(resources.GetObject("b_prepocet_VP.IconPadding"))));
            this.b_prepocet_VP.Name = "b_prepocet_VP";
            this.toolTip.SetToolTip(this.b_prepocet_VP, resources.GetString("b_prepocet_VP.ToolTip"));
            this.toolTip.SetToolTipTitle(this.b_prepocet_VP, resources.GetString("b_prepocet_VP.ToolTipTitle"));
            this.b_prepocet_VP.UseVisualStyleBackColor = true;
            this.b_prepocet_VP.Click += new System.EventHandler(this.b_prepocet_VP_Click);
            // 
            // info_radek
            // 
            resources.ApplyResources(this.info_radek, "info_radek");
            this.errorProvider.SetError(this.info_radek, resources.GetString("info_radek.Error"));
            this.info_radek.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.helpProvider.SetHelpKeyword(this.info_radek, resources.GetString("info_radek.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.info_radek, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("info_radek.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.info_radek, resources.GetString("info_radek.HelpString"));
            this.errorProvider.SetIconAlignment(this.info_radek, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("info_radek.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.info_radek, ((int)(resources.GetObject("info_radek.IconPadding"))));
            this.info_radek.Name = "info_radek";
            this.toolTip.SetToolTip(this.info_radek, resources.GetString("info_radek.ToolTip"));
            this.toolTip.SetToolTipTitle(this.info_radek, resources.GetString("info_radek.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.Error"));
            this.ucAutoLookSoubor.ExpressionFilter = "";
            this.ucAutoLookSoubor.FirstBoxWidth = 112;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookSoubor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookSoubor.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookSoubor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookSoubor.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookSoubor, ((int)(resources.GetObject("ucAutoLookSoubor.IconPadding"))));
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.ucAutoLookSoubor.ReadOnly = false;
            this.ucAutoLookSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookSoubor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.UcebniEPSnastaveni;
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
            // 
            // frmFinancniPlan
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucAutoLookSoubor);
            this.Controls.Add(this.info_radek);
            this.Controls.Add(this.b_prepocet_VP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "frmFinancniPlan";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmFinancniPlan_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button b_prepocet_VP;
        private System.Windows.Forms.Label info_radek;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSoubor;
    }
}
