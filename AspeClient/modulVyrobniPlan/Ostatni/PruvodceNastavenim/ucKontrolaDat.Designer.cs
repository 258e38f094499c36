namespace modulVyrobniPlan.Ostatni.PruvodceNastavenim
{
    partial class ucKontrolaDat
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKontrolaDat));
            this.tcKontrola = new System.Windows.Forms.TabControl();
            this.tpVarianta = new System.Windows.Forms.TabPage();
            this.dgvVar = new AspeClient.SdileneCtrls.DataGridView.ASPE_DataGridView();
            this.tpObjekt = new System.Windows.Forms.TabPage();
            this.dgvObj = new AspeClient.SdileneCtrls.DataGridView.ASPE_DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDokonceni = new System.Windows.Forms.Label();
            this.lblZahajeni = new System.Windows.Forms.Label();
            this.lblVarianta = new System.Windows.Forms.Label();
            this.lblStavba = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tcKontrola.SuspendLayout();
            this.tpVarianta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVar)).BeginInit();
            this.tpObjekt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvObj)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcKontrola
            // 
            this.tcKontrola.Controls.Add(this.tpVarianta);
            this.tcKontrola.Controls.Add(this.tpObjekt);
            resources.ApplyResources(this.tcKontrola, "tcKontrola");
            this.tcKontrola.Name = "tcKontrola";
            this.tcKontrola.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tcKontrola, ((bool)(resources.GetObject("tcKontrola.ShowHelp"))));
            this.tcKontrola.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcKontrola_Selecting);
            this.tcKontrola.SelectedIndexChanged += new System.EventHandler(this.tcKontrola_SelectedIndexChanged);
            // 
            // tpVarianta
            // 
            this.tpVarianta.Controls.Add(this.dgvVar);
            resources.ApplyResources(this.tpVarianta, "tpVarianta");
            this.tpVarianta.Name = "tpVarianta";
            this.helpProvider.SetShowHelp(this.tpVarianta, ((bool)(resources.GetObject("tpVarianta.ShowHelp"))));
            this.tpVarianta.UseVisualStyleBackColor = true;
            // 
            // dgvVar
            // 
            this.dgvVar.AllowUserToAddRows = false;
            this.dgvVar.AllowUserToDeleteRows = false;
            this.dgvVar.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvVar, "dgvVar");
            this.dgvVar.Name = "dgvVar";
            this.dgvVar.RowHeadersVisible = false;
            this.dgvVar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvVar.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvVar_CellBeginEdit);
            this.dgvVar.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVar_RowEnter);
            this.dgvVar.CheckAll_Click += new AspeClient.SdileneCtrls.DataGridView.ASPE_DataGridView.CheckAll_ClickHandler(this.dgvVar_CheckAll_Click);
            this.dgvVar.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvVar_CellFormatting);
            this.dgvVar.CheckNONE_Click += new AspeClient.SdileneCtrls.DataGridView.ASPE_DataGridView.CheckNONE_ClickHandler(this.dgvVar_CheckNONE_Click);
            this.dgvVar.CheckInvert_Click += new AspeClient.SdileneCtrls.DataGridView.ASPE_DataGridView.CheckInvert_ChickHandler(this.dgvVar_CheckInvert_Click);
            // 
            // tpObjekt
            // 
            this.tpObjekt.Controls.Add(this.dgvObj);
            this.tpObjekt.Controls.Add(this.panel1);
            resources.ApplyResources(this.tpObjekt, "tpObjekt");
            this.tpObjekt.Name = "tpObjekt";
            this.helpProvider.SetShowHelp(this.tpObjekt, ((bool)(resources.GetObject("tpObjekt.ShowHelp"))));
            this.tpObjekt.UseVisualStyleBackColor = true;
            // 
            // dgvObj
            // 
            this.dgvObj.AllowUserToAddRows = false;
            this.dgvObj.AllowUserToDeleteRows = false;
            this.dgvObj.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvObj, "dgvObj");
            this.dgvObj.Name = "dgvObj";
            this.dgvObj.RowHeadersVisible = false;
            this.dgvObj.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvObj.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvObj_CellBeginEdit);
            this.dgvObj.CheckAll_Click += new AspeClient.SdileneCtrls.DataGridView.ASPE_DataGridView.CheckAll_ClickHandler(this.dgvObj_CheckAll_Click);
            this.dgvObj.CheckNONE_Click += new AspeClient.SdileneCtrls.DataGridView.ASPE_DataGridView.CheckNONE_ClickHandler(this.dgvObj_CheckNONE_Click);
            this.dgvObj.CheckInvert_Click += new AspeClient.SdileneCtrls.DataGridView.ASPE_DataGridView.CheckInvert_ChickHandler(this.dgvObj_CheckInvert_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDokonceni);
            this.panel1.Controls.Add(this.lblZahajeni);
            this.panel1.Controls.Add(this.lblVarianta);
            this.panel1.Controls.Add(this.lblStavba);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // lblDokonceni
            // 
            resources.ApplyResources(this.lblDokonceni, "lblDokonceni");
            this.lblDokonceni.Name = "lblDokonceni";
            this.helpProvider.SetShowHelp(this.lblDokonceni, ((bool)(resources.GetObject("lblDokonceni.ShowHelp"))));
            // 
            // lblZahajeni
            // 
            resources.ApplyResources(this.lblZahajeni, "lblZahajeni");
            this.lblZahajeni.Name = "lblZahajeni";
            this.helpProvider.SetShowHelp(this.lblZahajeni, ((bool)(resources.GetObject("lblZahajeni.ShowHelp"))));
            // 
            // lblVarianta
            // 
            resources.ApplyResources(this.lblVarianta, "lblVarianta");
            this.lblVarianta.Name = "lblVarianta";
            this.helpProvider.SetShowHelp(this.lblVarianta, ((bool)(resources.GetObject("lblVarianta.ShowHelp"))));
            // 
            // lblStavba
            // 
            resources.ApplyResources(this.lblStavba, "lblStavba");
            this.lblStavba.Name = "lblStavba";
            this.helpProvider.SetShowHelp(this.lblStavba, ((bool)(resources.GetObject("lblStavba.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // ucKontrolaDat
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.tcKontrola);
            this.Name = "ucKontrolaDat";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tcKontrola.ResumeLayout(false);
            this.tpVarianta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVar)).EndInit();
            this.tpObjekt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvObj)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tcKontrola;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDokonceni;
        private System.Windows.Forms.Label lblZahajeni;
        private System.Windows.Forms.Label lblVarianta;
        private System.Windows.Forms.Label lblStavba;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TabPage tpVarianta;
        public System.Windows.Forms.TabPage tpObjekt;
        public AspeClient.SdileneCtrls.DataGridView.ASPE_DataGridView dgvVar;
        public AspeClient.SdileneCtrls.DataGridView.ASPE_DataGridView dgvObj;
    }
}
