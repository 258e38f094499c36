namespace AspeClient.modulNabidky.ImportNabidek
{
    partial class ImportNabidekSELDARO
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportNabidekSELDARO));
			this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
			this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
			this.label2 = new System.Windows.Forms.Label();
			this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ucAutoLookUp_Dodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.wizardPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizardControl1
			// 
			resources.ApplyResources(this.wizardControl1, "wizardControl1");
			this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.Picture = global::AspeClient.modulNabidky.Properties.Resources.aspe_logo_66x66_1;
			this.wizardControl1.SelectedIndex = 0;
			this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
			this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
			this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1});
			this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
			this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
			// 
			// wizardPage1
			// 
			resources.ApplyResources(this.wizardPage1, "wizardPage1");
			this.wizardPage1.Controls.Add(this.label2);
			this.wizardPage1.Controls.Add(this.ucAutoLookSoubor);
			this.wizardPage1.Controls.Add(this.label1);
			this.wizardPage1.Controls.Add(this.ucAutoLookUp_Dodavatel);
			this.wizardPage1.FullPage = false;
			this.wizardPage1.Name = "wizardPage1";
			this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// ucAutoLookSoubor
			// 
			this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ucAutoLookSoubor.ExpressionFilter = null;
			this.ucAutoLookSoubor.FirstBoxWidth = 150;
			resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
			this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
			this.ucAutoLookSoubor.ReadOnly = false;
			this.ucAutoLookSoubor.SecondTextBoxVisible = true;
			this.ucAutoLookSoubor.SecondTextExpression = "nazev";
			this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
			this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Soubor;
			this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
			this.ucAutoLookSoubor.Leave += new System.EventHandler(this.ucAutoLookSoubor_Leave);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// ucAutoLookUp_Dodavatel
			// 
			this.ucAutoLookUp_Dodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ucAutoLookUp_Dodavatel.ExpressionFilter = "";
			this.ucAutoLookUp_Dodavatel.FirstBoxWidth = 96;
			resources.ApplyResources(this.ucAutoLookUp_Dodavatel, "ucAutoLookUp_Dodavatel");
			this.ucAutoLookUp_Dodavatel.Name = "ucAutoLookUp_Dodavatel";
			this.ucAutoLookUp_Dodavatel.ReadOnly = false;
			this.ucAutoLookUp_Dodavatel.SecondTextBoxVisible = true;
			this.ucAutoLookUp_Dodavatel.SecondTextExpression = "nazev";
			this.helpProvider.SetShowHelp(this.ucAutoLookUp_Dodavatel, ((bool)(resources.GetObject("ucAutoLookUp_Dodavatel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Dodavatel, resources.GetString("ucAutoLookUp_Dodavatel.ToolTipTitle"));
			this.ucAutoLookUp_Dodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Zhotovitel;
			this.ucAutoLookUp_Dodavatel.OnMHDVyberUdaje += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnMHDVyberUdajeCallBack(this.ucAutoLookUp_Dodavatel_OnMHDVyberUdaje);
			this.ucAutoLookUp_Dodavatel.Leave += new System.EventHandler(this.ucAutoLookUp_Dodavatel_Leave);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "xls";
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			this.openFileDialog1.FilterIndex = 0;
			// 
			// ImportNabidekSELDARO
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.wizardControl1);
			this.Name = "ImportNabidekSELDARO";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.wizardPage1.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_Dodavatel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label2;
        public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSoubor;
        private System.Windows.Forms.Label label1;
    }
}
