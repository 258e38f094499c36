namespace AspeClient.modulVyrobniPlan.Ostatni
{
    partial class frmDragOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDragOptions));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbVolby = new System.Windows.Forms.GroupBox();
            this.pbLeft = new System.Windows.Forms.PictureBox();
            this.pbRight = new System.Windows.Forms.PictureBox();
            this.pbNone = new System.Windows.Forms.PictureBox();
            this.rbLeft = new System.Windows.Forms.RadioButton();
            this.rbRight = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.gbDatumy = new System.Windows.Forms.GroupBox();
            this.lblNoveDokonceni = new System.Windows.Forms.Label();
            this.lblNoveZahajeni = new System.Windows.Forms.Label();
            this.lblNoveDokonceniPopis = new System.Windows.Forms.Label();
            this.lblPuvDokonceniPopis = new System.Windows.Forms.Label();
            this.lblPuvDokonceni = new System.Windows.Forms.Label();
            this.lblPuvZahajeni = new System.Windows.Forms.Label();
            this.lblNoveZahajeniPopis = new System.Windows.Forms.Label();
            this.lblPuvZahajeniPopis = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.gbVolby.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNone)).BeginInit();
            this.gbDatumy.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = null;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbVolby
            // 
            this.gbVolby.Controls.Add(this.pbLeft);
            this.gbVolby.Controls.Add(this.pbRight);
            this.gbVolby.Controls.Add(this.pbNone);
            this.gbVolby.Controls.Add(this.rbLeft);
            this.gbVolby.Controls.Add(this.rbRight);
            this.gbVolby.Controls.Add(this.rbNone);
            resources.ApplyResources(this.gbVolby, "gbVolby");
            this.gbVolby.Name = "gbVolby";
            this.helpProvider.SetShowHelp(this.gbVolby, ((bool)(resources.GetObject("gbVolby.ShowHelp"))));
            this.gbVolby.TabStop = false;
            // 
            // pbLeft
            // 
            resources.ApplyResources(this.pbLeft, "pbLeft");
            this.pbLeft.Name = "pbLeft";
            this.helpProvider.SetShowHelp(this.pbLeft, ((bool)(resources.GetObject("pbLeft.ShowHelp"))));
            this.pbLeft.TabStop = false;
            this.pbLeft.Click += new System.EventHandler(this.pbLeft_Click);
            // 
            // pbRight
            // 
            resources.ApplyResources(this.pbRight, "pbRight");
            this.pbRight.Name = "pbRight";
            this.helpProvider.SetShowHelp(this.pbRight, ((bool)(resources.GetObject("pbRight.ShowHelp"))));
            this.pbRight.TabStop = false;
            this.pbRight.Click += new System.EventHandler(this.pbRight_Click);
            // 
            // pbNone
            // 
            resources.ApplyResources(this.pbNone, "pbNone");
            this.pbNone.Name = "pbNone";
            this.helpProvider.SetShowHelp(this.pbNone, ((bool)(resources.GetObject("pbNone.ShowHelp"))));
            this.pbNone.TabStop = false;
            this.pbNone.Click += new System.EventHandler(this.pbNone_Click);
            // 
            // rbLeft
            // 
            resources.ApplyResources(this.rbLeft, "rbLeft");
            this.rbLeft.Name = "rbLeft";
            this.helpProvider.SetShowHelp(this.rbLeft, ((bool)(resources.GetObject("rbLeft.ShowHelp"))));
            this.rbLeft.UseVisualStyleBackColor = true;
            // 
            // rbRight
            // 
            resources.ApplyResources(this.rbRight, "rbRight");
            this.rbRight.Name = "rbRight";
            this.helpProvider.SetShowHelp(this.rbRight, ((bool)(resources.GetObject("rbRight.ShowHelp"))));
            this.rbRight.UseVisualStyleBackColor = true;
            // 
            // rbNone
            // 
            resources.ApplyResources(this.rbNone, "rbNone");
            this.rbNone.Checked = true;
            this.rbNone.Name = "rbNone";
            this.helpProvider.SetShowHelp(this.rbNone, ((bool)(resources.GetObject("rbNone.ShowHelp"))));
            this.rbNone.TabStop = true;
            this.rbNone.UseVisualStyleBackColor = true;
            // 
            // gbDatumy
            // 
            this.gbDatumy.Controls.Add(this.lblNoveDokonceni);
            this.gbDatumy.Controls.Add(this.lblNoveZahajeni);
            this.gbDatumy.Controls.Add(this.lblNoveDokonceniPopis);
            this.gbDatumy.Controls.Add(this.lblPuvDokonceniPopis);
            this.gbDatumy.Controls.Add(this.lblPuvDokonceni);
            this.gbDatumy.Controls.Add(this.lblPuvZahajeni);
            this.gbDatumy.Controls.Add(this.lblNoveZahajeniPopis);
            this.gbDatumy.Controls.Add(this.lblPuvZahajeniPopis);
            resources.ApplyResources(this.gbDatumy, "gbDatumy");
            this.gbDatumy.Name = "gbDatumy";
            this.helpProvider.SetShowHelp(this.gbDatumy, ((bool)(resources.GetObject("gbDatumy.ShowHelp"))));
            this.gbDatumy.TabStop = false;
            // 
            // lblNoveDokonceni
            // 
            resources.ApplyResources(this.lblNoveDokonceni, "lblNoveDokonceni");
            this.lblNoveDokonceni.Name = "lblNoveDokonceni";
            this.helpProvider.SetShowHelp(this.lblNoveDokonceni, ((bool)(resources.GetObject("lblNoveDokonceni.ShowHelp"))));
            // 
            // lblNoveZahajeni
            // 
            resources.ApplyResources(this.lblNoveZahajeni, "lblNoveZahajeni");
            this.lblNoveZahajeni.Name = "lblNoveZahajeni";
            this.helpProvider.SetShowHelp(this.lblNoveZahajeni, ((bool)(resources.GetObject("lblNoveZahajeni.ShowHelp"))));
            // 
            // lblNoveDokonceniPopis
            // 
            resources.ApplyResources(this.lblNoveDokonceniPopis, "lblNoveDokonceniPopis");
            this.lblNoveDokonceniPopis.Name = "lblNoveDokonceniPopis";
            this.helpProvider.SetShowHelp(this.lblNoveDokonceniPopis, ((bool)(resources.GetObject("lblNoveDokonceniPopis.ShowHelp"))));
            // 
            // lblPuvDokonceniPopis
            // 
            resources.ApplyResources(this.lblPuvDokonceniPopis, "lblPuvDokonceniPopis");
            this.lblPuvDokonceniPopis.Name = "lblPuvDokonceniPopis";
            this.helpProvider.SetShowHelp(this.lblPuvDokonceniPopis, ((bool)(resources.GetObject("lblPuvDokonceniPopis.ShowHelp"))));
            // 
            // lblPuvDokonceni
            // 
            resources.ApplyResources(this.lblPuvDokonceni, "lblPuvDokonceni");
            this.lblPuvDokonceni.Name = "lblPuvDokonceni";
            this.helpProvider.SetShowHelp(this.lblPuvDokonceni, ((bool)(resources.GetObject("lblPuvDokonceni.ShowHelp"))));
            // 
            // lblPuvZahajeni
            // 
            resources.ApplyResources(this.lblPuvZahajeni, "lblPuvZahajeni");
            this.lblPuvZahajeni.Name = "lblPuvZahajeni";
            this.helpProvider.SetShowHelp(this.lblPuvZahajeni, ((bool)(resources.GetObject("lblPuvZahajeni.ShowHelp"))));
            // 
            // lblNoveZahajeniPopis
            // 
            resources.ApplyResources(this.lblNoveZahajeniPopis, "lblNoveZahajeniPopis");
            this.lblNoveZahajeniPopis.Name = "lblNoveZahajeniPopis";
            this.helpProvider.SetShowHelp(this.lblNoveZahajeniPopis, ((bool)(resources.GetObject("lblNoveZahajeniPopis.ShowHelp"))));
            // 
            // lblPuvZahajeniPopis
            // 
            resources.ApplyResources(this.lblPuvZahajeniPopis, "lblPuvZahajeniPopis");
            this.lblPuvZahajeniPopis.Name = "lblPuvZahajeniPopis";
            this.helpProvider.SetShowHelp(this.lblPuvZahajeniPopis, ((bool)(resources.GetObject("lblPuvZahajeniPopis.ShowHelp"))));
            // 
            // frmDragOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoSavePos = false;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.gbDatumy);
            this.Controls.Add(this.gbVolby);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDragOptions";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.gbVolby.ResumeLayout(false);
            this.gbVolby.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNone)).EndInit();
            this.gbDatumy.ResumeLayout(false);
            this.gbDatumy.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbVolby;
        private System.Windows.Forms.RadioButton rbLeft;
        private System.Windows.Forms.RadioButton rbRight;
        private System.Windows.Forms.RadioButton rbNone;
        private System.Windows.Forms.GroupBox gbDatumy;
        private System.Windows.Forms.Label lblNoveDokonceni;
        private System.Windows.Forms.Label lblNoveZahajeni;
        private System.Windows.Forms.Label lblNoveDokonceniPopis;
        private System.Windows.Forms.Label lblPuvDokonceniPopis;
        private System.Windows.Forms.Label lblPuvDokonceni;
        private System.Windows.Forms.Label lblPuvZahajeni;
        private System.Windows.Forms.Label lblNoveZahajeniPopis;
        private System.Windows.Forms.Label lblPuvZahajeniPopis;
        private System.Windows.Forms.PictureBox pbLeft;
        private System.Windows.Forms.PictureBox pbRight;
        private System.Windows.Forms.PictureBox pbNone;
    }
}
