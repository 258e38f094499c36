namespace AspeClient.modulVyrobniPlan.Ostatni
{
    partial class frmRozpis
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRozpis));
            this.dtpOd = new System.Windows.Forms.DateTimePicker();
            this.txtCastka = new AspeClient.SdileneCtrls.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnUlozit = new System.Windows.Forms.Button();
            this.btnZrusit = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpDo = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // dtpOd
            // 
            resources.ApplyResources(this.dtpOd, "dtpOd");
            this.dtpOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpOd.Name = "dtpOd";
            this.helpProvider.SetShowHelp(this.dtpOd, ((bool)(resources.GetObject("dtpOd.ShowHelp"))));
            // 
            // txtCastka
            // 
            this.txtCastka.AllowNegative = true;
            resources.ApplyResources(this.txtCastka, "txtCastka");
            this.txtCastka.Name = "txtCastka";
            this.txtCastka.NumericPrecision = 20;
            this.txtCastka.NumericScaleOnFocus = 2;
            this.txtCastka.NumericScaleOnLostFocus = 2;
            this.txtCastka.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.helpProvider.SetShowHelp(this.txtCastka, ((bool)(resources.GetObject("txtCastka.ShowHelp"))));
            this.txtCastka.ZeroIsValid = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // btnUlozit
            // 
            resources.ApplyResources(this.btnUlozit, "btnUlozit");
            this.btnUlozit.Name = "btnUlozit";
            this.helpProvider.SetShowHelp(this.btnUlozit, ((bool)(resources.GetObject("btnUlozit.ShowHelp"))));
            this.btnUlozit.UseVisualStyleBackColor = true;
            this.btnUlozit.Click += new System.EventHandler(this.btnUlozit_Click);
            // 
            // btnZrusit
            // 
            this.btnZrusit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnZrusit, "btnZrusit");
            this.btnZrusit.Name = "btnZrusit";
            this.helpProvider.SetShowHelp(this.btnZrusit, ((bool)(resources.GetObject("btnZrusit.ShowHelp"))));
            this.btnZrusit.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // dtpDo
            // 
            resources.ApplyResources(this.dtpDo, "dtpDo");
            this.dtpDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDo.Name = "dtpDo";
            this.helpProvider.SetShowHelp(this.dtpDo, ((bool)(resources.GetObject("dtpDo.ShowHelp"))));
            // 
            // frmRozpis
            // 
            this.AcceptButton = this.btnUlozit;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnZrusit;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpDo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnZrusit);
            this.Controls.Add(this.btnUlozit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCastka);
            this.Controls.Add(this.dtpOd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmRozpis";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dtpOd;
        private AspeClient.SdileneCtrls.NumericTextBox txtCastka;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnUlozit;
        private System.Windows.Forms.Button btnZrusit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpDo;
    }
}
